/*
 * Shows a motion path scaled into a fixed 16:9 area of a picture box and saves it as an image.
 * LoadPath reads the editor's stroke elements, scales each point per axis, rebuilds the shared
 * GraphicsPath and turns each line or curve element into a segment that carries its marker flags.
 * OnPaint then centres the path with a translation, draws every segment and its markers on screen
 * and, while an export flag is set, also into an offscreen bitmap. The two export methods set that
 * flag, call Refresh so painting runs at once, crop the centred area from that bitmap and save it
 * in a format picked from the file extension. LoadPath must therefore run before painting or
 * exporting shows anything.
 */
using MotionPathEditing;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Sketching;
using App.Images;
using Resources3;
using Dialogs3;

namespace CurveDrawing
{
    internal partial class CurvePreviewBox : PictureBox
    {
        private MotionPathEditor pathEditor;
        /// <summary>
        /// Stroke elements taken from the editor in LoadPath; their order decides the flags given
        /// to each segment.
        /// </summary>
        private List<StrokeRecorder> elements;
        /// <summary>
        /// Holds the editor's path rebuilt with scaled points after LoadPath; while null, OnPaint
        /// draws no segments and both exports return.
        /// </summary>
        private GraphicsPath path;
        /// <summary>
        /// Size in pixels of the 16:9 area the path is scaled into, set only by LoadPath and read
        /// by OnPaint to centre the path.
        /// </summary>
        private float drawWidth;
        private float drawHeight;
        /// <summary>
        /// Fractions of the control width and height left on each side of that area, not pixel
        /// counts.
        /// </summary>
        private float horizontalMargin;
        private float verticalMargin;
        private Pen linePen;
        /// <summary>
        /// One entry per drawn line or curve element, rebuilt on every LoadPath.
        /// </summary>
        private List<CurveSegment> segments;
        /// <summary>
        /// Offscreen copy the exports crop from; it is drawn into only while exporting is true.
        /// </summary>
        private Bitmap exportBitmap;

        /// <summary>
        /// Set by the export methods around a Refresh so OnPaint also draws into exportBitmap;
        /// highlightExport switches that drawing to a 4-pixel pen.
        /// </summary>
        private bool exporting;
        private bool highlightExport;

        private Color canvasColor; //背景色
        private int leftPadding; //横向间距
        private int bottomPadding; //纵向间距
        private bool showBorder; //是否显示边框
        private Color borderColor; //边框色
        private bool showPoints; //是否显示图片标识

        public CurvePreviewBox() : base()
        {
            linePen = new Pen(Color.Yellow);
            segments = new List<CurveSegment>();
            canvasColor = Color.FromArgb(192, 192, 0);
            leftPadding = 1;
            bottomPadding = 1;
            showBorder = true;
            borderColor = Color.Black;
            showPoints = true;

            // Painting goes to an offscreen buffer first, which avoids flicker when Refresh
            // repaints after each load.
            this.DoubleBuffered = true;
        }

        public void SetLineColor(Color value)
        {
            linePen.Color = value;
        }

        public void SetLineWidth(int value)
        {
            linePen.Width = value;
        }

