/*
 * Draws a horizontal progress bar on a PictureBox: a background, a fill whose width is Value's
 * share of the Minimum to Maximum range, an optional one-pixel border, optional rounded corners
 * drawn through Layout.GeometryHelper, and an optional horizontal marker line. Each property
 * setter stores its field and calls Invalidate, so any change leads to a repaint. The range
 * setters clamp so that minimum, currentValue and maximum stay in order. OnPaint draws in layers
 * (background, bar, border, marker), so each later layer is drawn over the earlier ones.
 */
namespace ProgressIndicator {
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Runtime;
    using System.Windows.Forms;

    // Progress bar with optional border, rounded corners and marker line
    internal class GradientProgressBar : System.Windows.Forms.PictureBox {
        /// <summary>
        /// The Minimum, Maximum and Value setters keep minimum &lt;= currentValue &lt;= maximum
        /// after every call; all three start at their defaults of 0, 100 and 0.
        /// </summary>
        private int minimum;
        private int maximum;
        private int currentValue;
        private Color barColor;
        private bool showBorder;
        private Color borderColor;
        /// <summary>
        /// This field hides Control.BackColor through the new BackColor property, so painting uses
        /// this value rather than the base control's color.
        /// </summary>
        private Color backColor;
        private bool showMarker;
        private Color markerColor;
        /// <summary>
        /// This is the marker pen width in pixels; OnPaint also uses half of it to shift the
        /// marker's vertical position.
        /// </summary>
        private int markerWidth;
        private bool useRoundedCorners;
        private int cornerRadius;

        public int Minimum {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return minimum;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // Negative input becomes 0. Then Maximum and Value are raised if they fall below
                // the new minimum, so setting Minimum to 150 with Maximum 100 and Value 40 leaves
                // all three at 150.
                if (value < 0) {
                    minimum = 0;
                } else {
                    minimum = value;
                }

                if (maximum < minimum) {
                    maximum = minimum;
                }

                if (currentValue < minimum) {
                    currentValue = minimum;
                }

                this.Invalidate();
            }
        }

