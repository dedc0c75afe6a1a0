/*
 * Applies an animation to one shape on a PowerPoint slide from a list of animation entries, then
 * retimes the effects that call added, and separately classifies a slide by its position and a
 * slide tag. TryApplyAnimation first chooses an entry, or a built-in rule for titles and lines. It
 * reads the slide's effect list before and after adding the animation and passes both lists to
 * Set_Effect_Trigger, which changes only effects that were not in the earlier list. GetPageRegion
 * reads only the slide, its presentation and its tags, and shares no state with the other two
 * methods.
 */
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using PowerPointTools2;
using AnimationImport;

namespace SlideAnimation
{
    partial class SlideAnimator
    {
        /// <summary>
        /// Returns true whenever the title or line rule runs or some entry is found, even for a
        /// RuleKind none of the branches handles; returns false only when no entry is found at all,
        /// after adding a default Float effect. Every path that adds an effect surrounds it with
        /// before/after effect snapshots so that triggerType is applied only to the new effects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool TryApplyAnimation(Slide slide, Shape shape, ShapeKind shapeKind, List<AnimationEntry> entries, Dictionary<string, XmlNode> hoverNodes, bool autoAnimate, int triggerType = 0)
        {
            // The lookup's predicate methods read spType and data, so spType has to be set before
            // Find and data before FindIndex further down.
            AnimationLookup lookup = new AnimationLookup();
            lookup.spType = shapeKind;
            // Find returns null when no entry matches, which sends control into the block below.
            lookup.data = entries.Find(lookup.MatchesShapeType);
            // Seeded with the hash code of a new RNGCryptoServiceProvider object; the generator is
            // used only to pick from the title list.
            System.Random random = new System.Random(new RNGCryptoServiceProvider().GetHashCode()); //使用随机种子

            //无动画数据 判断动画类型
            if (lookup.data == null)
            {
                // The title rule applies only when autoAnimate is set; it picks one of two
                // solutions, and the modulo keeps the index inside the list because Next already
                // returns a value below Count.
                if (autoAnimate && lookup.spType == ShapeKind.Shape_Title)
                {
                    List<AnimationSolution> tmpAnimList03 = new List<AnimationSolution>() { AnimationSolution.Solution_StongInCenter, AnimationSolution.Solution_Shadow };
                    var index = random.Next(tmpAnimList03.Count);
                    List<Effect> tmpEffectList0 = PowerPointHelpers.GetSlideEffects(slide);
                    PowerPointAnimation2.SlideAnimator.DispatchSolution(tmpAnimList03[index % tmpAnimList03.Count], PowerPointHelpers.ToShapeRange(new List<Microsoft.Office.Interop.PowerPoint.Shape>() { shape }), AnimationDirection.None, "");
                    List<Effect> tmpEffectList1 = PowerPointHelpers.GetSlideEffects(slide);
                    Set_Effect_Trigger(tmpEffectList0, tmpEffectList1, triggerType);
                    return true;
                }
                else if (lookup.spType == ShapeKind.Shape_Line)
                {
                    // Line shapes take this path whether or not autoAnimate is set; with a single
                    // solution the index is always 0, so LineFly is always used.
                    List<AnimationSolution> tmpAnimList05 = new List<AnimationSolution>() { AnimationSolution.Solution_LineFly };
                    var index = random.Next(tmpAnimList05.Count);
                    List<Effect> tmpEffectList5 = PowerPointHelpers.GetSlideEffects(slide);
                    PowerPointAnimation2.SlideAnimator.DispatchSolution(tmpAnimList05[index % tmpAnimList05.Count], PowerPointHelpers.ToShapeRange(new List<Microsoft.Office.Interop.PowerPoint.Shape>() { shape }), AnimationDirection.None, "");
                    List<Effect> tmpEffectList1 = PowerPointHelpers.GetSlideEffects(slide);
                    Set_Effect_Trigger(tmpEffectList5, tmpEffectList1, triggerType);
                    return true;
                }

                // 兼容造句动画跳转
                foreach (var item in entries)
                {
                    // Fallback for any shape kind: take the first entry whose ShapeType is not
                    // zero, whatever kind it names; if there is none, data stays null and the
                    // default Float path at the end runs.
                    if ((int)item.ShapeType != 0)
                    {
                        lookup.data = item;
                        break;
                    }
                }
            }

            //有动画数据 存在动画类型
            if (lookup.data != null)
            {
                // Snapshot taken before any branch adds an effect, so the comparison after the
                // branches finds only what this call added.
                List<Effect> tmpEffectList0 = PowerPointHelpers.GetSlideEffects(slide);
                if (lookup.data.RuleKind == AnimationSequence.OnClick)
                {
                    // Float is kept if converting TypeCode to MsoAnimEffect throws.
                    Microsoft.Office.Interop.PowerPoint.MsoAnimEffect msoAnimEffect = MsoAnimEffect.msoAnimEffectFloat;
                    try
                    {
                        msoAnimEffect = (MsoAnimEffect)lookup.data.TypeCode;
                    }
                    catch 
                    { }
                    // Index -1 appends the effect at the end of the main sequence as an on-click
                    // effect; Set_Effect_Trigger may change its trigger afterwards.
                    slide.TimeLine.MainSequence.AddEffect(shape, msoAnimEffect, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);  //添加动画
                }
                else if (lookup.data.RuleKind == AnimationSequence.OnHover)
                {
                    // Hover XML nodes are keyed by the text of TypeCode, so a TypeCode of 12 looks
                    // up the key "12"; a missing key falls back to a plain Float effect.
                    if (hoverNodes.ContainsKey(lookup.data.TypeCode.ToString()))
                    {
                        Effect t_effect = null;
                        AnimationXmlReader.GetInstance().ReadEffect((XmlElement)hoverNodes[lookup.data.TypeCode.ToString()], shape, ref t_effect);
                    }
                    else
                    {
                        slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectFloat, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);  //添加动画
                    }

                }
                else if (lookup.data.RuleKind == AnimationSequence.AfterEnter)
                {
                    List<AnimationSolution> tmpAnimDict = new List<AnimationSolution>()
                        {
                            AnimationSolution.Solution_AutoFollow,
                            AnimationSolution.Solution_ExposureShow,
                            AnimationSolution.Solution_Num,
                            AnimationSolution.Solution_StepStrong,
                            AnimationSolution.Solution_StepShow,
                            AnimationSolution.Solution_ScaleInOut,
                            AnimationSolution.Solution_PK,
                            AnimationSolution.Solution_Ripple,
                            AnimationSolution.Solution_Tail,
                            AnimationSolution.Solution_ShowInCenter,
                            AnimationSolution.Solution_MoveCureLine,
                            AnimationSolution.Solution_Fade,
                            AnimationSolution.Solution_PictureTurn,
                            AnimationSolution.Solution_PictureMove,
                            AnimationSolution.Solution_Frame,
                            AnimationSolution.Solution_Content,
                            AnimationSolution.Solution_StongInCenter,
                            AnimationSolution.Solution_HorseLampr,
                            AnimationSolution.Solution_FromToFly,
                            AnimationSolution.Solution_LineFly,
                            AnimationSolution.Solution_Shadow,
                            AnimationSolution.Solution_Grain,
                            AnimationSolution.Solution_OnPicture,
                            AnimationSolution.Solution_MergePage,
                            AnimationSolution.Solution_MoveToPoint,
                            AnimationSolution.Solution_PictureShow,
                            AnimationSolution.Solution_Flash
                        };

                    // lookup.MatchesTypeCode decides which of the 27 solutions fits the entry; -1
                    // means none, and the Float fallback below is used.
                    int findIndex = tmpAnimDict.FindIndex(lookup.MatchesTypeCode);
                    AnimationDirection direction = AnimationDirection.None;

                    // Weight doubles as a direction code: a Weight of 5 becomes direction value 5,
                    // while -1 or 80 falls outside 0–76 and leaves None.
                    if (lookup.data.Weight >= 0 && lookup.data.Weight <= 76)
                    {
                        direction = (AnimationDirection)lookup.data.Weight;
                    }
                    if (findIndex != -1)
                    {
                        AnimationSolution solutionType = tmpAnimDict[findIndex];
                           List<Microsoft.Office.Interop.PowerPoint.Shape> Shape_Array = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                        Shape_Array.Add(shape);
                        PowerPointAnimation2.SlideAnimator.DispatchSolution(solutionType, PowerPointHelpers.ToShapeRange(Shape_Array), direction, "");
                    }
                    else
                    {
                        slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectFloat, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);  //添加动画
                    }
                }
                // Runs for every RuleKind, including values none of the three branches handles; in
                // that case nothing was added and the trigger pass changes nothing.
                List<Effect> tmpEffectList1 = PowerPointHelpers.GetSlideEffects(slide);
                Set_Effect_Trigger(tmpEffectList0, tmpEffectList1, triggerType);
                return true;
            }
            // Reached only when neither a matching entry nor any entry with a non-zero ShapeType
            // exists.
            List<Effect> tmpeffectList0 = PowerPointHelpers.GetSlideEffects(slide);
            slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectFloat, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);  //添加动画
            List<Effect> tmpeffectList1 = PowerPointHelpers.GetSlideEffects(slide);
            Set_Effect_Trigger(tmpeffectList0, tmpeffectList1, triggerType);
            return false;
        }

        /// <summary>
        /// Changes the trigger of effects that are in new_effectList but not in pre_effetList and
        /// still start on page click: triggerType 0 leaves them alone, 1 makes them start after the
        /// previous effect, and any other value makes them start with the previous one. With
        /// triggerType 3 only the first such effect in Index order is changed, so for new effects
        /// at indexes 4, 5 and 6 only effect 4 becomes with-previous, and 5 and 6 stay on click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Set_Effect_Trigger(List<Effect> pre_effetList, List<Effect> new_effectList, int triggerType = 0)
        {
            // Sorting by Index makes "first" in the triggerType 3 case mean the earliest effect in
            // the sequence.
            List<Microsoft.Office.Interop.PowerPoint.Effect> click_List = new_effectList.OrderBy(effect => effect.Index).ToList();
            foreach (var item in click_List)
            {
                if (pre_effetList.IndexOf(item) == -1 && item.Timing.TriggerType == MsoAnimTriggerType.msoAnimTriggerOnPageClick && triggerType != 0)
                {
                    item.Timing.TriggerType = (triggerType == 1 ? Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerAfterPrevious : Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious);
                    if (triggerType == 3)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Classifies a slide by position first: in a presentation with more than one slide the
        /// last slide is Page_End, slide 1 is Page_Head and slide 2 is Page_Cat, whatever their
        /// tags hold. Only other slides are classified by the value of the tag named by
        /// string-table entry 79966, and a missing or unmatched tag gives Page_Head.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private PageKind GetPageRegion(Slide slide0)
        {
            // Assumes the slide's Parent is a Presentation; the as cast yields null otherwise, and
            // reading Slides would then throw.
            Microsoft.Office.Interop.PowerPoint.Presentation presentation = slide0.Parent as Microsoft.Office.Interop.PowerPoint.Presentation;
            Microsoft.Office.Interop.PowerPoint.Slides slides = presentation.Slides;
            int slideIndex = PowerPointHelpers.GetSlideIndex(slide0);

            // A single-slide presentation skips this check, so its only slide is classified by the
            // slideIndex == 1 branch as Page_Head.
            if (slides.Count > 1 && slideIndex == slides.Count)
            {
                if (PowerPointHelpers.SlideHasTag(slide0, Resources3.StringTable.GetString2(79966)) && PowerPointHelpers.GetSlideTagValue(slide0, Resources3.StringTable.GetString2(79966)) == Resources3.StringTable.GetString2(80184))
                {
                    return PageKind.Page_End;
                }
                else
                    return PageKind.Page_End; // page_end
            }
            else if (slideIndex == 1)
            {

                if (PowerPointHelpers.SlideHasTag(slide0, Resources3.StringTable.GetString2(79966)) && PowerPointHelpers.GetSlideTagValue(slide0, Resources3.StringTable.GetString2(79966)) == Resources3.StringTable.GetString2(80204))
                {
                    return PageKind.Page_Head;
                }
                else
                    return PageKind.Page_Head; // page_head
            }
            else if (slideIndex == 2)
            {
                if (PowerPointHelpers.SlideHasTag(slide0, Resources3.StringTable.GetString2(79966)) && PowerPointHelpers.GetSlideTagValue(slide0, Resources3.StringTable.GetString2(79966)) == Resources3.StringTable.GetString2(80226))
                {
                    return PageKind.Page_Cat;
                }
                else
                    return PageKind.Page_Cat; // page_cat
            }
            else if (PowerPointHelpers.SlideHasTag(slide0, Resources3.StringTable.GetString2(79966)) && PowerPointHelpers.GetSlideTagValue(slide0, Resources3.StringTable.GetString2(79966)) == Resources3.StringTable.GetString2(80246))
            {
                return PageKind.Page_Trans; // page_trans
            }
            else if (PowerPointHelpers.SlideHasTag(slide0, Resources3.StringTable.GetString2(79966)) && PowerPointHelpers.GetSlideTagValue(slide0, Resources3.StringTable.GetString2(79966)) == Resources3.StringTable.GetString2(80270))
            {
                return PageKind.Page_Content; // page_content
            }
            else
                return PageKind.Page_Head; // page_head
        }
    }
}
