/*
 * Drawing settings a renderer exposes: settable bounds, a read-only client rectangle, font,
 * colors, and horizontal and vertical alignment.
 */
using System.Drawing;

using PocketTable.Models;

namespace PocketTable.Renderers
{
    public interface IRenderer
    {
        Rectangle ClientRectangle { get;}

        Rectangle Bounds { get; set; }

        Font Font { get; set; }

        Color ForeColor { get; set; }

        Color BackColor { get; set; }

        ColumnAlignment Alignment { get; set; }

        RowAlignment LineAlignment { get; set; }
    }
}
