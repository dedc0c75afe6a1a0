/*
 * Represents a grid cell that holds an icon, text, colour theme and link, paints itself as one of
 * several button styles, raises mouse events, and sorts against other items by text or index.
 * DrawItem picks a painter from the layout mode. Each painter starts from Bounds and enlarges both
 * the background and content areas when IsEnabled is set. It then fills the background from Theme,
 * splits the content area between image and text, and passes the image part to DrawImageFitted.
 * GetShapeChain uses the host panel's selection and falls back to this item alone. CompareTo
 * follows only this item's SortMode and SortDirection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using ThumbnailGallery;
using Enums3;
using Enums2;
using App.Rendering;
using App.Themes;
using Enums;
using System.Windows.Forms;

namespace DiagramShapes
{
    class ShapeItem : GridCell, IComparable<ShapeItem>
    {
        /// <summary>
        /// GetParentContainer casts this control to ThumbnailPanel, so it must be a ThumbnailPanel
        /// or null.
        /// </summary>
        public Control HostControl;
        public object Tag2, UserData;
        public string Link;
        public AnchorMode SortMode;
        public ScrollMode SortDirection;
        public ColorTheme2 Theme;
        /// <summary>
        /// TextBounds is overwritten by DrawButtonState with the rectangle of the drop-down arrow
        /// when the item is active.
        /// </summary>
        public Rectangle TextBounds, ContentBounds;
        public event EventHandler<MouseEventArgs> Click, DoubleClick, MouseUp;

        /// <summary>
        /// Selects how DrawFriendButton splits its width: 0 gives the text its measured width, 1
        /// uses SplitRatio, 2 uses FixedWidth. Any other value lets image and text share the whole
        /// area.
        /// </summary>
        public int LayoutMode;

        /// <summary>
        /// Text width in pixels for LayoutMode 2. It is used only while it is smaller than the
        /// content width.
        /// </summary>
        public int FixedWidth;

        /// <summary>
        /// Fraction of the content width given to the text in LayoutMode 1. The image gets the
        /// remainder.
        /// </summary>
        public float SplitRatio;

        /// <summary>
        /// When true, DrawImageFitted stretches the image to fill its rectangle and ignores the
        /// aspect ratio and both alignments.
        /// </summary>
        public bool StretchImage;
        
        /// <summary>
        /// Used only by DrawImageFitted, and only when the scaled image leaves spare width. Near
        /// pins the image to the left edge, Far to the right edge.
        /// </summary>
        public StringAlignment HorizontalAlignment;

        /// <summary>
        /// Vertical counterpart of HorizontalAlignment. It applies only when the scaled image
        /// leaves spare height.
        /// </summary>
        public StringAlignment VerticalAlignment;

        /// <summary>
        /// 按钮的图片
        /// </summary>
        public Image Icon;

        /// <summary>
        /// 按钮上的文字
        /// </summary>
        public string Text;

        public string Name;

        public int Index;

        public bool Visible;

        /// <summary>
        /// Defaults give LayoutMode 0, a 30-pixel fixed text width, an even split, centred image
        /// alignment, empty text and name, and a visible item.
        /// </summary>
        public ShapeItem()
        {
            TextBounds = new Rectangle(0,0,0,0);
            ContentBounds = new Rectangle(0, 0, 0, 0);

            LayoutMode = 0;
            FixedWidth = 30;
            SplitRatio = 0.5f;

            HorizontalAlignment = StringAlignment.Center;
            VerticalAlignment = StringAlignment.Center;
            Text = "";
            Name = "";
            Visible = true;
        }

        /// <summary>
        /// Replaces the content fields in one call. The optional link and user data fall back to
        /// null when omitted.
        /// </summary>
        public void SetContent(String name, string text, ColorTheme2 theme, Image icon, string link = null, object userData = null)
        {
            Link = link;
            Icon = icon;
            Text = text;
            UserData = userData;
            Theme = theme;
            Name = name;
        }

        /// <summary>
        /// The finalizer disposes Icon, so an image handed to this item is owned by it from then on
        /// and should not be shared with other live items.
        /// </summary>
        ~ShapeItem()
        {
            if (Icon != null)
            {
                Icon.Dispose();
            }
        }

        public Control GetHostControl()
        {
            return HostControl;
        }

        /// <summary>
        /// Returns null when there is no host. Otherwise it uses a direct cast, which throws
        /// InvalidCastException if the host is not a ThumbnailPanel.
        /// </summary>
        public ThumbnailPanel GetParentContainer()
        {
            if (HostControl == null)
                return null;
            return (ThumbnailPanel)HostControl;
        }

        /// <summary>
        /// Location, Height and Width are read-only views of the Bounds rectangle inherited from
        /// GridCell.
        /// </summary>
        public Point Location
        {
            get
            {
                return Bounds.Location;
            }
        }

        /// <summary>
        /// Height属性
        /// </summary>
        public int Height
        {
            get
            {
                return Bounds.Height;
            }
        }

        /// <summary>
        /// Width属性
        /// </summary>
        public int Width
        {
            get
            {
                return Bounds.Width;
            }
        }

        /// <summary>
        /// The list starts as just this item. If a host panel exists, the list is replaced by the
        /// panel's selected items. If that selection is empty, this item is added, so callers
        /// always get at least one cell.
        /// </summary>
        public List<GridCell> GetShapeChain()
        {
            ThumbnailPanel panel = GetParentContainer();
            List<GridCell> items = new List<GridCell>() { this};
            if (panel != null)
                items = panel.GetSelectedItems();
            if (items.Count <= 0)
            {
                items.Add(this);
            }
            return items;
        }
        
        /// <summary>
        /// The three On methods raise their event only when a handler is attached, passing this
        /// item as the sender.
        /// </summary>
        public void OnDoubleClick(MouseEventArgs e)
        {
            if (DoubleClick != null)
                DoubleClick(this, e);
        }

        public void OnClick(MouseEventArgs e)
        {
            if (Click != null)
                Click(this, e);
        }

        public void OnMouseUp(MouseEventArgs e)
        {
            if (MouseUp != null)
            {
                MouseUp(this, e);
            }
        }

        /// <summary>
        /// 开始对形状执行拖动操作
        /// </summary>
        public virtual void StartDrageShape()
        {

        }

        /// <summary>
        /// 执行形状功能
        /// </summary>
        public virtual void DoShape()
        {
        }

        /// <summary>
        /// Base implementation does nothing. Subclasses override it to react to a double click.
        /// </summary>
        public virtual void DoDbClick()
        {
        }

        /// <summary>
        /// Scales by the smaller of the two ratios so the whole image fits, then centres it.
        /// Example: b is 100x50 and the image is 200x200, so the ratios are 0.5 and 0.25. The image
        /// is scaled by 0.25 to 50x50 and placed at X = b.X + 25.
        /// </summary>
        private void DrawImageFitted(Graphics g, Rectangle b, Image image)
        {
            if (StretchImage)
            {
                g.DrawImage(image, b, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
                return;
            }
            float widthRatio = b.Width * 1f / image.Width;
            float heightRatio = b.Height * 1f / image.Height;
            Rectangle target = new Rectangle();
            if (widthRatio < heightRatio)
            {
                target.Width = Convert.ToInt32(image.Width * widthRatio);
                target.Height = Convert.ToInt32(image.Height * widthRatio);
            }
            else
            {
                target.Width = Convert.ToInt32(image.Width * heightRatio);
                target.Height = Convert.ToInt32(image.Height * heightRatio);
            }
            target.X = Convert.ToInt32(b.X + (b.Width - target.Width) / 2f);
            target.Y = Convert.ToInt32(b.Y + (b.Height - target.Height) / 2f);
            // Alignment applies only on the axis with slack; the other axis must be within one
            // pixel of full size. For Far, doubling the centring offset moves the image flush to
            // the far edge. In the example above, X becomes b.X + 50, so the 50-pixel image ends
            // at the right of the 100-pixel box.
            if (Math.Abs(target.Width - b.Width) <= 1 && (target.Height != b.Height) && VerticalAlignment != StringAlignment.Center)
            {
                if (VerticalAlignment == StringAlignment.Near)
                    target.Y = b.Y;
                else
                    target.Y = b.Y + 2 * (target.Y - b.Y);
            }
            else if (target.Width != b.Width && Math.Abs(target.Height - b.Height) <= 1 && HorizontalAlignment != StringAlignment.Center)
            {
                if (HorizontalAlignment == StringAlignment.Near)
                    target.X = b.X;
                else
                    target.X = b.X + 2 * (target.X - b.X);
            }
            g.DrawImage(image, target, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// 绘制圆角矩形
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rect"></param>
        /// <param name="color"></param>
        /// <param name="radius">圆角大小</param>
        private void FillRoundRectangle(Graphics g, Rectangle rect, Color color, int radius)
        {
            // Shrinks by one pixel so the path's right and bottom edges, which sit on rect.Right
            // and rect.Bottom, stay inside the original rectangle.
            rect = new Rectangle(rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
            Brush bush = new SolidBrush(color);
            g.FillPath(bush, CreateRoundRectanglePath(rect, radius));
        }

        /// <summary>
        /// 创建 圆角矩形
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="radius">圆角大小</param>
        /// <returns></returns>
        private GraphicsPath CreateRoundRectanglePath(Rectangle rect, int radius)
        {
            // d is the side of each corner arc's bounding square. With radius 6, every corner is a
            // quarter circle drawn in a 12x12 square.
            int d = 2 * radius;
            GraphicsPath path = new GraphicsPath();
            // Builds the outline clockwise from the top edge, alternating a straight edge with a
            // 90-degree corner arc. GDI+ angles run clockwise from the positive x axis, so 270 is
            // the top-right corner's start.
            path.AddLine(new Point(rect.X + radius, rect.Y), new Point(rect.Right - radius, rect.Y));
            path.AddArc(new Rectangle(rect.Right - d, rect.Y, d, d), 270, 90);
            path.AddLine(new Point(rect.Right, rect.Y + radius), new Point(rect.Right, rect.Bottom - radius));
            path.AddArc(new Rectangle(rect.Right - d, rect.Bottom - d, d, d), 0, 90);
            path.AddLine(new Point(rect.Right - radius, rect.Bottom), new Point(rect.X + radius, rect.Bottom));
            path.AddArc(new Rectangle(rect.X, rect.Bottom - d, d, d), 90, 90);
            path.AddLine(new Point(rect.X, rect.Bottom - radius), new Point(rect.X, rect.Y + radius));
            path.AddArc(new Rectangle(rect.X, rect.Y, d, d), 180, 90);
            return path;
        }

        /// <summary>
        /// ButtonState and PopGroupButton share one painter. Any mode not listed draws nothing.
        /// </summary>
        public override void DrawItem(Graphics g, Enums2.LayoutMode mode)
        {
            switch(mode)
            {
                case Enums2.LayoutMode.ActionButton:
                    DrawActionButton(g);
                    break;
                case Enums2.LayoutMode.GroupButton:
                    DrawGroupButton(g);
                    break;
                case Enums2.LayoutMode.ButtonState:
                case Enums2.LayoutMode.PopGroupButton:
                    DrawButtonState(g);
                    break;
                case Enums2.LayoutMode.Friend:
                    DrawFriendButton(g);
                    break;
            }
        }

        /// <summary>
        /// Inflating by 4 after the inner -2 shrink leaves the content 2 pixels larger than Bounds
        /// on each side, and the background 4 pixels larger. Example: Bounds 40x40 gives a 36x36
        /// inner area, 44x44 content and a 48x48 background. IsEnabled takes colour priority over
        /// IsActive.
        /// </summary>
        private void DrawActionButton(Graphics g)
        {
            Rectangle backRect = Bounds;
            Rectangle innerRect = Bounds;
            innerRect.Inflate(-2, -2);
            Rectangle contentRect = innerRect;
            if (IsEnabled)
            {
                contentRect.Inflate(4, 4);
                backRect.Inflate(4, 4);
            }
            if (Theme.DrawOutline)
            {
                FillRoundRectangle(g, backRect, IsEnabled ? Theme.HoverColor : (IsActive ? Theme.SelectedColor : Theme.ClearColor), 6);
            }
            else
            {
                g.FillRectangle(new SolidBrush(IsEnabled ? Theme.HoverColor : (IsActive ? Theme.SelectedColor : Theme.ClearColor)), backRect);
            }
            DrawImageFitted(g, contentRect, Icon);
        }

        private void DrawFriendButton(Graphics g)
        {
            // Text is measured with the same font used to draw it below: HeaderFont while
            // IsEnabled, otherwise TextFont.
            Size textSize = TextRenderer.MeasureText(Text, IsEnabled ? Theme.HeaderFont : Theme.TextFont);
            StringFormat format = new StringFormat();
            format.Trimming = StringTrimming.EllipsisWord;
            format.LineAlignment = StringAlignment.Center;
            format.Alignment = StringAlignment.Near;

            Rectangle backRect = Bounds;
            Rectangle innerRect = Bounds;
            innerRect.Inflate(-2, -2);
            Rectangle contentRect = innerRect;
            if (IsEnabled)
            {
                contentRect.Inflate(4, 4);
                backRect.Inflate(4, 4);
            }
            Rectangle textRec = contentRect;
            Rectangle imageRec = contentRect;
            // In mode 0 the text sits at the right at its measured width, and the image takes the
            // rest. If the text is at least as wide as the content, image and text overlap across
            // the full area.
            if (LayoutMode == 0 && textSize.Width < contentRect.Width)
            {
                imageRec = new Rectangle(contentRect.X, contentRect.Y, contentRect.Width - textSize.Width, contentRect.Height);
                textRec = new Rectangle(contentRect.X + imageRec.Width, contentRect.Y, textSize.Width, contentRect.Height);
            }
            else if (LayoutMode == 1)
            {
                // Example: content width 100 and SplitRatio 0.3 give a 70-pixel image and a
                // 30-pixel text area to its right.
                imageRec = new Rectangle(contentRect.X, contentRect.Y, Convert.ToInt32(contentRect.Width * (1 - SplitRatio)), contentRect.Height);
                textRec = new Rectangle(contentRect.X + imageRec.Width, contentRect.Y, Convert.ToInt32(contentRect.Width * SplitRatio), contentRect.Height);
            }
            else if (LayoutMode == 2)
            {
                if (FixedWidth < contentRect.Width)
                {
                    imageRec = new Rectangle(contentRect.X, contentRect.Y, contentRect.Width - FixedWidth, contentRect.Height);
                    textRec = new Rectangle(contentRect.X + imageRec.Width, contentRect.Y, FixedWidth, contentRect.Height);
                }
                else
                {
                    // When FixedWidth does not fit, this falls back to the measured text width, as
                    // mode 0 does, but without checking that it fits.
                    imageRec = new Rectangle(contentRect.X, contentRect.Y, contentRect.Width - textSize.Width, contentRect.Height);
                    textRec = new Rectangle(contentRect.X + imageRec.Width, contentRect.Y, textSize.Width, contentRect.Height);
                }
            }
            if (Theme.DrawOutline)
            {
                FillRoundRectangle(g, backRect, IsEnabled ? Theme.HoverColor : (IsActive ? Theme.SelectedColor : Theme.ClearColor), 6);
            }
            else
            {
                g.FillRectangle(new SolidBrush(IsEnabled ? Theme.HoverColor : (IsActive ? Theme.SelectedColor : Theme.ClearColor)), backRect);
            }
            DrawImageFitted(g, imageRec, Icon);

            // Text is left-aligned and vertically centred, and it is trimmed at a word boundary
            // with an ellipsis when it overflows textRec.
            g.DrawString(Text, IsEnabled ? Theme.HeaderFont : Theme.TextFont, new SolidBrush(IsEnabled ? Theme.BorderColor : Theme.TextColor), textRec, format);
        }

        private void DrawGroupButton(Graphics g)
        {
            // Lays the text out under the image: a bottom strip as tall as the measured text,
            // centred and trimmed by character.
            Size textSize = TextRenderer.MeasureText(Text, IsEnabled ? Theme.HeaderFont : Theme.TextFont);
            StringFormat format = new StringFormat();
            format.Trimming = StringTrimming.EllipsisCharacter;
            format.LineAlignment = StringAlignment.Far;
            format.Alignment = StringAlignment.Center;
            Rectangle backRect = Bounds;
            Rectangle innerRect = Bounds;
            innerRect.Inflate(-2, -2);
            Rectangle contentRect = innerRect;
            if (IsEnabled)
            {
                contentRect.Inflate(4, 4);
                backRect.Inflate(4, 4);
            }
            Rectangle textRec = contentRect;
            Rectangle imageRec = contentRect;
            // If the text is at least as tall as the content, the image and text both use the full
            // content area.
            if (textSize.Height < contentRect.Height)
            {
                imageRec = new Rectangle(contentRect.X, contentRect.Y, contentRect.Width, contentRect.Height - textSize.Height);
                textRec = new Rectangle(contentRect.X, contentRect.Y + imageRec.Height, contentRect.Width, textSize.Height);
            }
            if (Theme.DrawOutline)
            {
                FillRoundRectangle(g, backRect, IsEnabled ? Theme.HoverColor : (IsActive ? Theme.SelectedColor : Theme.ClearColor), 6);
            }
            else
            {
                g.FillRectangle(new SolidBrush(IsEnabled ? Theme.HoverColor : (IsActive ? Theme.SelectedColor : Theme.ClearColor)), backRect);
            }

            DrawImageFitted(g, imageRec, Icon);
            g.DrawString(Text, IsEnabled ? Theme.HeaderFont : Theme.TextFont, new SolidBrush(IsEnabled ? Theme.BorderColor : Theme.TextColor), textRec, format);
        }

        /// <summary>
        /// Unlike the other painters, IsActive takes colour priority over IsEnabled here, so an
        /// active item keeps its selected colour under hover.
        /// </summary>
        private void DrawButtonState(Graphics g)
        {
            Size textSize = TextRenderer.MeasureText(Text, IsEnabled ? Theme.HeaderFont : Theme.TextFont);
            StringFormat format = new StringFormat();
            format.Trimming = StringTrimming.EllipsisWord;
            format.LineAlignment = StringAlignment.Center;
            format.Alignment = StringAlignment.Near;

            Rectangle backRect = Bounds;
            Rectangle innerRect = Bounds;
            innerRect.Inflate(-2, -2);
            Rectangle contentRect = innerRect;
            if (IsEnabled)
            {
                contentRect.Inflate(4, 4);
                backRect.Inflate(4, 4);
            }
            if (Theme.DrawOutline)
            {
                FillRoundRectangle(g, backRect, IsActive ? Theme.SelectedColor : (IsEnabled ? Theme.HoverColor : Theme.ClearColor), 6);
            }
            else
            {
                g.FillRectangle(new SolidBrush((IsActive ? Theme.SelectedColor : (IsEnabled ? Theme.HoverColor : Theme.ClearColor))), backRect);
            }
            Rectangle textRec = contentRect;
            Rectangle imageRec = contentRect;

            // An active item reserves a square at the right for a drop-down arrow. Example:
            // content 100x30 gives a 30x30 image, 40 pixels of text and a 30x30 arrow starting at
            // X + 70. Content that is wider than tall but under twice its height drops the text.
            // Square or narrower content shows only the arrow.
            if (IsActive)
            {
                Rectangle expandRec = contentRect;
                if (contentRect.Width >= contentRect.Height*2)
                {
                    imageRec = new Rectangle(contentRect.X, contentRect.Y, contentRect.Height, contentRect.Height);
                    textRec = new Rectangle(imageRec.Right, contentRect.Y, contentRect.Width - 2 * contentRect.Height, contentRect.Height);
                    expandRec = new Rectangle(textRec.Right, contentRect.Y, contentRect.Height, contentRect.Height);
                }
                else if (contentRect.Width > contentRect.Height)
                {
                    imageRec = new Rectangle(contentRect.X, contentRect.Y, contentRect.Width - contentRect.Height, contentRect.Height);
                    textRec = new Rectangle(0, 0, 0, 0);
                    expandRec = new Rectangle(imageRec.Right, contentRect.Y, contentRect.Height, contentRect.Height);
                }
                else
                {
                    imageRec = new Rectangle(0, 0, 0, 0);
                    textRec = new Rectangle(0, 0, 0, 0);
                    expandRec = new Rectangle(contentRect.X, contentRect.Y, contentRect.Width, contentRect.Height);
                }
                // Records where the arrow was drawn, replacing the previous value on every paint
                // of an active item.
                TextBounds = expandRec;
                if (imageRec.Width > 0)
                {
                    DrawImageFitted(g, imageRec, Icon);
                }
                if (textRec.Width > 0)
                {
                    g.DrawString(Text, IsEnabled ? Theme.HeaderFont : Theme.TextFont, new SolidBrush(IsEnabled ? Theme.BorderColor : Theme.TextColor), textRec, format);
                }                

                // The triangle's base runs across the arrow area at 20% of its height, and its tip
                // is centred at 80%, so it points down. It is red while IsHighlighted and black
                // otherwise.
                Point[] points = new Point[3];
                points[0] = new Point(expandRec.X, Convert.ToInt32(expandRec.Y + expandRec.Height * 0.2f));
                points[1] = new Point(expandRec.X + expandRec.Width, Convert.ToInt32(expandRec.Y + expandRec.Height * 0.2f));
                points[2] = new Point(Convert.ToInt32(expandRec.X + expandRec.Width * 0.5f), Convert.ToInt32(expandRec.Y + expandRec.Height * 0.8f));
                g.FillPolygon(new SolidBrush(IsHighlighted ? Color.Red : Color.Black), points);
            }
            else
            {
                // An inactive item shows a square image at the left with the text beside it. When
                // the content is taller than wide, only the image is drawn.
                if (contentRect.Width >= contentRect.Height)
                {
                    imageRec = new Rectangle(contentRect.X, contentRect.Y, contentRect.Height, contentRect.Height);
                    textRec = new Rectangle(imageRec.Right, contentRect.Y, contentRect.Width - contentRect.Height, contentRect.Height);
                }
                else
                {
                    textRec = new Rectangle(0, 0, 0, 0);
                    imageRec = new Rectangle(contentRect.X, contentRect.Y, contentRect.Width, contentRect.Height);
                }
                DrawImageFitted(g, imageRec, Icon);
                if (textRec.Width > 0)
                {
                    g.DrawString(Text, IsEnabled ? Theme.HeaderFont : Theme.TextFont, new SolidBrush(IsEnabled ? Theme.BorderColor : Theme.TextColor), textRec, format);
                }
            }
        }
        


        /// <summary>
        /// 比较方法
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public int CompareTo(ShapeItem other)
        {
            // Holds the raw comparison so the descending branches can flip its sign.
            int robot;
            switch (other)
            {
                // Any item sorts after null.
                case null:
                   return 1;
            }

            // Only this item's SortMode and SortDirection are read, and the other item's settings
            // are ignored. Every mode other than Name sorts by Index, and every direction other
            // than Ascend sorts descending.
            if (SortMode == AnchorMode.Name)
            {
                if (SortDirection == ScrollMode.Ascend)
                {
                    // Uses string.CompareTo, which is culture-sensitive, not an ordinal
                    // comparison.
                    return Text.CompareTo(other.Text);
                }
                else
                {
                    // Descending order reverses the sign and normalises it to -1, 0 or 1. For
                    // example, "b" against "a" gives a positive raw value, which becomes -1, so
                    // "b" comes first.
                    robot = Text.CompareTo(other.Text);
                    if (robot > 0)
                    {
                        return -1;
                    }
                    else if (robot == 0)
                    {
                        return 0;
                    }
                    else
                        return 1;
                }
            }
            else
            {
                if (SortDirection == ScrollMode.Ascend)
                {
                    return Index.CompareTo(other.Index);
                }
                else
                {
                    // Same reversal for indexes. Example: Index 5 against 3 gives 1 when ascending
                    // and -1 when descending.
                    robot = Index.CompareTo(other.Index);
                    if (robot > 0)
                    {
                        return -1;
                    }
                    else if (robot == 0)
                    {
                        return 0;
                    }
                    else
                        return 1;
                }
            }
        }
    }
}
