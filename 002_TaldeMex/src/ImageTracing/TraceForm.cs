/*
 * Traces the first selected PowerPoint shape into vector contours, shows them in a zoomable
 * preview and can rebuild them as freeform shapes on the first selected slide. On construction the
 * shape is exported to two temp images, an opaque one and a transparency one, and each is padded
 * with a margin. Any change to the mode, threshold or target colour runs Trace, which builds a
 * matrix with BitmapTracer and fills pathGroups. RenderTrace then turns the matrix into
 * traceImage, and DrawPreview paints the paths onto it and scales the result into the preview box.
 * Display toggles and colours call only RenderTrace, so no new trace runs. CreateButton_Click
 * reads the same pathGroups, so a trace must exist before shapes can be created.
 */
using App.Common;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Runtime.CompilerServices;
using App.Controls;
using App.Controls2;
using App.Layout;
using System.ComponentModel;
using SyvoMex;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointClipboard;
using PowerPointTools2;
using ShapeArrangement;
using Conversion;
using Controls;
using Controls2;
using ColorPickerHost;
using SliderControls2;
using Bootstrap;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.IO;
using BitmapTracing;
using Dialogs3;
using Resources3;
using System.Linq;
using Font = System.Drawing.Font;
namespace ImageTracing
{
	/// <summary>
	/// A title-bar dialog whose fields hold the source bitmaps, the last trace result and the
	/// display settings; every redraw and every created shape is derived from these fields.
	/// </summary>
	internal class TraceForm : TitleBarForm
	{
		/// <summary>
		/// Starts at the preview box centre and is shifted along X by MoveButton_Click.
		/// </summary>
		private PointF centerPoint;

		/// <summary>
		/// Amount added to centerPoint.X on each move-button click; assigned in the constructor.
		/// </summary>
		private float moveStep;

		/// <summary>
		/// First shape of the selection at construction. Both bitmaps are exported from it, and
		/// DrawPreview compares its Width when choosing which side to fit.
		/// </summary>
		private Shape sourceShape;

		/// <summary>
		/// Opaque export with a white margin. Threshold and colour modes trace it, and its pixel
		/// size sets the preview's unzoomed draw size.
		/// </summary>
		private Bitmap shapeImage;

		/// <summary>
		/// Export padded with a transparent margin; only mode 0 traces it.
		/// </summary>
		private Bitmap transparentImage;

		/// <summary>
		/// Bitmap made from traceMatrix, which DrawPreview clears to white before painting fill,
		/// outline and nodes on it and stretching it into the preview.
		/// </summary>
		private Bitmap traceImage;

		/// <summary>
		/// Copy of the combo box index. Trace uses 0 for alpha, 1 for threshold, and any other
		/// value for colour tracing.
		/// </summary>
		private int traceMode;

		/// <summary>
		/// Result of the last trace; while it is null, RenderTrace does nothing.
		/// </summary>
		private bool[,] traceMatrix;

		/// <summary>
		/// List of groups, each an ArrayList of contours, each a PathSegment array. DrawPreview and
		/// CreateButton_Click both treat the first contour of a group as its outer one.
		/// </summary>
		private ArrayList pathGroups;

		/// <summary>
		/// When true, DrawNodes multiplies node positions by scale so they line up with the scaled
		/// paths.
		/// </summary>
		private bool scaleNodes;

		/// <summary>
		/// Multiplier from tracer coordinates to preview pixels and slide points; with 1, a traced
		/// point at (10,20) lands at (10,20).
		/// </summary>
		private int scale;

		/// <summary>
		/// Disposed with the form in Dispose when not null.
		/// </summary>
		private IContainer components;

		private DesignPanel previewPanel;

		private PictureBox previewBox;

		private RoundedButton createButton;

		/// <summary>
		/// Zoom percentage with a minimum of 1, starting at 100; each change redraws without
		/// retracing.
		/// </summary>
		private TrackSlider zoomSlider;

		private Label zoomLabel;

		private RoundedButton moveButton;

		private DesignPanel optionsPanel;

		/// <summary>
		/// The fill, nodes and outline boxes affect only the preview, and each change calls
		/// RenderTrace.
		/// </summary>
		private AnimCheckBox fillCheckBox;

		private AnimCheckBox nodesCheckBox;

		private AnimCheckBox outlineCheckBox;

		private OpenFileDialog openFileDialog;

		/// <summary>
		/// Read only when creating shapes. When checked, freeforms get no fill and no subtract
		/// merge runs.
		/// </summary>
		private AnimCheckBox outlineOnlyCheckBox;

		/// <summary>
		/// Its three items are added in the constructor, and its index drives traceMode and which
		/// inputs are enabled.
		/// </summary>
		private FlatComboBox modeComboBox;

		/// <summary>
		/// Colour matched in mode 2; changing it retraces.
		/// </summary>
		private ColorPicker targetColorPicker;

		private Label modeLabel;

		private NumericUpDown2 infoBox;

		private Label thresholdLabel;

		/// <summary>
		/// Outline colour used in the preview and for the lines of created shapes.
		/// </summary>
		private ColorPicker outlineColorPicker;

		/// <summary>
		/// Node marker colour, used only by DrawNodes in the preview.
		/// </summary>
		private ColorPicker nodeColorPicker;

		/// <summary>
		/// Fill colour used in the preview and for created shapes.
		/// </summary>
		private ColorPicker fillColorPicker;

		private AnimCheckBox optionCheckBox;

		/// <summary>
		/// Integer input from 0 to 255. Trace parses its Text, and mode 0 does not read it.
		/// </summary>
		private NumericUpDown2 thresholdBox;

		private Label displayLabel;

