/*
 * Handles the tab-dependent behaviour of the animation library panel: adding an item to whichever
 * library tab is selected, loading a tab's contents when it is shown, and showing an enable toggle
 * in the context menu. Each action reads libraryTabs.SelectedTab or CurrentLibType and branches on
 * it, so one entry point does something different for each tab. The libEnabled dictionary is
 * shared state that records, per library type, whether its last load succeeded, so a tab is
 * reloaded only until a load works. UpdateToggleVisibility fills the toggle from the matching
 * store, and OnToggleChecked writes the toggle back to that same store, which keeps the checkbox
 * and the store in step.
 */
using System;

namespace AnimationLibraryUi
{
    internal partial class AnimationLibraryPanel : LibraryUi.LibraryPanel
    {
        /// <summary>
        /// Adds an item to the library behind the selected tab. The path, animation and text
        /// animation tabs open a modal form. An OK result shows a confirmation, reloads the tab's
        /// items and repaints the panel. Cancel does nothing. Any other result shows an error
        /// message. The anim set tab applies the registered animations directly, with no form and
        /// no message.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void AddShapeToLib()
        {
            // Guard that runs before any tab is looked at: when no slide has animations, a message
            // is shown and the method returns, so no form opens and no library is touched.
            if (!PowerPointTools2.PowerPointHelpers.HasAnimationsInSlides())
            {
                Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(178878),
                    null, Resources3.StringTable.GetString2(55902), (Dialogs3
                        .MessageDisplay
                        .MessageButtons)0, true, true, Resources3.StringTable.GetString2(55914),
                    Resources3.StringTable.GetString2(55922), -1, false,
                    Resources3.StringTable.GetString2(55914), false, (Dialogs3
                        .MessageDisplay.MessageIcon)11, "", false);
                return;
            }

