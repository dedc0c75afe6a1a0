using System;
using System.Drawing;
using System.Windows.Forms;

namespace TaldeMex.QuickControl.PocketSimpleControl
{
    /// <summary>
    /// 带标题格式的富文本框：每行中 TitleSep 之前（含 TitleSep）的文字用 TitleFont / TitleColor 显示，
    /// 可画一条 BorderColor 的边框。
    /// </summary>
    internal class PaRichTextBox : RichTextBox
    {
        private const int WM_PAINT = 0x000F;

        private Color borderColor = Color.Gray;
        private Color titleColor = Color.Black;
        private Font titleFont;
        private string titleSep = "";
        private bool isFormatting;

        /// <summary>
        /// 文本改变后是否滚动到末尾。
        /// </summary>
        public bool AutoScrollToEnd { get; set; }

        /// <summary>
        /// 边框颜色（BorderStyle 为 None 时画在控件边上）。
        /// </summary>
        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; Invalidate(); }
        }

        /// <summary>
        /// 标题文字颜色。
        /// </summary>
        public Color TitleColor
        {
            get { return titleColor; }
            set { titleColor = value; FormatTitles(); }
        }

        /// <summary>
        /// 标题文字字体，未设置时用控件字体。
        /// </summary>
        public Font TitleFont
        {
            get { return titleFont ?? Font; }
            set { titleFont = value; FormatTitles(); }
        }

        /// <summary>
        /// 标题与正文之间的分隔符，空时不分标题。
        /// </summary>
        public string TitleSep
        {
            get { return titleSep; }
            set { titleSep = value ?? ""; FormatTitles(); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            FormatTitles();
            if (AutoScrollToEnd && !isFormatting)
            {
                SelectionStart = TextLength;
                ScrollToCaret();
            }
        }

        /// <summary>
        /// 把每行分隔符之前的部分设为标题格式，其余部分用控件字体和前景色。
        /// </summary>
        private void FormatTitles()
        {
            if (isFormatting || TextLength == 0)
            {
                return;
            }
            isFormatting = true;
            try
            {
                int selStart = SelectionStart;
                int selLength = SelectionLength;
                SelectAll();
                SelectionFont = Font;
                SelectionColor = ForeColor;
                if (titleSep.Length > 0)
                {
                    string text = Text;
                    int lineStart = 0;
                    while (lineStart < text.Length)
                    {
                        int lineEnd = text.IndexOf('\n', lineStart);
                        if (lineEnd < 0)
                        {
                            lineEnd = text.Length;
                        }
                        int sep = text.IndexOf(titleSep, lineStart, lineEnd - lineStart, StringComparison.Ordinal);
                        if (sep >= 0)
                        {
                            Select(lineStart, sep - lineStart + titleSep.Length);
                            SelectionFont = TitleFont;
                            SelectionColor = titleColor;
                        }
                        lineStart = lineEnd + 1;
                    }
                }
                Select(selStart, selLength);
            }
            finally
            {
                isFormatting = false;
            }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT && BorderStyle == BorderStyle.None)
            {
                using (Graphics g = CreateGraphics())
                using (Pen pen = new Pen(borderColor))
                {
                    g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                }
            }
        }
    }
}
