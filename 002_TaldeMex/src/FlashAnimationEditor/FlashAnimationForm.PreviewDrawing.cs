/*
 * Paints the editor's tree rows and the preview overlay, and lets the user reshape a rectangle on
 * the preview by dragging its corner handles. Tree nodes carry style, slide or shape objects in
 * their Tag, and DrawTreeNode turns each into a colored badge plus name. The mouse handlers share
 * isDragging, isDraggingStartHandle, dragStart, dragCurrentPoint and dragBounds. Mouse down on a
 * handle seeds a drag, mouse move updates the points and repaints, and mouse up stores the result
 * in dragBounds and in the selected shape's WordSplitRect. OnPreviewPaint draws the rotated
 * highlightRect and either the live drag rectangle or the stored bounds.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using SyvoMex;
using System.Xml.Linq;
using TaldeMex.PocketUIDlgs.PocketFlash;
using Ionic.Zip;

namespace FlashAnimationEditor
{
    internal partial class FlashAnimationForm : App.Common.TitleBarForm
    {
        /// <summary>
        /// Does nothing while isLocked is set. Otherwise it saves the node's properties, shows the
        /// node's details with true, refreshes the preview and gives focus back to the tree. Unlike
        /// OnMoveDownClick, it runs for any selected node, not only shape nodes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnMoveUpClick(object sender, EventArgs e)
        {
            if (isLocked)
                return;

            TreeNode node = animationTree.SelectedNode;

            if (node != null && currentSource != null)
            {
                SaveNodeProperties();
                ShowNodeDetails(node, true);
                UpdateNodePreview(node);
                // Focus goes back to the tree because the button click took it.
                animationTree.Select();
            }
        }

        /// <summary>
        /// Same steps as OnMoveUpClick, but with false passed to ShowNodeDetails. It only runs when
        /// the selected node's Tag is a FlashAnimationShape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnMoveDownClick(object sender, EventArgs e)
        {
            if (isLocked)
                return;

            TreeNode node = animationTree.SelectedNode;

            if (node != null && currentSource != null && node.Tag is FlashAnimationShape)
            {
                SaveNodeProperties();
                ShowNodeDetails(node, false);
                UpdateNodePreview(node);
                animationTree.Select();
            }
        }

        /// <summary>
        /// Switches the captions of scalePicker and delayPicker between two string-table entries
        /// each, depending on whether dissolveCheckBox is checked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateLabelTexts(object sender, EventArgs e)
        {
            scalePicker.Text = dissolveCheckBox.Checked ? Resources3.StringTable.GetString2(192714) : Resources3.StringTable.GetString2(192698);
            delayPicker.Text = dissolveCheckBox.Checked ? Resources3.StringTable.GetString2(192750) : Resources3.StringTable.GetString2(192730);
        }

        /// <summary>
        /// Clears the node's text and then restores it. The two assignments make the tree update
        /// the node, which repaints its row through DrawTreeNode.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RefreshNodeText(TreeNode node)
        {
            string text = node.Text;
            node.Text = "";
            node.Text = text;
        }

        /// <summary>
        /// Owner-draw handler for animationTree rows. It paints a white background, the selection
        /// box and, for style, slide and shape nodes, a square badge followed by the node name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DrawTreeNode(object sender, DrawTreeNodeEventArgs e)
        {
            // Skips rows with no height or that lie wholly outside the tree vertically. For
            // example, Y = -20 with Height 18 gives -2 <= 0, so the row is skipped.
            if (e.Bounds.Height == 0 || e.Bounds.Y + e.Bounds.Height <= 0 || e.Bounds.Y > animationTree.Height)
                return;

            // The row runs from the node's indent to 5 px short of the client width. For example,
            // client width 200 and X = 19 give a width of 176. The selection box is 10 px narrower
            // and 1 px shorter, because DrawRectangle draws one pixel beyond the given size and
            // this keeps the outline inside the row.
            Rectangle rowRect = new Rectangle(e.Bounds.X, e.Bounds.Y, animationTree.ClientRectangle.Width - e.Bounds.X - 5, e.Bounds.Height);
            Rectangle selectionRect = new Rectangle(rowRect.X, rowRect.Y, rowRect.Width - 10, rowRect.Height - 1);
            // The white fill clears whatever was drawn before, so every row is repainted in full.
            e.Graphics.FillRectangle(Brushes.White, rowRect);

            if (e.Node.IsSelected)
            {
                e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(255, 243, 241)), selectionRect);
                e.Graphics.DrawRectangle(new Pen(Color.FromArgb(246, 177, 167)), selectionRect);
            }

            // Nodes with any other Tag get only the background and the selection box, with no
            // badge or text.
            if (e.Node.Tag is FlashAnimationStyle || e.Node.Tag is FlashAnimationSlide || e.Node.Tag is FlashAnimationShape)
            {
                bool isDeleted = false;
                string nodeName = "";
                // Default badge text. The style and slide branches replace it, and the shape
                // branch sets it in every case.
                string badgeText = Resources3.StringTable.GetString2(143230);
                Color badgeBackColor = Color.White;
                Color badgeForeColor = Color.Black;

                if (e.Node.Tag is FlashAnimationStyle)
                {
                    FlashAnimationStyle style = e.Node.Tag as FlashAnimationStyle;
                    nodeName = style.Name;
                    badgeText = Resources3.StringTable.GetString2(192766);

                    // Grey for styles marked Ignore or failing IsValid, green when the style has
                    // any text or picture content, and white otherwise.
                    if (style.Type == FlashAnimationStyleType.Ignore || !style.IsValid())
                    {
                        badgeBackColor = Color.FromArgb(200, 200, 200);
                    }
                    else if (style.TextQty + style.PictureQty > 0)
                    {
                        badgeBackColor = Color.FromArgb(200, 255, 200);
                    }
                    else
                    {
                        badgeBackColor = Color.FromArgb(255, 255, 255);
                    }
                    badgeForeColor = Color.FromArgb(0, 0, 0);
                }
                else if (e.Node.Tag is FlashAnimationSlide)
                {
                    FlashAnimationSlide slide = e.Node.Tag as FlashAnimationSlide;
                    nodeName = slide.Name;
                    badgeText = Resources3.StringTable.GetString2(190756);
                    // Slides marked Ignore get a grey badge; all other slides get a white one.
                    if (slide.SlideType == FlashAnimationSlideType.Ignore)
                    {
                        badgeBackColor = Color.FromArgb(200, 200, 200);
                    }
                    else
                    {
                        badgeBackColor = Color.FromArgb(255, 255, 255);
                    }
                    badgeForeColor = Color.FromArgb(0, 0, 0);
                }
                else if (e.Node.Tag is FlashAnimationShape)
                {
                    FlashAnimationShape shape = e.Node.Tag as FlashAnimationShape;
                    isDeleted = shape.IsDelete;
                    nodeName = shape.Name;

                    // The checks run in order and the first match wins. A shape that is both text
                    // and picture gets its own combined badge, not the text badge. The back-music
                    // and fallback cases share colors and differ only in text.
                    if (shape.IsTextShape && shape.IsPictureShape)
                    {
                        badgeText = Resources3.StringTable.GetString2(143236);
                        badgeBackColor = Color.FromArgb(255, 255, 255);
                        badgeForeColor = Color.FromArgb(0, 0, 0);
                    }
                    else if (shape.IsTextShape)
                    {
                        badgeText = Resources3.StringTable.GetString2(143242);
                        badgeBackColor = Color.FromArgb(184, 227, 225);
                        badgeForeColor = Color.FromArgb(25, 81, 117);
                    }
                    else if (shape.IsPictureShape)
                    {
                        badgeText = Resources3.StringTable.GetString2(143248);
                        badgeBackColor = Color.FromArgb(224, 238, 183);
                        badgeForeColor = Color.FromArgb(74, 93, 16);
                    }
                    else if (shape.IsBackMusic)
                    {
                        badgeText = Resources3.StringTable.GetString2(192772);
                        badgeBackColor = Color.FromArgb(255, 220, 199);
                        badgeForeColor = Color.FromArgb(165, 68, 9);
                    }
                    else
                    {
                        badgeText = Resources3.StringTable.GetString2(143230);
                        badgeBackColor = Color.FromArgb(255, 220, 199);
                        badgeForeColor = Color.FromArgb(165, 68, 9);
                    }
                }

                // The badge is a square with side row height minus 3, at the row's left edge. For
                // example, a row height of 18 gives a 15×15 square at (X+1, Y+1). The name starts
                // 2 px to its right. The text box is shifted 1 px down and made slightly larger so
                // the letter sits centered.
                Rectangle badgeRect = new Rectangle(rowRect.X + 1, rowRect.Y + 1, rowRect.Height - 3, rowRect.Height - 3);
                Rectangle nameRect = new Rectangle(badgeRect.Right + 2, rowRect.Y, rowRect.Width - badgeRect.Width, rowRect.Height);
                Rectangle badgeTextRect = new Rectangle(rowRect.X + 1, rowRect.Y + 2, rowRect.Height - 2, rowRect.Height - 2);
                StringFormat badgeFormat = new StringFormat();
                badgeFormat.LineAlignment = StringAlignment.Center;
                badgeFormat.Alignment = StringAlignment.Center;

                e.Graphics.FillRectangle(new SolidBrush(badgeBackColor), badgeRect);
                e.Graphics.DrawRectangle(new Pen(badgeForeColor), badgeRect);
                e.Graphics.DrawString(badgeText, new Font(animationTree.Font.FontFamily, 8.5f), new SolidBrush(badgeForeColor), badgeTextRect, badgeFormat);

                // NoWrap keeps long names on one line, and the name is centered vertically in the
                // row.
                StringFormat nameFormat = new StringFormat(StringFormatFlags.NoWrap);
                nameFormat.LineAlignment = StringAlignment.Center;
                e.Graphics.DrawString(nodeName, animationTree.Font, new SolidBrush(animationTree.ForeColor), nameRect, nameFormat);

                if (isDeleted)
                {
                    // The text is measured within nameRect so the strike-through ends where the
                    // drawn name ends. The red line runs at the row's vertical middle from the
                    // badge's left edge, so it crosses the badge as well.
                    var nameSize = e.Graphics.MeasureString(nodeName, animationTree.Font, nameRect.Size);
                    e.Graphics.DrawLine(Pens.Red, badgeRect.Left, nameRect.Top + nameRect.Height / 2, nameRect.Left + nameSize.Width, nameRect.Top + nameRect.Height / 2);
                }
            }
        }

        /// <summary>
        /// Draws the preview overlay. A red outline shows highlightRect, turned by rotationAngle,
        /// and a green outline shows the drag rectangle or the stored dragBounds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnPreviewPaint(object sender, PaintEventArgs e)
        {
            if (highlightRect != Rectangle.Empty)
            {
                Pen highlightPen = new Pen(Color.Red, 1);
                // The rotation is about the rectangle's center: translate to the center, rotate,
                // then translate back. For example, (100, 50, 40, 20) rotates about (120, 60).
                // ResetTransform then keeps the green rectangle below unrotated.
                Point center = new Point((int)highlightRect.Width / 2 + (int)highlightRect.X, (int)highlightRect.Height / 2 + (int)highlightRect.Y);
                e.Graphics.TranslateTransform(center.X, center.Y);
                e.Graphics.RotateTransform(rotationAngle);
                e.Graphics.TranslateTransform(-center.X, -center.Y);
                e.Graphics.DrawRectangle(highlightPen, highlightRect.X, highlightRect.Y, highlightRect.Width, highlightRect.Height);
                e.Graphics.ResetTransform();
            }

            if (dragBounds != Rectangle.Empty)
            {
                Pen boundsPen = new Pen(Color.Green, 1);

                // During a drag, the live rectangle is built from the two points whatever the drag
                // direction. The method then returns, so the old dragBounds is not drawn at the
                // same time.
                if (isDragging)
                {
                    float dragLeft = Math.Min(dragStart.X, dragCurrentPoint.X);
                    float dragRight = Math.Max(dragStart.X, dragCurrentPoint.X);
                    float dragTop = Math.Min(dragStart.Y, dragCurrentPoint.Y);
                    float dragBottom = Math.Max(dragStart.Y, dragCurrentPoint.Y);

                    // Right and bottom are clamped to one pixel inside the client area, so the far
                    // edges of the outline stay visible.
                    if (dragRight >= previewBox.ClientRectangle.Width)
                        dragRight = previewBox.ClientRectangle.Width - 1;
                    if (dragBottom >= previewBox.ClientRectangle.Height)
                        dragBottom = previewBox.ClientRectangle.Height - 1;

                    e.Graphics.DrawRectangle(boundsPen, dragLeft, dragTop, dragRight - dragLeft, dragBottom - dragTop);
                    return;
                }

                // When no drag is active, the stored dragBounds is drawn with the same edge
                // clamping.
                float left = dragBounds.X;
                float right = dragBounds.X + dragBounds.Width;
                float top = dragBounds.Y;
                float bottom = dragBounds.Y + dragBounds.Height;

                if (right >= previewBox.ClientRectangle.Width)
                    right = previewBox.ClientRectangle.Width - 1;
                if (bottom >= previewBox.ClientRectangle.Height)
                    bottom = previewBox.ClientRectangle.Height - 1;

                e.Graphics.DrawRectangle(boundsPen, left, top, right - left, bottom - top);
            }
        }

        /// <summary>
        /// Ends a drag. It normalizes and clamps the two points into dragBounds in preview pixels,
        /// then turns them into slide units and stores them as the selected shape's word-split
        /// rectangle.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnPreviewMouseUp(object sender, MouseEventArgs e)
        {
            if (isDragging)
            {
                isDragging = false;
                previewBox.Cursor = Cursors.Default;

                float left = Math.Min(dragStart.X, dragCurrentPoint.X);
                float right = Math.Max(dragStart.X, dragCurrentPoint.X);
                float top = Math.Min(dragStart.Y, dragCurrentPoint.Y);
                float bottom = Math.Max(dragStart.Y, dragCurrentPoint.Y);
                // Here the edges are clamped to 0 and to the full preview size, not to size minus
                // 1 as in painting.
                left = left < 0 ? 0 : left;
                right = right > previewBox.Width ? previewBox.Width : right;
                top = top < 0 ? 0 : top;
                bottom = bottom > previewBox.Height ? previewBox.Height : bottom;

                dragBounds = new RectangleF(left, top, right - left, bottom - top);
                TreeNode node = animationTree.SelectedNode;

                if (node != null && node.Tag is FlashAnimationShape)
                {
                    FlashAnimationShape shape = node.Tag as FlashAnimationShape;
                    SizeF slideSize = currentSource.SlideSize;
                    // The scale factors are slide size divided by the size of the fitted slide
                    // rectangle. For example, a slide 1920 wide fitted into 480 px gives scaleX =
                    // 4, so a preview left edge of 50 becomes 200. The int casts truncate
                    // fractions.
                    RectangleF fitRect = ShapeArrangement.ShapeArranger.GetInstance().ComputeFitRectangle(previewBox.Size, slideSize, false);
                    float scaleX, scaleY;

                    scaleX = currentSource.SlideSize.Width / fitRect.Width;
                    scaleY = currentSource.SlideSize.Height / fitRect.Height;
                    shape.TextObj.WordSplitRect = new Rectangle((int)(dragBounds.Left * scaleX), (int)(dragBounds.Top * scaleY), (int)(dragBounds.Width * scaleX), (int)(dragBounds.Height * scaleY));
                }

                // Resetting the points and invalidating makes the next paint draw the stored
                // dragBounds instead of the live rectangle.
                dragStart = Point.Empty;
                dragCurrentPoint = Point.Empty;
                previewBox.Invalidate();
            }
        }

        /// <summary>
        /// While dragging, it updates the drag points from the mouse and repaints. Otherwise it
        /// only changes the cursor when the mouse is over a corner handle of dragBounds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnPreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (isDragging)
            {
                Point location;
                float endX, endY;
                location = new Point(e.Location.X, e.Location.Y);

                // The mouse position is clamped to the preview box, so a drag that leaves the
                // control stops at its edges.
                if (location.X < 0)
                {
                    location.X = 0;
                }
                if (location.Y < 0)
                {
                    location.Y = 0;
                }
                if (location.X > previewBox.Width)
                {
                    location.X = previewBox.Width;
                }
                if (location.Y > previewBox.Height)
                {
                    location.Y = previewBox.Height;
                }

                // With the start handle, the whole rectangle moves. The far corner shifts by the
                // same amount the mouse moved from the old start. For example, start (10,10), end
                // (60,40) and a mouse at (15,12) give end (65,42). Only the far corner is then
                // capped at the box size.
                if (isDraggingStartHandle)
                {
                    endX = location.X - dragStart.X + dragCurrentPoint.X;
                    endY = location.Y - dragStart.Y + dragCurrentPoint.Y;
                    endX = endX > previewBox.Width ? previewBox.Width : endX;
                    endY = endY > previewBox.Height ? previewBox.Height : endY;
                    dragStart = new PointF(location.X, location.Y);
                    dragCurrentPoint = new PointF(endX, endY);
                }
                else
                {
                    // With the end handle, only the far corner follows the mouse, which resizes
                    // the rectangle.
                    dragCurrentPoint = new PointF(location.X, location.Y);
                }

                previewBox.Invalidate();
            }
            else if (dragBounds != Rectangle.Empty)
            {
                // Each handle is a 10×10 square centered on a corner: top-left for the start
                // handle, bottom-right for the end handle. If the two overlap, the start handle is
                // checked first and wins.
                Rectangle startHandle = new Rectangle((int)dragBounds.X, (int)dragBounds.Y, 10, 10);
                Rectangle endHandle = new Rectangle((int)(dragBounds.X + dragBounds.Width), (int)(dragBounds.Y + dragBounds.Height), 10, 10);

                startHandle.X -= 5;
                startHandle.Y -= 5;

                endHandle.X -= 5;
                endHandle.Y -= 5;

                previewBox.Cursor = startHandle.Contains(e.Location) ? Cursors.SizeAll : endHandle.Contains(e.Location) ? Cursors.SizeNWSE : Cursors.Default;
            }
        }

        /// <summary>
        /// Starts a drag only for a left click on one of dragBounds' handles while dragBounds is
        /// set. Clicks anywhere else do not start a new rectangle.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnPreviewMouseDown(object sender, MouseEventArgs e)
        {
            Rectangle startHandle = new Rectangle((int)dragBounds.X, (int)dragBounds.Y, 10, 10);
            Rectangle endHandle = new Rectangle((int)(dragBounds.X + dragBounds.Width), (int)(dragBounds.Y + dragBounds.Height), 10, 10);

            startHandle.X -= 5;
            startHandle.Y -= 5;

            endHandle.X -= 5;
            endHandle.Y -= 5;

            if (e.Button == System.Windows.Forms.MouseButtons.Left && dragBounds != Rectangle.Empty)
            {
                if (startHandle.Contains(e.Location) || endHandle.Contains(e.Location))
                {
                    // The drag points begin at the current corners, so the move and resize
                    // arithmetic works relative to the existing rectangle.
                    isDraggingStartHandle = startHandle.Contains(e.Location);
                    dragStart = new PointF(dragBounds.X, dragBounds.Y);
                    dragCurrentPoint = new PointF(dragBounds.X + dragBounds.Width, dragBounds.Y + dragBounds.Height);
                    isDragging = true;
                    previewBox.Cursor = isDraggingStartHandle ? Cursors.SizeAll : Cursors.SizeNWSE;
                }
            }
        }

        /// <summary>
        /// Drops an active drag without touching dragBounds or WordSplitRect. It does not
        /// invalidate, so the live outline stays until the next repaint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CancelPreviewDrag(object sender, EventArgs e)
        {
            isDragging = false;
            dragStart = Point.Empty;
            dragCurrentPoint = Point.Empty;
            previewBox.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Disposes the form's component container when disposing is true, then lets the base form
        /// release its own resources.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
