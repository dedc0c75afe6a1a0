/*
 * A dialog for viewing and editing the shared TransitionSettings instance. The constructor copies
 * its apply mode, scope, override flag and slide transition data into the controls. Two
 * CheckedChanged handlers keep the settings panel and the duration box enabled to match the
 * current choices. The OK handler writes the control values back onto the same instance,
 * optionally saves them to the registry, and then calls ApplyTransition.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AnimationModels;
using App.Common;
using App.Controls;
using App.Controls2;
using App.Layout;
using Bootstrap;
using Controls;
using Controls2;
using App.Images;
using Labels;
using ShapeNameTranslation;
using PresentationTransitions;
using SyvoMex;
using SyvoMex.QuickControl;
using Resources3;
using SlideTransitions2;
using MsoTriState = Microsoft.Office.Core.MsoTriState;
using PpEntryEffect = Microsoft.Office.Interop.PowerPoint.PpEntryEffect;

namespace SlideTransitionDialogs
{
	internal class TransitionSettingsForm : TitleBarForm
	{
		private IContainer components;
		private RoundedButton okButton;
		private AnimRadioButton scopeAllRadioButton;
		private AnimCheckBox saveSettingsCheckBox;
		private DesignPanel mainPanel;
		private FlatComboBox effectComboBox;
		private AnimCheckBox overrideTransitionCheckBox;
		private DefaultLabel scopeHeaderLabel;
		private PictureBox scopeSeparator;
		private NumericUpDown2 durationUpDown;
		private NumericUpDown2 advanceTimeUpDown;
		private Label timeLabel;
		private Label effectLabel;
		private AnimCheckBox advanceOnTimeCheckBox;
		private AnimCheckBox advanceOnClickCheckBox;
		private DefaultLabel settingsHeaderLabel;
		private PictureBox settingsSeparator;
		private AnimRadioButton scopeBackRadioButton;
		private AnimRadioButton scopeSelectedRadioButton;
		private DesignPanel scopePanel;
		private DesignPanel modePanel;
		private AnimRadioButton autoModeRadioButton;
		private AnimRadioButton customModeRadioButton;
		private DefaultLabel modeHeaderLabel;
		private PictureBox modeSeparator;
		private DesignPanel settingsPanel;
		private Label advanceLabel;

		public TransitionSettingsForm()
		{
			StartupHelper.EnsureInitialized();
			InitializeComponent();
			// LoadSettings must run after InitializeComponent, because it sets properties on
			// controls that InitializeComponent creates.
			LoadSettings();
		}

		private void LoadSettings()
		{
			TransitionSettings settings = TransitionSettings.GetInstance();
			// Only the System mode selects the auto button and disables the settings panel. Any
			// other mode value shows as custom.
			if (settings.TransApplyType == TransitionSettings.TransitionApplyMode.TransApply_System)
			{
				autoModeRadioButton.Checked = true;
				settingsPanel.Enabled = false;
			}
			else
			{
				customModeRadioButton.Checked = true;
				settingsPanel.Enabled = true;
			}
			overrideTransitionCheckBox.Checked = settings.IsNeedOverTrans;
			// All three are cleared first because the designer checks scopeBackRadioButton by
			// default.
			scopeBackRadioButton.Checked = false;
			scopeSelectedRadioButton.Checked = false;
			scopeAllRadioButton.Checked = false;
			// Back maps to scopeBackRadioButton and Front to scopeSelectedRadioButton. Any other
			// scope falls through to scopeAllRadioButton.
			if (settings.GetApplyScope() == TransitionSettings.TransitionApplyScope.TransApply_Back)
			{
				scopeBackRadioButton.Checked = true;
			}
			else if (settings.GetApplyScope() == TransitionSettings.TransitionApplyScope.TransApply_Front)
			{
				scopeSelectedRadioButton.Checked = true;
			}
			else
			{
				scopeAllRadioButton.Checked = true;
			}
			SlideTransition transition = settings.GetTransitionData();
			effectComboBox.Items.Clear();
			int index = 0;
			int selectedIndex = 0;
			// index counts list positions. If no effect equals EntryEffect, selectedIndex stays 0
			// and the first effect is shown. For example, with effects [A, B, C] and EntryEffect
			// B, selectedIndex becomes 1.
			foreach (PpEntryEffect effect in TransitionSettings.GetInstance().GetAllEffects())
			{
				if (transition.EntryEffect == effect)
				{
					selectedIndex = index;
				}
				// Each item keeps the enum value for saving and a translated name for display.
				effectComboBox.Items.Add(new ValueItem(effect, Translator.GetInstance().LookupTranslation(StringTable.GetString2(141950), effect.ToString(), true), null));
				index++;
			}
			effectComboBox.ValueMember = StringTable.GetString2(141918);
			effectComboBox.DisplayMember = StringTable.GetString2(141900);
			// Setting SelectedIndex 0 on an empty list would throw ArgumentOutOfRangeException.
			if (effectComboBox.Items.Count > 0)
			{
				effectComboBox.SelectedIndex = selectedIndex;
			}
			advanceTimeUpDown.Text = transition.AdvanceTime.ToString();
			advanceOnClickCheckBox.Checked = transition.AdvanceOnClick == MsoTriState.msoTrue;
			advanceOnTimeCheckBox.Checked = transition.AdvanceOnTime == MsoTriState.msoTrue;
			durationUpDown.Text = transition.Duration.ToString();
			// This mirrors AdvanceOnTimeCheckBox_CheckedChanged so that the initial state matches
			// later toggles.
			durationUpDown.Enabled = advanceOnTimeCheckBox.Checked;
		}

		private void ModeRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			// Both mode buttons share this handler. Disabling settingsPanel also disables every
			// effect and timing control inside it.
			settingsPanel.Enabled = customModeRadioButton.Checked;
		}

		private void AdvanceOnTimeCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			durationUpDown.Enabled = advanceOnTimeCheckBox.Checked;
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			TransitionSettings settings = TransitionSettings.GetInstance();
			// Custom maps to Reset. LoadSettings then reads any non-System mode back as custom.
			settings.TransApplyType = autoModeRadioButton.Checked ? TransitionSettings.TransitionApplyMode.TransApply_System : TransitionSettings.TransitionApplyMode.TransApply_Reset;
			// Uses the same scope mapping as LoadSettings, so the selection round-trips.
			settings.SetApplyScope(scopeSelectedRadioButton.Checked ? TransitionSettings.TransitionApplyScope.TransApply_Front : scopeBackRadioButton.Checked ? TransitionSettings.TransitionApplyScope.TransApply_Back : TransitionSettings.TransitionApplyScope.TransApply_All);
			settings.IsNeedOverTrans = overrideTransitionCheckBox.Checked;
			SlideTransition transition = settings.GetTransitionData();
			ValueItem item = (ValueItem)effectComboBox.SelectedItem;
			// If nothing is selected, the existing EntryEffect is kept.
			if (item != null)
			{
				transition.EntryEffect = (PpEntryEffect)item.ObjValue;
			}
			transition.AdvanceOnClick = advanceOnClickCheckBox.Checked ? MsoTriState.msoTrue : MsoTriState.msoFalse;
			transition.AdvanceOnTime = advanceOnTimeCheckBox.Checked ? MsoTriState.msoTrue : MsoTriState.msoFalse;
			// Convert.ToSingle parses with the current culture and throws FormatException on text
			// it cannot parse.
			transition.Duration = Convert.ToSingle(durationUpDown.Text);
			transition.AdvanceTime = Convert.ToSingle(advanceTimeUpDown.Text);
			// The registry save is optional, and the designer checks this box by default.
			// ApplyTransition runs either way.
			if (saveSettingsCheckBox.Checked)
			{
				settings.SaveSettingsToRegistry();
			}
			settings.ApplyTransition();
			DialogResult = DialogResult.Yes;
			base.Dispose();
		}

		/// <summary>
		/// Disposes the designer component container before the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the controls as a tree. mainPanel holds the mode, scope and settings panels,
		/// while the OK button and save checkbox sit directly on the form.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(TransitionSettingsForm));
			okButton = new RoundedButton();
			scopeAllRadioButton = new AnimRadioButton();
			saveSettingsCheckBox = new AnimCheckBox();
			mainPanel = new DesignPanel();
			settingsPanel = new DesignPanel();
			advanceTimeUpDown = new NumericUpDown2();
			durationUpDown = new NumericUpDown2();
			advanceOnTimeCheckBox = new AnimCheckBox();
			advanceOnClickCheckBox = new AnimCheckBox();
			effectComboBox = new FlatComboBox();
			effectLabel = new Label();
			advanceLabel = new Label();
			timeLabel = new Label();
			scopePanel = new DesignPanel();
			scopeBackRadioButton = new AnimRadioButton();
			scopeSelectedRadioButton = new AnimRadioButton();
			overrideTransitionCheckBox = new AnimCheckBox();
			modePanel = new DesignPanel();
			autoModeRadioButton = new AnimRadioButton();
			customModeRadioButton = new AnimRadioButton();
			settingsHeaderLabel = new DefaultLabel();
			modeHeaderLabel = new DefaultLabel();
			modeSeparator = new PictureBox();
			scopeHeaderLabel = new DefaultLabel();
			scopeSeparator = new PictureBox();
			settingsSeparator = new PictureBox();
			((ISupportInitialize)okButton).BeginInit();
			mainPanel.SuspendLayout();
			settingsPanel.SuspendLayout();
			scopePanel.SuspendLayout();
			modePanel.SuspendLayout();
			((ISupportInitialize)modeSeparator).BeginInit();
			((ISupportInitialize)scopeSeparator).BeginInit();
			((ISupportInitialize)settingsSeparator).BeginInit();
			this.SuspendLayout();
			okButton.BackgroundImageLayout = ImageLayout.Center;
			okButton.BorderColor = Color.FromArgb(255, 58, 24);
			okButton.HoverBorderColor = Color.FromArgb(255, 99, 71);
			okButton.PressedBorderColor = Color.FromArgb(255, 99, 71);
			okButton.FillColor = Color.FromArgb(255, 58, 24);
			okButton.DialogResult = DialogResult.None;
			okButton.DisabledColor = Color.FromArgb(204, 204, 204);
			okButton.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
			okButton.ForeColor = Color.White;
			okButton.HoverColor = Color.FromArgb(255, 99, 71);
			okButton.Location = new Point(217, 326);
			okButton.Name = StringTable.GetString2(142986);
			okButton.PressedColor = Color.FromArgb(230, 70, 41);
			okButton.Radius = 2;
			okButton.ShowBorder = false;
			okButton.Size = new Size(67, 24);
			okButton.TabIndex = 0;
			okButton.TabStop = false;
			okButton.Text = StringTable.GetString2(181724);
			okButton.TextColor = Color.White;
			okButton.HoverTextColor = Color.White;
			okButton.Click += new EventHandler(OkButton_Click);
			scopeAllRadioButton.BackColor = Color.Transparent;
			scopeAllRadioButton.Font = new Font(StringTable.GetString2(56636), 9f);
			scopeAllRadioButton.Location = new Point(169, 7);
			scopeAllRadioButton.Name = StringTable.GetString2(247908);
			scopeAllRadioButton.Size = new Size(71, 16);
			scopeAllRadioButton.TabIndex = 0;
			scopeAllRadioButton.Text = StringTable.GetString2(141864);
			scopeAllRadioButton.UseVisualStyleBackColor = true;
			saveSettingsCheckBox.AutoSize = true;
			saveSettingsCheckBox.BackColor = Color.Transparent;
			saveSettingsCheckBox.Checked = true;
			saveSettingsCheckBox.CheckState = CheckState.Checked;
			saveSettingsCheckBox.Font = new Font(StringTable.GetString2(56636), 9f);
			saveSettingsCheckBox.Location = new Point(4, 260);
			saveSettingsCheckBox.Name = StringTable.GetString2(379634);
			saveSettingsCheckBox.Size = new Size(75, 21);
			saveSettingsCheckBox.TabIndex = 5;
			saveSettingsCheckBox.Text = StringTable.GetString2(379662);
			saveSettingsCheckBox.UseVisualStyleBackColor = false;
			mainPanel.BackColor = Color.White;
			mainPanel.BackgroundImageLayout = ImageLayout.Stretch;
			mainPanel.DrawBottomLine = true;
			mainPanel.BorderColor = Color.FromArgb(216, 216, 216);
			mainPanel.DrawLeftLine = true;
			mainPanel.DrawRightLine = true;
			mainPanel.DrawTopLine = true;
			mainPanel.ShowBorder = true;
			mainPanel.BorderWidth = 2;
			mainPanel.Controls.Add(settingsPanel);
			mainPanel.Controls.Add(scopePanel);
			mainPanel.Controls.Add(overrideTransitionCheckBox);
			mainPanel.Controls.Add(modePanel);
			mainPanel.Controls.Add(settingsHeaderLabel);
			mainPanel.Controls.Add(modeHeaderLabel);
			mainPanel.Controls.Add(modeSeparator);
			mainPanel.Controls.Add(scopeHeaderLabel);
			mainPanel.Controls.Add(scopeSeparator);
			mainPanel.Controls.Add(settingsSeparator);
			mainPanel.Location = new Point(5, 44);
			mainPanel.Name = StringTable.GetString2(146706);
			mainPanel.RightBorderOffset = 0;
			mainPanel.Size = new Size(280, 277);
			mainPanel.TabIndex = 28;
			settingsPanel.DrawBottomLine = true;
			settingsPanel.BorderColor = Color.FromArgb(216, 216, 216);
			settingsPanel.DrawLeftLine = true;
			settingsPanel.DrawRightLine = true;
			settingsPanel.DrawTopLine = true;
			settingsPanel.ShowBorder = false;
			settingsPanel.BorderWidth = 2;
			settingsPanel.Controls.Add(advanceTimeUpDown);
			settingsPanel.Controls.Add(durationUpDown);
			settingsPanel.Controls.Add(advanceOnTimeCheckBox);
			settingsPanel.Controls.Add(advanceOnClickCheckBox);
			settingsPanel.Controls.Add(effectComboBox);
			settingsPanel.Controls.Add(effectLabel);
			settingsPanel.Controls.Add(advanceLabel);
			settingsPanel.Controls.Add(timeLabel);
			settingsPanel.Location = new Point(7, 154);
			settingsPanel.Name = StringTable.GetString2(384570);
			settingsPanel.RightBorderOffset = 0;
			settingsPanel.Size = new Size(267, 120);
			settingsPanel.TabIndex = 43;
			advanceTimeUpDown.BoundControl = null;
			advanceTimeUpDown.LayoutType = NumericUpDown2.LayoutKind.UpDownRight;
			advanceTimeUpDown.DecimalPlaces = 3;
			advanceTimeUpDown.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
			advanceTimeUpDown.ShowUnit = true;
			advanceTimeUpDown.SetHideSelection(true);
			advanceTimeUpDown.StepSize = 0.2f;
			advanceTimeUpDown.ValueType = NumericTextBox.InputType.Single;
			advanceTimeUpDown.Location = new Point(72, 29);
			advanceTimeUpDown.Margin = new Padding(1);
			advanceTimeUpDown.MaximumValue = 9999d;
			advanceTimeUpDown.SetMaxLength(32767);
			advanceTimeUpDown.MinimumValue = 0.001;
			advanceTimeUpDown.MinimumSize = new Size(0, 18);
			advanceTimeUpDown.MixedState = false;
			advanceTimeUpDown.SetMultiline(true);
			advanceTimeUpDown.Name = StringTable.GetString2(384596);
			advanceTimeUpDown.Size = new Size(182, 20);
			advanceTimeUpDown.UnitSuffix = StringTable.GetString2(53558);
			advanceTimeUpDown.TabIndex = 44;
			advanceTimeUpDown.Text = StringTable.GetString2(213288);
			advanceTimeUpDown.SetTextAlign(HorizontalAlignment.Left);
			advanceTimeUpDown.TextColor = SystemColors.WindowText;
			durationUpDown.BoundControl = null;
			durationUpDown.LayoutType = NumericUpDown2.LayoutKind.UpDownRight;
			durationUpDown.DecimalPlaces = 3;
			durationUpDown.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
			durationUpDown.ShowUnit = true;
			durationUpDown.SetHideSelection(true);
			durationUpDown.StepSize = 0.01f;
			durationUpDown.ValueType = NumericTextBox.InputType.Single;
			durationUpDown.Location = new Point(72, 96);
			durationUpDown.Margin = new Padding(1);
			durationUpDown.MaximumValue = 99999d;
			durationUpDown.SetMaxLength(32767);
			durationUpDown.MinimumValue = 0.001;
			durationUpDown.MinimumSize = new Size(0, 18);
			durationUpDown.MixedState = false;
			durationUpDown.SetMultiline(true);
			durationUpDown.Name = StringTable.GetString2(384630);
			durationUpDown.Size = new Size(182, 20);
			durationUpDown.UnitSuffix = StringTable.GetString2(53558);
			durationUpDown.TabIndex = 44;
			durationUpDown.Text = StringTable.GetString2(213288);
			durationUpDown.SetTextAlign(HorizontalAlignment.Left);
			durationUpDown.TextColor = SystemColors.WindowText;
			advanceOnTimeCheckBox.BackColor = Color.Transparent;
			advanceOnTimeCheckBox.Font = new Font(StringTable.GetString2(56636), 9f);
			advanceOnTimeCheckBox.Location = new Point(71, 76);
			advanceOnTimeCheckBox.Name = StringTable.GetString2(177786);
			advanceOnTimeCheckBox.Size = new Size(96, 16);
			advanceOnTimeCheckBox.TabIndex = 41;
			advanceOnTimeCheckBox.Text = StringTable.GetString2(142588);
			advanceOnTimeCheckBox.UseVisualStyleBackColor = true;
			advanceOnTimeCheckBox.CheckedChanged += new EventHandler(AdvanceOnTimeCheckBox_CheckedChanged);
			advanceOnClickCheckBox.BackColor = Color.Transparent;
			advanceOnClickCheckBox.Font = new Font(StringTable.GetString2(56636), 9f);
			advanceOnClickCheckBox.Location = new Point(71, 55);
			advanceOnClickCheckBox.Name = StringTable.GetString2(177820);
			advanceOnClickCheckBox.Size = new Size(84, 16);
			advanceOnClickCheckBox.TabIndex = 41;
			advanceOnClickCheckBox.Text = StringTable.GetString2(142628);
			advanceOnClickCheckBox.UseVisualStyleBackColor = true;
			effectComboBox.BackColor = Color.White;
			effectComboBox.HoverBorderColor = Color.Red;
			effectComboBox.BorderColor = Color.LightGray;
			effectComboBox.DrawMode = DrawMode.OwnerDrawVariable;
			effectComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			effectComboBox.FlatStyle = FlatStyle.Flat;
			effectComboBox.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
			effectComboBox.ForeColor = Color.Black;
			effectComboBox.FormattingEnabled = true;
			effectComboBox.SetArrowColor(Color.Black);
			effectComboBox.SetItemHeight(15);
			effectComboBox.Location = new Point(72, 3);
			effectComboBox.MaxDropDownItems = 20;
			effectComboBox.Name = StringTable.GetString2(384670);
			effectComboBox.Size = new Size(182, 21);
			effectComboBox.TabIndex = 42;
			effectLabel.AutoSize = true;
			effectLabel.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
			effectLabel.Location = new Point(6, 5);
			effectLabel.Name = StringTable.GetString2(146602);
			effectLabel.Size = new Size(68, 17);
			effectLabel.TabIndex = 43;
			effectLabel.Text = StringTable.GetString2(384700);
			advanceLabel.AutoSize = true;
			advanceLabel.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
			advanceLabel.Location = new Point(6, 54);
			advanceLabel.Name = StringTable.GetString2(146722);
			advanceLabel.Size = new Size(68, 17);
			advanceLabel.TabIndex = 43;
			advanceLabel.Text = StringTable.GetString2(384714);
			timeLabel.AutoSize = true;
			timeLabel.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
			timeLabel.Location = new Point(6, 29);
			timeLabel.Name = StringTable.GetString2(174728);
			timeLabel.Size = new Size(68, 17);
			timeLabel.TabIndex = 43;
			timeLabel.Text = StringTable.GetString2(384728);
			scopePanel.DrawBottomLine = true;
			scopePanel.BorderColor = Color.FromArgb(216, 216, 216);
			scopePanel.DrawLeftLine = true;
			scopePanel.DrawRightLine = true;
			scopePanel.DrawTopLine = true;
			scopePanel.ShowBorder = false;
			scopePanel.BorderWidth = 2;
			scopePanel.Controls.Add(scopeBackRadioButton);
			scopePanel.Controls.Add(scopeAllRadioButton);
			scopePanel.Controls.Add(scopeSelectedRadioButton);
			scopePanel.Location = new Point(11, 96);
			scopePanel.Name = StringTable.GetString2(133030);
			scopePanel.RightBorderOffset = 0;
			scopePanel.Size = new Size(248, 30);
			scopePanel.TabIndex = 43;
			scopeBackRadioButton.BackColor = Color.Transparent;
			scopeBackRadioButton.Checked = true;
			scopeBackRadioButton.Font = new Font(StringTable.GetString2(56636), 9f);
			scopeBackRadioButton.Location = new Point(5, 7);
			scopeBackRadioButton.Name = StringTable.GetString2(384742);
			scopeBackRadioButton.Size = new Size(71, 16);
			scopeBackRadioButton.TabIndex = 0;
			scopeBackRadioButton.TabStop = true;
			scopeBackRadioButton.Text = StringTable.GetString2(141876);
			scopeBackRadioButton.UseVisualStyleBackColor = true;
			scopeSelectedRadioButton.BackColor = Color.Transparent;
			scopeSelectedRadioButton.Font = new Font(StringTable.GetString2(56636), 9f);
			scopeSelectedRadioButton.Location = new Point(87, 7);
			scopeSelectedRadioButton.Name = StringTable.GetString2(384784);
			scopeSelectedRadioButton.Size = new Size(71, 16);
			scopeSelectedRadioButton.TabIndex = 0;
			scopeSelectedRadioButton.Text = StringTable.GetString2(141888);
			scopeSelectedRadioButton.UseVisualStyleBackColor = true;
			overrideTransitionCheckBox.BackColor = Color.Transparent;
			overrideTransitionCheckBox.Font = new Font(StringTable.GetString2(56636), 9f);
			overrideTransitionCheckBox.Location = new Point(15, 53);
			overrideTransitionCheckBox.Name = StringTable.GetString2(142196);
			overrideTransitionCheckBox.Size = new Size(108, 16);
			overrideTransitionCheckBox.TabIndex = 41;
			overrideTransitionCheckBox.Text = StringTable.GetString2(384824);
			overrideTransitionCheckBox.UseVisualStyleBackColor = true;
			modePanel.DrawBottomLine = true;
			modePanel.BorderColor = Color.FromArgb(216, 216, 216);
			modePanel.DrawLeftLine = true;
			modePanel.DrawRightLine = true;
			modePanel.DrawTopLine = true;
			modePanel.ShowBorder = false;
			modePanel.BorderWidth = 2;
			modePanel.Controls.Add(autoModeRadioButton);
			modePanel.Controls.Add(customModeRadioButton);
			modePanel.Location = new Point(11, 22);
			modePanel.Name = StringTable.GetString2(384842);
			modePanel.RightBorderOffset = 0;
			modePanel.Size = new Size(240, 27);
			modePanel.TabIndex = 45;
			autoModeRadioButton.BackColor = Color.Transparent;
			autoModeRadioButton.Checked = true;
			autoModeRadioButton.Font = new Font(StringTable.GetString2(56636), 9f);
			autoModeRadioButton.Location = new Point(5, 5);
			autoModeRadioButton.Name = StringTable.GetString2(384868);
			autoModeRadioButton.Size = new Size(107, 16);
			autoModeRadioButton.TabIndex = 0;
			autoModeRadioButton.TabStop = true;
			autoModeRadioButton.Text = StringTable.GetString2(384906);
			autoModeRadioButton.UseVisualStyleBackColor = true;
			autoModeRadioButton.CheckedChanged += new EventHandler(ModeRadioButton_CheckedChanged);
			customModeRadioButton.BackColor = Color.Transparent;
			customModeRadioButton.Font = new Font(StringTable.GetString2(56636), 9f);
			customModeRadioButton.Location = new Point(118, 5);
			customModeRadioButton.Name = StringTable.GetString2(384924);
			customModeRadioButton.Size = new Size(107, 16);
			customModeRadioButton.TabIndex = 0;
			customModeRadioButton.Text = StringTable.GetString2(384962);
			customModeRadioButton.UseVisualStyleBackColor = true;
			customModeRadioButton.CheckedChanged += new EventHandler(ModeRadioButton_CheckedChanged);
			settingsHeaderLabel.BackColor = Color.Transparent;
			settingsHeaderLabel.FlatStyle = FlatStyle.Flat;
			settingsHeaderLabel.Font = new Font(StringTable.GetString2(56636), 10.5f, FontStyle.Bold, GraphicsUnit.Point, (byte)134);
			settingsHeaderLabel.Location = new Point(1, 132);
			settingsHeaderLabel.Margin = new Padding(0);
			settingsHeaderLabel.Name = StringTable.GetString2(142652);
			settingsHeaderLabel.Size = new Size(65, 21);
			settingsHeaderLabel.TabIndex = 34;
			settingsHeaderLabel.Text = StringTable.GetString2(384980);
			modeHeaderLabel.BackColor = Color.Transparent;
			modeHeaderLabel.FlatStyle = FlatStyle.Flat;
			modeHeaderLabel.Font = new Font(StringTable.GetString2(56636), 10.5f, FontStyle.Bold, GraphicsUnit.Point, (byte)134);
			modeHeaderLabel.Location = new Point(1, 1);
			modeHeaderLabel.Margin = new Padding(0);
			modeHeaderLabel.Name = StringTable.GetString2(142686);
			modeHeaderLabel.Size = new Size(65, 21);
			modeHeaderLabel.TabIndex = 34;
			modeHeaderLabel.Text = StringTable.GetString2(384992);
			modeSeparator.BackgroundImage = ImageResources2.GetSeparatorImage();
			modeSeparator.BackgroundImageLayout = ImageLayout.Stretch;
			modeSeparator.Location = new Point(64, 14);
			modeSeparator.Name = StringTable.GetString2(360008);
			modeSeparator.Size = new Size(210, 1);
			modeSeparator.TabIndex = 35;
			modeSeparator.TabStop = false;
			scopeHeaderLabel.BackColor = Color.Transparent;
			scopeHeaderLabel.FlatStyle = FlatStyle.Flat;
			scopeHeaderLabel.Font = new Font(StringTable.GetString2(56636), 10.5f, FontStyle.Bold, GraphicsUnit.Point, (byte)134);
			scopeHeaderLabel.Location = new Point(1, 73);
			scopeHeaderLabel.Margin = new Padding(0);
			scopeHeaderLabel.Name = StringTable.GetString2(142720);
			scopeHeaderLabel.Size = new Size(65, 21);
			scopeHeaderLabel.TabIndex = 34;
			scopeHeaderLabel.Text = StringTable.GetString2(385004);
			scopeSeparator.BackgroundImage = ImageResources2.GetSeparatorImage();
			scopeSeparator.BackgroundImageLayout = ImageLayout.Stretch;
			scopeSeparator.Location = new Point(64, 86);
			scopeSeparator.Name = StringTable.GetString2(172940);
			scopeSeparator.Size = new Size(210, 1);
			scopeSeparator.TabIndex = 35;
			scopeSeparator.TabStop = false;
			settingsSeparator.BackgroundImage = ImageResources2.GetSeparatorImage();
			settingsSeparator.BackgroundImageLayout = ImageLayout.Stretch;
			settingsSeparator.Location = new Point(64, 145);
			settingsSeparator.Name = StringTable.GetString2(169204);
			settingsSeparator.Size = new Size(210, 1);
			settingsSeparator.TabIndex = 35;
			settingsSeparator.TabStop = false;
			this.AutoScaleDimensions = new SizeF(6f, 12f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.White;
			this.BackgroundImage = (Image)resources.GetObject(StringTable.GetString2(182708));
			this.TitleFont = new Font(this.TitleFont.FontFamily, 12f);
			ClientSize = new Size(297, 355);
			this.Controls.Add(mainPanel);
			this.Controls.Add(okButton);
			this.Controls.Add(saveSettingsCheckBox);
			this.ForeColor = SystemColors.WindowText;
			this.Name = StringTable.GetString2(385016);
			Text = StringTable.GetString2(385066);
			this.Controls.SetChildIndex(saveSettingsCheckBox, 0);
			this.Controls.SetChildIndex(okButton, 0);
			this.Controls.SetChildIndex(mainPanel, 0);
			((ISupportInitialize)okButton).EndInit();
			mainPanel.ResumeLayout(false);
			settingsPanel.ResumeLayout(false);
			settingsPanel.PerformLayout();
			scopePanel.ResumeLayout(false);
			modePanel.ResumeLayout(false);
			((ISupportInitialize)modeSeparator).EndInit();
			((ISupportInitialize)scopeSeparator).EndInit();
			((ISupportInitialize)settingsSeparator).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
