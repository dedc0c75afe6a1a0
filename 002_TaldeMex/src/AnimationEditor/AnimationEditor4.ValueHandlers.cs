/*
 * Event handlers that copy edits from the point detail controls onto a PowerPoint animation point
 * and keep PointSlider in step with it. The time, formula and value handlers take their target
 * point from the sending control's tag and fall back to editorState.Point. The choice-list and
 * color handlers always use editorState.Point, and nothing is done unless currentBehavior is also
 * set. After each write, the slider marker is changed only when the slider's selected tag is that
 * same point object. Two selection handlers both lead to ApplyPathOperation, which changes the
 * whole point collection of currentBehavior's property effect, refreshes the slider and then calls
 * RebuildPoints.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;

namespace AnimationEditor
{
    partial class AnimationEditor4 : App.Common.TitleBarForm
        {
        /// <summary>
        /// This function handles the AniParams control value changed event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTimeChanged(object a, System.EventArgs b)
        {
            // The point comes from the sending control's tag when it carries one; otherwise the
            // point held by editorState is used, but only while a behavior is selected.
            Microsoft.Office.Interop.PowerPoint.AnimationPoint c = null;
            Controls2.NumericUpDown2 d = a as Controls2.NumericUpDown2;
            // The tag is read up to three times here and tested against the Point type before it
            // is cast to AnimationPoint.
            if (d != null && d.GetTagValue() != null && d.GetTagValue() is Microsoft.Office.Interop.PowerPoint.Point)
            {
                c = (Microsoft.Office.Interop.PowerPoint.AnimationPoint)d.GetTagValue();
            }
            if (c == null)
            {
                if (currentBehavior == null || editorState.Point == null)
                {
                    return;
                }
                c = editorState.Point;
            }
            // This second null test only returns if editorState.Point was read as non-null above
            // but comes back null here.
            if (c == null)
            {
                return;
            }
            try
            {
                float f;
                if (float.TryParse(PointTimeBox.Text, out f))
                {
                    // The parsed time is clamped to the range 0 to 1. For example, an entry of 1.7
                    // is stored as 1 and -0.2 is stored as 0.
                    f = (f > 1 ? 1 : (f < 0 ? 0 : f));
                    c.Time = f;
                    Microsoft.Office.Interop.PowerPoint.AnimationPoint e = PointSlider.GetSelectedTag() as Microsoft.Office.Interop.PowerPoint.AnimationPoint;
                    // The test compares references, so the slider moves only when its selected
                    // marker is this exact point. An equal but separate point does not move it.
                    if (e != null && (object)e == (object)c)
                    {
                        PointSlider.SetSelectedValue(c.Time);
                    }
                }
                else
                {
                    // When the text is not a number, an error message is shown, the point's time
                    // is reset to 0 and the box is rewritten to show that time. Any exception from
                    // the interop calls is swallowed by the empty catch.
                    Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(209410), this, "Animate", Dialogs3.MessageDisplay.MessageButtons.OK, true, true, "Cancel", "", -1, false, "Cancel", false, Dialogs3.MessageDisplay.MessageIcon.Error, "", false);
                    c.Time = 0;
                    PointTimeBox.Text = string.Format("{0}", c.Time);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// This function handles the AniFormula control value changed event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFormulaChanged(object a, System.EventArgs b)
        {
            Microsoft.Office.Interop.PowerPoint.AnimationPoint c = null;
            Controls2.NumericUpDown2 d = a as Controls2.NumericUpDown2;
            // Target resolution works as in OnTimeChanged: the sender's tag is used first and
            // editorState.Point is the fallback.
            if (d != null && d.GetTagValue() != null && d.GetTagValue() is Microsoft.Office.Interop.PowerPoint.Point)
            {
                c = (Microsoft.Office.Interop.PowerPoint.AnimationPoint)d.GetTagValue();
            }
            if (c == null)
            {
                if (currentBehavior == null || editorState.Point == null)
                {
                    return;
                }
                c = editorState.Point;
            }
            if (c == null)
            {
                return;
            }
            try
            {
                // Only non-empty text is passed to ValidateFormula. An empty box clears the
                // point's formula without validation.
                if (PointFormulaBox.Text != "")
                {
                    ValidateFormula(PointFormulaBox.Text);
                    // The assignment comes after ValidateFormula, so if validation throws, the
                    // empty catch leaves the point's previous formula in place.
                    c.Formula = PointFormulaBox.Text;
                }
                else
                {
                    c.Formula = "";
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// This function handles the AniParamValue control value changed event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnValueChanged(object a, System.EventArgs b)
        {
            // When the event arrives on a thread other than the form's, it is re-sent through
            // Invoke with the same arguments and handled again on the UI thread.
            if (InvokeRequired)
            {
                EventHandler evh = OnValueChanged;
                this.Invoke(evh, new object[] { a, b });
                return;
            }
            else
            {
                Microsoft.Office.Interop.PowerPoint.AnimationPoint c = null;

                Controls2.NumericUpDown2 d = a as Controls2.NumericUpDown2;

                if (d != null && d.GetTagValue() != null && d.GetTagValue() is Microsoft.Office.Interop.PowerPoint.Point)
                {
                    c = (Microsoft.Office.Interop.PowerPoint.AnimationPoint)d.GetTagValue();
                }
                if (c == null)
                {
                    if (currentBehavior == null || editorState.Point == null)
                    {
                        return;
                    }
                    c = editorState.Point;
                }
                if (c == null)
                {
                    return;
                }
                try
                {
                    // The box text is assigned to the point's value as a string, without parsing
                    // or validation.
                    c.Value = PointValueBox.Text;
                    Microsoft.Office.Interop.PowerPoint.AnimationPoint e = PointSlider.GetSelectedTag() as Microsoft.Office.Interop.PowerPoint.AnimationPoint;
                    // The slider's selected marker is unlocked only when it is this point and the
                    // behavior is a color animation. In every other case, including a non-matching
                    // selection, the marker is locked.
                    if (e != null && (object)e == (object)c && currentBehavior != null && currentBehavior.Type == Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeColor)
                    {
                        PointSlider.SetSelectedLocked(false);
                    }
                    else
                    {
                        PointSlider.SetSelectedLocked(true);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// This function handles the AniParamProp control value changed event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPropertyValueChanged(object a, System.EventArgs b)
        {
            if (currentBehavior == null || editorState.Point == null)
            {
                return;
            }
            Microsoft.Office.Interop.PowerPoint.AnimationPoint c = editorState.Point;
            if (c == null)
            {
                return;
            }
            // Nothing happens unless an item is selected in PointChoiceBox, so clearing the selection
            // does not change the point.
            AnimationModels.ValueItem d = PointChoiceBox.SelectedItem as AnimationModels.ValueItem;
            // Clearing the selection in PointChoiceBox leaves the point unchanged.
            if (d != null)
            {
                int e = PointChoiceBox.Items.Count;
                // IsBusy is true only around the slider update and is cleared before the point
                // value is written.
                IsBusy = true;
                Microsoft.Office.Interop.PowerPoint.AnimationPoint f = PointSlider.GetSelectedTag() as Microsoft.Office.Interop.PowerPoint.AnimationPoint;
                if (f != null && (object)f == (object)c)
                {
                    // The marker position comes from integer arithmetic: 100 / Count is truncated
                    // before it is multiplied by the index. For example, with 3 items and index 2
                    // this gives 33 * 2 + 5 = 71. With 4 items and index 1 it gives 25 + 5 = 30.
                    PointSlider.SetSelectedDisplayValue(100 / PointChoiceBox.Items.Count * PointChoiceBox.SelectedIndex + 5);
                }
                IsBusy = false;
                AnimationEditor4.PointValueKind g = null;
                // The value kind for the current effect decides how the chosen item's value is
                // stored. If no entry is found, the point is not written.
                g = FindEntryByEffect(currentBehavior.PropertyEffect);
                if (g != null)
                {
                    // Integer and Percent pacing, and the Integer action kind, all store the
                    // item's value as an int. If the value's text does not parse, an error is
                    // shown and the point keeps its old value. The method returns here either way.
                    if (g.Pacing == AnimationEditor4.PointValueKind.ValueKind.Integer || g.Kind == AnimationEditor4.PointValueKind.ActionKind.Integer || g.Pacing == AnimationEditor4.PointValueKind.ValueKind.Percent)
                    {
                        int h;
                        if (int.TryParse(d.ObjValue.ToString(), out h))
                        {
                            c.Value = h;
                        }
                        else
                        {
                            Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(209440), this, "Animate", Dialogs3.MessageDisplay.MessageButtons.OK, true, true, "Cancel", "", -1, false, "Cancel", false, Dialogs3.MessageDisplay.MessageIcon.Error, "", false);
                        }
                        return;
                    }
                    else if (g.Pacing == AnimationEditor4.PointValueKind.ValueKind.Text)
                    {
                        // Text pacing stores the value's string form. Any other kind leaves the
                        // point unchanged.
                        c.Value = d.ObjValue.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// This function sets the common point value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyColor(System.Drawing.Color a)
        {
            if (currentBehavior == null || editorState.Point == null)
            {
                return;
            }
            Microsoft.Office.Interop.PowerPoint.AnimationPoint pt = editorState.Point;
            if (pt == null)
            {
                return;
            }
            // The stored value comes from PointColorPicker, not from the color passed in. It is converted
            // to the BGR hex form that the point value uses.
            pt.Value = Conversion.ColorMatcher.ToBgrHex(PointColorPicker.Value);
            // Once the new value has been written, it is read back and converted to an int, and
            // the slider's selected marker shows it. This happens only when that marker is this
            // point. A conversion failure is ignored and leaves the marker as it was.
            Microsoft.Office.Interop.PowerPoint.AnimationPoint b = PointSlider.GetSelectedTag() as Microsoft.Office.Interop.PowerPoint.AnimationPoint;
            if (b != null && (object)b == (object)pt)
            {
                try
                {
                    int c = Convert.ToInt32(pt.Value);
                    PointSlider.SetSelectedDisplayValue(c);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// This function handles the IsSmooth checkbox checked state changed event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSmoothChanged(object a, System.EventArgs b)
        {
            if (currentBehavior == null)
            {
                return;
            }
            // The Smooth flag belongs to the whole point collection of the behavior's property
            // effect, not to one point.
            Microsoft.Office.Interop.PowerPoint.PropertyEffect c = currentBehavior.PropertyEffect;
            if (c == null)
            {
                return;
            }
            // The checkbox state is mapped to the Office tri-state: checked becomes msoTrue and
            // unchecked becomes msoFalse.
            c.Points.Smooth = (SmoothPointsCheck.Checked ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse);
        }

        /// <summary>
        /// This function handles the Path Anim selected index changed event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPointsCountChanged(object a, System.EventArgs b)
        {
            ApplyPathOperation();
        }

        /// <summary>
        /// This function handles the Path Mode selected index changed event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnListSelectionChanged(object a, System.EventArgs b)
        {
            ApplyPathOperation();
        }

        /// <summary>
        /// This function handles the path points operation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyPathOperation()
        {
            // The selected item's ObjValue is cast to EffectActionKind, so every item in
            // PointOperationBox must carry a value of that enum.
            AnimationModels.ValueItem b = PointOperationBox.SelectedItem as AnimationModels.ValueItem;
            if (b != null && currentBehavior != null)
            {
                // The point count is read before the operation runs and is used by all the refresh
                // loops below.
                int pCount = currentBehavior.PropertyEffect.Points.Count;

                // Both spread operations need at least two points. With fewer, an error is shown
                // and the method returns before RebuildPoints.
                if (((AnimationEditor4.EffectActionKind)b.ObjValue == AnimationEditor4.EffectActionKind.SpreadXY || (AnimationEditor4.EffectActionKind)b.ObjValue == AnimationEditor4.EffectActionKind.SpreadTime) && pCount < 2)
                {
                    Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(209466), this, "Animate", Dialogs3.MessageDisplay.MessageButtons.OK, true, true, "Cancel", "", -1, false, "Cancel", false, Dialogs3.MessageDisplay.MessageIcon.Error, "", false);
                    return;
                }

                switch ((AnimationEditor4.EffectActionKind)b.ObjValue)
                {
                    case AnimationEditor4.EffectActionKind.SpreadXY:
                        AnimationSpacing.PointAnimator.SpreadAnimationPoints(currentBehavior.PropertyEffect.Points, AnimationSpacing.PointAnimator.SpacingMode.EvenChange);
                        // Point collections are 1-based, so slider marker i shows Points[i + 1].
                        // Only marker positions are moved from the new times; display values are
                        // not updated.
                        for (int i = 0; i < pCount; i++)
                        {
                            PointSlider.SetPointPosition(currentBehavior.PropertyEffect.Points[i + 1].Time, i);
                        }
                        break;

                    case AnimationEditor4.EffectActionKind.SpreadTime:
                        // This branch runs the same spread with RandomChange spacing in place of
                        // EvenChange, and then moves each marker to its point's new time.
                        AnimationSpacing.PointAnimator.SpreadAnimationPoints(currentBehavior.PropertyEffect.Points, AnimationSpacing.PointAnimator.SpacingMode.RandomChange);
                        for (int i = 0; i < pCount; i++)
                        {
                            PointSlider.SetPointPosition(currentBehavior.PropertyEffect.Points[i + 1].Time, i);
                        }
                        break;

                    case AnimationEditor4.EffectActionKind.Reverse:
                        // After the reversal, each marker's display value is reset from its
                        // point's value. Marker positions are not changed. A value that the slider
                        // rejects is skipped, and the loop goes on to the next point.
                        AnimationSpacing.PointAnimator.ReversePoints(currentBehavior.PropertyEffect.Points, AnimationSpacing.PointAnimator.PointOrder.BToT);
                        for (int i = 0; i < pCount; i++)
                        {
                            try
                            {
                                PointSlider.SetSelectedDisplayValue(currentBehavior.PropertyEffect.Points[i + 1].Value, i);
                            }
                            catch
                            {
                            }
                        }
                        break;

                    case AnimationEditor4.EffectActionKind.EditValues:
                        // The editor form receives the whole live point collection and the
                        // editor's Direction, cast to the form's own value-kind enum.
                        AnimationPointEditor.AnimationValueForm f = new AnimationPointEditor.AnimationValueForm(currentBehavior.PropertyEffect.Points, (AnimationPointEditor.AnimationValueForm.PointValueKind)editorState.Direction);
                        // The slider is refreshed only when the dialog returns OK. RebuildPoints
                        // still runs after a cancel.
                        if (f.ShowModalWithHook(null) == DialogResult.OK)
                        {
                            for (int i = 0; i < pCount; i++)
                            {
                                Microsoft.Office.Interop.PowerPoint.AnimationPoint e = currentBehavior.PropertyEffect.Points[i + 1];
                                PointSlider.SetPointPosition(e.Time, i);
                                // Each marker's position always follows its point's time. The
                                // editor's Category decides whether a display value is also set:
                                // Color and Numeric set one, and any other category leaves it
                                // unchanged.
                                switch (editorState.Category)
                                {
                                    case AnimationEditor4.PointValueKind.ActionKind.Color:
                                        try
                                        {
                                            // For a color, the marker shows the HSL lightness as a
                                            // whole percentage. For example, a lightness of 0.5
                                            // gives 50. If the conversion fails, the error is
                                            // written to the activity log and only that marker is
                                            // skipped.
                                            System.Drawing.Color g = Conversion.ColorMatcher.ToBgrHex(e.Value);
                                            Conversion.ColorMatcher.HslColor C = new Conversion.ColorMatcher.HslColor(g);
                                            int d = (int)(C.GetLightness() * 100d);
                                            PointSlider.SetSelectedDisplayValue(d, i);
                                        }
                                        catch (SystemException a)
                                        {
                                            ActivityLogging.XmlActivityLogger.GetInstance().WriteEntry("Format Error", a.Message, true);
                                        }
                                        break;

                                    case AnimationEditor4.PointValueKind.ActionKind.Numeric:
                                        try
                                        {
                                            // The value is converted to an int, divided by 9.99
                                            // and converted again, which rounds to the nearest
                                            // integer. For example, 500 gives 50.05, which becomes
                                            // 50. A value that cannot be converted is ignored
                                            // silently.
                                            int h = Convert.ToInt32(Convert.ToInt32(e.Value) / 9.99);
                                            PointSlider.SetSelectedDisplayValue(h, i);
                                        }
                                        catch (SystemException)
                                        {
                                        }
                                        break;
                                }
                            }
                        }
                        break;
                }
                // RebuildPoints runs after every operation that passes the point-count check,
                // including an action kind with no matching case and a cancelled value dialog.
                RebuildPoints();
            }
        }
    }
}
