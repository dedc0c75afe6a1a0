/*
 * Turns smart layout sources into copies, zip files and finished PowerPoint slides. The copy, save
 * and load helpers all use the shared static layoutSerializer and return null or false before
 * using it when InitializeSerializer fails. The zip archives use folderName as their password.
 * Rendering inserts the stored slide into the presentation, pairs the design's shapes with the
 * slide's shapes by shape ID and sorts them into text and picture groups by block index. It then
 * applies pictures, the background, a preview image and the text blocks, and finally tags the
 * shapes and the slide.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml.Serialization;
using Ionic.Zip;
using KS3;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Newtonsoft.Json;
using TaldeMex.PersonalSmartLayout;
using SyvoMex;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace SmartLayoutExport
{
    partial class LayoutPublisher
    {
		/// <summary>
		/// Makes a deep copy by serializing the source to memory, rewinding and deserializing it.
		/// Only what the serializer writes is carried into the copy, and the result shares no
		/// object references with the input. Returns null for a null source or when the serializer
		/// cannot be set up.
		/// </summary>
		private static SmartLayoutSource CloneSource(SmartLayoutSource source)
        {
            if (source == null)
            {
                return null;
            }
            if (!InitializeSerializer())
            {
                return null;
            }
            using (Stream stream = new MemoryStream())
            {
                layoutSerializer.Serialize(stream, source);
                // The stream must be rewound to the start, or deserialization would begin reading
                // at the end of the data it just wrote.
                stream.Position = 0L;
                SmartLayoutSource result = (SmartLayoutSource)layoutSerializer.Deserialize(stream);
                stream.Close();
                stream.Dispose();
                return result;
            }
        }

		/// <summary>
		/// Serializes the source into memory and stores it as one password-protected entry, named
		/// pocket.xml unless entryName says otherwise. Returns false only when the serializer
		/// cannot be set up; errors while writing or saving the archive are not caught and reach
		/// the caller.
		/// </summary>
		private static bool SaveSourceToZip(SmartLayoutSource source, string zipPath, string entryName = "pocket.xml")
        {
            if (!InitializeSerializer())
            {
                return false;
            }
            using (ZipFile zipFile = new ZipFile(Encoding.Default))
            {
                Stream stream = new MemoryStream();
                layoutSerializer.Serialize(stream, source);
                stream.Position = 0L;
                // The password is set before AddEntry, so the entry is written encrypted with the
                // value of folderName.
                zipFile.Password = folderName;
                zipFile.AddEntry(entryName, stream);
                zipFile.Save(zipPath);
                zipFile.Dispose();
                stream.Close();
                stream.Dispose();
            }
            return true;
        }

		/// <summary>
		/// Reads back a source written by SaveSourceToZip. Only the first entry in the archive is
		/// read, whatever its name, and the same folderName password is used. A SystemException
		/// during deserialization is swallowed and null is returned.
		/// </summary>
		private static SmartLayoutSource LoadSourceFromZip(string zipPath)
        {
            if (!InitializeSerializer())
            {
                return null;
            }
            using (ZipFile zipFile = new ZipFile(zipPath))
            {
                zipFile.Password = folderName;
                // OpenReader is given the password directly as well as through zipFile.Password.
                Stream stream = zipFile[0].OpenReader(folderName);
                SmartLayoutSource result = null;
                try
                {
                    result = (SmartLayoutSource)layoutSerializer.Deserialize(stream);
                    stream.Dispose();
                }
                catch (SystemException)
                {
                }
                zipFile.Dispose();
                return result;
            }
        }

		/// <summary>
		/// Returns the layout source type and the layout shape type, in that order.
		/// </summary>
		private static Type[] GetSerializationTypes()
        {
            Type[] types = new Type[2];
			types[0] = typeof(TaldeMex.PersonalSmartLayout.SmartLayoutSource);
			types[1] = typeof(TaldeMex.PersonalSmartLayout.SmartLayoutShape);
            return types;
        }

		/// <summary>
		/// Best-effort cleanup of the temp directory: every file matching the resource-string
		/// pattern is deleted one at a time, and a file that cannot be deleted is skipped without
		/// stopping the rest.
		/// </summary>
		internal static void ClearTempFiles()
        {
            string path = CreateTempDirectory();
            foreach (string file in Directory.GetFiles(path, Resources3.StringTable.GetString2(147670)))
            {
                try
                {
                    File.Delete(file);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Returns true without creating a slide when the source is null or has no drawing data,
        /// returns false when any step after slide creation throws, and returns a failed result
        /// with code 1001 when no slide could be inserted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static BaseResult RenderSmartLayoutSlide(TaldeMex.PersonalSmartLayout.SmartLayoutSource source, SlideMapping.ExportOptions options, out Slide newSlide, Presentation presentation = null)
        {
            newSlide = null;
            if (source != null)
            {
                // Either stored form is enough to continue: PPTX data goes through a temporary
                // file, while drawing data is pasted from a stream.
                if (!string.IsNullOrEmpty(source.PPTDrawingData) || !string.IsNullOrEmpty(source.PPTXFileData))
                {
                    try
                    {
                        // Falls back to the active presentation when the caller does not pass one.
                        presentation = ((presentation == null) ? PowerPointTools2.PowerPointHelpers.GetActivePresentation() : presentation);
                        try
                        {
                            string pptxPath = CreateTempDirectory() + Guid.NewGuid().ToString() + Resources3.StringTable.GetString2(147690);
                            // The one-based insert position follows the requested slide index and
                            // is clamped to one past the last slide. For example, with 10 slides
                            // and a requested index of 12, the position 13 is cut to 11, so the
                            // slide is appended at the end.
                            int insertPosition = options.GetSlideIndex() + 1;
                            if (insertPosition > presentation.Slides.Count + 1)
                            {
                                insertPosition = presentation.Slides.Count + 1;
                            }
                            // When SavePptxFile cannot write the temporary PPTX, rendering falls
                            // back to pasting the PPT drawing data.
                            if (source.SavePptxFile(pptxPath))
                            {
                                // ImportSlide takes the zero-based position, while insertPosition is
                                // one-based for the paste path below.
                                newSlide = FormatCopying.SlideTools3.ImportSlide(pptxPath, presentation, insertPosition - 1, source.GetKeepRatioShapes());
                                // Lets pending window messages be processed before the temporary
                                // files are deleted.
                                System.Windows.Forms.Application.DoEvents();
                                ClearTempFiles();
                            }
                            else
                            {
                                // Up to five paste attempts are made from the same stream. When a
                                // slide is pasted and the host type is not APP_WPS, the pasted
                                // slide is duplicated, the pasted original is deleted, the
                                // duplicate is kept and the loop ends.
                                using (Stream stream = source.GetPptDrawingStream())
                                {
                                    for (int i = 0; i < 5; i++)
                                    {
                                        SlideRange slideRange = PowerPointClipboard.PowerPointHelper2.PasteSlidesFromStream(presentation, stream, insertPosition);
                                        if (slideRange != null && slideRange.Count > 0)
                                        {
                                            newSlide = slideRange[1];
                                        }
                                        if (newSlide != null && App.Animation.Shared.AnimationStore.CurrentAnimation.AppType != SyvoMex.TaldeMex.ApplicationType.APP_WPS)
                                        {
                                            Slide slide = PowerPointClipboard.PowerPointHelper2.DuplicateSlide(newSlide);
                                            newSlide.Delete();
                                            newSlide = slide;
                                            break;
                                        }
                                    }
                                    stream.Close();
                                    stream.Dispose();
                                }
                            }
                        }
                        catch
                        {
                            newSlide = null;
                        }
                        // Any failure to create the slide, whether an exception or an empty paste,
                        // is reported here rather than by the outer catch.
                        if (newSlide == null)
                        {
                            return new BaseResult(false, Resources3.StringTable.GetString2(147708), 1001);
                        }
                        // noBlocks is true only when the options hold neither texts nor pictures;
                        // it is passed to both the picture step and the text step.
                        bool noBlocks = options.GetTexts().Count == 0 && options.GetPictures().Count == 0;
                        Microsoft.Office.Interop.PowerPoint.Shape matchedShape;
                        // shapesById maps the shape IDs of the new slide to its shapes. The other
                        // two dictionaries collect the design shapes by text block index and by
                        // picture block index, and one index can gather several design shapes.
                        Dictionary<int, Shape> shapesById = new Dictionary<int, Shape>();
                        Dictionary<int, List<SmartLayoutShape>> textShapesByIndex = new Dictionary<int, List<SmartLayoutShape>>();
                        Dictionary<int, List<SmartLayoutShape>> pictureShapesByIndex = new Dictionary<int, List<SmartLayoutShape>>();
                        // Only visible shapes are indexed. Visible members of visible groups are
                        // added too, so nested shapes can be matched by ID. On a duplicate ID the
                        // first shape found is kept.
                        foreach (object obj in newSlide.Shapes)
                        {
                            Shape shape = (Shape)obj;
                            if (shape.Visible == MsoTriState.msoTrue)
                            {
                                if (!shapesById.ContainsKey((int)shape.Id))
                                {
                                    shapesById.Add((int)shape.Id, shape);
                                }
                                if (shape.Type == MsoShapeType.msoGroup)
                                {
                                    foreach (Shape member in shape.GroupItems)
                                    {
                                        if (member.Visible == MsoTriState.msoTrue && !shapesById.ContainsKey((int)member.Id))
                                        {
                                            shapesById.Add((int)member.Id, member);
                                        }
                                    }
                                }
                            }
                        }
                        // Design shapes whose ShapeID has no visible counterpart on the slide are
                        // skipped and take part in neither the text step nor the picture step.
                        foreach (SmartLayoutShape smartLayoutShape in source.SmartShapes)
                        {
                            matchedShape = null;
                            if (shapesById.ContainsKey((int)smartLayoutShape.ShapeID))
                            {
                                matchedShape = shapesById[(int)smartLayoutShape.ShapeID];
                            }
                            if (matchedShape != null)
                            {
                                // A matched group is handled child by child only when its member
                                // count equals the design's child count. Otherwise the design
                                // shape is filed as a single shape. A shape flagged as both text
                                // and picture goes into both dictionaries.
                                if (matchedShape.Type == MsoShapeType.msoGroup && matchedShape.GroupItems.Count == smartLayoutShape.ChildList.Count)
                                {
                                    for (int j = 0; j < smartLayoutShape.ChildList.Count; j++)
                                    {
                                        // GroupItems is one-based, so design child j pairs with
                                        // group item j + 1. For example, the first design child (j
                                        // = 0) pairs with GroupItems[1].
                                        Shape childShape = (Shape)matchedShape.GroupItems[j + 1];
                                        SmartLayoutShape childDesign = smartLayoutShape.ChildList[j];
                                        if (childDesign.IsTextShape)
                                        {
                                            if (!textShapesByIndex.ContainsKey(childDesign.TextObj.Index))
                                            {
                                                textShapesByIndex.Add(childDesign.TextObj.Index, new List<SmartLayoutShape>());
                                            }
                                            textShapesByIndex[childDesign.TextObj.Index].Add(childDesign);
                                        }
                                        if (childDesign.IsPictureShape)
                                        {
                                            if (!pictureShapesByIndex.ContainsKey(childDesign.PictureObj.Index))
                                            {
                                                pictureShapesByIndex.Add(childDesign.PictureObj.Index, new List<SmartLayoutShape>());
                                            }
                                            pictureShapesByIndex[childDesign.PictureObj.Index].Add(childDesign);
                                        }
                                    }
                                }
                                else
                                {
                                    if (smartLayoutShape.IsTextShape)
                                    {
                                        if (!textShapesByIndex.ContainsKey(smartLayoutShape.TextObj.Index))
                                        {
                                            textShapesByIndex.Add(smartLayoutShape.TextObj.Index, new List<SmartLayoutShape>());
                                        }
                                        textShapesByIndex[smartLayoutShape.TextObj.Index].Add(smartLayoutShape);
                                    }
                                    if (smartLayoutShape.IsPictureShape)
                                    {
                                        if (!pictureShapesByIndex.ContainsKey(smartLayoutShape.PictureObj.Index))
                                        {
                                            pictureShapesByIndex.Add(smartLayoutShape.PictureObj.Index, new List<SmartLayoutShape>());
                                        }
                                        pictureShapesByIndex[smartLayoutShape.PictureObj.Index].Add(smartLayoutShape);
                                    }
                                }
                            }
                        }
                        // Every mapped shape is prepared before the picture and text steps, which
                        // receive shapesById by reference.
                        foreach (Shape preparedShape in shapesById.Values)
                        {
                            ShapeInspection.ShapeInspector.PrepareShape(preparedShape);
                        }
                        string pictureFileName = "";
                        string sampledPicturePath = "";
                        // The slide is passed only when the design fills a replaced picture
                        // background, letting the picture step work on the slide background. sampledPicturePath
                        // receives a picture path that the solid fill below may sample for its
                        // auto colour.
                        ApplyPictureLayout(options.GetPictures(), pictureShapesByIndex, ((source.FillMode == SmartLayoutFillMode.FillPicture && source.FillBackReplaced) ? newSlide : null), ref sampledPicturePath, out pictureFileName, ref shapesById, noBlocks);
                        // Only the file name is kept for the layout tag; a path ending in
                        // photo.png becomes photo.png, and an empty result stays empty.
                        pictureFileName = ((string.IsNullOrEmpty(pictureFileName) ? "" : new FileInfo(pictureFileName).Name));
                        // For a solid fill the slide stops following the master background. The
                        // stored colour is used unless auto colour is on and the picture step gave
                        // back a picture file that exists.
                        if (source.FillMode == SmartLayoutFillMode.FillSolid)
                        {
                            newSlide.FollowMasterBackground = MsoTriState.msoFalse;
                            newSlide.Background.Fill.Solid();
                            // ToBgrHex turns the sampled colour into the same integer form as
                            // FillSlideBgrColor, so either value can be assigned to ForeColor.RGB.
                            int backgroundColor = source.FillSlideBgrColor;
                            if (source.FillAutoColor && File.Exists(sampledPicturePath))
                            {
                                Color color = ColorParsing.ColorParser.GetDominantColor(sampledPicturePath);
                                backgroundColor = Conversion.ColorMatcher.ToBgrHex(color);
                            }
                            newSlide.Background.Fill.ForeColor.RGB = backgroundColor;
                        }
                        else if (source.FillMode == SmartLayoutFillMode.FillPicture && source.FillBackReplaced && !string.IsNullOrEmpty(source.FillPictureBase64))
                        {
                            // The replaced background picture is decoded from Base64, written to a
                            // temporary file, used as the slide's user picture fill and then
                            // deleted. A decode or fill error leaves the slide background
                            // unchanged apart from no longer following the master.
                            newSlide.FollowMasterBackground = MsoTriState.msoFalse;
                            string backgroundPicturePath = CreateTempDirectory() + Guid.NewGuid().ToString(Resources3.StringTable.GetString2(64534)) + Resources3.StringTable.GetString2(71862);
                            try
                            {
                                Image image = TaldeMex.PersonalSmartLayout.SmartLayoutSource.Base64ToImage(source.FillPictureBase64);
                                image.Save(backgroundPicturePath);
                                image.Dispose();
                                newSlide.Background.Fill.UserPicture(backgroundPicturePath);
                                Conversion.ColorMatcher.ToBgrHex(ColorParsing.ColorParser.GetDominantColor(backgroundPicturePath));
                            }
                            catch
                            {
                            }
                            // Removing the file outside the try means the temporary picture is
                            // deleted even when decoding or filling failed after it was written.
                            if (File.Exists(backgroundPicturePath))
                            {
                                File.Delete(backgroundPicturePath);
                            }
                        }
                        // The preview hides the slide shapes that match a design shape, exports
                        // the slide at 480 by 270, then shows them again. The bitmap therefore
                        // shows the slide without those shapes and is passed to the text step.
                        Bitmap bitmap = null;
                        string previewPath = "";
                        try
                        {
                            previewPath = CreateTempDirectory() + DateTime.Now.Ticks.ToString() + Resources3.StringTable.GetString2(147640);
                            // A tag marks each shape that this step hides, so the restore loop
                            // brings back only those shapes and leaves shapes that were already
                            // hidden as they were.
                            foreach (object obj2 in newSlide.Shapes)
                            {
                                ShapeMatcher matcher = new ShapeMatcher();
                                matcher.TargetShape = (Shape)obj2;
                                if (source.SmartShapes.FindIndex(matcher.Matches) != -1 && matcher.TargetShape.Visible == MsoTriState.msoTrue)
                                {
                                    matcher.TargetShape.Visible = MsoTriState.msoFalse;
                                    PowerPointTools2.PowerPointHelpers.SetShapeTag(matcher.TargetShape, Resources3.StringTable.GetString2(60426), Resources3.StringTable.GetString2(60396));
                                }
                            }
                            // A failed export is ignored. In that case no preview file exists, the
                            // bitmap stays null and the text step receives null.
                            try
                            {
                                ((_Slide)newSlide).Export(previewPath, Resources3.StringTable.GetString2(71832), 480, 270);
                            }
                            catch
                            {
                            }
                            // The shapes are restored even if the export failed, because the
                            // export error is caught within this block.
                            foreach (object obj3 in newSlide.Shapes)
                            {
                                Shape slideShape = (Shape)obj3;
                                if (PowerPointTools2.PowerPointHelpers.ShapeHasTag(slideShape, Resources3.StringTable.GetString2(60426)))
                                {
                                    slideShape.Visible = MsoTriState.msoTrue;
                                    PowerPointTools2.PowerPointHelpers.DeleteShapeTag(slideShape, Resources3.StringTable.GetString2(60426));
                                }
                            }
                            if (File.Exists(previewPath))
                            {
                                bitmap = new Bitmap(previewPath);
                            }
                        }
                        catch
                        {
                        }
                        // Text blocks are applied after the picture and background steps and after
                        // the preview, using the same shapesById dictionary.
                        ApplyTextBlocks(options.GetTexts(), textShapesByIndex, ref shapesById, bitmap, noBlocks);
                        // The bitmap is disposed before its file is deleted.
                        if (bitmap != null && File.Exists(previewPath))
                        {
                            bitmap.Dispose();
                            File.Delete(previewPath);
                        }
                        // Every mapped shape gets a name tag. Accessible shapes whose equip type
                        // still reads 0 after the picture and text steps are marked as Ornament.
                        foreach (Shape mappedShape in shapesById.Values)
                        {
                            ShapeArrangement.ShapeArranger.TagShapeName(mappedShape, 50, Resources3.StringTable.GetString2(60354));
                            if (PowerPointTools2.PowerPointHelpers.IsShapeAccessible(mappedShape) && (int)ShapeInspection.ShapeInspector.GetShapeEquipType(mappedShape) == 0)
                            {
                                ShapeInspection.ShapeInspector.SetShapeEquipType(mappedShape, ShapeInspection.PictureFlags.Ornament);
                            }
                        }
                        if (newSlide != null)
                        {
                            // The layout tag records the source together with the bare file name
                            // of the picture the picture step used.
                            ShapeInspection.ShapeInspector.SetSlideLayoutTag(newSlide, new BackgroundModels.BackgroundInfo(source, pictureFileName));
                            // ServiceID takes precedence over Id. When both are empty, no layout
                            // ID is set on the slide.
                            string layoutId = string.IsNullOrEmpty(source.ServiceID) ? source.Id : source.ServiceID;
                            if (!string.IsNullOrEmpty(layoutId))
                            {
                                ShapeInspection.ShapeInspector.SetSlideLayoutID(newSlide, layoutId);
                            }
                        }
                    }
                    catch
                    {
                        // Any exception after the slide is inserted ends rendering with a failure.
                        // The new slide stays in the presentation and newSlide still refers to it.
                        return false;
                    }
                }
            }
            // A null source or one without drawing data returns success without creating a slide,
            // leaving newSlide null.
            return true;
        }
    }
}
