using App.Controls;
using App.Controls2;
using App.Layout;
using Controls;
using Controls2;
using Labels;
using sEtNPwvyKAOc71L5vH6;
using ButtonImages;

namespace ShapeTools
{
    internal partial class ShapeToolForm
    {
        private global::System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中的任何资源。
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

        #region Windows Form Designer generated code

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShapeToolForm));
            this.buttonExit = new RoundedButton();
            this.txt_GSIZE = new NumericUpDown2();
            this.label1 = new DefaultLabel();
            this.groupBox1 = new DesignPanel();
            this.compute121 = new NumericUpDown2();
            this.compute11 = new NumericUpDown2();
            this.cbxLine = new SyvoMex.AnimCheckBox();
            this.cbxArrow = new FlatComboBox();
            this.SelLineColor = new ColorSwatch();
            this.cbxArrow2 = new SyvoMex.AnimCheckBox();
            this.cbxArrowHead = new SyvoMex.AnimCheckBox();
            this.cmb_Shape = new FlatComboBox();
            this.cmb_Move = new FlatComboBox();
            this.label10 = new DefaultLabel();
            this.label2 = new DefaultLabel();
            this.label3 = new DefaultLabel();
            this.label7 = new DefaultLabel();
            this.label5 = new DefaultLabel();
            ((System.ComponentModel.ISupportInitialize)(this.buttonExit)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonExit
            // 
            this.buttonExit.AutoSize = false;
            this.buttonExit.BorderColor = System.Drawing.Color.FromArgb(255, 58, 24);
            this.buttonExit.HoverBorderColor = System.Drawing.Color.FromArgb(247, 115, 94);
            this.buttonExit.PressedBorderColor = System.Drawing.Color.FromArgb(222, 84, 61);
            this.buttonExit.BorderWidth = 1;
            this.buttonExit.FillColor = System.Drawing.Color.FromArgb(235, 94, 71);
            this.buttonExit.ButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonExit.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonExit.DisabledColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.buttonExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonExit.ForeColor = System.Drawing.Color.White;
            this.buttonExit.HoverColor = System.Drawing.Color.FromArgb(247, 115, 94);
            this.buttonExit.Location = new System.Drawing.Point(210, 284);
            this.buttonExit.Margin = new System.Windows.Forms.Padding(0);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.PressedColor = System.Drawing.Color.FromArgb(222, 84, 61);
            this.buttonExit.Radius = 2;
            this.buttonExit.ShowBorder = false;
            this.buttonExit.Size = new System.Drawing.Size(83, 29);
            this.buttonExit.TabIndex = 82;
            this.buttonExit.TabStop = false;
            this.buttonExit.Text = "退出(&Z)";
            this.buttonExit.TextColor = System.Drawing.Color.White;
            this.buttonExit.DisabledTextColor = System.Drawing.Color.Gray;
            this.buttonExit.HoverTextColor = System.Drawing.Color.White;
            this.buttonExit.Click += new System.EventHandler(this.ApplyButton_Click);
            // 
            // txt_GSIZE
            // 
            this.txt_GSIZE.BoundControl = null;
            this.txt_GSIZE.SetTagValue(null);
            this.txt_GSIZE.LayoutType = NumericUpDown2.LayoutKind.TextOnly;
            this.txt_GSIZE.DecimalPlaces = 0;
            this.txt_GSIZE.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txt_GSIZE.ShowUnit = false;
            this.txt_GSIZE.SetHideSelection(true);
            this.txt_GSIZE.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txt_GSIZE.StepSize = 1F;
            this.txt_GSIZE.ValueType = NumericTextBox.InputType.String;
            this.txt_GSIZE.Location = new System.Drawing.Point(100, 79);
            this.txt_GSIZE.Margin = new System.Windows.Forms.Padding(1);
            this.txt_GSIZE.MaximumValue = 99999D;
            this.txt_GSIZE.SetMaxLength(32767);
            this.txt_GSIZE.MinimumValue = 1D;
            this.txt_GSIZE.MinimumSize = new System.Drawing.Size(0, 18);
            this.txt_GSIZE.MixedState = false;
            this.txt_GSIZE.SetMultiline(true);
            this.txt_GSIZE.Name = "txt_GSIZE";
            this.txt_GSIZE.Size = new System.Drawing.Size(110, 20);
            this.txt_GSIZE.UnitSuffix = StringTable.GetString2(130366);
            this.txt_GSIZE.TabIndex = 83;
            this.txt_GSIZE.Text = "30,30";
            this.txt_GSIZE.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.txt_GSIZE.TextColor = System.Drawing.SystemColors.WindowText;
            this.txt_GSIZE.AddValueChangedHandler(new System.EventHandler(this.SizeText_Changed));
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label1.Location = new System.Drawing.Point(22, 79);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 17);
            this.label1.TabIndex = 79;
            this.label1.Text = "动画尺寸：";
            // 
            // groupBox1
            // 
            this.groupBox1.DrawBottomLine = true;
            this.groupBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.groupBox1.DrawLeftLine = true;
            this.groupBox1.DrawRightLine = true;
            this.groupBox1.DrawTopLine = true;
            this.groupBox1.ShowBorder = false;
            this.groupBox1.BorderWidth = 2;
            this.groupBox1.Controls.Add(this.compute121);
            this.groupBox1.Controls.Add(this.compute11);
            this.groupBox1.Controls.Add(this.cbxLine);
            this.groupBox1.Controls.Add(this.cbxArrow);
            this.groupBox1.Controls.Add(this.SelLineColor);
            this.groupBox1.Controls.Add(this.cbxArrow2);
            this.groupBox1.Controls.Add(this.cbxArrowHead);
            this.groupBox1.Controls.Add(this.txt_GSIZE);
            this.groupBox1.Controls.Add(this.cmb_Shape);
            this.groupBox1.Controls.Add(this.cmb_Move);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.VerticalLines = StringTable.GetString2(399054);
            this.groupBox1.HorizontalLines = StringTable.GetString2(399082);
            this.groupBox1.Location = new System.Drawing.Point(0, 30);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.BottomBorderOffset = 0;
            this.groupBox1.RightBorderOffset = 0;
            this.groupBox1.Size = new System.Drawing.Size(316, 250);
            this.groupBox1.TabIndex = 87;
            // 
            // compute121
            // 
            this.compute121.BoundControl = null;
            this.compute121.SetTagValue(null);
            this.compute121.LayoutType = NumericUpDown2.LayoutKind.SpinRight;
            this.compute121.DecimalPlaces = 2;
            this.compute121.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.compute121.ShowUnit = true;
            this.compute121.SetHideSelection(true);
            this.compute121.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.compute121.StepSize = 1F;
            this.compute121.ValueType = NumericTextBox.InputType.Single;
            this.compute121.Location = new System.Drawing.Point(100, 142);
            this.compute121.Margin = new System.Windows.Forms.Padding(1);
            this.compute121.MaximumValue = 99999D;
            this.compute121.SetMaxLength(32767);
            this.compute121.MinimumValue = 0D;
            this.compute121.MinimumSize = new System.Drawing.Size(0, 18);
            this.compute121.MixedState = false;
            this.compute121.SetMultiline(true);
            this.compute121.Name = "compute121";
            this.compute121.Size = new System.Drawing.Size(193, 21);
            this.compute121.UnitSuffix = StringTable.GetString2(130366);
            this.compute121.TabIndex = 83;
            this.compute121.Text = "0";
            this.compute121.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.compute121.TextColor = System.Drawing.SystemColors.WindowText;
            this.compute121.AddValueChangedHandler(new System.EventHandler(this.SizeText_Changed));
            // 
            // compute11
            // 
            this.compute11.BoundControl = null;
            this.compute11.SetTagValue(null);
            this.compute11.LayoutType = NumericUpDown2.LayoutKind.SpinRight;
            this.compute11.DecimalPlaces = 0;
            this.compute11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.compute11.ShowUnit = true;
            this.compute11.SetHideSelection(true);
            this.compute11.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.compute11.StepSize = 1F;
            this.compute11.ValueType = NumericTextBox.InputType.Single;
            this.compute11.Location = new System.Drawing.Point(100, 110);
            this.compute11.Margin = new System.Windows.Forms.Padding(1);
            this.compute11.MaximumValue = 99999D;
            this.compute11.SetMaxLength(32767);
            this.compute11.MinimumValue = 0D;
            this.compute11.MinimumSize = new System.Drawing.Size(0, 18);
            this.compute11.MixedState = false;
            this.compute11.SetMultiline(true);
            this.compute11.Name = StringTable.GetString2(399204);
            this.compute11.Size = new System.Drawing.Size(193, 21);
            this.compute11.UnitSuffix = StringTable.GetString2(130366);
            this.compute11.TabIndex = 83;
            this.compute11.Text = "0";
            this.compute11.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.compute11.TextColor = System.Drawing.SystemColors.WindowText;
            this.compute11.AddValueChangedHandler(new System.EventHandler(this.SizeText_Changed));
            // 
            // cbxLine
            // 
            this.cbxLine.BackColor = System.Drawing.Color.Transparent;
            this.cbxLine.BindData = null;
            this.cbxLine.BRectangle = true;
            this.cbxLine.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cbxLine.Location = new System.Drawing.Point(216, 81);
            this.cbxLine.Name = "cbxLine";
            this.cbxLine.Size = new System.Drawing.Size(70, 18);
            this.cbxLine.TabIndex = 84;
            this.cbxLine.Text = "轮廓线";
            this.cbxLine.UseVisualStyleBackColor = true;
            // 
            // cbxArrow
            // 
            this.cbxArrow.BackColor = System.Drawing.Color.White;
            this.cbxArrow.SetTag(null);
            this.cbxArrow.BorderColor = System.Drawing.Color.Red;
            this.cbxArrow.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cbxArrow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxArrow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxArrow.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbxArrow.ForeColor = System.Drawing.Color.Black;
            this.cbxArrow.FormattingEnabled = true;
            this.cbxArrow.SetArrowColor(System.Drawing.Color.Black);
            this.cbxArrow.SetItemHeight(15);
            this.cbxArrow.Location = new System.Drawing.Point(100, 174);
            this.cbxArrow.MaxDropDownItems = 100;
            this.cbxArrow.Name = "cbxArrow";
            this.cbxArrow.SetHighlightColor(System.Drawing.Color.FromArgb(234, 234, 234));
            this.cbxArrow.Size = new System.Drawing.Size(110, 21);
            this.cbxArrow.TabIndex = 87;
            // 
            // SelLineColor
            // 
            this.SelLineColor.BackColor = System.Drawing.Color.Crimson;
            this.SelLineColor.Location = new System.Drawing.Point(216, 174);
            this.SelLineColor.Margin = new System.Windows.Forms.Padding(0);
            this.SelLineColor.Name = "SelLineColor";
            this.SelLineColor.Size = new System.Drawing.Size(19, 21);
            this.SelLineColor.TabIndex = 86;
            this.SelLineColor.Value = System.Drawing.Color.Crimson;
            // 
            // cbxArrow2
            // 
            this.cbxArrow2.AutoSize = true;
            this.cbxArrow2.BackColor = System.Drawing.Color.Transparent;
            this.cbxArrow2.BindData = null;
            this.cbxArrow2.BRectangle = true;
            this.cbxArrow2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cbxArrow2.Location = new System.Drawing.Point(101, 205);
            this.cbxArrow2.Name = "cbxArrow2";
            this.cbxArrow2.Size = new System.Drawing.Size(99, 21);
            this.cbxArrow2.TabIndex = 84;
            this.cbxArrow2.Text = "对称带箭头";
            this.cbxArrow2.UseVisualStyleBackColor = true;
            // 
            // cbxArrowHead
            // 
            this.cbxArrowHead.BackColor = System.Drawing.Color.Transparent;
            this.cbxArrowHead.BindData = null;
            this.cbxArrowHead.BRectangle = true;
            this.cbxArrowHead.Checked = true;
            this.cbxArrowHead.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxArrowHead.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cbxArrowHead.Location = new System.Drawing.Point(243, 180);
            this.cbxArrowHead.Name = StringTable.GetString2(231724);
            this.cbxArrowHead.Size = new System.Drawing.Size(47, 16);
            this.cbxArrowHead.TabIndex = 84;
            this.cbxArrowHead.Text = StringTable.GetString2(223566);
            this.cbxArrowHead.UseVisualStyleBackColor = true;
            // 
            // cmb_Shape
            // 
            this.cmb_Shape.BackColor = System.Drawing.Color.White;
            this.cmb_Shape.SetTag(null);
            this.cmb_Shape.BorderColor = System.Drawing.Color.Red;
            this.cmb_Shape.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmb_Shape.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Shape.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_Shape.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmb_Shape.ForeColor = System.Drawing.Color.Black;
            this.cmb_Shape.FormattingEnabled = true;
            this.cmb_Shape.SetArrowColor(System.Drawing.Color.Black);
            this.cmb_Shape.SetItemHeight(15);
            this.cmb_Shape.Location = new System.Drawing.Point(100, 47);
            this.cmb_Shape.MaxDropDownItems = 100;
            this.cmb_Shape.Name = "cmb_Shape";
            this.cmb_Shape.SetHighlightColor(System.Drawing.Color.FromArgb(234, 234, 234));
            this.cmb_Shape.Size = new System.Drawing.Size(193, 21);
            this.cmb_Shape.TabIndex = 85;
            // 
            // cmb_Move
            // 
            this.cmb_Move.BackColor = System.Drawing.Color.White;
            this.cmb_Move.SetTag(null);
            this.cmb_Move.BorderColor = System.Drawing.Color.Red;
            this.cmb_Move.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmb_Move.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Move.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_Move.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmb_Move.ForeColor = System.Drawing.Color.Black;
            this.cmb_Move.FormattingEnabled = true;
            this.cmb_Move.SetArrowColor(System.Drawing.Color.Black);
            this.cmb_Move.SetItemHeight(15);
            this.cmb_Move.Location = new System.Drawing.Point(100, 15);
            this.cmb_Move.MaxDropDownItems = 100;
            this.cmb_Move.Name = "cmb_Move";
            this.cmb_Move.SetHighlightColor(System.Drawing.Color.FromArgb(234, 234, 234));
            this.cmb_Move.Size = new System.Drawing.Size(193, 21);
            this.cmb_Move.TabIndex = 85;
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label10.Location = new System.Drawing.Point(22, 49);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(75, 17);
            this.label10.TabIndex = 79;
            this.label10.Text = "动画样式：";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label2.Location = new System.Drawing.Point(34, 176);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 17);
            this.label2.TabIndex = 79;
            this.label2.Text = "箭头线style：";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label3.Location = new System.Drawing.Point(34, 144);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 17);
            this.label3.TabIndex = 79;
            this.label3.Text = "箭头线粗：";
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label7.Location = new System.Drawing.Point(34, 111);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(63, 17);
            this.label7.TabIndex = 79;
            this.label7.Text = "轮廓线粗：";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label5.Location = new System.Drawing.Point(22, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(75, 17);
            this.label5.TabIndex = 79;
            this.label5.Text = "运动方式：";
            // 
            // AMark
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            ButtonTopMargin = 1;
            this.ClientSize = new System.Drawing.Size(316, 322);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonExit);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "AMark";
            this.Text = "AMark 连动箭头";
            this.Controls.SetChildIndex(this.buttonExit, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.buttonExit)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private RoundedButton buttonExit;
        private DefaultLabel label1;
        private NumericUpDown2 txt_GSIZE;
        private DesignPanel groupBox1;
        private ColorSwatch SelLineColor;
        private FlatComboBox cmb_Shape;
        private FlatComboBox cmb_Move;
        private FlatComboBox cbxArrow;
        private DefaultLabel label2;
        private DefaultLabel label3;
        private DefaultLabel label7;
        private DefaultLabel label5;
        private SyvoMex.AnimCheckBox cbxLine;
        private SyvoMex.AnimCheckBox cbxArrow2;
        private SyvoMex.AnimCheckBox cbxArrowHead;
        private DefaultLabel label10;
        private NumericUpDown2 compute11;
        private NumericUpDown2 compute121;

    }
}
