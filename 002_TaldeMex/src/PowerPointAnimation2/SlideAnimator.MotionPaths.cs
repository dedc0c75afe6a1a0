/*
 * Builds PowerPoint animation sequences for a group of shapes on one slide: motion paths that fan
 * out from a shared center onto each shape, connector lines that are drawn and wiped in between
 * consecutive shapes, and a size-show sequence built on per-shape snapshot images. The public
 * entry points AddPathAnimationForRange, AddLineAnimations and ApplyShowMode choose a helper from
 * the AnimationDirection value and return S_FAILED for any mode they do not handle. Where an
 * effect is needed, the helpers look first in effectStream, then in effectFile, and only when
 * neither yields an effect do they add a built-in one. Every effect goes onto the slide's main
 * sequence, and its order there sets playback, so the call order inside each loop matters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
#pragma warning disable 252, 652

namespace PowerPointAnimation2
{
internal partial class SlideAnimator
{
/// <summary>
/// Adds, for each target shape, a six-point motion path that starts at a shared center and ends at
/// that shape's center. The center comes from sourceShape if one is given, otherwise from the
/// midpoint of the shapes' combined bounds. shapes must hold at least one element, because the
/// owning slide is read from shapes[0]. The method returns S_OK once the loop ends; there is no
/// failing branch of its own.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]public static SyvoMex.HRESULT AddMotionPathAnimations(List<Microsoft.Office.Interop.PowerPoint.Shape> shapes, Microsoft.Office.Interop.PowerPoint.Shape sourceShape = null,string effectFile = "",System.IO.Stream effectStream = null)
        {
        PointF center = PointF.Empty;
        {
        if (sourceShape != null) 
        {
        center = Layout.GeometryHelper.GetShapeCenter(sourceShape);
        }
        else 
        {
        // The two 1f arguments and the null are passed through to GetBoundsExcluding unchanged,
        // and the midpoint of the returned rectangle serves as the fan-out origin.
        RectangleF bounds = Layout.GeometryHelper.GetBoundsExcluding(shapes,1f,1f,null);
        center = new PointF(bounds.Left+bounds.Width/2,bounds.Top+bounds.Height/2);
        }
        Microsoft.Office.Interop.PowerPoint.Slide slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(shapes[0]);
        // Tracks whether the first shape has been handled yet. The first shape's effect keeps its
        // on-click trigger and every later effect is switched to WithPrevious, so one click starts
        // all the paths together.
        bool isFirst = true;
        foreach (var shape in shapes)
        {
        PointF target = Layout.GeometryHelper.GetShapeCenter(shape);
        // These four intermediate points come from offsets of 22, -18, 10 and -10 along the
        // center-to-target line. Because the sign alternates and the size shrinks, the path swings
        // back and forth before it reaches the target.
        PointF point1 = Layout.GeometryHelper.GetExtendedPoint(center,target,22);
        PointF point2 = Layout.GeometryHelper.GetExtendedPoint(center,target,-18);
        PointF point3 = Layout.GeometryHelper.GetExtendedPoint(center,target,10);
        PointF point4 = Layout.GeometryHelper.GetExtendedPoint(center,target,-10);
        Microsoft.Office.Interop.PowerPoint.Effect effect = null;
        // The stream takes priority over the file. The key (Sp_ScaleSp, 0) picks which stored
        // effect to look up for this target shape.
        if (effectStream != null) 
        {
        effect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInStream(effectStream,new KeyValuePair<SlideAnimation.SlideAnimator.AnimationGroup,int>(SlideAnimation.SlideAnimator.AnimationGroup.Sp_ScaleSp,0),1,shape,null);
        }
        else 
        if (effectFile != "") 
        {
        effect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInFile(effectFile,new KeyValuePair<SlideAnimation.SlideAnimator.AnimationGroup,int>(SlideAnimation.SlideAnimator.AnimationGroup.Sp_ScaleSp,0),1,shape,null);
        }
        // If neither source gave an effect, a custom on-click effect is added as the container for
        // the motion behavior added next.
        if (effect == null) 
        effect = slide.TimeLine.MainSequence.AddEffect(shape,Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCustom,Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone,Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick); 
        Microsoft.Office.Interop.PowerPoint.AnimationBehavior behavior = effect.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeMotion);
        // Point order fixes the path: it starts at center, passes the four offset points and ends
        // at target. ToRelativePathString converts these absolute points into the path string
        // relative to the shape.
        List<PointF> points = new List<PointF>(){center,point1,point2,point3,point4,target};
        behavior.MotionEffect.Path = MotionPathEditing.MotionPathEditor.ToRelativePathString(shape,points,true);
        behavior.Timing.TriggerDelayTime = 0;
        behavior.Timing.Duration = 0.5f;
        if (!isFirst) 
        {
        effect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
        }
        if (isFirst) 
        {
        isFirst = false;
        }
        }
        {
        // The source shape gets its own effect only after all the target paths exist, so it sits
        // after them in the main sequence.
        if (sourceShape != null) 
        {
        Microsoft.Office.Interop.PowerPoint.Effect sourceEffect = null;
        if (effectStream != null) 
        {
        // The key here is (Sp_ScaleSource, 1), not the Sp_ScaleSp key used for the targets, so the
        // stored effect for the source is looked up on its own.
        sourceEffect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInStream(effectStream,new KeyValuePair<SlideAnimation.SlideAnimator.AnimationGroup,int>(SlideAnimation.SlideAnimator.AnimationGroup.Sp_ScaleSource,1),1,sourceShape,null);
        }
        else 
        if (effectFile != "") 
        {
        sourceEffect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInFile(effectFile,new KeyValuePair<SlideAnimation.SlideAnimator.AnimationGroup,int>(SlideAnimation.SlideAnimator.AnimationGroup.Sp_ScaleSource,1),1,sourceShape,null);
        }
        if (sourceEffect == null) 
        sourceEffect = slide.TimeLine.MainSequence.AddEffect(sourceShape,Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectZoom,Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone,Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick); 
        sourceEffect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
        // The source effect runs together with the preceding effect but waits half its own
        // duration. For example, a 1-second zoom would start 0.5 s in.
        sourceEffect.Timing.TriggerDelayTime = sourceEffect.Timing.Duration / 2;
        }
        return SyvoMex.HRESULT.S_OK;
        }
        }
        }

        /// <summary>
        /// Turns a shape range into a source shape plus a list of targets, then hands both to
        /// AddMotionPathAnimations. A range of exactly one shape returns S_FAILED. Two shapes are
        /// always animated as a pair with no source, whatever the mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public static SyvoMex.HRESULT AddPathAnimationForRange(SlideAnimation.SlideAnimator.AnimationDirection mode, Microsoft.Office.Interop.PowerPoint.ShapeRange range,string effectFile = "",System.IO.Stream effectStream = null)
        {
        Microsoft.Office.Interop.PowerPoint.Slide slide = range.Parent as Microsoft.Office.Interop.PowerPoint.Slide;
        PowerPointTools2.PowerPointHelpers.GetSlideSize();
        PointF center = PointF.Empty;
        Microsoft.Office.Interop.PowerPoint.Shape sourceShape = null;
        if (range.Count == 1) 
        return SyvoMex.HRESULT.S_FAILED;
        List<Microsoft.Office.Interop.PowerPoint.Shape> shapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
        if (range.Count == 2) 
        {
        // ShapeRange indexing is 1-based, so range[1] and range[2] are the two shapes.
        shapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>{range[1],range[2]
        };
        }
        else 
        if (mode == SlideAnimation.SlideAnimator.AnimationDirection.MulPairsPK)
        {
        // In MulPairsPK mode every shape is a target in the order that ListShapes returns, and
        // because there is no source the center becomes the middle of their bounds.
        shapes = ShapeArrangement.ShapeArranger.GetInstance().ListShapes(range);
        }
        else 
        if (mode == SlideAnimation.SlideAnimator.AnimationDirection.MulPairsPKSp)
        {
        // In MulPairsPKSp mode the shape returned by FindClosestShape becomes the source, and
        // every other shape in the range is a target.
        sourceShape = FindClosestShape(range);
        foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in range)
        {
        if (shape != sourceShape) 
        shapes.Add(shape);
        }
        }
        else 
        {
        // In every remaining mode the last shape in the range is the source and the ones before it
        // are targets. For example, with 4 shapes the source is range[4] and the targets are
        // range[1] to range[3].
        sourceShape = range[range.Count];
        for (int index = 1; index < range.Count; index++) 
        shapes.Add(range[index]);
        }
        return AddMotionPathAnimations(shapes,sourceShape,effectFile,effectStream);
        }

        /// <summary>
        /// Passes line modes to one of three helpers. The helpers return nothing, so the result is
        /// S_OK for any handled mode and S_FAILED only for a mode not listed here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public static SyvoMex.HRESULT AddLineAnimations(SlideAnimation.SlideAnimator.AnimationDirection mode, Microsoft.Office.Interop.PowerPoint.ShapeRange range,string effectFile = "",System.IO.Stream effectStream = null)
        {
        if (mode == SlideAnimation.SlideAnimator.AnimationDirection.NoneLine)
        {
        AddArrowsFromFirstShape(range,effectFile,effectStream);
        }
        else 
        if (mode == SlideAnimation.SlideAnimator.AnimationDirection.WithLine1)
        {
        AddPairedExitWipes(range,effectFile,effectStream);
        }
        else 
        if (mode == SlideAnimation.SlideAnimator.AnimationDirection.WithLine2)
        {
        AddChainedExitWipes(range,effectFile,effectStream);
        }
        else 
        return SyvoMex.HRESULT.S_FAILED;
        return SyvoMex.HRESULT.S_OK;
        }

        /// <summary>
        /// Walks the range in order and links each shape to the one before it. For each link the
        /// shape zooms in, moves from the previous shape's position while scaling from its size,
        /// and a line drawn between the two centers is wiped in along their direction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public static void AddArrowsFromFirstShape(Microsoft.Office.Interop.PowerPoint.ShapeRange range,string effectFile = "",System.IO.Stream effectStream = null)
        {
        Microsoft.Office.Interop.PowerPoint.Slide slide = range.Parent as Microsoft.Office.Interop.PowerPoint.Slide;
        Microsoft.Office.Interop.PowerPoint.Shape previous = range[1];
        SizeF slideSize = PowerPointTools2.PowerPointHelpers.GetSlideSize();
        foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in range)
        {
        // The first enumerated shape equals previous, which starts as range[1], so it is skipped.
        // It acts only as the starting point of the first link.
        if (shape != previous)
        {
        Microsoft.Office.Interop.PowerPoint.Effect effect = null;
        if (effectStream != null)
        {
        effect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInStream(effectStream,new KeyValuePair<SlideAnimation.SlideAnimator.AnimationGroup,int>(SlideAnimation.SlideAnimator.AnimationGroup.Sp_Normal,0),1,shape,null);
        }
        else 
        if (effectFile != "")
        {
        effect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInFile(effectFile,new KeyValuePair<SlideAnimation.SlideAnimator.AnimationGroup,int>(SlideAnimation.SlideAnimator.AnimationGroup.Sp_Normal,0),1,shape,null);
        }
        if (effect == null)
        effect = SlideAnimation2.ShapeAnimator.GetInstance().AddZoomEffectWithPoints(slide,shape,false);
        PointF from = Layout.GeometryHelper.GetShapeCenter(previous);
        PointF to = Layout.GeometryHelper.GetShapeCenter(shape);
        // The scale starts from the previous shape's size relative to this one. For example, a
        // previous width of 200 and a current width of 100 give scaleX = 200, meaning 200%.
        float scaleX = previous.Width / shape.Width * 100f;
        float scaleY = previous.Height / shape.Height * 100f;
        // The offsets are given as fractions of the slide size. For example, from.X = 100, to.X =
        // 400 and a slide width of 960 give -0.3125. InvariantCulture keeps the decimal point a
        // period in any locale.
        string motionPath = string.Format(System.Globalization.CultureInfo.InvariantCulture, Resources3.StringTable.GetString2(56094),(from.X-to.X)/slideSize.Width,(from.Y-to.Y)/slideSize.Height);
        SlideAnimation2.ShapeAnimator.GetInstance().AddFadeMotionScaleEffect(slide,shape,motionPath,scaleX,scaleY,false);
        // The connector runs from the previous center to this shape's center, and it is added
        // after the shape's own effects.
        Microsoft.Office.Interop.PowerPoint.Shape line = slide.Shapes.AddLine(from.X,from.Y,to.X,to.Y);
        float angle = (float)Layout.GeometryHelper.GetAngleDegrees(from,to);
        Microsoft.Office.Interop.PowerPoint.MsoAnimDirection direction = Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionLeft;
        // Maps the line's angle to a wipe direction in four 90-degree bands. Angles of 135 and
        // above, or below -135, give Right; -135 up to -45 gives Down; -45 up to 45 gives Left; 45
        // up to 135 gives Up. Any angle that falls in no band keeps the default Left.
        if ((angle >= -180 && angle < -135) || (angle >= 135 && angle <= 180)) 
        {
        direction = Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionRight;
        }
        else 
        if (angle >= -135 && angle < - 45)
        {
        direction = Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionDown;
        }
        else 
        if (angle >= -45 && angle < 45)
        {
        direction = Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionLeft;
        }
        else 
        if (angle >= 45 && angle < 135)
        {
        direction = Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionUp;
        }
        Microsoft.Office.Interop.PowerPoint.Effect wipe = slide.TimeLine.MainSequence.AddEffect(line,Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectWipe,Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone,Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick);
        wipe.EffectParameters.Direction = direction;
        // The wipe starts with the previous effect but waits half its own duration, so the line
        // appears partway through the move.
        wipe.Timing.TriggerDelayTime = wipe.Timing.Duration/2;
        wipe.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
        // Styling errors are caught and ignored, so the line and its wipe stay in place even if
        // z-order or arrowhead settings fail.
        try {
        // The line is sent to the back so it draws beneath the shapes it connects.
        line.ZOrder(Microsoft.Office.Core.MsoZOrderCmd.msoSendToBack);
        line.Line.Weight = 3;
        line.Line.BeginArrowheadStyle = Microsoft.Office.Core.MsoArrowheadStyle.msoArrowheadOval;
        line.Line.EndArrowheadStyle = Microsoft.Office.Core.MsoArrowheadStyle.msoArrowheadOval;
        }catch{}
        }
        previous = shape;
        }
        }

        /// <summary>
        /// Links each consecutive pair of shapes through AnimateShapeChain, passing lastLine and
        /// direction by ref so that each call can update them. The undo entry is started before any
        /// shape is changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public static void AddPairedExitWipes(Microsoft.Office.Interop.PowerPoint.ShapeRange range,string effectFile = "",System.IO.Stream effectStream = null)
        {
        Microsoft.Office.Interop.PowerPoint.Shape previous = range[1];
        PowerPointTools2.PowerPointHelpers.StartUndoEntry();
        Microsoft.Office.Interop.PowerPoint.Shape lastLine = null;
        Microsoft.Office.Interop.PowerPoint.MsoAnimDirection direction = Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionLeft;
        foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in range)
        {
        if (previous != shape)
        {
        List<Microsoft.Office.Interop.PowerPoint.Shape> pair = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
        pair.Add(previous);
        pair.Add(shape);
        AnimateShapeChain(pair,ref lastLine,ref direction,true,-1,"",null);
        previous = shape;
        }
        }
        // After the loop, lastLine and direction hold the values left by the final pair. That line
        // gets an exit wipe in the same direction, which runs after the previous effect. If no
        // pair was processed, lastLine stays null and nothing is added.
        if (lastLine != null)
        {
        Microsoft.Office.Interop.PowerPoint.Effect exitEffect = PowerPointTools2.PowerPointHelpers.GetShapeTimeLine(lastLine).MainSequence.AddEffect(lastLine,Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectWipe,Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone,Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick);
        exitEffect.Exit = Microsoft.Office.Core.MsoTriState.msoTrue;
        exitEffect.EffectParameters.Direction = direction;
        exitEffect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
        }
        }

        /// <summary>
        /// Builds the chain forward as AddPairedExitWipes does, and also records each line with its
        /// direction. It then plays the chain in reverse: each shape moves back toward the one
        /// before it while the line between them is wiped out with the direction flipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public static void AddChainedExitWipes(Microsoft.Office.Interop.PowerPoint.ShapeRange range,string effectFile = "",System.IO.Stream effectStream = null)
        {
        Microsoft.Office.Interop.PowerPoint.Shape previous = range[1];
        PowerPointTools2.PowerPointHelpers.StartUndoEntry();
        Microsoft.Office.Interop.PowerPoint.Shape lastLine = null;
        List<KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape,Microsoft.Office.Interop.PowerPoint.MsoAnimDirection>> lines = new List<KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape,Microsoft.Office.Interop.PowerPoint.MsoAnimDirection>>();
        // orderedShapes, taken from ListShapes, sets the order used by the reverse pass. The
        // forward pass walks range directly.
        List<Microsoft.Office.Interop.PowerPoint.Shape> orderedShapes = ShapeArrangement.ShapeArranger.GetInstance().ListShapes(range);
        Microsoft.Office.Interop.PowerPoint.MsoAnimDirection direction = Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionLeft;
        foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in range)
        {
        if (previous != shape)
        {
        List<Microsoft.Office.Interop.PowerPoint.Shape> pair = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
        pair.Add(previous);
        pair.Add(shape);
        AnimateShapeChain(pair,ref lastLine,ref direction,true,-1,"",null);
        // Records the line and direction that AnimateShapeChain has just left in the ref
        // variables, one entry per pair.
        lines.Add(new KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape,Microsoft.Office.Interop.PowerPoint.MsoAnimDirection>(lastLine,direction));
        previous = shape;
        }
        }
        {
        if (lastLine != null)
        {
        Microsoft.Office.Interop.PowerPoint.Effect exitEffect = PowerPointTools2.PowerPointHelpers.GetShapeTimeLine(lastLine).MainSequence.AddEffect(lastLine,Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectWipe,Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone,Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick);
        exitEffect.Exit = Microsoft.Office.Core.MsoTriState.msoTrue;
        exitEffect.EffectParameters.Direction = direction;
        exitEffect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
        }
        {
        Microsoft.Office.Interop.PowerPoint.Slide slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(orderedShapes[0]);
        // Both lists are reversed so the reverse pass starts from the end of the chain. After
        // reversing, lines[index-1] is the line paired with the step into orderedShapes[index].
        orderedShapes.Reverse();
        lines.Reverse();
        previous = orderedShapes[0];
        {
        SizeF slideSize = PowerPointTools2.PowerPointHelpers.GetSlideSize();
        {
        for (int index = 1; index < orderedShapes.Count; index++)
        {
        PointF from = Layout.GeometryHelper.GetShapeCenter(previous);
        PointF to = Layout.GeometryHelper.GetShapeCenter(orderedShapes[index]);
        // As in the forward pass, scale is the previous shape's size relative to the current one,
        // as a percentage.
        float scaleX = previous.Width / orderedShapes[index].Width * 100f;
        float scaleY = previous.Height / orderedShapes[index].Height * 100f;
        string motionPath = string.Format(System.Globalization.CultureInfo.InvariantCulture, Resources3.StringTable.GetString2(56094),(from.X-to.X)/slideSize.Width,(from.Y-to.Y)/slideSize.Height);
        Microsoft.Office.Interop.PowerPoint.Effect moveEffect = SlideAnimation2.ShapeAnimator.GetInstance().AddFadeMotionScaleEffect(slide,orderedShapes[index],motionPath,scaleX,scaleY,false);
        // Only the first reverse move waits for a click, and each later move follows the one
        // before it, so one click plays the whole reverse chain.
        if (index != 1) 
        {
        moveEffect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
        }
        else 
        {
        moveEffect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick;
        }
        Microsoft.Office.Interop.PowerPoint.Effect wipe = slide.TimeLine.MainSequence.AddEffect(lines[index-1].Key,Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectWipe,Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone,Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick);
        // Flips the running direction value, which starts as the value left by the final forward
        // pair. Left and Right swap, and Up and Down swap. Because the same variable is flipped on
        // every step, successive wipes alternate, for example Left, Right, Left.
        if (direction == Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionLeft) 
        {
        direction = Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionRight;
        }
        else 
        if (direction == Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionUp)
        {
        direction = Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionDown;
        }
        else 
        if (direction == Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionRight)
        {
        direction = Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionLeft;
        }
        else 
        if (direction == Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionDown)
        {
        direction = Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionUp;
        }
        wipe.EffectParameters.Direction = direction;
        // Each wipe runs together with the move it belongs to.
        wipe.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
        previous = orderedShapes[index];
        }
        }
        }
        }
        }
        }

        /// <summary>
        /// Passes show modes to ApplySizeShow or ApplyMorphEffect and returns S_FAILED for any
        /// other mode. effectFile is used only by the FrameShow branch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public static SyvoMex.HRESULT ApplyShowMode(SlideAnimation.SlideAnimator.AnimationDirection mode, Microsoft.Office.Interop.PowerPoint.ShapeRange range,string effectFile = "")
        {
        if (mode == SlideAnimation.SlideAnimator.AnimationDirection.SizeShow)
        {
        ApplySizeShow(range);
        }
        else 
        if (mode == SlideAnimation.SlideAnimator.AnimationDirection.FrameShow)
        {
        ApplyMorphEffect(range,effectFile);
        }
        else 
        return SyvoMex.HRESULT.S_FAILED;
        return SyvoMex.HRESULT.S_OK;
        }

        /// <summary>
        /// A single shape gets one entering and one leaving AddShapeEntrance call on itself. For
        /// several shapes, the method takes a snapshot per shape, hides every shape and snapshot
        /// together, and then brings each shape in while the one before it leaves.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public static void ApplySizeShow(Microsoft.Office.Interop.PowerPoint.ShapeRange range)
        {
        Microsoft.Office.Interop.PowerPoint.Slide slide = range.Parent as Microsoft.Office.Interop.PowerPoint.Slide;
        if (range.Count == 1)
        {
        SlideAnimation2.ShapeAnimator.GetInstance().AddShapeEntrance(range[1],null,0,true);
        SlideAnimation2.ShapeAnimator.GetInstance().AddShapeEntrance(range[1],null,-1,false);
        }
        else 
        {
        // ListShapes sets both the snapshot order and which effect of the hide-all step is the
        // first. A duplicate shape in this list would make snapshots.Add throw, because Dictionary
        // keys must be unique.
        List<Microsoft.Office.Interop.PowerPoint.Shape> shapes = ShapeArrangement.ShapeArranger.GetInstance().ListShapes(range);
        Dictionary<Microsoft.Office.Interop.PowerPoint.Shape,Microsoft.Office.Interop.PowerPoint.Shape> snapshots = new Dictionary<Microsoft.Office.Interop.PowerPoint.Shape,Microsoft.Office.Interop.PowerPoint.Shape>();
        foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
        {
        RectangleF bounds = Layout.GeometryHelper.GetShapeBounds(shape,1f,1f);
        // Adds a rectangle with no fill and no outline that covers the shape's bounds, so the
        // selected region has the shape's footprint.
        Microsoft.Office.Interop.PowerPoint.Shape frame = slide.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle,bounds.Left,bounds.Top,bounds.Width,bounds.Height);
        frame.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
        frame.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
        // Select with msoTrue replaces the current selection with the frame. Select with msoFalse
        // adds to the selection, so the range passed to PasteRangeAsPng is the frame plus every
        // other listed shape.
        frame.Select(Microsoft.Office.Core.MsoTriState.msoTrue);
        foreach (Microsoft.Office.Interop.PowerPoint.Shape other in shapes)
        {
        if (shape != other)
        other.Select(Microsoft.Office.Core.MsoTriState.msoFalse);
        }
        snapshots.Add(shape,ShapeArrangement.ShapeArranger.GetInstance().PasteRangeAsPng(PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange(),true));
        // The frame exists only for the selection and is deleted as soon as the snapshot is
        // stored.
        frame.Delete();
        }
        bool isFirst = true;
        {
        Microsoft.Office.Interop.PowerPoint.Shape previousShape = null;
        {
        Microsoft.Office.Interop.PowerPoint.Shape previousSnapshot = null;
        {
        int position = 0;
        {
        int index = 0;
        foreach (KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape,Microsoft.Office.Interop.PowerPoint.Shape> entry in snapshots)
        {
        Microsoft.Office.Interop.PowerPoint.Shape current = entry.Key;
        // The hide-all step is emitted once, before any entrance, so every original shape and
        // snapshot starts hidden.
        if (isFirst) 
        {
        foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
        {
        Microsoft.Office.Interop.PowerPoint.Effect hideEffect = slide.TimeLine.MainSequence.AddEffect(shape,Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAppear,Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone,Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick);
        hideEffect.Exit = Microsoft.Office.Core.MsoTriState.msoTrue;
        // The exit for the first listed shape runs after the previous effect, and every other hide
        // runs with it, so all of them vanish together in one step.
        if (shapes.IndexOf(shape) != 0)
        {
        hideEffect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
        }
        else 
        {
        hideEffect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
        }
        hideEffect = slide.TimeLine.MainSequence.AddEffect(snapshots[shape],Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAppear,Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone,Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick);
        hideEffect.Exit = Microsoft.Office.Core.MsoTriState.msoTrue;
        hideEffect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
        }
        isFirst = false;
        }
        // position is 0 for the first entry, -1 for the last, and the loop index otherwise. For
        // example, with 4 snapshots the indexes 0, 1, 2, 3 give 0, 1, 2, -1. With 2 snapshots they
        // give 0 and -1.
        position = (index==0)?0:(index==snapshots.Count-1)?-1:index;
        SlideAnimation2.ShapeAnimator.GetInstance().AddShapeEntrance(current,snapshots[current],position,true);
        // From the second entry on, the previous shape's leaving call uses the same position and
        // is set to WithPrevious, so it leaves as the current shape arrives.
        if (previousShape != null)
        {
        Microsoft.Office.Interop.PowerPoint.Effect exitEffect = SlideAnimation2.ShapeAnimator.GetInstance().AddShapeEntrance(previousShape,previousSnapshot,position,false);
        exitEffect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
        }
        previousShape = current;
        previousSnapshot = snapshots[current];
        index += 1;
        }
        // The last shape to enter has no successor to replace it, so it gets a final leaving call
        // with no snapshot and position -1.
        if (previousShape != null)
        SlideAnimation2.ShapeAnimator.GetInstance().AddShapeEntrance(previousShape,null,-1,false);
        }
        }
        }
        }
        }
        }
    }
}
