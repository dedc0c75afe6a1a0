/*
 * Draws a tab strip entirely in OnPaint for a TabControl subclass, using colors, margins and flags
 * held in protected fields that the designer-visible properties set, usually followed by
 * Invalidate. Tab rectangles come either from the native GetTabRect or, when auto-fit is on, from
 * ComputeTabRects, which measures each tab's text and chains the rectangles left to right.
 * GetItemRect chooses between the two for painting, while click hit-testing in OnTabMouseClick
 * always uses the computed rectangles. Selection is gated by AllowTabSelectionValue: OnSelecting
 * cancels changes while it is true, and SelectTabIndex and SelectTabPage clear it around their own
 * assignment so their changes go through. The first paint with items shown grows ItemSize once so
 * it fits the widest and tallest tab text.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;

namespace TabControls
{
    internal class StyledTabControl : TabControl
    {
        /// <summary>
        /// 选中tag背景色
        /// </summary>
        protected Color SelectedTabBackColorValue;

        /// <summary>
        /// 选中tag 字体颜色
        /// </summary>
        protected Color SelectedTabForeColorValue;

        /// <summary>
        /// tag背景色
        /// </summary>
        protected Color TabBackColorValue;

        /// <summary>
        /// tag字体颜色
        /// </summary>
        protected Color TabForeColorValue;

        /// <summary>
        /// 是否显示边框
        /// </summary>
        protected bool ShowBorderValue;

        /// <summary>
        /// 未选中时边框颜色
        /// </summary>
        protected Color ItemBorderColorValue;

        /// <summary>
        /// 被选中时边框颜色
        /// </summary>
        protected Color SelectedItemBorderColorValue;

        /// <summary>
        /// 控件背景色
        /// </summary>
        protected Color ControlBackColorValue;

        /// <summary>
        /// item之间分割线颜色
        /// </summary>
        protected Color DividerColorValue;

        /// <summary>
        /// 分割线宽
        /// </summary>
        protected float DividerWidthValue;

        /// <summary>
        /// item分割线边距
        /// </summary>
        protected int DividerMarginValue;

        /// <summary>
        /// 是否显示中间线
        /// </summary>
        protected bool ShowCenterLineValue;

        /// <summary>
        /// item与tabpage之间的分隔线颜色
        /// </summary>
        protected Color PageSeparatorColorValue;

        /// <summary>
        /// item与tabpage之间的分隔线线宽
        /// </summary>
        protected int PageSeparatorWidthValue;

        /// <summary>
        /// item与tabpage之间的分隔线左边距
        /// </summary>
        protected int PageSeparatorLeftMarginValue;

        /// <summary>
        /// item与tabpage之间的分隔线右边距
        /// </summary>
        protected int PageSeparatorRightMarginValue;

        /// <summary>
        /// 是否显示下边线
        /// </summary>
        protected bool ShowBottomBorderValue;

        /// <summary>
        /// 下边框颜色
        /// </summary>
        protected Color BottomBorderColorValue;

        /// <summary>
        /// 下边框高度
        /// </summary>
        protected int BottomBorderWidthValue;

        /// <summary>
        /// 下边框相对于控件左边距
        /// </summary>
        protected int BottomBorderLeftMarginValue;

        /// <summary>
        /// 下边框相对于控件右边距
        /// </summary>
        protected int BottomBorderRightMarginValue;

        /// <summary>
        /// 是否显示item
        /// </summary>
        protected bool ShowItemsValue;

        /// <summary>
        /// 是否可点击切换
        /// </summary>
        protected bool AllowTabSelectionValue;

        /// <summary>
        /// 垂直偏移距离
        /// </summary>
        protected int VerticalOffsetValue;

        /// <summary>
        /// 选中时显示的字体
        /// </summary>
        protected Font SelectedTabFontValue;

        protected bool IsLayoutPending;

        protected bool IsMeasured;

        /// <summary>
        /// 左侧预留边距
        /// </summary>
        protected int LeadingOffsetValue;

        /// <summary>
        /// 是否启用tag自适应模式
        /// </summary>
        protected bool AutoFitTabWidthValue;

        /// <summary>
        /// 自适应模式tag最小宽度
        /// </summary>
        protected int MinTabWidthValue;

        /// <summary>
        /// 文本周围边距
        /// </summary>
        protected int TextPaddingValue;

        /// <summary>
        /// 选中时线条显示为下边框还是分割线
        /// </summary>
        protected bool ShowSelectedLineValue;

        /// <summary>
        /// 选中时线条显示的颜色
        /// </summary>
        protected Color SelectedLineColorValue;

        /// <summary>
        /// Set by OnPaint after the one-time ItemSize growth and never cleared here, so tab text
        /// changed later does not grow ItemSize again.
        /// </summary>
        protected bool IsItemSizeAdjusted;

        /// <summary>
        /// Disposed in Dispose only when it is non-null.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// When set to true, the setter subscribes OnTabMouseClick to MouseClick; the flag also
        /// makes GetItemRect return measured rectangles instead of the native tab rectangles.
        /// </summary>
        [Description("根据字体自适应选项卡大小")]
        [Category("TabSettings")]
        public bool AutoFitTabWidth
        {
            get
            {
                return AutoFitTabWidthValue;
            }
            set
            {
                AutoFitTabWidthValue = value;
                if (AutoFitTabWidthValue)
                {
                    MouseClick += new MouseEventHandler(OnTabMouseClick);
                }
                Invalidate();
            }
        }

        /// <summary>
        /// Lower bound applied to each rectangle width in ComputeTabRects; with the default of 40,
        /// a tab whose text and padding add up to 28 pixels is widened to 40.
        /// </summary>
        [Description("自适应最小宽度")]
        [Category("TabSettings")]
        public int MinTabWidth
        {
            get
            {
                return MinTabWidthValue;
            }
            set
            {
                MinTabWidthValue = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Added once to every computed tab width and a second time to every tab except the last,
        /// so the last tab ends closer to its text.
        /// </summary>
        [Description("文本间距")]
        [Category("TabSettings")]
        public int TextPadding
        {
            get
            {
                return TextPaddingValue;
            }
            set
            {
                TextPaddingValue = value;
                Invalidate();
            }
        }

        [Description("设置或获取tag背景色")]
        [Category("TabSettings")]
        public Color TabBackColor
        {
            get
            {
                return TabBackColorValue;
            }
            set
            {
                TabBackColorValue = value;
                Invalidate();
            }
        }

        [Description("设置或获取tag被选中背景色")]
        [Category("TabSettings")]
        public Color SelectedTabBackColor
        {
            get
            {
                return SelectedTabBackColorValue;
            }
            set
            {
                SelectedTabBackColorValue = value;
                Invalidate();
            }
        }

        [Description("设置或获取tag字体颜色")]
        [Category("TabSettings")]
        public Color TabForeColor
        {
            get
            {
                return TabForeColorValue;
            }
            set
            {
                TabForeColorValue = value;
                Invalidate();
            }
        }

        [Category("TabSettings")]
        [Description("设置或获取tag被选中字体颜色")]
        public Color SelectedTabForeColor
        {
            get
            {
                return SelectedTabForeColorValue;
            }
            set
            {
                SelectedTabForeColorValue = value;
                Invalidate();
            }
        }

        [Description("设置或获取是否显示boder")]
        [Category("TabSettings")]
        public bool ShowBorder
        {
            get
            {
                return ShowBorderValue;
            }
            set
            {
                ShowBorderValue = value;
            }
        }

        [Description("设置或获取itemborder颜色")]
        [Category("TabSettings")]
        public Color ItemBorderColor
        {
            get
            {
                return ItemBorderColorValue;
            }
            set
            {
                ItemBorderColorValue = value;
                Invalidate();
            }
        }

        [Category("TabSettings")]
        [Description("设置或获取item被选中时border颜色")]
        public Color SelectedItemBorderColor
        {
            get
            {
                return SelectedItemBorderColorValue;
            }
            set
            {
                SelectedItemBorderColorValue = value;
                Invalidate();
            }
        }

        [Category("TabSettings")]
        [Description("设置或获取控件背景颜色")]
        public Color ControlBackColor
        {
            get
            {
                return ControlBackColorValue;
            }
            set
            {
                ControlBackColorValue = value;
                Invalidate();
            }
        }

        [Category("TabSettings")]
        [Description("设置或获取item之间分割线颜色")]
        public Color DividerColor
        {
            get
            {
                return DividerColorValue;
            }
            set
            {
                DividerColorValue = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Pen width of the vertical line drawn beside the selected tab in OnPaint; a value of zero
        /// or less skips that line.
        /// </summary>
        [Description("设置或获取item之间分割线宽")]
        [Category("TabSettings")]
        public float DividerWidth
        {
            get
            {
                return DividerWidthValue;
            }
            set
            {
                DividerWidthValue = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Used twice: it is added to each computed tab width, and it insets the selected tab's
        /// vertical line from the item's top and bottom.
        /// </summary>
        [Category("TabSettings")]
        [Description("设置或获取item之间分割线边距")]
        public int DividerMargin
        {
            get
            {
                return DividerMarginValue;
            }
            set
            {
                DividerMarginValue = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gates the whole separator drawing in OnPaint, both the straight-line style and the
        /// outline that notches around the selected tab.
        /// </summary>
        [Category("TabSettings")]
        [Description("设置或获取是否显示上下中间线")]
        public bool ShowCenterLine
        {
            get
            {
                return ShowCenterLineValue;
            }
            set
            {
                ShowCenterLineValue = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Color of the pen for the separator or outline, drawn at the bottom edge of the first
        /// item rectangle.
        /// </summary>
        [Category("TabSettings")]
        [Description("设置或获取item与tabpage之间的分隔线颜色")]
        public Color PageSeparatorColor
        {
            get
            {
                return PageSeparatorColorValue;
            }
            set
            {
                PageSeparatorColorValue = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Chooses the separator style: true draws a straight separator plus a 3-pixel bar under
        /// the selected tab; false draws an outline that steps up around the selected tab.
        /// </summary>
        [Category("TabSettings")]
        [Description("显示选中时的线条")]
        public bool ShowSelectedLine
        {
            get
            {
                return ShowSelectedLineValue;
            }
            set
            {
                ShowSelectedLineValue = value;
                Invalidate();
            }
        }

        [Category("TabSettings")]
        [Description("显示选中时的线条")]
        public Color SelectedLineColor
        {
            get
            {
                return SelectedLineColorValue;
            }
            set
            {
                SelectedLineColorValue = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Pen width shared by the straight separator and the outline path.
        /// </summary>
        [Description("设置或获取item与tabpage之间的分隔线线宽")]
        [Category("TabSettings")]
        public int PageSeparatorWidth
        {
            get
            {
                return PageSeparatorWidthValue;
            }
            set
            {
                PageSeparatorWidthValue = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Distance from the client area's left edge to the separator's start point; the outline
        /// path also begins at this point.
        /// </summary>
        [Category("TabSettings")]
        [Description("设置或获取item与tabpage之间的分隔线左边距")]
        public int PageSeparatorLeftMargin
        {
            get
            {
                return PageSeparatorLeftMarginValue;
            }
            set
            {
                PageSeparatorLeftMarginValue = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Distance from the client area's right edge to the separator's end point.
        /// </summary>
        [Category("TabSettings")]
        [Description("设置或获取item与tabpage之间的分隔线右边距")]
        public int PageSeparatorRightMargin
        {
            get
            {
                return PageSeparatorRightMarginValue;
            }
            set
            {
                PageSeparatorRightMarginValue = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Vertical shift applied to tab text in OnPaint; see the text rectangle built there for
        /// how it moves the text.
        /// </summary>
        public int GetVerticalOffset()
        {
            return VerticalOffsetValue;
        }

        public void SetVerticalOffset(int value)
        {
            VerticalOffsetValue = value;
        }

        /// <summary>
        /// Also gates the one-time ItemSize growth in OnPaint, so that growth is deferred until
        /// items are shown.
        /// </summary>
        [Description("设置或获取是否显示item")]
        [Category("TabSettings")]
        public bool ShowItems
        {
            get
            {
                return ShowItemsValue;
            }
            set
            {
                ShowItemsValue = value;
                Invalidate();
            }
        }

        /// <summary>
        /// While true, OnSelecting cancels every Selecting event, so clicks on the native tabs and
        /// direct SelectedIndex assignments do not change the tab; SelectTabIndex and SelectTabPage
        /// clear it for the duration of their assignment.
        /// </summary>
        [Category("TabSettings")]
        [Description("设置或获取tab的item是否能够被选中切换")]
        public bool AllowTabSelection
        {
            get
            {
                return AllowTabSelectionValue;
            }
            set
            {
                AllowTabSelectionValue = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Turns on a line along the bottom of the client area, drawn after everything else in
        /// OnPaint.
        /// </summary>
        [Category("TabSettings")]
        [Description("设置或获取是否显示下边框")]
        public bool ShowBottomBorder
        {
            get
            {
                return ShowBottomBorderValue;
            }
            set
            {
                ShowBottomBorderValue = value;
                Invalidate();
            }
        }

        [Category("TabSettings")]
        [Description("设置或获取下边框颜色")]
        public Color BottomBorderColor
        {
            get
            {
                return BottomBorderColorValue;
            }
            set
            {
                BottomBorderColorValue = value;
                Invalidate();
            }
        }

        [Category("TabSettings")]
        [Description("设置或获取下边框线宽度")]
        public int BottomBorderWidth
        {
            get
            {
                return BottomBorderWidthValue;
            }
            set
            {
                BottomBorderWidthValue = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Distance from the client area's left edge to the bottom line's start point.
        /// </summary>
        [Category("TabSettings")]
        [Description("设置或获取下边框相对于左侧边距")]
        public int BottomBorderLeftMargin
        {
            get
            {
                return BottomBorderLeftMarginValue;
            }
            set
            {
                BottomBorderLeftMarginValue = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Distance from the client area's right edge to the bottom line's end point.
        /// </summary>
        [Category("TabSettings")]
        [Description("设置或获取下边框相对于右边距")]
        public int BottomBorderRightMargin
        {
            get
            {
                return BottomBorderRightMarginValue;
            }
            set
            {
                BottomBorderRightMarginValue = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Font used in OnPaint for the selected tab's text only; every other tab uses Font.
        /// </summary>
        [Category("TabSettings")]
        [Description("设置选中时显示字体")]
        public Font SelectedTabFont
        {
            get
            {
                return SelectedTabFontValue;
            }
            set
            {
                SelectedTabFontValue = value;
            }
        }

        /// <summary>
        /// Seeds the styling defaults, then switches the control to user painting so OnPaint draws
        /// everything. OptimizedDoubleBuffer and AllPaintingInWmPaint make painting happen in one
        /// buffered pass. Fixed size mode makes ItemSize set the native tab rectangles, which
        /// GetTabRect returns.
        /// </summary>
        public StyledTabControl() : base()
        {
            SelectedTabBackColorValue = Color.YellowGreen;
            SelectedTabForeColorValue = Color.DarkOrange;
            TabBackColorValue = Color.White;
            TabForeColorValue = Color.Black;
            ItemBorderColorValue = Color.Black;
            SelectedItemBorderColorValue = Color.Black;
            ControlBackColorValue = Color.White;
            DividerColorValue = Color.White;
            DividerWidthValue = 3;
            DividerMarginValue = 1;
            ShowCenterLineValue = true;
            PageSeparatorColorValue = Color.Red;
            PageSeparatorLeftMarginValue = 30;
            ShowBottomBorderValue = true;
            BottomBorderColorValue = Color.Red;
            BottomBorderLeftMarginValue = 30;
            SelectedTabFontValue = Control.DefaultFont;
            MinTabWidthValue = 40;
            TextPaddingValue = 6;
            SelectedLineColorValue = Color.OrangeRed;
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();
            SizeMode = TabSizeMode.Fixed;
            if (AutoFitTabWidthValue)
            {
                MouseClick += new MouseEventHandler(OnTabMouseClick);
            }
        }

        /// <summary>
        /// Adds an extended-style bit to the parameters the framework reads when it creates the
        /// window handle.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                createParams.ExStyle |= 0x02000000;
                return createParams;
            }
        }

        /// <summary>
        /// Pixels added to the first tab's X in ComputeTabRects; because each later rectangle
        /// starts where the previous one ends, every computed rectangle shifts by the same amount.
        /// </summary>
        public int GetLeadingOffset()
        {
            return LeadingOffsetValue;
        }

        public void SetLeadingOffset(int value)
        {
            LeadingOffsetValue = value;
        }

        /// <summary>
        /// Lowers AllowTabSelectionValue around the assignment so OnSelecting does not cancel this
        /// selection change, then restores it to true. When the flag is already false, the
        /// assignment passes through unchanged.
        /// </summary>
        public void SelectTabIndex(int index)
        {
            if (AllowTabSelectionValue)
            {
                AllowTabSelectionValue = false;
                SelectedIndex = index;
                AllowTabSelectionValue = true;
            }
            else
            {
                SelectedIndex = index;
            }
            Invalidate();
        }

        /// <summary>
        /// Same flag handling as SelectTabIndex, selecting by page instead of by index.
        /// </summary>
        public void SelectTabPage(TabPage page)
        {
            if (AllowTabSelectionValue)
            {
                AllowTabSelectionValue = false;
                SelectedTab = page;
                AllowTabSelectionValue = true;
            }
            else
            {
                SelectedTab = page;
            }
            Invalidate();
        }

        /// <summary>
        /// Cancels the pending change whenever AllowTabSelectionValue is true, before the base
        /// class raises Selecting.
        /// </summary>
        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            e.Cancel = AllowTabSelectionValue;
            base.OnSelecting(e);
        }

        /// <summary>
        /// Builds one rectangle per tab from the text width measured in Font. Only X (for tab 0), Y
        /// and Height are taken from GetTabRect; widths are computed and chained. Example with
        /// LeadingOffset 0, tab 0 at X 2, text width 30.4, DividerMargin 1, TextPadding 6: right =
        /// ToInt32(2 + 30.4 + 0.5 + 1 + 6) = 40. If it is not the last tab, 6 more gives 46, for a
        /// width of 44, which is at least MinTabWidth 40. Tab 1 then starts at 46.
        /// </summary>
        protected List<Rectangle> ComputeTabRects()
        {
            List<Rectangle> rects = new List<Rectangle>();
            int left = 0;
            int right = 0;
            for (int index = 0; index < TabCount; index++)
            {
                // A Graphics object is created and disposed for each tab, because measuring text
                // needs a device context outside of painting.
                Graphics graphics = CreateGraphics();
                SizeF textSize = graphics.MeasureString(TabPages[index].Text, Font);
                graphics.Dispose();
                Rectangle tabRect = GetTabRect(index);
                if (index == 0)
                {
                    left = tabRect.X + LeadingOffsetValue;
                    // Convert.ToInt32 rounds a float to the nearest integer, so the width is
                    // rounded rather than truncated.
                    right = Convert.ToInt32(left + textSize.Width + 0.5f + DividerMarginValue + TextPaddingValue);
                    if (index != (TabCount - 1))
                    {
                        right += TextPaddingValue;
                    }
                    if (right - left < MinTabWidthValue)
                    {
                        right = left + MinTabWidthValue;
                    }
                    rects.Add(new Rectangle(left, tabRect.Y, right - left, tabRect.Height));
                }
                else
                {
                    // Each later tab starts exactly where the previous computed tab ended, so the
                    // native X of that tab is ignored.
                    left = right;
                    right = Convert.ToInt32(left + textSize.Width + 0.5f + DividerMarginValue + TextPaddingValue);
                    if (index != TabCount - 1)
                    {
                        right += TextPaddingValue;
                    }
                    if (right - left < MinTabWidthValue)
                    {
                        right = left + MinTabWidthValue;
                    }
                    rects.Add(new Rectangle(left, tabRect.Y, right - left, tabRect.Height));
                }
            }
            return rects;
        }

        /// <summary>
        /// A negative index is treated as 0, so OnPaint can pass SelectedIndex when nothing is
        /// selected. In auto-fit mode the result comes from a full ComputeTabRects run, so painting
        /// matches the click hit-testing.
        /// </summary>
        public Rectangle GetItemRect(int index)
        {
            if (index < 0)
            {
                index = 0;
            }
            Rectangle tabRect = GetTabRect(index);
            if (!AutoFitTabWidthValue)
            {
                return tabRect;
            }
            else
            {
                List<Rectangle> rects = ComputeTabRects();
                return rects[index];
            }
        }

        /// <summary>
        /// Hit-tests the click point against the computed rectangles and selects the first one that
        /// contains it. In auto-fit mode it goes through SelectTabIndex, so the click works even
        /// while AllowTabSelectionValue would otherwise cancel it. Otherwise the direct assignment
        /// is cancelled by OnSelecting whenever that flag is true.
        /// </summary>
        protected void OnTabMouseClick(object sender, MouseEventArgs e)
        {
            List<Rectangle> rects = ComputeTabRects();
            for (int index = 0; index < rects.Count; index++)
            {
                if (rects[index].Contains(e.Location))
                {
                    if (AutoFitTabWidthValue)
                    {
                        SelectTabIndex(index);
                    }
                    else
                    {
                        SelectedIndex = index;
                    }
                    Invalidate();
                    break;
                }
            }
        }

        /// <summary>
        /// Painting order: optional one-time ItemSize growth, background, tab text and selected
        /// divider, separator or outline, then bottom line. Later steps draw over earlier ones.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Grows ItemSize to fit the widest text plus 5 and the tallest plus 2, truncating the
            // sums to int and never shrinking below the current size. Example: widths 42.3 and
            // 55.8 with height 15.2 give 60 by 17; with a current ItemSize of 58 by 18, the result
            // is 60 by 18.
            if (!IsItemSizeAdjusted && ShowItems)
            {
                float maxWidth = -1;
                float maxHeight = -1;
                for (int index = 0; index < TabCount; index++)
                {
                    SizeF textSize = e.Graphics.MeasureString(TabPages[index].Text, Font);
                    if (textSize.Width > maxWidth)
                    {
                        maxWidth = textSize.Width;
                    }
                    if (textSize.Height > maxHeight)
                    {
                        maxHeight = textSize.Height;
                    }
                }
                maxWidth += 5;
                maxHeight += 2;
                ItemSize = new Size((int)maxWidth > ItemSize.Width ? (int)maxWidth : ItemSize.Width, (int)maxHeight > ItemSize.Height ? (int)maxHeight : ItemSize.Height);
                IsItemSizeAdjusted = true;
            }
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            format.Alignment = StringAlignment.Center;
            using (var backBrush = new SolidBrush(ControlBackColorValue))
            {
                var clientRect = ClientRectangle;
                // The fill extends one pixel past each side of the client area, so its edges are
                // covered as well.
                var fillRect = new Rectangle(clientRect.X - 1, ClientRectangle.Y - 1, ClientRectangle.Width + 2, ClientRectangle.Height + 2);
                e.Graphics.FillRectangle(backBrush, fillRect);
            }
            if (ShowItems)
            {
                using (var foreBrush = new SolidBrush(TabForeColorValue))
                {
                    using (var selectedForeBrush = new SolidBrush(SelectedTabForeColorValue))
                    {
                        for (int index = 0; index < TabCount; index++)
                        {
                            var itemRect = GetItemRect(index);
                            // Moves the text rectangle down by the offset and also grows its
                            // height by the same amount, so centred text moves by 1.5 times the
                            // offset. For example, an offset of 4 moves the text centre 6 pixels
                            // down.
                            var textRect = new Rectangle(itemRect.X, itemRect.Y + VerticalOffsetValue, itemRect.Width, itemRect.Height + VerticalOffsetValue);
                            e.Graphics.DrawString(TabPages[index].Text, index == SelectedIndex ? SelectedTabFontValue : Font, index == SelectedIndex ? selectedForeBrush : foreBrush, textRect, format);
                            if (SelectedIndex == index)
                            {
                                if (DividerWidthValue > 0)
                                {
                                    // The first tab gets its line on its right edge; every other
                                    // selected tab gets it on its left edge. The line is drawn in
                                    // SelectedTabForeColor, inset by DividerMargin at the top and
                                    // bottom.
                                    if (index == 0)
                                    {
                                        var lineStart = new Point(itemRect.Right, itemRect.Y + DividerMarginValue);
                                        var lineEnd = new Point(itemRect.Right, itemRect.Y + itemRect.Height - DividerMarginValue);
                                        e.Graphics.DrawLine(new Pen(SelectedTabForeColor, DividerWidthValue), lineStart, lineEnd);
                                    }
                                    else
                                    {
                                        var lineStart = new Point(itemRect.Left, itemRect.Y + DividerMarginValue);
                                        var lineEnd = new Point(itemRect.Left, itemRect.Y + itemRect.Height - DividerMarginValue);
                                        e.Graphics.DrawLine(new Pen(SelectedTabForeColor, DividerWidthValue), lineStart, lineEnd);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (ShowCenterLine && TabCount > 0)
            {
                var firstRect = GetItemRect(0);
                // GetItemRect turns a SelectedIndex of -1 into tab 0, so the bar or notch falls on
                // the first tab when nothing is selected.
                Rectangle selectedRect = GetItemRect(SelectedIndex);
                var separatorStart = new Point(ClientRectangle.X + PageSeparatorLeftMarginValue, firstRect.Bottom);
                var separatorEnd = new Point(ClientRectangle.Right - PageSeparatorRightMarginValue, firstRect.Bottom);
                var separatorPen = new Pen(PageSeparatorColorValue, PageSeparatorWidthValue);
                if (ShowSelectedLineValue)
                {
                    e.Graphics.DrawLine(separatorPen, separatorStart, separatorEnd);
                    // Turns the selected rectangle into a 3-pixel bar along its bottom, inset by 2
                    // on each side. For example, (46, 2, 44, 20) becomes (48, 19, 40, 3).
                    selectedRect = new Rectangle(selectedRect.X + 2, selectedRect.Y + selectedRect.Height - 3, selectedRect.Width - 4, 3);
                    var selectedLineBrush = new SolidBrush(SelectedLineColorValue);
                    e.Graphics.FillRectangle(selectedLineBrush, selectedRect);
                }
                else
                {
                    // Traces the separator from its start to the selected tab's bottom-left
                    // corner, up and across its top, back down, and on to the separator's end, so
                    // the line steps around the selected tab.
                    var outline = new GraphicsPath();
                    outline.AddLine(separatorStart, new Point(selectedRect.Left, selectedRect.Bottom));
                    outline.AddLine(new Point(selectedRect.Left, selectedRect.Bottom), selectedRect.Location);
                    outline.AddLine(selectedRect.Location, new Point(selectedRect.Right, selectedRect.Top));
                    outline.AddLine(new Point(selectedRect.Right, selectedRect.Top), new Point(selectedRect.Right, selectedRect.Bottom));
                    outline.AddLine(new Point(selectedRect.Right, selectedRect.Bottom), separatorEnd);
                    // Continues the path down the right edge, along the bottom and back to the
                    // start, then closes it. Because GraphicsPath joins each added line to the end
                    // of the previous one, the jump from the separator's end to the right edge
                    // becomes a drawn segment.
                    if (ShowBorderValue)
                    {
                        outline.AddLine(new Point(ClientRectangle.Right - 1, selectedRect.Bottom), new Point(ClientRectangle.Right - 1, ClientRectangle.Bottom - 1));
                        outline.AddLine(new Point(ClientRectangle.Right - 1, ClientRectangle.Bottom - 1), new Point(ClientRectangle.Left, ClientRectangle.Bottom - 1));
                        outline.AddLine(new Point(ClientRectangle.Left, ClientRectangle.Bottom - 1), separatorStart);
                        outline.CloseAllFigures();
                    }
                    e.Graphics.DrawPath(separatorPen, outline);
                }
            }
            if (ShowBottomBorder)
            {
                // Spans from the left margin to the right margin at the client area's bottom
                // coordinate, using the bottom-border color and width.
                var borderStart = new Point(ClientRectangle.X + BottomBorderLeftMarginValue, ClientRectangle.Bottom);
                var borderEnd = new Point(ClientRectangle.Right - BottomBorderRightMarginValue, ClientRectangle.Bottom);
                var borderPen = new Pen(BottomBorderColorValue, BottomBorderWidthValue);
                e.Graphics.DrawLine(borderPen, borderStart, borderEnd);
            }
        }

        /// <summary>
        /// Disposes the components container, if one is present, before the base control releases
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the design-time name and a size of 527 by 331, then ends layout suspension without
        /// forcing an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = "StyledTabControl";
            this.Size = new System.Drawing.Size(527, 331);
            this.ResumeLayout(false);
        }
    }
}
