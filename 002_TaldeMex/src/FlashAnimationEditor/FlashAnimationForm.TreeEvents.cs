/*
 * Keeps a tree of animation styles, slides and shapes in step with the model in currentSource and
 * with the detail controls beside it. When the selection changes, SaveNodeProperties first writes
 * the control values into the model object of anchorNode; the new node's details are then shown
 * and UpdateNodePreview places its picture and highlight in previewBox. Mouse, keyboard and
 * context-menu handlers toggle ignore and delete flags, merge or split styles, and run batch text
 * and picture numbering. The tree node moves and the Slides or Styles list edits are done
 * together. The handlers share state through anchorNode, dragIndex (the last mouse-down click
 * count) and the dragBounds, highlightRect and rotationAngle fields used when the preview is
 * drawn.
 */
using App.Common;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using Microsoft.Office.Interop.PowerPoint;
using System.IO;
using TaldeMex.PocketUIDlgs.PocketFlash;
using SyvoMex;
using Microsoft.Office.Core;
using AnimationModels;
using ShapeArrangement;
using PowerPointTools2;
using PowerPointClipboard;
using Resources3;
using App.Animation.Shared;
using PresentationFlashExport;

namespace FlashAnimationEditor
{
    internal partial class FlashAnimationForm : TitleBarForm
    {
        /// <summary>
        /// Writes the detail controls back into the object tagged on anchorNode, which may not be
        /// the tree's selected node. OnTreeViewAfterSelect calls it before ShowNodeDetails, so
        /// edits reach the node that was being shown. Numbers that fail to parse are stored as 0.
        /// </summary>
        private void SaveNodeProperties()
        {
            // When no node is anchored, nothing is written and no style is touched.
            TreeNode seln = anchorNode;
            if (seln != null)
            {
                if (seln.Tag is FlashAnimationStyle)
                {
                    FlashAnimationStyle animSt = seln.Tag as FlashAnimationStyle;
                    animSt.Name = effectSelector.Text;
                    // The combo items are ValueItem objects whose ObjValue holds the enum value,
                    // so the cast needs a selected item.
                    animSt.Type = (FlashAnimationStyleType)((ValueItem)styleCombo.SelectedItem).ObjValue;
                }
                else if (seln.Tag is FlashAnimationSlide)
                {
                    FlashAnimationSlide animSl = seln.Tag as FlashAnimationSlide;
                    animSl.SlideType = (FlashAnimationSlideType)((ValueItem)slideTypeBox.SelectedItem).ObjValue;
                    // The transition flag is written straight to the PowerPoint slide, not kept
                    // only in the model.
                    animSl.Slide.SlideShowTransition.AdvanceOnTime = advanceOnTimeCheck.Checked ? MsoTriState.msoTrue : MsoTriState.msoFalse;
                    float time;
                    // AdvanceTime changes only when the box is checked and the text parses as a
                    // float; otherwise the slide keeps its previous time.
                    if (advanceOnTimeCheck.Checked && float.TryParse(advanceTimeBox.Text, out time))
                    {
                        animSl.Slide.SlideShowTransition.AdvanceTime = time;
                    }
                }
                else if (seln.Tag is FlashAnimationShape)
                {
                    FlashAnimationShape animSh = seln.Tag as FlashAnimationShape;
                    animSh.IsTextShape = reverseCheckBox.Checked;
                    animSh.IsPictureShape = pictureShapeCheck.Checked;
                    // Back music is kept only when the box is checked and ShapeArranger reports
                    // the shape as a sound shape; checking it on any other shape stores false.
                    animSh.IsBackMusic = backMusicCheck.Checked && ShapeArranger.GetInstance().IsSoundShape(animSh.Shape);

                    // The text and picture setting objects are created only when their flag first
                    // turns on, so values saved before are kept while the flag stays set.
                    if (animSh.IsTextShape && animSh.TextObj == null)
                    {
                        animSh.TextObj = new FlashAnimationText();
                    }

                    if (animSh.IsPictureShape && animSh.PictureObj == null)
                    {
                        animSh.PictureObj = new FlashAnimationPicture();
                    }

                    // TextObj always exists here, because it was created just above whenever
                    // IsTextShape is true.
                    if (animSh.IsTextShape)
                    {
                        int index, startIndex, numIndex;
                        int.TryParse(durationSelector.Text, out index);
                        int.TryParse(intervalSelector.Text, out startIndex);
                        int.TryParse(rateSelector.Text, out numIndex);

                        animSh.TextObj.Index = index;
                        animSh.TextObj.WordStart = startIndex;
                        animSh.TextObj.WordNum = numIndex;
                        animSh.TextObj.AutoSize = autoPlayCheckBox.Checked;
                        animSh.TextObj.FixedSize = fixedSizeCheck.Checked;
                        animSh.TextObj.WordReverse = repeatCheckBox.Checked;
                        animSh.TextObj.WordMoveMode = (FlashAnimationMoveMode)((ValueItem)moveModeCombo.SelectedItem).ObjValue;
                        animSh.TextObj.WordSplit = shuffleCheckBox.Checked;
                        animSh.TextObj.IsDividedEqually = dissolveCheckBox.Checked;
                    }
                    else
                    {
                        // Clearing the text flag drops TextObj, so its settings are lost and a
                        // later re-check starts from a fresh FlashAnimationText.
                        animSh.TextObj = null;
                    }

                    if (animSh.IsPictureShape)
                    {
                        int index, maxTimes;
                        int.TryParse(colorSelector.Text, out index);
                        int.TryParse(customSelector.Text, out maxTimes);

                        // For example, text "3" in colorSelector gives Index 3, while an empty or
                        // non-numeric customSelector gives RepeatMaxTimes 0.
                        animSh.PictureObj.Index = index;
                        animSh.PictureObj.IsRepeat = mirrorCheckBox.Checked;
                        animSh.PictureObj.RandomPic = randomPicCheck.Checked;
                        animSh.PictureObj.RepeatMaxTimes = maxTimes;
                        animSh.PictureObj.RepeatMove = (FlashAnimationMoveMode)((ValueItem)movePathCombo.SelectedItem).ObjValue;
                        animSh.PictureObj.Effect = (FlashAnimationPictureEffect)((ValueItem)effectCombo.SelectedItem).ObjValue;
                        animSh.PictureObj.GroupID = groupIdBox.Text;
                    }
                    else
                    {
                        // Like TextObj, PictureObj is dropped when its flag is cleared.
                        animSh.PictureObj = null;
                    }
                }

                // The search starts at the parent, so a style node that is itself anchored never
                // reaches the Randomize step below.
                TreeNode styleNode = seln.Parent;
                while (styleNode != null)
                {
                    if (styleNode.Tag is FlashAnimationStyle)
                    {
                        break;
                    }
                    styleNode = styleNode.Parent;
                }

                // Any change under a style calls Randomize on the nearest ancestor style and gives
                // that style node a new GUID as its text.
                if (styleNode != null && styleNode.Tag is FlashAnimationStyle)
                {
                    (styleNode.Tag as FlashAnimationStyle).Randomize();
                    styleNode.Text = Guid.NewGuid().ToString();
                }
            }
        }

