/*
 * Turns one PowerPoint slide into a SmartLayoutSource template model, and loads or saves such
 * models through zip helpers. ParseSlideToSmartLayout drives the work in order: it exports a
 * reduced preview image, captures the background fill, then converts every visible shape through
 * the recursive ConvertShape. ConvertShape assigns each text or picture shape a slot index from
 * two lists that all shapes of the slide share. Last, a one-slide copy of the slide is packed into
 * the model. Temporary image and pptx files are written to the temp path and deleted once read,
 * and the XmlSerializer is built lazily and cached in a static field.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml.Serialization;

using TaldeMex.PersonalSmartLayout;
using PowerPointTools2;
using ShapeArrangement;
using FormatCopying;
using EffectModels;
using SlideModels;
using ShapeInspection;
using BackgroundModels;
using Resources3;
using CloudTransfer;
using SyvoMex;

namespace SmartLayoutExport
{
    internal partial class LayoutPublisher
    {
        private static string folderName;

        /// <summary>
        /// Cached serializer for SmartLayoutSource. It stays null until InitializeSerializer
        /// succeeds, and later calls reuse it.
        /// </summary>
        private static XmlSerializer layoutSerializer;

        private static EventHandler<ProgressEventArgs> progressHandler;

        private static StorageClient activeHost;

        private static EventHandler clientHandler;

        /// <summary>
        /// Builds a fixed folder path under the system temp path and creates that folder. The
        /// returned string has no trailing separator, and callers append file names straight onto
        /// it.
        /// </summary>
        internal static string CreateTempDirectory()
        {
            string tempDirectory = Path.GetTempPath() + "3712dda1-3ebb-488";
            SyvoMex.PathHelper.DirectoryCreate(tempDirectory);
            return tempDirectory;
        }

        /// <summary>
        /// Reads a model from the package at pathPptx by handing the path to LoadSourceFromZip.
        /// </summary>
        public static SmartLayoutSource LoadSmartLayout(string pathPptx)
        {
            return LoadSourceFromZip(pathPptx);
        }

        /// <summary>
        /// Progress runs through 0, 5 and 10, then 10–60 across the shapes, then 60, 65, 75–90. It
        /// ends at 90 on success. Returns null when the single-slide copy cannot be produced, so a
        /// caller gets either a complete model or nothing.
        /// </summary>
        public static SmartLayoutSource ParseSlideToSmartLayout(Microsoft.Office.Interop.PowerPoint.Slide slide, ProgressCallback proccess = null, bool isSaveSlide = true)
        {
            SmartLayoutSource smartLayoutSource = new SmartLayoutSource();
            if (proccess != null)
            {
                proccess(0);
            }
            smartLayoutSource.Name = slide.Name;
            smartLayoutSource.SlideSize = PowerPointHelpers.GetSlideSize();
            // Preview size is the slide size divided by 2.5. For example, a 960×540 slide is
            // exported at 384×216 and stored as the layout image.
            string previewPath = LayoutPublisher.CreateTempDirectory() + smartLayoutSource.Id + "bg.png";
            slide.Export(previewPath, "png", (int)(smartLayoutSource.SlideSize.Width / 2.5f), (int)(smartLayoutSource.SlideSize.Height / 2.5f));
            if (File.Exists(previewPath))
            {
                smartLayoutSource.LoadLayoutImageFile(previewPath);
                File.Delete(previewPath);
            }
            if (proccess != null)
            {
                proccess(5);
            }
            // Shared across the whole slide. ConvertShape appends keys to these lists, and a
            // shape's Index is the position of its key, so one list must serve every shape of the
            // slide.
            List<string> textList = new List<string>();
            List<string> pictureList = new List<string>();
            // When the inspector returns stored background info, it decides the fill mode.
            // Otherwise the code falls back to the slide's own fill type.
            BackgroundInfo baseFill = ShapeInspector.GetBackgroundInfo(slide);
            if (baseFill != null)
            {
                smartLayoutSource.FillMode = baseFill.FillMode;
                smartLayoutSource.FillSlideColor = baseFill.FillColor;
                smartLayoutSource.FillAutoColor = baseFill.UseImageColor;
                smartLayoutSource.FillBackReplaced = baseFill.HasPictureFile;
                if (slide.Background.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    if (smartLayoutSource.FillMode == SmartLayoutFillMode.FillSolid)
                    {
                        smartLayoutSource.FillSlideBgrColor = slide.Background.Fill.ForeColor.RGB;
                    }
                    else if (smartLayoutSource.FillMode == SmartLayoutFillMode.FillPicture)
                    {
                        // The export runs between HideSmallShapes and ShowHiddenShapes, so the
                        // live slide is put back before the captured file is read. Keep the two
                        // calls paired.
                        string fillPicturePath = LayoutPublisher.CreateTempDirectory() + smartLayoutSource.Id + "bgFast.png";
                        ShapeArranger.GetInstance().HideSmallShapes(slide, false);
                        slide.Export(fillPicturePath, "png", 0, 0);
                        ShapeArranger.GetInstance().ShowHiddenShapes(slide);
                        if (File.Exists(fillPicturePath))
                        {
                            smartLayoutSource.SetFillPictureData(fillPicturePath);
                            File.Delete(fillPicturePath);
                        }
                        // A picture background takes a key here before any shape is converted, so
                        // it holds picture index 0 and shape pictures start at index 1.
                        if (slide.Background.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillPicture)
                        {
                            smartLayoutSource.FillBackReplaced = true;
                            pictureList.Add(Guid.NewGuid().ToString());
                        }
                    }
                }
            }
            else if (slide.Background.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                if (slide.Background.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
                {
                    smartLayoutSource.FillMode = SmartLayoutFillMode.FillSolid;
                    smartLayoutSource.FillSlideBgrColor = PowerPointHelpers.ResolveColorRgb(slide.Background.Fill.ForeColor);
                }
                else if (slide.Background.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillPicture || slide.Background.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient)
                {
                    string fillPicturePath = LayoutPublisher.CreateTempDirectory() + smartLayoutSource.Id + "bgFast.png";
                    ShapeArranger.GetInstance().HideSmallShapes(slide, false);
                    slide.Export(fillPicturePath, "png", 0, 0);
                    ShapeArranger.GetInstance().ShowHiddenShapes(slide);
                    if (File.Exists(fillPicturePath))
                    {
                        smartLayoutSource.SetFillPictureData(fillPicturePath);
                        File.Delete(fillPicturePath);
                    }
                    if (slide.Background.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillPicture)
                    {
                        smartLayoutSource.FillBackReplaced = true;
                        pictureList.Add(Guid.NewGuid().ToString());
                    }
                }
            }
            if (proccess != null)
            {
                proccess(10);
            }
            // Walks Shapes from the last index down to 1, skipping hidden shapes. Progress uses
            // the descending i, so with 4 shapes it reports 60, 47, 35, 22 in turn.
            int i = slide.Shapes.Count;
            while (i > 0)
            {
                Microsoft.Office.Interop.PowerPoint.Shape shape = slide.Shapes[i];
                if (shape.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    SmartLayoutShape smartLayoutShape = LayoutPublisher.ConvertShape(shape, ref textList, ref pictureList);
                    smartLayoutSource.SmartShapes.Add(smartLayoutShape);
                    if (proccess != null)
                    {
                        proccess((int)(10f + (float)i / (float)slide.Shapes.Count * 50f));
                    }
                }
                i--;
            }
            if (proccess != null)
            {
                proccess(60);
            }
            // Runs after every shape has been added, so the recount sees the full shape tree.
            smartLayoutSource.ReCountSmartLayout();
            if (proccess != null)
            {
                proccess(65);
            }
            // The temp pptx is loaded into the model and then deleted. An empty path means the
            // copy step failed, and the partly built model is dropped.
            string pptxPath = LayoutPublisher.CopySlideToNewPresentation(slide, proccess, isSaveSlide);
            if (!string.IsNullOrEmpty(pptxPath))
            {
                smartLayoutSource.LoadPptxFile(pptxPath);
                if (File.Exists(pptxPath))
                {
                    File.Delete(pptxPath);
                }
            }
            else
            {
                return null;
            }
            if (proccess != null)
            {
                proccess(90);
            }
            return smartLayoutSource;
        }

        /// <summary>
        /// Makes a single-slide pptx by saving a copy of the whole parent presentation, reopening
        /// it, tagging it, and deleting every slide except the source slide. Returns an empty
        /// string on any failure after closing what it opened.
        /// </summary>
        private static string GetSingleSlideTempPptPath(Microsoft.Office.Interop.PowerPoint.Slide slide, ProgressCallback proccess = null)
        {
            string pptxPath = LayoutPublisher.CreateTempDirectory() + Guid.NewGuid().ToString() + ".pptx";
            Microsoft.Office.Interop.PowerPoint.Presentation presentation = null;
            try
            {
                Microsoft.Office.Interop.PowerPoint.Presentation presentation2 = slide.Parent as Microsoft.Office.Interop.PowerPoint.Presentation;
                presentation2.SaveCopyAs(pptxPath, Microsoft.Office.Interop.PowerPoint.PpSaveAsFileType.ppSaveAsDefault, Microsoft.Office.Core.MsoTriState.msoTriStateMixed);
                if (proccess != null)
                {
                    proccess(75);
                }
                presentation = PowerPointHelpers.OpenPresentation(pptxPath, false, false, false);
                PowerPointHelpers.SetPresentationTag(presentation, "", "2005090215500300024");
                PowerPointHelpers.SetPresentationTag(presentation, "", "reptile");
                PowerPointHelpers.RecordWindowHandle(presentation);
                int count = presentation.Slides.Count;
                int slideIndex = slide.SlideIndex;
                // Slide numbers shift as slides are deleted. Before the target, slide 1 is
                // removed; after it, slide 2 is removed. For 4 slides with the target at 3: j=1
                // and j=2 delete slide 1, j=3 keeps it, j=4 deletes slide 2, which leaves only the
                // target.
                for (int j = 1; j <= count; j++)
                {
                    int deleteIndex = (slideIndex == j) ? 0 : ((slideIndex > j) ? 1 : 2);
                    if (deleteIndex != 0)
                    {
                        presentation.Slides[deleteIndex].Delete();
                    }
                    if (proccess != null)
                    {
                        proccess((int)(75f + (float)j / (float)count * 15f));
                    }
                }
                presentation.Save();
                presentation.Close();
            }
            catch
            {
                if (presentation != null)
                {
                    try
                    {
                        presentation.Close();
                    }
                    catch
                    {
                    }
                }
                pptxPath = string.Empty;
            }
            return pptxPath;
        }

        /// <summary>
        /// Builds a new presentation holding only the given slide and saves it to a temp pptx.
        /// Returns that path, or an empty string if any step throws. Progress reports 75 up front
        /// and 90 only on success.
        /// </summary>
        private static string CopySlideToNewPresentation(Microsoft.Office.Interop.PowerPoint.Slide slide, ProgressCallback proccess = null, bool isSaveSlide = true)
        {
            string pptxPath = LayoutPublisher.CreateTempDirectory() + Guid.NewGuid().ToString() + ".pptx";
            Microsoft.Office.Interop.PowerPoint.Presentation presentation = null;
            if (proccess != null)
            {
                proccess(75);
            }
            try
            {
                presentation = PowerPointHelpers.AddNewPresentation(false);
                PowerPointHelpers.SetPresentationTag(presentation, "", "2005090215500300024");
                PowerPointHelpers.SetPresentationTag(presentation, "", "reptile");
                Microsoft.Office.Interop.PowerPoint.Presentation presentation2 = slide.Parent as Microsoft.Office.Interop.PowerPoint.Presentation;
                // ImportSlides reads from the file at FullName, so edits not yet saved would be
                // missing from the copy unless the source is saved first. With isSaveSlide false,
                // the last saved state is imported.
                if (isSaveSlide && presentation2.Saved != Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    presentation2.Save();
                }
                string fullName = presentation2.FullName;
                if (proccess != null)
                {
                    proccess(80);
                }
                // Page size is copied before the import, so the imported slide keeps the source
                // geometry.
                presentation.PageSetup.SlideWidth = presentation2.PageSetup.SlideWidth;
                presentation.PageSetup.SlideHeight = presentation2.PageSetup.SlideHeight;
                SlideTools3.ImportSlides(fullName, presentation, 0, slide.SlideIndex, slide.SlideIndex, null, true);
                if (proccess != null)
                {
                    proccess(85);
                }
                presentation.SaveCopyAs(pptxPath, Microsoft.Office.Interop.PowerPoint.PpSaveAsFileType.ppSaveAsDefault, Microsoft.Office.Core.MsoTriState.msoTriStateMixed);
                presentation.Close();
            }
            catch
            {
                if (presentation != null)
                {
                    try
                    {
                        presentation.Close();
                    }
                    catch
                    {
                    }
                }
                return string.Empty;
            }
            if (proccess != null)
            {
                proccess(90);
            }
            return pptxPath;
        }

        /// <summary>
        /// Maps one Office shape to a SmartLayoutShape with its bounds, rotation, type, name and
        /// id. It then decides the text and picture roles, either from stored marks or, when there
        /// are none, from size and font heuristics. A shape may end up as both text and picture.
        /// Groups recurse into their children with the same lists.
        /// </summary>
        private static SmartLayoutShape ConvertShape(Microsoft.Office.Interop.PowerPoint.Shape shape, ref List<string> textList, ref List<string> pictureList)
        {
            PictureFlags shapeClassifyEnum = ShapeInspector.GetShapeEquipType(shape);
            SmartLayoutShape smartLayoutShape = new SmartLayoutShape();
            smartLayoutShape.Bound = new RectangleF(shape.Left, shape.Top, shape.Width, shape.Height);
            smartLayoutShape.Rotation = shape.Rotation;
            smartLayoutShape.ShapeType = (int)shape.Type;
            smartLayoutShape.ShapeName = shape.Name;
            smartLayoutShape.ShapeID = shape.Id;
            // None means the shape has no stored marks, so the heuristics below apply. Shapes
            // whose name contains the fixed marker string get no role but are still returned with
            // their geometry.
            if (shapeClassifyEnum == PictureFlags.None)
            {
                if (smartLayoutShape.ShapeName.IndexOf("e722fd70-47e7-4d0d-a3a4-e8376ee11268") < 0)
                {
                    if (ShapeArranger.GetInstance().HasEditableText(shape))
                    {
                        // A fresh key is added, then one more key. Each text shape found this way
                        // takes two list slots, so successive ones get indices 0, 2, 4.
                        string textKey = Guid.NewGuid().ToString();
                        if (!textList.Contains(textKey))
                        {
                            textList.Add(textKey);
                        }
                        textList.Add(Guid.NewGuid().ToString());
                        smartLayoutShape.IsTextShape = true;
                        smartLayoutShape.TextObj = new SmartLayoutText(shape);
                        smartLayoutShape.TextObj.TextContent = shape.TextFrame.TextRange.Text;
                        smartLayoutShape.TextObj.Index = textList.IndexOf(textKey);
                        smartLayoutShape.TextObj.AutoSize = true;
                        // For example, 36 pt text with 16 characters becomes Title, and 24 pt with
                        // 15 characters becomes Subtitle. 24 pt with 25 characters goes on to the
                        // transparency check, and anything left is Other.
                        if (shape.TextFrame.TextRange.Font.Size >= 32f && shape.TextFrame.TextRange.Text.Length < 30)
                        {
                            smartLayoutShape.TextObj.TextType = SmartLayoutTextType.Title;
                        }
                        else if (shape.TextFrame.TextRange.Font.Size > 18f && shape.TextFrame.TextRange.Text.Length < 20)
                        {
                            smartLayoutShape.TextObj.TextType = SmartLayoutTextType.Subtitle;
                        }
                        else if (ShapeArranger.GetInstance().IsTransparentTextShape(shape))
                        {
                            smartLayoutShape.TextObj.TextType = SmartLayoutTextType.Content;
                        }
                        else
                        {
                            smartLayoutShape.TextObj.TextType = SmartLayoutTextType.Other;
                        }
                        smartLayoutShape.TextObj.KeepMode = SmartLayoutKeepMode.KeepOriginal;
                    }
                    // Only pictures larger than 45 in both width and height count. Smaller picture
                    // shapes get no picture role.
                    if (ShapeArranger.GetInstance().IsPictureShape(shape) && shape.Width > 45f && shape.Height > 45f)
                    {
                        string pictureTag;
                        // The stored tag value serves as the key, so shapes with the same tag
                        // value share one picture index. A missing tag or an empty value gets a
                        // fresh GUID and a slot of its own.
                        if (!PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(64348)))
                        {
                            Guid guid = Guid.NewGuid();
                            pictureTag = guid.ToString();
                        }
                        else
                        {
                            pictureTag = PowerPointHelpers.GetShapeTagValue(shape, StringTable.GetString2(64348));
                        }
                        string pictureKey = pictureTag;
                        if (string.IsNullOrEmpty(pictureKey))
                        {
                            Guid guid = Guid.NewGuid();
                            pictureKey = guid.ToString();
                        }
                        if (!pictureList.Contains(pictureKey))
                        {
                            pictureList.Add(pictureKey);
                        }
                        smartLayoutShape.IsPictureShape = true;
                        smartLayoutShape.PictureObj = new SmartLayoutPicture(shape, "");
                        smartLayoutShape.PictureObj.Index = pictureList.IndexOf(pictureKey);
                        SizeF stageSize = PowerPointHelpers.GetSlideSize();
                        // With a 960×540 slide: a 100×100 shape is IconPic. A 700×450 shape is
                        // Background, since 700 > 672 and 450 > 432. A 600×450 shape is
                        // PictureBox.
                        if (shape.Width <= 120f && shape.Height <= 120f)
                        {
                            smartLayoutShape.PictureObj.PictureType = SmartLayoutPictureType.IconPic;
                        }
                        else if ((double)shape.Width > (double)stageSize.Width * 0.7 && (double)shape.Height > (double)stageSize.Height * 0.8)
                        {
                            smartLayoutShape.PictureObj.PictureType = SmartLayoutPictureType.Background;
                        }
                        else
                        {
                            smartLayoutShape.PictureObj.PictureType = SmartLayoutPictureType.PictureBox;
                        }
                        smartLayoutShape.PictureObj.KeepMode = SmartLayoutKeepMode.KeepOriginal;
                    }
                }
            }
            else
            {
                // Stored marks decide here. When the inspector returns emphasis info, its type,
                // auto-size and keep mode are copied. Without it, the same font-size heuristics as
                // above apply, using one slot.
                if (shapeClassifyEnum.HasFlag(PictureFlags.Text) || shapeClassifyEnum.HasFlag(PictureFlags.NullText))
                {
                    EmphasisInfo customMainText = ShapeInspector.GetEmphasisInfo(shape);
                    smartLayoutShape.IsTextShape = true;
                    smartLayoutShape.TextObj = new SmartLayoutText(shape);
                    smartLayoutShape.TextObj.TextContent = shape.TextFrame.TextRange.Text;
                    // The stored GroupName is the key when present. Shapes carrying the same
                    // flag map to the same text index, which links them together in the template.
                    string item = (customMainText != null && !string.IsNullOrEmpty(customMainText.GroupName)) ? customMainText.GroupName : Guid.NewGuid().ToString();
                    if (!textList.Contains(item))
                    {
                        textList.Add(item);
                    }
                    if (customMainText != null)
                    {
                        smartLayoutShape.TextObj.Index = textList.IndexOf(item);
                        smartLayoutShape.TextObj.AutoSize = customMainText.AutoSize;
                        smartLayoutShape.TextObj.TextType = customMainText.TextType;
                        smartLayoutShape.TextObj.KeepMode = customMainText.KeepMode;
                    }
                    else
                    {
                        smartLayoutShape.TextObj.Index = textList.IndexOf(item);
                        smartLayoutShape.TextObj.AutoSize = true;
                        if (shape.TextFrame.TextRange.Font.Size >= 32f && shape.TextFrame.TextRange.Text.Length < 30)
                        {
                            smartLayoutShape.TextObj.TextType = SmartLayoutTextType.Title;
                        }
                        else if (shape.TextFrame.TextRange.Font.Size > 18f && shape.TextFrame.TextRange.Text.Length < 20)
                        {
                            smartLayoutShape.TextObj.TextType = SmartLayoutTextType.Subtitle;
                        }
                        else if (ShapeArranger.GetInstance().IsTransparentTextShape(shape))
                        {
                            smartLayoutShape.TextObj.TextType = SmartLayoutTextType.Content;
                        }
                        else
                        {
                            smartLayoutShape.TextObj.TextType = SmartLayoutTextType.Other;
                        }
                        smartLayoutShape.TextObj.KeepMode = SmartLayoutKeepMode.KeepOriginal;
                    }
                }
                // Picture marks follow the text pattern. Stored picture info supplies type,
                // effect, group and color settings; without it, the size thresholds decide the
                // type.
                if (shapeClassifyEnum.HasFlag(PictureFlags.Picture) || shapeClassifyEnum.HasFlag(PictureFlags.NullPicture))
                {
                    PictureShapeInfo customMainPicture = ShapeInspector.GetPictureInfo(shape);
                    smartLayoutShape.IsPictureShape = true;
                    smartLayoutShape.PictureObj = new SmartLayoutPicture(shape, "");
                    // Same rule as for text: a non-empty stored GroupName is shared across shapes, and
                    // otherwise the shape gets a unique key.
                    string groupPictureKey = (customMainPicture != null && !string.IsNullOrEmpty(customMainPicture.GroupName)) ? customMainPicture.GroupName : Guid.NewGuid().ToString();
                    if (!pictureList.Contains(groupPictureKey))
                    {
                        pictureList.Add(groupPictureKey);
                    }
                    if (customMainPicture != null)
                    {
                        smartLayoutShape.PictureObj.Index = pictureList.IndexOf(groupPictureKey);
                        smartLayoutShape.PictureObj.KeepMode = customMainPicture.KeepMode;
                        smartLayoutShape.PictureObj.IsPictureGroup = customMainPicture.IsPictureGroup;
                        smartLayoutShape.PictureObj.IsFillRefColor = customMainPicture.IsFillRefColor;
                        smartLayoutShape.PictureObj.PictureType = customMainPicture.PictureType;
                        smartLayoutShape.PictureObj.PictureEffect = customMainPicture.PictureEffect;
                    }
                    else
                    {
                        smartLayoutShape.PictureObj.Index = pictureList.IndexOf(groupPictureKey);
                        smartLayoutShape.PictureObj.KeepMode = SmartLayoutKeepMode.KeepOriginal;
                        SizeF stageSize = PowerPointHelpers.GetSlideSize();
                        if (shape.Width <= 120f && shape.Height <= 120f)
                        {
                            smartLayoutShape.PictureObj.PictureType = SmartLayoutPictureType.IconPic;
                        }
                        else if ((double)shape.Width > (double)stageSize.Width * 0.7 && (double)shape.Height > (double)stageSize.Height * 0.8)
                        {
                            smartLayoutShape.PictureObj.PictureType = SmartLayoutPictureType.Background;
                        }
                        else
                        {
                            smartLayoutShape.PictureObj.PictureType = SmartLayoutPictureType.PictureBox;
                        }
                        smartLayoutShape.PictureObj.KeepMode = SmartLayoutKeepMode.KeepOriginal;
                    }
                }
            }
            // Children are converted only when Control is not held and the group has at most 50
            // items. They go last to first, skip hidden items, and share the parent's lists. Their
            // indices follow the parent's, because the parent is handled first.
            if (!PowerPointHelpers.IsControlPressed() && shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup && shape.GroupItems.Count <= 50)
            {
                int i = shape.GroupItems.Count;
                while (i > 0)
                {
                    Microsoft.Office.Interop.PowerPoint.Shape shape2 = shape.GroupItems[i];
                    if (shape2.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        smartLayoutShape.ChildList.Add(LayoutPublisher.ConvertShape(shape2, ref textList, ref pictureList));
                    }
                    i--;
                }
            }
            return smartLayoutShape;
        }

        /// <summary>
        /// Uses the same decision order as ConvertShape but returns one category. Text wins over
        /// picture, and Unknow is returned when neither applies or the name holds the marker
        /// string.
        /// </summary>
        public static PictureFlags ClassifyShape(Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            PictureFlags shapeClassifyEnum = ShapeInspector.GetShapeEquipType(shape);
            if (shapeClassifyEnum == PictureFlags.None)
            {
                if (shape.Name.IndexOf("e722fd70-47e7-4d0d-a3a4-e8376ee11268") < 0)
                {
                    if (ShapeArranger.GetInstance().HasEditableText(shape))
                    {
                        return PictureFlags.Text;
                    }
                    if (ShapeArranger.GetInstance().IsPictureShape(shape) && shape.Width > 45f && shape.Height > 45f)
                    {
                        return PictureFlags.Picture;
                    }
                }
            }
            else
            {
                if (shapeClassifyEnum.HasFlag(PictureFlags.Text) || shapeClassifyEnum.HasFlag(PictureFlags.NullText))
                {
                    return PictureFlags.Text;
                }
                if (shapeClassifyEnum.HasFlag(PictureFlags.Picture) || shapeClassifyEnum.HasFlag(PictureFlags.NullPicture))
                {
                    return PictureFlags.Picture;
                }
            }
            return PictureFlags.Unknow;
        }

        /// <summary>
        /// Writes the model to a package through SaveSourceToZip, with the XML entry named
        /// pocket.xml unless another name is given.
        /// </summary>
        public static BaseResult SaveLayoutFile(SmartLayoutSource smartLayoutSource, string pocketGuid, string xmlName = "pocket.xml")
        {
            return LayoutPublisher.SaveSourceToZip(smartLayoutSource, pocketGuid, xmlName);
        }

        /// <summary>
        /// Returns true for any input through BaseResult's conversion from bool and leaves sls
        /// unchanged.
        /// </summary>
        public static BaseResult ValidateLayout(ref SmartLayoutSource sls)
        {
            return true;
        }

        /// <summary>
        /// Swaps a picture shape's image for a 10×10 black PNG. It handles both real picture shapes
        /// and shapes with a picture or texture fill. Through the ref parameter the caller receives
        /// the replacement shape.
        /// </summary>
        private static void ReplaceWithPicture(Microsoft.Office.Interop.PowerPoint.Slide slide, ref Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            if (ShapeArranger.GetInstance().IsPictureShape(shape))
            {
                string placeholderPath = LayoutPublisher.CreateTempDirectory() + Guid.NewGuid().ToString("N") + "bg.png";
                using (Bitmap bitmap = new Bitmap(10, 10))
                {
                    Graphics graphics = Graphics.FromImage(bitmap);
                    graphics.Clear(Color.Black);
                    bitmap.Save(placeholderPath, ImageFormat.Png);
                    bitmap.Dispose();
                }
                if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture || shape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture)
                {
                    // The placeholder is added at its native size (-1, -1) and cropped to the old
                    // shape's size. It then takes the old shape's place and name, and shape is
                    // reassigned so the caller holds the new object.
                    Microsoft.Office.Interop.PowerPoint.Shape placeholderShape = slide.Shapes.AddPicture(placeholderPath, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, 0f, 0f, -1f, -1f);
                    ShapeArranger.GetInstance().CropPictureToSize(placeholderShape, new SizeF(shape.Width, shape.Height), true, 0);
                    string name = shape.Name;
                    ShapeArranger.GetInstance().ReplaceShape(shape, placeholderShape, false, true, true, false, true, false, true, false);
                    shape = placeholderShape;
                    shape.Name = name;
                }
                else if ((shape.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue && shape.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillPicture) || shape.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillTextured)
                {
                    // The image is read for its size and disposed before use, so the file is not
                    // held open when it is loaded as a fill and deleted later.
                    Image image = Image.FromFile(placeholderPath);
                    SizeF imageSize = new SizeF((float)image.Size.Width, (float)image.Size.Height);
                    image.Dispose();
                    shape.Fill.UserPicture(placeholderPath);
                    float heightRatio = (float)shape.Height / imageSize.Height;
                    float widthRatio = (float)shape.Width / imageSize.Width;
                    // The larger ratio makes the picture cover the shape. For a 200×100 shape and
                    // a 10×10 image, the ratios are 10 and 20, so the picture becomes 200×200,
                    // filling the width and overflowing the height.
                    float scale = Math.Max(heightRatio, widthRatio);
                    shape.PictureFormat.Crop.PictureHeight = imageSize.Height * scale;
                    shape.PictureFormat.Crop.PictureWidth = imageSize.Width * scale;
                }
                // Errors while deleting the temp image are ignored, so a file that is still locked
                // does not stop the replacement.
                if (File.Exists(placeholderPath))
                {
                    try
                    {
                        File.Delete(placeholderPath);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Builds the serializer once, passing the extra types from GetSerializationTypes so
        /// derived types can be serialized. On failure the field stays null and false is returned,
        /// so a later call tries again.
        /// </summary>
        private static bool InitializeSerializer()
        {
            if (LayoutPublisher.layoutSerializer != null)
            {
                return true;
            }
            try
            {
                LayoutPublisher.layoutSerializer = new XmlSerializer(typeof(SmartLayoutSource), LayoutPublisher.GetSerializationTypes());
            }
            catch
            {
                LayoutPublisher.layoutSerializer = null;
                return false;
            }
            return true;
        }
    }
}
