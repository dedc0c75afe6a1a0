using System.Drawing;
using System.Windows.Forms;
using PocketTable.Models;

namespace PocketTable.Renderers
{
    /// <summary>
    /// Base of the cell renderers: holds the alignment and colours and draws a cell's
    /// background and text; each kind adds its own content.
    /// </summary>
    public abstract class CellRenderer : IRenderer
    {
        private Rectangle bounds;

        protected CellRenderer()
        {
            this.Alignment = ColumnAlignment.Left;
            this.LineAlignment = RowAlignment.Center;
        }

        public Rectangle ClientRectangle
        {
            get
            {
                Rectangle client = this.bounds;
                client.Inflate(-2, -1);
                return client;
            }
        }

        public Rectangle Bounds
        {
            get { return this.bounds; }
            set { this.bounds = value; }
        }

        public Font Font { get; set; }

        public Color ForeColor { get; set; }

        public Color BackColor { get; set; }

        public ColumnAlignment Alignment { get; set; }

        public RowAlignment LineAlignment { get; set; }

        /// <summary>
        /// Draws the cell into bounds with the given colours and font.
        /// </summary>
        internal void Paint(Graphics g, Cell cell, Column column, Rectangle cellBounds, Font font, Color foreColor)
        {
            this.bounds = cellBounds;
            if (!cell.BackColor.IsEmpty)
            {
                using (SolidBrush brush = new SolidBrush(cell.BackColor))
                {
                    g.FillRectangle(brush, cellBounds);
                }
            }
            this.PaintContent(g, cell, column, this.ClientRectangle, cell.Font ?? this.Font ?? font, cell.ForeColor.IsEmpty ? (this.ForeColor.IsEmpty ? foreColor : this.ForeColor) : cell.ForeColor);
        }

        protected abstract void PaintContent(Graphics g, Cell cell, Column column, Rectangle client, Font font, Color foreColor);

        protected void DrawText(Graphics g, string text, Rectangle client, Font font, Color color, bool enabled)
        {
            if (string.IsNullOrEmpty(text) || client.Width <= 0)
            {
                return;
            }
            TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix;
            switch (this.Alignment)
            {
                case ColumnAlignment.Center:
                    flags |= TextFormatFlags.HorizontalCenter;
                    break;
                case ColumnAlignment.Right:
                    flags |= TextFormatFlags.Right;
                    break;
            }
            switch (this.LineAlignment)
            {
                case RowAlignment.Top:
                    flags |= TextFormatFlags.Top;
                    break;
                case RowAlignment.Bottom:
                    flags |= TextFormatFlags.Bottom;
                    break;
                default:
                    flags |= TextFormatFlags.VerticalCenter;
                    break;
            }
            TextRenderer.DrawText(g, text, font, client, enabled ? color : SystemColors.GrayText, flags);
        }

        /// <summary>
        /// Where an item of the given size sits in client under the alignment.
        /// </summary>
        protected Rectangle Place(Size size, Rectangle client)
        {
            int x = client.X;
            if (this.Alignment == ColumnAlignment.Center)
            {
                x = client.X + (client.Width - size.Width) / 2;
            }
            else if (this.Alignment == ColumnAlignment.Right)
            {
                x = client.Right - size.Width;
            }
            int y = client.Y + (client.Height - size.Height) / 2;
            if (this.LineAlignment == RowAlignment.Top)
            {
                y = client.Y;
            }
            else if (this.LineAlignment == RowAlignment.Bottom)
            {
                y = client.Bottom - size.Height;
            }
            return new Rectangle(new Point(x, y), size);
        }
    }
}
