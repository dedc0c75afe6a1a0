using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PocketTable.Editors;
using PocketTable.Events;
using PocketTable.Renderers;

namespace PocketTable.Models
{
    /// <summary>
    /// A grid of rows and columns drawn from a ColumnModel and a TableModel: a header, text,
    /// image and check-box cells, row selection, a vertical scroll bar and in-place text editing
    /// of editable text columns (double-click or F2).
    /// </summary>
    public class Table : Control, ISupportInitialize
    {
        private TableModel tableModel;
        private ColumnModel columnModel;
        private readonly VScrollBar vScrollBar;
        private readonly HScrollBar hScrollBar;
        private readonly List<int> selectedIndicies = new List<int>();
        private int focusedRow = -1;
        private int focusedColumn;
        private int updateCount;
        private ColumnHeaderStyle headerStyle = ColumnHeaderStyle.Clickable;
        private Font headerFont;
        private BorderStyle borderStyle = BorderStyle.Fixed3D;
        private ICellEditor activeEditor;
        private readonly TextCellEditor textEditor = new TextCellEditor();

        public event SelectionEventHandler SelectionChanged;

        public event CellEditEventHandler EditingStopped;

        public event CellKeyEventHandler CellKeyDown;

        public event CellKeyEventHandler CellKeyUp;

        public event CellCheckBoxEventHandler CellCheckChanged;

        public event CellMouseEventHandler CellClick;

        public event CellMouseEventHandler CellDoubleClick;

        public event TableModelEventHandler RowAdded;

        public event TableModelEventHandler RowRemoved;

