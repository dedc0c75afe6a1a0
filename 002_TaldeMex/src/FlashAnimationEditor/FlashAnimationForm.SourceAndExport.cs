/*
 * Drives the animation editor's tree view and detail tabs, and sends edits and export jobs to
 * FlashExporter. LoadTree sets currentSource and builds a style → slide → shape tree, with each
 * node's Tag holding its model object. ShowNodeDetails fills the tabs from the selected node's Tag
 * and records it in anchorNode. The edit handlers write changes straight into the PowerPoint slide
 * or shape and into the model. Export, apply and import handlers gather word and picture lists
 * with ReadInputLists, set captionText, then pass UpdateProgress as the progress callback. The
 * slideNameBox and shapeTextBox Tags mark the object being edited and are cleared while the boxes
 * are refilled.
 */
namespace FlashAnimationEditor
{
    using ShapeArrangement;
    using Dialogs3;
    using PowerPointTools2;
    using AnimationModels;
    using App.Common;
    using TaldeMex.PocketUIDlgs.PocketFlash;
    using PresentationFlashExport;
    using SyvoMex;
    using Resources3;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    /// <summary>
    /// 动画设置界面
    /// </summary>
    internal partial class FlashAnimationForm : TitleBarForm
    {
        /// <summary>
        /// Does nothing until a source is loaded. The exported style index comes from walking up
        /// from anchorNode to the nearest style node: if anchorNode is a shape under a slide under
        /// the third style, styleIndex becomes 2, and it stays -1 when no style ancestor exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnExportClick(object sender, EventArgs e)
        {
            if (currentSource != null)
            {
                // Read before the save dialog opens, so it reflects whether Control was held at
                // the moment of the click; holding Control makes isGa false.
                bool isGa = !PowerPointHelpers.IsControlPressed();
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = StringTable.GetString2(192510);
                // Only the name is proposed, without its extension; the dialog filter decides the
                // type offered.
                sfd.FileName = Path.GetFileNameWithoutExtension(currentSource.Presentation.Name);
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    int styleIndex = -1;
                    TreeNode tempNode = anchorNode;
                    // Ends either on a style node or with tempNode null after passing the root.
                    while (tempNode != null)
                    {
                        if (tempNode.Tag is FlashAnimationStyle)
                        {
                            break;
                        }
                        tempNode = tempNode.Parent;
                    }
                    // The loop exits for two reasons, so the type is checked again to tell them
                    // apart.
                    if (tempNode != null && tempNode.Tag is FlashAnimationStyle)
                    {
                        // IndexOf returns -1 when this style object is not found in the source's
                        // list, which is the same value as having no style ancestor.
                        styleIndex = currentSource.GetStyles().IndexOf((FlashAnimationStyle)tempNode.Tag);
                    }
                    BaseResult result = FlashExporter.ExportFlashPackage(currentSource, sfd.FileName, new FlashExporter.ProgressCallback(UpdateProgress), isGa, styleIndex);
                    // BaseResult converts to bool by an explicit cast; on failure its Message is
                    // shown and the method returns before the launch step.
                    if (!(bool)result)
                    {
                        MessageDisplay.Show2(result.Message, null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.Info1B, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.CommonSquareInfo, "", false);
                        return;
                    }
                    // Runs only after a successful export, starting a process whose argument wraps
                    // the saved path between two table strings.
                    Process.Start(StringTable.GetString2(192532), StringTable.GetString2(192552) + sfd.FileName + StringTable.GetString2(64570));
                }
            }
        }
        /// <summary>
        /// Progress callback for FlashExporter: the percentage is formatted into captionText, so
        /// callers must set captionText before starting the job.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateProgress(int progress) //进度更新
        {
            progressLabel.Text = string.Format(captionText, progress);
            // DoEvents repaints the label and pumps window messages during the synchronous export,
            // so other UI events can also be handled while it runs.
            Application.DoEvents();
        }


