using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace FlatLabels
{
    /// <summary>
    /// A flat clickable label drawn as an image, or an image followed by its text. It swaps
    /// images and colours for the normal, hover, checked and disabled states. Labels that share a
    /// GroupName on one parent act as a group: checking one unchecks the others.
    /// </summary>
    internal class FlatLabel : PictureBox, IButtonControl
    {
        public enum FlatLabelStyle
        {
            ImageOnly,
            ImageAndText,
            ImageAboveText,
            TopCenter,
            TopLeft,
            BottomLeft
        }

        private DialogResult dialogResult;
        private bool handCursor;
        private bool isChecked;
        private bool isHovered;
        private bool isPressed;
        private bool hoverEnabled = true;
        private bool stretchImage;
        private bool showFocusRect;
        private int lineSpacing;
        private FlatLabelStyle labelStyle = FlatLabelStyle.ImageAndText;
        private Image normalImage;
        private Image hoverImage;
        private Image checkedImage;
        private Image disabledImage;
        private Image pressedImage;
        private Color borderColor = Color.Gray;
        private Color hoverForeColor = Color.Gray;
        private Color disabledForeColor = Color.DarkGray;
        private Color hoverBackColor = Color.Transparent;
        private Color accentColor = Color.FromArgb(235, 94, 71);
        private int imageTextSpacing = 2;
        private int cornerRadius;
        private bool showBorder;
        private int borderWidth = 1;
        private string groupName;

        public FlatLabel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
        }

        public DialogResult DialogResult
        {
            get { return dialogResult; }
            set { dialogResult = value; }
        }

        public bool HandCursor
        {
            get { return handCursor; }
            set
            {
                handCursor = value;
                Cursor = value ? Cursors.Hand : Cursors.Default;
            }
        }

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value)
                {
                    return;
                }
                isChecked = value;
                if (value && !string.IsNullOrEmpty(groupName) && Parent != null)
                {
                    foreach (Control control in Parent.Controls)
                    {
                        FlatLabel other = control as FlatLabel;
                        if (other != null && other != this && other.GroupName == groupName)
                        {
                            other.Checked = false;
                        }
                    }
                }
                Invalidate();
            }
        }

        public FlatLabelStyle LabelStyle
        {
            get { return labelStyle; }
            set { labelStyle = value; Invalidate(); }
        }

        public Image NormalImage
        {
            get { return normalImage; }
            set { normalImage = value; Invalidate(); }
        }

        public Image HoverImage
        {
            get { return hoverImage; }
            set { hoverImage = value; Invalidate(); }
        }

        public Image CheckedImage
        {
            get { return checkedImage; }
            set { checkedImage = value; Invalidate(); }
        }

        public Image DisabledImage
        {
            get { return disabledImage; }
            set { disabledImage = value; Invalidate(); }
        }

        public Image PressedImage
        {
            get { return pressedImage; }
            set { pressedImage = value; Invalidate(); }
        }

        /// <summary>
        /// Whether the label follows the mouse (hover image, colours and back colour).
        /// </summary>
        public bool HoverEnabled
        {
            get { return hoverEnabled; }
            set { hoverEnabled = value; Invalidate(); }
        }

        /// <summary>
        /// Draws the image stretched over the content area instead of at its own size.
        /// </summary>
        public bool StretchImage
        {
            get { return stretchImage; }
            set { stretchImage = value; Invalidate(); }
        }

        /// <summary>
        /// Draws a focus rectangle while the label has the focus.
        /// </summary>
        public bool ShowFocusRect
        {
            get { return showFocusRect; }
            set { showFocusRect = value; Invalidate(); }
        }

        /// <summary>
        /// Extra pixels between the lines of a text drawn under or beside the image.
        /// </summary>
        public int LineSpacing
        {
            get { return lineSpacing; }
            set { lineSpacing = value; Invalidate(); }
        }

        public Color HoverForeColor
        {
            get { return hoverForeColor; }
            set { hoverForeColor = value; Invalidate(); }
        }

        public Color DisabledForeColor
        {
            get { return disabledForeColor; }
            set { disabledForeColor = value; Invalidate(); }
        }

        public Color HoverBackColor
        {
            get { return hoverBackColor; }
            set { hoverBackColor = value; Invalidate(); }
        }

        /// <summary>
        /// Colour of the text of a checked label.
        /// </summary>
        public Color AccentColor
        {
            get { return accentColor; }
            set { accentColor = value; Invalidate(); }
        }

        /// <summary>
        /// Colour of the border, drawn when ShowBorder is set.
        /// </summary>
        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; Invalidate(); }
        }

        public int ImageTextSpacing
        {
            get { return imageTextSpacing; }
            set { imageTextSpacing = value; Invalidate(); }
        }

        public int CornerRadius
        {
            get { return cornerRadius; }
            set { cornerRadius = value; Invalidate(); }
        }

        public bool ShowBorder
        {
            get { return showBorder; }
            set { showBorder = value; Invalidate(); }
        }

        public int BorderWidth
        {
            get { return borderWidth; }
            set { borderWidth = value; Invalidate(); }
        }

        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }

        public void NotifyDefault(bool value)
        {
        }

        public void PerformClick()
        {
            if (CanSelect)
            {
                OnClick(EventArgs.Empty);
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            isHovered = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            isHovered = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            isPressed = e.Button == MouseButtons.Left;
            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            isPressed = false;
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            Invalidate();
            base.OnEnabledChanged(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            Invalidate();
            base.OnTextChanged(e);
        }

        private Image CurrentImage()
        {
            if (!Enabled)
            {
                return disabledImage ?? normalImage;
            }
            if (isChecked && checkedImage != null)
            {
                return checkedImage;
            }
            if (isPressed && pressedImage != null)
            {
                return pressedImage;
            }
            if (isHovered && hoverEnabled && hoverImage != null)
            {
                return hoverImage;
            }
            return normalImage;
        }

        private Color CurrentForeColor()
        {
            if (!Enabled)
            {
                return disabledForeColor;
            }
            if (isChecked)
            {
                return accentColor;
            }
            return isHovered && hoverEnabled ? hoverForeColor : ForeColor;
        }

        private GraphicsPath CreateOutline(Rectangle rect)
        {
            GraphicsPath path = new GraphicsPath();
            int d = Math.Min(cornerRadius * 2, Math.Min(rect.Width, rect.Height));
            if (d <= 0)
            {
                path.AddRectangle(rect);
                return path;
            }
            path.AddArc(rect.X, rect.Y, d, d, 180, 90);
            path.AddArc(rect.Right - d, rect.Y, d, d, 270, 90);
            path.AddArc(rect.Right - d, rect.Bottom - d, d, d, 0, 90);
            path.AddArc(rect.X, rect.Bottom - d, d, d, 90, 90);
            path.CloseFigure();
            return path;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            Graphics g = pe.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle bounds = new Rectangle(0, 0, Width - 1, Height - 1);
            if (isHovered && hoverEnabled && Enabled && hoverBackColor != Color.Transparent)
            {
                using (GraphicsPath path = CreateOutline(bounds))
                using (SolidBrush brush = new SolidBrush(hoverBackColor))
                {
                    g.FillPath(brush, path);
                }
            }

            Rectangle content = new Rectangle(Padding.Left, Padding.Top, Width - Padding.Horizontal, Height - Padding.Vertical);
            Image image = CurrentImage();
            if (stretchImage && image != null)
            {
                g.DrawImage(image, content);
                image = null;
            }
            if (labelStyle == FlatLabelStyle.ImageOnly || string.IsNullOrEmpty(Text))
            {
                if (image != null)
                {
                    g.DrawImage(image, content.X + (content.Width - image.Width) / 2, content.Y + (content.Height - image.Height) / 2, image.Width, image.Height);
                }
            }
            else if (labelStyle == FlatLabelStyle.ImageAboveText || labelStyle == FlatLabelStyle.TopCenter)
            {
                // The image is centred at the top, the text centred under it.
                int imageHeight = image != null ? image.Height + imageTextSpacing : 0;
                if (image != null)
                {
                    g.DrawImage(image, content.X + (content.Width - image.Width) / 2, content.Y, image.Width, image.Height);
                }
                Rectangle textRect = new Rectangle(content.X, content.Y + imageHeight, content.Width, content.Height - imageHeight);
                DrawLines(g, textRect, TextFormatFlags.HorizontalCenter);
            }
            else if (labelStyle == FlatLabelStyle.TopLeft || labelStyle == FlatLabelStyle.BottomLeft)
            {
                // Image and text in one row from the left, at the top or at the bottom.
                int imageWidth = image != null ? image.Width + imageTextSpacing : 0;
                Size textSize = TextRenderer.MeasureText(g, Text, Font, content.Size, TextFormatFlags.NoPadding);
                int rowHeight = Math.Max(image != null ? image.Height : 0, textSize.Height);
                int y = labelStyle == FlatLabelStyle.TopLeft ? content.Y : content.Bottom - rowHeight;
                if (image != null)
                {
                    g.DrawImage(image, content.X, y + (rowHeight - image.Height) / 2, image.Width, image.Height);
                }
                Rectangle textRect = new Rectangle(content.X + imageWidth, y, content.Width - imageWidth, rowHeight);
                DrawLines(g, textRect, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
            else
            {
                // Image and text are centred together as one row, the image on the left.
                Size textSize = TextRenderer.MeasureText(g, Text, Font, content.Size, TextFormatFlags.NoPadding);
                int imageWidth = image != null ? image.Width + imageTextSpacing : 0;
                int x = content.X + (content.Width - imageWidth - textSize.Width) / 2;
                if (image != null)
                {
                    g.DrawImage(image, x, content.Y + (content.Height - image.Height) / 2, image.Width, image.Height);
                }
                Rectangle textRect = new Rectangle(x + imageWidth, content.Y, content.Right - x - imageWidth, content.Height);
                TextRenderer.DrawText(g, Text, Font, textRect, CurrentForeColor(), TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
            }

            if (showBorder && borderWidth > 0)
            {
                using (GraphicsPath path = CreateOutline(bounds))
                using (Pen pen = new Pen(borderColor, borderWidth))
                {
                    g.DrawPath(pen, path);
                }
            }
            if (showFocusRect && Focused)
            {
                ControlPaint.DrawFocusRectangle(g, ClientRectangle);
            }
        }

        /// <summary>
        /// Draws the text line by line, LineSpacing pixels apart.
        /// </summary>
        private void DrawLines(Graphics g, Rectangle rect, TextFormatFlags align)
        {
            string[] lines = Text.Replace("\r\n", "\n").Split('\n');
            int lineHeight = TextRenderer.MeasureText(g, "0", Font).Height + lineSpacing;
            int y = rect.Y;
            if ((align & TextFormatFlags.VerticalCenter) != 0)
            {
                y += (rect.Height - lineHeight * lines.Length + lineSpacing) / 2;
            }
            foreach (string line in lines)
            {
                TextRenderer.DrawText(g, line, Font, new Rectangle(rect.X, y, rect.Width, lineHeight), CurrentForeColor(), (align & ~TextFormatFlags.VerticalCenter) | TextFormatFlags.NoPadding);
                y += lineHeight;
            }
        }
    }
}
