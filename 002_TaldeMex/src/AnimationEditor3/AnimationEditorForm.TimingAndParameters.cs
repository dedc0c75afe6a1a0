/*
 * Fills the editor's timing and effect-option controls from currentEffect, a PowerPoint animation
 * effect, and picks which parameter editor is shown for that effect's type. LoadTiming and
 * LoadEffectOptions each set isPlaying to true while they write control values. Each sets it back
 * to false at the end, or when a SystemException reaches its outer catch. LoadEffectOptions gets
 * the parameter kind and list entries from AnimationHelper.FillEffectParams and calls
 * ShowParameterControls to label the group and choose among paramComboBox, colorPicker and
 * paramValueBox, then fills the combo box itself. Combo boxes hold ValueItem entries, and a
 * selection is made by matching each entry's ObjValue against the effect's current property.
 */
namespace AnimationEditor3
{
    internal partial class AnimationEditorForm : App.Common.TitleBarForm
    {
        /// <summary>
        /// Copies currentEffect.Timing into the timing controls. When currentEffect is null, the
        /// controls are left untouched and only isPlaying is toggled. Two nested catches are used.
        /// A SystemException from the COM object is caught by the inner catch, so the remaining
        /// controls keep their previous content while isPlaying is still reset by the line after
        /// it. The outer catch covers failures outside that block.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadTiming()
        {
            try
            {
                // isPlaying stays true for the whole fill, so any code that reads it while these
                // controls change sees the flag set.
                isPlaying = true;
                if (currentEffect != null)
                {
                    try
                    {
                        // Each timing control is passed with currentEffect to BindControlData
                        // before any of its values are written below.
                        BindControlData(decelerateBox2, currentEffect);
                        BindControlData(accelerateBox2, currentEffect);
                        BindControlData(speedBox, currentEffect);
                        BindControlData(bounceIntensityBox2, currentEffect);
                        BindControlData(smoothEndCheckBox, currentEffect);
                        BindControlData(smoothStartCheckBox, currentEffect);
                        BindControlData(bounceEndCheckBox, currentEffect);
                        BindControlData(rewindCheckBox, currentEffect);
                        BindControlData(autoReverseCheckBox, currentEffect);
                        BindControlData(restartBox, currentEffect);
                        BindControlData(triggerShapeBox, currentEffect);
                        BindControlData(triggerTypeBox, currentEffect);
                        BindControlData(eventTriggerBox, currentEffect);
                        BindControlData(repeatDurationBox2, currentEffect);
                        BindControlData(effectRepeatCountBox, currentEffect);
                        BindControlData(durationBox, currentEffect);
                        BindControlData(effectDelayBox, currentEffect);
                        durationBox.Text = currentEffect.Timing.Duration.ToString();
                        effectDelayBox.Text = currentEffect.Timing.TriggerDelayTime.ToString();
                        // int.MinValue is handled as a special repeat count. The box is switched
                        // to text input so the table string can be shown whatever its content, and
                        // then switched back to integer input for later editing.
                        if (currentEffect.Timing.RepeatCount == int.MinValue)
                        {
                            effectRepeatCountBox.ValueType = App.Controls2.NumericTextBox.InputType.Text;
                            effectRepeatCountBox.Text = Resources3.StringTable.GetString2(208648);
                            effectRepeatCountBox.ValueType = App.Controls2.NumericTextBox.InputType.Integer;
                        }
                        else
                        {
                            effectRepeatCountBox.Text = currentEffect.Timing.RepeatCount.ToString();
                        }
                        repeatDurationBox2.Text = currentEffect.Timing.RepeatDuration.ToString();
                        speedBox.Text = currentEffect.Timing.Speed.ToString();
                        // DisplayMember and ValueMember are set before DataSource. The bound
                        // ValueItem entries then use those members from the moment they are
                        // attached.
                        triggerTypeBox.DisplayMember = Resources3.StringTable.GetString2(141900);
                        triggerTypeBox.ValueMember = Resources3.StringTable.GetString2(141918);
                        triggerTypeBox.DataSource = behaviorList2;
                        Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType triggerType;
                        // The first entry whose ObjValue, cast to MsoAnimTriggerType, equals the
                        // effect's trigger type is selected. If no entry matches, the selection
                        // the binding made is kept.
                        foreach (object triggerItem in triggerTypeBox.Items)
                        {
                            triggerType = (Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType)(triggerItem as AnimationModels.ValueItem).ObjValue;
                            if (triggerType == currentEffect.Timing.TriggerType)
                            {
                                triggerTypeBox.SelectedItem = (object)(AnimationModels.ValueItem)triggerItem;
                                break;
                            }
                        }
                        // A trigger shape only applies to on-shape-click triggers, so only then is
                        // the shape list filled and the box enabled.
                        if (currentEffect.Timing.TriggerType == Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnShapeClick)
                        {
                            triggerShapeBox.Enabled = true;
                            triggerShapeBox.Items.Clear();
                            // The shape box is refilled from effectList on every load, after
                            // Clear, so entries from a previous effect do not stay in it.
                            foreach (object shapeItem in effectList)
                            {
                                triggerShapeBox.Items.Add(shapeItem);
                            }
                            triggerShapeBox.DisplayMember = Resources3.StringTable.GetString2(141900);
                            triggerShapeBox.ValueMember = Resources3.StringTable.GetString2(141918);
                            if (currentEffect.Timing.TriggerShape == null)
                            {
                                // If effectList is empty, index 0 does not exist. The resulting
                                // ArgumentOutOfRangeException is a SystemException, so the inner
                                // catch ends the fill here and every control below keeps its old
                                // value.
                                triggerShapeBox.SelectedIndex = 0;
                            }
                            else
                            {
                                foreach (object item in triggerShapeBox.Items)
                                {
                                    // The == here is between two object references, so an entry is
                                    // selected only when its ObjValue is the very same object as
                                    // TriggerShape. With no match, the box keeps whatever
                                    // selection it has after the refill.
                                    if ((item as AnimationModels.ValueItem).ObjValue == (object)currentEffect.Timing.TriggerShape)
                                    {
                                        triggerShapeBox.SelectedItem = item;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // For other trigger types the box gets a single placeholder entry from
                            // the string table and is disabled. It is not given a selected index
                            // here.
                            triggerShapeBox.Items.Clear();
                            triggerShapeBox.Items.Add(new AnimationModels.ValueItem("", Resources3.StringTable.GetString2(68512), null));
                            triggerShapeBox.Enabled = false;
                        }
                        // MsoTriState is compared against msoTrue only, so msoFalse and any mixed
                        // or other state all leave the box unchecked.
                        autoReverseCheckBox.Checked = currentEffect.Timing.AutoReverse == Microsoft.Office.Core.MsoTriState.msoTrue;
                        rewindCheckBox.Checked = currentEffect.Timing.RewindAtEnd == Microsoft.Office.Core.MsoTriState.msoTrue;
                        // Bounce settings are read only when the feature gate reports PowerPoint
                        // 2010 support. Otherwise both controls are disabled and keep whatever
                        // Checked and Text values they already had.
                        if (OfficeFeatures.FeatureGate.GetInstance().IsFeatureAvailable(OfficeFeatures.FeatureGate.OfficeFeature.PowerPoint2010))
                        {
                            bounceEndCheckBox.Checked = currentEffect.Timing.BounceEnd == Microsoft.Office.Core.MsoTriState.msoTrue;
                            bounceIntensityBox2.Text = currentEffect.Timing.BounceEndIntensity.ToString();
                            bounceEndCheckBox.Enabled = true;
                            bounceIntensityBox2.Enabled = true;
                        }
                        else
                        {
                            bounceEndCheckBox.Enabled = false;
                            bounceIntensityBox2.Enabled = false;
                        }
                        smoothStartCheckBox.Checked = currentEffect.Timing.SmoothStart == Microsoft.Office.Core.MsoTriState.msoTrue;
                        smoothEndCheckBox.Checked = currentEffect.Timing.SmoothEnd == Microsoft.Office.Core.MsoTriState.msoTrue;
                        decelerateBox2.Text = currentEffect.Timing.Decelerate.ToString();
                        accelerateBox2.Text = currentEffect.Timing.Accelerate.ToString();
                        // restartBox uses the same DataSource-then-match pattern as the trigger
                        // type box, comparing each entry's MsoAnimEffectRestart value with
                        // Timing.Restart.
                        restartBox.DisplayMember = Resources3.StringTable.GetString2(141900);
                        restartBox.ValueMember = Resources3.StringTable.GetString2(141918);
                        restartBox.DataSource = restartItems;
                        Microsoft.Office.Interop.PowerPoint.MsoAnimEffectRestart restart;
                        foreach (object restartItem in restartBox.Items)
                        {
                            restart = (Microsoft.Office.Interop.PowerPoint.MsoAnimEffectRestart)(restartItem as AnimationModels.ValueItem).ObjValue;
                            if (restart == currentEffect.Timing.Restart)
                            {
                                restartBox.SelectedItem = restartItem;
                                break;
                            }
                        }
                        // The bookmark read has its own empty catch, so any exception from
                        // TriggerBookmark, not only a SystemException, is discarded here.
                        try
                        {
                            if (OfficeFeatures.FeatureGate.GetInstance().IsFeatureAvailable(OfficeFeatures.FeatureGate.OfficeFeature.PowerPoint2010))
                            {
                                eventTriggerBox.Text = currentEffect.Timing.TriggerBookmark;
                            }
                        }
                        catch
                        {
                        }
                    }
                    catch (System.SystemException)
                    {
                    }
                }
                isPlaying = false;
            }
            catch (System.SystemException)
            {
                isPlaying = false;
            }
        }
        /// <summary>
        /// Sets the parameter group's label and shows exactly one of the three parameter editors
        /// for paramType. A null effect or Param_None disables the whole group and returns early.
        /// An unlisted type enables the group but leaves the label and visibility as they were.
        /// Only Param_Color and Param_Path read values from the effect. The numeric kinds just show
        /// paramValueBox, and the list kinds show an empty combo box that LoadEffectOptions fills
        /// after this returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowParameterControls(SyvoMex.ParamType paramType)
        {
            if (currentEffect == null || paramType == SyvoMex.ParamType.Param_None)
            {
                paramLabel.Text = Resources3.StringTable.GetString2(208666);
                paramGroup.Enabled = false;
                return;
            }
            // The group is enabled before the switch, so the default branch returns with it
            // enabled.
            paramGroup.Enabled = true;
            int rgb;
            System.Drawing.Color color;
            SyvoMex.ParamType type = paramType;
            switch (type)
            {
                default:
                    return;
                case SyvoMex.ParamType.Param_Color:
                    paramLabel.Text = Resources3.StringTable.GetString2(208680);
                    paramComboBox.Visible = false;
                    colorPicker.Visible = true;
                    paramValueBox.Visible = false;
                    // EffectParameters.Color2.RGB is an OLE color laid out as 0x00BBGGRR, which
                    // ColorTranslator.FromOle turns into a Color. For example, 255 (0x000000FF)
                    // gives red and 0xFF0000 gives blue. If reading or converting throws, the
                    // picker keeps its previous value.
                    try
                    {
                        rgb = currentEffect.EffectParameters.Color2.RGB;
                        color = System.Drawing.ColorTranslator.FromOle(rgb);
                        colorPicker.Value = color;
                    }
                    catch
                    {
                    }
                    break;
                // FontSize, Size, Angle and Percent differ only in their label string, and all of
                // them use the free-entry paramValueBox.
                case SyvoMex.ParamType.Param_FontSize:
                    paramLabel.Text = Resources3.StringTable.GetString2(208688);
                    paramComboBox.Visible = false;
                    colorPicker.Visible = false;
                    paramValueBox.Visible = true;
                    return;
                case SyvoMex.ParamType.Param_Size:
                    paramLabel.Text = Resources3.StringTable.GetString2(208700);
                    paramComboBox.Visible = false;
                    colorPicker.Visible = false;
                    paramValueBox.Visible = true;
                    return;
                case SyvoMex.ParamType.Param_Angle:
                    paramLabel.Text = Resources3.StringTable.GetString2(208520);
                    paramComboBox.Visible = false;
                    colorPicker.Visible = false;
                    paramValueBox.Visible = true;
                    return;
                case SyvoMex.ParamType.Param_Percent:
                    paramLabel.Text = Resources3.StringTable.GetString2(208708);
                    paramComboBox.Visible = false;
                    colorPicker.Visible = false;
                    paramValueBox.Visible = true;
                    return;
                case SyvoMex.ParamType.Param_Path:
                    paramLabel.Text = Resources3.StringTable.GetString2(208718);
                    // The combo box display and value members are set here, before any entries
                    // exist. The ValueItem entries added later by the caller then display and bind
                    // through them.
                    paramComboBox.DisplayMember = Resources3.StringTable.GetString2(141900);
                    paramComboBox.ValueMember = Resources3.StringTable.GetString2(141918);
                    paramComboBox.Visible = true;
                    colorPicker.Visible = false;
                    paramValueBox.Visible = false;
                    // The selection is made by index, which assumes entry 0 means relative and
                    // entry 1 means absolute. The caller fills the items only after this method
                    // returns, so the index is set here only when the box already holds both
                    // entries, and otherwise by the caller once the items are added.
                    if (paramComboBox.Items.Count < 2)
                    {
                        return;
                    }
                    // Relative is tested against msoTrue only, so msoFalse and any other state
                    // select entry 1.
                    if (currentEffect.EffectParameters.Relative == Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        paramComboBox.SelectedIndex = 0;
                        return;
                    }
                    paramComboBox.SelectedIndex = 1;
                    return;
                // These five list kinds share one label and show the combo box with no selection.
                // Their entries come from FillEffectParams, and the caller adds them after this
                // method returns.
                case SyvoMex.ParamType.Param_Direction:
                case SyvoMex.ParamType.Param_Wheel:
                case SyvoMex.ParamType.Param_HidePoint:
                case SyvoMex.ParamType.Param_FontName:
                case SyvoMex.ParamType.Param_FontStyle:
                    paramLabel.Text = Resources3.StringTable.GetString2(208726);
                    paramComboBox.DisplayMember = Resources3.StringTable.GetString2(141900);
                    paramComboBox.ValueMember = Resources3.StringTable.GetString2(141918);
                    paramComboBox.Visible = true;
                    colorPicker.Visible = false;
                    paramValueBox.Visible = false;
                    break;
            }
        }
        /// <summary>
        /// Rebuilds the effect-option controls for currentEffect: the parameter editor, the
        /// animate-background radios, the text unit and build level boxes, the after-effect box
        /// with its dim panel, and the exit check box. Apart from the EffectType read, there is no
        /// inner catch. Any SystemException after that point skips every remaining control and goes
        /// straight to the outer catch, which resets isPlaying.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadEffectOptions()
        {
            try
            {
                isPlaying = true;
                // The combo items and value text are cleared before the null check, so a null
                // currentEffect still leaves them empty rather than showing the previous effect's
                // values.
                paramComboBox.Items.Clear();
                paramValueBox.Text = "";
                if (currentEffect != null)
                {
                    Microsoft.Office.Interop.PowerPoint.MsoAnimEffect effectType = Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCustom;
                    // If EffectType cannot be read, msoAnimEffectCustom is used instead, and the
                    // parameter lookup below runs with that type.
                    try
                    {
                        effectType = currentEffect.EffectType;
                    }
                    catch
                    {
                        effectType = Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCustom;
                    }
                    // Each of the three parameter editors carries the effect type in its Tag.
                    paramComboBox.Tag = effectType;
                    paramValueBox.Tag = effectType;
                    colorPicker.Tag = effectType;
                    SyvoMex.ParamType paramType = SyvoMex.ParamType.Param_None;
                    System.Collections.Generic.List<AnimationModels.ValueItem> paramItems = new System.Collections.Generic.List<AnimationModels.ValueItem>();
                    // FillEffectParams sets paramType and paramItems through ref, using the effect
                    // type and whether the effect is an exit. If it leaves paramType as
                    // Param_None, ShowParameterControls disables the group.
                    AnimationTools2.AnimationHelper.FillEffectParams(effectType, currentEffect.Exit == Microsoft.Office.Core.MsoTriState.msoTrue, ref paramType, ref paramItems);
                    ShowParameterControls(paramType);
                    // This test lists the same six kinds that ShowParameterControls shows with the
                    // combo box, so entries are added only when that box is visible.
                    if (paramType == SyvoMex.ParamType.Param_Direction || paramType == SyvoMex.ParamType.Param_Wheel || paramType == SyvoMex.ParamType.Param_HidePoint || paramType == SyvoMex.ParamType.Param_FontName || paramType == SyvoMex.ParamType.Param_FontStyle || paramType == SyvoMex.ParamType.Param_Path)
                    {
                        paramComboBox.Items.Clear();
                        foreach (AnimationModels.ValueItem paramItem in paramItems)
                        {
                            paramComboBox.Items.Add(paramItem);
                        }
                        // This repeats the Path selection after the entries exist, since
                        // ShowParameterControls found the box empty. The rule is the same: msoTrue
                        // selects entry 0, and anything else selects entry 1. With one entry or
                        // none, no selection is made.
                        if (paramType == SyvoMex.ParamType.Param_Path && paramComboBox.Items.Count > 1)
                        {
                            paramComboBox.SelectedIndex = currentEffect.EffectParameters.Relative == Microsoft.Office.Core.MsoTriState.msoTrue ? 0 : 1;
                        }
                    }
                    Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel level;
                    Microsoft.Office.Interop.PowerPoint.MsoAnimAfterEffect itemAfterEffect;
                    // Shape is read without a guard. If it or HasTextFrame throws, none of the
                    // controls below are loaded.
                    Microsoft.Office.Interop.PowerPoint.Shape shape = currentEffect.Shape;
                    // One of the two radio buttons is always checked, so msoFalse and any non-true
                    // state select fadeRadioButton.
                    if (currentEffect.EffectInformation.AnimateBackground == Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        backgroundRadio.Checked = true;
                    }
                    else
                    {
                        fadeRadioButton.Checked = true;
                    }
                    Microsoft.Office.Interop.PowerPoint.MsoAnimTextUnitEffect textUnit;
                    Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel buildLevel;
                    if (shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        textUnitBox.Enabled = true;
                        textUnitBox.Items.Clear();
                        // The three entries are added in a fixed order: by paragraph, by
                        // character, by word. The index chosen below depends on this order.
                        textUnitBox.Items.Add(new AnimationModels.ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimTextUnitEffect.msoAnimTextUnitEffectByParagraph, Resources3.StringTable.GetString2(208734), null));
                        textUnitBox.Items.Add(new AnimationModels.ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimTextUnitEffect.msoAnimTextUnitEffectByCharacter, Resources3.StringTable.GetString2(208744), null));
                        textUnitBox.Items.Add(new AnimationModels.ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimTextUnitEffect.msoAnimTextUnitEffectByWord, Resources3.StringTable.GetString2(208754), null));
                        textUnitBox.DisplayMember = Resources3.StringTable.GetString2(141900);
                        textUnitBox.ValueMember = Resources3.StringTable.GetString2(141918);
                        textUnit = currentEffect.EffectInformation.TextUnitEffect;
                        // A mixed text unit is shown as by paragraph (index 0). Any value that is
                        // neither mixed, paragraph nor character ends up at index 2, the by-word
                        // entry.
                        if (textUnit == Microsoft.Office.Interop.PowerPoint.MsoAnimTextUnitEffect.msoAnimTextUnitEffectMixed || textUnit == Microsoft.Office.Interop.PowerPoint.MsoAnimTextUnitEffect.msoAnimTextUnitEffectByParagraph)
                        {
                            textUnitBox.SelectedIndex = 0;
                        }
                        else if (textUnit == Microsoft.Office.Interop.PowerPoint.MsoAnimTextUnitEffect.msoAnimTextUnitEffectByCharacter)
                        {
                            textUnitBox.SelectedIndex = 1;
                        }
                        else
                        {
                            textUnitBox.SelectedIndex = 2;
                        }
                        buildLevelBox.Enabled = true;
                        buildLevelBox.Items.Clear();
                        // Seven build levels are added, from none through fifth level. The
                        // selection is then matched by value, not by index, so their order does
                        // not affect which one is chosen.
                        buildLevelBox.Items.Add(new AnimationModels.ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, Resources3.StringTable.GetString2(208764), null));
                        buildLevelBox.Items.Add(new AnimationModels.ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateTextByAllLevels, Resources3.StringTable.GetString2(208780), null));
                        buildLevelBox.Items.Add(new AnimationModels.ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateTextByFirstLevel, Resources3.StringTable.GetString2(208796), null));
                        buildLevelBox.Items.Add(new AnimationModels.ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateTextBySecondLevel, Resources3.StringTable.GetString2(208812), null));
                        buildLevelBox.Items.Add(new AnimationModels.ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateTextByThirdLevel, Resources3.StringTable.GetString2(208828), null));
                        buildLevelBox.Items.Add(new AnimationModels.ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateTextByFourthLevel, Resources3.StringTable.GetString2(208844), null));
                        buildLevelBox.Items.Add(new AnimationModels.ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateTextByFifthLevel, Resources3.StringTable.GetString2(208860), null));
                        buildLevelBox.DisplayMember = Resources3.StringTable.GetString2(141900);
                        buildLevelBox.ValueMember = Resources3.StringTable.GetString2(141918);
                        buildLevel = currentEffect.EffectInformation.BuildByLevelEffect;
                        // Clear has already removed the old selection, so if no entry matches
                        // BuildByLevelEffect the box stays unselected.
                        foreach (object levelItem in buildLevelBox.Items)
                        {
                            level = (Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel)((AnimationModels.ValueItem)levelItem).ObjValue;
                            if (level == buildLevel)
                            {
                                buildLevelBox.SelectedItem = levelItem;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Without a text frame, both boxes are only disabled. Their entries and
                        // selection are left as they were.
                        buildLevelBox.Enabled = false;
                        textUnitBox.Enabled = false;
                    }
                    // The dim panel is hidden first and shown again only for the dim after-effect.
                    // That way, it never stays visible from a previous effect.
                    dimPanel.Visible = false;
                    // The after-effect box is rebuilt with four fixed entries and then selected by
                    // matching ObjValue against AfterEffect. Any other AfterEffect value leaves
                    // the box unselected.
                    Microsoft.Office.Interop.PowerPoint.MsoAnimAfterEffect afterEffect = currentEffect.EffectInformation.AfterEffect;
                    afterEffectBox.Items.Clear();
                    afterEffectBox.Items.Add(new AnimationModels.ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimAfterEffect.msoAnimAfterEffectNone, Resources3.StringTable.GetString2(68512), null));
                    afterEffectBox.Items.Add(new AnimationModels.ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimAfterEffect.msoAnimAfterEffectDim, Resources3.StringTable.GetString2(208876), null));
                    afterEffectBox.Items.Add(new AnimationModels.ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimAfterEffect.msoAnimAfterEffectHide, Resources3.StringTable.GetString2(208890), null));
                    afterEffectBox.Items.Add(new AnimationModels.ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimAfterEffect.msoAnimAfterEffectHideOnNextClick, Resources3.StringTable.GetString2(208904), null));
                    afterEffectBox.DisplayMember = Resources3.StringTable.GetString2(141900);
                    afterEffectBox.ValueMember = Resources3.StringTable.GetString2(141918);
                    foreach (object afterItem in afterEffectBox.Items)
                    {
                        itemAfterEffect = (Microsoft.Office.Interop.PowerPoint.MsoAnimAfterEffect)((AnimationModels.ValueItem)afterItem).ObjValue;
                        if (itemAfterEffect == afterEffect)
                        {
                            afterEffectBox.SelectedItem = afterItem;
                            break;
                        }
                    }
                    if (afterEffect == Microsoft.Office.Interop.PowerPoint.MsoAnimAfterEffect.msoAnimAfterEffectDim)
                    {
                        dimPanel.Visible = true;
                        _ = currentEffect.EffectInformation.Dim;
                    }
                    // The exit box is editable only when AnimationHelper.IsSupportedEffect accepts
                    // the effect. Otherwise it is forced unchecked and disabled, whatever the
                    // effect's Exit state is.
                    if (AnimationTools2.AnimationHelper.IsSupportedEffect(currentEffect))
                    {
                        exitCheckBox.Checked = currentEffect.Exit == Microsoft.Office.Core.MsoTriState.msoTrue;
                        exitCheckBox.Enabled = true;
                    }
                    else
                    {
                        exitCheckBox.Checked = false;
                        exitCheckBox.Enabled = false;
                    }
                }
                isPlaying = false;
            }
            catch (System.SystemException)
            {
                isPlaying = false;
            }
        }
    }
}
