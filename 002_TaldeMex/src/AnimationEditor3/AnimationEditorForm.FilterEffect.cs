/*
 * Keeps the filter-effect controls of the animation editor and the FilterEffect of the selected
 * behavior in step, in both directions. LoadFromEffect fills and selects the type list, rebuilds
 * the subtype list through PopulateSubtypes and sets the reveal/hide radio buttons. While it works
 * it holds suppressEvents true, so the type and subtype handlers do not write back. OnTypeChanged,
 * OnSubtypeChanged and OnRevealChanged copy the user's choices into the effect. PopulateSubtypes
 * is shared by the load and the type handler, so the subtype list is rebuilt from the same table
 * whichever side changed the type. Exceptions are swallowed throughout.
 */
using System;
using System.Runtime.CompilerServices;

using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

using App.Common;
using AnimationModels;
using ShapeNameTranslation;
using Resources3;

namespace AnimationEditor3
{
    internal partial class AnimationEditorForm : TitleBarForm
    {
        /// <summary>
        /// Copies the selected behavior's filter effect into the type combo, the subtype combo and
        /// the radio buttons. If a read of the effect inside the try throws, the empty catch ends
        /// the load at that point, and the controls not yet reached keep their earlier state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadFromEffect()
        {
            // Raised before any control is touched, so selection changes made here are not written
            // back to the effect as if the user had made them. It is cleared after the try,
            // whether or not the load succeeded.
            suppressEvents = true;
            FilterEffect filterEffect = selectedBehavior.FilterEffect;
            try
            {
                // The type list is built only on the first load. Later loads reuse the same items
                // and only change the selection.
                bool flag = typeComboBox.Items.Count <= 0;
                if (flag)
                {
                    // Each integer from 0 through 18 is cast to MsoAnimFilterEffectType, giving 19
                    // entries in numeric order. Each label is looked up through the translator,
                    // keyed by the enum value's ToString text.
                    for (int i = 0; i <= 18; i++)
                    {
                        MsoAnimFilterEffectType msoAnimFilterEffectType = (MsoAnimFilterEffectType)i;
                        object item = new ValueItem(msoAnimFilterEffectType, Translator.GetInstance().LookupTranslation(StringTable.GetString2(208972), msoAnimFilterEffectType.ToString(), true), null);
                        typeComboBox.Items.Add(item);
                    }
                    // Set after the items are added. They tell the combo which ValueItem members
                    // supply the shown text and the value.
                    typeComboBox.DisplayMember = StringTable.GetString2(141900);
                    typeComboBox.ValueMember = StringTable.GetString2(141918);
                }
                // Linear search for the item whose stored enum equals the effect's current type.
                // The break keeps the first match, and if nothing matches the previous selection
                // is left in place.
                foreach (object obj in typeComboBox.Items)
                {
                    ValueItem typeItem = obj as ValueItem;
                    // The unbox is valid because every item in this combo was built from an
                    // MsoAnimFilterEffectType above.
                    bool flag2 = (MsoAnimFilterEffectType)typeItem.ObjValue == filterEffect.Type;
                    if (flag2)
                    {
                        typeComboBox.SelectedItem = obj;
                        break;
                    }
                }
                // The subtype list depends on the type, so it is rebuilt before the effect's
                // subtype is looked up in it.
                PopulateSubtypes(filterEffect.Type);
                // Types without subtypes, such as Dissolve or Fade, leave the list empty and the
                // combo disabled. None still gets its single entry, so the combo stays enabled.
                subtypeComboBox.Enabled = subtypeComboBox.Items.Count > 0;
                // Same search as for the type. An empty list skips it, and if the effect's subtype
                // is not among those offered, the freshly cleared combo is left with no matching
                // entry selected.
                foreach (object obj2 in subtypeComboBox.Items)
                {
                    ValueItem subtypeItem = obj2 as ValueItem;
                    bool flag3 = (MsoAnimFilterEffectSubtype)subtypeItem.ObjValue == filterEffect.Subtype;
                    if (flag3)
                    {
                        subtypeComboBox.SelectedItem = obj2;
                        break;
                    }
                }
                // Only msoTrue selects Reveal. msoFalse and every other tri-state value select
                // Hide.
                bool flag4 = filterEffect.Reveal == MsoTriState.msoTrue;
                if (flag4)
                {
                    revealRadioButton.Checked = true;
                }
                else
                {
                    hideRadioButton.Checked = true;
                }
            }
            catch
            {
            }
            // Reached both after success and after a swallowed exception, so the handlers are
            // re-armed either way.
            suppressEvents = false;
        }

