/*
 * Builds PowerPoint animations that bring a set of shapes onto a slide, or take them off, one at a
 * time while the visible group stays centred on one point, and routes the flash-style directions
 * to their builders. ApplyAnimation walks the shapes in list order and adds or imports one effect
 * per shape on a single main sequence. At each step it calls AddPathLeftEffect to move the shapes
 * already shown so that the current group's centre lands on the target point. Positions written
 * into behaviors are fractions of slide width and height. ApplyFlashEffectToSlide either hands the
 * whole list to PlatformAnimation or calls BuildEffect once per shape, depending on direction.
 */
namespace SlideAnimation2
{
    internal partial class ShapeAnimator
    {
        /// <summary>
        /// Returns S_FAILED as soon as an imported effect comes back null, and effects already
        /// added stay in the sequence; otherwise it returns S_OK. The list must not be empty,
        /// because shapes[0] is read before any check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SyvoMex.HRESULT ApplyAnimation(System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> shapes, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect effectType = Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectZoom, System.Boolean centerOnShapes = true, System.String effectFile = "", System.IO.Stream effectStream = null, System.Boolean isEntrance = true)
        {
            // Every effect, including those for the other shapes, goes into the main sequence of
            // the first shape's timeline.
            Microsoft.Office.Interop.PowerPoint.Sequence sequence = PowerPointTools2.PowerPointHelpers.GetShapeTimeLine(shapes[0]).MainSequence;
            System.Drawing.SizeF slideSize = PowerPointTools2.PowerPointHelpers.GetSlideSize();
            System.Drawing.RectangleF allBounds = Layout.GeometryHelper.GetBoundsExcluding(shapes, 1f, 1f, null);
            // With centerOnShapes the target is the centre of the bounds of all the shapes; for
            // example, bounds with Left 100 and Width 400 give X 300. Otherwise the target is the
            // slide centre.
            System.Drawing.PointF targetCenter = centerOnShapes
                ?
                new System.Drawing.PointF(allBounds.Left + allBounds.Width / 2, allBounds.Top + allBounds.Height / 2)
                :
                new System.Drawing.PointF(slideSize.Width / 2, slideSize.Height / 2);
            // Holds the shapes currently visible in the sequence. For an entrance it starts empty
            // and gains each shape after its step; for an exit it starts full and loses each shape
            // before its bounds are measured.
            System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> placedShapes = new System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape>();
            if (!isEntrance)
            {
                placedShapes.AddRange(shapes.ToArray());
            }
            System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Effect> effects = new System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Effect>();
            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
            {
                Microsoft.Office.Interop.PowerPoint.Effect effect = null;
                // A stream takes priority over a file, and either one over the built-in effect.
                // Imported effects keep their own duration and exit setting, because only the
                // built-in branch sets them.
                if (effectStream != null)
                {
                    effect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInStream(effectStream, new System.Collections.Generic.KeyValuePair<SlideAnimation.SlideAnimator.AnimationGroup, System.Int32>(SlideAnimation.SlideAnimator.AnimationGroup.Sp_ScaleSource, 0), 1, shape, null);
                }
                else if (effectFile != "" && System.IO.File.Exists(effectFile))
                {
                    effect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInFile(effectFile, new System.Collections.Generic.KeyValuePair<SlideAnimation.SlideAnimator.AnimationGroup, System.Int32>(SlideAnimation.SlideAnimator.AnimationGroup.Sp_ScaleSource, 0), 1, shape, null);
                }
                else
                {
                    effect = sequence.AddEffect(shape, effectType);
                    if (!isEntrance)
                    {
                        effect.Exit = Microsoft.Office.Core.MsoTriState.msoTrue;
                    }
                    effect.Timing.Duration = 0.5f;
                }

                // The early return leaves the sequence half built.
                if (effect == null)
                {
                    return SyvoMex.HRESULT.S_FAILED;
                }

                effects.Add(effect);

                // Only the first entrance effect starts with the previous item. Every other effect
                // waits for a click, so each shape becomes its own click step.
                effect.Timing.TriggerType = isEntrance && effects.Count == 1 ? Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious : Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick;
                if (!isEntrance)
                {
                    // Removing the shape first means the group for an exit step is the set of
                    // shapes that remain after this one leaves.
                    placedShapes.Remove(shape);
                }

                System.Drawing.PointF shapeCenter = Layout.GeometryHelper.GetShapeCenter(shape);
                System.Drawing.RectangleF groupBounds = System.Drawing.RectangleF.Empty;
                // With nothing else placed (the first entrance shape or the last exit shape), the
                // group is the shape alone. groupCenter then equals shapeCenter and the offset is
                // zero.
                if (placedShapes.Count == 0)
                {
                    groupBounds = Layout.GeometryHelper.GetShapeBounds(shape, 1f, 1f);
                }
                else
                {
                    // For an entrance the group is the current shape plus every shape shown before
                    // it.
                    System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> boundsShapes = new System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape>();
                    if (isEntrance)
                    {
                        boundsShapes.Add(shape);
                    }

                    boundsShapes.AddRange(placedShapes);

                    groupBounds = Layout.GeometryHelper.GetBoundsExcluding(boundsShapes, 1f, 1f, null);
                }

                System.Drawing.PointF groupCenter = new System.Drawing.PointF(groupBounds.Left + groupBounds.Width / 2, groupBounds.Top + groupBounds.Height / 2);
                // The offset is the shape's displacement from the group centre, and adding it to
                // targetCenter gives its position once the group centre sits on the target. For
                // example, centre (500,200) and group centre (400,250) give an offset of
                // (100,-50); with target (480,270) the result is (580,220).
                System.Drawing.PointF offset = shapeCenter - new System.Drawing.SizeF(groupCenter.X, groupCenter.Y);

                Microsoft.Office.Interop.PowerPoint.AnimationBehavior behavior = null;
                // This value is taken from the effect so that the moves of the other shapes in
                // this step run for the same time.
                float duration = effect.Timing.Duration;
                if (isEntrance)
                {
                    Microsoft.Office.Interop.PowerPoint.AnimationBehavior xBehavior = null;
                    Microsoft.Office.Interop.PowerPoint.AnimationBehavior yBehavior = null;
                    // If several property behaviors animate X or Y, the scan keeps the last one
                    // found.
                    foreach (Microsoft.Office.Interop.PowerPoint.AnimationBehavior candidate in effect.Behaviors)
                    {
                        if (candidate.Type == Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty && candidate.PropertyEffect.Property == Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimX)
                        {
                            xBehavior = candidate;
                        }
                        else if (candidate.Type == Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty && candidate.PropertyEffect.Property == Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimY)
                        {
                            yBehavior = candidate;
                        }
                    }

                    // An existing X behavior is reused; otherwise a new property behavior is
                    // appended.
                    behavior = xBehavior ?? effect.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty);
                    behavior.PropertyEffect.Property = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimX;
                    if (xBehavior == null)
                    {
                        // Start and end are the same value, so the shape appears at that x without
                        // travelling. For example, 580 on a 960-wide slide gives about 0.604.
                        SetStartAndEndPoints(behavior, ((offset.X + targetCenter.X) / slideSize.Width).ToString(), ((offset.X + targetCenter.X) / slideSize.Width).ToString());
                    }
                    else
                    {
                        // Keyframes with formulas are not overwritten; a flag records whether any
                        // point carries one.
                        System.Boolean xHasFormula = false;
                        if (xBehavior.PropertyEffect.Points.Count > 0)
                        {
                            foreach (Microsoft.Office.Interop.PowerPoint.AnimationPoint point in xBehavior.PropertyEffect.Points)
                            {
                                if (!System.String.IsNullOrEmpty(point.Formula))
                                {
                                    xHasFormula = true;
                                    break;
                                }
                            }
                        }

                        if (!xHasFormula)
                        {
                            // Points is 1-based, so Points[Count] is the last keyframe.
                            // Overwriting its value makes the existing motion end at the new x.
                            xBehavior.PropertyEffect.Points[xBehavior.PropertyEffect.Points.Count].Value = ((offset.X + targetCenter.X) / slideSize.Width).ToString(System.Globalization.CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            // When formulas are present, another X behavior is added instead. The
                            // call passes 0.01 and the time the existing behavior ends, which is
                            // its duration plus its trigger delay.
                            AddPropertyBehavior(effect.Behaviors, Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimX, Resources3.StringTable.GetString2(56346), ((offset.X + targetCenter.X) / slideSize.Width).ToString(), 0.01f, xBehavior.Timing.Duration + xBehavior.Timing.TriggerDelayTime);
                        }
                    }

                    // Y is handled the same way as X, using slide height and its own formula
                    // string.
                    behavior = yBehavior ?? effect.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty);
                    behavior.PropertyEffect.Property = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimY;
                    if (yBehavior == null)
                    {
                        SetStartAndEndPoints(behavior, ((offset.Y + targetCenter.Y) / slideSize.Height).ToString(), ((offset.Y + targetCenter.Y) / slideSize.Height).ToString());
                    }
                    else
                    {
                        System.Boolean yHasFormula = false;
                        if (yBehavior.PropertyEffect.Points.Count > 0)
                        {
                            foreach (Microsoft.Office.Interop.PowerPoint.AnimationPoint point in yBehavior.PropertyEffect.Points)
                            {
                                if (!System.String.IsNullOrEmpty(point.Formula))
                                {
                                    yHasFormula = true;
                                    break;
                                }
                            }
                        }

                        if (!yHasFormula)
                        {
                            yBehavior.PropertyEffect.Points[yBehavior.PropertyEffect.Points.Count].Value = ((offset.Y + targetCenter.Y) / slideSize.Height).ToString(System.Globalization.CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            AddPropertyBehavior(effect.Behaviors, Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimY, Resources3.StringTable.GetString2(56404), ((offset.Y + targetCenter.Y) / slideSize.Height).ToString(), 0.01f, yBehavior.Timing.Duration + yBehavior.Timing.TriggerDelayTime);
                        }
                    }
                }

                // Each placed shape is moved with groupCenter as the origin, so it keeps its place
                // relative to the group while the group's centre goes to the target. In an exit
                // step the remaining shapes recentre after one leaves.
                if (placedShapes.Count > 0)
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape otherShape in placedShapes)
                    {
                        AddPathLeftEffect(otherShape, sequence, duration, groupCenter, targetCenter);
                    }
                }

