using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Controls2;

namespace SliderControls2
{
    /// <summary>
    /// Horizontal slider: a rounded track, the part up to the thumb drawn in the elapsed colour,
    /// and a thumb that is dragged with the mouse or moved with the arrow keys, Page keys and the
    /// wheel. Value stays within Minimum..Maximum; ValueChanged is raised on every change and
    /// Scroll on user moves. The many colour, size and shape properties set by the forms choose
    /// how it is drawn (track, elapsed part, thumb and their hover looks); an entry box can be
    /// linked (LinkedInput) so the two show the same value.
    /// </summary>
    [DefaultEvent("ValueChanged")]
    internal class TrackSlider : Control
    {
        /// <summary>Shape of the thumb or cap.</summary>
        public enum SliderStyle
        {
            Flat = 0,
            Round,
            Rounded,
            RoundFilled,
            Ball,
            Custom,
            ECS_CIRCLE_SIZE_CHANGE,
            square_5X5_1X1,
            方形,
            锐利
        }

        private int minimum;
        private int maximum = 100;
        private int value;
        private uint smallChange = 1;
        private uint largeChange = 5;
        private bool dragging;
        private bool hover;
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        private readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        private NumericUpDown2 linkedInput;

        /// <summary>Raised whenever Value changes.</summary>
        public event EventHandler ValueChanged;

        /// <summary>Raised when the user moves the thumb.</summary>
        public event EventHandler Scroll;

