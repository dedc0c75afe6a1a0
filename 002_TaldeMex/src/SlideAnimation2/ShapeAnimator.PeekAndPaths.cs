/*
 * Builds slide animations for a selected PowerPoint shape range through the interop object model,
 * as one part of the ShapeAnimator class. ApplyPeekAnimation and GroupAndFlyOut place or animate a
 * range directly. AnimateAlongPaths joins each pair of consecutive shapes, in range order, with a
 * dot trail made by CreateFadingTextbox and moved along a curve from BuildBezierPath. Both path
 * builders write each point as its offset from the animated shape's centre divided by the slide
 * size, which they read again on every call. ExportAnimations checks the selection for effects and
 * hands it to AnimationCopier to write a file the user picks, and AlignShapes hands the range to
 * AddPathAnimations.
 */
using Microsoft.Office.Interop.PowerPoint;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using Animation2;
using AnimationTools2;
using Conversion;
using Dialogs3;
using Layout;
using PowerPointClipboard;
using PowerPointTools2;
using Resources3;
using ShapeArrangement;

namespace SlideAnimation2
{
    internal partial class ShapeAnimator
    {
        #region Animations

        /// <summary>
        /// Apply a peek entrance to the shapes of the range, with a direction taken from how the shapes are laid out.
        /// </summary>
        /// <param name="shpRng">The shape range.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplyPeekAnimation(ShapeRange shpRng)
        {
            GeometryHelper.GetShapeRangeBounds(shpRng, 1.0f, 1.0f);
            // children keeps the range order, with each shape's bounds at scale 1. The sorts below
            // copy it into new lists, so children[children.Count - 1] is still the last shape of
            // the range.
            List<EffectTimingSource> children = new List<EffectTimingSource>();
            foreach (Shape shp in shpRng)
            {
                children.Add(new EffectTimingSource(shp, GeometryHelper.GetShapeBounds(shp, 1.0f, 1.0f)));
            }

            Shape baseShape = null;
            // Left is only a default: it stays if no branch below sets a direction, for example
            // when no angle band matches.
            MsoAnimDirection animDirection = MsoAnimDirection.msoAnimDirectionLeft;
            // With three or more shapes the layout is read as clusters. The shapes are sorted
            // along one axis and split into runs whose spans overlap, horizontally first and
            // vertically only if that gives no single split.
            if (shpRng.Count > 2)
            {
                List<EffectTimingSource> horizontalOrder = children.OrderBy(x => x.Bounds.Left).ToList();
                float startH = horizontalOrder[0].Bounds.Left;
                float endH = horizontalOrder[0].Bounds.Left + horizontalOrder[0].Bounds.Width;
                int splitCount = 0;
                int newStartIndex = 0;
                bool horizontalLargeBreak = false;
                // A shape joins the current run when its Left lies in [startH, endH], touching
                // edges included, and endH grows to the furthest right edge. Otherwise it opens a
                // new run and splitCount grows. horizontalLargeBreak is true when the run being
                // closed gained extra shapes, and only then does newStartIndex move to the new
                // run's first shape. The loop stops at two splits, because the code below only
                // tells one split from any other count.
                for (int i = 1; i < horizontalOrder.Count; ++i)
                {
                    if ((horizontalOrder[i].Bounds.Left >= startH && horizontalOrder[i].Bounds.Left <= endH))
                    {
                        float tempEnd = horizontalOrder[i].Bounds.Left + horizontalOrder[i].Bounds.Width;
                        endH = endH < tempEnd ? tempEnd : endH;
                        horizontalLargeBreak = true;
                        continue;
                    }
                    ++splitCount;
                    if (horizontalLargeBreak)
                    {
                        newStartIndex = i;
                    }
                    horizontalLargeBreak = false;
                    endH = horizontalOrder[i].Bounds.Left + horizontalOrder[i].Bounds.Width;
                    startH = horizontalOrder[i].Bounds.Left;
                    if (splitCount >= 2)
                    {
                        break;
                    }
                }
                // Example: lefts 0, 20 and 200, each 50 wide. 20 joins [0,50], which becomes
                // [0,70]. 200 splits, and because the first run grew, newStartIndex is 2. The
                // shape at 200 becomes the base and the direction is Left.
                if (splitCount == 1)
                {
                    baseShape = horizontalOrder[newStartIndex].Shape;
                    // Index 0 means the leftmost shape stood alone, so it is the base and the
                    // others peek from the right.
                    animDirection = (newStartIndex == 0 ? MsoAnimDirection.msoAnimDirectionRight : MsoAnimDirection.msoAnimDirectionLeft);
                }
                else
                {
                    // horizontalNoBreak is true when every shape fell into one horizontal run. The
                    // pass below reuses the same variables on Top and Height.
                    bool horizontalNoBreak = splitCount == 0;
                    List<EffectTimingSource> verticalOrder = children.OrderBy(x => x.Bounds.Top).ToList();
                    startH = verticalOrder[0].Bounds.Top;
                    endH = verticalOrder[0].Bounds.Top + verticalOrder[0].Bounds.Height;
                    splitCount = 0;
                    newStartIndex = 0;
                    horizontalLargeBreak = false;
                    for (int i = 1; i < verticalOrder.Count; ++i)
                    {
                        if ((verticalOrder[i].Bounds.Top >= startH && verticalOrder[i].Bounds.Top <= endH))
                        {
                            float tempEnd = verticalOrder[i].Bounds.Top + verticalOrder[i].Bounds.Height;
                            endH = endH < tempEnd ? tempEnd : endH;
                            horizontalLargeBreak = true;
                            continue;
                        }
                        ++splitCount;
                        if (horizontalLargeBreak)
                        {
                            newStartIndex = i;
                        }
                        horizontalLargeBreak = false;
                        endH = verticalOrder[i].Bounds.Top + verticalOrder[i].Bounds.Height;
                        startH = verticalOrder[i].Bounds.Top;
                        if (splitCount >= 2)
                        {
                            break;
                        }
                    }
                    if (splitCount == 1)
                    {
                        baseShape = verticalOrder[newStartIndex].Shape;
                        // Same rule as the horizontal case: a lone top shape gives Bottom, and a
                        // lower cluster after a grown upper run gives Top.
                        animDirection = (newStartIndex == 0 ? MsoAnimDirection.msoAnimDirectionBottom : MsoAnimDirection.msoAnimDirectionTop);
                    }
                    else
                    {
                        bool verticalNoBreak = splitCount == 0;
                        // When only one axis shows no overlap break, the first shape along the
                        // other axis becomes the base.
                        if (horizontalNoBreak && !verticalNoBreak)
                        {
                            baseShape = verticalOrder[0].Shape;
                            animDirection = MsoAnimDirection.msoAnimDirectionBottom;
                        }
                        else if (!horizontalNoBreak && verticalNoBreak)
                        {
                            baseShape = horizontalOrder[0].Shape;
                            animDirection = MsoAnimDirection.msoAnimDirectionRight;
                        }
                        else
                        {
                            // Fallback: the last shape of the range is the base. The direction
                            // comes from the angle that GetAngleToShape returns from the slide
                            // centre to that shape.
                            baseShape = children[children.Count - 1].Shape;
                            GeometryHelper.GetShapeCenter(baseShape);
                            SizeF orgPPTSize = PowerPointHelpers.GetSlideSize();
                            double angle = GeometryHelper.GetAngleToShape(new PointF(orgPPTSize.Width / 2, orgPPTSize.Height / 2), baseShape);
                            // The angle is split into four 90-degree bands. The band around ±180
                            // gives Right, [-135,-45) gives Down, [-45,45) gives Left and [45,135)
                            // gives Up.
                            if (angle >= -180 && angle < -135 || angle >= 135 && angle <= 180)
                            {
                                animDirection = MsoAnimDirection.msoAnimDirectionRight;
                            }
                            else if (angle >= -135 && angle < -45)
                            {
                                animDirection = MsoAnimDirection.msoAnimDirectionDown;
                            }
                            else if (angle >= -45 && angle < 45)
                            {
                                animDirection = MsoAnimDirection.msoAnimDirectionLeft;
                            }
                            else if (angle >= 45 && angle < 135)
                            {
                                animDirection = MsoAnimDirection.msoAnimDirectionUp;
                            }
                        }
                    }
                }                
            }
            else
            {
                // With one or two shapes, the range's second item is the base, since interop
                // collections count from 1. Its direction comes from the same angle bands as
                // above.
                baseShape = shpRng[2];
                GeometryHelper.GetShapeCenter(baseShape);
                SizeF orgPPTSize = PowerPointHelpers.GetSlideSize();
                double angle = GeometryHelper.GetAngleToShape(new PointF(orgPPTSize.Width / 2, orgPPTSize.Height / 2), baseShape);
                if (angle >= -180 && angle < -135 || angle >= 135 && angle <= 180)
                {
                    animDirection = MsoAnimDirection.msoAnimDirectionRight;
                }
                else if (angle >= -135 && angle < -45)
                {
                    animDirection = MsoAnimDirection.msoAnimDirectionDown;
                }
                else if (angle >= -45 && angle < 45)
                {
                    animDirection = MsoAnimDirection.msoAnimDirectionLeft;
                }
                else if (angle >= 45 && angle < 135)
                {
                    animDirection = MsoAnimDirection.msoAnimDirectionUp;
                }
            }
            // Without a base shape the method returns before adding any effect.
            if (baseShape == null)
            {
                return;
            }
            Slide currentSlide = shpRng.Parent as Slide;
            // The base shape gets a fade-zoom effect from AddFadeZoomEffect, and that effect's
            // duration is reused for every peek.
            Effect baseAnimEffect = AddFadeZoomEffect(baseShape, 0.5f, 0.5f, 3);

            foreach (EffectTimingSource child in children)
            {
                // The base shape is skipped here, so it only carries the fade-zoom effect.
                if (child.Shape == baseShape)
                {
                    continue;
                }
                // Each peek is added as an on-click effect, then switched to start with the
                // previous effect. All peeks share the chosen direction and the base duration.
                Effect shoot = currentSlide.TimeLine.MainSequence.AddEffect(child.Shape, 
                    MsoAnimEffect.msoAnimEffectPeek,
                    MsoAnimateByLevel.msoAnimateLevelNone,
                    MsoAnimTriggerType.msoAnimTriggerOnPageClick);

                shoot.EffectParameters.Direction = animDirection;
                shoot.Timing.Duration = baseAnimEffect.Timing.Duration;
                shoot.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
            }
        }

