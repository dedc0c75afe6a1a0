/*
 * Lets the user cut the shape selected in PowerPoint into pieces along straight lines. The
 * constructor exports that shape to an image and draws it, scaled to fit, inside a frame on a
 * picture box. The user then places lines in picture-box pixels, either by dragging them freehand,
 * by generating random edge-to-edge lines or by generating a grid, and mouse handlers move line
 * endpoints. When the split button is clicked, the lines are clipped to the frame, widened into
 * thin strips and XOR-clipped against the frame to give the pieces. Each piece is mapped back to
 * slide coordinates and intersected with a fresh copy of the shape, and its fill can be sampled
 * from the image.
 */
using App.Common;
using App.Controls2;
using App.Layout;
using Controls2;
using Conversion;
using ImageResources;
using Labels;
using Layout;
using PowerPointClipboard;
using PowerPointTools2;
using SyvoMex;
using SyvoMex.PocketControls.PaButton;
using SyvoMex.QuickControl;
using ShapeArrangement;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.IO;

namespace SlideClipper
{
    using Office = Microsoft.Office.Core;
    using PowerPoint = Microsoft.Office.Interop.PowerPoint;
    internal class SlideClipperForm : TitleBarForm
    {
        /// <summary>
        /// Crosshair position in picture-box pixels; every mouse event moves it to the cursor.
        /// </summary>
        private PointF markerPosition;
        /// <summary>
        /// First shape of the selection when the form is built; its Left and Top anchor the mapping
        /// from canvas back to the slide.
        /// </summary>
        private PowerPoint.Shape sourceShape;
        /// <summary>
        /// Exported picture of the source shape, drawn scaled into the frame and sampled for piece
        /// colors.
        /// </summary>
        private Bitmap shapeImage;
        private Cursor pencilCursor;
        /// <summary>
        /// Canvas pixels per slide unit; stays 1 unless the shape had to be shrunk to fit the
        /// picture box.
        /// </summary>
        private float scale;
        /// <summary>
        /// Drawn image size in pixels, which is also the frame size used for clipping and line
        /// generation.
        /// </summary>
        private int imageWidth;
        private int imageHeight;
        /// <summary>
        /// Lines in picture-box pixel coordinates, not slide coordinates.
        /// </summary>
        private List<GeometryHelper.FloatSegment> lines;
        /// <summary>
        /// Index into lines of the highlighted line; -1 means none.
        /// </summary>
        private int selectedLineIndex;
        private bool isDragging;
        /// <summary>
        /// Tells MouseMove which endpoint to move; FindLineAtPoint and MouseDown set it.
        /// </summary>
        private bool isDraggingEnd;
        private Point dragStartPoint;

        public SlideClipperForm()
        {
            markerPosition = new PointF();
            scale = 1f;
            lines = new List<GeometryHelper.FloatSegment>();
            selectedLineIndex = -1;
            isDraggingEnd = true;
            dragStartPoint = Point.Empty;
            InitializeComponent();
            this.markerPosition.X = pictureBox.Width / 2;
            this.markerPosition.Y = pictureBox.Height / 2;
            // COM collections are 1-based, so [1] is the first selected shape.
            sourceShape = PowerPointHelpers.GetSelectedShapeRange()[1];
            string temp_photo = Path.GetTempPath();
            // The tick count keeps the temp file name distinct between runs.
            string shapefile = temp_photo + "DrawRandomLines_" + DateTimeOffset.Now.Ticks;
            PowerPointHelper2.ExportShape(sourceShape, shapefile, true, 0, 0);
            shapeImage = (Bitmap)System.Drawing.Image.FromFile(shapefile);
            Bitmap customCursorBmp = new Bitmap((Image)ImageResources2.LoadBitmapResource29());
            this.pencilCursor = new Cursor(customCursorBmp.GetHicon());

            float shape_width = sourceShape.Width;
            float shape_height = sourceShape.Height;
            this.imageWidth = (int)Math.Round(shape_width);
            this.imageHeight = (int)Math.Round(shape_height);
            // Fitting happens when the box is not strictly larger than the shape on either axis.
            // For a 437×271 box and a 600×300 shape, 437 <= 600, so the width branch gives
            // imageWidth 435, scale 0.725 and imageHeight 435/2 = 217.
            if (pictureBox.Width <= shape_width || pictureBox.Height <= shape_height)
            {
                // Compares the shape's width with its height to pick the dimension that fills the
                // box, leaving 2 px of margin.
                if (sourceShape.Width > shape_height)
                {
                    this.imageWidth = pictureBox.Width - 2;
                    this.scale = this.imageWidth / shape_width;
                    this.imageHeight = (int)(this.imageWidth / (shape_width / shape_height));
                }
                else
                {
                    this.imageHeight = pictureBox.Height - 2;
                    this.scale = (float)this.imageHeight / shape_height;
                    this.imageWidth = (int)(this.imageHeight * (shape_width / shape_height));
                }
            }

            // Runs the mode handler once so the enabled state of the inputs and any generated
            // lines match the initially checked radio button.
            RedrawCanvas();
            LineMode_CheckedChanged(null, EventArgs.Empty);
        }