        /// <summary>
        /// Applies a new type choice to the effect. The order is: skip while loading, skip an empty
        /// selection, return if the type is unchanged, rebuild the subtypes, clear the old subtype,
        /// write the type, pick a default subtype, then call RefreshItemText.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTypeChanged(object sender, EventArgs e)
        {
            // True only while LoadFromEffect is running. In that case the type the load selects is
            // already the effect's own.
            bool flag = suppressEvents;
            if (!flag)
            {
                FilterEffect filterEffect = selectedBehavior.FilterEffect;
                // The outer catch takes SystemException, which includes the COM errors raised by
                // the interop calls. A failure ends the handler silently, possibly after the
                // subtype list has already been rebuilt.
                try
                {
                    // The as-cast gives null when the combo has no selection, and the handler then
                    // does nothing.
                    ValueItem selectedTypeItem = typeComboBox.SelectedItem as ValueItem;
                    bool flag2 = selectedTypeItem == null;
                    if (!flag2)
                    {
                        MsoAnimFilterEffectType value = (MsoAnimFilterEffectType)selectedTypeItem.ObjValue;
                        // This comparison has its own try, so a failure reading the current type
                        // does not abort; the handler goes on and writes the new type. Choosing
                        // the type already on the effect returns here, without touching the
                        // subtype or calling RefreshItemText.
                        try
                        {
                            bool flag3 = filterEffect.Type == value;
                            if (flag3)
                            {
                                return;
                            }
                        }
                        catch
                        {
                        }
                        // Rebuilt before the effect is changed, so the item count tested below
                        // reflects the new type. The combo is enabled here and disabled again
                        // further down if the list is empty.
                        PopulateSubtypes(value);
                        subtypeComboBox.Enabled = true;
                        // filterEffect.Type still holds the old type here, because the new one is
                        // written further down. For example, Blinds to Wipe resets the subtype to
                        // None, None to Wipe does not, and Blinds to Fade does not, since Fade's
                        // list is empty.
                        bool flag4 = filterEffect.Type != MsoAnimFilterEffectType.msoAnimFilterEffectTypeNone && subtypeComboBox.Items.Count > 0;
                        if (flag4)
                        {
                            try
                            {
                                // The subtype is read first. If that read throws a
                                // SystemException, the reset is skipped and the handler still
                                // writes the type.
                                filterEffect.Subtype.ToString();
                                filterEffect.Subtype = MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeNone;
                            }
                            catch (SystemException)
                            {
                            }
                        }
                        filterEffect.Type = value;
                        bool flag5 = subtypeComboBox.Items.Count > 0;
                        if (flag5)
                        {
                            // With the lists PopulateSubtypes builds, every non-empty list either
                            // has several entries or belongs to None, so any non-empty list
                            // reaches this branch. For Wipe, index 0 is Left; for None, the single
                            // None entry is written.
                            bool flag6 = subtypeComboBox.Items.Count > 1 || filterEffect.Type == MsoAnimFilterEffectType.msoAnimFilterEffectTypeNone;
                            if (flag6)
                            {
                                // Setting SelectedIndex here runs while suppressEvents is false.
                                // Any handler attached to the subtype combo therefore also runs,
                                // with this same first entry selected.
                                subtypeComboBox.SelectedIndex = 0;
                                ValueItem firstSubtypeItem = subtypeComboBox.SelectedItem as ValueItem;
                                filterEffect.Subtype = (MsoAnimFilterEffectSubtype)firstSubtypeItem.ObjValue;
                            }
                        }
                        else
                        {
                            // An empty list comes from the six types in PopulateSubtypes' first
                            // test and from any type none of its branches names. The effect's
                            // subtype is left as it is.
                            subtypeComboBox.Enabled = false;
                        }
                        // Called only on paths that wrote to the effect. The early return for an
                        // unchanged type skips it.
                        RefreshItemText(null);
                    }
                }
                catch (SystemException)
                {
                }
            }
        }

