/*
 * Keeps the arranger's shared ArrangeState in step with the slide. LoadPaths stores path sections
 * and samples each path into a point list. ResetShapeList empties the collected shape list, and
 * DeleteShapes removes the shapes placed along connections. HasVisibleLineOrFill tests whether a
 * PowerPoint shape shows an outline or a solid fill. Only LoadPaths creates the state;
 * ResetShapeList and DeleteShapes do nothing while it is null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace ShapeArrangement
{
    internal partial class ShapeArranger
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void LoadPaths(List<List<PathSection>> sections)
        {
            if (this.state == null)
            {
                this.state = new ArrangeState();
            }
            // Clearing first makes each call replace the sampled points rather than append to
            // them.
            this.state.NodePoints.Clear();
            // NodeSegments holds its own copy of the caller's list, so the previous list is left
            // untouched and later changes by the caller do not show up here.
            this.state.NodeSegments = new List<List<PathSection>>(sections);
            foreach (List<PathSection> sectionList in this.state.NodeSegments)
            {
                List<PointF> points = new List<PointF>();
                // Sampling starts at section 0, point 0, and appends into points through the ref
                // parameter.
                this.SampleSectionPoints(sectionList, 0, 0, ref points);
                // Points are added in the same order as NodeSegments, so NodePoints[i] belongs to
                // NodeSegments[i]; three section lists give three point lists.
                this.state.NodePoints.Add(points);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ResetShapeList()
        {
            if (this.state != null)
            {
                // Afterwards Shapes is an empty, non-null list whenever state exists.
                if (this.state.Shapes != null)
                {
                    this.state.Shapes.Clear();
                }
                else
                {
                    this.state.Shapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteShapes()
        {
            if (this.state != null)
            {
                if (this.state.ConnectionGroups.Count > 0)
                {
                    foreach (List<List<ArrangeState.PlacedShape>> connectionGroup in this.state.ConnectionGroups)
                    {
                        foreach (List<ArrangeState.PlacedShape> placedShapes in connectionGroup)
                        {
                            foreach (ArrangeState.PlacedShape placedShape in placedShapes)
                            {
                                // A delete that throws, for example because the shape is already
                                // gone, is ignored so the remaining shapes are still deleted.
                                try
                                {
                                    // Only SecondShape is removed from the slide for each placed
                                    // shape.
                                    placedShape.SecondShape.Delete();
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    // The groups are cleared even if some deletes failed, so no entry points at a
                    // deleted shape.
                    this.state.ConnectionGroups.Clear();
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool HasVisibleLineOrFill(Microsoft.Office.Interop.PowerPoint.Shape shape, bool checkLine)
        {
            bool result;
            try
            {
                // A group counts when any one of its items matches; an empty group or one with no
                // match gives false.
                if (shape.Type == MsoShapeType.msoGroup)
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape item in shape.GroupItems)
                    {
                        if (checkLine && item.Line.Visible == MsoTriState.msoTrue)
                        {
                            return true;
                        }
                        // A fill counts only when it is both visible and solid, so a visible
                        // gradient or picture fill gives false.
                        if (!checkLine && item.Fill.Visible == MsoTriState.msoTrue && item.Fill.Type == MsoFillType.msoFillSolid)
                        {
                            return true;
                        }
                    }
                    result = false;
                }
                else if (checkLine)
                {
                    result = (shape.Line.Visible == MsoTriState.msoTrue);
                }
                else
                {
                    result = (shape.Fill.Visible == MsoTriState.msoTrue && shape.Fill.Type == MsoFillType.msoFillSolid);
                }
            }
            catch
            {
                // Any error while reading the shape's properties yields false instead of an
                // exception.
                result = false;
            }
            return result;
        }
    }
}
