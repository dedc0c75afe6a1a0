/*
 * A column for PaDataGridViewMultilineTextBoxCell that holds the AutoHeight switch its cells read
 * while painting; changing the switch invalidates the column so its cells repaint and redo their
 * row heights.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TaldeMex.PocketControls
{
    public class PaDataGridViewMultilineTextBoxColumn : DataGridViewColumn
    {
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Accepts null, or a cell whose type is PaDataGridViewMultilineTextBoxCell or one
                // of its base types; any other cell throws InvalidCastException.
                if (value != null && !value.GetType().IsAssignableFrom(typeof(PaDataGridViewMultilineTextBoxCell)))
                {
                    throw new InvalidCastException("Must be a DataGridViewMultilineTextBoxCell");
                }
                base.CellTemplate = value;
            }
        }
        [Description("自动调整高度")]
        [DefaultValue(true)]
        public bool AutoHeight
        {
            get
            {
                return autoheight;
            }
            set
            {
                if (autoheight != value)
                {
                    autoheight = value;
                    InvalidateOwnColumn(base.Index);
                }
            }
        }
        private void InvalidateOwnColumn(int context)
        {
            // Invalidation is skipped while the column is not in a grid.
            if (base.DataGridView != null)
            {
                base.DataGridView.InvalidateColumn(context);
            }
        }

        private bool autoheight = true;
    }
}
