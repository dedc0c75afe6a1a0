using System;
using System.Drawing;
using PocketTable.Models;

namespace PocketTable.Renderers
{
    /// <summary>
    /// Draws a cell's image by its ImageSizeMode, and the text after it when the column draws
    /// text.
    /// </summary>
    public class ImageCellRenderer : CellRenderer
    {
        protected override void PaintContent(Graphics g, Cell cell, Column column, Rectangle client, Font font, Color foreColor)
        {
            Rectangle textArea = client;
            if (cell.Image != null)
            {
                Size size = cell.Image.Size;
                if (cell.ImageSizeMode == ImageSizeMode.SizedToFit)
                {
                    size = new Size(Math.Min(client.Height, client.Width), Math.Min(client.Height, client.Width));
                }
                else if (cell.ImageSizeMode == ImageSizeMode.ScaledToFit || size.Height > client.Height || size.Width > client.Width)
                {
                    float scale = Math.Min((float)client.Width / Math.Max(1, size.Width), (float)client.Height / Math.Max(1, size.Height));
                    size = new Size(Math.Max(1, (int)(size.Width * scale)), Math.Max(1, (int)(size.Height * scale)));
                }
                Rectangle imageArea;
                if (column != null && column.DrawText && !string.IsNullOrEmpty(cell.Text))
                {
                    imageArea = new Rectangle(client.X, client.Y + (client.Height - size.Height) / 2, size.Width, size.Height);
                    textArea = Rectangle.FromLTRB(imageArea.Right + 3, client.Top, client.Right, client.Bottom);
                }
                else
                {
                    imageArea = this.Place(size, client);
                }
                g.DrawImage(cell.Image, imageArea);
            }
            if (column == null || column.DrawText)
            {
                this.DrawText(g, cell.Text, textArea, font, foreColor, cell.Enabled);
            }
        }
    }
}
