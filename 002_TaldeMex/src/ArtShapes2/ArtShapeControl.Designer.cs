using anmt = Controls2.NumericUpDown2;
using System;
using System.Drawing;
using System.Windows.Forms;
using SyvoMex.QuickControl;
using System.Runtime.CompilerServices;
using SyvoMex;
using Controls;
using Controls2;
using App.Controls2;
using ColorPickerHost;
using Labels;
using SliderControls2;
namespace ArtShapes2 {
    partial class ArtShapeControl {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void InitializeComponent() {
            this.table_main = new TableLayoutPanel();
            this.table_SettingBody = new TableLayoutPanel();
            this.table_shapeart = new TableLayoutPanel();
            this.label1 = new DefaultLabel();
            this.panel1 = new Panel();
            this.xor = new AnimRadioButton();
            this.addition = new AnimRadioButton();
            this.table_shapeart_main = new TableLayoutPanel();
            this.numeric_lnwidth = new anmt();
            this.cp_main = new ColorPicker();
            this.ddl_linestyle = new FlatComboBox();
            this.label12 = new DefaultLabel();
            this.label10 = new Label();
            this.cp_other = new ColorPicker();
            this.fill = new AnimCheckBox();
            this.table_shapeart_extra = new TableLayoutPanel();
            this.label11 = new DefaultLabel();
            this.trb_field = new TrackSlider();
            this.label6 = new DefaultLabel();
            this.numeric_field = new anmt();
            this.trb_corner = new TrackSlider();
            this.trb_radius = new TrackSlider();
            this.numeric_cornercount = new anmt();
            this.numeric_radius = new anmt();
            this.label7 = new DefaultLabel();
            this.label9 = new DefaultLabel();
            this.typePanel = new Panel();
            this.conline = new AnimRadioButton();
            this.postivity = new AnimRadioButton();
            this.grp_other = new PaSettingButton();
            this.table_main.SuspendLayout();
            this.table_SettingBody.SuspendLayout();
            this.table_shapeart.SuspendLayout();
            this.panel1.SuspendLayout();
            this.table_shapeart_main.SuspendLayout();
            this.table_shapeart_extra.SuspendLayout();
            this.typePanel.SuspendLayout();
            this.SuspendLayout();
			// 
            // table_main
			// 
            this.table_main.ColumnCount = 1;
            this.table_main.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.table_main.Controls.Add(this.table_SettingBody, 0, 2);
            this.table_main.Controls.Add(this.table_shapeart_extra, 0, 0);
            this.table_main.Controls.Add(this.grp_other, 0, 1);
            this.table_main.Dock = DockStyle.Top;
            this.table_main.Location = new Point(0, 0);
            this.table_main.Name = "table_body";
            this.table_main.RowCount = 3;
            this.table_main.RowStyles.Add(new RowStyle(SizeType.Absolute, 115F));
            this.table_main.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            this.table_main.RowStyles.Add(new RowStyle(SizeType.Absolute, 80F));
            this.table_main.Size = new Size(351, 231);
            this.table_main.TabIndex = 1;
			// 
            // table_SettingBody
			// 
            this.table_SettingBody.ColumnCount = 1;
            this.table_SettingBody.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.table_SettingBody.Controls.Add(this.table_shapeart, 0, 0);
            this.table_SettingBody.Controls.Add(this.table_shapeart_main, 0, 2);
            this.table_SettingBody.Dock = DockStyle.Fill;
            this.table_SettingBody.Location = new Point(3, 141);
            this.table_SettingBody.Name = "settingbody";
            this.table_SettingBody.Padding = new Padding(3);
            this.table_SettingBody.RowCount = 3;
            this.table_SettingBody.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            this.table_SettingBody.RowStyles.Add(new RowStyle(SizeType.Absolute, 3F));
            this.table_SettingBody.RowStyles.Add(new RowStyle());
            this.table_SettingBody.Size = new Size(345, 87);
            this.table_SettingBody.TabIndex = 3;
			// 
            // table_shapeart
			// 
            this.table_shapeart.ColumnCount = 3;
            this.table_shapeart.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 61F));
            this.table_shapeart.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.table_shapeart.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 46F));
            this.table_shapeart.Controls.Add(this.label1, 0, 0);
            this.table_shapeart.Controls.Add(this.panel1, 1, 0);
            this.table_shapeart.Dock = DockStyle.Fill;
            this.table_shapeart.Location = new Point(3, 3);
            this.table_shapeart.Margin = new Padding(0);
            this.table_shapeart.Name = "tb_trans";
            this.table_shapeart.RowCount = 1;
            this.table_shapeart.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.table_shapeart.Size = new Size(339, 22);
            this.table_shapeart.TabIndex = 0;
			// 
            // label1
			// 
            this.label1.Dock = DockStyle.Fill;
            this.label1.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(134)));
            this.label1.ForeColor = Color.FromArgb(66, 66, 66);
            this.label1.Location = new Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(55, 22);
            this.label1.TabIndex = 97;
            this.label1.Text = "图形组合";
			// 
            // panel1
			// 
            this.panel1.Controls.Add(this.xor);
            this.panel1.Controls.Add(this.addition);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(61, 0);
            this.panel1.Margin = new Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(232, 22);
            this.panel1.TabIndex = 98;
			// 
            // xor
			// 
            this.xor.AutoSize = true;
            this.xor.BackColor = Color.Transparent;
            this.xor.Checked = true;
            this.xor.Dock = DockStyle.Right;
            this.xor.Font = new Font("微软雅黑", 9F);
            this.xor.Location = new Point(122, 0);
            this.xor.Name = "xor";
            this.xor.Size = new Size(110, 22);
            this.xor.TabIndex = 0;
            this.xor.TabStop = true;
            this.xor.Text = "非（按形状区域）";
            this.xor.UseVisualStyleBackColor = false;
			// 
            // addition
			// 
            this.addition.AutoSize = true;
            this.addition.BackColor = Color.Transparent;
            this.addition.Dock = DockStyle.Left;
            this.addition.Font = new Font("微软雅黑", 9F);
            this.addition.Location = new Point(0, 0);
            this.addition.Name = "addition";
            this.addition.Size = new Size(98, 22);
            this.addition.TabIndex = 0;
            this.addition.TabStop = true;
            this.addition.Text = "并集（按各形状）";
            this.addition.UseVisualStyleBackColor = false;
			// 
            // table_shapeart_main
			// 
            this.table_shapeart_main.ColumnCount = 6;
            this.table_shapeart_main.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 61F));
            this.table_shapeart_main.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            this.table_shapeart_main.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 5F));
            this.table_shapeart_main.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            this.table_shapeart_main.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 5F));
            this.table_shapeart_main.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            this.table_shapeart_main.Controls.Add(this.numeric_lnwidth, 3, 0);
            this.table_shapeart_main.Controls.Add(this.cp_main, 5, 0);
            this.table_shapeart_main.Controls.Add(this.ddl_linestyle, 1, 0);
            this.table_shapeart_main.Controls.Add(this.label12, 0, 0);
            this.table_shapeart_main.Controls.Add(this.label10, 0, 2);
            this.table_shapeart_main.Controls.Add(this.cp_other, 1, 2);
            this.table_shapeart_main.Controls.Add(this.fill, 3, 2);
            this.table_shapeart_main.Location = new Point(3, 28);
            this.table_shapeart_main.Margin = new Padding(0);
            this.table_shapeart_main.Name = "main";
            this.table_shapeart_main.Padding = new Padding(3);
            this.table_shapeart_main.RowCount = 4;
            this.table_shapeart_main.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.table_shapeart_main.RowStyles.Add(new RowStyle(SizeType.Absolute, 6F));
            this.table_shapeart_main.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.table_shapeart_main.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.table_shapeart_main.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.table_shapeart_main.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.table_shapeart_main.Size = new Size(339, 51);
            this.table_shapeart_main.TabIndex = 1;
			// 
            // numeric_lnwidth
			// 
            this.numeric_lnwidth.BoundControl = null;
            this.numeric_lnwidth.SetTagValue(null);
            this.numeric_lnwidth.LayoutType = anmt.LayoutKind.Stretch;
            this.numeric_lnwidth.DecimalPlaces = 1;
            this.numeric_lnwidth.Dock = DockStyle.Fill;
            this.numeric_lnwidth.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(134)));
            this.numeric_lnwidth.ShowUnit = true;
            this.numeric_lnwidth.SetHideSelection(true);
            this.numeric_lnwidth.ImeMode = ImeMode.Disable;
            this.numeric_lnwidth.StepSize = 0.1F;
            this.numeric_lnwidth.ValueType = NumericTextBox.InputType.Decimal;
            this.numeric_lnwidth.Location = new Point(156, 3);
            this.numeric_lnwidth.Margin = new Padding(0);
            this.numeric_lnwidth.MaximumValue = 100;
            this.numeric_lnwidth.SetMaxLength(32767);
            this.numeric_lnwidth.MinimumValue = 1;
            this.numeric_lnwidth.MinimumSize = new Size(0, 18);
            this.numeric_lnwidth.MixedState = false;
            this.numeric_lnwidth.SetMultiline(true);
            this.numeric_lnwidth.Name = "numeric_lnwidth";
            this.numeric_lnwidth.Size = new Size(87, 20);
            this.numeric_lnwidth.UnitSuffix = "{0}%";
            this.numeric_lnwidth.TabIndex = 93;
            this.numeric_lnwidth.Text = "1";
            this.numeric_lnwidth.SetTextAlign(HorizontalAlignment.Left);
            this.numeric_lnwidth.TextColor = SystemColors.WindowText;
			// 
            // cp_main
			// 
            this.cp_main.BackColor = Color.Transparent;
            this.cp_main.BorderColor = Color.FromArgb(216, 216, 216);
            this.cp_main.ShowBorder = true;
            this.cp_main.HoverColor = Color.FromArgb(224, 224, 224);
            this.cp_main.Location = new Point(248, 3);
            this.cp_main.Margin = new Padding(0);
            this.cp_main.Name = "cp_line";
            this.cp_main.AllowTransparent = false;
            this.cp_main.ShowDropDown = true;
            this.cp_main.Size = new Size(88, 20);
            this.cp_main.TabIndex = 89;
            this.cp_main.Value = Color.FromArgb(64, 64, 64);
			// 
            // ddl_linestyle
			// 
            this.ddl_linestyle.BackColor = Color.White;
            this.ddl_linestyle.SetTag(null);
            this.ddl_linestyle.HoverBorderColor = Color.Red;
            this.ddl_linestyle.Dock = DockStyle.Fill;
            this.ddl_linestyle.DrawMode = DrawMode.OwnerDrawVariable;
            this.ddl_linestyle.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ddl_linestyle.FlatStyle = FlatStyle.Flat;
            this.ddl_linestyle.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(134)));
            this.ddl_linestyle.ForeColor = Color.Black;
            this.ddl_linestyle.FormattingEnabled = true;
            this.ddl_linestyle.SetArrowColor(Color.Black);
            this.ddl_linestyle.SetItemHeight(15);
            this.ddl_linestyle.Location = new Point(64, 3);
            this.ddl_linestyle.Margin = new Padding(0);
            this.ddl_linestyle.MaxDropDownItems = 100;
            this.ddl_linestyle.Name = "ddl_linestyle";
            this.ddl_linestyle.SetHighlightColor(Color.FromArgb(234, 234, 234));
            this.ddl_linestyle.Size = new Size(87, 21);
            this.ddl_linestyle.TabIndex = 95;
			// 
            // label12
			// 
            this.label12.Dock = DockStyle.Fill;
            this.label12.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(134)));
            this.label12.ForeColor = Color.FromArgb(66, 66, 66);
            this.label12.Location = new Point(3, 3);
            this.label12.Margin = new Padding(0);
            this.label12.Name = "label12";
            this.label12.Size = new Size(61, 20);
            this.label12.TabIndex = 96;
            this.label12.Text = "线型";
			// 
            // label10
			// 
            this.label10.AutoSize = true;
            this.label10.Dock = DockStyle.Fill;
            this.label10.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(134)));
            this.label10.ForeColor = Color.FromArgb(66, 66, 66);
            this.label10.Location = new Point(3, 29);
            this.label10.Margin = new Padding(0);
            this.label10.Name = "label10";
            this.label10.Size = new Size(61, 20);
            this.label10.TabIndex = 97;
            this.label10.Text = "轮廓";
			// 
            // cp_other
			// 
            this.cp_other.BackColor = Color.Transparent;
            this.cp_other.BorderColor = Color.FromArgb(216, 216, 216);
            this.cp_other.ShowBorder = true;
            this.cp_other.HoverColor = Color.FromArgb(224, 224, 224);
            this.cp_other.Location = new Point(64, 29);
            this.cp_other.Margin = new Padding(0);
            this.cp_other.Name = "other";
            this.cp_other.AllowTransparent = false;
            this.cp_other.ShowDropDown = true;
            this.cp_other.Size = new Size(87, 20);
            this.cp_other.TabIndex = 89;
            this.cp_other.Value = Color.FromArgb(64, 64, 64);
			// 
            // fill
			// 
            this.fill.AutoSize = true;
            this.fill.BackColor = Color.Transparent;
            this.fill.BindData = null;
            this.fill.BRectangle = true;
            this.fill.Checked = true;
            this.fill.CheckState = CheckState.Checked;
            this.fill.Dock = DockStyle.Fill;
            this.fill.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(134)));
            this.fill.Location = new Point(156, 29);
            this.fill.Margin = new Padding(0);
            this.fill.Name = "colored";
            this.fill.Size = new Size(87, 20);
            this.fill.TabIndex = 90;
            this.fill.Text = "添加填充色";
            this.fill.UseVisualStyleBackColor = true;
			// 
            // table_shapeart_extra
			// 
            this.table_shapeart_extra.ColumnCount = 3;
            this.table_shapeart_extra.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
            this.table_shapeart_extra.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.table_shapeart_extra.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 82F));
            this.table_shapeart_extra.Controls.Add(this.label11, 0, 0);
            this.table_shapeart_extra.Controls.Add(this.trb_field, 1, 4);
            this.table_shapeart_extra.Controls.Add(this.label6, 0, 6);
            this.table_shapeart_extra.Controls.Add(this.numeric_field, 2, 4);
            this.table_shapeart_extra.Controls.Add(this.trb_corner, 1, 0);
            this.table_shapeart_extra.Controls.Add(this.trb_radius, 1, 2);
            this.table_shapeart_extra.Controls.Add(this.numeric_cornercount, 2, 0);
            this.table_shapeart_extra.Controls.Add(this.numeric_radius, 2, 2);
            this.table_shapeart_extra.Controls.Add(this.label7, 0, 4);
            this.table_shapeart_extra.Controls.Add(this.label9, 0, 2);
            this.table_shapeart_extra.Controls.Add(this.typePanel, 1, 6);
            this.table_shapeart_extra.Dock = DockStyle.Fill;
            this.table_shapeart_extra.Location = new Point(0, 3);
            this.table_shapeart_extra.Margin = new Padding(0, 3, 3, 3);
            this.table_shapeart_extra.Name = "other";
            this.table_shapeart_extra.Padding = new Padding(3);
            this.table_shapeart_extra.RowCount = 8;
            this.table_shapeart_extra.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            this.table_shapeart_extra.RowStyles.Add(new RowStyle(SizeType.Absolute, 6F));
            this.table_shapeart_extra.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            this.table_shapeart_extra.RowStyles.Add(new RowStyle(SizeType.Absolute, 6F));
            this.table_shapeart_extra.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            this.table_shapeart_extra.RowStyles.Add(new RowStyle(SizeType.Absolute, 6F));
            this.table_shapeart_extra.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            this.table_shapeart_extra.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.table_shapeart_extra.Size = new Size(348, 109);
            this.table_shapeart_extra.TabIndex = 102;
			// 
            // label11
			// 
            this.label11.Dock = DockStyle.Fill;
            this.label11.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(134)));
            this.label11.ForeColor = Color.FromArgb(66, 66, 66);
            this.label11.Location = new Point(6, 6);
            this.label11.Margin = new Padding(3);
            this.label11.Name = "label11";
            this.label11.Size = new Size(54, 16);
            this.label11.TabIndex = 102;
            this.label11.Text = "图形定义";
			// 
            // trb_field
			// 
            this.trb_field.BackColor = Color.Transparent;
            this.trb_field.BarInnerColor = Color.FromArgb(209, 209, 209);
            this.trb_field.BarOuterColor = Color.FromArgb(209, 209, 209);
            this.trb_field.BarPenColor = Color.White;
            this.trb_field.ThumbCustomShape = null;
            this.trb_field.BorderRoundRectSize = new Size(8, 8);
            this.trb_field.Style = TrackSlider.SliderStyle.Flat;
            this.trb_field.Dock = DockStyle.Fill;
            this.trb_field.ElapsedInnerColor = Color.FromArgb(219, 92, 70);
            this.trb_field.ElapsedOuterColor = Color.FromArgb(219, 92, 70);
            this.trb_field.LargeChange = 5U;
            this.trb_field.Location = new Point(65, 61);
            this.trb_field.Margin = new Padding(2);
            this.trb_field.Maximum = 2000;
            this.trb_field.Minimum = 1;
            this.trb_field.Name = "trb_corner";
            this.trb_field.RightToLeft = RightToLeft.No;
            this.trb_field.Size = new Size(196, 18);
            this.trb_field.SmallChange = 1U;
            this.trb_field.TabIndex = 105;
            this.trb_field.ThumbInnerColor = Color.FromArgb(164, 164, 164);
            this.trb_field.ThumbOuterColor = Color.FromArgb(164, 164, 164);
            this.trb_field.ThumbPenColor = Color.White;
            this.trb_field.ThumbRoundRectSize = new Size(6, 6);
            this.trb_field.ThumbSize = new System.Drawing.Size(8, 8);
            this.trb_field.TrackHeight = 6;
            this.trb_field.Value = 100;
			// 
            // label6
			// 
            this.label6.Dock = DockStyle.Fill;
            this.label6.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(134)));
            this.label6.ForeColor = Color.FromArgb(66, 66, 66);
            this.label6.Location = new Point(6, 90);
            this.label6.Margin = new Padding(3);
            this.label6.Name = "label6";
            this.label6.Size = new Size(54, 16);
            this.label6.TabIndex = 100;
            this.label6.Text = "外接圆径";
			// 
            // numeric_field
			// 
            this.numeric_field.BoundControl = null;
            this.numeric_field.SetTagValue(null);
            this.numeric_field.LayoutType = anmt.LayoutKind.Stretch;
            this.numeric_field.DecimalPlaces = 2;
            this.numeric_field.Dock = DockStyle.Fill;
            this.numeric_field.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(134)));
            this.numeric_field.ShowUnit = true;
            this.numeric_field.SetHideSelection(true);
            this.numeric_field.ImeMode = ImeMode.Disable;
            this.numeric_field.StepSize = 1F;
            this.numeric_field.ValueType = NumericTextBox.InputType.Decimal;
            this.numeric_field.Location = new Point(264, 60);
            this.numeric_field.Margin = new Padding(1);
            this.numeric_field.MaximumValue = 360;
            this.numeric_field.SetMaxLength(32767);
            this.numeric_field.MinimumValue = 1;
            this.numeric_field.MinimumSize = new Size(2, 18);
            this.numeric_field.MixedState = false;
            this.numeric_field.SetMultiline(true);
            this.numeric_field.Name = "numeric_field";
            this.numeric_field.Size = new Size(80, 20);
            this.numeric_field.UnitSuffix = "{0}%";
            this.numeric_field.TabIndex = 109;
            this.numeric_field.Text = "50";
            this.numeric_field.SetTextAlign(HorizontalAlignment.Left);
            this.numeric_field.TextColor = SystemColors.WindowText;
			// 
            // trb_corner
			// 
            this.trb_corner.BackColor = Color.Transparent;
            this.trb_corner.BarInnerColor = Color.FromArgb(209, 209, 209);
            this.trb_corner.BarOuterColor = Color.FromArgb(209, 209, 209);
            this.trb_corner.BarPenColor = Color.White;
            this.trb_corner.ThumbCustomShape = null;
            this.trb_corner.BorderRoundRectSize = new Size(8, 8);
            this.trb_corner.Style = TrackSlider.SliderStyle.Flat;
            this.trb_corner.Dock = DockStyle.Fill;
            this.trb_corner.ElapsedInnerColor = Color.FromArgb(219, 92, 70);
            this.trb_corner.ElapsedOuterColor = Color.FromArgb(219, 92, 70);
            this.trb_corner.LargeChange = 5U;
            this.trb_corner.Location = new Point(65, 5);
            this.trb_corner.Margin = new Padding(2);
            this.trb_corner.Maximum = 36000;
            this.trb_corner.Name = "trb_corner";
            this.trb_corner.RightToLeft = RightToLeft.No;
            this.trb_corner.Size = new Size(196, 18);
            this.trb_corner.SmallChange = 1U;
            this.trb_corner.TabIndex = 106;
            this.trb_corner.ThumbInnerColor = Color.FromArgb(164, 164, 164);
            this.trb_corner.ThumbOuterColor = Color.FromArgb(164, 164, 164);
            this.trb_corner.ThumbPenColor = Color.White;
            this.trb_corner.ThumbRoundRectSize = new Size(6, 6);
            this.trb_corner.ThumbSize = new System.Drawing.Size(8, 8);
            this.trb_corner.TrackHeight = 6;
            this.trb_corner.Value = 100;
			// 
            // trb_radius
			// 
            this.trb_radius.BackColor = Color.Transparent;
            this.trb_radius.BarInnerColor = Color.FromArgb(209, 209, 209);
            this.trb_radius.BarOuterColor = Color.FromArgb(209, 209, 209);
            this.trb_radius.BarPenColor = Color.White;
            this.trb_radius.ThumbCustomShape = null;
            this.trb_radius.BorderRoundRectSize = new Size(8, 8);
            this.trb_radius.Style = TrackSlider.SliderStyle.Flat;
            this.trb_radius.Dock = DockStyle.Fill;
            this.trb_radius.ElapsedInnerColor = Color.FromArgb(219, 92, 70);
            this.trb_radius.ElapsedOuterColor = Color.FromArgb(219, 92, 70);
            this.trb_radius.LargeChange = 5U;
            this.trb_radius.Location = new Point(65, 33);
            this.trb_radius.Margin = new Padding(2);
            this.trb_radius.Maximum = 36000;
            this.trb_radius.Name = "trb_corner";
            this.trb_radius.RightToLeft = RightToLeft.No;
            this.trb_radius.Size = new Size(196, 18);
            this.trb_radius.SmallChange = 1U;
            this.trb_radius.TabIndex = 107;
            this.trb_radius.ThumbInnerColor = Color.FromArgb(164, 164, 164);
            this.trb_radius.ThumbOuterColor = Color.FromArgb(164, 164, 164);
            this.trb_radius.ThumbPenColor = Color.White;
            this.trb_radius.ThumbRoundRectSize = new Size(6, 6);
            this.trb_radius.ThumbSize = new System.Drawing.Size(8, 8);
            this.trb_radius.TrackHeight = 6;
            this.trb_radius.Value = 100;
			// 
            // numeric_cornercount
			// 
            this.numeric_cornercount.BoundControl = null;
            this.numeric_cornercount.SetTagValue(null);
            this.numeric_cornercount.LayoutType = anmt.LayoutKind.Stretch;
            this.numeric_cornercount.DecimalPlaces = 2;
            this.numeric_cornercount.Dock = DockStyle.Fill;
            this.numeric_cornercount.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(134)));
            this.numeric_cornercount.ShowUnit = false;
            this.numeric_cornercount.SetHideSelection(true);
            this.numeric_cornercount.ImeMode = ImeMode.Disable;
            this.numeric_cornercount.StepSize = 1F;
            this.numeric_cornercount.ValueType = NumericTextBox.InputType.Integer;
            this.numeric_cornercount.Location = new Point(264, 4);
            this.numeric_cornercount.Margin = new Padding(1);
            this.numeric_cornercount.MaximumValue = 99;
            this.numeric_cornercount.SetMaxLength(32767);
            this.numeric_cornercount.MinimumValue = 3;
            this.numeric_cornercount.MinimumSize = new Size(0, 18);
            this.numeric_cornercount.MixedState = false;
            this.numeric_cornercount.SetMultiline(true);
            this.numeric_cornercount.Name = "numeric_cornercount";
            this.numeric_cornercount.Size = new Size(80, 20);
            this.numeric_cornercount.UnitSuffix = "";
            this.numeric_cornercount.TabIndex = 111;
            this.numeric_cornercount.Text = "6";
            this.numeric_cornercount.SetTextAlign(HorizontalAlignment.Left);
            this.numeric_cornercount.TextColor = SystemColors.WindowText;
			// 
            // numeric_radius
			// 
            this.numeric_radius.BoundControl = null;
            this.numeric_radius.SetTagValue(null);
            this.numeric_radius.LayoutType = anmt.LayoutKind.Stretch;
            this.numeric_radius.DecimalPlaces = 1;
            this.numeric_radius.Dock = DockStyle.Fill;
            this.numeric_radius.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(134)));
            this.numeric_radius.ShowUnit = true;
            this.numeric_radius.SetHideSelection(true);
            this.numeric_radius.ImeMode = ImeMode.Disable;
            this.numeric_radius.StepSize = 1F;
            this.numeric_radius.ValueType = NumericTextBox.InputType.Decimal;
            this.numeric_radius.Location = new Point(264, 32);
            this.numeric_radius.Margin = new Padding(1);
            this.numeric_radius.MaximumValue = 9999;
            this.numeric_radius.SetMaxLength(32767);
            this.numeric_radius.MinimumValue = 1;
            this.numeric_radius.MinimumSize = new Size(2, 18);
            this.numeric_radius.MixedState = false;
            this.numeric_radius.SetMultiline(true);
            this.numeric_radius.Name = "numeric_radius";
            this.numeric_radius.Size = new Size(80, 20);
            this.numeric_radius.UnitSuffix = "{0}%";
            this.numeric_radius.TabIndex = 110;
            this.numeric_radius.Text = "50";
            this.numeric_radius.SetTextAlign(HorizontalAlignment.Left);
            this.numeric_radius.TextColor = SystemColors.WindowText;
			// 
            // label7
			// 
            this.label7.Dock = DockStyle.Fill;
            this.label7.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(134)));
            this.label7.ForeColor = Color.FromArgb(66, 66, 66);
            this.label7.Location = new Point(6, 62);
            this.label7.Margin = new Padding(3);
            this.label7.Name = "label7";
            this.label7.Size = new Size(54, 16);
            this.label7.TabIndex = 101;
            this.label7.Text = "边数及倾角";
			// 
            // label9
			// 
            this.label9.Dock = DockStyle.Fill;
            this.label9.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(134)));
            this.label9.ForeColor = Color.FromArgb(66, 66, 66);
            this.label9.Location = new Point(6, 34);
            this.label9.Margin = new Padding(3);
            this.label9.Name = "label9";
            this.label9.Size = new Size(54, 16);
            this.label9.TabIndex = 103;
            this.label9.Text = "外接圆半径";
			// 
            // typePanel
			// 
            this.typePanel.Controls.Add(this.conline);
            this.typePanel.Controls.Add(this.postivity);
            this.typePanel.Location = new Point(63, 87);
            this.typePanel.Margin = new Padding(0);
            this.typePanel.Name = "typePanel";
            this.typePanel.Size = new Size(200, 22);
            this.typePanel.TabIndex = 112;
			// 
            // conline
			// 
            this.conline.AutoSize = true;
            this.conline.BackColor = Color.Transparent;
            this.conline.Checked = true;
            this.conline.Dock = DockStyle.Right;
            this.conline.Font = new Font("微软雅黑", 9F);
            this.conline.ForeColor = Color.FromArgb(66, 66, 66);
            this.conline.Location = new Point(138, 0);
            this.conline.Name = "conline";
            this.conline.Size = new Size(62, 22);
            this.conline.TabIndex = 0;
            this.conline.TabStop = true;
            this.conline.Text = "求并线";
            this.conline.UseVisualStyleBackColor = false;
			// 
            // postivity
			// 
            this.postivity.AutoSize = true;
            this.postivity.BackColor = Color.Transparent;
            this.postivity.Font = new Font("微软雅黑", 9F);
            this.postivity.ForeColor = Color.FromArgb(66, 66, 66);
            this.postivity.Location = new Point(3, -1);
            this.postivity.Name = "postivity";
            this.postivity.Size = new Size(74, 21);
            this.postivity.TabIndex = 0;
            this.postivity.TabStop = true;
            this.postivity.Text = "定点为正角";
            this.postivity.UseVisualStyleBackColor = false;
			// 
            // grp_other
			// 
            this.grp_other.Dock = DockStyle.Fill;
            this.grp_other.Font = new Font("微软雅黑", 9F);
            this.grp_other.LineColor = Color.FromArgb(247, 247, 247);
            this.grp_other.Location = new Point(3, 118);
            this.grp_other.Name = "grp_otherSEtting";
            this.grp_other.Pushed = false;
            this.grp_other.SelectBorderColor = Color.FromArgb(245, 186, 157);
            this.grp_other.SelectColor = Color.FromArgb(252, 228, 220);
            this.grp_other.SelectLineColor = Color.FromArgb(253, 235, 229);
            this.grp_other.SelectPicColor = Color.FromArgb(240, 98, 62);
            this.grp_other.SelectTextColor = Color.FromArgb(210, 71, 38);
            this.grp_other.Size = new Size(345, 17);
            this.grp_other.TabIndex = 100;
            this.grp_other.Text = "基本设置";
            this.grp_other.TextColor = Color.FromArgb(66, 66, 66);
            this.grp_other.TriSep = new Size(-6, -6);
            this.grp_other.UseVisualStyleBackColor = true;
            this.grp_other.Click += grp_other_Click;
			// 
            // ArtShapeControl
			// 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.table_main);
            this.Name = "ShapeArtUI";
            this.Size = new Size(351, 300);
            this.table_main.ResumeLayout(false);
            this.table_SettingBody.ResumeLayout(false);
            this.table_shapeart.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.table_shapeart_main.ResumeLayout(false);
            this.table_shapeart_main.PerformLayout();
            this.table_shapeart_extra.ResumeLayout(false);
            this.table_shapeart_extra.PerformLayout();
            this.typePanel.ResumeLayout(false);
            this.typePanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private TrackSlider trb_corner;
        private TrackSlider trb_radius;
        private anmt numeric_cornercount;
        private anmt numeric_radius;
        DefaultLabel label1;
        Panel panel1;
        AnimRadioButton xor;
        AnimRadioButton addition;
        TableLayoutPanel table_shapeart_main;
        PaSettingButton grp_other;
        private anmt numeric_lnwidth;
        private ColorPicker cp_main;
        private FlatComboBox ddl_linestyle;
        private DefaultLabel label12;
        private ColorPicker cp_other;
        private AnimCheckBox fill;
        TableLayoutPanel table_shapeart_extra;
        private DefaultLabel label11;
        private TrackSlider trb_field;
        private DefaultLabel label6;
        private anmt numeric_field;
        private DefaultLabel label7;
        private DefaultLabel label9;
        private Label label10;
        private Panel typePanel;
        private AnimRadioButton conline;
        private AnimRadioButton postivity;
    }
}