        /// <summary>
        /// Chooses the slide thumbnail to show and, for a shape, maps its slide-space bounds into
        /// previewBox pixels for highlightRect and dragBounds; ends by invalidating previewBox so
        /// the new values are drawn.
        /// </summary>
        private void UpdateNodePreview(TreeNode seln)
        {
            if (seln != null && currentSource != null)
            {
                FlashAnimationSlide slideItm = null;
                bool hasThumb = false;
                if (seln.Tag is FlashAnimationStyle)
                {
                    // A style has no picture of its own, so its first child slide's thumbnail is
                    // shown, if the first child is a slide.
                    if (seln.Nodes.Count > 0 && seln.Nodes[0].Tag is FlashAnimationSlide)
                    {
                        slideItm = (FlashAnimationSlide)seln.Nodes[0].Tag;
                    }
                    // Styles and slides select no shape, so any old highlight and drag rectangle
                    // are cleared.
                    dragBounds = highlightRect = Rectangle.Empty;
                }
                else if (seln.Tag is FlashAnimationSlide)
                {
                    slideItm = seln.Tag as FlashAnimationSlide;
                    dragBounds = highlightRect = Rectangle.Empty;
                }
                else if (seln.Tag is FlashAnimationShape)
                {
                    // A shape's slide is looked for one and then two levels up, since shape nodes
                    // can sit directly under a slide or under one more node.
                    if (seln.Parent != null && seln.Parent.Tag is FlashAnimationSlide)
                    {
                        slideItm = (FlashAnimationSlide)seln.Parent.Tag;
                    }
                    else if (seln.Parent != null && seln.Parent.Parent != null && seln.Parent.Parent.Tag is FlashAnimationSlide)
                    {
                        slideItm = (FlashAnimationSlide)seln.Parent.Parent.Tag;
                    }

                    FlashAnimationShape animSh = seln.Tag as FlashAnimationShape;
                    SizeF size = currentSource.SlideSize;
                    // The fit rectangle is the part of previewBox that the slide occupies once
                    // scaled, with any letterbox offset in its X and Y.
                    RectangleF actualRect = ShapeArranger.GetInstance().ComputeFitRectangle(previewBox.Size, size, false);

                    // Slide units per preview pixel on each axis. Example: a 960x540 slide fitted
                    // into 480x270 at (10,20) gives ratios of 2; a shape at Left 100 with Width
                    // 200 maps to X 60 and Width 100.
                    float ratioX = currentSource.SlideSize.Width / actualRect.Width;
                    float ratioY = currentSource.SlideSize.Height / actualRect.Height;

                    RectangleF selBound = new RectangleF(animSh.Bound.Left / ratioX, animSh.Bound.Top / ratioY, animSh.Bound.Width / ratioX, animSh.Bound.Height / ratioY);
                    selBound.X += actualRect.X;
                    selBound.Y += actualRect.Y;

                    // Very small shapes are widened to at least one pixel so the highlight can
                    // still be seen and hit.
                    if (selBound.Width < 1)
                    {
                        selBound.Width = 1;
                    }

                    if (selBound.Height < 1)
                    {
                        selBound.Height = 1;
                    }

                    dragBounds = highlightRect = selBound;

                    // dragBounds is set only for a word-split text shape: its WordSplitRect scaled
                    // by the same ratios, or the shape's own bounds when that rect is empty. Every
                    // other shape gets an empty dragBounds.
                    dragBounds = animSh.IsTextShape && animSh.TextObj != null && animSh.TextObj.WordSplit ? (animSh.TextObj.WordSplitRect == Rectangle.Empty ? selBound : new RectangleF(animSh.TextObj.WordSplitRect.Left / ratioX, animSh.TextObj.WordSplitRect.Top / ratioY, animSh.TextObj.WordSplitRect.Width / ratioX, animSh.TextObj.WordSplitRect.Height / ratioY)) : Rectangle.Empty;

                    rotationAngle = animSh.Rotation;

                    SizeF thSize = PowerPointHelpers.GetSlideSize();

                    // Only picture shapes larger than the slide minus 5 units on both axes get
                    // their own image. Example: on a 960x540 slide, a 958x540 picture passes (3
                    // and 5 are above 0), a 900x540 one does not.
                    if (animSh.IsPictureShape && animSh.Shape.Width - (thSize.Width - 5) > 0 && animSh.Shape.Height - (thSize.Height - 5) > 0)
                    {
                        // The export goes to a temp file with a GUID name, so repeated exports do
                        // not collide.
                        string tmp = PowerPointHelper2.GetTempWorkFolder() + Guid.NewGuid().ToString() + StringTable.GetString2(58226);

                        // The shape is exported only once; later selections reuse the cached
                        // Thumbnail through the else branch.
                        if (animSh.Thumbnail == null && PowerPointHelper2.ExportShape(animSh.Shape, tmp, true, 0, 0) == HRESULT.S_OK && File.Exists(tmp))
                        {
                            // The image is copied into a new Bitmap and the loaded one disposed,
                            // because Image.FromFile keeps the file locked until disposal and the
                            // File.Delete would fail otherwise.
                            Image img = Image.FromFile(tmp);
                            animSh.Thumbnail = new Bitmap(img);
                            img.Dispose();
                            File.Delete(tmp);
                            hasThumb = true;
                            previewBox.Image = animSh.Thumbnail;
                        }
                        else if (animSh.Thumbnail != null)
                        {
                            hasThumb = true;
                            previewBox.Image = animSh.Thumbnail;
                        }
                    }
                }

                // The slide thumbnail is the fallback whenever no shape image was set.
                if(slideItm != null && !hasThumb)
                {
                    previewBox.Image = slideItm.Thumbnail;
                }
            }
            else
            {
                // With no node or no loaded source, the highlight and drag rectangle are cleared.
                dragBounds = highlightRect = Rectangle.Empty;
            }

            previewBox.Invalidate();
        }

