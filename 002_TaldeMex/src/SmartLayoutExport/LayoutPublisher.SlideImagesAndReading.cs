/*
 * Reads a PowerPoint slide into ExportOptions that describe its text boxes, pictures and
 * background, renders smart layouts to preview images, and applies stored backgrounds to slides.
 * ReadSlideLayout passes each shape through CollectShapeCandidates into text and picture lists. It
 * then copies each picture candidate, and any picture background, through the clipboard to capture
 * image data. RenderSlideImage sits behind the two public export wrappers: it builds a temporary
 * slide with RenderSmartLayoutSlide, exports it as a small PNG and normally deletes it again. The
 * weight methods each score a list of texts on one criterion, and SortTextsByPriority adds those
 * scores to rank the texts.
 */
#region

using BackgroundModels;
using Conversion;
using ColorParsing;
using Ionic.Zip;
using Layout;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointClipboard;
using PowerPointTools2;
using ShapeArrangement;
using ShapeInspection;
using SlideMapping;
using SlideModels;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using TaldeMex.PersonalSmartLayout;
using SyvoMex;
using Application = System.Windows.Forms.Application;
using DataObject = System.Windows.Forms.DataObject;
using IDataObject = System.Windows.Forms.IDataObject;
using MemoryStream = System.IO.MemoryStream;

#endregion

namespace SmartLayoutExport
{
    internal partial class LayoutPublisher
    {
        #region 幻灯片布局设置

        /// <summary>
        /// Copies a background described by ShapeInspector onto the slide; when the inspector
        /// reports no background info, the slide is left untouched. Solid fills and picture fills
        /// are handled, and picture fills come either from a file in the temporary directory or
        /// from the Base64 image carried by the source. Each branch that changes the fill first
        /// turns off FollowMasterBackground, so the fill set here applies to this slide instead of
        /// the master's background being shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ApplyBackground(Slide slide, SmartLayoutSource source)
        {
            BackgroundInfo canvasBackgroundSource = ShapeInspector.GetBackgroundInfo(slide);

            #region 自设背景

            if (canvasBackgroundSource != null)
            {
                if (canvasBackgroundSource.FillMode == SmartLayoutFillMode.FillSolid)
                {
                    slide.FollowMasterBackground = MsoTriState.msoFalse;
                    slide.Background.Fill.Solid();
                    // The stored color is converted to the integer layout that the Office RGB
                    // property expects, with red in the lowest byte.
                    int fillColorHex = ColorMatcher.ToBgrHex(canvasBackgroundSource.FillColor);

                    var guessFilePath = "";
                    if (canvasBackgroundSource.UseImageColor && File.Exists(guessFilePath))
                    {
                        Color imageColor = ColorParser.GetDominantColor(guessFilePath);
                        fillColorHex = ColorMatcher.ToBgrHex(imageColor);
                    }

                    slide.Background.Fill.ForeColor.RGB = fillColorHex;
                }
                else if (canvasBackgroundSource.FillMode == SmartLayoutFillMode.FillPicture &&
                         canvasBackgroundSource.HasPictureFile &&
                         !string.IsNullOrEmpty(canvasBackgroundSource.PictureFileName))
                {
                    // The picture file name is joined directly onto the temporary directory path.
                    // If no such file exists, nothing on the slide is changed and it keeps
                    // following its master background.
                    var guessFilePath = CreateTempDirectory() + canvasBackgroundSource.PictureFileName;
                    if (File.Exists(guessFilePath))
                    {
                        slide.FollowMasterBackground = MsoTriState.msoFalse;
                        slide.Background.Fill.UserPicture(guessFilePath);
                        return;
                    }
                }
                else if (canvasBackgroundSource.FillMode == SmartLayoutFillMode.FillPicture &&
                         !canvasBackgroundSource.HasPictureFile &&
                         source != null &&
                         !string.IsNullOrEmpty(source.FillPictureBase64))
                {
                    // There is no picture file, but the source carries Base64 data, so the image
                    // is decoded and written to a uniquely named PNG for UserPicture to load from
                    // disk. FollowMasterBackground is switched off before the try block, so it
                    // stays off even if decoding or saving throws and the exception is swallowed.
                    slide.FollowMasterBackground = MsoTriState.msoFalse;

                    var temporaryBackgroundPicture = CreateTempDirectory() + Guid.NewGuid()
                                                                                 .ToString("N") + ".png";
                    try
                    {
                        var backgroundBitmap = SmartLayoutSource.Base64ToImage(source.FillPictureBase64);
                        backgroundBitmap.Save(temporaryBackgroundPicture);
                        backgroundBitmap.Dispose();
                        slide.Background.Fill.UserPicture(temporaryBackgroundPicture);
                    }
                    catch
                    {
                    }

                    // The temporary PNG is removed whether or not setting the fill succeeded;
                    // UserPicture has already read it by this point.
                    if (File.Exists(temporaryBackgroundPicture))
                    {
                        File.Delete(temporaryBackgroundPicture);
                    }
                }
            }

            #endregion
        }

