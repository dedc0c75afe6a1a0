/*
 * Makes a combo box column whose cells are PaDataGridViewComboBoxCell, and checks any template
 * that is assigned later.
 */
using System;
using System.Windows.Forms;

namespace TaldeMex.PocketControls
{
	public class PaDataGridViewComboBoxColumn : global::System.Windows.Forms.DataGridViewComboBoxColumn
	{
		public PaDataGridViewComboBoxColumn()
		{
			this.CellTemplate = new global::TaldeMex.PocketControls.PaDataGridViewComboBoxCell();
		}

		public override global::System.Windows.Forms.DataGridViewCell CellTemplate
		{
			get
			{
				return base.CellTemplate;
			}
			set
			{
				// A null value passes the check. A non-null value passes only if its runtime type
				// is PaDataGridViewComboBoxCell or a type that PaDataGridViewComboBoxCell inherits
				// from.
				if (value != null && !value.GetType().IsAssignableFrom(typeof(global::TaldeMex.PocketControls.PaDataGridViewComboBoxCell)))
				{
					throw new global::System.InvalidCastException("Value provided for CellTemplate must be a PaDataGridViewComboBoxCell or derive from it.");
				}
				base.CellTemplate = value;
			}
		}

		private void InvalidateColumnAt(int columnIndex)
		{
			if (this.DataGridView != null)
			{
				this.DataGridView.InvalidateColumn(columnIndex);
			}
		}
	}
}
