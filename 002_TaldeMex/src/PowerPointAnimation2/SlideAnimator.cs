/*
 * Validates the current selection for a requested animation preset, sends it to the matching
 * animation routine, then tags the affected shapes and may remove their earlier animations.
 * ApplyEffect first needs a file path or a data stream. It then checks that the selection fits the
 * preset's category, reads the selected shape range and its existing main-sequence effects, and
 * switches on the category to a single worker whose HRESULT becomes its own result. After the
 * worker runs, the same shape range is tagged and, on success, the effects gathered beforehand are
 * deleted unless Ctrl or Shift is held. The static colour fields and function fields are shared
 * state for the whole partial class.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Ionic.Zip;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using System.Windows.Forms;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using PowerPointTools2;
using Dialogs3;
using AnimationPreset = SlideAnimation.SlideAnimator.AnimationPreset;
using AnimationSolution = SlideAnimation.SlideAnimator.AnimationSolution;
using AnimationDirection = SlideAnimation.SlideAnimator.AnimationDirection;

namespace PowerPointAnimation2
{
    #region Function
    partial class SlideAnimator
    {

        #region Public functions
        /// <summary>
        /// Static state shared by every caller of the class; ApplyEffect itself neither reads nor
        /// writes it.
        /// </summary>
        public static Color PrimaryColor;
        public static Color SecondaryColor;
        /// <summary>
        /// NoInlining keeps ApplyEffect as its own stack frame, so it stays visible in stack traces
        /// and to any code that inspects the calling method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SyvoMex.HRESULT ApplyEffect(AnimationPreset preset, string filePath = "", Stream dataStream = null, bool flag = false, string source = "")
        {
            // A source is needed before any selection check. An empty path with a null stream
            // fails at once. Only the empty string counts as a missing path, so a null filePath
            // with a null stream gets past this check.
            if ((filePath == "" && dataStream == null))
            {
                return SyvoMex.HRESULT.S_FAILED;
            }
            ShapeRange shapes;
            List<Effect> existingEffects;
            SyvoMex.HRESULT result;
            // Each branch of this chain checks the selection for one group of categories. A
            // category that appears in no branch, for example Solution_Frame or
            // Solution_PictureTurn, skips validation and goes straight to the switch.
            if ((preset.Category == AnimationSolution.Solution_OnPicture || preset.Category == AnimationSolution.Solution_MergePage))
            {
                // Picture and page-merge presets act on slides, so they need a slide selection
                // rather than a shape selection.
                if ((!PowerPointHelpers.HasSelectedSlides(null)))
                {
                    // Shows an OK-only information dialog and returns E_NONEFILE, which separates
                    // an unsuitable selection from the S_FAILED returned for a missing source.
                    MessageDisplay.Show2("您还没有插入图片", null, "提示", MessageDisplay.MessageButtons.OK, true, true, "确定", "", -1, false, "确定", false, MessageDisplay.MessageIcon.Information, "", false);
                    return SyvoMex.HRESULT.E_NONEFILE;
                }
            }
            else if ((preset.Category == AnimationSolution.Solution_Num))
            {
                // Number presets need selected text content instead of plain shapes.
                if ((!PowerPointHelpers.HasSelectedTextContent()))
                {
                    MessageDisplay.Show2("您还没有插入数据文本框，请先选择数据，然后\r\n点击工具栏‘数据图表’按钮来插入", null, "提示", MessageDisplay.MessageButtons.OK, true, true, "确定", "", -1, false, "确定", false, MessageDisplay.MessageIcon.Information, "", false);
                    return SyvoMex.HRESULT.E_NONEFILE;
                }
            }
            else if ((preset.Category == AnimationSolution.Solution_AutoFollow || preset.Category == AnimationSolution.Solution_ExposureShow || preset.Category == AnimationSolution.Solution_StepStrong || preset.Category == AnimationSolution.Solution_StepShow || preset.Category == AnimationSolution.Solution_ScaleInOut || preset.Category == AnimationSolution.Solution_PK || preset.Category == AnimationSolution.Solution_Tail || preset.Category == AnimationSolution.Solution_ShowInCenter || preset.Category == AnimationSolution.Solution_MoveCureLine || preset.Category == AnimationSolution.Solution_Fade || preset.Category == AnimationSolution.Solution_Content || preset.Category == AnimationSolution.Solution_HorseLampr))
            {
                // These categories work on a pair of objects, so fewer than two selected shapes is
                // rejected even when something is selected. The range is fetched again here only
                // to count it.
                if ((!PowerPointHelpers.HasSelectedShapes(null) || PowerPointHelpers.GetSelectedShapeRange().Count < 2))
                {
                    MessageDisplay.Show2("选择选中的对象相关。\r\n选择条件:1个图形和1个母版.", null, "提示", MessageDisplay.MessageButtons.OK, true, true, "确定", "", -1, false, "确定", false, MessageDisplay.MessageIcon.Information, "", false);
                    return SyvoMex.HRESULT.E_NONEFILE;
                }
            }
            else if ((preset.Category == AnimationSolution.Solution_Ripple || preset.Category == AnimationSolution.Solution_StongInCenter || preset.Category == AnimationSolution.Solution_FromToFly || preset.Category == AnimationSolution.Solution_LineFly || preset.Category == AnimationSolution.Solution_Shadow || preset.Category == AnimationSolution.Solution_Grain || preset.Category == AnimationSolution.Solution_PictureShow || preset.Category == AnimationSolution.Solution_Flash))
            {
                // These categories work on one shape, so any non-empty shape selection passes.
                if ((!PowerPointHelpers.HasSelectedShapes(null)))
                {
                    MessageDisplay.Show2("选择选中的对象相关。\r\n选择条件:1个图形.", null, "提示", MessageDisplay.MessageButtons.OK, true, true, "确定", "", -1, false, "确定", false, MessageDisplay.MessageIcon.Information, "", false);
                    return SyvoMex.HRESULT.E_NONEFILE;
                }
            }
            else if ((preset.Category == AnimationSolution.Solution_MoveToPoint))
            {
                // Only the PointCustom direction needs a second shape. Every other direction of
                // this category accepts a single selected shape.
                if ((preset.EffectType == AnimationDirection.PointCustom))
                {
                    if ((!PowerPointHelpers.HasSelectedShapes(null) || PowerPointHelpers.GetSelectedShapeRange().Count < 2))
                    {
                        MessageDisplay.Show2("选择选中的对象相关。\r\n选择条件:1个图形和1个母版.", null, "提示", MessageDisplay.MessageButtons.OK, true, true, "确定", "", -1, false, "确定", false, MessageDisplay.MessageIcon.Information, "", false);
                        return SyvoMex.HRESULT.E_NONEFILE;
                    }
                }
                else if ((!PowerPointHelpers.HasSelectedShapes(null)))
                {
                    MessageDisplay.Show2("选择选中的对象相关。\r\n选择条件:1个图形.", null, "提示", MessageDisplay.MessageButtons.OK, true, true, "确定", "", -1, false, "确定", false, MessageDisplay.MessageIcon.Information, "", false);
                    return SyvoMex.HRESULT.E_NONEFILE;
                }
            }
            // The range is read only after validation, so each worker receives the selection that
            // passed the checks above.
            shapes = PowerPointHelpers.GetSelectedShapeRange();
            // The earlier effects are gathered before the switch runs, so the deletion loop later
            // targets the animations the selection had before this call and not those the worker
            // adds.
            existingEffects = PowerPointHelpers.GetMainEffectsForRange(shapes);
            // S_FAILED is the default, so a category with no case in the switch returns failure
            // without changing the slide.
            result = SyvoMex.HRESULT.S_FAILED;
            switch (preset.Category)
            {
                case AnimationSolution.Solution_AutoFollow:
                    {
                        result = ApplyFollowAnimation(preset.EffectType, filePath, dataStream); 
                        break; 
                    }
                    
                // The Soulution_ categories take the path and stream but not the shape range.
                // Their workers read whatever selection they need.
                case AnimationSolution.Soulution_StepLineShow:
                    {
                        result = ApplyZoomAnimation(preset.EffectType, filePath, dataStream); break;
                    }

                case AnimationSolution.Soulution_StepScaleMove:
                    {
                        result = AlignSelectedShapes(preset.EffectType, filePath, dataStream); break;
                    }

                case AnimationSolution.Soulution_StepFlapZoom:
                    {
                        result = RemoveSelectionAnimation(preset.EffectType, filePath, dataStream); break;
                    }

                case AnimationSolution.Solution_ExposureShow:
                    {
                        result = ConvergeShapes(preset.EffectType, shapes, filePath, dataStream); break;
                    }

                case AnimationSolution.Solution_Num:
                    {
                        result = ProcessTextShapes(preset.EffectType, shapes, filePath, dataStream); break;
                    }

                case AnimationSolution.Solution_StepStrong:
                    {
                        // Notes from the preset go to the worker only in some cases: here and in
                        // the Ripple, ShowInCenter, PictureTurn, PictureMove, HorseLampr and Flash
                        // cases.
                        result = ApplyChainedAnimation(preset.EffectType, shapes, filePath, dataStream, preset.Notes); break;
                    }

                case AnimationSolution.Solution_StepShow:
                    {
                        result = ApplyPairwiseAnimation(preset.EffectType, shapes, filePath, dataStream); break;
                    }

                case AnimationSolution.Solution_ScaleInOut:
                    {
                        result = ApplyOrderedAnimation(preset.EffectType, shapes, filePath, dataStream); break;
                    }

                case AnimationSolution.Solution_PK:
                    {
                        result = AddPathAnimationForRange(preset.EffectType, shapes, filePath, dataStream); break;
                    }

                case AnimationSolution.Solution_Ripple:
                    {
                        result = ApplyRippleByPreset(preset.EffectType, shapes, preset.Notes, filePath, dataStream); break;
                    }

                case AnimationSolution.Solution_Tail:
                    {
                        result = AddLineAnimations(preset.EffectType, shapes, filePath, dataStream); break;
                    }

                case AnimationSolution.Solution_ShowInCenter:
                    {
                        result = ApplyShowMode(preset.EffectType, shapes, preset.Notes); break;
                    }

                case AnimationSolution.Solution_MoveCureLine:
                    {
                        result = ApplyPathAnimation(preset.EffectType, shapes); break;
                    }

                case AnimationSolution.Solution_PictureTurn:
                    {
                        result = ApplyAnimation(preset.EffectType, shapes, preset.Notes, filePath, dataStream); break;
                    }

                case AnimationSolution.Solution_PictureMove:
                    {
                        result = AddAni_ShapeRangeRandomMoveToLine(preset.EffectType, shapes, preset.Notes); break;
                    }

                case AnimationSolution.Solution_Frame:
                    {
                        result = ApplyTextPictureAnimation(preset.EffectType, shapes, filePath, dataStream); break;
                    }

                case AnimationSolution.Solution_Fade:
                    {
                        result = ApplyStepAnimation(preset.EffectType, shapes); break;
                    }

                case AnimationSolution.Solution_Content:
                    {
                        result = ApplyPeekAnimation(preset.EffectType, shapes); break;
                    }

                case AnimationSolution.Solution_StongInCenter:
                    {
                        result = AnimateShapesZoom(preset.EffectType, shapes); break;
                    }

                case AnimationSolution.Solution_HorseLampr:
                    {
                        result = AnimateShapesFly(preset.EffectType, shapes, preset.Notes); break;
                    }

                case AnimationSolution.Solution_FromToFly:
                    {
                        result = AnimateShapeRange(preset.EffectType, shapes); break;
                    }

                case AnimationSolution.Solution_LineFly:
                    {
                        result = ApplyDirectionalMotion(preset.EffectType, shapes); break;
                    }

                case AnimationSolution.Solution_Shadow:
                    {
                        // Shadow uses the same AnimateShapeRange worker as FromToFly, with an
                        // extra argument of 9999 as the only difference.
                        result = AnimateShapeRange(preset.EffectType, shapes, 9999); break;
                    }

                case AnimationSolution.Solution_Grain:
                    {
                        result = BurstShapeRange(preset.EffectType, shapes); break;
                    }

                case AnimationSolution.Solution_OnPicture:
                    {
                        result = ApplySlideAnimation(preset.EffectType); break;
                    }

                case AnimationSolution.Solution_MergePage:
                    {
                        // Merging works on the selected slides, so this case ignores the shape
                        // range and passes the slide selection.
                        result = MergeSlides(preset.EffectType, PowerPointHelpers.GetSelectedSlides()); break;
                    }

                case AnimationSolution.Solution_MoveToPoint:
                    {
                        result = BurstSelectedShapes(preset.EffectType, shapes); break;
                    }

                case AnimationSolution.Solution_Flash:
                    {
                        // Calls a different ApplyEffect overload, one that takes an effect type
                        // and a shape range instead of a preset, so this is not a recursive call
                        // into the method itself.
                        result = ApplyEffect(preset.EffectType, shapes, false, preset.Notes); break;
                    }
            }
            // Tagging runs whatever the worker returned, including failure, as long as a shape
            // range was read.
            if((shapes != null))
            {
                try
                {
                    // Any exception from naming or tagging is swallowed by the empty catch, so a
                    // tagging error never changes the returned result.
                    ShapeArrangement.ShapeArranger.TagShapeRangeNames(shapes);
                    foreach (Shape shape in shapes)
                    {
                        // An empty source writes no tag. The check sits inside the loop, so it is
                        // made again for each shape.
                        if ((source != ""))
                        {
                            PowerPointHelpers.SetShapeTag(shape, "动态演示来源", source);
                        }
                    }
                }
                catch { }
            }
            // Earlier animations are removed only when the worker returned S_OK, neither Ctrl nor
            // Shift is held, at least one earlier effect exists, and the category is not
            // MoveToPoint. Holding either key at the moment of the check keeps the old effects
            // alongside the new ones.
            if ((((result == SyvoMex.HRESULT.S_OK && !PowerPointHelpers.IsControlPressed()) && !PowerPointHelpers.IsShiftPressed()) && existingEffects.Count > 0) && preset.Category != AnimationSolution.Solution_MoveToPoint)
            {
                try
                {
                    // One try block covers the whole loop, so an effect that throws on Delete
                    // stops the removal of the effects after it. Effects deleted before the error
                    // stay deleted.
                    foreach (Effect effect in existingEffects)
                    {
                        effect.Delete();
                    }
                }
                catch { }
            }
            // The worker's result is returned unchanged. Tagging and effect deletion never change
            // it.
            return result;
        }
        #endregion

        #region Private fields
        /// <summary>
        /// Function fields are static, so every call and every thread through this class shares the
        /// same instances.
        /// </summary>
        private static System.Func<Shape, float> firstSortKey;

        private static System.Func<Shape, float> secondSortKey;

        private static System.Func<Shape, float> shapeWidthGetter;

        /// <summary>
        /// Selectors over ShapeBounds items, read as left and top positions, as opposed to the
        /// Shape-based selectors above.
        /// </summary>
        private static System.Func<ShapeBounds, float> itemLeftGetter;

        private static System.Func<ShapeBounds, float> itemTopGetter;

        private static System.Func<Slide, int> slideIndexGetter;

        /// <summary>
        /// Second selector of the same Slide-to-int form as slideIndexGetter, kept in its own
        /// field.
        /// </summary>
        private static System.Func<Slide, int> cachedSlideIndexSelector;
        #endregion
    }
    #endregion
}
