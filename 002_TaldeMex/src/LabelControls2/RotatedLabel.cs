/*
 * A fully custom-painted label that draws a rounded border and text that can be rotated about an
 * anchor point. Changing the angle, text alignment or anchor alignment invalidates the control so
 * the next paint uses the new value; setting Text repaints at once. OnPaint fills the background,
 * draws the border, turns the text alignment into a StringFormat, and then draws the text either
 * unrotated in a padded rectangle or rotated around an origin chosen by the anchor alignment.
 * Finally it raises the Paint event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
namespace LabelControls2 {
    class RotatedLabel : Control {
        /// <summary>
        /// Angle passed to Graphics.RotateTransform, in degrees; exactly zero selects the unrotated
        /// drawing path.
        /// </summary>
        float rotationAngle;
        /// <summary>
        /// Point the rotated text pivots around; it is read only when the angle is nonzero.
        /// </summary>
        ContentAlignment anchorAlignment;
        ContentAlignment textAlignment;
        /// <summary>
        /// Set to light gray in the constructor; nothing in this class changes it afterwards.
        /// </summary>
        Color borderColor;
        public override string Text {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return base.Text; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                base.Text = value;
                // Refresh repaints synchronously, while the other setters only Invalidate.
                Refresh();
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public float GetRotationAngle() {
            return rotationAngle;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetRotationAngle(float angle) {
            rotationAngle = angle;
            Invalidate();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ContentAlignment GetTextAlignment() {
            return textAlignment;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetTextAlignment(ContentAlignment alignment) {
            textAlignment = alignment;
            Invalidate();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ContentAlignment GetAnchorAlignment() {
            return anchorAlignment;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetAnchorAlignment(ContentAlignment alignment) {
            anchorAlignment = alignment;
            Invalidate();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RotatedLabel() {
            anchorAlignment = ContentAlignment.MiddleCenter;
            textAlignment = ContentAlignment.MiddleLeft;
            borderColor = Color.LightGray;
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // Goes through the overridden Text setter, so it also triggers a refresh.
            Text = string.Empty;
            DoubleBuffered = true;
            // UserPaint makes OnPaint responsible for all drawing.
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs e) {
            using (SolidBrush backBrush = new SolidBrush(BackColor)) {
                e.Graphics.FillRectangle(backBrush, ClientRectangle);
            }
            {
                // The inner bounds are one pixel smaller so the border's right and bottom edges
                // stay inside the client area. For example, a 100x30 client gives 99x29.
                RectangleF bounds = GetInnerBounds();
                DrawingHelpers.DrawingHelper.DrawRoundedRectangle(e.Graphics, bounds, 6F, borderColor);
                if (Text.Length > 0) {
                    StringFormat format = new StringFormat();
                    // ContentAlignment values are separate bit flags, so masking with a column or
                    // row group finds the column and row. Example: MiddleLeft gives Near
                    // horizontally and Center vertically.
                    if ((GetTextAlignment() & (ContentAlignment.TopLeft | ContentAlignment.MiddleLeft | ContentAlignment.BottomLeft)) != 0) {
                        format.Alignment = StringAlignment.Near;
                    }
                    if ((GetTextAlignment() & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0) {
                        format.Alignment = StringAlignment.Center;
                    }
                    if ((GetTextAlignment() & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0) {
                        format.Alignment = StringAlignment.Far;
                    }
                    if ((GetTextAlignment() & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0) {
                        format.LineAlignment = StringAlignment.Far;
                    }
                    if ((GetTextAlignment() & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0) {
                        format.LineAlignment = StringAlignment.Center;
                    }
                    if ((GetTextAlignment() & (ContentAlignment.TopLeft | ContentAlignment.TopCenter | ContentAlignment.TopRight)) != 0) {
                        format.LineAlignment = StringAlignment.Near;
                    }
                    // Left and top move by their padding, but width and height shrink only by
                    // right and bottom padding. With client width 100 and padding 5 on every side,
                    // X is 5 and Width is 95, so Right stays at 100.
                    Rectangle textRect = ClientRectangle;
                    textRect.X += Padding.Left;
                    textRect.Y += Padding.Top;
                    textRect.Width -= Padding.Right;
                    textRect.Height -= Padding.Bottom;
                    SolidBrush textBrush = new SolidBrush(ForeColor);
                    try {
                        // An exact float comparison, so any nonzero angle takes the rotated path.
                        if (GetRotationAngle() == 0F) {
                            e.Graphics.DrawString(Text, Font, textBrush, textRect, format);
                        } else {
                            // The origin starts at the client center. MiddleCenter has no case and
                            // keeps both center coordinates, while TopCenter and BottomCenter keep
                            // only the center X.
                            PointF origin = DrawingHelpers.DrawingHelper.GetCenter(ClientRectangle);
                            switch (GetAnchorAlignment()) {
                                case ContentAlignment.TopLeft:
                                origin.X = textRect.Left;
                                origin.Y = textRect.Top;
                                break;
                                case ContentAlignment.TopCenter:
                                origin.Y = textRect.Top;
                                break;
                                case ContentAlignment.TopRight:
                                origin.X = textRect.Right;
                                origin.Y = textRect.Top;
                                break;
                                case ContentAlignment.MiddleLeft:
                                origin.X = textRect.Left;
                                break;
                                case ContentAlignment.MiddleRight:
                                origin.X = textRect.Right;
                                break;
                                case ContentAlignment.BottomLeft:
                                origin.X = textRect.Left;
                                origin.Y = textRect.Bottom;
                                break;
                                case ContentAlignment.BottomCenter:
                                origin.Y = textRect.Bottom;
                                break;
                                case ContentAlignment.BottomRight:
                                origin.X = textRect.Right;
                                origin.Y = textRect.Bottom;
                                break;
                            }
                            // Equal left and right, or top and bottom, padding gives no net shift
                            // here.
                            origin.X += Padding.Left;
                            origin.Y += Padding.Top;
                            origin.X -= Padding.Right;
                            origin.Y -= Padding.Bottom;
                            // Translating before rotating makes the text turn around the origin,
                            // and the format's alignment places the text relative to (0, 0).
                            e.Graphics.TranslateTransform(origin.X, origin.Y);
                            e.Graphics.RotateTransform(GetRotationAngle());
                            e.Graphics.DrawString(Text, Font, textBrush, new PointF(0F, 0F), format);
                            // Clears the transform so Paint handlers raised below draw unrotated.
                            e.Graphics.ResetTransform();
                        }
                    } finally {
                        // Disposes the brush in finally so it is released even when drawing
                        // throws.
                        if (textBrush != null) ((IDisposable)textBrush).Dispose();
                    }
                }
                // Paint subscribers draw on top of the label's own drawing.
                RaisePaintEvent(this, e);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected RectangleF GetInnerBounds() {
            RectangleF bounds = ClientRectangle;
            bounds.Width -= 1;
            bounds.Height -= 1;
            return bounds;
        }
    }
}
