namespace BackupTools
{
    partial class BackupSettingsForm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Only the container is disposed here; the controls added to the form are disposed by
            // the base class when it runs below.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Must stay last so the base form releases its handle after this form's own components
            // are freed.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.newPanel18 = new App.Layout.DesignPanel();
            this.newButton1 = new App.Controls.RoundedButton();
            this.Dirtext_Box = new Controls2.NumericUpDown2();
            this.AuTotalTextBox = new Controls2.NumericUpDown2();
            this.Backuptime_TextBox = new Controls2.NumericUpDown2();
            this.EnsureLabel21 = new Labels.DefaultLabel();
            this.EnsureLabel19 = new Labels.DefaultLabel();
            this.EnsureLabel20 = new Labels.DefaultLabel();
            this.newButton2 = new App.Controls.RoundedButton();
            this.checkBox1 = new SyvoMex.AnimCheckBox();
            this.newButton3 = new App.Controls.RoundedButton();
            this.newPanel18.SuspendLayout();
            this.SuspendLayout();
            // 
            // newPanel18
            // 
            this.newPanel18.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.newPanel18.ShowBorder = true;
            this.newPanel18.BorderWidth = 2;
            this.newPanel18.Controls.Add(this.newButton1);
            this.newPanel18.Controls.Add(this.Dirtext_Box);
            this.newPanel18.Controls.Add(this.AuTotalTextBox);
            this.newPanel18.Controls.Add(this.Backuptime_TextBox);
            this.newPanel18.Controls.Add(this.EnsureLabel21);
            this.newPanel18.Controls.Add(this.EnsureLabel19);
            this.newPanel18.Controls.Add(this.EnsureLabel20);
            this.newPanel18.Controls.Add(this.newButton2);
            this.newPanel18.Location = new System.Drawing.Point(4, 37);
            this.newPanel18.Name = Resources3.StringTable.GetString2(144194);
            this.newPanel18.Size = new System.Drawing.Size(272, 84);
            this.newPanel18.TabIndex = 28;
            // 
            // newButton1
            // 
            this.newButton1.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(58)))), ((int)(((byte)(24)))));
            this.newButton1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.newButton1.Location = new System.Drawing.Point(227, 30);
            this.newButton1.Name = Resources3.StringTable.GetString2(150458);
            this.newButton1.Size = new System.Drawing.Size(42, 23);
            this.newButton1.TabIndex = 86;
            this.newButton1.Text = Resources3.StringTable.GetString2(150480);
            this.newButton1.TextColor = System.Drawing.Color.White;
            //写入文件夹按钮
            this.newButton1.Click += new System.EventHandler(this.BrowseButton_Click);
            // 
            // Dirtext_Box
            // 
            this.Dirtext_Box.BackColor = System.Drawing.Color.White;
            this.Dirtext_Box.BoundControl = null;
            this.Dirtext_Box.LayoutType = Controls2.NumericUpDown2.LayoutKind.Default;
            this.Dirtext_Box.DecimalPlaces = 2;
            this.Dirtext_Box.Enabled = false;
            this.Dirtext_Box.ShowUnit = false;
            this.Dirtext_Box.SetHideSelection(true);
            this.Dirtext_Box.StepSize = 0.01F;
            this.Dirtext_Box.ValueType = App.Controls2.NumericTextBox.InputType.Numeric;
            this.Dirtext_Box.Location = new System.Drawing.Point(71, 34);
            this.Dirtext_Box.Margin = new System.Windows.Forms.Padding(1);
            this.Dirtext_Box.MaximumValue = 2147483647D;
            this.Dirtext_Box.SetMaxLength(32767);
            this.Dirtext_Box.MinimumValue = 0D;
            this.Dirtext_Box.MinimumSize = new System.Drawing.Size(0, 12);
            this.Dirtext_Box.MixedState = false;
            this.Dirtext_Box.SetMultiline(true);
            this.Dirtext_Box.Name = Resources3.StringTable.GetString2(150322);
            this.Dirtext_Box.Size = new System.Drawing.Size(152, 22);
            this.Dirtext_Box.UnitSuffix = "";
            this.Dirtext_Box.TabIndex = 85;
            this.Dirtext_Box.Text = Resources3.StringTable.GetString2(142330);
            this.Dirtext_Box.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            // 
            // AuTotalTextBox
            // 
            this.AuTotalTextBox.BoundControl = null;
            this.AuTotalTextBox.LayoutType = Controls2.NumericUpDown2.LayoutKind.Default;
            this.AuTotalTextBox.DecimalPlaces = 2;
            this.AuTotalTextBox.Enabled = false;
            this.AuTotalTextBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.AuTotalTextBox.ShowUnit = false;
            this.AuTotalTextBox.SetHideSelection(true);
            this.AuTotalTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.AuTotalTextBox.StepSize = 0.01F;
            this.AuTotalTextBox.ValueType = App.Controls2.NumericTextBox.InputType.Numeric;
            this.AuTotalTextBox.Location = new System.Drawing.Point(88, 58);
            this.AuTotalTextBox.Margin = new System.Windows.Forms.Padding(1);
            this.AuTotalTextBox.MaximumValue = 100D;
            this.AuTotalTextBox.SetMaxLength(32767);
            this.AuTotalTextBox.MinimumValue = 0.01D;
            this.AuTotalTextBox.MinimumSize = new System.Drawing.Size(0, 18);
            this.AuTotalTextBox.MixedState = false;
            this.AuTotalTextBox.SetMultiline(true);
            this.AuTotalTextBox.Name = Resources3.StringTable.GetString2(248530);
            this.AuTotalTextBox.Size = new System.Drawing.Size(136, 22);
            this.AuTotalTextBox.UnitSuffix = "";
            this.AuTotalTextBox.TabIndex = 84;
            this.AuTotalTextBox.Text = Resources3.StringTable.GetString2(142330);
            this.AuTotalTextBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            // 
            // Backuptime_TextBox
            // 
            this.Backuptime_TextBox.BoundControl = null;
            this.Backuptime_TextBox.LayoutType = Controls2.NumericUpDown2.LayoutKind.Default;
            this.Backuptime_TextBox.DecimalPlaces = 2;
            this.Backuptime_TextBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Backuptime_TextBox.ShowUnit = true;
            this.Backuptime_TextBox.SetHideSelection(true);
            this.Backuptime_TextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.Backuptime_TextBox.StepSize = 0.1F;
            this.Backuptime_TextBox.ValueType = App.Controls2.NumericTextBox.InputType.Decimal;
            this.Backuptime_TextBox.Location = new System.Drawing.Point(71, 7);
            this.Backuptime_TextBox.Margin = new System.Windows.Forms.Padding(1);
            this.Backuptime_TextBox.MaximumValue = 100D;
            this.Backuptime_TextBox.SetMaxLength(32767);
            this.Backuptime_TextBox.MinimumValue = 0.2D;
            this.Backuptime_TextBox.MinimumSize = new System.Drawing.Size(0, 18);
            this.Backuptime_TextBox.MixedState = false;
            this.Backuptime_TextBox.SetMultiline(true);
            this.Backuptime_TextBox.Name = Resources3.StringTable.GetString2(248554);
            this.Backuptime_TextBox.Size = new System.Drawing.Size(167, 22);
            this.Backuptime_TextBox.UnitSuffix = Resources3.StringTable.GetString2(248582);
            this.Backuptime_TextBox.TabIndex = 84;
            this.Backuptime_TextBox.Text = Resources3.StringTable.GetString2(230010);
            this.Backuptime_TextBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            // 
            // EnsureLabel21
            // 
            this.EnsureLabel21.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.EnsureLabel21.ForeColor = System.Drawing.Color.Black;
            this.EnsureLabel21.Location = new System.Drawing.Point(3, 60);
            this.EnsureLabel21.Name = Resources3.StringTable.GetString2(142686);
            this.EnsureLabel21.Size = new System.Drawing.Size(92, 17);
            this.EnsureLabel21.TabIndex = 35;
            this.EnsureLabel21.Text = Resources3.StringTable.GetString2(248592);
            this.EnsureLabel21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // EnsureLabel19
            // 
            this.EnsureLabel19.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.EnsureLabel19.ForeColor = System.Drawing.Color.Black;
            this.EnsureLabel19.Location = new System.Drawing.Point(4, 33);
            this.EnsureLabel19.Name = Resources3.StringTable.GetString2(142652);
            this.EnsureLabel19.Size = new System.Drawing.Size(68, 17);
            this.EnsureLabel19.TabIndex = 35;
            this.EnsureLabel19.Text = Resources3.StringTable.GetString2(248610);
            this.EnsureLabel19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // EnsureLabel20
            // 
            this.EnsureLabel20.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.EnsureLabel20.ForeColor = System.Drawing.Color.Black;
            this.EnsureLabel20.Location = new System.Drawing.Point(4, 7);
            this.EnsureLabel20.Name = Resources3.StringTable.GetString2(132726);
            this.EnsureLabel20.Size = new System.Drawing.Size(68, 17);
            this.EnsureLabel20.TabIndex = 35;
            this.EnsureLabel20.Text = Resources3.StringTable.GetString2(248624);
            this.EnsureLabel20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // newButton2
            // 
            this.newButton2.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(58)))), ((int)(((byte)(24)))));
            this.newButton2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.newButton2.Location = new System.Drawing.Point(228, 55);
            this.newButton2.Name = Resources3.StringTable.GetString2(248638);
            this.newButton2.Size = new System.Drawing.Size(42, 23);
            this.newButton2.TabIndex = 7;
            this.newButton2.Text = Resources3.StringTable.GetString2(248664);
            this.newButton2.TextColor = System.Drawing.Color.White;
            this.newButton2.Click += new System.EventHandler(this.ViewButton_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.BackColor = System.Drawing.Color.Transparent;
            this.checkBox1.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.checkBox1.Location = new System.Drawing.Point(4, 122);
            this.checkBox1.Name = Resources3.StringTable.GetString2(248672);
            this.checkBox1.Size = new System.Drawing.Size(99, 21);
            this.checkBox1.TabIndex = 36;
            this.checkBox1.Text = Resources3.StringTable.GetString2(248702);
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // newButton3
            // 
            this.newButton3.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(58)))), ((int)(((byte)(24)))));
            this.newButton3.ForeColor = System.Drawing.Color.White;
            this.newButton3.Location = new System.Drawing.Point(215, 122);
            this.newButton3.Name = Resources3.StringTable.GetString2(142986);
            this.newButton3.Size = new System.Drawing.Size(63, 24);
            this.newButton3.TabIndex = 37;
            this.newButton3.Text = Resources3.StringTable.GetString2(55914);
            this.newButton3.TextColor = System.Drawing.Color.White;
            this.newButton3.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // BackupSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ChildBorderWidth = 12;
            this.ClientSize = new System.Drawing.Size(281, 150);
            this.Controls.Add(this.newButton3);
            this.Controls.Add(this.newPanel18);
            this.Controls.Add(this.checkBox1);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = Resources3.StringTable.GetString2(248718);
            this.Padding = new System.Windows.Forms.Padding(0);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Resources3.StringTable.GetString2(248760);
            this.Controls.SetChildIndex(this.checkBox1, 0);
            this.Controls.SetChildIndex(this.newPanel18, 0);
            this.Controls.SetChildIndex(this.newButton3, 0);
            this.newPanel18.ResumeLayout(false);
            this.newPanel18.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Dirtext_Box and AuTotalTextBox are disabled, so the folder path and last-backup value
        /// are only set from code, never typed.
        /// </summary>
        private App.Layout.DesignPanel newPanel18;
        private SyvoMex.AnimCheckBox checkBox1;
        private Labels.DefaultLabel EnsureLabel20;
        private Controls2.NumericUpDown2 Backuptime_TextBox;
        private Labels.DefaultLabel EnsureLabel19;
        private App.Controls.RoundedButton newButton2;
        private Controls2.NumericUpDown2 AuTotalTextBox;
        private Labels.DefaultLabel EnsureLabel21;
        private Controls2.NumericUpDown2 Dirtext_Box;
        private App.Controls.RoundedButton newButton1;
        private App.Controls.RoundedButton newButton3;
    }
}
