/*
 * Shows a scrollable, two-column grid of color swatches, each drawn as a framed cell holding
 * equal-width strips of its colors, with hover highlighting and single selection by click. Every
 * change to the list, the size, the enabled state, the hover or the selection rebuilds one bitmap
 * in RenderSwatches and sets it as the background image of an inner canvas. RenderSwatches is also
 * what writes each swatch's Bounds, and the mouse handlers hit-test against those Bounds. So
 * swatches can only be hovered or clicked after a render has placed them. Owners learn about
 * changes through the ContentsChanged and SelectionChanged handler lists.
 */
using Resources3;
using Layout;
using SyvoMex;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;

namespace App.ColorPalette
{
    /// <summary>
    /// Its mouse input arrives mostly through the child canvas, so hit-test points are in canvas
    /// coordinates, the same space the bitmap is drawn in.
    /// </summary>
    internal class ColorPalettePanel : AnimVScrollPanel
    {
        // Fields
        private PaletteCanvas canvas;
        /// <summary>
        /// Swatches in display order; the grid fills left to right, then top to bottom, in this
        /// order.
        /// </summary>
        private List<ColorSwatch> swatches;
        /// <summary>
        /// Swatch under the mouse pointer, or null; compared by reference against each swatch while
        /// rendering to choose the hot states.
        /// </summary>
        private ColorSwatch hotSwatch;
        /// <summary>
        /// Combined delegate for ContentsChanged, changed only through the compare-exchange add and
        /// remove methods below.
        /// </summary>
        private EventHandler contentsChanged;
        private EventHandler selectionChanged;

        // Methods
        public ColorPalettePanel()
        {
            this.swatches = new List<ColorSwatch>();
            // Lets the panel take focus, which the canvas click handler requests through Select
            // and Focus.
            base.SetStyle(ControlStyles.Selectable, true);
            this.canvas = new PaletteCanvas();
            // Offset by one pixel, apparently to keep the canvas clear of the one-pixel border
            // enabled below.
            this.canvas.Location = new Point(1, 1);
            base.Controls.Add(this.canvas);
            this.canvas.MouseMove += new MouseEventHandler(this.Canvas_MouseMove);
            this.canvas.MouseClick += new MouseEventHandler(this.Canvas_MouseClick);
            this.canvas.MouseWheel += new MouseEventHandler(this.Canvas_MouseWheel);
            this.canvas.MouseLeave += new EventHandler(this.Canvas_MouseLeave);
            this.BorderVisible = true;
            this.BorderColor = Color.FromArgb(0xc2, 0xc2, 0xc2);
        }


        private void Canvas_MouseWheel(object sender, MouseEventArgs e)
        {
            // Passes wheel input from the canvas to the panel's own wheel handling, since the
            // canvas covers most of the panel and would otherwise receive it.
            OnMouseWheel(e);
        }


        private void Canvas_MouseClick(object sender, MouseEventArgs e)
        {
            // The panel takes focus on any button; only a left click changes the selection.
            this.Select();
            this.Focus();
            if (e.Button == MouseButtons.Left)
            {
                bool found = false;
                Point location = e.Location;

                foreach (ColorSwatch swatch in this.swatches)
                {
                    if (swatch.Bounds.Contains(location))
                    {
                        // Selection is single: every other swatch is cleared before the hit one is
                        // set. SelectionChanged fires even when the clicked swatch was already the
                        // only selected one.
                        foreach (ColorSwatch other in this.swatches)
                        {
                            if (other.IsSelected)
                            {
                                other.IsSelected = false;
                            }
                        }
                        swatch.IsSelected = true;
                        this.OnSelectionChanged(); 
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    // A left click on empty canvas space, such as the unused right cell of an odd
                    // last row, deselects everything.
                    this.ClearSelection();
                }
                this.RenderSwatches();
            }
        }


        private void Canvas_MouseMove(object sender, MouseEventArgs e)
        {
            bool hit = false;
            Point location = e.Location;
            ColorSwatch hovered = null;
            foreach (ColorSwatch swatch in this.swatches)
            {
                hit = swatch.Bounds.Contains(location);
                if (hit)
                {
                    hovered = swatch;
                    break;
                }
            }
            // Redraws only when the hovered swatch actually changes, so moving within one cell
            // does not rebuild the bitmap.
            if (hovered != this.hotSwatch)
            {
                this.hotSwatch = hovered;
                this.RenderSwatches();
            }
        }


        private void Canvas_MouseLeave(object sender, EventArgs e)
        {
            // Drops the hover highlight when the pointer leaves the canvas; otherwise the last
            // hovered cell would stay highlighted.
            if (this.hotSwatch != null)
            {
                this.hotSwatch = null;
                this.RenderSwatches();
            }
        }


        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Handles clicks that land on the panel outside the canvas. A plain left click clears
            // the selection; holding Control keeps it.
            if (e.Button == MouseButtons.Left && (Control.ModifierKeys & Keys.Control) != Keys.Control)
            {
                this.ClearSelection();
            }
        }


