/*
 * Copies the selected animation behaviour into the editor: its timing values into the timing
 * controls, a text summary into its entry on the TextFormatB strip, and its property effect into
 * the category, property and points or from-to panels. All three methods work on the shared
 * currentBehavior. LoadBehaviorIntoControls and RefreshPropertyEffect raise the shared isUpdating
 * flag while they write to controls and lower it when they finish. RefreshPropertyEffect also
 * keeps editorState's Value and Category in step with the radio buttons and panels before it calls
 * RefreshEffectControls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using UI = ItemStrip2.ItemStripPanel;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using AnimationModels;
using App.Controls2;
using OfficeFeatures;

namespace AnimationEditor
{
    internal partial class AnimationEditor4 : App.Common.TitleBarForm
    {
        /// <summary>
        /// Fills every timing control from currentBehavior.Timing. When currentBehavior is null,
        /// nothing is written and only the flag is toggled. A SystemException from any read, which
        /// includes COM errors, is swallowed, so the controls assigned before the failing read keep
        /// their new values and the rest keep their old ones.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadBehaviorIntoControls()
        {
            isUpdating = true;  // 在进行循环操作时暂时停用相关事件处理器

            if (currentBehavior != null)
            {
                try
                {
                    // Timing is fetched once and reused for every value below.
                    Timing pTiming = currentBehavior.Timing;

                    // Every control is bound to the behaviour before any value is written. All of
                    // this happens while isUpdating is already true.
                    BindControl(BehaviorDecelerateBox, currentBehavior); // 减速
                    BindControl(BehaviorAccelerateBox, currentBehavior); // 加速
                    BindControl(BehaviorSpeedBox, currentBehavior); // 速度
                    BindControl(BehaviorBounceIntensityBox, currentBehavior); // 反弹效果强度
                    BindControl(BehaviorSmoothEndCheck, currentBehavior);  // 平滑结束
                    BindControl(BehaviorSmoothStartCheck, currentBehavior);  // 平滑开始
                    BindControl(BehaviorBounceEndCheck, currentBehavior);  // 反弹结束
                    BindControl(BehaviorRewindCheck, currentBehavior);
                    BindControl(BehaviorAutoReverseCheck, currentBehavior);  // 自动翻转
                    BindControl(restartCombo, currentBehavior);
                    BindControl(BookmarkBox, currentBehavior);
                    BindControl(BehaviorRepeatDurationBox, currentBehavior); 
                    BindControl(BehaviorRepeatCountBox, currentBehavior); 
                    BindControl(BehaviorDurationBox, currentBehavior); 
                    BindControl(BehaviorDelayBox, currentBehavior);
                    BindControl(AccumulateCheck, currentBehavior);
                    BindControl(AdditiveCheck, currentBehavior);

                    // Accumulate是一个bool来的。
                    // msoAnimAccumulateAlways, msoAnimAccumulateNone
                    AccumulateCheck.Checked = currentBehavior.Accumulate == MsoAnimAccumulate.msoAnimAccumulateAlways;
                    // Additive也是bool。
                    // msoAnimAdditiveAddBase, msoAnimAdditiveAddSum
                    AdditiveCheck.Checked = currentBehavior.Additive == MsoAnimAdditive.msoAnimAdditiveAddSum;

                    // 设置动画播放时间
                    BehaviorDurationBox.Text = pTiming.Duration.ToString();
                    // 设置触发延迟时间
                    BehaviorDelayBox.Text = pTiming.TriggerDelayTime.ToString();
                    // 设置播放次数
                    if (pTiming.RepeatCount == Int32.MinValue)
                    {
                        // 无限制播放
                        BehaviorRepeatCountBox.ValueType = NumericTextBox.InputType.String;
                        // Int32.MinValue stands for endless repeat. ValueType is switched to
                        // String so the non-numeric label can be shown, then set back to Integer.
                        // The label stays in the box.
                        BehaviorRepeatCountBox.Text = "无限制播放";
                        BehaviorRepeatCountBox.ValueType = NumericTextBox.InputType.Integer;
                    }
                    else
                    {
                        // For example, a RepeatCount of 3 is shown as "3".
                        BehaviorRepeatCountBox.Text = pTiming.RepeatCount.ToString();
                    }
                   
                    // 设置重复播放动画的总共持续时间
                    BehaviorRepeatDurationBox.Text = pTiming.RepeatDuration.ToString();
                    // 设置动画效果开始时的加速时间
                    BehaviorAccelerateBox.Text = pTiming.Accelerate.ToString();
                    // 设置动画效果结束时的减速时间
                    BehaviorDecelerateBox.Text = pTiming.Decelerate.ToString();
                    // 设置动画效果的速度
                    BehaviorSpeedBox.Text = pTiming.Speed.ToString();
                    // 设置动画效果启动部分是否平滑开始
                    // msoTrue, msoFalse
                    BehaviorSmoothStartCheck.Checked = pTiming.SmoothStart == Microsoft.Office.Core.MsoTriState.msoTrue;
                    // 设置动画效果结束部分是否平滑结束
                    BehaviorSmoothEndCheck.Checked = pTiming.SmoothEnd == Microsoft.Office.Core.MsoTriState.msoTrue;

                    // DisplayMember and ValueMember are set before DataSource, so the items show
                    // their Name. The DataSource is reassigned on every load. The items are then
                    // scanned for the one whose ObjValue equals pTiming.Restart. If none matches,
                    // the selection is left as the binding made it.
                    restartCombo.DisplayMember = "Name";
                    restartCombo.ValueMember = "Value";
                    restartCombo.DataSource = restartItems;
                    foreach (object item in restartCombo.Items)
                    {
                        MsoAnimEffectRestart restart = (MsoAnimEffectRestart)(item as ValueItem).ObjValue;
                        if (restart == pTiming.Restart)
                        {
                            restartCombo.SelectedItem = item;
                            break;
                        }
                    }

                    // 设置是否自动翻转
                    BehaviorAutoReverseCheck.Checked = pTiming.AutoReverse == Microsoft.Office.Core.MsoTriState.msoTrue;
                    // 设置播放结束后是否倒回起始状态
                    BehaviorRewindCheck.Checked = pTiming.RewindAtEnd == Microsoft.Office.Core.MsoTriState.msoTrue;

                    // 2010版及以后的版本支持的属性
                    if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.Office2010))
                    {
                        // BounceEnd and BounceEndIntensity are read only when the feature gate
                        // reports Office2010. Otherwise both controls are disabled and keep
                        // whatever they last showed.
                        BehaviorBounceEndCheck.Checked = pTiming.BounceEnd == Microsoft.Office.Core.MsoTriState.msoTrue;
                        BehaviorBounceIntensityBox.Text = pTiming.BounceEndIntensity.ToString();
                        BehaviorBounceEndCheck.Enabled = true;
                        BehaviorBounceIntensityBox.Enabled = true;
                    }
                    else
                    {
                        BehaviorBounceEndCheck.Enabled = false;
                        BehaviorBounceIntensityBox.Enabled = false;
                    }
                }
                catch (SystemException) { }
            }

            // Reached after the catch as well, so the flag is lowered even when a timing read
            // failed part-way.
            isUpdating = false; // 退出前恢复相关事件处理器
        }

        /// <summary>
        /// Rewrites the caption and tooltip of the strip entry whose Tag equals the behaviour,
        /// compared with ==. The search stops at the first match; with no match nothing changes.
        /// The caption is a translated type prefix s followed by type-specific detail t. For a
        /// motion behaviour, for example, the caption is the type lookup followed by the motion
        /// path string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateBehaviorCaption(AnimationBehavior a = null)
        {
            // A null argument falls back to currentBehavior.
            AnimationBehavior effect = a == null ? currentBehavior : a;
            
            foreach (object o in TextFormatB.GetItems())
            {
                UI.StripItem entry = o as UI.StripItem;
                if ((AnimationBehavior)entry.Tag == effect)
                {
                    string s, t;
                    // The caption text is built from the passed behaviour, or from currentBehavior
                    // when none was passed, the same one that decides which entry receives it.
                    s = ShapeNameTranslation.Translator.GetInstance().LookupTranslation("动效类型: ", effect.Type.ToString(), true);
                    // t stays empty for any type not handled by the switch, so those captions show
                    // only the prefix.
                    t = "";
                    switch (effect.Type)
                    {
                        case MsoAnimType.msoAnimTypeMotion:
                            // A failed path read is ignored, so the caption still shows the type.
                            try { t += effect.MotionEffect.Path; }
                            catch { }
                            break;
                        case MsoAnimType.msoAnimTypeProperty:
                            try
                            {
                                // Property value 1098 gets the fixed text "width 2". Every other
                                // property goes through the translation lookup.
                                if (effect.PropertyEffect.Property == (MsoAnimProperty)1098)
                                    t += "width 2";
                                else
                                    t += ShapeNameTranslation.Translator.GetInstance().LookupTranslation(" ", effect.PropertyEffect.Property.ToString(), true);
                            }
                            catch 
                            {
                                // 有一些效果BehaviorPropertyCollection输出不了PropertyEffect.Property，
                                // 官方文档也没有记录这个情况。这里采取的是尝试性语句+这种情况下的应试手段。
                                t += ShapeNameTranslation.Translator.GetInstance().LookupTranslation(" ", " ", true);
                            }
                            break;
                        case MsoAnimType.msoAnimTypeFilter:
                            // If the translated type cannot be read, the catch skips it, but the
                            // subtype text below is still added.
                            try { t += ShapeNameTranslation.Translator.GetInstance().LookupTranslation(", type: ", effect.FilterEffect.Type.ToString(), true); }
                            catch { }
                            // The six listed filter types get ", subtype: None" without reading
                            // Subtype. For example, a Fade filter yields ", type: " plus the
                            // translated type, then ", subtype: None".
                            if (effect.FilterEffect.Type == MsoAnimFilterEffectType.msoAnimFilterEffectTypeDissolve ||
                                effect.FilterEffect.Type == MsoAnimFilterEffectType.msoAnimFilterEffectTypeFade ||
                                effect.FilterEffect.Type == MsoAnimFilterEffectType.msoAnimFilterEffectTypeImage ||
                                effect.FilterEffect.Type == MsoAnimFilterEffectType.msoAnimFilterEffectTypePixelate ||
                                effect.FilterEffect.Type == MsoAnimFilterEffectType.msoAnimFilterEffectTypeWedge ||
                                effect.FilterEffect.Type == MsoAnimFilterEffectType.msoAnimFilterEffectTypeStretch)
                            {
                                t += ", subtype: None";
                            }
                            else
                            {
                                try
                                {
                                    // The label is appended before Subtype is read. If that read
                                    // throws, t ends with ", subtype: " and nothing after it.
                                    t += ", subtype: ";
                                    t += ShapeNameTranslation.Translator.GetInstance().LookupTranslation("subtype: ", effect.FilterEffect.Subtype.ToString(), true);
                                }
                                catch { }
                            }
                            break;
                        case MsoAnimType.msoAnimTypeSet:
                            // Set effects use the translated property name. When the read throws,
                            // they fall back to the blank-key lookup, as the property case does.
                            try { t += ShapeNameTranslation.Translator.GetInstance().LookupTranslation(" ", effect.SetEffect.Property.ToString(), true); }
                            catch {
                                t += ShapeNameTranslation.Translator.GetInstance().LookupTranslation(" ", " ", true);
                            }
                            break;
                    }
                    // Both branches of the conditional give t, so the caption is simply s followed
                    // by t. The tooltip then copies the final text.
                    entry.Text = s + (t != "" ? t : "");
                    entry.SetTooltipText(entry.Text);
                    TextFormatB.RequestRedraw();
                    break;
                }
            }
        }

        /// <summary>
        /// Maps currentBehavior.PropertyEffect to a PointValueKind through FindEntryByEffect, then
        /// sets up the category box, property box and mode controls. BuildRules runs only when
        /// SlideInfos is empty, and FillEffectOptions only when the category box is empty. With no
        /// matching entry, most editing controls are disabled and a single placeholder property is
        /// shown. With a match, the category and property list follow the entry's Trigger,
        /// PropertyId and Kind.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RefreshPropertyEffect()
        {
            //Considers there is no valid "Basic List" created in current effect type (of the behavior currentBehavior).
            if (SlideInfos.Count <= 0)
            {
                BuildRules();
                //Then we intended to create at least one this basic list for current effect type.
            }

            // Raised after BuildRules and lowered at both exits, the early return and the end.
            isUpdating = true;

            if (PropertyCategoryBox.Items.Count <= 0)
            {
                FillEffectOptions(PropertyCategoryBox); // Fills the ComboBox of Property PropertyCategoryBox
            }

            // info is null when no known entry matches this property effect.
            PointValueKind info = FindEntryByEffect(currentBehavior.PropertyEffect);
            if (info == null)
            {
                ReplaceBehaviorButton.Enabled = false;
                ReplaceWithVisibilityButton.Enabled = false;
                PropertyBox.Enabled = false;
                PointsRadio.Enabled = false;
                FromToRadio.Enabled = false;
                FromToPanel.Enabled = false;

                PointsPanel.Enabled = false;

                try
                {
                    // The mode follows the point count. Zero points select FromTo and clear the
                    // slider. Any points, for example 3, select Points, which re-enables
                    // PointsPanel even though the Points radio itself stays disabled.
                    if (currentBehavior.PropertyEffect.Points.Count <= 0)
                    {
                        editorState.Value = EditorState.EditMode.FromTo;
                        PointsRadio.Checked = false;
                        FromToRadio.Checked = true;
                        PointsPanel.Enabled = false;
                        FromToPanel.Enabled = true;
                        PointSlider.ClearPoints(true);
                    }
                    else
                    {
                        editorState.Value = EditorState.EditMode.Points;
                        PointsRadio.Checked = true;
                        FromToRadio.Checked = false;
                        PointsPanel.Enabled = true;
                        FromToPanel.Enabled = false;
                    }
                    // Default is used because there is no entry to supply a Kind. A failure in
                    // this block is swallowed, so the placeholder below is still installed.
                    ApplyPanelMode(PointValueKind.ActionKind.Default);
                    editorState.Category = PointValueKind.ActionKind.Default;
                    RefreshEffectControls();
                }
                catch {}
                // Makes the PropertyBox showing a "null" ComboBoxItem
                ValueItem nullItem = new ValueItem(null, ShapeNameTranslation.Translator.GetInstance().LookupTranslation(" ", " ", true), null);
                // The placeholder has null values and a blank-key translated name. It is the only
                // item, so index 0 selects it.
                PropertyBox.Items.Clear();
                PropertyBox.DisplayMember = "Name";
                PropertyBox.ValueMember = "Value";
                PropertyBox.Items.Add(nullItem);
                PropertyBox.SelectedIndex = 0;
                // Selecting index 0 assumes PropertyCategoryBox holds at least one item after
                // FillEffectOptions. isUpdating is reset here because this path returns early.
                PropertyCategoryBox.SelectedIndex = 0;
                isUpdating = false;
                return;
            }
            // On the matched path, FromToPanel starts disabled and PointsPanel enabled. The
            // point-count check below may swap them.
            PropertyBox.Enabled = true;
            PointsRadio.Enabled = true;
            FromToRadio.Enabled = true;
            PointsPanel.Enabled = true;
            FromToPanel.Enabled = false;
            // A category is chosen when its ObjValue, cast to ChoiceValue, equals info.Trigger. If
            // none matches, the previous selection remains.
            foreach (object o in PropertyCategoryBox.Items)
            {
                if (info.Trigger == (PointValueKind.ChoiceValue)(o as ValueItem).ObjValue)
                {
                    PropertyCategoryBox.SelectedItem = o;
                    break;
                }
            }
            // The property list is rebuilt from the trigger, and PopulateEffectItems also receives
            // the entry's PropertyId.
            PopulateEffectItems(PropertyBox, info.Trigger, info.PropertyId);
            // Same point-count rule as the unmatched path: zero points select FromTo, any points
            // select Points.
            if (currentBehavior.PropertyEffect.Points.Count <= 0)
            {
                editorState.Value = EditorState.EditMode.FromTo;
                PointsRadio.Checked = false;
                FromToRadio.Checked = true;
                PointsPanel.Enabled = false;
                FromToPanel.Enabled = true;
                PointSlider.ClearPoints(true);
            }
            else
            {
                editorState.Value = EditorState.EditMode.Points;
                PointsRadio.Checked = true;
                FromToRadio.Checked = false;
                PointsPanel.Enabled = true;
                FromToPanel.Enabled = false;
            }
            // The panel mode and editorState.Category are both set before RefreshEffectControls
            // runs, so it sees the complete state for this entry's Kind.
            ApplyPanelMode(info.Kind);
            editorState.Category = info.Kind;
            RefreshEffectControls();
            isUpdating = false;
        }
    }
}
