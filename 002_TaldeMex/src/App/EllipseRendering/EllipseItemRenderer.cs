using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;

namespace App.EllipseRendering
{
    /// <summary>
    /// A grid cell that shows one colour as a filled circle, ringed in the theme's colour when
    /// the cell is under the pointer or selected.
    /// </summary>
    internal class EllipseItemRenderer : App.Rendering.GridCell
    {
        public Color Color;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EllipseItemRenderer()
        {
            this.Color = Color.Empty;
        }

        /// <summary>
        /// The ring takes the hover colour when the cell is enabled (under the pointer) and the
        /// selected outline colour when it is active; otherwise the circle has only a thin border.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DrawItem(Graphics graphics, App.Themes.ColorTheme2 theme)
        {
            Rectangle circle = Bounds;
            circle.Inflate(-3, -3);
            if (circle.Width <= 0 || circle.Height <= 0)
            {
                return;
            }
            SmoothingMode previous = graphics.SmoothingMode;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (SolidBrush brush = new SolidBrush(this.Color))
            {
                graphics.FillEllipse(brush, circle);
            }
            using (Pen border = new Pen(theme.BorderColor))
            {
                graphics.DrawEllipse(border, circle);
            }
            if (IsEnabled || IsActive)
            {
                Rectangle ring = Bounds;
                ring.Inflate(-1, -1);
                using (Pen pen = new Pen(IsActive ? theme.SelectedOutlineColor : theme.HoverColor, 2f))
                {
                    graphics.DrawEllipse(pen, ring);
                }
            }
            graphics.SmoothingMode = previous;
        }
    }
}