        internal void AddSwatch(ColorSwatch swatch)
        {
            this.swatches.Add(swatch);
            this.OnContentsChanged();
            this.RenderSwatches();
            // The first swatch ends the empty state, so the panel is repainted to remove the
            // placeholder text that OnPaint draws.
            if (this.swatches.Count == 1)
            {
                this.Invalidate();
            }
        }


        internal void AddColors(List<Color> colors)
        {
            // Wraps the list in a new, unselected swatch. The list is stored by reference, so
            // later edits to it by the caller show on the next render.
            ColorSwatch swatch = new ColorSwatch();
            swatch.IsSelected = false;
            swatch.SetColors(colors);
            this.swatches.Add(swatch);
            this.OnContentsChanged();
            this.RenderSwatches();
            if (this.swatches.Count == 1)
            {
                this.Invalidate();
            }
        }


        internal void RemoveSwatch(ColorSwatch swatch)
        {
            this.RemoveSwatchCore(swatch);
        }

        
        private void RemoveSwatchCore(ColorSwatch swatch)
        {
            // Swatches not in the list are ignored without raising any event.
            if (this.swatches.Contains(swatch))
            {
                this.swatches.Remove(swatch);
                if (swatch.IsSelected)
                {
                    // Raised after removal, so handlers calling GetSelectedSwatches no longer see
                    // the removed swatch.
                    this.OnSelectionChanged();  
                }
                this.RenderSwatches();
                this.OnContentsChanged();
                if (this.swatches.Count == 0)
                {
                    // Repaints so OnPaint can draw the empty-state placeholder once the last
                    // swatch is gone.
                    this.Invalidate();
                }
            }
        }


        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.RenderSwatches();
        }


