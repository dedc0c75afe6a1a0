/*
 * Draws a string rotated by an angle on a GDI+ Graphics. The rectangle overload measures the text,
 * finds the bounding box of the rotated text and places that box's center inside the rectangle
 * according to the format's horizontal and vertical alignment. It then passes that center to the
 * point overload with centered alignment. The point overload rotates the Graphics transform about
 * the point, draws, and restores the transform. The Graphics property must be set before either
 * DrawString is called.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TaldeMex.PAHelperTool.other
{
    public class GraphicsText
    {
        private Graphics _graphics;

        public Graphics Graphics
        {
            get { return _graphics; }
            set { _graphics = value; }
        }

        public void DrawString(string s, Font font, Brush brush,
 RectangleF layoutRectangle, StringFormat format, float angle)
        {
            //先计算 得到文字绘制起始点坐标XY
            SizeF sizeText = _graphics.MeasureString(s, font); //先量出文字的宽高度  
            // The rotated bounding size is used instead of the measured size, so alignment puts
            // the rotated box, not the unrotated text, against the rectangle's edges.
            SizeF sizeText90 = CalculateRotatedTextSize(sizeText, angle);
            PointF pointTL = PointFunc(sizeText90, layoutRectangle, format);

            //预设定绘制时焦点使用StringAlignment.Center 所以偏移计算 放在绘制前 
            StringFormat format1 = new StringFormat(format); //如果format在外部有实例 为了不改变外部用户的实例 
            // Centering on both axes makes the point the middle of the text, matching the center
            // that PointFunc computed, so rotating about it keeps the box in place.
            format1.Alignment = StringAlignment.Center;   //使用新实例来设置
            format1.LineAlignment = StringAlignment.Center;

            DrawString(s, font, brush, pointTL, format1, angle);
        }

        public void DrawString(string s, Font font, Brush brush,
                PointF point, StringFormat format, float angle)
        {

            // Graphics.Transform returns a copy, so oldMatrix keeps the prior transform for the
            // restore below, and newMatrix changes nothing until it is assigned back.
            Matrix oldMatrix = _graphics.Transform;

            Matrix newMatrix = _graphics.Transform;
            newMatrix.RotateAt(angle, point);
            _graphics.Transform = newMatrix;
            _graphics.DrawString(s, font, brush, point, format);
            _graphics.Transform = oldMatrix;
        }

        //内部计算 输出字符旋转后宽高度
        private SizeF CalculateRotatedTextSize(SizeF sizeText, float angle)
        {
 Matrix matrix = new Matrix();
    matrix.Rotate(angle);
    
    // Corners of the text box centered on the origin, so the rotation turns the box about its own
    // center.
    PointF[] patrialCorners = new PointF[4];
    patrialCorners[0].X = -sizeText.Width / 2;
    patrialCorners[0].Y = -sizeText.Height / 2;
    patrialCorners[1].X = -sizeText.Width / 2;
    patrialCorners[1].Y = sizeText.Height / 2;
    patrialCorners[2].X = sizeText.Width / 2;
    patrialCorners[2].Y = sizeText.Height / 2;
    patrialCorners[3].X = sizeText.Width / 2;
    patrialCorners[3].Y = -sizeText.Height / 2;
   
    matrix.TransformPoints(patrialCorners);
   
    float xMin=float.MaxValue ;
    float xMax=float.MinValue ;
    float yMin=float.MaxValue ;
    float yMax=float.MinValue ;
    foreach(PointF p in patrialCorners)
    {
        if (p.X < xMin)
            xMin = p.X;

        if (p.X > xMax)
            xMax = p.X;

        if (p.Y < yMin)
            yMin = p.Y;

        if (p.Y > yMax)
            yMax = p.Y;
    }

    // Example: 100 by 20 text at 90 degrees gives corners with X within ±10 and Y within ±50, so
    // the result is 20 by 100.
    return new SizeF(xMax - xMin, yMax - yMin);   //即旋转后 文字外接矩形的宽高(因为绘制时使用文字中心 )
        }

        //内部计算 确定文字绘制中心点的坐标 
        private PointF PointFunc(SizeF sizeText, RectangleF layoutRectangle, StringFormat format)
        {
            PointF pointTL = new PointF();
            // Example with Near: left 0 and rotated width 20 gives X = 10, so the box's left edge
            // sits on the rectangle's left edge.
            switch (format.Alignment)
            {
                case StringAlignment.Near://靠左上对齐
                    pointTL.X = layoutRectangle.Left + sizeText.Width / 2;
                    break;
                case StringAlignment.Center://父容器中心
                    pointTL.X = (layoutRectangle.Left + layoutRectangle.Right) / 2;
                    break;
                case StringAlignment.Far:   //靠右下对齐
                    pointTL.X = layoutRectangle.Right - sizeText.Width / 2;
                    break;
            }

            switch (format.LineAlignment)
            {
                case StringAlignment.Near: //靠左上对齐
                    pointTL.Y = layoutRectangle.Top + sizeText.Height / 2;
                    break;
                case StringAlignment.Center://父容器中心
                    pointTL.Y = (layoutRectangle.Top + layoutRectangle.Bottom) / 2;
                    break;
                case StringAlignment.Far:   //靠右下对齐
                    pointTL.Y = layoutRectangle.Bottom - sizeText.Height / 2;
                    break;
            }

            return pointTL;
        }
    }
}