        /// <summary>
        /// Creates a textbox of dots fading out in orange, centred on the given shape.
        /// </summary>
        /// <param name="dstShape">The animating shape.</param>
        /// <returns>Return the created textbox.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Shape CreateFadingTextbox(Shape dstShape)
        {
            // The textbox is added to the slide that owns dstShape, so it sits on the same slide
            // as the shape it will centre on.
            Slide currentSlide = PowerPointHelpers.GetOwningSlide(dstShape);

            int max_loop = 200;
            string superTest = "";
            // The text is 200 copies of one string-table entry.
            while (max_loop-- > 0) { superTest += StringTable.GetString2(56794); }
            Shape preViewDot = currentSlide.Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, 0, 0, 20, 20);
            preViewDot.TextFrame2.TextRange.Text = superTest;
            // The strongly negative spacing packs the characters tightly together, and the
            // 30-point size is applied to the whole text.
            preViewDot.TextFrame2.TextRange.Font.Spacing = -200;
            preViewDot.TextFrame2.TextRange.Font.Size = 30;

            // The text units of the new textbox are fetched so that each one can be faded on its
            // own.
            List<Microsoft.Office.Core.TextRange2> selectedTextUnit = ShapeArranger.GetInstance().GetCharactersOfShape(preViewDot, 1);
            // The transparency step spreads the units from fully opaque to fully transparent.
            // Example: 5 units give a step of 0.25, so the transparencies are 0, 0.25, 0.5, 0.75
            // and 1.
            float transparency_dev = 1.0f / (selectedTextUnit.Count - 1);
            foreach (Microsoft.Office.Core.TextRange2 txt in selectedTextUnit)
            {
                // If setting the fill on one unit throws, that unit keeps its default look and the
                // loop goes on with the rest.
                try
                {
                    // IndexOf gives the unit's position in the list, which sets how transparent it
                    // becomes.
                    int cur_index = selectedTextUnit.IndexOf(txt);
                    txt.Font.Fill.Transparency = cur_index * transparency_dev;
                    // The colour is converted with ColorMatcher.ToBgrHex before it is assigned,
                    // because the interop RGB value stores red in the low byte.
                    txt.Font.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(Color.Orange);
                }
                catch { }
            }

