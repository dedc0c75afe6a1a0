/*
 * Builds the animation settings dialog from the current PowerPoint selection and saved options.
 * The constructor picks the source radio button from what is selected, fills the trigger and
 * trigger-object combo boxes, and collects the selected slides' effects. It then restores each tab
 * and panel from the GameOptions singleton and the stored preset list. The initializing field is
 * true from just after InitializeComponent until the constructor's last line. LoadEffects refills
 * the shared effects list before PopulateEffects(true) runs, and UpdateEffectFlags packs five
 * check boxes into the effectClassMask bit field.
 */
namespace AnimationDemo {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Microsoft.Office.Interop.PowerPoint;
    using SyvoMex;
    using SyvoMex.QuickControl;
    using PresetModels;
    using Options;
    using ShapeNameTranslation;
    using App.Animation.Shared;
    using AnimationModels;
    using App.Common;
    using XmlSettings;
    using PowerPointTools2;

    internal partial class AnimationSettingsForm : TitleBarForm {

        /// <summary>
        /// Controls must exist before anything else is set, so InitializeComponent comes first. The
        /// combo boxes are filled before their SelectedIndex values are restored from saved
        /// options.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AnimationSettingsForm() {
            InitializeComponent();		//实现窗口布局
            initializing = true;

            // All three source radios are cleared first, so the branch below leaves exactly one of
            // them checked.
            afterPreviousRadioButton.Checked = false;
            onClickRadioButton.Checked = false;
            noSourceRadio.Checked = false;
            // A shape selection chooses after-previous mode and stores both the shapes and their
            // slides. A slide-only selection chooses on-click and disables after-previous. With no
            // selection, both are disabled and noSourceRadio is checked.
            if (PowerPointHelpers.HasSelectedShapes(null)) {
                afterPreviousRadioButton.Checked = true;
                selectedShapes = PowerPointHelpers.GetSelectedShapeRange();
                selectedSlides = PowerPointHelpers.GetSelectedSlides();
            } else if (PowerPointHelpers.HasSelectedSlides(null)) {
                onClickRadioButton.Checked = true;
                afterPreviousRadioButton.Enabled = false;
                selectedSlides = PowerPointHelpers.GetSelectedSlides();
            } else {
                afterPreviousRadioButton.Enabled = false;
                onClickRadioButton.Enabled = false;
                noSourceRadio.Checked = true;
            }

            //easingOptionA 触发方式（首个动画）
            easingOptionA.Items.Clear();
			// The order of these four triggers defines the indices that entry.Retries restores
			// later; for example, index 2 is after previous.
			easingOptionA.Items.Add(new ValueItem(MsoAnimTriggerType.msoAnimTriggerOnPageClick, "单击时", null));
			easingOptionA.Items.Add(new ValueItem(MsoAnimTriggerType.msoAnimTriggerWithPrevious, "与上一动画同时", null));
			easingOptionA.Items.Add(new ValueItem(MsoAnimTriggerType.msoAnimTriggerAfterPrevious, "上一动画之后", null));
			easingOptionA.Items.Add(new ValueItem(MsoAnimTriggerType.msoAnimTriggerOnShapeClick, "单击下列对象时", null));

            // Each combo box shows an item's Name and reports its Value.
            easingOptionA.DisplayMember = "Name";
			easingOptionA.ValueMember = "Value";
            //easingOptionB 触发方式（其余动画）
            easingOptionB.Items.Clear();
			// This list has the same four triggers in the same order, so entry.SaveSlots indexes
			// it the same way.
			easingOptionB.Items.Add(new ValueItem(MsoAnimTriggerType.msoAnimTriggerOnPageClick, "单击时", null));
			easingOptionB.Items.Add(new ValueItem(MsoAnimTriggerType.msoAnimTriggerWithPrevious, "与上一动画同时", null));
			easingOptionB.Items.Add(new ValueItem(MsoAnimTriggerType.msoAnimTriggerAfterPrevious, "上一动画之后", null));
			easingOptionB.Items.Add(new ValueItem(MsoAnimTriggerType.msoAnimTriggerOnShapeClick, "单击下列对象时", null));

            easingOptionB.DisplayMember = "Name";
			easingOptionB.ValueMember = "Value";
            //easingOptionC 触发对象
            easingOptionC.DisplayMember = "Name";
			easingOptionC.ValueMember = "Value";

            _ = AnimationStore.CurrentAnimation.Application;

            // Every shape on every selected slide becomes a trigger-object choice, labelled with
            // its translated name. Any exception is swallowed, so the list may be empty or only
            // partly filled.
            try {
                if (PowerPointHelpers.HasSelectedSlides(null)) {
                    SlideRange slideRange = PowerPointHelpers.GetSelectedSlides();
                    foreach (Slide item in slideRange) {
                        foreach (Shape shape in item.Shapes) {
                            easingOptionC.Items.Add(new ValueItem(shape, ShapeNameTranslation.Translator.GetInstance().TranslateText("幻灯片", shape.Name), null));
                        }
                    }
                }
            } catch {

            }

