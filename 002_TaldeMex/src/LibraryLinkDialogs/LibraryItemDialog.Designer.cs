namespace LibraryLinkDialogs
{
    partial class LibraryItemDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows 窗体设计器生成的代码       
        private void InitializeComponent()
        {
            this.Cmb_Style = new global::Controls.FlatComboBox();
            this.txt_Link = new global::Controls2.NumericUpDown2();
            this.NextButton = new global::App.Controls.RoundedButton();
            this.panel2 = new global::App.Layout.DesignPanel();
            this.btn_SelectPPT = new global::App.Controls.RoundedButton();
            this.panel3 = new global::App.Layout.DesignPanel();
            this.txt_Slide = new global::Controls2.NumericUpDown2();
            this.radio_NextPG = new SyvoMex.QuickControl.AnimRadioButton();
            this.radio_CurrPG = new SyvoMex.QuickControl.AnimRadioButton();
            this.panel1 = new global::App.Layout.DesignPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.picBx_preImg = new System.Windows.Forms.PictureBox();
            this.txt_TTip = new global::Controls2.NumericUpDown2();
            this.txt_Name = new global::Controls2.NumericUpDown2();
            this.label11 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBx_preImg)).BeginInit();
            this.SuspendLayout();
            // 
            // Cmb_Style
            // 
            this.Cmb_Style.BackColor = System.Drawing.Color.White;
            this.Cmb_Style.HoverBorderColor = System.Drawing.Color.Red;
            this.Cmb_Style.BorderColor = System.Drawing.Color.LightGray;
            this.Cmb_Style.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.Cmb_Style.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cmb_Style.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Cmb_Style.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Cmb_Style.ForeColor = System.Drawing.Color.Black;
            this.Cmb_Style.FormattingEnabled = true;
            this.Cmb_Style.SetArrowColor(System.Drawing.Color.Black);
            this.Cmb_Style.SetItemHeight(15);
            this.Cmb_Style.Location = new System.Drawing.Point(73, 5);
            this.Cmb_Style.MaxDropDownItems = 100;
            this.Cmb_Style.Name = "Cmb_Style";
            this.Cmb_Style.Size = new System.Drawing.Size(110, 21);
            this.Cmb_Style.TabIndex = 1;
            // 
            // txt_Link
            // 
            this.txt_Link.BoundControl = null;
            this.txt_Link.LayoutType = global::Controls2.NumericUpDown2.LayoutKind.Normal;
            this.txt_Link.DecimalPlaces = 2;
            this.txt_Link.ShowUnit = false;
            this.txt_Link.SetHideSelection(true);
            this.txt_Link.StepSize = 0.01F;
            this.txt_Link.ValueType = global::App.Controls2.NumericTextBox.InputType.String;
            this.txt_Link.Location = new System.Drawing.Point(1, 2);
            this.txt_Link.Margin = new System.Windows.Forms.Padding(1);
            this.txt_Link.MaximumValue = 2147483647D;
            this.txt_Link.SetMaxLength(32767);
            this.txt_Link.MinimumValue = 0D;
            this.txt_Link.MinimumSize = new System.Drawing.Size(0, 18);
            this.txt_Link.MixedState = false;
            this.txt_Link.SetMultiline(true);
            this.txt_Link.Name = "txt_Link";
            this.txt_Link.Size = new System.Drawing.Size(227, 21);
            this.txt_Link.UnitSuffix = "";
            this.txt_Link.TabIndex = 2;
            this.txt_Link.Text = "0";
            this.txt_Link.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.txt_Link.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.txt_Link_DoubleClick);
            // 
            // NextButton
            // 
            this.NextButton.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(58)))), ((int)(((byte)(24)))));
            this.NextButton.ForeColor = System.Drawing.Color.White;
            this.NextButton.Location = new System.Drawing.Point(285, 213);
            this.NextButton.Name = "NextButton";
            this.NextButton.Size = new System.Drawing.Size(64, 24);
            this.NextButton.TabIndex = 0;
            this.NextButton.Text = "确定";
            this.NextButton.TextColor = System.Drawing.Color.White;
            this.NextButton.Click += new System.EventHandler(this.btn_Abord_Click);
            // 
            // panel2
            // 
            this.panel2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.panel2.ShowBorder = false;
            this.panel2.BorderWidth = 2;
            this.panel2.Controls.Add(this.txt_Link);
            this.panel2.Controls.Add(this.btn_SelectPPT);
            this.panel2.Location = new System.Drawing.Point(70, 87);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(268, 26);
            this.panel2.TabIndex = 5;
            // 
            // btn_SelectPPT
            // 
            this.btn_SelectPPT.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(58)))), ((int)(((byte)(24)))));
            this.btn_SelectPPT.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(58)))), ((int)(((byte)(24)))));
            this.btn_SelectPPT.ForeColor = System.Drawing.Color.White;
            this.btn_SelectPPT.Location = new System.Drawing.Point(227, 2);
            this.btn_SelectPPT.Name = "btn_SelectPPT";
            this.btn_SelectPPT.Size = new System.Drawing.Size(39, 23);
            this.btn_SelectPPT.TabIndex = 0;
            this.btn_SelectPPT.Text = "...";
            this.btn_SelectPPT.TextColor = System.Drawing.Color.White;
            this.btn_SelectPPT.Click += new System.EventHandler(this.btn_SelectPPT_Click);
            // 
            // panel3
            // 
            this.panel3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.panel3.ShowBorder = false;
            this.panel3.BorderWidth = 2;
            this.panel3.Controls.Add(this.txt_Slide);
            this.panel3.Controls.Add(this.Cmb_Style);
            this.panel3.Controls.Add(this.radio_NextPG);
            this.panel3.Controls.Add(this.radio_CurrPG);
            this.panel3.Location = new System.Drawing.Point(70, 33);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(185, 54);
            this.panel3.TabIndex = 5;
            // 
            // txt_Slide
            // 
            this.txt_Slide.BoundControl = null;
            this.txt_Slide.LayoutType = global::Controls2.NumericUpDown2.LayoutKind.Normal;
            this.txt_Slide.DecimalPlaces = 2;
            this.txt_Slide.Enabled = false;
            this.txt_Slide.ShowUnit = false;
            this.txt_Slide.SetHideSelection(true);
            this.txt_Slide.StepSize = 0.01F;
            this.txt_Slide.ValueType = global::App.Controls2.NumericTextBox.InputType.String;
            this.txt_Slide.Location = new System.Drawing.Point(73, 29);
            this.txt_Slide.Margin = new System.Windows.Forms.Padding(1);
            this.txt_Slide.MaximumValue = 2147483647D;
            this.txt_Slide.SetMaxLength(32767);
            this.txt_Slide.MinimumValue = 0D;
            this.txt_Slide.MinimumSize = new System.Drawing.Size(0, 18);
            this.txt_Slide.MixedState = false;
            this.txt_Slide.SetMultiline(true);
            this.txt_Slide.Name = "txt_Slide";
            this.txt_Slide.Size = new System.Drawing.Size(108, 20);
            this.txt_Slide.UnitSuffix = "";
            this.txt_Slide.TabIndex = 5;
            this.txt_Slide.Text = "0";
            this.txt_Slide.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            // 
            // radio_NextPG
            // 
            this.radio_NextPG.BackColor = System.Drawing.Color.Transparent;
            this.radio_NextPG.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.radio_NextPG.Location = new System.Drawing.Point(3, 31);
            this.radio_NextPG.Name = "radio_NextPG";
            this.radio_NextPG.Size = new System.Drawing.Size(71, 16);
            this.radio_NextPG.TabIndex = 4;
            this.radio_NextPG.Text = "跳转至：";
            this.radio_NextPG.UseVisualStyleBackColor = true;
            this.radio_NextPG.CheckedChanged += new System.EventHandler(this.radio_NextPG_CheckedChanged);
            // 
            // radio_CurrPG
            // 
            this.radio_CurrPG.BackColor = System.Drawing.Color.Transparent;
            this.radio_CurrPG.Checked = true;
            this.radio_CurrPG.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.radio_CurrPG.Location = new System.Drawing.Point(3, 6);
            this.radio_CurrPG.Name = "radio_CurrPG";
            this.radio_CurrPG.Size = new System.Drawing.Size(71, 16);
            this.radio_CurrPG.TabIndex = 4;
            this.radio_CurrPG.TabStop = true;
            this.radio_CurrPG.Text = "幻灯片：";
            this.radio_CurrPG.UseVisualStyleBackColor = true;
            this.radio_CurrPG.CheckedChanged += new System.EventHandler(this.radio_NextPG_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.panel1.ShowBorder = true;
            this.panel1.BorderWidth = 2;
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.picBx_preImg);
            this.panel1.Controls.Add(this.txt_TTip);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.txt_Name);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Location = new System.Drawing.Point(6, 41);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(345, 172);
            this.panel1.TabIndex = 28;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(193, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 35;
            this.label3.Text = "(宽 X 高)";
            // 
            // picBx_preImg
            // 
            this.picBx_preImg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picBx_preImg.Image = global::App.Images.ImageResources2.LoadImage04();
            this.picBx_preImg.Location = new System.Drawing.Point(261, 6);
            this.picBx_preImg.Name = "picBx_preImg";
            this.picBx_preImg.Size = new System.Drawing.Size(75, 77);
            this.picBx_preImg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBx_preImg.TabIndex = 34;
            this.picBx_preImg.TabStop = false;
            this.picBx_preImg.Click += new System.EventHandler(this.picBx_preImg_Click);
            // 
            // txt_TTip
            // 
            this.txt_TTip.BoundControl = null;
            this.txt_TTip.LayoutType = global::Controls2.NumericUpDown2.LayoutKind.Normal;
            this.txt_TTip.DecimalPlaces = 2;
            this.txt_TTip.ShowUnit = false;
            this.txt_TTip.SetHideSelection(true);
            this.txt_TTip.StepSize = 0.01F;
            this.txt_TTip.ValueType = global::App.Controls2.NumericTextBox.InputType.String;
            this.txt_TTip.Location = new System.Drawing.Point(70, 115);
            this.txt_TTip.Margin = new System.Windows.Forms.Padding(1);
            this.txt_TTip.MaximumValue = 2147483647D;
            this.txt_TTip.SetMaxLength(32767);
            this.txt_TTip.MinimumValue = 0D;
            this.txt_TTip.MinimumSize = new System.Drawing.Size(0, 18);
            this.txt_TTip.MixedState = false;
            this.txt_TTip.SetMultiline(true);
            this.txt_TTip.Name = "txt_TTip";
            this.txt_TTip.Size = new System.Drawing.Size(268, 53);
            this.txt_TTip.UnitSuffix = "";
            this.txt_TTip.TabIndex = 32;
            this.txt_TTip.Text = "0";
            this.txt_TTip.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            // 
            // txt_Name
            // 
            this.txt_Name.BoundControl = null;
            this.txt_Name.LayoutType = global::Controls2.NumericUpDown2.LayoutKind.Normal;
            this.txt_Name.DecimalPlaces = 2;
            this.txt_Name.ShowUnit = false;
            this.txt_Name.SetHideSelection(true);
            this.txt_Name.StepSize = 0.01F;
            this.txt_Name.ValueType = global::App.Controls2.NumericTextBox.InputType.String;
            this.txt_Name.Location = new System.Drawing.Point(73, 6);
            this.txt_Name.Margin = new System.Windows.Forms.Padding(1);
            this.txt_Name.MaximumValue = 2147483647D;
            this.txt_Name.SetMaxLength(32767);
            this.txt_Name.MinimumValue = 0D;
            this.txt_Name.MinimumSize = new System.Drawing.Size(4, 21);
            this.txt_Name.MixedState = false;
            this.txt_Name.SetMultiline(true);
            this.txt_Name.Name = "txt_Name";
            this.txt_Name.Size = new System.Drawing.Size(114, 21);
            this.txt_Name.UnitSuffix = "";
            this.txt_Name.TabIndex = 31;
            this.txt_Name.Text = "0";
            this.txt_Name.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label11.Location = new System.Drawing.Point(13, 205);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(44, 17);
            this.label11.TabIndex = 29;
            this.label11.Text = "转跳：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(5, 90);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 17);
            this.label1.TabIndex = 29;
            this.label1.Text = "页码信息：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new System.Drawing.Point(5, 115);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(68, 17);
            this.label6.TabIndex = 29;
            this.label6.Text = "超链地址：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.Location = new System.Drawing.Point(5, 34);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(68, 17);
            this.label7.TabIndex = 29;
            this.label7.Text = "转跳类型：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.Location = new System.Drawing.Point(5, 7);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(68, 17);
            this.label8.TabIndex = 29;
            this.label8.Text = "链接名称：";
            // 
            // LibraryItemDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(355, 238);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.NextButton);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "LibraryItemDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "超级链接设置";
            this.Load += new System.EventHandler(this.Form_Load);
            this.Controls.SetChildIndex(this.NextButton, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBx_preImg)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private global::Controls.FlatComboBox Cmb_Style;
        private global::Controls2.NumericUpDown2 txt_Link;
        private global::App.Controls.RoundedButton NextButton;
        private global::App.Controls.RoundedButton btn_SelectPPT;
        private global::App.Layout.DesignPanel panel2;
        private global::App.Layout.DesignPanel panel3;
        private global::Controls2.NumericUpDown2 txt_Slide;
        private SyvoMex.QuickControl.AnimRadioButton radio_NextPG;
        private SyvoMex.QuickControl.AnimRadioButton radio_CurrPG;
        private global::App.Layout.DesignPanel panel1;
        private global::Controls2.NumericUpDown2 txt_TTip;
        private global::Controls2.NumericUpDown2 txt_Name;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.PictureBox picBx_preImg;
        private System.Windows.Forms.Label label3;
    }
}