            // Centring happens after the text and fonts are set. The caller gets the textbox back
            // and animates it.
            ShapeArranger.GetInstance().CenterOnShape(preViewDot, dstShape);
            return preViewDot;
        }

        /// <summary>
        /// Builds a curved motion path through three points.
        /// </summary>
        /// <param name="targetVector">The directional points.</param>
        /// <param name="dstShape">The animating shape.</param>
        /// <returns>Returns the path animation in relative format.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string BuildBezierPath(List<PointF> targetVector, Shape dstShape)
        {
            // Each path value is a point's offset from the shape's centre, divided by the slide
            // width or height, which gives the slide-relative form that motion paths use.
            SizeF orgPPTSize = PowerPointHelpers.GetSlideSize();
            PointF animatedShape = GeometryHelper.GetShapeCenter(dstShape);

            // Invariant culture keeps '.' as the decimal separator whatever the user's locale is.
            // targetVector needs at least three points, and the middle point fills two pairs.
            // Example: on a 960×540 slide with the centre at (480,270), the point (720,405)
            // becomes 0.25, 0.25.
            string str = string.Format(System.Globalization.CultureInfo.InvariantCulture, StringTable.GetString2(56800), new object[]
            {
                (targetVector[0].X - animatedShape.X) / orgPPTSize.Width,
                (targetVector[0].Y - animatedShape.Y) / orgPPTSize.Height,
                (targetVector[1].X - animatedShape.X) / orgPPTSize.Width,
                (targetVector[1].Y - animatedShape.Y) / orgPPTSize.Height,
                (targetVector[1].X - animatedShape.X) / orgPPTSize.Width,
                (targetVector[1].Y - animatedShape.Y) / orgPPTSize.Height,
                (targetVector[2].X - animatedShape.X) / orgPPTSize.Width,
                (targetVector[2].Y - animatedShape.Y) / orgPPTSize.Height
            });
            return str; 
        }

