/*
 * Shows a scrollable grid of photo thumbnails for SlideEntry objects. It supports hover
 * highlighting, click and Ctrl+click selection, and a close box on each item that removes it. The
 * panel keeps two lists in step: ThumbnailItem wrappers used for drawing and hit-testing, and the
 * raw entries handed to callers. Every change to the lists, hover, selection or size ends in
 * RenderItems, which lays the items out in rows, draws each into a fresh bitmap and sets that
 * bitmap as the background of an inner canvas panel. Mouse handlers test points against the
 * rectangles each item stored during its last draw. ItemsChanged and SelectionChanged report
 * changes, and an empty panel paints a centred placeholder message instead.
 */
namespace PhotoGallery {
    using SlideEffects2;
    using ShapeArrangement;
    using Layout;
    using PowerPointTools2;
    using App.Images;
    using SlideExport;
    using Resources3;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using System.IO;

    internal partial class ThumbnailPanel : SyvoMex.AnimVScrollPanel {

        /// <summary>
        /// Wrappers in display order, drawn and hit-tested in this order; AddPhoto appends to both
        /// this list and photos, and RemoveItem removes from both, so they stay in step.
        /// </summary>
        private System.Collections.Generic.List<ThumbnailPanel.ThumbnailItem> items;

        /// <summary>
        /// Entries in display order, handed out by GetPhotos as this same list object.
        /// </summary>
        private System.Collections.Generic.List<SlideEffects2.SlideEntry> photos;

        /// <summary>
        /// Item under the pointer, or null; RenderItems compares it by reference to choose the
        /// Hover or SelectedHover state.
        /// </summary>
        private ThumbnailPanel.ThumbnailItem hoverItem;

        /// <summary>
        /// Child panel whose background image is the rendered grid; all mouse input over thumbnails
        /// arrives through its events.
        /// </summary>
        private ThumbnailPanel.ThumbnailCanvas canvas;

        /// <summary>
        /// Backing delegate for ItemsChanged, updated only through the compare-exchange loops in
        /// its accessors.
        /// </summary>
        private System.EventHandler itemsChanged;

