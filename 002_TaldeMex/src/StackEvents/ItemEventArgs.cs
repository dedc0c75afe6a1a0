/*
 * Event data that carries the CollapsiblePanel a state change concerns. SpacedStackPanel also
 * builds one itself to run its state-change logic for a newly added panel.
 */
namespace StackEvents
{
    using System;
    using System.Runtime.CompilerServices;
    using App.Animation.Items;

    internal class ItemEventArgs : EventArgs
    {
        private CollapsiblePanel item;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ItemEventArgs(CollapsiblePanel a)
        {
            this.item = a;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CollapsiblePanel GetItem()
        {
            return this.item;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExpandState GetItemSizeMode()
        {
            // Reads the panel's ExpandState at call time rather than a value saved at
            // construction.
            return this.item.ExpandState;
        }
    }
}