		/// <summary>
		/// Sets defaults, builds the controls, fills the mode list, loads the selected shape as two
		/// padded bitmaps and finally selects mode 0, which runs the first trace.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TraceForm()
		{
			StartupHelper.EnsureInitialized();
			this.centerPoint = default(PointF);
			this.moveStep = 0.5f;
			this.scaleNodes = true;
			this.scale = 1;
			this.InitializeComponent();
			// The item order must match the index checks in ModeComboBox_SelectedIndexChanged and
			// Trace.
			this.modeComboBox.Items.Add(StringTable.GetString2(236692));
			this.modeComboBox.Items.Add(StringTable.GetString2(236708));
			this.modeComboBox.Items.Add(StringTable.GetString2(236722));
			// The centre is taken from the box size, so it has to come after InitializeComponent
			// has sized the box.
			this.centerPoint.X = (float)(this.previewBox.Width / 2);
			this.centerPoint.Y = (float)(this.previewBox.Height / 2);
			try
			{
				// If there is no selection or the export fails, the exception is swallowed and the
				// bitmaps stay null.
				this.sourceShape = PowerPointHelpers.GetSelectedShapeRange()[1];
				string tempPath = Path.GetTempPath();
				// Tick counts in the names keep temp files from different runs apart.
				string shapePicturePath = tempPath + string.Format(StringTable.GetString2(96014), DateTimeOffset.Now.Ticks);
				string transparentPicturePath = tempPath + string.Format(StringTable.GetString2(60470), DateTimeOffset.Now.Ticks);
				// The two exports differ only in the boolean argument. The second file becomes the
				// copy that is later padded with a transparent border.
				PowerPointHelper2.ExportShape(this.sourceShape, shapePicturePath, false, 0, 0);
				PowerPointHelper2.ExportShape(this.sourceShape, transparentPicturePath, true, 0, 0);
				this.shapeImage = new Bitmap(shapePicturePath);
				this.transparentImage = new Bitmap(transparentPicturePath);
				// Both copies gain a 4-pixel border on every side so contours that touch the
				// picture edge can still close. The opaque copy gets a white border; the
				// transparency copy keeps a transparent one so transparency mode sees it as empty.
				this.AddMargin(ref this.shapeImage, false);
				this.AddMargin(ref this.transparentImage, true);
			}
			catch (SystemException)
			{
			}
			// Setting the index raises ModeComboBox_SelectedIndexChanged, which runs the first
			// trace. It must stay after the images are loaded so the trace has bitmaps to read.
			this.modeComboBox.SelectedIndex = 0;
		}

		/// <summary>
		/// Paints pathGroups onto traceImage, then copies it, centred and zoomed, into a new bitmap
		/// for the preview box. Called from RenderTrace, the zoom slider and the move button.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawPreview()
		{
			// Nothing is drawn until a trace has produced both paths and an image.
			if (this.pathGroups == null || this.traceImage == null)
			{
				return;
			}
			Graphics graphics = Graphics.FromImage(this.traceImage);
			graphics.Clear(Color.White);
			// Collects every group as its own figures, so fill and outline each run once over the
			// combined path.
			GraphicsPath graphicsPath = new GraphicsPath();
			int i = 0;
			while (i < this.pathGroups.Count)
			{
				ArrayList contours = (ArrayList)this.pathGroups[i];
				GraphicsPath groupPath = null;
				GraphicsPath contourPath = null;
				GraphicsPath currentPath = null;
				int j = 0;
				while (j < contours.Count)
				{
					// In each group, the first contour becomes the base path and later contours
					// are appended to it. Appending without connecting keeps them as separate
					// figures, so the default alternate fill leaves the inner ones as holes.
					if (j == 0)
					{
						groupPath = new GraphicsPath();
						currentPath = groupPath;
					}
					else
					{
						contourPath = new GraphicsPath();
						currentPath = contourPath;
					}
					BitmapTracer.PathSegment[] segments = (BitmapTracer.PathSegment[])contours[j];
					// The scale multiplies tracer coordinates; at 1, traced points map one-to-one
					// onto trace-image pixels.
					float scaleFactor = (float)this.scale;
					for (int k = 0; k < segments.Length; k++)
					{
						if (segments[k].Kind == BitmapTracer.PathNodeKind.BEZIER)
						{
							currentPath.AddBezier((float)segments[k].StartPoint.X * scaleFactor, (float)segments[k].StartPoint.Y * scaleFactor, (float)segments[k].ControlPoint1.X * scaleFactor, (float)segments[k].ControlPoint1.Y * scaleFactor, (float)segments[k].ControlPoint2.X * scaleFactor, (float)segments[k].ControlPoint2.Y * scaleFactor, (float)segments[k].EndPoint.X * scaleFactor, (float)segments[k].EndPoint.Y * scaleFactor);
						}
						else
						{
							currentPath.AddLine((float)segments[k].StartPoint.X * scaleFactor, (float)segments[k].StartPoint.Y * scaleFactor, (float)segments[k].EndPoint.X * scaleFactor, (float)segments[k].EndPoint.Y * scaleFactor);
						}
					}
					if (j > 0)
					{
						groupPath.AddPath(contourPath, false);
					}
					j++;
				}
				// Groups are appended unconnected too, so where two groups overlap, the alternate
				// fill rule leaves that area unfilled.
				graphicsPath.AddPath(groupPath, false);
				i++;
			}
			graphicsPath.GetBounds();
			// Fill is drawn before the outline and nodes go last, so node markers sit on top.
			if (this.fillCheckBox.Checked)
			{
				graphics.FillPath(new SolidBrush(this.fillColorPicker.Value), graphicsPath);
			}
			if (this.outlineCheckBox.Checked)
			{
				graphics.DrawPath(new Pen(this.outlineColorPicker.Value), graphicsPath);
			}
			if (this.nodesCheckBox.Checked)
			{
				// DrawNodes opens its own Graphics on the same traceImage, so the markers land in
				// the image drawn below.
				this.DrawNodes();
			}
			// A fresh white bitmap the size of the box is created on every redraw, so earlier
			// frames never show through.
			Bitmap bitmap = new Bitmap(this.previewBox.Width, this.previewBox.Height);
			Graphics.FromImage(bitmap).Clear(Color.White);
			this.previewBox.Image = bitmap;
			Graphics previewGraphics = Graphics.FromImage(this.previewBox.Image);
			// The slider value is a percentage, so 100 gives a factor of 1.0.
			float zoom = (float)this.zoomSlider.Value / 100f;
			float zoomedWidth = (float)this.shapeImage.Width * zoom;
			float zoomedHeight = (float)this.shapeImage.Height * zoom;
			float drawWidth = zoomedWidth;
			float drawHeight = zoomedHeight;
			// When the zoomed image does not fit, one side is pinned to the box size minus 2 and
			// the other follows the aspect ratio. For example, a 600×300 image at 100% in a
			// 437×280 box, taking the width branch, draws 435×217.5.
			if ((float)this.previewBox.Width <= zoomedWidth || (float)this.previewBox.Height <= zoomedHeight)
			{
				if (this.sourceShape.Width > zoomedHeight)
				{
					drawWidth = (float)(this.previewBox.Width - 2);
					zoom *= (float)this.previewBox.Width / zoomedWidth;
					drawHeight = drawWidth / (zoomedWidth / zoomedHeight);
				}
				else
				{
					drawHeight = (float)(this.previewBox.Height - 2);
					zoom *= (float)this.previewBox.Height / zoomedHeight;
					drawWidth = drawHeight * (zoomedWidth / zoomedHeight);
				}
			}
			// Offsets centre the drawn image in the preview box.
			float x = ((float)this.previewBox.Width - drawWidth) / 2f;
			float y = ((float)this.previewBox.Height - drawHeight) / 2f;
			// The draw size comes from shapeImage, not from traceImage, so traceImage is stretched
			// to fit it.
			previewGraphics.DrawImage(this.traceImage, x, y, drawWidth, drawHeight);
		}

