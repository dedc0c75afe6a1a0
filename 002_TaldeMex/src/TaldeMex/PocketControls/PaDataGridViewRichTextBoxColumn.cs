/*
 * Defines a grid column that accepts only PaDataGridViewRichTextBoxCell templates.
 */
using System;
using System.Windows.Forms;

namespace TaldeMex.PocketControls
{
	public class PaDataGridViewRichTextBoxColumn : global::System.Windows.Forms.DataGridViewColumn
	{
		public override global::System.Windows.Forms.DataGridViewCell CellTemplate
		{
			get
			{
				return base.CellTemplate;
			}
			set
			{
				// A null value fails the is test, so clearing the template throws as well.
				if (!(value is global::TaldeMex.PocketControls.PaDataGridViewRichTextBoxCell))
				{
					throw new global::System.InvalidCastException("Value provided for CellTemplate must be of type PaDataGridViewNumericCell or derive from it.");
				}
				base.CellTemplate = value;
			}
		}
	}
}
