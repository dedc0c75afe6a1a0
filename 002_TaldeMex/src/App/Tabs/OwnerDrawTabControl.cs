/*
 * Paints a TabControl's tab strip itself, in either an image style or a text style chosen by
 * DisplayStyle. The appearance properties only store values, and OnPaint reads them on each
 * repaint; setting one does not trigger a repaint itself. Mouse movement records which tab is
 * under the cursor and repaints so that tab gets a faint highlight. Only pages that are
 * ColoredTabPage get drawn. In text style the captions are measured once, on the first paint, and
 * the tab size is grown to fit them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using App.Tabs.Pages;

namespace App.Tabs
{
    internal partial class OwnerDrawTabControl : TabControl
    {
        /// <summary>
        /// Used to fill the whole client area before any tabs are drawn. It defaults to
        /// Transparent, which the SupportsTransparentBackColor style set in the constructor
        /// permits.
        /// </summary>
        private Color controlBackColor;
        [Description("控件背景色")]
        [Category("扩展属性")]
        public Color ControlBackColor
        {
            get
            {
                return controlBackColor;
            }

            set
            {
                controlBackColor = value;
            }
        }

        /// <summary>
        /// Caption color for unselected tabs in text style. The selected tab uses
        /// ItemSelectedTextColor instead.
        /// </summary>
        private Color itemTextColor;
        [Description("条目文本颜色")]
        [Category("扩展属性")]
        public Color ItemTextColor
        {
            get
            {
                return itemTextColor;
            }

            set
            {
                itemTextColor = value;
            }
        }

        private Color itemSelectedTextColor;
        [Category("扩展属性"), Description("条目文本选中时颜色")]
        public Color ItemSelectedTextColor
        {
            get
            {
                return itemSelectedTextColor;
            }

            set
            {
                itemSelectedTextColor = value;
            }
        }

        /// <summary>
        /// Read only by the constructor to derive the initial ItemSize. Assigning ItemTitleSize
        /// later does not resize the tabs.
        /// </summary>
        private Size itemTitleSize;
        public Size GetItemSizeValue()
        {
            return ItemSize;
        }

        /// <summary>
        /// In Image style the size is DPI-scaled through GeometryHelper, and in any other style it
        /// is stored unchanged. displayStyle is read at call time, so the result depends on the
        /// style current at that moment.
        /// </summary>
        public void SetItemSizeValue(Size size)
        {
            ItemSize = displayStyle == TabDisplayMode.Image ? global::Layout.GeometryHelper.ScaleSizeToDpi(size) : size;
        }

        [Description("条目标题大小")]
        [Category("扩展属性")]
        public Size ItemTitleSize
        {
            get
            {
                return itemTitleSize;
            }

            set
            {
                itemTitleSize = value;
            }
        }

        private Bitmap itemBackgroundImage;
        [Category("扩展属性"), Description("条目背景图")]
        public Bitmap ItemBackgroundImage
        {
            get
            {
                return itemBackgroundImage;
            }

            set
            {
                itemBackgroundImage = value;
            }
        }

        private Bitmap itemSelectedBackgroundImage;
        [Category("扩展属性"), Description("条目选中时背景图")]
        public Bitmap ItemSelectedBackgroundImage
        {
            get
            {
                return itemSelectedBackgroundImage;
            }

            set
            {
                itemSelectedBackgroundImage = value;
            }
        }

        /// <summary>
        /// In text style this fills a strip across the full client width, two pixels taller than
        /// the first tab, behind all tabs.
        /// </summary>
        private Color itemBackColor;
        [Description("条目背景色")]
        [Category("扩展属性")]
        public Color ItemBackColor
        {
            get
            {
                return itemBackColor;
            }

            set
            {
                itemBackColor = value;
            }
        }

        /// <summary>
        /// Fills the selected tab, tints the hovered tab at alpha 25, and outlines every tab unless
        /// UseLineColorForBorder is true.
        /// </summary>
        private Color itemSelectedBackColor;
        [Description("条目选中时背景色")]
        [Category("扩展属性")]
        public Color ItemSelectedBackColor
        {
            get
            {
                return itemSelectedBackColor;
            }

            set
            {
                itemSelectedBackColor = value;
            }
        }

        /// <summary>
        /// Colors the 2-pixel line under the selected tab in image style. In text style it is also
        /// the tab border color when UseLineColorForBorder is set.
        /// </summary>
        private Color itemLineColor;
        [Category("扩展属性"), Description("条目绘制线条颜色")]
        public Color ItemLineColor
        {
            get
            {
                return itemLineColor;
            }

            set
            {
                itemLineColor = value;
            }
        }

        /// <summary>
        /// Added to each caption's computed vertical position in text style. Negative values move
        /// captions up.
        /// </summary>
        private int textTopPadding;
        [Category("扩展属性"), Description("文本顶部间距")]
        public int TextTopPadding
        {
            get
            {
                return textTopPadding;
            }

            set
            {
                textTopPadding = value;
            }
        }

        /// <summary>
        /// Selects the drawing path in OnPaint and controls whether SetItemSizeValue scales sizes
        /// for DPI.
        /// </summary>
        private TabDisplayMode displayStyle;
        [Category("扩展属性"), Description("风格选择：文本或者图片风格")]
        public TabDisplayMode DisplayStyle
        {
            get
            {
                return displayStyle;
            }

            set
            {
                displayStyle = value;
            }
        }

        /// <summary>
        /// TriangleLine draws a notched line. Any other value draws a straight line plus a filled
        /// marker bar.
        /// </summary>
        private TabLineMode lineStyle;
        [Description("风格选择：线条展示形式")]
        public TabLineMode LineStyle
        {
            get
            {
                return lineStyle;
            }

            set
            {
                lineStyle = value;
            }
        }

        private Color selectedLineColor;
        [Description("条目绘制线条选中时颜色")]
        [Category("扩展属性")]
        public Color SelectedLineColor
        {
            get
            {
                return selectedLineColor;
            }

            set
            {
                selectedLineColor = value;
            }
        }

        private bool useLineColorForBorder;
        [Category("扩展属性"), Description("条目绘制线条选中时颜色")]
        public bool UseLineColorForBorder
        {
            get
            {
                return useLineColorForBorder;
            }

            set
            {
                useLineColorForBorder = value;
            }
        }

        /// <summary>
        /// Index of the tab under the mouse, or -1 when there is none. DrawTextTabs reads it to
        /// tint that tab.
        /// </summary>
        private int hoverIndex;
        /// <summary>
        /// Once this is true, text style never measures captions again, so later caption or font
        /// changes cannot enlarge the tabs.
        /// </summary>
        private bool itemSizeMeasured;

        public OwnerDrawTabControl()
        {
            controlBackColor = Color.Transparent;
            itemTextColor = Color.Black;
            itemSelectedTextColor = Color.Black;
            itemTitleSize = global::Layout.GeometryHelper.ScaleSizeToDpi(new Size(20, 13));
            itemBackColor = Color.Green;
            itemSelectedBackColor = Color.Green;
            itemLineColor = Color.Orange;
            lineStyle = TabLineMode.StraightLine;
            selectedLineColor = Color.Orange;
            hoverIndex = -1;
            // UserPaint with AllPaintingInWmPaint sends all drawing through OnPaint. Double
            // buffering keeps the frequent hover repaints from flickering.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();
            // Fixed mode makes every tab take exactly ItemSize, which SetItemSizeValue controls.
            SizeMode = TabSizeMode.Fixed;
            if (Alignment == TabAlignment.Left)
            {
                // Width takes the smaller and height the larger of itemTitleSize's two dimensions.
                // For example, 20×13 gives 13×20, before SetItemSizeValue applies any scaling for
                // the current style.
                SetItemSizeValue(new Size(Math.Min(itemTitleSize.Height, itemTitleSize.Width), Math.Max(itemTitleSize.Height, itemTitleSize.Width)));
            }
            else
            {
                SetItemSizeValue(new Size(Math.Min(itemTitleSize.Height, itemTitleSize.Width), Math.Max(itemTitleSize.Height, itemTitleSize.Width)));
            }
            MouseMove += OnTabMouseMove;
            MouseLeave += OnTabMouseLeave;
        }

        private void OnTabMouseMove(object sender, MouseEventArgs e)
        {
            Point location = e.Location;
            // Resets on every move so the value is -1 whenever the cursor is over no tab. If
            // several tab rectangles contain the point, the last one wins.
            hoverIndex = -1;
            for (int index = 0; index < TabCount; index++)
            {
                if (GetTabRect(index).Contains(location))
                {
                    hoverIndex = index;
                }
            }

            // Repaints only when the cursor is over some tab.
            if (hoverIndex != -1)
            {
                Invalidate();
            }
        }

        private void OnTabMouseLeave(object sender, EventArgs e)
        {
            // Leaving the control clears the hover tint and repaints it away.
            hoverIndex = -1;
            Invalidate();
        }

        protected override void OnSelected(TabControlEventArgs e)
        {
            // Copies the newly selected page's caption into the control's own Text before Selected
            // handlers run, so they already see it.
            base.Text = e.TabPage.Text;
            base.OnSelected(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            SolidBrush backBrush = new SolidBrush(controlBackColor);
            e.Graphics.FillRectangle(backBrush, ClientRectangle);

            // For a DisplayStyle value other than Image or Text, only the background fill is
            // drawn.
            switch (displayStyle)
            {
                case TabDisplayMode.Image:
                    DrawImageTabs(e.Graphics);
                    break;
                case TabDisplayMode.Text:
                    DrawTextTabs(e.Graphics);
                    break;
            }
        }

        private void DrawImageTabs(Graphics graphics)
        {
            Rectangle client = ClientRectangle;
            graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
            for (int index = 0; index < TabCount; index++)
            {
                Rectangle tabRect = GetTabRect(index);
                ColoredTabPage page = TabPages[index] as ColoredTabPage;
                if (page != null)
                {
                    // The icon is 24 pixels scaled for DPI, centered horizontally and placed 5
                    // pixels below the tab's top. For example, a tab at X=100 with width 60 and an
                    // icon of 24 puts the icon at X=118.
                    float iconSize = global::Layout.GeometryHelper.ScaleIntToDpi(24);
                    RectangleF iconRect = new RectangleF(tabRect.X + ((tabRect.Width - iconSize) / 2f), tabRect.Y + 5, iconSize, iconSize);
                    if (index == SelectedIndex)
                    {
                        if (lineStyle == TabLineMode.TriangleLine)
                        {
                            // The line height comes from the first tab, so it is the same
                            // whichever tab is selected. The baseline sits at 80% of that height
                            // plus 4, and a 6-pixel-wide notch peaks 4 pixels higher, 3 pixels
                            // right of the selected tab's center. For example, a height of 40
                            // gives a baseline at y=36 and a peak at y=32.
                            Rectangle firstTab = GetTabRect(0);
                            int lineY = (int)(firstTab.Height * 0.8f);
                            Point[] points = new Point[] {
                                new Point(client.X, lineY + 4),
                                new Point(tabRect.Left + (tabRect.Width / 2), lineY + 4),
                                new Point(tabRect.Left + (tabRect.Width / 2) + 3, lineY),
                                new Point(tabRect.Left + (tabRect.Width / 2) + 6, lineY + 4),
                                new Point(client.Right, lineY + 4)
                            };
                            Pen linePen = new Pen(itemLineColor);
                            linePen.Width = 2;
                            graphics.DrawLines(linePen, points);
                        }
                        else
                        {
                            Rectangle firstTab = GetTabRect(0);
                            // The line runs 3 pixels below the first tab's height and stops 6
                            // pixels short of the right edge. The marker is a 3-pixel bar, 2
                            // pixels wider than the icon and centered on the tab, ending 2 pixels
                            // above the line. For example, a height of 40 puts the line at y=43
                            // and the marker at y=38–40.
                            int lineY = firstTab.Height + 3;
                            Point[] points = new Point[] {
                                new Point(client.X,lineY),
                                new Point(client.Right-6,lineY)
                            };
                            Pen linePen = new Pen(itemLineColor);
                            linePen.Width = 2;
                            graphics.DrawLines(linePen, points);
                            Rectangle marker = new Rectangle((int)(tabRect.X + ((tabRect.Width - iconRect.Width - 2) / 2f)), lineY - 2 - 3, (int)(iconRect.Width + 2f), 3);
                            graphics.FillRectangle(new SolidBrush(Color.FromArgb(235, 94, 71)), marker);
                        }

                        // If the page has no image of its own, a bitmap from the built-in
                        // resources is drawn instead. The unselected branch below does the same.
                        graphics.DrawImage(page.GetSelectedTabImage() ?? new Bitmap(ImageResources.ImageResources2.LoadBitmap214()), iconRect);
                    }
                    else
                    {
                        graphics.DrawImage(page.GetTabImage() ?? new Bitmap(ImageResources.ImageResources2.tabControl), iconRect);
                    }
                }
            }
        }

        private void DrawTextTabs(Graphics graphics)
        {
            // Starting at -1 lets any measured size replace these values. With no tabs they end up
            // at 4 after the 5-pixel margin is added.
            float maxWidth = -1;
            float maxHeight = -1;
            if (!itemSizeMeasured)
            {
                for (int index = 0; index < TabCount; index++)
                {
                    SizeF textSize = graphics.MeasureString(TabPages[index].Text, Font);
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
                maxHeight += 5;
                itemSizeMeasured = true;
                // Each dimension keeps the larger of the measured caption size and the current
                // ItemSize, so this step can only grow the tabs. For example, a widest caption of
                // 47.3 becomes 52 wide. In Text style the size is stored unscaled.
                SetItemSizeValue(new Size(((int)maxWidth) > GetItemSizeValue().Width ? ((int)maxWidth) : GetItemSizeValue().Width, ((int)maxHeight) > GetItemSizeValue().Height ? ((int)maxHeight) : GetItemSizeValue().Height));
            }
            Rectangle client = ClientRectangle;
            graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            int tabHeight = -1;
            // If any ColoredTabPage caption plus a 2-pixel margin overflows its tab in either
            // dimension, no captions are drawn at all. The backgrounds and borders are still
            // drawn.
            bool textFits = true;
            for (int index = 0; index < TabCount; index++)
            {
                Rectangle tabRect = GetTabRect(index);
                //判断条目文字是否超出条目区域
                ColoredTabPage page = TabPages[index] as ColoredTabPage;
                if (page != null)
                {
                    SizeF textSize = TextRenderer.MeasureText(page.Text, Font);
                    if (textSize.Width + 2 > tabRect.Width || textSize.Height + 2 > tabRect.Height)
                    {
                        textFits = false;
                        break;
                    }
                }
            }
            for (int index = 0; index < TabCount; index++)
            {
                Rectangle tabRect = GetTabRect(index);
                ColoredTabPage page = TabPages[index] as ColoredTabPage;
                if (page != null)
                {
                    // The first tab's height is used to center every caption vertically. If page 0
                    // is not a ColoredTabPage, the strip is not filled and tabHeight stays -1, so
                    // captions are placed at the top of their tabs.
                    if (index == 0)
                    {
                        tabHeight = tabRect.Height;
                        Rectangle stripRect = new Rectangle(client.X, client.Y, client.Width, tabHeight + 2);
                        SolidBrush stripBrush = new SolidBrush(itemBackColor);
                        graphics.FillRectangle(stripBrush, stripRect);
                    }
                    if (index == SelectedIndex || index == hoverIndex)
                    {
                        // The selected tab gets the full selected color and a hovered tab gets a
                        // faint alpha-25 tint of it. When one tab is both, the selected color
                        // wins.
                        SolidBrush highlightBrush = new SolidBrush(index == SelectedIndex ? itemSelectedBackColor : Color.FromArgb(25, itemSelectedBackColor));
                        graphics.FillRectangle(highlightBrush, tabRect);
                    }
                    Pen borderPen = new Pen(useLineColorForBorder ? itemLineColor : itemSelectedBackColor);
                    graphics.DrawRectangle(borderPen, tabRect);
                    if (textFits)
                    {
                        PointF textLocation = new PointF();
                        SizeF textSize = TextRenderer.MeasureText(TabPages[index].Text, Font);
                        // For example, with tabHeight 24 and a text height of 16, Y becomes
                        // tab.Y+4, and TextTopPadding is added afterwards. Text that is too wide
                        // or too tall starts at the tab's edge instead of being centered.
                        textLocation.Y = textSize.Height < tabHeight ? tabRect.Y + ((tabHeight - textSize.Height) / 2) : tabRect.Y;
                        textLocation.X = textSize.Width < tabRect.Width ? tabRect.X + ((tabRect.Width - textSize.Width) / 2) : tabRect.X;
                        textLocation.Y = textLocation.Y + textTopPadding;
                        SolidBrush textBrush = new SolidBrush(index == SelectedIndex ? itemSelectedTextColor : itemTextColor);
                        graphics.DrawString(TabPages[index].Text, Font, textBrush, textLocation);
                    }
                }
            }
        }
    }
}