        /// <summary>
        /// Builds a polyline motion path through the given points.
        /// </summary>
        /// <param name="polyPoints">The path points. </param>
        /// <param name="dstShape">The animating shape.</param>
        /// <returns>Returns the path animation in relative format.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string BuildPolylinePath(List<PointF> polyPoints, Shape dstShape)
        {
            SizeF orgPPTSize = PowerPointHelpers.GetSlideSize();
            PointF animatedShape = GeometryHelper.GetShapeCenter(dstShape);

            // The path starts with a fixed prefix. While anim_path still equals that prefix, the
            // point being added is the first one and gets its own format.
            string anim_path = StringTable.GetString2(56878);
            foreach (PointF it in polyPoints)
            {
                if (anim_path == StringTable.GetString2(56878))
                {
                    anim_path += string.Format(System.Globalization.CultureInfo.InvariantCulture, StringTable.GetString2(56886),
                        (it.X - animatedShape.X) / orgPPTSize.Width,
                        (it.Y - animatedShape.Y) / orgPPTSize.Height);
                }
                else
                {
                    // Every later point uses the second format, with the same relative offsets as
                    // the first.
                    anim_path += string.Format(System.Globalization.CultureInfo.InvariantCulture, StringTable.GetString2(56906),
                        (it.X - animatedShape.X) / orgPPTSize.Width,
                        (it.Y - animatedShape.Y) / orgPPTSize.Height);
                }
            }
            // A closing suffix is added at the end. With an empty list the result is just the
            // prefix followed by the suffix.
            anim_path += StringTable.GetString2(56930);
            return anim_path;
        }

