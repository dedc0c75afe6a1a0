/*
 * Runs the animation editor's menu commands, keyboard shortcuts and popups, and adds or retypes
 * PowerPoint animation behaviors on the effects chosen in effectList3. Each behavior handler opens
 * an undo entry and reads the mode from modeMenu.Tag. In mode 0 with two or more effects selected,
 * it adds a preset behavior to every selected effect. Otherwise it calls AddBehaviorWithIndex on
 * the current effect, or ChangeBehaviorType on the selected behavior; both report the behavior's
 * position through a ref index, which is reselected after RefreshBehaviorList. Ctrl+Z handlers
 * drop currentEffect and selectedBehavior and rebind from selectedShape; the rest record usage
 * telemetry, place a popup or context menu, or run a PowerPoint command.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.Office.Interop.PowerPoint;

namespace AnimationEditor3
{
    internal partial class AnimationEditorForm : App.Common.TitleBarForm
    {
        /// <summary>
        /// Changes the selected behavior in place rather than creating one: it returns null when
        /// currentEffect or selectedBehavior is null, and otherwise sets the new Type and returns
        /// that same selectedBehavior object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private AnimationBehavior SetBehaviorType(MsoAnimType animType)
        {
            if (currentEffect == null) return null;

            if (selectedBehavior != null)
            {
                int j= 0;
                // The count stops at the selected behavior, so j ends as its zero-based position,
                // or as the number of behaviors if it is not in the collection.
                foreach (AnimationBehavior ab in currentEffect.Behaviors)
                {
                    if (ab == selectedBehavior)//update to existing effect
                        break;
                    j++;
                }

                selectedBehavior.Type = animType;

                return selectedBehavior;
            }

            return null;
        }
        /// <summary>
        /// Collects effects in the order effectList3 reports its selected items, and returns an
        /// empty list, never null, when nothing is selected. Every item is cast to ValueItem and
        /// its ObjValue to Effect, so an item of another type throws InvalidCastException; items
        /// whose ObjValue is null are skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private List<Effect> GetSelectedEffects()
        {
            List<Effect> effects = new List<Effect>();
            foreach (object item in effectList3.SelectedItems)
            {
                AnimationModels.ValueItem valueItem = (AnimationModels.ValueItem)item;
                if (valueItem != null && valueItem.ObjValue != null)
                {
                    Effect itemEffect = (Effect)valueItem.ObjValue;
                    if (itemEffect != null)
                        effects.Add(itemEffect);
                }
            }
            return effects;
        }
        /// <summary>
        /// Adds or retypes a property behavior on the X axis with two keyframes, a start and an end
        /// value taken from the string table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        
        private void OnMoveEffectClick(object sender, EventArgs e)
        {//Move_Right_And_Left
            PowerPointTools2.PowerPointHelpers.StartUndoEntry();

            List<Effect> effects = GetSelectedEffects();

            // modeMenu.Tag must hold a boxed int, or the unboxing throws. 0 adds new behaviors;
            // any other value retypes the selected behavior.
            int selIndex = (int)modeMenu.Tag;
            int index = 0;

            // The batch path runs only in mode 0 with at least two effects selected; a single
            // selected effect falls through to the current-effect path below.
            if (effects.Count > 1 && selIndex == 0)//bacth
            {
                foreach (Effect effect in effects)
                {
                    // index is reset for each effect, so after the loop it holds only the position
                    // reported for the last effect, and that is the row selected afterwards.
                    index = 0;
                    AnimationBehavior behavior = AddBehaviorToEffectWithIndex(effect, MsoAnimType.msoAnimTypeProperty, ref index);
                    behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimX;
                    // Points.Add(-1) appends at the end, so the first call creates the start
                    // keyframe and the second the end one.
                    AnimationPoint startPoint = behavior.PropertyEffect.Points.Add(-1);
                    AnimationPoint endPoint = behavior.PropertyEffect.Points.Add(-1);
                    // Keyframe times are fractions of the behavior's duration, so 0 and 1 pin the
                    // two values to its start and end.
                    startPoint.Time = 0;
                    endPoint.Time = 1;
                    startPoint.Value = Resources3.StringTable.GetString2(57768);
                    endPoint.Value = Resources3.StringTable.GetString2(56556);
                }
                RefreshBehaviorList(MsoAnimType.msoAnimTypeProperty);

                behaviorList.SelectedIndices.Clear();
                // The row is selected only if it exists in the refreshed list: an index of 3 with
                // 3 items is skipped, which leaves the list with no selection.
                if (behaviorList.Items.Count > index)
                    behaviorList.SelectedIndex = index;

                return;
            }

            index = 0;
            // Both calls write the behavior's position into index. Mode 0 adds a behavior to the
            // current effect; any other mode changes the type of the existing behavior.
            AnimationBehavior newBehavior = selIndex == 0
                ? AddBehaviorWithIndex(MsoAnimType.msoAnimTypeProperty, ref index)
                : ChangeBehaviorType(MsoAnimType.msoAnimTypeProperty, ref index);
            newBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimX;
            AnimationPoint firstPoint = newBehavior.PropertyEffect.Points.Add(-1);
            AnimationPoint lastPoint = newBehavior.PropertyEffect.Points.Add(-1);
            firstPoint.Time = 0;
            lastPoint.Time = 1;
            firstPoint.Value = Resources3.StringTable.GetString2(57768);
            lastPoint.Value = Resources3.StringTable.GetString2(56556);

            RefreshBehaviorList(MsoAnimType.msoAnimTypeProperty);

            behaviorList.SelectedIndices.Clear();
            if (behaviorList.Items.Count > index)
                behaviorList.SelectedIndex = index;
        }
        /// <summary>
        /// Adds or retypes a Set behavior that sets visibility To 1, making the shape visible when
        /// the effect runs. Unlike the move handler, it reads the selection only in mode 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        
        private void OnVisibilityClick(object sender, EventArgs e)
        {//Evert Become Visible
            PowerPointTools2.PowerPointHelpers.StartUndoEntry();


            int selIndex = (int)modeMenu.Tag;
            int index = 0;

            if (selIndex == 0)
            {
                List<Effect> effects = GetSelectedEffects();

                if (effects.Count > 1)
                {
                    foreach (Effect effect in effects)
                    {
                        index = 0;
                        AnimationBehavior behavior = AddBehaviorToEffectWithIndex(effect, MsoAnimType.msoAnimTypeSet, ref index);
                        behavior.SetEffect.Property = MsoAnimProperty.msoAnimVisibility;
                        behavior.SetEffect.To = 1;
                    }
                    RefreshBehaviorList(MsoAnimType.msoAnimTypeSet);

                    behaviorList.SelectedIndices.Clear();
                    if (behaviorList.Items.Count > index)
                        behaviorList.SelectedIndex = index;
                    return;
                }
            }

            index = 0;
            AnimationBehavior newBehavior = selIndex == 0
                ? AddBehaviorWithIndex(MsoAnimType.msoAnimTypeSet, ref index)
                : ChangeBehaviorType(MsoAnimType.msoAnimTypeSet, ref index);
            newBehavior.SetEffect.Property = MsoAnimProperty.msoAnimVisibility;
            newBehavior.SetEffect.To = 1;

            RefreshBehaviorList(MsoAnimType.msoAnimTypeSet);

            behaviorList.SelectedIndices.Clear();
            if (behaviorList.Items.Count > index)
                behaviorList.SelectedIndex = index;
        }
        /// <summary>
        /// Adds or retypes a color behavior whose By color is RGB 255, which Office packs as red
        /// 255, green 0, blue 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        
        private void OnColorClick(object sender, EventArgs e)
        {//Change_Color
            PowerPointTools2.PowerPointHelpers.StartUndoEntry();
            int selIndex = (int)modeMenu.Tag;

            if (selIndex == 0)//bacth
            {
                PowerPointTools2.PowerPointHelpers.StartUndoEntry();
                List<Effect> effects = GetSelectedEffects();

                if (effects.Count > 1)
                {
                    // The batch path uses AddBehaviorTo, which reports no index, and returns
                    // without refreshing behaviorList or changing its selection.
                    foreach (Effect effect in effects)
                    {
                        AnimationBehavior behavior = AddBehaviorTo(effect, MsoAnimType.msoAnimTypeColor);

                        behavior.ColorEffect.By.RGB = 255;
                    }
                    return;
                }
            }

            {
                int index = 0;
                AnimationBehavior newBehavior = selIndex == 0//bacth
                    ? AddBehaviorWithIndex(MsoAnimType.msoAnimTypeColor, ref index)
                    : ChangeBehaviorType(MsoAnimType.msoAnimTypeColor, ref index);

                newBehavior.ColorEffect.By.RGB = 255;

                RefreshBehaviorList(MsoAnimType.msoAnimTypeColor);

                behaviorList.SelectedIndices.Clear();
                if (behaviorList.Items.Count > index)
                    behaviorList.SelectedIndex = index;
            }
        }
        /// <summary>
        /// Adds or retypes a scale behavior that grows both axes from 100 to 150 percent. As with
        /// color, the batch path leaves the behavior list unrefreshed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        
        private void OnScaleClick(object sender, EventArgs e)
        {//Grow/Shrink
            PowerPointTools2.PowerPointHelpers.StartUndoEntry();

            int selIndex = (int)modeMenu.Tag;

            if (selIndex == 0)//bacth
            {
                List<Effect> effects = GetSelectedEffects();

                if (effects.Count > 1)
                {
                    foreach (Effect effect in effects)
                    {
                        // The same 100 to 150 percent values go to every selected effect, so each
                        // grows by half its size.
                        AnimationBehavior behavior = AddBehaviorTo(effect, MsoAnimType.msoAnimTypeScale);
                        //Starting Size
                        behavior.ScaleEffect.FromX = 100;
                        behavior.ScaleEffect.FromY = 100;
                        //To size 150%
                        behavior.ScaleEffect.ToX = 150;
                        behavior.ScaleEffect.ToY = 150;
                    }
                    return;
                }
            }

            {
                int index = 0;
                AnimationBehavior newBehavior = selIndex == 0//bacth
                    ? AddBehaviorWithIndex(MsoAnimType.msoAnimTypeScale, ref index)
                    : ChangeBehaviorType(MsoAnimType.msoAnimTypeScale, ref index);
                //Starting Size
                newBehavior.ScaleEffect.FromX = 100;
                newBehavior.ScaleEffect.FromY = 100;
                //To size 150%
                newBehavior.ScaleEffect.ToX = 150;
                newBehavior.ScaleEffect.ToY = 150;

                RefreshBehaviorList(MsoAnimType.msoAnimTypeScale);

                behaviorList.SelectedIndices.Clear();
                if (behaviorList.Items.Count > index)
                    behaviorList.SelectedIndex = index;
            }
        }
        /// <summary>
        /// Adds or retypes a rotation behavior from 0 to 360 degrees, one full turn. The batch path
        /// returns without refreshing the list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        
        private void OnRotationClick(object sender, EventArgs e)
        {//Spin
            PowerPointTools2.PowerPointHelpers.StartUndoEntry();

            int selIndex = (int)modeMenu.Tag;

            if (selIndex == 0)//bacth
            {
                List<Effect> effects = GetSelectedEffects();

                if (effects.Count > 1)
                {
                    foreach (Effect effect in effects)
                    {
                        AnimationBehavior behavior = AddBehaviorTo(effect, MsoAnimType.msoAnimTypeRotation);
                        //Starting_Angle;Ending Angle Relative 360
                        behavior.RotationEffect.From = 0;
                        behavior.RotationEffect.To = 360;
                    }
                    return;
                }
            }

            {
                int index = 0;
                AnimationBehavior newBehavior = selIndex == 0//bacth
                    ? AddBehaviorWithIndex(MsoAnimType.msoAnimTypeRotation, ref index)
                    : ChangeBehaviorType(MsoAnimType.msoAnimTypeRotation, ref index);
                //Starting_Angle;Ending Angle Relative 360
                newBehavior.RotationEffect.From = 0;
                newBehavior.RotationEffect.To = 360;

                RefreshBehaviorList(MsoAnimType.msoAnimTypeRotation);

                behaviorList.SelectedIndices.Clear();
                if (behaviorList.Items.Count > index)
                    behaviorList.SelectedIndex = index;
            }
        }
        /// <summary>
        /// Adds or retypes a filter behavior and sets none of its properties, so the behavior keeps
        /// the values PowerPoint gives a new one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        
        private void OnFilterClick(object sender, EventArgs e)
        {
            PowerPointTools2.PowerPointHelpers.StartUndoEntry();
            int selIndex = (int)modeMenu.Tag;

            if (selIndex == 0)//bacth
            {
                List<Effect> effects = GetSelectedEffects();

                if (effects.Count > 1)
                {
                    foreach (Effect effect in effects)
                    {
                        AddBehaviorTo(effect, MsoAnimType.msoAnimTypeFilter);
                    }
                    return;
                }
            }

            {
                int index = 0;
                AnimationBehavior newBehavior = selIndex == 0
                    ? AddBehaviorWithIndex(MsoAnimType.msoAnimTypeFilter, ref index)
                    : ChangeBehaviorType(MsoAnimType.msoAnimTypeFilter, ref index);

                RefreshBehaviorList(MsoAnimType.msoAnimTypeFilter);

                behaviorList.SelectedIndices.Clear();
                if (behaviorList.Items.Count > index)
                    behaviorList.SelectedIndex = index;
            }
        }
        /// <summary>
        /// Adds or retypes a motion behavior without setting a path, leaving the values PowerPoint
        /// gives a new one. In batch mode each selected effect gets one, and the list is not
        /// refreshed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        
        private void OnMotionClick(object sender, EventArgs e)
        {
            PowerPointTools2.PowerPointHelpers.StartUndoEntry();
            int selIndex = (int)modeMenu.Tag;

            if (selIndex == 0)//bacth
            {
                List<Effect> effects = GetSelectedEffects();

                if (effects.Count > 1)
                {
                    foreach (Effect effect in effects)
                    {
                        AddBehaviorTo(effect, MsoAnimType.msoAnimTypeMotion);
                    }
                    return;
                }
            }

            {
                int index = 0;
                AnimationBehavior newBehavior = selIndex == 0
                    ? AddBehaviorWithIndex(MsoAnimType.msoAnimTypeMotion, ref index)
                    : ChangeBehaviorType(MsoAnimType.msoAnimTypeMotion, ref index);
                RefreshBehaviorList(MsoAnimType.msoAnimTypeMotion);

                behaviorList.SelectedIndices.Clear();
                if (behaviorList.Items.Count > index)
                    behaviorList.SelectedIndex = index;
            }
        }
        /// <summary>
        /// Adds or retypes a command behavior with no command text set. The batch path returns
        /// without refreshing the behavior list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        
        private void OnCommandClick(object sender, EventArgs e)
        {
            PowerPointTools2.PowerPointHelpers.StartUndoEntry();
            int selIndex = (int)modeMenu.Tag;

            if (selIndex == 0)//bacth
            {
                List<Effect> effects = GetSelectedEffects();

                if (effects.Count > 1)
                {
                    foreach (Effect effect in effects)
                    {
                        AddBehaviorTo(effect, MsoAnimType.msoAnimTypeCommand);
                    }
                    return;
                }
            }

            {
                int index = 0;
                AnimationBehavior newBehavior = selIndex == 0
                    ? AddBehaviorWithIndex(MsoAnimType.msoAnimTypeCommand, ref index)
                    : ChangeBehaviorType(MsoAnimType.msoAnimTypeCommand, ref index);

                RefreshBehaviorList(MsoAnimType.msoAnimTypeCommand);

                behaviorList.SelectedIndices.Clear();
                if (behaviorList.Items.Count > index)
                    behaviorList.SelectedIndex = index;
            }
        }
        /// <summary>
        /// Acts only on Z with exactly the Control modifier, because ModifierKeys is compared for
        /// equality; Ctrl+Shift+Z is ignored. It undoes nothing itself. It activates the PowerPoint
        /// window and then this form, drops the cached effect and behavior, and rebuilds both lists
        /// from selectedShape, so the form rereads the presentation instead of keeping the old
        /// objects. The key is not marked handled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        
        private void OnUndoKeyDown(object sender, KeyEventArgs e)
        {
            if (Control.ModifierKeys == Keys.Control)
                if (e.KeyCode == Keys.Z)
                {
                    PowerPointTools2.PowerPointHelpers.ActivateFirstWindow();
                    Activate();
                    currentEffect = null;
                    selectedBehavior = null;
                    RefreshSelectionList();
                    BindEffectList(selectedShape);
                }
        }
        /// <summary>
        /// Same body as OnUndoKeyDown, step for step. Any change to the reset sequence must be
        /// copied to all three Ctrl+Z handlers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        
        private void OnUndoKeyDownList(object sender, KeyEventArgs e)
        {
            if (Control.ModifierKeys == Keys.Control)
                if (e.KeyCode == Keys.Z)
                {
                    PowerPointTools2.PowerPointHelpers.ActivateFirstWindow();
                    Activate();
                    currentEffect = null;
                    selectedBehavior = null;
                    RefreshSelectionList();
                    BindEffectList(selectedShape);
                }
        }
        /// <summary>
        /// Third copy of the Ctrl+Z reset. It clears currentEffect and selectedBehavior before
        /// RefreshSelectionList and BindEffectList run, the same order as the other two.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        
        private void OnUndoKeyDownItem(object sender, KeyEventArgs e)
        {
            if (Control.ModifierKeys == Keys.Control)
                if (e.KeyCode == Keys.Z)
                {
                    PowerPointTools2.PowerPointHelpers.ActivateFirstWindow();
                    Activate();
                    currentEffect = null;
                    selectedBehavior = null;
                    RefreshSelectionList();
                    BindEffectList(selectedShape);
                }
        }

        /// <summary>
        /// Records a usage event, then builds a hint popup from hintContent and computes a point
        /// beside shapeButton. The point is 5 px to the right and moved up by half the popup's
        /// height. Example: a button at screen (300, 400) and a popup 200 high give (305, 300).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnShowHintPopup(object sender, EventArgs e)
        {
            Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(72318), Resources3.StringTable.GetString2(169572), Resources3.StringTable.GetString2(63876), Resources3.StringTable.GetString2(212224));
            Popups.HintPopup popup = new Popups.HintPopup(hintContent);
            Point pt = shapeButton.Location;
            pt = PointToScreen(pt);
            pt.Offset(5, -(popup.Height / 2));
            Rectangle objRect = PowerPointTools2.PowerPointHelpers.GetAllScreensBounds();
            // The clamp compares against the Height and Width of the combined screen bounds, not
            // Bottom and Right, so the limit counts from 0. With a height of 1080 and a 200 px
            // popup, a Y of 950 becomes 880.
            if (pt.Y + popup.Height > objRect.Height)
                pt.Y = objRect.Height - popup.Height;
            if (pt.X + popup.Width > objRect.Width)
                pt.X = objRect.Width - popup.Width;
            popup.ShowModalWithHook(null);
        }
        /// <summary>
        /// Only records a usage event. It shares its first three string ids with the other
        /// telemetry calls and differs only in the last.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void OnHelpLinkClick(object sender, EventArgs e)
        {
            Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(72318), Resources3.StringTable.GetString2(169572), Resources3.StringTable.GetString2(63876), Resources3.StringTable.GetString2(212242));
        }
        /// <summary>
        /// Records the tutorial usage event the same way as the help link; nothing else happens on
        /// click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void OnTutorialLinkClick(object sender, EventArgs e)
        {
            Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(72318), Resources3.StringTable.GetString2(169572), Resources3.StringTable.GetString2(63876), Resources3.StringTable.GetString2(212264));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        
        private void OnEmptyClick(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Takes the Application from AnimationStore.CurrentAnimation and runs a command on it
        /// through ExcutemCmd. Any exception, including a null CurrentAnimation, is swallowed, so a
        /// failed click does nothing visible.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        
        private void OnExecuteCommandClick(object sender, MouseEventArgs e)
        {
            try
            {
                Microsoft.Office.Interop.PowerPoint.Application application = App.Animation.Shared.AnimationStore.CurrentAnimation.Application;
                SyvoMex.PowerPointHelper.ExcutemCmd(application, Resources3.StringTable.GetString2(113050));
            }
            catch { }
        }
        /// <summary>
        /// Runs the same command, with the same string id, as OnExecuteCommandClick, and swallows
        /// exceptions the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        
        private void OnExecuteCommandAltClick(object sender, MouseEventArgs e)
        {
            try
            {
                Microsoft.Office.Interop.PowerPoint.Application application = App.Animation.Shared.AnimationStore.CurrentAnimation.Application;
                SyvoMex.PowerPointHelper.ExcutemCmd(application, Resources3.StringTable.GetString2(113050));
            }
            catch { }
        }
        /// <summary>
        /// Enter commits the input through OnInputCommit and then marks the key handled. Every
        /// other key passes through untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnInputKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                OnInputCommit(inputBox, EventArgs.Empty);
                e.Handled = true;
            }
        }
        /// <summary>
        /// Passes inputBox as the sender, not the caller's sender, so OnMotionPathChanged always
        /// sees the input box, whether the commit came from a key or another event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void OnInputCommit(object sender, EventArgs e)
        {
            OnMotionPathChanged(inputBox, EventArgs.Empty);
        }
        /// <summary>
        /// Handles the menu's opening: it picks the label pair from contextMenu.Tag, which the two
        /// opening handlers below set before calling Show. A Tag equal to activeButton gets one
        /// pair; any other StatefulButton, such as behaviorRemoveButton, gets the other. If Tag is
        /// not a StatefulButton, the labels stay as they were. The opening is never cancelled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateMenuText(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (contextMenu.Tag is ButtonControls2.StatefulButton)
            {
                if ((ButtonControls2.StatefulButton)contextMenu.Tag == activeButton)
                {
                    primaryMenuItem.Text = Resources3.StringTable.GetString2(212282);
                    secondaryMenuItem.Text = Resources3.StringTable.GetString2(212302);
                }
                else
                {
                    secondaryMenuItem.Text = Resources3.StringTable.GetString2(212322);
                    primaryMenuItem.Text = Resources3.StringTable.GetString2(212342);
                }
            }
        }
        /// <summary>
        /// Records a usage event and opens an undo entry. It then shows the shared context menu 2
        /// px right of behaviorRemoveButton, level with its top. Example: a button at screen (100,
        /// 50) and 24 px wide puts the menu at (126, 50).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPropertyMenuOpening(object sender, EventArgs e)
        {
            Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(72318), Resources3.StringTable.GetString2(169572), Resources3.StringTable.GetString2(63876), Resources3.StringTable.GetString2(212362));

            PowerPointTools2.PowerPointHelpers.StartUndoEntry();
            Point pt = behaviorRemoveButton.Parent.PointToScreen(behaviorRemoveButton.Location);
            pt.X += behaviorRemoveButton.Width + 2;
            // Tag must be set before Show, because UpdateMenuText reads it while the menu opens to
            // choose its labels.
            contextMenu.Tag = behaviorRemoveButton;
            contextMenu.Show(pt);
        }
        /// <summary>
        /// Same placement and telemetry id as OnPropertyMenuOpening, anchored to activeButton
        /// instead. Tagging the menu with activeButton makes UpdateMenuText choose the first label
        /// pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLockMenuOpening(object sender, EventArgs e)
        {
            Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(72318), Resources3.StringTable.GetString2(169572), Resources3.StringTable.GetString2(63876), Resources3.StringTable.GetString2(212362));

            PowerPointTools2.PowerPointHelpers.StartUndoEntry();
            Point pt = activeButton.Parent.PointToScreen(activeButton.Location);
            pt.X += activeButton.Width + 2;
            contextMenu.Tag = activeButton;
            contextMenu.Show(pt);
        }
    }
}