            //设置默认选项
            if (easingOptionA.Items.Count > 0) {
                easingOptionA.SelectedIndex = 0;
            }
            if (easingOptionB.Items.Count > 0) {
                easingOptionB.SelectedIndex = 0;
            }
            // The first trigger object is preselected when one exists. The box is then disabled
            // whether or not it has items.
            if (easingOptionC.Items.Count > 0) {
                easingOptionC.SelectedIndex = 0;
            }
            easingOptionC.Enabled = false;

            // LoadEffects must run before PopulateEffects, because it refills the effects list.
            LoadEffects();		//获取动画
            PopulateEffects(true);	//初始化所有小动画
            GameOptions entry = GameOptions.GetInstance();

            // The saved StartLevel is used directly as the tab index.
            settingsTabs.SelectedIndex = entry.StartLevel;

            // Brightness 0, 1 or 2 shows one panel and checks its matching radio. Any other value
            // leaves all three panels hidden and all three radios unchecked.
            durationOptionControl.Visible = entry.Brightness == 0;
            previewRadioButton.Checked = entry.Brightness == 0;
            colorOptionControl.Visible = entry.Brightness == 1;
            effectsSelectedRadioButton.Checked = entry.Brightness == 1;
            panelOne.Visible = entry.Brightness == 2;
            effectsAllRadioButton.Checked = entry.Brightness == 2;

            // When the stored presets are null or empty, six defaults are built and saved back, so
            // later loads find a non-empty list.
            effectGroups = (List<PresetItem>)SettingsStore.GetInstance().LoadEntries(SettingsStore.StoreKey.Presets, false);
            if (effectGroups == null || effectGroups.Count <= 0) {
                effectGroups = new List<PresetItem>() {
				new PresetItem("飞入", 0, -1, false, true, "Animation1036_fly_down", "对象 1: 飞入"),
				new PresetItem("切入", 0, -1, false, true, "Animation1030_appear", "对象 2: 切入"),
				new PresetItem("擦除", 0, -1, false, true, "Animation1035_wedge", "对象 3: 擦除"),
				new PresetItem("盒状", 0, -1, false, true, "Animation1034_box", "对象 4: 盒状"),
				new PresetItem("轮子", 0, 1, true, true, "Animation1026_wheel", "对象 6: 轮辐"),
				new PresetItem("陀螺旋", 0, 360, true, true, "Animation1028_spin", "对象 7: 陀螺旋")
			};
                SettingsStore.GetInstance().SaveEntries(SettingsStore.StoreKey.Presets, effectGroups);
            }
            if (effectGroups != null) {
                foreach (PresetItem item in effectGroups) {
                    presetComboBox.Items.Add(new ValueItem(item, item.Category, null));
                }
                // The first preset is selected here. The saved index can replace it below, but
                // only in the Brightness 2 branch.
                presetComboBox.SelectedIndex = 0;
            }
            presetComboBox.DisplayMember = "Name";
            presetComboBox.ValueMember = "Value";
            if (entry.Brightness == 0) {
                // Scales are stored as fractions and shown as whole percentages. For example, a
                // MusicScale of 1.5 becomes 1.5 × 100 = 150.
                musicScaleSlider.Value = Convert.ToInt32(Convert.ToSingle(entry.MusicScale) * 100f);
                anchorListSelector.Value = Convert.ToInt32(Convert.ToSingle(entry.SfxScale) * 100f);
                int difficulty = entry.Difficulty;
                centerRadioButton.Checked = (difficulty == 0);
                optionOneRadio.Checked = (difficulty == 1);
                fitRadioButton.Checked = (difficulty == 2);
            } else if (entry.Brightness == 1) {
                int difficulty = entry.Difficulty;
                absoluteRadio.Checked = (difficulty == 0);
                // A Difficulty of 0 picks absolute mode; any nonzero value picks loop mode. Only
                // the fields that mode uses are restored.
                loopRadioButton.Checked = (difficulty != 0);
                if (absoluteRadio.Checked) {
                    absoluteValueUpDown.Value = Convert.ToInt32(Convert.ToSingle(entry.MusicScale) * 100f);
                } else {
                    amountSpin.Value = Convert.ToInt32(Convert.ToSingle(entry.MusicScale) * 100f);
                    repeatSpin.Value = Convert.ToInt32(Convert.ToSingle(entry.SfxScale) * 100f);
                }
            } else {
                int index = entry.Difficulty;
                // The saved preset index is applied only when it falls inside the item range. For
                // example, with six presets, an index of 7 leaves the selection at 0.
                if (index != -1 && index >= 0 && index < presetComboBox.Items.Count) {
                    presetComboBox.SelectedIndex = index;
                }
                // In this mode the duration and delay boxes show the raw saved values as text, not
                // as percentages.
                durationBox.Text = entry.MusicScale.ToString();
                delayBox.Text = entry.SfxScale.ToString();
                nameBox.Text = entry.PlayerName;
            }
            // Panel visibility follows the radio states after the restore above.
            absoluteOptionsPanel.Visible = absoluteRadio.Checked;
            overrideOptionsPanel.Visible = loopRadioButton.Checked;

