/*
 * Edits the rotation, scale, command and filter parts of the current animation behavior through
 * form controls. Each Load method sets isUpdating, copies the effect's values into its controls
 * and then clears the flag. While the flag is set, the guarded change handlers return at once, so
 * loaded values are not written back as edits. The handlers read the control that raised the
 * event, convert or look up its value, and assign it directly to the effect object. Errors raised
 * inside their try blocks are caught and dropped, so the effect keeps its earlier value. Most
 * members read currentBehavior without a null check, so it must be set before they run.
 */
namespace AnimationEditor
{
    using AnimationModels;
    using App.Common;
    using Controls2;
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.PowerPoint;
    using System;
    using System.Runtime.CompilerServices;

    internal partial class AnimationEditor4 : TitleBarForm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRotationValueChanged(object sender, EventArgs e)
        {
            // Filled controls raise change events while a Load method runs, and this guard keeps
            // those events from writing the loaded values back.
            if (isUpdating)
            {
                return;
            }
            NumericUpDown2 input = sender as NumericUpDown2;
            if (input != null)
            {
                // The effect tagged on the box comes first, and currentBehavior.RotationEffect is
                // used only when no RotationEffect tag is present. If both are missing, nothing is
                // written.
                RotationEffect effect = null;
                if (input.GetTagValue() != null && input.GetTagValue() is RotationEffect)
                {
                    effect = (RotationEffect) input.GetTagValue();
                }
                if (effect == null && this.currentBehavior != null)
                {
                    effect = this.currentBehavior.RotationEffect;
                }
                if (effect != null)
                {
                    try
                    {
                        // The By box writes its value alone. For example, text "45" sets By to
                        // 45f. An edit to From or To first puts rotationModeComboBox back at index
                        // 0.
                        if (input == this.RotationByBox)
                        {
                            effect.By = Convert.ToSingle(input.Text);
                        }
                        else
                        {
                            // The mode reset runs before the text is converted, so it still takes
                            // effect when the From or To text fails to parse.
                            this.rotationModeComboBox.SelectedIndex = 0;
                            if (input == this.RotationFromBox)
                            {
                                effect.From = Convert.ToSingle(this.RotationFromBox.Text);
                            }
                            else if (input == this.RotationToBox)
                            {
                                effect.To = Convert.ToSingle(this.RotationToBox.Text);
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadScaleEffect()
        {
            // currentBehavior is dereferenced before the try block, so it must be non-null here. A
            // null ScaleEffect throws inside the try block instead, is swallowed, and the flag is
            // still cleared.
            this.isUpdating = true;
            ScaleEffect effect = this.currentBehavior.ScaleEffect;
            try
            {
                this.ScaleFromXBox.Text = effect.FromX.ToString();
                this.ScaleFromYBox.Text = effect.FromY.ToString();
                this.ScaleToXBox.Text = effect.ToX.ToString();
                this.ScaleToYBox.Text = effect.ToY.ToString();
                this.ScaleByXBox.Text = effect.ByX.ToString();
                this.ScaleByYBox.Text = effect.ByY.ToString();
                // Tagging all six boxes with the same effect instance lets OnScaleValueChanged
                // write to this object even if currentBehavior changes later.
                this.ScaleFromXBox.SetTagValue(effect);
                this.ScaleFromYBox.SetTagValue(effect);
                this.ScaleToXBox.SetTagValue(effect);
                this.ScaleToYBox.SetTagValue(effect);
                this.ScaleByXBox.SetTagValue(effect);
                this.ScaleByYBox.SetTagValue(effect);
                // ThumbnailU is fixed at index 1 and disabled while a scale effect is shown.
                this.ThumbnailU.SelectedIndex = 1;
                this.ThumbnailU.Enabled = false;
            }
            catch
            {
            }
            this.isUpdating = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnScaleValueChanged(object sender, EventArgs e)
        {
            if (!this.isUpdating)
            {
                NumericUpDown2 input = sender as NumericUpDown2;
                if (input != null)
                {
                    ScaleEffect effect = null;
                    // The tag lookup and fallback are the same as in OnRotationValueChanged, only
                    // for ScaleEffect.
                    if (input.GetTagValue() != null && input.GetTagValue() is ScaleEffect)
                    {
                        effect = (ScaleEffect) input.GetTagValue();
                    }
                    if (effect == null && this.currentBehavior != null)
                    {
                        effect = this.currentBehavior.ScaleEffect;
                    }
                    if (effect != null)
                    {
                        try
                        {
                            // The text is converted once, before the box is identified. Unparsable
                            // text such as "abc" throws here, so none of the six fields changes.
                            float value = Convert.ToSingle(input.Text);
                            if (input == this.ScaleFromXBox)
                            {
                                effect.FromX = value;
                            }
                            else if (input == this.ScaleFromYBox)
                            {
                                effect.FromY = value;
                            }
                            else if (input == this.ScaleToXBox)
                            {
                                effect.ToX = value;
                            }
                            else if (input == this.ScaleToYBox)
                            {
                                effect.ToY = value;
                            }
                            else if (input == this.ScaleByXBox)
                            {
                                effect.ByX = value;
                            }
                            else if (input == this.ScaleByYBox)
                            {
                                effect.ByY = value;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadCommandEffect()
        {
            this.isUpdating = true;
            CommandEffect effect = this.currentBehavior.CommandEffect;
            try
            {
                // The three command types are added only on the first load, so repeated loads do
                // not duplicate them. The list order puts Event at index 0, Call at 1 and Verb at
                // 2.
                if (this.CommandTypeBox.Items.Count <= 0)
                {
                    this.CommandTypeBox.Items.Add(new ValueItem(MsoAnimCommandType.msoAnimCommandTypeEvent, Resources3.StringTable.GetString2(0x332cc), null));
                    this.CommandTypeBox.Items.Add(new ValueItem(MsoAnimCommandType.msoAnimCommandTypeCall, Resources3.StringTable.GetString2(0x332d8), null));
                    this.CommandTypeBox.Items.Add(new ValueItem(MsoAnimCommandType.msoAnimCommandTypeVerb, Resources3.StringTable.GetString2(0x332e4), null));
                }
                this.CommandTypeBox.DisplayMember = Resources3.StringTable.GetString2(0x22a4c);
                this.CommandTypeBox.ValueMember = Resources3.StringTable.GetString2(0x22a5e);
                // Call selects index 1, a type value of 0 selects index 0 (Event), and any other
                // value falls through to index 2 (Verb).
                if (effect.Type == MsoAnimCommandType.msoAnimCommandTypeCall)
                {
                    this.CommandTypeBox.SelectedIndex = 1;
                }
                else if (effect.Type == 0)
                {
                    this.CommandTypeBox.SelectedIndex = 0;
                }
                else
                {
                    this.CommandTypeBox.SelectedIndex = 2;
                }
                // The stored command is matched against the choice list as it stands, so a match
                // is found only if that list has already been filled for this type.
                this.SelectCommandValue();
            }
            catch
            {
            }
            this.isUpdating = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectCommandValue()
        {
            CommandEffect effect = this.currentBehavior.CommandEffect;
            try
            {
                // Matching compares each item's value as text with the stored command, and the
                // first exact match wins. If nothing matches, the current selection is left
                // unchanged.
                foreach (ValueItem item in this.CommandChoiceBox.Items)
                {
                    if (item.ObjValue.ToString() == effect.Command)
                    {
                        this.CommandChoiceBox.SelectedItem = item;
                        break;
                    }
                }
                // For Call commands that contain this resource substring, the extra value box is
                // shown with its fixed resource text. A null Command throws in Contains and is
                // caught.
                if ((effect.Type == MsoAnimCommandType.msoAnimCommandTypeCall) && effect.Command.Contains(Resources3.StringTable.GetString2(0x16f9a)))
                {
                    this.CommandValueBox.Visible = true;
                    this.CommandValueBox.Text = Resources3.StringTable.GetString2(0x1e972);
                }
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCommandTypeChanged(object sender, EventArgs e)
        {
            {
                // There is no isUpdating guard, so this handler runs even while a Load method is
                // filling the controls.
                CommandEffect effect = this.currentBehavior.CommandEffect;
                try
                {
                    ValueItem item = this.CommandTypeBox.SelectedItem as ValueItem;
                    if (item != null)
                    {
                        // The choice list is rebuilt for each type change, and the type's display
                        // and value member names are applied again after clearing.
                        this.CommandChoiceBox.Items.Clear();
                        this.CommandChoiceBox.DisplayMember = Resources3.StringTable.GetString2(0x22a4c);
                        this.CommandChoiceBox.ValueMember = Resources3.StringTable.GetString2(0x22a5e);
                        // Besides filling the list, each branch also writes the chosen type into
                        // the effect. Call adds five choices and Event adds one. Verb adds two
                        // choices whose values are the integers 0 and 1, which match the command
                        // text "0" or "1".
                        switch (((MsoAnimCommandType)item.ObjValue))
                        {
                            case MsoAnimCommandType.msoAnimCommandTypeCall:
                                effect.Type = MsoAnimCommandType.msoAnimCommandTypeCall;
                                this.CommandChoiceBox.Items.Add(new ValueItem(Resources3.StringTable.GetString2(0x332f0), Resources3.StringTable.GetString2(0x332fc), null));
                                this.CommandChoiceBox.Items.Add(new ValueItem(Resources3.StringTable.GetString2(0x33308), Resources3.StringTable.GetString2(0x3331c), null));
                                this.CommandChoiceBox.Items.Add(new ValueItem(Resources3.StringTable.GetString2(0x33334), Resources3.StringTable.GetString2(0x33342), null));
                                this.CommandChoiceBox.Items.Add(new ValueItem(Resources3.StringTable.GetString2(0x3334e), Resources3.StringTable.GetString2(0x3335e), null));
                                this.CommandChoiceBox.Items.Add(new ValueItem(Resources3.StringTable.GetString2(0x3336a), Resources3.StringTable.GetString2(0x33384), null));
                                break;

                            case MsoAnimCommandType.msoAnimCommandTypeEvent:
                                effect.Type = MsoAnimCommandType.msoAnimCommandTypeEvent;
                                this.CommandChoiceBox.Items.Add(new ValueItem(Resources3.StringTable.GetString2(0x33394), Resources3.StringTable.GetString2(0x333ae), null));
                                break;

                            case MsoAnimCommandType.msoAnimCommandTypeVerb:
                                effect.Type = MsoAnimCommandType.msoAnimCommandTypeVerb;
                                this.CommandChoiceBox.Items.Add(new ValueItem(0, Resources3.StringTable.GetString2(0x333be), null));
                                this.CommandChoiceBox.Items.Add(new ValueItem(1, Resources3.StringTable.GetString2(0x333ca), null));
                                break;
                        }
                        // Each of the three branches adds at least one item, so index 0 exists
                        // whenever one of them ran.
                        this.CommandChoiceBox.SelectedIndex = 0;
                    }
                }
                catch
                {
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCommandValueSelected(object sender, EventArgs e)
        {
            if (this.isUpdating)
            {
                return;
            }
            // currentBehavior is dereferenced outside the try block.
            CommandEffect effect = this.currentBehavior.CommandEffect;
            try
            {
                ValueItem item = this.CommandChoiceBox.SelectedItem as ValueItem;
                if (item != null)
                {
                    // The selected item's value becomes the stored command text. Only the one
                    // choice tested below is rewritten first.
                    string str = item.ObjValue.ToString();
                    if (str == Resources3.StringTable.GetString2(0x33308))
                    {
                        this.CommandValueBox.Visible = true;
                        this.CommandValueBox.Text = Resources3.StringTable.GetString2(0x1e972);
                        // For that choice, the value box is shown with its fixed resource text.
                        // The command becomes a formatted string built from the choice value and
                        // that same text.
                        str = string.Format(Resources3.StringTable.GetString2(0x291fe), str, Resources3.StringTable.GetString2(0x1e972));
                    }
                    else
                    {
                        // Every other choice hides the value box and stores its raw value.
                        this.CommandValueBox.Visible = false;
                    }
                    effect.Command = str;
                }
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnUnusedEvent(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCommandValueCommitted(object sender, EventArgs e)
        {
            // Unlike OnCommandValueSelected, this handler has no isUpdating guard and no hiding
            // branch. It rewrites Command only when the selected choice is the special one.
            CommandEffect effect = this.currentBehavior.CommandEffect;
            try
            {
                ValueItem item = this.CommandChoiceBox.SelectedItem as ValueItem;
                if (item != null)
                {
                    string str = item.ObjValue.ToString();
                    if (str == Resources3.StringTable.GetString2(0x33308))
                    {
                        this.CommandValueBox.Visible = true;
                        // The box text is reset to the fixed resource string, and the command is
                        // rebuilt from it and not from what was typed.
                        this.CommandValueBox.Text = Resources3.StringTable.GetString2(0x1e972);
                        str = string.Format(Resources3.StringTable.GetString2(0x291fe), str, Resources3.StringTable.GetString2(0x1e972));
                        effect.Command = str;
                    }
                }
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadFilterEffect()
        {
            this.isUpdating = true;
            FilterEffect effect = this.currentBehavior.FilterEffect;
            try
            {
                // The type list is filled once, with the 19 enum values cast from the integers 0
                // through 18. Each entry's display text comes from a translator lookup keyed by
                // the enum's name.
                if (this.FilterTypeBox.Items.Count <= 0)
                {
                    for (int i = 0; i <= 0x12; i++)
                    {
                        MsoAnimFilterEffectType type = (MsoAnimFilterEffectType) i;
                        this.FilterTypeBox.Items.Add(new ValueItem(type, ShapeNameTranslation.Translator.GetInstance().LookupTranslation(Resources3.StringTable.GetString2(0x3304c), type.ToString(), true), null));
                    }
                    this.FilterTypeBox.DisplayMember = Resources3.StringTable.GetString2(0x22a4c);
                    this.FilterTypeBox.ValueMember = Resources3.StringTable.GetString2(0x22a5e);
                }
                // The list is scanned for the item whose value equals the effect's type. The first
                // match is selected, and no match leaves the selection as it was.
                foreach (object option in this.FilterTypeBox.Items)
                {
                    ValueItem item = option as ValueItem;
                    if (((MsoAnimFilterEffectType) item.ObjValue) == effect.Type)
                    {
                        this.FilterTypeBox.SelectedItem = option;
                        break;
                    }
                }
                // The subtype box is refilled for the stored type and enabled only if that type
                // has subtypes. The stored subtype is then selected the same way as the type.
                this.PopulateSubtypes(effect.Type);
                this.FilterSubtypeBox.Enabled = this.FilterSubtypeBox.Items.Count > 0;
                foreach (object subOption in this.FilterSubtypeBox.Items)
                {
                    ValueItem subItem = subOption as ValueItem;
                    if (((MsoAnimFilterEffectSubtype) subItem.ObjValue) == effect.Subtype)
                    {
                        this.FilterSubtypeBox.SelectedItem = subOption;
                        break;
                    }
                }
                // msoTrue checks RadioButtonF. Every other tri-state value checks RadioButtonE,
                // which matches OnRevealChanged writing msoFalse for anything other than
                // RadioButtonF.
                if (effect.Reveal == MsoTriState.msoTrue)
                {
                    this.RadioButtonF.Checked = true;
                }
                else
                {
                    this.RadioButtonE.Checked = true;
                }
            }
            catch
            {
            }
            this.isUpdating = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFilterTypeChanged(object sender, EventArgs e)
        {
            if (!this.isUpdating)
            {
                FilterEffect effect = this.currentBehavior.FilterEffect;
                try
                {
                    ValueItem item = this.FilterTypeBox.SelectedItem as ValueItem;
                    if (item == null)
                    {
                        return;
                    }
                    MsoAnimFilterEffectType newType = (MsoAnimFilterEffectType) item.ObjValue;
                    // Picking the type that is already stored changes nothing. If reading the
                    // current type throws, that error is ignored and the change goes ahead.
                    try
                    {
                        if (effect.Type == newType)
                        {
                            return;
                        }
                    }
                    catch
                    {
                    }
                    this.PopulateSubtypes(newType);
                    this.FilterSubtypeBox.Enabled = true;
                    // When the old type is nonzero and the new type has subtypes, the stored
                    // subtype is set to None before the type changes. A failure there is ignored,
                    // so the type is still written.
                    if (((int) effect.Type != 0) && (this.FilterSubtypeBox.Items.Count > 0))
                    {
                        try
                        {
                            MsoAnimFilterEffectSubtype currentSubtype = effect.Subtype;
                            effect.Subtype = MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeNone;
                        }
                        catch (SystemException)
                        {
                        }
                    }
                    effect.Type = newType;
                    if (this.FilterSubtypeBox.Items.Count > 0)
                    {
                        // The first subtype is selected and stored when there are two or more, or
                        // when the new type is 0. With exactly one subtype and a nonzero type, no
                        // selection is made and the subtype set above stays.
                        if ((this.FilterSubtypeBox.Items.Count > 1) || (((int) effect.Type) == 0))
                        {
                            this.FilterSubtypeBox.SelectedIndex = 0;
                            ValueItem subItem = this.FilterSubtypeBox.SelectedItem as ValueItem;
                            effect.Subtype = (MsoAnimFilterEffectSubtype) subItem.ObjValue;
                        }
                    }
                    else
                    {
                        // A type with no subtypes leaves the box disabled.
                        this.FilterSubtypeBox.Enabled = false;
                    }
                    // The caption is refreshed only after the type and subtype have both been
                    // written.
                    this.UpdateBehaviorCaption(null);
                }
                catch (SystemException)
                {
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFilterSubtypeChanged(object sender, EventArgs e)
        {
            if (!this.isUpdating)
            {
                FilterEffect effect = this.currentBehavior.FilterEffect;
                try
                {
                    // A null selection throws here and is caught, so the caption is then not
                    // refreshed.
                    effect.Subtype = (MsoAnimFilterEffectSubtype) (this.FilterSubtypeBox.SelectedItem as ValueItem).ObjValue;
                    this.UpdateBehaviorCaption(null);
                }
                catch
                {
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRevealChanged(object sender, EventArgs e)
        {
            FilterEffect effect = this.currentBehavior.FilterEffect;
            try
            {
                // The value always comes from RadioButtonF's state, so the result is the same
                // whichever radio button raised the event. This handler has no isUpdating guard.
                effect.Reveal = this.RadioButtonF.Checked ? MsoTriState.msoTrue : MsoTriState.msoFalse;
            }
            catch
            {
            }
        }
    }
}
