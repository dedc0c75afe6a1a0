/*
 * Rebuilds a shape's outline as a new freeform in which chosen corners are replaced by rounded
 * fillet curves of a given radius. The shape is first turned into a freeform whose nodes are
 * walked in order, and each segment is re-emitted through a FreeformBuilder as a straight line, an
 * unchanged Bezier curve, or a line plus a fillet curve. Fillet geometry comes from
 * BezierFitter.ComputeFillet, built from the corner and its two neighbouring nodes. A closed
 * outline wraps its last corner around to node 2, and afterwards the first node is moved onto that
 * fillet's end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using System.Runtime.CompilerServices;
using System.Drawing;
using PowerPointTools2;

namespace ShapeArrangement
{
    partial class ShapeArranger
    {
        /// <summary>
        /// Returns a new shape on the same slide; an empty or null nodeIndices rounds every corner
        /// whose incoming and outgoing segments are both straight, otherwise only the listed
        /// 1-based node indices.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Shape SmoothShape(Shape shape, double radius, List<int> nodeIndices)
        {
            if (nodeIndices == null)
            {
                nodeIndices = new List<int>();
            }

            // The slide is needed because the replacement path is built in its Shapes collection.
            Slide slide = PowerPointHelpers.GetOwningSlide(shape);

            var freeform = ConvertToFreeform(shape, true);
            var nodes = freeform.Nodes;
            var nodeCount = freeform.Nodes.Count;
            var tolerance = 0.05f;
            var startPoint = new PointF(freeform.Nodes[1].Points[1, 1], freeform.Nodes[1].Points[1, 2]);
            var endPoint = new PointF(freeform.Nodes[nodeCount].Points[1, 1], freeform.Nodes[nodeCount].Points[1, 2]);
            // The outline counts as closed when the first and last nodes lie within 0.05 of each
            // other on both axes.
            var isClosed = Math.Abs(startPoint.X - endPoint.X) < tolerance && Math.Abs(startPoint.Y - endPoint.Y) < tolerance;

            var builder = slide.Shapes.BuildFreeform(MsoEditingType.msoEditingCorner, startPoint.X, startPoint.Y);

            var addedNodes = 1;
            var lastPoint = PointF.Empty;

            var closeAdjusted = false;
            // Each pass emits node index+1, so the loop stops one short of nodeCount; curve
            // segments advance index by two extra.
            for (var index = 1; index < nodeCount; index++)
            {
                var previousIndex = index;
                var currentIndex = index + 1;
                var nextIndex = index + 2;

                var wrapsAround = false;

                // On the last pass an open path ends here: a final straight segment is added to
                // the end point, and a final curve segment adds nothing.
                if (index == nodes.Count - 1)
                {
                    if (isClosed == false)
                    {
                        if (nodes[nodes.Count].SegmentType != MsoSegmentType.msoSegmentLine)
                        {
                            break;
                        }

                        builder.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner,
                                   endPoint.X, endPoint.Y, 0f, 0f, 0f, 0f);
                        break;
                    }

                    // For a closed path the last node coincides with node 1, so the corner's
                    // following segment is found from node 1 onward.
                    nextIndex = 1;
                    wrapsAround = true;
                }

                if ((nodeIndices.Count == 0 && nodes[currentIndex].SegmentType == MsoSegmentType.msoSegmentLine && nodes[nextIndex].SegmentType == MsoSegmentType.msoSegmentLine) ||
                    (nodeIndices.Count != 0 && nodeIndices.Contains(currentIndex)))
                {
                    var previous = new PointF
                        (nodes[previousIndex].Points[1, 1], nodes[previousIndex].Points[1, 2]);

                    var current = new PointF
                        (nodes[currentIndex].Points[1, 1], nodes[currentIndex].Points[1, 2]);

                    var next = PointF.Empty;
                    if (wrapsAround == false)
                    {
                        next = new PointF(nodes[nextIndex].Points[1, 1], nodes[nextIndex].Points[1, 2]);
                    }
                    else
                    {
                        // Node 1 repeats the corner itself, so node 2 is used as the next point;
                        // for a square with nodes 1–5 and node 5 equal to node 1, the corner at
                        // node 5 pairs node 4 with node 2.
                        next = new PointF(nodes[2].Points[1, 1], nodes[2].Points[1, 2]);
                    }

                    var previousLength = Math.Sqrt((previous.X - current.X) * (previous.X - current.X) + (previous.Y - current.Y) * (previous.Y - current.Y));
                    var nextLength = Math.Sqrt((next.X - current.X) * (next.X - current.X) + (next.Y - current.Y) * (next.Y - current.Y));

                    // When either leg is shorter than 0.05, this pass adds no node at all.
                    if (!(previousLength < 0.05) && !(nextLength < 0.05))
                    {
                        var toPrevious = new BezierFitter(current, previous);
                        var toNext = new BezierFitter(current, next);
                        var fillet = BezierFitter.ComputeFillet(new PointF(current.X, current.Y), toPrevious, toNext, radius);

                        // Four identical points mean no fillet could be fitted, so the corner is
                        // kept as a sharp line node.
                        if (fillet.Count == 4 && fillet[0] == fillet[1] && fillet[0] == fillet[2] && fillet[0] == fillet[3])
                        {
                            builder.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner,
                                nodes[currentIndex].Points[1, 1], nodes[currentIndex].Points[1, 2], 0f, 0f, 0f, 0f);
                        }
                        else
                        {
                            lastPoint = new PointF(fillet[3].X, fillet[3].Y);

                            // If the fillet starts within 2 points of the last emitted end point,
                            // the connecting line is skipped and only the curve is added.
                            var nearX = Math.Abs(startPoint.X - fillet[0].X) < 2;
                            var nearY = Math.Abs(startPoint.Y - fillet[0].Y) < 2;

                            if ((nearX && nearY))
                            {
                                builder.AddNodes(MsoSegmentType.msoSegmentCurve, MsoEditingType.msoEditingCorner,
                                                       fillet[1].X, fillet[1].Y, fillet[2].X, fillet[2].Y, lastPoint.X, lastPoint.Y);
                                addedNodes = addedNodes + 3;
                            }
                            else
                            {
                                builder.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner,
                                           fillet[0].X, fillet[0].Y, 0f, 0f, 0f, 0f);
                                builder.AddNodes(MsoSegmentType.msoSegmentCurve, MsoEditingType.msoEditingCorner,
                                       fillet[1].X, fillet[1].Y, fillet[2].X, fillet[2].Y, lastPoint.X, lastPoint.Y);
                                addedNodes = addedNodes + 4;
                            }

                            // startPoint now tracks the end of the latest fillet for the proximity
                            // check above.
                            startPoint = new PointF(lastPoint.X, lastPoint.Y);
                            if (wrapsAround)
                            {
                                closeAdjusted = true;
                            }
                        }
                    }
                }
                else if (nodes[currentIndex].SegmentType == MsoSegmentType.msoSegmentLine)
                {
                    builder.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner,
                                       nodes[currentIndex].Points[1, 1], nodes[currentIndex].Points[1, 2], 0f, 0f, 0f, 0f);
                    // A closed path whose closing corner is not rounded gets an explicit line back
                    // to node 1.
                    if (index == nodes.Count - 1)
                    {
                        if (isClosed)
                        {
                            builder.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner,
                         nodes[nextIndex].Points[1, 1], nodes[nextIndex].Points[1, 2], 0f, 0f, 0f, 0f);
                        }
                    }
                }
                else
                {
                    // A curve segment spans three nodes: two control points followed by the end
                    // point at index+3.
                    lastPoint = new PointF(nodes[index + 3].Points[1, 1], nodes[index + 3].Points[1, 2]);

                    builder.AddNodes(MsoSegmentType.msoSegmentCurve, MsoEditingType.msoEditingCorner,
                                       nodes[index + 1].Points[1, 1], nodes[index + 1].Points[1, 2],
                                       nodes[index + 2].Points[1, 1], nodes[index + 2].Points[1, 2],
                                       lastPoint.X, lastPoint.Y);
                    // Together with the loop increment this moves index to the curve's end node,
                    // which becomes the next pass's previous point.
                    index = index + 2;
                }
            }

            var result = builder.ConvertToShape();

            // When the closing corner was rounded, the first node still sits on the sharp corner,
            // so it is moved to the fillet's end to close the outline there.
            if (closeAdjusted)
            {
                result.Nodes.SetPosition(1, lastPoint.X, lastPoint.Y);
            }

            // The freeform used as the node source is deleted, leaving only the rebuilt shape.
            freeform.Delete();
            return result;
        }
    }
}
