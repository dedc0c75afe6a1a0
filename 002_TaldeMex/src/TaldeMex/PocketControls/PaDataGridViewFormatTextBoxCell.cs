/*
 * Paints a grid text cell whose displayed text is reformatted with its owning
 * PaDataGridViewFormatTextBoxColumn's FormatString when the value is IFormattable. Any other value
 * is painted with the formatted value it arrived with, and parsing is left to the base cell.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace TaldeMex.PocketControls
{
    public class PaDataGridViewFormatTextBoxCell : DataGridViewTextBoxCell
    {
        public PaDataGridViewFormatTextBoxCell() : base()
        {

        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, Object value, Object formattedValue, String errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Null and database-null values skip reformatting, so the base cell paints them with
            // its usual null handling.
            if (value != null && value != DBNull.Value)
            {
                if (this.OwningColumn is PaDataGridViewFormatTextBoxColumn)
                {
                    string fs = ((PaDataGridViewFormatTextBoxColumn)this.OwningColumn).FormatString;
                    if (!string.IsNullOrEmpty(fs))
                    {
                        if (value is IFormattable)
                        {
                            // A null provider uses the current culture; for example, 3.5m with
                            // "0.00" paints "3.50". Only the painted text changes, not the cell's
                            // value.
                            formattedValue = ((IFormattable)value).ToString(fs, null);
                        }
                    }
                }
            }
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
        }

        /// <summary>
        /// Parsing does not apply FormatString.
        /// </summary>
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }
    }
}
