/*
 * Routes a chosen animation solution to the routine that builds it, and builds a follow animation
 * in which the selected shapes are tied to one guide shape and animated along it. DispatchSolution
 * maps each AnimationSolution value to one handler, mostly with a fixed direction and empty preset
 * arguments. ApplyFollowAnimation reads the current selection and takes the shape that
 * FindLargestShape returns as the guide. It builds a hit region around that guide, collects the
 * shapes whose centers fall inside it as ordered candidates, and attaches every other shape to its
 * nearest candidate. It then hands the list to one of several sequence builders, chosen by
 * direction. The smaller wrappers and AddZoomWithKeyframes call the ShapeAnimator singleton or the
 * slide timeline directly.
 */
namespace PowerPointAnimation2
{
    using AnimationDirection = SlideAnimation.SlideAnimator.AnimationDirection;
    using AnimationSolution = SlideAnimation.SlideAnimator.AnimationSolution;
    using SyvoMex;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;

    internal partial class SlideAnimator
    {
        /// <summary>
        /// The result starts as S_FAILED, so a solution value with no case here returns S_FAILED
        /// and does nothing. Only Solution_Flash uses the direction and option arguments; every
        /// other case passes its own fixed direction. Solution_AutoFollow and Solution_MergePage
        /// ignore the shapes argument and read the selection instead, and Solution_OnPicture passes
        /// no shapes at all.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static HRESULT DispatchSolution(AnimationSolution solution, Microsoft.Office.Interop.PowerPoint.ShapeRange shapes, AnimationDirection direction = AnimationDirection.None, string option = "")
        {
            HRESULT hresult = HRESULT.S_FAILED;
            AnimationSolution selected = solution;
            switch (selected)
            {
                case AnimationSolution.Solution_AutoFollow:
                    // LineFollow matches none of the Step values tested at the end of
                    // ApplyFollowAnimation, so this path always ends in AddWipeSequence with its
                    // last flag false.
                    hresult = PowerPointAnimation2.SlideAnimator.ApplyFollowAnimation(AnimationDirection.LineFollow, "", null);
                    break;

                case AnimationSolution.Solution_ExposureShow:
                    hresult = PowerPointAnimation2.SlideAnimator.ConvergeShapes(AnimationDirection.TriggerOnTime, shapes, "", null);
                    break;

                case AnimationSolution.Solution_Num:
                    hresult = PowerPointAnimation2.SlideAnimator.ProcessTextShapes(AnimationDirection.Direction_Incrase, shapes, "", null);
                    break;

                case AnimationSolution.Solution_StepStrong:
                    hresult = PowerPointAnimation2.SlideAnimator.ApplyChainedAnimation(AnimationDirection.TriggerOntrigger, shapes, "", null, "");
                    break;

                case AnimationSolution.Solution_StepShow:
                    hresult = PowerPointAnimation2.SlideAnimator.ApplyPairwiseAnimation(AnimationDirection.None, shapes, "", null);
                    break;

                case AnimationSolution.Solution_ScaleInOut:
                    hresult = PowerPointAnimation2.SlideAnimator.ApplyOrderedAnimation(AnimationDirection.None, shapes, "", null);
                    break;

                case AnimationSolution.Solution_PK:
                    hresult = PowerPointAnimation2.SlideAnimator.AddPathAnimationForRange(AnimationDirection.MulPairsPK, shapes, "", null);
                    break;

                case AnimationSolution.Solution_Ripple:
                    hresult = PowerPointAnimation2.SlideAnimator.ApplyRippleByPreset(AnimationDirection.WaterRipple, shapes, "", "", null);
                    break;

                case AnimationSolution.Solution_Tail:
                    hresult = PowerPointAnimation2.SlideAnimator.AddLineAnimations(AnimationDirection.NoneLine, shapes, "", null);
                    break;

                case AnimationSolution.Solution_ShowInCenter:
                    hresult = PowerPointAnimation2.SlideAnimator.ApplyShowMode(AnimationDirection.SizeShow, shapes, "");
                    break;

                case AnimationSolution.Solution_MoveCureLine:
                    hresult = PowerPointAnimation2.SlideAnimator.ApplyPathAnimation(AnimationDirection.None, shapes);
                    break;

                case AnimationSolution.Solution_PictureTurn:
                    hresult = PowerPointAnimation2.SlideAnimator.ApplyAnimation(AnimationDirection.Directin_H, shapes, "", "", null);
                    break;

                case AnimationSolution.Solution_PictureMove:
                    hresult = PowerPointAnimation2.SlideAnimator.AddAni_ShapeRangeRandomMoveToLine(AnimationDirection.Directin_H, shapes, "");
                    break;

                case AnimationSolution.Solution_Frame:
                    hresult = PowerPointAnimation2.SlideAnimator.ApplyTextPictureAnimation(AnimationDirection.None, shapes, "", null);
                    break;

                case AnimationSolution.Solution_Fade:
                    hresult = PowerPointAnimation2.SlideAnimator.ApplyStepAnimation(AnimationDirection.StepByStep, shapes);
                    break;

                case AnimationSolution.Solution_Content:
                    hresult = PowerPointAnimation2.SlideAnimator.ApplyPeekAnimation(AnimationDirection.None, shapes);
                    break;

                case AnimationSolution.Solution_StongInCenter:
                    hresult = PowerPointAnimation2.SlideAnimator.AnimateShapesZoom(AnimationDirection.None, shapes);
                    break;

                case AnimationSolution.Solution_HorseLampr:
                    hresult = PowerPointAnimation2.SlideAnimator.AnimateShapesFly(AnimationDirection.None, shapes, "");
                    break;

                case AnimationSolution.Solution_FromToFly:
                    hresult = PowerPointAnimation2.SlideAnimator.AnimateShapeRange(AnimationDirection.PointLineStart, shapes);
                    break;

                case AnimationSolution.Solution_LineFly:
                    hresult = PowerPointAnimation2.SlideAnimator.ApplyDirectionalMotion(AnimationDirection.Direction_In, shapes);
                    break;

                case AnimationSolution.Solution_Shadow:
                    // Solution_Shadow uses the same handler as Solution_FromToFly, but with a
                    // different direction and an extra integer argument.
                    hresult = PowerPointAnimation2.SlideAnimator.AnimateShapeRange(AnimationDirection.SizeShow, shapes, 0x270f);
                    break;

                case AnimationSolution.Solution_Grain:
                    hresult = PowerPointAnimation2.SlideAnimator.BurstShapeRange(AnimationDirection.None, shapes);
                    break;

                case AnimationSolution.Solution_OnPicture:
                    hresult = PowerPointAnimation2.SlideAnimator.ApplySlideAnimation(AnimationDirection.None);
                    break;

                case AnimationSolution.Solution_MergePage:
                    hresult = PowerPointAnimation2.SlideAnimator.MergeSlides(AnimationDirection.None, PowerPointTools2.PowerPointHelpers.GetSelectedSlides());
                    break;

                case AnimationSolution.Solution_MoveToPoint:
                    hresult = PowerPointAnimation2.SlideAnimator.BurstSelectedShapes(AnimationDirection.None, shapes);
                    break;

                case AnimationSolution.Solution_Flash:
                    hresult = PowerPointAnimation2.SlideAnimator.ApplyEffect(direction, shapes, false, option);
                    break;
            }
            return hresult;
        }

