/*
 * Builds a new PowerPoint slide from a smart layout source and fills it with the caller's pictures
 * and texts. CreateSlideFromSource brings the layout in, either from a saved PPTX file or, if
 * saving fails, by pasting a drawing stream. It then indexes the slide's visible shapes by ID and
 * groups the layout's text and picture shapes by their object index. ApplyPictureSequence places
 * the pictures by position, and ApplyPictureLayout does the same from picture records matched by
 * closeness; both send each image through ApplyPictureEffect. After that the background is set, a
 * snapshot with the layout shapes hidden is exported as a mask for text filling, and every shape
 * and the slide are tagged; the shape dictionary is passed by reference so later steps see
 * replacements and deletions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TaldeMex;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System.Drawing;
using System.IO;
using SyvoMex;
using static SyvoMex.TaldeMex;
using TaldeMex.PersonalSmartLayout;
using PowerPointTools2;
using Resources3;
using FormatCopying;
using PowerPointClipboard;
using App.Animation.Shared;
using ShapeArrangement;
using ImageProcessing;
using Conversion;
using EffectModels;
using ShapeInspection;
using ColorParsing;
using BackgroundModels;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace SmartLayoutExport
{
    internal partial class LayoutPublisher
    {
        /// <summary>
        /// Returns a failure result with code 1001 when no slide could be imported. Any exception
        /// after the import step returns false instead. When the source is null, or carries neither
        /// drawing data nor PPTX data, nothing is created, oSlide stays null and true is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static BaseResult CreateSlideFromSource(SmartLayoutSource paramLayoutSource,
                               List<string> paramPictureList,
                               List<string> paramTextList,
                               out Slide oSlide,
                               Presentation presentation = null)
        {
            // Assigned first so that every return path, including the early true, leaves the out
            // parameter defined.
            oSlide = null;
            if (paramLayoutSource != null)
            {
                if (!string.IsNullOrEmpty(paramLayoutSource.PPTDrawingData)
                    || !string.IsNullOrEmpty(paramLayoutSource.PPTXFileData))
                {
                    try
                    {
                        // Without a presentation argument the active presentation is used.
                        presentation = presentation ?? PowerPointHelpers.GetActivePresentation();
                        try
                        {
                            // The temp PPTX path joins the temp directory, a fresh GUID and a
                            // suffix from the string table, so repeated calls get distinct file
                            // names.
                            string newPPTXFilePath = CreateTempDirectory() + Guid.NewGuid().ToString() + StringTable.GetString2(147690);

                            // Holds one past the current slide count. For example, with 10 slides
                            // it is 11: ImportSlide receives 10 and the paste fallback receives
                            // 11.
                            int oldSlideCount = presentation.Slides.Count + 1;
                            // If SavePptxFile reports failure, control goes to the drawing-stream
                            // fallback instead.
                            if (paramLayoutSource.SavePptxFile(newPPTXFilePath))
                            {
                                oSlide = SlideTools3.ImportSlide(newPPTXFilePath, presentation, oldSlideCount - 1, paramLayoutSource.GetKeepRatioShapes());

                                // Lets pending messages from the import run before the temp files
                                // are cleared.
                                System.Windows.Forms.Application.DoEvents();

                                ClearTempFiles();
                            }
                            else
                            {
                                Stream pptStream = paramLayoutSource.GetPptDrawingStream();
                                try
                                {
                                    // Makes up to five paste attempts. The loop ends early only
                                    // once a slide exists and the app type is not WPS. In that
                                    // case the pasted slide is duplicated and the pasted original
                                    // is deleted, so oSlide ends up as the duplicate.
                                    for (int ii = 0; ii < 5; ii++)
                                    {
                                        SlideRange slideRange = PowerPointHelper2.PasteSlidesFromStream(presentation, pptStream, oldSlideCount);
                                        if (slideRange != null && slideRange.Count > 0)
                                        {
                                            // Only the first slide of the pasted range is used.
                                            oSlide = slideRange[1];
                                        }
                                        if (oSlide != null && AnimationStore.CurrentAnimation.AppType != ApplicationType.APP_WPS)
                                        {
                                            var oTempSlide1 = PowerPointHelper2.DuplicateSlide(oSlide);
                                            oSlide.Delete();
                                            oSlide = oTempSlide1;
                                            break;
                                        }
                                    }
                                    pptStream.Close();
                                    pptStream.Dispose();
                                }
                                finally
                                {
                                    if (pptStream != null) ((IDisposable)pptStream).Dispose();
                                }
                            }
                        }
                        catch
                        {
                            // Any failure while importing or pasting counts as no slide, which the
                            // check below turns into the 1001 failure result.
                            oSlide = null;
                        }
                        if (oSlide == null)
                            return new BaseResult(false, StringTable.GetString2(147708), 1001);

                        // True when neither pictures nor texts are supplied; the picture methods
                        // then mark unfilled picture shapes as empty slots instead of deleting
                        // them.
                        bool removeNullPicture = paramPictureList.Count == 0 && paramTextList.Count == 0;
                        // Maps shape Id to shape for every visible top-level shape and every
                        // visible child of a visible group. On a duplicate Id the first shape seen
                        // is kept. Hidden shapes are never indexed, so layout shapes that are
                        // hidden get no content.
                        Dictionary<int, Shape> slideAllShapeDict = new Dictionary<int, Shape>();
                        // Text and picture layout shapes are grouped by their TextObj or
                        // PictureObj index, and all shapes sharing an index receive the same text
                        // or picture.
                        Dictionary<int, List<SmartLayoutShape>> slideTextShapeDict = new Dictionary<int, List<SmartLayoutShape>>();
                        Dictionary<int, List<SmartLayoutShape>> slidePictureShapeDict = new Dictionary<int, List<SmartLayoutShape>>();
                        foreach (Shape tempShape in oSlide.Shapes)
                        {
                            if (tempShape.Visible == MsoTriState.msoTrue)
                            {
                                if (!slideAllShapeDict.ContainsKey(tempShape.Id))
                                {
                                    slideAllShapeDict.Add(tempShape.Id, tempShape);
                                }
                                if (tempShape.Type == MsoShapeType.msoGroup)
                                {
                                    foreach (Shape itemShape in tempShape.GroupItems)
                                    {
                                        if (itemShape.Visible == MsoTriState.msoTrue &&
                                            !slideAllShapeDict.ContainsKey(itemShape.Id))
                                        {
                                            slideAllShapeDict.Add(itemShape.Id, itemShape);
                                        }
                                    }
                                }
                            }
                        }

                        // 合并当前页面中的图片
                        foreach (SmartLayoutShape layoutShape in paramLayoutSource.SmartShapes)
                        {
                            Shape tempShape = null;
                            // Layout shapes whose ID is not among the indexed visible shapes are
                            // skipped.
                            if (slideAllShapeDict.ContainsKey(layoutShape.ShapeID))
                            {
                                tempShape = slideAllShapeDict[layoutShape.ShapeID];
                            }
                            if (tempShape != null)
                            {
                                // A group whose child count equals the layout's ChildList count is
                                // mapped child by child, by position; GroupItems is 1-based, hence
                                // ii + 1. If the counts differ, the group is treated as one shape.
                                // A shape can be both text and picture, and it is then listed in
                                // both dictionaries.
                                if (tempShape.Type == MsoShapeType.msoGroup
                                    && tempShape.GroupItems.Count == layoutShape.ChildList.Count)
                                {
                                    // 组合数量一致
                                    for (int ii = 0; ii < layoutShape.ChildList.Count; ii++)
                                    {
                                        Shape itemShape = (tempShape.GroupItems[ii + 1]);
                                        SmartLayoutShape itemLayoutShape = layoutShape.ChildList[ii];
                                        if (itemLayoutShape.IsTextShape)
                                        {
                                            if (!slideTextShapeDict.ContainsKey(itemLayoutShape.TextObj.Index))
                                            {
                                                slideTextShapeDict.Add(itemLayoutShape.TextObj.Index, new List<SmartLayoutShape>());
                                            }
                                            slideTextShapeDict[itemLayoutShape.TextObj.Index].Add(itemLayoutShape);
                                        }
                                        if (itemLayoutShape.IsPictureShape)
                                        {
                                            if (!slidePictureShapeDict.ContainsKey(itemLayoutShape.PictureObj.Index))
                                            {
                                                slidePictureShapeDict.Add(itemLayoutShape.PictureObj.Index, new List<SmartLayoutShape>());
                                            }
                                            slidePictureShapeDict[itemLayoutShape.PictureObj.Index].Add(itemLayoutShape);
                                        }
                                    }
                                }
                                else
                                {
                                    if (layoutShape.IsTextShape)
                                    {
                                        if (!slideTextShapeDict.ContainsKey(layoutShape.TextObj.Index))
                                        {
                                            slideTextShapeDict.Add(layoutShape.TextObj.Index, new List<SmartLayoutShape>());
                                        }
                                        slideTextShapeDict[layoutShape.TextObj.Index].Add(layoutShape);
                                    }
                                    if (layoutShape.IsPictureShape)
                                    {
                                        if (!slidePictureShapeDict.ContainsKey(layoutShape.PictureObj.Index))
                                        {
                                            slidePictureShapeDict.Add(layoutShape.PictureObj.Index, new List<SmartLayoutShape>());
                                        }
                                        slidePictureShapeDict[layoutShape.PictureObj.Index].Add(layoutShape);
                                    }
                                }
                            }
                        }

                        foreach (Shape shape in slideAllShapeDict.Values)
                        {
                            // Every indexed shape is prepared before any content is placed.
                            ShapeInspector.PrepareShape(shape);
                        }
                        // 1. 替换背景图像
                        string background = "";
                        string customTheme = "";
                        // The slide is passed only for picture fill mode with the background to be
                        // replaced; the first picture path then becomes the background. Otherwise
                        // null is passed and all paths go to shapes. customTheme comes back as the
                        // image given to the last processed shape flagged IsFillRefColor.
                        ApplyPictureSequence(paramPictureList, slidePictureShapeDict,
                            paramLayoutSource.FillMode == SmartLayoutFillMode.FillPicture
                            && paramLayoutSource.FillBackReplaced ? oSlide : null, ref customTheme, out background, ref slideAllShapeDict, removeNullPicture);
                        // Only the file name is kept for the slide layout tag, for example a path
                        // ending in bg.png becomes bg.png. A null or empty value stays empty.
                        background = string.IsNullOrEmpty(background) ? "" : new FileInfo(background).Name;
                        // 2. 替换填充类型，颜色
                        if (paramLayoutSource.FillMode == SmartLayoutFillMode.FillSolid)
                        {
                            // Solid fill uses the stored BGR color. When FillAutoColor is set and
                            // the customTheme file exists, that image's dominant color is used
                            // instead.
                            oSlide.FollowMasterBackground = MsoTriState.msoFalse;
                            oSlide.Background.Fill.Solid();
                            int backgroundColor = paramLayoutSource.FillSlideBgrColor;
                            if (paramLayoutSource.FillAutoColor && File.Exists(customTheme))
                            {
                                var customThemeColor = ColorParser.GetDominantColor(customTheme);
                                backgroundColor = ColorMatcher.ToBgrHex(customThemeColor);
                            }

                            oSlide.Background.Fill.ForeColor.RGB = backgroundColor;
                        }
                        else if (paramLayoutSource.FillMode == SmartLayoutFillMode.FillPicture
                            && paramLayoutSource.FillBackReplaced
                            && !string.IsNullOrEmpty(paramLayoutSource.FillPictureBase64)
                            )
                        {
                            // With a stored base64 image, that image replaces any background
                            // already set from the picture list. The fill call takes a file path,
                            // so the image is written to a temp file, applied and then deleted.
                            // Errors while decoding, saving or applying are swallowed.
                            oSlide.FollowMasterBackground = MsoTriState.msoFalse;

                            // 加入图像纹理只接受路径
                            var tempPicPath = CreateTempDirectory() + Guid.NewGuid().ToString(StringTable.GetString2(64534)) + StringTable.GetString2(71862);
                            try
                            {
                                var fillPicture = SmartLayoutSource.Base64ToImage(paramLayoutSource.FillPictureBase64);
                                fillPicture.Save(tempPicPath);
                                fillPicture.Dispose();

                                oSlide.Background.Fill.UserPicture(tempPicPath);

                                ColorMatcher.ToBgrHex(ColorParser.GetDominantColor(tempPicPath));
                            }
                            catch { }
                            // The temp image is deleted whether or not applying it succeeded.
                            if (File.Exists(tempPicPath))
                            {
                                File.Delete(tempPicPath);
                            }
                        }

                        // 3. 填充文字
                        Bitmap shapeMaskBitmap = null;
                        string shapeMaskTempPic = "";
                        try
                        {
                            // The mask file is named by the current tick count.
                            shapeMaskTempPic = CreateTempDirectory() + DateTime.Now.Ticks.ToString() + StringTable.GetString2(147640);

                            // Hides each visible top-level shape whose ID belongs to the layout
                            // and tags it. The tag ensures that only shapes hidden here are shown
                            // again; shapes that were already hidden keep their state.
                            foreach (Shape tempShape in oSlide.Shapes)
                            {
                                if (paramLayoutSource.SmartShapes.FindIndex(p => p.ShapeID == tempShape.Id) != -1
                                    && tempShape.Visible == MsoTriState.msoTrue)
                                {
                                    tempShape.Visible = MsoTriState.msoFalse;
                                    PowerPointHelpers.SetShapeTag(tempShape, StringTable.GetString2(60426), StringTable.GetString2(60396));
                                }
                            }
                            // Exports the slide, without the layout shapes, at 480 by 270. A
                            // failed export is ignored and simply leaves no mask file.
                            try
                            {
                                (oSlide as _Slide).Export(shapeMaskTempPic, StringTable.GetString2(71832), 480, 270);
                            }
                            catch { }
                            // Restores the shapes hidden above and removes the marker tag.
                            foreach (Shape shape in oSlide.Shapes)
                            {
                                if (PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(60426)))
                                {
                                    shape.Visible = MsoTriState.msoTrue;
                                    PowerPointHelpers.DeleteShapeTag(shape, StringTable.GetString2(60426));
                                }
                            }

                            // When the export failed there is no file, so the bitmap stays null
                            // and ApplyTextStrings receives null.
                            if (File.Exists(shapeMaskTempPic))
                            {
                                shapeMaskBitmap = new Bitmap(shapeMaskTempPic);
                            }
                        }
                        catch { }
                        // Runs after the mask export and uses the same shape dictionary, which
                        // picture placement may already have changed by replacing or deleting
                        // shapes.
                        ApplyTextStrings(paramTextList, slideTextShapeDict, ref slideAllShapeDict, shapeMaskBitmap, removeNullPicture);
                        // A Bitmap built from a file keeps that file open, so the bitmap is
                        // disposed before the file is deleted.
                        if (shapeMaskBitmap != null && File.Exists(shapeMaskTempPic))
                        {
                            shapeMaskBitmap.Dispose();
                            File.Delete(shapeMaskTempPic);
                        }
                        // Every remaining shape gets its name tagged. Any accessible shape still
                        // without a type flag is marked as an ornament.
                        foreach (Shape shape in slideAllShapeDict.Values)
                        {
                            ShapeArranger.TagShapeName(shape, 50, StringTable.GetString2(60354));
                            if (PowerPointHelpers.IsShapeAccessible(shape) && ShapeInspector.GetShapeEquipType(shape) == PictureFlags.None)
                            {
                                ShapeInspector.SetShapeEquipType(shape, PictureFlags.Ornament);
                            }
                        }
                        if (oSlide != null)
                        {
                            // Stores the layout source and background file name on the slide, then
                            // the layout ID. ServiceID is used when set, Id otherwise, and an
                            // empty result writes no ID.
                            ShapeInspector.SetSlideLayoutTag(oSlide, new BackgroundInfo(paramLayoutSource, background));
                            var layoutID = string.IsNullOrEmpty(paramLayoutSource.ServiceID) ? paramLayoutSource.Id : paramLayoutSource.ServiceID;
                            if (!string.IsNullOrEmpty(layoutID))
                            {
                                ShapeInspector.SetSlideLayoutID(oSlide, layoutID);
                            }
                        }
                    }
                    catch
                    {
                        // Any exception after the import ends here as false. oSlide may already
                        // refer to a partly filled slide.
                        return false;
                    }
                }
            }

            // Reached both after a successful fill and when there was nothing to import.
            return true;
        }

        /// <summary>
        /// Places picture records onto shapes. It may first pick one record as the slide
        /// background. It then gives each non-empty index entry the closest remaining picture found
        /// by FindClosestPicture, and removes each picture from the pool once used.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void ApplyPictureLayout(List<SmartLayoutPicture> pictureList, Dictionary<int, List<SmartLayoutShape>> pictureShapeDict, Slide slide, ref string customTheme
            , out string background, ref Dictionary<int, Shape> slideAllShapeDict
            , bool removeNullPicture = false)
        {
            // Works on a copy, so removing used pictures never changes the caller's list.
            List<SmartLayoutPicture> tempPictureList = new List<SmartLayoutPicture>(pictureList);
            pictureList = tempPictureList;
            background = null;

            if (slide != null)
            {
                // 设置背景
                SmartLayoutPicture previewPicture = null;
                // The background is chosen only when a slide is given. The first picture typed
                // Background wins at once; otherwise the winner is the picture whose bounds differ
                // least from the slide size, by width difference plus height difference. For
                // example, on a 960x540 slide, A at 900x500 scores 60+40=100 and B at 960x520
                // scores 0+20=20, so B is chosen. On a tie the earlier picture stays.
                var slideSize = PowerPointHelpers.GetSlideSize();
                float minWidthDistance = 0;
                float minHeightDistance = 0;
                foreach (var tPicture in pictureList)
                {
                    var widthDis = Math.Abs(slideSize.Width - tPicture.ShapeBound.Width);
                    var heightDis = Math.Abs(slideSize.Height - tPicture.ShapeBound.Height);
                    if (tPicture.PictureType == SmartLayoutPictureType.Background)
                    {
                        previewPicture = tPicture;
                        break; ;
                    }
                    else if (previewPicture == null)
                    {
                        minWidthDistance = widthDis;
                        minHeightDistance = heightDis;
                        previewPicture = tPicture;
                    }
                    else
                    {
                        if (minWidthDistance + minHeightDistance > widthDis + heightDis)
                        {
                            minWidthDistance = widthDis;
                            minHeightDistance = heightDis;
                            previewPicture = tPicture;
                        }
                    }
                }

                if (previewPicture != null)
                {
                    // The chosen picture is taken out of the pool so no shape receives it as well.
                    pictureList.Remove(previewPicture);
                    slide.FollowMasterBackground = MsoTriState.msoFalse;
                    slide.Background.Fill.UserPicture(previewPicture.ImageFile);

                    background = previewPicture.ImageFile;
                }
            }

            // 先设置shape，再让未使用的图片占位符删去
            foreach (KeyValuePair<int, List<SmartLayoutShape>> shapePair in pictureShapeDict)
            {
                if (shapePair.Value != null && shapePair.Value.Count > 0)
                {
                    // The picture is matched against the first layout shape of the entry only, and
                    // every shape in that entry then receives the same image.
                    SmartLayoutPicture tempPicture = FindClosestPicture(pictureList, shapePair.Value[0]);
                    if (tempPicture != null)
                    {
                        // 如果含有匹配数据的图片，进行以下操作
                        List<Shape> groupList = new List<Shape>();
                        string imageFile = tempPicture.ImageFile;
                        foreach (SmartLayoutShape layoutShape in shapePair.Value)
                        {
                            // Assigned on each flagged shape, so the last flagged shape processed
                            // decides customTheme.
                            if (layoutShape.PictureObj.IsFillRefColor)
                            {
                                customTheme = imageFile;
                            }
                            if (slideAllShapeDict.ContainsKey(layoutShape.ShapeID))
                            {
                                Shape tempShape = slideAllShapeDict[layoutShape.ShapeID];
                                if (PowerPointHelpers.IsShapeAccessible(tempShape))
                                {
                                    // Group picture shapes are collected only when the entry holds
                                    // more than one shape; a lone group shape takes the
                                    // single-shape path.
                                    if (layoutShape.PictureObj.IsPictureGroup && shapePair.Value.Count > 1)
                                    {
                                        groupList.Add(tempShape);
                                    }
                                    else
                                    {
                                        // ApplyPictureEffect may return a new shape. The
                                        // dictionary is updated so later steps find the
                                        // replacement under the old layout ID.
                                        Shape artProShape = ApplyPictureEffect(tempShape, layoutShape.PictureObj.PictureEffect, imageFile);
                                        if (PowerPointHelpers.IsShapeAccessible(artProShape))
                                        {
                                            slideAllShapeDict[layoutShape.ShapeID] = artProShape;
                                            tempShape = artProShape;
                                        }
                                    }
                                    if (PowerPointHelpers.IsShapeAccessible(tempShape))
                                    {
                                        // The flags are combined: Picture always, plus PictureArt
                                        // for any effect and PictureGroup for group shapes. The
                                        // picture info stores only the file name.
                                        var shapeType = PictureFlags.Picture;
                                        if (layoutShape.PictureObj.PictureEffect != SmartLayoutPictureEffect.None)
                                        {
                                            shapeType |= PictureFlags.PictureArt;
                                        }
                                        if (layoutShape.PictureObj.IsPictureGroup)
                                        {
                                            shapeType |= PictureFlags.PictureGroup;
                                        }
                                        ShapeInspector.SetShapeEquipType(tempShape, shapeType);

                                        PictureShapeInfo pictureInfo = new PictureShapeInfo(layoutShape.PictureObj, new FileInfo(imageFile).Name);
                                        ShapeInspector.SetEquipPictureInfo(tempShape, pictureInfo);
                                    }
                                }
                            }
                        }
                        // 用成组的模式填充图片
                        if (groupList.Count > 0)
                        {
                            // All collected group shapes are filled together with the one image.
                            ShapeArranger.GetInstance().FillShapesWithImage(groupList, imageFile, false, null, null, false);
                        }
                        // Removing the used picture keeps it from being matched again for later
                        // entries.
                        pictureList.Remove(tempPicture);
                    }
                    else
                    {
                        foreach (SmartLayoutShape layoutShape in shapePair.Value)
                        {
                            if (slideAllShapeDict.ContainsKey(layoutShape.ShapeID))
                            {
                                Shape tempShape = slideAllShapeDict[layoutShape.ShapeID];
                                if (PowerPointHelpers.IsShapeAccessible(tempShape))
                                {
                                    // Deletion is skipped entirely when removeNullPicture is set.
                                    // Otherwise a picture-only shape with NoKeep is deleted. A
                                    // shape that is also a text shape is deleted only if its text
                                    // KeepMode is NoKeep and it already carries the NullPicture
                                    // flag. Deleted shapes also leave the dictionary, and continue
                                    // skips the marking below.
                                    if (!removeNullPicture)
                                    {
                                        // 不填充图片则删除，nullPicture模式删除
                                        if ((layoutShape.PictureObj.KeepMode == SmartLayoutKeepMode.NoKeep && !layoutShape.IsTextShape)
                                            || (layoutShape.IsTextShape && layoutShape.TextObj.KeepMode == SmartLayoutKeepMode.NoKeep &&
                                            ShapeInspector.GetShapeEquipType(tempShape).HasFlag(PictureFlags.NullPicture)))
                                        {
                                            tempShape.Delete();
                                            slideAllShapeDict.Remove(layoutShape.ShapeID);
                                            continue;
                                        }
                                    }

                                    // 标记对应的占位符还没有被占用
                                    var shapeType = PictureFlags.NullPicture;
                                    // Kept shapes are marked as empty picture slots, with picture
                                    // info that holds no file name.
                                    ShapeInspector.SetShapeEquipType(tempShape, shapeType);

                                    // 创建一个空信息类
                                    PictureShapeInfo emptyPictureInfo = new PictureShapeInfo(layoutShape.PictureObj, null);
                                    ShapeInspector.SetEquipPictureInfo(tempShape, emptyPictureInfo);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Places image paths by position rather than by matching. When a slide is given and the
        /// list is non-empty, the first path becomes the slide background and is removed from the
        /// list passed in, so the caller's list shrinks by one. Each non-empty entry, in dictionary
        /// enumeration order, then takes the next path. Entries beyond the list's length are
        /// handled as empty slots, and other paths stay in the list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void ApplyPictureSequence(List<string> titleList, Dictionary<int, List<SmartLayoutShape>> textShapeDict, Slide slide, ref string customTheme
            , out string background, ref Dictionary<int, Shape> slideAllShapeDict
            , bool removeNullPicture = false)
        {
            background = null;
            if (slide != null && titleList.Count > 0)
            {
                // 设置背景
                var previewPicture = titleList[0];
                titleList.Remove(previewPicture);

                slide.FollowMasterBackground = MsoTriState.msoFalse;
                slide.Background.Fill.UserPicture(previewPicture);
                background = previewPicture;
            }
            // Counts only non-empty entries. For example, with paths [a, b, c] and a slide, a
            // becomes the background, the first two non-empty entries get b and c, and a third
            // gets no path.
            int ii = 0;
            foreach (KeyValuePair<int, List<SmartLayoutShape>> shapePair in textShapeDict)
            {
                if (shapePair.Value != null && shapePair.Value.Count > 0)
                {
                    if (ii < titleList.Count)
                    {
                        List<Shape> groupList = new List<Shape>();
                        string imageFile = titleList[ii];
                        foreach (SmartLayoutShape layoutShape in shapePair.Value)
                        {
                            if (layoutShape.PictureObj.IsFillRefColor)
                            {
                                customTheme = imageFile;
                            }
                            if (slideAllShapeDict.ContainsKey(layoutShape.ShapeID))
                            {
                                Shape tempShape = slideAllShapeDict[layoutShape.ShapeID];
                                if (PowerPointHelpers.IsShapeAccessible(tempShape))
                                {
                                    // Group picture shapes are collected for joint filling only
                                    // when the entry has more than one shape.
                                    if (layoutShape.PictureObj.IsPictureGroup && shapePair.Value.Count > 1)
                                    {
                                        groupList.Add(tempShape);
                                    }
                                    else
                                    {
                                        // Replacement shapes are written back to the dictionary
                                        // under the same layout ID.
                                        Shape artProShape = ApplyPictureEffect(tempShape, layoutShape.PictureObj.PictureEffect, imageFile);
                                        if (PowerPointHelpers.IsShapeAccessible(artProShape))
                                        {
                                            slideAllShapeDict[layoutShape.ShapeID] = artProShape;
                                            tempShape = artProShape;
                                        }
                                    }
                                    if (PowerPointHelpers.IsShapeAccessible(tempShape))
                                    {
                                        var shapeType = PictureFlags.Picture;
                                        if (layoutShape.PictureObj.PictureEffect != SmartLayoutPictureEffect.None)
                                        {
                                            shapeType |= PictureFlags.PictureArt;
                                        }
                                        if (layoutShape.PictureObj.IsPictureGroup)
                                        {
                                            shapeType |= PictureFlags.PictureGroup;
                                        }
                                        // Uses the same flag combination as ApplyPictureLayout:
                                        // Picture, plus PictureArt and PictureGroup where they
                                        // apply.
                                        ShapeInspector.SetShapeEquipType(tempShape, shapeType);

                                        PictureShapeInfo pictureInfo = new PictureShapeInfo(layoutShape.PictureObj, new FileInfo(imageFile).Name);
                                        ShapeInspector.SetEquipPictureInfo(tempShape, pictureInfo);
                                    }
                                }
                            }
                        }
                        // 用成组的模式填充图片
                        if (groupList.Count > 0)
                        {
                            ShapeArranger.GetInstance().FillShapesWithImage(groupList, imageFile, false, null, null, false);
                        }
                    }
                    else
                    {
                        foreach (SmartLayoutShape layoutShape in shapePair.Value)
                        {
                            if (slideAllShapeDict.ContainsKey(layoutShape.ShapeID))
                            {
                                Shape tempShape = slideAllShapeDict[layoutShape.ShapeID];
                                if (PowerPointHelpers.IsShapeAccessible(tempShape))
                                {
                                    // Uses the same deletion and empty-slot rules as
                                    // ApplyPictureLayout, including skipping deletion when
                                    // removeNullPicture is set.
                                    if (!removeNullPicture)
                                    {
                                        // 不填充图片则删除，nullPicture模式删除
                                        if ((layoutShape.PictureObj.KeepMode == SmartLayoutKeepMode.NoKeep && !layoutShape.IsTextShape)
                                            || (layoutShape.IsTextShape && layoutShape.TextObj.KeepMode == SmartLayoutKeepMode.NoKeep &&
                                            ShapeInspector.GetShapeEquipType(tempShape).HasFlag(PictureFlags.NullPicture)))
                                        {
                                            tempShape.Delete();
                                            slideAllShapeDict.Remove(layoutShape.ShapeID);
                                            continue;
                                        }
                                    }

                                    // 标记对应的占位符还没有被占用
                                    var shapeType = PictureFlags.NullPicture;
                                    ShapeInspector.SetShapeEquipType(tempShape, shapeType);

                                    // 创建一个空信息类
                                    PictureShapeInfo emptyPictureInfo = new PictureShapeInfo(layoutShape.PictureObj, null);
                                    ShapeInspector.SetEquipPictureInfo(tempShape, emptyPictureInfo);
                                }
                            }
                        }
                    }
                    // Advances only for non-empty entries, so empty ones do not use up a path.
                    ii++;
                }
            }
        }

        /// <summary>
        /// Puts imageFile into shape and returns the shape that now holds it, which may be a new
        /// shape. Picture shapes are replaced by a fresh picture. Shapes with a picture or texture
        /// fill get a new fill cropped to fit. Picture placeholders get a new picture added at
        /// their position. Any other shape is returned unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static Shape ApplyPictureEffect(Shape shape, SmartLayoutPictureEffect pictureEffect, string imageFile)
        {
            // For any effect other than None, runs ApplyBlurEffect with the argument 20 on a copy
            // of the image. The result is saved next to the source with the effect name inserted
            // before the extension, for example photo.png with an effect named E gives photoE.png.
            // The derived file is used from here on and deleted at the end, while the source file
            // is left in place.
            if (pictureEffect != SmartLayoutPictureEffect.None)
            {
                Bitmap oribitmap = new Bitmap(Image.FromFile(imageFile));

                FileInfo fileInfo = new FileInfo(imageFile);
                string effImageFile = fileInfo.FullName.Substring(0,
                    fileInfo.FullName.LastIndexOf('.')) + pictureEffect.ToString() + fileInfo.Extension;
                Rectangle tRect = new Rectangle(0, 0, oribitmap.Width, oribitmap.Height);
                ImageEffects.ApplyBlurEffect(ref oribitmap, ref tRect, 20, false);
                oribitmap.Save(effImageFile);
                oribitmap.Dispose();

                imageFile = effImageFile;
            }
            if (shape.Type == MsoShapeType.msoLinkedPicture ||
                shape.Type == MsoShapeType.msoPicture || shape.Type == MsoShapeType.msoGraphic)
            {
                string shapeName = shape.Name;
                // The new picture is added at the origin at native size (-1, -1) and then fitted
                // to the old shape's size. ReplaceShape swaps it in, and the old name is copied
                // over so lookups by name still match.
                Shape addShape = PowerPointHelpers.GetOwningSlide(shape).Shapes.AddPicture(imageFile,
                    MsoTriState.msoFalse, MsoTriState.msoTrue, 0, 0, -1, -1);

                bool shouldTintAndClr = false;
                FitShapeToSize(addShape, new SizeF(shape.Width, shape.Height),
                    out shouldTintAndClr);

                ShapeArranger.GetInstance().ReplaceShape(shape, addShape, false, true,
                    true, false, true, false,
                    true, false);

                shape = addShape;
                // When FitShapeToSize reports it, the new picture gets a solid fill in the image's
                // dominant color.
                if (shouldTintAndClr)
                {
                    Color color = ColorParser.GetDominantColor(imageFile);
                    int colorValue = ColorMatcher.ToBgrHex(color);
                    shape.Fill.Solid();
                    shape.Fill.ForeColor.RGB = colorValue;
                }
                shape.Name = shapeName;
            }
            else if (shape.Fill.Visible == MsoTriState.msoTrue && (shape.Fill.Type == MsoFillType.msoFillPicture ||
                    shape.Fill.Type == MsoFillType.msoFillTextured))
            {
                // The image size is read first and the image is disposed to release the file.
                // After UserPicture, DoEvents lets the fill apply before CropToFill works from
                // that source size.
                var picture = System.Drawing.Image.FromFile(imageFile);
                var size = picture.Size;
                var picSize = new SizeF(size.Width, picture.Size.Height);
                picture.Dispose();

                shape.Fill.UserPicture(imageFile);
                System.Windows.Forms.Application.DoEvents();
                CropToFill(shape, picSize);
            }
            else if (shape.Type == MsoShapeType.msoPlaceholder &&
                (shape.PlaceholderFormat.Type == PpPlaceholderType.ppPlaceholderPicture ||
                 shape.PlaceholderFormat.Type == PpPlaceholderType.ppPlaceholderBitmap))
            {
                // The placeholder is selected, and a new picture is added to its parent shapes at
                // its left and top at native size. The returned shape is that new picture; the
                // placeholder is not removed here.
                shape.Select(MsoTriState.msoTrue);
                shape = PowerPointHelpers.GetParentShapes(shape).AddPicture(imageFile, MsoTriState.msoFalse, MsoTriState.msoTrue, shape.Left, shape.Top, -1, -1);
            }

            // Only a derived effect file is deleted. When no effect was applied, imageFile still
            // names the caller's file and it is kept.
            if (pictureEffect != SmartLayoutPictureEffect.None &&
                File.Exists(imageFile))
            {
                File.Delete(imageFile);
            }
            return shape;
        }
    }
}
