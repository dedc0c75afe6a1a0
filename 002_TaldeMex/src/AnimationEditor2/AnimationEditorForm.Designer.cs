namespace AnimationEditor2
{
    internal partial class AnimationEditorForm : App.Common.TitleBarForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.useButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.animationTree = new System.Windows.Forms.TreeView();
            this.settingsGroup = new System.Windows.Forms.GroupBox();
            this.previewBox = new System.Windows.Forms.PictureBox();
            this.detailTabs = new StyledTabControls.StyledTabControl();
            this.styleTab = new System.Windows.Forms.TabPage();
            this.stylePanel = new App.Layout.DesignPanel();
            this.styleTypeChoice = new global::Controls.FlatComboBox();
            this.styleTextQtyBox = new Controls2.NumericUpDown2();
            this.stylePictureQtyBox = new Controls2.NumericUpDown2();
            this.stylePictureQtyLabel = new Labels.DefaultLabel();
            this.styleTextQtyLabel = new Labels.DefaultLabel();
            this.styleNameBox = new App.TextInput.PlaceholderTextBox();
            this.styleTypeLabel = new Labels.DefaultLabel();
            this.styleNameLabel = new Labels.DefaultLabel();
            this.slideTab = new System.Windows.Forms.TabPage();
            this.slidePanel = new App.Layout.DesignPanel();
            this.advanceOnTimeCheck = new SyvoMex.AnimCheckBox();
            this.advanceTimeBox = new App.TextInput.PlaceholderTextBox();
            this.slideNameBox = new App.TextInput.PlaceholderTextBox();
            this.slideNameLabel = new Labels.DefaultLabel();
            this.slideTypeChoice = new global::Controls.FlatComboBox();
            this.advanceTimeUnitLabel = new Labels.DefaultLabel();
            this.advanceLabel = new Labels.DefaultLabel();
            this.slideTypeLabel = new Labels.DefaultLabel();
            this.textTab = new System.Windows.Forms.TabPage();
            this.textPanel = new App.Layout.DesignPanel();
            this.moveModeCombo = new global::Controls.FlatComboBox();
            this.dividedEquallyCheck = new SyvoMex.AnimCheckBox();
            this.autoStartCheckBox = new SyvoMex.AnimCheckBox();
            this.fixedSizeCheck = new SyvoMex.AnimCheckBox();
            this.autoSizeCheck = new SyvoMex.AnimCheckBox();
            this.wordSplitCheck = new SyvoMex.AnimCheckBox();
            this.wordNumBox = new App.TextInput.PlaceholderTextBox();
            this.wordStartBox = new App.TextInput.PlaceholderTextBox();
            this.shapeTextBox = new App.TextInput.PlaceholderTextBox();
            this.textIndexBox = new App.TextInput.PlaceholderTextBox();
            this.wordNumSuffixLabel = new Labels.DefaultLabel();
            this.wordStartSuffixLabel = new Labels.DefaultLabel();
            this.textIndexSuffixLabel = new Labels.DefaultLabel();
            this.shapeTextLabel = new Labels.DefaultLabel();
            this.textIndexLabel = new Labels.DefaultLabel();
            this.wordSplitHintLabel = new Labels.DefaultLabel();
            this.optionsLabel = new Labels.DefaultLabel();
            this.moveModeLabel = new Labels.DefaultLabel();
            this.hintLabel = new Labels.DefaultLabel();
            this.titleLabel = new Labels.DefaultLabel();
            this.pictureTab = new System.Windows.Forms.TabPage();
            this.picturePanel = new App.Layout.DesignPanel();
            this.clearButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.effectChoice = new global::Controls.FlatComboBox();
            this.effectLabel = new Labels.DefaultLabel();
            this.repeatMoveChoice = new global::Controls.FlatComboBox();
            this.repeatMoveLabel = new Labels.DefaultLabel();
            this.repeatMaxTimesBox = new App.TextInput.PlaceholderTextBox();
            this.groupIdBox = new App.TextInput.PlaceholderTextBox();
            this.pictureIndexBox = new App.TextInput.PlaceholderTextBox();
            this.pictureIndexSuffixLabel = new Labels.DefaultLabel();
            this.repeatMaxTimesLabel = new Labels.DefaultLabel();
            this.groupIdLabel = new Labels.DefaultLabel();
            this.pictureLabel = new Labels.DefaultLabel();
            this.pictureIndexLabel = new Labels.DefaultLabel();
            this.isRepeatCheck = new SyvoMex.AnimCheckBox();
            this.randomPicCheck = new SyvoMex.AnimCheckBox();
            this.shapeTab = new System.Windows.Forms.TabPage();
            this.shapePanel = new App.Layout.DesignPanel();
            this.backMusicCheck = new SyvoMex.AnimCheckBox();
            this.pictureShapeCheck = new SyvoMex.AnimCheckBox();
            this.textShapeCheck = new SyvoMex.AnimCheckBox();
            this.shapeTypeChoice = new global::Controls.FlatComboBox();
            this.shapeWidthLabel = new Labels.DefaultLabel();
            this.shapeTypeLabel = new Labels.DefaultLabel();
            this.shapeKindLabel = new Labels.DefaultLabel();
            this.busyIndicator = new Labels.DefaultLabel();
            this.stopButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.treeContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mergeWithPreviousMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitStyleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshStyleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.deleteShapeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restoreShapeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitTextEvenlyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.assignTextIndexesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sequentialPictureIndexMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.samePictureIndexMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.durationBox = new System.Windows.Forms.TextBox();
            this.editButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.durationLabel = new System.Windows.Forms.Label();
            this.pathsLabel = new System.Windows.Forms.Label();
            this.pathsBox = new System.Windows.Forms.TextBox();
            this.browseButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.addButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.removeButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.listGroup = new System.Windows.Forms.GroupBox();
            this.resetButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.refreshGroup = new System.Windows.Forms.GroupBox();
            this.mainPanel = new App.Layout.DesignPanel();
            this.settingsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.previewBox)).BeginInit();
            this.detailTabs.SuspendLayout();
            this.styleTab.SuspendLayout();
            this.stylePanel.SuspendLayout();
            this.slideTab.SuspendLayout();
            this.slidePanel.SuspendLayout();
            this.textTab.SuspendLayout();
            this.textPanel.SuspendLayout();
            this.pictureTab.SuspendLayout();
            this.picturePanel.SuspendLayout();
            this.shapeTab.SuspendLayout();
            this.shapePanel.SuspendLayout();
            this.treeContextMenu.SuspendLayout();
            this.listGroup.SuspendLayout();
            this.refreshGroup.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ExitButton
            // 
            this.ExitButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.ExitButton.FlatAppearance.BorderSize = 0;
            this.ExitButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ExitButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // 
            // useButton
            // 
            this.useButton.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.White;
            this.useButton.Location = new System.Drawing.Point(12, 468);
            this.useButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.useButton.Name = "BtnSelect";
            this.useButton.Size = new System.Drawing.Size(100, 28);
            this.useButton.TabIndex = 2;
            this.useButton.Text = "Kullan";
            // 
            // animationTree
            // 
            this.animationTree.AllowDrop = true;
            this.animationTree.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.animationTree.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.animationTree.ItemHeight = 20;
            this.animationTree.Location = new System.Drawing.Point(10, 22);
            this.animationTree.Name = "TrvTransition";
            this.animationTree.ShowNodeToolTips = true;
            this.animationTree.Size = new System.Drawing.Size(335, 439);
            this.animationTree.TabIndex = 11;
            // 
            // settingsGroup
            // 
            this.settingsGroup.Controls.Add(this.previewBox);
            this.settingsGroup.Controls.Add(this.detailTabs);
            this.settingsGroup.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.settingsGroup.Location = new System.Drawing.Point(388, 23);
            this.settingsGroup.Name = "GrbEdit";
            this.settingsGroup.Size = new System.Drawing.Size(390, 508);
            this.settingsGroup.TabIndex = 13;
            this.settingsGroup.TabStop = false;
            this.settingsGroup.Text = "Ayarlar";
            // 
            // previewBox
            // 
            this.previewBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.previewBox.Location = new System.Drawing.Point(3, 18);
            this.previewBox.Name = "PctPreview";
            this.previewBox.Size = new System.Drawing.Size(384, 212);
            this.previewBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.previewBox.TabIndex = 0;
            this.previewBox.TabStop = false;
            // 
            // detailTabs
            // 
            this.detailTabs.AutoAdjustWidth = true;
            this.detailTabs.Controls.Add(this.styleTab);
            this.detailTabs.Controls.Add(this.slideTab);
            this.detailTabs.Controls.Add(this.textTab);
            this.detailTabs.Controls.Add(this.pictureTab);
            this.detailTabs.Controls.Add(this.shapeTab);
            this.detailTabs.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.detailTabs.ItemSize = new System.Drawing.Size(60, 25);
            this.detailTabs.SetItemOffset(0);
            this.detailTabs.SetLeftPadding(12);
            this.detailTabs.Location = new System.Drawing.Point(4, 233);
            this.detailTabs.Margin = new System.Windows.Forms.Padding(0);
            this.detailTabs.MinItemWidth = 40;
            this.detailTabs.Name = "TabEdit";
            this.detailTabs.Padding = new System.Drawing.Point(1, 0);
            this.detailTabs.SelectedIndex = 0;
            this.detailTabs.SelectedTabFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.detailTabs.ShowBorder = false;
            this.detailTabs.Size = new System.Drawing.Size(384, 271);
            this.detailTabs.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.detailTabs.BottomBorderColor = System.Drawing.Color.White;
            this.detailTabs.BottomBorderLeftMargin = 30;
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
            this.detailTabs.TabPageLineWidth = 0;
            this.detailTabs.TextSpacing = 6;
            // 
            // styleTab
            // 
            this.styleTab.Controls.Add(this.stylePanel);
            this.styleTab.Location = new System.Drawing.Point(4, 29);
            this.styleTab.Margin = new System.Windows.Forms.Padding(0);
            this.styleTab.Name = "tabEfect";
            this.styleTab.Size = new System.Drawing.Size(376, 238);
            this.styleTab.TabIndex = 0;
            this.styleTab.Text = "Animasyon";
            this.styleTab.UseVisualStyleBackColor = true;
            // 
            // stylePanel
            // 
            this.stylePanel.DrawBottomLine = true;
            this.stylePanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.stylePanel.DrawLeftLine = true;
            this.stylePanel.DrawRightLine = true;
            this.stylePanel.DrawTopLine = false;
            this.stylePanel.ShowBorder = true;
            this.stylePanel.BorderWidth = 2;
            this.stylePanel.Controls.Add(this.styleTypeChoice);
            this.stylePanel.Controls.Add(this.styleTextQtyBox);
            this.stylePanel.Controls.Add(this.stylePictureQtyBox);
            this.stylePanel.Controls.Add(this.stylePictureQtyLabel);
            this.stylePanel.Controls.Add(this.styleTextQtyLabel);
            this.stylePanel.Controls.Add(this.styleNameBox);
            this.stylePanel.Controls.Add(this.styleTypeLabel);
            this.stylePanel.Controls.Add(this.styleNameLabel);
            this.stylePanel.VerticalLines = Resources3.StringTable.GetString2(149760);
            this.stylePanel.HorizontalLines = Resources3.StringTable.GetString2(192902);
            this.stylePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stylePanel.Location = new System.Drawing.Point(0, 0);
            this.stylePanel.Margin = new System.Windows.Forms.Padding(0);
            this.stylePanel.Name = "panel8";
            this.stylePanel.BottomBorderOffset = 0;
            this.stylePanel.RightBorderOffset = 0;
            this.stylePanel.Size = new System.Drawing.Size(376, 238);
            this.stylePanel.TabIndex = 10;
            // 
            // styleTypeChoice
            // 
            this.styleTypeChoice.AutoCompleteCustomSource.AddRange(new string[] {
            "Smaller",
            "Larger",
            "Left to Right"});
            this.styleTypeChoice.BackColor = System.Drawing.Color.White;
            this.styleTypeChoice.SetTag(null);
            this.styleTypeChoice.HoverBorderColor = System.Drawing.Color.Red;
            this.styleTypeChoice.BorderColor = System.Drawing.Color.DarkGray;
            this.styleTypeChoice.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.styleTypeChoice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.styleTypeChoice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.styleTypeChoice.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.styleTypeChoice.ForeColor = System.Drawing.Color.Black;
            this.styleTypeChoice.FormattingEnabled = true;
            this.styleTypeChoice.SetArrowColor(System.Drawing.Color.Black);
            this.styleTypeChoice.SetItemHeight(15);
            this.styleTypeChoice.Location = new System.Drawing.Point(86, 68);
            this.styleTypeChoice.MaxDropDownItems = 12;
            this.styleTypeChoice.Name = "CmbEfMode";
            this.styleTypeChoice.SetHighlightColor(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234))))));
            this.styleTypeChoice.Size = new System.Drawing.Size(170, 21);
            this.styleTypeChoice.TabIndex = 59;
            // 
            // styleTextQtyBox
            // 
            this.styleTextQtyBox.BoundControl = null;
            this.styleTextQtyBox.SetTagValue(null);
            this.styleTextQtyBox.LayoutType = Controls2.NumericUpDown2.LayoutKind.Flat;
            this.styleTextQtyBox.DecimalPlaces = 0;
            this.styleTextQtyBox.Enabled = false;
            this.styleTextQtyBox.ShowUnit = false;
            this.styleTextQtyBox.SetHideSelection(true);
            this.styleTextQtyBox.StepSize = 1F;
            this.styleTextQtyBox.ValueType = App.Controls2.NumericTextBox.InputType.Integer;
            this.styleTextQtyBox.Location = new System.Drawing.Point(87, 43);
            this.styleTextQtyBox.Margin = new System.Windows.Forms.Padding(1);
            this.styleTextQtyBox.MaximumValue = 2147483647D;
            this.styleTextQtyBox.SetMaxLength(32767);
            this.styleTextQtyBox.MinimumValue = 0D;
            this.styleTextQtyBox.MinimumSize = new System.Drawing.Size(0, 18);
            this.styleTextQtyBox.MixedState = false;
            this.styleTextQtyBox.SetMultiline(true);
            this.styleTextQtyBox.Name = Resources3.StringTable.GetString2(192976);
            this.styleTextQtyBox.Size = new System.Drawing.Size(70, 21);
            this.styleTextQtyBox.UnitSuffix = "";
            this.styleTextQtyBox.TabIndex = 15;
            this.styleTextQtyBox.Text = "0";
            this.styleTextQtyBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.styleTextQtyBox.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // stylePictureQtyBox
            // 
            this.stylePictureQtyBox.BoundControl = null;
            this.stylePictureQtyBox.SetTagValue(null);
            this.stylePictureQtyBox.LayoutType = Controls2.NumericUpDown2.LayoutKind.Flat;
            this.stylePictureQtyBox.DecimalPlaces = 0;
            this.stylePictureQtyBox.Enabled = false;
            this.stylePictureQtyBox.ShowUnit = false;
            this.stylePictureQtyBox.SetHideSelection(true);
            this.stylePictureQtyBox.StepSize = 1F;
            this.stylePictureQtyBox.ValueType = App.Controls2.NumericTextBox.InputType.Integer;
            this.stylePictureQtyBox.Location = new System.Drawing.Point(261, 43);
            this.stylePictureQtyBox.Margin = new System.Windows.Forms.Padding(1);
            this.stylePictureQtyBox.MaximumValue = 2147483647D;
            this.stylePictureQtyBox.SetMaxLength(32767);
            this.stylePictureQtyBox.MinimumValue = 0D;
            this.stylePictureQtyBox.MinimumSize = new System.Drawing.Size(0, 18);
            this.stylePictureQtyBox.MixedState = false;
            this.stylePictureQtyBox.SetMultiline(true);
            this.stylePictureQtyBox.Name = Resources3.StringTable.GetString2(193012);
            this.stylePictureQtyBox.Size = new System.Drawing.Size(70, 21);
            this.stylePictureQtyBox.UnitSuffix = "";
            this.stylePictureQtyBox.TabIndex = 16;
            this.stylePictureQtyBox.Text = "0";
            this.stylePictureQtyBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.stylePictureQtyBox.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // stylePictureQtyLabel
            // 
            this.stylePictureQtyLabel.BackColor = System.Drawing.Color.Transparent;
            this.stylePictureQtyLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.stylePictureQtyLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.stylePictureQtyLabel.Location = new System.Drawing.Point(191, 44);
            this.stylePictureQtyLabel.Name = "LblHeight";
            this.stylePictureQtyLabel.Size = new System.Drawing.Size(65, 18);
            this.stylePictureQtyLabel.TabIndex = 13;
            this.stylePictureQtyLabel.Text = "Yükseklik:";
            this.stylePictureQtyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // styleTextQtyLabel
            // 
            this.styleTextQtyLabel.BackColor = System.Drawing.Color.Transparent;
            this.styleTextQtyLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.styleTextQtyLabel.ForeColor = System.Drawing.Color.Black;
            this.styleTextQtyLabel.Location = new System.Drawing.Point(20, 44);
            this.styleTextQtyLabel.Name = "LblWidth";
            this.styleTextQtyLabel.Size = new System.Drawing.Size(65, 18);
            this.styleTextQtyLabel.TabIndex = 14;
            this.styleTextQtyLabel.Text = "Genişlik:";
            this.styleTextQtyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // styleNameBox
            // 
            this.styleNameBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.styleNameBox.PlaceholderText = null;
            this.styleNameBox.PlaceholderColor = System.Drawing.Color.DarkGray;
            this.styleNameBox.Font = new System.Drawing.Font("Arial", 9F);
            this.styleNameBox.Location = new System.Drawing.Point(86, 16);
            this.styleNameBox.Name = "TxtActionName";
            this.styleNameBox.ShowBorder = true;
            this.styleNameBox.Size = new System.Drawing.Size(245, 23);
            this.styleNameBox.TabIndex = 4;
            this.styleNameBox.CenterVertically = true;
            this.styleNameBox.AllowNewLine = true;
            // 
            // styleTypeLabel
            // 
            this.styleTypeLabel.BackColor = System.Drawing.Color.Transparent;
            this.styleTypeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.styleTypeLabel.Location = new System.Drawing.Point(22, 71);
            this.styleTypeLabel.Name = "LblHeight";
            this.styleTypeLabel.Size = new System.Drawing.Size(63, 17);
            this.styleTypeLabel.TabIndex = 3;
            this.styleTypeLabel.Text = "Direction:";
            this.styleTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // styleNameLabel
            // 
            this.styleNameLabel.BackColor = System.Drawing.Color.Transparent;
            this.styleNameLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.styleNameLabel.Location = new System.Drawing.Point(20, 18);
            this.styleNameLabel.Name = "LblWidth";
            this.styleNameLabel.Size = new System.Drawing.Size(63, 17);
            this.styleNameLabel.TabIndex = 3;
            this.styleNameLabel.Text = "İsim:";
            this.styleNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // slideTab
            // 
            this.slideTab.Controls.Add(this.slidePanel);
            this.slideTab.Location = new System.Drawing.Point(4, 29);
            this.slideTab.Margin = new System.Windows.Forms.Padding(0);
            this.slideTab.Name = "tabFade";
            this.slideTab.Size = new System.Drawing.Size(376, 238);
            this.slideTab.TabIndex = 1;
            this.slideTab.Text = "Geçiş";
            this.slideTab.UseVisualStyleBackColor = true;
            // 
            // slidePanel
            // 
            this.slidePanel.DrawBottomLine = true;
            this.slidePanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.slidePanel.DrawLeftLine = true;
            this.slidePanel.DrawRightLine = true;
            this.slidePanel.DrawTopLine = false;
            this.slidePanel.ShowBorder = true;
            this.slidePanel.BorderWidth = 2;
            this.slidePanel.Controls.Add(this.advanceOnTimeCheck);
            this.slidePanel.Controls.Add(this.advanceTimeBox);
            this.slidePanel.Controls.Add(this.slideNameBox);
            this.slidePanel.Controls.Add(this.slideNameLabel);
            this.slidePanel.Controls.Add(this.slideTypeChoice);
            this.slidePanel.Controls.Add(this.advanceTimeUnitLabel);
            this.slidePanel.Controls.Add(this.advanceLabel);
            this.slidePanel.Controls.Add(this.slideTypeLabel);
            this.slidePanel.VerticalLines = Resources3.StringTable.GetString2(149760);
            this.slidePanel.HorizontalLines = Resources3.StringTable.GetString2(193156);
            this.slidePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slidePanel.Location = new System.Drawing.Point(0, 0);
            this.slidePanel.Margin = new System.Windows.Forms.Padding(0);
            this.slidePanel.Name = "panel7";
            this.slidePanel.BottomBorderOffset = 0;
            this.slidePanel.RightBorderOffset = 0;
            this.slidePanel.Size = new System.Drawing.Size(376, 238);
            this.slidePanel.TabIndex = 11;
            // 
            // advanceOnTimeCheck
            // 
            this.advanceOnTimeCheck.AutoSize = true;
            this.advanceOnTimeCheck.BackColor = System.Drawing.Color.Transparent;
            this.advanceOnTimeCheck.BindData = null;
            this.advanceOnTimeCheck.BRectangle = true;
            this.advanceOnTimeCheck.Font = new System.Drawing.Font("Arial", 9F);
            this.advanceOnTimeCheck.Location = new System.Drawing.Point(90, 79);
            this.advanceOnTimeCheck.Name = "CboDephTexture";
            this.advanceOnTimeCheck.Size = new System.Drawing.Size(51, 21);
            this.advanceOnTimeCheck.TabIndex = 60;
            this.advanceOnTimeCheck.Text = "倍数";
            this.advanceOnTimeCheck.UseVisualStyleBackColor = false;
            // 
            // advanceTimeBox
            // 
            this.advanceTimeBox.AcceptsReturn = true;
            this.advanceTimeBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.advanceTimeBox.PlaceholderText = null;
            this.advanceTimeBox.PlaceholderColor = System.Drawing.Color.DarkGray;
            this.advanceTimeBox.Font = new System.Drawing.Font("Arial", 9F);
            this.advanceTimeBox.Location = new System.Drawing.Point(147, 77);
            this.advanceTimeBox.Name = "TxtMaskTxtNew";
            this.advanceTimeBox.ShowBorder = true;
            this.advanceTimeBox.Size = new System.Drawing.Size(113, 23);
            this.advanceTimeBox.TabIndex = 59;
            this.advanceTimeBox.CenterVertically = true;
            this.advanceTimeBox.AllowNewLine = false;
            this.advanceTimeBox.AddEnterPressedHandler(new System.EventHandler(this.RenameSlideClick));
            // 
            // slideNameBox
            // 
            this.slideNameBox.AcceptsReturn = true;
            this.slideNameBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.slideNameBox.PlaceholderText = null;
            this.slideNameBox.PlaceholderColor = System.Drawing.Color.DarkGray;
            this.slideNameBox.Font = new System.Drawing.Font("Arial", 9F);
            this.slideNameBox.Location = new System.Drawing.Point(90, 16);
            this.slideNameBox.Name = "TxtMaskTxt";
            this.slideNameBox.ShowBorder = true;
            this.slideNameBox.Size = new System.Drawing.Size(170, 23);
            this.slideNameBox.TabIndex = 59;
            this.slideNameBox.CenterVertically = true;
            this.slideNameBox.AllowNewLine = false;
            this.slideNameBox.AddEnterPressedHandler(new System.EventHandler(this.RenameSlideClick));
            // 
            // slideNameLabel
            // 
            this.slideNameLabel.BackColor = System.Drawing.Color.Transparent;
            this.slideNameLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.slideNameLabel.Location = new System.Drawing.Point(21, 15);
            this.slideNameLabel.Name = "LblMaskTxt";
            this.slideNameLabel.Size = new System.Drawing.Size(63, 17);
            this.slideNameLabel.TabIndex = 58;
            this.slideNameLabel.Text = "避让:";
            this.slideNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // slideTypeChoice
            // 
            this.slideTypeChoice.AutoCompleteCustomSource.AddRange(new string[] {
            "Smaller",
            "Larger",
            "Left to Right"});
            this.slideTypeChoice.BackColor = System.Drawing.Color.White;
            this.slideTypeChoice.SetTag(null);
            this.slideTypeChoice.HoverBorderColor = System.Drawing.Color.Red;
            this.slideTypeChoice.BorderColor = System.Drawing.Color.DarkGray;
            this.slideTypeChoice.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.slideTypeChoice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.slideTypeChoice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.slideTypeChoice.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.slideTypeChoice.ForeColor = System.Drawing.Color.Black;
            this.slideTypeChoice.FormattingEnabled = true;
            this.slideTypeChoice.SetArrowColor(System.Drawing.Color.Black);
            this.slideTypeChoice.SetItemHeight(15);
            this.slideTypeChoice.Location = new System.Drawing.Point(90, 47);
            this.slideTypeChoice.MaxDropDownItems = 12;
            this.slideTypeChoice.Name = "CmbMskType";
            this.slideTypeChoice.SetHighlightColor(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234))))));
            this.slideTypeChoice.Size = new System.Drawing.Size(170, 21);
            this.slideTypeChoice.TabIndex = 57;
            // 
            // advanceTimeUnitLabel
            // 
            this.advanceTimeUnitLabel.BackColor = System.Drawing.Color.Transparent;
            this.advanceTimeUnitLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.advanceTimeUnitLabel.Location = new System.Drawing.Point(266, 80);
            this.advanceTimeUnitLabel.Name = "LblMaskBak";
            this.advanceTimeUnitLabel.Size = new System.Drawing.Size(20, 17);
            this.advanceTimeUnitLabel.TabIndex = 56;
            this.advanceTimeUnitLabel.Text = "路径:";
            this.advanceTimeUnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // advanceLabel
            // 
            this.advanceLabel.BackColor = System.Drawing.Color.Transparent;
            this.advanceLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.advanceLabel.Location = new System.Drawing.Point(21, 80);
            this.advanceLabel.Name = "LblMaskCor";
            this.advanceLabel.Size = new System.Drawing.Size(59, 17);
            this.advanceLabel.TabIndex = 56;
            this.advanceLabel.Text = "深度纹理:";
            this.advanceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // slideTypeLabel
            // 
            this.slideTypeLabel.BackColor = System.Drawing.Color.Transparent;
            this.slideTypeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.slideTypeLabel.Location = new System.Drawing.Point(21, 48);
            this.slideTypeLabel.Name = "LblMaskTyp";
            this.slideTypeLabel.Size = new System.Drawing.Size(63, 17);
            this.slideTypeLabel.TabIndex = 56;
            this.slideTypeLabel.Text = "类型:";
            this.slideTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textTab
            // 
            this.textTab.Controls.Add(this.textPanel);
            this.textTab.Location = new System.Drawing.Point(4, 29);
            this.textTab.Margin = new System.Windows.Forms.Padding(0);
            this.textTab.Name = "tabAudio";
            this.textTab.Size = new System.Drawing.Size(376, 238);
            this.textTab.TabIndex = 3;
            this.textTab.Text = "声音";
            this.textTab.UseVisualStyleBackColor = true;
            // 
            // textPanel
            // 
            this.textPanel.DrawBottomLine = true;
            this.textPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.textPanel.DrawLeftLine = true;
            this.textPanel.DrawRightLine = true;
            this.textPanel.DrawTopLine = false;
            this.textPanel.ShowBorder = true;
            this.textPanel.BorderWidth = 2;
            this.textPanel.Controls.Add(this.moveModeCombo);
            this.textPanel.Controls.Add(this.dividedEquallyCheck);
            this.textPanel.Controls.Add(this.autoStartCheckBox);
            this.textPanel.Controls.Add(this.fixedSizeCheck);
            this.textPanel.Controls.Add(this.autoSizeCheck);
            this.textPanel.Controls.Add(this.wordSplitCheck);
            this.textPanel.Controls.Add(this.wordNumBox);
            this.textPanel.Controls.Add(this.wordStartBox);
            this.textPanel.Controls.Add(this.shapeTextBox);
            this.textPanel.Controls.Add(this.textIndexBox);
            this.textPanel.Controls.Add(this.wordNumSuffixLabel);
            this.textPanel.Controls.Add(this.wordStartSuffixLabel);
            this.textPanel.Controls.Add(this.textIndexSuffixLabel);
            this.textPanel.Controls.Add(this.shapeTextLabel);
            this.textPanel.Controls.Add(this.textIndexLabel);
            this.textPanel.Controls.Add(this.wordSplitHintLabel);
            this.textPanel.Controls.Add(this.optionsLabel);
            this.textPanel.Controls.Add(this.moveModeLabel);
            this.textPanel.Controls.Add(this.hintLabel);
            this.textPanel.Controls.Add(this.titleLabel);
            this.textPanel.VerticalLines = Resources3.StringTable.GetString2(149760);
            this.textPanel.HorizontalLines = Resources3.StringTable.GetString2(193402);
            this.textPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textPanel.Location = new System.Drawing.Point(0, 0);
            this.textPanel.Margin = new System.Windows.Forms.Padding(0);
            this.textPanel.Name = "panel10";
            this.textPanel.BottomBorderOffset = 0;
            this.textPanel.RightBorderOffset = 0;
            this.textPanel.Size = new System.Drawing.Size(376, 238);
            this.textPanel.TabIndex = 9;
            // 
            // moveModeCombo
            // 
            this.moveModeCombo.AutoCompleteCustomSource.AddRange(new string[] {
            "Smaller",
            "Larger",
            "Left to Right"});
            this.moveModeCombo.BackColor = System.Drawing.Color.White;
            this.moveModeCombo.SetTag(null);
            this.moveModeCombo.HoverBorderColor = System.Drawing.Color.Red;
            this.moveModeCombo.BorderColor = System.Drawing.Color.DarkGray;
            this.moveModeCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.moveModeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.moveModeCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.moveModeCombo.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.moveModeCombo.ForeColor = System.Drawing.Color.Black;
            this.moveModeCombo.FormattingEnabled = true;
            this.moveModeCombo.SetArrowColor(System.Drawing.Color.Black);
            this.moveModeCombo.SetItemHeight(15);
            this.moveModeCombo.Location = new System.Drawing.Point(86, 145);
            this.moveModeCombo.MaxDropDownItems = 12;
            this.moveModeCombo.Name = "cboToBlendType";
            this.moveModeCombo.SetHighlightColor(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234))))));
            this.moveModeCombo.Size = new System.Drawing.Size(239, 21);
            this.moveModeCombo.TabIndex = 58;
            // 
            // dividedEquallyCheck
            // 
            this.dividedEquallyCheck.AutoSize = true;
            this.dividedEquallyCheck.BackColor = System.Drawing.Color.Transparent;
            this.dividedEquallyCheck.BindData = null;
            this.dividedEquallyCheck.BRectangle = true;
            this.dividedEquallyCheck.Font = new System.Drawing.Font("Arial", 9F);
            this.dividedEquallyCheck.Location = new System.Drawing.Point(261, 112);
            this.dividedEquallyCheck.Name = "BtnStop";
            this.dividedEquallyCheck.Size = new System.Drawing.Size(75, 21);
            this.dividedEquallyCheck.TabIndex = 6;
            this.dividedEquallyCheck.Text = "Stop/停止";
            this.dividedEquallyCheck.UseVisualStyleBackColor = false;
            // 
            // autoStartCheckBox
            // 
            this.autoStartCheckBox.AutoSize = true;
            this.autoStartCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.autoStartCheckBox.BindData = null;
            this.autoStartCheckBox.BRectangle = true;
            this.autoStartCheckBox.Font = new System.Drawing.Font("Arial", 9F);
            this.autoStartCheckBox.Location = new System.Drawing.Point(261, 78);
            this.autoStartCheckBox.Name = "BtnPlay";
            this.autoStartCheckBox.Size = new System.Drawing.Size(75, 21);
            this.autoStartCheckBox.TabIndex = 6;
            this.autoStartCheckBox.Text = "Play/播放";
            this.autoStartCheckBox.UseVisualStyleBackColor = false;
            // 
            // fixedSizeCheck
            // 
            this.fixedSizeCheck.AutoSize = true;
            this.fixedSizeCheck.BackColor = System.Drawing.Color.Transparent;
            this.fixedSizeCheck.BindData = null;
            this.fixedSizeCheck.BRectangle = true;
            this.fixedSizeCheck.Font = new System.Drawing.Font("Arial", 9F);
            this.fixedSizeCheck.Location = new System.Drawing.Point(179, 183);
            this.fixedSizeCheck.Name = "ChkLoop";
            this.fixedSizeCheck.Size = new System.Drawing.Size(75, 21);
            this.fixedSizeCheck.TabIndex = 6;
            this.fixedSizeCheck.Text = "Loop/重复";
            this.fixedSizeCheck.UseVisualStyleBackColor = false;
            // 
            // autoSizeCheck
            // 
            this.autoSizeCheck.AutoSize = true;
            this.autoSizeCheck.BackColor = System.Drawing.Color.Transparent;
            this.autoSizeCheck.BindData = null;
            this.autoSizeCheck.BRectangle = true;
            this.autoSizeCheck.Font = new System.Drawing.Font("Arial", 9F);
            this.autoSizeCheck.Location = new System.Drawing.Point(85, 183);
            this.autoSizeCheck.Name = "ChkSyn";
            this.autoSizeCheck.Size = new System.Drawing.Size(87, 21);
            this.autoSizeCheck.TabIndex = 7;
            this.autoSizeCheck.Text = "Synchro/同步";
            this.autoSizeCheck.UseVisualStyleBackColor = false;
            // 
            // wordSplitCheck
            // 
            this.wordSplitCheck.AutoSize = true;
            this.wordSplitCheck.BackColor = System.Drawing.Color.Transparent;
            this.wordSplitCheck.BindData = null;
            this.wordSplitCheck.BRectangle = true;
            this.wordSplitCheck.Font = new System.Drawing.Font("Arial", 9F);
            this.wordSplitCheck.Location = new System.Drawing.Point(261, 183);
            this.wordSplitCheck.Name = "ChkWait";
            this.wordSplitCheck.Size = new System.Drawing.Size(75, 21);
            this.wordSplitCheck.TabIndex = 5;
            this.wordSplitCheck.Text = "Wait/等待";
            this.wordSplitCheck.UseVisualStyleBackColor = false;
            // 
            // wordNumBox
            // 
            this.wordNumBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.wordNumBox.PlaceholderText = null;
            this.wordNumBox.PlaceholderColor = System.Drawing.Color.DarkGray;
            this.wordNumBox.Font = new System.Drawing.Font("Arial", 9F);
            this.wordNumBox.Location = new System.Drawing.Point(85, 111);
            this.wordNumBox.Name = "TxtCueMask";
            this.wordNumBox.ShowBorder = true;
            this.wordNumBox.Size = new System.Drawing.Size(120, 23);
            this.wordNumBox.TabIndex = 4;
            this.wordNumBox.CenterVertically = true;
            this.wordNumBox.AllowNewLine = true;
            // 
            // wordStartBox
            // 
            this.wordStartBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.wordStartBox.PlaceholderText = null;
            this.wordStartBox.PlaceholderColor = System.Drawing.Color.DarkGray;
            this.wordStartBox.Font = new System.Drawing.Font("Arial", 9F);
            this.wordStartBox.Location = new System.Drawing.Point(85, 77);
            this.wordStartBox.Name = "TxtCueBegin";
            this.wordStartBox.ShowBorder = true;
            this.wordStartBox.Size = new System.Drawing.Size(120, 23);
            this.wordStartBox.TabIndex = 4;
            this.wordStartBox.CenterVertically = true;
            this.wordStartBox.AllowNewLine = true;
            // 
            // shapeTextBox
            // 
            this.shapeTextBox.AcceptsReturn = true;
            this.shapeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.shapeTextBox.PlaceholderText = null;
            this.shapeTextBox.PlaceholderColor = System.Drawing.Color.DarkGray;
            this.shapeTextBox.Font = new System.Drawing.Font("Arial", 9F);
            this.shapeTextBox.Location = new System.Drawing.Point(85, 17);
            this.shapeTextBox.Name = "TxtLongName";
            this.shapeTextBox.ShowBorder = true;
            this.shapeTextBox.Size = new System.Drawing.Size(251, 23);
            this.shapeTextBox.TabIndex = 4;
            this.shapeTextBox.CenterVertically = true;
            this.shapeTextBox.AllowNewLine = false;
            this.shapeTextBox.AddEnterPressedHandler(new System.EventHandler(this.ShapeTextChanged));
            // 
            // textIndexBox
            // 
            this.textIndexBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textIndexBox.PlaceholderText = null;
            this.textIndexBox.PlaceholderColor = System.Drawing.Color.DarkGray;
            this.textIndexBox.Font = new System.Drawing.Font("Arial", 9F);
            this.textIndexBox.Location = new System.Drawing.Point(85, 43);
            this.textIndexBox.Name = "TxtCueType";
            this.textIndexBox.ShowBorder = true;
            this.textIndexBox.Size = new System.Drawing.Size(120, 23);
            this.textIndexBox.TabIndex = 4;
            this.textIndexBox.CenterVertically = true;
            this.textIndexBox.AllowNewLine = true;
            // 
            // wordNumSuffixLabel
            // 
            this.wordNumSuffixLabel.BackColor = System.Drawing.Color.Transparent;
            this.wordNumSuffixLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.wordNumSuffixLabel.Location = new System.Drawing.Point(208, 114);
            this.wordNumSuffixLabel.Name = "LblTime";
            this.wordNumSuffixLabel.Size = new System.Drawing.Size(51, 17);
            this.wordNumSuffixLabel.TabIndex = 3;
            this.wordNumSuffixLabel.Text = "总时间:";
            this.wordNumSuffixLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // wordStartSuffixLabel
            // 
            this.wordStartSuffixLabel.BackColor = System.Drawing.Color.Transparent;
            this.wordStartSuffixLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.wordStartSuffixLabel.Location = new System.Drawing.Point(208, 79);
            this.wordStartSuffixLabel.Name = "LblEndTime";
            this.wordStartSuffixLabel.Size = new System.Drawing.Size(54, 17);
            this.wordStartSuffixLabel.TabIndex = 3;
            this.wordStartSuffixLabel.Text = "结束时间:";
            this.wordStartSuffixLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textIndexSuffixLabel
            // 
            this.textIndexSuffixLabel.BackColor = System.Drawing.Color.Transparent;
            this.textIndexSuffixLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.textIndexSuffixLabel.Location = new System.Drawing.Point(208, 45);
            this.textIndexSuffixLabel.Name = "LblEnd";
            this.textIndexSuffixLabel.Size = new System.Drawing.Size(54, 17);
            this.textIndexSuffixLabel.TabIndex = 3;
            this.textIndexSuffixLabel.Text = "结束时间:";
            this.textIndexSuffixLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // shapeTextLabel
            // 
            this.shapeTextLabel.BackColor = System.Drawing.Color.Transparent;
            this.shapeTextLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.shapeTextLabel.Location = new System.Drawing.Point(19, 18);
            this.shapeTextLabel.Name = "LblFadeOut";
            this.shapeTextLabel.Size = new System.Drawing.Size(63, 17);
            this.shapeTextLabel.TabIndex = 3;
            this.shapeTextLabel.Text = "长名称:";
            this.shapeTextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textIndexLabel
            // 
            this.textIndexLabel.BackColor = System.Drawing.Color.Transparent;
            this.textIndexLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.textIndexLabel.Location = new System.Drawing.Point(31, 45);
            this.textIndexLabel.Name = "LblType";
            this.textIndexLabel.Size = new System.Drawing.Size(51, 17);
            this.textIndexLabel.TabIndex = 3;
            this.textIndexLabel.Text = "类型:";
            this.textIndexLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // wordSplitHintLabel
            // 
            this.wordSplitHintLabel.BackColor = System.Drawing.Color.Transparent;
            this.wordSplitHintLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.wordSplitHintLabel.Location = new System.Drawing.Point(89, 208);
            this.wordSplitHintLabel.Name = "LblSyn";
            this.wordSplitHintLabel.Size = new System.Drawing.Size(116, 17);
            this.wordSplitHintLabel.TabIndex = 3;
            this.wordSplitHintLabel.Text = "同步什么?";
            this.wordSplitHintLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // optionsLabel
            // 
            this.optionsLabel.BackColor = System.Drawing.Color.Transparent;
            this.optionsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.optionsLabel.Location = new System.Drawing.Point(14, 181);
            this.optionsLabel.Name = "LblOption";
            this.optionsLabel.Size = new System.Drawing.Size(68, 17);
            this.optionsLabel.TabIndex = 3;
            this.optionsLabel.Text = "选项:";
            this.optionsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // moveModeLabel
            // 
            this.moveModeLabel.BackColor = System.Drawing.Color.Transparent;
            this.moveModeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.moveModeLabel.Location = new System.Drawing.Point(19, 148);
            this.moveModeLabel.Name = "LblDb";
            this.moveModeLabel.Size = new System.Drawing.Size(63, 17);
            this.moveModeLabel.TabIndex = 3;
            this.moveModeLabel.Text = "音量Db:";
            this.moveModeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // hintLabel
            // 
            this.hintLabel.BackColor = System.Drawing.Color.Transparent;
            this.hintLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.hintLabel.Location = new System.Drawing.Point(19, 114);
            this.hintLabel.Name = "LblFadeIn";
            this.hintLabel.Size = new System.Drawing.Size(63, 17);
            this.hintLabel.TabIndex = 3;
            this.hintLabel.Text = "波函数:";
            this.hintLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // titleLabel
            // 
            this.titleLabel.BackColor = System.Drawing.Color.Transparent;
            this.titleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.titleLabel.Location = new System.Drawing.Point(7, 82);
            this.titleLabel.Name = "LblCueWave";
            this.titleLabel.Size = new System.Drawing.Size(75, 17);
            this.titleLabel.TabIndex = 3;
            this.titleLabel.Text = "缩混波函数:";
            this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureTab
            // 
            this.pictureTab.Controls.Add(this.picturePanel);
            this.pictureTab.Location = new System.Drawing.Point(4, 29);
            this.pictureTab.Margin = new System.Windows.Forms.Padding(0);
            this.pictureTab.Name = "tabLight";
            this.pictureTab.Size = new System.Drawing.Size(376, 238);
            this.pictureTab.TabIndex = 4;
            this.pictureTab.Text = "光效";
            this.pictureTab.UseVisualStyleBackColor = true;
            // 
            // picturePanel
            // 
            this.picturePanel.DrawBottomLine = true;
            this.picturePanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.picturePanel.DrawLeftLine = true;
            this.picturePanel.DrawRightLine = true;
            this.picturePanel.DrawTopLine = false;
            this.picturePanel.ShowBorder = true;
            this.picturePanel.BorderWidth = 2;
            this.picturePanel.Controls.Add(this.clearButton);
            this.picturePanel.Controls.Add(this.effectChoice);
            this.picturePanel.Controls.Add(this.effectLabel);
            this.picturePanel.Controls.Add(this.repeatMoveChoice);
            this.picturePanel.Controls.Add(this.repeatMoveLabel);
            this.picturePanel.Controls.Add(this.repeatMaxTimesBox);
            this.picturePanel.Controls.Add(this.groupIdBox);
            this.picturePanel.Controls.Add(this.pictureIndexBox);
            this.picturePanel.Controls.Add(this.pictureIndexSuffixLabel);
            this.picturePanel.Controls.Add(this.repeatMaxTimesLabel);
            this.picturePanel.Controls.Add(this.groupIdLabel);
            this.picturePanel.Controls.Add(this.pictureLabel);
            this.picturePanel.Controls.Add(this.pictureIndexLabel);
            this.picturePanel.Controls.Add(this.isRepeatCheck);
            this.picturePanel.Controls.Add(this.randomPicCheck);
            this.picturePanel.VerticalLines = Resources3.StringTable.GetString2(149760);
            this.picturePanel.HorizontalLines = Resources3.StringTable.GetString2(193402);
            this.picturePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picturePanel.Location = new System.Drawing.Point(0, 0);
            this.picturePanel.Margin = new System.Windows.Forms.Padding(0);
            this.picturePanel.Name = "panel9";
            this.picturePanel.BottomBorderOffset = 0;
            this.picturePanel.RightBorderOffset = 0;
            this.picturePanel.Size = new System.Drawing.Size(376, 238);
            this.picturePanel.TabIndex = 10;
            // 
            // clearButton
            // 
            this.clearButton.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.Cancel;
            this.clearButton.Location = new System.Drawing.Point(88, 16);
            this.clearButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.clearButton.Name = "BtnHelp1";
            this.clearButton.Size = new System.Drawing.Size(79, 23);
            this.clearButton.TabIndex = 61;
            this.clearButton.Text = "帮助";
            this.clearButton.Click += new System.EventHandler(this.ReplaceImageClick);
            // 
            // effectChoice
            // 
            this.effectChoice.BackColor = System.Drawing.Color.White;
            this.effectChoice.SetTag(null);
            this.effectChoice.HoverBorderColor = System.Drawing.Color.Red;
            this.effectChoice.BorderColor = System.Drawing.Color.DarkGray;
            this.effectChoice.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.effectChoice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.effectChoice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.effectChoice.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.effectChoice.ForeColor = System.Drawing.Color.Black;
            this.effectChoice.FormattingEnabled = true;
            this.effectChoice.SetArrowColor(System.Drawing.Color.Black);
            this.effectChoice.SetItemHeight(15);
            this.effectChoice.Location = new System.Drawing.Point(85, 179);
            this.effectChoice.MaxDropDownItems = 12;
            this.effectChoice.Name = "CmbAntiAlias";
            this.effectChoice.SetHighlightColor(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234))))));
            this.effectChoice.Size = new System.Drawing.Size(170, 21);
            this.effectChoice.TabIndex = 57;
            // 
            // effectLabel
            // 
            this.effectLabel.BackColor = System.Drawing.Color.Transparent;
            this.effectLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.effectLabel.Location = new System.Drawing.Point(19, 181);
            this.effectLabel.Name = "LblAntiAlias";
            this.effectLabel.Size = new System.Drawing.Size(63, 17);
            this.effectLabel.TabIndex = 56;
            this.effectLabel.Text = "反锯齿:";
            this.effectLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // repeatMoveChoice
            // 
            this.repeatMoveChoice.AutoCompleteCustomSource.AddRange(new string[] {
            "Smaller",
            "Larger",
            "Left to Right"});
            this.repeatMoveChoice.BackColor = System.Drawing.Color.White;
            this.repeatMoveChoice.SetTag(null);
            this.repeatMoveChoice.HoverBorderColor = System.Drawing.Color.Red;
            this.repeatMoveChoice.BorderColor = System.Drawing.Color.DarkGray;
            this.repeatMoveChoice.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.repeatMoveChoice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.repeatMoveChoice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.repeatMoveChoice.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.repeatMoveChoice.ForeColor = System.Drawing.Color.Black;
            this.repeatMoveChoice.FormattingEnabled = true;
            this.repeatMoveChoice.SetArrowColor(System.Drawing.Color.Black);
            this.repeatMoveChoice.SetItemHeight(15);
            this.repeatMoveChoice.Location = new System.Drawing.Point(85, 145);
            this.repeatMoveChoice.MaxDropDownItems = 12;
            this.repeatMoveChoice.Name = "CmbLightDir";
            this.repeatMoveChoice.SetHighlightColor(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234))))));
            this.repeatMoveChoice.Size = new System.Drawing.Size(170, 21);
            this.repeatMoveChoice.TabIndex = 60;
            // 
            // repeatMoveLabel
            // 
            this.repeatMoveLabel.BackColor = System.Drawing.Color.Transparent;
            this.repeatMoveLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.repeatMoveLabel.Location = new System.Drawing.Point(16, 148);
            this.repeatMoveLabel.Name = "LblLightDir";
            this.repeatMoveLabel.Size = new System.Drawing.Size(63, 17);
            this.repeatMoveLabel.TabIndex = 59;
            this.repeatMoveLabel.Text = "音量Db:";
            this.repeatMoveLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // repeatMaxTimesBox
            // 
            this.repeatMaxTimesBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.repeatMaxTimesBox.PlaceholderText = null;
            this.repeatMaxTimesBox.PlaceholderColor = System.Drawing.Color.DarkGray;
            this.repeatMaxTimesBox.Font = new System.Drawing.Font("Arial", 9F);
            this.repeatMaxTimesBox.Location = new System.Drawing.Point(85, 111);
            this.repeatMaxTimesBox.Name = "TxtBlurRadious";
            this.repeatMaxTimesBox.ShowBorder = true;
            this.repeatMaxTimesBox.Size = new System.Drawing.Size(109, 23);
            this.repeatMaxTimesBox.TabIndex = 8;
            this.repeatMaxTimesBox.CenterVertically = true;
            this.repeatMaxTimesBox.AllowNewLine = true;
            // 
            // groupIdBox
            // 
            this.groupIdBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.groupIdBox.PlaceholderText = null;
            this.groupIdBox.PlaceholderColor = System.Drawing.Color.DarkGray;
            this.groupIdBox.Font = new System.Drawing.Font("Arial", 9F);
            this.groupIdBox.Location = new System.Drawing.Point(85, 77);
            this.groupIdBox.Name = "TxtBottomHeight";
            this.groupIdBox.ShowBorder = true;
            this.groupIdBox.Size = new System.Drawing.Size(109, 23);
            this.groupIdBox.TabIndex = 8;
            this.groupIdBox.CenterVertically = true;
            this.groupIdBox.AllowNewLine = true;
            // 
            // pictureIndexBox
            // 
            this.pictureIndexBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureIndexBox.PlaceholderText = null;
            this.pictureIndexBox.PlaceholderColor = System.Drawing.Color.DarkGray;
            this.pictureIndexBox.Font = new System.Drawing.Font("Arial", 9F);
            this.pictureIndexBox.Location = new System.Drawing.Point(85, 42);
            this.pictureIndexBox.Name = "TxtDepth";
            this.pictureIndexBox.ShowBorder = true;
            this.pictureIndexBox.Size = new System.Drawing.Size(109, 23);
            this.pictureIndexBox.TabIndex = 8;
            this.pictureIndexBox.CenterVertically = true;
            this.pictureIndexBox.AllowNewLine = true;
            // 
            // pictureIndexSuffixLabel
            // 
            this.pictureIndexSuffixLabel.BackColor = System.Drawing.Color.Transparent;
            this.pictureIndexSuffixLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pictureIndexSuffixLabel.Location = new System.Drawing.Point(198, 46);
            this.pictureIndexSuffixLabel.Name = "LblDepth";
            this.pictureIndexSuffixLabel.Size = new System.Drawing.Size(38, 17);
            this.pictureIndexSuffixLabel.TabIndex = 6;
            this.pictureIndexSuffixLabel.Text = "深度:";
            this.pictureIndexSuffixLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // repeatMaxTimesLabel
            // 
            this.repeatMaxTimesLabel.BackColor = System.Drawing.Color.Transparent;
            this.repeatMaxTimesLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.repeatMaxTimesLabel.Location = new System.Drawing.Point(-3, 113);
            this.repeatMaxTimesLabel.Name = "LblBlurRadious";
            this.repeatMaxTimesLabel.Size = new System.Drawing.Size(87, 17);
            this.repeatMaxTimesLabel.TabIndex = 7;
            this.repeatMaxTimesLabel.Text = "模糊半径:";
            this.repeatMaxTimesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupIdLabel
            // 
            this.groupIdLabel.BackColor = System.Drawing.Color.Transparent;
            this.groupIdLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.groupIdLabel.Location = new System.Drawing.Point(19, 81);
            this.groupIdLabel.Name = "LblBottomHeight";
            this.groupIdLabel.Size = new System.Drawing.Size(63, 17);
            this.groupIdLabel.TabIndex = 7;
            this.groupIdLabel.Text = "底部高度:";
            this.groupIdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureLabel
            // 
            this.pictureLabel.BackColor = System.Drawing.Color.Transparent;
            this.pictureLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pictureLabel.Location = new System.Drawing.Point(19, 19);
            this.pictureLabel.Name = "LblPreset";
            this.pictureLabel.Size = new System.Drawing.Size(63, 17);
            this.pictureLabel.TabIndex = 7;
            this.pictureLabel.Text = "预设:";
            this.pictureLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureIndexLabel
            // 
            this.pictureIndexLabel.BackColor = System.Drawing.Color.Transparent;
            this.pictureIndexLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pictureIndexLabel.Location = new System.Drawing.Point(43, 45);
            this.pictureIndexLabel.Name = "LblShadow";
            this.pictureIndexLabel.Size = new System.Drawing.Size(39, 17);
            this.pictureIndexLabel.TabIndex = 7;
            this.pictureIndexLabel.Text = "阴影:";
            this.pictureIndexLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // isRepeatCheck
            // 
            this.isRepeatCheck.AutoSize = true;
            this.isRepeatCheck.BackColor = System.Drawing.Color.Transparent;
            this.isRepeatCheck.BindData = null;
            this.isRepeatCheck.BRectangle = true;
            this.isRepeatCheck.Font = new System.Drawing.Font("Arial", 9F);
            this.isRepeatCheck.Location = new System.Drawing.Point(200, 113);
            this.isRepeatCheck.Name = "ChkAdditive";
            this.isRepeatCheck.Size = new System.Drawing.Size(99, 21);
            this.isRepeatCheck.TabIndex = 5;
            this.isRepeatCheck.Text = "Light/发光混合";
            this.isRepeatCheck.UseVisualStyleBackColor = false;
            // 
            // randomPicCheck
            // 
            this.randomPicCheck.AutoSize = true;
            this.randomPicCheck.BackColor = System.Drawing.Color.Transparent;
            this.randomPicCheck.BindData = null;
            this.randomPicCheck.BRectangle = true;
            this.randomPicCheck.Font = new System.Drawing.Font("Arial", 9F);
            this.randomPicCheck.Location = new System.Drawing.Point(245, 44);
            this.randomPicCheck.Name = "ChkMajiaTex";
            this.randomPicCheck.Size = new System.Drawing.Size(123, 21);
            this.randomPicCheck.TabIndex = 5;
            this.randomPicCheck.Text = "已经创建背阴纹理";
            this.randomPicCheck.UseVisualStyleBackColor = false;
            // 
            // shapeTab
            // 
            this.shapeTab.Controls.Add(this.shapePanel);
            this.shapeTab.Location = new System.Drawing.Point(4, 29);
            this.shapeTab.Name = "tabEnd";
            this.shapeTab.Padding = new System.Windows.Forms.Padding(3);
            this.shapeTab.Size = new System.Drawing.Size(376, 238);
            this.shapeTab.TabIndex = 5;
            this.shapeTab.Text = "结束";
            this.shapeTab.UseVisualStyleBackColor = true;
            // 
            // shapePanel
            // 
            this.shapePanel.DrawBottomLine = true;
            this.shapePanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.shapePanel.DrawLeftLine = true;
            this.shapePanel.DrawRightLine = true;
            this.shapePanel.DrawTopLine = false;
            this.shapePanel.ShowBorder = true;
            this.shapePanel.BorderWidth = 2;
            this.shapePanel.Controls.Add(this.backMusicCheck);
            this.shapePanel.Controls.Add(this.pictureShapeCheck);
            this.shapePanel.Controls.Add(this.textShapeCheck);
            this.shapePanel.Controls.Add(this.shapeTypeChoice);
            this.shapePanel.Controls.Add(this.shapeWidthLabel);
            this.shapePanel.Controls.Add(this.shapeTypeLabel);
            this.shapePanel.Controls.Add(this.shapeKindLabel);
            this.shapePanel.VerticalLines = Resources3.StringTable.GetString2(149760);
            this.shapePanel.HorizontalLines = Resources3.StringTable.GetString2(192902);
            this.shapePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shapePanel.Location = new System.Drawing.Point(3, 3);
            this.shapePanel.Margin = new System.Windows.Forms.Padding(0);
            this.shapePanel.Name = "panel11";
            this.shapePanel.BottomBorderOffset = 0;
            this.shapePanel.RightBorderOffset = 0;
            this.shapePanel.Size = new System.Drawing.Size(370, 232);
            this.shapePanel.TabIndex = 11;
            // 
            // backMusicCheck
            // 
            this.backMusicCheck.AutoSize = true;
            this.backMusicCheck.BackColor = System.Drawing.Color.Transparent;
            this.backMusicCheck.BindData = null;
            this.backMusicCheck.BRectangle = true;
            this.backMusicCheck.Font = new System.Drawing.Font("Arial", 9F);
            this.backMusicCheck.Location = new System.Drawing.Point(251, 18);
            this.backMusicCheck.Name = "ChkLoopEnd";
            this.backMusicCheck.Size = new System.Drawing.Size(75, 21);
            this.backMusicCheck.TabIndex = 62;
            this.backMusicCheck.Text = "Loop/重复";
            this.backMusicCheck.UseVisualStyleBackColor = false;
            // 
            // pictureShapeCheck
            // 
            this.pictureShapeCheck.AutoSize = true;
            this.pictureShapeCheck.BackColor = System.Drawing.Color.Transparent;
            this.pictureShapeCheck.BindData = null;
            this.pictureShapeCheck.BRectangle = true;
            this.pictureShapeCheck.Font = new System.Drawing.Font("Arial", 9F);
            this.pictureShapeCheck.Location = new System.Drawing.Point(170, 18);
            this.pictureShapeCheck.Name = "ChkHoldEffect";
            this.pictureShapeCheck.Size = new System.Drawing.Size(75, 21);
            this.pictureShapeCheck.TabIndex = 61;
            this.pictureShapeCheck.Text = "光效";
            this.pictureShapeCheck.UseVisualStyleBackColor = false;
            // 
            // textShapeCheck
            // 
            this.textShapeCheck.AutoSize = true;
            this.textShapeCheck.BackColor = System.Drawing.Color.Transparent;
            this.textShapeCheck.BindData = null;
            this.textShapeCheck.BRectangle = true;
            this.textShapeCheck.Font = new System.Drawing.Font("Arial", 9F);
            this.textShapeCheck.Location = new System.Drawing.Point(89, 18);
            this.textShapeCheck.Name = "ChkHoldOnToTransition";
            this.textShapeCheck.Size = new System.Drawing.Size(75, 21);
            this.textShapeCheck.TabIndex = 60;
            this.textShapeCheck.Text = "声音";
            this.textShapeCheck.UseVisualStyleBackColor = false;
            // 
            // shapeTypeChoice
            // 
            this.shapeTypeChoice.AutoCompleteCustomSource.AddRange(new string[] {
            "Smaller",
            "Larger",
            "Left to Right"});
            this.shapeTypeChoice.BackColor = System.Drawing.Color.White;
            this.shapeTypeChoice.SetTag(null);
            this.shapeTypeChoice.HoverBorderColor = System.Drawing.Color.Red;
            this.shapeTypeChoice.BorderColor = System.Drawing.Color.DarkGray;
            this.shapeTypeChoice.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.shapeTypeChoice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.shapeTypeChoice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.shapeTypeChoice.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.shapeTypeChoice.ForeColor = System.Drawing.Color.Black;
            this.shapeTypeChoice.FormattingEnabled = true;
            this.shapeTypeChoice.SetArrowColor(System.Drawing.Color.Black);
            this.shapeTypeChoice.SetItemHeight(15);
            this.shapeTypeChoice.Location = new System.Drawing.Point(86, 68);
            this.shapeTypeChoice.MaxDropDownItems = 12;
            this.shapeTypeChoice.Name = "CmbEndActionGetWith";
            this.shapeTypeChoice.SetHighlightColor(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234))))));
            this.shapeTypeChoice.Size = new System.Drawing.Size(170, 21);
            this.shapeTypeChoice.TabIndex = 59;
            // 
            // shapeWidthLabel
            // 
            this.shapeWidthLabel.BackColor = System.Drawing.Color.Transparent;
            this.shapeWidthLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.shapeWidthLabel.ForeColor = System.Drawing.Color.Black;
            this.shapeWidthLabel.Location = new System.Drawing.Point(20, 44);
            this.shapeWidthLabel.Name = "LblWidthEnd";
            this.shapeWidthLabel.Size = new System.Drawing.Size(65, 18);
            this.shapeWidthLabel.TabIndex = 14;
            this.shapeWidthLabel.Text = "Genişlik:";
            this.shapeWidthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // shapeTypeLabel
            // 
            this.shapeTypeLabel.BackColor = System.Drawing.Color.Transparent;
            this.shapeTypeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.shapeTypeLabel.Location = new System.Drawing.Point(22, 71);
            this.shapeTypeLabel.Name = "LblHeightEnd";
            this.shapeTypeLabel.Size = new System.Drawing.Size(63, 17);
            this.shapeTypeLabel.TabIndex = 3;
            this.shapeTypeLabel.Text = "Direction:";
            this.shapeTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // shapeKindLabel
            // 
            this.shapeKindLabel.BackColor = System.Drawing.Color.Transparent;
            this.shapeKindLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.shapeKindLabel.Location = new System.Drawing.Point(20, 18);
            this.shapeKindLabel.Name = "LblEndEffect";
            this.shapeKindLabel.Size = new System.Drawing.Size(63, 17);
            this.shapeKindLabel.TabIndex = 3;
            this.shapeKindLabel.Text = "结束效果:";
            this.shapeKindLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // busyIndicator
            // 
            this.busyIndicator.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.busyIndicator.ForeColor = System.Drawing.Color.Black;
            this.busyIndicator.Location = new System.Drawing.Point(22, 542);
            this.busyIndicator.Name = "LblSecTotalTime";
            this.busyIndicator.Size = new System.Drawing.Size(124, 18);
            this.busyIndicator.TabIndex = 14;
            this.busyIndicator.Text = "Sec Total Time";
            this.busyIndicator.Visible = false;
            // 
            // stopButton
            // 
            this.stopButton.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.White;
            this.stopButton.Location = new System.Drawing.Point(127, 468);
            this.stopButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.stopButton.Name = "BtnInvokeHelpLink";
            this.stopButton.Size = new System.Drawing.Size(102, 28);
            this.stopButton.TabIndex = 15;
            this.stopButton.Text = "加载效果";
            // 
            // treeContextMenu
            // 
            this.treeContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mergeWithPreviousMenuItem,
            this.splitStyleMenuItem,
            this.refreshStyleMenuItem,
            this.menuSeparator,
            this.deleteShapeMenuItem,
            this.restoreShapeMenuItem,
            this.loadMenuItem,
            this.previewMenuItem});
            this.treeContextMenu.Name = "RightMenu";
            this.treeContextMenu.Size = new System.Drawing.Size(161, 164);
            // 
            // mergeWithPreviousMenuItem
            // 
            this.mergeWithPreviousMenuItem.Name = "MTBtnNewStdAction";
            this.mergeWithPreviousMenuItem.Size = new System.Drawing.Size(160, 22);
            this.mergeWithPreviousMenuItem.Text = "创建新的基本使用";
            // 
            // splitStyleMenuItem
            // 
            this.splitStyleMenuItem.Name = "MTBtnNewAction";
            this.splitStyleMenuItem.Size = new System.Drawing.Size(160, 22);
            this.splitStyleMenuItem.Text = "新操作";
            // 
            // refreshStyleMenuItem
            // 
            this.refreshStyleMenuItem.Name = "MTBtnEditAction";
            this.refreshStyleMenuItem.Size = new System.Drawing.Size(160, 22);
            this.refreshStyleMenuItem.Text = "编辑操作";
            // 
            // menuSeparator
            // 
            this.menuSeparator.Name = "toolStripMenuItem1";
            this.menuSeparator.Size = new System.Drawing.Size(157, 6);
            // 
            // deleteShapeMenuItem
            // 
            this.deleteShapeMenuItem.Name = "MTBtnCueWave";
            this.deleteShapeMenuItem.Size = new System.Drawing.Size(160, 22);
            this.deleteShapeMenuItem.Text = "打开波函数工具";
            // 
            // restoreShapeMenuItem
            // 
            this.restoreShapeMenuItem.Name = "MTBtnCueTrail";
            this.restoreShapeMenuItem.Size = new System.Drawing.Size(160, 22);
            this.restoreShapeMenuItem.Text = "痕迹编辑";
            // 
            // loadMenuItem
            // 
            this.loadMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.splitTextEvenlyMenuItem,
            this.assignTextIndexesMenuItem});
            this.loadMenuItem.Name = "MTBtnLoadTrail";
            this.loadMenuItem.Size = new System.Drawing.Size(160, 22);
            this.loadMenuItem.Text = "加载行检查编辑器";
            // 
            // splitTextEvenlyMenuItem
            // 
            this.splitTextEvenlyMenuItem.Name = "MTBtnLoadTrailaa";
            this.splitTextEvenlyMenuItem.Size = new System.Drawing.Size(180, 22);
            this.splitTextEvenlyMenuItem.Text = "行程编辑器";
            this.splitTextEvenlyMenuItem.ToolTipText = "只载入行程设定栏位组态";
            // 
            // assignTextIndexesMenuItem
            // 
            this.assignTextIndexesMenuItem.Name = "MTBtnPreviewEffect";
            this.assignTextIndexesMenuItem.Size = new System.Drawing.Size(180, 22);
            this.assignTextIndexesMenuItem.Text = "效果预览";
            this.assignTextIndexesMenuItem.ToolTipText = "预览效题， 但不适用内容设计栏内容";
            // 
            // previewMenuItem
            // 
            this.previewMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sequentialPictureIndexMenuItem,
            this.samePictureIndexMenuItem,
            this.exportMenuItem});
            this.previewMenuItem.Name = "MTBtnShowDebugInfo";
            this.previewMenuItem.Size = new System.Drawing.Size(160, 22);
            this.previewMenuItem.Text = "预览";
            // 
            // sequentialPictureIndexMenuItem
            // 
            this.sequentialPictureIndexMenuItem.Name = "MTBtnTxtProgDef";
            this.sequentialPictureIndexMenuItem.Size = new System.Drawing.Size(124, 22);
            this.sequentialPictureIndexMenuItem.Text = "展示进度栏";
            // 
            // samePictureIndexMenuItem
            // 
            this.samePictureIndexMenuItem.Name = "MTBtnResetShowDebugInfo";
            this.samePictureIndexMenuItem.Size = new System.Drawing.Size(124, 22);
            this.samePictureIndexMenuItem.Text = "重设定";
            // 
            // exportMenuItem
            // 
            this.exportMenuItem.Name = "MTBtnResetProgDef";
            this.exportMenuItem.Size = new System.Drawing.Size(124, 22);
            this.exportMenuItem.Text = "重设定行程";
            // 
            // durationBox
            // 
            this.durationBox.Location = new System.Drawing.Point(12, 46);
            this.durationBox.Multiline = true;
            this.durationBox.Name = "TxtProgDef";
            this.durationBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.durationBox.Size = new System.Drawing.Size(319, 208);
            this.durationBox.TabIndex = 22;
            this.durationBox.WordWrap = false;
            // 
            // editButton
            // 
            this.editButton.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.White;
            this.editButton.Location = new System.Drawing.Point(1047, 538);
            this.editButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.editButton.Name = "BtnReLoadCue";
            this.editButton.Size = new System.Drawing.Size(97, 28);
            this.editButton.TabIndex = 15;
            this.editButton.Text = "刷新";
            // 
            // durationLabel
            // 
            this.durationLabel.AutoSize = true;
            this.durationLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.durationLabel.Location = new System.Drawing.Point(10, 24);
            this.durationLabel.Name = "LblProgDef";
            this.durationLabel.Size = new System.Drawing.Size(56, 17);
            this.durationLabel.TabIndex = 23;
            this.durationLabel.Text = "行程:";
            // 
            // pathsLabel
            // 
            this.pathsLabel.AutoSize = true;
            this.pathsLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pathsLabel.Location = new System.Drawing.Point(13, 277);
            this.pathsLabel.Name = "LblRange";
            this.pathsLabel.Size = new System.Drawing.Size(68, 17);
            this.pathsLabel.TabIndex = 23;
            this.pathsLabel.Text = "时间线:";
            // 
            // pathsBox
            // 
            this.pathsBox.Location = new System.Drawing.Point(12, 302);
            this.pathsBox.Multiline = true;
            this.pathsBox.Name = "TxtRange";
            this.pathsBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.pathsBox.Size = new System.Drawing.Size(319, 203);
            this.pathsBox.TabIndex = 22;
            this.pathsBox.WordWrap = false;
            // 
            // browseButton
            // 
            this.browseButton.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.Cancel;
            this.browseButton.Location = new System.Drawing.Point(211, 272);
            this.browseButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.browseButton.Name = "BtnReLoad";
            this.browseButton.Size = new System.Drawing.Size(120, 23);
            this.browseButton.TabIndex = 15;
            this.browseButton.Text = "重新计算时间表";
            // 
            // addButton
            // 
            this.addButton.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.White;
            this.addButton.Location = new System.Drawing.Point(934, 538);
            this.addButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.addButton.Name = "BtnPause";
            this.addButton.Size = new System.Drawing.Size(102, 28);
            this.addButton.TabIndex = 15;
            this.addButton.Text = "暂停";
            // 
            // removeButton
            // 
            this.removeButton.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.White;
            this.removeButton.Location = new System.Drawing.Point(807, 538);
            this.removeButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.removeButton.Name = "BtnStop";
            this.removeButton.Size = new System.Drawing.Size(116, 28);
            this.removeButton.TabIndex = 24;
            this.removeButton.Text = "停止";
            // 
            // listGroup
            // 
            this.listGroup.Controls.Add(this.animationTree);
            this.listGroup.Controls.Add(this.resetButton);
            this.listGroup.Controls.Add(this.stopButton);
            this.listGroup.Controls.Add(this.useButton);
            this.listGroup.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.listGroup.Location = new System.Drawing.Point(15, 23);
            this.listGroup.Name = "GrbCue";
            this.listGroup.Size = new System.Drawing.Size(356, 508);
            this.listGroup.TabIndex = 13;
            this.listGroup.TabStop = false;
            this.listGroup.Text = "添加";
            // 
            // resetButton
            // 
            this.resetButton.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.White;
            this.resetButton.Location = new System.Drawing.Point(243, 468);
            this.resetButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.resetButton.Name = "BtnAddToCueList";
            this.resetButton.Size = new System.Drawing.Size(102, 28);
            this.resetButton.TabIndex = 15;
            this.resetButton.Text = "添加";
            // 
            // refreshGroup
            // 
            this.refreshGroup.Controls.Add(this.browseButton);
            this.refreshGroup.Controls.Add(this.durationLabel);
            this.refreshGroup.Controls.Add(this.pathsLabel);
            this.refreshGroup.Controls.Add(this.durationBox);
            this.refreshGroup.Controls.Add(this.pathsBox);
            this.refreshGroup.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.refreshGroup.Location = new System.Drawing.Point(795, 22);
            this.refreshGroup.Name = "GrbReloadTRange";
            this.refreshGroup.Size = new System.Drawing.Size(348, 509);
            this.refreshGroup.TabIndex = 13;
            this.refreshGroup.TabStop = false;
            this.refreshGroup.Text = "刷新";
            // 
            // mainPanel
            // 
            this.mainPanel.DrawBottomLine = true;
            this.mainPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.mainPanel.DrawLeftLine = true;
            this.mainPanel.DrawRightLine = true;
            this.mainPanel.DrawTopLine = true;
            this.mainPanel.ShowBorder = false;
            this.mainPanel.BorderWidth = 2;
            this.mainPanel.Controls.Add(this.listGroup);
            this.mainPanel.Controls.Add(this.removeButton);
            this.mainPanel.Controls.Add(this.settingsGroup);
            this.mainPanel.Controls.Add(this.addButton);
            this.mainPanel.Controls.Add(this.refreshGroup);
            this.mainPanel.Controls.Add(this.editButton);
            this.mainPanel.Controls.Add(this.busyIndicator);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 31);
            this.mainPanel.Name = "panel22";
            this.mainPanel.BottomBorderOffset = 0;
            this.mainPanel.RightBorderOffset = 0;
            this.mainPanel.Size = new System.Drawing.Size(1171, 586);
            this.mainPanel.TabIndex = 25;
            // 
            // AnimationEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1171, 617);
            this.Controls.Add(this.mainPanel);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FrmExplodeEditor";
            this.Text = "动画编辑器";
            this.TopMost = true;
            this.Controls.SetChildIndex(this.mainPanel, 0);
            this.settingsGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.previewBox)).EndInit();
            this.detailTabs.ResumeLayout(false);
            this.styleTab.ResumeLayout(false);
            this.stylePanel.ResumeLayout(false);
            this.stylePanel.PerformLayout();
            this.slideTab.ResumeLayout(false);
            this.slidePanel.ResumeLayout(false);
            this.slidePanel.PerformLayout();
            this.textTab.ResumeLayout(false);
            this.textPanel.ResumeLayout(false);
            this.textPanel.PerformLayout();
            this.pictureTab.ResumeLayout(false);
            this.picturePanel.ResumeLayout(false);
            this.picturePanel.PerformLayout();
            this.shapeTab.ResumeLayout(false);
            this.shapePanel.ResumeLayout(false);
            this.shapePanel.PerformLayout();
            this.treeContextMenu.ResumeLayout(false);
            this.listGroup.ResumeLayout(false);
            this.refreshGroup.ResumeLayout(false);
            this.refreshGroup.PerformLayout();
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.TextBox durationBox;
        internal SyvoMex.PocketControls.PaButton.PaStyleButton useButton;
        internal System.Windows.Forms.TreeView animationTree;
        internal System.Windows.Forms.GroupBox settingsGroup;
        internal System.Windows.Forms.PictureBox previewBox;
        internal StyledTabControls.StyledTabControl detailTabs;
        internal System.Windows.Forms.TabPage styleTab;
        internal App.Layout.DesignPanel stylePanel;
        internal global::Controls.FlatComboBox styleTypeChoice;
        internal Controls2.NumericUpDown2 styleTextQtyBox;
        internal Controls2.NumericUpDown2 stylePictureQtyBox;
        internal Labels.DefaultLabel stylePictureQtyLabel;
        internal Labels.DefaultLabel styleTextQtyLabel;
        internal App.TextInput.PlaceholderTextBox styleNameBox;
        internal Labels.DefaultLabel styleTypeLabel;
        internal Labels.DefaultLabel styleNameLabel;
        internal System.Windows.Forms.TabPage slideTab;
        internal App.Layout.DesignPanel slidePanel;
        internal SyvoMex.AnimCheckBox advanceOnTimeCheck;
        internal App.TextInput.PlaceholderTextBox advanceTimeBox;
        internal App.TextInput.PlaceholderTextBox slideNameBox;
        internal Labels.DefaultLabel slideNameLabel;
        internal global::Controls.FlatComboBox slideTypeChoice;
        internal Labels.DefaultLabel advanceTimeUnitLabel;
        internal Labels.DefaultLabel advanceLabel;
        internal Labels.DefaultLabel slideTypeLabel;
        internal System.Windows.Forms.TabPage textTab;
        internal App.Layout.DesignPanel textPanel;
        internal global::Controls.FlatComboBox moveModeCombo;
        internal SyvoMex.AnimCheckBox dividedEquallyCheck;
        internal SyvoMex.AnimCheckBox autoStartCheckBox;
        internal SyvoMex.AnimCheckBox fixedSizeCheck;
        internal SyvoMex.AnimCheckBox autoSizeCheck;
        internal SyvoMex.AnimCheckBox wordSplitCheck;
        internal App.TextInput.PlaceholderTextBox wordNumBox;
        internal App.TextInput.PlaceholderTextBox wordStartBox;
        internal App.TextInput.PlaceholderTextBox shapeTextBox;
        internal App.TextInput.PlaceholderTextBox textIndexBox;
        internal Labels.DefaultLabel wordNumSuffixLabel;
        internal Labels.DefaultLabel wordStartSuffixLabel;
        internal Labels.DefaultLabel textIndexSuffixLabel;
        internal Labels.DefaultLabel shapeTextLabel;
        internal Labels.DefaultLabel textIndexLabel;
        internal Labels.DefaultLabel wordSplitHintLabel;
        internal Labels.DefaultLabel optionsLabel;
        internal Labels.DefaultLabel moveModeLabel;
        internal Labels.DefaultLabel hintLabel;
        internal Labels.DefaultLabel titleLabel;
        internal System.Windows.Forms.TabPage pictureTab;
        internal App.Layout.DesignPanel picturePanel;
        internal SyvoMex.PocketControls.PaButton.PaStyleButton clearButton;
        internal global::Controls.FlatComboBox effectChoice;
        internal Labels.DefaultLabel effectLabel;
        internal global::Controls.FlatComboBox repeatMoveChoice;
        internal Labels.DefaultLabel repeatMoveLabel;
        internal App.TextInput.PlaceholderTextBox repeatMaxTimesBox;
        internal App.TextInput.PlaceholderTextBox groupIdBox;
        internal App.TextInput.PlaceholderTextBox pictureIndexBox;
        internal Labels.DefaultLabel pictureIndexSuffixLabel;
        internal Labels.DefaultLabel repeatMaxTimesLabel;
        internal Labels.DefaultLabel groupIdLabel;
        internal Labels.DefaultLabel pictureLabel;
        internal Labels.DefaultLabel pictureIndexLabel;
        internal SyvoMex.AnimCheckBox isRepeatCheck;
        internal SyvoMex.AnimCheckBox randomPicCheck;
        internal System.Windows.Forms.TabPage shapeTab;
        internal App.Layout.DesignPanel shapePanel;
        internal SyvoMex.AnimCheckBox backMusicCheck;
        internal SyvoMex.AnimCheckBox pictureShapeCheck;
        internal SyvoMex.AnimCheckBox textShapeCheck;
        internal global::Controls.FlatComboBox shapeTypeChoice;
        internal Labels.DefaultLabel shapeWidthLabel;
        internal Labels.DefaultLabel shapeTypeLabel;
        internal Labels.DefaultLabel shapeKindLabel;
        internal Labels.DefaultLabel busyIndicator;
        internal SyvoMex.PocketControls.PaButton.PaStyleButton editButton;
        internal SyvoMex.PocketControls.PaButton.PaStyleButton stopButton;
        internal System.Windows.Forms.ContextMenuStrip treeContextMenu;
        internal System.Windows.Forms.ToolStripMenuItem mergeWithPreviousMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem splitStyleMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem refreshStyleMenuItem;
        internal System.Windows.Forms.ToolStripSeparator menuSeparator;
        internal System.Windows.Forms.ToolStripMenuItem deleteShapeMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem restoreShapeMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem loadMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem splitTextEvenlyMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem assignTextIndexesMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem previewMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem sequentialPictureIndexMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem samePictureIndexMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem exportMenuItem;
        internal System.Windows.Forms.Label durationLabel;
        internal System.Windows.Forms.Label pathsLabel;
        internal SyvoMex.PocketControls.PaButton.PaStyleButton browseButton;
        internal SyvoMex.PocketControls.PaButton.PaStyleButton addButton;
        internal SyvoMex.PocketControls.PaButton.PaStyleButton removeButton;
        internal System.Windows.Forms.GroupBox listGroup;
        internal SyvoMex.PocketControls.PaButton.PaStyleButton resetButton;
        internal System.Windows.Forms.GroupBox refreshGroup;
        internal System.Windows.Forms.TextBox pathsBox;
        internal App.Layout.DesignPanel mainPanel;
    }
}
