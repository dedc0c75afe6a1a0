/*
 * Keeps the animation editor's panel in step with the selected animation point and the property's
 * value kind. SyncAnimationView copies the point chosen in PointSlider into editorState and into
 * the value, time, formula and smoothing inputs, then selects the matching entry in pointList. It
 * picks which value input to fill from editorState.Category, so the category must already be
 * current when it runs. ApplyPanelMode shows only the inputs suited to a value kind,
 * OnEffectSelectionChanged refills PropertyBox when the category changes, and FindModeForProperty
 * looks up the kind of a PowerPoint property in SlideInfos.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Application = Microsoft.Office.Interop.PowerPoint.Application;
using TextBox = System.Windows.Forms.TextBox;

namespace AnimationEditor
{
    internal partial class AnimationEditor4 : App.Common.TitleBarForm
    {
        /// <summary>
        /// The whole update runs while holding syncLock, so editorState.Point and the input fields
        /// are written together.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SyncAnimationView()
        {
            lock (syncLock)
            {
                // With no points in PointSlider, editorState.Point is left as it was and no field
                // is touched.
                if (PointSlider.GetPoints().Count > 0)
                {
                    // If the selected tag is not an AnimationPoint, the as-cast yields null; that
                    // null is still stored in editorState.Point, and every field update below is
                    // skipped.
                    AnimationPoint a = PointSlider.GetSelectedTag() as AnimationPoint;
                    editorState.Point = a;
                    if (a != null)
                    {
                        switch (editorState.Category)
                        {
                            case PointValueKind.ActionKind.Choice:
                            case PointValueKind.ActionKind.Switch:
                                // Each list item's value text is compared with the point's value
                                // formatted through the same string-table format used for
                                // PointValueBox, with a null value formatted as empty. If nothing
                                // matches, the previous selection stays.
                                foreach (object b in PointChoiceBox.Items)
                                {
                                    AnimationModels.ValueItem c = b as AnimationModels.ValueItem;
                                    if (c != null && c.ObjValue.ToString() == string.Format(Resources3.StringTable.GetString2(57112), a.Value != null ? a.Value : ""))
                                    {
                                        PointChoiceBox.SelectedItem = b;
                                        break;
                                    }
                                }
                                break;
                            case PointValueKind.ActionKind.Color:
                                try
                                {
                                    // An empty or non-numeric value makes Convert.ToInt32 throw;
                                    // the catch swallows it and the picker keeps its previous
                                    // colour.
                                    int i = Convert.ToInt32(a.Value == null ? "" : a.Value);
                                    PointColorPicker.Value = Conversion.ColorMatcher.FromBgrHex(i);
                                }
                                catch (Exception)
                                {
                                }
                                break;
                            case PointValueKind.ActionKind.Text:
                                PointValueBox.Text = string.Format(Resources3.StringTable.GetString2(57112), a.Value == null ? "" : a.Value);
                                PointValueBox.SetTagValue(a);
                                break;
                        }

                        try
                        {
                            // If reading or showing the time throws, the box is cleared and its
                            // tag is not updated.
                            PointTimeBox.Text = a.Time.ToString();
                            PointTimeBox.SetTagValue(a);
                        }
                        catch
                        {
                            PointTimeBox.Text = "";
                        }

                        if (a.Formula != null)
                        {
                            // Both branches of the ternary put the same text in the box. A null
                            // formula clears the box without calling SetTagValue.
                            PointFormulaBox.Text = a.Formula == string.Empty ? "" : a.Formula;
                            PointFormulaBox.SetTagValue(a);
                            if (a.Formula != string.Empty)
                            {
                                // A point with a non-empty formula locks the selected marker in
                                // PointSlider; an empty formula leaves the lock unchanged.
                                PointSlider.SetSelectedLocked(true);
                            }
                        }
                        else
                        {
                            PointFormulaBox.Text = "";
                        }

                        try
                        {
                            // The smoothing flag is read from currentBehavior; if that lookup
                            // throws, the checkbox keeps its previous state.
                            MsoTriState mso = (MsoTriState)currentBehavior.PropertyEffect.Points.Smooth;
                            SmoothPointsCheck.Checked = mso == MsoTriState.msoTrue;
                        }
                        catch
                        {
                        }

                        foreach (object c in pointList.Items)
                        {
                            AnimationModels.ValueItem d = c as AnimationModels.ValueItem;
                            // Items match the point by reference. SelectedItem is assigned only
                            // when that item is not already selected, so an existing selection is
                            // not reassigned.
                            if (d != null && d.ObjValue as AnimationPoint == a && pointList.SelectedItem != c)
                            {
                                pointList.SelectedItem = c;
                                break;
                            }
                        }
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyPanelMode(PointValueKind.ActionKind a)
        {
            // Every kind-specific input is hidden and both replace buttons are re-enabled first.
            // Each branch then turns on only its own set, so switching modes never leaves the
            // previous mode's inputs showing.
            FromColorPicker.Visible = false;
            ToColorPicker.Visible = false;
            PointColorPicker.Visible = false;
            FromChoiceBox.Visible = false;
            ToChoiceBox.Visible = false;
            PointChoiceBox.Visible = false;
            fromTextBox.Visible = false;
            toTextBox.Visible = false;
            PointValueBox.Visible = false;
            PropertyColorLinkCheck.Visible = false;
            ReplaceWithVisibilityButton.Enabled = true;
            ReplaceBehaviorButton.Enabled = true;
            DelayPhraseButton.Visible = false;
            StartPhraseButton.Visible = false;
            ToPhraseButton.Visible = false;
            FromPhraseButton.Visible = false;
            if (a == PointValueKind.ActionKind.Color)
            {
                FromColorPicker.Visible = true;
                ToColorPicker.Visible = true;
                PointColorPicker.Visible = true;
                // The three colour inputs copy the link state from PropertyColorLinkCheck each time the
                // colour mode is entered.
                FromColorPicker.Linked = PropertyColorLinkCheck.Checked;
                ToColorPicker.Linked = PropertyColorLinkCheck.Checked;
                PointColorPicker.Linked = PropertyColorLinkCheck.Checked;
                PropertyColorLinkCheck.Visible = true;
                // The colour kind switches PointSlider to colour data. The choice and switch
                // branch does not set DataType, so the slider keeps whatever type it had before.
                PointSlider.DataType = SharedModels.SliderControl.SliderDataType.Color;
            }
            else if (a == PointValueKind.ActionKind.Switch || a == PointValueKind.ActionKind.Choice)
            {
                // Choice and switch points take a discrete value from the list, so ReplaceWithVisibilityButton
                // and ReplaceBehaviorButton are disabled for them.
                ReplaceWithVisibilityButton.Enabled = false;
                ReplaceBehaviorButton.Enabled = false;
                FromChoiceBox.Visible = true;
                ToChoiceBox.Visible = true;
                PointChoiceBox.Visible = true;
            }
            else
            {
                // Every kind other than Color, Switch and Choice lands here, including the Text
                // default returned by FindModeForProperty.
                fromTextBox.Visible = true;
                toTextBox.Visible = true;
                PointValueBox.Visible = true;
                DelayPhraseButton.Visible = true;
                StartPhraseButton.Visible = true;
                ToPhraseButton.Visible = true;
                FromPhraseButton.Visible = true;
                PointSlider.DataType = SharedModels.SliderControl.SliderDataType.UI;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnEffectSelectionChanged(object a, EventArgs b)
        {
            AnimationModels.ValueItem c = PropertyCategoryBox.SelectedItem as AnimationModels.ValueItem;
            // While isUpdating is set, the handler does nothing, so PropertyBox is not refilled in
            // the middle of a programmatic update.
            if (c != null && !isUpdating)
            {
                // This is a direct cast, so an ObjValue that is not a ChoiceValue throws
                // InvalidCastException.
                AnimationEditor4.PointValueKind.ChoiceValue d = (AnimationEditor4.PointValueKind.ChoiceValue)c.ObjValue;
                PopulateEffectItems(PropertyBox, d, 0);
                // LastPropertyIndex is reset to -1 before the selection is set, ahead of any handler on
                // PropertyBox.
                LastPropertyIndex = -1;
                // The second entry is selected, not the first. If PropertyBox ends up with fewer
                // than two items, assigning index 1 throws ArgumentOutOfRangeException.
                PropertyBox.SelectedIndex = 1;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private AnimationEditor4.PointValueKind.ActionKind FindModeForProperty(MsoAnimProperty a)
        {
            // A linear scan in which the first entry with a matching PropertyId wins, so later
            // duplicates are ignored.
            foreach (AnimationEditor4.PointValueKind b in SlideInfos)
            {
                if (b.PropertyId == (int)a)
                {
                    return b.Kind;
                }
            }

            // An unknown property falls back to Text, which makes ApplyPanelMode show the
            // free-text inputs and phrase buttons.
            return AnimationEditor4.PointValueKind.ActionKind.Text;
        }
    }
}
