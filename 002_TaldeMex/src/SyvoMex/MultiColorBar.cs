/*
 * A WinForms control that paints a horizontal color bar as a gradient between colored anchors
 * placed on a 0 to 100 scale, with a pentagon marker for each anchor drawn in a strip below the
 * bar. Add hooks each anchor's change events, and each change updates the anchor's cached marker
 * rectangle or its four cached marker bitmaps, raises the matching public event and repaints.
 * Pressing a marker selects it and starts a drag, and dragging it far outside the control then
 * releasing removes it. Pressing the bar creates an anchor with the color under the pointer;
 * Escape, Delete and the wheel act on the drag or the selection. _allAnchors, _drawOrderList,
 * _anchorsRange and the image dictionaries are keyed by anchor and are kept in step by Add and
 * Remove.
 */
namespace SyvoMex {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public class MultiColorBar : Control {
        /// <summary>
        /// Raised from the anchor's PositionChanged handler, after the marker rectangle has been
        /// recomputed and before the repaint is requested.
        /// </summary>
        public event EventHandler<AnchorEventArgs> AnchorPositionChanged;

        public event EventHandler<AnchorEventArgs> AnchorColorChanged;

        public event EventHandler<AnchorEventArgs> AnchorTransparencyChanged;

        /// <summary>
        /// Raised before an anchor made by a left press on the bar is added; a handler can set
        /// Cancel to keep it out.
        /// </summary>
        public event EventHandler<AnchorEventArgs> UserAddAnchor;

        /// <summary>
        /// Raised before an anchor is removed by dropping it outside the control or by the Delete
        /// key; setting Cancel keeps it.
        /// </summary>
        public event EventHandler<AnchorEventArgs> UserRemoveAnchor;

        public event EventHandler SelectionChanged;

        /// <summary>
        /// Cancel is read back only after UserAddAnchor and UserRemoveAnchor; the other events
        /// ignore it.
        /// </summary>
        public class AnchorEventArgs : EventArgs {
            public bool Cancel;

            public AnchorEventArgs(MultiColorAnchor anchors) {
                Anchors = anchors;
            }

            public MultiColorAnchor Anchors {
                get;
                private set;
            }
        }

        public MultiColorBar() {
            BlankColor = Color.White;
            AllowUserAdd = true;
            AllowUserRemove = true;
            AnchorWidth = 12;
            AnchorHeight = 18;
            _allAnchors = new List<MultiColorAnchor>();
            _drawOrderList = new List<MultiColorAnchor>();
            _anchorsRange = new Dictionary<MultiColorAnchor, Rectangle>();
            _barRange = new RectangleF(0, 0, 0, 0);
            _anchorImages = new Dictionary<MultiColorAnchor, Image>();
            _anchorHoverImages = new Dictionary<MultiColorAnchor, Image>();
            _anchorSelectedImages = new Dictionary<MultiColorAnchor, Image>();
            _anchorRemovingImages = new Dictionary<MultiColorAnchor, Image>();
            _dragPoint = new Point(0, 0);

            // UserPaint, AllPaintingInWmPaint and OptimizedDoubleBuffer make OnPaint draw
            // everything into a buffer. ResizeRedraw repaints on every size change because the bar
            // and marker geometry scale with Width and Height.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // Lets the Select and Focus calls in OnMouseDown take focus, so Escape, Delete and
            // wheel input reach this control.
            SetStyle(ControlStyles.Selectable, true);
        }

        private void OnAnchorPositionChanged(object sender, EventArgs e) {
            MultiColorAnchor anchors = sender as MultiColorAnchor;

            if (anchors != null) {
                // The marker rectangle depends on Position, so it must be refreshed before
                // handlers run or the repaint happens.
                SortAnchorsRange(anchors);

                if (AnchorPositionChanged != null) {
                    AnchorPositionChanged(this, new AnchorEventArgs(anchors));
                }

                Invalidate();
            }
        }

