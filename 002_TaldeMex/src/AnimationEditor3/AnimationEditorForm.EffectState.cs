/*
 * Syncs the animation editor's effect controls with the property effect of the selected behavior.
 * RefreshEffectState first disables the property panel and the path-points button. It then
 * re-enables controls according to settings.Timing: keyframe mode opens the panel when the effect
 * has points, filling the choice box for list or toggle kinds before reloading the editor, while
 * from/to mode loads effect.From and effect.To into color pickers, combo selections or text boxes.
 * The two InvokeStaticMember overloads call a static member, whose name comes from the string
 * table, through a runtime-bound call site, and the refresh uses them to turn the effect values
 * into display values.
 */
namespace AnimationEditor3
{
    using AnimationModels;
    using App.Common;
    using Dialogs3;
    using Microsoft.CSharp.RuntimeBinder;
    using Resources3;
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal partial class AnimationEditorForm : TitleBarForm
    {
    /// <summary>
    /// NoInlining keeps the runtime from inlining this method into its callers, so it always runs
    /// as its own stack frame.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void RefreshEffectState()
        {
            // Both controls are reset before any checks, so a missing behavior or a missing effect
            // returns with both of them disabled.
            propertyPanel.Enabled = false;
            pathPointsButton.Enabled = false;
            if (selectedBehavior == null)
            {
                return;
            }
            Microsoft.Office.Interop.PowerPoint.PropertyEffect effect = selectedBehavior.PropertyEffect;
            if (effect == null)
            {
                return;
            }
            if (settings.Timing == AnimationPointHolder.AnimationMode.Keyframes)
            {
                // With no keyframe points, the panel stays disabled and ReloadEditor is skipped.
                if (effect.Points.Count > 0)
                {
                    propertyPanel.Enabled = true;
                    if ((settings.Interpolation == AnimationEntry.EffectKind.List) || (settings.Interpolation == AnimationEntry.EffectKind.Toggle))
                    {
                        // FillComboItems reports an HRESULT. Any value other than S_OK shows the
                        // error dialog and returns before ReloadEditor, and the panel has already
                        // been enabled by that point.
                        if (FillComboItems(choiceBox, settings.Interpolation, settings.Trigger) != SyvoMex.HRESULT.S_OK)
                        {
                            MessageDisplay.Show2(StringTable.GetString2(209148), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Error, "", false);
                            return;
                        }
                    }
                    ReloadEditor();
                }
            }
            else if (settings.Timing == AnimationPointHolder.AnimationMode.FromTo)
            {
                // In from/to mode, the path-points button is enabled whichever value kind follows.
                pathPointsButton.Enabled = true;
                if (settings.Interpolation == AnimationEntry.EffectKind.Color)
                {
                    // Each color value goes through a static ColorFormater member chosen by name
                    // at run time, and the dynamic result is assigned straight to the picker's
                    // Value.
                    fromColorPicker.Value = InvokeStaticMember(typeof(SyvoMex.ColorFormater), StringTable.GetString2(209174), effect.From);
                    endReverseFlag.Value = InvokeStaticMember(typeof(SyvoMex.ColorFormater), StringTable.GetString2(209174), effect.To);
                }
                else if ((settings.Interpolation == AnimationEntry.EffectKind.List) || (settings.Interpolation == AnimationEntry.EffectKind.Toggle))
                {
                    // The From combo and the To combo are filled separately. If this first fill
                    // fails, the error is shown and the method still goes on to fill and match the
                    // second combo.
                    if (FillComboItems(directionCombo, settings.Interpolation, settings.Trigger) == SyvoMex.HRESULT.S_OK)
                    {
                        foreach (object item in directionCombo.Items)
                        {
                            ValueItem valueItem = item as ValueItem;
                            // An item matches when its ObjValue text equals effect.From after
                            // passing through a static string member together with a second table
                            // string. The first match is selected, and if nothing matches the
                            // combo keeps its previous selection.
                            if (valueItem.ObjValue.ToString() == InvokeStaticMember(typeof(string), StringTable.GetString2(68754), StringTable.GetString2(57112), effect.From))
                            {
                                this.directionCombo.SelectedItem = item;
                                break;
                            }
                        }
                    }
                    else
                    {
                        MessageDisplay.Show2(StringTable.GetString2(209148), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Error, "", false);
                    }
                    if (FillComboItems(secondaryCombo, settings.Interpolation, settings.Trigger) == SyvoMex.HRESULT.S_OK)
                    {
                        foreach (object item in secondaryCombo.Items)
                        {
                            ValueItem valueItem = item as ValueItem;
                            // Matching for To works the same way as for From, and only a failed
                            // fill of this second combo ends the method early.
                            if (valueItem.ObjValue.ToString() == InvokeStaticMember(typeof(string), StringTable.GetString2(68754), StringTable.GetString2(57112), effect.To))
                            {
                                this.secondaryCombo.SelectedItem = item;
                                break;
                            }
                        }
                    }
                    else
                    {
                        MessageDisplay.Show2(StringTable.GetString2(209148), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Error, "", false);
                        return;
                    }
                }
                else
                {
                    // When both values are null, both boxes are disabled and show the same
                    // placeholder text from the string table.
                    if (effect.From == null && effect.To == null)
                    {
                        this.fromTextBox.Enabled = false;
                        this.toTextBox.Enabled = false;
                        this.fromTextBox.Text = StringTable.GetString2(209216);
                        this.toTextBox.Text = StringTable.GetString2(209216);
                    }
                    else
                    {
                        this.fromTextBox.Enabled = true;
                        this.toTextBox.Enabled = true;
                        this.fromTextBox.SetTagValue(effect);
                        this.toTextBox.SetTagValue(effect);
                        // If only one side is null, both boxes are still enabled, and the null
                        // side keeps whatever Text it had before.
                        if (effect.From != null)
                        {
                            this.fromTextBox.Text = InvokeStaticMember(typeof(string), StringTable.GetString2(68754), StringTable.GetString2(57112), effect.From);
                        }
                        if (effect.To != null)
                        {
                            this.toTextBox.Text = InvokeStaticMember(typeof(string), StringTable.GetString2(68754), StringTable.GetString2(57112), effect.To);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Binds memberName as a static method on type at run time. IsStaticType marks the first
        /// argument as a type rather than an instance, and the argument's runtime type drives
        /// overload choice. A fresh call site is built on every call, and a member that cannot be
        /// bound throws RuntimeBinderException.
        /// </summary>
        private static dynamic InvokeStaticMember(Type type, string memberName, object argument)
        {
            // Passing typeof(AnimationEditorForm) as the context makes the binder check member
            // accessibility from this class.
            CallSite<Func<CallSite, Type, object, object>> site = CallSite<Func<CallSite, Type, object, object>>.Create(Binder.InvokeMember(CSharpBinderFlags.None, memberName, null, typeof(AnimationEditorForm), new CSharpArgumentInfo[]
            {
                CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.IsStaticType, null),
                CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
            }));
            return site.Target(site, type, argument);
        }

        /// <summary>
        /// This overload adds a string argument that is bound by its compile-time type and flagged
        /// as a constant, ahead of the runtime-typed argument.
        /// </summary>
        private static dynamic InvokeStaticMember(Type type, string memberName, string text, object argument)
        {
            CallSite<Func<CallSite, Type, string, object, object>> site = CallSite<Func<CallSite, Type, string, object, object>>.Create(Binder.InvokeMember(CSharpBinderFlags.None, memberName, null, typeof(AnimationEditorForm), new CSharpArgumentInfo[]
            {
                CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.IsStaticType, null),
                CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.Constant, null),
                CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
            }));
            // The site is passed as the first argument to its own Target delegate, as the
            // call-site signature requires.
            return site.Target(site, type, text, argument);
        }
    }
}
