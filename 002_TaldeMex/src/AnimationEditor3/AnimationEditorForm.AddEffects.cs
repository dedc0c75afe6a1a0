/*
 * The handlers add, adjust and delete PowerPoint animation effects for the shape held in
 * selectedShape. Each editing path first checks selectedShape, or currentEffect for parameter
 * edits, and shows a warning and returns if it is null. Otherwise it opens an undo entry, changes
 * the slide timeline, clears selectedBehavior, and calls RefreshSelectionList and BindEffectList
 * so the effect list matches the slide. The add handlers insert a custom click-triggered effect
 * and let AnimationCopier turn it into an exit, emphasis or path animation, which becomes
 * currentEffect. Text-box handlers parse and clamp their numbers and pass them through
 * ApplyAnimation.
 */
using System;
using AnimationEditor3;
using Resources3;
using AnimationTools2;
using App.Common;
using AnimationModels;
using Animation2;
using PowerPointTools2;
using ListBoxControls;
using ShapeArrangement;
using ButtonControls2;
using Telemetry.Usage;
using Dialogs3;
using App.Animation.Shared;
using SyvoMexUi;
using SyvoMex;
using System.Collections.Generic;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using System.Drawing;
using System.Windows.Forms;

namespace AnimationEditor3
{
    /// <summary>
    /// 窗体动画类
    /// </summary>
    internal partial class AnimationEditorForm : TitleBarForm
    {
        /// <summary>
        /// 添加退出动画
        /// </summary>
        private void AddExitEffect(object sender, EventArgs e)
        {
            // Any exception raised inside this block ends the handler without a message, leaving
            // whatever the interop calls had already done.
            try
            {


                // With no shape selected there is nothing to attach the effect to, so the user is
                // warned and the timeline is left untouched.
                if (this.selectedShape == null)
                {
                    DialogResult dialogResult = MessageDisplay.Show2(StringTable.GetString2(211528), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false,
                        StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                    return;
                }
                // The undo entry is opened before the timeline changes, so the added effect and
                // the copier's changes to it are grouped for undo.
                PowerPointHelpers.StartUndoEntry();
                TimeLine timeLine = PowerPointHelpers.GetShapeTimeLine(this.selectedShape);

                // A custom effect is appended to the end of the main sequence (index -1) and
                // starts on a page click. Its real behavior is set by the copier on the next step.
                Effect eff = timeLine.MainSequence.AddEffect(this.selectedShape, MsoAnimEffect.msoAnimEffectCustom, MsoAnimateByLevel.msoAnimateLevelNone,
                        MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);

                // AnimClassType together with anim_Exit asks the copier to make the new effect an
                // exit animation on the effect's own shape.
                AnimationCopier.GetInstance().CopyEffectAnimation(AnimationCopier.AnimationProperty.AnimClassType, eff.Shape, eff, EffectTypeClassType.anim_Exit);
                // The new effect becomes current so that later ApplyAnimation calls change it. The
                // behavior selection is cleared because it belonged to whatever was selected
                // before.
                this.currentEffect = eff;
                this.selectedBehavior = null;
                this.RefreshSelectionList();
                this.BindEffectList(this.selectedShape);
                // If the form is hidden, it is restored so the user sees the updated list.
                if (!this.Visible)
                {
                    this.RestoreWindow();
                }

            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// 添加强调动画
        /// </summary>
        private void AddEmphasisEffect(object sender, EventArgs e)
        {
            try
            {
                if (this.selectedShape == null)
                {
                    DialogResult dialogResult = MessageDisplay.Show2(StringTable.GetString2(211528), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false,
                        StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                    return;
                }
                PowerPointHelpers.StartUndoEntry();
                TimeLine timeLine = PowerPointHelpers.GetShapeTimeLine(this.selectedShape);
                Effect eff = timeLine.MainSequence.AddEffect(this.selectedShape, MsoAnimEffect.msoAnimEffectCustom, MsoAnimateByLevel.msoAnimateLevelNone,
                        MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);

                // This follows the same flow as the exit handler, but the copier is asked for the
                // emphasis class.
                AnimationCopier.GetInstance().CopyEffectAnimation(AnimationCopier.AnimationProperty.AnimClassType, eff.Shape, eff, EffectTypeClassType.anim_Emphasize);
                this.currentEffect = eff;
                this.selectedBehavior = null;
                this.RefreshSelectionList();
                this.BindEffectList(this.selectedShape);
                if (!this.Visible)
                {
                    this.RestoreWindow();
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 添加路径动画
        /// </summary>
        private void AddPathEffect(object sender, EventArgs e)
        {
            if (this.selectedShape == null)
            {
                DialogResult dialogResult = MessageDisplay.Show2(StringTable.GetString2(211528), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false,
                    StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                return;
            }
            PowerPointHelpers.StartUndoEntry();
            TimeLine timeLine = PowerPointHelpers.GetShapeTimeLine(this.selectedShape);
            // Here the effect is added before the try block, so only the copier step and the list
            // refresh run under the exception guard.
            Effect eff = timeLine.MainSequence.AddEffect(this.selectedShape, MsoAnimEffect.msoAnimEffectCustom, MsoAnimateByLevel.msoAnimateLevelNone,
                MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
            try
            {


                // anim_Path asks the copier to make the new effect a motion-path animation.
                AnimationCopier.GetInstance().CopyEffectAnimation(AnimationCopier.AnimationProperty.AnimClassType, eff.Shape, eff, EffectTypeClassType.anim_Path);
                this.currentEffect = eff;
                this.selectedBehavior = null;
                this.RefreshSelectionList();
                this.BindEffectList(this.selectedShape);
                if (!this.Visible)
                {
                    this.RestoreWindow();
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 设置当前选中对象的动画参数
        /// </summary>
        private void ApplyAnimation(AnimationCopier.AnimationProperty property, object value = null)
        {

            // A parameter edit needs an existing effect. Without currentEffect the user sees a
            // different warning from the one for a missing shape, and nothing is changed.
            if (this.currentEffect == null)
            {
                DialogResult dialogResult = MessageDisplay.Show2(StringTable.GetString2(211678), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false,
                    StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                return;
            }
            PowerPointHelpers.StartUndoEntry();
            try
            {
                // The value is passed through as an object, so each caller supplies what its
                // property needs: null for the move presets, and a float for rotation and the two
                // offsets.
                AnimationCopier.GetInstance().CopyEffectAnimation(property, this.currentEffect.Shape, this.currentEffect, value);
                // After the edit the list is rebuilt, but currentEffect stays set, so repeated
                // edits keep targeting the same effect.
                this.selectedBehavior = null;
                this.RefreshSelectionList();
                this.BindEffectList(this.selectedShape);
                if (!this.Visible)
                {
                    this.RestoreWindow();
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 设置当前动画横向移动
        /// </summary>
        private void OnShareXClick(object sender, EventArgs e)
        {
            // Presets like this one pass no value, so the copier alone decides how AnimXShare
            // moves the effect.
            this.ApplyAnimation(AnimationCopier.AnimationProperty.AnimXShare, null);
        }

        /// <summary>
        /// 设置当前动画纵向移动
        /// </summary>
        private void OnShareYClick(object sender, EventArgs e)
        {
            this.ApplyAnimation(AnimationCopier.AnimationProperty.AnimYShare, null);
        }
        /// <summary>
        /// 设置当前动画直线横向移动
        /// </summary>
        private void OnShareX2Click(object sender, EventArgs e)
        {
            // This differs from OnShareXClick only in the copier property used, AnimXShare1.
            this.ApplyAnimation(AnimationCopier.AnimationProperty.AnimXShare1, null);
        }
        /// <summary>
        /// 设置当前动画纵向直线移动
        /// </summary>
        private void OnShareY2Click(object sender, EventArgs e)
        {
            this.ApplyAnimation(AnimationCopier.AnimationProperty.AnimYShare2, null);
        }
        private void OnRotationEntered(object sender, EventArgs e)
        {
            // 360 is used when the box does not hold a number. For example, "abc" sends 360 and
            // leaves the box text unchanged.
            float degreeValue = 360;
            float valueTemp = 0;
            bool isFloat = float.TryParse(this.rotationBox.Text, out valueTemp);
            if (isFloat)
            {
                degreeValue = valueTemp;
                // A valid entry is written back using a format string from the string table, so
                // the box shows the number as it was applied. Rotation is not clamped.
                this.rotationBox.Text = valueTemp.ToString(StringTable.GetString2(56786));
            }
            this.ApplyAnimation(AnimationCopier.AnimationProperty.AnimH, degreeValue);
        }

        private void OnHorizontalEntered(object sender, EventArgs e)
        {
            // -25 is applied when the text cannot be parsed as a float.
            float value = -25;
            float valueTemp = 0;
            if (float.TryParse(this.horizontalBox.Text, out valueTemp))
            {
                // The input is clamped to the range -100 to 100. For example, -150 becomes -100,
                // 250 becomes 100 and 42 stays 42.
                if (valueTemp <= -100)
                {
                    valueTemp = -100;
                }
                else if (valueTemp > 100)
                {
                    valueTemp = 100;
                }
                value = valueTemp;
                this.horizontalBox.Text = valueTemp.ToString(StringTable.GetString2(56786));
            }
            // The clamped or default number is applied as the AnimS property of the current
            // effect.
            this.ApplyAnimation(AnimationCopier.AnimationProperty.AnimS, value);
        }

        private void OnVerticalEntered(object sender, EventArgs e)
        {
            // -10 is the fallback for text that is not a number. The same -100 to 100 clamp
            // follows.
            float value = -10;
            float valueTemp = 0;
            if (float.TryParse(this.verticalBox.Text, out valueTemp))
            {
                if (valueTemp <= -100)
                {
                    valueTemp = -100;
                }
                else if (valueTemp > 100)
                {
                    valueTemp = 100;
                }
                value = valueTemp;
                this.verticalBox.Text = valueTemp.ToString(StringTable.GetString2(56786));
            }
            // The value goes to the AnimL property, just as the horizontal box feeds AnimS.
            this.ApplyAnimation(AnimationCopier.AnimationProperty.AnimL, value);
        }

        /// <summary>
        /// 自定义动画按钮
        /// </summary>
        private void OnOpenEffectDialogClick(object sender, EventArgs e)
        {
            if (this.selectedShape == null)
            {
                DialogResult dialogResult = MessageDisplay.Show2(StringTable.GetString2(211528), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false,
                    StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                return;
            }
            PowerPointHelpers.StartUndoEntry();
            var application = AnimationStore.CurrentAnimation.Application;
            // The shape is selected in PowerPoint because the dialog below is built from the
            // application's current selection range, not from selectedShape directly.
            this.selectedShape.Select(MsoTriState.msoTrue);
            Slide activeSlide = PowerPointHelpers.GetOwningSlide(this.selectedShape);
            AnimationPanelForm fFormNew = new AnimationPanelForm(PowerPointHelpers.GetSelectedShapeRange(), activeSlide);
            // Preview is switched off for the dialog before it is shown modally.
            fFormNew.SetPreviewEnabled(false);
            // On OK the list is rebuilt and currentEffect is cleared rather than pointed at
            // anything the dialog made. In both outcomes the form is activated again after the
            // modal dialog closes.
            if (fFormNew.ShowModalWithHook(null) == DialogResult.OK)
            {
                this.currentEffect = null;
                this.selectedBehavior = null;
                this.RefreshSelectionList();
                this.BindEffectList(this.selectedShape);
                if (!this.Visible)
                {
                    this.RestoreWindow();
                }
                this.Activate();
            }
            else
            {
                this.Activate();
            }
        }
        private void OnAddEffectFromMenu(object sender, EventArgs e)
        {
            if (this.selectedShape == null)
            {
                DialogResult dialogResult = MessageDisplay.Show2(StringTable.GetString2(211528), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false,
                    StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                return;
            }
            PowerPointHelpers.StartUndoEntry();
            // The menu item carries the effect id in its Tag and an exit flag in its Name.
            // Convert.ToBoolean parses the Name, so it must read "True" or "False", ignoring case.
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            MsoAnimEffect effectId = (MsoAnimEffect)item.Tag;
            // Like the other add paths, the effect goes to the end of the main sequence and starts
            // on a page click.
            Effect effectApply = PowerPointHelpers.GetShapeTimeLine(this.selectedShape).MainSequence.AddEffect(this.selectedShape, effectId, MsoAnimateByLevel.msoAnimateLevelNone,
                MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
            bool isExit = Convert.ToBoolean(item.Name);
            if (isExit)
            {
                // Exit is set only for items flagged as exit. Other items keep the effect as
                // AddEffect created it.
                effectApply.Exit = MsoTriState.msoTrue;
            }
            // The usage counter is keyed by a category derived from the effect id and the exit
            // flag, so the same id counts separately as entrance and exit.
            AnimationHelper.IncrementEffectUsage(AnimationHelper.ClassifyEffectId(effectId, isExit),
                effectId);
            // The new effect becomes current and the list is rebuilt. Unlike the other add paths,
            // a hidden form is not restored here.
            this.currentEffect = effectApply;
            this.selectedBehavior = null;
            this.RefreshSelectionList();
            this.BindEffectList(this.selectedShape);
        }

        /// <summary>
        /// 显示添加动画菜单
        /// </summary>
        private void OnShowEffectMenu(object sender, EventArgs e)
        {
            // The click is recorded for usage tracking before the undo entry is opened and the
            // menu is shown.
            UsageTracker.GetInstance().Record(StringTable.GetString2(72318), StringTable.GetString2(169572), StringTable.GetString2(63876), StringTable.GetString2(211716));
            PowerPointHelpers.StartUndoEntry();
            // The menu opens just below the button. The button's top-left is converted from its
            // parent's coordinates to screen coordinates and moved down by its height. For
            // example, a button at screen (200, 50) that is 24 pixels high opens the menu at (200,
            // 74).
            Point btnLt = this.addEffectButton.Parent.PointToScreen(this.addEffectButton.Location);
            btnLt.Y += this.addEffectButton.Height;
            this.animationMenu.Show(btnLt);
        }
        /// <summary>
        /// 删除选中的动画
        /// </summary>
        private void OnRemoveEffectClick(object sender, EventArgs e)
        {
            // Deletion only runs when an effect is current. All selected list items are then
            // removed, not just currentEffect.
            if (this.currentEffect != null)
            {
                UsageTracker.GetInstance().Record(StringTable.GetString2(72318), StringTable.GetString2(169572), StringTable.GetString2(63876), StringTable.GetString2(211738));
                PowerPointHelpers.StartUndoEntry();
                // Count + 1 can never be a real index, so it marks that no selected item was
                // found.
                int firstSelectIndex = this.effectList3.Items.Count + 1;
                foreach (object item in this.effectList3.SelectedItems)
                {
                    ValueItem effectItem = (ValueItem)item;
                    if (effectItem != null)
                    {
                        if (effectItem.ObjValue != null)
                        {
                            // The lowest selected index is kept so the selection can land near the
                            // deleted rows. For example, deleting rows 3 and 5 of 8 leaves
                            // firstSelectIndex at 3.
                            int itemIndex = this.effectList3.Items.IndexOf(item);
                            if (firstSelectIndex > itemIndex)
                            {
                                firstSelectIndex = itemIndex;
                            }
                            // Each list item stores its PowerPoint Effect in ObjValue. Items whose
                            // ObjValue is null are skipped.
                            Microsoft.Office.Interop.PowerPoint.Effect yseType = (Microsoft.Office.Interop.PowerPoint.Effect)effectItem.ObjValue;
                            yseType.Delete();
                        }
                    }
                }
                //删除效果后当前选定的动画应该为none
                this.currentEffect = null;
                this.selectedBehavior = null;
                this.RefreshSelectionList();
                // isLoaded stays true while the list is rebuilt and reselected. It is reset before
                // OnEffectSelectionChanged2 is called directly at the end.
                this.isLoaded = true;
                if (this.selectedShape != null)
                {
                    this.BindEffectList(this.selectedShape);
                }
                else
                {
                    this.BindEffectList(null);
                }

                this.effectList3.ClearSelected();
                // If the remembered index still fits the rebuilt list, the row now at that
                // position is selected. Otherwise the first row is selected when any rows remain.
                // For example, deleting index 3 from a list of 4 leaves 3 rows, so row 0 is
                // selected.
                if (firstSelectIndex != this.effectList3.Items.Count + 1)
                {
                    if (firstSelectIndex >= 0 && firstSelectIndex < this.effectList3.Items.Count)
                    {
                        this.effectList3.SelectedIndex = firstSelectIndex;
                        this.effectList3.Invalidate();
                    }
                    else if (this.effectList3.Items.Count > 0)
                    {
                        this.effectList3.SelectedIndex = 0;
                        this.effectList3.Invalidate();
                    }
                }
                this.isLoaded = false;
                // The selection-changed handler is called by hand so the rest of the form follows
                // the new selection.
                this.OnEffectSelectionChanged2(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 删除当前对象所有动画 
        /// </summary>
        private void OnClearEffectsClick(object sender, EventArgs e)
        {
            // Usage is recorded and an undo entry is opened before checking whether a shape is
            // selected.
            UsageTracker.GetInstance().Record(StringTable.GetString2(72318), StringTable.GetString2(169572), StringTable.GetString2(63876), StringTable.GetString2(211760));
            PowerPointHelpers.StartUndoEntry();
            // With no shape selected, only a warning is shown. OK or not, no effects are deleted.
            if (this.selectedShape == null)
            {
                if (MessageDisplay.Show2(StringTable.GetString2(211782), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false,
                    StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false) == DialogResult.OK)
                {
                    // doit nothing
                    return;
                }
            }
            else
            {
                
                if (MessageDisplay.Show2(StringTable.GetString2(211818), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false,
                    StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false) == DialogResult.OK)
                {
                    // Effects are gathered into a list first and deleted afterwards, so no
                    // sequence is changed while it is being enumerated.
                    TimeLine timelineObjInfo = PowerPointHelpers.GetShapeTimeLine(this.selectedShape);
                    List<Effect> allEffs = new System.Collections.Generic.List<Effect>();
                    foreach (Effect effItem in timelineObjInfo.MainSequence)
                    {
                        // Both the main sequence and each interactive sequence are scanned. An
                        // effect is kept when IsSameShape matches its shape against selectedShape.
                        if (ShapeArranger.GetInstance().IsSameShape(effItem.Shape, this.selectedShape, false))
                        {
                            allEffs.Add(effItem);
                        }
                    }
                    
                    foreach (Sequence seqItem in timelineObjInfo.InteractiveSequences)
                    {
                        foreach (Effect effItem in seqItem)
                        {
                            if (ShapeArranger.GetInstance().IsSameShape(effItem.Shape, this.selectedShape, false))
                            {
                                allEffs.Add(effItem);
                            }

                        }
                    }
                    foreach (Effect effItem in allEffs)
                    {
                        effItem.Delete();
                    }
                    
                    // Everything for the shape is gone, so the current effect and behavior are
                    // cleared before the list is rebuilt.
                    this.currentEffect = null;
                    this.selectedBehavior = null;
                    this.RefreshSelectionList();
                    this.BindEffectList(this.selectedShape);
                }
            }
        }

        /// <summary>
        /// 交换列表中的两项 公用方法
        /// </summary>
        private void SwapListItems(ListBoxControls.ColoredListBox listBox, int firstIndex, int secondIndex)
        {
            // isSelectionLocked is held true while the swap changes the list items, and released
            // after focus returns to the list.
            this.isSelectionLocked = true;
            // The swap happens only when both indices are inside the list. Otherwise nothing
            // moves, but the list is still refreshed and focused. Equal indices leave the list
            // unchanged.
            if (listBox.Items.Count > firstIndex && firstIndex >= 0 && listBox.Items.Count > secondIndex && secondIndex >= 0)
            {
                object itemTemp = listBox.Items[firstIndex];
                listBox.Items[firstIndex] = listBox.Items[secondIndex];
                listBox.Items[secondIndex] = itemTemp;

            }
            listBox.Refresh();
            listBox.Focus();
            this.isSelectionLocked = false;
        }
    }
}