        /// <summary>
        /// Builds two lists from the text boxes: txtBoxs holds single words split from every line
        /// of nameTextBox, and txtRenames holds each non-empty line of pictureFilesBox unchanged.
        /// Both keep input order, and both are empty when the boxes are blank.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadInputLists(out List<string> txtBoxs, out List<string> txtRenames) //读取文本，txtBoxs和txtRenames双数组
        {
            txtBoxs = new List<string>();
            txtRenames = new List<string>();
            // Splitting on '\n' leaves any '\r' at line ends; Trim below removes it along with
            // other edge whitespace.
            string[] rows = nameTextBox.Text.Split('\n');
            string row;
            string[] subArray;
            string text;
            string[] words;
            foreach (string str in rows)
            {
                row = str.Trim().Replace(StringTable.GetString2(62736), "").Replace(StringTable.GetString2(58632), "");
                if (!string.IsNullOrEmpty(row))
                {
                    // Each listed string is replaced by the same replacement string used for the
                    // regex matches.
                    subArray = new string[] { StringTable.GetString2(192574), StringTable.GetString2(192580), StringTable.GetString2(192586), StringTable.GetString2(58632), StringTable.GetString2(62736), StringTable.GetString2(129748), StringTable.GetString2(70792), StringTable.GetString2(192592) };
                    text = Regex.Replace(row, StringTable.GetString2(147764), StringTable.GetString2(55938));
                    foreach (string symbol in subArray)
                    {
                        text = text.Replace(symbol, StringTable.GetString2(55938));
                    }
                    // Replace makes one pass and does not rescan what it produced, so the loop
                    // repeats until the searched string no longer occurs at all.
                    while (text.IndexOf(StringTable.GetString2(55944)) >= 0)
                    {
                        text = text.Replace(StringTable.GetString2(55944), StringTable.GetString2(55938));
                    }
                    // Splitting on a single space can yield empty entries from leading, trailing
                    // or doubled spaces; the check below drops them.
                    words = text.Split(' ');
                    foreach (string word in words)
                    {
                        if (!string.IsNullOrEmpty(word))
                        {
                            txtBoxs.Add(word);
                        }
                    }
                }
            }
            // Picture lines are only trimmed and stripped of the same two strings, never split
            // into words, so a path containing spaces stays whole.
            rows = pictureFilesBox.Text.Split('\n');
            foreach (string str3 in rows)
            {
                row = str3.Trim().Replace(StringTable.GetString2(62736), "").Replace(StringTable.GetString2(58632), "");
                if (!string.IsNullOrEmpty(row))
                {
                    txtRenames.Add(row);
                }
            }
        }