                // The shape is added only after this step's moves, so it is never the subject of a
                // path effect in its own step.
                if (isEntrance)
                {
                    placedShapes.Add(shape);
                }
            }

            // A closing click step is added to the last shape, lasting 0.25 seconds. Origin and
            // target are equal here, so each value reduces to that shape's own centre divided by
            // the slide size.
            if (isEntrance && shapes.Count > 1)
            {
                Microsoft.Office.Interop.PowerPoint.Effect finalEffect = AddPathLeftEffect(shapes[shapes.Count - 1], sequence, 0.25f, targetCenter, targetCenter);
                finalEffect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick;
            }

            return SyvoMex.HRESULT.S_OK;
        }

        /// <summary>
        /// Appends a PathLeft effect that starts with the previous item. It adds X and Y behaviors
        /// set to (centre − origin + target) divided by slide size, plus width and height behaviors
        /// whose strings come from the string table. The effect is returned so that the caller can
        /// change its trigger.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Microsoft.Office.Interop.PowerPoint.Effect AddPathLeftEffect(Microsoft.Office.Interop.PowerPoint.Shape shape, Microsoft.Office.Interop.PowerPoint.Sequence sequence, System.Single duration, System.Drawing.PointF origin, System.Drawing.PointF target)
        {
            System.Drawing.PointF offset = Layout.GeometryHelper.GetShapeCenter(shape) - new System.Drawing.SizeF(origin.X, origin.Y);
            System.Drawing.SizeF slideSize = PowerPointTools2.PowerPointHelpers.GetSlideSize();
            Microsoft.Office.Interop.PowerPoint.Effect effect = sequence.AddEffect(shape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathLeft);
            effect.Timing.Duration = duration;
            effect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
            // Both timing arguments are passed as -1, unlike the 0.01 and end-time values used in
            // ApplyAnimation.
            AddPropertyBehavior(effect.Behaviors, Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimX, Resources3.StringTable.GetString2(56346), ((offset.X + target.X) / slideSize.Width).ToString(), -1f, -1f);
            AddPropertyBehavior(effect.Behaviors, Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimY, Resources3.StringTable.GetString2(56404), ((offset.Y + target.Y) / slideSize.Height).ToString(), -1f, -1f);
            AddPropertyBehavior(effect.Behaviors, Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimWidth, Resources3.StringTable.GetString2(57152), Resources3.StringTable.GetString2(56170), -1f, -1f);
            AddPropertyBehavior(effect.Behaviors, Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimHeight, Resources3.StringTable.GetString2(57184), Resources3.StringTable.GetString2(56258), -1f, -1f);
            try
            {
                // Behaviors is 1-based, so this deletes the first behavior, which sits ahead of
                // the four appended above. Any error is swallowed, so a failed delete still
                // returns the effect.
                effect.Behaviors[1].Delete();
            }
            catch
            {
            }

            return effect;
        }

        /// <summary>
        /// Gets the slide from the range's parent; the as cast yields null when the parent is not a
        /// Slide. The shapes are listed through ShapeArranger and passed on with no delay.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ApplyFlashEffect(Microsoft.Office.Interop.PowerPoint.ShapeRange range, SlideAnimation.SlideAnimator.AnimationDirection direction, System.Boolean option = false, System.String effectFile = "")
        {
            Microsoft.Office.Interop.PowerPoint.Slide slide = range.Parent as Microsoft.Office.Interop.PowerPoint.Slide;
            ApplyFlashEffectToSlide(slide, ShapeArrangement.ShapeArranger.GetInstance().ListShapes(range), direction, 0f, option, effectFile);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ApplyFlashEffectToSlide(Microsoft.Office.Interop.PowerPoint.Slide slide, System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> shapes, SlideAnimation.SlideAnimator.AnimationDirection direction, System.Single delay = 0f, System.Boolean option = false, System.String effectFile = "")
        {
            // Eight flash directions send the whole list to PlatformAnimation in one call, and
            // delay and option are not passed along.
            if (direction == SlideAnimation.SlideAnimator.AnimationDirection.FlashPathRand || direction == SlideAnimation.SlideAnimator.AnimationDirection.FlashPathHRand || direction == SlideAnimation.SlideAnimator.AnimationDirection.FlashPathVRand || direction == SlideAnimation.SlideAnimator.AnimationDirection.FlashMoveOut || direction == SlideAnimation.SlideAnimator.AnimationDirection.FlashMoveIn || direction == SlideAnimation.SlideAnimator.AnimationDirection.FlashMoved || direction == SlideAnimation.SlideAnimator.AnimationDirection.FlashPicApear || direction == SlideAnimation.SlideAnimator.AnimationDirection.FlashCharScaleFade)
            {
                PlatformAnimation(slide, shapes, direction, effectFile);
            }
            else
            {
                // Every other direction builds one effect per shape in list order, each with the
                // same delay, option and file.
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
                {
                    BuildEffect(slide, shape, direction, delay, option, effectFile);
                }
            }
        }
    }
}
