/*
 * Paints the label itself: it turns on anti-aliasing and ClearType grid fitting, then draws Text
 * in ForeColor into the client rectangle. The string uses the default layout, so it starts at the
 * top-left and wraps within the rectangle, and properties such as TextAlign are not consulted.
 * base.OnPaint is not called, so the label's default text drawing does not happen.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace LabelControls
{
    /// <summary>
    /// 统一的label，就是标题类名这些组件(唯一的可以改变字体的Lable)
    /// </summary>
    internal class SmoothLabel : System.Windows.Forms.Label
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;//指定呈现为平滑处理 (消除锯齿)
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;//指定使用带有网格适合的 ClearType 显示字符(高效)。使用前提就是背景必须能够水平绘制求，否则没有作用
            string text = this.Text;//内容
            System.Drawing.Font font = this.Font;//字体
            SolidBrush brush = new SolidBrush(this.ForeColor);//笔刷(主要用于缓冲器指定颜色和图案)，使用Label.ForeColor属性
            SizeF textSize = g.MeasureString(this.Text, this.Font);//确定该字符串的大小
            System.Drawing.StringFormat sf = new System.Drawing.StringFormat();
            sf.Alignment = System.Drawing.StringAlignment.Center;//文本水平居中
            g.DrawString(text, font, brush, this.ClientRectangle);
        }
    }  
}