        /// <summary>
        /// Selection order matters: save the old node's edits, fill the panel for the new node,
        /// then refresh the preview. Nothing happens until a source is loaded.
        /// </summary>
        private void OnTreeViewAfterSelect(object a, TreeViewEventArgs b)
        {
            TreeView tree = (TreeView)a;
            TreeNode seln = tree.SelectedNode;

            if(seln != null && currentSource != null)
            {
                SaveNodeProperties();
                ShowNodeDetails(seln, false);
                UpdateNodePreview(seln);
                // Focus goes back to the tree after the detail controls have been filled.
                animationTree.Select();
            }
        }

        /// <summary>
        /// Selects the node under the cursor, opens it in PowerPoint on a double left click, shows
        /// the context menu on right click, and stores the click count in dragIndex.
        /// </summary>
        private void OnTreeViewMouseDown(object a, MouseEventArgs b)
        {
            TreeNode seln = animationTree.GetNodeAt(b.X, b.Y);

            if(seln != null)
            {
                Rectangle bound = seln.Bounds;
                
                // Only presses right of the node's left edge act on the node; presses in the
                // indent or expand area save the panel and do nothing more.
                if(bound.Left < b.X)
                {
                    animationTree.SelectedNode = seln;

                    if (b.Button == MouseButtons.Left && b.Clicks >= 2 && seln != null)
                    {
                        // Double-clicking a style acts on its first child node.
                        if (seln.Tag is FlashAnimationStyle && seln.Nodes.Count > 0)
                        {
                            seln = seln.Nodes[0];
                        }

                        if (seln.Tag is FlashAnimationSlide)
                        {
                            FlashAnimationSlide animSl = seln.Tag as FlashAnimationSlide;
                            animSl.Slide.Select();
                            // After selecting the slide, a PowerPoint command is run through the
                            // application held by AnimationStore.CurrentAnimation.
                            PowerPointHelper.ExcutemCmd(AnimationStore.CurrentAnimation.Application, StringTable.GetString2(113050));
                        }
                        else if (seln.Tag is FlashAnimationShape)
                        {
                            FlashAnimationShape animSh = seln.Tag as FlashAnimationShape;
                            Slide slide = PowerPointHelpers.GetOwningSlide(animSh.Shape);

                            if(slide != null)
                            {
                                // Errors from selecting the slide or shape in PowerPoint are
                                // ignored so the double click cannot throw out of the handler.
                                try
                                {
                                    slide.Select();
                                    animSh.Shape.Select(MsoTriState.msoTrue);
                                }
                                catch { }
                            }
                        }
                    }
                    else if(b.Button == MouseButtons.Right)
                    {
                        // The menu opens below the clicked node, at the mouse's X.
                        treeContextMenu.Show(animationTree.PointToScreen(new Point(b.X, seln.Bounds.Bottom)));
                    }
                }
                else
                {
                    SaveNodeProperties();
                }
            }
            else
            {
                SaveNodeProperties();
            }

            // Stored last, so a selection set earlier in this handler is checked against the
            // previous press's click count by the handlers that read dragIndex.
            dragIndex = b.Clicks;
        }

