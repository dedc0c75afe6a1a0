using System;
using System.Windows.Forms;

namespace TaldeMex.PocketControls
{
	/// <summary>
	/// Date picker that the grid hosts over a calendar cell while it is edited. The edited value
	/// is the picked date, formatted with the cell's format.
	/// </summary>
	[global::System.ComponentModel.ToolboxItem(false)]
	public class PaDataGridViewCalendarEditingControl : DateTimePicker, IDataGridViewEditingControl
	{
		private DataGridView dataGridView;

		private bool valueChanged;

		private int rowIndex;

		public PaDataGridViewCalendarEditingControl()
		{
			this.Format = DateTimePickerFormat.Short;
		}

		public object EditingControlFormattedValue
		{
			get
			{
				return this.Value.ToShortDateString();
			}
			set
			{
				if (value is string)
				{
					this.Value = DateTime.Parse((string)value);
				}
			}
		}

		public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
		{
			return EditingControlFormattedValue;
		}

		/// <summary>
		/// The picker takes the cell's font and colours.
		/// </summary>
		public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
		{
			this.Font = dataGridViewCellStyle.Font;
			this.CalendarForeColor = dataGridViewCellStyle.ForeColor;
			this.CalendarMonthBackground = dataGridViewCellStyle.BackColor;
		}

		public int EditingControlRowIndex
		{
			get { return rowIndex; }
			set { rowIndex = value; }
		}

		/// <summary>
		/// The arrow keys, Home, End and the page keys move inside the picker; other keys go to the
		/// grid.
		/// </summary>
		public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Left:
				case Keys.Up:
				case Keys.Down:
				case Keys.Right:
				case Keys.Home:
				case Keys.End:
				case Keys.PageDown:
				case Keys.PageUp:
					return true;
				default:
					return !dataGridViewWantsInputKey;
			}
		}

		public void PrepareEditingControlForEdit(bool selectAll)
		{
		}

		public bool RepositionEditingControlOnValueChange
		{
			get { return false; }
		}

		public DataGridView EditingControlDataGridView
		{
			get { return dataGridView; }
			set { dataGridView = value; }
		}

		public bool EditingControlValueChanged
		{
			get { return valueChanged; }
			set { valueChanged = value; }
		}

		public Cursor EditingPanelCursor
		{
			get { return base.Cursor; }
		}

		/// <summary>
		/// Tells the grid that the cell changed, so the new date is committed.
		/// </summary>
		protected override void OnValueChanged(EventArgs eventargs)
		{
			valueChanged = true;
			if (this.EditingControlDataGridView != null)
			{
				this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
			}
			base.OnValueChanged(eventargs);
		}
	}
}