        private void OnAnchorColorChanged(object sender, EventArgs e) {
            MultiColorAnchor anchors = sender as MultiColorAnchor;

            if (anchors != null) {
                // Only the fill rectangle of the marker bitmaps carries the anchor color, so all
                // four images are rebuilt.
                OnResetColorImage(anchors);

                if (AnchorColorChanged != null) {
                    AnchorColorChanged(this, new AnchorEventArgs(anchors));
                }

                Invalidate();
            }
        }

        private void OnAnchorTransparencyChanged(object sender, EventArgs e) {
            MultiColorAnchor anchors = sender as MultiColorAnchor;

            if (anchors != null) {
                // Only forwards the event; transparency is not used when drawing the gradient or
                // the markers, so no repaint is requested.
                OnAnchorTransparencyChanged(anchors);
            }
        }

        /// <summary>
        /// 根据当前尺寸，重建并排列图像
        /// </summary>
        private void ArrangeSelf() {
            // Rectangles depend on Width and Height, so a resize must recompute every one of them.
            foreach (MultiColorAnchor anchors in _allAnchors) {
                OnResetColorImage(anchors);
                SortAnchorsRange(anchors);
            }

            Invalidate();
        }

        private void OnResetColorImage(MultiColorAnchor anchors) {
            // Disposes and drops the old bitmaps first; without this the Dictionary.Add calls
            // below would throw on the existing key.
            RemoveAnchorImages(anchors);

            Image img = new Bitmap(AnchorWidth, AnchorHeight);
            Image imgHover = new Bitmap(AnchorWidth, AnchorHeight);
            Image imgIn = new Bitmap(AnchorWidth, AnchorHeight);
            Image imgRemoving = new Bitmap(AnchorWidth, AnchorHeight);

            Color fillColor = Color.FromArgb(255, 255, 255);
            Color penColor = Color.FromArgb(103, 103, 103);
            Color penColorHoverin = Color.FromArgb(145, 145, 145);

            Brush brushPen = new SolidBrush(penColor);
            Brush brushPenHoverin = new SolidBrush(penColorHoverin);
            Brush brushFill = new SolidBrush(fillColor);
            Brush brushRemove = new SolidBrush(Color.Red);

            Pen pen = new Pen(penColor);
            Pen penHoverin = new Pen(penColorHoverin);
            Pen penRemove = new Pen(Color.Red);

            float w = AnchorWidth - 1;
            float h = AnchorHeight - 1;

            // With the default height 18, h is 17 and step is 5, which places the shoulders of the
            // pentagon 5 pixels below its apex.
            float step = (h / 17) * 5;

            // The outline runs from the top-center apex to the right shoulder, down to the bottom
            // right, across to the bottom left, up to the left shoulder and back. This gives a
            // marker that points up at the bar.
            PointF pointStart = new PointF(w / 2.0f, 0);
            PointF pointUp = new PointF(w, step);
            PointF pointLeftDown = new PointF(w, h);
            PointF pointLeftUp = new PointF(0, h);
            PointF pointRightUp = new PointF(0, step);

            GraphicsPath path = new GraphicsPath();
            path.AddLine(pointStart, pointUp);
            path.AddLine(pointUp, pointLeftDown);
            path.AddLine(pointLeftDown, pointLeftUp);
            path.AddLine(pointLeftUp, pointRightUp);
            path.AddLine(pointRightUp, pointStart);

            // The triangular cap above the shoulders is filled differently in each state to show
            // selection, hover and pending removal.
            GraphicsPath triangle = new GraphicsPath();
            triangle.AddLine(pointStart, pointUp);
            triangle.AddLine(pointUp, pointRightUp);
            triangle.AddLine(pointRightUp, pointStart);

            // With the defaults (w 11, h 17, step 5) this is the rectangle (2, 7, 8, 9), inset
            // inside the outline below the cap.
            RectangleF colorRect = new RectangleF(2, step + 2, w - 3, h - step - 3);

            // normal
            using (Graphics g = Graphics.FromImage(img)) {
                // Drawn for the selected anchor: the cap is filled dark gray.
                g.FillPath(brushFill, path);
                g.FillPath(brushPen, triangle);
                g.DrawPath(pen, triangle);
                g.DrawPath(pen, path);

                g.FillRectangle(new SolidBrush(anchors.Color), colorRect);
            }

            // hoverin
            using (Graphics g = Graphics.FromImage(imgHover)) {
                // Drawn for a hovered anchor that is not selected: the cap is filled a lighter
                // gray.
                g.FillPath(brushFill, path);
                g.FillPath(brushPenHoverin, triangle);
                g.DrawPath(penHoverin, triangle);
                g.DrawPath(penHoverin, path);

                g.FillRectangle(new SolidBrush(anchors.Color), colorRect);
            }

            // hoverout
            using (Graphics g = Graphics.FromImage(imgIn)) {
                // Drawn for every other anchor: only the outline is drawn, with no cap fill.
                g.FillPath(brushFill, path);
                g.DrawPath(pen, path);

                g.FillRectangle(new SolidBrush(anchors.Color), colorRect);
            }

            // Drawn for the selected anchor while it is dragged far enough outside the control to
            // be removed on release.
            using (Graphics g = Graphics.FromImage(imgRemoving)) {
                g.FillPath(brushFill, path);
                g.FillPath(brushRemove, triangle);
                g.DrawPath(penRemove, triangle);
                g.DrawPath(penRemove, path);
                g.FillRectangle(new SolidBrush(anchors.Color), colorRect);
            }

            _anchorImages.Add(anchors, img);
            _anchorHoverImages.Add(anchors, imgHover);
            _anchorSelectedImages.Add(anchors, imgIn);
            _anchorRemovingImages.Add(anchors, imgRemoving);
        }

