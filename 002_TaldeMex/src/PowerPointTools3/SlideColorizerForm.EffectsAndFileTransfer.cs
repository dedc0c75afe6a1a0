/*
 * Event handlers for the animation editing window that read and write name/value tags on
 * PowerPoint shapes and slides, and move animation packages to and from files. Picking an entry in
 * ItemCombo fills DelayTextBox and ScaleTimer with a key and value, and applying writes that pair
 * as a tag on the selected shapes or slides, depending on whether FadeRadio or WipeRadio is
 * checked. A single tag loaded into NameTextBox, whose Tag holds a SlideShapeEntry, can be
 * rewritten or deleted, and all tags on SelectedShapes or CurrentSlide can be cleared. Export and
 * import go through the SlideAnimator singleton, and the elapsed seconds are reported in a
 * message.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

using SyvoMex;
using Resources3;
using App.Common;
using AnimationModels;
using SlideAnimation;
using PowerPointTools2;
using Dialogs3;

using Microsoft.Office.Interop.PowerPoint;

namespace PowerPointTools3
{
    // 动画编辑窗口
    internal partial class SlideColorizerForm : TitleBarForm
    {
        /// <summary>
        /// Fills DelayTextBox, which serves as the tag key, and ScaleTimer, which serves as the tag
        /// value, from the current ItemCombo choice. An item carrying an enum value is mapped
        /// through SceneKind. Text that matches no item is compared with string-table labels
        /// instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnEffectComboChanged(object a, EventArgs b)
        {
            // Items from the list carry a SceneKind in ObjValue. Typed text, or an item without a
            // value, goes to the text-matching branch below.
            var selectedItem = ItemCombo.SelectedItem as ValueItem;
            if (selectedItem != null && selectedItem.ObjValue != null)
            {
                var selectType = (SlideAnimator.SceneKind)selectedItem.ObjValue;
                // SceneKinds are mapped in pairs to a FillScope. For example, SceneTitleText gives
                // DelayTextBox "SceneText" and ScaleTimer "SceneTitleText", because both are enum
                // names produced by ToString.
                if (selectType == SlideAnimator.SceneKind.SceneTitleText || selectType == SlideAnimator.SceneKind.SceneContenText)
                {
                    DelayTextBox.Text = SlideAnimator.FillScope.SceneText.ToString();
                    ScaleTimer.Text = selectType.ToString();
                }
                else if (selectType == SlideAnimator.SceneKind.SceneTextNumber || selectType == SlideAnimator.SceneKind.SceneComplexNumber)
                {
                    DelayTextBox.Text = SlideAnimator.FillScope.SceneNumber.ToString();
                    ScaleTimer.Text = selectType.ToString();
                }
                else if (selectType == SlideAnimator.SceneKind.ScenePicShape || selectType == SlideAnimator.SceneKind.SceneSimpleShape)
                {
                    DelayTextBox.Text = SlideAnimator.FillScope.SceneShape.ToString();
                    ScaleTimer.Text = selectType.ToString();
                }
                else
                {
                    // Any SceneKind outside the six handled ones gets the same default pair as
                    // unmatched text further down.
                    DelayTextBox.Text = StringTable.GetString2(361374);
                    ScaleTimer.Text = StringTable.GetString2(361394);
                }
            }
            else
            {
                // No item value: the displayed text is compared with string-table labels. Each
                // match either fixes both fields or lists every name of an enum as the value.
                if (ItemCombo.Text == StringTable.GetString2(361166))
                {
                    DelayTextBox.Text = StringTable.GetString2(78406);

                    // The field is cleared first, so the check below adds a separator only between
                    // names. Names A, B, C become A, separator, B, separator, C.
                    ScaleTimer.Text = "";
                    foreach (string name in Enum.GetNames(typeof(SlideAnimator.AnimationSolution)))
                    {
                        if (ScaleTimer.Text != "")
                        {
                            ScaleTimer.Text += StringTable.GetString2(56770);
                        }

                        ScaleTimer.Text += name;
                    }
                }
                else if (ItemCombo.Text == StringTable.GetString2(361296))
                {
                    DelayTextBox.Text = StringTable.GetString2(78504);

                    ScaleTimer.Text = "";
                    foreach (string name in Enum.GetNames(typeof(SlideAnimator.AnimationDirection)))
                    {
                        if (ScaleTimer.Text != "")
                        {
                            ScaleTimer.Text += StringTable.GetString2(56770);
                        }

                        ScaleTimer.Text += name;
                    }
                }
                else if (ItemCombo.Text == StringTable.GetString2(361310))
                {
                    DelayTextBox.Text = StringTable.GetString2(78384);

                    ScaleTimer.Text = "";
                    foreach (string name in Enum.GetNames(typeof(SlideAnimator.AnimationGroup)))
                    {
                        if (ScaleTimer.Text != "")
                        {
                            ScaleTimer.Text += StringTable.GetString2(56770);
                        }

                        ScaleTimer.Text += name;
                    }
                }
                else if (ItemCombo.Text == StringTable.GetString2(241800))
                {
                    DelayTextBox.Text = StringTable.GetString2(58118);
                    ScaleTimer.Text = StringTable.GetString2(361416);
                }
                else if (ItemCombo.Text == StringTable.GetString2(361326))
                {
                    DelayTextBox.Text = StringTable.GetString2(78434);
                    ScaleTimer.Text = StringTable.GetString2(78462);
                }
                else if (ItemCombo.Text == StringTable.GetString2(361202))
                {
                    DelayTextBox.Text = StringTable.GetString2(78556);
                    ScaleTimer.Text = StringTable.GetString2(129908);
                }
                else
                {
                    DelayTextBox.Text = StringTable.GetString2(361374);
                    ScaleTimer.Text = StringTable.GetString2(361394);
                }
            }
        }

        /// <summary>
        /// Writes the key in DelayTextBox and the value in ScaleTimer as a tag. With FadeRadio the
        /// targets are the selected shapes; with WipeRadio they are the selected slides. If the
        /// checked radio has no matching selection, nothing is written and no message is shown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyEffectToShapes(object a, EventArgs b)
        {
            // Both fields must be non-empty. If either is empty, a message is shown and nothing is
            // changed.
            if (DelayTextBox.Text == "" || ScaleTimer.Text == "")
            {
                MessageDisplay.Show2(StringTable.GetString2(361442), this);
                return;
            }

            var selectShapes = SelectedShapes;
            if (FadeRadio.Checked && PowerPointHelpers.HasSelectedShapes(null))
            {
                selectShapes = PowerPointHelpers.GetSelectedShapeRange();
                // When the selection reaches into groups, the leaf range replaces the top-level
                // range, so tags land on the picked child shapes.
                if (PowerPointHelpers.SelectionHasChildShapes())
                {
                    selectShapes = PowerPointHelpers.GetSelectedLeafShapeRange();
                }

                if (selectShapes != null && selectShapes.Count > 0)
                {
                    foreach (Shape shape in selectShapes)
                    {
                        var selectObj = ItemCombo.SelectedItem as ValueItem;
                        if (selectObj != null && selectObj.ObjValue != null)
                        {
                            // These defaults are overwritten by Enum.TryParse below. They matter
                            // only for what is written to grouped shapes just before the parse.
                            var t = SlideAnimator.FillScope.SceneShape;
                            var ct = SlideAnimator.SceneKind.SceneSimpleShape;
                            // Grouped shapes first get the SceneShape and SceneSimpleShape pair
                            // under the two fixed keys, so they keep a scope and kind tag even
                            // when the texts do not parse.
                            if (PowerPointHelpers.IsGroupedShape(shape))
                            {
                                PowerPointHelpers.GetTopLevelShape(shape);
                                PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(57988), t.ToString());
                                PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(58044), ct.ToString());
                            }

                            // Both texts must parse as FillScope and SceneKind. The parse is
                            // case-sensitive and also accepts numeric strings. On success, the
                            // texts are stored under the two fixed keys rather than being used as
                            // key and value; otherwise the pair is written as a free tag.
                            if (Enum.TryParse(DelayTextBox.Text, out t) && Enum.TryParse(ScaleTimer.Text, out ct))
                            {
                                PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(57988), DelayTextBox.Text);
                                PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(58044), ScaleTimer.Text);
                            }
                            else
                            {
                                PowerPointHelpers.SetShapeTag(shape, DelayTextBox.Text, ScaleTimer.Text);
                            }
                        }
                        else
                        {
                            // Typed text without a combo value is always written as a plain
                            // key/value tag.
                            PowerPointHelpers.SetShapeTag(shape, DelayTextBox.Text, ScaleTimer.Text);
                        }
                    }
                }
            }
            else if (WipeRadio.Checked && PowerPointHelpers.HasSelectedSlides(null))
            {
                var selectSlides = PowerPointHelpers.GetSelectedSlides();
                if (selectSlides != null && selectSlides.Count > 0)
                {
                    foreach (Slide slide in selectSlides)
                    {
                        // Slides receive the raw pair. No enum parsing or fixed keys apply here.
                        PowerPointHelpers.SetSlideTag(slide, DelayTextBox.Text, ScaleTimer.Text);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the single tag loaded into NameTextBox, identified by the entry's key. A slide
        /// source wins over a shape source when both are set. With no entry, or with neither source
        /// set, nothing happens.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RemoveDetailItem(object a, EventArgs b)
        {
            var itemEntry = NameTextBox.Tag as SlideShapeEntry;
            if (itemEntry != null)
            {
                if (itemEntry.SourceSlide != null)
                {
                    PowerPointHelpers.DeleteSlideTag(itemEntry.SourceSlide, itemEntry.Tag.Key);
                }
                else if (itemEntry.SourceShape != null)
                {
                    PowerPointHelpers.DeleteShapeTag(itemEntry.SourceShape, itemEntry.Tag.Key);
                }
            }
        }

        /// <summary>
        /// Clears every tag on SelectedShapes when that collection is non-null, otherwise on
        /// CurrentSlide. It ignores the radio buttons and the live PowerPoint selection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DeleteTargets(object a, EventArgs b)
        {
            if (SelectedShapes != null)
            {
                foreach (Shape shape in SelectedShapes)
                {
                    PowerPointHelpers.ClearShapeTags(shape);
                }
            }
            else if (CurrentSlide != null)
            {
                PowerPointHelpers.ClearSlideTags(CurrentSlide, false);
            }
        }

        /// <summary>
        /// Counterpart of RemoveDetailItem: stores NameTextBox.Text as the new value under the
        /// entry's existing key, checking the slide before the shape. Empty text is written as it
        /// is.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyDetailText(object a, EventArgs b)
        {
            var itemEntry = NameTextBox.Tag as SlideShapeEntry;
            if (itemEntry != null)
            {
                if (itemEntry.SourceSlide != null)
                {
                    PowerPointHelpers.SetSlideTag(itemEntry.SourceSlide, itemEntry.Tag.Key, NameTextBox.Text);
                }
                else if (itemEntry.SourceShape != null)
                {
                    PowerPointHelpers.SetShapeTag(itemEntry.SourceShape, itemEntry.Tag.Key, NameTextBox.Text);
                }
            }
        }

        /// <summary>
        /// Shows the tag of the clicked gallery item, using ItemIndex directly as the index into
        /// PreviewHost.Items.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnGalleryItemClick(object a, ClickEventArgs b)
        {
            ShowTagValue(PreviewHost.Items[b.ItemIndex]);
        }

        /// <summary>
        /// Exports animations to files. With shapes selected, the whole selected range is saved as
        /// one package, but only if it has at least one effect. With slides selected, holding Ctrl
        /// asks for a folder and exports each slide there; otherwise each animated slide is
        /// selected and gets its own save dialog.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ExportShapesOrSlides(object a, EventArgs b)
        {
            ShapeRange topShapeGroup = null;
            if (PowerPointHelpers.HasSelectedShapes(null))
            {
                topShapeGroup = PowerPointHelpers.GetSelectedShapeRange();
                // A shape selection without any effect only gets a message; no dialog opens.
                if (PowerPointHelpers.ShapeRangeHasAnyEffect(topShapeGroup))
                {
                    if (topShapeGroup != null)
                    {
                        var saveDialog = new SaveFileDialog();
                        saveDialog.Title = StringTable.GetString2(238642);
                        saveDialog.Filter = StringTable.GetString2(361472);
                        if (saveDialog.ShowDialog() == DialogResult.OK)
                        {
                            var stopwatch = Stopwatch.StartNew();
                            var newFileName = saveDialog.FileName;
                            SlideAnimator.GetInstance().ExportShapePackage(topShapeGroup, newFileName, true);
                            stopwatch.Stop();
                            MessageDisplay.Show2(string.Format(StringTable.GetString2(238740), stopwatch.Elapsed.TotalSeconds), this);

                            // Runs only after a confirmed save: the exported shapes are passed to
                            // TagShapes with an empty string.
                            SlideAnimator.GetInstance().TagShapes(topShapeGroup, "");
                        }
                    }
                    else
                    {
                        MessageDisplay.Show2(StringTable.GetString2(238770), this);
                    }
                }
                else
                {
                    MessageDisplay.Show2(StringTable.GetString2(238612), this);
                }
            }
            else if (PowerPointHelpers.HasSelectedSlides(null))
            {
                var selectedSlides = PowerPointHelpers.GetSelectedSlides();
                var targetPath = "";
                // Ctrl is read once here and decides folder mode for every slide in this run.
                var exportToFolder = PowerPointHelpers.IsControlPressed();
                if (exportToFolder)
                {
                    var folderDialog = new FolderBrowserDialog();
                    folderDialog.Description = StringTable.GetString2(64384);
                    if (folderDialog.ShowDialog() == DialogResult.OK)
                    {
                        targetPath = folderDialog.SelectedPath;
                    }
                }

                var stopwatch = Stopwatch.StartNew();
                foreach (Slide slide in selectedSlides)
                {
                    // If Ctrl was held but the folder dialog was cancelled, targetPath stays
                    // empty, so each animated slide falls back to its own save dialog.
                    if (exportToFolder && !string.IsNullOrEmpty(targetPath))
                    {
                        SlideAnimator.GetInstance().ExportSlide(slide, targetPath, true);
                    }
                    else if (PowerPointHelpers.HasAnimationsOnSlide(slide))
                    {
                        // The slide is selected and pending window messages are processed, so it
                        // is on screen before its save dialog opens.
                        slide.Select();
                        System.Windows.Forms.Application.DoEvents();

                        // Shapes.Range with the index omitted returns every shape on the slide, so
                        // the package covers the whole slide.
                        topShapeGroup = slide.Shapes.Range(Type.Missing);
                        var saveDialog = new SaveFileDialog();
                        saveDialog.Title = StringTable.GetString2(238642);
                        saveDialog.Filter = StringTable.GetString2(361472);
                        if (saveDialog.ShowDialog() == DialogResult.OK)
                        {
                            var slideStopwatch = Stopwatch.StartNew();
                            var newFileName = saveDialog.FileName;
                            SlideAnimator.GetInstance().ExportShapePackage(topShapeGroup, newFileName, true);
                            slideStopwatch.Stop();
                            MessageDisplay.Show2(string.Format(StringTable.GetString2(238740), slideStopwatch.Elapsed.TotalSeconds), this);
                        }
                    }
                }

                // The total time is shown after the loop even if every dialog was cancelled or no
                // slide had animations. This comes in addition to the per-slide times shown in the
                // dialog path.
                stopwatch.Stop();
                MessageDisplay.Show2(string.Format(StringTable.GetString2(238740), stopwatch.Elapsed.TotalSeconds), this);
            }
        }

        /// <summary>
        /// Inserts animation packages from files chosen in an open dialog. Multiple selection is
        /// enabled only while Ctrl is held, and that same flag is passed to InsertAnimationFromFile
        /// for each file, in the order FileNames returns them. One message reports the total
        /// seconds once the dialog is confirmed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ImportAnimationFiles(object a, EventArgs b)
        {
            var openDialog = new OpenFileDialog();
            openDialog.Title = StringTable.GetString2(361542);
            openDialog.Multiselect = PowerPointHelpers.IsControlPressed();
            openDialog.Filter = StringTable.GetString2(361472);
            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                var stopwatch = Stopwatch.StartNew();
                if (openDialog.FileNames.Length > 0)
                {
                    foreach (string fileName in openDialog.FileNames)
                    {
                        SlideAnimator.GetInstance().InsertAnimationFromFile(fileName, true, "", false, "", openDialog.Multiselect);
                    }
                }

                stopwatch.Stop();
                MessageDisplay.Show2(string.Format(StringTable.GetString2(238916), stopwatch.Elapsed.TotalSeconds), this);
            }
        }
    }
}
