/*
 * Draws a horizontal color bar into a docked PictureBox: a solid swatch of the start color on the
 * left, a swatch of the end color on the right, and a linear gradient between them. The bar is
 * rebuilt as a new bitmap whenever a color, the swatch width or the box size changes. Clicking a
 * swatch opens a color picker in a drop-down that every instance shares. Accepting the picker
 * writes the chosen color back through the matching property, which repaints the bar. Callers read
 * colors from the rendered bitmap, either evenly spaced or at a random spot in the gradient.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using DropdownControls;
namespace ColorBarControls {
    class GradientColorBar : DropdownControls.DropdownHostControl {
        /// <summary>
        /// Swatch width in pixels at each end. LayoutRegions shrinks it to a third of the box width
        /// when two swatches would not fit.
        /// </summary>
        int maxWidth;
        Color startColor;
        Color endColor;
        /// <summary>
        /// Created once by the first instance and then shared by all instances, so only one picker
        /// drop-down exists.
        /// </summary>
        static ColorPicker colorPicker;
        static DropDownHost<Color> dropDownHost = null;
        Rectangle startRect;
        Rectangle endRect;
        Rectangle gradientRect;
        /// <summary>
        /// Which swatch was last clicked: 1 for start, 2 for end, -1 for none. CloseDropdown reads
        /// it to choose which property to set.
        /// </summary>
        int activeEnd;
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("最大宽度")]
        [System.ComponentModel.Category("ColorBar")]
        public int MaxWidth {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return maxWidth; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                maxWidth = value;
                // The width is clamped before rendering. With a 138-pixel box, a value of 80 needs
                // 160 pixels, so it becomes 46.
                LayoutRegions();
                RenderBar();
            }
        }
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("起始颜色")]
        [System.ComponentModel.Category("ColorBar")]
        public Color StartColor {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return startColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                startColor = value;
                RenderBar();
            }
        }
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("起始颜色")]
        [System.ComponentModel.Category("ColorBar")]
        public Color EndColor {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return endColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                endColor = value;
                RenderBar();
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GradientColorBar() {
            maxWidth = 10;
            startColor = Color.Green;
            endColor = Color.Red;
            startRect = new Rectangle(0, 0, 10, 10);
            endRect = new Rectangle(0, 0, 10, 10);
            gradientRect = new Rectangle(0, 0, 10, 10);
            activeEnd = -1;
            // Must run before LayoutRegions and RenderBar, because both read the size of
            // pictureBox, which is created here.
            InitializeComponent();
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            LayoutRegions();
            RenderBar();
            if (colorPicker == null) {
                dropDownHost = new DropDownHost<Color>(this);
                colorPicker = new ColorPicker();
                dropDownHost.SetContent(colorPicker);
                dropDownHost.TopMost = true;
            }
            DoubleBuffered = true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LayoutRegions() {
            if (maxWidth * 2 > pictureBox.Width) {
                maxWidth = pictureBox.Width / 3;
            }
            startRect = new Rectangle(0, 0, maxWidth, pictureBox.Height);
            startRect = new Rectangle(maxWidth, 0, pictureBox.Width - 2 * maxWidth, pictureBox.Height);
            endRect = new Rectangle(pictureBox.Width - maxWidth, 0, maxWidth, pictureBox.Height);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RenderBar() {
            // Rectangles are recomputed here with a one-pixel gap on each side of the gradient.
            // With width 138 and maxWidth 10, start covers x 0-8, the gradient x 10-127 and end x
            // 129-137.
            startRect = new Rectangle(0, 0, maxWidth - 1, pictureBox.Height);
            gradientRect = new Rectangle(maxWidth, 0, pictureBox.Width - 2 * maxWidth, pictureBox.Height);
            endRect = new Rectangle(pictureBox.Width - maxWidth + 1, 0, maxWidth - 1, pictureBox.Height);
            Bitmap bitmap = new Bitmap(pictureBox.Width, pictureBox.Height);
            Graphics g = Graphics.FromImage(bitmap);
            g.Clear(BackColor);
            {
                Rectangle newRect = startRect;
                // Shrinking by one pixel leaves a BackColor border around each swatch.
                newRect.Inflate(-1, -1);
                g.FillRectangle(new SolidBrush(startColor), newRect);
            }
            {
                Rectangle newRect = endRect;
                newRect.Inflate(-1, -1);
                g.FillRectangle(new SolidBrush(endColor), newRect);
            }
            {
                LinearGradientBrush gradientBrush = new LinearGradientBrush(gradientRect, startColor, endColor, LinearGradientMode.Horizontal);
                g.FillRectangle(gradientBrush, gradientRect);
            }
            // The bitmap stays as the Image, and the sampling methods below read their pixels from
            // it.
            pictureBox.Image = bitmap;
            g.Dispose();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Color PickRandomColor() {
            Bitmap bitmap = (Bitmap)pictureBox.Image;
            // Picks a column uniformly from gradientRect.Left to one before its right edge,
            // sampled on the middle row.
            return bitmap.GetPixel(new Random(new RNGCryptoServiceProvider().GetHashCode()).Next(gradientRect.Width) + gradientRect.Left, gradientRect.Height / 2);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Color GetColorAt(int index, int count) {
            Bitmap bitmap = (Bitmap)pictureBox.Image;
            if (count == 1) {
                return bitmap.GetPixel(gradientRect.Width / 2 + gradientRect.Left, gradientRect.Height / 2);
            }
            // Spreads count samples from the first to the last gradient column. With width 118,
            // left 10 and count 5, the step is 29.25, so index 0 reads x 10 and index 4 reads x
            // 127.
            float ratio = (float)(gradientRect.Width - 1) / (count - 1);
            var x = (int)(ratio * index) + gradientRect.X;
            // Only an index past count - 1 overshoots the last column, and it is pulled back to
            // one pixel inside it.
            return bitmap.GetPixel(x > gradientRect.Width + gradientRect.Left - 1 ? gradientRect.Width + gradientRect.Left - 2 : x, gradientRect.Height / 2);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CloseDropdown(bool accepted) {
            // Assigning through the properties rather than the fields makes the bar repaint. A
            // declined close changes nothing, and activeEnd keeps its value.
            if (accepted && activeEnd != -1) {
                if (activeEnd == 1) {
                    StartColor = colorPicker.GetSelectedColor();
                } else {
                    EndColor = colorPicker.GetSelectedColor();
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PictureBox_SizeChanged(object sender, EventArgs e) {
            LayoutRegions();
            RenderBar();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PictureBox_MouseDown(object sender, MouseEventArgs e) {
            activeEnd = -1;
            // The hit test uses the rectangles from the last RenderBar, so clicks on the gradient
            // or the gap columns open nothing.
            if (startRect.Contains(e.Location)) {
                activeEnd = 1;
            } else if (endRect.Contains(e.Location)) {
                activeEnd = 2;
            }
            if (activeEnd != -1) {
                var p = Parent.PointToScreen(Location);
                // Places the drop-down 2 pixels below the control in screen coordinates. If it
                // would pass the working area's right or bottom edge, it is right-aligned with the
                // control or moved above it, then clamped to non-negative coordinates.
                p.Y += Height + 2;
                var cr = Parent.RectangleToScreen(Bounds);
                var sr = Screen.GetWorkingArea(this);
                if (p.X + dropDownHost.Width > sr.Right) p.X = cr.Right - dropDownHost.Width;
                if (p.X < 0) p.X = 0;
                if (p.Y + dropDownHost.Height > sr.Bottom) p.Y = cr.Top - dropDownHost.Height;
                if (p.Y < 0) p.Y = 0;
                dropDownHost.Location = p;
                // Seeds the shared picker with the current color of the clicked end before showing
                // it.
                colorPicker.SetColor(activeEnd == 1 ? startColor : endColor);
                dropDownHost.ShowDropdown(this);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PictureBox_MouseMove(object sender, MouseEventArgs e) {
            if (startRect.Contains(e.Location) || endRect.Contains(e.Location)) {
                // Shows the hand cursor over exactly the areas that open the picker.
                Cursor = Cursors.Hand;
            } else {
                Cursor = Cursors.Arrow;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the PictureBox that fills the control and wires its size and mouse events to the
        /// handlers above. A resize relays out and rerenders the bar.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void InitializeComponent() {
            pictureBox = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(pictureBox)).BeginInit();
            SuspendLayout();
            pictureBox.Dock = DockStyle.Fill;
            pictureBox.Location = new Point(0, 0);
            pictureBox.Name = Resources3.StringTable.GetString2(341084);
            pictureBox.Size = new Size(138, 25);
            pictureBox.TabIndex = 0;
            pictureBox.TabStop = false;
            pictureBox.SizeChanged += new EventHandler(PictureBox_SizeChanged);
            pictureBox.MouseDown += new MouseEventHandler(PictureBox_MouseDown);
            pictureBox.MouseMove += new MouseEventHandler(PictureBox_MouseMove);
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pictureBox);
            Name = Resources3.StringTable.GetString2(341110);
            Size = new Size(138, 25);
            ((System.ComponentModel.ISupportInitialize)(pictureBox)).EndInit();
            ResumeLayout(false);
        }
        System.ComponentModel.IContainer components;
        PictureBox pictureBox;
    }
}
