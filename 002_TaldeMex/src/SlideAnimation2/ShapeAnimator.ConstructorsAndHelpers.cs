/*
 * Builds and edits custom PowerPoint animation effects and reports animation timing for the
 * selected slides. WriteSlideSummary either writes per-slide timelines onto a new slide or shows
 * slide durations in a message box. ApplyAnimation turns a numeric preset into two keyframes and a
 * duration. AnimateShapes then calls AddAnimatedEffect for each shape, which adds an effect of
 * type 153 and writes the keyframes into the points of its second behavior. UpdateEffect rewrites
 * those points in an existing effect of that type, or falls back to AddAnimatedEffect. A static
 * constructor creates the shared Instance, and small key selectors and data holders make up the
 * rest of the class.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace SlideAnimation2
{
    internal partial class ShapeAnimator
    {
        /// <summary>
        /// Holding Control writes a detailed text report onto a new slide; otherwise only the
        /// per-slide durations are shown in a message box.
        /// </summary>
        public void WriteSlideSummary()
        {
            var slides = PowerPointTools2.PowerPointHelpers.GetSelectedSlides();
            if (PowerPointTools2.PowerPointHelpers.IsControlPressed())
            {
                var presentation1 = PowerPointTools2.PowerPointHelpers.GetActivePresentation();
                // The report slide is appended after the current last slide with a blank layout,
                // and its text box sits at the top-left corner with a 960 by 540 point size.
                var slide = presentation1.Slides.Add(presentation1.Slides.Count + 1,
                                                     PpSlideLayout.ppLayoutBlank);
                var shape = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 0, 0, 960, 540);
                var text = "";
                float sum = 0f;
                foreach (Slide item in slides)
                {
                    // A newline goes before every block except the first, so the report does not
                    // start with a blank line.
                    if (text != "")
                        text = text + '\n';
                    var animations =
                        new List<List<float>>();
                    // GetSlideTimeline fills animations with one list of floats per entry and
                    // returns a time for the slide, which is added to sum even when no entries
                    // were found.
                    var tempSum = AnimationTools2.AnimationHelper.GetSlideTimeline(item, ref animations);
                    if (animations.Count > 0)
                    {
                        text = string.Concat(text, "Slide ", item.Name, " (", tempSum.ToString("0.0"),
                                                       "s): ");
                        text += '\n';
                        foreach (var animation in animations)
                        {
                            var toStr = string.Join(", ", animation);
                            // Each line holds a tab, the 1-based entry number, the count of values
                            // and the values joined by commas; for example, a list {0.5, 1} in
                            // second place gives "2 (2): 0.5, 1".
                            text = string.Concat(text, "\t", (animations.IndexOf(animation) + 1).ToString(), " (",
                                                           animation.Count.ToString(), "): ", toStr, '\n');
                        }
                    }
                    else
                        text = text + "Slide " + item.Name + " not detected.";

                    sum += tempSum;
                }
                // The total is the sum of the returned times over every selected slide, formatted
                // to one decimal.
                shape.TextFrame.TextRange.Text = text + "\nTotal time: " + sum.ToString("0.0");
            }
            else
            {
                var list = new List<float>();
                foreach (Slide slide in slides)
                {
                    var sl = AnimationTools2.AnimationHelper.GetSlideDuration(slide);
                    list.Add(sl);
                }
                // With several slides all durations are joined by commas, and with exactly one
                // only that value is shown to one decimal; an empty list shows no dialog at all.
                if (list.Count > 1)
                {
                    string text = string.Join(", ", list);
                    Dialogs3.MessageDisplay.Show2("Animation list:\n" + text, null,
                                         Resources3.StringTable.GetString2(55902),
                                         Dialogs3.MessageDisplay.MessageButtons.OK, true, true,
                                         Resources3.StringTable.GetString2(55914),
                                         Resources3.StringTable.GetString2(55922), -1, false,
                                         Resources3.StringTable.GetString2(55914), false,
                                         Dialogs3.MessageDisplay.MessageIcon.Information,
                                         "", false);
                }
                else if (list.Count == 1)
                {
                    Dialogs3.MessageDisplay.Show2("Only slide duration: " + list[0].ToString("0.0") + "s.", null,
                                         Resources3.StringTable.GetString2(55902),
                                         Dialogs3.MessageDisplay.MessageButtons.OK, true, true,
                                         Resources3.StringTable.GetString2(55914),
                                         Resources3.StringTable.GetString2(55922), -1, false,
                                         Resources3.StringTable.GetString2(55914), false,
                                         Dialogs3.MessageDisplay.MessageIcon.Information,
                                         "", false);
                }
            }
        }

        /// <summary>
        /// Probes the effect by reading its DisplayName and its shape's name; an exception from
        /// either read yields false instead of propagating.
        /// </summary>
        public static bool IsEffectValid(Microsoft.Office.Interop.PowerPoint.Effect ef)
        {
            try
            {
                var a = ef.DisplayName;
                var b = ef.Shape.Name;
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static string SaveEffectToTemp(Microsoft.Office.Interop.PowerPoint.Effect ef)
        {
            if (IsEffectValid(ef))
            {
                // The file name is DateTime.Now.Ticks with a .png extension, placed in the user's
                // temp folder.
                string str = Path.GetTempPath() + DateTime.Now.Ticks.ToString() + ".png";
                AnimationImport.AnimationXmlReader.GetInstance().ExportEffect(str, ef);
                // An empty string is returned both for an invalid effect and when the export left
                // no file at that path, so callers should test for empty rather than for null.
                if (File.Exists(str))
                    return str;
            }

            return "";
        }

        /// <summary>
        /// Preset 0 moves from ppt_x to ppt_x*slidewidth over 0.5 s and preset 3 does the same over
        /// 5 s. Preset 1 runs that pair in reverse over 5 s. Presets 4 and 2 start at
        /// ppt_x*slidewidth and end one slide width higher or lower in x over 0.5 s. Any other
        /// value opens the settings form instead of animating.
        /// </summary>
        public void ApplyAnimation(int eType)
        {
            List<Shape> shapeList = new List<Shape>();
            if (PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
                shapeList = PowerPointTools2.PowerPointHelpers.CollectSelectedShapes();
            else if (PowerPointTools2.PowerPointHelpers.HasSelectedSlides(null))
            {
                // COM collections are 1-based, so [1] is the first selected slide, and the text
                // box added there becomes the only shape to animate.
                var slide = PowerPointTools2.PowerPointHelpers.GetSelectedSlides()[1];
                var shape = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 100, 240, 760, 120);
                shape.TextFrame2.TextRange.Text = "m";
                shape.TextFrame2.TextRange.ParagraphFormat.Alignment = MsoParagraphAlignment.msoAlignCenter;
                shape.TextFrame2.TextRange.Font.Size = 96;
                shapeList.Add(shape);
            }

            // Nothing happens when neither shapes nor slides are selected. The text box above is
            // created before eType is checked, so it stays on the slide even when the settings
            // form opens.
            if (shapeList.Count > 0)
            {
                var list = new List<KeyValuePair<float, string>>();
                float duration = 0;
                if (eType == 0)
                {
                    // Keys are keyframe times within the effect, 0 for its start and 1 for its
                    // end; the values are formula strings evaluated by PowerPoint.
                    list.Add(new KeyValuePair<float, string>(0, "ppt_x"));
                    list.Add(new KeyValuePair<float, string>(1, "ppt_x*slidewidth"));
                    duration = 0.5f;
                }
                else if (eType == 1)
                {
                    list.Add(new KeyValuePair<float, string>(0, "ppt_x*slidewidth"));
                    list.Add(new KeyValuePair<float, string>(1, "ppt_x"));
                    duration = 5;
                }
                else if (eType == 3)
                {
                    list.Add(new KeyValuePair<float, string>(0, "ppt_x"));
                    list.Add(new KeyValuePair<float, string>(1, "ppt_x*slidewidth"));
                    duration = 5;
                }
                else if (eType == 4)
                {
                    list.Add(new KeyValuePair<float, string>(0, "ppt_x*slidewidth"));
                    list.Add(new KeyValuePair<float, string>(1, "ppt_x+slidewidth"));
                    duration = 0.5f;
                }
                else if (eType == 2)
                {
                    list.Add(new KeyValuePair<float, string>(0, "ppt_x*slidewidth"));
                    list.Add(new KeyValuePair<float, string>(1, "ppt_x-slidewidth"));
                    duration = 0.5f;
                }
                else
                {
                    var nv = AnimationPresets2.AnimationSettingsForm.GetInstance();
                    var point = PowerPointTools2.PowerPointHelpers.GetActiveWindowCenter();
                    // Centers the form by subtracting half its width and height from the window
                    // center; for example, center (800, 450) and a 400x300 form give location
                    // (600, 300).
                    nv.Location = new System.Drawing.Point(point.X - nv.Width / 2, point.Y - nv.Height / 2);
                    nv.RestoreWindow();
                    return;
                }


                // Runs on the shared instance returned by GetInstance, not on this object, and the
                // empty Formula leaves the first point's formula untouched.
                GetInstance().AnimateShapes(shapeList, list, duration, "");
            }
        }

        public void AnimateShapes(List<Shape> shapes, List<KeyValuePair<float, string>> data, float duration, string Formula, bool PreserveMotion = true)
        {
            // The first shape keeps its on-click trigger and each later shape is set to With
            // Previous, so one click starts them together. A shape whose effect could not be added
            // is skipped silently.
            foreach (Shape shape in shapes)
            {
                var ef = AddAnimatedEffect(shape, data, duration, Formula, PreserveMotion);
                if (ef != null && shapes.IndexOf(shape) != 0)
                    ef.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
            }
        }

        public Microsoft.Office.Interop.PowerPoint.Effect AddAnimatedEffect(Shape shape,
                                                                   List<KeyValuePair<float, string>> data,
                                                                   float duration, string Formula,
                                                                   bool PreserveMotion = true)
        {
            // Effects go into the main sequence of the timeline returned for the shape, appended
            // with an on-click trigger.
            Microsoft.Office.Interop.PowerPoint.Sequence seq = PowerPointTools2.PowerPointHelpers.GetShapeTimeLine(shape)
                                                                         .MainSequence;
            try
            {
                // UpdateEffect checks for this same effect type (153) to decide whether an effect
                // can be rewritten in place.
                var ef = seq.AddEffect(shape, (MsoAnimEffect)153, MsoAnimateByLevel.msoAnimateLevelNone,
                                       MsoAnimTriggerType.msoAnimTriggerOnPageClick);

                if (ef != null)
                {
                    // A duration of -1 acts as a sentinel that keeps the duration the new effect
                    // gets by default.
                    if (duration != -1f)
                        ef.Timing.Duration = duration;
                    // Behaviors is 1-based, so this reads the second behavior. If its points
                    // cannot be read, the exception is caught below and null is returned, while
                    // the effect added above stays in the sequence.
                    Microsoft.Office.Interop.PowerPoint.AnimationPoints points =
                        ef.Behaviors[2].PropertyEffect.Points as Microsoft.Office.Interop.PowerPoint.AnimationPoints;
                    // Existing points are overwritten in order and extra entries are appended. For
                    // example, with one existing point and two entries, point 1 gets (0, ppt_x)
                    // and a second point is added. Points beyond data.Count are kept here, unlike
                    // in UpdateEffect.
                    for (int i = 0; i < data.Count; i++)
                    {
                        if (points.Count > i)
                        {
                            points[i + 1].Time = data[i].Key;
                            points[i + 1].Value = data[i].Value;
                        }
                        else
                        {
                            Microsoft.Office.Interop.PowerPoint.AnimationPoint point = points.Add();
                            point.Time = data[i].Key;
                            point.Value = data[i].Value;
                        }

                        // The formula is only ever written to the first point.
                        if (i == 0 && !string.IsNullOrEmpty(Formula))
                            points[i + 1].Formula = Formula;
                    }

                    // Switching off the first behavior is best effort; if it fails, that behavior
                    // stays as it was and the effect is still returned.
                    if (!PreserveMotion)
                    {
                        try
                        {
                            ef.Behaviors[1].Type = MsoAnimType.msoAnimTypeNone;
                        }
                        catch
                        {
                        }
                    }

                    return ef;
                }
            }
            catch (SystemException ex)
            {
            }

            // COM errors derive from SystemException, so they are caught above and end here as
            // null.
            return null;
        }


        public Microsoft.Office.Interop.PowerPoint.Effect UpdateEffect(ref Microsoft.Office.Interop.PowerPoint.Effect ef, List<KeyValuePair<float, string>> data, float duration, string Formula, bool PreserveMotion = true)
        {
            // An effect of another type is not converted. A new effect is added for the same shape
            // and returned, the old effect stays, and ef is not reassigned even though it is
            // passed by ref.
            if (ef.EffectType != (MsoAnimEffect)153)
            {
                var shape = ef.Shape;
                return AddAnimatedEffect(shape, data, duration, Formula, PreserveMotion);
            }
            
            try
            {
                if (ef != null)
                {
                    if (duration != -1f)
                        ef.Timing.Duration = duration;
                    Microsoft.Office.Interop.PowerPoint.AnimationPoints points =
                        ef.Behaviors[2].PropertyEffect.Points as Microsoft.Office.Interop.PowerPoint.AnimationPoints;
                    // Same overwrite-or-append pass as in AddAnimatedEffect.
                    for (int i = 0; i < data.Count; i++)
                    {
                        if (points.Count > i)
                        {
                            points[i + 1].Time = data[i].Key;
                            points[i + 1].Value = data[i].Value;
                        }
                        else
                        {
                            Microsoft.Office.Interop.PowerPoint.AnimationPoint point = points.Add();
                            point.Time = data[i].Key;
                            point.Value = data[i].Value;
                        }

                        if (i == 0 && !string.IsNullOrEmpty(Formula))
                            points[i + 1].Formula = Formula;
                    }


                    try
                    {
                        // Trailing points are deleted from the end until the count matches data;
                        // for example, four points and two entries delete point 4 and then point
                        // 3. A failed delete stops the trimming silently.
                        while (points.Count > data.Count)
                        {
                            points[points.Count].Delete();
                        }
                    }
                    catch
                    {
                    }

                    if (!PreserveMotion)
                    {
                        try
                        {
                            ef.Behaviors[1].Type = MsoAnimType.msoAnimTypeNone;
                        }
                        catch
                        {
                        }
                    }

                    return ef;
                }
            }
            catch (SystemException ex)
            {
            }

            return null;
        }

        public ShapeAnimator()
        {
            // The label starts as an empty string rather than null.
            label = "";
        }

        static ShapeAnimator()
        {
            // Creates the shared Instance once, before the class is first used.
            Instance = new ShapeAnimator();
        }

        private static int EffectIndexOf(Microsoft.Office.Interop.PowerPoint.Effect a)
        {
            // This selector and the other Effect selectors below all return the effect's Index,
            // its position within its sequence.
            return a.Index;
        }

        private static int EffectSortIndex(Microsoft.Office.Interop.PowerPoint.Effect a)
        {
            return a.Index;
        }

        static int EffectPosition(Microsoft.Office.Interop.PowerPoint.Effect a)
        {
            return a.Index;
        }

        static int EffectSequenceIndex(Microsoft.Office.Interop.PowerPoint.Effect a)
        {
            return a.Index;
        }

        static int EffectOrdinal(Microsoft.Office.Interop.PowerPoint.Effect a)
        {
            return a.Index;
        }

        static float GetBoundsLeft(EffectTimingSource a)
        {
            // Reads the Bounds rectangle stored in the holder, not the shape's live position.
            return a.Bounds.Left;
        }

        static float GetBoundsTop(EffectTimingSource a)
        {
            return a.Bounds.Top;
        }

        static float GetMidpointX(ScaleBehaviorSource a)
        {
            // This is the horizontal center of the stored geometry; for example, Left 100 and
            // Width 50 give 125.
            return a.Left + a.Width / 2f;
        }

        static float GetMidpointY(ScaleBehaviorSource a)
        {
            // This is the vertical center of the stored geometry, Top plus half of Height.
            return a.Top + a.Height / 2f;
        }

        static float GetCenterDistance(ScaleBehaviorSource a)
        {
            return a.CenterDistance;
        }

        static float GetCenterOffset(ScaleBehaviorSource a)
        {
            // Returns the stored CenterAngle, the same value as GetCenterOffsetValue.
            return a.CenterAngle;
        }

        static float GetMidpointXValue(ScaleBehaviorSource a)
        {
            // Same computation as GetMidpointX, repeated under a second name.
            return a.Left + a.Width / 2f;
        }

        static float GetMidpointYValue(ScaleBehaviorSource a)
        {
            return a.Top + a.Height / 2f;
        }

        static float GetCenterDistanceValue(ScaleBehaviorSource a)
        {
            return a.CenterDistance;
        }

        static float GetCenterOffsetValue(ScaleBehaviorSource a)
        {
            return a.CenterAngle;
        }

        static int GetSlideNumber(Slide a)
        {
            // SlideIndex is the slide's current position in the presentation.
            return a.SlideIndex;
        }

        static float GetShapeHeight(Microsoft.Office.Interop.PowerPoint.Shape a)
        {
            // These shape selectors read the live shape values, unlike the snapshot holders below.
            return a.Height;
        }

        static float GetShapeLeft(Microsoft.Office.Interop.PowerPoint.Shape a)
        {
            return a.Left;
        }

        static float GetShapeWidth(Microsoft.Office.Interop.PowerPoint.Shape a)
        {
            return a.Width;
        }

        static int EffectSlot(Microsoft.Office.Interop.PowerPoint.Effect a)
        {
            return a.Index;
        }

        static int EffectRank(Microsoft.Office.Interop.PowerPoint.Effect a)
        {
            return a.Index;
        }

        /// <summary>
        /// Sorting a list of candidates orders them by SortKey ascending, and CompareTo places any
        /// candidate after null.
        /// </summary>
        public class ShapeCandidate : IComparable<ShapeCandidate>
        {
            public Shape Shape;

            public List<bool> VisibleFlags;

            public List<Shape> GroupedShapes;

            public float SortKey;

            public PointF CenterPoint;

            public ShapeCandidate(Shape a)
            {
                // Both lists start empty, and SortKey and CenterPoint stay at zero until assigned.
                VisibleFlags = new List<bool>();
                GroupedShapes = new List<Shape>();
                Shape = a;
            }

            public int CompareTo(ShapeCandidate a)
            {
                if (a == null)
                    return 1;
                return SortKey.CompareTo(a.SortKey);
            }
        }

        /// <summary>
        /// Pairs a shape with a rectangle supplied by the caller; Bounds is not refreshed if the
        /// shape later moves.
        /// </summary>
        private class EffectTimingSource
        {
            public Shape Shape;

            public RectangleF Bounds;

            public EffectTimingSource(Shape a, RectangleF b)
            {
                Shape = a;
                Bounds = b;
            }
        }

        private class ScaleBehaviorSource
        {
            public Shape Shape;

            public float Width;

            public float Height;

            public float Left;

            public float Top;

            public float Rotation;

            public float CenterDistance;

            public float CenterAngle;

            /// <summary>
            /// b is the reference point. Width, Height, Left, Top and Rotation are copied once, so
            /// later edits to the shape are not reflected.
            /// </summary>
            public ScaleBehaviorSource(Shape a, PointF b)
            {
                Width = a.Width;
                Height = a.Height;
                Left = a.Left;
                Top = a.Top;
                Rotation = a.Rotation;
                Shape = a;
                // Distance and angle are measured from b to the shape's center; for example, Left
                // 0, Top 0, Width 100 and Height 50 give a center of (50, 25).
                CenterDistance = (float)Layout.GeometryHelper.GetPointDistance(b, new PointF(Left + Width / 2f, Top + Height / 2f));
                CenterAngle = (float)Layout.GeometryHelper.GetAngleDegrees(b, new PointF(Left + Width / 2f, Top + Height / 2f));
            }
        }

        /// <summary>
        /// Holds one path segment's segment type, editing type and points, with Points starting
        /// empty.
        /// </summary>
        public class PathSegment
        {
            public MsoSegmentType SegmentType;

            public MsoEditingType EditingType;

            public List<PointF> Points;

            public PathSegment()
            {
                Points = new List<PointF>();
            }
        }

        public partial class AnimatedShape
        {
            public Shape Shape;

            public int ItemIndex;

            /// <summary>
            /// The start and end coordinates and Duration are plain fields, stored as given with no
            /// validation.
            /// </summary>
            public float StartX;

            public float StartY;

            public float EndX;

            public float EndY;

            public float Duration;
        }
    }
}
