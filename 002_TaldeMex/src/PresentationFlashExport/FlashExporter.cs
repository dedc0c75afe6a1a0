using App.Animation.Shared;
using ApiClient;
using ColorParsing;
using Conversion;
using Downloads2;
using FormatCopying;
using ImageProcessing;
using Ionic.Zip;
using Layout;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Newtonsoft.Json;
using TaldeMex.PAHelperTool.download_helper;
using TaldeMex.PocketUIDlgs.PocketFlash;
using PowerPointAnimation2;
using PowerPointClipboard;
using PowerPointTools2;
using SyvoMex;
using RemoteConfig;
using Resources3;
using ShapeArrangement;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using UpdateService;
using Application = System.Windows.Forms.Application;
using DataObject = System.Windows.Forms.DataObject;
using IDataObject = System.Windows.Forms.IDataObject;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace PresentationFlashExport
{
	/// <summary>
	/// All members are static. The only state shared between calls is the import progress pair,
	/// which ImportFlashFile sets on entry and clears again before it returns.
	/// </summary>
	internal class FlashExporter
	{
		/// <summary>
		/// Receives a percentage. BuildAnimationSource and ApplyMediaToPresentation report rising
		/// values that end with 100. ImportFlashFile rescales its two phases into one overall range
		/// through OnImportProgress.
		/// </summary>
		public delegate void ProgressCallback(int value);

		/// <summary>
		/// Cast value compared against shape.Type in ReplaceWithPicture, where a match is handled
		/// the same way as a linked or embedded picture.
		/// </summary>
		private const MsoShapeType GraphicShapeType = (MsoShapeType)28;

		/// <summary>
		/// Password read from the string table. ExportFlashPackage sets it on the package zip and
		/// ImportFlashFile opens the package with the same value, so the two must agree.
		/// </summary>
		private static string packagePassword = StringTable.GetString2(62334);

		/// <summary>
		/// Caller's callback for the import in progress. ImportFlashFile sets it on entry and nulls
		/// it before returning, and OnImportProgress forwards to it.
		/// </summary>
		private static ProgressCallback importProgress = null;

		/// <summary>
		/// Marks which import phase is reporting: 1 while the source is built and 2 while media is
		/// applied. OnImportProgress maps each phase into its own slice of the overall percentage.
		/// </summary>
		private static int importStage = 0;

		/// <summary>
		/// Returns the temp path joined with a string-table folder name, after asking PathHelper to
		/// create the folder, so every caller can write into it straight away. Thumbnails, the
		/// export copy, extracted packages, effect images and the random picture cache are all kept
		/// here.
		/// </summary>
		internal static string GetTempWorkFolder()
		{
			string folder = Path.GetTempPath() + StringTable.GetString2(195976);
			PathHelper.DirectoryCreate(folder);
			return folder;
		}

		/// <summary>
		/// Builds the source in two passes. The first turns every slide into a one-slide style and
		/// merges styles that share an Id, reporting 0–90%. The second runs picture grouping,
		/// optional even text splitting and naming on each merged style, reporting 90–100%. With
		/// readTags false, stored tags are ignored and everything is detected from the shapes. With
		/// createThumbnails false, the slide image export is skipped, as import does.
		/// </summary>
		public static FlashAnimationSource BuildAnimationSource(Presentation presentation, ProgressCallback progress = null, bool readTags = true, bool createThumbnails = true)
		{
			FlashAnimationSource flashAnimationSource = new FlashAnimationSource();
			flashAnimationSource.Presentation = presentation;
			// The presentation-level tag holds the label that ApplyAnimationTags writes back.
			if (readTags && PowerPointHelpers.PresentationHasTag(presentation, StringTable.GetString2(196010)))
			{
				flashAnimationSource.SetLabel(PowerPointHelpers.GetPresentationTagValue(presentation, StringTable.GetString2(196010)));
			}
			// Read once up front, because it copies every slide through the clipboard. The same
			// map is reused for every style in the second pass.
			Dictionary<string, Dictionary<string, List<string>>> slideImages = GetSlideImageMap(presentation);
			flashAnimationSource.SlideSize = new SizeF(presentation.PageSetup.SlideWidth, presentation.PageSetup.SlideHeight);
			int total = presentation.Slides.Count;
			int done = 0;
			Dictionary<string, FlashAnimationStyle> stylesById = new Dictionary<string, FlashAnimationStyle>();
			foreach (Slide slide in presentation.Slides)
			{
				if (progress != null)
				{
					// Done before the slide is processed, so it reads 0 on the first slide. total is
					// the slide count, and the loop body never runs when that is zero.
					int percent = done * 90 / total;
					progress(percent);
				}
				FlashAnimationStyle flashAnimationStyle = CreateStyleFromSlide(slide, readTags, createThumbnails);
				if (flashAnimationStyle != null)
				{
					// Each new style gets a fresh GUID, so a match here comes from the tag values.
					// Slides of a matching style are appended to the first style stored under that
					// Id. The later style object itself is dropped.
					if (stylesById.ContainsKey(flashAnimationStyle.Id))
					{
						stylesById[flashAnimationStyle.Id].Slides.AddRange(flashAnimationStyle.Slides);
					}
					else
					{
						stylesById.Add(flashAnimationStyle.Id, flashAnimationStyle);
					}
				}
				done++;
			}
			total = stylesById.Values.Count;
			done = 0;
			foreach (FlashAnimationStyle style in stylesById.Values)
			{
				if (progress != null)
				{
					// Second-pass progress: with 4 styles, the second style reports 90 + 1*10/4 =
					// 92. When no slide produced a style, the loop body never runs, so the
					// division is never reached.
					int percent = 90 + done * 10 / total;
					progress(percent);
				}
				AssignPictureGroups(style, slideImages, readTags);
				// Without tags there are no stored text assignments. Every text shape on a slide
				// then shares text 0 and takes an even piece of it.
				if (!readTags)
				{
					SplitTextEvenly(style.Slides);
				}
				// A name parsed from tags is kept. Only unnamed styles get a name built from their
				// text shape names and picture count.
				if (string.IsNullOrEmpty(style.Name))
				{
					AssignStyleName(style);
				}
				style.ApplyStyle();
				flashAnimationSource.GetStyles().Add(style);
				done++;
			}
			if (progress != null)
			{
				progress(100);
			}
			return flashAnimationSource;
		}

		/// <summary>
		/// Recomputes the name of an already built style and reapplies it. The presentation is
		/// taken from the first slide's parent, so the style needs at least one slide. When
		/// IsControlPressed is true, the clipboard image map is read again and picture indexes and
		/// groups are reassigned with picture tags ignored.
		/// </summary>
		public static void RefreshStyle(FlashAnimationStyle style)
		{
			if (style.Slides[0].Slide.Parent is Presentation presentation)
			{
				if (PowerPointHelpers.IsControlPressed())
				{
					Dictionary<string, Dictionary<string, List<string>>> slideImages = GetSlideImageMap(presentation);
					AssignPictureGroups(style, slideImages, false);
				}
				AssignStyleName(style);
				style.ApplyStyle();
			}
		}

		/// <summary>
		/// Wraps one slide in a new style with a fresh GUID Id and a single FlashAnimationSlide,
		/// applying the style and slide tags when readTags is set. Each top-level shape is then
		/// converted through CreateAnimationShape in slide order.
		/// </summary>
		private static FlashAnimationStyle CreateStyleFromSlide(Slide slide, bool readTags, bool createThumbnail)
		{
			FlashAnimationStyle flashAnimationStyle = new FlashAnimationStyle();
			flashAnimationStyle.Id = Guid.NewGuid().ToString();
			if (readTags && PowerPointHelpers.SlideHasTag(slide, StringTable.GetString2(196054)))
			{
				flashAnimationStyle.ParseTags(PowerPointHelpers.GetSlideTagValue(slide, StringTable.GetString2(196054)));
			}
			FlashAnimationSlide flashAnimationSlide = new FlashAnimationSlide(slide);
			if (readTags && PowerPointHelpers.SlideHasTag(slide, StringTable.GetString2(196096)))
			{
				flashAnimationSlide.ParseTags(PowerPointHelpers.GetSlideTagValue(slide, StringTable.GetString2(196096)));
			}
			SizeF slideSize = PowerPointHelpers.GetSlideSize();
			if (createThumbnail)
			{
				string thumbnailPath = GetTempWorkFolder() + Guid.NewGuid().ToString() + StringTable.GetString2(58226);
				// The thumbnail is exported at half the size that GetSlideSize reports; 960×540
				// gives 480×270.
				slide.Export(thumbnailPath, StringTable.GetString2(58226), (int)(slideSize.Width / 2f), (int)(slideSize.Height / 2f));
				if (File.Exists(thumbnailPath))
				{
					// The image is copied into a new Bitmap and the loaded one disposed before the
					// delete, because Image.FromFile keeps the file locked while the image is
					// alive.
					Image image = Image.FromFile(thumbnailPath);
					flashAnimationSlide.Thumbnail = new Bitmap(image);
					image.Dispose();
					File.Delete(thumbnailPath);
				}
			}
			// Shapes is 1-based in the PowerPoint object model, so the loop runs from 1 to Count.
			for (int i = 1; i <= slide.Shapes.Count; i++)
			{
				FlashAnimationShape flashAnimationShape = CreateAnimationShape(slide.Shapes[i], readTags);
				flashAnimationSlide.GetShapes().Add(flashAnimationShape);
			}
			flashAnimationStyle.Slides.Add(flashAnimationSlide);
			return flashAnimationStyle;
		}

		/// <summary>
		/// The name is the distinct text shape names joined with nothing, then the separator value
		/// and the count of distinct picture indexes followed by a suffix value. Text shapes A and
		/// B with picture indexes 0 and 1 give "AB" + separator + "2" + suffix. With neither text
		/// nor pictures, the first slide's name is used.
		/// </summary>
		public static void AssignStyleName(FlashAnimationStyle style)
		{
			List<string> textNames = new List<string>();
			List<int> pictureIndexes = new List<int>();
			foreach (FlashAnimationSlide slide in style.Slides)
			{
				foreach (FlashAnimationShape animShape in slide.GetShapes())
				{
					if (animShape.IsTextShape && !textNames.Contains(animShape.Name))
					{
						textNames.Add(animShape.Name);
					}
					if (animShape.IsPictureShape && !pictureIndexes.Contains(animShape.PictureObj.Index))
					{
						pictureIndexes.Add(animShape.PictureObj.Index);
					}
					foreach (FlashAnimationShape child in animShape.ChildList)
					{
						if (child.IsTextShape && !textNames.Contains(child.Name))
						{
							textNames.Add(child.Name);
						}
						if (child.IsPictureShape && !pictureIndexes.Contains(child.PictureObj.Index))
						{
							pictureIndexes.Add(child.PictureObj.Index);
						}
					}
				}
			}
			string textPart = string.Join("", textNames);
			string picturePart = ((pictureIndexes.Count > 0) ? (pictureIndexes.Count.ToString() + StringTable.GetString2(143248)) : "");
			string name = (string.IsNullOrEmpty(textPart) ? picturePart : (textPart + (string.IsNullOrEmpty(picturePart) ? "" : (StringTable.GetString2(57982) + picturePart))));
			if (string.IsNullOrEmpty(name))
			{
				name = style.Slides[0].Name;
			}
			style.Name = name;
		}

		/// <summary>
		/// Slides with zero or one text shape are left alone. On every other slide, each text shape
		/// is pointed at text 0, with WordNum set to the number of text shapes and WordStart set to
		/// its position. ApplyShape then gives each shape an equal slice: with 3 shapes and a
		/// 10-character text, they show characters 0–3, 4–6 and 7–9.
		/// </summary>
		public static void SplitTextEvenly(List<FlashAnimationSlide> slides)
		{
			foreach (FlashAnimationSlide slide in slides)
			{
				List<FlashAnimationShape> textShapes = new List<FlashAnimationShape>();
				foreach (FlashAnimationShape animShape in slide.GetShapes())
				{
					if (animShape.IsTextShape)
					{
						textShapes.Add(animShape);
					}
				}
				if (textShapes.Count <= 1)
				{
					continue;
				}
				int count = textShapes.Count;
				for (int i = 0; i < textShapes.Count; i++)
				{
					FlashAnimationShape flashAnimationShape = textShapes[i];
					flashAnimationShape.TextObj.IsDividedEqually = true;
					flashAnimationShape.TextObj.WordNum = count;
					flashAnimationShape.TextObj.Index = 0;
					flashAnimationShape.TextObj.WordStart = i;
				}
			}
		}

		/// <summary>
		/// Gives text shapes with the same normalized text the same index, so they later receive
		/// the same input text. It also clears any even split or word window, so each shape shows
		/// its whole text. Normalizing trims the text and turns CR, LF and tab into spaces. Shapes
		/// with no text get a string-table placeholder key, so all empty shapes on a slide share
		/// one index. Indexes restart at 0 on each slide.
		/// </summary>
		public static void AssignTextIndexes(List<FlashAnimationSlide> slides)
		{
			foreach (FlashAnimationSlide slide in slides)
			{
				Dictionary<string, List<FlashAnimationShape>> shapesByText = new Dictionary<string, List<FlashAnimationShape>>();
				foreach (FlashAnimationShape animShape in slide.GetShapes())
				{
					if (animShape.IsTextShape)
					{
						string shapeText = animShape.Shape.TextFrame.TextRange.Text.Trim().Replace('\r', ' ')
							.Replace('\n', ' ')
							.Replace('\t', ' ');
						if (string.IsNullOrEmpty(shapeText))
						{
							shapeText = StringTable.GetString2(196138);
						}
						if (!shapesByText.ContainsKey(shapeText))
						{
							shapesByText.Add(shapeText, new List<FlashAnimationShape>());
						}
						shapesByText[shapeText].Add(animShape);
					}
				}
				int textIndex = 0;
				foreach (KeyValuePair<string, List<FlashAnimationShape>> entry in shapesByText)
				{
					foreach (FlashAnimationShape textShape in entry.Value)
					{
						textShape.TextObj.Index = textIndex;
						textShape.TextObj.IsDividedEqually = false;
						textShape.TextObj.WordStart = 0;
						textShape.TextObj.WordNum = 0;
						textShape.TextObj.WordSplit = false;
					}
					textIndex++;
				}
			}
		}

		/// <summary>
		/// Links picture shapes to media files through the slide image map; only shapes whose id
		/// maps to exactly one target take part. Each distinct file gets an index in first-seen
		/// order across all slides of the style. Files shared by two or more shapes give those
		/// shapes a common GroupID, counting up from 1. Shapes A and B showing file X and C showing
		/// Y give A and B index 0 and GroupID 1, and C index 1 with no GroupID.
		/// </summary>
		private static void AssignPictureGroups(FlashAnimationStyle style, Dictionary<string, Dictionary<string, List<string>>> slideImages, bool readTags)
		{
			List<string> pictureFiles = new List<string>();
			List<List<FlashAnimationShape>> shapesByPicture = new List<List<FlashAnimationShape>>();
			foreach (FlashAnimationSlide slide in style.Slides)
			{
				// Map keys are the slide numbers taken from the package part names, looked up here
				// by SlideIndex.
				string key = slide.Slide.SlideIndex.ToString();
				if (!slideImages.ContainsKey(key))
				{
					continue;
				}
				Dictionary<string, List<string>> shapeImages = slideImages[key];
				foreach (FlashAnimationShape animShape in slide.GetShapes())
				{
					// With readTags, a shape that already has a picture tag keeps its stored index
					// and group. Without readTags, every picture shape is reassigned.
					if (animShape.IsPictureShape && (!readTags || !PowerPointHelpers.ShapeHasTag(animShape.Shape, StringTable.GetString2(196158))))
					{
						int id = animShape.Shape.Id;
						string shapeKey = id.ToString();
						if (shapeImages.ContainsKey(shapeKey) && shapeImages[shapeKey].Count == 1)
						{
							string picturePath = shapeImages[shapeKey][0];
							if (!pictureFiles.Contains(picturePath))
							{
								pictureFiles.Add(picturePath);
								shapesByPicture.Add(new List<FlashAnimationShape>());
							}
							animShape.PictureObj.Index = pictureFiles.IndexOf(picturePath);
							shapesByPicture[animShape.PictureObj.Index].Add(animShape);
						}
					}
					// Group members share the same file list, so a file shown both inside a group
					// and outside it still gets a single index.
					foreach (FlashAnimationShape child in animShape.ChildList)
					{
						if (!child.IsPictureShape || (readTags && PowerPointHelpers.ShapeHasTag(child.Shape, StringTable.GetString2(196158))))
						{
							continue;
						}
						string childKey = child.Shape.Id.ToString();
						if (shapeImages.ContainsKey(childKey) && shapeImages[childKey].Count == 1)
						{
							string childPicturePath = shapeImages[childKey][0];
							if (!pictureFiles.Contains(childPicturePath))
							{
								pictureFiles.Add(childPicturePath);
								shapesByPicture.Add(new List<FlashAnimationShape>());
							}
							child.PictureObj.Index = pictureFiles.IndexOf(childPicturePath);
							shapesByPicture[child.PictureObj.Index].Add(child);
						}
					}
				}
			}
			// Files used by only one shape get no GroupID. PrepareGroups later turns shared
			// GroupIDs into lists of shape ids.
			int groupId = 1;
			for (int i = 0; i < shapesByPicture.Count; i++)
			{
				List<FlashAnimationShape> groupShapes = shapesByPicture[i];
				if (groupShapes.Count <= 1)
				{
					continue;
				}
				foreach (FlashAnimationShape groupShape in groupShapes)
				{
					groupShape.PictureObj.GroupID = groupId.ToString();
				}
				groupId++;
			}
		}

		/// <summary>
		/// Describes one shape and, recursively, the visible items of a group. A stored shape tag
		/// sets the flags through ApplyTags; otherwise they are detected. Background music is a
		/// sound media shape set to stop after two or more slides. A text shape is a visible
		/// transparent text shape whose text is still non-empty after four string-table values are
		/// removed and the rest is trimmed. A picture shape is one that ShapeArranger treats as a
		/// picture and that is visible.
		/// </summary>
		private static FlashAnimationShape CreateAnimationShape(Shape shape, bool readTags)
		{
			FlashAnimationShape flashAnimationShape = new FlashAnimationShape(shape);
			bool tagsApplied = false;
			if (readTags && PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(196206)))
			{
				flashAnimationShape.ApplyTags(PowerPointHelpers.GetShapeTagValue(shape, StringTable.GetString2(196206)));
				tagsApplied = true;
			}
			if (!tagsApplied)
			{
				_ = PowerPointHelpers.GetActivePresentation().Slides.Count;
				flashAnimationShape.IsBackMusic = shape.Type == MsoShapeType.msoMedia && shape.MediaType == PpMediaType.ppMediaTypeSound && shape.AnimationSettings.PlaySettings.StopAfterSlides >= 2;
				if (ShapeArranger.GetInstance().IsTransparentTextShape(shape) && shape.Visible == MsoTriState.msoTrue)
				{
					string shapeText = shape.TextFrame2.TextRange.Text;
					shapeText = shapeText.Replace(StringTable.GetString2(107254), "");
					shapeText = shapeText.Replace(StringTable.GetString2(56794), "");
					shapeText = shapeText.Replace(StringTable.GetString2(56450), "");
					shapeText = shapeText.Replace(StringTable.GetString2(55952), "");
					shapeText = shapeText.Trim();
					flashAnimationShape.IsTextShape = !string.IsNullOrEmpty(shapeText);
				}
				flashAnimationShape.IsPictureShape = ShapeArranger.GetInstance().IsPictureShape(shape) && shape.Visible == MsoTriState.msoTrue;
			}
			// TextObj and PictureObj exist only when the matching flag is set, and the code that
			// reads them checks these flags first.
			if (flashAnimationShape.IsTextShape)
			{
				flashAnimationShape.TextObj = new FlashAnimationText();
			}
			if (flashAnimationShape.IsPictureShape)
			{
				flashAnimationShape.PictureObj = new FlashAnimationPicture();
			}
			// The text and picture settings tags can only be applied after the objects above
			// exist.
			if (flashAnimationShape.IsTextShape && readTags && PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(196248)))
			{
				flashAnimationShape.TextObj.ApplyTags(PowerPointHelpers.GetShapeTagValue(shape, StringTable.GetString2(196248)));
			}
			if (flashAnimationShape.IsPictureShape && readTags && PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(196158)))
			{
				flashAnimationShape.PictureObj.ApplyTags(PowerPointHelpers.GetShapeTagValue(shape, StringTable.GetString2(196158)));
			}
			// Groups with more than 50 items get no children, and neither does any group while
			// IsControlPressed is true. Items are walked from last to first, so ChildList holds
			// them in reverse order, and hidden items are left out.
			if (!PowerPointHelpers.IsControlPressed() && shape.Type == MsoShapeType.msoGroup && shape.GroupItems.Count <= 50)
			{
				for (int itemIndex = shape.GroupItems.Count; itemIndex > 0; itemIndex--)
				{
					Shape groupItem = shape.GroupItems[itemIndex];
					if (groupItem.Visible == MsoTriState.msoTrue)
					{
						flashAnimationShape.ChildList.Add(CreateAnimationShape(groupItem, readTags));
					}
				}
			}
			return flashAnimationShape;
		}

		/// <summary>
		/// Copies all slides to the clipboard, reads one clipboard format as a zip package stream,
		/// and parses it with ReadSlideImageMap. The clipboard is cleared before the copy and again
		/// afterwards, so anything the user had on it is lost.
		/// </summary>
		private static Dictionary<string, Dictionary<string, List<string>>> GetSlideImageMap(Presentation presentation)
		{
			Dictionary<string, Dictionary<string, List<string>>> result = new Dictionary<string, Dictionary<string, List<string>>>();
			PowerPointHelper2.ClearClipboard();
			PowerPointHelper2.CopySlideRange(presentation.Slides.Range(Missing.Value));
			IDataObject dataObject = new DataObject();
			PowerPointHelper2.GetClipboardDataObject(ref dataObject);
			string format = StringTable.GetString2(64750);
			using (MemoryStream memoryStream = dataObject.GetData(format) as MemoryStream)
			{
				result = ReadSlideImageMap(memoryStream, true);
			}
			PowerPointHelper2.ClearClipboard();
			return result;
		}

		/// <summary>
		/// Returns a map of slide number to shape id to media targets. For n = 1, 2, …, it opens
		/// the slide part and its relationships part, whose names come from format strings with a
		/// prefix chosen by fromClipboard. It stops at the first n where either part is missing.
		/// The entry for that last n is added before the check and stays in the map, empty.
		/// </summary>
		private static Dictionary<string, Dictionary<string, List<string>>> ReadSlideImageMap(Stream stream, bool fromClipboard)
		{
			Dictionary<string, Dictionary<string, List<string>>> slideMap = new Dictionary<string, Dictionary<string, List<string>>>();
			ZipFile zipFile = ZipFile.Read(stream);
			if (zipFile != null)
			{
				int slideNumber = 1;
				while (true)
				{
					Dictionary<string, List<string>> shapeMedia = new Dictionary<string, List<string>>();
					slideMap.Add(slideNumber.ToString(), shapeMedia);
					string slidePartName = string.Format(StringTable.GetString2(196296), fromClipboard ? StringTable.GetString2(196356) : StringTable.GetString2(196346), slideNumber);
					string relsPartName = string.Format(StringTable.GetString2(196378), fromClipboard ? StringTable.GetString2(196356) : StringTable.GetString2(196346), slideNumber);
					ZipEntry slideEntry = zipFile[slidePartName];
					ZipEntry relsEntry = zipFile[relsPartName];
					if (slideEntry == null || slideEntry.IsDirectory || relsEntry == null || relsEntry.IsDirectory)
					{
						break;
					}
					// Maps relationship id to target from the rels part. If an id repeats, the
					// first target wins.
					Dictionary<string, string> targetsById = new Dictionary<string, string>();
					MemoryStream relsStream = new MemoryStream();
					relsEntry.Extract(relsStream);
					relsStream.Seek(0L, SeekOrigin.Begin);
					XmlDocument relsDocument = new XmlDocument();
					// XmlResolver is null, so loading resolves no external entities or DTDs.
					relsDocument.XmlResolver = null;
					relsDocument.Load(relsStream);
					if (relsDocument != null)
					{
						XmlElement relsRoot = relsDocument.DocumentElement;
						foreach (XmlElement childNode in relsRoot.ChildNodes)
						{
							string relationshipId = childNode.GetAttribute(StringTable.GetString2(64952));
							string target = childNode.GetAttribute(StringTable.GetString2(64960));
							if (!string.IsNullOrEmpty(relationshipId) && !targetsById.ContainsKey(relationshipId))
							{
								targetsById.Add(relationshipId, target);
							}
						}
					}
					MemoryStream slideStream = new MemoryStream();
					slideEntry.Extract(slideStream);
					slideStream.Seek(0L, SeekOrigin.Begin);
					XmlDocument slideDocument = new XmlDocument();
					slideDocument.XmlResolver = null;
					slideDocument.Load(slideStream);
					if (slideDocument != null)
					{
						XmlElement slideRoot = slideDocument.DocumentElement;
						XmlNodeList elementsByTagName = slideRoot.GetElementsByTagName(StringTable.GetString2(64976));
						foreach (XmlNode item in elementsByTagName)
						{
							foreach (XmlNode childNode2 in item.ChildNodes)
							{
								foreach (XmlNode item2 in ((XmlElement)childNode2).GetElementsByTagName(StringTable.GetString2(64996)))
								{
									if (item2.ParentNode.Name == StringTable.GetString2(104986))
									{
										continue;
									}
									// The attribute read here is the shape id key. Elements
									// without it are skipped, as are elements whose parent has the
									// string-table name checked above.
									string shapeId = ((XmlElement)item2).GetAttribute(StringTable.GetString2(65014));
									if (string.IsNullOrEmpty(shapeId))
									{
										continue;
									}
									// Scans the raw XML of the grandparent for the marker. Each id
									// starts one character past the marker's end and runs up to
									// the next delimiter. An id found in the rels map adds its
									// target once, and the scan then resumes at that delimiter.
									List<string> targets = new List<string>();
									int searchStart = 0;
									string innerXml = item2.ParentNode.ParentNode.InnerXml;
									while (true)
									{
										string marker = StringTable.GetString2(65022);
										int markerIndex = innerXml.IndexOf(marker, searchStart);
										if (markerIndex < 0)
										{
											break;
										}
										int endIndex = innerXml.IndexOf(StringTable.GetString2(64570), markerIndex + marker.Length + 1);
										if (endIndex >= 0)
										{
											string referenceId = innerXml.Substring(markerIndex + marker.Length + 1, endIndex - markerIndex - marker.Length - 1);
											if (targetsById.ContainsKey(referenceId) && !targets.Contains(targetsById[referenceId]))
											{
												targets.Add(targetsById[referenceId]);
											}
											searchStart = endIndex;
											continue;
										}
										break;
									}
									// Shapes with no resolved target are left out of the map, so
									// AssignPictureGroups and ExportFlashPackage treat them as not
									// linked.
									if (targets.Count > 0)
									{
										shapeMedia.Add(shapeId, targets);
									}
								}
							}
						}
					}
					slideStream.Dispose();
					slideNumber++;
				}
				zipFile.Dispose();
			}
			return slideMap;
		}

		/// <summary>
		/// Writes the source back as tags: the label on the presentation, the style tags and slide
		/// tags on every slide of every style, and the shape tags recursively. The same style tag
		/// string is written on each slide of a merged style. The result is true unless a
		/// PowerPoint call throws.
		/// </summary>
		public static BaseResult ApplyAnimationTags(FlashAnimationSource source, ProgressCallback progress = null, bool save = false)
		{
			PowerPointHelpers.SetPresentationTag(source.Presentation, StringTable.GetString2(196010), source.GetLabel());
			foreach (FlashAnimationStyle style in source.GetStyles())
			{
				foreach (FlashAnimationSlide slide in style.Slides)
				{
					PowerPointHelpers.SetSlideTag(slide.Slide, StringTable.GetString2(196054), style.ToTagsString());
					PowerPointHelpers.SetSlideTag(slide.Slide, StringTable.GetString2(196096), slide.GetTagsString());
					foreach (FlashAnimationShape animShape in slide.GetShapes())
					{
						ApplyShapeTags(animShape);
					}
				}
			}
			if (save)
			{
				source.Presentation.Save();
			}
			return (BaseResult)true;
		}

		/// <summary>
		/// Writes the tags, then saves a copy to the temp folder. It can replace the pictures of
		/// random-picture shapes in the copy, then zips the copy under a fixed entry name with the
		/// package password. When asked, it also exports a thumbnail beside the package. The temp
		/// copy is deleted at the end. A failure while zipping is returned as a false result
		/// carrying the exception message.
		/// </summary>
		public static BaseResult ExportFlashPackage(FlashAnimationSource source, string packagePath, ProgressCallback progress = null, bool replaceUnusedPictures = true, int thumbnailStyleIndex = -1)
		{
			BaseResult baseResult = ApplyAnimationTags(source, progress, false);
			if ((bool)baseResult)
			{
				string copyPath = GetTempWorkFolder() + Guid.NewGuid().ToString() + StringTable.GetString2(67636);
				if (File.Exists(copyPath))
				{
					File.Delete(copyPath);
				}
				if (File.Exists(packagePath))
				{
					File.Delete(packagePath);
				}
				// SaveCopyAs writes the tagged state to copyPath and leaves the open
				// presentation's own path unchanged.
				source.Presentation.SaveCopyAs(copyPath, PpSaveAsFileType.ppSaveAsDefault, MsoTriState.msoTriStateMixed);
				if (replaceUnusedPictures)
				{
					Dictionary<string, Dictionary<string, List<string>>> slideMap = null;
					using (FileStream inputStream = new FileStream(copyPath, FileMode.Open))
					{
						// The copy is read as a file package (fromClipboard false), so picture
						// targets match the copy's own part names.
						slideMap = ReadSlideImageMap(inputStream, false);
						inputStream.Close();
						inputStream.Dispose();
					}
					if (slideMap != null)
					{
						// A target goes into replaceTargets when a RandomPic shape uses it, and
						// into keptTargets when any other picture shape does. Targets found in
						// both lists are kept. For example, X used only by a random shape is
						// replaced, while Y used by a random shape and a fixed one stays.
						List<string> replaceTargets = new List<string>();
						List<string> keptTargets = new List<string>();
						foreach (FlashAnimationStyle style in source.GetStyles())
						{
							foreach (FlashAnimationSlide slide in style.Slides)
							{
								if (!slideMap.ContainsKey(slide.Slide.SlideIndex.ToString()))
								{
									continue;
								}
								Dictionary<string, List<string>> shapeMedia = slideMap[slide.Slide.SlideIndex.ToString()];
								foreach (FlashAnimationShape animShape in slide.GetShapes())
								{
									if (animShape.IsPictureShape && shapeMedia.ContainsKey(animShape.Shape.Id.ToString()))
									{
										List<string> targets = shapeMedia[animShape.Shape.Id.ToString()];
										if (animShape.PictureObj.RandomPic)
										{
											foreach (string target in targets)
											{
												if (!replaceTargets.Contains(target))
												{
													replaceTargets.Add(target);
												}
											}
										}
										else
										{
											foreach (string target in targets)
											{
												if (!keptTargets.Contains(target))
												{
													keptTargets.Add(target);
												}
											}
										}
									}
									foreach (FlashAnimationShape child in animShape.ChildList)
									{
										if (child.IsPictureShape && shapeMedia.ContainsKey(child.Shape.Id.ToString()))
										{
											List<string> childTargets = shapeMedia[child.Shape.Id.ToString()];
											if (child.PictureObj.RandomPic)
											{
												foreach (string target in childTargets)
												{
													if (!replaceTargets.Contains(target))
													{
														replaceTargets.Add(target);
													}
												}
												continue;
											}
											foreach (string target in childTargets)
											{
												if (!keptTargets.Contains(target))
												{
													keptTargets.Add(target);
												}
											}
										}
									}
								}
							}
						}
						foreach (string keptTarget in keptTargets)
						{
							if (replaceTargets.Contains(keptTarget))
							{
								replaceTargets.Remove(keptTarget);
							}
						}
						// Each replaced picture becomes a 10×10 bitmap of one random colour. It is
						// saved in the format that matches its extension, PNG when none of the
						// checked extensions match, under the same entry name so the relationships
						// still point at it.
						using (ZipFile zipFile = new ZipFile(copyPath))
						{
							if (zipFile != null)
							{
								List<string> pictureExtensions = new List<string>
								{
									StringTable.GetString2(58226),
									StringTable.GetString2(72170),
									StringTable.GetString2(72182),
									StringTable.GetString2(72196),
									StringTable.GetString2(196450),
									StringTable.GetString2(196464)
								};
								List<MemoryStream> pictureStreams = new List<MemoryStream>();
								Random random = new Random(Guid.NewGuid().GetHashCode());
								for (int i = 0; i < replaceTargets.Count; i++)
								{
									// The relationship target is rewritten into a zip entry name
									// using two string-table values. Names with no dot after the
									// first character, or with an extension outside the list, are
									// skipped.
									string entryName = replaceTargets[i].Replace(StringTable.GetString2(147822), StringTable.GetString2(196476));
									if (entryName.LastIndexOf('.') <= 0)
									{
										continue;
									}
									string extension = entryName.Substring(entryName.LastIndexOf('.'), entryName.Length - entryName.LastIndexOf('.')).ToLower();
									if (!pictureExtensions.Contains(extension))
									{
										continue;
									}
									ZipEntry zipEntry = zipFile[entryName];
									if (zipEntry == null || zipEntry.IsDirectory)
									{
										continue;
									}
									zipFile.RemoveEntry(zipEntry);
									Bitmap image = new Bitmap(10, 10);
									using (Graphics graphics = Graphics.FromImage(image))
									{
										graphics.FillRectangle(new SolidBrush(Color.FromArgb(random.Next(256), random.Next(256), random.Next(256))), 0, 0, 12, 12);
										graphics.Dispose();
									}
									MemoryStream memoryStream = new MemoryStream();
									ImageFormat imageFormat = ImageFormat.Png;
									if (extension == StringTable.GetString2(72170) || extension == StringTable.GetString2(72182))
									{
										imageFormat = ImageFormat.Jpeg;
									}
									else if (extension == StringTable.GetString2(72196))
									{
										imageFormat = ImageFormat.Bmp;
									}
									else if (extension == StringTable.GetString2(196450))
									{
										imageFormat = ImageFormat.Tiff;
									}
									else if (extension == StringTable.GetString2(196464))
									{
										imageFormat = ImageFormat.Icon;
									}
									image.Save(memoryStream, imageFormat);
									image.Dispose();
									memoryStream.Position = 0L;
									zipFile.AddEntry(entryName, memoryStream);
									// The streams stay open until after Save, because DotNetZip
									// reads an entry's stream when the archive is saved, not when
									// AddEntry is called.
									pictureStreams.Add(memoryStream);
								}
								zipFile.Save();
								zipFile.Dispose();
								foreach (MemoryStream stream in pictureStreams)
								{
									stream.Dispose();
								}
							}
						}
					}
				}
				PathHelper.DirectoryTryCreate(Path.GetDirectoryName(packagePath));
				using (ZipFile zipFile2 = new ZipFile(Encoding.Default))
				{
					try
					{
						// Password is set before AddFile because DotNetZip applies it to entries
						// added after it is set.
						zipFile2.Password = packagePassword;
						// The copy is added under a string-table directory, then renamed to the
						// fixed entry name that ImportFlashFile looks up.
						ZipEntry zipEntry2 = zipFile2.AddFile(copyPath, StringTable.GetString2(64546));
						zipEntry2.FileName = StringTable.GetString2(196488);
						zipFile2.Save(packagePath);
						zipFile2.Dispose();
					}
					catch (Exception ex)
					{
						baseResult = new BaseResult(false, ex.Message);
					}
				}
				// The thumbnail is made only after a successful zip, from the first slide of the
				// style at thumbnailStyleIndex; the default of -1 skips it. Export errors are
				// swallowed, so a missing thumbnail does not fail the export.
				if ((bool)baseResult && thumbnailStyleIndex >= 0 && thumbnailStyleIndex < source.GetStyles().Count && source.GetStyles()[thumbnailStyleIndex].Slides.Count > 0 && PowerPointHelpers.IsSlideAccessible(source.GetStyles()[thumbnailStyleIndex].Slides[0].Slide))
				{
					string thumbnailPath = Path.GetDirectoryName(packagePath) + StringTable.GetString2(64546) + Path.GetFileNameWithoutExtension(packagePath) + StringTable.GetString2(72170);
					try
					{
						if (File.Exists(thumbnailPath))
						{
							File.Delete(thumbnailPath);
						}
						source.GetStyles()[thumbnailStyleIndex].Slides[0].Slide.Export(thumbnailPath, StringTable.GetString2(72170), 0, 0);
					}
					catch
					{
					}
				}
				File.Delete(copyPath);
			}
			return baseResult;
		}

		/// <summary>
		/// Writes the shape tag, then both the text and the picture tag. A shape that is no longer
		/// text or picture gets an empty value, which overwrites any older settings. Children are
		/// tagged the same way.
		/// </summary>
		private static void ApplyShapeTags(FlashAnimationShape animShape)
		{
			PowerPointHelpers.SetShapeTag(animShape.Shape, StringTable.GetString2(196206), animShape.GetTags());
			string textSettings = "";
			string pictureSettings = "";
			if (animShape.IsTextShape && animShape.TextObj != null)
			{
				textSettings = animShape.TextObj.GetTags();
			}
			if (animShape.IsPictureShape && animShape.PictureObj != null)
			{
				pictureSettings = animShape.PictureObj.GetTags();
			}
			PowerPointHelpers.SetShapeTag(animShape.Shape, StringTable.GetString2(196248), textSettings);
			PowerPointHelpers.SetShapeTag(animShape.Shape, StringTable.GetString2(196158), pictureSettings);
			foreach (FlashAnimationShape child in animShape.ChildList)
			{
				ApplyShapeTags(child);
			}
		}

		/// <summary>
		/// Makes text and picture indexes dense. It collects the distinct indexes used by shapes on
		/// non-Ignore slides, skipping deleted shapes, sorts them, and replaces each shape's index
		/// with its rank. Text indexes 0, 3 and 5 become 0, 1 and 2, and TextQty is 3. PictureQty
		/// counts distinct picture indexes, not repeat slots.
		/// </summary>
		internal static void CountTextAndPictures(FlashAnimationStyle style)
		{
			List<int> textIndexes = new List<int>();
			Dictionary<int, int> pictureCounts = new Dictionary<int, int>();
			foreach (FlashAnimationSlide slide in style.Slides)
			{
				if (slide.SlideType == FlashAnimationSlideType.Ignore)
				{
					continue;
				}
				foreach (FlashAnimationShape animShape in slide.GetShapes())
				{
					CollectIndexes(animShape, ref textIndexes, ref pictureCounts);
				}
			}
			textIndexes.Sort();
			List<int> pictureIndexes = new List<int>(pictureCounts.Keys);
			pictureIndexes.Sort();
			foreach (FlashAnimationSlide slide2 in style.Slides)
			{
				if (slide2.SlideType == FlashAnimationSlideType.Ignore)
				{
					continue;
				}
				foreach (FlashAnimationShape animShape in slide2.GetShapes())
				{
					RemapIndexes(animShape, textIndexes, pictureIndexes);
				}
			}
			style.TextQty = textIndexes.Count;
			style.PictureQty = pictureIndexes.Count;
		}

		/// <summary>
		/// Indexes missing from the lists, which only deleted shapes can hold, are left unchanged.
		/// </summary>
		private static void RemapIndexes(FlashAnimationShape animShape, List<int> textIndexes, List<int> pictureIndexes)
		{
			if (animShape.IsTextShape && animShape.TextObj != null && textIndexes.Contains(animShape.TextObj.Index))
			{
				animShape.TextObj.Index = textIndexes.IndexOf(animShape.TextObj.Index);
			}
			if (animShape.IsPictureShape && animShape.PictureObj != null && pictureIndexes.Contains(animShape.PictureObj.Index))
			{
				animShape.PictureObj.Index = pictureIndexes.IndexOf(animShape.PictureObj.Index);
			}
			if (animShape.ChildList == null)
			{
				return;
			}
			foreach (FlashAnimationShape child in animShape.ChildList)
			{
				RemapIndexes(child, textIndexes, pictureIndexes);
			}
		}

		/// <summary>
		/// A deleted shape is skipped together with all its children. For pictures, the first shape
		/// seen with an index fixes that index's slot count: RepeatMaxTimes when IsRepeat is set,
		/// otherwise 1. The ref parameters are never reassigned; the collections are filled in
		/// place.
		/// </summary>
		private static void CollectIndexes(FlashAnimationShape animShape, ref List<int> textIndexes, ref Dictionary<int, int> pictureCounts)
		{
			if (animShape.IsDelete)
			{
				return;
			}
			if (animShape.IsTextShape && animShape.TextObj != null && !textIndexes.Contains(animShape.TextObj.Index))
			{
				textIndexes.Add(animShape.TextObj.Index);
			}
			if (animShape.IsPictureShape && animShape.PictureObj != null && !pictureCounts.ContainsKey(animShape.PictureObj.Index))
			{
				pictureCounts.Add(animShape.PictureObj.Index, animShape.PictureObj.IsRepeat ? animShape.PictureObj.RepeatMaxTimes : 1);
			}
			if (animShape.ChildList == null)
			{
				return;
			}
			foreach (FlashAnimationShape child in animShape.ChildList)
			{
				CollectIndexes(child, ref textIndexes, ref pictureCounts);
			}
		}

		/// <summary>
		/// Counts the pictures a style consumes: the sum of the slot counts of its distinct picture
		/// indexes. Index 0 shown once plus index 1 repeating 3 times gives 4.
		/// ApplyMediaToPresentation uses this count, not PictureQty, when taking pictures from the
		/// input.
		/// </summary>
		private static int CountPictureSlots(FlashAnimationStyle style)
		{
			int slotCount = 0;
			List<int> textIndexes = new List<int>();
			Dictionary<int, int> pictureCounts = new Dictionary<int, int>();
			foreach (FlashAnimationSlide slide in style.Slides)
			{
				if (slide.SlideType == FlashAnimationSlideType.Ignore)
				{
					continue;
				}
				foreach (FlashAnimationShape animShape in slide.GetShapes())
				{
					CollectIndexes(animShape, ref textIndexes, ref pictureCounts);
				}
			}
			foreach (int slots in pictureCounts.Values)
			{
				slotCount += slots;
			}
			return slotCount;
		}

		/// <summary>
		/// Imports a template into target. With isPackage, the fixed entry is extracted from the
		/// password-protected zip into a temp file; otherwise path is used directly. A presentation
		/// already open at that path is reused; otherwise it is opened, tagged and its window
		/// handle recorded. Its tags are read with BuildAnimationSource, without thumbnails, and
		/// its content is applied to target. A presentation opened here is tagged again and closed.
		/// Unexpected exceptions come back as a false result with a string-table prefix.
		/// </summary>
		public static BaseResult ImportFlashFile(Presentation target, string path, bool isPackage, List<string> texts, List<string> pictures, ProgressCallback progress = null, string tag = "")
		{
			BaseResult baseResult = (BaseResult)true;
			Presentation presentation = null;
			bool wasOpen = false;
			importProgress = progress;
			try
			{
				string presentationPath = path;
				if (isPackage)
				{
					presentationPath = "";
					try
					{
						using (ZipFile zipFile = new ZipFile(path))
						{
							zipFile.Password = packagePassword;
							ZipEntry zipEntry = zipFile[StringTable.GetString2(196488)];
							if (zipEntry != null && !zipEntry.IsDirectory)
							{
								presentationPath = GetTempWorkFolder() + Guid.NewGuid().ToString() + StringTable.GetString2(67636);
								using (FileStream fileStream = new FileStream(presentationPath, FileMode.CreateNew))
								{
									fileStream.Seek(0L, SeekOrigin.Begin);
									zipEntry.Extract(fileStream);
									fileStream.Close();
									fileStream.Dispose();
								}
							}
							else
							{
								// A package without the fixed entry, or one that cannot be opened
								// with the password, gives the same failure message.
								// presentationPath stays empty, so nothing is opened.
								baseResult = new BaseResult(false, StringTable.GetString2(196518));
							}
							zipFile.Dispose();
						}
					}
					catch
					{
						baseResult = new BaseResult(false, StringTable.GetString2(196518));
					}
				}
				if ((bool)baseResult && File.Exists(presentationPath))
				{
					importStage = 0;
					presentation = PowerPointHelpers.FindPresentationByPath(presentationPath);
					wasOpen = presentation != null;
					if (!wasOpen)
					{
						presentation = PowerPointHelpers.OpenPresentation(presentationPath, true, false, false);
						PowerPointHelpers.SetPresentationTag(presentation, StringTable.GetString2(67716), StringTable.GetString2(57888));
						PowerPointHelpers.SetPresentationTag(presentation, StringTable.GetString2(67742), StringTable.GetString2(67768));
						PowerPointHelpers.RecordWindowHandle(presentation);
					}
					importStage = 1;
					// readTags true restores the settings stored at export. Thumbnails are not
					// built during import.
					FlashAnimationSource animationSource = BuildAnimationSource(presentation, OnImportProgress, true, false);
					importStage = 2;
					// Progress from both calls passes through OnImportProgress, which uses
					// importStage to place it in the overall range.
					baseResult = ApplyMediaToPresentation(target, animationSource, texts, pictures, OnImportProgress, presentationPath, tag);
					if (!wasOpen && presentation != null)
					{
						try
						{
							PowerPointHelpers.SetPresentationTag(presentation, StringTable.GetString2(67798), StringTable.GetString2(57888));
							presentation.Close();
						}
						catch
						{
						}
						Application.DoEvents();
					}
				}
				// Only an extracted copy is deleted. When isPackage is false, the file at path is
				// left alone.
				if (isPackage && File.Exists(presentationPath))
				{
					try
					{
						File.Delete(presentationPath);
					}
					catch
					{
					}
				}
			}
			catch (Exception ex)
			{
				baseResult = new BaseResult(false, StringTable.GetString2(196536) + ex.Message);
			}
			importProgress = null;
			return baseResult;
		}

		/// <summary>
		/// Maps a phase percentage to the overall one. Phase 1 covers 10–30 and phase 2 covers
		/// 30–100, so 50% in phase 2 reports 30 + 35 = 65. Phase 0 maps to 0–10.
		/// </summary>
		private static void OnImportProgress(int value)
		{
			if (importProgress != null)
			{
				int overall = 0;
				if (importStage == 0)
				{
					overall = (int)((double)value * 0.1);
				}
				if (importStage == 1)
				{
					overall = 10 + (int)((double)value * 0.2);
				}
				else if (importStage == 2)
				{
					overall = 30 + (int)((double)value * 0.7);
				}
				importProgress(overall);
			}
		}

		/// <summary>
		/// Fills copies of the source's slides with texts and pictures, removing items from the
		/// caller's texts and pictures lists as they are used. Start styles take items from the
		/// front and End styles from the back. Other styles are applied in rounds over the style
		/// list until both lists are empty or no style can use them. When no style has text slots,
		/// the texts list is cleared up front, and likewise for pictures, so those items cannot
		/// keep the rounds going.
		/// </summary>
		public static BaseResult ApplyMediaToPresentation(Presentation presentation, FlashAnimationSource source, List<string> texts, List<string> pictures, ProgressCallback progress = null, string sourcePath = "", string tag = "")
		{
			int styleIndex = 0;
			List<string> appliedOnceIds = new List<string>();
			int totalItems = texts.Count + pictures.Count;
			// insertIndex starts at the target's existing slide count and grows by the slides each
			// Start style adds. Middle styles move their copies to this position.
			int insertIndex = presentation.Slides.Count;
			bool anyTextSlots = false;
			bool anyPictureSlots = false;
			foreach (FlashAnimationStyle style in source.GetStyles())
			{
				// PrepareGroups turns GroupIDs into shared lists of shape ids before any slide is
				// copied.
				for (int i = 0; i < style.Slides.Count; i++)
				{
					FlashAnimationSlide slide = style.Slides[i];
					PrepareGroups(ref slide);
				}
				anyTextSlots = anyTextSlots || style.TextQty > 0;
				anyPictureSlots = anyPictureSlots || style.PictureQty > 0;
			}
			if (!anyTextSlots)
			{
				texts.Clear();
			}
			if (!anyPictureSlots)
			{
				pictures.Clear();
			}
			foreach (FlashAnimationStyle style in source.GetStyles())
			{
				if (style.Type == FlashAnimationStyleType.Start)
				{
					List<string> styleTexts = new List<string>();
					List<string> stylePictures = new List<string>();
					for (int j = 0; j < style.TextQty && texts.Count > 0; j++)
					{
						styleTexts.Add(texts[0]);
						texts.RemoveAt(0);
					}
					// Start styles take their texts and picture slots from the front of the lists
					// and are applied with insertIndex 0, so their copies are not moved.
					int pictureSlots = CountPictureSlots(style);
					for (int k = 0; k < pictureSlots && pictures.Count > 0; k++)
					{
						stylePictures.Add(pictures[0]);
						pictures.RemoveAt(0);
					}
					insertIndex += ApplyStyle(presentation, style, styleTexts, stylePictures, 0, progress, sourcePath, 0);
				}
			}
			foreach (FlashAnimationStyle style in source.GetStyles())
			{
				if (style.Type == FlashAnimationStyleType.End)
				{
					List<string> styleTexts = new List<string>();
					List<string> stylePictures = new List<string>();
					for (int l = 0; l < style.TextQty && texts.Count > 0; l++)
					{
						// End styles take from the tail, and Insert(0, …) keeps the original
						// order. With texts a, b, c and TextQty 2, the End style gets b and c.
						styleTexts.Insert(0, texts[texts.Count - 1]);
						texts.RemoveAt(texts.Count - 1);
					}
					int pictureSlots = CountPictureSlots(style);
					for (int m = 0; m < pictureSlots && pictures.Count > 0; m++)
					{
						stylePictures.Insert(0, pictures[pictures.Count - 1]);
						pictures.RemoveAt(pictures.Count - 1);
					}
					ApplyStyle(presentation, style, styleTexts, stylePictures, 0, progress, sourcePath, 0);
				}
			}
			// With 2 existing slides and a Start style that adds 1, insertIndex is 3 and becomes 4
			// here, so the first middle slide is moved to position 4.
			insertIndex++;
			int idleCount = 0;
			int round = 0;
			while (texts.Count > 0 || pictures.Count > 0)
			{
				if (progress != null)
				{
					// Progress is the share of texts and pictures consumed. totalItems would be zero
					// only with no input, in which case the loop never runs.
					int percent = 100 - (texts.Count + pictures.Count) * 100 / totalItems;
					progress(percent);
				}
				FlashAnimationStyle flashAnimationStyle = source.GetStyles()[styleIndex];
				// A middle style runs when its type is 0 or ApplyOnce, SlidesWorking is true, and
				// an ApplyOnce style has not run yet. It is also skipped when it is a text-only
				// style (TextQty above 0, PictureQty 0) and only pictures remain.
				if (((int)flashAnimationStyle.Type == 0 || flashAnimationStyle.Type == FlashAnimationStyleType.ApplyOnce) && flashAnimationStyle.SlidesWorking() && !appliedOnceIds.Contains(flashAnimationStyle.Id) && (texts.Count != 0 || pictures.Count <= 0 || flashAnimationStyle.PictureQty != 0 || flashAnimationStyle.TextQty <= 0))
				{
					if (flashAnimationStyle.Type == FlashAnimationStyleType.ApplyOnce)
					{
						appliedOnceIds.Add(flashAnimationStyle.Id);
					}
					List<string> styleTexts = new List<string>();
					List<string> stylePictures = new List<string>();
					for (int n = 0; n < flashAnimationStyle.TextQty && texts.Count > 0; n++)
					{
						styleTexts.Add(texts[0]);
						texts.RemoveAt(0);
					}
					int pictureSlots = CountPictureSlots(flashAnimationStyle);
					for (int pictureIndex = 0; pictureIndex < pictureSlots && pictures.Count > 0; pictureIndex++)
					{
						stylePictures.Add(pictures[0]);
						pictures.RemoveAt(0);
					}
					// idleCount counts consecutive turns that used nothing, skipped styles
					// included, and resets whenever a style takes an item. The loop stops once it
					// exceeds the style count, that is after a full round plus one turn without
					// progress. With 3 styles, it stops after 4 idle turns.
					idleCount = ((styleTexts.Count <= 0 && stylePictures.Count <= 0) ? (idleCount + 1) : 0);
					// round goes up each time styleIndex wraps around. ApplyShape deletes
					// background music from copies made after round 0, so the music is copied only
					// in the first round.
					int addedSlides = ApplyStyle(presentation, flashAnimationStyle, styleTexts, stylePictures, insertIndex, progress, sourcePath, round);
					insertIndex += addedSlides;
				}
				else
				{
					idleCount++;
				}
				styleIndex++;
				if (styleIndex >= source.GetStyles().Count)
				{
					styleIndex = 0;
					round++;
				}
				if (idleCount > source.GetStyles().Count)
				{
					break;
				}
			}
			// With a tag, every slide of the target and its shapes is tagged, not only the new
			// slides.
			if (!string.IsNullOrEmpty(tag))
			{
				IEnumerator enumerator = presentation.Slides.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						Slide slide = (Slide)enumerator.Current;
						SetTagOnSlideAndShapes(slide, tag, false);
					}
				}
				finally
				{
					if (enumerator is IDisposable disposable)
					{
						disposable.Dispose();
					}
				}
			}
			if (progress != null)
			{
				progress(100);
			}
			return (BaseResult)true;
		}

		/// <summary>
		/// Looks at top-level picture shapes only. Each one is reset to not-first and grouped by
		/// GroupID. In every group of two or more, all members get the same List of shape ids and
		/// the first member is marked IsFirstGroup. ApplyShape uses that member to fill the whole
		/// group with one picture.
		/// </summary>
		private static void PrepareGroups(ref FlashAnimationSlide slide)
		{
			Dictionary<string, List<FlashAnimationShape>> shapesByGroup = new Dictionary<string, List<FlashAnimationShape>>();
			foreach (FlashAnimationShape animShape in slide.GetShapes())
			{
				if (!animShape.IsPictureShape)
				{
					continue;
				}
				animShape.PictureObj.IsFirstGroup = false;
				if (!string.IsNullOrEmpty(animShape.PictureObj.GroupID))
				{
					if (!shapesByGroup.ContainsKey(animShape.PictureObj.GroupID))
					{
						shapesByGroup.Add(animShape.PictureObj.GroupID, new List<FlashAnimationShape>());
					}
					shapesByGroup[animShape.PictureObj.GroupID].Add(animShape);
				}
			}
			foreach (KeyValuePair<string, List<FlashAnimationShape>> group in shapesByGroup)
			{
				if (group.Value.Count <= 1)
				{
					continue;
				}
				List<int> shapeIds = new List<int>();
				foreach (FlashAnimationShape member in group.Value)
				{
					int id = member.Shape.Id;
					shapeIds.Add(id);
				}
				foreach (FlashAnimationShape member in group.Value)
				{
					member.PictureObj.GroupShapeIds = shapeIds;
					member.PictureObj.IsFirstGroup = group.Value.IndexOf(member) == 0;
				}
			}
		}

		/// <summary>
		/// Copies the style's slides into the presentation, fills them, and returns how many slides
		/// were added. Slides of type 0 are copied once, Repeat slides are copied until every shape
		/// reports its text finished, and Ignore slides are skipped. A copy is made with
		/// DuplicateSlideTo; if that returns nothing, the slide is imported from sourcePath.
		/// </summary>
		private static int ApplyStyle(Presentation presentation, FlashAnimationStyle style, List<string> texts, List<string> pictures, int insertIndex, ProgressCallback progress, string sourcePath, int round)
		{
			int addedSlides = 0;
			if (texts == null)
			{
				texts = new List<string>();
			}
			if (pictures == null)
			{
				pictures = new List<string>();
			}
			SizeF slideSize = new SizeF(presentation.PageSetup.SlideWidth, presentation.PageSetup.SlideHeight);
			List<string> randomPictures = new List<string>();
			// When the style has more picture slots than given pictures, the shortfall is
			// downloaded; PictureQty 5 with 2 pictures fetches 3. Only shapes with RandomPic see
			// these, after the given pictures.
			if (style.PictureQty > pictures.Count)
			{
				randomPictures.AddRange(GetRandomPictures(style.PictureQty - pictures.Count, ""));
			}
			for (int i = 0; i < style.Slides.Count; i++)
			{
				FlashAnimationSlide flashAnimationSlide = style.Slides[i];
				if (flashAnimationSlide.SlideType == FlashAnimationSlideType.Ignore)
				{
					continue;
				}
				if ((int)flashAnimationSlide.SlideType == 0)
				{
					Slide slide = null;
					slide = PowerPointHelper2.DuplicateSlideTo(flashAnimationSlide.Slide, presentation, true, 10);
					if (slide != null)
					{
						// With insertIndex above 0, each copy goes to insertIndex plus the slides
						// already added, so a style's slides stay in order. With insertIndex 0,
						// copies are not moved.
						if (insertIndex > 0)
						{
							slide.MoveTo(insertIndex + addedSlides);
						}
					}
					else if (File.Exists(sourcePath))
					{
						// Both import calls pass one less than the target position. With
						// insertIndex 0 the position is Count + 1, so Count is passed.
						int position = ((insertIndex > 0) ? (insertIndex + addedSlides) : (presentation.Slides.Count + 1));
						slide = SlideTools3.ImportSlides(sourcePath, presentation, position - 1, flashAnimationSlide.SlideIndex, flashAnimationSlide.SlideIndex, null, true)[0];
					}
					if (slide != null)
					{
						addedSlides++;
						// Maps shape ids on the copy to shapes, group items included, so template
						// shapes can be found by ShapeID. ApplyShape updates entries as it deletes
						// or replaces shapes.
						Dictionary<int, Shape> shapesById = new Dictionary<int, Shape>();
						foreach (Shape slideShape in slide.Shapes)
						{
							shapesById.Add(slideShape.Id, slideShape);
							if (slideShape.Type != MsoShapeType.msoGroup)
							{
								continue;
							}
							foreach (Shape groupItem in slideShape.GroupItems)
							{
								shapesById.Add(groupItem.Id, groupItem);
							}
						}
						// With no texts, given pictures or downloaded pictures, the copy is kept
						// as it is.
						if (texts.Count > 0 || pictures.Count > 0 || randomPictures.Count > 0)
						{
							foreach (FlashAnimationShape animShape in flashAnimationSlide.GetShapes())
							{
								if (shapesById.ContainsKey(animShape.ShapeID))
								{
									ApplyShape(animShape, slide, ref shapesById, texts, pictures, randomPictures, 0, progress, out bool _, slideSize, round);
								}
							}
						}
					}
				}
				if (flashAnimationSlide.SlideType != FlashAnimationSlideType.Repeat)
				{
					continue;
				}
				// A Repeat slide is duplicated again and again while any shape still has text
				// left. repeatIndex counts the repeats, so each copy shows the next text window.
				bool allFinished = false;
				int repeatIndex = 0;
				while (!allFinished)
				{
					allFinished = true;
					bool shapeFinished = false;
					Slide repeatSlide = null;
					repeatSlide = PowerPointHelper2.DuplicateSlideTo(flashAnimationSlide.Slide, presentation, true, 10);
					if (repeatSlide != null)
					{
						if (insertIndex > 0)
						{
							repeatSlide.MoveTo(insertIndex + addedSlides);
						}
					}
					else if (File.Exists(sourcePath))
					{
						int repeatPosition = ((insertIndex > 0) ? (insertIndex + addedSlides) : (presentation.Slides.Count + 1));
						repeatSlide = SlideTools3.ImportSlides(sourcePath, presentation, repeatPosition - 1, flashAnimationSlide.SlideIndex, flashAnimationSlide.SlideIndex, null, true)[0];
					}
					// If a copy cannot be made, allFinished stays true and the loop ends rather than
					// spinning.
					if (repeatSlide == null)
					{
						continue;
					}
					addedSlides++;
					Dictionary<int, Shape> shapesById = new Dictionary<int, Shape>();
					foreach (Shape slideShape in repeatSlide.Shapes)
					{
						shapesById.Add(slideShape.Id, slideShape);
						if (slideShape.Type != MsoShapeType.msoGroup)
						{
							continue;
						}
						foreach (Shape groupItem2 in slideShape.GroupItems)
						{
							shapesById.Add(groupItem2.Id, groupItem2);
						}
					}
					// A repeat copy made with nothing left to place stays unfilled. allFinished is
					// still true, so the loop ends.
					if (texts.Count <= 0 && pictures.Count <= 0 && randomPictures.Count <= 0)
					{
						continue;
					}
					foreach (FlashAnimationShape animShape in flashAnimationSlide.GetShapes())
					{
						if (shapesById.ContainsKey(animShape.ShapeID))
						{
							ApplyShape(animShape, repeatSlide, ref shapesById, texts, pictures, randomPictures, repeatIndex, progress, out shapeFinished, slideSize, round);
						}
						// shapeFinished starts false and is only set when ApplyShape runs, so a shape
						// missing from the copy counts as unfinished. The loop then relies on
						// other shapes or the text running out.
						if (!shapeFinished)
						{
							allFinished = false;
						}
					}
					if (!allFinished)
					{
						repeatIndex++;
					}
				}
			}
			return addedSlides;
		}

		/// <summary>
		/// Fills one template shape and, recursively, its children. finished tells the Repeat loop
		/// whether this shape's text has no more windows to show. It stays true for shapes without
		/// text, for deleted shapes, and for ids missing from the map.
		/// </summary>
		private static void ApplyShape(FlashAnimationShape animShape, Slide slide, ref Dictionary<int, Shape> shapes, List<string> texts, List<string> pictures, List<string> randomPictures, int repeatIndex, ProgressCallback progress, out bool finished, SizeF slideSize, int round)
		{
			finished = true;
			if (!shapes.ContainsKey(animShape.ShapeID))
			{
				return;
			}
			Shape shape = shapes[animShape.ShapeID];
			// A shape is removed when it is marked deleted, when it is background music after
			// round 0, or when it is a transparent text shape whose text index has no input text.
			// It is dropped from the map first, so later lookups such as group fills skip it.
			if (animShape.IsDelete || (animShape.IsBackMusic && round != 0) || (animShape.IsTextShape && animShape.TextObj != null && animShape.TextObj.Index >= texts.Count && ShapeArranger.GetInstance().IsTransparentTextShape(shape)))
			{
				try
				{
					shapes.Remove(animShape.ShapeID);
					shape.Delete();
				}
				catch
				{
				}
				return;
			}
			if (animShape.IsTextShape && animShape.TextObj != null && animShape.TextObj.Index < texts.Count && ShapeArranger.GetInstance().IsTransparentTextShape(shape))
			{
				string windowText = "";
				string fullText = texts[animShape.TextObj.Index];
				int repeat = repeatIndex;
				bool reverse = animShape.TextObj.WordReverse;
				int windowStart = animShape.TextObj.WordStart;
				int windowLength = animShape.TextObj.WordNum;
				// Even split cuts the text into WordNum nearly equal parts, with the first
				// remainder parts one character longer; WordStart + repeat picks the part. A
				// 10-character text with WordNum 3 gives parts 0–3, 4–6 and 7–9. Part 3 would
				// start at 10 and is empty.
				if (animShape.TextObj.IsDividedEqually && animShape.TextObj.WordNum > 0)
				{
					int remainder = 0;
					int quotient = Math.DivRem(fullText.Length, animShape.TextObj.WordNum, out remainder);
					windowStart = quotient * (animShape.TextObj.WordStart + repeat);
					windowLength = quotient;
					if (remainder > 0)
					{
						windowStart += Math.Min(remainder, animShape.TextObj.WordStart + repeat);
					}
					if (animShape.TextObj.WordStart + repeat < remainder)
					{
						windowLength++;
					}
				}
				if (!string.IsNullOrEmpty(fullText))
				{
					// A fixed window advances by one window per repeat. With WordStart 2 and
					// WordNum 3, repeat 1 gives characters 5–7. Repeat 2 starts at 8, is clipped
					// to 8–9, and sets finished.
					if (!animShape.TextObj.IsDividedEqually && animShape.TextObj.WordNum > 0)
					{
						windowStart += repeat * windowLength;
					}
					if (!reverse)
					{
						// A start past the end leaves no text. WordNum 0, or a window running past
						// the end, takes the rest of the text.
						if (windowStart > fullText.Length)
						{
							windowLength = 0;
						}
						else if (windowLength == 0 || windowLength + windowStart > fullText.Length)
						{
							windowLength = fullText.Length - windowStart;
						}
						finished = windowStart + windowLength >= fullText.Length || windowStart >= fullText.Length;
					}
					else
					{
						// Reverse mode counts from the end. The start becomes an end offset, and
						// the window is the windowLength characters before it, clamped at 0. Length 10,
						// WordStart 2, WordNum 3 gives the range 5..7.
						windowStart = fullText.Length - windowStart;
						int newStart = ((windowLength == 0) ? 0 : (windowStart - windowLength));
						if (newStart < 0)
						{
							newStart = 0;
						}
						windowLength = windowStart - newStart;
						windowStart = newStart;
						if (windowLength <= 0)
						{
							windowLength = 0;
						}
						finished = windowStart <= 0;
					}
				}
				else
				{
					windowStart = 0;
					windowLength = 0;
				}
				// Substring runs only when the start is inside the text and the length is
				// positive. A clipped window therefore yields empty text, and the shape is
				// blanked.
				if (windowStart >= 0 && windowStart < fullText.Length && windowLength > 0)
				{
					windowText = fullText.Substring(windowStart, windowLength);
				}
				if (!string.IsNullOrEmpty(windowText))
				{
					// Word split is skipped for grouped shapes and one-character windows. It lays
					// the window out in a temporary text box styled like the shape, then replaces
					// the shape with the pieces.
					if (animShape.TextObj.WordSplit && windowText.Length > 1 && !PowerPointHelpers.IsGroupedShape(shape))
					{
						// The split bounds come from WordSplitRect, or from the stored shape
						// bounds when WordSplitRect is empty.
						RectangleF splitBounds = ((animShape.TextObj.WordSplitRect == Rectangle.Empty) ? animShape.Bound : animShape.TextObj.WordSplitRect);
						Shape textbox = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 0f, 0f, 0f, 0f);
						textbox.TextFrame.TextRange.Text = windowText;
						// PickUp and Apply copy the template shape's formatting onto the new text
						// box before it is sized.
						shape.PickUp();
						textbox.Apply();
						textbox.TextFrame.WordWrap = MsoTriState.msoTrue;
						textbox.TextFrame.AutoSize = PpAutoSize.ppAutoSizeShapeToFitText;
						textbox.Width = splitBounds.Width;
						textbox.Height = splitBounds.Height;
						int lineCount = ShapeArranger.GetInstance().CountLines(textbox);
						float fontSize = textbox.TextFrame.TextRange.Font.Size;
						// Shrinks the font one point at a time, never below 1, until CountLines
						// reports a single line and the box fits the split bounds.
						while (fontSize > 1f && (lineCount > 1 || textbox.Width > splitBounds.Width || textbox.Height > splitBounds.Height))
						{
							fontSize -= 1f;
							if (fontSize < 1f)
							{
								fontSize = 1f;
							}
							lineCount = ShapeArranger.GetInstance().CountLines(textbox);
							textbox.TextFrame.TextRange.Font.Size = fontSize;
						}
						textbox.TextFrame.AutoSize = PpAutoSize.ppAutoSizeNone;
						textbox.TextFrame.TextRange.ParagraphFormat.Alignment = PpParagraphAlignment.ppAlignDistribute;
						textbox.TextFrame.VerticalAnchor = MsoVerticalAnchor.msoAnchorMiddle;
						textbox.Width = splitBounds.Width;
						textbox.Height = splitBounds.Height;
						textbox.Left = splitBounds.Left;
						textbox.Top = splitBounds.Top;
						// Each returned piece takes the template's place through ReplaceShape. It
						// then gets the fitted font size and no wrapping, and its position from
						// before ReplaceShape is restored.
						List<Shape> splitShapes = ShapeArranger.GetInstance().SplitTextIntoShapes(textbox, 4, true, false);
						foreach (Shape splitShape in splitShapes)
						{
							float left = splitShape.Left;
							float top = splitShape.Top;
							ShapeArranger.GetInstance().ReplaceShape(shape, splitShape, false, true, false, true, true, false, false, true);
							splitShape.TextFrame.TextRange.Font.Size = fontSize;
							splitShape.TextFrame.WordWrap = MsoTriState.msoFalse;
							splitShape.TextFrame.AutoSize = PpAutoSize.ppAutoSizeShapeToFitText;
							splitShape.Left = left;
							splitShape.Top = top;
						}
						// The first piece stands in for the template in the map, and the template
						// is deleted.
						shapes[animShape.ShapeID] = splitShapes[0];
						shape.Delete();
					}
					else
					{
						ShapeArranger.GetInstance().FitTextToShape(shape, windowText, 1, !animShape.TextObj.AutoSize, true, null, animShape.TextObj.FixedSize, false);
					}
				}
				else
				{
					shape.TextFrame.TextRange.Text = "";
				}
				// Moving applies only to text that is not split. steps is the number of windows
				// minus one. A 10-character text with WordStart 2 and WordNum 3 gives 8/3 = 2
				// remainder 2, so 3 windows and steps 2; an even split into 3 also gives 2. Random
				// mode keeps 1, which MoveShape ignores, and repeatIndex picks the stop.
				if (!string.IsNullOrEmpty(windowText) && animShape.TextObj.WordMoveMode != FlashAnimationMoveMode.NoMove && !animShape.TextObj.WordSplit)
				{
					int steps = 1;
					if (animShape.TextObj.WordMoveMode != FlashAnimationMoveMode.Random)
					{
						string sourceText = texts[animShape.TextObj.Index];
						if (!string.IsNullOrEmpty(sourceText) && animShape.TextObj.WordNum > 0)
						{
							int remainder2 = 0;
							if (animShape.TextObj.IsDividedEqually)
							{
								steps = animShape.TextObj.WordNum;
							}
							else
							{
								steps = Math.DivRem(sourceText.Length - animShape.TextObj.WordStart, animShape.TextObj.WordNum, out remainder2);
							}
							if (remainder2 > 0)
							{
								steps++;
							}
						}
						steps--;
					}
					MoveShape(shape, shape, animShape.TextObj.WordMoveMode, steps, repeatIndex, slideSize);
				}
			}
			// Downloaded pictures are appended after the given ones only for RandomPic shapes, so
			// an index past the given list reaches them.
			List<string> availablePictures = new List<string>(pictures);
			if (animShape.IsPictureShape && animShape.PictureObj.RandomPic)
			{
				availablePictures.AddRange(randomPictures);
			}
			if (animShape.IsPictureShape && animShape.PictureObj != null && animShape.PictureObj.Index < availablePictures.Count)
			{
				// A repeating shape places pictures Index through Index + RepeatMaxTimes - 1; any
				// other shape places only Index. The loop also stops at the end of the list.
				int endIndex = (animShape.PictureObj.IsRepeat ? (animShape.PictureObj.Index + animShape.PictureObj.RepeatMaxTimes) : (animShape.PictureObj.Index + 1));
				int pictureIndex = animShape.PictureObj.Index;
				while (pictureIndex < endIndex && pictureIndex < availablePictures.Count)
				{
					string picturePath = availablePictures[pictureIndex];
					if (File.Exists(picturePath))
					{
						// Effects write a processed copy to the temp folder. The blur reloads the
						// file into a Bitmap, blurs the whole image and saves it under a new name
						// with the same extension.
						bool isTempCopy = false;
						// Effects write a processed copy to the temp folder. isTempCopy marks it for
						// deletion once placed, so the user's file is never removed.
						if (animShape.PictureObj.Effect == FlashAnimationPictureEffect.GaussianBlur)
						{
							Bitmap bitmap = new Bitmap(Image.FromFile(picturePath));
							FileInfo fileInfo = new FileInfo(picturePath);
							string blurredPath = GetTempWorkFolder() + Guid.NewGuid().ToString() + fileInfo.Extension;
							Rectangle r = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
							ImageEffects.ApplyBlurEffect(ref bitmap, ref r, 20f, false);
							bitmap.Save(blurredPath);
							bitmap.Dispose();
							picturePath = blurredPath;
							isTempCopy = true;
						}
						else if (animShape.PictureObj.Effect == FlashAnimationPictureEffect.ShakeBlue || animShape.PictureObj.Effect == FlashAnimationPictureEffect.ShakeRed)
						{
							FileInfo fileInfo2 = new FileInfo(picturePath);
							string tintedPath = GetTempWorkFolder() + Guid.NewGuid().ToString() + fileInfo2.Extension;
							Color color = ((animShape.PictureObj.Effect == FlashAnimationPictureEffect.ShakeBlue) ? SlideAnimator.SecondaryColor : SlideAnimator.PrimaryColor);
							Image image = Image.FromFile(picturePath);
							Size size = image.Size;
							image.Dispose();
							// The tint effect resizes by the bound height (width 0) when the
							// picture is relatively wider than the bounds, and by the bound width
							// otherwise. A 1600×900 picture in 400×300 bounds is sized to height
							// 300. ShakeBlue tints with SlideAnimator's secondary colour and
							// ShakeRed with its primary colour.
							float pictureAspect = (float)size.Width / (float)size.Height;
							float boundAspect = animShape.Bound.Width / animShape.Bound.Height;
							tintedPath = ((pictureAspect > boundAspect) ? ImageEffects.ResizeAndTintImageFile(picturePath, color, tintedPath, 0, (int)animShape.Bound.Height) : ImageEffects.ResizeAndTintImageFile(picturePath, color, tintedPath, (int)animShape.Bound.Width, 0));
							picturePath = tintedPath;
							isTempCopy = true;
						}
						// In a group, only the IsFirstGroup member acts: it fills every group
						// shape still in the map with the same picture. The other members place
						// nothing.
						if (animShape.PictureObj.GroupShapeIds.Count > 0)
						{
							if (animShape.PictureObj.IsFirstGroup)
							{
								List<Shape> groupShapes = new List<Shape>();
								foreach (int groupShapeId in animShape.PictureObj.GroupShapeIds)
								{
									if (shapes.ContainsKey(groupShapeId))
									{
										groupShapes.Add(shapes[groupShapeId]);
									}
								}
								ShapeArranger.GetInstance().FillShapesWithImage(groupShapes, picturePath, false, null, null, false);
							}
						}
						else if (pictureIndex == animShape.PictureObj.Index)
						{
							Shape replaced = ReplaceWithPicture(shape, picturePath);
							if (PowerPointHelpers.IsShapeAccessible(replaced))
							{
								shapes[animShape.ShapeID] = replaced;
							}
						}
						else
						{
							// Each later repeat pastes a copy of the current shape at its position
							// and swaps in the next picture. With RepeatMove, the copy is placed
							// at step (pictureIndex - Index) of RepeatMaxTimes - 1. Index 2 with
							// RepeatMaxTimes 3 places pictures 2, 3 and 4: picture 3 moves halfway
							// toward the mirror point and picture 4 all the way.
							Shape templateShape = shapes[animShape.ShapeID];
							PowerPointHelper2.CopyShape(templateShape);
							Shape repeatCopy = slide.Shapes.Paste()[1];
							repeatCopy.Top = templateShape.Top;
							repeatCopy.Left = templateShape.Left;
							repeatCopy = ReplaceWithPicture(repeatCopy, picturePath);
							if (animShape.PictureObj.RepeatMove != FlashAnimationMoveMode.NoMove)
							{
								int steps2 = 0;
								if (animShape.PictureObj.RepeatMove != FlashAnimationMoveMode.Random)
								{
									steps2 = endIndex - animShape.PictureObj.Index;
									steps2--;
								}
								MoveShape(templateShape, repeatCopy, animShape.PictureObj.RepeatMove, steps2, pictureIndex - animShape.PictureObj.Index, slideSize);
							}
						}
						if (isTempCopy)
						{
							try
							{
								File.Delete(picturePath);
							}
							catch
							{
							}
						}
					}
					pictureIndex++;
				}
			}
			if (animShape.ChildList.Count <= 0)
			{
				return;
			}
			// A child whose text is unfinished makes the parent unfinished, so the Repeat loop
			// keeps going.
			foreach (FlashAnimationShape child in animShape.ChildList)
			{
				bool childFinished;
				ApplyShape(child, slide, ref shapes, texts, pictures, randomPictures, repeatIndex, progress, out childFinished, slideSize, round);
				if (!childFinished)
				{
					finished = false;
				}
			}
		}

		/// <summary>
		/// Places target relative to source. Diagonal, Horizontal and Vertical move the centre
		/// toward its mirror point across the slide centre by step/steps of the distance;
		/// Horizontal keeps only the x part and Vertical only the y part. With slide width 960,
		/// centre x 100, steps 2 and step 1, x moves by (860 - 100) / 2 = 380. steps 0 leaves the
		/// shape in place. Random picks left and top in [0, slide size minus shape size).
		/// </summary>
		private static void MoveShape(Shape source, Shape target, FlashAnimationMoveMode mode, int steps, int step, SizeF slideSize)
		{
			if (mode == FlashAnimationMoveMode.NoMove)
			{
				return;
			}
			float left = source.Left;
			float top = source.Top;
			if (mode == FlashAnimationMoveMode.Diagonal || mode == FlashAnimationMoveMode.Horizontal || mode == FlashAnimationMoveMode.Vertical)
			{
				int stepCount = steps;
				if (stepCount > 0)
				{
					float centerX = left + source.Width / 2f;
					float centerY = top + source.Height / 2f;
					float mirrorX = slideSize.Width - centerX;
					float mirrorY = slideSize.Height - centerY;
					float offsetX = (mirrorX - centerX) / (float)stepCount * (float)step;
					float offsetY = (mirrorY - centerY) / (float)stepCount * (float)step;
					if (mode == FlashAnimationMoveMode.Horizontal)
					{
						offsetY = 0f;
					}
					if (mode == FlashAnimationMoveMode.Vertical)
					{
						offsetX = 0f;
					}
					left += offsetX;
					top += offsetY;
				}
			}
			else if (mode == FlashAnimationMoveMode.Random)
			{
				int maxLeft = (int)(slideSize.Width - source.Width);
				int maxTop = (int)(slideSize.Height - source.Height);
				Random random = new Random(Guid.NewGuid().GetHashCode());
				left = random.Next(maxLeft);
				top = random.Next(maxTop);
			}
			target.Left = left;
			target.Top = top;
		}

		/// <summary>
		/// Puts picturePath into shape in one of three ways and returns the shape now in place. A
		/// picture-type shape is replaced by a new picture added at its natural size (-1 width and
		/// height), fitted and cropped to the old size, swapped in by ReplaceShape, and given the
		/// old name. A shape with a visible picture or texture fill has the fill changed and
		/// cropped. Text with a picture or texture font fill gets the new fill. Any other shape is
		/// returned unchanged.
		/// </summary>
		public static Shape ReplaceWithPicture(Shape shape, string picturePath)
		{
			if (shape.Type == MsoShapeType.msoLinkedPicture || shape.Type == MsoShapeType.msoPicture || shape.Type == GraphicShapeType)
			{
				string name = shape.Name;
				Shape picture = PowerPointHelpers.GetOwningSlide(shape).Shapes.AddPicture(picturePath, MsoTriState.msoFalse, MsoTriState.msoTrue, 0f, 0f, -1f, -1f);
				bool needsFill = false;
				FitPicture(picture, new SizeF(shape.Width, shape.Height), out needsFill);
				ShapeArranger.GetInstance().ReplaceShape(shape, picture, false, true, true, false, true, false, true, false);
				shape = picture;
				if (needsFill)
				{
					Color clr = ColorParser.GetDominantColor(picturePath);
					int rGB = ColorMatcher.ToBgrHex(clr);
					shape.Fill.Solid();
					shape.Fill.ForeColor.RGB = rGB;
				}
				shape.Name = name;
			}
			else if (shape.Fill.Visible == MsoTriState.msoTrue && (shape.Fill.Type == MsoFillType.msoFillPicture || shape.Fill.Type == MsoFillType.msoFillTextured))
			{
				Image image = Image.FromFile(picturePath);
				SizeF pictureSize = image.Size;
				image.Dispose();
				shape.Fill.UserPicture(picturePath);
				Application.DoEvents();
				CropFillPicture(shape, pictureSize);
			}
			else if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame2.HasText == MsoTriState.msoTrue && shape.TextFrame2.TextRange.Font.Fill.Visible == MsoTriState.msoTrue && (shape.TextFrame2.TextRange.Font.Fill.Type == MsoFillType.msoFillPicture || shape.TextFrame2.TextRange.Font.Fill.Type == MsoFillType.msoFillTextured))
			{
				Image image2 = Image.FromFile(picturePath);
				image2.Dispose();
				shape.TextFrame2.TextRange.Font.Fill.UserPicture(picturePath);
			}
			return shape;
		}

		/// <summary>
		/// Compares the aspect ratio of the second size with that of the first. It returns 0 when
		/// they are equal. It returns 1 when the second is square and the first is not, or when
		/// both lie on the same side of 1 and the second is further from 1. It returns 2 otherwise.
		/// First 2.0 with second 3.0 gives 1; with 1.5 or 0.5 it gives 2.
		/// </summary>
		private static int CompareAspect(SizeF shapeSize, SizeF pictureSize)
		{
			int result = 0;
			float pictureAspect = pictureSize.Width / pictureSize.Height;
			float shapeAspect = shapeSize.Width / shapeSize.Height;
			if (pictureAspect == 1f)
			{
				if (shapeAspect == 1f)
				{
					result = 0;
				}
				else if (shapeAspect > 1f)
				{
					result = 1;
				}
				else if (shapeAspect < 1f)
				{
					result = 1;
				}
			}
			else if (pictureAspect > 1f)
			{
				if (shapeAspect == 1f)
				{
					result = 2;
				}
				else if (shapeAspect > 1f && pictureAspect < shapeAspect)
				{
					result = 2;
				}
				else if (shapeAspect > 1f && pictureAspect > shapeAspect)
				{
					result = 1;
				}
				else if (shapeAspect > 1f && pictureAspect == shapeAspect)
				{
					result = 0;
				}
				else if (shapeAspect < 1f)
				{
					result = 2;
				}
			}
			else if (pictureAspect < 1f)
			{
				if (shapeAspect == 1f)
				{
					result = 2;
				}
				else if (shapeAspect > 1f)
				{
					result = 2;
				}
				else if (shapeAspect < 1f && pictureAspect > shapeAspect)
				{
					result = 2;
				}
				else if (shapeAspect < 1f && pictureAspect < shapeAspect)
				{
					result = 1;
				}
				else if (shapeAspect < 1f && pictureAspect == shapeAspect)
				{
					result = 0;
				}
			}
			return result;
		}

		/// <summary>
		/// Scales a fill picture to cover the shape by applying the larger of the two scale factors
		/// to both sides. When the scales differ and CompareAspect gives 2, the overflowing side
		/// gets an offset of half its excess. A 100×300 picture in a 200×100 shape scales by 2 to
		/// 200×600, and PictureOffsetY becomes (600 - 100) / 2 = 250.
		/// </summary>
		private static void CropFillPicture(Shape shape, SizeF pictureSize)
		{
			if ((int)AnimationStore.CurrentAnimation.AppType == 0 && (int)AnimationStore.CurrentAnimation.appVersion <= 2)
			{
				return;
			}
			float heightScale = shape.Height / pictureSize.Height;
			float widthScale = shape.Width / pictureSize.Width;
			float scale = Math.Max(heightScale, widthScale);
			shape.PictureFormat.Crop.PictureHeight = pictureSize.Height * scale;
			shape.PictureFormat.Crop.PictureWidth = pictureSize.Width * scale;
			if (!GeometryHelper.FloatApproxEqual(widthScale, heightScale, 1E-05f) && CompareAspect(new SizeF(shape.Width, shape.Height), new SizeF(shape.PictureFormat.Crop.PictureWidth, shape.PictureFormat.Crop.PictureHeight)) == 2)
			{
				float offsetX = (pictureSize.Width * scale - shape.Width) / 2f;
				float offsetY = (pictureSize.Height * scale - shape.Height) / 2f;
				shape.PictureFormat.Crop.PictureOffsetY = ((widthScale > heightScale) ? offsetY : 0f);
				shape.PictureFormat.Crop.PictureOffsetX = ((widthScale < heightScale) ? offsetX : 0f);
			}
		}

		/// <summary>
		/// Sizes a new picture against targetSize. Equal aspects just set both sides. Otherwise the
		/// size comes from ComputeFitRectangle, and the overflow, converted to crop units with
		/// GetCropUnit, is trimmed. CompareAspect 1 splits the trim evenly on all sides; 2 takes it
		/// all from the bottom and right, keeping the top-left. With a crop unit of 1, a picture
		/// 300 high against a target 200 high gets CropTop and CropBottom 50 each for 1, or
		/// CropBottom 100 for 2.
		/// </summary>
		private static void FitPicture(Shape shape, SizeF targetSize, out bool needsFill)
		{
			int aspectComparison = CompareAspect(new SizeF(shape.Width, shape.Height), targetSize);
			needsFill = false;
			if (aspectComparison == 0)
			{
				shape.Width = targetSize.Width;
				shape.Height = targetSize.Height;
				return;
			}
			if (aspectComparison == 1 || aspectComparison == 2)
			{
				RectangleF rectangleF = ShapeArranger.GetInstance().ComputeFitRectangle(new SizeF(targetSize.Width, targetSize.Height), new SizeF(shape.Width, shape.Height), true);
				shape.Width = rectangleF.Width;
				shape.Height = rectangleF.Height;
				float cropY = (shape.Height - targetSize.Height) / 2f;
				float cropX = (shape.Width - targetSize.Width) / 2f;
				float cropUnit = GetCropUnit(shape);
				if (aspectComparison == 1)
				{
					shape.PictureFormat.CropTop = cropY / cropUnit;
					shape.PictureFormat.CropBottom = cropY / cropUnit;
					shape.PictureFormat.CropLeft = cropX / cropUnit;
					shape.PictureFormat.CropRight = cropX / cropUnit;
				}
				else
				{
					shape.PictureFormat.CropTop = 0f;
					shape.PictureFormat.CropLeft = 0f;
					shape.PictureFormat.CropBottom = cropY / cropUnit * 2f;
					shape.PictureFormat.CropRight = cropX / cropUnit * 2f;
				}
			}
			else
			{
				RectangleF rectangleF2 = ShapeArranger.GetInstance().ComputeFitRectangle(new SizeF(targetSize.Width, targetSize.Height), new SizeF(shape.Width, shape.Height), false);
				shape.Width = rectangleF2.Width;
				shape.Height = rectangleF2.Height;
				needsFill = true;
				float cropY = (shape.Height - targetSize.Height) / 2f;
				float cropX = (shape.Width - targetSize.Width) / 2f;
				float cropUnit = GetCropUnit(shape);
				shape.PictureFormat.CropTop = cropY / cropUnit;
				shape.PictureFormat.CropBottom = cropY / cropUnit;
				shape.PictureFormat.CropLeft = cropX / cropUnit;
				shape.PictureFormat.CropRight = cropX / cropUnit;
			}
		}

		/// <summary>
		/// Measures how many points of height one crop unit removes, by raising CropTop by 1,
		/// reading the height and restoring CropTop. If the height drops from 200 to 199.5, the
		/// unit is 0.5, so trimming 10 points needs 20 units.
		/// </summary>
		private static float GetCropUnit(Shape shape)
		{
			float result = 1f;
			float cropTop = shape.PictureFormat.CropTop;
			float height = shape.Height;
			shape.PictureFormat.CropTop = cropTop + 1f;
			float height2 = shape.Height;
			shape.PictureFormat.CropTop = cropTop;
			result = height - height2;
			return result;
		}

		/// <summary>
		/// Tags the slide, every top-level shape, and the items of groups with at most 50 members
		/// with value. The tag name is one of two string-table names, picked by useAlternateTag.
		/// Nothing is done for a slide that IsSlideAccessible rejects.
		/// </summary>
		public static void SetTagOnSlideAndShapes(Slide slide, string value, bool useAlternateTag)
		{
			string tagName = (useAlternateTag ? StringTable.GetString2(196596) : StringTable.GetString2(196554));
			if (PowerPointHelpers.IsSlideAccessible(slide))
			{
				PowerPointHelpers.SetSlideTag(slide, tagName, value);
				IEnumerator enumerator = slide.Shapes.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						Shape shape = (Shape)enumerator.Current;
						PowerPointHelpers.SetShapeTag(shape, tagName, value);
						if (shape.Type != MsoShapeType.msoGroup || shape.GroupItems.Count > 50)
						{
							continue;
						}
						foreach (Shape groupItem in shape.GroupItems)
						{
							PowerPointHelpers.SetShapeTag(groupItem, tagName, value);
						}
					}
					return;
				}
				finally
				{
					if (enumerator is IDisposable disposable)
					{
						disposable.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Scales the advance time of auto-advancing slides by factor from a stored original rather
		/// than from the current value. The original is saved in a slide tag the first time, and
		/// again when resetOriginal is set. An original of 4 s with factor 1.5 gives 6 s, and a
		/// later factor 0.5 gives 2 s, not 3 s. A tag that fails to parse counts as 0.
		/// </summary>
		public static void ScaleAdvanceTimes(Presentation presentation, float factor, bool resetOriginal = false)
		{
			foreach (Slide slide in presentation.Slides)
			{
				if (slide.SlideShowTransition.AdvanceOnTime != MsoTriState.msoTrue)
				{
					continue;
				}
				bool hasTag = PowerPointHelpers.SlideHasTag(slide, StringTable.GetString2(196650));
				if (resetOriginal || !hasTag)
				{
					PowerPointHelpers.SetSlideTag(slide, StringTable.GetString2(196650), slide.SlideShowTransition.AdvanceTime.ToString());
				}
				float.TryParse(PowerPointHelpers.GetSlideTagValue(slide, StringTable.GetString2(196650)), out float originalTime);
				slide.SlideShowTransition.AdvanceTime = originalTime * factor;
			}
		}

		/// <summary>
		/// Reports the current speed as a truncated percentage of the stored original, taken from
		/// the first auto-advancing slide with a positive original; 6 s against 4 s gives 150.
		/// Returns 100 when no slide qualifies.
		/// </summary>
		public static int GetAdvanceTimePercent(Presentation presentation)
		{
			int percent = 100;
			foreach (Slide slide in presentation.Slides)
			{
				if (slide.SlideShowTransition.AdvanceOnTime != MsoTriState.msoTrue)
				{
					continue;
				}
				bool hasTag = PowerPointHelpers.SlideHasTag(slide, StringTable.GetString2(196650));
				if (hasTag && float.TryParse(PowerPointHelpers.GetSlideTagValue(slide, StringTable.GetString2(196650)), out float originalTime) && originalTime > 0f)
				{
					percent = (int)(slide.SlideShowTransition.AdvanceTime * 100f / originalTime);
					break;
				}
			}
			return percent;
		}

		/// <summary>
		/// Swaps tagged background music for musicPath. For a tagged sound shape whose tags mark it
		/// as background music, a new sound is added at its position, with its shape tag and play
		/// settings copied and looping set from loop. On each slide, the scan stops after the first
		/// successful swap. The old shapes are deleted after all slides are scanned. A failed
		/// insert keeps the old shape. A new shape that is not a sound is deleted and the method
		/// returns at once, leaving every old shape in place.
		/// </summary>
		public static void ReplaceBackgroundMusic(Presentation presentation, string musicPath, bool loop)
		{
			List<Shape> musicShapes = new List<Shape>();
			foreach (Slide slide in presentation.Slides)
			{
				foreach (Shape shape in slide.Shapes)
				{
					if (shape.Type != MsoShapeType.msoMedia || shape.MediaType != PpMediaType.ppMediaTypeSound || !PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(196206)))
					{
						continue;
					}
					FlashAnimationShape flashAnimationShape = new FlashAnimationShape(shape);
					flashAnimationShape.ApplyTags(PowerPointHelpers.GetShapeTagValue(shape, StringTable.GetString2(196206)));
					if (!flashAnimationShape.IsBackMusic)
					{
						continue;
					}
					musicShapes.Add(shape);
					try
					{
						Shape newMusic = slide.Shapes.AddMediaObject2(musicPath, MsoTriState.msoFalse, MsoTriState.msoTrue, 0f, 0f, -1f, -1f);
						if (newMusic.Type != MsoShapeType.msoMedia || newMusic.MediaType != PpMediaType.ppMediaTypeSound)
						{
							newMusic.Delete();
							return;
						}
						PowerPointHelpers.SetShapeTag(newMusic, StringTable.GetString2(196206), flashAnimationShape.GetTags());
						newMusic.Left = shape.Left;
						newMusic.Top = shape.Top;
						newMusic.AnimationSettings.AdvanceMode = shape.AnimationSettings.AdvanceMode;
						newMusic.AnimationSettings.PlaySettings.PlayOnEntry = shape.AnimationSettings.PlaySettings.PlayOnEntry;
						newMusic.AnimationSettings.PlaySettings.HideWhileNotPlaying = shape.AnimationSettings.PlaySettings.HideWhileNotPlaying;
						newMusic.AnimationSettings.PlaySettings.StopAfterSlides = shape.AnimationSettings.PlaySettings.StopAfterSlides;
						newMusic.AnimationSettings.PlaySettings.PauseAnimation = shape.AnimationSettings.PlaySettings.PauseAnimation;
						newMusic.AnimationSettings.PlaySettings.RewindMovie = shape.AnimationSettings.PlaySettings.RewindMovie;
						newMusic.AnimationSettings.PlaySettings.LoopUntilStopped = (loop ? MsoTriState.msoTrue : MsoTriState.msoFalse);
						newMusic.AnimationSettings.AnimateBackground = shape.AnimationSettings.AnimateBackground;
						break;
					}
					catch
					{
						musicShapes.Remove(shape);
					}
				}
			}
			foreach (Shape musicShape in musicShapes)
			{
				musicShape.Delete();
			}
		}

		/// <summary>
		/// Picks count distinct random files from a cache folder in the temp work folder. When the
		/// folder holds 50 files or fewer, or fewer than count, DownloadPictureSet is asked for
		/// max(5, count) pictures first. Fewer than count are returned if the folder still holds
		/// too few files.
		/// </summary>
		internal static List<string> GetRandomPictures(int count = 5, string category = "")
		{
			string pictureFolder = GetTempWorkFolder() + StringTable.GetString2(196690);
			PathHelper.DirectoryCreate(pictureFolder);
			string[] files = Directory.GetFiles(pictureFolder);
			if (files.Length <= 50 || files.Length < count)
			{
				DownloadPictureSet(Math.Max(5, count), category);
			}
			Random random = new Random(Guid.NewGuid().GetHashCode());
			List<string> candidates = new List<string>(Directory.GetFiles(pictureFolder));
			List<string> chosen = new List<string>();
			while (candidates.Count > 0 && chosen.Count < count)
			{
				int index = random.Next(candidates.Count);
				chosen.Add(candidates[index]);
				candidates.RemoveAt(index);
			}
			return chosen;
		}

		/// <summary>
		/// Asks the picture service for count pictures and downloads them into the same cache
		/// folder. It returns key to local path for each file that exists afterwards. Two strings
		/// are built in step: one becomes the query, and the other, with a Unix timestamp appended,
		/// is hashed with MD5 and sent with the timestamp as a signature. The optional parts
		/// (current version, category, installer arguments and endpoint) are added to both strings
		/// only when non-empty.
		/// </summary>
		internal static Dictionary<string, string> DownloadPictureSet(int count = 5, string category = "")
		{
			string text = GetTempWorkFolder() + StringTable.GetString2(196690);
			PathHelper.DirectoryCreate(text);
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			Dictionary<string, string> dictionary2 = new Dictionary<string, string>();
			string text2 = UpdateManager.GetInstance().GetInstallerArgs();
			string text3 = PowerPointHelpers.GetInstance().GetEndpoint();
			string arg = count.ToString();
			string arg2 = RequestHelper.UnixTimestampString(DateTime.Now);
			string arg3 = StringTable.GetString2(112526);
			string arg4 = StringTable.GetString2(64564);
			string text4 = UpdateManager.GetInstance().CurrentVersion;
			if (!string.IsNullOrEmpty(text4))
			{
				arg3 += string.Format(StringTable.GetString2(114436), text4);
				arg4 += string.Format(StringTable.GetString2(114460), text4);
			}
			if (!string.IsNullOrEmpty(category))
			{
				arg3 += string.Format(StringTable.GetString2(196718), category);
				arg4 += string.Format(StringTable.GetString2(196742), category);
			}
			if (!string.IsNullOrEmpty(text2))
			{
				arg3 = arg3 + StringTable.GetString2(113002) + text2;
				arg4 += string.Format(StringTable.GetString2(114486), text2);
			}
			arg3 += string.Format(StringTable.GetString2(196770), arg);
			arg4 += string.Format(StringTable.GetString2(196794), arg);
			if (!string.IsNullOrEmpty(text3))
			{
				arg3 += string.Format(StringTable.GetString2(113772), text3);
				arg4 += string.Format(StringTable.GetString2(113800), text3);
			}
			arg3 += arg2;
			arg3 = RequestHelper.ComputeMd5Hex(arg3);
			// The query is appended to the base returned by SettingsLoader.GetBannerText, and the
			// request times out after 100000.
			string query = SettingsLoader.GetBannerText() + arg4 + string.Format(StringTable.GetString2(112594), arg2, arg3);
			object response = RequestHelper.SendGetRequest(query, 100000, "", null, true);
			if (response != null)
			{
				// The response stream comes from invoking a method, named by the string table, on
				// the returned object through reflection.
				Stream stream = (Stream)response.GetType().InvokeMember(StringTable.GetString2(95480), BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, response, null);
				if (stream != null)
				{
					try
					{
						StreamReader streamReader = new StreamReader(stream, Encoding.GetEncoding(StringTable.GetString2(71922)));
						string value = streamReader.ReadToEnd();
						Dictionary<string, object> dictionary3 = JsonConvert.DeserializeObject<Dictionary<string, object>>(value);
						int result = 0;
						// Only a status field of 200 is accepted. Each list item needs both key
						// fields, and the first item with a given key wins. A read or parse error
						// is swallowed and leaves the map empty or partly filled.
						if (int.TryParse(dictionary3[StringTable.GetString2(112644)].ToString(), out result) && result == 200)
						{
							ArrayList arrayList = JsonConvert.DeserializeObject<ArrayList>(dictionary3[StringTable.GetString2(73804)].ToString());
							if (arrayList != null)
							{
								foreach (object item in arrayList)
								{
									Dictionary<string, string> dictionary4 = JsonConvert.DeserializeObject<Dictionary<string, string>>(item.ToString());
									if (dictionary4.ContainsKey(StringTable.GetString2(65014)) && dictionary4.ContainsKey(StringTable.GetString2(196822)) && !dictionary.ContainsKey(dictionary4[StringTable.GetString2(65014)].ToString()))
									{
										dictionary.Add(dictionary4[StringTable.GetString2(65014)].ToString(), dictionary4[StringTable.GetString2(196822)].ToString());
									}
								}
							}
						}
					}
					catch (Exception)
					{
					}
					stream.Dispose();
				}
				((IDisposable)response).Dispose();
			}
			foreach (KeyValuePair<string, string> item2 in dictionary)
			{
				// The key becomes the file name, so keys with characters not allowed in file names
				// are skipped. If the downloader saved the file elsewhere, the path it reports is
				// used.
				if (item2.Key.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
				{
					continue;
				}
				string strLocalFile = text + item2.Key + StringTable.GetString2(58226);
				DownLoadInfo downLoadInfo = new DownLoadInfo();
				downLoadInfo.StrUrl = item2.Value;
				FileDownloader fileDownloader = new FileDownloader(downLoadInfo);
				fileDownloader.DownloadFile(FileDownloader.GetSendParam(downLoadInfo.StrUrl, downLoadInfo), strLocalFile, false);
				if (!File.Exists(strLocalFile) && File.Exists(downLoadInfo.StrLocalFile))
				{
					strLocalFile = downLoadInfo.StrLocalFile;
				}
				if (File.Exists(strLocalFile))
				{
					dictionary2.Add(item2.Key, strLocalFile);
				}
			}
			return dictionary2;
		}

		/// <summary>
		/// Sets text on the shape without wrapping, then grows or shrinks the font to fit bounds.
		/// With empty bounds, the area runs from the shape to the slide edges, keeping the shape's
		/// height. A shape wholly in the left half keeps its right edge and reaches the left edge.
		/// One wholly in the right half keeps its left edge and reaches the right edge. One across
		/// the middle spans both. A 960×540 size is used when the shape has no owning slide.
		/// </summary>
		internal static void FitTextToBounds(Shape shape, string text, RectangleF bounds)
		{
			RectangleF shapeBounds = new RectangleF(shape.Left, shape.Top, shape.Width, shape.Height);
			RectangleF targetBounds = bounds;
			ShapeArranger.GetInstance().CountLines(shape);
			if (targetBounds.Equals(RectangleF.Empty))
			{
				SizeF slideSize = new SizeF(960f, 540f);
				Slide slide = PowerPointHelpers.GetOwningSlide(shape);
				if (slide != null)
				{
					Presentation presentation = PowerPointHelpers.GetPresentationFromShape(shape);
					slideSize = new SizeF(presentation.PageSetup.SlideWidth, presentation.PageSetup.SlideHeight);
				}
				float left = Math.Min(shapeBounds.Left, 0f);
				float right = Math.Max(shapeBounds.Right, slideSize.Width);
				if (shapeBounds.Right < slideSize.Width / 2f)
				{
					right = shapeBounds.Right;
				}
				else if (shapeBounds.Left > slideSize.Width / 2f)
				{
					left = shapeBounds.Left;
				}
				targetBounds = new RectangleF(left, shapeBounds.Y, right - left, shapeBounds.Height);
			}
			shape.TextFrame.TextRange.Text = text;
			shape.TextFrame.WordWrap = MsoTriState.msoFalse;
			shape.TextFrame.AutoSize = PpAutoSize.ppAutoSizeShapeToFitText;
			// Step search on the font size, starting with +16 points. After an overflow, a
			// positive step becomes minus half of itself. Once both sides fit again, a negative
			// step becomes plus half. The search stops when the step reaches 0 or the size would
			// drop under 1, for instance after steps 16, -8, +4, -2, +1 and then 0.
			int sizeStep = 16;
			float maxWidth = targetBounds.Width;
			float maxHeight = targetBounds.Height;
			while (sizeStep != 0)
			{
				float width = shape.Width;
				float height = shape.Height;
				if (width > maxWidth || height > maxHeight)
				{
					if (sizeStep > 0)
					{
						sizeStep = -Math.Abs(sizeStep / 2);
					}
				}
				else if (width < maxWidth && height < maxHeight && sizeStep < 0)
				{
					sizeStep = Math.Abs(sizeStep / 2);
				}
				if (Math.Abs(sizeStep) < 1)
				{
					break;
				}
				if (!(shape.TextFrame.TextRange.Font.Size + (float)sizeStep < 1f))
				{
					shape.TextFrame.TextRange.Font.Size = shape.TextFrame.TextRange.Font.Size + (float)sizeStep;
					continue;
				}
				break;
			}
		}
	}
}
