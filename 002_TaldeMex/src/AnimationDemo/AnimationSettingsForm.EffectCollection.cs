/*
 * Lists PowerPoint animation effects in a checklist for one of three scopes: the selected shapes,
 * the selected slides, or the whole presentation. On confirm, it groups the chosen effects by
 * slide and writes option values from the active settings tab into the GameOptions singleton. It
 * then applies that tab's effect changes and tags the shapes it touched. PopulateEffects,
 * CollectAllEffects and the confirm handler share effectClassMask, which sets which items start
 * checked and which effects are gathered in whole-presentation mode. Each list item carries its
 * Effect as payload and its owning Slide as Tag, and CollectCheckedEffects reads both back to
 * build the slide-to-effects dictionary.
 */
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace AnimationDemo
{
    internal partial class AnimationSettingsForm : App.Common.TitleBarForm
    {
        /// <summary>
        /// Rebuilds the checklist for the current scope. With updateFlags false, UpdateEffectFlags
        /// runs once before any item is built. With updateFlags true, each listed effect's class
        /// switches on the matching flag box and UpdateEffectFlags runs after every effect. The
        /// initializing flag stays true for the whole rebuild. Any exception is swallowed, so the
        /// list can end up partly filled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PopulateEffects(bool updateFlags = false)
        {
            try
            {
                if (!updateFlags)
                {
                    UpdateEffectFlags();
                }

                // These controls are switched back on first because the over-limit branch of an
                // earlier call may have disabled them. The bounce box stays disabled unless a
                // branch below turns it on.
                effectChecklist.Enabled = true;
                rotationDirectionOption.Enabled = true;
                axisDirectionOption.Enabled = true;
                initializing = true;
                bounceCheckBox.Checked = false;
                bounceCheckBox.Enabled = false;
                // Every call rebuilds the list from scratch. Item checks are not carried over;
                // they come only from the mask in effectClassMask.
                effectChecklist.Items.Clear();

                // After-previous scope keeps only effects from this.effects whose shape is in
                // selectedShapes. A null selection returns with an empty list and the bounce box
                // disabled, and the finally block still clears initializing.
                if (afterPreviousRadioButton.Checked)
                {
                    if (selectedShapes == null)
                    {
                        return;
                    }

                    bounceCheckBox.Enabled = true;

                    foreach (Effect e in this.effects)
                    {
                        // ShapeRangeContains scans the whole selection for each effect, so the
                        // cost grows with effects times selected shapes.
                        if (ShapeRangeContains(selectedShapes, e.Shape))
                        {
                            string shapename = ShapeNameTranslation.Translator.GetInstance().TranslateText(Resources3.StringTable.GetString2(64452), e.Shape.Name);
                            string effX = "";
                            // Reading EffectType can throw. A fallback text is used instead, so
                            // one unreadable effect does not reach the outer catch and cut the
                            // list short.
                            try
                            {
                                effX = e.EffectType.ToString();
                            }
                            catch
                            {
                                effX = Resources3.StringTable.GetString2(69198);
                            }
                            // The effect class drives three things below: the flag boxes, the
                            // translated class text in the long label, and whether the item starts
                            // checked.
                            SyvoMex.EffectTypeClassType effTypeClass = AnimationTools2.AnimationHelper.GetEffectClass(e);
                            if (updateFlags)
                            {
                                // The |= only ever turns boxes on. For example, an Enter effect
                                // followed by an Exit effect leaves both fadeCheckBox and
                                // flagBit2Box checked, and no effect here can clear either box.
                                fadeCheckBox.Checked |= (effTypeClass == SyvoMex.EffectTypeClassType.anim_Enter);
                                flagBit8Box.Checked |= (effTypeClass == SyvoMex.EffectTypeClassType.anim_Path);
                                flagBit2Box.Checked |= (effTypeClass == SyvoMex.EffectTypeClassType.anim_Exit);
                                flagBit4Box.Checked |= (effTypeClass == SyvoMex.EffectTypeClassType.anim_Emphasize);
                                flagBit16Box.Checked |= (effTypeClass == SyvoMex.EffectTypeClassType.anim_Custom);
                                UpdateEffectFlags();
                            }
                            // s1 is the translated effect-type text and s2 the translated class
                            // text. The short label combines index, shape name and s1, while the
                            // long label also includes s2.
                            string s1 = ShapeNameTranslation.Translator.GetInstance().LookupTranslation(Resources3.StringTable.GetString2(69226), effX, true);
                            string s2 = ShapeNameTranslation.Translator.GetInstance().LookupTranslation(Resources3.StringTable.GetString2(178696), effTypeClass.ToString(), true);
                            var dovName = string.Format(Resources3.StringTable.GetString2(383970), e.Index, shapename, s1);
                            var name = string.Format(Resources3.StringTable.GetString2(383996), e.Index, s2, shapename, s1);
                            var item = new Annotations.LabeledItem(dovName,
                                name
                                );
                            item.SetPayload(e);
                            // The owning slide goes into Tag because CollectCheckedEffects uses it
                            // as the dictionary key for this effect.
                            var slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(e.Shape);
                            item.Tag = slide;
                            effectChecklist.Items.Add(item);
                            // An item starts checked when the mask shares a bit with the class
                            // value. For example, a mask of 5 and a class value of 4 gives 5 & 4 =
                            // 4 > 0, so the item is checked; a class value of 2 gives 0, so it is
                            // unchecked.
                            effectChecklist.SetItemChecked(effectChecklist.Items.Count - 1, ((effectClassMask & (int)effTypeClass) > 0));
                        }
                    }

                    // AllItemsChecked returns false for an empty list, so the bounce box is
                    // unchecked when no selected shape has an effect.
                    bounceCheckBox.Checked = AllItemsChecked();
                }
                else if (this.onClickRadioButton.Checked)
                {
                    // On-click scope filters by the owning slide instead of the shape, so the
                    // slide is looked up before the range test and then reused as the Tag. The
                    // long label here uses a different format string than the other two scopes.
                    if (selectedSlides == null)
                    {
                        return;
                    }

                    bounceCheckBox.Enabled = true;

                    foreach (Effect e in this.effects)
                    {
                        Slide slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(e.Shape);
                        if (SlideRangeContains(selectedSlides, slide))
                        {
                            string shapename = ShapeNameTranslation.Translator.GetInstance().TranslateText(Resources3.StringTable.GetString2(64452), e.Shape.Name);
                            string effX = "";
                            try
                            {
                                effX = e.EffectType.ToString();
                            }
                            catch
                            {
                                effX = Resources3.StringTable.GetString2(69198);
                            }
                            SyvoMex.EffectTypeClassType effTypeClass = AnimationTools2.AnimationHelper.GetEffectClass(e);
                            if (updateFlags)
                            {
                                fadeCheckBox.Checked |= (effTypeClass == SyvoMex.EffectTypeClassType.anim_Enter);
                                flagBit8Box.Checked |= (effTypeClass == SyvoMex.EffectTypeClassType.anim_Path);
                                flagBit2Box.Checked |= (effTypeClass == SyvoMex.EffectTypeClassType.anim_Exit);
                                flagBit4Box.Checked |= (effTypeClass == SyvoMex.EffectTypeClassType.anim_Emphasize);
                                flagBit16Box.Checked |= (effTypeClass == SyvoMex.EffectTypeClassType.anim_Custom);
                                UpdateEffectFlags();
                            }
                            string s1 = ShapeNameTranslation.Translator.GetInstance().LookupTranslation(Resources3.StringTable.GetString2(69226), effX, true);
                            string s2 = ShapeNameTranslation.Translator.GetInstance().LookupTranslation(Resources3.StringTable.GetString2(178696), effTypeClass.ToString(), true);
                            var dovName = string.Format(Resources3.StringTable.GetString2(383970), e.Index, shapename, s1);
                            var name = string.Format(Resources3.StringTable.GetString2(391256), e.Index, s2, shapename, s1);
                            var item = new Annotations.LabeledItem(dovName,
                                name
                                );
                            item.SetPayload(e);
                            item.Tag = slide;
                            effectChecklist.Items.Add(item);
                            effectChecklist.SetItemChecked(effectChecklist.Items.Count - 1, ((effectClassMask & (int)effTypeClass) > 0));
                        }
                    }

                    bounceCheckBox.Checked = AllItemsChecked();
                }
                else
                {
                    // Whole-presentation scope first counts the main-sequence effects on every
                    // slide. With no slides the sum is skipped, count stays 0, and the list is
                    // left empty with the bounce box enabled.
                    int count = 0;
                    var app = (App.Animation.Shared.AnimationStore.CurrentAnimation).Application;
                    if (app.ActivePresentation.Slides.Count > 0)
                    {
                        count += app.ActivePresentation.Slides.Cast<Slide>().Sum(s => s.TimeLine.MainSequence.Count);
                    }
                    // At most 200 effects are listed. For example, three slides with 100, 80 and
                    // 30 effects total 210, which sends control to the else branch instead.
                    if (count <= 200)
                    {
                        bounceCheckBox.Enabled = true;
                        foreach (Slide d in app.ActivePresentation.Slides)
                        {
                            foreach (Effect e in d.TimeLine.MainSequence)
                            {
                                string shapename = ShapeNameTranslation.Translator.GetInstance().TranslateText(Resources3.StringTable.GetString2(64452), e.Shape.Name);
                                string effX = "";
                                try
                                {
                                    effX = e.EffectType.ToString();
                                }
                                catch
                                {
                                    effX = Resources3.StringTable.GetString2(69198);
                                }
                                SyvoMex.EffectTypeClassType effTypeClass = AnimationTools2.AnimationHelper.GetEffectClass(e);
                                if (updateFlags)
                                {
                                    fadeCheckBox.Checked |= (effTypeClass == SyvoMex.EffectTypeClassType.anim_Enter);
                                    flagBit8Box.Checked |= (effTypeClass == SyvoMex.EffectTypeClassType.anim_Path);
                                    flagBit2Box.Checked |= (effTypeClass == SyvoMex.EffectTypeClassType.anim_Exit);
                                    flagBit4Box.Checked |= (effTypeClass == SyvoMex.EffectTypeClassType.anim_Emphasize);
                                    flagBit16Box.Checked |= (effTypeClass == SyvoMex.EffectTypeClassType.anim_Custom);
                                    UpdateEffectFlags();
                                }
                                string s1 = ShapeNameTranslation.Translator.GetInstance().LookupTranslation(Resources3.StringTable.GetString2(69226), effX, true);
                                string s2 = ShapeNameTranslation.Translator.GetInstance().LookupTranslation(Resources3.StringTable.GetString2(178696), effTypeClass.ToString(), true);
                                // Because this list spans slides, the short label puts the slide
                                // index ahead of the effect index.
                                var dovName = string.Format(Resources3.StringTable.GetString2(391290), d.SlideIndex, e.Index, shapename, s1);
                                var name = string.Format(Resources3.StringTable.GetString2(383996), 
                                    e.Index, s2, shapename, s1
                                    );
                                var added = new Annotations.LabeledItem(dovName,
                                    name
                                    );
                                added.SetPayload(e);
                                added.Tag = d;
                                effectChecklist.Items.Add(added);
                                effectChecklist.SetItemChecked(effectChecklist.Items.Count - 1, ((effectClassMask & (int)effTypeClass) > 0));
                            }
                        }

                        bounceCheckBox.Checked = AllItemsChecked();
                    }
                    else
                    {
                        // Over the limit, one plain string is added as an explanation and the list
                        // and direction options are disabled. That string is not a LabeledItem, so
                        // CollectCheckedEffects would skip it. Confirm in this scope gathers
                        // effects through CollectAllEffects anyway.
                        bounceCheckBox.Checked = false;
                        effectChecklist.Items.Add(Resources3.StringTable.GetString2(391330));
                        effectChecklist.Enabled = false;
                        rotationDirectionOption.Enabled = false;
                        axisDirectionOption.Enabled = false;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Runs on normal completion, on both early returns and after a swallowed
                // exception, so initializing never stays set.
                initializing = false;
            }
        }

        /// <summary>
        /// The match uses == on the interop interface type, which is reference equality on the
        /// wrappers. The scan stops at the first match.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShapeRangeContains(Microsoft.Office.Interop.PowerPoint.ShapeRange range, Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            return range.Cast<Microsoft.Office.Interop.PowerPoint.Shape>().Any(s => s == shape);
        }

        /// <summary>
        /// Uses the same reference-equality scan as ShapeRangeContains, applied to slides in the
        /// selected slide range.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool SlideRangeContains(Microsoft.Office.Interop.PowerPoint.SlideRange range, Microsoft.Office.Interop.PowerPoint.Slide slide)
        {
            return range.Cast<Microsoft.Office.Interop.PowerPoint.Slide>().Any(s => s == slide);
        }

        /// <summary>
        /// Builds the slide-to-effects dictionary, sets DialogResult, then applies settings and
        /// effect changes slide by slide. In shape or slide scope with nothing checked,
        /// DialogResult becomes No and the dictionary stays empty. The loop then does nothing, but
        /// the undo entry, the tagging step and Activate still run.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnConfirmClicked(object sender, EventArgs args)
        {
            Dictionary<Microsoft.Office.Interop.PowerPoint.Slide, List<Effect>> effsDic = new Dictionary<Microsoft.Office.Interop.PowerPoint.Slide, List<Effect>>();
            var needRemoveShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();

            if (afterPreviousRadioButton.Checked || onClickRadioButton.Checked)
            {
                if (effectChecklist.Items.Count > 0 && effectChecklist.CheckedItems.Count > 0)
                {
                    CollectCheckedEffects(ref effsDic);
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                }
                else
                {
                    DialogResult = System.Windows.Forms.DialogResult.No;
                }
            }
            else
            {
                // Whole-presentation scope ignores which items are checked and gathers every
                // effect the mask accepts, without the 200-effect limit.
                CollectAllEffects(ref effsDic);
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            // The undo entry is opened before the first change to any effect or option.
            PowerPointTools2.PowerPointHelpers.StartUndoEntry();
            try
            {
                // Each slide with effects first adds its shapes to needRemoveShapes, without
                // duplicates. It then rewrites the option values for the selected tab and changes
                // that slide's effects. The option values come from the same controls on every
                // pass, so each slide stores the same values again.
                foreach (var pair in effsDic)
                {
                    var effs = pair.Value;
                    if (effs != null && effs.Count > 0)
                    {
                        foreach (var e in effs)
                        {
                            if (needRemoveShapes.FindIndex(s => s == e.Shape) == -1)
                                needRemoveShapes.Add(e.Shape);
                        }

                        // StartLevel records the index of the selected tab, whichever tab that is.
                        var slde = Options.GameOptions.GetInstance();

                        slde.StartLevel = this.settingsTabs.SelectedIndex;
                        if (this.settingsTabs.SelectedTab == this.basicTabPage)
                        {
                            // Effects are changed after the option values are read. A conversion
                            // error below throws before this slide's effects are modified.

                            slde.Brightness = this.previewRadioButton.Checked ? 0 : (this.effectsSelectedRadioButton.Checked ? 1 : 2);
                            slde.SoundEnabled = this.lockCheckBox.Checked;
                            // Brightness is 0, 1 or 2 from the three radio buttons. Each branch
                            // reads a different set of controls into MusicScale, SfxScale and
                            // Difficulty.
                            if (slde.Brightness == 0)
                            {
                                // Slider values are treated as percentages, so a value of 75 is
                                // stored as 0.75.
                                slde.MusicScale = System.Convert.ToSingle(this.musicScaleSlider.Value) / 100f;
                                slde.SfxScale = System.Convert.ToSingle(this.anchorListSelector.Value) / 100f;
                                slde.Difficulty = centerRadioButton.Checked ? 0 : (optionOneRadio.Checked ? 1 : 2);
                            }
                            else if (slde.Brightness == 1)
                            {
                                slde.Difficulty = absoluteRadio.Checked ? 0 : 1;
                                if (absoluteRadio.Checked)
                                {
                                    // durationText is divided by 100, while the other branch
                                    // stores delayNumericBox and amountText unscaled.
                                    // Convert.ToSingle parses text with the current culture and
                                    // throws FormatException on empty or non-numeric text, which
                                    // ends the loop in the catch below.
                                    slde.MusicScale = System.Convert.ToSingle(durationText.Text) / 100f;
                                }
                                else
                                {
                                    slde.MusicScale = System.Convert.ToSingle(delayNumericBox.Text);
                                    slde.SfxScale = System.Convert.ToSingle(amountText.Text);
                                }
                            }
                            else
                            {
                                // Difficulty is assigned only when the combo box has items;
                                // otherwise the singleton keeps its earlier value. SelectedIndex
                                // can be -1 when nothing is selected.
                                if (presetComboBox.Items.Count > 0)
                                {
                                    slde.Difficulty = presetComboBox.SelectedIndex;
                                }
                                slde.MusicScale = System.Convert.ToSingle(durationBox.Text);
                                slde.SfxScale = System.Convert.ToSingle(delayBox.Text);
                                slde.PlayerName = nameBox.Text;
                            }

                            if (previewRadioButton.Checked)
                            {
                                Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(150944),
                                    Resources3.StringTable.GetString2(262676), Resources3.StringTable.GetString2(63876), Resources3.StringTable.GetString2(391348));
                                // This runs after the branch above, so for the first radio button
                                // it replaces the MusicScale and SfxScale stored from the
                                // percentage selectors with the offset and step values.
                                slde.MusicScale = System.Convert.ToSingle(this.musicScaleBox.Text);
                                slde.SfxScale = System.Convert.ToSingle(this.delaySpinBox.Text);
                            }
                            else if (effectsSelectedRadioButton.Checked)
                            {
                                Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(150944),
                                    Resources3.StringTable.GetString2(262676), Resources3.StringTable.GetString2(63876), Resources3.StringTable.GetString2(391372));
                            }
                            else
                            {
                                Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(150944),
                                    Resources3.StringTable.GetString2(262676), Resources3.StringTable.GetString2(63876), Resources3.StringTable.GetString2(391396));
                            }
                            // On this tab the effect change runs last for each slide, after every
                            // option value for it has been stored.
                            ApplyTriggerDelays(ref effs);
                        }
                        else if (this.settingsTabs.SelectedTab == this.previewTabPage)
                        {
                            // On the preview tab the effect change runs before the option values
                            // are written, which is the opposite order to the basic tab.
                            ApplyTimingAdjustments(ref effs);
                            // GameSpeed is 0, 1 or 2 from the three preview radio buttons. The
                            // middle case sets only StartStamina and leaves MaxStamina at its
                            // earlier value.
                            slde.GameSpeed = this.previewPlayRadioButton.Checked ? 0 : (this.previewStopRadioButton.Checked ? 1 : 2);
                            slde.Fullscreen = this.autoPlayCheckBox.Checked;
                            slde.ShowHints = this.autoPlayCheckBox2.Checked;

                            if (slde.GameSpeed == 0)
                            {
                                // Numeric control values are read as percentages here too, so a
                                // value of 150 becomes 1.5.
                                slde.StartStamina = System.Convert.ToSingle(this.previewSourceSelector.Value) / 100f;
                                slde.MaxStamina = System.Convert.ToSingle(this.previewListSelector.Value) / 100f;
                            }
                            else if (slde.GameSpeed == 1)
                            {
                                slde.StartStamina = System.Convert.ToSingle(this.oneValueUpDown.Value) / 100f;
                            }
                            else
                            {
                                slde.StartStamina = System.Convert.ToSingle(this.pauseTargetSelector.Value) / 100f;
                                slde.MaxStamina = System.Convert.ToSingle(this.pauseListSelector.Value) / 100f;
                            }
                            // Lives is 0 when forwardRadioButton is checked and 1 otherwise.
                            slde.Lives = this.forwardRadioButton.Checked ? 0 : 1;

                            if (previewPlayRadioButton.Checked)
                            {
                                Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(150944),
                                    Resources3.StringTable.GetString2(262676), Resources3.StringTable.GetString2(63876), Resources3.StringTable.GetString2(391420));

                            }
                            else
                            {
                                Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(150944),
                                    Resources3.StringTable.GetString2(262676), Resources3.StringTable.GetString2(63876), Resources3.StringTable.GetString2(391444));
                            }
                        }
                        else if (this.settingsTabs.SelectedTab == this.advancedTabPage)
                        {
                            // The advanced tab also changes effects first, then stores the radio
                            // choice and two combo indexes. Either index is -1 when its box has no
                            // selection.
                            ApplyTriggerChanges(ref effs);
                            slde.Players = this.advancedRadioButton.Checked ? 0 : 1;
                            slde.Retries = this.easingOptionA.SelectedIndex;
                            slde.SaveSlots = this.easingOptionB.SelectedIndex;

                            if (advancedRadioButton.Checked)
                            {
                                Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(150944),
                                    Resources3.StringTable.GetString2(262676), Resources3.StringTable.GetString2(63876), Resources3.StringTable.GetString2(391468));
                            }
                            else
                            {
                                Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(150944), Resources3.StringTable.GetString2(262676), Resources3.StringTable.GetString2(63876), Resources3.StringTable.GetString2(391490));
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any exception stops the remaining slides and resets DialogResult to None, which
                // keeps a modally shown form open. Changes already made to earlier slides stay in
                // place.
                DialogResult = System.Windows.Forms.DialogResult.None;
            }
            try
            {
                // Tagging runs even after a failure. It covers every shape gathered so far,
                // including those of the slide that threw, because shapes are added before that
                // slide's options are read.
                if (needRemoveShapes.Count > 0)
                {
                    foreach (var s in needRemoveShapes)
                    {
                        // Errors while tagging are swallowed, so one failing shape stops tagging
                        // of the rest without affecting DialogResult.
                        ShapeArrangement.ShapeArranger.TagShapeName(s, -1, Resources3.StringTable.GetString2(60354));
                    }
                }
            }
            catch
            {
            }

            (App.Animation.Shared.AnimationStore.CurrentAnimation).Application.Activate();
        }

        /// <summary>
        /// Rebuilds the dictionary from the checked items only. Items that are not LabeledItem, or
        /// whose payload is not an Effect, are skipped. Effects keep their list order within each
        /// slide's list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CollectCheckedEffects(ref Dictionary<Microsoft.Office.Interop.PowerPoint.Slide, List<Effect>> result)
        {
            result.Clear();
            // With no items or nothing checked, the dictionary is simply left cleared and empty.
            if (effectChecklist.Items.Count > 0 && effectChecklist.CheckedItems.Count > 0)
            {
                foreach (var i in effectChecklist.CheckedItems)
                {
                    var item = i as Annotations.LabeledItem;
                    if (item != null)
                    {
                        var slide = item.Tag as Microsoft.Office.Interop.PowerPoint.Slide;
                        var eff = item.GetPayload() as Effect;

                        if (eff != null)
                        {
                            if (!result.ContainsKey(slide))
                            {
                                result.Add(slide, new List<Effect>());
                            }
                            if (result.ContainsKey(slide))
                                result[slide].Add(eff);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True only for a non-empty list whose items are all checked. For example, 4 items with 4
        /// checked gives true, 4 with 3 gives false, and 0 items gives false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool AllItemsChecked()
        {
            return effectChecklist.Items.Count > 0 && effectChecklist.CheckedItems.Count > 0 && effectChecklist.Items.Count == effectChecklist.CheckedItems.Count;
        }

        /// <summary>
        /// Walks every slide's main sequence directly and ignores the checklist. Unchecking items
        /// therefore has no effect in whole-presentation scope, and only MatchesEffectMask with
        /// effectClassMask decides what is gathered.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CollectAllEffects(ref Dictionary<Microsoft.Office.Interop.PowerPoint.Slide, List<Effect>> result)
        {
            result.Clear();
            var app = (App.Animation.Shared.AnimationStore.CurrentAnimation).Application;
            // With no slides the loop is skipped and the cleared, empty dictionary is returned.
            if (app.ActivePresentation.Slides.Count > 0)
            {
                foreach (Slide d in app.ActivePresentation.Slides)
                {
                    foreach (Effect e in d.TimeLine.MainSequence)
                    {
                        if (AnimationTools2.AnimationHelper.MatchesEffectMask(effectClassMask, e))
                        {
                            if (!result.ContainsKey(d))
                            {
                                result.Add(d, new List<Effect>());
                            }
                            if (result.ContainsKey(d))
                                result[d].Add(e);
                        }
                    }
                }
            }
        }
    }
}
