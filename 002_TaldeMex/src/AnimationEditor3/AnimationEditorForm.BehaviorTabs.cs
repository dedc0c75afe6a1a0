/*
 * Builds and refreshes the behavior side of the animation editor. This covers the list of an
 * effect's behaviors with icons and translated labels, the tab pages shown for the current effect
 * or behavior, and the timing controls of the selected behavior. All methods work from the form's
 * shared currentEffect and selectedBehavior fields. RefreshBehaviorList rebuilds the list from
 * currentEffect and clears selectedBehavior. UpdateTabPages then uses those two fields to choose
 * the attached pages and calls the loader for the behavior's type, while LoadBehaviorDetails
 * copies the selected behavior's Timing into controls. RefreshItemText recomputes one entry's
 * label after an edit without rebuilding the list, and ShowTab keeps at most one of the eight
 * type-specific tabs attached.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using AnimationModels;
using App.Common;
using App.Controls2;
using ListBoxControls;
using ShapeNameTranslation;
using Microsoft.Office.Interop.PowerPoint;
using OfficeFeatures;
using TaldeMex.Properties;
using sEtNPwvyKAOc71L5vH6;
using App.Images;

namespace AnimationEditor3
{
    internal partial class AnimationEditorForm : TitleBarForm
    {
        /// <summary>
        /// Rebuilds behaviorList from currentEffect and ends with no behavior selected, so callers
        /// must reselect afterwards. fallbackType is used only when reading a behavior throws; the
        /// default Mixed means no fallback label is written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshBehaviorList(MsoAnimType fallbackType = MsoAnimType.msoAnimTypeMixed)
        {
            try
            {
                // With no effect, the list holds a single placeholder entry whose value is null,
                // so code that reads item values must allow for a null behavior.
                if (currentEffect == null)
                {
                    behaviorList.SuspendLayout();
                    behaviorList.Items.Clear();

                    ColoredListBox.TooltipItem tooltipItem =
                        new ColoredListBox.TooltipItem(null, StringTable.GetString2(414956));
                    behaviorList.Items.Add(new ValueItem(null,
                        StringTable.GetString2(414956), tooltipItem));
                    behaviorList.ResumeLayout();
                }
                else
                {
                    try
                    {
                        // The value is discarded; reading Duration serves as a probe of whether
                        // the effect can still be read. If it throws, the catch treats the effect
                        // as gone.
                        float num = currentEffect.Timing.Duration;
                    }
                    catch
                    {
                        behaviorList.SuspendLayout();
                        behaviorList.Items.Clear();
                        ColoredListBox.TooltipItem tooltipItem2 =
                            new ColoredListBox.TooltipItem(null,
                                StringTable.GetString2(414956));
                        behaviorList.Items.Add(new ValueItem(null,
                            StringTable.GetString2(414956), tooltipItem2));
                        // The shared state is reset before RefreshSelectionList and BindEffectList
                        // run, so both see no current effect and no selected behavior and rebind
                        // from selectedShape.
                        currentEffect = null;
                        selectedBehavior = null;
                        RefreshSelectionList();
                        BindEffectList(selectedShape);
                        behaviorList.ResumeLayout();
                        return;
                    }

                    behaviorList.SuspendLayout();
                    behaviorList.BeginUpdate();
                    behaviorList.Enabled = true;
                    // Display and value members are set on every rebuild because the entries are
                    // ValueItem objects whose label and value are read through these member names.
                    behaviorList.DisplayMember = StringTable.GetString2(141900);
                    behaviorList.ValueMember = StringTable.GetString2(141918);
                    // The Behaviors collection is indexed from 1, so behavior i goes to list index
                    // i - 1. For example, the third behavior fills Items[2].
                    for (int i = 1; i <= currentEffect.Behaviors.Count; i++)
                    {
                        AnimationBehavior animationBehavior = currentEffect.Behaviors[i];
                        string config = "";
                        // The generic behavior icon is the default. Each case below replaces it
                        // with a type icon, but only after its text lookups, so a type without a
                        // case keeps the generic icon.
                        Bitmap image = ImageResources2.GetBehaviorIcon();
                        try
                        {
                            // The type label is a translation of the MsoAnimType enum name, and
                            // text3 collects type-specific detail appended after it.
                            string text = Translator.GetInstance()
                                .LookupTranslation(StringTable.GetString2(208922),
                                    animationBehavior.Type.ToString(), true);
                            string text3 = "";
                            switch (animationBehavior.Type)
                            {
                                case MsoAnimType.msoAnimTypeMotion:
                                    try
                                    {
                                        // The motion path string is appended untranslated. If
                                        // reading MotionEffect fails, the detail stays empty and
                                        // the label is only the type text.
                                        text3 += animationBehavior.MotionEffect.Path;
                                    }
                                    catch
                                    {
                                    }

                                    image = ImageResources2.GetMotionIcon();
                                    break;
                                case MsoAnimType.msoAnimTypeColor:
                                    image = ImageResources2.GetColorIcon();
                                    break;
                                case MsoAnimType.msoAnimTypeScale:
                                    image = ImageResources2.GetScaleIcon();
                                    break;
                                case MsoAnimType.msoAnimTypeRotation:
                                    image = ImageResources2.GetRotationIcon();
                                    break;
                                case MsoAnimType.msoAnimTypeProperty:
                                    try
                                    {
                                        // If reading PropertyEffect.Property throws, a fixed
                                        // fallback key is translated instead, so a Property
                                        // behavior always gets some detail text.
                                        text3 += Translator.GetInstance().LookupTranslation(
                                            StringTable.GetString2(207530),
                                            animationBehavior.PropertyEffect.Property.ToString(), true);
                                    }
                                    catch
                                    {
                                        text3 += Translator.GetInstance().LookupTranslation(
                                            StringTable.GetString2(207530),
                                            StringTable.GetString2(208942), true);
                                    }

                                    image = ImageResources2.GetPropertyIcon();
                                    break;
                                case MsoAnimType.msoAnimTypeCommand:
                                    image = ImageResources2.GetCommandIcon();
                                    break;
                                case MsoAnimType.msoAnimTypeFilter:
                                    try
                                    {
                                        // The filter label is the translated filter type followed
                                        // by one of two suffixes. The six types listed below get a
                                        // fixed string; every other filter type gets a separator
                                        // and the translated Subtype.
                                        text3 += Translator.GetInstance().LookupTranslation(
                                            StringTable.GetString2(208972),
                                            animationBehavior.FilterEffect.Type.ToString(), true);
                                        if (animationBehavior.FilterEffect.Type ==
                                            MsoAnimFilterEffectType.msoAnimFilterEffectTypeDissolve
                                            || animationBehavior.FilterEffect.Type ==
                                            MsoAnimFilterEffectType.msoAnimFilterEffectTypeFade
                                            || animationBehavior.FilterEffect.Type ==
                                            MsoAnimFilterEffectType.msoAnimFilterEffectTypeImage
                                            || animationBehavior.FilterEffect.Type ==
                                            MsoAnimFilterEffectType.msoAnimFilterEffectTypePixelate
                                            || animationBehavior.FilterEffect.Type ==
                                            MsoAnimFilterEffectType.msoAnimFilterEffectTypeWedge
                                            || animationBehavior.FilterEffect.Type ==
                                            MsoAnimFilterEffectType.msoAnimFilterEffectTypeStretch)
                                        {
                                            text3 += StringTable.GetString2(209016);
                                        }
                                        else
                                        {
                                            // The subtype lookup has its own try, so a failing
                                            // Subtype read keeps the separator and the filter type
                                            // text already appended.
                                            try
                                            {
                                                text3 += StringTable.GetString2(60816);
                                                text3 +=
                                                    Translator.GetInstance()
                                                        .LookupTranslation(
                                                            StringTable.GetString2(209036),
                                                            animationBehavior.FilterEffect.Subtype.ToString(),
                                                            true);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }

                                    image = ImageResources2.GetFilterIcon();
                                    break;
                                case MsoAnimType.msoAnimTypeSet:
                                    try
                                    {
                                        // Set behaviors use the same property-name translation
                                        // table and fallback key as Property behaviors, but take
                                        // their icon from Resources rather than ImageResources2.
                                        text3 += Translator.GetInstance().LookupTranslation(
                                            StringTable.GetString2(207530),
                                            animationBehavior.SetEffect.Property.ToString(), true);
                                    }
                                    catch
                                    {
                                        text3 += Translator.GetInstance().LookupTranslation(
                                            StringTable.GetString2(207530),
                                            StringTable.GetString2(208942), true);
                                    }

                                    image = Resources.GetSetIcon();
                                    break;
                            }

                            // The detail is concatenated with no separator. For a Motion behavior
                            // the label is the translated type directly followed by the path.
                            config = text + ((text3 != "") ? text3 : "");
                        }
                        catch
                        {
                            // When any lookup above throws, config is either empty or, if a
                            // fallback type was passed, the raw enum name plus a fixed suffix.
                            if (fallbackType != MsoAnimType.msoAnimTypeMixed)
                            {
                                // The translation result here is not assigned, so the label built
                                // on the next line uses the enum name as written in code.
                                Translator.GetInstance()
                                    .LookupTranslation(StringTable.GetString2(208922),
                                        fallbackType.ToString(), true);
                                config = fallbackType + StringTable.GetString2(209086);
                            }
                        }

                        ColoredListBox.TooltipItem tooltipItem3 =
                            new ColoredListBox.TooltipItem(image, config);
                        // Existing entries are overwritten in place rather than clearing the list,
                        // and new entries are appended only when the list is shorter than the
                        // behavior count.
                        if (behaviorList.Items.Count >= i)
                        {
                            behaviorList.Items[i - 1] = new ValueItem(animationBehavior,
                                config, tooltipItem3);
                        }
                        else
                        {
                            behaviorList.Items.Add(new ValueItem(animationBehavior,
                                config, tooltipItem3));
                        }
                    }

                    // Surplus entries are trimmed from the end. For example, with 5 items and 3
                    // behaviors, num2 is 2 and the last two entries are removed, leaving items 0
                    // to 2 that were just overwritten.
                    if (behaviorList.Items.Count > currentEffect.Behaviors.Count)
                    {
                        int num2 = behaviorList.Items.Count - currentEffect.Behaviors.Count;
                        while (num2-- > 0)
                        {
                            behaviorList.Items.RemoveAt(behaviorList.Items.Count - 1);
                        }
                    }

                    // Both the field and the list selection are cleared, because overwriting
                    // entries by index could leave the old selection pointing at a different
                    // behavior.
                    selectedBehavior = null;
                    behaviorList.ClearSelected();
                    behaviorList.EndUpdate();
                    behaviorList.ResumeLayout();
                }
            }
            catch (SystemException)
            {
            }
        }

        /// <summary>
        /// Attaches the given type tab to effectTabs and detaches every other type tab in the list.
        /// Passing null matches nothing, so all eight are detached.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowTab(TabPage tab, bool restoreSelection = true)
        {
            // The index is captured before any attach or detach, so it is restored by position and
            // may then select a different page than before.
            int selectedIndex = effectTabs.SelectedIndex;
            List<TabPage> list = new List<TabPage>
            {
                propertyTab,
                colorTab,
                scaleTab,
                rotationTab,
                filterTab,
                motionTab,
                setTab,
                commandTab
            };
            foreach (TabPage tabPage in list)
            {
                // Setting Parent adds the page to effectTabs' controls, so a newly attached page
                // is appended after those already present.
                if (tabPage == tab && tabPage.Parent != effectTabs)
                {
                    tabPage.Parent = effectTabs;
                    break;
                }
            }

            // Detaching runs after attaching, so a tab already in place for the same type is never
            // removed and re-added.
            foreach (TabPage tabPage2 in list)
            {
                if (tabPage2 != tab && tabPage2.Parent != null)
                {
                    tabPage2.Parent = null;
                }
            }

            // Restoring is skipped when the old index no longer exists. For example, index 3 with
            // only 2 tabs left keeps whatever selection the control chose.
            if (restoreSelection && selectedIndex != -1 && selectedIndex < effectTabs.TabCount)
            {
                effectTabs.SelectedIndex = selectedIndex;
            }
        }

        /// <summary>
        /// Chooses the visible tabs from three states: no effect shows noEffectTab; an effect
        /// without a selected behavior shows timingTab and effectOptionsTab; a selected behavior
        /// shows behaviorTab and its type tab, then loads that tab.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateTabPages()
        {
            detailPanel.SuspendLayout();
            effectTabs.SuspendLayout();
            try
            {
                int selectedIndex = effectTabs.SelectedIndex;
                // Tabs that do not belong to the new state are detached first, so the attach steps
                // below append only to the pages that remain.
                if (effectOptionsTab.Parent != null &&
                    (selectedBehavior != null || currentEffect == null))
                {
                    effectOptionsTab.Parent = null;
                }

                if (timingTab.Parent != null &&
                    (selectedBehavior != null || currentEffect == null))
                {
                    timingTab.Parent = null;
                }

                // noEffectTab stays only when there is neither an effect nor a behavior; the
                // branch for that state re-attaches it if it was missing.
                if (noEffectTab.Parent != null &&
                    (selectedBehavior != null || currentEffect != null))
                {
                    noEffectTab.Parent = null;
                }

                if (currentEffect == null)
                {
                    if (behaviorTab.Parent != null)
                    {
                        behaviorTab.Parent = null;
                    }

                    // restoreSelection is false here because the outer code restores the index
                    // once after all tabs for this state are in place.
                    ShowTab(null, false);
                    if (noEffectTab.Parent != effectTabs)
                    {
                        noEffectTab.Parent = effectTabs;
                    }
                }
                else if (selectedBehavior == null)
                {
                    ShowTab(null, false);
                    if (behaviorTab.Parent != null)
                    {
                        behaviorTab.Parent = null;
                    }

                    if (timingTab.Parent != effectTabs)
                    {
                        timingTab.Parent = effectTabs;
                    }

                    if (effectOptionsTab.Parent != effectTabs)
                    {
                        effectOptionsTab.Parent = effectTabs;
                    }
                }
                else
                {
                    if (behaviorTab.Parent != effectTabs)
                    {
                        behaviorTab.Parent = effectTabs;
                    }

                    // Each case shows the tab for the behavior's type and then calls its loader,
                    // so the controls are filled after the page is attached. A type with no case
                    // here calls neither, leaving the type tabs as they were.
                    switch (selectedBehavior.Type)
                    {
                        case MsoAnimType.msoAnimTypeMotion:
                            ShowTab(motionTab, true);
                            LoadMotionEffect();
                            break;
                        case MsoAnimType.msoAnimTypeColor:
                            ShowTab(colorTab, true);
                            LoadColorEffect();
                            break;
                        case MsoAnimType.msoAnimTypeScale:
                            ShowTab(scaleTab, true);
                            LoadScaleEffect();
                            break;
                        case MsoAnimType.msoAnimTypeRotation:
                            ShowTab(rotationTab, true);
                            LoadRotationEffect();
                            break;
                        case MsoAnimType.msoAnimTypeProperty:
                            ShowTab(propertyTab, true);
                            RefreshOptions();
                            break;
                        case MsoAnimType.msoAnimTypeCommand:
                            ShowTab(commandTab, true);
                            LoadCommandEffect();
                            break;
                        case MsoAnimType.msoAnimTypeFilter:
                            ShowTab(filterTab, true);
                            LoadFromEffect();
                            break;
                        case MsoAnimType.msoAnimTypeSet:
                            ShowTab(setTab, true);
                            LoadCurrentEffect();
                            break;
                    }
                }

                // The selected index captured at the start is reapplied by position if it still
                // fits the new tab count.
                if (selectedIndex != -1 && selectedIndex < effectTabs.TabCount)
                {
                    effectTabs.SelectedIndex = selectedIndex;
                }
            }
            catch (SystemException)
            {
                effectTabs.ResumeLayout();
            }

            effectTabs.ResumeLayout();
            detailPanel.ResumeLayout();
        }

        /// <summary>
        /// Copies the selected behavior's settings and Timing into the behavior controls.
        /// suppressEvents is true throughout and is cleared at the end, including after a
        /// SystemException is swallowed; with no selected behavior only the flag is toggled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadBehaviorDetails()
        {
            suppressEvents = true;
            if (selectedBehavior != null)
            {
                try
                {
                    Timing timing = selectedBehavior.Timing;
                    // Every behavior control is passed to BindControlData with the selected
                    // behavior before any of them are given values.
                    BindControlData(decelerateBox, selectedBehavior);
                    BindControlData(accelerateBox, selectedBehavior);
                    BindControlData(speedBox2, selectedBehavior);
                    BindControlData(bounceIntensityBox, selectedBehavior);
                    BindControlData(smoothEndCheck, selectedBehavior);
                    BindControlData(smoothStartCheck, selectedBehavior);
                    BindControlData(bounceEndCheck, selectedBehavior);
                    BindControlData(rewindAtEndCheck, selectedBehavior);
                    BindControlData(autoReverseCheck, selectedBehavior);
                    BindControlData(restartCombo, selectedBehavior);
                    BindControlData(eventTriggerBox, selectedBehavior);
                    BindControlData(repeatDurationBox, selectedBehavior);
                    BindControlData(repeatCountBox, selectedBehavior);
                    BindControlData(behaviorGapBox, selectedBehavior);
                    BindControlData(behaviorDelayBox, selectedBehavior);
                    BindControlData(accumulateCheck, selectedBehavior);
                    BindControlData(additiveCheck, selectedBehavior);
                    // Each check box is set only for one specific enum value; any other Accumulate
                    // or Additive value leaves it unchecked.
                    accumulateCheck.Checked =
                        selectedBehavior.Accumulate == MsoAnimAccumulate.msoAnimAccumulateAlways;
                    additiveCheck.Checked = selectedBehavior.Additive == MsoAnimAdditive.msoAnimAdditiveAddSum;
                    // behaviorGapBox shows the timing Duration and behaviorDelayBox shows
                    // TriggerDelayTime.
                    behaviorGapBox.Text = timing.Duration.ToString();
                    behaviorDelayBox.Text = timing.TriggerDelayTime.ToString();
                    // An int.MinValue repeat count is not written as a number. A fixed string is
                    // shown instead, and the box uses the Text input type only while that string
                    // is assigned before returning to Number.
                    if (timing.RepeatCount == int.MinValue)
                    {
                        repeatCountBox.ValueType = NumericTextBox.InputType.Text;
                        repeatCountBox.Text = StringTable.GetString2(208648);
                        repeatCountBox.ValueType = NumericTextBox.InputType.Number;
                    }
                    else
                    {
                        repeatCountBox.Text = timing.RepeatCount.ToString();
                    }

                    repeatDurationBox.Text = timing.RepeatDuration.ToString();
                    accelerateBox.Text = timing.Accelerate.ToString();
                    decelerateBox.Text = timing.Decelerate.ToString();
                    speedBox2.Text = timing.Speed.ToString();
                    // These tri-state flags check their boxes only for msoTrue, so msoFalse and
                    // any other state both show unchecked.
                    smoothStartCheck.Checked = (timing.SmoothStart == Microsoft.Office.Core.MsoTriState.msoTrue);
                    smoothEndCheck.Checked = (timing.SmoothEnd == Microsoft.Office.Core.MsoTriState.msoTrue);
                    restartCombo.DisplayMember = StringTable.GetString2(141900);
                    restartCombo.ValueMember = StringTable.GetString2(141918);
                    // The data source is reassigned on every load, after the display and value
                    // members are set, so the combo's items are rebuilt from restartItems each
                    // time.
                    restartCombo.DataSource = restartItems;
                    // The first item whose value equals timing.Restart is selected. If none
                    // matches, the combo keeps the selection it had after binding.
                    foreach (object obj in restartCombo.Items)
                    {
                        MsoAnimEffectRestart restart =
                            (MsoAnimEffectRestart)(((ValueItem)obj).ObjValue);
                        if (restart == timing.Restart)
                        {
                            restartCombo.SelectedItem = obj;
                            break;
                        }
                    }

                    autoReverseCheck.Checked = (timing.AutoReverse == Microsoft.Office.Core.MsoTriState.msoTrue);
                    rewindAtEndCheck.Checked = (timing.RewindAtEnd == Microsoft.Office.Core.MsoTriState.msoTrue);
                    // Bounce settings are read and enabled only when the BounceEnd feature is
                    // available. Otherwise both controls are disabled and are not refilled, so
                    // they keep their earlier contents.
                    if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.BounceEnd))
                    {
                        bounceEndCheck.Checked = (timing.BounceEnd == Microsoft.Office.Core.MsoTriState.msoTrue);
                        bounceIntensityBox.Text = timing.BounceEndIntensity.ToString();
                        bounceEndCheck.Enabled = true;
                        bounceIntensityBox.Enabled = true;
                    }
                    else
                    {
                        bounceEndCheck.Enabled = false;
                        bounceIntensityBox.Enabled = false;
                    }
                }
                catch (SystemException)
                {
                }
            }

            suppressEvents = false;
        }

        /// <summary>
        /// Recomputes the label of one existing list entry from selectedBehavior's current settings
        /// and leaves its icon and position unchanged. behavior chooses which entry to find and
        /// defaults to selectedBehavior.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshItemText(AnimationBehavior behavior = null)
        {
            AnimationBehavior animationBehavior = (behavior == null) ? selectedBehavior : behavior;
            foreach (object obj in behaviorList.Items)
            {
                ValueItem item = (ValueItem)obj;
                // Entries are matched by reference to the behavior object, and the loop stops
                // after the first match; if none matches, nothing changes.
                if ((AnimationBehavior)item.ObjValue == animationBehavior)
                {
                    // The label is built from selectedBehavior even when a different behavior was
                    // passed in.
                    string text = Translator.GetInstance()
                        .LookupTranslation(StringTable.GetString2(208922), selectedBehavior.Type.ToString(),
                            true);
                    string text2 = "";
                    // Only Motion, Property, Filter and Set add detail text; the other types get
                    // just the translated type name.
                    switch (selectedBehavior.Type)
                    {
                        case MsoAnimType.msoAnimTypeMotion:
                            try
                            {
                                text2 += selectedBehavior.MotionEffect.Path;
                            }
                            catch
                            {
                            }

                            break;
                        case MsoAnimType.msoAnimTypeProperty:
                            try
                            {
                                text2 += Translator.GetInstance().LookupTranslation(
                                    StringTable.GetString2(207530),
                                    selectedBehavior.PropertyEffect.Property.ToString(), true);
                            }
                            catch
                            {
                                text2 += Translator.GetInstance()
                                    .LookupTranslation(StringTable.GetString2(207530),
                                        StringTable.GetString2(208942), true);
                            }

                            break;
                        case MsoAnimType.msoAnimTypeFilter:
                            try
                            {
                                text2 += Translator.GetInstance().LookupTranslation(
                                    StringTable.GetString2(208972),
                                    selectedBehavior.FilterEffect.Type.ToString(), true);
                            }
                            catch
                            {
                            }

                            // Unlike RefreshBehaviorList, this type comparison sits outside the
                            // try, so a failing FilterEffect read here leaves the method by
                            // exception.
                            if (selectedBehavior.FilterEffect.Type ==
                                MsoAnimFilterEffectType.msoAnimFilterEffectTypeDissolve
                                || selectedBehavior.FilterEffect.Type ==
                                MsoAnimFilterEffectType.msoAnimFilterEffectTypeFade
                                || selectedBehavior.FilterEffect.Type ==
                                MsoAnimFilterEffectType.msoAnimFilterEffectTypeImage
                                || selectedBehavior.FilterEffect.Type ==
                                MsoAnimFilterEffectType.msoAnimFilterEffectTypePixelate
                                || selectedBehavior.FilterEffect.Type ==
                                MsoAnimFilterEffectType.msoAnimFilterEffectTypeWedge
                                || selectedBehavior.FilterEffect.Type ==
                                MsoAnimFilterEffectType.msoAnimFilterEffectTypeStretch)
                            {
                                text2 += StringTable.GetString2(209016);
                            }
                            else
                            {
                                try
                                {
                                    text2 += StringTable.GetString2(60816);
                                    text2 += Translator.GetInstance()
                                        .LookupTranslation(StringTable.GetString2(209036),
                                            selectedBehavior.FilterEffect.Subtype.ToString(), true);
                                }
                                catch
                                {
                                }
                            }

                            break;
                        case MsoAnimType.msoAnimTypeSet:
                        {
                            try
                            {
                                text2 += Translator.GetInstance().LookupTranslation(
                                    StringTable.GetString2(207530),
                                    selectedBehavior.SetEffect.Property.ToString(), true);
                            }
                            catch
                            {
                                text2 += Translator.GetInstance().LookupTranslation(
                                    StringTable.GetString2(207530),
                                    StringTable.GetString2(208942), true);
                            }

                            break;
                        }
                    }

                    // Setting StrText changes the entry in place, and Refresh redraws the list so
                    // the new label appears without replacing the item.
                    item.StrText = text + ((text2 != "") ? text2 : "");
                    behaviorList.Refresh();
                    break;
                }
            }
        }
    }
}
