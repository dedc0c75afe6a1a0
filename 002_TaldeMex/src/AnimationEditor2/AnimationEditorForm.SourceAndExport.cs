/*
 * Backs the animation editor's tree view and detail tabs, and runs its export, apply and import
 * commands. LoadSource builds a tree of style, slide and shape nodes whose Tag holds each model
 * object. ShowNodeDetails copies the selected object into the detail controls and records it in
 * currentNode. The edit handlers write changes back to the PowerPoint objects and node labels. The
 * export, apply and import commands hand animationSource or a chosen file to FlashExporter, and
 * ParseInputs supplies the texts and paths they read. ReportProgress shows each progress step in
 * busyIndicator while that work runs.
 */
namespace AnimationEditor2
{
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// AnimationEditorForm
/// </summary>
internal partial class AnimationEditorForm : App.Common.TitleBarForm
{
    /// <summary>
    /// Exports the animation source to a list file
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ExportClick(object sender, System.EventArgs e)
    {
        // Nothing is exported until LoadSource has set animationSource.
        if (this.animationSource != null)
        {
            // Holding Control when clicking passes false as this flag to ExportFlashPackage; a
            // normal click passes true.
            bool ub = !PowerPointTools2.PowerPointHelpers.IsControlPressed();
            var sfd = new System.Windows.Forms.SaveFileDialog();
            sfd.Filter = "Flash Animation List File |*.lic";
            // Offers the presentation's name without its extension as the default file name.
            sfd.FileName = System.IO.Path.GetFileNameWithoutExtension(this.animationSource.Presentation.Name);
            if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Starts at -1, which is what gets passed when the current node has no style above
                // it.
                int f_index = -1;
                var nf = this.currentNode;
                // Walks up from the node shown in the detail tabs to the closest style node, which
                // may be the node itself. A shape two levels under a style reaches it after two
                // Parent steps.
                while (nf != null)
                {
                    if (nf.Tag is TaldeMex.PocketUIDlgs.PocketFlash.FlashAnimationStyle)
                    {
                        break;
                    }
                    else
                    {
                        nf = nf.Parent;
                    }
                }
                if (nf != null && nf.Tag is TaldeMex.PocketUIDlgs.PocketFlash.FlashAnimationStyle)
                {
                    // Turns the enclosing style into its position in the source's style list. For
                    // example, a node under the third style gives 2.
                    f_index = this.animationSource.GetStyles().IndexOf((TaldeMex.PocketUIDlgs.PocketFlash.FlashAnimationStyle)nf.Tag);
                }
                // ReportProgress formats each step with whatever progressFormat currently holds,
                // because this handler does not set it.
                var result = PresentationFlashExport.FlashExporter.ExportFlashPackage(this.animationSource, sfd.FileName, this.ReportProgress, ub, f_index);
                // The result converts to bool for success and carries a Message used when the
                // export fails.
                if (!(bool)result)
                {
                    Dialogs3.MessageDisplay.Show2(result.Message, null, "Confirm", Dialogs3.MessageDisplay.MessageButtons.OK, true, true, "OK", "Cancel");
                }
                else
                {
                    // On success, Explorer opens the folder with the new file selected, using the
                    // /e,/select,"path" argument form.
                    System.Diagnostics.Process.Start("Explorer.exe", "/e" + ",/select,\"" + sfd.FileName + "\"");
                }
            }
        }
    }
    /// <summary>
    /// ReportProgress
    /// </summary>
    /// <param name="progress">progress</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ReportProgress(int progress)
    {
        // progressFormat must contain a {0} slot; the apply and import handlers set it before
        // starting work.
        this.busyIndicator.Text = string.Format(this.progressFormat, progress);
        // Processes pending window messages so the label repaints while the long synchronous
        // export or apply call is still running on the UI thread.
        System.Windows.Forms.Application.DoEvents();
    }
    /// <summary>
    /// ParseInputs
    /// </summary>
    /// <param name="texts">texts</param>
    /// <param name="paths">paths</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ParseInputs(out System.Collections.Generic.List<string> texts, out System.Collections.Generic.List<string> paths)
    {
        // Both lists are always created, so callers get empty lists rather than null when the
        // boxes are blank.
        texts = new System.Collections.Generic.List<string>();
        paths = new System.Collections.Generic.List<string>();
        // Splits on '\n' only; the Trim below removes any trailing '\r' from Windows line breaks.
        var lines = this.durationBox.Text.Split(new char[] { '\n' });
        foreach (var item in lines)
        {
            // Removes quotes and every space, so a line of only spaces becomes empty and is
            // skipped.
            var cleanLine = item.Trim().Replace("\"", "").Replace(" ", "");
            if (!string.IsNullOrEmpty(cleanLine))
            {
                var ans = new string[] { "（", "）", "，", " ", "\"", "#", "(", "‘" };
                // Strips ASCII capital letters A–Z and then each listed punctuation mark. For
                // example, the line "Ab #1" becomes Ab#1, then b#1, then b1.
                var ss = System.Text.RegularExpressions.Regex.Replace(cleanLine, @"[A-Z]", "");
                foreach (var item1 in ans)
                {
                    ss = ss.Replace(item1, "");
                }
                // Clears any remaining double spaces; spaces were already removed above.
                while (ss.IndexOf("  ") >= 0)
                {
                    ss = ss.Replace("  ", "");
                }
                // With spaces gone, this split yields a single token, so each non-empty line adds
                // at most one text. A line that stripping reduces to nothing adds none.
                var tokens = ss.Split(new char[] { ' ' });
                foreach (var item1 in tokens)
                {
                    if (!string.IsNullOrEmpty(item1))
                    {
                        texts.Add(item1);
                    }
                }
            }
        }
        // Paths get only trimming and removal of quotes and spaces. Spaces inside a path are
        // dropped too, and capitals and punctuation are kept.
        lines = this.pathsBox.Text.Split(new char[] { '\n' });
        foreach (var item in lines)
        {
            // Same cleanup as the text lines but without the letter and punctuation stripping.
            var cleanLine = item.Trim().Replace("\"", "").Replace(" ", "");
            if (!string.IsNullOrEmpty(cleanLine))
            {
                paths.Add(cleanLine);
            }
        }
    }
    /// <summary>
    /// BrowseFilesClick
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void BrowseFilesClick(object sender, System.EventArgs e)
    {
        // Lets the user pick several presentations at once and adds them to the paths box.
        var fd = new System.Windows.Forms.OpenFileDialog();
        fd.Multiselect = true;
        fd.Title = "Open File";
        fd.Filter = "PowerPoint Presentation|*.pptx;*.ppt";
        if (fd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            foreach (var item in fd.FileNames)
            {
                // Each file goes on its own new line. A blank first line this may create is
                // skipped by ParseInputs.
                this.pathsBox.AppendText("\n" + item);
            }
        }
    }
    /// <summary>
    /// RenameSlideClick
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void RenameSlideClick(object sender, System.EventArgs e)
    {
        // ShowNodeDetails stores the interop slide in the name box's Tag when a slide node is
        // shown. Nothing happens if no slide has been shown.
        var slideObj = this.slideNameBox.Tag as Microsoft.Office.Interop.PowerPoint.Slide;
        if (slideObj != null)
        {
            // Renames the actual PowerPoint slide first. The tree and the model are updated only
            // when the selected node still holds a slide wrapper.
            slideObj.Name = this.slideNameBox.Text;
            var tn = this.animationTree.SelectedNode;
            if (tn.Tag is TaldeMex.PocketUIDlgs.PocketFlash.FlashAnimationSlide)
            {
                // The label is read back from the slide, so it shows the name as PowerPoint stored
                // it.
                tn.Text = slideObj.Name;
                ((TaldeMex.PocketUIDlgs.PocketFlash.FlashAnimationSlide)tn.Tag).Name = this.slideNameBox.Text;
            }
            // Forces the tree to redraw so the new label appears at once.
            this.animationTree.Invalidate();
        }
    }
    /// <summary>
    /// ShapeTextChanged
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ShapeTextChanged(object sender, System.EventArgs e)
    {
        // The Tag is null while ShowNodeDetails fills the box, so the text set during loading is
        // not written back into the shape.
        var shapeObj = this.shapeTextBox.Tag as TaldeMex.PocketUIDlgs.PocketFlash.FlashAnimationShape;
        if (shapeObj != null)
        {
            // Each keystroke replaces the whole text of the shape's text frame, then updates the
            // tree.
            shapeObj.Shape.TextFrame2.TextRange.Text = this.shapeTextBox.Text;
            this.SaveShapeToTree(shapeObj);
        }
    }
    /// <summary>
    /// ReplaceImageClick
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ReplaceImageClick(object sender, System.EventArgs e)
    {
        // The shape being edited comes from the text box's Tag, which ShowNodeDetails sets for
        // every shape node, including picture shapes.
        var shapeObj = this.shapeTextBox.Tag as TaldeMex.PocketUIDlgs.PocketFlash.FlashAnimationShape;
        if (shapeObj != null)
        {
            var fd = new System.Windows.Forms.OpenFileDialog();
            fd.Multiselect = false;
            fd.Title = "Open File";
            fd.Filter = "Image Files|*.png;*.jpg;*.jpeg;*.bmp;*.gif";
            if (fd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // ReplaceWithPicture returns a different shape, so the wrapper is pointed at it
                // before the tree is refreshed.
                var newShape = PresentationFlashExport.FlashExporter.ReplaceWithPicture(shapeObj.Shape, fd.FileName);
                shapeObj.Shape = newShape;
                this.SaveShapeToTree(shapeObj);
            }
        }
    }
    /// <summary>
    /// SaveShapeToTree
    /// </summary>
    /// <param name="shapeObj">shapeObj</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void SaveShapeToTree(TaldeMex.PocketUIDlgs.PocketFlash.FlashAnimationShape shapeObj)
    {
        // Reloads the wrapper's data from its PowerPoint shape before any labels are updated.
        shapeObj.RefreshFromShape();
        TaldeMex.PocketUIDlgs.PocketFlash.FlashAnimationStyle style = null;
        var n = this.animationTree.SelectedNode;
        // Climbs from the selected node to the nearest style node. When the loop finds a style, n
        // is left on that style node. When none is found, n is null and the style step is skipped.
        while (style == null)
        {
            if (n == null)
            {
                break;
            }
            if (n.Tag is TaldeMex.PocketUIDlgs.PocketFlash.FlashAnimationStyle)
            {
                style = n.Tag as TaldeMex.PocketUIDlgs.PocketFlash.FlashAnimationStyle;
            }
            else
            {
                n = n.Parent;
            }
        }
        if (style != null)
        {
            // Passes the style to AssignStyleName, then copies the style's Name into the style
            // node's label.
            PresentationFlashExport.FlashExporter.AssignStyleName(style);
            if (n != null)
            {
                n.Text = style.Name;
            }
        }
        if (this.animationTree.SelectedNode != null)
        {
            // The selected node is assumed to be the shape's node, so its label, tag and tooltip
            // are refreshed from the wrapper and its current shape.
            this.animationTree.SelectedNode.Text = shapeObj.Name;
            this.animationTree.SelectedNode.Tag = shapeObj;
            this.animationTree.SelectedNode.ToolTipText = shapeObj.Shape.Name;
        }
        this.animationTree.Invalidate();
    }
    /// <summary>
    /// ApplyReplaceClick
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ApplyReplaceClick(object sender, System.EventArgs e)
    {
        // Needs a loaded source; otherwise the click does nothing.
        if (this.animationSource == null)
        {
            return;
        }
        List<string> texts; List<string> paths;
        // The cleaned texts and paths are the media that get applied to the source's styles.
        this.ParseInputs(out texts, out paths);
        this.progressFormat = "Receiveing {0}...";
        this.busyIndicator.Visible = true;
        // The output goes into a new presentation, so the source presentation is not the target of
        // the apply.
        var p1 = PowerPointTools2.PowerPointHelpers.AddNewPresentation(true);
        PresentationFlashExport.FlashExporter.ApplyMediaToPresentation(p1, this.animationSource, texts, paths, this.ReportProgress, "", "");
        // The busy indicator is shown only while the synchronous apply call runs.
        this.busyIndicator.Visible = false;
    }
    /// <summary>
    /// DuplicateStyleClick
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void DuplicateStyleClick(object sender, System.EventArgs e)
    {
        if (this.animationSource == null)
        {
            return;
        }
        TaldeMex.PocketUIDlgs.PocketFlash.FlashAnimationStyle style = null;
        // Uses the same upward search as SaveShapeToTree, so any slide or shape below a style
        // selects that style.
        var n = this.animationTree.SelectedNode;
        while (style == null)
        {
            if (n == null)
            {
                break;
            }
            if (n.Tag is TaldeMex.PocketUIDlgs.PocketFlash.FlashAnimationStyle)
            {
                style = n.Tag as TaldeMex.PocketUIDlgs.PocketFlash.FlashAnimationStyle;
            }
            else
            {
                n = n.Parent;
            }
        }
        // Without an enclosing style there is nothing to duplicate, so the click does nothing.
        if (style == null)
        {
            return;
        }
        // Builds a temporary source with just this one style. It shares the loaded source's
        // presentation, slide size and apply order, so the apply step treats it like the full
        // source limited to one style.
        var styleSource = new TaldeMex.PocketUIDlgs.PocketFlash.FlashAnimationSource();
        styleSource.SetApplyOrder(this.animationSource.GetApplyOrder());
        styleSource.Presentation = this.animationSource.Presentation;
        styleSource.SlideSize = this.animationSource.SlideSize;
        // The style object itself is added, not a copy, so anything the apply step changes on it
        // also shows in the loaded source.
        styleSource.GetStyles().Add(style);
        List<string> texts; List<string> paths;
        this.ParseInputs(out texts, out paths);
        this.progressFormat = "Receiveing {0}...";
        this.busyIndicator.Visible = true;
        var p1 = PowerPointTools2.PowerPointHelpers.AddNewPresentation(true);
        PresentationFlashExport.FlashExporter.ApplyMediaToPresentation(p1, styleSource, texts, paths, this.ReportProgress, "", "");
        this.busyIndicator.Visible = false;
    }
    /// <summary>
    /// ImportFileClick
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ImportFileClick(object sender, System.EventArgs e)
    {
        // Unlike the other commands, this does not need a loaded source; the archive is the input.
        var fd = new System.Windows.Forms.OpenFileDialog();
        fd.Filter = "Zip Files|*.zip;*.rar";
        if (fd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            List<string> texts; List<string> paths;
            this.ParseInputs(out texts, out paths);
            this.progressFormat = "Receiveing {0}...";
            this.busyIndicator.Visible = true;
            var p1 = PowerPointTools2.PowerPointHelpers.AddNewPresentation(true);
            // Only a .rar extension, compared in lower case, counts as RAR. Every other file,
            // including .zip, is passed with false.
            var isRar = new FileInfo(fd.FileName).Extension.ToLower() == ".rar";
            // The archive is imported into a new presentation together with the parsed texts and
            // paths.
            PresentationFlashExport.FlashExporter.ImportFlashFile(p1, fd.FileName, isRar, texts, paths, this.ReportProgress, "");
            this.busyIndicator.Visible = false;
        }
    }
    /// <summary>
    /// LoadSource
    /// </summary>
    /// <param name="source">source</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void LoadSource(TaldeMex.PocketUIDlgs.PocketFlash.FlashAnimationSource source)
    {
        // Clears currentNode before the nodes are removed so it never points at a node that is
        // gone from the tree.
        this.currentNode = null;
        this.animationTree.Nodes.Clear();
        var rootNodes = this.animationTree.Nodes;
        // Stores the source before the tree is built, because the export and apply handlers read
        // animationSource.
        this.animationSource = source;
        // Builds three levels of nodes, style then slide then shape, with nested child shapes
        // going deeper. Each node's Tag holds its model object.
        this.AddStyleNodes(source.GetStyles(), rootNodes);
    }
    /// <summary>
    /// AddStyleNodes
    /// </summary>
    /// <param name="styles">styles</param>
    /// <param name="nodes">nodes</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void AddStyleNodes(System.Collections.Generic.List<TaldeMex.PocketUIDlgs.PocketFlash.FlashAnimationStyle> styles, System.Windows.Forms.TreeNodeCollection nodes)
    {
        foreach (var item in styles)
        {
            var fn = new System.Windows.Forms.TreeNode();
            fn.Text = item.Name;
            fn.Tag = item;
            nodes.Add(fn);
            // Styles without slides still get a node, just with no children.
            if (item.Slides.Count > 0)
            {
                // Slide nodes go into this style node's child collection, which keeps the
                // hierarchy the upward searches depend on.
                this.AddSlideNodes(item.Slides, fn.Nodes);
            }
        }
    }
    /// <summary>
    /// AddSlideNodes
    /// </summary>
    /// <param name="slides">slides</param>
    /// <param name="nodes">nodes</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void AddSlideNodes(System.Collections.Generic.List<TaldeMex.PocketUIDlgs.PocketFlash.FlashAnimationSlide> slides, System.Windows.Forms.TreeNodeCollection nodes)
    {
        foreach (var item in slides)
        {
            var fn = new System.Windows.Forms.TreeNode();
            fn.Text = item.Name;
            fn.Tag = item;
            nodes.Add(fn);
            if (item.GetShapes().Count > 0)
            {
                // GetShapes is called again here rather than reusing the earlier result.
                this.AddShapeNodes(item.GetShapes(), fn.Nodes);
            }
        }
    }
    /// <summary>
    /// AddShapeNodes
    /// </summary>
    /// <param name="shapes">shapes</param>
    /// <param name="nodes">nodes</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void AddShapeNodes(System.Collections.Generic.List<TaldeMex.PocketUIDlgs.PocketFlash.FlashAnimationShape> shapes, System.Windows.Forms.TreeNodeCollection nodes)
    {
        foreach (var item in shapes)
        {
            var fn = new System.Windows.Forms.TreeNode();
            fn.Text = item.Name;
            fn.Tag = item;
            // The label shows the wrapper's name and the tooltip shows the PowerPoint shape's own
            // name.
            fn.ToolTipText = item.Shape.Name;
            nodes.Add(fn);
            if (item.ChildList.Count > 0)
            {
                // Recurses into ChildList, so the tree goes as deep as the shapes are nested.
                this.AddShapeNodes(item.ChildList, fn.Nodes);
            }
        }
    }
    /// <summary>
    /// ShowNodeDetails
    /// </summary>
    /// <param name="node">node</param>
    /// <param name="forceRefresh">forceRefresh</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ShowNodeDetails(System.Windows.Forms.TreeNode node, bool forceRefresh = false)
    {
        // isBusy stays raised while the controls are filled and is lowered after the try block.
        // Any exception during filling is caught and discarded, so the flag is still reset.
        this.isBusy = true;
        try
        {
            var n = node;
            if (n != null)
            {
                // Tab pages are rebuilt when a refresh is forced or when the node's object differs
                // by reference from the one shown. Selecting the same object again keeps the
                // current tabs.
                var resetTabs = forceRefresh || n == null || n.Tag == null || this.currentNode == null || this.currentNode.Tag == null || this.currentNode.Tag != n.Tag;
                if (resetTabs)
                {
                    this.detailTabs.TabPages.Clear();
                }
                if (n.Tag is TaldeMex.PocketUIDlgs.PocketFlash.FlashAnimationStyle)
                {
                    // currentNode is set only for style, slide and shape nodes; any other tag
                    // clears it below.
                    this.currentNode = node;
                    this.backMusicCheck.Enabled = false;
                    if (resetTabs)
                    {
                        this.detailTabs.TabPages.Add(this.styleTab);
                    }
                    var style =  n.Tag as TaldeMex.PocketUIDlgs.PocketFlash.FlashAnimationStyle;
                    this.styleNameBox.Text = style.Name;
                    this.styleTextQtyBox.Text = style.TextQty.ToString();
                    this.stylePictureQtyBox.Text = style.PictureQty.ToString();
                    // Selects the combo item whose ValueItem.ObjValue equals the style's type. If
                    // none matches, the previous selection stays.
                    foreach (var item in this.styleTypeChoice.Items)
                    {
                        if ((TaldeMex.PocketUIDlgs.PocketFlash.FlashAnimationStyleType)((AnimationModels.ValueItem)item).ObjValue == style.Type)
                        {
                            this.styleTypeChoice.SelectedItem = item;
                            break;
                        }
                    }
                }
                else if (n.Tag is TaldeMex.PocketUIDlgs.PocketFlash.FlashAnimationSlide)
                {
                    this.currentNode = node;
                    this.backMusicCheck.Enabled = false;
                    if (resetTabs)
                    {
                        this.detailTabs.TabPages.Add(this.slideTab);
                    }
                    var slideObj = n.Tag as TaldeMex.PocketUIDlgs.PocketFlash.FlashAnimationSlide;
                    foreach (var item in this.slideTypeChoice.Items)
                    {
                        if ((TaldeMex.PocketUIDlgs.PocketFlash.FlashAnimationSlideType)((AnimationModels.ValueItem)item).ObjValue == slideObj.SlideType)
                        {
                            this.slideTypeChoice.SelectedItem = item;
                            break;
                        }
                    }
                    this.slideNameBox.Text = slideObj.Slide.Name;
                    // Keeps the interop slide in the name box's Tag for RenameSlideClick.
                    this.slideNameBox.Tag = slideObj.Slide;
                    // The check is ticked only when AdvanceOnTime is exactly msoTrue.
                    this.advanceOnTimeCheck.Checked = slideObj.Slide.SlideShowTransition.AdvanceOnTime == Microsoft.Office.Core.MsoTriState.msoTrue;
                    this.advanceTimeBox.Text = slideObj.Slide.SlideShowTransition.AdvanceTime.ToString();
                }
                else if (n.Tag is TaldeMex.PocketUIDlgs.PocketFlash.FlashAnimationShape)
                {
                    this.currentNode = node;
                    var shapeObj = n.Tag as TaldeMex.PocketUIDlgs.PocketFlash.FlashAnimationShape;
                    // The shape tab is always added, then the text and picture tabs as the shape's
                    // flags call for. A shape can get both.
                    if (resetTabs)
                    {
                        this.detailTabs.TabPages.Add(this.shapeTab);
                        if (shapeObj.IsTextShape)
                        {
                            this.detailTabs.TabPages.Add(this.textTab);
                        }
                        if (shapeObj.IsPictureShape)
                        {
                            this.detailTabs.TabPages.Add(this.pictureTab);
                        }
                    }
                    this.textShapeCheck.Checked = shapeObj.IsTextShape;
                    this.pictureShapeCheck.Checked = shapeObj.IsPictureShape;
                    // Background music can be set only for shapes the arranger treats as sound,
                    // and it stays unticked whenever the check is disabled.
                    this.backMusicCheck.Enabled = ShapeArrangement.ShapeArranger.GetInstance().IsSoundShape(shapeObj.Shape);
                    this.backMusicCheck.Checked = shapeObj.IsBackMusic && this.backMusicCheck.Enabled;
                    // Creates the text and picture settings objects the first time a shape is
                    // flagged as text or picture, so the fields below always have an object to
                    // read.
                    if (shapeObj.IsTextShape && shapeObj.TextObj == null)
                    {
                        shapeObj.TextObj = new TaldeMex.PocketUIDlgs.PocketFlash.FlashAnimationText();
                    }
                    if (shapeObj.IsPictureShape && shapeObj.PictureObj == null)
                    {
                        shapeObj.PictureObj = new TaldeMex.PocketUIDlgs.PocketFlash.FlashAnimationPicture();
                    }
                    // Shapes without the flag are shown with a new default object that is not
                    // attached to the shape, so the fields show default values.
                    var textObj = shapeObj.IsTextShape ? shapeObj.TextObj : new TaldeMex.PocketUIDlgs.PocketFlash.FlashAnimationText();
                    var pictureObj = shapeObj.IsPictureShape ? shapeObj.PictureObj : new TaldeMex.PocketUIDlgs.PocketFlash.FlashAnimationPicture();
                    this.textIndexBox.Text = textObj.Index.ToString();
                    this.wordStartBox.Text = textObj.WordStart.ToString();
                    this.wordNumBox.Text = textObj.WordNum.ToString();
                    this.autoSizeCheck.Checked = textObj.AutoSize;
                    this.fixedSizeCheck.Checked = textObj.FixedSize;
                    this.autoStartCheckBox.Checked = textObj.WordReverse;
                    this.wordSplitCheck.Checked = textObj.WordSplit;
                    this.dividedEquallyCheck.Checked = textObj.IsDividedEqually;
                    // Clears the Tag before setting the text so ShapeTextChanged does not write
                    // the loaded text back into the shape. The Tag is restored right after.
                    this.shapeTextBox.Tag = null;
                    this.shapeTextBox.Text = shapeObj.IsTextShape ? shapeObj.Shape.TextFrame2.TextRange.Text : "";
                    this.shapeTextBox.Tag = shapeObj;
                    this.pictureIndexBox.Text = pictureObj.Index.ToString();
                    this.isRepeatCheck.Checked = pictureObj.IsRepeat;
                    this.randomPicCheck.Checked = pictureObj.RandomPic;
                    this.repeatMaxTimesBox.Text = pictureObj.RepeatMaxTimes.ToString();
                    this.groupIdBox.Text = pictureObj.GroupID;
                    // The clear button is pointed at the shape being displayed.
                    this.clearButton.Tag = shapeObj;
                    // When a shape is both text and picture, the text tab is the one brought to
                    // the front.
                    if (shapeObj.IsTextShape)
                    {
                        this.detailTabs.SelectTab(this.textTab);
                    }
                    else if (shapeObj.IsPictureShape)
                    {
                        this.detailTabs.SelectTab(this.pictureTab);
                    }
                    // Each combo is matched by comparing its ValueItem.ObjValue with the value in
                    // the settings object. The first match is selected, and a value with no match
                    // leaves the old selection.
                    foreach (var item in this.moveModeCombo.Items)
                    {
                        if ((TaldeMex.PocketUIDlgs.PocketFlash.FlashAnimationMoveMode)((AnimationModels.ValueItem)item).ObjValue == textObj.WordMoveMode)
                        {
                            this.moveModeCombo.SelectedItem = item;
                            break;
                        }
                    }
                    foreach (var item in this.repeatMoveChoice.Items)
                    {
                        if ((TaldeMex.PocketUIDlgs.PocketFlash.FlashAnimationMoveMode)((AnimationModels.ValueItem)item).ObjValue == pictureObj.RepeatMove)
                        {
                            this.repeatMoveChoice.SelectedItem = item;
                            break;
                        }
                    }
                    foreach (var item in this.effectChoice.Items)
                    {
                        if ((TaldeMex.PocketUIDlgs.PocketFlash.FlashAnimationPictureEffect)((AnimationModels.ValueItem)item).ObjValue == pictureObj.Effect)
                        {
                            this.effectChoice.SelectedItem = item;
                            break;
                        }
                    }
                }
                else
                {
                    // Nodes with any other tag clear currentNode, so ExportClick then passes style
                    // index -1.
                    this.currentNode = null;
                }
            }
        }
        catch
        {
        }
        this.isBusy = false;
    }
}
}
