/*
 * A colour input control made of a swatch label, an editable text box and a button that opens a
 * drop-down picker shared by every instance. The current colour is stored as the swatch label's
 * BackColor, and SetColor writes it there and shows it in the text box as "R,G,B[,A]" or
 * "#RRGGBB". Typed text is checked and parsed when Enter or Escape is pressed or the box loses
 * focus. A picker choice comes back through CommitPickerColor, and both paths raise ValueChanged.
 * SetWidth lays out the three children from the two maximum widths.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DropdownControls;

namespace ColorInput
{
    /// <summary>
    /// 颜色选择
    /// </summary>
    internal partial class ColorPickerBox : UserControl
    {
        public delegate void ColorChangedHandler(Color color);
        public event ColorChangedHandler ValueChanged;

        /// <summary>
        /// Static, so all boxes share one picker; it is built by the first box constructed, and its
        /// host is created with that first instance.
        /// </summary>
        static ColorPicker ColorSelect;
        static DropDownHost<Color> selectHost;

        public ColorPickerBox()
        {
            // These defaults match the DefaultValue attributes on ButtonWidth and TextBoxWidth.
            colorMax = 80;
            textMax = 130;
            InitializeComponent();
            if (ColorSelect == null)
            {
                selectHost = new DropDownHost<Color>(this);
                ColorSelect = new ColorPicker();
                selectHost.SetControl(ColorSelect);
                selectHost.TopMost = true;
            }
            // Lays out the children and shows the swatch's starting colour as text.
            SetColor();
            colorRich.SelectionAlignment = HorizontalAlignment.Center;
        }


        #region

        /// <summary>
        /// 设置颜色值
        /// </summary>
        [Category("ColorControl"), Description("设置颜色值")]
        public Color Value
        {
            get
            {
                // Reads the swatch, so it returns whatever SetColor last stored.
                return colorLabel.BackColor;
            }
            set
            {
                SetColor(value);
            }
        }

        [DefaultValue(80)]
        [Description("设置按钮最大宽度"), Category("ColorControl")]
        public int ButtonWidth
        {
            get
            {
                return colorMax;
            }
            set
            {
                colorMax = value;
                SetWidth();
            }
        }

        bool isRGB = false;
        [Category("ColorControl"), Description("是否RGB的形式显示，否则为16进制形式")]
        public bool RgbFormat
        {
            get
            {
                return isRGB;
            }
            set
            {
                isRGB = value;
                // Redraws the current colour in the new format without raising ValueChanged.
                SetColor(colorLabel.BackColor);
            }
        }

        [DefaultValue(130)]
        [Description("设置文本框最大宽度"), Category("ColorControl")]
        public int TextBoxWidth
        {
            get
            {
                return textMax;
            }
            set
            {
                textMax = value;
                SetWidth();
            }
        }

        [Description("按钮背景"), Category("ColorControl")]
        public Bitmap ButtonImage
        {
            get
            {
                // new Bitmap copies the image, so each get returns a fresh bitmap that the caller
                // owns.
                if (colorButton.BackgroundImage != null)
                    return new Bitmap(colorButton.BackgroundImage);

                return null;
            }
            set
            {
                colorButton.BackgroundImage = value;
                colorButton.BackgroundImageLayout = ImageLayout.Stretch;
            }
        }
        [Description("按钮背景色"), Category("ColorControl")]
        public Color ButtonColor
        {
            get
            {
                return colorButton.BackColor;
            }
            set
            {
                colorButton.BackColor = value;
            }
        }
        #endregion

        #region 像素控制

        int colorMax;
        int textMax;
        void SetWidth()
        {
            // With the defaults 80 and 130: at Width 300 the label gets 90, the text 130 and the
            // button 80; at Width 180 the text keeps 130 and the label and button get 25 each; at
            // Width 100 the split is 20/60/20.
            if (this.Width < colorMax + textMax)
            {
                if (this.Width > textMax)
                {
                    colorLabel.Size = new Size((this.Width - textMax) / 2, this.Height);
                    //最短为文本框的宽度
                    colorRich.Size = new Size(textMax, this.Height);
                    colorButton.Size = new Size((this.Width - textMax) / 2, this.Height);
                }
                else
                {
                    colorLabel.Size = new Size(Convert.ToInt32(this.Width * 0.2), this.Height);
                    colorRich.Size = new Size(Convert.ToInt32(this.Width * 0.6), this.Height);
                    colorButton.Size = new Size(Convert.ToInt32(this.Width * 0.2), this.Height);
                }
            }
            else
            {
                colorLabel.Size = new Size(this.Width - textMax - colorMax, this.Height);
                colorRich.Size = new Size(textMax, this.Height);
                colorButton.Size = new Size(colorMax, this.Height);
            }
            colorLabel.Location = new Point(0, 0);
            colorRich.Location = new Point(colorLabel.Width, 0);
            // The button is right-aligned, and the text box follows directly after the label.
            colorButton.Location = new Point(this.Width - colorButton.Width, 0);
        }

        #endregion
        #region

        void colorButton_Click(object sender, EventArgs e)
        {
            // The popup goes 2 pixels below the control in screen coordinates. This needs a
            // non-null Parent.
            Point l2r = this.Parent.PointToScreen(this.Location);
            l2r.Y += this.Height + 2;
            Rectangle rect = this.Parent.RectangleToScreen(this.Bounds);
            Rectangle rectBounds = Screen.GetWorkingArea(this);
            // If the popup would pass the working area's right edge, its right edge is lined up
            // with the control's right edge.
            if (l2r.X + selectHost.Width > rectBounds.Right)
            {
                //太靠右不予显示，靠左对齐
                l2r.X = rect.Right - selectHost.Width;
            }
            if (l2r.X < 0)
            {
                l2r.X = 0;
            }
            // If it would pass the bottom, it is placed directly above the control.
            if (l2r.Y + selectHost.Height > rectBounds.Bottom)
            {
                //超出屏幕下方的，实现下边缘顶对齐。
                l2r.Y = rect.Top - selectHost.Height;
            }
            if (l2r.Y < 0)
            {
                l2r.Y = 0;//太靠顶部，不加2的偏移了
            }
            selectHost.Location = l2r;
            // The picker opens on the current colour.
            ColorSelect.SetSelectColor(colorLabel.BackColor);
            selectHost.ShowDropdown(this);
        }

        /// <summary>
        /// Nothing happens unless isSave is true; the picker colour is read again for the event.
        /// </summary>
        public void CommitPickerColor(bool isSave)
        {
            if (isSave)
            {
                SetColor(ColorSelect.GetSelectColor());
                if (ValueChanged != null)
                    ValueChanged(ColorSelect.GetSelectColor());
            }
        }

        void SetColor()
        {
            SetWidth();
            SetColor(colorLabel.BackColor);
        }

        /// <summary>
        /// 设置颜色
        /// </summary>
        /// <param name="color"></param>
        void SetColor(Color color)
        {
            colorLabel.BackColor = color;
            if (isRGB)
            {
                // For example, Color.FromArgb(128,10,20,30) gives "10,20,30,128", while an opaque
                // colour gives three parts.
                string text = string.Format("{0},{1},{2}", color.R, color.G, color.B);
                if (color.A != 255)
                    text += string.Format(",{0}", color.A);
                colorRich.Text = text;
            }
            else
                colorRich.Text = String.Format("#" + String.Format("{0:X}", Color.FromArgb(color.R, color.G, color.B).ToArgb()).Substring(2));
        }
        void ColorControl_SizeChanged(object sender, EventArgs e)
        {
            this.SetWidth();
        }
        /// <summary>
        /// 验证文本合法性
        /// </summary>
        /// <returns></returns>
        bool CheckString()
        {
            // RGB mode needs 3 or 4 comma parts. Each part must begin with a digit, parse as an
            // int and be at most 255, so "10,20,300" fails. Hex mode adds a missing '#' and then
            // needs exactly six hex digits.
            string text = colorRich.Text;
            bool isPass = false;
            if (isRGB)
            {
                //验证RGB
                var split = text.Split(',').ToList();
                if (split.Count == 3 || split.Count == 4)
                {
                    //分开验证合法性
                    foreach (var item in split)
                    {
                        var regex = new System.Text.RegularExpressions.Regex("^[0-9]{1,3}");
                        int number;
                        // The regex blocks signs and leading spaces, but int.TryParse still
                        // accepts trailing whitespace, so "12 " passes.
                        if (!regex.IsMatch(item) || !int.TryParse(item, out number) || number > 255)
                        {
                            //不合法
                            isPass = false;
                            break;
                        }
                        else
                            isPass = true;
                    }
                }
                else
                {
                    //验证长度不对
                    isPass = false;
                }
            }
            else
            {
                //验证html
                if (text.Length == 0 || text[0] != '#')
                {
                    text = String.Format("#{0}", text);
                }
                var regex = new System.Text.RegularExpressions.Regex("^#[A-Fa-f0-9]{6}$");
                isPass = regex.IsMatch(text);
                // On success the normalised text, with its '#', is written back to the box.
                if (isPass)
                    colorRich.Text = text;
            }
            return isPass;
        }

        void ComplateRich()
        {
            //验证文本
            if (CheckString())
            {
                Color color;
                if (isRGB)
                {
                    var split = colorRich.Text.Split(',').ToList();
                    // CheckString has limited every part to 0–255, so Convert.ToByte cannot
                    // overflow here. A fourth part becomes the alpha.
                    color = Color.FromArgb(Convert.ToByte(split[0]), Convert.ToByte(split[1]), Convert.ToByte(split[2]));
                    if (split.Count == 4)
                    {
                        color = Color.FromArgb(Convert.ToByte(split[3]), color.R, color.G, color.B);
                    }
                }
                else
                {
                    // "#RRGGBB" gives an opaque colour.
                    color = ColorTranslator.FromHtml(colorRich.Text);
                }
                // Rewrites the text in canonical form, so "#ff0000" is shown as "#FF0000".
                SetColor(color);
                // The handler is copied to a local before the null check and the call.
                var tmp = this.ValueChanged;
                if (tmp != null)
                    tmp(color);
            }
            else
            {
                // On invalid input the swatch keeps its old colour, and the user is sent back to
                // the box with the text selected.
                MessageBox.Show("请输入合法的颜色值", "输入错误!", MessageBoxButtons.OK);
                colorRich.Focus();
                colorRich.SelectAll();
            }
        }
        void colorRich_Press(object sender, KeyEventArgs e)
        {
            // 13 and 27 are the Enter and Escape key codes. Both commit the typed text; Escape
            // does not undo the edit.
            if (e.KeyValue == 13 || e.KeyValue == 27)
            {
                //回车或者退出验证文本
                ComplateRich();
            }
        }

        //失去焦点
        void colorRich_Leave(object sender, EventArgs e)
        {
            // After Enter commits the text, leaving the box commits it again, so ValueChanged can
            // be raised twice for one edit.
            ComplateRich();
        }

        void colorRich_TextChanged(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
