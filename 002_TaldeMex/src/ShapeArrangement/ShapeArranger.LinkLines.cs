/*
 * Adjusts the colour of PowerPoint colour formats by moving one RGB or HSL channel, selects the
 * shapes related to the current selection, and draws marker shapes and link lines over a shape
 * range. Both colour methods read the current colour into an HslColor, change the channel picked
 * by a mode number, and write the result back in one assignment. SelectLinkedShapes rebuilds the
 * index of a shared AnimationSequenceData instance before it queries it. DrawLookPoints and
 * DrawLinkLines open an undo entry and tag the range names before adding shapes to the range's
 * slide. Link lines come from triangulation edges, a chain or a star of shape centres, and can be
 * followed by centre markers and grouping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static Conversion.ColorMatcher;
using static Geometry.Delaunay.PointGeometry;
using static Layout.GeometryHelper;
using Microsoft.Office.Interop.PowerPoint;
using Resources3;
using static PowerPointTools2.PowerPointHelpers;
using Dialogs3;
using System.Drawing;
using ShapeExplosion;
using LinkVisualConfig;
using Microsoft.Office.Core;
using System.Runtime.CompilerServices;
using Geometry.Delaunay;
using Range = Microsoft.Office.Interop.PowerPoint.ShapeRange;
using ColorFormat = Microsoft.Office.Interop.PowerPoint.ColorFormat;

namespace ShapeArrangement
{
    internal partial class ShapeArranger
    {
        /// <summary>
        /// Applies up to two channel changes from LayoutOptions. With ShowLabels, SpacingRows picks
        /// a channel that moves by c times MinWidth. With ShowHiddenShapes, MaxColumns picks a
        /// channel that moves by b times PaddingLeft. When both flags are on, both changes apply to
        /// the same colour in that order. For example, c = 3, MinWidth = 10 and SpacingRows = 2 add
        /// 30 to red.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AdjustColorByOffsets(ColorFormat a, int b, int c)
        {
            // The colour is resolved and converted to an HslColor, so the same object accepts both
            // RGB and hue, saturation and lightness setters.
            var font = new HslColor(FromBgrHex(ResolveColorRgb(a)));
            if (this.LayoutOptions.ShowLabels)
            {
                switch (LayoutOptions.SpacingRows)
                {
                    // Mode 0 discards the read colour and uses a random one; mode 1 and any value
                    // not listed leave the colour unchanged.
                    case 0:
                        font = new HslColor(RandomColor());
                        break;
                    case 2:
                        font.SetRed(font.GetRed() + c * Convert.ToInt32(LayoutOptions.MinWidth));
                        break;
                    case 3:
                        font.SetGreen(font.GetGreen() + c * Convert.ToInt32(LayoutOptions.MinWidth));
                        break;
                    case 4:
                        font.SetBlue(font.GetBlue() + c * Convert.ToInt32(LayoutOptions.MinWidth));
                        break;
                    case 5:
                        font.SetHue(font.GetHue() + c * LayoutOptions.MinWidth);
                        break;
                    case 6:
                        // Saturation and lightness steps are divided by 100. For example, c = 2
                        // and MinWidth = 5 add 0.1.
                        font.SetSaturation(font.GetSaturation() + c * LayoutOptions.MinWidth / 100d);
                        break;
                    case 7:
                        font.SetLightness(font.GetLightness() + c * LayoutOptions.MinWidth / 100d);
                        break;
                }
            }
            if (this.LayoutOptions.ShowHiddenShapes)
            {
                // This switch numbers its modes differently from the first: 1 is red, there is no
                // random mode, and lightness (5) comes before saturation (6).
                switch (LayoutOptions.MaxColumns)
                {
                    case 1:
                        font.SetRed(font.GetRed() + b * Convert.ToInt32(LayoutOptions.PaddingLeft));
                        break;
                    case 2:
                        font.SetGreen(font.GetGreen() + b * Convert.ToInt32(LayoutOptions.PaddingLeft));
                        break;
                    case 3:
                        font.SetBlue(font.GetBlue() + b * Convert.ToInt32(LayoutOptions.PaddingLeft));
                        break;
                    case 4:
                        font.SetHue(font.GetHue() + b*LayoutOptions.PaddingLeft);
                        break;
                    case 5:
                        font.SetLightness(font.GetLightness() + b * LayoutOptions.PaddingLeft / 100d);
                        break;
                    case 6:
                        font.SetSaturation(font.GetSaturation() + b * LayoutOptions.PaddingLeft / 100d);
                        break;
                }
            }
            // The colour is written back once, after both switches, so one assignment carries both
            // changes.
            a.RGB = ToBgrHex(font.Color);
        }
        /// <summary>
        /// Works like the first switch of AdjustColorByOffsets, but the caller passes the mode b
        /// and a step of c times d. For example, b = 5, c = 2 and d = 15 add 30 to the hue, and b =
        /// 7, c = 1 and d = 20 add 0.2 to the lightness.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AdjustColorByStep(ColorFormat a, int b, int c, int d)
        {
            var font = new HslColor(FromBgrHex(ResolveColorRgb(a)));
            switch (b)
            {
                case 0:
                    font = new HslColor(RandomColor());
                    break;
                case 2:
                    font.SetRed(font.GetRed() + c * d);
                    break;
                case 3:
                    font.SetGreen(font.GetGreen() + c * d);
                    break;
                case 4:
                    font.SetBlue(font.GetBlue() + c * d);
                    break;
                case 5:
                    font.SetHue(font.GetHue() + c * d);
                    break;
                case 6:
                    font.SetSaturation(font.GetSaturation() + c * d / 100f);
                    break;
                case 7:
                    font.SetLightness(font.GetLightness() + c * d / 100f);
                    break;
            }
            a.RGB=ToBgrHex(font.Color);
        }
        /// <summary>
        /// Fills the caller's list b with the outline points of shape a, passing ZoomFactor minus 1
        /// as both offsets. A ZoomFactor of 1 gives the zero offsets that DrawLookPoints uses.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CollectOutlinePoints(Microsoft.Office.Interop.PowerPoint.Shape a, ref List<PointF> b)
        {
            Get_Points_StraightAndCurve(a, this.LayoutOptions.ZoomFactor - 1, this.LayoutOptions.ZoomFactor - 1, ref b, false);
        }
        /// <summary>
        /// With several shapes selected, the grouped-shape selection handles them all. With one,
        /// its relation tests run in a fixed order and only the first that matches picks the new
        /// selection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SelectLinkedShapes()
        {
            var util = AnimationSequenceData.GetSharedInstance();
            util.RebuildIndex();
            var shapeSelected = GetSelectedShapeRange();
            if (shapeSelected.Count > 1)
            {
                util.SelectGroupedShapes(shapeSelected);
            }
            else
            {
                // ShapeRange indexing starts at 1, so this is the single selected shape.
                var shape = shapeSelected[1];
                if (util.IsConnectorStart(shape) || util.IsConnectorEnd(shape))
                {
                    var starts = util.GetConnectors(shape);
                    if (starts.Count > 0)
                    {
                        // Selecting with msoTrue replaces the current selection and each msoFalse
                        // call adds to it, so the selection ends up as exactly this list; the list
                        // branches below follow the same pattern.
                        starts[0].Select(MsoTriState.msoTrue);
                        for (int i = 1; i < starts.Count; i++)
                        {
                            starts[i].Select(MsoTriState.msoFalse);
                        }
                    }
                }
                else if (util.IsConnectedShape(shape))
                {
                    // Both ends of a connection are looked up independently, and either may be
                    // missing.
                    var shape1 = util.FindConnectorStartShape(shape);
                    // The first of these two calls replaces the selection, and when both shapes
                    // exist the second is added to it.
                    if (shape1 != null)
                        shape1.Select(MsoTriState.msoTrue);
                    var shape2 = util.FindConnectorShape(shape);
                    if (shape2 != null)
                        shape2.Select(shape1 != null ? MsoTriState.msoFalse : MsoTriState.msoTrue);
                }
                else if (util.IsTaggedShape(shape))
                {
                    var steps = util.GetLabelsFor(shape);
                    if (steps.Count > 0)
                    {
                        steps[0].Select(MsoTriState.msoTrue);
                        for (int i = 1; i < steps.Count; i++)
                        {
                            steps[i].Select(MsoTriState.msoFalse);
                        }
                    }
                }
                else if (util.HasLabelBinding(shape))
                {
                    var nowshape = util.FindLabelTarget(shape);
                    nowshape.Select(MsoTriState.msoTrue);
                }
                else if(util.IsSecondaryPathShape(shape))
                {
                    var shapes = util.GetConnectedPrimaryPaths(shape);
                    if (shapes.Count > 0)
                    {
                        shapes[0].Select(MsoTriState.msoTrue);
                        for (int i = 1; i < shapes.Count; i++)
                        {
                            shapes[i].Select(MsoTriState.msoFalse);
                        }
                    }
                }
                else if (util.IsPrimaryPathShape(shape))
                {
                    var shapes = util.GetConnectedSecondaryPaths(shape);
                    if (shapes.Count > 0)
                    {
                        shapes[0].Select(MsoTriState.msoTrue);
                        for (int i = 1; i < shapes.Count; i++)
                        {
                            shapes[i].Select(MsoTriState.msoFalse);
                        }
                    }
                }
                else if (util.IsChildGroupShape(shape))
                {
                    var shapes = util.GetChildMembers(shape);
                    if (shapes.Count > 0)
                    {
                        shapes[0].Select(MsoTriState.msoTrue);
                        for (int i = 1; i < shapes.Count; i++)
                        {
                            shapes[i].Select(MsoTriState.msoFalse);
                        }
                    }
                }
                else if (util.HasLeaderGroup(shape))
                {
                    var nowshape = util.GetLeaderOf(shape);
                    if (nowshape != null)
                        nowshape.Select(MsoTriState.msoTrue);
                }
                else if (util.HasSubGroup(shape))
                {
                    var shapes = util.GetSubGroupMembers(shape);
                    if (shapes.Count > 0)
                    {
                        shapes[0].Select(MsoTriState.msoTrue);
                        for (int i = 1; i < shapes.Count; i++)
                        {
                            shapes[i].Select(MsoTriState.msoFalse);
                        }
                    }
                }
                else if (util.IsLinkedShape(shape))
                {
                    // The linked source replaces the selection, as in the label-binding branch.
                    var shape1 = util.GetLinkedSource(shape);
                    shape1.Select(MsoTriState.msoTrue);
                }
            }
        }
        /// <summary>
        /// Places a marker on every outline point of every shape in the range. The first and last
        /// points can get larger four-point stars: yellow-green at the start and RGB 255 (pure red)
        /// at the end. All markers can be removed later by a timed rotate animation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawLookPoints(Range a)
        {
            StartUndoEntry();
            // ClrLookPointType is wrapped by the array length, so a value of 5 picks the
            // rectangle.
            MsoAutoShapeType[] LookShapeType = {
                MsoAutoShapeType.msoShapeOval,
                MsoAutoShapeType.msoShapeRectangle,
                MsoAutoShapeType.msoShapeDiamond,
                MsoAutoShapeType.msoShape5pointStar,
            };
            var util = LookLinkSettings.GetInstance();
            float size = util.ClrLookPointSize;
            List<Shape> Locks = new List<Shape>();
            Slide slide = a.Parent as Slide;
            TagShapeRangeNames(a);
            foreach (Shape shape in a)
            {
                List<PointF> shapeLock = new List<PointF>();
                Get_Points_StraightAndCurve(shape, 0, 0, ref shapeLock, false);
                if (shapeLock.Count > 0)
                {
                    foreach (PointF point in shapeLock)
                    {
                        // IndexOf returns the first equal point, so a coordinate that repeats
                        // takes the index of its first occurrence, both for the end-point test and
                        // for the number label.
                        int index = shapeLock.IndexOf(point);
                        Shape lck = null;
                        if ((index == 0 || index == shapeLock.Count - 1) && util.ShowLookStartPos)
                        {
                            // End markers are 30 points larger than ordinary ones, so a size of 10
                            // gives a 40-point star centred on the point.
                            float num = size + 30f;
                            lck = slide.Shapes.AddShape(MsoAutoShapeType.msoShape4pointStar, point.X - num / 2, point.Y - num / 2, num, num);
                            lck.Fill.ForeColor.RGB = index == 0 ? ToBgrHex(Color.YellowGreen) : 255;
                        }
                        else
                        {
                            lck = slide.Shapes.AddShape(LookShapeType[util.ClrLookPointType % LookShapeType.Length], point.X - size / 2, point.Y - size / 2, size, size);
                            lck.Fill.ForeColor.RGB = util.ClrLookRoundFill;
                            lck.Fill.Transparency = util.ClrLookRoundFillOpcity;
                        }
                        if (util.ShowLookNum)
                        {
                            // Labels count from 1, so the point at index 0 shows "1".
                            lck.TextFrame.TextRange.Text = (index + 1).ToString();
                        }
                        lck.Line.Visible = util.ShowLookRoundLine ? MsoTriState.msoTrue : MsoTriState.msoFalse;
                        if (util.ShowLookRoundLine)
                        {
                            lck.Line.ForeColor.RGB = util.ClrLookRoundLine;
                            lck.Line.Transparency = util.ClrLookRoundLineOpcity;
                        }
                        TagShapeName(lck, -1, StringTable.GetString2(60354));
                        Locks.Add(lck);
                        // The tag value joins the source shape Id and the point index. For
                        // example, shape 12 at index 3 gives "12_3", which ties each marker back
                        // to its point.
                        SetShapeTag(lck, StringTable.GetString2(61500), $"{shape.Id}_{index}");
                    }
                }
            }
            if (util.LookAfterDel)
            {
                var jsq = AnimationEffect.GetInstance();
                // The configured time is multiplied by 1000 before being passed, so 2 becomes
                // 2000.
                jsq.Start(AnimationEffect.AnimationType.Rotate, Locks, util.LookAfterDelTime * 1000d);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private System.Drawing.PointF GetShapeCenter(Microsoft.Office.Interop.PowerPoint.Shape a)
        {
            // Uses the frame centre, so a shape with Left 100 and Width 50 gives X = 125.
            return new System.Drawing.PointF(a.Left + a.Width / 2f, a.Top + a.Height / 2);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Vertex ToPointModel(System.Drawing.PointF a)
        {
            // Converts to the Vertex type that the triangulation consumes.
            return new Vertex(a.X, a.Y);
        }
        /// <summary>
        /// Needs at least two shapes; otherwise it warns and returns before any undo entry is
        /// opened. LinkType 0 links centres by triangulation edges, 1 chains them in range order,
        /// and any other value links the last centre to every other centre.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawLinkLines(Range a)
        {
            if (a.Count <= 1)
            {
                MessageDisplay.Show2("请框选2个及以上形状。", null, "logo", MessageDisplay.MessageButtons.OK, true, true, "OK", StringTable.GetString2(55922), -1, false, "OK", false, MessageDisplay.MessageIcon.Warning, "", false);
                return;
            }
            StartUndoEntry();
            TagShapeRangeNames(a);
            var shape = a.Parent as Slide;
            // Centres keep range order, and the triangle indices and the chain and star modes all
            // refer to positions in this list.
            var points = (from Microsoft.Office.Interop.PowerPoint.Shape x in a
                          select ToPointModel(this.GetShapeCenter(x))).ToList();
            var pontPointages = new List<FloatSegment>();
            var util = LookLinkSettings.GetInstance();
            if (util.LinkType == 0)
            {
                try
                {
                    var linksPoints = PointGeometry.TriangulatePoints(points);
                    foreach (var item in linksPoints)
                    {
                        var pointage = new SegmentLineFilter();
                        var p1 = new System.Drawing.PointF((float)points[item.FirstIndex].X, (float)points[item.FirstIndex].Y);
                        var p2 = new System.Drawing.PointF((float)points[item.SecondIndex].X, (float)points[item.SecondIndex].Y);
                        var p3 = new System.Drawing.PointF((float)points[item.ThirdIndex].X, (float)points[item.ThirdIndex].Y);
                        pointage.line1 = new FloatSegment(p1, p2);
                        pointage.line2= new FloatSegment(p2, p3);
                        pointage.line3 = new FloatSegment(p1, p3);
                        // Each triangle edge is added only when no stored segment matches it, so
                        // an edge shared by two triangles, such as 1-2 in triangles (0,1,2) and
                        // (1,2,3), is drawn once.
                        if (pontPointages.Find(pointage.MatchesFirstLine) == null)
                        {
                            pontPointages.Add(pointage.line1);
                        }
                        if (pontPointages.Find(pointage.MatchesSecondLine) == null)
                        {
                            pontPointages.Add(pointage.line2);
                        }
                        if (pontPointages.Find(pointage.MatchesThirdLine) == null)
                        {
                            pontPointages.Add(pointage.line3);
                        }
                    }
                }
                catch (Exception e)
                {
                    // The error is only shown to the user; segments collected before the failure
                    // stay in the list and are still drawn below.
                    MessageDisplay.Show2(e.Message, null, "logo", MessageDisplay.MessageButtons.OK, true, true, "OK", StringTable.GetString2(55922), -1, false, "OK", false, MessageDisplay.MessageIcon.Warning, "", false);

                }
            }
            else if (util.LinkType == 1)
            {
                // Chain mode gives one segment fewer than there are shapes. For example, four
                // shapes give 0-1, 1-2 and 2-3.
                var previousPoint = points[0];
                for (int i = 1; i < points.Count; i++)
                {
                    pontPointages.Add(new FloatSegment(new PointF((float)previousPoint.X,(float) previousPoint.Y), new PointF((float)points[i].X,(float)points[i].Y)));
                    previousPoint = points[i];
                }
            }
            else
            {
                // Star mode uses the last centre as the hub, so four shapes give 3-0, 3-1 and 3-2.
                var lastPoint = points[points.Count - 1];
                for (int i = 0; i < points.Count - 1; i++)
                {
                    pontPointages.Add(new FloatSegment(new PointF((float)lastPoint.X,(float)lastPoint.Y), new PointF((float)points[i].X, (float)points[i].Y)));
                }
            }
            // Custom dash and the mixed value are left out of the list, and the modulo below wraps
            // any stored style number into it.
            var lineStyles = Enum.GetValues(typeof(MsoLineDashStyle)).Cast<MsoLineDashStyle>().Where(b => b != MsoLineDashStyle.msoLineCustomDash && b != MsoLineDashStyle.msoLineDashStyleMixed).ToList();
            var lineShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            foreach (var item in pontPointages)
            {
                // Each segment becomes a freeform with one line node, which yields a straight line
                // shape on the slide.
                Microsoft.Office.Interop.PowerPoint.FreeformBuilder freeform = shape.Shapes.BuildFreeform(MsoEditingType.msoEditingAuto, item.Start.X, item.Start.Y);
                freeform.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingAuto,
                    item.End.X, item.End.Y,
                    0f, 0f, 0f, 0f);
                var line = freeform.ConvertToShape();
                // Without a custom colour the fixed default is used and no transparency is set.
                line.Line.ForeColor.RGB = util.CustomLinkLineColor ? util.LinkLineColor : 15773696;
                if (util.CustomLinkLineColor)
                {
                    line.Line.Transparency = util.LinkPointColorOpcity;
                }
                
                // LinkLineType is wrapped by the filtered style count, so any non-negative value
                // picks a valid dash style.
                line.Line.DashStyle= lineStyles[util.LinkLineType % lineStyles.Count];
                line.Line.Weight = util.LinkLineWidth;
                lineShapes.Add(line);
                // The tag records the start and end coordinates of the segment.
                SetShapeTag(line, StringTable.GetString2(61598), $"X:{item.Start.X},Y:{item.Start.Y} 到 X:{item.End.X},Y:{item.End.Y}");
            }
            MsoAutoShapeType[] LookShapeType = {
                MsoAutoShapeType.msoShapeOval,
                MsoAutoShapeType.msoShapeRectangle,
                MsoAutoShapeType.msoShapeDiamond,
                MsoAutoShapeType.msoShape5pointStar,
            };
            if (util.ShowLinkPoint)
            {
                foreach (var item in points)
                {
                    var p = new System.Drawing.PointF((float)item.X, (float)item.Y);
                    // Centre markers use the same four kinds as DrawLookPoints, chosen by
                    // LinkPointType wrapped by the array length.
                    var lck = shape.Shapes.AddShape(LookShapeType[util.LinkPointType% LookShapeType.Length], p.X - util.LinkPointSize / 2f, p.Y - util.LinkPointSize / 2f, util.LinkPointSize, util.LinkPointSize);
                    lck.Fill.ForeColor.RGB = util.LinkPointColor;
                    lck.Fill.Transparency = util.LinkPointColorOpcity;
                    lck.Line.ForeColor.RGB = 16777215;
                    // Markers go into the same list as the lines, so the naming and grouping below
                    // include them.
                    lineShapes.Add(lck);
                    SetShapeTag(lck, StringTable.GetString2(61672), $"点X:{p.X},Y:{p.Y}");
                }
            }
            TagShapeListNames(lineShapes);
            // Grouping works on the selection: the first shape replaces it, the rest are added,
            // and the selected range is then grouped.
            if (util.LinkAfterGroup && lineShapes.Count > 0)
            {
                lineShapes[0].Select(MsoTriState.msoTrue);
                for (int i = 1; i < lineShapes.Count; i++)
                {
                    lineShapes[i].Select(MsoTriState.msoFalse);
                }
                GetSelectedShapeRange().Group();
            }
        }
    }
}
