/*
 * Shows a dialog that previews an exported picture of one PowerPoint shape, lets the user place a
 * centre marker and stretch a frame around the picture, and resizes the shape on confirm. Mouse
 * handlers, numeric-box handlers and preset handlers all edit the same fields (centerPoint,
 * cropBounds, dragStartBounds) and then call Redraw. Redraw repaints the whole preview bitmap and
 * derives offset from the marker, while UpdateCropBounds rebuilds the eight handle points from the
 * frame. The constructor must run InitializeComponent, seed the handle list and export the picture
 * before the first Redraw. BtnOk_Click turns the marker offset, or the frame-to-picture ratio,
 * into scale factors and an anchor. afterClose saves the last settings to a history file and drops
 * the form from the per-shape cache.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using App.Animation.Shared;
using App.Common;
using App.Controls;
using App.Controls2;
using App.Layout;
using Controls;
using Controls2;
using Labels;
using Layout;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointClipboard;
using RegistryAccess;
using Resources3;
using ShapeArrangement;
using XmlDom;

namespace PowerPointCropping {
	partial class ShapeCropForm : TitleBarForm {
		/// <summary>
		/// Marker centre in preview pixels. Redraw derives offset from it, and the offset boxes and
		/// presets set it.
		/// </summary>
		private PointF centerPoint;
		/// <summary>
		/// Marker distance from the canvas centre divided by the current draw scale, so it is in
		/// the shape's own size units. For example, a marker 20 px right of centre at scale 0.5
		/// gives 40.
		/// </summary>
		private PointF offset;
		/// <summary>
		/// Marker circle diameter in pixels. It also sizes the press hit area in MouseDown and the
		/// hand-cursor zone in MouseMove.
		/// </summary>
		private int circleSize;
		/// <summary>
		/// Length of each red cross arm, drawn outward from a DPI-scaled gap around the marker
		/// centre.
		/// </summary>
		private int crossLineLength;
		private Shape shape;
		private Image shapeImage;
		/// <summary>
		/// Eight frame handle positions, clockwise from the top-left corner, with corners at even
		/// indices and edge midpoints at odd ones. HitTest casts an index straight to DragHandle,
		/// so this order must stay in step with that enum.
		/// </summary>
		public List<PointF> HandlePoints;
		/// <summary>
		/// Where the picture was last drawn at zoom 1. The frame may only grow outward past it.
		/// </summary>
		private RectangleF imageBounds;
		/// <summary>
		/// The frame being edited, in preview pixels. BtnOk_Click compares its size with
		/// imageBounds.
		/// </summary>
		private RectangleF cropBounds;
		/// <summary>
		/// Frame as it was when the current drag started. Drag deltas are applied to this rather
		/// than to cropBounds, so the total movement since the press decides the result.
		/// </summary>
		private RectangleF dragStartBounds;
		private CropMode cropMode;
		private bool isMouseDown;
		private bool isResizing;
		private PointF dragStartPoint;
		/// <summary>
		/// Handle under the pointer, from the last hover or press. It chooses the branch in
		/// UpdateCropBounds and helps decide whether guides are drawn.
		/// </summary>
		private DragHandle activeHandle;
		private readonly string historyFilePath;
		/// <summary>
		/// Last confirmed or loaded settings. It stays null until OK is pressed or the last preset
		/// reads the history file.
		/// </summary>
		private CropSnapshot snapshot;
		/// <summary>
		/// Extra preview factor, reduced only by the offset handlers so that a large shape fits the
		/// canvas.
		/// </summary>
		private float displayScale;
		/// <summary>
		/// Preview size taken once in the constructor. Later growth of picBox in UpdateCropBounds
		/// does not change it, so centring and offsets keep using the first size.
		/// </summary>
		private SizeF canvasSize;
		/// <summary>
		/// Ctrl+wheel zoom factor, kept above 0 and at most 1.
		/// </summary>
		private float zoom;
		/// <summary>
		/// One open form per shape: GetOrCreate reuses an entry and afterClose removes it.
		/// </summary>
		private static Dictionary<Shape, ShapeCropForm> openForms = new Dictionary<Shape, ShapeCropForm>();

		/// <summary>
		/// Returns the form already cached for this shape, building and caching one on the first
		/// request, so a second call for the same shape gets the existing instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ShapeCropForm GetOrCreate(Shape target) {
			if (!openForms.Keys.Contains(target)) {
				ShapeCropForm cropForm = new ShapeCropForm(target);
				openForms.Add(target, cropForm);
			}
			return openForms[target];
		}

		/// <summary>
		/// Order matters here. InitializeComponent creates picBox before its size is read. The
		/// handle slots must exist before Redraw, because UpdateCropBounds writes them by index.
		/// ExportShapeImage must supply shapeImage before the first Redraw draws it. That first
		/// Redraw runs at zoom 1, so it sets imageBounds and resets the frame to the drawn picture.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private ShapeCropForm(Shape target) {
			centerPoint = new PointF();
			offset = new PointF();
			circleSize = 20;
			crossLineLength = 10;
			HandlePoints = new List<PointF>(9);
			imageBounds = new RectangleF();
			cropBounds = new RectangleF();
			dragStartBounds = new RectangleF();
			dragStartPoint = new PointF(0, 0);
			activeHandle = DragHandle.None;
			displayScale = 1f;
			zoom = 1f;
			shape = target;
			InitializeComponent();
			// Seeds the eight slots that UpdateCropBounds overwrites by index; assigning by index
			// into an empty list would throw.
			for (int i = 0; i < 8; i++) {
				HandlePoints.Add(new PointF(0, 0));
			}
			// The marker starts at the canvas centre, so the initial offset is 0 on both axes.
			centerPoint.X = picBox.Width / 2f;
			centerPoint.Y = picBox.Height / 2f;
			canvasSize = new SizeF(picBox.Width, picBox.Height);
			ExportShapeImage();
			Redraw();
			// Zoom is driven by this wheel subscription; PicBox_MouseWheel acts only while Control
			// alone is held.
			picBox.MouseWheel += new MouseEventHandler(PicBox_MouseWheel);
			pInPic.AutoScroll = true;

			// The history path comes from the registry. When the checked value is missing, the
			// data folder plus a fixed suffix is written to the registry and used; otherwise the
			// stored path is read back.
			RegistryHelper registry = RegistryHelper.GetInstance();
			string dataFolder = registry.GetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(107498));
			if (!registry.ValueExists(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(94354), StringTable.GetString2(94456))) {
				registry.SetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(94354), StringTable.GetString2(127896),
					dataFolder + StringTable.GetString2(94506), Microsoft.Win32.RegistryValueKind.String);
				historyFilePath = dataFolder + StringTable.GetString2(94506);
			} else {
				historyFilePath = registry.GetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(94354), StringTable.GetString2(94456));
			}

		}

		/// <summary>
		/// Exports the shape to a temp file named with the current tick count, so repeated exports
		/// get distinct names, then loads that file as the preview picture. Image.FromFile keeps
		/// the file open for as long as the image lives.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExportShapeImage() {
			string temPath = Path.GetTempPath();
			string imagePath = temPath + string.Format(StringTable.GetString2(60470), DateTimeOffset.Now.Ticks);
			PowerPointHelper2.ExportShape(shape, imagePath, true, 0, 0);
			shapeImage = Image.FromFile(imagePath);
		}

		/// <summary>
		/// Applies a pointer delta to dragStartBounds for the active handle, then refreshes the
		/// size boxes, grows picBox if the frame passes its edge, and rebuilds the handle points.
		/// Left and top edges move only if they end up left of or above the picture; width and
		/// height change only if they end up larger than the picture's. The frame can therefore
		/// grow but never shrink inside the picture. Example: picture at X 50, width 200. A left
		/// drag of -30 gives X 20 and width 230, while +10 would give 60, which is not left of 50,
		/// so nothing changes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateCropBounds(SizeF delta) {
			switch (activeHandle) {
				case DragHandle.Left_Top:
					if (dragStartBounds.X + delta.Width < imageBounds.X) {
						cropBounds.X = dragStartBounds.X + delta.Width;
						cropBounds.Width = dragStartBounds.Width - delta.Width;
					}
					if (dragStartBounds.Y + delta.Height < imageBounds.Y) {
						cropBounds.Y = dragStartBounds.Y + delta.Height;
						cropBounds.Height = dragStartBounds.Height - delta.Height;
					}
					break;
				case DragHandle.Top:
					if (dragStartBounds.Y + delta.Height < imageBounds.Y) {
						cropBounds.Y = dragStartBounds.Y + delta.Height;
						cropBounds.Height = dragStartBounds.Height - delta.Height;
					}
					break;
				case DragHandle.Right_Top:
					if (dragStartBounds.Y + delta.Height < imageBounds.Y) {
						cropBounds.Y = dragStartBounds.Y + delta.Height;
						cropBounds.Height = dragStartBounds.Height - delta.Height;
					}
					// The right side is governed by width, not position: any width over the
					// picture's is accepted, whatever X is.
					if (dragStartBounds.Width + delta.Width > imageBounds.Width) {
						cropBounds.Width = dragStartBounds.Width + delta.Width;
					}
					break;
				case DragHandle.Right:
					if (dragStartBounds.Width + delta.Width > imageBounds.Width) {
						cropBounds.Width = dragStartBounds.Width + delta.Width;
					}
					break;
				case DragHandle.Right_Bottom:
					if (dragStartBounds.Width + delta.Width > imageBounds.Width) {
						cropBounds.Width = dragStartBounds.Width + delta.Width;
					}
					if (dragStartBounds.Height + delta.Height > imageBounds.Height) {
						cropBounds.Height = dragStartBounds.Height + delta.Height;
					}
					break;
				case DragHandle.Bottom:
					if (dragStartBounds.Height + delta.Height > imageBounds.Height) {
						cropBounds.Height = dragStartBounds.Height + delta.Height;
					}
					break;
				case DragHandle.Left_Bottom:
					if (dragStartBounds.X + delta.Width < imageBounds.X) {
						cropBounds.X = dragStartBounds.X + delta.Width;
						cropBounds.Width = dragStartBounds.Width - delta.Width;
					}
					if (dragStartBounds.Height + delta.Height > imageBounds.Height) {
						cropBounds.Height = dragStartBounds.Height + delta.Height;
					}
					break;
				case DragHandle.Left:
					if (dragStartBounds.X + delta.Width < imageBounds.X) {
						cropBounds.X = dragStartBounds.X + delta.Width;
						cropBounds.Width = dragStartBounds.Width - delta.Width;
					}
					break;
			}
			width.Text = cropBounds.Width.ToString();
			height.Text = cropBounds.Height.ToString();
			// Enlarging picBox lets the scrolling panel reach a frame that spills past the canvas;
			// the extra 10 px leaves room beyond the edge.
			if (cropBounds.Bottom > picBox.Height) {
				picBox.Height = (int)cropBounds.Bottom + 10;
			}
			if (cropBounds.Right > picBox.Width) {
				picBox.Width = (int)cropBounds.Right + 10;
			}
			// A frame pushed left of or above the origin is sized by its extent plus the overhang,
			// e.g. X -30 with width 260 gives 290.
			if (cropBounds.X < 0) {
				picBox.Width = (int)cropBounds.Width - (int)cropBounds.X;
			}
			if (cropBounds.Y < 0) {
				picBox.Height = (int)cropBounds.Bottom - (int)cropBounds.Y;
			}
			HandlePoints[0] = new PointF(cropBounds.X, cropBounds.Y);
			HandlePoints[1] = new PointF(cropBounds.X + cropBounds.Width / 2, cropBounds.Y);
			HandlePoints[2] = new PointF(cropBounds.X + cropBounds.Width, cropBounds.Y);
			HandlePoints[3] = new PointF(cropBounds.X + cropBounds.Width, cropBounds.Y + cropBounds.Height / 2);
			HandlePoints[4] = new PointF(cropBounds.X + cropBounds.Width, cropBounds.Y + cropBounds.Height);
			HandlePoints[5] = new PointF(cropBounds.X + cropBounds.Width / 2, cropBounds.Y + cropBounds.Height);
			HandlePoints[6] = new PointF(cropBounds.X, cropBounds.Y + cropBounds.Height);
			HandlePoints[7] = new PointF(cropBounds.X, cropBounds.Y + cropBounds.Height / 2);
		}

		/// <summary>
		/// Repaints the whole preview into a new bitmap: white background, the picture centred on
		/// the canvas, the optional frame and handles, then the marker. The result replaces
		/// picBox.Image. It also derives offset from centerPoint and writes it to the offset boxes,
		/// so every caller leaves those boxes current.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Redraw() {
			Image newImage = new Bitmap(picBox.Width, picBox.Height);
			Graphics graphics = Graphics.FromImage(newImage);
			graphics.Clear(Color.White);
			graphics.CompositingMode = CompositingMode.SourceOver;
			graphics.SmoothingMode = SmoothingMode.HighQuality;
			float scale = zoom * displayScale;
			// Zero shape sizes count as 1, so the scale and aspect maths never divide by zero.
			float width = (shape.Width != 0 ? shape.Width : 1) * scale;
			float height = (!GeometryHelper.FloatApproxEqual(shape.Height, 0, 0.00001f) ? shape.Height : 1) * scale;
			float _Width = width;
			float _Height = height;
			// If the picture doesn't fit, one axis is fitted 2 px inside the canvas, and scale
			// shrinks to match so offsets stay in shape units. The other axis keeps the aspect
			// ratio. Example: canvas 378 wide, shape 500 x 100 at scale 1. Since 500 > 100, the
			// width becomes 376, scale becomes 0.756 and the height becomes 376 / 5 = 75.2.
			if (canvasSize.Width <= width ||
				canvasSize.Height <= height) {
				if ((!GeometryHelper.FloatApproxEqual(shape.Width, 0, 0.00001f) ? shape.Width : 1) > height) {
					_Width = canvasSize.Width - 2;
					scale *= canvasSize.Width / width;
					_Height = _Width / (width / height);
				} else {
					_Height = canvasSize.Height - 2;
					scale *= canvasSize.Height / height;
					_Width = _Height * (width / height);
				}
			}
			// Offset is the marker's distance from the canvas centre over the draw scale, the
			// inverse of the offset handlers' formula. Example: canvas 378 wide, marker at 209,
			// scale 1 gives offset.X 20.
			offset.X = ((centerPoint.X - canvasSize.Width / 2f) / scale);
			offset.Y = ((centerPoint.Y - canvasSize.Height / 2f) / scale);
			offsetX.Text = offset.X.ToString();
			offsetY.Text = offset.Y.ToString();
			Pen pen1 = new Pen(Color.Black, 2);
			Pen pen2 = new Pen(Color.Red);
			int pointLineHalfLen = GeometryHelper.ScaleIntToDpi(10);
			PointF pointCenter = new PointF(centerPoint.X - circleSize / 2, centerPoint.Y - circleSize / 2);
			// Centring example: a 100 x 50 shape on a 378 x 267 canvas is drawn at (139, 108.5).
			float x = (canvasSize.Width - _Width) / 2;
			float y = (canvasSize.Height - _Height) / 2;
			graphics.DrawImage(shapeImage, x, y
			, _Width, _Height);
			RectangleF newRect = new RectangleF(x, y, _Width, _Height);
			// The frame is reset to the drawn picture only at zoom 1 and only when the drawn
			// position or size changed. Zooming therefore keeps the user's frame, and an unchanged
			// redraw does not discard it.
			if (imageBounds != newRect &&
				Math.Abs(zoom - 1) < 0.000001) {
				imageBounds = newRect;
				cropBounds = new RectangleF(x, y, _Width, _Height);
				dragStartBounds = new RectangleF(x, y, _Width, _Height);
				UpdateCropBounds(new SizeF(0, 0));
			}
			// The size boxes can't go below the drawn picture size.
			this.width.MinimumValue = _Width;
			this.height.MinimumValue = _Height;
			// The frame and handles show while guides are on, in Free mode, or when the last hit
			// was the frame body.
			if (isWriteGuideLine.Checked || cropMode == CropMode.Free || activeHandle == DragHandle.Move) {
				int ptLen = GeometryHelper.ScaleIntToDpi(6);
				Pen guideLinePen = new Pen(Color.FromArgb(164, 164, 164));
				guideLinePen.DashStyle = DashStyle.Dash;
				// The dashed frame joins the four corner handles; each handle is a white square
				// outlined in grey, DPI-scaled from 6 px.
				graphics.DrawLine(guideLinePen, HandlePoints[0], HandlePoints[2]);
				graphics.DrawLine(guideLinePen, HandlePoints[0], HandlePoints[6]);
				graphics.DrawLine(guideLinePen, HandlePoints[2], HandlePoints[4]);
				graphics.DrawLine(guideLinePen, HandlePoints[6], HandlePoints[4]);
				SolidBrush brush = new SolidBrush(Color.White);
				Pen pen = new Pen(Color.FromArgb(66, 66, 66), 1);
				graphics.FillRectangle(brush,
				new RectangleF(new PointF(HandlePoints[0].X - ptLen / 2, HandlePoints[0].Y - ptLen / 2),
				new Size(ptLen, ptLen)));
				graphics.FillRectangle(brush,
				new RectangleF(new PointF(HandlePoints[1].X - ptLen / 2, HandlePoints[1].Y - ptLen / 2),
				new Size(ptLen, ptLen)));
				graphics.FillRectangle(brush,
				new RectangleF(new PointF(HandlePoints[2].X - ptLen / 2, HandlePoints[2].Y - ptLen / 2),
				new Size(ptLen, ptLen)));
				graphics.FillRectangle(brush,
				new RectangleF(new PointF(HandlePoints[3].X - ptLen / 2, HandlePoints[3].Y - ptLen / 2),
				new Size(ptLen, ptLen)));
				graphics.FillRectangle(brush,
				new RectangleF(new PointF(HandlePoints[4].X - ptLen / 2, HandlePoints[4].Y - ptLen / 2),
				new Size(ptLen, ptLen)));
				graphics.FillRectangle(brush,
				new RectangleF(new PointF(HandlePoints[5].X - ptLen / 2, HandlePoints[5].Y - ptLen / 2),
				new Size(ptLen, ptLen)));
				graphics.FillRectangle(brush,
				new RectangleF(new PointF(HandlePoints[6].X - ptLen / 2, HandlePoints[6].Y - ptLen / 2),
				new Size(ptLen, ptLen)));
				graphics.FillRectangle(brush,
				new RectangleF(new PointF(HandlePoints[7].X - ptLen / 2, HandlePoints[7].Y - ptLen / 2),
				new Size(ptLen, ptLen)));
				graphics.DrawRectangle(pen,
					new Rectangle(new Point((int)HandlePoints[0].X - ptLen / 2, (int)HandlePoints[0].Y - ptLen / 2),
					new Size(ptLen, ptLen)));
				graphics.DrawRectangle(pen,
					new Rectangle(new Point((int)HandlePoints[1].X - ptLen / 2, (int)HandlePoints[1].Y - ptLen / 2),
					new Size(ptLen, ptLen)));
				graphics.DrawRectangle(pen,
					new Rectangle(new Point((int)HandlePoints[2].X - ptLen / 2, (int)HandlePoints[2].Y - ptLen / 2),
					new Size(ptLen, ptLen)));
				graphics.DrawRectangle(pen,
					new Rectangle(new Point((int)HandlePoints[3].X - ptLen / 2, (int)HandlePoints[3].Y - ptLen / 2),
					new Size(ptLen, ptLen)));
				graphics.DrawRectangle(pen,
					new Rectangle(new Point((int)HandlePoints[4].X - ptLen / 2, (int)HandlePoints[4].Y - ptLen / 2),
					new Size(ptLen, ptLen)));
				graphics.DrawRectangle(pen,
					new Rectangle(new Point((int)HandlePoints[5].X - ptLen / 2, (int)HandlePoints[5].Y - ptLen / 2),
					new Size(ptLen, ptLen)));
				graphics.DrawRectangle(pen,
					new Rectangle(new Point((int)HandlePoints[6].X - ptLen / 2, (int)HandlePoints[6].Y - ptLen / 2),
					new Size(ptLen, ptLen)));
				graphics.DrawRectangle(pen,
					new Rectangle(new Point((int)HandlePoints[7].X - ptLen / 2, (int)HandlePoints[7].Y - ptLen / 2),
					new Size(ptLen, ptLen)));
			}
			// The marker is a black circle, four red arms starting pointLineHalfLen from the
			// centre and reaching crossLineLength further, and a small filled dot at the centre.
			graphics.DrawEllipse(pen1, new RectangleF(pointCenter, new Size(circleSize, circleSize)));
			PointF pt1 = new PointF(centerPoint.X, centerPoint.Y - pointLineHalfLen);
			PointF pt2 = new PointF(pt1.X, pt1.Y - crossLineLength);
			//绘制中心点十字线
			PointF pt1_1 = new PointF(centerPoint.X, centerPoint.Y + pointLineHalfLen);
			PointF pt2_2 = new PointF(pt1_1.X, pt1_1.Y + crossLineLength);
			PointF pt1_2 = new PointF(centerPoint.X - pointLineHalfLen, centerPoint.Y);
			PointF pt2_1 = new PointF(pt1_2.X - crossLineLength, pt1_2.Y);
			PointF pt1_3 = new PointF(centerPoint.X + pointLineHalfLen, centerPoint.Y);
			PointF pt2_3 = new PointF(pt1_3.X + crossLineLength, pt1_3.Y);
			graphics.DrawLine(pen2, pt1, pt2);
			graphics.DrawLine(pen2, pt1_1, pt2_2);
			graphics.DrawLine(pen2, pt1_2, pt2_1);
			graphics.DrawLine(pen2, pt1_3, pt2_3);
			graphics.FillEllipse(new SolidBrush(Color.FromArgb(235, 94, 71)), new RectangleF(centerPoint.X - 2, centerPoint.Y - 2, 4, 4));
			graphics.Dispose();

			picBox.Image = newImage;
		}

		/// <summary>
		/// Records the marker, frame and preset as the snapshot that afterClose saves, then resizes
		/// the shape if needed. A SystemException from any of this is swallowed, so the form is
		/// still disposed, afterClose runs and the PowerPoint window is activated.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BtnOk_Click(object sender, EventArgs e) {
			try {
				if (snapshot == null) {
					snapshot = new CropSnapshot();
				}
				snapshot.Origin.X = centerPoint.X;
				snapshot.Origin.Y = centerPoint.Y;
				snapshot.Bounds.X = cropBounds.X;
				snapshot.Bounds.Y = cropBounds.Y;
				snapshot.Bounds.Width = cropBounds.Width;
				snapshot.Bounds.Height = cropBounds.Height;
				// The combo item index is cast directly, so its item order and CropPreset must
				// agree.
				snapshot.Preset = (CropPreset)quickBox.SelectedIndex;
				// The shape is only changed when the centre moved or the frame differs from the
				// drawn image size. Otherwise confirming leaves the shape untouched.
				if (Math.Abs(offset.X) > 0.000001f ||
					Math.Abs(offset.Y) > 0.000001f ||
					!GeometryHelper.FloatApproxEqual(cropBounds.Width, imageBounds.Width, 0.00001f) ||
					!GeometryHelper.FloatApproxEqual(cropBounds.Height, imageBounds.Height, 0.00001f)) {
					//设置偏移量
					ShapeArranger.TagShapeName(shape, -1, StringTable.GetString2(60354));
					// Each factor is (2|offset| + size) / size, with size 1 for a zero dimension.
					// Example: width 100 and offset.X 20 give 1.4. A 140-wide box whose left edge
					// stays put has its middle at 70, which is the marker's distance from that
					// edge (50 + 20).
					float w = Math.Abs(offset.X);
					float h = Math.Abs(offset.Y);
					w = (2 * w + (shape.Width != 0 ? shape.Width : 1)) / (shape.Width != 0 ? shape.Width : 1);
					h = (2 * h + (!GeometryHelper.FloatApproxEqual(shape.Height, 0, 0.00001f) ? shape.Height : 1)) / (!GeometryHelper.FloatApproxEqual(shape.Height, 0, 0.00001f) ? shape.Height : 1);
					// The anchor is the side or corner opposite the marker's direction. A marker
					// up and left (both offsets negative) anchors BottomRight, and a marker to the
					// right only anchors Left. In these eight anchor branches only the offsets set
					// the factors; the frame size plays no part.
					if (offset.X < 0 && offset.Y < 0) {
						ShapeArranger.GetInstance().ResizeShapeAligned(shape, w, h, ShapeArranger.AnchorPosition.BottomRight);
					} else if (Math.Abs(offset.X) < 0.000001 && offset.Y < 0) {
						ShapeArranger.GetInstance().ResizeShapeAligned(shape, w, h, ShapeArranger.AnchorPosition.Bottom);
					} else if (offset.X > 0 && offset.Y < 0) {
						ShapeArranger.GetInstance().ResizeShapeAligned(shape, w, h, ShapeArranger.AnchorPosition.BottomLeft);
					} else if (offset.X > 0 &&
						Math.Abs(offset.Y) < 0.000001) {
						ShapeArranger.GetInstance().ResizeShapeAligned(shape, w, h, ShapeArranger.AnchorPosition.Left);
					} else if (offset.X > 0 && offset.Y > 0) {
						ShapeArranger.GetInstance().ResizeShapeAligned(shape, w, h, ShapeArranger.AnchorPosition.TopLeft);
					} else if (Math.Abs(offset.X) < 0.000001 && offset.Y > 0) {
						ShapeArranger.GetInstance().ResizeShapeAligned(shape, w, h, ShapeArranger.AnchorPosition.Top);
					} else if (offset.X < 0 && offset.Y > 0) {
						ShapeArranger.GetInstance().ResizeShapeAligned(shape, w, h, ShapeArranger.AnchorPosition.TopRight);
					} else if (offset.X < 0 &&
						Math.Abs(offset.Y) < 0.000001) {
						ShapeArranger.GetInstance().ResizeShapeAligned(shape, w, h, ShapeArranger.AnchorPosition.Right);
					} else {
						// This branch runs only when both offsets are effectively zero, so the
						// frame size decided the resize. The size is scaled about the centre by
						// frame size divided by drawn image size. A zero shape dimension gives a factor
						// of 0 instead of dividing by zero.
						w = !GeometryHelper.FloatApproxEqual(shape.Width, 0, 0.00001f) ? cropBounds.Width / imageBounds.Width : 0;
						h = !GeometryHelper.FloatApproxEqual(shape.Height, 0, 0.00001f) ? cropBounds.Height / imageBounds.Height : 0;
						ShapeArranger.GetInstance().ResizeShapeAligned(shape, w, h, ShapeArranger.AnchorPosition.Center);
					}
				}
			} catch (SystemException) {
			}
			Dispose();
			afterClose();
			AnimationStore.CurrentAnimation.Application.Activate();
		}

		/// <summary>
		/// Turning guides off also leaves Free mode, so the frame and handles disappear unless the
		/// last hit was the frame body.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void IsWriteGuideLine_CheckStateChanged(object sender, EventArgs e) {
			if (!isWriteGuideLine.Checked) {
				cropMode = CropMode.Adsorb;
			}
			Redraw();
		}


		/// <summary>
		/// Saves the snapshot and removes this form from the cache before the base close logic
		/// runs, so a later GetOrCreate for the same shape builds a fresh form.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void afterClose() {
			SaveHistory();
			openForms.Remove(shape);
			base.afterClose();
		}

		/// <summary>
		/// Moves the marker to match a typed X offset: centre X = zoom × displayScale × offset +
		/// half the canvas width. First, displayScale shrinks while the shape doesn't fit, e.g. a
		/// 500-wide shape on a 378 canvas gives 0.756, and a repeat call multiplies by 378/378 = 1.
		/// Example: zoom 1, displayScale 1, canvas 378 and offset 20 give X 209. Text that isn't a
		/// number makes Convert.ToSingle throw.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OffsetX_ValueChanged(object sender, EventArgs e) {
			float width = (!GeometryHelper.FloatApproxEqual(shape.Width, 0, 0.00001f) ? shape.Width : 1) * displayScale;
			float height = (!GeometryHelper.FloatApproxEqual(shape.Height, 0, 0.00001f) ? shape.Height : 1) * displayScale;
			if (canvasSize.Width <= width ||
				canvasSize.Height <= height) {
				if ((!GeometryHelper.FloatApproxEqual(shape.Width, 0, 0.00001f) ? shape.Width : 1) > height) {
					displayScale *= canvasSize.Width / width;
				} else {
					displayScale *= canvasSize.Height / height;
				}
			}
			offset.X = Convert.ToSingle(offsetX.Text);
			centerPoint.X = zoom * displayScale * offset.X + canvasSize.Width / 2f;
			Redraw();
		}

		/// <summary>
		/// Same as OffsetX_ValueChanged for the vertical axis, using half the canvas height.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OffsetY_ValueChanged(object sender, EventArgs e) {
			float width = (!GeometryHelper.FloatApproxEqual(shape.Width, 0, 0.00001f) ? shape.Width : 1) * displayScale;
			float height = (!GeometryHelper.FloatApproxEqual(shape.Height, 0, 0.00001f) ? shape.Height : 1) * displayScale;
			if (canvasSize.Width <= width ||
				canvasSize.Height <= height) {
				if ((!GeometryHelper.FloatApproxEqual(shape.Width, 0, 0.00001f) ? shape.Width : 1) > height) {
					displayScale *= canvasSize.Width / width;
				} else {
					displayScale *= canvasSize.Height / height;
				}
			}
			offset.Y = Convert.ToSingle(offsetY.Text);
			centerPoint.Y = zoom * displayScale * offset.Y + canvasSize.Height / 2f;
			Redraw();
		}

		/// <summary>
		/// Resizes the frame symmetrically about its centre by moving X left by half the growth.
		/// Example: width 200 at X 50, typed as 240, gives X 30. dragStartBounds is synced so the
		/// next drag starts from this frame, and the change switches to Free mode with guides
		/// shown.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Width_ValueChanged(object sender, EventArgs e) {
			cropBounds.X -= ((float)Convert.ToDouble(width.Text) - cropBounds.Width) / 2;
			dragStartBounds.X = cropBounds.X;
			cropBounds.Width = (float)Convert.ToDouble(width.Text);
			dragStartBounds.Width = cropBounds.Width;
			UpdateCropBounds(new SizeF(0, 0));
			cropMode = CropMode.Free;
			isWriteGuideLine.Checked = cropMode == CropMode.Free;
			Redraw();
		}

		/// <summary>
		/// Vertical twin of Width_ValueChanged: Y moves up by half the growth, e.g. height 100 at Y
		/// 40 typed as 140 gives Y 20.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Height_ValueChanged(object sender, EventArgs e) {
			cropBounds.Y -= ((float)Convert.ToDouble(height.Text) - cropBounds.Height) / 2;
			dragStartBounds.Y = cropBounds.Y;
			cropBounds.Height = (float)Convert.ToDouble(height.Text);
			dragStartBounds.Height = cropBounds.Height;
			UpdateCropBounds(new SizeF(0, 0));
			cropMode = CropMode.Free;
			isWriteGuideLine.Checked = cropMode == CropMode.Free;
			Redraw();
		}

		/// <summary>
		/// With guides on or in Free mode, a pressed pointer either applies the total movement
		/// since the press to dragStartBounds (resize) or makes the marker follow the pointer.
		/// Without a press, it hit-tests to set activeHandle and the cursor. With guides off, only
		/// the cursor is updated and the preview repainted; the marker then moves on MouseUp.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PicBox_MouseMove(object sender, MouseEventArgs e) {
			int ptLen = GeometryHelper.ScaleIntToDpi(10);
			if (isWriteGuideLine.Checked ||
				cropMode == CropMode.Free) {
				if (isMouseDown) {
					if (isResizing) {
						SizeF delta = new SizeF(e.Location.X - dragStartPoint.X, e.Location.Y - dragStartPoint.Y);
						UpdateCropBounds(delta);
					} else {
						centerPoint = e.Location;
					}
					Redraw();
				} else {
					activeHandle = HitTest(e.Location);
					if (activeHandle == DragHandle.None ||
						activeHandle == DragHandle.Move) {
						PointF pointCenter = new PointF(centerPoint.X - circleSize / 2, centerPoint.Y - circleSize / 2);
						// The hand-cursor zone starts at the circle's top-left corner and is ptLen
						// wider and taller than the circle.
						RectangleF rectangleF = new RectangleF(pointCenter, new SizeF(circleSize + ptLen, circleSize + ptLen));
						Cursor = rectangleF.Contains(e.Location) ? Cursors.Hand : Cursors.Arrow;
					} else {
						SetCursorForHandle(activeHandle);
					}
				}
			} else {
				PointF pointCenter = new PointF(centerPoint.X - circleSize / 2, centerPoint.Y - circleSize / 2);
				RectangleF rectangleF = new RectangleF(pointCenter, new SizeF(circleSize + ptLen, circleSize + ptLen));
				Cursor = rectangleF.Contains(e.Location) ? Cursors.Hand : Cursors.Arrow;
				Redraw();
			}
		}

		/// <summary>
		/// 判定控制点
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsNearPoint(PointF target, PointF loc) {
			//每个小框框的范围
			RectangleF rectangleF = new RectangleF(target.X - 4, target.Y - 4, 8, 8);
			// The hit box is a fixed 8 x 8 px around the handle and is not DPI-scaled, while the
			// drawn squares use a DPI-scaled 6 px.
			return rectangleF.Contains(loc);
		}

		/// <summary>
		/// 判断鼠标焦点
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private DragHandle HitTest(PointF loc) {
			// Handles are tested before the frame body, so a handle on the frame edge wins over
			// Move. IndexOf returns the first equal point, so if two handles coincide, as on a
			// zero-width frame, the lower index is reported.
			foreach (PointF p in HandlePoints) {
				if (IsNearPoint(p, loc)) {
					return (DragHandle)HandlePoints.IndexOf(p);
				}
			}
			if (cropBounds.Contains(loc)) {
				return DragHandle.Move;
			}
			return DragHandle.None;
		}

		/// <summary>
		/// Maps each handle to the pan cursor pointing its way; Move, None and any other value get
		/// the arrow.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SetCursorForHandle(DragHandle repElement) {
			switch (repElement) {
				case DragHandle.Left_Top:
					Cursor = Cursors.PanNW;
					break;
				case DragHandle.Top:
					Cursor = Cursors.PanNorth;
					break;
				case DragHandle.Right_Top:
					Cursor = Cursors.PanNE;
					break;
				case DragHandle.Right:
					Cursor = Cursors.PanEast;
					break;
				case DragHandle.Right_Bottom:
					Cursor = Cursors.PanSE;
					break;
				case DragHandle.Bottom:
					Cursor = Cursors.PanSouth;
					break;
				case DragHandle.Left_Bottom:
					Cursor = Cursors.PanSW;
					break;
				case DragHandle.Left:
					Cursor = Cursors.PanWest;
					break;
				default:
					Cursor = Cursors.Arrow;
					break;
			}
		}

		/// <summary>
		/// Releasing without a resize drops the marker at the release point, so a plain click
		/// anywhere moves it. Releasing a resize commits the frame into dragStartBounds, so the
		/// next drag builds on it. Releasing after a frame-body hit turns guides on.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PicBox_MouseUp(object sender, MouseEventArgs e) {
			if (!isResizing) {
				centerPoint = e.Location;
			} else {
				dragStartBounds = new RectangleF(cropBounds.X, cropBounds.Y, cropBounds.Width, cropBounds.Height);
			}
			isMouseDown = false;
			Cursor = Cursors.Arrow;
			isResizing = false;
			if (activeHandle == DragHandle.Move) {
				isWriteGuideLine.Checked = true;
			}
			Redraw();
		}

		/// <summary>
		/// A press on a handle starts a resize from the press point. A press elsewhere starts a
		/// marker drag only when it falls inside the circle, tested with an ellipse path.
		/// isResizing is cleared in that branch, so MouseUp treats the release as a marker drop.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PicBox_MouseDown(object sender, MouseEventArgs e) {
			activeHandle = HitTest(e.Location);
			if (activeHandle == DragHandle.None ||
				activeHandle == DragHandle.Move) {
				GraphicsPath graphicsPath = new GraphicsPath();
				PointF pointCenter = new PointF(centerPoint.X - circleSize / 2, centerPoint.Y - circleSize / 2);
				graphicsPath.AddEllipse(new RectangleF(pointCenter, new Size(circleSize, circleSize)));
				if (graphicsPath.IsVisible(e.Location)) {
					isMouseDown = true;
					Cursor = Cursors.Hand;
				}
				isResizing = false;
				Redraw();
			} else {
				isMouseDown = true;
				dragStartPoint = e.Location;
				isResizing = true;
			}
		}

		/// <summary>
		/// Applies a frame preset by combo index and repaints; index 0 only repaints. Presets 1 to
		/// 3 place the frame relative to the picture and put the marker at the frame centre. They
		/// then call UpdateCropBounds with a zero delta to refresh the sizes and handles. Any
		/// exception is swallowed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void QuickBox_SelectedIndexChanged(object sender, EventArgs e) {
			try {
				FlatComboBox quickBox = sender as FlatComboBox;
				if (quickBox != null) {
					switch (quickBox.SelectedIndex) {
						case 1:
							//占位矩形左右拼接
							cropBounds.Width = imageBounds.Width * 2;
							dragStartBounds.Width = cropBounds.Width;
							dragStartBounds.Height = imageBounds.Height;
							cropBounds.Height = imageBounds.Height;
							cropBounds.X = imageBounds.X;
							cropBounds.Y = imageBounds.Y;
							dragStartBounds.X = cropBounds.X;
							dragStartBounds.Y = cropBounds.Y;
							centerPoint.X = cropBounds.X + cropBounds.Width / 2;
							centerPoint.Y = cropBounds.Y + cropBounds.Height / 2;
							UpdateCropBounds(new SizeF(0, 0));
							break;
						case 2:
							//占位矩形上下拼接
							cropBounds.Height = imageBounds.Height * 2;
							dragStartBounds.Height = cropBounds.Height;
							dragStartBounds.Width = imageBounds.Width;
							cropBounds.Width = imageBounds.Width;
							cropBounds.X = imageBounds.X;
							cropBounds.Y = imageBounds.Y;
							dragStartBounds.X = cropBounds.X;
							dragStartBounds.Y = cropBounds.Y;
							centerPoint.X = cropBounds.X + cropBounds.Width / 2;
							centerPoint.Y = cropBounds.Y + cropBounds.Height / 2;
							UpdateCropBounds(new SizeF(0, 0));
							break;
						case 3:
							// The frame is doubled both ways and centred on the picture, so the
							// marker sits at the picture centre and the frame is twice the picture
							// size on each axis.
							cropBounds.Width = imageBounds.Width * 2;
							dragStartBounds.Width = cropBounds.Width;
							cropBounds.Height = imageBounds.Height * 2;
							dragStartBounds.Height = cropBounds.Height;
							cropBounds.X = imageBounds.X - imageBounds.Width / 2;
							cropBounds.Y = imageBounds.Y - imageBounds.Height / 2;
							dragStartBounds.X = cropBounds.X;
							dragStartBounds.Y = cropBounds.Y;
							centerPoint.X = cropBounds.X + cropBounds.Width / 2;
							centerPoint.Y = cropBounds.Y + cropBounds.Height / 2;
							UpdateCropBounds(new SizeF(0, 0));
							break;
						case 4:
							try {
								// The history file is read only when no snapshot is in memory yet.
								// Missing attributes default to 0, and the loaded preset index is
								// stored but not applied to the combo.
								if (snapshot == null && EnsureHistoryFile()) {
									EncryptedXmlDocument history = new EncryptedXmlDocument();
									history.Load(historyFilePath);
									XmlElement element = history.SelectSingleNode(StringTable.GetString2(371482)) as XmlElement;
									if (element != null) {
										snapshot = new CropSnapshot();
										snapshot.Origin.X = element.HasAttribute(StringTable.GetString2(371540)) ? (float)Convert.ToDouble(element.GetAttribute(StringTable.GetString2(371540))) : 0;
										snapshot.Origin.Y = element.HasAttribute(StringTable.GetString2(371558)) ? (float)Convert.ToDouble(element.GetAttribute(StringTable.GetString2(371558))) : 0;
										snapshot.Bounds.X = element.HasAttribute(StringTable.GetString2(371576)) ? (float)Convert.ToDouble(element.GetAttribute(StringTable.GetString2(371576))) : 0;
										snapshot.Bounds.Y = element.HasAttribute(StringTable.GetString2(371590)) ? (float)Convert.ToDouble(element.GetAttribute(StringTable.GetString2(371590))) : 0;
										snapshot.Bounds.Width = element.HasAttribute(StringTable.GetString2(371604)) ? (float)Convert.ToDouble(element.GetAttribute(StringTable.GetString2(371604))) : 0;
										snapshot.Bounds.Height = element.HasAttribute(StringTable.GetString2(371618)) ? (float)Convert.ToDouble(element.GetAttribute(StringTable.GetString2(371618))) : 0;
										snapshot.Preset = (CropPreset)(element.HasAttribute(StringTable.GetString2(371632)) ? Convert.ToInt32(element.GetAttribute(StringTable.GetString2(371632))) : 0);
									}
								}
								// Applies the snapshot's frame and marker, also as the drag base.
								if (snapshot != null) {
									cropBounds.X = snapshot.Bounds.X;
									cropBounds.Y = snapshot.Bounds.Y;
									cropBounds.Width = snapshot.Bounds.Width;
									cropBounds.Height = snapshot.Bounds.Height;
									dragStartBounds.X = snapshot.Bounds.X;
									dragStartBounds.Y = snapshot.Bounds.Y;
									dragStartBounds.Width = snapshot.Bounds.Width;
									dragStartBounds.Height = snapshot.Bounds.Height;
									centerPoint.X = snapshot.Origin.X;
									centerPoint.Y = snapshot.Origin.Y;
								}
							} catch {
							}

							break;
					}
					Redraw();
				}
			} catch {
			}
		}


		/// <summary>
		/// Returns true when the history file loads and has a root element; otherwise it writes a
		/// new document with a root and one empty child element and returns true. A file that loads
		/// without a root is overwritten. Any exception, including a file that fails to load,
		/// returns false and leaves the file as it is.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool EnsureHistoryFile() {
			try {
				EncryptedXmlDocument record;
				if (File.Exists(historyFilePath)) {
					record = new EncryptedXmlDocument();
					record.Load(historyFilePath);
					if (record.DocumentElement != null) return true;
				}
				EncryptedXmlDocument document = new EncryptedXmlDocument();
				document.CreateXmlDeclaration(StringTable.GetString2(71912), StringTable.GetString2(71922), null);
				XmlElement rootElement = document.CreateElement(StringTable.GetString2(94558));
				XmlElement RectXml = document.CreateElement(StringTable.GetString2(371644));
				rootElement.AppendChild(RectXml);
				document.AppendChild(rootElement);
				document.Save(historyFilePath);
				return true;
			} catch {
				return false;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveHistory() {
			try {
				if (EnsureHistoryFile()) {
					EncryptedXmlDocument record = new EncryptedXmlDocument();
					record.Load(historyFilePath);
					XmlNode historyXml = record.SelectSingleNode(StringTable.GetString2(94558));
					if (historyXml == null) {
						historyXml = record.CreateElement(StringTable.GetString2(94558));
						record.AppendChild(historyXml);
					}
					XmlElement node = record.SelectSingleNode(StringTable.GetString2(371482)) as XmlElement;
					if (node == null) {
						node = record.CreateElement(StringTable.GetString2(371644));
						historyXml.AppendChild(node);
					}
					node.SetAttribute(StringTable.GetString2(371540), snapshot.Origin.X.ToString());
					node.SetAttribute(StringTable.GetString2(371558), snapshot.Origin.Y.ToString());
					node.SetAttribute(StringTable.GetString2(371576), snapshot.Bounds.X.ToString());
					node.SetAttribute(StringTable.GetString2(371590), snapshot.Bounds.Y.ToString());
					node.SetAttribute(StringTable.GetString2(371604), snapshot.Bounds.Width.ToString());
					node.SetAttribute(StringTable.GetString2(371618), snapshot.Bounds.Height.ToString());
					node.SetAttribute(StringTable.GetString2(371632), ((int)snapshot.Preset).ToString());
					record.Save(historyFilePath);
				}
			} catch {
			}
		}

		/// <summary>
		/// Toggles between Free and Adsorb mode, and the checkbox mirrors the new mode.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PicBox_MouseDoubleClick(object sender, MouseEventArgs e) {
			cropMode = cropMode == CropMode.Free ? CropMode.Adsorb : CropMode.Free;
			isWriteGuideLine.Checked = cropMode == CropMode.Free;
			Redraw();
		}

		/// <summary>
		/// 鼠标滚轮
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PicBox_MouseWheel(object sender, MouseEventArgs e) {
			// Only Control alone zooms; plain scrolling or Control with another modifier does
			// nothing here.
			if (ModifierKeys == Keys.Control) {
				// One standard wheel notch (delta 120) changes zoom by 0.1. Zoom is clamped to the
				// range above 0 up to 1, so the preview can shrink but never magnify.
				zoom += e.Delta * 1f / 1200;
				if (zoom >= 1) {
					zoom = 1;
				} else if (zoom <= 0.000001f) {
					// At or below zero the step is taken back, so zoom 0.1 minus one notch returns
					// to 0.1.
					zoom -= e.Delta * 1f / 1200;
				}
				Redraw();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout: picBox fills a scrolling panel in the left 70% column, and the right
		/// panel holds the preset combo, the offset and size boxes and the guide checkbox. The
		/// mouse, value-change and click handlers are wired here. The combo's five items, in order,
		/// are the indices that QuickBox_SelectedIndexChanged switches on and BtnOk_Click casts to
		/// CropPreset.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShapeCropForm));
			this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
			this.panel4 = new DesignPanel();
			this.isWriteGuideLine = new SyvoMex.AnimCheckBox();
			this.labelX13 = new DefaultLabel();
			this.labelX11 = new DefaultLabel();
			this.height = new NumericUpDown2();
			this.width = new NumericUpDown2();
			this.labelX10 = new DefaultLabel();
			this.labelX9 = new DefaultLabel();
			this.labelX7 = new DefaultLabel();
			this.offsetY = new NumericUpDown2();
			this.offsetX = new NumericUpDown2();
			this.quickBox = new FlatComboBox();
			this.labelX14 = new DefaultLabel();
			this.labelX2 = new DefaultLabel();
			this.pInPic = new DesignPanel();
			this.picBox = new System.Windows.Forms.PictureBox();
			this.btnOk = new RoundedButton();
			this.labelX1 = new DefaultLabel();
			this.labelX3 = new DefaultLabel();
			this.tableLayoutPanel5.SuspendLayout();
			this.panel4.SuspendLayout();
			this.pInPic.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
			this.SuspendLayout();
			this.tableLayoutPanel5.ColumnCount = 2;
			this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70.08696F));
			this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 29.91304F));
			this.tableLayoutPanel5.Controls.Add(this.panel4, 1, 0);
			this.tableLayoutPanel5.Controls.Add(this.pInPic, 0, 0);
			this.tableLayoutPanel5.Location = new System.Drawing.Point(15, 62);
			this.tableLayoutPanel5.Name = "tableLayoutPanel5";
			this.tableLayoutPanel5.RowCount = 1;
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel5.Size = new System.Drawing.Size(551, 275);
			this.tableLayoutPanel5.TabIndex = 2;
			this.panel4.DrawBottomLine = true;
			this.panel4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
			this.panel4.DrawLeftLine = true;
			this.panel4.DrawRightLine = true;
			this.panel4.DrawTopLine = true;
			this.panel4.ShowBorder = true;
			this.panel4.BorderWidth = 2;
			this.panel4.Controls.Add(this.isWriteGuideLine);
			this.panel4.Controls.Add(this.labelX13);
			this.panel4.Controls.Add(this.labelX11);
			this.panel4.Controls.Add(this.height);
			this.panel4.Controls.Add(this.width);
			this.panel4.Controls.Add(this.labelX10);
			this.panel4.Controls.Add(this.labelX9);
			this.panel4.Controls.Add(this.labelX7);
			this.panel4.Controls.Add(this.offsetY);
			this.panel4.Controls.Add(this.offsetX);
			this.panel4.Controls.Add(this.quickBox);
			this.panel4.Controls.Add(this.labelX14);
			this.panel4.Controls.Add(this.labelX2);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel4.Location = new System.Drawing.Point(389, 3);
			this.panel4.Name = "panel4";
			this.panel4.RightBorderOffset = 0;
			this.panel4.Size = new System.Drawing.Size(159, 269);
			this.panel4.TabIndex = 1;
			this.isWriteGuideLine.AutoSize = true;
			this.isWriteGuideLine.BackColor = System.Drawing.Color.Transparent;
			this.isWriteGuideLine.BindData = null;
			this.isWriteGuideLine.BRectangle = true;
			this.isWriteGuideLine.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.isWriteGuideLine.ForeColor = System.Drawing.Color.DimGray;
			this.isWriteGuideLine.Location = new System.Drawing.Point(18, 236);
			this.isWriteGuideLine.Name = "isWriteGuideLine";
			this.isWriteGuideLine.Size = new System.Drawing.Size(87, 21);
			this.isWriteGuideLine.TabIndex = 9;
			this.isWriteGuideLine.Text = "对齐辅助线";
			this.isWriteGuideLine.UseVisualStyleBackColor = false;
			this.isWriteGuideLine.CheckStateChanged += new System.EventHandler(this.IsWriteGuideLine_CheckStateChanged);
			this.labelX13.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelX13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(88)))), ((int)(((byte)(88)))));
			this.labelX13.Location = new System.Drawing.Point(22, 204);
			this.labelX13.Name = "labelX13";
			this.labelX13.Size = new System.Drawing.Size(32, 17);
			this.labelX13.TabIndex = 7;
			this.labelX13.Text = "高:";
			this.labelX11.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelX11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(88)))), ((int)(((byte)(88)))));
			this.labelX11.Location = new System.Drawing.Point(21, 174);
			this.labelX11.Name = "labelX11";
			this.labelX11.Size = new System.Drawing.Size(32, 17);
			this.labelX11.TabIndex = 8;
			this.labelX11.Text = "宽:";
			this.height.BoundControl = null;
			this.height.SetTagValue(null);
			this.height.LayoutType = NumericUpDown2.LayoutKind.Decimal;
			this.height.DecimalPlaces = 2;
			this.height.ShowUnit = true;
			this.height.SetHideSelection(true);
			this.height.StepSize = 1F;
			this.height.ValueType = NumericTextBox.InputType.Single;
			this.height.Location = new System.Drawing.Point(62, 202);
			this.height.Margin = new System.Windows.Forms.Padding(1);
			this.height.MaximumValue = 2147483647D;
			this.height.SetMaxLength(32767);
			this.height.MinimumValue = 0D;
			this.height.MinimumSize = new System.Drawing.Size(0, 18);
			this.height.MixedState = false;
			this.height.SetMultiline(true);
			this.height.Name = "height";
			this.height.Size = new System.Drawing.Size(91, 22);
			this.height.UnitSuffix = "";
			this.height.TabIndex = 5;
			this.height.Text = "0";
			this.height.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
			this.height.TextColor = System.Drawing.SystemColors.WindowText;
			this.height.AddValueChangedHandler(new System.EventHandler(this.Height_ValueChanged));
			this.width.BoundControl = null;
			this.width.SetTagValue(null);
			this.width.LayoutType = NumericUpDown2.LayoutKind.Decimal;
			this.width.DecimalPlaces = 2;
			this.width.ShowUnit = true;
			this.width.SetHideSelection(true);
			this.width.StepSize = 1F;
			this.width.ValueType = NumericTextBox.InputType.Single;
			this.width.Location = new System.Drawing.Point(62, 172);
			this.width.Margin = new System.Windows.Forms.Padding(1);
			this.width.MaximumValue = 2147483647D;
			this.width.SetMaxLength(32767);
			this.width.MinimumValue = 0D;
			this.width.MinimumSize = new System.Drawing.Size(0, 18);
			this.width.MixedState = false;
			this.width.SetMultiline(true);
			this.width.Name = "width";
			this.width.Size = new System.Drawing.Size(91, 22);
			this.width.UnitSuffix = "";
			this.width.TabIndex = 6;
			this.width.Text = "0";
			this.width.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
			this.width.TextColor = System.Drawing.SystemColors.WindowText;
			this.width.AddValueChangedHandler(new System.EventHandler(this.Width_ValueChanged));
			this.labelX10.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelX10.ForeColor = System.Drawing.Color.Black;
			this.labelX10.Location = new System.Drawing.Point(10, 151);
			this.labelX10.Name = "labelX10";
			this.labelX10.Size = new System.Drawing.Size(56, 17);
			this.labelX10.TabIndex = 4;
			this.labelX10.Text = "动态大小";
			this.labelX9.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelX9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(88)))), ((int)(((byte)(88)))));
			this.labelX9.Location = new System.Drawing.Point(18, 118);
			this.labelX9.Name = "labelX9";
			this.labelX9.Size = new System.Drawing.Size(39, 17);
			this.labelX9.TabIndex = 3;
			this.labelX9.Text = "Y偏移:";
			this.labelX7.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelX7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(88)))), ((int)(((byte)(88)))));
			this.labelX7.Location = new System.Drawing.Point(18, 89);
			this.labelX7.Name = "labelX7";
			this.labelX7.Size = new System.Drawing.Size(40, 17);
			this.labelX7.TabIndex = 3;
			this.labelX7.Text = "X偏移:";
			this.offsetY.BoundControl = null;
			this.offsetY.SetTagValue(null);
			this.offsetY.LayoutType = NumericUpDown2.LayoutKind.Decimal;
			this.offsetY.DecimalPlaces = 2;
			this.offsetY.ShowUnit = true;
			this.offsetY.SetHideSelection(true);
			this.offsetY.StepSize = 0.01F;
			this.offsetY.ValueType = NumericTextBox.InputType.Single;
			this.offsetY.Location = new System.Drawing.Point(62, 116);
			this.offsetY.Margin = new System.Windows.Forms.Padding(1);
			this.offsetY.MaximumValue = 2147483647D;
			this.offsetY.SetMaxLength(32767);
			this.offsetY.MinimumValue = -100D;
			this.offsetY.MinimumSize = new System.Drawing.Size(0, 18);
			this.offsetY.MixedState = false;
			this.offsetY.SetMultiline(true);
			this.offsetY.Name = "offsetY";
			this.offsetY.Size = new System.Drawing.Size(91, 22);
			this.offsetY.UnitSuffix = "";
			this.offsetY.TabIndex = 2;
			this.offsetY.Text = "0";
			this.offsetY.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
			this.offsetY.TextColor = System.Drawing.SystemColors.WindowText;
			this.offsetY.AddValueChangedHandler(new System.EventHandler(this.OffsetY_ValueChanged));
			this.offsetX.BoundControl = null;
			this.offsetX.SetTagValue(null);
			this.offsetX.LayoutType = NumericUpDown2.LayoutKind.Decimal;
			this.offsetX.DecimalPlaces = 2;
			this.offsetX.ShowUnit = true;
			this.offsetX.SetHideSelection(true);
			this.offsetX.StepSize = 0.01F;
			this.offsetX.ValueType = NumericTextBox.InputType.Single;
			this.offsetX.Location = new System.Drawing.Point(62, 86);
			this.offsetX.Margin = new System.Windows.Forms.Padding(1);
			this.offsetX.MaximumValue = 2147483647D;
			this.offsetX.SetMaxLength(32767);
			this.offsetX.MinimumValue = -100D;
			this.offsetX.MinimumSize = new System.Drawing.Size(0, 18);
			this.offsetX.MixedState = false;
			this.offsetX.SetMultiline(true);
			this.offsetX.Name = "offsetX";
			this.offsetX.Size = new System.Drawing.Size(91, 22);
			this.offsetX.UnitSuffix = "";
			this.offsetX.TabIndex = 2;
			this.offsetX.Text = "0";
			this.offsetX.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
			this.offsetX.TextColor = System.Drawing.SystemColors.WindowText;
			this.offsetX.AddValueChangedHandler(new System.EventHandler(this.OffsetX_ValueChanged));
			this.quickBox.BackColor = System.Drawing.Color.White;
			this.quickBox.SetTag(null);
			this.quickBox.HoverBorderColor = System.Drawing.Color.Red;
			this.quickBox.BorderColor = System.Drawing.Color.LightGray;
			this.quickBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.quickBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.quickBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.quickBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.quickBox.ForeColor = System.Drawing.Color.Black;
			this.quickBox.FormattingEnabled = true;
			this.quickBox.SetArrowColor(System.Drawing.Color.Black);
			this.quickBox.SetItemHeight(15);
			this.quickBox.Items.AddRange(new object[] {
            "无对齐",
            "左右拼接",
            "上下拼接",
            "全向拼接",
            "自定义"});
			this.quickBox.Location = new System.Drawing.Point(13, 31);
			this.quickBox.MaxDropDownItems = 100;
			this.quickBox.Name = "quickBox";
			this.quickBox.SetHighlightColor(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234))))));
			this.quickBox.Size = new System.Drawing.Size(140, 21);
			this.quickBox.TabIndex = 1;
			this.quickBox.SelectedIndexChanged += new System.EventHandler(this.QuickBox_SelectedIndexChanged);
			this.labelX14.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelX14.ForeColor = System.Drawing.Color.Black;
			this.labelX14.Location = new System.Drawing.Point(10, 66);
			this.labelX14.Name = "labelX14";
			this.labelX14.Size = new System.Drawing.Size(56, 17);
			this.labelX14.TabIndex = 0;
			this.labelX14.Text = "对齐方式";
			this.labelX2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelX2.ForeColor = System.Drawing.Color.Black;
			this.labelX2.Location = new System.Drawing.Point(9, 9);
			this.labelX2.Name = "labelX2";
			this.labelX2.Size = new System.Drawing.Size(56, 17);
			this.labelX2.TabIndex = 0;
			this.labelX2.Text = "参数表";
			this.pInPic.AutoScroll = true;
			this.pInPic.DrawBottomLine = true;
			this.pInPic.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
			this.pInPic.DrawLeftLine = true;
			this.pInPic.DrawRightLine = true;
			this.pInPic.DrawTopLine = true;
			this.pInPic.ShowBorder = true;
			this.pInPic.BorderWidth = 2;
			this.pInPic.Controls.Add(this.picBox);
			this.pInPic.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pInPic.Location = new System.Drawing.Point(3, 3);
			this.pInPic.Name = "pInPic";
			this.pInPic.RightBorderOffset = 0;
			this.pInPic.Padding = new System.Windows.Forms.Padding(1);
			this.pInPic.Size = new System.Drawing.Size(380, 269);
			this.pInPic.TabIndex = 2;
			this.picBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picBox.Location = new System.Drawing.Point(1, 1);
			this.picBox.Name = "picBox";
			this.picBox.Padding = new System.Windows.Forms.Padding(3);
			this.picBox.Size = new System.Drawing.Size(378, 267);
			this.picBox.TabIndex = 0;
			this.picBox.TabStop = false;
			this.picBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PicBox_MouseDoubleClick);
			this.picBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicBox_MouseDown);
			this.picBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicBox_MouseMove);
			this.picBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicBox_MouseUp);
			this.btnOk.AutoSize = false;
			this.btnOk.BackColor = System.Drawing.Color.White;
			this.btnOk.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.btnOk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
			this.btnOk.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(115)))), ((int)(((byte)(94)))));
			this.btnOk.PressedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(84)))), ((int)(((byte)(61)))));
			this.btnOk.BorderWidth = 1;
			this.btnOk.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
			this.btnOk.ButtonFont = new System.Drawing.Font("微软雅黑", 9F);
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnOk.DisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.btnOk.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.btnOk.ForeColor = System.Drawing.Color.Transparent;
			this.btnOk.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(115)))), ((int)(((byte)(94)))));
			this.btnOk.Location = new System.Drawing.Point(466, 352);
			this.btnOk.Margin = new System.Windows.Forms.Padding(0);
			this.btnOk.Name = "btnOk";
			this.btnOk.PressedColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(84)))), ((int)(((byte)(61)))));
			this.btnOk.Radius = 2;
			this.btnOk.ShowBorder = false;
			this.btnOk.Size = new System.Drawing.Size(98, 26);
			this.btnOk.TabIndex = 10;
			this.btnOk.TabStop = false;
			this.btnOk.Text = "确定";
			this.btnOk.TextColor = System.Drawing.Color.White;
			this.btnOk.HoverTextColor = System.Drawing.Color.White;
			this.btnOk.Click += new System.EventHandler(this.BtnOk_Click);
			this.labelX1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelX1.ForeColor = System.Drawing.Color.Black;
			this.labelX1.Location = new System.Drawing.Point(16, 41);
			this.labelX1.Name = "labelX1";
			this.labelX1.Size = new System.Drawing.Size(56, 17);
			this.labelX1.TabIndex = 11;
			this.labelX1.Text = "占位编号";
			this.labelX3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelX3.ForeColor = System.Drawing.Color.Black;
			this.labelX3.Location = new System.Drawing.Point(402, 41);
			this.labelX3.Name = "labelX3";
			this.labelX3.Size = new System.Drawing.Size(56, 17);
			this.labelX3.TabIndex = 11;
			this.labelX3.Text = "自动备份";
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(578, 396);
			this.Controls.Add(this.labelX3);
			this.Controls.Add(this.labelX1);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.tableLayoutPanel5);
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "ResetCenter";
			this.Text = "prPathForm";
			this.Controls.SetChildIndex(this.tableLayoutPanel5, 0);
			this.Controls.SetChildIndex(this.btnOk, 0);
			this.Controls.SetChildIndex(this.labelX1, 0);
			this.Controls.SetChildIndex(this.labelX3, 0);
			this.tableLayoutPanel5.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this.pInPic.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#region 全局参数

		/// <summary>
		/// One saved setting: marker position, frame rectangle in preview pixels and preset index.
		/// SaveHistory writes these as attributes, and the last preset reads them back.
		/// </summary>
		private class CropSnapshot {
			public PointF Origin;
			public RectangleF Bounds;
			public CropPreset Preset;
		}

		#endregion

		#region 窗口控件

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Frame size boxes in preview pixels. UpdateCropBounds writes them, and their change
		/// handlers resize the frame about its centre.
		/// </summary>
		private NumericUpDown2 height;
		private NumericUpDown2 width;

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
		private System.Windows.Forms.PictureBox picBox;

		/// <summary>
		/// Offset boxes in shape units, with a minimum of -100. Redraw writes them, and their
		/// change handlers move the marker.
		/// </summary>
		private NumericUpDown2 offsetY;
		private NumericUpDown2 offsetX;

		private DesignPanel panel4;
		private DesignPanel pInPic;
		private FlatComboBox quickBox;

		private DefaultLabel labelX7;
		private DefaultLabel labelX9;
		private DefaultLabel labelX10;
		private DefaultLabel labelX14;
		private DefaultLabel labelX13;
		/// <summary>
		/// Guide checkbox; while it is checked, handle and marker dragging work and the frame is
		/// drawn.
		/// </summary>
		private SyvoMex.AnimCheckBox isWriteGuideLine;

		private DefaultLabel labelX11;
		private RoundedButton btnOk;
		private DefaultLabel labelX2;
		private DefaultLabel labelX1;
		private DefaultLabel labelX3;

		#endregion
	}
}