        #endregion

        #region 导出预览图 (1)

        /// <summary>
        /// Renders the source to a preview image without saving a package and deletes the temporary
        /// slide afterwards. imagePath may be passed empty, and it receives the generated path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BaseResult ExportSlideImage(
            SmartLayoutSource source,
            ExportOptions options,
            ref string imagePath,
            Presentation presentation = null)
        {
            var packagePath = "";
            return RenderSlideImage(source, options, ref imagePath, ref packagePath,
                presentation);
        }

        #endregion

        #region 导出预览图 (2)

        /// <summary>
        /// Same as ExportSlideImage, except that keepSlide set to true leaves the rendered
        /// temporary slide in the presentation after the image is written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BaseResult ExportSlideImageKeepingSlide(
            SmartLayoutSource source,
            ExportOptions options,
            ref string imagePath,
            Presentation presentation = null,
            bool keepSlide = false)
        {
            var packagePath = "";
            return RenderSlideImage(source, options, ref imagePath, ref packagePath,
                presentation, false, keepSlide);
        }

        #endregion

        #region 导出预览图

        /// <summary>
        /// Shared renderer behind both export wrappers. The output paths are prepared first. Then
        /// RenderSmartLayoutSlide creates a slide from the source and options, and the slide is
        /// exported and, if savePackage is set, saved as a package. Both paths are ref parameters,
        /// so the caller sees any generated names. If rendering does not succeed, the returned
        /// result carries that outcome and nothing is exported or deleted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static BaseResult RenderSlideImage(SmartLayoutSource source,
                                                   ExportOptions options,
                                                   ref string imagePath, ref string packagePath,
                                                   Presentation presentation = null, bool savePackage = false,
                                                   bool keepSlide = false)
        {
            // An empty imagePath gets a GUID-named PNG in the temporary directory, so repeated
            // calls do not collide.
            if (string.IsNullOrEmpty(imagePath))
            {
                imagePath = CreateTempDirectory() + Guid.NewGuid()
                                                        .ToString("N") + ".png";
            }

            // A file already at the target path is deleted first; any failure to delete it is
            // ignored.
            if (File.Exists(imagePath))
            {
                try
                {
                    File.Delete(imagePath);
                }
                catch
                {
                }
            }

            // The package path defaults to a fixed file name in the same folder as the image, so
            // an image at C:\t\a.png gives C:\t\ followed by that name. The folder is cut at the
            // last backslash of FileInfo.FullName, which is an absolute path and so contains one.
            if (string.IsNullOrEmpty(packagePath))
            {
                var tempAPngFile = new FileInfo(imagePath);
                packagePath = tempAPngFile.FullName.Substring(0, tempAPngFile.FullName.LastIndexOf(@"\")) + @"\图片.png";
            }

            if (File.Exists(packagePath))
            {
                try
                {
                    File.Delete(packagePath);
                }
                catch
                {
                }
            }

            Slide tempSlide = null;
            // The result starts as success, so the first check always runs the renderer. The
            // second check tests what RenderSmartLayoutSlide returned, and tempSlide is used only
            // after a successful render.
            var result = (BaseResult)true;
            if (result)
            {
                result = RenderSmartLayoutSlide(source, options, out tempSlide, presentation);
            }

            if (result)
            {
                // Lets the Windows Forms message loop process pending messages before the export
                // call.
                Application.DoEvents();
                // The preview is exported at 480 by 270, a 16:9 size, over a white background
                // color.
                PowerPointHelper2.ExportSlideWithBackground(tempSlide, imagePath, Color.White, 480, 270);
                if (savePackage)
                {
                    PowerPointHelper2.SaveSlideAsPackage(tempSlide, packagePath);
                }

                // Unless the caller asked to keep it, the temporary slide is removed from the
                // presentation once the export is done.
                if (!keepSlide)
                {
                    tempSlide.Delete();
                }
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Returns a copy of the list ordered from highest to lowest combined score, and the input
        /// list itself is not reordered. Each weight method returns one value per text in list
        /// order, and the six arrays are added index by index, so all of them must follow newList's
        /// order. The ranges passed in are 100 for text type; 20 for line count, font size and the
        /// empty-text check; and 10 for the stripped-text check and text count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<SmartLayoutText> SortTextsByPriority(List<SmartLayoutText> sourceList)
        {
            var newList = new List<SmartLayoutText>(sourceList);
            var value = new float[newList.Count];
            var weight1 = ComputeTextTypeWeights(newList, 0, 100);
            var weight2 = ComputeLineCountWeights(newList, 0, 20);
            var weight3 = ComputeStrippedTextWeights(newList, 0, 10);
            var weight4 = ComputeFontSizeWeights(newList, 0, 20);
            var weight5 = ComputeTextCountWeights(newList, 0, 10);
            var weight6 = ComputeEmptyTextWeights(newList, 0, 20);

            for (int i = 0; i < value.Length; i++)
            {
                value[i] = weight1[i] + weight2[i] + weight3[i] + weight4[i] + weight5[i] + weight6[i];
            }

            // Bubble sort in descending order that moves each text together with its score. Only a
            // strictly smaller score causes a swap, so texts with equal scores keep their original
            // relative order. With scores 30, 50, 50, the result is the second text, then the
            // third, then the first.
            for (int i = 0; i < value.Length; i++)
            {
                for (int j = 0; j < value.Length - i - 1; j++)
                {
                    if (value[j] < value[j + 1])
                    {
                        var temp1 = value[j];
                        value[j] = value[j + 1];
                        value[j + 1] = temp1;
                        var temp2 = newList[j];
                        newList[j] = newList[j + 1];
                        newList[j + 1] = temp2;
                    }
                }
            }

            return newList;
        }

        /// <summary>
        /// Maps the text type onto a fixed scale of 0 to 4 and multiplies it by (maxValue -
        /// minValue) / 4. With the range 0 to 100, a title scores 100, a subtitle 75, content 50,
        /// other 25 and any remaining type 0. minValue enters only through that slope, not as an
        /// offset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static float[] ComputeTextTypeWeights(List<SmartLayoutText> textList, int minValue, float maxValue)
        {
            var result = new float[textList.Count];
            if (result.Length == 0)
            {
                return result;
            }

            float min = minValue;
            var max = maxValue;
            var maxTextType = 4;
            var minTextType = 0;
            if (minTextType != maxTextType)
            {
                var a = (max - min) / (maxTextType - minTextType);
                for (var i = 0; i < textList.Count; i++)
                {
                    var currentTextType = 0;
                    switch (textList[i].TextType)
                    {
                        case SmartLayoutTextType.Title:
                            currentTextType = 4;
                            break;
                        case SmartLayoutTextType.Subtitle:
                            currentTextType = 3;
                            break;
                        case SmartLayoutTextType.Content:
                            currentTextType = 2;
                            break;
                        case SmartLayoutTextType.Other:
                            currentTextType = 1;
                            break;
                        default:
                            currentTextType = 0;
                            break;
                    }

                    result[i] = a * currentTextType;
                }
            }

            return result;
        }

        /// <summary>
        /// Compares the content's length before and after removing the literal pattern. Texts whose
        /// content contains the pattern get minValue, and all others get maxValue. Null content is
        /// treated as empty, its length does not change, and so it gets maxValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static float[] ComputeStrippedTextWeights(List<SmartLayoutText> textList, int minValue, float maxValue)
        {
            var result = new float[textList.Count];
            for (int i = 0; i < result.Length; i++)
            {
                var tempContent = textList[i].TextContent;
                if (string.IsNullOrEmpty(tempContent))
                {
                    tempContent = "";
                }

                tempContent = Regex.Replace(tempContent, @"数字", "");
                if (tempContent.Length != (textList[i].TextContent ?? "").Length)
                {
                    result[i] = minValue;
                }
                else
                {
                    result[i] = maxValue;
                }
            }

            return result;
        }

        /// <summary>
        /// Gives minValue to texts that are empty or contain nothing but the two literal patterns
        /// removed below, and maxValue to all others. Null content is handled as empty and so
        /// scores minValue, while content such as "abc" that contains neither pattern scores
        /// maxValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static float[] ComputeEmptyTextWeights(List<SmartLayoutText> textList, int minValue, float maxValue)
        {
            var result = new float[textList.Count];
            for (int i = 0; i < result.Length; i++)
            {
                var tempContent = textList[i].TextContent;
                if (string.IsNullOrEmpty(tempContent))
                {
                    tempContent = "";
                }

                tempContent = Regex.Replace(tempContent, @"数字", "");
                tempContent = Regex.Replace(tempContent, @"样例", "");
                if (string.IsNullOrEmpty(tempContent))
                {
                    result[i] = minValue;
                }
                else
                {
                    result[i] = maxValue;
                }
            }

            return result;
        }

        /// <summary>
        /// Computes a slope as (maxValue - minValue) divided by the spread between the largest and
        /// smallest line count. Each weight is that slope times the text's own line count, with the
        /// smallest count not subtracted. For example, counts 1 and 3 with the range 0 to 20 give a
        /// slope of 10 and weights of 10 and 30. When all counts are equal, including the case of a
        /// single text, every weight stays 0 and no division takes place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static float[] ComputeLineCountWeights(List<SmartLayoutText> textList, float minValue, float maxValue)
        {
            var result = new float[textList.Count];
            if (result.Length == 0)
            {
                return result;
            }

            var min = minValue;
            var max = maxValue;
            var minTextLength = textList[0].LineCount;
            var maxTextLength = textList[0].LineCount;
            foreach (var data in textList)
            {
                maxTextLength = Math.Max(data.LineCount, maxTextLength);
                minTextLength = Math.Min(data.LineCount, minTextLength);
            }

            if (minTextLength != maxTextLength)
            {
                var a = (max - min) / (maxTextLength - minTextLength);
                for (var i = 0; i < textList.Count; i++)
                {
                    result[i] = a * textList[i].LineCount;
                }
            }

            return result;
        }

        /// <summary>
        /// Uses the same scaling as the line count weights, applied to FontSize. Sizes 12 and 24
        /// with the range 0 to 20 give a slope of 20/12 and weights of 20 and 40. When all sizes
        /// are equal, every weight stays 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static float[] ComputeFontSizeWeights(List<SmartLayoutText> textList, float minValue, float maxValue)
        {
            var result = new float[textList.Count];
            if (result.Length == 0)
            {
                return result;
            }

            var min = minValue;
            var max = maxValue;
            var minTextLength = textList[0].FontSize;
            var maxTextLength = textList[0].FontSize;
            foreach (var data in textList)
            {
                maxTextLength = Math.Max(data.FontSize, maxTextLength);
                minTextLength = Math.Min(data.FontSize, minTextLength);
            }

            if (minTextLength != maxTextLength)
            {
                var a = (max - min) / (maxTextLength - minTextLength);
                for (var i = 0; i < textList.Count; i++)
                {
                    result[i] = a * textList[i].FontSize;
                }
            }

            return result;
        }

        /// <summary>
        /// Reverses the scale so that texts with fewer characters score higher: each weight is
        /// maxValue minus the slope times TextCount. Counts 2 and 6 with the range 0 to 10 give a
        /// slope of 2.5 and weights of 5 and -5, so results can be negative. When all counts are
        /// equal, every weight stays 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static float[] ComputeTextCountWeights(List<SmartLayoutText> textList, float minValue, float maxValue)
        {
            var result = new float[textList.Count];
            if (result.Length == 0)
            {
                return result;
            }

            var min = minValue;
            var max = maxValue;
            float minTextLength = textList[0].TextCount;
            float maxTextLength = textList[0].TextCount;
            foreach (var data in textList)
            {
                maxTextLength = Math.Max(data.TextCount, maxTextLength);
                minTextLength = Math.Min(data.TextCount, minTextLength);
            }

            if (minTextLength != maxTextLength)
            {
                var a = (max - min) / (maxTextLength - minTextLength);
                for (var i = 0; i < textList.Count; i++)
                {
                    result[i] = maxValue - a * textList[i].TextCount;
                }
            }

            return result;
        }

        #region 提取排版 (1)

        /// <summary>
        /// Builds ExportOptions for one slide in this order: its index, whether it has visible
        /// content, its picture candidates, a picture background if there is one, and its text
        /// candidates. With setClipboardData true, each picture and the background are copied
        /// through the clipboard to capture image data, and texts take their emphasis settings from
        /// ShapeInspector. With false, empty SmartLayoutPicture and SmartLayoutText objects are
        /// added instead, so the lists still show how many candidates were found without touching
        /// the clipboard.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ExportOptions ReadSlideLayout(Slide slide, bool setClipboardData = true)
        {
            var result = new ExportOptions();
            result.SetSlideIndex(slide.SlideIndex);

            #region 读取布局或版式中的文本框及图片

            #region 开始从幻灯片中逐一读取图形

            // Because of CollectShapeCandidates' parameter order, mayContainSmartLayoutData
            // collects picture shapes and usedStates collects text shapes.
            // groupMayContainSmartLayoutData holds the inspector ids of text shapes already taken,
            // and groupUsedStates holds those of picture shapes.
            var mayContainSmartLayoutData = new List<Shape>();
            var usedStates = new List<Shape>();
            var groupMayContainSmartLayoutData = new List<int>();
            var groupUsedStates = new List<int>();
            result.SetIsBlank(!ShapeArranger.GetInstance().HasVisibleContent(slide));
            // Shapes are visited from the highest index down, which in the Shapes collection means
            // from front to back in z-order. Hidden shapes are skipped together with their group
            // items.
            for (var i = slide.Shapes.Count; i > 0; i--)
            {
                if (slide.Shapes[i]
                         .Visible != MsoTriState.msoTrue)
                {
                    continue;
                }

                // Groups of up to 50 items are opened, and each child is examined from last to
                // first. The group shape itself is then examined as well, so a group can become a
                // candidate alongside its children. Groups with more than 50 items are examined
                // only as a whole.
                if (slide.Shapes[i]
                         .Type == MsoShapeType.msoGroup &&
                    slide.Shapes[i]
                         .GroupItems.Count <= 50)
                {
                    for (var j = slide.Shapes[i]
                                      .GroupItems.Count; j > 0; j--)
                    {
                        CollectShapeCandidates(slide.Shapes[i]
                                                    .GroupItems[j], ref usedStates, ref mayContainSmartLayoutData,
                            ref groupMayContainSmartLayoutData, ref groupUsedStates);
                    }
                }

                CollectShapeCandidates(slide.Shapes[i], ref usedStates, ref mayContainSmartLayoutData,
                    ref groupMayContainSmartLayoutData, ref groupUsedStates);
            }

            #endregion

            #region 寻找图片

            // Each image id is captured once. Shapes that share the same id tag value share one
            // entry, while untagged shapes each get a fresh GUID and so are never treated as
            // repeats.
            if (mayContainSmartLayoutData.Count > 0)
            {
                const string dataType = @"图片题注";
                var usedPathList = new List<string>();
                foreach (var data in mayContainSmartLayoutData)
                {
                    var imageUid = PowerPointHelpers.ShapeHasTag(data, "图形ID")
                        ? PowerPointHelpers.GetShapeTagValue(data, "图形ID")
                        : Guid.NewGuid()
                              .ToString();
                    if (!usedPathList.Contains(imageUid))
                    {
                        usedPathList.Add(imageUid);
                        if (setClipboardData)
                        {
                            // The clipboard is cleared before the copy, so the data read back
                            // belongs to this shape. A picture is added only when
                            // ExtractFirstImage returns a non-empty string, which is passed to
                            // SmartLayoutPicture together with the shape.
                            PowerPointHelper2.ClearClipboard();
                            PowerPointHelper2.CopyShape(data);
                            IDataObject clipboardData = new DataObject();
                            PowerPointHelper2.GetClipboardDataObject(ref clipboardData);
                            var usedFormat = PowerPointHelper2.ExtractFirstImage(clipboardData, dataType);
                            if (!string.IsNullOrEmpty(usedFormat))
                            {
                                result.GetPictures().Add(new SmartLayoutPicture(data, usedFormat));
                            }
                        }
                        else
                        {
                            result.GetPictures().Add(new SmartLayoutPicture());
                        }
                    }
                }
            }

            #endregion

            #endregion

            #region 读取图片背景

            // Without inspector info, the slide's own fill type decides, and a picture or textured
            // fill counts. With inspector info, it must describe a picture fill with a named
            // picture file.
            var backgroundSource = ShapeInspector.GetBackgroundInfo(slide);
            var hasPictureBackground = backgroundSource == null
                ? slide.Background.Fill.Type == MsoFillType.msoFillPicture ||
                  slide.Background.Fill.Type == MsoFillType.msoFillTextured
                : backgroundSource.FillMode == SmartLayoutFillMode.FillPicture &&
                  backgroundSource.HasPictureFile &&
                  !string.IsNullOrEmpty(backgroundSource.PictureFileName);
            if (hasPictureBackground)
            {
                if (setClipboardData)
                {
                    const string dataType = @"幻灯片背景";
                    // The whole slide is copied and the first image is read back from the
                    // clipboard. The resulting picture has no shape, a bound from the origin to
                    // the full slide size, and a z-index of -1.
                    PowerPointHelper2.ClearClipboard();
                    PowerPointHelper2.CopySlide(slide);
                    IDataObject clipboardData = new DataObject();
                    PowerPointHelper2.GetClipboardDataObject(ref clipboardData);
                    var clipboardFormat = PowerPointHelper2.ExtractFirstImage(clipboardData, dataType);
                    if (!string.IsNullOrEmpty(clipboardFormat))
                    {
                        var picture = new SmartLayoutPicture(null, clipboardFormat);
                        picture.PictureType = SmartLayoutPictureType.Background;
                        var slideSize = PowerPointHelpers.GetSlideSize();
                        picture.ShapeBound = new RectangleF(0, 0, slideSize.Width, slideSize.Height);
                        picture.ShapeZIndex = -1;
                        result.GetPictures()
                              .Add(picture);
                    }
                }
                else
                {
                    result.GetPictures()
                          .Add(new SmartLayoutPicture());
                }
            }

            #endregion

            #region 寻找文本框

            if (usedStates.Count > 0)
            {
                // The slide-wide emphasis list is fetched only when clipboard data is wanted,
                // because only that branch reads it.
                var shapeSourceList = setClipboardData ? ShapeInspector.GetEmphasisInfos(slide) : new List<EmphasisInfo>();
                foreach (var data in usedStates)
                {
                    if (setClipboardData)
                    {
                        var tempText = new SmartLayoutText(data);
                        var tempShape = ShapeInspector.GetEmphasisInfo(data);
                        if (tempShape != null)
                        {
                            // Every shape on the slide whose emphasis info has the same non-empty
                            // GroupName is joined. Their texts become the content, each wrapped in
                            // 【】, and their combined bound replaces the shape's own. For example,
                            // two shapes in one group with texts A and B give the content 【A】【B】.
                            var tempAllName = "";
                            var tempAllSameNameShape = new List<Shape>();
                            foreach (var shapeData in shapeSourceList)
                            {
                                if (!string.IsNullOrEmpty(tempShape.GroupName) &&
                                    tempShape.GroupName == shapeData.GroupName)
                                {
                                    tempAllSameNameShape.Add(shapeData.Shape);
                                    tempAllName += string.Format("【{0}】", shapeData.Shape.TextFrame.TextRange.Text);
                                }
                            }

                            // When no shape shares the group name, the content read by the
                            // SmartLayoutText constructor is kept.
                            if (!string.IsNullOrEmpty(tempAllName))
                            {
                                tempText.TextContent = tempAllName;
                            }

                            tempText.AutoSize = tempShape.AutoSize;
                            tempText.KeepMode = tempShape.KeepMode;
                            if (tempAllSameNameShape.Count > 0)
                            {
                                tempText.ShapeBound = GeometryHelper.GetBoundsExcluding(tempAllSameNameShape, 1, 1, null);
                            }

                            tempText.TextEffect = tempShape.TextEffect;
                            tempText.TextType = tempShape.TextType;
                        }

                        result.GetTexts()
                              .Add(tempText);
                    }
                    else
                    {
                        result.GetTexts()
                              .Add(new SmartLayoutText());
                    }
                }
            }

            #endregion

            return result;
        }

        /// <summary>
        /// Sorts one shape into the text list, the picture list, or both, using the flags from
        /// ShapeInspector. A flagged shape is added only when inspector info exists for it and that
        /// info's Id is not already recorded, so shapes that share an inspector Id are kept once. A
        /// shape with no flags falls back to the ShapeArranger checks and is added without any id
        /// check. A picture found this way must be wider and taller than 45 points. The lists are
        /// passed by ref but are only appended to.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CollectShapeCandidates(Shape shape, ref List<Shape> textShapes,
                                                   ref List<Shape> pictureShapes, ref List<int> textIds,
                                                   ref List<int> pictureIds)
        {
            /* 检查当前文本框是否可用 */
            var shapeFlags = ShapeInspector.GetShapeEquipType(shape);
            if (shapeFlags.HasFlag(PictureFlags.Text) ||
                shapeFlags.HasFlag(PictureFlags.NullText))
            {
                var textShape = ShapeInspector.GetEmphasisInfo(shape);
                if (textShape != null &&
                    !textIds.Contains(textShape.Id))
                {
                    textShapes.Add(shape);
                    textIds.Add(textShape.Id);
                }
            }
            else if (shapeFlags == PictureFlags.None &&
                     ShapeArranger.GetInstance().HasEditableText(shape))
            {
                textShapes.Add(shape);
            }

            /* 检查当前图片是否可用 */
            if (shapeFlags.HasFlag(PictureFlags.Picture) ||
                shapeFlags.HasFlag(PictureFlags.NullPicture))
            {
                var pictureShape = ShapeInspector.GetPictureInfo(shape);
                if (pictureShape != null &&
                    !pictureIds.Contains(pictureShape.Id))
                {
                    pictureShapes.Add(shape);
                    pictureIds.Add(pictureShape.Id);
                }
            }
            else if (shapeFlags == PictureFlags.None &&
                     ShapeArranger.GetInstance().IsPictureShape(shape) &&
                     shape.Width > 45f &&
                     shape.Height > 45f)
            {
                pictureShapes.Add(shape);
            }
        }

        #endregion

        #region 提取排版 (2)

        /// <summary>
        /// Reads the layout without any clipboard use and returns the same structure, filled with
        /// empty placeholder pictures and texts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ExportOptions ReadSlideLayoutWithoutImages(Slide slide)
        {
            return ReadSlideLayout(slide, false);
        }

        #endregion

        #region 读取图片

        /// <summary>
        /// Clears the clipboard, copies the given text shapes as a single shape range, and reads
        /// the clipboard entry in the given format as a zip archive. When the archive holds both
        /// the shape id entry and the image entry, ExtractMediaFiles extracts the media and
        /// MapShapeImages maps the ids onto the picture shapes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<SmartLayoutPicture> LoadPicturesFromClipboard(List<Shape> picture, List<Shape> text,
                                                                          bool readImageSource)
        {
            var result = new List<SmartLayoutPicture>();
            const string dataType = @"图片题注";

            PowerPointHelper2.ClearClipboard();
            PowerPointHelpers.ToShapeRange(text).Copy();
            IDataObject clipboardData = new DataObject();
            PowerPointHelper2.GetClipboardDataObject(ref clipboardData);

            if (clipboardData.GetData(dataType) is MemoryStream tempMemoryStram)
            {
                var memoryStreamZipFile = ZipFile.Read(tempMemoryStram);
                if (memoryStreamZipFile != null &&
                    memoryStreamZipFile.ContainsEntry("shape_id") &&
                    memoryStreamZipFile.ContainsEntry("image2.png"))
                {
                    ExtractMediaFiles(memoryStreamZipFile["image2.png"], memoryStreamZipFile, readImageSource);
                    MapShapeImages(memoryStreamZipFile["shape_id"], picture);
                }

                memoryStreamZipFile.Dispose();
                tempMemoryStram.Dispose();
            }

            return result;
        }

        #endregion
    }
}