        public TrackSlider()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.Selectable, true);
            this.ThumbSize = new Size(12, 12);
            this.Size = new Size(150, 18);
        }

        [DefaultValue(0)]
        public int Minimum
        {
            get { return this.minimum; }
            set
            {
                this.minimum = value;
                if (this.maximum < value)
                {
                    this.maximum = value;
                }
                if (this.value < value)
                {
                    this.Value = value;
                }
                this.Invalidate();
            }
        }

        [DefaultValue(100)]
        public int Maximum
        {
            get { return this.maximum; }
            set
            {
                this.maximum = value;
                if (this.minimum > value)
                {
                    this.minimum = value;
                }
                if (this.value > value)
                {
                    this.Value = value;
                }
                this.Invalidate();
            }
        }

        public int Value
        {
            get { return this.value; }
            set
            {
                int v = Math.Max(this.minimum, Math.Min(this.maximum, value));
                if (v == this.value)
                {
                    return;
                }
                this.value = v;
                this.Invalidate();
                this.ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public uint SmallChange
        {
            get { return this.smallChange; }
            set { this.smallChange = value; }
        }

        public uint LargeChange
        {
            get { return this.largeChange; }
            set { this.largeChange = value; }
        }

        public int MaxValue { get { return this.Maximum; } set { this.Maximum = value; } }
        public int RangeMinimum { get { return this.Minimum; } set { this.Minimum = value; } }
        public int RangeMaximum { get { return this.Maximum; } set { this.Maximum = value; } }

        /// <summary>Value change per wheel notch (0: SmallChange, or the wheel partitions).</summary>
        public int WheelStep { get; set; }
        public int ThumbRadius { get; set; }

        /// <summary>Shape of the thumb.</summary>
        public SliderStyle Style { get; set; }

        /// <summary>Thumb width and height.</summary>
        public Size ThumbSize { get; set; }
        public GraphicsPath ThumbCustomShape { get; set; }
        public Image ThumbImage { get; set; }
        public Image BarTexture { get; set; }

        /// <summary>The entry box that shows this slider's value.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NumericUpDown2 LinkedInput
        {
            get { return this.linkedInput; }
            set
            {
                this.linkedInput = value;
                if (value != null && value.BoundControl != this)
                {
                    value.BoundControl = this;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NumericUpDown2 LinkedTextBox
        {
            get { return this.LinkedInput; }
            set { this.LinkedInput = value; }
        }

        public Color BarInnerColor { get { return this.GetColor("BarInnerColor"); } set { this.SetColor("BarInnerColor", value); } }
        public Color BarColor { get { return this.GetColor("BarColor"); } set { this.SetColor("BarColor", value); } }
        public Color TrackColor { get { return this.GetColor("TrackColor"); } set { this.SetColor("TrackColor", value); } }
        public Color BarCenterColor { get { return this.GetColor("BarCenterColor"); } set { this.SetColor("BarCenterColor", value); } }
        public Color BarOuterColor { get { return this.GetColor("BarOuterColor"); } set { this.SetColor("BarOuterColor", value); } }
        public Color BarSurroundColor { get { return this.GetColor("BarSurroundColor"); } set { this.SetColor("BarSurroundColor", value); } }
        public Color BackGndColor { get { return this.GetColor("BackGndColor"); } set { this.SetColor("BackGndColor", value); } }
        public Color BackRoundColor { get { return this.GetColor("BackRoundColor"); } set { this.SetColor("BackRoundColor", value); } }
        public Color BackRoundInnerColor { get { return this.GetColor("BackRoundInnerColor"); } set { this.SetColor("BackRoundInnerColor", value); } }
        public Color BarBorderColor { get { return this.GetColor("BarBorderColor"); } set { this.SetColor("BarBorderColor", value); } }
        public Color TrackBorderColor { get { return this.GetColor("TrackBorderColor"); } set { this.SetColor("TrackBorderColor", value); } }
        public Color BarPenColor { get { return this.GetColor("BarPenColor"); } set { this.SetColor("BarPenColor", value); } }
        public Color BorderColor { get { return this.GetColor("BorderColor"); } set { this.SetColor("BorderColor", value); } }
        public Color BackRoundRingColor { get { return this.GetColor("BackRoundRingColor"); } set { this.SetColor("BackRoundRingColor", value); } }
        public Color ScaleColor { get { return this.GetColor("ScaleColor"); } set { this.SetColor("ScaleColor", value); } }
        public Color BottomColor { get { return this.GetColor("BottomColor"); } set { this.SetColor("BottomColor", value); } }
        public Color TrackFillColor { get { return this.GetColor("TrackFillColor"); } set { this.SetColor("TrackFillColor", value); } }
        public Color ElapsedInnerColor { get { return this.GetColor("ElapsedInnerColor"); } set { this.SetColor("ElapsedInnerColor", value); } }
        public Color ElapsedColor { get { return this.GetColor("ElapsedColor"); } set { this.SetColor("ElapsedColor", value); } }
        public Color ElapsedBarColor { get { return this.GetColor("ElapsedBarColor"); } set { this.SetColor("ElapsedBarColor", value); } }
        public Color ElapsedOuterColor { get { return this.GetColor("ElapsedOuterColor"); } set { this.SetColor("ElapsedOuterColor", value); } }
        public Color FillColor { get { return this.GetColor("FillColor"); } set { this.SetColor("FillColor", value); } }
        public Color GradientCenterColor { get { return this.GetColor("GradientCenterColor"); } set { this.SetColor("GradientCenterColor", value); } }
        public Color GradientSurroundColor { get { return this.GetColor("GradientSurroundColor"); } set { this.SetColor("GradientSurroundColor", value); } }
        public Color ThreadColor { get { return this.GetColor("ThreadColor"); } set { this.SetColor("ThreadColor", value); } }
        public Color FontColorActivate { get { return this.GetColor("FontColorActivate"); } set { this.SetColor("FontColorActivate", value); } }
        public Color ElapsedBorderColor { get { return this.GetColor("ElapsedBorderColor"); } set { this.SetColor("ElapsedBorderColor", value); } }
        public Color FillBorderColor { get { return this.GetColor("FillBorderColor"); } set { this.SetColor("FillBorderColor", value); } }
        public Color ThumbInnerColor { get { return this.GetColor("ThumbInnerColor"); } set { this.SetColor("ThumbInnerColor", value); } }
        public Color ThumbColor { get { return this.GetColor("ThumbColor"); } set { this.SetColor("ThumbColor", value); } }
        public Color ThumbFillColor { get { return this.GetColor("ThumbFillColor"); } set { this.SetColor("ThumbFillColor", value); } }
        public Color KnobColor { get { return this.GetColor("KnobColor"); } set { this.SetColor("KnobColor", value); } }
        public Color ButtonColor { get { return this.GetColor("ButtonColor"); } set { this.SetColor("ButtonColor", value); } }
        public Color ThumbBackColor { get { return this.GetColor("ThumbBackColor"); } set { this.SetColor("ThumbBackColor", value); } }
        public Color MoveBackInnerColor { get { return this.GetColor("MoveBackInnerColor"); } set { this.SetColor("MoveBackInnerColor", value); } }
        public Color TopColor { get { return this.GetColor("TopColor"); } set { this.SetColor("TopColor", value); } }
        public Color ThumbOuterColor { get { return this.GetColor("ThumbOuterColor"); } set { this.SetColor("ThumbOuterColor", value); } }
        public Color ThumbBorderColor { get { return this.GetColor("ThumbBorderColor"); } set { this.SetColor("ThumbBorderColor", value); } }
        public Color ThumbPenColor { get { return this.GetColor("ThumbPenColor"); } set { this.SetColor("ThumbPenColor", value); } }
        public Color PointerColor { get { return this.GetColor("PointerColor"); } set { this.SetColor("PointerColor", value); } }
        public Color MoveBackColor { get { return this.GetColor("MoveBackColor"); } set { this.SetColor("MoveBackColor", value); } }
        public Color MoveBackRingColor { get { return this.GetColor("MoveBackRingColor"); } set { this.SetColor("MoveBackRingColor", value); } }
        public Color ThumbOutlineColor { get { return this.GetColor("ThumbOutlineColor"); } set { this.SetColor("ThumbOutlineColor", value); } }
        public Color ThumbEdgeColor { get { return this.GetColor("ThumbEdgeColor"); } set { this.SetColor("ThumbEdgeColor", value); } }
        public Color ThumbHoverColor { get { return this.GetColor("ThumbHoverColor"); } set { this.SetColor("ThumbHoverColor", value); } }
        public Color KnobHighlightColor { get { return this.GetColor("KnobHighlightColor"); } set { this.SetColor("KnobHighlightColor", value); } }
        public Color BackHoverColor { get { return this.GetColor("BackHoverColor"); } set { this.SetColor("BackHoverColor", value); } }
        public Color ThumbHoverFillColor { get { return this.GetColor("ThumbHoverFillColor"); } set { this.SetColor("ThumbHoverFillColor", value); } }
        public Color ThumbHoverBorderColor { get { return this.GetColor("ThumbHoverBorderColor"); } set { this.SetColor("ThumbHoverBorderColor", value); } }
        public Color PointerHighlightColor { get { return this.GetColor("PointerHighlightColor"); } set { this.SetColor("PointerHighlightColor", value); } }
        public Color ThumbPressedBorderColor { get { return this.GetColor("ThumbPressedBorderColor"); } set { this.SetColor("ThumbPressedBorderColor", value); } }
        public Color ThumbPressedColor { get { return this.GetColor("ThumbPressedColor"); } set { this.SetColor("ThumbPressedColor", value); } }
        public Color FontColor { get { return this.GetColor("FontColor"); } set { this.SetColor("FontColor", value); } }
        public int BarHeight { get { return this.GetInt("BarHeight"); } set { this.SetInt("BarHeight", value); } }
        public int BarThickness { get { return this.GetInt("BarThickness"); } set { this.SetInt("BarThickness", value); } }
        public int TrackHeight { get { return this.GetInt("TrackHeight"); } set { this.SetInt("TrackHeight", value); } }
        public int TrackThickness { get { return this.GetInt("TrackThickness"); } set { this.SetInt("TrackThickness", value); } }
        public int TrackLineThickness { get { return this.GetInt("TrackLineThickness"); } set { this.SetInt("TrackLineThickness", value); } }
        public int BarRadius { get { return this.GetInt("BarRadius"); } set { this.SetInt("BarRadius", value); } }
        public int ThumbWidth { get { return this.GetInt("ThumbWidth"); } set { this.SetInt("ThumbWidth", value); } }
        public int ThumbRoundWidth { get { return this.GetInt("ThumbRoundWidth"); } set { this.SetInt("ThumbRoundWidth", value); } }
        public int ThumbLength { get { return this.GetInt("ThumbLength"); } set { this.SetInt("ThumbLength", value); } }
        public int ThumbInnerWidth { get { return this.GetInt("ThumbInnerWidth"); } set { this.SetInt("ThumbInnerWidth", value); } }
        public int ActiveCircleDiameter { get { return this.GetInt("ActiveCircleDiameter"); } set { this.SetInt("ActiveCircleDiameter", value); } }
        public int NormalCircleDiameter { get { return this.GetInt("NormalCircleDiameter"); } set { this.SetInt("NormalCircleDiameter", value); } }
        public int ThumbHeight { get { return this.GetInt("ThumbHeight"); } set { this.SetInt("ThumbHeight", value); } }
        public int ThumbCornerRadius { get { return this.GetInt("ThumbCornerRadius"); } set { this.SetInt("ThumbCornerRadius", value); } }
        public int MouseWheelBarPartitions { get { return this.GetInt("MouseWheelBarPartitions"); } set { this.SetInt("MouseWheelBarPartitions", value); } }
        public int Interval { get { return this.GetInt("Interval"); } set { this.SetInt("Interval", value); } }
        public int StepOffs { get { return this.GetInt("StepOffs"); } set { this.SetInt("StepOffs", value); } }
        public int TickFrequency { get { return this.GetInt("TickFrequency"); } set { this.SetInt("TickFrequency", value); } }
        public int TrackInset { get { return this.GetInt("TrackInset"); } set { this.SetInt("TrackInset", value); } }
        public int TrackPadding { get { return this.GetInt("TrackPadding"); } set { this.SetInt("TrackPadding", value); } }
        public int TrilateralLen { get { return this.GetInt("TrilateralLen"); } set { this.SetInt("TrilateralLen", value); } }
        public int TrilateralWidth { get { return this.GetInt("TrilateralWidth"); } set { this.SetInt("TrilateralWidth", value); } }
        public int DisplayMaxValue { get { return this.GetInt("DisplayMaxValue"); } set { this.SetInt("DisplayMaxValue", value); } }
        public Size BorderRoundRectSize { get; set; }
        public Size CapSize { get; set; }
        public Size ChangeCircleSize { get; set; }
        public Size NormalCircleSize { get; set; }
        public Size ScaleDivisions { get; set; }
        public Size ScaleSubDivisions { get; set; }
        public Size ThumbCornerSize { get; set; }
        public Size ThumbInnerSize { get; set; }
        public Size ThumbRoundRectSize { get; set; }
        public Size ThumbRoundSize { get; set; }
        public Size TrackCornerSize { get; set; }
        public Size TriSep { get; set; }
        public uint FontSize { get; set; }
        public uint KnobSize { get; set; }
        public uint SliderRadius { get; set; }
        public SliderStyle CapStyle { get; set; }
        public SliderStyle ColorShapePattern { get; set; }
        public SliderStyle ThumbStyle { get; set; }
        public object ButtonStyle { get; set; }
        public object CanMove { get; set; }
        public object CapPosition { get; set; }

        public Color FilledTrackColor { get { return this.GetColor("FilledTrackColor"); } set { this.SetColor("FilledTrackColor", value); } }
        public Color TickColor { get { return this.GetColor("TickColor"); } set { this.SetColor("TickColor", value); } }
        public Color BarHoverColor { get { return this.GetColor("BarHoverColor"); } set { this.SetColor("BarHoverColor", value); } }
        public Color ElapsedHoverColor { get { return this.GetColor("ElapsedHoverColor"); } set { this.SetColor("ElapsedHoverColor", value); } }
        public int BarSize { get { return this.GetInt("BarSize"); } set { this.SetInt("BarSize", value); } }
        public int BarInnerSize { get { return this.GetInt("BarInnerSize"); } set { this.SetInt("BarInnerSize", value); } }

        private Color GetColor(string name)
        {
            Color c;
            return this.colors.TryGetValue(name, out c) ? c : Color.Empty;
        }

        private void SetColor(string name, Color c)
        {
            this.colors[name] = c;
            this.Invalidate();
        }

        private int GetInt(string name)
        {
            int v;
            return this.ints.TryGetValue(name, out v) ? v : 0;
        }

        private void SetInt(string name, int v)
        {
            this.ints[name] = v;
            this.Invalidate();
        }

        /// <summary>First colour set among the names, else the default.</summary>
        private Color Pick(Color fallback, params string[] names)
        {
            foreach (string n in names)
            {
                Color c;
                if (this.colors.TryGetValue(n, out c) && !c.IsEmpty && c.A > 0)
                {
                    return c;
                }
            }
            return fallback;
        }

        private int PickInt(int fallback, params string[] names)
        {
            foreach (string n in names)
            {
                int v;
                if (this.ints.TryGetValue(n, out v) && v > 0)
                {
                    return v;
                }
            }
            return fallback;
        }

        private Size EffectiveThumbSize
        {
            get
            {
                int w = this.PickInt(this.ThumbSize.Width > 0 ? this.ThumbSize.Width : 12, "ThumbWidth", "ThumbRoundWidth", "ThumbLength", "ThumbInnerWidth", "ActiveCircleDiameter", "NormalCircleDiameter");
                int h = this.PickInt(this.ThumbSize.Height > 0 ? this.ThumbSize.Height : 12, "ThumbHeight", "ThumbCornerRadius");
                w = Math.Max(4, w);
                h = Math.Max(4, Math.Min(Math.Max(4, this.ClientSize.Height), h));
                return new Size(w, h);
            }
        }

        private Rectangle TrackBounds
        {
            get
            {
                Size thumb = this.EffectiveThumbSize;
                int thickness = Math.Max(1, Math.Min(this.ClientSize.Height, this.PickInt(6, "BarSize", "BarHeight", "BarThickness", "TrackHeight", "TrackThickness", "TrackLineThickness", "BarRadius")));
                int left = thumb.Width / 2;
                int width = Math.Max(1, this.ClientSize.Width - thumb.Width);
                return new Rectangle(left, (this.ClientSize.Height - thickness) / 2, width, thickness);
            }
        }

        private int ValueToX(int v)
        {
            Rectangle track = this.TrackBounds;
            if (this.maximum == this.minimum)
            {
                return track.Left;
            }
            double ratio = (double)(v - this.minimum) / (this.maximum - this.minimum);
            if (this.RightToLeft == RightToLeft.Yes)
            {
                ratio = 1.0 - ratio;
            }
            return track.Left + (int)Math.Round(ratio * track.Width);
        }

        private int XToValue(int x)
        {
            Rectangle track = this.TrackBounds;
            double ratio = track.Width <= 0 ? 0 : (double)(x - track.Left) / track.Width;
            ratio = Math.Max(0.0, Math.Min(1.0, ratio));
            if (this.RightToLeft == RightToLeft.Yes)
            {
                ratio = 1.0 - ratio;
            }
            return this.minimum + (int)Math.Round(ratio * (this.maximum - this.minimum));
        }

        private Rectangle ThumbBounds
        {
            get
            {
                Size s = this.EffectiveThumbSize;
                int cx = this.ValueToX(this.value);
                return new Rectangle(cx - s.Width / 2, (this.ClientSize.Height - s.Height) / 2, s.Width, s.Height);
            }
        }

        private static GraphicsPath RoundRect(Rectangle r, int radius)
        {
            GraphicsPath path = new GraphicsPath();
            int d = Math.Max(1, Math.Min(radius * 2, Math.Min(r.Width, r.Height)));
            if (r.Width <= 0 || r.Height <= 0)
            {
                path.AddRectangle(new Rectangle(r.X, r.Y, Math.Max(1, r.Width), Math.Max(1, r.Height)));
                return path;
            }
            path.AddArc(r.X, r.Y, d, d, 180, 90);
            path.AddArc(r.Right - d, r.Y, d, d, 270, 90);
            path.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90);
            path.AddArc(r.X, r.Bottom - d, d, d, 90, 90);
            path.CloseFigure();
            return path;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            bool enabled = this.Enabled;
            Rectangle track = this.TrackBounds;
            Color trackColor = this.Pick(Color.FromArgb(209, 209, 209), "BarInnerColor", "BarColor", "TrackColor", "BarCenterColor", "BarOuterColor", "BarSurroundColor", "BackGndColor", "BackRoundColor", "BackRoundInnerColor");
            Color trackBorder = this.Pick(Color.Empty, "BarBorderColor", "TickColor", "TrackBorderColor", "BarPenColor", "BorderColor", "BackRoundRingColor", "ScaleColor", "BottomColor", "TrackFillColor");
            Color elapsed = enabled ? this.Pick(Color.FromArgb(219, 92, 70), "ElapsedInnerColor", "FilledTrackColor", "ElapsedColor", "ElapsedBarColor", "ElapsedOuterColor", "FillColor", "GradientCenterColor", "GradientSurroundColor", "ThreadColor", "FontColorActivate") : SystemColors.GrayText;
            Color thumbFill = this.Pick(Color.White, "ThumbInnerColor", "ThumbColor", "ThumbFillColor", "KnobColor", "ButtonColor", "ThumbBackColor", "MoveBackInnerColor", "TopColor");
            Color thumbBorder = this.Pick(Color.FromArgb(164, 164, 164), "ThumbOuterColor", "ThumbBorderColor", "ThumbPenColor", "PointerColor", "MoveBackColor", "MoveBackRingColor", "ThumbOutlineColor", "ThumbEdgeColor");
            if (this.hover || this.dragging)
            {
                thumbFill = this.Pick(thumbFill, "ThumbHoverColor", "KnobHighlightColor", "BackHoverColor", "ThumbHoverFillColor");
                thumbBorder = this.Pick(thumbBorder, "ThumbHoverBorderColor", "PointerHighlightColor", "ThumbPressedBorderColor", "ThumbPressedColor");
            }
            int radius = track.Height / 2;
            using (GraphicsPath path = RoundRect(track, radius))
            {
                if (this.BarTexture != null)
                {
                    using (TextureBrush tb = new TextureBrush(this.BarTexture))
                    {
                        g.FillPath(tb, path);
                    }
                }
                else
                {
                    using (SolidBrush b = new SolidBrush(trackColor))
                    {
                        g.FillPath(b, path);
                    }
                }
                if (!trackBorder.IsEmpty)
                {
                    using (Pen p = new Pen(trackBorder))
                    {
                        g.DrawPath(p, path);
                    }
                }
            }
            int x = this.ValueToX(this.value);
            Rectangle done = this.RightToLeft == RightToLeft.Yes
                ? new Rectangle(x, track.Y, track.Right - x, track.Height)
                : new Rectangle(track.X, track.Y, x - track.X, track.Height);
            if (done.Width > 0)
            {
                using (GraphicsPath path = RoundRect(done, radius))
                using (SolidBrush b = new SolidBrush(elapsed))
                {
                    g.FillPath(b, path);
                }
            }
            Rectangle thumb = this.ThumbBounds;
            if (this.ThumbImage != null)
            {
                g.DrawImage(this.ThumbImage, thumb);
            }
            else
            {
                GraphicsPath shape;
                if (this.ThumbCustomShape != null)
                {
                    shape = (GraphicsPath)this.ThumbCustomShape.Clone();
                    using (Matrix m = new Matrix())
                    {
                        m.Translate(thumb.X, thumb.Y);
                        shape.Transform(m);
                    }
                }
                else if (this.Style == SliderStyle.Flat || this.Style == SliderStyle.square_5X5_1X1 || this.Style == SliderStyle.方形 || this.Style == SliderStyle.锐利)
                {
                    shape = RoundRect(thumb, Math.Max(1, this.ThumbRoundRectSize.Width / 2));
                }
                else
                {
                    shape = new GraphicsPath();
                    shape.AddEllipse(thumb);
                }
                using (shape)
                using (SolidBrush b = new SolidBrush(thumbFill))
                using (Pen p = new Pen(thumbBorder))
                {
                    g.FillPath(b, shape);
                    g.DrawPath(p, shape);
                }
            }
            if (!string.IsNullOrEmpty(this.Text))
            {
                Color textColor = this.Pick(this.ForeColor, "FontColor");
                TextRenderer.DrawText(g, this.Text, this.Font, this.ClientRectangle, textColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
            }
            if (this.Focused && this.ShowFocusCues)
            {
                ControlPaint.DrawFocusRectangle(g, this.ClientRectangle);
            }
        }

        private void MoveTo(int v)
        {
            int old = this.value;
            this.Value = v;
            if (old != this.value)
            {
                this.Scroll?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left || !this.Enabled)
            {
                return;
            }
            this.Focus();
            this.dragging = true;
            this.Capture = true;
            this.MoveTo(this.XToValue(e.X));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            bool over = this.ThumbBounds.Contains(e.Location);
            if (over != this.hover)
            {
                this.hover = over;
                this.Invalidate();
            }
            if (this.dragging)
            {
                this.MoveTo(this.XToValue(e.X));
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (this.dragging)
            {
                this.dragging = false;
                this.Capture = false;
                this.Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.hover = false;
            this.Invalidate();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (!this.Enabled)
            {
                return;
            }
            int partitions = this.PickInt(0, "MouseWheelBarPartitions");
            int step = this.WheelStep > 0 ? this.WheelStep : partitions > 0 ? Math.Max(1, (this.maximum - this.minimum) / partitions) : (int)Math.Max(1u, this.smallChange);
            this.MoveTo(this.value + (e.Delta > 0 ? step : -step));
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            switch (e.KeyCode)
            {
                case Keys.Left:
                case Keys.Down:
                    this.MoveTo(this.value - (int)this.smallChange);
                    break;
                case Keys.Right:
                case Keys.Up:
                    this.MoveTo(this.value + (int)this.smallChange);
                    break;
                case Keys.PageDown:
                    this.MoveTo(this.value - (int)this.largeChange);
                    break;
                case Keys.PageUp:
                    this.MoveTo(this.value + (int)this.largeChange);
                    break;
                case Keys.Home:
                    this.MoveTo(this.minimum);
                    break;
                case Keys.End:
                    this.MoveTo(this.maximum);
                    break;
                default:
                    return;
            }
            e.Handled = true;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            this.Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            this.Invalidate();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            this.Invalidate();
        }
    }
}
