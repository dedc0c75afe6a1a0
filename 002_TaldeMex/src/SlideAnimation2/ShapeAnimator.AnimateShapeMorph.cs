/*
 * Builds a chain of in-between shapes that step a slide shape toward a target shape, then
 * optionally animates them so they appear one after another. When both shapes are auto shapes,
 * freeforms or lines, temporary freeform copies are read into path segments, turned into cubic
 * curves and tweened, and each in-between outline is rebuilt as a new freeform. Otherwise the
 * start shape is pasted as copies whose size, centre and rotation are stepped. In both cases
 * per-step increments for font size, fill, text fill, line, shadow, glow, soft edge, reflection
 * and 3D settings are computed first. Each copy then gets start value plus increment times its
 * step number, and the copies are finally chained on the start shape's timeline between the start
 * and end shapes.
 */
namespace SlideAnimation2 {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    using App.Animation.Shared;

    using Conversion;

    using Layout;

    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.PowerPoint;

    using PowerPointClipboard;

    using PowerPointTools2;

    using SyvoMex;

    using ShapeArrangement;

    using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
    using Shapes = Microsoft.Office.Interop.PowerPoint.Shapes;
    using ThreeDFormat = Microsoft.Office.Interop.PowerPoint.ThreeDFormat;
    using ShadowFormat = Microsoft.Office.Interop.PowerPoint.ShadowFormat;
    using FreeformBuilder = Microsoft.Office.Interop.PowerPoint.FreeformBuilder;

    internal partial class ShapeAnimator {

        /// <summary>
        /// Morphs start shape ss toward end shape es. The steps argument is turned into the divisor
        /// for every increment, and steps minus one intermediate shapes are attempted.
        /// createAnimation controls whether the appear/exit timeline is built, and duration is both
        /// each effect's length and the base for the stagger between effects. Most property writes
        /// run inside empty catch blocks, so a property that a copy rejects is left as pasted or
        /// built instead of stopping the whole morph.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        #region ANIMASJON DU IKKE SKAL ENDRE PÅ