            // The object casts make this a reference comparison against the tab fields. At most
            // one branch runs. If the selected tab is groupAnimTab, soluTab or any other tab,
            // nothing happens after the guard.
            if ((object) libraryTabs.SelectedTab == (object) pathTab)
            {
                PathLibraryDialogs.LibraryPathForm a = new PathLibraryDialogs.LibraryPathForm();
                // The result of the modal form picks the outcome: OK refreshes the tab, Cancel is
                // silent, and every other DialogResult falls through to the error message below.
                System.Windows.Forms.DialogResult b = a.ShowModalWithHook(null);
                if (b == System.Windows.Forms.DialogResult.OK)
                {
                    Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(178900),
                        null, Resources3.StringTable.GetString2(55902), (Dialogs3
                            .MessageDisplay
                            .MessageButtons)0, true, true, Resources3.StringTable.GetString2(55914),
                        Resources3.StringTable.GetString2(55922), -1, false,
                        Resources3.StringTable.GetString2(55914), false, (Dialogs3
                            .MessageDisplay.MessageIcon)11, "", false);
                    // The path shapes are reloaded before the repaint, so the newly added shape is
                    // part of what pathPanel draws.
                    LoadPathShapes();
                    pathPanel.Refresh();
                }
                else
                {
                    // Cancel is treated as the user backing out, so only results other than OK and
                    // Cancel produce the error message.
                    if (b != System.Windows.Forms.DialogResult.Cancel)
                    {
                        Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(
                                178918),
                            null, Resources3.StringTable.GetString2(55902), (Dialogs3
                                .MessageDisplay.MessageButtons)0, true, true, Resources3.StringTable
                                .GetString2(55914),
                            Resources3.StringTable.GetString2(55922), -1, false,
                            Resources3.StringTable.GetString2(55914), false, (Dialogs3
                                .MessageDisplay.MessageIcon)11, "", false);
                        return;
                    }
                }
            }
            else if ((object) libraryTabs.SelectedTab == (object) animSetTab)
            {
                string c;
                // Applies the registered animations, then reloads the anim set list so the panel
                // shows the current sets. This happens whatever is written to c.
                SlideAnimation.SlideAnimator.GetInstance().ApplyRegisteredAnimations(out c);
                LoadAnimSetItems();
            }
            else if ((object) libraryTabs.SelectedTab == (object) animTab)
            {
                // d stays null when no group item is selected, so the effect form opens without a
                // group. Otherwise the selected group's Tag text is passed in.
                string d = null;
                if (selectedGroupItem != null)
                {
                    d = selectedGroupItem.Tag.ToString();
                }

                AnimationDialogs.EffectSelectionForm e =
                    new AnimationDialogs.EffectSelectionForm(SyvoMex.LibType.Lib_AnimLib, d);
                System.Windows.Forms.DialogResult f = e.ShowModalWithHook(null);
                if (f == System.Windows.Forms.DialogResult.OK)
                {
                    Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(
                            178978),
                        null, Resources3.StringTable.GetString2(55902), (Dialogs3
                            .MessageDisplay.MessageButtons)0, true, true, Resources3.StringTable
                            .GetString2(55914),
                        Resources3.StringTable.GetString2(55922), -1, false,
                        Resources3.StringTable.GetString2(55914), false, (Dialogs3
                            .MessageDisplay.MessageIcon)11, "", false);
                    // Rebuilds the group named after the result, then scans animPanel for the
                    // control whose Tag matches that name and selects it. If no control matches,
                    // nothing is selected, but the panel is still refreshed.
                    RefreshAnimGroup(e.Result.Name);
                    foreach (System.Windows.Forms.Control g in animPanel.Controls)
                    {
                        // Tag is cast to string, so each control in animPanel is expected to carry
                        // a string or null Tag. The string == compares by value, and the break
                        // keeps only the first match.
                        if ((string) g.Tag == e.Result.Name)
                        {
                            animPanel.SelectItem((App.Animation.Items.CollapsiblePanel) (object) g);
                            break;
                        }
                    }

                    animPanel.Refresh();
                }
                else
                {
                    if (f != System.Windows.Forms.DialogResult.Cancel)
                    {
                        Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(
                                178918),
                            null, Resources3.StringTable.GetString2(55902), (Dialogs3
                                .MessageDisplay.MessageButtons)0, true, true, Resources3.StringTable
                                .GetString2(55914),
                            Resources3.StringTable.GetString2(55922), -1, false,
                            Resources3.StringTable.GetString2(55914), false, (Dialogs3
                                .MessageDisplay.MessageIcon)11, "", false);
                        return;
                    }
                }
            }
            else if ((object) libraryTabs.SelectedTab == (object) textAnimTab)
            {
                // Follows the same flow as the animation tab, but with the text animation library
                // type and textAnimPanel. For example, with a group whose Tag reads "Intro"
                // selected, h is "Intro" and is handed to the form.
                string h = null;
                if (selectedGroupItem != null)
                {
                    h = selectedGroupItem.Tag.ToString();
                }

                AnimationDialogs.EffectSelectionForm i =
                    new AnimationDialogs.EffectSelectionForm(SyvoMex.LibType.Lib_TextAnimLib, h);
                System.Windows.Forms.DialogResult j = i.ShowModalWithHook(null);
                if (j == System.Windows.Forms.DialogResult.OK)
                {
                    Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(
                            178978),
                        null, Resources3.StringTable.GetString2(55902), (Dialogs3
                            .MessageDisplay.MessageButtons)0, true, true, Resources3.StringTable
                            .GetString2(55914),
                        Resources3.StringTable.GetString2(55922), -1, false,
                        Resources3.StringTable.GetString2(55914), false, (Dialogs3
                            .MessageDisplay.MessageIcon)11, "", false);
                    RefreshTextAnimGroup(i.Result.Name);
                    foreach (System.Windows.Forms.Control l in textAnimPanel.Controls)
                    {
                        if ((string) l.Tag == i.Result.Name)
                        {
                            textAnimPanel.SelectItem((App.Animation.Items.CollapsiblePanel) (object) l);
                            break;
                        }
                    }

                    textAnimPanel.Refresh();
                }
                else
                {
                    // The error is only reported here. The method ends straight after, so no early
                    // return is needed.
                    if (j != System.Windows.Forms.DialogResult.Cancel)
                    {
                        Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(
                                178918),
                            null, Resources3.StringTable.GetString2(55902), (Dialogs3
                                .MessageDisplay.MessageButtons)0, true, true, Resources3.StringTable
                                .GetString2(55914),
                            Resources3.StringTable.GetString2(55922), -1, false,
                            Resources3.StringTable.GetString2(55914), false, (Dialogs3
                                .MessageDisplay.MessageIcon)11, "", false);
                    }
                }
            }
        }

        /// <summary>
        /// Resizing is done entirely by the base class's static ResizeTabs, applied to this panel's
        /// tab control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void UpdateItemSize()
        {
            LibraryUi.LibraryPanel.ResizeTabs(libraryTabs);
        }

        /// <summary>
        /// Loads a tab's contents the first time it is shown, and again on later visits until a
        /// load succeeds. The result of each loader is stored in libEnabled under that tab's
        /// library type. RaiseChanged then runs on every tab change.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSelectedTabChanged(object a, System.EventArgs b)
        {
            if ((object) libraryTabs.SelectedTab == (object) pathTab)
            {
                // A load happens when the type has no entry yet or its entry is false. For
                // example, on the first visit to pathTab there is no key. If LoadPathShapes
                // returns false, false is stored, so the next visit tries again. Once it returns
                // true, later visits skip loading.
                if (!libEnabled.ContainsKey(SyvoMex.LibType.Lib_PathLib) ||
                    !libEnabled[SyvoMex.LibType.Lib_PathLib])
                {
                    bool c = LoadPathShapes();
                    // The entry is added on the first load and overwritten on a retry, so each
                    // library type has at most one entry.
                    if (!libEnabled.ContainsKey(SyvoMex.LibType.Lib_PathLib))
                    {
                        libEnabled.Add(SyvoMex.LibType.Lib_PathLib, c);
                    }
                    else
                    {
                        libEnabled[SyvoMex.LibType.Lib_PathLib] = c;
                    }
                }
            }
            else if ((object) libraryTabs.SelectedTab == (object) animTab)
            {
                // Same caching pattern as above, with the animation library loaded through
                // LoadLibraryItems.
                if (!libEnabled.ContainsKey(SyvoMex.LibType.Lib_AnimLib) ||
                    !libEnabled[SyvoMex.LibType.Lib_AnimLib])
                {
                    bool d = LoadLibraryItems();
                    if (!libEnabled.ContainsKey(SyvoMex.LibType.Lib_AnimLib))
                    {
                        libEnabled.Add(SyvoMex.LibType.Lib_AnimLib, d);
                    }
                    else
                    {
                        libEnabled[SyvoMex.LibType.Lib_AnimLib] = d;
                    }
                }
            }
            else if ((object) libraryTabs.SelectedTab == (object) textAnimTab)
            {
                // Same caching pattern, with the text animation library loaded through
                // TryLoadTextAnimItems.
                if (!libEnabled.ContainsKey(SyvoMex.LibType.Lib_TextAnimLib) ||
                    !libEnabled[SyvoMex.LibType.Lib_TextAnimLib])
                {
                    bool e = TryLoadTextAnimItems();
                    if (!libEnabled.ContainsKey(SyvoMex.LibType.Lib_TextAnimLib))
                    {
                        libEnabled.Add(SyvoMex.LibType.Lib_TextAnimLib, e);
                    }
                    else
                    {
                        libEnabled[SyvoMex.LibType.Lib_TextAnimLib] = e;
                    }
                }
            }
            else if ((object) libraryTabs.SelectedTab == (object) animSetTab)
            {
                // Same caching pattern, with the anim set library loaded through LoadAnimSetItems.
                if (!libEnabled.ContainsKey(SyvoMex.LibType.Lib_AnimSetLib) ||
                    !libEnabled[SyvoMex.LibType.Lib_AnimSetLib])
                {
                    bool f = LoadAnimSetItems();
                    if (!libEnabled.ContainsKey(SyvoMex.LibType.Lib_AnimSetLib))
                    {
                        libEnabled.Add(SyvoMex.LibType.Lib_AnimSetLib, f);
                    }
                    else
                    {
                        libEnabled[SyvoMex.LibType.Lib_AnimSetLib] = f;
                    }
                }
            }
            else if ((object) libraryTabs.SelectedTab == (object) groupAnimTab)
            {
                // The group animation tab loads through LoadAnimationShapes under the
                // Lib_GroupAnimLib key.
                if (!libEnabled.ContainsKey(SyvoMex.LibType.Lib_GroupAnimLib) ||
                    !libEnabled[SyvoMex.LibType.Lib_GroupAnimLib])
                {
                    bool g = LoadAnimationShapes();
                    if (!libEnabled.ContainsKey(SyvoMex.LibType.Lib_GroupAnimLib))
                    {
                        libEnabled.Add(SyvoMex.LibType.Lib_GroupAnimLib, g);
                    }
                    else
                    {
                        libEnabled[SyvoMex.LibType.Lib_GroupAnimLib] = g;
                    }
                }
            }
            else if ((object) libraryTabs.SelectedTab == (object) soluTab)
            {
                // The solution tab builds its effect items through BuildEffectItems under the
                // Lib_SoluLib key.
                if (!libEnabled.ContainsKey(SyvoMex.LibType.Lib_SoluLib) ||
                    !libEnabled[SyvoMex.LibType.Lib_SoluLib])
                {
                    bool h = BuildEffectItems();
                    if (!libEnabled.ContainsKey(SyvoMex.LibType.Lib_SoluLib))
                    {
                        libEnabled.Add(SyvoMex.LibType.Lib_SoluLib, h);
                    }
                    else
                    {
                        libEnabled[SyvoMex.LibType.Lib_SoluLib] = h;
                    }
                }
            }

            // Runs after every selection change, whether a load happened, failed or was skipped,
            // and also for tabs that match none of the branches.
            base.RaiseChanged();
        }

        /// <summary>
        /// Forwards the sender and arguments unchanged to OnAddLibItemClick.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnLibraryTabChanged(object a, System.EventArgs b)
        {
            OnAddLibItemClick(a, b);
        }

        /// <summary>
        /// Forwards the sender and arguments unchanged to OnSelectFirstItemClick.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnLibraryTabRefresh(object a, System.EventArgs b)
        {
            OnSelectFirstItemClick(a, b);
        }

        /// <summary>
        /// Forwards the sender and arguments unchanged to OnDeselectItemClick.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnRenameClick(object a, System.EventArgs b)
        {
            OnDeselectItemClick(a, b);
        }

        /// <summary>
        /// Reloads the data for whichever library type the selected tab maps to through
        /// CurrentLibType.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnReloadRequested(object a, System.EventArgs b)
        {
            ReloadLibData(CurrentLibType());
        }

        /// <summary>
        /// Shows the enable toggle only for the animation and text animation libraries. While the
        /// toggle is shown, PathContextMenu is 20 pixels taller, 120 instead of 100.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateToggleVisibility(object a, System.EventArgs b)
        {
            SyvoMex.LibType c = CurrentLibType();
            if (c == SyvoMex.LibType.Lib_AnimLib || c == SyvoMex.LibType.Lib_TextAnimLib)
            {
                toggleItem.Visible = true;
                PathContextMenu.Height = 120;
                // The check state comes from the store that belongs to the current type. For
                // example, on the animation tab it mirrors AnimationXmlStore.Instance().Enabled,
                // and on the text animation tab it mirrors
                // EffectPresetStore.GetInstance().Enabled.
                toggleItem.Checked = c == SyvoMex.LibType.Lib_AnimLib
                    ? App.Animations.AnimationXmlStore.Instance().Enabled
                    : AnimationPresets.EffectPresetStore.GetInstance().Enabled;
            }
            else
            {
                toggleItem.Visible = false;
                PathContextMenu.Height = 100;
            }
        }

        /// <summary>
        /// Writes the toggle's new state into the store for the current library type, which is the
        /// reverse of UpdateToggleVisibility. For any other type the change is ignored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnToggleChecked(object a, System.EventArgs b)
        {
            SyvoMex.LibType c = CurrentLibType();
            if (c == SyvoMex.LibType.Lib_TextAnimLib)
            {
                AnimationPresets.EffectPresetStore.GetInstance().Enabled = toggleItem.Checked;
            }
            else if (c == SyvoMex.LibType.Lib_AnimLib)
            {
                App.Animations.AnimationXmlStore.Instance().Enabled = toggleItem.Checked;
            }
        }

        /// <summary>
        /// The components container is disposed only when a is true, meaning the call came from
        /// Dispose rather than a finalizer. Base disposal runs in both cases.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool a)
        {
            if (a && components != null)
            {
                components.Dispose();
            }

            base.Dispose(a);
        }
    }
}