        /// <summary>
        /// Cancels the pending change whenever the last mouse-down was a double click, so the
        /// double-click open does not also change the selection.
        /// </summary>
        private void CancelSelectOnDoubleClick(object a, TreeViewCancelEventArgs b)
        {
            if (dragIndex >= 2)
            {
                b.Cancel = true;
            }
        }

        /// <summary>
        /// Same test as CancelSelectOnDoubleClick, used to stop a double click from also collapsing
        /// the node.
        /// </summary>
        private void CancelCollapseOnDoubleClick(object a, TreeViewCancelEventArgs b)
        {
            if (dragIndex >= 2)
            {
                b.Cancel = true;
            }
        }

        /// <summary>
        /// Delete toggles the node's skip state instead of removing it: styles and slides switch
        /// between Ignore and Normal, shapes flip IsDelete. The Apps key toggles the context menu.
        /// </summary>
        private void OnTreeViewKeyDown(object a, KeyEventArgs b)
        {
            if (b.KeyCode == Keys.Delete)
            {
                TreeNode seln = animationTree.SelectedNode;

                if (seln != null)
                {
                    if (seln.Tag is FlashAnimationStyle)
                    {
                        // Pending edits are saved first so the redisplay that follows does not
                        // drop them.
                        SaveNodeProperties();
                        FlashAnimationStyle animSt = seln.Tag as FlashAnimationStyle;
                        if (animSt.Type == FlashAnimationStyleType.Ignore)
                        {
                            animSt.Type = FlashAnimationStyleType.Normal;
                        }
                        else
                        {
                            animSt.Type = FlashAnimationStyleType.Ignore;
                        }
                        ShowNodeDetails(seln, false);
                        // The node text is refreshed so it shows the new state.
                        RefreshNodeText(seln);
                    }
                    else if (seln.Tag is FlashAnimationSlide)
                    {
                        SaveNodeProperties();
                        FlashAnimationSlide animSl = seln.Tag as FlashAnimationSlide;
                        if (animSl.SlideType == FlashAnimationSlideType.Ignore)
                        {
                            animSl.SlideType = FlashAnimationSlideType.Normal;
                        }
                        else
                        {
                            animSl.SlideType = FlashAnimationSlideType.Ignore;
                        }
                        ShowNodeDetails(seln, false);
                        RefreshNodeText(seln);
                    }
                    else if (seln.Tag is FlashAnimationShape)
                    {
                        SaveNodeProperties();
                        FlashAnimationShape animSh = seln.Tag as FlashAnimationShape;
                        animSh.IsDelete = !animSh.IsDelete;
                        ShowNodeDetails(seln, false);
                        RefreshNodeText(seln);
                    }
                }
            }
            if (b.KeyCode == Keys.Apps)
            {
                if (treeContextMenu.Visible)
                {
                    treeContextMenu.Hide();
                }
                else if(animationTree.SelectedNode != null)
                {
                    // Opened from the keyboard, the menu is placed at the bottom-left corner of
                    // the selected node.
                    treeContextMenu.Show(animationTree.PointToScreen(new Point(animationTree.SelectedNode.Bounds.Left, animationTree.SelectedNode.Bounds.Bottom)));
                }
            }
        }

