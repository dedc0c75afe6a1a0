/*
 * Keeps the editor's controls for a PowerPoint set-effect behavior in step with that behavior, and
 * reorders its property-effect animation points by time. LoadCurrentEffect fills the property and
 * source combos under suppressEvents and then calls RefreshEffectControls, which reads the
 * effect's To value into whichever value control suits the entry's interpolation kind.
 * UpdateControlsForTarget picks the same control by kind, but while events are not suppressed it
 * writes a default To value back to the effect. FillComboItems and RefreshEffectControls share the
 * lazily loaded entriesByKey groups, and both fall back to a warning when a kind has no group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using App.Common;
using AnimationModels;
using ButtonControls2;
using ColorPickerHost;
using Controls;
using Controls2;
using Conversion;
using Dialogs3;
using ShapeNameTranslation;
using BehaviorCopying;
using Resources3;
using SharedModels;

namespace AnimationEditor3
{
    internal partial class AnimationEditorForm : TitleBarForm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SortAnimationPoints()
        {
            // Reloads the points first, so the times compared below reflect the effect's current
            // state rather than an earlier snapshot.
            LoadPoints(selectedBehavior.PropertyEffect);

            // Keyed by point object, so each entry pairs a point with its time, and the pairs can
            // then be reordered by time.
            var pointTimes = new Dictionary<Microsoft.Office.Interop.PowerPoint.AnimationPoint, float>();
            foreach (var point in animationPoints)
            {
                pointTimes.Add(point, point.Time);

            }
            var dict = pointTimes;
            var sortedDict = new Dictionary<Microsoft.Office.Interop.PowerPoint.AnimationPoint, float>();

            // OrderBy is a stable sort, so points with equal times keep their current relative
            // order in sortedDict.
            foreach (var kp in dict.OrderBy(f => f.Value))
            {
                sortedDict.Add(kp.Key, kp.Value);
            }
            
            var compare = false;

            hintContent.SortPointsByHandleX();

            var count = pointTimes.Count;

            // Stops at the first index where the time order disagrees with the hint's handle order
            // or the point list's order, checking only up to the shorter of the point count and
            // the hint point count.
            for (var i = 0; i < count && i < hintContent.GetPointCount() && compare == false; i++)
            {
                var ani = (ValueItem)pointList.Items[i];

                var pair = sortedDict.ElementAt(i);

                // Uses reference comparison, so a match requires the very same point object at
                // index i in all three orderings.
                if ((object)pair.Key == hintContent.GetPointTagAt(i) && ani.ObjValue == (object)sortedDict.ElementAt(i).Key)
                    continue;


                compare = true;
            }

            if (compare)
            {
                // Points.Add takes a 1-based insert position, so the copies go in at positions
                // 1..n in time order and push the original n points to positions n+1..2n. For
                // example, with times 2, 1, 3, copies with times 1, 2, 3 take positions 1-3 and
                // the originals move to 4-6.
                var count2 = 1;
                foreach (var pair in sortedDict)
                {

                    var point = selectedBehavior.PropertyEffect.Points.Add(count2++);
                    AnimationCopierFactory.GetInstance().CopyAnimationPoint(point, pair.Key);
                }

                // Deletes the last point count times, which removes exactly the originals that the
                // inserted copies pushed to the end.
                var j = count;
                while (j-- != 0)
                {
                    selectedBehavior.PropertyEffect.Points[selectedBehavior.PropertyEffect.Points.Count].Delete();
                }

                // The old point objects were deleted, so each hint point is re-tagged with the new
                // point object at the same 0-based index.
                count2 = 0;
                foreach (Microsoft.Office.Interop.PowerPoint.AnimationPoint point in selectedBehavior.PropertyEffect.Points)
                {

                    hintContent.SetPointTagAt(point, count2++);
                }

                RefreshPointList();
                RefreshPropertyPanel();
            }


            // Runs on both paths, so the hint's handles end up ordered by X even when no
            // reordering was needed.
            hintContent.SortPointsByHandleX();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadCurrentEffect()
        {
            // Blocks the selection handlers while the combos are filled programmatically, so
            // loading the effect never writes default To values back to it. The flag is cleared
            // on the success path and also when a SystemException is thrown.
            suppressEvents = true;
            // The effect list and kind combo are built lazily, on the first load that finds them
            // empty.
            if (animationItems.Count <= 0)
            {
                BuildEffectList();
            }
            if (propertyCombo.Items.Count <= 0)
            {
                FillKindCombo(propertyCombo);
            }
            try
            {
                // A null entry means this set effect is not in the known list, and the else branch
                // then shows a single placeholder in the source combo.
                var entry = FindBySetEffect((Microsoft.Office.Interop.PowerPoint.SetEffect)selectedBehavior.SetEffect);

                if (entry != null)
                {
                    foreach (object item in propertyCombo.Items)
                    {
                        // Selects the first kind item whose value equals the entry's behavior; if
                        // none matches, the previous selection stays.
                        if (entry.Behavior == (AnimationEntry.EffectBehavior)((ValueItem)item).ObjValue)
                        {
                            propertyCombo.SelectedItem = item;
                            break;
                        }
                    }
                    FillPropertyCombo(sourceCombo, entry.Behavior, entry.Property);
                }
                else
                {
                    var addItem = new ValueItem(null, Translator.GetInstance().LookupTranslation(StringTable.GetString2(207530), StringTable.GetString2(209108), true), null);

                    sourceCombo.Items.Clear();
                    sourceCombo.DisplayMember = "Title";
                    sourceCombo.ValueMember = "ValuePowerpoint";

                    sourceCombo.Items.Add(addItem);
                    sourceCombo.SelectedIndex = 0;

                    propertyCombo.SelectedIndex = 0;
                }

                // Runs while events are still suppressed, so filling the value controls cannot
                // trigger their change handlers into writing back to the effect.
                RefreshEffectControls();

                suppressEvents = false;

            }
            catch (SystemException)
            {
                suppressEvents = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private SyvoMex.HRESULT FillComboItems(FlatComboBox combo, AnimationEntry.EffectKind kind, AnimationEntry.EntryKey key)
        {
            if (entriesByKey.Count <= 0)
            {
                LoadGroups();
            }
            // Every Boolean property shares one Yes/No-style group, so the passed key is ignored
            // for that kind.
            var lookupKey = kind == AnimationEntry.EffectKind.Boolean ? AnimationEntry.EntryKey.Boolean : key;
            if (entriesByKey.ContainsKey(lookupKey))
            {
                var entries = entriesByKey[lookupKey];

                combo.Items.Clear();
                combo.DisplayMember = "Title";
                combo.ValueMember = "ValuePowerpoint";

                foreach (object entry in entries)
                {
                    combo.Items.Add(entry);
                }

                return SyvoMex.HRESULT.S_OK;
            }
            // On failure the combo is left untouched, and the caller shows the unknown-format
            // warning.
            return SyvoMex.HRESULT.S_FAILED;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateControlsForTarget(AnimationEntry.EffectKind kind, MsoAnimProperty property)
        {
            if (selectedBehavior == null)
            {
                return;
            }
            var setEffect = selectedBehavior.SetEffect;
            if (setEffect == null)
            {
                return;
            }

            if (animationItems.Count <= 0)
            {
                BuildEffectList();
            }
            // The entry comes from the effect itself; the kind parameter then chooses which
            // control is shown, while the entry's own interpolation and trigger fill the choice
            // list.
            var entry = FindBySetEffect(setEffect);

            if (entry == null)
            {
                delayInput2.Enabled = false;
                delayBox.Enabled = false;
                effectCombo.Enabled = false;
                return;
            }
            if (property == MsoAnimProperty.msoAnimNone)
            {
                delayInput2.Enabled = false;
                delayBox.Enabled = false;
                effectCombo.Enabled = false;
                return;
            }
            else
            {
                delayInput2.Enabled = true;
                delayBox.Enabled = true;
                effectCombo.Enabled = true;
            }

            // All four controls are hidden first, so exactly one value control (plus tagBinding
            // for plain values) stays visible after the kind checks.
            delayInput2.Visible = false;
            delayBox.Visible = false;
            effectCombo.Visible = false;
            tagBinding.Visible = false;

            if (kind == AnimationEntry.EffectKind.Color)
            {
                delayInput2.Visible = true;
                // Writes a default To only for a user-driven change; during a programmatic load
                // the existing value is kept.
                if (!suppressEvents)
                {
                    delayInput2.Value = ColorMatcher.FromBgrHex(255);
                    setEffect.To = 255;
                }
                return;
            }
            if (kind == AnimationEntry.EffectKind.Choice || kind == AnimationEntry.EffectKind.Boolean)
            {
                effectCombo.Visible = true;
                if (!suppressEvents)
                {
                    if (FillComboItems(effectCombo, entry.Interpolation, entry.Trigger) == SyvoMex.HRESULT.S_OK)
                    {
                        effectCombo.SelectedIndex = 0;
                        // Calls the selection handler directly so the first choice is written to
                        // the effect, just as a user pick would be.
                        OnToValueSelected(effectCombo, EventArgs.Empty);
                        return;
                    }
                    MessageDisplay.Show2(StringTable.GetString2(209560), this, "Unknown animation format.", MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                    return;
                }
            }
            else
            {
                delayBox.Visible = true;
                tagBinding.Visible = true;
                // Plain values default to "0" in both the text box and the effect, so the two stay
                // consistent.
                if (!suppressEvents)
                {
                    delayBox.Text = "0";
                    setEffect.To = "0";
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshEffectControls()
        {
            if (selectedBehavior == null)
            {
                return;
            }
            var entry = FindBySetEffect((Microsoft.Office.Interop.PowerPoint.SetEffect)selectedBehavior.SetEffect);
            if (entry == null)
            {
                delayInput2.Enabled = false;
                delayBox.Enabled = false;
                effectCombo.Enabled = false;
                return;
            }
            if (selectedBehavior.SetEffect.Property == MsoAnimProperty.msoAnimNone)
            {
                delayInput2.Enabled = false;
                delayBox.Enabled = false;
                effectCombo.Enabled = false;
                return;
            }
            else
            {
                delayInput2.Enabled = true;
                delayBox.Enabled = true;
                effectCombo.Enabled = true;
            }

            delayInput2.Visible = false;
            delayBox.Visible = false;
            effectCombo.Visible = false;
            tagBinding.Visible = false;

            var SetEffect = selectedBehavior.SetEffect;
            if (entry.Interpolation == AnimationEntry.EffectKind.Color)
            {
                delayInput2.Visible = true;
                delayInput2.Value = ColorMatcher.FromBgrHex(SetEffect.To);
                return;
            }
            if (entry.Interpolation == AnimationEntry.EffectKind.Choice || entry.Interpolation == AnimationEntry.EffectKind.Boolean)
            {
                effectCombo.Visible = true;
                if (entriesByKey.Count <= 0)
                {
                    LoadGroups();
                }
                var lookupKey = entry.Interpolation == AnimationEntry.EffectKind.Boolean ? AnimationEntry.EntryKey.Boolean : entry.Trigger;
                if (entriesByKey.ContainsKey(lookupKey))
                {
                    var entries = entriesByKey[lookupKey];

                    // Clearing the items also clears the selection, so if no entry matches the
                    // formatted To value, the combo shows nothing selected.
                    effectCombo.Items.Clear();
                    effectCombo.DisplayMember = "Title";
                    effectCombo.ValueMember = "ValuePowerpoint";
                    foreach (object listEntry in entries)
                    {
                        var item = listEntry as ValueItem;
                        // The entry is added before the comparison, so an entry whose value check
                        // throws stays in the list but is never selected.
                        try
                        {
                            effectCombo.Items.Add(listEntry);
                            if (item.ObjValue.ToString() == string.Format(StringTable.GetString2(57112), SetEffect.To))
                            {
                                effectCombo.SelectedItem = listEntry;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    MessageDisplay.Show2(StringTable.GetString2(209560), this, "Unknown animation format.", MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                    return;
                }
            }
            else
            {
                delayBox.Visible = true;
                tagBinding.Visible = true;
                delayBox.Text = string.Format(StringTable.GetString2(57112), SetEffect.To);
                // Binds the effect to the text box, presumably so a later edit can be written back
                // to the same effect.
                delayBox.SetTagValue(SetEffect);

            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPropertyKindSelectionChanged(object sender, EventArgs e)
        {
            var selected = propertyCombo.SelectedItem as ValueItem;
            // Ignored during programmatic loads, so LoadCurrentEffect's own kind selection does
            // not rebuild the source list it has just filled.
            if (selected != null && !suppressEvents)
            {
                var behavior = (AnimationEntry.EffectBehavior)selected.ObjValue;
                // Passing msoAnimNone fills the source list for the newly chosen behavior without
                // preselecting a matching property, and index 0 is then taken as the default.
                FillPropertyCombo(sourceCombo, behavior, MsoAnimProperty.msoAnimNone);
                sourceCombo.SelectedIndex = 0;
            }
        }

    }
}
