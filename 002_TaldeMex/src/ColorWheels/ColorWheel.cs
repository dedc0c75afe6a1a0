using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ColorModels;

namespace ColorWheels
{
    /// <summary>
    /// Round hue/saturation picker: the angle around the centre is the hue (0 at the right,
    /// counter-clockwise), the distance from the centre the saturation. A click or drag moves the
    /// marker and keeps the lightness of the colour last set, then tells every registered handler.
    /// </summary>
    internal class ColorWheel : UserControl
    {
        private HslColor color = new HslColor(0, 1, 0.5);
        private Bitmap wheelImage;
        private EventHandler colorChanged;
        private bool dragging;

        public ColorWheel()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        public HslColor GetColor()
        {
            return this.color;
        }

        /// <summary>
        /// Moves the marker to the given colour without raising the changed event.
        /// </summary>
        public void SetColor(HslColor value)
        {
            this.color = value;
            this.Invalidate();
        }

        public void AddColorChangedHandler(EventHandler handler)
        {
            this.colorChanged = (EventHandler)Delegate.Combine(this.colorChanged, handler);
        }

        public void RemoveColorChangedHandler(EventHandler handler)
        {
            this.colorChanged = (EventHandler)Delegate.Remove(this.colorChanged, handler);
        }

        private int Radius
        {
            get { return Math.Max(1, Math.Min(this.ClientSize.Width, this.ClientSize.Height) / 2 - 4); }
        }

        private Point Center
        {
            get { return new Point(this.ClientSize.Width / 2, this.ClientSize.Height / 2); }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (this.wheelImage != null)
            {
                this.wheelImage.Dispose();
                this.wheelImage = null;
            }
        }

        /// <summary>
        /// Paints the full wheel once per size at middle lightness, one pixel at a time.
        /// </summary>
        private Bitmap BuildWheel()
        {
            int radius = this.Radius;
            int size = radius * 2 + 1;
            Bitmap bitmap = new Bitmap(size, size);
            for (int y = 0; y < size; y++)
            {
                for (int x = 0; x < size; x++)
                {
                    double dx = x - radius;
                    double dy = radius - y;
                    double distance = Math.Sqrt(dx * dx + dy * dy);
                    if (distance > radius)
                    {
                        bitmap.SetPixel(x, y, Color.Transparent);
                        continue;
                    }
                    double hue = Math.Atan2(dy, dx) * 180.0 / Math.PI;
                    if (hue < 0)
                    {
                        hue += 360.0;
                    }
                    bitmap.SetPixel(x, y, new HslColor(hue, distance / radius, 0.5).Color);
                }
            }
            return bitmap;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.wheelImage == null)
            {
                this.wheelImage = this.BuildWheel();
            }
            int radius = this.Radius;
            Point center = this.Center;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.DrawImage(this.wheelImage, center.X - radius, center.Y - radius, this.wheelImage.Width, this.wheelImage.Height);

            double angle = this.color.GetHue() * Math.PI / 180.0;
            double distance = Math.Max(0, Math.Min(1, this.color.GetSaturation())) * radius;
            int markerX = center.X + (int)Math.Round(Math.Cos(angle) * distance);
            int markerY = center.Y - (int)Math.Round(Math.Sin(angle) * distance);
            using (Pen outer = new Pen(Color.Black, 1f))
            using (Pen inner = new Pen(Color.White, 1f))
            {
                e.Graphics.DrawEllipse(outer, markerX - 4, markerY - 4, 8, 8);
                e.Graphics.DrawEllipse(inner, markerX - 3, markerY - 3, 6, 6);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                this.dragging = true;
                this.PickAt(e.Location);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (this.dragging)
            {
                this.PickAt(e.Location);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            this.dragging = false;
        }

        /// <summary>
        /// Points outside the wheel are pulled onto its rim, so a drag past the edge keeps full
        /// saturation.
        /// </summary>
        private void PickAt(Point location)
        {
            Point center = this.Center;
            double dx = location.X - center.X;
            double dy = center.Y - location.Y;
            double hue = Math.Atan2(dy, dx) * 180.0 / Math.PI;
            if (hue < 0)
            {
                hue += 360.0;
            }
            double saturation = Math.Min(1.0, Math.Sqrt(dx * dx + dy * dy) / this.Radius);
            this.color = new HslColor(hue, saturation, this.color.GetLuminance());
            this.Invalidate();
            if (this.colorChanged != null)
            {
                this.colorChanged(this, EventArgs.Empty);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.wheelImage != null)
            {
                this.wheelImage.Dispose();
                this.wheelImage = null;
            }
            base.Dispose(disposing);
        }
    }
}
