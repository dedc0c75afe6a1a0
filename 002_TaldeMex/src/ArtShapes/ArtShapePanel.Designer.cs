namespace ArtShapes {
    partial class ArtShapePanel {
        
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableMain;
        private SyvoMex.PaSettingButton btnPush;
        private System.Windows.Forms.TableLayoutPanel tablePosition;
        private System.Windows.Forms.TableLayoutPanel tableText;
        private global::Labels.DefaultLabel labelText1;
        private global::Controls.FlatComboBox comboItem1;
        private System.Windows.Forms.TableLayoutPanel tableText1;
        private global::SliderControls2.TrackSlider trackText1;
        private global::SliderControls2.TrackSlider trackText2;
        private global::Labels.DefaultLabel labelText3;
        private global::Labels.DefaultLabel label5;
        private global::Labels.DefaultLabel labelText4;
        private global::Controls2.NumericUpDown2 textText1;
        private global::SliderControls2.TrackSlider trackText5;
        private global::Controls2.NumericUpDown2 textText5;
        private global::Controls2.NumericUpDown2 textText2;
        private System.Windows.Forms.TableLayoutPanel tableColorAngle;
        private global::Labels.DefaultLabel labelText2;
        private global::Controls.FlatComboBox comboItem2;
        private global::ColorPickerHost.ColorPicker colorBack;
        private global::Controls2.NumericUpDown2 textText3;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent() {
            this.tableMain = new System.Windows.Forms.TableLayoutPanel();
            this.btnPush = new SyvoMex.PaSettingButton();
            this.tablePosition = new System.Windows.Forms.TableLayoutPanel();
            this.tableText = new System.Windows.Forms.TableLayoutPanel();
            this.labelText1 = new global::Labels.DefaultLabel();
            this.comboItem1 = new global::Controls.FlatComboBox();
            this.tableText1 = new System.Windows.Forms.TableLayoutPanel();
            this.trackText1 = new global::SliderControls2.TrackSlider();
            this.trackText2 = new global::SliderControls2.TrackSlider();
            this.labelText3 = new global::Labels.DefaultLabel();
            this.label5 = new global::Labels.DefaultLabel();
            this.labelText4 = new global::Labels.DefaultLabel();
            this.textText1 = new global::Controls2.NumericUpDown2();
            this.trackText5 = new global::SliderControls2.TrackSlider();
            this.textText5 = new global::Controls2.NumericUpDown2();
            this.textText2 = new global::Controls2.NumericUpDown2();
            this.tableColorAngle = new System.Windows.Forms.TableLayoutPanel();
            this.labelText2 = new global::Labels.DefaultLabel();
            this.comboItem2 = new global::Controls.FlatComboBox();
            this.colorBack = new global::ColorPickerHost.ColorPicker();
            this.textText3 = new global::Controls2.NumericUpDown2();
            this.tableMain.SuspendLayout();
            this.tablePosition.SuspendLayout();
            this.tableText.SuspendLayout();
            this.tableText1.SuspendLayout();
            this.tableColorAngle.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableMain
            // 
            this.tableMain.ColumnCount = 1;
            this.tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableMain.Controls.Add(this.btnPush, 0, 1);
            this.tableMain.Controls.Add(this.tablePosition, 0, 0);
            this.tableMain.Controls.Add(this.tableColorAngle, 0, 2);
            this.tableMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableMain.Location = new System.Drawing.Point(0, 0);
            this.tableMain.Name = "tableMain";
            this.tableMain.RowCount = 4;
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 115F));
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableMain.Size = new System.Drawing.Size(351, 181);
            this.tableMain.TabIndex = 1;
            // 
            // btnPush
            // 
            this.btnPush.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPush.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnPush.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.btnPush.Location = new System.Drawing.Point(3, 118);
            this.btnPush.Name = "btnPush";
            this.btnPush.Pushed = false;
            this.btnPush.SelectBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(186)))), ((int)(((byte)(157)))));
            this.btnPush.SelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(220)))));
            this.btnPush.SelectLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(235)))), ((int)(((byte)(229)))));
            this.btnPush.SelectPicColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(98)))), ((int)(((byte)(62)))));
            this.btnPush.SelectTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(71)))), ((int)(((byte)(38)))));
            this.btnPush.Size = new System.Drawing.Size(345, 17);
            this.btnPush.TabIndex = 0;
            this.btnPush.Text = "更多属性";
            this.btnPush.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.btnPush.TriSep = new System.Drawing.Size(-6, -6);
            this.btnPush.UseVisualStyleBackColor = true;
            this.btnPush.Click += new System.EventHandler(this.BtnPush);
            // 
            // tablePosition
            // 
            this.tablePosition.ColumnCount = 1;
            this.tablePosition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablePosition.Controls.Add(this.tableText, 0, 0);
            this.tablePosition.Controls.Add(this.tableText1, 0, 1);
            this.tablePosition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePosition.Location = new System.Drawing.Point(0, 3);
            this.tablePosition.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.tablePosition.Name = "tablePosition";
            this.tablePosition.RowCount = 2;
            this.tablePosition.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tablePosition.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablePosition.Size = new System.Drawing.Size(348, 109);
            this.tablePosition.TabIndex = 1;
            // 
            // tableText
            // 
            this.tableText.ColumnCount = 2;
            this.tableText.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableText.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableText.Controls.Add(this.labelText1, 0, 0);
            this.tableText.Controls.Add(this.comboItem1, 1, 0);
            this.tableText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableText.Location = new System.Drawing.Point(3, 3);
            this.tableText.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.tableText.Name = "tableText";
            this.tableText.RowCount = 1;
            this.tableText.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableText.Size = new System.Drawing.Size(342, 22);
            this.tableText.TabIndex = 0;
            // 
            // labelText1
            // 
            this.labelText1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelText1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelText1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.labelText1.Location = new System.Drawing.Point(3, 3);
            this.labelText1.Margin = new System.Windows.Forms.Padding(3);
            this.labelText1.Name = "labelText1";
            this.labelText1.Size = new System.Drawing.Size(54, 16);
            this.labelText1.TabIndex = 99;
            this.labelText1.Text = "样式风格";
            // 
            // comboItem1
            // 
            this.comboItem1.BackColor = System.Drawing.Color.White;
            this.comboItem1.SetTag(null);
            this.comboItem1.HoverBorderColor = System.Drawing.Color.Red;
            this.comboItem1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboItem1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboItem1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboItem1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboItem1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboItem1.ForeColor = System.Drawing.Color.Black;
            this.comboItem1.FormattingEnabled = true;
            this.comboItem1.SetArrowColor(System.Drawing.Color.Black);
            this.comboItem1.SetItemHeight(15);
            this.comboItem1.Location = new System.Drawing.Point(61, 1);
            this.comboItem1.Margin = new System.Windows.Forms.Padding(1);
            this.comboItem1.MaxDropDownItems = 12;
            this.comboItem1.Name = "comboItem1";
            this.comboItem1.SetHighlightColor(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234))))));
            this.comboItem1.Size = new System.Drawing.Size(280, 21);
            this.comboItem1.TabIndex = 100;
            // 
            // tableText1
            // 
            this.tableText1.ColumnCount = 3;
            this.tableText1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableText1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 159F));
            this.tableText1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableText1.Controls.Add(this.trackText1, 1, 4);
            this.tableText1.Controls.Add(this.trackText2, 1, 2);
            this.tableText1.Controls.Add(this.labelText3, 0, 0);
            this.tableText1.Controls.Add(this.label5, 0, 2);
            this.tableText1.Controls.Add(this.labelText4, 0, 4);
            this.tableText1.Controls.Add(this.textText1, 2, 4);
            this.tableText1.Controls.Add(this.trackText5, 1, 0);
            this.tableText1.Controls.Add(this.textText5, 2, 0);
            this.tableText1.Controls.Add(this.textText2, 2, 2);
            this.tableText1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableText1.Location = new System.Drawing.Point(3, 31);
            this.tableText1.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.tableText1.Name = "tableText1";
            this.tableText1.RowCount = 6;
            this.tableText1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableText1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tableText1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableText1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tableText1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableText1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableText1.Size = new System.Drawing.Size(342, 78);
            this.tableText1.TabIndex = 1;
            // 
            // trackText1
            // 
            this.trackText1.BackColor = System.Drawing.Color.Transparent;
            this.trackText1.BarColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
            this.trackText1.BarBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
            this.trackText1.ThumbColor = System.Drawing.Color.White;
            this.trackText1.ThumbImage = null;
            this.trackText1.ThumbSize = new System.Drawing.Size(8, 8);
            this.trackText1.Style = global::SliderControls2.TrackSlider.SliderStyle.Round;
            this.trackText1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trackText1.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(92)))), ((int)(((byte)(70)))));
            this.trackText1.FillBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(92)))), ((int)(((byte)(70)))));
            this.trackText1.LargeChange = ((uint)(5));
            this.trackText1.Location = new System.Drawing.Point(62, 58);
            this.trackText1.Margin = new System.Windows.Forms.Padding(2);
            this.trackText1.Maximum = 36000;
            this.trackText1.Name = "trackText1";
            this.trackText1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.trackText1.Size = new System.Drawing.Size(155, 18);
            this.trackText1.SmallChange = ((uint)(1));
            this.trackText1.TabIndex = 108;
            this.trackText1.ThumbBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.trackText1.ThumbHoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.trackText1.ThumbHoverColor = System.Drawing.Color.White;
            this.trackText1.ThumbRoundSize = new System.Drawing.Size(6, 6);
            this.trackText1.BarHeight = 8;
            this.trackText1.BarRadius = 6;
            this.trackText1.Value = 100;
            // 
            // trackText2
            // 
            this.trackText2.BackColor = System.Drawing.Color.Transparent;
            this.trackText2.BarColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
            this.trackText2.BarBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
            this.trackText2.ThumbColor = System.Drawing.Color.White;
            this.trackText2.ThumbImage = null;
            this.trackText2.ThumbSize = new System.Drawing.Size(8, 8);
            this.trackText2.Style = global::SliderControls2.TrackSlider.SliderStyle.Round;
            this.trackText2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trackText2.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(92)))), ((int)(((byte)(70)))));
            this.trackText2.FillBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(92)))), ((int)(((byte)(70)))));
            this.trackText2.LargeChange = ((uint)(5));
            this.trackText2.Location = new System.Drawing.Point(62, 30);
            this.trackText2.Margin = new System.Windows.Forms.Padding(2);
            this.trackText2.Maximum = 36000;
            this.trackText2.Name = "trackText2";
            this.trackText2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.trackText2.Size = new System.Drawing.Size(155, 18);
            this.trackText2.SmallChange = ((uint)(1));
            this.trackText2.TabIndex = 101;
            this.trackText2.ThumbBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.trackText2.ThumbHoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.trackText2.ThumbHoverColor = System.Drawing.Color.White;
            this.trackText2.ThumbRoundSize = new System.Drawing.Size(6, 6);
            this.trackText2.BarHeight = 8;
            this.trackText2.BarRadius = 6;
            this.trackText2.Value = 100;
            // 
            // labelText3
            // 
            this.labelText3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelText3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelText3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.labelText3.Location = new System.Drawing.Point(3, 3);
            this.labelText3.Margin = new System.Windows.Forms.Padding(3);
            this.labelText3.Name = "labelText3";
            this.labelText3.Size = new System.Drawing.Size(54, 16);
            this.labelText3.TabIndex = 97;
            this.labelText3.Text = global::Resources3.StringTable.GetString2(163584);
            // 
            // label5
            // 
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.label5.Location = new System.Drawing.Point(3, 31);
            this.label5.Margin = new System.Windows.Forms.Padding(3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(54, 16);
            this.label5.TabIndex = 98;
            this.label5.Text = "顶点半径";
            // 
            // labelText4
            // 
            this.labelText4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelText4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelText4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.labelText4.Location = new System.Drawing.Point(3, 59);
            this.labelText4.Margin = new System.Windows.Forms.Padding(3);
            this.labelText4.Name = "labelText4";
            this.labelText4.Size = new System.Drawing.Size(54, 16);
            this.labelText4.TabIndex = 105;
            this.labelText4.Text = global::Resources3.StringTable.GetString2(163634);
            // 
            // textText1
            // 
            this.textText1.BoundControl = null;
            this.textText1.SetTagValue(null);
            this.textText1.LayoutType = global::Controls2.NumericUpDown2.LayoutKind.Flat;
            this.textText1.DecimalPlaces = 1;
            this.textText1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textText1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textText1.ShowUnit = true;
            this.textText1.SetHideSelection(true);
            this.textText1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textText1.StepSize = 1F;
            this.textText1.ValueType = global::App.Controls2.NumericTextBox.InputType.Single;
            this.textText1.Location = new System.Drawing.Point(220, 57);
            this.textText1.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.textText1.MaximumValue = 180D;
            this.textText1.SetMaxLength(32767);
            this.textText1.MinimumValue = 0D;
            this.textText1.MinimumSize = new System.Drawing.Size(2, 18);
            this.textText1.MixedState = false;
            this.textText1.SetMultiline(true);
            this.textText1.Name = "textText1";
            this.textText1.Size = new System.Drawing.Size(121, 19);
            this.textText1.UnitSuffix = global::Resources3.StringTable.GetString2(163676);
            this.textText1.TabIndex = 109;
            this.textText1.Text = "3pt";
            this.textText1.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.textText1.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // trackText5
            // 
            this.trackText5.BackColor = System.Drawing.Color.Transparent;
            this.trackText5.BarColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
            this.trackText5.BarBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
            this.trackText5.ThumbColor = System.Drawing.Color.White;
            this.trackText5.ThumbImage = null;
            this.trackText5.ThumbSize = new System.Drawing.Size(8, 8);
            this.trackText5.Style = global::SliderControls2.TrackSlider.SliderStyle.Round;
            this.trackText5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trackText5.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(92)))), ((int)(((byte)(70)))));
            this.trackText5.FillBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(92)))), ((int)(((byte)(70)))));
            this.trackText5.LargeChange = ((uint)(5));
            this.trackText5.Location = new System.Drawing.Point(62, 2);
            this.trackText5.Margin = new System.Windows.Forms.Padding(2);
            this.trackText5.Maximum = 36000;
            this.trackText5.Name = "trackText5";
            this.trackText5.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.trackText5.Size = new System.Drawing.Size(155, 18);
            this.trackText5.SmallChange = ((uint)(1));
            this.trackText5.TabIndex = 102;
            this.trackText5.ThumbBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.trackText5.ThumbHoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.trackText5.ThumbHoverColor = System.Drawing.Color.White;
            this.trackText5.ThumbRoundSize = new System.Drawing.Size(6, 6);
            this.trackText5.BarHeight = 8;
            this.trackText5.BarRadius = 6;
            this.trackText5.Value = 100;
            // 
            // textText5
            // 
            this.textText5.BoundControl = null;
            this.textText5.SetTagValue(null);
            this.textText5.LayoutType = global::Controls2.NumericUpDown2.LayoutKind.Flat;
            this.textText5.DecimalPlaces = 2;
            this.textText5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textText5.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textText5.ShowUnit = false;
            this.textText5.SetHideSelection(true);
            this.textText5.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textText5.StepSize = 1F;
            this.textText5.ValueType = global::App.Controls2.NumericTextBox.InputType.Integer;
            this.textText5.Location = new System.Drawing.Point(220, 1);
            this.textText5.Margin = new System.Windows.Forms.Padding(1);
            this.textText5.MaximumValue = 999D;
            this.textText5.SetMaxLength(32767);
            this.textText5.MinimumValue = 1D;
            this.textText5.MinimumSize = new System.Drawing.Size(0, 18);
            this.textText5.MixedState = false;
            this.textText5.SetMultiline(true);
            this.textText5.Name = "textText5";
            this.textText5.Size = new System.Drawing.Size(121, 20);
            this.textText5.UnitSuffix = global::Resources3.StringTable.GetString2(161078);
            this.textText5.TabIndex = 104;
            this.textText5.Text = "0度";
            this.textText5.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.textText5.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // textText2
            // 
            this.textText2.BoundControl = null;
            this.textText2.SetTagValue(null);
            this.textText2.LayoutType = global::Controls2.NumericUpDown2.LayoutKind.Flat;
            this.textText2.DecimalPlaces = 1;
            this.textText2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textText2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textText2.ShowUnit = true;
            this.textText2.SetHideSelection(true);
            this.textText2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textText2.StepSize = 0.1F;
            this.textText2.ValueType = global::App.Controls2.NumericTextBox.InputType.Single;
            this.textText2.Location = new System.Drawing.Point(220, 29);
            this.textText2.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.textText2.MaximumValue = 1D;
            this.textText2.SetMaxLength(32767);
            this.textText2.MinimumValue = 0.1D;
            this.textText2.MinimumSize = new System.Drawing.Size(2, 18);
            this.textText2.MixedState = false;
            this.textText2.SetMultiline(true);
            this.textText2.Name = "textText2";
            this.textText2.Size = new System.Drawing.Size(121, 19);
            this.textText2.UnitSuffix = "";
            this.textText2.TabIndex = 103;
            this.textText2.Text = "10%";
            this.textText2.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.textText2.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // tableColorAngle
            // 
            this.tableColorAngle.ColumnCount = 7;
            this.tableColorAngle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 62F));
            this.tableColorAngle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableColorAngle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableColorAngle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableColorAngle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableColorAngle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableColorAngle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableColorAngle.Controls.Add(this.labelText2, 0, 0);
            this.tableColorAngle.Controls.Add(this.comboItem2, 2, 0);
            this.tableColorAngle.Controls.Add(this.colorBack, 6, 0);
            this.tableColorAngle.Controls.Add(this.textText3, 4, 0);
            this.tableColorAngle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableColorAngle.Location = new System.Drawing.Point(3, 141);
            this.tableColorAngle.Name = "tableColorAngle";
            this.tableColorAngle.RowCount = 2;
            this.tableColorAngle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableColorAngle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tableColorAngle.Size = new System.Drawing.Size(345, 22);
            this.tableColorAngle.TabIndex = 2;
            // 
            // labelText2
            // 
            this.labelText2.BackColor = System.Drawing.Color.White;
            this.labelText2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelText2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelText2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.labelText2.Location = new System.Drawing.Point(3, 0);
            this.labelText2.Name = "labelText2";
            this.labelText2.Size = new System.Drawing.Size(56, 24);
            this.labelText2.TabIndex = 107;
            this.labelText2.Text = "背景颜色";
            // 
            // comboItem2
            // 
            this.comboItem2.BackColor = System.Drawing.Color.White;
            this.comboItem2.SetTag(null);
            this.comboItem2.HoverBorderColor = System.Drawing.Color.Red;
            this.comboItem2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboItem2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboItem2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboItem2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboItem2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboItem2.ForeColor = System.Drawing.Color.Black;
            this.comboItem2.FormattingEnabled = true;
            this.comboItem2.SetArrowColor(System.Drawing.Color.Black);
            this.comboItem2.SetItemHeight(15);
            this.comboItem2.Location = new System.Drawing.Point(66, 1);
            this.comboItem2.Margin = new System.Windows.Forms.Padding(1);
            this.comboItem2.MaxDropDownItems = 100;
            this.comboItem2.Name = "comboItem2";
            this.comboItem2.SetHighlightColor(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234))))));
            this.comboItem2.Size = new System.Drawing.Size(89, 21);
            this.comboItem2.TabIndex = 113;
            // 
            // colorBack
            // 
            this.colorBack.BackColor = System.Drawing.Color.White;
            this.colorBack.HotBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.colorBack.ShowDropArrow = true;
            this.colorBack.HotColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.colorBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorBack.Location = new System.Drawing.Point(255, 2);
            this.colorBack.Margin = new System.Windows.Forms.Padding(2);
            this.colorBack.Name = "colorBack";
            this.colorBack.AllowTransparent = false;
            this.colorBack.UsePowerPointColors = true;
            this.colorBack.Size = new System.Drawing.Size(88, 20);
            this.colorBack.TabIndex = 110;
            this.colorBack.Value = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            // 
            // textText3
            // 
            this.textText3.BoundControl = null;
            this.textText3.SetTagValue(null);
            this.textText3.LayoutType = global::Controls2.NumericUpDown2.LayoutKind.Flat;
            this.textText3.DecimalPlaces = 1;
            this.textText3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textText3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textText3.ShowUnit = true;
            this.textText3.SetHideSelection(true);
            this.textText3.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textText3.StepSize = 0.1F;
            this.textText3.ValueType = global::App.Controls2.NumericTextBox.InputType.Single;
            this.textText3.Location = new System.Drawing.Point(161, 2);
            this.textText3.Margin = new System.Windows.Forms.Padding(2);
            this.textText3.MaximumValue = 100D;
            this.textText3.SetMaxLength(32767);
            this.textText3.MinimumValue = 1D;
            this.textText3.MinimumSize = new System.Drawing.Size(0, 18);
            this.textText3.MixedState = false;
            this.textText3.SetMultiline(true);
            this.textText3.Name = "textText3";
            this.textText3.Size = new System.Drawing.Size(87, 20);
            this.textText3.UnitSuffix = global::Resources3.StringTable.GetString2(161264);
            this.textText3.TabIndex = 112;
            this.textText3.Text = "30%";
            this.textText3.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.textText3.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // GeneralStarPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableMain);
            this.Name = "GeneralStarPanel";
            this.Size = new System.Drawing.Size(351, 300);
            this.tableMain.ResumeLayout(false);
            this.tablePosition.ResumeLayout(false);
            this.tableText.ResumeLayout(false);
            this.tableText.PerformLayout();
            this.tableText1.ResumeLayout(false);
            this.tableText1.PerformLayout();
            this.tableColorAngle.ResumeLayout(false);
            this.tableColorAngle.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
