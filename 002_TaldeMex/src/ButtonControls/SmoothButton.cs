/*
 * Replaces the button's painting with a flat fill of BackColor over the client area, then draws
 * Text in ForeColor on that fill. The text is centred both ways on a single line, with
 * anti-aliasing and ClearType grid fitting. base.OnPaint is not called, so no default border,
 * focus cue or pressed look is drawn.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace ButtonControls
{    
    /// <summary>
    /// 按钮功能组件
    /// </summary>
    internal class SmoothButton : System.Windows.Forms.Button
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;

            System.Drawing.SolidBrush brushInit = new SolidBrush(BackColor);
            // The fill comes before the text so the ClearType hint set below has an opaque
            // background to render onto.
            graphics.FillRectangle(brushInit, this.ClientRectangle);

            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;//指定呈现为平滑处理 (消除锯齿)
            graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;//指定使用带有网格适合的 ClearType 显示字符(高效)。使用前提就是背景必须能够水平绘制求，否则没有作用
            string text = this.Text;//内容
            System.Drawing.Font font = this.Font;//字体
            System.Drawing.SolidBrush brush = new SolidBrush(this.ForeColor);//笔刷(主要用于缓冲器指定颜色和图案)，使用ForeColor属性
            SizeF textSize = graphics.MeasureString(this.Text, this.Font);//确定该字符串的大小
            System.Drawing.StringFormat sf= new System.Drawing.StringFormat();
            sf.Alignment =System.Drawing.StringAlignment.Center;//文本水平对齐
            sf.LineAlignment = System.Drawing.StringAlignment.Center;//文本垂直对齐
            sf.Trimming = System.Drawing.StringTrimming.EllipsisWord;//格式化字符串以使其适合文本框右边的单词中断。
            //消除自动换行和修剪多余的文字
            sf.FormatFlags = System.Drawing.StringFormatFlags.NoWrap | System.Drawing.StringFormatFlags.NoClip; /*将文本限制为包含在矩形中的单行*/

            // Drawing into ClientRectangle with sf keeps long text on one line, trimmed with an
            // ellipsis at a word break.
            graphics.DrawString(text, font, brush, this.ClientRectangle, sf);
        }
    }    
}