        /// <summary>
        /// Moves a trail of fading dots from each shape of the range to the next one.
        /// </summary>
        /// <param name="shpRng">The shape range.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AnimateAlongPaths(ShapeRange shpRng)
        {
            // You need, at least, to have two shapes to form a path
            Shape anchorShape = null;
            // The effects go into the main sequence of the slide that is the range's parent.
            Slide curSlide = shpRng.Parent as Slide;

            // anchorShape holds the previous shape, so n shapes give n-1 trails, each one running
            // from one shape to the next.
            foreach (Shape childShape in shpRng) {
                if (anchorShape != null)
                {
                    // Connector points between the pair are taken with an offset of 0, and
                    // BuildBezierPath uses the first three of them.
                    List<PointF> animPath_vertices = GeometryHelper.GetConnectorPoints(anchorShape, childShape, 0.0f);
                    string anim_path = BuildBezierPath(animPath_vertices, anchorShape);

                    // The dot trail is centred on the anchor, so the path offsets, which are
                    // measured from the anchor's centre, begin where the trail sits.
                    Shape preViewDot = CreateFadingTextbox(anchorShape);
                    Effect preViewAnimation = AnimationHelper.AddShapeEffect(curSlide.TimeLine.MainSequence, preViewDot,
                        MsoAnimateByLevel.msoAnimateLevelNone,
                        MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                    // AfterPrevious makes each trail start once the one before it has finished.
                    preViewAnimation.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
                    AnimationBehavior movingPath = preViewAnimation.Behaviors.Add(MsoAnimType.msoAnimTypeMotion);
                    movingPath.MotionEffect.Path = anim_path;
                    movingPath.Timing.Duration = 1.5f;
                    // Behaviors counts from 1 and Add appends, so index 1 is the behavior the
                    // effect already had. Deleting it leaves the motion behavior.
                    preViewAnimation.Behaviors[1].Delete();

                    // The effect is converted to animate by character, so the dots travel one
                    // after another. CopyEffectWithParameters then applies a 0.1-second gap
                    // between characters and the path class type.
                    curSlide.TimeLine.MainSequence.ConvertToTextUnitEffect(preViewAnimation, MsoAnimTextUnitEffect.msoAnimTextUnitEffectByCharacter);
                    float textDelayTime = 0.1f;
                    var textDeleayDict = new Dictionary<AnimationCopier.AnimationProperty, object>();
                    textDeleayDict.Add(AnimationCopier.AnimationProperty.AnimCharSepDur, textDelayTime);
                    textDeleayDict.Add(AnimationCopier.AnimationProperty.AnimClassType, SyvoMex.EffectTypeClassType.anim_Path);
                    AnimationCopier.GetInstance().CopyEffectWithParameters(preViewDot, preViewAnimation, textDeleayDict);

                    anchorShape = childShape;
                    continue;
                }
                anchorShape = childShape;
            }
        }
        #endregion

        #region Animate it
        /// <summary>
        /// Export the animations of the selected shapes or slides to a file chosen by the user.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExportAnimations()
        {
            // Selected shapes are checked before selected slides. With neither selected, nothing
            // happens.
            if (PowerPointHelpers.HasSelectedShapes(null))
            {
                ShapeRange shpRange = PowerPointHelpers.GetSelectedShapeRange();
                // If no shape in the selection has an effect, a warning is shown and nothing is
                // written.
                if (!PowerPointHelpers.ShapeRangeHasAnyEffect(shpRange))
                {
                    MessageDisplay.Show2(StringTable.GetString2(56936), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                    return;
                }
                else
                {
                    // The title and filter come from the string table. If the user cancels, no
                    // file is written.
                    System.Windows.Forms.SaveFileDialog fileDialog = new System.Windows.Forms.SaveFileDialog();
                    fileDialog.Title = StringTable.GetString2(56968);
                    fileDialog.Filter = StringTable.GetString2(56992);
                    if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        AnimationCopier.GetInstance().CopyShapeRangeAsVideoHtml(shpRange, fileDialog.FileName);
                    }
                }
            }
            else if (PowerPointHelpers.HasSelectedSlides(null))
            {
                SlideRange slideRange = PowerPointHelpers.GetSelectedSlides();
                bool isAnimationFound = false;
                // The scan stops at the first slide whose main sequence holds any effect.
                foreach (Slide curSlide in slideRange)
                {
                    if (curSlide.TimeLine.MainSequence.Count > 0)
                    {
                        isAnimationFound = true;
                        break;
                    }
                }
                if (!isAnimationFound)
                {
                    MessageDisplay.Show2(StringTable.GetString2(57032), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                    return;
                } 
                {
                    // This uses the same dialog title and filter as the shape branch, but writes
                    // the slide range.
                    System.Windows.Forms.SaveFileDialog fileDialog = new System.Windows.Forms.SaveFileDialog();
                    fileDialog.Title = StringTable.GetString2(56968);
                    fileDialog.Filter = StringTable.GetString2(56992);
                    if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        AnimationCopier.GetInstance().CopySlideRangeAsVideoHtml(slideRange, fileDialog.FileName);
                    }
                }
            }
        }
        #endregion

        #region PointToPoint
        /// <summary>
        /// Line the shapes up one after another, centre them on the slide, group them and let the group fly in while a copy flies out.
        /// </summary>
        /// <param name="rng">The shape range.</param>
        /// <param name="bShapeX">If true, the shapes are lined up along the X axis, else along the Y axis.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GroupAndFlyOut(ShapeRange rng, bool bShapeX)
        {
            Shape anchor_shape = null;
            // Each shape is placed right after the shape before it, which may already have moved,
            // and is centred on that shape across the chain's axis.
            foreach (Shape shp in rng)
            {
                if (anchor_shape == null)
                {
                    anchor_shape = shp;
                }
                else
                {
                    if (bShapeX == true)
                    {
                        // Example: an anchor with Left 100, Width 50, Top 200 and Height 40,
                        // followed by a shape 20 high, gives Left 150 and Top 210.
                        shp.Left = anchor_shape.Left + anchor_shape.Width;
                        shp.Top = anchor_shape.Top + anchor_shape.Height / 2 - shp.Height / 2;
                    } else
                    {
                        shp.Top = anchor_shape.Top + anchor_shape.Height;
                        shp.Left = anchor_shape.Left + anchor_shape.Width / 2 - shp.Width / 2;
                    }
                    anchor_shape = shp;
                }
            }

            // The chain is centred on the slide only along its own axis, and the move is skipped
            // when it is already within 1e-05.
            RectangleF curSelectionVector = GeometryHelper.GetShapeRangeBounds(rng, 1, 1);
            SizeF curPptSize = PowerPointHelpers.GetSlideSize();
            if (bShapeX)
            {
                if (!GeometryHelper.FloatApproxEqual(curSelectionVector.Left + curSelectionVector.Width / 2, curPptSize.Width / 2, 1e-05f))
                {
                    // Example: on a slide 960 wide, bounds with Left 100 and Width 300 have their
                    // centre at 250, so every shape moves by +230.
                    float xVector = (curPptSize.Width / 2) - (curSelectionVector.Left + curSelectionVector.Width / 2);
                    foreach (Shape shp in rng)
                    {
                        shp.Left += xVector;
                    }
                }
            }
            else
            {
                if (!GeometryHelper.FloatApproxEqual(curSelectionVector.Top + curSelectionVector.Height / 2, curPptSize.Height / 2, 1e-05f))
                {
                    float yVector = (curPptSize.Height / 2) - (curSelectionVector.Top + curSelectionVector.Height / 2);
                    foreach (Shape shp in rng)
                    {
                        shp.Top += yVector;
                    }
                }
            }

            // The group is made before the copy, so the pasted copy duplicates the whole arranged
            // group.
            Shape newShapeRange = rng.Group();
            Shape fadeout_shape = PowerPointHelper2.PasteShapeCopy(newShapeRange, true, true, true);
            Slide curSlide = PowerPointHelpers.GetOwningSlide(newShapeRange);
            
            // The group flies in and its copy flies out. Both effects are first added on click,
            // then re-timed below.
            Effect fadein_effect = curSlide.TimeLine.MainSequence.AddEffect(
                newShapeRange,
                MsoAnimEffect.msoAnimEffectFly,
                MsoAnimateByLevel.msoAnimateLevelNone,
                MsoAnimTriggerType.msoAnimTriggerOnPageClick);
            Effect fadeout_effect = curSlide.TimeLine.MainSequence.AddEffect(
                fadeout_shape,
                MsoAnimEffect.msoAnimEffectFly,
                MsoAnimateByLevel.msoAnimateLevelNone,
                MsoAnimTriggerType.msoAnimTriggerOnPageClick);
            // Setting Exit makes the copy's fly an exit while the group's fly stays an entrance.
            fadeout_effect.Exit = Microsoft.Office.Core.MsoTriState.msoTrue;
            // With both effects set to start with the previous one, the entry and the exit play at
            // the same time.
            fadein_effect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
            fadeout_effect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;

            // Along X the group comes in from the left while the copy leaves to the right. Along Y
            // it is Top and Bottom.
            if (bShapeX)
            {
                fadein_effect.EffectParameters.Direction = MsoAnimDirection.msoAnimDirectionLeft;
                fadeout_effect.EffectParameters.Direction = MsoAnimDirection.msoAnimDirectionRight;
            }
            else
            {
                fadein_effect.EffectParameters.Direction = MsoAnimDirection.msoAnimDirectionTop;
                fadeout_effect.EffectParameters.Direction = MsoAnimDirection.msoAnimDirectionBottom;
            }
            // Both effects last 3 seconds, so they stay in step.
            fadein_effect.Timing.Duration = fadeout_effect.Timing.Duration = 3.0f;

            float repeatF = -1.0f;
            // The same repeat value of -1 is written to both effects through AnimationCopier.
            AnimationCopier.GetInstance().CopyEffectAnimation(AnimationCopier.AnimationProperty.AnimRepeatCount, newShapeRange, fadein_effect, repeatF);
            AnimationCopier.GetInstance().CopyEffectAnimation(AnimationCopier.AnimationProperty.AnimRepeatCount, fadeout_shape, fadeout_effect, repeatF);
        }
        #endregion

        #region Tiling
        /// <summary>
        /// Add path animations to the shapes of the range on their slide.
        /// </summary>
        /// <param name="shpRng">The shape range.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AlignShapes(ShapeRange shpRng, bool bScalingSmall = false, bool bScalingLarge = false)
        {
            Slide baseSlide = shpRng.Parent as Slide;
            // The range's parent slide and the shape list from ShapeArranger.ListShapes are passed
            // on, together with both scaling flags, to AddPathAnimations.
            this.AddPathAnimations(baseSlide, ShapeArranger.GetInstance().ListShapes(shpRng), bScalingSmall, bScalingLarge);
        }
        #endregion
    }
}
