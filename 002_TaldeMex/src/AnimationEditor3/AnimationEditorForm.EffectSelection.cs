/*
 * Keeps the animation editor's effect list in step with the shape selector and with PowerPoint's
 * timeline. Picking a shape entry loads its effects into effectList3. Picking an effect sets
 * currentEffect, which then reloads the timing, options and behavior panes. DispatchRefresh ties
 * the steps together: a shape change selects an effect, and an effect selection refreshes the
 * details. The reorder commands move currentEffect in the slide's main sequence and repeat the
 * move in the entry's effect list. Button states depend on currentEffect, selectedBehavior, the
 * selection counts and whether the app type is App_MSO.
 */
namespace AnimationEditor3
{
    using App.Common;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Controls2;
    using SyvoMex;
    using ButtonControls2;
    using Microsoft.Office.Interop.PowerPoint;
    using Microsoft.Office.Core;
    using ListBoxControls;
    using System.Runtime.CompilerServices;
    using Layout;
    using Controls;
    using App.Animation.Shared;

    internal partial class AnimationEditorForm : TitleBarForm
    {
        /// <summary>
        /// Rebuilds effectList3 from the given effects. It first drops any effect whose
        /// Timing.Duration read throws, and this removal also changes the caller's list, since the
        /// same List object is modified. Each remaining effect becomes a ValueItem holding the
        /// effect, the list text, and a TooltipItem with an icon and the tooltip text. An empty
        /// list yields one placeholder item whose value is null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PopulateEffectList(List<Microsoft.Office.Interop.PowerPoint.Effect> effects)
        {
            // SuspendLayout and BeginUpdate are paired with EndUpdate and ResumeLayout at the end,
            // outside the try. That way they stay balanced even if filling the list fails partway.
            this.effectList3.SuspendLayout();
            this.effectList3.Items.Clear();
            this.effectList3.BeginUpdate();
            try
            {
                try
                {
                    // Loops over a ToArray copy, so that Remove inside the loop does not break the
                    // enumeration of the list being changed.
                    foreach (Microsoft.Office.Interop.PowerPoint.Effect item in effects.ToArray())
                    {
                        try
                        {
                            var x = item.Timing.Duration;
                        }
                        catch
                        {
                            effects.Remove(item);
                        }
                    }
                }
                catch
                {
                }
                // The placeholder carries a null value. Selecting it therefore leaves
                // currentEffect null in SelectEffectFromList.
                if (effects.Count == 0)
                {
                    ColoredListBox.TooltipItem emptyItem = new ColoredListBox.TooltipItem((Bitmap)null, Resources3.StringTable.GetString2(414894));
                    this.effectList3.Items.Add((object)new AnimationModels.ValueItem((object)null, Resources3.StringTable.GetString2(414944), (object)emptyItem));
                }
                else
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Effect effect in effects)
                    {
                        // Starts at anim_None, so if the class lookup throws, the switch below
                        // falls through to the custom icon.
                        SyvoMex.EffectTypeClassType effectClass = SyvoMex.EffectTypeClassType.anim_None;
                        string effectNameTrig = "";
                        string processTriggerStr = "";
                        try
                        {
                            // The extra suffix is added only for exit effects that the helper
                            // accepts as supported. The effect type name plus that suffix forms
                            // the key passed to the translator.
                            if (AnimationTools2.AnimationHelper.IsSupportedEffect(effect) && effect.Exit == Microsoft.Office.Core.MsoTriState.msoTrue)
                            {
                                processTriggerStr = Resources3.StringTable.GetString2(178730);
                            }
                            effectClass = AnimationTools2.AnimationHelper.GetEffectClass(effect);
                            effectNameTrig = ShapeNameTranslation.Translator.GetInstance().LookupTranslation(Resources3.StringTable.GetString2(69226), ((object)effect.EffectType).ToString() + processTriggerStr, true);
                        }
                        catch (System.SystemException)
                        {
                            // On a SystemException the name comes from a fixed fallback key.
                            // effectClass keeps whatever GetEffectClass set if the failure
                            // happened after that call.
                            effectNameTrig = ShapeNameTranslation.Translator.GetInstance().LookupTranslation(Resources3.StringTable.GetString2(69226), Resources3.StringTable.GetString2(69198), true);
                        }
                        Bitmap efectImageName = (Bitmap)null;
                        // Maps the effect class to its icon. None and Custom share the custom
                        // image, and any class not listed leaves the icon null.
                        switch (effectClass)
                        {
                            case SyvoMex.EffectTypeClassType.anim_Enter:
                                efectImageName = App.Images.ImageResources2.GetEnterImage();
                                break;
                            case SyvoMex.EffectTypeClassType.anim_Emphasize:
                                efectImageName = App.Images.ImageResources2.GetEmphasisImage();
                                break;
                            case SyvoMex.EffectTypeClassType.anim_Exit:
                                efectImageName = App.Images.ImageResources2.GetExitImage();
                                break;
                            case SyvoMex.EffectTypeClassType.anim_Path:
                                efectImageName = App.Images.ImageResources2.GetPathImage();
                                break;
                            case SyvoMex.EffectTypeClassType.anim_None:
                            case SyvoMex.EffectTypeClassType.anim_Custom:
                                efectImageName = App.Images.ImageResources2.GetCustomImage();
                                break;
                        }
                        // Trigger text is set only for shape-click and media-bookmark triggers.
                        // Any other trigger, or a failed read, leaves it empty.
                        string triggerStr = "";
                        try
                        {
                            if (effect.Timing.TriggerType == Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnShapeClick)
                                triggerStr = Resources3.StringTable.GetString2(208600);
                            else if (effect.Timing.TriggerType == Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnMediaBookmark)
                                triggerStr = Resources3.StringTable.GetString2(208612);
                        }
                        catch
                        {
                        }
                        // Both names start from the same translated shape name. Only
                        // shapeNameOriginal is extended with the shape's text, so the tooltip uses
                        // the plain name and the list row uses the extended one.
                        string shapeNameOriginal = ShapeNameTranslation.Translator.GetInstance().TranslateText(Resources3.StringTable.GetString2(64452), effect.Shape.Name);
                        string shapeNameRange = ShapeNameTranslation.Translator.GetInstance().TranslateText(Resources3.StringTable.GetString2(64452), effect.Shape.Name);
                        // The text is appended only when the shape has a text frame and its text
                        // is non-empty.
                        if (ShapeArrangement.ShapeArranger.GetInstance().HasTextFrameShape(effect.Shape) && !string.IsNullOrEmpty(effect.Shape.TextFrame2.TextRange.Text))
                        {
                            shapeNameOriginal = Resources3.StringTable.GetString2(71710) + shapeNameOriginal + Resources3.StringTable.GetString2(69270) + effect.Shape.TextFrame2.TextRange.Text;
                            // Truncates to 55% of the list's width. For example, a 200-pixel-wide
                            // list allows about 110 pixels of text.
                            GeometryHelper.TruncateTextToFit(this.effectList3.Width * 0.55f, ref shapeNameOriginal, this.effectList3.Font, (Graphics)null);
                            // The removal happens after truncation, so it acts on the already
                            // shortened string.
                            shapeNameOriginal = shapeNameOriginal.Replace(Resources3.StringTable.GetString2(134934), "");
                        }
                        // Both strings use the same format with the same effect name and trigger
                        // text. They differ only in which shape name fills the first slot.
                        string displayText = string.Format(Resources3.StringTable.GetString2(208624), (object)shapeNameRange, (object)effectNameTrig, (object)triggerStr);
                        string itemText = string.Format(Resources3.StringTable.GetString2(208624), (object)shapeNameOriginal, (object)effectNameTrig, (object)triggerStr);
                        ColoredListBox.TooltipItem tooltipItem = new ColoredListBox.TooltipItem(efectImageName, displayText);
                        this.effectList3.Items.Add((object)new AnimationModels.ValueItem((object)effect, itemText, (object)tooltipItem));
                    }
                }
                // Selects the first row only when isLoaded is false. While isLoaded is set,
                // OnEffectSelectionChanged2 also ignores selection changes.
                if (!this.isLoaded)
                    this.effectList3.SelectedIndex = 0;
            }
            catch
            {
            }
            // Display and value members are set after the list is filled, whether or not the try
            // block completed.
            this.effectList3.DisplayMember = Resources3.StringTable.GetString2(141900);
            this.effectList3.ValueMember = Resources3.StringTable.GetString2(141918);
            this.effectList3.EndUpdate();
            this.effectList3.ResumeLayout();
            this.effectList3.Invalidate();
        }

        /// <summary>
        /// Routes the three refresh steps. A SelectShape request cascades: SelectShapeFromCombo
        /// dispatches SelectEffect, which dispatches RefreshDetails. Action values not listed do
        /// nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DispatchRefresh(RefreshAction forceMethod)
        {
            RefreshAction refreshAction = forceMethod;
            switch (refreshAction)
            {
                default:
                    return;
                case RefreshAction.SelectShape:
                    this.SelectShapeFromCombo();
                    return;
                case RefreshAction.SelectEffect:
                    this.SelectEffectFromList();
                    return;
                case RefreshAction.RefreshDetails:
                    this.RefreshEffectDetails();
                    // Tab pages are updated after the details load, so they reflect the newly
                    // loaded effect.
                    this.UpdateTabPages();
                    return;
            }
        }

        /// <summary>
        /// Reads the EffectItem behind the shape selector's current row. It returns quietly if the
        /// row is not a ValueItem wrapping an EffectItem, leaving selectedShape and the effect list
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectShapeFromCombo()
        {
            AnimationModels.ValueItem selectedItem = this.shapeSelector.SelectedItem as AnimationModels.ValueItem;
            if (selectedItem == null)
                return;
            EffectItem effectItem;effectItem = selectedItem.ObjValue as AnimationEditorForm.EffectItem;
            if (effectItem == null)
                return;
            this.selectedShape = effectItem.GetTargetShape();
            // When the form is TopMost and ContainsShape does not find the target, the editor
            // selects the shape in PowerPoint itself and increments pendingActivations.
            if (this.TopMost && this.selectedShape != null && !PowerPointTools2.PowerPointHelpers.ContainsShape(this.selectedShape))
            {
                this.selectedShape.Select(Microsoft.Office.Core.MsoTriState.msoTrue);
                ++this.pendingActivations;
            }
            // Repopulates first and then dispatches SelectEffect, so currentEffect follows the new
            // list's selection rather than the old one.
            this.PopulateEffectList(effectItem.GetEffects());
            this.DispatchRefresh(RefreshAction.SelectEffect);
        }

        /// <summary>
        /// Does nothing while isSelectionLocked is set. Otherwise it sets currentEffect from the
        /// selected row: null for no row or the placeholder. It always ends by refreshing the
        /// details.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectEffectFromList()
        {
            if (this.isSelectionLocked)
                return;
            AnimationModels.ValueItem selectedItem = this.effectList3.SelectedItem as AnimationModels.ValueItem;
            if (selectedItem != null)
            {
                this.currentEffect = selectedItem.ObjValue as Microsoft.Office.Interop.PowerPoint.Effect;
                // Same TopMost rule as for shapes: an effect whose shape is not found is selected
                // in PowerPoint, and pendingActivations is incremented.
                if (this.TopMost && this.currentEffect != null && !PowerPointTools2.PowerPointHelpers.ContainsShape(this.currentEffect.Shape))
                {
                    this.currentEffect.Shape.Select(Microsoft.Office.Core.MsoTriState.msoTrue);
                    ++this.pendingActivations;
                }
            }
            else
            {
                this.currentEffect = (Microsoft.Office.Interop.PowerPoint.Effect)null;
            }
            this.DispatchRefresh(RefreshAction.RefreshDetails);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnShapeSelectionChanged(object sender, EventArgs e)
        {
            this.DispatchRefresh(RefreshAction.SelectShape);
        }

        /// <summary>
        /// Button states are recomputed before the shape cascade runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnShapeSelectorRefresh(object sender, EventArgs e)
        {
            this.UpdateButtonStates();
            this.DispatchRefresh(RefreshAction.SelectShape);
        }

        /// <summary>
        /// Ignored while isLoaded is set. activeButton is enabled only for a real effect whose
        /// Index is not 1. Re-selecting the current effect returns early and skips
        /// UpdateButtonStates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnEffectSelectionChanged2(object sender, EventArgs e)
        {
            if (this.isLoaded)
                return;
            AnimationModels.ValueItem selectedItem = this.effectList3.SelectedItem as AnimationModels.ValueItem;
            if (selectedItem != null)
            {
                Microsoft.Office.Interop.PowerPoint.Effect effect = selectedItem.ObjValue as Microsoft.Office.Interop.PowerPoint.Effect;
                this.activeButton.Enabled = effect != null && effect.Index != 1;
                if (effect == this.currentEffect)
                    return;
                this.DispatchRefresh(RefreshAction.SelectEffect);
            }
            this.UpdateButtonStates();
        }

        /// <summary>
        /// Moves the matching effect to the given position in the list. The effect is found with
        /// EffectMatcher2.MatchesEffect, and the passed effect is inserted. It does nothing if
        /// there is no match or the index is outside 0..Count-1. For example, with [A,B,C], moving
        /// C to 0 gives [C,A,B], while index 3 changes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MoveEffectToIndex(ref List<Microsoft.Office.Interop.PowerPoint.Effect> effects, Microsoft.Office.Interop.PowerPoint.Effect effect, int index)
        {
            EffectMatcher2 ntInstance = new EffectMatcher2();
            ntInstance.effect = effect;
            int num = effects.FindIndex(new Predicate<Microsoft.Office.Interop.PowerPoint.Effect>(ntInstance.MatchesEffect));
            if (num == -1 || index >= effects.Count || index < 0)
                return;
            effects.RemoveAt(num);
            effects.Insert(index, ntInstance.effect);
        }

        /// <summary>
        /// Moves currentEffect in PowerPoint and repeats the move in the shape entry's effect list.
        /// For a sequential entry the move ranges over the whole main sequence. Otherwise it ranges
        /// only over the effects of selectedShape. It returns early without a current effect or a
        /// valid EffectItem row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MoveSelectedEffect(object sender, ColoredListBox.MoveDirection direction)
        {
            if (this.currentEffect == null)
                return;
            AnimationModels.ValueItem selectedItem = this.shapeSelector.SelectedItem as AnimationModels.ValueItem;
            if (selectedItem == null)
                return;
            EffectItem effectItem = selectedItem.ObjValue as AnimationEditorForm.EffectItem;
            if (effectItem == null)
                return;
            List<Microsoft.Office.Interop.PowerPoint.Effect> effects = effectItem.GetEffects();
            bool isSequential = effectItem.IsSequential();
            ColoredListBox.MoveDirection selectedDirection = direction;
            switch (selectedDirection)
            {
                case ColoredListBox.MoveDirection.Top:
                    if (isSequential)
                    {
                        // Main-sequence positions start at 1, so MoveTo(1) puts the effect first.
                        this.currentEffect.MoveTo(1);
                        this.MoveEffectToIndex(ref effects, this.currentEffect, 0);
                        break;
                    }
                    if (this.selectedShape == null)
                        break;
                    PowerPointTools2.PowerPointHelpers.GetOwningSlide(this.selectedShape);
                    // If the shape's first main-sequence effect is already the current one,
                    // nothing moves.
                    Microsoft.Office.Interop.PowerPoint.Effect firstEffect = PowerPointTools2.PowerPointHelpers.FindMainSequenceEffect(this.selectedShape);
                    if (firstEffect == this.currentEffect)
                        break;
                    this.currentEffect.MoveBefore(firstEffect);
                    this.MoveEffectToIndex(ref effects, this.currentEffect, 0);
                    break;
                case ColoredListBox.MoveDirection.Bottom:
                    if (isSequential)
                    {
                        // MoveTo with the main sequence's Count puts the effect in the last
                        // position of its shape's timeline.
                        this.currentEffect.MoveTo(PowerPointTools2.PowerPointHelpers.GetShapeTimeLine(this.currentEffect.Shape).MainSequence.Count);
                        this.MoveEffectToIndex(ref effects, this.currentEffect, effects.Count);
                        break;
                    }
                    if (this.selectedShape == null)
                        break;
                    // Collects the main-sequence effects that IsSameShape matches to
                    // selectedShape. The current effect is then moved after the last of them
                    // unless it already is that last one.
                    Microsoft.Office.Interop.PowerPoint.TimeLine timeLine = PowerPointTools2.PowerPointHelpers.GetShapeTimeLine(this.selectedShape);
                    List<Microsoft.Office.Interop.PowerPoint.Effect> shapeEffects = new List<Microsoft.Office.Interop.PowerPoint.Effect>();
                    foreach (Microsoft.Office.Interop.PowerPoint.Effect j in timeLine.MainSequence)
                    {
                        if (ShapeArrangement.ShapeArranger.GetInstance().IsSameShape(j.Shape, this.selectedShape, false))
                            shapeEffects.Add(j);
                    }
                    if (this.currentEffect == shapeEffects.ElementAt<Microsoft.Office.Interop.PowerPoint.Effect>(shapeEffects.Count - 1))
                        break;
                    this.currentEffect.MoveAfter(shapeEffects.ElementAt<Microsoft.Office.Interop.PowerPoint.Effect>(shapeEffects.Count - 1));
                    this.MoveEffectToIndex(ref effects, this.currentEffect, effects.Count);
                    break;
                case ColoredListBox.MoveDirection.Up:
                case ColoredListBox.MoveDirection.Down:
                    // Builds a (effect, previous, next) record for each related effect. The first
                    // has a null previous and the last a null next; for example, [A,B,C] gives
                    // (A,null,B), (B,A,C) and (C,B,null).
                    List<Microsoft.Office.Interop.PowerPoint.Effect> relatedEffects = new List<Microsoft.Office.Interop.PowerPoint.Effect>();
                    List<EffectNeighbors> neighbors = new List<EffectNeighbors>();
                    if (isSequential)
                    {
                        Microsoft.Office.Interop.PowerPoint.TimeLine sequenceTimeLine = PowerPointTools2.PowerPointHelpers.GetShapeTimeLine(this.currentEffect.Shape);
                        foreach (Microsoft.Office.Interop.PowerPoint.Effect j in sequenceTimeLine.MainSequence)
                            relatedEffects.Add(j);
                    }
                    else if (this.selectedShape != null)
                    {
                        Microsoft.Office.Interop.PowerPoint.TimeLine shapeTimeLine = PowerPointTools2.PowerPointHelpers.GetShapeTimeLine(this.selectedShape);
                        foreach (Microsoft.Office.Interop.PowerPoint.Effect j in shapeTimeLine.MainSequence)
                        {
                            if (ShapeArrangement.ShapeArranger.GetInstance().IsSameShape(j.Shape, this.selectedShape, false))
                                relatedEffects.Add(j);
                        }
                    }
                    if (relatedEffects.Count > 0)
                    {
                        for (int index = 0; index < relatedEffects.Count; ++index)
                        {
                            Microsoft.Office.Interop.PowerPoint.Effect effect2 = index != 0 ? relatedEffects.ElementAt<Microsoft.Office.Interop.PowerPoint.Effect>(index - 1) : (Microsoft.Office.Interop.PowerPoint.Effect)null;
                            Microsoft.Office.Interop.PowerPoint.Effect effect3 = index != relatedEffects.Count - 1 ? relatedEffects.ElementAt<Microsoft.Office.Interop.PowerPoint.Effect>(index + 1) : (Microsoft.Office.Interop.PowerPoint.Effect)null;
                            neighbors.Add(new EffectNeighbors(relatedEffects.ElementAt<Microsoft.Office.Interop.PowerPoint.Effect>(index), effect2, effect3));
                        }
                        // MatchesCurrentEffect picks the record for currentEffect. With no match,
                        // or no neighbor in the chosen direction, nothing moves.
                        EffectNeighbors match = neighbors.Find(new Predicate<EffectNeighbors>(this.MatchesCurrentEffect));
                        if (match != null)
                        {
                            // Up moves before the previous effect and takes its list index. For
                            // example, with [A,B,C] and current C, previous B is at 1, giving
                            // [A,C,B].
                            if (direction == ColoredListBox.MoveDirection.Up && match.Previous != null)
                            {
                                this.currentEffect.MoveBefore(match.Previous);
                                int num = effects.IndexOf(match.Previous);
                                if (num != -1)
                                    this.MoveEffectToIndex(ref effects, this.currentEffect, num);
                            }
                            else if (direction == ColoredListBox.MoveDirection.Down && match.Next != null)
                            {
                                // Down moves after the next effect and takes its list index. For
                                // example, with [A,B,C] and current A, next B is at 1; removing A
                                // gives [B,C], and inserting at 1 gives [B,A,C].
                                this.currentEffect.MoveAfter(match.Next);
                                int num = effects.IndexOf(match.Next);
                                if (num != -1)
                                    this.MoveEffectToIndex(ref effects, this.currentEffect, num);
                            }
                        }
                    }
                    break;
            }
            // Focus returns to the effect list after every direction, including when nothing
            // moved.
            this.effectList3.Focus();
        }

        /// <summary>
        /// Ignored while isLoaded is set. The remove button is disabled when nothing is selected or
        /// the first row is selected. The selected row is cast directly, so it must be a ValueItem
        /// whose value is an AnimationBehavior or null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnBehaviorSelectionChanged(object sender, EventArgs e)
        {
            if (this.isLoaded)
                return;
            if (this.behaviorList.SelectedItem == null)
            {
                this.behaviorRemoveButton.Enabled = false;
            }
            else
            {
                AnimationModels.ValueItem selectedItem = (AnimationModels.ValueItem)this.behaviorList.SelectedItem;
                this.behaviorRemoveButton.Enabled = this.behaviorList.SelectedIndex != 0;
                this.selectedBehavior = (Microsoft.Office.Interop.PowerPoint.AnimationBehavior)selectedItem.ObjValue;
                try
                {
                    if (this.currentEffect != null)
                    {
                        // A Duration read that throws marks currentEffect as no longer usable, so
                        // it is cleared.
                        try
                        {
                            var x = this.currentEffect.Timing.Duration;
                        }
                        catch
                        {
                            this.currentEffect = (Microsoft.Office.Interop.PowerPoint.Effect)null;
                        }
                    }
                    if (this.selectedBehavior != null)
                    {
                        try
                        {
                            // A failed read on the behavior clears it and rebuilds the behavior
                            // list with the mixed animation type.
                            var x = this.selectedBehavior.Timing.Duration;
                        }
                        catch
                        {
                            this.selectedBehavior = (Microsoft.Office.Interop.PowerPoint.AnimationBehavior)null;
                            this.RefreshBehaviorList(MsoAnimType.msoAnimTypeMixed);
                        }
                    }
                    this.UpdateTabPages();
                }
                catch (System.SystemException)
                {
                }
                // Behavior details and button states load even when the validation block above
                // threw.
                this.LoadBehaviorDetails();
                this.UpdateButtonStates();
            }
        }

        /// <summary>
        /// Every button requires currentEffect and the App_MSO application type. Three of them also
        /// need selectedBehavior. Align needs more than one selected effect row. Group,
        /// clear-selection and ungroup need more than one selected behavior row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateButtonStates()
        {
            bool flag = AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.App_MSO;
            this.previewButton.Enabled = this.currentEffect != null && flag;
            this.deleteButton.Enabled = this.currentEffect != null && flag;
            this.duplicateButton.Enabled = this.currentEffect != null && flag;
            this.alignButton.Enabled = this.currentEffect != null && this.effectList3.SelectedItems.Count > 1 && flag;
            this.firstMenuButton.Enabled = this.currentEffect != null && flag;
            this.moveDownButton.Enabled = this.currentEffect != null && flag;
            this.startTriggerButton.Enabled = this.currentEffect != null && this.selectedBehavior != null && flag;
            this.VceoBfteGbT.Enabled = this.currentEffect != null && this.selectedBehavior != null && flag;
            this.lastMenuButton.Enabled = this.currentEffect != null && this.selectedBehavior != null && flag;
            this.groupButton.Enabled = this.currentEffect != null && this.behaviorList.SelectedItems.Count > 1 && flag;
            this.clearSelectionButton.Enabled = this.currentEffect != null && this.behaviorList.SelectedItems.Count > 1 && flag;
            this.ungroupButton.Enabled = this.currentEffect != null && this.behaviorList.SelectedItems.Count > 1 && flag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetPanel()
        {
        }

        /// <summary>
        /// Reloads the detail panes for currentEffect in the order timing, options, then behavior
        /// list. The behavior list is given msoAnimTypeMixed as its type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshEffectDetails()
        {
            this.LoadTiming();
            this.LoadEffectOptions();
            this.RefreshBehaviorList(MsoAnimType.msoAnimTypeMixed);
        }

        /// <summary>
        /// Passes a value to a control according to its type. NumericUpDown2 uses SetTagValue,
        /// AnimCheckBox uses BindData, and FlatComboBox uses SetTag. The first matching type wins,
        /// and any other control is left untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BindControlData(System.Windows.Forms.Control control, object value)
        {
            if (control is NumericUpDown2)
            {
                ((NumericUpDown2)control).SetTagValue(value);
            }
            else
            {
                if (control is AnimCheckBox)
                {
                    ((AnimCheckBox)control).BindData = value;
                    return;
                }
                if (control is FlatComboBox)
                {
                    ((FlatComboBox)control).SetTag(value);
                }
            }
        }
    }
}
