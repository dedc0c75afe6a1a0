/*
 * Provides slide-shape image operations: replacing a selected shape with a loaded package shape
 * filled with its picture, blurring image files or a selected shape's fill, keeping an unblurred
 * copy of a shape's picture as base64 in the shape's custom XML data, replacing text through a
 * lookup, and scaling a shape's image on a background call. The embedded-bitmap methods share one
 * tag key and one XML node name, both read from the string table. ApplyBlurToSelection writes that
 * stored copy the first time it blurs a shape. Later blurs read the stored copy back, so each blur
 * starts from the unblurred picture.
 */
using SyvoMex;
using SyvoMex.HelperTool;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System.IO;
using PowerPointTools2;
using PowerPointClipboard;
using ShapeArrangement;
using ImageProcessing;

namespace SlideAnimation
{
	internal partial class SlideAnimator
	{
		/// <summary>
		/// Replaces the first selected shape with the package shape named by funcName, sized to fit
		/// and centred over it, and fills the package shape with the original's picture. It returns
		/// S_OK in every case, including when nothing is selected or the load gives no shape.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public HRESULT BlurShapeByName(string funcName, bool bCopyAnim = true)
		{
			if (PowerPointHelpers.HasSelectedShapes(null))
			{
				Shape shape = PowerPointHelpers.CollectSelectedShapes()[0];
				Slide slide = null;
				try
				{
					// If the owning slide cannot be found, the first selected slide is used
					// instead.
					slide = PowerPointHelpers.GetOwningSlide(shape);
				}
				catch
				{
					slide = PowerPointHelpers.GetSelectedSlideList()[0];
				}
				if (slide != null)
				{
					// An undo entry is opened before anything is loaded, so the load, fill and
					// delete can be undone together.
					PowerPointHelpers.StartUndoEntry();
					// When bCopyAnim is false, the loaded shape is kept as loaded: it is not
					// resized, filled or moved, and the original stays.
					Shape loadedShape = PowerPointHelper2.LoadPackageIntoSlide(slide, funcName);
					if (loadedShape != null)
					{
						if (bCopyAnim)
						{
							// The loaded shape's size is fitted into the original's size, and the
							// shape is then centred on the original. For an original of 200 by 100
							// at (50, 50) and a fit of 100 by 100, the new position is Left 50 +
							// 100 - 50 = 100 and Top 50 + 50 - 50 = 50.
							RectangleF rectangleF = ShapeArranger.GetInstance().ComputeFitRectangle(new SizeF(shape.Width, shape.Height), new SizeF(loadedShape.Width, loadedShape.Height), false);
							ShapeArranger.TagShapeName(loadedShape, -1, Resources3.StringTable.GetString2(60354));
							loadedShape.Width = rectangleF.Width;
							loadedShape.Height = rectangleF.Height;
							loadedShape.Left = shape.Left + shape.Width / 2f - loadedShape.Width / 2f;
							loadedShape.Top = shape.Top + shape.Height / 2f - loadedShape.Height / 2f;
							List<Shape> fillShapes = null;
							List<Shape> groupItems = null;
							if (loadedShape.Type == MsoShapeType.msoGroup)
							{
								groupItems = loadedShape.GroupItems.Cast<Shape>().ToList<Shape>();
								List<Shape> allItems = groupItems;
								// Only group members with non-null, non-negative position and size
								// receive the picture.
								fillShapes = (from s in allItems
								where s != null && s.Left >= 0f && s.Top >= 0f && s.Width >= 0f && s.Height >= 0f
								select s).ToList<Shape>();
								ShapeArranger.TagShapeListNames(groupItems);
							}
							else
							{
								List<Shape> singleShape = new List<Shape>();
								singleShape.Add(loadedShape);
								fillShapes = singleShape;
								ShapeArranger.TagShapeName(loadedShape, -1, Resources3.StringTable.GetString2(60354));
							}
							if (fillShapes.Count > 0)
							{
								// A non-group original is always copied and then deleted. A group
								// original is deleted only when one of its children supplied a
								// picture.
								bool deleteOriginal = shape.Type != MsoShapeType.msoGroup;
								if (shape.Type == MsoShapeType.msoGroup)
								{
									foreach (Shape groupChild in shape.GroupItems)
									{
										// Only the first child with a picture or textured fill is
										// used as the picture source.
										if (groupChild.Fill.Type == MsoFillType.msoFillPicture || groupChild.Fill.Type == MsoFillType.msoFillTextured)
										{
											string filePath = PowerPointHelper2.CopyShapeToFile(groupChild);
											ShapeArranger.GetInstance().FillShapesWithPicture(fillShapes, filePath, shape, loadedShape, false, false);
											deleteOriginal = true;
											break;
										}
									}
								}
								else
								{
									string filePath2 = PowerPointHelper2.CopyShapeToFile(shape);
									ShapeArranger.GetInstance().FillShapesWithPicture(fillShapes, filePath2, shape, loadedShape, false, false);
								}
								if (deleteOriginal)
								{
									// Failures while deleting the original are ignored, so the new
									// shape stays in place either way.
									try
									{
										shape.Delete();
									}
									catch
									{
									}
								}
							}
						}
					}
				}
			}
			return HRESULT.S_OK;
		}