        /// <summary>
        /// Runs the chosen context menu command on the selected node; most commands act only on
        /// style or slide nodes and do nothing for others.
        /// </summary>
        private void OnContextMenuItemClicked(object a, ToolStripItemClickedEventArgs b)
        {
            TreeNode seln = animationTree.SelectedNode;
            // Merges this style into the root node just before it: child nodes move across in
            // order, the model slides are appended, and the emptied style leaves both the tree and
            // currentSource.Styles.
            if (b.ClickedItem == expandMenuItem && seln.Tag is FlashAnimationStyle)
            {
                // The first root node has nothing before it to merge into.
                if (seln.Index > 0)
                {
                    TreeNode head = animationTree.Nodes[seln.Index - 1];

                    FlashAnimationStyle animHead = head.Tag as FlashAnimationStyle;
                    FlashAnimationStyle animCl = seln.Tag as FlashAnimationStyle;

                    if(animCl != null && animHead != null)
                    {
                        // Nodes are always taken from index 0, because each Remove shifts the
                        // remaining children down.
                        while (seln.Nodes.Count > 0)
                        {
                            TreeNode node = seln.Nodes[0];
                            node.Remove();
                            head.Nodes.Add(node);
                        }

                        animHead.Slides.AddRange(animCl.Slides);

                        // The target is selected before the old node is removed, so selection
                        // never lands on a removed node.
                        animationTree.SelectedNode = head;
                        seln.Remove();
                        if (currentSource.Styles.Contains(animCl))
                        {
                            currentSource.Styles.Remove(animCl);
                        }
                    }
                }
            }
            else if (b.ClickedItem == fileMenuItem && seln.Tag is FlashAnimationStyle)
            {
                SaveNodeProperties();
                FlashAnimationStyle animSt = seln.Tag as FlashAnimationStyle;
                // After saving, the style is passed to FlashExporter.RefreshStyle and the panel
                // and node text are redrawn from the result.
                FlashExporter.RefreshStyle(animSt);
                ShowNodeDetails(seln, false);
                RefreshNodeText(seln);
            }
            else if (b.ClickedItem == collapseMenuItem)
            {
                // Splits the style at the selected slide: that slide and every later sibling move
                // to a new style inserted right after the parent. Example: a style with slides
                // s0..s3 split at s2 keeps s0 and s1, the new style gets s2 and s3. The first
                // slide cannot be split off, as that would leave an empty style.
                if (seln.Tag is FlashAnimationSlide && seln.Index > 0)
                {
                    TreeNode head = seln.Parent;
                    FlashAnimationSlide animSl = seln.Tag as FlashAnimationSlide;

                    FlashAnimationStyle animStHead = head.Tag as FlashAnimationStyle;
                    FlashAnimationStyle animSt = new FlashAnimationStyle();
                    animSt.Id = Guid.NewGuid().ToString();
                    animSt.Name = animSl.Name;

                    TreeNode nnd = new TreeNode();
                    nnd.Text = animSt.Name;
                    nnd.Tag = animSt;
                    animationTree.Nodes.Insert(head.Index + 1, nnd);
                    // The new style enters currentSource.Styles right after the parent's style,
                    // matching its place in the tree.
                    currentSource.Styles.Insert(currentSource.Styles.IndexOf(animStHead) + 1, animSt);

                    int index = seln.Index;

                    // The index stays fixed while each child at that index is moved, because
                    // removal shifts the next one into its place.
                    while (head.Nodes.Count > index)
                    {
                        TreeNode child = head.Nodes[index];
                        FlashAnimationSlide childSl = child.Tag as FlashAnimationSlide;
                        if(animStHead.Slides.Contains(childSl))
                        {
                            animStHead.Slides.Remove(childSl);
                        }
                        animSt.Slides.Add(childSl);
                        child.Remove();
                        nnd.Nodes.Add(child);
                    }

                    // The slide that started the split stays selected in its new style.
                    animationTree.SelectedNode = seln;
                }
            }
            else if (b.ClickedItem == copyMenuItem || b.ClickedItem == pasteMenuItem)
            {
                if (seln.Tag is FlashAnimationShape)
                {
                    FlashAnimationShape animSh = (FlashAnimationShape)seln.Tag;
                    // Copy sets IsDelete to true and paste sets it back to false; the node text
                    // gets a new GUID.
                    animSh.IsDelete = b.ClickedItem == copyMenuItem;
                    seln.Text = Guid.NewGuid().ToString();
                }
            }
            else if (b.ClickedItem == exportMenuItem)
            {
                // Saves edits, gathers the selected slide or every child slide of a style, and
                // passes them to FlashExporter.SplitTextEvenly.
                if (seln.Tag is FlashAnimationSlide || seln.Tag is FlashAnimationStyle)
                {
                    SaveNodeProperties();

                    List<FlashAnimationSlide> slides = new List<FlashAnimationSlide>();

                    if (seln.Tag is FlashAnimationSlide)
                    {
                        slides.Add((FlashAnimationSlide)seln.Tag);
                    }
                    else if (seln.Tag is FlashAnimationStyle)
                    {
                        foreach (TreeNode child in seln.Nodes)
                        {
                            if (child.Tag is FlashAnimationSlide)
                            {
                                slides.Add((FlashAnimationSlide)child.Tag);
                            }
                        }
                    }

                    FlashExporter.SplitTextEvenly(slides);

                    // The panel is saved and reloaded again after the exporter has run.
                    SaveNodeProperties();
                    ShowNodeDetails(seln, false);
                }
            }
            else if (b.ClickedItem == renameMenuItem)
            {
                if (seln.Tag is FlashAnimationSlide || seln.Tag is FlashAnimationStyle)
                {
                    SaveNodeProperties();

                    List<FlashAnimationSlide> slides = new List<FlashAnimationSlide>();

                    if (seln.Tag is FlashAnimationSlide)
                    {
                        slides.Add((FlashAnimationSlide)seln.Tag);
                    }
                    else if (seln.Tag is FlashAnimationStyle)
                    {
                        foreach (TreeNode child in seln.Nodes)
                        {
                            if (child.Tag is FlashAnimationSlide)
                            {
                                slides.Add((FlashAnimationSlide)child.Tag);
                            }
                        }
                    }

                    // Same slide collection as above, passed to FlashExporter.AssignTextIndexes.
                    FlashExporter.AssignTextIndexes(slides);

                    SaveNodeProperties();
                    ShowNodeDetails(seln, false);
                }
            }
            else if (b.ClickedItem == duplicateMenuItem || b.ClickedItem == moveMenuItem || b.ClickedItem == viewMenuItem)
            {
                if (seln.Tag is FlashAnimationSlide || seln.Tag is FlashAnimationStyle)
                {
                    // Three picture commands share this branch: move sets every picture Index to
                    // 0, view gives pictures one shared GroupID, and duplicate numbers pictures by
                    // their order.
                    bool singleIndex = b.ClickedItem == moveMenuItem;
                    bool syncGroup = b.ClickedItem == viewMenuItem;

                    SaveNodeProperties();

                    List<FlashAnimationSlide> slides = new List<FlashAnimationSlide>();

                    if (seln.Tag is FlashAnimationSlide)
                    {
                        slides.Add((FlashAnimationSlide)seln.Tag);
                    }
                    else if (seln.Tag is FlashAnimationStyle)
                    {
                        foreach (TreeNode child in seln.Nodes)
                        {
                            if (child.Tag is FlashAnimationSlide)
                            {
                                slides.Add((FlashAnimationSlide)child.Tag);
                            }
                        }
                    }

                    // One GUID is made per command, so with view every picture in all gathered
                    // slides joins one group.
                    string groupId = Guid.NewGuid().ToString();

                    foreach (FlashAnimationSlide slide in slides)
                    {
                        List<FlashAnimationShape> pics = new List<FlashAnimationShape>();

                        foreach (FlashAnimationShape shape in slide.ShapeList)
                        {
                            if (shape.IsPictureShape)
                            {
                                pics.Add(shape);
                            }
                        }

                        // Slides with fewer than two picture shapes are left unchanged.
                        if (pics.Count > 1)
                        {
                            for (int i = 0; i < pics.Count; i++)
                            {
                                FlashAnimationShape pic = pics[i];
                                if (syncGroup)
                                {
                                    pic.PictureObj.GroupID = groupId;
                                }
                                else
                                {
                                    // Example: three pictures get Index 0, 1 and 2, or all 0 with
                                    // the move command.
                                    pic.PictureObj.Index = singleIndex ? 0 : i;
                                }
                            }
                        }
                    }

                    SaveNodeProperties();
                    ShowNodeDetails(seln, false);
                }
            }
        }

