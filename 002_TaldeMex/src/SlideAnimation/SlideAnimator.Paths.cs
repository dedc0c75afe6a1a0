/*
 * Turns PowerPoint shapes into path strings and provides small stream, file and image helpers.
 * ReadEmbeddedPath copies a shape to the clipboard, opens a zip package from one clipboard format,
 * walks XML path elements while appending command tokens and scaled coordinates, then mirrors and
 * rotates the result with MotionPathEditor to match the shape's flips and rotation.
 * GetFreeformPath admits only freeform shapes to ReadEmbeddedPath. GetLinePath and
 * GetRectanglePath build their strings from shape geometry, with GetLinePath taking its endpoints
 * from GetLineEndpoints. The clipboard is shared state: ReadEmbeddedPath clears it before copying
 * and again after parsing or on errors, and PasteAsPicture pastes back the shape it has just
 * copied.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using ActivityLogging;
using Dialogs3;
using Ionic.Zip;
using Layout;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using MotionPathEditing;
using PowerPointClipboard;
using PowerPointTools2;
using SyvoMex;
using Resources3;
using Services2;

namespace SlideAnimation
{
	internal partial class SlideAnimator
	{
		/// <summary>
		/// Runs up to five attempts. Any exception that reaches the outer catch, including one
		/// rethrown from the zip stage, makes it wait 10 ms, pump the message queue and try again.
		/// Failures inside the XML walk return S_FAILED at once without a retry. With
		/// relativeToSlide true, each coordinate becomes a fraction of the slide size; otherwise it
		/// stays in the units left after scaling and dividing by 12700.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public HRESULT ReadEmbeddedPath(ref Microsoft.Office.Interop.PowerPoint.Shape shape, out string path, bool relativeToSlide = true, bool showMessages = true, float inset = 0f)
		{
			path = "";
			int attempt = 0;
			// The post-increment compares 0 through 4 against 5, so the body runs five times
			// before the method falls through to S_FAILED.
			while (attempt++ < 5)
			{
				try
				{
					// Clearing first means the data read below can only come from this copy and
					// not from earlier clipboard content.
					PowerPointHelper2.ClearClipboard();
					PowerPointHelper2.CopyShape(shape);
					IDataObject dataObj = new DataObject();
					PowerPointHelper2.GetClipboardDataObject(ref dataObj);
					dataObj.GetFormats();
					string format = StringTable.GetString2(62772);
					// If the format is absent or is not a MemoryStream, `as` yields null and Seek
					// throws, which the outer catch turns into a retry.
					MemoryStream memoryStream = dataObj.GetData(format) as MemoryStream;
					memoryStream.Seek(0L, SeekOrigin.Begin);
					memoryStream.Flush();
					MotionPathEditor horizontalEditor;
					MotionPathEditor verticalEditor;
					MotionPathEditor rotationEditor;
					try
					{
						// Exceptions from reading the zip, extracting the entry or loading the XML
						// reach the catch below, which logs, clears the clipboard and rethrows
						// into the retry loop.
						ZipFile zipFile = ZipFile.Read(memoryStream);
						if (zipFile == null)
						{
							return HRESULT.S_FAILED;
						}
						ZipEntry zipEntry = zipFile[ShapeLibrary.GetInstance().DataShapePath];
						if (zipEntry == null || zipEntry.IsDirectory)
						{
							return HRESULT.S_FAILED;
						}
						MemoryStream memoryStream2 = new MemoryStream();
						zipEntry.Extract(memoryStream2);
						memoryStream2.Seek(0L, SeekOrigin.Begin);
						XmlDocument xmlDocument = new XmlDocument();
						// A null resolver stops the loader from fetching external DTDs or entities
						// named in the document.
						xmlDocument.XmlResolver = null;
						xmlDocument.Load(memoryStream2);
						try
						{
							string xpath = StringTable.GetString2(75106);
							XmlNode xmlNode;
							ShapeLibrary.FindNodeByName(xmlDocument, xpath, out xmlNode);
							string xpath2 = StringTable.GetString2(75122);
							XmlNode xmlNode2;
							ShapeLibrary.FindNodeByName(xmlDocument, xpath2, out xmlNode2);
							// Both extents stay 0 when the extent element is missing, which keeps
							// the scale at 1 for every path.
							int extentX = 0;
							int extentY = 0;
							if (xmlNode != null)
							{
								foreach (XmlNode xmlNode3 in xmlNode.ChildNodes)
								{
									if (xmlNode3.Name == StringTable.GetString2(75146))
									{
										XmlElement xmlElement = xmlNode3 as XmlElement;
										extentX = Convert.ToInt32(xmlElement.GetAttribute(StringTable.GetString2(75160)));
										extentY = Convert.ToInt32(xmlElement.GetAttribute(StringTable.GetString2(75168)));
									}
								}
							}
							if (xmlNode2 != null)
							{
								foreach (XmlNode xmlNode4 in xmlNode2.ChildNodes)
								{
									if (xmlNode4.Name != StringTable.GetString2(75176))
									{
										continue;
									}
									foreach (XmlNode pathNode in xmlNode4.ChildNodes)
									{
										float scaleX = 1f;
										float scaleY = 1f;
										if (extentX != 0 && extentY != 0)
										{
											// Each scale is the extent divided by the path's own
											// size attribute. For example, an extent of 200 and an
											// attribute of 100 give a scale of 2, which doubles
											// every coordinate. A non-numeric attribute throws and
											// is caught below.
											scaleX = (float)((double)extentX / Convert.ToDouble(((XmlElement)pathNode).GetAttribute(StringTable.GetString2(75198))));
											scaleY = (float)((double)extentY / Convert.ToDouble(((XmlElement)pathNode).GetAttribute(StringTable.GetString2(53528))));
										}
										XmlNodeList childNodes = pathNode.ChildNodes;
										string command = "";
										List<KeyValuePair<float, float>> points = new System.Collections.Generic.List<KeyValuePair<float, float>>();
										// xmlNode5 holds the first child point of the most recent
										// element matching entry 75204, and xmlNode6 holds the
										// last point written. Both are reset by the closing
										// branch.
										XmlNode xmlNode5 = null;
										XmlNode xmlNode6 = null;
										foreach (XmlNode xmlNode7 in childNodes)
										{
											string name = xmlNode7.Name;
											if (name == StringTable.GetString2(75204))
											{
												// When an earlier remembered point exists and the
												// attribute comparison finds a difference, that
												// point is written again after token 69100 and
												// followed by token 69124, before the new element's
												// own command.
												if (xmlNode7 != childNodes[0] && xmlNode5 != null)
												{
													XmlNode xmlNode8 = xmlNode7.ChildNodes[0];
													if (((XmlElement)xmlNode8).GetAttribute(StringTable.GetString2(75286)) != ((XmlElement)xmlNode5).GetAttribute(StringTable.GetString2(75286)) || ((XmlElement)xmlNode8).GetAttribute(StringTable.GetString2(75286)) != ((XmlElement)xmlNode5).GetAttribute(StringTable.GetString2(75292)))
													{
														path = path + StringTable.GetString2(69100);
														XmlElement xmlElement2 = xmlNode5 as XmlElement;
														// The slide size is fetched for each point, and both
														// divisors are 1 when relativeToSlide is false.
														// Trace: attribute 1270000 with scale 1 gives
														// 1270000 / 12700 = 100, and 100 / 960 on a 960-wide
														// slide gives about 0.104.
														SizeF sizeF = PowerPointHelpers.GetSlideSize();
														float divisorX = relativeToSlide ? sizeF.Width : 1f;
														float divisorY = relativeToSlide ? sizeF.Height : 1f;
														KeyValuePair<float, float> keyValuePair = new KeyValuePair<float, float>(Convert.ToSingle(xmlElement2.GetAttribute(StringTable.GetString2(75286))) * scaleX / 12700f / divisorX, Convert.ToSingle(xmlElement2.GetAttribute(StringTable.GetString2(75292))) * scaleY / 12700f / divisorY);
														points.Add(keyValuePair);
														// The invariant culture keeps '.' as the decimal
														// mark under any user locale. Each number is
														// followed by separator entry 55938, including the
														// last one.
														path = path + keyValuePair.Key.ToString(System.Globalization.CultureInfo.InvariantCulture) + StringTable.GetString2(55938);
														path = path + keyValuePair.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) + StringTable.GetString2(55938);
														path = path + StringTable.GetString2(69124);
													}
												}
												if (xmlNode7.ChildNodes.Count > 0)
												{
													xmlNode5 = xmlNode7.ChildNodes[0];
												}
												// The command persists across iterations, so a child
												// element matching no branch reuses the previous
												// command token.
												command = StringTable.GetString2(56878);
											}
											else if (name == StringTable.GetString2(75224))
											{
												command = StringTable.GetString2(69100);
											}
											else if (name == StringTable.GetString2(75240))
											{
												command = StringTable.GetString2(69108);
											}
											else if (name == StringTable.GetString2(75268))
											{
												// This closing element repeats the start point only
												// when both the last written point and the segment
												// start are known and differ. Otherwise the point
												// points is cleared and only the close token is
												// written.
												if (xmlNode6 != null && xmlNode5 != null && (((XmlElement)xmlNode6).GetAttribute(StringTable.GetString2(75286)) != ((XmlElement)xmlNode5).GetAttribute(StringTable.GetString2(75286)) || ((XmlElement)xmlNode6).GetAttribute(StringTable.GetString2(75286)) != ((XmlElement)xmlNode5).GetAttribute(StringTable.GetString2(75292))))
												{
													path = path + StringTable.GetString2(69100);
													XmlElement xmlElement3 = xmlNode5 as XmlElement;
													SizeF sizeF2 = PowerPointHelpers.GetSlideSize();
													float divisorX = relativeToSlide ? sizeF2.Width : 1f;
													float divisorY = relativeToSlide ? sizeF2.Height : 1f;
													KeyValuePair<float, float> keyValuePair2 = new KeyValuePair<float, float>(Convert.ToSingle(xmlElement3.GetAttribute(StringTable.GetString2(75286))) * scaleX / 12700f / divisorX, Convert.ToSingle(xmlElement3.GetAttribute(StringTable.GetString2(75292))) * scaleY / 12700f / divisorY);
													points.Add(keyValuePair2);
													path = path + keyValuePair2.Key.ToString(System.Globalization.CultureInfo.InvariantCulture) + StringTable.GetString2(55938);
													path = path + keyValuePair2.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) + StringTable.GetString2(55938);
													command = StringTable.GetString2(69124);
													xmlNode5 = null;
													xmlNode6 = null;
												}
												else
												{
													command = StringTable.GetString2(69124);
													xmlNode5 = null;
													xmlNode6 = null;
													points.Clear();
												}
											}
											// The command is appended once for every child
											// element, before that element's points, even when the
											// element has no points.
											path = path + command;
											foreach (XmlNode pointNode in xmlNode7.ChildNodes)
											{
												XmlElement xmlElement4 = pointNode as XmlElement;
												SizeF sizeF3 = PowerPointHelpers.GetSlideSize();
												float divisorX = relativeToSlide ? sizeF3.Width : 1f;
												float divisorY = relativeToSlide ? sizeF3.Height : 1f;
												KeyValuePair<float, float> keyValuePair3 = new KeyValuePair<float, float>(Convert.ToSingle(xmlElement4.GetAttribute(StringTable.GetString2(75286))) * scaleX / 12700f / divisorX, Convert.ToSingle(xmlElement4.GetAttribute(StringTable.GetString2(75292))) * scaleY / 12700f / divisorY);
												points.Add(keyValuePair3);
												path = path + keyValuePair3.Key.ToString(System.Globalization.CultureInfo.InvariantCulture) + StringTable.GetString2(55938);
												path = path + keyValuePair3.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) + StringTable.GetString2(55938);
												// Every written point updates xmlNode6, which the
												// closing branch compares against the remembered
												// start point.
												xmlNode6 = pointNode;
											}
										}
									}
								}
							}
						}
						catch (Exception ex)
						{
							// Cast, attribute or indexing errors during the walk end here. The
							// method logs the error and returns S_FAILED without retrying.
							PowerPointHelper2.ClearClipboard();
							XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(75298), ex.Message, true);
							return HRESULT.S_FAILED;
						}
					}
					catch (Exception ex2)
					{
						XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(75298), ex2.Message, true);
						PowerPointHelper2.ClearClipboard();
						throw;
					}
					PowerPointHelper2.ClearClipboard();
					// Mirroring runs horizontally first, then vertically, and rotation is applied
					// last to the already mirrored path. An empty path skips all three steps and
					// still returns S_OK.
					if (path != "")
					{
						if (shape.HorizontalFlip == MsoTriState.msoTrue)
						{
							horizontalEditor = new MotionPathEditor(path);
							path = horizontalEditor.MirrorPath(true);
						}
						if (shape.VerticalFlip == MsoTriState.msoTrue)
						{
							verticalEditor = new MotionPathEditor(path);
							path = verticalEditor.MirrorPath(false);
						}
						if (shape.Rotation != 0f)
						{
							rotationEditor = new MotionPathEditor(path);
							path = rotationEditor.RotatePath(shape.Rotation);
						}
					}
					return HRESULT.S_OK;
				}
				catch
				{
					Thread.Sleep(10);
					System.Windows.Forms.Application.DoEvents();
				}
			}
			return HRESULT.S_FAILED;
		}

		/// <summary>
		/// Only shapes whose AutoShapeType is msoShapeNotPrimitive are passed to ReadEmbeddedPath.
		/// Any other shape leaves path empty, shows an optional warning and returns S_FAILED.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public HRESULT GetFreeformPath(ref Microsoft.Office.Interop.PowerPoint.Shape shape, out string path, bool relativeToSlide = true, bool showMessages = true, float inset = 0f)
		{
			path = "";
			if (shape.AutoShapeType != MsoAutoShapeType.msoShapeNotPrimitive)
			{
				if (showMessages)
				{
					MessageDisplay.Show2(StringTable.GetString2(75312), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
				}
				return HRESULT.S_FAILED;
			}
			return this.ReadEmbeddedPath(ref shape, out path, relativeToSlide, showMessages, inset);
		}

		/// <summary>
		/// Rotates the four corners of the shape's bounding box about its centre by shape.Rotation,
		/// then picks a diagonal based on the flip flags. The angle is whatever
		/// GeometryHelper.GetAngleDegrees returns for start to end. The method always returns S_OK.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public HRESULT GetLineEndpoints(Microsoft.Office.Interop.PowerPoint.Shape shape, out PointF startPoint, out PointF endPoint, out float angle)
		{
			float left = shape.Left;
			float top = shape.Top;
			float right = left + shape.Width;
			float bottom = top + shape.Height;
			PointF leftTop = new PointF(left, top);
			PointF rightTop = new PointF(right, top);
			PointF leftBottom = new PointF(left, bottom);
			PointF rightBottom = new PointF(right, bottom);
			PointF center = new PointF(left + shape.Width / 2f, top + shape.Height / 2f);
			leftTop = GeometryHelper.RotatePoint(center, leftTop, shape.Rotation);
			rightTop = GeometryHelper.RotatePoint(center, rightTop, shape.Rotation);
			leftBottom = GeometryHelper.RotatePoint(center, leftBottom, shape.Rotation);
			rightBottom = GeometryHelper.RotatePoint(center, rightBottom, shape.Rotation);
			PointF start;
			PointF end;
			// With no flip the line runs top-left to bottom-right. A horizontal flip gives
			// top-right to bottom-left, a vertical flip gives bottom-left to top-right, and both
			// flips give bottom-right to top-left. For example, an unrotated, unflipped line at
			// (10,20) with size 100 x 50 gives start (10,20) and end (110,70).
			if (shape.HorizontalFlip == MsoTriState.msoTrue)
			{
				if (shape.VerticalFlip == MsoTriState.msoTrue)
				{
					start = rightBottom;
					end = leftTop;
				}
				else
				{
					start = rightTop;
					end = leftBottom;
				}
			}
			else if (shape.VerticalFlip == MsoTriState.msoTrue)
			{
				start = leftBottom;
				end = rightTop;
			}
			else
			{
				start = leftTop;
				end = rightBottom;
			}
			startPoint = start;
			endPoint = end;
			angle = (float)GeometryHelper.GetAngleDegrees(startPoint, endPoint);
			return HRESULT.S_OK;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public HRESULT GetLinePath(Microsoft.Office.Interop.PowerPoint.Shape shape, out string path, bool relativeToSlide = true, bool showMessages = true, float inset = 0f)
		{
			path = "";
			// Only shapes of type msoLine are accepted. Any other shape leaves path empty and
			// returns S_FAILED.
			if (shape.Type != MsoShapeType.msoLine)
			{
				if (showMessages)
				{
					MessageDisplay.Show2(StringTable.GetString2(75340), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
				}
				return HRESULT.S_FAILED;
			}
			PointF start;
			PointF end;
			float angle;
			this.GetLineEndpoints(shape, out start, out end, out angle);
			// In relative mode the start moves to the origin. The end takes the unrotated width
			// and height, with signs taken from the rotated endpoints, and is then divided by the
			// slide size. Example: width 96, height 54, end below and right of the start, on a 960
			// x 540 slide, gives an end of (0.1, 0.1). Without relative mode the absolute rotated
			// slide coordinates are kept.
			if (relativeToSlide)
			{
				if (start.Y < end.Y)
				{
					if (start.X > end.X)
					{
						end.X = -shape.Width;
						end.Y = shape.Height;
					}
					else
					{
						end.X = shape.Width;
						end.Y = shape.Height;
					}
				}
				else if (start.X > end.X)
				{
					end.X = -shape.Width;
					end.Y = -shape.Height;
				}
				else
				{
					end.X = shape.Width;
					end.Y = -shape.Height;
				}
				start.X = 0f;
				start.Y = 0f;
				SizeF sizeF = PowerPointHelpers.GetSlideSize();
				end.X /= sizeF.Width;
				end.Y /= sizeF.Height;
			}
			// Format entry 68862 receives start X, start Y, end X and end Y in that order,
			// formatted with the invariant culture.
			path = string.Format(System.Globalization.CultureInfo.InvariantCulture, StringTable.GetString2(68862), new object[]
			{
				start.X,
				start.Y,
				end.X,
				end.Y
			});
			// The inset changes the shape only after the path string is built, so it does not
			// affect the path. LockAspectRatio is read before the size changes and written back
			// afterwards.
			if (inset != 0f)
			{
				MsoTriState lockAspectRatio = shape.LockAspectRatio;
				shape.Left += inset;
				shape.Top += inset;
				shape.Width -= inset;
				shape.Height -= inset;
				shape.LockAspectRatio = lockAspectRatio;
			}
			return HRESULT.S_OK;
		}

		/// <summary>
		/// Builds a four-corner path from the origin: (0,0), (w,0), (w,h), (0,h), passed to format
		/// entry 75368. For example, a 480 x 270 shape on a 960 x 540 slide gives w = h = 0.5 in
		/// relative mode. Shape position is ignored, and a nonzero rotation is applied through
		/// MotionPathEditor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public HRESULT GetRectanglePath(Microsoft.Office.Interop.PowerPoint.Shape shape, out string path, bool relativeToSlide = true)
		{
			float left = 0f;
			float top = 0f;
			float width = shape.Width;
			float height = shape.Height;
			if (relativeToSlide)
			{
				SizeF sizeF = PowerPointHelpers.GetSlideSize();
				width /= sizeF.Width;
				height /= sizeF.Height;
			}
			path = string.Format(System.Globalization.CultureInfo.InvariantCulture, StringTable.GetString2(75368), new object[]
			{
				left,
				top,
				width,
				top,
				width,
				height,
				left,
				height
			});
			if (path != "" && shape.Rotation != 0f)
			{
				MotionPathEditor motionPathEditor = new MotionPathEditor(path);
				path = motionPathEditor.RotatePath(shape.Rotation);
			}
			return HRESULT.S_OK;
		}

		/// <summary>
		/// Copies the source and pastes it as an enhanced metafile, then ungroups the result. From
		/// the last shape on the slide it keeps a single picture that takes the source's box. The
		/// finally block runs even if Select throws, but that exception still propagates after
		/// picture is set.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public HRESULT PasteAsPicture(Microsoft.Office.Interop.PowerPoint.Slide slide, Microsoft.Office.Interop.PowerPoint.Shape source, out Microsoft.Office.Interop.PowerPoint.Shape picture)
		{
			picture = null;
			PowerPointHelper2.CopyShape(source);
			Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = slide.Shapes.PasteSpecial(PpPasteDataType.ppPasteEnhancedMetafile, MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse);
			// The pasted shape is hidden and placed over the source before ungrouping.
			shapeRange[1].Visible = MsoTriState.msoFalse;
			shapeRange[1].Left = source.Left;
			shapeRange[1].Top = source.Top;
			shapeRange[1].Width = source.Width;
			shapeRange[1].Height = source.Height;
			shapeRange = shapeRange[1].Ungroup();
			try
			{
				shapeRange.Select(MsoTriState.msoTrue);
			}
			finally
			{
				Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange2 = slide.Shapes[slide.Shapes.Count].Ungroup();
				if (shapeRange2.Count > 1)
				{
					// Deletes indexes 1 through Count-1 and keeps only the last shape. That shape
					// is then taken as the last shape on the slide.
					for (int i = 1; i < shapeRange2.Count; i++)
					{
						shapeRange2[i].Delete();
					}
				}
				picture = slide.Shapes[slide.Shapes.Count];
				picture.Visible = MsoTriState.msoTrue;
				PowerPointHelpers.SetShapeTag(picture, StringTable.GetString2(75474), StringTable.GetString2(57888));
				picture.Left = source.Left;
				picture.Top = source.Top;
				picture.Width = source.Width;
				picture.Height = source.Height;
				// Office colour values are stored as blue-green-red, so 255 sets the line to pure
				// red.
				picture.Line.ForeColor.RGB = 255;
			}
			return HRESULT.S_OK;
		}

		/// <summary>
		/// Rewinds the input before copying, so the input must be seekable. Copies in 32 KB chunks
		/// until Read returns 0 and does not rewind the output.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CopyStream(Stream input, Stream output)
		{
			byte[] buffer = new byte[32768];
			input.Seek(0L, SeekOrigin.Begin);
			int count;
			while ((count = input.Read(buffer, 0, buffer.Length)) > 0)
			{
				output.Write(buffer, 0, count);
			}
		}

		/// <summary>
		/// FileMode.Create overwrites an existing file, and the using block closes it after the
		/// flush.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SaveStreamToFile(Stream input, string fileName)
		{
			using (Stream stream = new System.IO.FileStream(fileName, FileMode.Create))
			{
				SlideAnimator.CopyStream(input, stream);
				stream.Flush();
			}
		}

		/// <summary>
		/// Overwrites the file and appends a line terminator after the content.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteTextFile(string content, string fileName)
		{
			using (StreamWriter streamWriter = new System.IO.StreamWriter(fileName))
			{
				streamWriter.WriteLine(content);
			}
		}

		/// <summary>
		/// Adds the separator only when it is missing. For example, "dir" and "a.txt" become "dir"
		/// + separator + "a.txt". An empty directory string makes the indexing throw.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string CombinePath(string directory, string fileName)
		{
			string directoryPath = directory;
			if (directoryPath[directoryPath.Length - 1] != Path.DirectorySeparatorChar)
			{
				directoryPath += Path.DirectorySeparatorChar;
			}
			return directoryPath + fileName;
		}

		/// <summary>
		/// Returns "" for a null image. Otherwise it encodes the image as PNG in memory and returns
		/// the Base64 text of those bytes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ImageToBase64(Image image)
		{
			if (image == null)
			{
				return "";
			}
			MemoryStream memoryStream = new System.IO.MemoryStream();
			image.Save(memoryStream, ImageFormat.Png);
			byte[] pngBytes = memoryStream.ToArray();
			memoryStream.Close();
			memoryStream.Dispose();
			return Convert.ToBase64String(pngBytes);
		}

		/// <summary>
		/// Returns "" when the file does not exist. The using block releases the file lock that
		/// Image.FromFile holds until disposal.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ImageFileToBase64(string fileName)
		{
			if (!File.Exists(fileName))
			{
				return "";
			}
			string result = "";
			using (Image image = Image.FromFile(fileName))
			{
				result = SlideAnimator.ImageToBase64(image);
				image.Dispose();
			}
			return result;
		}

		/// <summary>
		/// Recursively copies all files, overwriting existing ones, and then all subdirectories. A
		/// missing source returns silently, and a missing target is created.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CopyDirectory(string sourceDirectory, string targetDirectory)
		{
			DirectoryInfo directoryInfo = new System.IO.DirectoryInfo(sourceDirectory);
			DirectoryInfo directoryInfo2 = new System.IO.DirectoryInfo(targetDirectory);
			// A target whose full path begins with the source path, compared case-insensitively,
			// would place copies inside the tree being read. The method shows a warning and stops
			// instead.
			if (directoryInfo2.FullName.StartsWith(directoryInfo.FullName, StringComparison.CurrentCultureIgnoreCase))
			{
				MessageDisplay.Show2(StringTable.GetString2(75500), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
				return;
			}
			if (!directoryInfo.Exists)
			{
				return;
			}
			if (!directoryInfo2.Exists)
			{
				directoryInfo2.Create();
			}
			FileInfo[] files = directoryInfo.GetFiles();
			for (int i = 0; i < files.Length; i++)
			{
				File.Copy(files[i].FullName, directoryInfo2.FullName + StringTable.GetString2(64546) + files[i].Name, true);
			}
			DirectoryInfo[] directories = directoryInfo.GetDirectories();
			for (int j = 0; j < directories.Length; j++)
			{
				// Each recursive call repeats the prefix check and the existence checks for its
				// own subdirectory pair.
				SlideAnimator.CopyDirectory(directories[j].FullName, directoryInfo2.FullName + StringTable.GetString2(64546) + directories[j].Name);
			}
		}
	}
}