        private void RenderSwatches()
        {
            // Spacing constants and the cell size are passed through GeometryHelper.ScaleIntToDpi
            // so the layout is computed from scaled values.
            int padding = GeometryHelper.ScaleIntToDpi(6); //c_iPadding
            int spacing = GeometryHelper.ScaleIntToDpi(6); //c_iSpacing
            int leftBorder = GeometryHelper.ScaleIntToDpi(0); //c_iLeftBorder 
            int topBorder = GeometryHelper.ScaleIntToDpi(0); //c_iTopBorder
            // Cell width is half of what is left after a 10-unit reserve, padding on both sides
            // and the left border. Where ScaleIntToDpi returns its argument, a client width of 200
            // gives (200 - 10 - 12 - 0) / 2 = 89, and the cell height is 25.
            Size size = new Size((((base.ClientSize.Width - GeometryHelper.ScaleIntToDpi(10)) - (padding * 2)) - leftBorder) / 2, GeometryHelper.ScaleIntToDpi(0x19)); //c_szItem
            // Kept at least 1 because a Bitmap needs positive dimensions.
            int width = Math.Max(base.ClientSize.Width, 1);
           
            int canvasHeight = 1;
            int columns = 2;
            int rows = 0;
            if (this.swatches.Count > 0)
            {
                // Ceiling division. With 5 swatches and 2 columns, (5 + 2 - 1) / 2 = 3 rows, and
                // the canvas height is (25 + 6) * 3 + 6 + 0 = 99.
                rows = (this.swatches.Count + columns) - 1;
                rows /= columns;
                canvasHeight = ((size.Height + spacing) * rows) + spacing + topBorder;
                this.canvas.Height = canvasHeight;
                // When the content is taller than the panel, the canvas width comes from the
                // client rectangle instead of the full control width.
                if (this.canvas.Height > base.Height)
                {
                    this.canvas.Width = base.ClientRectangle.Width - 1;
                }
                else
                {
                    this.canvas.Width = base.Width - 1;
                }
            }
            else
            {
                this.canvas.Width = base.Width - 1;
                // With no swatches, the canvas shrinks to a 1-pixel-high strip, which leaves the
                // panel area free for the placeholder text.
                this.canvas.Height = canvasHeight;
            }
            Bitmap image = new Bitmap(width, canvasHeight);
            if (this.swatches.Count > 0)
            {
                using (Graphics graphics = Graphics.FromImage(image))
                {
                    if (!base.Enabled)
                    {
                        // Only a disabled panel gets an opaque gray fill; otherwise pixels outside
                        // the cells stay transparent in the new bitmap.
                        graphics.Clear(Color.FromArgb(0xf1, 0xf1, 0xf1));
                    }
                    int x = leftBorder;
                    int y = topBorder + spacing;
                    int column = 1;
                    foreach (ColorSwatch swatch in this.swatches)
                    {
                        bool isHot = swatch == this.hotSwatch;
                        SwatchState state = SwatchState.Normal;
                        if (!base.Enabled)
                        {
                            state = SwatchState.Disabled;
                        }
                        else if (isHot && swatch.IsSelected)
                        {
                            state = SwatchState.SelectedHot;
                        }
                        else if (isHot)
                        {
                            state = SwatchState.Hot;
                        }
                        else if (swatch.IsSelected)
                        {
                            state = SwatchState.Selected;
                        }
                        // Each cell is preceded by padding. With the numbers above, the first
                        // column starts at x = 6 and the second at 6 + 89 + 6 = 101.
                        x += padding;
                        this.DrawSwatch(graphics, swatch, state, new Point(x, y), size, true, base.BackColor);
                        x += size.Width;
                        column++;
                        if (column > columns)
                        {
                            // After the second column, x returns to the left border and y moves
                            // down by one cell plus spacing, for example from 6 to 37.
                            column = 1;
                            x = leftBorder;
                            y += size.Height;
                            y += spacing;
                        }
                    }
                }
            }
            Image backgroundImage = this.canvas.BackgroundImage;
            // The new image is assigned before the old one is disposed, so the canvas never holds
            // a disposed image.
            this.canvas.BackgroundImage = image;
            if (backgroundImage != null)
            {
                backgroundImage.Dispose();
            }
        }


