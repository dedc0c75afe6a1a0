/*
 * Keeps the effect editor's controls in step with the PowerPoint animation objects of the current
 * effect and behavior. Reordering an effect goes first through the PowerPoint Effect move calls
 * and then through MoveEffect on the local list, so both orders stay the same. A behavior
 * selection sets currentBehavior, reads Timing.Duration to see whether the effect and behavior
 * objects still answer, and then reloads the behavior controls and the button states.
 * RefreshEditor loads timing, effect options and the behavior gallery in that order. LoadTiming
 * binds each timing control to the effect before filling it, and IsLoadingOptions is raised for
 * the whole fill. ShowParameterEditor shows one input control that matches the parameter type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using SyvoMex;
using App.Animation.Shared;
using App.Common;
using App.Controls2;
using App.Layout;
using AnimationModels;
using ButtonControls2;
using ColorPickerHost;
using Controls;
using Controls2;
using ItemStrip2;
using Labels;
using ListBoxControls;
using OfficeFeatures;
using PowerPointTools2;
using Resources3;
using ShapeArrangement;

namespace AnimationEditor
{
    internal partial class AnimationEditor4 : TitleBarForm
    {
        /// <summary>
        /// Moves the selected effect within the main sequence and then updates the local effect
        /// list to match. It returns without change when there is no effect, no list item or no
        /// AnimationTarget. For triggered targets the whole main sequence of the effect's own shape
        /// is used. Otherwise only effects on selectedShape count, and nothing moves when it is null.
        /// </summary>
        private void OnEffectListMove(object sender, ColoredListBox.MoveDirection direction)
        {
            if (currentEffect == null)
            {
                return;
            }
            ValueItem item = ShapeCombo.SelectedItem as ValueItem;
            if (item == null)
            {
                return;
            }
            AnimationTarget target = item.ObjValue as AnimationTarget;
            if (target == null)
            {
                return;
            }
            // The local effect list is passed by ref to MoveEffect after each PowerPoint move, so
            // it ends up in the same order as the sequence just changed.
            List<Effect> effects = target.GetEffects();
            // A triggered target uses the whole main sequence of the effect's own shape, while
            // other targets use only the effects on selectedShape, so each case below has two
            // branches.
            bool triggered = target.IsTriggered();
            switch (direction)
            {
                case ColoredListBox.MoveDirection.Top:
                    if (triggered)
                    {
                        // Effect.MoveTo counts from 1, so 1 is the front of the sequence, while
                        // the local list counts from 0.
                        currentEffect.MoveTo(1);
                        MoveEffect(ref effects, currentEffect, 0);
                    }
                    else if (selectedShape != null)
                    {
                        // The effect returned for selectedShape is the anchor. When it already is
                        // currentEffect, nothing moves, so MoveBefore is never asked to place an
                        // effect before itself.
                        Effect firstEffect = PowerPointHelpers.FindMainSequenceEffect(selectedShape);
                        if (firstEffect != currentEffect)
                        {
                            currentEffect.MoveBefore(firstEffect);
                            MoveEffect(ref effects, currentEffect, 0);
                        }
                    }
                    break;
                case ColoredListBox.MoveDirection.Bottom:
                    if (triggered)
                    {
                        // MoveTo with the sequence's Count puts the effect in the last slot. For a
                        // sequence of 5 that is MoveTo(5).
                        TimeLine timeLine = PowerPointHelpers.GetShapeTimeLine(currentEffect.Shape);
                        currentEffect.MoveTo(timeLine.MainSequence.Count);
                        // effects.Count is one past the last local index, and it is passed as the
                        // local target to match the move to the end.
                        MoveEffect(ref effects, currentEffect, effects.Count);
                    }
                    else if (selectedShape != null)
                    {
                        TimeLine timeLine = PowerPointHelpers.GetShapeTimeLine(selectedShape);
                        // Collects, in sequence order, only the effects whose shape IsSameShape
                        // reports as selectedShape. The last of them is the anchor for the move to
                        // the bottom.
                        List<Effect> shapeEffects = new List<Effect>();
                        foreach (Effect effect in timeLine.MainSequence)
                        {
                            if (ShapeArranger.GetInstance().IsSameShape(effect.Shape, selectedShape, false))
                            {
                                shapeEffects.Add(effect);
                            }
                        }
                        // The move runs only when currentEffect isn't already the last effect on
                        // the shape. This also keeps MoveAfter from placing an effect after
                        // itself.
                        if (currentEffect != shapeEffects[shapeEffects.Count - 1])
                        {
                            currentEffect.MoveAfter(shapeEffects[shapeEffects.Count - 1]);
                            MoveEffect(ref effects, currentEffect, effects.Count);
                        }
                    }
                    break;
                case ColoredListBox.MoveDirection.Up:
                case ColoredListBox.MoveDirection.Down:
                    // Up and Down share one path. First it builds the effect sequence in scope,
                    // then a neighbor entry for each effect, and then it moves around the matching
                    // entry.
                    List<Effect> sequence = new List<Effect>();
                    List<EffectNeighbors> neighbors = new List<EffectNeighbors>();
                    if (triggered)
                    {
                        // A triggered target takes every effect in the main sequence of
                        // currentEffect's shape, with no shape filter.
                        TimeLine timeLine = PowerPointHelpers.GetShapeTimeLine(currentEffect.Shape);
                        foreach (Effect effect in timeLine.MainSequence)
                        {
                            sequence.Add(effect);
                        }
                    }
                    else if (selectedShape != null)
                    {
                        // For other targets only effects on selectedShape are kept, the same as in
                        // the Bottom case. A null selectedShape leaves the sequence empty and
                        // nothing moves.
                        TimeLine timeLine = PowerPointHelpers.GetShapeTimeLine(selectedShape);
                        foreach (Effect effect in timeLine.MainSequence)
                        {
                            if (ShapeArranger.GetInstance().IsSameShape(effect.Shape, selectedShape, false))
                            {
                                sequence.Add(effect);
                            }
                        }
                    }
                    if (sequence.Count > 0)
                    {
                        for (int i = 0; i < sequence.Count; i++)
                        {
                            // Each entry gets the effect before and after it, with null at either
                            // end. For sequence A, B, C: A gets (null, B), B gets (A, C) and C
                            // gets (B, null).
                            Effect previous = i != 0 ? sequence[i - 1] : null;
                            Effect next = i != sequence.Count - 1 ? sequence[i + 1] : null;
                            neighbors.Add(new EffectNeighbors(sequence[i], previous, next));
                        }
                        // IsTargetEffect picks the entry to move. When no entry matches, nothing
                        // moves in PowerPoint or in the local list.
                        EffectNeighbors current = neighbors.Find(IsTargetEffect);
                        if (current != null)
                        {
                            // A null Source means there is nothing to move before, which is the
                            // case at the top, so Up does nothing.
                            if (direction == ColoredListBox.MoveDirection.Up && current.Source != null)
                            {
                                currentEffect.MoveBefore(current.Source);
                                // The local index comes from the anchor's place in effects. If the
                                // anchor isn't in the local list (-1), the PowerPoint order has
                                // already changed but the local list is left as it was.
                                int index = effects.IndexOf(current.Source);
                                if (index != -1)
                                {
                                    MoveEffect(ref effects, currentEffect, index);
                                }
                            }
                            else if (direction == ColoredListBox.MoveDirection.Down && current.Fallback != null)
                            {
                                currentEffect.MoveAfter(current.Fallback);
                                int index = effects.IndexOf(current.Fallback);
                                if (index != -1)
                                {
                                    MoveEffect(ref effects, currentEffect, index);
                                }
                            }
                        }
                    }
                    break;
            }
            // Focus and redraw happen for every direction, even when nothing moved, so the list
            // shows the current local order.
            effectList.Focus();
            effectList.RequestRedraw();
        }

        private void OnBehaviorSelectionChanged(object sender, EventArgs e)
        {
            // Selection events raised while effects are being reloaded are ignored, so the reload
            // can't change currentBehavior or the buttons partway through.
            if (IsReloadingEffects)
            {
                return;
            }
            if (TextFormatB.GetFirstSelectedItem() == null)
            {
                currentBehavior = null;
                BehaviorTimingButton.Enabled = false;
            }
            else
            {
                // The timing button stays disabled when the item at index 0 is selected and is
                // enabled for any other selected item.
                BehaviorTimingButton.Enabled = TextFormatB.GetSelectedIndex() != 0;
                currentBehavior = (AnimationBehavior)TextFormatB.GetFirstSelectedItem().Tag;
            }
            try
            {
                if (currentEffect != null)
                {
                    try
                    {
                        // The value read here is never used. Reading Duration only checks that the
                        // effect object still answers, and any exception clears currentEffect.
                        float duration = currentEffect.Timing.Duration;
                    }
                    catch
                    {
                        currentEffect = null;
                    }
                }
                if (currentBehavior != null)
                {
                    try
                    {
                        // The behavior is probed the same way. A behavior that fails is dropped
                        // and the gallery is reloaded with the mixed type, so it doesn't show a
                        // dead selection.
                        float duration = currentBehavior.Timing.Duration;
                    }
                    catch
                    {
                        currentBehavior = null;
                        LoadBehaviorGallery(MsoAnimType.msoAnimTypeMixed);
                    }
                }
                UpdateTabVisibility();
            }
            catch (SystemException)
            {
            }
            // These two calls run after the try block, so the controls and buttons are refreshed
            // even when tab visibility failed with a SystemException.
            LoadBehaviorIntoControls();
            UpdateActionButtons();
        }

        private void UpdateActionButtons()
        {
            // && binds tighter than ||, so PowerPoint is supported for any version and WPS only
            // from appVersion 10 up. For example, WPS with version 9 gives false, and PowerPoint
            // with version 9 gives true.
            bool supported = AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_PPT
                || AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS
                && !((int)AnimationStore.CurrentAnimation.appVersion < 10);
            // With no current effect, every action button is disabled whatever the application.
            PasteBehaviorsButton.Enabled = currentEffect == null ? false : supported;
            RemoveEffectsButton.Enabled = currentEffect == null ? false : supported;
            DuplicateEffectsButton.Enabled = currentEffect == null ? false : supported;
            // Grouping needs at least two effects selected in effectList. One selected effect is
            // not enough.
            GroupEffectsButton.Enabled = currentEffect == null || effectList.GetSelectedItems().Count <= 1 ? false : supported;
            MoveUpButton.Enabled = currentEffect == null ? false : supported;
            MoveDownButton.Enabled = currentEffect == null ? false : supported;
            // The behavior actions need both a current effect and a current behavior.
            DeleteBehaviorsButton.Enabled = currentEffect == null || currentBehavior == null ? false : supported;
            AddBehaviorButton.Enabled = currentEffect == null || currentBehavior == null ? false : supported;
            ChangeBehaviorTypeButton.Enabled = currentEffect == null || currentBehavior == null ? false : supported;
            // Matching duration or delay and chaining delays need two or more behaviors selected
            // in TextFormatB.
            MatchDurationButton.Enabled = currentEffect == null || TextFormatB.GetSelectedItems().Count <= 1 ? false : supported;
            MatchDelayButton.Enabled = currentEffect == null || TextFormatB.GetSelectedItems().Count <= 1 ? false : supported;
            ChainDelaysButton.Enabled = currentEffect == null || TextFormatB.GetSelectedItems().Count <= 1 ? false : supported;
        }

        private void ClearEditor()
        {
        }

        private void RefreshEditor()
        {
            // Timing loads first, then effect options, and then the behavior gallery is rebuilt
            // with the mixed type.
            LoadTiming();
            LoadEffectOptions();
            LoadBehaviorGallery(MsoAnimType.msoAnimTypeMixed);
        }

        /// <summary>
        /// Gives the control its data in the way its type takes it. Each type branch returns, and a
        /// control of any other type is left unbound.
        /// </summary>
        private void BindControl(Control control, object data)
        {
            if (control is NumericUpDown2)
            {
                ((NumericUpDown2)control).SetTagValue(data);
                return;
            }
            if (control is AnimCheckBox)
            {
                ((AnimCheckBox)control).BindData = data;
                return;
            }
            if (control is FlatComboBox)
            {
                ((FlatComboBox)control).SetTag(data);
            }
        }

        private void LoadTiming()
        {
            try
            {
                // The flag stays raised while the controls are filled and is lowered at the end or
                // on a SystemException.
                IsLoadingOptions = true;
                if (currentEffect != null)
                {
                    try
                    {
                        // Every timing control is bound to currentEffect before its text or check
                        // state is set below.
                        BindControl(EffectDecelerateBox, currentEffect);
                        BindControl(EffectAccelerateBox, currentEffect);
                        BindControl(EffectSpeedBox, currentEffect);
                        BindControl(EffectBounceIntensityBox, currentEffect);
                        BindControl(EffectSmoothEndCheck, currentEffect);
                        BindControl(EffectSmoothStartCheck, currentEffect);
                        BindControl(EffectBounceEndCheck, currentEffect);
                        BindControl(EffectRewindCheck, currentEffect);
                        BindControl(EffectAutoReverseCheck, currentEffect);
                        BindControl(RestartBox, currentEffect);
                        BindControl(TriggerShapeBox, currentEffect);
                        BindControl(TriggerTypeBox, currentEffect);
                        BindControl(BookmarkBox, currentEffect);
                        BindControl(EffectRepeatDurationBox, currentEffect);
                        BindControl(EffectRepeatCountBox, currentEffect);
                        BindControl(EffectDurationBox, currentEffect);
                        BindControl(EffectDelayBox, currentEffect);
                        // The numbers are turned into text with the current culture's format.
                        EffectDurationBox.Text = currentEffect.Timing.Duration.ToString();
                        EffectDelayBox.Text = currentEffect.Timing.TriggerDelayTime.ToString();
                        // int.MinValue is shown as string-table text rather than a number. The box
                        // is switched to String input while that text is set, then back to Integer.
                        if (currentEffect.Timing.RepeatCount == int.MinValue)
                        {
                            EffectRepeatCountBox.ValueType = NumericTextBox.InputType.String;
                            EffectRepeatCountBox.Text = StringTable.GetString2(208648);
                            EffectRepeatCountBox.ValueType = NumericTextBox.InputType.Integer;
                        }
                        else
                        {
                            EffectRepeatCountBox.Text = currentEffect.Timing.RepeatCount.ToString();
                        }
                        EffectRepeatDurationBox.Text = currentEffect.Timing.RepeatDuration.ToString();
                        EffectSpeedBox.Text = currentEffect.Timing.Speed.ToString();
                        // The display and value member names come from the string table, and the
                        // same pair is used for every list in this file.
                        TriggerTypeBox.DisplayMember = StringTable.GetString2(141900);
                        TriggerTypeBox.ValueMember = StringTable.GetString2(141918);
                        // After the list is bound, the item whose trigger type equals the effect's
                        // trigger type is selected. If none matches, the selection the binding
                        // made is kept.
                        TriggerTypeBox.DataSource = EffectList;
                        foreach (object triggerItem in TriggerTypeBox.Items)
                        {
                            MsoAnimTriggerType triggerType = (MsoAnimTriggerType)(triggerItem as ValueItem).ObjValue;
                            if (triggerType == currentEffect.Timing.TriggerType)
                            {
                                TriggerTypeBox.SelectedItem = triggerItem;
                                break;
                            }
                        }
                        // The trigger shape list is filled and enabled only for on-shape-click
                        // triggers. For any other trigger it holds one placeholder item and is
                        // disabled.
                        if (currentEffect.Timing.TriggerType == MsoAnimTriggerType.msoAnimTriggerOnShapeClick)
                        {
                            TriggerShapeBox.Enabled = true;
                            TriggerShapeBox.Items.Clear();
                            foreach (object shapeItem in ShapeList)
                            {
                                TriggerShapeBox.Items.Add(shapeItem);
                            }
                            TriggerShapeBox.DisplayMember = StringTable.GetString2(141900);
                            TriggerShapeBox.ValueMember = StringTable.GetString2(141918);
                            if (currentEffect.Timing.TriggerShape == null)
                            {
                                // Index 0 is selected when the effect has no trigger shape.
                                TriggerShapeBox.SelectedIndex = 0;
                            }
                            else
                            {
                                foreach (object candidate in TriggerShapeBox.Items)
                                {
                                    // Each item's ObjValue is compared by reference with the
                                    // effect's trigger shape. The first match is selected.
                                    if ((candidate as ValueItem).ObjValue == (object)currentEffect.Timing.TriggerShape)
                                    {
                                        TriggerShapeBox.SelectedItem = candidate;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            TriggerShapeBox.Items.Clear();
                            TriggerShapeBox.Items.Add(new ValueItem("", StringTable.GetString2(68512), null));
                            TriggerShapeBox.Enabled = false;
                        }
                        EffectAutoReverseCheck.Checked = currentEffect.Timing.AutoReverse == MsoTriState.msoTrue;
                        EffectRewindCheck.Checked = currentEffect.Timing.RewindAtEnd == MsoTriState.msoTrue;
                        // Bounce values are read only when the Office 2010 feature is available.
                        // Otherwise the two controls are disabled and keep whatever they showed
                        // before.
                        if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.Office2010))
                        {
                            EffectBounceEndCheck.Checked = currentEffect.Timing.BounceEnd == MsoTriState.msoTrue;
                            EffectBounceIntensityBox.Text = currentEffect.Timing.BounceEndIntensity.ToString();
                            EffectBounceEndCheck.Enabled = true;
                            EffectBounceIntensityBox.Enabled = true;
                        }
                        else
                        {
                            EffectBounceEndCheck.Enabled = false;
                            EffectBounceIntensityBox.Enabled = false;
                        }
                        EffectSmoothStartCheck.Checked = currentEffect.Timing.SmoothStart == MsoTriState.msoTrue;
                        EffectSmoothEndCheck.Checked = currentEffect.Timing.SmoothEnd == MsoTriState.msoTrue;
                        EffectDecelerateBox.Text = currentEffect.Timing.Decelerate.ToString();
                        EffectAccelerateBox.Text = currentEffect.Timing.Accelerate.ToString();
                        RestartBox.DisplayMember = StringTable.GetString2(141900);
                        RestartBox.ValueMember = StringTable.GetString2(141918);
                        // The restart list is bound to restartItems, and the entry that equals the
                        // effect's Restart value is selected in the same way as the trigger type.
                        RestartBox.DataSource = restartItems;
                        foreach (object restartItem in RestartBox.Items)
                        {
                            MsoAnimEffectRestart restart = (MsoAnimEffectRestart)(restartItem as ValueItem).ObjValue;
                            if (restart == currentEffect.Timing.Restart)
                            {
                                RestartBox.SelectedItem = restartItem;
                                break;
                            }
                        }
                        // This catch takes every exception, not only SystemException, so a
                        // bookmark read that fails just leaves BookmarkBox as it was.
                        try
                        {
                            if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.Office2010))
                            {
                                BookmarkBox.Text = currentEffect.Timing.TriggerBookmark;
                            }
                        }
                        catch
                        {
                        }
                    }
                    catch (SystemException)
                    {
                    }
                }
                // The flag is lowered here after a normal run, or after a SystemException caught
                // inside for the effect, and in the outer catch for the rest.
                IsLoadingOptions = false;
            }
            catch (SystemException)
            {
                IsLoadingOptions = false;
            }
        }

        private void ShowParameterEditor(ParamType paramType)
        {
            // With no effect, or a type that takes no parameter, the panel is disabled with its
            // label text, and no input control's visibility is changed.
            if (currentEffect == null || paramType == ParamType.Param_None)
            {
                ParameterLabel.Text = StringTable.GetString2(208666);
                ParameterPanel.Enabled = false;
                return;
            }
            ParameterPanel.Enabled = true;
            // Each handled case shows exactly one input control: the choice list, the color picker
            // or the value box. Any other type enables the panel and changes nothing else.
            switch (paramType)
            {
                case ParamType.Param_Color:
                    ParameterLabel.Text = StringTable.GetString2(208680);
                    ParameterChoiceBox.Visible = false;
                    ParameterColorPicker.Visible = true;
                    ParameterValueBox.Visible = false;
                    try
                    {
                        // Office's RGB value keeps red in the low byte. The number is padded to 8
                        // hex digits and read from the right for red, green and blue. For example,
                        // 0xFF gives "000000ff", so red is 255 and green and blue are 0. If the
                        // read fails, the picker keeps its value.
                        int rgb = currentEffect.EffectParameters.Color2.RGB;
                        string hex = Convert.ToString(rgb, 16).PadLeft(8, '0');
                        System.Drawing.Color color = System.Drawing.Color.FromArgb(
                            int.Parse(hex.Substring(6, 2), NumberStyles.AllowHexSpecifier),
                            int.Parse(hex.Substring(4, 2), NumberStyles.AllowHexSpecifier),
                            int.Parse(hex.Substring(2, 2), NumberStyles.AllowHexSpecifier));
                        ParameterColorPicker.Value = color;
                    }
                    catch
                    {
                    }
                    break;
                // Font size, size, angle and percent all use the free value box. Only the label
                // text differs between them.
                case ParamType.Param_FontSize:
                    ParameterLabel.Text = StringTable.GetString2(208688);
                    ParameterChoiceBox.Visible = false;
                    ParameterColorPicker.Visible = false;
                    ParameterValueBox.Visible = true;
                    break;
                case ParamType.Param_Size:
                    ParameterLabel.Text = StringTable.GetString2(208700);
                    ParameterChoiceBox.Visible = false;
                    ParameterColorPicker.Visible = false;
                    ParameterValueBox.Visible = true;
                    break;
                case ParamType.Param_Angle:
                    ParameterLabel.Text = StringTable.GetString2(208520);
                    ParameterChoiceBox.Visible = false;
                    ParameterColorPicker.Visible = false;
                    ParameterValueBox.Visible = true;
                    break;
                case ParamType.Param_Percent:
                    ParameterLabel.Text = StringTable.GetString2(208708);
                    ParameterChoiceBox.Visible = false;
                    ParameterColorPicker.Visible = false;
                    ParameterValueBox.Visible = true;
                    break;
                case ParamType.Param_Path:
                    ParameterLabel.Text = StringTable.GetString2(208718);
                    ParameterChoiceBox.DisplayMember = StringTable.GetString2(141900);
                    ParameterChoiceBox.ValueMember = StringTable.GetString2(141918);
                    ParameterChoiceBox.Visible = true;
                    ParameterColorPicker.Visible = false;
                    ParameterValueBox.Visible = false;
                    // Index 0 stands for a relative path and 1 for every other state, including
                    // mixed, so the list must keep that order. The caller fills the list only after
                    // this returns, so the index is set here only when the list already holds both
                    // entries, and otherwise by the caller once they are added.
                    if (ParameterChoiceBox.Items.Count < 2)
                    {
                        break;
                    }
                    if (currentEffect.EffectParameters.Relative == MsoTriState.msoTrue)
                    {
                        ParameterChoiceBox.SelectedIndex = 0;
                    }
                    else
                    {
                        ParameterChoiceBox.SelectedIndex = 1;
                    }
                    break;
                case ParamType.Param_Direction:
                case ParamType.Param_Wheel:
                case ParamType.Param_HidePoint:
                case ParamType.Param_FontName:
                case ParamType.Param_FontStyle:
                    // These five types share one label and the choice list. This method only sets
                    // the label, the member names and visibility, and it doesn't change the list's
                    // items.
                    ParameterLabel.Text = StringTable.GetString2(208726);
                    ParameterChoiceBox.DisplayMember = StringTable.GetString2(141900);
                    ParameterChoiceBox.ValueMember = StringTable.GetString2(141918);
                    ParameterChoiceBox.Visible = true;
                    ParameterColorPicker.Visible = false;
                    ParameterValueBox.Visible = false;
                    break;
                default:
                    break;
            }
        }
    }
}
