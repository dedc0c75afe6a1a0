namespace ShapeAnimation {
    partial class ShapeAnimationDialog
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShapeAnimationDialog));
            this.durationLabel = new Labels.DefaultLabel();
            this.durationSlider = new SliderControls2.TrackSlider();
            this.durationInput = new Controls2.NumericUpDown2();
            this.expandCheckBox = new SyvoMex.AnimCheckBox();
            this.moveCheckBox = new SyvoMex.AnimCheckBox();
            this.expandPanel = new App.Layout.DesignPanel();
            this.speedComboBox = new Controls.FlatComboBox();
            this.speedRadioButton = new SyvoMex.QuickControl.AnimRadioButton();
            this.expandDurationRadioButton = new SyvoMex.QuickControl.AnimRadioButton();
            this.expandDurationInput = new Controls2.NumericUpDown2();
            this.directionPanel = new App.Layout.DesignPanel();
            this.popRadioButton = new SyvoMex.QuickControl.AnimRadioButton();
            this.fromLeftRadioButton = new SyvoMex.QuickControl.AnimRadioButton();
            this.fromRightRadioButton = new SyvoMex.QuickControl.AnimRadioButton();
            this.effectLabel = new Labels.DefaultLabel();
            this.mainPanel = new App.Layout.DesignPanel();
            this.okButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.previewButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.bounceCheckBox = new SyvoMex.AnimCheckBox();
            this.bounceInput = new Controls2.NumericUpDown2();
            this.expandPanel.SuspendLayout();
            this.directionPanel.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // durationLabel
            // 
            this.durationLabel.BackColor = System.Drawing.Color.White;
            this.durationLabel.Font = new System.Drawing.Font("Cambria", 9F);
            this.durationLabel.ForeColor = System.Drawing.Color.Black;
            this.durationLabel.Location = new System.Drawing.Point(6, 7);
            this.durationLabel.Name = "p1dDhPQy3k0";
            this.durationLabel.Size = new System.Drawing.Size(72, 17);
            this.durationLabel.TabIndex = 29;
            this.durationLabel.Text = "持续时间";
            this.durationLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // durationSlider
            // 
            this.durationSlider.BackColor = System.Drawing.Color.White;
            this.durationSlider.BarInnerColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
            this.durationSlider.BarOuterColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
            this.durationSlider.BarPenColor = System.Drawing.Color.White;
            this.durationSlider.ThumbCustomShape = null;
            this.durationSlider.ThumbRoundRectSize = new System.Drawing.Size(8, 8);
            this.durationSlider.ThumbStyle = SliderControls2.TrackSlider.SliderStyle.方形;
            this.durationSlider.ElapsedInnerColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(92)))), ((int)(((byte)(76)))));
            this.durationSlider.ElapsedOuterColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(92)))), ((int)(((byte)(76)))));
            this.durationSlider.LargeChange = ((uint)(5u));
            this.durationSlider.Location = new System.Drawing.Point(69, 7);
            this.durationSlider.Margin = new System.Windows.Forms.Padding(0);
            this.durationSlider.Maximum = 50000;
            this.durationSlider.Minimum = -50000;
            this.durationSlider.Name = "hBmDhyD2QkI";
            this.durationSlider.Size = new System.Drawing.Size(182, 18);
            this.durationSlider.SmallChange = ((uint)(1u));
            this.durationSlider.TabIndex = 31;
            this.durationSlider.ThumbInnerColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
            this.durationSlider.ThumbOuterColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
            this.durationSlider.ThumbPenColor = System.Drawing.Color.White;
            this.durationSlider.BorderRoundRectSize = new System.Drawing.Size(6, 6);
            this.durationSlider.ThumbWidth = 6;
            this.durationSlider.ThumbHeight = 6;
            this.durationSlider.ValueChanged += new System.EventHandler(this.durationSlider_ValueChanged);
            // 
            // durationInput
            // 
            this.durationInput.BackColor = System.Drawing.Color.White;
            this.durationInput.BoundControl = null;
            this.durationInput.SetTagValue(null);
            this.durationInput.LayoutType = Controls2.NumericUpDown2.LayoutKind.DecimalPlace_2;
            this.durationInput.DecimalPlaces = 1;
            this.durationInput.Font = new System.Drawing.Font("Cambria", 9.5F);
            this.durationInput.ForeColor = System.Drawing.Color.Black;
            this.durationInput.ShowUnit = true;
            this.durationInput.SetHideSelection(true);
            this.durationInput.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.durationInput.StepSize = 1F;
            this.durationInput.ValueType = App.Controls2.NumericTextBox.InputType.Decimal;
            this.durationInput.Location = new System.Drawing.Point(253, 7);
            this.durationInput.Margin = new System.Windows.Forms.Padding(1);
            this.durationInput.MaximumValue = ((double)(500));
            this.durationInput.SetMaxLength(32767);
            this.durationInput.MinimumValue = ((double)(-500));
            this.durationInput.MinimumSize = new System.Drawing.Size(2, 18);
            this.durationInput.MixedState = false;
            this.durationInput.SetMultiline(true);
            this.durationInput.Name = "WFIDhmyyG0B";
            this.durationInput.Size = new System.Drawing.Size(101, 22);
            this.durationInput.UnitSuffix = "";
            this.durationInput.TabIndex = 32;
            this.durationInput.Text = "jl90P9T2JClwOimloXu.x7swKDTfIrRaasuaxgJ";
            this.durationInput.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.durationInput.TextColor = System.Drawing.SystemColors.WindowText;
            this.durationInput.AddValueChangedHandler(new System.EventHandler(this.durationInput_ValueChanged));
            // 
            // expandCheckBox
            // 
            this.expandCheckBox.AutoSize = true;
            this.expandCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.expandCheckBox.BindData = null;
            this.expandCheckBox.BRectangle = true;
            this.expandCheckBox.Checked = true;
            this.expandCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.expandCheckBox.Font = new System.Drawing.Font("Cambria", 9F);
            this.expandCheckBox.Location = new System.Drawing.Point(9, 130);
            this.expandCheckBox.Name = "p2YDhXDWrOB";
            this.expandCheckBox.Size = new System.Drawing.Size(78, 21);
            this.expandCheckBox.TabIndex = 81;
            this.expandCheckBox.Text = "展开/收起";
            this.expandCheckBox.UseVisualStyleBackColor = true;
            // 
            // moveCheckBox
            // 
            this.moveCheckBox.AutoSize = true;
            this.moveCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.moveCheckBox.BindData = null;
            this.moveCheckBox.BRectangle = true;
            this.moveCheckBox.Checked = true;
            this.moveCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.moveCheckBox.Font = new System.Drawing.Font("Cambria", 9F);
            this.moveCheckBox.Location = new System.Drawing.Point(10, 66);
            this.moveCheckBox.Name = "JCTDh2y1Cbg";
            this.moveCheckBox.Size = new System.Drawing.Size(78, 21);
            this.moveCheckBox.TabIndex = 82;
            this.moveCheckBox.Text = "平移结束";
            this.moveCheckBox.UseVisualStyleBackColor = true;
            // 
            // expandPanel
            // 
            this.expandPanel.DrawBottomLine = false;
            this.expandPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.expandPanel.DrawLeftLine = false;
            this.expandPanel.DrawRightLine = false;
            this.expandPanel.DrawTopLine = false;
            this.expandPanel.ShowBorder = false;
            this.expandPanel.BorderWidth = 1;
            this.expandPanel.Controls.Add(this.speedComboBox);
            this.expandPanel.Controls.Add(this.speedRadioButton);
            this.expandPanel.Controls.Add(this.expandDurationRadioButton);
            this.expandPanel.Controls.Add(this.expandDurationInput);
            this.expandPanel.Location = new System.Drawing.Point(85, 128);
            this.expandPanel.Name = "LH8DhdZB0Ot";
            this.expandPanel.BottomBorderOffset = 0;
            this.expandPanel.RightBorderOffset = 0;
            this.expandPanel.Size = new System.Drawing.Size(269, 49);
            this.expandPanel.TabIndex = 83;
            // 
            // speedComboBox
            // 
            this.speedComboBox.BackColor = System.Drawing.Color.White;
            this.speedComboBox.SetTag(null);
            this.speedComboBox.HoverBorderColor = System.Drawing.Color.Red;
            this.speedComboBox.BorderColor = System.Drawing.Color.DarkGray;
            this.speedComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.speedComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.speedComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.speedComboBox.Font = new System.Drawing.Font("Cambria", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.speedComboBox.ForeColor = System.Drawing.Color.Black;
            this.speedComboBox.FormattingEnabled = true;
            this.speedComboBox.SetArrowColor(System.Drawing.Color.Black);
            this.speedComboBox.SetItemHeight(15);
            this.speedComboBox.Items.AddRange(new object[] {
            "硬件加速",
            "超快",
            "极快",
            "很快",
            "较快",
            "中",
            "较慢"});
            this.speedComboBox.Location = new System.Drawing.Point(80, 24);
            this.speedComboBox.MaxDropDownItems = 100;
            this.speedComboBox.Name = "uAODhOXZ76X";
            this.speedComboBox.SetHighlightColor(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234))))));
            this.speedComboBox.Size = new System.Drawing.Size(85, 21);
            this.speedComboBox.TabIndex = 43;
            // 
            // speedRadioButton
            // 
            this.speedRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.speedRadioButton.Checked = true;
            this.speedRadioButton.Font = new System.Drawing.Font("Cambria", 9F);
            this.speedRadioButton.Location = new System.Drawing.Point(6, 4);
            this.speedRadioButton.Name = "RPtDhvrDjvV";
            this.speedRadioButton.Size = new System.Drawing.Size(71, 16);
            this.speedRadioButton.TabIndex = 40;
            this.speedRadioButton.TabStop = true;
            this.speedRadioButton.Text = "速度";
            this.speedRadioButton.UseVisualStyleBackColor = true;
            // 
            // expandDurationRadioButton
            // 
            this.expandDurationRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.expandDurationRadioButton.Font = new System.Drawing.Font("Cambria", 9F);
            this.expandDurationRadioButton.Location = new System.Drawing.Point(7, 28);
            this.expandDurationRadioButton.Name = "KwNDhgoGCTK";
            this.expandDurationRadioButton.Size = new System.Drawing.Size(71, 16);
            this.expandDurationRadioButton.TabIndex = 40;
            this.expandDurationRadioButton.Text = "持续时间";
            this.expandDurationRadioButton.UseVisualStyleBackColor = true;
            // 
            // expandDurationInput
            // 
            this.expandDurationInput.BoundControl = null;
            this.expandDurationInput.SetTagValue(null);
            this.expandDurationInput.LayoutType = Controls2.NumericUpDown2.LayoutKind.DecimalPlace_2;
            this.expandDurationInput.DecimalPlaces = 2;
            this.expandDurationInput.Font = new System.Drawing.Font("Cambria", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.expandDurationInput.ShowUnit = true;
            this.expandDurationInput.SetHideSelection(true);
            this.expandDurationInput.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.expandDurationInput.StepSize = 0.01F;
            this.expandDurationInput.ValueType = App.Controls2.NumericTextBox.InputType.Decimal;
            this.expandDurationInput.Location = new System.Drawing.Point(167, 23);
            this.expandDurationInput.Margin = new System.Windows.Forms.Padding(1);
            this.expandDurationInput.MaximumValue = ((double)(169056));
            this.expandDurationInput.SetMaxLength(32767);
            this.expandDurationInput.MinimumValue = ((double)(-169056));
            this.expandDurationInput.MinimumSize = new System.Drawing.Size(0, 18);
            this.expandDurationInput.MixedState = false;
            this.expandDurationInput.SetMultiline(true);
            this.expandDurationInput.Name = "OvEDhIfrhMV";
            this.expandDurationInput.Size = new System.Drawing.Size(101, 22);
            this.expandDurationInput.UnitSuffix = "";
            this.expandDurationInput.TabIndex = 38;
            this.expandDurationInput.Text = "RekUT9rDOnQ0iPb0WJA";
            this.expandDurationInput.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.expandDurationInput.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // directionPanel
            // 
            this.directionPanel.DrawBottomLine = false;
            this.directionPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.directionPanel.DrawLeftLine = false;
            this.directionPanel.DrawRightLine = false;
            this.directionPanel.DrawTopLine = false;
            this.directionPanel.ShowBorder = false;
            this.directionPanel.BorderWidth = 1;
            this.directionPanel.Controls.Add(this.popRadioButton);
            this.directionPanel.Controls.Add(this.fromLeftRadioButton);
            this.directionPanel.Controls.Add(this.fromRightRadioButton);
            this.directionPanel.Location = new System.Drawing.Point(86, 63);
            this.directionPanel.Name = "guJDhL9pkbR";
            this.directionPanel.BottomBorderOffset = 0;
            this.directionPanel.RightBorderOffset = 0;
            this.directionPanel.Size = new System.Drawing.Size(269, 26);
            this.directionPanel.TabIndex = 84;
            // 
            // popRadioButton
            // 
            this.popRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.popRadioButton.Font = new System.Drawing.Font("Cambria", 9F);
            this.popRadioButton.Location = new System.Drawing.Point(186, 5);
            this.popRadioButton.Name = "seODhmN7qUS";
            this.popRadioButton.Size = new System.Drawing.Size(71, 16);
            this.popRadioButton.TabIndex = 40;
            this.popRadioButton.Text = "弹出";
            this.popRadioButton.UseVisualStyleBackColor = true;
            // 
            // fromLeftRadioButton
            // 
            this.fromLeftRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.fromLeftRadioButton.Checked = true;
            this.fromLeftRadioButton.Font = new System.Drawing.Font("Cambria", 9F);
            this.fromLeftRadioButton.Location = new System.Drawing.Point(7, 5);
            this.fromLeftRadioButton.Name = "z2xDhYeSwUT";
            this.fromLeftRadioButton.Size = new System.Drawing.Size(83, 16);
            this.fromLeftRadioButton.TabIndex = 40;
            this.fromLeftRadioButton.TabStop = true;
            this.fromLeftRadioButton.Text = "从左部进入";
            this.fromLeftRadioButton.UseVisualStyleBackColor = true;
            // 
            // fromRightRadioButton
            // 
            this.fromRightRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.fromRightRadioButton.Font = new System.Drawing.Font("Cambria", 9F);
            this.fromRightRadioButton.Location = new System.Drawing.Point(97, 5);
            this.fromRightRadioButton.Name = "ZqlDhPDPP0T";
            this.fromRightRadioButton.Size = new System.Drawing.Size(83, 16);
            this.fromRightRadioButton.TabIndex = 40;
            this.fromRightRadioButton.Text = "从右部进入";
            this.fromRightRadioButton.UseVisualStyleBackColor = true;
            // 
            // effectLabel
            // 
            this.effectLabel.BackColor = System.Drawing.Color.Transparent;
            this.effectLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.effectLabel.Font = new System.Drawing.Font("Cambria", 10.5F);
            this.effectLabel.Location = new System.Drawing.Point(5, 35);
            this.effectLabel.Margin = new System.Windows.Forms.Padding(0);
            this.effectLabel.Name = "HThDh4s2AX4";
            this.effectLabel.Size = new System.Drawing.Size(65, 20);
            this.effectLabel.TabIndex = 85;
            this.effectLabel.Text = "动画效果";
            // 
            // mainPanel
            // 
            this.mainPanel.DrawBottomLine = false;
            this.mainPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.mainPanel.DrawLeftLine = false;
            this.mainPanel.DrawRightLine = false;
            this.mainPanel.DrawTopLine = false;
            this.mainPanel.ShowBorder = false;
            this.mainPanel.BorderWidth = 2;
            this.mainPanel.Controls.Add(this.expandPanel);
            this.mainPanel.Controls.Add(this.directionPanel);
            this.mainPanel.Controls.Add(this.durationSlider);
            this.mainPanel.Controls.Add(this.bounceInput);
            this.mainPanel.Controls.Add(this.durationInput);
            this.mainPanel.Controls.Add(this.effectLabel);
            this.mainPanel.Controls.Add(this.durationLabel);
            this.mainPanel.Controls.Add(this.expandCheckBox);
            this.mainPanel.Controls.Add(this.bounceCheckBox);
            this.mainPanel.Controls.Add(this.moveCheckBox);
            this.mainPanel.Location = new System.Drawing.Point(11, 47);
            this.mainPanel.Name = "gOmDhNYlM7c";
            this.mainPanel.BottomBorderOffset = 0;
            this.mainPanel.RightBorderOffset = 0;
            this.mainPanel.Size = new System.Drawing.Size(370, 190);
            this.mainPanel.TabIndex = 83;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(286, 243);
            this.okButton.Name = "ITkDhHPLlDy";
            this.okButton.Size = new System.Drawing.Size(83, 29);
            this.okButton.TabIndex = 84;
            this.okButton.Text = "确定";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // previewButton
            // 
            this.previewButton.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.White;
            this.previewButton.Location = new System.Drawing.Point(194, 243);
            this.previewButton.Name = "i12DhwhrADi";
            this.previewButton.Size = new System.Drawing.Size(83, 29);
            this.previewButton.TabIndex = 84;
            this.previewButton.Text = "预览";
            this.previewButton.Click += new System.EventHandler(this.previewButton_Click);
            // 
            // bounceCheckBox
            // 
            this.bounceCheckBox.AutoSize = true;
            this.bounceCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.bounceCheckBox.BindData = null;
            this.bounceCheckBox.BRectangle = true;
            this.bounceCheckBox.Font = new System.Drawing.Font("Cambria", 9F);
            this.bounceCheckBox.Location = new System.Drawing.Point(8, 97);
            this.bounceCheckBox.Name = "jFHDhrpPNIJ";
            this.bounceCheckBox.Size = new System.Drawing.Size(78, 21);
            this.bounceCheckBox.TabIndex = 82;
            this.bounceCheckBox.Text = "弹跳效果";
            this.bounceCheckBox.UseVisualStyleBackColor = true;
            // 
            // bounceInput
            // 
            this.bounceInput.BoundControl = null;
            this.bounceInput.SetTagValue(null);
            this.bounceInput.LayoutType = Controls2.NumericUpDown2.LayoutKind.DecimalPlace_2;
            this.bounceInput.DecimalPlaces = 2;
            this.bounceInput.Font = new System.Drawing.Font("Cambria", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bounceInput.ShowUnit = true;
            this.bounceInput.SetHideSelection(true);
            this.bounceInput.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.bounceInput.StepSize = 0.01F;
            this.bounceInput.ValueType = App.Controls2.NumericTextBox.InputType.Decimal;
            this.bounceInput.Location = new System.Drawing.Point(91, 98);
            this.bounceInput.Margin = new System.Windows.Forms.Padding(1);
            this.bounceInput.MaximumValue = ((double)(169056));
            this.bounceInput.SetMaxLength(32767);
            this.bounceInput.MinimumValue = ((double)(-169056));
            this.bounceInput.MinimumSize = new System.Drawing.Size(0, 18);
            this.bounceInput.MixedState = false;
            this.bounceInput.SetMultiline(true);
            this.bounceInput.Name = "VW1Dhjr098Z";
            this.bounceInput.Size = new System.Drawing.Size(134, 22);
            this.bounceInput.UnitSuffix = "REpglHZ1tb9MuVCxrxD";
            this.bounceInput.TabIndex = 38;
            this.bounceInput.Text = "n51eukFhmD9up2snc1S";
            this.bounceInput.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.bounceInput.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // ShapeAnimationDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ButtonTopMargin = 1;
            this.ClientSize = new System.Drawing.Size(397, 291);
            this.Controls.Add(this.previewButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.mainPanel);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "65zmoWELjPvG4obUk9i";
            this.Text = "动画";
            this.Controls.SetChildIndex(this.mainPanel, 0);
            this.Controls.SetChildIndex(this.okButton, 0);
            this.Controls.SetChildIndex(this.previewButton, 0);
            this.expandPanel.ResumeLayout(false);
            this.directionPanel.ResumeLayout(false);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private Labels.DefaultLabel durationLabel;
        private SliderControls2.TrackSlider durationSlider;
        private Controls2.NumericUpDown2 durationInput;
        private SyvoMex.AnimCheckBox expandCheckBox;
        private SyvoMex.AnimCheckBox moveCheckBox;
        private App.Layout.DesignPanel expandPanel;
        private Controls.FlatComboBox speedComboBox;
        private SyvoMex.QuickControl.AnimRadioButton speedRadioButton;
        private SyvoMex.QuickControl.AnimRadioButton expandDurationRadioButton;
        private Controls2.NumericUpDown2 expandDurationInput;
        private App.Layout.DesignPanel directionPanel;
        private SyvoMex.QuickControl.AnimRadioButton popRadioButton;
        private SyvoMex.QuickControl.AnimRadioButton fromLeftRadioButton;
        private SyvoMex.QuickControl.AnimRadioButton fromRightRadioButton;
        private Labels.DefaultLabel effectLabel;
        private App.Layout.DesignPanel mainPanel;
        private SyvoMex.PocketControls.PaButton.PaStyleButton okButton;
        private SyvoMex.PocketControls.PaButton.PaStyleButton previewButton;
        private Controls2.NumericUpDown2 bounceInput;
        private SyvoMex.AnimCheckBox bounceCheckBox;
    }
}
