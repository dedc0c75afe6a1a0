/*
 * Extends the WinForms DataGridView with custom header painting, hover-row tracking and a checkbox
 * multi-select. OnCellMouseEnter and OnCellMouseLeave keep hoverRowIndex current, and
 * OnCellPainting reads it to choose each cell's colors. Multi-select state lives in each row's
 * HeaderCell.Tag. Only SetMulticRowSelected writes that state, raising a cancellable changing
 * event and then a changed event. Painting, header clicks and the entity and DataTable helpers all
 * read it. WndProc keeps the base row-header width in line with rowHeadersWidth plus
 * checkBoxColumnWidth, so that painting and hit-testing agree on where the checkbox strip starts.
 */
namespace TaldeMex.PocketControls
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;

	/// <summary>
	/// Adds its own appearance properties and events to DataGridView, and redefines several of its
	/// properties under the same names.
	/// </summary>
	public class PaGrid : DataGridView
	{
		/// <summary>
		/// Index of the row under the pointer, or -1 when there is none; reset to -1 whenever it is
		/// found at or beyond Rows.Count.
		/// </summary>
		private int hoverRowIndex;

		/// <summary>
		/// Extra header pixels added to the right of the number area while IsMulticSelect is on;
		/// this strip holds the checkboxes.
		/// </summary>
		private int checkBoxColumnWidth;

		/// <summary>
		/// Width of the row-number area only; the base RowHeadersWidth is this value, or this value
		/// plus checkBoxColumnWidth, as applied in WndProc.
		/// </summary>
		private int rowHeadersWidth;

		/// <summary>
		/// Background of cells in a selected row that are not the current cell.
		/// </summary>
		private Color selectionRowBackColor;

		private Color selectionRowForeColor;

		/// <summary>
		/// Colors for the current cell, which take priority over both the selected-row and hover
		/// colors in OnCellPainting.
		/// </summary>
		private Color selectionCellBackColor;

		private Color selectionCellForeColor;

		/// <summary>
		/// Hover colors apply only to rows that are neither selected nor holding the current cell.
		/// </summary>
		private Color hoverRowBackColor;

		private Color hoverRowForeColor;

		private Color columnHeaderBackColor;

		private Color columnHeaderBorderColor;

		/// <summary>
		/// When true, row headers show a 1-based row number and the corner header shows a resource
		/// string.
		/// </summary>
		private bool showSortNO;

		private bool isMulticSelect;

		/// <summary>
		/// Text drawn over the new-row placeholder by OnRowPostPaint; nothing is drawn while it is
		/// empty.
		/// </summary>
		private string newRowString;

		/// <summary>
		/// Text centered in the grid area by PaintBackground when there are no rows; nothing is
		/// drawn while it is empty.
		/// </summary>
		private string emptyString;

		/// <summary>
		/// Enables the Enter handling in ProcessCmdKey: move to the next cell as Tab would, then
		/// start editing.
		/// </summary>
		private bool enterKeyForEdit;

		/// <summary>
		/// Separate from the base ReadOnly flag; OnCellBeginEdit and ProcessCmdKey check this one.
		/// </summary>
		private bool readOnly;

		/// <summary>
		/// 在多选模式下SelectionChanging事件
		/// </summary>
		public event DataGridViewRowSelectCancelEventHandler MulticRowSelectChanging;

		/// <summary>
		/// 在多选模式下SelectionChanged事件
		/// </summary>
		public event DataGridViewRowEventHandler MulticRowSelectChanged;

		/// <summary>
		/// 移入行事件
		/// </summary>
		public event DataGridViewRowEventHandler RowHoverEnter;

		/// <summary>
		/// 移出行事件
		/// </summary>
		public event DataGridViewRowEventHandler RowHoverLeave;

		/// <summary>
		/// 空行鼠标单击事件
		/// </summary>
		public event MouseEventHandler BlankMouseClick;

		/// <summary>
		/// 触发 MultiSelectChanging事件
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void OnMulticRowSelectChanging(DataGridViewRowSelectCancelEventArgs e)
		{
			if (this.MulticRowSelectChanging != null)
			{
				// Handlers may set e.Cancel here; SetMulticRowSelected reads it after this call
				// returns to decide whether to store the change.
				this.MulticRowSelectChanging(this, e);
			}
		}

		/// <summary>
		/// 触发 MultiSelectChanged事件
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void OnMulticRowSelectChanged(DataGridViewRowEventArgs e)
		{
			if (this.MulticRowSelectChanged != null)
			{
				this.MulticRowSelectChanged(this, e);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void OnRowHoverEnter(DataGridViewRowEventArgs e)
		{
			if (this.RowHoverEnter != null)
			{
				this.RowHoverEnter(this, e);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void OnRowHoverLeave(DataGridViewRowEventArgs e)
		{
			if (this.RowHoverLeave != null)
			{
				this.RowHoverLeave(this, e);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void OnBlankMouseClick(MouseEventArgs e)
		{
			if (this.BlankMouseClick != null)
			{
				this.BlankMouseClick(this, e);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PaGrid()
		{
			// These starting values match the DefaultValue attributes on the matching properties,
			// so the designer does not serialize them unless they change.
			this.hoverRowIndex = -1;
			this.checkBoxColumnWidth = 40;
			this.rowHeadersWidth = 41;
			this.selectionRowBackColor = Color.FromArgb(251, 211, 205);
			this.selectionRowForeColor = Color.FromArgb(66, 66, 66);
			this.selectionCellBackColor = Color.FromArgb(251, 211, 205);
			this.selectionCellForeColor = Color.FromArgb(66, 66, 66);
			this.hoverRowBackColor = Color.FromArgb(255, 241, 239);
			this.hoverRowForeColor = Color.FromArgb(66, 66, 66);
			this.columnHeaderBackColor = Color.FromArgb(248, 248, 248);
			this.columnHeaderBorderColor = Color.FromArgb(194, 194, 194);
			this.showSortNO = true;
			this.newRowString = "";
			this.emptyString = "";
			this.enterKeyForEdit = true;
			base.BackgroundColor = Color.White;
			// Base SelectionMode is set directly, so the SelectionMode property declared below is
			// not involved here.
			base.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			// With automatic columns off, a bound DataSource shows nothing until columns are
			// defined.
			base.AutoGenerateColumns = false;
			this.AllowUserToOrderColumns = true;
			this.AllowUserToResizeColumns = true;
			// Header text is centered by default; OnCellPainting turns this alignment into
			// StringFormat values through GetLAlignment and GetHAlignment.
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
			base.GridColor = Color.FromArgb(194, 194, 194);
		}

		/// <summary>
		/// 当前鼠标移入的行；如果没有则返回-1
		/// </summary>
		public int HoverRowIndex
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.hoverRowIndex;
			}
		}

		/// <summary>
		/// Hides the base property. Reading it returns the stored number-area width, which can
		/// differ from the real header width (for example 41 here while the base width is 81 in
		/// multi-select).
		/// </summary>
		[DefaultValue(41)]
		public virtual int RowHeadersWidth
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.rowHeadersWidth;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (this.rowHeadersWidth != value)
				{
					this.rowHeadersWidth = value;
					// The repaint leads to a paint message, and WndProc then copies the new width
					// onto the base header.
					base.Invalidate();
				}
			}
		}

		/// <summary>
		/// Kept out of the designer; the constructor already sets it to false.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[DefaultValue(false)]
		public bool AutoGenerateColumns
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.AutoGenerateColumns;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				base.AutoGenerateColumns = value;
			}
		}

		/// <summary>
		/// Default matches the grid color set in the constructor.
		/// </summary>
		[DefaultValue(typeof(Color), "194, 194, 194")]
		[Description("网格颜色")]
		public Color GridColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.GridColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				base.GridColor = value;
			}
		}

		/// <summary>
		/// 当前选中行的颜色 
		/// </summary>
		[DefaultValue(typeof(Color), "251, 211, 205")]
		[Description("选中的行的颜色")]
		public Color SelectionRowBackColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.selectionRowBackColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// No repaint is requested; the new color shows on the next repaint.
				this.selectionRowBackColor = value;
			}
		}

		/// <summary>
		/// 选中行的字体颜色
		/// </summary>
		[Description("选中行的字体颜色")]
		[DefaultValue(typeof(Color), "66, 66, 66")]
		public Color SelectionRowForeColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.selectionRowForeColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.selectionRowForeColor = value;
			}
		}

		[Description("选中单元格的背景颜色")]
		[DefaultValue(typeof(Color), "251, 211, 205")]
		public Color SelectionCellBackColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.selectionCellBackColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.selectionCellBackColor = value;
			}
		}

		[DefaultValue(typeof(Color), "66, 66, 66")]
		[Description("选中单元格的字体颜色")]
		public Color SelectionCellForeColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.selectionCellForeColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.selectionCellForeColor = value;
			}
		}

		/// <summary>
		/// 移动上去的行的背景颜色
		/// </summary>
		[Description("HOVER行的背景颜色")]
		[DefaultValue(typeof(Color), "255, 241, 239")]
		public Color HoverRowBackColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.hoverRowBackColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.hoverRowBackColor = value;
			}
		}

		[DefaultValue(typeof(Color), "66, 66, 66")]
		[Description("HOVER行的字体颜色")]
		public Color HoverRowForeColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.hoverRowForeColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.hoverRowForeColor = value;
			}
		}

		[DisplayName("SelectionMode")]
		[DefaultValue(DataGridViewSelectionMode.FullRowSelect)]
		public virtual DataGridViewSelectionMode SelectionMode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.SelectionMode;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Writes only on a change.
				if (base.SelectionMode != value)
				{
					base.SelectionMode = value;
				}
			}
		}

		[DefaultValue(typeof(Color), "White")]
		public virtual Color BackColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.BackColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				base.BackColor = value;
			}
		}

		[DefaultValue(typeof(Color), "White")]
		public virtual Color BackgroundColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.BackgroundColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				base.BackgroundColor = value;
			}
		}

		/// <summary>
		/// 列头颜色
		/// </summary>
		[DefaultValue(typeof(Color), "248, 248, 248")]
		[Description("列头颜色")]
		[DisplayName("ColumnHeaderBackColor")]
		public Color ColumnHeaderBackColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.columnHeaderBackColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (this.columnHeaderBackColor != value)
				{
					this.columnHeaderBackColor = value;
					// Header cells are drawn by OnCellPainting, so a repaint picks up the new
					// color.
					base.Invalidate();
				}
			}
		}

		/// <summary>
		/// 列头边框颜色
		/// </summary>
		[DisplayName("ColumnHeaderBorderColor")]
		[DefaultValue(typeof(Color), "194, 194, 194")]
		[Description("列头边框颜色")]
		public Color ColumnHeaderBorderColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.columnHeaderBorderColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (this.columnHeaderBorderColor != value)
				{
					this.columnHeaderBorderColor = value;
					base.Invalidate();
				}
			}
		}

		/// <summary>
		/// 是否显示序号
		/// </summary>
		[DisplayName("ShowSortNO")]
		[Description("显示序号")]
		[DefaultValue(true)]
		public bool ShowSortNO
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.showSortNO;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.showSortNO = value;
			}
		}

		/// <summary>
		/// 是否显示复选框，可多行选择时使用
		/// </summary>
		[DefaultValue(false)]
		[Description("是否显示多选")]
		[DisplayName("IsMulticSelect")]
		public bool IsMulticSelect
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.isMulticSelect;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (this.isMulticSelect != value)
				{
					this.isMulticSelect = value;
					// The repaint also leads WndProc to widen or narrow the row headers by
					// checkBoxColumnWidth.
					base.Invalidate();
				}
			}
		}

		/// <summary>
		/// 新行显示内容
		/// </summary>
		[DefaultValue("")]
		[Description("新行显示内容")]
		public string NewRowString
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.newRowString;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.newRowString = value;
			}
		}

		/// <summary>
		/// 当DataSource为空或者DataSource的记录数为0时显示的字符内容
		/// </summary>
		[DefaultValue("")]
		[Description("空行时显示内容")]
		public string EmtpyString
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.emptyString;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (this.emptyString != value)
				{
					this.emptyString = value;
					// Only matters while the grid has no rows; see PaintBackground.
					base.Invalidate();
				}
			}
		}

		/// <summary>
		/// Hidden from designer serialization and hides the base property.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object DataSource
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.DataSource;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Moves the ListChanged subscription from the old list to the new one.
				if (base.DataSource != value)
				{
					// Unhooked first so the old list no longer holds a handler on this grid.
					if (base.DataSource is IBindingList)
					{
						((IBindingList)base.DataSource).ListChanged -= this.OnDataSourceListChanged;
					}
					// Assigned before the new handler is hooked, so the check below sees the value
					// the base actually kept.
					base.DataSource = value;
					if (base.DataSource is IBindingList)
					{
						((IBindingList)base.DataSource).ListChanged += this.OnDataSourceListChanged;
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnDataSourceListChanged(object sender, ListChangedEventArgs e)
		{
		}

		/// <summary>
		/// 返回指定索引处的行是否已选中
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsMulticRowSelected(int index)
		{
			bool result;
			// Out-of-range indexes, including -1, read as not selected.
			if (index < 0 || index >= base.Rows.Count)
			{
				result = false;
			}
			else
			{
				DataGridViewRow row = base.Rows[index];
				// Only a boxed true counts as selected; a null or non-bool Tag reads as
				// unselected.
				result = (row.HeaderCell.Tag is bool && (bool)row.HeaderCell.Tag);
			}
			return result;
		}

		/// <summary>
		/// 设置某一行的可见选择状态
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool SetMulticRowSelected(int index, bool selected)
		{
			// Returns true only when the stored state actually changed. It returns false for an
			// out-of-range index, an unchanged state or a cancelled change. It never repaints, so
			// callers that need the checkbox redrawn must invalidate.
			bool result;
			if (index < 0 || index >= base.Rows.Count)
			{
				result = false;
			}
			else
			{
				// Asking for the state a row already has raises no events.
				if (this.IsMulticRowSelected(index) != selected)
				{
					DataGridViewRow row = base.Rows[index];
					DataGridViewRowSelectCancelEventArgs cancelEventArgs = new DataGridViewRowSelectCancelEventArgs(row.Index, selected);
					// Subscribers see the proposed state before it is stored and can veto it
					// through Cancel.
					this.OnMulticRowSelectChanging(cancelEventArgs);
					if (!cancelEventArgs.Cancel)
					{
						// The Tag write is the whole selection state; painting, click toggling and
						// the export helpers all read it back from here.
						row.HeaderCell.Tag = selected;
						this.OnMulticRowSelectChanged(new DataGridViewRowEventArgs(row));
						result = true;
						return result;
					}
				}
				result = false;
			}
			return result;
		}

		/// <summary>
		/// 回车键自动跳到下一格
		/// </summary>
		[Description("回车键自动跳到下一格并编辑")]
		[DefaultValue(true)]
		public bool EnterKeyForEdit
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.enterKeyForEdit;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.enterKeyForEdit = value;
			}
		}

		/// <summary>
		/// 重定义一些快捷键
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			bool result;
			// Masking with KeyCode matches Enter with or without modifiers.
			if (this.enterKeyForEdit && (keyData & Keys.KeyCode) == Keys.Return)
			{
				// Moves to the next cell as Tab would; its result becomes this method's result, so
				// the base Enter handling never runs.
				bool handled = base.ProcessTabKey(keyData);
				// Checks the grid's own ReadOnly flag, not the base one.
				if (!this.ReadOnly)
				{
					// Passing true selects all text in the editor.
					base.BeginEdit(true);
				}
				result = handled;
			}
			else if (keyData == (Keys.C | Keys.Control) && base.CurrentCell != null)
			{
				// Copies the current cell's edited formatted value, passed through a format string
				// from the string table, and reports the key as handled so the base copy does not
				// run.
				Clipboard.SetData(DataFormats.Text, string.Format(Resources3.StringTable.GetString2(57112), base.CurrentCell.EditedFormattedValue));
				result = true;
			}
			else if (keyData == (Keys.V | Keys.Control) && base.CurrentCell != null && !base.CurrentCell.IsInEditMode)
			{
				// BeginEdit returns false when editing is refused, for example when
				// OnCellBeginEdit cancels it because ReadOnly is set; the clipboard is still read,
				// but nothing is written.
				bool editStarted = base.BeginEdit(true);
				// Non-text clipboard content gives null, and that null is then assigned as the
				// value.
				string clipboardText = Clipboard.GetData(DataFormats.Text) as string;
				if (editStarted)
				{
					try
					{
						// A value the cell cannot accept throws here, and the catch rolls the edit
						// back.
						base.CurrentCell.Value = clipboardText;
						base.EndEdit();
					}
					catch
					{
						base.CancelEdit();
					}
				}
				// The key still goes to the base after the paste attempt.
				result = base.ProcessCmdKey(ref msg, keyData);
			}
			else if (keyData == (Keys.C | Keys.Alt) && base.SelectedCells.Count > 0)
			{
				string copyText = "";
				List<DataGridViewCell> cells = new List<DataGridViewCell>();
				// Copied into a list because SelectedCells is not ordered by position; the sort
				// puts cells in row, then column, order.
				foreach (DataGridViewCell selectedCell in base.SelectedCells)
				{
					cells.Add(selectedCell);
				}
				cells.Sort(PaGrid.CellRowComparer.CreateComparer());
				// Starts from the first row's index, so no row separator is written before the
				// first row.
				int rowIndex = cells[0].RowIndex;
				foreach (DataGridViewCell cell in cells)
				{
					// Cells that are not visible are left out of the text entirely.
					if (cell.Visible)
					{
						// Example: cells (0,0), (0,1), (1,0) give value, cell separator, value,
						// cell separator, row separator, value, cell separator.
						if (rowIndex != cell.RowIndex)
						{
							rowIndex = cell.RowIndex;
							copyText += Resources3.StringTable.GetString2(56770);
						}
						// A null value adds no text but still gets its cell separator, so the
						// column positions stay aligned.
						if (cell.EditedFormattedValue != null)
						{
							copyText += cell.EditedFormattedValue.ToString();
						}
						copyText += Resources3.StringTable.GetString2(129748);
					}
				}
				Clipboard.SetData(DataFormats.Text, string.Format(Resources3.StringTable.GetString2(57112), copyText));
				result = true;
			}
			else
			{
				result = base.ProcessCmdKey(ref msg, keyData);
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void PaintBackground(Graphics graphics, Rectangle clipBounds, Rectangle gridBounds)
		{
			base.PaintBackground(graphics, clipBounds, gridBounds);
			// Rows.Count includes the new-row placeholder, so the empty text does not show while
			// users can add rows.
			if (!string.IsNullOrEmpty(this.emptyString) && base.Rows.Count == 0)
			{
				StringFormat stringFormat = new StringFormat();
				stringFormat.Alignment = StringAlignment.Center;
				stringFormat.LineAlignment = StringAlignment.Center;
				graphics.DrawString(this.emptyString, this.Font, new SolidBrush(Color.FromArgb(100, 100, 100)), gridBounds, stringFormat);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
		{
			// Copies the cell selection colors onto DefaultCellStyle on every cell paint at
			// runtime, but not in the designer.
			if (!base.DesignMode)
			{
				base.DefaultCellStyle.SelectionBackColor = this.selectionCellBackColor;
				base.DefaultCellStyle.SelectionForeColor = this.selectionCellForeColor;
			}
			// Colors are chosen only for data cells; header cells keep their style here and are
			// filled below.
			if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
			{
				bool isRowSelected = base.Rows[e.RowIndex].Selected;
				bool isCurrentCell = base.CurrentCell != null && base.CurrentCell.ColumnIndex == e.ColumnIndex && base.CurrentCell.RowIndex == e.RowIndex;
				bool isHoverRow = e.RowIndex == this.hoverRowIndex;
				Color foreColor = e.CellStyle.ForeColor;
				Color backColor = e.CellStyle.BackColor;
				// Priority is current cell, then selected row, then hover row; any other cell
				// keeps its own style colors.
				if (isCurrentCell)
				{
					foreColor = this.selectionCellForeColor;
					backColor = this.selectionCellBackColor;
				}
				else if (isRowSelected)
				{
					foreColor = this.selectionRowForeColor;
					backColor = this.selectionRowBackColor;
				}
				else if (isHoverRow)
				{
					foreColor = this.hoverRowForeColor;
					backColor = this.hoverRowBackColor;
				}
				// Both the normal and selection colors get the chosen pair, so the base painter
				// shows it whether or not the cell is selected.
				e.CellStyle.SelectionForeColor = foreColor;
				e.CellStyle.SelectionBackColor = backColor;
				e.CellStyle.ForeColor = foreColor;
				e.CellStyle.BackColor = backColor;
			}
			// Raises CellPainting to subscribers; if one sets Handled, all the custom header
			// drawing below is skipped.
			base.OnCellPainting(e);
			if (!e.Handled)
			{
				try
				{
					// Header cells (column headers, row headers and the corner) get the flat fill,
					// border and text.
					if (e.RowIndex == -1 || e.ColumnIndex == -1)
					{
						Rectangle cellBounds = e.CellBounds;
						// The rectangle is shifted one pixel up and left before filling and
						// outlining.
						cellBounds.Offset(-1, -1);
						e.Graphics.FillRectangle(new SolidBrush(this.columnHeaderBackColor), cellBounds);
						e.Graphics.DrawRectangle(new Pen(this.columnHeaderBorderColor), cellBounds);
						StringFormat stringFormat = new StringFormat();
						stringFormat.Alignment = this.GetLAlignment(e.CellStyle.Alignment);
						stringFormat.LineAlignment = this.GetHAlignment(e.CellStyle.Alignment);
						// string.Concat turns a null header value into an empty string rather than
						// failing.
						e.Graphics.DrawString(string.Concat(e.Value), e.CellStyle.Font, Brushes.Black, cellBounds, stringFormat);
						// Handled stops the base painter from drawing over this cell. Row headers
						// continue below to draw their number and checkbox on top.
						e.Handled = true;
					}
					if (e.ColumnIndex < 0)
					{
						if (this.showSortNO)
						{
							// Row index 4 shows "5"; the corner cell (row -1) shows a string from
							// the string table.
							string sortNo = (e.RowIndex == -1) ? Resources3.StringTable.GetString2(152078) : ((e.RowIndex + 1).ToString());
							// The number is right-aligned within the first rowHeadersWidth - 4
							// pixels, keeping it clear of the checkbox strip.
							Rectangle numberBounds = new Rectangle(e.CellBounds.Location.X, e.CellBounds.Location.Y, this.rowHeadersWidth - 4, e.CellBounds.Height);
							TextRenderer.DrawText(e.Graphics, sortNo, this.RowHeadersDefaultCellStyle.Font, numberBounds, this.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
						}
						if (this.isMulticSelect)
						{
							// Example with default widths and a header at X 0: the cell is 81
							// wide, checkLeft is 41, and the strip is 81 - 41 = 40 pixels wide.
							int checkLeft = e.CellBounds.Location.X + this.rowHeadersWidth;
							Rectangle checkBounds = new Rectangle(checkLeft, e.CellBounds.Location.Y, e.CellBounds.Width - checkLeft, e.CellBounds.Height);
							// Raised one pixel to line up with the header rectangles that were
							// offset above.
							checkBounds.Y -= 1;
							if (e.RowIndex != -1)
							{
								// The strip for the row that holds the current cell uses the
								// selection back color; other rows use the normal back color.
								if (base.CurrentCell != null && base.CurrentCell.RowIndex == e.RowIndex)
								{
									e.Graphics.FillRectangle(new SolidBrush(e.CellStyle.SelectionBackColor), checkBounds);
								}
								else
								{
									e.Graphics.FillRectangle(new SolidBrush(e.CellStyle.BackColor), checkBounds);
								}
							}
							using (Pen pen = new Pen(this.GridColor))
							{
								Point topLeft = new Point(checkBounds.X, checkBounds.Y);
								Point bottomLeft = new Point(checkBounds.X, checkBounds.Y + checkBounds.Height);
								Point topRight = new Point(checkBounds.X + checkBounds.Width, checkBounds.Y);
								Point bottomRight = new Point(checkBounds.X + checkBounds.Width, checkBounds.Y + checkBounds.Height);
								// The corner strip is outlined fully in black. Row 0 gets black
								// top and left edges. Other rows get only a black left edge, and
								// their remaining edges use the grid color.
								if (e.RowIndex == -1)
								{
									pen.Color = Color.Black;
									e.Graphics.DrawLine(pen, bottomLeft, bottomRight);
									e.Graphics.DrawLine(pen, topRight, bottomRight);
									e.Graphics.DrawLine(pen, topLeft, bottomLeft);
									e.Graphics.DrawLine(pen, topLeft, topRight);
								}
								else if (e.RowIndex == 0)
								{
									e.Graphics.DrawLine(pen, bottomLeft, bottomRight);
									e.Graphics.DrawLine(pen, topRight, bottomRight);
									pen.Color = Color.Black;
									e.Graphics.DrawLine(pen, topLeft, bottomLeft);
									e.Graphics.DrawLine(pen, topLeft, topRight);
								}
								else
								{
									e.Graphics.DrawLine(pen, bottomLeft, bottomRight);
									e.Graphics.DrawLine(pen, topRight, bottomRight);
									e.Graphics.DrawLine(pen, topLeft, topRight);
									pen.Color = Color.Black;
									e.Graphics.DrawLine(pen, topLeft, bottomLeft);
								}
							}
							// The corner strip shows a string from the string table instead of a
							// checkbox.
							if (e.RowIndex == -1)
							{
								TextRenderer.DrawText(e.Graphics, Resources3.StringTable.GetString2(152086), this.RowHeadersDefaultCellStyle.Font, checkBounds, this.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
							}
							else if (base.Rows.Count > e.RowIndex)
							{
								DataGridViewRow row = base.Rows[e.RowIndex];
								if (!row.IsNewRow)
								{
									Point checkLocation = checkBounds.Location;
									// The checkbox is placed 5 pixels left of and above the
									// strip's center.
									checkLocation.X += checkBounds.Width / 2 - 5;
									checkLocation.Y += checkBounds.Height / 2 - 5;
									bool isChecked = false;
									// A non-bool Tag draws unchecked, matching
									// IsMulticRowSelected.
									if (row.HeaderCell.Tag is bool)
									{
										isChecked = (bool)row.HeaderCell.Tag;
									}
									CheckBoxRenderer.DrawCheckBox(e.Graphics, checkLocation, isChecked ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal : System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal);
								}
							}
						}
					}
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// 绘制新行提示
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
		{
			base.OnRowPostPaint(e);
			// Runs after the base has painted the row, so the prompt is drawn on top of the
			// new-row placeholder.
			if (!string.IsNullOrEmpty(this.newRowString))
			{
				DataGridViewRow row = base.Rows[e.RowIndex];
				if (row.IsNewRow)
				{
					StringFormat stringFormat = new StringFormat();
					stringFormat.LineAlignment = StringAlignment.Center;
					// Vertically centered; with no horizontal alignment set, it starts at the
					// row's left edge.
					e.Graphics.DrawString(this.newRowString, row.InheritedStyle.Font, new SolidBrush(Color.FromArgb(100, 100, 100)), e.RowBounds, stringFormat);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
		{
			base.OnCellMouseClick(e);
			// Acts only on row-header clicks right of the number area, that is inside the checkbox
			// strip; e.X is relative to the clicked cell.
			if (e.ColumnIndex < 0 && this.isMulticSelect && e.X > this.rowHeadersWidth)
			{
				if (e.RowIndex == -1)
				{
					// A corner click clears all rows when every data row is already selected, and
					// selects all otherwise.
					bool allSelected = true;
					// Example: three rows with two selected give allSelected false, so all three
					// become selected. Each change still raises its own events, and handlers can
					// cancel single rows.
					foreach (DataGridViewRow row in base.Rows)
					{
						if (!row.IsNewRow)
						{
							if (!this.IsMulticRowSelected(row.Index))
							{
								allSelected = false;
								break;
							}
						}
					}
					foreach (DataGridViewRow row in base.Rows)
					{
						if (!row.IsNewRow)
						{
							this.SetMulticRowSelected(row.Index, !allSelected);
						}
					}
					// SetMulticRowSelected does not repaint, so the whole grid is invalidated once
					// after the loop.
					base.Invalidate();
				}
				else if (base.Rows.Count > e.RowIndex)
				{
					DataGridViewRow clickedRow = base.Rows[e.RowIndex];
					if (!clickedRow.IsNewRow)
					{
						// A single-row click flips that row's state through the same event path;
						// the new-row placeholder has no checkbox and is ignored.
						bool selected = !this.IsMulticRowSelected(clickedRow.Index);
						this.SetMulticRowSelected(clickedRow.Index, selected);
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnCellMouseEnter(DataGridViewCellEventArgs e)
		{
			base.OnCellMouseEnter(e);
			// Clears a stale index, for example when row 9 was hovered and the list has since
			// shrunk to 5 rows.
			if (this.hoverRowIndex >= base.Rows.Count)
			{
				this.hoverRowIndex = -1;
			}
			// Header cells (RowIndex -1) leave the hover unchanged, and re-entering a cell of the
			// hovered row does nothing.
			if (e.RowIndex >= 0 && this.hoverRowIndex != e.RowIndex)
			{
				// The old row gets its leave event and a repaint before the new row is recorded
				// and announced.
				if (this.hoverRowIndex >= 0)
				{
					DataGridViewRowEventArgs leaveArgs = new DataGridViewRowEventArgs(base.Rows[this.hoverRowIndex]);
					this.OnRowHoverLeave(leaveArgs);
					base.InvalidateRow(this.hoverRowIndex);
				}
				this.hoverRowIndex = e.RowIndex;
				DataGridViewRowEventArgs enterArgs = new DataGridViewRowEventArgs(base.Rows[this.hoverRowIndex]);
				this.OnRowHoverEnter(enterArgs);
				// The row is repainted so OnCellPainting can apply the hover colors.
				base.InvalidateRow(e.RowIndex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnCellMouseLeave(DataGridViewCellEventArgs e)
		{
			base.OnCellMouseLeave(e);
			// Same stale-index guard as in OnCellMouseEnter, so the row lookup below stays in
			// range.
			if (this.hoverRowIndex >= base.Rows.Count)
			{
				this.hoverRowIndex = -1;
			}
			// Every cell leave clears the hover, including when the pointer moves to another cell
			// of the same row.
			if (this.hoverRowIndex >= 0)
			{
				DataGridViewRowEventArgs leaveArgs = new DataGridViewRowEventArgs(base.Rows[this.hoverRowIndex]);
				this.OnRowHoverLeave(leaveArgs);
				base.InvalidateRow(this.hoverRowIndex);
				this.hoverRowIndex = -1;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			Rectangle rowsBounds;
			// rowsBounds ends up marking the bottom of the occupied area: the last row's displayed
			// rectangle, or the header strip when there are no rows.
			if (base.Rows.Count > 0)
			{
				rowsBounds = base.GetRowDisplayRectangle(base.Rows.Count - 1, true);
			}
			else if (this.ColumnHeadersVisible)
			{
				rowsBounds = new Rectangle(0, 0, this.ClientRectangle.Width, base.ColumnHeadersHeight);
			}
			else
			{
				rowsBounds = new Rectangle(0, 0, base.ColumnHeadersHeight, 1);
			}
			// A last row scrolled out of view gives an empty rectangle, so its height is widened
			// to the client height and no click counts as below the rows.
			if (base.Rows.Count > 0 && rowsBounds.Bottom <= 0)
			{
				Rectangle clientRectangle = this.ClientRectangle;
				rowsBounds.Height = clientRectangle.Height;
			}
			Rectangle columnsBounds;
			if (base.Columns.Count > 0)
			{
				columnsBounds = base.GetColumnDisplayRectangle(base.Columns.Count - 1, true);
			}
			else if (this.RowHeadersVisible)
			{
				columnsBounds = new Rectangle(0, 0, this.rowHeadersWidth, this.ClientRectangle.Height);
			}
			else
			{
				columnsBounds = new Rectangle(0, 0, 1, this.ClientRectangle.Height);
			}
			// The same fallback for a last column scrolled out of view, using the client width.
			if (base.Columns.Count > 0 && columnsBounds.Right <= 0)
			{
				columnsBounds.Width = this.ClientRectangle.Width;
			}
			// Example: if the last row's displayed rectangle ends at Y 89, a click at Y 150 raises
			// BlankMouseClick.
			if (e.X > columnsBounds.Right || e.Y > rowsBounds.Bottom)
			{
				this.OnBlankMouseClick(e);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected StringAlignment GetLAlignment(DataGridViewContentAlignment ali)
		{
			// DataGridViewContentAlignment names combine a vertical and a horizontal part, so the
			// horizontal part is found by substring tests on the enum name. The first match wins,
			// and unmatched names, such as NotSet, fall back to Center.
			string text = ali.ToString();
			StringAlignment result;
			if (text.Contains(Resources3.StringTable.GetString2(152094)))
			{
				result = StringAlignment.Center;
			}
			else if (text.Contains(Resources3.StringTable.GetString2(89386)))
			{
				result = StringAlignment.Near;
			}
			else if (text.Contains(Resources3.StringTable.GetString2(116452)))
			{
				result = StringAlignment.Far;
			}
			else
			{
				result = StringAlignment.Center;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected StringAlignment GetHAlignment(DataGridViewContentAlignment ali)
		{
			// Same approach for the vertical part, used for LineAlignment; the order of tests
			// decides the result, and the fallback is Center.
			string text = ali.ToString();
			StringAlignment result;
			if (text.Contains(Resources3.StringTable.GetString2(152110)))
			{
				result = StringAlignment.Far;
			}
			else if (text.Contains(Resources3.StringTable.GetString2(152126)))
			{
				result = StringAlignment.Center;
			}
			else if (text.Contains(Resources3.StringTable.GetString2(89398)))
			{
				result = StringAlignment.Near;
			}
			else
			{
				result = StringAlignment.Center;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			try
			{
				// Any pending edit is ended and the base grid made read-only before disposal.
				// Errors there are discarded so that base.Dispose still runs.
				base.EndEdit();
				base.ReadOnly = true;
			}
			catch
			{
			}
			base.Dispose(disposing);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void WndProc(ref Message m)
		{
			try
			{
				// The base handles the message first; the header width is synced only after
				// messages 15 and 307.
				base.WndProc(ref m);
				int msg = m.Msg;
				if (msg == 15 || msg == 307)
				{
					// Nothing is synced while row headers are hidden.
					if (base.RowHeadersVisible)
					{
						if (this.isMulticSelect)
						{
							// Written only when different, so each message does not set the width
							// again. With defaults the target is 41 + 40 = 81 in multi-select and
							// 41 otherwise.
							if (base.RowHeadersWidth != this.rowHeadersWidth + this.checkBoxColumnWidth)
							{
								base.RowHeadersWidth = this.rowHeadersWidth + this.checkBoxColumnWidth;
							}
						}
						else if (base.RowHeadersWidth != this.rowHeadersWidth)
						{
							base.RowHeadersWidth = this.rowHeadersWidth;
						}
					}
				}
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static StringAlignment MapHorizontalAlignment(DataGridViewContentAlignment alignment)
		{
			// Unlike GetLAlignment, the fallback here is Far, and only two substrings are tested.
			StringAlignment result = StringAlignment.Far;
			if (alignment.ToString().Contains(Resources3.StringTable.GetString2(152094)))
			{
				result = StringAlignment.Center;
			}
			else if (alignment.ToString().Contains(Resources3.StringTable.GetString2(89386)))
			{
				result = StringAlignment.Near;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static StringAlignment MapVerticalAlignment(DataGridViewContentAlignment alignment)
		{
			// Same pattern for the vertical part, with Far as the fallback.
			StringAlignment result = StringAlignment.Far;
			if (alignment.ToString().Contains(Resources3.StringTable.GetString2(152126)))
			{
				result = StringAlignment.Center;
			}
			else if (alignment.ToString().Contains(Resources3.StringTable.GetString2(89398)))
			{
				result = StringAlignment.Near;
			}
			return result;
		}

		/// <summary>
		/// 获得多选模式下被选中的行的实体，列表
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IList<T> GetMulticSelected<T>()
		{
			IList<T> list = new List<T>();
			// Rows are scanned in collection order; selected rows whose DataBoundItem is not a T
			// are left out. The result is an empty list, never null, when nothing matches.
			foreach (DataGridViewRow row in base.Rows)
			{
				if (!row.IsNewRow)
				{
					bool selected = this.IsMulticRowSelected(row.Index);
					if (selected && row.DataBoundItem is T)
					{
						list.Add((T)row.DataBoundItem);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// 获得多选模式下某行是否已选中
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetMulticRowIsSelected(int index)
		{
			// Out-of-range indexes return false rather than throwing.
			return this.IsMulticRowSelected(index);
		}

		/// <summary>
		/// 获得多选模式下被选中的第一行
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public T GetMulticRowFirst<T>()
		{
			// Returns the selected item of type T with the lowest row index, or default(T), which
			// is null for reference types, when there is none.
			foreach (DataGridViewRow row in base.Rows)
			{
				if (!row.IsNewRow)
				{
					bool selected = this.IsMulticRowSelected(row.Index);
					if (selected && row.DataBoundItem is T)
					{
						return (T)row.DataBoundItem;
					}
				}
			}
			return default(T);
		}

		/// <summary>
		/// 某一行是否已选中
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetMulticRowIsSelected<T>(T entity)
		{
			// Matches by the bound item's Equals; the first matching row decides, and an entity
			// with no row gives false. An int argument selects the index overload above unless T
			// is given.
			foreach (DataGridViewRow row in base.Rows)
			{
				if (!row.IsNewRow && row.DataBoundItem != null && row.DataBoundItem.Equals(entity))
				{
					return this.IsMulticRowSelected(row.Index);
				}
			}
			return false;
		}

		/// <summary>
		/// 设置多选模式下所有行选中还是取消选中
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetMulticRowSelectAll(bool value)
		{
			// Each row goes through SetMulticRowSelected, so every changed row raises its own
			// cancellable events; no repaint follows.
			foreach (DataGridViewRow row in base.Rows)
			{
				if (!row.IsNewRow)
				{
					this.SetMulticRowSelected(row.Index, value);
				}
			}
		}

		/// <summary>
		/// 设置指定位置的行选中或取消选择
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetMulticRowSelectSignle(int index, bool value)
		{
			// Out-of-range indexes are ignored.
			this.SetMulticRowSelected(index, value);
		}

		/// <summary>
		/// 设置指定实体所代表的行选中或取消选择
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetMulticRowSelectSignle<T>(T entity, bool value)
		{
			// An entity not found gives -1, which SetMulticRowSelected rejects, so nothing changes
			// and no event is raised.
			this.SetMulticRowSelected(this.GetEntityRowIndex<T>(entity), value);
		}

		/// <summary>
		/// 获得实体所在的行序号
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetEntityRowIndex<T>(T entity)
		{
			// Equality uses the bound item's Equals; rows with no bound item never match, and -1
			// is returned when nothing matches.
			foreach (DataGridViewRow row in base.Rows)
			{
				if (!row.IsNewRow && row.DataBoundItem != null && row.DataBoundItem.Equals(entity))
				{
					return row.Index;
				}
			}
			return -1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public T GetRowIndexEitity<T>(int index)
		{
			T result;
			// Out-of-range indexes and items that are not a T both return default(T).
			if (index < 0 || index >= base.Rows.Count)
			{
				result = default(T);
			}
			else
			{
				DataGridViewRow row = base.Rows[index];
				if (row.DataBoundItem is T)
				{
					result = (T)row.DataBoundItem;
				}
				else
				{
					result = default(T);
				}
			}
			return result;
		}

		/// <summary>
		/// Hides the base ReadOnly and stores a separate flag; editing is blocked through
		/// OnCellBeginEdit.
		/// </summary>
		[DefaultValue(false)]
		public bool ReadOnly
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.readOnly;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.readOnly = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
		{
			// Set before the base raises CellBeginEdit, so subscribers see the cancel and can
			// still change it.
			e.Cancel = this.readOnly;
			base.OnCellBeginEdit(e);
		}

		/// <summary>
		/// 滚动到当前显示的第一个
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GoToFirstDisplayedScrolling()
		{
			DataGridViewColumn firstVisibleColumn = null;
			// Columns are walked in collection order, not DisplayIndex, so after a user drags
			// columns this may not be the leftmost one on screen.
			foreach (DataGridViewColumn column in base.Columns)
			{
				if (column.Visible)
				{
					firstVisibleColumn = column;
					break;
				}
			}
			if (firstVisibleColumn != null)
			{
				base.FirstDisplayedScrollingColumnIndex = firstVisibleColumn.Index;
			}
			if (base.Rows.Count > 0)
			{
				// Scrolls back to the first row whenever any row exists.
				base.FirstDisplayedScrollingRowIndex = base.Rows[0].Index;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable GetMulticSelectedTable()
		{
			// Only checkbox-selected rows.
			return this.BuildTable(true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable GetExchangeToTable()
		{
			// Every data row, selected or not.
			return this.BuildTable(false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private DataTable BuildTable(bool onlySelected)
		{
			DataTable dataTable = new DataTable();
			// One DataColumn per grid column, hidden columns included, named by column.Name.
			// DataTable does not allow duplicate column names.
			foreach (DataGridViewColumn column in base.Columns)
			{
				DataColumn dataColumn;
				if (column.ValueType != null)
				{
					Type type = column.ValueType;
					// Unwraps Nullable<T> to its underlying type, for example int? becomes int,
					// because DataTable columns do not take nullable types.
					if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
					{
						type = type.GetGenericArguments()[0];
					}
					if (type.IsEnum)
					{
						// Enum columns are typed as string.
						type = typeof(string);
					}
					dataColumn = new DataColumn(column.Name, type);
				}
				else
				{
					// Columns with no ValueType accept any value.
					dataColumn = new DataColumn(column.Name, typeof(object));
				}
				dataTable.Columns.Add(dataColumn);
			}
			foreach (DataGridViewRow row in base.Rows)
			{
				List<object> values = new List<object>();
				if (!row.IsNewRow)
				{
					if (onlySelected)
					{
						bool selected = this.IsMulticRowSelected(row.Index);
						if (!selected)
						{
							// In selected-only mode, unselected rows are skipped before any values
							// are read.
							continue;
						}
					}
					// Cells are read by index, in the same order as the DataColumns built above,
					// so values line up with their columns.
					foreach (DataGridViewCell cell in row.Cells)
					{
						values.Add(cell.Value);
					}
					dataTable.Rows.Add(values.ToArray());
				}
			}
			return dataTable;
		}

		/// <summary>
		/// Orders cells by row index, then column index: (2,0) comes before (2,3), and (2,3) before
		/// (3,1).
		/// </summary>
		private class CellRowComparer : IComparer<DataGridViewCell>
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static PaGrid.CellRowComparer CreateComparer()
			{
				return new PaGrid.CellRowComparer();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public int Compare(DataGridViewCell x, DataGridViewCell y)
			{
				int result;
				if (x == null)
				{
					result = -1;
				}
				else if (y == null)
				{
					result = 0;
				}
				else if (x.RowIndex != y.RowIndex)
				{
					result = x.RowIndex.CompareTo(y.RowIndex);
				}
				else
				{
					result = x.ColumnIndex.CompareTo(y.ColumnIndex);
				}
				return result;
			}
		}
	}
}
