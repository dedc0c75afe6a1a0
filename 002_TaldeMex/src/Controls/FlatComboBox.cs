/*
 * Owner-drawn flat drop-down list. OnPaintBackground paints the closed face, border and arrow
 * area, and OnDrawItem paints each list entry. ValueItem and TextItem entries are shown by their
 * StrText and other entries by ToString, both when drawing and when AdjustDropDownWidth widens the
 * list as it opens. Focus and hover events toggle __EventMouseMove, which picks the border colour
 * on the next repaint. SelectedIndex clamps out-of-range values, and AllowNoSelection decides
 * whether -1 is kept or replaced by the first item.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Imaging.Assets;
using Layout;
namespace Controls
{
    /// <summary>
    /// 统一的下拉菜单接口
    /// </summary>
    internal class FlatComboBox : System.Windows.Forms.ComboBox
    {
        public FlatComboBox()
        {
            // DropDownList leaves the list as the only way to choose, so the painted face always
            // shows an item's text rather than typed input.
            this.DropDownStyle  = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FlatStyle      = System.Windows.Forms.FlatStyle.Flat;
            this.BackColor      = Color.White;
            this.ForeColor      = Color.Black;
            this.MaxDropDownItems = 12;
            this.AutoSize       = false;
            // Going through SetItemHeight passes the 15 through GeometryHelper.ScaleIntToDpi, the
            // same as heights set later.
            this.SetItemHeight(15);
            this.MaxDropDownItems = 100;
            // OwnerDrawVariable routes the painting of list entries to the OnDrawItem override
            // below.
            this.DrawMode = DrawMode.OwnerDrawVariable;
            // Gaining focus or a hover sets the hover flag; the mouse leaving, Leave or LostFocus
            // clears it. Each handler invalidates, so the border colour changes at once.
            this.GotFocus += HoverState_Enter;
            this.MouseHover += HoverState_Enter;
            this.MouseLeave += HoverState_Leave;
            this.Leave += HoverState_Leave;
            this.LostFocus += HoverState_Leave;
            // UserPaint makes the control paint its closed face through the overrides below
            // instead of the native combo. ResizeRedraw repaints after size changes, and the
            // double-buffer flags keep the repeated fills from flickering.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);  //双缓冲
        }
        #region 属性
        #region 字段
        /// <summary>
        /// When true, -1 is a valid selection; when false, both the SelectedIndex setter and
        /// OnPaintBackground turn a missing selection into item 0. It is exposed as
        /// AllowNoSelection.
        /// </summary>
        private bool _EmptySelection;
        /// <summary>
        /// Gets or sets the selected item of the combo box.
        /// 获取或设置组合框的选定项。
        /// </summary>
        public override int SelectedIndex
        {
            get
            {
                return base.SelectedIndex;
            }
            // Rules apply in order: with no items any value is ignored, and an unchanged index is
            // ignored. An index past the end is clamped to the last item, e.g. 7 with 5 items
            // selects 4. A negative index selects item 0 unless empty selection is allowed, in
            // which case it reaches base unchanged.
            set
            {
                if (this.Items.Count == 0)
                {
                    return;
                }
                //如果一样，忽略
                if (base.SelectedIndex == value)
                {
                    return;
                }
                if (value >= this.Items.Count)
                {
                    base.SelectedIndex = this.Items.Count - 1;
                    return;
                }
                if (value < 0 && !_EmptySelection)
                {
                    base.SelectedIndex = this.Items.Count > 0 ? 0 : -1;
                    return;
                }
                base.SelectedIndex = value;
            }
        }
        /// <summary>
        /// 强制重置选定的选项
        /// </summary>
        public void ClearSelectionIfAllowed()
        {
            // It writes base directly and only when empty selection is allowed; otherwise the
            // current selection stays as it is.
            if (_EmptySelection)
            {
                base.SelectedIndex = -1;
            }
        }
        #endregion
        #region 外观接口
        /// <summary>
        /// 超支菜单项目，以提供一个下拉菜单的高度
        /// </summary>
        /// <returns></returns>
        public int GetItemHeight()
        {
            return this.ItemHeight;
        }
        /// <summary>
        /// 设置下拉菜单项目的高度
        /// </summary>
        /// <param name="intHeight"></param>
        public void SetItemHeight(int intHeight)
        {
            // The argument passes through GeometryHelper.ScaleIntToDpi before reaching
            // base.ItemHeight, so GetItemHeight returns the scaled value, not the argument.
            base.ItemHeight = GeometryHelper.ScaleIntToDpi(intHeight);
        }
        /// <summary>
        /// 获取或设置组合框的大小。
        /// </summary>
        public new Size Size
        {
            get
            {
                return base.Size;
            }
            set
            {
                // Only the height passes through ScaleIntToDpi, while the width is stored
                // unchanged. Because the property is declared new, this applies only when the
                // control is referenced as FlatComboBox; code holding it as a Control or ComboBox
                // reaches the base Size directly.
                base.Size = new Size(value.Width, GeometryHelper.ScaleIntToDpi(value.Height));
            }
        }
        /// <summary>
        /// 下拉时自适应宽度
        /// </summary>
        /// <param name="a"></param>
        protected override void OnDropDown(System.EventArgs a)
        {
            base.OnDropDown(a);
            // The width is recomputed on every opening, so items added or renamed since the last
            // drop-down are measured.
            AdjustDropDownWidth();
        }
        #endregion
        #region 宽度适应
        [DefaultValue(false), Description("可选空")]
        public bool AllowNoSelection
        {
            get { return this._EmptySelection; }
            set { this._EmptySelection = value; }
        }
        #endregion
        #region 颜色定义
        /// <summary>
        /// Border colour used while the control is enabled and the hover flag is clear.
        /// </summary>
        private Color comboboxColor = System.Drawing.Color.LightGray;
        [Category("BorderSetting"), DefaultValue(typeof(Color), "LightGray")]
        public Color BorderColor
        {
            get { return this.comboboxColor; }
            set { this.comboboxColor = value; this.Invalidate(); }
        }
        /// <summary>
        /// Border colour used while the control is enabled and __EventMouseMove is set.
        /// </summary>
        private Color _HoverBorderColor = Color.FromArgb(235, 92, 70);
        [Category("BorderSetting"), DefaultValue(typeof(Color), "235, 92, 70")]
        public Color HoverBorderColor
        {
            get { return this._HoverBorderColor; }
            set { this._HoverBorderColor = value; this.Invalidate(); }
        }
        /// <summary>
        /// Border colour used whenever the control is disabled, regardless of hover.
        /// </summary>
        private Color ComboboxColor = Color.FromArgb(241, 241, 241);
        [Category("BorderSetting"), DefaultValue(typeof(Color), "241, 241, 241")]
        public Color DisabledBorderColor
        {
            get { return this.ComboboxColor; }
            set { this.ComboboxColor = value; this.Invalidate(); }
        }
        /// <summary>
        /// Fill of the closed face while the control is disabled; when enabled, BackColor is used
        /// instead.
        /// </summary>
        private Color BackgroundColor = Color.FromArgb(246, 246, 246);
        [Category("BackColorSetting"), DefaultValue(typeof(Color), "246, 246, 246")]
        public Color DisabledBackColor
        {
            get { return this.BackgroundColor; }
            set { this.BackgroundColor = value; this.Invalidate(); }
        }
        private Color _ArrowColor = Color.Black;
        public Color GetTextColor()
        {
            return this._ArrowColor;
        }
        public void SetArrowColor(Color newValue)
        {
            this._ArrowColor = newValue;
            this.Invalidate();
        }
        #endregion
        #region 附加数据
        /// <summary>
        /// This field is separate from Control.Tag: GetTag and SetTag here neither read nor change
        /// the inherited Tag property.
        /// </summary>
        private object _Tag;
        public object GetTag()
        {
            return this._Tag;
        }
        public void SetTag(object newValue)
        {
            this._Tag = newValue;
        }
        #endregion
        #endregion

        /// <summary>
        /// Hover and focus flag shared by the two handlers and OnPaintBackground, where it chooses
        /// HoverBorderColor over BorderColor.
        /// </summary>
        private bool __EventMouseMove;
        //选择鼠标悬停在触发
        private void HoverState_Enter(System.Object a, System.EventArgs b)
        {
            this.__EventMouseMove = true;
            this.Invalidate();
        }

        //鼠标离开，恢复正常捕获状态指针事件
        private void HoverState_Leave(System.Object a, System.EventArgs b)
        {
            this.__EventMouseMove = false;
            this.Invalidate();
        }

        //自适应宽度
        private void AdjustDropDownWidth()
        {
            Graphics gInit = null;
            Font fontInit = null;//选择的字体活

            // Any exception raised during measuring ends in the empty catch, leaving DropDownWidth
            // as it was.
            try
            {
                // Starting from the control's own width means the list is never narrower than the
                // box; the loop can only widen it.
                Int32 newWidth = this.Width;
                fontInit = Font;

                //如果有滚动条,则加上滚动条宽度
                Int32 vertScrollBarWidth = (Items.Count > MaxDropDownItems) ? SystemInformation.VerticalScrollBarWidth : 0;
                foreach (var oItem in Items)
                {
                    String stringItem;

                    // Null items are skipped and add nothing to the width.
                    if (null != oItem)
                    {
                        stringItem = "";
                        // If reading StrText throws, ToString is tried next; if that throws too,
                        // the item is measured as an empty string.
                        try
                        {
                            if (oItem is AnimationModels.ValueItem)
                            {
                                stringItem = ((AnimationModels.ValueItem)oItem).StrText;
                            }
                            else if (oItem is TextItems.TextItem)
                            {
                                stringItem = ((TextItems.TextItem)oItem).StrText;
                            }
                            else
                            {
                                stringItem = oItem.ToString();
                            }
                        }
                        catch
                        {
                            try
                            {
                                stringItem = oItem.ToString();
                            }
                            catch { }
                        }
                        // Example: text measuring 120 px with a 17 px scroll bar gives 137 after
                        // rounding, plus 4 makes 141. The largest such value that exceeds the
                        // current width is kept.
                        int itemWidth = Convert.ToInt32(GeometryHelper.MeasureTextSize(stringItem, fontInit).Width + vertScrollBarWidth) + 4;
                        if (newWidth < itemWidth)
                        {
                            newWidth = itemWidth;
                        }
                    }
                }
                DropDownWidth = newWidth;
            }
            catch
            {
            }
            finally
            {
                if (null != gInit)
                    gInit.Dispose();
            }
        }

        //外框背景
        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs a)
        {
            base.OnPaintBackground(a);
            // Painting repairs a missing selection: with items present, an index of -1 and empty
            // selection not allowed, item 0 is selected before drawing. This goes through the
            // SelectedIndex setter, so selection-change handlers can run during a paint.
            if (this.Items.Count > 0 && SelectedIndex == -1 && !_EmptySelection)
            {
                SelectedIndex = 0;
            }
            using (var background = new System.Drawing.SolidBrush(!this.Enabled ? this.BackgroundColor : this.BackColor))
            {
                a.Graphics.FillRectangle(background, this.ClientRectangle);

                using (var stringFormat = new System.Drawing.StringFormat())//使用 System.Drawing.StringFormat 类，将对齐方式、方向和制表符停靠位等文本显示信息封装在一起，用于字符串布局
                {
                    stringFormat.LineAlignment = System.Drawing.StringAlignment.Center;
                    stringFormat.Alignment   = System.Drawing.StringAlignment.Near;
                    stringFormat.Trimming    = System.Drawing.StringTrimming.EllipsisWord;/*格式化字符串以使其适合文本框右边的单词中断*/
                    //消除自动换行和修剪多余的文字
                    stringFormat.FormatFlags = System.Drawing.StringFormatFlags.NoWrap | System.Drawing.StringFormatFlags.NoClip; /*将文本限制为包含在矩形中的单行*/

                    // Starts from Text and prefers StrText for ValueItem or TextItem selections,
                    // so the face matches the text shown in the list.
                    string strText       = this.Text;
                    if (this.SelectedItem is AnimationModels.ValueItem)
                    {
                        strText = ((AnimationModels.ValueItem)this.SelectedItem).StrText;//strText
                    }
                    else if (this.SelectedItem is TextItems.TextItem)
                    {
                        strText = ((TextItems.TextItem)this.SelectedItem).StrText;//strText
                    }

                    SizeF textSize   = a.Graphics.MeasureString(strText, this.Font);
                    // Characters are removed one at a time until the text fits the width left of
                    // the square arrow area, which is width minus height. For example, a 120x20
                    // box leaves 100 px. At least one character is always kept, even if it still
                    // overflows.
                    while (textSize.Width > this.ClientRectangle.Width - this.ClientRectangle.Height && strText.Length > 1)
                    {
                        strText = strText.Substring(0, strText.Length - 1);
                        textSize = a.Graphics.MeasureString(strText, this.Font);
                    }

                    a.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                    // Drawing starts at x=3 for a small left inset. The rectangle spans the full
                    // width, but the string has already been shortened to stay clear of the arrow
                    // area.
                    a.Graphics.DrawString(strText, this.Font, new System.Drawing.SolidBrush(this.ForeColor), new System.Drawing.Rectangle(3, 0, this.ClientRectangle.Width, this.ClientRectangle.Height), stringFormat);                    
                }

                #region 边框绘画(其他方法不可行,只能自己绘制外边框了)
                // Disabled takes priority over hover; when enabled, the hover flag picks between
                // HoverBorderColor and BorderColor.
                var pen = new System.Drawing.Pen(this.Enabled ? (this.__EventMouseMove ? HoverBorderColor : BorderColor) : DisabledBorderColor);
                //            /*左上(左,上,右,下)--右下(右-左)(下-上)*/
                a.Graphics.DrawRectangle(pen, 0, 0, this.ClientSize.Width - 1, this.ClientSize.Height - 1);
                // Fills a square of side Height at the right edge, inset one pixel at top and
                // bottom so it sits inside the border, as the arrow's background.
                a.Graphics.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(246, 246, 246)), new System.Drawing.Rectangle(this.ClientSize.Width - this.ClientSize.Height, 1, this.ClientSize.Height - 1, this.ClientSize.Height - 2));
                // LoadImages is called on every paint, before Image14 is read.
                ImageSet.GetInstance().LoadImages();
                // Draws the 5x3 pixel top-left region of Image14 near the centre of the arrow
                // square. For a 120x20 box, integer division gives x = 120 - 25/2 = 108 and y =
                // 17/2 = 8.
                a.Graphics.DrawImage(ImageSet.GetInstance().Image14, new Rectangle(this.ClientSize.Width - (this.ClientSize.Height + 5) / 2, (this.ClientSize.Height - 3) / 2, 5, 3), new Rectangle(0, 0, 5, 3), GraphicsUnit.Pixel);
                #endregion               
            }
        }

        /// <summary>
        /// Fill used in OnDrawItem for entries in any state other than the two plain ones, such as
        /// the hovered or selected entry.
        /// </summary>
        Color _HighlightColor = Color.FromArgb(234, 234, 234);
        public Color GetHighlightColor()
        {
            return this._HighlightColor;
        }
        public void SetHighlightColor(Color newValue)
        {
            this._HighlightColor = newValue;
            this.Invalidate();
        }
        #region 绘制选项
        protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs a)
        {
            base.OnDrawItem(a);
            a.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // Negative indices are skipped, so nothing is painted for them.
            if (a.Index > -1)
            {
                //显示内容
                string strDisplay = "";
                // Uses the same text fallback as AdjustDropDownWidth: StrText first, then
                // ToString, then an empty string if both throw.
                try
                {
                    if (this.Items[a.Index] is AnimationModels.ValueItem)
                    {
                        strDisplay = ((AnimationModels.ValueItem)this.Items[a.Index]).StrText;
                    }
                    else if (this.Items[a.Index] is TextItems.TextItem)
                    {
                        strDisplay = ((TextItems.TextItem)this.Items[a.Index]).StrText;
                    }
                    else
                    {
                        strDisplay = this.Items[a.Index].ToString();
                    }
                }
                catch
                {
                    try
                    {
                        strDisplay = this.Items[a.Index].ToString();
                    }
                    catch { }
                }

                using (System.Drawing.Brush bushCur = new SolidBrush(a.ForeColor))
                {
                    using (System.Drawing.StringFormat format = new StringFormat())
                    {
                        format.LineAlignment = System.Drawing.StringAlignment.Center;//文本垂直居中
                        format.Alignment = System.Drawing.StringAlignment.Near;
                        format.Trimming = System.Drawing.StringTrimming.EllipsisWord;/*格式化字符串以使其适合文本框右边的单词中断*/
                        format.FormatFlags = System.Drawing.StringFormatFlags.NoWrap | System.Drawing.StringFormatFlags.NoClip; /*将文本限制为包含在矩形中的单行*/

                        // Only states exactly equal to None or NoAccelerator|NoFocusRect count as
                        // plain. Any extra flag, such as Selected or Focus, sends the entry to the
                        // highlight branch.
                        if (a.State == (System.Windows.Forms.DrawItemState.NoAccelerator | DrawItemState.NoFocusRect) || a.State == DrawItemState.None)
                        {
                            //普通状态
                            using (System.Drawing.Brush backgroundBrush = new SolidBrush(this.BackColor))
                            {
                                a.Graphics.FillRectangle(backgroundBrush, a.Bounds);
                                a.Graphics.DrawString(strDisplay, this.Font, bushCur, a.Bounds, format);
                                a.DrawFocusRectangle();
                                a.DrawFocusRectangle();
                            }
                        }
                        else
                        {
                            //高亮状态
                            using (System.Drawing.Brush foreBrush = new SolidBrush(this._HighlightColor))
                            {
                                a.Graphics.FillRectangle(foreBrush, a.Bounds);
                                // Highlighted text is always drawn in black, whatever ForeColor or
                                // the event's ForeColor holds.
                                a.Graphics.DrawString(strDisplay, this.Font, new SolidBrush(Color.Black), a.Bounds, format);
                            }
                        }

                        //未展开时的当前选项
                        if (a.Index == SelectedIndex && !DroppedDown)
                        {
                            using (System.Drawing.Brush backgroundBrush = new SolidBrush(this.BackColor))
                            {
                                a.Graphics.FillRectangle(backgroundBrush, a.Bounds);
                                a.Graphics.DrawString(strDisplay, this.Font, new System.Drawing.SolidBrush(this.ForeColor), a.Bounds, format);
                                a.DrawFocusRectangle();
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