		/// <summary>
		/// Replaces the caller's bitmap through the ref parameter, so the constructor's fields end
		/// up pointing at the padded copies.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddMargin(ref Bitmap image, bool transparent)
		{
			// Grows the canvas by 4 pixels per side, so 100×50 becomes 108×58. The source is drawn
			// at (4,4) and the old reference is replaced.
			Bitmap bitmap = new Bitmap(image.Width + 8, image.Height + 8);
			Graphics graphics = Graphics.FromImage(bitmap);
			// The new bitmap starts fully transparent, so only the opaque variant is painted white
			// first.
			if (!transparent)
			{
				graphics.Clear(Color.White);
			}
			graphics.DrawImage(image, new Point(4, 4));
			image = bitmap;
		}

		/// <summary>
		/// Marks the start point of every segment on traceImage in the node colour. Control points
		/// of curves are not marked.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawNodes()
		{
			if (this.pathGroups == null)
			{
				return;
			}
			Graphics graphics = Graphics.FromImage(this.traceImage);
			for (int i = 0; i < this.pathGroups.Count; i++)
			{
				ArrayList contours = (ArrayList)this.pathGroups[i];
				for (int j = 0; j < contours.Count; j++)
				{
					BitmapTracer.PathSegment[] segments = (BitmapTracer.PathSegment[])contours[j];
					// When scaleNodes is off, nodes stay at the tracer's raw coordinates, whatever
					// the scale.
					float scaleFactor = 1f;
					if (this.scaleNodes)
					{
						scaleFactor = (float)this.scale;
					}
					for (int k = 0; k < segments.Length; k++)
					{
						// Each node is a 3×3 square centred on the point, hence the 1.5 offset on
						// both axes.
						graphics.FillRectangle(new SolidBrush(this.nodeColorPicker.Value), (float)(segments[k].StartPoint.X * scaleFactor - 1.5), (float)(segments[k].StartPoint.Y * scaleFactor - 1.5), 3f, 3f);
					}
				}
			}
		}