        public void AnimateShapeMorph(Microsoft.Office.Interop.PowerPoint.Shape ss, Microsoft.Office.Interop.PowerPoint.Shape es, bool createAnimation = true, int steps = 3, float duration = 0.1f)
        {
            // Values below one are raised to one so the divisor below is at least two and no
            // increment divides by zero.
            if (steps < 1)
            {
                steps = 1;
            }
            // After this, steps is the number of equal intervals from start to end. With the
            // default 3 it becomes 4, increments are a quarter of each difference, and the loops
            // below place copies at 1/4, 2/4 and 3/4 of the way.
            steps++;

            // Gets one segment list per shape, start first and end second, and only on the
            // auto-shape path; later code checks for exactly two entries before tweening outlines.
            List<List<PathSegment>> allShapes = new List<List<PathSegment>>();

            // Outline morphing needs both shapes to be of a kind that can become a freeform; if
            // either one is something else, such as a picture, the copy-and-transform path is used
            // instead.
            bool areAutoShapes = (ss.Type == MsoShapeType.msoAutoShape || ss.Type == MsoShapeType.msoFreeform || ss.Type == MsoShapeType.msoLine) && (es.Type == MsoShapeType.msoAutoShape || es.Type == MsoShapeType.msoFreeform || es.Type == MsoShapeType.msoLine);
            Shape copyOfSs = null;
            Shape copyOfEs = null;
            if (areAutoShapes)
            {
                // Convert shapes to freeform
                copyOfSs = ShapeArranger.GetInstance().ConvertToFreeform(ss, true);
                // The converted copies are read only for their node data and deleted further down,
                // so ss and es themselves are not reshaped here.
                copyOfEs = ShapeArranger.GetInstance().ConvertToFreeform(es, true);
                List<Shape> shapes = new List<Shape>() { copyOfSs, copyOfEs };

                if (areAutoShapes)
                {
                    // Under the WPS application type the path is read through
                    // ReadShapePathSegments and AppendNodes instead of walking the Nodes
                    // collection directly; the start copy is still read before the end copy so the
                    // list order matches the loop below.
                    if (AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS)
                    {
                        List<List<ShapeArranger.PathSection>> points2 = new List<List<ShapeArranger.PathSection>>();
                        ShapeArranger.GetInstance().ReadShapePathSegments(copyOfSs, ref points2, false);
                        List<PathSegment> shape2 = new List<PathSegment>();
                        AppendNodes(points2, ref shape2);
                        allShapes.Add(shape2);

                        List<List<ShapeArranger.PathSection>> points = new List<List<ShapeArranger.PathSection>>();
                        ShapeArranger.GetInstance().ReadShapePathSegments(copyOfEs, ref points, false);
                        List<PathSegment> shape = new List<PathSegment>();
                        AppendNodes(points, ref shape);
                        allShapes.Add(shape);
                    }
                    else
                    {
                        // Visits the start copy first, so allShapes[0] holds the start outline and
                        // allShapes[1] the end outline.
                        foreach (Shape shape in shapes)
                        {

                            // PowerPoint node collections are 1-based, which is why the loop runs
                            // from 1 to the count inclusive.
                            int pointCount = shape.Nodes.Count;
                            // hasStart is false at the beginning of each subpath; the first node
                            // of a subpath only supplies the pen position and produces no segment.
                            bool hasStart = false;

                            PointF firstPoint = PointF.Empty;
                            PointF oldPoint = PointF.Empty;
                            List<PathSegment> bezierPoints = new List<PathSegment>();
                            // The loop index is advanced inside the body as well: by one after a
                            // start node and by two more after a curve, because a curve spans
                            // three nodes.
                            for (int i = 1; i <= pointCount; i++)
                            {
                                if (hasStart == false)
                                {
                                    // Each node's Points array is 1-based too; [1,1] is x and
                                    // [1,2] is y of the node's first point.
                                    float[,] nodeValues = shape.Nodes[i].Points;
                                    PointF point = new PointF(nodeValues[1, 1], nodeValues[1, 2]);

                                    hasStart = true;
                                    firstPoint = point;
                                    oldPoint = point;
                                    // The start node is consumed here so the same pass goes on to
                                    // treat the following node as the first real segment.
                                    i++;
                                }
                                // A straight segment records the pair (previous point, this node)
                                // and moves the pen to this node.
                                if (shape.Nodes[i].SegmentType == MsoSegmentType.msoSegmentLine)
                                {
                                    float[,] nodeValues = shape.Nodes[i].Points;
                                    PointF newpoint = new PointF(nodeValues[1, 1], nodeValues[1, 2]);
                                    // Returning to the subpath's first point closes it, so the
                                    // next node is taken as the start of a new subpath.
                                    if (firstPoint.X == newpoint.X && firstPoint.Y == newpoint.Y)
                                        hasStart = false;
                                    List<PointF> points = new List<PointF>() { oldPoint, newpoint };
                                    bezierPoints.Add(new PathSegment()
                                    {
                                        Points = points,
                                        SegmentType = MsoSegmentType.msoSegmentLine,
                                        EditingType = MsoEditingType.msoEditingCorner
                                    });
                                    oldPoint = newpoint;
                                }
                                else
                                {
                                    // A curve needs this node plus the next two (first control,
                                    // second control, end point); if fewer remain, reading stops
                                    // and the outline keeps what was gathered so far.
                                    if (i + 2 > shape.Nodes.Count)
                                        break;
                                    float[,] nodeValues = shape.Nodes[i].Points;
                                    float[,] nodeValues1 = shape.Nodes[i + 1].Points;
                                    float[,] nodeValues2 = shape.Nodes[i + 2].Points;
                                    // Skips past the two extra nodes just read, so i now points at
                                    // the curve's end node, which is the node whose types are read
                                    // below.
                                    i += 2;

                                    PointF point1 = new PointF(nodeValues[1, 1], nodeValues[1, 2]);
                                    PointF point2 = new PointF(nodeValues1[1, 1], nodeValues1[1, 2]);
                                    PointF point3 = new PointF(nodeValues2[1, 1], nodeValues2[1, 2]);
                                    // Stores the curve as four points, start, two controls and
                                    // end, with start taken from the pen position so consecutive
                                    // segments join.
                                    bezierPoints.Add(new PathSegment() { Points = new List<PointF>() { oldPoint, point1, point2, point3 } });
                                    try
                                    {
                                        // If the node types cannot be read, the segment falls back
                                        // to line and corner; a curve with four points marked as a
                                        // line still has four points, which matters for the
                                        // conversion further down.
                                        bezierPoints[bezierPoints.Count - 1].SegmentType = shape.Nodes[i].SegmentType;
                                    }
                                    catch
                                    {
                                        bezierPoints[bezierPoints.Count - 1].SegmentType = MsoSegmentType.msoSegmentLine;
                                    }
                                    try
                                    {
                                        bezierPoints[bezierPoints.Count - 1].EditingType = shape.Nodes[i].EditingType;
                                    }
                                    catch
                                    {
                                        bezierPoints[bezierPoints.Count - 1].EditingType = MsoEditingType.msoEditingCorner;
                                    }
                                    oldPoint = point3;
                                }
                            }
                            // Appended once per shape, keeping the start-then-end order the tween
                            // step relies on.
                            allShapes.Add(bezierPoints);
                        }
                    }
                }
                // Both temporary freeform copies are removed once their outlines are captured, so
                // only ss, es and the new in-between shapes stay on the slide.
                if (copyOfSs != null)
                    copyOfSs.Delete();
                if (copyOfEs != null)
                    copyOfEs.Delete();
            }

            // Called after the temporary copies are gone and before any in-between shape is
            // created or edited.
            PowerPointHelpers.StartUndoEntry();

            // Centres are stepped rather than top-left corners, so a size change grows the shape
            // around its midpoint. Example with steps 4: centres (100,100) and (200,140) give
            // deltaPos (25,10), and copy 2 is centred at (150,120).
            PointF startCenter = GeometryHelper.GetShapeCenter(ss);
            PointF endCenter = GeometryHelper.GetShapeCenter(es);
            SizeF deltaPos = new SizeF((endCenter.X - startCenter.X) / steps, (endCenter.Y - startCenter.Y) / steps);
            SizeF startSize = new SizeF(ss.Width, ss.Height);
            SizeF endSize = new SizeF(es.Width, es.Height);
            // Same interval count as the position. A width going from 80 to 120 in 4 steps gives
            // 10 per step, so copy 3 is 110 wide.
            SizeF deltaSize = new SizeF((endSize.Width - startSize.Width) / steps, (endSize.Height - startSize.Height) / steps);

            // Font size
            float fontSizeStep = 0;
            // Font size is only stepped when both shapes have editable text; otherwise
            // fontSizeStep stays 0 and the later check skips the write.
            if (ShapeArranger.GetInstance().HasEditableText(ss) && ShapeArranger.GetInstance().HasEditableText(es))
            {
                fontSizeStep = CalculateSingleStep(ss.TextFrame.TextRange.Font.Size, es.TextFrame.TextRange.Font.Size, steps);
            }

            // Rotation
            float rotation = CalculateSingleStep(ss.Rotation, es.Rotation, steps);
            // When the two angles are more than half a turn apart, the end angle is shifted by 360
            // so the shapes turn the short way. Example: ss at 350 and es at 10 gives a difference
            // of 340, es is smaller so the target becomes 370 and the turn is +20 degrees; ss at
            // 10 and es at 350 gives a target of -10 and a turn of -20.
            if (Math.Abs(ss.Rotation - es.Rotation) > 180)
            {

                float adjustedRotation = es.Rotation > ss.Rotation ? (es.Rotation - 360) : (360 + es.Rotation);
                rotation = CalculateSingleStep(ss.Rotation, adjustedRotation, steps);
            }

            // Fill
            List<List<float>> colorChange = new List<List<float>>();
            List<List<float>> gradientChange = new List<List<float>>();
            float transparency = 0;
            float textureTr = 0;
            float textureH = 0;
            float textureV = 0;
            float textureX = 0;
            float textureY = 0;
            float textureR2 = 0;
            float textureV2 = 0;
            float textureX2 = 0;
            float textureY2 = 0;

            // Shape fill is blended when either side shows a fill. ComputeFillBlend fills
            // colorChange, transparency and the four texture increments through ref; colorChange
            // is read below as a solid colour when it has two entries and as a gradient when it
            // has more.
            if (ss.Fill.Visible == MsoTriState.msoTrue || es.Fill.Visible == MsoTriState.msoTrue)
            {
                ComputeFillBlend(ss.Fill, es.Fill, steps, ref transparency, ref colorChange, ref textureH, ref textureV, ref textureX, ref textureY);
            }
            // Text fill uses its own set of outputs (gradientChange, textureTr and the *2 texture
            // values) so shape fill and text fill can be stepped independently on the same copy.
            if (ShapeArranger.GetInstance().HasEditableText(ss) && ShapeArranger.GetInstance().HasEditableText(es))
            {
                if (ss.TextFrame2.TextRange.Font.Fill.Visible == MsoTriState.msoTrue || es.TextFrame2.TextRange.Font.Fill.Visible == MsoTriState.msoTrue)
                {
                    ComputeFillBlendCore(ss.TextFrame2.TextRange.Font.Fill, es.TextFrame2.TextRange.Font.Fill, steps, ref textureTr, ref gradientChange, ref textureR2, ref textureV2, ref textureX2, ref textureY2);
                }
            }

            // Line
            List<float> lineColorChange = new List<float>();
            List<float> lineGradientChange = new List<float>();
            List<float> lineWidths = new List<float>();
            List<float> lineGradientWidths = new List<float>();
            // The line colour list and the transparency list are joined into one list. The apply
            // step reads indexes 0 to 2 as per-step red, green and blue changes, then expects the
            // transparency increment at index 3 and the transparency start value at index 4.
            if (ss.Line.Visible == MsoTriState.msoTrue || es.Line.Visible == MsoTriState.msoTrue)
            {
                List<float> lineTransparency = BuildScaleSamplesTri(ss.Line.Transparency, ss.Line.Visible, es.Line.Transparency, es.Line.Visible, steps);
                lineColorChange = BuildColorSamplesPpt(ss.Line.ForeColor, ss.Line.Visible, es.Line.ForeColor, es.Line.Visible, steps);
                lineColorChange.AddRange(lineTransparency.ToArray());
                // lineWidths is read below as [0] = per-step change and [1] = starting weight; the
                // same index layout applies to every list built with BuildGradientValuesTriState,
                // BuildGradientValues and the scale-sample builders.
                lineWidths = BuildGradientValuesTriState(ss.Line.Weight, ss.Line.Visible, es.Line.Weight, es.Line.Visible, steps);
            }
            if (ShapeArranger.GetInstance().HasEditableText(ss) && ShapeArranger.GetInstance().HasEditableText(es))
            {
                if (ss.TextFrame2.TextRange.Font.Line.Visible == MsoTriState.msoTrue || es.TextFrame2.TextRange.Font.Line.Visible == MsoTriState.msoTrue)
                {
                    // Text outline is handled like the shape line, but its colour samples come
                    // from BuildColorSamples on the Office core colour type rather than
                    // BuildColorSamplesPpt, and the results go into the separate lineGradient
                    // lists.
                    List<float> lineTransparency = BuildScaleSamplesTri(ss.TextFrame2.TextRange.Font.Line.Transparency, ss.TextFrame2.TextRange.Font.Line.Visible, es.TextFrame2.TextRange.Font.Line.Transparency, es.TextFrame2.TextRange.Font.Line.Visible, steps);
                    lineGradientChange = BuildColorSamples(ss.TextFrame2.TextRange.Font.Line.ForeColor, ss.TextFrame2.TextRange.Font.Line.Visible, es.TextFrame2.TextRange.Font.Line.ForeColor, es.TextFrame2.TextRange.Font.Line.Visible, steps);
                    lineGradientChange.AddRange(lineTransparency);
                    lineGradientWidths = BuildGradientValuesTriState(ss.TextFrame2.TextRange.Font.Line.Weight, ss.TextFrame2.TextRange.Font.Line.Visible, es.TextFrame2.TextRange.Font.Line.Weight, es.TextFrame2.TextRange.Font.Line.Visible, steps);
                }
            }

            // Shadow
            List<float> shadowBlurs = new List<float>();
            List<float> shadowColors = new List<float>();
            List<float> shadowOffsetsX = new List<float>();
            List<float> shadowOffsetsY = new List<float>();
            List<float> shadowSizes = new List<float>();
            List<float> shadowTransparency = new List<float>();
            // Shadow settings are sampled when either shape shows a shadow, and each shadow
            // builder gets both visibility flags so a missing shadow on one side can be handled by
            // the builder.
            if (ss.Shadow.Visible == MsoTriState.msoTrue || es.Shadow.Visible == MsoTriState.msoTrue)
            {
                shadowBlurs = BuildGradientValuesTriState(ss.Shadow.Blur, ss.Shadow.Visible, es.Shadow.Blur, es.Shadow.Visible, steps);
                shadowColors = BuildColorSamplesPpt(
                    ss.Shadow.ForeColor,
                    ss.Shadow.Visible,
                    es.Shadow.ForeColor,
                    es.Shadow.Visible,
                    steps);
                shadowOffsetsX = BuildGradientValuesTriState(ss.Shadow.OffsetX, ss.Shadow.Visible, es.Shadow.OffsetX, es.Shadow.Visible, steps);
                shadowOffsetsY = BuildGradientValuesTriState(ss.Shadow.OffsetY, ss.Shadow.Visible, es.Shadow.OffsetY, es.Shadow.Visible, steps);
                shadowSizes = BuildGradientValuesTriState(ss.Shadow.Size, ss.Shadow.Visible, es.Shadow.Size, es.Shadow.Visible, steps);
                shadowTransparency = BuildScaleSamplesTri(ss.Shadow.Transparency, ss.Shadow.Visible, es.Shadow.Transparency, es.Shadow.Visible, steps);
            }

            // Glow
            List<float> glowColors = new List<float>();
            List<float> glowRadius = new List<float>();
            List<float> glowTransparency = new List<float>();
            // Glow has no visibility flag here, so a radius above zero is used as the "has glow"
            // test on each side.
            if (ss.Glow.Radius > 0 || es.Glow.Radius > 0)
            {
                glowColors = BuildColorSamplesByFlag(ss.Glow.Color, ss.Glow.Radius > 0, es.Glow.Color, es.Glow.Radius > 0, steps);
                glowRadius = BuildGradientValues(ss.Glow.Radius, ss.Glow.Radius > 0, es.Glow.Radius, es.Glow.Radius > 0, steps);
                glowTransparency = BuildScaleSamples(ss.Glow.Transparency, ss.Glow.Radius > 0, es.Glow.Transparency, es.Glow.Radius > 0, steps);
            }

            // Soft Edge
            float softEdgeRadius = 0;
            // Unlike shadow and glow, soft edge is stepped only when both shapes have one; if
            // either has none the increment stays 0 and the apply step leaves soft edge alone.
            if (ss.SoftEdge.Type != MsoSoftEdgeType.msoSoftEdgeTypeNone && es.SoftEdge.Type != MsoSoftEdgeType.msoSoftEdgeTypeNone)
            {
                softEdgeRadius = CalculateSingleStep(ss.SoftEdge.Radius, es.SoftEdge.Radius, steps);
            }

            // Reflection
            float reflectionBlur = 0;
            float reflectionOffset = 0;
            float reflectionSize = 0;
            float reflectionTransparency = 0;
            // Reflection also needs both shapes to have a reflection before any increment is
            // computed.
            if (ss.Reflection.Type != MsoReflectionType.msoReflectionTypeNone && es.Reflection.Type != MsoReflectionType.msoReflectionTypeNone)
            {
                reflectionBlur = CalculateSingleStep(ss.Reflection.Blur, es.Reflection.Blur, steps);
                reflectionOffset = CalculateSingleStep(ss.Reflection.Offset, es.Reflection.Offset, steps);
                reflectionSize = CalculateSingleStep(ss.Reflection.Size, es.Reflection.Size, steps);
                reflectionTransparency = CalculateSingleStep(ss.Reflection.Transparency, es.Reflection.Transparency, steps);
            }

            // 3D Format
            List<float> contourWidth = new List<float>();
            List<float> contourColor = new List<float>();
            List<float> depth = new List<float>();
            List<float> extrusionColor = new List<float>();
            List<float> rotationX = new List<float>();
            List<float> rotationY = new List<float>();
            List<float> rotationZ = new List<float>();
            List<float> z = new List<float>();
            List<float> bevelBottomDepth = new List<float>();
            List<float> bevelBottomInset = new List<float>();
            List<float> bevelTopDepth = new List<float>();
            List<float> bevelTopInset = new List<float>();
            List<float> perspective = new List<float>();
            List<float> lightAngle = new List<float>();

            // threeDFormat keeps whichever side has 3D visible, preferring the start shape, and is
            // later the base for contour and extrusion colours.
            ThreeDFormat threeDFormat = null;
            MsoBevelType bottomBevelType = MsoBevelType.msoBevelNone;
            MsoBevelType topBevelType = MsoBevelType.msoBevelNone;
            MsoTriState usePerspective = MsoTriState.msoFalse;
            MsoLightRigType presetLighting = MsoLightRigType.msoLightRigMixed;

            if (ss.ThreeD.Visible == MsoTriState.msoTrue || es.ThreeD.Visible == MsoTriState.msoTrue)
            {
                // The same "start if set, otherwise end" rule picks the bevel types and lighting
                // rig below, since a type cannot be interpolated and only one of them can be
                // written to the copies.
                if (ss.ThreeD.Visible == MsoTriState.msoTrue)
                    threeDFormat = ss.ThreeD;
                else
                    threeDFormat = es.ThreeD;

                if (ss.ThreeD.BevelBottomType != MsoBevelType.msoBevelNone || es.ThreeD.BevelBottomType != MsoBevelType.msoBevelNone)
                {
                    if (ss.ThreeD.BevelBottomType != MsoBevelType.msoBevelNone)
                        bottomBevelType = ss.ThreeD.BevelBottomType;
                    else
                        bottomBevelType = es.ThreeD.BevelBottomType;

                    bevelBottomDepth = BuildGradientValuesTriState(ss.ThreeD.BevelBottomDepth, ss.ThreeD.Visible, es.ThreeD.BevelBottomDepth, es.ThreeD.Visible, steps);
                    bevelBottomInset = BuildGradientValuesTriState(ss.ThreeD.BevelBottomInset, ss.ThreeD.Visible, es.ThreeD.BevelBottomInset, es.ThreeD.Visible, steps);
                }

                if (ss.ThreeD.BevelTopType != MsoBevelType.msoBevelNone || es.ThreeD.BevelTopType != MsoBevelType.msoBevelNone)
                {
                    if (ss.ThreeD.BevelTopType != MsoBevelType.msoBevelNone)
                        topBevelType = ss.ThreeD.BevelTopType;
                    else
                        topBevelType = es.ThreeD.BevelTopType;

                    bevelTopDepth = BuildGradientValuesTriState(ss.ThreeD.BevelTopDepth, ss.ThreeD.Visible, es.ThreeD.BevelTopDepth, es.ThreeD.Visible, steps);
                    bevelTopInset = BuildGradientValuesTriState(ss.ThreeD.BevelTopInset, ss.ThreeD.Visible, es.ThreeD.BevelTopInset, es.ThreeD.Visible, steps);
                }

                // Perspective is switched on for the copies if either side uses it, and only then
                // is the field of view stepped.
                if (ss.ThreeD.Perspective == MsoTriState.msoTrue || es.ThreeD.Perspective == MsoTriState.msoTrue)
                {
                    usePerspective = MsoTriState.msoTrue;
                    perspective = BuildGradientValuesTriState(ss.ThreeD.FieldOfView, ss.ThreeD.Visible, es.ThreeD.FieldOfView, es.ThreeD.Visible, steps);
                }

                // msoLightRigMixed is used as the "not set" value both here and in the apply step,
                // so light angle is only stepped when at least one shape names a rig.
                if (ss.ThreeD.PresetLighting != MsoLightRigType.msoLightRigMixed || es.ThreeD.PresetLighting != MsoLightRigType.msoLightRigMixed)
                {
                    if (ss.ThreeD.PresetLighting != MsoLightRigType.msoLightRigMixed)
                        presetLighting = ss.ThreeD.PresetLighting;
                    else
                        presetLighting = es.ThreeD.PresetLighting;

                    lightAngle = BuildGradientValuesTriState(ss.ThreeD.LightAngle, ss.ThreeD.Visible, es.ThreeD.LightAngle, es.ThreeD.Visible, steps);
                }
                contourWidth = BuildGradientValuesTriState(ss.ThreeD.ContourWidth, ss.ThreeD.Visible, es.ThreeD.ContourWidth, es.ThreeD.Visible, steps);
                // Contour colour is only sampled when the contour width actually changes (per-step
                // value not near 0), because the apply step only writes contour colour inside that
                // width check.
                if (contourWidth.Count > 1 && !GeometryHelper.FloatApproxEqual(contourWidth[0], 0, 0.00001f))
                {
                    contourColor = BuildColorSamplesPpt(
                        ss.ThreeD.ContourColor,
                        ss.ThreeD.Visible,
                        es.ThreeD.ContourColor,
                        es.ThreeD.Visible,
                        steps
                        );
                }
                depth = BuildGradientValuesTriState(ss.ThreeD.Depth, ss.ThreeD.Visible, es.ThreeD.Depth, es.ThreeD.Visible, steps);
                // Extrusion colour likewise depends on a changing depth. Each side's flag is true
                // only when its 3D is visible and its extrusion colour type name is not the mixed
                // type, so a mixed side does not feed a colour.
                if (depth.Count > 1 && !GeometryHelper.FloatApproxEqual(depth[0], 0, 0.00001f))
                {
                    if (ss.ThreeD.ExtrusionColor.Type != MsoColorType.msoColorTypeMixed || es.ThreeD.ExtrusionColor.Type != MsoColorType.msoColorTypeMixed)
                    {
                        extrusionColor = BuildColorSamplesPptByFlag(
                            ss.ThreeD.ExtrusionColor,
                            (ss.ThreeD.Visible == MsoTriState.msoTrue && Enum.GetName(typeof(MsoColorType), ss.ThreeD.ExtrusionColor.Type) != "msoColorTypeMixed"),
                            es.ThreeD.ExtrusionColor,
                            (es.ThreeD.Visible == MsoTriState.msoTrue && Enum.GetName(typeof(MsoColorType), es.ThreeD.ExtrusionColor.Type) != "msoColorTypeMixed"),
                            steps
                            );
                    }
                }
                // 3D rotations and Z are read in their own try blocks; if reading fails, the
                // affected lists stay empty and the apply step skips them because every use checks
                // Count > 1 first.
                try
                {
                    rotationX = BuildGradientValuesTriState(ss.ThreeD.RotationX, ss.ThreeD.Visible, es.ThreeD.RotationX, es.ThreeD.Visible, steps);
                    rotationY = BuildGradientValuesTriState(ss.ThreeD.RotationY, ss.ThreeD.Visible, es.ThreeD.RotationY, es.ThreeD.Visible, steps);
                    rotationZ = BuildGradientValuesTriState(ss.ThreeD.RotationZ, ss.ThreeD.Visible, es.ThreeD.RotationZ, es.ThreeD.Visible, steps);
                    try
                    {
                        z = BuildGradientValuesTriState(ss.ThreeD.Z, ss.ThreeD.Visible, es.ThreeD.Z, es.ThreeD.Visible, steps);
                    }
                    catch (SystemException)
                    {

                    } // Noen er ikke lov til å endres, da unngår vi den
                }
                catch { } // Noen ganger vil det oppstå RPC Feil, og da unngår vi det med å ignorere
            }
            // changedShapes collects the in-between shapes in step order, and its position plus
            // one is the multiplier i used when applying increments.
            List<Shape> changedShapes = new List<Shape>();
            List<List<BezierCurve>> bezierChanges = new List<List<BezierCurve>>();
            // Outline tweening runs only on the auto-shape path and only when both outlines were
            // read.
            if (areAutoShapes && allShapes.Count == 2)
            {
                foreach (List<PathSegment> shape in allShapes)
                {
                    List<BezierCurve> points = new List<BezierCurve>();
                    foreach (PathSegment segment in shape)
                    {
                        // A straight segment is turned into a cubic curve by using its midpoint as
                        // both control points, giving four points like every curve. Example: (0,0)
                        // to (10,4) gets controls at (5,2), producing [(0,0),(5,2),(5,2),(10,4)].
                        if (segment.SegmentType == MsoSegmentType.msoSegmentLine)
                        {
                            float X = (segment.Points[1].X - segment.Points[0].X) / 2 + segment.Points[0].X;
                            float Y = (segment.Points[1].Y - segment.Points[0].Y) / 2 + segment.Points[0].Y;

                            segment.Points.Insert(1, new PointF(X, Y));
                            segment.Points.Insert(1, new PointF(X, Y));

                            segment.SegmentType = MsoSegmentType.msoSegmentCurve;
                        }
                        // Segments whose start and end coincide are dropped, so zero-length pieces
                        // such as a closing node on the start point add no curve.
                        if (!segment.Points[0].Equals(segment.Points[3]))
                        {
                            points.Add(new BezierCurve(segment.Points[0], segment.Points[1], segment.Points[2], segment.Points[3]));
                        }
                    }
                    bezierChanges.Add(points);
                }
                // Tween receives the two curve lists and steps + 1; the build loop below reads
                // entries 1 through steps - 1 and does not use entry 0.
                bezierChanges = BezierCurve.Tween(bezierChanges[0], bezierChanges[1], steps + 1);
            }

            Shape previousShape = null;
            // Generate new shapes
            var coll4 = PowerPointHelpers.GetParentShapes(ss);
            {
                // i runs from 1 to steps - 1, one new shape per interior step; coll4 is the shape
                // collection holding ss, so every new shape is created beside it.
                for (int i = 1; i < steps; i++)
                {
                    if (areAutoShapes && allShapes.Count == 2 && bezierChanges.Count > i - 1)
                    {
                        List<BezierCurve> bCurve = bezierChanges[i];
                        // Each tweened outline becomes a new freeform starting at the first
                        // curve's start point, and every curve is added as a corner-node curve
                        // from its two controls to its end point, so consecutive curves must share
                        // end and start points.
                        FreeformBuilder lol = coll4.BuildFreeform(MsoEditingType.msoEditingAuto, bCurve[0].StartPoint.X, bCurve[0].StartPoint.Y);
                        for (int o = 0; o < bCurve.Count; o++)
                        {
                            lol.AddNodes(MsoSegmentType.msoSegmentCurve, MsoEditingType.msoEditingCorner, bCurve[o].ControlA.X, bCurve[o].ControlA.Y, bCurve[o].ControlB.X, bCurve[o].ControlB.Y, bCurve[o].EndPoint.X, bCurve[o].EndPoint.Y);
                        }
                        changedShapes.Add(lol.ConvertToShape());
                    }
                    else
                    {
                        if (i > 0)
                        {
                            // Without outline morphing each step is a pasted copy of ss; a null
                            // copy is skipped, so changedShapes can hold fewer than steps - 1
                            // shapes and later multipliers follow list position, not the loop
                            // counter.
                            Shape newShape = PowerPointHelper2.PasteShapeCopy(ss, false, true, false);
                            if (newShape != null)
                            {
                                changedShapes.Add(newShape);
                            }
                        }
                    }
                }
            }

            // Main Animation Loop
            {
                // i starts at 1 for the first in-between shape, so every property below equals the
                // start value plus i increments and never reaches the end value; es supplies that.
                for (int i = 1; i <= changedShapes.Count; i++)
                {
                    Shape shape = changedShapes[i - 1];
                    try
                    {
                        // Size, centre and rotation are set only on pasted copies, because tweened
                        // freeforms already have their geometry baked into their outline.
                        if (!areAutoShapes || allShapes.Count != 2)
                        {
                            // Aspect lock is released while width and height are set separately
                            // (kept on for pictures) and the original lock state is restored
                            // afterwards.
                            MsoTriState ur = shape.LockAspectRatio;
                            shape.LockAspectRatio = shape.Type == MsoShapeType.msoPicture ? MsoTriState.msoTrue : MsoTriState.msoFalse;
                            if (!GeometryHelper.FloatApproxEqual(deltaSize.Width, 0, 0.00001f))
                                shape.Width = ss.Width + deltaSize.Width * i;
                            if (!GeometryHelper.FloatApproxEqual(deltaSize.Height, 0, 0.00001f))
                                shape.Height = ss.Height + deltaSize.Height * i;
                            shape.LockAspectRatio = ur;
                            // When the centre does not move, the copy is still recentred on the
                            // start centre, so a size change grows it evenly around that point.
                            if (!GeometryHelper.FloatApproxEqual(deltaPos.Width, 0, 0.00001f) || !GeometryHelper.FloatApproxEqual(deltaPos.Height, 0, 0.00001f))
                                ShapeArranger.GetInstance().MoveShapeCenterTo(shape, new PointF(startCenter.X + deltaPos.Width * i, startCenter.Y + deltaPos.Height * i));
                            else
                                ShapeArranger.GetInstance().MoveShapeCenterTo(shape, startCenter);
                            if (!GeometryHelper.FloatApproxEqual(rotation, 0, 0.00001f))
                                shape.Rotation = ss.Rotation + (rotation * i);
                        }
                        // Font size uses ss as the base for both pasted and built shapes.
                        if (!GeometryHelper.FloatApproxEqual(fontSizeStep, 0, 0.00001f))
                            shape.TextFrame.TextRange.Font.Size = ss.TextFrame.TextRange.Font.Size + (fontSizeStep * i);
                    }
                    catch { }
                    try
                    {
                        // colorChange holds pairs of entries: the first of each pair is the start
                        // red, green, blue and transparency, the second the per-step change;
                        // gradients add position at index 4 of each entry.
                        if (colorChange.Count > 1)
                        {
                            // Exactly one pair means a solid fill. Example: start red 200 with a
                            // change of -20 per step gives red 160 on copy 2.
                            if (colorChange.Count == 2)
                            {
                                Color color = Color.FromArgb((int)colorChange[0][0], (int)colorChange[0][1], (int)colorChange[0][2]);
                                float alpha = colorChange[0][3];
                                shape.Fill.Solid();
                                shape.Fill.ForeColor.RGB = ColorMatcher.ClampToHex((int)(color.R + (colorChange[1][0] * i)), (int)(color.G + (colorChange[1][1] * i)), (int)(color.B + (colorChange[1][2] * i)));
                                shape.Fill.Transparency = alpha + (colorChange[1][3] * i);
                            }
                            else if (colorChange.Count > 2)
                            {
                                // The fill is reset to a two-stop gradient and then each stop is
                                // written or appended from the pairs.
                                shape.Fill.TwoColorGradient(MsoGradientStyle.msoGradientHorizontal, 1);
                                try
                                {
                                    for (int k = 0; k < colorChange.Count; k++)
                                    {
                                        Color color = Color.FromArgb((int)colorChange[k][0], (int)colorChange[k][1], (int)colorChange[k][2]);
                                        float alpha = colorChange[k][3];
                                        float stopPos = colorChange[k][4];
                                        // Moves k onto the change entry of the pair, so the next
                                        // pass of the for loop starts at the next pair's start
                                        // entry.
                                        k++;
                                        float lPos = stopPos + (colorChange[k][4] * i);
                                        float alp = alpha + (colorChange[k][3] * i);
                                        int col = ColorMatcher.ClampToHex((int)(color.R + (colorChange[k][0] * i)), (int)(color.G + (colorChange[k][1] * i)), (int)(color.B + (colorChange[k][2] * i)));
                                        // After k++ the value k/2 + 1 gives the 1-based stop
                                        // number: k = 1 gives stop 1 and k = 3 gives stop 2. Stops
                                        // beyond the two made by TwoColorGradient are appended
                                        // with index -1.
                                        if (k / 2 < shape.Fill.GradientStops.Count)
                                        {
                                            shape.Fill.GradientStops[k / 2 + 1].Position = lPos;
                                            shape.Fill.GradientStops[k / 2 + 1].Color.RGB = col;
                                            shape.Fill.GradientStops[k / 2 + 1].Transparency = alp;
                                        }
                                        else
                                        {
                                            shape.Fill.GradientStops.Insert(col, lPos, alp, -1);

                                        }

                                    }
                                }
                                catch { }
                            }
                        }
                        else if (!GeometryHelper.FloatApproxEqual(transparency, 0, 0.00001f))
                        {
                            // Transparency alone is stepped when no colour pairs exist and its
                            // increment is not near 0. If the start fill is visible, the start
                            // transparency is written as is; otherwise the end transparency plus
                            // the step multiple is used.
                            shape.Fill.Transparency = ss.Fill.Visible == MsoTriState.msoTrue ? ss.Fill.Transparency : es.Fill.Transparency + transparency * i;
                        }
                    }
                    catch { }
                    try
                    {
                        // Text fill follows the same pair layout as shape fill but only on copies
                        // that have a text frame.
                        if (gradientChange.Count > 1 && shape.HasTextFrame == MsoTriState.msoTrue)
                        {
                            if (gradientChange.Count == 2)
                            {
                                Color color = Color.FromArgb((int)gradientChange[0][0], (int)gradientChange[0][1], (int)gradientChange[0][2]);
                                float alpha = gradientChange[0][3];
                                shape.TextFrame2.TextRange.Font.Fill.Solid();
                                shape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = ColorMatcher.ClampToHex((int)(color.R + (gradientChange[1][0] * i)), (int)(color.G + (gradientChange[1][1] * i)), (int)(color.B + (gradientChange[1][2] * i)));
                                shape.TextFrame2.TextRange.Font.Fill.Transparency = alpha + (gradientChange[1][3] * i);
                            }
                            else if (gradientChange.Count > 2)
                            {
                                shape.TextFrame2.TextRange.Font.Fill.TwoColorGradient(MsoGradientStyle.msoGradientHorizontal, 1);
                                try
                                {
                                    for (int k = 0; k < gradientChange.Count; k++)
                                    {
                                        Color color = Color.FromArgb((int)gradientChange[k][0], (int)gradientChange[k][1], (int)gradientChange[k][2]);
                                        float alpha = gradientChange[k][3];
                                        float stopPos = gradientChange[k][4];
                                        k++;
                                        float lPos = stopPos + (gradientChange[k][4] * i);
                                        float alp = alpha + (gradientChange[k][3] * i);
                                        int col = ColorMatcher.ClampToHex((int)(color.R + (gradientChange[k][0] * i)), (int)(color.G + (gradientChange[k][1] * i)), (int)(color.B + (gradientChange[k][2] * i)));
                                        if (k / 2 < shape.TextFrame2.TextRange.Font.Fill.GradientStops.Count)
                                        {
                                            shape.TextFrame2.TextRange.Font.Fill.GradientStops[k / 2 + 1].Position = lPos;
                                            shape.TextFrame2.TextRange.Font.Fill.GradientStops[k / 2 + 1].Color.RGB = col;
                                            shape.TextFrame2.TextRange.Font.Fill.GradientStops[k / 2 + 1].Transparency = alp;
                                        }
                                        else
                                        {
                                            shape.TextFrame2.TextRange.Font.Fill.GradientStops.Insert(col, lPos, alp, -1);

                                        }

                                    }
                                }
                                catch { }
                            }
                        }
                        else if (!GeometryHelper.FloatApproxEqual(textureTr, 0, 0.00001f) && shape.HasTextFrame == MsoTriState.msoTrue)
                        {
                            shape.TextFrame2.TextRange.Font.Fill.Transparency = (ss.TextFrame2.TextRange.Font.Fill.Visible == MsoTriState.msoTrue ? ss.TextFrame2.TextRange.Font.Fill.Transparency : es.TextFrame2.TextRange.Font.Fill.Transparency) + textureTr * i;
                        }
                    }
                    catch { }
                    try
                    {
                        // Picture fills get their texture scale, offsets and transparency stepped
                        // when any texture increment is non-zero; the final transparency test sits
                        // outside the picture check, so a non-zero transparency increment also
                        // enters this block.
                        if (shape.Fill.Type == MsoFillType.msoFillPicture && (!GeometryHelper.FloatApproxEqual(textureH, 0, 0.00001f) || !GeometryHelper.FloatApproxEqual(textureV, 0, 0.00001f) || !GeometryHelper.FloatApproxEqual(textureX, 0, 0.00001f) || !GeometryHelper.FloatApproxEqual(textureY, 0, 0.00001f)) || !GeometryHelper.FloatApproxEqual(transparency, 0, 0.00001f))
                        {
                            shape.Fill.TextureHorizontalScale = ss.Fill.TextureHorizontalScale + textureH * i;
                            shape.Fill.TextureVerticalScale = ss.Fill.TextureVerticalScale + textureV * i;
                            shape.Fill.TextureOffsetX = ss.Fill.TextureOffsetX + textureX * i;
                            shape.Fill.TextureOffsetY = ss.Fill.TextureOffsetY + textureY * i;
                            shape.Fill.Transparency = ss.Fill.Transparency + transparency * i;
                        }
                    }
                    catch { }
                    try
                    {
                        // Text picture fills are stepped the same way from the text-fill outputs,
                        // with ss as the base for each value.
                        if (shape.TextFrame2.TextRange.Font.Fill.Type == MsoFillType.msoFillPicture && shape.HasTextFrame == MsoTriState.msoTrue)
                        {
                            if (!GeometryHelper.FloatApproxEqual(textureR2, 0, 0.00001f) || !GeometryHelper.FloatApproxEqual(textureV2, 0, 0.00001f) || !GeometryHelper.FloatApproxEqual(textureX2, 0, 0.00001f) || !GeometryHelper.FloatApproxEqual(textureY2, 0, 0.00001f) || !GeometryHelper.FloatApproxEqual(textureTr, 0, 0.00001f))
                            {
                                shape.TextFrame2.TextRange.Font.Fill.TextureHorizontalScale = ss.TextFrame2.TextRange.Font.Fill.TextureHorizontalScale + textureR2 * i;
                                shape.TextFrame2.TextRange.Font.Fill.TextureVerticalScale = ss.TextFrame2.TextRange.Font.Fill.TextureVerticalScale + textureV2 * i;
                                shape.TextFrame2.TextRange.Font.Fill.TextureOffsetX = ss.TextFrame2.TextRange.Font.Fill.TextureOffsetX + textureX2 * i;
                                shape.TextFrame2.TextRange.Font.Fill.TextureOffsetY = ss.TextFrame2.TextRange.Font.Fill.TextureOffsetY + textureY2 * i;
                                shape.TextFrame2.TextRange.Font.Fill.Transparency = ss.TextFrame2.TextRange.Font.Fill.Transparency + textureTr * i;
                            }
                        }
                    }
                    catch { }
                    try
                    {
                        // Entered when the weight changes or any line colour data exists; the
                        // copy's line is made visible first so that a start shape without an
                        // outline can gain one.
                        if ((lineWidths.Count > 1 && !GeometryHelper.FloatApproxEqual(lineWidths[0], 0, 0.00001f)) || lineColorChange.Count > 0)
                        {
                            shape.Line.Visible = MsoTriState.msoTrue;
                            // lineWidths[1] is the starting weight and lineWidths[0] the per-step
                            // change; for example 1 pt rising by 0.5 gives 2 pt on copy 2.
                            shape.Line.Weight = lineWidths[1] + (lineWidths[0] * i);
                            // The base colour comes from whichever side has a visible line,
                            // preferring ss, and is unpacked from Office's integer RGB before the
                            // per-channel changes are added.
                            Color lineCol = ColorMatcher.FromBgrHex(ss.Line.Visible == MsoTriState.msoTrue ? ss.Line.ForeColor.RGB : es.Line.ForeColor.RGB);
                            shape.Line.ForeColor.RGB = ColorMatcher.ClampToHex((int)(lineCol.R + (lineColorChange[0] * i)), (int)(lineCol.G + (lineColorChange[1] * i)), (int)(lineCol.B + (lineColorChange[2] * i)));
                            // Index 4 is the start transparency and index 3 the change, both
                            // appended from the transparency list when the line data was built.
                            shape.Line.Transparency = lineColorChange[4] + (lineColorChange[3] * i);
                        }
                    }
                    catch { }
                    try
                    {
                        // Text outline uses the same index layout as the shape line but with the
                        // lineGradient lists and the text font's line.
                        if ((lineGradientWidths.Count > 1 && !GeometryHelper.FloatApproxEqual(lineGradientWidths[0], 0, 0.00001f)) || lineGradientChange.Count > 0)
                        {
                            shape.TextFrame2.TextRange.Font.Line.Visible = MsoTriState.msoTrue;
                            shape.TextFrame2.TextRange.Font.Line.Weight = lineGradientWidths[1] + (lineGradientWidths[0] * i);
                            Color lineCol = ColorMatcher.FromBgrHex(ss.TextFrame2.TextRange.Font.Line.Visible == MsoTriState.msoTrue ? ss.TextFrame2.TextRange.Font.Line.ForeColor.RGB : es.TextFrame2.TextRange.Font.Line.ForeColor.RGB);
                            shape.TextFrame2.TextRange.Font.Line.ForeColor.RGB = ColorMatcher.ClampToHex((int)(lineCol.R + (lineGradientChange[0] * i)), (int)(lineCol.G + (lineGradientChange[1] * i)), (int)(lineCol.B + (lineGradientChange[2] * i)));
                            shape.TextFrame2.TextRange.Font.Line.Transparency = lineGradientChange[4] + (lineGradientChange[3] * i);
                        }
                    }
                    catch { }
                    try
                    {
                        // Shadow is written when any shadow value changes or colour samples exist,
                        // and the copy's shadow is turned on before the values are set.
                        if ((shadowBlurs.Count > 1 && !GeometryHelper.FloatApproxEqual(shadowBlurs[0], 0, 0.00001f)) || (shadowOffsetsX.Count > 1 && !GeometryHelper.FloatApproxEqual(shadowOffsetsX[0], 0, 0.00001f)) || (shadowOffsetsY.Count > 1 && !GeometryHelper.FloatApproxEqual(shadowOffsetsY[0], 0, 0.00001f)) || (shadowSizes.Count > 1 && !GeometryHelper.FloatApproxEqual(shadowSizes[0], 0, 0.00001f)) || (shadowTransparency.Count > 1 && !GeometryHelper.FloatApproxEqual(shadowTransparency[0], 0, 0.00001f)) || shadowColors.Count > 0)
                        {
                            // The colour base is the shadow of whichever side shows one,
                            // preferring ss, matching the rule used when the samples were built.
                            ShadowFormat shadowOptions = ss.Shadow.Visible == MsoTriState.msoTrue ? ss.Shadow : es.Shadow;
                            shape.Shadow.Visible = MsoTriState.msoTrue;
                            Color col = ColorMatcher.FromBgrHex(PowerPointHelpers.ResolveColorRgb(shadowOptions.ForeColor));
                            shape.Shadow.ForeColor.RGB = ColorMatcher.ClampToHex((int)(col.R + (shadowColors[0] * i)), (int)(col.G + (shadowColors[1] * i)), (int)(col.B + (shadowColors[2] * i)));
                            shape.Shadow.Blur = shadowBlurs[1] + (shadowBlurs[0] * i);
                            shape.Shadow.OffsetX = shadowOffsetsX[1] + (shadowOffsetsX[0] * i);
                            shape.Shadow.OffsetY = shadowOffsetsY[1] + (shadowOffsetsY[0] * i);
                            shape.Shadow.Size = shadowSizes[1] + (shadowSizes[0] * i);
                            shape.Shadow.Transparency = shadowTransparency[1] + (shadowTransparency[0] * i);
                        }
                    }
                    catch { }
                    try
                    {
                        // Glow is written when radius or transparency changes or colour samples
                        // exist; the colour base is the glow of the side with a radius above zero,
                        // preferring ss.
                        if ((glowRadius.Count > 1 && !GeometryHelper.FloatApproxEqual(glowRadius[0], 0, 0.00001f)) || (glowTransparency.Count > 1 && !GeometryHelper.FloatApproxEqual(glowTransparency[0], 0, 0.00001f)) || glowColors.Count > 0)
                        {
                            GlowFormat glowOptions = ss.Glow.Radius > 0 ? ss.Glow : es.Glow;
                            Color col = ColorMatcher.FromBgrHex(PowerPointHelpers.ResolveCoreColorRgb(glowOptions.Color));
                            shape.Glow.Color.RGB = ColorMatcher.ClampToHex((int)(col.R + (glowColors[0] * i)), (int)(col.G + (glowColors[1] * i)), (int)(col.B + (glowColors[2] * i)));
                            shape.Glow.Radius = glowRadius[1] + (glowRadius[0] * i);
                            shape.Glow.Transparency = glowTransparency[1] + (glowTransparency[0] * i);
                        }
                    }
                    catch { }
                    try
                    {
                        // Soft edge starts from the start shape's radius; the increment is
                        // non-zero only if both shapes had a soft edge.
                        if (!GeometryHelper.FloatApproxEqual(softEdgeRadius, 0, 0.00001f))
                        {
                            shape.SoftEdge.Radius = ss.SoftEdge.Radius + (softEdgeRadius * i);
                        }
                    }
                    catch { }
                    try
                    {
                        // Reflection is stepped only when the start shape has one and at least one
                        // reflection increment is not near 0, with each value based on ss.
                        if (ss.Reflection.Type != MsoReflectionType.msoReflectionTypeNone)
                        {
                            if (!GeometryHelper.FloatApproxEqual(reflectionBlur, 0, 0.00001f) || !GeometryHelper.FloatApproxEqual(reflectionOffset, 0, 0.00001f) || !GeometryHelper.FloatApproxEqual(reflectionSize, 0, 0.00001f) || !GeometryHelper.FloatApproxEqual(reflectionTransparency, 0, 0.00001f))
                            {
                                shape.Reflection.Blur = ss.Reflection.Blur + (reflectionBlur * i);
                                shape.Reflection.Offset = ss.Reflection.Offset + (reflectionOffset * i);
                                shape.Reflection.Size = ss.Reflection.Size + (reflectionSize * i);
                                shape.Reflection.Transparency = ss.Reflection.Transparency + (reflectionTransparency * i);
                            }
                        }

                    }
                    catch { }

                    // The copy's 3D is turned on only if some 3D list has a changing value (index
                    // 0 not near 0) or contour or extrusion colours were sampled.
                    if ((bevelBottomDepth.Count > 1 && !GeometryHelper.FloatApproxEqual(bevelBottomDepth[0], 0, 0.00001f)) || (bevelBottomInset.Count > 1 && !GeometryHelper.FloatApproxEqual(bevelBottomInset[0], 0, 0.00001f)) || (bevelTopDepth.Count > 1 && !GeometryHelper.FloatApproxEqual(bevelTopDepth[0], 0, 0.00001f)) || (bevelTopInset.Count > 1 && !GeometryHelper.FloatApproxEqual(bevelTopInset[0], 0, 0.00001f)) || (perspective.Count > 1 && !GeometryHelper.FloatApproxEqual(perspective[0], 0, 0.00001f)) || (lightAngle.Count > 1 && !GeometryHelper.FloatApproxEqual(lightAngle[0], 0, 0.00001f)) || (contourWidth.Count > 1 && !GeometryHelper.FloatApproxEqual(contourWidth[0], 0, 0.00001f)) || (depth.Count > 1 && !GeometryHelper.FloatApproxEqual(depth[0], 0, 0.00001f)) || (rotationX.Count > 1 && !GeometryHelper.FloatApproxEqual(rotationX[0], 0, 0.00001f)) || (rotationY.Count > 1 && !GeometryHelper.FloatApproxEqual(rotationY[0], 0, 0.00001f)) || (rotationZ.Count > 1 && !GeometryHelper.FloatApproxEqual(rotationZ[0], 0, 0.00001f)) || (z.Count > 1 && !GeometryHelper.FloatApproxEqual(z[0], 0, 0.00001f)) || (contourColor.Count > 0 || extrusionColor.Count > 0))
                    {
                        shape.ThreeD.Visible = MsoTriState.msoTrue;
                        try
                        {
                            // A bevel type is written before its depth and inset, and only when
                            // one of the shapes had that bevel.
                            if (bottomBevelType != MsoBevelType.msoBevelNone)
                            {
                                shape.ThreeD.BevelBottomType = bottomBevelType;
                                if (bevelBottomDepth.Count > 1 && !GeometryHelper.FloatApproxEqual(bevelBottomDepth[0], 0, 0.00001f))
                                {
                                    shape.ThreeD.BevelBottomDepth = bevelBottomDepth[1] + (bevelBottomDepth[0] * i);
                                }
                                if (bevelBottomInset.Count > 1 && !GeometryHelper.FloatApproxEqual(bevelBottomInset[0], 0, 0.00001f))
                                {
                                    shape.ThreeD.BevelBottomInset = bevelBottomInset[1] + (bevelBottomInset[0] * i);
                                }
                            }
                            if (topBevelType != MsoBevelType.msoBevelNone)
                            {
                                shape.ThreeD.BevelTopType = topBevelType;
                                if (bevelTopDepth.Count > 1 && !GeometryHelper.FloatApproxEqual(bevelTopDepth[0], 0, 0.00001f))
                                {
                                    shape.ThreeD.BevelTopDepth = bevelTopDepth[1] + (bevelTopDepth[0] * i);
                                }
                                if (bevelTopInset.Count > 1 && !GeometryHelper.FloatApproxEqual(bevelTopInset[0], 0, 0.00001f))
                                {
                                    shape.ThreeD.BevelTopInset = bevelTopInset[1] + (bevelTopInset[0] * i);
                                }
                            }
                            try
                            {
                                // Contour colour is only written together with a changing contour
                                // width, matching the condition under which contourColor was
                                // filled.
                                if (contourWidth.Count > 1 && !GeometryHelper.FloatApproxEqual(contourWidth[0], 0, 0.00001f))
                                {
                                    shape.ThreeD.ContourWidth = contourWidth[1] + (contourWidth[0] * i);
                                    if (contourColor.Count > 0)
                                    {
                                        // Contour and extrusion colours use threeDFormat, the side
                                        // with visible 3D, as their base.
                                        Color col = ColorMatcher.FromBgrHex(PowerPointHelpers.ResolveColorRgb(threeDFormat.ContourColor));
                                        shape.ThreeD.ContourColor.RGB = ColorMatcher.ClampToHex((int)(col.R + (contourColor[0] * i)), (int)(col.G + (contourColor[1] * i)), (int)(col.B + (contourColor[2] * i)));
                                    }
                                }
                                // Extrusion colour likewise depends on a changing depth being
                                // written first.
                                if (depth.Count > 1 && !GeometryHelper.FloatApproxEqual(depth[0], 0, 0.00001f))
                                {
                                    shape.ThreeD.Depth = depth[1] + (depth[0] * i);
                                    if (extrusionColor.Count > 0)
                                    {
                                        Color col = ColorMatcher.FromBgrHex(PowerPointHelpers.ResolveColorRgb(threeDFormat.ExtrusionColor));
                                        shape.ThreeD.ExtrusionColor.RGB = ColorMatcher.ClampToHex((int)(col.R + (extrusionColor[0] * i)), (int)(col.G + (extrusionColor[1] * i)), (int)(col.B + (extrusionColor[2] * i)));
                                    }
                                }
                            }
                            catch { }
                        }
                        catch { }
                        try
                        {
                            // Field of view is written only with perspective on and a changing
                            // value; light angle only with a named rig, which is applied before
                            // the angle.
                            if (usePerspective != MsoTriState.msoFalse && perspective.Count > 1 && !GeometryHelper.FloatApproxEqual(perspective[0], 0, 0.00001f))
                            {
                                shape.ThreeD.Perspective = usePerspective;
                                shape.ThreeD.FieldOfView = perspective[1] + (perspective[0] * i);
                            }
                            if (presetLighting != MsoLightRigType.msoLightRigMixed && lightAngle.Count > 1 && !GeometryHelper.FloatApproxEqual(lightAngle[0], 0, 0.00001f))
                            {
                                shape.ThreeD.PresetLighting = presetLighting;
                                shape.ThreeD.LightAngle = lightAngle[1] + (lightAngle[0] * i);
                            }
                        }
                        catch { }
                        try
                        {
                            // Each 3D rotation axis is written only when its list exists and
                            // changes.
                            if (rotationX.Count > 1 && !GeometryHelper.FloatApproxEqual(rotationX[0], 0, 0.00001f))
                            {
                                shape.ThreeD.RotationX = rotationX[1] + (rotationX[0] * i);
                            }
                            if (rotationY.Count > 1 && !GeometryHelper.FloatApproxEqual(rotationY[0], 0, 0.00001f))
                            {
                                shape.ThreeD.RotationY = rotationY[1] + (rotationY[0] * i);
                            }
                            if (rotationZ.Count > 1 && !GeometryHelper.FloatApproxEqual(rotationZ[0], 0, 0.00001f))
                            {
                                shape.ThreeD.RotationZ = rotationZ[1] + (rotationZ[0] * i);
                            }
                        }
                        catch { }
                        try
                        {
                            // Z sits in its own try block so that a rejected Z write does not undo
                            // the rotations written just above.
                            if (z.Count > 1 && !GeometryHelper.FloatApproxEqual(z[0], 0, 0.00001f))
                            {
                                shape.ThreeD.Z = z[1] + (z[0] * i);
                            }
                        }
                        catch { }
                    }
                }
                // Only runs when at least one in-between shape exists, since the last copy is read
                // by index; es and that copy are given to SetZOrderLike so their stacking lines
                // up.
                if (changedShapes.Count > 0)
                {
                    ShapeArranger.GetInstance().SetZOrderLike(es, changedShapes[changedShapes.Count - 1]);
                }
                // Create the animation timeline
                {
                    // With createAnimation false the copies are left on the slide without effects.
                    if (createAnimation)
                    {
                        TimeLine timeline = PowerPointHelpers.GetShapeTimeLine(ss);
                        // The timeline chain is start shape, copies in step order, then end shape,
                        // so es is the last to appear.
                        changedShapes.Insert(0, ss);
                        changedShapes.Add(es);
                        Effect previousEffect = null;
                        float effectDelay = 0;
                        foreach (Shape shape in changedShapes)
                        {
                            // Only the first shape appears on click; every later appearance runs
                            // with the previous effect, so one click plays the whole morph.
                            Effect effect = timeline.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectAppear, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                            effect.Timing.TriggerType = previousEffect != null ? MsoAnimTriggerType.msoAnimTriggerWithPrevious : MsoAnimTriggerType.msoAnimTriggerOnPageClick;
                            effect.Timing.Duration = duration;
                            effect.Timing.TriggerDelayTime = effectDelay;
                            if (previousShape != null)
                            {
                                // Each earlier shape gets an exit shortly after its successor
                                // appears, at the same delay plus duration/8, so consecutive
                                // shapes overlap briefly instead of leaving a gap.
                                Effect dis = timeline.MainSequence.AddEffect(previousShape, MsoAnimEffect.msoAnimEffectAppear, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                                dis.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                                dis.Timing.TriggerDelayTime = effectDelay + (duration / 8);
                                dis.Exit = MsoTriState.msoTrue;
                                dis.Timing.Duration = duration;
                            }
                            // Appearances are staggered by half a duration. With duration 0.1, the
                            // shapes appear at 0, 0.05, 0.10 and so on, and the shape before each
                            // one exits 0.0125 later, at 0.0625, 0.1125 and so on.
                            effectDelay += (duration / 2);
                            previousEffect = effect;
                            previousShape = shape;
                        }
                        PowerPointHelpers.RunOfficeCommand();
                    }
                }
            }
        }

        #endregion
    }
}
