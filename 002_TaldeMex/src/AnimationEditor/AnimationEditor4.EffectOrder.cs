/*
 * These handlers edit the animation effects of the selected PowerPoint shape: they add effects
 * from a menu or dialog, copy, delete, reorder and merge them, and apply a clamped delay value.
 * Most handlers call PowerPointHelpers.StartUndoEntry before they change the slide. After a change
 * they clear currentEffect and currentBehavior, call RefreshAnimationGroups and LoadShapeEffects
 * to rebuild effectList from the slide, and then select an item. The handlers share the
 * selectedShape, currentEffect and currentBehavior fields and the IsReloadingEffects flag.
 * Reordering swaps StripItem entries in the list from effectList.GetItems and then reports the
 * direction to OnEffectListMove.
 */
namespace AnimationEditor
{
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.PowerPoint;
    using System;
    using System.Drawing;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal partial class AnimationEditor4 : App.Common.TitleBarForm
    {
        /// <summary>
        /// Reads OptionTextBoxC and passes a delay for property AnimL to ApplyAnimation. Text that
        /// parses is clamped to the range -100 to 100 and written back to the box. Text that does
        /// not parse leaves the box unchanged and sends the default. For example, "250" becomes
        /// 100, "-130" becomes -100 and "abc" sends -10.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyDelayFromText(object sender, EventArgs e)
        {
            // This value is sent only when the text fails to parse.
            float delay = -10f;
            float enteredDelay = 0f;
            if (float.TryParse(OptionTextBoxC.Text, out enteredDelay))
            {
                // The test uses <= rather than <, so an entry of exactly -100 also takes this
                // branch; the result is the same either way.
                if (enteredDelay <= -100f)
                {
                    enteredDelay = -100f;
                }
                else if (enteredDelay > 100f)
                {
                    enteredDelay = 100f;
                }
                delay = enteredDelay;
                // Writing the clamped value back makes the box show what was actually applied,
                // formatted with a pattern from the string table.
                OptionTextBoxC.Text = enteredDelay.ToString(Resources3.StringTable.GetString2(56786));
            }
            ApplyAnimation(Animation2.AnimationCopier.AnimationProperty.AnimL, delay);
        }

        /// <summary>
        /// Opens AnimationPanelForm for the selected shape and its owning slide. With no shape, the
        /// method only shows an information message and returns. On OK, the effect list is
        /// reloaded, the last item is selected and the window is restored if it was hidden. The
        /// form is activated again whether or not the dialog was cancelled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EditEffectOptions(object sender, EventArgs e)
        {
            if (this.selectedShape == null)
            {
                Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(211528), this, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
                return;
            }
            // The undo entry is opened before the dialog runs, even if the dialog is later
            // cancelled.
            PowerPointTools2.PowerPointHelpers.StartUndoEntry();
            var application = App.Animation.Shared.AnimationStore.CurrentAnimation.Application;
            // Selecting the shape first makes the PowerPoint selection match selectedShape before
            // the selected range is read for the dialog.
            this.selectedShape.Select(MsoTriState.msoTrue);
            Slide slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(this.selectedShape);
            SyvoMexUi.AnimationPanelForm form = new SyvoMexUi.AnimationPanelForm(PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange(), slide);
            form.SetPreviewEnabled(false);
            if (form.ShowModalWithHook(null) == DialogResult.OK)
            {
                // Both references are cleared before the reload, so neither points at an effect
                // from the list as it was before the dialog.
                this.currentEffect = null;
                this.currentBehavior = null;
                this.RefreshAnimationGroups();
                this.LoadShapeEffects(this.selectedShape, false);
                // When the reloaded list has items, the last one is selected; with 3 items that is
                // index 2. An empty list gets no selection.
                if (this.effectList.GetItems().Count > 0)
                {
                    this.effectList.SetSelectedIndex(this.effectList.GetItems().Count - 1);
                }
                // A hidden window is restored before Activate, so the editor is brought back after
                // the dialog closes.
                if (!base.Visible)
                {
                    this.RestoreWindow();
                }
                base.Activate();
            }
            else
            {
                base.Activate();
            }
        }

        /// <summary>
        /// Adds the effect named by the clicked menu item to the selected shape. The item's Tag
        /// holds the MsoAnimEffect, and its Name is parsed as a Boolean that marks an exit effect.
        /// The effect goes into the timeline's main sequence, triggered on page click. An index of
        /// -1 asks PowerPoint to append it at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddEffectFromMenu(object sender, EventArgs e)
        {
            if (this.selectedShape == null)
            {
                Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(211528), this, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
                return;
            }
            PowerPointTools2.PowerPointHelpers.StartUndoEntry();
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            // Tag must hold a boxed MsoAnimEffect; any other type makes this cast throw.
            MsoAnimEffect tag = (MsoAnimEffect) item.Tag;
            TimeLine timeLine = PowerPointTools2.PowerPointHelpers.GetShapeTimeLine(this.selectedShape);
            Effect item2 = timeLine.MainSequence.AddEffect(this.selectedShape, tag, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
            // Convert.ToBoolean accepts only "True" or "False", in any letter case; any other text
            // throws FormatException.
            bool boolean = Convert.ToBoolean(item.Name);
            if (boolean)
            {
                item2.Exit = MsoTriState.msoTrue;
            }
            // The usage counter is keyed by the effect's classification, which depends on both the
            // effect id and the exit flag.
            AnimationTools2.AnimationHelper.IncrementEffectUsage(AnimationTools2.AnimationHelper.ClassifyEffectId(tag, boolean), tag);
            this.currentEffect = item2;
            this.currentBehavior = null;
            this.RefreshAnimationGroups();
            this.LoadShapeEffects(this.selectedShape, false);
            // The newly added effect becomes currentEffect, and the last item of the reloaded list
            // is selected.
            if (this.effectList.GetItems().Count > 0)
            {
                this.effectList.SetSelectedIndex(this.effectList.GetItems().Count - 1);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChangeEffectOrShowMenu(object sender, EventArgs e)
        {
            Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(72318), Resources3.StringTable.GetString2(169572), Resources3.StringTable.GetString2(63876), Resources3.StringTable.GetString2(211716));
            // Control held with both an effect and a shape copies the current effect onto the
            // shape; otherwise the add-effect menu opens just below AddEffectButton.
            if ((PowerPointTools2.PowerPointHelpers.IsControlPressed() && (this.currentEffect != null)) && (this.selectedShape != null))
            {
                PowerPointTools2.PowerPointHelpers.StartUndoEntry();
                // CloneEffectToShape returns the new effect, and it becomes the current effect in
                // place of the one that was copied.
                Effect item = SlideAnimation2.ShapeAnimator.CloneEffectToShape(this.currentEffect, this.selectedShape);
                this.currentEffect = item;
                this.currentBehavior = null;
                this.RefreshAnimationGroups();
                this.LoadShapeEffects(this.selectedShape, false);
                if (!base.Visible)
                {
                    this.RestoreWindow();
                }
            }
            else
            {
                // Location is relative to the button's Parent, so the parent converts it to screen
                // coordinates; adding Height puts the menu at the button's bottom edge. For
                // example, a button at (10,40) with height 24 in a parent whose origin is at
                // screen (500,300) opens the menu at (510,364).
                System.Drawing.Point point = this.AddEffectButton.Parent.PointToScreen(this.AddEffectButton.Location);
                point.Y += this.AddEffectButton.Height;
                this.AddEffectMenu.Show(point);
            }
        }

        /// <summary>
        /// Runs only when currentEffect is set. Deletes the Effect behind every selected item,
        /// reloads the list, then selects the item at the lowest deleted index. If that index is
        /// now past the end, it selects index 0 instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveSelectedEffects(object sender, EventArgs e)
        {
            if (this.currentEffect != null)
            {
                Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(72318), Resources3.StringTable.GetString2(169572), Resources3.StringTable.GetString2(63876), Resources3.StringTable.GetString2(211738));
                PowerPointTools2.PowerPointHelpers.StartUndoEntry();
                // Count+1 is above any real index, so it serves as a marker. firstIndex keeps this
                // value only if no selected item carried a Tag.
                int firstIndex = this.effectList.GetItems().Count + 1;
                foreach (ItemStrip2.ItemStripPanel.StripItem stripItem in this.effectList.GetSelectedItems())
                {
                    if ((stripItem != null) && (stripItem.Tag != null))
                    {
                        // Indexes are taken from the list as it was before deletion, because the
                        // reload happens after this loop.
                        int index = this.effectList.GetItems().IndexOf(stripItem);
                        if (firstIndex > index)
                        {
                            firstIndex = index;
                        }
                        Effect tag = (Effect)stripItem.Tag;
                        // Delete removes the effect from its PowerPoint sequence; the strip item
                        // stays in the list until LoadShapeEffects rebuilds it.
                        tag.Delete();
                    }
                }
                this.currentEffect = null;
                this.currentBehavior = null;
                this.RefreshAnimationGroups();
                // IsReloadingEffects is raised around the reload and reselection and lowered again
                // before EffectSelectionChanged runs by hand, so that handler sees the final
                // selection once instead of every intermediate change.
                this.IsReloadingEffects = true;
                if (this.selectedShape != null)
                {
                    this.LoadShapeEffects(this.selectedShape, false);
                }
                else
                {
                    this.LoadShapeEffects(null, false);
                }
                this.effectList.ResetSelection();
                // Example: with 5 items, deleting indexes 1 and 3 gives firstIndex 1; 3 items
                // remain, so index 1 is selected. Deleting indexes 3 and 4 gives firstIndex 3;
                // only 3 items remain, so index 0 is selected.
                if (firstIndex != (this.effectList.GetItems().Count + 1))
                {
                    if ((firstIndex >= 0) && (firstIndex < this.effectList.GetItems().Count))
                    {
                        this.effectList.SetSelectedIndex(firstIndex);
                        this.effectList.RequestRedraw();
                    }
                    else if (this.effectList.GetItems().Count > 0)
                    {
                        this.effectList.SetSelectedIndex(0);
                        this.effectList.RequestRedraw();
                    }
                }
                this.IsReloadingEffects = false;
                this.OnEffectSelectionChanged(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Deletes effects after the user confirms with OK. With no selected shape, it deletes
        /// every effect of every target in AnimationGroups. With a shape, it deletes each effect in
        /// the main sequence and in every interactive sequence whose shape IsSameShape matches. The
        /// undo entry is opened before the prompt, so it is created even when the user declines.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteEffectsForShape(object sender, EventArgs e)
        {
            Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(72318), Resources3.StringTable.GetString2(169572), Resources3.StringTable.GetString2(63876), Resources3.StringTable.GetString2(211760));
            PowerPointTools2.PowerPointHelpers.StartUndoEntry();
            if (this.selectedShape == null)
            {
                if (Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(211782), this, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false) == DialogResult.OK)
                {
                    // Each group item's ObjValue is cast directly to AnimationTarget, so an item
                    // holding any other type throws here.
                    foreach (AnimationModels.ValueItem groupItem in this.AnimationGroups)
                    {
                        if (groupItem != null)
                        {
                            AnimationEditor4.AnimationTarget objValue = (AnimationEditor4.AnimationTarget)groupItem.ObjValue;
                            if (objValue != null)
                            {
                                List<Effect> targetEffects = objValue.GetEffects();
                                if (targetEffects.Count > 0)
                                {
                                    foreach (Effect effect in targetEffects)
                                    {
                                        effect.Delete();
                                    }
                                }
                            }
                        }
                    }
                    this.RefreshAnimationGroups();
                    this.LoadShapeEffects(null, false);
                }
            }
            else if (Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(211818), this, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false) == DialogResult.OK)
            {
                TimeLine tl = PowerPointTools2.PowerPointHelpers.GetShapeTimeLine(this.selectedShape);
                // Matching effects are collected first and deleted only after both loops finish,
                // so no sequence loses an effect while it is still being enumerated.
                List<Effect> matchingEffects = new List<Effect>();
                foreach (Effect item in tl.MainSequence)
                {
                    if (ShapeArrangement.ShapeArranger.GetInstance().IsSameShape(item.Shape, this.selectedShape, false))
                    {
                        matchingEffects.Add(item);
                    }
                }
                // Interactive sequences hold PowerPoint's trigger-driven effects, so a shape's
                // triggered animations are removed along with its main-sequence ones.
                foreach (Sequence sequence in tl.InteractiveSequences)
                {
                    foreach (Effect effect2 in sequence)
                    {
                        if (ShapeArrangement.ShapeArranger.GetInstance().IsSameShape(effect2.Shape, this.selectedShape, false))
                        {
                            matchingEffects.Add(effect2);
                        }
                    }
                }
                foreach (Effect effect3 in matchingEffects)
                {
                    effect3.Delete();
                }
                this.currentEffect = null;
                this.currentBehavior = null;
                this.RefreshAnimationGroups();
                this.LoadShapeEffects(this.selectedShape, false);
            }
        }

        /// <summary>
        /// Called by SwapEffects after two strip items change places.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyEffectOrder()
        {
            // The strip's items were reordered in place; the list is repainted in the new order.
            this.effectList.Refresh();
        }

        /// <summary>
        /// Swaps two StripItems in the list returned by strip.GetItems, then repaints. If either
        /// index is outside the range 0 to Count-1, the order is left unchanged but the repaint
        /// still happens. For example, swapping 0 and 2 in [A,B,C] gives [C,B,A].
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SwapEffects(ItemStrip2.ItemStripPanel strip, int firstIndex, int secondIndex)
        {
            // IsDirty stays true only while the swap and repaint run, and it is cleared before the
            // method returns.
            this.IsDirty = true;
            List<ItemStrip2.ItemStripPanel.StripItem> items = strip.GetItems();
            if (((items.Count > firstIndex) && (firstIndex >= 0)) && ((items.Count > secondIndex) && (secondIndex >= 0)))
            {
                ItemStrip2.ItemStripPanel.StripItem item = items[firstIndex];
                items[firstIndex] = items[secondIndex];
                items[secondIndex] = item;
            }
            this.ApplyEffectOrder();
            strip.RequestRedraw();
            this.IsDirty = false;
        }

        /// <summary>
        /// Works only on a single selection; with more than one item selected, it shows an
        /// information message instead. The selected item swaps places with the one above it, and
        /// OnEffectListMove is told Up. The top item swaps with the last item, and OnEffectListMove
        /// is told Bottom.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MoveEffectUp(object sender, EventArgs e)
        {
            PowerPointTools2.PowerPointHelpers.StartUndoEntry();
            if (this.effectList.GetSelectedItems().Count > 1)
            {
                Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(211852), this, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
            }
            else
            {
                int newIndex = 0;
                // Moving the first item up wraps it to the end, and newIndex records where the selection
                // must land afterwards; for example, with 5 items, index 0 moves to 4.
                if (this.effectList.GetSelectedIndex() == 0)
                {
                    newIndex = this.effectList.GetItems().Count - 1;
                    // Swapping index 0 with the last index exchanges only those two items; the
                    // middle items stay in place. For example, [A,B,C,D] becomes [D,B,C,A].
                    this.SwapEffects(this.effectList, 0, this.effectList.GetItems().Count - 1);
                    this.OnEffectListMove(null, ListBoxControls.ColoredListBox.MoveDirection.Bottom);
                }
                else
                {
                    newIndex = this.effectList.GetSelectedIndex() - 1;
                    this.SwapEffects(this.effectList, this.effectList.GetSelectedIndex(), this.effectList.GetSelectedIndex() - 1);
                    this.OnEffectListMove(null, ListBoxControls.ColoredListBox.MoveDirection.Up);
                }
                // The same guard as in RemoveSelectedEffects wraps the reset and reselection, but
                // no manual selection-changed call follows when it is lowered here.
                this.IsReloadingEffects = true;
                this.effectList.ResetSelection();
                this.effectList.SetSelectedIndex(newIndex);
                this.IsReloadingEffects = false;
                this.effectList.Refresh();
                this.effectList.Focus();
                this.effectList.RequestRedraw();
            }
        }

        /// <summary>
        /// The reverse of MoveEffectUp. With a single selection, the item swaps with the one below
        /// it, and OnEffectListMove is told Down. The last item swaps with the first, the selection
        /// lands on 0 and OnEffectListMove is told Top. For example, with [A,B,C,D] and index 3
        /// selected, the list becomes [D,B,C,A] with index 0 selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MoveEffectDown(object sender, EventArgs e)
        {
            PowerPointTools2.PowerPointHelpers.StartUndoEntry();
            if (this.effectList.GetSelectedItems().Count > 1)
            {
                Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(211852), this, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
            }
            else
            {
                int newIndex = 0;
                if (this.effectList.GetSelectedIndex() == (this.effectList.GetItems().Count - 1))
                {
                    newIndex = 0;
                    this.SwapEffects(this.effectList, this.effectList.GetItems().Count - 1, 0);
                    this.OnEffectListMove(null, ListBoxControls.ColoredListBox.MoveDirection.Top);
                }
                else
                {
                    newIndex = this.effectList.GetSelectedIndex() + 1;
                    this.SwapEffects(this.effectList, this.effectList.GetSelectedIndex(), this.effectList.GetSelectedIndex() + 1);
                    this.OnEffectListMove(null, ListBoxControls.ColoredListBox.MoveDirection.Down);
                }
                this.IsReloadingEffects = true;
                this.effectList.ResetSelection();
                this.effectList.SetSelectedIndex(newIndex);
                this.IsReloadingEffects = false;
                this.effectList.Refresh();
                this.effectList.Focus();
                this.effectList.RequestRedraw();
            }
        }

        /// <summary>
        /// Merges the selected effects through AnimationEffectManager.MergeEffects, then calls
        /// RebuildSelection(false). The target comes from ShapeCombo's selected AnimationTarget. If
        /// that target has a shape, every selected effect is merged as long as there are at least
        /// two. If the target has no shape, the selected effects are merged only if they all share
        /// one shape. Every path that does not merge ends in an information message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GroupSelectedEffects(object sender, EventArgs e)
        {
            PowerPointTools2.PowerPointHelpers.StartUndoEntry();
            AnimationModels.ValueItem selectedItem = this.ShapeCombo.SelectedItem as AnimationModels.ValueItem;
            if (selectedItem != null)
            {
                AnimationEditor4.AnimationTarget objValue = selectedItem.ObjValue as AnimationEditor4.AnimationTarget;
                if (objValue != null)
                {
                    Shape shape = objValue.GetShape();
                    if (shape != null)
                    {
                        List<Effect> selectedEffects = new List<Effect>();
                        using (List<ItemStrip2.ItemStripPanel.StripItem>.Enumerator enumerator = this.effectList.GetSelectedItems().GetEnumerator())
                        {
                            while (enumerator.MoveNext())
                            {
                                ItemStrip2.ItemStripPanel.StripItem current = enumerator.Current;
                                if ((current != null) && (current.Tag != null))
                                {
                                    Effect tag = (Effect) current.Tag;
                                    if (tag != null)
                                    {
                                        selectedEffects.Add(tag);
                                    }
                                }
                            }
                        }
                        // At least two effects are needed to merge. A single selected effect shows
                        // the message and returns without merging.
                        if (selectedEffects.Count > 1)
                        {
                            AnimationTools.AnimationEffectManager.GetInstance().MergeEffects(selectedEffects, true, true);
                            this.RebuildSelection(false);
                        }
                        else
                        {
                            Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(211896), this, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
                        }
                        return;
                    }
                    else if (this.effectList.GetSelectedItems().Count > 1)
                    {
                        List<Effect> sameShapeEffects = new List<Effect>();
                        using (List<ItemStrip2.ItemStripPanel.StripItem>.Enumerator enumerator2 = this.effectList.GetSelectedItems().GetEnumerator())
                        {
                            while (enumerator2.MoveNext())
                            {
                                ItemStrip2.ItemStripPanel.StripItem current2 = enumerator2.Current;
                                if ((current2 != null) && (current2.Tag != null))
                                {
                                    Effect effect2 = (Effect) current2.Tag;
                                    if (effect2 != null)
                                    {
                                        // The first effect's shape becomes the reference shape,
                                        // and each later effect is checked against it with
                                        // IsSameShape.
                                        if (shape == null)
                                        {
                                            shape = effect2.Shape;
                                            sameShapeEffects.Add(effect2);
                                        }
                                        else if (!ShapeArrangement.ShapeArranger.GetInstance().IsSameShape(shape, effect2.Shape, false))
                                        {
                                            // The first effect on a different shape stops the
                                            // whole operation, so no effects are merged.
                                            Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(211896), this, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
                                            return;
                                        }
                                        else
                                        {
                                            sameShapeEffects.Add(effect2);
                                        }
                                    }
                                }
                            }
                        }
                        // When fewer than two effects were collected, for example because items
                        // had no Tag, control falls through to the message at the end.
                        if (sameShapeEffects.Count > 1)
                        {
                            AnimationTools.AnimationEffectManager.GetInstance().MergeEffects(sameShapeEffects, true, true);
                            this.RebuildSelection(false);
                            return;
                        }
                    }
                }
            }
            // Reached when no combo item is selected, when the item holds no AnimationTarget, or
            // when the shapeless branch does not merge.
            Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(211896), this, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
        }

        /// <summary>
        /// Records usage, opens an undo entry, sets BehaviorTypeMenu.Tag to 0 and shows the menu
        /// below AddBehaviorButton, using the same screen conversion as ChangeEffectOrShowMenu.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowAddBehaviorMenu(object sender, EventArgs e)
        {
            Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(72318), Resources3.StringTable.GetString2(169572), Resources3.StringTable.GetString2(63876), Resources3.StringTable.GetString2(211958));
            PowerPointTools2.PowerPointHelpers.StartUndoEntry();
            System.Drawing.Point point = this.AddBehaviorButton.Parent.PointToScreen(this.AddBehaviorButton.Location);
            // The menu is placed under AddBehaviorButton, offset by the height of AddEffectButton.
            point.Y += this.AddEffectButton.Height;
            this.BehaviorTypeMenu.Tag = 0;
            this.BehaviorTypeMenu.Show(point);
        }
    }
}
