using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GridColumns;
using ItemCollections;
using ListItems;
using SyvoMex;

namespace Galleries
{
    /// <summary>
    /// A multi-column list: a header of GridColumns and rows of TagListItems, with selection,
    /// optional check boxes in the first column, alternating row colours, grid lines, hot
    /// tracking, header-click sorting and column resizing.
    /// </summary>
    internal class AnimationGallery : Control
    {
        /// <summary>
        /// Called when an item is clicked.
        /// </summary>
        public delegate void RowSource(object sender, ClickEventArgs e);

        private const int CheckBoxSize = 13;
        private const int ResizeGrip = 4;

        private readonly ItemCollection items;
        private readonly GridColumnCollection columns;
        private readonly VScrollBar vScrollBar;
        private readonly ToolTip hoverTip = new ToolTip();
        private RowSource itemClicked;
        private int updateCount;
        private int itemHeight = 18;
        private int headerHeight = 22;
        private int hotItem = -1;
        private int hotColumn = -1;
        private int focusedItem = -1;
        private int resizingColumn = -1;
        private int resizeStartX;
        private int resizeStartWidth;
        private bool autoHeight;
        private int hoverItem = -1;

        public AnimationGallery()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.Selectable, true);
            this.items = new ItemCollection(this);
            this.items.AddChangedHandler(this.OnItemsChanged);
            this.columns = new GridColumnCollection(this.PerformLayoutChange);
            this.vScrollBar = new VScrollBar();
            this.vScrollBar.Dock = DockStyle.Right;
            this.vScrollBar.Visible = false;
            this.vScrollBar.ValueChanged += (sender, e) => this.Invalidate();
            this.Controls.Add(this.vScrollBar);
            this.BackColor = Color.White;
            this.AllowColumnResize = true;
            this.AlternateBackground = Color.DarkGreen;
            this.GridColor = Color.LightGray;
            this.GridLines = PocketGLGridLines.gridBoth;
            this.GridLineStyle = PocketGLGridLineStyles.gridSolid;
            this.GridTypes = PocketGLGridTypes.gridNormal;
            this.HeaderVisible = true;
            this.HotTrackingColor = Color.LightGray;
            this.HoverTime = 1;
            this.Selectable = true;
            this.SelectedTextColor = SystemColors.HighlightText;
            this.SelectionColor = SystemColors.Highlight;
            this.ShowBorder = true;
            this.ShowFocusRect = true;
            this.SuperFlatHeaderColor = Color.White;
            this.SortType = SortTypes.InsertionSort;
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ItemCollection Items
        {
            get { return this.items; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridColumnCollection Columns
        {
            get { return this.columns; }
        }

        [Browsable(false)]
        public List<TagListItem> SelectedItems
        {
            get { return this.items.SelectedItems; }
        }

        public bool AllowColumnResize { get; set; }

        public bool AllowMultiselect { get; set; }

        /// <summary>
        /// The colour of every second row while AlternatingColors is set.
        /// </summary>
        public Color AlternateBackground { get; set; }

        public bool AlternatingColors { get; set; }

        /// <summary>
        /// Whether the item height follows the font.
        /// </summary>
        public bool AutoHeight
        {
            get { return this.autoHeight; }
            set
            {
                this.autoHeight = value;
                this.PerformLayoutChange();
            }
        }

        /// <summary>
        /// Whether a background image is stretched over the list instead of tiled.
        /// </summary>
        public bool BackgroundStretchToFit { get; set; }

        /// <summary>
        /// Whether the first column shows a check box bound to the item's check state.
        /// </summary>
        public bool CheckBoxes { get; set; }

        public PocketGLControlStyles ControlStyle { get; set; }

        public bool FullRowSelect { get; set; }

        public Color GridColor { get; set; }

        public PocketGLGridLines GridLines { get; set; }

        public PocketGLGridLineStyles GridLineStyle { get; set; }

        public PocketGLGridTypes GridTypes { get; set; }

        public int HeaderHeight
        {
            get { return this.headerHeight; }
            set
            {
                this.headerHeight = Math.Max(0, value);
                this.PerformLayoutChange();
            }
        }

        public bool HeaderVisible { get; set; }

        public bool HeaderWordWrap { get; set; }

        /// <summary>
        /// Whether the header of the column under the mouse is highlighted.
        /// </summary>
        public bool HotColumnTracking { get; set; }

        /// <summary>
        /// Whether the item under the mouse is highlighted in HotTrackingColor.
        /// </summary>
        public bool HotItemTracking { get; set; }

        public Color HotTrackingColor { get; set; }

        /// <summary>
        /// Whether the text of the cell under the mouse is shown as a tip after HoverTime
        /// seconds.
        /// </summary>
        public bool HoverEvents { get; set; }

        public int HoverTime { get; set; }

        /// <summary>
        /// Images for the column headers, by GridColumn.ImageIndex.
        /// </summary>
        public ImageList ImageList { get; set; }

        public int ItemHeight
        {
            get { return this.autoHeight ? this.Font.Height + 4 : this.itemHeight; }
            set
            {
                this.itemHeight = Math.Max(1, value);
                this.PerformLayoutChange();
            }
        }

        public bool ItemWordWrap { get; set; }

        /// <summary>
        /// Whether clicking selects items.
        /// </summary>
        public bool Selectable { get; set; }

        public Color SelectedTextColor { get; set; }

        public Color SelectionColor { get; set; }

        public bool ShowBorder { get; set; }

        public bool ShowFocusRect { get; set; }

        public SortTypes SortType { get; set; }

        /// <summary>
        /// The header colour of the SuperFlat style.
        /// </summary>
        public Color SuperFlatHeaderColor { get; set; }

        /// <summary>
        /// Setting it redraws the list.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool NeedsRedraw
        {
            get { return false; }
            set
            {
                if (value)
                {
                    this.PerformLayoutChange();
                }
            }
        }

        /// <summary>
        /// Writes a line of the gallery's trace to the debug output.
        /// </summary>
        public static void WriteTrace(string message)
        {
            Debug.WriteLine(message);
        }

        public void AddItemClickHandler(RowSource handler)
        {
            this.itemClicked += handler;
        }

        public void RemoveItemClickHandler(RowSource handler)
        {
            this.itemClicked -= handler;
        }

        public void BeginUpdate()
        {
            this.updateCount++;
        }

        public void EndUpdate()
        {
            if (this.updateCount > 0)
            {
                this.updateCount--;
            }
            this.PerformLayoutChange();
        }

        /// <summary>
        /// Lays the items out again and redraws them.
        /// </summary>
        public void RefreshItems()
        {
            this.updateCount = 0;
            this.PerformLayoutChange();
        }

        public void ClearSelection()
        {
            this.items.ClearSelection();
            this.focusedItem = -1;
            this.Invalidate();
        }

        /// <summary>
        /// The item at a client point, or null.
        /// </summary>
        public TagListItem HitTestItem(int x, int y)
        {
            int index = this.ItemIndexAt(x, y);
            return index < 0 ? null : this.items[index];
        }

        private void OnItemsChanged(object sender, ItemCollections.ItemChangedEventArgs e)
        {
            if (e.ChangedType == ChangedTypes.ItemCollectionChanged && sender == this.items)
            {
                this.PerformLayoutChange();
            }
            else
            {
                this.Invalidate();
            }
        }

        private int VisibleHeaderHeight
        {
            get { return this.HeaderVisible ? this.headerHeight : 0; }
        }

        private int Border
        {
            get { return this.ShowBorder ? 1 : 0; }
        }

        private Rectangle ItemArea
        {
            get
            {
                int right = this.ClientSize.Width - this.Border - (this.vScrollBar.Visible ? this.vScrollBar.Width : 0);
                int top = this.Border + this.VisibleHeaderHeight;
                return Rectangle.FromLTRB(this.Border, top, Math.Max(this.Border, right), Math.Max(top, this.ClientSize.Height - this.Border));
            }
        }

        private void PerformLayoutChange()
        {
            if (this.updateCount > 0)
            {
                return;
            }
            int total = this.items.Count * this.ItemHeight;
            int available = this.ClientSize.Height - 2 * this.Border - this.VisibleHeaderHeight;
            bool needScroll = total > available && available > 0;
            this.vScrollBar.Visible = needScroll;
            if (needScroll)
            {
                this.vScrollBar.Minimum = 0;
                this.vScrollBar.Maximum = total - 1;
                this.vScrollBar.LargeChange = Math.Max(1, available);
                this.vScrollBar.SmallChange = this.ItemHeight;
                this.vScrollBar.Value = Math.Min(this.vScrollBar.Value, Math.Max(0, total - available));
            }
            else
            {
                this.vScrollBar.Value = 0;
            }
            this.Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.PerformLayoutChange();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            this.PerformLayoutChange();
        }

        private int ItemIndexAt(int x, int y)
        {
            Rectangle area = this.ItemArea;
            if (!area.Contains(x, y))
            {
                return -1;
            }
            int index = (y - area.Y + this.vScrollBar.Value) / this.ItemHeight;
            return index < this.items.Count ? index : -1;
        }

        private int ColumnIndexAt(int x)
        {
            int left = this.Border;
            for (int i = 0; i < this.columns.Count; i++)
            {
                if (x >= left && x < left + this.columns[i].Width)
                {
                    return i;
                }
                left += this.columns[i].Width;
            }
            return -1;
        }

        private int ColumnEdgeAt(int x)
        {
            int right = this.Border;
            for (int i = 0; i < this.columns.Count; i++)
            {
                right += this.columns[i].Width;
                if (Math.Abs(x - right) <= ResizeGrip)
                {
                    return i;
                }
            }
            return -1;
        }

        private Rectangle CheckBoxRect(Rectangle cell)
        {
            return new Rectangle(cell.X + 3, cell.Y + (cell.Height - CheckBoxSize) / 2, CheckBoxSize, CheckBoxSize);
        }

        private static TextFormatFlags FlagsFor(ContentAlignment alignment, bool wrap)
        {
            TextFormatFlags flags = TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis;
            flags |= wrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine;
            switch (alignment)
            {
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    flags |= TextFormatFlags.HorizontalCenter;
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    flags |= TextFormatFlags.Right;
                    break;
            }
            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    flags |= TextFormatFlags.Top;
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    flags |= TextFormatFlags.Bottom;
                    break;
                default:
                    flags |= TextFormatFlags.VerticalCenter;
                    break;
            }
            return flags;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (this.BackgroundImage != null && this.BackgroundStretchToFit)
            {
                e.Graphics.DrawImage(this.BackgroundImage, this.ClientRectangle);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            if (this.HeaderVisible && this.headerHeight > 0)
            {
                this.PaintHeader(g);
            }
            Rectangle area = this.ItemArea;
            g.SetClip(area);
            int height = this.ItemHeight;
            int first = height > 0 ? this.vScrollBar.Value / height : 0;
            bool focused = this.ContainsFocus;
            int lastBottom = area.Y;
            for (int i = first; i < this.items.Count; i++)
            {
                int y = area.Y + i * height - this.vScrollBar.Value;
                if (y > area.Bottom)
                {
                    break;
                }
                TagListItem item = this.items[i];
                Rectangle row = new Rectangle(area.X, y, area.Width, height);
                lastBottom = row.Bottom;
                Color back = item.BackColor;
                if (back.IsEmpty && this.AlternatingColors && i % 2 == 1)
                {
                    back = this.AlternateBackground;
                }
                if (this.HotItemTracking && i == this.hotItem && !item.Selected)
                {
                    back = this.HotTrackingColor;
                }
                if (!back.IsEmpty)
                {
                    using (SolidBrush brush = new SolidBrush(back))
                    {
                        g.FillRectangle(brush, row);
                    }
                }
                int x = area.X;
                for (int c = 0; c < Math.Max(1, this.columns.Count); c++)
                {
                    int width = this.columns.Count == 0 ? area.Width : this.columns[c].Width;
                    Rectangle cell = new Rectangle(x, y, width, height);
                    x += width;
                    bool selectedCell = item.Selected && (this.FullRowSelect || c == 0);
                    if (selectedCell)
                    {
                        using (SolidBrush brush = new SolidBrush(this.SelectionColor))
                        {
                            g.FillRectangle(brush, cell);
                        }
                    }
                    TagListSubItem sub = item.SubItems.Get(c);
                    Rectangle text = cell;
                    text.Inflate(-3, 0);
                    if (c == 0 && this.CheckBoxes)
                    {
                        Rectangle box = this.CheckBoxRect(cell);
                        ControlPaint.DrawCheckBox(g, box, ButtonState.Flat | (item.Checked ? ButtonState.Checked : ButtonState.Normal));
                        text = Rectangle.FromLTRB(box.Right + 3, cell.Top, cell.Right - 3, cell.Bottom);
                    }
                    if (sub == null || string.IsNullOrEmpty(sub.Text))
                    {
                        continue;
                    }
                    Color fore = selectedCell ? this.SelectedTextColor : (!sub.ForeColor.IsEmpty ? sub.ForeColor : (!item.ForeColor.IsEmpty ? item.ForeColor : this.ForeColor));
                    ContentAlignment alignment = this.columns.Count == 0 ? ContentAlignment.MiddleLeft : this.columns[c].TextAlignment;
                    if (sub.Highlighted)
                    {
                        using (Font bold = new Font(this.Font, FontStyle.Bold))
                        {
                            TextRenderer.DrawText(g, sub.Text, bold, text, fore, FlagsFor(alignment, this.ItemWordWrap));
                        }
                    }
                    else
                    {
                        TextRenderer.DrawText(g, sub.Text, this.Font, text, fore, FlagsFor(alignment, this.ItemWordWrap));
                    }
                }
                if (this.ShowFocusRect && focused && i == this.focusedItem)
                {
                    Rectangle focus = row;
                    focus.Width -= 1;
                    focus.Height -= 1;
                    ControlPaint.DrawFocusRectangle(g, focus);
                }
            }
            this.PaintGridLines(g, area, lastBottom);
            g.ResetClip();
            if (this.ShowBorder)
            {
                ControlPaint.DrawBorder(g, this.ClientRectangle, this.GridColor, ButtonBorderStyle.Solid);
            }
        }

        private void PaintGridLines(Graphics g, Rectangle area, int lastBottom)
        {
            using (Pen pen = new Pen(this.GridColor))
            {
                if (this.GridLineStyle == PocketGLGridLineStyles.gridDashed)
                {
                    pen.DashStyle = DashStyle.Dash;
                }
                int bottom = this.GridTypes == PocketGLGridTypes.gridOnExists ? Math.Min(lastBottom, area.Bottom) : area.Bottom;
                int height = this.ItemHeight;
                for (int y = area.Y + height - this.vScrollBar.Value % height - 1; y <= bottom; y += height)
                {
                    g.DrawLine(pen, area.X, y, area.Right, y);
                }
                int x = area.X;
                foreach (GridColumn column in this.columns)
                {
                    x += column.Width;
                    g.DrawLine(pen, x - 1, area.Y, x - 1, bottom);
                }
            }
        }

        private void PaintHeader(Graphics g)
        {
            Rectangle header = new Rectangle(this.Border, this.Border, this.ClientSize.Width - 2 * this.Border, this.headerHeight);
            switch (this.ControlStyle)
            {
                case PocketGLControlStyles.XP:
                    using (LinearGradientBrush brush = new LinearGradientBrush(header, Color.White, SystemColors.Control, LinearGradientMode.Vertical))
                    {
                        g.FillRectangle(brush, header);
                    }
                    break;
                case PocketGLControlStyles.SuperFlat:
                    using (SolidBrush brush = new SolidBrush(this.SuperFlatHeaderColor))
                    {
                        g.FillRectangle(brush, header);
                    }
                    break;
                default:
                    using (SolidBrush brush = new SolidBrush(SystemColors.Control))
                    {
                        g.FillRectangle(brush, header);
                    }
                    break;
            }
            int x = header.X;
            for (int c = 0; c < this.columns.Count; c++)
            {
                GridColumn column = this.columns[c];
                Rectangle cell = new Rectangle(x, header.Y, column.Width, header.Height);
                x += column.Width;
                if (this.HotColumnTracking && c == this.hotColumn)
                {
                    using (SolidBrush brush = new SolidBrush(this.HotTrackingColor))
                    {
                        g.FillRectangle(brush, cell);
                    }
                }
                Rectangle text = cell;
                text.Inflate(-3, 0);
                if (this.ImageList != null && column.ImageIndex >= 0 && column.ImageIndex < this.ImageList.Images.Count)
                {
                    Image image = this.ImageList.Images[column.ImageIndex];
                    g.DrawImage(image, text.X, text.Y + (text.Height - image.Height) / 2, image.Width, image.Height);
                    text = Rectangle.FromLTRB(text.X + image.Width + 2, text.Top, text.Right, text.Bottom);
                }
                TextRenderer.DrawText(g, column.Text, this.Font, text, this.ForeColor, FlagsFor(column.TextAlignment, this.HeaderWordWrap));
                if (this.ControlStyle != PocketGLControlStyles.SuperFlat)
                {
                    ControlPaint.DrawBorder3D(g, cell, Border3DStyle.Etched, Border3DSide.Right | Border3DSide.Bottom);
                }
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (this.vScrollBar.Visible)
            {
                int max = this.vScrollBar.Maximum - this.vScrollBar.LargeChange + 1;
                this.vScrollBar.Value = Math.Max(0, Math.Min(max, this.vScrollBar.Value - Math.Sign(e.Delta) * this.ItemHeight * 3));
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            this.Focus();
            if (this.HeaderVisible && e.Y < this.Border + this.headerHeight)
            {
                int edge = this.AllowColumnResize ? this.ColumnEdgeAt(e.X) : -1;
                if (edge >= 0)
                {
                    this.resizingColumn = edge;
                    this.resizeStartX = e.X;
                    this.resizeStartWidth = this.columns[edge].Width;
                    this.Capture = true;
                }
                else
                {
                    int column = this.ColumnIndexAt(e.X);
                    if (column >= 0 && this.columns[column].Sortable)
                    {
                        this.SortByColumn(column);
                    }
                }
                return;
            }
            int index = this.ItemIndexAt(e.X, e.Y);
            if (index < 0)
            {
                return;
            }
            int columnIndex = this.ColumnIndexAt(e.X);
            TagListItem item = this.items[index];
            if (this.CheckBoxes && columnIndex == 0 && this.CheckBoxRect(new Rectangle(this.Border, 0, this.columns.Count > 0 ? this.columns[0].Width : this.Width, this.ItemHeight)).Contains(e.X, (e.Y - this.ItemArea.Y + this.vScrollBar.Value) % this.ItemHeight))
            {
                item.Checked = !item.Checked;
            }
            if (this.Selectable)
            {
                bool control = (Control.ModifierKeys & Keys.Control) == Keys.Control;
                bool shift = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
                if (this.AllowMultiselect && control)
                {
                    item.Selected = !item.Selected;
                }
                else if (this.AllowMultiselect && shift && this.focusedItem >= 0)
                {
                    int from = Math.Min(this.focusedItem, index);
                    int to = Math.Max(this.focusedItem, index);
                    for (int i = 0; i < this.items.Count; i++)
                    {
                        this.items[i].Selected = i >= from && i <= to;
                    }
                }
                else
                {
                    this.items.ClearSelectionExcept(item);
                    item.Selected = true;
                }
                this.focusedItem = index;
            }
            this.Invalidate();
            if (this.itemClicked != null)
            {
                this.itemClicked(this, new ClickEventArgs(index, columnIndex));
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (this.resizingColumn >= 0)
            {
                this.columns[this.resizingColumn].Width = Math.Max(10, this.resizeStartWidth + e.X - this.resizeStartX);
                this.Invalidate();
                return;
            }
            bool inHeader = this.HeaderVisible && e.Y < this.Border + this.headerHeight;
            this.Cursor = inHeader && this.AllowColumnResize && this.ColumnEdgeAt(e.X) >= 0 ? Cursors.VSplit : Cursors.Default;
            int hot = inHeader ? -1 : this.ItemIndexAt(e.X, e.Y);
            int hotHeader = inHeader ? this.ColumnIndexAt(e.X) : -1;
            if (hot != this.hotItem || hotHeader != this.hotColumn)
            {
                this.hotItem = hot;
                this.hotColumn = hotHeader;
                if (this.HotItemTracking || this.HotColumnTracking)
                {
                    this.Invalidate();
                }
            }
            if (this.HoverEvents && hot != this.hoverItem)
            {
                this.hoverItem = hot;
                this.hoverTip.InitialDelay = Math.Max(1, this.HoverTime) * 1000;
                int column = this.ColumnIndexAt(e.X);
                TagListSubItem sub = hot < 0 || column < 0 ? null : this.items[hot].SubItems.Get(column);
                this.hoverTip.SetToolTip(this, sub == null ? "" : sub.Text);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (this.resizingColumn >= 0)
            {
                this.resizingColumn = -1;
                this.Capture = false;
                this.PerformLayoutChange();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (this.hotItem != -1 || this.hotColumn != -1)
            {
                this.hotItem = -1;
                this.hotColumn = -1;
                this.Invalidate();
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            Keys key = keyData & Keys.KeyCode;
            return key == Keys.Up || key == Keys.Down || key == Keys.Home || key == Keys.End || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!this.Selectable || this.items.Count == 0)
            {
                return;
            }
            int index = this.focusedItem;
            switch (e.KeyCode)
            {
                case Keys.Up:
                    index = Math.Max(0, index - 1);
                    break;
                case Keys.Down:
                    index = Math.Min(this.items.Count - 1, index + 1);
                    break;
                case Keys.Home:
                    index = 0;
                    break;
                case Keys.End:
                    index = this.items.Count - 1;
                    break;
                case Keys.Space:
                    if (this.CheckBoxes && index >= 0)
                    {
                        this.items[index].Checked = !this.items[index].Checked;
                    }
                    return;
                default:
                    return;
            }
            e.Handled = true;
            this.items.ClearSelectionExcept(this.items[index]);
            this.items[index].Selected = true;
            this.focusedItem = index;
            this.EnsureVisible(index);
            this.Invalidate();
            if (this.itemClicked != null)
            {
                this.itemClicked(this, new ClickEventArgs(index, 0));
            }
        }

        private void EnsureVisible(int index)
        {
            if (!this.vScrollBar.Visible)
            {
                return;
            }
            int top = index * this.ItemHeight;
            int max = this.vScrollBar.Maximum - this.vScrollBar.LargeChange + 1;
            if (top < this.vScrollBar.Value)
            {
                this.vScrollBar.Value = top;
            }
            else if (top + this.ItemHeight > this.vScrollBar.Value + this.ItemArea.Height)
            {
                this.vScrollBar.Value = Math.Max(0, Math.Min(max, top + this.ItemHeight - this.ItemArea.Height));
            }
        }

        /// <summary>
        /// Sorts the items by the text of a column with an insertion sort, ascending, or
        /// descending when they already are ascending.
        /// </summary>
        private void SortByColumn(int column)
        {
            List<TagListItem> list = new List<TagListItem>();
            for (int i = 0; i < this.items.Count; i++)
            {
                list.Add(this.items[i]);
            }
            Comparison<TagListItem> ascending = (a, b) => string.Compare(a.SubItems.Get(column) == null ? "" : a.SubItems.Get(column).Text, b.SubItems.Get(column) == null ? "" : b.SubItems.Get(column).Text, StringComparison.CurrentCulture);
            bool sorted = true;
            for (int i = 1; i < list.Count && sorted; i++)
            {
                sorted = ascending(list[i - 1], list[i]) <= 0;
            }
            Comparison<TagListItem> order = sorted ? (a, b) => ascending(b, a) : ascending;
            for (int i = 1; i < list.Count; i++)
            {
                TagListItem key = list[i];
                int j = i - 1;
                while (j >= 0 && order(list[j], key) > 0)
                {
                    list[j + 1] = list[j];
                    j--;
                }
                list[j + 1] = key;
            }
            this.BeginUpdate();
            this.items.Clear();
            this.items.AddRange(list.ToArray());
            this.EndUpdate();
        }
    }
}
