using Resources3;

namespace AnimationTool
{
	partial class MainForm
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.animBtn_OK = new App.Controls.RoundedButton();
			this.radioButtonColorStep = new SyvoMex.QuickControl.AnimRadioButton();
			this.radioButtonColorSmooth = new SyvoMex.QuickControl.AnimRadioButton();
			this.labelColorChangeMode = new Labels.DefaultLabel();
			this.checkBoxbColor = new SyvoMex.AnimCheckBox();
			this.radioButtonRandomColor = new SyvoMex.QuickControl.AnimRadioButton();
			this.colorRangeBar = new ColorRangeControls.ColorRangeBar();
			this.labelColorRange = new Labels.DefaultLabel();
			this.radioButtonColorChange = new SyvoMex.QuickControl.AnimRadioButton();
			this.radioButtonRandomAngle = new SyvoMex.QuickControl.AnimRadioButton();
			this.radioButtonCounterclockwise = new SyvoMex.QuickControl.AnimRadioButton();
			this.radioButtonClockwise = new SyvoMex.QuickControl.AnimRadioButton();
			this.radioButtonPresetRotate = new SyvoMex.QuickControl.AnimRadioButton();
			this.labelRotateStyle = new Labels.DefaultLabel();
			this.panelAuto = new System.Windows.Forms.Panel();
			this.comboBoxRotateDir = new global::Controls.FlatComboBox();
			this.labelRotateDir = new Labels.DefaultLabel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.labelAngleRange = new Labels.DefaultLabel();
			this.textBoxAngle = new Controls2.NumericUpDown2();
			this.checkBoxUnit = new SyvoMex.AnimCheckBox();
			this.radioButtonRandomZoom = new SyvoMex.QuickControl.AnimRadioButton();
			this.radioButtonFixedZoom = new SyvoMex.QuickControl.AnimRadioButton();
			this.labelHeightSuffix = new Labels.DefaultLabel();
			this.labelWidthSuffix = new Labels.DefaultLabel();
			this.labelZoomMatch = new Labels.DefaultLabel();
			this.labelZoomSize = new Labels.DefaultLabel();
			this.labelZoomMode = new Labels.DefaultLabel();
			this.textBoxHeight = new Controls2.NumericUpDown2();
			this.textBoxWidth = new Controls2.NumericUpDown2();
			this.checkBoxHeight = new SyvoMex.AnimCheckBox();
			this.checkBoxWidth = new SyvoMex.AnimCheckBox();
			this.checkBoxMediaOut = new SyvoMex.AnimCheckBox();
			this.tabPageZoom = new System.Windows.Forms.TabPage();
			this.tabPageRotate = new System.Windows.Forms.TabPage();
			this.panelRotateMode = new System.Windows.Forms.Panel();
			this.radioButtonRotateStep = new SyvoMex.QuickControl.AnimRadioButton();
			this.radioButtonRotateSmooth = new SyvoMex.QuickControl.AnimRadioButton();
			this.labelRotateChangeMode = new Labels.DefaultLabel();
			this.tabPageColor = new System.Windows.Forms.TabPage();
			this.panelColorMode = new System.Windows.Forms.Panel();
			this.tabControl = new StyledTabControls.StyledTabControl();
			((System.ComponentModel.ISupportInitialize)(this.animBtn_OK)).BeginInit();
			this.panelAuto.SuspendLayout();
			this.panel1.SuspendLayout();
			this.tabPageZoom.SuspendLayout();
			this.tabPageRotate.SuspendLayout();
			this.panelRotateMode.SuspendLayout();
			this.tabPageColor.SuspendLayout();
			this.panelColorMode.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// animBtn_OK
			// 
			this.animBtn_OK.AutoSize = false;
			this.animBtn_OK.BorderColor = System.Drawing.Color.FromArgb(235, 94, 71);
			this.animBtn_OK.HoverBorderColor = System.Drawing.Color.FromArgb(255, 99, 71);
			this.animBtn_OK.PressedBorderColor = System.Drawing.Color.FromArgb(255, 99, 71);
			this.animBtn_OK.BorderWidth = 1;
			this.animBtn_OK.FillColor = System.Drawing.Color.FromArgb(235, 94, 71);
			this.animBtn_OK.ButtonFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.animBtn_OK.DialogResult = System.Windows.Forms.DialogResult.None;
			this.animBtn_OK.DisabledColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.animBtn_OK.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.animBtn_OK.ForeColor = System.Drawing.Color.White;
			this.animBtn_OK.HoverColor = System.Drawing.Color.FromArgb(255, 99, 71);
			this.animBtn_OK.Location = new System.Drawing.Point(287, 207);
			this.animBtn_OK.Margin = new System.Windows.Forms.Padding(0);
			this.animBtn_OK.Name = "animBtn_OK";
			this.animBtn_OK.PressedColor = System.Drawing.Color.Tomato;
			this.animBtn_OK.Radius = 2;
			this.animBtn_OK.ShowBorder = false;
			this.animBtn_OK.Size = new System.Drawing.Size(87, 32);
			this.animBtn_OK.TabIndex = 82;
			this.animBtn_OK.TabStop = false;
			this.animBtn_OK.Text = "创建效果";
			this.animBtn_OK.TextColor = System.Drawing.Color.White;
			this.animBtn_OK.HoverTextColor = System.Drawing.Color.White;
			this.animBtn_OK.Click += new System.EventHandler(this.CreateEffect_Click);
			// 
			// radioButtonColorStep
			// 
			this.radioButtonColorStep.BackColor = System.Drawing.Color.Transparent;
			this.radioButtonColorStep.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.radioButtonColorStep.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
			this.radioButtonColorStep.Location = new System.Drawing.Point(160, 8);
			this.radioButtonColorStep.Name = StringTable.GetString2(389974);
			this.radioButtonColorStep.Size = new System.Drawing.Size(71, 16);
			this.radioButtonColorStep.TabIndex = 84;
			this.radioButtonColorStep.Text = StringTable.GetString2(390008);
			this.radioButtonColorStep.UseVisualStyleBackColor = true;
			// 
			// radioButtonColorSmooth
			// 
			this.radioButtonColorSmooth.BackColor = System.Drawing.Color.Transparent;
			this.radioButtonColorSmooth.Checked = true;
			this.radioButtonColorSmooth.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.radioButtonColorSmooth.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
			this.radioButtonColorSmooth.Location = new System.Drawing.Point(79, 8);
			this.radioButtonColorSmooth.Name = StringTable.GetString2(390020);
			this.radioButtonColorSmooth.Size = new System.Drawing.Size(71, 16);
			this.radioButtonColorSmooth.TabIndex = 84;
			this.radioButtonColorSmooth.TabStop = true;
			this.radioButtonColorSmooth.Text = StringTable.GetString2(390052);
			this.radioButtonColorSmooth.UseVisualStyleBackColor = true;
			// 
			// labelColorChangeMode
			// 
			this.labelColorChangeMode.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelColorChangeMode.ForeColor = System.Drawing.Color.FromArgb(18, 18, 18);
			this.labelColorChangeMode.Location = new System.Drawing.Point(8, 9);
			this.labelColorChangeMode.Name = StringTable.GetString2(142720);
			this.labelColorChangeMode.Size = new System.Drawing.Size(63, 17);
			this.labelColorChangeMode.TabIndex = 79;
			this.labelColorChangeMode.Text = StringTable.GetString2(390064);
			// 
			// checkBoxbColor
			// 
			this.checkBoxbColor.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxbColor.BindData = null;
			this.checkBoxbColor.BRectangle = true;
			this.checkBoxbColor.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.checkBoxbColor.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
			this.checkBoxbColor.Location = new System.Drawing.Point(4, 57);
			this.checkBoxbColor.Name = "checkBoxbColor";
			this.checkBoxbColor.Size = new System.Drawing.Size(72, 16);
			this.checkBoxbColor.TabIndex = 89;
			this.checkBoxbColor.Text = "边角变色";
			this.checkBoxbColor.UseVisualStyleBackColor = true;
			// 
			// radioButtonRandomColor
			// 
			this.radioButtonRandomColor.BackColor = System.Drawing.Color.Transparent;
			this.radioButtonRandomColor.Checked = true;
			this.radioButtonRandomColor.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.radioButtonRandomColor.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
			this.radioButtonRandomColor.Location = new System.Drawing.Point(3, 4);
			this.radioButtonRandomColor.Name = StringTable.GetString2(355086);
			this.radioButtonRandomColor.Size = new System.Drawing.Size(83, 16);
			this.radioButtonRandomColor.TabIndex = 84;
			this.radioButtonRandomColor.TabStop = true;
			this.radioButtonRandomColor.Text = StringTable.GetString2(390122);
			this.radioButtonRandomColor.UseVisualStyleBackColor = true;
			this.radioButtonRandomColor.CheckedChanged += new System.EventHandler(this.radioButtonChangeDir_CheckedChanged);
			// 
			// colorRangeBar
			// 
			this.colorRangeBar.BackColor = System.Drawing.Color.White;
			this.colorRangeBar.EndColor = System.Drawing.Color.FromArgb(160, 99, 227);
			this.colorRangeBar.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.colorRangeBar.Location = new System.Drawing.Point(91, 32);
			this.colorRangeBar.Margin = new System.Windows.Forms.Padding(0);
			this.colorRangeBar.MaxWidth = 18;
			this.colorRangeBar.Name = StringTable.GetString2(355124);
			this.colorRangeBar.Size = new System.Drawing.Size(174, 14);
			this.colorRangeBar.StartColor = System.Drawing.Color.FromArgb(124, 177, 254);
			this.colorRangeBar.TabIndex = 88;
			// 
			// labelColorRange
			// 
			this.labelColorRange.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelColorRange.ForeColor = System.Drawing.Color.FromArgb(18, 18, 18);
			this.labelColorRange.Location = new System.Drawing.Point(8, 37);
			this.labelColorRange.Name = StringTable.GetString2(144556);
			this.labelColorRange.Size = new System.Drawing.Size(63, 17);
			this.labelColorRange.TabIndex = 79;
			this.labelColorRange.Text = StringTable.GetString2(390136);
			// 
			// radioButtonColorChange
			// 
			this.radioButtonColorChange.AutoSize = true;
			this.radioButtonColorChange.BackColor = System.Drawing.Color.Transparent;
			this.radioButtonColorChange.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.radioButtonColorChange.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
			this.radioButtonColorChange.Location = new System.Drawing.Point(4, 29);
			this.radioButtonColorChange.Name = StringTable.GetString2(355040);
			this.radioButtonColorChange.Size = new System.Drawing.Size(86, 21);
			this.radioButtonColorChange.TabIndex = 84;
			this.radioButtonColorChange.Text = StringTable.GetString2(390152);
			this.radioButtonColorChange.UseVisualStyleBackColor = true;
			this.radioButtonColorChange.CheckedChanged += new System.EventHandler(this.radioButtonChangeDir_CheckedChanged);
			// 
			// radioButtonRandomAngle
			// 
			this.radioButtonRandomAngle.BackColor = System.Drawing.Color.Transparent;
			this.radioButtonRandomAngle.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.radioButtonRandomAngle.Location = new System.Drawing.Point(4, 28);
			this.radioButtonRandomAngle.Name = StringTable.GetString2(357364);
			this.radioButtonRandomAngle.Size = new System.Drawing.Size(71, 16);
			this.radioButtonRandomAngle.TabIndex = 84;
			this.radioButtonRandomAngle.Text = StringTable.GetString2(349282);
			this.radioButtonRandomAngle.UseVisualStyleBackColor = true;
			this.radioButtonRandomAngle.CheckedChanged += new System.EventHandler(this.radioButtonRotateMode_CheckedChanged);
			// 
			// radioButtonCounterclockwise
			// 
			this.radioButtonCounterclockwise.BackColor = System.Drawing.Color.Transparent;
			this.radioButtonCounterclockwise.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.radioButtonCounterclockwise.Location = new System.Drawing.Point(173, 3);
			this.radioButtonCounterclockwise.Name = StringTable.GetString2(390166);
			this.radioButtonCounterclockwise.Size = new System.Drawing.Size(83, 16);
			this.radioButtonCounterclockwise.TabIndex = 84;
			this.radioButtonCounterclockwise.Text = StringTable.GetString2(390200);
			this.radioButtonCounterclockwise.UseVisualStyleBackColor = true;
			this.radioButtonCounterclockwise.CheckedChanged += new System.EventHandler(this.radioButtonRotateMode_CheckedChanged);
			// 
			// radioButtonClockwise
			// 
			this.radioButtonClockwise.BackColor = System.Drawing.Color.Transparent;
			this.radioButtonClockwise.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.radioButtonClockwise.Location = new System.Drawing.Point(83, 3);
			this.radioButtonClockwise.Name = StringTable.GetString2(167980);
			this.radioButtonClockwise.Size = new System.Drawing.Size(83, 16);
			this.radioButtonClockwise.TabIndex = 84;
			this.radioButtonClockwise.Text = StringTable.GetString2(390214);
			this.radioButtonClockwise.UseVisualStyleBackColor = true;
			this.radioButtonClockwise.CheckedChanged += new System.EventHandler(this.radioButtonRotateMode_CheckedChanged);
			// 
			// radioButtonPresetRotate
			// 
			this.radioButtonPresetRotate.BackColor = System.Drawing.Color.Transparent;
			this.radioButtonPresetRotate.Checked = true;
			this.radioButtonPresetRotate.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.radioButtonPresetRotate.Location = new System.Drawing.Point(4, 3);
			this.radioButtonPresetRotate.Name = StringTable.GetString2(390228);
			this.radioButtonPresetRotate.Size = new System.Drawing.Size(71, 16);
			this.radioButtonPresetRotate.TabIndex = 84;
			this.radioButtonPresetRotate.TabStop = true;
			this.radioButtonPresetRotate.Text = StringTable.GetString2(171606);
			this.radioButtonPresetRotate.UseVisualStyleBackColor = true;
			this.radioButtonPresetRotate.CheckedChanged += new System.EventHandler(this.radioButtonRotateMode_CheckedChanged);
			// 
			// labelRotateStyle
			// 
			this.labelRotateStyle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelRotateStyle.ForeColor = System.Drawing.Color.FromArgb(18, 18, 18);
			this.labelRotateStyle.Location = new System.Drawing.Point(8, 37);
			this.labelRotateStyle.Name = StringTable.GetString2(132726);
			this.labelRotateStyle.Size = new System.Drawing.Size(63, 17);
			this.labelRotateStyle.TabIndex = 79;
			this.labelRotateStyle.Text = StringTable.GetString2(390256);
			// 
			// panelAuto
			// 
			this.panelAuto.Controls.Add(this.comboBoxRotateDir);
			this.panelAuto.Controls.Add(this.labelRotateDir);
			this.panelAuto.Location = new System.Drawing.Point(6, 97);
			this.panelAuto.Margin = new System.Windows.Forms.Padding(0);
			this.panelAuto.Name = "panelAuto";
			this.panelAuto.Size = new System.Drawing.Size(328, 32);
			this.panelAuto.TabIndex = 85;
			// 
			// comboBoxRotateDir
			// 
			this.comboBoxRotateDir.BackColor = System.Drawing.Color.White;
			this.comboBoxRotateDir.SetTag(null);
			this.comboBoxRotateDir.HoverBorderColor = System.Drawing.Color.Red;
			this.comboBoxRotateDir.BorderColor = System.Drawing.Color.DarkGray;
			this.comboBoxRotateDir.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.comboBoxRotateDir.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxRotateDir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.comboBoxRotateDir.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.comboBoxRotateDir.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
			this.comboBoxRotateDir.FormattingEnabled = true;
			this.comboBoxRotateDir.SetArrowColor(System.Drawing.Color.Black);
			this.comboBoxRotateDir.SetItemHeight(15);
			this.comboBoxRotateDir.Location = new System.Drawing.Point(72, 5);
			this.comboBoxRotateDir.MaxDropDownItems = 12;
			this.comboBoxRotateDir.Name = "comboBoxRotateDir";
			this.comboBoxRotateDir.SetHighlightColor(System.Drawing.Color.FromArgb(234, 234, 234));
			this.comboBoxRotateDir.Size = new System.Drawing.Size(152, 21);
			this.comboBoxRotateDir.TabIndex = 86;
			// 
			// labelRotateDir
			// 
			this.labelRotateDir.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelRotateDir.ForeColor = System.Drawing.Color.FromArgb(18, 18, 18);
			this.labelRotateDir.Location = new System.Drawing.Point(5, 7);
			this.labelRotateDir.Name = StringTable.GetString2(142686);
			this.labelRotateDir.Size = new System.Drawing.Size(63, 17);
			this.labelRotateDir.TabIndex = 79;
			this.labelRotateDir.Text = StringTable.GetString2(390334);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.labelAngleRange);
			this.panel1.Controls.Add(this.textBoxAngle);
			this.panel1.Location = new System.Drawing.Point(6, 98);
			this.panel1.Margin = new System.Windows.Forms.Padding(0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(333, 28);
			this.panel1.TabIndex = 85;
			// 
			// labelAngleRange
			// 
			this.labelAngleRange.ForeColor = System.Drawing.Color.FromArgb(18, 18, 18);
			this.labelAngleRange.Location = new System.Drawing.Point(3, 5);
			this.labelAngleRange.Name = StringTable.GetString2(145094);
			this.labelAngleRange.Size = new System.Drawing.Size(63, 17);
			this.labelAngleRange.TabIndex = 79;
			this.labelAngleRange.Text = StringTable.GetString2(390388);
			// 
			// textBoxAngle
			// 
			this.textBoxAngle.BoundControl = null;
			this.textBoxAngle.SetTagValue(null);
			this.textBoxAngle.LayoutType = Controls2.NumericUpDown2.LayoutKind.Range;
			this.textBoxAngle.DecimalPlaces = 2;
			this.textBoxAngle.ShowUnit = false;
			this.textBoxAngle.SetHideSelection(true);
			this.textBoxAngle.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.textBoxAngle.StepSize = 0.01F;
			this.textBoxAngle.ValueType = App.Controls2.NumericTextBox.InputType.Decimal;
			this.textBoxAngle.Location = new System.Drawing.Point(70, 3);
			this.textBoxAngle.Margin = new System.Windows.Forms.Padding(1);
			this.textBoxAngle.MaximumValue = 9999D;
			this.textBoxAngle.SetMaxLength(32767);
			this.textBoxAngle.MinimumValue = 1D;
			this.textBoxAngle.MinimumSize = new System.Drawing.Size(0, 18);
			this.textBoxAngle.MixedState = false;
			this.textBoxAngle.SetMultiline(true);
			this.textBoxAngle.Name = StringTable.GetString2(167764);
			this.textBoxAngle.Size = new System.Drawing.Size(140, 21);
			this.textBoxAngle.UnitSuffix = "";
			this.textBoxAngle.TabIndex = 83;
			this.textBoxAngle.Text = StringTable.GetString2(390404);
			this.textBoxAngle.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
			this.textBoxAngle.TextColor = System.Drawing.SystemColors.WindowText;
			this.textBoxAngle.AddValueChangedHandler(new System.EventHandler(this.textBoxAngle_ValueChanged));
			// 
			// checkBoxUnit
			// 
			this.checkBoxUnit.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxUnit.BindData = null;
			this.checkBoxUnit.BRectangle = true;
			this.checkBoxUnit.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.checkBoxUnit.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
			this.checkBoxUnit.Location = new System.Drawing.Point(81, 103);
			this.checkBoxUnit.Name = "checkBoxUnit";
			this.checkBoxUnit.Size = new System.Drawing.Size(96, 16);
			this.checkBoxUnit.TabIndex = 89;
			this.checkBoxUnit.Text = "按单排匹配";
			this.checkBoxUnit.UseVisualStyleBackColor = true;
			// 
			// radioButtonRandomZoom
			// 
			this.radioButtonRandomZoom.BackColor = System.Drawing.Color.Transparent;
			this.radioButtonRandomZoom.Checked = true;
			this.radioButtonRandomZoom.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.radioButtonRandomZoom.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
			this.radioButtonRandomZoom.Location = new System.Drawing.Point(79, 9);
			this.radioButtonRandomZoom.Name = StringTable.GetString2(390470);
			this.radioButtonRandomZoom.Size = new System.Drawing.Size(71, 16);
			this.radioButtonRandomZoom.TabIndex = 84;
			this.radioButtonRandomZoom.TabStop = true;
			this.radioButtonRandomZoom.Text = StringTable.GetString2(390496);
			this.radioButtonRandomZoom.UseVisualStyleBackColor = true;
			this.radioButtonRandomZoom.CheckedChanged += new System.EventHandler(this.radioButtonZoomMode_CheckedChanged);
			// 
			// radioButtonFixedZoom
			// 
			this.radioButtonFixedZoom.BackColor = System.Drawing.Color.Transparent;
			this.radioButtonFixedZoom.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.radioButtonFixedZoom.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
			this.radioButtonFixedZoom.Location = new System.Drawing.Point(165, 9);
			this.radioButtonFixedZoom.Name = StringTable.GetString2(390508);
			this.radioButtonFixedZoom.Size = new System.Drawing.Size(71, 16);
			this.radioButtonFixedZoom.TabIndex = 84;
			this.radioButtonFixedZoom.Text = StringTable.GetString2(390536);
			this.radioButtonFixedZoom.UseVisualStyleBackColor = true;
			this.radioButtonFixedZoom.CheckedChanged += new System.EventHandler(this.radioButtonZoomMode_CheckedChanged);
			// 
			// labelHeightSuffix
			// 
			this.labelHeightSuffix.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelHeightSuffix.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
			this.labelHeightSuffix.Location = new System.Drawing.Point(245, 71);
			this.labelHeightSuffix.Name = StringTable.GetString2(144640);
			this.labelHeightSuffix.Size = new System.Drawing.Size(19, 17);
			this.labelHeightSuffix.TabIndex = 79;
			this.labelHeightSuffix.Text = StringTable.GetString2(121688);
			// 
			// labelWidthSuffix
			// 
			this.labelWidthSuffix.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelWidthSuffix.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
			this.labelWidthSuffix.Location = new System.Drawing.Point(243, 43);
			this.labelWidthSuffix.Name = StringTable.GetString2(145290);
			this.labelWidthSuffix.Size = new System.Drawing.Size(19, 17);
			this.labelWidthSuffix.TabIndex = 79;
			this.labelWidthSuffix.Text = StringTable.GetString2(121688);
			// 
			// labelZoomMatch
			// 
			this.labelZoomMatch.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelZoomMatch.Location = new System.Drawing.Point(8, 104);
			this.labelZoomMatch.Name = StringTable.GetString2(144020);
			this.labelZoomMatch.Size = new System.Drawing.Size(63, 17);
			this.labelZoomMatch.TabIndex = 79;
			this.labelZoomMatch.Text = StringTable.GetString2(390548);
			// 
			// labelZoomSize
			// 
			this.labelZoomSize.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelZoomSize.Location = new System.Drawing.Point(8, 38);
			this.labelZoomSize.Name = StringTable.GetString2(144270);
			this.labelZoomSize.Size = new System.Drawing.Size(63, 17);
			this.labelZoomSize.TabIndex = 79;
			this.labelZoomSize.Text = StringTable.GetString2(390564);
			// 
			// labelZoomMode
			// 
			this.labelZoomMode.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelZoomMode.Location = new System.Drawing.Point(8, 9);
			this.labelZoomMode.Name = StringTable.GetString2(144130);
			this.labelZoomMode.Size = new System.Drawing.Size(63, 17);
			this.labelZoomMode.TabIndex = 79;
			this.labelZoomMode.Text = StringTable.GetString2(390580);
			// 
			// textBoxHeight
			// 
			this.textBoxHeight.BoundControl = null;
			this.textBoxHeight.SetTagValue(null);
			this.textBoxHeight.LayoutType = Controls2.NumericUpDown2.LayoutKind.Default;
			this.textBoxHeight.DecimalPlaces = 2;
			this.textBoxHeight.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.textBoxHeight.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
			this.textBoxHeight.ShowUnit = false;
			this.textBoxHeight.SetHideSelection(true);
			this.textBoxHeight.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.textBoxHeight.StepSize = 0.01F;
			this.textBoxHeight.ValueType = App.Controls2.NumericTextBox.InputType.Decimal;
			this.textBoxHeight.Location = new System.Drawing.Point(134, 68);
			this.textBoxHeight.Margin = new System.Windows.Forms.Padding(1);
			this.textBoxHeight.MaximumValue = 9999D;
			this.textBoxHeight.SetMaxLength(32767);
			this.textBoxHeight.MinimumValue = 1D;
			this.textBoxHeight.MinimumSize = new System.Drawing.Size(0, 18);
			this.textBoxHeight.MixedState = false;
			this.textBoxHeight.SetMultiline(true);
			this.textBoxHeight.Name = StringTable.GetString2(390596);
			this.textBoxHeight.Size = new System.Drawing.Size(108, 23);
			this.textBoxHeight.UnitSuffix = "";
			this.textBoxHeight.TabIndex = 83;
			this.textBoxHeight.Text = StringTable.GetString2(57762);
			this.textBoxHeight.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
			this.textBoxHeight.TextColor = System.Drawing.SystemColors.WindowText;
			this.textBoxHeight.AddValueChangedHandler(new System.EventHandler(this.textBoxZoom_ValueChanged));
			// 
			// textBoxWidth
			// 
			this.textBoxWidth.BoundControl = null;
			this.textBoxWidth.SetTagValue(null);
			this.textBoxWidth.LayoutType = Controls2.NumericUpDown2.LayoutKind.Default;
			this.textBoxWidth.DecimalPlaces = 2;
			this.textBoxWidth.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.textBoxWidth.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
			this.textBoxWidth.ShowUnit = false;
			this.textBoxWidth.SetHideSelection(true);
			this.textBoxWidth.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.textBoxWidth.StepSize = 0.01F;
			this.textBoxWidth.ValueType = App.Controls2.NumericTextBox.InputType.Decimal;
			this.textBoxWidth.Location = new System.Drawing.Point(134, 39);
			this.textBoxWidth.Margin = new System.Windows.Forms.Padding(1);
			this.textBoxWidth.MaximumValue = 9999D;
			this.textBoxWidth.SetMaxLength(32767);
			this.textBoxWidth.MinimumValue = 1D;
			this.textBoxWidth.MinimumSize = new System.Drawing.Size(0, 18);
			this.textBoxWidth.MixedState = false;
			this.textBoxWidth.SetMultiline(true);
			this.textBoxWidth.Name = StringTable.GetString2(390626);
			this.textBoxWidth.Size = new System.Drawing.Size(108, 23);
			this.textBoxWidth.UnitSuffix = "";
			this.textBoxWidth.TabIndex = 83;
			this.textBoxWidth.Text = StringTable.GetString2(57762);
			this.textBoxWidth.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
			this.textBoxWidth.TextColor = System.Drawing.SystemColors.WindowText;
			this.textBoxWidth.AddValueChangedHandler(new System.EventHandler(this.textBoxZoom_ValueChanged));
			// 
			// checkBoxHeight
			// 
			this.checkBoxHeight.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxHeight.BindData = null;
			this.checkBoxHeight.BRectangle = true;
			this.checkBoxHeight.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.checkBoxHeight.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
			this.checkBoxHeight.Location = new System.Drawing.Point(81, 69);
			this.checkBoxHeight.Name = StringTable.GetString2(390654);
			this.checkBoxHeight.Size = new System.Drawing.Size(48, 16);
			this.checkBoxHeight.TabIndex = 89;
			this.checkBoxHeight.Text = StringTable.GetString2(371764);
			this.checkBoxHeight.UseVisualStyleBackColor = true;
			// 
			// checkBoxWidth
			// 
			this.checkBoxWidth.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxWidth.BindData = null;
			this.checkBoxWidth.BRectangle = true;
			this.checkBoxWidth.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.checkBoxWidth.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
			this.checkBoxWidth.Location = new System.Drawing.Point(82, 41);
			this.checkBoxWidth.Name = StringTable.GetString2(390684);
			this.checkBoxWidth.Size = new System.Drawing.Size(48, 16);
			this.checkBoxWidth.TabIndex = 89;
			this.checkBoxWidth.Text = StringTable.GetString2(371772);
			this.checkBoxWidth.UseVisualStyleBackColor = true;
			// 
			// checkBoxMediaOut
			// 
			this.checkBoxMediaOut.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxMediaOut.BindData = null;
			this.checkBoxMediaOut.BRectangle = true;
			this.checkBoxMediaOut.Checked = true;
			this.checkBoxMediaOut.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxMediaOut.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.checkBoxMediaOut.Location = new System.Drawing.Point(216, 219);
			this.checkBoxMediaOut.Name = "checkBoxMediaOut";
			this.checkBoxMediaOut.Size = new System.Drawing.Size(68, 16);
			this.checkBoxMediaOut.TabIndex = 89;
			this.checkBoxMediaOut.Text = "生效预览";
			this.checkBoxMediaOut.UseVisualStyleBackColor = true;
			// 
			// tabPageZoom
			// 
			this.tabPageZoom.Controls.Add(this.checkBoxUnit);
			this.tabPageZoom.Controls.Add(this.radioButtonRandomZoom);
			this.tabPageZoom.Controls.Add(this.labelZoomMode);
			this.tabPageZoom.Controls.Add(this.radioButtonFixedZoom);
			this.tabPageZoom.Controls.Add(this.checkBoxWidth);
			this.tabPageZoom.Controls.Add(this.labelHeightSuffix);
			this.tabPageZoom.Controls.Add(this.checkBoxHeight);
			this.tabPageZoom.Controls.Add(this.labelWidthSuffix);
			this.tabPageZoom.Controls.Add(this.textBoxWidth);
			this.tabPageZoom.Controls.Add(this.labelZoomMatch);
			this.tabPageZoom.Controls.Add(this.textBoxHeight);
			this.tabPageZoom.Controls.Add(this.labelZoomSize);
			this.tabPageZoom.Location = new System.Drawing.Point(4, 29);
			this.tabPageZoom.Name = StringTable.GetString2(221420);
			this.tabPageZoom.Size = new System.Drawing.Size(383, 147);
			this.tabPageZoom.TabIndex = 2;
			this.tabPageZoom.Text = StringTable.GetString2(390744);
			this.tabPageZoom.UseVisualStyleBackColor = true;
			// 
			// tabPageRotate
			// 
			this.tabPageRotate.Controls.Add(this.panelRotateMode);
			this.tabPageRotate.Controls.Add(this.radioButtonRotateStep);
			this.tabPageRotate.Controls.Add(this.radioButtonRotateSmooth);
			this.tabPageRotate.Controls.Add(this.labelRotateChangeMode);
			this.tabPageRotate.Controls.Add(this.labelRotateStyle);
			this.tabPageRotate.Controls.Add(this.panel1);
			this.tabPageRotate.Controls.Add(this.panelAuto);
			this.tabPageRotate.Location = new System.Drawing.Point(4, 29);
			this.tabPageRotate.Name = StringTable.GetString2(390756);
			this.tabPageRotate.Size = new System.Drawing.Size(383, 137);
			this.tabPageRotate.TabIndex = 1;
			this.tabPageRotate.Text = StringTable.GetString2(390786);
			this.tabPageRotate.UseVisualStyleBackColor = true;
			// 
			// panelRotateMode
			// 
			this.panelRotateMode.Controls.Add(this.radioButtonPresetRotate);
			this.panelRotateMode.Controls.Add(this.radioButtonRandomAngle);
			this.panelRotateMode.Controls.Add(this.radioButtonClockwise);
			this.panelRotateMode.Controls.Add(this.radioButtonCounterclockwise);
			this.panelRotateMode.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
			this.panelRotateMode.Location = new System.Drawing.Point(76, 37);
			this.panelRotateMode.Name = StringTable.GetString2(133030);
			this.panelRotateMode.Size = new System.Drawing.Size(265, 50);
			this.panelRotateMode.TabIndex = 91;
			// 
			// radioButtonRotateStep
			// 
			this.radioButtonRotateStep.BackColor = System.Drawing.Color.Transparent;
			this.radioButtonRotateStep.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.radioButtonRotateStep.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
			this.radioButtonRotateStep.Location = new System.Drawing.Point(162, 8);
			this.radioButtonRotateStep.Name = StringTable.GetString2(390798);
			this.radioButtonRotateStep.Size = new System.Drawing.Size(71, 16);
			this.radioButtonRotateStep.TabIndex = 90;
			this.radioButtonRotateStep.Text = StringTable.GetString2(390008);
			this.radioButtonRotateStep.UseVisualStyleBackColor = true;
			// 
			// radioButtonRotateSmooth
			// 
			this.radioButtonRotateSmooth.BackColor = System.Drawing.Color.Transparent;
			this.radioButtonRotateSmooth.Checked = true;
			this.radioButtonRotateSmooth.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.radioButtonRotateSmooth.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
			this.radioButtonRotateSmooth.Location = new System.Drawing.Point(79, 8);
			this.radioButtonRotateSmooth.Name = StringTable.GetString2(390838);
			this.radioButtonRotateSmooth.Size = new System.Drawing.Size(71, 16);
			this.radioButtonRotateSmooth.TabIndex = 89;
			this.radioButtonRotateSmooth.TabStop = true;
			this.radioButtonRotateSmooth.Text = StringTable.GetString2(390052);
			this.radioButtonRotateSmooth.UseVisualStyleBackColor = true;
			// 
			// labelRotateChangeMode
			// 
			this.labelRotateChangeMode.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelRotateChangeMode.ForeColor = System.Drawing.Color.FromArgb(18, 18, 18);
			this.labelRotateChangeMode.Location = new System.Drawing.Point(8, 9);
			this.labelRotateChangeMode.Name = StringTable.GetString2(145026);
			this.labelRotateChangeMode.Size = new System.Drawing.Size(63, 17);
			this.labelRotateChangeMode.TabIndex = 88;
			this.labelRotateChangeMode.Text = StringTable.GetString2(390064);
			// 
			// tabPageColor
			// 
			this.tabPageColor.Controls.Add(this.panelColorMode);
			this.tabPageColor.Controls.Add(this.radioButtonColorStep);
			this.tabPageColor.Controls.Add(this.radioButtonColorSmooth);
			this.tabPageColor.Controls.Add(this.labelColorChangeMode);
			this.tabPageColor.Controls.Add(this.labelColorRange);
			this.tabPageColor.Location = new System.Drawing.Point(4, 29);
			this.tabPageColor.Name = StringTable.GetString2(390876);
			this.tabPageColor.Size = new System.Drawing.Size(383, 147);
			this.tabPageColor.TabIndex = 0;
			this.tabPageColor.Text = StringTable.GetString2(390904);
			this.tabPageColor.UseVisualStyleBackColor = true;
			// 
			// panelColorMode
			// 
			this.panelColorMode.Controls.Add(this.colorRangeBar);
			this.panelColorMode.Controls.Add(this.checkBoxbColor);
			this.panelColorMode.Controls.Add(this.radioButtonRandomColor);
			this.panelColorMode.Controls.Add(this.radioButtonColorChange);
			this.panelColorMode.Location = new System.Drawing.Point(75, 35);
			this.panelColorMode.Name = StringTable.GetString2(146706);
			this.panelColorMode.Size = new System.Drawing.Size(272, 83);
			this.panelColorMode.TabIndex = 90;
			// 
			// tabControl
			// 
			this.tabControl.AutoAdjustWidth = false;
			this.tabControl.Controls.Add(this.tabPageColor);
			this.tabControl.Controls.Add(this.tabPageRotate);
			this.tabControl.Controls.Add(this.tabPageZoom);
			this.tabControl.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.tabControl.ItemSize = new System.Drawing.Size(73, 25);
			this.tabControl.SetItemOffset(0);
			this.tabControl.Location = new System.Drawing.Point(3, 30);
			this.tabControl.MinItemWidth = 30;
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.SelectedTabFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.tabControl.ShowBorder = false;
			this.tabControl.Size = new System.Drawing.Size(391, 170);
			this.tabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			this.tabControl.BottomBorderColor = System.Drawing.Color.White;
			this.tabControl.BottomBorderLeftMargin = 100;
			this.tabControl.BottomBorderWidth = 3;
			this.tabControl.BottomBorderRightMargin = 1;
			this.tabControl.ItemsSelectable = false;
			this.tabControl.ControlBackColor = System.Drawing.Color.White;
			this.tabControl.SeparatorColor = System.Drawing.Color.FromArgb(164, 164, 164);
			this.tabControl.TabIndex = 90;
			this.tabControl.ItemBorderColor = System.Drawing.Color.Black;
			this.tabControl.SelectedItemBorderColor = System.Drawing.Color.Black;
			this.tabControl.SeparatorMargin = 0;
			this.tabControl.ShowBottomBorder = true;
			this.tabControl.ShowItems = true;
			this.tabControl.ShowSelectionLine = false;
			this.tabControl.SelectionLineColor = System.Drawing.Color.OrangeRed;
			this.tabControl.ShowCenterLine = true;
			this.tabControl.SeparatorWidth = 0F;
			this.tabControl.TagBackColor = System.Drawing.Color.White;
			this.tabControl.TagSelectedBackColor = System.Drawing.Color.YellowGreen;
			this.tabControl.TagSelectedTextColor = System.Drawing.Color.FromArgb(235, 94, 71);
			this.tabControl.TagTextColor = System.Drawing.Color.FromArgb(66, 66, 66);
			this.tabControl.TabPageLineLeftMargin = 0;
			this.tabControl.TabPageLineRightMargin = 0;
			this.tabControl.TabPageLineColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.tabControl.TabPageLineWidth = 1;
			this.tabControl.TextSpacing = 6;
			this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ButtonTopMargin = 1;
			this.ClientSize = new System.Drawing.Size(395, 257);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.animBtn_OK);
			this.Controls.Add(this.checkBoxMediaOut);
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = StringTable.GetString2(390938);
			this.ShowTitleDivider = false;
			this.Text = StringTable.GetString2(390978);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.Controls.SetChildIndex(this.checkBoxMediaOut, 0);
			this.Controls.SetChildIndex(this.animBtn_OK, 0);
			this.Controls.SetChildIndex(this.tabControl, 0);
			((System.ComponentModel.ISupportInitialize)(this.animBtn_OK)).EndInit();
			this.panelAuto.ResumeLayout(false);
			this.panelAuto.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.tabPageZoom.ResumeLayout(false);
			this.tabPageZoom.PerformLayout();
			this.tabPageRotate.ResumeLayout(false);
			this.tabPageRotate.PerformLayout();
			this.panelRotateMode.ResumeLayout(false);
			this.tabPageColor.ResumeLayout(false);
			this.tabPageColor.PerformLayout();
			this.panelColorMode.ResumeLayout(false);
			this.panelColorMode.PerformLayout();
			this.tabControl.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		private App.Controls.RoundedButton animBtn_OK;
		private SyvoMex.QuickControl.AnimRadioButton radioButtonColorStep;
		private SyvoMex.QuickControl.AnimRadioButton radioButtonColorSmooth;
		private Labels.DefaultLabel labelColorChangeMode;
		private SyvoMex.AnimCheckBox checkBoxbColor;
		private SyvoMex.QuickControl.AnimRadioButton radioButtonRandomColor;
		private ColorRangeControls.ColorRangeBar colorRangeBar;
		private Labels.DefaultLabel labelColorRange;
		private SyvoMex.QuickControl.AnimRadioButton radioButtonColorChange;
		private SyvoMex.QuickControl.AnimRadioButton radioButtonCounterclockwise;
		private SyvoMex.QuickControl.AnimRadioButton radioButtonClockwise;
		private SyvoMex.QuickControl.AnimRadioButton radioButtonPresetRotate;
		private Labels.DefaultLabel labelRotateStyle;
		private SyvoMex.QuickControl.AnimRadioButton radioButtonRandomAngle;
		private Labels.DefaultLabel labelRotateDir;
		private System.Windows.Forms.Panel panel1;
		private Labels.DefaultLabel labelAngleRange;
		private Controls2.NumericUpDown2 textBoxAngle;
		private global::Controls.FlatComboBox comboBoxRotateDir;
		private System.Windows.Forms.Panel panelAuto;
		private Controls2.NumericUpDown2 textBoxWidth;
		private SyvoMex.QuickControl.AnimRadioButton radioButtonFixedZoom;
		private SyvoMex.QuickControl.AnimRadioButton radioButtonRandomZoom;
		private Labels.DefaultLabel labelZoomMode;
		private Labels.DefaultLabel labelZoomMatch;
		private Labels.DefaultLabel labelZoomSize;
		private Controls2.NumericUpDown2 textBoxHeight;
		private SyvoMex.AnimCheckBox checkBoxUnit;
		private SyvoMex.AnimCheckBox checkBoxHeight;
		private SyvoMex.AnimCheckBox checkBoxWidth;
		private SyvoMex.AnimCheckBox checkBoxMediaOut;
		private Labels.DefaultLabel labelHeightSuffix;
		private Labels.DefaultLabel labelWidthSuffix;
		private System.Windows.Forms.TabPage tabPageZoom;
		private System.Windows.Forms.TabPage tabPageRotate;
		private System.Windows.Forms.TabPage tabPageColor;
		private StyledTabControls.StyledTabControl tabControl;
		private SyvoMex.QuickControl.AnimRadioButton radioButtonRotateStep;
		private SyvoMex.QuickControl.AnimRadioButton radioButtonRotateSmooth;
		private Labels.DefaultLabel labelRotateChangeMode;
		private System.Windows.Forms.Panel panelRotateMode;
		private System.Windows.Forms.Panel panelColorMode;
	}
}