        public Table()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.Selectable, true);
            this.BackColor = Color.White;
            this.GridColor = SystemColors.Control;
            this.GridLines = GridLines.None;
            this.SelectionBackColor = SystemColors.Highlight;
            this.SelectionForeColor = SystemColors.HighlightText;
            this.UnfocusedSelectionBackColor = SystemColors.Control;
            this.UnfocusedSelectionForeColor = SystemColors.ControlText;
            this.NoItemsText = "";
            this.CaptionText = "";
            this.ShowHScroll = true;
            this.HScroll = true;
            this.SupportKeyFocus = true;
            this.ColumnResizing = true;
            this.vScrollBar = new VScrollBar();
            this.vScrollBar.Visible = false;
            this.vScrollBar.Dock = DockStyle.Right;
            this.vScrollBar.ValueChanged += (sender, e) => this.Invalidate();
            this.hScrollBar = new HScrollBar();
            this.hScrollBar.Visible = false;
            this.hScrollBar.Dock = DockStyle.Bottom;
            this.hScrollBar.ValueChanged += (sender, e) => this.Invalidate();
            this.Controls.Add(this.vScrollBar);
            this.Controls.Add(this.hScrollBar);
            this.TableModel = new TableModel();
            this.ColumnModel = new ColumnModel();
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TableModel TableModel
        {
            get { return this.tableModel; }
            set
            {
                if (this.tableModel != null)
                {
                    this.tableModel.SetTable(null);
                }
                this.tableModel = value ?? new TableModel();
                this.tableModel.SetTable(this);
                this.selectedIndicies.Clear();
                this.focusedRow = -1;
                this.PerformLayoutChange();
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ColumnModel ColumnModel
        {
            get { return this.columnModel; }
            set
            {
                this.columnModel = value ?? new ColumnModel();
                this.PerformLayoutChange();
            }
        }

        public int ColumnCount
        {
            get { return this.columnModel.Columns.Count; }
        }

        public GridLines GridLines { get; set; }

        public Color GridColor { get; set; }

        public bool FullRowSelect { get; set; }

        public bool MultiSelect { get; set; }

        public ColumnHeaderStyle HeaderStyle
        {
            get { return this.headerStyle; }
            set
            {
                this.headerStyle = value;
                this.PerformLayoutChange();
            }
        }

        public Font HeaderFont
        {
            get { return this.headerFont ?? this.Font; }
            set
            {
                this.headerFont = value;
                this.PerformLayoutChange();
            }
        }

        /// <summary>
        /// Shown in the middle of the table while it has no rows.
        /// </summary>
        public string NoItemsText { get; set; }

        /// <summary>
        /// A title for the table; it is not drawn.
        /// </summary>
        public string CaptionText { get; set; }

        public Color SelectionBackColor { get; set; }

        public Color SelectionForeColor { get; set; }

        public Color UnfocusedSelectionBackColor { get; set; }

        public Color UnfocusedSelectionForeColor { get; set; }

        /// <summary>
        /// Whether a horizontal scroll bar appears when the columns are wider than the table.
        /// </summary>
        public bool ShowHScroll { get; set; }

        /// <summary>
        /// Whether the table may scroll sideways at all.
        /// </summary>
        public new bool HScroll { get; set; }

        /// <summary>
        /// Whether the arrow keys move the selection.
        /// </summary>
        public bool SupportKeyFocus { get; set; }

        /// <summary>
        /// Whether the user may drag column edges; the columns keep their widths here.
        /// </summary>
        public bool ColumnResizing { get; set; }

        public BorderStyle BorderStyle
        {
            get { return this.borderStyle; }
            set
            {
                this.borderStyle = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Indexes of the selected rows, in ascending order.
        /// </summary>
        [Browsable(false)]
        public int[] SelectedIndicies
        {
            get
            {
                int[] result = this.selectedIndicies.ToArray();
                Array.Sort(result);
                return result;
            }
        }

        [Browsable(false)]
        public Row[] SelectedItems
        {
            get
            {
                int[] indicies = this.SelectedIndicies;
                List<Row> rows = new List<Row>();
                foreach (int index in indicies)
                {
                    if (index < this.tableModel.Rows.Count)
                    {
                        rows.Add(this.tableModel.Rows[index]);
                    }
                }
                return rows.ToArray();
            }
        }

        /// <summary>The designer's initialization: layout and drawing wait until EndInit, as with BeginUpdate.</summary>
        public void BeginInit()
        {
            this.BeginUpdate();
        }

        public void EndInit()
        {
            this.EndUpdate();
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
            if (this.updateCount == 0)
            {
                this.PerformLayoutChange();
            }
        }

        private int HeaderHeight
        {
            get { return this.headerStyle == ColumnHeaderStyle.None ? 0 : this.HeaderFont.Height + 8; }
        }

        private int BorderWidth
        {
            get { return this.borderStyle == BorderStyle.None ? 0 : 1; }
        }

        private Rectangle RowArea
        {
            get
            {
                int border = this.BorderWidth;
                int right = this.ClientSize.Width - border - (this.vScrollBar.Visible ? this.vScrollBar.Width : 0);
                int bottom = this.ClientSize.Height - border - (this.hScrollBar.Visible ? this.hScrollBar.Height : 0);
                return Rectangle.FromLTRB(border, border + this.HeaderHeight, Math.Max(border, right), Math.Max(border + this.HeaderHeight, bottom));
            }
        }

        internal void PerformLayoutChange()
        {
            if (this.updateCount > 0 || this.tableModel == null || this.columnModel == null)
            {
                return;
            }
            int rowHeight = this.tableModel.RowHeight;
            int totalHeight = this.tableModel.Rows.Count * rowHeight;
            int border = this.BorderWidth;
            int available = this.ClientSize.Height - 2 * border - this.HeaderHeight;
            bool needV = totalHeight > available;
            int width = this.ClientSize.Width - 2 * border - (needV ? this.vScrollBar.Width : 0);
            bool needH = this.ShowHScroll && this.HScroll && this.columnModel.TotalColumnWidth > width;
            if (needH)
            {
                available -= this.hScrollBar.Height;
                needV = totalHeight > available;
            }
            this.vScrollBar.Visible = needV;
            if (needV)
            {
                this.vScrollBar.Minimum = 0;
                this.vScrollBar.Maximum = Math.Max(0, totalHeight - 1);
                this.vScrollBar.LargeChange = Math.Max(1, available);
                this.vScrollBar.SmallChange = rowHeight;
                this.vScrollBar.Value = Math.Min(this.vScrollBar.Value, Math.Max(0, totalHeight - available));
            }
            else
            {
                this.vScrollBar.Value = 0;
            }
            this.hScrollBar.Visible = needH;
            if (needH)
            {
                this.hScrollBar.Minimum = 0;
                this.hScrollBar.Maximum = Math.Max(0, this.columnModel.TotalColumnWidth - 1);
                this.hScrollBar.LargeChange = Math.Max(1, width);
                this.hScrollBar.Value = Math.Min(this.hScrollBar.Value, Math.Max(0, this.columnModel.TotalColumnWidth - width));
            }
            else
            {
                this.hScrollBar.Value = 0;
            }
            this.Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.PerformLayoutChange();
        }

        /// <summary>
        /// The bounds of a cell in client coordinates (row may lie outside the view).
        /// </summary>
        public Rectangle CellRect(int row, int column)
        {
            Rectangle area = this.RowArea;
            int x = area.X - this.hScrollBar.Value;
            for (int i = 0; i < column && i < this.columnModel.Columns.Count; i++)
            {
                if (this.columnModel.Columns[i].Visible)
                {
                    x += this.columnModel.Columns[i].Width;
                }
            }
            int width = column < this.columnModel.Columns.Count ? this.columnModel.Columns[column].Width : 0;
            int y = area.Y + row * this.tableModel.RowHeight - this.vScrollBar.Value;
            return new Rectangle(x, y, width, this.tableModel.RowHeight);
        }

        /// <summary>
        /// The row under a client point, or -1.
        /// </summary>
        public int RowIndexAt(int x, int y)
        {
            Rectangle area = this.RowArea;
            if (!area.Contains(x, y))
            {
                return -1;
            }
            int index = (y - area.Y + this.vScrollBar.Value) / this.tableModel.RowHeight;
            return index < this.tableModel.Rows.Count ? index : -1;
        }

        /// <summary>
        /// The column under a client x, or -1.
        /// </summary>
        public int ColumnIndexAt(int x, int y)
        {
            Rectangle area = this.RowArea;
            int left = area.X - this.hScrollBar.Value;
            for (int i = 0; i < this.columnModel.Columns.Count; i++)
            {
                Column column = this.columnModel.Columns[i];
                if (!column.Visible)
                {
                    continue;
                }
                if (x >= left && x < left + column.Width)
                {
                    return i;
                }
                left += column.Width;
            }
            return -1;
        }

        private static CellRenderer RendererOf(Column column)
        {
            return (column.Renderer as CellRenderer) ?? (CellRenderer)column.CreateDefaultRenderer();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle area = this.RowArea;
            int rowHeight = this.tableModel.RowHeight;
            bool focused = this.Focused || this.ContainsFocus;

            if (this.HeaderHeight > 0)
            {
                this.PaintHeader(g, new Rectangle(area.X, area.Y - this.HeaderHeight, area.Width, this.HeaderHeight));
            }

            g.SetClip(area);
            if (this.tableModel.Rows.Count == 0 && !string.IsNullOrEmpty(this.NoItemsText))
            {
                TextRenderer.DrawText(g, this.NoItemsText, this.Font, area, SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.Top | TextFormatFlags.WordBreak);
            }
            int first = Math.Max(0, this.vScrollBar.Value / rowHeight);
            for (int r = first; r < this.tableModel.Rows.Count; r++)
            {
                Rectangle rowRect = this.CellRect(r, 0);
                if (rowRect.Y > area.Bottom)
                {
                    break;
                }
                rowRect = new Rectangle(area.X - this.hScrollBar.Value, rowRect.Y, Math.Max(area.Width, this.columnModel.TotalColumnWidth), rowHeight);
                Row row = this.tableModel.Rows[r];
                bool selected = this.selectedIndicies.Contains(r);
                Color foreColor = this.ForeColor;
                if (selected)
                {
                    using (SolidBrush brush = new SolidBrush(focused ? this.SelectionBackColor : this.UnfocusedSelectionBackColor))
                    {
                        if (this.FullRowSelect)
                        {
                            g.FillRectangle(brush, rowRect);
                        }
                        else
                        {
                            g.FillRectangle(brush, this.CellRect(r, Math.Min(this.focusedColumn, Math.Max(0, this.ColumnCount - 1))));
                        }
                    }
                    foreColor = focused ? this.SelectionForeColor : this.UnfocusedSelectionForeColor;
                }
                for (int c = 0; c < this.columnModel.Columns.Count; c++)
                {
                    Column column = this.columnModel.Columns[c];
                    Cell cell = row.Cells[c];
                    if (!column.Visible || cell == null)
                    {
                        continue;
                    }
                    Rectangle cellRect = this.CellRect(r, c);
                    bool cellSelected = selected && (this.FullRowSelect || c == this.focusedColumn);
                    RendererOf(column).Paint(g, cell, column, cellRect, this.Font, cellSelected ? foreColor : this.ForeColor);
                }
                if (this.GridLines == GridLines.Rows || this.GridLines == GridLines.Both)
                {
                    using (Pen pen = new Pen(this.GridColor))
                    {
                        g.DrawLine(pen, area.X, rowRect.Bottom - 1, area.Right, rowRect.Bottom - 1);
                    }
                }
            }
            if (this.GridLines == GridLines.Columns || this.GridLines == GridLines.Both)
            {
                using (Pen pen = new Pen(this.GridColor))
                {
                    for (int c = 0; c < this.columnModel.Columns.Count; c++)
                    {
                        Rectangle cellRect = this.CellRect(0, c);
                        g.DrawLine(pen, cellRect.Right - 1, area.Y, cellRect.Right - 1, area.Bottom);
                    }
                }
            }
            g.ResetClip();
            if (this.borderStyle != BorderStyle.None)
            {
                ControlPaint.DrawBorder(g, this.ClientRectangle, this.borderStyle == BorderStyle.Fixed3D ? SystemColors.ControlDark : Color.Gray, ButtonBorderStyle.Solid);
            }
        }

        private void PaintHeader(Graphics g, Rectangle header)
        {
            using (SolidBrush back = new SolidBrush(SystemColors.Control))
            {
                g.FillRectangle(back, header);
            }
            int x = header.X - this.hScrollBar.Value;
            foreach (Column column in this.columnModel.Columns)
            {
                if (!column.Visible)
                {
                    continue;
                }
                Rectangle cell = new Rectangle(x, header.Y, column.Width, header.Height);
                TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine;
                if (column.Alignment == ColumnAlignment.Center)
                {
                    flags |= TextFormatFlags.HorizontalCenter;
                }
                else if (column.Alignment == ColumnAlignment.Right)
                {
                    flags |= TextFormatFlags.Right;
                }
                Rectangle text = cell;
                text.Inflate(-3, 0);
                TextRenderer.DrawText(g, column.Text, this.HeaderFont, text, this.ForeColor, flags);
                using (Pen pen = new Pen(SystemColors.ControlDark))
                {
                    g.DrawLine(pen, cell.Right - 1, cell.Top + 3, cell.Right - 1, cell.Bottom - 4);
                    g.DrawLine(pen, header.Left, header.Bottom - 1, header.Right, header.Bottom - 1);
                }
                x += column.Width;
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (this.vScrollBar.Visible)
            {
                int max = this.vScrollBar.Maximum - this.vScrollBar.LargeChange + 1;
                int value = this.vScrollBar.Value - Math.Sign(e.Delta) * this.tableModel.RowHeight * 3;
                this.vScrollBar.Value = Math.Max(0, Math.Min(max, value));
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            this.Focus();
            int row = this.RowIndexAt(e.X, e.Y);
            int column = this.ColumnIndexAt(e.X, e.Y);
            if (row < 0)
            {
                return;
            }
            if (this.MultiSelect && (Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                List<int> next = new List<int>(this.selectedIndicies);
                if (next.Contains(row))
                {
                    next.Remove(row);
                }
                else
                {
                    next.Add(row);
                }
                this.SetSelection(next, row, column);
            }
            else
            {
                this.SetSelection(new List<int> { row }, row, column);
            }
            if (column < 0 || e.Button != MouseButtons.Left)
            {
                return;
            }
            Column col = this.columnModel.Columns[column];
            Cell cell = this.tableModel.Rows[row].Cells[column];
            if (cell == null)
            {
                return;
            }
            if (col is CheckBoxColumn && cell.Enabled)
            {
                cell.Checked = !cell.Checked;
            }
            if (this.CellClick != null)
            {
                this.CellClick(this, new CellMouseEventArgs(cell, row, column, e));
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            int row = this.RowIndexAt(e.X, e.Y);
            int column = this.ColumnIndexAt(e.X, e.Y);
            if (row < 0 || column < 0)
            {
                return;
            }
            Cell cell = this.tableModel.Rows[row].Cells[column];
            if (cell == null)
            {
                return;
            }
            if (this.CellDoubleClick != null)
            {
                this.CellDoubleClick(this, new CellMouseEventArgs(cell, row, column, e));
            }
            this.EditCell(row, column);
        }

        /// <summary>
        /// Opens the text editor on a cell of an editable text column.
        /// </summary>
        public void EditCell(int row, int column)
        {
            if (row < 0 || row >= this.tableModel.Rows.Count || column < 0 || column >= this.ColumnCount)
            {
                return;
            }
            Column col = this.columnModel.Columns[column];
            Cell cell = this.tableModel.Rows[row].Cells[column];
            if (!(col is TextColumn) || !col.Editable || cell == null || !cell.Enabled)
            {
                return;
            }
            if (this.textEditor.PrepareForEditing(cell, this, new CellPos(row, column), this.CellRect(row, column), false))
            {
                this.activeEditor = this.textEditor;
                this.textEditor.StartEditing();
            }
        }

        internal void OnEditingStopped(Cell cell, ICellEditor editor)
        {
            this.activeEditor = null;
            this.Invalidate();
            if (this.EditingStopped != null)
            {
                int row = cell.Row == null ? -1 : cell.Row.Index;
                this.EditingStopped(this, new CellEditEventArgs(cell, editor, row, cell.Index));
            }
        }

        internal void OnEditingCancelled()
        {
            this.activeEditor = null;
            this.Invalidate();
            this.Focus();
        }

        private void SetSelection(List<int> indicies, int focusRow, int focusColumn)
        {
            int[] old = this.SelectedIndicies;
            this.selectedIndicies.Clear();
            this.selectedIndicies.AddRange(indicies);
            this.focusedRow = focusRow;
            if (focusColumn >= 0)
            {
                this.focusedColumn = focusColumn;
            }
            this.EnsureVisible(focusRow);
            this.Invalidate();
            int[] now = this.SelectedIndicies;
            if (!SameIndicies(old, now) && this.SelectionChanged != null)
            {
                this.SelectionChanged(this, new SelectionEventArgs(old, now));
            }
        }

        private static bool SameIndicies(int[] a, int[] b)
        {
            if (a.Length != b.Length)
            {
                return false;
            }
            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] != b[i])
                {
                    return false;
                }
            }
            return true;
        }

        private void EnsureVisible(int row)
        {
            if (row < 0 || !this.vScrollBar.Visible)
            {
                return;
            }
            Rectangle area = this.RowArea;
            int top = row * this.tableModel.RowHeight;
            int max = this.vScrollBar.Maximum - this.vScrollBar.LargeChange + 1;
            if (top < this.vScrollBar.Value)
            {
                this.vScrollBar.Value = Math.Max(0, top);
            }
            else if (top + this.tableModel.RowHeight > this.vScrollBar.Value + area.Height)
            {
                this.vScrollBar.Value = Math.Max(0, Math.Min(max, top + this.tableModel.RowHeight - area.Height));
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageUp:
                case Keys.PageDown:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (this.CellKeyDown != null && this.focusedRow >= 0)
            {
                this.CellKeyDown(this, new CellKeyEventArgs(this.focusedRow, this.focusedColumn, e.KeyData));
            }
            if (!this.SupportKeyFocus || this.tableModel.Rows.Count == 0)
            {
                return;
            }
            int row = this.focusedRow;
            switch (e.KeyCode)
            {
                case Keys.Up:
                    row = Math.Max(0, row - 1);
                    break;
                case Keys.Down:
                    row = Math.Min(this.tableModel.Rows.Count - 1, row + 1);
                    break;
                case Keys.Home:
                    row = 0;
                    break;
                case Keys.End:
                    row = this.tableModel.Rows.Count - 1;
                    break;
                case Keys.F2:
                    this.EditCell(this.focusedRow, this.focusedColumn);
                    return;
                default:
                    return;
            }
            e.Handled = true;
            this.SetSelection(new List<int> { row }, row, this.focusedColumn);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (this.CellKeyUp != null && this.focusedRow >= 0)
            {
                this.CellKeyUp(this, new CellKeyEventArgs(this.focusedRow, this.focusedColumn, e.KeyData));
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            this.Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            this.Invalidate();
        }

        internal void OnCellCheckChanged(Cell cell)
        {
            this.Invalidate();
            if (this.CellCheckChanged != null)
            {
                int row = cell.Row == null ? -1 : cell.Row.Index;
                this.CellCheckChanged(this, new CellCheckBoxEventArgs(cell, row, cell.Index));
            }
        }

        internal void OnRowAdded()
        {
            this.PerformLayoutChange();
            if (this.RowAdded != null)
            {
                this.RowAdded(this, new TableModelEventArgs());
            }
        }

        internal void OnRowRemoved()
        {
            if (this.activeEditor != null)
            {
                this.activeEditor.CancelEditing();
            }
            int count = this.tableModel.Rows.Count;
            if (this.selectedIndicies.Exists(index => index >= count))
            {
                List<int> kept = this.selectedIndicies.FindAll(index => index < count);
                this.SetSelection(kept, kept.Count > 0 ? kept[0] : -1, -1);
            }
            this.PerformLayoutChange();
            if (this.RowRemoved != null)
            {
                this.RowRemoved(this, new TableModelEventArgs());
            }
        }
    }
}
