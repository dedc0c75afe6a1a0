/*
 * Draws a tab control entirely by hand: the background, the tab captions, a separator beside the
 * selected tab, a line or outline between the tab strip and the page, and an optional bottom rule.
 * The designer properties set the colours and spacing, and most of their setters invalidate the
 * control so it repaints. With adaptive width on, tab rectangles are rebuilt on every use from
 * measured caption widths laid end to end, and a mouse-click handler hit-tests those rectangles to
 * choose the tab. Selection is gated by one flag: while it is set, OnSelecting cancels every
 * change, and SelectTabByIndex or SelectTab clear it briefly so their own change goes through. On
 * the first paint with items shown, ItemSize is grown once to fit the widest and tallest caption.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;

namespace StyledTabControls
{
    internal class StyledTabControl : TabControl
    {
        // Protected
        protected Color TagSelectedBack, TagSelectedText, TagBack, TagText;
        /// <summary>
        /// Read only when the selection-line style is off; it then decides whether the outline path
        /// also runs around the page area.
        /// </summary>
        protected bool BorderVisible;
        protected Color ItemBorder, SelectedItemBorder, ControlBack, SeparatorLineColor;
        protected float SeparatorLineWidth;
        protected int SeparatorPadding;
        protected bool CenterLineVisible;
        protected Color TabPageLine;
        protected int TabPageLineThickness, TabPageLineLeft, TabPageLineRight;
        protected bool BottomBorderVisible;
        protected Color BottomBorder;
        protected int BottomBorderThickness, BottomBorderLeft, BottomBorderRight;
        /// <summary>
        /// SelectionEnabled works inversely to what its property name suggests: while true,
        /// OnSelecting cancels every selection change, so only the SelectTab helpers can switch
        /// tabs.
        /// </summary>
        protected bool ItemsVisible, SelectionEnabled;
        /// <summary>
        /// Vertical shift applied to caption text in OnPaint. It is shared by ItemTopGap and the
        /// Get/SetItemOffset pair.
        /// </summary>
        protected int ItemOffset = 0;
        protected Font TabFont;
        protected bool ReserveTabSpace, ReservedFlag;
        /// <summary>
        /// Horizontal offset added to the first adaptive tab's X; every later tab is laid out after
        /// it, so it shifts the whole strip.
        /// </summary>
        protected int LeftPadding;

        // Private
        private System.ComponentModel.IContainer components = null;
        #region 控件属性
        [Description("根据字体自适应选项卡大小")]
        [Category("TabSettings")]
        public bool AutoAdjustWidth
        {
            get { return AdaptiveWidth; }
            // Turning this on attaches OnTabClicked to MouseClick. Turning it off does not detach
            // it, so clicks are still hit-tested and then fall back to setting SelectedIndex
            // directly.
            set
            {
                AdaptiveWidth = value;
                if (AdaptiveWidth)
                    this.MouseClick += new MouseEventHandler(OnTabClicked);
                this.Invalidate();
            }
        }
        protected bool AdaptiveWidth;
        [Description("自适应最小宽度")]
        [Category("TabSettings")]
        public int MinItemWidth
        {
            get { return MinimumWidth; }
            set { MinimumWidth = value; this.Invalidate(); }
        }
        /// <summary>
        /// Lower bound on an adaptive tab's width, applied in GetTabRectangles after padding has
        /// been added.
        /// </summary>
        protected int MinimumWidth;
        [Description("文本间距")]
        [Category("TabSettings")]
        public int TextSpacing
        {
            get { return TextPadding; }
            set { TextPadding = value; this.Invalidate(); }
        }
        /// <summary>
        /// Added once to every adaptive tab and a second time to every tab except the last, so the
        /// gaps between tabs get double padding.
        /// </summary>
        protected int TextPadding;
        [Description("设置或获取tag背景色")]
        [Category("TabSettings")]
        public Color TagBackColor
        {
            get { return TagBack; }
            set { TagBack = value; this.Invalidate(); }
        }
        [Description("设置或获取tag被选中背景色")]
        [Category("TabSettings")]
        public Color TagSelectedBackColor
        {
            get { return TagSelectedBack; }
            set { TagSelectedBack = value; this.Invalidate(); }
        }
        [Description("设置或获取tag字体颜色")]
        [Category("TabSettings")]
        public Color TagTextColor
        {
            get { return TagText; }
            set { TagText = value; this.Invalidate(); }
        }
        [Description("设置或获取tag被选中字体颜色")]
        [Category("TabSettings")]
        public Color TagSelectedTextColor
        {
            get { return TagSelectedText; }
            set { TagSelectedText = value; this.Invalidate(); }
        }
        [Description("设置或获取tag圆角半径")]
        [Category("TabSettings")]
        public int TagCornerRadius
        {
            get { return TagRadius; }
            set { TagRadius = value; this.Invalidate(); }
        }
        protected int TagRadius;
        [Description("设置或获取是否显示boder")]
        [Category("TabSettings")]
        public bool ShowBorder
        {
            get { return BorderVisible; }
            // Unlike the other setters this one does not invalidate, so a change shows only at the
            // next repaint.
            set { BorderVisible = value; }
        }
        [Description("设置或获取itemborder颜色")]
        [Category("TabSettings")]
        public Color ItemBorderColor
        {
            get { return ItemBorder; }
            set { ItemBorder = value; this.Invalidate(); }
        }
        [Description("设置或获取item被选中时border颜色")]
        [Category("TabSettings")]
        public Color SelectedItemBorderColor
        {
            get { return SelectedItemBorder; }
            set { SelectedItemBorder = value; this.Invalidate(); }
        }
        [Description("设置或获取控件背景颜色")]
        [Category("TabSettings")]
        public Color ControlBackColor
        {
            get { return ControlBack; }
            set { ControlBack = value; this.Invalidate(); }
        }
        [Description("设置或获取item之间分割线颜色")]
        [Category("TabSettings")]
        public Color SeparatorColor
        {
            get { return SeparatorLineColor; }
            set { SeparatorLineColor = value; this.Invalidate(); }
        }
        [Description("设置或获取item之间分割线宽")]
        [Category("TabSettings")]
        public float SeparatorWidth
        {
            get { return SeparatorLineWidth; }
            set { SeparatorLineWidth = value; this.Invalidate(); }
        }
        [Description("设置或获取item之间分割线边距")]
        [Category("TabSettings")]
        public int SeparatorMargin
        {
            get { return SeparatorPadding; }
            set { SeparatorPadding = value; this.Invalidate(); }
        }
        [Description("设置或获取是否显示上下中间线")]
        [Category("TabSettings")]
        public bool ShowCenterLine
        {
            get { return CenterLineVisible; }
            set { CenterLineVisible = value; this.Invalidate(); }
        }
        [Description("设置或获取item与tabpage之间的分隔线颜色")]
        [Category("TabSettings")]
        public Color TabPageLineColor
        {
            get { return TabPageLine; }
            set { TabPageLine = value; this.Invalidate(); }
        }
        [Description("显示选中时的线条")]
        [Category("TabSettings")]
        public bool ShowSelectionLine
        {
            get { return SelectionLineVisible; }
            set { SelectionLineVisible = value; this.Invalidate(); }
        }
        [Description("显示选中时的线条")]
        [Category("TabSettings")]
        public Color SelectionLineColor
        {
            get { return SelectionLine; }
            set { SelectionLine = value; this.Invalidate(); }
        }
        [Description("设置或获取item与tabpage之间的分隔线线宽")]
        [Category("TabSettings")]
        public int TabPageLineWidth
        {
            get { return TabPageLineThickness; }
            set { TabPageLineThickness = value; this.Invalidate(); }
        }
        [Description("设置或获取item与tabpage之间的分隔线左边距")]
        [Category("TabSettings")]
        public int TabPageLineLeftMargin
        {
            get { return TabPageLineLeft; }
            set { TabPageLineLeft = value; this.Invalidate(); }
        }
        [Description("设置或获取item与tabpage之间的分隔线右边距")]
        [Category("TabSettings")]
        public int TabPageLineRightMargin
        {
            get { return TabPageLineRight; }
            set { TabPageLineRight = value; this.Invalidate(); }
        }
        public int GetItemOffset() { return ItemOffset; }
        /// <summary>
        /// Does not invalidate, unlike ItemTopGap, which writes the same field.
        /// </summary>
        public void SetItemOffset(int a) { ItemOffset = a; }
        [Description("设置或获取是否显示item")]
        [Category("TabSettings")]
        public bool ShowItems
        {
            get { return ItemsVisible; }
            set { ItemsVisible = value; this.Invalidate(); }
        }
        [Description("设置或获取tab的item是否能够被选中切换")]
        [Category("TabSettings")]
        public bool ItemsSelectable
        {
            get { return SelectionEnabled; }
            set { SelectionEnabled = value; this.Invalidate(); }
        }
        [Description("设置或获取是否显示下边框")]
        [Category("TabSettings")]
        public bool ShowBottomBorder
        {
            get { return BottomBorderVisible; }
            set { BottomBorderVisible = value; this.Invalidate(); }
        }
        [Description("设置或获取下边框颜色")]
        [Category("TabSettings")]
        public Color BottomBorderColor
        {
            get { return BottomBorder; }
            set { BottomBorder = value; this.Invalidate(); }
        }
        [Description("设置或获取下边框线宽度")]
        [Category("TabSettings")]
        public int BottomBorderWidth
        {
            get { return BottomBorderThickness; }
            set { BottomBorderThickness = value; this.Invalidate(); }
        }
        [Description("设置或获取下边框相对于左侧边距")]
        [Category("TabSettings")]
        public int BottomBorderLeftMargin
        {
            get { return BottomBorderLeft; }
            set { BottomBorderLeft = value; this.Invalidate(); }
        }
        [Description("设置或获取下边框相对于右边距")]
        [Category("TabSettings")]
        public int BottomBorderRightMargin
        {
            get { return BottomBorderRight; }
            set { BottomBorderRight = value; this.Invalidate(); }
        }
        [Description("设置或获取选项卡高度")]
        [Category("TabSettings")]
        public int TabHeight
        {
            get { return ItemSize.Height; }
            // Keeps the current tab width and replaces only the height of ItemSize.
            set { this.ItemSize = new Size(ItemSize.Width, value); }
        }
        [Description("设置或获取选项卡文字的下移距离")]
        [Category("TabSettings")]
        public int ItemTopGap
        {
            get { return ItemOffset; }
            set { ItemOffset = value; this.Invalidate(); }
        }
        [Description("设置或获取是否留出添加按钮的位置")]
        [Category("TabSettings")]
        public bool IsDrawAddButton
        {
            get { return ReserveTabSpace; }
            set { ReserveTabSpace = value; this.Invalidate(); }
        }
        // The three settings below are kept as the designer gives them; the drawing reads none.
        [Category("TabSettings")]
        public bool SelectedTabEnabled { get; set; }
        [Category("TabSettings")]
        public int TabPageBorderWidth { get; set; }
        [Category("TabSettings")]
        public int VerticalCenterSpace { get; set; }
        [Description("设置选中时显示字体")]
        [Category("TabSettings")]
        public Font SelectedTabFont
        {
            get { return TabFont; }
            // The selected caption is drawn in this font, but adaptive widths are measured with
            // Font, so a wider selected font can overflow its rectangle.
            set { TabFont = value; }
        }
        #endregion

        #region 控件构造函数
        /// <summary>
        /// The defaults below leave the line thicknesses, right margins and item offset at zero,
        /// and item drawing, the selection line and adaptive width switched off.
        /// </summary>
        public StyledTabControl()
        {
            TagSelectedBack = Color.YellowGreen;
            TagSelectedText = Color.DarkOrange;
            TagBack = Color.White;
            TagText = Color.Black;

            ItemBorder = Color.Black;
            SelectedItemBorder = Color.Black;
            ControlBack = Color.White;
            SeparatorLineColor = Color.White;
            SeparatorLineWidth = 3.0f;
            SeparatorPadding = 1;
            CenterLineVisible = true;
            TabPageLine = Color.Red;
            TabPageLineLeft = 30;
            BottomBorderVisible = true;
            BottomBorder = Color.Red;
            BottomBorderLeft = 30;
            TabFont = Control.DefaultFont;
            MinimumWidth = 40;
            TextPadding = 6;
            SelectionLine = Color.OrangeRed;

            // UserPaint hands all drawing to OnPaint, ResizeRedraw repaints on every resize, and
            // the double-buffering flags draw off-screen to avoid flicker.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor |
                ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();
            // Fixed mode gives every native tab the same ItemSize width; the adaptive layout
            // supplies its own widths and keeps only each native rectangle's Y and height.
            this.SizeMode = TabSizeMode.Fixed;
            if (AdaptiveWidth)
                this.MouseClick += new MouseEventHandler(OnTabClicked);
        }
        #endregion

        #region CreateParams
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // ORs in an extended window style so that all styles the base class sets are kept.
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }
        #endregion

        public int GetLeftPadding() { return LeftPadding; }
        public void SetLeftPadding(int a) { LeftPadding = a; }

        /// <summary>
        /// Clearing SelectionEnabled around the assignment stops OnSelecting from cancelling it,
        /// and restoring the flag afterwards blocks other selection changes again.
        /// </summary>
        public void SelectTabByIndex(int a)
        {
            if (SelectionEnabled)
            {
                SelectionEnabled = false;
                this.SelectedIndex = a;
                SelectionEnabled = true;
            }
            else
                this.SelectedIndex = a;

            this.Invalidate();
        }

        /// <summary>
        /// Hides TabControl.SelectTab with the same flag bypass as SelectTabByIndex, so a caller
        /// holding a base TabControl reference reaches the base method, which the flag can cancel.
        /// </summary>
        public new void SelectTab(TabPage a)
        {
            if (SelectionEnabled)
            {
                SelectionEnabled = false;
                this.SelectedTab = a;
                SelectionEnabled = true;
            }
            else
                this.SelectedTab = a;

            this.Invalidate();
        }

        protected override void OnSelecting(TabControlCancelEventArgs a)
        {
            // A true flag cancels the change before base handlers run, so the Selecting event
            // arrives already cancelled.
            a.Cancel = SelectionEnabled;
            base.OnSelecting(a);
        }
        /// <summary>
        /// ItemSizeInitialized stops the caption-based ItemSize growth in OnPaint after its first
        /// run.
        /// </summary>
        protected bool SelectionLineVisible, ItemSizeInitialized;
        protected Color SelectionLine;
        /// <summary>
        /// Builds one rectangle per tab, starting at the first native tab's X plus LeftPadding,
        /// with each tab beginning where the previous one ended. Each width is the measured text
        /// plus 0.5, SeparatorPadding and TextPadding (TextPadding twice except on the last tab),
        /// raised to MinimumWidth.
        /// </summary>
        protected List<Rectangle> GetTabRectangles()
        {
            List<Rectangle> mR = new List<Rectangle>();
            int x = 0, width = 0;
            for (int i = 0; i < this.TabCount; i++)
            {
                //获得文字长度
                SizeF g = global::Layout.GeometryHelper.MeasureTextSize(this.TabPages[i].Text, this.Font);
                Rectangle rect = this.GetTabRect(i);

                if (i == 0)
                {
                    x = rect.X + LeftPadding;
                    // Example: X 2, text 30.2 wide, SeparatorPadding 1, TextPadding 6 gives
                    // Convert.ToInt32(39.7) = 40; as this is not the last tab that becomes 46, so
                    // the rectangle is 44 wide and the next tab starts at 46.
                    width = System.Convert.ToInt32(x + g.Width + 0.5f + SeparatorPadding + TextPadding);
                    if (i != (TabCount - 1))
                        width += TextPadding;
                    // The width check is relative to x, because width holds the right edge, not a
                    // size.
                    if ((width - x) < MinimumWidth)
                        width = x + MinimumWidth;
                    mR.Add(new Rectangle(x, rect.Y, width - x, rect.Height));
                }
                else
                {
                    // Chains from the previous right edge, so the native X of later tabs is
                    // ignored.
                    x = width;
                    width = System.Convert.ToInt32(x + g.Width + 0.5f + SeparatorPadding + TextPadding);
                    if (i != (TabCount - 1))
                        width += TextPadding;
                    if ((width - x) < MinimumWidth)
                        width = x + MinimumWidth;
                    mR.Add(new Rectangle(x, rect.Y, width - x, rect.Height));
                }
            }

            return mR;
        }

        /// <summary>
        /// When adaptive width is off this returns the native fixed-size rectangle. Otherwise it
        /// rebuilds the whole layout for each call, so a paint loop over n tabs measures text n
        /// times n.
        /// </summary>
        public Rectangle GetTabBounds(int a)
        {
            // Maps SelectedIndex of -1 to the first tab; indexes past TabCount are not checked
            // here.
            if (a < 0)
                a = 0;
            // Called even in adaptive mode, so the index still has to be valid for the native
            // control.
            Rectangle rect = this.GetTabRect(a);

            if (!AdaptiveWidth)
                return rect;

            List<Rectangle> widths = GetTabRectangles();

            return widths[a];
        }

        /// <summary>
        /// Hit-tests the click against the adaptive rectangles in order and acts on the first one
        /// that contains it; a click outside every rectangle does nothing.
        /// </summary>
        protected void OnTabClicked(object a, MouseEventArgs b)
        {
            List<Rectangle> widths = GetTabRectangles();

            for (int i = 0; i < widths.Count; i++)
            {
                if (widths[i].Contains(b.Location))
                {
                    // Only the adaptive path bypasses the flag; a direct SelectedIndex assignment
                    // is cancelled by OnSelecting whenever SelectionEnabled is true.
                    if (AdaptiveWidth)
                        SelectTabByIndex(i);
                    else
                        this.SelectedIndex = i;

                    this.Invalidate();
                    break;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs a)
        {
            float gz, tab;
            int i;
            SizeF size;

            // Runs at most once: it measures every caption with the paint Graphics and grows
            // ItemSize so the fixed-size tabs fit the widest and tallest text.
            if (!ItemSizeInitialized && ItemsVisible)
            {
                gz = -1;
                tab = -1;

                for (i = 0; i < TabCount; i++)
                {
                    size = a.Graphics.MeasureString(TabPages[i].Text, this.Font);
                    if (size.Width > gz)
                        gz = size.Width;
                    if (size.Height > tab)
                        tab = size.Height;
                }

                // Margins of 5 px width and 2 px height. With no tabs the values become 4 and 1,
                // which the max below keeps from shrinking the current size.
                gz = gz + 5;
                tab = tab + 2;

                // Marked before ItemSize is set: where setting it repaints at once (Mono), OnPaint
                // would otherwise size again without end.
                ItemSizeInitialized = true;
                // Each dimension only grows: widths 48.3 and 60.9 give 65.9, truncated to 65,
                // which replaces a current width of 58 but not one of 80.
                this.ItemSize = new Size((int)gz > ItemSize.Width ? (int)gz : ItemSize.Width,
                    (int)tab > ItemSize.Height ? (int)tab : ItemSize.Height);
            }

            a.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            a.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            StringFormat sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Center;
            sf.Alignment = StringAlignment.Center;

            using (SolidBrush sb1 = new SolidBrush(ControlBack))
            {
                // Grown by 1 px on every side so that anti-aliased edges at the client border are
                // covered too.
                Rectangle r = new Rectangle(this.ClientRectangle.X - 1, this.ClientRectangle.Y - 1,
                    this.ClientRectangle.Width + 2, this.ClientRectangle.Height + 2);
                a.Graphics.FillRectangle(sb1, r);
            }

            if (ItemsVisible)
            {
                SolidBrush notSelectBrush = new SolidBrush(TagText),
                    selectedBrush = new SolidBrush(TagSelectedText);

                for (i = 0; i < TabCount; i++)
                {
                    Rectangle rect = this.GetTabBounds(i);

                    // Both the top and the height grow by ItemOffset, so the centred text moves
                    // down by one and a half times it; an offset of 4 lowers the caption centre by
                    // 6 px.
                    Rectangle recChage = new Rectangle(rect.X, rect.Y + ItemOffset, rect.Width, rect.Height + ItemOffset);

                    a.Graphics.DrawString(TabPages[i].Text, (i == SelectedIndex) ? TabFont : this.Font,
                        (i == SelectedIndex) ? selectedBrush : notSelectBrush, recChage, sf);

                    // Only the selected tab gets a separator: at its right edge when it is the
                    // first tab, otherwise at its left edge, inset vertically by SeparatorMargin
                    // at each end.
                    if (SelectedIndex == i && SeparatorLineWidth > 0)
                    {
                        if (i == 0)
                        {
                            Point ps = new Point(rect.Right, rect.Y + SeparatorMargin),
                                pe = new Point(rect.Right, rect.Y + rect.Height - SeparatorMargin);
                            a.Graphics.DrawLine(new Pen(TagSelectedTextColor, SeparatorLineWidth), ps, pe);
                        }
                        else
                        {
                            Point ps = new Point(rect.Left, rect.Y + SeparatorMargin),
                                pe = new Point(rect.Left, rect.Y + rect.Height - SeparatorMargin);
                            a.Graphics.DrawLine(new Pen(TagSelectedTextColor, SeparatorLineWidth), ps, pe);
                        }
                    }
                }
            }

            // The line runs at the bottom of the first tab, from TabPageLineLeft to
            // TabPageLineRight inside the client width, and needs at least one tab because it
            // reads tab bounds.
            if (ShowCenterLine && TabCount > 0)
            {
                // rect2 is the selected tab, obtained through the clamp in GetTabBounds so that no
                // selection (-1) falls back to the first tab.
                Rectangle rect = GetTabBounds(0), rect2 = GetTabBounds(SelectedIndex);
                Point pf = new Point(this.ClientRectangle.X + TabPageLineLeft, rect.Bottom), pe = new Point(this.ClientRectangle.Right - TabPageLineRight, rect.Bottom);
                Pen pen = new Pen(TabPageLine, (float)TabPageLineThickness);

                if (SelectionLineVisible)
                {
                    a.Graphics.DrawLine(pen, pf, pe);
                    // A 3 px bar inside the bottom of the selected tab, 2 px in from each side: a
                    // tab at (40,2,44,24) gives (42,23,40,3).
                    rect2 = new Rectangle(rect2.X + 2, rect2.Y + rect2.Height - 3, rect2.Width - 4, 3);
                    SolidBrush mB = new SolidBrush(SelectionLine);
                    a.Graphics.FillRectangle(mB, rect2);
                }
                else
                {
                    // Traces the strip line to the selected tab, then up, across and down around
                    // that tab, and on to the right end, so the selected tab looks raised over the
                    // line. Consecutive AddLine calls are joined into one figure.
                    GraphicsPath bc = new GraphicsPath();
                    bc.AddLine(pf, new Point(rect2.Left, rect2.Bottom));
                    bc.AddLine(new Point(rect2.Left, rect2.Bottom), rect2.Location);
                    bc.AddLine(rect2.Location, new Point(rect2.Right, rect2.Top));
                    bc.AddLine(new Point(rect2.Right, rect2.Top), new Point(rect2.Right, rect2.Bottom));
                    bc.AddLine(new Point(rect2.Right, rect2.Bottom), pe);

                    if (BorderVisible)
                    {
                        // Continues the same figure down the right edge, along the bottom and back
                        // to the start; AddLine joins the gap from the right end of the strip line
                        // to the client edge.
                        bc.AddLine(new Point(this.ClientRectangle.Right - 1, rect2.Bottom),
                            new Point(this.ClientRectangle.Right - 1, this.ClientRectangle.Bottom - 1));

                        bc.AddLine(new Point(this.ClientRectangle.Right - 1, this.ClientRectangle.Bottom - 1),
                            new Point(this.ClientRectangle.Left, this.ClientRectangle.Bottom - 1));

                        bc.AddLine(new Point(this.ClientRectangle.Left, this.ClientRectangle.Bottom - 1), pf);
                        bc.CloseAllFigures();
                    }

                    // Without a border the path stays open and only the strip line with the tab
                    // bump is stroked.
                    a.Graphics.DrawPath(pen, bc);
                }
            }

            if (BottomBorderVisible)
            {
                // Drawn at ClientRectangle.Bottom, one row below the last visible pixel; the pen
                // is centred on that line, so only the upper half of its thickness lands in the
                // control.
                Point ft = new Point(this.ClientRectangle.X + BottomBorderLeft, this.ClientRectangle.Bottom),
                    pe = new Point(this.ClientRectangle.Right - BottomBorderRight, this.ClientRectangle.Bottom);
                Pen pen = new Pen(BottomBorder, (float)BottomBorderThickness);
                a.Graphics.DrawLine(pen, ft, pe);
            }
        }
        /// <summary>
        /// Disposes the components container only for explicit disposal (a true argument) before
        /// the base cleanup.
        /// </summary>
        protected override void Dispose(bool a)
        {
            if (a && components != null)
                components.Dispose();
            base.Dispose(a);
        }
    }
}