        /// <summary>
        /// Enables each menu item to match the selected node's type. Paste is enabled only when the
        /// shape's IsDelete is set and copy only when it is not, so exactly one of the two is on
        /// for a shape and both are off for any other node.
        /// </summary>
        private void OnContextMenuOpening(object a, CancelEventArgs b)
        {
            TreeNode seln = animationTree.SelectedNode;
            expandMenuItem.Enabled = seln.Tag is FlashAnimationStyle;
            collapseMenuItem.Enabled = seln.Tag is FlashAnimationSlide;

            fileMenuItem.Enabled = seln.Tag is FlashAnimationStyle;
            exportMenuItem.Enabled = seln.Tag is FlashAnimationSlide || seln.Tag is FlashAnimationStyle;
            renameMenuItem.Enabled = seln.Tag is FlashAnimationSlide || seln.Tag is FlashAnimationStyle;
            duplicateMenuItem.Enabled = seln.Tag is FlashAnimationSlide || seln.Tag is FlashAnimationStyle;
            moveMenuItem.Enabled = seln.Tag is FlashAnimationSlide || seln.Tag is FlashAnimationStyle;

            if (seln.Tag is FlashAnimationShape)
            {
                pasteMenuItem.Enabled = (seln.Tag as FlashAnimationShape).IsDelete;
                copyMenuItem.Enabled = !pasteMenuItem.Enabled;
            }
            else
            {
                pasteMenuItem.Enabled = false;
                copyMenuItem.Enabled = false;
            }
        }
    }
}