        private void SortAnchorsRange(MultiColorAnchor anchors) {
            // Updates the entry if one exists and adds it otherwise, so it is safe to call on
            // every position change and resize.
            Rectangle rectangle = CalculateRectangle(anchors.Position);

            if (_anchorsRange.ContainsKey(anchors)) {
                _anchorsRange[anchors] = rectangle;
            } else {
                _anchorsRange.Add(anchors, rectangle);
            }
        }

        /// <summary>
        /// Disposes each cached bitmap before removing it, because the dictionaries hold the only
        /// references to them.
        /// </summary>
        private void RemoveAnchorImages(MultiColorAnchor anchors) {
            if (anchors == null) {
                return;
            }

            if (_anchorImages.ContainsKey(anchors)) {
                _anchorImages[anchors].Dispose();
                _anchorImages.Remove(anchors);
            }

            if (_anchorHoverImages.ContainsKey(anchors)) {
                _anchorHoverImages[anchors].Dispose();
                _anchorHoverImages.Remove(anchors);
            }

            if (_anchorSelectedImages.ContainsKey(anchors)) {
                _anchorSelectedImages[anchors].Dispose();
                _anchorSelectedImages.Remove(anchors);
            }

            if (_anchorRemovingImages.ContainsKey(anchors)) {
                _anchorRemovingImages[anchors].Dispose();
                _anchorRemovingImages.Remove(anchors);
            }
        }

        private void RemoveAnchorArea(MultiColorAnchor anchors) {
            if (_anchorsRange.ContainsKey(anchors)) {
                _anchorsRange.Remove(anchors);
            }
        }

        private Rectangle CalculateRectangle(int position) {
            // Maps positions 0 to 100 onto marker left edges 0 to Width minus AnchorWidth.
            // Example: Width 212, AnchorWidth 12 gives 2 pixels per unit, so position 50 becomes x
            // 100. With Height 40 and AnchorHeight 18, the marker is at y 21.
            float fixWidthRatio = (Width - (float)AnchorWidth) / 100;

            int pointY = Height - AnchorHeight - 1;

            Rectangle rectangle = new Rectangle((int)(position * fixWidthRatio), pointY, AnchorWidth, AnchorHeight);

            return rectangle;
        }

        /// <summary>
        /// Inverse of CalculateRectangle, truncated toward zero. With 2 pixels per unit, x 100
        /// gives 50 and x -3 gives -1. Callers also use it on pixel offsets to get position deltas.
        /// </summary>
        private int CalculateAnchorPosition(int x) {
            float fixWidthRatio = (Width - (float)AnchorWidth) / 100;

            return (int)(x / fixWidthRatio);
        }