            lockCheckBox.Checked = entry.SoundEnabled;
            // GameSpeed follows the same three-way pattern as Brightness: 0, 1 and 2 each show one
            // panel and check one radio.
            previewOptionControl.Visible = entry.GameSpeed == 0;
            previewPlayRadioButton.Checked = entry.GameSpeed == 0;
            oneOptionsPanel.Visible = entry.GameSpeed == 1;
            previewStopRadioButton.Checked = entry.GameSpeed == 1;
            pauseOptionControl.Visible = entry.GameSpeed == 2;
            resumeRadioButton.Checked = entry.GameSpeed == 2;
            // The final else handles every GameSpeed other than 0 or 1, including values outside
            // the 0 to 2 range.
            if (entry.GameSpeed == 0) {
                previewSourceSelector.Value = Convert.ToInt32(Convert.ToSingle(entry.StartStamina) * 100f);
                previewListSelector.Value = Convert.ToInt32(Convert.ToSingle(entry.MaxStamina) * 100f);
            } else if (entry.GameSpeed == 1) {
                oneValueUpDown.Value = Convert.ToInt32(Convert.ToSingle(entry.StartStamina) * 100f);
            } else {
                pauseTargetSelector.Value = Convert.ToInt32(Convert.ToSingle(entry.StartStamina) * 100f);
                pauseListSelector.Value = Convert.ToInt32(Convert.ToSingle(entry.MaxStamina) * 100f);
            }
            forwardRadioButton.Checked = entry.Lives == 0;
            modeOtherRadio.Checked = entry.Lives != 0;
            // All five linked boxes share one suffix. A Lives value of 0 gives "9999", and any
            // other value gives "1023".
            linkedTextBoxOne.UnitSuffix = linkedTextBoxTwo.UnitSuffix = linkedTextBoxThree.UnitSuffix = linkedTextBoxFour.UnitSuffix = linkedTextBoxFive.UnitSuffix
                = forwardRadioButton.Checked ? "9999" : "1023";

            autoPlayCheckBox.Checked = entry.Fullscreen;
            autoPlayCheckBox2.Checked = entry.ShowHints;

            advancedRadioButton.Checked = entry.Players == 0;
            // Retries and SaveSlots index the four-item trigger lists. A value outside 0 to 3
            // makes the SelectedIndex setter throw ArgumentOutOfRangeException.
            easingOptionA.SelectedIndex = entry.Retries;
            easingOptionB.SelectedIndex = entry.SaveSlots;
            //悬浮提示
            HelpToolTip.SetToolTip(this.axisDirectionOption, "将上条动画效果复制");
            HelpToolTip.SetToolTip(this.fromDirectionOption, "强大的PowerPiont动画增强工具");
            HelpToolTip.SetToolTip(this.rotationDirectionOption, "感谢不求名的前辈们");
            HelpToolTip.SetToolTip(this.toDirectionOption, "将此动画效果复制到剪贴板备用");
            // The flag is cleared only after every control has been restored.
            initializing = false;
        }
        /// <summary>
        /// Rebuilds effects from scratch. It walks each selected slide's main sequence and keeps
        /// slide order, then sequence order. With no slide selection the list ends up empty. An
        /// exception stops collection and keeps whatever was added before it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadEffects() {
            try {
                effects.Clear();
                if (PowerPointHelpers.HasSelectedSlides(null)) {
                    foreach (Slide item in PowerPointHelpers.GetSelectedSlides()) {
                        foreach (Effect item2 in item.TimeLine.MainSequence) {
                            effects.Add(item2);
                        }
                    }
                }
            } catch {
            }
        }

        /// <summary>
        /// Rebuilds effectClassMask from zero by OR-ing each checked box's bit. For example, with
        /// fadeCheckBox and flagBit4Box checked, the mask is 1 | 4 = 5. With all five checked, it
        /// is 31.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateEffectFlags() {
            effectClassMask = 0;
            if (fadeCheckBox.Checked) {
                effectClassMask |= 1;
            }
            if (flagBit8Box.Checked) {
                effectClassMask |= 8;
            }
            if (flagBit2Box.Checked) {
                effectClassMask |= 2;
            }
            if (flagBit4Box.Checked) {
                effectClassMask |= 4;
            }
            if (flagBit16Box.Checked) {
                effectClassMask |= 16;
            }
        }
    }
}
