/*
 * Draws an X/Y axis chart into a bitmap on an inner PictureBox and places one vertical bar per
 * DataPoint, with Position setting the bar's x and Value setting its height within dataRange.
 * Mouse events hit-test each point's rectangles. Horizontal drags change Position and raise
 * PositionChanged, vertical drags change Value and raise ValueDragged, and a mouse-up selects the
 * hit point and raises SelectionChanged. When a point's Tag is a PowerPoint AnimationPoint, its
 * Position is reset from that Time before every re-sort by Position, so list indices can shift
 * after almost any call. Redraw rebuilds the image and the drag bounds, while reCalcAxis first
 * recomputes every point's rectangles.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Conversion;
using Dialogs3;
using Layout;

namespace SharedModels
{
    using PowerPoint = Microsoft.Office.Interop.PowerPoint;

    internal partial class SliderControl : UserControl
    {
        /// <summary>
        /// The only drawing surface. Each Redraw replaces its Image, and all mouse handling comes
        /// from its events, so pixel coordinates throughout are relative to it.
        /// </summary>
        private PictureBox pictureBox;              // 绘图控件
        private String yAxisTitle = "";             // Y坐标轴标题
        private String xAxisTitle = "";             // X坐标轴标题
        private String scaleUnit = "";              // 刻度单位
        /// <summary>
        /// Pixels between adjacent ticks. A point's pixel x is panelOffsetX + Position / unitValue
        /// * axisSpacing.
        /// </summary>
        private int axisSpacing = 10;               // X坐标轴间距
        /// <summary>
        /// Axis units per tick. Example: Position 2.5 with unitValue 0.5 gives 5 ticks, which at
        /// spacing 10 is 50 px right of panelOffsetX.
        /// </summary>
        private float unitValue = 1;                // 刻度单位1=1*间距，0.1=0.1*间距
        private Boolean showFloatValues = false;    // 是否显示浮点值
        /// <summary>
        /// Every n-th tick gets a label and a double-length mark. Redraw takes i modulo this value,
        /// so zero throws a division by zero.
        /// </summary>
        private int textSpacingUnits = 5;           // 文本单位间隔
        /// <summary>
        /// The sizes below pass through GeometryHelper at field initialisation, while sliderSize,
        /// hoverSize and handleSize are raw pixel counts.
        /// </summary>
        private Size arrowSize = GeometryHelper.ScaleSizeToDpi(new Size(5, 5));  // 箭头大小
        private int axisLineWidth = GeometryHelper.ScaleIntToDpi(1);             // 坐标轴线宽
        private int panelOffsetX = GeometryHelper.ScaleIntToDpi(12);             // 面板左边距
        private int panelOffsetY = GeometryHelper.ScaleIntToDpi(15);             // 面板底部距
        /// <summary>
        /// Recomputed by the constructor, Redraw and layoutAnimPoints. Redraw also subtracts a 30
        /// px end reserve, so the width depends on which of them ran last.
        /// </summary>
        private int axisWidth;                      // 坐标轴宽度
        /// <summary>
        /// Pixel height of the plot area. setAnimPointValue and the vertical drag use it to map
        /// values to bar heights.
        /// </summary>
        private int axisHeight;                     // 坐标轴高度
        /// <summary>
        /// Width of a point's Track strip. The SliderWidth setter also derives handleSize and
        /// sliderSize.Width from it.
        /// </summary>
        private int sliderWidth = 4;                // 各帧宽度
        private Size sliderSize = new Size(8, 6);   // 匚字型宽度
        private Size hoverSize = new Size(8, 6);    // 帧点单位宽度
        private Size handleSize = new Size(14, 14); // 帧点滑块大小
        /// <summary>
        /// Only Color, Int and Float make setAnimPointValue place a value. For any other type,
        /// value changes leave the layout untouched.
        /// </summary>
        private SliderDataType dataType;            // 数据类型
        /// <summary>
        /// Min and Max are boxed and read with Convert.ToSingle. Only the span Max - Min is used
        /// for scaling, so a value of 0 always maps to a bar of height 0.
        /// </summary>
        private ValueRange dataRange = new ValueRange(0f, 100f);  // 数据范围
        /// <summary>
        /// When set and dataType is Color, drawAnimPoint fills the slider with a color built from
        /// the point's Value.
        /// </summary>
        private Boolean autoSliderColor = false;    // 滑块自动色，适用于情绪范围的判定
        private Color axisColor = Color.FromArgb(137, 137, 137);  // 坐标轴颜色
        private Color axisTextColor = Color.Red;    // 坐标字符颜色
        private Color sliderColor = Color.YellowGreen;  // 滑块颜色
        private Color selectedSliderColor = Color.YellowGreen;  // 滑块颜色
        private Color selectedDataColor = Color.Red;    // 选中数据颜色
        private Color tickColor = Color.Orange;     // 帧点颜色
        private Color selectedTickColor = Color.Orange; // 选中帧颜色
        private Color dataColor = Color.Orange;     // 数据颜色
        private Color handleColor = Color.White;    // 控制句柄颜色
        private Color selectedHandleColor = Color.Black;    // 选中控制句柄颜色
        /// <summary>
        /// Shape codes read by drawHandle: 1 is rectangle, 2 is triangle, 3 is diamond, anything
        /// else is ellipse.
        /// </summary>
        private int outerHandleShape = 2;           // 控制句柄类型
        private int innerHandleShape = 3;           // 控制句柄类型
        /// <summary>
        /// Besides the selected handle shape, this value also decides for every point whether the
        /// slider knob is drawn as a rectangle (1) or as an ellipse.
        /// </summary>
        private int selectedOuterHandleShape = 1;   // 控制句柄类型
        private int selectedInnerHandleShape = 4;   // 控制句柄类型
        /// <summary>
        /// Pixel bounds for the slider centre during horizontal drags. Redraw rebuilds them each
        /// time; the constructor's Redraw sets them before any mouse input.
        /// </summary>
        private ValueRange xRange;                  // X坐标轴数据范围
        /// <summary>
        /// Vertical pixel bounds for the slider centre during value drags, running from the arrow
        /// height down to the X axis line.
        /// </summary>
        private ValueRange yRange;                  // Y坐标轴数据范围
        /// <summary>
        /// True from a MouseDown on a point part until MouseUp. While it is true, MouseMove keeps
        /// currentHit fixed instead of hit-testing again.
        /// </summary>
        private bool isDragging = false;            // 是否拖拽移动
        /// <summary>
        /// Set on MouseDown and on every MouseMove without a drag. Its Point is held by reference,
        /// so it survives re-sorting of the list.
        /// </summary>
        private HitResult currentHit;               // 当前拖拽的坐标值区域
        /// <summary>
        /// MouseUp compares against this to tell a quick click on the track from a drag.
        /// </summary>
        private DateTime dragStartTime = DateTime.Now;// 坐标值拖动，计算选中
        /// <summary>
        /// Index into points of the selected point. Redraw draws that index last so it sits on top.
        /// Methods that re-sort the list refresh it.
        /// </summary>
        private int selectedIndex;                  // 选中动画索引
        /// <summary>
        /// Kept ordered by Position after most operations. Each OrderBy assigns a new list, so a
        /// reference returned earlier by GetPoints no longer tracks later changes.
        /// </summary>
        private List<DataPoint> points = new List<DataPoint>();  // 各帧位置点坐标集，元素需计算名贺中坐标系后的坐标值
        /// <summary>
        /// ValueDragged receives the point index, and its sender argument carries the new value
        /// rather than the control.
        /// </summary>
        public delegate void ValueDraggedHandler(int index, object sender, System.EventArgs e);     // 帧位置引发数据变化事件
        /// <summary>
        /// The single argument is a boxed int index when raised from clickAnimationPoint or
        /// clickAnimationPointIndex, and a DataPoint or null when raised from RemoveSelectedPoint
        /// or SelectPoint.
        /// </summary>
        public delegate void SelectionChangedHandler(object sender);    // 选择到帧改变事件
        public delegate void PositionChangedHandler(int indez, float pos);       // 帧位移事件

        ///<summary> 构造函数 </summary>
        public SliderControl()
        {
            // Any SystemException from InitializeComponent is swallowed, and construction
            // continues with the default size.
            try
            {
                // Sets the control to 207x106 and attaches UserControl1_SizeChanged. That handler
                // checks pictureBox for null because the box does not exist yet at this point.
                InitializeComponent();
            }
            catch (SystemException e) { }

            // Double buffering plus redraw on resize keeps the bitmap swaps from flickering.
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            pictureBox = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(pictureBox)).BeginInit();
            // Location and size are proportional to the control. At 207x106 this gives location
            // (1,2) and size (203,104). UserControl1_SizeChanged repeats the same ratios.
            pictureBox.Location = new Point(Convert.ToInt32(0.006 * this.Width), Convert.ToInt32(0.020 * this.Height));
            pictureBox.Name = "pictureBox1";
            pictureBox.Size = new Size(Convert.ToInt32(0.979 * this.Width), Convert.ToInt32(0.980 * this.Height));
            pictureBox.TabIndex = 3;
            pictureBox.TabStop = false;
            // A resize of the box re-lays out all points and redraws, since every rectangle is in
            // box pixels.
            pictureBox.SizeChanged += new System.EventHandler(this.pictureBox1_SizeChanged);
            pictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            pictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            pictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);

            // The box must be added before the axis sizes are computed, because those sizes are
            // derived from its dimensions.
            this.Controls.Add(pictureBox);
            ((System.ComponentModel.ISupportInitialize)(pictureBox)).EndInit();

            // These values omit the 30 px reserve that Redraw subtracts. The Redraw call below
            // overwrites axisWidth right away.
            axisWidth = pictureBox.Width - panelOffsetX - arrowSize.Width;
            axisHeight = pictureBox.Height - panelOffsetY - arrowSize.Height;

            // The first Redraw creates the image and sets xRange and yRange, which the drag
            // methods need as bounds.
            Redraw();
        }
        /// <summary> 清理所有正在使用的资源。 </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private System.ComponentModel.IContainer components;
        #endregion

        /**==================定义属性===================**/
        /// <summary> Y坐标标题 </summary>
        [Browsable(true)]
        [Category("SliderAxis")]
        [Description("Y坐标标题")]
        public String YAxisTitle
        {
            get
            {
                return yAxisTitle;
            }
            set
            {
                // Only the picture changes here. Redraw writes yAxisTitle near the top of the Y
                // axis at x = 2 * panelOffsetX.
                yAxisTitle = value;
                Redraw();
            }
        }
        [Browsable(true)]
        [Description("X坐标标题")]
        [Category("SliderAxis")]
        public String XAxisTitle
        {
            get
            {
                return xAxisTitle;
            }
            set
            {
                // Redraw places this title near the bottom-right corner, above the X axis line.
                xAxisTitle = value;
                Redraw();
            }
        }
        [Browsable(true)]
        [Category("SliderAxis")]
        [Description("帧点单位")]
        public String ScaleUnit
        {
            get
            {
                return scaleUnit;
            }
            set
            {
                scaleUnit = value;
                Redraw();
            }
        }
        [Browsable(true)]
        [Category("SliderAxis")]
        [Description("X坐标轴间距")]
        [DefaultValue(10)]
        public int AxisSpacing
        {
            get
            {
                return axisSpacing;
            }
            set
            {
                // Redraw only redraws the ticks. Existing points keep their old pixel x until
                // reCalcAxis runs, for example on resize. The value must be positive because
                // Redraw divides axisWidth by it.
                axisSpacing = value;
                Redraw();
            }
        }

        [Browsable(true)]
        [Category("SliderAxis")]
        [Description("单元值")]
        [DefaultValue(1)]
        public float UnitValue
        {
            get
            {
                return unitValue;
            }
            set
            {
                // As with AxisSpacing, existing points are not re-placed here. iPlaceAnimPoint
                // later divides Position by this value.
                unitValue = value;
                Redraw();
            }
        }

        [Browsable(true)]
        [Category("SliderAxis")]
        [Description("坐标系是否显示浮点值")]
        public bool ShowFloatValues
        {
            get
            {
                return showFloatValues;
            }
            set
            {
                // Only shifts tick labels 6 px left instead of 2. The label text is still
                // unitValue * i.
                showFloatValues = value;
                Redraw();
            }
        }
        [Browsable(true)]
        [Category("SliderAxis")]
        [Description("文本间距单位数")]
        [DefaultValue(5)]
        public int TextSpacingUnits
        {
            get
            {
                return textSpacingUnits;
            }
            set
            {
                // Affects which ticks are labelled and drawn long in the next Redraw.
                textSpacingUnits = value;
                Redraw();
            }
        }

        [Browsable(true)]
        [Category("SliderPane")]
        [Description("面板偏移，X坐标")]
        public int PanelOffsetX
        {
            get
            {
                return panelOffsetX;
            }
            set
            {
                // Stored after passing through GeometryHelper.ScaleIntToDpi. Every point is then
                // laid out again, because all x positions are offsets from it.
                panelOffsetX = GeometryHelper.ScaleIntToDpi(value);
                reCalcAxis();
            }
        }
        [Browsable(true)]
        [Category("SliderPane")]
        [Description("面板偏移，Y坐标")]
        public int PanelOffsetY
        {
            get
            {
                return panelOffsetY;
            }
            set
            {
                // Moves the X axis line up or down. reCalcAxis then recomputes axisHeight and
                // every bar.
                panelOffsetY = GeometryHelper.ScaleIntToDpi(value);
                reCalcAxis();
            }
        }

        [Browsable(true)]
        [Category("Slider")]
        [Description("滑动帧宽度")]
        public int SliderWidth
        {
            get
            {
                return sliderWidth;
            }
            set
            {
                sliderWidth = value;
                // Handle size is sliderWidth + 10, bumped up to an even number. Width 4 gives
                // 14x14 (the default), and width 5 gives 15, which is odd, so 16x16.
                if ((sliderWidth + 10) % 2 == 0)
                {
                    handleSize = new Size(sliderWidth + 10, sliderWidth + 10);
                }
                else
                {
                    handleSize = new Size(sliderWidth + 11, sliderWidth + 11);
                }
                // The slider knob is twice the track width, so 4 gives 8, matching the default
                // sliderSize.
                sliderSize.Width = sliderWidth * 2;
                reCalcAxis();
            }
        }
        [Browsable(true)]
        [Category("Slider")]
        [Description("滑动块大小")]
        public Size SliderSize
        {
            get
            {
                return sliderSize;
            }
            set
            {
                // A new knob size only takes effect through reCalcAxis, which resizes the Slider
                // rectangle of every point.
                sliderSize = value;
                reCalcAxis();
            }
        }
        [Browsable(true)]
        [Category("Slider")]
        [Description("滑动块大小")]
        public Size HoverSize
        {
            get
            {
                return hoverSize;
            }
            set
            {
                // No code here reads hoverSize. The setter still re-lays out and redraws.
                hoverSize = value;
                reCalcAxis();
            }
        }
        [Browsable(true)]
        [Category("Slider")]
        [Description("滑动块大小")]
        public Size HandleSize
        {
            get
            {
                return handleSize;
            }
            set
            {
                // Handle rectangles and their vertical placement are derived from this width in
                // layoutAnimPoints.
                handleSize = value;
                reCalcAxis();
            }
        }

        [Browsable(true)]
        [Category("SliderData")]
        [Description("数据类型")]
        public SliderDataType DataType
        {
            get
            {
                return dataType;
            }
            set
            {
                dataType = value;
                // applyDataTypeRange overwrites Min and Max on the current dataRange object in
                // place. Existing bars are not rescaled until the next layout.
                applyDataTypeRange();
            }
        }

        [Browsable(true)]
        [Category("SliderData")]
        [Description("数据范围")]
        public ValueRange DataRange
        {
            get
            {
                return dataRange;
            }
            set
            {
                // Kept by reference with no redraw, so a later DataType change also changes Min
                // and Max on the caller's object.
                dataRange = value;
            }
        }

        [Browsable(true)]
        [Category("SliderData")]
        [Description("滑块自动色")]
        public Boolean AutoSliderColor
        {
            get
            {
                return autoSliderColor;
            }
            set
            {
                // No redraw here; the change shows on the next Redraw.
                autoSliderColor = value;
            }
        }

        [Browsable(true)]
        [Category("SliderPaneColor")]
        [Description("坐标轴颜色")]
        public Color AxisColor
        {
            get
            {
                return axisColor;
            }
            set
            {
                // Used for both axis lines, their arrowheads and all tick marks.
                axisColor = value;
                Redraw();
            }
        }
        [Browsable(true)]
        [Category("SliderPaneColor")]
        [Description("坐标字符颜色")]
        public Color AxisTextColor
        {
            get
            {
                return axisTextColor;
            }
            set
            {
                // Brush color for axis titles and tick labels.
                axisTextColor = value;
                Redraw();
            }
        }
        [Browsable(true)]
        [Category("SliderPaneColor")]
        [Description("滑块颜色")]
        public Color SliderColor
        {
            get
            {
                return sliderColor;
            }
            set
            {
                // Fill for unselected slider knobs. It is also the fallback when the automatic
                // color cannot be built.
                sliderColor = value;
                Redraw();
            }
        }
        [Browsable(true)]
        [Category("SliderPaneColor")]
        [Description("滑块颜色")]
        public Color SelectedSliderColor
        {
            get
            {
                return selectedSliderColor;
            }
            set
            {
                selectedSliderColor = value;
                Redraw();
            }
        }
        [Browsable(true)]
        [Category("SliderPaneColor")]
        [Description("选中数据颜色")]
        public Color SelectedDataColor
        {
            get
            {
                return selectedDataColor;
            }
            set
            {
                // Fill for the ValueBar of the selected point.
                selectedDataColor = value;
                Redraw();
            }
        }
        [Browsable(true)]
        [Category("SliderPaneColor")]
        [Description("帧点颜色")]
        public Color TickColor
        {
            get
            {
                return tickColor;
            }
            set
            {
                // Color of the Track strip and the outer handle for unselected points.
                tickColor = value;
                Redraw();
            }
        }
        [Browsable(true)]
        [Category("SliderPaneColor")]
        [Description("选中帧颜色")]
        public Color SelectedTickColor
        {
            get
            {
                return selectedTickColor;
            }
            set
            {
                selectedTickColor = value;
                Redraw();
            }
        }
        [Browsable(true)]
        [Category("SliderPaneColor")]
        [Description("数据颜色")]
        public Color DataColor
        {
            get
            {
                return dataColor;
            }
            set
            {
                dataColor = value;
                Redraw();
            }
        }
        [Browsable(true)]
        [Category("SliderPaneColor")]
        [Description("控制句柄颜色")]
        public Color HandleColor
        {
            get
            {
                return handleColor;
            }
            set
            {
                // drawHandle always fills the inner handle shape with this color, whether or not
                // the point is selected.
                handleColor = value;
                Redraw();
            }
        }
        [Browsable(true)]
        [Category("SliderPaneColor")]
        [Description("选中控制句柄颜色")]
        public Color SelectedHandleColor
        {
            get
            {
                return selectedHandleColor;
            }
            set
            {
                selectedHandleColor = value;
                Redraw();
            }
        }
        [Browsable(true)]
        [Category("SliderPaneColor")]
        [Description("控制句柄类型")]
        public int OuterHandleShape
        {
            get
            {
                return outerHandleShape;
            }
            set
            {
                // Code for the outer handle shape of unselected points, using the scheme listed at
                // the shape fields.
                outerHandleShape = value;
                Redraw();
            }
        }
        [Browsable(true)]
        [Category("SliderPaneColor")]
        [Description("控制句柄类型")]
        public int InnerHandleShape
        {
            get
            {
                return innerHandleShape;
            }
            set
            {
                innerHandleShape = value;
                Redraw();
            }
        }
        [Browsable(true)]
        [Category("SliderPaneColor")]
        [Description("控制句柄类型")]
        public int SelectedOuterHandleShape
        {
            get
            {
                return selectedOuterHandleShape;
            }
            set
            {
                selectedOuterHandleShape = value;
                Redraw();
            }
        }
        [Browsable(true)]
        [Category("SliderPaneColor")]
        [Description("控制句柄类型")]
        public int SelectedInnerHandleShape
        {
            get
            {
                return selectedInnerHandleShape;
            }
            set
            {
                selectedInnerHandleShape = value;
                Redraw();
            }
        }

        [Browsable(true)]
        [Category("SliderPaneColor")]
        [Description("坐标轴宽度")]
        public int AxisLineWidth
        {
            get
            {
                return axisLineWidth;
            }
            set
            {
                // Pen width for axes and ticks. Unlike the field's default, a value set here is
                // not DPI-scaled.
                axisLineWidth = value;
                Redraw();
            }
        }

        /**==================定义自定义函数===================**/
        /// <summary> 获取鼠标指向的坐标值 </summary>
        private HitResult isRectInPane(Point location)
        {
            // Points are tried in list order, and the first whose inflated Track contains the
            // location wins. Overlapping points therefore resolve to the one with the lower
            // Position once the list is sorted.
            foreach (DataPoint point in points)    // 找到所选点动画
            {
                Rectangle item = point.Layout.Track;
                // Widens the Track by 2 px on each side and 4 px above and below, so a track 4 px
                // wide at X 10 accepts clicks from X 8 to X 15.
                item.Inflate(new Size(2, 4));
                if (item.Contains(location))
                {
                    Rectangle item2 = point.Layout.Slider; item2.Inflate(new Size(2, 2));                  // 数值坐标点
                    // The handle zone is grown by 4 px on each side and shifted 6 px down, so
                    // clicks just under the axis line still hit the handle.
                    Rectangle item3 = point.Layout.HandleOuter;  item3.Inflate(new Size(4, 4)); item3.Y += 6;   // 帧素材
                    if (item2.Contains(location))                                                               // 数值坐标点
                    {
                        // When the knob and handle zones overlap, a locked point reports Handle.
                        // That gives a horizontal drag instead of a value drag the point would
                        // ignore.
                        if (item3.Contains(location) && point.IsLocked)
                        {
                            return new HitResult(points.IndexOf(point), HitPart.Handle, point);
                        }
                        return new HitResult(points.IndexOf(point), HitPart.Slider, point);
                    }
                    else if (item3.Contains(location))
                    {
                        return new HitResult(points.IndexOf(point), HitPart.Handle, point);
                    }

                    // The value bar is tested only after the knob and the handle have missed.
                    Rectangle item4 = point.Layout.ValueBar; item4.Inflate(new Size(2, 2));
                    if (item4.Contains(location))
                    {
                        return new HitResult(points.IndexOf(point), HitPart.ValueBar, point);
                    }
                    // Any other spot inside the track is Track, which drags horizontally just like
                    // ValueBar.
                    return new HitResult(points.IndexOf(point), HitPart.Track, point);

                }
            }
            // A miss yields index -1, HitPart.None and a null Point. Callers check Part before
            // touching Point.
            return new HitResult(-1, HitPart.None, null);
        }

        /// <summary> 设置鼠标指针样式 </summary>
        private void setCursor(HitPart cursorMode)
        {
            HitPart hitPart = cursorMode;
            // The cursor hints at the drag axis: vertical for the value knob, hand for the handle,
            // horizontal for the track and bar.
            switch (hitPart)
            {
                case HitPart.Slider:
                    this.Cursor = Cursors.NoMoveVert;
                    break;
                case HitPart.Handle:
                    this.Cursor = Cursors.Hand;
                    break;
                case HitPart.Track:
                case HitPart.ValueBar:
                    this.Cursor = Cursors.NoMoveHoriz;
                    break;
                default:
                    this.Cursor = Cursors.Arrow;
                    break;
            }
        }
        

        /// <summary>   鼠标点击和动画轴 </summary>
        private int clickAnimationPoint()
        {
            // Works on the point found by the last MouseDown or hover, not on a mouse position.
            DataPoint animPoint = currentHit.Point;

            if (animPoint == null) return -1;

            // Syncs and sorts first, then returns where the previously selected point now sits.
            // This is the baseline for change detection.
            selectedIndex = announceClickAnimPoint();
            int orlgaIndex = selectedIndex;
            foreach (DataPoint item in points)
            {
                // Compares by reference, so the right point gets the flag even after the re-sort
                // moved it.
                item.IsSelected = (item == animPoint);
            }

            if (points.IndexOf(animPoint) != selectedIndex)
            {
                selectedIndex = points.IndexOf(animPoint);
            }
            // The int index is passed as the event's sender argument here.
            if (orlgaIndex != selectedIndex) SelectionChanged?.Invoke(selectedIndex);
            return selectedIndex;
        }
        /// <summary> 通过索引选择动画轴 </summary>
        private int clickAnimationPointIndex(int n)
        {
            // An empty list returns -1 and leaves selectedIndex and the flags unchanged.
            if (points.Count <= 0) return -1;

            selectedIndex = announceClickAnimPoint();
            int orlgaIndex = selectedIndex;

            foreach (DataPoint item in points)
            {
                item.IsSelected = false;
            }

            // Out-of-range requests are clamped. With 3 points, n = 5 selects index 2 and n = -1
            // selects index 0.
            if (points.Count <= n)
            {
                selectedIndex = points.Count - 1;
                points[points.Count - 1].IsSelected = true;
            }
            else if (n < 0)
            {
                selectedIndex = 0;
                points[0].IsSelected = true;
            }
            else
            {
                selectedIndex = n;
                points[n].IsSelected = true;
            }

            if (orlgaIndex != selectedIndex) SelectionChanged?.Invoke(selectedIndex);

            return selectedIndex;
        }
        /// <summary> 选择最后的动画轴 </summary>
        private int clickAnimationLastPoint()
        {
            // Selects whichever point is last in the current order, which is the highest Position
            // after a sort. No sort happens and no SelectionChanged is raised.
            if (points.Count <= 0) return -1;
            foreach (DataPoint item in points)
            {
                item.IsSelected = false;
            }
            selectedIndex = points.Count - 1;
            points[points.Count - 1].IsSelected = true;
            return selectedIndex;
        }

        /// <summary> 同步并排序动画轴，返回选中动画轴的索引 </summary>
        private int announceClickAnimPoint()
        {
            // The order matters. Positions are resynced from AnimationPoint times before sorting,
            // so the index returned matches the order later readers see. LINQ OrderBy is stable,
            // so equal positions keep their relative order.
            orderAnimationPoints();
            points = points.OrderBy(e => e.Position).ToList();

            // Returns -1 when no point carries the IsSelected flag.
            return points.FindIndex(e => e.IsSelected);
        }

        /// <summary> 根据值调整坐标轴宽度 </summary>
        private void moveAnimPosByValue(int removeValue)
        {
            try
            {
                // removeValue is a pixel delta. The move is tested on the knob centre and dropped
                // whole if it would leave xRange. With xRange 12..191, a centre at 14 and a delta
                // of -5 gives 9, so nothing moves.
                int moveValue = currentHit.Point.Layout.Slider.X + currentHit.Point.Layout.Slider.Width / 2 + removeValue;
                // 上下界约束
                if ((moveValue < Convert.ToInt32(xRange.Min)) || (moveValue > Convert.ToInt32(xRange.Max)))
                {
                    return;
                }

                // All six rectangles shift by the same delta, so the strip, bar, knob and handle
                // stay aligned.
                currentHit.Point.Layout.Slider.X = currentHit.Point.Layout.Slider.X + removeValue;            // 数值坐标点长形框
                currentHit.Point.Layout.ValueBar.X = currentHit.Point.Layout.ValueBar.X + removeValue;        // 动态布置区域
                currentHit.Point.Layout.TrackInner.X = currentHit.Point.Layout.TrackInner.X + removeValue;      // 数值坐标点背景
                currentHit.Point.Layout.Track.X = currentHit.Point.Layout.Track.X + removeValue;      // 值坐标点
                currentHit.Point.Layout.HandleOuter.X = currentHit.Point.Layout.HandleOuter.X + removeValue;     // 位置关键帧
                currentHit.Point.Layout.HandleInner.X = currentHit.Point.Layout.HandleInner.X + removeValue;    // 位置关键帧

                // Converts the new knob centre back to axis units. A centre at 62 with offset 12,
                // spacing 10 and unitValue 1 gives Position 5.
                float xAxis = (float)(currentHit.Point.Layout.Slider.X + currentHit.Point.Layout.Slider.Width / 2 - panelOffsetX) / (float)axisSpacing;
                xAxis *= UnitValue;
                currentHit.Point.Position = xAxis;
                // The index passed here is from before the re-sort below, so it can differ from
                // the point's index once this method returns.
                PositionChanged?.Invoke(points.IndexOf(currentHit.Point), xAxis);

                Redraw();

                // If Tag is an AnimationPoint whose Time still differs, this call resets Position
                // to that Time. The dragged position therefore survives only if Time is updated,
                // for example by a PositionChanged handler.
                orderAnimationPoints();
                points = points.OrderBy(e => e.Position).ToList();
            }
            catch { }
        }
        /// <summary> 根据值调整坐标值 </summary>
        private void moveAnimPosvByValue(int removeValue)
        {
            try
            {
                // A locked point's value cannot be dragged; the call only redraws.
                if (currentHit.Point.IsLocked == true)
                {
                    Redraw();
                    return;
                }

                // The knob centre after the move must stay within yRange, otherwise the whole step
                // is ignored.
                int moveValue = currentHit.Point.Layout.Slider.Y + currentHit.Point.Layout.Slider.Height / 2 + removeValue;
                // 上下界约束
                if ((moveValue < Convert.ToInt32(yRange.Min)) || (moveValue > Convert.ToInt32(yRange.Max)))
                {
                    return;
                }

                currentHit.Point.Layout.Slider.Y = currentHit.Point.Layout.Slider.Y + removeValue;
                currentHit.Point.Layout.ValueBar.Y = currentHit.Point.Layout.ValueBar.Y + removeValue;
                // The bar's top moves with the knob while its height changes by the opposite
                // amount, so its bottom stays on the axis. Y 50 with height 40 dragged by -5
                // becomes Y 45 with height 45.
                currentHit.Point.Layout.ValueBar.Height = currentHit.Point.Layout.ValueBar.Height - removeValue;

                float yAxis = axisHeight - 2;
                // The value is span * barHeight / (axisHeight - 2). With span 100 and axisHeight
                // 82, a bar 40 px tall gives 50. dataRange.Min is not added.
                float dataVa = (Convert.ToSingle(dataRange.Max) - Convert.ToSingle(dataRange.Min)) * (currentHit.Point.Layout.ValueBar.Height / yAxis);
                // Clamps the value to 0..span when the bar overshoots either end.
                if (currentHit.Point.Layout.ValueBar.Height > yAxis)
                {
                    dataVa = Convert.ToSingle(dataRange.Max) - Convert.ToSingle(dataRange.Min);
                }
                else if (currentHit.Point.Layout.ValueBar.Height < 0) dataVa = 0;

                currentHit.Point.Value = dataVa;
                // The new value travels as the sender argument of ValueDragged.
                ValueDragged?.Invoke(points.IndexOf(currentHit.Point), dataVa, EventArgs.Empty);

                Redraw();
            }
            catch (SystemException e) { }
        }

        /// <summary> 参数改变时重新排列动画点 </summary>
        private void reCalcAxis()
        {
            // Rectangles must be recomputed before drawing, since Redraw only paints what the
            // layouts hold.
            layoutAnimPoints();
            Redraw();
        }

        /// <summary> 对当前动画轴重新设置宽度和位置 </summary>
        private void iPlaceAnimPoint(DataPoint p)
        {
            // Position is turned into a tick count, then into the pixel centre panelOffsetX +
            // round(ticks * axisSpacing). Position 3 with unitValue 1, spacing 10 and offset 12
            // puts the centre at 42 and the Track at X 40.
            float xAxis = (p.Position / unitValue);

            // Each rectangle is centred on that x by subtracting half its own width. Only X
            // changes; vertical placement is left to setAnimPointValue and layoutAnimPoints.
            p.Layout.Track.X = panelOffsetX + Convert.ToInt32(xAxis * axisSpacing) - sliderWidth / 2;
            p.Layout.TrackInner.X = panelOffsetX + Convert.ToInt32(xAxis * axisSpacing) - (sliderWidth / 2 - 1);
            p.Layout.ValueBar.X = panelOffsetX + Convert.ToInt32(xAxis * axisSpacing) - (sliderWidth / 2 - 1);
            p.Layout.Slider.X = panelOffsetX + Convert.ToInt32(xAxis * axisSpacing) - sliderSize.Width / 2;
            p.Layout.HandleOuter.X = panelOffsetX + Convert.ToInt32(xAxis * axisSpacing) - handleSize.Width / 2;
            p.Layout.HandleInner.X = panelOffsetX + Convert.ToInt32(xAxis * axisSpacing) - (handleSize.Width / 2 - 2);
            // Redraws on every call, so layoutAnimPoints redraws once per point.
            Redraw();
        }
        /// <summary> 对索引的动画轴重新设置宽度和位置 </summary>
        private void iPlaceAnimPointItem(int n)
        {
            if (n >= points.Count || n < 0) return;
            DataPoint target = points[n];
            // The returned point is discarded, but the call re-sorts the list. target was taken by
            // index before that, so the point placed is the one at index n in the earlier order.
            GetSelectedPoint();
            iPlaceAnimPoint(target);
        }
        /// <summary> 对索引的动画轴设置数值 </summary>
        private void iSetPlaceAnimPointItemSelected(int n, object val)
        {
            if (n >= points.Count || n < 0) return;
            // Bounds-checked wrapper: out-of-range indices do nothing.
            setAnimPointValue(points[n], val);
        }
        /// <summary> 对动画轴设置属性 </summary>
        private void setAnimPointValue(DataPoint p, object data)
        {
            float dataHeight = -1;
            // The three branches scale the same way: height = value / (Max - Min) * axisHeight.
            // With value 25, range 0..100 and axisHeight 80, that is 20 px. A null value converts
            // to 0, and a non-numeric string throws.
            if (dataType == SliderDataType.Color)
            {
                float dataV = Convert.ToSingle(data);
                dataHeight = (dataV / (Convert.ToSingle(dataRange.Max) - Convert.ToSingle(dataRange.Min))) * axisHeight;
            }
            else if (dataType == SliderDataType.Int)
            {
                float dataV = Convert.ToSingle(data);
                dataHeight = (dataV / (Convert.ToSingle(dataRange.Max) - Convert.ToSingle(dataRange.Min))) * axisHeight;
            }
            else if (dataType == SliderDataType.Float)
            {
                float dataV = Convert.ToSingle(data);
                dataHeight = (dataV / (Convert.ToSingle(dataRange.Max) - Convert.ToSingle(dataRange.Min))) * axisHeight;
            }

            // Any other data type leaves dataHeight at -1, so neither Value nor the layout
            // changes.
            if (dataHeight != -1)
            {
                p.Value = data;
                // The bar is anchored at the axis bottom and grows upward. Values outside 0..span
                // are not clamped here, so such a bar can extend past the plot.
                p.Layout.ValueBar.Y = Convert.ToInt32(arrowSize.Height + axisHeight - dataHeight);
                p.Layout.ValueBar.Height = (int)dataHeight;
                // Centres the knob vertically on the top edge of the bar.
                p.Layout.Slider.Y = p.Layout.ValueBar.Y - sliderSize.Height / 2;
            }
        }

        /***********************************事件代码****************************/
        /// <summary> 鼠标移动 </summary>
        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            // During a drag, the part hit on MouseDown decides the axis: the knob drags
            // vertically, and the track, bar and handle drag horizontally.
            if (isDragging)
            {
                if (currentHit.Part == HitPart.Slider)
                {
                    Rectangle itemR = currentHit.Point.Layout.Slider;
                    Point itemP = new Point(itemR.X + itemR.Width / 2, itemR.Y + itemR.Height / 2);

                    // The delta is measured from the knob's current centre to the pointer on every
                    // move, so the knob follows the pointer instead of adding up deltas.
                    int removeValue = e.Y - itemP.Y;
                    if (removeValue != 0)
                    {
                        moveAnimPosvByValue(removeValue);
                    }
                }
                else if (currentHit.Part == HitPart.Track || currentHit.Part == HitPart.ValueBar)
                {
                    Rectangle itemR = currentHit.Point.Layout.Slider;
                    Point itemP = new Point(itemR.X + itemR.Width / 2, itemR.Y + itemR.Height / 2);

                    int removeValue = e.X - itemP.X;
                    if (removeValue != 0)
                    {
                        moveAnimPosByValue(removeValue);
                    }
                }
                else if (currentHit.Part == HitPart.Handle)
                {
                    // Handle drags measure from the handle centre. moveAnimPosByValue still bounds
                    // and converts using the knob centre.
                    Rectangle itemR = currentHit.Point.Layout.HandleOuter;
                    Point itemP = new Point(itemR.X + itemR.Width / 2, itemR.Y + itemR.Height / 2);

                    int removeValue = e.X - itemP.X;
                    if (removeValue != 0)
                    {
                        moveAnimPosByValue(removeValue);
                    }
                }
            }
            else
            {
                // Without a drag, hovering only refreshes currentHit and the cursor. MouseUp and
                // clickAnimationPoint later rely on this currentHit.
                currentHit = isRectInPane(e.Location);
                setCursor(currentHit.Part);
            }

        }

        /// <summary> 鼠标按下 </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            // Takes focus so the control receives keyboard input after a click.
            Focus();
            currentHit = isRectInPane(e.Location);
            setCursor(currentHit.Part);
            // Only a hit on a point starts a drag and stamps its start time.
            if (currentHit.Part != HitPart.None)
            {
                isDragging = true;
                dragStartTime = DateTime.Now;
            }
        }

        /// <summary> 鼠标放开 </summary>
        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            isDragging = false;

            DateTime dateTime2 = DateTime.Now;
            TimeSpan delta = dateTime2.Subtract(dragStartTime);
            // Only the milliseconds component of the elapsed span is used for the quick-click test
            // below.
            int milliseconds = delta.Duration().Milliseconds;//转换为毫秒 

            // 有效区域判定
            if (currentHit.Part == HitPart.Slider)
            {
                Rectangle itemR = currentHit.Point.Layout.Slider;
                Point itemP = new Point(itemR.X + itemR.Width / 2, itemR.Y + itemR.Height / 2);

                int removeValue = e.Y - itemP.Y;
                if (removeValue != 0)
                {
                    moveAnimPosvByValue(removeValue);
                }
            }
            else if (currentHit.Part == HitPart.Track || currentHit.Part == HitPart.ValueBar)
            {
                // Track and bar releases act only when the hit point was already selected; a first
                // click on another point just selects it.
                if (announceClickAnimPoint() == points.IndexOf(currentHit.Point))
                {
                    Rectangle itemR = currentHit.Point.Layout.Slider;
                    Point itemP = new Point(itemR.X + itemR.Width / 2, itemR.Y + itemR.Height / 2);

                    int removeValueY = e.Y - itemP.Y;
                    int removeValueX = e.X - itemP.X;
                    // A release within 200 ms at a different height sets the value by jumping the
                    // knob there. Clicking 30 px below the knob of the selected point lowers its
                    // bar by 30 px. Otherwise a horizontal offset moves the point.
                    if (removeValueY != 0 && milliseconds < 200)
                    {
                        moveAnimPosvByValue(removeValueY);
                    }
                    else if (removeValueX != 0)
                    {
                        moveAnimPosByValue(removeValueX);
                    }
                }
            }

            // Any hit selects the hit point after the drag, and may raise SelectionChanged with an
            // int.
            if (currentHit.Part != HitPart.None)
            {
                clickAnimationPoint();
                Redraw();
            }
        }

        /// <summary> 控件大小重新计算坐标区域 </summary>
        private void pictureBox1_SizeChanged(object sender, EventArgs e)
        {
            // The box's size drives axisWidth and axisHeight, so every point must be laid out
            // again.
            reCalcAxis();
        }
        /// <summary> 面板大小改变 </summary>
        private void UserControl1_SizeChanged(object sender, EventArgs e)
        {
            // pictureBox is null while InitializeComponent runs, because this handler is attached
            // before the constructor creates the box.
            if (pictureBox != null)
            {
                // Same proportional placement as in the constructor, keeping the box about 98% of
                // the control.
                pictureBox.Location = new Point(Convert.ToInt32(0.006 * this.Width), Convert.ToInt32(0.020 * this.Height));
                pictureBox.Size = new Size(Convert.ToInt32(0.979 * this.Width), Convert.ToInt32(0.980 * this.Height));
            }
            reCalcAxis();
        }


        /// <summary> 拖动数值时调用事件，帧数值改变调用事件 </summary>
        public event ValueDraggedHandler ValueDragged;
        /// <summary> 点击移动动画轴时调用事件，控件内动画轴选择 </summary>
        public event SelectionChangedHandler SelectionChanged;
        /// <summary> 帧位置数据改变事件 </summary>
        public event PositionChangedHandler PositionChanged;
        /***********************************事件代码****************************/

        /**==================定义方法===================**/
        /// <summary> 追加动画轴，不选中动画轴 </summary>
        public void AddDataPoint(object val = null)
        {
            // The parameterless DataPoint constructor gives a random Position in [0, 10).
            DataPoint item = new DataPoint();
            // Here Position is multiplied directly by axisSpacing, without dividing by unitValue
            // as iPlaceAnimPoint does.
            float dataHeight = item.Position;
            item.Tag = val;

            item.Layout.Track = new Rectangle(panelOffsetX + Convert.ToInt32(dataHeight * axisSpacing) - sliderWidth / 2, arrowSize.Height, sliderWidth, axisHeight);
            item.Layout.TrackInner = new Rectangle(panelOffsetX + Convert.ToInt32(dataHeight * axisSpacing) - (sliderWidth / 2 - 1), arrowSize.Height + 1, (sliderWidth / 2 - 1) * 2, axisHeight - 2);
            // The new bar starts at half the axis height, with the knob centred on its top.
            item.Layout.ValueBar = new Rectangle(panelOffsetX + Convert.ToInt32(dataHeight * axisSpacing) - (sliderWidth / 2 - 1), arrowSize.Height + axisHeight / 2, (sliderWidth / 2 - 1) * 2, axisHeight / 2);
            item.Layout.Slider = new Rectangle(panelOffsetX + Convert.ToInt32(dataHeight * axisSpacing) - sliderSize.Width / 2, arrowSize.Height + axisHeight / 2 - sliderSize.Height / 2, sliderSize.Width, sliderSize.Height);
            // The outer handle straddles the bottom of the track. Its vertical offset comes from
            // handleSize.Width.
            item.Layout.HandleOuter = new Rectangle(panelOffsetX + Convert.ToInt32(dataHeight * axisSpacing) - handleSize.Width / 2, arrowSize.Height + axisHeight - (handleSize.Width / 2 - 2), handleSize.Width, handleSize.Height);
            item.Layout.HandleInner = new Rectangle(panelOffsetX + Convert.ToInt32(dataHeight * axisSpacing) - (handleSize.Width / 2 - 2), arrowSize.Height + axisHeight - (handleSize.Width / 2 - 4), 2 * (handleSize.Width / 2 - 2), 2 * (handleSize.Width / 2 - 2));

            // The point is appended unsorted and unselected. Nothing is redrawn here;
            // InsertDataPoint handles both.
            points.Add(item);
        }

        /// <summary> 在选中动画轴处追加动画轴，并选中最后的动画轴 </summary>
        public void InsertDataPoint(object val = null)
        {
            // Syncs and sorts the list and returns the selected point, or null when nothing is
            // selected.
            DataPoint tmpPoint = GetSelectedPoint();

            if (tmpPoint != null)       // 存在关键帧
            {
                try
                {
                    // Converts the selected point's knob centre back to tick units, so the new
                    // point lands on the same x.
                    float dataHeight = (float)(tmpPoint.Layout.Slider.X + tmpPoint.Layout.Slider.Width / 2 - panelOffsetX) / (float)axisSpacing;
                    DataPoint item = new DataPoint();
                    item.Tag = val;
                    item.Position = dataHeight * unitValue;

                    item.Layout.Track = new Rectangle(panelOffsetX + Convert.ToInt32(dataHeight * axisSpacing) - sliderWidth / 2, arrowSize.Height, sliderWidth, axisHeight);
                    item.Layout.TrackInner = new Rectangle(panelOffsetX + Convert.ToInt32(dataHeight * axisSpacing) - (sliderWidth / 2 - 1), arrowSize.Height + 1, (sliderWidth / 2 - 1) * 2, axisHeight - 2);
                    item.Layout.ValueBar = new Rectangle(panelOffsetX + Convert.ToInt32(dataHeight * axisSpacing) - (sliderWidth / 2 - 1), arrowSize.Height + axisHeight / 2, (sliderWidth / 2 - 1) * 2, axisHeight / 2);
                    item.Layout.Slider = new Rectangle(panelOffsetX + Convert.ToInt32(dataHeight * axisSpacing) - sliderSize.Width / 2, arrowSize.Height + axisHeight / 2 - sliderSize.Height / 2, sliderSize.Width, sliderSize.Height);
                    item.Layout.HandleOuter = new Rectangle(panelOffsetX + Convert.ToInt32(dataHeight * axisSpacing) - handleSize.Width / 2, arrowSize.Height + axisHeight - (handleSize.Width / 2 - 2), handleSize.Width, handleSize.Height);
                    item.Layout.HandleInner = new Rectangle(panelOffsetX + Convert.ToInt32(dataHeight * axisSpacing) - (handleSize.Width / 2 - 2), arrowSize.Height + axisHeight - (handleSize.Width / 2 - 4), 2 * (handleSize.Width / 2 - 2), 2 * (handleSize.Width / 2 - 2));

                    // For a moment both the old and the new point carry the flag.
                    // clickAnimationLastPoint below clears all flags and keeps one.
                    item.IsSelected = true;
                    points.Add(item);

                    // The value is copied from the selected bar as span * height / axisHeight.
                    // Height 40 with axisHeight 80 and span 100 gives 50.
                    float xAxis = (Convert.ToSingle(dataRange.Max) - Convert.ToSingle(dataRange.Min)) * ((float)tmpPoint.Layout.ValueBar.Height / (float)axisHeight);
                    item.Value = xAxis;
                }
                catch (SystemException e) { }
            }
            else                    // 没有动画元素时
            {
                // With no selection, the new point gets a random position from AddDataPoint.
                AddDataPoint(val);
            }
            orderAnimationPoints();
            points = points.OrderBy(p => p.Position).ToList();
            // After sorting, the last point in list order, the highest Position, becomes selected.
            clickAnimationLastPoint();
            Redraw();
        }

        /// <summary> 删除选中的动画轴 </summary>
        public bool RemoveSelectedPoint(bool authorityFlag = false)
        {
            // Finds the selected point's index after syncing and sorting.
            int iOrlByAni = announceClickAnimPoint();

            // With no selection, the user must confirm through MessageDisplay.Show2 unless
            // authorityFlag is set. The first point is then removed.
            if (iOrlByAni == -1)
            {
                if (!authorityFlag)
                {
                    if (DialogResult.OK != MessageDisplay.Show2("该操作会对已有元素进行操作！继续？", null, "系统提示", MessageDisplay.MessageButtons.btnSURE_CANCEL, true, true, "", "确定", -1, false, "", false, MessageDisplay.MessageIcon.Question, "", false))
                    {
                        return false;
                    }
                }
                iOrlByAni = 0;
            }

            // On an empty list, index 0 fails the bounds check, so the method returns false.
            if (iOrlByAni != -1 && iOrlByAni < points.Count)
            {
                points.RemoveAt(iOrlByAni);
                // The selection moves to whichever point took the removed slot. Removing the last
                // of 3 points clamps to index 1, and an emptied list yields -1.
                iOrlByAni = clickAnimationPointIndex(iOrlByAni);

                // This call passes the DataPoint or null. clickAnimationPointIndex may already
                // have raised the event with an int, so handlers can see both.
                if (SelectionChanged != null) SelectionChanged(iOrlByAni != -1 ? points[iOrlByAni] : null);
                Redraw();
                return true;
            }

            return false;
        }
        /// <summary> 清空所有动画轴 </summary>
        public void ClearPoints(bool authorityFlag = false)
        {
            if (points.Count > 0)
            {
                // The confirmation is skipped when authorityFlag is true. Clearing raises no
                // SelectionChanged.
                if (authorityFlag || DialogResult.OK == MessageDisplay.Show2("删除操作会对当前选择确定的操作对象进行删除！继续？", null, "系统提示", MessageDisplay.MessageButtons.btnSURE_CANCEL, true, true, "", "确定", -1, false, "", false, MessageDisplay.MessageIcon.Question, "", false))
                {
                    points.Clear();
                    selectedIndex = -1;
                    Redraw();
                }
            }
        }
        /// <summary> 获取选中的动画轴 </summary>
        public DataPoint GetSelectedPoint()
        {
            // Not a pure getter: it resyncs positions and re-sorts the list. Every public accessor
            // built on it can therefore change point indices.
            int orlgaIndex = announceClickAnimPoint();
            if (orlgaIndex == -1)
            {
                return null;
            }
            return points[orlgaIndex];
        }

        /// <summary> 获取坐标轴数据 </summary>
        public List<DataPoint> GetPoints()
        {
            // Returns the live list. A later sort assigns a new list to the field, so the returned
            // list no longer follows later changes.
            return points;
        }

        /// <summary> 获取数量 </summary>
        public int GetPointCount()
        {
            return points.Count;
        }

        /// <summary> 返回选中的动画轴对应的动画元素，直接返回PowerPoint的参数，需要从PowerPoint中转型 </summary>
        public Object GetSelectedTag()
        {
            // Null when no point is selected.
            DataPoint parray = GetSelectedPoint();

            if (parray != null) return parray.Tag;
            else return null;
        }
        /// <summary> 设置选中的动画轴的X坐标轴对应的坐标 </summary>
        public void SetSelectedValue(float value)
        {
            DataPoint parray = GetSelectedPoint();

            if (parray != null)
            {
                // The point moves on screen but the list is not re-sorted. If its Tag is an
                // AnimationPoint, the next sync resets Position to its Time.
                parray.Position = value;
                iPlaceAnimPoint(parray);
            }
        }
        /// <summary> 获取选中的动画轴的X坐标轴对应的坐标 </summary>
        public float GetSelectedValue()
        {
            DataPoint parray = GetSelectedPoint();

            if (parray != null)
            {
                // Falls back to 0 when nothing is selected, which looks the same as a point at
                // position 0.
                return parray.Position;
            }
            return 0;
        }
        /// <summary> 获取数据点是否只有X轴参数 </summary>
        public Boolean IsSelectedLocked()
        {
            DataPoint parray = GetSelectedPoint();

            if (parray != null)
            {
                // A locked point ignores value drags, and its knob clicks are treated as handle
                // clicks.
                return parray.IsLocked;
            }
            return false;
        }
        /// <summary> 设置数据点是否只有X轴参数 </summary>
        public void SetSelectedLocked(Boolean value = true)
        {
            DataPoint parray = GetSelectedPoint();

            if (parray != null)
            {
                // Does nothing when no point is selected.
                parray.IsLocked = value;
            }
        }
        /// <summary> 获取选中帧动画数值 </summary>
        public Object GetSelectedDisplayValue()
        {
            DataPoint parray = GetSelectedPoint();

            // Value is boxed, a number for the built-in data types.
            if (parray != null) return parray.Value;
            else return null;
        }
        /// <summary> Sets the value of the point at the given index, as the overload below does for the selected one. </summary>
        public void SetSelectedDisplayValue(Object value, int index)
        {
            if (index >= points.Count || index < 0) return;
            // setAnimPointValue sets Value only for the three known data types. The next line
            // stores it for any type, even where the layout was left alone.
            setAnimPointValue(points[index], value);
            points[index].Value = value;
            Redraw();
        }
        /// <summary> 设置选中帧动画数值 </summary>
        public void SetSelectedDisplayValue(Object value)
        {
            DataPoint parray = GetSelectedPoint();

            if (parray != null)
            {
                // Same as the indexed overload, but targets the current selection and skips the
                // call when nothing is selected.
                setAnimPointValue(parray, value);
                parray.Value = value;
                Redraw();
            }
        }

        /// <summary> 根据动画参数对动画轴的数列进行排序 </summary>
        private void sortAnimationPoints(string rule = "acs")
        {
            if (!string.IsNullOrEmpty(rule))
            {
                if (!rule.ToLower().Equals("desc") || !rule.ToLower().Equals("asc"))
                {
                    try
                    {
                        // Compares by casting both Tags to PowerPoint AnimationPoint and comparing
                        // Time. The rule "asc" sorts ascending and any other rule descending. If a
                        // Tag is not an AnimationPoint the cast throws, the sort stops, and only
                        // the message is written to the console.
                        points.Sort(delegate (DataPoint info1, DataPoint info2)
                        {
                            PowerPoint.AnimationPoint p1 = (PowerPoint.AnimationPoint)info1.Tag;
                            PowerPoint.AnimationPoint p2 = (PowerPoint.AnimationPoint)info2.Tag;
                            if (rule.ToLower().Equals("asc"))
                            {
                                return p1.Time.CompareTo(p2.Time);
                            }
                            else
                            {
                                return p2.Time.CompareTo(p1.Time);
                            }
                        });
                    }
                    catch (Exception ex)
                    {
                        System.Console.WriteLine(ex.Message);
                    }
                }
            }
        }
        /// <summary> 通过PowerPoint中的动画参数同步图形轴上关联的数值 </summary>
        private void orderAnimationPoints()
        {
            try
            {
                if (points.Count > 0)
                {
                    // Only the first point's Tag type is checked. If a later point holds another
                    // type, its cast throws and the catch swallows it, leaving later points
                    // unsynced.
                    if (points[0].Tag != null && points[0].Tag is PowerPoint.AnimationPoint)
                    {
                        Boolean isDiff = false;
                        foreach (var item in points)
                        {
                            PowerPoint.AnimationPoint animPoint = (PowerPoint.AnimationPoint)item.Tag;
                            // The first pass only detects a drift larger than 0.00001 between Time
                            // and Position. The second pass then copies Time into each drifting
                            // Position, so Time 2.5 with Position 2.49 becomes 2.5.
                            if (GeometryHelper.FloatApproxEqual(animPoint.Time, item.Position, 0.000010f) == false)
                            {
                                isDiff = true;
                                break;
                            }
                        }
                        if (isDiff)
                        {
                            foreach (var item in points)
                            {
                                var itemPoint = (PowerPoint.AnimationPoint)item.Tag;
                                if (GeometryHelper.FloatApproxEqual(itemPoint.Time, item.Position, 0.000010f) == false)
                                {
                                    item.Position = itemPoint.Time;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary> 通过PowerPoint中的动画参数设置图形轴上关联的数值，并重新排列动画点  </summary>
        public int SortPointsByPosition(bool flag)
        {
            // Syncs and sorts here, then announceClickAnimPoint does both again before returning
            // the selected index, or -1.
            orderAnimationPoints();
            points = points.OrderBy(e => e.Position).ToList();

            return announceClickAnimPoint();
        }
        /// <summary> 通过索引选择动画轴，并通知选择改变 </summary>
        public void SelectPoint(int index, bool flag)
        {
            // index == Count passes this check and is clamped to the last point. With 3 points,
            // index 3 selects index 2.
            if (points.Count < index || index < 0) return;
            int orlgaIndex = selectedIndex;
            int newIndex = clickAnimationPointIndex(index);
            // Redraws and raises the event with the DataPoint only when the selection changed.
            // clickAnimationPointIndex may already have raised it with an int.
            if (orlgaIndex != selectedIndex && points[newIndex] != null && SelectionChanged != null)
            {
                Redraw();
                SelectionChanged(points[newIndex]);
            }
        }
        /// <summary> 对索引的动画点设置数值，重新显示 </summary>
        public void SetPointTag(int d, int index)
        {
            if (index >= points.Count || index < 0) return;
            // Sets the point's value (not its Tag) through setAnimPointValue, then redraws.
            setAnimPointValue(points[index], d);
            Redraw();
        }
        /// <summary> 根据动画参数，设置对应索引的动画点 </summary>
        public void SetPointPosition(float xAxis, int index)
        {
            if (index >= points.Count || index < 0) return;
            // The new Position is placed on screen, but the list is re-sorted before placement, so
            // index holds only for this call.
            points[index].Position = xAxis;
            iPlaceAnimPointItem(index);
        }
        /// <summary> 设置原始动画参数，根据动画轴索引得到 </summary>
        public void SetPointTagAt(object d, int index)
        {
            if (index >= points.Count || index < 0) return;
            // No redraw or sync. An AnimationPoint stored here makes later syncs take the point's
            // Position from its Time.
            points[index].Tag = d;
        }
        /// <summary> 获取原始动画参数，根据动画轴索引得到 </summary>
        public object GetPointTagAt(int index)
        {
            if (index >= points.Count || index < 0) return null;
            return points[index].Tag;
        }
        /// <summary> 根据动画轴的X坐标，重新排列每一个动画轴的位置，并显示出来 </summary>
        public void SortPointsByHandleX()
        {
            // Orders by the bar's pixel x without syncing Tags. selectedIndex is not updated, so
            // it can point to another point until the next sort.
            points = points.OrderBy(e => e.Layout.ValueBar.X).ToList();
            Redraw();
        }
        /// <summary> 重新显示动画轴 </summary>
        public void RefreshDisplay()
        {
            Redraw();
        }
        /// <summary> 设置当前动画轴对应动画只有X轴改变 </summary>
        public void SetPointLocked(int index, Boolean d)
        {
            if (index >= points.Count || index < 0) return;
            // Bounds-checked. Changes vertical drag behaviour without a redraw.
            points[index].IsLocked = d;
        }
        /***********************************自定义函数方法****************************/
        /**==================进行初始化操作===================**/
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Slider
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "Slider";
            this.Size = new System.Drawing.Size(207, 106);
            this.SizeChanged += new System.EventHandler(this.UserControl1_SizeChanged);
            this.ResumeLayout(false);
        }
        /**==================定义类===================**/
        /// <summary> 动画轴 </summary>
        public class DataPoint
        {
            /// <summary>
            /// In axis units, so the pixel centre is panelOffsetX + Position / unitValue *
            /// axisSpacing. An AnimationPoint Tag overrides it with its Time on every sync.
            /// </summary>
            public float Position;                  // 动画元素和动画轴对应关系的参数值
            /// <summary>
            /// Boxed number mapped to bar height against the span of dataRange.
            /// </summary>
            public object Value;                    // 动画值
            public bool IsSelected;                 // 选中状态
            public bool IsLocked;                   // 只有X轴会发生改变
            /// <summary>
            /// Opaque payload. When it is a PowerPoint AnimationPoint, its Time drives Position.
            /// </summary>
            public object Tag;                      // 动画元素

            public SliderDataType DataType;         // 动画类型
            public PointLayout Layout;              // 各矩形大小和位置属性
            public PointLayout PreviousLayout;      // 上一组数据

            public DataPoint()
            {
                Value = 0;
                Layout = new PointLayout();
                PreviousLayout = new PointLayout();
                // A new Random per point, seeded from the hash code of a newly created provider
                // object. No bytes are drawn from the provider.
                Random rnd = new Random(new System.Security.Cryptography.RNGCryptoServiceProvider().GetHashCode());
                // Uniform in [0, 10), scaled from NextDouble.
                Position = (float)(rnd.NextDouble() * 10);
            }

            public DataPoint(float position)
            {
                Value = 0;
                Layout = new PointLayout();
                PreviousLayout = new PointLayout();
                // Sets Position directly, with no random start.
                Position = position;
            }
        }
        /// <summary> 矩形属性 </summary>
        public class PointLayout
        {
            /// <summary>
            /// All six rectangles are in PictureBox pixels. Track is the colored strip, TrackInner
            /// the white core drawn over it, ValueBar the fill from the value up from the axis,
            /// Slider the knob on its top, and HandleOuter and HandleInner the marker at the axis
            /// bottom.
            /// </summary>
            public Rectangle Track;         // 椭圆位置
            public Rectangle TrackInner;    // 点位置
            public Rectangle ValueBar;      // 值信息框
            public Rectangle Slider;        // 值框
            public Rectangle HandleOuter;   // 帧位置框
            public Rectangle HandleInner;   // 帧位置点

            public void CopyFrom(PointLayout item)
            {
                // Rectangle is a value type, so each field receives its own copy.
                Track = new Rectangle(item.Track.Location, item.Track.Size);
                TrackInner = new Rectangle(item.TrackInner.Location, item.TrackInner.Size);
                ValueBar = new Rectangle(item.ValueBar.Location, item.ValueBar.Size);
                Slider = new Rectangle(item.Slider.Location, item.Slider.Size);
                HandleOuter = new Rectangle(item.HandleOuter.Location, item.HandleOuter.Size);
                HandleInner = new Rectangle(item.HandleInner.Location, item.HandleInner.Size);
            }

            public PointLayout()
            {
                // Rectangles stay empty until AddDataPoint, InsertDataPoint or a layout pass fills
                // them.
                Track = Rectangle.Empty;
                TrackInner = Rectangle.Empty;
                ValueBar = Rectangle.Empty;
                Slider = Rectangle.Empty;
                HandleOuter = Rectangle.Empty;
                HandleInner = Rectangle.Empty;
            }
        }

        public class ValueRange
        {
            /// <summary>
            /// Boxed so that pixel ints and data numbers can share the type. Readers go through
            /// Convert.
            /// </summary>
            public object Min;                 // 左，上封包
            public object Max;                 // 右，下封包

            public ValueRange(object min, object max)
            {
                Min = min;
                Max = max;
            }
        }
        /// <summary> 鼠标点击有效区域封包 </summary>
        private class HitResult
        {
            /// <summary>
            /// -1 marks a miss, matching HitPart.None and a null Point.
            /// </summary>
            public int Index = -1;
            public HitPart Part;
            public DataPoint Point;

            public HitResult(int index, HitPart part, DataPoint point)
            {
                Index = index;
                Part = part;
                Point = point;
            }
        }

        #region 私有的方法

        #region 图形轴操作方法
        /// <summary> 计算和显示坐标轴数据 </summary>
        public void Redraw()
        {
            // Keeps 30 px free at the right end of the X axis for its arrowhead.
            int axisEndReserve = 30;

            // A new bitmap is sized to the box on every call. A zero-sized box makes the Bitmap
            // constructor throw.
            Bitmap img = new Bitmap(pictureBox.Width, pictureBox.Height);
            SolidBrush softwareFontBrush = new SolidBrush(axisTextColor);
            Graphics g = Graphics.FromImage(img);
            // Starts from a white background. Everything is repainted because the bitmap is new.
            g.Clear(Color.White);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            /*****************************************【画坐标系】*****************************************/
            #region 画X轴坐标
            Pen pen = new Pen(axisColor, axisLineWidth);  // 设置画笔
            // The X axis runs along y = height - panelOffsetY, from panelOffsetX to the base of
            // its arrowhead.
            g.DrawLine(pen, panelOffsetX, pictureBox.Height - panelOffsetY, pictureBox.Width - arrowSize.Width - axisEndReserve, pictureBox.Height - panelOffsetY);
            // Triangle with its tip at width - 30, centred on the axis line.
            Point[] arrowPoints1 = new Point[] { new Point(pictureBox.Width - arrowSize.Width - axisEndReserve, pictureBox.Height - panelOffsetY - arrowSize.Height),
                new Point(pictureBox.Width - axisEndReserve, pictureBox.Height - panelOffsetY),
                new Point(pictureBox.Width - arrowSize.Width - axisEndReserve, pictureBox.Height - panelOffsetY + arrowSize.Height) };    // 画箭头
            g.FillPolygon(new SolidBrush(axisColor), arrowPoints1);
            // Arial 9 in axisTextColor.
            g.DrawString(string.Format("{0}", yAxisTitle), new Font("Arial", 9), softwareFontBrush, 2 * panelOffsetX, 0); // 画Y坐标标题
            #endregion

            #region 画Y轴坐标
            // 画Y轴坐标
            g.DrawLine(pen, panelOffsetX, arrowSize.Height, panelOffsetX, pictureBox.Height - panelOffsetY);
            // The Y axis arrow's tip is at the very top (y = 0) above panelOffsetX.
            Point[] arrowPoints2 = new Point[] { new Point(panelOffsetX, 0),
                new Point(panelOffsetX - arrowSize.Width, arrowSize.Height),
                new Point(panelOffsetX + arrowSize.Width, arrowSize.Height) };         // 画箭头
            g.FillPolygon(new SolidBrush(axisColor), arrowPoints2);
            // Placed two offsets in from the right and three up from the bottom.
            g.DrawString(string.Format("{0}", xAxisTitle), new Font("Arial", 9), softwareFontBrush, pictureBox.Width - 2 * panelOffsetX, pictureBox.Height - 3 * panelOffsetY);
            #endregion

            #region 计算X轴刻度
            // With a box 203 wide, offset 12 and arrow 5, axisWidth is 203 - 12 - 5 - 30 = 156. At
            // spacing 10 that is 15 ticks, so i runs from 0 to 15 and draws 16 marks.
            axisWidth = pictureBox.Width - panelOffsetX - arrowSize.Width - axisEndReserve;
            axisHeight = pictureBox.Height - panelOffsetY - arrowSize.Height;
            int tickCount = axisWidth / axisSpacing;
            for (int i = 0; i <= tickCount; i++)    // 循环绘制
            {
                int tickLength = 5 * 1;
                // With the default of 5, ticks 0, 5, 10 and 15 get 10 px marks and labels such as
                // unitValue * i followed by scaleUnit.
                if (i % textSpacingUnits == 0)
                {
                    tickLength = 5 * 2;
                    // The label's y uses the control's height rather than the box's, placing the
                    // text below the axis line.
                    g.DrawString(string.Format("{0}{1}", unitValue * i, scaleUnit), new Font("Arial", 9), softwareFontBrush, panelOffsetX + i * axisSpacing - (showFloatValues ? 6 : 2), this.Height - Convert.ToInt32(1.0 * panelOffsetY));
                }
                // Ticks rise from the axis line: 5 px for minor and 10 px for major.
                g.DrawLine(pen, panelOffsetX + i * axisSpacing, pictureBox.Height - panelOffsetY, panelOffsetX + i * axisSpacing, pictureBox.Height - panelOffsetY - tickLength);   // 画刻度
            }
            #endregion
            /*****************************************【画坐标系】*****************************************/
            /*****************************************【画坐标轴】*****************************************/
            #region 画坐标轴点
            #region 未选中的先画，选中的最后画
            if (points.Count > 0)       // 存在坐标轴
            {
                // Unselected points are drawn first, matched by reference through IndexOf, so the
                // point at selectedIndex is painted last and on top.
                foreach (DataPoint item in points)
                {
                    if (points.IndexOf(item) != selectedIndex)
                    {
                        drawAnimPoint(g, item);
                    }
                }

                // 最后画选中
                if (selectedIndex >= 0 && selectedIndex < points.Count) drawAnimPoint(g, points[selectedIndex]);
            }
            #endregion
            #endregion
            /*****************************************【画坐标轴】*****************************************/
            pictureBox.Image = img;

            /*****************************************【设置范围】*****************************************/
            #region 设置监测范围

            xRange = new ValueRange(panelOffsetX, pictureBox.Width - panelOffsetX);
            // xRange spans panelOffsetX to width - panelOffsetX, 12..191 for a box 203 wide.
            // yRange spans the arrow height down to the X axis line.
            yRange = new ValueRange(arrowSize.Height, pictureBox.Height - panelOffsetY);
            #endregion
            /*****************************************【设置范围】*****************************************/
            g.Dispose();
        }

        /// <summary> 设置数据类型 </summary>
        private void applyDataTypeRange()
        {
            // Writes into the existing dataRange object. A DataType outside these three keeps the
            // current range.
            if (dataType == SliderDataType.Color)      // 颜色 16777215
            {
                dataRange.Min = 0;
                dataRange.Max = 16777215;
            }
            else if (dataType == SliderDataType.Int)      // int
            {
                // Int values map 0..100 onto the full axis height.
                dataRange.Min = 0;
                dataRange.Max = 100;
            }
            else if (dataType == SliderDataType.Float)    // float
            {
                // Float values map 0..10 onto the full axis height.
                dataRange.Min = 0;
                dataRange.Max = 10;
            }
        }
        #endregion

        #region 绘制相关

        /// <summary> 描绘三角形 </summary>
        private List<Point> getTrianglePoints(Rectangle r)
        {
            List<Point> lPs = new List<Point>();
            // Apex at top centre, base along the bottom edge. Rectangle (0,0,14,14) gives (7,0),
            // (0,14) and (14,14).
            lPs.Add(new Point(r.X + r.Width / 2, r.Y));
            lPs.Add(new Point(r.X, r.Y + r.Height));
            lPs.Add(new Point(r.X + r.Width, r.Y + r.Height));
            return lPs;
        }

        /// <summary> 描绘菱形 </summary>
        private List<Point> getDiamondPoints(Rectangle r)
        {
            List<Point> lPs = new List<Point>();
            // The four points are the midpoints of the edges: top, left, bottom, right.
            lPs.Add(new Point(r.X + r.Width / 2, r.Y));
            lPs.Add(new Point(r.X, r.Y + r.Height / 2));
            lPs.Add(new Point(r.X + r.Width / 2, r.Y + r.Height));
            lPs.Add(new Point(r.X + r.Width, r.Y + r.Height / 2));
            return lPs;
        }

        /// <summary> 重新计算各动画轴的位置和大小 </summary>
        private void layoutAnimPoints()
        {
            // An empty list leaves the axis sizes as they are, and nothing is redrawn here.
            if (points.Count > 0)
            {
                // These omit Redraw's 30 px reserve. The per-point Redraw calls recompute both,
                // with axisHeight coming out the same.
                axisWidth = pictureBox.Width - panelOffsetX - arrowSize.Width;   // 总坐标宽度
                axisHeight = pictureBox.Height - panelOffsetY - arrowSize.Height;// 总坐标高度
                foreach (DataPoint item in points)
                {
                    // x comes from Position and y from Value, so both must already be current
                    // before the layout.
                    iPlaceAnimPoint(item);                               // 计算每个X坐标值
                    setAnimPointValue(item, item.Value);   // 计算每个Y坐标值
                    // Sizes are refreshed after placement, so a changed sliderSize or handleSize
                    // takes effect from the next redraw.
                    item.Layout.Slider.Size = new Size(sliderSize.Width, sliderSize.Height);
                    item.Layout.Track.Width = sliderWidth;
                    item.Layout.TrackInner.Width = (sliderWidth / 2 - 1) * 2;
                    item.Layout.ValueBar.Width = (sliderWidth / 2 - 1) * 2;
                    item.Layout.HandleOuter.Y = arrowSize.Height + axisHeight - (handleSize.Width / 2 - 2);
                    item.Layout.HandleOuter.Size = new Size(handleSize.Width, handleSize.Height);
                    item.Layout.HandleInner.Y = arrowSize.Height + axisHeight - (handleSize.Width / 2 - 4);
                    item.Layout.HandleInner.Size = new Size(2 * (handleSize.Width / 2 - 2), 2 * (handleSize.Width / 2 - 2));
                    // Track and TrackInner heights follow axisHeight so the strips fill the plot
                    // after a resize.
                    item.Layout.Track.Height = axisHeight;
                    item.Layout.TrackInner.Height = axisHeight - 2;
                    item.Layout.HandleOuter.Y = arrowSize.Height + axisHeight - (handleSize.Width / 2 - 2);
                    item.Layout.HandleInner.Y = arrowSize.Height + axisHeight - (handleSize.Width / 2 - 4);
                }

                // Sync from AnimationPoint times, then sort, so list order matches the laid-out x
                // positions.
                orderAnimationPoints();
                // 通过动画参数对坐标轴上的点进行赋值
                points = points.OrderBy(e => e.Position).ToList();   // 根据点的大小进行排序  
            }
        }

        /// <summary> 取得外接正方形 </summary>
        private Rectangle squareRect(Rectangle r)
        {
            // Returns a square of side equal to the larger dimension, centred on r and then grown
            // 2 px on each side. An 8x6 rectangle at (0,0) becomes (-2,-3,12,12). A square input
            // is returned without the 2 px growth.
            Point itemC = new Point(r.Left + r.Width / 2, r.Top + r.Height / 2);
            Rectangle itemResult = Rectangle.Empty;
            if (r.Width == r.Height)
            {
                return r;
            }
            else if (r.Width > r.Height)
            {
                itemResult = new Rectangle(itemC.X - r.Width / 2, itemC.Y - r.Width / 2, r.Width, r.Width);
            }
            else
            {
                itemResult = new Rectangle(itemC.X - r.Height / 2, itemC.Y - r.Height / 2, r.Height, r.Height);
            }
            itemResult.Inflate(2, 2);
            return itemResult;
        }

        /// <summary> 画坐标点-描绘 </summary>
        private void drawAnimPoint(Graphics g, DataPoint item)
        {
            // 位置坐标
            g.FillRectangle(new SolidBrush(item.IsSelected == true ? selectedTickColor : tickColor), item.Layout.Track);
            // TrackInner is painted white over the colored Track, leaving the strip as a colored
            // outline.
            g.FillRectangle(new SolidBrush(Color.White), item.Layout.TrackInner);
            g.FillRectangle(new SolidBrush((item.IsSelected == true) ? selectedDataColor : dataColor), item.Layout.ValueBar);
            // The automatic color applies only to Color data. ColorMatcher.FromBgrHex turns the
            // integer value into the knob fill.
            if (autoSliderColor && dataType == SliderDataType.Color)
            {
                try
                {
                    int v = Convert.ToInt32(item.Value);
                    if (selectedOuterHandleShape == 1) // 如果是矩形
                    {
                        g.FillRectangle(new SolidBrush(ColorMatcher.FromBgrHex(v)), item.Layout.Slider);
                    }
                    else    // 如果是圆形
                    {
                        // The automatic color ellipse uses the raw Slider rectangle, while the
                        // normal path below squares it first.
                        g.FillEllipse(new SolidBrush(ColorMatcher.FromBgrHex(v)), item.Layout.Slider);
                    }
                }
                catch
                {
                    // If Value cannot be converted or colored, the knob falls back to the regular
                    // selected or unselected color.
                    if (selectedOuterHandleShape == 1) // 如果是矩形
                    {
                        g.FillRectangle(new SolidBrush((item.IsSelected == true) ? selectedSliderColor : sliderColor), item.Layout.Slider);
                    }
                    else    // 如果是圆形
                    {
                        g.FillEllipse(new SolidBrush((item.IsSelected == true) ? selectedSliderColor : sliderColor), squareRect(item.Layout.Slider));
                    }
                }
            }
            else
            {
                // The knob shape depends on selectedOuterHandleShape for every point, selected or
                // not.
                if (selectedOuterHandleShape == 1) // 如果是矩形
                {
                    g.FillRectangle(new SolidBrush((item.IsSelected == true) ? selectedSliderColor : sliderColor), item.Layout.Slider);
                }
                else    // 如果是圆形
                {
                    g.FillEllipse(new SolidBrush((item.IsSelected == true) ? selectedSliderColor : sliderColor), squareRect(item.Layout.Slider));
                }
            }

            // Selected points use the selected tick color and shape codes, the others use the
            // normal ones.
            if (item.IsSelected == true)
            {
                drawHandle(g, selectedTickColor, selectedOuterHandleShape, selectedInnerHandleShape, item.Layout.HandleOuter, item.Layout.HandleInner);
            }
            else
            {
                drawHandle(g, tickColor, outerHandleShape, innerHandleShape, item.Layout.HandleOuter, item.Layout.HandleInner);
            }
        }

        /// <summary> 描绘控制点 </summary>
        private void drawHandle(Graphics g, Color color, int posShapeType1, int posShapeType2, Rectangle r1, Rectangle r2)
        {
            // r5 is the outer rectangle shrunk by 2 px per side. Only the ellipse case uses it, so
            // ellipses look smaller than the other shapes.
            Rectangle r5 = new Rectangle(r1.X, r1.Y, r1.Width, r1.Height);
            r5.Inflate(-2, -2);
            if (posShapeType1 == 1) // 如果是矩形
            {
                g.FillRectangle(new SolidBrush(color), r1);
            }
            else if (posShapeType1 == 2)// 如果是三角形
            {
                g.FillPolygon(new SolidBrush(color), getTrianglePoints(r1).ToArray());
            }
            else if (posShapeType1 == 3)// 如果是菱形
            {
                g.FillPolygon(new SolidBrush(color), getDiamondPoints(r1).ToArray());
            }
            else    // 如果是椭圆
            {
                g.FillEllipse(new SolidBrush(color), r5);
            }

            // The inner shape follows the same codes, but its color is always handleColor.
            Rectangle r6 = new Rectangle(r2.X, r2.Y, r2.Width, r2.Height);
            r6.Inflate(-2, -2);
            if (posShapeType2 == 1) // 如果是矩形
            {
                g.FillRectangle(new SolidBrush(handleColor), r2);
            }
            else if (posShapeType2 == 2)// 如果是三角形
            {
                g.FillPolygon(new SolidBrush(handleColor), getTrianglePoints(r2).ToArray());
            }
            else if (posShapeType2 == 3)// 如果是菱形
            {
                g.FillPolygon(new SolidBrush(handleColor), getDiamondPoints(r2).ToArray());
            }
            else    // 如果是椭圆
            {
                g.FillEllipse(new SolidBrush(handleColor), r6);
            }
        }
        #endregion
        #endregion
    }
}
