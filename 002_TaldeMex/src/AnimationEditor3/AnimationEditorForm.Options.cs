/*
 * Supplies the option lists behind the animation editor's combo boxes and looks up entries in the
 * form's animationItems list. The three Find methods search that list by animation property, by a
 * PowerPoint PropertyEffect or by a SetEffect, and give null when nothing matches or the search
 * throws. LoadGroups fills entriesByKey with toggle, text-style and installed-font choices, and
 * LoadStaticOptions fills the trigger, effect and restart lists. FillPropertyCombo calls
 * BuildEffectList when animationItems is empty, then lists the entries of one behaviour kind.
 */
using System;
using Microsoft.Office.Interop.PowerPoint;
using System.Collections;
using System.Runtime.CompilerServices;

namespace AnimationEditor3
{
    internal partial class AnimationEditorForm : App.Common.TitleBarForm
    {
        // Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        private AnimationEntry FindByProperty(MsoAnimProperty a)
        {
            AnimationEntry entry;
            // Find returns the first entry whose Property equals a, or null if none does; any
            // exception raised during the search is also turned into null.
            try
            {
                entry = this.animationItems.Find(delegate(AnimationEntry k) {
                    return k.Property == a;
                });
            }
            catch
            {
                entry = null;
            }
            return entry;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private AnimationEntry FindByPropertyEffect(PropertyEffect a)
        {
            AnimationEntry entry;
            // The matcher object holds the effect so that its MatchesPropertyEffect method can
            // serve as the Find predicate.
            EffectMatcher matcher = new EffectMatcher();
            matcher.property = a;
            try
            {
                entry = this.animationItems.Find(matcher.MatchesPropertyEffect);
            }
            catch
            {
                entry = null;
            }
            return entry;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private AnimationEntry FindBySetEffect(SetEffect a)
        {
            AnimationEntry entry;
            // Same pattern as FindByPropertyEffect, with the SetEffect carried by a
            // SetEffectMatcher.
            SetEffectMatcher matcher = new SetEffectMatcher();
            matcher.@set = a;
            try
            {
                entry = this.animationItems.Find(matcher.MatchesSetEffect);
            }
            catch
            {
                entry = null;
            }
            return entry;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadGroups()
        {
            // Clearing first means a repeat call rebuilds the three lists instead of adding them
            // to keys already present.
            this.entriesByKey.Clear();
            ArrayList list = new ArrayList();
            // The toggle list puts value 1 before value 0.
            list.Add(new AnimationModels.ValueItem(1, Resources3.StringTable.GetString2(164608), null));
            list.Add(new AnimationModels.ValueItem(0, Resources3.StringTable.GetString2(207420), null));
            this.entriesByKey.Add(AnimationEntry.EntryKey.Toggle, list);
            ArrayList list2 = new ArrayList();
            // Text-style choices use the values 0, 1, 4 and 5, in that order.
            list2.Add(new AnimationModels.ValueItem(0, Resources3.StringTable.GetString2(207428), null));
            list2.Add(new AnimationModels.ValueItem(1, Resources3.StringTable.GetString2(207438), null));
            list2.Add(new AnimationModels.ValueItem(4, Resources3.StringTable.GetString2(207448), null));
            list2.Add(new AnimationModels.ValueItem(5, Resources3.StringTable.GetString2(207460), null));
            this.entriesByKey.Add(AnimationEntry.EntryKey.TextStyle, list2);
            // The font list reflects the fonts installed when this method runs.
            System.Drawing.Text.InstalledFontCollection collection = new System.Drawing.Text.InstalledFontCollection();
            System.Drawing.FontFamily[] families = collection.Families;
            ArrayList list3 = new ArrayList();
            foreach (System.Drawing.FontFamily family in families)
            {
                string name = family.Name;
                // Fonts with an empty name are skipped, and each kept font uses its name as both
                // value and display text.
                if (!"".Equals(name))
                {
                    list3.Add(new AnimationModels.ValueItem(name, name, null));
                }
            }
            this.entriesByKey.Add(AnimationEntry.EntryKey.FontName, list3);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadStaticOptions()
        {
            string[] textArray1 = new string[] { Resources3.StringTable.GetString2(142492), Resources3.StringTable.GetString2(142502), Resources3.StringTable.GetString2(142518) };
            for (int i = 0; i < textArray1.Length; i++)
            {
                // Index i becomes trigger type i + 1, so the three strings map to trigger values
                // 1, 2 and 3 in array order.
                this.behaviorList2.Add(new AnimationModels.ValueItem((MsoAnimTriggerType) (i + 1), textArray1[i], null));
            }
            string[] textArray2 = new string[] { Resources3.StringTable.GetString2(71670), Resources3.StringTable.GetString2(207472) };
            // The first effect entry carries msoTrue and the second msoFalse.
            this.effectList2.Add(new AnimationModels.ValueItem(Microsoft.Office.Core.MsoTriState.msoTrue, textArray2[0], null));
            this.effectList2.Add(new AnimationModels.ValueItem(Microsoft.Office.Core.MsoTriState.msoFalse, textArray2[1], null));
            string[] textArray3 = new string[] { Resources3.StringTable.GetString2(207478), Resources3.StringTable.GetString2(207486), Resources3.StringTable.GetString2(207496) };
            // The bound of 3 matches textArray3's length, giving restart values 1, 2 and 3.
            for (int j = 0; j < 3; j++)
            {
                this.restartItems.Add(new AnimationModels.ValueItem((MsoAnimEffectRestart) (j + 1), textArray3[j], null));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillKindCombo(Controls.FlatComboBox combo)
        {
            // Each item's value is an EffectBehavior, the kind that FillPropertyCombo takes as
            // animType to filter entries.
            combo.Items.Add(new AnimationModels.ValueItem(AnimationEntry.EffectBehavior.Property, Resources3.StringTable.GetString2(191984), null));
            combo.Items.Add(new AnimationModels.ValueItem(AnimationEntry.EffectBehavior.Color, Resources3.StringTable.GetString2(207504), null));
            combo.Items.Add(new AnimationModels.ValueItem(AnimationEntry.EffectBehavior.Set, Resources3.StringTable.GetString2(207516), null));
            combo.DisplayMember = Resources3.StringTable.GetString2(141900);
            combo.ValueMember = Resources3.StringTable.GetString2(141918);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillPropertyCombo(Controls.FlatComboBox combo, AnimationEntry.EffectBehavior animType, MsoAnimProperty property = MsoAnimProperty.msoAnimNone)
        {
            // animationItems is built on first use; if it is still empty afterwards, the loop adds
            // no items.
            if (this.animationItems.Count <= 0)
            {
                this.BuildEffectList();
            }
            // Clearing the old items keeps entries from piling up when the combo is refilled for
            // another kind.
            combo.Items.Clear();
            combo.DisplayMember = Resources3.StringTable.GetString2(141900);
            combo.ValueMember = Resources3.StringTable.GetString2(141918);
            AnimationModels.ValueItem item = null;
            foreach (AnimationEntry entry in this.animationItems)
            {
                if (entry.Behavior == animType)
                {
                    // The value is the MsoAnimProperty and the display text is the translation
                    // looked up for that enum member's name.
                    AnimationModels.ValueItem item2 = new AnimationModels.ValueItem(entry.Property, ShapeNameTranslation.Translator.GetInstance().LookupTranslation(Resources3.StringTable.GetString2(207530), entry.Property.ToString(), true), null);
                    combo.Items.Add(item2);
                    // msoAnimNone means no preselection; if several entries share the property,
                    // the last one matched is selected.
                    if ((property != MsoAnimProperty.msoAnimNone) && (property == entry.Property))
                    {
                        item = item2;
                    }
                }
            }
            // The selection is only changed when a matching item was found, so with no match the
            // combo keeps its current selection.
            if (item != null)
            {
                combo.SelectedItem = item;
            }
        }
    }
}
