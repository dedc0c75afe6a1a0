/*
 * Handles the editor's menu and key events: adding or retyping animation behaviors on PowerPoint
 * effects, reloading after Ctrl+Z, placing popups and menus, and retiming the current effect or
 * behavior against its neighbours. The Apply handlers read BehaviorTypeMenu.Tag to choose between
 * adding a behavior and changing the current one's type, then reload the behavior gallery and
 * reselect the index the helper returned. One TimingMenu serves both timing buttons: whichever
 * Show handler opens it stores its button in TimingMenu.Tag, and the Opening handler and the three
 * Start handlers read that Tag to pick effects or behaviors. Retiming writes new values into the
 * delay and duration boxes and commits them rather than setting Timing directly here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Microsoft.Office.Core;
using App.Animation.Shared;
using App.Common;
using ButtonControls2;
using ItemStrip2;
using PowerPointTools2;
using Resources3;
using Telemetry.Usage;
using App.Settings;

namespace AnimationEditor
{
    internal partial class AnimationEditor4 : TitleBarForm
    {
        /// <summary>
        /// Applies a scale behavior that grows from 100 to 150 percent on both axes. With
        /// BehaviorTypeMenu.Tag equal to 0 it adds a behavior, otherwise it turns the current
        /// behavior into a scale.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyScaleAnimation(object sender, EventArgs e)
        {
            // Opened before any change so that everything this handler alters falls under one undo
            // entry.
            PowerPointHelpers.StartUndoEntry();
            // Tag must hold a boxed int; unboxing a null or another type throws before anything is
            // changed.
            int target = (int)BehaviorTypeMenu.Tag;
            if (target == 0)
            {
                var selectedEffects = GetSelectedEffects();
                // With more than one effect selected, each one gets its own scale behavior. The
                // handler then returns early, so the gallery is not reloaded and nothing is
                // reselected.
                if (selectedEffects.Count > 1)
                {
                    foreach (var effect in selectedEffects)
                    { 
                        var animationBehavior = AddBehaviorToEffect(effect, Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeScale);
                        animationBehavior.ScaleEffect.FromX = 100f;
                        animationBehavior.ScaleEffect.FromY = 100f;
                        animationBehavior.ScaleEffect.ToX = 150f;
                        animationBehavior.ScaleEffect.ToY = 150f;
                    }
                    return;
                }
            }

            // Filled in through the ref argument by AddBehaviorWithIndex or ChangeBehaviorType. It
            // is later used as the gallery index to reselect.
            int type = 0;
            Microsoft.Office.Interop.PowerPoint.AnimationBehavior addedBehavior = target == 0 ? AddBehaviorWithIndex(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeScale, ref type) : ChangeBehaviorType(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeScale, ref type);
            // The single-effect path sets the same 100 to 150 percent scale as the multi-effect
            // loop, so both paths give the same result.
            addedBehavior.ScaleEffect.FromX = 100f;
            addedBehavior.ScaleEffect.FromY = 100f;
            addedBehavior.ScaleEffect.ToX = 150f;
            addedBehavior.ScaleEffect.ToY = 150f;
            // The gallery is rebuilt for the scale type before any selection is made.
            // ResetSelection clears the old choice first.
            LoadBehaviorGallery(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeScale);
            TextFormatB.ResetSelection();
            // The index is applied only when it falls inside the reloaded gallery. For example,
            // with 3 items a returned index of 3 is skipped and nothing stays selected.
            if (TextFormatB.GetItems().Count > type)
            {
                TextFormatB.SetSelectedIndex(type);
            }
        }

        /// <summary>
        /// Same flow as ApplyScaleAnimation, but for a rotation behavior that turns one full
        /// circle, from 0 to 360 degrees.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyRotationAnimation(object sender, EventArgs e)
        {
            PowerPointHelpers.StartUndoEntry();
            int target = (int)BehaviorTypeMenu.Tag;
            if (target == 0)
            {
                var selectedEffects = GetSelectedEffects();
                // Several selected effects each get a full-turn rotation, and the handler returns
                // without touching the gallery.
                if (selectedEffects.Count > 1)
                {
                    foreach (var effect in selectedEffects)
                    {
                        var animationBehavior = AddBehaviorToEffect(effect, Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeRotation);
                        animationBehavior.RotationEffect.From = 0.0f;
                        animationBehavior.RotationEffect.To = 360.0f;
                    }
                    return;
                }
            }
            int type = 0;
            Microsoft.Office.Interop.PowerPoint.AnimationBehavior addedBehavior = target == 0 ? AddBehaviorWithIndex(
                Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeRotation, ref type) : ChangeBehaviorType(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeRotation, ref type);
            // From and To are written after the behavior is added or retyped. This way a retyped
            // behavior also starts at 0 and ends at 360.
            addedBehavior.RotationEffect.From = 0.0f;
            addedBehavior.RotationEffect.To = 360.0f;
            LoadBehaviorGallery(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeRotation);
            TextFormatB.ResetSelection();
            if (TextFormatB.GetItems().Count > type)
            {
                TextFormatB.SetSelectedIndex(type);
            }
        }

        /// <summary>
        /// Adds or retypes to a filter behavior. No filter properties are set here, so the behavior
        /// keeps whatever the add or change helper leaves on it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyFilterAnimation(object sender, EventArgs e)
        {
            PowerPointHelpers.StartUndoEntry();
            int target = (int)BehaviorTypeMenu.Tag;
            if (target == 0)
            {
                var selectedEffects = GetSelectedEffects();
                if (selectedEffects.Count > 1)
                {
                    foreach (var effect in selectedEffects)
                    {
                        AddBehaviorToEffect(effect, Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeFilter);
                    }
                    return;
                }
            }
            // Starts at 0 and is overwritten through ref by whichever helper runs. It is then used
            // to reselect the gallery item.
            int idx = 0;
            if (target == 0)
            {
                AddBehaviorWithIndex(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeFilter, ref idx);
            }
            else
            {
                ChangeBehaviorType(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeFilter, ref idx);
            }
            // The gallery is reloaded for filters and the returned index is reselected only if it
            // is in range, as in the other Apply handlers.
            LoadBehaviorGallery(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeFilter);
            TextFormatB.ResetSelection();
            if (TextFormatB.GetItems().Count > idx)
            {
                TextFormatB.SetSelectedIndex(idx);
            }
        }

        /// <summary>
        /// Adds or retypes to a motion behavior through the same add-or-change path as the filter
        /// handler. No path or offsets are set here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyMotionAnimation(object sender, EventArgs e)
        {
            PowerPointHelpers.StartUndoEntry();
            int target = (int)BehaviorTypeMenu.Tag;
            if (target == 0)
            {
                var selectedEffects = GetSelectedEffects();
                // More than one selected effect means each gets a motion behavior. The early
                // return skips the gallery refresh.
                if (selectedEffects.Count > 1)
                {
                    foreach (var effect in selectedEffects)
                    {
                        AddBehaviorToEffect(effect,
                            Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeMotion);
                    }
                    return;
                }
            }
            int idx = 0;
            if (target == 0)
            {
                AddBehaviorWithIndex(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeMotion, ref idx);
            }
            else
            {
                ChangeBehaviorType(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeMotion, ref idx);
            }
            LoadBehaviorGallery(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeMotion);
            TextFormatB.ResetSelection();
            if (TextFormatB.GetItems().Count > idx)
            {
                TextFormatB.SetSelectedIndex(idx);
            }
        }

        /// <summary>
        /// Adds or retypes to a command behavior in the same way. No command text or type is set
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyCommandAnimation(object sender, EventArgs e)
        {
            PowerPointHelpers.StartUndoEntry();
            int target = (int)BehaviorTypeMenu.Tag;
            if (target == 0)
            {
                var selectedEffects = GetSelectedEffects();
                // For a multi-effect selection every effect gets a command behavior, and the
                // gallery is left as it was.
                if (selectedEffects.Count > 1)
                {
                    foreach (var effect in selectedEffects)
                    {
                        AddBehaviorToEffect(effect,
                            Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeCommand);
                    }
                    return;
                }
            }
            int idx = 0;
            if (target == 0)
            {
                AddBehaviorWithIndex(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeCommand, ref idx);
            }
            else
            {
                ChangeBehaviorType(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeCommand, ref idx);
            }
            LoadBehaviorGallery(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeCommand);
            TextFormatB.ResetSelection();
            if (TextFormatB.GetItems().Count > idx)
            {
                TextFormatB.SetSelectedIndex(idx);
            }
        }

        /// <summary>
        /// Reacts to Ctrl+Z on the preview by reloading the editor's view of the shape's effects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPreviewUndoKeyDown(object sender, KeyEventArgs e)
        {
            // ModifierKeys must equal Control exactly, so Ctrl+Shift+Z or Ctrl+Alt+Z do not match.
            // The key is not marked handled here.
            if (Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.Z)
            {
                PowerPointHelpers.ActivateFirstWindow();
                Activate();
                // The cached effect and behavior are cleared before the reload, so the refresh and
                // LoadShapeEffects start from no selection.
                currentEffect = null;
                currentBehavior = null;
                RefreshAnimationGroups();
                LoadShapeEffects(selectedShape, false);
            }
        }

        /// <summary>
        /// Same Ctrl+Z reload as OnPreviewUndoKeyDown, wired to the panel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPanelUndoKeyDown(object sender, KeyEventArgs e)
        {
            if (Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.Z)
            {
                PowerPointHelpers.ActivateFirstWindow();
                Activate();
                currentEffect = null;
                currentBehavior = null;
                RefreshAnimationGroups();
                LoadShapeEffects(selectedShape, false);
            }
        }

        /// <summary>
        /// Same Ctrl+Z reload as OnPreviewUndoKeyDown, wired to the list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnListUndoKeyDown(object sender, KeyEventArgs e)
        {
            if (Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.Z)
            {
                PowerPointHelpers.ActivateFirstWindow();
                Activate();
                currentEffect = null;
                currentBehavior = null;
                RefreshAnimationGroups();
                LoadShapeEffects(selectedShape, false);
            }
        }

        /// <summary>
        /// Records a usage event and then opens a HintPopup for PointSlider next to
        /// HintPopupButton, kept within the combined screen bounds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowAnimationPopup(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(72318), StringTable.GetString2(169572), StringTable.GetString2(63876), StringTable.GetString2(212224));
            HintPopup popup = new HintPopup(PointSlider);
            Point point = HintPopupButton.Location;
            // HintPopupButton.Location is converted with this form's PointToScreen, so the point
            // is right only while the button sits directly on the form's client area.
            point = this.PointToScreen(point);
            // Moves 5 pixels right and up by half the popup height, which centres the popup
            // vertically on the button's top edge.
            point.Offset(5, -(popup.Height / 2));
            Rectangle screenBounds = PowerPointHelpers.GetAllScreensBounds();
            // Keeps the bottom edge inside the bounds' Height. For example, with a 200-pixel
            // popup, Y at 1000 and a height of 1080, 1000 + 200 exceeds 1080, so Y becomes 880.
            if (point.Y + popup.Height > screenBounds.Height)
            {
                point.Y = screenBounds.Height - popup.Height;
            }
            // The right edge is limited the same way, against Width. Both checks compare with
            // Height and Width, not with Bottom and Right.
            if (point.X + popup.Width > screenBounds.Width)
            {
                point.X = screenBounds.Width - popup.Width;
            }
            // Manual start position is required for the Location set next to be used when the form
            // is shown.
            popup.StartPosition = FormStartPosition.Manual;
            popup.Location = point;
            popup.ShowModalWithHook(null);
        }

        /// <summary>
        /// Only records a usage event. It shares the first three arguments with the other handlers
        /// and differs in the last one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPresetMenuClick(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(72318), StringTable.GetString2(169572), StringTable.GetString2(63876), StringTable.GetString2(212242));
        }

        /// <summary>
        /// Only records a usage event, with its own final argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnOptionMenuClick(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(72318), StringTable.GetString2(169572), StringTable.GetString2(63876), StringTable.GetString2(212264));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPlaceholderClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs one command string through SyvoMex.PowerPointHelper.ExcutemCmd on the Application
        /// of AnimationStore.CurrentAnimation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnHelpMouseClick(object sender, MouseEventArgs e)
        {
            // Any exception is swallowed, so if there is no current animation or the command
            // fails, the click does nothing.
            try
            {
                Microsoft.Office.Interop.PowerPoint.Application info = AnimationStore.CurrentAnimation.Application;
                SyvoMex.PowerPointHelper.ExcutemCmd(info, StringTable.GetString2(113050));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs the same command string as OnHelpMouseClick, on the same Application. Failures are
        /// swallowed in the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnToolMouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                Microsoft.Office.Interop.PowerPoint.Application info = AnimationStore.CurrentAnimation.Application;
                SyvoMex.PowerPointHelper.ExcutemCmd(info, StringTable.GetString2(113050));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Pressing Return in the input applies its text through OnPathTextChanged, passing
        /// NotesBoxB as the sender.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnInputEnterKey(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                OnPathTextChanged(NotesBoxB, EventArgs.Empty);
                // Marking the key handled stops further KeyDown processing of Return for this
                // event.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Confirm button path. It applies NotesBoxB's text the same way the Return key does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnInputConfirmClick(object sender, EventArgs e)
        {
            OnPathTextChanged(NotesBoxB, EventArgs.Empty);
        }

        /// <summary>
        /// Relabels the two shared timing items according to which button opened the menu. It
        /// relies on the Show handlers setting TimingMenu.Tag before Show.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTimingMenuOpening(object sender, CancelEventArgs e)
        {
            // When Tag holds no StatefulButton, the items keep their current text.
            if (TimingMenu.Tag is StatefulButton)
            {
                if ((StatefulButton) TimingMenu.Tag == EffectTimingButton)
                {
                    AfterPreviousMenuItem.Text = StringTable.GetString2(212282);
                    WithPreviousMenuItem.Text =
                        StringTable.GetString2(212302);
                }
                else
                {
                    WithPreviousMenuItem.Text =
                        StringTable.GetString2(212322);
                    AfterPreviousMenuItem.Text = StringTable.GetString2(212342);
                }
            }
        }

        /// <summary>
        /// Opens the shared timing menu for the behavior timing button, just to the right of the
        /// button.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowBehaviorTimingMenu(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(72318), StringTable.GetString2(169572), StringTable.GetString2(63876), StringTable.GetString2(212362));
            // The undo entry is opened before the menu shows, so the retiming chosen from it falls
            // into that entry.
            PowerPointHelpers.StartUndoEntry();
            // Location is relative to the button's parent, so the parent converts it to screen
            // coordinates. Adding Width + 2 places the menu 2 pixels past the button's right edge.
            Point point = BehaviorTimingButton.Parent.PointToScreen(BehaviorTimingButton.Location);
            point.X += BehaviorTimingButton.Width + 2;
            // Tag must be set before Show. The Opening handler and the Start handlers read it to
            // know whether effects or behaviors are being retimed.
            TimingMenu.Tag = BehaviorTimingButton;
            TimingMenu.Show(point);
        }

        /// <summary>
        /// Effect counterpart of ShowBehaviorTimingMenu. It records the same usage event and
        /// positions the menu the same way next to EffectTimingButton.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowEffectTimingMenu(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(72318), StringTable.GetString2(169572), StringTable.GetString2(63876), StringTable.GetString2(212362));
            PowerPointHelpers.StartUndoEntry();
            Point point = EffectTimingButton.Parent.PointToScreen(EffectTimingButton.Location);
            point.X += EffectTimingButton.Width + 2;
            TimingMenu.Tag = EffectTimingButton;
            TimingMenu.Show(point);
        }

        /// <summary>
        /// Makes the current effect or behavior start together with the one before it, by copying
        /// that one's delay. With Ctrl held, it also changes the duration so the end time stays
        /// where it was.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartWithPrevious(object sender, EventArgs e)
        {
            if (TimingMenu.Tag is StatefulButton)
            {
                if ((StatefulButton) TimingMenu.Tag == EffectTimingButton)
                {
                    // Collects the strip items' effects in strip order. Items with a null Tag are
                    // skipped, and each non-null Tag is cast to Effect.
                    List<Microsoft.Office.Interop.PowerPoint.Effect> stripEffects = new List<Microsoft.Office.Interop.PowerPoint.Effect>();
                    foreach (ItemStripPanel.StripItem item in effectList.GetItems())
                    {
                        if (item != null && item.Tag != null)
                        {
                            Microsoft.Office.Interop.PowerPoint.Effect effect = (Microsoft.Office.Interop.PowerPoint.Effect) item.Tag;
                            if (effect != null)
                            {
                                stripEffects.Add(effect);
                            }
                        }
                    }
                    // With one effect or none there is no neighbour, so nothing changes.
                    if (stripEffects.Count > 1)
                    {
                        Microsoft.Office.Interop.PowerPoint.Effect effect = null;
                        bool foundCurrent = false;
                        // Walks backward from the end. Once the current effect is seen, the next
                        // item met is the one just before it in strip order.
                        for (int i = stripEffects.Count - 1; i >= 0; i--)
                        {
                            if (stripEffects[i] == currentEffect)
                            {
                                foundCurrent = true;
                            }
                            else if (foundCurrent)
                            {
                                effect = stripEffects[i];
                                break;
                            }
                        }
                        // Nothing happens if the current effect is not in the strip or is the
                        // first item.
                        if (foundCurrent && effect != null)
                        {
                            // Ctrl example: current delay 2 and duration 1 give an end of 3. With
                            // the previous delay at 0.5, the duration becomes 2.5 and the delay
                            // 0.5, so the effect still ends at 3.
                            float currentEnd = currentEffect.Timing.TriggerDelayTime + currentEffect.Timing.Duration;
                            if (PowerPointHelpers.IsControlPressed() && currentEnd > effect.Timing.TriggerDelayTime)
                            {
                                EffectDurationBox.Text = (currentEnd - effect.Timing.TriggerDelayTime).ToString();
                                EffectDurationBox.CommitText();
                            }
                            EffectDelayBox.Text = (effect.Timing.TriggerDelayTime).ToString();
                            EffectDelayBox.CommitText();
                            return;
                        }
                    }
                }
                else if (currentEffect != null && currentBehavior != null)
                {
                    // Behaviors is indexed from 1. The loop runs i up to Count - 1, so i + 1 never
                    // passes Count. When the current behavior is at i + 1, its predecessor is
                    // Behaviors[i]. The first behavior has no predecessor and is left alone.
                    for (int i = 1; i < currentEffect.Behaviors.Count; i++)
                    {
                        if (currentBehavior == currentEffect.Behaviors[i + 1])
                        {
                            float currentEnd = currentBehavior.Timing.TriggerDelayTime + currentBehavior.Timing.Duration;
                            // Ctrl keeps the behavior's end fixed by stretching or shrinking its
                            // duration to the predecessor's start. This only happens when the
                            // current end is after that start.
                            if (PowerPointHelpers.IsControlPressed() && currentEnd > currentEffect.Behaviors[i].Timing.TriggerDelayTime)
                            {
                                BehaviorDurationBox.Text = (currentEnd - currentEffect.Behaviors[i].Timing.TriggerDelayTime).ToString();
                                BehaviorDurationBox.CommitText();
                            }
                            BehaviorDelayBox.Text = (currentEffect.Behaviors[i].Timing.TriggerDelayTime).ToString();
                            BehaviorDelayBox.CommitText();
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Makes the current effect or behavior start when the one before it finishes. With Ctrl
        /// held, it also changes the duration so the end time stays the same.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartAfterPrevious(object sender, EventArgs e)
        {
            if (TimingMenu.Tag is StatefulButton)
            {
                if ((StatefulButton) TimingMenu.Tag == EffectTimingButton)
                {
                    List<Microsoft.Office.Interop.PowerPoint.Effect> stripEffects = new List<Microsoft.Office.Interop.PowerPoint.Effect>();
                    foreach (ItemStripPanel.StripItem item in effectList.GetItems())
                    {
                        if (item != null && item.Tag != null)
                        {
                            Microsoft.Office.Interop.PowerPoint.Effect effect = (Microsoft.Office.Interop.PowerPoint.Effect) item.Tag;
                            if (effect != null)
                            {
                                stripEffects.Add(effect);
                            }
                        }
                    }
                    // As in StartWithPrevious, at least two strip effects are needed, and the
                    // backward walk finds the effect just before the current one.
                    if (stripEffects.Count > 1)
                    {
                        Microsoft.Office.Interop.PowerPoint.Effect effect = null;
                        bool foundCurrent = false;
                        for (int i = stripEffects.Count - 1; i >= 0; i--)
                        {
                            if (stripEffects[i] == currentEffect)
                            {
                                foundCurrent = true;
                            }
                            else if (foundCurrent)
                            {
                                effect = stripEffects[i];
                                break;
                            }
                        }
                        if (foundCurrent && effect != null)
                        {
                            // The previous end counts every repeat and doubles for AutoReverse.
                            // For example, a delay of 1, duration 0.5, RepeatCount 3 and
                            // AutoReverse on give 1 + 0.5 × 3 × 2 = 4.
                            float previousEnd = effect.Timing.TriggerDelayTime + effect.Timing.Duration 
                                * effect.Timing.RepeatCount * (!(effect.Timing.AutoReverse == MsoTriState.msoTrue)
                                ? 1 : 2);
                            // The current end uses one pass of its duration only, with no repeats
                            // or reverse.
                            float currentEnd = currentEffect.Timing.TriggerDelayTime + currentEffect.Timing.Duration;
                            // Example: previous end 4 and current end 6 with Ctrl held give a
                            // duration of 2 and a delay of 4, so the effect still ends at 6.
                            if (PowerPointHelpers.IsControlPressed() && currentEnd > previousEnd)
                            {
                                EffectDurationBox.Text = (currentEnd - previousEnd).ToString();
                                EffectDurationBox.CommitText();
                            }
                            EffectDelayBox.Text = (previousEnd).ToString();
                            EffectDelayBox.CommitText();
                            return;
                        }
                    }
                }
                else if (currentEffect != null && currentBehavior != null)
                {
                    // Same 1-based predecessor search as StartWithPrevious, with the predecessor
                    // at i and the current behavior at i + 1.
                    for (int i = 1; i < currentEffect.Behaviors.Count; i++)
                    {
                        if (currentBehavior == currentEffect.Behaviors[i + 1])
                        {
                            // For behaviors the previous end is delay plus duration times
                            // RepeatCount. No AutoReverse factor is applied here.
                            float previousEnd = currentEffect.Behaviors[i].Timing.TriggerDelayTime 
                                + currentEffect.Behaviors[i].Timing.Duration 
                                * currentEffect.Behaviors[i].Timing.RepeatCount;
                            float currentEnd = currentBehavior.Timing.TriggerDelayTime + currentBehavior.Timing.Duration;
                            if (PowerPointHelpers.IsControlPressed() && currentEnd > previousEnd)
                            {
                                BehaviorDurationBox.Text = (currentEnd - previousEnd).ToString();
                                BehaviorDurationBox.CommitText();
                            }
                            BehaviorDelayBox.Text = (previousEnd).ToString();
                            BehaviorDelayBox.CommitText();
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts the current effect or behavior once everything grouped with it has finished. With
        /// Ctrl held, it keeps the end time by shortening the duration.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartAtGroupEnd(object sender, EventArgs e)
        {
            if (TimingMenu.Tag is StatefulButton)
            {
                if ((StatefulButton) TimingMenu.Tag == EffectTimingButton)
                {
                    List<Microsoft.Office.Interop.PowerPoint.Effect> stripEffects = new List<Microsoft.Office.Interop.PowerPoint.Effect>();
                    foreach (ItemStripPanel.StripItem item in effectList.GetItems())
                    {
                        if (item != null && item.Tag != null)
                        {
                            Microsoft.Office.Interop.PowerPoint.Effect effect = (Microsoft.Office.Interop.PowerPoint.Effect) item.Tag;
                            if (effect != null)
                            {
                                stripEffects.Add(effect);
                            }
                        }
                    }
                    if (stripEffects.Count > 1)
                    {
                        // Gathers the effects grouped with the current one. The backward pass adds
                        // the earlier effects and stops at the first one not triggered With
                        // Previous. That effect is still added, since it starts the group. Effects
                        // met before reaching the current one are passed over by the backward walk.
                        var groupEffects = new List<Microsoft.Office.Interop.PowerPoint.Effect>();
                        // The break check also covers the current effect itself. If the current
                        // effect is not With Previous, the walk stops there and no earlier effects
                        // join the group.
                        bool foundCurrent = false;
                        for (int i = stripEffects.Count - 1; i >= 0; i--)
                        {
                            if (stripEffects[i] == currentEffect)
                            {
                                foundCurrent = true;
                            }
                            else if (foundCurrent)
                            {
                                groupEffects.Add(stripEffects[i]);
                            }
                            if (foundCurrent && stripEffects[i].Timing.TriggerType != Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious)
                            {
                                break;
                            }
                        }
                        foundCurrent = false;
                        // Forward pass: after the current effect, each following With Previous
                        // effect joins the group. The first one that is not With Previous ends the
                        // pass and is left out.
                        for (int i = 0; i < stripEffects.Count; i++)
                        {
                            if (!foundCurrent)
                            {
                                if (stripEffects[i] == currentEffect)
                                {
                                    foundCurrent = true;
                                }
                            }
                            else
                            {
                                if (stripEffects[i].Timing.TriggerType != Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious)
                                {
                                    break;
                                }
                                groupEffects.Add(stripEffects[i]);
                            }
                        }
                        // An empty group, meaning the current effect stands alone, leaves the
                        // timing unchanged.
                        if (groupEffects.Count > 0)
                        {
                            // The group end is the latest delay plus duration among group members,
                            // starting from 0. Repeats and AutoReverse are not counted. For
                            // example, members ending at 1.5 and 2.25 give 2.25.
                            float groupEnd = 0f;
                            foreach (var groupEffect in groupEffects)
                            {
                                if (groupEffect.Timing.TriggerDelayTime + groupEffect.Timing.Duration > groupEnd)
                                {
                                    groupEnd = groupEffect.Timing.TriggerDelayTime + groupEffect.Timing.Duration;
                                }
                            }
                            float currentEnd = currentEffect.Timing.TriggerDelayTime + currentEffect.Timing.Duration;
                            if (PowerPointHelpers.IsControlPressed() && currentEnd > groupEnd)
                            {
                                EffectDurationBox.Text = (currentEnd - groupEnd).ToString();
                                EffectDurationBox.CommitText();
                            }
                            EffectDelayBox.Text = (groupEnd).ToString();
                            EffectDelayBox.CommitText();
                            return;
                        }
                    }
                }
                else if (currentEffect != null && currentBehavior != null)
                {
                    // The starting value is the current behavior's own delay. If no other behavior
                    // ends later, the delay is written back unchanged.
                    float latestEnd = currentBehavior.Timing.TriggerDelayTime;
                    // Scans every other behavior of the effect, from 1 to Count inclusive, for the
                    // latest delay plus duration. For example, others ending at 1 and 3 with the
                    // current delay at 0.5 give 3.
                    for (int i = 1; i <= currentEffect.Behaviors.Count; i++)
                    {
                        if (currentBehavior != currentEffect.Behaviors[i] && currentEffect.Behaviors[i].Timing.TriggerDelayTime + currentEffect.Behaviors[i].Timing.Duration > latestEnd)
                        {
                            latestEnd = currentEffect.Behaviors[i].Timing.TriggerDelayTime + currentEffect.Behaviors[i].Timing.Duration;
                        }
                    }
                    float currentEnd = currentBehavior.Timing.TriggerDelayTime + currentBehavior.Timing.Duration;
                    // Ctrl example: a current end of 4 against a latest end of 3 sets the duration
                    // to 1 and the delay to 3, so the end stays at 4.
                    if (PowerPointHelpers.IsControlPressed() && currentEnd > latestEnd)
                    {
                        BehaviorDurationBox.Text = (currentEnd - latestEnd).ToString();
                        BehaviorDurationBox.CommitText();
                    }
                    BehaviorDelayBox.Text = (latestEnd).ToString();
                    BehaviorDelayBox.CommitText();
                }
            }
        }

        /// <summary>
        /// Disposes Components only when disposing is true, that is, when called from Dispose
        /// rather than from a finalizer. The base Dispose runs in every case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && Components != null)
            {
                Components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
