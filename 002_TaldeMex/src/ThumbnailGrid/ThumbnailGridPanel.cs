/*
 * Lays colour swatches out in a grid whose column count follows the panel width, and turns clicks
 * on a swatch into a clipboard copy of its colour. UpdateItems works out columns and rows from
 * itemSize and the spacing, gives each swatch its bounds row by row, and sizes the canvas to hold
 * them all. SelectItem enables only the swatches whose State matches a colour name, then calls
 * RenderToImage. The tooltip and the click handler build the same formatted text from a swatch's
 * colour: its HTML form and its red, green and blue components.
 */
namespace ThumbnailGrid {
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Linq;
    using System.Runtime;
    using System.Windows.Forms;

    // Grid of colour swatches laid out in rows that wrap to the panel width
    internal class ThumbnailGridPanel : SortablePanels.ItemSelectPanel {
        // Set by the designer of the forms that hold the grid
        [System.ComponentModel.Category("Item")]
        public bool ShowImageCount { get; set; }

        // Sets the highlight colour and hooks up click handling on the canvas
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ThumbnailGridPanel() {
            colorScheme.HighlightColor = System.Drawing.Color.Yellow;
            canvas.MouseClick += new System.Windows.Forms.MouseEventHandler(OnCanvasMouseClick);
            // Double-clicks go to the same handler as single clicks.
            canvas.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(OnCanvasMouseClick);
        }
        
        // Add an item to the list
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddItem(App.EllipseRendering.EllipseItemRenderer item) {
            items.Add(item);
            RefreshItems();
        }

        // Query items by colour name and select them
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SelectItem(ColorModels.HslColor.ColorName colorName) {
            // Every item is disabled first, so a name with no matching swatch leaves none enabled.
            foreach (App.Rendering.GridCell cell in items) {
                cell.IsEnabled = false;
            }

            // The focused item is disabled and dropped as well, so nothing stays focused after the
            // query.
            if (focusedItem != null) {
                focusedItem.IsEnabled = false;
                focusedItem = null;
            }

            // This loop casts every item to EllipseItemRenderer, so the list must hold only those,
            // which is what AddItem adds.
            foreach (App.EllipseRendering.EllipseItemRenderer swatch in items) {
                if (swatch.State == colorName) {
                    swatch.IsEnabled = true;
                }
            }

            RenderToImage();
        }

        private bool autoArrange;

        // Lays the swatches out again to the panel width when it is switched on
        public bool AutoArrange {
            get { return autoArrange; }
            set {
                autoArrange = value;
                // Turning it off leaves the current layout in place; only switching it on lays the
                // items out again.
                if (value) {
                    RefreshItems();
                }
            }
        }

        // Return the bottom edge of the item canvas
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetContentBottom() {
            // Canvas bottom in this panel's client coordinates: its top offset plus its height.
            return canvas.Location.Y + canvas.Height;
        }

        // Show a tooltip with the colour of the item under the mouse cursor
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnToolTipDisplayTimer_Tick(object sender, System.EventArgs e) {
            // Sets the text once per hover while tooltipVisible stays true; indexes outside the
            // item list are skipped.
            if (!tooltipVisible && hoverItemIndex != -1 && hoverItemIndex < items.Count && hoverItemIndex >= 0) {
                // The arguments are the colour's HTML string followed by its R, G and B values.
                string text = string.Format(Resources3.StringTable.GetString2(342332), new object[] { Conversion.ColorMatcher.ToHtmlString(((App.EllipseRendering.EllipseItemRenderer)items[hoverItemIndex]).Color), ((App.EllipseRendering.EllipseItemRenderer)items[hoverItemIndex]).Color.R, ((App.EllipseRendering.EllipseItemRenderer)items[hoverItemIndex]).Color.G, ((App.EllipseRendering.EllipseItemRenderer)items[hoverItemIndex]).Color.B});
                tooltip.SetToolTip(canvas, text);
                tooltipVisible = true;
            }
        }

        // Calculate location and size of the items inside the item control
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void UpdateItems() {
            if (items.Count <= 0) {
                // An empty grid still keeps room for one row of swatches and fills the width less
                // 6 pixels.
                canvas.Height = itemSize.Height + verticalSpacing + panelPadding.Top + panelPadding.Bottom;
                canvas.Width = this.Width - 6;
                return;
            }

            // One spacing is added to the usable width because n columns need only n - 1 gaps; for
            // example, width 300, padding 5 and 5, spacing 5 and swatches 40 wide give 295 / 45 =
            // 6.55.
            float columnCount = (float)(this.Width + horizontalSpacing - panelPadding.Left - panelPadding.Right) / (float)(itemSize.Width + horizontalSpacing);

            // Truncated to whole columns, 6 in the example, and raised to 1 when not even one
            // swatch fits.
            int columns = System.Convert.ToInt32((int) columnCount);
            if (columns < 1) {
                columns = 1;
            }
            int remainder;
            // Rows round up; for example, 14 swatches in 6 columns give 2 full rows plus a partial
            // one, 3 in all.
            int rows = System.Math.DivRem(items.Count, columns, out remainder);
            if (remainder > 0) {
                rows++;
            }

            int row, column;
            for (row = 0; row < rows; row++) {
                // The second condition stops at the last swatch on a partial final row.
                for (column = 0; column < columns && row * columns + column < items.Count; column++) {
                    int x = column * (itemSize.Width + horizontalSpacing) + panelPadding.Left;
                    int y = row * (itemSize.Height + verticalSpacing) + panelPadding.Top;

                    items[row * columns + column].Bounds = new System.Drawing.Rectangle(x, y, itemSize.Width, itemSize.Height);
                }
            }

            // Canvas height holds every row with its vertical spacing, plus the top and bottom
            // padding.
            int height = rows * (itemSize.Height + verticalSpacing) + panelPadding.Top + panelPadding.Bottom;
            canvas.Height = height;

            // With a vertical scrollbar, the canvas is narrowed to leave room for it.
            if (this.VScroll) {
                canvas.Width = this.Width - 20;
            } else {
                canvas.Width = this.Width - 1;
            }
        }

        // Click event for item control
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void ClickItem(App.Rendering.GridCell cell) {
        }

        // Copies the colour of the clicked item to the clipboard; the middle button also adds it to the presentation's extra colours
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnCanvasMouseClick(object sender, System.Windows.Forms.MouseEventArgs e) {
            // Clicks outside any swatch do nothing.
            currentHit = OnHittest(e.Location);
            if (currentHit.Area != HitTesting.HitArea.None) {
                string text = string.Format(Resources3.StringTable.GetString2(342332), new object[] { Conversion.ColorMatcher.ToHtmlString(((App.EllipseRendering.EllipseItemRenderer)currentHit.Item).Color), ((App.EllipseRendering.EllipseItemRenderer)currentHit.Item).Color.R, ((App.EllipseRendering.EllipseItemRenderer)currentHit.Item).Color.G, ((App.EllipseRendering.EllipseItemRenderer)currentHit.Item).Color.B });
                // Any button copies the text; the middle button also adds the colour, converted by
                // ToBgrHex, to the active presentation's ExtraColors.
                System.Windows.Forms.Clipboard.SetText(text);
                if (e.Button == MouseButtons.Middle) {
                    PowerPointTools2.PowerPointHelpers.GetActivePresentation().ExtraColors.Add(Conversion.ColorMatcher.ToBgrHex(((App.EllipseRendering.EllipseItemRenderer)currentHit.Item).Color));
                }
            }
        }
    }
}
