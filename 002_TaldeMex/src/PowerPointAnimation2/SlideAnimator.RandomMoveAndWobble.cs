/*
 * Adds PowerPoint animation effects to the shapes of a range through the Office interop timeline
 * of their slide. AddAni_ShapeRangeRandomMoveToLine adds a Fly effect per shape and rewrites its
 * keyframes. For every shape after the first, it also adds a short follow-up Fly effect on the
 * preceding shape that runs with the current one. It then tags the shapes and the slide and
 * registers their colors with the shared SlideAnimator instance. The two wobble methods work out a
 * repeat count from the outermost shapes and the slide size, then add rounds of custom X or Y
 * property effects, one per shape.
 */
using Layout;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointTools2;
using Resources3;
using ShapeArrangement;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;

namespace PowerPointAnimation2
{
    internal partial class SlideAnimator
    {
        /// <summary>
        /// Optional parameters in strextparm are items separated by '|', each a key and a value
        /// separated by ','. Only an item whose key matches the StringTable entry and whose value
        /// parses as an int sets MoveCount, and a later match overwrites an earlier one. MoveCount
        /// is only tested for zero, to pick between two constant keyframe values. S_OK is returned
        /// whenever the method completes: errors while tagging are swallowed, but errors while
        /// adding effects propagate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SyvoMex.HRESULT AddAni_ShapeRangeRandomMoveToLine(SlideAnimation.SlideAnimator.AnimationDirection direction, ShapeRange shaperange, string strextparm = "")
        {
            int MoveCount = 0;

            //扩展参数解析
            if (strextparm != "")
            {
                // If two items both carry the matching key, with values "3" and "x", MoveCount
                // becomes 3 and the second item is skipped because TryParse fails.
                string[] kv = strextparm.Split('|');
                if (kv.Length > 0)
                {
                    foreach (string item in kv)
                    {
                        string[] kvkv = item.Split(',');
                        // Items with fewer than two comma parts are ignored, and parts after the
                        // second are never read.
                        if (kvkv.Length >= 2)
                        {
                            int value = 0;
                            if (kvkv[0] == StringTable.GetString2(70574))
                            {
                                if (int.TryParse(kvkv[1], out value))
                                {
                                    MoveCount = value;
                                }
                            }
                        }
                    }
                }
            }
            {
                // The range must belong to a Slide, because every effect is added to this slide's
                // main sequence.
                Slide slide = shaperange.Parent as Slide;
                PowerPointHelpers.GetSlideSize();
                // pre holds the shape handled in the previous iteration, so each iteration after
                // the first can also animate the preceding shape.
                Shape pre = null;
                foreach (Shape item in shaperange)
                {
                    Effect ef = null;
                    // The H and H1 directions write a three-keyframe path into the second behavior
                    // and hold the third behavior constant; every other direction swaps the roles
                    // of the two behaviors.
                    if (direction == SlideAnimation.SlideAnimator.AnimationDirection.Directin_H || direction == SlideAnimation.SlideAnimator.AnimationDirection.Directin_H1)
                    {
                        ef = slide.TimeLine.MainSequence.AddEffect(item, MsoAnimEffect.msoAnimEffectFly, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                        ef.Timing.Duration = 0.5f;
                        // Behavior and point collections are 1-based, so Points[1] and Points[2]
                        // are the two existing keyframes. Points.Add appends a third at time 1,
                        // which gives the path a start value, an intermediate value at 40% of the
                        // duration, and an end value.
                        ef.Behaviors[2].PropertyEffect.Points[1].Time = 0;
                        ef.Behaviors[2].PropertyEffect.Points[1].Value = direction == SlideAnimation.SlideAnimator.AnimationDirection.Directin_H ? StringTable.GetString2(70604) : StringTable.GetString2(70584);
                        ef.Behaviors[2].PropertyEffect.Points[2].Time = 0.4f;
                        ef.Behaviors[2].PropertyEffect.Points[2].Value = direction == SlideAnimation.SlideAnimator.AnimationDirection.Directin_H ? StringTable.GetString2(70634) : StringTable.GetString2(70624);
                        AnimationPoint pp = ef.Behaviors[2].PropertyEffect.Points.Add();
                        pp.Time = 1;
                        pp.Value = StringTable.GetString2(56546);

                        ef.Behaviors[3].PropertyEffect.Points[1].Time = 0;
                        // Both keyframes of this behavior get the same value, chosen by whether
                        // MoveCount is zero, so this property does not change during the effect.
                        ef.Behaviors[3].PropertyEffect.Points[1].Value = MoveCount == 0 ? StringTable.GetString2(56572) : StringTable.GetString2(56546);
                        ef.Behaviors[3].PropertyEffect.Points[2].Time = 1;
                        ef.Behaviors[3].PropertyEffect.Points[2].Value = MoveCount == 0 ? StringTable.GetString2(56572) : StringTable.GetString2(56546);
                        if (pre != null)
                        {
                            // The effect on the previous shape is created as a click effect, then
                            // switched to start with the previous effect after a 0.1 s delay. As a
                            // result it plays alongside the current shape's effect instead of
                            // needing another click.
                            Effect ef2 = slide.TimeLine.MainSequence.AddEffect(pre, MsoAnimEffect.msoAnimEffectFly, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                            ef2.Timing.Duration = 0.25f;
                            ef2.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                            ef2.Timing.TriggerDelayTime = 0.1f;
                            ef2.Behaviors[2].PropertyEffect.Points[1].Time = 0;
                            // Its path starts from the same value that the current shape's effect
                            // ends on, passes a direction-dependent value at 60% of its 0.25 s,
                            // and ends on a value chosen by whether the direction is H1.
                            ef2.Behaviors[2].PropertyEffect.Points[1].Value = StringTable.GetString2(56546);
                            ef2.Behaviors[2].PropertyEffect.Points[2].Time = 0.6f;
                            ef2.Behaviors[2].PropertyEffect.Points[2].Value = direction == SlideAnimation.SlideAnimator.AnimationDirection.Directin_H ? StringTable.GetString2(70624) : StringTable.GetString2(70634);
                            pp = ef2.Behaviors[2].PropertyEffect.Points.Add();
                            pp.Time = 1;
                            pp.Value = direction == SlideAnimation.SlideAnimator.AnimationDirection.Directin_H1 ? StringTable.GetString2(70668) : StringTable.GetString2(70644);

                            ef2.Behaviors[3].PropertyEffect.Points[1].Time = 0;
                            ef2.Behaviors[3].PropertyEffect.Points[1].Value = MoveCount == 0 ? StringTable.GetString2(56572) : StringTable.GetString2(56546);
                            ef2.Behaviors[3].PropertyEffect.Points[2].Time = 1;
                            ef2.Behaviors[3].PropertyEffect.Points[2].Value = MoveCount == 0 ? StringTable.GetString2(56572) : StringTable.GetString2(56546);

                        }
                    }
                    else
                    {
                        // This branch handles every direction other than H and H1. The
                        // direction-driven path goes into the third behavior, and the second
                        // behavior is held constant.
                        ef = slide.TimeLine.MainSequence.AddEffect(item, MsoAnimEffect.msoAnimEffectFly, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                        ef.Timing.Duration = 0.5f;
                        ef.Behaviors[3].PropertyEffect.Points[1].Time = 0;
                        ef.Behaviors[3].PropertyEffect.Points[1].Value = direction == SlideAnimation.SlideAnimator.AnimationDirection.Directin_V ? StringTable.GetString2(70712) : StringTable.GetString2(70692);
                        ef.Behaviors[3].PropertyEffect.Points[2].Time = 0.4f;
                        ef.Behaviors[3].PropertyEffect.Points[2].Value = direction == SlideAnimation.SlideAnimator.AnimationDirection.Directin_V ? StringTable.GetString2(70634) : StringTable.GetString2(70624);
                        AnimationPoint pp = ef.Behaviors[3].PropertyEffect.Points.Add();
                        pp.Time = 1;
                        pp.Value = StringTable.GetString2(56546);
                        ef.Behaviors[2].PropertyEffect.Points[1].Time = 0;
                        ef.Behaviors[2].PropertyEffect.Points[1].Value = MoveCount == 0 ? StringTable.GetString2(56556) : StringTable.GetString2(56546);
                        ef.Behaviors[2].PropertyEffect.Points[2].Time = 1;
                        ef.Behaviors[2].PropertyEffect.Points[2].Value = MoveCount == 0 ? StringTable.GetString2(56556) : StringTable.GetString2(56546);
                        if (pre != null)
                        {
                            Effect ef2 = slide.TimeLine.MainSequence.AddEffect(pre, MsoAnimEffect.msoAnimEffectFly, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                            ef2.Timing.Duration = 0.25f;
                            ef2.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                            ef2.Timing.TriggerDelayTime = 0.1f;
                            // The follow-up effect mirrors the horizontal case on the third
                            // behavior. Its final keyframe is chosen by whether the direction is
                            // V1.
                            ef2.Behaviors[3].PropertyEffect.Points[1].Time = 0;
                            ef2.Behaviors[3].PropertyEffect.Points[1].Value = StringTable.GetString2(56546);
                            ef2.Behaviors[3].PropertyEffect.Points[2].Time = 0.6f;
                            ef2.Behaviors[3].PropertyEffect.Points[2].Value = direction == SlideAnimation.SlideAnimator.AnimationDirection.Directin_V ? StringTable.GetString2(70624) : StringTable.GetString2(70634);
                            pp = ef2.Behaviors[3].PropertyEffect.Points.Add();
                            pp.Time = 1;
                            pp.Value = direction == SlideAnimation.SlideAnimator.AnimationDirection.Directin_V1 ? StringTable.GetString2(70756) : StringTable.GetString2(70732);
                            ef2.Behaviors[2].PropertyEffect.Points[1].Time = 0;
                            ef2.Behaviors[2].PropertyEffect.Points[1].Value = MoveCount == 0 ? StringTable.GetString2(56556) : StringTable.GetString2(56546);
                            ef2.Behaviors[2].PropertyEffect.Points[2].Time = 1;
                            ef2.Behaviors[2].PropertyEffect.Points[2].Value = MoveCount == 0 ? StringTable.GetString2(56556) : StringTable.GetString2(56546);
                        }
                    }
                    // This is updated only after both effects are added, so the follow-up effect
                    // always targets the shape animated one step earlier.
                    pre = item;
                }
                // Any exception during tagging or color registration is swallowed. The effects
                // added above stay in the timeline, and the method still returns S_OK.
                try
                {
                    // A single tick value is shared by every shape tagged in this call, so the
                    // shapes of one invocation carry the same tag value.
                    string flag = DateTime.Now.Ticks.ToString();
                    foreach (Shape item in shaperange)
                    {
                        PowerPointHelpers.SetShapeTag(item, StringTable.GetString2(57988), StringTable.GetString2(58020));
                        PowerPointHelpers.SetShapeTag(item, StringTable.GetString2(58044), StringTable.GetString2(70476));
                        PowerPointHelpers.SetShapeTag(item, StringTable.GetString2(58118), StringTable.GetString2(70780));
                        PowerPointHelpers.SetShapeTag(item, StringTable.GetString2(70518), flag);
                        // Only a visible solid fill is registered. When RegisterShapeId returns
                        // -1, the shape gets no fill color tags.
                        if (item.Fill.Type == MsoFillType.msoFillSolid && item.Fill.Visible == MsoTriState.msoTrue)
                        {
                            // On success, the returned index is stored as a string tag next to the
                            // Color_Theme kind name.
                            int index = SlideAnimation.SlideAnimator.GetInstance().RegisterShapeId(slide, PowerPointHelpers.ResolveColorRgb(item.Fill.ForeColor), "");
                            if (index != -1)
                            {
                                PowerPointHelpers.SetShapeTag(item, StringTable.GetString2(69680), SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
                                PowerPointHelpers.SetShapeTag(item, StringTable.GetString2(69714), index.ToString());
                            }
                        }
                        // The line color is registered the same way, but only the visibility of
                        // the line is checked, not its type.
                        if (item.Line.Visible == MsoTriState.msoTrue)
                        {
                            int index = SlideAnimation.SlideAnimator.GetInstance().RegisterShapeId(slide, PowerPointHelpers.ResolveColorRgb(item.Line.ForeColor), "");
                            if (index != -1)
                            {
                                PowerPointHelpers.SetShapeTag(item, StringTable.GetString2(69760), SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
                                PowerPointHelpers.SetShapeTag(item, StringTable.GetString2(69794), index.ToString());
                            }
                        }
                    }
                    // The slide tag is written once, after all shapes are tagged, and TagShapes
                    // then runs over the whole range.
                    PowerPointHelpers.SetSlideTag(slide, StringTable.GetString2(70534), StringTable.GetString2(70562));
                    SlideAnimation.SlideAnimator.GetInstance().TagShapes(shaperange, "");
                }
                catch
                {
                }
                return SyvoMex.HRESULT.S_OK;
            }
        }

        /// <summary>
        /// Each round adds one X effect per shape. The first effect of a round waits for a click
        /// and the rest start with it, so each click moves all shapes together once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AnimateHorizontalWobble(ShapeRange shaperange, bool isRIGHTTOLEFT, string strextparm = "")
        {
            Slide slide = shaperange.Parent as Slide;
            SizeF ppt = PowerPointHelpers.GetSlideSize();
            GeometryHelper.GetShapeCenter(shaperange[shaperange.Count]);
            Shape minshape = shaperange[1];
            Shape maxshape = shaperange[1];
            // The scan starts from the first shape, at index 1 of the 1-based collection. max
            // tracks the largest right edge and min the smallest left edge, along with the shapes
            // that hold them.
            float max = shaperange[1].Left + shaperange[1].Width;
            float min = shaperange[1].Left;
            foreach (Shape item in shaperange)
            {
                if (item.Left + item.Width > max)
                {
                    max = item.Left + item.Width;
                    maxshape = item;
                }
                else if (item.Left < min)
                {
                    min = item.Left;
                    minshape = item;
                }
            }
            // With one shape, minshape equals maxshape, so there is one round and step stays 0.
            // Right to left, with a right edge at 600 and a width of 100, there are 600/50 = 12
            // rounds and a step of 100/slideWidth/2.
            int MoveCount = 1;
            float step = 0;
            if (minshape != maxshape)
            {
                if (isRIGHTTOLEFT)
                {
                    MoveCount = (int)Math.Round(((maxshape.Left + maxshape.Width) / (maxshape.Width / 2)));
                    step = maxshape.Width / ppt.Width / 2;
                }
                else
                {
                    // Left to right on a 960-wide slide, with a left edge at 100 and a width of
                    // 100, this gives (960-100)/50 = 17.2, which rounds to 17 rounds. The step is
                    // expressed as a fraction of the slide width.
                    MoveCount = (int)Math.Round((ppt.Width - minshape.Left) / (minshape.Width / 2));
                    step = minshape.Width / ppt.Width / 2;
                }
            }
            // This clamp guarantees at least one round even when rounding gives zero or less.
            if (MoveCount < 1)
            {
                MoveCount = 1;
            }
            while (MoveCount-- > 0)
            {
                bool isFirst = true;
                foreach (Shape item in shaperange)
                {
                    //动画效果
                    Effect eff = slide.TimeLine.MainSequence.AddEffect(item, MsoAnimEffect.msoAnimEffectCustom, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                    AnimationBehavior beh = eff.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
                    beh.PropertyEffect.Property = MsoAnimProperty.msoAnimX;
                    AnimationPoint pp = beh.PropertyEffect.Points.Add();
                    pp.Time = 0;
                    // The invariant culture keeps the decimal point in the formatted step from
                    // following the user's locale.
                    pp.Value = StringTable.GetString2(56346);
                    pp = beh.PropertyEffect.Points.Add();
                    pp.Time = 1;
                    pp.Value = isRIGHTTOLEFT ? string.Format(System.Globalization.CultureInfo.InvariantCulture, StringTable.GetString2(56382), step) : string.Format(System.Globalization.CultureInfo.InvariantCulture, StringTable.GetString2(56360), step);
                    if (isFirst)
                    {
                        isFirst = false;
                    }
                    else
                    {
                        eff.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                    }
                    try
                    {
                        // This removes whatever behavior is first in the collection, leaving the X
                        // property behavior added above. Any exception from the deletion is
                        // ignored.
                        eff.Behaviors[1].Delete();
                    }
                    catch
                    {
                    }
                    // Each round lasts one second.
                    eff.Timing.Duration = 1;
                }
            }
        }

        /// <summary>
        /// The shapes are first rearranged into a horizontally centered column. The vertical repeat
        /// count and step are then computed from that new layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AnimateVerticalWobble(ShapeRange shaperange, bool isRIGHTTOLEFT, string strextparm = "")
        {
            Slide slide = shaperange.Parent as Slide;
            SizeF ppt = PowerPointHelpers.GetSlideSize();
            float padding = 10;
            List<Shape> big = ShapeArranger.GetInstance().ListShapes(shaperange);
            // Each sort key delegate is created once on first use and then reused from its field.
            if (firstSortKey == null)
            {
                firstSortKey = new Func<Shape, float>(GetShapeTop);
            }
            // minshape and maxshape are the first and last shapes ordered by GetShapeTop.
            big = big.OrderBy(firstSortKey).ToList<Shape>();
            Shape minshape = big[0];
            Shape maxshape = big[big.Count - 1];
            if (secondSortKey == null)
            {
                secondSortKey = new Func<Shape, float>(GetShapeLeft);
            }
            List<Shape> c = big.OrderBy(secondSortKey).ToList<Shape>();
            if (shapeWidthGetter == null)
            {
                shapeWidthGetter = new Func<Shape, float>(GetShapeRight);
            }
            // OrderBy is stable, so shapes that tie on GetShapeRight keep their GetShapeLeft
            // order, and ties on that key keep their GetShapeTop order.
            List<Shape> c1 = c.OrderBy(shapeWidthGetter).ToList<Shape>();

            // On a 540-high slide with a minshape height of 40, the column starts at a top of 250.
            // Each shape then goes 10 points below the bottom of the one before it.
            float top = ppt.Height / 2 - minshape.Height / 2;
            //先摆正
            //左右 垂直分布
            foreach (Shape item in c1)
            {
                item.Left = ppt.Width / 2 - item.Width / 2;
                item.Top = top;
                top += item.Height + padding;
            }
            // This runs after the repositioning, so it uses the new Top values. With a top of 250
            // and a height of 40 on a 540-high slide, (540-250)/20 = 14.5, and Math.Round's
            // default to-even rounding gives 14.
            int MoveCount = 1;
            float step = 0;
            if (minshape != maxshape)
            {
                if (isRIGHTTOLEFT)
                {
                    MoveCount = (int)Math.Round(((maxshape.Height + maxshape.Top) / (maxshape.Height / 2)));
                    step = maxshape.Height / ppt.Height / 2;
                }
                else
                {
                    MoveCount = (int)Math.Round((ppt.Height - minshape.Top) / (minshape.Height / 2));
                    step = minshape.Height / ppt.Height / 2;
                }
            }
            if (MoveCount < 1)
            {
                MoveCount = 1;
            }
            while (MoveCount-- > 0)
            {
                bool isFirst = true;
                // Effects follow the original range order, not the sorted column order.
                foreach (Shape item in shaperange)
                {
                    //动画效果
                    Effect eff = slide.TimeLine.MainSequence.AddEffect(item, MsoAnimEffect.msoAnimEffectCustom, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                    AnimationBehavior beh = eff.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
                    beh.PropertyEffect.Property = MsoAnimProperty.msoAnimY;
                    AnimationPoint pp = beh.PropertyEffect.Points.Add();
                    pp.Time = 0;
                    pp.Value = StringTable.GetString2(56404);
                    pp = beh.PropertyEffect.Points.Add();
                    pp.Time = 1;
                    // The format string takes two arguments: a direction-dependent string and the
                    // step as a fraction of the slide height.
                    pp.Value = string.Format(System.Globalization.CultureInfo.InvariantCulture, StringTable.GetString2(56418), isRIGHTTOLEFT ? StringTable.GetString2(56450) : StringTable.GetString2(56444), step);
                    if (isFirst)
                    {
                        isFirst = false;
                    }
                    else
                    {
                        eff.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                    }
                    try
                    {
                        // As in the horizontal method, this deletion leaves the added Y property
                        // behavior, and any failure is ignored.
                        eff.Behaviors[1].Delete();
                    }
                    catch
                    {
                    }
                    eff.Timing.Duration = 1;
                }
            }
        }
    }
}
