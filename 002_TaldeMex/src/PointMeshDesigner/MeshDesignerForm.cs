/*
 * Collects clicked points on a canvas picture box, triangulates them with
 * PointGeometry.TriangulatePoints and draws a blue wireframe with red point dots as a preview. The
 * Create button rebuilds the stored triangles as freeform shapes on the first selected slide,
 * coloured from the fill and line panels, and can add a marker shape at each point. The Split
 * button builds a larger point set from the clicked points, their bounding-box corners and evenly
 * spaced side points, then scales and moves it onto the selected shape. It then intersects one
 * copy of that shape with each resulting triangle. The points and triangles fields are shared
 * state: triangles is set only by RedrawMesh, so Create works only after a redraw with three or
 * more points since the last Clear.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using AnimationModels;
using App.Animation.Shared;
using App.Common;
using App.Controls;
using App.Controls2;
using App.Layout;
using ColorPickerHost;
using Controls;
using Controls2;
using Conversion;
using Dialogs3;
using App.Images;
using Labels;
using Layout;
using ShapeNameTranslation;
using PowerPointClipboard;
using PowerPointTools2;
using SyvoMex;
using SyvoMex.QuickControl;
using Resources3;
using ShapeArrangement;
using Geometry.Delaunay;
using MsoAutoShapeType = Microsoft.Office.Core.MsoAutoShapeType;
using MsoTriState = Microsoft.Office.Core.MsoTriState;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
using Slide = Microsoft.Office.Interop.PowerPoint.Slide;
using TriangleIndices = Geometry.Delaunay.PointGeometry.TriangleIndices;
using Vertex = Geometry.Delaunay.PointGeometry.Vertex;

namespace PointMeshDesigner
{
	internal class MeshDesignerForm : TitleBarForm
	{
		/// <summary>
		/// Clicked positions in canvas pixel coordinates, used unchanged as slide coordinates by
		/// Create and as the source set for Split. Mouse clicks never add a point that IsSamePoint
		/// matches to one already stored.
		/// </summary>
		private List<Vertex> points;

		/// <summary>
		/// Vertex-index triples into points, as returned by the last triangulation. This is null at
		/// start and after Clear, and is not reassigned while fewer than three points exist.
		/// </summary>
		private List<TriangleIndices> triangles;

		private IContainer components;

		private DesignPanel canvasPanel;

		private PictureBox canvasPictureBox;

		private RoundedButton createButton;

		private RoundedButton clearButton;

		private Label statusLabel;

		private Label coordinateLabel;

		private AnimCheckBox markPointsCheckBox;

		private FlatComboBox markerShapeComboBox;

		private AnimCheckBox markerFillCheckBox;

		private AnimCheckBox markerLineCheckBox;

		private NumericUpDown2 markerSizeTextBox;

		private ColorPicker markerFillColorPicker;

		private ColorPicker markerLineColorPicker;

		private AnimRadioButton noFillRadioButton;

		private AnimRadioButton solidFillRadioButton;

		private AnimRadioButton randomFillRadioButton;

		private ColorPicker fillColorPicker;

		private DesignPanel fillPanel;

		private DesignPanel optionsPanel;

		private DesignPanel linePanel;

		private AnimRadioButton solidLineRadioButton;

		private AnimRadioButton randomLineRadioButton;

		private ColorPicker lineColorPicker;

		private AnimRadioButton noLineRadioButton;

		private DefaultLabel fillTitleLabel;

		private PictureBox fillDividerPictureBox;

		private DefaultLabel lineTitleLabel;

		private PictureBox lineDividerPictureBox;

		private AnimCheckBox separateEdgesCheckBox;

		private RoundedButton splitShapeButton;

		private AnimCheckBox splitOptionCheckBox;

		private DefaultLabel markerSizeLabel;

		private NumericUpDown2 divisionsTextBox;

		/// <summary>
		/// points must exist before any canvas event can fire. The combo gets one entry per
		/// MsoAutoShapeType value, displayed through the translator. Index 0 is selected so
		/// createButton_Click always finds a SelectedItem to cast.
		/// </summary>
		public MeshDesignerForm()
		{
			points = new List<Vertex>();
			InitializeComponent();

			foreach (MsoAutoShapeType value in Enum.GetValues(typeof(MsoAutoShapeType)))
			{
				markerShapeComboBox.Items.Add(new ValueItem(value, Translator.GetInstance().LookupTranslation(StringTable.GetString2(397918), value.ToString(), true), null));
			}
			markerShapeComboBox.DisplayMember = (StringTable.GetString2(141900));
			markerShapeComboBox.ValueMember = (StringTable.GetString2(141918));
			markerShapeComboBox.SelectedIndex = 0;
		}

		/// <summary>
		/// Rebuilds the whole preview on each call: a new white bitmap the size of the picture box,
		/// a fresh triangulation of every point, then the status text assembled by appending pieces
		/// to its base string.
		/// </summary>
		private void RedrawMesh()
		{
			Image image = new Bitmap(canvasPictureBox.Width, canvasPictureBox.Height);
			Graphics graphics = Graphics.FromImage(image);
			graphics.Clear(Color.White);
			graphics.CompositingMode = CompositingMode.SourceOver;
			graphics.SmoothingMode = SmoothingMode.HighQuality;
			Pen pen = new Pen(Color.Blue, 1f);
			statusLabel.Text = (StringTable.GetString2(397954));
			// Triangulation needs at least three points; with fewer, only the dots are drawn and
			// triangles keeps its old value.
			if (points.Count > 2)
			{
				triangles = PointGeometry.TriangulatePoints(points);
				// Each triangle draws its three edges, so an edge shared by two triangles is drawn
				// twice over the same pixels.
				foreach (TriangleIndices triangle in triangles)
				{
					graphics.DrawLine(pen, (float)points[triangle.FirstIndex].X, (float)points[triangle.FirstIndex].Y, (float)points[triangle.SecondIndex].X, (float)points[triangle.SecondIndex].Y);
					graphics.DrawLine(pen, (float)points[triangle.SecondIndex].X, (float)points[triangle.SecondIndex].Y, (float)points[triangle.ThirdIndex].X, (float)points[triangle.ThirdIndex].Y);
					graphics.DrawLine(pen, (float)points[triangle.FirstIndex].X, (float)points[triangle.FirstIndex].Y, (float)points[triangle.ThirdIndex].X, (float)points[triangle.ThirdIndex].Y);
				}
				statusLabel.Text += string.Format(StringTable.GetString2(397968), triangles.Count);
			}
			else
			{
				statusLabel.Text += (StringTable.GetString2(397988));
			}
			for (int i = 0; i < points.Count; i++)
			{
				// Each dot is a 4×4 circle centred on its point, for example a point at (10, 20)
				// gets the box (8, 18, 4, 4).
				graphics.DrawEllipse(Pens.Red, (float)points[i].X - 2f, (float)points[i].Y - 2f, 4f, 4f);
			}
			statusLabel.Text = statusLabel.Text + string.Format(StringTable.GetString2(398004), points.Count.ToString());
			// The Graphics is released before the bitmap is handed to the picture box, which then
			// displays it.
			graphics.Dispose();
			canvasPictureBox.Image = image;
		}

		/// <summary>
		/// Adds the clicked point only when no stored point matches it, and redraws in both cases.
		/// </summary>
		private void canvasPictureBox_MouseDown(object sender, MouseEventArgs e)
		{
			MeshDesignerForm.PointMatcher matcher = new MeshDesignerForm.PointMatcher();
			matcher.pNew = new Vertex((double)e.X, (double)e.Y);
			bool isNewPoint = !points.Exists(new Predicate<Vertex>(matcher.IsSamePoint));
			if (isNewPoint)
			{
				points.Add(matcher.pNew);
			}
			RedrawMesh();
		}

		private void canvasPictureBox_MouseMove(object sender, MouseEventArgs e)
		{
			// Shows the live pointer position in canvas pixels.
			coordinateLabel.Text = StringTable.GetString2(398022) + e.X.ToString() + StringTable.GetString2(57982) + e.Y.ToString();
		}

		private void clearButton_Click(object sender, EventArgs e)
		{
			points.Clear();
			// Setting triangles to null makes createButton_Click show its warning until the canvas
			// is redrawn with three or more points.
			triangles = null;
			canvasPictureBox.Image = null;
			statusLabel.Text = (StringTable.GetString2(398036));
		}

		private void createButton_Click(object sender, EventArgs e)
		{
			// Without a triangulation there is nothing to build, so the else branch only warns.
			bool hasTriangles = triangles != null && triangles.Count > 0;
			if (hasTriangles)
			{
				_ = AnimationStore.CurrentAnimation.Application;
				bool noSlideSelected = PowerPointHelpers.GetSelectedSlides() == null;
				if (noSlideSelected)
				{
					MessageDisplay.Show2(StringTable.GetString2(398122), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
				}
				else
				{
					// Office collections are 1-based, so index 1 is the first selected slide.
					Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
					List<Color> fillColors = null;
					List<Color> lineColors = null;
					bool randomFill = randomFillRadioButton.Checked;
					if (randomFill)
					{
						// One random colour per triangle, looked up by the triangle's position in
						// the list.
						fillColors = ColorMatcher.RandomDistinctColors(triangles.Count);
					}
					bool randomLine = randomLineRadioButton.Checked;
					if (randomLine)
					{
						bool separateEdges = separateEdgesCheckBox.Checked;
						if (separateEdges)
						{
							// With separate edges each triangle needs three line colours, so three
							// times as many are generated.
							lineColors = ColorMatcher.RandomDistinctColors(triangles.Count * 3);
						}
						else
						{
							lineColors = ColorMatcher.RandomDistinctColors(triangles.Count);
						}
					}
					foreach (TriangleIndices triangle in triangles)
					{
						MeshDesignerForm.TrianglePoints trianglePoints = new MeshDesignerForm.TrianglePoints();
						trianglePoints.point1 = new PointF((float)points[triangle.FirstIndex].X, (float)points[triangle.FirstIndex].Y);
						trianglePoints.point2 = new PointF((float)points[triangle.SecondIndex].X, (float)points[triangle.SecondIndex].Y);
						trianglePoints.point3 = new PointF((float)points[triangle.ThirdIndex].X, (float)points[triangle.ThirdIndex].Y);
						// Unchecked builds one closed three-point freeform per triangle. Checked
						// builds three two-point edge shapes, which receive no fill settings.
						bool asSingleShape = !separateEdgesCheckBox.Checked;
						if (asSingleShape)
						{
							List<PointF> shapePoints = new List<PointF>
							{
								trianglePoints.point1,
								trianglePoints.point2,
								trianglePoints.point3
							};
							Shape shape = GeometryHelper.BuildFreeformShape(slide, shapePoints);
							bool noFill = noFillRadioButton.Checked;
							if (noFill)
							{
								shape.Fill.Visible = MsoTriState.msoFalse;
							}
							else
							{
								// fillColors is non-null whenever the random fill option is
								// checked, because it was filled above under the same test.
								bool useRandomFill = randomFillRadioButton.Checked && fillColors.Count > 0;
								if (useRandomFill)
								{
									shape.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(fillColors[triangles.IndexOf(triangle)]);
								}
								else
								{
									shape.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(fillColorPicker.Value);
								}
							}
							bool noLine = noLineRadioButton.Checked;
							if (noLine)
							{
								shape.Line.Visible = MsoTriState.msoFalse;
							}
							else
							{
								bool useRandomLine = randomLineRadioButton.Checked;
								if (useRandomLine)
								{
									// On this path separateEdgesCheckBox is unchecked, so
									// lineColors holds exactly one entry per triangle.
									shape.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(lineColors[triangles.IndexOf(triangle)]);
								}
								else
								{
									shape.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(lineColorPicker.Value);
								}
							}
						}
						else
						{
							List<PointF> firstEdgePoints = new List<PointF>
							{
								trianglePoints.point1,
								trianglePoints.point2
							};
							Shape firstEdge = GeometryHelper.BuildFreeformShape(slide, firstEdgePoints);
							List<PointF> secondEdgePoints = new List<PointF>
							{
								trianglePoints.point3,
								trianglePoints.point2
							};
							Shape secondEdge = GeometryHelper.BuildFreeformShape(slide, secondEdgePoints);
							List<PointF> thirdEdgePoints = new List<PointF>
							{
								trianglePoints.point1,
								trianglePoints.point3
							};
							Shape thirdEdge = GeometryHelper.BuildFreeformShape(slide, thirdEdgePoints);
							// Any exception while styling the three edges is swallowed, and the
							// loop goes on to the next triangle.
							try
							{
								bool noLine = noLineRadioButton.Checked;
								if (noLine)
								{
									firstEdge.Line.Visible = MsoTriState.msoFalse;
									secondEdge.Line.Visible = MsoTriState.msoFalse;
									thirdEdge.Line.Visible = MsoTriState.msoFalse;
								}
								else
								{
									bool useRandomLine = randomLineRadioButton.Checked;
									if (useRandomLine)
									{
										// Edge colours come from entries i, i+1 and i+2 of
										// lineColors, where i is the triangle's index. For
										// example, the triangle at index 2 takes entries 2, 3 and
										// 4.
										firstEdge.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(lineColors[triangles.IndexOf(triangle)]);
										secondEdge.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(lineColors[triangles.IndexOf(triangle) + 1]);
										thirdEdge.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(lineColors[triangles.IndexOf(triangle) + 2]);
									}
									else
									{
										firstEdge.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(lineColorPicker.Value);
										secondEdge.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(lineColorPicker.Value);
										thirdEdge.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(lineColorPicker.Value);
									}
								}
							}
							catch
							{
							}
						}
					}
					bool addMarkers = triangles.Count > 0 && points.Count > 0 && markPointsCheckBox.Checked;
					if (addMarkers)
					{
						// A marker with neither fill nor outline would be invisible, so no marker
						// shapes are added in that case.
						bool markerVisible = markerFillCheckBox.Checked || markerLineCheckBox.Checked;
						if (markerVisible)
						{
							ValueItem selectedItem = markerShapeComboBox.SelectedItem as ValueItem;
							MsoAutoShapeType markerType = (MsoAutoShapeType)selectedItem.ObjValue;
							// The size is parsed from the text box. Each marker is offset by half
							// its size so it is centred on its point. For example, size 6 at (100,
							// 50) gives left 97 and top 47.
							float markerSize = Convert.ToSingle(markerSizeTextBox.Text);
							foreach (Vertex vertex in points)
							{
								Shape marker = slide.Shapes.AddShape(markerType, (float)(vertex.X - (double)(markerSize / 2f)), (float)(vertex.Y - (double)(markerSize / 2f)), markerSize, markerSize);
								bool fillMarker = markerFillCheckBox.Checked;
								if (fillMarker)
								{
									marker.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(markerFillColorPicker.Value);
								}
								else
								{
									marker.Fill.Visible = MsoTriState.msoFalse;
								}
								bool outlineMarker = markerLineCheckBox.Checked;
								if (outlineMarker)
								{
									marker.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(markerLineColorPicker.Value);
								}
								else
								{
									marker.Line.Visible = MsoTriState.msoFalse;
								}
							}
						}
					}
				}
			}
			else
			{
				MessageDisplay.Show2(StringTable.GetString2(398082), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
			}
		}

		private void MeshDesignerForm_Load(object sender, EventArgs e)
		{
			Refresh();
		}

		/// <summary>
		/// Computes the axis-aligned box of the vertices and requires at least one vertex, because
		/// element 0 seeds the extremes. The else-if is sound because a value above maxX cannot
		/// also be below minX. For example, (1, 5), (4, 2) and (3, 9) give X 1, Y 2, width 3,
		/// height 7.
		/// </summary>
		private void GetBounds(List<Vertex> vertices, ref RectangleF bounds)
		{
			double minX = vertices[0].X;
			double minY = vertices[0].Y;
			double maxX = vertices[0].X;
			double maxY = vertices[0].Y;
			foreach (Vertex vertex in vertices)
			{
				bool aboveMaxX = vertex.X > maxX;
				if (aboveMaxX)
				{
					maxX = vertex.X;
				}
				else
				{
					bool belowMinX = vertex.X < minX;
					if (belowMinX)
					{
						minX = vertex.X;
					}
				}
				bool aboveMaxY = vertex.Y > maxY;
				if (aboveMaxY)
				{
					maxY = vertex.Y;
				}
				else
				{
					bool belowMinY = vertex.Y < minY;
					if (belowMinY)
					{
						minY = vertex.Y;
					}
				}
			}
			bounds.X = (float)minX;
			bounds.Y = (float)minY;
			bounds.Width = (float)(maxX - minX);
			bounds.Height = (float)(maxY - minY);
		}

		private void splitShapeButton_Click(object sender, EventArgs e)
		{
			// Split needs clicked points, a selected slide and a selected shape; otherwise it does
			// nothing.
			bool canSplit = points.Count > 0 && PowerPointHelpers.GetSelectedSlides() != null && PowerPointHelpers.GetSelectedShapeRange() != null;
			if (!canSplit)
			{
				return;
			}
			Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
			Shape shape = PowerPointHelpers.GetSelectedShapeRange()[1];
			// New Vertex objects are made so the corners added below and the scaling loops leave
			// the canvas points untouched.
			List<Vertex> meshPoints = points.ConvertAll(p => new Vertex(p.X, p.Y));
			RectangleF bounds = default(RectangleF);
			GetBounds(meshPoints, ref bounds);
			if (bounds.Width <= 0f || bounds.Height <= 0f)
			{
				return;
			}
			// The four bounding-box corners are added so the triangles cover the whole box and,
			// after scaling, the whole shape.
			meshPoints.Add(new Vertex((double)bounds.Left, (double)bounds.Top));
			meshPoints.Add(new Vertex((double)bounds.Right, (double)bounds.Top));
			meshPoints.Add(new Vertex((double)bounds.Right, (double)bounds.Bottom));
			meshPoints.Add(new Vertex((double)bounds.Left, (double)bounds.Bottom));
			// The text is parsed as a double and then rounded to an int, so a decimal entry still
			// yields a whole count.
			int divisions = Convert.ToInt32(Convert.ToDouble(divisionsTextBox.Text));
			bool hasDivisions = divisions > 0;
			if (hasDivisions)
			{
				PointF topLeft = new PointF(bounds.Left, bounds.Top);
				PointF bottomLeft = new PointF(bounds.Left, bounds.Bottom);
				PointF topRight = new PointF(bounds.Right, bounds.Top);
				PointF bottomRight = new PointF(bounds.Right, bounds.Bottom);
				// Places the divisions evenly inside each side. For example, 3 divisions give step
				// 0.25 and fractions 0.25, 0.5 and 0.75, adding 4 × 3 = 12 points.
				double step = 1.0 / (double)(divisions + 1);
				for (int i = 0; i < divisions; i++)
				{
					PointF leftPoint = GeometryHelper.GetPointAlongLine(step * (double)(i + 1), topLeft, bottomLeft);
					PointF topPoint = GeometryHelper.GetPointAlongLine(step * (double)(i + 1), topLeft, topRight);
					PointF rightPoint = GeometryHelper.GetPointAlongLine(step * (double)(i + 1), topRight, bottomRight);
					PointF bottomPoint = GeometryHelper.GetPointAlongLine(step * (double)(i + 1), bottomLeft, bottomRight);
					meshPoints.Add(new Vertex((double)leftPoint.X, (double)leftPoint.Y));
					meshPoints.Add(new Vertex((double)topPoint.X, (double)topPoint.Y));
					meshPoints.Add(new Vertex((double)rightPoint.X, (double)rightPoint.Y));
					meshPoints.Add(new Vertex((double)bottomPoint.X, (double)bottomPoint.Y));
				}
			}
			// Scale factors map the clicked points' bounding box onto the selected shape's size.
			// For example, a box 200 wide on a shape 400 wide gives scaleX = 2. If every point
			// shares one X value (or one Y value), that box side is 0 and the split is skipped
			// above.
			double scaleX = (double)shape.Width / (double)bounds.Width;
			double scaleY = (double)shape.Height / (double)bounds.Height;
			double offsetX = (double)shape.Left - (double)bounds.Left;
			double offsetY = (double)shape.Top - (double)bounds.Top;
			// Scaling is about the box's top-left corner, which stays fixed. For example, a point
			// 50 to the right of it with scaleX 2 ends up 100 to the right. The corner itself is
			// skipped because it would map to itself.
			bool needsScaling = scaleX != 1.0 || scaleY != 1.0;
			if (needsScaling)
			{
				PointF origin = new PointF(bounds.Left, bounds.Top);
				for (int j = 0; j < meshPoints.Count; j++)
				{
					bool isNotOrigin = meshPoints[j].X != (double)origin.X || meshPoints[j].Y != (double)origin.Y;
					if (isNotOrigin)
					{
						meshPoints[j].X = (meshPoints[j].X - (double)origin.X) * scaleX + (double)origin.X;
						meshPoints[j].Y = (meshPoints[j].Y - (double)origin.Y) * scaleY + (double)origin.Y;
					}
				}
			}
			// The offset runs after scaling and moves the fixed top-left corner onto the shape's
			// top-left, so the scaled box lands exactly on the shape.
			bool needsOffset = offsetX != 0.0 || offsetY != 0.0;
			if (needsOffset)
			{
				for (int k = 0; k < meshPoints.Count; k++)
				{
					meshPoints[k].X += offsetX;
					meshPoints[k].Y += offsetY;
				}
			}
			// The enlarged, transformed set is triangulated here; this result is separate from the
			// triangles field and does not change it.
			List<TriangleIndices> meshTriangles = PointGeometry.TriangulatePoints(meshPoints);
			foreach (TriangleIndices triangle in meshTriangles)
			{
				PointF firstPoint = new PointF((float)meshPoints[triangle.FirstIndex].X, (float)meshPoints[triangle.FirstIndex].Y);
				PointF secondPoint = new PointF((float)meshPoints[triangle.SecondIndex].X, (float)meshPoints[triangle.SecondIndex].Y);
				PointF thirdPoint = new PointF((float)meshPoints[triangle.ThirdIndex].X, (float)meshPoints[triangle.ThirdIndex].Y);
				List<PointF> trianglePointList = new List<PointF>
				{
					firstPoint,
					secondPoint,
					thirdPoint
				};
				Shape triangleShape = GeometryHelper.BuildFreeformShape(slide, trianglePointList);
				// For each triangle a fresh copy of the selected shape is selected first,
				// replacing the selection, and the triangle is then added to it. The intersect
				// command works on that two-shape selection, leaving one piece per triangle while
				// the original shape stays in place.
				Shape shapeCopy = PowerPointHelper2.PasteShapeCopy(shape, true, true, true);
				shapeCopy.Select(MsoTriState.msoTrue);
				triangleShape.Select(MsoTriState.msoFalse);
				ShapeArranger.GetInstance().RunCommand(ShapeArranger.MergeMode.ShapesIntersect);
			}
		}

		/// <summary>
		/// Releases the designer container only when disposing is true, then lets the base form
		/// finish.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			bool disposeComponents = disposing && components != null;
			if (disposeComponents)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds and lays out every control and wires its events: canvas mouse down and move, the
		/// three button clicks and form Load. Defaults set here are no fill, solid line, marker
		/// outline on, all colour pickers red, and a topmost form.
		/// </summary>
		private void InitializeComponent()
		{
			canvasPanel = new DesignPanel();
			canvasPictureBox = new PictureBox();
			createButton = new RoundedButton();
			clearButton = new RoundedButton();
			statusLabel = new Label();
			coordinateLabel = new Label();
			markPointsCheckBox = new AnimCheckBox();
			markerShapeComboBox = new FlatComboBox();
			markerFillCheckBox = new AnimCheckBox();
			markerLineCheckBox = new AnimCheckBox();
			markerSizeTextBox = new NumericUpDown2();
			markerFillColorPicker = new ColorPicker();
			markerLineColorPicker = new ColorPicker();
			noFillRadioButton = new AnimRadioButton();
			solidFillRadioButton = new AnimRadioButton();
			randomFillRadioButton = new AnimRadioButton();
			fillColorPicker = new ColorPicker();
			fillPanel = new DesignPanel();
			fillTitleLabel = new DefaultLabel();
			fillDividerPictureBox = new PictureBox();
			optionsPanel = new DesignPanel();
			splitOptionCheckBox = new AnimCheckBox();
			separateEdgesCheckBox = new AnimCheckBox();
			markerSizeLabel = new DefaultLabel();
			divisionsTextBox = new NumericUpDown2();
			linePanel = new DesignPanel();
			lineTitleLabel = new DefaultLabel();
			lineDividerPictureBox = new PictureBox();
			solidLineRadioButton = new AnimRadioButton();
			randomLineRadioButton = new AnimRadioButton();
			lineColorPicker = new ColorPicker();
			noLineRadioButton = new AnimRadioButton();
			splitShapeButton = new RoundedButton();
			canvasPanel.SuspendLayout();
			((ISupportInitialize)canvasPictureBox).BeginInit();
			fillPanel.SuspendLayout();
			((ISupportInitialize)fillDividerPictureBox).BeginInit();
			optionsPanel.SuspendLayout();
			linePanel.SuspendLayout();
			((ISupportInitialize)lineDividerPictureBox).BeginInit();
			SuspendLayout();
			canvasPanel.AutoScroll = true;
			canvasPanel.BackColor = Color.White;
			canvasPanel.BackgroundImageLayout = ImageLayout.Stretch;
			canvasPanel.BorderColor = Color.FromArgb(216, 216, 216);
			canvasPanel.ShowBorder = true;
			canvasPanel.BorderWidth = 2;
			canvasPanel.Controls.Add(canvasPictureBox);
			canvasPanel.Location = new Point(4, 44);
			canvasPanel.Name = StringTable.GetString2(146706);
			canvasPanel.Padding = new Padding(2);
			canvasPanel.Size = new Size(601, 345);
			canvasPanel.TabIndex = 33;
			canvasPictureBox.Dock = DockStyle.Fill;
			canvasPictureBox.Location = new Point(2, 2);
			canvasPictureBox.Name = StringTable.GetString2(398154);
			canvasPictureBox.Size = new Size(597, 341);
			canvasPictureBox.TabIndex = 0;
			canvasPictureBox.TabStop = false;
			canvasPictureBox.MouseDown += canvasPictureBox_MouseDown;
			canvasPictureBox.MouseMove += canvasPictureBox_MouseMove;
			createButton.FillColor = Color.FromArgb(255, 58, 24);
			createButton.ForeColor = Color.White;
			createButton.Location = new Point(750, 362);
			createButton.Name = StringTable.GetString2(142986);
			createButton.Size = new Size(66, 22);
			createButton.TabIndex = 38;
			createButton.Text = StringTable.GetString2(398186);
			createButton.TextColor = Color.White;
			createButton.Click += createButton_Click;
			clearButton.BackColor = Color.FromArgb(255, 58, 24);
			clearButton.FillColor = Color.FromArgb(255, 58, 24);
			clearButton.ForeColor = Color.White;
			clearButton.Location = new Point(623, 362);
			clearButton.Name = StringTable.GetString2(398194);
			clearButton.Size = new Size(51, 22);
			clearButton.TabIndex = 38;
			clearButton.Text = StringTable.GetString2(398214);
			clearButton.TextColor = Color.White;
			clearButton.Click += clearButton_Click;
			statusLabel.AutoSize = true;
			statusLabel.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			statusLabel.ForeColor = Color.Black;
			statusLabel.Location = new Point(613, 344);
			statusLabel.Name = StringTable.GetString2(398224);
			statusLabel.Size = new Size(68, 17);
			statusLabel.TabIndex = 39;
			statusLabel.Text = StringTable.GetString2(397954);
			coordinateLabel.AutoSize = true;
			coordinateLabel.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			coordinateLabel.ForeColor = Color.Black;
			coordinateLabel.Location = new Point(613, 325);
			coordinateLabel.Name = StringTable.GetString2(398246);
			coordinateLabel.Size = new Size(68, 17);
			coordinateLabel.TabIndex = 39;
			coordinateLabel.Text = StringTable.GetString2(397954);
			markPointsCheckBox.BackColor = Color.Transparent;
			markPointsCheckBox.Font = new Font(StringTable.GetString2(56636), 9f);
			markPointsCheckBox.Location = new Point(3, 4);
			markPointsCheckBox.Name = StringTable.GetString2(398276);
			markPointsCheckBox.Size = new Size(96, 16);
			markPointsCheckBox.TabIndex = 40;
			markPointsCheckBox.Text = StringTable.GetString2(398306);
			markPointsCheckBox.UseVisualStyleBackColor = true;
			markerShapeComboBox.BackColor = Color.FromArgb(224, 224, 224);
			markerShapeComboBox.SetHighlightColor(Color.Red);
			markerShapeComboBox.BorderColor = Color.LightGray;
			markerShapeComboBox.DrawMode = DrawMode.OwnerDrawVariable;
			markerShapeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			markerShapeComboBox.FlatStyle = FlatStyle.Flat;
			markerShapeComboBox.ForeColor = Color.FromArgb(64, 64, 64);
			markerShapeComboBox.FormattingEnabled = true;
			markerShapeComboBox.SetArrowColor(Color.Black);
			markerShapeComboBox.SetItemHeight(15);
			markerShapeComboBox.Location = new Point(124, 24);
			markerShapeComboBox.MaxDropDownItems = 12;
			markerShapeComboBox.Name = StringTable.GetString2(398322);
			markerShapeComboBox.Size = new Size(80, 21);
			markerShapeComboBox.TabIndex = 41;
			markerFillCheckBox.BackColor = Color.Transparent;
			markerFillCheckBox.Font = new Font(StringTable.GetString2(56636), 9f);
			markerFillCheckBox.Location = new Point(19, 51);
			markerFillCheckBox.Name = StringTable.GetString2(398358);
			markerFillCheckBox.Size = new Size(72, 16);
			markerFillCheckBox.TabIndex = 40;
			markerFillCheckBox.Text = StringTable.GetString2(398394);
			markerFillCheckBox.UseVisualStyleBackColor = true;
			markerLineCheckBox.BackColor = Color.Transparent;
			markerLineCheckBox.Checked = true;
			markerLineCheckBox.CheckState = CheckState.Checked;
			markerLineCheckBox.Font = new Font(StringTable.GetString2(56636), 9f);
			markerLineCheckBox.Location = new Point(19, 73);
			markerLineCheckBox.Name = StringTable.GetString2(398406);
			markerLineCheckBox.Size = new Size(72, 16);
			markerLineCheckBox.TabIndex = 40;
			markerLineCheckBox.Text = StringTable.GetString2(398442);
			markerLineCheckBox.UseVisualStyleBackColor = true;
			markerSizeTextBox.BoundControl = null;
			markerSizeTextBox.LayoutType = NumericUpDown2.LayoutKind.Default;
			markerSizeTextBox.DecimalPlaces = 1;
			markerSizeTextBox.ShowUnit = true;
			markerSizeTextBox.SetHideSelection(true);
			markerSizeTextBox.StepSize = 0.1f;
			markerSizeTextBox.ValueType = NumericTextBox.InputType.Decimal;
			markerSizeTextBox.Location = new Point(46, 24);
			markerSizeTextBox.Margin = new Padding(1);
			markerSizeTextBox.MaximumValue = 9999d;
			markerSizeTextBox.SetMaxLength(32767);
			markerSizeTextBox.MinimumValue = 0.001;
			markerSizeTextBox.MinimumSize = new Size(0, 18);
			markerSizeTextBox.MixedState = false;
			markerSizeTextBox.SetMultiline(true);
			markerSizeTextBox.Name = StringTable.GetString2(398454);
			markerSizeTextBox.Size = new Size(76, 18);
			markerSizeTextBox.UnitSuffix = StringTable.GetString2(130366);
			markerSizeTextBox.TabIndex = 83;
			markerSizeTextBox.Text = StringTable.GetString2(71912);
			markerSizeTextBox.SetTextAlign(HorizontalAlignment.Left);
			markerFillColorPicker.BackColor = Color.Transparent;
			markerFillColorPicker.BorderColor = Color.FromArgb(216, 216, 216);
			markerFillColorPicker.BorderStyle = BorderStyle.FixedSingle;
			markerFillColorPicker.ShowColorText = false;
			markerFillColorPicker.ButtonBackColor = Color.FromArgb(224, 224, 224);
			markerFillColorPicker.Location = new Point(99, 48);
			markerFillColorPicker.Margin = new Padding(0);
			markerFillColorPicker.Name = StringTable.GetString2(398484);
			markerFillColorPicker.ShowDropDownArrow = true;
			markerFillColorPicker.Size = new Size(102, 19);
			markerFillColorPicker.TabIndex = 85;
			markerFillColorPicker.Value = Color.Red;
			markerLineColorPicker.BackColor = Color.Transparent;
			markerLineColorPicker.BorderColor = Color.FromArgb(216, 216, 216);
			markerLineColorPicker.BorderStyle = BorderStyle.FixedSingle;
			markerLineColorPicker.ShowColorText = false;
			markerLineColorPicker.ButtonBackColor = Color.FromArgb(224, 224, 224);
			markerLineColorPicker.Location = new Point(99, 69);
			markerLineColorPicker.Margin = new Padding(0);
			markerLineColorPicker.Name = StringTable.GetString2(398516);
			markerLineColorPicker.ShowDropDownArrow = true;
			markerLineColorPicker.Size = new Size(102, 19);
			markerLineColorPicker.TabIndex = 85;
			markerLineColorPicker.Value = Color.Red;
			noFillRadioButton.BackColor = Color.Transparent;
			noFillRadioButton.Checked = true;
			noFillRadioButton.Font = new Font(StringTable.GetString2(56636), 9f);
			noFillRadioButton.Location = new Point(19, 24);
			noFillRadioButton.Name = StringTable.GetString2(398548);
			noFillRadioButton.Size = new Size(59, 16);
			noFillRadioButton.TabIndex = 86;
			noFillRadioButton.TabStop = true;
			noFillRadioButton.Text = StringTable.GetString2(145610);
			noFillRadioButton.UseVisualStyleBackColor = true;
			solidFillRadioButton.BackColor = Color.Transparent;
			solidFillRadioButton.Font = new Font(StringTable.GetString2(56636), 9f);
			solidFillRadioButton.Location = new Point(19, 46);
			solidFillRadioButton.Name = StringTable.GetString2(398572);
			solidFillRadioButton.Size = new Size(71, 16);
			solidFillRadioButton.TabIndex = 86;
			solidFillRadioButton.Text = StringTable.GetString2(145684);
			solidFillRadioButton.UseVisualStyleBackColor = true;
			randomFillRadioButton.BackColor = Color.Transparent;
			randomFillRadioButton.Font = new Font(StringTable.GetString2(56636), 9f);
			randomFillRadioButton.Location = new Point(106, 24);
			randomFillRadioButton.Name = StringTable.GetString2(398598);
			randomFillRadioButton.Size = new Size(71, 16);
			randomFillRadioButton.TabIndex = 86;
			randomFillRadioButton.Text = StringTable.GetString2(153514);
			randomFillRadioButton.UseVisualStyleBackColor = true;
			fillColorPicker.BackColor = Color.Transparent;
			fillColorPicker.BorderColor = Color.FromArgb(216, 216, 216);
			fillColorPicker.BorderStyle = BorderStyle.FixedSingle;
			fillColorPicker.ShowColorText = false;
			fillColorPicker.ButtonBackColor = Color.FromArgb(224, 224, 224);
			fillColorPicker.Location = new Point(107, 46);
			fillColorPicker.Margin = new Padding(0);
			fillColorPicker.Name = StringTable.GetString2(398622);
			fillColorPicker.ShowDropDownArrow = true;
			fillColorPicker.Size = new Size(94, 19);
			fillColorPicker.TabIndex = 85;
			fillColorPicker.Value = Color.Red;
			fillPanel.BackColor = Color.White;
			fillPanel.BackgroundImageLayout = ImageLayout.Stretch;
			fillPanel.BorderColor = Color.FromArgb(216, 216, 216);
			fillPanel.ShowBorder = true;
			fillPanel.BorderWidth = 2;
			fillPanel.Controls.Add(fillTitleLabel);
			fillPanel.Controls.Add(fillDividerPictureBox);
			fillPanel.Controls.Add(solidFillRadioButton);
			fillPanel.Controls.Add(randomFillRadioButton);
			fillPanel.Controls.Add(fillColorPicker);
			fillPanel.Controls.Add(noFillRadioButton);
			fillPanel.Location = new Point(611, 45);
			fillPanel.Name = StringTable.GetString2(133030);
			fillPanel.Size = new Size(210, 69);
			fillPanel.TabIndex = 87;
			fillTitleLabel.BackColor = Color.Transparent;
			fillTitleLabel.FlatStyle = FlatStyle.Flat;
			fillTitleLabel.Font = new Font(StringTable.GetString2(56636), 10.5f, FontStyle.Bold, GraphicsUnit.Point, 134);
			fillTitleLabel.Location = new Point(4, 2);
			fillTitleLabel.Margin = new Padding(0);
			fillTitleLabel.Name = StringTable.GetString2(142720);
			fillTitleLabel.Size = new Size(65, 19);
			fillTitleLabel.TabIndex = 87;
			fillTitleLabel.Text = StringTable.GetString2(329058);
			fillDividerPictureBox.BackgroundImage = (Image)ImageResources2.GetDividerLine();
			fillDividerPictureBox.BackgroundImageLayout = ImageLayout.Stretch;
			fillDividerPictureBox.Location = new Point(68, 15);
			fillDividerPictureBox.Name = StringTable.GetString2(172940);
			fillDividerPictureBox.Size = new Size(120, 1);
			fillDividerPictureBox.TabIndex = 88;
			fillDividerPictureBox.TabStop = false;
			optionsPanel.BackColor = Color.White;
			optionsPanel.BackgroundImageLayout = ImageLayout.Stretch;
			optionsPanel.BorderColor = Color.FromArgb(216, 216, 216);
			optionsPanel.ShowBorder = true;
			optionsPanel.BorderWidth = 2;
			optionsPanel.Controls.Add(markerSizeTextBox);
			optionsPanel.Controls.Add(splitOptionCheckBox);
			optionsPanel.Controls.Add(separateEdgesCheckBox);
			optionsPanel.Controls.Add(markPointsCheckBox);
			optionsPanel.Controls.Add(markerLineColorPicker);
			optionsPanel.Controls.Add(markerFillCheckBox);
			optionsPanel.Controls.Add(markerFillColorPicker);
			optionsPanel.Controls.Add(markerLineCheckBox);
			optionsPanel.Controls.Add(markerShapeComboBox);
			optionsPanel.Controls.Add(markerSizeLabel);
			optionsPanel.Controls.Add(divisionsTextBox);
			optionsPanel.Location = new Point(611, 184);
			optionsPanel.Name = StringTable.GetString2(144194);
			optionsPanel.Size = new Size(210, 137);
			optionsPanel.TabIndex = 87;
			splitOptionCheckBox.BackColor = Color.Transparent;
			splitOptionCheckBox.Checked = true;
			splitOptionCheckBox.CheckState = CheckState.Checked;
			splitOptionCheckBox.Font = new Font(StringTable.GetString2(56636), 9f);
			splitOptionCheckBox.Location = new Point(2, 117);
			splitOptionCheckBox.Name = StringTable.GetString2(398644);
			splitOptionCheckBox.Size = new Size(60, 16);
			splitOptionCheckBox.TabIndex = 40;
			splitOptionCheckBox.Text = StringTable.GetString2(398666);
			splitOptionCheckBox.UseVisualStyleBackColor = true;
			separateEdgesCheckBox.BackColor = Color.Transparent;
			separateEdgesCheckBox.Font = new Font(StringTable.GetString2(56636), 9f);
			separateEdgesCheckBox.Location = new Point(2, 92);
			separateEdgesCheckBox.Name = StringTable.GetString2(398676);
			separateEdgesCheckBox.Size = new Size(72, 16);
			separateEdgesCheckBox.TabIndex = 40;
			separateEdgesCheckBox.Text = StringTable.GetString2(398704);
			separateEdgesCheckBox.UseVisualStyleBackColor = true;
			markerSizeLabel.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			markerSizeLabel.ForeColor = Color.Black;
			markerSizeLabel.Location = new Point(17, 26);
			markerSizeLabel.Name = StringTable.GetString2(143750);
			markerSizeLabel.Size = new Size(32, 17);
			markerSizeLabel.TabIndex = 84;
			markerSizeLabel.Text = StringTable.GetString2(398716);
			divisionsTextBox.BoundControl = null;
			divisionsTextBox.LayoutType = NumericUpDown2.LayoutKind.Compact;
			divisionsTextBox.DecimalPlaces = 2;
			divisionsTextBox.ShowUnit = true;
			divisionsTextBox.SetHideSelection(true);
			divisionsTextBox.StepSize = 1f;
			divisionsTextBox.ValueType = NumericTextBox.InputType.Integer;
			divisionsTextBox.Location = new Point(63, 114);
			divisionsTextBox.Margin = new Padding(1);
			divisionsTextBox.MaximumValue = 99.0;
			divisionsTextBox.SetMaxLength(32767);
			divisionsTextBox.MinimumValue = 0.0;
			divisionsTextBox.MinimumSize = new Size(0, 18);
			divisionsTextBox.MixedState = false;
			divisionsTextBox.SetMultiline(true);
			divisionsTextBox.Name = StringTable.GetString2(398724);
			divisionsTextBox.Size = new Size(138, 20);
			divisionsTextBox.UnitSuffix = "";
			divisionsTextBox.TabIndex = 83;
			divisionsTextBox.Text = StringTable.GetString2(57768);
			divisionsTextBox.SetTextAlign(HorizontalAlignment.Left);
			linePanel.BackColor = Color.White;
			linePanel.BackgroundImageLayout = ImageLayout.Stretch;
			linePanel.BorderColor = Color.FromArgb(216, 216, 216);
			linePanel.ShowBorder = true;
			linePanel.BorderWidth = 2;
			linePanel.Controls.Add(lineTitleLabel);
			linePanel.Controls.Add(lineDividerPictureBox);
			linePanel.Controls.Add(solidLineRadioButton);
			linePanel.Controls.Add(randomLineRadioButton);
			linePanel.Controls.Add(lineColorPicker);
			linePanel.Controls.Add(noLineRadioButton);
			linePanel.Location = new Point(611, 114);
			linePanel.Name = StringTable.GetString2(144218);
			linePanel.Size = new Size(210, 70);
			linePanel.TabIndex = 87;
			lineTitleLabel.BackColor = Color.Transparent;
			lineTitleLabel.FlatStyle = FlatStyle.Flat;
			lineTitleLabel.Font = new Font(StringTable.GetString2(56636), 10.5f, FontStyle.Bold, GraphicsUnit.Point, 134);
			lineTitleLabel.Location = new Point(2, 0);
			lineTitleLabel.Margin = new Padding(0);
			lineTitleLabel.Name = StringTable.GetString2(142652);
			lineTitleLabel.Size = new Size(65, 19);
			lineTitleLabel.TabIndex = 89;
			lineTitleLabel.Text = StringTable.GetString2(239858);
			lineDividerPictureBox.BackgroundImage = (Image)ImageResources2.GetDividerLine();
			lineDividerPictureBox.BackgroundImageLayout = ImageLayout.Stretch;
			lineDividerPictureBox.Location = new Point(69, 13);
			lineDividerPictureBox.Name = StringTable.GetString2(169204);
			lineDividerPictureBox.Size = new Size(120, 1);
			lineDividerPictureBox.TabIndex = 90;
			lineDividerPictureBox.TabStop = false;
			solidLineRadioButton.BackColor = Color.Transparent;
			solidLineRadioButton.Checked = true;
			solidLineRadioButton.Font = new Font(StringTable.GetString2(56636), 9f);
			solidLineRadioButton.Location = new Point(19, 46);
			solidLineRadioButton.Name = StringTable.GetString2(398746);
			solidLineRadioButton.Size = new Size(71, 16);
			solidLineRadioButton.TabIndex = 86;
			solidLineRadioButton.TabStop = true;
			solidLineRadioButton.Text = StringTable.GetString2(398772);
			solidLineRadioButton.UseVisualStyleBackColor = true;
			randomLineRadioButton.BackColor = Color.Transparent;
			randomLineRadioButton.Font = new Font(StringTable.GetString2(56636), 9f);
			randomLineRadioButton.Location = new Point(107, 24);
			randomLineRadioButton.Name = StringTable.GetString2(398784);
			randomLineRadioButton.Size = new Size(71, 16);
			randomLineRadioButton.TabIndex = 86;
			randomLineRadioButton.Text = StringTable.GetString2(153514);
			randomLineRadioButton.UseVisualStyleBackColor = true;
			lineColorPicker.BackColor = Color.Transparent;
			lineColorPicker.BorderColor = Color.FromArgb(216, 216, 216);
			lineColorPicker.BorderStyle = BorderStyle.FixedSingle;
			lineColorPicker.ShowColorText = false;
			lineColorPicker.ButtonBackColor = Color.FromArgb(224, 224, 224);
			lineColorPicker.Location = new Point(107, 46);
			lineColorPicker.Margin = new Padding(0);
			lineColorPicker.Name = StringTable.GetString2(398808);
			lineColorPicker.ShowDropDownArrow = true;
			lineColorPicker.Size = new Size(94, 19);
			lineColorPicker.TabIndex = 85;
			lineColorPicker.Value = Color.Red;
			noLineRadioButton.BackColor = Color.Transparent;
			noLineRadioButton.Font = new Font(StringTable.GetString2(56636), 9f);
			noLineRadioButton.Location = new Point(19, 24);
			noLineRadioButton.Name = StringTable.GetString2(398830);
			noLineRadioButton.Size = new Size(59, 16);
			noLineRadioButton.TabIndex = 86;
			noLineRadioButton.Text = StringTable.GetString2(398854);
			noLineRadioButton.UseVisualStyleBackColor = true;
			splitShapeButton.BackColor = Color.FromArgb(255, 58, 24);
			splitShapeButton.FillColor = Color.FromArgb(255, 58, 24);
			splitShapeButton.ForeColor = Color.White;
			splitShapeButton.Location = new Point(680, 359);
			splitShapeButton.Name = StringTable.GetString2(398864);
			splitShapeButton.Size = new Size(66, 22);
			splitShapeButton.TabIndex = 38;
			splitShapeButton.Text = StringTable.GetString2(398884);
			splitShapeButton.TextColor = Color.White;
			splitShapeButton.Click += splitShapeButton_Click;
			AutoScaleDimensions = new SizeF(6f, 12f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(826, 394);
			Controls.Add(optionsPanel);
			Controls.Add(linePanel);
			Controls.Add(fillPanel);
			Controls.Add(coordinateLabel);
			Controls.Add(statusLabel);
			Controls.Add(createButton);
			Controls.Add(clearButton);
			Controls.Add(canvasPanel);
			Location = new Point(0, 0);
			Name = StringTable.GetString2(398894);
			Text = StringTable.GetString2(398924);
			TopMost = true;
			Load += MeshDesignerForm_Load;
			Controls.SetChildIndex(canvasPanel, 0);
			Controls.SetChildIndex(clearButton, 0);
			Controls.SetChildIndex(createButton, 0);
			Controls.SetChildIndex(statusLabel, 0);
			Controls.SetChildIndex(coordinateLabel, 0);
			Controls.SetChildIndex(fillPanel, 0);
			Controls.SetChildIndex(linePanel, 0);
			Controls.SetChildIndex(optionsPanel, 0);
			canvasPanel.ResumeLayout(false);
			((ISupportInitialize)canvasPictureBox).EndInit();
			fillPanel.ResumeLayout(false);
			fillPanel.PerformLayout();
			((ISupportInitialize)fillDividerPictureBox).EndInit();
			optionsPanel.ResumeLayout(false);
			optionsPanel.PerformLayout();
			linePanel.ResumeLayout(false);
			linePanel.PerformLayout();
			((ISupportInitialize)lineDividerPictureBox).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		/// <summary>
		/// Carries the clicked vertex in pNew so that IsSamePoint can be passed as the Predicate
		/// for List.Exists.
		/// </summary>
		private sealed class PointMatcher
		{
			public bool IsSamePoint(Vertex p)
			{
				return pNew.IsSamePoint(p);
			}

			public Vertex pNew;
		}

		/// <summary>
		/// Holds the three float corners of one triangle while createButton_Click builds its
		/// shapes.
		/// </summary>
		private sealed class TrianglePoints
		{
			public PointF point1;

			public PointF point2;

			public PointF point3;
		}
	}
}
