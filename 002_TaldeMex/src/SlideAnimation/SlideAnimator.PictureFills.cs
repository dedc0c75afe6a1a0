/*
 * These methods put images and media into PowerPoint shapes that a SlideContext and ShapeEntry
 * describe. Most of them first check that the entry matches the context and that its shape is
 * accessible, returning S_FAILED otherwise and S_OK once the work is done. Shapes are resolved on
 * the slide from the context's '|'-separated ShapeIdList, and ReplaceMediaShape rewrites that list
 * after swapping a shape and stores it as a tag on every listed shape. Bulk fills go through the
 * ShapeArranger singleton, while FillShapeWithPicture either refills an existing picture fill
 * scaled to cover the shape or swaps in a new cropped picture. ApplyPicturesRoundRobin feeds
 * ApplyPictureFill, and ApplyNumbering writes a number sequence as text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using TaldeMex.PersonalSmartLayout;
using SyvoMex;
using PowerPointTools2;
using ShapeArrangement;
using Animation2;
using ActivityLogging;
using ImageProcessing;
using Conversion;
using ShapeInspection;
using ColorParsing;
using MsoShapeType = Microsoft.Office.Core.MsoShapeType;
using MsoTriState = Microsoft.Office.Core.MsoTriState;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace SlideAnimation
{
    partial class SlideAnimator
    {
        /// <summary>
        /// 替换媒体文件
        /// </summary>
        /// <param name="slideData">模板</param>
        /// <param name="shapeData">模板上的对应占位符元素</param>
        /// <param name="imagePath">媒体文件地址</param>
        /// <returns>执行结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT ReplaceMediaShape(SlideContext slideData, ShapeEntry shapeData, string imagePath)
        {
            // Four guards apply: the entry must belong to the context, its shape must be
            // accessible, the file must exist and the shape must be a media shape. Any failure
            // returns S_FAILED before the slide is changed.
            if (!slideData.AllItemsMatch(shapeData) ||
                !PowerPointHelpers.IsShapeAccessible(shapeData.PowerPointShape) ||
                !System.IO.File.Exists(imagePath) ||
                shapeData.PowerPointShape.Type != MsoShapeType.msoMedia)
            {
                return HRESULT.S_FAILED;
            }
            var slide = PowerPointHelpers.GetOwningSlide(shapeData.PowerPointShape);
            // The new media goes on the same slide and copies the old shape's play settings (hide
            // while not playing, play on entry, loop, pause, rewind, stop after slides), so the
            // replacement plays the way the placeholder did.
            var mediaShape = AnimationCopier.GetInstance()
                .InsertMediaOnSlide(slide, imagePath, shapeData.PowerPointShape.AnimationSettings.PlaySettings.HideWhileNotPlaying,
                shapeData.PowerPointShape.AnimationSettings.PlaySettings.PlayOnEntry, shapeData.PowerPointShape.AnimationSettings.PlaySettings.LoopUntilStopped,
                shapeData.PowerPointShape.AnimationSettings.PlaySettings.PauseAnimation, shapeData.PowerPointShape.AnimationSettings.PlaySettings.RewindMovie,
                shapeData.PowerPointShape.AnimationSettings.PlaySettings.StopAfterSlides);
            // If insertion fails, nothing has been replaced yet, so the slide is left as it was.
            if (mediaShape == null)
            {
                return HRESULT.S_FAILED;
            }
            // The old id is read here because after ReplaceShape the entry points at the new
            // shape.
            string strPreShapeId = shapeData.PowerPointShape.Id.ToString();
            // ReplaceShape puts the new media in the old shape's place; only the seventh of its
            // boolean options is set. The returned shape supplies the id that goes into the list.
            var newShape = ShapeArranger.GetInstance().ReplaceShape(shapeData.PowerPointShape, mediaShape,
                false,
                false,
                false,
                false,
                false,
                false,
                true,
                false);
            string strNewShapeId = newShape.Id.ToString();
            // From here on, the entry refers to the replacement, so later calls with this
            // shapeData act on the new media.
            shapeData.PowerPointShape = newShape;
            // ShapeIdList holds ids joined by '|'. For example, "5|9|12" with old id 9 and new id
            // 31 becomes "5|31|12".
            var oldIds = slideData.ShapeIdList.Split('|').ToList();
            if (oldIds.IndexOf(strPreShapeId) != -1)
            {
                oldIds[oldIds.IndexOf(strPreShapeId)] = strNewShapeId;
                // The list is rebuilt with '|' between entries and no leading separator.
                string strNewIds = "";
                foreach (var idText in oldIds)
                {
                    if (strNewIds == "")
                    {
                        strNewIds = idText;
                    }
                    else
                    {
                        strNewIds = strNewIds + "|" + idText;
                    }
                }
                slideData.ShapeIdList = strNewIds;
                var isSuccess = true;
                // Every shape still on the list gets the updated list in the same tag, so each
                // member holds the same group record. Ids that no longer resolve are skipped.
                foreach (var oldId in oldIds)
                {
                    var shape = PowerPointHelpers.FindShapeById(slide, oldId, isSuccess);
                    if (shape != null)
                    {
                        PowerPointHelpers.SetShapeTag(shape, "O2Hh3RnMYN9IGw1nhpB", slideData.ShapeIdList);
                    }
                    else
                    {
                        isSuccess = false;
                    }
                }
            }
            else
            {
                // When the old id is not in the list, only a log entry is written. The list and
                // tags stay unchanged and the method still returns S_OK.
                XmlActivityLogger.GetInstance().WriteEntry("SOFhkKydDiX", "ahTKPp0rEsc", true);
            }
            // Pending Windows messages are processed before AnimationCopier's working presentation
            // is closed. This runs on both branches once the media has been inserted.
            System.Windows.Forms.Application.DoEvents();
            AnimationCopier.GetInstance().CloseWorkingPresentation();
            return HRESULT.S_OK;
        }
        /// <summary>
        /// 幻灯片背景图片
        /// </summary>
        /// <param name="slideData">模板</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT ApplyPictureFill(SlideContext slideData, KeyValuePair<int, string> shapeData, string imagePath)
        {

            // A SystemException anywhere below is caught and falls through to S_FAILED.
            try
            {
                if (!System.IO.File.Exists(imagePath))
                {
                    return HRESULT.S_FAILED;
                }
                var slide = slideData.Slide2;
                if (slide == null)
                {
                    return HRESULT.S_FAILED;
                }
                // Key 0 with the value "Background" stands for the slide background.
                // FollowMasterBackground is switched off first, so the picture lands on this
                // slide's own background and not on the master's.
                if (shapeData.Key == 0 && shapeData.Value == "Background")
                {
                    slide.FollowMasterBackground = MsoTriState.msoFalse;
                    slide.Background.Fill.UserPicture(imagePath);
                    return HRESULT.S_OK;
                }
                else
                {
                    // For any other entry, its value is compared with the PlaceholderTag of each
                    // shape in ShapeIdList. All matching shapes are filled together as one range.
                    var shapeIds = slideData.ShapeIdList.Split('|').ToList();
                    bool isSuccess = true;
                    List<Shape> shapes = new List<Shape>();
                    foreach (var shapeId in shapeIds)
                    {
                        var shape = PowerPointHelpers.FindShapeById(slide, shapeId, isSuccess);
                        if (shape != null)
                        {
                            if (PowerPointHelpers.ShapeHasTag(shape, ShapeTagNames.PlaceholderTag))
                            {
                                if (PowerPointHelpers.GetShapeTagValue(shape, ShapeTagNames.PlaceholderTag) == shapeData.Value)
                                {
                                    shapes.Add(shape);
                                }
                            }
                        }
                        else
                        {
                            isSuccess = false;
                        }
                    }
                    // When no listed shape carries a matching tag, the method falls through to
                    // S_FAILED.
                    if (shapes.Count > 0)
                    {
                        ShapeArranger.GetInstance().FillShapesWithImage(PowerPointHelpers.ToShapeRange(shapes), imagePath, false, null, null);
                        return HRESULT.S_OK;
                    }
                }
            }
            catch (SystemException ex)
            {

            }
            return HRESULT.S_FAILED;
        }
        /// <summary>
        /// 按形状Id填充图片
        /// </summary>
        /// <param name="slideData">模板</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT ApplyPictureToNamedShapes(SlideContext slideData, string strShapeName, string imagePath)
        {

            try
            {
                if (!System.IO.File.Exists(imagePath))
                {
                    return HRESULT.S_FAILED;
                }
                var slide = slideData.Slide2;
                if (slide == null)
                {
                    return HRESULT.S_FAILED;
                }
                // Each id from ShapeIdList is looked up in this comma-separated list. For example,
                // "5,12" selects shapes 5 and 12 and skips shape 9.
                List<string> shapeNames = new List<string>(strShapeName.Split(',').ToArray());
                var shapeIds = slideData.ShapeIdList.Split('|').ToList();
                bool isSuccess = true;
                List<Shape> shapes = new List<Shape>();
                foreach (var shapeId in shapeIds)
                {
                    var shape = PowerPointHelpers.FindShapeById(slide, shapeId, isSuccess);
                    if (shape != null)
                    {
                        if (shapeNames.Contains(shapeId))
                        {
                            shapes.Add(shape);
                        }
                    }
                    else
                    {
                        isSuccess = false;
                    }
                }
                // If no id matches, the method ends with S_FAILED without touching the slide.
                if (shapes.Count > 0)
                {
                    ShapeArranger.GetInstance().FillShapesWithImage(PowerPointHelpers.ToShapeRange(shapes), imagePath, false, null, null);
                    return HRESULT.S_OK;
                }
            }
            catch (SystemException exx)
            {
            }
            return HRESULT.S_FAILED;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT ApplyPicturesRoundRobin(SlideContext slideData, Dictionary<int, string> shapeData, List<string> imagePaths)
        {
            try
            {
                // Images are handed out in turn and wrap around: with three entries and two paths,
                // the entries get paths 0, 1, 0. Each ApplyPictureFill result is ignored. An empty
                // imagePaths makes the modulo throw DivideByZeroException, which is caught here
                // and gives S_FAILED.
                int imageIndex = 0;
                foreach (var pair in shapeData)
                {
                    this.ApplyPictureFill(slideData, pair, imagePaths[imageIndex++ % imagePaths.Count]);
                }
                return HRESULT.S_OK;
            }
            catch (SystemException ex)
            {
            }
            return HRESULT.S_FAILED;
        }
        /// <summary>
        /// 场景图片填充
        /// </summary>
        /// <param name="slideData">模板</param>
        /// <param name="shapeData">模板上的对应占位符元素</param>
        /// <param name="imagePath">图片地址</param>
        /// <returns>执行结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT ApplyScenePicture(SlideContext slideData, ShapeEntry shapeData, string imagePath)
        {
            if (!slideData.AllItemsMatch(shapeData) ||
               !PowerPointHelpers.IsShapeAccessible(shapeData.PowerPointShape))
            {
                return HRESULT.S_FAILED;
            }
            // FindShapes collects the entry's shapes. The SceneFillRange category fills them
            // through FillShapesWithImage, and every other category uses FillShapesWithPicture.
            // The image path is not checked here.
            var oldIds = slideData.FindShapes(shapeData);
            if (shapeData.Category == FillScope.SceneFillRange)
            {
                ShapeArranger.GetInstance().FillShapesWithImage(oldIds, imagePath, false, null, null, false);
            }
            else
            {
                ShapeArranger.GetInstance().FillShapesWithPicture(oldIds, imagePath, null, null, false, false);
            }
            return HRESULT.S_OK;
        }
        /// <summary>
        /// 替换的图片，产生图片元素时对图片进行预处理
        /// </summary>
        /// <param name="slideData">模板</param>
        /// <param name="shapeData">模板上的对应占位符元素</param>
        /// <param name="imagePath">图片地址</param>
        /// <returns>执行结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT ApplyShapePicture(SlideContext slideData, ShapeEntry shapeData, string imagePath)
        {
            if (!slideData.AllItemsMatch(shapeData) ||
               !PowerPointHelpers.IsShapeAccessible(shapeData.PowerPointShape))
            {
                return HRESULT.S_FAILED;
            }
            // Transition carries the picture layout. Without it, neither the grouping rule nor the
            // blur choice can be decided.
            var picLayout = shapeData.Transition;
            if (picLayout == null)
            {
                return HRESULT.S_FAILED;
            }
            var shape = shapeData.PowerPointShape;
            var slide = PowerPointHelpers.GetOwningSlide(shape);

            // A picture group (IsPictureGroup) fills every shape found for the entry with the image. Otherwise each
            // shape is filled individually, or every shape with the same group name is, each
            // keeping its own blur setting.
            if (picLayout.IsPictureGroup)
            {
                // For a picture group, all shapes found for the entry are filled as one range.
                var oldIds = slideData.FindShapes(shapeData);
                ShapeArranger.GetInstance().FillShapesWithImage(oldIds, imagePath, false, null, null, false);
            }
            else
            {
                if (string.IsNullOrEmpty(shapeData.GroupName))
                {
                    // Blur applies only when the layout's picture effect is GaussianBlur. Grouped
                    // entries below each use their own layout's effect.
                    FillShapeWithPicture(shape, shapeData.Transition.PictureEffect == SmartLayoutPictureEffect.GaussianBlur, slide, imagePath);
                }
                else
                {
                    var oldIds = slideData.FindByName(shapeData);
                    foreach (var entry in oldIds)
                    {
                        FillShapeWithPicture(entry.PowerPointShape, entry.Transition.PictureEffect == SmartLayoutPictureEffect.GaussianBlur, slide, imagePath);
                    }
                }
            }
            // The background is read after filling, because the colour rule below depends on its
            // fill mode and image-colour flag.
            var backgroundInfo = ShapeInspector.GetBackgroundInfo(slide);
            // The background colour is taken from the image only when the layout asks for it and
            // the slide background is a solid fill set to take its colour from the picture.
            if (picLayout.IsFillRefColor&&backgroundInfo.FillMode == SmartLayoutFillMode.FillSolid)
            {
                if (backgroundInfo.UseImageColor)
                {
                    if (System.IO.File.Exists(imagePath))
                    {
                        System.Drawing.Color color;
                        // The bitmap is disposed right after averaging, so the file is not held
                        // open. ToBgrHex is needed because Office RGB integers are stored in
                        // 0x00BBGGRR order.
                        using (var bitmap = new System.Drawing.Bitmap(imagePath)) color = ColorParser.GetAverageColor(bitmap);
                        int rgbValue = ColorMatcher.ToBgrHex(color);
                        slide.Background.Fill.ForeColor.RGB = rgbValue;
                    }
                }
            }
            return HRESULT.S_OK;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Shape FillShapeWithPicture(Shape shape, bool isFilter, Slide slide, string imagePath, bool isAnimation = false, bool isVideo = false)
        {
            if (isFilter)
            {
                #region 虚化effect
                // The blurred copy is saved next to the source with the effect name before the
                // extension, so photo.jpg becomes photoGaussianBlur.jpg. Blur radius 20 is
                // applied, and imagePath then points at the copy.
                var img = new Bitmap(System.Drawing.Image.FromFile(imagePath));
                var fi = new System.IO.FileInfo(imagePath);
                string path = fi.FullName.Substring(0,fi.FullName.LastIndexOf('.')) + SmartLayoutPictureEffect.GaussianBlur +fi.Extension;
                Rectangle rec = new Rectangle(0, 0, img.Width, img.Height);
                ImageEffects.ApplyBlurEffect(ref img, ref rec, 20, false);
                img.Save(path);
                img.Dispose();
                imagePath = path;
                #endregion
            }
            if (slide==null)
            {
                slide = PowerPointHelpers.GetOwningSlide(shape);
            }
            // Because && binds tighter than ||, a textured fill takes this branch whether or not
            // the fill is visible. A visible picture fill also does.
            if (shape.Fill.Visible == MsoTriState.msoTrue && shape.Fill.Type == MsoFillType.msoFillPicture ||
                           shape.Fill.Type == MsoFillType.msoFillTextured)
            {//模板是图片
                // The image is opened only to read its size and is disposed before UserPicture
                // loads the file.
                var retImg = System.Drawing.Image.FromFile(imagePath);
                SizeF shapeSize = new SizeF(retImg.Size.Width, retImg.Size.Height);
                retImg.Dispose();

                shape.Fill.UserPicture(imagePath);

                // The larger of the two ratios scales the picture to cover the shape. Example: a
                // 400x200 image in a 100x100 shape gives rateh 0.5 and ratew 0.25, so the picture
                // becomes 200x100, matching the height and overflowing the width.
                float rateh = (shape.Height / shapeSize.Height);
                float ratew = (shape.Width / shapeSize.Width);

                float rateMax = Math.Max(rateh, ratew);

                shape.PictureFormat.Crop.PictureHeight = shapeSize.Height * rateMax;
                shape.PictureFormat.Crop.PictureWidth = shapeSize.Width * rateMax;
            }
            else
            {
                //模板不是图片
                Shape shapeNew = slide.Shapes.AddPicture(imagePath, MsoTriState.msoFalse, MsoTriState.msoTrue, 0, 0, -1, -1);
                // The new picture is added at its natural size (-1, -1) at the slide origin, then
                // cropped to the old shape's size before it takes that shape's place.
                ShapeArranger.GetInstance().CropPictureToSize(shapeNew, new SizeF(shape.Width, shape.Height), true, 0);

                // The name is saved because the reference switches to the new picture, which is
                // then given the old name.
                var strShapeName = shape.Name;

                // isAnimation is passed as the eighth option, so the caller decides that setting
                // of the swap.
                ShapeArranger.GetInstance().ReplaceShape(
                                                    shape,
                                                    shapeNew,
                                                    false,
                                                    true,
                                                    true,
                                                    false,
                                                    true,
                                                    isAnimation,
                                                    true,
                                                    false);

                shape = shapeNew;
                shape.Name = strShapeName;
            }
            if (isFilter)
            {
                // imagePath was reassigned to the blurred copy, so only that temporary file is
                // deleted and the caller's image is kept.
                System.IO.File.Delete(imagePath);
            }
            // A new undo entry is started after each fill, so each fill forms its own undo step.
            PowerPointHelpers.GetPowerPointApp().StartNewUndoEntry();
            return shape;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT SetShapeFillPicture(SlideContext slideData, ShapeEntry shapeData, string imagePath)
        {
            if (!slideData.AllItemsMatch(shapeData) || !PowerPointHelpers.IsShapeAccessible(shapeData.PowerPointShape))
            {
                return HRESULT.S_FAILED;
            }
            else
            {
                // Only animated entries get a picture. Level 0 fills the shape itself, and any
                // other level fills the font of its text. Errors from UserPicture are swallowed
                // and the result is still S_OK.
                if (shapeData.IsAnimated)
                {
                    try
                    {
                        if (shapeData.Level == 0)
                        {
                            shapeData.PowerPointShape.Fill.UserPicture(imagePath);
                        }
                        else
                        {
                            shapeData.PowerPointShape.TextFrame2.TextRange.Font.Fill.UserPicture(imagePath);
                        }
                    }
                    catch
                    {
                    }
                    return HRESULT.S_OK;
                }
                else
                {
                    // A non-animated entry is refused with S_FAILED even when the match and access
                    // checks pass.
                    return HRESULT.S_FAILED;
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT SetShapeFormatPicture(SlideContext slideData, ShapeEntry shapeData, string imagePath)
        {

            // A missing AnchorPoint is refused. Otherwise the picture goes into the AnchorPoint's
            // format fill, and any error there is ignored with S_OK returned.
            if (!slideData.AllItemsMatch(shapeData) ||
                !PowerPointHelpers.IsShapeAccessible(shapeData.PowerPointShape) ||
                shapeData.AnchorPoint == null)
            {
                return HRESULT.S_FAILED;
            }
            else
            {
                try
                {
                    shapeData.AnchorPoint.Format.Fill.UserPicture(imagePath);
                }
                catch { }
                return HRESULT.S_OK;
            }
        }
        /// <summary>
        /// 内容用多个不同图片填充
        /// </summary>
        /// <param name="slideData">模板</param>
        /// <param name="shapeData">模板上的对应占位符元素</param>
        /// <param name="imagePaths">多图片的路径数组</param>
        /// <returns>执行结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT ApplyPictureToCharacters(SlideContext slideData, ShapeEntry shapeData, string[] imagePaths)
        {

            // Unlike the other methods, this one does not check the entry against the context,
            // only for null and for an accessible shape.
            if (shapeData == null ||
               !PowerPointHelpers.IsShapeAccessible(shapeData.PowerPointShape))
            {
                return HRESULT.S_FAILED;
            }

            try
            {
                // The shape needs a text frame with non-empty text, because each character will be
                // given an image.
                if (shapeData.PowerPointShape.HasTextFrame != MsoTriState.msoTrue ||
                    shapeData.PowerPointShape.TextFrame2.HasText != MsoTriState.msoTrue ||
                    shapeData.PowerPointShape.TextFrame2.TextRange.Text == string.Empty)
                {
                    return HRESULT.S_FAILED;
                }
                int imageIndex;
                //如果文字差数量少于输入的图片，补全文字
                if (shapeData.PowerPointShape.TextFrame.TextRange.Text.Length < imagePaths.Length)
                {
                    int missingCount = imagePaths.Length - shapeData.PowerPointShape.TextFrame.TextRange.Text.Length;
                    char cLast = shapeData.PowerPointShape.TextFrame.TextRange.Text[shapeData.PowerPointShape.TextFrame.TextRange.Text.Length - 1];
                    while (missingCount-- > 0)
                    {
                        shapeData.PowerPointShape.TextFrame.TextRange.Text += cLast;
                    }
                }
                for (int i = 0; i < shapeData.PowerPointShape.TextFrame.TextRange.Text.Length; i++)
                {
                    // Extra characters reuse images cyclically: five characters with two images
                    // get images 0, 1, 0, 1, 0. get_Characters is 1-based, hence i + 1.
                    imageIndex = i % imagePaths.Length;
                    string imageUrl = imageIndex >= imagePaths.Length ? "" : imagePaths.ElementAt<string>(imageIndex++);
                    var chars = shapeData.PowerPointShape.TextFrame2.TextRange.get_Characters(i + 1, 1);
                    if (imageUrl != "")
                    {
                        chars.Font.Fill.UserPicture(imageUrl);
                        // Each character's picture is centred and not tiled, so one image fills
                        // one glyph.
                        chars.Font.Fill.TextureAlignment = MsoTextureAlignment.msoTextureCenter;
                        chars.Font.Fill.TextureTile = MsoTriState.msoFalse;
                    }
                }
            }
            catch {}
            // S_OK is returned even if an exception stopped the loop part way. Only the checks
            // above give S_FAILED.
            return HRESULT.S_OK;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT ApplyNumbering(SlideContext slideData, ShapeEntry shapeData, int number)
        {
            try
            {
                if (shapeData != null && PowerPointHelpers.IsShapeAccessible(shapeData.PowerPointShape)
                && shapeData.PowerPointShape.HasTextFrame == MsoTriState.msoTrue)
                {
                    // The payload must be a ChartShape and number must be positive, otherwise the
                    // result is S_FAILED. number is capped at ParagraphIndex: with ParagraphIndex
                    // 4, a request for 6 becomes 4.
                    ChartShape numLayout = shapeData.Payload as ChartShape;

                    if (numLayout != null && number > 0)
                    {
                        // Example for number 3: descending (IsFirstEnabled) gives "3-2-1" with
                        // IsLastEnabled and "321" without it, and ascending gives "1-2-3" or
                        // "123".
                        number = number > numLayout.ParagraphIndex ? (int)numLayout.ParagraphIndex : number;
                        string strText = "";
                        // Example for number 3: descending (IsFirstEnabled) gives "3-2-1" with IsLastEnabled and
                        // "321" without it; ascending gives "1-2-3" or "123".
                        if (numLayout.IsFirstEnabled)
                        {
                            for (int i = number; i >= 1; i--)
                            {
                                if (i == number)
                                {
                                    strText = i.ToString();
                                }
                                else
                                {
                                    strText += numLayout.IsLastEnabled ? "-" + i.ToString() : i.ToString();
                                }
                            }
                        }
                        else
                        {
                            for (int i = 1; i <= number; i++)
                            {
                                if (i == 1)
                                {
                                    strText = i.ToString();
                                }
                                else
                                {
                                    strText += numLayout.IsLastEnabled ? "-" + i.ToString() : i.ToString();
                                }
                            }
                        }
                        if (strText != "")
                        {
                            // The same text is stored on the entry and written into the shape, so
                            // the two stay in step.
                            shapeData.Text = strText;
                            shapeData.PowerPointShape.TextFrame2.TextRange.Text = strText;
                            //处理字间距问题
                            shapeData.PowerPointShape.TextFrame2.TextRange.get_Characters(-1, -1).Font.BaselineOffset = 0;
                            // get_Characters(-1, -1) addresses the whole text. The font spacing
                            // and kerning are set and the line spacing is set to zero points,
                            // because LineRuleWithin false makes SpaceWithin count in points.
                            shapeData.PowerPointShape.TextFrame2.TextRange.get_Characters(-1, -1).Font.Spacing = -12;
                            shapeData.PowerPointShape.TextFrame2.TextRange.get_Characters(-1, -1).Font.Kerning = 12;
                            shapeData.PowerPointShape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoFalse;
                            shapeData.PowerPointShape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 0;

                            //保存序号的个数，扩展用
                            PowerPointHelpers.SetShapeTag(shapeData.PowerPointShape, "o0vhMj82EmA", number.ToString());

                        }
                        return HRESULT.S_OK;
                    }
                }
            }
            catch (SystemException ex)
            {

            }
            return HRESULT.S_FAILED;
        }
    }
}
