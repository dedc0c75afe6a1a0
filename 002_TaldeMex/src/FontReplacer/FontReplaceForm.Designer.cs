namespace FontReplacer
{
    partial class FontReplaceForm
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FontReplaceForm));
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.animSizeRadio = new SyvoMex.QuickControl.AnimRadioButton();
            this.propertyRadio = new SyvoMex.QuickControl.AnimRadioButton();
            this.shapeRadio = new SyvoMex.QuickControl.AnimRadioButton();
            this.designPanel1 = new App.Layout.DesignPanel();
            this.animNumericSize = new Controls2.NumericUpDown2();
            this.numUpDown = new Controls2.NumericUpDown2();
            this.animRadioButton3 = new SyvoMex.QuickControl.AnimRadioButton();
            this.animRadioButton2 = new SyvoMex.QuickControl.AnimRadioButton();
            this.animRadioButton1 = new SyvoMex.QuickControl.AnimRadioButton();
            this.strikethrough = new global::Controls.FlatComboBox();
            this.underline = new global::Controls.FlatComboBox();
            this.italic = new global::Controls.FlatComboBox();
            this.bold = new global::Controls.FlatComboBox();
            this.fontFamily = new global::Controls.FlatComboBox();
            this.comboBox4 = new global::Controls.FlatComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.quickButton1 = new App.Controls.RoundedButton();
            this.panel1.SuspendLayout();
            this.designPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.quickButton1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F);
            this.label1.Location = new System.Drawing.Point(0, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 17);
            this.label1.TabIndex = 2;
            this.label1.Text = "应用范围";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.animSizeRadio);
            this.panel1.Controls.Add(this.propertyRadio);
            this.panel1.Controls.Add(this.shapeRadio);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(22, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(343, 24);
            this.panel1.TabIndex = 3;
            // 
            // animSizeRadio
            // 
            this.animSizeRadio.AutoSize = true;
            this.animSizeRadio.BackColor = System.Drawing.Color.Transparent;
            this.animSizeRadio.Font = new System.Drawing.Font("宋体", 9F);
            this.animSizeRadio.Location = new System.Drawing.Point(257, 2);
            this.animSizeRadio.Name = "animSizeRadio";
            this.animSizeRadio.Size = new System.Drawing.Size(74, 21);
            this.animSizeRadio.TabIndex = 3;
            this.animSizeRadio.Text = "相对字号";
            this.animSizeRadio.UseVisualStyleBackColor = false;
            // 
            // propertyRadio
            // 
            this.propertyRadio.AutoSize = true;
            this.propertyRadio.BackColor = System.Drawing.Color.Transparent;
            this.propertyRadio.Font = new System.Drawing.Font("宋体", 9F);
            this.propertyRadio.Location = new System.Drawing.Point(169, 2);
            this.propertyRadio.Name = "propertyRadio";
            this.propertyRadio.Size = new System.Drawing.Size(62, 21);
            this.propertyRadio.TabIndex = 3;
            this.propertyRadio.Text = "文本框";
            this.propertyRadio.UseVisualStyleBackColor = false;
            this.propertyRadio.CheckedChanged += new System.EventHandler(this.FontFamilySelectedValueChanged);
            // 
            // shapeRadio
            // 
            this.shapeRadio.AutoSize = true;
            this.shapeRadio.BackColor = System.Drawing.Color.Transparent;
            this.shapeRadio.Checked = true;
            this.shapeRadio.Font = new System.Drawing.Font("宋体", 9F);
            this.shapeRadio.Location = new System.Drawing.Point(69, 2);
            this.shapeRadio.Name = "shapeRadio";
            this.shapeRadio.Size = new System.Drawing.Size(74, 21);
            this.shapeRadio.TabIndex = 3;
            this.shapeRadio.TabStop = true;
            this.shapeRadio.Text = "选中对象";
            this.shapeRadio.UseVisualStyleBackColor = false;
            this.shapeRadio.CheckedChanged += new System.EventHandler(this.FontFamilySelectedValueChanged);
            // 
            // designPanel1
            // 
            this.designPanel1.DrawBottomLine = true;
            this.designPanel1.BorderColor = System.Drawing.Color.FromArgb(216, 216, 216);
            this.designPanel1.DrawLeftLine = false;
            this.designPanel1.DrawRightLine = true;
            this.designPanel1.DrawTopLine = true;
            this.designPanel1.ShowBorder = false;
            this.designPanel1.BorderWidth = 2;
            this.designPanel1.Controls.Add(this.numUpDown);
            this.designPanel1.Controls.Add(this.animNumericSize);
            this.designPanel1.Controls.Add(this.animRadioButton3);
            this.designPanel1.Controls.Add(this.animRadioButton2);
            this.designPanel1.Controls.Add(this.animRadioButton1);
            this.designPanel1.Controls.Add(this.strikethrough);
            this.designPanel1.Controls.Add(this.underline);
            this.designPanel1.Controls.Add(this.italic);
            this.designPanel1.Controls.Add(this.bold);
            this.designPanel1.Controls.Add(this.fontFamily);
            this.designPanel1.Controls.Add(this.comboBox4);
            this.designPanel1.Controls.Add(this.panel1);
            this.designPanel1.Controls.Add(this.label8);
            this.designPanel1.Controls.Add(this.label7);
            this.designPanel1.Controls.Add(this.label6);
            this.designPanel1.Controls.Add(this.label5);
            this.designPanel1.VerticalLines = "";
            this.designPanel1.HorizontalLines = "";
            this.designPanel1.Location = new System.Drawing.Point(0, 33);
            this.designPanel1.Name = "designPanel1";
            this.designPanel1.BottomBorderOffset = 0;
            this.designPanel1.RightBorderOffset = 0;
            this.designPanel1.Size = new System.Drawing.Size(545, 161);
            this.designPanel1.TabIndex = 4;
            // 
            // animNumericSize
            // 
            this.animNumericSize.BoundControl = null;
            this.animNumericSize.SetTagValue(null);
            this.animNumericSize.LayoutType = Controls2.NumericUpDown2.LayoutKind.Compact;
            this.animNumericSize.DecimalPlaces = 2;
            this.animNumericSize.ShowUnit = true;
            this.animNumericSize.SetHideSelection(true);
            this.animNumericSize.StepSize = 0.01F;
            this.animNumericSize.ValueType = App.Controls2.NumericTextBox.InputType.Decimal;
            this.animNumericSize.Location = new System.Drawing.Point(234, 100);
            this.animNumericSize.Margin = new System.Windows.Forms.Padding(1);
            this.animNumericSize.MaximumValue = 2147483647D;
            this.animNumericSize.SetMaxLength(32767);
            this.animNumericSize.MinimumValue = 0D;
            this.animNumericSize.MinimumSize = new System.Drawing.Size(0, 18);
            this.animNumericSize.MixedState = false;
            this.animNumericSize.SetMultiline(true);
            this.animNumericSize.Name = "animNumericSize";
            this.animNumericSize.Size = new System.Drawing.Size(100, 20);
            this.animNumericSize.UnitSuffix = "";
            this.animNumericSize.TabIndex = 6;
            this.animNumericSize.Text = "0.5";
            this.animNumericSize.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.animNumericSize.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // numUpDown
            // 
            this.numUpDown.BoundControl = null;
            this.numUpDown.SetTagValue(null);
            this.numUpDown.LayoutType = Controls2.NumericUpDown2.LayoutKind.Compact;
            this.numUpDown.DecimalPlaces = 2;
            this.numUpDown.ShowUnit = true;
            this.numUpDown.SetHideSelection(true);
            this.numUpDown.StepSize = 0.01F;
            this.numUpDown.ValueType = App.Controls2.NumericTextBox.InputType.Decimal;
            this.numUpDown.Location = new System.Drawing.Point(425, 100);
            this.numUpDown.Margin = new System.Windows.Forms.Padding(1);
            this.numUpDown.MaximumValue = 2147483647D;
            this.numUpDown.SetMaxLength(32767);
            this.numUpDown.MinimumValue = 0D;
            this.numUpDown.MinimumSize = new System.Drawing.Size(0, 18);
            this.numUpDown.MixedState = false;
            this.numUpDown.SetMultiline(true);
            this.numUpDown.Name = "numUpDown";
            this.numUpDown.Size = new System.Drawing.Size(100, 20);
            this.numUpDown.UnitSuffix = "";
            this.numUpDown.TabIndex = 6;
            this.numUpDown.Text = "0.5";
            this.numUpDown.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.numUpDown.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // animRadioButton3
            // 
            this.animRadioButton3.AutoSize = true;
            this.animRadioButton3.BackColor = System.Drawing.Color.Transparent;
            this.animRadioButton3.Font = new System.Drawing.Font("宋体", 9F);
            this.animRadioButton3.Location = new System.Drawing.Point(347, 100);
            this.animRadioButton3.Name = "animRadioButton3";
            this.animRadioButton3.Size = new System.Drawing.Size(74, 21);
            this.animRadioButton3.TabIndex = 5;
            this.animRadioButton3.Text = "增加常量";
            this.animRadioButton3.UseVisualStyleBackColor = false;
            // 
            // animRadioButton2
            // 
            this.animRadioButton2.AutoSize = true;
            this.animRadioButton2.BackColor = System.Drawing.Color.Transparent;
            this.animRadioButton2.Font = new System.Drawing.Font("宋体", 9F);
            this.animRadioButton2.Location = new System.Drawing.Point(158, 100);
            this.animRadioButton2.Name = "animRadioButton2";
            this.animRadioButton2.Size = new System.Drawing.Size(74, 21);
            this.animRadioButton2.TabIndex = 5;
            this.animRadioButton2.Text = "设为常量";
            this.animRadioButton2.UseVisualStyleBackColor = false;
            // 
            // animRadioButton1
            // 
            this.animRadioButton1.AutoSize = true;
            this.animRadioButton1.BackColor = System.Drawing.Color.Transparent;
            this.animRadioButton1.Checked = true;
            this.animRadioButton1.Font = new System.Drawing.Font("宋体", 9F);
            this.animRadioButton1.Location = new System.Drawing.Point(91, 100);
            this.animRadioButton1.Name = "animRadioButton1";
            this.animRadioButton1.Size = new System.Drawing.Size(62, 21);
            this.animRadioButton1.TabIndex = 5;
            this.animRadioButton1.TabStop = true;
            this.animRadioButton1.Text = "不设置";
            this.animRadioButton1.UseVisualStyleBackColor = false;
            // 
            // underline
            // 
            this.underline.BackColor = System.Drawing.Color.White;
            this.underline.SetTag(null);
            this.underline.HoverBorderColor = System.Drawing.Color.FromArgb(255, 59, 24);
            this.underline.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.underline.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.underline.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.underline.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.underline.ForeColor = System.Drawing.Color.Black;
            this.underline.FormattingEnabled = true;
            this.underline.SetArrowColor(System.Drawing.Color.Black);
            this.underline.SetItemHeight(15);
            this.underline.Items.AddRange(new object[] {
            "不设置",
            "下划线",
            "无下划线"});
            this.underline.Location = new System.Drawing.Point(312, 129);
            this.underline.MaxDropDownItems = 100;
            this.underline.Name = "underline";
            this.underline.SetHighlightColor(System.Drawing.Color.FromArgb(234, 234, 234));
            this.underline.Size = new System.Drawing.Size(100, 21);
            this.underline.TabIndex = 4;
            // 
            // strikethrough
            // 
            this.strikethrough.BackColor = System.Drawing.Color.White;
            this.strikethrough.SetTag(null);
            this.strikethrough.HoverBorderColor = System.Drawing.Color.FromArgb(255, 59, 24);
            this.strikethrough.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.strikethrough.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.strikethrough.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.strikethrough.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.strikethrough.ForeColor = System.Drawing.Color.Black;
            this.strikethrough.FormattingEnabled = true;
            this.strikethrough.SetArrowColor(System.Drawing.Color.Black);
            this.strikethrough.SetItemHeight(15);
            this.strikethrough.Items.AddRange(new object[] {
            "不设置",
            "删除线",
            "无删除线"});
            this.strikethrough.Location = new System.Drawing.Point(425, 129);
            this.strikethrough.MaxDropDownItems = 100;
            this.strikethrough.Name = "strikethrough";
            this.strikethrough.SetHighlightColor(System.Drawing.Color.FromArgb(234, 234, 234));
            this.strikethrough.Size = new System.Drawing.Size(100, 21);
            this.strikethrough.TabIndex = 4;
            // 
            // italic
            // 
            this.italic.BackColor = System.Drawing.Color.White;
            this.italic.SetTag(null);
            this.italic.HoverBorderColor = System.Drawing.Color.FromArgb(255, 59, 24);
            this.italic.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.italic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.italic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.italic.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.italic.ForeColor = System.Drawing.Color.Black;
            this.italic.FormattingEnabled = true;
            this.italic.SetArrowColor(System.Drawing.Color.Black);
            this.italic.SetItemHeight(15);
            this.italic.Items.AddRange(new object[] {
            "不设置",
            "倾斜",
            "不倾斜"});
            this.italic.Location = new System.Drawing.Point(200, 129);
            this.italic.MaxDropDownItems = 100;
            this.italic.Name = "italic";
            this.italic.SetHighlightColor(System.Drawing.Color.FromArgb(234, 234, 234));
            this.italic.Size = new System.Drawing.Size(100, 21);
            this.italic.TabIndex = 4;
            // 
            // bold
            // 
            this.bold.BackColor = System.Drawing.Color.White;
            this.bold.SetTag(null);
            this.bold.HoverBorderColor = System.Drawing.Color.FromArgb(255, 59, 24);
            this.bold.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.bold.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bold.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bold.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bold.ForeColor = System.Drawing.Color.Black;
            this.bold.FormattingEnabled = true;
            this.bold.SetArrowColor(System.Drawing.Color.Black);
            this.bold.SetItemHeight(15);
            this.bold.Items.AddRange(new object[] {
            "不设置",
            "加粗",
            "不加粗"});
            this.bold.Location = new System.Drawing.Point(88, 129);
            this.bold.MaxDropDownItems = 100;
            this.bold.Name = "bold";
            this.bold.SetHighlightColor(System.Drawing.Color.FromArgb(234, 234, 234));
            this.bold.Size = new System.Drawing.Size(100, 21);
            this.bold.TabIndex = 4;
            // 
            // fontFamily
            // 
            this.fontFamily.BackColor = System.Drawing.Color.White;
            this.fontFamily.SetTag(null);
            this.fontFamily.HoverBorderColor = System.Drawing.Color.Red;
            this.fontFamily.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.fontFamily.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fontFamily.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fontFamily.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.fontFamily.ForeColor = System.Drawing.Color.Black;
            this.fontFamily.FormattingEnabled = true;
            this.fontFamily.SetArrowColor(System.Drawing.Color.Black);
            this.fontFamily.SetItemHeight(15);
            this.fontFamily.Location = new System.Drawing.Point(88, 72);
            this.fontFamily.MaxDropDownItems = 20;
            this.fontFamily.Name = "fontFamily";
            this.fontFamily.SetHighlightColor(System.Drawing.Color.FromArgb(234, 234, 234));
            this.fontFamily.Size = new System.Drawing.Size(140, 21);
            this.fontFamily.TabIndex = 4;
            // 
            // comboBox4
            // 
            this.comboBox4.BackColor = System.Drawing.Color.White;
            this.comboBox4.SetTag(null);
            this.comboBox4.HoverBorderColor = System.Drawing.Color.Red;
            this.comboBox4.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBox4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox4.ForeColor = System.Drawing.Color.Black;
            this.comboBox4.FormattingEnabled = true;
            this.comboBox4.SetArrowColor(System.Drawing.Color.Black);
            this.comboBox4.SetItemHeight(15);
            this.comboBox4.Location = new System.Drawing.Point(88, 40);
            this.comboBox4.MaxDropDownItems = 20;
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.SetHighlightColor(System.Drawing.Color.FromArgb(234, 234, 234));
            this.comboBox4.Size = new System.Drawing.Size(140, 21);
            this.comboBox4.TabIndex = 4;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("宋体", 9F);
            this.label8.Location = new System.Drawing.Point(22, 131);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(59, 17);
            this.label8.TabIndex = 2;
            this.label8.Text = "下划线：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("宋体", 9F);
            this.label7.Location = new System.Drawing.Point(22, 100);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(59, 17);
            this.label7.TabIndex = 2;
            this.label7.Text = "大小变化";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 9F);
            this.label6.Location = new System.Drawing.Point(34, 72);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(47, 17);
            this.label6.TabIndex = 2;
            this.label6.Text = "字体：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 9F);
            this.label5.Location = new System.Drawing.Point(22, 40);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 17);
            this.label5.TabIndex = 2;
            this.label5.Text = "应用形式";
            //
            // quickButton1
            // 
            this.quickButton1.AutoSize = false;
            this.quickButton1.BackColor = System.Drawing.Color.White;
            this.quickButton1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.quickButton1.BorderColor = System.Drawing.Color.FromArgb(255, 58, 24);
            this.quickButton1.HoverBorderColor = System.Drawing.Color.FromArgb(247, 115, 94);
            this.quickButton1.PressedBorderColor = System.Drawing.Color.FromArgb(222, 84, 61);
            this.quickButton1.BorderWidth = 1;
            this.quickButton1.FillColor = System.Drawing.Color.FromArgb(235, 94, 71);
            this.quickButton1.ButtonFont = new System.Drawing.Font("宋体", 9F);
            this.quickButton1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.quickButton1.DisabledColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.quickButton1.Font = new System.Drawing.Font("宋体", 9F);
            this.quickButton1.ForeColor = System.Drawing.Color.Transparent;
            this.quickButton1.HoverColor = System.Drawing.Color.FromArgb(247, 115, 94);
            this.quickButton1.Location = new System.Drawing.Point(442, 197);
            this.quickButton1.Name = "quickButton1";
            this.quickButton1.PressedColor = System.Drawing.Color.FromArgb(222, 84, 61);
            this.quickButton1.Radius = 2;
            this.quickButton1.ShowBorder = true;
            this.quickButton1.Size = new System.Drawing.Size(83, 29);
            this.quickButton1.TabIndex = 5;
            this.quickButton1.TabStop = false;
            this.quickButton1.Text = "确定";
            this.quickButton1.TextColor = System.Drawing.Color.White;
            this.quickButton1.DisabledTextColor = System.Drawing.Color.Gray;
            this.quickButton1.HoverTextColor = System.Drawing.Color.White;
            this.quickButton1.Click += new System.EventHandler(this.AcceptClick);
            //
            // FontReplaceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(545, 242);
            this.Controls.Add(this.quickButton1);
            this.Controls.Add(this.designPanel1);
            this.Location = new System.Drawing.Point(0,0);
            this.Name = "FontReplaceForm";
            this.Text = "字号设置";
            this.Load += new System.EventHandler(this.FormLoad);
            this.Controls.SetChildIndex(this.designPanel1, 0);
            this.Controls.SetChildIndex(this.quickButton1, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.designPanel1.ResumeLayout(false);
            this.designPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.quickButton1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private SyvoMex.QuickControl.AnimRadioButton propertyRadio;
        private SyvoMex.QuickControl.AnimRadioButton shapeRadio;
        private SyvoMex.QuickControl.AnimRadioButton animRadioButton1;
        private SyvoMex.QuickControl.AnimRadioButton animRadioButton3;
        private SyvoMex.QuickControl.AnimRadioButton animRadioButton2;
        private App.Layout.DesignPanel designPanel1;
        private Controls2.NumericUpDown2 animNumericSize;
        private Controls2.NumericUpDown2 numUpDown;
        private SyvoMex.QuickControl.AnimRadioButton animSizeRadio;
        private global::Controls.FlatComboBox underline;
        private global::Controls.FlatComboBox strikethrough;
        private global::Controls.FlatComboBox italic;
        private global::Controls.FlatComboBox bold;
        private global::Controls.FlatComboBox fontFamily;
        private global::Controls.FlatComboBox comboBox4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private App.Controls.RoundedButton quickButton1;
    }
}
