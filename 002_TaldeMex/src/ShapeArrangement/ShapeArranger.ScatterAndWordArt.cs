/*
 * Splits a slide shape into random triangular pieces, and builds WordArt text on a slide, first
 * fetching and installing a font pack when no matching font is found. ScatterShape scatters random
 * points over the shape's bounds and adds its corners and optional evenly spaced edge points. It
 * triangulates them, turns each triangle into a freeform, optionally intersects it with a copy of
 * the source, tints it from an exported image and groups the pieces. AddWordArtText either
 * requests a download, whose completion handler OnFontPackDownloaded extracts and installs the
 * fonts, or renders the text through a temporary Word document and pastes it as recolored shapes.
 * IsEntryInsideFolder limits extraction to entries that resolve inside the target folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using ActivityLogging;
using App.Animation.Shared;
using Conversion;
using Dialogs3;
using Ionic.Zip;
using Layout;
using Geometry.Delaunay;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using OfficeFeatures;
using PowerPointClipboard;
using PowerPointTools2;
using SyvoMex;
using Resources3;
using Updater2;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
using ShapeRange = Microsoft.Office.Interop.PowerPoint.ShapeRange;

namespace ShapeArrangement
{
internal partial class ShapeArranger
{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void ScatterShape(Shape shapes, int pointCount, int lineNum, bool ApplyShapeStyle = false, bool model = false, bool minorAutoSelectShape = true)
		{
			try
			{
				// Opens an undo entry before any slide edits; a second entry is opened just before
				// the pieces are grouped.
				PowerPointHelpers.StartUndoEntry();
				Bitmap bitmap = null;
				if (ApplyShapeStyle)
				{
					string tempPath = Path.GetTempPath();
					// The tick count makes the temp image name unique per call.
					string imagePath = tempPath + string.Format(StringTable.GetString2(60470), DateTimeOffset.Now.Ticks);
					PowerPointHelper2.ExportShape(shapes, imagePath, true, 0, 0);
					// The bitmap is only loaded when ApplyShapeStyle is true, and only that branch
					// reads it later, so it stays null otherwise.
					bitmap = (Bitmap)Image.FromFile(imagePath);
					Graphics graphics = Graphics.FromImage(bitmap);
					graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
					graphics.SmoothingMode = SmoothingMode.HighQuality;
					graphics.CompositingQuality = CompositingQuality.HighQuality;
					// Redraws the image onto itself scaled to the shape's width and height, so an
					// offset from the shape's Left/Top maps to roughly the same pixel when
					// sampling.
					graphics.DrawImage(bitmap, new Rectangle(0, 0, Convert.ToInt32(shapes.Width), Convert.ToInt32(shapes.Height)), new Rectangle(0, 0, Convert.ToInt32(bitmap.Width), Convert.ToInt32(bitmap.Height)), GraphicsUnit.Pixel);
				}
				Random random = new Random(new RNGCryptoServiceProvider().GetHashCode());
				List<PointGeometry.Vertex> vertices = new List<PointGeometry.Vertex>();
				// Duplicate coordinates are rejected, so the loop keeps drawing until pointCount distinct
				// interior points exist; pointCount must be finite and the shape must have nonzero area
				// or it may never end.
				while (vertices.Count < pointCount)
				{
					OffsetCoordinateFilter candidate = new OffsetCoordinateFilter();
					// Candidates are spread uniformly over the bounding box in slide coordinates,
					// not just inside the shape's outline.
					candidate.OffsetX = (float)(random.NextDouble() * shapes.Width) + shapes.Left;
					candidate.OffsetY = (float)(random.NextDouble() * shapes.Height) + shapes.Top;
					if (vertices.FindIndex(candidate.MatchesOffset) == -1)
					{
						vertices.Add(new PointGeometry.Vertex(candidate.OffsetX, candidate.OffsetY));
					}
				}
				global::System.Drawing.RectangleF rectangleF = new global::System.Drawing.RectangleF(shapes.Left, shapes.Top, shapes.Width, shapes.Height);
				// Corners are added after the random loop, so they skip the duplicate check and
				// make the triangulation cover the whole rectangle.
				vertices.Add(new PointGeometry.Vertex(rectangleF.Left, rectangleF.Top));
				vertices.Add(new PointGeometry.Vertex(rectangleF.Right, rectangleF.Top));
				vertices.Add(new PointGeometry.Vertex(rectangleF.Right, rectangleF.Bottom));
				vertices.Add(new PointGeometry.Vertex(rectangleF.Left, rectangleF.Bottom));
				if (lineNum > 0)
				{
					PointF topLeft = new PointF(rectangleF.Left, rectangleF.Top);
					PointF bottomLeft = new PointF(rectangleF.Left, rectangleF.Bottom);
					PointF topRight = new PointF(rectangleF.Right, rectangleF.Top);
					PointF bottomRight = new PointF(rectangleF.Right, rectangleF.Bottom);
					// For lineNum 2 the step is 1/3, so each side gets points at 1/3 and 2/3 of
					// its length, adding 8 vertices.
					double step = 1.0 / (double)(lineNum + 1);
					for (int lineIndex = 0; lineIndex < lineNum; lineIndex++)
					{
						PointF leftPoint = GeometryHelper.GetPointAlongLine(step * (double)(lineIndex + 1), topLeft, bottomLeft);
						PointF topPoint = GeometryHelper.GetPointAlongLine(step * (double)(lineIndex + 1), topLeft, topRight);
						PointF rightPoint = GeometryHelper.GetPointAlongLine(step * (double)(lineIndex + 1), topRight, bottomRight);
						PointF bottomPoint = GeometryHelper.GetPointAlongLine(step * (double)(lineIndex + 1), bottomLeft, bottomRight);
						vertices.Add(new PointGeometry.Vertex(leftPoint.X, leftPoint.Y));
						vertices.Add(new PointGeometry.Vertex(topPoint.X, topPoint.Y));
						vertices.Add(new PointGeometry.Vertex(rightPoint.X, rightPoint.Y));
						vertices.Add(new PointGeometry.Vertex(bottomPoint.X, bottomPoint.Y));
					}
				}
				// Triangles hold indices into vertices, so the list must not be reordered after
				// this.
				List<PointGeometry.TriangleIndices> triangles = PointGeometry.TriangulatePoints(vertices);
				List<Shape> pieces = new List<Shape>();
				Slide slide = PowerPointHelpers.GetOwningSlide(shapes);
				foreach (PointGeometry.TriangleIndices item in triangles)
				{
					PointF corner1 = new PointF((float)vertices[item.FirstIndex].X, (float)vertices[item.FirstIndex].Y);
					PointF corner2 = new PointF((float)vertices[item.SecondIndex].X, (float)vertices[item.SecondIndex].Y);
					PointF corner3 = new PointF((float)vertices[item.ThirdIndex].X, (float)vertices[item.ThirdIndex].Y);
					List<PointF> points = new List<PointF>
					{
						corner1,
						corner2,
						corner3
					};
					Shape triangle = GeometryHelper.BuildFreeformShape(slide, points);
					// With merging, a fresh copy of the source is selected first and the triangle
					// added, so the intersect leaves only the part of the source inside the
					// triangle; otherwise the bare triangle is used.
					if (minorAutoSelectShape && FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.MergeShapes))
					{
						Shape sourceCopy = PowerPointHelper2.PasteShapeCopy(shapes, true, true, true);
						sourceCopy.Select(MsoTriState.msoTrue);
						triangle.Select(MsoTriState.msoFalse);
						GetInstance().RunCommand(MergeMode.ShapesIntersect);
					}
					else
					{
						triangle.Select(MsoTriState.msoTrue);
					}
					// When no shape is left selected, this triangle yields no piece and is
					// skipped.
					if (!PowerPointHelpers.HasSelectedShapes(null))
					{
						continue;
					}
					// The piece is read back from the selection, because after a merge the
					// selected result replaces the triangle.
					Shape piece = PowerPointHelpers.GetSelectedShapeRange()[1];
					pieces.Add(piece);
					piece.Line.Visible = MsoTriState.msoTrue;
					// Both branches set a white outline; WPS gets it through BackColor, other
					// hosts through ForeColor.
					if (AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS)
					{
						piece.Line.BackColor.RGB = ColorMatcher.ToBgrHex(Color.White);
					}
					else
					{
						piece.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(Color.White);
					}
					// On WPS with merging requested, the fill is hidden and only the outline
					// shows; otherwise styling depends on ApplyShapeStyle.
					if (AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS && minorAutoSelectShape)
					{
						piece.Fill.Visible = MsoTriState.msoFalse;
					}
					else if (ApplyShapeStyle)
					{
						if (piece.Type == MsoShapeType.msoAutoShape || piece.Type == MsoShapeType.msoFreeform)
						{
							try
							{
								PointF center = GetBoundsCenter(points);
								int centerX = Convert.ToInt32(center.X - shapes.Left);
								int centerY = Convert.ToInt32(center.Y - shapes.Top);
								// The 20×20 sample window ends just before the triangle's center
								// and is clamped at 0; a center offset of (50, 30) samples x 30–49
								// and y 10–29, while (10, 5) samples x 0–19 and y 0–19.
								int sampleLeft = ((centerX - 20 <= 0) ? 0 : (centerX - 20));
								int sampleTop = ((centerY - 20 <= 0) ? 0 : (centerY - 20));
								int redSum = 0;
								int redCount = 0;
								int greenSum = 0;
								int greenCount = 0;
								int blueSum = 0;
								int blueCount = 0;
								int firstX = sampleLeft;
								int lastX = sampleLeft + 20 - 1;
								for (int i = firstX; i <= lastX; i++)
								{
									int firstY = sampleTop;
									int lastY = sampleTop + 20 - 1;
									for (int j = firstY; j <= lastY; j++)
									{
										// Pixels past the bitmap's right or bottom edge are
										// skipped, so the three counters always stay equal.
										if (i < bitmap.Width && j < bitmap.Height)
										{
											Color pixel = bitmap.GetPixel(i, j);
											redSum += (int)pixel.R;
											greenSum += (int)pixel.G;
											blueSum += (int)pixel.B;
											redCount++;
											greenCount++;
											blueCount++;
										}
									}
								}
								// Averaging each channel keeps every component within 0–255.
								Color color = Color.FromArgb((int)(Math.Abs((float)redSum / (float)redCount)), (int)(Math.Abs((float)greenSum / (float)greenCount)), (int)(Math.Abs((float)blueSum / (float)blueCount)));
								// Uses the Rec. 601 luma weights; pure white gives 255 and pure
								// black 0.
								int luminance = Convert.ToInt32((double)color.R * 0.299 + (double)color.G * 0.587 + (double)color.B * 0.114);
								// Maps luminance into 0.05–0.95, so darker colors become more
								// transparent: 255 gives 0.05, 0 gives 0.95 and 128 gives about
								// 0.498.
								float transparency = (255f - luminance) / 255f * 0.9f + 0.05f;
								piece.Fill.Visible = MsoTriState.msoTrue;
								piece.Fill.Solid();
								piece.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(color);
								piece.Fill.Transparency = transparency;
							}
							catch (SystemException ex)
							{
								// A failure while styling one piece is logged and the loop moves
								// on to the next triangle.
								XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(62212), ex.Message, true);
							}
						}
					}
				}
				PowerPointHelpers.StartUndoEntry();
				if (pieces.Count > 0)
				{
					// The first Select replaces the current selection and the rest add to it, so
					// the group holds exactly the collected pieces.
					pieces[0].Select(MsoTriState.msoTrue);
					for (int pieceIndex = 1; pieceIndex < pieces.Count; pieceIndex++)
					{
						pieces[pieceIndex].Select(MsoTriState.msoFalse);
					}
					if (!PowerPointHelpers.HasSelectedShapes(null))
					{
						return;
					}
					PowerPointHelpers.GetSelectedShapeRange().Group();
				}
			}
			catch (SystemException)
			{
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnFontPackDownloaded(object sender, AsyncCompletedEventArgs e)
		{
			try
			{
				// Runs as the completion callback of the download started in AddWordArtText; the
				// event arguments are not inspected, and it acts only when the archive file
				// exists.
				string archivePath = PowerPointHelpers.GetInstance().GetCommonDataPath() + StringTable.GetString2(62230);
				if (File.Exists(archivePath))
				{
					string extractFolder = PowerPointHelpers.GetInstance().GetCommonDataPath() + StringTable.GetString2(62284);
					PathHelper.DirectoryCreate(extractFolder);
					// Entry names are decoded with Encoding.Default.
					using (ZipFile zipFile = new ZipFile(archivePath, Encoding.Default))
					{
						string password = StringTable.GetString2(62334);
						zipFile.Password = password;
						foreach (ZipEntry entry in zipFile)
						{
							// Entries whose paths would resolve outside the extraction folder are
							// not written.
							if (IsEntryInsideFolder(extractFolder, entry.FileName))
							{
								entry.ExtractWithPassword(extractFolder, ExtractExistingFileAction.OverwriteSilently, password);
							}
						}
						DirectoryInfo directoryInfo = new DirectoryInfo(extractFolder);
						foreach (FileInfo item in directoryInfo.EnumerateFiles())
						{
							// Only files directly in the extraction folder are checked, by
							// comparing the lowercased extension with a table string.
							if (item.Extension.ToLower() == StringTable.GetString2(62386))
							{
								FontRegistry.InstallFont(item.FullName, item.Name, Path.GetFileNameWithoutExtension(item.FullName));
							}
						}
					}
					try
					{
						// The extracted files are removed once installed; a failure here is
						// ignored and does not block the result message.
						PathHelper.DirectoryDelete(extractFolder, true);
					}
					catch (SystemException)
					{
					}
					FontFamily[] families = FontFamily.Families;
					List<string> familyNames = new List<string>();
					FontFamily[] array = families;
					foreach (FontFamily fontFamily in array)
					{
						familyNames.Add(fontFamily.Name);
					}
					int matchIndex = -1;
					for (int nameIndex = 0; nameIndex < familyNames.Count; nameIndex++)
					{
						string upperName = familyNames[nameIndex].ToUpper();
						// Uses the same name test as AddWordArtText and stops at the first family
						// that passes, which decides which message is shown.
						if ((upperName.Contains(StringTable.GetString2(62398)) || upperName.Contains(StringTable.GetString2(62406)) || upperName.Contains(StringTable.GetString2(62414))) && upperName.Contains(StringTable.GetString2(62422)))
						{
							matchIndex = nameIndex;
							break;
						}
					}
					if (matchIndex == -1)
					{
						MessageDisplay.Show2(StringTable.GetString2(62438), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.btnOk, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon._1_ico, "", false);
					}
					else
					{
						MessageDisplay.Show2(StringTable.GetString2(62530), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.btnOk, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon._1_ico, "", false);
					}
				}
			}
			catch
			{
			}
		}

		private static bool IsEntryInsideFolder(string baseDir, string entryName)
		{
			try
			{
				// Adding a trailing separator keeps a sibling such as "C:\Data\Fonts2" from
				// passing the prefix test for "C:\Data\Fonts".
				string root = Path.GetFullPath(baseDir);
				if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
				{
					root += Path.DirectorySeparatorChar;
				}
				string target = Path.GetFullPath(Path.Combine(root, entryName));
				// For base "C:\Data\Fonts", entry "a.ttf" resolves to "C:\Data\Fonts\a.ttf" and
				// passes, while "..\a.ttf" resolves to "C:\Data\a.ttf" and fails; the comparison
				// ignores case.
				return target.StartsWith(root, StringComparison.OrdinalIgnoreCase);
			}
			catch (SystemException)
			{
				// Names that make path resolution throw are treated as outside the folder, so
				// those entries are skipped.
				return false;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void AddWordArtText(string text, PointF pt, string fontName)
		{
			try
			{
				string fontToUse = fontName;
				bool fontInstalled = false;
				// Only a requested name containing the table substring is checked for an exact
				// installed match; any other name always goes to the search below.
				if (fontName.ToUpper().Contains(StringTable.GetString2(62422)))
				{
					fontToUse = fontName;
					FontFamily[] families = FontFamily.Families;
					List<string> installedNames = new List<string>();
					FontFamily[] installedFamilies = families;
					foreach (FontFamily fontFamily in installedFamilies)
					{
						installedNames.Add(fontFamily.Name);
					}
					fontInstalled = installedNames.IndexOf(fontToUse) != -1;
				}
				if (!fontInstalled)
				{
					FontFamily[] families2 = FontFamily.Families;
					List<string> familyNames = new List<string>();
					FontFamily[] allFamilies = families2;
					foreach (FontFamily fontFamily2 in allFamilies)
					{
						familyNames.Add(fontFamily2.Name);
					}
					int matchIndex = -1;
					for (int nameIndex = 0; nameIndex < familyNames.Count; nameIndex++)
					{
						string upperName = familyNames[nameIndex].ToUpper();
						if ((upperName.Contains(StringTable.GetString2(62398)) || upperName.Contains(StringTable.GetString2(62406)) || upperName.Contains(StringTable.GetString2(62414))) && upperName.Contains(StringTable.GetString2(62422)))
						{
							matchIndex = nameIndex;
							break;
						}
					}
					// The extraction folder is deleted before either branch, ignoring errors.
					string fontFolder = PowerPointHelpers.GetInstance().GetCommonDataPath() + StringTable.GetString2(62284);
					try
					{
						PathHelper.DirectoryDelete(fontFolder, true);
					}
					catch
					{
					}
					// With no suitable font installed, the method starts a download, shows a
					// message and returns without adding text.
					if (matchIndex == -1)
					{
						string webPath = UpdateService2.GetInstance().GetBasePath() + StringTable.GetString2(62574);
						fontFolder = PowerPointHelpers.GetInstance().GetCommonDataPath() + StringTable.GetString2(62642);
						PathHelper.DirectoryCreate(fontFolder);
						// Any old archive is deleted first, so the handler's existence check
						// reflects the new download.
						string path = PowerPointHelpers.GetInstance().GetCommonDataPath() + StringTable.GetString2(62230);
						try
						{
							if (File.Exists(path))
							{
								File.Delete(path);
							}
						}
						catch
						{
						}
						UpdateService2.GetInstance().RequestDownload(UpdateService2.DownloadMode.Custom, ref path, this.OnFontPackDownloaded, webPath);
						MessageDisplay.Show2(StringTable.GetString2(62676), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.btnOk, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon._1_ico, "", false);
						return;
					}
					// The first installed family that passes the name test replaces the requested
					// font.
					fontToUse = familyNames[matchIndex];
				}
				Microsoft.Office.Interop.Word.Application application = PowerPointHelpers.GetWordApp();
				Microsoft.Office.Interop.Word.Documents documents = application.Documents;
				Microsoft.Office.Interop.Word.Document document = documents.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
				Microsoft.Office.Interop.Word.Shapes shapes = document.Shapes;
				// The text effect is created at size 90, neither bold nor italic, at the
				// document's origin.
				Microsoft.Office.Interop.Word.Shape shape = shapes.AddTextEffect(MsoPresetTextEffect.msoTextEffect1, text, fontToUse, 90f, MsoTriState.msoFalse, MsoTriState.msoFalse, 0f, 0f, Type.Missing);
				shape.Select(Type.Missing);
				application.Selection.Copy();
				Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
				// The shape count before pasting marks where the pasted shapes begin, at count +
				// 1.
				int count = slide.Shapes.Count;
				ShapeRange shapeRange = slide.Shapes.PasteSpecial(PpPasteDataType.ppPasteMetafilePicture, MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse);
				// Marking the document saved lets Close discard it without a save prompt.
				document.Saved = true;
				((Microsoft.Office.Interop.Word._Document)document).Close(Type.Missing, Type.Missing, Type.Missing);
				// Ungrouping turns the pasted metafile picture into editable shapes.
				shapeRange[1].Ungroup();
				try
				{
					shapeRange.Select(MsoTriState.msoTrue);
				}
				finally
				{
					// This block runs even when Select throws, and it takes the slide's last shape
					// as the newest result.
					Shape shape2 = slide.Shapes[slide.Shapes.Count];
					MoveShapeCenterTo(shape2, pt);
					global::Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange2 = slide.Shapes[slide.Shapes.Count].Ungroup();
					if (shapeRange2.Count > 1)
					{
						// Three table strings are removed from the text before it is used to count
						// shapes.
						text = text.Replace(StringTable.GetString2(55938), "");
						text = text.Replace(StringTable.GetString2(62736), "");
						text = text.Replace(StringTable.GetString2(58632), "");
						int deleteCount = text.Length + 2;
						int index = 0;
						// Post-increment makes this loop run exactly deleteCount times; for text "AB"
						// with no removed characters, deleteCount is 4, so four shapes starting just past
						// the pre-paste count are deleted.
						while (index++ < deleteCount)
						{
							// Each Delete shifts later shapes down, so the same index removes
							// successive shapes.
							slide.Shapes[count + 1].Delete();
						}
						// The shapes left from count + 1 onward are selected together and all
						// given the same fill and line colors.
						int firstShapeIndex = count + 1;
						slide.Shapes[firstShapeIndex].Select(MsoTriState.msoTrue);
						slide.Shapes[firstShapeIndex].Fill.Visible = MsoTriState.msoTrue;
						slide.Shapes[firstShapeIndex].Fill.ForeColor.RGB = 15773696;
						slide.Shapes[firstShapeIndex].Line.ForeColor.RGB = 16777215;
						for (index = firstShapeIndex; index <= slide.Shapes.Count; index++)
						{
							slide.Shapes[index].Select(MsoTriState.msoFalse);
							slide.Shapes[index].Fill.Visible = MsoTriState.msoTrue;
							slide.Shapes[index].Fill.ForeColor.RGB = 15773696;
							slide.Shapes[index].Line.ForeColor.RGB = 16777215;
						}
					}
				}
			}
			catch (SystemException)
			{
			}
		}
}
}
