/*
 * Fits a form or button to the bitmap's non-background pixels. The control is resized to the
 * image, the image becomes its background, and the control's Region is rebuilt from one-pixel-high
 * horizontal runs whose colour differs from the top-left pixel.
 */
using System.Drawing;
using System.Management;
using System.Windows.Forms;

namespace ImageShaping
{
	internal class ShapeHelper
	{
		public static void ApplyBitmapShape(Control control, Bitmap bitmap)
		{
			// A null control or bitmap leaves the control unchanged.
			if (control == null || bitmap == null)
			{
				return;
			}
			control.Width = bitmap.Width;
			control.Height = bitmap.Height;
			Form form = control as Form;
			if (form != null)
			{
				// The form grows beyond the bitmap, but the Region is still built in bitmap
				// coordinates, so the added strip falls outside it and is clipped.
				form.Width += 15;
				form.Height += 35;
				form.FormBorderStyle = FormBorderStyle.None;
				form.BackgroundImage = bitmap;
				System.Drawing.Drawing2D.GraphicsPath graphicsPath = BuildOutline(bitmap);
				form.Region = new Region(graphicsPath);
				return;
			}
			Button button = control as Button;
			if (button != null)
			{
				button.Text = "";
				button.Cursor = Cursors.Hand;
				button.BackgroundImage = bitmap;
				System.Drawing.Drawing2D.GraphicsPath graphicsPath2 = BuildOutline(bitmap);
				button.Region = new Region(graphicsPath2);
			}
		}

		private static System.Drawing.Drawing2D.GraphicsPath BuildOutline(Bitmap bitmap)
		{
			System.Drawing.Drawing2D.GraphicsPath outline = new System.Drawing.Drawing2D.GraphicsPath();
			// The top-left pixel's colour is the background. Every pixel of exactly that colour,
			// anywhere in the image, is cut out, including pixels inside the shape.
			Color background = bitmap.GetPixel(0, 0);
			for (int y = 0; y < bitmap.Height; y++)
			{
				for (int x = 0; x < bitmap.Width; x++)
				{
					if (bitmap.GetPixel(x, y) == background)
					{
						continue;
					}
					int start = x;
					// If pixels x=3..6 of a row differ from the background, the run stops at x=7
					// and adds Rectangle(3, y, 4, 1). The for loop's x++ then steps past that
					// background pixel.
					while (x < bitmap.Width && bitmap.GetPixel(x, y) != background)
					{
						x++;
					}
					outline.AddRectangle(new Rectangle(start, y, x - start, 1));
				}
			}
			return outline;
		}
	}
}