        public void LoadPath(MotionPathEditor editor)
        {
            pathEditor = editor;
            elements = pathEditor.GetElements();
            PointF current = PointF.Empty;
            // The editor fills path here; its bounds give the unscaled size used for the scale
            // factors below.
            pathEditor.BuildGraphicsPath(ref path, false);
            RectangleF bounds = path.GetBounds();
            // Starts with 10% top and bottom margins and picks horizontal margins that leave a
            // 16:9 area; an 800x400 control gives a 320-high area 568.89 wide, so horizontalMargin
            // is (1 - 568.89/800)/2 ≈ 0.144.
            verticalMargin = 0.1f;
            horizontalMargin = (float)((1 - (this.Height * (1 - 2 * verticalMargin) * 16.0 / 9) / this.Width) / 2);
            // A negative margin means the control is too narrow for that area, so the width sets
            // it instead: for 400x400, horizontalMargin becomes 0.05 and verticalMargin (400 -
            // 225)/400/2 = 0.21875.
            if (horizontalMargin < 0)
            {
                verticalMargin = (float)((this.Height - (this.Width / (16.0 / 9))) / this.Height / 2);
                horizontalMargin = 0.05f;
            }
            // Paddings are subtracted in pixels, three times leftPadding from the width; with the
            // defaults of 1 the 800x400 case gives drawWidth ≈ 565.89 and drawHeight 319.
            drawWidth = (float)(this.Width * (1 - 2 * horizontalMargin)) - 3 * leftPadding;
            drawHeight = (float)(this.Height * (1 - 2 * verticalMargin)) - bottomPadding;
            float scaleW = 1F;
            float scaleH = 1F;
            // Both factors end up dividing by the larger side of the bounds: a 200x100 path gives
            // ws = 565.89/200 ≈ 2.83 and hs = 319/200 ≈ 1.6, so the wider side fills drawWidth and
            // each axis keeps its own factor.
            if (bounds.Height < bounds.Width && bounds.Width != 0)
            {
                scaleH = bounds.Height / bounds.Width;
            }
            else if (this.Height != 0)
            {
                scaleW = bounds.Width / bounds.Height;
            }
            // A zero-sized side of the bounds keeps a factor of 1 on that axis.
            float hs = bounds.Height != 0 ? (float)((drawHeight / bounds.Height) * scaleH) : 1;
            float ws = bounds.Width != 0 ? (float)((drawWidth / bounds.Width) * scaleW) : 1;
            // The path is rebuilt from the elements with scaled points, so the bounds OnPaint
            // reads later are in pixels.
            path.Reset();
            segments.Clear();
            // isFirstLine marks only the first drawn segment as the path start; isFirstP stays
            // false until a complete line or curve element is met, so segments up to and including
            // that one may get an end marker.
            bool isFirstLine = false;
            bool isFirstP = false;
            bool lastLineDash = false;
            bool lastComplete = false;
            bool curLineDash;
            int style;
            foreach (StrokeRecorder element in elements)
            {
                curLineDash = false;
                // Tag counts as dashed only when it holds true; a missing or non-bool Tag leaves
                // the element solid, the failed cast being swallowed.
                try
                {
                    if (element.Tag != null)
                    {
                        curLineDash = (bool)element.Tag;
                    }
                }
                catch { }
                // Marker type from the dash state of the previous element and this one: 3 both, 1
                // only the previous, 2 only this one, 0 neither; DrawMarkers draws an image at the
                // start for 1 or 3 and at the end for 2 or 3.
                style = (lastLineDash && curLineDash ? 3 : lastLineDash ? 1 : curLineDash ? 2 : 0);
                // A move only sets the pen position and adds no segment, but its IsComplete still
                // feeds the next segment's flags.
                if (element.Style == MotionPathEditor.PathCommand.MoveTo)
                {
                    current = ScalePoint(ws, hs, element.Points.ElementAt(0));
                    lastComplete = element.IsComplete;
                }
                else if (element.Style == MotionPathEditor.PathCommand.LineTo)
                {
                    bool isMove = !isFirstLine;
                    if (isMove)
                    {
                        isFirstLine = true;
                    }
                    bool isLineArrow = false;
                    if (!isFirstP)
                    {
                        isFirstP = element.IsComplete;
                        isLineArrow = true;
                    }
                    PointF next = ScalePoint(ws, hs, element.Points.ElementAt(0));
                    path.AddLine(current, next);
                    // Flags are passed by position: isMove becomes startMarked, the arrow test
                    // becomes endMarked and the previous element's IsComplete becomes isPrimary.
                    segments.Add(new LineSegment(current, next, isMove, isLineArrow && (element.IsComplete || lastComplete), lastComplete, style));
                    current = next;
                    lastComplete = element.IsComplete;
                }
                else if (element.Style == MotionPathEditor.PathCommand.Curve)
                {
                    // A curve needs exactly two control points and an end point; others are
                    // skipped, and because continue jumps past the dash update, the next element
                    // compares its dash state with the element before this one.
                    if (element.Points.Count != 3)
                    {
                        continue;
                    }
                    bool isMove = !isFirstLine;
                    if (isMove)
                    {
                        isFirstLine = true;
                    }
                    bool isLineArrow = false;
                    if (!isFirstP)
                    {
                        isFirstP = element.IsComplete;
                        isLineArrow = true;
                    }
                    PointF[] pl = element.Points.ToArray();
                    // The start is the current position, already scaled; only the three stored
                    // points are scaled here.
                    path.AddBezier(current, ScalePoint(ws, hs, pl[0]), ScalePoint(ws, hs, pl[1]), ScalePoint(ws, hs, pl[2]));
                    segments.Add(new BezierSegment(current, ScalePoint(ws, hs, pl[0]), ScalePoint(ws, hs, pl[1]), ScalePoint(ws, hs, pl[2]), isMove, isLineArrow && (element.IsComplete || lastComplete), lastComplete, style));
                    current = ScalePoint(ws, hs, pl[2]);
                    lastComplete = element.IsComplete;
                }
                lastLineDash = curLineDash;
            }
            // Repaints at once so the new segments appear right after loading.
            this.Refresh();
        }

