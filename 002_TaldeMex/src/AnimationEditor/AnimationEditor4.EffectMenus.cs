/*
 * Builds and handles the editor's effect menus: it adds new animation effects to the selected
 * shape, applies animation properties to the current effect, and removes effects through the
 * shared behavior copier. `RefreshMenus` rebuilds the Entrance, Exit, Emphasis and Motion Path
 * drop-downs via `PopulateEffectMenu`, and every item it creates routes its click to
 * `AddEffectFromMenu` or `EditEffectOptions`. The add handlers share one sequence: check
 * `selectedShape`, open an undo entry, and add an effect to the shape's main sequence. They then
 * store it in `currentEffect`, clear `currentBehavior`, and reload the groups and the shape's
 * effect list. The apply handlers funnel into `ApplyAnimation`, which edits `currentEffect` in
 * place and tries to keep the same row selected afterwards.
 */
namespace AnimationEditor
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    using Microsoft.Office.Interop.PowerPoint;
    using Animation2;
    using AnimationModels;
    using AnimationTools;
    using AnimationTools2;
    using App.Animation.Shared;
    using App.Common;
    using Controls;
    using Dialogs3;
    using ItemStrip2;
    using ShapeNameTranslation;
    using PowerPointTools2;
    using SyvoMex;
    using static SyvoMex.TaldeMex;
    using BehaviorCopying;
    using Resources3;
    using App.Images;

    internal partial class AnimationEditor4 : TitleBarForm
    {
        #region Methods

        #region Event Handlers
        /// <summary>
        /// Gathers the `Effect` objects tagged on the selected strip items, skipping items with no
        /// tag. If none are found, it shows a warning instead. Otherwise it passes each effect's
        /// `Behaviors` to the behavior copier. After each insert that returns `S_OK`, it reloads
        /// the behavior gallery as mixed type and resets the text selection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveSelectedEffects2(object o, EventArgs e)
        {
            List<Effect> effects = new List<Effect>();
            foreach (ItemStripPanel.StripItem childControl in effectList.GetSelectedItems())
            {
                if (childControl != null && childControl.Tag != null)
                {
                    Effect effect = (Effect)childControl.Tag;
                    if (effect != null)
                    {
                        effects.Add(effect);
                    }
                }
            }
            if (effects.Count > 0)
            {
                // When the copier holds no valid behaviors but the effect manager has valid
                // effects, the manager collects behaviors first, so the insert loop below has
                // something to work with.
                if (BehaviorCopying.BehaviorCopier.GetInstance().CountValidBehaviors() == 0 && AnimationEffectManager.GetInstance().CountValidEffects() != 0)
                {
                    AnimationEffectManager.GetInstance().CollectBehaviors();
                }
                if (BehaviorCopying.BehaviorCopier.GetInstance().CountValidBehaviors() != 0)
                {
                    foreach (Effect effect in effects)
                    {
                        // Each effect is tried on its own, and any exception is discarded, so one
                        // failing effect does not stop the rest of the loop.
                        try
                        {
                            if (BehaviorCopying.BehaviorCopier.GetInstance().InsertBehaviors(effect.Behaviors, -1) == HRESULT.S_OK)
                            {
                                LoadBehaviorGallery(MsoAnimType.msoAnimTypeMixed);
                                TextFormatB.ResetSelection();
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
                MessageDisplay.Show2(StringTable.GetString2(211502), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
            }
        }

        /// <summary>
        /// Writes the restart mode chosen in a combo box to the current behavior's timing. It does
        /// nothing while the form is updating its controls, which stops programmatic combo changes
        /// from writing back. It also does nothing when there is no current behavior or timing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyRestartOption(object o, EventArgs e)
        {
            if (isUpdating)
            {
                return;
            }
            if (currentBehavior == null)
            {
                return;
            }
            Microsoft.Office.Interop.PowerPoint.Timing timing = currentBehavior.Timing;
            if (timing == null)
            {
                return;
            }
            FlatComboBox c = o as FlatComboBox;
            if (c != null)
            {
                ValueItem val = c.SelectedItem as ValueItem;

                // Only `restartCombo` is handled; any other `FlatComboBox` wired to this handler
                // falls through without effect. The selected `ValueItem`'s `ObjValue` must hold an
                // `MsoAnimEffectRestart` value for the cast to succeed.
                if (c == restartCombo)
                {
                    MsoAnimEffectRestart t = (MsoAnimEffectRestart)val.ObjValue;
                    timing.Restart = t;
                }
            }
        }

        /// <summary>
        /// Adds a plain on-click effect to the selected shape at the end of its main sequence
        /// (index -1), then makes it the current effect. It warns and returns when no shape is
        /// selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddShapeEffect(object value, EventArgs e)
        {
            if (selectedShape == null)
            {
                MessageDisplay.Show2(StringTable.GetString2(211528), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                return;
            }
            // The add menu is hidden before the change, and the undo entry is opened before the
            // timeline is touched, so the new effect becomes one undoable step.
            AddEffectMenu.Hide();
            PowerPointHelpers.StartUndoEntry();
            TimeLine timeline = PowerPointHelpers.GetShapeTimeLine(selectedShape);
            // The host application type picks the starting effect: a custom effect inside
            // PowerPoint, and an Appear effect for any other host.
            if (AnimationStore.CurrentAnimation.AppType == ApplicationType.PowerPoint)
            {
                Effect effect = timeline.MainSequence.AddEffect(selectedShape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCustom, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                currentEffect = effect;
            }
            else
            {
                Effect effect = timeline.MainSequence.AddEffect(selectedShape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAppear, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                currentEffect = effect;
            }
            // The previous behavior belongs to the old effect, so it is cleared before the shape's
            // effects are reloaded.
            currentBehavior = null;

            RefreshAnimationGroups();
            LoadShapeEffects(selectedShape, false);
            if (!Visible)
                RestoreWindow();
        }

        /// <summary>
        /// Rebuilds one effect-class drop-down. It starts with the effects returned by
        /// `LoadEffectUsage` in their sorted order, then tops up from the class's full effect list,
        /// and always ends with an options entry. Class types other than the four handled return
        /// without touching any menu.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PopulateEffectMenu(EffectTypeClassType effectTypeClassType)
        {
            ToolStripMenuItem animateClass = null;
            System.Drawing.Image s = ImageResources2.GetDefaultImage();
            bool exits = false;
            switch (effectTypeClassType)
            {
                case EffectTypeClassType.anim_Enter:
                    animateClass = EntranceMenuItem;
                    s = ImageResources2.GetEnterImage();
                    break;
                case EffectTypeClassType.anim_Exit:
                    animateClass = ExitMenuItem;
                    exits = true;
                    s = ImageResources2.GetExitImage();
                    break;
                case EffectTypeClassType.anim_Emphasize:
                    animateClass = EmphasisMenuItem;
                    s = ImageResources2.GetEmphasizeImage();
                    break;
                case EffectTypeClassType.anim_Path:
                    animateClass = MotionPathMenuItem;
                    s = ImageResources2.GetPathImage();
                    break;
                default:
                    break;
            }
            if (animateClass == null)
            {
                return;
            }
            animateClass.DropDownItems.Clear();

            List<AnimationHelper.EffectUsage> v = new List<AnimationHelper.EffectUsage>();
            // The usage list is sorted with `EffectUsage`'s own ordering before it is cut short,
            // so that ordering decides which effects make the menu.
            AnimationHelper.LoadEffectUsage(effectTypeClassType, ref v);
            v.Sort();
            List<MsoAnimEffect> animEffectAdded = new List<MsoAnimEffect>();
            // The counter `i` is shared by both loops. The check `i++ > 8` lets indices 0 through
            // 8 through, so the two loops together add at most 9 effect items. For example, at `i`
            // = 9 the check reads 9 > 8 and breaks.
            int i = 0;

            foreach (AnimationHelper.EffectUsage entry in v)
            {
                if (i++ > 8)
                {
                    break;
                }
                // The translation key is the enum name, with an extra suffix added for exit
                // effects, so exit entries can get wording separate from the same effect's
                // entrance entry.
                string newEntryText = ShapeNameTranslation.Translator.GetInstance().LookupTranslation(
                    StringTable.GetString2(69226),
                    entry.EffectType.ToString() + (exits ? StringTable.GetString2(178730) : ""),
                    true);
                // Each effect taken from the usage list is recorded so that the top-up loop below
                // does not add it a second time.
                animEffectAdded.Add(entry.EffectType);
                ToolStripMenuItem cb = new ToolStripMenuItem();

                cb.AutoSize = false;
                cb.Image = s;
                // The item's `Name` carries the exit flag as the text "True" or "False". `Tag`
                // holds the `MsoAnimEffect` that the click handler receives through the sender.
                cb.Name = exits.ToString();
                cb.Size = new System.Drawing.Size(125, 22);
                cb.Text = newEntryText;
                cb.Tag = entry.EffectType;
                cb.Click += new System.EventHandler(AddEffectFromMenu);
                animateClass.DropDownItems.Add(cb);
            }
            // The top-up runs only when the usage list gave fewer than 8 items. Because `i` keeps
            // counting, it can add at most enough items to reach the shared cap of 9. With 5 usage
            // items, `i` is 5, so indices 5 to 8 add up to 4 more before the break.
            if (animateClass.DropDownItems.Count < 8)
            {
                List<MsoAnimEffect> animEffect = new List<MsoAnimEffect>();
                AnimationHelper.GetEffectListForClass(effectTypeClassType, ref animEffect);

                foreach (MsoAnimEffect entry in animEffect)
                {
                    if (animEffectAdded.Contains(entry))
                    {
                        continue;
                    }
                    if (i++ > 8)
                    {
                        break;
                    }
                    string newEntryText = ShapeNameTranslation.Translator.GetInstance().LookupTranslation(
                        StringTable.GetString2(69226),
                        entry.ToString() + (exits ? StringTable.GetString2(178730) : ""),
                        true);
                    ToolStripMenuItem cb = new ToolStripMenuItem();
                    cb.AutoSize = false;
                    cb.Image = s;
                    cb.Name = exits.ToString();
                    cb.Size = new System.Drawing.Size(125, 20);
                    cb.Text = newEntryText;
                    cb.Tag = entry;
                    cb.Click += new System.EventHandler(AddEffectFromMenu);
                    animateClass.DropDownItems.Add(cb);
                }
            }
            {
                // This trailing entry is added no matter how many effects were listed, and it
                // opens `EditEffectOptions` rather than adding an effect.
                var newEntry = new ToolStripMenuItem();
                newEntry.AutoSize = false;
                newEntry.Font = new System.Drawing.Font(StringTable.GetString2(211568), 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
                newEntry.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
                newEntry.Image = s;
                newEntry.Name = StringTable.GetString2(211608);
                newEntry.Size = new System.Drawing.Size(125, 20);
                newEntry.Text = StringTable.GetString2(211660);
                newEntry.Click += new EventHandler(EditEffectOptions);
                animateClass.DropDownItems.Add(newEntry);
            }
        }

        /// <summary>
        /// Shows or hides the four option items according to whether `HasActivationCode` reports a
        /// code, then rebuilds all four effect-class drop-downs so their contents follow the latest
        /// usage data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshMenus(object o, EventArgs e)
        {
            if (PowerPointHelpers.GetInstance().HasActivationCode())
            {
                MenuItemX.Visible = true;
                OptionMenuItemA.Visible = true;
                OptionMenuItemB.Visible = true;
                OptionMenuItemC.Visible = true;
            }
            else
            {
                MenuItemX.Visible = false;
                OptionMenuItemA.Visible = false;
                OptionMenuItemB.Visible = false;
                OptionMenuItemC.Visible = false;
            }

            PopulateEffectMenu(EffectTypeClassType.anim_Enter);
            PopulateEffectMenu(EffectTypeClassType.anim_Exit);
            PopulateEffectMenu(EffectTypeClassType.anim_Emphasize);
            PopulateEffectMenu(EffectTypeClassType.anim_Path);
        }

        /// <summary>
        /// Adds a custom effect to the selected shape and asks the animation copier to set its
        /// class to entrance, then makes it the current effect. Any exception after the shape check
        /// is swallowed, so a failed copy leaves the form without a refresh or an error message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddEnterEffect(object o, EventArgs e)
        {
            try
            {
                if (selectedShape == null)
                {
                    MessageDisplay.Show2(StringTable.GetString2(211528), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                    return;
                }
                PowerPointHelpers.StartUndoEntry();
                TimeLine t = PowerPointHelpers.GetShapeTimeLine(selectedShape);
                Effect effect = t.MainSequence.AddEffect(
                    selectedShape,
                    Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCustom,
                    MsoAnimateByLevel.msoAnimateLevelNone,
                    MsoAnimTriggerType.msoAnimTriggerOnPageClick,
                    -1);
                // `AnimClassType` with `anim_Enter` turns the blank custom effect just added into
                // an entrance effect. The exit, emphasis and path handlers below follow the same
                // pattern with their own class type.
                AnimationCopier.GetInstance().CopyEffectAnimation(
                    AnimationCopier.AnimationProperty.AnimClassType,
                    effect.Shape,
                    effect,
                    EffectTypeClassType.anim_Enter);
                currentEffect = effect;

                currentBehavior = null;
                RefreshAnimationGroups();
                LoadShapeEffects(selectedShape, false);
                if (!Visible)
                    RestoreWindow();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same sequence as the entrance handler, but the copier gives the new custom effect the
        /// exit class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddExitEffect(object o, EventArgs e)
        {
            try
            {
                if (selectedShape == null)
                {
                    MessageDisplay.Show2(StringTable.GetString2(211528), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                    return;
                }
                PowerPointHelpers.StartUndoEntry();
                TimeLine t = PowerPointHelpers.GetShapeTimeLine(selectedShape);
                Effect effect = t.MainSequence.AddEffect(
                    selectedShape,
                    Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCustom,
                    MsoAnimateByLevel.msoAnimateLevelNone,
                    MsoAnimTriggerType.msoAnimTriggerOnPageClick,
                    -1);
                AnimationCopier.GetInstance().CopyEffectAnimation(
                    AnimationCopier.AnimationProperty.AnimClassType,
                    effect.Shape,
                    effect,
                    EffectTypeClassType.anim_Exit);
                currentEffect = effect;

                currentBehavior = null;
                RefreshAnimationGroups();
                LoadShapeEffects(selectedShape, false);
                if (!Visible)
                    RestoreWindow();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same sequence as the entrance handler, but the copier gives the new custom effect the
        /// emphasis class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddEmphasizeEffect(object o, EventArgs e)
        {
            try
            {
                if (selectedShape == null)
                {
                    MessageDisplay.Show2(StringTable.GetString2(211528), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                    return;
                }
                PowerPointHelpers.StartUndoEntry();
                TimeLine t = PowerPointHelpers.GetShapeTimeLine(selectedShape);
                Effect effect = t.MainSequence.AddEffect(
                    selectedShape,
                    Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCustom,
                    MsoAnimateByLevel.msoAnimateLevelNone,
                    MsoAnimTriggerType.msoAnimTriggerOnPageClick,
                    -1);
                AnimationCopier.GetInstance().CopyEffectAnimation(
                    AnimationCopier.AnimationProperty.AnimClassType,
                    effect.Shape,
                    effect,
                    EffectTypeClassType.anim_Emphasize);
                currentEffect = effect;

                currentBehavior = null;
                RefreshAnimationGroups();
                LoadShapeEffects(selectedShape, false);
                if (!Visible)
                    RestoreWindow();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same sequence as the entrance handler, but with the motion-path class. Here the timeline
        /// lookup and `AddEffect` sit outside the `try`, so exceptions from them reach the caller;
        /// only the copy and refresh steps are swallowed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddPathEffect(object o, EventArgs e)
        {
            if (selectedShape == null)
            {
                MessageDisplay.Show2(StringTable.GetString2(211528), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                return;
            }
            PowerPointHelpers.StartUndoEntry();
            TimeLine t = PowerPointHelpers.GetShapeTimeLine(selectedShape);
            Effect effect = t.MainSequence.AddEffect(
                selectedShape,
                Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCustom,
                MsoAnimateByLevel.msoAnimateLevelNone,
                MsoAnimTriggerType.msoAnimTriggerOnPageClick,
                -1);
            try
            {
                AnimationCopier.GetInstance().CopyEffectAnimation(
                    AnimationCopier.AnimationProperty.AnimClassType,
                    effect.Shape,
                    effect,
                    EffectTypeClassType.anim_Path);
                currentEffect = effect;

                currentBehavior = null;
                RefreshAnimationGroups();
                LoadShapeEffects(selectedShape, false);
                if (!Visible)
                    RestoreWindow();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Applies one animation property to `currentEffect` through the copier, passing `o` as the
        /// property's argument. It warns and returns when no effect is current, and opens an undo
        /// entry before the change.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyAnimation(AnimationCopier.AnimationProperty a, object o = null)
        {
            if (currentEffect == null)
            {
                MessageDisplay.Show2(StringTable.GetString2(211678), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                return;
            }
            PowerPointHelpers.StartUndoEntry();
            try
            {
                AnimationCopier.GetInstance().CopyEffectAnimation(a, currentEffect.Shape, currentEffect, o);
                currentBehavior = null;
                // The selected row is read before the reload, because `LoadShapeEffects` rebuilds
                // the list. It is restored only while still in range. With 3 items and row 3
                // selected before, the check 3 > 3 fails and nothing is reselected.
                int effectCount = effectList.GetSelectedIndex();
                RefreshAnimationGroups();
                LoadShapeEffects(selectedShape, false);
                if (effectList.GetItems().Count > effectCount)
                {
                    effectList.SetSelectedIndex(effectCount);
                }
                if (!Visible)
                    RestoreWindow();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Applies the X share property with no argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyXShare(object o, EventArgs e)
        {
            ApplyAnimation(AnimationCopier.AnimationProperty.AnimXShare, null);
        }

        /// <summary>
        /// Applies the Y share property with no argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyYShare(object o, EventArgs e)
        {
            ApplyAnimation(AnimationCopier.AnimationProperty.AnimYShare, null);
        }

        /// <summary>
        /// Applies the `AnimXShare1` variant with no argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyXShareVariant(object o, EventArgs e)
        {
            ApplyAnimation(AnimationCopier.AnimationProperty.AnimXShare1, null);
        }

        /// <summary>
        /// Applies the `AnimYShare2` variant with no argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyYShareVariant(object o, EventArgs e)
        {
            ApplyAnimation(AnimationCopier.AnimationProperty.AnimYShare2, null);
        }

        /// <summary>
        /// Reads a degree value from the first option box, falling back to 360 when the text does
        /// not parse with the current culture. On success it rewrites the box with the parsed value
        /// in a fixed format, then passes the float to `ApplyAnimation` as the `AnimH` argument.
        /// For example, "90" applies 90, while "abc" applies 360 and leaves the text as it was.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyRotation(object o, EventArgs e)
        {
            float degree = 360F;
            float temp = 0;
            if (float.TryParse(OptionTextBoxA.Text, out temp))
            {
                degree = temp;
                OptionTextBoxA.Text = temp.ToString(StringTable.GetString2(56786));
            }
            ApplyAnimation(AnimationCopier.AnimationProperty.AnimH, degree);
        }

        /// <summary>
        /// Reads the value from the second option box, defaulting to -25 when it does not parse. It
        /// clamps the value to the range -100 to 100 and writes the clamped value back before
        /// applying it as the `AnimS` argument. For example, "150" becomes 100 and "-120" becomes
        /// -100.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyOffset(object o, EventArgs e)
        {
            float degree = -25F;
            float temp = 0;
            if (float.TryParse(OptionTextBoxB.Text, out temp))
            {
                if (temp <= -100)
                {
                    temp = -100;
                }
                else if (temp > 100)
                {
                    temp = 100;
                }
                degree = temp;
                OptionTextBoxB.Text = temp.ToString(StringTable.GetString2(56786));
            }
            ApplyAnimation(AnimationCopier.AnimationProperty.AnimS, degree);
        }

        #endregion Event Handlers
        #endregion Methods
    }
}
