using System.Drawing;
using System.Windows.Forms;
using PocketTable.Models;

namespace PocketTable.Renderers
{
    /// <summary>
    /// Draws a cell's check box, and its text after it when the column draws text.
    /// </summary>
    public class CheckBoxCellRenderer : CellRenderer
    {
        private const int BoxSize = 13;

        /// <summary>
        /// Where the check box of a cell drawn into bounds sits.
        /// </summary>
        internal Rectangle GetCheckRect(Rectangle bounds, Column column)
        {
            this.Bounds = bounds;
            Rectangle client = this.ClientRectangle;
            if (column != null && column.Alignment != ColumnAlignment.Left)
            {
                this.Alignment = column.Alignment;
            }
            return this.Place(new Size(BoxSize, BoxSize), client);
        }

        protected override void PaintContent(Graphics g, Cell cell, Column column, Rectangle client, Font font, Color foreColor)
        {
            Rectangle box = this.GetCheckRect(this.Bounds, column);
            ButtonState state = cell.CheckState == CheckState.Checked ? ButtonState.Checked : ButtonState.Normal;
            if (!cell.Enabled)
            {
                state |= ButtonState.Inactive;
            }
            if (column is CheckBoxColumn && ((CheckBoxColumn)column).CheckStyle == CheckBoxColumnStyle.RadioButton)
            {
                ControlPaint.DrawRadioButton(g, box, state | ButtonState.Flat);
            }
            else
            {
                ControlPaint.DrawCheckBox(g, box, state | ButtonState.Flat);
            }
            if (column != null && column.DrawText && !string.IsNullOrEmpty(cell.Text))
            {
                Rectangle textArea = Rectangle.FromLTRB(box.Right + 3, client.Top, client.Right, client.Bottom);
                this.DrawText(g, cell.Text, textArea, font, foreColor, cell.Enabled);
            }
        }
    }
}