		/// <summary>
		/// Finds the first custom XML part that has the stored-image node and decodes that node's
		/// base64 text into a bitmap. It returns false for a null shape, a missing tag, empty
		/// customer data, or when no part has the node.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool TryGetEmbeddedBitmap(Shape shape, out Bitmap bitmap)
		{
			bitmap = null;
			if (shape == null)
			{
				return false;
			}
			if (PowerPointHelpers.ShapeHasTag(shape, Resources3.StringTable.GetString2(81180)) && shape.CustomerData != null && shape.CustomerData.Count > 0)
			{
				foreach (CustomXMLPart customXMLPart in shape.CustomerData)
				{
					CustomXMLNode customXMLNode = customXMLPart.SelectSingleNode(Resources3.StringTable.GetString2(81192));
					if (customXMLNode != null)
					{
						string base64 = customXMLNode.Text;
						bitmap = (Bitmap)ImageEffects.Base64ToImage(base64);
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// The stored bitmap is written to the temp folder under a name made from the current
		/// ticks. tempFile stays empty when nothing is stored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool TrySaveEmbeddedBitmap(Shape shape, out string tempFile)
		{
			tempFile = "";
			if (shape == null)
			{
				return false;
			}
			Bitmap bitmap;
			bool found = this.TryGetEmbeddedBitmap(shape, out bitmap);
			if (found)
			{
				tempFile = Path.GetTempPath() + string.Format(Resources3.StringTable.GetString2(60470), DateTimeOffset.Now.Ticks);
				bitmap.Save(tempFile);
			}
			return found;
		}

		/// <summary>
		/// Applies the same checks as TryGetEmbeddedBitmap but does not decode the image.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool HasEmbeddedBitmap(Shape shape)
		{
			return shape != null && (PowerPointHelpers.ShapeHasTag(shape, Resources3.StringTable.GetString2(81180)) && shape.CustomerData != null && shape.CustomerData.Count > 0) && shape.CustomerData.Cast<CustomXMLPart>().Select(delegate (CustomXMLPart cp)
			{
				CustomXMLPart customXMLPart = cp;
				return customXMLPart.SelectSingleNode(Resources3.StringTable.GetString2(81192));
			}).Any((CustomXMLNode xmlNode) => xmlNode != null);
		}

		/// <summary>
		/// Deletes only the first part holding the stored-image node. The tag stays set on the
		/// shape.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveEmbeddedBitmap(Shape shape)
		{
			if (shape != null && (PowerPointHelpers.ShapeHasTag(shape, Resources3.StringTable.GetString2(81180)) && shape.CustomerData != null && shape.CustomerData.Count > 0))
			{
				foreach (CustomXMLPart customXMLPart in shape.CustomerData)
				{
					if (customXMLPart.SelectSingleNode(Resources3.StringTable.GetString2(81192)) != null)
					{
						customXMLPart.Delete();
						break;
					}
				}
			}
		}

		/// <summary>
		/// Halves the image, blurs it, and saves the result as a new file under the common data
		/// path. newFilePath is set before the blur type is checked, so for an unlisted type no
		/// file is written but S_OK is still returned. Any exception gives S_FAILED.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public HRESULT BlurImageToFile(string filePath, out string newFilePath, BlurType blurType, int round, double offestX = 0.0, double offestY = 0.0, int angle = 0)
		{
			newFilePath = "";
			try
			{
				// The angle argument is replaced by zero here, so both radial blurs below run with
				// angle zero.
				angle = 0;
				Bitmap bitmap = new Bitmap(filePath);
				int halfWidth = bitmap.Width / 2;
				int halfHeight = bitmap.Height / 2;
				// For an 800 by 600 input, the bitmap is fitted to 400 by 300.
				bitmap = ImageEffects.FitBitmapToSize(bitmap, halfWidth, halfHeight);
				// The offsets are fractions of the reduced size. With offestX 0.5 on a width of
				// 400, centerX is 200.
				int centerX = (int)((double)bitmap.Width * offestX);
				int centerY = (int)((double)bitmap.Height * offestY);
				string folder = PowerPointHelpers.GetInstance().GetCommonDataPath();
				folder += Resources3.StringTable.GetString2(81208);
				DirectoryInfo directoryInfo = new DirectoryInfo(folder);
				if (!directoryInfo.Exists)
				{
					PathHelper.DirectoryCreate(folder);
				}
				// The file name is the current tick count, so two calls in the same tick would
				// produce the same path.
				string fileName = DateTime.Now.Ticks.ToString();
				newFilePath = folder + fileName + Resources3.StringTable.GetString2(58226);
				switch (blurType)
				{
				case BlurType.GAUSSIANBLUR:
				{
					Rectangle rectangle = new Rectangle(Point.Empty, bitmap.Size);
					ImageEffects.ApplyBlurEffect(ref bitmap, ref rectangle, round, false);
					bitmap.Save(newFilePath, ImageFormat.Png);
					break;
				}
				case BlurType.DIRECTIONBLUR:
				{
					Bitmap blurred = ImageEffects.ApplyRadialBlur(bitmap, new Point(centerX, centerY), angle, round, false);
					blurred.Save(newFilePath, ImageFormat.Png);
					break;
				}
				case BlurType.ROTATIONBLUR:
				{
					Bitmap blurred = ImageEffects.ApplyRadialBlur(bitmap, new Point(centerX, centerY), angle, round, true);
					blurred.Save(newFilePath, ImageFormat.Png);
					break;
				}
				}
			}
			catch (Exception)
			{
				return HRESULT.S_FAILED;
			}
			return HRESULT.S_OK;
		}

		/// <summary>
		/// Blurs the first selected shape's picture and sets the result as the shape's fill. The
		/// source is the stored unblurred copy if one exists, otherwise a fresh export of the
		/// shape. Because of this, repeated calls do not stack blurs. It returns S_OK even when
		/// nothing is selected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public HRESULT ApplyBlurToSelection(BlurType blurType, int round, double offestX = 0.0, double offestY = 0.0, int angle = 0)
		{
			if (PowerPointHelpers.HasSelectedShapes(null))
			{
				Shape shape = PowerPointHelpers.CollectSelectedShapes()[0];
				Bitmap bitmap = null;
				bool hasStoredOriginal = false;
				if (shape != null)
				{
					hasStoredOriginal = this.TryGetEmbeddedBitmap(shape, out bitmap);
				}
				if (!hasStoredOriginal)
				{
					string filePath = PowerPointHelper2.ExportShapeToTempFile(shape, true, 0, 0, "");
					bitmap = new Bitmap(filePath);
				}
				// The blur runs on a clone so that bitmap stays unblurred; it is the copy stored
				// below.
				Bitmap blurred = (Bitmap)bitmap.Clone();
				int centerX = (int)((double)blurred.Width * offestX);
				int centerY = (int)((double)blurred.Height * offestY);
				string blurredPath = "";
				switch (blurType)
				{
				case BlurType.GAUSSIANBLUR:
				{
					Rectangle rectangle = new Rectangle(Point.Empty, blurred.Size);
					ImageEffects.ApplyBlurEffect(ref blurred, ref rectangle, round, false);
					break;
				}
				case BlurType.DIRECTIONBLUR:
					// The radial blurs return a new bitmap, while the Gaussian blur updates
					// blurred through its ref argument.
					blurred = ImageEffects.ApplyRadialBlur(blurred, new Point(centerX, centerY), angle, round, false);
					break;
				case BlurType.ROTATIONBLUR:
					blurred = ImageEffects.ApplyRadialBlur(blurred, new Point(centerX, centerY), angle, round, true);
					break;
				}
				string folder = PowerPointHelpers.GetInstance().GetCommonDataPath();
				folder += Resources3.StringTable.GetString2(81208);
				DirectoryInfo directoryInfo = new DirectoryInfo(folder);
				if (!directoryInfo.Exists)
				{
					PathHelper.DirectoryCreate(folder);
				}
				string fileName = DateTime.Now.Ticks.ToString();
				blurredPath = folder + fileName + Resources3.StringTable.GetString2(58226);
				blurred.Save(blurredPath, ImageFormat.Png);
				// The fill changes only when the blurred file was written.
				if (File.Exists(blurredPath))
				{
					shape.Fill.UserPicture(blurredPath);
				}
				// The unblurred picture is stored only on the first blur of a shape. The tag is
				// set together with it, so later calls find it through TryGetEmbeddedBitmap.
				if (!hasStoredOriginal)
				{
					PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(81180), Resources3.StringTable.GetString2(57888));
					CustomXMLPart customXMLPart = shape.CustomerData.Add();
					XElement xelement = new XElement((XName)Resources3.StringTable.GetString2(81192), ImageEffects.ImageToBase64Png(bitmap));
					customXMLPart.LoadXML(xelement.ToString());
				}
			}
			return HRESULT.S_OK;
		}

		/// <summary>
		/// Sends text through QueryRemoteLookup and writes the returned text into shapes. With
		/// IsCurrPPTOnly true, every text-bearing shape on every slide of the active presentation
		/// is processed. Otherwise the selection decides the targets. It returns S_OK in all paths.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public HRESULT ReplaceTextInShapes(string strSrc, string strDest, bool IsCurrPPTOnly = true)
		{
			Presentation presentation = PowerPointHelpers.GetActivePresentation();
			if (presentation != null)
			{
				string originalSource = strSrc;
				List<Shape> targetShapes = new List<Shape>();
				if (!IsCurrPPTOnly)
				{
					// With selected text, only the selected characters are replaced. The font is
					// then refitted using the shape's size and line count taken before the change,
					// and the method returns without looking at other shapes.
					if (PowerPointHelpers.HasSelectedText())
					{
						TextRange2 textRange = PowerPointHelpers.GetSelectedCharacters();
						Shape shape = PowerPointHelpers.GetSelectedShapeRange()[1];
						float width = shape.Width;
						float height = shape.Height;
						int rotation = ShapeArranger.GetInstance().CountLines(shape);
						string oldText = textRange.Text;
						string newText = PowerPointHelpers.QueryRemoteLookup(oldText, ref strSrc, strDest);
						// The result is applied when the source equals string entry 78114, or when
						// strSrc, as updated by the lookup, still contains the original source
						// without regard to case.
						if (originalSource.Equals(Resources3.StringTable.GetString2(78114)) || strSrc.IndexOf(originalSource, StringComparison.OrdinalIgnoreCase) != -1)
						{
							textRange.Text = newText;
							ShapeArranger.GetInstance().AutoFitFontSize(shape, textRange, width, height, rotation);
						}
						return HRESULT.S_OK;
					}
					if (PowerPointHelpers.SelectionHasChildShapes())
					{
						// Targets come from a child-shape selection or, failing that, from the
						// selected shapes. Shapes on selected slides are added after either.
						targetShapes.AddRange(from Shape s in PowerPointHelpers.GetSelectedLeafShapeRange()
						where s.HasTextFrame == MsoTriState.msoTrue && s.TextFrame.HasText == MsoTriState.msoTrue
						select s);
					}
					else if (PowerPointHelpers.HasSelectedShapes(null))
					{
						foreach (Shape selectedShape in PowerPointHelpers.GetSelectedShapeRange())
						{
							if (selectedShape.Type == MsoShapeType.msoGroup)
							{
								targetShapes.AddRange(from s in selectedShape.GroupItems.Cast<Shape>()
								where s.HasTextFrame == MsoTriState.msoTrue && s.TextFrame.HasText == MsoTriState.msoTrue
								select s);
							}
							else
							{
								if (ShapeArranger.GetInstance().HasEditableText(selectedShape))
								{
									targetShapes.Add(selectedShape);
								}
							}
						}
					}
					if (PowerPointHelpers.HasSelectedSlides(null))
					{
						targetShapes.AddRange(from slide in PowerPointHelpers.GetSelectedSlides().Cast<Slide>()
						from s in slide.Shapes.Cast<Shape>()
						where s.HasTextFrame == MsoTriState.msoTrue && s.TextFrame.HasText == MsoTriState.msoTrue
						select s);
					}
				}
				else
				{
					targetShapes.AddRange(from slide in presentation.Slides.Cast<Slide>()
					from s in slide.Shapes.Cast<Shape>()
					where s.HasTextFrame == MsoTriState.msoTrue && s.TextFrame.HasText == MsoTriState.msoTrue
					select s);
				}
				foreach (Shape targetShape in targetShapes)
				{
					string oldText = targetShape.TextFrame.TextRange.Text;
					if (!string.IsNullOrEmpty(oldText))
					{
						// strSrc is reset before each lookup because the previous call may have
						// changed it through its ref argument.
						strSrc = originalSource;
						string newText = PowerPointHelpers.QueryRemoteLookup(oldText, ref strSrc, strDest);
						// An empty lookup result leaves the shape's text unchanged.
						if (!string.IsNullOrEmpty(newText))
						{
							if (originalSource.Equals(Resources3.StringTable.GetString2(78114)) || strSrc.IndexOf(originalSource, StringComparison.OrdinalIgnoreCase) != -1)
							{
								ShapeArranger.GetInstance().FitTextToShape(targetShape, newText, 1, false, true, null, false, true);
							}
						}
					}
				}
			}
			return HRESULT.S_OK;
		}

		/// <summary>
		/// Copies the shape's image to a file, computes a larger target size, and starts the
		/// holder's render on a background delegate call with EndAsyncInvoke as its callback. S_OK
		/// is returned as soon as the work is queued, and S_FAILED only when the copy produced no
		/// file.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public HRESULT ResizeShapeImageAsync(Shape shape)
		{
			SlideAnimator.TempFileHolder holder = new SlideAnimator.TempFileHolder();
			holder.Owner = this;
			string copiedFile = PowerPointHelper2.CopyShapeToFile(shape);
			if (string.IsNullOrEmpty(copiedFile) || !File.Exists(copiedFile))
			{
				return HRESULT.S_FAILED;
			}
			// The copy is moved to a new tick-based name in the same folder, and the holder keeps
			// that path for the background work.
			holder.tempFile = Path.GetDirectoryName(copiedFile) + Resources3.StringTable.GetString2(64546) + string.Format(Resources3.StringTable.GetString2(81224), DateTime.Now.Ticks.ToString(), Path.GetExtension(copiedFile));
			File.Move(copiedFile, holder.tempFile);
			// The image is opened only to read its size, and the finally block disposes it before
			// the method returns.
			Image image = Image.FromFile(holder.tempFile);
			try
			{
				SlideAnimator.ResizeWorkItem workItem = new SlideAnimator.ResizeWorkItem();
				workItem.TempHolder = holder;
				int width = image.Width;
				// Points are converted to pixels at 96 per 72. A 144-point-wide shape is 192
				// pixels.
				float shapeWidthPixels = (float)((double)(shape.Width * 96f / 72f));
				delaySeconds = 2f;
				// The factor stays at 2 unless the shape is more than one pixel wider than the
				// image. In that case it is the width ratio: a 100-pixel image in a 192-pixel
				// shape gives 1.92.
				if ((double)shapeWidthPixels > (double)width && (double)Math.Abs(shapeWidthPixels - (float)width) > 1.0)
				{
					delaySeconds = shapeWidthPixels / (float)width;
				}
				workItem.tarSizeF = new SizeF((float)image.Width * delaySeconds, (float)image.Height * delaySeconds);
				currentShape = shape;
				// The calling thread's SynchronizationContext is captured so the background work
				// can post results back to it.
				workItem.context = SynchronizationContext.Current;
				MethodInvoker methodInvoker = new MethodInvoker(workItem.RenderThumbnail);
				methodInvoker.BeginInvoke(new AsyncCallback(EndAsyncInvoke), Resources3.StringTable.GetString2(81246));
			}
			finally
			{
				if (image != null)
				{
					image.Dispose();
				}
			}
			return HRESULT.S_OK;
		}
	}
}