        public int Maximum {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return maximum;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // A maximum below the current minimum drags minimum down with it. Unlike the
                // Minimum setter, this path does not clamp at zero, so minimum can become negative
                // here.
                if (value < minimum) {
                    minimum = value;
                }

                maximum = value;

                if (currentValue > maximum) {
                    currentValue = maximum;
                }

                this.Invalidate();
            }
        }

        public int Value {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return currentValue;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // Out-of-range input is clamped rather than rejected: with the range 0..100,
                // setting 130 stores 100 and setting -5 stores 0.
                if (value < minimum) {
                    currentValue = minimum;
                } else if (value > maximum) {
                    currentValue = maximum;
                } else {
                    currentValue = value;
                }

                this.Invalidate();
            }
        }

        public Color BarColor {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return barColor;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                barColor = value;
                this.Invalidate();
            }
        }

        public new Color BackColor {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return backColor;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                backColor = value;
                this.Invalidate();
            }
        }

        public Color BorderColor {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return borderColor;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                borderColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// No range check is applied; the value goes directly to the Pen width and to the marker
        /// offset calculation.
        /// </summary>
        public int MarkerWidth {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return markerWidth;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                markerWidth = value;
                this.Invalidate();
            }
        }

        public Color MarkerColor {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return markerColor;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                markerColor = value;
                this.Invalidate();
            }
        }

        public bool ShowMarker {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return showMarker;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                showMarker = value;
                this.Invalidate();
            }
        }

        public bool ShowBorder {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return showBorder;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                showBorder = value;
                this.Invalidate();
            }
        }

        public bool UseRoundedCorners {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return useRoundedCorners;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                useRoundedCorners = value;
                this.Invalidate();
            }
        }

        public int CornerRadius {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return cornerRadius;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                cornerRadius = value;
                this.Invalidate();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public GradientProgressBar() {
            // Minimum and Value keep their default of 0, so the bar starts empty on a 0..100
            // range.
            maximum = 100;
            barColor = Color.Green;
            showBorder = true;
            borderColor = Color.Black;
            backColor = Color.Honeydew;
            markerColor = Color.Gray;
            markerWidth = 2;
            cornerRadius = 4;
            // UserPaint and AllPaintingInWmPaint make OnPaint do all the drawing, and DoubleBuffer
            // draws it off-screen first, so frequent Invalidate calls from the setters do not
            // flicker.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnResize(EventArgs e) {
            base.OnResize(e);
            // The bar and marker positions are derived from the client width, so a resize must
            // trigger a full repaint.
            this.Invalidate();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs e) {
            var graphics = e.Graphics;
            // Clearing to white first gives a known color to any pixels that the background fill
            // does not cover.
            e.Graphics.Clear(Color.White);

            SolidBrush barBrush = new SolidBrush(barColor);
            graphics.CompositingQuality = CompositingQuality.HighQuality;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // For example, with Minimum 0, Maximum 200 and Value 50, fraction is 0.25. When
            // Maximum equals Minimum, Value is clamped to the same number, so this is 0f/0f, which
            // gives NaN.
            float fraction = ((float)(currentValue - minimum) / (float)(maximum - minimum));
            Rectangle bounds = this.ClientRectangle;

            if (useRoundedCorners) {
                global::Layout.GeometryHelper.FillRoundedRectangle(graphics, new System.Drawing.SolidBrush(backColor), this.ClientRectangle, cornerRadius);
            } else {
                graphics.FillRectangle(new System.Drawing.SolidBrush(backColor), this.ClientRectangle);
            }


            // An empty bar, or a NaN fraction from a zero-width range, fails this test, so no fill
            // is drawn.
            if (fraction > 0) {
                // The cast truncates: a 400-pixel client width at fraction 0.25 gives a 100-pixel
                // bar, and 0.999 gives 399 rather than 400.
                bounds.Width = (int)(bounds.Width * fraction);
                if (useRoundedCorners) {
                    global::Layout.GeometryHelper.FillRoundedRectangle(graphics, barBrush, bounds, cornerRadius);
                } else {
                    if (showBorder) {
                        // Shrinking the bar by one pixel on every side keeps it inside the border
                        // line. A 100-by-20 bar at (0,0) becomes 98 by 18 at (1,1).
                        bounds.Inflate(-1, -1);
                    }

                    graphics.FillRectangle(barBrush, bounds);
                }
            }

            if (showBorder) {
                Pen borderPen = new Pen(borderColor, 1);
                borderPen.Alignment = System.Drawing.Drawing2D.PenAlignment.Center;
                // The bar code changed bounds, so the border uses a fresh copy of the full client
                // rectangle.
                bounds = this.ClientRectangle;
                
                if (useRoundedCorners) {
                    global::Layout.GeometryHelper.DrawRoundedRectangle(graphics, new System.Drawing.Pen(borderColor, 1), bounds, cornerRadius);
                } else {
                    // GDI+ DrawRectangle covers width+1 by height+1 pixels, so the one-pixel inset
                    // keeps the right and bottom edges of the outline within the client area.
                    bounds.Inflate(-1, -1);
                    graphics.DrawRectangle(new Pen(borderColor, 1), bounds);
                }
            }

            if (showMarker) {
                Pen markerPen = new Pen(markerColor, markerWidth);
                Point start, end;

                var client = this.ClientRectangle;
                // The marker starts where the fill ends and runs to two pixels short of the right
                // edge, so it spans only the unfilled part. Its y is the vertical middle minus
                // half the pen width plus one: with height 20 and width 2, that is 10 - 1 + 1 =
                // 10.
                start = new Point(client.X + (int)(this.ClientRectangle.Width * fraction), this.ClientRectangle.Y + (this.ClientRectangle.Height / 2) - (markerWidth / 2) + 1);
                {
                    var area = this.ClientRectangle;
                    // The end point uses the same y as the start, so the marker is always
                    // horizontal. With a 400-pixel width at fraction 0.25, it runs from x 100 to x
                    // 398.
                    end = new Point(area.X + this.ClientRectangle.Width - 2, this.ClientRectangle.Y + (this.ClientRectangle.Height / 2) - (markerWidth / 2) + 1);
                    graphics.DrawLine(markerPen, start, end);
                }
            }
            
            // barBrush is created at the start of OnPaint and is used only for the bar fill, so it
            // is disposed once drawing is finished.
            barBrush.Dispose();
        }
    }
}
