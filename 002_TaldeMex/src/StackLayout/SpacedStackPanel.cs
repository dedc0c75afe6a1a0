/*
 * Stacks collapsible child panels vertically inside a scrollable design panel, keeping its own
 * ordered collection of them alongside the control tree. Adding or removing a child updates that
 * collection, subscribes to the child's state changes and re-runs the layout pass. The layout pass
 * puts the last collection entry at the top and each earlier entry below the next one, stretches
 * every entry across the panel width, and gives expanded entries a share of the leftover height.
 * Changing a spacing property, selecting an item or any item state change triggers the same pass,
 * and a BeginInit/EndInit pair switches new children from prepending to appending.
 */
namespace StackLayout
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using App.Animation.Collections;
    using App.Animation.Items;
    using App.Layout;
    using StackEvents;
    using ItemChangeEvents;

    internal class SpacedStackPanel : DesignPanel, ISupportInitialize
    {
        /// <summary>
        /// Ordered list of child panels; index Count-1 is laid out at the top and index 0 at the
        /// bottom.
        /// </summary>
        private AnimationCollection items;

        private int topSpacing;
        private int bottomSpacing;
        private int leftSpacing;
        private int rightSpacing;

        /// <summary>
        /// Set between BeginInit and EndInit; while true, added children are appended instead of
        /// inserted at index 0.
        /// </summary>
        private bool initializing;
        private bool exclusiveSelection;

        public event EventHandler<MouseEventArgs> LeftDoubleClick;

        public event EventHandler<EventArgs> RightClick;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SpacedStackPanel()
        {
            this.items = new AnimationCollection();
            this.topSpacing = 6;
            // Bottom spacing keeps its default of zero, so items touch until it is set.
            this.leftSpacing = 1;
            this.rightSpacing = 1;
            this.exclusiveSelection = true;
            this.BackColor = Color.LightCyan;
            this.MouseClick += new MouseEventHandler(this.OnPanelMouseClick);
            this.MouseDoubleClick += new MouseEventHandler(this.OnPanelMouseDoubleClick);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AnimationCollection GetItems()
        {
            return this.items;
        }

        public bool ExclusiveSelection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.exclusiveSelection;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.exclusiveSelection = value;
            }
        }

        [Category("Spacing"), Description("顶部间距，仅对第一个有效")]
        public int TopSpacing
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.topSpacing;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.topSpacing = value;
                // Each spacing setter re-runs the full layout at once; with no items the start
                // index is -1 and nothing moves.
                this.ArrangeItems(this.items.Count - 1);
            }
        }

        [Category("Spacing"), Description("底部间距，即与下一个item之间的距离")]
        public int BottomSpacing
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.bottomSpacing;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.bottomSpacing = value;
                this.ArrangeItems(this.items.Count - 1);
            }
        }

        [Category("Spacing"), Description("距离父容器的左侧间距")]
        public int LeftSpacing
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.leftSpacing;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.leftSpacing = value;
                this.ArrangeItems(this.items.Count - 1);
            }
        }

        [Category("Spacing"), Description("距离父容器的右侧间距")]
        public int RightSpacing
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.rightSpacing;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.rightSpacing = value;
                this.ArrangeItems(this.items.Count - 1);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshLayout()
        {
            this.ArrangeItems(this.items.Count - 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CollapsiblePanel FindItemByTag(string a)
        {
            // Returns the first match in collection order, comparing the tag's string form by
            // exact equality; items without a tag are skipped and null means no match.
            foreach (CollapsiblePanel item in this.items)
            {
                if (item.Tag != null && item.Tag.ToString() == a)
                {
                    return item;
                }
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BeginInit()
        {
            this.initializing = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EndInit()
        {
            this.initializing = false;
        }

        /// <summary>
        /// Parameter a is the index the downward pass starts from; all callers pass Count-1 so the
        /// whole stack is placed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ArrangeItems(int a)
        {
            // First sums the fixed height: top spacing plus, per item, bottom spacing and current
            // height, e.g. top 6, bottom 4, heights 100 and 50 gives 6+104+54 = 164.
            int usedHeight = this.topSpacing;
            int expandedCount = 0;
            foreach (CollapsiblePanel item in this.items)
            {
                if (item.ExpandState == ExpandState.Expanded)
                {
                    expandedCount++;
                }
                usedHeight += this.bottomSpacing;
                usedHeight += item.Height;
            }
            int heightShare = 0;
            if (expandedCount > 0)
            {
                // Leftover height split evenly over expanded items with integer division; panel
                // height 400 and one expanded item gives (400-164)/1 = 236, and a negative result
                // shrinks them.
                heightShare = (base.Height - usedHeight) / expandedCount;
            }
            for (int i = a; i >= 0; i--)
            {
                // The highest index sits at the top spacing; every other item starts below the
                // bottom of the item at the next higher index, so the loop must run from high to
                // low indexes.
                if (i == (this.items.Count - 1))
                {
                    this.items.GetItemAt(i).Top = this.topSpacing;
                }
                else
                {
                    this.items.GetItemAt(i).Top = this.items.GetItemAt(i + 1).Bottom + this.bottomSpacing;
                }
                if (this.items.GetItemAt(i).ExpandState == ExpandState.Expanded)
                {
                    // The share is added to the item's current height, not to a stored base
                    // height.
                    this.items.GetItemAt(i).Height += heightShare;
                }
                this.items.GetItemAt(i).Left = this.leftSpacing;
                // Fills the width between the side spacings, e.g. width 200 with 1 and 1 gives
                // 198, narrowed further when a vertical scroll bar shows.
                this.items.GetItemAt(i).Width = ((base.Width - this.leftSpacing) - this.rightSpacing);
                if (base.VScroll)
                {
                    this.items.GetItemAt(i).Width -= SystemInformation.VerticalScrollBarWidth;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnControlAdded(ControlEventArgs a)
        {
            base.OnControlAdded(a);
            // Only collapsible panels take part in the stack; other controls are left where they
            // are.
            if (a.Control is CollapsiblePanel)
            {
                // Anchoring top, left and right keeps the item stretched when the panel is resized
                // between layout passes.
                a.Control.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
                if (this.initializing)
                {
                    this.items.AddItem((CollapsiblePanel) a.Control);
                    this.items.GetItemAt(this.items.Count - 1).StateChanged += new ItemChangedHandler(this.OnItemStateChanged);
                }
                else
                {
                    // Outside initialization a new child goes to index 0, which the layout places
                    // at the bottom of the stack.
                    this.items.InsertItemAt(0, (CollapsiblePanel) a.Control);
                    this.items.GetItemAt(0).StateChanged += new ItemChangedHandler(this.OnItemStateChanged);
                }
                // Treats the new child as if its state had just changed, so the collapse rule and
                // layout apply to it at once.
                this.OnItemStateChanged(a.Control, new ItemEventArgs((CollapsiblePanel) a.Control));
                this.ArrangeItems(this.items.Count - 1);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnControlRemoved(ControlEventArgs a)
        {
            base.OnControlRemoved(a);
            if (a.Control is CollapsiblePanel)
            {
                // Removal only re-lays out when the control was actually tracked in the
                // collection.
                int index = this.items.IndexOfItem((CollapsiblePanel) a.Control);
                if (-1 != index)
                {
                    this.items.RemoveItemAt(index);
                    this.ArrangeItems(this.items.Count - 1);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnItemStateChanged(object sender, ItemEventArgs e)
        {
            int index = this.items.IndexOfItem(e.GetItem());
            if (-1 != index)
            {
                // With ExclusiveSelection false, every other item is collapsed and the changed
                // item refreshes its own layout; with it true, only the layout pass runs.
                if (!this.exclusiveSelection)
                {
                    foreach (CollapsiblePanel item in this.items)
                    {
                        if (item != e.GetItem())
                        {
                            item.ExpandState = ExpandState.Collapsed;
                        }
                    }
                    e.GetItem().RefreshExpandLayout();
                }
                this.ArrangeItems(this.items.Count - 1);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPanelMouseClick(object sender, MouseEventArgs e)
        {
            // Fires only for right clicks on the panel surface itself, without passing the mouse
            // details on.
            if ((this.RightClick != null) && (e.Button == MouseButtons.Right))
            {
                this.RightClick(this, EventArgs.Empty);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPanelMouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Fires only for left double clicks on the panel surface and forwards the original
            // mouse arguments.
            if ((this.LeftDoubleClick != null) && (e.Button == MouseButtons.Left))
            {
                this.LeftDoubleClick(this, e);
            }
        }

        /// <summary>
        /// Expands the given item if it is tracked and ignores it otherwise; the same
        /// ExclusiveSelection rule as in state changes decides whether the others are collapsed
        /// before the layout pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SelectItem(CollapsiblePanel item)
        {
            int index = this.items.IndexOfItem(item);
            if (-1 != index)
            {
                item.ExpandState = ExpandState.Expanded;
                if (!this.exclusiveSelection)
                {
                    foreach (CollapsiblePanel other in this.items)
                    {
                        if (item != other)
                        {
                            other.ExpandState = ExpandState.Collapsed;
                        }
                    }
                }
                this.ArrangeItems(this.items.Count - 1);
            }
        }
    }
}
