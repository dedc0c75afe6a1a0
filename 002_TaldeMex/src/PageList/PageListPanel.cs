/*
 * Renders a checkable list of page items as one bitmap and sets it as the background image of an
 * inner canvas panel, which sits inside an AnimVScrollPanel and is sized to the full height of the
 * list. Redraw is the hub: it sizes the canvas, rebuilds itemBounds row by row and paints every
 * row. The mouse handlers hit-test the pointer against itemBounds to update hover, highlighted row
 * and check state, raise the matching event, and call Redraw so the colours follow. Subscribers
 * attach through Add/Remove method pairs that swap delegate fields with compare-exchange loops,
 * and an empty list shows a grey placeholder that OnPaint draws on the panel itself.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using Resources3;
using Layout;
using SyvoMex;
using ColorTheme;
using App.Images;
using PageModels;
namespace PageList
{
    class PageListPanel : AnimVScrollPanel
    {
        /// <summary>
        /// Placeholder text that OnPaint draws only while the list is empty and this string is
        /// neither null nor empty.
        /// </summary>
        string emptyText;
        /// <summary>
        /// Row height in pixels, 20 scaled to DPI. Redraw uses it for both the canvas height and
        /// each row rectangle, so drawing and hit-testing line up.
        /// </summary>
        int itemHeight;
        PageListPanel.CanvasPanel canvas;
        /// <summary>
        /// Holds the caller's own list after SetItems, so later edits by the caller appear only
        /// after Redraw or RefreshLayout runs.
        /// </summary>
        List<PageItem> items;
        /// <summary>
        /// Canvas-coordinate rectangle of each drawn row, rebuilt by Redraw and read by the mouse
        /// handlers and ScrollToItem. Because items are dictionary keys, an item listed twice makes
        /// Add throw inside Redraw's try, and the remaining rows are not drawn.
        /// </summary>
        Dictionary<PageItem, Rectangle> itemBounds;
        /// <summary>
        /// The highlighted row. It is separate from the checkbox state, which lives on the item
        /// itself through SetSelected/GetSelected.
        /// </summary>
        PageItem selectedItem;
        PageItem hoveredItem;
        /// <summary>
        /// The surface the user actually points at. It shows the bitmap that Redraw assigns as
        /// BackgroundImage, so it paints only that image and never draws rows itself.
        /// </summary>
        private class CanvasPanel : Panel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public CanvasPanel()
            {
                this.SetStyle(ControlStyles.UserPaint, true);
                this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                this.SetStyle(ControlStyles.DoubleBuffer, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PageListPanel()
        {
            emptyText = StringTable.GetString2(207336);
            itemHeight = GeometryHelper.ScaleIntToDpi(20);
            items = new List<PageItem>();
            itemBounds = new Dictionary<PageItem, Rectangle>();

            this.SetStyle(ControlStyles.Selectable, true);

            canvas = new CanvasPanel();
            // Placed one pixel in from the panel's corner, inside the border enabled below.
            canvas.Location = new Point(1, 1);
            this.Controls.Add(canvas);
            // The canvas covers the panel, so its mouse events are wired here and either handled
            // or passed on to the panel's own handlers.
            canvas.MouseMove += new MouseEventHandler(OnCanvasMouseMove);
            canvas.MouseClick += new MouseEventHandler(OnCanvasMouseClick);
            canvas.MouseWheel += new MouseEventHandler(OnCanvasMouseWheel);
            canvas.MouseLeave += new EventHandler(OnCanvasMouseLeave);
            canvas.MouseDoubleClick += new MouseEventHandler(OnCanvasMouseDoubleClick);
            canvas.MouseDown += new MouseEventHandler(OnCanvasMouseDown);
            canvas.MouseUp += new MouseEventHandler(OnCanvasMouseUp);

            this.BorderVisible = true;
            this.BorderColor = Color.FromArgb(241, 241, 241);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnCanvasMouseUp(object sender, MouseEventArgs e)
        {
            // Passes canvas button events to the panel's base handlers. The coordinates stay
            // relative to the canvas, not the panel.
            base.OnMouseUp(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnCanvasMouseDown(object sender, MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnCanvasMouseDoubleClick(object sender, MouseEventArgs e)
        {
            Point point = e.Location;
            // A double click on a row raises the panel's double-click once and returns. A click on
            // empty space raises it once from base.
            foreach (PageItem key in itemBounds.Keys)
            {
                if (itemBounds[key].Contains(point))
                {
                    this.OnMouseDoubleClick(e);
                    return;
                }
            }

            base.OnMouseDoubleClick(e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnCanvasMouseWheel(object sender, MouseEventArgs e)
        {
            // Wheel input over the canvas would otherwise stay with the canvas, so it is passed to
            // the panel's wheel handling.
            this.OnMouseWheel(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnCanvasMouseClick(object sender, MouseEventArgs e)
        {
            // Takes focus on any click, including right clicks and clicks below the last row.
            this.Select();
            this.Focus();

            if (e.Button == MouseButtons.Left)
            {
                Point point = e.Location;

                // Rows are stacked without overlap, so at most one row matches and the loop stops
                // at it.
                foreach (PageItem item in itemBounds.Keys)
                {
                    if (itemBounds[item].Contains(point))
                    {
                        Rectangle rectangle, rectangle2;
                        // The first out value is the checkbox square. Only a click inside it
                        // changes the check state.
                        this.GetItemLayout(itemBounds[item], out rectangle, out rectangle2);

                        // Example at 100% scale: a row at y=40 gets a checkbox at (5,43,14,14). A
                        // click at (10,50) toggles the check and selects the row, while a click at
                        // (40,50) only selects it.
                        if (rectangle.Contains(point))
                        {
                            // The check event fires before the selection event. Both changes are
                            // then painted by a single Redraw.
                            item.SetSelected(!item.GetSelected());
                            this.OnItemCheckedChanged();
                        }
                        if (selectedItem != item)
                        {
                            selectedItem = item;
                            this.OnSelectedItemChanged();
                        }

                        this.Redraw();
                        break;
                    }
                }
            }

            base.OnMouseClick(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnCanvasMouseMove(object sender, MouseEventArgs e)
        {
            Point point = e.Location;
            PageItem select = null;
            // Stays null when the pointer is over no row, for example below the last one.
            foreach (PageItem item in itemBounds.Keys)
            {
                if (itemBounds[item].Contains(point))
                {
                    select = item;
                    break;
                }
            }

            // Acts only when the row under the pointer changes, so plain movement within one row
            // causes no event and no redraw.
            if (select != hoveredItem)
            {
                hoveredItem = select;
                this.OnHoveredItemChanged();
                this.Redraw();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnCanvasMouseLeave(object sender, EventArgs e)
        {
            // Clears the hover when the pointer leaves the canvas, so no row stays tinted.
            if (hoveredItem != null)
            {
                hoveredItem = null;
                this.OnHoveredItemChanged();
                this.Redraw();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void GetItemLayout(Rectangle rectangle, out Rectangle iconRect, out Rectangle textRect)
        {
            // The checkbox is a 14-pixel square, DPI-scaled, inset 5 from the row's left edge and
            // centred vertically. For a 20-pixel row the top offset is (20-14)/2 = 3. The text
            // area starts at the checkbox's right edge; for a row 200 wide at x=0 it is 200-19+5 =
            // 186 wide.
            int checkSize = GeometryHelper.ScaleIntToDpi(14);
            iconRect = new Rectangle(rectangle.Left + GeometryHelper.ScaleIntToDpi(5), rectangle.Top + (rectangle.Height - checkSize) / 2, checkSize, checkSize);
            textRect = new Rectangle(iconRect.Right, rectangle.Top, rectangle.Width - iconRect.Right + GeometryHelper.ScaleIntToDpi(5), rectangle.Height);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnSizeChanged(EventArgs e)
        {
            // The bitmap width follows ClientRectangle.Width, so any resize renders the rows
            // again.
            base.OnSizeChanged(e);
            this.Redraw();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Redraw()
        {
            // Invalidates the panel itself so that OnPaint can add or remove the empty-list
            // placeholder.
            this.Invalidate();

            // Example: 5 items at 20 pixels give a canvas 100 high. An empty list gives 1 so the
            // canvas keeps a positive height.
            int height = items.Count * itemHeight;
            if (height <= 0)
                height = 1;

            if (items.Count > 0)
            {
                canvas.Height = height;
                // When the list is taller than the panel, the width comes from
                // ClientRectangle.Width instead of Width.
                if (canvas.Height > this.Height)
                    canvas.Width = this.ClientRectangle.Width - 1;
                else
                    canvas.Width = this.Width - 1;
            }
            else
            {
                canvas.Width = this.Width - 1;
                canvas.Height = height;
            }

            int width = this.ClientRectangle.Width;

            // With zero width or an empty list (height 1), it returns before itemBounds is cleared
            // or the background image is replaced.
            if (width <= 0 || height <= 1)
                return;

            // One bitmap holds every row, so scrolling moves the canvas and needs no repaint of
            // the rows.
            Bitmap bitmap = new Bitmap(width, height);
            int y = 0;
            // Cleared first so itemBounds holds exactly the rows drawn in this pass, in list
            // order.
            itemBounds.Clear();
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                try
                {
                    foreach (PageItem item in items)
                    {
                        Rectangle rectangle2 = new Rectangle(0, y, width, itemHeight);
                        itemBounds.Add(item, rectangle2);
                        this.DrawItem(graphics, item, rectangle2);
                        y += itemHeight;
                    }
                }
                catch
                {
                }
            }

            // Takes the previous image, assigns the new bitmap, then disposes the previous one. On
            // the first render the previous image is null, which using accepts.
            using (Image image = canvas.BackgroundImage)
            {
                canvas.BackgroundImage = bitmap;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawItem(Graphics g, PageItem item, Rectangle innerRect)
        {
            // The highlighted colour wins over the hover colour, so a row that is both hovered and
            // highlighted uses the darker tint.
            bool styleFlag = item == this.hoveredItem;
            bool styleFlag2 = item == this.selectedItem;
            bool isChecked = item.GetSelected();
            Rectangle rectangle;
            Rectangle rectangle2;
            GetItemLayout(innerRect, out rectangle, out rectangle2);

            System.Drawing.StringFormat stringFormat = new System.Drawing.StringFormat(StringFormatFlags.NoWrap);
            stringFormat.Alignment = StringAlignment.Near;
            stringFormat.LineAlignment = StringAlignment.Center;

            Color textColor = Color.FromArgb(66, 66, 66);
            Color backcolor = styleFlag2 ? Color.FromArgb(248, 197, 189) :
                styleFlag ? Color.FromArgb(252, 228, 220) : Color.FromArgb(255, 255, 255);

            g.FillRectangle(new SolidBrush(backcolor), innerRect);
            g.DrawString(item.Text, this.Font, new SolidBrush(textColor), rectangle2, stringFormat);

            // Drawn last so the checkbox sits on top of the row fill. It gets the hover flag, so
            // its border turns orange-red only on the hovered row and is grey elsewhere.
            DrawCheckBox(g, rectangle, styleFlag, isChecked);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void DrawCheckBox(Graphics g, Rectangle rectangle, bool EnabledStyle, bool isChecked)
        {
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            path = CCWin.GraphicsPathHelper.CreatePath(rectangle, 3, CCWin.RoundStyle.All, true);
            // A checked box gets a white rounded fill, a border and the check icon shrunk by one
            // pixel on each side. An unchecked box gets a plain white square and the same border.
            if (isChecked)
            {
                g.FillPath(new SolidBrush(ThemeColors.WhiteColor), path);
                using (Pen pen = new Pen(EnabledStyle ? Color.FromArgb(235, 94, 71) : Color.FromArgb(128, 128, 128)))
                {
                    g.DrawPath(pen, path);
                }
                rectangle.Inflate(-1, -1);
                g.DrawImage(ImageResources2.GetCheckIcon(), rectangle);
            }
            else
            {
                g.FillRectangle(Brushes.White, rectangle);
                using (Pen pen = new Pen(EnabledStyle ? Color.FromArgb(235, 94, 71) : Color.FromArgb(128, 128, 128)))
                {
                    g.DrawPath(pen, path);
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Drawn on the panel rather than the canvas, centred over the whole client area,
            // because an empty list leaves the canvas only one pixel high.
            if (items.Count <= 0 && !String.IsNullOrEmpty(emptyText))
            {
                // The font family name comes from the string table and is sized at 9 points.
                Font font = new Font(StringTable.GetString2(65752), 9.0f, FontStyle.Regular, GraphicsUnit.Point);
                StringFormat centerformat = new StringFormat();
                centerformat.Alignment = StringAlignment.Center;
                centerformat.LineAlignment = StringAlignment.Center;
                e.Graphics.DrawString(emptyText, font, new SolidBrush(Color.FromArgb(179, 179, 179)), new Rectangle(0, 0, this.ClientSize.Width, this.ClientSize.Height), centerformat);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        Rectangle CenterRect(Rectangle r, Size size)
        {
            Rectangle rectangle = new Rectangle
            {
                Y = r.Top + (r.Height - size.Height) / 2,
                X = r.Left + (r.Width - size.Width) / 2,
                Width = size.Width,
                Height = size.Height
            };
            return rectangle;
        }

        /// <summary>
        /// Each event's backing field is reached only through the public Add/Remove methods below,
        /// not through event accessors.
        /// </summary>
        event EventHandler selectedItemChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddSelectedItemChanged(EventHandler value)
        {
            // Builds a combined delegate from a snapshot and stores it only if the field still
            // holds that snapshot, retrying otherwise. This way a concurrent add or remove cannot
            // be lost.
            EventHandler previous;
            EventHandler current = this.selectedItemChanged;
            do
            {
                previous = current;
                EventHandler value2 = (EventHandler)Delegate.Combine(previous, value);
                current = Interlocked.CompareExchange<EventHandler>(ref this.selectedItemChanged, value2, previous);
            }
            while (current != previous);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveSelectedItemChanged(EventHandler value)
        {
            EventHandler previous;
            EventHandler current = this.selectedItemChanged;
            do
            {
                previous = current;
                // Removing a handler that is not attached leaves the list unchanged. Removing the
                // last one sets the field to null.
                EventHandler value2 = (EventHandler)Delegate.Remove(previous, value);
                current = Interlocked.CompareExchange<EventHandler>(ref this.selectedItemChanged, value2, previous);
            }
            while (current != previous);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void OnSelectedItemChanged()
        {
            // With no subscribers, nothing happens. The click handler raises this only when the
            // highlighted row actually changes.
            if (this.selectedItemChanged != null)
                this.selectedItemChanged(this, EventArgs.Empty);
        }

        event EventHandler itemCheckedChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddItemCheckedChanged(EventHandler value)
        {
            EventHandler previous;
            EventHandler current = this.itemCheckedChanged;
            do
            {
                previous = current;
                EventHandler value2 = (EventHandler)Delegate.Combine(previous, value);
                current = Interlocked.CompareExchange<EventHandler>(ref this.itemCheckedChanged, value2, previous);
            }
            while (current != previous);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveItemCheckedChanged(EventHandler value)
        {
            EventHandler previous;
            EventHandler current = this.itemCheckedChanged;
            do
            {
                previous = current;
                EventHandler value2 = (EventHandler)Delegate.Remove(previous, value);
                current = Interlocked.CompareExchange<EventHandler>(ref this.itemCheckedChanged, value2, previous);
            }
            while (current != previous);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void OnItemCheckedChanged()
        {
            // Raised by a click on a row's checkbox, after the item's check state has already been
            // flipped.
            if (this.itemCheckedChanged != null)
                this.itemCheckedChanged(this, EventArgs.Empty);
        }

        event EventHandler hoveredItemChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddHoveredItemChanged(EventHandler value)
        {
            EventHandler previous;
            EventHandler current = this.hoveredItemChanged;
            do
            {
                previous = current;
                EventHandler value2 = (EventHandler)Delegate.Combine(previous, value);
                current = Interlocked.CompareExchange<EventHandler>(ref this.hoveredItemChanged, value2, previous);
            }
            while (current != previous);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveHoveredItemChanged(EventHandler value)
        {
            EventHandler previous;
            EventHandler current = this.hoveredItemChanged;
            do
            {
                previous = current;
                EventHandler value2 = (EventHandler)Delegate.Remove(previous, value);
                current = Interlocked.CompareExchange<EventHandler>(ref this.hoveredItemChanged, value2, previous);
            }
            while (current != previous);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void OnHoveredItemChanged()
        {
            // Raised by mouse move and mouse leave, with hoveredItem already updated.
            if (this.hoveredItemChanged != null)
                this.hoveredItemChanged(this, EventArgs.Empty);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal PageItem SelectedItem
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.selectedItem;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Setting this in code does not raise selectedItemChanged. Redraw runs first so
                // that itemBounds is current when ScrollToItem looks up the row.
                if (this.selectedItem != value)
                {
                    this.selectedItem = value;
                    this.Redraw();
                    this.ScrollToItem(value);
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal PageItem HoveredItem
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.hoveredItem;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Like SelectedItem, this redraws and scrolls to the row without raising
                // hoveredItemChanged.
                if (this.hoveredItem != value)
                {
                    this.hoveredItem = value;
                    this.Redraw();
                    this.ScrollToItem(value);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ClearItems()
        {
            // Replaces the list with a new empty one, so a list previously passed to SetItems is
            // left unchanged.
            items = new List<PageItem>();
            this.Redraw();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetItems(List<PageItem> list)
        {
            // Keeps selectedItem and hoveredItem as they are, even if they are not in the new
            // list.
            items = list;
            this.Redraw();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ScrollToItem(PageItem item)
        {
            // Ignores null and any item that has no row in itemBounds from the last Redraw.
            if (item != null && itemBounds.ContainsKey(item))
            {
                Rectangle rectangle = itemBounds[item];
                int scrollPosition = ScrollPosition;
                // Example: with ScrollPosition 100, a row at Top 80 scrolls to 80. With
                // ScrollPosition 50 and panel height 200, a row whose Bottom is 300 scrolls to
                // 100. A row already in view causes no scroll.
                if (rectangle.Top - scrollPosition <= 0)
                {
                    GeToScrollValue(rectangle.Top);
                }
                else if (rectangle.Bottom - scrollPosition >= this.Height)
                {
                    GeToScrollValue(rectangle.Bottom - this.Height);
                }
                this.Invalidate();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshLayout()
        {
            Redraw();
        }
    }
}
