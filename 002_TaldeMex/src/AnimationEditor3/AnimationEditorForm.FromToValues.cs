/*
 * These handlers move values between the editing controls and the PropertyEffect of the behavior
 * in selectedBehavior. The controls are the combos, text boxes, color pickers, the point list and
 * the marker control hintContent. ApplyEffectTiming reshapes the effect's animation points
 * (spread, reverse or edit in a dialog), copies the new times or values back onto the hintContent
 * markers, then re-sorts. The From/To handlers write a chosen, typed or picked value into the
 * effect's From or To, and SetPointTime sets one point's time from a marker. Most handlers return
 * early when there is no selected behavior or effect.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Office.Interop.PowerPoint;
using Controls2;
using AnimationModels;
using Conversion;
using ActivityLogging;
using Controls;
using AnimationPointEditor;
using AnimationSpacing;
using SharedModels;
using App.Common;
using Dialogs3;

namespace AnimationEditor3
{
    /// <summary>
    /// 动画编辑窗口
    /// </summary>
    internal partial class AnimationEditorForm : TitleBarForm
    {

        #region 方法
        #region 私有方法
        /// <summary>
        /// 按所选方式调整动画点的时间或数值
        /// </summary>
        private void ApplyEffectTiming()
        {
            // The chosen operation comes from effectCombo2; with no item or no selected behavior
            // nothing is changed and no sort runs.
            ValueItem item = this.effectCombo2.SelectedItem as ValueItem;
            if (item == null || this.selectedBehavior == null)
            {
                return;
            }
            // Count is read before any change. Marker indices run 0..count-1 and pair with
            // Points[i + 1], so the points collection is addressed from index 1 throughout this
            // method.
            int count = this.selectedBehavior.PropertyEffect.Points.Count;
            PropertyChoice choice = (PropertyChoice)item.ObjValue;
            if (choice == PropertyChoice.SpreadEven || choice == PropertyChoice.SpreadSmooth)
            {
                // Both spread modes need at least two points to have a span to distribute over;
                // with fewer the user is warned and the method returns before sorting.
                if (count < 2)
                {
                    MessageDisplay.Show2("至少需要两个动画点。", this, "提示",
                        MessageDisplay.MessageButtons.OK, true, true, "确定", "取消", -1, false, "确定", false,
                        MessageDisplay.MessageIcon.Warning, "", false);
                    return;
                }
            }
            switch (choice)
            {
                case PropertyChoice.SpreadEven:
                    PointAnimator.SpreadAnimationPoints(this.selectedBehavior.PropertyEffect.Points, PointAnimator.SpacingMode.Even);
                    // Spreading rewrites point times, so each marker is moved to its point's new
                    // time; values are left alone.
                    for (int i = 0; i < count; i++)
                    {
                        this.hintContent.SetPointPosition(this.selectedBehavior.PropertyEffect.Points[i + 1].Time, i);
                    }
                    break;
                case PropertyChoice.SpreadSmooth:
                    PointAnimator.SpreadAnimationPoints(this.selectedBehavior.PropertyEffect.Points, PointAnimator.SpacingMode.Smooth);
                    for (int i = 0; i < count; i++)
                    {
                        this.hintContent.SetPointPosition(this.selectedBehavior.PropertyEffect.Points[i + 1].Time, i);
                    }
                    break;
                case PropertyChoice.Reverse:
                    // Reversing swaps point values rather than times, so only marker display
                    // values are refreshed below.
                    PointAnimator.ReversePoints(this.selectedBehavior.PropertyEffect.Points, PointAnimator.PointOrder.Reverse);
                    for (int i = 0; i < count; i++)
                    {
                        try
                        {
                            // After reversing, each point's Value is pushed back to its slider
                            // marker. A failure is logged and that marker is left as it was.
                            this.hintContent.SetSelectedDisplayValue(this.selectedBehavior.PropertyEffect.Points[i + 1].Value, i);
                        }
                        catch (Exception ex)
                        {
                            XmlActivityLogger.GetInstance().WriteEntry("ApplyEffectTiming", ex.Message, true);
                        }
                    }
                    break;
                case PropertyChoice.EditValues:
                    // The dialog edits the same Points collection in place; the Direction setting
                    // is cast straight to the dialog's value-kind enum.
                    AnimationValueForm form = new AnimationValueForm(this.selectedBehavior.PropertyEffect.Points,
                        (AnimationValueForm.PointValueKind)this.settings.Direction);
                    // Markers are refreshed only when the dialog returns OK; on cancel they are
                    // untouched, but the sort below still runs.
                    if (form.ShowModalWithHook(null) == DialogResult.OK)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            AnimationPoint point = this.selectedBehavior.PropertyEffect.Points[i + 1];
                            this.hintContent.SetPointPosition(point.Time, i);
                            // How a point's value maps to a marker depends on the interpolation
                            // kind; kinds other than Scale and Color only get their position
                            // updated.
                            AnimationEntry.EffectKind kind = this.settings.Interpolation;
                            if (kind == AnimationEntry.EffectKind.Scale)
                            {
                                try
                                {
                                    // The value is converted to an int, divided by 9.99 and
                                    // rounded by Convert.ToInt32, e.g. 500 gives 50.05, then 50,
                                    // and 1000 gives 100.1, then 100. A conversion failure is
                                    // ignored silently and that marker keeps its old value.
                                    int value = Convert.ToInt32(Convert.ToInt32(point.Value) / 9.99);
                                    this.hintContent.SetSelectedDisplayValue(value, i);
                                }
                                catch (SystemException)
                                {
                                }
                            }
                            else if (kind == AnimationEntry.EffectKind.Color)
                            {
                                try
                                {
                                    // The value is read as a BGR hex color, converted to HSL, and
                                    // its lightness times 100 is truncated to an int, so a
                                    // lightness of 0.5 shows as 50. Parse failures are logged.
                                    Color color = ColorMatcher.FromBgrHex(point.Value);
                                    ColorMatcher.HslColor hsl = new ColorMatcher.HslColor(color);
                                    this.hintContent.SetSelectedDisplayValue((int)(hsl.GetLightness() * 100d), i);
                                }
                                catch (SystemException ex)
                                {
                                    XmlActivityLogger.GetInstance().WriteEntry("ApplyEffectTiming", ex.Message, true);
                                }
                            }
                        }
                    }
                    break;
            }
            // Sorting runs for every operation that reached the switch, including an unmatched
            // choice or a cancelled dialog.
            SortAnimationPoints();
        }
        /// <summary>
        /// 动画点选择变化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPointSelectionChanged(object sender, EventArgs e)
        {
            // The formula and value displays are refreshed first. The list selection is then
            // pushed to hintContent, matched by list index, only when the list's point is not
            // already the selected marker tag (reference comparison).
            lock (this.syncLock)
            {
                OnFormulaChanged(this.effectSource, EventArgs.Empty);
                OnValueChanged(this.effectSource, EventArgs.Empty);
                ValueItem item = this.pointList.SelectedItem as ValueItem;
                if (item != null)
                {
                    AnimationPoint point = item.ObjValue as AnimationPoint;
                    if (point != null && point != this.hintContent.GetSelectedTag() as AnimationPoint)
                    {
                        this.hintContent.SelectPoint(this.pointList.SelectedIndex, true);
                    }
                }
            }
        }
        /// <summary>
        /// 姿态变化值选择事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFromValueChanged(object sender, EventArgs e)
        {
            if (this.selectedBehavior == null)
            {
                return;
            }
            PropertyEffect pre = this.selectedBehavior.PropertyEffect;
            if (pre == null)
            {
                return;
            }

            // With no selected item in directionCombo nothing is written.
            ValueItem ovp = this.directionCombo.SelectedItem as ValueItem;
            if (ovp != null)
            {
                // The entry owning this effect decides how the chosen value is stored. For the X
                // or Z trigger, or Position interpolation, it is parsed as an int. For the Color
                // trigger it is stored as a string. For any other kind, From is not touched.
                AnimationEntry et = FindByPropertyEffect(pre);
                if (et != null)
                {
                    if (et.Trigger == AnimationEntry.EntryKey.X ||
                        et.Interpolation == AnimationEntry.EffectKind.Position ||
                        et.Trigger == AnimationEntry.EntryKey.Z)
                    {
                        int tempValue;
                        // A non-integer value shows a warning and leaves From unchanged, e.g. "12"
                        // is stored as 12 while "12.5" is refused.
                        if (int.TryParse(ovp.ObjValue.ToString(), out tempValue))
                        {
                            pre.From = tempValue;
                        }
                        else
                        {
                            MessageDisplay.Show2("数值格式不正确，取消修改。", this, "提示",
                                MessageDisplay.MessageButtons.OK, true, true, "确定", "取消", -1, false, "确定", false,
                                MessageDisplay.MessageIcon.Warning, "", false);
                            return;
                        }
                    }
                    else if (et.Trigger == AnimationEntry.EntryKey.Color)
                    {
                        pre.From = ovp.ObjValue.ToString();
                    }

                }
            }
        }
        /// <summary>
        /// 姿态变化选择事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnToValueChanged(object sender, EventArgs e)
        {
            // The matcher carries the effect as state so its MatchesTargetProperty method can
            // serve as the predicate for Find over animationItems. The value rules that follow are
            // the same as in OnFromValueChanged, but the value comes from secondaryCombo and is
            // written to To.
            PropertyEffectTargetMatcher matcher = new PropertyEffectTargetMatcher();
            if (this.selectedBehavior == null)
            {
                return;
            }
            matcher.proEffect = this.selectedBehavior.PropertyEffect;
            if (matcher.proEffect == null)
            {
                return;
            }

            ValueItem ovp = this.secondaryCombo.SelectedItem as ValueItem;
            if (ovp != null)
            {
                AnimationEntry et = null;
                et = this.animationItems.Find(matcher.MatchesTargetProperty);
                if (et != null)
                {
                    if (et.Trigger == AnimationEntry.EntryKey.X ||
                        et.Interpolation == AnimationEntry.EffectKind.Position ||
                        et.Trigger == AnimationEntry.EntryKey.Z)
                    {
                        int tempValue;
                        if (int.TryParse(ovp.ObjValue.ToString(), out tempValue))
                        {
                            matcher.proEffect.To = tempValue;
                        }
                        else
                        {
                            MessageDisplay.Show2("数值格式不正确，取消修改。", this, "提示",
                                MessageDisplay.MessageButtons.OK, true, true, "确定", "取消", -1, false, "确定", false,
                                MessageDisplay.MessageIcon.Warning, "", false);
                            return;
                        }
                    }
                    else if (et.Trigger == AnimationEntry.EntryKey.Color)
                    {
                        matcher.proEffect.To = ovp.ObjValue.ToString();
                    }

                }
            }

        }
        /// <summary>
        /// 改变效果属性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFromTextChanged(object sender, EventArgs e)
        {
            PropertyEffect pre = null;
            // An effect stored in the text box's tag takes priority; otherwise the selected
            // behavior's effect is used.
            if (this.fromTextBox.GetTagValue() != null && this.fromTextBox.GetTagValue() is PropertyEffect)
            {
                pre = (PropertyEffect)this.fromTextBox.GetTagValue();
            }

            if (pre == null)
            {//如果没选择就采用之前的
                if (this.selectedBehavior != null)
                {
                    pre = this.selectedBehavior.PropertyEffect;
                }
            }
            if (pre == null)
            {
                return;
            }
            // The raw text is assigned as-is; any exception from the setter is caught and
            // discarded, so typing never raises an error here.
            try
            {
                pre.From = this.fromTextBox.Text;
            }
            catch
            {

            }


        }
        private void OnToTextChanged(object sender, EventArgs e)
        {
            PropertyEffect pre = null;
            // The text box tag is resolved the same way as in OnFromTextChanged, with the selected
            // behavior's effect as fallback.
            if (this.toTextBox.GetTagValue() != null && this.toTextBox.GetTagValue() is PropertyEffect)
            {
                pre = (PropertyEffect)this.toTextBox.GetTagValue();
            }

            if (pre == null)
            {//如果没选择就采用之前的
                if (this.selectedBehavior != null)
                {
                    pre = this.selectedBehavior.PropertyEffect;
                }
            }

            // Every exception in the assignment is caught and ignored, including the case where no
            // effect was found.
            try
            {
                pre.To = this.toTextBox.Text;
            }
            catch
            {

            }

        }

        private void OnFromColorChanged(System.Drawing.Color c)
        {



            if (this.selectedBehavior == null)
            {
                return;
            }

            PropertyEffect pre = this.selectedBehavior.PropertyEffect;

            if (pre == null)
            {
                return;
            }

            // The picker's current color is stored as a BGR hex string, the same format
            // ColorMatcher.FromBgrHex reads in ApplyEffectTiming.
            pre.From = ColorMatcher.ToBgrHex(this.fromColorPicker.Value);



        }
        private void OnToColorChanged(System.Drawing.Color c)
        {



            if (this.selectedBehavior == null)
            {
                return;
            }

            PropertyEffect pre = this.selectedBehavior.PropertyEffect;

            if (pre == null)
            {
                return;
            }

            // The end color is read from endReverseFlag and converted the same way before being
            // stored as To.
            pre.To = ColorMatcher.ToBgrHex(this.endReverseFlag.Value);
        }
        /// <summary>
        /// 改变点效果属性
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="factor">效果系数</param>
        private void SetPointTime(int idx, float factor)
        {
            // The factor is clamped to 0..1 before use, e.g. 1.3 becomes 1.0, -0.2 becomes 0 and
            // 0.4 stays; the text box shows the clamped value.
            factor = factor > 1.0f ? 1.0f : (factor < 0 ? 0.0f : factor);
            amountTextBox.Text = factor.ToString();
            // The point is looked up through the marker's tag; if the tag is not an AnimationPoint
            // only the text box changes, but the points are still re-sorted.
            AnimationPoint ap = this.hintContent.GetPointTag(idx) as AnimationPoint;
            if (ap != null)
            {
                ap.Time = factor;
            }
            SortAnimationPoints();
        }
        #endregion
        #endregion
    }
}
