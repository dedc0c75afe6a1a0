/*
 * Keeps a crop rectangle over a bitmap, draws the bitmap according to that rectangle and lets the
 * user drag eight handles or the body to change it. The usual sequence is HitTest on mouse down to
 * choose a ResizeHandle, then SaveOriginalRect, then ResizeSelection with the total mouse offset
 * on each move, then Draw. Selection, OriginalRect, DisplayRect and HandlePoints form the shared
 * state. SetSelection rebuilds the handles, and with its flag set it also rescales DisplayRect so
 * it keeps its ratio to the selection.
 */
namespace ImageCropping
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    internal partial class CropSelection
    {
        public bool ShowHandles;
        public bool ShowOutline;
        public bool DrawWholeImage;
        /// <summary>
        /// Bitmap that Draw paints. Its full extent is always the source, stretched into whichever
        /// rectangle Draw picks.
        /// </summary>
        public System.Drawing.Bitmap SourceBitmap;
        /// <summary>
        /// Current crop rectangle. ResizeSelection rewrites it, and HitTest and the outline use it
        /// unscaled.
        /// </summary>
        public System.Drawing.Rectangle Selection;
        /// <summary>
        /// Baseline for a drag. ResizeSelection computes every edge from this rectangle, not from
        /// Selection. Draw treats Selection equal to it as "unchanged".
        /// </summary>
        public System.Drawing.Rectangle OriginalRect;
        /// <summary>
        /// Rectangle where Draw paints the whole bitmap when its flag c is false. SetSelection(…,
        /// true) keeps it proportional to Selection.
        /// </summary>
        public System.Drawing.Rectangle DisplayRect;
        /// <summary>
        /// Eight handle centres, clockwise from top-left: corner, top middle, top-right, right
        /// middle, bottom-right, bottom middle, bottom-left, left middle. HitTest reads them by
        /// index in that order.
        /// </summary>
        public List<System.Drawing.PointF> HandlePoints;

        public CropSelection(System.Drawing.Bitmap a, System.Drawing.Rectangle b, System.Drawing.Rectangle c)
        {
            this.Selection = new System.Drawing.Rectangle();
            this.OriginalRect = new System.Drawing.Rectangle();
            this.DisplayRect = new System.Drawing.Rectangle();
            this.HandlePoints = new List<System.Drawing.PointF>();
            this.SourceBitmap = a;
            this.Selection = this.OriginalRect = b;
            this.DisplayRect = c;
            // Passing false builds the handle list without rescaling DisplayRect, which keeps the
            // rectangle passed as c.
            this.SetSelection(b, false);
        }

        public void SetSelection(System.Drawing.Rectangle a, bool b = false)
        {
            if (b)
            {
                // The scale is taken from the old Selection before it is replaced, so it is the
                // old selection-to-display ratio. For example, Selection width 200 and DisplayRect
                // width 100 give a scale of 2. A new selection at X 40 with width 240 then yields
                // DisplayRect X 20 and width 120.
                float scale = ((float) this.Selection.Width) / ((float) this.DisplayRect.Width);
                this.Selection = a;
                // Convert.ToInt32 rounds to the nearest integer, with halves going to the even
                // value, rather than truncating.
                this.DisplayRect.X = (this.Selection.X == 0) ? 0 : Convert.ToInt32((float) (((float) this.Selection.X) / scale));
                this.DisplayRect.Y = (this.Selection.Y == 0) ? 0 : Convert.ToInt32((float) (((float) this.Selection.Y) / scale));
                this.DisplayRect.Width = Convert.ToInt32((float) (((float) this.Selection.Width) / scale));
                this.DisplayRect.Height = Convert.ToInt32((float) (((float) this.Selection.Height) / scale));
            }
            // Handles are rebuilt on every call, so they always match the current Selection.
            // Midpoints use integer division, so a width of 101 puts the middle handle 50 pixels
            // in.
            this.HandlePoints.Clear();
            this.HandlePoints.Add(new System.Drawing.PointF((float) this.Selection.Left, (float) this.Selection.Top));
            this.HandlePoints.Add(new System.Drawing.PointF((float) (this.Selection.Left + (this.Selection.Width / 2)), (float) this.Selection.Top));
            this.HandlePoints.Add(new System.Drawing.PointF((float) (this.Selection.Left + this.Selection.Width), (float) this.Selection.Top));
            this.HandlePoints.Add(new System.Drawing.PointF((float) (this.Selection.Left + this.Selection.Width), (float) (this.Selection.Top + (this.Selection.Height / 2))));
            this.HandlePoints.Add(new System.Drawing.PointF((float) (this.Selection.Left + this.Selection.Width), (float) (this.Selection.Top + this.Selection.Height)));
            this.HandlePoints.Add(new System.Drawing.PointF((float) (this.Selection.Left + (this.Selection.Width / 2)), (float) (this.Selection.Top + this.Selection.Height)));
            this.HandlePoints.Add(new System.Drawing.PointF((float) this.Selection.Left, (float) (this.Selection.Top + this.Selection.Height)));
            this.HandlePoints.Add(new System.Drawing.PointF((float) this.Selection.Left, (float) (this.Selection.Top + (this.Selection.Height / 2))));
        }

        public void SaveOriginalRect()
        {
            // Call this when a drag starts. Without it, ResizeSelection measures offsets from the
            // previous drag's baseline.
            this.OriginalRect = this.Selection;
        }

        /// <summary>
        /// b is the whole offset since SaveOriginalRect, not a per-move delta. Each case adds it to
        /// OriginalRect, so repeated calls during one drag do not accumulate. With OriginalRect
        /// (10,10,100,80) and TopLeft offset (5,-3), the result is (15,7,95,83), with the right and
        /// bottom edges fixed. Nothing clamps the result, so dragging past the opposite edge gives
        /// a negative width or height.
        /// </summary>
        public void ResizeSelection(ResizeHandle a, System.Drawing.Size b)
        {
            ResizeHandle handle = a;
            System.Drawing.Rectangle previous = this.Selection;
            switch (handle)
            {
                case ResizeHandle.Move:
                    this.Selection.X = this.OriginalRect.X + b.Width;
                    this.Selection.Y = this.OriginalRect.Y + b.Height;
                    break;
                
                case ResizeHandle.TopLeft:
                    this.Selection.X = this.OriginalRect.X + b.Width;
                    this.Selection.Y = this.OriginalRect.Y + b.Height;
                    this.Selection.Width = this.OriginalRect.Width - b.Width;
                    this.Selection.Height = this.OriginalRect.Height - b.Height;
                    break;
                
                case ResizeHandle.TopRight:
                    this.Selection.Y = this.OriginalRect.Y + b.Height;
                    this.Selection.Width = this.OriginalRect.Width + b.Width;
                    this.Selection.Height = this.OriginalRect.Height - b.Height;
                    break;
                
                case ResizeHandle.BottomRight:
                    this.Selection.Width = this.OriginalRect.Width + b.Width;
                    this.Selection.Height = this.OriginalRect.Height + b.Height;
                    break;
                
                case ResizeHandle.BottomLeft:
                    this.Selection.X = this.OriginalRect.X + b.Width;
                    this.Selection.Width = this.OriginalRect.Width - b.Width;
                    this.Selection.Height = this.OriginalRect.Height + b.Height;
                    break;
                
                case ResizeHandle.Top:
                    this.Selection.Y = this.OriginalRect.Y + b.Height;
                    this.Selection.Height = this.OriginalRect.Height - b.Height;
                    break;
                
                case ResizeHandle.Right:
                    this.Selection.Width = this.OriginalRect.Width + b.Width;
                    break;
                
                case ResizeHandle.Bottom:
                    this.Selection.Height = this.OriginalRect.Height + b.Height;
                    break;
                
                case ResizeHandle.Left:
                    this.Selection.X = this.OriginalRect.X + b.Width;
                    this.Selection.Width = this.OriginalRect.Width - b.Width;
                    break;
            }
            // For None no case matched and Selection is untouched, so nothing is rebuilt.
            if (a != ResizeHandle.None)
            {
                System.Drawing.Rectangle next = this.Selection;
                // Selection is put back first so SetSelection takes its scale from the pre-drag
                // width before it applies the new rectangle.
                this.Selection = previous;
                this.SetSelection(next, true);
            }
        }

        private System.Drawing.Rectangle ScaleRect(System.Drawing.Rectangle a, float b = 1f)
        {
            // When b is within 1e-5 of 1 the rectangle is returned as is. Otherwise each field is
            // multiplied and truncated toward zero.
            if (!Layout.GeometryHelper.FloatApproxEqual(b, 1f, 1E-05f))
            {
                return new System.Drawing.Rectangle((int) (((float) a.X) * b), (int) (((float) a.Y) * b), (int) (((float) a.Width) * b), (int) (((float) a.Height) * b));
            }
            return a;
        }

        public void Draw(System.Drawing.Graphics a, float b = 1f, bool c = true)
        {
            // c false ignores the selection and paints the full bitmap into DisplayRect with no
            // outline or handles.
            if (c)
            {
                // An unchanged selection just stretches the whole bitmap over the scaled
                // OriginalRect.
                if (this.Selection.Equals(this.OriginalRect))
                {
                    System.Drawing.Rectangle rect = this.ScaleRect(this.OriginalRect, b);
                    a.DrawImage(this.SourceBitmap, rect);
                }
                else
                {
                    System.Drawing.Rectangle rectangle = System.Drawing.Rectangle.Intersect(this.Selection, this.OriginalRect);
                    // A selection moved wholly outside OriginalRect paints no image, but the
                    // outline and handles below are still drawn.
                    if (!rectangle.IsEmpty)
                    {
                        if (this.DrawWholeImage)
                        {
                            a.DrawImage(this.SourceBitmap, this.ScaleRect(this.Selection, b));
                        }
                        else
                        {
                            // The whole source bitmap is stretched to the selection size and then
                            // clipped to the overlap offset inside the selection. A zero width or
                            // height is not drawn, since the Bitmap constructor would throw.
                            int imageWidth = (int) (this.Selection.Width * b);
                            int imageHeight = (int) (this.Selection.Height * b);
                            if (imageWidth > 0 && imageHeight > 0)
                            {
                                using (Bitmap image = new Bitmap(imageWidth, imageHeight))
                                {
                                    // The temporary bitmap's resolution is set to 120 dpi before
                                    // the Graphics is created from it.
                                    image.SetResolution(120f, 120f);
                                    using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(image))
                                    {
                                        graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                                        graphics.DrawImage(this.SourceBitmap, new System.Drawing.RectangleF(0f, 0f, ((float) this.Selection.Width) * b, ((float) this.Selection.Height) * b), new System.Drawing.RectangleF(0f, 0f, (float) this.SourceBitmap.Width, (float) this.SourceBitmap.Height), GraphicsUnit.Pixel);
                                        // This is the overlap expressed inside the selection. With
                                        // Selection (50,50,100,100) and OriginalRect
                                        // (0,0,120,120), the overlap is (50,50,70,70). The area
                                        // (0,0,70,70) of the stretched image is then drawn at
                                        // (50,50,70,70). In the next call destRect is passed as
                                        // the source rectangle.
                                        System.Drawing.Rectangle destRect = new System.Drawing.Rectangle(rectangle.X - this.Selection.X, rectangle.Y - this.Selection.Y, rectangle.Width, rectangle.Height);
                                        a.DrawImage(image, this.ScaleRect(rectangle, b), this.ScaleRect(destRect, b), GraphicsUnit.Pixel);
                                    }
                                }
                            }
                        }
                    }
                }
                if (this.ShowHandles || this.ShowOutline)
                {
                    // The outline uses Selection without the scale b, unlike the image above.
                    a.DrawRectangle(new Pen(Color.Red, 2f), this.Selection);
                    if (this.ShowHandles)
                    {
                        foreach (System.Drawing.PointF tf in this.HandlePoints)
                        {
                            // Each handle is a 4x4 square centred on its point.
                            System.Drawing.Rectangle rect2 = new System.Drawing.Rectangle((int) (tf.X - 2f), (int) (tf.Y - 2f), 4, 4);
                            a.DrawRectangle(new Pen(Color.Black, 1f), rect2);
                        }
                    }
                }
            }
            else
            {
                a.DrawImage(this.SourceBitmap, this.DisplayRect);
            }
        }

        private bool IsNearHandle(System.Drawing.PointF a, System.Drawing.PointF b)
        {
            // An 8x8 box centred on the handle, so a point within 4 pixels counts.
            // RectangleF.Contains excludes the right and bottom edges.
            System.Drawing.RectangleF rectangle = new System.Drawing.RectangleF(a.X - 4f, a.Y - 4f, 8f, 8f);
            return rectangle.Contains(b);
        }

        public ResizeHandle HitTest(System.Drawing.Point a)
        {
            ResizeHandle handle = ResizeHandle.None;
            // Handles are tested only while they are shown, in HandlePoints order. The first hit
            // wins, which matters when a small selection makes the boxes overlap.
            if (this.ShowHandles)
            {
                if (this.IsNearHandle(this.HandlePoints[0], (System.Drawing.PointF) a))
                {
                    return ResizeHandle.TopLeft;
                }
                if (this.IsNearHandle(this.HandlePoints[1], (System.Drawing.PointF) a))
                {
                    return ResizeHandle.Top;
                }
                if (this.IsNearHandle(this.HandlePoints[2], (System.Drawing.PointF) a))
                {
                    return ResizeHandle.TopRight;
                }
                if (this.IsNearHandle(this.HandlePoints[3], (System.Drawing.PointF) a))
                {
                    return ResizeHandle.Right;
                }
                if (this.IsNearHandle(this.HandlePoints[4], (System.Drawing.PointF) a))
                {
                    return ResizeHandle.BottomRight;
                }
                if (this.IsNearHandle(this.HandlePoints[5], (System.Drawing.PointF) a))
                {
                    return ResizeHandle.Bottom;
                }
                if (this.IsNearHandle(this.HandlePoints[6], (System.Drawing.PointF) a))
                {
                    return ResizeHandle.BottomLeft;
                }
                if (this.IsNearHandle(this.HandlePoints[7], (System.Drawing.PointF) a))
                {
                    return ResizeHandle.Left;
                }
            }
            // A point inside the selection but away from every handle starts a move.
            // Rectangle.Contains excludes the right and bottom edges, so a point there returns
            // None.
            if (this.Selection.Contains(a))
            {
                handle = ResizeHandle.Move;
            }
            return handle;
        }
    }
}
