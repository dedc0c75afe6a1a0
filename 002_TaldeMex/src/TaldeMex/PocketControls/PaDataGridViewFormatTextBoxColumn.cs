/*
 * Defines a DataGridView text-box column that carries a FormatString setting and uses
 * PaDataGridViewFormatTextBoxCell as the template for its cells. The designer attributes let the
 * setting be saved, and Clone carries it over to copies of the column.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace TaldeMex.PocketControls
{
    public class PaDataGridViewFormatTextBoxColumn : DataGridViewTextBoxColumn
    {
        private static Type columnType;

        private string formatString;
        public PaDataGridViewFormatTextBoxColumn() : base()
        {
            formatString = "";
            this.CellTemplate = new PaDataGridViewFormatTextBoxCell();
        }
        /// <summary>
        /// The designer leaves out an empty FormatString and writes any other value into the form's
        /// generated code.
        /// </summary>
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string FormatString
        {
            get
            {
                return this.formatString;
            }
            set
            {
                this.formatString = value;
            }
        }
        public override object Clone()
        {
            // The base clone does not know about formatString, so the override copies it across
            // whenever the clone is this column type.
            object column = base.Clone();
            if (column is PaDataGridViewFormatTextBoxColumn)
            {
                ((PaDataGridViewFormatTextBoxColumn)column).formatString = this.formatString;
            }
            return column;
        }
        static PaDataGridViewFormatTextBoxColumn()
        {
            columnType = typeof(PaDataGridViewFormatTextBoxColumn);
        }
    }
}
