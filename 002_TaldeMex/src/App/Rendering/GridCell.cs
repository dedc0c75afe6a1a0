/*
 * Holds one grid cell's state: flags, bounds, colour, state and a tag. Both virtual DrawItem
 * overloads draw nothing here, so any drawing comes from a subclass override.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;

namespace App.Rendering
{
    internal class GridCell
    {
        public bool IsActive;
        public bool IsEnabled;
        public bool IsHighlighted;
        public Rectangle Bounds;
        public Color ForeColor;
        public ColorModels.HslColor.ColorName State;
        public Point Location2;
        public object Tag;
        /// <summary>
        /// A new cell is a 40 by 40 square at the origin, black, in Normal state, with all three
        /// flags false.
        /// </summary>
        public GridCell()
        {
            this.Bounds = new Rectangle(0, 0, 40, 40);
            this.ForeColor = Color.Black;
            this.State = ColorModels.HslColor.ColorName.Normal;
            this.Location2 = Point.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void DrawItem(Graphics graphics, App.Themes.ColorTheme2 theme)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void DrawItem(Graphics graphics, Enums2.LayoutMode mode)
        {
        }
    }
}