        /// <summary>
        /// Besides drawing, this sets the swatch's Bounds, which are what the mouse handlers
        /// hit-test against. It must run for a swatch before that swatch can be hovered or clicked.
        /// </summary>
        internal void DrawSwatch(Graphics graphics, ColorSwatch swatch, SwatchState state, Point location, Size size, bool erase, Color backColor)
        {
            //Bool for erase function
            if (erase)
            {
                // SourceCopy replaces the cell's pixels, alpha included, with the background color
                // instead of blending over them. The mode is then restored to SourceOver so the
                // later fills blend normally.
                graphics.CompositingMode = CompositingMode.SourceCopy;
                graphics.FillRectangle(new SolidBrush(backColor), location.X, location.Y, size.Width, size.Height);
                graphics.CompositingMode = CompositingMode.SourceOver;
            }
            swatch.Bounds = new Rectangle(location.X, location.Y, size.Width, size.Height);
            Brush brNormal = new SolidBrush(Color.FromArgb(250, 250, 250));
            Brush brSelected = new SolidBrush(Color.FromArgb(0xff, 0xf1, 0xef));
            Brush brSelectedHot = new SolidBrush(Color.FromArgb(0xfb, 0xd3, 0xcd));
            Brush brDisabled = new SolidBrush(Color.FromArgb(0xf1, 0xf1, 0xf1));
            Pen penNomal = new Pen(Color.FromArgb(210, 210, 210));
            Pen penSelected = new Pen(Color.FromArgb(0xeb, 0x5e, 0x47));
            Pen penSelectedHot = new Pen(Color.FromArgb(0xeb, 0x5e, 0x47));
            Pen penDisabled = new Pen(Color.FromArgb(210, 210, 210));


            switch (state)
            {
                case SwatchState.Normal:
                    graphics.FillRectangle(brNormal, swatch.Bounds);
                    graphics.DrawRectangle(penNomal, swatch.Bounds);
                    break;
                case SwatchState.Hot:
                    // The hot state uses the light fill and accent outline. Selected and
                    // SelectedHot share the stronger fill, so selection looks the same with or
                    // without hover.
                    graphics.FillRectangle(brSelected, swatch.Bounds);
                    graphics.DrawRectangle(penSelected, swatch.Bounds);
                    break;
                case SwatchState.Selected:
                case SwatchState.SelectedHot:
                    graphics.FillRectangle(brSelectedHot, swatch.Bounds);
                    graphics.DrawRectangle(penSelectedHot, swatch.Bounds);
                    break;
                case SwatchState.Disabled:
                    graphics.FillRectangle(brDisabled, swatch.Bounds);
                    graphics.DrawRectangle(penDisabled, swatch.Bounds);
                    break;
            }
            List<Color> colors = swatch.GetColors();
            // A swatch with a null or empty color list shows only its frame.
            if ((colors != null) && (colors.Count > 0))
            {
                float x = location.X + GeometryHelper.ScaleIntToDpi(3);
                float y = location.Y + GeometryHelper.ScaleIntToDpi(3);
                float height = size.Height - GeometryHelper.ScaleIntToDpi(5);
                // Strips are inset 3 and shrunk 5 and split evenly in float. Example: an 89 × 25
                // cell with 4 colors gives strips (89 - 5) / 4 = 21 wide and 20 high, starting at
                // x + 3.
                float width = (size.Width - GeometryHelper.ScaleIntToDpi(5)) / ((float) colors.Count);
                foreach (Color color in colors)
                {
                    RectangleF rect = new RectangleF(x, y, width, height);
                    graphics.FillRectangle(new SolidBrush(color), rect);
                    x += width;
                }
            }
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.swatches.Count <= 0)
            {
                // Only the empty panel paints anything itself: centered gray text, with the font
                // family and message read from StringTable by numeric id.
                Font font = new Font(StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Point);
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                e.Graphics.DrawString(StringTable.GetString2(142838), font, new SolidBrush(Color.FromArgb(0xb3, 0xb3, 0xb3)), new Rectangle(0, 0, base.ClientSize.Width, base.ClientSize.Height), format);
            }
        }


        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Re-renders so every cell switches to or from the Disabled state and the gray
            // background.
            this.RenderSwatches();
        }


        public void AddContentsChangedHandler(EventHandler value)
        {
            EventHandler current = this.contentsChanged;
            EventHandler previous;
            // Lock-free add: rebuilds the combined delegate from the value just read and stores it
            // only if the field still holds that value. It retries when another thread changed the
            // field in between.
            do
            {
                previous = current;
                EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                current = Interlocked.CompareExchange(ref this.contentsChanged, combined, previous);
            }
            while ((object) current != (object) previous);
        }


        public void RemoveContentsChangedHandler(EventHandler value)
        {
            EventHandler current = this.contentsChanged;
            EventHandler previous;
            do
            {
                previous = current;
                // Same retry pattern as the add methods. Removing a handler that was never added
                // leaves the delegate unchanged.
                EventHandler remaining = (EventHandler)Delegate.Remove(previous, value);
                current = Interlocked.CompareExchange(ref this.contentsChanged, remaining, previous);
            }
            while ((object) current != (object) previous);
        }


        protected void OnContentsChanged()
        {
            if (this.contentsChanged != null)
            {
                // The sender is always this panel, with empty event arguments.
                this.contentsChanged(this, EventArgs.Empty);
            }
        }


        public void AddSelectionChangedHandler(EventHandler value)
        {
            EventHandler current = this.selectionChanged;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                current = Interlocked.CompareExchange(ref this.selectionChanged, combined, previous);
            }
            while ((object) current != (object) previous);
        }


        public void RemoveSelectionChangedHandler(EventHandler value)
        {
            EventHandler current = this.selectionChanged;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler remaining = (EventHandler)Delegate.Remove(previous, value);
                current = Interlocked.CompareExchange(ref this.selectionChanged, remaining, previous);
            }
            while ((object) current != (object) previous);
        }


        protected void OnSelectionChanged()
        {
            if (this.selectionChanged != null)
            {
                this.selectionChanged(this, EventArgs.Empty);
            }
        }


        internal List<ColorSwatch> GetSelectedSwatches() 
        {
            // Returns a new list in display order; it is empty when nothing is selected.
            List<ColorSwatch> list = new List<ColorSwatch>();
            foreach (ColorSwatch swatch in this.swatches)
            {
                if (swatch.IsSelected)
                {
                    list.Add(swatch);
                }
            }
            return list;
        }


        internal List<ColorSwatch> CopySwatches()
        {
            // Shallow copy: changing the returned list does not affect the panel, but the swatch
            // objects are shared.
            return new List<ColorSwatch>(this.swatches);
        }


        internal void Clear()
        {
            // Selection is cleared first so SelectionChanged fires only if something was actually
            // selected, and before the list is emptied.
            this.ClearSelection();
            this.swatches.Clear();
            OnContentsChanged();
        }


        private void ClearSelection()
        {
            bool changed = false;
            // Raises SelectionChanged at most once, however many swatches were deselected.
            foreach (ColorSwatch swatch in this.swatches)
            {
                if (swatch.IsSelected)
                {
                    swatch.IsSelected = false;
                    changed = true;
                }
            }
            if (changed)
            {
                OnSelectionChanged();
            }
        }

        
        internal void InvalidateLayout()
        {
            RenderSwatches();
        }


        internal void UpdateSelectedColors(List<Color> colors)
        {
            List<ColorSwatch> items = GetSelectedSwatches();
            // Applies only when exactly one swatch is selected; with none or several, nothing
            // happens. ContentsChanged is not raised here.
            if ((items.Count == 1))
            {
                items[0].SetColors(colors);
                RenderSwatches();
            }
        }

        // Nested Types
        internal enum SwatchState
        {
            /// <summary>
            /// Visual states chosen per cell in RenderSwatches. Disabled takes priority over hover
            /// and selection.
            /// </summary>
            Normal = 0,
            Hot = 1,
            Disabled = 2,
            Selected = 3,
            SelectedHot = 4
        }


        /// <summary>
        /// Holds one palette entry: its colors, its selection flag and the cell rectangle last
        /// assigned by DrawSwatch.
        /// </summary>
        internal class ColorSwatch
        {
            // Fields
            private List<System.Drawing.Color> colors;
            private Rectangle bounds;
            private bool isSelected;

            // Methods
            public Rectangle Bounds
            {
                get
                {
                    return this.bounds;
                }
                set
                {
                    this.bounds = value;
                }
            }


            public ColorSwatch()
            {
                // Bounds start empty, so a swatch that was never rendered cannot be hit by the
                // mouse handlers.
                this.bounds = new Rectangle();
            }


            internal void SetColors(List<Color> colors)
            {
                // Stores the caller's list itself, not a copy; null is accepted and drawn as an
                // empty cell.
                this.colors = colors;
            }


            internal List<Color> GetColors()
            {
                return this.colors;
            }


            public bool IsSelected
            {
                get
                {
                    return this.isSelected;
                }
                set
                {
                    this.isSelected = value;
                }
            }
        }


        /// <summary>
        /// Child surface that shows the rendered bitmap as its background image and raises the
        /// mouse events the panel handles.
        /// </summary>
        private class PaletteCanvas : Panel
        {
            // Methods
            public PaletteCanvas()
            {
                // User painting, all painting in WM_PAINT and double buffering together reduce
                // flicker when the background image is replaced.
                base.SetStyle(ControlStyles.UserPaint, true); //c_blnUserPaint
                base.SetStyle(ControlStyles.AllPaintingInWmPaint, true); //c_blnAllPaintingInWmPaint
                base.SetStyle(ControlStyles.DoubleBuffer, true); //c_blnDoubleBuffer
            }
        }
    }
}
