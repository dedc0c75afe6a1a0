/*
 * Event handlers and helpers of the animation editor form that act on PowerPoint animation effects
 * and their behaviors. They reorder entries in effectList3, merge several selected effects into
 * one, and open the add menu. They also delete, copy, paste and retime the behaviors selected in
 * behaviorList. Handlers that change the presentation first open an undo entry through
 * PowerPointHelpers.StartUndoEntry. The fields currentEffect and selectedBehavior hold the effect
 * being edited and the behavior that new or pasted behaviors are placed against, and most edits
 * end by rebuilding a list through RefreshBehaviorList or RefreshAnimations and then restoring a
 * selection. Copy and paste meet only through the BehaviorCopier singleton: copying stores
 * behaviors there, and pasting inserts them into effects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Microsoft.Office.Interop.PowerPoint;

using SyvoMex;
using AnimationModels;
using AnimationTools;
using App.Common;
using Dialogs3;
using ListBoxControls;
using PowerPointTools2;
using Resources3;
using ShapeArrangement;
using Telemetry.Usage;

namespace AnimationEditor3
{
    internal partial class AnimationEditorForm : TitleBarForm
    {
        #region === 並べ替え ===
        /// <summary>
        /// 「先頭へ」ボタンをクリックする
        /// </summary>
        /// <param name="a">イベント発火元</param>
        /// <param name="b">イベントオブジェクト</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MoveEffectUp(System.Object a, System.EventArgs b)
        {
            // The undo entry is opened before the selection check, so it is opened even when the
            // warning is shown and nothing moves.
            PowerPointHelpers.StartUndoEntry();

            //単一選択の場合のみ
            if (this.effectList3.SelectedItems.Count > 1)
            {
                // The move works from SelectedIndex, which names a single entry, so a
                // multi-selection gets a warning and no change.
                MessageDisplay.Show2(StringTable.GetString2(211852), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922),
                    -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                return;
            }

            // The target index is computed before the swap, so the reselection below does not
            // depend on what SwapListItems does to the list's selection.
            int index = 0;
            // The first entry wraps around: with 5 entries and entry 0 selected, index becomes 4,
            // entries 0 and 4 trade places, and the effect moves with Top instead of Left.
            if (this.effectList3.SelectedIndex == 0)
            {
                index = this.effectList3.Items.Count - 1;
                this.SwapListItems(this.effectList3, 0, this.effectList3.Items.Count - 1);
                this.MoveSelectedEffect(null, ColoredListBox.MoveDirection.Top);
            }
            else
            {
                // Otherwise the entry trades places with the one above it: entry 3 with entry 2,
                // and index becomes 2.
                index = this.effectList3.SelectedIndex - 1;
                this.SwapListItems(this.effectList3, this.effectList3.SelectedIndex, this.effectList3.SelectedIndex - 1);
                this.MoveSelectedEffect(null, ColoredListBox.MoveDirection.Left);
            }



            // isLoaded stays true only while the selection is cleared and set again, and it is
            // back to false before the list is repainted and focused.
            this.isLoaded = true;


            // Clearing first means only the moved entry is selected once SelectedIndex is
            // assigned.
            this.effectList3.ClearSelected();
            this.effectList3.SelectedIndex = index;
            this.isLoaded = false;
            this.effectList3.Refresh();
            this.effectList3.Focus();
            this.effectList3.Invalidate();
        }

        /// <summary>
        /// 「後尾へ」ボタンをクリックする
        /// </summary>
        /// <param name="a">イベント発火元</param>
        /// <param name="b">イベントオブジェクト</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ToBackButton_Click(System.Object a, System.EventArgs b)
        {
            // As in MoveEffectUp, the undo entry is opened before the multiple-selection check.
            PowerPointHelpers.StartUndoEntry();

            //単一選択の場合のみ
            if (this.effectList3.SelectedItems.Count > 1)
            {
                MessageDisplay.Show2(StringTable.GetString2(211852), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922),
                    -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                return;
            }

            int index = 0;
            // The last entry wraps to the top: with 5 entries and entry 4 selected, entries 4 and
            // 0 trade places, index becomes 0 and the effect moves with Bottom.
            if (this.effectList3.SelectedIndex == this.effectList3.Items.Count - 1)
            {
                index = 0;
                this.SwapListItems(this.effectList3, this.effectList3.Items.Count - 1, 0);
                this.MoveSelectedEffect(null, ColoredListBox.MoveDirection.Bottom);
            }
            else
            {
                // Otherwise the entry trades places with the one below it: entry 1 with entry 2,
                // and the selection follows to index 2.
                index = this.effectList3.SelectedIndex + 1;
                this.SwapListItems(this.effectList3, this.effectList3.SelectedIndex, this.effectList3.SelectedIndex + 1);
                this.MoveSelectedEffect(null, ColoredListBox.MoveDirection.Right);
            }



            // Same reselection sequence as MoveEffectUp, with isLoaded held true only around the
            // selection change.
            this.isLoaded = true;


            this.effectList3.ClearSelected();
            this.effectList3.SelectedIndex = index;
            this.isLoaded = false;
            this.effectList3.Refresh();
            this.effectList3.Focus();
            this.effectList3.Invalidate();
        }
        #endregion

        #region === エフェクト結合 ===
        /// <summary>
        /// 選択されたエフェクトを一つに結合する
        /// </summary>
        /// <param name="a">イベント発火元</param>
        /// <param name="b">イベントオブジェクト</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GroupSelectedEffects(System.Object a, System.EventArgs b)
        {
            PowerPointHelpers.StartUndoEntry();

            // A merge only goes ahead when the item chosen in shapeSelector carries an EffectItem;
            // any other choice falls through to the warning at the end.
            ValueItem li = this.shapeSelector.SelectedItem as ValueItem;
            if (li != null)
            {
                EffectItem oa = li.ObjValue as EffectItem;
                if (oa != null)
                {
                    // When the EffectItem resolves to a shape, every selected effect is merged
                    // without checking which shape each belongs to. When it does not, the first
                    // selected effect's shape becomes the reference and all the others must match
                    // it.
                    Microsoft.Office.Interop.PowerPoint.Shape s = oa.GetTargetShape();

                    if (s != null)
                    {
                        //選択中の範囲アニメーションにかかる項目を取得
                        List<Microsoft.Office.Interop.PowerPoint.Effect> objList = new List<Effect>();
                        // Each non-null ObjValue is cast directly to Effect; items without an
                        // ObjValue are skipped before the cast.
                        foreach (object obj in this.effectList3.SelectedItems)
                        {
                            ValueItem item = (ValueItem)obj;
                            if (item != null && item.ObjValue != null)
                            {
                                Microsoft.Office.Interop.PowerPoint.Effect effect = (Microsoft.Office.Interop.PowerPoint.Effect)item.ObjValue;
                                if (effect != null)
                                {
                                    objList.Add(effect);
                                }
                            }
                        }

                        // A merge needs at least two effects; with zero or one, control falls
                        // through to the warning at the end of the method.
                        if (objList.Count > 1)
                        {
                            // After MergeEffects the views are rebuilt with RefreshAnimations, and
                            // the method returns before the warning.
                            AnimationEffectManager.GetInstance().MergeEffects(objList, true, true);
                            this.RefreshAnimations();
                            return;
                        }
                    }
                    else if (this.effectList3.SelectedItems.Count > 1)
                    {
                        // Second path: shapeSelector gives no target shape, but several entries
                        // are selected.
                        List<Microsoft.Office.Interop.PowerPoint.Effect> objList = new List<Effect>();
                        foreach (object obj in this.effectList3.SelectedItems)
                        {
                            ValueItem item = (ValueItem)obj;
                            if (item != null && item.ObjValue != null)
                            {
                                Microsoft.Office.Interop.PowerPoint.Effect effect = (Microsoft.Office.Interop.PowerPoint.Effect)item.ObjValue;
                                if (effect != null)
                                {
                                    // s is still null for the first effect, so that effect's Shape
                                    // becomes the reference shape for the rest of the loop.
                                    if (s == null)
                                    {
                                        s = effect.Shape;
                                        objList.Add(effect);
                                    }
                                    else
                                    {
                                        // The first effect whose shape differs (IsSameShape with
                                        // false as the third argument) stops the whole merge with
                                        // a warning, and nothing is merged.
                                        if (ShapeArranger.GetInstance().IsSameShape(s, effect.Shape, false) == false)
                                        {
                                            MessageDisplay.Show2(StringTable.GetString2(211896), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922),
                                                -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                                            return;
                                        }
                                        objList.Add(effect);
                                    }
                                }
                            }
                        }
                        // Same count rule as above: two or more effects on one shape are merged.
                        if (objList.Count > 1)
                        {
                            AnimationEffectManager.GetInstance().MergeEffects(objList, true, true);
                            this.RefreshAnimations();
                            return;
                        }
                    }
                }
            }

            // Reached whenever no merge happened: no EffectItem in shapeSelector, fewer than two
            // usable effects, or a single selection with no target shape. The text is the same one
            // shown for mismatched shapes.
            MessageDisplay.Show2(StringTable.GetString2(211896), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922),
                -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
        }
        #endregion

        #region ==== 配置・消去メニュー ====
        /// <summary>
        /// 先頭側の「追加」メニューを表示する
        /// </summary>
        /// <param name="sender">イベント発火元</param>
        /// <param name="e">イベントオブジェクト</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowFirstAddMenu(object sender, EventArgs e)
        {
            // This usage record differs from the one in ShowLastAddMenu only in its last argument.
            UsageTracker.GetInstance().Record(StringTable.GetString2(72318), StringTable.GetString2(169572), StringTable.GetString2(63876), StringTable.GetString2(211958));
            PowerPointHelpers.StartUndoEntry();

            // The button's Location is relative to its parent, so PointToScreen on the parent
            // converts it to the screen coordinates that modeMenu.Show takes.
            System.Drawing.Point location = this.firstMenuButton.Parent.PointToScreen(this.firstMenuButton.Location);
            // The menu opens below the button, offset by the height of h97o9gRHamb rather than the
            // height of firstMenuButton.
            location.Y += this.h97o9gRHamb.Height;
            // Tag 0 marks the menu as opened from the first button and ShowLastAddMenu sets 1, so
            // code that reads modeMenu.Tag can tell the two openings apart.
            this.modeMenu.Tag = 0;
            this.modeMenu.Show(location);
        }

        /// <summary>
        /// 後尾側の「追加」メニューを表示する
        /// </summary>
        /// <param name="sender">イベント発火元</param>
        /// <param name="e">イベントオブジェクト</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowLastAddMenu(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(72318), StringTable.GetString2(169572), StringTable.GetString2(63876), StringTable.GetString2(211980));
            PowerPointHelpers.StartUndoEntry();

            // Same placement as ShowFirstAddMenu, here directly below lastMenuButton using that
            // button's own height.
            System.Drawing.Point location = this.lastMenuButton.Parent.PointToScreen(this.lastMenuButton.Location);
            location.Y += this.lastMenuButton.Height;
            // Tag 1 marks the opening from the last button.
            this.modeMenu.Tag = 1;
            this.modeMenu.Show(location);
        }

        /// <summary>
        /// 「削除」ボタンをクリックする
        /// </summary>
        /// <param name="sender">イベント発火元</param>
        /// <param name="e">イベントオブジェクト</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DeleteSelectedBehaviors(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(72318), StringTable.GetString2(169572), StringTable.GetString2(63876), StringTable.GetString2(212002));
            PowerPointHelpers.StartUndoEntry();

            // With nothing selected, the handler does nothing beyond the usage record and the undo
            // entry.
            if (this.behaviorList.SelectedItems.Count > 0)
            {
                // When the selection covers every behavior of currentEffect, the effect itself is
                // deleted instead of being emptied one behavior at a time.
                if (this.currentEffect.Behaviors.Count <= this.behaviorList.SelectedItems.Count)
                {
                    this.currentEffect.Delete();
                    // Both references are cleared before the selection list is refreshed and the
                    // effect list is bound with no effect.
                    this.currentEffect = null;
                    this.selectedBehavior = null;
                    this.RefreshSelectionList();
                    this.BindEffectList(null);

                    // If the form is hidden at this point, RestoreWindow brings it back before
                    // returning.
                    if (this.Visible == false)
                    {
                        this.RestoreWindow();
                    }
                    return;
                }
                else
                {
                    // Count + 1 is a sentinel above any valid index; the loop lowers it to the
                    // smallest index among the deleted entries.
                    int selectedIndex = this.behaviorList.Items.Count + 1;
                    foreach (object current in this.behaviorList.SelectedItems)
                    {
                        ValueItem listItem = (ValueItem)current;
                        if (listItem != null && listItem.ObjValue != null)
                        {
                            // Indices are read before the list is rebuilt, so they refer to
                            // positions as they were before any deletion.
                            int num = this.behaviorList.Items.IndexOf(current);
                            if (selectedIndex > num)
                            {
                                selectedIndex = num;
                            }
                            AnimationBehavior animationBehavior = (AnimationBehavior)listItem.ObjValue;
                            animationBehavior.Delete();
                        }
                    }

                    // Example: of 5 behaviors, entries 1 and 3 are deleted; selectedIndex is 1,
                    // and in the rebuilt list of 3, entry 1 is selected.
                    this.RefreshBehaviorList(MsoAnimType.msoAnimTypeMixed);
                    if (selectedIndex != this.behaviorList.Items.Count + 1)
                    {
                        // If the lowest deleted index is past the end of the shorter list (entries
                        // 3 and 4 of 5 deleted leave 3 items), entry 0 is selected instead; an
                        // empty list gets no selection.
                        if (selectedIndex >= 0 && selectedIndex < this.behaviorList.Items.Count)
                        {
                            this.behaviorList.SelectedIndex = selectedIndex;
                            return;
                        }
                        if (this.behaviorList.Items.Count > 0)
                        {
                            this.behaviorList.SelectedIndex = 0;
                        }
                    }
                }
            }
        }
        #endregion

        #region === 属性変更ボタン ===
        /// <summary>
        /// 「設定コピー」ボタンを押したとき
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントオブジェクト</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CopySelectedBehaviors(object sender, EventArgs e)
        {
            // Unlike the handlers that edit the presentation, this one opens no undo entry; the
            // selected behaviors are only handed to BehaviorCopier.
            UsageTracker.GetInstance().Record(StringTable.GetString2(72318), StringTable.GetString2(169572), StringTable.GetString2(63876), StringTable.GetString2(212024));

            if (this.behaviorList.SelectedItems.Count > 0)
            {
                List<Microsoft.Office.Interop.PowerPoint.AnimationBehavior> objList = new List<AnimationBehavior>();
                foreach (object current in this.behaviorList.SelectedItems)
                {
                    ValueItem listItem = (ValueItem)current;
                    if (listItem != null && listItem.ObjValue != null)
                    {
                        AnimationBehavior animationBehavior = (AnimationBehavior)listItem.ObjValue;
                        objList.Add(animationBehavior);
                    }
                }
                // SetBehaviors is called only with at least one behavior, so a selection whose
                // items have no ObjValue leaves the copier as it was.
                if (objList.Count > 0)
                {
                    BehaviorCopying.BehaviorCopier.GetInstance().SetBehaviors(objList);
                }
            }
        }
        #endregion

        #region === ペースト ===
        /// <summary>
        /// ペーストボタンを押したとき
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントオブジェクト</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ResequenceBehaviors(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(72318), StringTable.GetString2(169572), StringTable.GetString2(63876), StringTable.GetString2(212046));
            PowerPointHelpers.StartUndoEntry();

            // hr starts as S_FAILED, so the list is rebuilt only if an insertion reports S_OK.
            SyvoMex.HRESULT hr = SyvoMex.HRESULT.S_FAILED;
            int selectedIndex = 0;

            // With two or more selected effects, the copied behaviors are appended to each one in
            // turn. The first failure ends the handler with no list refresh and no change of
            // selection.
            List<Microsoft.Office.Interop.PowerPoint.Effect> objList = GetSelectedEffects();
            if (objList.Count > 1)
            {
                //選択された項目を一つづつペーストしていく
                foreach (Microsoft.Office.Interop.PowerPoint.Effect effect in objList)
                {
                    hr = BehaviorCopying.BehaviorCopier.GetInstance().InsertBehaviors(effect.Behaviors, -1);
                    if (hr == SyvoMex.HRESULT.S_FAILED)
                    {
                        return;
                    }
                }
            }

            // After that loop, or straight away with one or no selected effect, the copied
            // behaviors also go into currentEffect.
            if (this.selectedBehavior == null)
            {
                // With no selected behavior, they are appended (index -1), and selectedIndex is
                // Count - 1, read after the insertion.
                hr = BehaviorCopying.BehaviorCopier.GetInstance().InsertBehaviors(this.currentEffect.Behaviors, -1);
                selectedIndex = this.currentEffect.Behaviors.Count - 1;
            }
            else
            {
                // index is the 1-based position of selectedBehavior in the collection, compared by
                // reference; if it is not found, index ends at Count + 1.
                int index = 1;
                foreach (Microsoft.Office.Interop.PowerPoint.AnimationBehavior eff in this.currentEffect.Behaviors)
                {
                    if ((object)eff == (object)this.selectedBehavior)
                    {
                        break;
                    }
                    index++;
                }

                // Example: selectedBehavior is the third behavior, so index is 3; that 3 goes to
                // InsertBehaviors and is also used unchanged as the list's SelectedIndex.
                hr = BehaviorCopying.BehaviorCopier.GetInstance().InsertBehaviors(this.currentEffect.Behaviors, index);
                selectedIndex = index;
            }

            // Only an S_OK result rebuilds the list, but the selection is cleared and set in every
            // case that gets this far.
            if (hr == SyvoMex.HRESULT.S_OK)
            {
                this.RefreshBehaviorList(MsoAnimType.msoAnimTypeMixed);
            }
            this.behaviorList.SelectedIndices.Clear();
            this.behaviorList.SelectedIndex = selectedIndex;
        }
        #endregion

        #region === 継続リセットボタン ===
        /// <summary>
        /// 「継続リセット」ボタンを押したとき
        /// </summary>
        /// <param name="sender">イベント発火元</param>
        /// <param name="e">イベントオブジェクト</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetSelectedDuration(object sender, EventArgs e)
        {
            PowerPointHelpers.StartUndoEntry();

            // At least two selected behaviors are needed; a single selection or none only shows a
            // warning.
            if (this.behaviorList.SelectedItems.Count > 1)
            {
                // -1 marks that no reference value has been read yet. The first behavior with an
                // ObjValue supplies the Duration, and each later one is overwritten with it.
                float time = -1;
                foreach (object current in this.behaviorList.SelectedItems)
                {
                    ValueItem listItem = (ValueItem)current;
                    if (listItem != null && listItem.ObjValue != null)
                    {
                        Microsoft.Office.Interop.PowerPoint.AnimationBehavior effect = (Microsoft.Office.Interop.PowerPoint.AnimationBehavior)listItem.ObjValue;
                        // Example: selected durations 0.5, 2.0 and 1.0 become 0.5, 0.5 and 0.5.
                        if (time == -1)
                        {
                            time = effect.Timing.Duration;
                        }
                        else
                        {
                            effect.Timing.Duration = time;
                        }
                    }
                }
            }
            else
            {
                MessageDisplay.Show2(StringTable.GetString2(212068), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922),
                    -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
            }
        }
        #endregion

        #region === 開始ディレイ適用ボタン ===
        /// <summary>
        /// 「開始ディレイ適用」ボタンを押したとき
        /// </summary>
        /// <param name="sender">イベント発火元</param>
        /// <param name="e">イベントオブジェクト</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetSelectedTriggerDelay(object sender, EventArgs e)
        {
            PowerPointHelpers.StartUndoEntry();

            // Same two-or-more rule as the duration button.
            if (this.behaviorList.SelectedItems.Count > 1)
            {
                // Same scheme as SetSelectedDuration, applied to TriggerDelayTime: the first
                // behavior's start delay is copied to every later selected behavior.
                float time = -1;
                foreach (object current in this.behaviorList.SelectedItems)
                {
                    ValueItem listItem = (ValueItem)current;
                    if (listItem != null && listItem.ObjValue != null)
                    {
                        Microsoft.Office.Interop.PowerPoint.AnimationBehavior effect = (Microsoft.Office.Interop.PowerPoint.AnimationBehavior)listItem.ObjValue;
                        // Example: delays 0.2, 1.0 and 3.0 become 0.2, 0.2 and 0.2.
                        if (time == -1)
                        {
                            time = effect.Timing.TriggerDelayTime;
                        }
                        else
                        {
                            effect.Timing.TriggerDelayTime = time;
                        }
                    }
                }
            }
            else
            {
                MessageDisplay.Show2(StringTable.GetString2(212120), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922),
                    -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
            }
        }
        #endregion

        #region === 終了ディレイ適用ボタン ==
        /// <summary>
        /// 「終了ディレイ適用」ボタンを押したとき
        /// </summary>
        /// <param name="sender">イベント発火元</param>
        /// <param name="e">イベントオブジェクト</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DelayEndButton_Click(object sender, EventArgs e)
        {
            PowerPointHelpers.StartUndoEntry();

            if (this.behaviorList.SelectedItems.Count > 1)
            {
                // time holds where the previous behavior ends, its delay plus its duration; -1
                // means nothing has been read yet.
                float time = -1.0f;
                foreach (object current in this.behaviorList.SelectedItems)
                {
                    ValueItem listItem = (ValueItem)current;
                    if (listItem != null && listItem.ObjValue != null)
                    {
                        Microsoft.Office.Interop.PowerPoint.AnimationBehavior effect = (Microsoft.Office.Interop.PowerPoint.AnimationBehavior)listItem.ObjValue;
                        // Each later behavior starts where the previous one ended. Example: first
                        // delay 0.5 and duration 1.0 give 1.5; a second behavior with duration 2.0
                        // gets delay 1.5 and moves time to 3.5; a third gets delay 3.5.
                        if (time == -1)
                        {
                            time = effect.Timing.TriggerDelayTime + effect.Timing.Duration;
                        }
                        else
                        {
                            effect.Timing.TriggerDelayTime = time;
                            // Duration is added after the delay is set, so each behavior's own
                            // length pushes back the start of the next one.
                            time += effect.Timing.Duration;
                        }
                    }
                }
            }
            else
            {
                MessageDisplay.Show2(StringTable.GetString2(212172), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922),
                    -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
            }
        }
        #endregion

        #region === 追加処理 ===

        /// <summary>
        /// Applies AddBehaviorTo to currentEffect and returns null when no effect is current.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Microsoft.Office.Interop.PowerPoint.AnimationBehavior AddBehavior(MsoAnimType msoAnimType)
        {
            return AddBehaviorTo(this.currentEffect, msoAnimType);
        }

        /// <summary>
        /// エフェクトに演出効果を追加する。
        /// </summary>
        /// <param name="eff">操作対象のエフェクト</param>
        /// <param name="msoAnimType">操作対象のエフェクトの演出効果の種類</param>
        /// <returns>挿入される演出効果</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Microsoft.Office.Interop.PowerPoint.AnimationBehavior AddBehaviorTo(Microsoft.Office.Interop.PowerPoint.Effect eff, MsoAnimType msoAnimType)
        {
            // Without an effect, nothing is added and the behavior list is left as it is.
            if (eff == null)
            {
                return null;
            }
            AnimationBehavior result = null;
            int addIdx = 0;
            if (this.selectedBehavior != null)
            {
                // idx is the 1-based position of selectedBehavior in eff.Behaviors, found by
                // reference comparison; if selectedBehavior is not in eff, idx ends at Count + 1.
                int idx = 1;
                foreach (AnimationBehavior beh in eff.Behaviors)
                {
                    if ((object)beh == (object)this.selectedBehavior)
                    {
                        break;
                    }
                    idx++;
                }
                // Example: with the second behavior selected, idx is 2, Behaviors.Add receives 2,
                // and addIdx becomes 2.
                result = eff.Behaviors.Add(msoAnimType, idx);

                addIdx = idx;
            }
            else
            {
                // With no selected behavior, the new one is appended (-1), and addIdx is Count - 1
                // read after the Add: 3 behaviors before give 4 after, so addIdx is 3.
                result = eff.Behaviors.Add(msoAnimType, -1);
                addIdx = eff.Behaviors.Count - 1;
            }

            // The form's behavior list is rebuilt even when eff is not currentEffect.
            this.RefreshBehaviorList(MsoAnimType.msoAnimTypeMixed);

            this.behaviorList.SelectedIndices.Clear();
            // addIdx is selected only when the rebuilt list is long enough; otherwise the list is
            // left with no selection.
            if (this.behaviorList.Items.Count > addIdx)
            {
                this.behaviorList.SelectedIndex = addIdx;
            }
            this.behaviorList.Refresh();

            return result;
        }
        #endregion

        #region === 置換処理 ===
        /// <summary>
        /// 現在のエフェクトの末尾に演出効果を追加する。
        /// </summary>
        /// <param name="msoAnimType">操作対象のエフェクトの演出効果の種類</param>
        /// <param name="index">追加された演出効果の番号</param>
        /// <returns>挿入される演出効果</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Microsoft.Office.Interop.PowerPoint.AnimationBehavior AddBehaviorWithIndex(MsoAnimType msoAnimType, ref int index)
        {
            // Wraps AddBehaviorToEffectWithIndex for currentEffect; index receives the 0-based
            // position of the appended behavior.
            return AddBehaviorToEffectWithIndex(this.currentEffect, msoAnimType, ref index);
        }

        /// <summary>
        /// エフェクトの末尾に演出効果を追加する。
        /// </summary>
        /// <param name="eff">操作対象のエフェクト</param>
        /// <param name="msoAnimType">操作対象のエフェクトの演出効果の種類</param>
        /// <param name="index">追加された演出効果の番号</param>
        /// <returns>挿入される演出効果</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Microsoft.Office.Interop.PowerPoint.AnimationBehavior AddBehaviorToEffectWithIndex(Microsoft.Office.Interop.PowerPoint.Effect eff, MsoAnimType msoAnimType, ref int index)
        {
            // On a null effect, the method returns before index is touched, so the caller's value
            // stays as it was.
            if (eff == null)
            {
                return null;
            }
            AnimationBehavior result = null;
            index = 0;
            // Unlike AddBehaviorTo, this always appends, whatever selectedBehavior is, and it
            // neither rebuilds nor reselects behaviorList.
            result = eff.Behaviors.Add(msoAnimType, -1);
            // Count is read after the Add: 3 behaviors before give 4 after, so index is 3.
            index = eff.Behaviors.Count - 1;
            return result;
        }

        /// <summary>
        /// 選択中の演出効果の種類を変更する。
        /// </summary>
        /// <param name="msoAnimType">変更後の演出効果の種類</param>
        /// <param name="index">選択されているアニメーションの番号</param>
        /// <returns>変更された演出効果</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Microsoft.Office.Interop.PowerPoint.AnimationBehavior ChangeBehaviorType(MsoAnimType msoAnimType, ref int index)
        {
            // With no current effect, index is left untouched and null is returned.
            if (this.currentEffect == null)
            {
                return null;
            }
            index = 0;
            if (this.selectedBehavior != null)
            {
                // num counts from 0, unlike the 1-based search in AddBehaviorTo, so it is the
                // 0-based position of selectedBehavior; if it is not found, num ends at Count.
                int num = 0;
                foreach (AnimationBehavior beh in this.currentEffect.Behaviors)
                {
                    if ((object)beh == (object)this.selectedBehavior)
                    {
                        break;
                    }
                    num++;
                }
                // The existing behavior's Type is changed in place; no behavior is added or
                // removed, and the list is not rebuilt here.
                this.selectedBehavior.Type = msoAnimType;
                index = num;
                return this.selectedBehavior;
            }
            // Without a selected behavior, nothing changes, index is 0 and null is returned.
            return null;
        }
        #endregion
    }
}
