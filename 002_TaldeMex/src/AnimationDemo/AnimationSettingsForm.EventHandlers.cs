/*
 * Event handlers for an animation settings dialog. They keep slider-style controls in step with
 * text boxes that show the value divided by 100, load and save timing presets through a combo box
 * and a settings store, and reorder the effects in a checked list together with their places in
 * the PowerPoint animation sequence. The static helpers gather effects from the current shape or
 * slide selection, then stagger their trigger delays or scale their timings. GetSelectedEffects
 * feeds ApplyDelayStagger and ScaleSelectedTimings. The shared `initializing` flag stops the
 * refresh handlers during setup, and the preset combo's DropDownStyle switches between editable
 * and list-only to mark whether a preset name is being typed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Microsoft.Office.Interop.PowerPoint;
using SyvoMex;

namespace AnimationDemo
{
    internal partial class AnimationSettingsForm : App.Common.TitleBarForm
    {
        /// <summary>
        /// Each panel's visibility tracks one radio button's Checked state on its own, so a panel
        /// is hidden whenever its button is unchecked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdatePanelVisibility(object sender, EventArgs e)
        {
            durationOptionControl.Visible = previewRadioButton.Checked;
            colorOptionControl.Visible = effectsSelectedRadioButton.Checked;
            panelOne.Visible = effectsAllRadioButton.Checked;
        }
        /// <summary>
        /// The slider stores hundredths, so a value of 150 shows as 1.5. The text uses a format
        /// string taken from the string table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateSpeedText(object sender, EventArgs e)
        {
            var text = Convert.ToSingle(musicScaleSlider.Value / 100.0f).ToString(Resources3.StringTable.GetString2(56786));
            musicScaleBox.Text = text;
        }
        /// <summary>
        /// Reverse of UpdateSpeedText: "1.5" becomes 150. Parsing uses the current culture, and
        /// Convert.ToInt32 rounds halves to even. Text that is not a number, or a result outside
        /// the slider's range, throws and is swallowed, so the slider keeps its old value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateSpeedSpin(object sender, EventArgs e)
        {
            try
            {
                musicScaleSlider.Value = Convert.ToInt32(Convert.ToSingle(musicScaleBox.Text) * 100.0f);
            }
            catch
            { }
        }
        /// <summary>
        /// Same hundredths conversion as UpdateSpeedSpin, from delaySpinBox into
        /// anchorListSelector. Bad text or an out-of-range value leaves the control unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateDelaySpin(object sender, EventArgs e)
        {
            try
            {
                anchorListSelector.Value = Convert.ToInt32(Convert.ToSingle(delaySpinBox.Text) * 100.0f);
            }
            catch
            { }
        }
        /// <summary>
        /// Shows anchorListSelector's hundredths as a decimal in delaySpinBox, for example 25
        /// becomes 0.25.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateDelayText(object sender, EventArgs e)
        {
            var text = Convert.ToSingle(anchorListSelector.Value / 100.0f).ToString(Resources3.StringTable.GetString2(56786));
            delaySpinBox.Text = text;
        }
        /// <summary>
        /// The two panels are set independently, so both can be hidden at once when neither radio
        /// button is checked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateModePanels(object sender, EventArgs e)
        {
            absoluteOptionsPanel.Visible = absoluteRadio.Checked;
            overrideOptionsPanel.Visible = loopRadioButton.Checked;
        }
        /// <summary>
        /// Shows absoluteValueUpDown's hundredths in durationText, for example 200 becomes 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateDurationText(object sender, EventArgs e)
        {
            var text = Convert.ToSingle(absoluteValueUpDown.Value / 100.0f).ToString(Resources3.StringTable.GetString2(56786));
            durationText.Text = text;
        }
        /// <summary>
        /// Writes durationText back into absoluteValueUpDown times 100. Parse or range failures are
        /// ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateDurationSpin(object sender, EventArgs e)
        {
            try
            {
                absoluteValueUpDown.Value = Convert.ToInt32(Convert.ToSingle(durationText.Text) * 100.0f);
            }
            catch
            { }
        }
        /// <summary>
        /// Reads delayNumericBox and writes amountSpin, which is the control UpdateRepeatText
        /// formats back into delayNumericBox.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateRepeatSpin(object sender, EventArgs e)
        {
            try
            {
                amountSpin.Value = Convert.ToInt32(Convert.ToSingle(delayNumericBox.Text) * 100.0f);
            }
            catch
            { }
        }
        /// <summary>
        /// Formats amountSpin's hundredths into delayNumericBox, for example 50 becomes 0.5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateRepeatText(object sender, EventArgs e)
        {
            var text = Convert.ToSingle(amountSpin.Value / 100.0f).ToString(Resources3.StringTable.GetString2(56786));
            delayNumericBox.Text = text;
        }
        /// <summary>
        /// Formats repeatSpin's hundredths into amountText. UpdateAmountSpin is the reverse of
        /// this.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateAmountText(object sender, EventArgs e)
        {
            var text = Convert.ToSingle(repeatSpin.Value / 100.0f).ToString(Resources3.StringTable.GetString2(56786));
            amountText.Text = text;
        }
        /// <summary>
        /// Parses amountText into repeatSpin times 100. Any exception leaves repeatSpin as it was.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateAmountSpin(object sender, EventArgs e)
        {
            try
            {
                repeatSpin.Value = Convert.ToInt32(Convert.ToSingle(amountText.Text) * 100.0f);
            }
            catch
            { }
        }
        /// <summary>
        /// Returns the combo to list-only mode, ending any name editing started by
        /// EnablePresetNameEdit, and then copies the selected preset into the form. Combo entries
        /// wrap a PresetItem in ValueItem.ObjValue, and any other entry is ignored. IsEnabled picks
        /// the linear radio button over auto timing. Only then are MinValue and MaxValue written to
        /// the duration and delay boxes. With auto timing the boxes are disabled but keep their
        /// previous text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadSelectedPreset(object sender, EventArgs e)
        {
            presetComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            AnimationModels.ValueItem item = presetComboBox.SelectedItem as AnimationModels.ValueItem;
            if (item != null)
            {
                PresetModels.PresetItem preset = item.ObjValue as PresetModels.PresetItem;
                if (preset != null)
                {
                    radioAutoTiming.Checked = !preset.IsEnabled;
                    linearRadioButton.Checked = preset.IsEnabled;
                    if (preset.IsEnabled)
                    {
                        durationBox.Enabled = true;
                        durationBox.Text = preset.MinValue.ToString(Resources3.StringTable.GetString2(56786));
                        delayBox.Enabled = true;
                        delayBox.Text = preset.MaxValue.ToString(Resources3.StringTable.GetString2(56786));
                    }
                    else
                    {
                        durationBox.Enabled = false;
                        delayBox.Enabled = false;
                    }
                    nameBox.Text = preset.Name;
                }
            }
            return;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnNoOpChanged(object sender, EventArgs e)
        { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnNoOpLoaded(object sender, EventArgs e)
        { }
        /// <summary>
        /// When the linear option is checked, the duration and delay boxes are enabled and refilled
        /// from the selected preset, if one is selected. Otherwise they keep their text. Formatting
        /// errors are swallowed. Unchecking disables both boxes without clearing them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ToggleCustomTimingBoxes(object sender, EventArgs e)
        {
            if (linearRadioButton.Checked)
            {
                durationBox.Enabled = true;
                delayBox.Enabled = true;
                AnimationModels.ValueItem item = presetComboBox.SelectedItem as AnimationModels.ValueItem;
                if (item != null)
                {
                    PresetModels.PresetItem preset = item.ObjValue as PresetModels.PresetItem;
                    if (preset != null)
                    {
                        try
                        {
                            durationBox.Text = preset.MinValue.ToString(Resources3.StringTable.GetString2(56786));
                            delayBox.Text = preset.MaxValue.ToString(Resources3.StringTable.GetString2(56786));
                        }
                        catch
                        { }
                    }
                }
            }
            else
            {
                durationBox.Enabled = false;
                delayBox.Enabled = false;
            }
        }
        /// <summary>
        /// Makes the combo editable and selects its text so a new preset name can be typed over it.
        /// SavePreset later decides between adding and editing by whether SelectedItem is null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnablePresetNameEdit(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.presetComboBox.DropDownStyle = ComboBoxStyle.DropDown;
            presetComboBox.SelectAll();
        }
        /// <summary>
        /// With no selected item, the typed combo text is treated as a new preset's category. With
        /// a selected item, that preset is updated in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SavePreset(object sender, LinkLabelLinkClickedEventArgs e)
        {
            AnimationModels.ValueItem item = presetComboBox.SelectedItem as AnimationModels.ValueItem;
            if (item == null)
            {
                // The duplicate check compares Category to the typed text with case-sensitive
                // string equality. A match shows a message and returns before anything is created
                // or stored.
                foreach (object o in presetComboBox.Items)
                {
                    item = o as AnimationModels.ValueItem;
                    if (item != null)
                    {
                        PresetModels.PresetItem pdd = item.ObjValue as PresetModels.PresetItem;
                        if (pdd != null && pdd.Category == presetComboBox.Text)
                        {
                            Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(391588), this, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.MessageBoxExTypeOK, true, true,
Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Info, "", false);
                            return;
                        }
                    }
                }
                //add preset
                PresetModels.PresetItem pdNew = new PresetModels.PresetItem(nameBox.Text,
                        Convert.ToSingle(durationBox.Text), Convert.ToSingle(delayBox.Text),
                        !radioAutoTiming.Checked, false, DateTime.Now.Ticks.ToString(), presetComboBox.Text);
                // Convert.ToSingle in the constructor call throws on non-numeric box text, which
                // happens before the preset reaches effectGroups, the store or the combo. The new
                // item is then added to all three in that order.
                this.effectGroups.Add(pdNew);
                XmlSettings.SettingsStore.GetInstance().SaveEntry(XmlSettings.SettingsStore.StoreKey.Presets, pdNew);
                presetComboBox.Items.Add(new AnimationModels.ValueItem(pdNew, pdNew.Category, null));
                this.presetComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                // The new entry is appended last, so selecting Count - 1 selects it after
                // switching back to list-only mode.
                presetComboBox.SelectedIndex = presetComboBox.Items.Count - 1;
            }
            else
            {
                //edit preset
                PresetModels.PresetItem pd = item.ObjValue as PresetModels.PresetItem;
                if (pd != null)
                {
                    pd.Name = nameBox.Text;
                    pd.MinValue = Convert.ToSingle(durationBox.Text);
                    pd.MaxValue = Convert.ToSingle(delayBox.Text);
                    pd.IsEnabled = !radioAutoTiming.Checked;
                    pd.Category = presetComboBox.Text;
                    // The store entry is replaced using the preset's Description as the key, after
                    // every field has been overwritten from the form.
                    XmlSettings.SettingsStore.GetInstance().ReplaceEntry(XmlSettings.SettingsStore.StoreKey.Presets, pd.Description, pd);
                    this.presetComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                }
            }
        }
        /// <summary>
        /// Skipped during initialization. Otherwise the effects list is reloaded before the trigger
        /// items are refreshed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDialogClosing(object sender, EventArgs e)
        {
            if (this.initializing)
                return;

            //Refresh Data
            PopulateEffects(false);
            this.RefreshTriggerItems();
        }
        /// <summary>
        /// Same initialization guard as OnDialogClosing, but only the effects list is reloaded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDialogHidden(object sender, EventArgs e)
        {
            if (this.initializing)
                return;

            PopulateEffects(false);
        }
        /// <summary>
        /// Copies bounceCheckBox's state to every item, so unchecking it clears all checks. Ignored
        /// during initialization.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectAllEffects(object sender, EventArgs e)
        {
            if (this.initializing)
                return;

            for (int i = 0; i < this.effectChecklist.Items.Count; i++)
                this.effectChecklist.SetItemChecked(i, this.bounceCheckBox.Checked);
        }
        /// <summary>
        /// Swaps two list entries and then the PowerPoint effects they carry. The bounds check
        /// guards only the list swap. The later indexers still throw on bad indexes, and that
        /// exception, like any COM error, is swallowed here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SwapEffects(int sourceIndex, int targetIndex)
        {
            try
            {
                object tempItem;
                if (effectChecklist.Items.Count > sourceIndex && sourceIndex >= 0 && effectChecklist.Items.Count > targetIndex && targetIndex >= 0)
                {
                    tempItem = effectChecklist.Items[sourceIndex];
                    effectChecklist.Items[sourceIndex] = effectChecklist.Items[targetIndex];
                    effectChecklist.Items[targetIndex] = tempItem;
                }

                // After the swap, item1 holds the former target entry. Because SwapEffectPositions
                // exchanges two places symmetrically, the order of the two arguments does not
                // matter.
                Annotations.LabeledItem item1 = effectChecklist.Items[sourceIndex] as Annotations.LabeledItem;
                Annotations.LabeledItem item2 = effectChecklist.Items[targetIndex] as Annotations.LabeledItem;

                if (item1 != null && item2 != null)
                {
                    Microsoft.Office.Interop.PowerPoint.Effect effect1 = item1.GetPayload() as Microsoft.Office.Interop.PowerPoint.Effect;
                    Microsoft.Office.Interop.PowerPoint.Effect effect2 = item2.GetPayload() as Microsoft.Office.Interop.PowerPoint.Effect;

                    // Exchanging an effect with itself is skipped, as are entries whose payload is
                    // not an Effect.
                    if (effect1 != null && effect2 != null && effect2 != effect1)
                        SwapEffectPositions(effect1, effect2);
                }
                effectChecklist.Refresh();
                effectChecklist.Focus();
            }
            catch (Exception exc)
            { }
        }
        /// <summary>
        /// Effects on different slides are left where they are. Both indexes are read before either
        /// move. With first at 2 and second at 5 in [a1..a5], second.MoveTo(2) gives
        /// [a1,a5,a2,a3,a4], then first.MoveTo(5) gives [a1,a5,a3,a4,a2], so only the two effects
        /// trade places.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        SyvoMex.HRESULT SwapEffectPositions(Microsoft.Office.Interop.PowerPoint.Effect first, Microsoft.Office.Interop.PowerPoint.Effect second)
        {
            Microsoft.Office.Interop.PowerPoint.Slide slide1 = PowerPointTools2.PowerPointHelpers.GetOwningSlide(first.Shape);
            Microsoft.Office.Interop.PowerPoint.Slide slide2 = PowerPointTools2.PowerPointHelpers.GetOwningSlide(second.Shape);
            if (slide2 == slide1)
            {
                int i = first.Index;
                int j = second.Index;
                second.MoveTo(i);
                first.MoveTo(j);
            }
            return SyvoMex.HRESULT.S_FAILED;
        }
        /// <summary>
        /// The top item wraps by trading places with the last one, not by rotating the list. With
        /// four items and index 0 selected, items 0 and 3 swap and the selection goes to index 3.
        /// With nothing selected the indexes are negative, the indexer throws, and the exception is
        /// swallowed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MoveEffectUp(object sender, EventArgs e)
        {
            try
            {
                if (effectChecklist.SelectedIndex == 0)
                {
                    SwapEffects(0, effectChecklist.Items.Count - 1);
                    effectChecklist.SelectedItem = effectChecklist.Items[effectChecklist.Items.Count - 1];
                }
                else
                {
                    SwapEffects(effectChecklist.SelectedIndex, effectChecklist.SelectedIndex - 1);
                    effectChecklist.SelectedItem = effectChecklist.Items[effectChecklist.SelectedIndex - 1];
                }
                effectChecklist.Refresh();
                effectChecklist.Focus();
            }
            catch { }
        }
        /// <summary>
        /// The bottom item wraps by swapping with the first. Any other item swaps with its next
        /// neighbour and the selection follows it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MoveEffectDown(object sender, EventArgs e)
        {
            try
            {
                if (effectChecklist.SelectedIndex == effectChecklist.Items.Count - 1)
                {
                    SwapEffects(effectChecklist.Items.Count - 1, 0);
                    effectChecklist.SelectedItem = effectChecklist.Items[0];
                }
                else
                {
                    SwapEffects(effectChecklist.SelectedIndex, effectChecklist.SelectedIndex + 1);
                    effectChecklist.SelectedItem = effectChecklist.Items[effectChecklist.SelectedIndex + 1];
                }
                effectChecklist.Refresh();
                effectChecklist.Focus();
            }
            catch { }
        }
        /// <summary>
        /// This is a swap, not a shift. Selecting D in [A,B,C,D] gives [D,B,C,A], and the items in
        /// between stay put. It does nothing when the first item is already selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MoveEffectToTop(object sender, EventArgs e)
        {
            try
            {
                if (effectChecklist.SelectedIndex != 0)
                {
                    SwapEffects(effectChecklist.SelectedIndex, 0);
                    effectChecklist.SelectedItem = effectChecklist.Items[0];
                    effectChecklist.Refresh();
                    effectChecklist.Focus();
                }
            }
            catch { }
        }
        /// <summary>
        /// Swaps the selected item with the last one, so the items in between keep their places. It
        /// does nothing when the last item is already selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MoveEffectToBottom(object sender, EventArgs e)
        {
            try
            {
                if (effectChecklist.SelectedIndex != effectChecklist.Items.Count - 1)
                {
                    SwapEffects(effectChecklist.SelectedIndex, effectChecklist.Items.Count - 1);
                    effectChecklist.SelectedItem = effectChecklist.Items[effectChecklist.Items.Count - 1];
                    effectChecklist.Refresh();
                    effectChecklist.Focus();
                }
            }
            catch { }
        }
        /// <summary>
        /// A shape selection takes precedence over a slide selection. With neither, the result is
        /// null. When a selection yields no effects, an empty list is returned after a message with
        /// no owner window, and shapes and slides each have their own message. Callers must check
        /// for both null and empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<Microsoft.Office.Interop.PowerPoint.Effect> GetSelectedEffects()
        {
            List<Microsoft.Office.Interop.PowerPoint.Effect> effects = null;
            if (PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
            {
                effects = PowerPointTools2.PowerPointHelpers.GetShapeRangeEffects(PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange());
                if (effects.Count == 0)
                {
                    Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(391636), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.MessageBoxExTypeOK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Info, "", false);
                }
            }
            else if (PowerPointTools2.PowerPointHelpers.HasSelectedSlides(null))
            {
                effects = new List<Microsoft.Office.Interop.PowerPoint.Effect>();
                Microsoft.Office.Interop.PowerPoint.SlideRange sliderRange = PowerPointTools2.PowerPointHelpers.GetSelectedSlides();
                List<Microsoft.Office.Interop.PowerPoint.Effect> effs;
                foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in sliderRange)
                {
                    effs = (PowerPointTools2.PowerPointHelpers.GetSlideEffects(slide));
                    if (effs.Count > 0)
                        effects.AddRange(effs.ToArray());
                }

                if (effects.Count == 0)
                {
                    Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(391662), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.MessageBoxExTypeOK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Info, "", false);
                }
            }
            return effects;
        }
        /// <summary>
        /// Modifier keys are read at call time: Ctrl+Alt gives sort type 2, Ctrl alone gives 1, and
        /// anything else gives 0. With no usable effects it returns S_FAILED and nothing changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static HRESULT ApplyDelayStagger(float deltaMs, float triggerdeltaMs)
        {
            List<Microsoft.Office.Interop.PowerPoint.Effect> effects = GetSelectedEffects();
            if (effects != null && effects.Count > 0)
            {
                return ApplyStaggeredDelays(effects, deltaMs, triggerdeltaMs, PowerPointTools2.PowerPointHelpers.IsControlPressed() && PowerPointTools2.PowerPointHelpers.IsAltPressed() ? 2 : PowerPointTools2.PowerPointHelpers.IsControlPressed() ? 1 : 0);
            }
            else
                return HRESULT.S_FAILED;
        }
        /// <summary>
        /// FillRandomValues fills the list of per-effect delays. The loop runs over that list's
        /// count and indexes effects with the same i, so the list must not be longer than effects.
        /// Sort type 1 assigns the values in ascending order, type 2 in descending order, and any
        /// other value keeps the order produced.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static HRESULT ApplyStaggeredDelays(List<Microsoft.Office.Interop.PowerPoint.Effect> effects, float deltaMs, float triggerdeltaMs, int sortType)
        {
            if (effects != null && effects.Count > 0)
            {
                List<float> triggerms = new List<float>();
                FillRandomValues(ref triggerms, triggerdeltaMs, 0, effects.Count);
                if (sortType == 1)
                    triggerms.Sort();
                else if (sortType == 2)
                {
                    triggerms.Sort();
                    triggerms.Reverse();
                }

                for (int i = 0; i < triggerms.Count; i++)
                {
                    float t = triggerms[i];
                    // Ctrl is checked again for each effect. While it is held, the new value is
                    // added to the existing delay instead of replacing it: a value of 0.3 on a 1.0
                    // delay gives 1.3.
                    if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control)
                        t += effects[i].Timing.TriggerDelayTime;

                    // Negative totals are clamped, so a value of -0.2 without Ctrl sets the delay
                    // to 0.
                    if (t < 0) t = 0.0f;
                    effects[i].Timing.TriggerDelayTime = t;
                }
                return HRESULT.S_OK;
            }
            else
                return HRESULT.S_FAILED;
        }
        /// <summary>
        /// Each duration is multiplied by the scale, and a result at or below zero becomes 0.0001,
        /// so a duration never reaches zero: 2.0 at scale 0.5 becomes 1.0, and 2.0 at scale 0
        /// becomes 0.0001. Changes smaller than 0.000001 are not written back, so a scale of 1
        /// makes no property writes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static HRESULT ScaleSelectedTimings(float scale)
        {
            List<Microsoft.Office.Interop.PowerPoint.Effect> effects = GetSelectedEffects();
            if (effects != null && effects.Count > 0)
            {
                float dur;
                foreach (Microsoft.Office.Interop.PowerPoint.Effect effect in effects)
                {
                    //scale duration&trigger time
                    dur = effect.Timing.Duration;
                    dur *= scale;
                    if (dur <= 0)
                        dur = 0.0001f;
                    if (dur > 0 && Math.Abs(dur - effect.Timing.Duration) > 0.000001)
                        effect.Timing.Duration = dur;

                    // Only non-zero delays are scaled: 0.4 at scale 1.5 becomes 0.6. A result at
                    // or below zero is not written, so a negative or zero scale leaves the delays
                    // as they were.
                    if (Math.Abs(effect.Timing.TriggerDelayTime) > 0.000001)
                    {
                        dur = effect.Timing.TriggerDelayTime;
                        dur *= scale;
                        if (dur > 0 && Math.Abs(dur - effect.Timing.TriggerDelayTime) > 0.000001)
                            effect.Timing.TriggerDelayTime = dur;
                    }
                }
                return HRESULT.S_OK;
            }
            else
                return HRESULT.S_FAILED;
        }
        /// <summary>
        /// Same duration and delay arithmetic as ScaleSelectedTimings, applied to the given list
        /// with no selection lookup and no messages. A null or empty list returns S_FAILED.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static HRESULT ScaleEffectTimings(List<Microsoft.Office.Interop.PowerPoint.Effect> effects, float scale)
        {
            if (effects != null && effects.Count > 0)
            {
                float dur;
                foreach (Microsoft.Office.Interop.PowerPoint.Effect effect in effects)
                {
                    //scale duration&trigger time
                    dur = effect.Timing.Duration;
                    dur *= scale;
                    if (dur <= 0)
                        dur = 0.0001f;
                    if (dur > 0 && Math.Abs(dur - effect.Timing.Duration) > 0.000001)
                        effect.Timing.Duration = dur;

                    if (Math.Abs(effect.Timing.TriggerDelayTime) > 0.000001)
                    {
                        dur = effect.Timing.TriggerDelayTime;
                        dur *= scale;
                        if (dur > 0 && Math.Abs(dur - effect.Timing.TriggerDelayTime) > 0.000001)
                            effect.Timing.TriggerDelayTime = dur;
                    }
                }
                return HRESULT.S_OK;
            }
            else
                return HRESULT.S_FAILED;
        }
    }
}
