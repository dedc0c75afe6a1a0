/*
 * Provides an owner-drawn ListBox that paints each item into an off-screen bitmap with its own
 * selected and unselected colours, an optional icon taken from the item's tag, and a one-pixel
 * border. Mouse-move and mouse-leave handlers track the hovered index and drive a timer whose tick
 * shows that item's tooltip text. Mouse-down updates the selection itself and then raises a
 * right-click event. Ctrl, Shift or Alt with Up, Down, Home or End swaps the selected item with a
 * neighbour or an end of the list and reports the direction through the move event. Both custom
 * events are stored in delegate fields changed by lock-free add and remove methods.
 */
namespace ListBoxControls
{
    using AnimationModels;
    using Layout;
    using Resources3;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Text;
    using System.Threading;
    using System.Windows.Forms;
    using App.Images;

    internal partial class ColoredListBox : ListBox
    {
        /// <summary>
        /// Index of the item the pointer is over; only meaningful while hoverTracking is true, and
        /// reset on each entry into a new item.
        /// </summary>
        private int hoverIndex;
        private bool hoverTracking;
        /// <summary>
        /// Set once a tooltip has been assigned for the current hover, so later timer ticks over
        /// the same item do nothing.
        /// </summary>
        private bool toolTipShown;
        private System.Windows.Forms.Timer hoverTimer;
        private ToolTip toolTip;
        private Color selectedBorderColor = Color.FromArgb(0xeb, 0xb0, 0xa7);
        private Color borderColor = Color.FromArgb(0x6c, 0x6c, 0x6c);
        public Color SelectedBackFill = Color.Gray;
        public Color ItemBackFill = Color.White;
        public Color SelectedTextFill = Color.Red;
        private Color itemTextColor = Color.Black;
        /// <summary>
        /// Shifts only the text layout rectangle; its width is not reduced, so a positive Width
        /// pushes text past the right edge before truncation.
        /// </summary>
        private Size textOffset = new Size(0, 0);
        private bool complexItems;
        private bool showNewIcon;
        /// <summary>
        /// Used both as the icon's inset from the left of its slot and as the amount subtracted
        /// from the icon's width and height.
        /// </summary>
        private int iconOffset = 2;
        private bool tooltipsEnabled = true;
        private MoveHandler moveHandler;
        private MouseEventHandler mouseRightClick;
        /// <summary>
        /// While false, every OnDrawItem call measures the item text and may grow ItemHeight.
        /// </summary>
        private bool skipItemHeightMeasure;