		/// <summary>
		/// Shared tail of Trace and of every display toggle or display colour change: it rebuilds
		/// the image from the stored matrix and redraws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RenderTrace()
		{
			if (this.traceMatrix == null)
			{
				return;
			}
			// The trace image is rebuilt from the matrix each time, so display toggles redraw on a
			// clean base without tracing again.
			this.traceImage = null;
			this.traceImage = BitmapTracer.ToBitmap(this.traceMatrix, true);
			this.DrawPreview();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Trace()
		{
			if (this.shapeImage == null || this.transparentImage == null)
			{
				return;
			}
			// The text goes through double first, so a value shown as 128.00 still converts, and
			// Convert.ToInt32 rounds it to the nearest integer. Text that is not a number throws
			// here.
			int threshold = Convert.ToInt32(Convert.ToDouble(this.thresholdBox.Text));
			// A new list is created on every trace, so paths from an earlier mode or threshold
			// never mix in.
			this.pathGroups = new ArrayList();
			if (this.traceMode == 0)
			{
				// Transparency mode reads the alpha copy and ignores the threshold box, using
				// fixed arguments instead.
				this.traceMatrix = BitmapTracer.TraceAlpha(this.transparentImage, 255, 10, true, false);
			}
			else if (this.traceMode == 1)
			{
				// Mode 1 traces the opaque copy using the threshold from the box.
				this.traceMatrix = BitmapTracer.TraceThreshold(this.shapeImage, threshold, true, false);
			}
			else
			{
				// Mode 2 also traces the opaque copy, using the target colour and the same
				// threshold value.
				this.traceMatrix = BitmapTracer.TraceColor(this.shapeImage, this.targetColorPicker.Value, threshold, true, false);
			}
			// CollectRegions fills the new list from the matrix, and DrawPreview and
			// CreateButton_Click read it afterwards.
			BitmapTracer.CollectRegions(this.traceMatrix, this.pathGroups);
			this.RenderTrace();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PreviewBox_MouseDown(object sender, MouseEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PreviewBox_MouseUp(object sender, MouseEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PreviewBox_MouseMove(object sender, MouseEventArgs e)
		{
		}

		/// <summary>
		/// Turns each traced group into freeforms on the first selected slide, with coordinates
		/// multiplied by scale. Within a group, later contours that overlap the first are
		/// subtracted from it through a selection-based merge, and the other contours stay as
		/// separate shapes. Colours come from the fill and outline pickers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CreateButton_Click(object sender, EventArgs e)
		{
			if (this.pathGroups == null || this.traceImage == null)
			{
				// A warning is shown and no shapes are made when nothing has been traced yet.
				MessageDisplay.Show2(StringTable.GetString2(64486), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
				return;
			}
			// Office collections are 1-based, so [1] is the first selected slide.
			Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
			List<Shape> createdShapes = new List<Shape>();
			for (int i = 0; i < this.pathGroups.Count; i++)
			{
				// region and outerBounds are reset for each group and replaced once the group's
				// first contour is built.
				Region region = new Region();
				RectangleF outerBounds = RectangleF.Empty;
				ArrayList contours = (ArrayList)this.pathGroups[i];
				Dictionary<Shape, bool> contourShapes = new Dictionary<Shape, bool>();
				for (int j = 0; j < contours.Count; j++)
				{
					// Each contour is built twice from the same scaled points: as a GraphicsPath
					// for the overlap test and as a freeform for the slide.
					GraphicsPath graphicsPath = new GraphicsPath();
					FreeformBuilder freeformBuilder = null;
					BitmapTracer.PathSegment[] segments = (BitmapTracer.PathSegment[])contours[j];
					float scaleFactor = (float)this.scale;
					for (int k = 0; k < segments.Length; k++)
					{
						// The freeform starts at the first segment's first point. Each later call
						// then adds only the points that follow, so the start point is never
						// repeated.
						if (freeformBuilder == null)
						{
							freeformBuilder = slide.Shapes.BuildFreeform(MsoEditingType.msoEditingAuto, (float)segments[k].StartPoint.X * scaleFactor, (float)segments[k].StartPoint.Y * scaleFactor);
						}
						if (segments[k].Kind == BitmapTracer.PathNodeKind.BEZIER)
						{
							graphicsPath.AddBezier((float)segments[k].StartPoint.X * scaleFactor, (float)segments[k].StartPoint.Y * scaleFactor, (float)segments[k].ControlPoint1.X * scaleFactor, (float)segments[k].ControlPoint1.Y * scaleFactor, (float)segments[k].ControlPoint2.X * scaleFactor, (float)segments[k].ControlPoint2.Y * scaleFactor, (float)segments[k].EndPoint.X * scaleFactor, (float)segments[k].EndPoint.Y * scaleFactor);
							// A curve node takes two control points and the end point, matching
							// the last six values of the Bezier added to the path above.
							freeformBuilder.AddNodes(MsoSegmentType.msoSegmentCurve, MsoEditingType.msoEditingCorner, (float)segments[k].ControlPoint1.X * scaleFactor, (float)segments[k].ControlPoint1.Y * scaleFactor, (float)segments[k].ControlPoint2.X * scaleFactor, (float)segments[k].ControlPoint2.Y * scaleFactor, (float)segments[k].EndPoint.X * scaleFactor, (float)segments[k].EndPoint.Y * scaleFactor);
						}
						else
						{
							graphicsPath.AddLine((float)segments[k].StartPoint.X * scaleFactor, (float)segments[k].StartPoint.Y * scaleFactor, (float)segments[k].EndPoint.X * scaleFactor, (float)segments[k].EndPoint.Y * scaleFactor);
							// A line node needs only its end point; the trailing zeros are unused
							// for line segments.
							freeformBuilder.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingAuto, (float)segments[k].EndPoint.X * scaleFactor, (float)segments[k].EndPoint.Y * scaleFactor, 0f, 0f, 0f, 0f);
						}
					}
					bool isHole = false;
					if (j == 0)
					{
						// The first contour's region is the reference that every later contour in
						// the group is tested against.
						region = new Region(graphicsPath);
						outerBounds = graphicsPath.GetBounds();
					}
					else
					{
						// A later contour is a hole only if it overlaps the group's first contour.
						// The intersection is rasterised into a bitmap sized from the first
						// contour's bounds plus one pixel, and any pixel with non-zero alpha marks
						// an overlap.
						Region overlap = region.Clone();
						overlap.Intersect(graphicsPath);
						overlap.Translate(-outerBounds.X, -outerBounds.Y);
						// Each size is truncated after adding 1. For example, bounds of 20.4×10.7
						// give a 21×11 bitmap, and the translated region starts at (0,0) inside
						// it.
						Bitmap image = new Bitmap((int)(outerBounds.Width + 1f), (int)(outerBounds.Height + 1f));
						Graphics.FromImage(image).FillRegion(new SolidBrush(Color.Black), overlap);
						for (int l = 0; l < image.Width; l++)
						{
							for (int m = 0; m < image.Height; m++)
							{
								if (image.GetPixel(l, m).A != 0)
								{
									isHole = true;
									// This break leaves only the inner loop. The outer loop keeps
									// scanning, but the flag stays true once set.
									break;
								}
							}
						}
					}
					// The key is the new freeform and the value marks it as a hole to subtract.
					// Dictionary keeps insertion order here, so ElementAt(0) below is the outer
					// contour.
					contourShapes.Add(freeformBuilder.ConvertToShape(), isHole);
				}
				// A group with several contours may be merged, a single contour is only coloured,
				// and a group with no contours creates nothing.
				if (contourShapes.Count > 1)
				{
					if (!this.outlineOnlyCheckBox.Checked)
					{
						List<Shape> separateShapes = new List<Shape>();
						Shape shape = contourShapes.ElementAt(0).Key;
						// The outer shape replaces the current selection, and each hole is added
						// to it. The selected shapes then become the operands of the subtract
						// merge.
						shape.Select(MsoTriState.msoTrue);
						// Counts the outer shape plus each hole added to the selection.
						int selectedCount = 1;
						for (int contourIndex = 1; contourIndex < contourShapes.Count; contourIndex++)
						{
							shape = contourShapes.ElementAt(contourIndex).Key;
							if (contourShapes.ElementAt(contourIndex).Value)
							{
								shape.Select(MsoTriState.msoFalse);
								selectedCount++;
							}
							else
							{
								// Contours that do not overlap the outer one stay as separate
								// shapes and are coloured the same way.
								separateShapes.Add(shape);
							}
						}
						// Subtract runs only when at least one hole was selected besides the outer
						// shape. With none, the selection is still the single outer shape.
						if (selectedCount > 1)
						{
							ShapeArranger.GetInstance().RunCommand(ShapeArranger.MergeMode.ShapesSubtract);
						}
						// After the merge, the result is whatever is selected, so it is read back
						// from the selection rather than from the dictionary.
						Shape mergedShape = PowerPointHelpers.GetSelectedShapeRange()[1];
						mergedShape.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(this.fillColorPicker.Value);
						mergedShape.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(this.outlineColorPicker.Value);
						createdShapes.Add(mergedShape);
						foreach (Shape separateShape in separateShapes)
						{
							separateShape.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(this.fillColorPicker.Value);
							separateShape.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(this.outlineColorPicker.Value);
							createdShapes.Add(separateShape);
						}
					}
					else
					{
						// Outline-only mode keeps every contour, holes included, as its own shape
						// with the fill hidden and the line shown.
						foreach (KeyValuePair<Shape, bool> entry in contourShapes)
						{
							entry.Key.Fill.Visible = MsoTriState.msoFalse;
							entry.Key.Line.Visible = MsoTriState.msoTrue;
							entry.Key.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(this.outlineColorPicker.Value);
						}
						foreach (KeyValuePair<Shape, bool> entry in contourShapes)
						{
							Shape item = entry.Key;
							createdShapes.Add(item);
						}
					}
				}
				else if (contourShapes.Count == 1)
				{
					// For a lone contour, only fill visibility and line colour are set; line
					// visibility stays as created.
					if (this.outlineOnlyCheckBox.Checked)
					{
						KeyValuePair<Shape, bool> entry = contourShapes.ElementAt(0);
						entry.Key.Fill.Visible = MsoTriState.msoFalse;
						entry = contourShapes.ElementAt(0);
						entry.Key.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(this.outlineColorPicker.Value);
					}
					else
					{
						KeyValuePair<Shape, bool> entry = contourShapes.ElementAt(0);
						entry.Key.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(this.fillColorPicker.Value);
						entry = contourShapes.ElementAt(0);
						entry.Key.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(this.outlineColorPicker.Value);
					}
					createdShapes.Add(contourShapes.ElementAt(0).Key);
				}
			}
		}

		/// <summary>
		/// Repaints the form once it has loaded.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void TraceForm_Load(object sender, EventArgs e)
		{
			base.Refresh();
		}

		/// <summary>
		/// Shows the new percentage in the label and redraws from the existing traceImage without
		/// retracing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ZoomSlider_ValueChanged(object sender, EventArgs e)
		{
			this.zoomLabel.Text = string.Format(StringTable.GetString2(401574), this.zoomSlider.Value);
			this.DrawPreview();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MoveButton_Click(object sender, EventArgs e)
		{
			// Each click shifts the stored centre by moveStep, 0.5 by default.
			this.centerPoint.X += this.moveStep;
			this.DrawPreview();
		}

		/// <summary>
		/// Stores the mode, updates the label and enabled inputs to match, then retraces. It also
		/// fires once from the constructor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.traceMode = this.modeComboBox.SelectedIndex;
			// Both inputs start disabled, and each mode re-enables only the ones it reads.
			this.thresholdBox.Enabled = false;
			this.targetColorPicker.Enabled = false;
			// Indices 0 to 2 follow the order in which the constructor added the items.
			if (this.modeComboBox.SelectedIndex == 0)
			{
				this.thresholdLabel.Text = StringTable.GetString2(401590);
			}
			else if (this.modeComboBox.SelectedIndex == 1)
			{
				this.thresholdLabel.Text = StringTable.GetString2(401602);
				this.thresholdBox.Enabled = true;
			}
			else if (this.modeComboBox.SelectedIndex == 2)
			{
				this.thresholdLabel.Text = StringTable.GetString2(401616);
				this.thresholdBox.Enabled = true;
				this.targetColorPicker.Enabled = true;
			}
			this.Trace();
		}

		/// <summary>
		/// A threshold edit needs a new matrix, so it runs the full Trace.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ThresholdBox_ValueChanged(object sender, EventArgs e)
		{
			this.Trace();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void TargetColorPicker_ColorChanged(Color color)
		{
			this.Trace();
		}

		/// <summary>
		/// The fill, outline and nodes toggles share this handler, and the matrix stays as it is.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DisplayOption_CheckStateChanged(object sender, EventArgs e)
		{
			this.RenderTrace();
		}

		/// <summary>
		/// The outline, node and fill colour pickers share this handler, and only rendering is
		/// repeated.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DisplayColor_ColorChanged(Color color)
		{
			this.RenderTrace();
		}

		/// <summary>
		/// Disposes the component container first, then lets the base form release its own
		/// resources.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates every control, sets its layout, ranges and defaults, and wires the handlers that
		/// drive tracing and redrawing. The preview box is docked inside a 441×284 panel with
		/// padding 2, which gives the 437×280 size the constructor reads for centerPoint.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(TraceForm));
			this.previewPanel = new DesignPanel();
			this.previewBox = new PictureBox();
			this.createButton = new RoundedButton();
			this.zoomSlider = new TrackSlider();
			this.zoomLabel = new Label();
			this.moveButton = new RoundedButton();
			this.optionsPanel = new DesignPanel();
			this.thresholdBox = new NumericUpDown2();
			this.outlineColorPicker = new ColorPicker();
			this.nodeColorPicker = new ColorPicker();
			this.fillColorPicker = new ColorPicker();
			this.targetColorPicker = new ColorPicker();
			this.modeComboBox = new FlatComboBox();
			this.optionCheckBox = new AnimCheckBox();
			this.outlineOnlyCheckBox = new AnimCheckBox();
			this.fillCheckBox = new AnimCheckBox();
			this.outlineCheckBox = new AnimCheckBox();
			this.nodesCheckBox = new AnimCheckBox();
			this.displayLabel = new Label();
			this.thresholdLabel = new Label();
			this.modeLabel = new Label();
			this.infoBox = new NumericUpDown2();
			this.openFileDialog = new OpenFileDialog();
			this.previewPanel.SuspendLayout();
			((ISupportInitialize)this.previewBox).BeginInit();
			this.optionsPanel.SuspendLayout();
			base.SuspendLayout();
			this.previewPanel.AutoScroll = true;
			this.previewPanel.BackColor = Color.White;
			this.previewPanel.BackgroundImageLayout = ImageLayout.Stretch;
			this.previewPanel.BorderColor = Color.FromArgb(216, 216, 216);
			this.previewPanel.ShowBorder = true;
			this.previewPanel.BorderWidth = 2;
			this.previewPanel.Controls.Add(this.previewBox);
			this.previewPanel.Location = new Point(4, 47);
			this.previewPanel.Name = StringTable.GetString2(146706);
			this.previewPanel.Padding = new Padding(2);
			this.previewPanel.Size = new Size(441, 284);
			this.previewPanel.TabIndex = 33;
			this.previewBox.BackColor = Color.White;
			this.previewBox.Dock = DockStyle.Fill;
			this.previewBox.Location = new Point(2, 2);
			this.previewBox.Name = StringTable.GetString2(231944);
			this.previewBox.Size = new Size(437, 280);
			this.previewBox.TabIndex = 0;
			this.previewBox.TabStop = false;
			this.previewBox.MouseDown += new MouseEventHandler(this.PreviewBox_MouseDown);
			this.previewBox.MouseMove += new MouseEventHandler(this.PreviewBox_MouseMove);
			this.previewBox.MouseUp += new MouseEventHandler(this.PreviewBox_MouseUp);
			this.createButton.FillColor = Color.FromArgb(255, 58, 24);
			this.createButton.ForeColor = Color.White;
			this.createButton.Location = new Point(451, 330);
			this.createButton.Name = StringTable.GetString2(142986);
			this.createButton.Size = new Size(160, 30);
			this.createButton.TabIndex = 38;
			this.createButton.Text = StringTable.GetString2(401630);
			this.createButton.TextColor = Color.White;
			this.createButton.Click += new EventHandler(this.CreateButton_Click);
			this.zoomSlider.BackColor = Color.Transparent;
			this.zoomSlider.BarCenterColor = Color.FromArgb(209, 209, 209);
			this.zoomSlider.BarSurroundColor = Color.FromArgb(209, 209, 209);
			this.zoomSlider.ThumbBackColor = Color.White;
			this.zoomSlider.CapPosition = null;
			this.zoomSlider.CapSize = new Size(8, 8);
			this.zoomSlider.Style = TrackSlider.SliderStyle.Flat;
			this.zoomSlider.GradientCenterColor = Color.Red;
			this.zoomSlider.GradientSurroundColor = Color.FromArgb(255, 58, 24);
			this.zoomSlider.LargeChange = 5u;
			this.zoomSlider.Location = new Point(348, 338);
			this.zoomSlider.Minimum = 1;
			this.zoomSlider.Name = StringTable.GetString2(236896);
			this.zoomSlider.Size = new Size(95, 19);
			this.zoomSlider.SmallChange = 1u;
			this.zoomSlider.TabIndex = 40;
			this.zoomSlider.ThumbEdgeColor = Color.Yellow;
			this.zoomSlider.ThumbOutlineColor = Color.Yellow;
			this.zoomSlider.ThumbHoverFillColor = Color.FromArgb(255, 128, 0);
			this.zoomSlider.TriSep = new Size(6, 6);
			this.zoomSlider.ThumbLength = 8;
			this.zoomSlider.TrackLineThickness = 6;
			this.zoomSlider.Value = 100;
			this.zoomSlider.ValueChanged += this.ZoomSlider_ValueChanged;
			this.zoomLabel.AutoSize = true;
			this.zoomLabel.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.zoomLabel.ForeColor = Color.FromArgb(64, 64, 0);
			this.zoomLabel.Location = new Point(309, 342);
			this.zoomLabel.Name = StringTable.GetString2(236926);
			this.zoomLabel.Size = new Size(41, 12);
			this.zoomLabel.TabIndex = 39;
			this.zoomLabel.Text = StringTable.GetString2(401646);
			this.moveButton.BackColor = Color.FromArgb(255, 58, 24);
			this.moveButton.BackgroundImage = (Image)componentResourceManager.GetObject(StringTable.GetString2(401662));
			this.moveButton.BackgroundImageLayout = ImageLayout.Stretch;
			this.moveButton.FillColor = Color.FromArgb(255, 58, 24);
			this.moveButton.ForeColor = Color.White;
			this.moveButton.Location = new Point(6, 335);
			this.moveButton.Margin = new Padding(0);
			this.moveButton.Name = StringTable.GetString2(236960);
			this.moveButton.Size = new Size(19, 21);
			this.moveButton.TabIndex = 38;
			this.moveButton.Text = StringTable.GetString2(72612);
			this.moveButton.TextColor = Color.White;
			this.moveButton.Click += new EventHandler(this.MoveButton_Click);
			this.optionsPanel.BackColor = Color.White;
			this.optionsPanel.BackgroundImageLayout = ImageLayout.Stretch;
			this.optionsPanel.BorderColor = Color.FromArgb(216, 216, 216);
			this.optionsPanel.ShowBorder = true;
			this.optionsPanel.BorderWidth = 2;
			this.optionsPanel.Controls.Add(this.thresholdBox);
			this.optionsPanel.Controls.Add(this.outlineColorPicker);
			this.optionsPanel.Controls.Add(this.nodeColorPicker);
			this.optionsPanel.Controls.Add(this.fillColorPicker);
			this.optionsPanel.Controls.Add(this.targetColorPicker);
			this.optionsPanel.Controls.Add(this.modeComboBox);
			this.optionsPanel.Controls.Add(this.optionCheckBox);
			this.optionsPanel.Controls.Add(this.outlineOnlyCheckBox);
			this.optionsPanel.Controls.Add(this.fillCheckBox);
			this.optionsPanel.Controls.Add(this.outlineCheckBox);
			this.optionsPanel.Controls.Add(this.nodesCheckBox);
			this.optionsPanel.Controls.Add(this.displayLabel);
			this.optionsPanel.Controls.Add(this.thresholdLabel);
			this.optionsPanel.Controls.Add(this.modeLabel);
			this.optionsPanel.Location = new Point(449, 48);
			this.optionsPanel.Name = StringTable.GetString2(144194);
			this.optionsPanel.Size = new Size(160, 280);
			this.optionsPanel.TabIndex = 77;
			this.thresholdBox.BoundControl = null;
			this.thresholdBox.LayoutType = NumericUpDown2.LayoutKind.Default;
			this.thresholdBox.DecimalPlaces = 2;
			this.thresholdBox.ShowUnit = true;
			this.thresholdBox.SetHideSelection(true);
			this.thresholdBox.StepSize = 1f;
			this.thresholdBox.ValueType = NumericTextBox.InputType.Integer;
			this.thresholdBox.Location = new Point(66, 24);
			this.thresholdBox.Margin = new Padding(1);
			this.thresholdBox.MaximumValue = 255.0;
			this.thresholdBox.SetMaxLength(32767);
			this.thresholdBox.MinimumValue = 0.0;
			this.thresholdBox.MinimumSize = new Size(0, 18);
			this.thresholdBox.MixedState = false;
			this.thresholdBox.SetMultiline(true);
			this.thresholdBox.Name = StringTable.GetString2(401718);
			this.thresholdBox.Size = new Size(88, 21);
			this.thresholdBox.UnitSuffix = "";
			this.thresholdBox.TabIndex = 85;
			this.thresholdBox.Text = StringTable.GetString2(57768);
			this.thresholdBox.SetTextAlign(HorizontalAlignment.Left);
			this.thresholdBox.AddValueChangedHandler(new EventHandler(this.ThresholdBox_ValueChanged));
			this.outlineColorPicker.BackColor = Color.Transparent;
			this.outlineColorPicker.BorderColor = Color.FromArgb(216, 216, 216);
			this.outlineColorPicker.DropDownWidth = true;
			this.outlineColorPicker.FocusOutlineColor = Color.FromArgb(224, 224, 224);
			this.outlineColorPicker.Font = new Font(StringTable.GetString2(56636), 10.5f);
			this.outlineColorPicker.Location = new Point(66, 141);
			this.outlineColorPicker.Margin = new Padding(0);
			this.outlineColorPicker.Name = StringTable.GetString2(237074);
			this.outlineColorPicker.NeedThinkColorPicker = true;
			this.outlineColorPicker.Size = new Size(88, 20);
			this.outlineColorPicker.TabIndex = 84;
			this.outlineColorPicker.Value = Color.Red;
			this.outlineColorPicker.AddColorChangedHandler(new ColorPicker.ColorChangedHandler(this.DisplayColor_ColorChanged));
			this.nodeColorPicker.BackColor = Color.Transparent;
			this.nodeColorPicker.BorderColor = Color.FromArgb(216, 216, 216);
			this.nodeColorPicker.DropDownWidth = true;
			this.nodeColorPicker.FocusOutlineColor = Color.FromArgb(224, 224, 224);
			this.nodeColorPicker.Font = new Font(StringTable.GetString2(56636), 10.5f);
			this.nodeColorPicker.Location = new Point(66, 116);
			this.nodeColorPicker.Margin = new Padding(0);
			this.nodeColorPicker.Name = StringTable.GetString2(237100);
			this.nodeColorPicker.NeedThinkColorPicker = true;
			this.nodeColorPicker.Size = new Size(88, 20);
			this.nodeColorPicker.TabIndex = 84;
			this.nodeColorPicker.Value = Color.Black;
			this.nodeColorPicker.AddColorChangedHandler(new ColorPicker.ColorChangedHandler(this.DisplayColor_ColorChanged));
			this.fillColorPicker.BackColor = Color.Transparent;
			this.fillColorPicker.BorderColor = Color.FromArgb(216, 216, 216);
			this.fillColorPicker.DropDownWidth = true;
			this.fillColorPicker.FocusOutlineColor = Color.FromArgb(224, 224, 224);
			this.fillColorPicker.Font = new Font(StringTable.GetString2(56636), 10.5f);
			this.fillColorPicker.Location = new Point(66, 91);
			this.fillColorPicker.Margin = new Padding(0);
			this.fillColorPicker.Name = StringTable.GetString2(237142);
			this.fillColorPicker.NeedThinkColorPicker = true;
			this.fillColorPicker.Size = new Size(88, 20);
			this.fillColorPicker.TabIndex = 84;
			this.fillColorPicker.Value = Color.Red;
			this.fillColorPicker.AddColorChangedHandler(new ColorPicker.ColorChangedHandler(this.DisplayColor_ColorChanged));
			this.targetColorPicker.BackColor = Color.Transparent;
			this.targetColorPicker.BorderColor = Color.FromArgb(216, 216, 216);
			this.targetColorPicker.DropDownWidth = true;
			this.targetColorPicker.FocusOutlineColor = Color.FromArgb(224, 224, 224);
			this.targetColorPicker.Font = new Font(StringTable.GetString2(56636), 10.5f);
			this.targetColorPicker.Location = new Point(66, 46);
			this.targetColorPicker.Margin = new Padding(0);
			this.targetColorPicker.Name = StringTable.GetString2(237360);
			this.targetColorPicker.NeedThinkColorPicker = true;
			this.targetColorPicker.Size = new Size(88, 20);
			this.targetColorPicker.TabIndex = 84;
			this.targetColorPicker.Value = Color.Red;
			this.targetColorPicker.AddColorChangedHandler(new ColorPicker.ColorChangedHandler(this.TargetColorPicker_ColorChanged));
			this.modeComboBox.BackColor = Color.White;
			this.modeComboBox.HoverBorderColor = Color.Red;
			this.modeComboBox.BorderColor = Color.LightGray;
			this.modeComboBox.DrawMode = DrawMode.OwnerDrawVariable;
			this.modeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.modeComboBox.FlatStyle = FlatStyle.Flat;
			this.modeComboBox.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.modeComboBox.ForeColor = Color.Black;
			this.modeComboBox.FormattingEnabled = true;
			this.modeComboBox.SetArrowColor(Color.Black);
			this.modeComboBox.SetItemHeight(15);
			this.modeComboBox.Location = new Point(66, 3);
			this.modeComboBox.MaxDropDownItems = 12;
			this.modeComboBox.Name = StringTable.GetString2(237008);
			this.modeComboBox.Size = new Size(88, 21);
			this.modeComboBox.TabIndex = 81;
			this.modeComboBox.SelectedIndexChanged += new EventHandler(this.ModeComboBox_SelectedIndexChanged);
			this.optionCheckBox.AutoSize = true;
			this.optionCheckBox.BackColor = Color.Transparent;
			this.optionCheckBox.Checked = true;
			this.optionCheckBox.CheckState = CheckState.Checked;
			this.optionCheckBox.Font = new Font(StringTable.GetString2(56636), 9f);
			this.optionCheckBox.Location = new Point(18, 205);
			this.optionCheckBox.Name = StringTable.GetString2(398644);
			this.optionCheckBox.Size = new Size(87, 21);
			this.optionCheckBox.TabIndex = 77;
			this.optionCheckBox.Text = StringTable.GetString2(401738);
			this.optionCheckBox.UseVisualStyleBackColor = true;
			this.outlineOnlyCheckBox.AutoSize = true;
			this.outlineOnlyCheckBox.BackColor = Color.Transparent;
			this.outlineOnlyCheckBox.Checked = true;
			this.outlineOnlyCheckBox.CheckState = CheckState.Checked;
			this.outlineOnlyCheckBox.Font = new Font(StringTable.GetString2(56636), 9f);
			this.outlineOnlyCheckBox.Location = new Point(18, 182);
			this.outlineOnlyCheckBox.Name = StringTable.GetString2(237488);
			this.outlineOnlyCheckBox.Size = new Size(99, 21);
			this.outlineOnlyCheckBox.TabIndex = 77;
			this.outlineOnlyCheckBox.Text = StringTable.GetString2(237520);
			this.outlineOnlyCheckBox.UseVisualStyleBackColor = true;
			this.fillCheckBox.AutoSize = true;
			this.fillCheckBox.BackColor = Color.Transparent;
			this.fillCheckBox.Checked = true;
			this.fillCheckBox.CheckState = CheckState.Checked;
			this.fillCheckBox.Font = new Font(StringTable.GetString2(56636), 9f);
			this.fillCheckBox.Location = new Point(18, 89);
			this.fillCheckBox.Name = StringTable.GetString2(237242);
			this.fillCheckBox.Size = new Size(51, 21);
			this.fillCheckBox.TabIndex = 77;
			this.fillCheckBox.Text = StringTable.GetString2(231922);
			this.fillCheckBox.UseVisualStyleBackColor = true;
			this.fillCheckBox.CheckStateChanged += new EventHandler(this.DisplayOption_CheckStateChanged);
			this.outlineCheckBox.AutoSize = true;
			this.outlineCheckBox.BackColor = Color.Transparent;
			this.outlineCheckBox.Checked = true;
			this.outlineCheckBox.CheckState = CheckState.Checked;
			this.outlineCheckBox.Font = new Font(StringTable.GetString2(56636), 9f);
			this.outlineCheckBox.Location = new Point(18, 142);
			this.outlineCheckBox.Name = StringTable.GetString2(237206);
			this.outlineCheckBox.Size = new Size(51, 21);
			this.outlineCheckBox.TabIndex = 77;
			this.outlineCheckBox.Text = StringTable.GetString2(237234);
			this.outlineCheckBox.UseVisualStyleBackColor = true;
			this.outlineCheckBox.CheckStateChanged += new EventHandler(this.DisplayOption_CheckStateChanged);
			this.nodesCheckBox.AutoSize = true;
			this.nodesCheckBox.BackColor = Color.Transparent;
			this.nodesCheckBox.Checked = true;
			this.nodesCheckBox.CheckState = CheckState.Checked;
			this.nodesCheckBox.Font = new Font(StringTable.GetString2(56636), 9f);
			this.nodesCheckBox.Location = new Point(18, 115);
			this.nodesCheckBox.Name = StringTable.GetString2(237270);
			this.nodesCheckBox.Size = new Size(51, 21);
			this.nodesCheckBox.TabIndex = 77;
			this.nodesCheckBox.Text = StringTable.GetString2(237300);
			this.nodesCheckBox.UseVisualStyleBackColor = true;
			this.nodesCheckBox.CheckStateChanged += new EventHandler(this.DisplayOption_CheckStateChanged);
			this.displayLabel.AutoSize = true;
			this.displayLabel.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.displayLabel.ForeColor = Color.Black;
			this.displayLabel.Location = new Point(3, 69);
			this.displayLabel.Name = StringTable.GetString2(146602);
			this.displayLabel.Size = new Size(44, 17);
			this.displayLabel.TabIndex = 39;
			this.displayLabel.Text = StringTable.GetString2(401752);
			this.thresholdLabel.AutoSize = true;
			this.thresholdLabel.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.thresholdLabel.ForeColor = Color.Black;
			this.thresholdLabel.Location = new Point(3, 26);
			this.thresholdLabel.Name = StringTable.GetString2(215720);
			this.thresholdLabel.Size = new Size(56, 17);
			this.thresholdLabel.TabIndex = 39;
			this.thresholdLabel.Text = StringTable.GetString2(401762);
			this.modeLabel.AutoSize = true;
			this.modeLabel.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.modeLabel.ForeColor = Color.Black;
			this.modeLabel.Location = new Point(3, 4);
			this.modeLabel.Name = StringTable.GetString2(237038);
			this.modeLabel.Size = new Size(68, 17);
			this.modeLabel.TabIndex = 39;
			this.modeLabel.Text = StringTable.GetString2(401774);
			this.infoBox.BoundControl = null;
			this.infoBox.LayoutType = NumericUpDown2.LayoutKind.Default;
			this.infoBox.DecimalPlaces = 2;
			this.infoBox.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.infoBox.ShowUnit = false;
			this.infoBox.SetHideSelection(true);
			this.infoBox.StepSize = 0.01f;
			this.infoBox.ValueType = NumericTextBox.InputType.Decimal;
			this.infoBox.Location = new Point(27, 336);
			this.infoBox.Margin = new Padding(0);
			this.infoBox.MaximumValue = 999999.0;
			this.infoBox.SetMaxLength(32767);
			this.infoBox.MinimumValue = 0.0;
			this.infoBox.MinimumSize = new Size(2, 18);
			this.infoBox.MixedState = false;
			this.infoBox.SetMultiline(true);
			this.infoBox.Name = StringTable.GetString2(230864);
			this.infoBox.Size = new Size(280, 23);
			this.infoBox.UnitSuffix = "";
			this.infoBox.TabIndex = 76;
			this.infoBox.Text = StringTable.GetString2(142330);
			this.infoBox.SetTextAlign(HorizontalAlignment.Left);
			this.openFileDialog.FileName = StringTable.GetString2(237536);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(616, 365);
			base.Controls.Add(this.optionsPanel);
			base.Controls.Add(this.createButton);
			base.Controls.Add(this.previewPanel);
			base.Controls.Add(this.infoBox);
			base.Controls.Add(this.moveButton);
			base.Controls.Add(this.zoomSlider);
			base.Controls.Add(this.zoomLabel);
			this.Location = new Point(0, 0);
			base.Name = StringTable.GetString2(401788);
			base.Padding = new Padding(0);
			this.Text = StringTable.GetString2(401826);
			base.TopMost = true;
			base.Load += this.TraceForm_Load;
			base.Controls.SetChildIndex(this.zoomLabel, 0);
			base.Controls.SetChildIndex(this.zoomSlider, 0);
			base.Controls.SetChildIndex(this.moveButton, 0);
			base.Controls.SetChildIndex(this.infoBox, 0);
			base.Controls.SetChildIndex(this.previewPanel, 0);
			base.Controls.SetChildIndex(this.createButton, 0);
			base.Controls.SetChildIndex(this.optionsPanel, 0);
			this.previewPanel.ResumeLayout(false);
			((ISupportInitialize)this.previewBox).EndInit();
			this.optionsPanel.ResumeLayout(false);
			this.optionsPanel.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
