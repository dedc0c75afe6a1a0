/*
 * Draws a vertical slider whose thumb is a rounded bar of ThumbColor, with a translucent rounded
 * track shown only while the mouse hovers. The value and the thumb's pixel position live in two
 * fields, CurrentValue and ThumbOffset. The Value setter maps a value to pixels, and MoveThumb
 * maps pixels back to a value, over a track length of Height minus ThumbSize. A press on the thumb
 * arms a drag, mouse moves then drag it, and a release that ended no drag jumps the thumb to the
 * click. Mouse moves and such releases raise Scroll and the value-changed handlers, while setting
 * Value raises only Scroll.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using SliderControls;

namespace SliderControls
{
    /// <summary>
    /// Holds all slider state itself; painting reads only ThumbOffset, ThumbSize, ThumbColor,
    /// isHovering and the control's size.
    /// </summary>
    class SkinnedSlider : UserControl
    {
        protected Color ThumbColor = Color.FromArgb(204,204,204);
        protected int ThumbSize = 30;
        protected int LargeStep = 2;
        protected int SmallStep = 1;
        protected int MinimumValue = 0;
        protected int MaximumValue = 100;
        protected int CurrentValue = 0;
        /// <summary>
        /// Distance from the thumb's top to the press point, set only when a press lands on the
        /// thumb.
        /// </summary>
        private int dragOffset;
        /// <summary>
        /// Top of the thumb in client pixels; the Value setter and MoveThumb keep it within 0 to
        /// Height minus ThumbSize.
        /// </summary>
        protected int ThumbOffset;
        protected bool IsLocked = false;
        /// <summary>
        /// True from a press on the thumb until release; MoveThumb changes nothing while it is
        /// false.
        /// </summary>
        private bool isMouseDown;
        private bool isHovering;
        /// <summary>
        /// Set by the first mouse move after a press on the thumb; it tells the release handler
        /// that the gesture was a drag, not a click.
        /// </summary>
        private bool isDragging;
        private EventHandler scrollHandler;
        private EventHandler valueChangedHandler;

        public event EventHandler Scroll
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                // Retries the combine until no other thread has replaced scrollHandler between the
                // read and the compare-exchange, so concurrent subscriptions are not lost.
                EventHandler eventHandler = scrollHandler;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler combined = (EventHandler)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref scrollHandler, combined, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                // Same retry loop as add, so a concurrent subscribe or unsubscribe is not
                // overwritten.
                EventHandler eventHandler = scrollHandler;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler remaining = (EventHandler)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref scrollHandler, remaining, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// Subscribes to the value-changed notification with the same compare-exchange loop as
        /// Scroll; it has no event declaration, so callers use this method pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddValueChanged(EventHandler value)
        {
            EventHandler eventHandler = valueChangedHandler;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler combined = (EventHandler)Delegate.Combine(eventHandler2, value);
                eventHandler = Interlocked.CompareExchange(ref valueChangedHandler, combined, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveValueChanged(EventHandler value)
        {
            EventHandler eventHandler = valueChangedHandler;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler remaining = (EventHandler)Delegate.Remove(eventHandler2, value);
                eventHandler = Interlocked.CompareExchange(ref valueChangedHandler, remaining, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SkinnedSlider()
        {
            this.MaximumValue = 100;
            this.InitializeComponent();
            // ResizeRedraw repaints on every resize, because track and thumb sizes follow Width
            // and Height; the other two styles paint off-screen to avoid flicker.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
        }

        [Category("Behavior")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(false)]
        [Browsable(true)]
        [Description("LargeChange")]
        public int LargeChange
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.LargeStep;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.LargeStep = value;
                this.Invalidate();
            }
        }

        [Category("Behavior")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("SmallChange")]
        public int SmallChange
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.SmallStep;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.SmallStep = value;
                this.Invalidate();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(false)]
        [Description("Minimum")]
        [Category("Behavior")]
        [Browsable(true)]
        public int Minimum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.MinimumValue;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.MinimumValue = value;
                this.Invalidate();
            }
        }

        [Description("Maximum")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(false)]
        [Browsable(true)]
        [Category("Behavior")]
        public int Maximum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.MaximumValue;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.MaximumValue = value;
                // Derives the thumb height from Height squared over Maximum: Height 150 and
                // Maximum 100 give 225, which the ThumbHeight setter cuts to 75 because it exceeds
                // Height. A value of 0 makes this integer division throw DivideByZeroException.
                this.ThumbHeight = this.Height * this.Height / value;
                this.Invalidate();
            }
        }

        [Browsable(true)]
        [Description("Value")]
        [Category("Behavior")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(false)]
        public int Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.CurrentValue;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.CurrentValue = value;
                // Maps the value to a pixel offset on the track. Height 150 and ThumbSize 30 give
                // a track of 120, and a range of 0 to 100 gives about 0.833 per pixel, so value 50
                // puts the thumb at 60. The clamp pins out-of-range values to an end, while
                // CurrentValue keeps the raw value.
                int trackLength = this.Height - this.ThumbSize;
                float valuePerPixel = (float)(this.Maximum - this.Minimum) / (float)trackLength;
                this.ThumbOffset = Math.Max(0, Math.Min(trackLength, (int)((float)(this.CurrentValue - this.Minimum) / valuePerPixel)));
                this.Invalidate();
                // Raises Scroll but not the value-changed handlers.
                if (this.scrollHandler != null)
                {
                    this.scrollHandler(this, new EventArgs());
                }
            }
        }

        [Category("Skin")]
        [Browsable(true)]
        [Description("滑块颜色")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(false)]
        public Color SliderColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.ThumbColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.ThumbColor = value;
                this.Invalidate();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("Up Arrow Graphic")]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Skin")]
        public int ThumbHeight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.ThumbSize;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // A thumb taller than the control is replaced by half the control height; unlike
                // the other setters, this one does not call Invalidate.
                if (this.Height < value)
                {
                    this.ThumbSize = this.Height / 2;
                }
                else
                {
                    this.ThumbSize = value;
                }
            }
        }

        /// <summary>
        /// Builds a closed rounded rectangle clockwise from the top-left corner. d is the corner
        /// radius, so each arc's bounding box is 2d square.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GraphicsPath CreateRoundedPath(Rectangle r, int d)
        {
            GraphicsPath graphicsPath = new GraphicsPath();
            graphicsPath.AddArc(r.X, r.Y, d * 2, d * 2, 180f, 90f);
            graphicsPath.AddLine(r.X + r.Width, r.Y, r.Right - d * 2, r.Y);
            graphicsPath.AddArc(r.X + r.Width - d * 2, r.Y, d * 2, d * 2, 270f, 90f);
            graphicsPath.AddLine(r.Right, r.Y + d * 2, r.Right, r.Y + r.Height - d * 2);
            graphicsPath.AddArc(r.X + r.Width - d * 2, r.Y + r.Height - d * 2, d * 2, d * 2, 0f, 90f);
            graphicsPath.AddLine(r.Right - d * 2, r.Bottom, r.X + d * 2, r.Bottom);
            graphicsPath.AddArc(r.X, r.Bottom - d * 2, d * 2, d * 2, 90f, 90f);
            graphicsPath.AddLine(r.X, r.Bottom - d * 2, r.X, r.Y + d * 2);
            graphicsPath.CloseFigure();
            return graphicsPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs pe)
        {
            pe.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
            // The track is drawn only while hovering. It is a bar one quarter of the width,
            // centred horizontally, in ThumbColor at alpha 100; a width of 20 gives a 5-pixel
            // track with radius 1.
            if (this.isHovering)
            {
                int trackWidth = (int)((float)this.Width / 4f);
                if (trackWidth <= 0)
                {
                    trackWidth = 1;
                }
                int radius = trackWidth / 2 - 1;
                if (radius <= 0)
                {
                    radius = 1;
                }
                using (GraphicsPath graphicsPath = this.CreateRoundedPath(new Rectangle((this.Width - trackWidth) / 2, 0, trackWidth, this.Height), radius))
                {
                    pe.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    pe.Graphics.FillPath(new SolidBrush(Color.FromArgb(100, this.ThumbColor)), graphicsPath);
                }
            }
            int thumbTop = this.ThumbOffset;
            // The thumb is inset 4 pixels on each side, with a radius of half its width minus 1,
            // so its ends are nearly semicircular; a width of 20 gives a 12-pixel thumb with
            // radius 5.
            using (GraphicsPath graphicsPath2 = this.CreateRoundedPath(new Rectangle(4, thumbTop, this.Width - 8, this.ThumbSize), Math.Max(1, (this.Width - 8) / 2 - 1)))
            {
                pe.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                pe.Graphics.FillPath(new SolidBrush(this.ThumbColor), graphicsPath2);
            }
        }

        /// <summary>
        /// Sets the default 20 by 150 size and wires the five mouse handlers that drive the hover
        /// and drag state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = Resources3.StringTable.GetString2(342482);
            this.Size = new Size(20, 150);
            this.MouseDown += new MouseEventHandler(this.OnSliderMouseDown);
            this.MouseLeave += new EventHandler(this.OnSliderMouseLeave);
            this.MouseHover += new EventHandler(this.OnSliderMouseHover);
            this.MouseMove += new MouseEventHandler(this.OnSliderMouseMove);
            this.MouseUp += new MouseEventHandler(this.OnSliderMouseUp);
            this.ResumeLayout(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSliderMouseDown(object sender, MouseEventArgs e)
        {
            // Uses the cursor position rather than the event's location and hit-tests it against
            // the thumb's band from x 1; a press outside the thumb leaves isMouseDown false, so
            // the following moves do not drag.
            Point point = base.PointToClient(Cursor.Position);
            Rectangle rectangle = new Rectangle(new Point(1, this.ThumbOffset), new Size(this.Width, this.ThumbSize));
            if (rectangle.Contains(point))
            {
                this.dragOffset = point.Y - this.ThumbOffset;
                this.isMouseDown = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSliderMouseUp(object sender, MouseEventArgs e)
        {
            // A release that did not end a drag is treated as a click: isMouseDown is forced true
            // so MoveThumb accepts the jump to e.Y, then both notifications are raised.
            if (!this.isDragging)
            {
                this.isMouseDown = true;
                this.MoveThumb(e.Y);
                if (this.valueChangedHandler != null)
                {
                    this.valueChangedHandler(this, new EventArgs());
                }
                if (this.scrollHandler != null)
                {
                    this.scrollHandler(this, new EventArgs());
                }
            } this.isMouseDown = false;
            // Every release clears both flags, so the next gesture needs a fresh press.
            this.isDragging = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSliderMouseHover(object sender, EventArgs e)
        {
            this.isHovering = true;
            // MouseHover fires only after the pointer rests, so the track appears with a delay;
            // the hand cursor set here stays in place after the mouse leaves.
            base.Cursor = Cursors.Hand;
            this.Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSliderMouseLeave(object sender, EventArgs e)
        {
            this.isHovering = false;
            this.Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MoveThumb(int y)
        {
            // y is the pointer's Y in client pixels and is used directly as the thumb's new top
            // after clamping to 0 through the track length.
            int trackLength = this.Height - this.ThumbSize;
            float valuePerPixel = (float)(this.Maximum - this.Minimum) / (float)trackLength;
            if (y > trackLength)
            {
                y = trackLength;
            }
            if (y < 0)
            {
                y = 0;
            }
            // trackLength > 0 skips the update when the thumb fills the control and the track has no
            // length.
            if (this.isMouseDown && trackLength > 0)
            {
                // The value is Minimum plus y scaled by the range over the track length. With track
                // 120, Minimum 0 and Maximum 100, y 60 gives 50.
                this.CurrentValue = this.Minimum + (int)(valuePerPixel * (float)y);
                this.ThumbOffset = y;
                // Pumps pending window messages before requesting the repaint.
                Application.DoEvents();
                this.Invalidate();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSliderMouseMove(object sender, MouseEventArgs e)
        {
            // Any move while armed turns the gesture into a drag; hovering is forced true so the
            // track stays drawn for the whole drag.
            if (this.isMouseDown)
            {
                this.isDragging = true;
            }
            if (this.isDragging)
            {
                this.isHovering = true;
                this.MoveThumb(e.Y);
            }
            // Both notifications fire on every mouse move over the control, whether or not a drag
            // is in progress.
            if (this.valueChangedHandler != null)
            {
                this.valueChangedHandler(this, new EventArgs());
            }
            if (this.scrollHandler != null)
            {
                this.scrollHandler(this, new EventArgs());
            }
        }
    }
}