        /// <summary>
        /// Scales each axis by its own factor with no offset; OnPaint supplies the translation that
        /// centres the result.
        /// </summary>
        private PointF ScalePoint(float scaleX, float scaleY, PointF point)
        {
            return new PointF(point.X * scaleX, point.Y * scaleY);
        }

        public Color CanvasColor //背景色
        {
            get
            {
                return canvasColor;
            }
            set
            {
                canvasColor = value;
                this.Invalidate();
            }
        }

        public int LeftPadding //横向间距
        {
            get
            {
                return leftPadding;
            }
            set
            {
                // Only repaints; drawWidth and drawHeight keep the old padding until LoadPath
                // recomputes them.
                leftPadding = value;
                this.Invalidate();
            }
        }

        public int BottomPadding //纵向间距
        {
            get
            {
                return bottomPadding;
            }
            set
            {
                bottomPadding = value;
                this.Invalidate();
            }
        }

        public bool ShowBorder //是否显示边框
        {
            get
            {
                return showBorder;
            }
            set
            {
                showBorder = value;
                this.Invalidate();
            }
        }

        public Color BorderColor //边框色
        {
            get
            {
                return borderColor;
            }
            set
            {
                borderColor = value;
                this.Invalidate();
            }
        }

        public bool ShowPoints //是否显示图片标识
        {
            get
            {
                return showPoints;
            }
            set
            {
                // OnPaint passes this to every segment's SetSelected, so false hides the red and
                // green dots while images and small black dots are still drawn.
                showPoints = value;
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Color backColor = canvasColor;
            // The whole control is filled on each paint, so no earlier drawing shows through.
            e.Graphics.FillRectangle(new SolidBrush(backColor), new Rectangle(0, 0, this.Width, this.Height));
            if (showBorder)
            {
                // DrawRectangle covers width plus one pixel, so Width - 1 and Height - 1 keep the
                // border inside the control.
                e.Graphics.DrawRectangle(new Pen(borderColor), new Rectangle(0, 0, this.Width - 1, this.Height - 1));
            }
            if (path != null && segments.Count > 0)
            {
                // The export bitmap is created at the first paint with segments, at that control
                // size, and is replaced whenever the control size has changed since.
                if (exportBitmap == null || exportBitmap.Width != this.Width || exportBitmap.Height != this.Height)
                {
                    if (exportBitmap != null)
                    {
                        exportBitmap.Dispose();
                    }
                    exportBitmap = new Bitmap(this.Width, this.Height);
                }
                Graphics bitmapGraphics = Graphics.FromImage(exportBitmap);
                // The bitmap is cleared only for an export, so between exports it keeps the last
                // exported drawing.
                if (exporting)
                {
                    bitmapGraphics.Clear(Color.Transparent);
                }
                RectangleF bounds = path.GetBounds();
                GraphicsState state = e.Graphics.Save();
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                // Moves the scaled path so its bounds sit in the middle of the 16:9 area: the
                // area's left edge plus half the unused width, minus bounds.X; in the 800x400
                // example with bounds at 0,0 sized 565.89x159.5, x is 115.56 and y is 40 + (319 -
                // 159.5)/2 = 119.75.
                e.Graphics.TranslateTransform((float)(this.Width * horizontalMargin - bounds.X + (drawWidth - bounds.Width) / 2), (float)(this.Height * verticalMargin - bounds.Y + (drawHeight - bounds.Height) / 2));
                bitmapGraphics.SmoothingMode = SmoothingMode.AntiAlias;
                // The bitmap gets the same transform, so the export crop can assume the same
                // placement as on screen.
                bitmapGraphics.TranslateTransform((float)(this.Width * horizontalMargin - bounds.X + (drawWidth - bounds.Width) / 2), (float)(this.Height * verticalMargin - bounds.Y + (drawHeight - bounds.Height) / 2));
                foreach (CurveSegment segment in segments)
                {
                    // Each paint resets every segment's selection from showPoints, so that
                    // property alone decides it.
                    segment.SetSelected(showPoints);
                    // On screen every segment is drawn with a 1-pixel red pen, markers included.
                    segment.Draw(e.Graphics, Pens.Red);
                    if (exporting)
                    {
                        if (highlightExport)
                        {
                            segment.Draw(bitmapGraphics, new Pen(Color.Red, 4));
                        }
                        else
                        {
                            segment.Draw(bitmapGraphics, Pens.Red);
                        }
                    }
                }
                // Restores the transform and smoothing mode saved above for any later drawing on
                // this Graphics.
                e.Graphics.Restore(state);
            }
        }

        public void ClearPath()
        {
            // Segments stay in the list, but a null path stops OnPaint from drawing them and makes
            // both exports return.
            path = null;
            this.Refresh();
        }

        public void ExportImageWithDialog()
        {
            if (path == null)
            {
                return;
            }
            // After LoadPath these bounds are in pixels, so they give the size of the drawn path.
            RectangleF bounds = path.GetBounds();
            SaveFileDialog saveFileDialog = new SaveFileDialog();

            saveFileDialog.Filter = StringTable.GetString2(333544);
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.RestoreDirectory = true;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string fileName = saveFileDialog.FileName.ToString(); //获得文件路径 

                // Refresh runs OnPaint at once with exporting set, which draws the path into
                // exportBitmap before it is cropped; OnPaint creates that bitmap only when there
                // are segments.
                exporting = true;
                this.Refresh();
                // Crops a box centred in the control, matching OnPaint: there the path's left edge
                // lands at (Width - bounds.Width)/2 - 1.5 × leftPadding and its top at (Height -
                // bounds.Height)/2 - bottomPadding/2, so with paddings of 1 the crop starts 0.5
                // and 1.5 pixels outside it; sizes are truncated to whole pixels.
                RectangleF cropArea = new RectangleF((this.Width - bounds.Width) / 2 - 2, (this.Height - bounds.Height) / 2 - 2, bounds.Width + 2, bounds.Height + 2);
                Bitmap iBitmap = new Bitmap((int)cropArea.Width, (int)cropArea.Height);
                Graphics iGraphics = Graphics.FromImage(iBitmap);
                // Transparent background so areas the path does not cover stay clear in formats
                // that keep alpha.
                iGraphics.Clear(Color.Transparent);
                iGraphics.DrawImage(exportBitmap, new RectangleF(0, 0, cropArea.Width, cropArea.Height), cropArea, GraphicsUnit.Pixel);
                ImageFormat imgFormat = ImageFormat.Png;
                // The format comes from the text after the last occurrence of a table string,
                // upper-cased and compared with further table strings; no match or no occurrence
                // keeps PNG.
                int pos = fileName.LastIndexOf(StringTable.GetString2(107254));
                if (pos != -1)
                {
                    string type = fileName.Substring(pos).ToUpper();
                    if (type == StringTable.GetString2(71832))
                    {
                        imgFormat = ImageFormat.Jpeg;
                    }
                    else if (type == StringTable.GetString2(333742))
                    {
                        imgFormat = ImageFormat.Bmp;
                    }
                    else if (type == StringTable.GetString2(333754))
                    {
                        imgFormat = ImageFormat.Icon;
                    }
                    else if (type == StringTable.GetString2(333768))
                    {
                        imgFormat = ImageFormat.Emf;
                    }
                    else if (type == StringTable.GetString2(333780))
                    {
                        imgFormat = ImageFormat.Wmf;
                    }
                }
                iBitmap.Save(fileName, imgFormat);
                iBitmap.Dispose();
                // Clearing the flag after saving stops later paints from drawing into
                // exportBitmap.
                exporting = false;
                MessageDisplay.Show2(StringTable.GetString2(238944), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
            }
        }

        /// <summary>
        /// Does the same crop and save as ExportImageWithDialog for a given file name, with no
        /// dialog or message, and with highlightExport set so OnPaint draws the segments into the
        /// bitmap with a 4-pixel red pen.
        /// </summary>
        public void SaveHighlightedImage(string fileName)
        {
            if (path == null)
            {
                return;
            }
            RectangleF bounds = path.GetBounds();
            string target = fileName;

            exporting = true;
            highlightExport = true;
            this.Refresh();
            // The crop is 5 pixels larger than the bounds instead of 2, leaving room for the wider
            // stroke.
            RectangleF cropArea = new RectangleF((this.Width - bounds.Width) / 2 - 2, (this.Height - bounds.Height) / 2 - 2, bounds.Width + 5, bounds.Height + 5);
            Bitmap iBitmap = new Bitmap((int)cropArea.Width, (int)cropArea.Height);
            Graphics iGraphics = Graphics.FromImage(iBitmap);
            iGraphics.Clear(Color.Transparent);
            iGraphics.DrawImage(exportBitmap, new RectangleF(0, 0, cropArea.Width, cropArea.Height), cropArea, GraphicsUnit.Pixel);
            ImageFormat imgFormat = ImageFormat.Png;
            int pos = target.LastIndexOf(StringTable.GetString2(107254));
            if (pos != -1)
            {
                string type = target.Substring(pos).ToUpper();
                if (type == StringTable.GetString2(71832))
                {
                    imgFormat = ImageFormat.Jpeg;
                }
                else if (type == StringTable.GetString2(333742))
                {
                    imgFormat = ImageFormat.Bmp;
                }
                else if (type == StringTable.GetString2(333754))
                {
                    imgFormat = ImageFormat.Icon;
                }
                else if (type == StringTable.GetString2(333768))
                {
                    imgFormat = ImageFormat.Emf;
                }
                else if (type == StringTable.GetString2(333780))
                {
                    imgFormat = ImageFormat.Wmf;
                }
            }
            iBitmap.Save(target, imgFormat);
            iBitmap.Dispose();
            // Both flags are reset so later paints neither export nor highlight.
            exporting = false;
            highlightExport = false;
        }

        private partial class CurveSegment
        {
            /// <summary>
            /// Base for the drawn segments: holds the end points and marker flags set by LoadPath
            /// and draws the markers; subclasses draw the stroke and then call DrawMarkers.
            /// </summary>
            protected SegmentKind kind = SegmentKind.LineTo;
            /// <summary>
            /// startMarked is true only for the first drawn segment, endMarked for segments up to
            /// the first complete element, and isPrimary holds whether the previous element was
            /// complete.
            /// </summary>
            protected bool startMarked = false;
            protected bool endMarked = false;
            protected bool isPrimary = true;
            /// <summary>
            /// Set from ShowPoints on each paint; false hides the red and green dots.
            /// </summary>
            protected bool isSelected = true;
            protected int markerType = 0; //0.无 1.开始图片 2.结束图片 3.全有图片
            protected PointF startPoint;
            protected PointF endPoint;

            public void SetSelected(bool value)
            {
                isSelected = value;
            }

            public virtual void Draw(Graphics graphics, Pen pen)
            {
            }

            /// <summary>
            /// Markers are 10-pixel red or green dots or 10-pixel images centred on a point; a
            /// point with no marker gets a 2-pixel black dot.
            /// </summary>
            public void DrawMarkers(Graphics graphics)
            {
                // With an end marker shown, isPrimary decides which point gets the red dot: the
                // start when the previous element was complete, otherwise the end, whose start
                // then gets the image or a green dot only if startMarked; this branch returns, so
                // the code below handles every other case.
                if (isSelected && endMarked)
                {
                    if (isPrimary)
                    {
                        graphics.FillEllipse(new SolidBrush(Color.Red), startPoint.X - 5, startPoint.Y - 5, 10, 10);
                        if (markerType == 2 || markerType == 3)
                        {
                            graphics.DrawImage(ImageResources2.saqdDpyqc0(), endPoint.X - 5, endPoint.Y - 5, 10, 10);
                        }
                        else
                        {
                            graphics.FillEllipse(new SolidBrush(Color.Black), endPoint.X - 1, endPoint.Y - 1, 2, 2);
                        }
                    }
                    else
                    {
                        graphics.FillEllipse(new SolidBrush(Color.Red), endPoint.X - 5, endPoint.Y - 5, 10, 10);
                        if (startMarked)
                        {
                            if (markerType == 1 || markerType == 3)
                            {
                                graphics.DrawImage(ImageResources2.saqdDpyqc0(), startPoint.X - 5, startPoint.Y - 5, 10, 10);
                            }
                            else
                            {
                                graphics.FillEllipse(new SolidBrush(Color.Green), startPoint.X - 5, startPoint.Y - 5, 10, 10);
                            }
                        }
                        else
                        {
                            graphics.FillEllipse(new SolidBrush(Color.Black), startPoint.X - 1, startPoint.Y - 1, 2, 2);
                        }
                    }
                    return;
                }
                // For type 1 or 3 the start image is drawn whether or not the segment is selected;
                // selection only turns the black dot of a start-marked segment into a green one.
                if (isSelected && startMarked)
                {
                    if (markerType == 1 || markerType == 3)
                    {
                        graphics.DrawImage(ImageResources2.saqdDpyqc0(), startPoint.X - 5, startPoint.Y - 5, 10, 10);
                    }
                    else
                    {
                        graphics.FillEllipse(new SolidBrush(Color.Green), startPoint.X - 5, startPoint.Y - 5, 10, 10);
                    }
                }
                else
                {
                    if (markerType == 1 || markerType == 3)
                    {
                        graphics.DrawImage(ImageResources2.saqdDpyqc0(), startPoint.X - 5, startPoint.Y - 5, 10, 10);
                    }
                    else
                    {
                        graphics.FillEllipse(new SolidBrush(Color.Black), startPoint.X - 1, startPoint.Y - 1, 2, 2);
                    }
                }
                // The end point gets its image for type 2 or 3 and a black dot otherwise.
                if (markerType == 2 || markerType == 3)
                {
                    graphics.DrawImage(ImageResources2.saqdDpyqc0(), endPoint.X - 5, endPoint.Y - 5, 10, 10);
                }
                else
                {
                    graphics.FillEllipse(new SolidBrush(Color.Black), endPoint.X - 1, endPoint.Y - 1, 2, 2);
                }
            }
        }

        private class LineSegment : CurveSegment
        {
            /// <summary>
            /// Flags default to a plain, unmarked, primary segment when only the points are given.
            /// </summary>
            public LineSegment(PointF start, PointF end, bool startMarked = false, bool endMarked = false, bool isPrimary = true, int markerType = 0)
            {
                startPoint = start;
                endPoint = end;
                this.startMarked = startMarked;
                this.endMarked = endMarked;
                this.isPrimary = isPrimary;
                kind = SegmentKind.LineTo;
                this.markerType = markerType;
            }

            /// <summary>
            /// The stroke is drawn before the markers so the dots and images sit on top of it.
            /// </summary>
            public override void Draw(Graphics graphics, Pen pen)
            {
                graphics.DrawLine(pen, startPoint, endPoint);
                DrawMarkers(graphics);
            }
        }

        private class BezierSegment : CurveSegment
        {
            /// <summary>
            /// Control points in the same scaled pixel coordinates as the end points.
            /// </summary>
            private PointF controlPoint1;
            private PointF controlPoint2;

            public BezierSegment(PointF start, PointF control1, PointF control2, PointF end, bool startMarked = false, bool endMarked = false, bool isPrimary = true, int markerType = 0)
            {
                startPoint = start;
                controlPoint1 = control1;
                controlPoint2 = control2;
                endPoint = end;
                this.startMarked = startMarked;
                this.endMarked = endMarked;
                this.isPrimary = isPrimary;
                kind = SegmentKind.CurveTo;
                this.markerType = markerType;
            }

            /// <summary>
            /// Passes start, both control points and end in the same order as path.AddBezier in
            /// LoadPath, so the drawn curve matches the path whose bounds place it.
            /// </summary>
            public override void Draw(Graphics graphics, Pen pen)
            {
                graphics.DrawBezier(pen, startPoint, controlPoint1, controlPoint2, endPoint);
                DrawMarkers(graphics);
            }
        }
    }
}