        /// <summary>
        /// Renders into a new bitmap each time: the scaled shape image, then every line with its
        /// endpoint handles, then the optional frame and the crosshair.
        /// </summary>
        void RedrawCanvas()
        {
            Image img = new Bitmap(pictureBox.Width, pictureBox.Height);
            Graphics g = Graphics.FromImage(img);
            g.Clear(Color.White);
            g.CompositingMode = CompositingMode.SourceOver;
            g.SmoothingMode = SmoothingMode.HighQuality;

            Pen p2 = new Pen(Color.Red);
            SolidBrush vertextBrush = new SolidBrush(Color.Black);

            // Integer division happens before conversion, so an odd gap loses half a pixel. The
            // same offsets appear in GetFrameCorners and GetFrameBounds, which keeps the drawn
            // frame and the clipping frame aligned.
            float offset_x = (pictureBox.Width - imageWidth) / 2;
            float offset_y = (pictureBox.Height - imageHeight) / 2;

            g.DrawImage(shapeImage, offset_x, offset_y, imageWidth, imageHeight);

            for (int i = 0; i < lines.Count; i++)
            {
                var r_line = lines[i];
                p2.DashStyle = DashStyle.Dash;
                // The selected line is drawn 2 px wide so the user can see which line a drag will
                // move.
                if (i == selectedLineIndex)
                {
                    p2.Width = 2f;
                }
                else
                {
                    p2.Width = 1f;
                }
                g.DrawLine(p2, r_line.Start, r_line.End);

                p2.DashStyle = DashStyle.Solid;
                // Each endpoint gets a 4 px black dot inside a 6 px red square, centred on the
                // point. FindLineAtPoint hit-tests an 8 px circle around the same point.
                g.FillEllipse(vertextBrush, new RectangleF(new PointF(r_line.Start.X - 2, r_line.Start.Y - 2), new SizeF(4, 4)));
                g.DrawRectangle(p2, r_line.Start.X - 3, r_line.Start.Y - 3, 6, 6);

                g.FillEllipse(vertextBrush, new RectangleF(new PointF(r_line.End.X - 2, r_line.End.Y - 2), new SizeF(4, 4)));
                g.DrawRectangle(p2, r_line.End.X - 3, r_line.End.Y - 3, 6, 6);
            }

            if (showFrameCheckBox.Checked)
            {
                PointF p_1 = new PointF(offset_x, offset_y);
                PointF p_2 = new PointF(offset_x + imageWidth, offset_y);
                PointF p_3 = new PointF(offset_x + imageWidth, offset_y + imageHeight);
                PointF p_4 = new PointF(offset_x, offset_y + imageHeight);
                Pen p = new Pen(Color.Red);
                p.DashStyle = DashStyle.Dash;
                g.DrawLine(p, p_1, p_2);
                g.DrawLine(p, p_2, p_3);
                g.DrawLine(p, p_3, p_4);
                g.DrawLine(p, p_1, p_4);
                p.Dispose();
            }

            // The crosshair is hidden during a drag so it does not cover the endpoint being moved.
            if (showMarkerCheckBox.Checked && !isDragging)
            {
                Pen p_drawlogo = new Pen(Color.Black, 2f);
                p2.DashStyle = DashStyle.Dash;
                p2.Width = 1f;

                // The circle is 10 px wide, centred on the marker. The four 10 px ticks start 4 px
                // from the centre, so they begin inside the circle.
                PointF center = new PointF(markerPosition.X - 5, markerPosition.Y - 5);
                int Space = 4;
                var ellipseRectangle = new RectangleF(center, new Size(10, 10));
                g.DrawEllipse(p_drawlogo, ellipseRectangle);

                PointF p1_1 = new PointF(markerPosition.X, markerPosition.Y - Space);
                PointF p1_2 = new PointF(p1_1.X, p1_1.Y - 10);

                PointF p2_1 = new PointF(markerPosition.X, markerPosition.Y + Space);
                PointF p2_2 = new PointF(p2_1.X, p2_1.Y + 10);

                PointF p3_1 = new PointF(markerPosition.X - Space, markerPosition.Y);
                PointF p3_2 = new PointF(p3_1.X - 10, p3_1.Y);

                PointF p4_1 = new PointF(markerPosition.X + Space, markerPosition.Y);
                PointF p4_2 = new PointF(p4_1.X + 10, p4_1.Y);

                g.DrawLine(p2, p1_1, p1_2);
                g.DrawLine(p2, p2_1, p2_2);
                g.DrawLine(p2, p3_1, p3_2);
                g.DrawLine(p2, p4_1, p4_2);
                p_drawlogo.Dispose();
            }

            g.Dispose();
            p2.Dispose();
            vertextBrush.Dispose();
            // The new image is assigned before the old one is disposed, so the picture box never
            // points at a disposed bitmap.
            Image oldImage = pictureBox.Image;
            pictureBox.Image = img;
            if (oldImage != null)
            {
                oldImage.Dispose();
            }
        }

