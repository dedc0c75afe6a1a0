/*
 * Applies per-pixel filters and animated reveal transitions to a Bitmap and shows the result in a
 * PictureBox. Every effect is a static method that takes the source bitmap and the target box. No
 * effect shares state with another, so callers can invoke them in any order. The filters build a
 * new bitmap with GetPixel/SetPixel and assign it to PictureBox.Image, as do the two blinds
 * reveals and the random tile reveal. The rest paint straight onto a Graphics from CreateGraphics,
 * and the animated ones pace their frames with Thread.Sleep on the calling thread. Where a method
 * catches exceptions, it ignores them, logs them or shows them through MessageDisplay.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using ActivityLogging;
using Dialogs3;
using Resources3;

namespace ImageFilters
{
	internal class ImageEffects
	{
		/// <summary>
		/// Instances carry no state, and constructing one only runs
		/// Bootstrap.StartupHelper.EnsureInitialized. Every effect below is static, so no instance
		/// is needed to call them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ImageEffects()
		{
			Bootstrap.StartupHelper.EnsureInitialized();
		}

		/// <summary>
		/// Builds a new bitmap of the same size with a gray value for every pixel and assigns it to
		/// picBox.Image even after a failure. In that case the box gets null, if the bitmap was
		/// never created, or a partly filled bitmap.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ToGrayscale(Bitmap srcImage, PictureBox picBox)
		{
			Bitmap bitmap = null;
			try
			{
				int height = srcImage.Height;
				int width = srcImage.Width;
				bitmap = new Bitmap(width, height);
				for (int x = 0; x < width; x++)
				{
					for (int y = 0; y < height; y++)
					{
						Color pixel = srcImage.GetPixel(x, y);
						int red = pixel.R;
						int green = pixel.G;
						int blue = pixel.B;
						int gray = 0;
						// mode is fixed at 2, so only the weighted branch runs. Case 0 (channel
						// mean) and case 1 (channel maximum) run only if this value is edited.
						int mode = 2;
						switch (mode)
						{
						case 0:
							gray = (red + green + blue) / 3;
							break;
						case 1:
							gray = red > green ? red : green;
							gray = gray > blue ? gray : blue;
							break;
						case 2:
							// Each term is truncated separately before summing. For (200, 100, 50)
							// this gives 140 + 20 + 5 = 165. The weights sum to 1, so the result
							// stays within 0 to 255; the maximum is 178 + 51 + 25 = 254.
							gray = (int)(0.7 * red) + (int)(0.2 * green) + (int)(0.1 * blue);
							break;
						}
						// FromArgb with three arguments sets full alpha, so any transparency in
						// the source is dropped.
						bitmap.SetPixel(x, y, Color.FromArgb(gray, gray, gray));
					}
				}
			}
			catch (Exception ex)
			{
				// Logs the exception message under a string-table caption. The loop stops at the
				// failing pixel, and the partly built bitmap is still shown below.
				XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(75298), ex.Message, true);
			}
			picBox.Image = bitmap;
		}

		/// <summary>
		/// Copies each interior pixel from a random point up to 18 pixels down and to the right of
		/// it, which gives a grainy scatter. The outer one-pixel border of the result is never
		/// written, so it stays transparent.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void DiffusePixels(Bitmap srcImage, PictureBox picBox)
		{
			Bitmap bitmap = null;
			try
			{
				int height = srcImage.Height;
				int width = srcImage.Width;
				bitmap = new Bitmap(width, height);
				Random random = new Random();
				for (int x = 1; x < width - 1; x++)
				{
					for (int y = 1; y < height - 1; y++)
					{
						// Both coordinates use the same remainder, so the shift always runs along
						// the diagonal. An offset of 40 gives 40 % 19 = 2, so the pixel is read
						// from (x + 2, y + 2).
						int offset = random.Next(123456);
						int sourceX = x + offset % 19;
						int sourceY = y + offset % 19;
						// Clamping to the last column or row keeps GetPixel in range near the
						// right and bottom edges. With width 100 and x = 95, a shift of 10 would
						// give 105, which is pulled back to 99.
						if (sourceX >= width)
						{
							sourceX = width - 1;
						}
						if (sourceY >= height)
						{
							sourceY = height - 1;
						}
						Color pixel = srcImage.GetPixel(sourceX, sourceY);
						bitmap.SetPixel(x, y, pixel);
					}
				}
			}
			catch (Exception ex)
			{
				XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(75298), ex.Message, true);
			}
			picBox.Image = bitmap;
		}

		/// <summary>
		/// Applies a 3 by 3 sharpening kernel to the interior pixels. Exceptions are ignored, and
		/// picBox still receives the bitmap as far as it was filled.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Sharpen(Bitmap srcImage, PictureBox picBox)
		{
			Bitmap bitmap = null;
			try
			{
				int height = srcImage.Height;
				int width = srcImage.Width;
				bitmap = new Bitmap(width, height);
				// The centre weight of 9 and eight neighbours at -1 sum to 1, so a flat area keeps
				// its colour. With the centre and all neighbours at 100, the sum is 900 - 800 =
				// 100.
				int[] filter = new int[]
				{
					-1,
					-1,
					-1,
					-1,
					9,
					-1,
					-1,
					-1,
					-1
				};
				Color pixel;
				for (int i = 1; i < width - 1; i++)
				{
					for (int j = 1; j < height - 1; j++)
					{
						int red = 0;
						int green = 0;
						int blue = 0;
						int filterIndex = 0;
						// k walks rows and l walks columns, so filterIndex 0..8 visits the kernel
						// row by row, matching the pixel grid.
						for (int k = -1; k <= 1; k++)
						{
							for (int l = -1; l <= 1; l++)
							{
								pixel = srcImage.GetPixel(i + l, j + k);
								red += pixel.R * filter[filterIndex];
								green += pixel.G * filter[filterIndex];
								blue += pixel.B * filter[filterIndex];
								filterIndex++;
							}
						}
						// Each channel is clamped to 0..255 because the kernel can overshoot in
						// either direction, and Color.FromArgb throws on values outside that
						// range.
						red = ((red <= 255) ? red : 255);
						red = ((red >= 0) ? red : 0);
						green = ((green <= 255) ? green : 255);
						green = ((green >= 0) ? green : 0);
						blue = ((blue <= 255) ? blue : 255);
						blue = ((blue >= 0) ? blue : 0);
						bitmap.SetPixel(i - 1, j - 1, Color.FromArgb(red, green, blue));
					}
				}
			}
			catch (Exception)
			{
			}
			picBox.Image = bitmap;
		}

		/// <summary>
		/// Replaces each channel with 255 minus its value and shows the new bitmap; for example,
		/// (10, 200, 255) becomes (245, 55, 0). Exceptions are ignored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Invert(Bitmap srcImage, PictureBox picBox)
		{
			Bitmap bitmap = null;
			try
			{
				int height = srcImage.Height;
				int width = srcImage.Width;
				bitmap = new Bitmap(width, height);
				for (int x = 1; x < width; x++)
				{
					for (int y = 1; y < height; y++)
					{
						Color pixel = srcImage.GetPixel(x, y);
						int red = 255 - pixel.R;
						int green = 255 - pixel.G;
						int blue = 255 - pixel.B;
						bitmap.SetPixel(x, y, Color.FromArgb(red, green, blue));
					}
				}
			}
			catch (Exception)
			{
			}
			picBox.Image = bitmap;
		}

		/// <summary>
		/// Compares each pixel with its lower-right diagonal neighbour and maps the difference onto
		/// a mid-gray base. Flat regions therefore come out gray, and edges come out lighter or
		/// darker.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EdgeDetect(Bitmap srcImage, PictureBox picBox)
		{
			Bitmap bitmap = null;
			try
			{
				int height = srcImage.Height;
				int width = srcImage.Width;
				bitmap = new Bitmap(width, height);
				for (int x = 0; x < width - 1; x++)
				{
					for (int y = 0; y < height - 1; y++)
					{
						int red = 0;
						int green = 0;
						int blue = 0;
						Color pixel = srcImage.GetPixel(x, y);
						Color pixel2 = srcImage.GetPixel(x + 1, y + 1);
						// Adding 128 centres the difference: equal pixels give 128, a neighbour 50
						// darker gives 178 and one 50 brighter gives 78. Math.Abs folds results
						// below zero back upward, so 0 - 200 + 128 = -72 becomes 72.
						red = Math.Abs(pixel.R - pixel2.R + 128);
						green = Math.Abs(pixel.G - pixel2.G + 128);
						blue = Math.Abs(pixel.B - pixel2.B + 128);
						// A channel can reach 255 - 0 + 128 = 383, which these clamps bring back
						// to 255 before FromArgb.
						if (red > 255)
						{
							red = 255;
						}
						if (red < 0)
						{
							red = 0;
						}
						if (green > 255)
						{
							green = 255;
						}
						if (green < 0)
						{
							green = 0;
						}
						if (blue > 255)
						{
							blue = 255;
						}
						if (blue < 0)
						{
							blue = 0;
						}
						bitmap.SetPixel(x, y, Color.FromArgb(red, green, blue));
					}
				}
			}
			catch (Exception)
			{
			}
			picBox.Image = bitmap;
		}

		/// <summary>
		/// Brightens the pixels inside a circle centred on the image, most strongly at the centre
		/// and fading to nothing at the rim. It repaints the box after each column, so the glow
		/// sweeps in from the right. The work is done on copies, and pTmp is left unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ApplyRadialGlow(Bitmap pTmp, PictureBox pPicB)
		{
			Graphics graphics = pPicB.CreateGraphics();
			graphics.Clear(Color.White);
			// The new Bitmap is a separate copy of pTmp. Clone then produces bitmap2, which is the
			// bitmap that gets edited and drawn.
			Bitmap bitmap = new Bitmap(pTmp, pTmp.Width, pTmp.Height);
			int width = bitmap.Width;
			int height = bitmap.Height;
			Bitmap bitmap2 = bitmap.Clone(new RectangleF(0f, 0f, width, height), PixelFormat.Undefined);
			Point point = new Point(width / 2, height / 2);
			// The radius is half the shorter side, so the circle fits inside the image; a 400 by
			// 300 image gives a radius of 150.
			int radius = Math.Min(width / 2, height / 2);
			for (int i = width - 1; i >= 1; i--)
			{
				for (int j = height - 1; j >= 1; j--)
				{
					float distance = (float)Math.Sqrt(Math.Pow(i - point.X, 2.0) + Math.Pow(j - point.Y, 2.0));
					if (distance < radius)
					{
						Color pixel = bitmap2.GetPixel(i, j);
						// The added brightness falls linearly with distance: 220 at the centre,
						// 110 at half the radius and close to 0 at the rim. Each channel is then
						// clamped to 255.
						float value = 220f * (1f - distance / radius);
						int r = pixel.R + (int)value;
						r = Math.Max(0, Math.Min(r, 255));
						int g = pixel.G + (int)value;
						g = Math.Max(0, Math.Min(g, 255));
						int b = pixel.B + (int)value;
						b = Math.Max(0, Math.Min(b, 255));
						Color color = Color.FromArgb(255, r, g, b);
						bitmap2.SetPixel(i, j, color);
					}
				}
				// Drawing inside the outer loop shows one frame per column, which makes width - 1
				// frames in total.
				graphics.DrawImage(bitmap2, new Rectangle(0, 0, width, height));
			}
		}

		/// <summary>
		/// Smears the image by copying each interior pixel from itself or from its lower-right
		/// neighbour, then paints the result over a white background. The source is cloned first,
		/// so strIn is not modified.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ShufflePixels(Bitmap strIn, PictureBox pPicB)
		{
			Graphics graphics = pPicB.CreateGraphics();
			int width = strIn.Width;
			int height = strIn.Height;
			RectangleF rect = new RectangleF(0f, 0f, width, height);
			Bitmap image = strIn;
			Bitmap bitmap = image.Clone(rect, PixelFormat.Undefined);
			Random random = new Random();
			// With spread = 2 each pixel copies itself or its diagonal neighbour. The loop bounds
			// keep i + 1 and j + 1 inside the image.
			int spread = 2;
			for (int i = width - spread; i > 1; i--)
			{
				for (int j = height - spread; j > 1; j--)
				{
					// i and j run downward, and the clone is read while it is being written. The
					// neighbour at (i + 1, j + 1) may therefore already hold a copied value, so
					// one colour can travel several steps along a diagonal.
					int offset = random.Next(100000) % spread;
					Color pixel = bitmap.GetPixel(i + offset, j + offset);
					bitmap.SetPixel(i, j, pixel);
				}
			}
			graphics.Clear(Color.White);
			graphics.DrawImage(bitmap, new Rectangle(0, 0, width, height));
		}

		/// <summary>
		/// Splits the image into 30 vertical strips and reveals them together, one column of each
		/// strip per frame. Each frame assigns the growing bitmap to picBox.Image and then pauses
		/// for 120 ms. Exceptions are ignored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void VerticalBlindsReveal(Bitmap srcImage, PictureBox picBox)
		{
			try
			{
				Bitmap bitmap = (Bitmap)srcImage.Clone();
				// Integer division: a 300-wide image gives strips 10 pixels wide, which means 10
				// frames and about 1.2 seconds of sleeping.
				int stripWidth = bitmap.Width / 30;
				int height = bitmap.Height;
				Graphics graphics = picBox.CreateGraphics();
				graphics.Clear(Color.Gray);
				Point[] stripOrigins = new Point[30];
				for (int stripIndex = 0; stripIndex < 30; stripIndex++)
				{
					stripOrigins[stripIndex].Y = 0;
					stripOrigins[stripIndex].X = stripIndex * stripWidth;
				}
				Bitmap bitmap2 = new Bitmap(bitmap.Width, bitmap.Height);
				for (int column = 0; column < stripWidth; column++)
				{
					for (int strip = 0; strip < 30; strip++)
					{
						for (int row = 0; row < height; row++)
						{
							// The same column offset is copied in every strip, which is what makes
							// all 30 blinds open together.
							bitmap2.SetPixel(stripOrigins[strip].X + column, stripOrigins[strip].Y + row, bitmap.GetPixel(stripOrigins[strip].X + column, stripOrigins[strip].Y + row));
						}
					}
					picBox.Refresh();
					picBox.Image = bitmap2;
					Thread.Sleep(120);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Works like the vertical blinds turned sideways: 20 horizontal strips of Height / 20
		/// rows, with one row of every strip copied per frame and a 100 ms pause. A 200-high image
		/// gives 10-row strips and 10 frames.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void HorizontalBlindsReveal(Bitmap srcImage, PictureBox picBox)
		{
			try
			{
				Bitmap bitmap = (Bitmap)srcImage.Clone();
				int stripHeight = bitmap.Height / 20;
				int width = bitmap.Width;
				Graphics graphics = picBox.CreateGraphics();
				graphics.Clear(Color.Gray);
				Point[] stripOrigins = new Point[20];
				for (int stripIndex = 0; stripIndex < 20; stripIndex++)
				{
					stripOrigins[stripIndex].X = 0;
					stripOrigins[stripIndex].Y = stripIndex * stripHeight;
				}
				Bitmap bitmap2 = new Bitmap(bitmap.Width, bitmap.Height);
				for (int row = 0; row < stripHeight; row++)
				{
					for (int strip = 0; strip < 20; strip++)
					{
						for (int column = 0; column < width; column++)
						{
							bitmap2.SetPixel(stripOrigins[strip].X + column, stripOrigins[strip].Y + row, bitmap.GetPixel(stripOrigins[strip].X + column, stripOrigins[strip].Y + row));
						}
					}
					picBox.Refresh();
					picBox.Image = bitmap2;
					Thread.Sleep(100);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Uncovers the image from the left edge by drawing a slice one pixel wider in each frame
		/// over a gray background. Each slice is a fresh 24-bit clone that is disposed straight
		/// after drawing, so only one exists at a time. A 400-wide image takes 400 frames and at
		/// least 4 seconds.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WipeLeftToRight(Bitmap strIn, PictureBox pPicB)
		{
			try
			{
				int width = strIn.Width;
				int height = strIn.Height;
				Graphics graphics = pPicB.CreateGraphics();
				graphics.Clear(Color.Gray);
				for (int left = 1; left <= width; left++)
				{
					Bitmap image = strIn.Clone(new Rectangle(0, 0, left, height), PixelFormat.Format24bppRgb);
					graphics.DrawImage(image, 0, 0);
					image.Dispose();
					Thread.Sleep(10);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Fades the image in over gray by redrawing it about 50 times with a colour matrix whose
		/// colour and alpha scales rise from 0 in steps of 0.02. Each redraw is followed by a 200
		/// ms pause, so the fade takes about 10 seconds.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void FadeIn(Bitmap strIn, PictureBox pPicB)
		{
			try
			{
				Graphics graphics = pPicB.CreateGraphics();
				graphics.Clear(Color.Gray);
				int width = strIn.Width;
				int height = strIn.Height;
				ImageAttributes imageAttributes = new ImageAttributes();
				ColorMatrix colorMatrix = new ColorMatrix();
				// Starts from an all-zero matrix and then sets Matrix33 and Matrix44 to 1.
				// Matrix44 has to stay 1 as the homogeneous term, while the loop overwrites the
				// colour and alpha diagonal on every frame.
				colorMatrix.Matrix00 = 0f;
				colorMatrix.Matrix01 = 0f;
				colorMatrix.Matrix02 = 0f;
				colorMatrix.Matrix03 = 0f;
				colorMatrix.Matrix04 = 0f;
				colorMatrix.Matrix10 = 0f;
				colorMatrix.Matrix11 = 0f;
				colorMatrix.Matrix12 = 0f;
				colorMatrix.Matrix13 = 0f;
				colorMatrix.Matrix14 = 0f;
				colorMatrix.Matrix20 = 0f;
				colorMatrix.Matrix21 = 0f;
				colorMatrix.Matrix22 = 0f;
				colorMatrix.Matrix23 = 0f;
				colorMatrix.Matrix24 = 0f;
				colorMatrix.Matrix30 = 0f;
				colorMatrix.Matrix31 = 0f;
				colorMatrix.Matrix32 = 0f;
				colorMatrix.Matrix33 = 0f;
				colorMatrix.Matrix34 = 0f;
				colorMatrix.Matrix40 = 0f;
				colorMatrix.Matrix41 = 0f;
				colorMatrix.Matrix42 = 0f;
				colorMatrix.Matrix43 = 0f;
				colorMatrix.Matrix44 = 0f;
				colorMatrix.Matrix33 = 1f;
				colorMatrix.Matrix44 = 1f;
				for (float opacity = 0f; opacity < 1.0; opacity = (float)(opacity + 0.02))
				{
					colorMatrix.Matrix00 = opacity;
					colorMatrix.Matrix11 = opacity;
					colorMatrix.Matrix22 = opacity;
					colorMatrix.Matrix33 = opacity;
					imageAttributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
					// Frames are not cleared, so each semi-transparent draw is blended over the
					// ones before it.
					graphics.DrawImage(strIn, new Rectangle(0, 0, width, height), 0, 0, width, height, GraphicsUnit.Pixel, imageAttributes);
					Thread.Sleep(200);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Rotates strIn 90 degrees counter-clockwise in place, so the caller's bitmap stays
		/// rotated afterwards, then draws it at the top-left over white. Exceptions are ignored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RotateLeft(Bitmap strIn, PictureBox pPicB)
		{
			try
			{
				Graphics graphics = pPicB.CreateGraphics();
				strIn.RotateFlip(RotateFlipType.Rotate270FlipNone);
				graphics.Clear(Color.White);
				graphics.DrawImage(strIn, 0, 0);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Works like RotateLeft but turns strIn 90 degrees clockwise. A failure is shown to the
		/// user through MessageDisplay with the full exception text.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RotateRight(Bitmap strIn, PictureBox pPicB)
		{
			try
			{
				Graphics graphics = pPicB.CreateGraphics();
				strIn.RotateFlip(RotateFlipType.Rotate90FlipNone);
				graphics.Clear(Color.White);
				graphics.DrawImage(strIn, 0, 0);
			}
			catch (Exception ex)
			{
				MessageDisplay.Show2(ex.ToString(), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Error, "", false);
			}
		}

		/// <summary>
		/// Cuts the image into four quadrants of integer-halved size and draws them one at a time,
		/// half a second apart. A 301 by 201 image gives 150 by 100 tiles. This method has no try
		/// block, so a Clone failure reaches the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void QuadrantTileReveal(Bitmap strIn, PictureBox pPicB)
		{
			Graphics graphics = pPicB.CreateGraphics();
			graphics.Clear(Color.White);
			int width = strIn.Width;
			int height = strIn.Height;
			RectangleF[] quadrants = new RectangleF[]
			{
				new RectangleF(0f, 0f, width / 2, height / 2),
				new RectangleF(width / 2, 0f, width / 2, height / 2),
				new RectangleF(0f, height / 2, width / 2, height / 2),
				new RectangleF(width / 2, height / 2, width / 2, height / 2)
			};
			Bitmap[] tiles = new Bitmap[]
			{
				strIn.Clone(quadrants[0], PixelFormat.Undefined),
				strIn.Clone(quadrants[1], PixelFormat.Undefined),
				strIn.Clone(quadrants[2], PixelFormat.Undefined),
				strIn.Clone(quadrants[3], PixelFormat.Undefined)
			};
			graphics.DrawImage(tiles[0], 0, 0);
			Thread.Sleep(500);
			graphics.DrawImage(tiles[1], width / 2, 0);
			Thread.Sleep(500);
			// tiles[3] is drawn before tiles[2], so the reveal runs clockwise from the top-left
			// instead of row by row.
			graphics.DrawImage(tiles[3], width / 2, height / 2);
			Thread.Sleep(500);
			graphics.DrawImage(tiles[2], 0, height / 2);
		}

		/// <summary>
		/// Turns a clone of the image into pure black and white using the mean of the three
		/// channels, then paints it over a WhiteSmoke background. strIn itself is unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Binarize(Bitmap strIn, PictureBox pPicB)
		{
			try
			{
				Graphics graphics = pPicB.CreateGraphics();
				int width = strIn.Width;
				int height = strIn.Height;
				RectangleF rect = new RectangleF(0f, 0f, width, height);
				Bitmap bitmap = strIn.Clone(rect, PixelFormat.Undefined);
				for (int i = 0; i < width - 1; i++)
				{
					for (int j = 0; j < height - 1; j++)
					{
						Color pixel = bitmap.GetPixel(i, j);
						int gray = (pixel.R + pixel.G + pixel.B) / 3;
						int level;
						// For (200, 100, 90) the mean is 130, so the pixel becomes white; for
						// (120, 130, 125) the mean is 125, so it becomes black.
						if (gray >= 128)
						{
							level = 255;
						}
						else
						{
							level = 0;
						}
						Color color = Color.FromArgb(255, level, level, level);
						bitmap.SetPixel(i, j, color);
					}
				}
				graphics.Clear(Color.WhiteSmoke);
				graphics.DrawImage(bitmap, new Rectangle(0, 0, width, height));
			}
			catch (Exception ex)
			{
				MessageDisplay.Show2(ex.Message, null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Error, "", false);
			}
		}

		/// <summary>
		/// Reveals the image as a 50 by 50 grid of tiles picked at random and updates picBox.Image
		/// after every pick. It then copies every tile once more so that no tile stays hidden.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RandomTileReveal(Bitmap strIn, PictureBox pPicB)
		{
			try
			{
				// Integer division: a 500 by 400 image gives 10 by 8 tiles. The grid covers 50 *
				// tileWidth columns and 50 * tileHeight rows.
				int tileWidth = strIn.Width / 50;
				int tileHeight = strIn.Height / 50;
				Graphics graphics = pPicB.CreateGraphics();
				graphics.Clear(Color.Gray);
				Point[] tileOrigins = new Point[2500];
				for (int column = 0; column < 50; column++)
				{
					for (int row = 0; row < 50; row++)
					{
						// The index column * 50 + row maps each grid cell to one of the 2500
						// slots; for example, column 3, row 7 is slot 157.
						tileOrigins[column * 50 + row].X = column * tileWidth;
						tileOrigins[column * 50 + row].Y = row * tileHeight;
					}
				}
				Bitmap bitmap = new Bitmap(strIn.Width, strIn.Height);
				Random random = new Random();
				// 10,000 random draws from 2500 tiles can repeat some tiles and skip others, which
				// is why the loop that follows copies every tile again.
				for (int step = 0; step < 10000; step++)
				{
					int tile = random.Next(2500);
					for (int x = 0; x < tileWidth; x++)
					{
						for (int y = 0; y < tileHeight; y++)
						{
							bitmap.SetPixel(tileOrigins[tile].X + x, tileOrigins[tile].Y + y, strIn.GetPixel(tileOrigins[tile].X + x, tileOrigins[tile].Y + y));
						}
					}
					// Each pick forces a repaint, so this loop makes 10,000 refreshes with no
					// pause between them.
					pPicB.Refresh();
					pPicB.Image = bitmap;
				}
				for (int tile = 0; tile < 2500; tile++)
				{
					for (int x = 0; x < tileWidth; x++)
					{
						for (int y = 0; y < tileHeight; y++)
						{
							bitmap.SetPixel(tileOrigins[tile].X + x, tileOrigins[tile].Y + y, strIn.GetPixel(tileOrigins[tile].X + x, tileOrigins[tile].Y + y));
						}
					}
				}
				pPicB.Refresh();
				pPicB.Image = bitmap;
			}
			catch (Exception ex)
			{
				MessageDisplay.Show2(ex.Message, null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Error, "", false);
			}
		}

		/// <summary>
		/// Spins the image as a tiled texture through one full turn in 0.5-degree steps: 720 frames
		/// with 50 ms pauses, so at least 36 seconds. A new TextureBrush is built and disposed in
		/// each frame, so every RotateTransform applies the current angle to a fresh brush.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SpinTexture(Bitmap strIn, PictureBox pPicB)
		{
			Graphics graphics = pPicB.CreateGraphics();
			float angle = 0f;
			while (angle < 360f)
			{
				TextureBrush texture = new TextureBrush(strIn);
				// Refresh repaints the box before the new frame is drawn over it, which clears the
				// previous rotation.
				pPicB.Refresh();
				texture.RotateTransform(angle);
				graphics.FillRectangle(texture, 0, 0, strIn.Width, strIn.Height);
				texture.Dispose();
				angle += 0.5f;
				Thread.Sleep(50);
			}
		}

		/// <summary>
		/// Reveals the image from the top and bottom edges towards the middle, one row from each
		/// end per frame, and draws the partial bitmap over gray each time. Errors are shown
		/// through MessageDisplay.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RevealFromTopAndBottom(Bitmap strIn, PictureBox pPicB)
		{
			try
			{
				int width = strIn.Width;
				int height = strIn.Height;
				Graphics graphics = pPicB.CreateGraphics();
				graphics.Clear(Color.Gray);
				Bitmap bitmap = new Bitmap(width, height);
				int row = 0;
				// Each pass copies row and its mirror row height - row - 1, so the two edges
				// meet in the middle.
				while (row <= height / 2)
				{
					// The loop makes height / 2 + 1 passes. For height 5, rows 0..2 meet rows
					// 4..2, so the middle row is copied twice; for height 4, rows 0..2 meet rows
					// 3..1.
					for (int topX = 0; topX <= width - 1; topX++)
					{
						bitmap.SetPixel(topX, row, strIn.GetPixel(topX, row));
					}
					for (int bottomX = 0; bottomX <= width - 1; bottomX++)
					{
						bitmap.SetPixel(bottomX, height - row - 1, strIn.GetPixel(bottomX, height - row - 1));
					}
					row++;
					graphics.Clear(Color.Gray);
					graphics.DrawImage(bitmap, 0, 0);
					Thread.Sleep(10);
					// DoEvents processes pending window messages between frames, because the whole
					// animation runs on the calling thread.
					Application.DoEvents();
				}
			}
			catch (Exception ex)
			{
				MessageDisplay.Show2(ex.Message, null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Error, "", false);
			}
		}

		/// <summary>
		/// Stretches the full image into a horizontal band centred vertically, whose height follows
		/// the loop counter scaled by height / width. The band is redrawn over gray in each frame.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ZoomOpenHorizontal(Bitmap strIn, PictureBox pPicB)
		{
			try
			{
				int width = strIn.Width;
				int height = strIn.Height;
				Graphics graphics = pPicB.CreateGraphics();
				graphics.Clear(Color.Gray);
				for (int i = -width / 2; i <= width / 2; i++)
				{
					graphics.Clear(Color.Gray);
					// i runs from -width/2 to width/2, so halfHeight starts negative, passes
					// through zero and ends positive. For a 400 by 300 image, i = -200 gives -150,
					// i = 0 gives 0, and i = 100 gives a band 150 high starting at y = 75.
					int halfHeight = Convert.ToInt32(i * (Convert.ToSingle(height) / Convert.ToSingle(width)));
					Rectangle value = new Rectangle(0, height / 2 - halfHeight, width, 2 * halfHeight);
					Rectangle value2 = new Rectangle(0, 0, strIn.Width, strIn.Height);
					graphics.DrawImage(strIn, value, value2, GraphicsUnit.Pixel);
					Thread.Sleep(10);
					Application.DoEvents();
				}
			}
			catch (Exception ex)
			{
				MessageDisplay.Show2(ex.Message, null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Error, "", false);
			}
		}

		/// <summary>
		/// Reveals the image from both side edges towards the centre and draws the partial bitmap
		/// over gray with 2 ms pauses. A 400-wide image takes width / 2 + 1 = 201 frames.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RevealFromLeftAndRight(Bitmap strIn, PictureBox pPicB)
		{
			try
			{
				int width = strIn.Width;
				int height = strIn.Height;
				Graphics graphics = pPicB.CreateGraphics();
				graphics.Clear(Color.Gray);
				Bitmap bitmap = new Bitmap(width, height);
				int column = 0;
				// Mirrors the top-and-bottom reveal on columns: column and width - column - 1 are
				// copied in each pass.
				while (column <= width / 2)
				{
					for (int leftY = 0; leftY <= height - 1; leftY++)
					{
						bitmap.SetPixel(column, leftY, strIn.GetPixel(column, leftY));
					}
					for (int rightY = 0; rightY <= height - 1; rightY++)
					{
						bitmap.SetPixel(width - column - 1, rightY, strIn.GetPixel(width - column - 1, rightY));
					}
					column++;
					graphics.Clear(Color.Gray);
					graphics.DrawImage(bitmap, 0, 0);
					Thread.Sleep(2);
					Application.DoEvents();
				}
			}
			catch (Exception ex)
			{
				MessageDisplay.Show2(ex.Message, null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Error, "", false);
			}
		}

		/// <summary>
		/// Vertical counterpart of ZoomOpenHorizontal: the full image is squeezed into a centred
		/// vertical band whose width follows i * width / height.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ZoomOpenVertical(Bitmap strIn, PictureBox pPicB)
		{
			try
			{
				int width = strIn.Width;
				int height = strIn.Height;
				Graphics graphics = pPicB.CreateGraphics();
				graphics.Clear(Color.Gray);
				for (int i = -height / 2; i <= height / 2; i++)
				{
					graphics.Clear(Color.Gray);
					// For a 400 by 300 image, i runs from -150 to 150; i = 75 gives halfWidth 100
					// and a band 200 wide starting at x = 100.
					int halfWidth = Convert.ToInt32(i * (Convert.ToSingle(width) / Convert.ToSingle(height)));
					Rectangle destRect = new Rectangle(width / 2 - halfWidth, 0, 2 * halfWidth, height);
					Rectangle value = new Rectangle(0, 0, strIn.Width, strIn.Height);
					graphics.DrawImage(strIn, destRect, value, GraphicsUnit.Pixel);
					Thread.Sleep(10);
					Application.DoEvents();
				}
			}
			catch (Exception ex)
			{
				MessageDisplay.Show2(ex.Message, null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Error, "", false);
			}
		}

		/// <summary>
		/// Grows a scaled copy of the full image outward from the centre until it reaches the
		/// original size, in width / 2 + 1 frames 10 ms apart. Frames are not cleared, so each
		/// larger copy covers the smaller ones beneath it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ExpandDiamond(Bitmap strIn, PictureBox pPicB)
		{
			try
			{
				int width = strIn.Width;
				int height = strIn.Height;
				Graphics graphics = pPicB.CreateGraphics();
				graphics.Clear(Color.Gray);
				for (int halfWidth = 0; halfWidth <= width / 2; halfWidth++)
				{
					// The rectangle grows from the centre at the image's aspect ratio. For 400 by
					// 300, halfWidth = 100 gives a 200 by 150 box centred in the picture.
					int halfHeight = Convert.ToInt32(halfWidth * (Convert.ToSingle(height) / Convert.ToSingle(width)));
					Rectangle destRect = new Rectangle(width / 2 - halfWidth, height / 2 - halfHeight, 2 * halfWidth, 2 * halfHeight);
					Rectangle value = new Rectangle(0, 0, strIn.Width, strIn.Height);
					graphics.DrawImage(strIn, destRect, value, GraphicsUnit.Pixel);
					Thread.Sleep(10);
					Application.DoEvents();
				}
			}
			catch (Exception ex)
			{
				MessageDisplay.Show2(ex.Message, null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Error, "", false);
			}
		}

		/// <summary>
		/// Uncovers the image from the top down, drawing a fresh 24-bit clone one row taller in
		/// each frame and disposing it at once. Unlike WipeLeftToRight, it pumps messages with
		/// DoEvents between frames and reports errors through MessageDisplay.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WipeTopDown(Bitmap strIn, PictureBox pPicB)
		{
			try
			{
				int width = strIn.Width;
				int height = strIn.Height;
				Graphics graphics = pPicB.CreateGraphics();
				graphics.Clear(Color.Gray);
				for (int top = 1; top <= height; top++)
				{
					Bitmap image = strIn.Clone(new Rectangle(0, 0, width, top), PixelFormat.Format24bppRgb);
					graphics.DrawImage(image, 0, 0);
					image.Dispose();
					Thread.Sleep(10);
					Application.DoEvents();
				}
			}
			catch (Exception ex)
			{
				MessageDisplay.Show2(ex.Message, null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Error, "", false);
			}
		}
	}
}
