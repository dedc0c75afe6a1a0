/*
 * Converts and reverses the behaviors of a single PowerPoint animation effect. Before doing any
 * work, both methods check the effect with HasMotionOrScaleBehavior. If it passes, they read a
 * value kind (Down, Up or Custom) for each behavior through GetBehaviorValues, keyed by the
 * zero-based position of the behavior in effect.Behaviors. ConvertBehavior turns a color,
 * rotation, scale or motion behavior into a property behavior. It either changes the behavior in
 * place through SetStartAndEndPoints, or adds width, height or Y behaviors through
 * AddPropertyBehavior on the object from GetInstance(). ReverseEffect walks every behavior and
 * swaps or recomputes its start and end values, changing the effect in place.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using AnimationImport;
using AnimationSpacing;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using MotionPathEditing;
using PowerPointTools2;
using Resources3;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace SlideAnimation2
{
    internal partial class ShapeAnimator
    {
        /// <summary>
        ///     将 双击可编辑动画类型 转换为 属性强调类型的动画
        /// </summary>
        /// <param name="converted">是否转换过了</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AnimationBehavior ConvertBehavior(Effect effect, AnimationBehavior behavior, MsoAnimType newT, ref bool converted)
        {
            // When the behavior already has the target type, nothing changes. Null tells the
            // caller no behavior was produced, and converted keeps whatever value the caller
            // passed in.
            if (newT == behavior.Type)
                return null;

            // The color Up branch reads the shape's current line or fill color from this.
            var shape = effect.Shape;
            // This is set before any branch runs, so it stays true when the code only switches the
            // type, when a rotation branch returns null, and when the type pair is not handled.
            // Only the color, scale and path-less motion branches that rebuild values reset it to
            // false.
            converted = true;
            // Only these four source types with a property target are handled. Any other pair
            // falls to the final return with the behavior untouched and converted true.
            if (behavior.Type == MsoAnimType.msoAnimTypeColor ||
                behavior.Type == MsoAnimType.msoAnimTypeRotation ||
                behavior.Type == MsoAnimType.msoAnimTypeScale ||
                behavior.Type == MsoAnimType.msoAnimTypeMotion)
                if (newT == MsoAnimType.msoAnimTypeProperty)
                {
                    // The dictionary starts empty. If the effect has no motion or scale behavior,
                    // every ContainsKey check below fails, and the color, rotation and motion
                    // cases fall back to a bare type change.
                    var keyIndexSet = new Dictionary<int, AnimationXmlReader.BehaviorValues>();
                    if (
                        HasMotionOrScaleBehavior(
                            effect)) keyIndexSet = GetBehaviorValues(effect);

                    // Finds the zero-based position of behavior in effect.Behaviors by comparing
                    // with ==. This is the same counting ReverseEffect uses for its lookups. If
                    // behavior is not found, index ends equal to the number of behaviors.
                    var index = 0;
                    foreach (AnimationBehavior other in effect.Behaviors)
                    {
                        if (behavior == other)
                            break;
                        ++index;
                    }

                    // Each case either rebuilds values and returns early, or breaks to the final
                    // return.
                    switch (behavior.Type)
                    {
                        case MsoAnimType.msoAnimTypeColor:
                            if (keyIndexSet.ContainsKey(index))
                            {
                                // Down: both colors are resolved to RGB integers from ColorEffect
                                // before Type is changed. They are then written as the start and
                                // end points of a property animation on the color property.
                                if (keyIndexSet[index] == AnimationXmlReader.BehaviorValues.Down)
                                {
                                    var toRgb = PowerPointHelpers.ResolveColorRgb(behavior.ColorEffect.To);
                                    var fromRgb = PowerPointHelpers.ResolveColorRgb(behavior.ColorEffect.From);
                                    behavior.Type = newT;
                                    behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimColor;
                                    GetInstance().SetStartAndEndPoints(behavior, fromRgb, toRgb);
                                    converted = false;
                                    return behavior;
                                }
                                else if (keyIndexSet[index] == AnimationXmlReader.BehaviorValues.Up)
                                {
                                    // Up: the effect carries only a To color. The start is
                                    // therefore the shape's current line color for a line color
                                    // change effect, and its fill color for any other effect.
                                    var toRgb = PowerPointHelpers.ResolveColorRgb(behavior.ColorEffect.To);
                                    int fromRgb;
                                    if (effect.EffectType ==
                                        MsoAnimEffect.msoAnimEffectChangeLineColor)
                                        fromRgb = PowerPointHelpers.ResolveColorRgb(shape.Line.ForeColor);
                                    else
                                        fromRgb = PowerPointHelpers.ResolveColorRgb(shape.Fill.ForeColor);
                                    behavior.Type = newT;
                                    behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimColor;
                                    GetInstance().SetStartAndEndPoints(behavior, fromRgb, toRgb);
                                    converted = false;
                                    return behavior;
                                }
                            }

                            // Reached when no kind is recorded for this index, or the kind is
                            // neither Down nor Up. Only the type is switched, and no color values
                            // are carried over.
                            behavior.Type = newT;
                            break;
                        // Scale is not changed in place. It is replaced by two new property
                        // behaviors, one for width and one for height, and the original is deleted
                        // afterwards.
                        case MsoAnimType.msoAnimTypeScale:
                            if (keyIndexSet[index] == AnimationXmlReader.BehaviorValues.Down)
                            {
                                // Percentages are divided by 100 and appended to a table string.
                                // For example, FromX 150 and ToX 50 give width start and end
                                // values ending in 1.5 and 0.5.
                                var toX = behavior.ScaleEffect.ToX;
                                var toY = behavior.ScaleEffect.ToY;
                                var fromX = behavior.ScaleEffect.FromX;
                                var fromY = behavior.ScaleEffect.FromY;
                                // Keeps the original so it can be deleted after its replacements
                                // exist. behavior is then reassigned twice, and the height
                                // behavior is the one returned.
                                var animationBehavior = behavior;
                                behavior = GetInstance().AddPropertyBehavior(effect.Behaviors,
                                    MsoAnimProperty.msoAnimWidth, StringTable.GetString2(57774) + (fromX / 100f),
                                    StringTable.GetString2(57774) + (toX / 100f), -1f, -1f);
                                behavior = GetInstance().AddPropertyBehavior(effect.Behaviors,
                                    MsoAnimProperty.msoAnimHeight, StringTable.GetString2(57792) + (fromY / 100f),
                                    StringTable.GetString2(57792) + (toY / 100f), -1f, -1f);
                                // A failed delete is ignored, so the new width and height
                                // behaviors remain even if the original cannot be removed.
                                try
                                {
                                    animationBehavior.Delete();
                                }
                                catch
                                {
                                }

                                converted = false;
                                return behavior;
                            }
                            else if (keyIndexSet[index] == AnimationXmlReader.BehaviorValues.Up)
                            {
                                // Up: only target sizes are known. Each start is a fixed table
                                // string, and each end carries the To percentage divided by 100,
                                // so ToY 80 ends in 0.8.
                                var toX = behavior.ScaleEffect.ToX;
                                var toY = behavior.ScaleEffect.ToY;
                                var animationBehavior = behavior;
                                behavior = GetInstance().AddPropertyBehavior(effect.Behaviors,
                                    MsoAnimProperty.msoAnimWidth, StringTable.GetString2(56170),
                                    StringTable.GetString2(57774) + (toX / 100f), -1f, -1f);
                                behavior = GetInstance().AddPropertyBehavior(effect.Behaviors,
                                    MsoAnimProperty.msoAnimHeight, StringTable.GetString2(56258),
                                    StringTable.GetString2(57792) + (toY / 100f), -1f, -1f);
                                try
                                {
                                    animationBehavior.Delete();
                                }
                                catch
                                {
                                }

                                converted = false;
                                return behavior;
                            }
                            else if (keyIndexSet[index] == AnimationXmlReader.BehaviorValues.Custom)
                            {
                                // Custom: the relative ByX and ByY amounts go into the end strings
                                // after their own table prefixes. For example, ByX 200 appends 2
                                // and ByY 50 appends 0.5.
                                var byX = behavior.ScaleEffect.ByX;
                                var byY = behavior.ScaleEffect.ByY;
                                var animationBehavior = behavior;
                                behavior = GetInstance().AddPropertyBehavior(effect.Behaviors,
                                    MsoAnimProperty.msoAnimWidth, StringTable.GetString2(57152),
                                    StringTable.GetString2(58552) + (byX / 100f), -1f, -1f);
                                behavior = GetInstance().AddPropertyBehavior(effect.Behaviors,
                                    MsoAnimProperty.msoAnimHeight, StringTable.GetString2(57184),
                                    StringTable.GetString2(58568) + (byY / 100f), -1f, -1f);
                                try
                                {
                                    animationBehavior.Delete();
                                }
                                catch
                                {
                                }

                                converted = false;
                                return behavior;
                            }

                            // No Down, Up or Custom branch matched, so only the type is switched.
                            behavior.Type = newT;
                            break;
                        // Rotation is converted in place onto the rotation property. These
                        // branches return null, so the caller gets no behavior back, and converted
                        // is left true.
                        case MsoAnimType.msoAnimTypeRotation:
                            if (keyIndexSet.ContainsKey(index))
                            {
                                // Down: the existing From and To angles become the start and end
                                // points, read before the type change.
                                if (keyIndexSet[index] == AnimationXmlReader.BehaviorValues.Down)
                                {
                                    var to = behavior.RotationEffect.To;
                                    var from = behavior.RotationEffect.From;
                                    behavior.Type = newT;
                                    behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimRotation;
                                    GetInstance().SetStartAndEndPoints(behavior, from, to);
                                    return (AnimationBehavior)null;
                                }
                                else if (keyIndexSet[index] == AnimationXmlReader.BehaviorValues.Up)
                                {
                                    // Up: only the To angle exists, so the start is a fixed table
                                    // string.
                                    var to = behavior.RotationEffect.To;
                                    behavior.Type = newT;
                                    behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimRotation;
                                    GetInstance().SetStartAndEndPoints(behavior, StringTable.GetString2(58448), to);
                                    return (AnimationBehavior)null;
                                }
                                else if (keyIndexSet[index] == AnimationXmlReader.BehaviorValues.Custom)
                                {
                                    // Custom: the relative By angle is appended to a table prefix
                                    // for the end point. For example, By 90 gives that prefix
                                    // followed by 90.
                                    var by = behavior.RotationEffect.By;
                                    behavior.Type = newT;
                                    behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimRotation;
                                    GetInstance().SetStartAndEndPoints(behavior, StringTable.GetString2(58448),
                                        StringTable.GetString2(58584) + by);
                                    return (AnimationBehavior)null;
                                }
                            }

                            // No recorded kind: the type alone changes, and the behavior is
                            // returned at the end.
                            behavior.Type = newT;
                            break;
                        // A motion that has a path is left with its motion type. Its exceptions of
                        // type SystemException are swallowed, and it reaches the final return with
                        // converted still true.
                        case MsoAnimType.msoAnimTypeMotion:
                            if (!string.IsNullOrEmpty(behavior.MotionEffect.Path))
                            {
                                try
                                {
                                    var path = behavior.MotionEffect.Path;
                                    if (behavior.Timing.Speed == -1f)
                                    {
                                        var pointMath = new MotionPathEditor(behavior.MotionEffect.Path);
                                        pointMath.NormalizePath();
                                    }
                                }
                                catch (SystemException)
                                {
                                }
                            }
                            else if (keyIndexSet.ContainsKey(index))
                            {
                                // Without a path, the motion splits into an X property behavior,
                                // which is the original changed in place, and a newly added Y
                                // property behavior. The Y behavior is what the method returns.
                                if (keyIndexSet[index] == AnimationXmlReader.BehaviorValues.Down)
                                {
                                    // Down: offsets are divided by 100 and appended to table
                                    // strings. For example, FromX 10 and ToX 30 give X values
                                    // ending in 0.1 and 0.3. Because division binds tighter than
                                    // +, the number is computed before concatenation.
                                    var toX = behavior.MotionEffect.ToX;
                                    var toY = behavior.MotionEffect.ToY;
                                    var fromX = behavior.MotionEffect.FromX;
                                    var fromY = behavior.MotionEffect.FromY;
                                    behavior.Type = newT;
                                    behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimX;
                                    GetInstance().SetStartAndEndPoints(behavior, StringTable.GetString2(57216) + fromX / 100f,
                                        StringTable.GetString2(57216) + toX / 100f);
                                    behavior = GetInstance().AddPropertyBehavior(effect.Behaviors,
                                        MsoAnimProperty.msoAnimY, StringTable.GetString2(57234) + fromY / 100f,
                                        StringTable.GetString2(57234) + toY / 100f, -1f, -1f);
                                    converted = false;
                                    return behavior;
                                }
                                else if (keyIndexSet[index] == AnimationXmlReader.BehaviorValues.Up)
                                {
                                    // Up: the starts for both axes are fixed table strings, and
                                    // only the ends carry the To offsets.
                                    var toX = behavior.MotionEffect.ToX;
                                    var toY = behavior.MotionEffect.ToY;
                                    behavior.Type = newT;
                                    behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimX;
                                    GetInstance().SetStartAndEndPoints(behavior, StringTable.GetString2(56346),
                                        StringTable.GetString2(57216) + toX / 100f);
                                    behavior = GetInstance().AddPropertyBehavior(effect.Behaviors,
                                        MsoAnimProperty.msoAnimY, StringTable.GetString2(56404),
                                        StringTable.GetString2(57234) + toY / 100f, -1f, -1f);
                                    converted = false;
                                    return behavior;
                                }
                                else if (keyIndexSet[index] == AnimationXmlReader.BehaviorValues.Custom)
                                {
                                    // Custom: the ends carry the relative By offsets divided by
                                    // 100 after different table prefixes. For example, ByX -50
                                    // appends -0.5.
                                    var byX = behavior.MotionEffect.ByX;
                                    var byY = behavior.MotionEffect.ByY;
                                    behavior.Type = newT;
                                    behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimX;
                                    GetInstance().SetStartAndEndPoints(behavior, StringTable.GetString2(56346),
                                        StringTable.GetString2(58600) + byX / 100f);
                                    behavior = GetInstance().AddPropertyBehavior(effect.Behaviors,
                                        MsoAnimProperty.msoAnimY, StringTable.GetString2(56404),
                                        StringTable.GetString2(58616) + byY / 100f, -1f, -1f);
                                    converted = false;
                                    return behavior;
                                }
                            }

                            // Path-less motion with no recorded kind keeps its type and is
                            // returned unchanged.
                            break;
                    }
                }

            // Reached for unhandled type pairs, for the color, rotation and scale fallbacks that
            // only switched the type, and for motions not rebuilt above.
            return behavior;
        }

        /// <summary>
        ///     翻转动画, 入口函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Effect ReverseEffect(Effect effect)
        {
            // Stays empty unless the effect has a motion or scale behavior. In that case the color
            // and rotation lookups find nothing and those behaviors are left untouched.
            var keyIndexSet = new Dictionary<int, AnimationXmlReader.BehaviorValues>();
            var shape = effect.Shape;
            // The motion and scale Up branches use the slide size to turn stored percentages into
            // points.
            var size = PowerPointHelpers.GetSlideSize();
            if (HasMotionOrScaleBehavior(
                effect)) keyIndexSet = GetBehaviorValues(effect);

            // Zero-based position of the current behavior, matching the dictionary keys. It
            // advances in the finally block, so continue statements and swallowed exceptions still
            // move it forward.
            var index = 0;

            // Each behavior is handled in its own try, so an exception from one behavior skips
            // only that behavior, and the loop goes on with the next.
            foreach (AnimationBehavior animationBehavior in effect.Behaviors)
                try
                {
                    switch (animationBehavior.Type)
                    {
                        case MsoAnimType.msoAnimTypeProperty:
                            // A property animation with key points is reversed through
                            // PointAnimator using the BToT order. Without points, its From and To
                            // values are swapped through a temporary.
                            if (animationBehavior.PropertyEffect.Points.Count > 0)
                            {
                                PointAnimator.ReversePoints(animationBehavior.PropertyEffect.Points,
                                    PointAnimator.PointOrder.BToT);
                            }
                            else
                            {
                                var to = animationBehavior.PropertyEffect.To;
                                animationBehavior.PropertyEffect.To = animationBehavior.PropertyEffect.From;
                                animationBehavior.PropertyEffect.From = to;
                            }

                            continue;
                        case MsoAnimType.msoAnimTypeMotion:
                            // A motion with a path is handled entirely here and never reaches the
                            // value-kind lookups below.
                            if (!string.IsNullOrEmpty(animationBehavior.MotionEffect.Path))
                            {
                                try
                                {
                                    // When Speed is not -1, the path string is replaced with the
                                    // result of NormalizePath from a MotionPathEditor built on it.
                                    if (animationBehavior.Timing.Speed != -1f)
                                    {
                                        var pointMath =
                                            new MotionPathEditor(animationBehavior.MotionEffect.Path);
                                        animationBehavior.MotionEffect.Path = pointMath.NormalizePath();
                                    }
                                    else
                                    {
                                        animationBehavior.MotionEffect.Path =
                                            animationBehavior.MotionEffect.Path;
                                    }
                                }
                                catch (SystemException)
                                {
                                }

                                continue;
                            }

                            if (keyIndexSet.ContainsKey(index))
                            {
                                // Down: the To pair is saved, and then both X and Y endpoints are
                                // swapped.
                                if (keyIndexSet[index] == AnimationXmlReader.BehaviorValues.Down)
                                {
                                    var toX = animationBehavior.MotionEffect.ToX;
                                    var toY = animationBehavior.MotionEffect.ToY;
                                    animationBehavior.MotionEffect.ToX = animationBehavior.MotionEffect.FromX;
                                    animationBehavior.MotionEffect.ToY = animationBehavior.MotionEffect.FromY;
                                    animationBehavior.MotionEffect.FromX = toX;
                                    animationBehavior.MotionEffect.FromY = toY;
                                }
                                else if (keyIndexSet[index] == AnimationXmlReader.BehaviorValues.Up)
                                {
                                    // Up: the old target becomes the start, and ToX is computed
                                    // from the FromX just written, so the order of assignments
                                    // matters. It converts the percentage to points on the slide,
                                    // subtracts the shape's center and converts back. For example,
                                    // FromX 50 on a 960-point slide is 480 points. With Left 100
                                    // and Width 200 the center is 200, so ToX = (480 - 200) / 960
                                    // * 100, about 29.17.
                                    animationBehavior.MotionEffect.FromX = animationBehavior.MotionEffect.ToX;
                                    animationBehavior.MotionEffect.FromY = animationBehavior.MotionEffect.ToY;
                                    animationBehavior.MotionEffect.ToX = (animationBehavior.MotionEffect.FromX /
                                                                          100f * size.Width -
                                                                          (shape.Left + shape.Width / 2f)) /
                                                                         size.Width * 100f;
                                    animationBehavior.MotionEffect.ToY = (animationBehavior.MotionEffect.FromY /
                                                                          100f * size.Height -
                                                                          (shape.Top + shape.Height / 2f)) /
                                                                         size.Height * 100f;
                                }
                                else if (keyIndexSet[index] == AnimationXmlReader.BehaviorValues.Custom)
                                {
                                    // Custom: the relative offsets are negated, so ByX 20 becomes
                                    // -20 and the motion runs back the same distance.
                                    animationBehavior.MotionEffect.ByX *= -1f;
                                    animationBehavior.MotionEffect.ByY *= -1f;
                                }
                            }

                            continue;
                        case MsoAnimType.msoAnimTypeColor:
                            // Color behaviors change only when a kind is recorded for this index.
                            // An index with no recorded kind is left as it is.
                            if (keyIndexSet.ContainsKey(index))
                            {
                                if (keyIndexSet[index] == AnimationXmlReader.BehaviorValues.Down)
                                {
                                    // Down: both colors are resolved to RGB integers first, then
                                    // written crosswise so that start and end trade places.
                                    var toRgb = PowerPointHelpers.ResolveColorRgb(animationBehavior.ColorEffect.To);
                                    var fromRgb = PowerPointHelpers.ResolveColorRgb(animationBehavior.ColorEffect.From);
                                    animationBehavior.ColorEffect.To.RGB = fromRgb;
                                    animationBehavior.ColorEffect.From.RGB = toRgb;
                                }
                                else if (keyIndexSet[index] == AnimationXmlReader.BehaviorValues.Up)
                                {
                                    // Up: the old target color becomes the start. The new target
                                    // is the shape's current line color for a line color change
                                    // effect, and its fill color otherwise.
                                    var toRgb = PowerPointHelpers.ResolveColorRgb(animationBehavior.ColorEffect.To);
                                    animationBehavior.ColorEffect.From.RGB = toRgb;
                                    if (effect.EffectType ==
                                        MsoAnimEffect.msoAnimEffectChangeLineColor)
                                        animationBehavior.ColorEffect.To.RGB =
                                            PowerPointHelpers.ResolveColorRgb(shape.Line.ForeColor);
                                    else
                                        animationBehavior.ColorEffect.To.RGB =
                                            PowerPointHelpers.ResolveColorRgb(shape.Fill.ForeColor);
                                }
                            }

                            continue;
                        case MsoAnimType.msoAnimTypeRotation:
                            if (keyIndexSet.ContainsKey(index))
                            {
                                // Down: the From and To angles are swapped through a temporary.
                                if (keyIndexSet[index] == AnimationXmlReader.BehaviorValues.Down)
                                {
                                    var to = animationBehavior.RotationEffect.To;
                                    animationBehavior.RotationEffect.To = animationBehavior.RotationEffect.From;
                                    animationBehavior.RotationEffect.From = to;
                                }
                                else if (keyIndexSet[index] == AnimationXmlReader.BehaviorValues.Up)
                                {
                                    // Up: the old target becomes the start. The new To is derived
                                    // from the old To, which has not been written yet, and the
                                    // shape's Rotation. For example, To 9000 with Rotation 30
                                    // gives (90 - 30) * 100 = 6000.
                                    animationBehavior.RotationEffect.From = animationBehavior.RotationEffect.To;
                                    animationBehavior.RotationEffect.To =
                                        (animationBehavior.RotationEffect.To / 100f - shape.Rotation) * 100f;
                                }
                                else if (keyIndexSet[index] == AnimationXmlReader.BehaviorValues.Custom)
                                {
                                    // Custom: the relative angle is negated, so By 45 becomes -45.
                                    animationBehavior.RotationEffect.By *= -1f;
                                }
                            }

                            continue;
                        case MsoAnimType.msoAnimTypeScale:
                            // Down: the To pair is saved, and then the scale endpoints are swapped
                            // on both axes.
                            if (keyIndexSet[index] == AnimationXmlReader.BehaviorValues.Down)
                            {
                                var toX = animationBehavior.ScaleEffect.ToX;
                                var toY = animationBehavior.ScaleEffect.ToY;
                                animationBehavior.ScaleEffect.ToX = animationBehavior.ScaleEffect.FromX;
                                animationBehavior.ScaleEffect.ToY = animationBehavior.ScaleEffect.FromY;
                                animationBehavior.ScaleEffect.FromX = toX;
                                animationBehavior.ScaleEffect.FromY = toY;
                            }
                            else if (keyIndexSet[index] == AnimationXmlReader.BehaviorValues.Up)
                            {
                                // Up: the old target becomes the start. ToX is computed from the
                                // FromX just written: the width that percentage gives on the
                                // slide, minus the shape width, relative to the shape width. For
                                // example, FromX 50 on a 960-point slide is 480 points, and with
                                // Width 240, ToX = (480 - 240) / 240 * 100 = 100.
                                animationBehavior.ScaleEffect.FromX = animationBehavior.ScaleEffect.ToX;
                                animationBehavior.ScaleEffect.FromY = animationBehavior.ScaleEffect.ToY;
                                animationBehavior.ScaleEffect.ToX = (animationBehavior.ScaleEffect.FromX /
                                                                     100f * size.Width -
                                                                     shape.Width) /
                                                                    shape.Width * 100f;
                                animationBehavior.ScaleEffect.ToY = (animationBehavior.ScaleEffect.FromY /
                                                                     100f * size.Height -
                                                                     shape.Height) /
                                                                    shape.Height * 100f;
                            }
                            else if (keyIndexSet[index] == AnimationXmlReader.BehaviorValues.Custom)
                            {
                                // A relative scale is replaced by its reciprocal against 100; for
                                // example, ByX 200 becomes 50. In float arithmetic, a zero By
                                // gives infinity rather than throwing.
                                animationBehavior.ScaleEffect.ByX = 100f * 100f / animationBehavior.ScaleEffect.ByX;
                                animationBehavior.ScaleEffect.ByY = 100f * 100f / animationBehavior.ScaleEffect.ByY;
                            }

                            continue;
                        case MsoAnimType.msoAnimTypeFilter:
                            // Filter effects flip between revealing and hiding. Any value other
                            // than msoTrue, including mixed, becomes msoTrue.
                            animationBehavior.FilterEffect.Reveal =
                                animationBehavior.FilterEffect.Reveal == MsoTriState.msoTrue
                                    ? MsoTriState.msoFalse
                                    : MsoTriState.msoTrue;
                            continue;
                        case MsoAnimType.msoAnimTypeSet:
                            // Only opacity set effects change: their target becomes the shape's
                            // current fill transparency. Every other set property is left as it
                            // is.
                            switch (animationBehavior.SetEffect.Property)
                            {
                                case MsoAnimProperty.msoAnimOpacity:
                                    animationBehavior.SetEffect.To = shape.Fill.Transparency;
                                    continue;
                                default:
                                    continue;
                            }
                    }
                }
                catch
                {
                }
                finally
                {
                    // Runs after each continue and after any swallowed exception, keeping index
                    // equal to the position of the next behavior.
                    ++index;
                }

            try
            {
                // Office collections count from 1, so Count addresses the last behavior. When that
                // behavior is a visibility set, its target flips: 1 becomes 0 and any other value
                // becomes 1.
                if (effect.Behaviors[effect.Behaviors.Count].Type == MsoAnimType.msoAnimTypeSet &&
                    effect.Behaviors[effect.Behaviors.Count].SetEffect.Property == MsoAnimProperty.msoAnimVisibility)
                    (effect.Behaviors[effect.Behaviors.Count].SetEffect).To =
                        (dynamic)effect.Behaviors[effect.Behaviors.Count].SetEffect.To == 1 ? 0 : 1;
            }
            catch
            {
                // ignored
            }

            // The same effect object is returned, with its behaviors changed in place.
            return effect;
        }
    }
}
