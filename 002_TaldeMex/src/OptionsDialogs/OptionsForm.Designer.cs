namespace OptionsDialogs 
{
    partial class OptionsForm : App.Common.TitleBarForm{
        /// <summary>
        /// Builds every control with layouts suspended until all children are attached.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent(){
            this.valueLabel2 = new Labels.DefaultLabel();
            this.valueLabel = new Labels.DefaultLabel();
            this.textEnableCheck = new SyvoMex.AnimCheckBox();
            this.pictureEnableCheck = new SyvoMex.AnimCheckBox();
            this.removeShapeButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.addShapeButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.closeButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.previewBox = new System.Windows.Forms.PictureBox();
            this.textNameLabel = new Labels.DefaultLabel();
            this.textNameBox = new App.TextInput.PlaceholderTextBox();
            this.moveUpButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.fillLabel = new Labels.DefaultLabel();
            this.shapeTree = new System.Windows.Forms.TreeView();
            this.shapeTreeToolTip = new App.Layout.DesignPanel();
            this.fillPathBox = new App.TextInput.PlaceholderTextBox();
            this.fillPathLabel = new Labels.DefaultLabel();
            this.textEffectCombo = new global::Controls.FlatComboBox();
            this.textModeRadio1 = new SyvoMex.QuickControl.AnimRadioButton();
            this.textModeRadio2 = new SyvoMex.QuickControl.AnimRadioButton();
            this.textTypeCombo2 = new global::Controls.FlatComboBox();
            this.textOptionCheck2 = new SyvoMex.AnimCheckBox();
            this.textOptionCheck1 = new SyvoMex.AnimCheckBox();
            this.textModeLabel = new Labels.DefaultLabel();
            this.textEffectLabel = new Labels.DefaultLabel();
            this.textTypeLabel = new Labels.DefaultLabel();
            this.pictureEffectCombo = new global::Controls.FlatComboBox();
            this.pictureTypeCombo = new global::Controls.FlatComboBox();
            this.pictureModePanel = new App.Layout.DesignPanel();
            this.pictureModeRadio1 = new SyvoMex.QuickControl.AnimRadioButton();
            this.pictureModeRadio2 = new SyvoMex.QuickControl.AnimRadioButton();
            this.pictureModeRadio3 = new SyvoMex.QuickControl.AnimRadioButton();
            this.pictureEffectCheck = new SyvoMex.AnimCheckBox();
            this.pictureNameCheck = new SyvoMex.AnimCheckBox();
            this.pictureNameBox = new App.TextInput.PlaceholderTextBox();
            this.pictureTypeLabel = new Labels.DefaultLabel();
            this.pictureEffectLabel = new Labels.DefaultLabel();
            this.pictureNameLabel = new Labels.DefaultLabel();
            this.pictureModeLabel = new Labels.DefaultLabel();
            this.valueUpDown = new Controls2.NumericUpDown2();
            this.secondaryToggle = new Controls2.NumericUpDown2();
            this.layoutNameLabel = new Labels.DefaultLabel();
            this.layoutNameBox = new App.TextInput.PlaceholderTextBox();
            this.fillColorPicker = new ColorPickerHost.ColorPicker();
            this.layoutRemarkLabel = new Labels.DefaultLabel();
            this.layoutRemarkBox = new App.TextInput.PlaceholderTextBox();
            this.fillGroup = new System.Windows.Forms.GroupBox();
            this.importButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.cancelButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.fillStretchCheck = new SyvoMex.AnimCheckBox();
            this.chooseFillButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.sourceLabel = new Labels.DefaultLabel();
            this.orderGroup = new System.Windows.Forms.GroupBox();
            this.textTypeCombo = new global::Controls.FlatComboBox();
            this.fillBackReplacedCheck = new SyvoMex.AnimCheckBox();
            this.solidFillRadio = new SyvoMex.QuickControl.AnimRadioButton();
            this.fillAutoColorCheck = new SyvoMex.AnimCheckBox();
            this.pictureFillRadio = new SyvoMex.QuickControl.AnimRadioButton();
            this.autoFillRadio = new SyvoMex.QuickControl.AnimRadioButton();
            this.applyButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.moveDownButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.shapeListView = new App.Layout.DesignPanel();
            this.sourcePanel = new PocketSplitButton.SplitButton2();
            this.effectTabControl = new StyledTabControls.StyledTabControl();
            this.textTabPage = new System.Windows.Forms.TabPage();
            this.textTabPanel = new App.Layout.DesignPanel();
            this.pictureTabPage = new System.Windows.Forms.TabPage();
            this.pictureTabPanel = new App.Layout.DesignPanel();
            this.pictureKeepCheck = new SyvoMex.AnimCheckBox();
            this.layoutPanel = new App.Layout.DesignPanel();
            this.autoFillPanel = new App.Layout.DesignPanel();
            this.pictureFillPanel = new App.Layout.DesignPanel();
            this.solidFillPanel = new App.Layout.DesignPanel();
            this.shapeListLabel = new Labels.DefaultLabel();
            this.moveShapeHelpIcon = new Labels.DefaultLabel();
            this.fillHelpIcon = new Labels.DefaultLabel();
            this.previewButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.previewCheck = new SyvoMex.AnimCheckBox();
            this.exportButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            ((System.ComponentModel.ISupportInitialize)(this.previewBox)).BeginInit();
            this.shapeTreeToolTip.SuspendLayout();
            this.pictureModePanel.SuspendLayout();
            this.fillGroup.SuspendLayout();
            this.orderGroup.SuspendLayout();
            this.shapeListView.SuspendLayout();
            this.effectTabControl.SuspendLayout();
            this.textTabPage.SuspendLayout();
            this.textTabPanel.SuspendLayout();
            this.pictureTabPage.SuspendLayout();
            this.pictureTabPanel.SuspendLayout();
            this.layoutPanel.SuspendLayout();
            this.autoFillPanel.SuspendLayout();
            this.pictureFillPanel.SuspendLayout();
            this.solidFillPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ExitButton
            // 
            this.titleLabel.Margin = new System.Windows.Forms.Padding(11, 0x2, 0x4, 0x0);
            this.titleLabel.Padding = new System.Windows.Forms.Padding(0xb, 0x1, 0x0, 0x0);
            this.titleLabel.Size = new System.Drawing.Size(0xd6, 0x19);
            this.titleLabel.Text = Resources3.StringTable.GetString2(149542);
            this.ExitButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.ExitButton.FlatAppearance.BorderSize = 0;
            this.ExitButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ExitButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // 
            // valueLabel2
            // 
            this.valueLabel2.BackColor = System.Drawing.Color.Transparent;
            this.valueLabel2.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.valueLabel2.ForeColor = System.Drawing.Color.Black;
            this.valueLabel2.Location = new System.Drawing.Point(220, 56);
            this.valueLabel2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.valueLabel2.Name = Resources3.StringTable.GetString2(142652);
            this.valueLabel2.Size = new System.Drawing.Size(77, 20);
            this.valueLabel2.TabIndex = 3;
            this.valueLabel2.Text = Resources3.StringTable.GetString2(143706);
            this.valueLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // valueLabel
            // 
            this.valueLabel.BackColor = System.Drawing.Color.Transparent;
            this.valueLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.valueLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.valueLabel.Location = new System.Drawing.Point(21, 56);
            this.valueLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.valueLabel.Name = Resources3.StringTable.GetString2(142686);
            this.valueLabel.Size = new System.Drawing.Size(77, 20);
            this.valueLabel.TabIndex = 3;
            this.valueLabel.Text = Resources3.StringTable.GetString2(143722);
            this.valueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textEnableCheck
            // 
            this.textEnableCheck.AutoSize = true;
            this.textEnableCheck.BackColor = System.Drawing.Color.Transparent;
            this.textEnableCheck.BindData = null;
            this.textEnableCheck.BRectangle = true;
            this.textEnableCheck.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f);
            this.textEnableCheck.Location = new System.Drawing.Point(28, 16);
            this.textEnableCheck.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textEnableCheck.Name = Resources3.StringTable.GetString2(143786);
            this.textEnableCheck.Size = new System.Drawing.Size(61, 24);
            this.textEnableCheck.TabIndex = 5;
            this.textEnableCheck.Text = Resources3.StringTable.GetString2(143816);
            this.textEnableCheck.UseVisualStyleBackColor = false;
            // 
            // pictureEnableCheck
            // 
            this.pictureEnableCheck.AutoSize = true;
            this.pictureEnableCheck.BackColor = System.Drawing.Color.Transparent;
            this.pictureEnableCheck.BindData = null;
            this.pictureEnableCheck.BRectangle = true;
            this.pictureEnableCheck.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f);
            this.pictureEnableCheck.Location = new System.Drawing.Point(28, 16);
            this.pictureEnableCheck.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pictureEnableCheck.Name = Resources3.StringTable.GetString2(143824);
            this.pictureEnableCheck.Size = new System.Drawing.Size(61, 24);
            this.pictureEnableCheck.TabIndex = 5;
            this.pictureEnableCheck.Text = Resources3.StringTable.GetString2(143816);
            this.pictureEnableCheck.UseVisualStyleBackColor = false;
            // 
            // removeShapeButton
            // 
            this.removeShapeButton.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.White;
            this.removeShapeButton.Location = new System.Drawing.Point(123, 28);
            this.removeShapeButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.removeShapeButton.Name = Resources3.StringTable.GetString2(143860);
            this.removeShapeButton.RoundCorner = false;
            this.removeShapeButton.Size = new System.Drawing.Size(0xa3, 0x1e);
            this.removeShapeButton.TabIndex = 6;
            this.removeShapeButton.Text = Resources3.StringTable.GetString2(143878);
            // 
            // addShapeButton
            // 
            this.addShapeButton.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.White;
            this.addShapeButton.Location = new System.Drawing.Point(152, 35);
            this.addShapeButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.addShapeButton.Name = Resources3.StringTable.GetString2(143898);
            this.addShapeButton.Size = new System.Drawing.Size(0x83, 36);
            this.addShapeButton.TabIndex = 6;
            this.addShapeButton.Text = Resources3.StringTable.GetString2(143928);
            // 
            // closeButton
            // 
            this.closeButton.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.WhiteBlack;
            this.closeButton.Location = new System.Drawing.Point(567, 646);
            this.closeButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.closeButton.Name = Resources3.StringTable.GetString2(143944);
            this.closeButton.RoundCorner = false;
            this.closeButton.Size = new System.Drawing.Size(129, 36);
            this.closeButton.TabIndex = 6;
            this.closeButton.Text = Resources3.StringTable.GetString2(143974);
            // 
            // previewBox
            // 
            this.previewBox.BackColor = System.Drawing.Color.White;
            this.previewBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewBox.Location = new System.Drawing.Point(0x1, 0x1);
            this.previewBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.previewBox.Name = Resources3.StringTable.GetString2(143988);
            this.previewBox.Size = new System.Drawing.Size(0x212, 0x11f);
            this.previewBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.previewBox.TabIndex = 7;
            this.previewBox.TabStop = false;
            // 
            // textNameLabel
            // 
            this.textNameLabel.BackColor = System.Drawing.Color.Transparent;
            this.textNameLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.textNameLabel.Location = new System.Drawing.Point(27, 131);
            this.textNameLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.textNameLabel.Name = Resources3.StringTable.GetString2(144020);
            this.textNameLabel.Size = new System.Drawing.Size(77, 20);
            this.textNameLabel.TabIndex = 3;
            this.textNameLabel.Text = Resources3.StringTable.GetString2(144044);
            this.textNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textNameBox
            // 
            this.textNameBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textNameBox.PlaceholderText = null;
            this.textNameBox.PlaceholderColor = System.Drawing.Color.DarkGray;
            this.textNameBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f);
            this.textNameBox.Location = new System.Drawing.Point(115, 129);
            this.textNameBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textNameBox.Name = Resources3.StringTable.GetString2(144060);
            this.textNameBox.ShowBorder = true;
            this.textNameBox.Size = new System.Drawing.Size(0xe2, 0x1b);
            this.textNameBox.TabIndex = 4;
            this.textNameBox.CenterVertically = true;
            this.textNameBox.AllowNewLine = true;
            // 
            // moveUpButton
            // 
            this.moveUpButton.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.White;
            this.moveUpButton.Location = new System.Drawing.Point(15, 35);
            this.moveUpButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.moveUpButton.Name = Resources3.StringTable.GetString2(144088);
            this.moveUpButton.Size = new System.Drawing.Size(129, 36);
            this.moveUpButton.TabIndex = 6;
            this.moveUpButton.Text = Resources3.StringTable.GetString2(144114);
            // 
            // fillLabel
            // 
            this.fillLabel.BackColor = System.Drawing.Color.Transparent;
            this.fillLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.fillLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.fillLabel.Location = new System.Drawing.Point(9, 99);
            this.fillLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.fillLabel.Name = Resources3.StringTable.GetString2(144130);
            this.fillLabel.Size = new System.Drawing.Size(92, 20);
            this.fillLabel.TabIndex = 3;
            this.fillLabel.Text = Resources3.StringTable.GetString2(144154);
            this.fillLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // shapeTree
            // 
            this.shapeTree.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.shapeTree.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.shapeTree.ItemHeight = 20;
            this.shapeTree.Location = new System.Drawing.Point(35, 404);
            this.shapeTree.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.shapeTree.Name = Resources3.StringTable.GetString2(144172);
            this.shapeTree.Size = new System.Drawing.Size(0x1d1, 0xd7);
            this.shapeTree.TabIndex = 9;
            // 
            // shapeTreeToolTip
            // 
            this.shapeTreeToolTip.DrawBottomLine = true;
            this.shapeTreeToolTip.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.shapeTreeToolTip.DrawLeftLine = true;
            this.shapeTreeToolTip.DrawRightLine = true;
            this.shapeTreeToolTip.DrawTopLine = true;
            this.shapeTreeToolTip.ShowBorder = true;
            this.shapeTreeToolTip.BorderWidth = 2;
            this.shapeTreeToolTip.Controls.Add(this.previewBox);
            this.shapeTreeToolTip.Location = new System.Drawing.Point(540, 62);
            this.shapeTreeToolTip.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.shapeTreeToolTip.Name = Resources3.StringTable.GetString2(144194);
            this.shapeTreeToolTip.BottomBorderOffset = 0;
            this.shapeTreeToolTip.RightBorderOffset = 0;
            this.shapeTreeToolTip.Padding = new System.Windows.Forms.Padding(1);
            this.shapeTreeToolTip.Size = new System.Drawing.Size(0x214, 0x121);
            this.shapeTreeToolTip.TabIndex = 10;
            // 
            // fillPathBox
            // 
            this.fillPathBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.fillPathBox.PlaceholderText = null;
            this.fillPathBox.PlaceholderColor = System.Drawing.Color.DarkGray;
            this.fillPathBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f);
            this.fillPathBox.Location = new System.Drawing.Point(95, 81);
            this.fillPathBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.fillPathBox.Name = Resources3.StringTable.GetString2(144242);
            this.fillPathBox.ShowBorder = true;
            this.fillPathBox.Size = new System.Drawing.Size(0xe5, 0x1b);
            this.fillPathBox.TabIndex = 4;
            this.fillPathBox.CenterVertically = true;
            this.fillPathBox.AllowNewLine = true;
            // 
            // fillPathLabel
            // 
            this.fillPathLabel.BackColor = System.Drawing.Color.Transparent;
            this.fillPathLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.fillPathLabel.ForeColor = System.Drawing.Color.Black;
            this.fillPathLabel.Location = new System.Drawing.Point(8, 81);
            this.fillPathLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.fillPathLabel.Name = Resources3.StringTable.GetString2(144270);
            this.fillPathLabel.Size = new System.Drawing.Size(77, 19);
            this.fillPathLabel.TabIndex = 3;
            this.fillPathLabel.Text = Resources3.StringTable.GetString2(144296);
            this.fillPathLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textEffectCombo
            // 
            this.textEffectCombo.BackColor = System.Drawing.Color.White;
            this.textEffectCombo.SetTag(null);
            this.textEffectCombo.HoverBorderColor = System.Drawing.Color.Red;
            this.textEffectCombo.BorderColor = System.Drawing.Color.DarkGray;
            this.textEffectCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.textEffectCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.textEffectCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.textEffectCombo.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textEffectCombo.ForeColor = System.Drawing.Color.Black;
            this.textEffectCombo.FormattingEnabled = true;
            this.textEffectCombo.SetArrowColor(System.Drawing.Color.Black);
            this.textEffectCombo.SetItemHeight(18);
            this.textEffectCombo.Location = new System.Drawing.Point(115, 171);
            this.textEffectCombo.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textEffectCombo.MaxDropDownItems = 12;
            this.textEffectCombo.Name = Resources3.StringTable.GetString2(144334);
            this.textEffectCombo.SetHighlightColor(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234))))));
            this.textEffectCombo.Size = new System.Drawing.Size(0xe1, 24);
            this.textEffectCombo.TabIndex = 56;
            // 
            // textModeRadio1
            // 
            this.textModeRadio1.AutoSize = true;
            this.textModeRadio1.BackColor = System.Drawing.Color.Transparent;
            this.textModeRadio1.Checked = true;
            this.textModeRadio1.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f);
            this.textModeRadio1.Location = new System.Drawing.Point(121, 92);
            this.textModeRadio1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textModeRadio1.Name = Resources3.StringTable.GetString2(144364);
            this.textModeRadio1.Size = new System.Drawing.Size(120, 24);
            this.textModeRadio1.TabIndex = 6;
            this.textModeRadio1.TabStop = true;
            this.textModeRadio1.Text = Resources3.StringTable.GetString2(144386);
            this.textModeRadio1.UseVisualStyleBackColor = false;
            // 
            // textModeRadio2
            // 
            this.textModeRadio2.AutoSize = true;
            this.textModeRadio2.BackColor = System.Drawing.Color.Transparent;
            this.textModeRadio2.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f);
            this.textModeRadio2.Location = new System.Drawing.Point(260, 92);
            this.textModeRadio2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textModeRadio2.Name = Resources3.StringTable.GetString2(144402);
            this.textModeRadio2.Size = new System.Drawing.Size(150, 24);
            this.textModeRadio2.TabIndex = 6;
            this.textModeRadio2.Text = Resources3.StringTable.GetString2(144426);
            this.textModeRadio2.UseVisualStyleBackColor = false;
            // 
            // textTypeCombo2
            // 
            this.textTypeCombo2.BackColor = System.Drawing.Color.White;
            this.textTypeCombo2.SetTag(null);
            this.textTypeCombo2.HoverBorderColor = System.Drawing.Color.Red;
            this.textTypeCombo2.BorderColor = System.Drawing.Color.DarkGray;
            this.textTypeCombo2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.textTypeCombo2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.textTypeCombo2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.textTypeCombo2.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textTypeCombo2.ForeColor = System.Drawing.Color.Black;
            this.textTypeCombo2.FormattingEnabled = true;
            this.textTypeCombo2.SetArrowColor(System.Drawing.Color.Black);
            this.textTypeCombo2.SetItemHeight(18);
            this.textTypeCombo2.Location = new System.Drawing.Point(115, 54);
            this.textTypeCombo2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textTypeCombo2.MaxDropDownItems = 12;
            this.textTypeCombo2.Name = Resources3.StringTable.GetString2(144446);
            this.textTypeCombo2.SetHighlightColor(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234))))));
            this.textTypeCombo2.Size = new System.Drawing.Size(0xe1, 24);
            this.textTypeCombo2.TabIndex = 55;
            // 
            // textOptionCheck2
            // 
            this.textOptionCheck2.AutoSize = true;
            this.textOptionCheck2.BackColor = System.Drawing.Color.Transparent;
            this.textOptionCheck2.BindData = null;
            this.textOptionCheck2.BRectangle = true;
            this.textOptionCheck2.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f);
            this.textOptionCheck2.Location = new System.Drawing.Point(244, 16);
            this.textOptionCheck2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textOptionCheck2.Name = Resources3.StringTable.GetString2(144472);
            this.textOptionCheck2.Size = new System.Drawing.Size(91, 24);
            this.textOptionCheck2.TabIndex = 5;
            this.textOptionCheck2.Text = Resources3.StringTable.GetString2(144498);
            this.textOptionCheck2.UseVisualStyleBackColor = false;
            // 
            // textOptionCheck1
            // 
            this.textOptionCheck1.AutoSize = true;
            this.textOptionCheck1.BackColor = System.Drawing.Color.Transparent;
            this.textOptionCheck1.BindData = null;
            this.textOptionCheck1.BRectangle = true;
            this.textOptionCheck1.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f);
            this.textOptionCheck1.Location = new System.Drawing.Point(115, 16);
            this.textOptionCheck1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textOptionCheck1.Name = Resources3.StringTable.GetString2(144510);
            this.textOptionCheck1.Size = new System.Drawing.Size(106, 24);
            this.textOptionCheck1.TabIndex = 5;
            this.textOptionCheck1.Text = Resources3.StringTable.GetString2(144542);
            this.textOptionCheck1.UseVisualStyleBackColor = false;
            // 
            // textModeLabel
            // 
            this.textModeLabel.BackColor = System.Drawing.Color.Transparent;
            this.textModeLabel.ForeColor = System.Drawing.Color.Black;
            this.textModeLabel.Location = new System.Drawing.Point(11, 95);
            this.textModeLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.textModeLabel.Name = Resources3.StringTable.GetString2(144556);
            this.textModeLabel.Size = new System.Drawing.Size(92, 20);
            this.textModeLabel.TabIndex = 3;
            this.textModeLabel.Text = Resources3.StringTable.GetString2(144580);
            this.textModeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textEffectLabel
            // 
            this.textEffectLabel.BackColor = System.Drawing.Color.Transparent;
            this.textEffectLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.textEffectLabel.Location = new System.Drawing.Point(27, 174);
            this.textEffectLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.textEffectLabel.Name = Resources3.StringTable.GetString2(144598);
            this.textEffectLabel.Size = new System.Drawing.Size(77, 20);
            this.textEffectLabel.TabIndex = 3;
            this.textEffectLabel.Text = Resources3.StringTable.GetString2(144624);
            this.textEffectLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textTypeLabel
            // 
            this.textTypeLabel.BackColor = System.Drawing.Color.Transparent;
            this.textTypeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.textTypeLabel.Location = new System.Drawing.Point(27, 56);
            this.textTypeLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.textTypeLabel.Name = Resources3.StringTable.GetString2(144640);
            this.textTypeLabel.Size = new System.Drawing.Size(77, 20);
            this.textTypeLabel.TabIndex = 3;
            this.textTypeLabel.Text = Resources3.StringTable.GetString2(144666);
            this.textTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureEffectCombo
            // 
            this.pictureEffectCombo.BackColor = System.Drawing.Color.White;
            this.pictureEffectCombo.SetTag(null);
            this.pictureEffectCombo.HoverBorderColor = System.Drawing.Color.Red;
            this.pictureEffectCombo.BorderColor = System.Drawing.Color.DarkGray;
            this.pictureEffectCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.pictureEffectCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pictureEffectCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pictureEffectCombo.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pictureEffectCombo.ForeColor = System.Drawing.Color.Black;
            this.pictureEffectCombo.FormattingEnabled = true;
            this.pictureEffectCombo.SetArrowColor(System.Drawing.Color.Black);
            this.pictureEffectCombo.SetItemHeight(18);
            this.pictureEffectCombo.Location = new System.Drawing.Point(115, 171);
            this.pictureEffectCombo.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pictureEffectCombo.MaxDropDownItems = 12;
            this.pictureEffectCombo.Name = Resources3.StringTable.GetString2(144704);
            this.pictureEffectCombo.SetHighlightColor(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234))))));
            this.pictureEffectCombo.Size = new System.Drawing.Size(0xe1, 24);
            this.pictureEffectCombo.TabIndex = 55;
            // 
            // pictureTypeCombo
            // 
            this.pictureTypeCombo.BackColor = System.Drawing.Color.White;
            this.pictureTypeCombo.SetTag(null);
            this.pictureTypeCombo.HoverBorderColor = System.Drawing.Color.Red;
            this.pictureTypeCombo.BorderColor = System.Drawing.Color.DarkGray;
            this.pictureTypeCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.pictureTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pictureTypeCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pictureTypeCombo.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pictureTypeCombo.ForeColor = System.Drawing.Color.Black;
            this.pictureTypeCombo.FormattingEnabled = true;
            this.pictureTypeCombo.SetArrowColor(System.Drawing.Color.Black);
            this.pictureTypeCombo.SetItemHeight(18);
            this.pictureTypeCombo.Location = new System.Drawing.Point(115, 54);
            this.pictureTypeCombo.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pictureTypeCombo.MaxDropDownItems = 12;
            this.pictureTypeCombo.Name = Resources3.StringTable.GetString2(144740);
            this.pictureTypeCombo.SetHighlightColor(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234))))));
            this.pictureTypeCombo.Size = new System.Drawing.Size(0xe1, 24);
            this.pictureTypeCombo.TabIndex = 55;
            // 
            // pictureModePanel
            // 
            this.pictureModePanel.DrawBottomLine = true;
            this.pictureModePanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.pictureModePanel.DrawLeftLine = true;
            this.pictureModePanel.DrawRightLine = true;
            this.pictureModePanel.DrawTopLine = true;
            this.pictureModePanel.ShowBorder = false;
            this.pictureModePanel.BorderWidth = 2;
            this.pictureModePanel.Controls.Add(this.pictureModeRadio1);
            this.pictureModePanel.Controls.Add(this.pictureModeRadio2);
            this.pictureModePanel.Controls.Add(this.pictureModeRadio3);
            this.pictureModePanel.Location = new System.Drawing.Point(119, 91);
            this.pictureModePanel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pictureModePanel.Name = Resources3.StringTable.GetString2(144772);
            this.pictureModePanel.BottomBorderOffset = 0;
            this.pictureModePanel.RightBorderOffset = 0;
            this.pictureModePanel.Size = new System.Drawing.Size(0x121, 26);
            this.pictureModePanel.TabIndex = 8;
            // 
            // pictureModeRadio1
            // 
            this.pictureModeRadio1.AutoSize = true;
            this.pictureModeRadio1.BackColor = System.Drawing.Color.Transparent;
            this.pictureModeRadio1.Checked = true;
            this.pictureModeRadio1.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f);
            this.pictureModeRadio1.Location = new System.Drawing.Point(4, 0);
            this.pictureModeRadio1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pictureModeRadio1.Name = Resources3.StringTable.GetString2(144796);
            this.pictureModeRadio1.Size = new System.Drawing.Size(60, 24);
            this.pictureModeRadio1.TabIndex = 6;
            this.pictureModeRadio1.TabStop = true;
            this.pictureModeRadio1.Text = Resources3.StringTable.GetString2(144816);
            this.pictureModeRadio1.UseVisualStyleBackColor = false;
            // 
            // pictureModeRadio2
            // 
            this.pictureModeRadio2.AutoSize = true;
            this.pictureModeRadio2.BackColor = System.Drawing.Color.Transparent;
            this.pictureModeRadio2.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f);
            this.pictureModeRadio2.Location = new System.Drawing.Point(79, 0);
            this.pictureModeRadio2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pictureModeRadio2.Name = Resources3.StringTable.GetString2(144824);
            this.pictureModeRadio2.Size = new System.Drawing.Size(90, 24);
            this.pictureModeRadio2.TabIndex = 6;
            this.pictureModeRadio2.Text = Resources3.StringTable.GetString2(144856);
            this.pictureModeRadio2.UseVisualStyleBackColor = false;
            // 
            // pictureModeRadio3
            // 
            this.pictureModeRadio3.AutoSize = true;
            this.pictureModeRadio3.BackColor = System.Drawing.Color.Transparent;
            this.pictureModeRadio3.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f);
            this.pictureModeRadio3.Location = new System.Drawing.Point(185, 0);
            this.pictureModeRadio3.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pictureModeRadio3.Name = Resources3.StringTable.GetString2(144868);
            this.pictureModeRadio3.Size = new System.Drawing.Size(90, 24);
            this.pictureModeRadio3.TabIndex = 6;
            this.pictureModeRadio3.Text = Resources3.StringTable.GetString2(144896);
            this.pictureModeRadio3.UseVisualStyleBackColor = false;
            // 
            // pictureEffectCheck
            // 
            this.pictureEffectCheck.AutoSize = true;
            this.pictureEffectCheck.BackColor = System.Drawing.Color.Transparent;
            this.pictureEffectCheck.BindData = null;
            this.pictureEffectCheck.BRectangle = true;
            this.pictureEffectCheck.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f);
            this.pictureEffectCheck.Location = new System.Drawing.Point(351, 171);
            this.pictureEffectCheck.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pictureEffectCheck.Name = Resources3.StringTable.GetString2(144908);
            this.pictureEffectCheck.Size = new System.Drawing.Size(61, 24);
            this.pictureEffectCheck.TabIndex = 5;
            this.pictureEffectCheck.Text = Resources3.StringTable.GetString2(144940);
            this.pictureEffectCheck.UseVisualStyleBackColor = false;
            // 
            // pictureNameCheck
            // 
            this.pictureNameCheck.AutoSize = true;
            this.pictureNameCheck.BackColor = System.Drawing.Color.Transparent;
            this.pictureNameCheck.BindData = null;
            this.pictureNameCheck.BRectangle = true;
            this.pictureNameCheck.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f);
            this.pictureNameCheck.Location = new System.Drawing.Point(352, 130);
            this.pictureNameCheck.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pictureNameCheck.Name = Resources3.StringTable.GetString2(144948);
            this.pictureNameCheck.Size = new System.Drawing.Size(61, 24);
            this.pictureNameCheck.TabIndex = 5;
            this.pictureNameCheck.Text = Resources3.StringTable.GetString2(144984);
            this.pictureNameCheck.UseVisualStyleBackColor = false;
            // 
            // pictureNameBox
            // 
            this.pictureNameBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureNameBox.PlaceholderText = null;
            this.pictureNameBox.PlaceholderColor = System.Drawing.Color.DarkGray;
            this.pictureNameBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f);
            this.pictureNameBox.Location = new System.Drawing.Point(115, 129);
            this.pictureNameBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pictureNameBox.Name = Resources3.StringTable.GetString2(144992);
            this.pictureNameBox.ShowBorder = true;
            this.pictureNameBox.Size = new System.Drawing.Size(0xe2, 0x1b);
            this.pictureNameBox.TabIndex = 4;
            this.pictureNameBox.CenterVertically = true;
            this.pictureNameBox.AllowNewLine = true;
            // 
            // pictureTypeLabel
            // 
            this.pictureTypeLabel.BackColor = System.Drawing.Color.Transparent;
            this.pictureTypeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pictureTypeLabel.Location = new System.Drawing.Point(27, 56);
            this.pictureTypeLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.pictureTypeLabel.Name = Resources3.StringTable.GetString2(145026);
            this.pictureTypeLabel.Size = new System.Drawing.Size(77, 20);
            this.pictureTypeLabel.TabIndex = 3;
            this.pictureTypeLabel.Text = Resources3.StringTable.GetString2(145052);
            this.pictureTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureEffectLabel
            // 
            this.pictureEffectLabel.BackColor = System.Drawing.Color.Transparent;
            this.pictureEffectLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pictureEffectLabel.Location = new System.Drawing.Point(27, 174);
            this.pictureEffectLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.pictureEffectLabel.Name = Resources3.StringTable.GetString2(145068);
            this.pictureEffectLabel.Size = new System.Drawing.Size(77, 20);
            this.pictureEffectLabel.TabIndex = 3;
            this.pictureEffectLabel.Text = Resources3.StringTable.GetString2(144624);
            this.pictureEffectLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureNameLabel
            // 
            this.pictureNameLabel.BackColor = System.Drawing.Color.Transparent;
            this.pictureNameLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pictureNameLabel.Location = new System.Drawing.Point(27, 131);
            this.pictureNameLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.pictureNameLabel.Name = Resources3.StringTable.GetString2(145094);
            this.pictureNameLabel.Size = new System.Drawing.Size(77, 20);
            this.pictureNameLabel.TabIndex = 3;
            this.pictureNameLabel.Text = Resources3.StringTable.GetString2(145118);
            this.pictureNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureModeLabel
            // 
            this.pictureModeLabel.BackColor = System.Drawing.Color.Transparent;
            this.pictureModeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pictureModeLabel.Location = new System.Drawing.Point(11, 95);
            this.pictureModeLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.pictureModeLabel.Name = Resources3.StringTable.GetString2(142720);
            this.pictureModeLabel.Size = new System.Drawing.Size(92, 20);
            this.pictureModeLabel.TabIndex = 3;
            this.pictureModeLabel.Text = Resources3.StringTable.GetString2(144580);
            this.pictureModeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // valueUpDown
            // 
            this.valueUpDown.BoundControl = null;
            this.valueUpDown.SetTagValue(null);
            this.valueUpDown.LayoutType = Controls2.NumericUpDown2.LayoutKind.Standard;
            this.valueUpDown.DecimalPlaces = 0;
            this.valueUpDown.Enabled = false;
            this.valueUpDown.ShowUnit = false;
            this.valueUpDown.SetHideSelection(true);
            this.valueUpDown.StepSize = 1F;
            this.valueUpDown.ValueType = App.Controls2.NumericTextBox.InputType.Integer;
            this.valueUpDown.Location = new System.Drawing.Point(309, 51);
            this.valueUpDown.Margin = new System.Windows.Forms.Padding(1);
            this.valueUpDown.MaximumValue = 2147483647D;
            this.valueUpDown.SetMaxLength(32767);
            this.valueUpDown.MinimumValue = 0D;
            this.valueUpDown.MinimumSize = new System.Drawing.Size(0, 22);
            this.valueUpDown.MixedState = false;
            this.valueUpDown.SetMultiline(true);
            this.valueUpDown.Name = Resources3.StringTable.GetString2(145134);
            this.valueUpDown.Size = new System.Drawing.Size(0x5d, 26);
            this.valueUpDown.UnitSuffix = "";
            this.valueUpDown.TabIndex = 12;
            this.valueUpDown.Text = Resources3.StringTable.GetString2(57768);
            this.valueUpDown.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.valueUpDown.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // secondaryToggle
            // 
            this.secondaryToggle.BoundControl = null;
            this.secondaryToggle.SetTagValue(null);
            this.secondaryToggle.LayoutType = Controls2.NumericUpDown2.LayoutKind.Standard;
            this.secondaryToggle.DecimalPlaces = 0;
            this.secondaryToggle.Enabled = false;
            this.secondaryToggle.ShowUnit = false;
            this.secondaryToggle.SetHideSelection(true);
            this.secondaryToggle.StepSize = 1F;
            this.secondaryToggle.ValueType = App.Controls2.NumericTextBox.InputType.Integer;
            this.secondaryToggle.Location = new System.Drawing.Point(115, 51);
            this.secondaryToggle.Margin = new System.Windows.Forms.Padding(1);
            this.secondaryToggle.MaximumValue = 2147483647D;
            this.secondaryToggle.SetMaxLength(32767);
            this.secondaryToggle.MinimumValue = 0D;
            this.secondaryToggle.MinimumSize = new System.Drawing.Size(0, 22);
            this.secondaryToggle.MixedState = false;
            this.secondaryToggle.SetMultiline(true);
            this.secondaryToggle.Name = Resources3.StringTable.GetString2(145158);
            this.secondaryToggle.Size = new System.Drawing.Size(0x5d, 26);
            this.secondaryToggle.UnitSuffix = "";
            this.secondaryToggle.TabIndex = 12;
            this.secondaryToggle.Text = Resources3.StringTable.GetString2(57768);
            this.secondaryToggle.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.secondaryToggle.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // layoutNameLabel
            // 
            this.layoutNameLabel.BackColor = System.Drawing.Color.Transparent;
            this.layoutNameLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.layoutNameLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.layoutNameLabel.Location = new System.Drawing.Point(21, 18);
            this.layoutNameLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.layoutNameLabel.Name = Resources3.StringTable.GetString2(145188);
            this.layoutNameLabel.Size = new System.Drawing.Size(77, 20);
            this.layoutNameLabel.TabIndex = 3;
            this.layoutNameLabel.Text = Resources3.StringTable.GetString2(145214);
            this.layoutNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // layoutNameBox
            // 
            this.layoutNameBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.layoutNameBox.PlaceholderText = null;
            this.layoutNameBox.PlaceholderColor = System.Drawing.Color.DarkGray;
            this.layoutNameBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f);
            this.layoutNameBox.Location = new System.Drawing.Point(115, 11);
            this.layoutNameBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.layoutNameBox.Name = Resources3.StringTable.GetString2(145230);
            this.layoutNameBox.ShowBorder = true;
            this.layoutNameBox.Size = new System.Drawing.Size(174, 27);
            this.layoutNameBox.TabIndex = 4;
            this.layoutNameBox.CenterVertically = true;
            this.layoutNameBox.AllowNewLine = true;
            // 
            // fillColorPicker
            // 
            this.fillColorPicker.BackColor = System.Drawing.Color.White;
            this.fillColorPicker.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.fillColorPicker.ShowBorder = true;
            this.fillColorPicker.TextBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.fillColorPicker.Location = new System.Drawing.Point(107, 4);
            this.fillColorPicker.Margin = new System.Windows.Forms.Padding(0);
            this.fillColorPicker.Name = Resources3.StringTable.GetString2(145248);
            this.fillColorPicker.ShowTextBox = true;
            this.fillColorPicker.ShowTextBorder = true;
            this.fillColorPicker.Size = new System.Drawing.Size(0x95, 28);
            this.fillColorPicker.TabIndex = 14;
            this.fillColorPicker.Value = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(72)))));
            // 
            // layoutRemarkLabel
            // 
            this.layoutRemarkLabel.BackColor = System.Drawing.Color.Transparent;
            this.layoutRemarkLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.layoutRemarkLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.layoutRemarkLabel.Location = new System.Drawing.Point(21, 144);
            this.layoutRemarkLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.layoutRemarkLabel.Name = Resources3.StringTable.GetString2(145290);
            this.layoutRemarkLabel.Size = new System.Drawing.Size(77, 20);
            this.layoutRemarkLabel.TabIndex = 3;
            this.layoutRemarkLabel.Text = Resources3.StringTable.GetString2(145316);
            this.layoutRemarkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // layoutRemarkBox
            // 
            this.layoutRemarkBox.AcceptsReturn = true;
            this.layoutRemarkBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.layoutRemarkBox.PlaceholderText = null;
            this.layoutRemarkBox.PlaceholderColor = System.Drawing.Color.DarkGray;
            this.layoutRemarkBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f);
            this.layoutRemarkBox.Location = new System.Drawing.Point(115, 136);
            this.layoutRemarkBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.layoutRemarkBox.Multiline = true;
            this.layoutRemarkBox.Name = Resources3.StringTable.GetString2(145332);
            this.layoutRemarkBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.layoutRemarkBox.ShowBorder = true;
            this.layoutRemarkBox.Size = new System.Drawing.Size(0x15b, 0x88);
            this.layoutRemarkBox.TabIndex = 4;
            this.layoutRemarkBox.CenterVertically = true;
            this.layoutRemarkBox.AllowNewLine = true;
            // 
            // fillGroup
            // 
            this.fillGroup.Controls.Add(this.fillPathBox);
            this.fillGroup.Controls.Add(this.importButton);
            this.fillGroup.Controls.Add(this.cancelButton);
            this.fillGroup.Controls.Add(this.fillPathLabel);
            this.fillGroup.Controls.Add(this.fillStretchCheck);
            this.fillGroup.Controls.Add(this.chooseFillButton);
            this.fillGroup.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.fillGroup.Location = new System.Drawing.Point(1137, 60);
            this.fillGroup.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.fillGroup.Name = Resources3.StringTable.GetString2(145354);
            this.fillGroup.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.fillGroup.Size = new System.Drawing.Size(0x157, 0xb2);
            this.fillGroup.TabIndex = 15;
            this.fillGroup.TabStop = false;
            this.fillGroup.Text = Resources3.StringTable.GetString2(145376);
            this.fillGroup.Visible = false;
            // 
            // importButton
            // 
            this.importButton.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.WhiteBlack;
            this.importButton.Location = new System.Drawing.Point(8, 28);
            this.importButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.importButton.Name = Resources3.StringTable.GetString2(145468);
            this.importButton.Size = new System.Drawing.Size(144, 26);
            this.importButton.TabIndex = 6;
            this.importButton.Text = Resources3.StringTable.GetString2(145512);
            // 
            // cancelButton
            // 
            this.cancelButton.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.WhiteBlack;
            this.cancelButton.Location = new System.Drawing.Point(195, 118);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cancelButton.Name = Resources3.StringTable.GetString2(145972);
            this.cancelButton.Size = new System.Drawing.Size(129, 36);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = Resources3.StringTable.GetString2(146002);
            // 
            // fillStretchCheck
            // 
            this.fillStretchCheck.AutoSize = true;
            this.fillStretchCheck.BackColor = System.Drawing.Color.Transparent;
            this.fillStretchCheck.BindData = null;
            this.fillStretchCheck.BRectangle = true;
            this.fillStretchCheck.Checked = true;
            this.fillStretchCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.fillStretchCheck.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f);
            this.fillStretchCheck.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.fillStretchCheck.Location = new System.Drawing.Point(12, 118);
            this.fillStretchCheck.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.fillStretchCheck.Name = Resources3.StringTable.GetString2(145852);
            this.fillStretchCheck.Size = new System.Drawing.Size(106, 24);
            this.fillStretchCheck.TabIndex = 13;
            this.fillStretchCheck.Text = Resources3.StringTable.GetString2(145874);
            this.fillStretchCheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.fillStretchCheck.UseVisualStyleBackColor = false;
            // 
            // chooseFillButton
            // 
            this.chooseFillButton.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.Cancel;
            this.chooseFillButton.Location = new System.Drawing.Point(160, 28);
            this.chooseFillButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chooseFillButton.Name = Resources3.StringTable.GetString2(145416);
            this.chooseFillButton.Size = new System.Drawing.Size(51, 26);
            this.chooseFillButton.TabIndex = 6;
            this.chooseFillButton.Text = Resources3.StringTable.GetString2(145436);
            // 
            // sourceLabel
            // 
            this.sourceLabel.BackColor = System.Drawing.Color.Transparent;
            this.sourceLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sourceLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.sourceLabel.Location = new System.Drawing.Point(37, 654);
            this.sourceLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.sourceLabel.Name = Resources3.StringTable.GetString2(146050);
            this.sourceLabel.Size = new System.Drawing.Size(84, 20);
            this.sourceLabel.TabIndex = 3;
            this.sourceLabel.Text = Resources3.StringTable.GetString2(146074);
            this.sourceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.sourceLabel.Visible = false;
            // 
            // orderGroup
            // 
            this.orderGroup.Controls.Add(this.moveUpButton);
            this.orderGroup.Controls.Add(this.addShapeButton);
            this.orderGroup.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.orderGroup.Location = new System.Drawing.Point(1137, 254);
            this.orderGroup.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.orderGroup.Name = Resources3.StringTable.GetString2(146016);
            this.orderGroup.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.orderGroup.Size = new System.Drawing.Size(0x157, 0x58);
            this.orderGroup.TabIndex = 18;
            this.orderGroup.TabStop = false;
            this.orderGroup.Text = Resources3.StringTable.GetString2(146038);
            this.orderGroup.Visible = false;
            // 
            // textTypeCombo
            // 
            this.textTypeCombo.BackColor = System.Drawing.Color.White;
            this.textTypeCombo.SetTag(null);
            this.textTypeCombo.HoverBorderColor = System.Drawing.Color.Red;
            this.textTypeCombo.BorderColor = System.Drawing.Color.DarkGray;
            this.textTypeCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.textTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.textTypeCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.textTypeCombo.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textTypeCombo.ForeColor = System.Drawing.Color.Black;
            this.textTypeCombo.FormattingEnabled = true;
            this.textTypeCombo.SetArrowColor(System.Drawing.Color.Black);
            this.textTypeCombo.SetItemHeight(18);
            this.textTypeCombo.Location = new System.Drawing.Point(300, 12);
            this.textTypeCombo.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textTypeCombo.MaxDropDownItems = 12;
            this.textTypeCombo.Name = Resources3.StringTable.GetString2(145388);
            this.textTypeCombo.SetHighlightColor(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234))))));
            this.textTypeCombo.Size = new System.Drawing.Size(0xa1, 24);
            this.textTypeCombo.TabIndex = 55;
            // 
            // fillBackReplacedCheck
            // 
            this.fillBackReplacedCheck.AutoSize = true;
            this.fillBackReplacedCheck.BackColor = System.Drawing.Color.Transparent;
            this.fillBackReplacedCheck.BindData = null;
            this.fillBackReplacedCheck.BRectangle = true;
            this.fillBackReplacedCheck.Checked = true;
            this.fillBackReplacedCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.fillBackReplacedCheck.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f);
            this.fillBackReplacedCheck.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.fillBackReplacedCheck.Location = new System.Drawing.Point(107, 5);
            this.fillBackReplacedCheck.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.fillBackReplacedCheck.Name = Resources3.StringTable.GetString2(145524);
            this.fillBackReplacedCheck.Size = new System.Drawing.Size(181, 24);
            this.fillBackReplacedCheck.TabIndex = 13;
            this.fillBackReplacedCheck.Text = Resources3.StringTable.GetString2(145562);
            this.fillBackReplacedCheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.fillBackReplacedCheck.UseVisualStyleBackColor = false;
            // 
            // solidFillRadio
            // 
            this.solidFillRadio.AutoSize = true;
            this.solidFillRadio.BackColor = System.Drawing.Color.Transparent;
            this.solidFillRadio.Checked = true;
            this.solidFillRadio.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f);
            this.solidFillRadio.Location = new System.Drawing.Point(4, 4);
            this.solidFillRadio.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.solidFillRadio.Name = Resources3.StringTable.GetString2(145586);
            this.solidFillRadio.Size = new System.Drawing.Size(75, 24);
            this.solidFillRadio.TabIndex = 6;
            this.solidFillRadio.TabStop = true;
            this.solidFillRadio.Text = Resources3.StringTable.GetString2(145610);
            this.solidFillRadio.UseVisualStyleBackColor = false;
            // 
            // fillAutoColorCheck
            // 
            this.fillAutoColorCheck.AutoSize = true;
            this.fillAutoColorCheck.BackColor = System.Drawing.Color.Transparent;
            this.fillAutoColorCheck.BindData = null;
            this.fillAutoColorCheck.BRectangle = true;
            this.fillAutoColorCheck.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f);
            this.fillAutoColorCheck.Location = new System.Drawing.Point(263, 4);
            this.fillAutoColorCheck.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.fillAutoColorCheck.Name = Resources3.StringTable.GetString2(145620);
            this.fillAutoColorCheck.Size = new System.Drawing.Size(91, 24);
            this.fillAutoColorCheck.TabIndex = 5;
            this.fillAutoColorCheck.Text = Resources3.StringTable.GetString2(145646);
            this.fillAutoColorCheck.UseVisualStyleBackColor = false;
            // 
            // pictureFillRadio
            // 
            this.pictureFillRadio.AutoSize = true;
            this.pictureFillRadio.BackColor = System.Drawing.Color.Transparent;
            this.pictureFillRadio.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f);
            this.pictureFillRadio.Location = new System.Drawing.Point(4, 4);
            this.pictureFillRadio.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pictureFillRadio.Name = Resources3.StringTable.GetString2(145658);
            this.pictureFillRadio.Size = new System.Drawing.Size(90, 24);
            this.pictureFillRadio.TabIndex = 6;
            this.pictureFillRadio.Text = Resources3.StringTable.GetString2(145684);
            this.pictureFillRadio.UseVisualStyleBackColor = false;
            // 
            // autoFillRadio
            // 
            this.autoFillRadio.AutoSize = true;
            this.autoFillRadio.BackColor = System.Drawing.Color.Transparent;
            this.autoFillRadio.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f);
            this.autoFillRadio.Location = new System.Drawing.Point(4, 4);
            this.autoFillRadio.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.autoFillRadio.Name = Resources3.StringTable.GetString2(145696);
            this.autoFillRadio.Size = new System.Drawing.Size(90, 24);
            this.autoFillRadio.TabIndex = 6;
            this.autoFillRadio.Text = Resources3.StringTable.GetString2(145726);
            this.autoFillRadio.UseVisualStyleBackColor = false;
            // 
            // applyButton
            // 
            this.applyButton.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.WhiteBlack;
            this.applyButton.Location = new System.Drawing.Point(952, 22);
            this.applyButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.applyButton.Name = Resources3.StringTable.GetString2(145812);
            this.applyButton.RoundCorner = false;
            this.applyButton.Size = new System.Drawing.Size(0x77, 30);
            this.applyButton.TabIndex = 6;
            this.applyButton.Text = Resources3.StringTable.GetString2(149570);
            // 
            // moveDownButton
            // 
            this.moveDownButton.Location = new System.Drawing.Point(941, 646);
            this.moveDownButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.moveDownButton.Name = Resources3.StringTable.GetString2(145888);
            this.moveDownButton.Size = new System.Drawing.Size(129, 36);
            this.moveDownButton.TabIndex = 6;
            this.moveDownButton.Text = Resources3.StringTable.GetString2(145918);
            // 
            // shapeListView
            // 
            this.shapeListView.DrawBottomLine = true;
            this.shapeListView.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.shapeListView.DrawLeftLine = true;
            this.shapeListView.DrawRightLine = true;
            this.shapeListView.DrawTopLine = true;
            this.shapeListView.ShowBorder = false;
            this.shapeListView.BorderWidth = 2;
            this.shapeListView.Controls.Add(this.shapeTree);
            this.shapeListView.Controls.Add(this.sourcePanel);
            this.shapeListView.Controls.Add(this.effectTabControl);
            this.shapeListView.Controls.Add(this.applyButton);
            this.shapeListView.Controls.Add(this.sourceLabel);
            this.shapeListView.Controls.Add(this.closeButton);
            this.shapeListView.Controls.Add(this.layoutPanel);
            this.shapeListView.Controls.Add(this.removeShapeButton);
            this.shapeListView.Controls.Add(this.shapeTreeToolTip);
            this.shapeListView.Controls.Add(this.moveDownButton);
            this.shapeListView.Controls.Add(this.shapeListLabel);
            this.shapeListView.Controls.Add(this.moveShapeHelpIcon);
            this.shapeListView.Controls.Add(this.fillHelpIcon);
            this.shapeListView.VerticalLines = Resources3.StringTable.GetString2(149582);
            this.shapeListView.HorizontalLines = Resources3.StringTable.GetString2(149620);
            this.shapeListView.Location = new System.Drawing.Point(0, 38);
            this.shapeListView.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.shapeListView.Name = Resources3.StringTable.GetString2(149682);
            this.shapeListView.BottomBorderOffset = 0;
            this.shapeListView.RightBorderOffset = 0;
            this.shapeListView.Size = new System.Drawing.Size(0x448, 0x2c1);
            this.shapeListView.TabIndex = 19;
            // 
            // sourcePanel
            // 
            this.sourcePanel.AutoClose = true;
            this.sourcePanel.AutoHideDropDown = false;
            this.sourcePanel.BackColor = System.Drawing.Color.White;
            this.sourcePanel.DropDownBackColor = System.Drawing.Color.White;
            this.sourcePanel.ChildBordColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.sourcePanel.ChildBordWidth = 1;
            this.sourcePanel.ChildPadding = new System.Windows.Forms.Padding(0);
            this.sourcePanel.DropPosition = PocketSplitButton.DropDownPosition.Down;
            this.sourcePanel.DropDownButtonBackImage = App.Images.ImageResources2.GetImage08();
            this.sourcePanel.DropDownButtonPressedColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(211)))), ((int)(((byte)(205)))));
            this.sourcePanel.DropDownButtonHoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(241)))), ((int)(((byte)(239)))));
            this.sourcePanel.DropDownButtonPressedImage = App.Images.ImageResources2.GetImage08();
            this.sourcePanel.DropDownButtonHoverImage = App.Images.ImageResources2.GetImage08();
            this.sourcePanel.DropDownButtonBackColor = System.Drawing.Color.White;
            this.sourcePanel.DropDownButtonOutside = false;
            this.sourcePanel.DropDownButtonSize = 23;
            this.sourcePanel.DropDownButtonImage = App.Images.ImageResources2.GetImage08();
            this.sourcePanel.DropDownButtonGap = 1;
            this.sourcePanel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sourcePanel.HadDroped = false;
            this.sourcePanel.HoverToOpen = false;
            this.sourcePanel.ChildBackColor = System.Drawing.Color.White;
            this.sourcePanel.ChildFont = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 10F);
            this.sourcePanel.ChildForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.sourcePanel.ChildHeight = 31;
            this.sourcePanel.ChildSpacing = 1;
            this.sourcePanel.ChildPressedColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(211)))), ((int)(((byte)(205)))));
            this.sourcePanel.ChildHoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(241)))), ((int)(((byte)(239)))));
            this.sourcePanel.ChildWidth = 212;
            this.sourcePanel.Location = new System.Drawing.Point(749, 649);
            this.sourcePanel.Margin = new System.Windows.Forms.Padding(0);
            this.sourcePanel.MaxDropDownHeight = 125;
            this.sourcePanel.Name = Resources3.StringTable.GetString2(149706);
            this.sourcePanel.DropDownOffset = new System.Drawing.Point(0, 1);
            this.sourcePanel.Size = new System.Drawing.Size(0xa9, 34);
            this.sourcePanel.Direction = PocketSplitButton.SplitDirection.Vertical;
            this.sourcePanel.ControlKind = PocketSplitButton.ControlType.Button;
            this.sourcePanel.TabIndex = 96;
            // 
            // effectTabControl
            // 
            this.effectTabControl.AutoAdjustWidth = true;
            this.effectTabControl.Controls.Add(this.textTabPage);
            this.effectTabControl.Controls.Add(this.pictureTabPage);
            this.effectTabControl.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.effectTabControl.ItemSize = new System.Drawing.Size(60, 25);
            this.effectTabControl.SetItemOffset(0);
            this.effectTabControl.SetLeftPadding(12);
            this.effectTabControl.Location = new System.Drawing.Point(533, 369);
            this.effectTabControl.Margin = new System.Windows.Forms.Padding(0);
            this.effectTabControl.MinItemWidth = 40;
            this.effectTabControl.Name = Resources3.StringTable.GetString2(45880);
            this.effectTabControl.Padding = new System.Drawing.Point(1, 0);
            this.effectTabControl.SelectedIndex = 0;
            this.effectTabControl.SelectedTabFont = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.effectTabControl.ShowBorder = false;
            this.effectTabControl.Size = new System.Drawing.Size(0x221, 258);
            this.effectTabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.effectTabControl.BottomBorderColor = System.Drawing.Color.White;
            this.effectTabControl.BottomBorderLeftMargin = 30;
            this.effectTabControl.BottomBorderWidth = 0;
            this.effectTabControl.BottomBorderRightMargin = 0;
            this.effectTabControl.ItemsSelectable = true;
            this.effectTabControl.ControlBackColor = System.Drawing.Color.White;
            this.effectTabControl.SeparatorColor = System.Drawing.Color.Transparent;
            this.effectTabControl.TabIndex = 20;
            this.effectTabControl.ItemBorderColor = System.Drawing.Color.Transparent;
            this.effectTabControl.SelectedItemBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(92)))), ((int)(((byte)(70)))));
            this.effectTabControl.SeparatorMargin = 1;
            this.effectTabControl.ShowBottomBorder = true;
            this.effectTabControl.ShowItems = true;
            this.effectTabControl.ShowSelectionLine = false;
            this.effectTabControl.SelectionLineColor = System.Drawing.Color.Transparent;
            this.effectTabControl.ShowCenterLine = true;
            this.effectTabControl.SeparatorWidth = 0F;
            this.effectTabControl.TagBackColor = System.Drawing.Color.Transparent;
            this.effectTabControl.TagSelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(211)))), ((int)(((byte)(205)))));
            this.effectTabControl.TagSelectedTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
            this.effectTabControl.TagTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.effectTabControl.TabPageLineLeftMargin = 4;
            this.effectTabControl.TabPageLineRightMargin = 4;
            this.effectTabControl.TabPageLineColor = System.Drawing.Color.DarkGray;
            this.effectTabControl.TabPageLineWidth = 0;
            this.effectTabControl.TextSpacing = 6;
            // 
            // textTabPage
            // 
            this.textTabPage.Controls.Add(this.textTabPanel);
            this.textTabPage.Location = new System.Drawing.Point(4, 29);
            this.textTabPage.Margin = new System.Windows.Forms.Padding(0);
            this.textTabPage.Name = Resources3.StringTable.GetString2(149734);
            this.textTabPage.Size = new System.Drawing.Size(0x219, 0xe1);
            this.textTabPage.TabIndex = 0;
            this.textTabPage.Text = Resources3.StringTable.GetString2(68504);
            this.textTabPage.UseVisualStyleBackColor = true;
            // 
            // textTabPanel
            // 
            this.textTabPanel.DrawBottomLine = true;
            this.textTabPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.textTabPanel.DrawLeftLine = true;
            this.textTabPanel.DrawRightLine = true;
            this.textTabPanel.DrawTopLine = false;
            this.textTabPanel.ShowBorder = true;
            this.textTabPanel.BorderWidth = 2;
            this.textTabPanel.Controls.Add(this.textEffectCombo);
            this.textTabPanel.Controls.Add(this.textEnableCheck);
            this.textTabPanel.Controls.Add(this.textModeRadio1);
            this.textTabPanel.Controls.Add(this.textOptionCheck2);
            this.textTabPanel.Controls.Add(this.textModeRadio2);
            this.textTabPanel.Controls.Add(this.textOptionCheck1);
            this.textTabPanel.Controls.Add(this.textTypeCombo2);
            this.textTabPanel.Controls.Add(this.textTypeLabel);
            this.textTabPanel.Controls.Add(this.textNameBox);
            this.textTabPanel.Controls.Add(this.textNameLabel);
            this.textTabPanel.Controls.Add(this.textModeLabel);
            this.textTabPanel.Controls.Add(this.textEffectLabel);
            this.textTabPanel.VerticalLines = Resources3.StringTable.GetString2(149760);
            this.textTabPanel.HorizontalLines = Resources3.StringTable.GetString2(149768);
            this.textTabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textTabPanel.Location = new System.Drawing.Point(0, 0);
            this.textTabPanel.Margin = new System.Windows.Forms.Padding(0);
            this.textTabPanel.Name = Resources3.StringTable.GetString2(149800);
            this.textTabPanel.BottomBorderOffset = 0;
            this.textTabPanel.RightBorderOffset = 0;
            this.textTabPanel.Size = new System.Drawing.Size(0x219, 0xe1);
            this.textTabPanel.TabIndex = 8;
            // 
            // pictureTabPage
            // 
            this.pictureTabPage.Controls.Add(this.pictureTabPanel);
            this.pictureTabPage.Location = new System.Drawing.Point(4, 29);
            this.pictureTabPage.Margin = new System.Windows.Forms.Padding(0);
            this.pictureTabPage.Name = Resources3.StringTable.GetString2(149824);
            this.pictureTabPage.Size = new System.Drawing.Size(0x219, 0xe1);
            this.pictureTabPage.TabIndex = 1;
            this.pictureTabPage.Text = Resources3.StringTable.GetString2(149856);
            this.pictureTabPage.UseVisualStyleBackColor = true;
            // 
            // pictureTabPanel
            // 
            this.pictureTabPanel.DrawBottomLine = true;
            this.pictureTabPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.pictureTabPanel.DrawLeftLine = true;
            this.pictureTabPanel.DrawRightLine = true;
            this.pictureTabPanel.DrawTopLine = false;
            this.pictureTabPanel.ShowBorder = true;
            this.pictureTabPanel.BorderWidth = 2;
            this.pictureTabPanel.Controls.Add(this.pictureKeepCheck);
            this.pictureTabPanel.Controls.Add(this.pictureEffectCombo);
            this.pictureTabPanel.Controls.Add(this.pictureTypeCombo);
            this.pictureTabPanel.Controls.Add(this.pictureModeLabel);
            this.pictureTabPanel.Controls.Add(this.pictureNameLabel);
            this.pictureTabPanel.Controls.Add(this.pictureModePanel);
            this.pictureTabPanel.Controls.Add(this.pictureEffectLabel);
            this.pictureTabPanel.Controls.Add(this.pictureEffectCheck);
            this.pictureTabPanel.Controls.Add(this.pictureTypeLabel);
            this.pictureTabPanel.Controls.Add(this.pictureNameCheck);
            this.pictureTabPanel.Controls.Add(this.pictureNameBox);
            this.pictureTabPanel.Controls.Add(this.pictureEnableCheck);
            this.pictureTabPanel.VerticalLines = Resources3.StringTable.GetString2(149760);
            this.pictureTabPanel.HorizontalLines = Resources3.StringTable.GetString2(149768);
            this.pictureTabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureTabPanel.Location = new System.Drawing.Point(0, 0);
            this.pictureTabPanel.Margin = new System.Windows.Forms.Padding(0);
            this.pictureTabPanel.Name = Resources3.StringTable.GetString2(149864);
            this.pictureTabPanel.BottomBorderOffset = 0;
            this.pictureTabPanel.RightBorderOffset = 0;
            this.pictureTabPanel.Size = new System.Drawing.Size(0x219, 0xe1);
            this.pictureTabPanel.TabIndex = 9;
            // 
            // pictureKeepCheck
            // 
            this.pictureKeepCheck.AutoSize = true;
            this.pictureKeepCheck.BackColor = System.Drawing.Color.Transparent;
            this.pictureKeepCheck.BindData = null;
            this.pictureKeepCheck.BRectangle = true;
            this.pictureKeepCheck.Checked = true;
            this.pictureKeepCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.pictureKeepCheck.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f);
            this.pictureKeepCheck.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.pictureKeepCheck.Location = new System.Drawing.Point(403, 16);
            this.pictureKeepCheck.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pictureKeepCheck.Name = Resources3.StringTable.GetString2(149888);
            this.pictureKeepCheck.Size = new System.Drawing.Size(91, 24);
            this.pictureKeepCheck.TabIndex = 13;
            this.pictureKeepCheck.Text = Resources3.StringTable.GetString2(149914);
            this.pictureKeepCheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pictureKeepCheck.UseVisualStyleBackColor = false;
            // 
            // layoutPanel
            // 
            this.layoutPanel.DrawBottomLine = true;
            this.layoutPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.layoutPanel.DrawLeftLine = true;
            this.layoutPanel.DrawRightLine = true;
            this.layoutPanel.DrawTopLine = true;
            this.layoutPanel.ShowBorder = true;
            this.layoutPanel.BorderWidth = 2;
            this.layoutPanel.Controls.Add(this.valueUpDown);
            this.layoutPanel.Controls.Add(this.autoFillPanel);
            this.layoutPanel.Controls.Add(this.pictureFillPanel);
            this.layoutPanel.Controls.Add(this.solidFillPanel);
            this.layoutPanel.Controls.Add(this.layoutNameLabel);
            this.layoutPanel.Controls.Add(this.fillLabel);
            this.layoutPanel.Controls.Add(this.layoutNameBox);
            this.layoutPanel.Controls.Add(this.layoutRemarkLabel);
            this.layoutPanel.Controls.Add(this.secondaryToggle);
            this.layoutPanel.Controls.Add(this.textTypeCombo);
            this.layoutPanel.Controls.Add(this.valueLabel);
            this.layoutPanel.Controls.Add(this.valueLabel2);
            this.layoutPanel.Controls.Add(this.layoutRemarkBox);
            this.layoutPanel.VerticalLines = Resources3.StringTable.GetString2(149760);
            this.layoutPanel.HorizontalLines = Resources3.StringTable.GetString2(149926);
            this.layoutPanel.Location = new System.Drawing.Point(35, 62);
            this.layoutPanel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.layoutPanel.Name = Resources3.StringTable.GetString2(149958);
            this.layoutPanel.BottomBorderOffset = 0;
            this.layoutPanel.RightBorderOffset = 0;
            this.layoutPanel.Size = new System.Drawing.Size(0x1e0, 0x121);
            this.layoutPanel.TabIndex = 11;
            // 
            // autoFillPanel
            // 
            this.autoFillPanel.DrawBottomLine = true;
            this.autoFillPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.autoFillPanel.DrawLeftLine = true;
            this.autoFillPanel.DrawRightLine = true;
            this.autoFillPanel.DrawTopLine = true;
            this.autoFillPanel.ShowBorder = false;
            this.autoFillPanel.BorderWidth = 2;
            this.autoFillPanel.Controls.Add(this.fillBackReplacedCheck);
            this.autoFillPanel.Controls.Add(this.autoFillRadio);
            this.autoFillPanel.Location = new System.Drawing.Point(115, 90);
            this.autoFillPanel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.autoFillPanel.Name = Resources3.StringTable.GetString2(149982);
            this.autoFillPanel.BottomBorderOffset = 0;
            this.autoFillPanel.RightBorderOffset = 0;
            this.autoFillPanel.Size = new System.Drawing.Size(0x168, 0x24);
            this.autoFillPanel.TabIndex = 20;
            this.autoFillPanel.Visible = false;
            // 
            // pictureFillPanel
            // 
            this.pictureFillPanel.DrawBottomLine = true;
            this.pictureFillPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.pictureFillPanel.DrawLeftLine = true;
            this.pictureFillPanel.DrawRightLine = true;
            this.pictureFillPanel.DrawTopLine = true;
            this.pictureFillPanel.ShowBorder = false;
            this.pictureFillPanel.BorderWidth = 2;
            this.pictureFillPanel.Controls.Add(this.fillColorPicker);
            this.pictureFillPanel.Controls.Add(this.fillAutoColorCheck);
            this.pictureFillPanel.Controls.Add(this.pictureFillRadio);
            this.pictureFillPanel.Location = new System.Drawing.Point(115, 90);
            this.pictureFillPanel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pictureFillPanel.Name = Resources3.StringTable.GetString2(150014);
            this.pictureFillPanel.BottomBorderOffset = 0;
            this.pictureFillPanel.RightBorderOffset = 0;
            this.pictureFillPanel.Size = new System.Drawing.Size(0x168, 0x24);
            this.pictureFillPanel.TabIndex = 20;
            this.pictureFillPanel.Visible = false;
            // 
            // solidFillPanel
            // 
            this.solidFillPanel.DrawBottomLine = true;
            this.solidFillPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.solidFillPanel.DrawLeftLine = true;
            this.solidFillPanel.DrawRightLine = true;
            this.solidFillPanel.DrawTopLine = true;
            this.solidFillPanel.ShowBorder = false;
            this.solidFillPanel.BorderWidth = 2;
            this.solidFillPanel.Controls.Add(this.solidFillRadio);
            this.solidFillPanel.Location = new System.Drawing.Point(115, 90);
            this.solidFillPanel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.solidFillPanel.Name = Resources3.StringTable.GetString2(150042);
            this.solidFillPanel.BottomBorderOffset = 0;
            this.solidFillPanel.RightBorderOffset = 0;
            this.solidFillPanel.Size = new System.Drawing.Size(0x168, 0x24);
            this.solidFillPanel.TabIndex = 20;
            // 
            // shapeListLabel
            // 
            this.shapeListLabel.BackColor = System.Drawing.Color.Transparent;
            this.shapeListLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.shapeListLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.shapeListLabel.Location = new System.Drawing.Point(33, 374);
            this.shapeListLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.shapeListLabel.Name = Resources3.StringTable.GetString2(150068);
            this.shapeListLabel.Size = new System.Drawing.Size(82, 24);
            this.shapeListLabel.TabIndex = 3;
            this.shapeListLabel.Text = Resources3.StringTable.GetString2(145760);
            this.shapeListLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // moveShapeHelpIcon
            // 
            this.moveShapeHelpIcon.BackColor = System.Drawing.Color.Transparent;
            this.moveShapeHelpIcon.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.moveShapeHelpIcon.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.moveShapeHelpIcon.Location = new System.Drawing.Point(539, 32);
            this.moveShapeHelpIcon.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.moveShapeHelpIcon.Name = Resources3.StringTable.GetString2(150094);
            this.moveShapeHelpIcon.Size = new System.Drawing.Size(0x7e, 24);
            this.moveShapeHelpIcon.TabIndex = 3;
            this.moveShapeHelpIcon.Text = Resources3.StringTable.GetString2(145794);
            this.moveShapeHelpIcon.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.moveShapeHelpIcon.Click += new System.EventHandler(this.ImportSlidesFromFiles);
            // 
            // fillHelpIcon
            // 
            this.fillHelpIcon.BackColor = System.Drawing.Color.Transparent;
            this.fillHelpIcon.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.fillHelpIcon.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.fillHelpIcon.Location = new System.Drawing.Point(33, 32);
            this.fillHelpIcon.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.fillHelpIcon.Name = Resources3.StringTable.GetString2(150120);
            this.fillHelpIcon.Size = new System.Drawing.Size(82, 24);
            this.fillHelpIcon.TabIndex = 3;
            this.fillHelpIcon.Text = Resources3.StringTable.GetString2(145376);
            this.fillHelpIcon.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.fillHelpIcon.Click += new System.EventHandler(this.BuildShapeSheet);
            // 
            // previewButton
            // 
            this.previewButton.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.White;
            this.previewButton.Location = new System.Drawing.Point(1152, 359);
            this.previewButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.previewButton.Name = Resources3.StringTable.GetString2(150142);
            this.previewButton.RoundCorner = false;
            this.previewButton.Size = new System.Drawing.Size(103, 30);
            this.previewButton.TabIndex = 6;
            this.previewButton.Text = Resources3.StringTable.GetString2(150172);
            // 
            // previewCheck
            // 
            this.previewCheck.AutoSize = true;
            this.previewCheck.BackColor = System.Drawing.Color.Transparent;
            this.previewCheck.BindData = null;
            this.previewCheck.BRectangle = true;
            this.previewCheck.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f);
            this.previewCheck.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.previewCheck.Location = new System.Drawing.Point(1152, 396);
            this.previewCheck.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.previewCheck.Name = Resources3.StringTable.GetString2(150190);
            this.previewCheck.Size = new System.Drawing.Size(113, 24);
            this.previewCheck.TabIndex = 13;
            this.previewCheck.Text = Resources3.StringTable.GetString2(150222);
            this.previewCheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.previewCheck.UseVisualStyleBackColor = false;
            // 
            // exportButton
            // 
            this.exportButton.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.White;
            this.exportButton.Location = new System.Drawing.Point(1152, 472);
            this.exportButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.exportButton.Name = Resources3.StringTable.GetString2(142152);
            this.exportButton.RoundCorner = false;
            this.exportButton.Size = new System.Drawing.Size(137, 30);
            this.exportButton.TabIndex = 6;
            this.exportButton.Text = Resources3.StringTable.GetString2(150240);
            this.exportButton.Visible = false;
            this.exportButton.Click += new System.EventHandler(this.OnExportSlides);
            // 
            // OptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(0x448, 0x2e6);
            this.Controls.Add(this.shapeListView);
            this.Controls.Add(this.fillGroup);
            this.Controls.Add(this.orderGroup);
            this.Controls.Add(this.previewCheck);
            this.Controls.Add(this.exportButton);
            this.Controls.Add(this.previewButton);
            this.Location = new System.Drawing.Point(0, 0);
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = Resources3.StringTable.GetString2(150256);
            this.Text = Resources3.StringTable.GetString2(150296);
            this.TopMost = true;
            this.Controls.SetChildIndex(this.previewButton, 0);
            this.Controls.SetChildIndex(this.exportButton, 0);
            this.Controls.SetChildIndex(this.previewCheck, 0);
            this.Controls.SetChildIndex(this.orderGroup, 0);
            this.Controls.SetChildIndex(this.fillGroup, 0);
            this.Controls.SetChildIndex(this.shapeListView, 0);
            ((System.ComponentModel.ISupportInitialize)(this.previewBox)).EndInit();
            this.shapeTreeToolTip.ResumeLayout(false);
            this.pictureModePanel.ResumeLayout(false);
            this.pictureModePanel.PerformLayout();
            this.fillGroup.ResumeLayout(false);
            this.fillGroup.PerformLayout();
            this.orderGroup.ResumeLayout(false);
            this.shapeListView.ResumeLayout(false);
            this.shapeListView.PerformLayout();
            this.effectTabControl.ResumeLayout(false);
            this.textTabPage.ResumeLayout(false);
            this.textTabPanel.ResumeLayout(false);
            this.textTabPanel.PerformLayout();
            this.pictureTabPage.ResumeLayout(false);
            this.pictureTabPanel.ResumeLayout(false);
            this.pictureTabPanel.PerformLayout();
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            this.autoFillPanel.ResumeLayout(false);
            this.autoFillPanel.PerformLayout();
            this.pictureFillPanel.ResumeLayout(false);
            this.pictureFillPanel.PerformLayout();
            this.solidFillPanel.ResumeLayout(false);
            this.solidFillPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
