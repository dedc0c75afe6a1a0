/*
 * Aligns motion-path animations on a slide with each other and merges several paths into one new
 * effect. The Collect methods read the effects of the single selected slide and wrap each motion
 * behavior in a MotionPathEditor. The Align methods take such a list, convert each editor's start,
 * end or center point into slide coordinates with ToSlidePoint, and shift paths with
 * OffsetElements or with the start and end point movers. Path points are fractions of slide width
 * and height, measured from the owning shape's center, so offsets computed in points are divided
 * by the slide size before they are applied. CombinePathsIntoEffect gathers path strings, folds
 * them with JoinPaths and JoinTwoPaths, and writes the result into a new effect. GetInstance hands
 * out one shared instance.
 */
using SyvoMex;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System.IO;
using System.Windows.Forms;
using PowerPointTools2;
using ShapeArrangement;
using Resources3;
using Dialogs3;
using SlideHighlighter;
using MotionPathEditing;
using App.Animation.Shared;
using SlideAnimation;
using Animation2;
using PowerPointClipboard;

namespace SlideAnimationAlignment
{
    partial class EffectAligner
    {
        /// <summary>
        /// Effect type passed to AddEffect in CombinePathsIntoEffect when
        /// AnimationStore.CurrentAnimation.appVersion is 2 or lower; otherwise msoAnimEffectCustom
        /// is used.
        /// </summary>
        private const MsoAnimEffect LegacyPathEffect = (MsoAnimEffect)136;
        /// <summary>
        /// Single shared instance, created when the class is first used. The private constructor
        /// leaves GetInstance as the only way to reach it.
        /// </summary>
        private static EffectAligner instance = new EffectAligner();
        private EffectAligner()
        {
        }
        public static EffectAligner GetInstance()
        {
            return instance;
        }
        /// <summary>
        /// Appends one MotionPathEditor for each motion behavior on the one selected slide, across
        /// the main sequence and every interactive sequence, and tags each effect's shape name
        /// along the way. Editors are added to the caller's list rather than to a new one, so
        /// earlier contents stay. Returns S_FAILED when there is no active window, when zero or
        /// several slides are selected, or when the slide has no effects. Any exception is
        /// swallowed, and S_OK is returned with whatever was appended before it.
        /// </summary>
        public HRESULT CollectAllMotionBehaviors(ref List<MotionPathEditor> editors)
        {
            try
            {
                DocumentWindow w = PowerPointHelpers.GetActiveDocumentWindow();
                if (w == null)
                {
                    return HRESULT.S_FAILED;
                }
                if (w.Selection.SlideRange.Count != 1)
                {
                    return HRESULT.S_FAILED;
                }
                Slide slide = w.Selection.SlideRange[1];
                // Main-sequence effects come first and interactive-sequence effects follow in
                // sequence order, so the order of the editors matches this listing.
                List<Microsoft.Office.Interop.PowerPoint.Effect> effects = slide.TimeLine.MainSequence.Cast<Microsoft.Office.Interop.PowerPoint.Effect>().ToList<Microsoft.Office.Interop.PowerPoint.Effect>();
                effects.AddRange(slide.TimeLine.InteractiveSequences.Cast<Sequence>().SelectMany<Sequence, Microsoft.Office.Interop.PowerPoint.Effect, Microsoft.Office.Interop.PowerPoint.Effect>((Sequence s) => s.Cast<Microsoft.Office.Interop.PowerPoint.Effect>(), (Sequence s, Microsoft.Office.Interop.PowerPoint.Effect e) => e));
                if (effects.Count <= 0)
                {
                    return HRESULT.S_FAILED;
                }
                for (int i = 0; i < effects.Count; i++)
                {
                    Microsoft.Office.Interop.PowerPoint.Effect effect = effects[i];
                    // Only behaviors of type motion become editors. An effect with several motion
                    // behaviors yields several editors that share the same effect.
                    List<AnimationBehavior> motions = effect.Behaviors.Cast<AnimationBehavior>().Where((AnimationBehavior a) => a.Type == MsoAnimType.msoAnimTypeMotion).ToList<AnimationBehavior>();
                    if (motions.Count > 0)
                    {
                        editors.AddRange(motions.Select<AnimationBehavior, MotionPathEditor>((AnimationBehavior behavior) => new MotionPathEditor(effect, behavior)));
                    }
                    // Runs for every effect, including effects without motion behaviors, so shapes
                    // animated only by non-motion effects are tagged too.
                    ShapeArranger.TagShapeName(effect.Shape, -1, StringTable.GetString2(60354));
                }
            }
            catch
            {
            }
            return HRESULT.S_OK;
        }
        /// <summary>
        /// Works like CollectAllMotionBehaviors, but keeps only effects whose shape is in the given
        /// list, and it does not tag shapes. The effects come from
        /// PowerPointHelpers.GetSlideEffects. The same failure codes apply, and exceptions are
        /// likewise swallowed with S_OK returned.
        /// </summary>
        public HRESULT CollectMotionBehaviors(List<Microsoft.Office.Interop.PowerPoint.Shape> shapes, ref List<MotionPathEditor> editors)
        {
            try
            {
                DocumentWindow documentWindow = PowerPointHelpers.GetActiveDocumentWindow();
                if (documentWindow == null)
                {
                    return HRESULT.S_FAILED;
                }
                if (documentWindow.Selection.SlideRange.Count != 1)
                {
                    return HRESULT.S_FAILED;
                }
                Slide slide = documentWindow.Selection.SlideRange[1];
                List<Microsoft.Office.Interop.PowerPoint.Effect> slideEffects = PowerPointHelpers.GetSlideEffects(slide);
                if (slideEffects.Count <= 0)
                {
                    return HRESULT.S_FAILED;
                }
                using (List<Microsoft.Office.Interop.PowerPoint.Effect>.Enumerator enumerator = slideEffects.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        Microsoft.Office.Interop.PowerPoint.Effect effect = enumerator.Current;
                        // A shape animated by several effects contributes editors from each of
                        // those effects.
                        if (ShapeArranger.GetInstance().ListContainsShape(shapes, effect.Shape, false))
                        {
                            List<AnimationBehavior> motionBehaviors = effect.Behaviors.Cast<AnimationBehavior>().Where((AnimationBehavior a) => a.Type == MsoAnimType.msoAnimTypeMotion).ToList<AnimationBehavior>();
                            if (motionBehaviors.Count > 0)
                            {
                                editors.AddRange(motionBehaviors.Select<AnimationBehavior, MotionPathEditor>((AnimationBehavior behavior) => new MotionPathEditor(effect, behavior)));
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            return HRESULT.S_OK;
        }
        /// <summary>
        /// Picks one editor as the anchor according to mode and moves every other editor's path so
        /// its chosen point lines up with the anchor's point on one or both axes. source selects
        /// the point: PointSource.左右 uses start points, PointSource.不设定 uses path-bounds centers,
        /// and any other value uses end points. A mode not handled in the switches leaves the
        /// anchor at index 0 and moves nothing. An empty list throws at the anchor lookup, since
        /// nothing here catches the exception.
        /// </summary>
        public HRESULT AlignShapesByMode(List<MotionPathEditor> editors, AlignmentMode mode, PointSource source)
        {
            int anchorIndex = 0;
            List<GraphicsPath> paths = new List<GraphicsPath>();
            List<PointF> centers = new List<PointF>();
            List<PointF> startPoints = new List<PointF>();
            List<PointF> endPoints = new List<PointF>();
            List<Microsoft.Office.Interop.PowerPoint.Shape> shapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            for (int i = 0; i < editors.Count; i++)
            {
                GraphicsPath path = null;
                // Paths are built only to measure their bounds. The center of those bounds is used
                // in the same units as start and end points, because all three are later fed to
                // ToSlidePoint.
                editors[i].BuildGraphicsPath(ref path, false);
                paths.Add(path);
                RectangleF bounds = path.GetBounds();
                centers.Add(new PointF(bounds.Left + (bounds.Width / 2f), bounds.Y + (bounds.Height / 2f)));
                startPoints.Add(editors[i].GetStartPoint());
                endPoints.Add(editors[i].GetEndPoint());
                // The lists stay index-aligned with editors, so index i in any of them refers to
                // editors[i].
                shapes.Add(editors[i].GetEffect().Shape);
            }
            List<PointF> points = null;
            switch (source)
            {
                case PointSource.左右:
                    points = startPoints;
                    break;
                case PointSource.不设定:
                    points = centers;
                    break;
                default:
                    points = endPoints;
                    break;
            }
            // The anchor is the extreme editor in slide coordinates; for example, ExtremeKind.最左边
            // picks the smallest X. AlignmentMode.左对齐 and 右对齐 both take the leftmost point, and
            // 垂直居中 takes the topmost point, the same as 顶端.
            switch (mode)
            {
                case AlignmentMode.最左端:
                    anchorIndex = FindExtremeIndex(shapes, points, ExtremeKind.最左边);
                    break;
                case AlignmentMode.最右端:
                    anchorIndex = FindExtremeIndex(shapes, points, ExtremeKind.最右边);
                    break;
                case AlignmentMode.顶端:
                    anchorIndex = FindExtremeIndex(shapes, points, ExtremeKind.最上边);
                    break;
                case AlignmentMode.底端:
                    anchorIndex = FindExtremeIndex(shapes, points, ExtremeKind.最下边);
                    break;
                case AlignmentMode.左对齐:
                    anchorIndex = FindExtremeIndex(shapes, points, ExtremeKind.最左边);
                    break;
                case AlignmentMode.垂直居中:
                    anchorIndex = FindExtremeIndex(shapes, points, ExtremeKind.最上边);
                    break;
                case AlignmentMode.右对齐:
                    anchorIndex = FindExtremeIndex(shapes, points, ExtremeKind.最左边);
                    break;
            }
            MotionPathEditor anchor = editors[anchorIndex];
            PointF anchorCenter = centers[anchorIndex];
            PointF anchorStart = startPoints[anchorIndex];
            PointF anchorEnd = endPoints[anchorIndex];
            for (int i = 0; i < editors.Count; i++)
            {
                if (i == anchorIndex)
                {
                    continue;
                }
                // Repeats the point choice of the first switch, so the anchor and the target are
                // always compared by the same kind of point.
                PointF anchorPoint = ((source != PointSource.左右) ? ((source != PointSource.不设定) ? anchorEnd : anchorCenter) : anchorStart);
                PointF targetPoint = ((source != PointSource.左右) ? ((source != PointSource.不设定) ? endPoints[i] : centers[i]) : startPoints[i]);
                // The direction decides which axes NudgeToAnchor moves: 左对齐 and 右对齐 shift X only,
                // 居中 shifts both X and Y, and 上对齐 and 下对齐 shift Y only. For example, 最左端 gives
                // every target point the anchor's X, while 右对齐 moves targets onto the anchor point
                // on both axes.
                switch (mode)
                {
                    case AlignmentMode.最左端:
                        NudgeToAnchor(NudgeDirection.左对齐, anchor, anchorPoint, editors[i], targetPoint);
                        break;
                    case AlignmentMode.最右端:
                        NudgeToAnchor(NudgeDirection.右对齐, anchor, anchorPoint, editors[i], targetPoint);
                        break;
                    case AlignmentMode.顶端:
                        NudgeToAnchor(NudgeDirection.下对齐, anchor, anchorPoint, editors[i], targetPoint);
                        break;
                    case AlignmentMode.底端:
                        NudgeToAnchor(NudgeDirection.上对齐, anchor, anchorPoint, editors[i], targetPoint);
                        break;
                    case AlignmentMode.左对齐:
                        NudgeToAnchor(NudgeDirection.左对齐, anchor, anchorPoint, editors[i], targetPoint);
                        break;
                    case AlignmentMode.垂直居中:
                        NudgeToAnchor(NudgeDirection.下对齐, anchor, anchorPoint, editors[i], targetPoint);
                        break;
                    case AlignmentMode.右对齐:
                        NudgeToAnchor(NudgeDirection.居中, anchor, anchorPoint, editors[i], targetPoint);
                        break;
                }
            }
            return HRESULT.S_OK;
        }
        /// <summary>
        /// Chains the paths end to start: each editor after the first is shifted so its start point
        /// lands on the previous editor's end point in slide coordinates. Both points are converted
        /// with their own shapes, so paths on different shapes still meet on the slide. The gap in
        /// points is divided by slide width and height to give relative values. For example, on a
        /// 960 by 540 slide, a gap of (100, 50) points becomes (0.104, 0.093).
        /// </summary>
        public HRESULT AlignPositionsFromFirst(List<MotionPathEditor> editors, Microsoft.Office.Interop.PowerPoint.Shape reference = null)
        {
            bool started = false;
            PointF previousPoint = PointF.Empty;
            Microsoft.Office.Interop.PowerPoint.Shape previousShape = null;
            foreach (MotionPathEditor editor in editors)
            {
                if (!started)
                {
                    started = true;
                    previousPoint = editor.GetEndPoint();
                    previousShape = editor.GetEffect().Shape;
                    continue;
                }
                PointF currentPoint = editor.GetStartPoint();
                Microsoft.Office.Interop.PowerPoint.Shape currentShape = editor.GetEffect().Shape;
                // If either shape is null, this editor is left where it is, but the chain still
                // advances to it below.
                if (previousShape != null && currentShape != null)
                {
                    PointF previousAbsolute = ToSlidePoint(previousShape, previousPoint);
                    PointF currentAbsolute = ToSlidePoint(currentShape, currentPoint);
                    // Only exact equality skips the offset call; any difference, however small,
                    // moves the path.
                    if (previousAbsolute.X != currentAbsolute.X || previousAbsolute.Y != currentAbsolute.Y)
                    {
                        PageSetup pageSetup = PowerPointHelpers.GetActivePresentation().PageSetup;
                        float slideHeight = pageSetup.SlideHeight;
                        float slideWidth = pageSetup.SlideWidth;
                        float offsetX = (previousAbsolute.X - currentAbsolute.X) / slideWidth;
                        float offsetY = (previousAbsolute.Y - currentAbsolute.Y) / slideHeight;
                        editor.OffsetElements(offsetX, offsetY, true);
                    }
                }
                // Read after the shift, so the next editor chains onto this path's end point as
                // the editor reports it after the move.
                previousPoint = editor.GetEndPoint();
                previousShape = currentShape;
            }
            return HRESULT.S_OK;
        }
        /// <summary>
        /// Moves every editor after the first so its start point coincides with the first editor's
        /// start point in slide coordinates. previousPoint and previousShape are set only once,
        /// from the first editor. Each later path is therefore measured against that one anchor
        /// rather than against its neighbour.
        /// </summary>
        public HRESULT AlignPositionsByLeft(List<MotionPathEditor> editors, Microsoft.Office.Interop.PowerPoint.Shape reference = null)
        {
            bool started = false;
            PointF previousPoint = PointF.Empty;
            Microsoft.Office.Interop.PowerPoint.Shape previousShape = null;
            foreach (MotionPathEditor editor in editors)
            {
                if (!started)
                {
                    started = true;
                    previousPoint = editor.GetStartPoint();
                    previousShape = editor.GetEffect().Shape;
                    continue;
                }
                PointF currentPoint = editor.GetStartPoint();
                Microsoft.Office.Interop.PowerPoint.Shape currentShape = editor.GetEffect().Shape;
                if (previousShape != null && currentShape != null)
                {
                    PointF previousAbsolute = ToSlidePoint(previousShape, previousPoint);
                    PointF currentAbsolute = ToSlidePoint(currentShape, currentPoint);
                    if (previousAbsolute.X != currentAbsolute.X || previousAbsolute.Y != currentAbsolute.Y)
                    {
                        PageSetup pageSetup = PowerPointHelpers.GetActivePresentation().PageSetup;
                        float slideHeight = pageSetup.SlideHeight;
                        float slideWidth = pageSetup.SlideWidth;
                        float offsetX = (previousAbsolute.X - currentAbsolute.X) / slideWidth;
                        float offsetY = (previousAbsolute.Y - currentAbsolute.Y) / slideHeight;
                        editor.OffsetElements(offsetX, offsetY, true);
                    }
                }
            }
            return HRESULT.S_OK;
        }
        /// <summary>
        /// Works like AlignPositionsByLeft but compares end points: every later path is shifted so
        /// its end point meets the first editor's end point. The offset is divided by the slide
        /// size, as in AlignPositionsFromFirst.
        /// </summary>
        public HRESULT AlignPositionsByCenter(List<MotionPathEditor> editors, Microsoft.Office.Interop.PowerPoint.Shape reference = null)
        {
            bool started = false;
            PointF previousPoint = PointF.Empty;
            Microsoft.Office.Interop.PowerPoint.Shape previousShape = null;
            foreach (MotionPathEditor editor in editors)
            {
                if (!started)
                {
                    started = true;
                    previousPoint = editor.GetEndPoint();
                    previousShape = editor.GetEffect().Shape;
                    continue;
                }
                PointF currentPoint = editor.GetEndPoint();
                Microsoft.Office.Interop.PowerPoint.Shape currentShape = editor.GetEffect().Shape;
                if (previousShape != null && currentShape != null)
                {
                    PointF previousAbsolute = ToSlidePoint(previousShape, previousPoint);
                    PointF currentAbsolute = ToSlidePoint(currentShape, currentPoint);
                    if (previousAbsolute.X != currentAbsolute.X || previousAbsolute.Y != currentAbsolute.Y)
                    {
                        PageSetup pageSetup = PowerPointHelpers.GetActivePresentation().PageSetup;
                        float slideHeight = pageSetup.SlideHeight;
                        float slideWidth = pageSetup.SlideWidth;
                        float offsetX = (previousAbsolute.X - currentAbsolute.X) / slideWidth;
                        float offsetY = (previousAbsolute.Y - currentAbsolute.Y) / slideHeight;
                        editor.OffsetElements(offsetX, offsetY, true);
                    }
                }
            }
            return HRESULT.S_OK;
        }
        /// <summary>
        /// Moves one endpoint of every later path onto the first editor's start point
        /// (AnchorPoint.起点) or end point (any other value), instead of shifting whole paths.
        /// AnchorPoint.不设置 returns S_FAILED before anything is read. As in AlignPositionsByLeft,
        /// the anchor stays fixed to the first editor for the whole loop.
        /// </summary>
        public HRESULT AlignSequenceToAnchor(List<MotionPathEditor> editors, AnchorPoint anchorPoint)
        {
            if (anchorPoint == AnchorPoint.不设置)
            {
                return HRESULT.S_FAILED;
            }
            bool started = false;
            PointF previousPoint = PointF.Empty;
            Microsoft.Office.Interop.PowerPoint.Shape previousShape = null;
            foreach (MotionPathEditor editor in editors)
            {
                if (!started)
                {
                    started = true;
                    previousPoint = ((anchorPoint == AnchorPoint.起点) ? editor.GetStartPoint() : editor.GetEndPoint());
                    previousShape = editor.GetEffect().Shape;
                    continue;
                }
                PointF currentPoint = ((anchorPoint == AnchorPoint.起点) ? editor.GetStartPoint() : editor.GetEndPoint());
                Microsoft.Office.Interop.PowerPoint.Shape currentShape = editor.GetEffect().Shape;
                if (previousShape != null && currentShape != null)
                {
                    PointF previousAbsolute = ToSlidePoint(previousShape, previousPoint);
                    PointF currentAbsolute = ToSlidePoint(currentShape, currentPoint);
                    if (previousAbsolute.X != currentAbsolute.X || previousAbsolute.Y != currentAbsolute.Y)
                    {
                        PageSetup pageSetup = PowerPointHelpers.GetActivePresentation().PageSetup;
                        float slideHeight = pageSetup.SlideHeight;
                        float slideWidth = pageSetup.SlideWidth;
                        // Unlike the other Align methods, the offset is measured from this shape's
                        // center, not from currentPoint. The pair is the anchor written in this
                        // shape's relative units, which is the value ToSlidePoint would map back
                        // to previousAbsolute. For example, an anchor at X 440 on a 960-wide
                        // slide, with the shape's center at X 200, gives 0.25.
                        float centerX = currentShape.Left + (currentShape.Width / 2f);
                        float centerY = currentShape.Top + (currentShape.Height / 2f);
                        float offsetX = (previousAbsolute.X - centerX) / slideWidth;
                        float offsetY = (previousAbsolute.Y - centerY) / slideHeight;
                        // Only 起点 and 终点 lead to a move. Any other value that passed the guard
                        // above computes the offset but changes nothing.
                        if (anchorPoint == AnchorPoint.起点)
                        {
                            editor.MoveStartPoint(offsetX, offsetY);
                        }
                        else if (anchorPoint == AnchorPoint.终点)
                        {
                            editor.MoveLastPoint(offsetX, offsetY);
                        }
                    }
                }
            }
            return HRESULT.S_OK;
        }
        /// <summary>
        /// Takes the same parameters as the AlignPositions methods and returns S_OK without
        /// touching the editors.
        /// </summary>
        public HRESULT SkipAlignment(List<MotionPathEditor> editors, Microsoft.Office.Interop.PowerPoint.Shape reference = null)
        {
            return HRESULT.S_OK;
        }
        /// <summary>
        /// Requires a shape selection; without one it shows a message and returns S_FAILED.
        /// Otherwise it tags the selected shapes' names and starts a hover highlighter in
        /// CombinePaths mode over all effects on the slide of the first selected shape. S_OK means
        /// the highlighting started, not that any paths were combined.
        /// </summary>
        public HRESULT AddEffectToSelection()
        {
            if (!PowerPointHelpers.HasSelectedShapes(null))
            {
                MessageDisplay.Show2(StringTable.GetString2(60402), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, bVisibleFormButtons: true, bChangeFormMinSize: true, StringTable.GetString2(55914), StringTable.GetString2(55922));
                return HRESULT.S_FAILED;
            }
            Microsoft.Office.Interop.PowerPoint.ShapeRange range = PowerPointHelpers.GetSelectedShapeRange();
            ShapeArranger.TagShapeRangeNames(range);
            Microsoft.Office.Interop.PowerPoint.Shape firstShape = range[1];
            Slide slide = PowerPointHelpers.GetOwningSlide(firstShape);
            List<Microsoft.Office.Interop.PowerPoint.Effect> effects = PowerPointHelpers.GetSlideEffects(slide);
            ShapeHoverHighlighter highlighter = new ShapeHoverHighlighter(effects);
            highlighter.StartHighlighting(ShapeHoverHighlighter.HighlightMode.CombinePaths);
            return HRESULT.S_OK;
        }
        /// <summary>
        /// Collects the path string of every motion behavior in the given effects, joins them with
        /// JoinPaths, and adds the result to shape as a new on-click motion effect. If fewer than
        /// two paths are collected, it shows a message and returns S_FAILED without adding
        /// anything. The source effects are not removed.
        /// </summary>
        public HRESULT CombinePathsIntoEffect(List<Microsoft.Office.Interop.PowerPoint.Effect> effects, Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            List<string> paths = new List<string>();
            foreach (Microsoft.Office.Interop.PowerPoint.Effect effect in effects)
            {
                foreach (AnimationBehavior behavior in effect.Behaviors)
                {
                    if (behavior.Type != MsoAnimType.msoAnimTypeMotion)
                    {
                        continue;
                    }
                    MotionEffect motion = behavior.MotionEffect;
                    // An empty Path string means the behavior is described by its From and To
                    // values, which are handled below.
                    if (motion.Path != "")
                    {
                        // A path whose timing speed is exactly -1 is passed through NormalizePath;
                        // every other nonempty path is taken as stored.
                        if (behavior.Timing.Speed == -1f)
                        {
                            MotionPathEditor editor = new MotionPathEditor(motion.Path);
                            paths.Add(editor.NormalizePath());
                        }
                        else
                        {
                            paths.Add(motion.Path);
                        }
                        continue;
                    }
                    // The From and To values are divided by 100 before formatting, so FromX 50
                    // becomes 0.5. Invariant culture keeps the decimal separator a dot whatever
                    // the user's locale is.
                    float fromX = motion.FromX / 100f;
                    float fromY = motion.FromY / 100f;
                    float toX = motion.ToX / 100f;
                    float toY = motion.ToY / 100f;
                    string item = string.Format(System.Globalization.CultureInfo.InvariantCulture, StringTable.GetString2(68862), fromX, fromY, toX, toY);
                    paths.Add(item);
                }
            }
            if (paths.Count > 1)
            {
                string combinedPath = JoinPaths(paths);
                Microsoft.Office.Interop.PowerPoint.TimeLine timeLine = PowerPointHelpers.GetShapeTimeLine(shape);
                // LegacyPathEffect is used for appVersion 2 or lower and msoAnimEffectCustom
                // otherwise. The effect goes into the main sequence of the shape's timeline and
                // triggers on page click.
                Microsoft.Office.Interop.PowerPoint.Effect newEffect = timeLine.MainSequence.AddEffect(shape, (int)AnimationStore.CurrentAnimation.appVersion <= 2 ? LegacyPathEffect : MsoAnimEffect.msoAnimEffectCustom, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                AnimationBehavior motionBehavior = newEffect.Behaviors.Add(MsoAnimType.msoAnimTypeMotion);
                motionBehavior.MotionEffect.Path = combinedPath;
                // Removes the new effect's first behavior after the motion behavior has been
                // appended. The Behaviors collection is 1-based.
                newEffect.Behaviors[1].Delete();
                return HRESULT.S_OK;
            }
            MessageDisplay.Show2(StringTable.GetString2(68908), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, bVisibleFormButtons: true, bChangeFormMinSize: true, StringTable.GetString2(55914), StringTable.GetString2(55922));
            return HRESULT.S_FAILED;
        }
        /// <summary>
        /// Folds the list left to right, so [a, b, c] becomes JoinTwoPaths(JoinTwoPaths(a, b), c).
        /// An empty list gives an empty string. While the result is still empty, the next item is
        /// copied instead of joined, so leading empty strings are skipped.
        /// </summary>
        public string JoinPaths(List<string> paths)
        {
            string joined = "";
            foreach (string item in paths)
            {
                if (joined == "")
                {
                    joined += item;
                    continue;
                }
                joined = JoinTwoPaths(joined, item);
            }
            return joined;
        }
        /// <summary>
        /// Builds one editor from firstPath and uses it both to rebase secondPath and to produce
        /// firstPath through RemoveTrailingCloses. It then concatenates the two results with the
        /// separator string from the string table.
        /// </summary>
        public string JoinTwoPaths(string firstPath, string secondPath)
        {
            MotionPathEditor editor = new MotionPathEditor(firstPath);
            string rebasedPath = editor.RebasePath(secondPath);
            return editor.RemoveTrailingCloses() + StringTable.GetString2(55938) + rebasedPath;
        }
        /// <summary>
        /// Pastes the clipboard onto slide as an enhanced metafile, ungroups it twice, deletes all
        /// resulting pieces except the last, and returns the slide's topmost shape through result.
        /// Errors in pasting or ungrouping are swallowed. If nothing was pasted or only one piece
        /// remains, result keeps the value the caller passed.
        /// </summary>
        private void PasteAsUngroupedShapes(Slide slide, ref Microsoft.Office.Interop.PowerPoint.Shape result)
        {
            Microsoft.Office.Interop.PowerPoint.ShapeRange pasted = null;
            try
            {
                pasted = slide.Shapes.PasteSpecial(PpPasteDataType.ppPasteEnhancedMetafile, MsoTriState.msoFalse);
                pasted = pasted[1].Ungroup().Ungroup();
            }
            catch
            {
            }
            finally
            {
                if (pasted != null && pasted.Count > 1)
                {
                    PowerPointHelpers.ClearSelection();
                    pasted[1].Select();
                    // The loop stops at Count - 1, so the last piece is never added to the
                    // selection and survives the Delete. msoFalse adds each piece to the existing
                    // selection instead of replacing it.
                    for (int i = 2; i <= pasted.Count - 1; i++)
                    {
                        pasted[i].Select(MsoTriState.msoFalse);
                    }
                    PowerPointHelpers.GetSelectedShapeRange().Delete();
                    // Takes the last shape in the slide's z-order as the surviving piece.
                    result = slide.Shapes[slide.Shapes.Count];
                }
            }
        }
        /// <summary>
        /// Produces a motion-path string from a shape, with the method chosen by shape type, and
        /// reports the shape's center in slide points. Lines use GetLinePath; placeholders, text
        /// boxes, pictures and groups use GetRectanglePath. Autoshapes and freeforms use
        /// ReadEmbeddedPath under WPS, which accepts freeforms only, and ConvertShapeToImage
        /// otherwise. Other types return S_OK with an empty path. Returns S_FAILED without setting
        /// center when no slide is selected or when an autoshape is given under WPS.
        /// </summary>
        public HRESULT ConvertShapeToPath(Microsoft.Office.Interop.PowerPoint.Shape shape, out string path, ref PointF center, float tolerance = 0f)
        {
            path = "";
            if (!PowerPointHelpers.HasSelectedSlides(null))
            {
                return HRESULT.S_FAILED;
            }
            MsoShapeType type = shape.Type;
            PowerPointHelpers.StartUndoEntry();
            if (MsoShapeType.msoLine == type)
            {
                SlideAnimator.GetInstance().GetLinePath(shape, out path, true, true, 0f);
            }
            else if (type == MsoShapeType.msoPlaceholder || type == MsoShapeType.msoTextBox || type == MsoShapeType.msoPicture || type == MsoShapeType.msoGroup)
            {
                SlideAnimator.GetInstance().GetRectanglePath(shape, out path, true);
            }
            else if (type == MsoShapeType.msoAutoShape || type == MsoShapeType.msoFreeform)
            {
                if (AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS)
                {
                    if (type != MsoShapeType.msoFreeform)
                    {
                        MessageDisplay.Show2(StringTable.GetString2(68962), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, bVisibleFormButtons: true, bChangeFormMinSize: true, StringTable.GetString2(55914), StringTable.GetString2(55922));
                        return HRESULT.S_FAILED;
                    }
                    SlideAnimator.GetInstance().ReadEmbeddedPath(ref shape, out path, true, true, 0f);
                }
                else
                {
                    AnimationCopier.GetInstance().ConvertShapeToImage(shape, out path);
                }
            }
            PowerPointHelper2.ClearClipboard();
            // The center is computed after the conversion, from the shape's Left, Top, Width and
            // Height at that moment.
            center = new PointF(shape.Left + (shape.Width / 2f), shape.Top + (shape.Height / 2f));
            return HRESULT.S_OK;
        }
        /// <summary>
        /// Converts a path point, stored as a fraction of slide width and height measured from the
        /// shape's center, into absolute slide points. For example, a shape with Left 100, Width
        /// 200, Top 50 and Height 100 has its center at (200, 100); on a 960 by 540 slide, the
        /// point (0.25, -0.1) becomes (440, 46).
        /// </summary>
        private PointF ToSlidePoint(Microsoft.Office.Interop.PowerPoint.Shape shape, PointF relativePoint)
        {
            PointF result = new PointF(shape.Left + (shape.Width / 2f), shape.Top + (shape.Height / 2f));
            PageSetup pageSetup = PowerPointHelpers.GetActivePresentation().PageSetup;
            float slideHeight = pageSetup.SlideHeight;
            float slideWidth = pageSetup.SlideWidth;
            result.X += slideWidth * relativePoint.X;
            result.Y += slideHeight * relativePoint.Y;
            return result;
        }
        /// <summary>
        /// Returns the index whose point, converted with its own shape, lies furthest in the
        /// requested direction: 最右边 takes the largest X, 最左边 the smallest X, 最下边 the largest Y and
        /// 最上边 the smallest Y. Comparisons are strict, so ties keep the earlier index, and an empty
        /// list returns 0. shapes must be at least as long as points and index-aligned with it.
        /// </summary>
        private int FindExtremeIndex(List<Microsoft.Office.Interop.PowerPoint.Shape> shapes, List<PointF> points, ExtremeKind kind)
        {
            int result = 0;
            for (int i = 0; i < points.Count; i++)
            {
                switch (kind)
                {
                case ExtremeKind.最右边:
                    {
                        PointF candidate = ToSlidePoint(shapes[i], points[i]);
                        if (candidate.X > ToSlidePoint(shapes[result], points[result]).X)
                        {
                            result = i;
                        }
                        break;
                    }
                case ExtremeKind.最左边:
                    {
                        PointF candidate = ToSlidePoint(shapes[i], points[i]);
                        if (candidate.X < ToSlidePoint(shapes[result], points[result]).X)
                        {
                            result = i;
                        }
                        break;
                    }
                case ExtremeKind.最下边:
                    {
                        PointF candidate = ToSlidePoint(shapes[i], points[i]);
                        if (candidate.Y > ToSlidePoint(shapes[result], points[result]).Y)
                        {
                            result = i;
                        }
                        break;
                    }
                case ExtremeKind.最上边:
                    {
                        PointF candidate = ToSlidePoint(shapes[i], points[i]);
                        if (candidate.Y < ToSlidePoint(shapes[result], points[result]).Y)
                        {
                            result = i;
                        }
                        break;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Finds the leftmost, topmost, rightmost and bottommost points of the path and adds them
        /// to extremes under 左对齐, 上对齐, 右对齐 and 下对齐. An empty path returns S_FAILED and adds
        /// nothing. Dictionary.Add throws if any of those keys is already present, so the
        /// dictionary passed in must not hold them.
        /// </summary>
        private HRESULT GetPathExtremes(GraphicsPath path, ref Dictionary<NudgeDirection, PointF> extremes)
        {
            List<PointF> points = path.PathPoints.ToList<PointF>();
            if (points.Count <= 0)
            {
                return HRESULT.S_FAILED;
            }
            PointF first = points[0];
            // All four start at the first point, so left.X never exceeds right.X, and the else-if
            // cannot miss a new maximum. Ties keep the earliest point.
            PointF left = new PointF(first.X, points[0].Y);
            PointF top = new PointF(first.X, points[0].Y);
            PointF right = new PointF(first.X, points[0].Y);
            PointF bottom = new PointF(first.X, points[0].Y);
            foreach (PointF item in points)
            {
                if (item.X < left.X)
                {
                    left = item;
                }
                else if (item.X > right.X)
                {
                    right = item;
                }
                if (item.Y < top.Y)
                {
                    top = item;
                }
                else if (item.Y > bottom.Y)
                {
                    bottom = item;
                }
            }
            extremes.Add(NudgeDirection.左对齐, left);
            extremes.Add(NudgeDirection.上对齐, top);
            extremes.Add(NudgeDirection.右对齐, right);
            extremes.Add(NudgeDirection.下对齐, bottom);
            return HRESULT.S_OK;
        }
        /// <summary>
        /// Computes how far the target's path must shift, in relative units, for targetPoint to
        /// land on anchorPoint in slide coordinates. It then applies that shift on the axes chosen
        /// by direction: 居中 moves both, 左对齐 and 右对齐 move X only, and any other value moves Y only.
        /// </summary>
        private HRESULT NudgeToAnchor(NudgeDirection direction, MotionPathEditor anchor, PointF anchorPoint, MotionPathEditor target, PointF targetPoint)
        {
            float offsetX = 0f;
            float offsetY = 0f;
            Microsoft.Office.Interop.PowerPoint.Shape anchorShape = anchor.GetEffect().Shape;
            Microsoft.Office.Interop.PowerPoint.Shape targetShape = target.GetEffect().Shape;
            // When both references are the same shape, the two points share one center, so their
            // relative difference is already the offset. The branch below would give the same
            // result, only after extra conversions.
            if (anchorShape == targetShape)
            {
                offsetX = anchorPoint.X - targetPoint.X;
                offsetY = anchorPoint.Y - targetPoint.Y;
            }
            else
            {
                PointF anchorCenter = new PointF(anchorShape.Left + (anchorShape.Width / 2f), anchorShape.Top + (anchorShape.Height / 2f));
                PointF targetCenter = new PointF(targetShape.Left + (targetShape.Width / 2f), targetShape.Top + (targetShape.Height / 2f));
                PageSetup pageSetup = PowerPointHelpers.GetActivePresentation().PageSetup;
                float slideHeight = pageSetup.SlideHeight;
                float slideWidth = pageSetup.SlideWidth;
                // Converts the anchor to slide points, expresses it relative to the target's
                // center, and subtracts the target point. For example, on a 960-wide slide,
                // anchorPoint.X 0.25 with the anchor's center at X 200 gives 440. With the
                // target's center at X 300, that becomes (440 - 300) / 960 ≈ 0.146, and
                // subtracting targetPoint.X 0.1 leaves offsetX ≈ 0.046.
                offsetX = (((anchorPoint.X * slideWidth) + anchorCenter.X) - targetCenter.X) / slideWidth - targetPoint.X;
                offsetY = (((anchorPoint.Y * slideHeight) + anchorCenter.Y) - targetCenter.Y) / slideHeight - targetPoint.Y;
            }
            if (direction == NudgeDirection.居中)
            {
                target.OffsetElements(offsetX, offsetY, true);
            }
            else if (direction == NudgeDirection.左对齐 || direction == NudgeDirection.右对齐)
            {
                target.OffsetElements(offsetX, 0f, true);
            }
            else
            {
                target.OffsetElements(0f, offsetY, true);
            }
            return HRESULT.S_OK;
        }
    }
}
