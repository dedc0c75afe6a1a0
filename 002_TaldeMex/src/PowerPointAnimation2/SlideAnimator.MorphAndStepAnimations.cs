/*
 * Builds PowerPoint animation sequences that carry one shape into the next across a selection of
 * shapes. The morph routine draws outlined copies of each shape and animates each copy's position,
 * size and rotation onto the following copy. The path routine moves a text box along a curve or a
 * straight line between consecutive shapes. The step routines make each target shape grow out of
 * the shape before it, which then exits. All effects are appended to the slide's main timeline
 * sequence in the order the shapes are visited, so that order fixes playback order; offsets become
 * fractions of the slide size from GetSlideSize.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;

namespace PowerPointAnimation2
{
    internal partial class SlideAnimator
    {
        /// <summary>
        /// 创建辅助点的动画
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ApplyMorphEffect(Microsoft.Office.Interop.PowerPoint.ShapeRange shapes, string pathType)
        {
            // The slide is taken from the range's Parent; the copies and all effects are added to
            // that slide's shapes and main sequence.
            Microsoft.Office.Interop.PowerPoint.Slide slide = shapes.Parent as Microsoft.Office.Interop.PowerPoint.Slide;
            // Slide width and height turn point offsets into the slide-relative fractions carried
            // by the X, Y, width and height animation values.
            SizeF slideSize = PowerPointTools2.PowerPointHelpers.GetSlideSize();
            // Holds the copy made on the previous pass; each new copy is animated from it, so the
            // chain runs first copy to second, second to third, and so on.
            Microsoft.Office.Interop.PowerPoint.Shape firstPoint = null;
            int lineWeight = 2;
            // PowerPoint's RGB property takes a BGR-ordered integer, so the yellow outline colour
            // is converted to that order.
            int lineColor = Conversion.ColorMatcher.ToBgrHex(Color.Yellow);

            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
            {
                Microsoft.Office.Interop.PowerPoint.Shape addedShape = null;
                // Auto shapes are copied with their own geometry; any other shape type is
                // represented by a rectangle with the same bounds.
                if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape)
                    addedShape = slide.Shapes.AddShape(shape.AutoShapeType, shape.Left, shape.Top, shape.Width, shape.Height);
                else
                    addedShape = slide.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, shape.Left, shape.Top, shape.Width, shape.Height);

                addedShape.Rotation = shape.Rotation;
                // The copy is an outline only, with no fill and a visible 2-point yellow line, and
                // it takes the source's rotation so it overlays the source exactly.
                addedShape.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                addedShape.Line.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                addedShape.Line.Weight = lineWeight;
                addedShape.Line.ForeColor.RGB = lineColor;
                // The first shape only gets a 0.3-second fade-in on click and becomes the starting
                // point for the next move.
                if (firstPoint == null)
                {
                    Microsoft.Office.Interop.PowerPoint.Effect addedEffect = slide.TimeLine.MainSequence.AddEffect(
                            addedShape,
                            Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFade,
                            Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone,
                            Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick);

                    addedEffect.Timing.Duration = 0.3f;

                    firstPoint = addedShape;
                }
                else
                {
                    // The centres of the previous copy and the new copy give the move distance;
                    // centres 240 points apart on a 960-point-wide slide give an X change of 0.25.
                    PointF fromPoint = Layout.GeometryHelper.GetShapeCenter(firstPoint);
                    PointF toPoint = Layout.GeometryHelper.GetShapeCenter(addedShape);
                    // The move is a custom effect on the previous copy, started by a click, so
                    // each step of the chain needs its own click.
                    Microsoft.Office.Interop.PowerPoint.Effect addedEffect = slide.TimeLine.MainSequence.AddEffect(
                            firstPoint,
                            Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCustom,
                            Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone,
                            Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick);

                    addedEffect.Timing.Duration = 0.5f;

                    Microsoft.Office.Interop.PowerPoint.AnimationBehavior behavior = addedEffect.Behaviors.Add(
                                                   Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty);

                    // Opacity keyframes sit at 0, 0.3 and 1 of the effect's progress, with their
                    // values taken from the string table.
                    behavior.PropertyEffect.Property = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimOpacity;
                    Microsoft.Office.Interop.PowerPoint.AnimationPoint point = behavior.PropertyEffect.Points.Add(-1);
                    point.Time = 0f;
                    point.Value = Resources3.StringTable.GetString2(57762);
                    point = behavior.PropertyEffect.Points.Add(-1);
                    point.Time = 0.3f;
                    point.Value = Resources3.StringTable.GetString2(56546);
                    point = behavior.PropertyEffect.Points.Add(-1);
                    point.Time = 1f;
                    point.Value = Resources3.StringTable.GetString2(56546);

                    // The To expression is assembled from string-table pieces around the offset;
                    // InvariantCulture keeps the decimal separator a point whatever the system
                    // locale.
                    behavior = addedEffect.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty);
                    behavior.PropertyEffect.Property = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimX;
                    behavior.PropertyEffect.From = Resources3.StringTable.GetString2(69944);
                    behavior.PropertyEffect.To = Resources3.StringTable.GetString2(69964) + ((toPoint.X - fromPoint.X) / slideSize.Width).ToString(System.Globalization.CultureInfo.InvariantCulture) + Resources3.StringTable.GetString2(69986);

                    behavior = addedEffect.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty);
                    behavior.PropertyEffect.Property = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimY;
                    behavior.PropertyEffect.From = Resources3.StringTable.GetString2(69994);
                    behavior.PropertyEffect.To = Resources3.StringTable.GetString2(70014) + ((toPoint.Y - fromPoint.Y) / slideSize.Height).ToString(System.Globalization.CultureInfo.InvariantCulture) + Resources3.StringTable.GetString2(69986);

                    behavior = addedEffect.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty);
                    behavior.PropertyEffect.Property = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimWidth;
                    behavior.PropertyEffect.From = Resources3.StringTable.GetString2(70036);
                    // Width and height use the same pattern, with the size difference divided by
                    // the slide width or height.
                    behavior.PropertyEffect.To = Resources3.StringTable.GetString2(70056) + ((addedShape.Width - firstPoint.Width) / slideSize.Width).ToString(System.Globalization.CultureInfo.InvariantCulture) + Resources3.StringTable.GetString2(69986);

                    behavior = addedEffect.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty);
                    behavior.PropertyEffect.Property = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimHeight;
                    behavior.PropertyEffect.From = Resources3.StringTable.GetString2(70078);
                    behavior.PropertyEffect.To = Resources3.StringTable.GetString2(70098) + ((addedShape.Height - firstPoint.Height) / slideSize.Height).ToString(System.Globalization.CultureInfo.InvariantCulture) + Resources3.StringTable.GetString2(69986);

                    // Rotation runs from 0 to the shortest turn between the two copies:
                    // differences beyond ±180 are wrapped, so 270 becomes -90 and -300 becomes 60.
                    behavior = addedEffect.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeRotation);
                    behavior.RotationEffect.From = 0;
                    float rotationValue = addedShape.Rotation - firstPoint.Rotation;
                    if (rotationValue > 180)
                        rotationValue = -1 * (360 - rotationValue);
                    else if (rotationValue < -180)
                        rotationValue = 360 + rotationValue;
                    behavior.RotationEffect.To = rotationValue;

                    //设置形状可见属性无此动画无法隐藏 初始形状
                    behavior = addedEffect.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeSet);
                    behavior.SetEffect.Property = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimVisibility;
                    behavior.SetEffect.To = 0;
                    // With the 0.5-second effect, the hide starts at 0.499 s and lasts 0.001 s, so
                    // the moved copy vanishes just as it reaches the new copy's place.
                    behavior.Timing.TriggerDelayTime = addedEffect.Timing.Duration - 0.001f;//动画开始时的时机t=动画总时长
                    behavior.Timing.Duration = 0.001f;//动画的持续时间
                    try
                    {
                        // Removes the behavior at index 1 of the 1-based collection; any error is
                        // swallowed so the rest of the chain is still built.
                        addedEffect.Behaviors[1].Delete();
                    }
                    catch { }

                    // The new copy fades in alongside the move, delayed 0.4 s (0.5 - 0.1) and
                    // lasting 0.3 s, so it appears in the last 0.1 s of the move and stays visible
                    // after the moved copy is hidden.
                    Microsoft.Office.Interop.PowerPoint.Effect addedEffect1 = slide.TimeLine.MainSequence.AddEffect(
                            addedShape,
                            Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFade,
                            Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone,
                            Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                    addedEffect1.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                    addedEffect1.Timing.Duration = 0.3f;
                    addedEffect1.Timing.TriggerDelayTime = addedEffect.Timing.Duration - 0.1f;

                    // The new copy becomes the source of the next move.
                    firstPoint = addedShape;
                }
            }
        }

        /// <summary>
        /// 连接辅助点
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static SyvoMex.HRESULT ApplyPathAnimation(SlideAnimation.SlideAnimator.AnimationDirection animID, ShapeRange shapes)
        {
            // shape0 is the previous shape of the walk; the first shape only seeds it, so n shapes
            // give at most n - 1 path animations.
            Shape shape0 = null;
            Microsoft.Office.Interop.PowerPoint.Slide slide = shapes.Parent as Microsoft.Office.Interop.PowerPoint.Slide;

            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape1 in shapes)
            {
                if (shape0 == null)
                {
                    shape0 = shape1;
                    continue;
                }

                string pathStr = "";
                // Only PathCure and PathLine build anything; for any other direction every pass is
                // skipped, shape0 never advances, and the method still returns S_OK.
                if (animID == SlideAnimation.SlideAnimator.AnimationDirection.PathCure)
                {
                    // Curved paths turn the connector points between the two shapes (offset 0)
                    // into a Bezier path string, with shape0 passed as the reference shape.
                    List<PointF> points = Layout.GeometryHelper.GetConnectorPoints(shape0, shape1, 0f);
                    pathStr = SlideAnimation2.ShapeAnimator.GetInstance().BuildBezierPath(points, shape0);
                }
                else if (animID == SlideAnimation.SlideAnimator.AnimationDirection.PathLine)
                {
                    // Straight paths run from shape0's centre to shape1's centre, with shape0
                    // again passed as the reference shape.
                    List<PointF> points = new List<PointF>();
                    points.Add(Layout.GeometryHelper.GetShapeCenter(shape0));
                    points.Add(Layout.GeometryHelper.GetShapeCenter(shape1));

                    pathStr = SlideAnimation2.ShapeAnimator.GetInstance().BuildPolylinePath(points, shape0);
                }
                else
                    continue;

                // The animated object is the text box returned by CreateFadingTextbox for shape0,
                // not shape0 itself.
                Microsoft.Office.Interop.PowerPoint.Shape useShape = SlideAnimation2.ShapeAnimator.GetInstance().CreateFadingTextbox(shape0);

                Microsoft.Office.Interop.PowerPoint.Effect effect = slide.TimeLine.MainSequence.AddEffect(
                        useShape,
                        Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCustom,
                        Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone,
                        Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                // After-previous triggering makes each segment start when the one before it ends.
                effect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerAfterPrevious;

                Microsoft.Office.Interop.PowerPoint.AnimationBehavior behavior = effect.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeMotion);
                behavior.MotionEffect.Path = pathStr;
                behavior.Timing.Duration = 1.5f;
                // Deletes the behavior at index 1; this call has no try block, so a COM error here
                // ends the method with an exception.
                effect.Behaviors[1].Delete();

                //字符动画
                slide.TimeLine.MainSequence.ConvertToTextUnitEffect(
                    effect, Microsoft.Office.Interop.PowerPoint.MsoAnimTextUnitEffect.msoAnimTextUnitEffectByCharacter);

                // A separation of 0.1 is passed as AnimCharSepDur, together with the path class
                // type, once the effect has been converted to a per-character effect.
                float seqDur = 0.1f;

                Dictionary<Animation2.AnimationCopier.AnimationProperty, object> effectProperties = new Dictionary<Animation2.AnimationCopier.AnimationProperty, object>();
                effectProperties.Add(Animation2.AnimationCopier.AnimationProperty.AnimCharSepDur, seqDur);
                effectProperties.Add(
                    Animation2.AnimationCopier.AnimationProperty.AnimClassType,
                    SyvoMex.EffectTypeClassType.anim_Path);

                Animation2.AnimationCopier.GetInstance().CopyEffectWithParameters(useShape, effect, effectProperties);

                // Advances the pair so the next segment starts at this shape.
                shape0 = shape1;
            }

            return SyvoMex.HRESULT.S_OK;
        }

        /// <summary>
        /// 变换辅助点创建形状的动画
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static SyvoMex.HRESULT ApplyStepAnimation(SlideAnimation.SlideAnimator.AnimationDirection animID, ShapeRange shapes)
        {
            // Dispatches by direction; any value other than StepByPair or StepByStep creates
            // nothing and returns S_FAILED.
            if (animID == SlideAnimation.SlideAnimator.AnimationDirection.StepByPair)
                return ApplyStepByPair(shapes);
            else if (animID == SlideAnimation.SlideAnimator.AnimationDirection.StepByStep)
                return ApplyStepByStep(shapes);

            return SyvoMex.HRESULT.S_FAILED;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static SyvoMex.HRESULT ApplyStepByPair(ShapeRange shapes)
        {
            // The selection is first turned into a list by ListShapes, and that list's order
            // decides which shapes are paired.
            List<Microsoft.Office.Interop.PowerPoint.Shape> sortShapes = ShapeArrangement.ShapeArranger.GetInstance().ListShapes(shapes);
            return BuildStepChain(sortShapes);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static SyvoMex.HRESULT BuildStepChain(List<Microsoft.Office.Interop.PowerPoint.Shape> shapes)
        {
            // Needs at least one shape because shapes[0] supplies the slide, and the pairing below
            // needs at least two.
            Slide slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(shapes[0]);
            // Maps each target shape to the shapes that turn into it. For A, B, C, D, E this gives
            // B with [A] and D with [C]; the odd last shape E joins the last enumerated list,
            // giving D [C, E]. Adding the same target twice makes Dictionary.Add throw.
            Dictionary<Shape, List<Shape>> shapeDic = new Dictionary<Shape, List<Shape>>();
            for (int i = 0; i < shapes.Count; i++)
            {
                if (i + 1 < shapes.Count)
                {
                    shapeDic.Add(shapes[i + 1], new List<Shape>());
                    // The post-increment reads shapes[i] and then advances i, so with the loop's
                    // own increment the index moves by two per pair.
                    shapeDic[shapes[i + 1]].Add(shapes[i++]);
                }
                else
                    shapeDic.ElementAt(shapeDic.Count - 1).Value.Add(shapes[i]);
               
            }

            SizeF slideSize = PowerPointTools2.PowerPointHelpers.GetSlideSize();
            // Only the first target's fade keeps its on-click trigger; every later target and
            // every source effect runs with previous, so one click plays the whole chain.
            bool firstFlag = true;
            foreach (KeyValuePair<Shape, List<Shape>> pair in shapeDic)
            {
                // The first list shape is the main source whose centre, size, colour and rotation
                // the target starts from.
                PointF mainPoint = Layout.GeometryHelper.GetShapeCenter(pair.Value[0]);
                PointF pairPoint = Layout.GeometryHelper.GetShapeCenter(pair.Key);

                // Starting scale of the target in percent: a 50-point source and a 100-point
                // target give 50, so the target grows from the source size to 100 percent.
                float mainScaleX = (pair.Value[0].Width / pair.Key.Width) * 100;
                float mainScaleY = (pair.Value[0].Height / pair.Key.Height) * 100;

                // The motion string is filled with the source-minus-target centre offset as
                // fractions of the slide; a source at (100,100) and a target at (580,370) on a 960
                // by 540 slide give -0.5 and -0.5.
                string pathStringMain = string.Format(System.Globalization.CultureInfo.InvariantCulture, Resources3.StringTable.GetString2(56094),
                    (mainPoint.X - pairPoint.X) / slideSize.Width,
                    (mainPoint.Y - pairPoint.Y) / slideSize.Height);


                Microsoft.Office.Interop.PowerPoint.Effect addedEffect = slide.TimeLine.MainSequence.AddEffect(
                            pair.Key,
                            Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFade,
                            Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone,
                            Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick);

                if (!firstFlag)
                    addedEffect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                else
                    firstFlag = false;



                // Each behavior starts at 0 and lasts the full effect duration, so move, scale,
                // colour and rotation run together with the fade.
                Microsoft.Office.Interop.PowerPoint.AnimationBehavior behavior = addedEffect.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeMotion);
                behavior.MotionEffect.Path = pathStringMain;
                behavior.Timing.TriggerDelayTime = 0f;
                behavior.Timing.Duration = addedEffect.Timing.Duration;

                behavior = addedEffect.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeScale);
                behavior.ScaleEffect.FromX = mainScaleX;
                behavior.ScaleEffect.FromY = mainScaleY;
                behavior.ScaleEffect.ToX = 100;
                behavior.ScaleEffect.ToY = 100;
                behavior.Timing.TriggerDelayTime = 0f;
                behavior.Timing.Duration = addedEffect.Timing.Duration;

                // Colour is animated only when both shapes have a visible line or fill and their
                // resolved fill colours differ; the keyframes go from the source colour at time 0
                // to the target's own colour at time 1.
                if (ShapeArrangement.ShapeArranger.GetInstance().HasVisibleLineOrFill(pair.Key, false) && ShapeArrangement.ShapeArranger.GetInstance().HasVisibleLineOrFill(pair.Value[0], false))
                {
                    int mainColor = PowerPointTools2.PowerPointHelpers.ResolveColorRgb(pair.Value[0].Fill.ForeColor);
                    int oldColor = PowerPointTools2.PowerPointHelpers.ResolveColorRgb(pair.Key.Fill.ForeColor);
                    if (mainColor != oldColor)
                    {
                        // Any failure while adding the colour behavior is swallowed, and the rest
                        // of the effect is still built.
                        try
                        {
                            behavior = addedEffect.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty);
                            behavior.PropertyEffect.Property = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimColor;

                            // Pending window messages are processed between setting the colour
                            // property and adding its keyframes.
                            System.Windows.Forms.Application.DoEvents();

                            Microsoft.Office.Interop.PowerPoint.AnimationPoint point = behavior.PropertyEffect.Points.Add(-1);
                            point.Time = 0f;
                            point.Value = mainColor;
                            point = behavior.PropertyEffect.Points.Add(-1);
                            point.Time = 1f;
                            point.Value = oldColor;

                            behavior.Timing.TriggerDelayTime = 0f;
                            behavior.Timing.Duration = addedEffect.Timing.Duration;
                        }
                        catch
                        { }
                        

                    }

                }

                // Rotation is animated from the wrapped difference back to 0; a source at 350 and
                // a target at 10 give 340, wrapped to -20, a 20-degree turn.
                if (pair.Key.Rotation != pair.Value[0].Rotation)
                {
                    float rotationValue = pair.Value[0].Rotation - pair.Key.Rotation;
                    if (rotationValue > 180)
                        rotationValue -= 360;
                    else if (rotationValue < -180)
                        rotationValue += 360;

                    behavior = addedEffect.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeRotation);
                    behavior.RotationEffect.From = rotationValue;
                    behavior.RotationEffect.To = 0;
                    behavior.Timing.TriggerDelayTime = 0f;
                    behavior.Timing.Duration = addedEffect.Timing.Duration;
                }

                //副形状
                for (int i = 0; i < pair.Value.Count; i++)
                {

                    // Each source shape leaves as an exit fade that moves to the target's centre,
                    // scales to the target's size and turns to its rotation, the mirror of the
                    // target's entrance.
                    PointF point = Layout.GeometryHelper.GetShapeCenter(pair.Value[i]);
                    // End scale in percent: a 50-point source and a 100-point target give 200.
                    float lastScaleX = (pair.Key.Width / pair.Value[i].Width) * 100;
                    float lastScaleY = (pair.Key.Height / pair.Value[i].Height) * 100;

                    string pathString = string.Format(System.Globalization.CultureInfo.InvariantCulture, Resources3.StringTable.GetString2(56132),
                        (pairPoint.X - point.X) / slideSize.Width,
                        (pairPoint.Y - point.Y) / slideSize.Height);
                
                    Microsoft.Office.Interop.PowerPoint.Effect addedEffect1 = slide.TimeLine.MainSequence.AddEffect(
                            pair.Value[i],
                            Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFade,
                            Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone,
                            Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                    // The effect runs with previous and is marked as an exit, so the source leaves
                    // while the target enters.
                    addedEffect1.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                    addedEffect1.Exit = MsoTriState.msoTrue;

                    behavior = addedEffect1.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeMotion);
                    behavior.MotionEffect.Path = pathString;
                    behavior.Timing.TriggerDelayTime = 0f;
                    behavior.Timing.Duration = addedEffect1.Timing.Duration;

                    behavior = addedEffect1.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeScale);
                    behavior.ScaleEffect.FromX = 100;
                    behavior.ScaleEffect.FromY = 100;
                    behavior.ScaleEffect.ToX = lastScaleX;
                    behavior.ScaleEffect.ToY = lastScaleY;
                    behavior.Timing.TriggerDelayTime = 0f;
                    behavior.Timing.Duration = addedEffect1.Timing.Duration;

                    if (ShapeArrangement.ShapeArranger.GetInstance().HasVisibleLineOrFill(pair.Key, false) && ShapeArrangement.ShapeArranger.GetInstance().HasVisibleLineOrFill(pair.Value[i], false))
                    {
                        int i2mcolor = PowerPointTools2.PowerPointHelpers.ResolveColorRgb(pair.Value[i].Fill.ForeColor);
                        int oldColor = PowerPointTools2.PowerPointHelpers.ResolveColorRgb(pair.Key.Fill.ForeColor);
                        if (i2mcolor != oldColor)
                        {
                            try
                            {
                                behavior = addedEffect1.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty);
                                behavior.PropertyEffect.Property = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimColor;
                                System.Windows.Forms.Application.DoEvents();

                                Microsoft.Office.Interop.PowerPoint.AnimationPoint point1 = behavior.PropertyEffect.Points.Add(-1);
                                point1.Time = 0f;
                                point1.Value = i2mcolor;
                                point1 = behavior.PropertyEffect.Points.Add(-1);
                                point1.Time = 1f;
                                point1.Value = oldColor;

                                behavior.Timing.TriggerDelayTime = 0f;
                                behavior.Timing.Duration = addedEffect.Timing.Duration;
                            }
                            catch
                            { }

                        }

                    }

                    // Rotation goes from 0 to the wrapped target-minus-source difference, using
                    // the same ±180 wrapping as above.
                    if (pair.Key.Rotation != pair.Value[i].Rotation)
                    {
                        float rotationValue = pair.Key.Rotation - pair.Value[i].Rotation;
                        if (rotationValue > 180)
                            rotationValue -= 360;
                        else if (rotationValue < -180)
                            rotationValue += 360;

                        behavior = addedEffect1.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeRotation);
                        behavior.RotationEffect.From = 0;
                        behavior.RotationEffect.To = rotationValue;
                        behavior.Timing.TriggerDelayTime = 0f;
                        behavior.Timing.Duration = addedEffect.Timing.Duration;
                    }

                    // A final visibility set starts 0.01 s before the effect ends and lasts 0.01
                    // s, so the source is hidden at the end; AutoReverse is off so it stays
                    // hidden.
                    behavior = addedEffect1.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeSet);
                    behavior.SetEffect.Property = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimVisibility;
                    behavior.SetEffect.To = 0;
                    behavior.Timing.AutoReverse = MsoTriState.msoFalse;
                    behavior.Timing.TriggerDelayTime = addedEffect1.Timing.Duration - 0.01f;
                    behavior.Timing.Duration = 0.01f;
                }

            }

            // Returns S_OK once every pair has been processed.
            return SyvoMex.HRESULT.S_OK;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static SyvoMex.HRESULT ApplyStepByStep(ShapeRange shapes)
        {
            // ShapeRange indexing is 1-based, so this is the first selected shape, and it serves
            // as the starting source.
            Shape mainShape = shapes[1];
            Shape pairShape;
            // An undo entry is started before any effects are added.
            PowerPointTools2.PowerPointHelpers.StartUndoEntry();

            foreach (Shape ashape in shapes)
            {
                // Skips the starting shape; each other shape becomes the target of a two-item
                // chain with the previous shape as its source.
                if (mainShape != ashape)
                {
                    pairShape = ashape;
                    List<Shape> pairShapes = new List<Shape>();
                    pairShapes.Add(mainShape);
                    pairShapes.Add(pairShape);
                    // With two shapes, BuildStepChain makes one pair (target mapped to [source])
                    // whose target keeps the on-click trigger, so each step here plays on its own
                    // click, unlike StepByPair's single click.
                    BuildStepChain(pairShapes);

                    // The current target becomes the next source, giving A to B, B to C, and so
                    // on.
                    mainShape = pairShape;
                }
            }

            return SyvoMex.HRESULT.S_OK;
        }
    }
}
