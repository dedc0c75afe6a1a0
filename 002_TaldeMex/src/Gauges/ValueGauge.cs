/*
 * Draws a horizontal value bar as a WinForms control and labels it with the value's percentage of
 * a minimum–maximum range. Setters store sizes, colours and the range in fields, scaling pixel
 * sizes for DPI and requesting a repaint. OnPaint reads those fields back through the getters and
 * draws one of two layouts. In Callout, a rounded label sits above the bar with a pointer down to
 * the fill edge. In Inline, the label sits to the right of a shortened track. The range setters
 * keep minimum <= Value <= maximum, so the fill fraction normally stays between 0 and 1.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using App.Images;
using Layout;
using Resources3;

namespace Gauges
{
    /// <summary>
    /// Owner-drawn control; all drawing happens in OnPaint, with flags enabled in the constructor.
    /// </summary>
    internal class ValueGauge : Control
    {
        /// <summary>
        /// Chooses which branch of OnPaint draws the gauge.
        /// </summary>
        public enum GaugeStyle
        {
            Callout,
            Inline
        }

        /// <summary>
        /// Requests a full repaint after resizing, because the fill width and label position are
        /// derived from the current width.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            base.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            Rectangle clientRectangle = base.ClientRectangle;
            Rectangle rectangle = clientRectangle;
            // Clears to BackColor before the optional background image, so any uncovered area
            // shows the control's own colour.
            e.Graphics.Clear(base.BackColor);
            if (this.backgroundImage != null)
            {
                e.Graphics.DrawImage(this.backgroundImage, clientRectangle);
            }
            if (this.style == GaugeStyle.Callout)
            {
                SolidBrush brush = new SolidBrush(this.GetBarColor());
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                // Fraction of the range covered, 0..1 while minimum <= Value <= maximum. If
                // maximum equals minimum there is no range, so the ratio is taken as 0.
                // Example: min 0, max 200, Value 50 gives 0.25.
                float ratio = this.GetMaximum() == this.GetMinimum() ? 0f : (float)(this.Value - this.GetMinimum()) / (float)(this.GetMaximum() - this.GetMinimum());
                // Fill width is measured inside the horizontal padding and truncated to whole
                // pixels. Example: width 200, padding left 15, right 0, ratio 0.25 gives (200 -
                // 15) * 0.25 = 46.
                int fillWidth = (int)((float)(clientRectangle.Width - Padding.Left - Padding.Right) * ratio);
                // X where the filled part ends; with the numbers above, 0 + 15 + 46 = 61.
                int valueX = rectangle.X + Padding.Left + fillWidth;
                // The bar sits at the bottom of the control, lifted by the bottom padding (2 by
                // default).
                int barTop = base.Height - Padding.Bottom - this.GetBarThickness();
                // The filled part starts at x = 0, not at the left padding, so it also covers the
                // padding strip.
                e.Graphics.FillRectangle(brush, 0, barTop, valueX, this.GetBarThickness());
                // The track takes the rest of the width from the fill edge to the right edge of
                // the control.
                e.Graphics.FillRectangle(new SolidBrush(this.GetTrackColor()), valueX, barTop, base.Width - valueX, this.GetBarThickness());
                // The percentage is truncated, not rounded, so a ratio of 0.999 shows as 99.
                string s = string.Format(StringTable.GetString2(184454), (int)(ratio * 100f));
                // The label box is centred on the fill edge. With labelSize width 30 and valueX
                // 61, it spans 46 to 76.
                int labelLeft = valueX - this.labelSize.Width / 2;
                int labelRight = valueX + this.labelSize.Width / 2;
                Padding padding = Padding;
                int labelBottom = padding.Top + this.labelSize.Height;
                // Y of the pointer tip, kept barMargin pixels above the top of the bar.
                int pointerTip = base.Height - Padding.Bottom - this.GetBarMargin() - this.GetBarThickness();
                GraphicsPath graphicsPath = new GraphicsPath();
                // The outline is built clockwise from the pointer tip: up the left slant to the
                // label's bottom edge, then left along it. Next come four quarter arcs of radius
                // cornerRadius at the label corners, then back along the bottom to the right slant
                // and down to the tip. The pointer's half-width at its base is pointerHeight.
                graphicsPath.AddLine(valueX, pointerTip, valueX - this.GetPointerHeight(), labelBottom);
                graphicsPath.AddLine(valueX - this.GetPointerHeight(), labelBottom, labelLeft - this.GetCornerRadius(), labelBottom);
                graphicsPath.AddArc(labelLeft, labelBottom - 2 * this.GetCornerRadius(), 2 * this.GetCornerRadius(), 2 * this.GetCornerRadius(), 90f, 90f);
                graphicsPath.AddLine(labelLeft, labelBottom - this.GetCornerRadius(), labelLeft, Padding.Top + this.GetCornerRadius());
                graphicsPath.AddArc(labelLeft, Padding.Top, 2 * this.GetCornerRadius(), 2 * this.GetCornerRadius(), 180f, 90f);
                graphicsPath.AddLine(labelLeft + this.GetCornerRadius(), Padding.Top, labelRight - this.GetCornerRadius(), Padding.Top);
                graphicsPath.AddArc(labelRight - 2 * this.GetCornerRadius(), Padding.Top, 2 * this.GetCornerRadius(), 2 * this.GetCornerRadius(), 270f, 90f);
                graphicsPath.AddLine(labelRight, Padding.Top + this.GetCornerRadius(), labelRight, labelBottom - this.GetCornerRadius());
                graphicsPath.AddArc(labelRight - 2 * this.GetCornerRadius(), labelBottom - 2 * this.GetCornerRadius(), 2 * this.GetCornerRadius(), 2 * this.GetCornerRadius(), 0f, 90f);
                graphicsPath.AddLine(labelRight - this.GetCornerRadius(), labelBottom, valueX + this.GetPointerHeight(), labelBottom);
                graphicsPath.AddLine(valueX + this.GetPointerHeight(), labelBottom, valueX, pointerTip);
                graphicsPath.CloseFigure();
                // The image size comes from the image returned by LoadImage45, which the
                // constructor also adds as images[0].
                int imageWidth = ImageResources2.LoadImage45().Width;
                int imageHeight = ImageResources2.LoadImage45().Height;
                // The image's right edge sits imageOffset pixels past the fill edge, and the image
                // is centred vertically on the bar.
                e.Graphics.DrawImage(this.images[0], valueX - imageWidth + this.GetImageOffset(), base.Height - Padding.Bottom - this.GetBarThickness() / 2 - imageHeight / 2, imageWidth, imageHeight);
                // The callout is filled after the marker image, so where they overlap the callout
                // is drawn on top.
                e.Graphics.FillPath(brush, graphicsPath);
                StringFormat stringFormat = new StringFormat();
                stringFormat.Alignment = StringAlignment.Center;
                stringFormat.LineAlignment = StringAlignment.Center;
                // The text is drawn centred in the same label rectangle used for the callout
                // outline, in white over the bar-coloured shape.
                e.Graphics.DrawString(s, base.Font, new SolidBrush(Color.White), new Rectangle(new Point(valueX - this.labelSize.Width / 2, Padding.Top), this.labelSize), stringFormat);
                return;
            }
            else if (this.style == GaugeStyle.Inline)
            {
                // Reserves room at the right for the label plus a 4-pixel gap. Example: width 200
                // and label width 30 leave a track ending at x = 166.
                int trackRight = base.Width - this.labelSize.Width - 4;
                Rectangle client = base.ClientRectangle;
                // Bounds used for the inline track; the fill fraction is measured against this
                // narrower width instead of the whole control.
                Rectangle rect = new Rectangle(client.Left, base.ClientRectangle.Top, trackRight, base.Height);
                SolidBrush brush2 = new SolidBrush(this.GetBarColor());
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                float ratio = this.GetMaximum() == this.GetMinimum() ? 0f : (float)(this.Value - this.GetMinimum()) / (float)(this.GetMaximum() - this.GetMinimum());
                // Example: track width 166, left padding 15, ratio 0.5 gives (166 - 15) * 0.5 =
                // 75, so valueX is 90.
                int fillWidth = (int)((float)(rect.Width - Padding.Left - Padding.Right) * ratio);
                int valueX = rect.X + Padding.Left + fillWidth;
                int barTop = base.Height - Padding.Bottom - this.GetBarThickness();
                // Both segments are rounded rectangles with corner radius 2; the track runs from
                // the fill edge to trackRight, not to the control's right edge.
                e.Graphics.FillPath(brush2, GeometryHelper.CreateRoundedRectanglePath(new Rectangle(0, barTop, valueX, this.GetBarThickness()), 2));
                e.Graphics.FillPath(new SolidBrush(this.GetTrackColor()), GeometryHelper.CreateRoundedRectanglePath(new Rectangle(valueX, barTop, trackRight - valueX, this.GetBarThickness()), 2));
                string s = string.Format(StringTable.GetString2(184454), (int)(ratio * 100f));
                int imageWidth = ImageResources2.LoadImage45().Width;
                int imageHeight = ImageResources2.LoadImage45().Height;
                // Puts imageIndex back to 0 once it reaches or passes the number of loaded images.
                if (this.imageIndex >= this.images.Count)
                {
                    this.imageIndex = 0;
                }
                // Only this branch checks showImages; the marker uses the same placement rule as
                // in Callout.
                if (this.showImages)
                {
                    e.Graphics.DrawImage(this.images[0], valueX - imageWidth + this.GetImageOffset(), base.Height - Padding.Bottom - this.GetBarThickness() / 2 - imageHeight / 2, imageWidth, imageHeight);
                }
                StringFormat stringFormat2 = new StringFormat();
                stringFormat2.Alignment = StringAlignment.Center;
                stringFormat2.LineAlignment = StringAlignment.Center;
                // The label box starts at the right edge of the track and uses ForeColor, centred
                // vertically on the control top because its height is labelSize.Height.
                e.Graphics.DrawString(s, base.Font, new SolidBrush(base.ForeColor), new Rectangle(new Point(rect.Right, rect.Top), this.labelSize), stringFormat2);
            }
        }

        /// <summary>
        /// Stores the flag without calling Invalidate, so the change appears at the next repaint.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetShowImages(bool value)
        {
            this.showImages = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetShowImages()
        {
            return this.showImages;
        }

        /// <summary>
        /// Switches layout without calling Invalidate; the new style is drawn on the next paint.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetStyle2(GaugeStyle value)
        {
            this.style = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GaugeStyle GetStyle()
        {
            return this.style;
        }

        /// <summary>
        /// The value is taken in unscaled units and stored already scaled for DPI; the getter
        /// returns the scaled value. The same applies to the other size setters below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetImageOffset(int value)
        {
            this.imageOffset = GeometryHelper.ScaleIntToDpi(value);
            base.Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetImageOffset()
        {
            return this.imageOffset;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPointerHeight(int value)
        {
            this.pointerHeight = GeometryHelper.ScaleIntToDpi(value);
            base.Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetPointerHeight()
        {
            return this.pointerHeight;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetCornerRadius(int value)
        {
            this.cornerRadius = GeometryHelper.ScaleIntToDpi(value);
            base.Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetCornerRadius()
        {
            return this.cornerRadius;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetBarMargin(int value)
        {
            this.barMargin = GeometryHelper.ScaleIntToDpi(value);
            base.Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetBarMargin()
        {
            return this.barMargin;
        }

        /// <summary>
        /// Stores a DPI-scaled size. The constructor's default of 30 by 15 is assigned without
        /// scaling.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetLabelSize(Size value)
        {
            this.labelSize = GeometryHelper.ScaleSizeToDpi(value);
            base.Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Size GetLabelSize()
        {
            return this.labelSize;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetBarThickness(int value)
        {
            this.barThickness = GeometryHelper.ScaleIntToDpi(value);
            base.Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetBarThickness()
        {
            return this.barThickness;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetBackgroundImage(Bitmap value)
        {
            this.backgroundImage = value;
            base.Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Bitmap GetBackgroundImage()
        {
            return this.backgroundImage;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetTrackColor(Color value)
        {
            this.trackColor = value;
            base.Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Color GetTrackColor()
        {
            return this.trackColor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetBackgroundColor(Color value)
        {
            this.backgroundColor = value;
            base.Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Color GetBackgroundColor()
        {
            return this.backgroundColor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetBarColor(Color value)
        {
            this.barColor = value;
            base.Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Color GetBarColor()
        {
            return this.barColor;
        }

        /// <summary>
        /// A maximum below the current minimum drags the minimum down with it. Example: minimum 10,
        /// SetMaximum(5) gives minimum 5 and maximum 5. This path can make the minimum negative.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetMaximum(int value)
        {
            if (value < this.minimum)
            {
                this.minimum = value;
            }
            this.maximum = value;
            // Pulls the current value down so it never exceeds the new maximum.
            if (this.currentValue > this.maximum)
            {
                this.currentValue = this.maximum;
            }
            base.Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetMaximum()
        {
            return this.maximum;
        }

        /// <summary>
        /// Out-of-range assignments are clamped rather than rejected. Example: with range 10..100,
        /// 5 is stored as 10 and 150 as 100.
        /// </summary>
        public int Value
        {
            get
            {
                return this.currentValue;
            }
            set
            {
                if (value < this.minimum)
                {
                    this.currentValue = this.minimum;
                }
                else if (value > this.maximum)
                {
                    this.currentValue = this.maximum;
                }
                else
                {
                    this.currentValue = value;
                }
                base.Invalidate();
            }
        }

        /// <summary>
        /// Negative input sets the minimum to 0 and leaves the maximum as it is. A minimum above
        /// the maximum raises the maximum to match. Example: range 0..100, SetMinimum(150) gives
        /// 150..150 with Value raised to 150.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetMinimum(int value)
        {
            if (value < 0)
            {
                this.minimum = 0;
            }
            else
            {
                if (value > this.maximum)
                {
                    this.maximum = value;
                }
                this.minimum = value;
            }
            if (this.currentValue < this.minimum)
            {
                this.currentValue = this.minimum;
            }
            base.Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetMinimum()
        {
            return this.minimum;
        }

        /// <summary>
        /// Defaults give a 0..100 range with Value 0 and the Callout style, since minimum,
        /// currentValue and style keep their zero values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ValueGauge()
        {
            this.maximum = 100;
            this.barColor = Color.FromArgb(235, 94, 71);
            this.backgroundColor = Color.White;
            this.trackColor = Color.FromArgb(227, 227, 227);
            this.barThickness = GeometryHelper.ScaleIntToDpi(4);
            this.labelSize = new Size(30, 15);
            this.barMargin = GeometryHelper.ScaleIntToDpi(1);
            this.cornerRadius = GeometryHelper.ScaleIntToDpi(3);
            this.pointerHeight = GeometryHelper.ScaleIntToDpi(2);
            this.images = new List<Bitmap>(2);
            this.imageOffset = GeometryHelper.ScaleIntToDpi(7);
            this.showImages = true;
            // UserPaint, AllPaintingInWmPaint and OptimizedDoubleBuffer together make OnPaint draw
            // everything into an off-screen buffer, avoiding separate background erases.
            base.SetStyle(ControlStyles.UserPaint, true);
            base.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            base.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            base.SetStyle(ControlStyles.ResizeRedraw, true);
            base.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // Two images are loaded; OnPaint draws only images[0].
            this.images.Add(ImageResources2.LoadImage45());
            this.images.Add(ImageResources2.LoadImage46());
            // Left padding of 15 offsets where the fill fraction is measured from; bottom padding
            // of 2 lifts the bar off the bottom edge.
            Padding = new Padding(15, 0, 0, 2);
        }

        /// <summary>
        /// Lower bound of the range; SetMinimum never sets it below 0.
        /// </summary>
        private int minimum;

        private int maximum;

        /// <summary>
        /// Kept within minimum..maximum by the Value setter and both range setters.
        /// </summary>
        private int currentValue;

        private Color barColor;

        private Color backgroundColor;

        private Color trackColor;

        private int barThickness;

        private Bitmap backgroundImage;

        /// <summary>
        /// Size of the percentage label box, used both for the callout shape and for the inline
        /// reserved width.
        /// </summary>
        private Size labelSize;

        private int barMargin;

        private int cornerRadius;

        private int pointerHeight;

        private List<Bitmap> images;

        private int imageOffset;

        private GaugeStyle style;

        private bool showImages;

        /// <summary>
        /// Only read and reset in the Inline branch of OnPaint.
        /// </summary>
        private int imageIndex;
    }
}
