/*
 * Handles the task pane's control events: each handler keeps paired text boxes and sliders in
 * step, enables or disables dependent controls, and then calls RequestUpdate with an integer mask.
 * RequestUpdate either arranges the selected PowerPoint shapes at once through the shared
 * ShapeArranger, when hasPendingChanges is set, or writes the form's values into the settings of
 * the selected list entry. ReadSettingsFromForm is the single place where controls become
 * LayoutSettings, and ValidateSelectedShapes re-reads the PowerPoint selection when the cached
 * shapes can't be read. Handlers clear isRefreshing before requesting an update, and the arranging
 * paths set it. OnApplyClicked, RefreshSelectionAsync and RefreshSelectedShapes keep the
 * arranger's stored paths and the form in line with the list selection and the shape selection.
 */
using System;
using Microsoft.Office.Core;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace AnimationSettings2
{
    internal partial class AnimationTaskPane : WebViewBase.BrowserHostControl {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SyncRotationFromText(object a, EventArgs b) {
            // The slider works in tenths, shifted up by MaxValue so that negative text values map
            // to non-negative positions. For example, with MaxValue 90 and text "45", the slider
            // gets (45 + 90) * 10 = 1350. OnEndPageSliderChanged applies the inverse mapping.
            int val = Convert.ToInt32((Convert.ToSingle(endPageInput.Text) + Convert.ToInt32(endPageInput.MaxValue)) * 10.0f);
            // The slider is written only when it differs, so a change that started at the slider
            // and came back through OnEndPageSliderChanged does not set the same value again.
            if (val != endPageTrackBar.Value) {
                endPageTrackBar.Value = val;
            }
            // Clearing isRefreshing first lets RequestUpdate take its live-arrange path when
            // hasPendingChanges is set. Every handler below follows this same pattern.
            isRefreshing = false;
            RequestUpdate(8);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRotationStepChanged(object a, EventArgs b) {
            isRefreshing = false;
            RequestUpdate(16);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnEndPageSliderChanged(object a, EventArgs b) {
            // This is the inverse of the mapping in SyncRotationFromText: 1350 / 10 - 90 gives the
            // text "45".
            endPageInput.Text = ((float)endPageTrackBar.Value / 10.0f - endPageInput.MaxValue).ToString();
            SyncRotationFromText(null, EventArgs.Empty);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyWidthSettings(object a, EventArgs b) {
            // Convert.ToInt32 on the text throws if the box holds non-integer text.
            int val = Convert.ToInt32(durationInput.Text);
            if (val != durationTrackBar.Value) {
                durationTrackBar.Value = val;
            }
            // Below 200 the range is fixed at 1..200. At 200 or above, the maximum becomes the
            // next hundred above the value: 250 gives mult 3 and a maximum of 300, and 200 also
            // gives 300. The upper bound therefore always leaves room above the current value.
            if (val < 200) {
                durationInput.MinValue = 1.0;
                durationInput.MaxValue = 200.0;
                durationTrackBar.RangeMinimum = 1;
                durationTrackBar.RangeMaximum = 200;
            }
            else {
                // Integer division rounds the value down to whole hundreds before one more hundred
                // is added.
                int mult = val / 100 + 1;
                durationInput.MinValue = 1.0;
                durationInput.MaxValue = 100 * mult;
                durationTrackBar.RangeMinimum = 1;
                durationTrackBar.RangeMaximum = 100 * mult;
            }
            isRefreshing = false;
            // The value 31 has bits 1, 2, 4, 8 and 16 all set, which is the same mask
            // ApplyShapeChanges passes to Arrange.
            RequestUpdate(31);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyHeightSettings(object a, EventArgs b) {
            int val = Convert.ToInt32(repeatInput.Text);
            if (val != repeatTrackBar.Value) {
                repeatTrackBar.Value = val;
            }
            // The threshold here is 100 rather than 200. A value of 99 keeps the range at 1..100,
            // while 100 gives mult 2 and a maximum of 200.
            if (val < 100) {
                repeatInput.MinValue = 1.0;
                repeatInput.MaxValue = 100.0;
                repeatTrackBar.RangeMinimum = 1;
                repeatTrackBar.RangeMaximum = 100;
            }
            else {
                int mult = val / 100 + 1;
                repeatInput.MinValue = 1.0;
                repeatInput.MaxValue = 100 * mult;
                repeatTrackBar.RangeMinimum = 1;
                repeatTrackBar.RangeMaximum = 100 * mult;
            }
            isRefreshing = false;
            RequestUpdate(31);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDurationSliderChanged(object a, EventArgs b) {
            durationInput.Text = durationTrackBar.Value.ToString();
            ApplyWidthSettings(null, EventArgs.Empty);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateHeightText(object a, EventArgs b) {
            repeatInput.Text = repeatTrackBar.Value.ToString();
            ApplyHeightSettings(null, EventArgs.Empty);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyEnabledStates(object a, EventArgs b) {
            // Each input pair is enabled only with its radio button. This matches
            // ReadSettingsFromForm, which takes ZoomFactor from repeatInput when infiniteRadio is
            // checked and from durationInput otherwise.
            repeatInput.Enabled = infiniteRadio.Checked;
            repeatTrackBar.Enabled = infiniteRadio.Checked;
            durationInput.Enabled = repeatRadio.Checked;
            durationTrackBar.Enabled = repeatRadio.Checked;
            autoAdvanceCheck.Enabled = !repeatRadio.Checked;
            loopCheck.Enabled = !repeatRadio.Checked;
            // While repeatRadio disables loopCheck, the box is forced on. As a result,
            // ReadSettingsFromForm always writes UseSmoothCorners = true in that mode.
            if (!loopCheck.Enabled) {
                loopCheck.Checked = true;
            }
            isRefreshing = false;
            RequestUpdate(31);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLockAspectChanged(object a, EventArgs b) {
            isRefreshing = false;
            RequestUpdate(4);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnGridOptionChanged(object a, EventArgs b) {
            isRefreshing = false;
            RequestUpdate(4);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAlignOptionChanged(object a, EventArgs b) {
            isRefreshing = false;
            RequestUpdate(4);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSpacingChanged(object a, EventArgs b) {
            isRefreshing = false;
            RequestUpdate(8);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnMarginChanged(object a, EventArgs b) {
            isRefreshing = false;
            RequestUpdate(31);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTransitionChanged(object a, EventArgs b) {
            isRefreshing = false;
            RequestUpdate(2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAnchorChanged(object a, EventArgs b) {
            isRefreshing = false;
            RequestUpdate(16);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyRotateEnabled(object a, EventArgs b) {
            // delayInput feeds MinHeight in ReadSettingsFromForm. It is still read there while
            // disabled, so its last text keeps being used.
            delayInput.Enabled = timingCheck.Checked;
            isRefreshing = false;
            RequestUpdate(16);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSkewChanged(object a, EventArgs b) {
            isRefreshing = false;
            RequestUpdate(31);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyHeightLockEnabled(object a, EventArgs b) {
            intervalInput.Enabled = repeatCheck.Checked;
            isRefreshing = false;
            RequestUpdate(2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFlipChanged(object a, EventArgs b) {
            isRefreshing = false;
            RequestUpdate(8);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyHueEnabledStates(object a, EventArgs b) {
            // soundComboBox and speedInput feed MaxColumns and PaddingLeft in
            // ReadSettingsFromForm, whether or not they are enabled.
            soundComboBox.Enabled = soundCheck.Checked;
            speedInput.Enabled = soundCheck.Checked;
            isRefreshing = false;
            RequestUpdate(4);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyOpacityEnabled(object a, EventArgs b) {
            offsetInput.Enabled = hideAfterCheck.Checked;
            isRefreshing = false;
            RequestUpdate(31);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyHueRangeByIndex(object a, EventArgs b) {
            // The selected index sets speedInput's upper bound: index 0 gives 100, indexes 1 to 3
            // give 255, and index 4 gives 360. Any other index, including -1 for no selection,
            // falls back to 100. The same index is stored as MaxColumns by ReadSettingsFromForm.
            int idx = soundComboBox.SelectedIndex;
            if (idx == 0) {
                speedInput.InputMode = App.Controls2.NumericTextBox.InputType.Integer;
                speedInput.MaxValue = 100.0;
            }
            else if (idx >= 1 && idx <= 3) {
                speedInput.InputMode = App.Controls2.NumericTextBox.InputType.Integer;
                speedInput.MaxValue = 255.0;
            }
            else if (idx == 4) {
                speedInput.InputMode = App.Controls2.NumericTextBox.InputType.Integer;
                speedInput.MaxValue = 360.0;
            }
            else {
                speedInput.InputMode = App.Controls2.NumericTextBox.InputType.Integer;
                speedInput.MaxValue = 100.0;
            }
            isRefreshing = false;
            RequestUpdate(4);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCropChanged(object a, EventArgs b) {
            isRefreshing = false;
            RequestUpdate(4);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFillChanged(object a, EventArgs b) {
            isRefreshing = false;
            RequestUpdate(16);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnOutlineChanged(object a, EventArgs b) {
            isRefreshing = false;
            RequestUpdate(16);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnApplyClicked(object a, EventArgs b) {
            // When live updates are off (hasPendingChanges false), changes have only been stored,
            // so the arrangement is run here. When they are on, the shapes were already arranged
            // by RequestUpdate.
            if (!hasPendingChanges) {
                ApplyShapeChanges(null, EventArgs.Empty);
            }
            // Records a usage entry built from four string-table values. The last value is picked
            // by whether LineWidth, which comes from pageCountInput, is at most 1.
            Telemetry.Usage.UsageTracker.GetInstance().Record(
                Resources3.StringTable.GetString2(169572),
                Resources3.StringTable.GetString2(169580),
                Resources3.StringTable.GetString2(60540),
                ShapeArrangement.ShapeArranger.GetInstance().LayoutOptions.LineWidth <= 1 ?
                Resources3.StringTable.GetString2(169606) :
                Resources3.StringTable.GetString2(169588)
            );
            // Re-reads the PowerPoint selection afterwards, which also clears isRefreshing.
            RefreshSelectedShapes();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyShapeChanges(object a, EventArgs b) {
            // Skipped while isRefreshing is set, so it does not arrange again after an arrangement
            // has already started and not yet been cleared by a handler or RefreshSelectedShapes.
            if (!isRefreshing) {
                ShapeArrangement.ShapeArranger arranger = ShapeArrangement.ShapeArranger.GetInstance();
                ShapeArrangement.ShapeArranger.LayoutSettings settings = arranger.LayoutOptions;
                // Pulls every control value into the settings obtained from the arranger's
                // LayoutOptions before arranging.
                ReadSettingsFromForm(ref settings);
                App.Templates.TemplateCache.PageData sel = null;
                List<App.Rendering.GridCell> selected = effectListView.GetSelectedItems();
                if (selected != null && selected.Count > 0) {
                    // Only the first selected list item is used, and its UserData is expected to
                    // be a PageData.
                    DiagramShapes.ShapeItem gm = (DiagramShapes.ShapeItem)selected[0];
                    sel = (App.Templates.TemplateCache.PageData)gm.UserData;
                }
                // UseStoredPaths (template mode) is decided by the list selection before validation, so it is set
                // even when validation fails.
                arranger.LayoutOptions.UseStoredPaths = sel != null;
                // If the cached shapes can't be read and PowerPoint has no shape selected, a
                // warning is shown. isRefreshing stays false, so Apply can be tried again.
                if (!ValidateSelectedShapes()) {
                    Dialogs3.MessageDisplay.Show2(
                        Resources3.StringTable.GetString2(169624), null,
                        Resources3.StringTable.GetString2(55902),
                        Dialogs3.MessageDisplay.MessageButtons.OK,
                        true, true,
                        Resources3.StringTable.GetString2(55914),
                        Resources3.StringTable.GetString2(55922),
                        -1, false, Resources3.StringTable.GetString2(55914), false,
                        Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
                    return;
                }
                ShapeArrangement.ShapeArranger.GetInstance().Arrange(selectedShapes, 31);
                // Setting isRefreshing after a successful Arrange blocks a second
                // ApplyShapeChanges until a handler clears the flag.
                isRefreshing = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshSelectionAsync(object a) {
            try {
                applyButton.Enabled = true;
                App.Templates.TemplateCache.PageData sel = null;
                List<App.Rendering.GridCell> selected = effectListView.GetSelectedItems();
                if (selected != null && selected.Count > 0) {
                    DiagramShapes.ShapeItem gm = (DiagramShapes.ShapeItem)selected[0];
                    sel = (App.Templates.TemplateCache.PageData)gm.UserData;
                }
                if (sel != null) {
                    List<List<ShapeArrangement.ShapeArranger.PathSection>> seElss = new List<List<ShapeArrangement.ShapeArranger.PathSection>>();
                    // CopyTo fills the arranger's LayoutOptions and collects the entry's stored
                    // path sections into seElss.
                    sel.CopyTo(ref ShapeArrangement.ShapeArranger.GetInstance().LayoutOptions, ref seElss);
                    // Stored paths are loaded and used only when the entry actually has some.
                    // Otherwise the arranger falls back to the current shapes.
                    if (seElss.Count > 0) {
                        ShapeArrangement.ShapeArranger.GetInstance().LoadPaths(seElss);
                        ShapeArrangement.ShapeArranger.GetInstance().LayoutOptions.UseStoredPaths = true;
                    }
                    else {
                        // currentEntry still holds the previously shown entry at this point, so
                        // the shape list is reset only when moving away from an entry.
                        if (currentEntry != null)
                            ShapeArrangement.ShapeArranger.GetInstance().ResetShapeList();
                        // Stored paths are used when fewer than two shapes are selected, including
                        // when no shapes are selected at all.
                        ShapeArrangement.ShapeArranger.GetInstance().LayoutOptions.UseStoredPaths = selectedShapes == null || selectedShapes.Count < 2;
                    }
                    PopulateControls(sel.Settings);
                }
                else {
                    if (currentEntry != null)
                        ShapeArrangement.ShapeArranger.GetInstance().ResetShapeList();
                    // A list item is selected but carries no entry. Here a null selectedShapes
                    // gives UseStoredPaths true, whereas the no-selection branch below gives false
                    // for the same case.
                    if (selected != null && selected.Count > 0) {
                        ShapeArrangement.ShapeArranger.GetInstance().LayoutOptions.UseStoredPaths = selectedShapes == null || selectedShapes.Count < 2;
                    }
                    else {
                        ShapeArrangement.ShapeArranger.GetInstance().LayoutOptions.UseStoredPaths = selectedShapes != null && selectedShapes.Count < 2;
                        // With nothing selected in the list, the form is refilled from the
                        // arranger's own LayoutOptions instead of an entry.
                        PopulateControls(ShapeArrangement.ShapeArranger.GetInstance().LayoutOptions);
                    }
                }
                currentEntry = sel;
                // The text is parsed as a double before rounding, so decimal text is accepted.
                // Convert.ToInt32 rounds halves to even, so 2.5 gives 2.
                int idCmd = Convert.ToInt32(Convert.ToDouble(pageCountInput.Text));
                try {
                    // More than one page shows soundLayout and chooses the expanded height. A
                    // value of 1 or less hides it and chooses the collapsed height.
                    if (idCmd > 1) {
                        currentPanelHeight = expandedHeight;
                        soundLayout.Visible = true;
                    }
                    else {
                        currentPanelHeight = collapsedHeight;
                        soundLayout.Visible = false;
                    }
                    // The extra height is added to contentPanel only while toggleButton is pushed.
                    // Otherwise the panel shrinks to baseHeight.
                    if (toggleButton.Pushed) {
                        contentPanel.Height = baseHeight + (idCmd > 1 ? expandedHeight : collapsedHeight);
                    }
                    else {
                        contentPanel.Height = baseHeight;
                    }
                }
                catch { }
            }
            catch (SystemException ex) {
                ActivityLogging.XmlActivityLogger.GetInstance().WriteEntry(Resources3.StringTable.GetString2(169642), ex.Message, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RequestUpdate(int a) {
            // Live path: the flag is set before arranging, so a nested call made while
            // isRefreshing is still set goes to the store-only branch below. The mask a is passed
            // unchanged to Arrange.
            if (hasPendingChanges && !isRefreshing) {
                isRefreshing = true;
                ShapeArrangement.ShapeArranger arranger = ShapeArrangement.ShapeArranger.GetInstance();
                ShapeArrangement.ShapeArranger.LayoutSettings settings = arranger.LayoutOptions;
                ReadSettingsFromForm(ref settings);
                // If validation fails, the method returns with isRefreshing still set. The next
                // handler clears it.
                if (!ValidateSelectedShapes()) {
                    return;
                }
                ShapeArrangement.ShapeArranger.GetInstance().Arrange(selectedShapes, a);
                return;
            }
            // Store-only path: the form values are written into the current entry's Settings, so
            // the entry keeps the edits until Apply. Any exception here, such as a conversion
            // failure in ReadSettingsFromForm, is swallowed and the edit is dropped.
            try {
                App.Templates.TemplateCache.PageData sel = null;
                if (isWebMode) {
                    // In web mode the entry is looked up by currentKey instead of the list
                    // selection.
                    sel = entriesByKey[currentKey];
                    if (sel != null)
                        ReadSettingsFromForm(ref sel.Settings);
                }
                else {
                    List<App.Rendering.GridCell> selected = effectListView.GetSelectedItems();
                    if (selected != null && selected.Count > 0) {
                        DiagramShapes.ShapeItem gm = (DiagramShapes.ShapeItem)selected[0];
                        sel = (App.Templates.TemplateCache.PageData)gm.UserData;
                    }
                    if (sel != null) {
                        ReadSettingsFromForm(ref sel.Settings);
                        DiagramShapes.ShapeItem gm = (DiagramShapes.ShapeItem)selected[0];
                        // The updated entry is assigned back to the first selected item's
                        // UserData.
                        gm.UserData = sel;
                    }
                }
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshSelectedShapes() {
            // Clears isRefreshing first, so the next ApplyShapeChanges or live RequestUpdate can
            // run.
            isRefreshing = false;
            // The previous selection is snapshotted into shapeList only when it was non-empty.
            // Otherwise the older snapshot is kept for comparison.
            if (selectedShapes != null && selectedShapes.Count > 0) {
                if (shapeList != null)
                    shapeList.Clear();
                shapeList = new List<Microsoft.Office.Interop.PowerPoint.Shape>(selectedShapes.ToArray());
            }
            selectedShapes = ShapeArrangement.ShapeArranger.GetInstance().ListShapes(PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange());
            // The selection counts as unchanged when the counts match and every old shape is found
            // in the new list, whatever the order. For example, {A,B} to {B,A} is unchanged, while
            // {A,B} to {A,C} fails on B.
            bool sm = shapeList != null && shapeList.Count == selectedShapes.Count;
            if (sm) {
                for (int i = 0; i < shapeList.Count; i++) {
                    if (ShapeArrangement.ShapeArranger.GetInstance().IndexOfShapeInList(selectedShapes, shapeList[i], false) == -1) {
                        sm = false;
                        break;
                    }
                }
            }
            // Only on a changed selection is the arranger reloaded, from the list entry's stored
            // paths or by resetting its shape list. Unlike RefreshSelectionAsync, LoadPaths is
            // called here even when no paths were copied.
            if (!sm) {
                App.Templates.TemplateCache.PageData sel = null;
                List<App.Rendering.GridCell> selected = effectListView.GetSelectedItems();
                if (selected != null && selected.Count > 0) {
                    DiagramShapes.ShapeItem gm = (DiagramShapes.ShapeItem)selected[0];
                    sel = (App.Templates.TemplateCache.PageData)gm.UserData;
                }
                if (sel != null) {
                    List<List<ShapeArrangement.ShapeArranger.PathSection>> seElss = new List<List<ShapeArrangement.ShapeArranger.PathSection>>();
                    sel.CopyTo(ref ShapeArrangement.ShapeArranger.GetInstance().LayoutOptions, ref seElss);
                    ShapeArrangement.ShapeArranger.GetInstance().LoadPaths(seElss);
                }
                else {
                    ShapeArrangement.ShapeArranger.GetInstance().ResetShapeList();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadSettingsFromForm(ref ShapeArrangement.ShapeArranger.LayoutSettings a) {
            // While isLoadingSettings is set, the target is left unchanged.
            if (isLoadingSettings)
                return;
            a.ShowGrid = !noAnimationRadio.Checked;
            a.AllowResize = !noTransitionRadio.Checked;
            a.UseSmoothCorners = loopCheck.Checked;
            float w1xh = Convert.ToSingle(widthInput.Text);
            float w2xh = Convert.ToSingle(heightInput.Text);
            // Width gets the smaller value and Height the larger, whichever box holds which. For
            // example, entries of 30 and 20 give Width 20 and Height 30.
            a.DefaultCellSize.Width = Math.Min(w1xh, w2xh);
            a.DefaultCellSize.Height = Math.Max(w1xh, w2xh);
            // The radio groups become counts by their order: 1 to 3 for MinRows, and 1 to 5 for
            // MinColumns. The last value is used when no earlier radio button in the chain is
            // checked.
            a.MinRows = fadeInRadio.Checked ? 1 : flyInRadio.Checked ? 2 : 3;
            a.MinColumns = dissolveRadio.Checked ? 1 : wipeRadio.Checked ? 2 : splitRadio.Checked ? 3 : pushRadio.Checked ? 4 : 5;
            a.ShowShadows = timingCheck.Checked;
            a.PaddingTop = Convert.ToSingle(endPageInput.Text);
            a.ShowNotes = repeatCheck.Checked;
            // Parsed as a double and then rounded, so decimal text is accepted. This is the same
            // value RefreshSelectionAsync reads to choose the panel height.
            a.LineWidth = Convert.ToInt32(Convert.ToDouble(pageCountInput.Text));
            a.MaxWidth = Convert.ToSingle(pageStepInput.Text);
            a.MinHeight = Convert.ToSingle(delayInput.Text);
            a.MaxHeight = Convert.ToSingle(intervalInput.Text);
            a.ZoomFactor = Convert.ToInt32(infiniteRadio.Checked ? Convert.ToDouble(repeatInput.Text) : Convert.ToDouble(durationInput.Text));
            a.ShowBorder = repeatRadio.Checked;
            a.ShowLabels = !noDirectionRadio.Checked;
            if (horizontalRadio.Checked) {
                a.SpacingRows = 0;
            }
            else {
                // The combo index is shifted by one so that 0 stays reserved for horizontalRadio.
                // An index of -1 for no selection also yields 0.
                a.SpacingRows = directionComboBox.SelectedIndex + 1;
            }
            a.MinWidth = Convert.ToSingle(loopInput.Text);
            a.UseDashedLines = hideAfterCheck.Checked;
            // Parsed through double like LineWidth, so text such as "3.0" is accepted before
            // rounding.
            a.MaxRows = Convert.ToInt32(Convert.ToDouble(offsetInput.Text));
            a.ShowHiddenShapes = soundCheck.Checked;
            a.MaxColumns = soundComboBox.SelectedIndex;
            a.PaddingLeft = Convert.ToSingle(speedInput.Text);
            a.ShowTitles = autoAdvanceCheck.Checked;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ValidateSelectedShapes() {
            bool bl;
            try {
                // Reading Name on each cached shape makes any shape that can no longer be accessed
                // throw. A null selectedShapes also throws here and takes the same recovery path.
                foreach (Microsoft.Office.Interop.PowerPoint.Shape s in selectedShapes) {
                    string name = s.Name;
                }
                bl = true;
            }
            catch {
                // If the cached shapes can't be read but PowerPoint still has a selection, the
                // cache is replaced with it and reported as valid without being checked again. If
                // nothing is selected, false is returned.
                if (PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null)) {
                    selectedShapes = ShapeArrangement.ShapeArranger.GetInstance().ListShapes(PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange());
                    bl = true;
                }
                else {
                    return false;
                }
            }
            return bl;
        }
    }
}
