/*
 * Lays out image items in a single horizontal row on the base panel's canvas and reports clicks on
 * them through ItemClicked. UpdateItems sizes the canvas to hold every item side by side and gives
 * each item its bounds. AddItem and the ItemWidth setter both call RefreshItems after changing the
 * list or the width. Clicks reach ItemClicked two ways: the canvas MouseClick handler hit-tests
 * the point itself, and the ClickItem override raises the event with a synthesized left click. The
 * mouse wheel scrolls the panel sideways in 10-pixel steps.
 */
namespace ItemStrip {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Linq;
    using System.Runtime;
    using System.Windows.Forms;
    
    // Horizontally expansive item list
    internal class ItemStripView : SortablePanels.ItemSelectPanel {
        /// <summary>
        /// Backing value for ItemWidth in pixels; writing the field directly skips the RefreshItems
        /// call the property setter makes.
        /// </summary>
        public int itemWidth;
        /// <summary>
        /// Raised with the clicked item, not this control, as the sender.
        /// </summary>
        public event System.EventHandler<MouseEventArgs> ItemClicked;

        [System.ComponentModel.Category("Item")]
        [System.ComponentModel.Description("大小")]
        public int ItemWidth {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return itemWidth;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                itemWidth = value;
                // The new width reaches item bounds only through RefreshItems, the same call
                // AddItem makes after growing the list.
                RefreshItems();
            }
        }

        // Set by the designer of the forms that hold the strip
        [System.ComponentModel.Category("Item")]
        public bool AutoArrange { get; set; }

        // Sets the default item width and highlight colour and hooks up click handling on the canvas
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ItemStripView() {
            // Items are 70 pixels wide until the designer or a caller sets ItemWidth.
            itemWidth = 70;

            colorScheme.HighlightColor = System.Drawing.Color.Yellow;
            canvas.MouseClick += new System.Windows.Forms.MouseEventHandler(OnGridMouseClick);
        }
        
        // Add an item to the list
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddItem(App.ItemRendering.ImageItemRenderer item) {
            items.Add(item);
            RefreshItems();
        }

        // Show a tooltip with the index of the item under the mouse cursor
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnToolTipDisplayTimer_Tick(object sender, System.EventArgs e) {
            // Sets the text once per hover: after tooltipVisible is set, the tick does nothing
            // while it stays true, and an index outside the item list is ignored.
            if (!tooltipVisible && hoverItemIndex != -1 && hoverItemIndex < items.Count && hoverItemIndex >= 0) {
                // The resource string is a format string that receives the hovered index.
                tooltip.SetToolTip(canvas, string.Format(Resources3.StringTable.GetString2(209342), hoverItemIndex));
                tooltipVisible = true;
            }
        }

        // Calculate location and size of the items inside the item control
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void UpdateItems() {
            canvas.Height = this.Height - 6;
            // With no items, only the canvas is sized to fill the panel, and no bounds are
            // computed.
            if (items.Count <= 0) {
                canvas.Width = this.Width - 2;
                return;
            }

            // Canvas width covers every item plus one spacing each; for example, width 70, spacing
            // 4 and 5 items give 370 pixels.
            canvas.Width = (itemWidth + horizontalSpacing) * items.Count;

            // When the horizontal scrollbar is shown, the canvas is shortened to leave room for it
            // below.
            if (this.HScroll) {
                canvas.Height = this.Height - 20;
            } else {
                canvas.Height = this.Height - 2;
            }

            for (int index = 0; index < items.Count; index++) {
                // Item i starts i item pitches past the left padding, so with the numbers above
                // item 2 sits at 148 plus padding.
                int x = index * (itemWidth + horizontalSpacing) + panelPadding.Left;
                int y = panelPadding.Top;

                // Item height fills the canvas between the top and bottom padding, less 3 pixels.
                items[index].Bounds = new System.Drawing.Rectangle(x, y, itemWidth, canvas.Height - panelPadding.Top - panelPadding.Bottom - 3);
            }
        }

        // Click event for item control
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void ClickItem(App.Rendering.GridCell cell) {
            if (ItemClicked != null) {
                // Sends a synthesized single left click at (0, 0), with the cell as the sender.
                ItemClicked(cell, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 0, 0, 0));
            }
        }

        // Scrolls the element left/right when moving the mouse wheel
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnHitSel_MouseScroll(object sender, System.Windows.Forms.MouseEventArgs e) {
            if (this.HorizontalScroll.Visible) {
                int position = this.HorizontalScroll.Value;
                int limit = this.DisplayRectangle.Width - this.Width;

                // Stops at either end: no scrolling left at position 0, and no scrolling right at
                // or past the width by which the content overflows the panel.
                if ((position <= 0 && e.Delta > 0) || (position >= limit && e.Delta < 0)) {
                    return;
                }

                // A negative delta moves right by 10 pixels and a positive one moves left by 10.
                position += (e.Delta < 0) ? 10 : -10;

                if (position > this.HorizontalScroll.Maximum || position < this.HorizontalScroll.Minimum) {
                    return;
                }

                this.HorizontalScroll.Value = position;
                // Repaints only when the stored Value differs from the position just assigned.
                if (position != this.HorizontalScroll.Value) {
                    this.Refresh();
                    this.Invalidate();
                    this.Update();
                }
            }
        }

        // Calls the associated click event for an item when clicking
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void OnGridMouseClick(object sender, System.Windows.Forms.MouseEventArgs e) {
            // The hit result is kept in currentHit, and the event fires only when the point lands
            // on an item and a handler is attached.
            currentHit = OnHittest(e.Location);
            if (currentHit.Area != HitTesting.HitArea.None && ItemClicked != null) {
                ItemClicked(currentHit.Item, e);
            }
        }
    }
}