        /// <summary>
        /// Adds a handler with a compare-and-swap loop: if another thread replaced the field
        /// between the read and the exchange, CompareExchange returns the newer delegate and the
        /// combine is retried on it.
        /// </summary>
        public void AddMoveHandler(MoveHandler value)
        {
            MoveHandler previous;
            MoveHandler current = this.moveHandler;
            do
            {
                previous = current;
                MoveHandler combined = (MoveHandler) Delegate.Combine(previous, value);
                current = Interlocked.CompareExchange<MoveHandler>(ref this.moveHandler, combined, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Same retry loop as AddMoveHandler; Delegate.Remove returns the list unchanged when value
        /// was never added, so the exchange still succeeds.
        /// </summary>
        public void RemoveMoveHandler(MoveHandler value)
        {
            MoveHandler previous;
            MoveHandler current = this.moveHandler;
            do
            {
                previous = current;
                MoveHandler remaining = (MoveHandler) Delegate.Remove(previous, value);
                current = Interlocked.CompareExchange<MoveHandler>(ref this.moveHandler, remaining, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Lock-free add for the right-click event, following the same compare-and-swap retry as
        /// AddMoveHandler.
        /// </summary>
        public void AddMouseRightClick(MouseEventHandler value)
        {
            MouseEventHandler handler;
            MouseEventHandler handler2 = this.mouseRightClick;
            do
            {
                handler = handler2;
                MouseEventHandler handler3 = (MouseEventHandler) Delegate.Combine(handler, value);
                handler2 = Interlocked.CompareExchange<MouseEventHandler>(ref this.mouseRightClick, handler3, handler);
            }
            while (handler2 != handler);
        }

        /// <summary>
        /// Lock-free removal for the right-click event; a handler that was never added leaves the
        /// field as it was.
        /// </summary>
        public void RemoveMouseRightClick(MouseEventHandler value)
        {
            MouseEventHandler handler;
            MouseEventHandler handler2 = this.mouseRightClick;
            do
            {
                handler = handler2;
                MouseEventHandler handler3 = (MouseEventHandler) Delegate.Remove(handler, value);
                handler2 = Interlocked.CompareExchange<MouseEventHandler>(ref this.mouseRightClick, handler3, handler);
            }
            while (handler2 != handler);
        }

        public ColoredListBox()
        {
            this.MouseMove += new MouseEventHandler(this.HandleMouseMove);
            this.MouseLeave += new EventHandler(this.HandleMouseLeave);
            this.MouseDown += new MouseEventHandler(this.HandleMouseDown);
            // OwnerDrawFixed makes the base ListBox call OnDrawItem for every visible item, with
            // one shared ItemHeight.
            base.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            base.KeyDown += new KeyEventHandler(this.HandleKeyDown);
            base.DoubleBuffered = true;
            this.hoverTracking = false;
            this.toolTipShown = false;
            this.hoverTimer = new System.Windows.Forms.Timer();
            this.toolTip = new ToolTip();
            // A Fixed3D border is swapped for FixedSingle; any other border style is kept.
            if (base.BorderStyle == System.Windows.Forms.BorderStyle.Fixed3D)
            {
                base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            }
            // Waits the system mouse-hover time before the first tick.
            this.hoverTimer.Interval = SystemInformation.MouseHoverTime;
            // tooltipsEnabled starts true, so the tick handler is always attached here; the
            // TooltipsEnabled setter attaches or detaches it later.
            if (this.tooltipsEnabled)
            {
                this.hoverTimer.Tick += new EventHandler(this.HoverTimerTick);
            }
            this.BackgroundImage = (Image) ImageResources2.RYBmRWFRes();
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();
        }

        /// <summary>
        /// Reads the cursor from Cursor.Position converted to client coordinates rather than from
        /// the event arguments. Off every item it hides the tooltip and stops the timer; on the
        /// first item hit it starts the timer; on moving to a different item it restarts the timer
        /// and hides the old tooltip. Moving within the same item changes nothing.
        /// </summary>
        private void HandleMouseMove(object a, MouseEventArgs b)
        {
            Point point = Cursor.Position;
            point = base.PointToClient(point);
            int index = base.IndexFromPoint(point);
            if (index == -1)
            {
                this.toolTip.Hide(this);
                this.hoverTracking = false;
                this.toolTipShown = false;
                this.hoverTimer.Stop();
            }
            else if (!this.hoverTracking)
            {
                this.hoverIndex = index;
                this.hoverTracking = true;
                this.hoverTimer.Start();
            }
            else if (index != this.hoverIndex)
            {
                this.hoverIndex = index;
                // Stop followed by Start resets the interval, so the full hover delay counts from
                // entry into the new item.
                this.hoverTimer.Stop();
                this.hoverTimer.Start();
                this.toolTip.Hide(this);
                this.toolTipShown = false;
            }
        }

        private void HandleMouseLeave(object a, EventArgs b)
        {
            this.hoverTracking = false;
            this.toolTipShown = false;
            this.hoverTimer.Stop();
        }

        /// <summary>
        /// Selection is handled here by scanning item rectangles for the click point, stopping at
        /// the first hit. In One mode the hit becomes the sole selection; in MultiExtended it is
        /// added only when Ctrl alone or Shift alone is held, so Shift adds a single index rather
        /// than a range. Any other hit changes nothing.
        /// </summary>
        private void HandleMouseDown(object a, MouseEventArgs b)
        {
            bool selectionChanged = false;
            if (base.Items.Count > 0)
            {
                for (int i = 0; i < base.Items.Count; i++)
                {
                    Rectangle itemRectangle = base.GetItemRectangle(i);
                    if (itemRectangle.Contains(b.X, b.Y))
                    {
                        if (base.SelectionMode == System.Windows.Forms.SelectionMode.One)
                        {
                            base.SelectedIndex = i;
                            base.SelectedIndices.Clear();
                            base.SelectedIndices.Add(i);
                            selectionChanged = true;
                            break;
                        }
                        if ((base.SelectionMode == System.Windows.Forms.SelectionMode.MultiExtended) && ((Control.ModifierKeys == Keys.Control) || (Control.ModifierKeys == Keys.Shift)))
                        {
                            base.SelectedIndices.Add(i);
                            base.SelectedIndex = i;
                            selectionChanged = true;
                            break;
                        }
                        break;
                    }
                }
                // Repaints synchronously only when this handler changed the selection.
                if (selectionChanged)
                {
                    base.Refresh();
                }
            }
            // Raised after the selection update, whether or not an item was hit, so subscribers
            // see the new selection.
            if ((b.Button == System.Windows.Forms.MouseButtons.Right) && (this.mouseRightClick != null))
            {
                this.mouseRightClick(this, b);
            }
        }

        /// <summary>
        /// Keeps firing while the timer runs, but the toolTipShown guard limits it to one
        /// SetToolTip per hover. The index is checked against Items.Count because items may have
        /// been removed since the hover began.
        /// </summary>
        private void HoverTimerTick(object a, EventArgs b)
        {
            if (!this.toolTipShown && ((this.hoverIndex != -1) && (this.hoverIndex < base.Items.Count)))
            {
                // Only ValueItem entries whose tag is a TooltipItem with non-empty text produce a
                // tooltip; other items are skipped silently.
                ValueItem item = base.Items[this.hoverIndex] as ValueItem;
                if (item != null)
                {
                    TooltipItem eventArgs = item.GetTag() as TooltipItem;
                    if ((eventArgs != null) && (eventArgs.ToolTipText != string.Empty))
                    {
                        this.toolTip.SetToolTip(this, eventArgs.ToolTipText);
                        this.toolTipShown = true;
                    }
                }
            }
        }

        /// <summary>
        /// Draws the item into a bitmap the size of its bounds, then copies that bitmap to the
        /// screen in one DrawImage call. Any exception, such as the ValueItem cast failing on a
        /// plain item while complexItems is set, is swallowed by the empty catch and that item is
        /// left undrawn.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs a)
        {
            Bitmap image;
            ValueItem item;
            TooltipItem eventArgs;
            try
            {
                if ((base.Items.Count > 0) && (a.Index >= 0))
                {
                    image = null;
                    string s = base.Items[a.Index].ToString();
                    if (this.complexItems)
                    {
                        item = (ValueItem) base.Items[a.Index];
                        s = item.StrText;
                    }
                    // ItemHeight can only grow: tallest starts at -1 so the first measurement
                    // always wins, then it is kept only if larger. Example: ItemHeight 13 and a
                    // measured height of 15.3 gives (int)15.3 = 15, so ItemHeight becomes 15; a
                    // later 12.0 leaves it at 15.
                    if (!this.skipItemHeightMeasure)
                    {
                        float tallest;
                        SizeF ef;
                        tallest = -1f;
                        ef = a.Graphics.MeasureString(s, this.Font);
                        if (ef.Height > tallest)
                        {
                            tallest = ef.Height;
                        }
                        base.ItemHeight = (((int) tallest) > base.ItemHeight) ? ((int) tallest) : base.ItemHeight;
                    }
                    Rectangle bounds = a.Bounds;
                    // Coordinates are relative to the off-screen bitmap, so the rectangle starts
                    // at 0,0 rather than at the item's position in the list.
                    Rectangle rect = new Rectangle(0, 0, bounds.Width, bounds.Height);
                    Bitmap img = new Bitmap(bounds.Width, bounds.Height);
                    Graphics graphics = Graphics.FromImage(img);
                    graphics.SmoothingMode = SmoothingMode.HighQuality;
                    graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                    StringFormat format = new StringFormat();
                    format.LineAlignment = StringAlignment.Center;
                    format.Trimming = StringTrimming.EllipsisWord;
                    format.FormatFlags = StringFormatFlags.NoClip | StringFormatFlags.NoWrap;
                    // Pre-fills with the system-supplied back colour; the fills below then cover
                    // the text area.
                    graphics.FillRectangle(new SolidBrush(a.BackColor), rect);
                    int iconWidth = 0;
                    // The icon slot is a square as tall as the item plus 2 pixels. Example: a
                    // 20-pixel item gives iconWidth 22, so the text area starts at x = 22 and
                    // loses 22 pixels of width.
                    if (this.showNewIcon && this.complexItems)
                    {
                        item = (ValueItem) base.Items[a.Index];
                        if (item != null)
                        {
                            eventArgs = item.GetTag() as TooltipItem;
                            if ((eventArgs != null) && (eventArgs.Icon != null))
                            {
                                iconWidth += rect.Height + 2;
                                image = eventArgs.Icon;
                            }
                        }
                    }
                    if (iconWidth != 0)
                    {
                        rect.X += iconWidth;
                        rect.Width -= iconWidth;
                    }
                    Rectangle layoutRectangle = new Rectangle(rect.X + this.textOffset.Width, rect.Y + this.textOffset.Height, rect.Width, rect.Height);
                    // s is passed by reference so the helper can replace it, using the text width
                    // after the icon slot has been removed.
                    GeometryHelper.TruncateTextToFit(layoutRectangle.Width, ref s, a.Font, graphics);
                    bool selected = (a.State & DrawItemState.Selected) == DrawItemState.Selected;
                    if (selected)
                    {
                        graphics.FillRectangle(new SolidBrush(this.SelectedBackFill), rect);
                        graphics.DrawString(s, a.Font, new SolidBrush(this.SelectedTextFill), layoutRectangle, format);
                    }
                    else
                    {
                        graphics.FillRectangle(new SolidBrush(this.ItemBackFill), rect);
                        graphics.DrawString(s, a.Font, new SolidBrush(this.itemTextColor), layoutRectangle, format);
                    }
                    // The icon slot is repainted with ItemBackFill even for a selected item. With
                    // height 20 and iconOffset 2, the icon is drawn at x = 2, y = 1, sized 18 by
                    // 18.
                    if ((iconWidth != 0) && (image != null))
                    {
                        graphics.FillRectangle(new SolidBrush(this.ItemBackFill), new Rectangle(rect.X - iconWidth, rect.Y, rect.Height + 2, rect.Height - 1));
                        graphics.DrawImage(image, new Rectangle((rect.X - iconWidth) + this.iconOffset, rect.Y + 1, rect.Height - this.iconOffset, rect.Height - this.iconOffset));
                    }
                    // Drawn at width-1 and height-1 so the right and bottom edges of the pen fall
                    // inside the bitmap; unselected items get a border in the item's own back
                    // colour.
                    graphics.DrawRectangle(new Pen(selected ? this.selectedBorderColor : a.BackColor), new Rectangle(0, 0, bounds.Width - 1, bounds.Height - 1));
                    a.Graphics.DrawImage(img, bounds);
                    // The Graphics is released before its bitmap, and only after the bitmap has
                    // been copied to the screen.
                    graphics.Dispose();
                    img.Dispose();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Acts only when a move handler is subscribed, an item is selected and the list holds at
        /// least two items. The modifier check needs Ctrl, Shift or Alt held on its own (equality,
        /// not a flag test) together with Up, Down, Home or End. Otherwise it returns without
        /// setting Handled, so the base ListBox processes the key normally.
        /// </summary>
        private void HandleKeyDown(object a, KeyEventArgs b)
        {
            if (((this.moveHandler != null) && (base.SelectedIndex >= 0)) && (base.Items.Count > 1))
            {
                if ((((Control.ModifierKeys != Keys.Control) && (Control.ModifierKeys != Keys.Shift)) && (Control.ModifierKeys != Keys.Alt)) || ((b.KeyCode != Keys.Up) && (b.KeyCode != Keys.Down) && (b.KeyCode != Keys.Home) && (b.KeyCode != Keys.End)))
                {
                    return;
                }
                b.Handled = true;
                switch (b.KeyCode)
                {
                    case Keys.Up:
                        // At the top, Up exchanges the first and last items; the rest of the list
                        // keeps its order, so this is a swap rather than a rotation.
                        if (base.SelectedIndex == 0)
                        {
                            this.SwapItems(0, base.Items.Count - 1);
                            this.moveHandler(this, MoveDirection.Bottom);
                            base.SelectedItem = base.Items[base.Items.Count - 1];
                            base.Refresh();
                        }
                        else
                        {
                            this.SwapItems(base.SelectedIndex, base.SelectedIndex - 1);
                            this.moveHandler(this, MoveDirection.Up);
                            // The item one above the current SelectedIndex is selected after the
                            // swap, and the handler has already been raised at that point.
                            base.SelectedItem = base.Items[base.SelectedIndex - 1];
                            base.Refresh();
                        }
                        return;

                    case Keys.Down:
                        // At the bottom, Down exchanges the last and first items and reports the
                        // move as Top.
                        if (base.SelectedIndex == (base.Items.Count - 1))
                        {
                            this.SwapItems(base.Items.Count - 1, 0);
                            this.moveHandler(this, MoveDirection.Top);
                            base.SelectedItem = base.Items[0];
                            base.Refresh();
                        }
                        else
                        {
                            this.SwapItems(base.SelectedIndex, base.SelectedIndex + 1);
                            this.moveHandler(this, MoveDirection.Down);
                            base.SelectedItem = base.Items[base.SelectedIndex + 1];
                            base.Refresh();
                        }
                        return;

                    case Keys.Home:
                        // Home swaps the selected item with the first one instead of shifting the
                        // items between them; it does nothing when the selection is already first.
                        if (base.SelectedIndex != 0)
                        {
                            this.SwapItems(base.SelectedIndex, 0);
                            this.moveHandler(this, MoveDirection.Top);
                            base.SelectedItem = base.Items[0];
                            base.Refresh();
                        }
                        return;

                    case Keys.End:
                        // End likewise swaps with the last item, and does nothing when the
                        // selection is already last.
                        if (base.SelectedIndex != (base.Items.Count - 1))
                        {
                            this.SwapItems(base.SelectedIndex, base.Items.Count - 1);
                            this.moveHandler(this, MoveDirection.Bottom);
                            base.SelectedItem = base.Items[base.Items.Count - 1];
                            base.Refresh();
                        }
                        return;

                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// Out-of-range indices are ignored with no exception; equal indices leave the list as it
        /// was.
        /// </summary>
        private void SwapItems(int a, int b)
        {
            if ((((base.Items.Count > a) && (a >= 0)) && (base.Items.Count > b)) && (b >= 0))
            {
                object first = base.Items[a];
                base.Items[a] = base.Items[b];
                base.Items[b] = first;
            }
        }

        /// <summary>
        /// RefreshItems rebuilds the native list from Items, so changed ToString or StrText values
        /// take effect; BeginUpdate and EndUpdate hold off redrawing until the rebuild is finished.
        /// </summary>
        public void ReloadItems()
        {
            base.BeginUpdate();
            base.RefreshItems();
            base.EndUpdate();
        }

        /// <summary>
        /// Negative bounds do nothing. The order of a and b does not matter: a = 5, b = 2 assigns
        /// SelectedIndex 2, 3, 4 and 5. In a multi-select mode each assignment adds to the
        /// selection; in One mode only the last index remains selected.
        /// </summary>
        public void SelectRange(int a, int b)
        {
            if ((a >= 0) && (b >= 0))
            {
                base.ClearSelected();
                if (a == b)
                {
                    base.SelectedIndex = a;
                }
                else
                {
                    for (int i = Math.Min(a, b); i <= Math.Max(a, b); i++)
                    {
                        base.SelectedIndex = i;
                    }
                }
            }
        }

        /// <summary>
        /// Empty body, so the base class paints no background; each item fills its own area in
        /// OnDrawItem.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs a)
        {
        }

        [Category("ListItem"), Description("边框颜色")]
        public Color BorderColor
        {
            // Returns the stored colour; in this class OnDrawItem draws item borders with
            // selectedBorderColor or the item's back colour, not with this value.
            get
            {
                return this.borderColor;
            }
            set
            {
                this.borderColor = value;
                base.Invalidate();
            }
        }

        [Category("ListItem"), Description("图标偏移")]
        public int IconOffset
        {
            get
            {
                return this.iconOffset;
            }
            // Unlike the colour setters, this and ShowNewIcon repaint at once with Refresh.
            set
            {
                this.iconOffset = value;
                base.Refresh();
            }
        }

        [Category("ListItem"), Description("选中项边框颜色")]
        public Color SelectedBorderColor
        {
            get
            {
                return this.selectedBorderColor;
            }
            // Takes effect only on the next item redraw, since no repaint is requested.
            set
            {
                this.selectedBorderColor = value;
            }
        }

        [Category("ListItem"), Description("选中项颜色")]
        public Color SelectedBackColor
        {
            get
            {
                // Wraps the public field SelectedBackFill, so a field assignment and this property
                // change the same value.
                return this.SelectedBackFill;
            }
            set
            {
                this.SelectedBackFill = value;
            }
        }

        [Category("ListItem"), Description("选中项文本颜色")]
        public Color SelectedTextColor
        {
            get
            {
                return this.SelectedTextFill;
            }
            set
            {
                this.SelectedTextFill = value;
            }
        }

        [Category("ListItem"), Description("条目颜色")]
        public Color ItemTextColor
        {
            get
            {
                return this.itemTextColor;
            }
            // Used for text on unselected items only; selected text uses SelectedTextFill.
            set
            {
                this.itemTextColor = value;
            }
        }

        [Category("ListItem"), Description("条目颜色")]
        public Color ItemBackColor
        {
            get
            {
                return this.ItemBackFill;
            }
            // Also fills the icon slot of selected items, not just the background of unselected
            // ones.
            set
            {
                this.ItemBackFill = value;
            }
        }

        [Category("ListItem"), Description("是否显示新图标")]
        public bool ShowNewIcon
        {
            get
            {
                return this.showNewIcon;
            }
            // Icons appear only when EnableComplexItems is also true, because the icon is read
            // from a ValueItem's tag.
            set
            {
                this.showNewIcon = value;
                base.Refresh();
            }
        }

        [Category("ListItem"), Description("是否显示Tooltip标")]
        public bool TooltipsEnabled
        {
            get
            {
                return this.tooltipsEnabled;
            }
            // Enabled = true starts the timer right away. Each true assignment attaches another
            // Tick subscription and each false removes one, so the number of subscriptions follows
            // the sequence of assignments.
            set
            {
                this.hoverTimer.Enabled = value;
                if (value)
                {
                    this.hoverTimer.Tick += new EventHandler(this.HoverTimerTick);
                }
                else
                {
                    this.hoverTimer.Tick -= new EventHandler(this.HoverTimerTick);
                }
                this.tooltipsEnabled = value;
            }
        }

        [Category("ListItem"), Description("开启复杂条目")]
        public bool EnableComplexItems
        {
            get
            {
                return this.complexItems;
            }
            // When true, every item must be a ValueItem: its StrText is drawn instead of ToString,
            // and a non-ValueItem makes OnDrawItem fail for that item.
            set
            {
                this.complexItems = value;
            }
        }

        [Category("ListItem"), Description("文本偏移")]
        public Size TextOffset
        {
            get
            {
                return this.textOffset;
            }
            set
            {
                this.textOffset = value;
            }
        }

        /// <summary>
        /// Raised after a keyboard move with Up, Down, Top or Bottom, following the direction the
        /// selected item travelled.
        /// </summary>
        internal delegate void MoveHandler(object sender, ColoredListBox.MoveDirection move);

        /// <summary>
        /// Holds an optional icon and tooltip text, found by OnDrawItem and HoverTimerTick through
        /// a ValueItem's tag; a null Icon leaves no icon slot for that item.
        /// </summary>
        internal class TooltipItem
        {
            public Bitmap Icon;
            public string ToolTipText;

            public TooltipItem(Bitmap _image, string s)
            {
                this.Icon = _image;
                this.ToolTipText = s;
                // Text longer than 100 characters is cut to its first 100 characters and a suffix
                // from StringTable is appended; for example, 150 characters become 100 plus that
                // suffix. Null becomes an empty string, which HoverTimerTick treats as no tooltip.
                if ((this.ToolTipText != null) && (this.ToolTipText.Length > 100))
                {
                    this.ToolTipText = this.ToolTipText.Substring(0, 100) + StringTable.GetString2(134934);
                }
                else if (this.ToolTipText == null)
                {
                    this.ToolTipText = "";
                }
            }
        }
    }
}
