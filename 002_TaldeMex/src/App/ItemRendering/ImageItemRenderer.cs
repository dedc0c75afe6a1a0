using System.Drawing;
using System.Runtime.CompilerServices;

namespace App.ItemRendering
{
    /// <summary>
    /// A grid cell that shows one picture, scaled to fit its bounds and centred, over a
    /// background in the theme's colour for its state.
    /// </summary>
    internal class ImageItemRenderer : App.Rendering.GridCell
    {
        public Image Image;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ImageItemRenderer(Image image)
        {
            this.Image = image;
        }

        /// <summary>
        /// The background takes the hover colour when the cell is enabled (under the pointer), the
        /// selected colour when it is active, and the clear colour otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DrawItem(Graphics graphics, App.Themes.ColorTheme2 theme)
        {
            Color back = IsEnabled ? theme.HoverColor : (IsActive ? theme.SelectedColor : theme.ClearColor);
            using (SolidBrush brush = new SolidBrush(back))
            {
                graphics.FillRectangle(brush, Bounds);
            }
            if (Image == null || Image.Width <= 0 || Image.Height <= 0)
            {
                return;
            }
            Rectangle inner = Bounds;
            inner.Inflate(-2, -2);
            // Fit inside the inner rectangle keeping the picture's aspect ratio.
            float scale = System.Math.Min((float)inner.Width / Image.Width, (float)inner.Height / Image.Height);
            int width = (int)(Image.Width * scale);
            int height = (int)(Image.Height * scale);
            graphics.DrawImage(Image, new Rectangle(inner.X + (inner.Width - width) / 2, inner.Y + (inner.Height - height) / 2, width, height));
        }
    }
}
