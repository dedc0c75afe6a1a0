using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SyvoMex
{
    /// <summary>
    /// 搜索框: a one-line text box drawn inside a flat (or rounded) border. While it is empty and
    /// not focused it shows EmptyText as a hint; Enter raises SearchFinished.
    /// </summary>
    [ToolboxItem(true)]
    internal class PocketSearchBox : UserControl
    {
        private readonly TextBox textBox;

        private Color borderColor = Color.FromArgb(229, 229, 229);

        private string emptyText = "";

        private Color emptyTextColor = Color.DarkGray;

        private bool isRound;

        /// <summary>
        /// Raised when the user presses Enter in the box.
        /// </summary>
        public event EventHandler SearchFinished;

        public PocketSearchBox()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            textBox = new TextBox();
            textBox.BorderStyle = BorderStyle.None;
            textBox.Multiline = false;
            textBox.KeyDown += OnTextBoxKeyDown;
            textBox.TextChanged += OnTextBoxTextChanged;
            textBox.LostFocus += delegate { UpdateHint(); };
            Controls.Add(textBox);
            LayoutTextBox();
        }

        [Category("Appearance")]
        [Description("边框颜色")]
        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; Invalidate(); }
        }

        [Category("Appearance")]
        [Description("为空时的提示文本")]
        public string EmptyText
        {
            get { return emptyText; }
            set { emptyText = value ?? ""; UpdateHint(); }
        }

        [Category("Appearance")]
        [Description("提示文本颜色")]
        public Color EmptyTextColor
        {
            get { return emptyTextColor; }
            set { emptyTextColor = value; Invalidate(); }
        }

        [Category("Appearance")]
        [Description("输入字体")]
        public Font Inputfont
        {
            get { return textBox.Font; }
            set { textBox.Font = value; LayoutTextBox(); Invalidate(); }
        }

        [Category("Appearance")]
        [Description("是否圆角")]
        public bool IsRound
        {
            get { return isRound; }
            set { isRound = value; Invalidate(); }
        }

        [Category("Appearance")]
        [Description("输入框背景色")]
        public Color TextBoxBkColor
        {
            get { return textBox.BackColor; }
            set { textBox.BackColor = value; Invalidate(); }
        }

        [Category("Appearance")]
        public HorizontalAlignment TextAlign
        {
            get { return textBox.TextAlign; }
            set { textBox.TextAlign = value; }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return textBox.Text; }
            set { textBox.Text = value; UpdateHint(); }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutTextBox();
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            FocusTextBox();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            FocusTextBox();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle bounds = new Rectangle(0, 0, Width - 1, Height - 1);
            using (GraphicsPath path = CreateBorderPath(bounds))
            {
                using (SolidBrush fill = new SolidBrush(textBox.BackColor))
                {
                    g.FillPath(fill, path);
                }
                using (Pen pen = new Pen(borderColor))
                {
                    g.DrawPath(pen, path);
                }
            }
            // The hint takes the empty text box's place only while the box is hidden.
            if (!textBox.Visible && emptyText.Length > 0)
            {
                TextRenderer.DrawText(g, emptyText, textBox.Font, textBox.Bounds, emptyTextColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
            }
        }

        /// <summary>
        /// The inner box is centred vertically with a small margin on the left and right.
        /// </summary>
        private void LayoutTextBox()
        {
            int margin = isRound ? Height / 2 : 4;
            int top = Math.Max(0, (Height - textBox.PreferredHeight) / 2);
            textBox.SetBounds(margin, top, Math.Max(1, Width - 2 * margin), textBox.PreferredHeight);
        }

        /// <summary>
        /// The hint is drawn on the control itself, so the inner box is hidden while the hint
        /// shows: the box is empty, has no focus and there is a hint to show.
        /// </summary>
        private void UpdateHint()
        {
            textBox.Visible = textBox.Focused || textBox.Text.Length > 0 || emptyText.Length == 0;
            Invalidate();
        }

        private void FocusTextBox()
        {
            textBox.Visible = true;
            textBox.Focus();
            Invalidate();
        }

        private GraphicsPath CreateBorderPath(Rectangle bounds)
        {
            GraphicsPath path = new GraphicsPath();
            if (isRound && bounds.Height > 0)
            {
                int d = bounds.Height;
                path.AddArc(bounds.X, bounds.Y, d, d, 90, 180);
                path.AddArc(bounds.Right - d, bounds.Y, d, d, 270, 180);
                path.CloseFigure();
            }
            else
            {
                path.AddRectangle(bounds);
            }
            return path;
        }

        private void OnTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                SearchFinished?.Invoke(this, EventArgs.Empty);
            }
        }

        private void OnTextBoxTextChanged(object sender, EventArgs e)
        {
            OnTextChanged(e);
            UpdateHint();
        }
    }
}
