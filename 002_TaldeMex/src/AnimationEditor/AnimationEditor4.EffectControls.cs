/*
 * Refreshes the animation editor's effect controls from the current behavior's property effect.
 * The editor's mode and value category decide whether the keyframe points panel or the from/to
 * panel is shown. Both panels are disabled first, then at most one is re-enabled and filled.
 * PopulateChoices fills the choice lists, and the keyframe path hands off to RebuildEditor. Values
 * are turned into display form through InvokeStaticMember, which calls static methods by names
 * read from the string table, so those calls are resolved only at run time.
 */
namespace AnimationEditor
{
    using System;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using AnimationModels;
    using Controls2;
    using Microsoft.Office.Interop.PowerPoint;

    internal partial class AnimationEditor4 : App.Common.TitleBarForm
    {
        /// <summary>
        /// Returns with both panels disabled when there is no current behavior or that behavior has
        /// no property effect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RefreshEffectControls()
        {
            PropertyEffect effect;

            // Disabling both panels up front means each early return below leaves them unusable
            // rather than showing a previous effect's state.
            PointsPanel.Enabled = false;
            FromToPanel.Enabled = false;
            if (currentBehavior == null)
            {
                return;
            }
            effect = currentBehavior.PropertyEffect;
            if (effect == null)
            {
                return;
            }
            // Keyframe mode takes this path only when the effect has at least one point; with zero
            // points the FromTo test below also fails, so both panels stay disabled.
            if (editorState.Value == EditorState.EditMode.Keyframes && effect.Points.Count > 0)
            {
                PointsPanel.Enabled = true;
                if (editorState.Category == PointValueKind.ActionKind.Enumeration ||
                    editorState.Category == PointValueKind.ActionKind.Choice)
                {
                    // If the choice list cannot be filled, an error is shown and the method
                    // returns before RebuildEditor, so the points editor is not rebuilt over an
                    // unfilled list.
                    if (PopulateChoices(PointChoiceBox, editorState.Category, editorState.Timing) != SyvoMex.HRESULT.S_OK)
                    {
                        Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(209148), this, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Error, "", false);
                        return;
                    }
                }
                RebuildEditor();
                return;
            }
            if (editorState.Value == EditorState.EditMode.FromTo)
            {
                FromToPanel.Enabled = true;
                if (editorState.Category == PointValueKind.ActionKind.Color)
                {
                    // Each color goes through a static method of SyvoMex.ColorFormater whose name
                    // comes from the string table, with the effect value as its only argument.
                    FromColorPicker.Value = InvokeStaticMember(typeof(SyvoMex.ColorFormater), Resources3.StringTable.GetString2(209174), (object)effect.From);
                    ToColorPicker.Value = InvokeStaticMember(typeof(SyvoMex.ColorFormater), Resources3.StringTable.GetString2(209174), (object)effect.To);
                    return;
                }
                else if (editorState.Category == PointValueKind.ActionKind.Enumeration || editorState.Category == PointValueKind.ActionKind.Choice)
                {
                    ValueItem fromItem;

                    // The From and To lists are filled and matched independently: a failure on the
                    // From list shows the error but still goes on to fill the To list.
                    if (PopulateChoices(FromChoiceBox, editorState.Category, editorState.Timing) == SyvoMex.HRESULT.S_OK)
                    {
                        foreach (object item in FromChoiceBox.Items)
                        {
                            fromItem = item as ValueItem;
                            // An item is chosen when its value's ToString equals From formatted by
                            // a static string method named in the string table; the first match
                            // wins, and with no match SelectedItem is not set here.
                            if (fromItem.ObjValue.ToString() == InvokeStaticMember(typeof(string), Resources3.StringTable.GetString2(68754), Resources3.StringTable.GetString2(57112), (object)effect.From))
                            {
                                FromChoiceBox.SelectedItem = item;
                                break;
                            }
                        }
                    }
                    else
                    {
                        Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(209148), this, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Error, "", false);
                    }
                    ValueItem toItem;

                    if (PopulateChoices(ToChoiceBox, editorState.Category, editorState.Timing) == SyvoMex.HRESULT.S_OK)
                    {
                        foreach (object item in ToChoiceBox.Items)
                        {
                            toItem = item as ValueItem;
                            // Uses the same matching rule as the From list, applied to To.
                            if (toItem.ObjValue.ToString() == InvokeStaticMember(typeof(string), Resources3.StringTable.GetString2(68754), Resources3.StringTable.GetString2(57112), (object)effect.To))
                            {
                                ToChoiceBox.SelectedItem = item;
                                break;
                            }
                        }
                    }
                    else
                    {
                        Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(209148), this, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Error, "", false);
                    }
                    return;
                }
                else
                {
                    // When neither value is set, both boxes are disabled and show the same
                    // string-table text instead of a value.
                    if (effect.From == null && effect.To == null)
                    {
                        fromTextBox.Enabled = false;
                        toTextBox.Enabled = false;
                        fromTextBox.Text = Resources3.StringTable.GetString2(209216);
                        toTextBox.Text = Resources3.StringTable.GetString2(209216);
                        return;
                    }
                    fromTextBox.Enabled = true;
                    toTextBox.Enabled = true;
                    fromTextBox.SetTagValue(effect);
                    toTextBox.SetTagValue(effect);
                    // With only one of From and To set, the other box is enabled and its text is
                    // cleared.
                    if (effect.From != null)
                    {
                        // The same string formatting call used for choice matching produces this
                        // text, so the text boxes and the choice lists present values alike.
                        fromTextBox.Text = InvokeStaticMember(typeof(string), Resources3.StringTable.GetString2(68754), Resources3.StringTable.GetString2(57112), (object)effect.From);
                    }
                    else
                    {
                        fromTextBox.Text = string.Empty;
                    }
                    if (effect.To != null)
                    {
                        toTextBox.Text = InvokeStaticMember(typeof(string), Resources3.StringTable.GetString2(68754), Resources3.StringTable.GetString2(57112), (object)effect.To);
                    }
                    else
                    {
                        toTextBox.Text = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Calls a public static method of the given type by name through reflection, passing args
        /// as its arguments. The result is dynamic, so its assignment to a picker's Value or a Text
        /// property is bound at run time. Type.InvokeMember throws MissingMethodException when
        /// nothing matches the name and argument types, and wraps exceptions from the called method
        /// in TargetInvocationException.
        /// </summary>
        private static dynamic InvokeStaticMember(Type type, string memberName, params object[] args)
        {
            return type.InvokeMember(memberName, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Static, null, null, args);
        }
    }
}
