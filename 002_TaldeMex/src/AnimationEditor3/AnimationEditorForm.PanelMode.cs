/*
 * Keeps the editor's property panel in step with the selected animation point and the chosen
 * effect. ShowPanelsForKind picks which controls are visible for an effect kind, and
 * RefreshPropertyPanel fills those controls from the point selected in hintContent. It branches on
 * settings.Interpolation, so the two should be driven by the same kind. OnEffectSelectionChanged
 * rebuilds the property list when the effect changes. FindEffectKind maps a property to its kind
 * through animationItems. ToDisplayText and ToNumber call string and Convert methods found by
 * reflection, using names read from the string table.
 */
using Microsoft.Office.Interop.PowerPoint;
using System;
using Microsoft.Office.Core;
using App.Common;
using System.Windows.Forms;
using AnimationModels;
using SharedModels;
using Conversion;

namespace AnimationEditor3
{
    partial class AnimationEditorForm : TitleBarForm
    {

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RefreshPropertyPanel()
        {
            // The whole refresh runs under syncLock, so it cannot interleave with other code that
            // locks on the same object.
            lock (syncLock)
            {
                {
                    if (hintContent.GetPoints().Count > 0)
                    {
                        // settings.Point is assigned before the null check, so it becomes null
                        // when the selected tag is not an AnimationPoint, and the rest of the
                        // refresh is skipped.
                        var p = hintContent.GetSelectedTag() as AnimationPoint;
                        settings.Point = p;
                        if (p != null)
                        {
                            switch (settings.Interpolation)
                            {
                                case AnimationEntry.EffectKind.Tag:
                                case AnimationEntry.EffectKind.Exit:
                                    {
                                        // Selects the first ValueItem whose value text equals the
                                        // point's value as produced by ToDisplayText. A null point
                                        // value is replaced by a string-table entry first. If
                                        // nothing matches, the current selection is kept.
                                        foreach (object item in choiceBox.Items)
                                        {
                                            ValueItem b = item as ValueItem;
                                            if (b != null && b.ObjValue.ToString() == ToDisplayText(p.Value ?? Resources3.StringTable.GetString2(57768)))
                                            {
                                                choiceBox.SelectedItem = b;
                                                break;
                                            }
                                        }
                                        break;
                                    }
                                case AnimationEntry.EffectKind.Enter:
                                    {
                                        try
                                        {
                                            // The value, or the same fallback string when it is
                                            // null, is turned into an int and read as a BGR
                                            // colour. If the conversion or the colour lookup
                                            // throws, the exception is swallowed and the picker
                                            // keeps its previous colour.
                                            int v = ToNumber(p.Value == null ? Resources3.StringTable.GetString2(57768) : p.Value);
                                            toColorPicker.Value = ColorMatcher.FromBgrHex(v);
                                        }
                                        catch (Exception)
                                        {
                                        }

                                        break;
                                    }
                                case AnimationEntry.EffectKind.Emphasis:
                                    {
                                        effectSource.Text = ToDisplayText(p.Value == null ? Resources3.StringTable.GetString2(57768) : p.Value);
                                        // The point is attached as the tag value, so that later
                                        // edits in this control can be tied back to the point.
                                        effectSource.SetTagValue(p);
                                        break;
                                    }

                            }

                            try
                            {
                                amountTextBox.Text = p.Time.ToString();
                                amountTextBox.SetTagValue(p);
                            }
                            catch
                            {
                                // If reading or formatting Time throws, the box shows the fallback
                                // string-table text instead.
                                amountTextBox.Text = Resources3.StringTable.GetString2(57768);
                            }
                            if (p.Formula != null)
                            {
                                // A null Formula clears the box without attaching the point. A
                                // non-empty formula also locks the selection in hintContent. An
                                // empty formula leaves the lock state unchanged.
                                durationBox2.Text = p.Formula == string.Empty ? "" : p.Formula;
                                durationBox2.SetTagValue(p);
                                if (p.Formula != string.Empty)
                                    hintContent.SetSelectedLocked(true);
                            }
                            else
                                durationBox2.Text = "";
                            try
                            {
                                // The check box mirrors whether the selected behaviour's points
                                // are smoothed (msoTrue). Any exception while reading this is
                                // ignored and leaves the box as it was.
                                var effect = selectedBehavior.PropertyEffect.Points.Smooth;
                                lockAspectCheckBox.Checked = effect == MsoTriState.msoTrue;

                            }
                            catch
                            {
                            }
                            foreach (var item in pointList.Items)
                            {
                                var i2 = item as ValueItem;
                                if (i2 != null)
                                {
                                    var p2 = i2.ObjValue as AnimationPoint;
                                    // Points are compared by reference. The selection is set only
                                    // when a different item is currently selected, which avoids
                                    // selecting the same item again.
                                    if (p2 == p && pointList.SelectedItem != item)
                                    {
                                        pointList.SelectedItem = item;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private static string ToDisplayText(object value)
        {
            // Looks up a static string method by a table-supplied name that takes (string,
            // object). It is invoked with another table string as the first argument and the value
            // as the second. If no such method is found, method is null and Invoke throws.
            var method = typeof(string).GetMethod(Resources3.StringTable.GetString2(68754), new[] { typeof(string), typeof(object) });
            return (string)method.Invoke(null, new object[] { Resources3.StringTable.GetString2(57112), value });
        }

        private static int ToNumber(object value)
        {
            // Calls the single-object overload of a Convert method named in the string table, and
            // casts its boxed result to int.
            var method = typeof(Convert).GetMethod(Resources3.StringTable.GetString2(209278), new[] { typeof(object) });
            return (int)method.Invoke(null, new object[] { value });
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowPanelsForKind(AnimationEntry.EffectKind kind)
        {

            //需要根据当前动作类型显示相关的内容
            fromColorPicker.Visible = false;
            // Every kind-specific control is hidden and both timing inputs are enabled first. Each
            // branch then only needs to switch on its own controls, and nothing is left showing
            // from the previous kind.
            endReverseFlag.Visible = false;
            toColorPicker.Visible = false;
            directionCombo.Visible = false;
            secondaryCombo.Visible = false;
            choiceBox.Visible = false;
            fromTextBox.Visible = false;
            toTextBox.Visible = false;
            effectSource.Visible = false;
            reverseCheckBox.Visible = false;
            delayInput.Enabled = true;
            durationInput.Enabled = true;
            nameBinding.Visible = false;
            hintLabel.Visible = false;
            valueBinding.Visible = false;
            captionBinding.Visible = false;

            if (kind == AnimationEntry.EffectKind.Enter)
            {
                fromColorPicker.Visible = true;
                endReverseFlag.Visible = true;
                toColorPicker.Visible = true;
                // The three Enter controls take their reversed state from reverseCheckBox at the
                // moment this runs. Toggling the box afterwards does not update them unless this
                // method runs again.
                fromColorPicker.IsReversed = reverseCheckBox.Checked;
                endReverseFlag.IsReversed = reverseCheckBox.Checked;
                toColorPicker.IsReversed = reverseCheckBox.Checked;
                reverseCheckBox.Visible = true;

                hintContent.DataType = SliderControl.SliderDataType.Input;

            }
            else if (kind == AnimationEntry.EffectKind.Exit || kind == AnimationEntry.EffectKind.Tag)
            {
                // Exit and Tag disable the delay and duration inputs and leave the slider's
                // DataType unchanged. Enter sets it to Input, and any other kind sets it to UI.
                delayInput.Enabled = false;
                durationInput.Enabled = false;
                directionCombo.Visible = true;
                secondaryCombo.Visible = true;


                choiceBox.Visible = true;
            }
            else
            {
                fromTextBox.Visible = true;
                toTextBox.Visible = true;
                effectSource.Visible = true;

                nameBinding.Visible = true;
                hintLabel.Visible = true;
                valueBinding.Visible = true;
                captionBinding.Visible = true;
                hintContent.DataType = SliderControl.SliderDataType.UI;


            }

        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnEffectSelectionChanged(object sender, System.EventArgs e)
        {
            var n = entryCombo.SelectedItem as ValueItem;
            // Nothing happens while suppressEvents is set, or when the selected item is not a
            // ValueItem.
            if (n != null && !suppressEvents)
            {
                var ef = (AnimationEntry.EffectBehavior)n.ObjValue;

                // Refills propertyComboBox for the new behaviour. Passing msoAnimNone means no
                // particular property is given for the refill.
                FillPropertyCombo(propertyComboBox, ef, MsoAnimProperty.msoAnimNone);

                currentIndex = -1;
                // currentIndex is cleared to -1 and then the second entry is selected, so the list
                // is expected to hold at least two items after the refill.
                propertyComboBox.SelectedIndex = 1;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private AnimationEntry.EffectKind FindEffectKind(MsoAnimProperty property)
        {
            // Returns the Interpolation of the first entry whose Property matches. When no entry
            // matches, including when the list is empty, the result is Emphasis. That kind falls
            // into the text-box panels in ShowPanelsForKind.
            foreach (AnimationEntry ef in animationItems)
            {

                if (ef.Property == property)
                {
                    return ef.Interpolation;
                }
            }
            return AnimationEntry.EffectKind.Emphasis;
        }
    }
}