        /// <summary>
        /// Passes true as the second argument for any direction other than None; the Alt key state
        /// is read at the moment of the call, so holding Alt changes the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static HRESULT AlignSelectedShapes(AnimationDirection direction, string preset = "", Stream presetStream = null)
        {
            Microsoft.Office.Interop.PowerPoint.ShapeRange shapes = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange();
            return SlideAnimation2.ShapeAnimator.GetInstance().AlignShapeRange(shapes, direction != AnimationDirection.None, PowerPointTools2.PowerPointHelpers.IsAltPressed());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static HRESULT RemoveSelectionAnimation(AnimationDirection direction, string preset = "", Stream presetStream = null)
        {
            Microsoft.Office.Interop.PowerPoint.ShapeRange shapes = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange();
            // The Alt key state is sampled at call time, as in AlignSelectedShapes.
            return SlideAnimation2.ShapeAnimator.GetInstance().ProcessSelectedShapes(shapes, PowerPointTools2.PowerPointHelpers.IsAltPressed());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static HRESULT ApplyZoomAnimation(AnimationDirection direction, string preset = "", Stream presetStream = null)
        {
            Microsoft.Office.Interop.PowerPoint.ShapeRange shapes = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange();
            // Two flags come from the direction. For example, Direction_FromCenter gives (false,
            // true), Direction_Out gives (true, false), and any other direction gives (true,
            // true).
            return SlideAnimation2.ShapeAnimator.GetInstance().AddEffectToShapes(shapes, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectZoom, direction != AnimationDirection.Direction_FromCenter, preset, presetStream, direction != AnimationDirection.Direction_Out);
        }

        /// <summary>
        /// The result is S_FAILED after a warning dialog if there is no guide or no shape lies on
        /// it. Otherwise it is whatever the chosen sequence builder returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static HRESULT ApplyFollowAnimation(AnimationDirection direction, string preset = "", Stream presetStream = null)
        {

            Microsoft.Office.Interop.PowerPoint.ShapeRange shapes = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange();
            Microsoft.Office.Interop.PowerPoint.Shape back;
            bool isLine = true;
            // Fails when FindLargestShape does not return S_OK or returns no shape; the warning
            // asks for at least two selected shapes, and nothing is added to the slide.
            if (SlideAnimation2.ShapeAnimator.GetInstance().FindLargestShape(shapes, out back, out isLine) != SyvoMex.HRESULT.S_OK || back == null)
            {
                Dialogs3.MessageDisplay.Show2("选中的图形至少要有二个，请检查！", null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, "查看步骤", "部分知识点可查看官方视频", -1, false, "查看步骤", false, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
                return SyvoMex.HRESULT.S_FAILED;
            }
            float angle = 0f;
            // The angle returned with the guide's end points chooses the animation direction
            // below.
            KeyValuePair<PointF, PointF> pair = SlideAnimation2.ShapeAnimator.GetInstance().GetEdgePoints(back, isLine, out angle);
            Microsoft.Office.Interop.PowerPoint.MsoAnimDirection dir = Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionLeft;
            // Angle ranges map to directions: [-180,-135) or [135,180] gives Right, [-135,-45)
            // gives Down, [-45,45) gives Left, [45,135) gives Up. For example, 100 gives Up and 10
            // gives Left. An angle outside [-180,180] keeps the initial Left.
            if (angle >= -180f && angle < -135f || angle >= 135f && angle <= 180f)
            {
                dir = Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionRight;
            }
            else if (angle >= -135f && angle < -45f)
            {
                dir = Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionDown;
            }
            else if (angle >= -45f && angle < 45f)
            {
                dir = Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionLeft;
            }
            else if (angle >= 45f && angle < 135f)
            {
                dir = Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionUp;
            }

            // path2 is the hit region; only shapes whose centers fall inside it or on its outline
            // become candidates.
            GraphicsPath path2 = new GraphicsPath();
            // Lines and zero-width shapes have no area to test against, so the region is the
            // polygon of anchor points that GetEdgeAnchorPoints returns around the edge with a
            // margin of 7.
            if (back.Type == Microsoft.Office.Core.MsoShapeType.msoLine || back.Width == 0f)
            {
                List<PointF> backList;
                ShapeArrangement.ShapeArranger.GetInstance().GetEdgeAnchorPoints(back, out backList, 7f);
                path2.AddPolygon(backList.ToArray());
            }
            else
            {
                bool IsFitLine = false;
                // A freeform is traced with its own segments only when ReadShapePathSegments
                // yields exactly one sub-path; curve sections supply four Bezier points and other
                // sections are added as polylines.
                if (back.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform)
                {
                    List<List<ShapeArrangement.ShapeArranger.PathSection>> all;
                    all = new List<List<ShapeArrangement.ShapeArranger.PathSection>>();
                    ShapeArrangement.ShapeArranger.GetInstance().ReadShapePathSegments(back, ref all, true);
                    if (all.Count == 1)
                    {
                        foreach (ShapeArrangement.ShapeArranger.PathSection section in all[0])
                        {
                            if (section.Kind == ShapeArrangement.ShapeArranger.PathSection.SectionKind.Section_Curve)
                            {
                                path2.AddBezier(section.Points[0], section.Points[1], section.Points[2], section.Points[3]);
                            }
                            else
                            {
                                path2.AddLines(section.Points.ToArray());
                            }
                        }
                        IsFitLine = true;
                    }
                }
                // Any shape not traced above falls back to a straight band between the guide's two
                // end points.
                if (!IsFitLine)
                {
                    // The band offsets both ends by 7 at right angles to the guide, so it has the
                    // same width whatever the slope of the guide.
                    float bandDx = pair.Value.X - pair.Key.X;
                    float bandDy = pair.Value.Y - pair.Key.Y;
                    float bandLen = (float)Math.Sqrt(bandDx * bandDx + bandDy * bandDy);
                    // Worked example: a guide from (0,0) to (10,0) gives dx 10, dy 0 and length
                    // 10, so offX is 0 and offY is 7. The corners become (0,-7), (10,-7), (10,7)
                    // and (0,7), a band 14 wide. A zero-length guide uses offsets of 7 on both
                    // axes instead of dividing by zero.
                    float offX = bandLen > 0f ? -bandDy / bandLen * 7f : 7f;
                    float offY = bandLen > 0f ? bandDx / bandLen * 7f : 7f;
                    path2.AddPolygon(new PointF[] { new PointF(pair.Key.X - offX, pair.Key.Y - offY), new PointF(pair.Value.X - offX, pair.Value.Y - offY), new PointF(pair.Value.X + offX, pair.Value.Y + offY), new PointF(pair.Key.X + offX, pair.Key.Y + offY) });
                }
            }
            {
                // Candidates are the shapes that lie on the guide; each later collects the shapes
                // that lie off the guide but are nearest to it.
                List<SlideAnimation2.ShapeAnimator.ShapeCandidate> backDict = new List<SlideAnimation2.ShapeAnimator.ShapeCandidate>();
                {
                    // The 2-point pen widens the outline test so that a center lying just on the
                    // region's edge still counts.
                    Pen pen = new Pen(Color.Black, 2f);

                    foreach (Microsoft.Office.Interop.PowerPoint.Shape sp in shapes)
                    {
                        if (sp != back)
                        {
                            {
                                PointF spCenter = Layout.GeometryHelper.GetShapeCenter(sp);
                                if (path2.IsVisible(spCenter) || path2.IsOutlineVisible(spCenter, pen))
                                {
                                    SlideAnimation2.ShapeAnimator.ShapeCandidate candidate = new SlideAnimation2.ShapeAnimator.ShapeCandidate(sp);

                                    // The candidate's CenterPoint is replaced by the point
                                    // GetReflectedPoint gives for the center against the guide's
                                    // end points. SortKey is its distance from the guide's first
                                    // end point, which orders the candidates along the guide.
                                    candidate.CenterPoint = Layout.GeometryHelper.GetReflectedPoint(pair.Key, pair.Value, spCenter);
                                    candidate.SortKey = (float)Layout.GeometryHelper.GetPointDistance(pair.Key, candidate.CenterPoint);
                                    backDict.Add(candidate);
                                }
                            }
                        }
                    }

                    // When no shape lies in the region, a warning is shown and S_FAILED returned
                    // before any effect is added.
                    if (backDict.Count == 0)
                    {
                        Dialogs3.MessageDisplay.Show2("选中的图形中，没有可以绑定的对象！", null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, "查看步骤", "部分知识点可查看官方视频", -1, false, "查看步骤", false, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
                        return SyvoMex.HRESULT.S_FAILED;
                    }

                    {
                        // Second pass: each shape other than the guide that did not become a
                        // candidate is attached to the candidate nearest to it.
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape sp in shapes)
                        {
                            if (sp != back)
                            {
                                if (backDict.FindIndex(match: (SlideAnimation2.ShapeAnimator.ShapeCandidate i) => { return i.Shape == sp; }) == -1)
                                {
                                    PointF pt = Layout.GeometryHelper.GetShapeCenter(sp);
                                    bool isDown = true;
                                    // For left and right motion, pt is moved to the point
                                    // GetWeightedPoint returns for the guide and a vertical line
                                    // through the shape's center. isDown becomes false when that
                                    // point has a larger Y, which on a slide means it is below the
                                    // center. For up and down motion a horizontal line is used and
                                    // isDown stays true.
                                    if (dir == Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionLeft || dir == Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionRight)
                                    {
                                        PointF lineA = new PointF(pt.X, -9999999f);
                                        PointF lineB = new PointF(pt.X, 9999999f);
                                        lineA = Layout.GeometryHelper.GetWeightedPoint(pair.Key, pair.Value, lineA, lineB);
                                        if (lineA.Y > pt.Y)
                                        {
                                            isDown = false;
                                        }

                                        pt = lineA;
                                    }
                                    else
                                    {
                                        PointF lineA = new PointF(-9999999f, pt.Y);
                                        PointF lineB = new PointF(9999999f, pt.Y);
                                        pt = Layout.GeometryHelper.GetWeightedPoint(pair.Key, pair.Value, lineA, lineB);
                                    }
                                    // Linear scan for the nearest candidate; on equal distances
                                    // the first one in backDict wins. backDict is not empty here,
                                    // so nearest is found unless every distance reaches the
                                    // starting value.
                                    double minDis = 9.9999999999E+10D;
                                    SlideAnimation2.ShapeAnimator.ShapeCandidate nearest = null;
                                    foreach (SlideAnimation2.ShapeAnimator.ShapeCandidate tance in backDict)
                                    {
                                        double temp = Layout.GeometryHelper.GetPointDistance(pt, tance.CenterPoint);
                                        if (temp < minDis)
                                        {
                                            minDis = temp;
                                            nearest = tance;
                                        }
                                    }
                                    if (nearest != null)
                                    {
                                        // VisibleFlags and GroupedShapes are appended together, so
                                        // entry i of one belongs with entry i of the other.
                                        nearest.VisibleFlags.Add(isDown);
                                        nearest.GroupedShapes.Add(sp);
                                    }
                                }
                            }
                        }

                        // fd is the guide's length, which every sequence builder receives.
                        float fd = (float)Layout.GeometryHelper.GetPointDistance(pair.Key, pair.Value);

                        // StepFollow goes to AddAscendDescendSequence, StepPointFollow to
                        // AddWipeSequence with true, and StepConten1Follow and StepConten2Follow
                        // to AddStaggeredAnimation with true and false. Any other direction falls
                        // through to AddWipeSequence with false.
                        if (direction == AnimationDirection.StepFollow)
                        {
                            return PowerPointAnimation2.SlideAnimator.AddAscendDescendSequence(back, fd, backDict, dir, preset, presetStream);
                        }
                        else if (direction == AnimationDirection.StepPointFollow)
                        {
                            return PowerPointAnimation2.SlideAnimator.AddWipeSequence(back, fd, backDict, dir, preset, presetStream, true);
                        }
                        else if (direction == AnimationDirection.StepConten1Follow)
                        {
                            return PowerPointAnimation2.SlideAnimator.AddStaggeredAnimation(back, fd, backDict, dir, preset, presetStream, true);
                        }
                        else if (direction == AnimationDirection.StepConten2Follow)
                        {
                            return PowerPointAnimation2.SlideAnimator.AddStaggeredAnimation(back, fd, backDict, dir, preset, presetStream, false);
                        }
                        return PowerPointAnimation2.SlideAnimator.AddWipeSequence(back, fd, backDict, dir, preset, presetStream, false);
                    }
                }
            }
        }


        /// <summary>
        /// Adds a zoom effect at the end of the slide's main sequence and rewrites the key points
        /// of its second and third behaviors. The code relies on the effect having at least three
        /// behaviors, each with at least two points in behaviors 2 and 3; the COM collections here
        /// are 1-based. In both behaviors the third value falls 4, 2, 1.25, 1 at times 0.5, 0.8,
        /// 0.9 and 1.0. The first two values are swapped between the two behaviors.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Microsoft.Office.Interop.PowerPoint.Effect AddZoomWithKeyframes(Microsoft.Office.Interop.PowerPoint.Slide slide, Microsoft.Office.Interop.PowerPoint.Shape shape)
        {

            Microsoft.Office.Interop.PowerPoint.Effect eft = slide.TimeLine.MainSequence.AddEffect(shape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectZoom, Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);

            // The effect is added as on-click and then switched, so it starts together with the
            // previous effect instead of waiting for a click.
            eft.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;

            Microsoft.Office.Interop.PowerPoint.AnimationPoints points = eft.Behaviors[2].PropertyEffect.Points;
            // The existing second point is reused as the 0.5 key point; the later points are
            // appended after it.
            Microsoft.Office.Interop.PowerPoint.AnimationPoint pot = points[2];
            pot.Time = 0.5f;
            pot.Value = "0.25,1,4";
            // An index of -1 appends the new point at the end, so the points stay in time order
            // 0.5, 0.8, 0.9, 1.0.
            pot = points.Add(-1);
            pot.Time = 0.8f;
            pot.Value = "0.25,1,2";
            pot = points.Add(-1);
            pot.Time = 0.9f;
            pot.Value = "0.25,1,1.25";
            pot = points.Add(-1);
            pot.Time = 1.0f;
            pot.Value = "0.25,1,1";

            // The third behavior gets the same times and third values as the second, with the
            // first two values swapped.
            points = eft.Behaviors[3].PropertyEffect.Points;
            pot = points[2];
            pot.Time = 0.5f;
            pot.Value = "1,0.25,4";
            pot = points.Add(-1);
            pot.Time = 0.8f;
            pot.Value = "1,0.25,2";
            pot = points.Add(-1);
            pot.Time = 0.9f;
            pot.Value = "1,0.25,1.25";
            pot = points.Add(-1);
            pot.Time = 1.0f;
            pot.Value = "1,0.25,1";

            // The returned effect is already in the main sequence, so callers only adjust its
            // timing or order.
            return eft;
        }
    }
}
