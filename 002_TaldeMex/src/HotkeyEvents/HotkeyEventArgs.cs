/*
 * Packages one hotkey press, a modifier combination plus a key, as event data; both are fixed by
 * the internal constructor and only read back afterwards.
 */
using System;
using System.Windows.Forms;
using HotKeyModifiers;

namespace HotkeyEvents
{
    class HotkeyEventArgs : EventArgs
    {
        private ModifierKeys2 modifiers;
        private Keys key;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal HotkeyEventArgs(ModifierKeys2 modifiers, Keys key)
        {
            this.modifiers = modifiers;
            this.key = key;
        }

        /// <summary>
        /// Despite its name, this returns the modifier combination, not the sender; the pressed key
        /// comes from Key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ModifierKeys2 GetSource()
        {
            return modifiers;
        }

        public Keys Key
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return key; }
        }
    }
}
