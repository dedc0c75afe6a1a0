using System;
using System.Drawing;
using System.Windows.Forms;

namespace PowerPointArt {
    internal partial class ArtShapePanel {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.styleLayout = new System.Windows.Forms.TableLayoutPanel();
            this.styleGrid = new System.Windows.Forms.TableLayoutPanel();
            this.lineWeightBox = new Controls2.NumericUpDown2();
            this.lineColorPicker = new ColorPickerHost.ColorPicker();
            this.dashStyleCombo = new Controls.FlatComboBox();
            this.colorLabel = new Labels.DefaultLabel();
            this.backgroundLabel = new System.Windows.Forms.Label();
            this.fillColorPicker = new ColorPickerHost.ColorPicker();
            this.closedShapeCheckBox = new SyvoMex.AnimCheckBox();
            this.paramLayout = new System.Windows.Forms.TableLayoutPanel();
            this.countSlider = new SliderControls2.TrackSlider();
            this.countBox = new Controls2.NumericUpDown2();
            this.angleBox = new Controls2.NumericUpDown2();
            this.lengthLabel = new Labels.DefaultLabel();
            this.countLabel = new Labels.DefaultLabel();
            this.angleLabel = new Labels.DefaultLabel();
            this.modeLabel = new Labels.DefaultLabel();
            this.modePanel = new System.Windows.Forms.Panel();
            this.sectorRadio = new SyvoMex.QuickControl.AnimRadioButton();
            this.rayRadio = new SyvoMex.QuickControl.AnimRadioButton();
            this.lengthLayout = new System.Windows.Forms.TableLayoutPanel();
            this.lengthBox = new Controls2.NumericUpDown2();
            this.lengthStepBox = new Controls2.NumericUpDown2();
            this.angleSlider = new SliderControls2.TrackSlider();
            this.settingsButton = new SyvoMex.PaSettingButton();
            this.mainLayout.SuspendLayout();
            this.styleLayout.SuspendLayout();
            this.styleGrid.SuspendLayout();
            this.paramLayout.SuspendLayout();
            this.modePanel.SuspendLayout();
            this.lengthLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainLayout
            // 
            this.mainLayout.ColumnCount = 1;
            this.mainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainLayout.Controls.Add(this.styleLayout, 0, 2);
            this.mainLayout.Controls.Add(this.paramLayout, 0, 0);
            this.mainLayout.Controls.Add(this.settingsButton, 0, 1);
            this.mainLayout.Dock = System.Windows.Forms.DockStyle.Top;
            this.mainLayout.Location = new System.Drawing.Point(0, 0);
            this.mainLayout.Name = "mainLayout";
            this.mainLayout.RowCount = 3;
            this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 115F));
            this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.mainLayout.Size = new System.Drawing.Size(351, 207);
            this.mainLayout.TabIndex = 1;
            // 
            // styleLayout
            // 
            this.styleLayout.ColumnCount = 1;
            this.styleLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.styleLayout.Controls.Add(this.styleGrid, 0, 1);
            this.styleLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.styleLayout.Location = new System.Drawing.Point(3, 141);
            this.styleLayout.Name = "styleLayout";
            this.styleLayout.Padding = new System.Windows.Forms.Padding(3);
            this.styleLayout.RowCount = 2;
            this.styleLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.styleLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.styleLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.styleLayout.Size = new System.Drawing.Size(345, 74);
            this.styleLayout.TabIndex = 3;
            // 
            // styleGrid
            // 
            this.styleGrid.ColumnCount = 6;
            this.styleGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 61F));
            this.styleGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.styleGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.styleGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.styleGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.styleGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.styleGrid.Controls.Add(this.lineWeightBox, 3, 0);
            this.styleGrid.Controls.Add(this.lineColorPicker, 5, 0);
            this.styleGrid.Controls.Add(this.dashStyleCombo, 1, 0);
            this.styleGrid.Controls.Add(this.colorLabel, 0, 0);
            this.styleGrid.Controls.Add(this.backgroundLabel, 0, 2);
            this.styleGrid.Controls.Add(this.fillColorPicker, 1, 2);
            this.styleGrid.Controls.Add(this.closedShapeCheckBox, 3, 2);
            this.styleGrid.Location = new System.Drawing.Point(3, 6);
            this.styleGrid.Margin = new System.Windows.Forms.Padding(0);
            this.styleGrid.Name = "styleGrid";
            this.styleGrid.Padding = new System.Windows.Forms.Padding(3);
            this.styleGrid.RowCount = 4;
            this.styleGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.styleGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.styleGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.styleGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.styleGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.styleGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.styleGrid.Size = new System.Drawing.Size(339, 51);
            this.styleGrid.TabIndex = 1;
            // 
            // lineWeightBox
            // 
            this.lineWeightBox.BoundControl = null;
            this.lineWeightBox.SetTagValue(null);
            this.lineWeightBox.LayoutType = Controls2.NumericUpDown2.LayoutKind.Stretch;
            this.lineWeightBox.DecimalPlaces = 1;
            this.lineWeightBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lineWeightBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lineWeightBox.ShowUnit = true;
            this.lineWeightBox.SetHideSelection(true);
            this.lineWeightBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.lineWeightBox.StepSize = 0.1F;
            this.lineWeightBox.ValueType = App.Controls2.NumericTextBox.InputType.Single;
            this.lineWeightBox.Location = new System.Drawing.Point(156, 3);
            this.lineWeightBox.Margin = new System.Windows.Forms.Padding(0);
            this.lineWeightBox.MaximumValue = 100D;
            this.lineWeightBox.SetMaxLength(32767);
            this.lineWeightBox.MinimumValue = 1D;
            this.lineWeightBox.MinimumSize = new System.Drawing.Size(0, 18);
            this.lineWeightBox.MixedState = false;
            this.lineWeightBox.SetMultiline(true);
            this.lineWeightBox.Name = "lineWeightBox";
            this.lineWeightBox.Size = new System.Drawing.Size(87, 20);
            this.lineWeightBox.UnitSuffix = "0.75";
            this.lineWeightBox.TabIndex = 93;
            this.lineWeightBox.Text = "0.75";
            this.lineWeightBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.lineWeightBox.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // lineColorPicker
            // 
            this.lineColorPicker.BackColor = System.Drawing.Color.Transparent;
            this.lineColorPicker.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.lineColorPicker.ShowDropDownArrow = true;
            this.lineColorPicker.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lineColorPicker.Location = new System.Drawing.Point(248, 3);
            this.lineColorPicker.Margin = new System.Windows.Forms.Padding(0);
            this.lineColorPicker.Name = "lineColorPicker";
            this.lineColorPicker.ShowText = false;
            this.lineColorPicker.ShowColorBox = true;
            this.lineColorPicker.Size = new System.Drawing.Size(88, 20);
            this.lineColorPicker.TabIndex = 89;
            this.lineColorPicker.Value = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            // 
            // dashStyleCombo
            // 
            this.dashStyleCombo.BackColor = System.Drawing.Color.White;
            this.dashStyleCombo.SetTag(null);
            this.dashStyleCombo.HoverBorderColor = System.Drawing.Color.Red;
            this.dashStyleCombo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dashStyleCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.dashStyleCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dashStyleCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.dashStyleCombo.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dashStyleCombo.ForeColor = System.Drawing.Color.Black;
            this.dashStyleCombo.FormattingEnabled = true;
            this.dashStyleCombo.SetArrowColor(System.Drawing.Color.Black);
            this.dashStyleCombo.SetItemHeight(15);
            this.dashStyleCombo.Location = new System.Drawing.Point(64, 3);
            this.dashStyleCombo.Margin = new System.Windows.Forms.Padding(0);
            this.dashStyleCombo.MaxDropDownItems = 100;
            this.dashStyleCombo.Name = "dashStyleCombo";
            this.dashStyleCombo.SetHighlightColor(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234))))));
            this.dashStyleCombo.Size = new System.Drawing.Size(87, 21);
            this.dashStyleCombo.TabIndex = 95;
            // 
            // colorLabel
            // 
            this.colorLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorLabel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.colorLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.colorLabel.Location = new System.Drawing.Point(3, 3);
            this.colorLabel.Margin = new System.Windows.Forms.Padding(0);
            this.colorLabel.Name = "colorLabel";
            this.colorLabel.Size = new System.Drawing.Size(61, 20);
            this.colorLabel.TabIndex = 96;
            this.colorLabel.Text = "颜色";
            // 
            // backgroundLabel
            // 
            this.backgroundLabel.AutoSize = true;
            this.backgroundLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backgroundLabel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.backgroundLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.backgroundLabel.Location = new System.Drawing.Point(3, 29);
            this.backgroundLabel.Margin = new System.Windows.Forms.Padding(0);
            this.backgroundLabel.Name = "backgroundLabel";
            this.backgroundLabel.Size = new System.Drawing.Size(61, 20);
            this.backgroundLabel.TabIndex = 97;
            this.backgroundLabel.Text = "背景";
            // 
            // fillColorPicker
            // 
            this.fillColorPicker.BackColor = System.Drawing.Color.Transparent;
            this.fillColorPicker.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.fillColorPicker.ShowDropDownArrow = true;
            this.fillColorPicker.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.fillColorPicker.Location = new System.Drawing.Point(64, 29);
            this.fillColorPicker.Margin = new System.Windows.Forms.Padding(0);
            this.fillColorPicker.Name = "fillColorPicker";
            this.fillColorPicker.ShowText = false;
            this.fillColorPicker.ShowColorBox = true;
            this.fillColorPicker.Size = new System.Drawing.Size(87, 20);
            this.fillColorPicker.TabIndex = 89;
            this.fillColorPicker.Value = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            // 
            // closedShapeCheckBox
            // 
            this.closedShapeCheckBox.AutoSize = true;
            this.closedShapeCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.closedShapeCheckBox.BindData = null;
            this.closedShapeCheckBox.BRectangle = true;
            this.closedShapeCheckBox.Checked = true;
            this.closedShapeCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.closedShapeCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.closedShapeCheckBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.closedShapeCheckBox.Location = new System.Drawing.Point(156, 29);
            this.closedShapeCheckBox.Margin = new System.Windows.Forms.Padding(0);
            this.closedShapeCheckBox.Name = "closedShapeCheckBox";
            this.closedShapeCheckBox.Size = new System.Drawing.Size(87, 20);
            this.closedShapeCheckBox.TabIndex = 90;
            this.closedShapeCheckBox.Text = "闭合图形";
            this.closedShapeCheckBox.UseVisualStyleBackColor = true;
            // 
            // paramLayout
            // 
            this.paramLayout.ColumnCount = 3;
            this.paramLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.paramLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.paramLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            this.paramLayout.Controls.Add(this.countSlider, 1, 6);
            this.paramLayout.Controls.Add(this.countBox, 2, 6);
            this.paramLayout.Controls.Add(this.angleBox, 2, 4);
            this.paramLayout.Controls.Add(this.lengthLabel, 0, 2);
            this.paramLayout.Controls.Add(this.countLabel, 0, 6);
            this.paramLayout.Controls.Add(this.angleLabel, 0, 4);
            this.paramLayout.Controls.Add(this.modeLabel, 0, 0);
            this.paramLayout.Controls.Add(this.modePanel, 1, 0);
            this.paramLayout.Controls.Add(this.lengthLayout, 1, 2);
            this.paramLayout.Controls.Add(this.angleSlider, 1, 4);
            this.paramLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paramLayout.Location = new System.Drawing.Point(3, 6);
            this.paramLayout.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.paramLayout.Name = "paramLayout";
            this.paramLayout.RowCount = 8;
            this.paramLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.paramLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.paramLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.paramLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.paramLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.paramLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.paramLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.paramLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.paramLayout.Size = new System.Drawing.Size(345, 106);
            this.paramLayout.TabIndex = 102;
            // 
            // countSlider
            // 
            this.countSlider.BackColor = System.Drawing.Color.Transparent;
            this.countSlider.BarBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
            this.countSlider.BarColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
            this.countSlider.ThumbInnerColor = System.Drawing.Color.White;
            this.countSlider.ThumbImage = null;
            this.countSlider.ThumbSize = new System.Drawing.Size(8, 8);
            this.countSlider.ThumbStyle = SliderControls2.TrackSlider.SliderStyle.Rounded;
            this.countSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.countSlider.ElapsedColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(92)))), ((int)(((byte)(70)))));
            this.countSlider.ElapsedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(92)))), ((int)(((byte)(70)))));
            this.countSlider.LargeChange = 5;
            this.countSlider.Location = new System.Drawing.Point(62, 86);
            this.countSlider.Margin = new System.Windows.Forms.Padding(2);
            this.countSlider.Maximum = 36000;
            this.countSlider.Name = "countSlider";
            this.countSlider.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.countSlider.Size = new System.Drawing.Size(199, 18);
            this.countSlider.SmallChange = 1;
            this.countSlider.TabIndex = 86;
            this.countSlider.ThumbBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.countSlider.ThumbOuterColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.countSlider.ThumbFillColor = System.Drawing.Color.White;
            this.countSlider.ThumbRoundRectSize = new System.Drawing.Size(6, 6);
            this.countSlider.BarHeight = 8;
            this.countSlider.BarRadius = 6;
            this.countSlider.Value = 100;
            // 
            // countBox
            // 
            this.countBox.BoundControl = null;
            this.countBox.SetTagValue(null);
            this.countBox.LayoutType = Controls2.NumericUpDown2.LayoutKind.Stretch;
            this.countBox.DecimalPlaces = 1;
            this.countBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.countBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.countBox.ShowUnit = false;
            this.countBox.SetHideSelection(true);
            this.countBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.countBox.StepSize = 1F;
            this.countBox.ValueType = App.Controls2.NumericTextBox.InputType.Integer;
            this.countBox.Location = new System.Drawing.Point(264, 85);
            this.countBox.Margin = new System.Windows.Forms.Padding(1);
            this.countBox.MaximumValue = 9999D;
            this.countBox.SetMaxLength(32767);
            this.countBox.MinimumValue = 1D;
            this.countBox.MinimumSize = new System.Drawing.Size(2, 18);
            this.countBox.MixedState = false;
            this.countBox.SetMultiline(true);
            this.countBox.Name = "countBox";
            this.countBox.Size = new System.Drawing.Size(80, 20);
            this.countBox.UnitSuffix = "50";
            this.countBox.TabIndex = 87;
            this.countBox.Text = "30";
            this.countBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.countBox.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // angleBox
            // 
            this.angleBox.BoundControl = null;
            this.angleBox.SetTagValue(null);
            this.angleBox.LayoutType = Controls2.NumericUpDown2.LayoutKind.Stretch;
            this.angleBox.DecimalPlaces = 1;
            this.angleBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.angleBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.angleBox.ShowUnit = true;
            this.angleBox.SetHideSelection(true);
            this.angleBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.angleBox.StepSize = 1F;
            this.angleBox.ValueType = App.Controls2.NumericTextBox.InputType.Single;
            this.angleBox.Location = new System.Drawing.Point(264, 57);
            this.angleBox.Margin = new System.Windows.Forms.Padding(1);
            this.angleBox.MaximumValue = 360D;
            this.angleBox.SetMaxLength(32767);
            this.angleBox.MinimumValue = 1D;
            this.angleBox.MinimumSize = new System.Drawing.Size(2, 18);
            this.angleBox.MixedState = false;
            this.angleBox.SetMultiline(true);
            this.angleBox.Name = "angleBox";
            this.angleBox.Size = new System.Drawing.Size(80, 20);
            this.angleBox.UnitSuffix = "+70";
            this.angleBox.TabIndex = 87;
            this.angleBox.Text = "+45";
            this.angleBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.angleBox.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // lengthLabel
            // 
            this.lengthLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lengthLabel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lengthLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.lengthLabel.Location = new System.Drawing.Point(3, 3);
            this.lengthLabel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lengthLabel.Name = "lengthLabel";
            this.lengthLabel.Size = new System.Drawing.Size(54, 19);
            this.lengthLabel.TabIndex = 102;
            this.lengthLabel.Text = "长度";
            // 
            // countLabel
            // 
            this.countLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.countLabel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.countLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.countLabel.Location = new System.Drawing.Point(3, 87);
            this.countLabel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.countLabel.Name = "countLabel";
            this.countLabel.Size = new System.Drawing.Size(54, 19);
            this.countLabel.TabIndex = 100;
            this.countLabel.Text = "数量";
            // 
            // angleLabel
            // 
            this.angleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.angleLabel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.angleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.angleLabel.Location = new System.Drawing.Point(3, 59);
            this.angleLabel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.angleLabel.Name = "angleLabel";
            this.angleLabel.Size = new System.Drawing.Size(54, 19);
            this.angleLabel.TabIndex = 101;
            this.angleLabel.Text = "夹角 1";
            // 
            // modeLabel
            // 
            this.modeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modeLabel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.modeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.modeLabel.Location = new System.Drawing.Point(3, 31);
            this.modeLabel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.modeLabel.Name = "modeLabel";
            this.modeLabel.Size = new System.Drawing.Size(54, 19);
            this.modeLabel.TabIndex = 103;
            this.modeLabel.Text = "模式";
            // 
            // modePanel
            // 
            this.modePanel.Controls.Add(this.sectorRadio);
            this.modePanel.Controls.Add(this.rayRadio);
            this.modePanel.Location = new System.Drawing.Point(60, 0);
            this.modePanel.Margin = new System.Windows.Forms.Padding(0);
            this.modePanel.Name = "modePanel";
            this.modePanel.Size = new System.Drawing.Size(200, 22);
            this.modePanel.TabIndex = 113;
            // 
            // sectorRadio
            // 
            this.sectorRadio.AutoSize = true;
            this.sectorRadio.BackColor = System.Drawing.Color.Transparent;
            this.sectorRadio.Checked = true;
            this.sectorRadio.Dock = System.Windows.Forms.DockStyle.Right;
            this.sectorRadio.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sectorRadio.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.sectorRadio.Location = new System.Drawing.Point(138, 0);
            this.sectorRadio.Name = "sectorRadio";
            this.sectorRadio.Size = new System.Drawing.Size(62, 22);
            this.sectorRadio.TabIndex = 90;
            this.sectorRadio.TabStop = true;
            this.sectorRadio.Text = "片形图";
            this.sectorRadio.UseVisualStyleBackColor = true;
            // 
            // rayRadio
            // 
            this.rayRadio.AutoSize = true;
            this.rayRadio.BackColor = System.Drawing.Color.Transparent;
            this.rayRadio.Dock = System.Windows.Forms.DockStyle.Left;
            this.rayRadio.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.rayRadio.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.rayRadio.Location = new System.Drawing.Point(0, 0);
            this.rayRadio.Name = "rayRadio";
            this.rayRadio.Size = new System.Drawing.Size(62, 22);
            this.rayRadio.TabIndex = 0;
            this.rayRadio.Text = "射线图";
            this.rayRadio.UseVisualStyleBackColor = false;
            // 
            // lengthLayout
            // 
            this.lengthLayout.ColumnCount = 3;
            this.lengthLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.lengthLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.lengthLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.lengthLayout.Controls.Add(this.lengthBox, 0, 0);
            this.lengthLayout.Controls.Add(this.lengthStepBox, 2, 0);
            this.lengthLayout.Location = new System.Drawing.Point(60, 28);
            this.lengthLayout.Margin = new System.Windows.Forms.Padding(0);
            this.lengthLayout.Name = "lengthLayout";
            this.lengthLayout.RowCount = 1;
            this.lengthLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.lengthLayout.Size = new System.Drawing.Size(200, 22);
            this.lengthLayout.TabIndex = 114;
            // 
            // lengthBox
            // 
            this.lengthBox.BoundControl = null;
            this.lengthBox.SetTagValue(null);
            this.lengthBox.LayoutType = Controls2.NumericUpDown2.LayoutKind.Stretch;
            this.lengthBox.DecimalPlaces = 2;
            this.lengthBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lengthBox.ShowUnit = true;
            this.lengthBox.SetHideSelection(true);
            this.lengthBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.lengthBox.StepSize = 1F;
            this.lengthBox.ValueType = App.Controls2.NumericTextBox.InputType.Integer;
            this.lengthBox.Location = new System.Drawing.Point(1, 1);
            this.lengthBox.Margin = new System.Windows.Forms.Padding(1);
            this.lengthBox.MaximumValue = 99D;
            this.lengthBox.SetMaxLength(32767);
            this.lengthBox.MinimumValue = 1D;
            this.lengthBox.MinimumSize = new System.Drawing.Size(0, 18);
            this.lengthBox.MixedState = false;
            this.lengthBox.SetMultiline(true);
            this.lengthBox.Name = "lengthBox";
            this.lengthBox.Size = new System.Drawing.Size(96, 20);
            this.lengthBox.UnitSuffix = "5";
            this.lengthBox.TabIndex = 88;
            this.lengthBox.Text = "2";
            this.lengthBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.lengthBox.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // lengthStepBox
            // 
            this.lengthStepBox.BoundControl = null;
            this.lengthStepBox.SetTagValue(null);
            this.lengthStepBox.LayoutType = Controls2.NumericUpDown2.LayoutKind.Stretch;
            this.lengthStepBox.DecimalPlaces = 1;
            this.lengthStepBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lengthStepBox.ShowUnit = true;
            this.lengthStepBox.SetHideSelection(true);
            this.lengthStepBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.lengthStepBox.StepSize = 0.01F;
            this.lengthStepBox.ValueType = App.Controls2.NumericTextBox.InputType.Single;
            this.lengthStepBox.Location = new System.Drawing.Point(102, 1);
            this.lengthStepBox.Margin = new System.Windows.Forms.Padding(1);
            this.lengthStepBox.MaximumValue = 9999D;
            this.lengthStepBox.SetMaxLength(32767);
            this.lengthStepBox.MinimumValue = 1D;
            this.lengthStepBox.MinimumSize = new System.Drawing.Size(2, 18);
            this.lengthStepBox.MixedState = false;
            this.lengthStepBox.SetMultiline(true);
            this.lengthStepBox.Name = "lengthStepBox";
            this.lengthStepBox.Size = new System.Drawing.Size(97, 20);
            this.lengthStepBox.UnitSuffix = "50";
            this.lengthStepBox.TabIndex = 86;
            this.lengthStepBox.Text = "30";
            this.lengthStepBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.lengthStepBox.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // angleSlider
            // 
            this.angleSlider.BackColor = System.Drawing.Color.Transparent;
            this.angleSlider.BarBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
            this.angleSlider.BarColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
            this.angleSlider.ThumbInnerColor = System.Drawing.Color.White;
            this.angleSlider.ThumbImage = null;
            this.angleSlider.ThumbSize = new System.Drawing.Size(8, 8);
            this.angleSlider.ThumbStyle = SliderControls2.TrackSlider.SliderStyle.Rounded;
            this.angleSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.angleSlider.ElapsedColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(92)))), ((int)(((byte)(70)))));
            this.angleSlider.ElapsedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(92)))), ((int)(((byte)(70)))));
            this.angleSlider.LargeChange = 5;
            this.angleSlider.Location = new System.Drawing.Point(62, 58);
            this.angleSlider.Margin = new System.Windows.Forms.Padding(2);
            this.angleSlider.Maximum = 36000;
            this.angleSlider.Name = "angleSlider";
            this.angleSlider.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.angleSlider.Size = new System.Drawing.Size(199, 18);
            this.angleSlider.SmallChange = 1;
            this.angleSlider.TabIndex = 115;
            this.angleSlider.ThumbBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.angleSlider.ThumbOuterColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.angleSlider.ThumbFillColor = System.Drawing.Color.White;
            this.angleSlider.ThumbRoundRectSize = new System.Drawing.Size(6, 6);
            this.angleSlider.BarHeight = 8;
            this.angleSlider.BarRadius = 6;
            this.angleSlider.Value = 100;
            // 
            // settingsButton
            // 
            this.settingsButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingsButton.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.settingsButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.settingsButton.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.settingsButton.Location = new System.Drawing.Point(3, 118);
            this.settingsButton.Name = "settingsButton";
            this.settingsButton.Pushed = false;
            this.settingsButton.SelectBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(186)))), ((int)(((byte)(157)))));
            this.settingsButton.SelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(220)))));
            this.settingsButton.SelectLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(235)))), ((int)(((byte)(229)))));
            this.settingsButton.SelectPicColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(98)))), ((int)(((byte)(62)))));
            this.settingsButton.SelectTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(71)))), ((int)(((byte)(38)))));
            this.settingsButton.Size = new System.Drawing.Size(345, 17);
            this.settingsButton.TabIndex = 100;
            this.settingsButton.Text = "参数";
            this.settingsButton.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.settingsButton.TriSep = new System.Drawing.Size(-6, -6);
            this.settingsButton.UseVisualStyleBackColor = true;
            this.settingsButton.Click += new System.EventHandler(this.settingsButton_Click);
            // 
            // ArtShapePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayout);
            this.Name = "ArtShapePanel";
            this.Size = new System.Drawing.Size(351, 300);
            this.mainLayout.ResumeLayout(false);
            this.styleLayout.ResumeLayout(false);
            this.styleGrid.ResumeLayout(false);
            this.styleGrid.PerformLayout();
            this.paramLayout.ResumeLayout(false);
            this.paramLayout.PerformLayout();
            this.modePanel.ResumeLayout(false);
            this.modePanel.PerformLayout();
            this.lengthLayout.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel mainLayout;
        private System.Windows.Forms.TableLayoutPanel styleLayout;
        private System.Windows.Forms.TableLayoutPanel styleGrid;
        private Controls2.NumericUpDown2 lineWeightBox;
        private ColorPickerHost.ColorPicker lineColorPicker;
        private Controls.FlatComboBox dashStyleCombo;
        private Labels.DefaultLabel colorLabel;
        private System.Windows.Forms.Label backgroundLabel;
        private ColorPickerHost.ColorPicker fillColorPicker;
        private SyvoMex.AnimCheckBox closedShapeCheckBox;
        private System.Windows.Forms.TableLayoutPanel paramLayout;
        private SliderControls2.TrackSlider countSlider;
        private Controls2.NumericUpDown2 countBox;
        private Controls2.NumericUpDown2 angleBox;
        private Labels.DefaultLabel lengthLabel;
        private Labels.DefaultLabel countLabel;
        private Labels.DefaultLabel angleLabel;
        private Labels.DefaultLabel modeLabel;
        private System.Windows.Forms.Panel modePanel;
        private SyvoMex.QuickControl.AnimRadioButton sectorRadio;
        private SyvoMex.QuickControl.AnimRadioButton rayRadio;
        private System.Windows.Forms.TableLayoutPanel lengthLayout;
        private Controls2.NumericUpDown2 lengthBox;
        private Controls2.NumericUpDown2 lengthStepBox;
        private SliderControls2.TrackSlider angleSlider;
        private SyvoMex.PaSettingButton settingsButton;

    }
}
