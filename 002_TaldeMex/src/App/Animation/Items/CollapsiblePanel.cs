/*
 * A collapsible panel with a custom-painted title bar docked on top of a ThumbnailPanel canvas.
 * Clicking the title with the left button toggles between expanded and collapsed. Collapsing
 * shrinks the panel to the title height and records the expanded height so it can be restored. The
 * title bar is repainted on hover, on colour changes and on state changes, drawing a gradient
 * header, the title text and a logo for the current state. Most item operations are forwarded to
 * the canvas, and the canvas's right-click and double-click are re-raised with this panel as
 * sender.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using App.Layout;
using Layout;
using ThumbnailGallery;
using App.Rendering;
using ImageResources;
using DiagramShapes;
using Enums;
using Enums2;
using Enums3;
using App.Themes;
using LibraryUi;
using StackEvents;

namespace App.Animation.Items
{
	internal partial class CollapsiblePanel : DesignPanel
	{
		/// <summary>
		/// Subscribers are stored in the private stateChanged delegate and called only through
		/// OnStateChanged. That happens on a title-bar left click or a SetExpandState call that
		/// changes the state, never from the ExpandState property setter.
		/// </summary>
		[Description("Raised when panel state has changed.")]
		[Category("State")]
		public event ItemChangeEvents.ItemChangedHandler StateChanged
		{
			add { stateChanged += value; }
			remove { stateChanged -= value; }
		}

        /// <summary>
        /// rightClickHandler is raised on a right click inside the title bar. clickHandler is
        /// raised on a canvas right-click, and canvasMouseHandler on a canvas double-click.
        /// </summary>
        public void AddRightClickHandler(EventHandler<MouseEventArgs> handler) { rightClickHandler += handler; }
        public void RemoveRightClickHandler(EventHandler<MouseEventArgs> handler) { rightClickHandler -= handler; }
        public void AddClickHandler(EventHandler<EventArgs> handler) { clickHandler += handler; }
        public void RemoveClickHandler(EventHandler<EventArgs> handler) { clickHandler -= handler; }
        public void AddCanvasMouseHandler(EventHandler<MouseEventArgs> handler) { canvasMouseHandler += handler; }
        public void RemoveCanvasMouseHandler(EventHandler<MouseEventArgs> handler) { canvasMouseHandler -= handler; }

        /// <summary>
        /// Setting this calls OnExpandStateChanged without firing, so the panel is resized but
        /// StateChanged is not raised. SetExpandState is the variant that raises the event.
        /// </summary>
        [Browsable(false)]
        public App.Animation.Items.ExpandState ExpandState
        {
            get { return expandState; }
            set 
            {
                App.Animation.Items.ExpandState oldState = expandState;
                // The comparison with the old value means assigning the current state does
                // nothing, so a repeat assignment cannot overwrite expandedHeight with the
                // collapsed height.
                expandState = value; if (oldState != expandState) { OnExpandStateChanged(); }
            }
        }
        /// <summary>
        /// 显示文本
        /// </summary>
        [Category("Title")]
        [Description("标题栏显示文本")]
        public string TitleText
        {
            // Stored on the title PictureBox and read back from pbTitle.Text during painting.
            get { return pbTitle.Text; }
            set { pbTitle.Text = value; }
        }
        [Description("标题文本颜色")]
        [Category("Title")]
        public Color TitleForeColor
        {
            get { return pbTitle.ForeColor; }
            set { pbTitle.ForeColor = value; }
        }
        /// <summary>
        /// 显示文本字体
        /// </summary>
        [Category("Title")]
        [Description("标题文本字体")]
        public Font TitleFont
        {
            get { return pbTitle.Font; }
            set { pbTitle.Font = value; }
        }

        /// <summary>
        /// 展开时的显示图像
        /// </summary>
        [Category("Title")]
        [Description("展开显示的图片logo")]
        public Image ExpandedLogo
        {
            // Unlike the colour setters this does not invalidate the title. The paint code also
            // uses this image's width to place and size the text, even while collapsed.
            get { return expandedLogo; }
            set { expandedLogo = value; }
        }

        /// <summary>
        /// 缩小时显示图像
        /// </summary>
        [Category("Title")]
        [Description("缩小是显示的图片logo")]
        public Image CollapsedLogo
        {
            get { return collapsedLogo; }
            set { collapsedLogo = value; }
        }
        /// <summary>
        /// 基本渐变开始颜色构成
        /// </summary>
        [Category("Title")]
        [Description("基本渐变起点颜色值")]
        public Color GradientStartColor
        {
            // Each colour setter invalidates the title bar so the gradient is redrawn with the new
            // value.
            get { return gradientStart; }
            set { gradientStart = value; pbTitle.Invalidate(); }
        }
        /// <summary>
        /// 基本渐变结束颜色构成
        /// </summary>
        [Description("基本渐变终点颜色值.")]
        [Category("Title")]
        public Color GradientEndColor
        {
            get { return gradientEnd; }
            set { gradientEnd = value; pbTitle.Invalidate(); }
        }

        /// <summary>
        /// 激活时的渐变开始颜色构成
        /// </summary>
        [Description("获取焦点时渐变起点颜色值")]
        [Category("Title")]
        public Color HoverStartColor
        {
            get { return hoverStart; }
            set { hoverStart = value; pbTitle.Invalidate(); }
        }
        /// <summary>
        /// 激活时的渐变结束颜色构成
        /// </summary>
        [Category("Title")]
        [Description("获取焦点时渐变终点颜色值.")]
        public Color HoverEndColor
        {
            get { return hoverEnd; }
            set { hoverEnd = value; pbTitle.Invalidate(); }
        }

        /// <summary>
        /// 标题栏logo
        /// </summary>
        [Category("Title")]
        [Description("标题栏logo")]
        public Image TitleIcon
        {
            get { return titleIcon; }
            set { titleIcon = value; pbTitle.Invalidate(); }
        }

        public PanelTheme GetTheme() { return theme; }

        /// <summary>
        /// Applies a preset look for Tab and Flat. Any other value is only recorded in theme and
        /// changes nothing visible.
        /// </summary>
        public void SetTheme(PanelTheme newTheme)
        {
            theme = newTheme;
            switch (newTheme)
            {
                case PanelTheme.Tab:
                    {
                        BackColor = Color.White;
                        CollapsedLogo = ImageResources2.LoadBitmap024();
                        ExpandedLogo = ImageResources2.LoadBitmap035();
                        TitleIcon = ImageResources2.LoadBitmap044();

                        GradientStartColor = Color.FromArgb(255, 128, 0);
                        // The second assignment replaces the first, so the Tab preset starts its
                        // gradient at Lime. HoverStartColor is not set here and keeps whatever it
                        // had before.
                        GradientStartColor = Color.Lime;
                        GradientEndColor = Color.FromArgb(192, 64, 0);

                        HoverEndColor = Color.FromArgb(128, 64, 0);
                        TitleFont = new Font(Resources3.StringTable.GetString2(177324), 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                        TitleForeColor = Color.Yellow;
                        HeaderStyle = TitleStyle.Tab;
                        Invalidate();
                    }
                    break;

                case PanelTheme.Flat:
                    {
                        BackColor = Color.White;
                        CollapsedLogo = ImageResources2.LoadBitmap20();
                        ExpandedLogo = ImageResources2.LoadBitmapResource24();
                        TitleIcon = ImageResources2.LoadBitmap044();

                        GradientStartColor = Color.FromArgb(240, 240, 240);
                        // Written to the field directly, which triggers no repaint itself. The
                        // HoverEndColor setter below invalidates the title afterwards.
                        hoverStart = Color.FromArgb(248, 180, 157);
                       
                        GradientEndColor = Color.FromArgb(240, 240, 240);

                        HoverEndColor = Color.FromArgb(248, 180, 157);
                        TitleFont = new Font(Resources3.StringTable.GetString2(65752), 8, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
                        TitleForeColor = Color.FromArgb(10, 10, 10);
                        HeaderStyle = TitleStyle.Flat;
                        Invalidate();
                    }
                    break;
            }
        }
        /// <summary>
        /// 标题风格
        /// </summary>
        [Description("标题风格")]
        [Category("TitleStyle")]
        public TitleStyle HeaderStyle
        {
            // Selects the header path drawn in pbTitle_Paint: a tab shape with a rounded top-right
            // corner and a notched left edge, or a plain rectangle.
            get { return headerStyle; }
            set { headerStyle = value; Invalidate(); }
        }
        [Category("BaseShape")]
        [Description("对象水平空隙")]
        public int HorizontalPadding
        {
            // The spacing, item size, colour and corner properties are pure pass-throughs to the
            // canvas with no local copy.
            get { return canvas.HorizontalSpacing; }
            set { canvas.HorizontalSpacing = value; }
        }
        [Description("对象垂直空隙")]
        [Category("BaseShape")]
        public int VerticalPadding
        {
            get { return canvas.VerticalSpacing; }
            set { canvas.VerticalSpacing = value; }
        }
        /// <summary>
        /// 大小设置
        /// </summary>
        [Description("对象大小设置")]
        [Category("BaseShape")]
        public Size ContentSize
        {
            get { return canvas.ItemSize; }
            set { canvas.ItemSize = value; }
        }

        /// <summary>
        /// 整体配色值
        /// </summary>
        [Description("整体配色")]
        [Category("BaseShape")]
        public ColorTheme2 Palette
        {
            get { return canvas.Colors; }
            set { canvas.Colors = value; }
        }

        /// <summary>
        /// 核心画布
        /// </summary>
        [Description("核心画布")]
        [Category("BaseShape")]
        public ThumbnailPanel Canvas
        {
            get { return canvas; }
        }
        /// <summary>
        /// 圆角
        /// </summary>
        [Category("BaseShape")]
        [Description("圆角显示")]
        public bool RoundedCorners
        {
            get { return canvas.RoundedCorners; }
            set { canvas.RoundedCorners = value; }
        }

        public LayoutMode GetLayoutMode() { return layoutMode; }
        /// <summary>
        /// Stores the mode and immediately re-positions the canvas. The colour scheme setter below
        /// only stores its value.
        /// </summary>
        public void SetLayoutMode(LayoutMode mode) { layoutMode = mode; LayoutCanvas(); }
        public ColorScheme GetColorScheme() { return colorScheme; }
        public void SetColorScheme(ColorScheme scheme) { colorScheme = scheme; }
        public Size GetTitleBarSize() { return pbTitle.Size; }
        /// <summary>
        /// The title is docked to the top, so the docking layout controls the width and mainly the
        /// height takes effect.
        /// </summary>
        public void SetTitleBarSize(Size size) { pbTitle.Size = size; }
        /// <summary>
        /// The DPI-scaled height computed in InitializeComponent. It is also the height the panel
        /// shrinks to when collapsed.
        /// </summary>
        public int GetTitleHeight() { return titleHeight; }

        #region 设计功能实现
        /// <summary>
        /// titleSpacing must be set before InitializeComponent, which scales the existing value by
        /// the DPI factor. titleHeight is overwritten there.
        /// </summary>
        public CollapsiblePanel()
		{
            titleHeight = 24;
            titleSpacing = 1;

            gradientStart = Color.White;
            gradientEnd = Color.FromArgb(199, 212, 247);

            hoverStart = Color.White;
            hoverEnd = Color.FromArgb(199, 212, 247);

			// With a vertical DPI scale of 1.5, titleHeight becomes 24 × 1.5 = 36 and titleSpacing
			// becomes Math.Round(1.5) = 2. A non-positive scale is treated as 1.
			this.InitializeComponent();
            // After this, the current height is captured as expandedHeight, so a newly created
            // panel expands back to its initial height.
            this.AutoSize = false;
            this.BackColor = Color.AliceBlue;
			//初始化时要记录原始高度
			expandedHeight = this.Height;

		}
        #region 代码控制
        /// <summary>
        /// 初始化界面
        /// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CollapsiblePanel));
            pbTitle = new System.Windows.Forms.PictureBox();
            canvas = new ThumbnailPanel();
            this.SuspendLayout();
            // 
            // pbTitle
            // 
            this.pbTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this.pbTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pbTitle.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.pbTitle.ForeColor = System.Drawing.Color.Navy;
            this.pbTitle.Location = new System.Drawing.Point(114, 0);
            this.pbTitle.Name = Resources3.StringTable.GetString2(132180);
            this.pbTitle.AutoSize = false;
            SizeF dpiScale = GeometryHelper.GetDpiScale();
            titleHeight = Convert.ToInt32(24 * (dpiScale.Height <= 0 ? 1 : dpiScale.Height));
            titleSpacing = (int)Math.Round(titleSpacing * (dpiScale.Height <= 0 ? 1 : dpiScale.Height));
            this.pbTitle.Size = new System.Drawing.Size(200, titleHeight);
            this.pbTitle.TabIndex = 0;
            this.pbTitle.Text = Resources3.StringTable.GetString2(80962);
            this.pbTitle.Paint += new System.Windows.Forms.PaintEventHandler(this.pbTitle_Paint);
            this.pbTitle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbTitle_MouseUp);
            this.pbTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbTitle_MouseMove);
            this.pbTitle.MouseHover += new System.EventHandler(this.pbTitle_MouseHover);
            this.pbTitle.MouseLeave += new System.EventHandler(this.pbTitle_MouseLeave);
            //
            // canvas
            // 
            this.canvas.BackColor = System.Drawing.Color.White;
            this.canvas.Location = new System.Drawing.Point(0, 0);
            canvas.Size = this.Size;
            canvas.TabIndex = 1;
            canvas.AddRightClick(canvas_RightClick);
            canvas.AddDoubleClick(canvas_DoubleClick);
            // 
            // CollapsiblePanel
            // 
            this.AutoScroll = true;
            this.ShowBorder = false;
            this.Resize += new System.EventHandler(this.CollapsiblePanel_Resize);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pbTitle,
																		  this.canvas});
            this.ResumeLayout(false);

        }
        /// <summary>
        /// 判断坐标是否位于标题栏内
        /// </summary>
        private bool IsInTitle(int x, int y)
        {
            // Tests a point against pbTitle.Bounds, which is expressed in this panel's client
            // coordinates.
            return pbTitle.Bounds.Contains(x, y);
        }
        /// <summary>
        /// 响应展开状态的变化,并且调整界面
        /// </summary>
        private void OnExpandStateChanged(bool isFire = false)
        {
            //只有用户改变Seletable面板的设计状态才回调
            if (isFire && stateChanged != null) { OnStateChanged(new ItemEventArgs(this)); }
            else
            {
                // With isFire true and a StateChanged subscriber present, this resize is skipped
                // and only the event is raised. Without a subscriber, or with isFire false, the
                // height is adjusted here.
                switch (expandState)
                {
                    // The current height is saved before shrinking so that Expanded can restore
                    // it. Scrolling is turned off so no scrollbars appear on the title-only strip.
                    case App.Animation.Items.ExpandState.Collapsed:
                        //展开失活
                        expandedHeight = this.Height;
                        this.Height = GetTitleHeight();
                        this.AutoScroll = false;

                        break;
                    case App.Animation.Items.ExpandState.Expanded:
                        this.Height = expandedHeight;
                        this.AutoScroll = true;
                        break;
                }
            }
            // Always repainted, because the logo drawn at the title's edge depends on expandState.
            pbTitle.Invalidate();
        }
        /// <summary>
        /// Applies the stored state to the layout directly. When collapsing it also narrows the
        /// canvas to the panel width minus 10, the same as LayoutCanvas.
        /// </summary>
        public void RefreshExpandLayout()
        {
            if (expandState == App.Animation.Items.ExpandState.Collapsed)
            {
                //展开失活
                expandedHeight = this.Height;
                this.Height = GetTitleHeight();
                canvas.Width = this.Size.Width - 10;
                this.AutoScroll = false;
                return;
            }
            //恢复原来的高度
            this.Top -= expandedHeight - this.Height;
            this.Height = expandedHeight;
            this.AutoScroll = true;
        }

        /// <summary>
        /// Virtual so subclasses can intercept the notification. It does nothing when there are no
        /// subscribers.
        /// </summary>
        protected virtual void OnStateChanged(ItemEventArgs e)
        {
            if (stateChanged != null)
                stateChanged(this, e);
        }
        /// <summary>
        /// Called on every Resize and from SetLayoutMode. The canvas starts 2 px below the title
        /// bar, and its width is 10 px less than the panel's.
        /// </summary>
        private void LayoutCanvas()
        {
            //设置下方画布的位置和大小
            int screenheight = pbTitle.Bottom + 2;
            canvas.Location = new System.Drawing.Point(0, screenheight);
            // The height is clamped at zero. With the panel collapsed to a 24 px title,
            // screenheight is 26 and the raw height of -2 becomes 0.
            int yheight = this.Height - screenheight; yheight = yheight < 0 ? 0 : yheight;
            canvas.Size = new Size(this.Size.Width - 10, yheight);
        }
        #endregion
        /// <summary>
        /// 负责界面绘制的函数
        /// <remarks>
        /// 1.设计界面绘制
        /// 2.渐变,渐变色
        /// 3.按钮宽度控制
        /// 4.凸标题
        /// </remarks>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void pbTitle_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
            // Equals the radius of the 14 px corner arc, so the right edge starts exactly where
            // the quarter arc ends.
            int cornerOffset = 7;
            // Bounds are used as drawing coordinates inside the title's own Graphics. yoffset
            // stays 0, so the Offset call below does not move the rectangle.
            Rectangle rect = pbTitle.Bounds; int yoffset = 0;
            // With a title icon the header is two pixels taller than titleHeight. Otherwise it
            // keeps the PictureBox height.
            if (titleIcon != null)
            {
                rect.Offset(0, yoffset);
                rect.Height = titleHeight + 2;
            }
            // Clearing with the parent's colour lets the areas outside the tab shape blend into
            // the container.
            e.Graphics.Clear(Parent.BackColor);
            GraphicsUnit gt = GraphicsUnit.Pixel;
            // Source rectangle of the icon in pixels, reused for the icon's DrawImage call and as
            // the horizontal start of the tab shape.
            RectangleF rectf = titleIcon.GetBounds(ref gt);
            int space = 4;
            GraphicsPath gp = new GraphicsPath();
            // The tab outline starts icon width + 2 from the left and runs along the top to the
            // right. A 270° to 360° quarter arc rounds the top-right corner before the right and
            // bottom edges.
            if (headerStyle == TitleStyle.Tab)
            {
                gp.AddLine(rect.Left + rectf.Width + 2, rect.Top, rect.Right - 14 - 1, rect.Top);
                //这里加入角标
                gp.AddArc(rect.Right - 14 - 1, rect.Top, 14, 14, 270, 90);

                //进入正题
                gp.AddLine(rect.Right, rect.Top + cornerOffset, rect.Right, rect.Bottom);
                gp.AddLine(rect.Right, rect.Bottom, rect.Left + rectf.Width + 2 - 1, rect.Bottom);
                // These last two segments form the notch: they step 4 px (space) inward to half
                // height and back to the top, closing the outline.
                gp.AddLine(rect.Left + rectf.Width + 2 - 1, rect.Bottom, rect.Left + rectf.Width + 2 - 1 + space, rect.Bottom - rect.Height / 2);
                gp.AddLine(rect.Left + rectf.Width + 2 - 1 + space, rect.Bottom - rect.Height / 2, rect.Left + rectf.Width + 2, rect.Top);
            }
            else if (headerStyle == TitleStyle.Flat)
            {
                // Flat style fills the whole header rectangle.
                gp.AddRectangle(rect);
            }
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            // Hovering swaps in the hover colour pair. The gradient runs horizontally across the
            // header bounds.
            LinearGradientBrush brsh = new LinearGradientBrush(rect, isHovering ? hoverStart : gradientStart,
                isHovering ? hoverEnd : gradientEnd, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
            e.Graphics.FillPath(brsh, gp);   
            //绘制文本
            int txtXpos = titleSpacing;
            //我们的图片要加入补偿

            if (headerStyle == TitleStyle.Tab)
            {
                if (titleIcon != null)
                {
                    txtXpos += titleIcon.Width + titleSpacing + space;
                    Rectangle xRct = new Rectangle(titleSpacing, titleSpacing, titleIcon.Width, titleIcon.Height);
                    // The icon is drawn at its own size, inset by titleSpacing from the top-left
                    // corner.
                    e.Graphics.DrawImage(titleIcon, xRct, (int)rectf.Left, (int)rectf.Top, (int)rectf.Width, (int)rectf.Height, gt);
                }
            }
            else if (headerStyle == TitleStyle.Flat) txtXpos += ExpandedLogo.Width + 1;

            e.Graphics.SmoothingMode =System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            SolidBrush sbr = new SolidBrush(TitleForeColor);
            float xpos = txtXpos;
            float ypos = yoffset+4;
            // The text box leaves room on the right for the logo plus 4 px. It is inset 4 px at
            // the top and bottom, is centred vertically and trimmed with an ellipsis at a word
            // boundary.
            float swidth = pbTitle.Width - xpos - ExpandedLogo.Width - 4;
            float sheight = rect.Height - 8;

            RectangleF sarectf = new RectangleF(xpos, ypos, swidth, sheight);
            StringFormat sfmt = new StringFormat();
            sfmt.Trimming = StringTrimming.EllipsisWord;
            sfmt.LineAlignment = StringAlignment.Center;
            // Disabled panels draw the title with ControlPaint's disabled rendering in the system
            // gray text colour.
            if (Enabled)
                e.Graphics.DrawString(pbTitle.Text, pbTitle.Font, sbr, sarectf, sfmt);
            else
            {
                Color clr = System.Drawing.SystemColors.GrayText;
                ControlPaint.DrawStringDisabled(e.Graphics, pbTitle.Text, pbTitle.Font, clr, sarectf, sfmt);
            }

            //绘制底线
            SolidBrush sbr2 = new SolidBrush(Color.White);
            // The same path object is reset and reused to stroke a 1 px white line along the
            // bottom of the header.
            Pen pn = new Pen(sbr2, 1);
            gp.Reset();
            gp.AddLine(rect.Left, rect.Bottom - 1, rect.Right, rect.Bottom - 1);
            e.Graphics.DrawPath(pn, gp);
            //绘制图片
            int imgY = 2; int xpos2 = headerStyle == TitleStyle.Flat ? rect.Left + 4 : rect.Right - ExpandedLogo.Width - 4;
            int ypos2 = headerStyle == TitleStyle.Flat ? imgY : rect.Top + 4;
            // Expanded shows ExpandedLogo; every other state shows CollapsedLogo.
            Image img = expandState == App.Animation.Items.ExpandState.Expanded ? ExpandedLogo : CollapsedLogo;
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            RectangleF srctf = img.GetBounds(ref gt);
            // The logo is scaled into a square of header height minus 4. A 26 px header, for
            // example, gets a 22 × 22 logo.
            Rectangle destrct = new Rectangle(xpos2, ypos2, rect.Height - 2 * imgY, rect.Height - 2 * imgY);
            e.Graphics.DrawImage(img, destrct, (int)srctf.Left, (int)srctf.Top, (int)srctf.Width, (int)srctf.Height, gt);
        }
        #region 事件回调

        /// <summary>
        /// 标题栏按钮点击事件
        /// </summary>
        private void pbTitle_MouseUp(object sender, MouseEventArgs e)
        {
            // The field is toggled directly instead of through the ExpandState property, so the
            // resize happens at most once, through the fire path of OnExpandStateChanged.
            if (e.Button == MouseButtons.Left && IsInTitle(e.X, e.Y))
            {
                expandState = expandState == App.Animation.Items.ExpandState.Collapsed ? 
                    App.Animation.Items.ExpandState.Expanded : App.Animation.Items.ExpandState.Collapsed;

                this.OnExpandStateChanged(true);
            }
            else if (e.Button == MouseButtons.Right && IsInTitle(e.X, e.Y))
            {
                // Receivers get a location just below the title bar, at its left edge and bottom,
                // instead of the click point.
                if (rightClickHandler != null)
                    rightClickHandler(this, new MouseEventArgs(e.Button, e.Clicks, pbTitle.Bounds.X, pbTitle.Bounds.Y + pbTitle.Height, e.Delta));
            }
        }
        /// <summary>
        /// 鼠标在标题栏移动事件
        /// </summary>
        private void pbTitle_MouseMove(object sender, MouseEventArgs e)
        {
            // Hover is shown only when no button is held. Any press or a point outside the title
            // clears it, and the title is repainted on every move.
            if (e.Button == MouseButtons.None && IsInTitle(e.X, e.Y))
            {
                pbTitle.Cursor = Cursors.Hand;
                isHovering = true; 
            }
            else
            {
                isHovering = false;
                pbTitle.Cursor = Cursors.Default;
            }
            pbTitle.Invalidate();
        }
        private void pbTitle_MouseHover(object sender, EventArgs e)
        {
            // MouseHover and MouseLeave set the same flag that paint reads, then force a repaint.
            isHovering = true;
            pbTitle.Invalidate();
        }
        private void pbTitle_MouseLeave(object sender, EventArgs e)
        {
            isHovering = false;
            pbTitle.Invalidate();
        }
        private void CollapsiblePanel_Resize(object sender, EventArgs e)
        {
            // Keeps the canvas below the title and sized to the panel after every size change,
            // including collapse and expand.
            LayoutCanvas();
        }
        #endregion
        /// <summary>
        /// 刷新画布
        /// </summary>
        public void RefreshCanvas()
        {
            // Selection visuals are refreshed before invalidating so the repaint shows the current
            // selection.
            if (canvas != null)
            {
                canvas.RefreshSelection();
                canvas.Invalidate();
            }
        }
        #region TaldeMex代码控制
        /// <summary>
        /// Item methods here forward to the canvas and do nothing if no canvas exists.
        /// </summary>
        public void AddItem(ShapeItem item)
        {
            if (canvas != null)
                canvas.AddItem(item);
        }
        public void RemoveItem(ShapeItem item)
        {
            if (canvas != null)
                canvas.RemoveItem(item);
        }
        public void SetItemChecked(ShapeItem item, bool isClicked)
        {
            // The canvas selection is refreshed and repainted after each change so the new state
            // is visible at once.
            if (canvas != null)
            { canvas.TrySelectItem(item, isClicked); canvas.RefreshSelection(); canvas.Invalidate(); }
        }
        public void SetItemVisibleAt(int index, bool isClicked)
        {
            if (canvas != null)
            { canvas.TrySelectIndex(index, isClicked); canvas.RefreshSelection(); canvas.Invalidate(); }
        }
        public void ClearSelection()
        {
            if (canvas != null)
            { canvas.ClearSelection(); canvas.Invalidate(); }
        }
        /// <summary>
        /// Returns a new empty list rather than null when no canvas exists, unlike GetItems.
        /// </summary>
        public List<GridCell> FindItems(string tag)
        {
            if (canvas != null)
                return canvas.FindByTags(tag);
            return new List<GridCell>();
        }
        /// <summary>
        /// 根据名字查询索引
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public int CountItemsNamed(string name)
        {
            // Returns whatever count the canvas's SelectByTags reports, or 0 without a canvas.
            if (canvas != null)
                return canvas.SelectByTags(name);
            return 0;
        }
        public void InsertItem(ShapeItem item, int index)
        {
            if (canvas != null)
                canvas.MoveItemTo(item, index);
        }
        public void DeleteItem(ShapeItem item)
        {
            if (canvas != null)
                canvas.MoveItemNext(item);
        }
        public void BringItemToFront(ShapeItem item)
        {
            if (canvas != null)
                canvas.MoveUiItemPreStep(item);
        }
        public void AddGroup(LibraryPanel panel)
        {
            if (canvas != null)
                canvas.SetDragContext(panel);
        }
        public void RefreshItems()
        {
            //刷新界面等效于重画
            canvas.ClearItems();
            Refresh();
        }
        /// <summary>
        /// 获取当前窗口的配色方案
        /// </summary>
        /// <returns></returns>
        public ColorTheme2 GetPalette() { return canvas.Colors; }
        public List<ShapeItem> GetItems()
        {
            if (canvas != null)
            {
                // Builds a new list on each call, so changes to the returned list do not alter the
                // canvas. Returns null when there is no canvas.
                List<GridCell> cells = canvas.GetItems();
                List<ShapeItem> lst = new List<ShapeItem>();
                foreach (GridCell item in cells)
                {
                    // Any cell that is not a ShapeItem throws InvalidCastException at run time.
                    lst.Add((ShapeItem)item);
                }
                return lst;
            }
            return null;
        }
        public List<ShapeItem> GetSelectedItems()
        {
            if (canvas != null)
            {
                // Same conversion as GetItems, but over the canvas's selected cells only.
                List<GridCell> cells = canvas.GetSelectedItems();
                List<ShapeItem> lst = new List<ShapeItem>();
                foreach (GridCell item in cells)
                {
                    lst.Add((ShapeItem)item);
                }
                return lst;
            }
            return null;
        }
        /// <summary>
        /// 设置画布的运行模式
        /// </summary>
        /// <param name="mode"></param>
        public void SetItemAlignment(Enums2.LayoutMode mode)
        {
            if (canvas != null)
            {
                // Writes the canvas Style directly. The getter below returns the enum's default
                // value when there is no canvas.
                canvas.Style = mode;
            }
        }
        public Enums2.LayoutMode GetItemAlignment()
        {
            if (canvas != null)
            {
                return canvas.Style;
            }
            return default(Enums2.LayoutMode);
        }
        public void SetDraggable(bool isloop)
        {
            // The flag is passed unchanged to the canvas's SetDragEnabled.
            if (canvas != null)
                canvas.SetDragEnabled(isloop);
        }

        public void SetSortOrder(AnchorMode mode)
        {
            if (canvas != null)
                canvas.OrderMode = mode;
        }

        public void SetFilterMode(ScrollMode mode)
        {
            if (canvas != null)
                canvas.Direction = mode;
        }
        #endregion

        #region 事件传递
        private void canvas_RightClick(object sender)
        {
            // The canvas right-click is re-raised as clickHandler with the panel as sender and
            // EventArgs.Empty, so no mouse position is forwarded.
            if (clickHandler != null)
                clickHandler(this, EventArgs.Empty);
        }
        private void canvas_DoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicks keep their original mouse arguments, with only the sender replaced by
            // the panel.
            if (canvasMouseHandler != null)
                canvasMouseHandler(this, e);
        }
        #endregion
        #endregion
        /// <summary>
        /// 设置展开站住状态
        /// </summary>
        /// <param name="state"></param>
        public void SetExpandState(App.Animation.Items.ExpandState state)
        {
            // Unlike the ExpandState property, this raises StateChanged when the state changes. If
            // a subscriber exists the panel is not resized, so the layout is left to the caller,
            // for example RefreshExpandLayout.
            App.Animation.Items.ExpandState oldState = expandState;
            expandState = state;
            if (oldState != expandState) OnExpandStateChanged(true); 
        }

        #region 控件对象的成员
        private ItemChangeEvents.ItemChangedHandler stateChanged;
        private EventHandler<MouseEventArgs> rightClickHandler;
        private EventHandler<EventArgs> clickHandler;
        private EventHandler<MouseEventArgs> canvasMouseHandler;
        /// <summary>
        /// Starts at the enum's zero value until it is set. Paint, click toggling and both layout
        /// paths read it.
        /// </summary>
        private App.Animation.Items.ExpandState expandState;
        /// <summary>
        /// 展开时的窗口实际高度
        /// </summary>
        private int expandedHeight;
        /// <summary>
        /// 标题栏的默认高度
        /// </summary>
        private int titleHeight;
        /// <summary>
        /// 标题栏的显示宽度间距
        /// </summary>
        private int titleSpacing;
        /// <summary>
        /// 标题栏基本渐变的构成
        /// </summary>
        private Color gradientStart;
        /// <summary>
        /// Together with gradientStart this forms the normal gradient. The hover pair below
        /// replaces it while isHovering is true.
        /// </summary>
        private Color gradientEnd;

        /// <summary>
        /// 标题栏获取焦点的渐变构成
        /// </summary>
        private Color hoverStart;
        private Color hoverEnd;

        /// <summary>
        /// 鼠标是否悬浮于标题栏
        /// </summary>
        private bool isHovering;
        
        /// <summary>
        /// 标题栏
        /// </summary>
        private System.Windows.Forms.PictureBox pbTitle;
        /// <summary>
        /// 核心画布 
        /// </summary>
        private ThumbnailPanel canvas;
        /// <summary>
        /// 标题栏logo
        /// </summary>
        private Image titleIcon;
        /// <summary>
        /// 可在外部访问的成员变量
        /// </summary>
        public object UserData;

        /// <summary>
        /// Recorded by SetTheme and returned by GetTheme; it is not read anywhere else.
        /// </summary>
        private PanelTheme theme;  
        /// <summary>
        /// Starts at TitleStyle's zero value, which selects the header shape and logo placement in
        /// pbTitle_Paint.
        /// </summary>
        private TitleStyle headerStyle;
        /// <summary>
        /// Only stored and returned; setting it through SetLayoutMode also calls LayoutCanvas.
        /// </summary>
        private LayoutMode layoutMode;
        private ColorScheme colorScheme;
        /// <summary>
        /// 展开时显示的图像
        /// </summary>
        private Image expandedLogo;
        /// <summary>
        /// 缩小时显示的图像
        /// </summary>
        private Image collapsedLogo;
        #endregion
    }
}