        /// <summary>
        /// Returns the first anchor in _allAnchors order whose marker rectangle contains the point,
        /// or null if there is none.
        /// </summary>
        private MultiColorAnchor FindPointFromLocation(Point point) {
            MultiColorAnchor anchor = null;

            foreach (MultiColorAnchor currentAnchor in _allAnchors) {
                if (!_anchorsRange.ContainsKey(currentAnchor)) {
                    continue;
                }

                if (_anchorsRange[currentAnchor].Contains(point)) {
                    anchor = currentAnchor;

                    break;
                }
            }

            return anchor;
        }

        /// <summary>
        /// Moving the anchor to the end of the list makes DrawAnchors paint it last, on top of any
        /// overlapping markers. Anchors not in the list are left alone.
        /// </summary>
        private void UpdateDrawNumberList(MultiColorAnchor anchors) {
            if (anchors != null) {
                if (_drawOrderList.Contains(anchors)) {
                    _drawOrderList.Remove(anchors);
                    _drawOrderList.Add(anchors);
                }
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e) {
            base.OnMouseDoubleClick(e);
        }

        protected override void OnMouseDown(MouseEventArgs e) {
            base.OnMouseDown(e);

            Point point = e.Location;

            // Takes focus so that later Escape, Delete and wheel input is handled here.
            Select();
            Focus();

            MultiColorAnchor item = FindPointFromLocation(point);

            // A press on a marker takes precedence over adding an anchor. It records the press
            // point and the starting position so that the drag moves the marker by the pointer
            // offset, and it selects the marker.
            if (item != null && e.Button == MouseButtons.Left) {

                _mouseReallyIn = false;
                _dragPoint = point;
                if (item != null) {
                    _dragBeginingPosition = item.Position;
                }
                _itemBeginningDrag = item;
                _hoverItem = null;
                SelectedAnchor = item;

                return;
            }

            // _barRange is set during painting, so this hit test uses the bar area from the most
            // recent paint.
            if (_barRange.Contains(point) && AllowUserAdd && e.Button == MouseButtons.Left) {
                // The whole control is rendered and sampled at y 2, inside the bar, so the new
                // anchor gets the gradient color under the pointer.
                Bitmap image = new Bitmap(Size.Width, Size.Height);
                DrawToBitmap(image, new Rectangle(0, 0, image.Width, image.Height));

                Color color = image.GetPixel(point.X, 2);

                // Shifts the click from the marker center to its left edge. Example: a click at x
                // 106 with AnchorWidth 12 and 2 pixels per unit gives x 100, which is position 50.
                int position = CalculateAnchorPosition(point.X - AnchorWidth / 2);

                MultiColorAnchor anchors = new MultiColorAnchor();

                anchors.Position = position;
                anchors.Color = color;
                anchors.Transparency = 0;
                AnchorEventArgs args = new AnchorEventArgs(anchors);

                OnUserAddAnchor(args);

                if (args.Cancel == false) {
                    Add(anchors);
                    SelectedAnchor = anchors;
                }

            }
        }

        protected override void OnMouseMove(MouseEventArgs e) {
            base.OnMouseMove(e);

            if (_itemBeginningDrag != null) {
                Point point = e.Location;

                int fixSpace = 20;

                // The pointer counts as out of range only when it is more than 20 pixels outside
                // the client area on any side.
                bool opacityMoveOutOfRange = (point.X < -fixSpace || point.X > Width + fixSpace || point.Y < -fixSpace || point.Y > Height + fixSpace);

                // Repaints only when the out-of-range state flips, so the selected marker switches
                // between its normal and red removal image.
                if (AllowUserRemove && opacityMoveOutOfRange != _mouseReallyIn) {
                    _mouseReallyIn = opacityMoveOutOfRange;
                    Invalidate();
                }

                // The new position is the start position plus the pointer offset in units.
                // Example: 2 pixels per unit and 30 pixels to the right gives a change of 15.
                int newPosition = _dragBeginingPosition + CalculateAnchorPosition((point.X - _dragPoint.X));

                // The assignment goes through the PositionChanged handler subscribed in Add, which
                // moves the rectangle and repaints.
                if (newPosition != _itemBeginningDrag.Position) {
                    _itemBeginningDrag.Position = newPosition;
                }
            } else {
                Point point = e.Location;

                MultiColorAnchor anchors = FindPointFromLocation(point);

                // Without a drag, only the hover target is tracked, and a repaint happens only
                // when it changes.
                if (_hoverItem != anchors) {
                    _hoverItem = anchors;

                    Invalidate();
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e) {
            base.OnMouseUp(e);

            if (_itemBeginningDrag != null) {
                Point point = e.Location;

                MultiColorAnchor anchors = _itemBeginningDrag;

                // Out-of-range state is only ever set when AllowUserRemove is true. A cancelled
                // removal leaves the anchor at the last position set during the drag.
                if (AllowUserRemove && _mouseReallyIn == true) {
                    AnchorEventArgs args = new AnchorEventArgs(anchors);

                    OnUserRemoveAnchor(args);

                    if (args.Cancel == false) {
                        Remove(anchors);
                    }
                } else {
                    // A normal release commits the position computed from the release point, which
                    // matches the last mouse move.
                    _itemBeginningDrag.Position = _dragBeginingPosition + CalculateAnchorPosition((point.X - _dragPoint.X));
                }

                _mouseReallyIn = false;
                _itemBeginningDrag = null;

                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e) {
            base.OnMouseLeave(e);

            if (_hoverItem != null) {
                _hoverItem = null;

                Invalidate();
            }
        }

        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e) {
            // Escape aborts a drag and puts the anchor back where it was when the press began.
            if (e.KeyCode == Keys.Escape && _itemBeginningDrag != null) {
                _mouseReallyIn = false;
                _itemBeginningDrag.Position = _dragBeginingPosition; // Back to the original position
                _itemBeginningDrag = null;
            }

            // Delete removes the selected anchor under the same AllowUserRemove flag and veto as
            // removal by dragging.
            if (e.KeyCode == Keys.Delete) {
                MultiColorAnchor anchors = _selectedAnchor;

                if (AllowUserRemove && anchors != null) {
                    AnchorEventArgs args = new AnchorEventArgs(anchors);

                    OnUserRemoveAnchor(args);

                    if (args.Cancel == false) {
                        Remove(anchors);
                    }
                }

            }

            base.OnPreviewKeyDown(e);
        }

        protected override void OnSizeChanged(EventArgs e) {
            base.OnSizeChanged(e);

            // Marker rectangles depend on the control size, so all of them are recomputed and the
            // marker images are rebuilt.
            ArrangeSelf();
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);

            // The bar is painted first so the markers in the strip below are never covered by it.
            DrawGradient(e.Graphics);
            DrawAnchors(e.Graphics);

            if (DesignMode) {
                DrawDesignModeLine(e.Graphics);
            }
        }

        /// <summary>
        /// Outlines the control only at design time so it stays visible in the designer when there
        /// are no anchors.
        /// </summary>
        private void DrawDesignModeLine(Graphics g) {
            Pen pen = new Pen(Color.Gray);

            pen.DashStyle = DashStyle.Custom;

            pen.DashPattern = new float[] { 2, 1 };

            Rectangle rectangle = new Rectangle(0, 0, Width - 1, Height - 1);

            g.DrawRectangle(pen, rectangle);
        }

        private void DrawAnchors(Graphics g) {
            // The selected anchor is moved to the end of _drawOrderList, so its marker is drawn on
            // top.
            foreach (MultiColorAnchor anchors in _drawOrderList) {
                if (!_anchorsRange.ContainsKey(anchors)) {
                    continue;
                }

                // Builds the bitmaps on demand if they are missing for an anchor that has a
                // rectangle.
                if (!_anchorSelectedImages.ContainsKey(anchors)) {
                    OnResetColorImage(anchors);
                }

                Image image = _anchorSelectedImages[anchors];

                // The selected state wins over hover. A selected anchor dragged out of range shows
                // the red image.
                if (_selectedAnchor == anchors) {
                    image = _mouseReallyIn ? _anchorRemovingImages[anchors] : _anchorImages[anchors];
                } else if (_hoverItem == anchors) {
                    image = _anchorHoverImages[anchors];
                }

                Rectangle rectangle = _anchorsRange[anchors];

                g.DrawImage(image, rectangle.Location);
            }
        }

        private void DrawGradient(Graphics g) {
            // Only the first anchor seen at each position supplies a color; later anchors at the
            // same position are skipped.
            List<int> positions = new List<int>();
            Dictionary<int, Color> colors = new Dictionary<int, Color>();

            if (_allAnchors != null) {
                foreach (MultiColorAnchor anchors in _allAnchors) {
                    if (!colors.ContainsKey(anchors.Position)) {
                        colors.Add(anchors.Position, anchors.Color);
                        positions.Add(anchors.Position);
                    }
                }
            }

            positions.Sort();

            // The bar is inset by half a marker on each side so that position 0 and position 100
            // line up with marker centers. Its height leaves the bottom AnchorHeight plus 2 pixels
            // for the marker strip.
            float xOffset = AnchorWidth / 2;
            float yOffset = 0;

            float height = Height - AnchorHeight - 2;
            float width = Width - AnchorWidth;

            // Stored on each paint because OnMouseDown uses it to tell bar presses from other
            // presses.
            _barRange = new RectangleF(xOffset, yOffset, width, height);

            // 单色
            if (positions.Count == 1) {
                RectangleF rectangle = new RectangleF(xOffset, yOffset, width, height);

                g.FillRectangle(new SolidBrush(colors[positions[0]]), rectangle);
                return;
            }

            // 渐变
            if (positions.Count > 1) {
                // Walks the 0 to 99 scale one stretch at a time. Example with anchors A at 20 and
                // B at 60: 0 to 20 is filled with A to A, 20 to 60 blends A into B, and 60 to 100
                // is filled with B to B. This holds the end colors out to the bar edges.
                float step = ((float)width) / 100;

                Color firstColor = colors[positions[0]];
                Color lastColor = colors[positions[positions.Count - 1]];

                for (int i = 0; i < 100;) {
                    int start = i;

                    // When start is an anchor position, the walk first steps past it so the next
                    // anchor found becomes the end of this stretch.
                    if (positions.Contains(start)) {
                        i++;
                    }

                    while (!positions.Contains(i) && i < 100) {
                        i++;
                    }

                    int end = i;

                    float startX = xOffset + start * step;
                    float endX = xOffset + end * step;

                    // A stretch that does not begin at an anchor can only be the leading one, so
                    // it takes the lowest anchor's color. A stretch that does not end at an anchor
                    // takes the highest anchor's color.
                    Color color1 = colors.ContainsKey(start) ? colors[start] : firstColor;

                    Color color2 = colors.ContainsKey(end) ? colors[end] : lastColor;

                    // Skips zero-width stretches, such as when the bar width is zero.
                    if (endX <= startX) {
                        continue;
                    }

                    RectangleF region = new RectangleF(startX, 0, endX - startX, height);

                    RectangleF brushRegion = new RectangleF(startX, 0, endX - startX, height);
                    // The brush rectangle starts one pixel left of the filled region so the fill's
                    // first pixel column gets the start color. Without this, the tiling of the
                    // LinearGradientBrush can show the end color at that edge.
                    brushRegion.X -= 1;
                    brushRegion.Width += 1;

                    var brush = new LinearGradientBrush(brushRegion, color1, color2, LinearGradientMode.Horizontal);

                    g.FillRectangle(brush, region);
                }
            }

            // 一个都没有
            if (positions.Count == 0) {
                RectangleF rectangle = new RectangleF(xOffset, 0, width, height);

                g.FillRectangle(new SolidBrush(_blankColor), rectangle);
            }
        }

        /// <summary>
        /// Adds each anchor without a repaint and then requests a single one; a null or empty list
        /// does nothing.
        /// </summary>
        public void Add(List<MultiColorAnchor> anchors) {
            if (anchors != null && anchors.Count > 0) {
                foreach (MultiColorAnchor anchor in anchors) {
                    Add(anchor, false);
                }

                Invalidate();
            }
        }

        /// <summary>
        /// anchorPoint is set to null when Add rejects the new anchor, so callers can rely on a
        /// non-null value meaning it was added.
        /// </summary>
        public bool Add(int position, Color color, int opacity, out MultiColorAnchor anchorPoint) {
            anchorPoint = new MultiColorAnchor();
            anchorPoint.Position = position;
            anchorPoint.Color = color;
            anchorPoint.Transparency = opacity;

            bool added = Add(anchorPoint, true);

            if (added == false)
                anchorPoint = null;

            return added;
        }

        public bool Add(MultiColorAnchor anchor, bool isUpdate = true) {
            // List.Contains rejects an anchor that is already present, so its events are never
            // subscribed twice.
            if (anchor != null && !_allAnchors.Contains(anchor)) {
                anchor.PositionChanged += OnAnchorPositionChanged;
                anchor.ColorChanged += OnAnchorColorChanged;
                anchor.TransparencyChanged += OnAnchorTransparencyChanged;

                _allAnchors.Add(anchor);
                _drawOrderList.Add(anchor);

                // The rectangle and images are built at once so that hit testing and painting find
                // entries for the anchor.
                SortAnchorsRange(anchor);
                OnResetColorImage(anchor);

                if (isUpdate) {
                    Invalidate();
                }

                return true;
            }

            return false;
        }

        public bool Remove(MultiColorAnchor anchor, bool isUpdate = true) {
            if (_allAnchors.Contains(anchor)) {
                // Unsubscribes so a removed anchor no longer changes the bar. The drag, hover and
                // selection references are then cleared so no handler uses it later.
                anchor.PositionChanged -= OnAnchorPositionChanged;
                anchor.ColorChanged -= OnAnchorColorChanged;
                anchor.TransparencyChanged -= OnAnchorTransparencyChanged;

                _allAnchors.Remove(anchor);
                _drawOrderList.Remove(anchor);

                RemoveAnchorArea(anchor);
                RemoveAnchorImages(anchor);

                if (_itemBeginningDrag == anchor) {
                    _itemBeginningDrag = null;
                }

                if (_hoverItem == anchor) {
                    _hoverItem = null;
                }

                if (SelectedAnchor == anchor) {
                    // Going through the setter raises SelectionChanged when the removed anchor was
                    // selected.
                    SelectedAnchor = null;
                }

                if (isUpdate) {
                    Invalidate();
                }

                return true;
            }

            return false;
        }

        public void Clear() {
            // Removes from the front without a repaint each time, then repaints once.
            while (_allAnchors.Count > 0) {
                Remove(_allAnchors[0], false);
            }

            Invalidate();
        }

        public MultiColorAnchor GetItemAtPoint(Point point) {
            return FindPointFromLocation(point);
        }

        /// <summary>
        /// Returns a new list sorted by SortByPosition. Reordering it does not affect the control,
        /// but the anchors in it are the same objects the control watches.
        /// </summary>
        public List<MultiColorAnchor> GetAllList() {
            List<MultiColorAnchor> anchorList = new List<MultiColorAnchor>();

            anchorList.AddRange(_allAnchors);

            MultiColorAnchor.SortByPosition(ref anchorList);

            return anchorList;
        }

        /// <summary>
        /// 没有锚点时默认颜色。
        /// </summary>
        [DefaultValue(typeof(Color), "White"), Description("没有锚点时默认颜色。")]
        public Color BlankColor {
            get { return _blankColor; }
            set { _blankColor = value; }
        }

        /// <summary>
        /// 允许用户通过双击增加锚点。
        /// </summary>
        [DefaultValue(true), Description("允许用户通过双击增加锚点。")]
        public bool AllowUserAdd {
            // Checked on a left press on the bar in OnMouseDown.
            get { return _allowUserAdd; }
            set { _allowUserAdd = value; }
        }

        /// <summary>
        /// 允许用户通过拖出范围删除锚点。
        /// </summary>
        [DefaultValue(true), Description("允许用户通过拖出范围删除锚点。")]
        public bool AllowUserRemove {
            // Checked when a dragged anchor is released out of range and when Delete is pressed;
            // when false, no removal image is shown.
            get { return _allowUserRemove; }
            set { _allowUserRemove = value; }
        }

        /// <summary>
        /// 锚点宽度。
        /// </summary>
        [DefaultValue(12), Description("锚点宽度。")]
        public int AnchorWidth {
            // Only stored; marker rectangles and images use a new value when they are next
            // rebuilt, such as on a resize.
            get { return _anchorWidth; }
            set { _anchorWidth = value; }
        }

        /// <summary>
        /// 锚点高度。
        /// </summary>
        [DefaultValue(18), Description("锚点高度。")]
        public int AnchorHeight {
            get { return _anchorHeight; }
            set { _anchorHeight = value; }
        }

        protected void OnAnchorTransparencyChanged(MultiColorAnchor anchors) {
            if (AnchorTransparencyChanged != null) {
                AnchorTransparencyChanged(this, new AnchorEventArgs(anchors));
            }
        }

        private void OnUserAddAnchor(AnchorEventArgs args) {
            if (UserAddAnchor != null) {
                UserAddAnchor(this, args);
            }
        }

        private void OnUserRemoveAnchor(AnchorEventArgs args) {
            if (UserRemoveAnchor != null) {
                UserRemoveAnchor(this, args);
            }
        }

        private void OnSelectionChanged() {
            if (SelectionChanged != null) {
                SelectionChanged(this, EventArgs.Empty);
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MultiColorAnchor SelectedAnchor {
            get { return _selectedAnchor; }
            set {
                if (value != _selectedAnchor) {
                    // Values other than null or a current anchor are ignored. An accepted value is
                    // brought to the top of the draw order, repainted, and raises SelectionChanged
                    // only when it differs.
                    if (value == null || _allAnchors.Contains(value)) {
                        _selectedAnchor = value;

                        UpdateDrawNumberList(value);

                        Invalidate();

                        OnSelectionChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Adds up wheel deltas, and each full 120 moves the selected anchor one unit, leftward for
        /// positive delta. Example: a delta of 240 moves it by -2 and leaves 0. A delta of 60
        /// carries over until the total reaches 120.
        /// </summary>
        public void doMouseWheel(MouseEventArgs e) {
            if (_selectedAnchor != null) {
                sumDelta += e.Delta;

                while (Math.Abs(sumDelta) >= 120) {
                    if (sumDelta > 0) {
                        sumDelta -= 120;
                        _selectedAnchor.Position -= 1;

                    } else {
                        sumDelta += 120;
                        _selectedAnchor.Position += 1;
                    }
                }
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e) {
            doMouseWheel(e);
            base.OnMouseWheel(e);
        }

        private Color _blankColor;
        private bool _allowUserAdd;
        private bool _allowUserRemove;
        private int _anchorWidth;
        private int _anchorHeight;

        private List<MultiColorAnchor> _allAnchors;
        private List<MultiColorAnchor> _drawOrderList;
        private Dictionary<MultiColorAnchor, Rectangle> _anchorsRange;
        private RectangleF _barRange;

        private Dictionary<MultiColorAnchor, Image> _anchorImages;
        private Dictionary<MultiColorAnchor, Image> _anchorHoverImages;
        private Dictionary<MultiColorAnchor, Image> _anchorSelectedImages;
        private Dictionary<MultiColorAnchor, Image> _anchorRemovingImages;

        /// <summary>
        /// Anchor position and pointer location at the press; the drag moves the marker by the
        /// pointer's offset from the press point.
        /// </summary>
        private int _dragBeginingPosition;
        private Point _dragPoint;
        private MultiColorAnchor _itemBeginningDrag;
        private MultiColorAnchor _selectedAnchor;
        private MultiColorAnchor _hoverItem;
        /// <summary>
        /// True while a drag is more than 20 pixels outside the control with removal allowed. It
        /// picks the red image and makes the release remove the anchor.
        /// </summary>
        private bool _mouseReallyIn;
        /// <summary>
        /// Wheel delta not yet consumed by a whole step of 120.
        /// </summary>
        private int sumDelta;
    }
}