        /// <summary>
        /// Writes the selected subtype to the effect. There is no null check, so a missing
        /// selection throws a NullReferenceException; the catch-all absorbs it and nothing is
        /// written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSubtypeChanged(object sender, EventArgs e)
        {
            // Ignored during LoadFromEffect. That also covers the clearing and reselection of the
            // subtype list that happen during the load.
            bool flag = suppressEvents;
            if (!flag)
            {
                FilterEffect filterEffect = selectedBehavior.FilterEffect;
                try
                {
                    filterEffect.Subtype = (MsoAnimFilterEffectSubtype)(subtypeComboBox.SelectedItem as ValueItem).ObjValue;
                    RefreshItemText(null);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Maps the reveal radio button to the effect's Reveal flag. Unlike the other two handlers
        /// it does not consult suppressEvents, so it writes whenever it runs, including while
        /// LoadFromEffect sets the buttons.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRevealChanged(object sender, EventArgs e)
        {
            FilterEffect filterEffect = selectedBehavior.FilterEffect;
            try
            {
                // Checked gives msoTrue and unchecked gives msoFalse. No other tri-state value is
                // ever written from here.
                filterEffect.Reveal = ((!revealRadioButton.Checked) ? MsoTriState.msoFalse : MsoTriState.msoTrue);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Refills the subtype combo with the subtypes offered for effectType; the effect itself is
        /// not touched. Entry counts: one for None; two for Blinds, RandomBar, Box, Circle,
        /// Diamond, Plus and Checkerboard; four for Barn, Slide, Strips and Wipe; five for Wheel;
        /// none for every other type. The first entry of each list is the default OnTypeChanged
        /// writes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PopulateSubtypes(MsoAnimFilterEffectType effectType)
        {
            // Cleared first, so a type without subtypes leaves an empty list, which both callers
            // use to disable the combo.
            subtypeComboBox.Items.Clear();
            // These six types end with an empty list, and DisplayMember and ValueMember are not
            // reassigned for them.
            bool flag = effectType == MsoAnimFilterEffectType.msoAnimFilterEffectTypeDissolve || effectType == MsoAnimFilterEffectType.msoAnimFilterEffectTypeFade || effectType == MsoAnimFilterEffectType.msoAnimFilterEffectTypeImage || effectType == MsoAnimFilterEffectType.msoAnimFilterEffectTypePixelate || effectType == MsoAnimFilterEffectType.msoAnimFilterEffectTypeWedge || effectType == MsoAnimFilterEffectType.msoAnimFilterEffectTypeStretch;
            if (!flag)
            {
                bool flag2 = effectType == MsoAnimFilterEffectType.msoAnimFilterEffectTypeNone;
                if (flag2)
                {
                    subtypeComboBox.DisplayMember = StringTable.GetString2(141900);
                    subtypeComboBox.ValueMember = StringTable.GetString2(141918);
                    // None gets a single None entry, so choosing None in the type combo writes
                    // subtype None as well.
                    object item = new ValueItem(MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeNone, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(209878), true), null);
                    subtypeComboBox.Items.Add(item);
                }
                else
                {
                    subtypeComboBox.DisplayMember = StringTable.GetString2(141900);
                    subtypeComboBox.ValueMember = StringTable.GetString2(141918);
                    // Every branch from here labels its entries through the same translator
                    // category and adds them in a fixed order. For Barn, the default is
                    // InVertical.
                    bool flag3 = effectType == MsoAnimFilterEffectType.msoAnimFilterEffectTypeBarn;
                    if (flag3)
                    {
                        object item2 = new ValueItem(MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeInVertical, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(209942), true), null);
                        subtypeComboBox.Items.Add(item2);
                        object item3 = new ValueItem(MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeOutVertical, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(210018), true), null);
                        subtypeComboBox.Items.Add(item3);
                        object item4 = new ValueItem(MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeInHorizontal, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(210096), true), null);
                        subtypeComboBox.Items.Add(item4);
                        object item5 = new ValueItem(MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeOutHorizontal, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(210176), true), null);
                        subtypeComboBox.Items.Add(item5);
                    }
                    else
                    {
                        // Blinds and RandomBar share the Horizontal/Vertical pair, defaulting to
                        // Horizontal.
                        bool flag4 = effectType == MsoAnimFilterEffectType.msoAnimFilterEffectTypeBlinds || effectType == MsoAnimFilterEffectType.msoAnimFilterEffectTypeRandomBar;
                        if (flag4)
                        {
                            // These two label keys are the same ones used for Barn's first two
                            // entries and for the Box and Checkerboard pairs, so those lists share
                            // their first two visible texts.
                            object item6 = new ValueItem(MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeHorizontal, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(209942), true), null);
                            subtypeComboBox.Items.Add(item6);
                            object item7 = new ValueItem(MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeVertical, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(210018), true), null);
                            subtypeComboBox.Items.Add(item7);
                        }
                        else
                        {
                            // Box, Circle, Diamond and Plus share the In/Out pair, defaulting to
                            // In.
                            bool flag5 = effectType == MsoAnimFilterEffectType.msoAnimFilterEffectTypeBox || effectType == MsoAnimFilterEffectType.msoAnimFilterEffectTypeCircle || effectType == MsoAnimFilterEffectType.msoAnimFilterEffectTypeDiamond || effectType == MsoAnimFilterEffectType.msoAnimFilterEffectTypePlus;
                            if (flag5)
                            {
                                object item8 = new ValueItem(MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeIn, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(209942), true), null);
                                subtypeComboBox.Items.Add(item8);
                                object item9 = new ValueItem(MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeOut, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(210018), true), null);
                                subtypeComboBox.Items.Add(item9);
                            }
                            else
                            {
                                // Checkerboard offers Across, then Down.
                                bool flag6 = effectType == MsoAnimFilterEffectType.msoAnimFilterEffectTypeCheckerboard;
                                if (flag6)
                                {
                                    object item10 = new ValueItem(MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeAcross, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(209942), true), null);
                                    subtypeComboBox.Items.Add(item10);
                                    object item11 = new ValueItem(MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeDown, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(210018), true), null);
                                    subtypeComboBox.Items.Add(item11);
                                }
                                else
                                {
                                    // Slide offers four edges, defaulting to FromLeft.
                                    bool flag7 = effectType == MsoAnimFilterEffectType.msoAnimFilterEffectTypeSlide;
                                    if (flag7)
                                    {
                                        object item12 = new ValueItem(MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeFromLeft, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(210258), true), null);
                                        subtypeComboBox.Items.Add(item12);
                                        object item13 = new ValueItem(MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeFromRight, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(210330), true), null);
                                        subtypeComboBox.Items.Add(item13);
                                        object item14 = new ValueItem(MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeFromTop, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(210404), true), null);
                                        subtypeComboBox.Items.Add(item14);
                                        object item15 = new ValueItem(MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeFromBottom, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(210474), true), null);
                                        subtypeComboBox.Items.Add(item15);
                                    }
                                    else
                                    {
                                        // Strips offers four diagonals, defaulting to DownLeft.
                                        bool flag8 = effectType == MsoAnimFilterEffectType.msoAnimFilterEffectTypeStrips;
                                        if (flag8)
                                        {
                                            object item16 = new ValueItem(MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeDownLeft, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(210550), true), null);
                                            subtypeComboBox.Items.Add(item16);
                                            object item17 = new ValueItem(MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeUpLeft, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(210622), true), null);
                                            subtypeComboBox.Items.Add(item17);
                                            object item18 = new ValueItem(MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeDownRight, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(210690), true), null);
                                            subtypeComboBox.Items.Add(item18);
                                            object item19 = new ValueItem(MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeUpRight, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(210764), true), null);
                                            subtypeComboBox.Items.Add(item19);
                                        }
                                        else
                                        {
                                            // Wheel offers spoke counts 1, 2, 3, 4 and 8,
                                            // defaulting to Spokes1.
                                            bool flag9 = effectType == MsoAnimFilterEffectType.msoAnimFilterEffectTypeWheel;
                                            if (flag9)
                                            {
                                                object item20 = new ValueItem(MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeSpokes1, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(210834), true), null);
                                                subtypeComboBox.Items.Add(item20);
                                                object item21 = new ValueItem(MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeSpokes2, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(210904), true), null);
                                                subtypeComboBox.Items.Add(item21);
                                                object item22 = new ValueItem(MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeSpokes3, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(210974), true), null);
                                                subtypeComboBox.Items.Add(item22);
                                                object item23 = new ValueItem(MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeSpokes4, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(211044), true), null);
                                                subtypeComboBox.Items.Add(item23);
                                                object item24 = new ValueItem(MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeSpokes8, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(211114), true), null);
                                                subtypeComboBox.Items.Add(item24);
                                            }
                                            else
                                            {
                                                // Wipe offers Left, Right, Down and Up, defaulting
                                                // to Left. A type matching none of these branches
                                                // ends with an empty list, although DisplayMember
                                                // and ValueMember were already set.
                                                bool flag10 = effectType == MsoAnimFilterEffectType.msoAnimFilterEffectTypeWipe;
                                                if (flag10)
                                                {
                                                    object item25 = new ValueItem(MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeLeft, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(211184), true), null);
                                                    subtypeComboBox.Items.Add(item25);
                                                    object item26 = new ValueItem(MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeRight, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(211248), true), null);
                                                    subtypeComboBox.Items.Add(item26);
                                                    object item27 = new ValueItem(MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeDown, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(211314), true), null);
                                                    subtypeComboBox.Items.Add(item27);
                                                    object item28 = new ValueItem(MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeUp, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(211378), true), null);
                                                    subtypeComboBox.Items.Add(item28);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
