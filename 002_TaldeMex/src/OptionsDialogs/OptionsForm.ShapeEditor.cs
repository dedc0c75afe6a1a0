/*
 * Edits a smart layout source and the tree of shapes inside it. The source comes from a file or
 * from a parsed PowerPoint slide, and it is saved, exported or rendered back onto slides through
 * LayoutPublisher. LoadLayoutSource clears the previous temporary presentation, fills the layout
 * fields, rebuilds the tree with AddShapeNodes and calls SelectShapeNode(null). SelectShapeNode
 * copies the chosen node's shape into the controls and records it in currentNode. ClearHighlight
 * copies the controls back into whatever shape currentNode holds, so control edits reach a shape
 * only if it runs while currentNode still points at that node. Save, export, apply and count
 * refresh all work on a fresh BuildLayoutSource result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Microsoft.Office.Interop.PowerPoint;
using App.Common;
using TaldeMex;
using SyvoMex.PocketControls;
using TaldeMex.PersonalSmartLayout;
using SlideMapping;
using SyvoMex;
using AnimationModels;
using PowerPointTools2;
using SmartLayoutExport;
using Telemetry.Usage;
using Conversion;
using Resources3;
using Dialogs3;

namespace OptionsDialogs
{
    internal partial class OptionsForm : TitleBarForm
    {

        /// <summary>
        /// Draws highlightRect on the preview as a red one-pixel outline, rotated by
        /// selectedShapeRotation degrees about the rectangle's own center.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        void PreviewBox_Paint(object sender, PaintEventArgs e)
        {
            // An all-zero rectangle means nothing to highlight. LoadLayoutSource sets this value
            // to hide the outline.
            if (highlightRect != (RectangleF)Rectangle.Empty)
            {
                Pen pen = new Pen(Color.Red, 1);
                // Each value is truncated to int before the integer halving. For example, X=10.6
                // and Width=21 give 21/2=10 plus 10, so center.X is 20.
                Point center = new Point((int)highlightRect.Width / 2 + (int)highlightRect.X, (int)highlightRect.Height / 2 + (int)highlightRect.Y);//计算旋转中心
                // The translate, rotate, translate-back sequence makes the rotation pivot on the
                // center instead of the control's top-left corner.
                e.Graphics.TranslateTransform(center.X, center.Y);
                e.Graphics.RotateTransform(selectedShapeRotation);
                e.Graphics.TranslateTransform(-center.X, -center.Y);
                e.Graphics.DrawRectangle(pen, highlightRect.X, highlightRect.Y, highlightRect.Width, highlightRect.Height);
                // Resets the transform so any later drawing on the same Graphics during this paint
                // is not rotated.
                e.Graphics.ResetTransform();
            }
        }

        /// <summary>
        /// isInitialized is true while the controls are being filled and goes back to false at the
        /// end on both branches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        void SelectShapeNode(TreeNode a)
        {
            isInitialized = true;
            TreeNode value = a;
            // A null node, or a node whose Tag is not a SmartLayoutShape, only blanks the three
            // name boxes and clears currentNode. All other controls keep their previous values.
            if (value != null && value.Tag is SmartLayoutShape)
            {
                SmartLayoutShape shape = (value.Tag as SmartLayoutShape);
                // The tab changes only when exactly one of the text and picture flags is set. With
                // both or neither set, the current tab stays.
                if (shape.IsPictureShape && !shape.IsTextShape)
                {
                    effectTabControl.SelectedTab = pictureTabPage;
                    shapeTree.Focus();
                }
                else if (shape.IsTextShape && !shape.IsPictureShape)
                {
                    effectTabControl.SelectedTab = textTabPage;
                    shapeTree.Focus();
                }
                textEnableCheck.Checked = shape.IsTextShape;
                textOptionCheck1.Checked = shape.TextObj.AutoSize;
                textOptionCheck2.Checked = shape.TextObj.FixedSize;
                pictureEnableCheck.Checked = shape.IsPictureShape;
                pictureEffectCheck.Checked = shape.PictureObj.IsPictureGroup;
                pictureNameCheck.Checked = shape.PictureObj.IsFillRefColor;
                shapeNameBox.Text = shape.ShapeName;
                // A negative index is shown as an empty box. ClearHighlight parses an empty box
                // back to -1, so "no index" survives a round trip.
                pictureNameBox.Text = shape.PictureObj.Index < 0 ? "" : shape.PictureObj.Index.ToString();
                textNameBox.Text = shape.TextObj.Index < 0 ? "" : shape.TextObj.Index.ToString();
                // From here on, ClearHighlight writes into this node's shape.
                currentNode = a;
                pictureKeepCheck.Checked = shape.KeepRatio;
                // Any text KeepMode other than NoKeep selects the second radio. ClearHighlight
                // stores that radio as KeepOriginal, so any other value turns into KeepOriginal
                // after a round trip.
                textModeRadio1.Checked = shape.TextObj.KeepMode == SmartLayoutKeepMode.NoKeep;
                textModeRadio2.Checked = !textModeRadio1.Checked;
                // Any picture KeepMode other than NoKeep or KeepOriginal selects the third radio,
                // which ClearHighlight writes back as KeepShape.
                if (shape.PictureObj.KeepMode == SmartLayoutKeepMode.NoKeep)
                {
                    pictureModeRadio1.Checked = true;
                    pictureModeRadio2.Checked = false;
                    pictureModeRadio3.Checked = false;
                }
                else if (shape.PictureObj.KeepMode == SmartLayoutKeepMode.KeepOriginal)
                {
                    pictureModeRadio1.Checked = false;
                    pictureModeRadio2.Checked = true;
                    pictureModeRadio3.Checked = false;
                }
                else
                {
                    pictureModeRadio1.Checked = false;
                    pictureModeRadio2.Checked = false;
                    pictureModeRadio3.Checked = true;
                }
                // Each combo item is a ValueItem whose ObjValue holds the enum value. The first
                // match is selected; if nothing matches, the previous selection is left as it was.
                foreach (object item in textTypeCombo2.Items)
                {
                    if (((SmartLayoutTextType)((ValueItem)item).ObjValue) == shape.TextObj.TextType)
                    {
                        textTypeCombo2.SelectedItem = item;
                        break;
                    }
                }
                foreach (object item in pictureTypeCombo.Items)
                {
                    if (((SmartLayoutPictureType)((ValueItem)item).ObjValue) == shape.PictureObj.PictureType)
                    {
                        pictureTypeCombo.SelectedItem = item;
                        break;
                    }
                }
                foreach (object item in pictureEffectCombo.Items)
                {
                    if (((SmartLayoutPictureEffect)((ValueItem)item).ObjValue) == shape.PictureObj.PictureEffect)
                    {
                        pictureEffectCombo.SelectedItem = item;
                        break;
                    }
                }
                foreach (object item in textEffectCombo.Items)
                {
                    if (((SmartLayoutTextEffect)((ValueItem)item).ObjValue) == shape.TextObj.TextEffect)
                    {
                        textEffectCombo.SelectedItem = item;
                        break;
                    }
                }
            }
            else
            {
                pictureNameBox.Text = "";
                shapeNameBox.Text = "";
                textNameBox.Text = "";
                currentNode = null;
            }
            isInitialized = false;
        }

        /// <summary>
        /// Writes every editor control back into the shape held by currentNode. It does nothing
        /// when currentNode is null or its Tag is not a SmartLayoutShape.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        void ClearHighlight()
        {
            TreeNode value = currentNode;
            if (value != null && value.Tag is SmartLayoutShape)
            {
                SmartLayoutShape shape = (value.Tag as SmartLayoutShape);
                shape.KeepRatio = pictureKeepCheck.Checked;
                shape.ShapeName = shapeNameBox.Text;
                shape.IsTextShape = textEnableCheck.Checked;
                shape.IsPictureShape = pictureEnableCheck.Checked;
                shape.PictureObj.IsPictureGroup = pictureEffectCheck.Checked;
                shape.PictureObj.IsFillRefColor = pictureNameCheck.Checked;
                shape.TextObj.AutoSize = textOptionCheck1.Checked;
                shape.TextObj.FixedSize = textOptionCheck2.Checked;
                shape.TextObj.AutoSize = textOptionCheck1.Checked;
                shape.TextObj.KeepMode = (textModeRadio1.Checked ? SmartLayoutKeepMode.NoKeep : SmartLayoutKeepMode.KeepOriginal);
                shape.TextObj.TextType = (SmartLayoutTextType)((ValueItem)textTypeCombo2.SelectedItem).ObjValue;
                shape.TextObj.TextEffect = (SmartLayoutTextEffect)((ValueItem)textEffectCombo.SelectedItem).ObjValue;
                shape.PictureObj.KeepMode = (pictureModeRadio1.Checked ? SmartLayoutKeepMode.NoKeep : (pictureModeRadio2.Checked ? SmartLayoutKeepMode.KeepOriginal : SmartLayoutKeepMode.KeepShape));
                shape.PictureObj.PictureType = (SmartLayoutPictureType)((ValueItem)pictureTypeCombo.SelectedItem).ObjValue;
                shape.PictureObj.PictureEffect = (SmartLayoutPictureEffect)((ValueItem)pictureEffectCombo.SelectedItem).ObjValue;
                int pictureIndex = -1;
                // TryParse sets its out value to 0 on failure, so the reassignment is what turns
                // empty, non-numeric or overflowing text into -1. For example, "3" gives 3 and ""
                // gives -1.
                if (!int.TryParse(pictureNameBox.Text, out pictureIndex))
                {
                    pictureIndex = -1;
                }
                int textIndex = -1;
                if (!int.TryParse(textNameBox.Text, out textIndex))
                {
                    textIndex = -1;
                }
                // Computed before the new indices are stored, so it compares the old values
                // against the edited ones.
                bool indexChanged = (shape.TextObj.Index != textIndex || shape.PictureObj.Index != pictureIndex);
                shape.PictureObj.Index = pictureIndex;
                shape.TextObj.Index = textIndex;
                // Keeps the tree caption in step with the edited shape name.
                value.Text = shape.ShapeName;
                shape.TextObj.KeepMode = (textModeRadio1.Checked ? SmartLayoutKeepMode.NoKeep : SmartLayoutKeepMode.KeepOriginal);
                shape.PictureObj.KeepMode = (pictureModeRadio1.Checked ? SmartLayoutKeepMode.NoKeep : (pictureModeRadio2.Checked ? SmartLayoutKeepMode.KeepOriginal : SmartLayoutKeepMode.KeepShape));
                // The counts are rebuilt only when an index changed, because UpdateShapeCounts
                // rebuilds the whole layout source.
                if (indexChanged)
                {
                    UpdateShapeCounts();
                }
            }
        }
        /// <summary>
        /// A null source returns at once and leaves the form untouched. Otherwise the previous
        /// temporary presentation and its file are discarded before the new source is shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        void LoadLayoutSource(SmartLayoutSource a)
        {
            if (a == null)
            {
                return;
            }
            // Errors from Close are swallowed. The DoEvents, GC.Collect, DoEvents sequence lets
            // pending messages run and lets released interop wrappers be collected before the file
            // is deleted below.
            if (presentation != null)
            {
                try
                {
                    presentation.Close();
                }
                catch
                {
                }
                System.Windows.Forms.Application.DoEvents();
                GC.Collect();
                System.Windows.Forms.Application.DoEvents();
            }
            presentation = null;
            // A failed delete is ignored. The path is cleared either way, so the next template
            // export creates a new file through CreateTemplateFile.
            if (File.Exists(presentationPath))
            {
                try
                {
                    File.Delete(presentationPath);
                }
                catch
                {
                }
            }
            presentationPath = string.Empty;
            highlightRect = RectangleF.Empty;
            layoutSource = a;
            if (layoutSource != null)
            {
                previewBox.Image = layoutSource.LayoutImage;
            }
            layoutNameBox.Text = layoutSource.Name;
            // valueUpDown shows the text count and secondaryToggle shows the picture count.
            // UpdateShapeCounts and ExportButton_Click refresh the same pair.
            valueUpDown.Text = layoutSource.TextNum.ToString();
            secondaryToggle.Text = layoutSource.PictureNum.ToString();
            layoutRemarkBox.Text = layoutSource.Remark;
            // All three radios are cleared first. A FillMode that matches no case below leaves all
            // of them unchecked and hides all three panels.
            solidFillRadio.Checked = false;
            pictureFillRadio.Checked = false;
            autoFillRadio.Checked = false;
            fillBackReplacedCheck.Checked = layoutSource.FillBackReplaced;
            fillAutoColorCheck.Checked = layoutSource.FillAutoColor;
            // The mapping is NoFill to solidFillRadio, FillSolid to pictureFillRadio and
            // FillPicture to autoFillRadio. FillPictureButton_Click depends on autoFillRadio
            // meaning FillPicture.
            switch (layoutSource.FillMode)
            {
                case SmartLayoutFillMode.NoFill:
                    solidFillRadio.Checked = true;
                    break;
                case SmartLayoutFillMode.FillSolid:
                    pictureFillRadio.Checked = true;
                    break;
                case SmartLayoutFillMode.FillPicture:
                    autoFillRadio.Checked = true;
                    break;
            }
            // Each panel follows one radio. The two lines after this move the other panels to
            // autoFillPanel's top, so whichever panel is visible sits in the same place.
            autoFillPanel.Visible = solidFillRadio.Checked;
            solidFillPanel.Visible = pictureFillRadio.Checked;
            pictureFillPanel.Visible = autoFillRadio.Checked;
            solidFillPanel.Top = autoFillPanel.Top;
            pictureFillPanel.Top = autoFillPanel.Top;
            // The stored fill color is a BGR hex value and is converted before it reaches the
            // picker.
            fillColorPicker.Value = ColorMatcher.FromBgrHex(layoutSource.FillSlideBgrColor);
            // The tree is rebuilt from scratch. Selecting null then clears currentNode, so a later
            // ClearHighlight cannot write into a shape from the previous source.
            shapeTree.Nodes.Clear();
            TreeNodeCollection rootNodes = shapeTree.Nodes;
            AddShapeNodes(layoutSource.SmartShapes, rootNodes);
            SelectShapeNode(null);
        }

        /// <summary>
        /// Adds one node per shape, in list order, and recurses depth-first into each ChildList.
        /// Each Tag holds the shape object itself, so edits made through the tree change the
        /// objects in the source's SmartShapes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        void AddShapeNodes(List<SmartLayoutShape> a, TreeNodeCollection b)
        {
            foreach (SmartLayoutShape obj in a)
            {
                TreeNode node = new TreeNode();
                node.Text = obj.ShapeName;
                node.Tag = obj;
                b.Add(node);
                if (obj.ChildList.Count > 0)
                {
                    AddShapeNodes(obj.ChildList, node.Nodes);
                }
            }
        }

        /// <summary>
        /// Shows the text and picture counts of a freshly built layout source. A null build leaves
        /// both boxes unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        void UpdateShapeCounts()
        {
            SmartLayoutSource value = BuildLayoutSource();
            if (value == null)
            {
                return;
            }
            valueUpDown.Text = value.TextNum.ToString();
            secondaryToggle.Text = value.PictureNum.ToString();
        }

        /// <summary>
        /// Compares the first argument with two string-table entries. The first runs the apply
        /// handler as if the close button sent it, the second as if the cancel button did, and any
        /// other value does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        void HandleCommand(string a, string b)
        {
            string text = a;
            if (text == StringTable.GetString2(143974))
            {
                ApplyButton_Click(closeButton, EventArgs.Empty);
            }
            else if (text == StringTable.GetString2(149100))
            {
                ApplyButton_Click(cancelButton, EventArgs.Empty);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)] 
        void ShapeCount_Changed(object sender, EventArgs e)
        {
            UpdateShapeCounts();
        }

        /// <summary>
        /// Logs a usage event, lets the user pick a layout file and loads it. If loading yields
        /// null, LoadLayoutSource returns early and the form stays as it was.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        void OpenButton_Click(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(143254), StringTable.GetString2(143264), StringTable.GetString2(60540), StringTable.GetString2(143274));

            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = StringTable.GetString2(143302);
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                SmartLayoutSource obj = SmartLayoutExport.LayoutPublisher.LoadSmartLayout(dialog.FileName);
                LoadLayoutSource(obj);
            }
        }

        /// <summary>
        /// Parses one selected slide into a layout source and loads it into the editor. Only the
        /// item at index 1 of the selection is used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ReadSlideButton_Click(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(143254), StringTable.GetString2(143344), StringTable.GetString2(60540), StringTable.GetString2(143354));

            if (PowerPointTools2.PowerPointHelpers.HasSelectedSlides(null))
            {
                Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
                // The label is shown and messages are pumped so it paints before the synchronous
                // parse. During the parse, ReadProgress keeps updating the label.
                progressLabel.Visible = true;
                System.Windows.Forms.Application.DoEvents();
                SmartLayoutSource obj = SmartLayoutExport.LayoutPublisher.ParseSlideToSmartLayout(slide, ReadProgress, true);
                if (obj == null)
                {
                    MessageDisplay.Show2(StringTable.GetString2(143380), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                }
                else
                {
                    LoadLayoutSource(obj);
                    // Forces the label to 100 before hiding it.
                    ReadProgress(100);
                    progressLabel.Visible = false;
                    System.Windows.Forms.Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Acts only when a source is loaded and the FillPicture radio is checked. The chosen file
        /// path goes to SetFillPicture on the loaded source.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void FillPictureButton_Click(object sender, EventArgs e)
        {
            if (layoutSource != null && autoFillRadio.Checked)
            {
                OpenFileDialog OFD = new OpenFileDialog();
                OFD.Filter = StringTable.GetString2(143402);
                if (OFD.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    layoutSource.SetFillPicture(OFD.FileName);
                }
            }
        }

        /// <summary>
        /// Builds the source and asks for a target file, using the same filter as the open dialog.
        /// Unless validation is skipped, ValidateLayout runs on it; it takes the source by ref and
        /// so may replace it before saving.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SaveButton_Click(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(143254), StringTable.GetString2(143448), StringTable.GetString2(60540), StringTable.GetString2(143458));

            SmartLayoutSource obj = BuildLayoutSource();
            if (obj != null)
            {
                SaveFileDialog SFD = new SaveFileDialog();
                SFD.Filter = StringTable.GetString2(143302);
                if (SFD.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (!skipValidationCheck.Checked)
                    {
                        SmartLayoutExport.LayoutPublisher.ValidateLayout(ref obj);
                    }
                    SmartLayoutExport.LayoutPublisher.SaveLayoutFile(obj, SFD.FileName, StringTable.GetString2(143486));
                }
            }
        }

        /// <summary>
        /// Needs both a built source and a textTypeCombo selection. That selection's ObjValue, cast
        /// to int, is passed to ExportSlide.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExportButton_Click(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(143254), StringTable.GetString2(143510), StringTable.GetString2(60540), StringTable.GetString2(143520));

            SmartLayoutSource obj = BuildLayoutSource();
            if (obj != null && textTypeCombo.SelectedItem != null)
            {
                // Counts are refreshed from the built source before validation runs.
                valueUpDown.Text = obj.TextNum.ToString();
                secondaryToggle.Text = obj.PictureNum.ToString();
                if (!skipValidationCheck.Checked)
                {
                    SmartLayoutExport.LayoutPublisher.ValidateLayout(ref obj);
                }
                string text = string.Empty;
                // An existing template file is reused; otherwise a new one is created and
                // remembered in presentationPath. When templates are not used, the path passed on
                // is empty.
                if (useTemplateCheck.Checked)
                {
                    if (!File.Exists(presentationPath))
                    {
                        presentationPath = CreateTemplateFile();
                    }
                    text = presentationPath;
                }
                progressLabel.Visible = true;
                System.Windows.Forms.Application.DoEvents();
                BaseResult result = SmartLayoutExport.LayoutPublisher.ExportSlide(obj, (int)((ValueItem)textTypeCombo.SelectedItem).ObjValue, ExportProgress, text);
                progressLabel.Visible = false;
                // The result message is shown in a warning box, whether or not the export
                // succeeded.
                MessageDisplay.Show2(result.Message, this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
            }
        }

        /// <summary>
        /// Progress callback for ExportSlide. It formats the percentage into the label and pumps
        /// messages so the label repaints during the blocking export.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExportProgress(int a)
        {
            progressLabel.Text = string.Format(StringTable.GetString2(143548), a);
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Progress callback for slide parsing. It works like ExportProgress but uses a different
        /// format string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ReadProgress(int a)
        {
            progressLabel.Text = string.Format(StringTable.GetString2(143574), a);
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// isCancel is true only when the sender is cancelButton. HandleCommand relies on this by
        /// passing closeButton or cancelButton.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        void ApplyButton_Click(object sender, EventArgs e)
        {
            bool isCancel = ((SyvoMex.PocketControls.PaButton.PaStyleButton)sender == cancelButton);
            if (isCancel)
            {
                UsageTracker.GetInstance().Record(StringTable.GetString2(143254), StringTable.GetString2(143600), StringTable.GetString2(60540), StringTable.GetString2(143610));
            }
            else
            {
                UsageTracker.GetInstance().Record(StringTable.GetString2(143254), StringTable.GetString2(143636), StringTable.GetString2(60540), StringTable.GetString2(143646));
            }
            // With Ctrl held down, every slide is rendered through ApplyToAllSlides instead, and
            // the cancel distinction does not apply.
            if (PowerPointTools2.PowerPointHelpers.IsControlPressed())
            {
                ApplyToAllSlides();
                return;
            }
            SmartLayoutSource obj = BuildLayoutSource();
            if (obj != null && PowerPointTools2.PowerPointHelpers.HasSelectedSlides(null))
            {
                // The first selected slide supplies the layout options for rendering the built
                // source as a new slide.
                Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
                SlideMapping.ExportOptions options = SmartLayoutExport.LayoutPublisher.ReadSlideLayout(slide, true);
                Slide slide2;
                BaseResult baseResult = SmartLayoutExport.LayoutPublisher.RenderSmartLayoutSlide(obj, options, out slide2, null);
                // The cast to bool gives the render's success. On success the original slide is
                // deleted, except through cancel, which keeps it beside the new one.
                if ((bool)baseResult && !isCancel)
                {
                    slide.Delete();
                }
                options.Release();
            }
        }

        /// <summary>
        /// Renders the built source once for every slide in the active presentation. The original
        /// slides are kept and render results are ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ApplyToAllSlides()
        {
            SmartLayoutSource value = BuildLayoutSource();
            if (value != null)
            {
                // Options for all slides are read before any rendering, so slides added by the
                // renders are never enumerated.
                Dictionary<Slide, SlideMapping.ExportOptions> dictionary = new Dictionary<Slide, SlideMapping.ExportOptions>();
                foreach (Slide key in PowerPointHelpers.GetActivePresentation().Slides)
                {
                    dictionary.Add(key, SmartLayoutExport.LayoutPublisher.ReadSlideLayout(key, true));
                }
                // Indices start just past the last existing slide and rise by one per render. For
                // example, with 5 slides the renders get indices 6 through 10.
                int slideIndex = PowerPointHelpers.GetActivePresentation().Slides.Count + 1;
                foreach (KeyValuePair<Slide, SlideMapping.ExportOptions> item in dictionary)
                {
                    SlideMapping.ExportOptions options = item.Value;
                    options.SetSlideIndex(slideIndex);
                    Slide slide;
                    SmartLayoutExport.LayoutPublisher.RenderSmartLayoutSlide(value, options, out slide, null);
                    slideIndex++;
                    options.Release();
                }
            }
        }
    }
}
