/*
 * Drives the effect list's mouse selection and right-click menu, the copy and paste of whole
 * effects and of their behaviors, and the menus that add new animations to the selected shape.
 * Copied effects are held by AnimationEffectManager and copied behaviors by BehaviorCopier; both
 * are read through GetInstance, so copy, paste and menu-state handlers all see the same stored
 * lists. Handlers that edit the slide call PowerPointHelpers.StartUndoEntry before they change
 * anything. After a new effect is added, the form resets selectedBehavior, calls
 * RefreshSelectionList and rebinds the effect list to selectedShape. The form fields isLoaded,
 * selectedBehavior, selectedShape, currentEffect and suppressEvents are shared with the rest of
 * the partial class.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.Office.Interop.PowerPoint;
using System.Windows.Forms;
using System.Drawing;
using App.Common;
using ListBoxControls;
using Controls;
using AnimationModels;
using AnimationTools;
using AnimationTools2;
using PowerPointTools2;
using BehaviorCopying;
using ShapeNameTranslation;
using App.Images;
using Resources3;
using Dialogs3;
using Telemetry.Usage;
using App.Animation.Shared;
using Animation2;

namespace AnimationEditor3
{
    internal partial class AnimationEditorForm : TitleBarForm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectItemAtMouse(MouseEventArgs e)
        {
            // IndexFromPoint returns -1 when the click lands below the last item. Returning at
            // that point, before BeginUpdate, keeps BeginUpdate and EndUpdate paired.
            int selectedIndex = effectList3.IndexFromPoint(e.X, e.Y);

            if (selectedIndex == -1)
            {
                return;
            }

            effectList3.BeginUpdate();
            // isLoaded stays true only while this method changes the selection. It is reset before
            // ReloadItems runs.
            isLoaded = true;

            // flag records whether the list must be reloaded and the button states updated once
            // the selection has changed.
            bool flag = false;
            // ModifierKeys is compared with ==, so each branch matches only when Ctrl alone or
            // Shift alone is held. With Ctrl+Shift held, neither matches and the click is handled
            // as a plain click.
            if (Control.ModifierKeys == Keys.Control || Control.ModifierKeys == Keys.Shift)
            {
                if (Control.ModifierKeys == Keys.Shift)
                {
                    // The loop widens start to the highest selected index and end to the lowest.
                    // Example: clicking index 5 while 2 and 3 are selected gives start 5 and end
                    // 2, so SelectRange(2, 5) is called.
                    int start = selectedIndex;
                    int end = selectedIndex;

                    foreach (int item in effectList3.SelectedIndices)
                    {
                        if (item > start)
                        {
                            start = item;
                        }
                        else if (item < end)
                        {
                            end = item;
                        }
                    }

                    // When nothing else is selected, or only the clicked item is, end equals
                    // start. The selection collapses to that single item and flag stays false, so
                    // no reload follows.
                    if (end != start)
                    {
                        effectList3.SelectRange(end, start);
                        flag = true;
                    }
                    else
                    {
                        effectList3.ClearSelected();
                        effectList3.SelectedIndex = selectedIndex;
                    }
                }
                else
                {
                    // Ctrl+click sets SelectedIndex without calling ClearSelected first.
                    effectList3.SelectedIndex = selectedIndex;
                    flag = true;
                }
            }
            else
            {
                try
                {
                    // A plain click resets the selection to the clicked item whenever the current
                    // selection is empty, has several items, or has a different single item.
                    if (effectList3.SelectedIndices.Count == 0 || effectList3.SelectedIndices.Count > 1 || selectedIndex != effectList3.SelectedIndex)
                    {
                        effectList3.ClearSelected();
                        effectList3.SelectedIndex = selectedIndex;

                        flag = true;
                    }
                    else
                    {
                        // This branch is reached only when the already-selected single item is
                        // clicked again. It clears the behavior selection and its details panel
                        // and leaves the effect selection as it is.
                        if (selectedIndex == effectList3.SelectedIndex)
                        {
                            behaviorList.BeginUpdate();
                            behaviorList.ClearSelected();
                            selectedBehavior = null;
                            RefreshBehaviorDetails();
                            behaviorList.EndUpdate();
                            flag = true;
                        }
                    }
                }
                catch
                {
                    // If anything in the plain-click handling throws, the code falls back to
                    // selecting only the clicked item.
                    effectList3.ClearSelected();
                    effectList3.SelectedIndex = selectedIndex;
                    flag = true;
                }
            }

            isLoaded = false;
            if (flag)
            {
                // The items are reloaded before EndUpdate, so they are repainted only once.
                // Invalidate then forces that repaint.
                effectList3.ReloadItems();
                UpdateButtonStates();
            }
            effectList3.EndUpdate();
            effectList3.Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnEffectListRightClick(object sender, MouseEventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(72318), StringTable.GetString2(169572), StringTable.GetString2(63876), StringTable.GetString2(414970));

            // The undo entry is started before the hit test, so it is opened even when the click
            // misses every item.
            PowerPointHelpers.StartUndoEntry();

            int binIndex = effectList3.IndexFromPoint(e.Location);
            if (binIndex != -1)
            {
                // The item is reselected only when it is outside the current selection, so
                // right-clicking inside a multi-selection keeps the whole selection for the menu
                // commands.
                if (effectList3.SelectedItems.IndexOf(effectList3.Items[binIndex]) == -1)
                {
                    SelectItemAtMouse(e);
                }

                ValueItem item = (ValueItem)effectList3.Items[binIndex];
                if (item != null && item.ObjValue != null)
                {
                    Effect value = (Effect)item.ObjValue;
                    if (value != null)
                    {
                        RectangleF rectangle = effectList3.GetItemRectangle(binIndex);
                        // The menu opens at the mouse X and at the bottom edge of the clicked row,
                        // converted to screen coordinates. Example: a row at Y 40 with height 20
                        // opens the menu at list-relative Y 60.
                        Point value2 = effectList3.PointToScreen(new Point(e.Location.X, (int)(rectangle.Y + rectangle.Height)));

                        behaviorContextMenu.Show(value2);
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateBehaviorMenuState(object sender, EventArgs e)
        {
            pasteMenuItem.Enabled = !(AnimationEffectManager.GetInstance().CountValidEffects() == 0);
            // Pasting behaviors is also allowed when only whole effects are stored, because
            // OnEffectsChangeClick can call CollectBehaviors to take behaviors from them.
            pasteBehaviorMenuItem.Enabled = BehaviorCopier.GetInstance().CountValidBehaviors() != 0 || pasteMenuItem.Enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CopySelectedEffects(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(72318), StringTable.GetString2(169572), StringTable.GetString2(63876), StringTable.GetString2(211456));

            PowerPointHelpers.StartUndoEntry();

            // Selected items whose ObjValue is null are skipped, so the list holds only real
            // effects, in selection order.
            List<Effect> list = new List<Effect>();
            foreach (object selectedItem in effectList3.SelectedItems)
            {
                ValueItem custom_item = (ValueItem)selectedItem;
                if (custom_item != null && custom_item.ObjValue != null)
                {
                    Effect effect = (Effect)custom_item.ObjValue;
                    if (effect != null)
                    {
                        list.Add(effect);
                    }
                }
            }

            // An empty selection leaves the earlier copy in the store and does not clear it.
            if (list.Count > 0)
            {
                AnimationEffectManager.GetInstance().SetStoredEffects(list);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Shape GetSelectedShape()
        {
            // Returns null when no combo item is selected, when its ObjValue is not an EffectItem,
            // or when that EffectItem has no target shape.
            ValueItem comboItem = shapeSelector.SelectedItem as ValueItem;

            if (comboItem != null)
            {
                EffectItem effectInfo = comboItem.ObjValue as EffectItem;
                if (effectInfo != null)
                {
                    Shape mBox = effectInfo.GetTargetShape();
                    if (mBox != null) return mBox;
                }
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAddEffectClick(object sender, EventArgs e)
        {
            // Nothing happens when no valid effects are stored. The missing-shape warning is
            // reached only when a paste was actually possible.
            if (AnimationEffectManager.GetInstance().CountValidEffects() == 0)
            {
                return;
            }

            Shape mBox = GetSelectedShape();
            if (mBox != null)
            {
                // The stored effects are applied to the shape chosen in shapeSelector, not to
                // selectedShape. The animation view is then refreshed.
                AnimationEffectManager.GetInstance().ApplyEffectsToShape(mBox);
                RefreshAnimations();
                return;
            }
            else
            {
                MessageDisplay.Show2(StringTable.GetString2(211478), this, StringTable.GetString2(55902), MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageIcon.Warning, "", false);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowBehaviors(object sender, EventArgs e)
        {
            List<Effect> list = new List<Effect>();
            foreach (object selectedItem in effectList3.SelectedItems)
            {
                ValueItem custom_item = (ValueItem)selectedItem;
                if (custom_item != null && custom_item.ObjValue != null)
                {
                    Effect effect = (Effect)custom_item.ObjValue;
                    if (effect != null)
                    {
                        list.Add(effect);
                    }
                }
            }

            if (list.Count > 0)
            {
                // The behaviors of all selected effects are flattened into one list, effect by
                // effect. The BehaviorCopier store is replaced only when at least one behavior was
                // found.
                List<AnimationBehavior> list2 = new List<AnimationBehavior>();
                foreach (Effect effect2 in list)
                {
                    foreach (AnimationBehavior behavior in effect2.Behaviors)
                    {
                        list2.Add(behavior);
                    }
                }
                if (list2.Count > 0)
                {
                    BehaviorCopier.GetInstance().SetBehaviors(list2);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnEffectsChangeClick(object sender, EventArgs e)
        {
            List<Effect> list = new List<Effect>();
            foreach (object selectedItem in effectList3.SelectedItems)
            {
                ValueItem customItem = (ValueItem)selectedItem;
                if (customItem != null && customItem.ObjValue != null)
                {
                    Effect selectedEffect = (Effect)customItem.ObjValue;
                    if (selectedEffect != null)
                    {
                        list.Add(selectedEffect);
                    }
                }
            }

            if (list.Count > 0)
            {
                // When no behaviors are stored but whole effects are, CollectBehaviors is called
                // so the stored effects can supply behaviors. The count is then checked again
                // before any insert.
                if (BehaviorCopier.GetInstance().CountValidBehaviors() == 0 && AnimationEffectManager.GetInstance().CountValidEffects() != 0)
                {
                    AnimationEffectManager.GetInstance().CollectBehaviors();
                }
                if (BehaviorCopier.GetInstance().CountValidBehaviors() != 0)
                {
                    foreach (Effect effect in list)
                    {
                        try
                        {
                            // Index -1 is passed to InsertBehaviors for every effect. The behavior
                            // list is refreshed with msoAnimTypeMixed and its selection cleared
                            // only when the insert returns S_OK.
                            if (BehaviorCopier.GetInstance().InsertBehaviors(effect.Behaviors, -1) == SyvoMex.HRESULT.S_OK)
                            {
                                RefreshBehaviorList(MsoAnimType.msoAnimTypeMixed);
                                behaviorList.SelectedIndices.Clear();
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            else
            {
                MessageDisplay.Show2(StringTable.GetString2(211502), this, StringTable.GetString2(55902), MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageIcon.Warning, "", false);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRestartChanged(object sender, EventArgs e)
        {
            // suppressEvents stops timing changes while the form fills the combo boxes itself. The
            // next checks skip the change when no behavior, or no Timing, is selected.
            if (suppressEvents)
            {
                return;
            }

            if (selectedBehavior == null)
            {
                return;
            }

            Timing timing = selectedBehavior.Timing;

            if (timing == null)
            {
                return;
            }

            FlatComboBox comboBoxEx = sender as FlatComboBox;

            if (comboBoxEx != null)
            {
                ValueItem custom_item = comboBoxEx.SelectedItem as ValueItem;
                // Only restartCombo is handled. The selected item's ObjValue is cast straight to
                // an MsoAnimEffectRestart and written to the behavior's timing.
                if (comboBoxEx == restartCombo)
                {
                    timing.Restart = (MsoAnimEffectRestart)custom_item.ObjValue;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAddAnimationClick(object sender, EventArgs e)
        {
            if (selectedShape == null)
            {
                MessageDisplay.Show2(StringTable.GetString2(211528), this, StringTable.GetString2(55902), MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageIcon.Warning, "", false);
                return;
            }

            // animationMenu is hidden before the slide is changed, and only after the
            // missing-shape warning has been ruled out.
            animationMenu.Hide();

            PowerPointHelpers.StartUndoEntry();

            TimeLine timeline = PowerPointHelpers.GetShapeTimeLine(selectedShape);

            // For the PowerPoint application type a custom effect is added, and for any other type
            // an Appear effect. Either way it triggers on page click, and index -1 appends it to
            // the end of the main sequence.
            if (AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.PowerPoint)
            {
                Effect item = timeline.MainSequence.AddEffect(selectedShape, MsoAnimEffect.msoAnimEffectCustom, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                currentEffect = item;
            }
            else
            {
                Effect item = timeline.MainSequence.AddEffect(selectedShape, MsoAnimEffect.msoAnimEffectAppear, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                currentEffect = item;
            }

            // The behavior selection is dropped because it belonged to the previously shown
            // effect.
            selectedBehavior = null;
            RefreshSelectionList();

            BindEffectList(selectedShape);

            // When the form is hidden, RestoreWindow brings it back after the new effect has been
            // bound.
            if (!Visible)
            {
                RestoreWindow();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PopulateEffectMenu(SyvoMex.EffectTypeClassType effectClass)
        {
            ToolStripMenuItem effect_menu = null;
            Image image = ImageResources2.JybPQWnPVl();
            // isExit later adds an extra suffix to each translation key. It is also stored as each
            // item's Name, giving "True" or "False".
            bool isExit = false;

            if (effectClass == SyvoMex.EffectTypeClassType.anim_Enter)
            {
                effect_menu = entranceMenuItem;
                image = ImageResources2.lscP8K8QMG();
            }
            else if (effectClass == SyvoMex.EffectTypeClassType.anim_Exit)
            {
                effect_menu = exitMenuItem;
                isExit = true;

                image = ImageResources2.nRUPpX20wN();
            }
            else if (effectClass == SyvoMex.EffectTypeClassType.anim_Emphasize)
            {
                effect_menu = emphasisMenuItem;
                image = ImageResources2.zBFPVgdBm0();//强调效果
            }
            else if (effectClass == SyvoMex.EffectTypeClassType.anim_Path)
            {
                effect_menu = motionPathMenuItem;
                image = ImageResources2.D6rPulM6Gf();//动作路径
            }
            else
            {
                // Effect classes other than these four return before the menus are touched.
                return;
            }

            // The submenu is rebuilt from scratch on every call, so items from earlier openings do
            // not pile up.
            effect_menu.DropDownItems.Clear();

            List<AnimationHelper.EffectUsage> list_popular_animation = new List<AnimationHelper.EffectUsage>();
            AnimationHelper.LoadEffectUsage(effectClass, ref list_popular_animation);
            list_popular_animation.Sort();

            List<MsoAnimEffect> animIdList = new List<MsoAnimEffect>();

            int count = 0;
            foreach (AnimationHelper.EffectUsage item in list_popular_animation)
            {
                // The test runs before count is incremented, so items are added while count is 0
                // through 8. That allows at most nine items from the usage list.
                if (count++ > 8)
                {
                    break;
                }

                string mName = Translator.GetInstance().LookupTranslation(StringTable.GetString2(69226), item.EffectType.ToString() + (isExit ? StringTable.GetString2(178730) : ""), true);

                animIdList.Add(item.EffectType);

                ToolStripMenuItem tsmi_behavior = new ToolStripMenuItem();
                tsmi_behavior.AutoSize = false;
                tsmi_behavior.Image = image;
                tsmi_behavior.Name = isExit.ToString();
                tsmi_behavior.Size = new Size(125, 22);
                tsmi_behavior.Text = mName;
                tsmi_behavior.Tag = item.EffectType;
                tsmi_behavior.Click += OnAddEffectFromMenu;

                effect_menu.DropDownItems.Add(tsmi_behavior);
            }


            // The usage items are topped up from the full effect list for the class only when
            // fewer than eight were added.
            if (effect_menu.DropDownItems.Count < 8)
            {
                List<MsoAnimEffect> classEffects = new List<MsoAnimEffect>();
                AnimationHelper.GetEffectListForClass(effectClass, ref classEffects);

                foreach (MsoAnimEffect item in classEffects)
                {
                    // Effects already taken from the usage list are skipped, and the same counter
                    // keeps the menu at nine effect items. Example: three usage items leave count
                    // at 3, and the top-up then adds six more.
                    if (!animIdList.Contains(item))
                    {
                        if (count++ > 8)
                        {
                            break;
                        }
                        string mName = Translator.GetInstance().LookupTranslation(StringTable.GetString2(69226), item.ToString() + (isExit ? StringTable.GetString2(178730) : ""), true);

                        ToolStripMenuItem tsmi_behavior = new ToolStripMenuItem();
                        tsmi_behavior.AutoSize = false;
                        tsmi_behavior.Image = image;
                        tsmi_behavior.Name = isExit.ToString();
                        // Top-up items are 20 pixels high, while items from the usage list are 22.
                        tsmi_behavior.Size = new Size(125, 20);
                        tsmi_behavior.Text = mName;
                        tsmi_behavior.Tag = item;
                        tsmi_behavior.Click += OnAddEffectFromMenu;

                        effect_menu.DropDownItems.Add(tsmi_behavior);
                    }
                }
            }

            //增加查看全部按钮
            ToolStripMenuItem tsmi_behavior2 = new ToolStripMenuItem();
            // The show-all item is appended after the effect items in every submenu, whatever
            // their count. It opens the effect dialog through OnOpenEffectDialogClick rather than
            // OnAddEffectFromMenu.
            tsmi_behavior2.AutoSize = false;
            tsmi_behavior2.Font = new System.Drawing.Font(StringTable.GetString2(211568), 13.0f, FontStyle.Regular, GraphicsUnit.Pixel);
            tsmi_behavior2.ForeColor = Color.FromArgb(64, 64, 64);
            tsmi_behavior2.Image = image;
            // This Name comes from the string table, unlike the "True" or "False" Names given to
            // the effect items.
            tsmi_behavior2.Name = StringTable.GetString2(211608);
            tsmi_behavior2.Size = new Size(125, 20);
            tsmi_behavior2.Text = StringTable.GetString2(211660);
            tsmi_behavior2.Click += OnOpenEffectDialogClick;

            effect_menu.DropDownItems.Add(tsmi_behavior2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnMenuOpening(object sender, EventArgs e)
        {
            // The duration, preview, with-previous and after-previous items are shown only when
            // HasActivationCode returns true.
            if (PowerPointHelpers.GetInstance().HasActivationCode())
            {
                durationMenuItem.Visible = true;
                previewMenuItem.Visible = true;
                withPreviousMenuItem.Visible = true;
                afterPreviousMenuItem.Visible = true;
            }
            else
            {
                durationMenuItem.Visible = false;
                previewMenuItem.Visible = false;
                withPreviousMenuItem.Visible = false;
                afterPreviousMenuItem.Visible = false;
            }

            // All four submenus are rebuilt each time the menu opens, so the usage order that
            // LoadEffectUsage returns is picked up again at every opening.
            PopulateEffectMenu(SyvoMex.EffectTypeClassType.anim_Enter);
            PopulateEffectMenu(SyvoMex.EffectTypeClassType.anim_Exit);
            PopulateEffectMenu(SyvoMex.EffectTypeClassType.anim_Emphasize);
            PopulateEffectMenu(SyvoMex.EffectTypeClassType.anim_Path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAddEntranceAnimationClick(object sender, EventArgs e)
        {
            // Any exception in this handler is caught and ignored. If it happens after AddEffect,
            // the new effect stays on the slide and the refresh steps below are skipped.
            try
            {

                if (selectedShape == null)
                {
                    MessageDisplay.Show2(StringTable.GetString2(211528), this, StringTable.GetString2(55902), MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageIcon.Warning, "", false);
                    return;
                }

                PowerPointHelpers.StartUndoEntry();

                TimeLine timeline = PowerPointHelpers.GetShapeTimeLine(selectedShape);

                // Unlike OnAddAnimationClick, a custom effect is added whatever the application
                // type.
                Effect effect = timeline.MainSequence.AddEffect(selectedShape, MsoAnimEffect.msoAnimEffectCustom, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);

                // The new effect's class type is then set from the entrance class through
                // AnimationCopier, using the effect's own shape.
                AnimationCopier.GetInstance().CopyEffectAnimation(AnimationCopier.AnimationProperty.AnimClassType, effect.Shape, effect, SyvoMex.EffectTypeClassType.anim_Enter);

                // As in OnAddAnimationClick, the new effect becomes currentEffect, the behavior
                // selection is cleared and the list is rebound to selectedShape.
                currentEffect = effect;

                selectedBehavior = null;
                RefreshSelectionList();

                BindEffectList(selectedShape);

                if (!Visible)
                {
                    RestoreWindow();
                }
            }
            catch (System.Exception)
            {

            }
        }
    }
}
