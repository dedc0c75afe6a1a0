namespace FlashAnimationEditor
{
    internal partial class FlashAnimationForm : App.Common.TitleBarForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.importButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.animationTree = new System.Windows.Forms.TreeView();
            this.treeGroup = new System.Windows.Forms.GroupBox();
            this.previewBox = new System.Windows.Forms.PictureBox();
            this.detailTabs = new StyledTabControls.StyledTabControl();
            this.generalTab = new System.Windows.Forms.TabPage();
            this.stopPictureButton = new App.Layout.DesignPanel();
            this.styleCombo = new Controls.FlatComboBox();
            this.textQtyBox = new Controls2.NumericUpDown2();
            this.pictureQtyBox = new Controls2.NumericUpDown2();
            this.fadePicker = new Labels.DefaultLabel();
            this.easingPicker = new Labels.DefaultLabel();
            this.effectSelector = new App.TextInput.PlaceholderTextBox();
            this.styleSpeedPicker = new Labels.DefaultLabel();
            this.directionPicker = new Labels.DefaultLabel();
            this.effectsTab = new System.Windows.Forms.TabPage();
            this.resetButton = new App.Layout.DesignPanel();
            this.advanceOnTimeCheck = new SyvoMex.AnimCheckBox();
            this.advanceTimeBox = new App.TextInput.PlaceholderTextBox();
            this.slideNameBox = new App.TextInput.PlaceholderTextBox();
            this.timingPicker = new Labels.DefaultLabel();
            this.slideTypeBox = new Controls.FlatComboBox();
            this.bouncePicker = new Labels.DefaultLabel();
            this.bounceDelayPicker = new Labels.DefaultLabel();
            this.slidePicker = new Labels.DefaultLabel();
            this.motionTab = new System.Windows.Forms.TabPage();
            this.slideShowButton = new App.Layout.DesignPanel();
            this.moveModeCombo = new Controls.FlatComboBox();
            this.dissolveCheckBox = new SyvoMex.AnimCheckBox();
            this.repeatCheckBox = new SyvoMex.AnimCheckBox();
            this.fixedSizeCheck = new SyvoMex.AnimCheckBox();
            this.autoPlayCheckBox = new SyvoMex.AnimCheckBox();
            this.shuffleCheckBox = new SyvoMex.AnimCheckBox();
            this.rateSelector = new App.TextInput.PlaceholderTextBox();
            this.intervalSelector = new App.TextInput.PlaceholderTextBox();
            this.shapeTextBox = new App.TextInput.PlaceholderTextBox();
            this.durationSelector = new App.TextInput.PlaceholderTextBox();
            this.distancePicker = new Labels.DefaultLabel();
            this.effectDurationPicker = new Labels.DefaultLabel();
            this.anglePicker = new Labels.DefaultLabel();
            this.timingOffsetPicker = new Labels.DefaultLabel();
            this.speedPicker = new Labels.DefaultLabel();
            this.endDelayPicker = new Labels.DefaultLabel();
            this.startDelayPicker = new Labels.DefaultLabel();
            this.moveSpeedPicker = new Labels.DefaultLabel();
            this.scalePicker = new Labels.DefaultLabel();
            this.delayPicker = new Labels.DefaultLabel();
            this.picturePage = new System.Windows.Forms.TabPage();
            this.previewPictureButton = new App.Layout.DesignPanel();
            this.resetTimingButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.effectCombo = new Controls.FlatComboBox();
            this.effectAmountPicker = new Labels.DefaultLabel();
            this.movePathCombo = new Controls.FlatComboBox();
            this.customMovePicker = new Labels.DefaultLabel();
            this.customSelector = new App.TextInput.PlaceholderTextBox();
            this.groupIdBox = new App.TextInput.PlaceholderTextBox();
            this.colorSelector = new App.TextInput.PlaceholderTextBox();
            this.brightnessPicker = new Labels.DefaultLabel();
            this.customSpeedPicker = new Labels.DefaultLabel();
            this.soundVolumePicker = new Labels.DefaultLabel();
            this.timingSpeedPicker = new Labels.DefaultLabel();
            this.contrastPicker = new Labels.DefaultLabel();
            this.mirrorCheckBox = new SyvoMex.AnimCheckBox();
            this.randomPicCheck = new SyvoMex.AnimCheckBox();
            this.shapePage = new System.Windows.Forms.TabPage();
            this.helpButton = new App.Layout.DesignPanel();
            this.backMusicCheck = new SyvoMex.AnimCheckBox();
            this.pictureShapeCheck = new SyvoMex.AnimCheckBox();
            this.reverseCheckBox = new SyvoMex.AnimCheckBox();
            this.triggerCombo = new Controls.FlatComboBox();
            this.triggerPicker = new Labels.DefaultLabel();
            this.triggerDelayPicker = new Labels.DefaultLabel();
            this.triggerRepeatPicker = new Labels.DefaultLabel();
            this.progressLabel = new Labels.DefaultLabel();
            this.clearButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.treeContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.expandMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.collapseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.duplicateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.browseButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.nameLabel = new System.Windows.Forms.Label();
            this.valueLabel = new System.Windows.Forms.Label();
            this.pictureFilesBox = new System.Windows.Forms.TextBox();
            this.previewButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.moveUpButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.moveDownButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.listGroup = new System.Windows.Forms.GroupBox();
            this.selectAllButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.effectGroup = new System.Windows.Forms.GroupBox();
            this.infoButton = new App.Layout.DesignPanel();
            this.timingGroup = new System.Windows.Forms.GroupBox();
            this.timeline = new WebBrowserHost.BrowserControl();
            this.treeGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.previewBox)).BeginInit();
            this.detailTabs.SuspendLayout();
            this.generalTab.SuspendLayout();
            this.stopPictureButton.SuspendLayout();
            this.effectsTab.SuspendLayout();
            this.resetButton.SuspendLayout();
            this.motionTab.SuspendLayout();
            this.slideShowButton.SuspendLayout();
            this.picturePage.SuspendLayout();
            this.previewPictureButton.SuspendLayout();
            this.shapePage.SuspendLayout();
            this.helpButton.SuspendLayout();
            this.treeContextMenu.SuspendLayout();
            this.listGroup.SuspendLayout();
            this.effectGroup.SuspendLayout();
            this.infoButton.SuspendLayout();
            this.timingGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // ExitButton
            // 
            this.ExitButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.ExitButton.FlatAppearance.BorderSize = 0;
            this.ExitButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ExitButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // 
            // importButton
            // 
            this.importButton.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.Cancel;
            this.importButton.Location = new System.Drawing.Point(8, 463);
            this.importButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.importButton.Name = Resources3.StringTable.GetString2(143860);
            this.importButton.Size = new System.Drawing.Size(100, 28);
            this.importButton.TabIndex = 2;
            this.importButton.Text = Resources3.StringTable.GetString2(192778);
            // 
            // animationTree
            // 
            this.animationTree.AllowDrop = true;
            this.animationTree.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.animationTree.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.animationTree.ItemHeight = 20;
            this.animationTree.Location = new System.Drawing.Point(6, 22);
            this.animationTree.Name = Resources3.StringTable.GetString2(192796);
            this.animationTree.ShowNodeToolTips = true;
            this.animationTree.Size = new System.Drawing.Size(318, 430);
            this.animationTree.TabIndex = 11;
            // 
            // treeGroup
            // 
            this.treeGroup.Controls.Add(this.previewBox);
            this.treeGroup.Controls.Add(this.detailTabs);
            this.treeGroup.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.treeGroup.Location = new System.Drawing.Point(363, 18);
            this.treeGroup.Name = Resources3.StringTable.GetString2(145772);
            this.treeGroup.Size = new System.Drawing.Size(390, 508);
            this.treeGroup.TabIndex = 13;
            this.treeGroup.TabStop = false;
            this.treeGroup.Text = Resources3.StringTable.GetString2(192830);
            // 
            // previewBox
            // 
            this.previewBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.previewBox.Location = new System.Drawing.Point(3, 18);
            this.previewBox.Name = Resources3.StringTable.GetString2(191708);
            this.previewBox.Size = new System.Drawing.Size(384, 212);
            this.previewBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.previewBox.TabIndex = 0;
            this.previewBox.TabStop = false;
            // 
            // detailTabs
            // 
            this.detailTabs.AutoAdjustWidth = true;
            this.detailTabs.Controls.Add(this.generalTab);
            this.detailTabs.Controls.Add(this.effectsTab);
            this.detailTabs.Controls.Add(this.motionTab);
            this.detailTabs.Controls.Add(this.picturePage);
            this.detailTabs.Controls.Add(this.shapePage);
            this.detailTabs.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.detailTabs.ItemSize = new System.Drawing.Size(60, 25);
            this.detailTabs.SetItemOffset(0);
            this.detailTabs.SetLeftPadding(12);
            this.detailTabs.Location = new System.Drawing.Point(4, 233);
            this.detailTabs.Margin = new System.Windows.Forms.Padding(0);
            this.detailTabs.MinItemWidth = 40;
            this.detailTabs.Name = Resources3.StringTable.GetString2(192842);
            this.detailTabs.Padding = new System.Drawing.Point(1, 0);
            this.detailTabs.SelectedIndex = 0;
            this.detailTabs.SelectedTabFont = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.detailTabs.ShowTabImage = false;
            this.detailTabs.Size = new System.Drawing.Size(384, 271);
            this.detailTabs.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.detailTabs.BottomBorderColor = System.Drawing.Color.White;
            this.detailTabs.TabHeight = 30;
            this.detailTabs.BottomBorderWidth = 0;
            this.detailTabs.BottomBorderRightMargin = 0;
            this.detailTabs.ItemsSelectable = true;
            this.detailTabs.ControlBackColor = System.Drawing.Color.White;
            this.detailTabs.SeparatorColor = System.Drawing.Color.Transparent;
            this.detailTabs.TabIndex = 21;
            this.detailTabs.ItemBorderColor = System.Drawing.Color.Transparent;
            this.detailTabs.SelectedItemBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(92)))), ((int)(((byte)(70)))));
            this.detailTabs.SeparatorMargin = 1;
            this.detailTabs.ShowBottomBorder = true;
            this.detailTabs.ShowItems = true;
            this.detailTabs.ShowSelectionLine = false;
            this.detailTabs.SelectionLineColor = System.Drawing.Color.Transparent;
            this.detailTabs.ShowCenterLine = true;
            this.detailTabs.SeparatorWidth = 0F;
            this.detailTabs.TagBackColor = System.Drawing.Color.Transparent;
            this.detailTabs.TagSelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(211)))), ((int)(((byte)(205)))));
            this.detailTabs.TagSelectedTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
            this.detailTabs.TagTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.detailTabs.TabPageLineLeftMargin = 4;
            this.detailTabs.TabPageLineRightMargin = 4;
            this.detailTabs.TabPageLineColor = System.Drawing.Color.DarkGray;
            this.detailTabs.TabPageLineWidth = ((byte)(0));
            this.detailTabs.TagCornerRadius = 6;
            // 
            // generalTab
            // 
            this.generalTab.Controls.Add(this.stopPictureButton);
            this.generalTab.Location = new System.Drawing.Point(4, 29);
            this.generalTab.Margin = new System.Windows.Forms.Padding(0);
            this.generalTab.Name = Resources3.StringTable.GetString2(192862);
            this.generalTab.Size = new System.Drawing.Size(376, 238);
            this.generalTab.TabIndex = 0;
            this.generalTab.Text = Resources3.StringTable.GetString2(192890);
            this.generalTab.UseVisualStyleBackColor = true;
            // 
            // stopPictureButton
            // 
            this.stopPictureButton.DrawBottomLine = true;
            this.stopPictureButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.stopPictureButton.DrawLeftLine = true;
            this.stopPictureButton.DrawRightLine = true;
            this.stopPictureButton.DrawTopLine = false;
            this.stopPictureButton.ShowBorder = true;
            this.stopPictureButton.BorderWidth = ((byte)(2));
            this.stopPictureButton.Controls.Add(this.styleCombo);
            this.stopPictureButton.Controls.Add(this.textQtyBox);
            this.stopPictureButton.Controls.Add(this.pictureQtyBox);
            this.stopPictureButton.Controls.Add(this.fadePicker);
            this.stopPictureButton.Controls.Add(this.easingPicker);
            this.stopPictureButton.Controls.Add(this.effectSelector);
            this.stopPictureButton.Controls.Add(this.styleSpeedPicker);
            this.stopPictureButton.Controls.Add(this.directionPicker);
            this.stopPictureButton.VerticalLines = Resources3.StringTable.GetString2(149760);
            this.stopPictureButton.HorizontalLines = Resources3.StringTable.GetString2(192902);
            this.stopPictureButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stopPictureButton.Location = new System.Drawing.Point(0, 0);
            this.stopPictureButton.Margin = new System.Windows.Forms.Padding(0);
            this.stopPictureButton.Name = Resources3.StringTable.GetString2(192934);
            this.stopPictureButton.BottomBorderOffset = 0;
            this.stopPictureButton.RightBorderOffset = 0;
            this.stopPictureButton.Size = new System.Drawing.Size(376, 238);
            this.stopPictureButton.TabIndex = 10;
            // 
            // styleCombo
            // 
            this.styleCombo.AutoCompleteCustomSource.AddRange(new string[] {
            Resources3.StringTable.GetString2(192384),
            Resources3.StringTable.GetString2(192394),
            Resources3.StringTable.GetString2(192404)});
            this.styleCombo.BackColor = System.Drawing.Color.White;
            this.styleCombo.SetTag(null);
            this.styleCombo.HoverBorderColor = System.Drawing.Color.Red;
            this.styleCombo.BorderColor = System.Drawing.Color.DarkGray;
            this.styleCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.styleCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.styleCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.styleCombo.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.styleCombo.ForeColor = System.Drawing.Color.Black;
            this.styleCombo.FormattingEnabled = true;
            this.styleCombo.SetArrowColor(System.Drawing.Color.Black);
            this.styleCombo.SetItemHeight(15);
            this.styleCombo.Location = new System.Drawing.Point(86, 68);
            this.styleCombo.MaxDropDownItems = 12;
            this.styleCombo.Name = Resources3.StringTable.GetString2(192946);
            this.styleCombo.SetHighlightColor(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234))))));
            this.styleCombo.Size = new System.Drawing.Size(170, 21);
            this.styleCombo.TabIndex = 59;
            // 
            // textQtyBox
            // 
            this.textQtyBox.BoundControl = null;
            this.textQtyBox.SetTagValue(null);
            this.textQtyBox.LayoutType = ((Controls2.NumericUpDown2.LayoutKind)(4));
            this.textQtyBox.DecimalPlaces = 0;
            this.textQtyBox.Enabled = false;
            this.textQtyBox.ShowUnit = false;
            this.textQtyBox.SetHideSelection(true);
            this.textQtyBox.StepSize = 1F;
            this.textQtyBox.ValueType = ((App.Controls2.NumericTextBox.InputType)(5));
            this.textQtyBox.Location = new System.Drawing.Point(87, 43);
            this.textQtyBox.Margin = new System.Windows.Forms.Padding(1);
            this.textQtyBox.MaximumValue = 2147483647D;
            this.textQtyBox.SetMaxLength(32767);
            this.textQtyBox.MinimumValue = 0D;
            this.textQtyBox.MinimumSize = new System.Drawing.Size(0, 18);
            this.textQtyBox.MixedState = false;
            this.textQtyBox.SetMultiline(true);
            this.textQtyBox.Name = Resources3.StringTable.GetString2(192976);
            this.textQtyBox.Size = new System.Drawing.Size(70, 21);
            this.textQtyBox.UnitSuffix = "";
            this.textQtyBox.TabIndex = 15;
            this.textQtyBox.Text = Resources3.StringTable.GetString2(57768);
            this.textQtyBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.textQtyBox.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // pictureQtyBox
            // 
            this.pictureQtyBox.BoundControl = null;
            this.pictureQtyBox.SetTagValue(null);
            this.pictureQtyBox.LayoutType = ((Controls2.NumericUpDown2.LayoutKind)(4));
            this.pictureQtyBox.DecimalPlaces = 0;
            this.pictureQtyBox.Enabled = false;
            this.pictureQtyBox.ShowUnit = false;
            this.pictureQtyBox.SetHideSelection(true);
            this.pictureQtyBox.StepSize = 1F;
            this.pictureQtyBox.ValueType = ((App.Controls2.NumericTextBox.InputType)(5));
            this.pictureQtyBox.Location = new System.Drawing.Point(261, 43);
            this.pictureQtyBox.Margin = new System.Windows.Forms.Padding(1);
            this.pictureQtyBox.MaximumValue = 2147483647D;
            this.pictureQtyBox.SetMaxLength(32767);
            this.pictureQtyBox.MinimumValue = 0D;
            this.pictureQtyBox.MinimumSize = new System.Drawing.Size(0, 18);
            this.pictureQtyBox.MixedState = false;
            this.pictureQtyBox.SetMultiline(true);
            this.pictureQtyBox.Name = Resources3.StringTable.GetString2(193012);
            this.pictureQtyBox.Size = new System.Drawing.Size(70, 21);
            this.pictureQtyBox.UnitSuffix = "";
            this.pictureQtyBox.TabIndex = 16;
            this.pictureQtyBox.Text = Resources3.StringTable.GetString2(57768);
            this.pictureQtyBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.pictureQtyBox.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // fadePicker
            // 
            this.fadePicker.BackColor = System.Drawing.Color.Transparent;
            this.fadePicker.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.fadePicker.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.fadePicker.Location = new System.Drawing.Point(191, 44);
            this.fadePicker.Name = Resources3.StringTable.GetString2(142652);
            this.fadePicker.Size = new System.Drawing.Size(63, 17);
            this.fadePicker.TabIndex = 13;
            this.fadePicker.Text = Resources3.StringTable.GetString2(143722);
            this.fadePicker.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // easingPicker
            // 
            this.easingPicker.BackColor = System.Drawing.Color.Transparent;
            this.easingPicker.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.easingPicker.ForeColor = System.Drawing.Color.Black;
            this.easingPicker.Location = new System.Drawing.Point(20, 44);
            this.easingPicker.Name = Resources3.StringTable.GetString2(132726);
            this.easingPicker.Size = new System.Drawing.Size(63, 17);
            this.easingPicker.TabIndex = 14;
            this.easingPicker.Text = Resources3.StringTable.GetString2(143706);
            this.easingPicker.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // effectSelector
            // 
            this.effectSelector.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.effectSelector.PlaceholderText = null;
            this.effectSelector.PlaceholderColor = System.Drawing.Color.DarkGray;
            this.effectSelector.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.effectSelector.Location = new System.Drawing.Point(86, 16);
            this.effectSelector.Name = Resources3.StringTable.GetString2(193054);
            this.effectSelector.ShowBorder = true;
            this.effectSelector.Size = new System.Drawing.Size(245, 23);
            this.effectSelector.TabIndex = 4;
            this.effectSelector.CenterVertically = true;
            this.effectSelector.AllowNewLine = true;
            // 
            // styleSpeedPicker
            // 
            this.styleSpeedPicker.BackColor = System.Drawing.Color.Transparent;
            this.styleSpeedPicker.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.styleSpeedPicker.Location = new System.Drawing.Point(22, 71);
            this.styleSpeedPicker.Name = Resources3.StringTable.GetString2(150068);
            this.styleSpeedPicker.Size = new System.Drawing.Size(63, 17);
            this.styleSpeedPicker.TabIndex = 3;
            this.styleSpeedPicker.Text = Resources3.StringTable.GetString2(193084);
            this.styleSpeedPicker.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // directionPicker
            // 
            this.directionPicker.BackColor = System.Drawing.Color.Transparent;
            this.directionPicker.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.directionPicker.Location = new System.Drawing.Point(20, 18);
            this.directionPicker.Name = Resources3.StringTable.GetString2(142686);
            this.directionPicker.Size = new System.Drawing.Size(63, 17);
            this.directionPicker.TabIndex = 3;
            this.directionPicker.Text = Resources3.StringTable.GetString2(193100);
            this.directionPicker.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // effectsTab
            // 
            this.effectsTab.Controls.Add(this.resetButton);
            this.effectsTab.Location = new System.Drawing.Point(4, 29);
            this.effectsTab.Margin = new System.Windows.Forms.Padding(0);
            this.effectsTab.Name = Resources3.StringTable.GetString2(193116);
            this.effectsTab.Size = new System.Drawing.Size(376, 238);
            this.effectsTab.TabIndex = 1;
            this.effectsTab.Text = Resources3.StringTable.GetString2(193144);
            this.effectsTab.UseVisualStyleBackColor = true;
            // 
            // resetButton
            // 
            this.resetButton.DrawBottomLine = true;
            this.resetButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.resetButton.DrawLeftLine = true;
            this.resetButton.DrawRightLine = true;
            this.resetButton.DrawTopLine = false;
            this.resetButton.ShowBorder = true;
            this.resetButton.BorderWidth = ((byte)(2));
            this.resetButton.Controls.Add(this.advanceOnTimeCheck);
            this.resetButton.Controls.Add(this.advanceTimeBox);
            this.resetButton.Controls.Add(this.slideNameBox);
            this.resetButton.Controls.Add(this.timingPicker);
            this.resetButton.Controls.Add(this.slideTypeBox);
            this.resetButton.Controls.Add(this.bouncePicker);
            this.resetButton.Controls.Add(this.bounceDelayPicker);
            this.resetButton.Controls.Add(this.slidePicker);
            this.resetButton.VerticalLines = Resources3.StringTable.GetString2(149760);
            this.resetButton.HorizontalLines = Resources3.StringTable.GetString2(193156);
            this.resetButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resetButton.Location = new System.Drawing.Point(0, 0);
            this.resetButton.Margin = new System.Windows.Forms.Padding(0);
            this.resetButton.Name = Resources3.StringTable.GetString2(193188);
            this.resetButton.BottomBorderOffset = 0;
            this.resetButton.RightBorderOffset = 0;
            this.resetButton.Size = new System.Drawing.Size(376, 238);
            this.resetButton.TabIndex = 11;
            // 
            // advanceOnTimeCheck
            // 
            this.advanceOnTimeCheck.AutoSize = true;
            this.advanceOnTimeCheck.BackColor = System.Drawing.Color.Transparent;
            this.advanceOnTimeCheck.BindData = null;
            this.advanceOnTimeCheck.BRectangle = true;
            this.advanceOnTimeCheck.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.advanceOnTimeCheck.Location = new System.Drawing.Point(90, 79);
            this.advanceOnTimeCheck.Name = Resources3.StringTable.GetString2(193200);
            this.advanceOnTimeCheck.Size = new System.Drawing.Size(51, 21);
            this.advanceOnTimeCheck.TabIndex = 60;
            this.advanceOnTimeCheck.Text = Resources3.StringTable.GetString2(193226);
            this.advanceOnTimeCheck.UseVisualStyleBackColor = false;
            // 
            // advanceTimeBox
            // 
            this.advanceTimeBox.AcceptsReturn = true;
            this.advanceTimeBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.advanceTimeBox.PlaceholderText = null;
            this.advanceTimeBox.PlaceholderColor = System.Drawing.Color.DarkGray;
            this.advanceTimeBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.advanceTimeBox.Location = new System.Drawing.Point(147, 77);
            this.advanceTimeBox.Name = Resources3.StringTable.GetString2(193234);
            this.advanceTimeBox.ShowBorder = true;
            this.advanceTimeBox.Size = new System.Drawing.Size(113, 23);
            this.advanceTimeBox.TabIndex = 59;
            this.advanceTimeBox.CenterVertically = true;
            this.advanceTimeBox.AllowNewLine = false;
            this.advanceTimeBox.TextChanged += new System.EventHandler(this.OnSlideNameChanged);
            // 
            // slideNameBox
            // 
            this.slideNameBox.AcceptsReturn = true;
            this.slideNameBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.slideNameBox.PlaceholderText = null;
            this.slideNameBox.PlaceholderColor = System.Drawing.Color.DarkGray;
            this.slideNameBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.slideNameBox.Location = new System.Drawing.Point(90, 16);
            this.slideNameBox.Name = Resources3.StringTable.GetString2(193262);
            this.slideNameBox.ShowBorder = true;
            this.slideNameBox.Size = new System.Drawing.Size(170, 23);
            this.slideNameBox.TabIndex = 59;
            this.slideNameBox.CenterVertically = true;
            this.slideNameBox.AllowNewLine = false;
            this.slideNameBox.TextChanged += new System.EventHandler(this.OnSlideNameChanged);
            // 
            // timingPicker
            // 
            this.timingPicker.BackColor = System.Drawing.Color.Transparent;
            this.timingPicker.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.timingPicker.Location = new System.Drawing.Point(21, 15);
            this.timingPicker.Name = Resources3.StringTable.GetString2(166212);
            this.timingPicker.Size = new System.Drawing.Size(63, 17);
            this.timingPicker.TabIndex = 58;
            this.timingPicker.Text = Resources3.StringTable.GetString2(193288);
            this.timingPicker.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // slideTypeBox
            // 
            this.slideTypeBox.AutoCompleteCustomSource.AddRange(new string[] {
            Resources3.StringTable.GetString2(192384),
            Resources3.StringTable.GetString2(192394),
            Resources3.StringTable.GetString2(192404)});
            this.slideTypeBox.BackColor = System.Drawing.Color.White;
            this.slideTypeBox.SetTag(null);
            this.slideTypeBox.HoverBorderColor = System.Drawing.Color.Red;
            this.slideTypeBox.BorderColor = System.Drawing.Color.DarkGray;
            this.slideTypeBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.slideTypeBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.slideTypeBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.slideTypeBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.slideTypeBox.ForeColor = System.Drawing.Color.Black;
            this.slideTypeBox.FormattingEnabled = true;
            this.slideTypeBox.SetArrowColor(System.Drawing.Color.Black);
            this.slideTypeBox.SetItemHeight(15);
            this.slideTypeBox.Location = new System.Drawing.Point(90, 47);
            this.slideTypeBox.MaxDropDownItems = 12;
            this.slideTypeBox.Name = Resources3.StringTable.GetString2(193304);
            this.slideTypeBox.SetHighlightColor(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234))))));
            this.slideTypeBox.Size = new System.Drawing.Size(170, 21);
            this.slideTypeBox.TabIndex = 57;
            // 
            // bouncePicker
            // 
            this.bouncePicker.BackColor = System.Drawing.Color.Transparent;
            this.bouncePicker.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.bouncePicker.Location = new System.Drawing.Point(266, 80);
            this.bouncePicker.Name = Resources3.StringTable.GetString2(165426);
            this.bouncePicker.Size = new System.Drawing.Size(20, 17);
            this.bouncePicker.TabIndex = 56;
            this.bouncePicker.Text = Resources3.StringTable.GetString2(142324);
            this.bouncePicker.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // bounceDelayPicker
            // 
            this.bounceDelayPicker.BackColor = System.Drawing.Color.Transparent;
            this.bounceDelayPicker.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.bounceDelayPicker.Location = new System.Drawing.Point(21, 80);
            this.bounceDelayPicker.Name = Resources3.StringTable.GetString2(193334);
            this.bounceDelayPicker.Size = new System.Drawing.Size(59, 17);
            this.bounceDelayPicker.TabIndex = 56;
            this.bounceDelayPicker.Text = Resources3.StringTable.GetString2(193360);
            this.bounceDelayPicker.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // slidePicker
            // 
            this.slidePicker.BackColor = System.Drawing.Color.Transparent;
            this.slidePicker.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.slidePicker.Location = new System.Drawing.Point(21, 48);
            this.slidePicker.Name = Resources3.StringTable.GetString2(143750);
            this.slidePicker.Size = new System.Drawing.Size(63, 17);
            this.slidePicker.TabIndex = 56;
            this.slidePicker.Text = Resources3.StringTable.GetString2(193374);
            this.slidePicker.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // motionTab
            // 
            this.motionTab.Controls.Add(this.slideShowButton);
            this.motionTab.Location = new System.Drawing.Point(4, 29);
            this.motionTab.Margin = new System.Windows.Forms.Padding(0);
            this.motionTab.Name = Resources3.StringTable.GetString2(149734);
            this.motionTab.Size = new System.Drawing.Size(376, 238);
            this.motionTab.TabIndex = 3;
            this.motionTab.Text = Resources3.StringTable.GetString2(193390);
            this.motionTab.UseVisualStyleBackColor = true;
            // 
            // slideShowButton
            // 
            this.slideShowButton.DrawBottomLine = true;
            this.slideShowButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.slideShowButton.DrawLeftLine = true;
            this.slideShowButton.DrawRightLine = true;
            this.slideShowButton.DrawTopLine = false;
            this.slideShowButton.ShowBorder = true;
            this.slideShowButton.BorderWidth = ((byte)(2));
            this.slideShowButton.Controls.Add(this.moveModeCombo);
            this.slideShowButton.Controls.Add(this.dissolveCheckBox);
            this.slideShowButton.Controls.Add(this.repeatCheckBox);
            this.slideShowButton.Controls.Add(this.fixedSizeCheck);
            this.slideShowButton.Controls.Add(this.autoPlayCheckBox);
            this.slideShowButton.Controls.Add(this.shuffleCheckBox);
            this.slideShowButton.Controls.Add(this.rateSelector);
            this.slideShowButton.Controls.Add(this.intervalSelector);
            this.slideShowButton.Controls.Add(this.shapeTextBox);
            this.slideShowButton.Controls.Add(this.durationSelector);
            this.slideShowButton.Controls.Add(this.distancePicker);
            this.slideShowButton.Controls.Add(this.effectDurationPicker);
            this.slideShowButton.Controls.Add(this.anglePicker);
            this.slideShowButton.Controls.Add(this.timingOffsetPicker);
            this.slideShowButton.Controls.Add(this.speedPicker);
            this.slideShowButton.Controls.Add(this.endDelayPicker);
            this.slideShowButton.Controls.Add(this.startDelayPicker);
            this.slideShowButton.Controls.Add(this.moveSpeedPicker);
            this.slideShowButton.Controls.Add(this.scalePicker);
            this.slideShowButton.Controls.Add(this.delayPicker);
            this.slideShowButton.VerticalLines = Resources3.StringTable.GetString2(149760);
            this.slideShowButton.HorizontalLines = Resources3.StringTable.GetString2(193402);
            this.slideShowButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slideShowButton.Location = new System.Drawing.Point(0, 0);
            this.slideShowButton.Margin = new System.Windows.Forms.Padding(0);
            this.slideShowButton.Name = Resources3.StringTable.GetString2(193440);
            this.slideShowButton.BottomBorderOffset = 0;
            this.slideShowButton.RightBorderOffset = 0;
            this.slideShowButton.Size = new System.Drawing.Size(376, 238);
            this.slideShowButton.TabIndex = 9;
            // 
            // moveModeCombo
            // 
            this.moveModeCombo.AutoCompleteCustomSource.AddRange(new string[] {
            Resources3.StringTable.GetString2(192384),
            Resources3.StringTable.GetString2(192394),
            Resources3.StringTable.GetString2(192404)});
            this.moveModeCombo.BackColor = System.Drawing.Color.White;
            this.moveModeCombo.SetTag(null);
            this.moveModeCombo.HoverBorderColor = System.Drawing.Color.Red;
            this.moveModeCombo.BorderColor = System.Drawing.Color.DarkGray;
            this.moveModeCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.moveModeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.moveModeCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.moveModeCombo.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.moveModeCombo.ForeColor = System.Drawing.Color.Black;
            this.moveModeCombo.FormattingEnabled = true;
            this.moveModeCombo.SetArrowColor(System.Drawing.Color.Black);
            this.moveModeCombo.SetItemHeight(15);
            this.moveModeCombo.Location = new System.Drawing.Point(86, 145);
            this.moveModeCombo.MaxDropDownItems = 12;
            this.moveModeCombo.Name = Resources3.StringTable.GetString2(193452);
            this.moveModeCombo.SetHighlightColor(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234))))));
            this.moveModeCombo.Size = new System.Drawing.Size(239, 21);
            this.moveModeCombo.TabIndex = 58;
            // 
            // dissolveCheckBox
            // 
            this.dissolveCheckBox.AutoSize = true;
            this.dissolveCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.dissolveCheckBox.BindData = null;
            this.dissolveCheckBox.BRectangle = true;
            this.dissolveCheckBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.dissolveCheckBox.Location = new System.Drawing.Point(261, 112);
            this.dissolveCheckBox.Name = Resources3.StringTable.GetString2(193498);
            this.dissolveCheckBox.Size = new System.Drawing.Size(75, 21);
            this.dissolveCheckBox.TabIndex = 6;
            this.dissolveCheckBox.Text = Resources3.StringTable.GetString2(193556);
            this.dissolveCheckBox.UseVisualStyleBackColor = false;
            // 
            // repeatCheckBox
            // 
            this.repeatCheckBox.AutoSize = true;
            this.repeatCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.repeatCheckBox.BindData = null;
            this.repeatCheckBox.BRectangle = true;
            this.repeatCheckBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.repeatCheckBox.Location = new System.Drawing.Point(261, 78);
            this.repeatCheckBox.Name = Resources3.StringTable.GetString2(193568);
            this.repeatCheckBox.Size = new System.Drawing.Size(75, 21);
            this.repeatCheckBox.TabIndex = 6;
            this.repeatCheckBox.Text = Resources3.StringTable.GetString2(193620);
            this.repeatCheckBox.UseVisualStyleBackColor = false;
            // 
            // fixedSizeCheck
            // 
            this.fixedSizeCheck.AutoSize = true;
            this.fixedSizeCheck.BackColor = System.Drawing.Color.Transparent;
            this.fixedSizeCheck.BindData = null;
            this.fixedSizeCheck.BRectangle = true;
            this.fixedSizeCheck.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.fixedSizeCheck.Location = new System.Drawing.Point(179, 183);
            this.fixedSizeCheck.Name = Resources3.StringTable.GetString2(193632);
            this.fixedSizeCheck.Size = new System.Drawing.Size(75, 21);
            this.fixedSizeCheck.TabIndex = 6;
            this.fixedSizeCheck.Text = Resources3.StringTable.GetString2(144498);
            this.fixedSizeCheck.UseVisualStyleBackColor = false;
            // 
            // autoPlayCheckBox
            // 
            this.autoPlayCheckBox.AutoSize = true;
            this.autoPlayCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.autoPlayCheckBox.BindData = null;
            this.autoPlayCheckBox.BRectangle = true;
            this.autoPlayCheckBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.autoPlayCheckBox.Location = new System.Drawing.Point(85, 183);
            this.autoPlayCheckBox.Name = Resources3.StringTable.GetString2(193680);
            this.autoPlayCheckBox.Size = new System.Drawing.Size(87, 21);
            this.autoPlayCheckBox.TabIndex = 7;
            this.autoPlayCheckBox.Text = Resources3.StringTable.GetString2(144542);
            this.autoPlayCheckBox.UseVisualStyleBackColor = false;
            // 
            // shuffleCheckBox
            // 
            this.shuffleCheckBox.AutoSize = true;
            this.shuffleCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.shuffleCheckBox.BindData = null;
            this.shuffleCheckBox.BRectangle = true;
            this.shuffleCheckBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.shuffleCheckBox.Location = new System.Drawing.Point(261, 183);
            this.shuffleCheckBox.Name = Resources3.StringTable.GetString2(193726);
            this.shuffleCheckBox.Size = new System.Drawing.Size(75, 21);
            this.shuffleCheckBox.TabIndex = 5;
            this.shuffleCheckBox.Text = Resources3.StringTable.GetString2(143218);
            this.shuffleCheckBox.UseVisualStyleBackColor = false;
            // 
            // rateSelector
            // 
            this.rateSelector.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rateSelector.PlaceholderText = null;
            this.rateSelector.PlaceholderColor = System.Drawing.Color.DarkGray;
            this.rateSelector.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.rateSelector.Location = new System.Drawing.Point(85, 111);
            this.rateSelector.Name = Resources3.StringTable.GetString2(193774);
            this.rateSelector.ShowBorder = true;
            this.rateSelector.Size = new System.Drawing.Size(120, 23);
            this.rateSelector.TabIndex = 4;
            this.rateSelector.CenterVertically = true;
            this.rateSelector.AllowNewLine = true;
            // 
            // intervalSelector
            // 
            this.intervalSelector.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.intervalSelector.PlaceholderText = null;
            this.intervalSelector.PlaceholderColor = System.Drawing.Color.DarkGray;
            this.intervalSelector.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.intervalSelector.Location = new System.Drawing.Point(85, 77);
            this.intervalSelector.Name = Resources3.StringTable.GetString2(193818);
            this.intervalSelector.ShowBorder = true;
            this.intervalSelector.Size = new System.Drawing.Size(120, 23);
            this.intervalSelector.TabIndex = 4;
            this.intervalSelector.CenterVertically = true;
            this.intervalSelector.AllowNewLine = true;
            // 
            // shapeTextBox
            // 
            this.shapeTextBox.AcceptsReturn = true;
            this.shapeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.shapeTextBox.PlaceholderText = null;
            this.shapeTextBox.PlaceholderColor = System.Drawing.Color.DarkGray;
            this.shapeTextBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.shapeTextBox.Location = new System.Drawing.Point(85, 17);
            this.shapeTextBox.Name = Resources3.StringTable.GetString2(193866);
            this.shapeTextBox.ShowBorder = true;
            this.shapeTextBox.Size = new System.Drawing.Size(251, 23);
            this.shapeTextBox.TabIndex = 4;
            this.shapeTextBox.CenterVertically = true;
            this.shapeTextBox.AllowNewLine = false;
            this.shapeTextBox.TextChanged += new System.EventHandler(this.OnShapeTextChanged);
            // 
            // durationSelector
            // 
            this.durationSelector.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.durationSelector.PlaceholderText = null;
            this.durationSelector.PlaceholderColor = System.Drawing.Color.DarkGray;
            this.durationSelector.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.durationSelector.Location = new System.Drawing.Point(85, 43);
            this.durationSelector.Name = Resources3.StringTable.GetString2(193906);
            this.durationSelector.ShowBorder = true;
            this.durationSelector.Size = new System.Drawing.Size(120, 23);
            this.durationSelector.TabIndex = 4;
            this.durationSelector.CenterVertically = true;
            this.durationSelector.AllowNewLine = true;
            // 
            // distancePicker
            // 
            this.distancePicker.BackColor = System.Drawing.Color.Transparent;
            this.distancePicker.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.distancePicker.Location = new System.Drawing.Point(208, 114);
            this.distancePicker.Name = Resources3.StringTable.GetString2(145188);
            this.distancePicker.Size = new System.Drawing.Size(51, 17);
            this.distancePicker.TabIndex = 3;
            this.distancePicker.Text = Resources3.StringTable.GetString2(193946);
            this.distancePicker.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // effectDurationPicker
            // 
            this.effectDurationPicker.BackColor = System.Drawing.Color.Transparent;
            this.effectDurationPicker.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.effectDurationPicker.Location = new System.Drawing.Point(208, 79);
            this.effectDurationPicker.Name = Resources3.StringTable.GetString2(165452);
            this.effectDurationPicker.Size = new System.Drawing.Size(54, 17);
            this.effectDurationPicker.TabIndex = 3;
            this.effectDurationPicker.Text = Resources3.StringTable.GetString2(193958);
            this.effectDurationPicker.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // anglePicker
            // 
            this.anglePicker.BackColor = System.Drawing.Color.Transparent;
            this.anglePicker.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.anglePicker.Location = new System.Drawing.Point(208, 45);
            this.anglePicker.Name = Resources3.StringTable.GetString2(144130);
            this.anglePicker.Size = new System.Drawing.Size(54, 17);
            this.anglePicker.TabIndex = 3;
            this.anglePicker.Text = Resources3.StringTable.GetString2(193958);
            this.anglePicker.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // timingOffsetPicker
            // 
            this.timingOffsetPicker.BackColor = System.Drawing.Color.Transparent;
            this.timingOffsetPicker.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.timingOffsetPicker.Location = new System.Drawing.Point(19, 18);
            this.timingOffsetPicker.Name = Resources3.StringTable.GetString2(165828);
            this.timingOffsetPicker.Size = new System.Drawing.Size(63, 17);
            this.timingOffsetPicker.TabIndex = 3;
            this.timingOffsetPicker.Text = Resources3.StringTable.GetString2(193972);
            this.timingOffsetPicker.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // speedPicker
            // 
            this.speedPicker.BackColor = System.Drawing.Color.Transparent;
            this.speedPicker.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.speedPicker.Location = new System.Drawing.Point(31, 45);
            this.speedPicker.Name = Resources3.StringTable.GetString2(144020);
            this.speedPicker.Size = new System.Drawing.Size(51, 17);
            this.speedPicker.TabIndex = 3;
            this.speedPicker.Text = Resources3.StringTable.GetString2(193988);
            this.speedPicker.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // endDelayPicker
            // 
            this.endDelayPicker.BackColor = System.Drawing.Color.Transparent;
            this.endDelayPicker.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.endDelayPicker.Location = new System.Drawing.Point(89, 208);
            this.endDelayPicker.Name = Resources3.StringTable.GetString2(163596);
            this.endDelayPicker.Size = new System.Drawing.Size(116, 17);
            this.endDelayPicker.TabIndex = 3;
            this.endDelayPicker.Text = Resources3.StringTable.GetString2(194002);
            this.endDelayPicker.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // startDelayPicker
            // 
            this.startDelayPicker.BackColor = System.Drawing.Color.Transparent;
            this.startDelayPicker.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.startDelayPicker.Location = new System.Drawing.Point(14, 181);
            this.startDelayPicker.Name = Resources3.StringTable.GetString2(145068);
            this.startDelayPicker.Size = new System.Drawing.Size(68, 17);
            this.startDelayPicker.TabIndex = 3;
            this.startDelayPicker.Text = Resources3.StringTable.GetString2(194024);
            this.startDelayPicker.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // moveSpeedPicker
            // 
            this.moveSpeedPicker.BackColor = System.Drawing.Color.Transparent;
            this.moveSpeedPicker.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.moveSpeedPicker.Location = new System.Drawing.Point(19, 148);
            this.moveSpeedPicker.Name = Resources3.StringTable.GetString2(144270);
            this.moveSpeedPicker.Size = new System.Drawing.Size(63, 17);
            this.moveSpeedPicker.TabIndex = 3;
            this.moveSpeedPicker.Text = Resources3.StringTable.GetString2(194038);
            this.moveSpeedPicker.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // scalePicker
            // 
            this.scalePicker.BackColor = System.Drawing.Color.Transparent;
            this.scalePicker.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.scalePicker.Location = new System.Drawing.Point(19, 114);
            this.scalePicker.Name = Resources3.StringTable.GetString2(144556);
            this.scalePicker.Size = new System.Drawing.Size(63, 17);
            this.scalePicker.TabIndex = 3;
            this.scalePicker.Text = Resources3.StringTable.GetString2(194054);
            this.scalePicker.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // delayPicker
            // 
            this.delayPicker.BackColor = System.Drawing.Color.Transparent;
            this.delayPicker.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.delayPicker.Location = new System.Drawing.Point(7, 82);
            this.delayPicker.Name = Resources3.StringTable.GetString2(144598);
            this.delayPicker.Size = new System.Drawing.Size(75, 17);
            this.delayPicker.TabIndex = 3;
            this.delayPicker.Text = Resources3.StringTable.GetString2(194070);
            this.delayPicker.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picturePage
            // 
            this.picturePage.Controls.Add(this.previewPictureButton);
            this.picturePage.Location = new System.Drawing.Point(4, 29);
            this.picturePage.Margin = new System.Windows.Forms.Padding(0);
            this.picturePage.Name = Resources3.StringTable.GetString2(149824);
            this.picturePage.Size = new System.Drawing.Size(376, 238);
            this.picturePage.TabIndex = 4;
            this.picturePage.Text = Resources3.StringTable.GetString2(194088);
            this.picturePage.UseVisualStyleBackColor = true;
            // 
            // previewPictureButton
            // 
            this.previewPictureButton.DrawBottomLine = true;
            this.previewPictureButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.previewPictureButton.DrawLeftLine = true;
            this.previewPictureButton.DrawRightLine = true;
            this.previewPictureButton.DrawTopLine = false;
            this.previewPictureButton.ShowBorder = true;
            this.previewPictureButton.BorderWidth = ((byte)(2));
            this.previewPictureButton.Controls.Add(this.resetTimingButton);
            this.previewPictureButton.Controls.Add(this.effectCombo);
            this.previewPictureButton.Controls.Add(this.effectAmountPicker);
            this.previewPictureButton.Controls.Add(this.movePathCombo);
            this.previewPictureButton.Controls.Add(this.customMovePicker);
            this.previewPictureButton.Controls.Add(this.customSelector);
            this.previewPictureButton.Controls.Add(this.groupIdBox);
            this.previewPictureButton.Controls.Add(this.colorSelector);
            this.previewPictureButton.Controls.Add(this.brightnessPicker);
            this.previewPictureButton.Controls.Add(this.customSpeedPicker);
            this.previewPictureButton.Controls.Add(this.soundVolumePicker);
            this.previewPictureButton.Controls.Add(this.timingSpeedPicker);
            this.previewPictureButton.Controls.Add(this.contrastPicker);
            this.previewPictureButton.Controls.Add(this.mirrorCheckBox);
            this.previewPictureButton.Controls.Add(this.randomPicCheck);
            this.previewPictureButton.VerticalLines = Resources3.StringTable.GetString2(149760);
            this.previewPictureButton.HorizontalLines = Resources3.StringTable.GetString2(193402);
            this.previewPictureButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewPictureButton.Location = new System.Drawing.Point(0, 0);
            this.previewPictureButton.Margin = new System.Windows.Forms.Padding(0);
            this.previewPictureButton.Name = Resources3.StringTable.GetString2(194100);
            this.previewPictureButton.BottomBorderOffset = 0;
            this.previewPictureButton.RightBorderOffset = 0;
            this.previewPictureButton.Size = new System.Drawing.Size(376, 238);
            this.previewPictureButton.TabIndex = 10;
            // 
            // resetTimingButton
            // 
            this.resetTimingButton.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.Cancel;
            this.resetTimingButton.Location = new System.Drawing.Point(88, 16);
            this.resetTimingButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.resetTimingButton.Name = Resources3.StringTable.GetString2(194112);
            this.resetTimingButton.Size = new System.Drawing.Size(79, 23);
            this.resetTimingButton.TabIndex = 61;
            this.resetTimingButton.Text = Resources3.StringTable.GetString2(194144);
            this.resetTimingButton.Click += new System.EventHandler(this.OnReplacePictureClick);
            // 
            // effectCombo
            // 
            this.effectCombo.BackColor = System.Drawing.Color.White;
            this.effectCombo.SetTag(null);
            this.effectCombo.HoverBorderColor = System.Drawing.Color.Red;
            this.effectCombo.BorderColor = System.Drawing.Color.DarkGray;
            this.effectCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.effectCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.effectCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.effectCombo.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.effectCombo.ForeColor = System.Drawing.Color.Black;
            this.effectCombo.FormattingEnabled = true;
            this.effectCombo.SetArrowColor(System.Drawing.Color.Black);
            this.effectCombo.SetItemHeight(15);
            this.effectCombo.Location = new System.Drawing.Point(85, 179);
            this.effectCombo.MaxDropDownItems = 12;
            this.effectCombo.Name = Resources3.StringTable.GetString2(194162);
            this.effectCombo.SetHighlightColor(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234))))));
            this.effectCombo.Size = new System.Drawing.Size(170, 21);
            this.effectCombo.TabIndex = 57;
            // 
            // effectAmountPicker
            // 
            this.effectAmountPicker.BackColor = System.Drawing.Color.Transparent;
            this.effectAmountPicker.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.effectAmountPicker.Location = new System.Drawing.Point(19, 181);
            this.effectAmountPicker.Name = Resources3.StringTable.GetString2(163860);
            this.effectAmountPicker.Size = new System.Drawing.Size(63, 17);
            this.effectAmountPicker.TabIndex = 56;
            this.effectAmountPicker.Text = Resources3.StringTable.GetString2(144624);
            this.effectAmountPicker.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // movePathCombo
            // 
            this.movePathCombo.AutoCompleteCustomSource.AddRange(new string[] {
            Resources3.StringTable.GetString2(192384),
            Resources3.StringTable.GetString2(192394),
            Resources3.StringTable.GetString2(192404)});
            this.movePathCombo.BackColor = System.Drawing.Color.White;
            this.movePathCombo.SetTag(null);
            this.movePathCombo.HoverBorderColor = System.Drawing.Color.Red;
            this.movePathCombo.BorderColor = System.Drawing.Color.DarkGray;
            this.movePathCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.movePathCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.movePathCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.movePathCombo.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.movePathCombo.ForeColor = System.Drawing.Color.Black;
            this.movePathCombo.FormattingEnabled = true;
            this.movePathCombo.SetArrowColor(System.Drawing.Color.Black);
            this.movePathCombo.SetItemHeight(15);
            this.movePathCombo.Location = new System.Drawing.Point(85, 145);
            this.movePathCombo.MaxDropDownItems = 12;
            this.movePathCombo.Name = Resources3.StringTable.GetString2(194210);
            this.movePathCombo.SetHighlightColor(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234))))));
            this.movePathCombo.Size = new System.Drawing.Size(170, 21);
            this.movePathCombo.TabIndex = 60;
            // 
            // customMovePicker
            // 
            this.customMovePicker.BackColor = System.Drawing.Color.Transparent;
            this.customMovePicker.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.customMovePicker.Location = new System.Drawing.Point(16, 148);
            this.customMovePicker.Name = Resources3.StringTable.GetString2(145290);
            this.customMovePicker.Size = new System.Drawing.Size(63, 17);
            this.customMovePicker.TabIndex = 59;
            this.customMovePicker.Text = Resources3.StringTable.GetString2(194038);
            this.customMovePicker.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // customSelector
            // 
            this.customSelector.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.customSelector.PlaceholderText = null;
            this.customSelector.PlaceholderColor = System.Drawing.Color.DarkGray;
            this.customSelector.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.customSelector.Location = new System.Drawing.Point(85, 111);
            this.customSelector.Name = Resources3.StringTable.GetString2(194266);
            this.customSelector.ShowBorder = true;
            this.customSelector.Size = new System.Drawing.Size(109, 23);
            this.customSelector.TabIndex = 8;
            this.customSelector.CenterVertically = true;
            this.customSelector.AllowNewLine = true;
            // 
            // groupIdBox
            // 
            this.groupIdBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.groupIdBox.PlaceholderText = null;
            this.groupIdBox.PlaceholderColor = System.Drawing.Color.DarkGray;
            this.groupIdBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.groupIdBox.Location = new System.Drawing.Point(85, 77);
            this.groupIdBox.Name = Resources3.StringTable.GetString2(194330);
            this.groupIdBox.ShowBorder = true;
            this.groupIdBox.Size = new System.Drawing.Size(109, 23);
            this.groupIdBox.TabIndex = 8;
            this.groupIdBox.CenterVertically = true;
            this.groupIdBox.AllowNewLine = true;
            // 
            // colorSelector
            // 
            this.colorSelector.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorSelector.PlaceholderText = null;
            this.colorSelector.PlaceholderColor = System.Drawing.Color.DarkGray;
            this.colorSelector.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.colorSelector.Location = new System.Drawing.Point(85, 42);
            this.colorSelector.Name = Resources3.StringTable.GetString2(194380);
            this.colorSelector.ShowBorder = true;
            this.colorSelector.Size = new System.Drawing.Size(109, 23);
            this.colorSelector.TabIndex = 8;
            this.colorSelector.CenterVertically = true;
            this.colorSelector.AllowNewLine = true;
            // 
            // brightnessPicker
            // 
            this.brightnessPicker.BackColor = System.Drawing.Color.Transparent;
            this.brightnessPicker.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.brightnessPicker.Location = new System.Drawing.Point(198, 46);
            this.brightnessPicker.Name = Resources3.StringTable.GetString2(142720);
            this.brightnessPicker.Size = new System.Drawing.Size(38, 17);
            this.brightnessPicker.TabIndex = 6;
            this.brightnessPicker.Text = Resources3.StringTable.GetString2(194426);
            this.brightnessPicker.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // customSpeedPicker
            // 
            this.customSpeedPicker.BackColor = System.Drawing.Color.Transparent;
            this.customSpeedPicker.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.customSpeedPicker.Location = new System.Drawing.Point(-3, 113);
            this.customSpeedPicker.Name = Resources3.StringTable.GetString2(145026);
            this.customSpeedPicker.Size = new System.Drawing.Size(87, 17);
            this.customSpeedPicker.TabIndex = 7;
            this.customSpeedPicker.Text = Resources3.StringTable.GetString2(194440);
            this.customSpeedPicker.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // soundVolumePicker
            // 
            this.soundVolumePicker.BackColor = System.Drawing.Color.Transparent;
            this.soundVolumePicker.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.soundVolumePicker.Location = new System.Drawing.Point(19, 81);
            this.soundVolumePicker.Name = Resources3.StringTable.GetString2(166144);
            this.soundVolumePicker.Size = new System.Drawing.Size(63, 17);
            this.soundVolumePicker.TabIndex = 7;
            this.soundVolumePicker.Text = Resources3.StringTable.GetString2(194460);
            this.soundVolumePicker.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // timingSpeedPicker
            // 
            this.timingSpeedPicker.BackColor = System.Drawing.Color.Transparent;
            this.timingSpeedPicker.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.timingSpeedPicker.Location = new System.Drawing.Point(19, 19);
            this.timingSpeedPicker.Name = Resources3.StringTable.GetString2(194476);
            this.timingSpeedPicker.Size = new System.Drawing.Size(63, 17);
            this.timingSpeedPicker.TabIndex = 7;
            this.timingSpeedPicker.Text = Resources3.StringTable.GetString2(194502);
            this.timingSpeedPicker.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // contrastPicker
            // 
            this.contrastPicker.BackColor = System.Drawing.Color.Transparent;
            this.contrastPicker.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.contrastPicker.Location = new System.Drawing.Point(43, 45);
            this.contrastPicker.Name = Resources3.StringTable.GetString2(145094);
            this.contrastPicker.Size = new System.Drawing.Size(39, 17);
            this.contrastPicker.TabIndex = 7;
            this.contrastPicker.Text = Resources3.StringTable.GetString2(194518);
            this.contrastPicker.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mirrorCheckBox
            // 
            this.mirrorCheckBox.AutoSize = true;
            this.mirrorCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mirrorCheckBox.BindData = null;
            this.mirrorCheckBox.BRectangle = true;
            this.mirrorCheckBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.mirrorCheckBox.Location = new System.Drawing.Point(200, 113);
            this.mirrorCheckBox.Name = Resources3.StringTable.GetString2(194530);
            this.mirrorCheckBox.Size = new System.Drawing.Size(99, 21);
            this.mirrorCheckBox.TabIndex = 5;
            this.mirrorCheckBox.Text = Resources3.StringTable.GetString2(194582);
            this.mirrorCheckBox.UseVisualStyleBackColor = false;
            // 
            // randomPicCheck
            // 
            this.randomPicCheck.AutoSize = true;
            this.randomPicCheck.BackColor = System.Drawing.Color.Transparent;
            this.randomPicCheck.BindData = null;
            this.randomPicCheck.BRectangle = true;
            this.randomPicCheck.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.randomPicCheck.Location = new System.Drawing.Point(245, 44);
            this.randomPicCheck.Name = Resources3.StringTable.GetString2(194598);
            this.randomPicCheck.Size = new System.Drawing.Size(123, 21);
            this.randomPicCheck.TabIndex = 5;
            this.randomPicCheck.Text = Resources3.StringTable.GetString2(194652);
            this.randomPicCheck.UseVisualStyleBackColor = false;
            // 
            // shapePage
            // 
            this.shapePage.Controls.Add(this.helpButton);
            this.shapePage.Location = new System.Drawing.Point(4, 29);
            this.shapePage.Name = Resources3.StringTable.GetString2(194672);
            this.shapePage.Padding = new System.Windows.Forms.Padding(3);
            this.shapePage.Size = new System.Drawing.Size(376, 238);
            this.shapePage.TabIndex = 5;
            this.shapePage.Text = Resources3.StringTable.GetString2(194698);
            this.shapePage.UseVisualStyleBackColor = true;
            // 
            // helpButton
            // 
            this.helpButton.DrawBottomLine = true;
            this.helpButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.helpButton.DrawLeftLine = true;
            this.helpButton.DrawRightLine = true;
            this.helpButton.DrawTopLine = false;
            this.helpButton.ShowBorder = true;
            this.helpButton.BorderWidth = ((byte)(2));
            this.helpButton.Controls.Add(this.backMusicCheck);
            this.helpButton.Controls.Add(this.pictureShapeCheck);
            this.helpButton.Controls.Add(this.reverseCheckBox);
            this.helpButton.Controls.Add(this.triggerCombo);
            this.helpButton.Controls.Add(this.triggerPicker);
            this.helpButton.Controls.Add(this.triggerDelayPicker);
            this.helpButton.Controls.Add(this.triggerRepeatPicker);
            this.helpButton.VerticalLines = Resources3.StringTable.GetString2(149760);
            this.helpButton.HorizontalLines = Resources3.StringTable.GetString2(192902);
            this.helpButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpButton.Location = new System.Drawing.Point(3, 3);
            this.helpButton.Margin = new System.Windows.Forms.Padding(0);
            this.helpButton.Name = Resources3.StringTable.GetString2(194710);
            this.helpButton.BottomBorderOffset = 0;
            this.helpButton.RightBorderOffset = 0;
            this.helpButton.Size = new System.Drawing.Size(370, 232);
            this.helpButton.TabIndex = 11;
            // 
            // backMusicCheck
            // 
            this.backMusicCheck.AutoSize = true;
            this.backMusicCheck.BackColor = System.Drawing.Color.Transparent;
            this.backMusicCheck.BindData = null;
            this.backMusicCheck.BRectangle = true;
            this.backMusicCheck.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.backMusicCheck.Location = new System.Drawing.Point(251, 18);
            this.backMusicCheck.Name = Resources3.StringTable.GetString2(194722);
            this.backMusicCheck.Size = new System.Drawing.Size(75, 21);
            this.backMusicCheck.TabIndex = 62;
            this.backMusicCheck.Text = Resources3.StringTable.GetString2(194764);
            this.backMusicCheck.UseVisualStyleBackColor = false;
            // 
            // pictureShapeCheck
            // 
            this.pictureShapeCheck.AutoSize = true;
            this.pictureShapeCheck.BackColor = System.Drawing.Color.Transparent;
            this.pictureShapeCheck.BindData = null;
            this.pictureShapeCheck.BRectangle = true;
            this.pictureShapeCheck.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.pictureShapeCheck.Location = new System.Drawing.Point(170, 18);
            this.pictureShapeCheck.Name = Resources3.StringTable.GetString2(194776);
            this.pictureShapeCheck.Size = new System.Drawing.Size(75, 21);
            this.pictureShapeCheck.TabIndex = 61;
            this.pictureShapeCheck.Text = Resources3.StringTable.GetString2(194088);
            this.pictureShapeCheck.UseVisualStyleBackColor = false;
            // 
            // reverseCheckBox
            // 
            this.reverseCheckBox.AutoSize = true;
            this.reverseCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.reverseCheckBox.BindData = null;
            this.reverseCheckBox.BRectangle = true;
            this.reverseCheckBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.reverseCheckBox.Location = new System.Drawing.Point(89, 18);
            this.reverseCheckBox.Name = Resources3.StringTable.GetString2(194806);
            this.reverseCheckBox.Size = new System.Drawing.Size(75, 21);
            this.reverseCheckBox.TabIndex = 60;
            this.reverseCheckBox.Text = Resources3.StringTable.GetString2(193390);
            this.reverseCheckBox.UseVisualStyleBackColor = false;
            // 
            // triggerCombo
            // 
            this.triggerCombo.AutoCompleteCustomSource.AddRange(new string[] {
            Resources3.StringTable.GetString2(192384),
            Resources3.StringTable.GetString2(192394),
            Resources3.StringTable.GetString2(192404)});
            this.triggerCombo.BackColor = System.Drawing.Color.White;
            this.triggerCombo.SetTag(null);
            this.triggerCombo.HoverBorderColor = System.Drawing.Color.Red;
            this.triggerCombo.BorderColor = System.Drawing.Color.DarkGray;
            this.triggerCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.triggerCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.triggerCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.triggerCombo.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.triggerCombo.ForeColor = System.Drawing.Color.Black;
            this.triggerCombo.FormattingEnabled = true;
            this.triggerCombo.SetArrowColor(System.Drawing.Color.Black);
            this.triggerCombo.SetItemHeight(15);
            this.triggerCombo.Location = new System.Drawing.Point(86, 68);
            this.triggerCombo.MaxDropDownItems = 12;
            this.triggerCombo.Name = Resources3.StringTable.GetString2(194836);
            this.triggerCombo.SetHighlightColor(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234))))));
            this.triggerCombo.Size = new System.Drawing.Size(170, 21);
            this.triggerCombo.TabIndex = 59;
            // 
            // triggerPicker
            // 
            this.triggerPicker.BackColor = System.Drawing.Color.Transparent;
            this.triggerPicker.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.triggerPicker.ForeColor = System.Drawing.Color.Black;
            this.triggerPicker.Location = new System.Drawing.Point(20, 44);
            this.triggerPicker.Name = Resources3.StringTable.GetString2(165526);
            this.triggerPicker.Size = new System.Drawing.Size(63, 17);
            this.triggerPicker.TabIndex = 14;
            this.triggerPicker.Text = Resources3.StringTable.GetString2(143706);
            this.triggerPicker.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // triggerDelayPicker
            // 
            this.triggerDelayPicker.BackColor = System.Drawing.Color.Transparent;
            this.triggerDelayPicker.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.triggerDelayPicker.Location = new System.Drawing.Point(22, 71);
            this.triggerDelayPicker.Name = Resources3.StringTable.GetString2(194866);
            this.triggerDelayPicker.Size = new System.Drawing.Size(63, 17);
            this.triggerDelayPicker.TabIndex = 3;
            this.triggerDelayPicker.Text = Resources3.StringTable.GetString2(193084);
            this.triggerDelayPicker.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // triggerRepeatPicker
            // 
            this.triggerRepeatPicker.BackColor = System.Drawing.Color.Transparent;
            this.triggerRepeatPicker.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.triggerRepeatPicker.Location = new System.Drawing.Point(20, 18);
            this.triggerRepeatPicker.Name = Resources3.StringTable.GetString2(194892);
            this.triggerRepeatPicker.Size = new System.Drawing.Size(63, 17);
            this.triggerRepeatPicker.TabIndex = 3;
            this.triggerRepeatPicker.Text = Resources3.StringTable.GetString2(194918);
            this.triggerRepeatPicker.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progressLabel
            // 
            this.progressLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.progressLabel.ForeColor = System.Drawing.Color.Black;
            this.progressLabel.Location = new System.Drawing.Point(31, 534);
            this.progressLabel.Name = Resources3.StringTable.GetString2(146050);
            this.progressLabel.Size = new System.Drawing.Size(124, 17);
            this.progressLabel.TabIndex = 14;
            this.progressLabel.Text = Resources3.StringTable.GetString2(191786);
            this.progressLabel.Visible = false;
            // 
            // clearButton
            // 
            this.clearButton.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.Cancel;
            this.clearButton.Location = new System.Drawing.Point(114, 463);
            this.clearButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.clearButton.Name = Resources3.StringTable.GetString2(191894);
            this.clearButton.Size = new System.Drawing.Size(102, 28);
            this.clearButton.TabIndex = 15;
            this.clearButton.Text = Resources3.StringTable.GetString2(194934);
            // 
            // treeContextMenu
            // 
            this.treeContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.expandMenuItem,
            this.collapseMenuItem,
            this.fileMenuItem,
            this.menuSeparator,
            this.copyMenuItem,
            this.pasteMenuItem,
            this.importMenuItem,
            this.deleteMenuItem});
            this.treeContextMenu.Name = Resources3.StringTable.GetString2(183038);
            this.treeContextMenu.Size = new System.Drawing.Size(161, 164);
            // 
            // expandMenuItem
            // 
            this.expandMenuItem.Name = Resources3.StringTable.GetString2(194950);
            this.expandMenuItem.Size = new System.Drawing.Size(160, 22);
            this.expandMenuItem.Text = Resources3.StringTable.GetString2(194972);
            // 
            // collapseMenuItem
            // 
            this.collapseMenuItem.Name = Resources3.StringTable.GetString2(194984);
            this.collapseMenuItem.Size = new System.Drawing.Size(160, 22);
            this.collapseMenuItem.Text = Resources3.StringTable.GetString2(195006);
            // 
            // fileMenuItem
            // 
            this.fileMenuItem.Name = Resources3.StringTable.GetString2(195018);
            this.fileMenuItem.Size = new System.Drawing.Size(160, 22);
            this.fileMenuItem.Text = Resources3.StringTable.GetString2(195040);
            // 
            // menuSeparator
            // 
            this.menuSeparator.Name = Resources3.StringTable.GetString2(180928);
            this.menuSeparator.Size = new System.Drawing.Size(157, 6);
            // 
            // copyMenuItem
            // 
            this.copyMenuItem.Name = Resources3.StringTable.GetString2(195052);
            this.copyMenuItem.Size = new System.Drawing.Size(160, 22);
            this.copyMenuItem.Text = Resources3.StringTable.GetString2(195076);
            // 
            // pasteMenuItem
            // 
            this.pasteMenuItem.Name = Resources3.StringTable.GetString2(195094);
            this.pasteMenuItem.Size = new System.Drawing.Size(160, 22);
            this.pasteMenuItem.Text = Resources3.StringTable.GetString2(195118);
            // 
            // importMenuItem
            // 
            this.importMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportMenuItem,
            this.renameMenuItem});
            this.importMenuItem.Name = Resources3.StringTable.GetString2(195136);
            this.importMenuItem.Size = new System.Drawing.Size(160, 22);
            this.importMenuItem.Text = Resources3.StringTable.GetString2(195172);
            // 
            // exportMenuItem
            // 
            this.exportMenuItem.Name = Resources3.StringTable.GetString2(195184);
            this.exportMenuItem.Size = new System.Drawing.Size(180, 22);
            this.exportMenuItem.Text = Resources3.StringTable.GetString2(195226);
            this.exportMenuItem.ToolTipText = Resources3.StringTable.GetString2(195242);
            // 
            // renameMenuItem
            // 
            this.renameMenuItem.Name = Resources3.StringTable.GetString2(195294);
            this.renameMenuItem.Size = new System.Drawing.Size(180, 22);
            this.renameMenuItem.Text = Resources3.StringTable.GetString2(195334);
            this.renameMenuItem.ToolTipText = Resources3.StringTable.GetString2(195358);
            // 
            // deleteMenuItem
            // 
            this.deleteMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.duplicateMenuItem,
            this.moveMenuItem,
            this.viewMenuItem});
            this.deleteMenuItem.Name = Resources3.StringTable.GetString2(195418);
            this.deleteMenuItem.Size = new System.Drawing.Size(160, 22);
            this.deleteMenuItem.Text = Resources3.StringTable.GetString2(195454);
            // 
            // duplicateMenuItem
            // 
            this.duplicateMenuItem.Name = Resources3.StringTable.GetString2(195466);
            this.duplicateMenuItem.Size = new System.Drawing.Size(124, 22);
            this.duplicateMenuItem.Text = Resources3.StringTable.GetString2(195518);
            // 
            // moveMenuItem
            // 
            this.moveMenuItem.Name = Resources3.StringTable.GetString2(195530);
            this.moveMenuItem.Size = new System.Drawing.Size(124, 22);
            this.moveMenuItem.Text = Resources3.StringTable.GetString2(195580);
            // 
            // viewMenuItem
            // 
            this.viewMenuItem.Name = Resources3.StringTable.GetString2(195592);
            this.viewMenuItem.Size = new System.Drawing.Size(124, 22);
            this.viewMenuItem.Text = Resources3.StringTable.GetString2(195644);
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new System.Drawing.Point(12, 46);
            this.nameTextBox.Multiline = true;
            this.nameTextBox.Name = Resources3.StringTable.GetString2(195656);
            this.nameTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.nameTextBox.Size = new System.Drawing.Size(259, 97);
            this.nameTextBox.TabIndex = 22;
            this.nameTextBox.WordWrap = false;
            // 
            // browseButton
            // 
            this.browseButton.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.White;
            this.browseButton.Location = new System.Drawing.Point(411, 154);
            this.browseButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.browseButton.Name = Resources3.StringTable.GetString2(186712);
            this.browseButton.Size = new System.Drawing.Size(119, 28);
            this.browseButton.TabIndex = 15;
            this.browseButton.Text = Resources3.StringTable.GetString2(195676);
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.nameLabel.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.nameLabel.Location = new System.Drawing.Point(10, 24);
            this.nameLabel.Name = Resources3.StringTable.GetString2(146722);
            this.nameLabel.Size = new System.Drawing.Size(59, 17);
            this.nameLabel.TabIndex = 23;
            this.nameLabel.Text = Resources3.StringTable.GetString2(195696);
            // 
            // valueLabel
            // 
            this.valueLabel.AutoSize = true;
            this.valueLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.valueLabel.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.valueLabel.Location = new System.Drawing.Point(298, 23);
            this.valueLabel.Name = Resources3.StringTable.GetString2(146602);
            this.valueLabel.Size = new System.Drawing.Size(68, 17);
            this.valueLabel.TabIndex = 23;
            this.valueLabel.Text = Resources3.StringTable.GetString2(186678);
            // 
            // pictureFilesBox
            // 
            this.pictureFilesBox.Location = new System.Drawing.Point(296, 46);
            this.pictureFilesBox.Multiline = true;
            this.pictureFilesBox.Name = Resources3.StringTable.GetString2(186692);
            this.pictureFilesBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.pictureFilesBox.Size = new System.Drawing.Size(235, 101);
            this.pictureFilesBox.TabIndex = 22;
            this.pictureFilesBox.WordWrap = false;
            // 
            // previewButton
            // 
            this.previewButton.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.Cancel;
            this.previewButton.Location = new System.Drawing.Point(411, 17);
            this.previewButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.previewButton.Name = Resources3.StringTable.GetString2(186628);
            this.previewButton.Size = new System.Drawing.Size(120, 23);
            this.previewButton.TabIndex = 15;
            this.previewButton.Text = Resources3.StringTable.GetString2(186656);
            // 
            // moveUpButton
            // 
            this.moveUpButton.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.WhiteBlack;
            this.moveUpButton.Location = new System.Drawing.Point(279, 154);
            this.moveUpButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.moveUpButton.Name = Resources3.StringTable.GetString2(195710);
            this.moveUpButton.Size = new System.Drawing.Size(126, 28);
            this.moveUpButton.TabIndex = 15;
            this.moveUpButton.Text = Resources3.StringTable.GetString2(195736);
            // 
            // moveDownButton
            // 
            this.moveDownButton.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.WhiteBlack;
            this.moveDownButton.Location = new System.Drawing.Point(155, 154);
            this.moveDownButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.moveDownButton.Name = Resources3.StringTable.GetString2(195756);
            this.moveDownButton.Size = new System.Drawing.Size(116, 28);
            this.moveDownButton.TabIndex = 24;
            this.moveDownButton.Text = Resources3.StringTable.GetString2(195784);
            // 
            // listGroup
            // 
            this.listGroup.Controls.Add(this.animationTree);
            this.listGroup.Controls.Add(this.selectAllButton);
            this.listGroup.Controls.Add(this.clearButton);
            this.listGroup.Controls.Add(this.importButton);
            this.listGroup.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.listGroup.Location = new System.Drawing.Point(26, 18);
            this.listGroup.Name = Resources3.StringTable.GetString2(145354);
            this.listGroup.Size = new System.Drawing.Size(331, 504);
            this.listGroup.TabIndex = 13;
            this.listGroup.TabStop = false;
            this.listGroup.Text = Resources3.StringTable.GetString2(195804);
            // 
            // selectAllButton
            // 
            this.selectAllButton.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.Cancel;
            this.selectAllButton.Location = new System.Drawing.Point(222, 463);
            this.selectAllButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.selectAllButton.Name = Resources3.StringTable.GetString2(195820);
            this.selectAllButton.Size = new System.Drawing.Size(102, 28);
            this.selectAllButton.TabIndex = 15;
            this.selectAllButton.Text = Resources3.StringTable.GetString2(195850);
            // 
            // effectGroup
            // 
            this.effectGroup.Controls.Add(this.previewButton);
            this.effectGroup.Controls.Add(this.moveDownButton);
            this.effectGroup.Controls.Add(this.nameLabel);
            this.effectGroup.Controls.Add(this.valueLabel);
            this.effectGroup.Controls.Add(this.moveUpButton);
            this.effectGroup.Controls.Add(this.nameTextBox);
            this.effectGroup.Controls.Add(this.pictureFilesBox);
            this.effectGroup.Controls.Add(this.browseButton);
            this.effectGroup.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.effectGroup.Location = new System.Drawing.Point(762, 327);
            this.effectGroup.Name = Resources3.StringTable.GetString2(145738);
            this.effectGroup.Size = new System.Drawing.Size(537, 198);
            this.effectGroup.TabIndex = 13;
            this.effectGroup.TabStop = false;
            this.effectGroup.Text = Resources3.StringTable.GetString2(195866);
            // 
            // infoButton
            // 
            this.infoButton.DrawBottomLine = true;
            this.infoButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.infoButton.DrawLeftLine = true;
            this.infoButton.DrawRightLine = true;
            this.infoButton.DrawTopLine = true;
            this.infoButton.ShowBorder = false;
            this.infoButton.BorderWidth = ((byte)(2));
            this.infoButton.Controls.Add(this.listGroup);
            this.infoButton.Controls.Add(this.treeGroup);
            this.infoButton.Controls.Add(this.timingGroup);
            this.infoButton.Controls.Add(this.effectGroup);
            this.infoButton.Controls.Add(this.progressLabel);
            this.infoButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infoButton.Location = new System.Drawing.Point(0, 31);
            this.infoButton.Name = Resources3.StringTable.GetString2(176708);
            this.infoButton.BottomBorderOffset = 0;
            this.infoButton.RightBorderOffset = 0;
            this.infoButton.Size = new System.Drawing.Size(1322, 565);
            this.infoButton.TabIndex = 25;
            // 
            // timingGroup
            // 
            this.timingGroup.Controls.Add(this.timeline);
            this.timingGroup.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.timingGroup.Location = new System.Drawing.Point(759, 18);
            this.timingGroup.Margin = new System.Windows.Forms.Padding(6);
            this.timingGroup.Name = Resources3.StringTable.GetString2(145934);
            this.timingGroup.Size = new System.Drawing.Size(540, 303);
            this.timingGroup.TabIndex = 13;
            this.timingGroup.TabStop = false;
            this.timingGroup.Text = Resources3.StringTable.GetString2(195880);
            // 
            // timeline
            // 
            this.timeline.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timeline.Location = new System.Drawing.Point(3, 19);
            this.timeline.Margin = new System.Windows.Forms.Padding(10);
            this.timeline.MinimumSize = new System.Drawing.Size(20, 20);
            this.timeline.Name = Resources3.StringTable.GetString2(195896);
            this.timeline.ScrollBarsEnabled = false;
            this.timeline.Size = new System.Drawing.Size(534, 281);
            this.timeline.TabIndex = 16;
            // 
            // FlashAnimationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1322, 596);
            this.Controls.Add(this.infoButton);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = Resources3.StringTable.GetString2(195934);
            this.Text = Resources3.StringTable.GetString2(195964);
            this.TopMost = true;
            this.Controls.SetChildIndex(this.infoButton, 0);
            this.treeGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.previewBox)).EndInit();
            this.detailTabs.ResumeLayout(false);
            this.generalTab.ResumeLayout(false);
            this.stopPictureButton.ResumeLayout(false);
            this.stopPictureButton.PerformLayout();
            this.effectsTab.ResumeLayout(false);
            this.resetButton.ResumeLayout(false);
            this.resetButton.PerformLayout();
            this.motionTab.ResumeLayout(false);
            this.slideShowButton.ResumeLayout(false);
            this.slideShowButton.PerformLayout();
            this.picturePage.ResumeLayout(false);
            this.previewPictureButton.ResumeLayout(false);
            this.previewPictureButton.PerformLayout();
            this.shapePage.ResumeLayout(false);
            this.helpButton.ResumeLayout(false);
            this.helpButton.PerformLayout();
            this.treeContextMenu.ResumeLayout(false);
            this.listGroup.ResumeLayout(false);
            this.effectGroup.ResumeLayout(false);
            this.effectGroup.PerformLayout();
            this.infoButton.ResumeLayout(false);
            this.infoButton.PerformLayout();
            this.timingGroup.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
