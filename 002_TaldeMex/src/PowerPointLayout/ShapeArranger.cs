/*
 * Places copies of the selected shapes onto precomputed path points and then styles and positions
 * them. Paths and layers come from layoutState, which is rebuilt when the selection changes, and
 * Options drives every choice. The flags bitmask picks the stages: copying, rotation, scaling,
 * fading and final placement. All placement is relative to a reference rectangle, which is either
 * a ReferenceSize box centered on the slide or the last selected shape. Copies are stored in
 * layoutState.PlacedShapes and indexed by path, then layer, then point, so later stages and later
 * calls can find them again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Layout;
using Exporting;
using Diagnostics2;
using Localization;
using Formatting;
using WA0fOLCXbnpCbnmoml;

namespace PowerPointLayout
{
    internal partial class ShapeArranger
    {
        #region common

        /// <summary>
        /// Each stage is guarded by its own bit in flags, so a call can run only some stages. The
        /// transform stages work on copies that are already in layoutState.PlacedShapes.
        /// </summary>
        public void ApplyLayout(List<Shape> sels, int flags)
        {
            // Generate animation
            // flags:
            // 1: copy the shapes along the paths
            // 2: rotate shapes according to the transformed positions
            // 16: scale shapes
            // 4: change shapes' transparency
            // 8: move the copies to the transformed layer positions
            #region shapes
            List<PathSegment> js;
            #endregion
            #region paths
            List<PointF> ts;
            #endregion

            // The cached layout is reused only when the counts match and every selected shape is
            // found in SourceShapes. Only membership is checked, so the same shapes selected in a
            // different order reuse the cache.
            bool rebuild = layoutState == null;
            if (!rebuild)
            {
                if (layoutState.SourceShapes.Count == sels.Count)
                {
                    foreach (Shape shape in sels)
                    {
                        if (GetShapeIndexer().IndexOf(layoutState.SourceShapes, shape, false) == -1)
                        {
                            rebuild = true;
                            break;
                        }
                    }
                }
                else rebuild = true;
            }
            // BuildLayoutState gets the flag before the next line may change it, so with a single
            // selected shape it is built as if a reference shape existed.
            if (rebuild) BuildLayoutState(sels, !Options.CenterOnSlide);
            // With fewer than two shapes there is no separate reference shape, so centering on the
            // slide is forced. The change is kept in Options for later calls.
            if (!Options.CenterOnSlide && sels.Count < 2) Options.CenterOnSlide = true;

            SizeF slideSize = AppState.GetSlideSize();
            // Centers ReferenceSize on the slide. Example: a 960x540 slide with a 200x100
            // reference gives a rectangle at (380,220) of size 200x100.
            RectangleF basicRectangle = new RectangleF(slideSize.Width / 2 - Options.ReferenceSize.Width / 2, slideSize.Height / 2 - Options.ReferenceSize.Height / 2, Options.ReferenceSize.Width, Options.ReferenceSize.Height);

            // The stamp goes into every copy's name. It is clock ticks when centering on the
            // slide, and the reference shape's Id otherwise.
            string stamp = DateTime.Now.Ticks.ToString();
            if (!Options.CenterOnSlide)
            {
                Shape reference = sels[sels.Count - 1];
                stamp = reference.Id.ToString();
                basicRectangle = new RectangleF(reference.Left, reference.Top, reference.Width, reference.Height);
            }

            AppState.Refresh();

            #region get shape
            // selected shapes
            List<Shape> sel = new List<Shape>();
            // Example: three selected shapes and no slide centering means only the first two are
            // copied along the paths.
            int nSels = Options.CenterOnSlide ? sels.Count : sels.Count - 1;
            for (int i = 0; i < nSels; i++) sel.Add(sels[i]);
            #endregion

            #region generate shapes

            #region copy shapes along the paths
            // The copy stage clears earlier copies, then builds one list of copies per layer for
            // each path.
            if ((flags & 1) != 0)
            {
                ClearPlacedShapes();
                for (int shapeIndex = 0; shapeIndex < layoutState.Segments.Count; shapeIndex++)
                {
                    js = layoutState.Segments[shapeIndex];
                    ts = layoutState.PathPoints[shapeIndex];
                    // An empty path stops the whole method after the message, so no later stage
                    // runs, not even for paths already copied.
                    if (js.Count == 0 || ts.Count == 0)
                    {
                        Dialogs.Show(Strings.GetString(375902), null, Strings.GetString(52670), Dialogs.MessageButtons2.Ok, true, true, Strings.GetString(52682), Strings.GetString(52690), -1, false, Strings.GetString(52682), false, Dialogs.MessageButtons.Information, "");
                        return;
                    }

                    List<List<LayoutState.PlacedShape>> shapes_array = new List<List<LayoutState.PlacedShape>>();
                    for (int j = 0; j < Options.LayerCount; j++)
                    {
                        List<PointF> paths = null;
                        // Resampling turns line segments and cubic Bezier segments into
                        // length-tagged commands. ComputePathPoints then spreads nPaths points
                        // along them.
                        if (Options.ResamplePath || Options.UseAbsoluteCount)
                        {
                            paths = new List<PointF>();
                            List<SvgPath.PathCommand> segInfo = new List<SvgPath.PathCommand>();
                            // Segments of any other kind, or with too few points, add nothing to
                            // the resampled path.
                            foreach (PathSegment pi in js)
                                if (pi.Kind == PathSegment.SegmentKind.Line && pi.Points.Count >= 2)
                                {
                                    segInfo.Add(new SvgPath.PathCommand(SvgPath.PathCurveKind.DS_Line, pi.Points, (float)GeometryMath.Distance(pi.Points[0], pi.Points[1])));
                                }
                                else if (pi.Kind == PathSegment.SegmentKind.Section_Curve && pi.Points.Count >= 4)
                                {
                                    segInfo.Add(new SvgPath.PathCommand(SvgPath.PathCurveKind.DS_Bezier, pi.Points, (float)GeometryMath.BezierLength(pi.Points[0], pi.Points[1], pi.Points[2], pi.Points[3])));
                                }

                            // In absolute mode nPaths is BaseDensity plus j times DensityStep, or
                            // stays 1 when BaseDensity is not positive. Otherwise that per-layer
                            // factor is multiplied by the original point count. Example: 10
                            // points, BaseDensity 2, DensityStep 1 and layer 2 give 10*(2+2)=40.
                            int nPaths = 1;
                            if (Options.UseAbsoluteCount)
                            {
                                if (Options.BaseDensity > 0) nPaths = j * Options.DensityStep + Options.BaseDensity;
                            }
                            else nPaths = ts.Count * (j * Options.DensityStep + Options.BaseDensity);

                            ComputePathPoints(nPaths, segInfo, ref paths);
                        }
                        else
                        {
                            // Without resampling, layer 0 always uses the original points. Later
                            // layers resample per segment only when density settings ask for it.
                            // Example: BaseDensity 3, DensityStep 2 and layer 1 pass 4 for both
                            // counts.
                            if (j == 0) paths = ts;
                            else if (Options.BaseDensity > 1 || (Options.IncreaseDensityPerLayer && Options.DensityStep > 0))
                            {
                                paths = new List<PointF>();
                                if (Options.IncreaseDensityPerLayer && Options.DensityStep > 0) SampleSegmentPoints(js, j * Options.DensityStep + Options.BaseDensity - 1, j * Options.DensityStep + Options.BaseDensity - 1, ref paths);
                                else if (Options.BaseDensity > 1) SampleSegmentPoints(js, Options.BaseDensity - 1, Options.BaseDensity - 1, ref paths);
                            }
                            else paths = ts;
                        }

                        // Source shapes are used in turn until every point has one copy. Example:
                        // five points and two shapes give A, B, A, B, A. bBreak ends the outer
                        // loop once the points run out partway through a cycle.
                        List<LayoutState.PlacedShape> shapes = new List<LayoutState.PlacedShape>();
                        int ti = 0;
                        while (ti < paths.Count)
                        {
                            bool bBreak = false;
                            for (int ki = 0; ki < sel.Count; ki++)
                            {
                                string strID = sel[ki].Id.ToString();
                                // The clone is prepared before it is recorded with its source
                                // shape and target point.
                                Shape s = ShapeCloner.Clone(sel[ki], false);
                                PrepareCopy(s, -1);

                                shapes.Add(new LayoutState.PlacedShape(sel[ki], s, paths[ti]));

                                // The name combines the stamp, source Id, layer and point index,
                                // and is stored as a tag so each copy can be identified later.
                                string name = string.Format(Strings.GetString(375926), stamp, strID, j.ToString(), ti.ToString());
                                AppState.SetTag(s, Strings.GetString(375962), name);

                                ti++;
                                if (ti >= paths.Count)
                                {
                                    bBreak = true;
                                    break;
                                }
                            }
                            if (bBreak) break;
                        }

                        shapes_array.Add(shapes);
                    }
                    // Appending one entry per path keeps PlacedShapes parallel to Segments and
                    // PathPoints.
                    layoutState.PlacedShapes.Add(shapes_array);
                }
            }
            #endregion

            #region transform, rotate, scale, fade, multiple
            // Rotation offsets, radial offsets and recentering below all use this center of the
            // reference rectangle.
            PointF ctr = new PointF(basicRectangle.Left + basicRectangle.Width / 2, basicRectangle.Top + basicRectangle.Height / 2);
            for (int shapeIndex = 0; shapeIndex < layoutState.Segments.Count; shapeIndex++)
            {
                List<PointF> paths = layoutState.PathPoints[shapeIndex];
                PointF normPoi = paths[0];
                // The angle from the center to the path's first point is in degrees within
                // (-180,180] and is then remapped. Examples: a point to the right (0) becomes 270,
                // one straight above on screen (-90) becomes 180, and one at 135 becomes 45.
                double rotorg = Math.Atan2(normPoi.Y - ctr.Y, normPoi.X - ctr.X) * 180 / Math.PI;
                if (rotorg >= -180 && rotorg <= 90) rotorg += 270;
                else rotorg = 180 - rotorg;
                // ScaleRange values are percentages, and their order does not matter. Example:
                // (150,50) gives a base of 0.5 and a top of 1.5.
                float baseScale = Math.Min(Options.ScaleRange.Height, Options.ScaleRange.Width) / 100;
                float topScale = Math.Max(Options.ScaleRange.Height, Options.ScaleRange.Width) / 100;
                // Paths without placed copies are skipped, so this stage works on copies from this
                // call or from an earlier one with flag 1.
                if (shapeIndex < layoutState.PlacedShapes.Count)
                {
                    List<List<LayoutState.PlacedShape>> shapeTypes_i = layoutState.PlacedShapes[shapeIndex];
                    List<List<PointF>> poi_Types = new List<List<PointF>>();
                    // One list of copies per layer is expected, as built by the copy stage.
                    for (int j = 0; j < Options.LayerCount; j++)
                    {
                        List<PointF> target = new List<PointF>();
                        foreach (LayoutState.PlacedShape s in shapeTypes_i[j]) target.Add(s.Target);
                        // size increment per layer
                        float magInc = Options.GrowPerLayer ? j * Options.SizeIncrement : 0;
                        // A new Random is created for each layer and is used only by the random
                        // rotation and random scale modes.
                        var rng = new Random(new System.Security.Cryptography.RNGCryptoServiceProvider().GetHashCode());

                        for (int i = 0; i < target.Count; i++)
                        {
                            try
                            {
                                Shape shape = shapeTypes_i[j][i].Copy;
                                // Unlocking the aspect ratio lets width and height change
                                // independently. The original setting is put back after all edits.
                                MsoTriState lockAspectRatio = shape.LockAspectRatio;
                                shape.LockAspectRatio = MsoTriState.msoFalse;

                                // rotate each shape
                                if ((flags & 2) != 0 && Options.RotateEnabled)
                                {
                                    // Mode 1 spreads angles evenly by index plus the base angle.
                                    // Example: four copies, i=1 and a base of 270 add 360. Mode 2
                                    // runs in reverse, mode 3 is random, and any other mode
                                    // follows the path's direction.
                                    if (Options.RotationMode == 1)
                                    {
                                        shape.Rotation += (float)(360.0 / target.Count * i + rotorg);
                                    }
                                    else if (Options.RotationMode == 2)
                                    {
                                        shape.Rotation += (float)(360.0 / target.Count * (target.Count - i) + rotorg);
                                    }
                                    else if (Options.RotationMode == 3)
                                    {
                                        shape.Rotation += (float)(rng.NextDouble() * 360);
                                    }
                                    else
                                    {
                                        // The direction is the angle to the next target, and the
                                        // last copy uses the segment that ends at it. Mode 4 then
                                        // adds 90 for shapes wider than tall, and the other modes
                                        // add it for shapes taller than wide.
                                        if (i != target.Count - 1) shape.Rotation = (float)GeometryMath.AngleBetween(target[i], target[i + 1]);
                                        else shape.Rotation = (float)GeometryMath.AngleBetween(target[i - 1], target[i]);
                                        if (Options.RotationMode == 4)
                                        {
                                            if (shape.Width > shape.Height) shape.Rotation += 90;
                                        }
                                        else if (shape.Width < shape.Height) shape.Rotation += 90;
                                    }
                                }

                                // scale each shape
                                if ((flags & 16) != 0)
                                {
                                    // Without VaryScale the factor stays 1, so only the per-layer
                                    // increment changes size. Mode 1 is random, mode 2 grows with
                                    // the index and other modes shrink. Example: base 0.5, top
                                    // 1.5, four copies, mode 2 and i=2 give 0.5+1/4*2=1.0.
                                    float mag = 1;

                                    if (Options.VaryScale)
                                    {
                                        if (Options.ScaleMode == 1) mag = (float)(baseScale + (topScale - baseScale) * rng.NextDouble());
                                        else if (Options.ScaleMode == 2) mag = baseScale + (topScale - baseScale) / target.Count * i;
                                        else mag = baseScale + (topScale - baseScale) / target.Count * (target.Count - i);
                                    }

                                    // The layer increment is added in points after multiplying, so
                                    // small shapes grow more in proportion.
                                    shape.Width = shape.Width * mag + magInc;
                                    shape.Height = shape.Height * mag + magInc;
                                }

                                // change shapes' transparency
                                if ((flags & 4) != 0)
                                {
                                    try
                                    {
                                        if (HasVisibleFormat(shape, false))
                                        {
                                            if (Options.FadeAlongPath || Options.FadeByLayer)
                                            {
                                                // Path and layer steps add up as fractions. Example:
                                                // FadeStep 10 at i=3 gives 0.3, and LayerFadeStep 20
                                                // at j=1 adds 0.2, for 0.5. A negative total wraps
                                                // by adding 1, so -0.2 becomes 0.8.
                                                float t = 0;
                                                if (Options.FadeAlongPath)
                                                {
                                                    if (Options.FadeMode == 1) t += (float)(i * (Options.FadeStep / 100d));
                                                }
                                                if (Options.FadeByLayer)
                                                {
                                                    if (Options.LayerFadeMode == 0) t += (float)(j * (Options.LayerFadeStep / 100d));
                                                }
                                                if (t < 0) t = 1 + t;
                                                // For groups, each child's fill is changed. The
                                                // result is clamped to 0..1 after adding to the
                                                // existing transparency.
                                                if (shape.Type == MsoShapeType.msoGroup)
                                                {
                                                    foreach (Shape assShape_j in shape.GroupItems)
                                                    {
                                                        assShape_j.Fill.Transparency = Math.Max(0f, Math.Min(1f, assShape_j.Fill.Transparency + t));
                                                        // Gradient color is used when an enabled fade is in
                                                        // a non-step mode, and it can apply alongside the
                                                        // transparency change.
                                                        if ((Options.FadeAlongPath && Options.FadeMode != 1) || (Options.FadeByLayer && Options.LayerFadeMode != 0)) ApplyGradientColor(assShape_j.Fill.ForeColor, j, i);
                                                    }
                                                }
                                                else
                                                {
                                                    shape.Fill.Transparency = Math.Max(0f, Math.Min(1f, shape.Fill.Transparency + t));
                                                    if ((Options.FadeAlongPath && Options.FadeMode != 1) || (Options.FadeByLayer && Options.LayerFadeMode != 0)) ApplyGradientColor(shape.Fill.ForeColor, j, i);
                                                }
                                            }
                                        }
                                    }
                                    catch { }

                                    // The line is faded the same way in its own try block, so a
                                    // fill failure does not stop the line fade.
                                    try
                                    {
                                        if (HasVisibleFormat(shape, true))
                                        {
                                            if (Options.FadeAlongPath || Options.FadeByLayer)
                                            {
                                                float t = 0;
                                                if (Options.FadeAlongPath)
                                                {
                                                    if (Options.FadeMode == 1) t += (float)(i * (Options.FadeStep / 100d));
                                                }
                                                if (Options.FadeByLayer)
                                                {
                                                    if (Options.LayerFadeMode == 0) t += (float)(j * (Options.LayerFadeStep / 100d));
                                                }
                                                if (t < 0) t = 1 + t;
                                                if (shape.Type == MsoShapeType.msoGroup)
                                                {
                                                    foreach (Shape assShape_j in shape.GroupItems)
                                                    {
                                                        assShape_j.Line.Transparency = Math.Max(0f, Math.Min(1f, assShape_j.Line.Transparency + t));
                                                        if ((Options.FadeAlongPath && Options.FadeMode != 1) || (Options.FadeByLayer && Options.LayerFadeMode != 0)) ApplyGradientColor(assShape_j.Line.ForeColor, j, i);
                                                    }
                                                }
                                                else
                                                {
                                                    shape.Line.Transparency = Math.Max(0f, Math.Min(1f, shape.Line.Transparency + t));
                                                    if ((Options.FadeAlongPath && Options.FadeMode != 1) || (Options.FadeByLayer && Options.LayerFadeMode != 0)) ApplyGradientColor(shape.Line.ForeColor, j, i);
                                                }
                                            }
                                        }
                                    }
                                    catch { }
                                }
                                shape.LockAspectRatio = lockAspectRatio;
                            }
                            catch (SystemException) { continue; }
                        }

                        // Target points for each layer are computed from the copies' recorded
                        // points.
                        if (j == 0 && Options.RadiusOffset == 0)
                        {
                            // first layer without offset: center the path on the reference point
                            GraphicsPath gPath = CreatePath(target);
                            // Layer 0 without a radius offset keeps its shape and is only moved so
                            // its bounding box center sits on the center point.
                            RectangleF box = gPath.GetBounds();
                            Matrix m = new Matrix();
                            m.Translate(ctr.X - (box.Left + box.Width / 2), ctr.Y - (box.Top + box.Height / 2));
                            gPath.Transform(m);
                            poi_Types.Add(new List<PointF>(gPath.PathPoints));
                        }
                        else
                        {
                            // Example: RadiusStep 20, RadiusOffset 0 and layer 2 give a radius of
                            // 40. The layer angle is zero unless RotateLayers is on.
                            float rorg = j * Options.RadiusStep + Options.RadiusOffset;
                            float dangle = Options.RotateLayers ? j * Options.LayerRotationStep : 0;
                            // In radial mode each point is pushed away from the center by the
                            // radius and then rotated about it.
                            if (Options.RadialOffset)
                            {
                                List<PointF> poi_Types_j = new List<PointF>();
                                foreach (PointF p in target)
                                {
                                    PointF rcp = new PointF(p.X, p.Y);
                                    GeometryMath.OffsetFromCenter(ctr, ref rcp, rorg);
                                    if (dangle != 0) poi_Types_j.Add(GeometryMath.RotateAround(ctr, rcp, dangle));
                                    else poi_Types_j.Add(rcp);
                                }
                                poi_Types.Add(poi_Types_j);
                            }
                            else
                            {
                                GraphicsPath gPath = CreatePath(target);
                                // Otherwise the path is scaled so its width grows by about the
                                // radius on each side. Example: a width of 200 and a radius of 40
                                // give 1.4. The later translation recenters the result, because
                                // scaling also moves the path.
                                float r = (rorg * 2 + basicRectangle.Width) / basicRectangle.Width;
                                Matrix mat = new Matrix();
                                mat.Scale(r, r);
                                mat.RotateAt(dangle, ctr);
                                gPath.Transform(mat);
                                RectangleF box = gPath.GetBounds();
                                Matrix m = new Matrix();
                                m.Translate(ctr.X - (box.Left + box.Width / 2), ctr.Y - (box.Top + box.Height / 2));
                                gPath.Transform(m);
                                poi_Types.Add(new List<PointF>(gPath.PathPoints));
                            }
                        }
                    }

                    // The move stage runs only when there is one point list per layer. Copies are
                    // matched to points by index, and points without a copy are skipped.
                    if ((flags & 8) != 0)
                    {
                        if (poi_Types.Count == shapeTypes_i.Count)
                        {
                            for (int j = 0; j < poi_Types.Count; j++)
                            {
                                List<PointF> poi_types_j = poi_Types[j];
                                List<LayoutState.PlacedShape> shapeTypes_j = shapeTypes_i[j];
                                for (int i = 0; i < poi_types_j.Count; i++)
                                {
                                    if (shapeTypes_j.Count > i)
                                    {
                                        Shape shape = shapeTypes_j[i].Copy;
                                        //move the shapes
                                        shape.Top = poi_types_j[i].Y - shape.Height / 2;
                                        // Top and Left are set from the center, so each copy's
                                        // center lands on its point whatever its final size.
                                        shape.Left = poi_types_j[i].X - shape.Width / 2;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            #endregion

            #region re-selection
            // Select with msoTrue replaces the selection, and msoFalse adds to it, so the source
            // shapes end up selected. Errors, including an empty list, are ignored.
            try
            {
                sel[0].Select(MsoTriState.msoTrue);
                foreach (Shape assShape in sel) assShape.Select(MsoTriState.msoFalse);
            }
            catch { }
            #endregion

            if (!Options.CenterOnSlide)
            {
                try
                {
                    // The reference shape is added to the selection, and its size is kept as
                    // ReferenceSize for the next call that centers on the slide.
                    sels[sels.Count - 1].Select(MsoTriState.msoFalse);
                    // remember the reference size
                    Options.ReferenceSize = new SizeF(sels[sels.Count - 1].Width, sels[sels.Count - 1].Height);
                }
                catch { }
            }
            #endregion
        }
        #endregion
    }
}
