/*
 * Event handlers and helpers on the animation editor form that edit the behaviours of a PowerPoint
 * animation effect: deleting, copying and pasting them, aligning their durations and delays, and
 * adding or retyping behaviours such as a horizontal move, a visibility set or a colour change.
 * They share the form's currentEffect and currentBehavior, the TextFormatB strip whose item tags
 * hold AnimationBehavior objects, the effectList strip whose item tags hold Effect objects, and
 * the integer mode kept in BehaviorTypeMenu.Tag. Handlers that change the slide first open an undo
 * entry, then edit through the interop objects, then call LoadBehaviorGallery to rebuild the
 * strip, reset its selection and select an item again by its zero-based position.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using Microsoft.Office.Interop.PowerPoint;
using App.Common;
using SlideAnimation2;
using BehaviorCopying;
using Dialogs3;
using PowerPointTools2;
using ItemStrip2;
using Telemetry.Usage;
using Resources3;
namespace AnimationEditor
{
    internal partial class AnimationEditor4 : TitleBarForm
    {
        /// <summary>
        /// Opens the behaviour type menu in retype mode, directly under the change-type button.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowChangeBehaviorTypeMenu(object sender, System.EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(72318), StringTable.GetString2(169572), StringTable.GetString2(63876), StringTable.GetString2(211980));
            PowerPointHelpers.StartUndoEntry();
            // The button's Location is relative to its parent, so the parent converts it to screen
            // coordinates; adding the button height on the next line puts the menu's top edge at
            // the button's bottom edge.
            Point menuLocation = this.ChangeBehaviorTypeButton.Parent.PointToScreen(this.ChangeBehaviorTypeButton.Location);
            menuLocation.Y += ChangeBehaviorTypeButton.Height;
            // The menu item handlers unbox this tag with an int cast, so it must stay a boxed int;
            // 1 makes them call ChangeBehaviorType on the current behaviour rather than append a
            // new one.
            BehaviorTypeMenu.Tag = 1;
            BehaviorTypeMenu.Show(menuLocation); 
        }

        /// <summary>
        /// Deletes the behaviours selected in TextFormatB. When as many items are selected as the
        /// current effect has behaviours, or more, the whole effect is deleted and the editor
        /// reloads with no effect; otherwise each selected behaviour is deleted and the item now at
        /// the earliest freed position is selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteBehaviors(object sender, System.EventArgs e)
        {
            // 現在のアニメーションを削除
            UsageTracker.GetInstance().Record(StringTable.GetString2(72318), StringTable.GetString2(169572), StringTable.GetString2(63876), StringTable.GetString2(212002));
            PowerPointHelpers.StartUndoEntry();
            // With no selection nothing else happens beyond the usage record and the undo entry
            // already opened.
            if (TextFormatB.GetSelectedItems().Count > 0)
            {
                // Counts are compared rather than identities: removing that many behaviours would
                // leave the effect empty, so the effect itself is removed.
                if (currentEffect.Behaviors.Count <= TextFormatB.GetSelectedItems().Count)
                {
                    currentEffect.Delete();
                    // Both fields are cleared after the delete so no later handler works on the
                    // deleted interop objects; RefreshAnimationGroups and LoadShapeEffects then
                    // rebuild the lists.
                    currentEffect = null;
                    currentBehavior = null;
                    RefreshAnimationGroups();
                    LoadShapeEffects(null, false);
                    if (this.Visible == false)
                    {
                        RestoreWindow();
                    }
                }
                else
                {
                    // Count + 1 can never be a real index, so it marks that no tagged item was
                    // found; the loop lowers it to the smallest strip index among the deleted
                    // items. These indices come from the strip as it was before deletion, because
                    // the strip is rebuilt only after the loop.
                    int firstIndex = TextFormatB.GetItems().Count + 1;
                    foreach (object aObject in TextFormatB.GetSelectedItems())
                    {
                        ItemStripPanel.StripItem stripItem = 
                            (ItemStripPanel.StripItem)aObject;
                        if (stripItem != null && stripItem.Tag != null)
                        {
                            int index = TextFormatB.GetItems().IndexOf(stripItem);
                            if (firstIndex > index)
                            {
                                firstIndex = index;
                            }
                            AnimationBehavior animationBehavior = (AnimationBehavior)stripItem.Tag;
                            animationBehavior.Delete();
                        }
                    }
                    LoadBehaviorGallery(MsoAnimType.msoAnimTypeMixed);
                    // Example: with five items, deleting 1 and 3 gives firstIndex 1 and leaves
                    // three items, so index 1 is selected; deleting 3 and 4 gives firstIndex 3,
                    // which is past the last of three items, so index 0 is selected instead.
                    if (firstIndex != (TextFormatB.GetItems().Count + 1))
                    {
                        if (firstIndex >= 0 && firstIndex < TextFormatB.GetItems().Count)
                        {
                            TextFormatB.SetSelectedIndex(firstIndex);
                        }
                        else
                        {
                            if (TextFormatB.GetItems().Count > 0)
                            {
                                TextFormatB.SetSelectedIndex(0);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gathers the AnimationBehavior objects behind the selected strip items and hands them to
        /// the shared BehaviorCopier, where PasteBehaviors reads them. It changes nothing on the
        /// slide and opens no undo entry; an empty selection, or one with no tagged items, leaves
        /// whatever the copier already holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CopyBehaviors(object sender, System.EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(72318), StringTable.GetString2(169572), StringTable.GetString2(63876), StringTable.GetString2(212024));
            if (TextFormatB.GetSelectedItems().Count > 0)
            {
                List<AnimationBehavior> behaviors = new List<AnimationBehavior>();
                foreach (object aObject in TextFormatB.GetSelectedItems())
                {
                    ItemStripPanel.StripItem stripItem =
                        (ItemStripPanel.StripItem)aObject;
                    if (stripItem != null && stripItem.Tag != null)
                    {
                        AnimationBehavior animationBehavior = (AnimationBehavior)stripItem.Tag;
                        behaviors.Add(animationBehavior);
                    }
                }
                if (behaviors.Count > 0)
                {
                    BehaviorCopying.BehaviorCopier.GetInstance().SetBehaviors(behaviors);
                }
            }
        }

        /// <summary>
        /// Pastes the copier's behaviours. With several effects selected in effectList, each one
        /// receives them with position -1 and neither the gallery nor the selection changes;
        /// otherwise they go into the current effect, at the end or at the current behaviour's
        /// position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PasteBehaviors(object sender, System.EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(72318), StringTable.GetString2(169572), StringTable.GetString2(63876), StringTable.GetString2(212046));
            PowerPointHelpers.StartUndoEntry();
            SyvoMex.HRESULT result = SyvoMex.HRESULT.S_FAILED;
            int selectIndex = 0;
            List<Microsoft.Office.Interop.PowerPoint.Effect> effects = GetSelectedEffects();
            // 複数モード
            if (effects.Count > 1)
            {
                foreach (Microsoft.Office.Interop.PowerPoint.Effect effect in effects)
                {
                    // Each call overwrites result, so only the last effect's outcome is kept, and
                    // this branch does not read it.
                    result = BehaviorCopying.BehaviorCopier.GetInstance().InsertBehaviors(effect.Behaviors, -1);
                }
            }
            else
            {
                int position;
                // With no current behaviour, position -1 is passed and the selection goes to Count
                // - 1, the zero-based position of the last behaviour once the insert is done.
                if (currentBehavior == null)
                {
                    result = BehaviorCopying.BehaviorCopier.GetInstance().InsertBehaviors(currentEffect.Behaviors, -1);
                    // 効果のNO
                    selectIndex = currentEffect.Behaviors.Count - 1;
                }
                else
                {
                    // Finds the current behaviour's one-based position; for example, if it is the
                    // third behaviour, position is 3, and if it is not found, position ends at
                    // Count + 1. The same value goes to InsertBehaviors and becomes the strip
                    // index to select.
                    position = 1;
                    foreach (Microsoft.Office.Interop.PowerPoint.AnimationBehavior animationBehavior in currentEffect.Behaviors)
                    {
                        if (animationBehavior == currentBehavior)
                        {
                            break;
                        }
                        position++;
                    }
                    result = BehaviorCopying.BehaviorCopier.GetInstance().InsertBehaviors(currentEffect.Behaviors, position);
                    // 効果のNO
                    selectIndex = position;
                }
                // The gallery is rebuilt only on S_OK, but the selection is reset and set to
                // selectIndex either way.
                if (result == SyvoMex.HRESULT.S_OK)
                {
                    LoadBehaviorGallery(MsoAnimType.msoAnimTypeMixed);
                }
                TextFormatB.ResetSelection();
                TextFormatB.SetSelectedIndex(selectIndex);
            }
        }

        /// <summary>
        /// Gives every selected behaviour the duration of the first tagged one, in the order
        /// GetSelectedItems returns them; for durations 0.5, 2 and 1, all three end at 0.5. Fewer
        /// than two selected items shows a message instead and no duration is changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MatchDuration(object sender, System.EventArgs e)
        {
            PowerPointHelpers.StartUndoEntry();
            if (TextFormatB.GetSelectedItems().Count > 1)
            {
                // 所要時間
                float duration = -1;
                foreach (object aObject in TextFormatB.GetSelectedItems())
                {
                    ItemStripPanel.StripItem stripItem = (ItemStripPanel.StripItem)aObject;
                    if (stripItem != null && stripItem.Tag != null)
                    {
                        AnimationBehavior animationBehavior = (AnimationBehavior)stripItem.Tag;
                        if (duration == -1)
                        {
                            // 初回は値取得
                            duration = animationBehavior.Timing.Duration;
                        }
                        else
                        {
                            // 値変更
                            animationBehavior.Timing.Duration = duration;
                        }
                    }
                }
            }
            else
            {
                MessageDisplay.Show2(StringTable.GetString2(212068), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.NumberInput, "", false);
            }
        }

        /// <summary>
        /// Same pattern as MatchDuration applied to the trigger delay: the first tagged selected
        /// behaviour supplies the delay and the rest take it, so delays 0, 1.5 and 3 all become 0;
        /// fewer than two selected items shows a message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MatchDelay(object sender, System.EventArgs e)
        {
            PowerPointHelpers.StartUndoEntry();
            if (TextFormatB.GetSelectedItems().Count > 1)
            {
                // -1 marks that no delay has been read yet.
                float delay = -1;
                foreach (object aObject in TextFormatB.GetSelectedItems())
                {
                    ItemStripPanel.StripItem stripItem = (ItemStripPanel.StripItem)aObject;
                    if (stripItem != null && stripItem.Tag != null)
                    {
                        AnimationBehavior animationBehavior = (AnimationBehavior)stripItem.Tag;
                        if (delay == -1)
                        {
                            // 初回は値取得
                            delay = animationBehavior.Timing.TriggerDelayTime;
                        }
                        else
                        {
                            animationBehavior.Timing.TriggerDelayTime = delay;
                        }
                    }
                }
            }
            else
            {
                MessageDisplay.Show2(StringTable.GetString2(212120), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.NumberInput, "", false);
            }
        }

        /// <summary>
        /// Lays the selected behaviours end to end: the first keeps its delay, and each later one
        /// starts when the one before it ends.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChainDelays(object sender, System.EventArgs e)
        {
            PowerPointHelpers.StartUndoEntry();
            if (TextFormatB.GetSelectedItems().Count > 1)
            {
                // endTime is the running finish time of the chain, -1 until the first tagged
                // behaviour is read. Example: a first delay of 0.5 with duration 1 gives endTime
                // 1.5; a second with duration 2 gets delay 1.5 and endTime 3.5; a third then gets
                // delay 3.5.
                float endTime = -1;
                foreach (object aObject in TextFormatB.GetSelectedItems())
                {
                    ItemStripPanel.StripItem stripItem = (ItemStripPanel.StripItem)aObject;
                    if (stripItem != null && stripItem.Tag != null)
                    {
                        AnimationBehavior animationBehavior = (AnimationBehavior)stripItem.Tag;
                        if (endTime == -1)
                        {
                            // 初回は値取得
                            endTime = animationBehavior.Timing.TriggerDelayTime + animationBehavior.Timing.Duration;
                        }
                        else
                        {
                            // The delay is assigned before the duration is added, since endTime at
                            // that moment is where this behaviour starts.
                            animationBehavior.Timing.TriggerDelayTime = endTime;
                            endTime += animationBehavior.Timing.Duration;
                        }
                    }
                }
            }
            else
            {
                MessageDisplay.Show2(StringTable.GetString2(212172), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.NumberInput, "", false);
            }
        }

        /// <summary>
        /// Adds a behaviour to currentEffect through AddBehaviorToEffect; returns null when there
        /// is no current effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private AnimationBehavior AddBehavior(MsoAnimType animType)
        {
            return AddBehaviorToEffect(currentEffect, animType);
        }

        /// <summary>
        /// Adds a behaviour of the given type to the effect, at the current behaviour's position
        /// when there is one and at the end otherwise, then rebuilds the gallery and selects the
        /// new item when its index is in range. A null effect returns null with no other change.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private AnimationBehavior AddBehaviorToEffect(Effect effect, MsoAnimType animType)
        {
            if (effect == null)
            {
                return null;
            }
            AnimationBehavior animationBehavior = null;
            int selectIndex = 0;
            if (this.currentBehavior != null)
            {
                // Behaviours are counted from 1 for Behaviors.Add. If the current behaviour is not
                // found, position ends at Count + 1.
                int position = 1;
                foreach (AnimationBehavior behavior in effect.Behaviors)
                {
                    if (behavior == this.currentBehavior)
                    {
                        break;
                    }
                    position++;
                }
                animationBehavior = effect.Behaviors.Add(animType, position);
                selectIndex = position;
            }
            else
            {
                // -1 appends; Count - 1 read afterwards is the zero-based position of the appended
                // behaviour. An effect with three behaviours has four after the add, so index 3 is
                // selected.
                animationBehavior = effect.Behaviors.Add(animType, -1);
                // 効果のNO
                selectIndex = effect.Behaviors.Count - 1;
            }
            LoadBehaviorGallery(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeMixed);
            TextFormatB.ResetSelection();
            // The range check keeps SetSelectedIndex from getting an index past the rebuilt strip,
            // such as the position Count + 1 left when the current behaviour is not in this
            // effect.
            if (TextFormatB.GetItems().Count > selectIndex)
            {
                TextFormatB.SetSelectedIndex(selectIndex);
            }
            return animationBehavior;
        }

        /// <summary>
        /// Appends a behaviour to currentEffect and reports its index; it does not rebuild the
        /// gallery, which the caller does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private AnimationBehavior AddBehaviorWithIndex(MsoAnimType animType, ref int index)
        {
            return AppendBehavior(currentEffect, animType, ref index);
        }

        /// <summary>
        /// Appends a behaviour to the given effect and writes its zero-based position to index.
        /// Unlike AddBehaviorToEffect it leaves the gallery and selection alone, which lets
        /// AddHorizontalMove and AddShowEffect add to several effects and refresh once. A null
        /// effect returns null and leaves index as the caller set it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private AnimationBehavior AppendBehavior(Effect effect, MsoAnimType animType, ref int index)
        {
            if (effect == null)
            {
                return null;
            }
            AnimationBehavior animationBehavior = null;
            index = 0;
            animationBehavior = effect.Behaviors.Add(animType, -1);
            // 効果のNO
            index = effect.Behaviors.Count - 1;
            return animationBehavior;
        }

        /// <summary>
        /// Changes the current behaviour to a new type in place and returns it, writing its
        /// zero-based position in the effect to index. Returns null with no change when there is no
        /// current effect or behaviour, when the type is already the requested one, or when the
        /// conversion below fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private AnimationBehavior ChangeBehaviorType(MsoAnimType animType, ref int index)
        {
            if (currentEffect == null)
            {
                return null;
            }
            //効果のNO
            index = 0;
            if (currentBehavior != null)
            {
                // Counts from 0 here, unlike the one-based position used with Behaviors.Add
                // elsewhere, because callers pass index to SetSelectedIndex.
                int behaviorIndex = 0;
                foreach (AnimationBehavior animationBehavior in currentEffect.Behaviors)
                {
                    if (animationBehavior == currentBehavior)
                    {
                        break;
                    }
                    behaviorIndex++;
                }
                // This check runs before index is assigned, so index is still 0 when it returns
                // null here.
                if (animType == currentBehavior.Type)
                {
                    return null;
                }
                index = behaviorIndex;
                // Only colour, rotation, scale and motion behaviours are converted through
                // ShapeAnimator before becoming a property behaviour. If the conversion returns
                // null or clears the converted flag, the type is left unchanged.
                if ((currentBehavior.Type == MsoAnimType.msoAnimTypeColor || currentBehavior.Type == MsoAnimType.msoAnimTypeRotation || currentBehavior.Type == MsoAnimType.msoAnimTypeScale || currentBehavior.Type == MsoAnimType.msoAnimTypeMotion) && animType == MsoAnimType.msoAnimTypeProperty)
                {
                    bool converted = true;
                    AnimationBehavior convertedBehavior = ShapeAnimator.ConvertBehavior(currentEffect, currentBehavior, animType, ref converted);
                    if (convertedBehavior == null || !converted)
                    {
                        return null;
                    }
                }
                // Every type change not handled by the conversion above goes straight to this
                // assignment.
                currentBehavior.Type = animType;
                return currentBehavior;
            }
            return null;
        }

        /// <summary>
        /// Assigns the new type to the current behaviour directly, with no same-type check, no
        /// conversion and no index; returns null when there is no current effect or behaviour.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private AnimationBehavior RetypeBehavior(MsoAnimType animType)
        {
            if (currentEffect == null)
            {
                return null;
            }
            if (this.currentBehavior != null)
            {
                currentBehavior.Type = animType;
                return currentBehavior;
            }
            return null;
        }

        /// <summary>
        /// Collects the Effect objects behind the items selected in effectList, in selection order,
        /// skipping null items and items without a tag; an empty selection gives an empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<Effect> GetSelectedEffects()
        {
            List<Microsoft.Office.Interop.PowerPoint.Effect> list = new List<Microsoft.Office.Interop.PowerPoint.Effect>();
            foreach (object aObject in effectList.GetSelectedItems())
            {
                ItemStripPanel.StripItem stripItem =
                    (ItemStripPanel.StripItem)aObject;
                if (stripItem != null && stripItem.Tag != null)
                {
                    Microsoft.Office.Interop.PowerPoint.Effect item = (Microsoft.Office.Interop.PowerPoint.Effect)stripItem.Tag;
                    if (item != null)
                    {
                        list.Add(item);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Adds, or in retype mode converts to, a property behaviour that animates the shape's X
        /// position between two points at times 0 and 1, whose values come from the string table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddHorizontalMove(object sender, System.EventArgs e)
        {
            PowerPointHelpers.StartUndoEntry();
            List<Microsoft.Office.Interop.PowerPoint.Effect> list = GetSelectedEffects();
            // The menu tag is unboxed as an int and picks the action. 0 adds a new behaviour, and
            // any other value retypes the current behaviour. ShowChangeBehaviorTypeMenu sets it to 1 before
            // showing the menu.
            int mode = (int)BehaviorTypeMenu.Tag;
            // Only add mode with more than one selected effect takes this branch; in retype mode
            // several selected effects still fall through to the current effect alone.
            if (list.Count > 1 && mode == 0)
            {
                int index = 0;
                foreach (Microsoft.Office.Interop.PowerPoint.Effect effect in list)
                {
                    // index is reset for each effect, so after the loop it holds the last effect's
                    // new index, which picks the item to select in the rebuilt gallery.
                    index = 0;
                    AnimationBehavior animationb = AppendBehavior(effect, MsoAnimType.msoAnimTypeProperty, ref index);
                    animationb.PropertyEffect.Property = MsoAnimProperty.msoAnimX;
                    // Points.Add(-1) appends, so the first point added is the start and the second
                    // the end; Time values 0 and 1 mark the start and end of the behaviour's
                    // duration.
                    AnimationPoint animationPoint = animationb.PropertyEffect.Points.Add(-1);
                    AnimationPoint animationPoint2 = animationb.PropertyEffect.Points.Add(-1);
                    animationPoint.Time = 0f;
                    animationPoint2.Time = 1f;
                    animationPoint.Value = StringTable.GetString2(57768);
                    animationPoint2.Value = StringTable.GetString2(56556);
                }
                LoadBehaviorGallery(MsoAnimType.msoAnimTypeProperty);
                TextFormatB.ResetSelection();
                if (TextFormatB.GetItems().Count > index)
                {
                    TextFormatB.SetSelectedIndex(index);
                }
            }
            else
            {
                int index = 0;
                AnimationBehavior animationBehavior = mode == 0 ? AddBehaviorWithIndex(MsoAnimType.msoAnimTypeProperty, ref index) : ChangeBehaviorType(MsoAnimType.msoAnimTypeProperty, ref index);
                // A null result means there was no current effect, no current behaviour in retype
                // mode, or ChangeBehaviorType declined the change; the gallery is rebuilt and the
                // selection reset either way.
                if (animationBehavior != null)
                {
                    animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimX;
                    AnimationPoint animationPoint3 = animationBehavior.PropertyEffect.Points.Add(-1);
                    AnimationPoint animationPoint4 = animationBehavior.PropertyEffect.Points.Add(-1);
                    animationPoint3.Time = 0f;
                    animationPoint4.Time = 1f;
                    animationPoint3.Value = StringTable.GetString2(57768);
                    animationPoint4.Value = StringTable.GetString2(56556);
                }

                LoadBehaviorGallery(MsoAnimType.msoAnimTypeProperty);
                TextFormatB.ResetSelection();
                if (TextFormatB.GetItems().Count > index)
                {
                    TextFormatB.SetSelectedIndex(index);
                }
            }
        }

        /// <summary>
        /// Adds, or in retype mode converts to, a set behaviour on the visibility property with To
        /// set to 1. In add mode with several selected effects, each effect gets one and the method
        /// returns after a single refresh; otherwise only the current effect is used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddShowEffect(object sender, System.EventArgs e)
        {
            // 表示にする
            PowerPointHelpers.StartUndoEntry();
            int mode = (int)BehaviorTypeMenu.Tag;
            int index = 0;
            if (mode == 0)
            {
                List<Microsoft.Office.Interop.PowerPoint.Effect> list = GetSelectedEffects();
                if (list.Count > 1)
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Effect effect in list)
                    {
                        index = 0;
                        AnimationBehavior animationsetting = AppendBehavior(effect, MsoAnimType.msoAnimTypeSet, ref index);
                        animationsetting.SetEffect.Property = MsoAnimProperty.msoAnimVisibility;
                        animationsetting.SetEffect.To = 1;
                    }
                    LoadBehaviorGallery(MsoAnimType.msoAnimTypeSet);
                    TextFormatB.ResetSelection();
                    if (TextFormatB.GetItems().Count > index)
                    {
                        TextFormatB.SetSelectedIndex(index);
                    }
                    return;
                }
            }
            // Reached in retype mode and in add mode with at most one selected effect.
            index = 0;
            {
                AnimationBehavior animationBehavior = mode == 0 ? AddBehaviorWithIndex(MsoAnimType.msoAnimTypeSet, ref index) : ChangeBehaviorType(MsoAnimType.msoAnimTypeSet, ref index);
                if (animationBehavior != null)
                {
                    animationBehavior.SetEffect.Property = MsoAnimProperty.msoAnimVisibility;
                    animationBehavior.SetEffect.To = 1;
                }
            }
            LoadBehaviorGallery(MsoAnimType.msoAnimTypeSet);
            TextFormatB.ResetSelection();
            if (TextFormatB.GetItems().Count > index)
            {
                TextFormatB.SetSelectedIndex(index);
            }
        }

        /// <summary>
        /// Adds, or in retype mode converts to, a colour behaviour and sets its ColorEffect.By.RGB
        /// to 255.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddColorEffect(object sender, System.EventArgs e)
        {
            // 色の変更
            PowerPointHelpers.StartUndoEntry();
            int mode = (int)BehaviorTypeMenu.Tag;
            if (mode == 0)
            {
                PowerPointHelpers.StartUndoEntry();
                List<Microsoft.Office.Interop.PowerPoint.Effect> list = GetSelectedEffects();
                // Here each effect goes through AddBehaviorToEffect, which rebuilds the gallery
                // and selection after every add and inserts at the current behaviour's one-based
                // position in that effect, or at Count + 1 when the current behaviour is not one
                // of its behaviours; the method then returns without a further refresh.
                if (list.Count > 1)
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Effect effect in list)
                    {
                        AnimationBehavior animationColor = AddBehaviorToEffect(effect, MsoAnimType.msoAnimTypeColor);
                        animationColor.ColorEffect.By.RGB = 255;
                    }
                    return;
                }
            }
            {
                // Reached in retype mode and in add mode with at most one selected effect; the new
                // or retyped behaviour's index picks the strip item to select.
                int index = 0;
                AnimationBehavior animationBehavior = mode == 0 ? AddBehaviorWithIndex(MsoAnimType.msoAnimTypeColor, ref index) : ChangeBehaviorType(MsoAnimType.msoAnimTypeColor, ref index);
                if (animationBehavior != null)
                {
                    animationBehavior.ColorEffect.By.RGB = 255;
                }
                LoadBehaviorGallery(MsoAnimType.msoAnimTypeColor);
                TextFormatB.ResetSelection();
                if (TextFormatB.GetItems().Count > index)
                {
                    TextFormatB.SetSelectedIndex(index);
                }
            }
        }
    }
}
