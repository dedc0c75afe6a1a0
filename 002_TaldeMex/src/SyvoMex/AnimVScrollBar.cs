/*
 * Draws a custom vertical scroll bar on a WinForms Control by rendering the track and thumb into a
 * bitmap that replaces BackgroundImage. The range and value live in m_min, m_max and m_cur.
 * CalculatePixelValues turns them and the control height into a thumb height, a travel length in
 * pixels and a value-per-pixel ratio, and goToValue and goToPosition convert between a value and a
 * thumb pixel in either direction. Mouse drags and wheel notches move the thumb in pixels and
 * derive the value from it, while the property setters move the value and derive the pixel.
 * UpdateScrollInfo must run after the height or range changes, and it does nothing until the
 * handle exists and the control is visible.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;

namespace SyvoMex
{
    /// <summary>
    /// Its own Scroll and ValueChanged events are raised through OnScroll and OnValueChanged. The
    /// inherited mouse, click and paint events stay wired to the base class but are hidden from the
    /// designer and editor.
    /// </summary>
    public class AnimVScrollBar : Control
    {
        #region 字段

        /// <summary>
        /// These defaults match the DefaultValue attributes on Maximum, SmallChange and
        /// LargeChange, so the designer leaves unchanged values out of the generated code.
        /// </summary>
        private const int DefMax = 100;
        private const int DefSmall = 1;
        private const int DefLarge = 10;

        /// <summary>
        /// The setters keep m_min &lt;= m_max and keep m_cur inside that range.
        /// </summary>
        private int m_min;
        private int m_max;
        private int m_small;
        private int m_large;
        private int m_cur;

        /// <summary>
        /// m_isDrag is set on a left press and cleared on release. m_lastTrackPosition is the mouse
        /// Y of the previous drag step, so each move applies only the change since then.
        /// </summary>
        private bool m_isMouseOver;
        private bool m_isDrag;
        private int m_lastTrackPosition;

        /// <summary>
        /// There are two palettes. The first four colors paint the idle bar (track fill, track
        /// border, thumb fill, thumb border), and the last four replace them while the mouse hovers
        /// or drags.
        /// </summary>
        private Color m_shadeColor;
        private Color m_shadeColor2;
        private Color m_shadeColor3;
        private Color m_shadeColor5;
        private Color m_shadeColor7;
        private Color m_shadeColor8;
        private Color m_shadeColor9;
        private Color m_shadeColorC;

        /// <summary>
        /// CalculatePixelValues fills in the thumb geometry in pixels. m_stackPos is the thumb's
        /// top edge in 0..m_trackPix, m_trackPix is how far the thumb can travel, m_stackPixel is
        /// its height, and m_zoom is value units per pixel of travel, or -1.0 when there is no
        /// travel.
        /// </summary>
        private int m_stackPos;
        private int m_trackPix;
        private int m_stackPixel;
        private double m_zoom;
        /// <summary>
        /// Holds wheel delta left over below one 120-unit notch between calls.
        /// </summary>
        private int m_accumDelta;
        /// <summary>
        /// Read only by GetScaledBounds.
        /// </summary>
        private ScrollOrientation m_orientation;
        #endregion

        #region 构造函数

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AnimVScrollBar()
        {
            // m_min and m_cur are not assigned here and start at 0, which matches the
            // DefaultValue(0) attributes on Minimum and Value.
            this.m_max = DefMax;
            this.m_small = DefSmall;
            this.m_large = DefLarge;

            this.m_shadeColor = Color.FromArgb(241, 241, 241);
            this.m_shadeColor2 = Color.FromArgb(241, 241, 241);
            this.m_shadeColor3 = Color.FromArgb(225, 225, 225);
            this.m_shadeColor5 = Color.FromArgb(195, 195, 195);

            this.m_shadeColor7 = Color.FromArgb(241, 241, 241);
            this.m_shadeColor8 = Color.FromArgb(241, 241, 241);
            this.m_shadeColor9 = Color.FromArgb(199, 199, 199);
            this.m_shadeColorC = Color.FromArgb(166, 166, 166);

            // Placeholder ratio until CalculatePixelValues first runs.
            this.m_zoom = 1.0;

            // Turning off StandardClick stops the base class from raising Click through its
            // standard click handling. The paint styles make the control paint itself through a
            // double buffer, which reduces flicker when the bitmap is swapped.
            SetStyle(ControlStyles.StandardClick, false);
            SetStyle(ControlStyles.UseTextForAccessibility, false);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);

            base.TabStop = false;

            m_orientation = ScrollOrientation.HorizontalScroll;
            // m_stackPixel is still 0 here, so UpdateImage's guard skips drawing. The first real
            // image comes from UpdateScrollInfo once the handle exists.
            UpdateImage();
        }
        #endregion

        #region 重写属性
        #region 控件布局

        /// <summary>
        /// 获取或设置控件的大小自动调整为其内容的大小。
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool AutoSize
        {
            // The property is hidden from the property grid and editor and not serialized; the
            // accessor only forwards to the base.
            get
            {
                return base.AutoSize;
            }
            set
            {
                base.AutoSize = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public new event EventHandler AutoSizeChanged
        {
            add
            {
                base.AutoSizeChanged += value;
            }
            remove
            {
                base.AutoSizeChanged -= value;
            }
        }

        /// <summary>
        /// 作废
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public override Color BackColor
        {
            // The bar paints with its own shade fields, so the inherited colors, font, text and
            // IME settings below are hidden from the designer and only forwarded.
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public new event EventHandler BackColorChanged
        {
            add
            {
                base.BackColorChanged += value;
            }
            remove
            {
                base.BackColorChanged -= value;
            }
        }

        /// <summary>
        /// 通过重绘背景图片可自定义样式
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Image BackgroundImage
        {
            // UpdateImage writes each rendered frame here. A value set from outside is replaced,
            // and disposed, on the next redraw.
            get
            {
                return base.BackgroundImage;
            }
            set
            {
                base.BackgroundImage = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public new event EventHandler BackgroundImageChanged
        {
            add
            {
                base.BackgroundImageChanged += value;
            }
            remove
            {
                base.BackgroundImageChanged -= value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public override ImageLayout BackgroundImageLayout
        {
            get
            {
                return base.BackgroundImageLayout;
            }
            set
            {
                base.BackgroundImageLayout = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public new event EventHandler BackgroundImageLayoutChanged
        {
            add
            {
                base.BackgroundImageLayoutChanged += value;
            }
            remove
            {
                base.BackgroundImageLayoutChanged -= value;
            }
        }

        protected override ImeMode DefaultImeMode
        {
            get
            {
                // IME input is turned off by default for this control.
                return ImeMode.Disable;
            }
        }

        protected override Padding DefaultMargin
        {
            get
            {
                // With no default margin, layout containers place the bar flush against its
                // neighbours.
                return Padding.Empty;
            }
        }

        /// <summary>
        /// 作废
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public new event EventHandler ForeColorChanged
        {
            add
            {
                base.ForeColorChanged += value;
            }
            remove
            {
                base.ForeColorChanged -= value;
            }
        }

        /// <summary>
        /// 作废.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public new event EventHandler FontChanged
        {
            add
            {
                base.FontChanged += value;
            }
            remove
            {
                base.FontChanged -= value;
            }
        }

        /// <summary>
        /// 作废
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public new ImeMode ImeMode
        {
            get
            {
                return base.ImeMode;
            }
            set
            {
                base.ImeMode = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public new event EventHandler ImeModeChanged
        {
            add
            {
                base.ImeModeChanged += value;
            }
            remove
            {
                base.ImeModeChanged -= value;
            }
        }


        /// <summary>
        /// 作废
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        [Bindable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public new event EventHandler TextChanged
        {
            add
            {
                base.TextChanged += value;
            }
            remove
            {
                base.TextChanged -= value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        [DefaultValue(false)]
        public new bool TabStop
        {
            // DefaultValue(false) matches the base.TabStop = false set in the constructor.
            get
            {
                return base.TabStop;
            }
            set
            {
                base.TabStop = value;
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public new event EventHandler DoubleClick
        {
            // The inherited click, mouse and paint events are re-declared only to hide them.
            // Adding a handler still subscribes to the base event.
            add
            {
                base.DoubleClick += value;
            }
            remove
            {
                base.DoubleClick -= value;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public new event MouseEventHandler MouseClick
        {
            add
            {
                base.MouseClick += value;
            }
            remove
            {
                base.MouseClick -= value;
            }
        }


        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public new event MouseEventHandler MouseDoubleClick
        {
            add
            {
                base.MouseDoubleClick += value;
            }
            remove
            {
                base.MouseDoubleClick -= value;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public new event MouseEventHandler MouseDown
        {
            add
            {
                base.MouseDown += value;
            }
            remove
            {
                base.MouseDown -= value;
            }
        }


        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public new event MouseEventHandler MouseUp
        {
            add
            {
                base.MouseUp += value;
            }
            remove
            {
                base.MouseUp -= value;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public new event MouseEventHandler MouseMove
        {
            add
            {
                base.MouseMove += value;
            }
            remove
            {
                base.MouseMove -= value;
            }
        }


        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public new event EventHandler Click
        {
            add
            {
                base.Click += value;
            }
            remove
            {
                base.Click -= value;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public new event PaintEventHandler Paint
        {
            add
            {
                base.Paint += value;
            }
            remove
            {
                base.Paint -= value;
            }
        }
        #endregion
        #endregion 属性

        #region 实现属性

        /// <summary>
        /// 获取或设置一个值，当单击滚动条通道时，滚动框移动该值。
        /// </summary>
        [DefaultValue(10)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("VScrollBarEx")]
        [Description("获取或设置一个值，当滚动框长距离移动时向 System.Windows.Forms.ScrollBar.Value 属性加上该值或从中减去该值。")]//当单击滚动条通道时，滚动框移动该值
        public int LargeChange
        {
            get
            {
                // The result never exceeds the size of the range counted inclusively. For example,
                // m_large 10 with Minimum 0 and Maximum 5 gives 6.
                return Math.Min(m_large, m_max - m_min + 1);
            }
            set
            {
                if (m_large != value)
                {
                    // A negative value is ignored silently and the old step stays.
                    if (value < 0)
                    {
                        return;
                    }

                    m_large = value;
                    UpdateScrollInfo();
                }
            }
        }
        /// <summary>
        /// 获取或设置可滚动范围的值的上限。
        /// </summary>
        [DefaultValue(DefMax)]
        [Category("VScrollBarEx")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Description("获取或设置可滚动范围的上限值。")]
        public int Maximum
        {
            get
            {
                return m_max;
            }
            set
            {
                if (m_max != value)
                {
                    // Lowering the maximum below the minimum drags the minimum down with it, so
                    // m_min <= m_max still holds.
                    if (m_min > value)
                    {
                        m_min = value;
                    }

                    // The value is pulled down through the Value setter before m_max changes.
                    // ValueChanged handlers therefore run while Maximum still returns the old
                    // limit, and no Last event fires for the new limit.
                    if (value < m_cur)
                    {
                        Value = value;
                    }

                    m_max = value;
                    UpdateScrollInfo();
                }
            }
        }
        /// <summary>
        /// 获取或设置可滚动范围的值的下限。
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("VScrollBarEx")]
        [Description("获取或设置可滚动范围的值的下限。")]
        [DefaultValue(0)]
        public int Minimum
        {
            get
            {
                return m_min;
            }
            set
            {
                if (m_min != value)
                {
                    if (m_max < value)
                    {
                        m_max = value;
                    }

                    // m_cur is raised directly here, so neither ValueChanged nor Scroll is raised
                    // for this change.
                    if (value > m_cur)
                    {
                        m_cur = value;
                    }

                    m_min = value;
                    UpdateScrollInfo();
                }
            }
        }
        /// <summary>
        /// 获取或设置一个值，当滚动框小距离移动时向 System.Windows.Forms.ScrollBar.Value 属性加上该值或从中减去该值。
        /// </summary>
        [DefaultValue(1)]
        [Category("VScrollBarEx")]
        [Description("获取或设置小距离移动滚动框时，在 System.Windows.Forms.ScrollBar.Value 属性中加上或减去的值。")]
        public int SmallChange
        {
            get
            {
                // The result is capped by LargeChange, which is itself capped by the range. For
                // example, m_small 20 with LargeChange 10 yields 10.
                return Math.Min(m_small, LargeChange);
            }
            set
            {
                if (m_small != value)
                {
                    if (value < 0)
                    {
                        return;
                    }

                    m_small = value;
                    UpdateScrollInfo();
                }
            }
        }
        /// <summary>
        /// 获取或设置滚动框的当前位置。
        /// </summary>
        [Description("获取或设置表示滚动框在滚动条控件中的当前位置的数值。")]
        [Category("VScrollBarEx")]
        [Bindable(true)]
        [DefaultValue(0)]
        public int Value
        {
            get
            {
                return m_cur;
            }
            set
            {
                // goToValue clamps the value, moves the thumb and raises events. UpdateScrollInfo
                // then recomputes the geometry and redraws, once the handle exists and the control
                // is visible.
                if (m_cur != value)
                {
                    goToValue(value);
                    UpdateScrollInfo();
                }
            }
        }
        #endregion 实现属性

        #region 滚动条射击效果
        /// <summary>
        /// Raised once per wheel notch. It is also raised with First or Last whenever a value
        /// update ends at Minimum or Maximum.
        /// </summary>
        [Description("ScrollBarOnScrollDescr"), Category("CatAction")]
        public event ScrollEventHandler Scroll;

        /// <summary>
        /// Raised only when m_cur actually changes.
        /// </summary>
        [Category("CatAction"), Description("valueChangedEventDescr")]
        public event EventHandler ValueChanged;
        #endregion

        #region 事件处理方法
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // While dragging, the thumb moves by as many pixels as the pointer moved since the
            // last event, wherever the press started. For example, thumb top 50, last Y 100 and
            // new Y 110 give position 60, and with m_zoom 5.5 and Minimum 0 that is value
            // (int)(60*5.5) = 330.
            if (m_isDrag)
            {
                int ny = e.Y;
                if (ny != m_lastTrackPosition)
                {
                    int nMove = ny - m_lastTrackPosition;
                    int stackPos = m_stackPos + nMove;

                    // The raw Y is stored even when goToPosition clamps, so once the thumb stops
                    // at an end, moving back moves it at once.
                    m_lastTrackPosition = ny;

                    this.goToPosition(stackPos, true);
                    UpdateImage();
                }
            }
            else
            {
                // Outside a drag, the first move sets the hover flag and redraws with the hover
                // palette; later moves do nothing.
                if (!m_isMouseOver)
                {
                    m_isMouseOver = true;
                    UpdateImage();
                }
            }
        }
        /// <summary>
        /// 使用 OnMouseLeave 方法处理 MouseLeave 事件
        /// </summary>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // Clears hover and redraws with the idle palette. During a drag the hover palette
            // stays, because UpdateImage also checks m_isDrag.
            if (m_isMouseOver)
            {
                m_isMouseOver = false;
                UpdateImage();
            }
        }
        /// <summary>
        /// 作为左键的响应出发滚动条的滚动动作
        /// </summary>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // A left press anywhere on the control starts a drag, not only a press on the thumb,
            // and the press itself moves nothing.
            if (e.Button == MouseButtons.Left && !m_isDrag)
            {
                this.m_isDrag = true;
                this.m_lastTrackPosition = e.Y;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // The drag ends without a redraw, so the image keeps its current palette until the
            // next UpdateImage call.
            if (m_isDrag)
            {
                m_isDrag = false;
            }
        }
        #endregion

        #region 滚动相关方法
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void goToValue(int v)
        {
            // Out-of-range requests are clamped. For example, Minimum 0, Maximum 100 and v 150 set
            // 100.
            if (v > m_max)
            {
                v = m_max;
            }
            else if (v < m_min)
            {
                v = m_min;
            }

            int nlastvalue = m_cur;
            if (m_cur != v)
            {
                m_cur = v;
                // The two ends map straight to pixel 0 and m_trackPix, so division cannot leave
                // them off. In between, Minimum 0, value 50 and m_zoom 5.5 give pixel
                // (int)(50/5.5) = 9. setValue false moves only the thumb.
                if (v == m_min)
                {
                    this.goToPosition(0, false);
                }
                else if (v == m_max)
                {
                    this.goToPosition(m_trackPix, false);
                }
                else
                {
                    int position = (int)((v - m_min) / m_zoom);
                    this.goToPosition(position, false);
                }

                // Events are raised only when the value changed, and only after the thumb position
                // is updated.
                this.OnValueChanged(EventArgs.Empty);
                this.ToCheckWhereIsLast(nlastvalue);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GoToValue(Int32 newValue)
        {
            goToValue(newValue);
            UpdateImage();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void goToPosition(int newPosition, bool setValue)
        {
            // With no travel (m_zoom -1.0) the thumb is pinned to the top, and the value is left
            // untouched even when setValue is true.
            if (m_zoom == -1.0)
            {
                this.m_stackPos = 0;
                return;
            }

            if (newPosition < 0)
            {
                newPosition = 0;
            }
            else if (newPosition > m_trackPix)
            {
                newPosition = m_trackPix;
            }

            this.m_stackPos = newPosition;
            if (setValue)
            {
                int now_value = 0;
                // The ends snap to the exact limits, so truncation cannot leave the value one
                // short of Maximum.
                if (newPosition == 0)
                {
                    now_value = m_min;
                }
                else if (newPosition == m_trackPix)
                {
                    now_value = m_max;
                }
                else
                {
                    // Positions between the ends round toward zero. For example, pixel 1 with
                    // m_zoom 5.5 gives Minimum + 5.
                    now_value = (int)(m_stackPos * m_zoom) + m_min;
                }

                if (now_value < m_min)
                {
                    now_value = m_min;
                }
                else if (now_value > m_max)
                {
                    now_value = m_max;
                }

                int old_value = m_cur;
                if (m_cur != now_value)
                {
                    m_cur = now_value;
                    OnValueChanged(EventArgs.Empty);
                }

                // This runs even when the value did not change, so dragging further past an end
                // raises another First or Last Scroll event on each move.
                this.ToCheckWhereIsLast(old_value);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ToCheckWhereIsLast(int oldValue)
        {
            // Both checks run independently, so when Minimum equals Maximum a single update raises
            // Last and then First.
            if (m_cur == m_max)
            {
                this.OnScroll(new ScrollEventArgs(ScrollEventType.Last, oldValue, m_cur));
            }

            if (m_cur == m_min)
            {
                this.OnScroll(new ScrollEventArgs(ScrollEventType.First, oldValue, m_cur));
            }
        }
        #endregion

        #region 核心代码，更改图形外观方法

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalculatePixelValues()
        {
            // The thumb is 20 pixels unless the range is small enough to spend one pixel per
            // value; then the thumb fills the rest. Height 200 and range 100 give a 100-pixel
            // thumb, 100 pixels of travel and m_zoom 1.0. Height 200 and range 1000 give a
            // 20-pixel thumb, 180 pixels of travel and m_zoom about 5.56.
            int actualrange = this.m_max - this.m_min;
            int rwidth = (this.Height);
            int thumbSize = 20;
            if (actualrange <= (rwidth - thumbSize))
            {
                thumbSize = rwidth - actualrange;
            }
            else
            {
                thumbSize = 20;
            }
            this.m_stackPixel = thumbSize;

            int travel = rwidth - thumbSize;
            // A range of 0 makes the thumb the whole height with travel 0, and a control shorter
            // than 20 pixels gives negative travel. Both cases set m_zoom to -1.0, which
            // goToPosition treats as pin to the top.
            if (travel > 0)
            {
                this.m_zoom = ((double)actualrange) / ((double)travel);
                this.m_trackPix = travel;
            }
            else
            {
                this.m_zoom = -1.0;
                this.m_trackPix = 0;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateImage()
        {
            // The redraw is skipped before the thumb has a size, and when the thumb's bottom
            // edge would fall past the control's height.
            if (m_stackPixel > 0 && Height >= (m_stackPos + m_stackPixel))//图像高度大于滚动高度
            {
                // The hover palette is used while dragging as well as while the pointer is over
                // the bar.
                Color color = (m_isDrag || m_isMouseOver) ? m_shadeColor7 : m_shadeColor;
                Color color2 = (m_isDrag || m_isMouseOver) ? m_shadeColor8 : m_shadeColor2;
                Color color3 = (m_isDrag || m_isMouseOver) ? m_shadeColor9 : m_shadeColor3;
                Color color4 = (m_isDrag || m_isMouseOver) ? m_shadeColorC : m_shadeColor5;
                // A new bitmap the size of the control is drawn on every call.
                Image image = new Bitmap(this.Size.Width, this.Size.Height);
                using (Graphics g = Graphics.FromImage(image))
                {
                    // The track fill and border are drawn first, then the thumb over them. Width
                    // and height are reduced by one so the outlines stay inside the bitmap.
                    g.FillRectangle(new SolidBrush(color), 0, 0, image.Width - 1, image.Height - 1);
                    g.DrawRectangle(new Pen(color2), 0, 0, image.Width - 1, image.Height - 1);
                    g.FillRectangle(new SolidBrush(color3), 0, m_stackPos, image.Width - 1, (m_stackPixel - 1));
                    g.DrawRectangle(new Pen(color4), 0, m_stackPos, image.Width - 1, (m_stackPixel - 1));
                }

                // The previous bitmap is disposed only after the new one is assigned, so the
                // control never holds a disposed image.
                var old = BackgroundImage;
                BackgroundImage = image;
                if (old != null)
                {
                    old.Dispose();
                }
            }
        }
        #endregion

        #region 重绘控件
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void UpdateScrollInfo()
        {
            // Skipped until the handle exists and while the control is hidden; OnHandleCreated and
            // OnVisibleChanged call it again to catch up.
            if (IsHandleCreated && Visible)
            {
                CalculatePixelValues();
                // At the maximum, the thumb goes straight to the end of its travel, so truncation
                // in the division cannot leave it a pixel short. setValue false keeps the value
                // and raises no events.
                if (m_cur == m_max)
                {
                    this.goToPosition(m_trackPix, false);
                }
                else
                {
                    // When m_zoom is -1.0 this pixel is not used, because goToPosition returns
                    // early and pins the thumb to the top.
                    this.goToPosition((int)((m_cur - m_min) / m_zoom), false);
                }
                UpdateImage();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnSizeChanged(EventArgs e)
        {
            // Resizing changes the travel and m_zoom, so the geometry is recomputed while the
            // value stays the same.
            base.OnSizeChanged(e);
            UpdateScrollInfo();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override Rectangle GetScaledBounds(Rectangle bounds, SizeF factor, BoundsSpecified specified)
        {
            // During autoscaling, one dimension is removed from the bounds to scale. With
            // m_orientation as set in the constructor (HorizontalScroll), the height keeps its
            // value and only the other specified bounds are scaled.
            if (this.m_orientation == ScrollOrientation.VerticalScroll)
            {
                specified &= ~BoundsSpecified.Width;
            }
            else
            {
                specified &= ~BoundsSpecified.Height;
            }
            return base.GetScaledBounds(bounds, factor, specified);
        }
        #endregion

        #region 处理的方法（封装滚动条必须重新的方法）
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnEnabledChanged(EventArgs e)
        {
            // The geometry is refreshed before the base raises EnabledChanged.
            this.UpdateScrollInfo();
            base.OnEnabledChanged(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnVisibleChanged(EventArgs e)
        {
            // Runs only on becoming visible, since UpdateScrollInfo does nothing for a hidden
            // control.
            if (this.Visible)
            {
                this.UpdateScrollInfo();
            }
            base.OnVisibleChanged(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The handle check in UpdateScrollInfo can pass from here on, so a visible control
            // draws its first image at this point.
            this.UpdateScrollInfo();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnScroll(ScrollEventArgs se)
        {
            // Raises Scroll synchronously; nothing happens when there are no subscribers.
            if (this.Scroll != null)
            {
                this.Scroll(this, se);
            }
        }
        #endregion

        #region 鼠标滚动响应
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // DoMouseWheel marks the arguments handled, so WinForms does not pass the message on
            // to the parent.
            DoMouseWheel(e);
            base.OnMouseWheel(e);
        }
        /// <summary>
        /// 执行鼠标滚轮逻辑滚动动作
        /// </summary>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DoMouseWheel(MouseEventArgs e)
        {
            // Deltas accumulate, so wheels that send less than 120 per step still scroll once the
            // total reaches 120. The remainder carries over to the next call.
            this.m_accumDelta += e.Delta;
            while (Math.Abs(this.m_accumDelta) >= 120)
            {
                ScrollEventArgs ds;
                int oldValue = this.m_cur;
                // Each notch moves the thumb one twentieth of the travel plus one pixel. For
                // example, 180 pixels of travel give 10 pixels per notch, and zero travel gives 1.
                int OneFiveLine = this.m_trackPix / 20 + 1;

                // A positive delta moves the thumb up and is reported as SmallDecrement; a
                // negative delta moves it down as SmallIncrement.
                if (this.m_accumDelta > 0)
                {
                    this.m_accumDelta -= 120;
                    goToPosition(m_stackPos - OneFiveLine, true);
                    UpdateImage();

                    ds = new ScrollEventArgs(ScrollEventType.SmallDecrement, oldValue, m_cur);
                }
                else
                {
                    this.m_accumDelta += 120;
                    goToPosition(m_stackPos + OneFiveLine, true);
                    UpdateImage();

                    ds = new ScrollEventArgs(ScrollEventType.SmallIncrement, oldValue, m_cur);
                }
                // Raised for every notch, even when the thumb was already at an end. At an end, a
                // notch therefore raises both a First or Last event and this small-step event.
                this.OnScroll(ds);
            }

            // Handled is set only when the arguments are HandledMouseEventArgs.
            if (e is HandledMouseEventArgs)
            {
                ((HandledMouseEventArgs)e).Handled = true;
            }
        }
        #endregion

        #region 过程值修改完成后后需要进行一系列操作
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnValueChanged(EventArgs e)
        {
            // Called only after m_cur is updated, so handlers reading Value see the new number.
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, e);
            }
        }
        #endregion

        #region 其他相关
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Appends the range and value in the current culture after the base text, for example
            // ", Minimum: 0, Maximum: 100, Value: 42".
            string text = base.ToString();
            return text + ", Minimum: " + this.Minimum.ToString(CultureInfo.CurrentCulture) + ", Maximum: " + this.Maximum.ToString(CultureInfo.CurrentCulture) + ", Value: " + this.Value.ToString(CultureInfo.CurrentCulture);
        }
        #endregion
    }
}
