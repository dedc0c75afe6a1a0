/*
 * Handles the editor's animation tree and its preview box. The apply and clear buttons save the
 * selected node's data, redisplay its details and refresh the preview. The tree is owner-drawn,
 * with a coloured badge and name for each style, slide or shape node. In the preview, a selection
 * rectangle can be moved or resized by its corner handles. MouseDown starts a drag, MouseMove
 * updates the corner points, Paint draws the live outline and MouseUp commits the result. That
 * result is also converted to slide coordinates and stored as the selected shape's WordSplitRect.
 * The handlers share isDragging, isMoveMode, dragStart, dragCurrent and SelectionRect.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Labels;
using TaldeMex.PocketUIDlgs.PocketFlash;
using ShapeArrangement;
using App.Common;

namespace AnimationEditor2
{
    internal partial class AnimationEditorForm : TitleBarForm
    {
        private void OnApplyClick(object sender, System.EventArgs e)
        {
            // Clicks are ignored while isBusy is set, so a click can't save or redraw the node
            // during other work.
            if (!this.isBusy)
            {
                TreeNode treeNode = this.animationTree.SelectedNode;
                if (treeNode != null && this.animationSource != null)
                {
                    // Pending edits are saved before the details are shown again, so the redisplay
                    // and preview reflect what was just entered. This button passes true to
                    // ShowNodeDetails, and the clear button passes false.
                    this.SaveSelectedNodeData();
                    this.ShowNodeDetails(treeNode, true);
                    this.RefreshPreview(treeNode);
                    // Focus goes back to the tree so keyboard navigation continues after the
                    // click.
                    this.animationTree.Select();
                }
            }
        }
        private void OnClearClick(object sender, System.EventArgs e)
        {
            if (!this.isBusy)
            {
                TreeNode treeNode = this.animationTree.SelectedNode;
                // Unlike apply, clearing only acts on shape nodes; style and slide nodes are left
                // untouched.
                if (treeNode != null && this.animationSource != null && treeNode.Tag is FlashAnimationShape)
                {
                    this.SaveSelectedNodeData();
                    this.ShowNodeDetails(treeNode, false);
                    this.RefreshPreview(treeNode);
                    this.animationTree.Select();
                }
            }
        }

        private void OnModeCheckedChanged(object sender, System.EventArgs e)
        {
            // Both captions switch between two texts on the check state; the "&" marks the
            // access-key letter of each caption.
            this.hintLabel.Text = (this.dividedEquallyCheck.Checked ? "隐藏占位图形&I" : "显示占位图形&S");
            this.titleLabel.Text = (this.dividedEquallyCheck.Checked ? "隐藏占位音频（&H）" : "显示占位音频（&S）");
        }

        private void RefreshNodeText(TreeNode node)
        {
            string text = node.Text;
            node.Text = "";
            node.Text = text;
        }

        private void OnDrawTreeNode(object sender, System.Windows.Forms.DrawTreeNodeEventArgs e)
        {
            // Nodes with zero height, or lying wholly above or below the visible tree area, are
            // skipped.
            if (e.Bounds.Height != 0 && e.Bounds.Y + e.Bounds.Height > 0 && e.Bounds.Y <= this.animationTree.Height)
            {
                // The row runs from the node's indent to 5 px short of the client's right edge.
                // The highlight box is 10 px narrower and 1 px shorter, so its outline, drawn one
                // pixel past width and height, stays inside the white row fill.
                Rectangle rectangle = new Rectangle(e.Bounds.X, e.Bounds.Y, this.animationTree.ClientRectangle.Width - e.Bounds.X - 5, e.Bounds.Height);
                Rectangle rectangle2 = new Rectangle(rectangle.X, rectangle.Y, rectangle.Width - 10, rectangle.Height - 1);
                e.Graphics.FillRectangle(Brushes.White, rectangle);
                if (e.Node.IsSelected)
                {
                    e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(255, 243, 241)), rectangle2);
                    e.Graphics.DrawRectangle(new Pen(Color.FromArgb(246, 177, 167)), rectangle2);
                }
                // Only style, slide and shape nodes get a badge and name; any other node is left
                // as a blank white row, or a highlighted one if selected.
                if (e.Node.Tag is FlashAnimationStyle || e.Node.Tag is FlashAnimationSlide || e.Node.Tag is FlashAnimationShape)
                {
                    bool isDeleted = false;
                    string nodeName = "";
                    string badge = "方";
                    Color color = Color.White;
                    Color color2 = Color.Black;
                    if (e.Node.Tag is FlashAnimationStyle)
                    {
                        FlashAnimationStyle flashAnimationStyle = e.Node.Tag as FlashAnimationStyle;
                        nodeName = flashAnimationStyle.Name;
                        badge = "格";
                        // A style is greyed when it is ignored or when SlidesWorking returns false.
                        // Otherwise it is green if it holds any text or picture, and white if it
                        // holds none.
                        if (flashAnimationStyle.Type == FlashAnimationStyleType.Ignore || !flashAnimationStyle.SlidesWorking())
                        {
                            color = Color.FromArgb(200, 200, 200);
                        }
                        else if (flashAnimationStyle.TextQty + flashAnimationStyle.PictureQty > 0)
                        {
                            color = Color.FromArgb(200, 255, 200);
                        }
                        else
                        {
                            color = Color.FromArgb(255, 255, 255);
                        }
                        color2 = Color.FromArgb(0, 0, 0);
                    }
                    else if (e.Node.Tag is FlashAnimationSlide)
                    {
                        FlashAnimationSlide flashAnimationSlide = e.Node.Tag as FlashAnimationSlide;
                        nodeName = flashAnimationSlide.Name;
                        badge = "页";
                        if (flashAnimationSlide.SlideType == FlashAnimationSlideType.Ignore)
                        {
                            color = Color.FromArgb(200, 200, 200);
                        }
                        else
                        {
                            color = Color.FromArgb(255, 255, 255);
                        }
                        color2 = Color.FromArgb(0, 0, 0);
                    }
                    else if (e.Node.Tag is FlashAnimationShape)
                    {
                        FlashAnimationShape flashAnimationShape = e.Node.Tag as FlashAnimationShape;
                        isDeleted = flashAnimationShape.IsDelete;
                        nodeName = flashAnimationShape.Name;
                        // Order matters: a shape that is both text and picture gets the neutral
                        // badge before the text-only or picture-only branches are tried.
                        // Background music is only checked when the shape is neither text nor
                        // picture.
                        if (flashAnimationShape.IsTextShape && flashAnimationShape.IsPictureShape)
                        {
                            badge = "方";
                            color = Color.FromArgb(255, 255, 255);
                            color2 = Color.FromArgb(0, 0, 0);
                        }
                        else if (flashAnimationShape.IsTextShape)
                        {
                            badge = "文";
                            color = Color.FromArgb(184, 227, 225);
                            color2 = Color.FromArgb(25, 81, 117);
                        }
                        else if (flashAnimationShape.IsPictureShape)
                        {
                            badge = "图";
                            color = Color.FromArgb(224, 238, 183);
                            color2 = Color.FromArgb(74, 93, 16);
                        }
                        else if (flashAnimationShape.IsBackMusic)
                        {
                            badge = "音";
                            color = Color.FromArgb(255, 220, 199);
                            color2 = Color.FromArgb(165, 68, 9);
                        }
                        else
                        {
                            badge = "方";
                            color = Color.FromArgb(255, 220, 199);
                            color2 = Color.FromArgb(165, 68, 9);
                        }
                    }
                    // The badge is a square of side Height-3 at the row's top-left. For a 20 px
                    // row it is 17×17 at (X+1, Y+1), and the name starts at its Right+2, that is
                    // X+20. The text layout square sits 1 px lower than the badge so the glyph
                    // looks centred.
                    Rectangle rectangle3 = new Rectangle(rectangle.X + 1, rectangle.Y + 1, rectangle.Height - 3, rectangle.Height - 3);
                    Rectangle rectangle4 = new Rectangle(rectangle3.Right + 2, rectangle.Y, rectangle.Width - rectangle3.Width, rectangle.Height);
                    Rectangle layoutRectangle = new Rectangle(rectangle.X + 1, rectangle.Y + 2, rectangle.Height - 2, rectangle.Height - 2);
                    StringFormat format = new StringFormat();
                    format.LineAlignment = StringAlignment.Center;
                    format.Alignment = StringAlignment.Center;
                    e.Graphics.FillRectangle(new SolidBrush(color), rectangle3);
                    e.Graphics.DrawRectangle(new Pen(color2), rectangle3);
                    e.Graphics.DrawString(badge, new Font(this.animationTree.Font.FontFamily, 8.5f), new SolidBrush(color2), layoutRectangle, format);
                    // NoWrap keeps long names on one line within the space right of the badge.
                    StringFormat format2 = new StringFormat(StringFormatFlags.NoWrap)
                    {
                        LineAlignment = StringAlignment.Center
                    };
                    e.Graphics.DrawString(nodeName, this.animationTree.Font, new SolidBrush(this.animationTree.ForeColor), rectangle4, format2);
                    if (isDeleted)
                    {
                        // The measured width limits the red strike-through to the drawn name. It
                        // runs from the badge's left edge to the name's end at mid-row height.
                        SizeF sizeF = e.Graphics.MeasureString(nodeName, this.animationTree.Font, rectangle4.Size);
                        e.Graphics.DrawLine(Pens.Red, rectangle3.Left, rectangle4.Top + (int)(rectangle4.Height / 2), rectangle4.Left + sizeF.Width, rectangle4.Top + (int)(rectangle4.Height / 2));
                    }
                }
            }
        }

        private void OnPreviewPaint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // The rotated bounds are drawn in red, turned by RotationAngle about their own centre.
            // The transform moves the origin to the centre, rotates, then moves back.
            // ResetTransform stops the rotation from reaching the selection outline drawn next.
            if (this.RotatedBounds != Rectangle.Empty)
            {
                Pen pen = new Pen(Color.Red, 1f);
                Point point = new Point((int)this.RotatedBounds.Width / 2 + (int)this.RotatedBounds.X, (int)this.RotatedBounds.Height / 2 + (int)this.RotatedBounds.Y);
                e.Graphics.TranslateTransform((float)point.X, (float)point.Y);
                e.Graphics.RotateTransform(this.RotationAngle);
                e.Graphics.TranslateTransform((float)(-(float)point.X), (float)(-(float)point.Y));
                e.Graphics.DrawRectangle(pen, this.RotatedBounds.X, this.RotatedBounds.Y, this.RotatedBounds.Width, this.RotatedBounds.Height);
                e.Graphics.ResetTransform();
            }
            // An empty SelectionRect means there is no selection, and then no green outline is
            // drawn.
            if (this.SelectionRect != Rectangle.Empty)
            {
                Pen pen2 = new Pen(Color.Green, 1f);
                // While dragging, the outline comes from the live drag points rather than the
                // committed SelectionRect. Min/Max give the top-left and bottom-right even if the
                // points cross over.
                if (this.isDragging)
                {
                    float left = Math.Min(this.dragStart.X, this.dragCurrent.X);
                    float right = Math.Max(this.dragStart.X, this.dragCurrent.X);
                    float top = Math.Min(this.dragStart.Y, this.dragCurrent.Y);
                    float bottom = Math.Max(this.dragStart.Y, this.dragCurrent.Y);
                    // Right and bottom are clamped to one less than the client size, so the edge
                    // line stays inside the box and is visible.
                    if (right >= this.previewBox.ClientRectangle.Width)
                    {
                        right = (float)(this.previewBox.ClientRectangle.Width - 1);
                    }
                    if (bottom >= this.previewBox.ClientRectangle.Height)
                    {
                        bottom = (float)(this.previewBox.ClientRectangle.Height - 1);
                    }
                    e.Graphics.DrawRectangle(pen2, left, top, right - left, bottom - top);
                }
                else
                {
                    float selectionLeft = this.SelectionRect.X;
                    float selectionRight = this.SelectionRect.X + this.SelectionRect.Width;
                    float selectionTop = this.SelectionRect.Y;
                    float selectionBottom = this.SelectionRect.Y + this.SelectionRect.Height;
                    if (selectionRight >= this.previewBox.ClientRectangle.Width)
                    {
                        selectionRight = (float)(this.previewBox.ClientRectangle.Width - 1);
                    }
                    if (selectionBottom >= this.previewBox.ClientRectangle.Height)
                    {
                        selectionBottom = (float)(this.previewBox.ClientRectangle.Height - 1);
                    }
                    e.Graphics.DrawRectangle(pen2, selectionLeft, selectionTop, selectionRight - selectionLeft, selectionBottom - selectionTop);
                }
            }
        }

        /// <summary>
        /// Releasing the mouse commits the drag. The normalised rectangle is clamped to the control
        /// size and stored as SelectionRect, then the drag points are cleared and the box
        /// repainted.
        /// </summary>
        private void OnPreviewMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this.isDragging)
            {
                this.isDragging = false;
                this.previewBox.Cursor = Cursors.Default;
                float left = Math.Min(this.dragStart.X, this.dragCurrent.X);
                float right = Math.Max(this.dragStart.X, this.dragCurrent.X);
                float top = Math.Min(this.dragStart.Y, this.dragCurrent.Y);
                float bottom = Math.Max(this.dragStart.Y, this.dragCurrent.Y);
                left = ((left < 0f) ? 0f : left);
                right = ((right > (float)this.previewBox.Width) ? ((float)this.previewBox.Width) : right);
                top = ((top < 0f) ? 0f : top);
                bottom = ((bottom > (float)this.previewBox.Height) ? ((float)this.previewBox.Height) : bottom);
                this.SelectionRect = new RectangleF(left, top, right - left, bottom - top);
                TreeNode selectedNode = this.animationTree.SelectedNode;
                if (selectedNode != null && selectedNode.Tag is FlashAnimationShape)
                {
                    FlashAnimationShape flashAnimationShape = selectedNode.Tag as FlashAnimationShape;
                    // The selection is converted from preview pixels to slide units by the ratio
                    // of slide size to the fitted preview rectangle. For example, with a 960-wide
                    // slide fitted into 480 px, scaleX is 2, so a selection starting at x=100
                    // becomes 200.
                    RectangleF rect = ShapeArranger.GetInstance().ComputeFitRectangle(this.previewBox.Size, this.animationSource.SlideSize, false);
                    float scaleX = this.animationSource.SlideSize.Width / rect.Width;
                    float scaleY = this.animationSource.SlideSize.Height / rect.Height;
                    flashAnimationShape.TextObj.WordSplitRect = new Rectangle((int)(((float)this.SelectionRect.Left) * scaleX), (int)(((float)this.SelectionRect.Top) * scaleY), (int)(((float)this.SelectionRect.Width) * scaleX), (int)(((float)this.SelectionRect.Height) * scaleY));
                }
                this.dragStart = Point.Empty;
                this.dragCurrent = Point.Empty;
                this.previewBox.Invalidate();
            }
        }

        private void OnPreviewMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this.isDragging)
            {
                // The cursor is clamped to the preview box, so a drag past the edge stops at the
                // border.
                Point point = new Point(e.Location.X, e.Location.Y);
                if (point.X < 0)
                {
                    point.X = 0;
                }
                if (point.Y < 0)
                {
                    point.Y = 0;
                }
                if (point.X > this.previewBox.Width)
                {
                    point.X = this.previewBox.Width;
                }
                if (point.Y > this.previewBox.Height)
                {
                    point.Y = this.previewBox.Height;
                }
                // In move mode dragStart is the top-left corner and dragCurrent the bottom-right,
                // as set in MouseDown. The cursor becomes the new top-left, and bottom-right is
                // shifted by the same delta, which keeps the size. From start (50,40) and current
                // (150,90), moving to (60,45) gives (160,95), clamped to the box size.
                if (this.isMoveMode)
                {
                    float newRight = (float)point.X - this.dragStart.X + this.dragCurrent.X;
                    float newBottom = (float)point.Y - this.dragStart.Y + this.dragCurrent.Y;
                    newRight = ((newRight > (float)this.previewBox.Width) ? ((float)this.previewBox.Width) : newRight);
                    newBottom = ((newBottom > (float)this.previewBox.Height) ? ((float)this.previewBox.Height) : newBottom);
                    this.dragStart = new PointF((float)point.X, (float)point.Y);
                    this.dragCurrent = new PointF(newRight, newBottom);
                }
                else
                {
                    // In resize mode only the bottom-right corner follows the cursor, while the
                    // top-left stays fixed.
                    this.dragCurrent = new PointF((float)point.X, (float)point.Y);
                }
                this.previewBox.Invalidate();
            }
            else if (this.SelectionRect != Rectangle.Empty)
            {
                // When not dragging, the cursor shows which handle is under the pointer. Each
                // handle is a 10×10 square centred on a corner of the selection. The move handle
                // is tested first, so it wins where the two overlap on a very small selection.
                Rectangle moveHandle = new Rectangle((int)this.SelectionRect.X, (int)this.SelectionRect.Y, 10, 10);
                Rectangle resizeHandle = new Rectangle((int)(this.SelectionRect.X + this.SelectionRect.Width), (int)(this.SelectionRect.Y + this.SelectionRect.Height), 10, 10);
                moveHandle.X -= 5;
                moveHandle.Y -= 5;
                resizeHandle.X -= 5;
                resizeHandle.Y -= 5;
                this.previewBox.Cursor = (moveHandle.Contains(e.Location) ? Cursors.SizeAll : (resizeHandle.Contains(e.Location) ? Cursors.SizeNWSE : Cursors.Default));
            }
        }

        private void OnPreviewMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Rectangle moveHandle = new Rectangle((int)this.SelectionRect.X, (int)this.SelectionRect.Y, 10, 10);
            Rectangle resizeHandle = new Rectangle((int)(this.SelectionRect.X + this.SelectionRect.Width), (int)(this.SelectionRect.Y + this.SelectionRect.Height), 10, 10);
            moveHandle.X -= 5;
            moveHandle.Y -= 5;
            resizeHandle.X -= 5;
            resizeHandle.Y -= 5;
            // A drag starts only with the left button, on an existing selection, and only when the
            // press lands inside one of the two corner handles. A press elsewhere in the box does
            // nothing.
            if (e.Button == MouseButtons.Left && this.SelectionRect != Rectangle.Empty && (moveHandle.Contains(e.Location) || resizeHandle.Contains(e.Location)))
            {
                this.isMoveMode = moveHandle.Contains(e.Location);
                // The drag points are seeded with the selection's top-left and bottom-right
                // corners, which MouseMove and Paint rely on.
                this.dragStart = new PointF(this.SelectionRect.X, this.SelectionRect.Y);
                this.dragCurrent = new PointF(this.SelectionRect.X + this.SelectionRect.Width, this.SelectionRect.Y + this.SelectionRect.Height);
                this.isDragging = true;
                this.previewBox.Cursor = (this.isMoveMode ? Cursors.SizeAll : Cursors.SizeNWSE);
            }
        }

        /// <summary>
        /// Leaving the box cancels a drag without committing it. SelectionRect keeps its last
        /// committed value, and a later MouseUp does nothing because isDragging is already false.
        /// </summary>
        private void OnPreviewMouseLeave(object sender, System.EventArgs e)
        {
            this.isDragging = false;
            this.dragStart = Point.Empty;
            this.dragCurrent = Point.Empty;
            this.previewBox.Cursor = Cursors.Default;
        }
    }
}
