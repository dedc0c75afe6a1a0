/*
 * Turns a raster image into PowerPoint freeform shapes, or into a single filled picture. The
 * source is either the first selected slide shape, exported to two temporary images, or a file
 * picked in the dialog or typed into the path box. Each source is kept as two padded bitmaps: one
 * flattened onto white and one with transparency kept. TraceImage builds a boolean mask in one of
 * three modes and collects contour groups from it. RenderMask and DrawPreview redraw those
 * contours in the picture box. Both insert buttons need a trace to have run first, because
 * pathGroups, mask and previewBitmap start null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Collections;
using App.Common;
using App.Controls;
using App.Controls2;
using App.Layout;
using ColorPickerHost;
using Controls;
using Controls2;
using Conversion;
using Dialogs3;
using Layout;
using PowerPointClipboard;
using PowerPointTools2;
using Resources3;
using ShapeArrangement;
using SliderControls2;
using BitmapTracing;

namespace PhotoToShape
{
    /// <summary>
    /// Settings controls split into two kinds: those that change the trace (mode, tolerance, colour
    /// count, target colour, invert) and those that only change the drawing (fill, outline, nodes,
    /// their colours, scale slider).
    /// </summary>
    internal class PhotoToShapeForm : TitleBarForm
    {
        private float ratio = 0.5f;
        /// <summary>
        /// Shape exported in the constructor; it stays null when nothing was selected, and
        /// insertion then centres on the slide instead of on it.
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint.Shape sourceShape;
        /// <summary>
        /// Width of the source shape, or the unpadded pixel width of an image loaded from the path
        /// box.
        /// </summary>
        private float sourceWidth = 1;
        /// <summary>
        /// Padded copy flattened onto white; threshold and colour modes trace it, and DrawPreview
        /// takes the preview size from its dimensions.
        /// </summary>
        private System.Drawing.Bitmap opaqueBitmap;
        /// <summary>
        /// Padded copy that keeps its alpha channel; only the alpha trace mode reads it.
        /// </summary>
        private System.Drawing.Bitmap transparentBitmap;
        /// <summary>
        /// Canvas the size of the traced mask; RenderMask rebuilds it and DrawPreview paints the
        /// contours onto it.
        /// </summary>
        private System.Drawing.Bitmap previewBitmap;
        /// <summary>
        /// Mirrors the mode combo box index: 0 traces alpha, 1 traces threshold, and any other
        /// value traces colour match.
        /// </summary>
        private int traceMode = 0;
        /// <summary>
        /// Result of the last trace; RenderMask does nothing while it is null, so display changes
        /// before the first trace have no effect.
        /// </summary>
        private bool[,] mask;
        /// <summary>
        /// One ArrayList per region, each holding BitmapTracer.PathSegment arrays; the first array
        /// of a group is its base contour and later arrays are further contours of the same region.
        /// </summary>
        private ArrayList pathGroups;
        private bool scaleNodes = true;
        /// <summary>
        /// Multiplier from trace coordinates to preview pixels and slide points; at 1, a segment
        /// ending at (12, 30) maps to (12, 30).
        /// </summary>
        private int scale = 1;
        private System.ComponentModel.IContainer components;
        private DesignPanel previewPanel;
        private System.Windows.Forms.PictureBox previewPictureBox;
        private SyvoMex.PocketControls.PaButton.PaStyleButton insertVectorsButton;
        private TrackSlider scaleSlider;
        private System.Windows.Forms.Label scaleLabel;
        private RoundedButton browseButton;
        private DesignPanel settingsPanel;
        private SyvoMex.AnimCheckBox fillCheckBox;
        private SyvoMex.AnimCheckBox nodesCheckBox;
        private SyvoMex.AnimCheckBox outlineCheckBox;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private SyvoMex.AnimCheckBox outlineOnlyCheckBox;
        private FlatComboBox modeComboBox;
        private System.Windows.Forms.Label modeLabel;
        private NumericUpDown2 pathTextBox;
        private NumericUpDown2 colorCountTextBox;
        private System.Windows.Forms.Label previewTitleLabel;
        private System.Windows.Forms.Label settingsTitleLabel;
        private DesignPanel colorMatchPanel;
        private NumericUpDown2 toleranceTextBox;
        private System.Windows.Forms.Label targetColorLabel;
        private ColorPicker outlineColorPicker;
        private ColorPicker nodeColorPicker;
        private ColorPicker fillColorPicker;
        private System.Windows.Forms.Label scaleTitleLabel;
        private System.Windows.Forms.Label displayLabel;
        private System.Windows.Forms.Label toleranceLabel;
        private ColorPicker targetColorPicker;
        private DesignPanel colorCountPanel;
        private System.Windows.Forms.Label colorCountLabel;
        private System.Windows.Forms.Label pathLabel;
        private System.Windows.Forms.Label statusLabel;
        private SyvoMex.PocketControls.PaButton.PaStyleButton insertImageButton;
        private SyvoMex.AnimCheckBox invertCheckBox;

        /// <summary>
        /// Builds the designer controls, fills the three trace modes, then tries to load the
        /// current selection as the source image.
        /// </summary>
        public PhotoToShapeForm()
        {
            InitializeComponent();

            // Added in this order so that combo indices 0, 1 and 2 line up with the traceMode
            // branches in TraceImage.
            modeComboBox.Items.Add(StringTable.GetString2(236692));
            modeComboBox.Items.Add(StringTable.GetString2(236708));
            modeComboBox.Items.Add(StringTable.GetString2(236722));

            try
            {
                // The panel stays disabled and the status label stays shown unless a selected
                // shape is found, so a user without a selection must browse for a file first.
                settingsPanel.Enabled = false;
                statusLabel.Visible = true;
                statusLabel.Text = StringTable.GetString2(236736);
                if (PowerPointHelpers.HasSelectedShapes(null))
                {
                    settingsPanel.Enabled = true;
                    statusLabel.Visible = false;
                    // Interop shape ranges are 1-based, so index 1 is the first selected shape.
                    sourceShape = (Microsoft.Office.Interop.PowerPoint.Shape)(PowerPointHelpers.GetSelectedShapeRange()[1]);
                    sourceWidth = sourceShape.Width;
                    string tempFile = Path.GetTempPath();
                    // Tick values keep the two temporary file names apart from those of earlier
                    // runs.
                    string declareS = tempFile + string.Format(StringTable.GetString2(96014), DateTimeOffset.Now.Ticks);
                    string finalDS = tempFile + string.Format(StringTable.GetString2(60470), DateTimeOffset.Now.Ticks);

                    // The export with false feeds opaqueBitmap and the export with true feeds
                    // transparentBitmap; both are taken from the same shape.
                    PowerPointHelper2.ExportShape(sourceShape, declareS, false, 0, 0);
                    PowerPointHelper2.ExportShape(sourceShape, finalDS, true, 0, 0);

                    opaqueBitmap = new System.Drawing.Bitmap(declareS);
                    transparentBitmap = new System.Drawing.Bitmap(finalDS);
                    // AddPadding replaces each bitmap through the ref argument, disposing the
                    // loaded one.
                    AddPadding(ref opaqueBitmap, false);
                    AddPadding(ref transparentBitmap, true);

                    // The temporary exports are only needed while loading; a failing delete is
                    // swallowed so the form still opens.
                    if (System.IO.File.Exists(declareS))
                    {
                        try
                        {
                            System.IO.File.Delete(declareS);
                        }
                        catch { }
                    }

                    if (System.IO.File.Exists(finalDS))
                    {
                        try
                        {
                            System.IO.File.Delete(finalDS);
                        }
                        catch { }
                    }
                }
            }
            catch (SystemException) { }

            // Changing the index from its initial -1 raises SelectedIndexChanged, which sets up
            // the panels and runs the first trace.
            modeComboBox.SelectedIndex = 0;
            // If this raises the path box's value-changed handler, File.Exists on an empty string
            // is false, so nothing is reloaded.
            pathTextBox.Text = "";
        }

        /// <summary>
        /// Redraws every traced contour onto previewBitmap, then scales that canvas into a fresh
        /// picture-box image. With isPng set, it draws only the filled silhouette on a transparent
        /// background, for export.
        /// </summary>
        private void DrawPreview(bool isPng = false)
        {
            try
            {
                // Without a trace, a mask canvas or a loaded image there is nothing to draw or to
                // size against.
                if (pathGroups == null || previewBitmap == null || opaqueBitmap == null)
                {
                    return;
                }

                System.Drawing.Graphics gpb = System.Drawing.Graphics.FromImage(previewBitmap);
                // Clearing wipes the mask pixels RenderMask placed there, so the preview shows
                // only the vector paths.
                gpb.Clear(isPng ? System.Drawing.Color.Transparent : System.Drawing.Color.White);

                System.Drawing.Drawing2D.GraphicsPath mainG = new System.Drawing.Drawing2D.GraphicsPath();

                for (int g = 0; g < pathGroups.Count; g++)
                {
                    // Each group becomes one GraphicsPath: the first segment array forms path, and
                    // each later array is built separately and appended to it.
                    ArrayList smoothcurve = (ArrayList)pathGroups[g];

                    System.Drawing.Drawing2D.GraphicsPath path = null;
                    System.Drawing.Drawing2D.GraphicsPath totalpath = null;

                    System.Drawing.Drawing2D.GraphicsPath gp = null;

                    for (int sc = 0; sc < smoothcurve.Count; sc++)
                    {
                        if (sc == 0)
                        {
                            path = new System.Drawing.Drawing2D.GraphicsPath();
                            gp = path;
                        }
                        else
                        {
                            totalpath = new System.Drawing.Drawing2D.GraphicsPath();
                            gp = totalpath;
                        }

                        BitmapTracer.PathSegment[] points = (BitmapTracer.PathSegment[])smoothcurve[sc];

                        // Every coordinate is multiplied by scale, the same factor the insert
                        // uses, so the preview and the inserted shapes agree.
                        float jump = scale;

                        for (int j = 0; j < points.Length; j++)
                        {
                            // BEZIER segments become cubic curves through both control points; any
                            // other kind becomes a straight line from start to end.
                            if (points[j].Kind == BitmapTracer.PathNodeKind.BEZIER)
                            {
                                gp.AddBezier(
                                        (float)points[j].StartPoint.X * jump,
                                        (float)points[j].StartPoint.Y * jump,
                                        ((float)points[j].ControlPoint1.X) * jump,
                                        ((float)points[j].ControlPoint1.Y) * jump,
                                        ((float)points[j].ControlPoint2.X) * jump,
                                        ((float)points[j].ControlPoint2.Y) * jump,
                                        ((float)points[j].EndPoint.X) * jump,
                                        ((float)points[j].EndPoint.Y) * jump);
                            }
                            else
                            {
                                gp.AddLine(
                                        (float)points[j].StartPoint.X * jump,
                                        (float)points[j].StartPoint.Y * jump,
                                        (float)points[j].EndPoint.X * jump,
                                        (float)points[j].EndPoint.Y * jump);
                            }
                        }

                        if (sc > 0)
                        {
                            // Appending with connect set to false keeps each contour as its own
                            // figure. Under GraphicsPath's default alternate fill mode, a contour
                            // nested inside another is therefore filled as a hole.
                            path.AddPath(totalpath, false);
                        }
                    }

                    // An empty group leaves path null; AddPath then throws, and the catch at the
                    // end stops this redraw.
                    mainG.AddPath(path, false);
                }

                System.Drawing.RectangleF mainG_b = mainG.GetBounds();

                // The PNG export always fills and skips outline and nodes, whatever the check
                // boxes say.
                if (isPng || fillCheckBox.Checked)
                {
                    gpb.FillPath(new System.Drawing.SolidBrush(fillColorPicker.Value), mainG);
                }

                if (outlineCheckBox.Checked && !isPng)
                {
                    gpb.DrawPath(new System.Drawing.Pen(outlineColorPicker.Value), mainG);
                }

                if (nodesCheckBox.Checked && !isPng)
                {
                    // DrawNodes opens its own Graphics on previewBitmap, so the node markers land
                    // on top of the fill and outline drawn here.
                    DrawNodes();
                }

                // Each redraw assigns a new blank image the size of the picture box, so nothing
                // from the previous frame remains.
                System.Drawing.Bitmap gEmptyBmb = new System.Drawing.Bitmap(previewPictureBox.Width, previewPictureBox.Height);
                System.Drawing.Graphics gpe = System.Drawing.Graphics.FromImage(gEmptyBmb);

                gpe.Clear(isPng ? System.Drawing.Color.Transparent : System.Drawing.Color.White);

                previewPictureBox.Image = gEmptyBmb;

                System.Drawing.Graphics gp2 = System.Drawing.Graphics.FromImage(previewPictureBox.Image);

                // The slider value is a percentage of the padded image size. Example: a 400×200
                // image in the 356×296 box at 100 is wider than the box, and its aspect 2 is above
                // 356/296, so fullW is 354 and fullH is 177. It is drawn at (1, 59.5). A 200×100
                // image fits and is drawn unscaled at (78, 98).
                float prc = scaleSlider.Value / 100f;
                float w = opaqueBitmap.Width * prc;
                float h = opaqueBitmap.Height * prc;
                
                float fullW = w;
                float fullH = h;

                if (previewPictureBox.Width <= w || previewPictureBox.Height <= h)
                {
                    if(w / h > (float)previewPictureBox.Width / previewPictureBox.Height)
                    {
                        fullW = previewPictureBox.Width - 2;
                        prc *= previewPictureBox.Width / w;
                        fullH = fullW / (w / h);
                    }
                    else
                    {
                        fullH = previewPictureBox.Height - 2;
                        prc *= previewPictureBox.Height / h;
                        fullW = fullH * (w / h);
                    }
                }

                float xIm = (previewPictureBox.Width - fullW) / 2;
                float yIm = (previewPictureBox.Height - fullH) / 2;
                
                gp2.DrawImage(previewBitmap, xIm, yIm, fullW, fullH);
            }
            catch (SystemException) { }
        }

        /// <summary>
        /// Replaces bitmap with a larger copy that has a margin. The source is drawn at
        /// ScaleIntToDpi(4) from the top-left into a canvas ScaleIntToDpi(8) wider and taller. The
        /// size comes from GeometryHelper.CssPixelsToPoints truncated to int, and DrawImage
        /// stretches the original to that rectangle.
        /// </summary>
        private void AddPadding(ref System.Drawing.Bitmap bitmap, bool isPng)
        {
            int bWidth = (int)GeometryHelper.CssPixelsToPoints(bitmap.Width);
            int bHeight = (int)GeometryHelper.CssPixelsToPoints(bitmap.Height);
            System.Drawing.Bitmap rBitmb = new System.Drawing.Bitmap(bWidth + GeometryHelper.ScaleIntToDpi(8), bHeight + GeometryHelper.ScaleIntToDpi(8));
            System.Drawing.Rectangle rDsrce = new System.Drawing.Rectangle(GeometryHelper.ScaleIntToDpi(4), GeometryHelper.ScaleIntToDpi(4), bWidth, bHeight);

            using (System.Drawing.Graphics gfxA = System.Drawing.Graphics.FromImage(rBitmb))
            {
                // Only the opaque copy is painted white; a new Bitmap starts fully transparent, so
                // the PNG copy keeps a transparent margin.
                if (!isPng)
                {
                    gfxA.Clear(System.Drawing.Color.White);
                }

                gfxA.DrawImage(bitmap, rDsrce);

                gfxA.Dispose();

                // The caller's old bitmap is disposed here, so no other reference to it may be
                // used afterwards.
                bitmap.Dispose();

                bitmap = rBitmb;
            }
        }

        /// <summary>
        /// Marks each segment's start point with a 3×3 square in the node colour, centred on it: a
        /// start at (10, 20) with factor 1 fills from (8.5, 18.5). It relies on DrawPreview having
        /// checked previewBitmap.
        /// </summary>
        private void DrawNodes()
        {
            if (pathGroups == null)
            {
                return;
            }

            System.Drawing.Graphics gpb = System.Drawing.Graphics.FromImage(previewBitmap);

            for (int g = 0; g < pathGroups.Count; g++)
            {
                ArrayList smoothcurve = (ArrayList)pathGroups[g];

                for (int sc = 0; sc < smoothcurve.Count; sc++)
                {
                    BitmapTracer.PathSegment[] points = (BitmapTracer.PathSegment[])smoothcurve[sc];

                    float jump = 1;

                    // With scaleNodes false the markers stay at raw trace coordinates even when
                    // scale differs from 1.
                    if (scaleNodes)
                    {
                        jump = scale;
                    }

                    for (int j = 0; j < points.Length; j++)
                    {
                        gpb.FillRectangle(
                            new System.Drawing.SolidBrush(nodeColorPicker.Value), (float)(points[j].StartPoint.X * jump - 1.5),
                            (float)(points[j].StartPoint.Y * jump - 1.5), 3, 3);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the canvas from the stored mask and redraws, without tracing again;
        /// display-only changes come through here.
        /// </summary>
        private void RenderMask(bool isPng = false)
        {
            if (mask == null)
            {
                return;
            }

            previewBitmap = null;

            // The canvas therefore takes the mask's dimensions, which come from the padded bitmap
            // that was traced.
            previewBitmap = BitmapTracer.ToBitmap(mask, true);

            DrawPreview(isPng);
        }

        /// <summary>
        /// Runs the selected trace mode into mask, collects its contour groups into a fresh
        /// pathGroups, and renders the preview.
        /// </summary>
        private void TraceImage()
        {
            // The text is parsed as a double and then rounded to int, so "4.00" becomes 4; text
            // that does not parse throws from here.
            int numSeg = Convert.ToInt32(Convert.ToDouble(colorCountTextBox.Text));

            // The list is replaced even when no bitmap is loaded, so a failed trace leaves an
            // empty list rather than the old contours.
            pathGroups = new ArrayList();

            bool work = false;

            if (traceMode == 0 && transparentBitmap != null)
            {
                mask = BitmapTracer.TraceAlpha(transparentBitmap, 255, 10, true, invertCheckBox.Checked);

                work = true;
            }
            else if (traceMode == 1 && opaqueBitmap != null)
            {
                mask = BitmapTracer.TraceThreshold(opaqueBitmap, numSeg, true, invertCheckBox.Checked);

                work = true;
            }
            else if(opaqueBitmap != null)
            {
                // The tolerance passed is one above the entered value: "20" becomes 21.
                mask = BitmapTracer.TraceColor(opaqueBitmap, targetColorPicker.Value, Convert.ToInt32(Convert.ToDouble(toleranceTextBox.Text)) + 1, true, invertCheckBox.Checked);

                work = true;
            }

            if (work)
            {
                // CollectRegions fills pathGroups from the mask, and RenderMask then shows the
                // result as an opaque preview.
                BitmapTracer.CollectRegions(mask, pathGroups);

                RenderMask(false);
            }
        }

        private void PreviewMouseDown(object sender, MouseEventArgs e) { }
        private void PreviewMouseUp(object sender, MouseEventArgs e) { }
        private void PreviewMouseMove(object sender, MouseEventArgs e) { }

        /// <summary>
        /// Creates one freeform per traced contour on the first selected slide. Within each group,
        /// shapes that overlap the base contour are subtracted from it. The shapes are then
        /// coloured, centred on the source shape or the slide, and selected.
        /// </summary>
        private void InsertVectorsButton_Click(object sender, EventArgs e)
        {
            // A warning is shown and nothing is inserted until a trace has produced both contours
            // and a canvas.
            if (pathGroups == null || previewBitmap == null)
            {
                MessageDisplay.Show2(StringTable.GetString2(64486), this, StringTable.GetString2(55902),
                                MessageDisplay.MessageButtons.OK, true, true,
                                StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false,
                                StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                return;
            }

            Microsoft.Office.Interop.PowerPoint.Slide CurrenSlide = PowerPointHelpers.GetSelectedSlides()[1];

            List<Microsoft.Office.Interop.PowerPoint.Shape> groupShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();

            // totals counts the contours in all groups, so the status text can show progress: the
            // 3rd of 12 gives 25.
            int totals = 0;

            for (int g = 0; g < pathGroups.Count; g++)
            {
                ArrayList smoothcurve = (ArrayList)pathGroups[g];

                totals += smoothcurve.Count;
            }

            // Shape count before inserting; every shape added or merged below is appended after
            // this index.
            int topS = CurrenSlide.Shapes.Count;

            int uT = 0;

            statusLabel.Visible = true;

            for (int g = 0; g < pathGroups.Count; g++)
            {
                Region R = new Region();
                
                RectangleF REG = new RectangleF();

                ArrayList smoothcurve = (ArrayList)pathGroups[g];

                Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, bool> dicD = new Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, bool>();

                for (int sc = 0; sc < smoothcurve.Count; sc++)
                {
                    uT++;

                    statusLabel.Text = string.Format(StringTable.GetString2(236782), (float)uT / (float)totals * 100);

                    System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

                    Microsoft.Office.Interop.PowerPoint.FreeformBuilder freeFormBuild = null;

                    BitmapTracer.PathSegment[] points = (BitmapTracer.PathSegment[])smoothcurve[sc];

                    float jump = scale;

                    for (int j = 0; j < points.Length; j++)
                    {
                        if (freeFormBuild == null)
                        {
                            // The freeform starts at the first segment's start point; each later
                            // node continues from the previous end, so only end and control points
                            // are added.
                            freeFormBuild = CurrenSlide.Shapes.BuildFreeform(Microsoft.Office.Core.MsoEditingType.msoEditingAuto, (float)points[j].StartPoint.X * jump, (float)points[j].StartPoint.Y * jump);
                        }

                        if (points[j].Kind == BitmapTracer.PathNodeKind.BEZIER)
                        {
                            // The same contour is also built as a GDI+ path, only to test it for
                            // overlap with the group's base contour.
                            path.AddBezier(
                                    (float)points[j].StartPoint.X * jump,(float)points[j].StartPoint.Y * jump,
                                    ((float)points[j].ControlPoint1.X) * jump,((float)points[j].ControlPoint1.Y) * jump,
                                    ((float)points[j].ControlPoint2.X) * jump,((float)points[j].ControlPoint2.Y) * jump,
                                    ((float)points[j].EndPoint.X) * jump,((float)points[j].EndPoint.Y) * jump);

                            freeFormBuild.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentCurve,
                                            Microsoft.Office.Core.MsoEditingType.msoEditingCorner, (float)points[j].ControlPoint1.X * jump, (float)points[j].ControlPoint1.Y * jump,
                                            (float)points[j].ControlPoint2.X * jump, (float)points[j].ControlPoint2.Y * jump, (float)points[j].EndPoint.X * jump, (float)points[j].EndPoint.Y * jump);
                        }
                        else
                        {
                            path.AddLine(
                                    (float)points[j].StartPoint.X * jump, (float)points[j].StartPoint.Y * jump,
                                    (float)points[j].EndPoint.X * jump, (float)points[j].EndPoint.Y * jump);

                            freeFormBuild.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine,
                                            Microsoft.Office.Core.MsoEditingType.msoEditingAuto, (float)points[j].EndPoint.X * jump, (float)points[j].EndPoint.Y * jump,
                                            0, 0, 0, 0);
                        }
                    }

                    Microsoft.Office.Interop.PowerPoint.Shape freeShape = freeFormBuild.ConvertToShape();

                    bool cvl = false;

                    // The first contour sets the reference region and its bounds. Each later
                    // contour is intersected with that region, painted black on a bitmap of the
                    // base bounds moved to the origin, and any non-transparent pixel marks it as
                    // overlapping. For example, a ring around a hole overlaps; a blob outside the
                    // base bounds paints nothing and stays unflagged.
                    if (sc == 0)
                    {
                        R = new Region(path);
                        REG = path.GetBounds();
                    }
                    else
                    {
                        R.GetRegionData();

                        Region unionB = R.Clone();

                        unionB.GetRegionData();

                        unionB.Intersect(path);

                        unionB.GetRegionData();
                        Bitmap overlapBmp = new Bitmap((int)(REG.Width + 1), (int)(REG.Height + 1));

                        Graphics gp = Graphics.FromImage(overlapBmp);
                        gp.TranslateTransform(-REG.X, -REG.Y);
                        gp.FillRegion(new SolidBrush(Color.Black), unionB);

                        for (int bi = 0; bi < overlapBmp.Width; bi++)
                        {
                            for (int bj = 0; bj < overlapBmp.Height; bj++)
                            {
                                if (overlapBmp.GetPixel(bi, bj).A != 0)
                                {
                                    cvl = true;
                                    break;
                                }
                            }
                        }
                    }

                    // Each new shape is stored with its overlap flag; the base contour is always
                    // stored as false.
                    dicD.Add(freeShape, cvl);
                }

                if (dicD.Count > 1)
                {
                    // The base shape is selected alone, and each overlapping shape is added with
                    // Select(msoFalse), which extends the selection instead of replacing it.
                    if (!outlineOnlyCheckBox.Checked)
                    {
                        List<Microsoft.Office.Interop.PowerPoint.Shape> allOtherS = new List<Microsoft.Office.Interop.PowerPoint.Shape>();

                        var keyA = dicD.ElementAt(0);
                        Microsoft.Office.Interop.PowerPoint.Shape shape = keyA.Key;
                        shape.Select();

                        int count = 1;

                        for (int em = 1; em < dicD.Count; em++)
                        {
                            var keyB = dicD.ElementAt(em);
                            shape = keyB.Key;

                            var entry = dicD.ElementAt(em);

                            if (entry.Value)
                            {
                                shape.Select(Microsoft.Office.Core.MsoTriState.msoFalse);
                                count++;
                            }
                            else
                            {
                                allOtherS.Add(shape);
                            }
                        }

                        // The subtract merge runs only when at least one contour overlapped the
                        // base; otherwise the base shape stays as it is.
                        if (count > 1)
                        {
                            ShapeArranger.GetInstance().RunCommand(ShapeArranger.MergeMode.ShapesSubtract);
                        }

                        // After the merge the selection holds the resulting shape, taken as the
                        // first selected item.
                        Microsoft.Office.Interop.PowerPoint.Shape shapeA = PowerPointHelpers.GetSelectedShapeRange()[1];

                        shapeA.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(fillColorPicker.Value);
                        shapeA.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(outlineColorPicker.Value);

                        groupShapes.Add(shapeA);

                        // Contours that did not overlap the base are kept as separate shapes and
                        // given the same colours.
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape s in allOtherS)
                        {
                            s.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(fillColorPicker.Value);
                            s.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(outlineColorPicker.Value);

                            groupShapes.Add(s);
                        }
                    }
                    else
                    {
                        // In outline-only mode nothing is merged: every contour keeps a visible
                        // line in the outline colour and has its fill hidden.
                        foreach (KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape, bool> entry in dicD)
                        {
                            entry.Key.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                            entry.Key.Line.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                            entry.Key.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(outlineColorPicker.Value);
                        }

                        foreach (KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape, bool> entry in dicD)
                        {
                            groupShapes.Add(entry.Key);
                        }
                    }
                }
                else if (dicD.Count == 1)
                {
                    if (outlineOnlyCheckBox.Checked)
                    {
                        var shape = dicD.ElementAt(0);
                        shape.Key.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;

                        var shape2 = dicD.ElementAt(0);
                        shape2.Key.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(outlineColorPicker.Value);
                    }
                    else
                    {
                        var shape = dicD.ElementAt(0);
                        shape.Key.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(fillColorPicker.Value);

                        var shape2 = dicD.ElementAt(0);
                        shape2.Key.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(outlineColorPicker.Value);
                    }

                    groupShapes.Add(dicD.ElementAt(0).Key);
                }
            }

            int curS = CurrenSlide.Shapes.Count;

            // When the slide gained shapes, the list is rebuilt from every shape after the old
            // count, 1-based; with 3 shapes before and 7 after it takes shapes 4 to 7. This
            // includes shapes produced by the merge.
            if (topS < curS)
            {
                groupShapes.Clear();

                for (int ni = topS + 1; ni <= curS; ni++)
                {
                    groupShapes.Add(CurrenSlide.Shapes[ni]);
                }
            }

            SizeF slideSize = PowerPointHelpers.GetSlideSize();

            Microsoft.Office.Interop.PowerPoint.Shape emptyRectangle = null;

            // The temporary rectangle sits at ScaleIntToDpi(4), where AddPadding placed the image,
            // and has the source shape's size. It is centred together with the traces and then
            // deleted, so only the traced shapes are left selected.
            if (PowerPointHelpers.HasSelectedSlides(null) && sourceShape != null)
            {
                Microsoft.Office.Interop.PowerPoint.Slide CurrenSlide2 = PowerPointHelpers.GetSelectedSlides()[1];
                emptyRectangle = CurrenSlide2.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, GeometryHelper.ScaleIntToDpi(4), GeometryHelper.ScaleIntToDpi(4), sourceShape.Width, sourceShape.Height);
                groupShapes.Add(emptyRectangle);
            }

            // Without a source shape, the slide's middle is passed as the center
            // point.
            PointF centerPnt = sourceShape == null ? new PointF(slideSize.Width / 2, slideSize.Height / 2) : GeometryHelper.GetShapeCenter(sourceShape);

            ShapeArranger.GetInstance().MoveShapesToCenter(groupShapes, centerPnt, true);

            if (emptyRectangle != null)
            {
                groupShapes.Remove(emptyRectangle);

                emptyRectangle.Delete();
            }

            ShapeArranger.GetInstance().SelectShapes(groupShapes);

            statusLabel.Visible = false;

            // Holding Control keeps the form open so another insert can follow.
            if (!PowerPointHelpers.IsControlPressed())
            {
                Dispose();
            }
        }

        private void Form_Load(object sender, EventArgs e) { Refresh(); }

        /// <summary>
        /// The scale only changes how the preview is drawn, so the image is redrawn without tracing
        /// again.
        /// </summary>
        private void ScaleSlider_Scroll(object sender, EventArgs e)
        {
            scaleLabel.Text = string.Format(StringTable.GetString2(184454), scaleSlider.Value);
            DrawPreview(false);
        }

        /// <summary>
        /// Returns a same-size copy of the file drawn over white, which flattens transparency for
        /// the threshold and colour modes, or null when the file does not exist.
        /// </summary>
        private Bitmap LoadOnWhite(string path)
        {
            if (System.IO.File.Exists(path))
            {
                Bitmap loadBmb = (Bitmap)System.Drawing.Image.FromFile(path);

                Bitmap whiteBg = new Bitmap(loadBmb.Width, loadBmb.Height);
                Graphics gfx = Graphics.FromImage(whiteBg);
                gfx.Clear(Color.White);
                gfx.DrawImage(loadBmb, new Point(0,0));

                return whiteBg;
            }

            return null;
        }

        /// <summary>
        /// The picked file is loaded twice, flattened and with alpha, both are padded, and the
        /// image is traced at once.
        /// </summary>
        private void BrowseButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog openPicture = new OpenFileDialog();

            openPicture.Multiselect = false;

            openPicture.Filter = StringTable.GetString2(63474);
            openPicture.FilterIndex = 1;

            openPicture.Title = StringTable.GetString2(236814);

            if (openPicture.ShowDialog() == DialogResult.OK)
            {
                settingsPanel.Enabled = true;
                statusLabel.Visible = false;
                opaqueBitmap = LoadOnWhite(openPicture.FileName);
                transparentBitmap = new System.Drawing.Bitmap(openPicture.FileName);
                AddPadding(ref opaqueBitmap, false);
                AddPadding(ref transparentBitmap, true);
                pathTextBox.Text = openPicture.FileName;
                TraceImage();
            }
        }

        /// <summary>
        /// The colour-match and colour-count panels share one location, so only the one matching
        /// the mode is shown. Mode 0 disables both and changes neither one's visibility, then the
        /// image is traced again.
        /// </summary>
        private void ModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            traceMode = modeComboBox.SelectedIndex;
            if (modeComboBox.SelectedIndex == 0)
            {
                colorMatchPanel.Enabled = false;
                colorCountPanel.Enabled = false;
            }
            else if (modeComboBox.SelectedIndex == 2)
            {
                colorMatchPanel.Enabled = true;
                colorMatchPanel.Visible = true;
                colorCountPanel.Enabled = false;
                colorCountPanel.Visible = false;
            }
            else if (modeComboBox.SelectedIndex == 1)
            {
                colorMatchPanel.Enabled = false;
                colorMatchPanel.Visible = false;
                colorCountPanel.Enabled = true;
                colorCountPanel.Visible = true;
            }

            TraceImage();
        }

        /// <summary>
        /// Tolerance and colour-count edits change the mask, so they trace again.
        /// </summary>
        private void TraceSetting_Changed(object sender, EventArgs e) { TraceImage(); }

        private void TargetColor_Changed(Color color) { TraceImage(); }

        /// <summary>
        /// Fill, outline and node options only change drawing, so the stored mask is re-rendered.
        /// </summary>
        private void DisplayOption_Changed(object sender, EventArgs e) { RenderMask(); }

        private void DisplayColor_Changed(Color color) { RenderMask(); }

        /// <summary>
        /// Typing a path to an existing file reloads and traces it the same way browsing does;
        /// other text is ignored.
        /// </summary>
        private void PathTextBox_ValueChanged(object sender, EventArgs e)
        {
            if (System.IO.File.Exists(pathTextBox.Text))
            {
                settingsPanel.Enabled = true;
                statusLabel.Visible = false;
                opaqueBitmap = LoadOnWhite(pathTextBox.Text);
                transparentBitmap = new System.Drawing.Bitmap(pathTextBox.Text);
                // The unpadded width is kept in sourceWidth.
                sourceWidth = opaqueBitmap.Width;
                AddPadding(ref opaqueBitmap, false);
                AddPadding(ref transparentBitmap, true);
                TraceImage();
            }
        }

        /// <summary>
        /// Re-renders the preview as a transparent filled silhouette, saves it as a temporary PNG
        /// under a new GUID name, inserts it as a picture, deletes the file, and closes the form.
        /// </summary>
        private void InsertImageButton_Click(object sender, EventArgs e)
        {
            RenderMask(true);

            // Without a mask, RenderMask leaves previewBitmap null and there is nothing to insert.
            if (previewBitmap == null)
            {
                return;
            }

            var tempPath = System.IO.Path.GetTempPath() + @"\" + Guid.NewGuid().ToString("N") + ".png";
            previewBitmap.Save(tempPath);

            ShapeArranger.GetInstance().AddPictureFromFile(tempPath, 0, 0, -1, -1, false);

            try
            {
                if (System.IO.File.Exists(tempPath))
                {
                    System.IO.File.Delete(tempPath);
                }
            }
            catch { }

            Dispose();
        }

        private void InvertCheckBox_CheckStateChanged(object sender, EventArgs e)
        {
            TraceImage();
        }

        /// <summary>
        /// Releases the designer component container, when one exists, before the base form's
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Fill, outline and node check boxes and their colour pickers are wired
        /// to the redraw-only handlers. Tolerance, colour count, target colour and invert are wired
        /// to retracing. The slider starts at 100 so the preview opens at full size.
        /// </summary>
        private void InitializeComponent()
        {
            this.previewPanel = new DesignPanel();
            this.statusLabel = new System.Windows.Forms.Label();
            this.previewPictureBox = new System.Windows.Forms.PictureBox();
            this.insertVectorsButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.scaleSlider = new TrackSlider();
            this.scaleLabel = new System.Windows.Forms.Label();
            this.browseButton = new RoundedButton();
            this.settingsPanel = new DesignPanel();
            this.modeComboBox = new FlatComboBox();
            this.modeLabel = new System.Windows.Forms.Label();
            this.outlineColorPicker = new ColorPicker();
            this.nodeColorPicker = new ColorPicker();
            this.scaleTitleLabel = new System.Windows.Forms.Label();
            this.fillColorPicker = new ColorPicker();
            this.invertCheckBox = new SyvoMex.AnimCheckBox();
            this.outlineCheckBox = new SyvoMex.AnimCheckBox();
            this.fillCheckBox = new SyvoMex.AnimCheckBox();
            this.nodesCheckBox = new SyvoMex.AnimCheckBox();
            this.displayLabel = new System.Windows.Forms.Label();
            this.colorMatchPanel = new DesignPanel();
            this.toleranceTextBox = new NumericUpDown2();
            this.targetColorPicker = new ColorPicker();
            this.toleranceLabel = new System.Windows.Forms.Label();
            this.targetColorLabel = new System.Windows.Forms.Label();
            this.colorCountPanel = new DesignPanel();
            this.colorCountLabel = new System.Windows.Forms.Label();
            this.colorCountTextBox = new NumericUpDown2();
            this.outlineOnlyCheckBox = new SyvoMex.AnimCheckBox();
            this.pathTextBox = new NumericUpDown2();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.previewTitleLabel = new System.Windows.Forms.Label();
            this.settingsTitleLabel = new System.Windows.Forms.Label();
            this.pathLabel = new System.Windows.Forms.Label();
            this.insertImageButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.previewPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.previewPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.browseButton)).BeginInit();
            this.settingsPanel.SuspendLayout();
            this.colorMatchPanel.SuspendLayout();
            this.colorCountPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // previewPanel
            // 
            this.previewPanel.AutoScroll = true;
            this.previewPanel.BackColor = System.Drawing.Color.White;
            this.previewPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.previewPanel.DrawBottomLine = true;
            this.previewPanel.BorderColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.previewPanel.DrawLeftLine = true;
            this.previewPanel.DrawRightLine = true;
            this.previewPanel.DrawTopLine = true;
            this.previewPanel.ShowBorder = true;
            this.previewPanel.BorderWidth = 2;
            this.previewPanel.Controls.Add(this.statusLabel);
            this.previewPanel.Controls.Add(this.previewPictureBox);
            this.previewPanel.Location = new System.Drawing.Point(18, 66);
            this.previewPanel.Name = "pocketPanelGradiented14";
            this.previewPanel.BottomBorderOffset = 0;
            this.previewPanel.RightBorderOffset = 0;
            this.previewPanel.Padding = new System.Windows.Forms.Padding(2);
            this.previewPanel.Size = new System.Drawing.Size(360, 300);
            this.previewPanel.TabIndex = 33;
            // 
            // statusLabel
            // 
            this.statusLabel.BackColor = System.Drawing.Color.Transparent;
            this.statusLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.statusLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.statusLabel.Location = new System.Drawing.Point(5, 105);
            this.statusLabel.Name = "lblStatus";
            this.statusLabel.Size = new System.Drawing.Size(350, 45);
            this.statusLabel.TabIndex = 40;
            this.statusLabel.Text = "Loading";
            this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.statusLabel.Visible = false;
            // 
            // previewPictureBox
            // 
            this.previewPictureBox.BackColor = System.Drawing.Color.White;
            this.previewPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewPictureBox.Location = new System.Drawing.Point(2, 2);
            this.previewPictureBox.Name = "pictureBox2";
            this.previewPictureBox.Size = new System.Drawing.Size(356, 296);
            this.previewPictureBox.TabIndex = 0;
            this.previewPictureBox.TabStop = false;
            this.previewPictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PreviewMouseDown);
            this.previewPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PreviewMouseMove);
            this.previewPictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PreviewMouseUp);
            // 
            // insertVectorsButton
            // 
            this.insertVectorsButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.insertVectorsButton.Location = new System.Drawing.Point(465, 415);
            this.insertVectorsButton.Name = "btnOk";
            this.insertVectorsButton.Size = new System.Drawing.Size(111, 30);
            this.insertVectorsButton.TabIndex = 38;
            this.insertVectorsButton.TabStop = false;
            this.insertVectorsButton.Text = "Insert vectors";
            this.insertVectorsButton.Click += new System.EventHandler(this.InsertVectorsButton_Click);
            // 
            // scaleSlider
            // 
            this.scaleSlider.BackColor = System.Drawing.Color.Transparent;
            this.scaleSlider.BackGndColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
            this.scaleSlider.BackHoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
            this.scaleSlider.ButtonColor = System.Drawing.Color.White;
            this.scaleSlider.ButtonStyle = null;
            this.scaleSlider.ScaleDivisions = new System.Drawing.Size(8, 8);
            this.scaleSlider.Style = TrackSlider.SliderStyle.Flat;
            this.scaleSlider.KnobColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(92)))), ((int)(((byte)(65)))));
            this.scaleSlider.KnobHighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(92)))), ((int)(((byte)(65)))));
            this.scaleSlider.KnobSize = ((uint)(5u));
            this.scaleSlider.Location = new System.Drawing.Point(17, 309);
            this.scaleSlider.Minimum = 1;
            this.scaleSlider.Name = "grayScRugSldr";
            this.scaleSlider.Size = new System.Drawing.Size(125, 17);
            this.scaleSlider.SmallChange = ((uint)(1u));
            this.scaleSlider.TabIndex = 40;
            this.scaleSlider.PointerColor = System.Drawing.Color.DarkGray;
            this.scaleSlider.PointerHighlightColor = System.Drawing.Color.LightGray;
            this.scaleSlider.ScaleColor = System.Drawing.Color.White;
            this.scaleSlider.ScaleSubDivisions = new System.Drawing.Size(6, 6);
            this.scaleSlider.LargeChange = 8;
            this.scaleSlider.TickFrequency = 6;
            this.scaleSlider.Value = 100;
            this.scaleSlider.Scroll += new System.EventHandler(this.ScaleSlider_Scroll);
            // 
            // scaleLabel
            // 
            this.scaleLabel.AutoSize = true;
            this.scaleLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.scaleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.scaleLabel.Location = new System.Drawing.Point(146, 309);
            this.scaleLabel.Name = "label4";
            this.scaleLabel.Size = new System.Drawing.Size(40, 17);
            this.scaleLabel.TabIndex = 39;
            this.scaleLabel.Text = "Scale";
            // 
            // browseButton
            // 
            this.browseButton.AutoSize = false;
            this.browseButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(58)))), ((int)(((byte)(24)))));
            this.browseButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.browseButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(58)))), ((int)(((byte)(24)))));
            this.browseButton.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(99)))), ((int)(((byte)(71)))));
            this.browseButton.PressedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(99)))), ((int)(((byte)(71)))));
            this.browseButton.BorderWidth = 1;
            this.browseButton.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
            this.browseButton.ButtonFont = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.browseButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.browseButton.DisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.browseButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.browseButton.ForeColor = System.Drawing.Color.White;
            this.browseButton.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(99)))), ((int)(((byte)(71)))));
            this.browseButton.Location = new System.Drawing.Point(327, 372);
            this.browseButton.Margin = new System.Windows.Forms.Padding(0);
            this.browseButton.Name = "pocketColorBox1";
            this.browseButton.PressedColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(70)))), ((int)(((byte)(41)))));
            this.browseButton.Radius = 2;
            this.browseButton.ShowBorder = false;
            this.browseButton.Size = new System.Drawing.Size(49, 24);
            this.browseButton.TabIndex = 38;
            this.browseButton.TabStop = false;
            this.browseButton.Text = StringTable.GetString2(150480);
            this.browseButton.TextColor = System.Drawing.Color.White;
            this.browseButton.DisabledTextColor = System.Drawing.Color.Gray;
            this.browseButton.HoverTextColor = System.Drawing.Color.White;
            this.browseButton.Click += new System.EventHandler(this.BrowseButton_Click);
            // 
            // settingsPanel
            // 
            this.settingsPanel.BackColor = System.Drawing.Color.White;
            this.settingsPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.settingsPanel.DrawBottomLine = true;
            this.settingsPanel.BorderColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.settingsPanel.DrawLeftLine = true;
            this.settingsPanel.DrawRightLine = true;
            this.settingsPanel.DrawTopLine = true;
            this.settingsPanel.ShowBorder = true;
            this.settingsPanel.BorderWidth = 2;
            this.settingsPanel.Controls.Add(this.modeComboBox);
            this.settingsPanel.Controls.Add(this.modeLabel);
            this.settingsPanel.Controls.Add(this.outlineColorPicker);
            this.settingsPanel.Controls.Add(this.nodeColorPicker);
            this.settingsPanel.Controls.Add(this.scaleTitleLabel);
            this.settingsPanel.Controls.Add(this.fillColorPicker);
            this.settingsPanel.Controls.Add(this.invertCheckBox);
            this.settingsPanel.Controls.Add(this.outlineCheckBox);
            this.settingsPanel.Controls.Add(this.scaleLabel);
            this.settingsPanel.Controls.Add(this.scaleSlider);
            this.settingsPanel.Controls.Add(this.fillCheckBox);
            this.settingsPanel.Controls.Add(this.nodesCheckBox);
            this.settingsPanel.Controls.Add(this.displayLabel);
            this.settingsPanel.Controls.Add(this.colorMatchPanel);
            this.settingsPanel.Controls.Add(this.colorCountPanel);
            this.settingsPanel.Location = new System.Drawing.Point(387, 67);
            this.settingsPanel.Name = "pocketPanelGradiented11";
            this.settingsPanel.BottomBorderOffset = 0;
            this.settingsPanel.RightBorderOffset = 0;
            this.settingsPanel.Size = new System.Drawing.Size(192, 329);
            this.settingsPanel.TabIndex = 77;
            // 
            // modeComboBox
            // 
            this.modeComboBox.BackColor = System.Drawing.Color.White;
            this.modeComboBox.SetTag(null);
            this.modeComboBox.BorderColor = System.Drawing.Color.Red;
            this.modeComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.modeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.modeComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.modeComboBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.modeComboBox.ForeColor = System.Drawing.Color.Black;
            this.modeComboBox.FormattingEnabled = true;
            this.modeComboBox.SetArrowColor(System.Drawing.Color.Black);
            this.modeComboBox.SetItemHeight(15);
            this.modeComboBox.Location = new System.Drawing.Point(17, 26);
            this.modeComboBox.MaxDropDownItems = 12;
            this.modeComboBox.Name = StringTable.GetString2(237008);
            this.modeComboBox.SetHighlightColor(System.Drawing.Color.FromArgb(234, 234, 234));
            this.modeComboBox.Size = new System.Drawing.Size(169, 21);
            this.modeComboBox.TabIndex = 81;
            this.modeComboBox.SelectedIndexChanged += new System.EventHandler(this.ModeComboBox_SelectedIndexChanged);
            // 
            // modeLabel
            // 
            this.modeLabel.AutoSize = true;
            this.modeLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.modeLabel.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.modeLabel.Location = new System.Drawing.Point(3, 4);
            this.modeLabel.Name = StringTable.GetString2(237038);
            this.modeLabel.Size = new System.Drawing.Size(59, 17);
            this.modeLabel.TabIndex = 39;
            this.modeLabel.Text = StringTable.GetString2(237060);
            // 
            // outlineColorPicker
            // 
            this.outlineColorPicker.BackColor = System.Drawing.Color.Transparent;
            this.outlineColorPicker.BorderColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.outlineColorPicker.ShowBorder = true;
            this.outlineColorPicker.HoverColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.outlineColorPicker.Font = new System.Drawing.Font("Segoe UI", 10.5F);
            this.outlineColorPicker.ForeColor = System.Drawing.Color.FromArgb(18, 18, 18);
            this.outlineColorPicker.Location = new System.Drawing.Point(71, 233);
            this.outlineColorPicker.Margin = new System.Windows.Forms.Padding(0);
            this.outlineColorPicker.Name = StringTable.GetString2(237074);
            this.outlineColorPicker.ShowColorName = true;
            this.outlineColorPicker.ShowDropDownArrow = true;
            this.outlineColorPicker.Size = new System.Drawing.Size(115, 22);
            this.outlineColorPicker.TabIndex = 84;
            this.outlineColorPicker.Value = System.Drawing.Color.Tomato;
            this.outlineColorPicker.AddColorChangedHandler(new ColorPicker.ColorChangedHandler(this.DisplayColor_Changed));
            // 
            // nodeColorPicker
            // 
            this.nodeColorPicker.BackColor = System.Drawing.Color.Transparent;
            this.nodeColorPicker.BorderColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.nodeColorPicker.ShowBorder = true;
            this.nodeColorPicker.HoverColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.nodeColorPicker.Font = new System.Drawing.Font("Segoe UI", 10.5F);
            this.nodeColorPicker.ForeColor = System.Drawing.Color.FromArgb(18, 18, 18);
            this.nodeColorPicker.Location = new System.Drawing.Point(71, 204);
            this.nodeColorPicker.Margin = new System.Windows.Forms.Padding(0);
            this.nodeColorPicker.Name = StringTable.GetString2(237100);
            this.nodeColorPicker.ShowColorName = true;
            this.nodeColorPicker.ShowDropDownArrow = true;
            this.nodeColorPicker.Size = new System.Drawing.Size(115, 22);
            this.nodeColorPicker.TabIndex = 84;
            this.nodeColorPicker.Value = System.Drawing.Color.Black;
            this.nodeColorPicker.AddColorChangedHandler(new ColorPicker.ColorChangedHandler(this.DisplayColor_Changed));
            // 
            // scaleTitleLabel
            // 
            this.scaleTitleLabel.AutoSize = true;
            this.scaleTitleLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.scaleTitleLabel.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.scaleTitleLabel.Location = new System.Drawing.Point(3, 289);
            this.scaleTitleLabel.Name = StringTable.GetString2(174728);
            this.scaleTitleLabel.Size = new System.Drawing.Size(59, 17);
            this.scaleTitleLabel.TabIndex = 39;
            this.scaleTitleLabel.Text = StringTable.GetString2(237128);
            // 
            // fillColorPicker
            // 
            this.fillColorPicker.BackColor = System.Drawing.Color.Transparent;
            this.fillColorPicker.BorderColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.fillColorPicker.ShowBorder = true;
            this.fillColorPicker.HoverColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.fillColorPicker.Font = new System.Drawing.Font("Segoe UI", 10.5F);
            this.fillColorPicker.ForeColor = System.Drawing.Color.FromArgb(18, 18, 18);
            this.fillColorPicker.Location = new System.Drawing.Point(71, 177);
            this.fillColorPicker.Margin = new System.Windows.Forms.Padding(0);
            this.fillColorPicker.Name = StringTable.GetString2(237142);
            this.fillColorPicker.ShowColorName = true;
            this.fillColorPicker.ShowDropDownArrow = true;
            this.fillColorPicker.Size = new System.Drawing.Size(115, 22);
            this.fillColorPicker.TabIndex = 84;
            this.fillColorPicker.Value = System.Drawing.Color.FromArgb(235, 94, 71);
            this.fillColorPicker.AddColorChangedHandler(new ColorPicker.ColorChangedHandler(this.DisplayColor_Changed));
            // 
            // invertCheckBox
            // 
            this.invertCheckBox.AutoSize = true;
            this.invertCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.invertCheckBox.BindData = null;
            this.invertCheckBox.BRectangle = true;
            this.invertCheckBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.invertCheckBox.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.invertCheckBox.Location = new System.Drawing.Point(15, 258);
            this.invertCheckBox.Name = StringTable.GetString2(237168);
            this.invertCheckBox.Size = new System.Drawing.Size(75, 21);
            this.invertCheckBox.TabIndex = 77;
            this.invertCheckBox.Text = StringTable.GetString2(237194);
            this.invertCheckBox.UseVisualStyleBackColor = true;
            this.invertCheckBox.CheckStateChanged += new System.EventHandler(this.InvertCheckBox_CheckStateChanged);
            // 
            // outlineCheckBox
            // 
            this.outlineCheckBox.AutoSize = true;
            this.outlineCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.outlineCheckBox.BindData = null;
            this.outlineCheckBox.BRectangle = true;
            this.outlineCheckBox.Checked = true;
            this.outlineCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.outlineCheckBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.outlineCheckBox.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.outlineCheckBox.Location = new System.Drawing.Point(17, 231);
            this.outlineCheckBox.Name = StringTable.GetString2(237206);
            this.outlineCheckBox.Size = new System.Drawing.Size(51, 21);
            this.outlineCheckBox.TabIndex = 77;
            this.outlineCheckBox.Text = StringTable.GetString2(237234);
            this.outlineCheckBox.UseVisualStyleBackColor = true;
            this.outlineCheckBox.CheckStateChanged += new System.EventHandler(this.DisplayOption_Changed);
            // 
            // fillCheckBox
            // 
            this.fillCheckBox.AutoSize = true;
            this.fillCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.fillCheckBox.BindData = null;
            this.fillCheckBox.BRectangle = true;
            this.fillCheckBox.Checked = true;
            this.fillCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.fillCheckBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.fillCheckBox.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.fillCheckBox.Location = new System.Drawing.Point(17, 176);
            this.fillCheckBox.Name = StringTable.GetString2(237242);
            this.fillCheckBox.Size = new System.Drawing.Size(51, 21);
            this.fillCheckBox.TabIndex = 77;
            this.fillCheckBox.Text = StringTable.GetString2(231922);
            this.fillCheckBox.UseVisualStyleBackColor = true;
            this.fillCheckBox.CheckStateChanged += new System.EventHandler(this.DisplayOption_Changed);
            // 
            // nodesCheckBox
            // 
            this.nodesCheckBox.AutoSize = true;
            this.nodesCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.nodesCheckBox.BindData = null;
            this.nodesCheckBox.BRectangle = true;
            this.nodesCheckBox.Checked = true;
            this.nodesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodesCheckBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.nodesCheckBox.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.nodesCheckBox.Location = new System.Drawing.Point(17, 203);
            this.nodesCheckBox.Name = StringTable.GetString2(237270);
            this.nodesCheckBox.Size = new System.Drawing.Size(51, 21);
            this.nodesCheckBox.TabIndex = 77;
            this.nodesCheckBox.Text = StringTable.GetString2(237300);
            this.nodesCheckBox.UseVisualStyleBackColor = true;
            this.nodesCheckBox.CheckStateChanged += new System.EventHandler(this.DisplayOption_Changed);
            // 
            // displayLabel
            // 
            this.displayLabel.AutoSize = true;
            this.displayLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.displayLabel.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.displayLabel.Location = new System.Drawing.Point(2, 152);
            this.displayLabel.Name = StringTable.GetString2(174840);
            this.displayLabel.Size = new System.Drawing.Size(59, 17);
            this.displayLabel.TabIndex = 39;
            this.displayLabel.Text = StringTable.GetString2(237308);
            // 
            // colorMatchPanel
            // 
            this.colorMatchPanel.BackColor = System.Drawing.Color.White;
            this.colorMatchPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.colorMatchPanel.DrawBottomLine = true;
            this.colorMatchPanel.BorderColor = System.Drawing.Color.FromArgb(216, 216, 216);
            this.colorMatchPanel.DrawLeftLine = true;
            this.colorMatchPanel.DrawRightLine = true;
            this.colorMatchPanel.DrawTopLine = true;
            this.colorMatchPanel.ShowBorder = false;
            this.colorMatchPanel.BorderWidth = 2;
            this.colorMatchPanel.Controls.Add(this.toleranceTextBox);
            this.colorMatchPanel.Controls.Add(this.targetColorPicker);
            this.colorMatchPanel.Controls.Add(this.toleranceLabel);
            this.colorMatchPanel.Controls.Add(this.targetColorLabel);
            this.colorMatchPanel.Location = new System.Drawing.Point(2, 52);
            this.colorMatchPanel.Name = StringTable.GetString2(237322);
            this.colorMatchPanel.BottomBorderOffset = 0;
            this.colorMatchPanel.RightBorderOffset = 0;
            this.colorMatchPanel.Size = new System.Drawing.Size(189, 96);
            this.colorMatchPanel.TabIndex = 77;
            // 
            // toleranceTextBox
            // 
            this.toleranceTextBox.BoundControl = null;
            this.toleranceTextBox.SetTagValue(null);
            this.toleranceTextBox.LayoutType = NumericUpDown2.LayoutKind.Spinner;
            this.toleranceTextBox.DecimalPlaces = 2;
            this.toleranceTextBox.ShowUnit = true;
            this.toleranceTextBox.SetHideSelection(true);
            this.toleranceTextBox.StepSize = 1F;
            this.toleranceTextBox.ValueType = NumericTextBox.InputType.Integer;
            this.toleranceTextBox.Location = new System.Drawing.Point(17, 72);
            this.toleranceTextBox.Margin = new System.Windows.Forms.Padding(1);
            this.toleranceTextBox.MaximumValue = 255D;
            this.toleranceTextBox.SetMaxLength(32767);
            this.toleranceTextBox.MinimumValue = 0D;
            this.toleranceTextBox.MinimumSize = new System.Drawing.Size(0, 18);
            this.toleranceTextBox.MixedState = false;
            this.toleranceTextBox.SetMultiline(true);
            this.toleranceTextBox.Name = StringTable.GetString2(237346);
            this.toleranceTextBox.Size = new System.Drawing.Size(169, 21);
            this.toleranceTextBox.UnitSuffix = "";
            this.toleranceTextBox.TabIndex = 85;
            this.toleranceTextBox.Text = StringTable.GetString2(57762);
            this.toleranceTextBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.toleranceTextBox.TextColor = System.Drawing.SystemColors.WindowText;
            this.toleranceTextBox.AddValueChangedHandler(new System.EventHandler(this.TraceSetting_Changed));
            // 
            // targetColorPicker
            // 
            this.targetColorPicker.BackColor = System.Drawing.Color.Transparent;
            this.targetColorPicker.BorderColor = System.Drawing.Color.FromArgb(216, 216, 216);
            this.targetColorPicker.ShowBorder = true;
            this.targetColorPicker.HoverColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.targetColorPicker.Font = new System.Drawing.Font("Segoe UI", 10.5F);
            this.targetColorPicker.ForeColor = System.Drawing.Color.FromArgb(18, 18, 18);
            this.targetColorPicker.Location = new System.Drawing.Point(17, 26);
            this.targetColorPicker.Margin = new System.Windows.Forms.Padding(0);
            this.targetColorPicker.Name = StringTable.GetString2(237360);
            this.targetColorPicker.ShowColorName = true;
            this.targetColorPicker.ShowDropDownArrow = true;
            this.targetColorPicker.Size = new System.Drawing.Size(169, 21);
            this.targetColorPicker.TabIndex = 84;
            this.targetColorPicker.Value = System.Drawing.Color.Tomato;
            this.targetColorPicker.AddColorChangedHandler(new ColorPicker.ColorChangedHandler(this.TargetColor_Changed));
            // 
            // toleranceLabel
            // 
            this.toleranceLabel.AutoSize = true;
            this.toleranceLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.toleranceLabel.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.toleranceLabel.Location = new System.Drawing.Point(1, 52);
            this.toleranceLabel.Name = StringTable.GetString2(174424);
            this.toleranceLabel.Size = new System.Drawing.Size(47, 17);
            this.toleranceLabel.TabIndex = 39;
            this.toleranceLabel.Text = StringTable.GetString2(237386);
            // 
            // targetColorLabel
            // 
            this.targetColorLabel.AutoSize = true;
            this.targetColorLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.targetColorLabel.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.targetColorLabel.Location = new System.Drawing.Point(1, 4);
            this.targetColorLabel.Name = StringTable.GetString2(174534);
            this.targetColorLabel.Size = new System.Drawing.Size(59, 17);
            this.targetColorLabel.TabIndex = 39;
            this.targetColorLabel.Text = StringTable.GetString2(237398);
            // 
            // colorCountPanel
            // 
            this.colorCountPanel.BackColor = System.Drawing.Color.White;
            this.colorCountPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.colorCountPanel.DrawBottomLine = true;
            this.colorCountPanel.BorderColor = System.Drawing.Color.FromArgb(216, 216, 216);
            this.colorCountPanel.DrawLeftLine = true;
            this.colorCountPanel.DrawRightLine = true;
            this.colorCountPanel.DrawTopLine = true;
            this.colorCountPanel.ShowBorder = false;
            this.colorCountPanel.BorderWidth = 2;
            this.colorCountPanel.Controls.Add(this.colorCountLabel);
            this.colorCountPanel.Controls.Add(this.colorCountTextBox);
            this.colorCountPanel.Location = new System.Drawing.Point(2, 52);
            this.colorCountPanel.Name = StringTable.GetString2(237412);
            this.colorCountPanel.BottomBorderOffset = 0;
            this.colorCountPanel.RightBorderOffset = 0;
            this.colorCountPanel.Size = new System.Drawing.Size(189, 96);
            this.colorCountPanel.TabIndex = 77;
            // 
            // colorCountLabel
            // 
            this.colorCountLabel.AutoSize = true;
            this.colorCountLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.colorCountLabel.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.colorCountLabel.Location = new System.Drawing.Point(0, 4);
            this.colorCountLabel.Name = StringTable.GetString2(174674);
            this.colorCountLabel.Size = new System.Drawing.Size(71, 17);
            this.colorCountLabel.TabIndex = 39;
            this.colorCountLabel.Text = StringTable.GetString2(237434);
            // 
            // colorCountTextBox
            // 
            this.colorCountTextBox.BoundControl = null;
            this.colorCountTextBox.SetTagValue(null);
            this.colorCountTextBox.LayoutType = NumericUpDown2.LayoutKind.Spinner;
            this.colorCountTextBox.DecimalPlaces = 2;
            this.colorCountTextBox.ShowUnit = false;
            this.colorCountTextBox.SetHideSelection(true);
            this.colorCountTextBox.StepSize = 1F;
            this.colorCountTextBox.ValueType = NumericTextBox.InputType.Integer;
            this.colorCountTextBox.Location = new System.Drawing.Point(15, 25);
            this.colorCountTextBox.Margin = new System.Windows.Forms.Padding(1);
            this.colorCountTextBox.MaximumValue = 255D;
            this.colorCountTextBox.SetMaxLength(32767);
            this.colorCountTextBox.MinimumValue = 0D;
            this.colorCountTextBox.MinimumSize = new System.Drawing.Size(0, 18);
            this.colorCountTextBox.MixedState = false;
            this.colorCountTextBox.SetMultiline(true);
            this.colorCountTextBox.Name = StringTable.GetString2(237450);
            this.colorCountTextBox.Size = new System.Drawing.Size(171, 21);
            this.colorCountTextBox.UnitSuffix = "";
            this.colorCountTextBox.TabIndex = 85;
            this.colorCountTextBox.Text = StringTable.GetString2(237478);
            this.colorCountTextBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.colorCountTextBox.TextColor = System.Drawing.SystemColors.WindowText;
            this.colorCountTextBox.AddValueChangedHandler(new System.EventHandler(this.TraceSetting_Changed));
            // 
            // outlineOnlyCheckBox
            // 
            this.outlineOnlyCheckBox.AutoSize = true;
            this.outlineOnlyCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.outlineOnlyCheckBox.BindData = null;
            this.outlineOnlyCheckBox.BRectangle = true;
            this.outlineOnlyCheckBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.outlineOnlyCheckBox.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.outlineOnlyCheckBox.Location = new System.Drawing.Point(242, 424);
            this.outlineOnlyCheckBox.Name = StringTable.GetString2(237488);
            this.outlineOnlyCheckBox.Size = new System.Drawing.Size(99, 21);
            this.outlineOnlyCheckBox.TabIndex = 77;
            this.outlineOnlyCheckBox.Text = StringTable.GetString2(237520);
            this.outlineOnlyCheckBox.UseVisualStyleBackColor = true;
            // 
            // pathTextBox
            // 
            this.pathTextBox.BoundControl = null;
            this.pathTextBox.SetTagValue(null);
            this.pathTextBox.LayoutType = NumericUpDown2.LayoutKind.None;
            this.pathTextBox.DecimalPlaces = 2;
            this.pathTextBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pathTextBox.ShowUnit = false;
            this.pathTextBox.SetHideSelection(true);
            this.pathTextBox.StepSize = 0.01F;
            this.pathTextBox.ValueType = NumericTextBox.InputType.String;
            this.pathTextBox.Location = new System.Drawing.Point(78, 372);
            this.pathTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.pathTextBox.MaximumValue = 999999D;
            this.pathTextBox.SetMaxLength(32767);
            this.pathTextBox.MinimumValue = 0D;
            this.pathTextBox.MinimumSize = new System.Drawing.Size(2, 18);
            this.pathTextBox.MixedState = false;
            this.pathTextBox.SetMultiline(true);
            this.pathTextBox.Name = StringTable.GetString2(230864);
            this.pathTextBox.Size = new System.Drawing.Size(247, 24);
            this.pathTextBox.UnitSuffix = "";
            this.pathTextBox.TabIndex = 76;
            this.pathTextBox.Text = StringTable.GetString2(142330);
            this.pathTextBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.pathTextBox.TextColor = System.Drawing.SystemColors.WindowText;
            this.pathTextBox.AddValueChangedHandler(new System.EventHandler(this.PathTextBox_ValueChanged));
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = StringTable.GetString2(237536);
            // 
            // previewTitleLabel
            // 
            this.previewTitleLabel.AutoSize = true;
            this.previewTitleLabel.Font = new System.Drawing.Font("Segoe UI", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.previewTitleLabel.ForeColor = System.Drawing.Color.FromArgb(18, 18, 18);
            this.previewTitleLabel.Location = new System.Drawing.Point(12, 42);
            this.previewTitleLabel.Name = StringTable.GetString2(146722);
            this.previewTitleLabel.Size = new System.Drawing.Size(65, 20);
            this.previewTitleLabel.TabIndex = 95;
            this.previewTitleLabel.Text = StringTable.GetString2(237578);
            // 
            // settingsTitleLabel
            // 
            this.settingsTitleLabel.AutoSize = true;
            this.settingsTitleLabel.Font = new System.Drawing.Font("Segoe UI", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.settingsTitleLabel.ForeColor = System.Drawing.Color.FromArgb(18, 18, 18);
            this.settingsTitleLabel.Location = new System.Drawing.Point(380, 42);
            this.settingsTitleLabel.Name = StringTable.GetString2(174948);
            this.settingsTitleLabel.Size = new System.Drawing.Size(65, 20);
            this.settingsTitleLabel.TabIndex = 95;
            this.settingsTitleLabel.Text = StringTable.GetString2(181792);
            // 
            // pathLabel
            // 
            this.pathLabel.AutoSize = true;
            this.pathLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pathLabel.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.pathLabel.Location = new System.Drawing.Point(18, 375);
            this.pathLabel.Name = StringTable.GetString2(205420);
            this.pathLabel.Size = new System.Drawing.Size(59, 17);
            this.pathLabel.TabIndex = 39;
            this.pathLabel.Text = StringTable.GetString2(237590);
            // 
            // insertImageButton
            // 
            this.insertImageButton.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.White;
            this.insertImageButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.insertImageButton.ForeColor = System.Drawing.Color.White;
            this.insertImageButton.Location = new System.Drawing.Point(349, 415);
            this.insertImageButton.Name = "btnExit";
            this.insertImageButton.Size = new System.Drawing.Size(111, 30);
            this.insertImageButton.TabIndex = 38;
            this.insertImageButton.TabStop = false;
            this.insertImageButton.Text = "Cancel";
            this.insertImageButton.Click += new System.EventHandler(this.InsertImageButton_Click);
            // 
            // PhotoToShapeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(595, 466);
            this.Controls.Add(this.settingsPanel);
            this.Controls.Add(this.pathTextBox);
            this.Controls.Add(this.outlineOnlyCheckBox);
            this.Controls.Add(this.settingsTitleLabel);
            this.Controls.Add(this.pathLabel);
            this.Controls.Add(this.previewTitleLabel);
            this.Controls.Add(this.insertImageButton);
            this.Controls.Add(this.insertVectorsButton);
            this.Controls.Add(this.previewPanel);
            this.Controls.Add(this.browseButton);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "PhotoToShapeForm";
            this.Text = "Pocket : Image to vec";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_Load);
            this.Controls.SetChildIndex(this.browseButton, 0);
            this.Controls.SetChildIndex(this.previewPanel, 0);
            this.Controls.SetChildIndex(this.insertVectorsButton, 0);
            this.Controls.SetChildIndex(this.insertImageButton, 0);
            this.Controls.SetChildIndex(this.previewTitleLabel, 0);
            this.Controls.SetChildIndex(this.pathLabel, 0);
            this.Controls.SetChildIndex(this.settingsTitleLabel, 0);
            this.Controls.SetChildIndex(this.outlineOnlyCheckBox, 0);
            this.Controls.SetChildIndex(this.pathTextBox, 0);
            this.Controls.SetChildIndex(this.settingsPanel, 0);
            this.previewPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.previewPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.browseButton)).EndInit();
            this.settingsPanel.ResumeLayout(false);
            this.settingsPanel.PerformLayout();
            this.colorMatchPanel.ResumeLayout(false);
            this.colorMatchPanel.PerformLayout();
            this.colorCountPanel.ResumeLayout(false);
            this.colorCountPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
