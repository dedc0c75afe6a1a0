/*
 * Converts a PowerPoint shape into a freeform or other editable geometry, picking a route by shape
 * type: autoshapes go through a clipboard copy and a command run on the selection, lines go to
 * ConvertToLineSegment, and every other type is simply pasted as a copy. For autoshapes, the flag
 * gg marks that a route failed or never applied, so the generic command route runs; arcs are
 * rebuilt node by node as Bezier segments. The original shape is deleted at the end unless
 * keepOriginal is set.
 */
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.Office.Core;

namespace ShapeArrangement
{
    internal partial class ShapeArranger
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Shape ConvertToFreeform(Shape shape, bool keepOriginal = false)
        {
            Application app = App.Animation.Shared.AnimationStore.CurrentAnimation.Application;

            // Stays null if any route throws before assigning it, because the outer catch swallows
            // every exception and the method still returns.
            Shape result = null;
            try
            {
                if (shape.Type == MsoShapeType.msoAutoShape)
                {
                    bool gg = true;
                    try
                    {
                        // ConnectorFormat throws on shapes that are not connectors, so the catch
                        // below turns that case into the fallback route.
                        if (shape.ConnectorFormat.Type != MsoConnectorType.msoConnectorTypeMixed)
                        {
                            gg = false;
                            PowerPointClipboard.PowerPointHelper2.CopyShape(shape);
                            result = PasteAsMetafileShape(shape, true, null);
                        }
                    }
                    catch
                    {
                        gg = true;
                    }
                    if (shape.AutoShapeType == MsoAutoShapeType.msoShapeArc)
                    {
                        gg = false;
                        try
                        {
                            var s = PowerPointTools2.PowerPointHelpers.GetOwningSlide(shape);
                            var presentation = (Presentation)s.Parent;
                            presentation.Windows[1].Activate();
                            var cs = PowerPointClipboard.PowerPointHelper2.PasteShapeCopy(shape, true, true, false);
                            cs.Select();
                            SyvoMex.PowerPointHelper.ExcutemCmd(app, Resources3.StringTable.GetString2(62134));
                            // Finds the start node: the first curve segment that comes after at
                            // least one line segment. If there is none, count stays 1 and the
                            // build starts at the first node.
                            var count = 1;
                            bool hascurve = false;
                            for (int i = 1; i <= cs.Nodes.Count; i++)
                            {
                                if (hascurve && cs.Nodes[i].SegmentType == MsoSegmentType.msoSegmentCurve)
                                {
                                    count = i;
                                    break;
                                }
                                if (!hascurve)
                                {
                                    // Once set to true, this flag is never reset, so only the
                                    // first line segment counts.
                                    hascurve = cs.Nodes[i].SegmentType == MsoSegmentType.msoSegmentLine;
                                }
                            }
                            // Points[1, 1] is the node's X and Points[1, 2] its Y.
                            FreeformBuilder builder = s.Shapes.BuildFreeform(MsoEditingType.msoEditingAuto, cs.Nodes[count].Points[1, 1], cs.Nodes[count].Points[1, 2]);
                            count++;
                            // Each step reads three nodes (two control points and an end point) as
                            // one curve. For example, with 10 nodes and a curve at node 2, the
                            // start is node 2, count becomes 3, and the loop takes nodes 3-5, then
                            // 6-8, then stops at i = 11.
                            for (int i = count + 2; i <= cs.Nodes.Count; i = i + 3)
                            {
                                var x0 = cs.Nodes[i - 2].Points[1, 1];
                                var x1 = cs.Nodes[i - 2].Points[1, 2];
                                var xt = new PointF(x0, x1);
                                var y0 = cs.Nodes[i - 1].Points[1, 1];
                                var y1 = cs.Nodes[i - 1].Points[1, 2];
                                var yt = new PointF(y0, y1);
                                var z0 = cs.Nodes[i].Points[1, 1];
                                var z1 = cs.Nodes[i].Points[1, 2];
                                var zt = new PointF(z0, z1);
                                builder.AddNodes(MsoSegmentType.msoSegmentCurve, MsoEditingType.msoEditingCorner, xt.X, xt.Y, yt.X, yt.Y, zt.X, zt.Y);
                            }
                            result = builder.ConvertToShape();
                            // The pasted copy was only a source of node coordinates, so it is
                            // removed once the freeform exists.
                            cs.Delete();
                        }
                        catch
                        {
                            gg = true;
                        }
                    }
                    // Reached when the shape was neither a convertible connector nor an arc that
                    // rebuilt cleanly.
                    if (gg)
                    {
                        try
                        {
                            var s = PowerPointTools2.PowerPointHelpers.GetOwningSlide(shape);
                            var presentation = (Presentation)s.Parent;
                            presentation.Windows[1].Activate();
                            result = PowerPointClipboard.PowerPointHelper2.PasteShapeCopy(shape, true, true, false);
                            result.Select();
                            SyvoMex.PowerPointHelper.ExcutemCmd(app, Resources3.StringTable.GetString2(62134));
                        }
                        catch (SystemException)
                        {
                            // If the command route fails, a node is inserted and node 2 is
                            // deleted, editing the copy's node list directly instead.
                            result = PowerPointClipboard.PowerPointHelper2.PasteShapeCopy(shape, true, true, false);
                            result.Nodes.Insert(1, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingAuto, 0, 0, 0, 0, 0, 0);
                            result.Nodes.Delete(2);
                        }
                        try
                        {
                            // If the command left the copy as an autoshape, it is discarded and
                            // the node edit route is tried instead; any failure here leaves result
                            // as it is.
                            if (result.Type == MsoShapeType.msoAutoShape)
                            {
                                result.Delete();
                                result = PowerPointClipboard.PowerPointHelper2.PasteShapeCopy(shape, true, true, false);
                                result.Nodes.Insert(1, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingAuto, 0, 0, 0, 0, 0, 0);
                                result.Nodes.Delete(2);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                else if (shape.Type == MsoShapeType.msoLine)
                {
                    result = GetInstance().ConvertToLineSegment(shape, null, false);
                }
                else
                {
                    result = PowerPointClipboard.PowerPointHelper2.PasteShapeCopy(shape, true, true, false);
                }
            }
            catch { }
            if (!keepOriginal)
            {
                // Runs even when result is null, so a failed conversion still deletes the source
                // unless keepOriginal is true.
                shape.Delete();
            }
            return result;
        }
    }
}
