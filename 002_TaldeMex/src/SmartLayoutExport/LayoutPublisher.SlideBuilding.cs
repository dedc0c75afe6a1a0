/*
 * Builds a PowerPoint slide from a stored smart-layout source and fills its placeholders with the
 * export options' texts and pictures. BuildSlideFromSource pastes the source's slide data into the
 * presentation and swaps the pasted slide for a duplicate. It then matches each smart shape to a
 * slide shape by id and passes it, or each child of a matching group, to ApplySmartShape.
 * ApplySmartShape substitutes text tokens and replaces or fills pictures, collecting fill-picture
 * shapes per picture index for a shared fill pass before the background is set. ApplyTextBlocks
 * and ApplyTextStrings hand texts to groups of placeholders in priority order and remove or tag
 * the unused ones. ClassifyFit, CropToFill, FitShapeToSize and MeasureCropStep work out aspect
 * classes and crops, and FindClosestPicture picks the size-nearest picture entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using PPT = Microsoft.Office.Interop.PowerPoint;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
using Core = Microsoft.Office.Core;
using System.Web;
using System.Linq;
using System.Runtime.CompilerServices;
using App.Animation.Shared;
using Layout;
using TaldeMex.PersonalSmartLayout;
using PowerPointClipboard;
using PowerPointTools2;
using Resources3;
using ShapeArrangement;
using ShapeInspection;
using SlideMapping;
using SlideModels;

namespace SmartLayoutExport
{
    partial class LayoutPublisher
    {

        /// <summary>
        /// 计算容器与图片宽高比的关系，缩放是等比的。
        /// Ratio1 要载入的图片的宽高比
        /// Ratio2 目标容器的宽高比
        /// </summary>
        /// <param name="size1"></param>
        /// <param name="size2"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int ClassifyFit(SizeF size1, SizeF size2)
        {
            // Returns 0, 1 or 2 from two aspect ratios, where ratio1 comes from size2 and ratio2
            // from size1. Equal ratios give 0. A square size2 with a non-square size1 gives 1.
            // When both are landscape or both portrait, the result is 1 if size2 is stretched
            // further the same way and 2 otherwise. Opposite orientations, or a square size1 with
            // a non-square size2, give 2. Example: size1 400x300 (ratio2 1.33) and size2 200x100
            // (ratio1 2) are both above 1 with ratio1 > ratio2, so the result is 1.
            int result = 0;
                // A zero height makes a ratio infinite or NaN; with NaN in either ratio no branch
                // matches and the result stays 0.
                float ratio1 = size2.Width / size2.Height;
                float ratio2 = size1.Width / size1.Height;

                // Exact float comparison: only a ratio of exactly 1 counts as square, so
                // 100x100.001 is treated as landscape.
                if (ratio1 == 1)
                {
                    if (ratio2 == 1)
                    {
                        result = 0;
                    }
                    else if (ratio2 > 1)
                    {
                        result = 1;
                    }
                    else if (ratio2 < 1)
                    {
                        result = 1;
                    }
                }
                else if (ratio1 > 1)
                {
                    if (ratio2 == 1)
                    {
                        result = 2;
                    }
                    else if (ratio2 > 1 && ratio1 < ratio2)
                    {
                        result = 2;
                    }
                    else if (ratio2 > 1 && ratio1 > ratio2)
                    {
                        result = 1;
                    }
                    else if (ratio2 > 1 && ratio1 == ratio2)
                    {
                        result = 0;
                    }
                    else if (ratio2 < 1)
                    {
                        result = 2;
                    }

                }
                else if (ratio1 < 1)
                {
                    if (ratio2 == 1)
                    {
                        result = 2;
                    }
                    else if (ratio2 > 1)
                    {
                        result = 2;
                    }
                    else if (ratio2 < 1 && ratio1 > ratio2)
                    {
                        result = 2;
                    }
                    else if (ratio2 < 1 && ratio1 < ratio2)
                    {
                        result = 1;
                    }
                    else if (ratio2 < 1 && ratio1 == ratio2)
                    {
                        result = 0;
                    }
                }
            return result;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CropToFill(PPT.Shape pptShape, SizeF pic_size)
        {

            // Scales the picture inside the shape's crop so it covers the shape in both
            // directions, then shifts it along the overflowing axis. Under WPS with appVersion 2
            // or lower it returns at once and the picture is left as it is.
            if (AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS && (int)AnimationStore.CurrentAnimation.appVersion <= 2)
            {
                return;
            }

            // Despite the names, w_scale is the height ratio and h_scale the width ratio; taking
            // the larger one makes the picture fill the shape. Example: shape 100x100 and picture
            // 200x100 give w_scale 1 and h_scale 0.5, so scale is 1 and the picture stays 200x100.
            float w_scale = pptShape.Height / pic_size.Height;
            float h_scale = pptShape.Width / pic_size.Width;
            float scale = Math.Max(w_scale, h_scale);

            pptShape.PictureFormat.Crop.PictureHeight = pic_size.Height * scale;
            pptShape.PictureFormat.Crop.PictureWidth = pic_size.Width * scale;

            // When both scales agree within 0.00001 the scaled picture matches the shape exactly
            // and needs no offset.
            if (!GeometryHelper.FloatApproxEqual(h_scale, w_scale, 0.00001f))
            {
                // Classifies the shape against the scaled picture, with the picture as ratio1; in
                // the example above the picture ratio is 2 and the shape ratio is 1, which gives
                // 2.
                int ratioRelation = ClassifyFit(new SizeF(pptShape.Width, pptShape.Height)
                    , new SizeF(pptShape.PictureFormat.Crop.PictureWidth, pptShape.PictureFormat.Crop.PictureHeight));
                if (ratioRelation == 2)
                {
                    // Each offset is half the overflow on its axis, and only the overflowing axis
                    // gets one: the width-driven scale (h_scale > w_scale) leaves the picture too
                    // tall, so Y is used, otherwise X. In the example offsetX = (200 - 100) / 2 =
                    // 50 and the Y offset is 0.
                    float offsetX = (pic_size.Width * scale - pptShape.Width) / 2;
                    float offsetY = (pic_size.Height * scale - pptShape.Height) / 2;
                    pptShape.PictureFormat.Crop.PictureOffsetY = h_scale > w_scale ? offsetY : 0;
                    pptShape.PictureFormat.Crop.PictureOffsetX = h_scale < w_scale ? offsetX : 0;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void FitShapeToSize(PPT.Shape pptShape, SizeF pic_size, out bool exceedToSlide)
        {
            // Here ratio1 is the picture's aspect and ratio2 the shape's. Equal aspects simply
            // give the shape the picture's size. exceedToSlide is set true only by the final
            // branch.
            int relationship = ClassifyFit(new SizeF(pptShape.Width, pptShape.Height), pic_size);
            exceedToSlide = false;
            if (relationship == 0)
            {
                pptShape.Width = pic_size.Width;
                pptShape.Height = pic_size.Height;
            }
            else if (relationship == 1 || relationship == 2)
            {
                // For classes 1 and 2 the shape is resized to the fitted rectangle first. Half the
                // size difference from the picture is then converted to crop units, measured on
                // the resized shape because MeasureCropStep reads its current scale.
                RectangleF realSize = ShapeArranger.GetInstance().ComputeFitRectangle(new SizeF(pic_size.Width, pic_size.Height),
                    new SizeF(pptShape.Width, pptShape.Height), true);
                pptShape.Width = realSize.Width;
                pptShape.Height = realSize.Height;
                float top_offset_unit_1 = (pptShape.Height - pic_size.Height) / 2;
                float left_offset_unit_1 = (pptShape.Width - pic_size.Width) / 2;
                float unit = MeasureCropStep(pptShape);
                if (relationship == 1)
                {
                    //+--------------+
                    //|    ppt容器     |
                    //|    +-o--o-+   |
                    //|    |     |   |
                    //|    |图片容器|   |
                    //|    |     |   |
                    //|    +-o--o-+   |
                    //|              |
                    //+--------------+
                    pptShape.PictureFormat.CropTop = top_offset_unit_1 / unit;
                    pptShape.PictureFormat.CropBottom = top_offset_unit_1 / unit;
                    pptShape.PictureFormat.CropLeft = left_offset_unit_1 / unit;
                    pptShape.PictureFormat.CropRight = left_offset_unit_1 / unit;
                }
                else if (relationship == 2)
                {
                    // Class 2 keeps the top-left edge and puts the whole difference, twice the
                    // half offset, on the bottom and right; with the numbers above that is 100
                    // each.
                    pptShape.PictureFormat.CropTop = 0;
                    pptShape.PictureFormat.CropLeft = 0;
                    pptShape.PictureFormat.CropBottom = top_offset_unit_1 / unit * 2;
                    pptShape.PictureFormat.CropRight = left_offset_unit_1 / unit * 2;
                }
            }
            else
            {
                // 填充范围，图片内容超出OriShape
                RectangleF realSize = ShapeArranger.GetInstance().ComputeFitRectangle(new SizeF(pic_size.Width, pic_size.Height),
                    new SizeF(pptShape.Width, pptShape.Height), false);
                // Any other class fits with false as the last argument, flags exceedToSlide and
                // crops evenly on all four sides like class 1.
                pptShape.Width = realSize.Width;
                pptShape.Height = realSize.Height;
                exceedToSlide = true;
                float top_offset_unit_1 = (pptShape.Height - pic_size.Height) / 2;
                float left_offset_unit_1 = (pptShape.Width - pic_size.Width) / 2;

                float unit = MeasureCropStep(pptShape);
                pptShape.PictureFormat.CropTop = top_offset_unit_1 / unit;
                pptShape.PictureFormat.CropBottom = top_offset_unit_1 / unit;
                pptShape.PictureFormat.CropLeft = left_offset_unit_1 / unit;
                pptShape.PictureFormat.CropRight = left_offset_unit_1 / unit;
            }
        }

        /// <summary>
        /// 计算CropTop单位对应的Height的值
        /// </summary>
        /// <param name="pptShape"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static float MeasureCropStep(PPT.Shape pptShape)
        {
            // CropTop is not in on-slide points when the picture is scaled, so the ratio is
            // measured. CropTop is raised by 1, the drop in height is read, and the old value is
            // put back. Example: a height going from 100 to 99.5 gives a unit of 0.5, so a
            // 50-point offset becomes a crop of 100.
            float unit = 1;
            
            float origTop = pptShape.PictureFormat.CropTop;
            float origTopHeight = pptShape.Height;
            float newTop = pptShape.PictureFormat.CropTop + 1;
            pptShape.PictureFormat.CropTop = newTop;
            float newTopHeight = pptShape.Height;
            // Restoring the crop matters because the shape is changed in place while it is being
            // measured.
            pptShape.PictureFormat.CropTop = origTop;
            unit = origTopHeight - newTopHeight;
            return unit;
        }

        /// <summary>
        /// 获取最近的匹配项 差值存在最小值的就是最匹配的
        /// </summary>
        /// <param name="shapeList"></param>
        /// <param name="shape"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static SmartLayoutPicture FindClosestPicture(List<SmartLayoutPicture> shapeList, SmartLayoutShape shape)
        {
            // Returns null unless the shape is a picture shape with a PictureObj and the list has
            // at least one entry.
            if (!(shape.IsPictureShape && shape.PictureObj != null && shapeList.Count != 0))
            {
                return null;
            }
            SmartLayoutPicture theNearestShape = null;
            float deltaWidth = 0;
            float deltaHeight = 0;

            // Score is |width difference| + |height difference|. Example: target 100x50 against
            // 90x50 (score 10) and 100x45 (score 5) picks the second.
            foreach (SmartLayoutPicture shapePV in shapeList)
            {
                float wDelta = Math.Abs(shape.PictureObj.ShapeBound.Width - shapePV.ShapeBound.Width);
                float hDelta = Math.Abs(shape.PictureObj.ShapeBound.Height - shapePV.ShapeBound.Height);

                if (theNearestShape == null)
                {
                    deltaWidth = wDelta;
                    deltaHeight = hDelta;
                    theNearestShape = shapePV;
                }
                else
                {
                    // Strict comparison: on equal scores the earlier entry in the list is kept.
                    if (deltaWidth + deltaHeight > wDelta + hDelta)
                    {
                        deltaWidth = wDelta;
                        deltaHeight = hDelta;
                        theNearestShape = shapePV;
                    }
                }
            }
            return theNearestShape;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ApplyTextBlocks(List<SmartLayoutText> TextsV, Dictionary<int, List<SmartLayoutShape>> horderMap
            , ref Dictionary<int, PPT.Shape> iterShape, Bitmap pic_logo = null, bool keepTextPlaceHolder = false)
        {
            // Both the input texts and the placeholder groups are put in priority order, and the
            // i-th group receives the i-th text. Each horderMap group is represented by its first
            // shape's TextObj, taken in ascending key order.
            List<SmartLayoutText> originalTextList = SortTextsByPriority(TextsV);
            List<SmartLayoutText> sortedTextList = new List<SmartLayoutText>();
            Dictionary<SmartLayoutText, List<SmartLayoutShape>> exchangeMap = new Dictionary<SmartLayoutText, List<SmartLayoutShape>>();
            List<int> exchangeKeys = new List<int>(horderMap.Keys);
            exchangeKeys.Sort();
            foreach (int shapeOrderId in exchangeKeys)
            {
                sortedTextList.Add(horderMap[shapeOrderId][0].TextObj);
                // Add throws if one TextObj represents two groups, and an empty group list throws
                // at index 0.
                exchangeMap.Add(horderMap[shapeOrderId][0].TextObj, horderMap[shapeOrderId]);
            }
            // Example: three groups and two texts means the third-ranked group gets no text and
            // goes to the removal branch.
            List<SmartLayoutText> sortedTextListInSort = SortTextsByPriority(sortedTextList);
            for (int i = 0; i < sortedTextListInSort.Count; i++)
            {
                List<SmartLayoutShape> tmpSmartShapeList = exchangeMap[sortedTextListInSort[i]];
                foreach (SmartLayoutShape t_smartshape in tmpSmartShapeList)
                {
                    // Shapes already deleted and removed from iterShape by earlier steps are
                    // skipped.
                    if (!iterShape.ContainsKey(t_smartshape.ShapeID))
                    {
                        continue;
                    }
                    Microsoft.Office.Interop.PowerPoint.Shape t_origShape = iterShape[t_smartshape.ShapeID];
                    PictureFlags t_type = PictureFlags.Unknow;
                    List<Microsoft.Office.Interop.PowerPoint.Shape> textShapeList = null;
                    if (i < originalTextList.Count)
                    {
                        // 此处做一个换行符号的转义,将原来的回车作为空格插入.
                        ShapeArranger.GetInstance().FitTextToShape(t_origShape, originalTextList[i].TextContent.Replace((char)13, ' ')
                            , 1, !t_smartshape.TextObj.AutoSize, true, pic_logo,
                            t_smartshape.TextObj.FixedSize, true);

                        t_type = PictureFlags.Text;
                        if (t_smartshape.TextObj.TextEffect == SmartLayoutTextEffect.SingleSplit)
                        {
                            // SingleSplit breaks the text into separate shapes. PickUp copies the
                            // original's formatting and Apply pastes it onto every piece. The
                            // original is then deleted and the first piece takes its place under
                            // the same ShapeID, so later lookups find it.
                            textShapeList = ShapeArranger.GetInstance().SplitTextIntoShapes(t_origShape, 4, false, true);
                            if (textShapeList.Count > 0)
                            {
                                t_origShape.PickUp();
                                foreach (Shape _shape in textShapeList)
                                {
                                    _shape.Apply();
                                }
                                t_origShape.Delete();
                                t_origShape = textShapeList[0];
                                iterShape[t_smartshape.ShapeID] = t_origShape;
                            }
                        }
                    }
                    else
                    {

                        // A placeholder is dropped when it is a text-only NoKeep shape, or a
                        // NoKeep picture shape already tagged with the NullPicture flag.
                        if ((t_smartshape.TextObj.KeepMode == SmartLayoutKeepMode.NoKeep && !t_smartshape.IsPictureShape) ||
                            (t_smartshape.IsPictureShape && t_smartshape.PictureObj.KeepMode == SmartLayoutKeepMode.NoKeep
                            && ShapeInspector.GetShapeEquipType(t_origShape).HasFlag(PictureFlags.NullPicture)))
                        {
                            // With keepTextPlaceHolder the empty placeholder stays on the slide
                            // and is tagged NullText instead.
                            if (!keepTextPlaceHolder)
                            {
                                t_origShape.Delete();
                                iterShape.Remove(t_smartshape.ShapeID);
                                t_type = PictureFlags.Unknow;
                            }
                            else
                            {
                                t_type = PictureFlags.NullText;
                            }

                        }
                        else
                        {
                            t_type = PictureFlags.NullText;
                        }
                    }

                    // Deleted shapes are no longer accessible and have type Unknow, so they are
                    // never tagged.
                    if (PowerPointHelpers.IsShapeAccessible(t_origShape) && t_type != PictureFlags.Unknow)
                    {
                        ShapeInspector.SetShapeEquipType(t_origShape, t_type);
                        EmphasisInfo t_ware
                            = new EmphasisInfo(t_smartshape.TextObj, "");
                        ShapeInspector.SetDistributeEntity(t_origShape, t_ware);
                    }
                    if (textShapeList != null)
                    {
                        // All split pieces share one EmphasisInfo with a new GUID string. The
                        // first piece was already tagged above with an empty string and is
                        // re-tagged here, so the GUID entity is what it keeps.
                        EmphasisInfo t_ware
                            = new EmphasisInfo(t_smartshape.TextObj, Guid.NewGuid().ToString());
                        foreach (PPT.Shape _shape in textShapeList)
                        {
                            if (PowerPointHelpers.IsShapeAccessible(_shape) && t_type != PictureFlags.Unknow)
                            {
                                ShapeInspector.SetShapeEquipType(_shape, t_type);
                                ShapeInspector.SetDistributeEntity(_shape, t_ware);
                            }
                        }
                    }


                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ApplyTextStrings(List<string> textsV, Dictionary<int, List<SmartLayoutShape>> horderMap
            , ref Dictionary<int, PPT.Shape> iterShape, Bitmap pic_logo = null, bool keepTextPlaceHolder = false)

        {
            // Works like ApplyTextBlocks, except that the plain strings are used in the order
            // given; only the placeholder groups are sorted by priority.
            List<SmartLayoutText> originalTextList = new List<SmartLayoutText>();
            Dictionary<SmartLayoutText, List<SmartLayoutShape>> exchangeMap = new Dictionary<SmartLayoutText, List<SmartLayoutShape>>();
            List<int> exchangeKeys = new List<int>(horderMap.Keys);
            exchangeKeys.Sort();
            foreach (int shapeOrderId in exchangeKeys)
            {
                originalTextList.Add(horderMap[shapeOrderId][0].TextObj);
                exchangeMap.Add(horderMap[shapeOrderId][0].TextObj, horderMap[shapeOrderId]);
            }
            List<SmartLayoutText> sortedTextList = SortTextsByPriority(originalTextList);
            for (int i = 0; i < sortedTextList.Count; i++)
            {
                List<SmartLayoutShape> tmpSmartShapeList = exchangeMap[sortedTextList[i]];
                foreach (SmartLayoutShape t_smartshape in tmpSmartShapeList)
                {
                    if (!iterShape.ContainsKey(t_smartshape.ShapeID))
                    {
                        continue;
                    }
                    PPT.Shape t_origShape = iterShape[t_smartshape.ShapeID];
                    PictureFlags t_type = PictureFlags.Unknow;
                    List<PPT.Shape> textShapeList = null;
                    // The i-th ranked group receives textsV[i]. Strings beyond the number of
                    // groups are unused, and groups beyond the number of strings go to the removal
                    // branch.
                    if (i < textsV.Count)
                    {
                        ShapeArranger.GetInstance().FitTextToShape(t_origShape, textsV[i].Replace((char)13, ' ')
                            , 1, !t_smartshape.TextObj.AutoSize, true, pic_logo,
                            t_smartshape.TextObj.FixedSize, true);

                        t_type = PictureFlags.Text;
                        if (t_smartshape.TextObj.TextEffect == SmartLayoutTextEffect.SingleSplit)
                        {
                            textShapeList = ShapeArranger.GetInstance().SplitTextIntoShapes(t_origShape, 4, false, true);
                            if (textShapeList.Count > 0)
                            {
                                t_origShape.PickUp();
                                foreach (Shape _shape in textShapeList)
                                {
                                    _shape.Apply();
                                }
                                t_origShape.Delete();
                                t_origShape = textShapeList[0];
                                iterShape[t_smartshape.ShapeID] = t_origShape;
                            }
                        }
                    }
                    else
                    {
                        if ((t_smartshape.TextObj.KeepMode == SmartLayoutKeepMode.NoKeep && !t_smartshape.IsPictureShape) ||
                            (t_smartshape.IsPictureShape && t_smartshape.PictureObj.KeepMode == SmartLayoutKeepMode.NoKeep
                            && ShapeInspector.GetShapeEquipType(t_origShape).HasFlag(PictureFlags.NullPicture)))
                        {
                            if (!keepTextPlaceHolder)
                            {
                                t_origShape.Delete();
                                iterShape.Remove(t_smartshape.ShapeID);
                                t_type = PictureFlags.Unknow;
                            }
                            else
                            {
                                t_type = PictureFlags.NullText;
                            }
                        }
                        else
                        {
                            t_type = PictureFlags.NullText;
                        }
                    }

                    if (PowerPointHelpers.IsShapeAccessible(t_origShape) && t_type != PictureFlags.Unknow)
                    {
                        ShapeInspector.SetShapeEquipType(t_origShape, t_type);
                        EmphasisInfo t_ware
                            = new EmphasisInfo(t_smartshape.TextObj, "");
                        ShapeInspector.SetDistributeEntity(t_origShape, t_ware);
                    }
                    if (textShapeList != null)
                    {
                        EmphasisInfo t_ware
                            = new EmphasisInfo(t_smartshape.TextObj, Guid.NewGuid().ToString());
                        foreach (PPT.Shape _shape in textShapeList)
                        {
                            if (PowerPointHelpers.IsShapeAccessible(_shape) && t_type != PictureFlags.Unknow)
                            {
                                ShapeInspector.SetShapeEquipType(_shape, t_type);
                                ShapeInspector.SetDistributeEntity(_shape, t_ware);
                            }
                        }
                    }


                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SyvoMex.BaseResult BuildSlideFromSource(SmartLayoutSource unit, ExportOptions data, out PPT.Slide slide
            , PPT.Presentation pptApp = null)
        {
            // With a null unit or empty drawing data nothing is built: slide stays null and the
            // method falls through to the true result.
            slide = null;
            if (unit != null && !string.IsNullOrEmpty(unit.PPTDrawingData))
            {
                pptApp = pptApp == null ? PowerPointHelpers.GetActivePresentation() : pptApp;

                PPT.SlideRange _slide_range = null;

                int _page_index;
                try
                {
                    using (Stream smartPPTStream = unit.GetPptDrawingStream())
                    {
                        // The new slide goes one position after GetSlideIndex, clamped to Count +
                        // 1, which appends. Example: with 3 slides a requested index of 10 becomes
                        // 11, clamped to 4.
                        _page_index = data.GetSlideIndex() + 1;
                        if (_page_index > pptApp.Slides.Count + 1)
                        {
                            _page_index = pptApp.Slides.Count + 1;
                        }
                        //最多尝试插入5次
                        for (int i = 0; i < 5; i++)
                        {
                            // Up to five paste attempts are made; the first slide of the pasted
                            // range is taken, and the loop stops as soon as one is found.
                            _slide_range = PowerPointHelper2.PasteSlidesFromStream(pptApp, smartPPTStream, _page_index);
                            if (_slide_range != null && _slide_range.Count > 0)
                            {
                                slide = _slide_range[1];
                            }
                            //轮询查找页面是否存在， 存在则退出轮询
                            if (slide != null)
                            {
                                // The pasted slide is swapped for a duplicate, and the pasted one
                                // is deleted; every later step works on the duplicate's shapes.
                                var slideLast = PowerPointHelper2.DuplicateSlide(slide);
                                slide.Delete();
                                slide = slideLast;
                                break;
                            }
                        }
                        smartPPTStream.Close();
                        smartPPTStream.Dispose();
                    }
                }
                catch
                {
                    // Any exception while reading the stream or pasting counts as a failed insert.
                    slide = null;
                }



                if (slide == null)
                {
                    // Failure result with code 1001 and a string-table message.
                    return new SyvoMex.BaseResult(false, StringTable.GetString2(147708), 1001);
                }

                Dictionary<int, Shape> _copy_shape_dict = new Dictionary<int, Shape>();

                foreach (Shape ppt_shape in slide.Shapes)
                {
                    // Maps shape id to slide shape; if two shapes share an id, the first one wins.
                    if (!_copy_shape_dict.ContainsKey(ppt_shape.Id))
                    {
                        _copy_shape_dict.Add(ppt_shape.Id, ppt_shape);
                    }
                }
                // 副本填充图内容
                Dictionary<int, List<Shape>> fillCopyShapeDict = new Dictionary<int, List<Shape>>();

                // Each smart shape is paired with the slide shape of the same ShapeID; smart
                // shapes with no match are skipped.
                foreach (SmartLayoutShape smartshape in unit.SmartShapes)
                {
                    Shape _orig_shape = null;
                    if (_copy_shape_dict.ContainsKey(smartshape.ShapeID))
                    {
                        _orig_shape = _copy_shape_dict[smartshape.ShapeID];
                    }
                    if (_orig_shape != null)
                    {
                        // A group is filled child by child only when its item count equals the
                        // smart shape's child count. GroupItems is 1-based, hence the +1, and the
                        // group variable is passed as parent_shape so a child replacement can
                        // update the group reference.
                        if (_orig_shape.Type == Core.MsoShapeType.msoGroup && _orig_shape.GroupItems.Count == smartshape.ChildList.Count)
                        {
                            for (int childShapeIndex = 0; childShapeIndex < smartshape.ChildList.Count; childShapeIndex++)
                            {
                                Shape _child_group_shape = _orig_shape.GroupItems[childShapeIndex + 1];
                                var smart_child_shape = smartshape.ChildList[childShapeIndex];
                                ApplySmartShape(slide, ref _child_group_shape, smart_child_shape, data, ref _orig_shape, ref fillCopyShapeDict);
                            }
                        }
                        else
                        {
                            // The same variable is passed as both orig_shape and parent_shape. Its
                            // final value is whatever ApplySmartShape assigned last: the new
                            // picture after a replacement, or null after a deletion.
                            ApplySmartShape(slide, ref _orig_shape, smartshape, data, ref _orig_shape, ref fillCopyShapeDict);
                        }
                        // Keeps the id map in step with replaced or deleted shapes.
                        if (_orig_shape == null)
                        {
                            _copy_shape_dict.Remove(smartshape.ShapeID);
                        }
                        else
                        {
                            _copy_shape_dict[smartshape.ShapeID] = _orig_shape;
                        }
                    }
                }
                //副本 ，解决pic的问题-图片替换
                foreach (KeyValuePair<int, List<Shape>> dup in fillCopyShapeDict)
                {
                    // Only picture indexes shared by more than one fill shape are filled again
                    // together here; a single shape keeps the fill and crop set in
                    // ApplySmartShape.
                    if (dup.Value.Count > 1)
                    {
                        ShapeArranger.GetInstance().FillShapesWithImage(dup.Value, data.GetPictures()[dup.Key].ImageFile, false, null, null, false);
                    }
                }

                //选中页内容填充
                if (unit.FillMode == SmartLayoutFillMode.FillSolid)
                {
                    // Solid background: the master background is switched off before the fill
                    // colour is set.
                    slide.FollowMasterBackground = MsoTriState.msoFalse;
                    slide.Background.Fill.Solid();
                    slide.Background.Fill.ForeColor.RGB = unit.FillSlideBgrColor;
                }
                else if (unit.FillMode == SmartLayoutFillMode.FillPicture && !string.IsNullOrEmpty(unit.FillPictureBase64))
                {
                    // The picture background is decoded from Base64 and written to a GUID-named
                    // temp png for UserPicture to load. Failures are swallowed, and the temp file
                    // is deleted whether or not loading worked.
                    slide.FollowMasterBackground = MsoTriState.msoFalse;
                    string file = CreateTempDirectory() + Guid.NewGuid().ToString("N") + ".png";
                    try
                    {
                        Image bmpmark = TaldeMex.PersonalSmartLayout.SmartLayoutSource.Base64ToImage(unit.FillPictureBase64);
                        bmpmark.Save(file);
                        bmpmark.Dispose();

                        slide.Background.Fill.UserPicture(file);
                    }
                    catch
                    {
                    }
                    if (File.Exists(file))
                    {
                        File.Delete(file);
                    }
                }

            }
            // Returned both after a successful build and when there was no drawing data to build
            // from.
            return true;
        }

        /// <summary>
        /// 分发一级工厂函数，返回true:插入成功，返回false：插入失败
        /// </summary>
        /// <param name="cur_slide"></param>
        /// <param name="orig_shape"></param>
        /// <param name="ppe_shape"></param>
        /// <param name="data"></param>
        /// <param name="parent_shape"></param>
        /// <param name="_fill_copy_shape_dict"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ApplySmartShape(PPT.Slide cur_slide, ref Shape orig_shape
            , SmartLayoutShape ppe_shape
            , ExportOptions data, ref Shape parent_shape
            , ref Dictionary<int, List<Shape>> _fill_copy_shape_dict)
        {
            // Handles text first, then pictures; either part can mark the shape for removal. Any
            // exception returns false, and the ref arguments may already have been updated by
            // then.
            try
            {
                bool removeText = false;
                bool removePicture = false;
                

                if (ppe_shape.IsTextShape && ShapeArranger.GetInstance().HasEditableText(orig_shape))
                {
                    //要设置的文本
                    string tmp_text = ppe_shape.TextObj.TextContent;
                    // Each indexed text replaces its token, which is a string-table prefix plus
                    // the index plus a string-table suffix; for example, text 0's content replaces
                    // the token built with index 0.
                    for (int i = 0; i < data.GetTexts().Count; i++)
                    {
                        tmp_text = tmp_text.Replace(StringTable.GetString2(147730) + i.ToString() + StringTable.GetString2(133292), data.GetTexts()[i].TextContent);
                    }
                    // Tokens with no matching text are then stripped by the regex, so unfilled
                    // placeholders leave no marker.
                    tmp_text = System.Text.RegularExpressions.Regex.Replace(tmp_text, StringTable.GetString2(147736), "");//正则替换掉空置还在的标记

                    // An empty result skips FitTextToShape, so the shape keeps its current text; a
                    // NoKeep shape is then marked for removal.
                    if (tmp_text != string.Empty)
                    {
                        ShapeArranger.GetInstance().FitTextToShape(orig_shape, tmp_text, 1, !ppe_shape.TextObj.AutoSize, true, null, false, true);
                    }
                    if (ppe_shape.TextObj.KeepMode == SmartLayoutKeepMode.NoKeep
                        && tmp_text == string.Empty)
                    {
                        removeText = true;
                    }

                }
                if (ppe_shape.IsPictureShape && ShapeArranger.GetInstance().IsPictureShape(orig_shape))
                {
                    // The picture index must lie within the options' picture list; when it
                    // doesn't, a NoKeep shape is marked for removal and any other shape is left as
                    // it is.
                    if (ppe_shape.PictureObj.Index >= 0 && ppe_shape.PictureObj.Index < data.GetPictures().Count)
                    {
                        string picFile = data.GetPictures()[ppe_shape.PictureObj.Index].ImageFile;

                        // 普通图片或链接图片
                        if (orig_shape.Type == MsoShapeType.msoLinkedPicture || orig_shape.Type == Core.MsoShapeType.msoPicture)
                        {
                            // The old name is copied onto the new picture, though the rename after
                            // the removal check later sets ShapeName anyway.
                            string shapeName = orig_shape.Name;
                            //插入新图片
                            Shape img_shape = cur_slide.Shapes.AddPicture(picFile, MsoTriState.msoFalse, MsoTriState.msoTrue, 0, 0, -1, -1);
                            //适应母体
                            ShapeArranger.GetInstance().CropPictureToSize(img_shape, ppe_shape.Bound.Size, true, 0);

                            // The replacement's result goes into parent_shape; for a top-level
                            // shape that is the caller's same variable, so the next line
                            // overwrites it with img_shape.
                            parent_shape = ShapeArranger.GetInstance().ReplaceShape(orig_shape, img_shape, false, true, true, false, true, false, true, false);

                            orig_shape = img_shape;
                            orig_shape.Name = shapeName;
                        }
                        else if (orig_shape.Fill.Visible == Core.MsoTriState.msoTrue
                                && (orig_shape.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillPicture || orig_shape.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillTextured))
                        {
                            // Only the first fill shape for a picture index gets the picture and
                            // its crop here; every such shape is recorded, and
                            // BuildSlideFromSource refills the set when there is more than one.
                            if (!_fill_copy_shape_dict.ContainsKey(ppe_shape.PictureObj.Index))
                            {
                                _fill_copy_shape_dict.Add(ppe_shape.PictureObj.Index, new List<Shape>());

                                // The pixel size is read, and the Image is disposed so the file is
                                // no longer held open before UserPicture loads it.
                                System.Drawing.Image image = System.Drawing.Image.FromFile(picFile);
                                SizeF sizef = new SizeF(image.Size.Width, image.Size.Height);
                                image.Dispose();
                                orig_shape.Fill.UserPicture(picFile);

                                // Pumps pending Windows messages before the fill's crop is read
                                // and set.
                                System.Windows.Forms.Application.DoEvents();

                                // Same cover scaling as CropToFill: a 100x100 shape with a 200x100
                                // picture gets scale 1 and a 200x100 crop picture.
                                float w_scale = orig_shape.Height / sizef.Height;
                                float h_scale = orig_shape.Width / sizef.Width;
                                float scale = Math.Max(w_scale, h_scale);

                                orig_shape.PictureFormat.Crop.PictureHeight = sizef.Height * scale;
                                orig_shape.PictureFormat.Crop.PictureWidth = sizef.Width * scale;
                            }
                            _fill_copy_shape_dict[ppe_shape.PictureObj.Index].Add(orig_shape);
                        }
                    }
                    else if (ppe_shape.PictureObj.KeepMode == SmartLayoutKeepMode.NoKeep)
                    {
                        removePicture = true;
                    }

                }
                // Example: a text-only NoKeep shape with empty text is deleted, but a shape that
                // is both text and picture is deleted only when both parts are marked for removal.
                if ((removeText && removePicture) || (removeText && !ppe_shape.IsPictureShape) || (removePicture && !ppe_shape.IsTextShape))
                {
                    orig_shape.Delete();
                    orig_shape = null;
                }
                if (orig_shape != null)
                {
                    // Every surviving shape, including a replaced picture, ends up named after the
                    // smart shape's ShapeName.
                    orig_shape.Name = ppe_shape.ShapeName;
                }

                return true;
            }
            catch
            {
                // The caller receives false instead of an exception; earlier edits to the slide
                // stay in place.
                return false;
            }
        }
    }
}