        /// <summary>
        /// Returns the index of the first line, in list order, that has an endpoint within an 8 px
        /// circle of p, or -1. As a side effect it sets isDraggingEnd, false for a Start hit and
        /// true for an End hit, which the following drag relies on.
        /// </summary>
        private int FindLineAtPoint(Point p)
        {
            if (lines.Count <= 0)
            {
                return -1;
            }
            foreach (var r_line in this.lines)
            {
                PointF point_2 = new PointF();
                GraphicsPath gp = new GraphicsPath();
                var ellipseRectRandom_0 = new PointF(r_line.Start.X - 4, r_line.Start.Y - 4);
                gp.AddEllipse(new RectangleF(ellipseRectRandom_0, new Size(8, 8)));
                // Start is tested before End, so when both endpoints overlap the click grabs
                // Start.
                if (gp.IsVisible(p))
                {
                    this.isDraggingEnd = false;
                    return this.lines.IndexOf(r_line);
                }
                else
                {
                    gp.Reset();
                    point_2 = new PointF(r_line.End.X - 4, r_line.End.Y - 4);
                    gp.AddEllipse(new RectangleF(point_2, new Size(8, 8)));
                    if (gp.IsVisible(p))
                    {
                        this.isDraggingEnd = true;
                        return this.lines.IndexOf(r_line);
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// A click on an existing handle always starts a drag of that endpoint, whatever the mode.
        /// Otherwise, only in custom-line mode, a zero-length segment is added at the click and its
        /// End follows the mouse until release.
        /// </summary>
        void PictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            this.markerPosition = e.Location;
            int index = this.FindLineAtPoint(e.Location);
            if (index != -1)
            {
                this.isDragging = true;
                this.selectedLineIndex = index;
                this.Cursor = Cursors.Hand;
                return;
            }
            if (customLineRadioButton.Checked)
            {
                this.isDragging = true;
                this.dragStartPoint = e.Location;
                // Start and End begin equal; MouseMove stretches End, because isDraggingEnd is set
                // to true just below.
                this.lines.Add(new GeometryHelper.FloatSegment(this.dragStartPoint, e.Location));
                this.selectedLineIndex = this.lines.Count - 1;
                this.isDraggingEnd = true;
                this.Cursor = this.pencilCursor;
            }
        }

        /// <summary>
        /// Ends any drag and redraws so the crosshair, hidden while dragging, shows again.
        /// </summary>
        void PictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            this.markerPosition = e.Location;
            if (this.isDragging)
            {
                this.Cursor = Cursors.Arrow;
            }
            this.isDragging = false;
            this.RedrawCanvas();
        }

        /// <summary>
        /// Redraws on every move, even without a drag, because the crosshair follows the cursor.
        /// </summary>
        void PictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            this.markerPosition = e.Location;
            // The range check covers the case where lines were cleared, leaving selectedLineIndex
            // at -1, while a drag flag was still set.
            if (this.isDragging && this.selectedLineIndex >= 0 && this.selectedLineIndex < this.lines.Count)
            {
                if (this.isDraggingEnd)
                {
                    // Works in place because FloatSegment is a reference type; a struct returned
                    // by the list indexer could not be modified this way.
                    this.lines[this.selectedLineIndex].End = e.Location;
                }
                else
                {
                    this.lines[this.selectedLineIndex].Start = e.Location;
                }
            }
            this.RedrawCanvas();
        }

        /// <summary>
        /// Reverses the fixed-point scaling used for the clipper. With scale 100, an IntPoint of
        /// (12345, 600) becomes (123.45, 6).
        /// </summary>
        PointF[] ToPointArray(List<SyvoMex.IntPoint> p,
            float scale)
        {
            PointF[] output = new PointF[p.Count];
            for (int i = 0; i < p.Count; i++)
            {
                output[i].X = (float)(p[i].X /
                    scale);
                output[i].Y = (float)(p[i].Y / scale);
            }

            return output;
        }

        /// <summary>
        /// Builds all pieces and turns each one into a slide shape. Any exception along the way is
        /// reported in an error dialog, and shapes already created stay on the slide.
        /// </summary>
        void SplitButton_Click(object sender, EventArgs e)
        {
            try
            {
                List<GeometryHelper.FloatSegment> frame_lines = new List<GeometryHelper.FloatSegment>();
                this.ClipLinesToFrame(ref frame_lines);
                List<List<SyvoMex.IntPoint>> subject_paths = new
                    List<List<SyvoMex.IntPoint>>();
                List<List<SyvoMex.IntPoint>> clipper_lines = new
                    List<List<SyvoMex.IntPoint>>();
                List<List<SyvoMex.IntPoint>> solution = new List<List<SyvoMex.IntPoint>>();
                subject_paths.Clear();
                // The clipper works on integer points, so canvas coordinates are multiplied by 100
                // to keep two decimal places.
                float clipper_precision = 100;
                List<PointF> frame_points;
                this.GetFrameCorners(out frame_points);
                List<SyvoMex.IntPoint> clipper_points = new List<SyvoMex.IntPoint>(4);
                foreach (PointF p in frame_points)
                {
                    clipper_points.Add(new SyvoMex.IntPoint(p.X *
                        clipper_precision, p.Y * clipper_precision));
                }

                // The subject is the frame rectangle, with corners in top-left, top-right,
                // bottom-right, bottom-left order.
                subject_paths.Add(clipper_points);
                clipper_lines.Clear();
                // The width box value is the thickness of the strip each line is widened into; 0
                // is replaced by 0.5 so every line still separates the pieces.
                float spacing = Convert.ToSingle(lineWidthBox.Text);
                foreach (GeometryHelper.FloatSegment r_line
                    in frame_lines)
                {
                    List<PointF> list;
                    list = new List<PointF>();
                    if (spacing == 0)
                    {
                        r_line.AddThickCorners(0.5f, ref list);
                    }
                    else
                    {
                        r_line.AddThickCorners(spacing,
                            ref list);
                    }

                    List<SyvoMex.IntPoint> points = new List<SyvoMex.IntPoint>(list.Count);
                    foreach (PointF l_0 in list)
                    {
                        points.Add(new SyvoMex.IntPoint(l_0.X *
                            clipper_precision, l_0.Y * clipper_precision));
                    }

                    clipper_lines.Add(points);
                }

                List<List<SyvoMex.IntPoint>> solution_0 = new List<List<SyvoMex.IntPoint>>();
                PolygonClipping.PolygonClipper c = new PolygonClipping.PolygonClipper(0);
                c.AddPaths(subject_paths, SyvoMex.PolyType.ptSubject, true);
                c.AddPaths(clipper_lines, SyvoMex.PolyType.ptClip, true);
                solution.Clear();
                // XOR of the frame with the union of the strips leaves the frame area minus the
                // strips, so each gap between lines becomes its own polygon. Where strips overlap
                // outside the frame, XOR would add that area back, but the lines were clipped to
                // the frame first.
                if (c.Execute(SyvoMex.ClipType.ctXor, solution, SyvoMex.PolyFillType.pftNonZero, SyvoMex.PolyFillType.pftNonZero))
                {
                    // The offset value is scaled by the same factor of 100 as the points. A
                    // positive value grows each piece and a negative one shrinks it, with round
                    // joins at corners.
                    if (offsetCheckBox.Checked && Convert.ToSingle(offsetBox.Text) != 0)
                    {
                        float num =
                    Convert.ToSingle(offsetBox.Text);
                        PolygonOffsetting.PolygonOffsetter clipperOffset = new
                            PolygonOffsetting.PolygonOffsetter(2d, 0.25);
                        clipperOffset.AddPaths(solution,
                            SyvoMex.JoinType.jtRound,
                            SyvoMex.EndType.etClosedPolygon);
                        clipperOffset.Execute(ref solution_0,
                            (double)num * clipper_precision);
                    }
                    else
                    {
                        solution_0 = solution;
                    }

                    List<List<PointF>> temp_random_lines = new
                        List<List<PointF>>();
                    foreach (List<SyvoMex.IntPoint>
                        p_0 in solution_0)
                    {
                        PointF[] ppLines = ToPointArray(p_0,
                            clipper_precision);
                        // Polygons with two or fewer points enclose no area and are skipped.
                        if (ppLines.Count() > 2)
                        {
                            List<PointF> list;
                            list = new List<PointF>();
                            foreach (PointF l_0 in ppLines)
                            {
                                // Maps canvas pixels to slide units: subtract the frame's
                                // top-left, divide by scale, add the shape's position. With frame
                                // left 1, scale 0.725 and x 73.5, the result is 72.5/0.725 = 100
                                // units right of sourceShape.Left.
                                list.Add(new PointF((l_0.X -
                                    frame_points[0].X) / scale +
                                    sourceShape.Left, (l_0.Y -
                                    frame_points[0].Y) / scale +
                                    sourceShape.Top));
                            }

                            temp_random_lines.Add(list);
                        }
                    }

                    // Pieces go onto the first selected slide.
                    PowerPoint.Slide slide =
                                    PowerPointHelpers.GetSelectedSlides()[1];
                    foreach (List<PointF> p_1 in temp_random_lines)
                    {
                        PowerPoint.Shape line =
                                    GeometryHelper.BuildFreeformShape(slide, p_1);
                        PowerPoint.Shape orig_shape =
                                    PowerPointHelper2.PasteShapeCopy(sourceShape, true, true,
                                    true);
                        // The pasted copy replaces the selection and the freeform is added to it
                        // (msoFalse keeps the copy selected). The intersect merge then cuts the
                        // copy down to the piece, and the original shape stays as it was.
                        orig_shape.Select(Office.MsoTriState.msoTrue);
                        line.Select(Office.MsoTriState.msoFalse);
                        ShapeArranger.GetInstance().RunCommand(ShapeArranger.MergeMode.
                            ShapesIntersect);
                        if (fillFromImageCheckBox.Checked)
                        {
                            // Reads the merge result from the selection, so this relies on the
                            // merge leaving its output selected.
                            PowerPoint.Shape result =
                                            PowerPointHelpers.GetSelectedShapeRange()[1];
                            if (result.Type == Office.MsoShapeType.msoAutoShape)
                            {
                                // The colour is taken at the centre of the piece's bounding box,
                                // offset from the shape's top-left in slide units. Only auto
                                // shapes are recoloured; other result types keep the copy's fill.
                                PointF p_2 = this.GetBoundsCenter(p_1);
                                Color color =
                                                shapeImage.GetPixel((int)(p_2.X - sourceShape.Left), (int)
                                                (p_2.Y - sourceShape.Top));
                                result.Fill.Solid();
                                result.Fill.ForeColor.RGB =
                                                ColorMatcher.ToBgrHex(color);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Dialogs3.MessageDisplay.Show2(ex.Message, null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Error, "", false);
            }
        }

        /// <summary>
        /// Midpoint of the axis-aligned bounding box. The list needs at least one point, since the
        /// first point seeds the bounds; the caller only passes pieces with more than two.
        /// </summary>
        private PointF GetBoundsCenter(List<PointF> list)
        {
            float minX, minY, maxX, maxY;
            minX = list[0].X;
            minY = list[0].Y;
            maxX = list[0].X;
            maxY = list[0].Y;
            foreach (PointF p in list)
            {
                // else-if is enough because the bounds start at the first point, so a value cannot
                // be both below min and above max.
                if (p.X < minX)
                {
                    minX = p.X;
                }
                else if (p.X > maxX)
                {
                    maxX = p.X;
                }

                if (p.Y < minY)
                {
                    minY = p.Y;
                }
                else if (p.Y > maxY)
                {
                    maxY = p.Y;
                }
            }

            return new PointF((minX + maxX) / 2, (minY + maxY) / 2);
        }

        /// <summary>
        /// Returns the frame corners in the order top-left, top-right, bottom-right, bottom-left.
        /// Index 0 is the origin SplitButton_Click uses to map back to the slide.
        /// </summary>
        private void GetFrameCorners(out List<PointF> corners)
        {
            float rectOffsetX;
            rectOffsetX = (pictureBox.Width - imageWidth) / 2;
            float rectOffsetY;
            rectOffsetY = (pictureBox.Height - imageHeight) / 2;
            PointF p1 = new PointF(rectOffsetX, rectOffsetY);
            PointF p2 = new PointF(rectOffsetX + imageWidth, rectOffsetY);
            PointF p3 = new PointF(rectOffsetX + imageWidth, rectOffsetY + imageHeight);
            PointF p4 = new PointF(rectOffsetX, rectOffsetY + imageHeight);
            List<PointF> list;
            list = new List<PointF>();
            list.Add(p1);
            list.Add(p2);
            list.Add(p3);
            list.Add(p4);
            corners = list;
        }

        private RectangleF GetFrameBounds()
        {
            return new RectangleF((pictureBox.Width - imageWidth) /
                2, (pictureBox.Height - imageHeight) / 2, imageWidth,
                imageHeight);
        }

        /// <summary>
        /// Appends to result the part of each line that lies inside the frame. Lines entirely
        /// outside are dropped, and result is left untouched when there are no lines.
        /// </summary>
        void ClipLinesToFrame(ref List<GeometryHelper.FloatSegment> result)
        {
            if (this.lines.Count <= 0)
            {
                return;
            }
            List<GeometryHelper.FloatSegment> rect_lines = new
                List<GeometryHelper.FloatSegment>();
            List<PointF> pf_rect;
            this.GetFrameCorners(out pf_rect);
            GraphicsPath gp_rect = new GraphicsPath();
            gp_rect.AddRectangle(new RectangleF(pf_rect[0], new
                SizeF(imageWidth, imageHeight)));
            rect_lines.Add(new GeometryHelper.FloatSegment(pf_rect[0], pf_rect[1]));
            rect_lines.Add(new GeometryHelper.FloatSegment(pf_rect[1], pf_rect[2]));
            rect_lines.Add(new GeometryHelper.FloatSegment(pf_rect[2], pf_rect[3]));
            rect_lines.Add(new GeometryHelper.FloatSegment(pf_rect[3], pf_rect[0]));
            foreach (GeometryHelper.FloatSegment r_line in this.lines)
            {
                List<PointF> intersection = new List<PointF>();
                foreach (GeometryHelper.FloatSegment edge in rect_lines)
                {
                    // An X of -1 is treated as meaning this edge was not crossed.
                    PointF i_point = r_line.GetIntersectionWithOther(edge);
                    if (i_point.X != -1f)
                    {
                        intersection.Add(i_point);
                    }
                }

                // Two edge crossings mean the line spans the frame, so the segment between them is
                // kept.
                if (intersection.Count == 2)
                {
                    result.Add(new GeometryHelper.FloatSegment(intersection[0], intersection[
                        1]));
                }
                else
                {
                    // One crossing means one endpoint is inside. The kept segment runs from the
                    // crossing to whichever endpoint lies within the frame path, with Start tested
                    // first.
                    if (intersection.Count == 1)
                    {
                        if (intersection[0] != r_line.Start && gp_rect.IsVisible(r_line.Start))
                        {
                            result.Add(new GeometryHelper.FloatSegment(intersection[0], r_line.Start));
                        }
                        else
                        {
                            if (intersection[
                                0] != r_line.End && gp_rect.IsVisible(r_line.End))
                            {
                                result.Add(new GeometryHelper.FloatSegment(intersection[0], r_line.
                                    End));
                            }
                        }
                    }
                    else
                    {
                        // Any other count of crossings keeps the line only when both endpoints are
                        // inside the frame.
                        if (gp_rect.IsVisible(r_line.Start) && gp_rect.IsVisible(r_line.End))
                        {
                            result.Add(new GeometryHelper.FloatSegment(r_line.Start, r_line.
                                End));
                        }
                    }
                }
            }
        }

        void Form_Load(object sender, EventArgs e)
        {
            this.Refresh();
        }

        void ResetButton_Click(object sender, EventArgs e)
        {
            this.ClearLines();
        }

        void CheckBox_CheckStateChanged(object sender, EventArgs e)
        {
            this.RedrawCanvas();
        }

        /// <summary>
        /// Serves all three mode radio buttons. It enables the count boxes for the active mode and
        /// the offset box when offset is checked. Random and grid modes replace the current lines,
        /// while custom mode keeps them.
        /// </summary>
        void LineMode_CheckedChanged(object sender, EventArgs e)
        {
            this.columnCountBox.Enabled = this.rowCountBox.Enabled = this.gridLinesRadioButton.Checked;
            this.randomCountBox.Enabled = this.randomLinesRadioButton.Checked;
            this.offsetBox.Enabled = this.offsetCheckBox.Checked;
            if (this.randomLinesRadioButton.Checked)
            {
                this.ClearLines();
                // Parsing through double accepts text with decimals, and Convert.ToInt32 then
                // rounds to the nearest even integer on a tie: 2.5 gives 2, 3.5 gives 4.
                this.AddRandomLines(Convert.ToInt32(Convert.ToDouble(this.randomCountBox.Text)));
                this.RedrawCanvas();
            }
            else if (this.gridLinesRadioButton.Checked)
            {
                this.ClearLines();
                this.AddGridLines(Convert.ToInt32(Convert.ToDouble(this.columnCountBox.Text)), Convert.ToInt32(Convert.ToDouble(this.rowCountBox.Text)));
                this.RedrawCanvas();
            }
        }

        /// <summary>
        /// Regenerates only while random mode is active, so editing the count in other modes leaves
        /// the lines alone.
        /// </summary>
        void RandomCountBox_ValueChanged(object sender, EventArgs e)
        {
            if (this.randomLinesRadioButton.Checked)
            {
                this.ClearLines();
                this.AddRandomLines(Convert.ToInt32(Convert.ToDouble(this.randomCountBox.Text)));
                this.RedrawCanvas();
            }
        }

        /// <summary>
        /// Shared by the row and column boxes; it regenerates only in grid mode.
        /// </summary>
        void GridCountBox_ValueChanged(object sender, EventArgs e)
        {
            if (this.gridLinesRadioButton.Checked)
            {
                this.ClearLines();
                this.AddGridLines(Convert.ToInt32(Convert.ToDouble(this.columnCountBox.Text)), Convert.ToInt32(Convert.ToDouble(this.rowCountBox.Text)));
                this.RedrawCanvas();
            }
        }

        /// <summary>
        /// Also resets the selection so no stale index points past the emptied list.
        /// </summary>
        void ClearLines()
        {
            this.lines.Clear();
            this.selectedLineIndex = -1;
            this.RedrawCanvas();
        }

        /// <summary>
        /// Sides are 0 top, 1 right, 2 bottom, 3 left, and any other value returns PointF.Empty.
        /// The point along the side is a whole-pixel offset from 0 to length-1 added to the frame's
        /// edge.
        /// </summary>
        PointF GetRandomEdgePoint(int
           nSide)
        {
            // A new Random is created on each call, seeded from the hash code of a fresh provider
            // object.
            Random rnd = new System.Random(new
                RNGCryptoServiceProvider().GetHashCode());
            RectangleF rectBounds = this.GetFrameBounds();
            if (nSide == 0)
            {
                return new PointF(rnd.Next((int)rectBounds.Width) +
                    rectBounds.X, rectBounds.Y);
            }
            else
            {
                if (nSide == 1)
                {
                    return new PointF(rectBounds.X + rectBounds.Width, rnd.Next((int)rectBounds.Height) + rectBounds.Y);
                }
                else
                {
                    if (nSide == 2)
                    {
                        return new PointF(rnd.Next((int)rectBounds.Width) + rectBounds.X, rectBounds.Y + rectBounds.Height);
                    }
                    else
                    {
                        if (nSide == 3)
                        {
                            return new PointF(rectBounds.X, rnd.Next((int)
                                rectBounds.Height) + rectBounds.Y);
                        }
                        else
                        {
                            return PointF.Empty;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds exactly TotalCount new lines, each joining random points on two different frame
        /// sides; a count of zero or less adds nothing. The loop retries whenever both sides match
        /// or a line with the same two endpoints already exists.
        /// </summary>
        void AddRandomLines(int TotalCount)
        {
            Random rnd = new System.Random(new
                RNGCryptoServiceProvider().GetHashCode());
            int Count = TotalCount;
            while (Count > 0)
            {
                int s1 = rnd.Next(4);
                int s2 = rnd.Next(4);
                // s1 < 4 and s2 < 4 always hold for Next(4); the side test stops a line from lying
                // along a single edge.
                if (s1 < 4 && s2 < 4 && s1 != s2)
                {
                    PointF p1 = GetRandomEdgePoint(s1);
                    PointF p2 = GetRandomEdgePoint(s2);
                    if (this.lines.FindIndex(l => l.HasEndpoint(p1) && l.HasEndpoint(p2)) == -1)
                    {
                        this.lines.Add(new GeometryHelper.FloatSegment(p1, p2));
                        Count--;
                    }
                }
            }
        }

        /// <summary>
        /// The column count gives vertical lines and the row count gives horizontal ones, each
        /// spaced evenly inside the frame. With height 217 and 2 rows, the spacing is 217/3 =
        /// 72.33, so lines sit 72.33 and 144.67 below the top. Negative counts are clamped to 0.
        /// </summary>
        void AddGridLines(int xCount, int yCount)
        {
            xCount = xCount < 0 ? 0 : xCount;
            yCount = yCount < 0 ? 0 : yCount;
            RectangleF rectBounds = this.GetFrameBounds();
            float y = rectBounds.Height / (yCount + 1);
            for (int i = 1; i <= yCount; i++)
            {
                this.lines.Add(new GeometryHelper.FloatSegment(new
                    PointF(rectBounds.X, rectBounds.Y + (i * y)), new
                    PointF(rectBounds.X + rectBounds.Width, rectBounds.Y + (i * y))));
            }

            float x = rectBounds.Width / (xCount + 1);
            for (int j = 1; j <= xCount; j++)
            {
                this.lines.Add(new GeometryHelper.FloatSegment(new
                    PointF(rectBounds.X + (j * x), rectBounds.Y), new
                    PointF(rectBounds.X + (j * x), rectBounds.Y + rectBounds.Height)));
            }
        }

        /// <summary>
        /// Regenerates random lines from the count box in any mode, even when random mode is not
        /// selected.
        /// </summary>
        void RandomCountBox_DoubleClick(object sender, EventArgs e)
        {
            this.ClearLines();
            this.AddRandomLines(Convert.ToInt32(Convert.ToDouble(this.randomCountBox.Text)));
            this.RedrawCanvas();
        }

        /// <summary>
        /// Releases the designer container's components before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region

        /// <summary>
        /// Designer container for components that need disposal; Dispose frees it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DesignPanel pictureBoxPanel;
        private PictureBox pictureBox;
        private PaStyleButton splitButton;
        private AnimCheckBox showOutlineCheckBox;
        private AnimCheckBox fillFromImageCheckBox;
        private DesignPanel optionsPanel;
        private PaStyleButton resetButton;
        private AnimRadioButton customLineRadioButton;
        private DefaultLabel rowCountLabel;
        private DefaultLabel columnCountLabel;
        private AnimRadioButton randomLinesRadioButton;
        private AnimRadioButton gridLinesRadioButton;
        private AnimCheckBox showMarkerCheckBox;
        private AnimCheckBox showFrameCheckBox;
        private DefaultLabel randomCountLabel;
        private NumericUpDown2 offsetBox;
        private NumericUpDown2 lineWidthBox;
        private NumericUpDown2 rowCountBox;
        private NumericUpDown2 columnCountBox;
        private NumericUpDown2 randomCountBox;
        private DefaultLabel distanceLabel;
        private AnimCheckBox offsetCheckBox;
        private DefaultLabel lineWidthLabel;

        /// <summary>
        /// Creates and lays out the controls and wires the mouse, button, checkbox and
        /// value-changed handlers. customLineRadioButton is checked before its CheckedChanged
        /// handler is attached, so the first mode update comes from the constructor's explicit
        /// call.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(SlideClipperForm));
            this.pictureBoxPanel = new DesignPanel();
            this.pictureBox = new PictureBox();
            this.splitButton = new PaStyleButton();
            this.showOutlineCheckBox = new AnimCheckBox();
            this.fillFromImageCheckBox = new AnimCheckBox();
            this.optionsPanel = new DesignPanel();
            this.distanceLabel = new DefaultLabel();
            this.offsetBox = new NumericUpDown2();
            this.lineWidthBox = new NumericUpDown2();
            this.rowCountBox = new NumericUpDown2();
            this.columnCountBox = new NumericUpDown2();
            this.randomCountBox = new NumericUpDown2();
            this.randomCountLabel = new DefaultLabel();
            this.offsetCheckBox = new AnimCheckBox();
            this.customLineRadioButton = new AnimRadioButton();
            this.lineWidthLabel = new DefaultLabel();
            this.rowCountLabel = new DefaultLabel();
            this.columnCountLabel = new DefaultLabel();
            this.randomLinesRadioButton = new AnimRadioButton();
            this.gridLinesRadioButton = new AnimRadioButton();
            this.resetButton = new PaStyleButton();
            this.showMarkerCheckBox = new AnimCheckBox();
            this.showFrameCheckBox = new AnimCheckBox();
            this.pictureBoxPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.optionsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ExitButton
            // 
            this.ExitButton.FlatAppearance.BorderColor = Color.White;
            this.ExitButton.FlatAppearance.BorderSize = 0;
            this.ExitButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.ExitButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
            // 
            // pictureBoxPanel
            // 
            this.pictureBoxPanel.AutoScroll = true;
            this.pictureBoxPanel.BackColor = Color.White;
            this.pictureBoxPanel.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBoxPanel.DrawBottomLine = true;
            this.pictureBoxPanel.BorderColor = Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.pictureBoxPanel.DrawLeftLine = true;
            this.pictureBoxPanel.DrawRightLine = true;
            this.pictureBoxPanel.DrawTopLine = true;
            this.pictureBoxPanel.ShowBorder = true;
            this.pictureBoxPanel.BorderWidth = 2;
            this.pictureBoxPanel.Controls.Add(this.pictureBox);
            this.pictureBoxPanel.Location = new Point(18, 60);
            this.pictureBoxPanel.Name = "pictureBoxPanel";
            this.pictureBoxPanel.BottomBorderOffset = 0;
            this.pictureBoxPanel.RightBorderOffset = 0;
            this.pictureBoxPanel.Padding = new System.Windows.Forms.Padding(2);
            this.pictureBoxPanel.Size = new Size(441, 275);
            this.pictureBoxPanel.TabIndex = 33;
            // 
            // pictureBox
            // 
            this.pictureBox.BackColor = Color.White;
            this.pictureBox.Dock = DockStyle.Fill;
            this.pictureBox.Location = new Point(2, 2);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new Size(437, 271);
            this.pictureBox.TabIndex = 0;
            this.pictureBox.TabStop = false;
            this.pictureBox.MouseDown += new MouseEventHandler(this.PictureBox_MouseDown);
            this.pictureBox.MouseMove += new MouseEventHandler(PictureBox_MouseMove);
            this.pictureBox.MouseUp += new MouseEventHandler(PictureBox_MouseUp);
            // 
            // splitButton
            // 
            this.splitButton.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(134)));
            this.splitButton.Location = new Point(583, 347);
            this.splitButton.Name = "btn Rand";
            this.splitButton.Size = new Size(91, 26);
            this.splitButton.TabIndex = 38;
            this.splitButton.TabStop = false;
            this.splitButton.Text = "随机";
            this.splitButton.Click += new EventHandler(SplitButton_Click);
            // 
            // showOutlineCheckBox
            // 
            this.showOutlineCheckBox.AutoSize = true;
            this.showOutlineCheckBox.BackColor = Color.Transparent;
            this.showOutlineCheckBox.BindData = null;
            this.showOutlineCheckBox.BRectangle = true;
            this.showOutlineCheckBox.Checked = true;
            this.showOutlineCheckBox.CheckState = CheckState.Checked;
            this.showOutlineCheckBox.Font = new Font("微软雅黑", 9F);
            this.showOutlineCheckBox.ForeColor = Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.showOutlineCheckBox.Location = new Point(22, 245);
            this.showOutlineCheckBox.Name = "cB Top";
            this.showOutlineCheckBox.Size = new Size(75, 21);
            this.showOutlineCheckBox.TabIndex = 88;
            this.showOutlineCheckBox.Text = "显示轮廓线";
            this.showOutlineCheckBox.UseVisualStyleBackColor = false;
            // 
            // fillFromImageCheckBox
            // 
            this.fillFromImageCheckBox.AutoSize = true;
            this.fillFromImageCheckBox.BackColor = Color.Transparent;
            this.fillFromImageCheckBox.BindData = null;
            this.fillFromImageCheckBox.BRectangle = true;
            this.fillFromImageCheckBox.Checked = true;
            this.fillFromImageCheckBox.CheckState = CheckState.Checked;
            this.fillFromImageCheckBox.Font = new Font("微软雅黑", 9F);
            this.fillFromImageCheckBox.ForeColor = Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.fillFromImageCheckBox.Location = new Point(22, 224);
            this.fillFromImageCheckBox.Name = "cB Fill";
            this.fillFromImageCheckBox.Size = new Size(75, 21);
            this.fillFromImageCheckBox.TabIndex = 88;
            this.fillFromImageCheckBox.Text = "图片填色";
            this.fillFromImageCheckBox.UseVisualStyleBackColor = false;
            // 
            // optionsPanel
            // 
            this.optionsPanel.DrawBottomLine = true;
            this.optionsPanel.BorderColor = Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.optionsPanel.DrawLeftLine = true;
            this.optionsPanel.DrawRightLine = true;
            this.optionsPanel.DrawTopLine = true;
            this.optionsPanel.ShowBorder = true;
            this.optionsPanel.BorderWidth = 2;
            this.optionsPanel.Controls.Add(this.customLineRadioButton);
            this.optionsPanel.Controls.Add(this.distanceLabel);
            this.optionsPanel.Controls.Add(this.offsetBox);
            this.optionsPanel.Controls.Add(this.lineWidthBox);
            this.optionsPanel.Controls.Add(this.rowCountBox);
            this.optionsPanel.Controls.Add(this.columnCountBox);
            this.optionsPanel.Controls.Add(this.randomCountBox);
            this.optionsPanel.Controls.Add(this.randomCountLabel);
            this.optionsPanel.Controls.Add(this.fillFromImageCheckBox);
            this.optionsPanel.Controls.Add(this.offsetCheckBox);
            this.optionsPanel.Controls.Add(this.showOutlineCheckBox);
            this.optionsPanel.Controls.Add(this.lineWidthLabel);
            this.optionsPanel.Controls.Add(this.rowCountLabel);
            this.optionsPanel.Controls.Add(this.columnCountLabel);
            this.optionsPanel.Controls.Add(this.randomLinesRadioButton);
            this.optionsPanel.Controls.Add(this.gridLinesRadioButton);
            this.optionsPanel.Location = new Point(464, 60);
            this.optionsPanel.Name = "selectPanel";
            this.optionsPanel.BottomBorderOffset = 0;
            this.optionsPanel.RightBorderOffset = 0;
            this.optionsPanel.Size = new Size(208, 275);
            this.optionsPanel.TabIndex = 90;
            // 
            // distanceLabel
            // 
            this.distanceLabel.BackColor = Color.Transparent;
            this.distanceLabel.FlatStyle = FlatStyle.Flat;
            this.distanceLabel.Font = new Font("微软雅黑", 10F, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(134)));
            this.distanceLabel.ForeColor = Color.Black;
            this.distanceLabel.Location = new Point(6, 155);
            this.distanceLabel.Margin = new System.Windows.Forms.Padding(0);
            this.distanceLabel.Name = "background1";
            this.distanceLabel.Size = new Size(65, 20);
            this.distanceLabel.TabIndex = 89;
            this.distanceLabel.Text = "按距离";
            // 
            // offsetBox
            // 
            this.offsetBox.BoundControl = null;
            this.offsetBox.SetTagValue(null);
            this.offsetBox.LayoutType = NumericUpDown2.LayoutKind.Standard;
            this.offsetBox.DecimalPlaces = 1;
            this.offsetBox.ForeColor = Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.offsetBox.ShowUnit = true;
            this.offsetBox.SetHideSelection(true);
            this.offsetBox.StepSize = 0.01F;
            this.offsetBox.ValueType = NumericTextBox.InputType.Decimal;
            this.offsetBox.Location = new Point(107, 202);
            this.offsetBox.Margin = new System.Windows.Forms.Padding(1);
            this.offsetBox.MaximumValue = 10D;
            this.offsetBox.SetMaxLength(32767);
            this.offsetBox.MinimumValue = 0D;
            this.offsetBox.MinimumSize = new Size(0, 18);
            this.offsetBox.MixedState = false;
            this.offsetBox.SetMultiline(true);
            this.offsetBox.Name = "tBoffset";
            this.offsetBox.Size = new Size(89, 21);
            this.offsetBox.UnitSuffix = "";
            this.offsetBox.TabIndex = 91;
            this.offsetBox.Text = "0";
            this.offsetBox.SetTextAlign(HorizontalAlignment.Left);
            this.offsetBox.TextColor = SystemColors.WindowText;
            // 
            // lineWidthBox
            // 
            this.lineWidthBox.BoundControl = null;
            this.lineWidthBox.SetTagValue(null);
            this.lineWidthBox.LayoutType = NumericUpDown2.LayoutKind.Standard;
            this.lineWidthBox.DecimalPlaces = 1;
            this.lineWidthBox.ForeColor = Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.lineWidthBox.ShowUnit = true;
            this.lineWidthBox.SetHideSelection(true);
            this.lineWidthBox.StepSize = 0.1F;
            this.lineWidthBox.ValueType = NumericTextBox.InputType.Decimal;
            this.lineWidthBox.Location = new Point(107, 177);
            this.lineWidthBox.Margin = new System.Windows.Forms.Padding(1);
            this.lineWidthBox.MaximumValue = 2147483647D;
            this.lineWidthBox.SetMaxLength(32767);
            this.lineWidthBox.MinimumValue = 0D;
            this.lineWidthBox.MinimumSize = new Size(0, 18);
            this.lineWidthBox.MixedState = false;
            this.lineWidthBox.SetMultiline(true);
            this.lineWidthBox.Name = "tBpen";
            this.lineWidthBox.Size = new Size(89, 21);
            this.lineWidthBox.UnitSuffix = "";
            this.lineWidthBox.TabIndex = 91;
            this.lineWidthBox.Text = "400";
            this.lineWidthBox.SetTextAlign(HorizontalAlignment.Left);
            this.lineWidthBox.TextColor = SystemColors.WindowText;
            // 
            // rowCountBox
            // 
            this.rowCountBox.BoundControl = null;
            this.rowCountBox.SetTagValue(null);
            this.rowCountBox.LayoutType = NumericUpDown2.LayoutKind.Standard;
            this.rowCountBox.DecimalPlaces = 2;
            this.rowCountBox.ForeColor = Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.rowCountBox.ShowUnit = true;
            this.rowCountBox.SetHideSelection(true);
            this.rowCountBox.StepSize = 1F;
            this.rowCountBox.ValueType = NumericTextBox.InputType.Integer;
            this.rowCountBox.Location = new Point(78, 117);
            this.rowCountBox.Margin = new System.Windows.Forms.Padding(1);
            this.rowCountBox.MaximumValue = 2147483647D;
            this.rowCountBox.SetMaxLength(32767);
            this.rowCountBox.MinimumValue = 0D;
            this.rowCountBox.MinimumSize = new Size(0, 18);
            this.rowCountBox.MixedState = false;
            this.rowCountBox.SetMultiline(true);
            this.rowCountBox.Name = "tBstraight";
            this.rowCountBox.Size = new Size(118, 21);
            this.rowCountBox.UnitSuffix = "";
            this.rowCountBox.TabIndex = 91;
            this.rowCountBox.Text = "2";
            this.rowCountBox.SetTextAlign(HorizontalAlignment.Left);
            this.rowCountBox.TextColor = SystemColors.WindowText;
            this.rowCountBox.AddValueChangedHandler(new EventHandler(GridCountBox_ValueChanged));
            // 
            // columnCountBox
            // 
            this.columnCountBox.BoundControl = null;
            this.columnCountBox.SetTagValue(null);
            this.columnCountBox.LayoutType = NumericUpDown2.LayoutKind.Standard;
            this.columnCountBox.DecimalPlaces = 2;
            this.columnCountBox.ForeColor = Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.columnCountBox.ShowUnit = true;
            this.columnCountBox.SetHideSelection(true);
            this.columnCountBox.StepSize = 1F;
            this.columnCountBox.ValueType = NumericTextBox.InputType.Integer;
            this.columnCountBox.Location = new Point(78, 93);
            this.columnCountBox.Margin = new System.Windows.Forms.Padding(1);
            this.columnCountBox.MaximumValue = 2147483647D;
            this.columnCountBox.SetMaxLength(32767);
            this.columnCountBox.MinimumValue = 0D;
            this.columnCountBox.MinimumSize = new Size(0, 18);
            this.columnCountBox.MixedState = false;
            this.columnCountBox.SetMultiline(true);
            this.columnCountBox.Name = "tBcolumn";
            this.columnCountBox.Size = new Size(118, 21);
            this.columnCountBox.UnitSuffix = "";
            this.columnCountBox.TabIndex = 91;
            this.columnCountBox.Text = "4";
            this.columnCountBox.SetTextAlign(HorizontalAlignment.Left);
            this.columnCountBox.TextColor = SystemColors.WindowText;
            this.columnCountBox.AddValueChangedHandler(new EventHandler(GridCountBox_ValueChanged));
            // 
            // randomCountBox
            // 
            this.randomCountBox.BoundControl = null;
            this.randomCountBox.SetTagValue(null);
            this.randomCountBox.LayoutType = NumericUpDown2.LayoutKind.Standard;
            this.randomCountBox.DecimalPlaces = 2;
            this.randomCountBox.ForeColor = Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.randomCountBox.ShowUnit = true;
            this.randomCountBox.SetHideSelection(true);
            this.randomCountBox.StepSize = 1F;
            this.randomCountBox.ValueType = NumericTextBox.InputType.Integer;
            this.randomCountBox.Location = new Point(95, 51);
            this.randomCountBox.Margin = new System.Windows.Forms.Padding(1);
            this.randomCountBox.MaximumValue = 2147483647D;
            this.randomCountBox.SetMaxLength(32767);
            this.randomCountBox.MinimumValue = 1D;
            this.randomCountBox.MinimumSize = new Size(0, 18);
            this.randomCountBox.MixedState = false;
            this.randomCountBox.SetMultiline(true);
            this.randomCountBox.Name = "count";
            this.randomCountBox.Size = new Size(101, 21);
            this.randomCountBox.UnitSuffix = "";
            this.randomCountBox.TabIndex = 91;
            this.randomCountBox.Text = "12";
            this.randomCountBox.SetTextAlign(HorizontalAlignment.Left);
            this.randomCountBox.TextColor = SystemColors.WindowText;
            this.randomCountBox.AddValueChangedHandler(new EventHandler(RandomCountBox_ValueChanged));
            this.randomCountBox.DoubleClick += new EventHandler(RandomCountBox_DoubleClick);
            // 
            // randomCountLabel
            // 
            this.randomCountLabel.BackColor = Color.Transparent;
            this.randomCountLabel.FlatStyle = FlatStyle.Flat;
            this.randomCountLabel.Font = new Font("微软雅黑", 10F, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(134)));
            this.randomCountLabel.ForeColor = Color.Black;
            this.randomCountLabel.Location = new Point(5, 5);
            this.randomCountLabel.Margin = new System.Windows.Forms.Padding(0);
            this.randomCountLabel.Name = "background";
            this.randomCountLabel.Size = new Size(65, 20);
            this.randomCountLabel.TabIndex = 89;
            this.randomCountLabel.Text = "随机数:";
            // 
            // offsetCheckBox
            // 
            this.offsetCheckBox.AutoSize = true;
            this.offsetCheckBox.BackColor = Color.Transparent;
            this.offsetCheckBox.BindData = null;
            this.offsetCheckBox.BRectangle = true;
            this.offsetCheckBox.Checked = true;
            this.offsetCheckBox.CheckState = CheckState.Checked;
            this.offsetCheckBox.Font = new Font("微软雅黑", 9F);
            this.offsetCheckBox.ForeColor = Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.offsetCheckBox.Location = new Point(22, 202);
            this.offsetCheckBox.Name = "cB offset";
            this.offsetCheckBox.Size = new Size(87, 21);
            this.offsetCheckBox.TabIndex = 88;
            this.offsetCheckBox.Text = "轮廓线偏移:";
            this.offsetCheckBox.UseVisualStyleBackColor = false;
            // 
            // customLineRadioButton
            // 
            this.customLineRadioButton.AutoSize = true;
            this.customLineRadioButton.BackColor = Color.Transparent;
            this.customLineRadioButton.Checked = true;
            this.customLineRadioButton.Font = new Font("微软雅黑", 9F);
            this.customLineRadioButton.ForeColor = Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.customLineRadioButton.Location = new Point(22, 28);
            this.customLineRadioButton.Name = "rB CustomLine";
            this.customLineRadioButton.Size = new Size(86, 21);
            this.customLineRadioButton.TabIndex = 78;
            this.customLineRadioButton.TabStop = true;
            this.customLineRadioButton.Text = "自定义直线";
            this.customLineRadioButton.UseVisualStyleBackColor = true;
            this.customLineRadioButton.CheckedChanged += new EventHandler(this.LineMode_CheckedChanged);
            // 
            // lineWidthLabel
            // 
            this.lineWidthLabel.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(134)));
            this.lineWidthLabel.ForeColor = Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.lineWidthLabel.Location = new Point(34, 180);
            this.lineWidthLabel.Name = "background2";
            this.lineWidthLabel.Size = new Size(71, 17);
            this.lineWidthLabel.TabIndex = 87;
            this.lineWidthLabel.Text = "随机直线数";
            this.lineWidthLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // rowCountLabel
            // 
            this.rowCountLabel.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(134)));
            this.rowCountLabel.ForeColor = Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.rowCountLabel.Location = new Point(36, 116);
            this.rowCountLabel.Name = "background3";
            this.rowCountLabel.Size = new Size(35, 17);
            this.rowCountLabel.TabIndex = 87;
            this.rowCountLabel.Text = "直线数";
            this.rowCountLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // columnCountLabel
            // 
            this.columnCountLabel.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(134)));
            this.columnCountLabel.ForeColor = Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.columnCountLabel.Location = new Point(36, 94);
            this.columnCountLabel.Name = "background4";
            this.columnCountLabel.Size = new Size(35, 17);
            this.columnCountLabel.TabIndex = 87;
            this.columnCountLabel.Text = "列数";
            this.columnCountLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // randomLinesRadioButton
            // 
            this.randomLinesRadioButton.AutoSize = true;
            this.randomLinesRadioButton.BackColor = Color.Transparent;
            this.randomLinesRadioButton.Font = new Font("微软雅黑", 9F);
            this.randomLinesRadioButton.ForeColor = Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.randomLinesRadioButton.Location = new Point(22, 50);
            this.randomLinesRadioButton.Name = "rB Random";
            this.randomLinesRadioButton.Size = new Size(74, 21);
            this.randomLinesRadioButton.TabIndex = 78;
            this.randomLinesRadioButton.Text = "完全随机";
            this.randomLinesRadioButton.UseVisualStyleBackColor = true;
            this.randomLinesRadioButton.CheckedChanged += new EventHandler(this.LineMode_CheckedChanged);
            // 
            // gridLinesRadioButton
            // 
            this.gridLinesRadioButton.AutoSize = true;
            this.gridLinesRadioButton.BackColor = Color.Transparent;
            this.gridLinesRadioButton.Font = new Font("微软雅黑", 9F);
            this.gridLinesRadioButton.ForeColor = Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.gridLinesRadioButton.Location = new Point(22, 73);
            this.gridLinesRadioButton.Name = "rB GridLine";
            this.gridLinesRadioButton.Size = new Size(74, 21);
            this.gridLinesRadioButton.TabIndex = 78;
            this.gridLinesRadioButton.Text = "网格线";
            this.gridLinesRadioButton.UseVisualStyleBackColor = true;
            this.gridLinesRadioButton.CheckedChanged += new EventHandler(this.LineMode_CheckedChanged);
            // 
            // resetButton
            // 
            this.resetButton.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.WhiteBlack;
            this.resetButton.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(134)));
            this.resetButton.Location = new Point(479, 347);
            this.resetButton.Name = "btn Reset";
            this.resetButton.Size = new Size(91, 26);
            this.resetButton.TabIndex = 38;
            this.resetButton.TabStop = false;
            this.resetButton.Text = "清除";
            this.resetButton.Click += new EventHandler(this.ResetButton_Click);
            // 
            // showMarkerCheckBox
            // 
            this.showMarkerCheckBox.BackColor = Color.Transparent;
            this.showMarkerCheckBox.BindData = null;
            this.showMarkerCheckBox.BRectangle = true;
            this.showMarkerCheckBox.Checked = true;
            this.showMarkerCheckBox.CheckState = CheckState.Checked;
            this.showMarkerCheckBox.Font = new Font("微软雅黑", 9F);
            this.showMarkerCheckBox.Location = new Point(26, 351);
            this.showMarkerCheckBox.Name = "cB Identify";
            this.showMarkerCheckBox.Size = new Size(48, 16);
            this.showMarkerCheckBox.TabIndex = 88;
            this.showMarkerCheckBox.Text = "标记";
            this.showMarkerCheckBox.UseVisualStyleBackColor = false;
            this.showMarkerCheckBox.CheckStateChanged += new EventHandler(CheckBox_CheckStateChanged);
            // 
            // showFrameCheckBox
            // 
            this.showFrameCheckBox.BackColor = Color.Transparent;
            this.showFrameCheckBox.BindData = null;
            this.showFrameCheckBox.BRectangle = true;
            this.showFrameCheckBox.Checked = true;
            this.showFrameCheckBox.CheckState = CheckState.Checked;
            this.showFrameCheckBox.Font = new Font("微软雅黑", 9F);
            this.showFrameCheckBox.Location = new Point(83, 351);
            this.showFrameCheckBox.Name = "cB Rect";
            this.showFrameCheckBox.Size = new Size(60, 16);
            this.showFrameCheckBox.TabIndex = 88;
            this.showFrameCheckBox.Text = "显示框";
            this.showFrameCheckBox.UseVisualStyleBackColor = false;
            this.showFrameCheckBox.CheckStateChanged += new EventHandler(CheckBox_CheckStateChanged);
            // 
            // SlideClipperForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new Size(699, 397);
            this.Controls.Add(this.optionsPanel);
            this.Controls.Add(this.showFrameCheckBox);
            this.Controls.Add(this.showMarkerCheckBox);
            this.Controls.Add(this.pictureBoxPanel);
            this.Controls.Add(this.resetButton);
            this.Controls.Add(this.splitButton);
            this.Location = new Point(0, 0);
            this.Name = "LineArtistFrm";
            this.Text = "随机线条_设计中心";
            this.TopMost = true;
            this.Load += new EventHandler(this.Form_Load);
            this.Controls.SetChildIndex(this.splitButton, 0);
            this.Controls.SetChildIndex(this.resetButton, 0);
            this.Controls.SetChildIndex(this.pictureBoxPanel, 0);
            this.Controls.SetChildIndex(this.showMarkerCheckBox, 0);
            this.Controls.SetChildIndex(this.showFrameCheckBox, 0);
            this.Controls.SetChildIndex(this.optionsPanel, 0);
            this.pictureBoxPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.optionsPanel.ResumeLayout(false);
            this.optionsPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
