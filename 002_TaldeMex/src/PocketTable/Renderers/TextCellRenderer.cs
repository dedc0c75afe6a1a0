using System.Drawing;
using PocketTable.Models;

namespace PocketTable.Renderers
{
    /// <summary>
    /// Draws a cell's text.
    /// </summary>
    public class TextCellRenderer : CellRenderer
    {
        protected override void PaintContent(Graphics g, Cell cell, Column column, Rectangle client, Font font, Color foreColor)
        {
            this.DrawText(g, cell.Text, client, font, foreColor, cell.Enabled);
        }
    }
}