        /// <summary>
        /// Lets the user pick several files and appends each path, prefixed by a separator string,
        /// to pictureFilesBox, where ReadInputLists later reads one entry per line.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAddPicturesClick(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Multiselect = true;
            ofd.Title = StringTable.GetString2(149442);
            ofd.Filter = StringTable.GetString2(186522);
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                foreach (string fn in ofd.FileNames)
                {
                    // AppendText keeps what is already in the box, so repeated clicks accumulate
                    // paths and duplicates are not removed.
                    pictureFilesBox.AppendText(StringTable.GetString2(56770) + fn);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSlideNameChanged(object sender, EventArgs e)
        {
            // Tag is null while ShowNodeDetails refills the box, so text set during a refill does
            // not rename a slide.
            Microsoft.Office.Interop.PowerPoint.Slide slide = slideNameBox.Tag as Microsoft.Office.Interop.PowerPoint.Slide;
            if (slide != null)
            {
                slide.Name = slideNameBox.Text;
                TreeNode curNode = animationTree.SelectedNode;
                if (curNode.Tag is FlashAnimationSlide)
                {
                    // Taken from slide.Name after the assignment, so the node shows the name the
                    // slide now holds.
                    curNode.Text = slide.Name;
                    ((FlashAnimationSlide)curNode.Tag).Name = slideNameBox.Text;
                }
                animationTree.Invalidate();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnShapeTextChanged(object sender, EventArgs e)
        {
            // Same Tag guard as the slide name box: a null Tag during refill skips writing into
            // the shape.
            FlashAnimationShape shape = shapeTextBox.Tag as FlashAnimationShape;
            if (shape != null)
            {
                shape.Shape.TextFrame2.TextRange.Text = shapeTextBox.Text;
                RefreshSelectedShape(shape);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnReplacePictureClick(object sender, EventArgs e) //保存图片
        {
            FlashAnimationShape shape = shapeTextBox.Tag as FlashAnimationShape;
            if (shape != null)
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Multiselect = false;
                ofd.Title = StringTable.GetString2(149442);
                ofd.Filter = StringTable.GetString2(186522);
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // ReplaceWithPicture returns a shape object; storing it in shape.Shape makes
                    // later edits and the node tooltip use the returned shape.
                    Microsoft.Office.Interop.PowerPoint.Shape sp = FlashExporter.ReplaceWithPicture(shape.Shape, ofd.FileName);
                    shape.Shape = sp;
                    RefreshSelectedShape(shape);
                }
            }
        }
        /// <summary>
        /// Calls Refresh on the model shape, finds the nearest style ancestor of the selected node,
        /// recomputes that style's name with AssignStyleName and copies it onto the style node. It
        /// then resets the selected node's text, tag and tooltip, so the selected node is expected
        /// to be the node for this shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshSelectedShape(FlashAnimationShape shape)
        {
            shape.Refresh();
            FlashAnimationStyle style = null;
            TreeNode tnode = animationTree.SelectedNode;
            // Stops on the first style node, leaving tnode there, or when tnode runs past the root
            // and becomes null.
            while (style == null)
            {
                if (tnode == null)
                {
                    break;
                }
                if (tnode.Tag is FlashAnimationStyle)
                {
                    style = tnode.Tag as FlashAnimationStyle;
                }
                else
                {
                    tnode = tnode.Parent;
                }
            }
            if (style != null)
            {
                FlashExporter.AssignStyleName(style);
                if (tnode != null)
                {
                    tnode.Text = style.Name;
                }
            }
            // The selected node is re-tagged with the shape so its Tag matches the model object
            // that was just refreshed.
            if (animationTree.SelectedNode != null)
            {
                animationTree.SelectedNode.Text = shape.Name;
                animationTree.SelectedNode.Tag = shape;
                animationTree.SelectedNode.ToolTipText = shape.Shape.Name;
            }
            animationTree.Invalidate();
        }
        /// <summary>
        /// Applies every style of the current source to a newly created presentation, with words
        /// and pictures taken from the input boxes. Each click creates another new presentation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnApplyAllClick(object sender, EventArgs e)
        {
            if (currentSource == null)
            {
                return;
            }
            List<string> txtBoxs = new List<string>();
            List<string> txtRenames = new List<string>();
            ReadInputLists(out txtBoxs, out txtRenames);
            // Must be set before the callback first runs, because UpdateProgress uses it as the
            // format string.
            captionText = StringTable.GetString2(192598);
            progressLabel.Visible = true;
            Microsoft.Office.Interop.PowerPoint.Presentation pts = PowerPointHelpers.AddNewPresentation(true);
            FlashExporter.ApplyMediaToPresentation(pts, currentSource, txtBoxs, txtRenames, new FlashExporter.ProgressCallback(UpdateProgress), "", "");
            progressLabel.Visible = false;
        }
        /// <summary>
        /// Applies only the style enclosing the selected node. A temporary source copies settings,
        /// presentation and slide size from currentSource and holds just that one style, so the
        /// exporter processes nothing else. Returns silently when no source is loaded or no style
        /// ancestor exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnApplyStyleClick(object sender, EventArgs e)
        {
            if (currentSource == null)
            {
                return;
            }
            FlashAnimationStyle style = null;
            TreeNode tnode = animationTree.SelectedNode;
            while (style == null)
            {
                if (tnode == null)
                {
                    break;
                }
                if (tnode.Tag is FlashAnimationStyle)
                {
                    style = tnode.Tag as FlashAnimationStyle;
                }
                else
                {
                    tnode = tnode.Parent;
                }
            }
            if (style == null)
            {
                return;
            }
            FlashAnimationSource source = new FlashAnimationSource();
            source.SetSettings(currentSource.GetSettings());
            source.Presentation = currentSource.Presentation;
            source.SlideSize = currentSource.SlideSize;
            // The style object itself is added, not a copy, so it is shared with currentSource.
            source.GetStyles().Add(style);
            List<string> txtBoxs = new List<string>();
            List<string> txtRenames = new List<string>();
            ReadInputLists(out txtBoxs, out txtRenames);
            captionText = StringTable.GetString2(192598);
            progressLabel.Visible = true;
            Microsoft.Office.Interop.PowerPoint.Presentation pts = PowerPointHelpers.AddNewPresentation(true);
            FlashExporter.ApplyMediaToPresentation(pts, source, txtBoxs, txtRenames, new FlashExporter.ProgressCallback(UpdateProgress), "", "");
            progressLabel.Visible = false;
        }
        /// <summary>
        /// Imports a chosen file into a newly created presentation together with the current word
        /// and picture lists; unlike the other handlers it does not need currentSource.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnImportFileClick(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = StringTable.GetString2(192624);
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                List<string> txtBoxs = new List<string>();
                List<string> txtRenames = new List<string>();
                ReadInputLists(out txtBoxs, out txtRenames);
                captionText = StringTable.GetString2(192598);
                progressLabel.Visible = true;
                Microsoft.Office.Interop.PowerPoint.Presentation pts = PowerPointHelpers.AddNewPresentation(true);
                // Lowercasing the extension makes the comparison case-insensitive, so an uppercase
                // extension sets isPptim just as a lowercase one does.
                bool isPptim = (new FileInfo(ofd.FileName)).Extension.ToLower() == StringTable.GetString2(60256);
                FlashExporter.ImportFlashFile(pts, ofd.FileName, isPptim, txtBoxs, txtRenames, new FlashExporter.ProgressCallback(UpdateProgress), "");
                progressLabel.Visible = false;
            }
        }
        /// <summary>
        /// Clears anchorNode and all nodes before rebuilding, so no earlier selection can point at
        /// a removed node; currentSource is set before nodes are added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadTree(FlashAnimationSource source)
        {
            anchorNode = null;
            animationTree.Nodes.Clear();
            TreeNodeCollection nodes = animationTree.Nodes;
            currentSource = source;
            AddStyleNodes(source.GetStyles(), nodes);
        }
        /// <summary>
        /// Adds each style as a node under the given collection, with its slides as child nodes;
        /// the Count checks skip the call for styles without slides.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddStyleNodes(List<FlashAnimationStyle> styles, TreeNodeCollection nodes)
        {
            foreach (FlashAnimationStyle style in styles)
            {
                TreeNode styleNode = new TreeNode();
                styleNode.Text = style.Name;
                styleNode.Tag = style;
                nodes.Add(styleNode);
                if (style.Slides.Count > 0)
                {
                    AddSlideNodes(style.Slides, styleNode.Nodes);
                }
            }
        }
        /// <summary>
        /// Adds one node per slide, tagged with the slide model, and nests the slide's shapes
        /// beneath it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddSlideNodes(List<FlashAnimationSlide> slides, TreeNodeCollection nodes)
        {
            foreach (FlashAnimationSlide slide in slides)
            {
                TreeNode slideNode = new TreeNode();
                slideNode.Text = slide.Name;
                slideNode.Tag = slide;
                nodes.Add(slideNode);
                if (slide.GetShapes().Count > 0)
                {
                    AddShapeNodes(slide.GetShapes(), slideNode.Nodes);
                }
            }
        }
        /// <summary>
        /// Recurses through ChildList, so tree depth follows shape nesting. Node text is the model
        /// name and the tooltip is the PowerPoint shape name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddShapeNodes(List<FlashAnimationShape> shapes, TreeNodeCollection nodes)
        {
            foreach (FlashAnimationShape shape in shapes)
            {
                TreeNode shapeNode = new TreeNode();
                shapeNode.Text = shape.Name;
                shapeNode.Tag = shape;
                shapeNode.ToolTipText = shape.Shape.Name;
                nodes.Add(shapeNode);
                if (shape.ChildList.Count > 0)
                {
                    AddShapeNodes(shape.ChildList, shapeNode.Nodes);
                }
            }
        }
        /// <summary>
        /// Fills the detail tabs for a node according to the type of its Tag. isLocked stays true
        /// for the whole call and is reset in finally, even on early return.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowNodeDetails(TreeNode node, bool forceNew = false)
        {
            isLocked = true;
            try
            {
                TreeNode tn = node;
                if (tn != null)
                {
                    // isNew is true when forced or when the node's Tag is a different object from
                    // anchorNode's; != on object compares references. Reselecting the same shape
                    // keeps the tabs and only refreshes the fields.
                    bool isNew = forceNew || (((tn == null) || (tn.Tag == null)) || (anchorNode == null)) || (anchorNode.Tag == null) || (anchorNode.Tag != tn.Tag);
                    if (isNew)
                    {
                        detailTabs.TabPages.Clear();
                    }
                    // Style nodes show only the general tab; background music is disabled because
                    // it applies only to sound shapes.
                    if (tn.Tag is FlashAnimationStyle)
                    {
                        anchorNode = node;
                        backMusicCheck.Enabled = false;
                        if (isNew)
                        {
                            detailTabs.TabPages.Add(generalTab);
                        }
                        FlashAnimationStyle style = tn.Tag as FlashAnimationStyle;
                        effectSelector.Text = style.Name;
                        textQtyBox.Text = style.TextQty.ToString();
                        pictureQtyBox.Text = style.PictureQty.ToString();
                        // The combo item whose ObjValue equals the style type is selected; if none
                        // matches, the previous selection stays.
                        foreach (object item in styleCombo.Items)
                        {
                            if ((FlashAnimationStyleType)((ValueItem)item).ObjValue == style.Type)
                            {
                                styleCombo.SelectedItem = item;
                                break;
                            }
                        }
                        return;
                    }
                    if (tn.Tag is FlashAnimationSlide)
                    {
                        anchorNode = node;
                        backMusicCheck.Enabled = false;
                        if (isNew)
                        {
                            detailTabs.TabPages.Add(effectsTab);
                        }
                        FlashAnimationSlide slide = tn.Tag as FlashAnimationSlide;
                        foreach (object item in slideTypeBox.Items)
                        {
                            if ((FlashAnimationSlideType)((ValueItem)item).ObjValue == slide.SlideType)
                            {
                                slideTypeBox.SelectedItem = item;
                                break;
                            }
                        }
                        // Tag is cleared before setting Text so OnSlideNameChanged does not write
                        // the name back, then restored to the slide that handler edits.
                        slideNameBox.Tag = null;
                        slideNameBox.Text = slide.Slide.Name;
                        slideNameBox.Tag = slide.Slide;
                        // Checked only when AdvanceOnTime is exactly msoTrue; any other tri-state
                        // value leaves it unchecked.
                        advanceOnTimeCheck.Checked = slide.Slide.SlideShowTransition.AdvanceOnTime == Microsoft.Office.Core.MsoTriState.msoTrue;
                        advanceTimeBox.Text = slide.Slide.SlideShowTransition.AdvanceTime.ToString();
                        return;
                    }
                    // Shape nodes add tabs according to the shape's flags: shapePage always,
                    // motionTab for text shapes and picturePage for picture shapes.
                    if (tn.Tag is FlashAnimationShape)
                    {
                        anchorNode = node;
                        FlashAnimationShape shape = tn.Tag as FlashAnimationShape;
                        if (isNew)
                        {
                            detailTabs.TabPages.Add(shapePage);
                            if (shape.IsTextShape)
                            {
                                detailTabs.TabPages.Add(motionTab);
                            }
                            if (shape.IsPictureShape)
                            {
                                detailTabs.TabPages.Add(picturePage);
                            }
                        }
                        reverseCheckBox.Checked = shape.IsTextShape;
                        pictureShapeCheck.Checked = shape.IsPictureShape;
                        // Background music can be ticked only when ShapeArranger reports a sound
                        // shape; the stored flag is shown only if that holds.
                        backMusicCheck.Enabled = ShapeArranger.GetInstance().IsSoundShape(shape.Shape);
                        backMusicCheck.Checked = shape.IsBackMusic && backMusicCheck.Enabled;
                        // When a flag is set but its object is null, a new one is created and kept
                        // on the model, so showing details can change the model.
                        if (shape.IsTextShape && (shape.TextObj == null))
                        {
                            shape.TextObj = new FlashAnimationText();
                        }
                        if (shape.IsPictureShape && (shape.PictureObj == null))
                        {
                            shape.PictureObj = new FlashAnimationPicture();
                        }
                        // For shapes without the flag, a fresh default object feeds the controls,
                        // so they show defaults without attaching anything to the model.
                        FlashAnimationText textObj = shape.IsTextShape ? shape.TextObj : new FlashAnimationText();
                        FlashAnimationPicture pictureObj = shape.IsPictureShape ? shape.PictureObj : new FlashAnimationPicture();
                        durationSelector.Text = textObj.Index.ToString();
                        intervalSelector.Text = textObj.WordStart.ToString();
                        rateSelector.Text = textObj.WordNum.ToString();
                        autoPlayCheckBox.Checked = textObj.AutoSize;
                        fixedSizeCheck.Checked = textObj.FixedSize;
                        repeatCheckBox.Checked = textObj.WordReverse;
                        shuffleCheckBox.Checked = textObj.WordSplit;
                        dissolveCheckBox.Checked = textObj.IsDividedEqually;
                        // Same Tag guard as the slide name: OnShapeTextChanged ignores the refill
                        // and edits only once Tag points at the shape again.
                        shapeTextBox.Tag = null;
                        shapeTextBox.Text = shape.IsTextShape ? shape.Shape.TextFrame2.TextRange.Text : "";
                        shapeTextBox.Tag = shape;
                        colorSelector.Text = pictureObj.Index.ToString();
                        mirrorCheckBox.Checked = pictureObj.IsRepeat;
                        randomPicCheck.Checked = pictureObj.RandomPic;
                        customSelector.Text = pictureObj.RepeatMaxTimes.ToString();
                        groupIdBox.Text = pictureObj.GroupID;
                        // Tells the reset timing button which shape it acts on.
                        resetTimingButton.Tag = shape;
                        // Text shapes open on the motion tab, and picture-only shapes open on the
                        // picture tab.
                        if (shape.IsTextShape)
                        {
                            detailTabs.SelectTab(motionTab);
                        }
                        else if (shape.IsPictureShape)
                        {
                            detailTabs.SelectTab(picturePage);
                        }
                        // The move mode combo follows textObj, while the move path and effect
                        // combos below follow pictureObj.
                        foreach (object item in moveModeCombo.Items)
                        {
                            if ((FlashAnimationMoveMode)((ValueItem)item).ObjValue == textObj.WordMoveMode)
                            {
                                moveModeCombo.SelectedItem = item;
                                break;
                            }
                        }
                        foreach (object item in movePathCombo.Items)
                        {
                            if ((FlashAnimationMoveMode)((ValueItem)item).ObjValue == pictureObj.RepeatMove)
                            {
                                movePathCombo.SelectedItem = item;
                                break;
                            }
                        }
                        foreach (object item in effectCombo.Items)
                        {
                            if ((FlashAnimationPictureEffect)((ValueItem)item).ObjValue == pictureObj.Effect)
                            {
                                effectCombo.SelectedItem = item;
                                break;
                            }
                        }
                        return;
                    }
                    // Tags of any other type leave no anchor, and the tabs stay cleared if isNew
                    // emptied them.
                    anchorNode = null;
                }
            }
            catch
            {
            }
            finally
            {
                // Runs after every return and after any exception swallowed by the empty catch
                // above.
                isLocked = false;
            }
        }
    }
}
