/*
 * Builds a chain of in-between shapes that carry a PowerPoint shape step by step towards another
 * shape, and can chain fade effects across them. Every interpolated value is worked out first, as
 * a start value plus a per-step delta, mostly in lists that helper methods of the class fill. When
 * both shapes are autoshapes or freeforms whose freeform outlines match node for node, each
 * in-between shape is rebuilt from the two parsed outlines; otherwise it is a pasted copy of the
 * start shape. A second pass applies size, centre, rotation, fill, line, shadow, glow, soft edge,
 * reflection and 3-D values to each new shape, with most groups in their own try block so that one
 * failing group does not stop the rest. Finally the start shape, the new shapes and the end shape
 * get fades that overlap by half a duration, and the temporary freeforms are deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Layout;
using ShapeArrangement;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using System.Drawing;
using Animation2;
using Conversion;
using PowerPointTools2;
using PowerPointClipboard;

namespace SlideAnimation2
{
	internal partial class ShapeAnimator
	{
        /// <summary>
        /// Creates the in-between shapes for a morph from startShape to endShape, in the start
        /// shape's shapes collection. stepCount is the number of in-between shapes wanted, and
        /// values below 1 become 1. effectDuration is the fade length in seconds for each shape,
        /// used only when addAnimations is true. With the defaults, three shapes are made and each
        /// interpolated value moves a quarter of the way from start to end per shape. The end
        /// shape's z-order is also set from the last shape in the chain.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void MorphShapes(Microsoft.Office.Interop.PowerPoint.Shape startShape, Microsoft.Office.Interop.PowerPoint.Shape endShape, bool addAnimations = true, int stepCount = 3, float effectDuration = 0.1f)
        {
            // Called first, before any shape is read, created or changed.
            PowerPointHelpers.StartUndoEntry();

            // A count below 1 is raised to 1, so at least one in-between shape is attempted even
            // for zero or negative input.
            if (stepCount < 1)
            {
                stepCount = 1;
            }
            // From here on stepCount is the divisor, one more than the number of in-between
            // shapes. A request for 3 gives 4, so deltas are quarters and step indices run 1 to 3;
            // no in-between shape reaches the end values, which belong to the end shape.
            stepCount++;

            // Outline morphing is tried only when both shapes are autoshapes or freeforms.
            // Pictures, groups, text boxes and every other type go straight to pasted copies of
            // the start shape.
            bool canMorphPaths = (startShape.Type == MsoShapeType.msoAutoShape || startShape.Type == MsoShapeType.msoFreeform) && (endShape.Type == MsoShapeType.msoAutoShape || endShape.Type == MsoShapeType.msoFreeform);
            // Declared outside the branch so the freeforms can be deleted at the very end; they
            // stay null when outline morphing is never tried.
            Microsoft.Office.Interop.PowerPoint.Shape startFreeform = null;
            Microsoft.Office.Interop.PowerPoint.Shape endFreeform = null;
            // Receives one segment list per outline, the start shape's at index 0 and the end
            // shape's at index 1.
            List<List<PathSegment>> pathSegments = new List<List<PathSegment>>();
            if (canMorphPaths)
            {
                startFreeform = ShapeArranger.GetInstance().ConvertToFreeform(startShape, true);
                endFreeform = ShapeArranger.GetInstance().ConvertToFreeform(endShape, true);
                // Nodes are paired by position, so the counts must match. Unequal counts switch
                // the whole morph to pasted copies, but the two freeforms already exist and are
                // still deleted at the end.
                canMorphPaths = startFreeform.Nodes.Count == endFreeform.Nodes.Count;
                if (canMorphPaths)
                {
                    // Start first, then end; this order fixes which index of pathSegments belongs
                    // to which shape.
                    List<Microsoft.Office.Interop.PowerPoint.Shape> freeforms = new List<Microsoft.Office.Interop.PowerPoint.Shape>()
                    {
                        startFreeform,
                        endFreeform
                    };
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape freeform in freeforms)
                    {
                        // Walk state for one outline: whether a figure is open, the point that
                        // opened it, and the end of the last segment, which becomes the first
                        // point of the next segment.
                        int nodeCount = freeform.Nodes.Count;
                        bool inFigure = false;
                        System.Drawing.PointF figureStart = PointF.Empty;
                        System.Drawing.PointF lastPoint = PointF.Empty;
                        List<PathSegment> segments = new List<PathSegment>();
                        // Nodes is 1-based. The index is also advanced inside the body, once for
                        // the node that opens a figure and twice more for the extra nodes of a
                        // curve.
                        for (int nodeIndex = 1; nodeIndex <= nodeCount; nodeIndex++)
                        {
                            // A node that opens a figure gives no segment of its own. It only
                            // records the start point, and the index moves on so the same pass
                            // reads the first segment node after it.
                            if (!inFigure)
                            {
                                // Each node's Points array has x at [1,1] and y at [1,2].
                                float[,] startPoints = freeform.Nodes[nodeIndex].Points;
                                PointF startPoint = new PointF(startPoints[1, 1], startPoints[1, 2]);
                                inFigure = true;
                                figureStart = startPoint;
                                lastPoint = startPoint;
                                nodeIndex++;
                            }
                            // The segment type stored on a node describes the segment that ends at
                            // that node.
                            if (freeform.Nodes[nodeIndex].SegmentType == MsoSegmentType.msoSegmentLine)
                            {
                                // A line takes a single node, so only its end point is read here;
                                // its start is the previous end.
                                float[,] linePoints = freeform.Nodes[nodeIndex].Points;
                                PointF lineEnd = new PointF(linePoints[1, 1], linePoints[1, 2]);
                                // Exact float equality with the figure's start point closes the
                                // figure, so the next node opens a new one. For a square traced as
                                // (0,0), (10,0), (10,10), (0,10), (0,0), the fourth line segment
                                // closes it. This test sits only on the line branch; the curve
                                // branch does not check for closing.
                                if (figureStart.X == lineEnd.X && figureStart.Y == lineEnd.Y)
                                {
                                    inFigure = false;
                                }
                                // A line segment stores two points: its start and its end. The
                                // morph reads only the end, at index 1.
                                List<PointF> linePointList = new List<PointF>() { lastPoint, lineEnd };
                                // Segment and editing types are copied from the node so the
                                // rebuilt outline can reuse the editing type.
                                segments.Add(new PathSegment() { Points = linePointList, SegmentType = freeform.Nodes[nodeIndex].SegmentType, EditingType = freeform.Nodes[nodeIndex].EditingType });
                                // The line end becomes the start point of the next segment.
                                lastPoint = lineEnd;
                            }
                            else
                            {
                                // A curve spans three nodes: first control point, second control
                                // point, end point. After the index moves by two it points at the
                                // end node, which then supplies the segment and editing types.
                                float[,] control1Points = freeform.Nodes[nodeIndex].Points;
                                float[,] control2Points = freeform.Nodes[nodeIndex + 1].Points;
                                float[,] endPoints = freeform.Nodes[nodeIndex + 2].Points;
                                nodeIndex += 2;
                                PointF control1 = new PointF(control1Points[1, 1], control1Points[1, 2]);
                                PointF control2 = new PointF(control2Points[1, 1], control2Points[1, 2]);
                                PointF curveEnd = new PointF(endPoints[1, 1], endPoints[1, 2]);
                                // A curve segment stores four points in order: previous end, first
                                // control, second control, curve end. The morph reads indices 1 to
                                // 3.
                                segments.Add(new PathSegment() { Points = new List<PointF>() { lastPoint, control1, control2, curveEnd } });
                                // If the end node's segment type cannot be read, the segment is
                                // recorded as a line and the walk carries on instead of failing
                                // the whole morph.
                                try
                                {
                                    segments[segments.Count - 1].SegmentType = freeform.Nodes[nodeIndex].SegmentType;
                                }
                                catch
                                {
                                    segments[segments.Count - 1].SegmentType = MsoSegmentType.msoSegmentLine;
                                }
                                // Same fallback for the editing type: corner when it cannot be
                                // read.
                                try
                                {
                                    segments[segments.Count - 1].EditingType = freeform.Nodes[nodeIndex].EditingType;
                                }
                                catch
                                {
                                    segments[segments.Count - 1].EditingType = MsoEditingType.msoEditingCorner;
                                }
                                // The curve end becomes the start point of the next segment.
                                lastPoint = curveEnd;
                            }
                        }
                        // One list per outline. Equal node counts do not guarantee equal segment
                        // counts, so the list lengths are compared again before each step is
                        // built.
                        pathSegments.Add(segments);
                    }
                }
            }
            // Centre and size are linear in the step index. For a width going from 100 to 180 with
            // stepCount 4, the width step is 20 and the three shapes get 120, 140 and 160.
            PointF startCenter = GeometryHelper.GetShapeCenter(startShape);
            PointF endCenter = GeometryHelper.GetShapeCenter(endShape);
            // Centre deltas are kept as a SizeF: Width holds the x delta and Height the y delta.
            SizeF centerStep = new SizeF((endCenter.X - startCenter.X) / stepCount, (endCenter.Y - startCenter.Y) / stepCount);
            SizeF startSize = new SizeF(startShape.Width, startShape.Height);
            SizeF endSize = new SizeF(endShape.Width, endShape.Height);
            SizeF sizeStep = new SizeF((endSize.Width - startSize.Width) / stepCount, (endSize.Height - startSize.Height) / stepCount);
            // Stays 0 unless both shapes have editable text, and a zero step turns font sizing off
            // in the apply loop.
            float fontSizeStep = 0;
            // Font size is interpolated only when both shapes have editable text; otherwise the
            // in-between shapes keep the font size they were created with.
            if (ShapeArranger.GetInstance().HasEditableText(startShape) && ShapeArranger.GetInstance().HasEditableText(endShape))
            {
                // The result is used as a per-step increment: the apply loop adds it, times the
                // step index, to the start shape's font size.
                fontSizeStep = CalculateSingleStep(startShape.TextFrame.TextRange.Font.Size, endShape.TextFrame.TextRange.Font.Size, stepCount);
            }
            // Computed from the raw rotations first and replaced below when the two angles are
            // more than half a turn apart.
            float rotationStep = CalculateSingleStep(startShape.Rotation, endShape.Rotation, stepCount);
            float adjustedRotation;
            // When the two rotations are more than 180 degrees apart, the end rotation is moved
            // by 360 towards the start before the step is computed. For example, start 350 and
            // end 10 become a target of 370.
            if (Math.Abs(startShape.Rotation - endShape.Rotation) > 180)
            {
                // The other direction works the same way: start 10 and end 350 give a target of
                // -10, so the shapes turn backwards through 0 instead of forwards through 180.
                adjustedRotation = endShape.Rotation > startShape.Rotation ? endShape.Rotation - 360 : 360 + endShape.Rotation;
                rotationStep = CalculateSingleStep(startShape.Rotation, adjustedRotation, stepCount);
            }
            // Filled by ComputeFillBlend. The apply loop reads two entries as a solid fill (base
            // R, G, B and transparency, then their per-step deltas) and more than two as gradient
            // stops in pairs of base and delta, each carrying a stop position at index 4.
            List<List<float>> fillSteps = new List<List<float>>();
            fillSteps.Clear();
            List<List<float>> textFillSteps = new List<List<float>>();
            textFillSteps.Clear();
            // Scalar steps for fill transparency and for picture texture scale and offset, for the
            // shape and for its text. They stay 0 when neither shape shows the fill in question,
            // which turns off the matching branches below.
            float fillTransparencyStep = 0;
            float textFillTransparencyStep = 0;
            float textureScaleXStep = 0;
            float textureScaleYStep = 0;
            float textureOffsetXStep = 0;
            float textureOffsetYStep = 0;
            float textTextureScaleXStep = 0;
            float textTextureScaleYStep = 0;
            float textTextureOffsetXStep = 0;
            float textTextureOffsetYStep = 0;
            // Blending runs when either shape shows a fill, not only when both do, so one side may
            // supply the fill on its own.
            if (startShape.Fill.Visible == MsoTriState.msoTrue || endShape.Fill.Visible == MsoTriState.msoTrue)
            {
                // The results come back through ref parameters into the lists and steps declared
                // above; nothing is applied to any shape here.
                ComputeFillBlend(startShape.Fill, endShape.Fill, stepCount, ref fillTransparencyStep, ref fillSteps, ref textureScaleXStep, ref textureScaleYStep, ref textureOffsetXStep, ref textureOffsetYStep);
            }
            // Text fill also needs editable text on both shapes.
            if (ShapeArranger.GetInstance().HasEditableText(startShape) && ShapeArranger.GetInstance().HasEditableText(endShape))
            {
                if (startShape.TextFrame2.TextRange.Font.Fill.Visible == MsoTriState.msoTrue || endShape.TextFrame2.TextRange.Font.Fill.Visible == MsoTriState.msoTrue)
                {
                    // Uses ComputeFillBlendCore because TextFrame2 exposes Office core fill
                    // objects rather than PowerPoint ones.
                    ComputeFillBlendCore(startShape.TextFrame2.TextRange.Font.Fill, endShape.TextFrame2.TextRange.Font.Fill, stepCount, ref textFillTransparencyStep, ref textFillSteps, ref textTextureScaleXStep, ref textTextureScaleYStep, ref textTextureOffsetXStep, ref textTextureOffsetYStep);
                }
            }
            // For lines each colour list is read as R, G, B deltas at indices 0 to 2 with the
            // transparency values after them; each weight list holds the per-step delta at 0 and
            // the start value at 1.
            List<float> lineColorSteps = new List<float>();
            lineColorSteps.Clear();
            List<float> textLineColorSteps = new List<float>();
            textLineColorSteps.Clear();
            List<float> lineWeightSteps = new List<float>();
            lineWeightSteps.Clear();
            List<float> textLineWeightSteps = new List<float>();
            textLineWeightSteps.Clear();
            if (startShape.Line.Visible == MsoTriState.msoTrue || endShape.Line.Visible == MsoTriState.msoTrue)
            {
                // The transparency samples are appended after the colour samples, so the apply
                // loop finds the transparency step at index 3 and its start value at index 4.
                // Changing either helper's output length moves these positions.
                List<float> lineTransparencySteps = BuildScaleSamplesTri(startShape.Line.Transparency, startShape.Line.Visible, endShape.Line.Transparency, endShape.Line.Visible, stepCount);
                lineColorSteps = BuildColorSamplesPpt(startShape.Line.ForeColor, startShape.Line.Visible, endShape.Line.ForeColor, endShape.Line.Visible, stepCount);
                lineColorSteps.AddRange(lineTransparencySteps);
                // Weight is filled in the same branch as colour, so whenever the colour list has
                // data the weight list has been built too; the apply step relies on this when it
                // is entered through the colour test.
                lineWeightSteps = BuildGradientValuesTriState(startShape.Line.Weight, startShape.Line.Visible, endShape.Line.Weight, endShape.Line.Visible, stepCount);
            }
            // Declared outside the branch but only assigned and used inside it.
            List<float> textLineTransparencySteps;
            if (ShapeArranger.GetInstance().HasEditableText(startShape) && ShapeArranger.GetInstance().HasEditableText(endShape))
            {
                // Text outlines are stepped when either shape shows one, again only for shapes
                // that both have editable text.
                if (startShape.TextFrame2.TextRange.Font.Line.Visible == MsoTriState.msoTrue || endShape.TextFrame2.TextRange.Font.Line.Visible == MsoTriState.msoTrue)
                {
                    textLineTransparencySteps = BuildScaleSamplesTri(startShape.TextFrame2.TextRange.Font.Line.Transparency, startShape.TextFrame2.TextRange.Font.Line.Visible, endShape.TextFrame2.TextRange.Font.Line.Transparency, endShape.TextFrame2.TextRange.Font.Line.Visible, stepCount);
                    // BuildColorSamples rather than the Ppt variant, because the text outline
                    // colour is an Office core colour object.
                    textLineColorSteps = BuildColorSamples(startShape.TextFrame2.TextRange.Font.Line.ForeColor, startShape.TextFrame2.TextRange.Font.Line.Visible, endShape.TextFrame2.TextRange.Font.Line.ForeColor, endShape.TextFrame2.TextRange.Font.Line.Visible, stepCount);
                    textLineColorSteps.AddRange(textLineTransparencySteps);
                    textLineWeightSteps = BuildGradientValuesTriState(startShape.TextFrame2.TextRange.Font.Line.Weight, startShape.TextFrame2.TextRange.Font.Line.Visible, endShape.TextFrame2.TextRange.Font.Line.Weight, endShape.TextFrame2.TextRange.Font.Line.Visible, stepCount);
                }
            }
            List<float> shadowBlurSteps = new List<float>();
            shadowBlurSteps.Clear();
            List<float> shadowColorSteps = new List<float>();
            shadowColorSteps.Clear();
            List<float> shadowOffsetXSteps = new List<float>();
            shadowOffsetXSteps.Clear();
            List<float> shadowOffsetYSteps = new List<float>();
            shadowOffsetYSteps.Clear();
            List<float> shadowSizeSteps = new List<float>();
            shadowSizeSteps.Clear();
            List<float> shadowTransparencySteps = new List<float>();
            shadowTransparencySteps.Clear();
            // Shadow values are sampled when either shape shows a shadow. Each numeric list keeps
            // its delta at 0 and its start value at 1; the colour list keeps R, G, B deltas.
            if (startShape.Shadow.Visible == MsoTriState.msoTrue || endShape.Shadow.Visible == MsoTriState.msoTrue)
            {
                shadowBlurSteps = BuildGradientValuesTriState(startShape.Shadow.Blur, startShape.Shadow.Visible, endShape.Shadow.Blur, endShape.Shadow.Visible, stepCount);
                shadowColorSteps = BuildColorSamplesPpt(startShape.Shadow.ForeColor, startShape.Shadow.Visible, endShape.Shadow.ForeColor, endShape.Shadow.Visible, stepCount);
                shadowOffsetXSteps = BuildGradientValuesTriState(startShape.Shadow.OffsetX, startShape.Shadow.Visible, endShape.Shadow.OffsetX, endShape.Shadow.Visible, stepCount);
                shadowOffsetYSteps = BuildGradientValuesTriState(startShape.Shadow.OffsetY, startShape.Shadow.Visible, endShape.Shadow.OffsetY, endShape.Shadow.Visible, stepCount);
                shadowSizeSteps = BuildGradientValuesTriState(startShape.Shadow.Size, startShape.Shadow.Visible, endShape.Shadow.Size, endShape.Shadow.Visible, stepCount);
                // Transparency uses the same scale helper as the line transparency above, and the
                // apply loop reads it as delta at 0 and start at 1.
                shadowTransparencySteps = BuildScaleSamplesTri(startShape.Shadow.Transparency, startShape.Shadow.Visible, endShape.Shadow.Transparency, endShape.Shadow.Visible, stepCount);
            }
            List<float> glowColorSteps = new List<float>();
            glowColorSteps.Clear();
            List<float> glowRadiusSteps = new List<float>();
            glowRadiusSteps.Clear();
            List<float> glowTransparencySteps = new List<float>();
            glowTransparencySteps.Clear();
            // Glow has no visibility flag, so a radius above 0 stands in for one, both to enter
            // this branch and as the per-shape flag passed to each helper.
            if (startShape.Glow.Radius > 0 || endShape.Glow.Radius > 0)
            {
                glowColorSteps = BuildColorSamplesByFlag(startShape.Glow.Color, startShape.Glow.Radius > 0, endShape.Glow.Color, endShape.Glow.Radius > 0, stepCount);
                glowRadiusSteps = BuildGradientValues(startShape.Glow.Radius, startShape.Glow.Radius > 0, endShape.Glow.Radius, endShape.Glow.Radius > 0, stepCount);
                glowTransparencySteps = BuildScaleSamples(startShape.Glow.Transparency, startShape.Glow.Radius > 0, endShape.Glow.Transparency, endShape.Glow.Radius > 0, stepCount);
            }
            float softEdgeStep = 0;
            // Unlike fill, line and shadow, soft edge needs both shapes to have one. If either
            // lacks it the step stays 0 and the in-between shapes keep what they were created
            // with.
            if (startShape.SoftEdge.Type != MsoSoftEdgeType.msoSoftEdgeTypeNone && endShape.SoftEdge.Type != MsoSoftEdgeType.msoSoftEdgeTypeNone)
            {
                softEdgeStep = CalculateSingleStep(startShape.SoftEdge.Radius, endShape.SoftEdge.Radius, stepCount);
            }
            float reflectionBlurStep = 0;
            float reflectionOffsetStep = 0;
            float reflectionSizeStep = 0;
            float reflectionTransparencyStep = 0;
            // Reflection, like soft edge, is stepped only when both shapes have a reflection type
            // other than none; its four values are scalar steps, not lists.
            if (startShape.Reflection.Type != MsoReflectionType.msoReflectionTypeNone && endShape.Reflection.Type != MsoReflectionType.msoReflectionTypeNone)
            {
                reflectionBlurStep = CalculateSingleStep(startShape.Reflection.Blur, endShape.Reflection.Blur, stepCount);
                reflectionOffsetStep = CalculateSingleStep(startShape.Reflection.Offset, endShape.Reflection.Offset, stepCount);
                reflectionSizeStep = CalculateSingleStep(startShape.Reflection.Size, endShape.Reflection.Size, stepCount);
                reflectionTransparencyStep = CalculateSingleStep(startShape.Reflection.Transparency, endShape.Reflection.Transparency, stepCount);
            }
            // Every 3-D list stays empty unless a shape shows 3-D, and an empty list skips its
            // property in the apply loop.
            List<float> bevelBottomDepthSteps = new List<float>();
            bevelBottomDepthSteps.Clear();
            List<float> bevelBottomInsetSteps = new List<float>();
            bevelBottomInsetSteps.Clear();
            List<float> bevelTopDepthSteps = new List<float>();
            bevelTopDepthSteps.Clear();
            List<float> bevelTopInsetSteps = new List<float>();
            bevelTopInsetSteps.Clear();
            List<float> fieldOfViewSteps = new List<float>();
            fieldOfViewSteps.Clear();
            List<float> lightAngleSteps = new List<float>();
            lightAngleSteps.Clear();
            List<float> contourColorSteps = new List<float>();
            contourColorSteps.Clear();
            List<float> extrusionColorSteps = new List<float>();
            extrusionColorSteps.Clear();
            List<float> contourWidthSteps = new List<float>();
            contourWidthSteps.Clear();
            List<float> depthSteps = new List<float>();
            depthSteps.Clear();
            List<float> rotationXSteps = new List<float>();
            rotationXSteps.Clear();
            List<float> rotationYSteps = new List<float>();
            rotationYSteps.Clear();
            List<float> rotationZSteps = new List<float>();
            rotationZSteps.Clear();
            List<float> zSteps = new List<float>();
            zSteps.Clear();
            // The defaults mean not applied: no bevel, no perspective, and the mixed lighting
            // value, which the apply loop treats as no preset to set. threeDSource stays null when
            // neither shape shows 3-D.
            Microsoft.Office.Interop.PowerPoint.ThreeDFormat threeDSource = null;
            MsoBevelType bevelBottomType = MsoBevelType.msoBevelNone;
            MsoBevelType bevelTopType = MsoBevelType.msoBevelNone;
            MsoTriState perspective = MsoTriState.msoFalse;
            MsoLightRigType lighting = MsoLightRigType.msoLightRigMixed;
            if (startShape.ThreeD.Visible == MsoTriState.msoTrue || endShape.ThreeD.Visible == MsoTriState.msoTrue)
            {
                // The start shape's 3-D format is the colour source when it is visible; otherwise
                // the end shape's is used.
                threeDSource = startShape.ThreeD.Visible == MsoTriState.msoTrue ? startShape.ThreeD : endShape.ThreeD;
                if (startShape.ThreeD.BevelBottomType != MsoBevelType.msoBevelNone || endShape.ThreeD.BevelBottomType != MsoBevelType.msoBevelNone)
                {
                    // A bevel type cannot be interpolated, so the start shape's type wins unless
                    // it is none; only depth and inset are stepped.
                    bevelBottomType = startShape.ThreeD.BevelBottomType != MsoBevelType.msoBevelNone ? startShape.ThreeD.BevelBottomType : endShape.ThreeD.BevelBottomType;
                    bevelBottomDepthSteps = BuildGradientValuesTriState(startShape.ThreeD.BevelBottomDepth, startShape.ThreeD.Visible, endShape.ThreeD.BevelBottomDepth, endShape.ThreeD.Visible, stepCount);
                    bevelBottomInsetSteps = BuildGradientValuesTriState(startShape.ThreeD.BevelBottomInset, startShape.ThreeD.Visible, endShape.ThreeD.BevelBottomInset, endShape.ThreeD.Visible, stepCount);
                }
                if (startShape.ThreeD.BevelTopType != MsoBevelType.msoBevelNone || endShape.ThreeD.BevelTopType != MsoBevelType.msoBevelNone)
                {
                    // Same rule for the top bevel: the start shape's type unless it is none.
                    bevelTopType = startShape.ThreeD.BevelTopType != MsoBevelType.msoBevelNone ? startShape.ThreeD.BevelTopType : endShape.ThreeD.BevelTopType;
                    bevelTopDepthSteps = BuildGradientValuesTriState(startShape.ThreeD.BevelTopDepth, startShape.ThreeD.Visible, endShape.ThreeD.BevelTopDepth, endShape.ThreeD.Visible, stepCount);
                    bevelTopInsetSteps = BuildGradientValuesTriState(startShape.ThreeD.BevelTopInset, startShape.ThreeD.Visible, endShape.ThreeD.BevelTopInset, endShape.ThreeD.Visible, stepCount);
                }
                // Perspective is switched on for the in-between shapes when either input uses it.
                if (startShape.ThreeD.Perspective == MsoTriState.msoTrue || endShape.ThreeD.Perspective == MsoTriState.msoTrue)
                {
                    perspective = MsoTriState.msoTrue;
                    fieldOfViewSteps = BuildGradientValuesTriState(startShape.ThreeD.FieldOfView, startShape.ThreeD.Visible, endShape.ThreeD.FieldOfView, endShape.ThreeD.Visible, stepCount);
                }
                if (startShape.ThreeD.PresetLighting != MsoLightRigType.msoLightRigMixed || endShape.ThreeD.PresetLighting != MsoLightRigType.msoLightRigMixed)
                {
                    // The start shape's lighting preset wins unless it is mixed, in which case the
                    // end shape's preset is used.
                    lighting = startShape.ThreeD.PresetLighting == MsoLightRigType.msoLightRigMixed ? endShape.ThreeD.PresetLighting : startShape.ThreeD.PresetLighting;
                    lightAngleSteps = BuildGradientValuesTriState(startShape.ThreeD.LightAngle, startShape.ThreeD.Visible, endShape.ThreeD.LightAngle, endShape.ThreeD.Visible, stepCount);
                }
                contourWidthSteps = BuildGradientValuesTriState(startShape.ThreeD.ContourWidth, startShape.ThreeD.Visible, endShape.ThreeD.ContourWidth, endShape.ThreeD.Visible, stepCount);
                // Contour colour is sampled only when the contour width changes between the
                // shapes, that is a nonzero delta at index 0. The apply loop likewise sets the
                // colour only inside its width branch.
                if (contourWidthSteps.Count > 1 && !GeometryHelper.FloatApproxEqual(contourWidthSteps[0], 0, 0.00001f))
                {
                    contourColorSteps = BuildColorSamplesPpt(startShape.ThreeD.ContourColor, startShape.ThreeD.Visible, endShape.ThreeD.ContourColor, endShape.ThreeD.Visible, stepCount);
                }
                // Depth is always sampled when 3-D is visible; a zero delta leaves it unset later.
                depthSteps = BuildGradientValuesTriState(startShape.ThreeD.Depth, startShape.ThreeD.Visible, endShape.ThreeD.Depth, endShape.ThreeD.Visible, stepCount);
                // Extrusion colour follows the same rule with depth: it is sampled only when the
                // depth changes.
                if (depthSteps.Count > 1 && !GeometryHelper.FloatApproxEqual(depthSteps[0], 0, 0.00001f))
                {
                    if (startShape.ThreeD.ExtrusionColor.Type != MsoColorType.msoColorTypeMixed || endShape.ThreeD.ExtrusionColor.Type != MsoColorType.msoColorTypeMixed)
                    {
                        // A shape whose extrusion colour type is mixed is passed as having no
                        // colour, so the other shape supplies the values.
                        extrusionColorSteps = BuildColorSamplesPptByFlag(startShape.ThreeD.ExtrusionColor, startShape.ThreeD.Visible == MsoTriState.msoTrue && startShape.ThreeD.ExtrusionColor.Type != MsoColorType.msoColorTypeMixed, endShape.ThreeD.ExtrusionColor, endShape.ThreeD.Visible == MsoTriState.msoTrue && endShape.ThreeD.ExtrusionColor.Type != MsoColorType.msoColorTypeMixed, stepCount);
                    }
                }
                // A failure reading the 3-D rotations leaves the remaining lists empty, so those
                // properties are skipped in the apply loop instead of ending the morph. A failure
                // on Z alone is caught separately, so the X, Y and Z rotation lists survive it.
                try
                {
                    rotationXSteps = BuildGradientValuesTriState(startShape.ThreeD.RotationX, startShape.ThreeD.Visible, endShape.ThreeD.RotationX, endShape.ThreeD.Visible, stepCount);
                    rotationYSteps = BuildGradientValuesTriState(startShape.ThreeD.RotationY, startShape.ThreeD.Visible, endShape.ThreeD.RotationY, endShape.ThreeD.Visible, stepCount);
                    rotationZSteps = BuildGradientValuesTriState(startShape.ThreeD.RotationZ, startShape.ThreeD.Visible, endShape.ThreeD.RotationZ, endShape.ThreeD.Visible, stepCount);
                    try
                    {
                        zSteps = BuildGradientValuesTriState(startShape.ThreeD.Z, startShape.ThreeD.Visible, endShape.ThreeD.Z, endShape.ThreeD.Visible, stepCount);
                    }
                    catch (SystemException)
                    {
                    }
                }
                catch
                {
                }
            }
            // New freeforms are built in the start shape's shapes collection, and the effects go
            // on the timeline found from the start shape.
            Microsoft.Office.Interop.PowerPoint.Shapes parentShapes = PowerPointHelpers.GetParentShapes(startShape);
            Microsoft.Office.Interop.PowerPoint.TimeLine timeLine = PowerPointHelpers.GetShapeTimeLine(startShape);
            // This list holds only the new in-between shapes. The start shape and the end shape
            // are never in the list while steps are applied, so they stay as they are.
            List<Microsoft.Office.Interop.PowerPoint.Shape> stepShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            // Runs stepCount - 1 times, once for each requested in-between shape.
            for (int step = 1; step < stepCount; step++)
            {
                // Besides equal node counts, both outlines must have produced the same number of
                // segments; if not, this step falls back to a pasted copy.
                if (canMorphPaths && pathSegments.Count == 2 && pathSegments[0].Count == pathSegments[1].Count)
                {
                    // The builder starts at the interpolated first point of the first segment. For
                    // x going from 0 to 40 with stepCount 4, step 1 starts at 10 and step 3 at 30.
                    Microsoft.Office.Interop.PowerPoint.FreeformBuilder builder = parentShapes.BuildFreeform(MsoEditingType.msoEditingAuto, (pathSegments[1][0].Points[0].X - pathSegments[0][0].Points[0].X) / stepCount * step + pathSegments[0][0].Points[0].X, (pathSegments[1][0].Points[0].Y - pathSegments[0][0].Points[0].Y) / stepCount * step + pathSegments[0][0].Points[0].Y);
                    for (int segmentIndex = 0; segmentIndex < pathSegments[0].Count; segmentIndex++)
                    {
                        // Segments are paired by position in the two lists.
                        PathSegment fromSegment = pathSegments[0][segmentIndex];
                        PathSegment toSegment = pathSegments[1][segmentIndex];
                        // When one side is a curve and the other a line, the line becomes a curve
                        // whose two control points both sit on its start point, so both sides have
                        // four points. The change is made on the shared segment objects, so it
                        // happens on the first step and later steps already see curves.
                        if (fromSegment.SegmentType == MsoSegmentType.msoSegmentCurve || toSegment.SegmentType == MsoSegmentType.msoSegmentCurve)
                        {
                            if (fromSegment.SegmentType == MsoSegmentType.msoSegmentLine)
                            {
                                fromSegment.SegmentType = MsoSegmentType.msoSegmentCurve;
                                fromSegment.Points.Insert(1, new System.Drawing.PointF(fromSegment.Points[0].X, fromSegment.Points[0].Y));
                                fromSegment.Points.Insert(1, new System.Drawing.PointF(fromSegment.Points[0].X, fromSegment.Points[0].Y));
                            }
                            if (toSegment.SegmentType == MsoSegmentType.msoSegmentLine)
                            {
                                toSegment.SegmentType = MsoSegmentType.msoSegmentCurve;
                                toSegment.Points.Insert(1, new System.Drawing.PointF(toSegment.Points[0].X, toSegment.Points[0].Y));
                                toSegment.Points.Insert(1, new System.Drawing.PointF(toSegment.Points[0].X, toSegment.Points[0].Y));
                            }
                        }
                        // A line adds one interpolated end point; the trailing zeros fill the
                        // control coordinates a line does not use.
                        if (fromSegment.SegmentType == MsoSegmentType.msoSegmentLine)
                        {
                            builder.AddNodes(MsoSegmentType.msoSegmentLine, fromSegment.EditingType, (toSegment.Points[1].X - fromSegment.Points[1].X) / stepCount * step + fromSegment.Points[1].X, (toSegment.Points[1].Y - fromSegment.Points[1].Y) / stepCount * step + fromSegment.Points[1].Y, 0, 0, 0, 0);
                        }
                        else
                        {
                            // A curve interpolates both control points and the end, each as (to -
                            // from) / stepCount * step + from.
                            builder.AddNodes(MsoSegmentType.msoSegmentCurve, fromSegment.EditingType, (toSegment.Points[1].X - fromSegment.Points[1].X) / stepCount * step + fromSegment.Points[1].X, (toSegment.Points[1].Y - fromSegment.Points[1].Y) / stepCount * step + fromSegment.Points[1].Y, (toSegment.Points[2].X - fromSegment.Points[2].X) / stepCount * step + fromSegment.Points[2].X, (toSegment.Points[2].Y - fromSegment.Points[2].Y) / stepCount * step + fromSegment.Points[2].Y, (toSegment.Points[3].X - fromSegment.Points[3].X) / stepCount * step + fromSegment.Points[3].X, (toSegment.Points[3].Y - fromSegment.Points[3].Y) / stepCount * step + fromSegment.Points[3].Y);
                        }
                    }
                    // The built freeform is a new shape and receives the stepped formatting in the
                    // apply loop below.
                    stepShapes.Add(builder.ConvertToShape());
                }
                else
                {
                    // Without outline morphing, each step starts as a pasted copy of the start
                    // shape. A null result adds nothing, so fewer shapes than requested can come
                    // out.
                    Microsoft.Office.Interop.PowerPoint.Shape copy = PowerPointHelper2.PasteShapeCopy(startShape, false, true, false);
                    if (copy != null)
                    {
                        stepShapes.Add(copy);
                    }
                }
            }
            // The step index is 1-based and runs over every collected shape. With three entries and
            // a centre step of 25 from x = 100 to x = 200, the shapes land at 125, 150 and
            // 175. A copy that could not be pasted is absent from the list, so later shapes shift
            // down one index.
            for (int stepIndex = 1; stepIndex <= stepShapes.Count; stepIndex++)
            {
                // The list index is one below the step index.
                Microsoft.Office.Interop.PowerPoint.Shape stepShape = stepShapes[stepIndex - 1];
                // Size, centre, font size and rotation share one try block, so a failure in one of
                // them skips the later ones for this shape; rotation is set last.
                try
                {
                    // The lock is saved and put back around the resize. Non-pictures are unlocked
                    // so width and height can take separate values; pictures stay locked, so each
                    // assignment rescales both sides proportionally.
                    MsoTriState lockAspect = stepShape.LockAspectRatio;
                    stepShape.LockAspectRatio = stepShape.Type == MsoShapeType.msoPicture ? MsoTriState.msoTrue : MsoTriState.msoFalse;
                    // A zero delta leaves that dimension as the shape was created.
                    if (!GeometryHelper.FloatApproxEqual(sizeStep.Width, 0, 0.00001f))
                    {
                        // Width is start width plus delta times the step index, measured from the
                        // start shape, not from the new shape's own width.
                        stepShape.Width = startShape.Width + sizeStep.Width * stepIndex;
                    }
                    if (!GeometryHelper.FloatApproxEqual(sizeStep.Height, 0, 0.00001f))
                    {
                        stepShape.Height = startShape.Height + sizeStep.Height * stepIndex;
                    }
                    stepShape.LockAspectRatio = lockAspect;
                    // Centring runs after resizing, because a resize can move the centre. With no
                    // centre delta the shape is still placed on the start shape's centre.
                    if (!GeometryHelper.FloatApproxEqual(centerStep.Width, 0, 0.00001f) || !GeometryHelper.FloatApproxEqual(centerStep.Height, 0, 0.00001f))
                    {
                        // Step 2 with a start centre at x = 100 and a delta of 25 places the
                        // centre at x = 150.
                        ShapeArranger.GetInstance().MoveShapeCenterTo(stepShape, new System.Drawing.PointF(startCenter.X + centerStep.Width * stepIndex, startCenter.Y + centerStep.Height * stepIndex));
                    }
                    else
                    {
                        ShapeArranger.GetInstance().MoveShapeCenterTo(stepShape, startCenter);
                    }
                    // The step is nonzero only when both shapes had editable text.
                    if (!GeometryHelper.FloatApproxEqual(fontSizeStep, 0, 0.00001f))
                    {
                        stepShape.TextFrame.TextRange.Font.Size = startShape.TextFrame.TextRange.Font.Size + fontSizeStep * stepIndex;
                    }
                    if (!GeometryHelper.FloatApproxEqual(rotationStep, 0, 0.00001f))
                    {
                        // Rotation is the start rotation plus the step times the index, and may go
                        // beyond 360 or below 0 when the target was moved by a full turn above.
                        stepShape.Rotation = startShape.Rotation + rotationStep * stepIndex;
                    }
                }
                catch
                {
                }
                // Fill is applied in its own try block, so a failure here leaves the size,
                // position and rotation already set.
                try
                {
                    // More than one entry means ComputeFillBlend produced colour data; one or none
                    // means only transparency is stepped.
                    if (fillSteps.Count > 1)
                    {
                        if (fillSteps.Count == 2)
                        {
                            // Solid case: entry 0 holds the base colour and transparency, entry 1
                            // the per-step deltas. A red channel of 200 with a delta of -20 gives
                            // 180, 160 and 140 over three shapes.
                            System.Drawing.Color baseColor = System.Drawing.Color.FromArgb((int)fillSteps[0][0], (int)fillSteps[0][1], (int)fillSteps[0][2]);
                            float baseTransparency = fillSteps[0][3];
                            // The shape is made solid first so a gradient or picture fill on the
                            // copy does not stay.
                            stepShape.Fill.Solid();
                            // Each channel is base plus delta times the step index, and the three
                            // sums are passed to ClampToHex for the RGB value.
                            stepShape.Fill.ForeColor.RGB = ColorMatcher.ClampToHex((int)(baseColor.R + fillSteps[1][0] * stepIndex), (int)(baseColor.G + fillSteps[1][1] * stepIndex), (int)(baseColor.B + fillSteps[1][2] * stepIndex));
                            stepShape.Fill.Transparency = baseTransparency + fillSteps[1][3] * stepIndex;
                        }
                        else if (fillSteps.Count > 2)
                        {
                            // The fill is first turned into a two-stop gradient; each stop is then
                            // overwritten from the list, and any stop beyond the existing ones is
                            // inserted.
                            stepShape.Fill.TwoColorGradient(MsoGradientStyle.msoGradientHorizontal, 1);
                            try
                            {
                                // Entries come in pairs: base at an even index, deltas at the next
                                // odd one. The body moves the index onto the delta entry, and the
                                // loop increment then lands on the next base. With four entries,
                                // index 1 maps to stop 1 and index 3 to stop 2, through index / 2
                                // + 1.
                                for (int stopIndex = 0; stopIndex < fillSteps.Count; stopIndex++)
                                {
                                    System.Drawing.Color stopColor = System.Drawing.Color.FromArgb((int)fillSteps[stopIndex][0], (int)fillSteps[stopIndex][1], (int)fillSteps[stopIndex][2]);
                                    float stopTransparency = fillSteps[stopIndex][3];
                                    float stopPosition = fillSteps[stopIndex][4];
                                    stopIndex += 1;
                                    // Position, transparency and colour each add their delta times
                                    // the step index to the base value.
                                    stopPosition = stopPosition + fillSteps[stopIndex][4] * stepIndex;
                                    float newTransparency = stopTransparency + fillSteps[stopIndex][3] * stepIndex;
                                    int stopRgb = ColorMatcher.ClampToHex((int)(stopColor.R + fillSteps[stopIndex][0] * stepIndex), (int)(stopColor.G + fillSteps[stopIndex][1] * stepIndex), (int)(stopColor.B + fillSteps[stopIndex][2] * stepIndex));
                                    // Gradient stops are numbered from 1; a stop that does not
                                    // exist yet is appended with Insert.
                                    if (stopIndex / 2 < stepShape.Fill.GradientStops.Count)
                                    {
                                        stepShape.Fill.GradientStops[stopIndex / 2 + 1].Position = stopPosition;
                                        stepShape.Fill.GradientStops[stopIndex / 2 + 1].Color.RGB = stopRgb;
                                        stepShape.Fill.GradientStops[stopIndex / 2 + 1].Transparency = newTransparency;
                                    }
                                    else
                                    {
                                        stepShape.Fill.GradientStops.Insert(stopRgb, stopPosition, newTransparency);
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    else
                    {
                        // Without colour data only transparency moves, starting from whichever
                        // shape shows a fill, the start shape first.
                        if (!GeometryHelper.FloatApproxEqual(fillTransparencyStep, 0, 0.00001f))
                        {
                            stepShape.Fill.Transparency = (startShape.Fill.Visible == MsoTriState.msoTrue ? startShape.Fill.Transparency : endShape.Fill.Transparency) + fillTransparencyStep * stepIndex;
                        }
                    }
                }
                catch
                {
                }
                try
                {
                    // Text fill follows the shape fill rules, but only on step shapes that have a
                    // text frame.
                    if (textFillSteps.Count > 1 && stepShape.HasTextFrame == MsoTriState.msoTrue)
                    {
                        if (textFillSteps.Count == 2)
                        {
                            // Solid text case: entry 0 is the base, entry 1 the per-step deltas.
                            System.Drawing.Color textBaseColor = System.Drawing.Color.FromArgb((int)textFillSteps[0][0], (int)textFillSteps[0][1], (int)textFillSteps[0][2]);
                            float textBaseTransparency = textFillSteps[0][3];
                            stepShape.TextFrame2.TextRange.Font.Fill.Solid();
                            stepShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = ColorMatcher.ClampToHex((int)(textBaseColor.R + textFillSteps[1][0] * stepIndex), (int)(textBaseColor.G + textFillSteps[1][1] * stepIndex), (int)(textBaseColor.B + textFillSteps[1][2] * stepIndex));
                            stepShape.TextFrame2.TextRange.Font.Fill.Transparency = textBaseTransparency + textFillSteps[1][3] * stepIndex;
                        }
                        else if (textFillSteps.Count > 2)
                        {
                            // As for the shape fill, a two-stop gradient is set up and then
                            // overwritten stop by stop.
                            stepShape.TextFrame2.TextRange.Font.Fill.TwoColorGradient(MsoGradientStyle.msoGradientHorizontal, 1);
                            try
                            {
                                // Same pairing as the shape gradient: base at even indices, deltas
                                // at odd ones, stop number index / 2 + 1.
                                for (int textStopIndex = 0; textStopIndex < textFillSteps.Count; textStopIndex++)
                                {
                                    System.Drawing.Color textStopColor = System.Drawing.Color.FromArgb((int)textFillSteps[textStopIndex][0], (int)textFillSteps[textStopIndex][1], (int)textFillSteps[textStopIndex][2]);
                                    float textStopTransparency = textFillSteps[textStopIndex][3];
                                    float textStopPosition = textFillSteps[textStopIndex][4];
                                    textStopIndex += 1;
                                    textStopPosition = textStopPosition + textFillSteps[textStopIndex][4] * stepIndex;
                                    float textNewTransparency = textStopTransparency + textFillSteps[textStopIndex][3] * stepIndex;
                                    int textStopRgb = ColorMatcher.ClampToHex((int)(textStopColor.R + textFillSteps[textStopIndex][0] * stepIndex), (int)(textStopColor.G + textFillSteps[textStopIndex][1] * stepIndex), (int)(textStopColor.B + textFillSteps[textStopIndex][2] * stepIndex));
                                    if (textStopIndex / 2 < stepShape.TextFrame2.TextRange.Font.Fill.GradientStops.Count)
                                    {
                                        stepShape.TextFrame2.TextRange.Font.Fill.GradientStops[textStopIndex / 2 + 1].Position = textStopPosition;
                                        stepShape.TextFrame2.TextRange.Font.Fill.GradientStops[textStopIndex / 2 + 1].Color.RGB = textStopRgb;
                                        stepShape.TextFrame2.TextRange.Font.Fill.GradientStops[textStopIndex / 2 + 1].Transparency = textNewTransparency;
                                    }
                                    else
                                    {
                                        stepShape.TextFrame2.TextRange.Font.Fill.GradientStops.Insert(textStopRgb, textStopPosition, textNewTransparency);
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    else
                    {
                        // Transparency-only fallback for text, based on the start shape's text
                        // fill when it is visible, otherwise the end shape's.
                        if (!GeometryHelper.FloatApproxEqual(textFillTransparencyStep, 0, 0.00001f))
                        {
                            if (stepShape.HasTextFrame == MsoTriState.msoTrue)
                            {
                                stepShape.TextFrame2.TextRange.Font.Fill.Transparency = (startShape.TextFrame2.TextRange.Font.Fill.Visible == MsoTriState.msoTrue ? startShape.TextFrame2.TextRange.Font.Fill.Transparency : endShape.TextFrame2.TextRange.Font.Fill.Transparency) + textFillTransparencyStep * stepIndex;
                            }
                        }
                    }
                }
                catch
                {
                }
                try
                {
                    // The && binds before the final ||, so a nonzero fill transparency step on its
                    // own enters this block whatever the fill type. All five values are the start
                    // shape's fill value plus the step times the index.
                    if (stepShape.Fill.Type == MsoFillType.msoFillPicture && (!GeometryHelper.FloatApproxEqual(textureScaleXStep, 0, 0.00001f) || !GeometryHelper.FloatApproxEqual(textureScaleYStep, 0, 0.00001f) || !GeometryHelper.FloatApproxEqual(textureOffsetXStep, 0, 0.00001f) || !GeometryHelper.FloatApproxEqual(textureOffsetYStep, 0, 0.00001f)) || !GeometryHelper.FloatApproxEqual(fillTransparencyStep, 0, 0.00001f))
                    {
                        stepShape.Fill.TextureHorizontalScale = startShape.Fill.TextureHorizontalScale + textureScaleXStep * stepIndex;
                        stepShape.Fill.TextureVerticalScale = startShape.Fill.TextureVerticalScale + textureScaleYStep * stepIndex;
                        stepShape.Fill.TextureOffsetX = startShape.Fill.TextureOffsetX + textureOffsetXStep * stepIndex;
                        stepShape.Fill.TextureOffsetY = startShape.Fill.TextureOffsetY + textureOffsetYStep * stepIndex;
                        stepShape.Fill.Transparency = startShape.Fill.Transparency + fillTransparencyStep * stepIndex;
                    }
                }
                catch
                {
                }
                try
                {
                    // For text, a picture fill and a text frame are both required before any of
                    // the five steps is checked.
                    if (stepShape.TextFrame2.TextRange.Font.Fill.Type == MsoFillType.msoFillPicture && stepShape.HasTextFrame == MsoTriState.msoTrue)
                    {
                        if (!GeometryHelper.FloatApproxEqual(textTextureScaleXStep, 0, 0.00001f) || !GeometryHelper.FloatApproxEqual(textTextureScaleYStep, 0, 0.00001f) || !GeometryHelper.FloatApproxEqual(textTextureOffsetXStep, 0, 0.00001f) || !GeometryHelper.FloatApproxEqual(textTextureOffsetYStep, 0, 0.00001f) || !GeometryHelper.FloatApproxEqual(textFillTransparencyStep, 0, 0.00001f))
                        {
                            // Texture scale and offset are read from the start shape's text fill,
                            // not from the step shape.
                            stepShape.TextFrame2.TextRange.Font.Fill.TextureHorizontalScale = startShape.TextFrame2.TextRange.Font.Fill.TextureHorizontalScale + textTextureScaleXStep * stepIndex;
                            stepShape.TextFrame2.TextRange.Font.Fill.TextureVerticalScale = startShape.TextFrame2.TextRange.Font.Fill.TextureVerticalScale + textTextureScaleYStep * stepIndex;
                            stepShape.TextFrame2.TextRange.Font.Fill.TextureOffsetX = startShape.TextFrame2.TextRange.Font.Fill.TextureOffsetX + textTextureOffsetXStep * stepIndex;
                            stepShape.TextFrame2.TextRange.Font.Fill.TextureOffsetY = startShape.TextFrame2.TextRange.Font.Fill.TextureOffsetY + textTextureOffsetYStep * stepIndex;
                            stepShape.TextFrame2.TextRange.Font.Fill.Transparency = startShape.TextFrame2.TextRange.Font.Fill.Transparency + textFillTransparencyStep * stepIndex;
                        }
                    }
                }
                catch
                {
                }
                try
                {
                    // Entered when the weight changes or any line colour data exists. The shape
                    // gets a visible line; weight is start plus delta times index, colour adds the
                    // R, G, B deltas to the base colour, and transparency takes index 4 as base
                    // and index 3 as step.
                    if (lineWeightSteps.Count > 1 && !GeometryHelper.FloatApproxEqual(lineWeightSteps[0], 0, 0.00001f) || lineColorSteps.Count > 0)
                    {
                        stepShape.Line.Visible = MsoTriState.msoTrue;
                        stepShape.Line.Weight = lineWeightSteps[1] + lineWeightSteps[0] * stepIndex;
                        // The base colour comes from the start shape's line when it is visible,
                        // otherwise from the end shape's, decoded with FromBgrHex before the
                        // deltas are added.
                        var lineColor = ColorMatcher.FromBgrHex(startShape.Line.Visible == MsoTriState.msoTrue ? startShape.Line.ForeColor.RGB : endShape.Line.ForeColor.RGB);
                        stepShape.Line.ForeColor.RGB = ColorMatcher.ClampToHex((int)(lineColor.R + lineColorSteps[0] * stepIndex), (int)(lineColor.G + lineColorSteps[1] * stepIndex), (int)(lineColor.B + lineColorSteps[2] * stepIndex));
                        stepShape.Line.Transparency = lineColorSteps[4] + lineColorSteps[3] * stepIndex;
                    }
                }
                catch
                {
                }
                try
                {
                    // Same rules for the text outline, using the text lists built earlier; the try
                    // block also covers shapes without text.
                    if (textLineWeightSteps.Count > 1 && !GeometryHelper.FloatApproxEqual(textLineWeightSteps[0], 0, 0.00001f) || textLineColorSteps.Count > 0)
                    {
                        stepShape.TextFrame2.TextRange.Font.Line.Visible = MsoTriState.msoTrue;
                        stepShape.TextFrame2.TextRange.Font.Line.Weight = textLineWeightSteps[1] + textLineWeightSteps[0] * stepIndex;
                        var textLineColor = ColorMatcher.FromBgrHex(startShape.TextFrame2.TextRange.Font.Line.Visible == MsoTriState.msoTrue ? startShape.TextFrame2.TextRange.Font.Line.ForeColor.RGB : endShape.TextFrame2.TextRange.Font.Line.ForeColor.RGB);
                        stepShape.TextFrame2.TextRange.Font.Line.ForeColor.RGB = ColorMatcher.ClampToHex((int)(textLineColor.R + textLineColorSteps[0] * stepIndex), (int)(textLineColor.G + textLineColorSteps[1] * stepIndex), (int)(textLineColor.B + textLineColorSteps[2] * stepIndex));
                        stepShape.TextFrame2.TextRange.Font.Line.Transparency = textLineColorSteps[4] + textLineColorSteps[3] * stepIndex;
                    }
                }
                catch
                {
                }
                try
                {
                    // Entered when any shadow list has a nonzero delta or any colour data exists.
                    // All six lists come from the same branch, so when one has data the others do
                    // too.
                    if (shadowBlurSteps.Count > 1 && !GeometryHelper.FloatApproxEqual(shadowBlurSteps[0], 0, 0.00001f) || (shadowOffsetXSteps.Count > 1 && !GeometryHelper.FloatApproxEqual(shadowOffsetXSteps[0], 0, 0.00001f) || (shadowOffsetYSteps.Count > 1 && !GeometryHelper.FloatApproxEqual(shadowOffsetYSteps[0], 0, 0.00001f) || (shadowSizeSteps.Count > 1 && !GeometryHelper.FloatApproxEqual(shadowSizeSteps[0], 0, 0.00001f) || (shadowTransparencySteps.Count > 1 && !GeometryHelper.FloatApproxEqual(shadowTransparencySteps[0], 0, 0.00001f) || shadowColorSteps.Count > 0)))))
                    {
                        // The visible shadow, start first, supplies the base colour; the numeric
                        // values use the start values stored at index 1 of each list.
                        var shadowSource = startShape.Shadow.Visible == MsoTriState.msoTrue ? startShape.Shadow : endShape.Shadow;
                        stepShape.Shadow.Visible = MsoTriState.msoTrue;
                        var shadowColor = ColorMatcher.FromBgrHex(PowerPointHelpers.ResolveColorRgb(shadowSource.ForeColor));
                        stepShape.Shadow.ForeColor.RGB = ColorMatcher.ClampToHex((int)(shadowColor.R + shadowColorSteps[0] * stepIndex), (int)(shadowColor.G + shadowColorSteps[1] * stepIndex), (int)(shadowColor.B + shadowColorSteps[2] * stepIndex));
                        // Each numeric shadow value is the stored start value plus the delta times
                        // the step index.
                        stepShape.Shadow.Blur = shadowBlurSteps[1] + shadowBlurSteps[0] * stepIndex;
                        stepShape.Shadow.OffsetX = shadowOffsetXSteps[1] + shadowOffsetXSteps[0] * stepIndex;
                        stepShape.Shadow.OffsetY = shadowOffsetYSteps[1] + shadowOffsetYSteps[0] * stepIndex;
                        stepShape.Shadow.Size = shadowSizeSteps[1] + shadowSizeSteps[0] * stepIndex;
                        stepShape.Shadow.Transparency = shadowTransparencySteps[1] + shadowTransparencySteps[0] * stepIndex;
                    }
                }
                catch
                {
                }
                try
                {
                    // Glow is applied when radius or transparency changes or colour data exists.
                    if (glowRadiusSteps.Count > 1 && !GeometryHelper.FloatApproxEqual(glowRadiusSteps[0], 0, 0.00001f) || glowTransparencySteps.Count > 1 && !GeometryHelper.FloatApproxEqual(glowTransparencySteps[0], 0, 0.00001f) || glowColorSteps.Count > 0)
                    {
                        // The base colour comes from the shape with a positive radius, the start
                        // shape first.
                        var glowSource = startShape.Glow.Radius > 0 ? startShape.Glow : endShape.Glow;
                        var glowColor = ColorMatcher.FromBgrHex(PowerPointHelpers.ResolveCoreColorRgb(glowSource.Color));
                        stepShape.Glow.Color.RGB = ColorMatcher.ClampToHex((int)(glowColor.R + glowColorSteps[0] * stepIndex), (int)(glowColor.G + glowColorSteps[1] * stepIndex), (int)(glowColor.B + glowColorSteps[2] * stepIndex));
                        stepShape.Glow.Radius = glowRadiusSteps[1] + glowRadiusSteps[0] * stepIndex;
                        stepShape.Glow.Transparency = glowTransparencySteps[1] + glowTransparencySteps[0] * stepIndex;
                    }
                }
                catch
                {
                }
                try
                {
                    // Nonzero only when both shapes had a soft edge, per the rule above.
                    if (!GeometryHelper.FloatApproxEqual(softEdgeStep, 0, 0.00001f))
                    {
                        // Radius is the start shape's radius plus the step times the index.
                        stepShape.SoftEdge.Radius = startShape.SoftEdge.Radius + softEdgeStep * stepIndex;
                    }
                }
                catch
                {
                }
                try
                {
                    // Checks only the start shape's type; the steps can only be nonzero when both
                    // shapes had a reflection.
                    if (startShape.Reflection.Type != MsoReflectionType.msoReflectionTypeNone)
                    {
                        if (!GeometryHelper.FloatApproxEqual(reflectionBlurStep, 0, 0.00001f) || !GeometryHelper.FloatApproxEqual(reflectionOffsetStep, 0, 0.00001f) || !GeometryHelper.FloatApproxEqual(reflectionSizeStep, 0, 0.00001f) || !GeometryHelper.FloatApproxEqual(reflectionTransparencyStep, 0, 0.00001f))
                        {
                            // All four reflection values are set together whenever any of them
                            // changes, each from the start shape's value.
                            stepShape.Reflection.Blur = startShape.Reflection.Blur + reflectionBlurStep * stepIndex;
                            stepShape.Reflection.Offset = startShape.Reflection.Offset + reflectionOffsetStep * stepIndex;
                            stepShape.Reflection.Size = startShape.Reflection.Size + reflectionSizeStep * stepIndex;
                            stepShape.Reflection.Transparency = startShape.Reflection.Transparency + reflectionTransparencyStep * stepIndex;
                        }
                    }
                }
                catch
                {
                }
                // This test is outside any try block and reads only list counts and entries
                // guarded by those counts. Any changing 3-D value, or any contour or extrusion
                // colour data, turns 3-D on for the shape.
                if (bevelBottomDepthSteps.Count > 1 && !GeometryHelper.FloatApproxEqual(bevelBottomDepthSteps[0], 0, 0.00001f) || (bevelBottomInsetSteps.Count > 1 && !GeometryHelper.FloatApproxEqual(bevelBottomInsetSteps[0], 0, 0.00001f) || (bevelTopDepthSteps.Count > 1 && !GeometryHelper.FloatApproxEqual(bevelTopDepthSteps[0], 0, 0.00001f) || (bevelTopInsetSteps.Count > 1 && !GeometryHelper.FloatApproxEqual(bevelTopInsetSteps[0], 0, 0.00001f) || (fieldOfViewSteps.Count > 1 && !GeometryHelper.FloatApproxEqual(fieldOfViewSteps[0], 0, 0.00001f) || (lightAngleSteps.Count > 1 && !GeometryHelper.FloatApproxEqual(lightAngleSteps[0], 0, 0.00001f) || (contourWidthSteps.Count > 1 && !GeometryHelper.FloatApproxEqual(contourWidthSteps[0], 0, 0.00001f) || (depthSteps.Count > 1 && !GeometryHelper.FloatApproxEqual(depthSteps[0], 0, 0.00001f) || (rotationXSteps.Count > 1 && !GeometryHelper.FloatApproxEqual(rotationXSteps[0], 0, 0.00001f) || (rotationYSteps.Count > 1 && !GeometryHelper.FloatApproxEqual(rotationYSteps[0], 0, 0.00001f) || (rotationZSteps.Count > 1 && !GeometryHelper.FloatApproxEqual(rotationZSteps[0], 0, 0.00001f) || (zSteps.Count > 1 && !GeometryHelper.FloatApproxEqual(zSteps[0], 0, 0.00001f) || (contourColorSteps.Count > 0 || extrusionColorSteps.Count > 0)))))))))))))
                {
                    stepShape.ThreeD.Visible = MsoTriState.msoTrue;
                    try
                    {
                        // A bevel type is set even when depth and inset do not change; the numeric
                        // values follow only when their delta is nonzero.
                        if (bevelBottomType != MsoBevelType.msoBevelNone)
                        {
                            stepShape.ThreeD.BevelBottomType = bevelBottomType;
                            if (bevelBottomDepthSteps.Count > 1 && !GeometryHelper.FloatApproxEqual(bevelBottomDepthSteps[0], 0, 0.00001f))
                            {
                                stepShape.ThreeD.BevelBottomDepth = bevelBottomDepthSteps[1] + bevelBottomDepthSteps[0] * stepIndex;
                            }
                            if (bevelBottomInsetSteps.Count > 1 && !GeometryHelper.FloatApproxEqual(bevelBottomInsetSteps[0], 0, 0.00001f))
                            {
                                stepShape.ThreeD.BevelBottomInset = bevelBottomInsetSteps[1] + bevelBottomInsetSteps[0] * stepIndex;
                            }
                        }
                        if (bevelTopType != MsoBevelType.msoBevelNone)
                        {
                            stepShape.ThreeD.BevelTopType = bevelTopType;
                            if (bevelTopDepthSteps.Count > 1 && !GeometryHelper.FloatApproxEqual(bevelTopDepthSteps[0], 0, 0.00001f))
                            {
                                stepShape.ThreeD.BevelTopDepth = bevelTopDepthSteps[1] + bevelTopDepthSteps[0] * stepIndex;
                            }
                            if (bevelTopInsetSteps.Count > 1 && !GeometryHelper.FloatApproxEqual(bevelTopInsetSteps[0], 0, 0.00001f))
                            {
                                stepShape.ThreeD.BevelTopInset = bevelTopInsetSteps[1] + bevelTopInsetSteps[0] * stepIndex;
                            }
                        }
                        // Contour and depth have their own try block, so a failure there keeps the
                        // bevel values already set.
                        try
                        {
                            if (contourWidthSteps.Count > 1 && !GeometryHelper.FloatApproxEqual(contourWidthSteps[0], 0, 0.00001f))
                            {
                                stepShape.ThreeD.ContourWidth = contourWidthSteps[1] + contourWidthSteps[0] * stepIndex;
                                // The contour colour is set only together with a changing contour
                                // width, matching how the list was filled.
                                if (contourColorSteps.Count > 0)
                                {
                                    // threeDSource is set here, because colour lists are only
                                    // filled in the branch that assigns it.
                                    var contourColor = ColorMatcher.FromBgrHex(PowerPointHelpers.ResolveColorRgb(threeDSource.ContourColor));
                                    stepShape.ThreeD.ContourColor.RGB = ColorMatcher.ClampToHex((int)(contourColor.R + contourColorSteps[0] * stepIndex), (int)(contourColor.G + contourColorSteps[1] * stepIndex), (int)(contourColor.B + contourColorSteps[2] * stepIndex));
                                }
                            }
                            if (depthSteps.Count > 1 && !GeometryHelper.FloatApproxEqual(depthSteps[0], 0, 0.00001f))
                            {
                                stepShape.ThreeD.Depth = depthSteps[1] + depthSteps[0] * stepIndex;
                                // Extrusion colour is set only together with a changing depth.
                                if (extrusionColorSteps.Count > 0)
                                {
                                    var extrusionColor = ColorMatcher.FromBgrHex(PowerPointHelpers.ResolveColorRgb(threeDSource.ExtrusionColor));
                                    stepShape.ThreeD.ExtrusionColor.RGB = ColorMatcher.ClampToHex((int)(extrusionColor.R + extrusionColorSteps[0] * stepIndex), (int)(extrusionColor.G + extrusionColorSteps[1] * stepIndex), (int)(extrusionColor.B + extrusionColorSteps[2] * stepIndex));
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                    catch
                    {
                    }
                    // Perspective and lighting are in a separate try block so a failure there does
                    // not undo the bevel, contour or depth values.
                    try
                    {
                        // Perspective is turned on only together with a changing field of view,
                        // and a lighting preset only together with a changing light angle.
                        if (perspective != MsoTriState.msoFalse && fieldOfViewSteps.Count > 1 && !GeometryHelper.FloatApproxEqual(fieldOfViewSteps[0], 0, 0.00001f))
                        {
                            stepShape.ThreeD.Perspective = perspective;
                            stepShape.ThreeD.FieldOfView = fieldOfViewSteps[1] + fieldOfViewSteps[0] * stepIndex;
                        }
                        if (lighting != MsoLightRigType.msoLightRigMixed && lightAngleSteps.Count > 1 && !GeometryHelper.FloatApproxEqual(lightAngleSteps[0], 0, 0.00001f))
                        {
                            stepShape.ThreeD.PresetLighting = lighting;
                            stepShape.ThreeD.LightAngle = lightAngleSteps[1] + lightAngleSteps[0] * stepIndex;
                        }
                    }
                    catch
                    {
                    }
                    // Rotations and Z each have their own try block, so a failure in one group
                    // leaves the other applied.
                    try
                    {
                        if (rotationXSteps.Count > 1 && !GeometryHelper.FloatApproxEqual(rotationXSteps[0], 0, 0.00001f))
                        {
                            stepShape.ThreeD.RotationX = rotationXSteps[1] + rotationXSteps[0] * stepIndex;
                        }
                        if (rotationYSteps.Count > 1 && !GeometryHelper.FloatApproxEqual(rotationYSteps[0], 0, 0.00001f))
                        {
                            stepShape.ThreeD.RotationY = rotationYSteps[1] + rotationYSteps[0] * stepIndex;
                        }
                        if (rotationZSteps.Count > 1 && !GeometryHelper.FloatApproxEqual(rotationZSteps[0], 0, 0.00001f))
                        {
                            stepShape.ThreeD.RotationZ = rotationZSteps[1] + rotationZSteps[0] * stepIndex;
                        }
                    }
                    catch
                    {
                    }
                    try
                    {
                        if (zSteps.Count > 1 && !GeometryHelper.FloatApproxEqual(zSteps[0], 0, 0.00001f))
                        {
                            stepShape.ThreeD.Z = zSteps[1] + zSteps[0] * stepIndex;
                        }
                    }
                    catch
                    {
                    }
                }
            }
            // The start shape leads the list again for the stacking order and the fades below.
            stepShapes.Insert(0, startShape);
            // After the insert the list always holds at least the start shape, so its last entry
            // is the newest in-between shape, or the start shape when none was created; the end
            // shape's z-order is set from that shape.
            if (stepShapes.Count > 0)
            {
                ShapeArranger.GetInstance().SetZOrderLike(endShape, stepShapes[stepShapes.Count - 1]);
            }
            if (addAnimations)
            {
                // The end shape is added only for the animation pass, so the fades run start
                // shape, in-between shapes, end shape.
                stepShapes.Add(endShape);
                Microsoft.Office.Interop.PowerPoint.Effect previousEffect = null;
                // Each effect starts half a duration after the one before. With 0.1 seconds and
                // three in-between shapes, the five delays are 0, 0.05, 0.1, 0.15 and 0.2 seconds.
                float delay = 0;
                foreach (var animatedShape in stepShapes)
                {
                    // Every shape in the chain, start and end included, gets a fade in the slide's
                    // main sequence.
                    var effect = timeLine.MainSequence.AddEffect(animatedShape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFade, Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                    // Only the first effect waits for a click; the rest start with the previous
                    // one and rely on their growing delays for order.
                    effect.Timing.TriggerType = previousEffect != null ? Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious : Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick;
                    effect.Timing.Duration = effectDuration;
                    effect.Timing.TriggerDelayTime = delay;
                    delay = delay + effectDuration / 2;
                    previousEffect = effect;
                }
                // Runs once, after every effect has been added.
                PowerPointHelpers.RunOfficeCommand();
            }
            // The freeforms are deleted whether or not their node counts matched; their points
            // were already copied into pathSegments.
            if (startFreeform != null)
            {
                startFreeform.Delete();
            }
            if (endFreeform != null)
            {
                endFreeform.Delete();
            }
            // Called last, after the shapes and effects are finished.
            AnimationCopier.GetInstance().CloseWorkingPresentation();
        }
	}
}
