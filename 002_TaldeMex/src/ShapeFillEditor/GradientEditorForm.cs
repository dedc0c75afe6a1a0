/*
 * Edits the fill of PowerPoint shapes as either a gradient or a solid color, keeping at most one
 * open editor per key shape in a static dictionary. ForShape and ForShapes create or reuse an
 * editor, and afterClose removes it. The preview box shows an exported PNG of the shape with a
 * draggable marker. RedrawPreview turns the marker position into currentValue and, once
 * initialized is true, writes type and value changes to the shape through ShapeArranger and direct
 * Fill calls. The color bar mirrors the gradient stops through anchorStops, which LoadFill
 * rebuilds from the shape. When applyToAll is set, each edit on targetShape is repeated on
 * otherShapes, and a failure on any one of them is swallowed.
 */
using SyvoMex;
using SyvoMex.PocketControls.PaButton;
using Controls;

using App.Layout;

using Labels;

using ShapeFillEditor;
using SliderControls2;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

using App.Common;
using Resources3;


using ColorPickerHost;

using Layout;
using PowerPointTools2;
using ShapeArrangement;
using Controls2;
using App.Controls2;
using Conversion;
using PowerPointClipboard;


using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace ShapeFillEditor
{
    internal partial class GradientEditorForm : TitleBarForm
    {
        /// <summary>
        /// Marker centre in preview-box pixels. RedrawPreview draws it and converts it into
        /// currentValue, and the mouse handlers hit-test against it.
        /// </summary>
        private PointF markerPosition;
        /// <summary>
        /// Value derived from the marker. For combo index 0, X is an angle in degrees and Y comes
        /// from yNumeric or LoadGradientPosition. For indexes 1 to 3 it is the marker's offset from
        /// the canvas centre divided by previewScale. For index 4 it is the raw marker pixel
        /// position.
        /// </summary>
        private PointF currentValue;
        /// <summary>
        /// Last value written to the shape. RedrawPreview compares currentValue against it with a
        /// 1E-05 tolerance, so an unchanged marker does not write to the shape again.
        /// </summary>
        private PointF appliedValue;
        /// <summary>
        /// Combo index the shape's fill was last converted to. It stays -1 until the constructor
        /// syncs it. RedrawPreview compares it with the current index to detect a type switch and
        /// choose which Fill conversion to run.
        /// </summary>
        private int previousTypeIndex = -1;
        /// <summary>
        /// Diameter of the marker circle, scaled for DPI. It also sizes the hit box used for the
        /// hand cursor and for starting a drag.
        /// </summary>
        private int markerSize = GeometryHelper.ScaleIntToDpi(20);
        /// <summary>
        /// Length of each red tick arm of the marker cross, measured outward from the gap around
        /// the centre.
        /// </summary>
        private int crossLength = GeometryHelper.ScaleIntToDpi(10);
        /// <summary>
        /// Shape that is read from and written to first. It is also the key this editor is stored
        /// under in openEditors.
        /// </summary>
        private Shape targetShape;
        /// <summary>
        /// Set only when more than one shape is passed in. UpdatePreviewImage then exports this
        /// range instead of the single targetShape.
        /// </summary>
        private ShapeRange shapeRange;
        /// <summary>
        /// Shapes after the first eligible one. Every fill edit is mirrored onto them while
        /// ApplyToAllShapes() is true.
        /// </summary>
        private List<Shape> otherShapes = new List<Shape>();
        /// <summary>
        /// Bitmap loaded from the temp PNG. It is disposed before its file is deleted on the next
        /// export.
        /// </summary>
        private Image previewImage;
        /// <summary>
        /// Path of the temp file behind previewImage, kept so the next export can delete it.
        /// </summary>
        private string previewImagePath = "";
        /// <summary>
        /// Eight resize-handle positions around imageBounds, running clockwise from top-left: 0
        /// top-left, 1 top-middle, 2 top-right, 3 right-middle, 4 bottom-right, 5 bottom-middle, 6
        /// bottom-left, 7 left-middle. The constructors add exactly eight entries, and HitTest
        /// casts the matching index to HandleTarget.
        /// </summary>
        public List<PointF> HandlePoints = new List<PointF>(9);
        /// <summary>
        /// Rectangle that UpdateImageBounds uses as a change detector. It lies margin pixels lower
        /// than imageBounds.
        /// </summary>
        private RectangleF previewBounds;
        /// <summary>
        /// Rectangle the preview image is drawn into. In solid mode (index 4) its width maps to
        /// transparency and its height maps to the 24-bit color value.
        /// </summary>
        private RectangleF imageBounds;
        /// <summary>
        /// Toggled between Angle and Distance. Distance forces the handles to be drawn and enables
        /// handle hit-testing in MouseMove.
        /// </summary>
        private PreviewMode previewMode;
        /// <summary>
        /// Set on mouse down over the marker or a handle and cleared on mouse up. While it is set,
        /// MouseMove skips hit-testing.
        /// </summary>
        private bool isDragging;
        private PointF dragStart = new PointF(0f, 0f);
        /// <summary>
        /// Result of the most recent HitTest. Inside also makes RedrawPreview draw the handles.
        /// </summary>
        private HandleTarget handleTarget = HandleTarget.None;
        /// <summary>
        /// Factor from shape points to preview pixels. It starts at 1 and is reduced by
        /// UpdateImageBounds, and by the numeric handlers, when the shape does not fit the canvas.
        /// </summary>
        private float previewScale = 1f;
        /// <summary>
        /// Preview box size captured once in the constructor. It is the reference for the canvas
        /// centre in the angle and offset conversions.
        /// </summary>
        private SizeF canvasSize;
        /// <summary>
        /// False while the constructor runs. This keeps RedrawPreview from writing to the shape and
        /// makes LoadGradientPosition read the shape's stored gradient instead of defaults.
        /// </summary>
        private bool initialized;
        /// <summary>
        /// Reports whether edits are mirrored onto otherShapes.
        /// </summary>
        public bool ApplyToAllShapes()
        {
            return applyToAll;
        }

        /// <summary>
        /// Only stores the flag. It does not update applyToAllCheckBox, whose state is synced in
        /// InitializeEvents.
        /// </summary>
        public void SetApplyToAllShapes(bool value)
        {
            applyToAll = value;
        }

        private bool applyToAll;
        /// <summary>
        /// Target shape size in points at construction. A zero dimension is replaced by 1 wherever
        /// it is used as a divisor or scale.
        /// </summary>
        private SizeF shapeSize;
        /// <summary>
        /// Maps each color-bar anchor to the GradientStop it edits. LoadFill rebuilds it from the
        /// shape, and ColorBar_AnchorChanged uses an anchor's position in its enumeration as the
        /// 1-based stop index on other shapes.
        /// </summary>
        private Dictionary<MultiColorAnchor, GradientStop> anchorStops = new Dictionary<MultiColorAnchor, GradientStop>();
        private MultiColorAnchor selectedAnchor;
        /// <summary>
        /// Raised while code pushes values into the pickers and slider, so that their ValueChanged
        /// handlers do not write those values back to the shape.
        /// </summary>
        private bool updatingControls;
        /// <summary>
        /// Snapshot of a solid fill as [RGB, transparency], taken just before a type switch and
        /// restored after the Fill conversion. It is only refreshed when the fill being replaced is
        /// solid.
        /// </summary>
        private List<float> savedSolidFill = new List<float>();
        /// <summary>
        /// Snapshot of gradient stops as (position, [RGB, transparency]) entries, taken before a
        /// type switch. It is only refreshed when the fill being replaced is a gradient, so it can
        /// hold stops from an earlier switch.
        /// </summary>
        private List<KeyValuePair<float, List<float>>> savedGradientStops = new List<KeyValuePair<float, List<float>>>();

        /// <summary>
        /// Registry of open editors keyed by their target shape. ForShape and ForShapes return an
        /// existing entry instead of building a second form for the same shape.
        /// </summary>
        private static Dictionary<Shape, GradientEditorForm> openEditors = new Dictionary<Shape, GradientEditorForm>();

        private IContainer components;
        private PictureBox previewBox;
        private FlatComboBox gradientTypeComboBox;
        private DefaultLabel gradientTypeLabel;
        private DefaultLabel firstValueLabel;
        private NumericUpDown2 yNumeric;
        private NumericUpDown2 xNumeric;
        private DefaultLabel secondValueLabel;
        private DefaultLabel thirdValueLabel;
        private AnimCheckBox showHandlesCheckBox;
        private DesignPanel settingsPanel;
        private DefaultLabel previewHeaderLabel;
        private DefaultLabel settingsTitleLabel;
        private DesignPanel mainPanel;
        private DesignPanel previewPanel;
        private DefaultLabel settingsHeaderLabel;
        private MultiColorBar colorBar;
        private DefaultLabel colorLabel;
        private DefaultLabel transparencyLabel;
        private ColorPicker anchorColorPicker;
        private TrackSlider transparencySlider;
        private NumericUpDown2 transparencyNumeric;
        private DesignPanel transparencyPanel;
        private DesignPanel solidColorPanel;
        private DefaultLabel solidColorLabel;
        private ColorPicker solidColorPicker;
        private DesignPanel gradientPanel;
        private AnimCheckBox applyToAllCheckBox;
        private PaStyleButton splitStopsButton;

        /// <summary>
        /// Returns null unless the shape has a gradient or solid fill. Otherwise it returns the
        /// registered editor for that shape, creating and registering one on the first request, so
        /// repeated calls return the same form instance.
        /// </summary>
        public static GradientEditorForm ForShape(Shape shape)
	{
            if (shape.Fill.Type != MsoFillType.msoFillGradient && shape.Fill.Type != MsoFillType.msoFillSolid)
                return null;
            if (!openEditors.Keys.Contains(shape))
            {
                GradientEditorForm tagAnimationFormat = new GradientEditorForm(shape);
                openEditors.Add(shape, tagAnimationFormat);
            }
            return openEditors[shape];
        }

	/// <summary>
	/// Filters the list to shapes with gradient or solid fills and uses the first of them as the
	/// registry key. For example, [picture, gradient A, solid B] gives key A and editor shapes [A,
	/// B]. If an editor is already registered for that key it is returned unchanged, even when the
	/// rest of the list differs. The method returns null when no shape qualifies.
	/// </summary>
	public static GradientEditorForm ForShapes(List<Shape> shapes)
	{
	    Shape baseShape = null;
	    List<Shape> eligibleShapes = new List<Shape>();
	    foreach (var shape in shapes)
	    {
	        if (shape.Fill.Type == MsoFillType.msoFillGradient || shape.Fill.Type == MsoFillType.msoFillSolid)
	        {
	            if (baseShape == null)
	                baseShape = shape;
	            eligibleShapes.Add(shape);
	        }
	    }

	    if (baseShape == null)
	        return null;

	    if (eligibleShapes.Count > 0 && baseShape != null && !openEditors.Keys.Contains(baseShape))
	    {
	        GradientEditorForm tagAnimationFormat = new GradientEditorForm(eligibleShapes);
	        openEditors.Add(baseShape, tagAnimationFormat);
	    }
	    return openEditors[baseShape];
	}

        /// <summary>
        /// Single-shape constructor. The order matters: the handle slots must exist before
        /// UpdateImageBounds indexes them, and the image bounds must be computed before
        /// LoadGradientPosition maps a solid fill into them. Setting SelectedIndex raises
        /// GradientTypeComboBox_SelectedIndexChanged while initialized is still false, so that pass
        /// only lays out controls and loads the fill without writing to the shape.
        /// </summary>
        private GradientEditorForm(Shape shape)
        {
            #region Designer Init
            targetShape = shape;
            InitializeComponent();
            // Links the slider and the numeric box so they show one transparency value.
            NumericUpDown2.BindControl(transparencySlider, transparencyNumeric);
            #endregion
            InitializeEvents();
            #region Other Init
            // UpdateImageBounds assigns HandlePoints[0..7] by index, so all eight slots must exist
            // before it runs.
            for (int i = 0; i < 8; i++)
            {
                HandlePoints.Add(new PointF(0f, 0f));
            }
            // Starts the marker at the canvas centre. LoadGradientPosition then moves it to the
            // shape's stored value.
            markerPosition.X = previewBox.Width / 2f;
            markerPosition.Y = previewBox.Height / 2f;
            // The only place canvasSize is assigned.
            canvasSize = new SizeF(previewBox.Width, previewBox.Height);
            shapeSize = new SizeF(shape.Width, shape.Height);
            UpdatePreviewImage();
            UpdateImageBounds();
            // With initialized false, LoadGradientPosition reads the shape's gradient through
            // ShapeArranger and returns the type index, which selects the combo entry.
            gradientTypeComboBox.SelectedIndex = LoadGradientPosition();
            // Syncing the index here means the first redraw after construction does not treat the
            // initial selection as a type switch and convert the fill.
            previousTypeIndex = gradientTypeComboBox.SelectedIndex;
            LoadFill(targetShape);
            // Set last so that no step of construction writes to the shape.
            initialized = true;
            #endregion
        }

        /// <summary>
        /// Multi-shape constructor. It needs a non-empty list because shapes[0] becomes the target.
        /// Apart from collecting otherShapes and shapeRange, its steps match the single-shape
        /// constructor and keep the same ordering rules.
        /// </summary>
        private GradientEditorForm(List<Shape> shapes)
        {
            #region Designer Init
            targetShape = shapes[0];
            if (shapes.Count > 1)
            {
                otherShapes = shapes.GetRange(1, shapes.Count - 1);
                shapeRange = ShapeArranger.GetInstance().GetLayoutFilledShapes(targetShape);
            }
            //设置应用分开checkbox状态
            SetApplyToAllShapes(shapes.Count > 1);

            InitializeComponent();
            NumericUpDown2.BindControl(transparencySlider, transparencyNumeric);
            #endregion
            InitializeEvents();
            #region Other Init
            for (int i = 0; i < 8; i++)
            {
                HandlePoints.Add(new PointF(0f, 0f));
            }
            markerPosition.X = previewBox.Width / 2f;
            markerPosition.Y = previewBox.Height / 2f;
            canvasSize = new SizeF(previewBox.Width, previewBox.Height);
            shapeSize = new SizeF(targetShape.Width, targetShape.Height);
            UpdatePreviewImage();
            UpdateImageBounds();
            gradientTypeComboBox.SelectedIndex = LoadGradientPosition();
            previousTypeIndex = gradientTypeComboBox.SelectedIndex;
            LoadFill(targetShape);
            initialized = true;
            #endregion
        }

        /// <summary>
        /// Syncs checkbox visibility and state with the apply-to-all flag: the apply-to-all box
        /// shows only for several shapes, and the show-handles box only for one. It also picks
        /// header texts by shape count and subscribes the color-bar and picker events. It runs
        /// before initialized is set, so checkbox events it raises leave the shapes alone.
        /// </summary>
        private void InitializeEvents()
        {
            applyToAllCheckBox.Visible = ApplyToAllShapes();
            applyToAllCheckBox.Checked = ApplyToAllShapes();
            showHandlesCheckBox.Visible = !ApplyToAllShapes();
            previewHeaderLabel.Text = otherShapes.Count > 0 ? "两个可调节的渐变端"
                : "起点";
            settingsHeaderLabel.Text = otherShapes.Count > 0 ? "三个可调节的渐变端"
                : "终点";
                
            // The color, position and transparency events all go to one handler, which copies the
            // whole anchor onto its stop.
            colorBar.SelectionChanged += ColorBar_SelectionChanged;
            colorBar.AnchorColorChanged += ColorBar_AnchorChanged;
            colorBar.AnchorPositionChanged += ColorBar_AnchorChanged;
            colorBar.AnchorTransparencyChanged += ColorBar_AnchorChanged;
            colorBar.UserAddAnchor += ColorBar_UserAddAnchor;
            colorBar.UserRemoveAnchor += ColorBar_UserRemoveAnchor;
            colorBar.MouseDoubleClick += ColorBar_MouseDoubleClick;
            anchorColorPicker.AddValueChangedHandler(new ColorPicker.ValueChangedHandler(AnchorColorPicker_ValueChanged));
            solidColorPicker.AddValueChangedHandler(new ColorPicker.ValueChangedHandler(SolidColorPicker_ValueChanged));
            transparencySlider.ValueChanged += TransparencySlider_ValueChanged;
        }

        /// <summary>
        /// Exports the shape, or the shape range when several shapes are edited, to a new temp PNG
        /// named from the current tick count, then replaces previewImage with it. The old image is
        /// disposed before its file is deleted because Image.FromFile holds the file open. Any
        /// failure is swallowed: if the export throws, the previous image and path remain.
        /// </summary>
        private void UpdatePreviewImage()
        {
            try
            {
                string path = Path.GetTempPath();
                var fileName = path + string.Format("PA{0}.png", DateTimeOffset.Now.Ticks);
                if (otherShapes.Count > 0 && shapeRange != null)
                {
                    PowerPointHelper2.ExportShapeRange(shapeRange, fileName, true);
                }
                else
                {
                    PowerPointHelper2.ExportShape(targetShape, fileName, true, 0, 0);
                }
                try
                {
                    if (previewImage != null)
                    {
                        previewImage.Dispose();
                        if (File.Exists(previewImagePath))
                        {
                            File.Delete(previewImagePath);
                        }
                    }

                }
                catch
                { }
                // The new path is recorded only after the old file has been handled, so the next
                // call deletes the right file.
                previewImagePath = fileName;
                previewImage = Image.FromFile(fileName);
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// Fits the shape into the canvas. If either scaled dimension does not fit, the shape is
        /// shrunk along one axis, chosen by comparing the width with the scaled height, and
        /// previewScale shrinks by the same ratio. Example: a 400×300 shape on a 315×320 canvas
        /// takes the width branch: fitWidth=307, scale=0.7875, fitHeight=230.25, left=4,
        /// top=44.875. A shape that fits keeps scale 1 and is centred at its point size.
        /// </summary>
        private void UpdateImageBounds()
        {
            float scale = previewScale;
            float scaledWidth = ((shapeSize.Width != 0f) ? shapeSize.Width : 1f) * scale;
            float scaledHeight = ((!GeometryHelper.FloatApproxEqual(shapeSize.Height, 0f, 1E-05f)) ? shapeSize.Height : 1f) * scale;
            float fitWidth = scaledWidth;
            float fitHeight = scaledHeight;
            float margin = 4f;
            if (canvasSize.Width <= scaledWidth || canvasSize.Height <= scaledHeight)
            {
                if (((!GeometryHelper.FloatApproxEqual(shapeSize.Width, 0f, 1E-05f)) ? shapeSize.Width : 1f) > scaledHeight)
                {
                    fitWidth = canvasSize.Width - margin * 2f;
                    scale *= canvasSize.Width / scaledWidth;
                    fitHeight = fitWidth / (scaledWidth / scaledHeight);
                }
                else
                {
                    fitHeight = canvasSize.Height - margin * 2f;
                    scale *= canvasSize.Height / scaledHeight;
                    fitWidth = fitHeight * (scaledWidth / scaledHeight);
                }
            }
            // previewScale is stored so the marker-to-shape conversions use the same factor as the
            // drawn image.
            previewScale = scale;
            float left = (canvasSize.Width - fitWidth) / 2f;
            float top = (canvasSize.Height - fitHeight) / 2f;
            RectangleF rectangleF = new RectangleF(left, top + margin, fitWidth - margin, fitHeight - margin);
            // HandlePoints are recomputed only when the bounds actually change.
            if (previewBounds != rectangleF)
            {
                previewBounds = rectangleF;
                imageBounds = new RectangleF(left, top, fitWidth - margin, fitHeight - margin);
                HandlePoints[0] = new PointF(imageBounds.X, imageBounds.Y);
                HandlePoints[1] = new PointF(imageBounds.X + imageBounds.Width / 2f, imageBounds.Y);
                HandlePoints[2] = new PointF(imageBounds.X + imageBounds.Width, imageBounds.Y);
                HandlePoints[3] = new PointF(imageBounds.X + imageBounds.Width, imageBounds.Y + imageBounds.Height / 2f);
                HandlePoints[4] = new PointF(imageBounds.X + imageBounds.Width, imageBounds.Y + imageBounds.Height);
                HandlePoints[5] = new PointF(imageBounds.X + imageBounds.Width / 2f, imageBounds.Y + imageBounds.Height);
                HandlePoints[6] = new PointF(imageBounds.X, imageBounds.Y + imageBounds.Height);
                HandlePoints[7] = new PointF(imageBounds.X, imageBounds.Y + imageBounds.Height / 2f);
            }
        }

        /// <summary>
        /// Renders the preview bitmap: the shape image, the handles when they are enabled, and the
        /// marker circle and cross. It then derives currentValue from the marker and shows it in
        /// the numeric boxes. After construction it also writes any type or value change to the
        /// shape. This makes RedrawPreview both the painter and the apply step, so callers that
        /// move the marker only need to call it.
        /// </summary>
        private void RedrawPreview()
        {
            Image image = new Bitmap(previewBox.Width, previewBox.Height);
            Graphics graphics = Graphics.FromImage(image);
            graphics.Clear(Color.White);
            graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            graphics.DrawImage(previewImage, imageBounds);

            // Handles are shown when the checkbox is on, when in Distance mode, or when the last
            // hit test landed inside the image.
            if (showHandlesCheckBox.Checked ||this.previewMode == PreviewMode.Distance
                || this.handleTarget == HandleTarget.Inside)
            {
                int handleSize = GeometryHelper.ScaleIntToDpi(6);
                Pen pen = new Pen(Color.FromArgb(164, 164, 164))
                {
                    DashStyle = System.Drawing.Drawing2D.DashStyle.Dash
                };
                graphics.DrawLine(pen, HandlePoints[0], HandlePoints[2]);
                graphics.DrawLine(pen, HandlePoints[0], HandlePoints[6]);
                graphics.DrawLine(pen, HandlePoints[2], HandlePoints[4]);
                graphics.DrawLine(pen, HandlePoints[6], HandlePoints[4]);
                SolidBrush solidBrush = new SolidBrush(Color.White);
                Pen pen2 = new Pen(Color.FromArgb(66, 66, 66), 1f);
                graphics.FillRectangle(solidBrush, new RectangleF(new PointF(HandlePoints[0].X - handleSize / 2, HandlePoints[0].Y - handleSize / 2), new Size(handleSize, handleSize)));
                graphics.FillRectangle(solidBrush, new RectangleF(new PointF(HandlePoints[1].X - handleSize / 2, HandlePoints[1].Y - handleSize / 2), new Size(handleSize, handleSize)));
                graphics.FillRectangle(solidBrush, new RectangleF(new PointF(HandlePoints[2].X - handleSize / 2, HandlePoints[2].Y - handleSize / 2), new Size(handleSize, handleSize)));
                graphics.FillRectangle(solidBrush, new RectangleF(new PointF(HandlePoints[3].X - handleSize / 2, HandlePoints[3].Y - handleSize / 2), new Size(handleSize, handleSize)));
                graphics.FillRectangle(solidBrush, new RectangleF(new PointF(HandlePoints[4].X - handleSize / 2, HandlePoints[4].Y - handleSize / 2), new Size(handleSize, handleSize)));
                graphics.FillRectangle(solidBrush, new RectangleF(new PointF(HandlePoints[5].X - handleSize / 2, HandlePoints[5].Y - handleSize / 2), new Size(handleSize, handleSize)));
                graphics.FillRectangle(solidBrush, new RectangleF(new PointF(HandlePoints[6].X - handleSize / 2, HandlePoints[6].Y - handleSize / 2), new Size(handleSize, handleSize)));
                graphics.FillRectangle(solidBrush, new RectangleF(new PointF(HandlePoints[7].X - handleSize / 2, HandlePoints[7].Y - handleSize / 2), new Size(handleSize, handleSize)));
                graphics.DrawRectangle(pen2, new Rectangle(new Point((int)HandlePoints[0].X - handleSize / 2, (int)HandlePoints[0].Y - handleSize / 2), new Size(handleSize, handleSize)));
                graphics.DrawRectangle(pen2, new Rectangle(new Point((int)HandlePoints[1].X - handleSize / 2, (int)HandlePoints[1].Y - handleSize / 2), new Size(handleSize, handleSize)));
                graphics.DrawRectangle(pen2, new Rectangle(new Point((int)HandlePoints[2].X - handleSize / 2, (int)HandlePoints[2].Y - handleSize / 2), new Size(handleSize, handleSize)));
                graphics.DrawRectangle(pen2, new Rectangle(new Point((int)HandlePoints[3].X - handleSize / 2, (int)HandlePoints[3].Y - handleSize / 2), new Size(handleSize, handleSize)));
                graphics.DrawRectangle(pen2, new Rectangle(new Point((int)HandlePoints[4].X - handleSize / 2, (int)HandlePoints[4].Y - handleSize / 2), new Size(handleSize, handleSize)));
                graphics.DrawRectangle(pen2, new Rectangle(new Point((int)HandlePoints[5].X - handleSize / 2, (int)HandlePoints[5].Y - handleSize / 2), new Size(handleSize, handleSize)));
                graphics.DrawRectangle(pen2, new Rectangle(new Point((int)HandlePoints[6].X - handleSize / 2, (int)HandlePoints[6].Y - handleSize / 2), new Size(handleSize, handleSize)));
                graphics.DrawRectangle(pen2, new Rectangle(new Point((int)HandlePoints[7].X - handleSize / 2, (int)HandlePoints[7].Y - handleSize / 2), new Size(handleSize, handleSize)));
            }
            int crossGap = GeometryHelper.ScaleIntToDpi(10);
            PointF pointF = new PointF(markerPosition.X - markerSize / 2, markerPosition.Y - markerSize / 2);
            Pen pen3 = new Pen(Color.Black, 2f);
            Pen pen4 = new Pen(Color.Red);
            // Index 4 keeps raw pixels, and indexes 1 to 3 use a scaled offset from the centre.
            // For example, a marker at (207.5,160) on a 315×320 canvas with scale 0.7875 gives
            // X=50/0.7875≈63.49 and Y=0.
            if (gradientTypeComboBox.SelectedIndex > 0)
            {
                if (gradientTypeComboBox.SelectedIndex == 4)
                {
                    currentValue.X = markerPosition.X;
                    currentValue.Y = markerPosition.Y;
                }
                else
                {
                    currentValue.X = (markerPosition.X - canvasSize.Width / 2f) / previewScale;
                    currentValue.Y = (markerPosition.Y - canvasSize.Height / 2f) / previewScale;
                }
            }
            else
            {
                // Index 0 sets only X, as the marker's angle around the canvas centre plus 180,
                // truncated to hundredths and wrapped into 0–360. For example, a GetAngleDegrees
                // result of 45.678 gives 22567 % 36000 / 100 = 225.67. Y keeps its earlier value.
                float angle = (int)(((double)GeometryHelper
                    .GetAngleDegrees(
                        new PointF(canvasSize.Width / 2f, canvasSize.Height / 2f), markerPosition
                    ) + 180.0) * 100.0) % 36000 / 100f;
                currentValue.X = angle;
            }
            xNumeric.Text = currentValue.X.ToString();
            yNumeric.Text = currentValue.Y.ToString();
            graphics.DrawEllipse(pen3, new RectangleF(pointF, new Size(markerSize, markerSize)));
            PointF pointF2 = new PointF(markerPosition.X, markerPosition.Y - crossGap);
            PointF pointF3 = new PointF(pointF2.X, pointF2.Y - crossLength);
            PointF pointF4 = new PointF(markerPosition.X, markerPosition.Y + crossGap);
            PointF pointF5 = new PointF(pointF4.X, pointF4.Y + crossLength);
            PointF pointF6 = new PointF(markerPosition.X - crossGap, markerPosition.Y);
            PointF pointF7 = new PointF(pointF6.X - crossLength, pointF6.Y);
            PointF pointF8 = new PointF(markerPosition.X + crossGap, markerPosition.Y);
            PointF pointF9 = new PointF(pointF8.X + crossLength, pointF8.Y);
            graphics.DrawLine(pen4, pointF2, pointF3);
            graphics.DrawLine(pen4, pointF4, pointF5);
            graphics.DrawLine(pen4, pointF6, pointF7);
            graphics.DrawLine(pen4, pointF8, pointF9);
            graphics.FillEllipse(new SolidBrush(Color.FromArgb(235, 94, 71)), new RectangleF(markerPosition.X - 2, markerPosition.Y - 2, 4, 4));
            graphics.Dispose();
            previewBox.Image = image;
            // Nothing is written to the shape until construction has finished.
            if (initialized)
            {
                // Acts only if the value moved by more than the tolerance or the combo index
                // differs from the type last applied.
                if (!GeometryHelper.FloatApproxEqual(appliedValue.X, currentValue.X, 1E-05f) || !GeometryHelper.FloatApproxEqual(appliedValue.Y, currentValue.Y, 1E-05f) || previousTypeIndex != gradientTypeComboBox.SelectedIndex)
                {
                    // The Solid, OneColorGradient and TwoColorGradient conversions below replace
                    // the fill's colors. The current fill is therefore snapshotted first so its
                    // colors and transparency can be put back afterwards.
                    if (previousTypeIndex != gradientTypeComboBox.SelectedIndex)
                    {
                        MsoFillType type = targetShape.Fill.Type;
                        if (type != MsoFillType.msoFillSolid)
                        {
                            if (type == MsoFillType.msoFillGradient)
                            {
                                List<KeyValuePair<float, List<float>>> keyValuePairList = new List<KeyValuePair<float, List<float>>>();
                                foreach (GradientStop GradientStop in targetShape.Fill.GradientStops)
                                {
                                    // Color and transparency are stored as floats next to the
                                    // position. The RGB is cast back to int on restore.
                                    var stopValues = new List<float> { GradientStop.Color.RGB, GradientStop.Transparency };
                                    var item = new KeyValuePair<float, List<float>>(GradientStop.Position, stopValues);
                                    keyValuePairList.Add(item);
                                }

                                savedGradientStops = keyValuePairList;
                            }
                        }
                        else
                        {
                            var item = new List<float>
                                {
                                    targetShape.Fill.ForeColor.RGB
                                };
                            item.Add(targetShape.Fill.Transparency);
                            savedSolidFill = item;
                        }

                        // Records whether one of the three Fill conversions ran, which decides
                        // between restoring colors and only setting the variant.
                        var func = false;
                        // Indexes 1 to 3 all use the from-centre gradient style.
                        var selectedGradientIndexes = new List<int> {1, 2, 3};
                        
                        // 选中“单色”时，切换到纯色样式
                        if (gradientTypeComboBox.SelectedIndex == 4 && targetShape.Fill.Type != MsoFillType.msoFillSolid
                            || previousTypeIndex != 4 && gradientTypeComboBox.SelectedIndex == 4)
                        {
                            targetShape.Fill.Solid();
                            if (ApplyToAllShapes() && otherShapes.Count > 0)
                            {
                                foreach (var shape in otherShapes)
                                {
                                    try
                                    {
                                        shape.Fill.Solid();
                                    }catch{}
                                 }
                            }
                            func = true;
                        }
                        // 检查当前未选择渐变过渡效果，而又选中线性过渡，切换到线性样式
                        else if (previousTypeIndex != 0 && gradientTypeComboBox.SelectedIndex == 0
                                 || gradientTypeComboBox.SelectedIndex == 0
                                 && (targetShape.Fill.Type != MsoFillType.msoFillGradient
                                     || (targetShape.Fill.Type == MsoFillType.msoFillGradient
                                         && targetShape.Fill.GradientStyle != MsoGradientStyle.msoGradientHorizontal)))
                        {
                            targetShape.Fill.OneColorGradient(MsoGradientStyle.msoGradientHorizontal, 1, 0);
                            if (ApplyToAllShapes() && otherShapes.Count > 0)
                            {
                                foreach (var shape in otherShapes)
                                {
                                    try
                                    {
                                        shape.Fill.OneColorGradient(MsoGradientStyle.msoGradientHorizontal, 1, 0);
                                    }
                                    catch { }
                                }
                            }
                            func = true;
                        }
                        // 检查当前是单色渐变或选择线性，而又选中圆周和射线中一个，切换到双色渐变
                        else if (!selectedGradientIndexes.Contains(previousTypeIndex)
                            && selectedGradientIndexes.Contains(gradientTypeComboBox.SelectedIndex)
                            || (gradientTypeComboBox.SelectedIndex > 0
                            && targetShape.Fill.Type != MsoFillType.msoFillGradient
                            || (gradientTypeComboBox.SelectedIndex > 0
                            && targetShape.Fill.Type == MsoFillType.msoFillGradient
                            && targetShape.Fill.GradientStyle
                            != MsoGradientStyle.msoGradientFromCenter)))
                        {
                            targetShape.Fill.TwoColorGradient(MsoGradientStyle.msoGradientFromCenter, 2);
                            if (ApplyToAllShapes() && otherShapes.Count > 0)
                            {
                                foreach (var shape in otherShapes)
                                {
                                    try
                                    {
                                        shape.Fill.TwoColorGradient(MsoGradientStyle.msoGradientFromCenter, 2);
                                    }
                                    catch { }
                                }
                            }
                            func = true;
                        }

                        if (func)
                        {
                            #region 梯度颜色
                            // Restores the snapshot onto the new gradient. Coming from a solid
                            // fill with no saved stops, only the solid transparency is applied to
                            // every new stop. Otherwise saved stop i goes onto 1-based stop i+1,
                            // and entries beyond the new stop count are inserted.
                            if (targetShape.Fill.Type == MsoFillType.msoFillGradient)
                            {
                                List<KeyValuePair<float, List<float>>> keyValuePairList = savedGradientStops;
                                //修正掉单色变单梯度的bug
                                if (keyValuePairList.Count == 0 && savedSolidFill.Count > 1)
                                {
                                    // Index 1 of the solid snapshot is its transparency, not its
                                    // color.
                                    float cachArgb = savedSolidFill[1];
                                    foreach (GradientStop GradientStop in targetShape.Fill.GradientStops)
                                    {
                                        GradientStop.Transparency = cachArgb;
                                    }
                                    if (ApplyToAllShapes() && otherShapes.Count > 0)
                                    {
                                        foreach (var shape in otherShapes)
                                        {
                                            try
                                            {
                                                foreach (GradientStop GradientStop in shape.Fill.GradientStops)
                                                {
                                                    GradientStop.Transparency = cachArgb;
                                                }
                                            }
                                            catch { }
                                        }
                                    }
                                }
                                else
                                {
                                    for (int i = 0; i < keyValuePairList.Count; i++)
                                    {
                                        float key = keyValuePairList[i].Key;
                                        float transparency = keyValuePairList[i].Value[1];
                                        if (i < targetShape.Fill.GradientStops.Count)
                                        {
                                            // Gradient stops are 1-based, so saved entry i goes to
                                            // stop i+1.
                                            targetShape.Fill.GradientStops[i + 1].Position = key;
                                            targetShape.Fill.GradientStops[i + 1].Color.RGB = (int)keyValuePairList[i].Value[0];
                                            targetShape.Fill.GradientStops[i + 1].Transparency = transparency;
                                            if (ApplyToAllShapes() && otherShapes.Count > 0)
                                            {
                                                foreach (var shape in otherShapes)
                                                {
                                                    try
                                                    {
                                                        shape.Fill.GradientStops[i + 1].Position = key;
                                                        shape.Fill.GradientStops[i + 1].Color.RGB = (int)keyValuePairList[i].Value[0];
                                                        shape.Fill.GradientStops[i + 1].Transparency = transparency;
                                                    }
                                                    catch { }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Extra saved stops are appended with Insert(RGB,
                                            // position, transparency, -1).
                                            targetShape.Fill.GradientStops.Insert((int)keyValuePairList[i].Value[0], key, transparency, -1);
                                            if (ApplyToAllShapes() && otherShapes.Count > 0)
                                            {
                                                foreach (var shape in otherShapes)
                                                {
                                                    try
                                                    {
                                                        shape.Fill.GradientStops.Insert((int)keyValuePairList[i].Value[0], key, transparency, -1);
                                                    }
                                                    catch { }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            #endregion

                            #region 纯色
                            // After a conversion to solid, puts back the saved color and
                            // transparency. Both entries are always added together, so a non-empty
                            // snapshot has index 1.
                            if (targetShape.Fill.Type == MsoFillType.msoFillSolid)
                            {
                                List<float> solidFill = savedSolidFill;
                                if (savedSolidFill.Count > 0)
                                {
                                    float rgb = solidFill[0];
                                    float transparency = solidFill[1];

                                    targetShape.Fill.ForeColor.RGB = (int)rgb;
                                    targetShape.Fill.Transparency = transparency;


                                    if (ApplyToAllShapes() && otherShapes.Count > 0)
                                    {
                                        foreach (var shape in otherShapes)
                                        {
                                            try
                                            {

                                                shape.Fill.ForeColor.RGB = (int)rgb;
                                                shape.Fill.Transparency = transparency;
                                            }
                                            catch { }
                                        }
                                    }
                                }
                            }
                            #endregion
                            // After a conversion, indexes 2 and 4 skip SetGradientVariant. Indexes
                            // 0, 1 and 3 have their variant set.
                            if (gradientTypeComboBox.SelectedIndex != 2 && gradientTypeComboBox.SelectedIndex != 4)
                            {
                                ShapeArranger.GetInstance().SetGradientVariant(targetShape, gradientTypeComboBox.SelectedIndex);
                                if (ApplyToAllShapes() && otherShapes.Count > 0)
                                {
                                    foreach (var shape in otherShapes)
                                    {
                                        try
                                        {
                                            ShapeArranger.GetInstance().SetGradientVariant(shape, gradientTypeComboBox.SelectedIndex);
                                        }
                                        catch { }
                                    }
                                }
                            }
                        }
                        else
                        {
                            ShapeArranger.GetInstance().SetGradientVariant(targetShape, gradientTypeComboBox.SelectedIndex);
                            if (ApplyToAllShapes() && otherShapes.Count > 0)
                            {
                                
                                foreach (var shape in otherShapes)
                                {
                                    try{
                                        ShapeArranger.GetInstance().SetGradientVariant(shape, gradientTypeComboBox.SelectedIndex);
                                    }catch { }
                                }
                            }
                        }
                        // Updated only after the fill has been converted, so a failure earlier in
                        // this block leaves the switch pending for the next redraw.
                        previousTypeIndex = gradientTypeComboBox.SelectedIndex;
                    }
                    // Writes the marker value. In each mode this is a different property of the
                    // shape.
                    if (!GeometryHelper.FloatApproxEqual(appliedValue.X, currentValue.X, 1E-05f) || !GeometryHelper.FloatApproxEqual(appliedValue.Y, currentValue.Y, 1E-05f))
                    {
                        appliedValue = currentValue;
                        if (gradientTypeComboBox.SelectedIndex == 0)
                        {
                            // Index 0 sends the angle in degrees as X and yNumeric's value divided
                            // by 100 as Y.
                            ShapeArranger.GetInstance().SetGradientAngle(targetShape, new PointF(appliedValue.X, appliedValue.Y / 100f));
                            if (ApplyToAllShapes() && otherShapes.Count > 0)
                            {
                                foreach (var shape in otherShapes)
                                {
                                    try
                                    {
                                        ShapeArranger.GetInstance().SetGradientAngle(shape, new PointF(appliedValue.X, appliedValue.Y / 100f));
                                    }
                                    catch { }
                                }
                            }
                        }
                        else if (gradientTypeComboBox.SelectedIndex == 4)
                        {
                            // In solid mode, the marker's horizontal place across the image
                            // becomes transparency, clamped to 0–1. For example, left 4 and width
                            // 303 with the marker at X 155.5 gives 0.5.
                            float transparency = (float)Math.Abs((appliedValue.X - imageBounds.Left) / imageBounds.Size.Width);
                            if (transparency < 0f)
                            {
                                transparency = 0f;
                            }
                            else if (transparency > 1f)
                            {
                                transparency = 1f;
                            }
                            // The vertical place becomes a 24-bit color value, clamped to
                            // 0..0xFFFFFF. For example, a marker a quarter of the way down gives
                            // (int)(0.25×16777215)=4194303.
                            int rgb = (int)((markerPosition.Y - imageBounds.Top) / imageBounds.Height * 16777215);
                            if (rgb > 16777215)
                            {
                                rgb = 16777215;
                            }
                            else if (rgb < 0)
                            {
                                rgb = 0;
                            }
                            targetShape.Fill.Transparency = transparency;
                            targetShape.Fill.ForeColor.RGB = rgb;
                            if (ApplyToAllShapes() && otherShapes.Count > 0)
                            {
                                foreach (var shape in otherShapes)
                                {
                                    try
                                    {
                                        shape.Fill.Transparency = transparency;
                                        shape.Fill.ForeColor.RGB = rgb;
                                    }
                                    catch { }
                                }
                            }
                            // Re-reads the fill so the solid picker and slider show the values
                            // just written.
                            LoadFill(targetShape);
                        }
                        else
                        {
                            PointF pointF10 = GeometryHelper.GetShapeCenter(targetShape);
                            // Converts the preview offset back to shape points using the ratio of
                            // shape size to image size. It then expresses the point as a
                            // percentage of the shape's box, measured from Left and Top. For
                            // example, width 400, image width 303 and X 63.49 give an offset of
                            // about 83.8 pt. With a centre at 300 and Left 100 this is
                            // (383.8−100)/400×100 ≈ 70.95%.
                            PointF pointF11 = new PointF(targetShape.Width / imageBounds.Width * appliedValue.X,
                                targetShape.Height / imageBounds.Height * appliedValue.Y);
                            ShapeArranger.GetInstance().SetGradientPosition(targetShape, new PointF((pointF11.X + pointF10.X - targetShape.Left) / targetShape.Width * 100f, (pointF11.Y + pointF10.Y - targetShape.Top) / targetShape.Height * 100f));
                            if (ApplyToAllShapes() && otherShapes.Count > 0)
                            {
                                foreach (var shape in otherShapes)
                                {
                                    try
                                    {
                                        // Other shapes receive the percentage computed from
                                        // targetShape's geometry, not from their own.
                                        ShapeArranger.GetInstance().SetGradientPosition(shape, new PointF((pointF11.X + pointF10.X - targetShape.Left) / targetShape.Width * 100f, (pointF11.Y + pointF10.Y - targetShape.Top) / targetShape.Height * 100f));
                                    }
                                    catch { }
                                }
                            }
                        }

                        
                    }
                    // Brings the form back to the front after the shape updates.
                    Activate();
                }
            }
        }

        /// <summary>
        /// Double-clicking an anchor opens the anchor color picker just below and to the left of
        /// the cursor. A double-click on empty bar space does nothing.
        /// </summary>
        private void ColorBar_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            MultiColorAnchor multiColorAnchor = colorBar.GetItemAtPoint(e.Location);
            if (multiColorAnchor != null)
            {
                Point point = colorBar.PointToScreen(e.Location);
                point.Y += 5;
                point.X -= 5;
                anchorColorPicker.ShowPopup(point);
            }
        }

        /// <summary>
        /// Refuses to remove an anchor when two or fewer remain, by setting e.Cancel. Otherwise it
        /// looks through stops 1..Count for the one mapped to the anchor, deletes it on the target,
        /// and deletes the same index on every mirrored shape. Then it reloads the bar from the
        /// shape and refreshes the preview.
        /// </summary>
        private void ColorBar_UserRemoveAnchor(object sender, MultiColorBar.AnchorEventArgs e)
        {
            if (colorBar.GetAllList().Count <= 2)
            {
                e.Cancel = true;
                return;
            }
            if (e.Anchors != null && anchorStops.ContainsKey(e.Anchors))
            {
                GradientStop gradientStop = anchorStops[e.Anchors];
                for (int i = 1; i <= targetShape.Fill.GradientStops.Count; i++)
                {
                    if (gradientStop == targetShape.Fill.GradientStops[i])
                    {
                        targetShape.Fill.GradientStops.Delete(i);
                        if (ApplyToAllShapes() && otherShapes.Count > 0)
                        {
                            foreach (var shape in otherShapes)
                            {
                                try{
                                    shape.Fill.GradientStops.Delete(i);
                                }catch { }
                            }
                        }
                        break;
                    }
                }
                LoadFill(targetShape);
                RefreshPreviewAsync();
            }
        }

        /// <summary>
        /// Converts the new anchor's percent values to fractions, for example 55 → 0.55, and
        /// inserts a stop with them. The stop at the last index is then mapped to the anchor as the
        /// one just inserted. Mirrored shapes get the same insert.
        /// </summary>
        private void ColorBar_UserAddAnchor(object sender, MultiColorBar.AnchorEventArgs e)
        {
            if (e.Anchors != null)
            {
                float position = e.Anchors.Position / 100f;
                int rgb = ColorMatcher.ToBgrHex(e.Anchors.Color);
                float transparency = e.Anchors.Transparency / 100f;
                targetShape.Fill.GradientStops.Insert(rgb, position, transparency);
                GradientStop value = targetShape.Fill.GradientStops[targetShape.Fill.GradientStops.Count];
                if (ApplyToAllShapes() && otherShapes.Count > 0)
                {
                    foreach (var shape in otherShapes)
                    {
                        try
                        {
                            shape.Fill.GradientStops.Insert(rgb, position, transparency);
                        }catch { }
                    }
                }
                anchorStops.Add(e.Anchors, value);
                RefreshPreviewAsync();
            }
        }

        /// <summary>
        /// Copies the anchor onto its mapped stop. For mirrored shapes the stop is chosen by the
        /// anchor's 1-based position in anchorStops' enumeration, falling back to their last stop
        /// when they have fewer stops.
        /// </summary>
        private void ColorBar_AnchorChanged(object sender, MultiColorBar.AnchorEventArgs e)
        {
            if (anchorStops.ContainsKey(e.Anchors))
            {
                GradientStop gradientStop = anchorStops[e.Anchors];
                int place = 1;
                foreach (var dic in anchorStops)
                {
                    if (dic.Key == e.Anchors)
                        break;
                    place++;
                }
                CopyAnchorToStop(gradientStop, e.Anchors);
                if (ApplyToAllShapes() && otherShapes.Count > 0)
                {
                    foreach (var shape in otherShapes)
                    {
                        try
                        {
                            if (place > shape.Fill.GradientStops.Count)
                            {
                                CopyAnchorToStop(shape.Fill.GradientStops[shape.Fill.GradientStops.Count], e.Anchors);
                            }
                            else
                            {
                                CopyAnchorToStop(shape.Fill.GradientStops[place], e.Anchors);
                            }
                        }
                        catch { }
                    }
                }
                RefreshPreviewAsync();
            }
        }

        /// <summary>
        /// Tracks the selected anchor so the picker and slider edit it.
        /// </summary>
        private void ColorBar_SelectionChanged(object sender, EventArgs e)
        {
            selectedAnchor = colorBar.SelectedAnchor;
            UpdateAnchorControls();
        }

        /// <summary>
        /// Rebuilds the color bar and anchorStops from the shape. A gradient adds one anchor per
        /// stop, and a stop that colorBar.Add declines gets no mapping. After loading, the first
        /// anchor is selected. A solid fill loads the solid picker and slider from targetShape
        /// under the updatingControls guard. It always finishes by syncing the anchor controls.
        /// </summary>
        private void LoadFill(Shape shape)
        {
            selectedAnchor = null;
            anchorStops.Clear();
            colorBar.Clear();
            if (shape.Fill.Type == MsoFillType.msoFillGradient)
            {
                for (int i = 1; i <= shape.Fill.GradientStops.Count; i++)
                {
                    GradientStop gradientStops = shape.Fill.GradientStops[i];
                    MultiColorAnchor multiColorAnchor = new MultiColorAnchor();
                    CopyStopToAnchor(gradientStops, multiColorAnchor);
                    MultiColorAnchor multiColorAnchor2;
                    if (colorBar.Add(multiColorAnchor.Position, multiColorAnchor.Color, multiColorAnchor.Transparency, out multiColorAnchor2))
                    {
                        anchorStops.Add(multiColorAnchor2, gradientStops);
                    }
                }
                if (anchorStops.Count > 0)
                {
                    colorBar.SelectedAnchor = anchorStops.Keys.ElementAt(0);
                }
            }
            else if (shape.Fill.Type == MsoFillType.msoFillSolid)
            {
                updatingControls = true;

                solidColorPicker.Value = ColorMatcher.FromBgrHex(targetShape.Fill.ForeColor.RGB);
                transparencySlider.Value = (int)(targetShape.Fill.Transparency * 100);
                updatingControls = false;
            }
            UpdateAnchorControls();
        }

        /// <summary>
        /// Turns stop fractions into integer percents by truncation, for example 0.555 → 55. The
        /// color is converted through ColorMatcher.
        /// </summary>
        private void CopyStopToAnchor(GradientStop stop, MultiColorAnchor anchor)
        {
            int position = (int)(stop.Position * 100);
            Color color = ColorMatcher.FromBgrHex(stop.Color.RGB);
            int transparency = (int)(stop.Transparency * 100);
            anchor.Position = position;
            anchor.Color = color;
            anchor.Transparency = transparency;
        }

        /// <summary>
        /// Inverse of CopyStopToAnchor: percents become fractions, for example 55 → 0.55, and the
        /// color is converted back to the shape's integer form.
        /// </summary>
        private void CopyAnchorToStop(GradientStop stop, MultiColorAnchor anchor)
        {
            float position = anchor.Position / 100f;
            int rGB = ColorMatcher.ToBgrHex(anchor.Color);
            float transparency = anchor.Transparency / 100f;
            stop.Position = position;
            stop.Color.RGB = rGB;
            stop.Transparency = transparency;
        }

        /// <summary>
        /// In solid mode the transparency controls are always enabled. Otherwise the picker and
        /// transparency controls are enabled and loaded only when an anchor is selected.
        /// updatingControls stays set throughout so the loaded values are not written back.
        /// </summary>
        private void UpdateAnchorControls()
        {
            updatingControls = true;
            if (gradientTypeComboBox.SelectedIndex == 4)
            {
                transparencySlider.Enabled = true;
                transparencyNumeric.Enabled = true;
            }
            else
            {
                anchorColorPicker.Enabled = selectedAnchor != null;
                transparencySlider.Enabled = selectedAnchor != null;
                transparencyNumeric.Enabled = selectedAnchor != null;
                if (selectedAnchor != null)
                {
                    anchorColorPicker.Value = selectedAnchor.Color;
                    transparencySlider.Value = selectedAnchor.Transparency;
                }
            }
            updatingControls = false;
        }

        /// <summary>
        /// In solid mode, writes slider value / 100 as the fill transparency and moves the marker
        /// to match, for example 50 → 0.5 → X = 0.5×303+4 = 155.5. This is the inverse of the
        /// mapping in RedrawPreview. In gradient modes it changes only the selected anchor, not the
        /// shape.
        /// </summary>
        private void TransparencySlider_ValueChanged(object sender, EventArgs e)
        {
            if (updatingControls)
                return;
            if (gradientTypeComboBox.SelectedIndex == 4)
            {
                targetShape.Fill.Transparency = transparencySlider.Value / 100f;
                if (ApplyToAllShapes() && otherShapes.Count > 0)
                {
                    foreach (var shape in otherShapes)
                    {
                        try
                        {
                            shape.Fill.Transparency = (transparencySlider.Value / 100f);
                        }
                        catch { }
                    }
                }
                markerPosition.X = targetShape.Fill.Transparency * imageBounds.Size.Width + imageBounds.Left;
                currentValue = markerPosition;
                RefreshPreviewAsync();
            }
            else if (selectedAnchor != null)
            {
                selectedAnchor.Transparency = transparencySlider.Value;
            }
        }

        /// <summary>
        /// Changes only the selected anchor's color, and only when the change comes from the user.
        /// </summary>
        private void AnchorColorPicker_ValueChanged(object sender, EventArgs e)
        {
            if (!updatingControls)
            {
                if (selectedAnchor != null)
                {
                    selectedAnchor.Color = anchorColorPicker.Value;
                }
            }
        }

        /// <summary>
        /// Acts only in solid mode. It writes the picked color to the fill, then places the marker
        /// vertically at color / 0xFFFFFF of the image height, so the marker and the fill stay in
        /// step.
        /// </summary>
        private void SolidColorPicker_ValueChanged(object sender, EventArgs e)
        {
            if (updatingControls)
                return;
            if (gradientTypeComboBox.SelectedIndex == 4)
            {
                targetShape.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(solidColorPicker.Value);
                if (ApplyToAllShapes() && otherShapes.Count > 0)
                {
                    foreach (var shape in otherShapes)
                    {
                        try
                        {
                            shape.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(solidColorPicker.Value);
                        }catch { }
                    }
                }
                int rgb = PowerPointHelpers.ResolveColorRgb(targetShape.Fill.ForeColor);
                markerPosition.Y = rgb / 1.6777215E+07f * imageBounds.Height + imageBounds.Top;
                currentValue = markerPosition;
                RefreshPreviewAsync();
            }
        }

        /// <summary>
        /// Unchecking resets the mode to Angle. Checking keeps the current mode.
        /// </summary>
        private void ShowHandlesCheckBox_CheckStateChanged(object sender, EventArgs e)
        {
            previewMode = (showHandlesCheckBox.Checked ? previewMode : PreviewMode.Angle);
            RedrawPreview();
        }

        /// <summary>
        /// Removes the registry entry so a later ForShape or ForShapes call builds a fresh editor.
        /// </summary>
        protected override void afterClose()
        {
            openEditors.Remove(targetShape);
            base.afterClose();
        }

        /// <summary>
        /// May be raised off the UI thread, so it re-invokes itself there first. In angle mode it
        /// rotates a start point, a quarter width left of the centre, by the typed angle. On a
        /// 315×320 canvas that is (78.75,160) around (157.5,160). Otherwise it re-applies the fit
        /// rule to previewScale and places the marker at scale × value plus half the box width.
        /// </summary>
        private void XNumeric_ValueChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                ValueChangedHandler method = XNumeric_ValueChanged;
                Invoke(method, sender, e);
                return;
            }

            if (gradientTypeComboBox.SelectedIndex == 0)
            {
                currentValue.X = System.Convert.ToSingle(xNumeric.Text);
                markerPosition = GeometryHelper.RotatePoint(new PointF(canvasSize.Width / 2f, canvasSize.Height / 2f),
                    new PointF(canvasSize.Width / 4f, canvasSize.Height / 2f), currentValue.X);
                RedrawPreview();
                RefreshPreviewAsync();
            }
            else
            {
                float scaledWidth = ((!GeometryHelper.FloatApproxEqual(shapeSize.Width, 0f, 1E-05f)) ? shapeSize.Width : 1f) * previewScale;
                float scaledHeight = ((!GeometryHelper.FloatApproxEqual(shapeSize.Height, 0f, 1E-05f)) ? shapeSize.Height : 1f) * previewScale;
                if (previewBox.Width <= scaledWidth || previewBox.Height <= scaledHeight)
                {
                    if (((!GeometryHelper.FloatApproxEqual(shapeSize.Width, 0f, 1E-05f)) ? shapeSize.Width : 1f) > scaledHeight)
                    {
                        previewScale *= previewBox.Width / scaledWidth;
                    }
                    else
                    {
                        previewScale *= previewBox.Height / scaledHeight;
                    }
                }
                currentValue.X = System.Convert.ToSingle(xNumeric.Text);
                markerPosition.X = previewScale * currentValue.X + previewBox.Width / 2f;
                RedrawPreview();
                RefreshPreviewAsync();
            }
        }

        /// <summary>
        /// Same thread handling as XNumeric_ValueChanged. In angle mode only Y is stored and the
        /// marker does not move. Otherwise it rescales and places the marker vertically at scale ×
        /// value plus half the box height.
        /// </summary>
        private void YNumeric_ValueChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                ValueChangedHandler method = YNumeric_ValueChanged;
                Invoke(method, sender, e);
                return;
            }

            if (gradientTypeComboBox.SelectedIndex == 0)
            {
                currentValue.Y = System.Convert.ToSingle(yNumeric.Text);
                RedrawPreview();
                RefreshPreviewAsync();
            }
            else
            {
                float scaledWidth = ((!GeometryHelper.FloatApproxEqual(shapeSize.Width, 0f, 1E-05f)) ? shapeSize.Width : 1f) * previewScale;
                float scaledHeight = ((!GeometryHelper.FloatApproxEqual(shapeSize.Height, 0f, 1E-05f)) ? shapeSize.Height : 1f) * previewScale;
                if (previewBox.Width <= scaledWidth || previewBox.Height <= scaledHeight)
                {
                    if (((!GeometryHelper.FloatApproxEqual(shapeSize.Width, 0f, 1E-05f)) ? shapeSize.Width : 1f) > scaledHeight)
                    {
                        previewScale *= previewBox.Width / scaledWidth;
                    }
                    else
                    {
                        previewScale *= previewBox.Height / scaledHeight;
                    }
                }
                currentValue.Y = System.Convert.ToSingle(yNumeric.Text);
                markerPosition.Y = previewScale * currentValue.Y + previewBox.Height / 2f;
                RedrawPreview();
                RefreshPreviewAsync();
            }
        }

        /// <summary>
        /// Re-exports the shape image and redraws. A call from another thread is re-invoked on the
        /// UI thread, so both steps always run there.
        /// </summary>
        private void RefreshPreview()
        {
            if (InvokeRequired)
            {
                RefreshAction method = RefreshPreview;
                Invoke(method);
                return;
            }
            UpdatePreviewImage();
            RedrawPreview();
        }

        /// <summary>
        /// Starts a background STA thread whose only work is to invoke RefreshPreview on the UI
        /// thread. While the UI thread is busy, Invoke waits, so the refresh runs after the current
        /// event handler returns.
        /// </summary>
        private void RefreshPreviewAsync()
        {
            Thread thread = new Thread(RefreshPreview);
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Only updates the cursor. With handles active and no drag in progress it refreshes
        /// handleTarget. The hand cursor shows inside a box that starts at the marker circle's
        /// top-left and extends markerSize plus a padding, so it reaches past the circle only on
        /// the right and bottom.
        /// </summary>
        private void PreviewBox_MouseMove(object sender, MouseEventArgs e)
        {
            int markerPadding = GeometryHelper.ScaleIntToDpi(10);
             if (showHandlesCheckBox.Checked || this.previewMode == PreviewMode.Distance)
            {
                if (!isDragging)
                {
                    handleTarget = HitTest(e.Location);
                    if (handleTarget == HandleTarget.None
                        || handleTarget == HandleTarget.Inside)
                    {
                        var pointF = new PointF(markerPosition.X - markerSize / 2,
                            markerPosition.Y - markerSize / 2);
                        var rectangleF =
                            new RectangleF(pointF, new SizeF((float)(markerSize + markerPadding), (float)(markerSize + markerPadding)));
                        Cursor = rectangleF.Contains(e.Location) ? Cursors.Hand : Cursors.Arrow;
                    }
                }
            }
            else
            {
                var pointF = new PointF(markerPosition.X - markerSize / 2, markerPosition.Y - markerSize / 2);
                var rectangleF = new RectangleF(
                    pointF,
                    new SizeF((float)(markerSize + markerPadding), (float)(markerSize + markerPadding)));
                Cursor = rectangleF.Contains(e.Location) ? Cursors.Hand : Cursors.Arrow;
            }
        }

        /// <summary>
        /// Holds a marker position, bounds and preview mode together.
        /// </summary>
        private class SavedState
        {
            public PointF Position;
            public RectangleF Bounds;
            public PreviewMode Mode;
        }

        /// <summary>
        /// True when location falls inside an 8×8 pixel square centred on point.
        /// </summary>
        private bool IsNearPoint(PointF point, PointF location)
        {
            RectangleF rectangleF = new RectangleF(point.X - 4, point.Y - 4, 8, 8);
            return rectangleF.Contains(location);
        }

        /// <summary>
        /// Returns the index of the first handle whose square contains the location, cast to
        /// HandleTarget. If that misses, it returns Inside when the point is within the image and
        /// None otherwise. IndexOf returns the first equal point, so coinciding handles report the
        /// lower index.
        /// </summary>
        private HandleTarget HitTest(PointF location)
        {
            foreach (var pointF in this.HandlePoints)
            {
                if (IsNearPoint(pointF, location))
                    return (HandleTarget)this.HandlePoints.IndexOf(pointF);
            }
            if (imageBounds.Contains(location))
                return HandleTarget.Inside;
            return HandleTarget.None;
        }

        /// <summary>
        /// Places the marker where the button is released, whether or not the press started on the
        /// marker. A press inside the image turns the handles on. Redrawing then applies the new
        /// value to the shape, and the async refresh re-exports the preview.
        /// </summary>
        private void PreviewBox_MouseUp(object sender, MouseEventArgs e)
        {
            markerPosition = e.Location;
            isDragging = false;
            Cursor = Cursors.Arrow;
            if (handleTarget == HandleTarget.Inside)
            {
                showHandlesCheckBox.Checked = true;
            }
            RedrawPreview();
            RefreshPreviewAsync();
        }

        /// <summary>
        /// Also handles double-clicks. A press on empty space or inside the image starts a drag
        /// only if it lands on the marker circle. A press on a handle starts a drag and records its
        /// start point. The marker moves only on MouseUp.
        /// </summary>
        private void PreviewBox_MouseDown(object sender, MouseEventArgs e)
        {
            handleTarget = HitTest(e.Location);
            if (handleTarget == HandleTarget.None
                || handleTarget == HandleTarget.Inside)
            {
                var graphicsPath = new System.Drawing.Drawing2D.GraphicsPath();
                var pointF = new PointF(markerPosition.X - markerSize / 2, markerPosition.Y - markerSize / 2);
                graphicsPath.AddEllipse(new RectangleF(pointF, new Size(markerSize, markerSize)));
                if (graphicsPath.IsVisible(e.Location))
                {
                    isDragging = true;
                    Cursor = Cursors.Hand;
                }
                RedrawPreview();
                return;
            }
            isDragging = true;
            dragStart = e.Location;
        }

        /// <summary>
        /// Resets the panels to the gradient layout, then adjusts labels, ranges and units for the
        /// chosen index. Index 0 takes an angle from 0 to 360 in 0.5 steps. Index 4 swaps in the
        /// solid-color panel. The coordinate setup for 1 to 3 runs only when coming from index 0,
        /// since previousTypeIndex has not changed yet. The handler then positions the marker,
        /// redraws so the type change is applied, reloads the fill, and refreshes. All exceptions
        /// are swallowed.
        /// </summary>
        private void GradientTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Only changes raised by the combo box itself are handled.
                if (sender is FlatComboBox)
                {
                    solidColorPanel.Visible = false;
                    gradientPanel.Visible = true;
                    splitStopsButton.Visible = true;

                    // The solid and gradient panels share one top position, so switching between
                    // them swaps them in place. The transparency panel and split button move below
                    // whichever is shown.
                    solidColorPanel.Top = gradientPanel.Top;
                    transparencyPanel.Top = gradientPanel.Bottom + 10;
                    splitStopsButton.Top = transparencyPanel.Bottom + 10;

                    bool isNull = false;
                    if (gradientTypeComboBox.SelectedIndex == 0)
                    {
                        firstValueLabel.Text = "起点(0, 0)";
                        secondValueLabel.Text = "终点(0, 0)";
                        thirdValueLabel.Text = "角度";
                        xNumeric.MinimumValue = 0.0;
                        xNumeric.MaximumValue = 360.0;
                        xNumeric.StepSize = 0.5f;
                        xNumeric.UnitSuffix = "?";
                        xNumeric.ShowUnit = true;
                        yNumeric.MinimumValue = -100.0;
                        yNumeric.StepSize = 0.5f;
                        yNumeric.MaximumValue = 100.0;
                        yNumeric.UnitSuffix = "0";
                        yNumeric.ShowUnit = true;
                        isNull = true;
                    }
                    else if(gradientTypeComboBox.SelectedIndex == 4)
                    {
                        solidColorPanel.Visible = true;
                        gradientPanel.Visible = false;
                        splitStopsButton.Visible = false;
                         transparencyPanel.Top = solidColorPanel.Bottom + 10;
                        
                        isNull = true;
                    }
                    else if (previousTypeIndex == 0)
                    {
                        firstValueLabel.Text = "X坐标";
                        secondValueLabel.Text = "Y坐标";
                        thirdValueLabel.Text = "半径";
                        xNumeric.MinimumValue = -99999.0;
                        xNumeric.MaximumValue = 99999.0;
                        xNumeric.StepSize = 1f;
                        xNumeric.UnitSuffix = "0";
                        xNumeric.ShowUnit = true;
                        yNumeric.MinimumValue = -99999.0;
                        yNumeric.MaximumValue = 99999.0;
                        yNumeric.StepSize = 1f;
                        yNumeric.UnitSuffix = "0";
                        yNumeric.ShowUnit = true;
                        isNull = true;
                    }
                    LoadGradientPosition(isNull);
                    RedrawPreview();
                    LoadFill(targetShape);
                    RefreshPreviewAsync();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets currentValue and the marker from a gradient position and returns the type index.
        /// During construction it reads the shape's stored gradient through ShapeArranger.
        /// Afterwards it uses defaults: for index 0, X=0 and Y=1; otherwise 50000 and 50000. For
        /// index 0, X/60000 gives degrees and Y×100 gives the Y value. Indexes 1 to 3 treat the
        /// values as thousandths of a percent of the shape size, so 50000 means 50%, which is then
        /// made relative to the shape centre.
        /// </summary>
        private int LoadGradientPosition(bool force = false)
        {
            int gradientType = -1;
            RectangleF rectangleF = RectangleF.Empty;
            RectangleF rectangleF2 = RectangleF.Empty;
            if (initialized)
            {
                rectangleF.X = ((gradientTypeComboBox.SelectedIndex == 0) ? 0 : 50000);
                rectangleF.Y = ((gradientTypeComboBox.SelectedIndex == 0) ? 1 : 50000);
                gradientType = gradientTypeComboBox.SelectedIndex;
            }
            else
            {
                gradientType = ShapeArranger.GetInstance().ReadGradientFromClipboard(targetShape, ref rectangleF, ref rectangleF2);
            }
            // Tests both values because the combo box has no selection yet while the constructor
            // runs.
            if (gradientTypeComboBox.SelectedIndex == 0 || gradientType == 0)
            {
                currentValue.X = rectangleF.X / 60000f;
                currentValue.Y = rectangleF.Y * 100f;
                markerPosition = GeometryHelper.RotatePoint(new PointF(canvasSize.Width / 2f, canvasSize.Height / 2f),
                    new PointF(canvasSize.Width / 4f, canvasSize.Height / 2f), currentValue.X);
            }
            else
            {
                if (gradientTypeComboBox.SelectedIndex == 4 || gradientType == 4)
                {
                    int rgb = PowerPointHelpers.ResolveColorRgb(targetShape.Fill.ForeColor);
                    // Solid mode uses the inverse of RedrawPreview's index-4 mapping: transparency
                    // gives X across the image and the color value gives Y down it.
                    markerPosition.X = targetShape.Fill.Transparency * imageBounds.Size.Width + imageBounds.Left;
                    markerPosition.Y = rgb / 1.6777215E+07f * imageBounds.Height + imageBounds.Top;
                    currentValue = markerPosition;
                }
                else
                {
                    PointF pointF = GeometryHelper.GetShapeCenter(targetShape);
                    // For example, 50000 on a 400-wide shape at Left 100 is 0.5×400+100 = 300. If
                    // GetShapeCenter returns 300, the offset is 0 and the marker sits at the box
                    // centre.
                    currentValue.X = rectangleF.X / 1000f / 100f * shapeSize.Width + targetShape.Left - pointF.X;
                    markerPosition.X = previewScale * currentValue.X + previewBox.Width / 2f;
                    currentValue.Y = rectangleF.Y / 1000f / 100f * shapeSize.Height + targetShape.Top - pointF.Y;
                    markerPosition.Y = previewScale * currentValue.Y + previewBox.Height / 2f;
                }
            }
            return gradientType;
        }

        /// <summary>
        /// Flips between Angle and Distance and sets the handles checkbox to match, then redraws.
        /// </summary>
        private void TogglePreviewMode(object sender, MouseEventArgs e)
        {
            previewMode = previewMode == PreviewMode.Distance ? PreviewMode.Angle : PreviewMode.Distance;
            showHandlesCheckBox.Checked = previewMode == PreviewMode.Distance;
            RedrawPreview();
        }

        /// <summary>
        /// Acts only after construction. It stores the checkbox state and, whenever other shapes
        /// exist, copies targetShape's formatting onto each of them with PickUp and Apply. This
        /// runs on both checking and unchecking, and errors are swallowed.
        /// </summary>
        private void ApplyToAllCheckBox_CheckStateChanged(object sender, EventArgs e)
        {
            if (initialized)
            {
                try
                {
                    applyToAll = applyToAllCheckBox.Checked;
                    if (otherShapes.Count > 0)
                    {
                        targetShape.PickUp();
                        foreach (var shape in otherShapes)
                        {
                            shape.Apply();
                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Each time the form is activated, it checks that the target shape is still accessible. If
        /// it is not, the form disposes itself and leaves the registry.
        /// </summary>
        private void Form_Activated(object sender, EventArgs e)
        {
            if (targetShape != null && !PowerPointHelpers.IsShapeAccessible(targetShape))
            {
                Dispose();
                afterClose();
            }
        }

        /// <summary>
        /// Inserts a hard edge between each pair of adjacent stops, sorted by position. It adds the
        /// upper stop's color at the midpoint plus 0.01 and the lower stop's color at the midpoint.
        /// For example, red at 0 and blue at 1 gain red at 0.5 and blue at 0.51. n stops gain
        /// 2(n−1) new ones, inserted into targetShape only.
        /// </summary>
        private void SplitStopsButton_Click(object sender, EventArgs e)
        {
            if (updatingControls)
                return;
            if (gradientTypeComboBox.SelectedIndex != 4 && targetShape.Fill.Type == MsoFillType.msoFillGradient)
            {
                int stopIndex = targetShape.Fill.GradientStops.Count;
                List<List<float>> newStops = new List<List<float>>();
                List<GradientStop> sortedStops = new List<GradientStop>();
                foreach (GradientStop item in targetShape.Fill.GradientStops)
                {
                    sortedStops.Add(item);
                }
                sortedStops = sortedStops.OrderBy((GradientStop stop) => stop.Position).ToList();
                while (stopIndex > 1)
                {
                    newStops.Add(new List<float>
                    {
                        (sortedStops[stopIndex - 1].Position + sortedStops[stopIndex - 2].Position) / 2f + 0.01f,
                        PowerPointHelpers.ResolveCoreColorRgb(sortedStops[stopIndex - 1].Color),
                        sortedStops[stopIndex - 1].Transparency
                    });
                    newStops.Add(new List<float>
                    {
                        (sortedStops[stopIndex - 1].Position + sortedStops[stopIndex - 2].Position) / 2f,
                        PowerPointHelpers.ResolveCoreColorRgb(sortedStops[stopIndex - 2].Color),
                        sortedStops[stopIndex - 2].Transparency
                    });
                    stopIndex--;
                }
                if (newStops.Count > 0)
                {
                    for (int i = 0; i < newStops.Count; i++)
                    {
                        targetShape.Fill.GradientStops.Insert((int)newStops.ElementAt(i)[1],
                            newStops.ElementAt(i)[0], newStops.ElementAt(i)[2]);
                    }
                    LoadFill(targetShape);
                    RefreshPreviewAsync();
                }
            }
        }

        /// <summary>
        /// Disposes the designer container along with the form.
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
        /// Builds the control tree, with texts and names taken from StringTable. Besides layout, it
        /// attaches the mouse, combo-box, checkbox, split-button, numeric value-changed and
        /// Activated handlers. The remaining handlers are attached in InitializeEvents.
        /// </summary>
        private void InitializeComponent()
        {
            settingsPanel = new DesignPanel();
            splitStopsButton = new PaStyleButton();
            gradientPanel = new DesignPanel();
            secondValueLabel = new DefaultLabel();
            thirdValueLabel = new DefaultLabel();
            colorLabel = new DefaultLabel();
            anchorColorPicker = new ColorPicker();
            xNumeric = new NumericUpDown2();
            colorBar = new MultiColorBar();
            yNumeric = new NumericUpDown2();
            transparencyPanel = new DesignPanel();
            transparencyLabel = new DefaultLabel();
            transparencyNumeric = new NumericUpDown2();
            transparencySlider = new TrackSlider();
            solidColorPanel = new DesignPanel();
            solidColorLabel = new DefaultLabel();
            solidColorPicker = new ColorPicker();
            applyToAllCheckBox = new AnimCheckBox();
            showHandlesCheckBox = new AnimCheckBox();
            gradientTypeComboBox = new FlatComboBox();
            firstValueLabel = new DefaultLabel();
            settingsHeaderLabel = new DefaultLabel();
            gradientTypeLabel = new DefaultLabel();
            previewBox = new PictureBox();
            previewHeaderLabel = new DefaultLabel();
            settingsTitleLabel = new DefaultLabel();
            mainPanel = new DesignPanel();
            previewPanel = new DesignPanel();
            settingsPanel.SuspendLayout();
            gradientPanel.SuspendLayout();
            transparencyPanel.SuspendLayout();
            solidColorPanel.SuspendLayout();
            ((ISupportInitialize)previewBox).BeginInit();
            mainPanel.SuspendLayout();
            previewPanel.SuspendLayout();
            SuspendLayout();
            // 
            // settingsPanel
            // 
            settingsPanel.DrawBottomLine = true;
            settingsPanel.BorderColor = Color.FromArgb(216, 216, 216);
            settingsPanel.DrawLeftLine = true;
            settingsPanel.DrawRightLine = true;
            settingsPanel.DrawTopLine = true;
            settingsPanel.ShowBorder = true;
            settingsPanel.BorderWidth = 2;
            settingsPanel.Controls.Add(splitStopsButton);
            settingsPanel.Controls.Add(gradientPanel);
            settingsPanel.Controls.Add(transparencyPanel);
            settingsPanel.Controls.Add(solidColorPanel);
            settingsPanel.Controls.Add(applyToAllCheckBox);
            settingsPanel.Controls.Add(showHandlesCheckBox);
            settingsPanel.Controls.Add(gradientTypeComboBox);
            settingsPanel.Controls.Add(firstValueLabel);
            settingsPanel.Controls.Add(settingsHeaderLabel);
            settingsPanel.Controls.Add(gradientTypeLabel);
            settingsPanel.VerticalLines = StringTable.GetString2(231136);
            settingsPanel.HorizontalLines = StringTable.GetString2(231170);
            settingsPanel.Location = new Point(351, 40);
            settingsPanel.Name = StringTable.GetString2(231244);
            settingsPanel.BottomBorderOffset = 0;
            settingsPanel.RightBorderOffset = 0;
            settingsPanel.Size = new Size(262, 322);
            settingsPanel.TabIndex = 1;
            // 
            // splitStopsButton
            // 
            splitStopsButton.ButtonStyle = PaStyleButton.PaButtonStyle.Cancel;
            splitStopsButton.Location = new Point(185, 236);
            splitStopsButton.Name = StringTable.GetString2(231266);
            splitStopsButton.RoundCorner = false;
            splitStopsButton.Size = new Size(66, 24);
            splitStopsButton.TabIndex = 95;
            splitStopsButton.Text = StringTable.GetString2(231298);
            splitStopsButton.Click += SplitStopsButton_Click;
            // 
            // gradientPanel
            // 
            gradientPanel.BackColor = Color.Transparent;
            gradientPanel.DrawBottomLine = true;
            gradientPanel.BorderColor = Color.FromArgb(216, 216, 216);
            gradientPanel.DrawLeftLine = true;
            gradientPanel.DrawRightLine = true;
            gradientPanel.DrawTopLine = true;
            gradientPanel.ShowBorder = false;
            gradientPanel.BorderWidth = 2;
            gradientPanel.Controls.Add(secondValueLabel);
            gradientPanel.Controls.Add(thirdValueLabel);
            gradientPanel.Controls.Add(colorLabel);
            gradientPanel.Controls.Add(anchorColorPicker);
            gradientPanel.Controls.Add(xNumeric);
            gradientPanel.Controls.Add(colorBar);
            gradientPanel.Controls.Add(yNumeric);
            gradientPanel.Location = new Point(0, 97);
            gradientPanel.Name = StringTable.GetString2(231308);
            gradientPanel.BottomBorderOffset = 0;
            gradientPanel.RightBorderOffset = 0;
            gradientPanel.Size = new Size(262, 103);
            gradientPanel.TabIndex = 13;
            // 
            // secondValueLabel
            // 
            secondValueLabel.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            secondValueLabel.ForeColor = Color.Black;
            secondValueLabel.Location = new Point(19, 3);
            secondValueLabel.Name = StringTable.GetString2(231326);
            secondValueLabel.Size = new Size(43, 17);
            secondValueLabel.TabIndex = 3;
            secondValueLabel.Text = StringTable.GetString2(231342);
            // 
            // thirdValueLabel
            // 
            thirdValueLabel.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            thirdValueLabel.ForeColor = Color.Black;
            thirdValueLabel.Location = new Point(19, 35);
            thirdValueLabel.Name = StringTable.GetString2(231354);
            thirdValueLabel.Size = new Size(42, 17);
            thirdValueLabel.TabIndex = 3;
            thirdValueLabel.Text = StringTable.GetString2(231370);
            // 
            // colorLabel
            // 
            colorLabel.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            colorLabel.ForeColor = Color.Black;
            colorLabel.Location = new Point(19, 74);
            colorLabel.Name = StringTable.GetString2(142686);
            colorLabel.Size = new Size(59, 17);
            colorLabel.TabIndex = 3;
            colorLabel.Text = StringTable.GetString2(231382);
            // 
            // anchorColorPicker
            // 
            anchorColorPicker.BackColor = Color.White;
            anchorColorPicker.BorderColor = Color.FromArgb(216, 216, 216);
            anchorColorPicker.ShowBorder = true;
            anchorColorPicker.HoverBorderColor = Color.FromArgb(224, 224, 224);
            anchorColorPicker.Location = new Point(209, 63);
            anchorColorPicker.Margin = new Padding(0);
            anchorColorPicker.Name = StringTable.GetString2(231396);
            anchorColorPicker.ShowColorText = false;
            anchorColorPicker.ShowDropDownButton = false;
            anchorColorPicker.Size = new Size(42, 22);
            anchorColorPicker.TabIndex = 11;
            anchorColorPicker.Value = Color.White;
            // 
            // xNumeric
            // 
            xNumeric.BoundControl = null;
            xNumeric.SetTagValue(null);
            xNumeric.LayoutType = NumericUpDown2.LayoutKind.Spin;
            xNumeric.DecimalPlaces = 2;
            xNumeric.ShowUnit = true;
            xNumeric.SetHideSelection(true);
            xNumeric.StepSize = 1f;
            xNumeric.ValueType = NumericTextBox.InputType.Decimal;
            xNumeric.Location = new Point(97, 0);
            xNumeric.Margin = new Padding(1);
            xNumeric.MaximumValue = 99999d;
            xNumeric.SetMaxLength(32767);
            xNumeric.MinimumValue = -99999d;
            xNumeric.MinimumSize = new Size(0, 18);
            xNumeric.MixedState = false;
            xNumeric.SetMultiline(true);
            xNumeric.Name = StringTable.GetString2(231412);
            xNumeric.Size = new Size(154, 22);
            xNumeric.UnitSuffix = "";
            xNumeric.TabIndex = 2;
            xNumeric.Text = StringTable.GetString2(142330);
            xNumeric.SetTextAlign(HorizontalAlignment.Left);
            xNumeric.TextColor = SystemColors.WindowText;
            xNumeric.AddValueChangedHandler(XNumeric_ValueChanged);
            // 
            // colorBar
            // 
            colorBar.BackColor = Color.Transparent;
            colorBar.BlankColor = Color.FromArgb(255, 192, 192);
            colorBar.Location = new Point(90, 64);
            colorBar.Name = StringTable.GetString2(231444);
            colorBar.Size = new Size(120, 38);
            colorBar.TabIndex = 10;
            colorBar.Text = StringTable.GetString2(231444);
            // 
            // yNumeric
            // 
            yNumeric.BoundControl = null;
            yNumeric.SetTagValue(null);
            yNumeric.LayoutType = NumericUpDown2.LayoutKind.Spin;
            yNumeric.DecimalPlaces = 2;
            yNumeric.ShowUnit = true;
            yNumeric.SetHideSelection(true);
            yNumeric.StepSize = 1f;
            yNumeric.ValueType = NumericTextBox.InputType.Decimal;
            yNumeric.Location = new Point(97, 32);
            yNumeric.Margin = new Padding(1);
            yNumeric.MaximumValue = 99999d;
            yNumeric.SetMaxLength(32767);
            yNumeric.MinimumValue = -99999d;
            yNumeric.MinimumSize = new Size(0, 18);
            yNumeric.MixedState = false;
            yNumeric.SetMultiline(true);
            yNumeric.Name = StringTable.GetString2(231476);
            yNumeric.Size = new Size(154, 22);
            yNumeric.UnitSuffix = "";
            yNumeric.TabIndex = 2;
            yNumeric.Text = StringTable.GetString2(142330);
            yNumeric.SetTextAlign(HorizontalAlignment.Left);
            yNumeric.TextColor = SystemColors.WindowText;
            yNumeric.AddValueChangedHandler(YNumeric_ValueChanged);
            // 
            // transparencyPanel
            // 
            transparencyPanel.BackColor = Color.Transparent;
            transparencyPanel.DrawBottomLine = true;
            transparencyPanel.BorderColor = Color.FromArgb(216, 216, 216);
            transparencyPanel.DrawLeftLine = true;
            transparencyPanel.DrawRightLine = true;
            transparencyPanel.DrawTopLine = true;
            transparencyPanel.ShowBorder = false;
            transparencyPanel.BorderWidth = 2;
            transparencyPanel.Controls.Add(transparencyLabel);
            transparencyPanel.Controls.Add(transparencyNumeric);
            transparencyPanel.Controls.Add(transparencySlider);
            transparencyPanel.Location = new Point(0, 207);
            transparencyPanel.Name = StringTable.GetString2(231508);
            transparencyPanel.BottomBorderOffset = 0;
            transparencyPanel.RightBorderOffset = 0;
            transparencyPanel.Size = new Size(262, 22);
            transparencyPanel.TabIndex = 13;
            // 
            // transparencyLabel
            // 
            transparencyLabel.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            transparencyLabel.ForeColor = Color.Black;
            transparencyLabel.Location = new Point(19, 3);
            transparencyLabel.Name = StringTable.GetString2(132726);
            transparencyLabel.Size = new Size(47, 17);
            transparencyLabel.TabIndex = 3;
            transparencyLabel.Text = StringTable.GetString2(231540);
            // 
            // transparencyNumeric
            // 
            transparencyNumeric.BoundControl = null;
            transparencyNumeric.SetTagValue(null);
            transparencyNumeric.LayoutType = NumericUpDown2.LayoutKind.Spin;
            transparencyNumeric.DecimalPlaces = 0;
            transparencyNumeric.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            transparencyNumeric.ShowUnit = true;
            transparencyNumeric.SetHideSelection(true);
            transparencyNumeric.ImeMode = ImeMode.Disable;
            transparencyNumeric.StepSize = 1f;
            transparencyNumeric.ValueType = NumericTextBox.InputType.Integer;
            transparencyNumeric.Location = new Point(185, 1);
            transparencyNumeric.Margin = new Padding(1);
            transparencyNumeric.MaximumValue = 100d;
            transparencyNumeric.SetMaxLength(32767);
            transparencyNumeric.MinimumValue = 0d;
            transparencyNumeric.MinimumSize = new Size(2, 18);
            transparencyNumeric.MixedState = false;
            transparencyNumeric.SetMultiline(true);
            transparencyNumeric.Name = StringTable.GetString2(231552);
            transparencyNumeric.Size = new Size(66, 20);
            transparencyNumeric.UnitSuffix = StringTable.GetString2(121688);
            transparencyNumeric.TabIndex = 111;
            transparencyNumeric.Text = StringTable.GetString2(57768);
            transparencyNumeric.SetTextAlign(HorizontalAlignment.Left);
            transparencyNumeric.TextColor = SystemColors.WindowText;
            // 
            // transparencySlider
            // 
            transparencySlider.BackColor = Color.Transparent;
            transparencySlider.BarColor = Color.FromArgb(209, 209, 209);
            transparencySlider.BarBorderColor = Color.FromArgb(209, 209, 209);
            transparencySlider.BarInnerColor = Color.White;
            transparencySlider.ThumbImage = null;
            transparencySlider.ThumbSize = new Size(8, 8);
            transparencySlider.Style = TrackSlider.SliderStyle.Round;
            transparencySlider.ElapsedColor = Color.FromArgb(219, 92, 70);
            transparencySlider.ElapsedBorderColor = Color.FromArgb(219, 92, 70);
            transparencySlider.LargeChange = 5u;
            transparencySlider.Location = new Point(91, 3);
            transparencySlider.Margin = new Padding(2);
            transparencySlider.Name = StringTable.GetString2(231584);
            transparencySlider.RightToLeft = RightToLeft.No;
            transparencySlider.Size = new Size(91, 18);
            transparencySlider.SmallChange = 1u;
            transparencySlider.TabIndex = 110;
            transparencySlider.ThumbBorderColor = Color.FromArgb(164, 164, 164);
            transparencySlider.ThumbOuterColor = Color.FromArgb(164, 164, 164);
            transparencySlider.ThumbInnerColor = Color.White;
            transparencySlider.ThumbRoundSize = new Size(6, 6);
            transparencySlider.BarHeight = 8;
            transparencySlider.BarRadius = 6;
            transparencySlider.Value = 0;
            // 
            // solidColorPanel
            // 
            solidColorPanel.BackColor = Color.Transparent;
            solidColorPanel.DrawBottomLine = true;
            solidColorPanel.BorderColor = Color.FromArgb(216, 216, 216);
            solidColorPanel.DrawLeftLine = true;
            solidColorPanel.DrawRightLine = true;
            solidColorPanel.DrawTopLine = true;
            solidColorPanel.ShowBorder = false;
            solidColorPanel.BorderWidth = 2;
            solidColorPanel.Controls.Add(solidColorLabel);
            solidColorPanel.Controls.Add(solidColorPicker);
            solidColorPanel.Location = new Point(0, 263);
            solidColorPanel.Name = StringTable.GetString2(231616);
            solidColorPanel.BottomBorderOffset = 0;
            solidColorPanel.RightBorderOffset = 0;
            solidColorPanel.Size = new Size(262, 22);
            solidColorPanel.TabIndex = 13;
            // 
            // solidColorLabel
            // 
            solidColorLabel.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            solidColorLabel.ForeColor = Color.Black;
            solidColorLabel.Location = new Point(19, 3);
            solidColorLabel.Name = StringTable.GetString2(143750);
            solidColorLabel.Size = new Size(47, 17);
            solidColorLabel.TabIndex = 3;
            solidColorLabel.Text = StringTable.GetString2(231636);
            // 
            // solidColorPicker
            // 
            solidColorPicker.BackColor = Color.White;
            solidColorPicker.BorderColor = Color.FromArgb(216, 216, 216);
            solidColorPicker.ShowBorder = true;
            solidColorPicker.HoverBorderColor = Color.FromArgb(224, 224, 224);
            solidColorPicker.Location = new Point(97, 0);
            solidColorPicker.Margin = new Padding(0);
            solidColorPicker.Name = StringTable.GetString2(231648);
            solidColorPicker.ShowColorText = true;
            solidColorPicker.ShowDropDownButton = true;
            solidColorPicker.Size = new Size(154, 22);
            solidColorPicker.TabIndex = 11;
            solidColorPicker.Value = Color.White;
            // 
            // applyToAllCheckBox
            // 
            applyToAllCheckBox.AutoSize = true;
            applyToAllCheckBox.BackColor = Color.Transparent;
            applyToAllCheckBox.BindData = null;
            applyToAllCheckBox.BRectangle = true;
            applyToAllCheckBox.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9f);
            applyToAllCheckBox.ForeColor = Color.Black;
            applyToAllCheckBox.Location = new Point(12, 289);
            applyToAllCheckBox.Name = StringTable.GetString2(231666);
            applyToAllCheckBox.Size = new Size(135, 21);
            applyToAllCheckBox.TabIndex = 9;
            applyToAllCheckBox.Text = StringTable.GetString2(231702);
            applyToAllCheckBox.UseVisualStyleBackColor = false;
            applyToAllCheckBox.CheckStateChanged += ApplyToAllCheckBox_CheckStateChanged;
            // 
            // showHandlesCheckBox
            // 
            showHandlesCheckBox.AutoSize = true;
            showHandlesCheckBox.BackColor = Color.Transparent;
            showHandlesCheckBox.BindData = null;
            showHandlesCheckBox.BRectangle = true;
            showHandlesCheckBox.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9f);
            showHandlesCheckBox.ForeColor = Color.Black;
            showHandlesCheckBox.Location = new Point(12, 292);
            showHandlesCheckBox.Name = StringTable.GetString2(231724);
            showHandlesCheckBox.Size = new Size(87, 21);
            showHandlesCheckBox.TabIndex = 9;
            showHandlesCheckBox.Text = StringTable.GetString2(231748);
            showHandlesCheckBox.UseVisualStyleBackColor = false;
            showHandlesCheckBox.CheckStateChanged += ShowHandlesCheckBox_CheckStateChanged;
            // 
            // gradientTypeComboBox
            // 
            gradientTypeComboBox.BackColor = Color.White;
            gradientTypeComboBox.SetTag(null);
            gradientTypeComboBox.HoverBorderColor = Color.Red;
            gradientTypeComboBox.DrawMode = DrawMode.OwnerDrawVariable;
            gradientTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            gradientTypeComboBox.FlatStyle = FlatStyle.Flat;
            gradientTypeComboBox.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            gradientTypeComboBox.ForeColor = Color.Black;
            gradientTypeComboBox.FormattingEnabled = true;
            gradientTypeComboBox.SetArrowColor(Color.Black);
            gradientTypeComboBox.SetItemHeight(15);
            gradientTypeComboBox.Items.AddRange(new object[]
            {
                StringTable.GetString2(231762),
                StringTable.GetString2(231774),
                StringTable.GetString2(231786),
                StringTable.GetString2(231798),
                StringTable.GetString2(145684)
            });
            gradientTypeComboBox.Location = new Point(97, 37);
            gradientTypeComboBox.MaxDropDownItems = 100;
            gradientTypeComboBox.Name = StringTable.GetString2(231814);
            gradientTypeComboBox.SetHighlightColor(Color.FromArgb(234, 234, 234));
            gradientTypeComboBox.Size = new Size(154, 21);
            gradientTypeComboBox.TabIndex = 1;
            gradientTypeComboBox.SelectedIndexChanged += GradientTypeComboBox_SelectedIndexChanged;
            // 
            // firstValueLabel
            // 
            firstValueLabel.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            firstValueLabel.ForeColor = Color.Black;
            firstValueLabel.Location = new Point(9, 69);
            firstValueLabel.Name = StringTable.GetString2(231858);
            firstValueLabel.Size = new Size(56, 17);
            firstValueLabel.TabIndex = 0;
            firstValueLabel.Text = StringTable.GetString2(231096);
            // 
            // settingsHeaderLabel
            // 
            settingsHeaderLabel.BackColor = Color.Transparent;
            settingsHeaderLabel.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            settingsHeaderLabel.ForeColor = Color.Black;
            settingsHeaderLabel.Location = new Point(9, 11);
            settingsHeaderLabel.Name = StringTable.GetString2(231890);
            settingsHeaderLabel.Size = new Size(32, 17);
            settingsHeaderLabel.TabIndex = 0;
            settingsHeaderLabel.Text = StringTable.GetString2(231922);
            // 
            // gradientTypeLabel
            // 
            gradientTypeLabel.BackColor = Color.Transparent;
            gradientTypeLabel.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            gradientTypeLabel.ForeColor = Color.Black;
            gradientTypeLabel.Location = new Point(19, 39);
            gradientTypeLabel.Name = StringTable.GetString2(142720);
            gradientTypeLabel.Size = new Size(59, 17);
            gradientTypeLabel.TabIndex = 0;
            gradientTypeLabel.Text = StringTable.GetString2(231930);
            // 
            // previewBox
            // 
            previewBox.Dock = DockStyle.Fill;
            previewBox.Location = new Point(1, 1);
            previewBox.Name = StringTable.GetString2(231944);
            previewBox.Padding = new Padding(3);
            previewBox.Size = new Size(315, 320);
            previewBox.TabIndex = 0;
            previewBox.TabStop = false;
            previewBox.MouseDoubleClick += PreviewBox_MouseDown;
            previewBox.MouseDown += PreviewBox_MouseDown;
            previewBox.MouseMove += PreviewBox_MouseMove;
            previewBox.MouseUp += PreviewBox_MouseUp;
            // 
            // previewHeaderLabel
            // 
            previewHeaderLabel.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            previewHeaderLabel.ForeColor = Color.Black;
            previewHeaderLabel.Location = new Point(20, 16);
            previewHeaderLabel.Name = StringTable.GetString2(231978);
            previewHeaderLabel.Size = new Size(56, 17);
            previewHeaderLabel.TabIndex = 11;
            previewHeaderLabel.Text = StringTable.GetString2(231012);
            // 
            // settingsTitleLabel
            // 
            settingsTitleLabel.BackColor = Color.Transparent;
            settingsTitleLabel.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            settingsTitleLabel.ForeColor = Color.Black;
            settingsTitleLabel.Location = new Point(349, 16);
            settingsTitleLabel.Name = StringTable.GetString2(144130);
            settingsTitleLabel.Size = new Size(56, 17);
            settingsTitleLabel.TabIndex = 11;
            settingsTitleLabel.Text = StringTable.GetString2(181792);
            // 
            // mainPanel
            // 
            mainPanel.DrawBottomLine = true;
            mainPanel.BorderColor = Color.FromArgb(216, 216, 216);
            mainPanel.DrawLeftLine = true;
            mainPanel.DrawRightLine = true;
            mainPanel.DrawTopLine = true;
            mainPanel.ShowBorder = false;
            mainPanel.BorderWidth = 2;
            mainPanel.Controls.Add(settingsPanel);
            mainPanel.Controls.Add(previewPanel);
            mainPanel.Controls.Add(previewHeaderLabel);
            mainPanel.Controls.Add(settingsTitleLabel);
            mainPanel.VerticalLines = StringTable.GetString2(232012);
            mainPanel.HorizontalLines = StringTable.GetString2(232034);
            mainPanel.Location = new Point(0, 34);
            mainPanel.Name = StringTable.GetString2(144218);
            mainPanel.BottomBorderOffset = 0;
            mainPanel.RightBorderOffset = 0;
            mainPanel.Size = new Size(635, 372);
            mainPanel.TabIndex = 12;
            // 
            // previewPanel
            // 
            previewPanel.DrawBottomLine = true;
            previewPanel.BorderColor = Color.FromArgb(191, 191, 191);
            previewPanel.DrawLeftLine = true;
            previewPanel.DrawRightLine = true;
            previewPanel.DrawTopLine = true;
            previewPanel.ShowBorder = true;
            previewPanel.BorderWidth = 2;
            previewPanel.Controls.Add(previewBox);
            previewPanel.Location = new Point(23, 40);
            previewPanel.Name = StringTable.GetString2(232048);
            previewPanel.BottomBorderOffset = 0;
            previewPanel.RightBorderOffset = 0;
            previewPanel.Padding = new Padding(1);
            previewPanel.Size = new Size(317, 322);
            previewPanel.TabIndex = 12;
            // 
            // GradientEditorForm
            // 
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(635, 404);
            Controls.Add(mainPanel);
            Location = new Point(0, 0);
            Name = StringTable.GetString2(232074);
            Text = StringTable.GetString2(231096);
            TopMost = true;
            Activated += Form_Activated;
            Controls.SetChildIndex(mainPanel, 0);
            settingsPanel.ResumeLayout(false);
            settingsPanel.PerformLayout();
            gradientPanel.ResumeLayout(false);
            gradientPanel.PerformLayout();
            transparencyPanel.ResumeLayout(false);
            transparencyPanel.PerformLayout();
            solidColorPanel.ResumeLayout(false);
            solidColorPanel.PerformLayout();
            ((ISupportInitialize)previewBox).EndInit();
            mainPanel.ResumeLayout(false);
            mainPanel.PerformLayout();
            previewPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Used by the numeric handlers to re-invoke themselves on the UI thread.
        /// </summary>
        private delegate void ValueChangedHandler(object sender, EventArgs e);

        /// <summary>
        /// Lets RefreshPreview re-invoke itself on the UI thread.
        /// </summary>
        private delegate void RefreshAction();
    }
}
