using System.Collections.Generic;
namespace PptAnimationTools
{
    partial class AnimationEffectsDialog
    {
        private List<Microsoft.Office.Interop.PowerPoint.Effect> slideEffects = new List<Microsoft.Office.Interop.PowerPoint.Effect>();

        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// 設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnimationEffectsDialog));
            this.contentPanel = new System.Windows.Forms.Panel();
            this.effectListPanel = new App.Layout.DesignPanel();
            this.effectListBox = new CheckedListControls.ColoredCheckedListBox();
            this.effectOrderLabel = new Labels.DefaultLabel();
            this.repeatCountBox = new Controls2.NumericUpDown2();
            this.effectListLabel = new Labels.DefaultLabel();
            this.moveDownButton = new ButtonControls2.StatefulButton();
            this.moveUpButton = new ButtonControls2.StatefulButton();
            this.hideModePanel = new App.Layout.DesignPanel();
            this.hideCustomRadio = new SyvoMex.QuickControl.AnimRadioButton();
            this.hideNoneRadio = new SyvoMex.QuickControl.AnimRadioButton();
            this.playCountPanel = new App.Layout.DesignPanel();
            this.repeatPlayRadio = new SyvoMex.QuickControl.AnimRadioButton();
            this.playOnceRadio = new SyvoMex.QuickControl.AnimRadioButton();
            this.playModeLabel = new Labels.DefaultLabel();
            this.autoReverseLabel = new Labels.DefaultLabel();
            this.hideModeLabel = new Labels.DefaultLabel();
            this.playCountLabel = new Labels.DefaultLabel();
            this.hideDelayBox = new Controls2.NumericUpDown2();
            this.durationLabel = new Labels.DefaultLabel();
            this.repeatDurationBox = new Controls2.NumericUpDown2();
            this.autoReverseCheckBox = new SyvoMex.AnimCheckBox();
            this.useExistingRadio = new SyvoMex.QuickControl.AnimRadioButton();
            this.createNewRadio = new SyvoMex.QuickControl.AnimRadioButton();
            this.okButton = new App.Controls.RoundedButton();
            this.contentPanel.SuspendLayout();
            this.effectListPanel.SuspendLayout();
            this.hideModePanel.SuspendLayout();
            this.playCountPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.BackColor = System.Drawing.Color.White;
            this.contentPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.contentPanel.Controls.Add(this.effectListPanel);
            this.contentPanel.Controls.Add(this.effectOrderLabel);
            this.contentPanel.Controls.Add(this.repeatCountBox);
            this.contentPanel.Controls.Add(this.effectListLabel);
            this.contentPanel.Controls.Add(this.moveDownButton);
            this.contentPanel.Controls.Add(this.moveUpButton);
            this.contentPanel.Controls.Add(this.hideModePanel);
            this.contentPanel.Controls.Add(this.playCountPanel);
            this.contentPanel.Controls.Add(this.playModeLabel);
            this.contentPanel.Controls.Add(this.autoReverseLabel);
            this.contentPanel.Controls.Add(this.hideModeLabel);
            this.contentPanel.Controls.Add(this.playCountLabel);
            this.contentPanel.Controls.Add(this.hideDelayBox);
            this.contentPanel.Controls.Add(this.durationLabel);
            this.contentPanel.Controls.Add(this.repeatDurationBox);
            this.contentPanel.Controls.Add(this.autoReverseCheckBox);
            this.contentPanel.Controls.Add(this.useExistingRadio);
            this.contentPanel.Controls.Add(this.createNewRadio);
            this.contentPanel.Location = new System.Drawing.Point(12, 44);
            this.contentPanel.Name = "panel1";
            this.contentPanel.Size = new System.Drawing.Size(499, 213);
            this.contentPanel.TabIndex = 35;
            // 
            // effectListPanel
            // 
            this.effectListPanel.DrawBottomLine = true;
            this.effectListPanel.BorderColor = System.Drawing.Color.FromArgb(216, 216, 216);
            this.effectListPanel.DrawLeftLine = true;
            this.effectListPanel.DrawRightLine = true;
            this.effectListPanel.DrawTopLine = true;
            this.effectListPanel.ShowBorder = true;
            this.effectListPanel.BorderWidth = 2;
            this.effectListPanel.Controls.Add(this.effectListBox);
            this.effectListPanel.Location = new System.Drawing.Point(277, 27);
            this.effectListPanel.Name = "animBackPanel1";
            this.effectListPanel.BottomBorderOffset = 0;
            this.effectListPanel.RightBorderOffset = 0;
            this.effectListPanel.Padding = new System.Windows.Forms.Padding(1);
            this.effectListPanel.Size = new System.Drawing.Size(194, 178);
            this.effectListPanel.TabIndex = 80;
            // 
            // effectListBox
            // 
            this.effectListBox.BackColor = System.Drawing.Color.White;
            this.effectListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.effectListBox.CheckOnClick = true;
            this.effectListBox.ComplexItems = false;
            this.effectListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.effectListBox.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.effectListBox.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.effectListBox.FormattingEnabled = true;
            this.effectListBox.ItemBackColor = System.Drawing.Color.White;
            this.effectListBox.SelectedBackColor = System.Drawing.Color.FromArgb(251, 211, 205);
            this.effectListBox.Location = new System.Drawing.Point(1, 1);
            this.effectListBox.Margin = new System.Windows.Forms.Padding(1);
            this.effectListBox.Name = "listBox1";
            this.effectListBox.Size = new System.Drawing.Size(192, 176);
            this.effectListBox.TabIndex = 73;
            this.effectListBox.ItemTextColor = System.Drawing.Color.FromArgb(123, 123, 123);
            this.effectListBox.SelectedTextColor = System.Drawing.Color.FromArgb(66, 66, 66);
            // 
            // effectOrderLabel
            // 
            this.effectOrderLabel.BackColor = System.Drawing.Color.Transparent;
            this.effectOrderLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.effectOrderLabel.Font = new System.Drawing.Font("微軟正黑體", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.effectOrderLabel.Location = new System.Drawing.Point(265, 4);
            this.effectOrderLabel.Margin = new System.Windows.Forms.Padding(0);
            this.effectOrderLabel.Name = "animLabel10";
            this.effectOrderLabel.Size = new System.Drawing.Size(65, 21);
            this.effectOrderLabel.TabIndex = 79;
            this.effectOrderLabel.Text = "動畫順序:";
            // 
            // repeatCountBox
            // 
            this.repeatCountBox.BoundControl = null;
            this.repeatCountBox.SetTagValue(null);
            this.repeatCountBox.LayoutType = Controls2.NumericUpDown2.LayoutKind.Underline;
            this.repeatCountBox.DecimalPlaces = 2;
            this.repeatCountBox.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.repeatCountBox.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.repeatCountBox.ShowUnit = true;
            this.repeatCountBox.SetHideSelection(true);
            this.repeatCountBox.StepSize = 1F;
            this.repeatCountBox.ValueType = App.Controls2.NumericTextBox.InputType.Integer;
            this.repeatCountBox.Location = new System.Drawing.Point(77, 56);
            this.repeatCountBox.Margin = new System.Windows.Forms.Padding(1);
            this.repeatCountBox.MaximumValue = 9999D;
            this.repeatCountBox.SetMaxLength(32767);
            this.repeatCountBox.MinimumValue = 1D;
            this.repeatCountBox.MinimumSize = new System.Drawing.Size(0, 18);
            this.repeatCountBox.MixedState = false;
            this.repeatCountBox.SetMultiline(true);
            this.repeatCountBox.Name = "animComboBox5";
            this.repeatCountBox.Size = new System.Drawing.Size(175, 20);
            this.repeatCountBox.UnitSuffix = Resources3.StringTable.GetString2(384130);
            this.repeatCountBox.TabIndex = 75;
            this.repeatCountBox.Text = "page1";
            this.repeatCountBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.repeatCountBox.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // effectListLabel
            // 
            this.effectListLabel.BackColor = System.Drawing.Color.Transparent;
            this.effectListLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.effectListLabel.Font = new System.Drawing.Font("微軟正黑體", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.effectListLabel.Location = new System.Drawing.Point(7, 4);
            this.effectListLabel.Margin = new System.Windows.Forms.Padding(0);
            this.effectListLabel.Name = "animLabel9";
            this.effectListLabel.Size = new System.Drawing.Size(65, 21);
            this.effectListLabel.TabIndex = 77;
            this.effectListLabel.Text = "動畫列表";
            // 
            // moveDownButton
            // 
            this.moveDownButton.BackColor = System.Drawing.Color.Transparent;
            this.moveDownButton.BackgroundImage = App.Images.ImageResources2.GetBitmap38();
            this.moveDownButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.moveDownButton.DisabledImage = App.Images.ImageResources2.GetBitmap38();
            this.moveDownButton.HoverImage = App.Images.ImageResources2.GetBitmap38();
            this.moveDownButton.NormalImage = App.Images.ImageResources2.GetBitmap38();
            this.moveDownButton.PressedImage = App.Images.ImageResources2.GetDownPressedImage();
            this.moveDownButton.DisabledBorderColor = System.Drawing.Color.FromArgb(246, 246, 246);
            this.moveDownButton.DisabledBackColor = System.Drawing.Color.Transparent;
            this.moveDownButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.moveDownButton.FlatAppearance.BorderSize = 0;
            this.moveDownButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.moveDownButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(251, 211, 205);
            this.moveDownButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 241, 239);
            this.moveDownButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.moveDownButton.ForeColor = System.Drawing.Color.Transparent;
            this.moveDownButton.HoverBorderColor = System.Drawing.Color.FromArgb(231, 110, 89);
            this.moveDownButton.HoverBackColor = System.Drawing.Color.Transparent;
            this.moveDownButton.Location = new System.Drawing.Point(477, 186);
            this.moveDownButton.Margin = new System.Windows.Forms.Padding(0);
            this.moveDownButton.Name = "animButton7";
            this.moveDownButton.NormalBorderColor = System.Drawing.Color.White;
            this.moveDownButton.NormalBackColor = System.Drawing.Color.Transparent;
            this.moveDownButton.PressedBorderColor = System.Drawing.Color.FromArgb(231, 110, 89);
            this.moveDownButton.PressedBackColor = System.Drawing.Color.Transparent;
            this.moveDownButton.ShowBorder = false;
            this.moveDownButton.ShowBackColor = false;
            this.moveDownButton.Size = new System.Drawing.Size(18, 18);
            this.moveDownButton.TabIndex = 66;
            this.moveDownButton.UseVisualStyleBackColor = false;
            this.moveDownButton.Click += new System.EventHandler(this.MoveDownButton_Click);
            // 
            // moveUpButton
            // 
            this.moveUpButton.BackColor = System.Drawing.Color.Transparent;
            this.moveUpButton.BackgroundImage = App.Images.ImageResources2.ImageResource38();
            this.moveUpButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.moveUpButton.DisabledImage = App.Images.ImageResources2.ImageResource39();
            this.moveUpButton.HoverImage = App.Images.ImageResources2.ImageResource38();
            this.moveUpButton.NormalImage = App.Images.ImageResources2.ImageResource38();
            this.moveUpButton.PressedImage = App.Images.ImageResources2.ImageResource38();
            this.moveUpButton.DisabledBorderColor = System.Drawing.Color.FromArgb(246, 246, 246);
            this.moveUpButton.DisabledBackColor = System.Drawing.Color.Transparent;
            this.moveUpButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.moveUpButton.FlatAppearance.BorderSize = 0;
            this.moveUpButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.moveUpButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(251, 211, 205);
            this.moveUpButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 241, 239);
            this.moveUpButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.moveUpButton.ForeColor = System.Drawing.Color.Transparent;
            this.moveUpButton.HoverBorderColor = System.Drawing.Color.FromArgb(231, 110, 89);
            this.moveUpButton.HoverBackColor = System.Drawing.Color.Transparent;
            this.moveUpButton.Location = new System.Drawing.Point(477, 163);
            this.moveUpButton.Margin = new System.Windows.Forms.Padding(0);
            this.moveUpButton.Name = "animButton6";
            this.moveUpButton.NormalBorderColor = System.Drawing.Color.White;
            this.moveUpButton.NormalBackColor = System.Drawing.Color.Transparent;
            this.moveUpButton.PressedBorderColor = System.Drawing.Color.FromArgb(231, 110, 89);
            this.moveUpButton.PressedBackColor = System.Drawing.Color.Transparent;
            this.moveUpButton.ShowBorder = false;
            this.moveUpButton.ShowBackColor = false;
            this.moveUpButton.Size = new System.Drawing.Size(18, 18);
            this.moveUpButton.TabIndex = 65;
            this.moveUpButton.UseVisualStyleBackColor = false;
            this.moveUpButton.Click += new System.EventHandler(this.MoveUpButton_Click);
            // 
            // hideModePanel
            // 
            this.hideModePanel.DrawBottomLine = true;
            this.hideModePanel.BorderColor = System.Drawing.Color.FromArgb(216, 216, 216);
            this.hideModePanel.DrawLeftLine = true;
            this.hideModePanel.DrawRightLine = true;
            this.hideModePanel.DrawTopLine = true;
            this.hideModePanel.ShowBorder = false;
            this.hideModePanel.BorderWidth = 2;
            this.hideModePanel.Controls.Add(this.hideCustomRadio);
            this.hideModePanel.Controls.Add(this.hideNoneRadio);
            this.hideModePanel.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.hideModePanel.Location = new System.Drawing.Point(76, 134);
            this.hideModePanel.Name = "animBackPanel2";
            this.hideModePanel.BottomBorderOffset = 0;
            this.hideModePanel.RightBorderOffset = 0;
            this.hideModePanel.Size = new System.Drawing.Size(124, 23);
            this.hideModePanel.TabIndex = 37;
            // 
            // hideCustomRadio
            // 
            this.hideCustomRadio.BackColor = System.Drawing.Color.Transparent;
            this.hideCustomRadio.Font = new System.Drawing.Font("微軟正黑體", 9F);
            this.hideCustomRadio.Location = new System.Drawing.Point(57, 4);
            this.hideCustomRadio.Name = "radioButton4";
            this.hideCustomRadio.Size = new System.Drawing.Size(47, 16);
            this.hideCustomRadio.TabIndex = 0;
            this.hideCustomRadio.Text = "自訂";
            this.hideCustomRadio.UseVisualStyleBackColor = true;
            this.hideCustomRadio.CheckedChanged += new System.EventHandler(this.HideModeRadio_CheckedChanged);
            // 
            // hideNoneRadio
            // 
            this.hideNoneRadio.BackColor = System.Drawing.Color.Transparent;
            this.hideNoneRadio.Checked = true;
            this.hideNoneRadio.Font = new System.Drawing.Font("微軟正黑體", 9F);
            this.hideNoneRadio.Location = new System.Drawing.Point(4, 4);
            this.hideNoneRadio.Name = "radioButton3";
            this.hideNoneRadio.Size = new System.Drawing.Size(35, 16);
            this.hideNoneRadio.TabIndex = 0;
            this.hideNoneRadio.TabStop = true;
            this.hideNoneRadio.Text = "無";
            this.hideNoneRadio.UseVisualStyleBackColor = true;
            this.hideNoneRadio.CheckedChanged += new System.EventHandler(this.HideModeRadio_CheckedChanged);
            // 
            // playCountPanel
            // 
            this.playCountPanel.DrawBottomLine = true;
            this.playCountPanel.BorderColor = System.Drawing.Color.FromArgb(216, 216, 216);
            this.playCountPanel.DrawLeftLine = true;
            this.playCountPanel.DrawRightLine = true;
            this.playCountPanel.DrawTopLine = true;
            this.playCountPanel.ShowBorder = false;
            this.playCountPanel.BorderWidth = 2;
            this.playCountPanel.Controls.Add(this.repeatPlayRadio);
            this.playCountPanel.Controls.Add(this.playOnceRadio);
            this.playCountPanel.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.playCountPanel.Location = new System.Drawing.Point(74, 83);
            this.playCountPanel.Name = "animBackPanel3";
            this.playCountPanel.BottomBorderOffset = 0;
            this.playCountPanel.RightBorderOffset = 0;
            this.playCountPanel.Size = new System.Drawing.Size(124, 23);
            this.playCountPanel.TabIndex = 37;
            // 
            // repeatPlayRadio
            // 
            this.repeatPlayRadio.BackColor = System.Drawing.Color.Transparent;
            this.repeatPlayRadio.Font = new System.Drawing.Font("微軟正黑體", 9F);
            this.repeatPlayRadio.Location = new System.Drawing.Point(57, 4);
            this.repeatPlayRadio.Name = "radioButton2";
            this.repeatPlayRadio.Size = new System.Drawing.Size(59, 16);
            this.repeatPlayRadio.TabIndex = 0;
            this.repeatPlayRadio.Text = "重複播放";
            this.repeatPlayRadio.UseVisualStyleBackColor = true;
            this.repeatPlayRadio.CheckedChanged += new System.EventHandler(this.PlayCountRadio_CheckedChanged);
            // 
            // playOnceRadio
            // 
            this.playOnceRadio.BackColor = System.Drawing.Color.Transparent;
            this.playOnceRadio.Checked = true;
            this.playOnceRadio.Font = new System.Drawing.Font("微軟正黑體", 9F);
            this.playOnceRadio.Location = new System.Drawing.Point(4, 4);
            this.playOnceRadio.Name = "radioButton1";
            this.playOnceRadio.Size = new System.Drawing.Size(47, 16);
            this.playOnceRadio.TabIndex = 0;
            this.playOnceRadio.TabStop = true;
            this.playOnceRadio.Text = "一次";
            this.playOnceRadio.UseVisualStyleBackColor = true;
            this.playOnceRadio.CheckedChanged += new System.EventHandler(this.PlayCountRadio_CheckedChanged);
            // 
            // playModeLabel
            // 
            this.playModeLabel.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.playModeLabel.Location = new System.Drawing.Point(13, 29);
            this.playModeLabel.Name = "animLabel6";
            this.playModeLabel.Size = new System.Drawing.Size(63, 17);
            this.playModeLabel.TabIndex = 76;
            this.playModeLabel.Text = "播放型態：";
            // 
            // autoReverseLabel
            // 
            this.autoReverseLabel.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.autoReverseLabel.Location = new System.Drawing.Point(14, 190);
            this.autoReverseLabel.Name = "animLabel4";
            this.autoReverseLabel.Size = new System.Drawing.Size(63, 17);
            this.autoReverseLabel.TabIndex = 76;
            this.autoReverseLabel.Text = "自動反轉：";
            // 
            // hideModeLabel
            // 
            this.hideModeLabel.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.hideModeLabel.Location = new System.Drawing.Point(14, 136);
            this.hideModeLabel.Name = "animLabel3";
            this.hideModeLabel.Size = new System.Drawing.Size(63, 17);
            this.hideModeLabel.TabIndex = 76;
            this.hideModeLabel.Text = "隱藏方式：";
            // 
            // playCountLabel
            // 
            this.playCountLabel.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.playCountLabel.Location = new System.Drawing.Point(13, 85);
            this.playCountLabel.Name = "animLabel7";
            this.playCountLabel.Size = new System.Drawing.Size(63, 17);
            this.playCountLabel.TabIndex = 76;
            this.playCountLabel.Text = "播放次數：";
            // 
            // hideDelayBox
            // 
            this.hideDelayBox.BoundControl = null;
            this.hideDelayBox.SetTagValue(null);
            this.hideDelayBox.LayoutType = Controls2.NumericUpDown2.LayoutKind.Underline;
            this.hideDelayBox.DecimalPlaces = 2;
            this.hideDelayBox.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.hideDelayBox.ShowUnit = true;
            this.hideDelayBox.SetHideSelection(true);
            this.hideDelayBox.StepSize = 0.1F;
            this.hideDelayBox.ValueType = App.Controls2.NumericTextBox.InputType.Decimal;
            this.hideDelayBox.Location = new System.Drawing.Point(77, 163);
            this.hideDelayBox.Margin = new System.Windows.Forms.Padding(1);
            this.hideDelayBox.MaximumValue = 59D;
            this.hideDelayBox.SetMaxLength(32767);
            this.hideDelayBox.MinimumValue = 0D;
            this.hideDelayBox.MinimumSize = new System.Drawing.Size(0, 20);
            this.hideDelayBox.MixedState = false;
            this.hideDelayBox.SetMultiline(true);
            this.hideDelayBox.Name = "animTextBox2";
            this.hideDelayBox.Size = new System.Drawing.Size(175, 20);
            this.hideDelayBox.UnitSuffix = Resources3.StringTable.GetString2(53558);
            this.hideDelayBox.TabIndex = 75;
            this.hideDelayBox.Text = "0.1";
            this.hideDelayBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.hideDelayBox.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // durationLabel
            // 
            this.durationLabel.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.durationLabel.Location = new System.Drawing.Point(13, 57);
            this.durationLabel.Name = "animLabel8";
            this.durationLabel.Size = new System.Drawing.Size(63, 17);
            this.durationLabel.TabIndex = 76;
            this.durationLabel.Text = "動畫時間：";
            // 
            // repeatDurationBox
            // 
            this.repeatDurationBox.BoundControl = null;
            this.repeatDurationBox.SetTagValue(null);
            this.repeatDurationBox.LayoutType = Controls2.NumericUpDown2.LayoutKind.Underline;
            this.repeatDurationBox.DecimalPlaces = 2;
            this.repeatDurationBox.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.repeatDurationBox.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.repeatDurationBox.ShowUnit = true;
            this.repeatDurationBox.SetHideSelection(true);
            this.repeatDurationBox.StepSize = 0.1F;
            this.repeatDurationBox.ValueType = App.Controls2.NumericTextBox.InputType.Decimal;
            this.repeatDurationBox.Location = new System.Drawing.Point(77, 111);
            this.repeatDurationBox.Margin = new System.Windows.Forms.Padding(1);
            this.repeatDurationBox.MaximumValue = 59D;
            this.repeatDurationBox.SetMaxLength(32767);
            this.repeatDurationBox.MinimumValue = 0D;
            this.repeatDurationBox.MinimumSize = new System.Drawing.Size(0, 18);
            this.repeatDurationBox.MixedState = false;
            this.repeatDurationBox.SetMultiline(true);
            this.repeatDurationBox.Name = "animTextBox1";
            this.repeatDurationBox.Size = new System.Drawing.Size(175, 20);
            this.repeatDurationBox.UnitSuffix = Resources3.StringTable.GetString2(53558);
            this.repeatDurationBox.TabIndex = 75;
            this.repeatDurationBox.Text = "0.1";
            this.repeatDurationBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.repeatDurationBox.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // autoReverseCheckBox
            // 
            this.autoReverseCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.autoReverseCheckBox.BindData = null;
            this.autoReverseCheckBox.BRectangle = true;
            this.autoReverseCheckBox.Font = new System.Drawing.Font("微軟正黑體", 9F);
            this.autoReverseCheckBox.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.autoReverseCheckBox.Location = new System.Drawing.Point(77, 190);
            this.autoReverseCheckBox.Name = "animCheckBox2";
            this.autoReverseCheckBox.Size = new System.Drawing.Size(78, 16);
            this.autoReverseCheckBox.TabIndex = 74;
            this.autoReverseCheckBox.Text = "播放完反轉";
            this.autoReverseCheckBox.UseVisualStyleBackColor = true;
            // 
            // useExistingRadio
            // 
            this.useExistingRadio.BackColor = System.Drawing.Color.Transparent;
            this.useExistingRadio.Checked = true;
            this.useExistingRadio.Font = new System.Drawing.Font("微軟正黑體", 9F);
            this.useExistingRadio.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.useExistingRadio.Location = new System.Drawing.Point(77, 29);
            this.useExistingRadio.Name = "radioButton8";
            this.useExistingRadio.Size = new System.Drawing.Size(95, 16);
            this.useExistingRadio.TabIndex = 68;
            this.useExistingRadio.TabStop = true;
            this.useExistingRadio.Text = "使用編輯的動畫";
            this.useExistingRadio.UseVisualStyleBackColor = false;
            // 
            // createNewRadio
            // 
            this.createNewRadio.BackColor = System.Drawing.Color.Transparent;
            this.createNewRadio.Font = new System.Drawing.Font("微軟正黑體", 9F);
            this.createNewRadio.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.createNewRadio.Location = new System.Drawing.Point(175, 29);
            this.createNewRadio.Name = "radioButton7";
            this.createNewRadio.Size = new System.Drawing.Size(83, 16);
            this.createNewRadio.TabIndex = 69;
            this.createNewRadio.Text = "建立新的動畫";
            this.createNewRadio.UseVisualStyleBackColor = false;
            // 
            // okButton
            // 
            this.okButton.AutoSize = false;
            this.okButton.BorderColor = System.Drawing.Color.FromArgb(235, 94, 71);
            this.okButton.HoverBorderColor = System.Drawing.Color.FromArgb(255, 99, 71);
            this.okButton.PressedBorderColor = System.Drawing.Color.FromArgb(222, 84, 61);
            this.okButton.BorderWidth = 1;
            this.okButton.FillColor = System.Drawing.Color.FromArgb(235, 94, 71);
            this.okButton.ButtonFont = new System.Drawing.Font(Resources3.StringTable.GetString2(255898), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.okButton.DisabledColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.okButton.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(255898), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.okButton.ForeColor = System.Drawing.Color.White;
            this.okButton.HoverColor = System.Drawing.Color.FromArgb(255, 99, 71);
            this.okButton.Location = new System.Drawing.Point(434, 268);
            this.okButton.Name = "animButton1";
            this.okButton.PressedColor = System.Drawing.Color.FromArgb(222, 84, 61);
            this.okButton.Radius = 2;
            this.okButton.ShowBorder = false;
            this.okButton.Size = new System.Drawing.Size(72, 26);
            this.okButton.TabIndex = 36;
            this.okButton.TabStop = false;
            this.okButton.Text = "確定";
            this.okButton.TextColor = System.Drawing.Color.White;
            this.okButton.DisabledTextColor = System.Drawing.Color.Gray;
            this.okButton.HoverTextColor = System.Drawing.Color.White;
            this.okButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // AnimationEffectsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ButtonTopMargin = 4;
            this.ClientSize = new System.Drawing.Size(523, 310);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.contentPanel);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "AutoAnimationForm";
            this.Text = "自動化動畫";
            this.Controls.SetChildIndex(this.contentPanel, 0);
            this.Controls.SetChildIndex(this.okButton, 0);
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.effectListPanel.ResumeLayout(false);
            this.hideModePanel.ResumeLayout(false);
            this.playCountPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel contentPanel;
        private App.Controls.RoundedButton okButton;
        private ButtonControls2.StatefulButton moveUpButton;
        private ButtonControls2.StatefulButton moveDownButton;
        private SyvoMex.QuickControl.AnimRadioButton useExistingRadio;
        private SyvoMex.QuickControl.AnimRadioButton createNewRadio;
        private Labels.DefaultLabel effectOrderLabel;
        private Controls2.NumericUpDown2 repeatCountBox;
        private Labels.DefaultLabel effectListLabel;
        private App.Layout.DesignPanel effectListPanel;
        private CheckedListControls.ColoredCheckedListBox effectListBox;
        private App.Layout.DesignPanel hideModePanel;
        private SyvoMex.QuickControl.AnimRadioButton hideCustomRadio;
        private SyvoMex.QuickControl.AnimRadioButton hideNoneRadio;
        private Labels.DefaultLabel playModeLabel;
        private Labels.DefaultLabel autoReverseLabel;
        private Labels.DefaultLabel hideModeLabel;
        private Labels.DefaultLabel playCountLabel;
        private Controls2.NumericUpDown2 hideDelayBox;
        private Labels.DefaultLabel durationLabel;
        private Controls2.NumericUpDown2 repeatDurationBox;
        private SyvoMex.AnimCheckBox autoReverseCheckBox;
        private App.Layout.DesignPanel playCountPanel;
        private SyvoMex.QuickControl.AnimRadioButton repeatPlayRadio;
        private SyvoMex.QuickControl.AnimRadioButton playOnceRadio;
    }
}