        /// <summary>
        /// Backing delegate for SelectionChanged, updated the same way as itemsChanged.
        /// </summary>
        private System.EventHandler selectionChanged;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ThumbnailPanel() {
            this.items = new System.Collections.Generic.List<ThumbnailPanel.ThumbnailItem>();
            this.photos = new System.Collections.Generic.List<SlideEffects2.SlideEntry>();
            // Lets the panel take focus, which Canvas_MouseClick requests with Select and Focus.
            this.SetStyle(System.Windows.Forms.ControlStyles.Selectable, true);
            this.canvas = new ThumbnailPanel.ThumbnailCanvas();
            // Offset one pixel from the panel's top-left corner; RenderItems likewise keeps the
            // canvas one pixel narrower than the panel.
            this.canvas.Location = new System.Drawing.Point(1, 1);
            this.Controls.Add(this.canvas);
            // The canvas covers the thumbnails, so their mouse input is handled through its events
            // rather than the panel's own overrides.
            this.canvas.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Canvas_MouseMove);
            this.canvas.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Canvas_MouseClick);
            this.canvas.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.Canvas_MouseWheel);
            this.canvas.MouseLeave += new System.EventHandler(this.Canvas_MouseLeave);
            this.BorderVisible = true;
            this.BorderColor = System.Drawing.Color.FromArgb(241, 241, 241);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Canvas_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e) {
            // Passes wheel input over the canvas to the panel's OnMouseWheel, so scrolling behaves
            // the same over the thumbnails as over the panel.
            this.OnMouseWheel(e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Canvas_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e) {
            // Focus is taken for any button before anything else is decided, so even a right click
            // focuses the panel.
            this.Select();
            this.Focus();
            // Only the left button changes the selection or removes items.
            if(e.Button == System.Windows.Forms.MouseButtons.Left) {
                bool handled = false;
                System.Drawing.Point location = e.Location;
                // Items are tested in list order and the first hit wins; the close box is checked
                // before the body because it lies inside the body's top-right corner.
                foreach(ThumbnailPanel.ThumbnailItem item in this.items) {
                    System.Drawing.Rectangle closeBounds = item.GetCloseBounds();
                    if(closeBounds.Contains(location)) {
                        // Removing changes items, so the loop must break straight away rather than
                        // keep enumerating a modified list.
                        this.RemoveItem(item);
                        handled = true;
                        break;
                    }
                    if(item.GetBodyBounds().Contains(location)) {
                        // Ctrl+click toggles just this item and leaves the others as they are.
                        if((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) 
                                    == System.Windows.Forms.Keys.Control) {
                            item.SetIsSelected(!item.GetIsSelected());
                        } else {
                            // Plain click: every other item is deselected and then this one is
                            // selected, so exactly one stays selected.
                            foreach(ThumbnailPanel.ThumbnailItem other in this.items) {
                                if(other.GetIsSelected()) {
                                    other.SetIsSelected(false);
                                }
                            }
                            item.SetIsSelected(true);
                        }
                        // Raised on every body hit, even when the selection ends up as it was, for
                        // example clicking the item that was already the only one selected.
                        this.RaiseSelectionChanged();
                        handled = true;
                        break;
                    }
                }
                // A click on empty canvas space clears the selection; ClearSelection raises
                // SelectionChanged only if something was selected.
                if(!handled) {
                    this.ClearSelection();
                }
                // Redraws after every left click so the frames and close icons match the new
                // selection or list.
                this.RenderItems();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Canvas_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
            bool hit = false;
            System.Drawing.Point location = e.Location;
            ThumbnailPanel.ThumbnailItem hovered = null;
            // Finds the first item whose body or close box contains the pointer, using the bounds
            // from the last render.
            foreach(ThumbnailPanel.ThumbnailItem item in this.items) {
                System.Drawing.Rectangle closeBounds = item.GetCloseBounds();
                hit = (closeBounds.Contains(location) || item.GetBodyBounds().Contains(location));
                if(hit) {
                    hovered = item;
                    break;
                }
            }
            // Re-renders only when the hovered item changes, so moving within one thumbnail does
            // not rebuild the bitmap on every event.
            if(hovered != this.hoverItem) {
                this.hoverItem = hovered;
                this.RenderItems();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Canvas_MouseLeave(object sender, System.EventArgs e) {
            // Leaving the canvas drops the hover fill and close icon; nothing is redrawn if no
            // item was hovered.
            if(this.hoverItem != null) {
                this.hoverItem = null;
                this.RenderItems();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnMouseClick(System.Windows.Forms.MouseEventArgs e) {
            base.OnMouseClick(e);
            // Clicks on the panel outside the canvas, such as below the last row, land here; a
            // plain left click clears the selection while Ctrl+click keeps it.
            if(e.Button == System.Windows.Forms.MouseButtons.Left && 
                        (System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) 
                                != System.Windows.Forms.Keys.Control) {
                this.ClearSelection();
                this.RenderItems();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void AddPhoto(SlideEffects2.SlideEntry photo) {
            // The new item has empty bounds until RenderItems below draws it and records where it
            // sits.
            ThumbnailPanel.ThumbnailItem item = new ThumbnailPanel.ThumbnailItem();
            item.SetPhoto(photo);
            this.items.Add(item);
            this.photos.Add(photo);
            this.RaiseItemsChanged();
            this.RenderItems();
            // Going from zero items to one, the panel is invalidated so OnPaint repaints without
            // the empty-list placeholder.
            if(this.items.Count == 1) {
                this.Invalidate();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void RemovePhoto(SlideEffects2.SlideEntry photo) {
            // Looks up the wrapper holding this entry with ==, first match wins; if none matches,
            // found stays null and RemoveItem does nothing because items never holds null.
            ThumbnailPanel.ThumbnailItem found = null;
            foreach(ThumbnailPanel.ThumbnailItem item in this.items) {
                if(item.GetPhoto() == photo) {
                    found = item;
                    break;
                }
            }
            this.RemoveItem(found);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RemoveItem(ThumbnailPanel.ThumbnailItem item) {
            // Removing an unknown or already removed item is a no-op that raises no events.
            if(this.items.Contains(item)) {
                this.items.Remove(item);
                // SelectionChanged fires only if the removed item was selected, and it fires
                // before the entry leaves photos and before the redraw.
                if(item.GetIsSelected()) {
                    this.RaiseSelectionChanged();
                }
                SlideEffects2.SlideEntry photo = item.GetPhoto();
                // Drops the entry from photos so that list keeps matching items.
                if(photo != null && this.photos.Contains(photo)) {
                    this.photos.Remove(photo);
                }
                this.RenderItems();
                this.RaiseItemsChanged();
                // When the last item is gone, the panel is invalidated so OnPaint draws the
                // placeholder above the now one-pixel-high canvas.
                if(this.items.Count == 0) {
                    this.Invalidate();
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void RemoveMissingPhotos() {
            // Entries are collected first and removed afterwards because RemovePhoto edits the
            // same list GetPhotos returns, and changing it inside the foreach would throw.
            System.Collections.Generic.List<SlideEffects2.SlideEntry> missing = new System.Collections.Generic.List<SlideEffects2.SlideEntry>();
            foreach(SlideEffects2.SlideEntry photo in this.GetPhotos()) {
                // Only entries that have a shape and fail PowerPointHelpers.IsShapeAccessible are
                // removed; entries with no shape are kept.
                if(photo.GetShape() != null && 
                            !PowerPointTools2.PowerPointHelpers.IsShapeAccessible(photo.GetShape())) {
                    missing.Add(photo);
                }
            }
            foreach(SlideEffects2.SlideEntry photo in missing) {
                this.RemovePhoto(photo);
                // The entry's record files are deleted after it has left the panel.
                SlideExporter.DeleteRecordFiles(photo);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnSizeChanged(System.EventArgs e) {
            // The column count depends on the client width, so the grid is rebuilt on every
            // resize.
            base.OnSizeChanged(e);
            this.RenderItems();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RenderItems() {
            // All sizes are DPI-scaled: at 100% a cell is 103 pixels square with 6 pixels of
            // spacing on each side, a 2-pixel left margin and a 4-pixel top margin.
            System.Drawing.Size itemSize = new System.Drawing.Size(GeometryHelper.ScaleIntToDpi(103), GeometryHelper.ScaleIntToDpi(103));
            int spacingX = GeometryHelper.ScaleIntToDpi(6);
            int spacingY = GeometryHelper.ScaleIntToDpi(6);
            int marginLeft = GeometryHelper.ScaleIntToDpi(2);
            int marginTop = GeometryHelper.ScaleIntToDpi(4);
            int width = this.ClientSize.Width;
            // With no items the canvas and bitmap stay one pixel high, which leaves the panel's
            // placeholder text visible.
            int height = 1;
            int columns = 1;
            int rows = 0;
            if(this.items.Count > 0) {
                // Each cell takes the item width plus spacing on both sides. At 100% with a
                // 350-pixel client width this gives (350 - 2) / (103 + 12) = 3 columns; a panel
                // too narrow for one cell gives 0, which is forced to 1.
                columns = (width - marginLeft) / (itemSize.Width + spacingX * 2);
                if(columns == 0) {
                    columns = 1;
                }
                // Ceiling division: 7 items in 3 columns gives (7 + 2) / 3 = 3 rows, and the
                // height is (103 + 12) * 3 + 4 = 349 pixels.
                rows = (this.items.Count + columns - 1) / columns;
                height = ((itemSize.Height + spacingY * 2) * rows) + marginTop;
                this.canvas.Height = height;
                // A canvas taller than the panel takes the client width, otherwise the full
                // control width, one pixel narrower in both cases.
                if(this.canvas.Height > this.Height) {
                    this.canvas.Width = this.ClientRectangle.Width - 1;
                } else {
                    this.canvas.Width = this.Width - 1;
                }
            } else {
                this.canvas.Width = this.Width - 1;
                this.canvas.Height = height;
            }
            // A new bitmap is made on every pass, sized to the client width and computed height;
            // it replaces the canvas background below.
            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(width, height);
            if(this.items.Count > 0) {
                using(System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap)) {
                    int x = marginLeft;
                    // The first row starts at marginTop + spacingY, which is 10 pixels at 100%.
                    int y = (marginTop + spacingY);
                    int column = 1;
                    foreach(ThumbnailPanel.ThumbnailItem item in this.items) {
                        // Hover and selection together give SelectedHover, hover alone gives
                        // Hover, selection alone gives Selected, and neither gives Normal.
                        bool hovered = item == this.hoverItem;
                        ThumbnailPanel.ItemState state = ThumbnailPanel.ItemState.Normal;
                        if((hovered && item.GetIsSelected())) {
                            state = ThumbnailPanel.ItemState.SelectedHover;
                        } else if(hovered) {
                            state = ThumbnailPanel.ItemState.Hover;
                        } else if(item.GetIsSelected()) {
                            state = ThumbnailPanel.ItemState.Selected;
                        }
                        // Spacing is added before and after each item, so cells are 115 pixels
                        // wide at 100%: the first item draws at x = 8, the second at 123 and the
                        // third at 238.
                        x = (x + spacingX);
                        // Draw also records the item's body and close bounds in canvas
                        // coordinates, which the mouse handlers test against.
                        item.Draw(graphics, state, new System.Drawing.Point(x, y), itemSize, true, this.BackColor);
                        x = (x + itemSize.Width);
                        x = (x + spacingX);
                        column = (column + 1);
                        // After the last column, x wraps to marginLeft and y moves down one cell
                        // height plus both spacings, 115 pixels at 100%, so the second row starts
                        // at y = 125.
                        if(column > columns) {
                            column = 1;
                            x = marginLeft;
                            y = (y + itemSize.Height);
                            y = y + (spacingY * 2);
                        }
                    }
                }
            }
            // The old image is disposed only after the new one is assigned, so the canvas never
            // holds a disposed image.
            System.Drawing.Image oldImage = this.canvas.BackgroundImage;
            this.canvas.BackgroundImage = bitmap;
            if(oldImage != null) {
                oldImage.Dispose();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) {
            base.OnPaint(e);
            // The placeholder is drawn only when the list is empty; its font name and message come
            // from StringTable entries, in grey and centred in the client area.
            if(this.items.Count <= 0) {
                System.Drawing.Font font = new System.Drawing.Font(StringTable.GetString2(65752), 9f, 
                            System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                System.Drawing.StringFormat format = new System.Drawing.StringFormat();
                format.Alignment = System.Drawing.StringAlignment.Center;
                format.LineAlignment = System.Drawing.StringAlignment.Center;
                e.Graphics.DrawString(StringTable.GetString2(142838), font, 
                            new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(179, 179, 179)), 
                                    new System.Drawing.Rectangle(0, 0, this.ClientSize.Width, this.ClientSize.Height), format);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void add_ItemsChanged(System.EventHandler value) {
            // Lock-free subscribe: the handler is combined into a snapshot, which is swapped in
            // only if the field still holds that snapshot; if another thread changed it in
            // between, the loop retries with the new value so no subscription is lost.
            System.EventHandler current = this.itemsChanged;
            System.EventHandler expected;
            do {
                expected = current;
                System.EventHandler combined = ((System.EventHandler)(System.Delegate.Combine(expected, value)));
                current = System.Threading.Interlocked.CompareExchange(ref this.itemsChanged, combined, expected);
            }
            while (!object.ReferenceEquals(current, expected));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void remove_ItemsChanged(System.EventHandler value) {
            // Same retry loop as add_ItemsChanged but using Delegate.Remove; removing a handler
            // that is not subscribed leaves the list unchanged.
            System.EventHandler current = this.itemsChanged;
            System.EventHandler expected;
            do {
                expected = current;
                System.EventHandler remaining = ((System.EventHandler)(System.Delegate.Remove(expected, value)));
                current = System.Threading.Interlocked.CompareExchange(ref this.itemsChanged, remaining, expected);
            }
            while (!object.ReferenceEquals(current, expected));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void RaiseItemsChanged() {
            // Handlers run synchronously on the calling thread; nothing happens with no
            // subscribers.
            if(itemsChanged != null) {
                itemsChanged(this, EventArgs.Empty);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void add_SelectionChanged(System.EventHandler value) {
            // Same compare-and-swap subscription loop as add_ItemsChanged, for the selection
            // event.
            System.EventHandler current = this.selectionChanged;
            System.EventHandler expected;
            do {
                expected = current;
                System.EventHandler combined = ((System.EventHandler)(System.Delegate.Combine(expected, value)));
                current = System.Threading.Interlocked.CompareExchange(ref this.selectionChanged, combined, expected);
            }
            while (!object.ReferenceEquals(current, expected));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void remove_SelectionChanged(System.EventHandler value) {
            // Same retry loop as remove_ItemsChanged, for the selection event.
            System.EventHandler current = this.selectionChanged;
            System.EventHandler expected;
            do {
                expected = current;
                System.EventHandler remaining = ((System.EventHandler)(System.Delegate.Remove(expected, value)));
                current = System.Threading.Interlocked.CompareExchange(ref this.selectionChanged, remaining, expected);
            }
            while (!object.ReferenceEquals(current, expected));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void RaiseSelectionChanged() {
            // Raised from body clicks, from removal of a selected item and from ClearSelection.
            if(selectionChanged != null) {
                selectionChanged(this, EventArgs.Empty);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal System.Collections.Generic.List<SlideEffects2.SlideEntry> GetSelectedPhotos() {
            // Returns a new list in display order, so changing it does not affect the panel.
            System.Collections.Generic.List<SlideEffects2.SlideEntry> selected = new System.Collections.Generic.List<SlideEffects2.SlideEntry>();
            foreach(ThumbnailPanel.ThumbnailItem item in this.items) {
                if(item.GetIsSelected()) {
                    selected.Add(item.GetPhoto());
                }
            }
            return selected;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal System.Collections.Generic.List<SlideEffects2.SlideEntry> GetPhotos() {
            // Returns the internal list itself, so edits made through it bypass items and raise no
            // events.
            return this.photos;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void Clear() {
            // The selection is cleared while the items still exist, so SelectionChanged fires if
            // anything was selected.
            this.ClearSelection();
            this.items.Clear();
            this.photos.Clear();
            this.RaiseItemsChanged();
            // Rendering the empty list shrinks the canvas to one pixel, and Invalidate then
            // repaints the placeholder.
            this.RenderItems();
            this.Invalidate();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ClearSelection() {
            // Raises SelectionChanged at most once, and only if at least one item was selected.
            bool changed = false;
            foreach(ThumbnailPanel.ThumbnailItem item in this.items) {
                if(item.GetIsSelected()) {
                    item.SetIsSelected(false);
                    changed = true;
                }
            }
            if(changed) {
                this.RaiseSelectionChanged();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void RefreshLayout() {
            // Rebuilds the grid bitmap without changing the items, the selection or the hover
            // state.
            this.RenderItems();
        }

        /// <summary>
        /// Pairs one entry with its selection flag and the rectangles recorded by its last Draw or
        /// DrawCompact call.
        /// </summary>
        internal class ThumbnailItem {

            private SlideEffects2.SlideEntry photo;

            private bool isSelected;

            /// <summary>
            /// The cell's area in canvas coordinates; it is empty until the first draw, so until
            /// then it contains no point.
            /// </summary>
            private System.Drawing.Rectangle bodyBounds;

            /// <summary>
            /// A 12-by-12 DPI-scaled square in the top-right corner of bodyBounds.
            /// </summary>
            private System.Drawing.Rectangle closeBounds;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public System.Drawing.Rectangle GetBodyBounds() {
                return this.bodyBounds;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public System.Drawing.Rectangle GetCloseBounds() {
                return this.closeBounds;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ThumbnailItem() {
                this.bodyBounds = new System.Drawing.Rectangle();
                this.closeBounds = new System.Drawing.Rectangle();
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void Draw(System.Drawing.Graphics graphics, ThumbnailPanel.ItemState state, 
                        System.Drawing.Point location, System.Drawing.Size size, bool clearBackground, System.Drawing.Color backColor) {
                // SourceCopy makes the fill replace the pixels, alpha included, instead of
                // blending with them; the mode goes back to SourceOver for the layers drawn next.
                if(clearBackground) {
                    graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                    graphics.FillRectangle(new System.Drawing.SolidBrush(backColor), location.X, location.Y, size.Width, size.Height);
                    graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
                }
                // Bounds are recorded on every draw, so hit-testing follows the latest layout.
                this.bodyBounds = new System.Drawing.Rectangle(location.X, location.Y, size.Width, size.Height);
                this.closeBounds = new System.Drawing.Rectangle(((this.bodyBounds.Left + this.bodyBounds.Width) - GeometryHelper.ScaleIntToDpi(12)), 
                            this.bodyBounds.Top, GeometryHelper.ScaleIntToDpi(12), GeometryHelper.ScaleIntToDpi(12));
                // The image area is inset by 15% of the width on every side. At 103 pixels the
                // inset is (int)15.45 = 15 and the shrink is (int)30.9 = 30, giving a 73-by-73
                // area at offset 15,15. The width is used for the vertical inset too.
                double inset = 0.15D;
                System.Drawing.Rectangle imageBounds = new System.Drawing.Rectangle((location.X + ((int)((size.Width * inset)))), 
                            (location.Y + ((int)((size.Width * inset)))), 
                                 (size.Width - ((int)(((size.Width * inset) * 2))))
                                            , (size.Height - ((int)(((size.Width * inset) * 2)))));
                System.Drawing.Image thirdCategoryIcon = ImageResources2.ImageResource01();
                System.Drawing.Image secondCategoryIcon = ImageResources2.GetBitmap58();
                System.Drawing.Image firstCategoryIcon = ImageResources2.ImageResource23();
                System.Drawing.Image pendingIcon = ImageResources2.ImageResource48();
                System.Drawing.Image closeIcon = ImageResources2.GetImage422();
                // The hover fill is drawn first so the border, thumbnail and icons sit on top of
                // it.
                System.Drawing.Brush hoverBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(255, 243, 241));
                if((state == ThumbnailPanel.ItemState.Hover 
                            || state == ThumbnailPanel.ItemState.SelectedHover)) {
                    graphics.FillRectangle(hoverBrush, this.bodyBounds);
                }
                // The hover pen is the selected colour at alpha 120; Normal gets a light grey
                // border, and Selected and SelectedHover get the fully opaque colour.
                System.Drawing.Pen hoverPen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(120, 236, 103, 82));
                System.Drawing.Pen borderPen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(241, 241, 241));
                System.Drawing.Pen selectedPen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(236, 103, 82));
                switch (state) {
                    case ThumbnailPanel.ItemState.Normal:
                        graphics.DrawRectangle(borderPen, this.bodyBounds);
                        break;
                    case ThumbnailPanel.ItemState.Hover:
                        graphics.DrawRectangle(hoverPen, this.bodyBounds);
                        break;
                    case ThumbnailPanel.ItemState.Selected:
                    case ThumbnailPanel.ItemState.SelectedHover:
                        graphics.DrawRectangle(selectedPen, this.bodyBounds);
                        break;
                }
                // The thumbnail path is the temp work directory followed by the entry's motion
                // path, joined by string concatenation; if that file is absent only the frame and
                // icons are drawn.
                if(this.photo != null && File.Exists(SlideExporter.GetTempWorkDirectory() 
                            + this.photo.GetMotionPath())) {
                    // The image is loaded on each draw and disposed after drawing, so the file is
                    // not held open between renders.
                    using(System.Drawing.Image thumbnail = System.Drawing.Image.FromFile((SlideExporter.GetTempWorkDirectory() 
                                + this.photo.GetMotionPath()))) {
                        // The fit rectangle is relative to the image area's size, so the area's
                        // origin is added before drawing.
                        System.Drawing.RectangleF fitBounds = ShapeArranger.GetInstance().ComputeFitRectangle(imageBounds.Size, thumbnail.Size, false);
                        fitBounds.X = (fitBounds.X + imageBounds.X);
                        fitBounds.Y = (fitBounds.Y + imageBounds.Y);
                        graphics.DrawImage(thumbnail, fitBounds);
                    }
                }
                // All three category icons share one rectangle, 2 pixels in from the top-left
                // corner and sized from the third-category icon, scaled.
                System.Drawing.Rectangle iconBounds = new System.Drawing.Rectangle((location.X + GeometryHelper.ScaleIntToDpi(2)), 
                             (location.Y + GeometryHelper.ScaleIntToDpi(2)), GeometryHelper.ScaleIntToDpi(thirdCategoryIcon.Width), 
                                GeometryHelper.ScaleIntToDpi(thirdCategoryIcon.Height));
                if(this.photo != null) {
                    // The category is compared with three StringTable values in turn; any other
                    // value draws no category icon.
                    if((this.photo.GetCategory() == StringTable.GetString2(72424))) {
                        graphics.DrawImage(firstCategoryIcon, iconBounds);
                    } else if(this.photo.GetCategory() == StringTable.GetString2(63876)) {
                        graphics.DrawImage(secondCategoryIcon, iconBounds);
                    } else if(this.photo.GetCategory() == StringTable.GetString2(72488)) {
                        graphics.DrawImage(thirdCategoryIcon, iconBounds);
                    }
                }
                // The pending icon sits in the cell's bottom-left corner.
                System.Drawing.Rectangle pendingBounds = new System.Drawing.Rectangle(this.bodyBounds.Left, 
                             ((this.bodyBounds.Height + this.bodyBounds.Top) - GeometryHelper.ScaleIntToDpi(pendingIcon.Height)), 
                                    GeometryHelper.ScaleIntToDpi(pendingIcon.Width), GeometryHelper.ScaleIntToDpi(pendingIcon.Height));
                // Drawn only for entries that are not complete; complete entries get no status
                // icon in this layout.
                if((this.photo != null && !this.photo.IsComplete())) {
                    graphics.DrawImage(pendingIcon, pendingBounds);
                }
                // The close icon shows only while the item is hovered, over the closeBounds that
                // clicks test.
                if(state == ThumbnailPanel.ItemState.Hover 
                            || state == ThumbnailPanel.ItemState.SelectedHover) {
                    graphics.DrawImage(closeIcon, this.closeBounds);
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void DrawCompact(System.Drawing.Graphics graphics, ThumbnailPanel.ItemState state, 
                        System.Drawing.Point location, System.Drawing.Size size, bool clearBackground, System.Drawing.Color backColor) {
                if(clearBackground) {
                    graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                    graphics.FillRectangle(new System.Drawing.SolidBrush(backColor), location.X, location.Y, size.Width, size.Height);
                    graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
                }
                // The body is 4 pixels in from each edge, so at 100% a 103-pixel cell gives a
                // 95-pixel body at offset 4,4; the image area sits 8 pixels in.
                this.bodyBounds = new System.Drawing.Rectangle((location.X + GeometryHelper.ScaleIntToDpi(4)), 
                            (location.Y + GeometryHelper.ScaleIntToDpi(4)), (size.Width - GeometryHelper.ScaleIntToDpi(8)), 
                                    (size.Height - GeometryHelper.ScaleIntToDpi(8)));
                this.closeBounds = new System.Drawing.Rectangle(((this.bodyBounds.Left + this.bodyBounds.Width) 
                                - GeometryHelper.ScaleIntToDpi(12)), this.bodyBounds.Top, 
                                    GeometryHelper.ScaleIntToDpi(12), GeometryHelper.ScaleIntToDpi(12));
                System.Drawing.Rectangle imageBounds = new System.Drawing.Rectangle((location.X + GeometryHelper.ScaleIntToDpi(8)), 
                             (location.Y + GeometryHelper.ScaleIntToDpi(8)), 
                                (size.Width - GeometryHelper.ScaleIntToDpi(16)), (size.Height 
                                     - GeometryHelper.ScaleIntToDpi(16)));
                System.Drawing.Image firstCategoryIcon = ImageResources2.ImageResource01();
                System.Drawing.Image secondCategoryIcon = ImageResources2.GetBitmap58();
                System.Drawing.Image pendingIcon = ImageResources2.ImageResource48();
                System.Drawing.Image completeIcon = ImageResources2.ImageResource49();
                System.Drawing.Image closeIcon = ImageResources2.GetImage422();
                if(this.photo != null && File.Exists(SlideExporter.GetTempWorkDirectory() 
                            + this.photo.GetMotionPath())) {
                    using(System.Drawing.Image thumbnail = System.Drawing.Image.FromFile((SlideExporter.GetTempWorkDirectory() 
                                + this.photo.GetMotionPath()))) {
                        System.Drawing.RectangleF fitBounds = ShapeArranger.GetInstance().ComputeFitRectangle(imageBounds.Size, thumbnail.Size, false);
                        fitBounds.X = (fitBounds.X + imageBounds.X);
                        fitBounds.Y = (fitBounds.Y + imageBounds.Y);
                        graphics.DrawImage(thumbnail, fitBounds);
                    }
                }
                System.Drawing.Pen hoverPen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(120, 236, 103, 82));
                System.Drawing.Pen borderPen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(241, 241, 241));
                System.Drawing.Pen selectedPen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(236, 103, 82));
                switch (state) {
                    case ThumbnailPanel.ItemState.Normal:
                        graphics.DrawRectangle(borderPen, this.bodyBounds);
                        break;
                    case ThumbnailPanel.ItemState.Hover:
                        graphics.DrawRectangle(hoverPen, this.bodyBounds);
                        break;
                    case ThumbnailPanel.ItemState.Selected:
                    case ThumbnailPanel.ItemState.SelectedHover:
                        graphics.DrawRectangle(selectedPen, this.bodyBounds);
                        break;
                }
                // The category icon sits 1 pixel in from the corner and is sized from the
                // first-category icon.
                System.Drawing.Rectangle iconBounds = new System.Drawing.Rectangle((location.X + GeometryHelper.ScaleIntToDpi(1)), 
                            (location.Y + GeometryHelper.ScaleIntToDpi(1)), GeometryHelper.ScaleIntToDpi(firstCategoryIcon.Width), 
                                    GeometryHelper.ScaleIntToDpi(firstCategoryIcon.Height));
                if(this.photo != null) {
                    if((this.photo.GetCategory() == StringTable.GetString2(72424))) {
                        graphics.DrawImage(firstCategoryIcon, iconBounds);
                    } else if(this.photo.GetCategory() == StringTable.GetString2(63876)) {
                        graphics.DrawImage(secondCategoryIcon, iconBounds);
                    }
                }
                System.Drawing.Rectangle statusBounds = new System.Drawing.Rectangle(this.bodyBounds.Left, 
                             ((this.bodyBounds.Height + this.bodyBounds.Top) - GeometryHelper.ScaleIntToDpi(pendingIcon.Height)), 
                                GeometryHelper.ScaleIntToDpi(pendingIcon.Width), GeometryHelper.ScaleIntToDpi(pendingIcon.Height));
                if(this.photo != null) {
                    // A non-null entry always gets exactly one status icon, complete or pending.
                    if(this.photo.IsComplete()) {
                        graphics.DrawImage(completeIcon, statusBounds);
                    } else {
                        graphics.DrawImage(pendingIcon, statusBounds);
                    }
                }
                // Unlike Draw, the close icon also shows for items that are selected but not
                // hovered.
                if(state == ThumbnailPanel.ItemState.Hover 
                            || state == ThumbnailPanel.ItemState.Selected 
                            || state == ThumbnailPanel.ItemState.SelectedHover) {
                    graphics.DrawImage(closeIcon, this.closeBounds);
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void SetPhoto(SlideEffects2.SlideEntry value) {
                this.photo = value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal SlideEffects2.SlideEntry GetPhoto() {
                return this.photo;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool GetIsSelected() {
                return this.isSelected;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetIsSelected(bool value) {
                this.isSelected = value;
            }
        }


        /// <summary>
        /// UserPaint, AllPaintingInWmPaint and DoubleBuffer make the canvas paint in one buffered
        /// pass, which limits flicker when RenderItems swaps its background image.
        /// </summary>
        private class ThumbnailCanvas : System.Windows.Forms.Panel {

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ThumbnailCanvas() {
                this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
                this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
                this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
            }
        }
    }
}
