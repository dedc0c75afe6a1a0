namespace AnimationSettings2
{
    internal partial class AnimationTaskPane : WebViewBase.BrowserHostControl
    {
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            App.Themes.ColorTheme2 resources = new App.Themes.ColorTheme2();
            this.rootLayout = new System.Windows.Forms.TableLayoutPanel();
            this.contentPanel2 = new System.Windows.Forms.Panel();
            this.contentPanel = new System.Windows.Forms.Panel();
            this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.toggleButton = new SyvoMex.PaSettingButton();
            this.sizeLayout = new System.Windows.Forms.TableLayoutPanel();
            this.widthLabel = new Labels.DefaultLabel();
            this.heightLabel = new Labels.DefaultLabel();
            this.marginLabel = new Labels.DefaultLabel();
            this.pageCountLayout = new System.Windows.Forms.TableLayoutPanel();
            this.pageStepInput = new Controls2.NumericUpDown2();
            this.pageCountInput = new Controls2.NumericUpDown2();
            this.pageCountTrackBar = new SliderControls2.TrackSlider();
            this.pageLayout = new System.Windows.Forms.TableLayoutPanel();
            this.endPageInput = new Controls2.NumericUpDown2();
            this.endPageTrackBar = new SliderControls2.TrackSlider();
            this.optionsLayout = new System.Windows.Forms.TableLayoutPanel();
            this.delayLayout = new System.Windows.Forms.TableLayoutPanel();
            this.durationInput = new Controls2.NumericUpDown2();
            this.repeatInput = new Controls2.NumericUpDown2();
            this.durationTrackBar = new SliderControls2.TrackSlider();
            this.repeatTrackBar = new SliderControls2.TrackSlider();
            this.radioPanel = new System.Windows.Forms.Panel();
            this.repeatRadio = new SyvoMex.QuickControl.AnimRadioButton();
            this.infiniteRadio = new SyvoMex.QuickControl.AnimRadioButton();
            this.settingsLayout = new System.Windows.Forms.TableLayoutPanel();
            this.animationLayout = new System.Windows.Forms.TableLayoutPanel();
            this.startLabel = new Labels.DefaultLabel();
            this.endLabel = new Labels.DefaultLabel();
            this.directionLayout = new System.Windows.Forms.TableLayoutPanel();
            this.directionComboBox = new global::Controls.FlatComboBox();
            this.directionPanel = new System.Windows.Forms.Panel();
            this.noDirectionRadio = new SyvoMex.QuickControl.AnimRadioButton();
            this.horizontalRadio = new SyvoMex.QuickControl.AnimRadioButton();
            this.customDirectionRadio = new SyvoMex.QuickControl.AnimRadioButton();
            this.effectPanel = new System.Windows.Forms.Panel();
            this.loopInput = new Controls2.NumericUpDown2();
            this.checkLayout = new System.Windows.Forms.TableLayoutPanel();
            this.autoAdvanceCheck = new SyvoMex.AnimCheckBox();
            this.loopCheck = new SyvoMex.AnimCheckBox();
            this.soundLayout = new System.Windows.Forms.TableLayoutPanel();
            this.soundLabel = new Labels.DefaultLabel();
            this.soundPicker = new App.Layout.DesignPanel();
            this.revealRadio = new SyvoMex.QuickControl.AnimRadioButton();
            this.pushRadio = new SyvoMex.QuickControl.AnimRadioButton();
            this.splitRadio = new SyvoMex.QuickControl.AnimRadioButton();
            this.wipeRadio = new SyvoMex.QuickControl.AnimRadioButton();
            this.dissolveRadio = new SyvoMex.QuickControl.AnimRadioButton();
            this.noTransitionRadio = new SyvoMex.QuickControl.AnimRadioButton();
            this.animationPanel = new System.Windows.Forms.Panel();
            this.noAnimationRadio = new SyvoMex.QuickControl.AnimRadioButton();
            this.zoomRadio = new SyvoMex.QuickControl.AnimRadioButton();
            this.flyInRadio = new SyvoMex.QuickControl.AnimRadioButton();
            this.fadeInRadio = new SyvoMex.QuickControl.AnimRadioButton();
            this.previewLayout = new System.Windows.Forms.TableLayoutPanel();
            this.delayInput = new Controls2.NumericUpDown2();
            this.timingCheck = new SyvoMex.AnimCheckBox();
            this.offsetInput = new Controls2.NumericUpDown2();
            this.repeatCheck = new SyvoMex.AnimCheckBox();
            this.intervalInput = new Controls2.NumericUpDown2();
            this.soundCheck = new SyvoMex.AnimCheckBox();
            this.hideAfterCheck = new SyvoMex.AnimCheckBox();
            this.bottomLayout = new System.Windows.Forms.TableLayoutPanel();
            this.soundComboBox = new global::Controls.FlatComboBox();
            this.speedInput = new Controls2.NumericUpDown2();
            this.effectLabel = new Labels.DefaultLabel();
            this.noteLabel = new Labels.DefaultLabel();
            this.buttonLayout = new System.Windows.Forms.TableLayoutPanel();
            this.heightInput = new Controls2.NumericUpDown2();
            this.widthInput = new Controls2.NumericUpDown2();
            this.previewBrowser = new WebBrowserHost.BrowserControl();
            this.effectListView = new ThumbnailGallery.ThumbnailPanel();
            this.scrollLayout = new System.Windows.Forms.TableLayoutPanel();
            this.scrollPanel = new SyvoMex.AnimVScrollPanel();
            this.messagePanel = new System.Windows.Forms.Panel();
            this.previewImage = new System.Windows.Forms.PictureBox();
            this.footerLayout = new System.Windows.Forms.TableLayoutPanel();
            this.applyButton = new App.Controls.RoundedButton();
            this.showAgainCheck = new SyvoMex.AnimCheckBox();
            this.rootLayout.SuspendLayout();
            this.contentPanel2.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.mainLayout.SuspendLayout();
            this.sizeLayout.SuspendLayout();
            this.pageCountLayout.SuspendLayout();
            this.pageLayout.SuspendLayout();
            this.optionsLayout.SuspendLayout();
            this.delayLayout.SuspendLayout();
            this.radioPanel.SuspendLayout();
            this.settingsLayout.SuspendLayout();
            this.animationLayout.SuspendLayout();
            this.directionLayout.SuspendLayout();
            this.directionPanel.SuspendLayout();
            this.effectPanel.SuspendLayout();
            this.checkLayout.SuspendLayout();
            this.soundLayout.SuspendLayout();
            this.soundPicker.SuspendLayout();
            this.animationPanel.SuspendLayout();
            this.previewLayout.SuspendLayout();
            this.bottomLayout.SuspendLayout();
            this.buttonLayout.SuspendLayout();
            this.scrollLayout.SuspendLayout();
            this.scrollPanel.SuspendLayout();
            this.messagePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.previewImage)).BeginInit();
            this.footerLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.applyButton)).BeginInit();
            this.SuspendLayout();
            // 
            // rootLayout
            // 
            this.rootLayout.ColumnCount = 1;
            this.rootLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.rootLayout.Controls.Add(this.contentPanel2, 0, 0);
            this.rootLayout.Controls.Add(this.scrollLayout, 0, 1);
            this.rootLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rootLayout.Location = new System.Drawing.Point(0, 0);
            this.rootLayout.Margin = new System.Windows.Forms.Padding(0);
            this.rootLayout.Name = Resources3.StringTable.GetString2(169858);
            this.rootLayout.RowCount = 2;
            this.rootLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.rootLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.rootLayout.Size = new System.Drawing.Size(711, 821);
            this.rootLayout.TabIndex = 1;
            // 
            // contentPanel2
            // 
            this.contentPanel2.Controls.Add(this.contentPanel);
            this.contentPanel2.Controls.Add(this.previewBrowser);
            this.contentPanel2.Controls.Add(this.effectListView);
            this.contentPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel2.Location = new System.Drawing.Point(0, 0);
            this.contentPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.contentPanel2.Name = Resources3.StringTable.GetString2(169898);
            this.contentPanel2.Size = new System.Drawing.Size(711, 621);
            this.contentPanel2.TabIndex = 0;
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.mainLayout);
            this.contentPanel.Location = new System.Drawing.Point(330, 23);
            this.contentPanel.Name = Resources3.StringTable.GetString2(169938);
            this.contentPanel.Size = new System.Drawing.Size(346, 557);
            this.contentPanel.TabIndex = 87;
            // 
            // mainLayout
            // 
            this.mainLayout.ColumnCount = 1;
            this.mainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainLayout.Controls.Add(this.toggleButton, 0, 1);
            this.mainLayout.Controls.Add(this.sizeLayout, 0, 0);
            this.mainLayout.Controls.Add(this.settingsLayout, 0, 2);
            this.mainLayout.Dock = System.Windows.Forms.DockStyle.Top;
            this.mainLayout.Location = new System.Drawing.Point(0, 0);
            this.mainLayout.Name = Resources3.StringTable.GetString2(169976);
            this.mainLayout.RowCount = 3;
            this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainLayout.Size = new System.Drawing.Size(346, 556);
            this.mainLayout.TabIndex = 0;
            // 
            // toggleButton
            // 
            this.toggleButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toggleButton.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
            this.toggleButton.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.toggleButton.Location = new System.Drawing.Point(4, 125);
            this.toggleButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 4);
            this.toggleButton.Name = Resources3.StringTable.GetString2(170016);
            this.toggleButton.Pushed = false;
            this.toggleButton.SelectBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(186)))), ((int)(((byte)(157)))));
            this.toggleButton.SelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(220)))));
            this.toggleButton.SelectLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(235)))), ((int)(((byte)(229)))));
            this.toggleButton.SelectPicColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(98)))), ((int)(((byte)(62)))));
            this.toggleButton.SelectTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(71)))), ((int)(((byte)(38)))));
            this.toggleButton.Size = new System.Drawing.Size(338, 17);
            this.toggleButton.TabIndex = 0;
            this.toggleButton.Text = Resources3.StringTable.GetString2(160634);
            this.toggleButton.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.toggleButton.TriSep = new System.Drawing.Size(-6, -6);
            this.toggleButton.UseVisualStyleBackColor = true;
            // 
            // sizeLayout
            // 
            this.sizeLayout.ColumnCount = 2;
            this.sizeLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 91F));
            this.sizeLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.sizeLayout.Controls.Add(this.widthLabel, 0, 0);
            this.sizeLayout.Controls.Add(this.heightLabel, 0, 2);
            this.sizeLayout.Controls.Add(this.marginLabel, 0, 4);
            this.sizeLayout.Controls.Add(this.pageCountLayout, 1, 0);
            this.sizeLayout.Controls.Add(this.pageLayout, 1, 2);
            this.sizeLayout.Controls.Add(this.optionsLayout, 1, 4);
            this.sizeLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sizeLayout.Location = new System.Drawing.Point(3, 6);
            this.sizeLayout.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.sizeLayout.Name = Resources3.StringTable.GetString2(170058);
            this.sizeLayout.RowCount = 6;
            this.sizeLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.sizeLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.sizeLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.sizeLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.sizeLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.sizeLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.sizeLayout.Size = new System.Drawing.Size(340, 111);
            this.sizeLayout.TabIndex = 1;
            // 
            // widthLabel
            // 
            this.widthLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.widthLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.widthLabel.Location = new System.Drawing.Point(3, 5);
            this.widthLabel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.widthLabel.Name = Resources3.StringTable.GetString2(170098);
            this.widthLabel.Size = new System.Drawing.Size(59, 16);
            this.widthLabel.TabIndex = 92;
            this.widthLabel.Text = Resources3.StringTable.GetString2(170124);
            this.widthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // heightLabel
            // 
            this.heightLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.heightLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.heightLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.heightLabel.Location = new System.Drawing.Point(3, 35);
            this.heightLabel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.heightLabel.Name = Resources3.StringTable.GetString2(170138);
            this.heightLabel.Size = new System.Drawing.Size(85, 16);
            this.heightLabel.TabIndex = 93;
            this.heightLabel.Text = Resources3.StringTable.GetString2(170164);
            this.heightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // marginLabel
            // 
            this.marginLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.marginLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.marginLabel.Location = new System.Drawing.Point(3, 66);
            this.marginLabel.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.marginLabel.Name = Resources3.StringTable.GetString2(170182);
            this.marginLabel.Size = new System.Drawing.Size(59, 17);
            this.marginLabel.TabIndex = 94;
            this.marginLabel.Text = Resources3.StringTable.GetString2(170208);
            this.marginLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pageCountLayout
            // 
            this.pageCountLayout.ColumnCount = 5;
            this.pageCountLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 47.36842F));
            this.pageCountLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.pageCountLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.31579F));
            this.pageCountLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.pageCountLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.31579F));
            this.pageCountLayout.Controls.Add(this.pageStepInput, 4, 0);
            this.pageCountLayout.Controls.Add(this.pageCountInput, 2, 0);
            this.pageCountLayout.Controls.Add(this.pageCountTrackBar, 0, 0);
            this.pageCountLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageCountLayout.Location = new System.Drawing.Point(91, 0);
            this.pageCountLayout.Margin = new System.Windows.Forms.Padding(0);
            this.pageCountLayout.Name = Resources3.StringTable.GetString2(170222);
            this.pageCountLayout.RowCount = 1;
            this.pageCountLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pageCountLayout.Size = new System.Drawing.Size(249, 24);
            this.pageCountLayout.TabIndex = 95;
            // 
            // pageStepInput
            // 
            this.pageStepInput.BoundControl = null;
            this.pageStepInput.SetTagValue(null);
            this.pageStepInput.LayoutType = Controls2.NumericUpDown2.LayoutKind.Standard;
            this.pageStepInput.DecimalPlaces = 1;
            this.pageStepInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageStepInput.Enabled = false;
            this.pageStepInput.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pageStepInput.ShowUnit = true;
            this.pageStepInput.SetHideSelection(true);
            this.pageStepInput.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.pageStepInput.StepSize = 0.5F;
            this.pageStepInput.ValueType = App.Controls2.NumericTextBox.InputType.Decimal;
            this.pageStepInput.Location = new System.Drawing.Point(186, 2);
            this.pageStepInput.Margin = new System.Windows.Forms.Padding(2);
            this.pageStepInput.MaximumValue = 169056D;
            this.pageStepInput.SetMaxLength(32767);
            this.pageStepInput.MinimumValue = -169056D;
            this.pageStepInput.MinimumSize = new System.Drawing.Size(0, 18);
            this.pageStepInput.MixedState = false;
            this.pageStepInput.SetMultiline(true);
            this.pageStepInput.Name = Resources3.StringTable.GetString2(170262);
            this.pageStepInput.Size = new System.Drawing.Size(61, 20);
            this.pageStepInput.UnitSuffix = Resources3.StringTable.GetString2(160992);
            this.pageStepInput.TabIndex = 94;
            this.pageStepInput.Text = Resources3.StringTable.GetString2(125298);
            this.pageStepInput.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.pageStepInput.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // pageCountInput
            // 
            this.pageCountInput.BoundControl = null;
            this.pageCountInput.SetTagValue(null);
            this.pageCountInput.LayoutType = Controls2.NumericUpDown2.LayoutKind.Standard;
            this.pageCountInput.DecimalPlaces = 2;
            this.pageCountInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageCountInput.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pageCountInput.ShowUnit = true;
            this.pageCountInput.SetHideSelection(true);
            this.pageCountInput.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.pageCountInput.StepSize = 1F;
            this.pageCountInput.ValueType = App.Controls2.NumericTextBox.InputType.Integer;
            this.pageCountInput.Location = new System.Drawing.Point(120, 2);
            this.pageCountInput.Margin = new System.Windows.Forms.Padding(2);
            this.pageCountInput.MaximumValue = 100D;
            this.pageCountInput.SetMaxLength(32767);
            this.pageCountInput.MinimumValue = 1D;
            this.pageCountInput.MinimumSize = new System.Drawing.Size(0, 18);
            this.pageCountInput.MixedState = false;
            this.pageCountInput.SetMultiline(true);
            this.pageCountInput.Name = Resources3.StringTable.GetString2(170298);
            this.pageCountInput.Size = new System.Drawing.Size(59, 20);
            this.pageCountInput.UnitSuffix = Resources3.StringTable.GetString2(170334);
            this.pageCountInput.TabIndex = 95;
            this.pageCountInput.Text = Resources3.StringTable.GetString2(57762);
            this.pageCountInput.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.pageCountInput.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // pageCountTrackBar
            // 
            this.pageCountTrackBar.BackColor = System.Drawing.Color.Transparent;
            this.pageCountTrackBar.ThumbBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.pageCountTrackBar.ThumbHoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.pageCountTrackBar.ThumbColor = System.Drawing.Color.White;
            this.pageCountTrackBar.ThumbImage = null;
            this.pageCountTrackBar.ThumbSize = new System.Drawing.Size(8, 8);
            this.pageCountTrackBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageCountTrackBar.ElapsedColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(92)))), ((int)(((byte)(70)))));
            this.pageCountTrackBar.ElapsedHoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(92)))), ((int)(((byte)(70)))));
            this.pageCountTrackBar.LargeChange = ((uint)(5u));
            this.pageCountTrackBar.Location = new System.Drawing.Point(3, 3);
            this.pageCountTrackBar.Minimum = 1;
            this.pageCountTrackBar.Name = Resources3.StringTable.GetString2(170342);
            this.pageCountTrackBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pageCountTrackBar.Size = new System.Drawing.Size(109, 18);
            this.pageCountTrackBar.SmallChange = ((uint)(1u));
            this.pageCountTrackBar.TabIndex = 101;
            this.pageCountTrackBar.BarColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
            this.pageCountTrackBar.BarHoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
            this.pageCountTrackBar.ThumbHoverColor = System.Drawing.Color.White;
            this.pageCountTrackBar.ThumbRoundRectSize = new System.Drawing.Size(6, 6);
            this.pageCountTrackBar.BarSize = ((byte)(8));
            this.pageCountTrackBar.BarInnerSize = ((byte)(6));
            this.pageCountTrackBar.Value = 2;
            // 
            // pageLayout
            // 
            this.pageLayout.ColumnCount = 3;
            this.pageLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 66.66666F));
            this.pageLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.pageLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.pageLayout.Controls.Add(this.endPageInput, 2, 0);
            this.pageLayout.Controls.Add(this.endPageTrackBar, 0, 0);
            this.pageLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageLayout.Location = new System.Drawing.Point(91, 30);
            this.pageLayout.Margin = new System.Windows.Forms.Padding(0);
            this.pageLayout.Name = Resources3.StringTable.GetString2(170370);
            this.pageLayout.RowCount = 1;
            this.pageLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pageLayout.Size = new System.Drawing.Size(249, 24);
            this.pageLayout.TabIndex = 96;
            // 
            // endPageInput
            // 
            this.endPageInput.BoundControl = null;
            this.endPageInput.SetTagValue(null);
            this.endPageInput.LayoutType = Controls2.NumericUpDown2.LayoutKind.Standard;
            this.endPageInput.DecimalPlaces = 1;
            this.endPageInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.endPageInput.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.endPageInput.ShowUnit = true;
            this.endPageInput.SetHideSelection(true);
            this.endPageInput.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.endPageInput.StepSize = 0.5F;
            this.endPageInput.ValueType = App.Controls2.NumericTextBox.InputType.Decimal;
            this.endPageInput.Location = new System.Drawing.Point(169, 2);
            this.endPageInput.Margin = new System.Windows.Forms.Padding(2);
            this.endPageInput.MaximumValue = 999D;
            this.endPageInput.SetMaxLength(32767);
            this.endPageInput.MinimumValue = -999D;
            this.endPageInput.MinimumSize = new System.Drawing.Size(0, 18);
            this.endPageInput.MixedState = false;
            this.endPageInput.SetMultiline(true);
            this.endPageInput.Name = Resources3.StringTable.GetString2(170410);
            this.endPageInput.Size = new System.Drawing.Size(78, 20);
            this.endPageInput.UnitSuffix = Resources3.StringTable.GetString2(160992);
            this.endPageInput.TabIndex = 96;
            this.endPageInput.Text = Resources3.StringTable.GetString2(125298);
            this.endPageInput.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.endPageInput.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // endPageTrackBar
            // 
            this.endPageTrackBar.BackColor = System.Drawing.Color.Transparent;
            this.endPageTrackBar.ThumbBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.endPageTrackBar.ThumbHoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.endPageTrackBar.ThumbColor = System.Drawing.Color.White;
            this.endPageTrackBar.ThumbImage = null;
            this.endPageTrackBar.ThumbSize = new System.Drawing.Size(8, 8);
            this.endPageTrackBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.endPageTrackBar.ElapsedColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(92)))), ((int)(((byte)(70)))));
            this.endPageTrackBar.ElapsedHoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(92)))), ((int)(((byte)(70)))));
            this.endPageTrackBar.LargeChange = ((uint)(5u));
            this.endPageTrackBar.Location = new System.Drawing.Point(3, 3);
            this.endPageTrackBar.Maximum = 19980;
            this.endPageTrackBar.Name = Resources3.StringTable.GetString2(170446);
            this.endPageTrackBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.endPageTrackBar.Size = new System.Drawing.Size(158, 18);
            this.endPageTrackBar.SmallChange = ((uint)(1u));
            this.endPageTrackBar.TabIndex = 101;
            this.endPageTrackBar.BarColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
            this.endPageTrackBar.BarHoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
            this.endPageTrackBar.ThumbHoverColor = System.Drawing.Color.White;
            this.endPageTrackBar.ThumbRoundRectSize = new System.Drawing.Size(6, 6);
            this.endPageTrackBar.BarSize = ((byte)(8));
            this.endPageTrackBar.BarInnerSize = ((byte)(6));
            this.endPageTrackBar.Value = 9990;
            // 
            // optionsLayout
            // 
            this.optionsLayout.ColumnCount = 2;
            this.optionsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.optionsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.optionsLayout.Controls.Add(this.delayLayout, 1, 0);
            this.optionsLayout.Controls.Add(this.radioPanel, 0, 0);
            this.optionsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.optionsLayout.Location = new System.Drawing.Point(91, 60);
            this.optionsLayout.Margin = new System.Windows.Forms.Padding(0);
            this.optionsLayout.Name = Resources3.StringTable.GetString2(170484);
            this.optionsLayout.RowCount = 1;
            this.optionsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.optionsLayout.Size = new System.Drawing.Size(249, 54);
            this.optionsLayout.TabIndex = 97;
            // 
            // delayLayout
            // 
            this.delayLayout.ColumnCount = 3;
            this.delayLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 61.53846F));
            this.delayLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.delayLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 38.46154F));
            this.delayLayout.Controls.Add(this.durationInput, 2, 2);
            this.delayLayout.Controls.Add(this.repeatInput, 2, 0);
            this.delayLayout.Controls.Add(this.durationTrackBar, 0, 2);
            this.delayLayout.Controls.Add(this.repeatTrackBar, 0, 0);
            this.delayLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.delayLayout.Location = new System.Drawing.Point(100, 0);
            this.delayLayout.Margin = new System.Windows.Forms.Padding(0);
            this.delayLayout.Name = Resources3.StringTable.GetString2(170524);
            this.delayLayout.RowCount = 3;
            this.delayLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.delayLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.delayLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.delayLayout.Size = new System.Drawing.Size(149, 54);
            this.delayLayout.TabIndex = 0;
            // 
            // durationInput
            // 
            this.durationInput.BoundControl = null;
            this.durationInput.SetTagValue(null);
            this.durationInput.LayoutType = Controls2.NumericUpDown2.LayoutKind.Standard;
            this.durationInput.DecimalPlaces = 2;
            this.durationInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.durationInput.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.durationInput.ShowUnit = true;
            this.durationInput.SetHideSelection(true);
            this.durationInput.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.durationInput.StepSize = 1F;
            this.durationInput.ValueType = App.Controls2.NumericTextBox.InputType.Integer;
            this.durationInput.Location = new System.Drawing.Point(94, 32);
            this.durationInput.Margin = new System.Windows.Forms.Padding(2, 3, 2, 2);
            this.durationInput.MaximumValue = 200D;
            this.durationInput.SetMaxLength(32767);
            this.durationInput.MinimumValue = 1D;
            this.durationInput.MinimumSize = new System.Drawing.Size(0, 18);
            this.durationInput.MixedState = false;
            this.durationInput.SetMultiline(true);
            this.durationInput.Name = Resources3.StringTable.GetString2(170564);
            this.durationInput.Size = new System.Drawing.Size(53, 20);
            this.durationInput.UnitSuffix = Resources3.StringTable.GetString2(161078);
            this.durationInput.TabIndex = 39;
            this.durationInput.Text = Resources3.StringTable.GetString2(57762);
            this.durationInput.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.durationInput.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // repeatInput
            // 
            this.repeatInput.BoundControl = null;
            this.repeatInput.SetTagValue(null);
            this.repeatInput.LayoutType = Controls2.NumericUpDown2.LayoutKind.Standard;
            this.repeatInput.DecimalPlaces = 2;
            this.repeatInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.repeatInput.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.repeatInput.ShowUnit = true;
            this.repeatInput.SetHideSelection(true);
            this.repeatInput.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.repeatInput.StepSize = 1F;
            this.repeatInput.ValueType = App.Controls2.NumericTextBox.InputType.Integer;
            this.repeatInput.Location = new System.Drawing.Point(94, 3);
            this.repeatInput.Margin = new System.Windows.Forms.Padding(2, 3, 2, 2);
            this.repeatInput.MaximumValue = 100D;
            this.repeatInput.SetMaxLength(32767);
            this.repeatInput.MinimumValue = 1D;
            this.repeatInput.MinimumSize = new System.Drawing.Size(0, 18);
            this.repeatInput.MixedState = false;
            this.repeatInput.SetMultiline(true);
            this.repeatInput.Name = Resources3.StringTable.GetString2(170602);
            this.repeatInput.Size = new System.Drawing.Size(53, 20);
            this.repeatInput.UnitSuffix = Resources3.StringTable.GetString2(170640);
            this.repeatInput.TabIndex = 39;
            this.repeatInput.Text = Resources3.StringTable.GetString2(57762);
            this.repeatInput.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.repeatInput.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // durationTrackBar
            // 
            this.durationTrackBar.BackColor = System.Drawing.Color.Transparent;
            this.durationTrackBar.ThumbBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.durationTrackBar.ThumbHoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.durationTrackBar.ThumbColor = System.Drawing.Color.White;
            this.durationTrackBar.ThumbImage = null;
            this.durationTrackBar.ThumbSize = new System.Drawing.Size(8, 8);
            this.durationTrackBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.durationTrackBar.ElapsedColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(92)))), ((int)(((byte)(70)))));
            this.durationTrackBar.ElapsedHoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(92)))), ((int)(((byte)(70)))));
            this.durationTrackBar.LargeChange = ((uint)(5u));
            this.durationTrackBar.Location = new System.Drawing.Point(3, 32);
            this.durationTrackBar.Margin = new System.Windows.Forms.Padding(3, 3, 3, 4);
            this.durationTrackBar.Maximum = 200;
            this.durationTrackBar.Minimum = 1;
            this.durationTrackBar.Name = Resources3.StringTable.GetString2(170646);
            this.durationTrackBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.durationTrackBar.Size = new System.Drawing.Size(83, 18);
            this.durationTrackBar.SmallChange = ((uint)(1u));
            this.durationTrackBar.TabIndex = 87;
            this.durationTrackBar.BarColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
            this.durationTrackBar.BarHoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
            this.durationTrackBar.ThumbHoverColor = System.Drawing.Color.White;
            this.durationTrackBar.ThumbRoundRectSize = new System.Drawing.Size(6, 6);
            this.durationTrackBar.BarSize = ((byte)(8));
            this.durationTrackBar.BarInnerSize = ((byte)(6));
            this.durationTrackBar.Value = 1;
            // 
            // repeatTrackBar
            // 
            this.repeatTrackBar.BackColor = System.Drawing.Color.Transparent;
            this.repeatTrackBar.ThumbBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.repeatTrackBar.ThumbHoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.repeatTrackBar.ThumbColor = System.Drawing.Color.White;
            this.repeatTrackBar.ThumbImage = null;
            this.repeatTrackBar.ThumbSize = new System.Drawing.Size(8, 8);
            this.repeatTrackBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.repeatTrackBar.ElapsedColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(92)))), ((int)(((byte)(70)))));
            this.repeatTrackBar.ElapsedHoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(92)))), ((int)(((byte)(70)))));
            this.repeatTrackBar.LargeChange = ((uint)(5u));
            this.repeatTrackBar.Location = new System.Drawing.Point(3, 3);
            this.repeatTrackBar.Margin = new System.Windows.Forms.Padding(3, 3, 3, 4);
            this.repeatTrackBar.Minimum = 1;
            this.repeatTrackBar.Name = Resources3.StringTable.GetString2(170672);
            this.repeatTrackBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.repeatTrackBar.Size = new System.Drawing.Size(83, 18);
            this.repeatTrackBar.SmallChange = ((uint)(1u));
            this.repeatTrackBar.TabIndex = 87;
            this.repeatTrackBar.BarColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
            this.repeatTrackBar.BarHoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
            this.repeatTrackBar.ThumbHoverColor = System.Drawing.Color.White;
            this.repeatTrackBar.ThumbRoundRectSize = new System.Drawing.Size(6, 6);
            this.repeatTrackBar.BarSize = ((byte)(8));
            this.repeatTrackBar.BarInnerSize = ((byte)(6));
            this.repeatTrackBar.Value = 2;
            // 
            // radioPanel
            // 
            this.radioPanel.Controls.Add(this.repeatRadio);
            this.radioPanel.Controls.Add(this.infiniteRadio);
            this.radioPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioPanel.Location = new System.Drawing.Point(3, 3);
            this.radioPanel.Name = Resources3.StringTable.GetString2(170706);
            this.radioPanel.Size = new System.Drawing.Size(94, 48);
            this.radioPanel.TabIndex = 1;
            // 
            // repeatRadio
            // 
            this.repeatRadio.BackColor = System.Drawing.Color.Transparent;
            this.repeatRadio.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
            this.repeatRadio.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.repeatRadio.Location = new System.Drawing.Point(3, 25);
            this.repeatRadio.Name = Resources3.StringTable.GetString2(170722);
            this.repeatRadio.Size = new System.Drawing.Size(84, 16);
            this.repeatRadio.TabIndex = 41;
            this.repeatRadio.Text = Resources3.StringTable.GetString2(170756);
            this.repeatRadio.UseVisualStyleBackColor = true;
            // 
            // infiniteRadio
            // 
            this.infiniteRadio.BackColor = System.Drawing.Color.Transparent;
            this.infiniteRadio.Checked = true;
            this.infiniteRadio.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
            this.infiniteRadio.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.infiniteRadio.Location = new System.Drawing.Point(3, 2);
            this.infiniteRadio.Name = Resources3.StringTable.GetString2(170770);
            this.infiniteRadio.Size = new System.Drawing.Size(84, 19);
            this.infiniteRadio.TabIndex = 42;
            this.infiniteRadio.TabStop = true;
            this.infiniteRadio.Text = Resources3.StringTable.GetString2(170816);
            this.infiniteRadio.UseVisualStyleBackColor = true;
            // 
            // settingsLayout
            // 
            this.settingsLayout.ColumnCount = 1;
            this.settingsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.settingsLayout.Controls.Add(this.animationLayout, 0, 0);
            this.settingsLayout.Controls.Add(this.soundLayout, 0, 1);
            this.settingsLayout.Dock = System.Windows.Forms.DockStyle.Top;
            this.settingsLayout.Location = new System.Drawing.Point(3, 149);
            this.settingsLayout.Name = Resources3.StringTable.GetString2(170830);
            this.settingsLayout.RowCount = 2;
            this.settingsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 115F));
            this.settingsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.settingsLayout.Size = new System.Drawing.Size(340, 404);
            this.settingsLayout.TabIndex = 2;
            // 
            // animationLayout
            // 
            this.animationLayout.ColumnCount = 2;
            this.animationLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 71F));
            this.animationLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.animationLayout.Controls.Add(this.startLabel, 0, 1);
            this.animationLayout.Controls.Add(this.endLabel, 0, 0);
            this.animationLayout.Controls.Add(this.directionLayout, 1, 0);
            this.animationLayout.Controls.Add(this.checkLayout, 1, 1);
            this.animationLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.animationLayout.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.animationLayout.Location = new System.Drawing.Point(3, 3);
            this.animationLayout.Name = Resources3.StringTable.GetString2(170850);
            this.animationLayout.RowCount = 3;
            this.animationLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 77F));
            this.animationLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.animationLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.animationLayout.Size = new System.Drawing.Size(334, 109);
            this.animationLayout.TabIndex = 2;
            // 
            // startLabel
            // 
            this.startLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.startLabel.ForeColor = System.Drawing.Color.Black;
            this.startLabel.Location = new System.Drawing.Point(3, 81);
            this.startLabel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 0);
            this.startLabel.Name = Resources3.StringTable.GetString2(170890);
            this.startLabel.Size = new System.Drawing.Size(59, 17);
            this.startLabel.TabIndex = 89;
            this.startLabel.Text = Resources3.StringTable.GetString2(170916);
            this.startLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // endLabel
            // 
            this.endLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.endLabel.ForeColor = System.Drawing.Color.Black;
            this.endLabel.Location = new System.Drawing.Point(3, 6);
            this.endLabel.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.endLabel.Name = Resources3.StringTable.GetString2(170930);
            this.endLabel.Size = new System.Drawing.Size(59, 17);
            this.endLabel.TabIndex = 90;
            this.endLabel.Text = Resources3.StringTable.GetString2(170956);
            this.endLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // directionLayout
            // 
            this.directionLayout.ColumnCount = 5;
            this.directionLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 78F));
            this.directionLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.directionLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.directionLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 67F));
            this.directionLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.directionLayout.Controls.Add(this.directionComboBox, 1, 0);
            this.directionLayout.Controls.Add(this.directionPanel, 0, 0);
            this.directionLayout.Controls.Add(this.effectPanel, 3, 0);
            this.directionLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.directionLayout.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.directionLayout.Location = new System.Drawing.Point(71, 0);
            this.directionLayout.Margin = new System.Windows.Forms.Padding(0);
            this.directionLayout.Name = Resources3.StringTable.GetString2(170970);
            this.directionLayout.RowCount = 1;
            this.directionLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.directionLayout.Size = new System.Drawing.Size(263, 77);
            this.directionLayout.TabIndex = 0;
            // 
            // directionComboBox
            // 
            this.directionComboBox.BackColor = System.Drawing.Color.White;
            this.directionComboBox.SetTag(null);
            this.directionComboBox.HoverBorderColor = System.Drawing.Color.Red;
            this.directionComboBox.BorderColor = System.Drawing.Color.DarkGray;
            this.directionComboBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.directionComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.directionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.directionComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.directionComboBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.directionComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.directionComboBox.FormattingEnabled = true;
            this.directionComboBox.SetArrowColor(System.Drawing.Color.Black);
            this.directionComboBox.SetItemHeight(15);
            this.directionComboBox.Items.AddRange(new object[] {
            Resources3.StringTable.GetString2(171010),
            Resources3.StringTable.GetString2(171020),
            Resources3.StringTable.GetString2(171036),
            Resources3.StringTable.GetString2(171052),
            Resources3.StringTable.GetString2(171068),
            Resources3.StringTable.GetString2(171084),
            Resources3.StringTable.GetString2(171100)});
            this.directionComboBox.Location = new System.Drawing.Point(78, 53);
            this.directionComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.directionComboBox.MaxDropDownItems = 100;
            this.directionComboBox.Name = Resources3.StringTable.GetString2(171118);
            this.directionComboBox.SetHighlightColor(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234))))));
            this.directionComboBox.Size = new System.Drawing.Size(64, 21);
            this.directionComboBox.TabIndex = 44;
            // 
            // directionPanel
            // 
            this.directionPanel.Controls.Add(this.noDirectionRadio);
            this.directionPanel.Controls.Add(this.horizontalRadio);
            this.directionPanel.Controls.Add(this.customDirectionRadio);
            this.directionPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.directionPanel.Location = new System.Drawing.Point(0, 0);
            this.directionPanel.Margin = new System.Windows.Forms.Padding(0);
            this.directionPanel.Name = Resources3.StringTable.GetString2(171170);
            this.directionPanel.Size = new System.Drawing.Size(78, 77);
            this.directionPanel.TabIndex = 0;
            // 
            // noDirectionRadio
            // 
            this.noDirectionRadio.BackColor = System.Drawing.Color.Transparent;
            this.noDirectionRadio.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
            this.noDirectionRadio.Location = new System.Drawing.Point(3, 6);
            this.noDirectionRadio.Name = Resources3.StringTable.GetString2(171188);
            this.noDirectionRadio.Size = new System.Drawing.Size(71, 16);
            this.noDirectionRadio.TabIndex = 88;
            this.noDirectionRadio.Text = Resources3.StringTable.GetString2(171214);
            this.noDirectionRadio.UseVisualStyleBackColor = true;
            // 
            // horizontalRadio
            // 
            this.horizontalRadio.BackColor = System.Drawing.Color.Transparent;
            this.horizontalRadio.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
            this.horizontalRadio.Location = new System.Drawing.Point(3, 32);
            this.horizontalRadio.Name = Resources3.StringTable.GetString2(171226);
            this.horizontalRadio.Size = new System.Drawing.Size(71, 16);
            this.horizontalRadio.TabIndex = 89;
            this.horizontalRadio.Text = Resources3.StringTable.GetString2(153514);
            this.horizontalRadio.UseVisualStyleBackColor = true;
            // 
            // customDirectionRadio
            // 
            this.customDirectionRadio.BackColor = System.Drawing.Color.Transparent;
            this.customDirectionRadio.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
            this.customDirectionRadio.Location = new System.Drawing.Point(3, 56);
            this.customDirectionRadio.Name = Resources3.StringTable.GetString2(171252);
            this.customDirectionRadio.Size = new System.Drawing.Size(71, 16);
            this.customDirectionRadio.TabIndex = 90;
            this.customDirectionRadio.Text = Resources3.StringTable.GetString2(171294);
            this.customDirectionRadio.UseVisualStyleBackColor = true;
            // 
            // effectPanel
            // 
            this.effectPanel.Controls.Add(this.loopInput);
            this.effectPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.effectPanel.Location = new System.Drawing.Point(153, 3);
            this.effectPanel.Name = Resources3.StringTable.GetString2(146586);
            this.effectPanel.Size = new System.Drawing.Size(61, 71);
            this.effectPanel.TabIndex = 45;
            // 
            // loopInput
            // 
            this.loopInput.BoundControl = null;
            this.loopInput.SetTagValue(null);
            this.loopInput.LayoutType = Controls2.NumericUpDown2.LayoutKind.Standard;
            this.loopInput.DecimalPlaces = 2;
            this.loopInput.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.loopInput.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.loopInput.ShowUnit = true;
            this.loopInput.SetHideSelection(true);
            this.loopInput.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.loopInput.StepSize = 1F;
            this.loopInput.ValueType = App.Controls2.NumericTextBox.InputType.Decimal;
            this.loopInput.Location = new System.Drawing.Point(0, 49);
            this.loopInput.Margin = new System.Windows.Forms.Padding(1, 1, 1, 3);
            this.loopInput.MaximumValue = 169056D;
            this.loopInput.SetMaxLength(32767);
            this.loopInput.MinimumValue = -169056D;
            this.loopInput.MinimumSize = new System.Drawing.Size(0, 18);
            this.loopInput.MixedState = false;
            this.loopInput.SetMultiline(true);
            this.loopInput.Name = Resources3.StringTable.GetString2(171306);
            this.loopInput.Size = new System.Drawing.Size(61, 22);
            this.loopInput.UnitSuffix = "";
            this.loopInput.TabIndex = 39;
            this.loopInput.Text = Resources3.StringTable.GetString2(142330);
            this.loopInput.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.loopInput.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // checkLayout
            // 
            this.checkLayout.ColumnCount = 4;
            this.checkLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45.45454F));
            this.checkLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.checkLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45.45454F));
            this.checkLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.090909F));
            this.checkLayout.Controls.Add(this.autoAdvanceCheck, 2, 0);
            this.checkLayout.Controls.Add(this.loopCheck, 0, 0);
            this.checkLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkLayout.Location = new System.Drawing.Point(71, 77);
            this.checkLayout.Margin = new System.Windows.Forms.Padding(0);
            this.checkLayout.Name = Resources3.StringTable.GetString2(171346);
            this.checkLayout.RowCount = 1;
            this.checkLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.checkLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.checkLayout.Size = new System.Drawing.Size(263, 25);
            this.checkLayout.TabIndex = 91;
            // 
            // autoAdvanceCheck
            // 
            this.autoAdvanceCheck.AutoSize = true;
            this.autoAdvanceCheck.BackColor = System.Drawing.Color.Transparent;
            this.autoAdvanceCheck.BindData = null;
            this.autoAdvanceCheck.BRectangle = true;
            this.autoAdvanceCheck.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
            this.autoAdvanceCheck.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.autoAdvanceCheck.Location = new System.Drawing.Point(124, 3);
            this.autoAdvanceCheck.Name = Resources3.StringTable.GetString2(171386);
            this.autoAdvanceCheck.Size = new System.Drawing.Size(75, 19);
            this.autoAdvanceCheck.TabIndex = 102;
            this.autoAdvanceCheck.Text = Resources3.StringTable.GetString2(171424);
            this.autoAdvanceCheck.UseVisualStyleBackColor = true;
            // 
            // loopCheck
            // 
            this.loopCheck.AutoSize = true;
            this.loopCheck.BackColor = System.Drawing.Color.Transparent;
            this.loopCheck.BindData = null;
            this.loopCheck.BRectangle = true;
            this.loopCheck.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
            this.loopCheck.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.loopCheck.Location = new System.Drawing.Point(3, 3);
            this.loopCheck.Name = Resources3.StringTable.GetString2(171436);
            this.loopCheck.Size = new System.Drawing.Size(75, 19);
            this.loopCheck.TabIndex = 97;
            this.loopCheck.Text = Resources3.StringTable.GetString2(171460);
            this.loopCheck.UseVisualStyleBackColor = true;
            // 
            // soundLayout
            // 
            this.soundLayout.ColumnCount = 2;
            this.soundLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 69F));
            this.soundLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.soundLayout.Controls.Add(this.soundLabel, 0, 5);
            this.soundLayout.Controls.Add(this.soundPicker, 1, 0);
            this.soundLayout.Controls.Add(this.animationPanel, 1, 1);
            this.soundLayout.Controls.Add(this.previewLayout, 1, 5);
            this.soundLayout.Controls.Add(this.effectLabel, 0, 0);
            this.soundLayout.Controls.Add(this.noteLabel, 0, 1);
            this.soundLayout.Controls.Add(this.buttonLayout, 1, 3);
            this.soundLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.soundLayout.Location = new System.Drawing.Point(3, 118);
            this.soundLayout.Name = Resources3.StringTable.GetString2(171472);
            this.soundLayout.RowCount = 7;
            this.soundLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 69F));
            this.soundLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.soundLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.soundLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.soundLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.soundLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.soundLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.soundLayout.Size = new System.Drawing.Size(334, 283);
            this.soundLayout.TabIndex = 3;
            // 
            // soundLabel
            // 
            this.soundLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.soundLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.soundLabel.Location = new System.Drawing.Point(3, 152);
            this.soundLabel.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.soundLabel.Name = Resources3.StringTable.GetString2(171512);
            this.soundLabel.Size = new System.Drawing.Size(59, 17);
            this.soundLabel.TabIndex = 82;
            this.soundLabel.Text = Resources3.StringTable.GetString2(171538);
            this.soundLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // soundPicker
            // 
            this.soundPicker.DrawBottomLine = true;
            this.soundPicker.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.soundPicker.DrawLeftLine = true;
            this.soundPicker.DrawRightLine = true;
            this.soundPicker.DrawTopLine = true;
            this.soundPicker.ShowBorder = false;
            this.soundPicker.BorderWidth = 1;
            this.soundPicker.Controls.Add(this.revealRadio);
            this.soundPicker.Controls.Add(this.pushRadio);
            this.soundPicker.Controls.Add(this.splitRadio);
            this.soundPicker.Controls.Add(this.wipeRadio);
            this.soundPicker.Controls.Add(this.dissolveRadio);
            this.soundPicker.Controls.Add(this.noTransitionRadio);
            this.soundPicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.soundPicker.Location = new System.Drawing.Point(72, 3);
            this.soundPicker.Name = Resources3.StringTable.GetString2(171552);
            this.soundPicker.BottomBorderOffset = 0;
            this.soundPicker.RightBorderOffset = 0;
            this.soundPicker.Size = new System.Drawing.Size(259, 63);
            this.soundPicker.TabIndex = 93;
            // 
            // revealRadio
            // 
            this.revealRadio.BackColor = System.Drawing.Color.Transparent;
            this.revealRadio.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
            this.revealRadio.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.revealRadio.Location = new System.Drawing.Point(88, 43);
            this.revealRadio.Name = Resources3.StringTable.GetString2(171578);
            this.revealRadio.Size = new System.Drawing.Size(71, 18);
            this.revealRadio.TabIndex = 40;
            this.revealRadio.Text = Resources3.StringTable.GetString2(171606);
            this.revealRadio.UseVisualStyleBackColor = true;
            // 
            // pushRadio
            // 
            this.pushRadio.BackColor = System.Drawing.Color.Transparent;
            this.pushRadio.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
            this.pushRadio.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.pushRadio.Location = new System.Drawing.Point(2, 43);
            this.pushRadio.Name = Resources3.StringTable.GetString2(171618);
            this.pushRadio.Size = new System.Drawing.Size(71, 18);
            this.pushRadio.TabIndex = 40;
            this.pushRadio.Text = Resources3.StringTable.GetString2(171646);
            this.pushRadio.UseVisualStyleBackColor = true;
            // 
            // splitRadio
            // 
            this.splitRadio.BackColor = System.Drawing.Color.Transparent;
            this.splitRadio.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
            this.splitRadio.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.splitRadio.Location = new System.Drawing.Point(88, 4);
            this.splitRadio.Name = Resources3.StringTable.GetString2(171658);
            this.splitRadio.Size = new System.Drawing.Size(59, 18);
            this.splitRadio.TabIndex = 40;
            this.splitRadio.Text = Resources3.StringTable.GetString2(171684);
            this.splitRadio.UseVisualStyleBackColor = true;
            // 
            // wipeRadio
            // 
            this.wipeRadio.BackColor = System.Drawing.Color.Transparent;
            this.wipeRadio.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
            this.wipeRadio.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.wipeRadio.Location = new System.Drawing.Point(88, 24);
            this.wipeRadio.Name = Resources3.StringTable.GetString2(171692);
            this.wipeRadio.Size = new System.Drawing.Size(65, 18);
            this.wipeRadio.TabIndex = 40;
            this.wipeRadio.Text = Resources3.StringTable.GetString2(167970);
            this.wipeRadio.UseVisualStyleBackColor = true;
            // 
            // dissolveRadio
            // 
            this.dissolveRadio.BackColor = System.Drawing.Color.Transparent;
            this.dissolveRadio.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
            this.dissolveRadio.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.dissolveRadio.Location = new System.Drawing.Point(2, 24);
            this.dissolveRadio.Name = Resources3.StringTable.GetString2(171732);
            this.dissolveRadio.Size = new System.Drawing.Size(58, 18);
            this.dissolveRadio.TabIndex = 40;
            this.dissolveRadio.Text = Resources3.StringTable.GetString2(168010);
            this.dissolveRadio.UseVisualStyleBackColor = true;
            // 
            // noTransitionRadio
            // 
            this.noTransitionRadio.BackColor = System.Drawing.Color.Transparent;
            this.noTransitionRadio.Checked = true;
            this.noTransitionRadio.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
            this.noTransitionRadio.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.noTransitionRadio.Location = new System.Drawing.Point(2, 4);
            this.noTransitionRadio.Name = Resources3.StringTable.GetString2(171768);
            this.noTransitionRadio.Size = new System.Drawing.Size(49, 18);
            this.noTransitionRadio.TabIndex = 40;
            this.noTransitionRadio.TabStop = true;
            this.noTransitionRadio.Text = Resources3.StringTable.GetString2(171794);
            this.noTransitionRadio.UseVisualStyleBackColor = true;
            // 
            // animationPanel
            // 
            this.animationPanel.Controls.Add(this.noAnimationRadio);
            this.animationPanel.Controls.Add(this.zoomRadio);
            this.animationPanel.Controls.Add(this.flyInRadio);
            this.animationPanel.Controls.Add(this.fadeInRadio);
            this.animationPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.animationPanel.Location = new System.Drawing.Point(69, 69);
            this.animationPanel.Margin = new System.Windows.Forms.Padding(0);
            this.animationPanel.Name = Resources3.StringTable.GetString2(171802);
            this.animationPanel.Size = new System.Drawing.Size(265, 52);
            this.animationPanel.TabIndex = 95;
            // 
            // noAnimationRadio
            // 
            this.noAnimationRadio.BackColor = System.Drawing.Color.Transparent;
            this.noAnimationRadio.Checked = true;
            this.noAnimationRadio.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
            this.noAnimationRadio.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.noAnimationRadio.Location = new System.Drawing.Point(3, 6);
            this.noAnimationRadio.Name = Resources3.StringTable.GetString2(171820);
            this.noAnimationRadio.Size = new System.Drawing.Size(70, 16);
            this.noAnimationRadio.TabIndex = 41;
            this.noAnimationRadio.TabStop = true;
            this.noAnimationRadio.Text = Resources3.StringTable.GetString2(171846);
            this.noAnimationRadio.UseVisualStyleBackColor = true;
            // 
            // zoomRadio
            // 
            this.zoomRadio.BackColor = System.Drawing.Color.Transparent;
            this.zoomRadio.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
            this.zoomRadio.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.zoomRadio.Location = new System.Drawing.Point(2, 27);
            this.zoomRadio.Name = Resources3.StringTable.GetString2(171858);
            this.zoomRadio.Size = new System.Drawing.Size(74, 16);
            this.zoomRadio.TabIndex = 43;
            this.zoomRadio.Text = Resources3.StringTable.GetString2(171894);
            this.zoomRadio.UseVisualStyleBackColor = true;
            // 
            // flyInRadio
            // 
            this.flyInRadio.BackColor = System.Drawing.Color.Transparent;
            this.flyInRadio.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
            this.flyInRadio.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.flyInRadio.Location = new System.Drawing.Point(90, 27);
            this.flyInRadio.Name = Resources3.StringTable.GetString2(171906);
            this.flyInRadio.Size = new System.Drawing.Size(68, 16);
            this.flyInRadio.TabIndex = 42;
            this.flyInRadio.Text = Resources3.StringTable.GetString2(171942);
            this.flyInRadio.UseVisualStyleBackColor = true;
            // 
            // fadeInRadio
            // 
            this.fadeInRadio.BackColor = System.Drawing.Color.Transparent;
            this.fadeInRadio.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
            this.fadeInRadio.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.fadeInRadio.Location = new System.Drawing.Point(90, 5);
            this.fadeInRadio.Name = Resources3.StringTable.GetString2(171954);
            this.fadeInRadio.Size = new System.Drawing.Size(73, 16);
            this.fadeInRadio.TabIndex = 44;
            this.fadeInRadio.Text = Resources3.StringTable.GetString2(171984);
            this.fadeInRadio.UseVisualStyleBackColor = true;
            // 
            // previewLayout
            // 
            this.previewLayout.ColumnCount = 2;
            this.previewLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.previewLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.previewLayout.Controls.Add(this.delayInput, 1, 0);
            this.previewLayout.Controls.Add(this.timingCheck, 0, 0);
            this.previewLayout.Controls.Add(this.offsetInput, 1, 4);
            this.previewLayout.Controls.Add(this.repeatCheck, 0, 2);
            this.previewLayout.Controls.Add(this.intervalInput, 1, 2);
            this.previewLayout.Controls.Add(this.soundCheck, 0, 6);
            this.previewLayout.Controls.Add(this.hideAfterCheck, 0, 4);
            this.previewLayout.Controls.Add(this.bottomLayout, 1, 6);
            this.previewLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewLayout.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.previewLayout.Location = new System.Drawing.Point(69, 151);
            this.previewLayout.Margin = new System.Windows.Forms.Padding(0);
            this.previewLayout.Name = Resources3.StringTable.GetString2(171996);
            this.previewLayout.RowCount = 8;
            this.previewLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.previewLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.previewLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.previewLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.previewLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.previewLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.previewLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.previewLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.previewLayout.Size = new System.Drawing.Size(265, 110);
            this.previewLayout.TabIndex = 97;
            // 
            // delayInput
            // 
            this.delayInput.BoundControl = null;
            this.delayInput.SetTagValue(null);
            this.delayInput.LayoutType = Controls2.NumericUpDown2.LayoutKind.Standard;
            this.delayInput.DecimalPlaces = 1;
            this.delayInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.delayInput.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.delayInput.ShowUnit = true;
            this.delayInput.SetHideSelection(true);
            this.delayInput.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.delayInput.StepSize = 1F;
            this.delayInput.ValueType = App.Controls2.NumericTextBox.InputType.Decimal;
            this.delayInput.Location = new System.Drawing.Point(133, 1);
            this.delayInput.Margin = new System.Windows.Forms.Padding(1);
            this.delayInput.MaximumValue = 9999D;
            this.delayInput.SetMaxLength(32767);
            this.delayInput.MinimumValue = 10D;
            this.delayInput.MinimumSize = new System.Drawing.Size(2, 18);
            this.delayInput.MixedState = false;
            this.delayInput.SetMultiline(true);
            this.delayInput.Name = Resources3.StringTable.GetString2(172036);
            this.delayInput.Size = new System.Drawing.Size(131, 18);
            this.delayInput.UnitSuffix = Resources3.StringTable.GetString2(160992);
            this.delayInput.TabIndex = 110;
            this.delayInput.Text = Resources3.StringTable.GetString2(161002);
            this.delayInput.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.delayInput.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // timingCheck
            // 
            this.timingCheck.BackColor = System.Drawing.Color.Transparent;
            this.timingCheck.BindData = null;
            this.timingCheck.BRectangle = true;
            this.timingCheck.Checked = true;
            this.timingCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.timingCheck.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
            this.timingCheck.Location = new System.Drawing.Point(3, 3);
            this.timingCheck.Name = Resources3.StringTable.GetString2(172064);
            this.timingCheck.Size = new System.Drawing.Size(114, 13);
            this.timingCheck.TabIndex = 40;
            this.timingCheck.Text = Resources3.StringTable.GetString2(172092);
            this.timingCheck.UseVisualStyleBackColor = true;
            // 
            // offsetInput
            // 
            this.offsetInput.BoundControl = null;
            this.offsetInput.SetTagValue(null);
            this.offsetInput.LayoutType = Controls2.NumericUpDown2.LayoutKind.Standard;
            this.offsetInput.DecimalPlaces = 2;
            this.offsetInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.offsetInput.Enabled = false;
            this.offsetInput.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.offsetInput.ShowUnit = true;
            this.offsetInput.SetHideSelection(true);
            this.offsetInput.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.offsetInput.StepSize = 1F;
            this.offsetInput.ValueType = App.Controls2.NumericTextBox.InputType.Integer;
            this.offsetInput.Location = new System.Drawing.Point(134, 56);
            this.offsetInput.Margin = new System.Windows.Forms.Padding(2);
            this.offsetInput.MaximumValue = 9999D;
            this.offsetInput.SetMaxLength(32767);
            this.offsetInput.MinimumValue = 1D;
            this.offsetInput.MinimumSize = new System.Drawing.Size(0, 18);
            this.offsetInput.MixedState = false;
            this.offsetInput.SetMultiline(true);
            this.offsetInput.Name = Resources3.StringTable.GetString2(172104);
            this.offsetInput.Size = new System.Drawing.Size(129, 20);
            this.offsetInput.UnitSuffix = Resources3.StringTable.GetString2(161078);
            this.offsetInput.TabIndex = 46;
            this.offsetInput.Text = Resources3.StringTable.GetString2(57762);
            this.offsetInput.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.offsetInput.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // repeatCheck
            // 
            this.repeatCheck.BackColor = System.Drawing.Color.Transparent;
            this.repeatCheck.BindData = null;
            this.repeatCheck.BRectangle = true;
            this.repeatCheck.Checked = true;
            this.repeatCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.repeatCheck.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
            this.repeatCheck.Location = new System.Drawing.Point(3, 28);
            this.repeatCheck.Name = Resources3.StringTable.GetString2(172146);
            this.repeatCheck.Size = new System.Drawing.Size(114, 14);
            this.repeatCheck.TabIndex = 49;
            this.repeatCheck.Text = Resources3.StringTable.GetString2(172188);
            this.repeatCheck.UseVisualStyleBackColor = true;
            // 
            // intervalInput
            // 
            this.intervalInput.BoundControl = null;
            this.intervalInput.SetTagValue(null);
            this.intervalInput.LayoutType = Controls2.NumericUpDown2.LayoutKind.Standard;
            this.intervalInput.DecimalPlaces = 2;
            this.intervalInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.intervalInput.Enabled = false;
            this.intervalInput.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.intervalInput.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.intervalInput.ShowUnit = true;
            this.intervalInput.SetHideSelection(true);
            this.intervalInput.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.intervalInput.StepSize = 1F;
            this.intervalInput.ValueType = App.Controls2.NumericTextBox.InputType.Decimal;
            this.intervalInput.Location = new System.Drawing.Point(134, 27);
            this.intervalInput.Margin = new System.Windows.Forms.Padding(2);
            this.intervalInput.MaximumValue = 360D;
            this.intervalInput.SetMaxLength(32767);
            this.intervalInput.MinimumValue = -360D;
            this.intervalInput.MinimumSize = new System.Drawing.Size(0, 18);
            this.intervalInput.MixedState = false;
            this.intervalInput.SetMultiline(true);
            this.intervalInput.Name = Resources3.StringTable.GetString2(172204);
            this.intervalInput.Size = new System.Drawing.Size(129, 20);
            this.intervalInput.UnitSuffix = Resources3.StringTable.GetString2(172240);
            this.intervalInput.TabIndex = 47;
            this.intervalInput.Text = Resources3.StringTable.GetString2(142330);
            this.intervalInput.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.intervalInput.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // soundCheck
            // 
            this.soundCheck.BackColor = System.Drawing.Color.Transparent;
            this.soundCheck.BindData = null;
            this.soundCheck.BRectangle = true;
            this.soundCheck.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
            this.soundCheck.Location = new System.Drawing.Point(3, 86);
            this.soundCheck.Name = Resources3.StringTable.GetString2(172246);
            this.soundCheck.Size = new System.Drawing.Size(110, 14);
            this.soundCheck.TabIndex = 48;
            this.soundCheck.Text = Resources3.StringTable.GetString2(172276);
            this.soundCheck.UseVisualStyleBackColor = true;
            // 
            // hideAfterCheck
            // 
            this.hideAfterCheck.BackColor = System.Drawing.Color.Transparent;
            this.hideAfterCheck.BindData = null;
            this.hideAfterCheck.BRectangle = true;
            this.hideAfterCheck.Checked = true;
            this.hideAfterCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.hideAfterCheck.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
            this.hideAfterCheck.Location = new System.Drawing.Point(3, 57);
            this.hideAfterCheck.Name = Resources3.StringTable.GetString2(172290);
            this.hideAfterCheck.Size = new System.Drawing.Size(114, 14);
            this.hideAfterCheck.TabIndex = 50;
            this.hideAfterCheck.Text = Resources3.StringTable.GetString2(172326);
            this.hideAfterCheck.UseVisualStyleBackColor = true;
            // 
            // bottomLayout
            // 
            this.bottomLayout.ColumnCount = 3;
            this.bottomLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.bottomLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.bottomLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.bottomLayout.Controls.Add(this.soundComboBox, 0, 0);
            this.bottomLayout.Controls.Add(this.speedInput, 2, 0);
            this.bottomLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bottomLayout.Location = new System.Drawing.Point(132, 83);
            this.bottomLayout.Margin = new System.Windows.Forms.Padding(0);
            this.bottomLayout.Name = Resources3.StringTable.GetString2(172344);
            this.bottomLayout.RowCount = 1;
            this.bottomLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bottomLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.bottomLayout.Size = new System.Drawing.Size(133, 24);
            this.bottomLayout.TabIndex = 51;
            // 
            // soundComboBox
            // 
            this.soundComboBox.BackColor = System.Drawing.Color.White;
            this.soundComboBox.SetTag(null);
            this.soundComboBox.HoverBorderColor = System.Drawing.Color.Red;
            this.soundComboBox.BorderColor = System.Drawing.Color.DarkGray;
            this.soundComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.soundComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.soundComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.soundComboBox.Enabled = false;
            this.soundComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.soundComboBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.soundComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.soundComboBox.FormattingEnabled = true;
            this.soundComboBox.SetArrowColor(System.Drawing.Color.Black);
            this.soundComboBox.SetItemHeight(14);
            this.soundComboBox.Items.AddRange(new object[] {
            Resources3.StringTable.GetString2(171010),
            Resources3.StringTable.GetString2(172384),
            Resources3.StringTable.GetString2(172398),
            Resources3.StringTable.GetString2(172412),
            Resources3.StringTable.GetString2(172426),
            Resources3.StringTable.GetString2(172440),
            Resources3.StringTable.GetString2(172454)});
            this.soundComboBox.Location = new System.Drawing.Point(0, 0);
            this.soundComboBox.Margin = new System.Windows.Forms.Padding(0);
            this.soundComboBox.MaxDropDownItems = 100;
            this.soundComboBox.Name = Resources3.StringTable.GetString2(172470);
            this.soundComboBox.SetHighlightColor(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234))))));
            this.soundComboBox.Size = new System.Drawing.Size(65, 20);
            this.soundComboBox.TabIndex = 51;
            // 
            // speedInput
            // 
            this.speedInput.BoundControl = null;
            this.speedInput.SetTagValue(null);
            this.speedInput.LayoutType = Controls2.NumericUpDown2.LayoutKind.Standard;
            this.speedInput.DecimalPlaces = 2;
            this.speedInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.speedInput.Enabled = false;
            this.speedInput.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.speedInput.ShowUnit = true;
            this.speedInput.SetHideSelection(true);
            this.speedInput.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.speedInput.StepSize = 1F;
            this.speedInput.ValueType = App.Controls2.NumericTextBox.InputType.Decimal;
            this.speedInput.Location = new System.Drawing.Point(70, 2);
            this.speedInput.Margin = new System.Windows.Forms.Padding(2);
            this.speedInput.MaximumValue = 169056D;
            this.speedInput.SetMaxLength(32767);
            this.speedInput.MinimumValue = -169056D;
            this.speedInput.MinimumSize = new System.Drawing.Size(0, 18);
            this.speedInput.MixedState = false;
            this.speedInput.SetMultiline(true);
            this.speedInput.Name = Resources3.StringTable.GetString2(172522);
            this.speedInput.Size = new System.Drawing.Size(61, 20);
            this.speedInput.UnitSuffix = "";
            this.speedInput.TabIndex = 45;
            this.speedInput.Text = Resources3.StringTable.GetString2(142330);
            this.speedInput.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.speedInput.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // effectLabel
            // 
            this.effectLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.effectLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.effectLabel.Location = new System.Drawing.Point(3, 6);
            this.effectLabel.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.effectLabel.Name = Resources3.StringTable.GetString2(172574);
            this.effectLabel.Size = new System.Drawing.Size(59, 17);
            this.effectLabel.TabIndex = 92;
            this.effectLabel.Text = Resources3.StringTable.GetString2(172600);
            this.effectLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // noteLabel
            // 
            this.noteLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.noteLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.noteLabel.Location = new System.Drawing.Point(3, 75);
            this.noteLabel.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.noteLabel.Name = Resources3.StringTable.GetString2(172614);
            this.noteLabel.Size = new System.Drawing.Size(59, 17);
            this.noteLabel.TabIndex = 94;
            this.noteLabel.Text = Resources3.StringTable.GetString2(172640);
            this.noteLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonLayout
            // 
            this.buttonLayout.ColumnCount = 3;
            this.buttonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.buttonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.buttonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.buttonLayout.Controls.Add(this.heightInput, 2, 0);
            this.buttonLayout.Controls.Add(this.widthInput, 0, 0);
            this.buttonLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonLayout.Location = new System.Drawing.Point(69, 124);
            this.buttonLayout.Margin = new System.Windows.Forms.Padding(0);
            this.buttonLayout.Name = Resources3.StringTable.GetString2(172654);
            this.buttonLayout.RowCount = 1;
            this.buttonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.buttonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.buttonLayout.Size = new System.Drawing.Size(265, 24);
            this.buttonLayout.TabIndex = 96;
            // 
            // heightInput
            // 
            this.heightInput.BoundControl = null;
            this.heightInput.SetTagValue(null);
            this.heightInput.LayoutType = Controls2.NumericUpDown2.LayoutKind.Standard;
            this.heightInput.DecimalPlaces = 1;
            this.heightInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.heightInput.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.heightInput.ShowUnit = true;
            this.heightInput.SetHideSelection(true);
            this.heightInput.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.heightInput.StepSize = 0.1F;
            this.heightInput.ValueType = App.Controls2.NumericTextBox.InputType.Decimal;
            this.heightInput.Location = new System.Drawing.Point(136, 2);
            this.heightInput.Margin = new System.Windows.Forms.Padding(2);
            this.heightInput.MaximumValue = 169056D;
            this.heightInput.SetMaxLength(32767);
            this.heightInput.MinimumValue = 1D;
            this.heightInput.MinimumSize = new System.Drawing.Size(0, 18);
            this.heightInput.MixedState = false;
            this.heightInput.SetMultiline(true);
            this.heightInput.Name = Resources3.StringTable.GetString2(172694);
            this.heightInput.Size = new System.Drawing.Size(127, 20);
            this.heightInput.UnitSuffix = Resources3.StringTable.GetString2(121688);
            this.heightInput.TabIndex = 39;
            this.heightInput.Text = Resources3.StringTable.GetString2(161116);
            this.heightInput.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.heightInput.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // widthInput
            // 
            this.widthInput.BoundControl = null;
            this.widthInput.SetTagValue(null);
            this.widthInput.LayoutType = Controls2.NumericUpDown2.LayoutKind.Standard;
            this.widthInput.DecimalPlaces = 1;
            this.widthInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.widthInput.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.widthInput.ShowUnit = true;
            this.widthInput.SetHideSelection(true);
            this.widthInput.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.widthInput.StepSize = 0.1F;
            this.widthInput.ValueType = App.Controls2.NumericTextBox.InputType.Decimal;
            this.widthInput.Location = new System.Drawing.Point(2, 2);
            this.widthInput.Margin = new System.Windows.Forms.Padding(2);
            this.widthInput.MaximumValue = 169056D;
            this.widthInput.SetMaxLength(32767);
            this.widthInput.MinimumValue = 1D;
            this.widthInput.MinimumSize = new System.Drawing.Size(0, 18);
            this.widthInput.MixedState = false;
            this.widthInput.SetMultiline(true);
            this.widthInput.Name = Resources3.StringTable.GetString2(172726);
            this.widthInput.Size = new System.Drawing.Size(127, 20);
            this.widthInput.UnitSuffix = Resources3.StringTable.GetString2(121688);
            this.widthInput.TabIndex = 39;
            this.widthInput.Text = Resources3.StringTable.GetString2(161116);
            this.widthInput.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.widthInput.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // previewBrowser
            // 
            this.previewBrowser.Location = new System.Drawing.Point(16, 297);
            this.previewBrowser.Margin = new System.Windows.Forms.Padding(0);
            this.previewBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.previewBrowser.Name = Resources3.StringTable.GetString2(172758);
            this.previewBrowser.ScriptErrorsSuppressed = true;
            this.previewBrowser.ScrollBarsEnabled = false;
            this.previewBrowser.Size = new System.Drawing.Size(271, 259);
            this.previewBrowser.TabIndex = 87;
            this.previewBrowser.Url = new System.Uri("", System.UriKind.Relative);
            // 
            // effectListView
            // 
            this.effectListView.AutoScroll = true;
            this.effectListView.BackColor = System.Drawing.Color.White;
            this.effectListView.AllowDeselect = false;
            this.effectListView.ItemBackColor = System.Drawing.Color.Transparent;
            this.effectListView.ItemFont = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.effectListView.TextColor = System.Drawing.Color.Black;
            this.effectListView.BorderColor = System.Drawing.Color.Transparent;
            this.effectListView.CaptureBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(220)))));
            this.effectListView.SelectedItemFont = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.effectListView.SelectedTextColor = System.Drawing.Color.Black;
            this.effectListView.HorizontalSpacing = 5;
            this.effectListView.Colors = resources;
            this.effectListView.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(180)))), ((int)(((byte)(157)))));
            this.effectListView.SelectedBorderColor = System.Drawing.Color.YellowGreen;
            this.effectListView.ItemSize = new System.Drawing.Size(85, 60);
            this.effectListView.VerticalSpacing = 10;
            this.effectListView.Location = new System.Drawing.Point(16, 23);
            this.effectListView.MultiSelect = true;
            this.effectListView.Name = Resources3.StringTable.GetString2(172800);
            this.effectListView.PanelBackColor = System.Drawing.Color.White;
            this.effectListView.OrderMode = Enums3.AnchorMode.TopLeft;
            this.effectListView.Direction = Enums.ScrollMode.Vertical;
            this.effectListView.Style = Enums2.LayoutMode.Grid;
            this.effectListView.PanelPadding = new System.Windows.Forms.Padding(10, 7, 2, 2);
            this.effectListView.RoundedCorners = true;
            this.effectListView.UseBalloonTips = false;
            this.effectListView.ShowTooltips = true;
            this.effectListView.Size = new System.Drawing.Size(271, 242);
            this.effectListView.TabIndex = 86;
            // 
            // scrollLayout
            // 
            this.scrollLayout.ColumnCount = 1;
            this.scrollLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.scrollLayout.Controls.Add(this.scrollPanel, 0, 0);
            this.scrollLayout.Controls.Add(this.footerLayout, 0, 2);
            this.scrollLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scrollLayout.Location = new System.Drawing.Point(0, 621);
            this.scrollLayout.Margin = new System.Windows.Forms.Padding(0);
            this.scrollLayout.Name = Resources3.StringTable.GetString2(172828);
            this.scrollLayout.RowCount = 4;
            this.scrollLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.scrollLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 9F));
            this.scrollLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.scrollLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.scrollLayout.Size = new System.Drawing.Size(711, 200);
            this.scrollLayout.TabIndex = 1;
            // 
            // scrollPanel
            // 
            this.scrollPanel.Controls.Add(this.messagePanel);
            this.scrollPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scrollPanel.Location = new System.Drawing.Point(0, 3);
            this.scrollPanel.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.scrollPanel.Name = Resources3.StringTable.GetString2(172868);
            this.scrollPanel.Size = new System.Drawing.Size(711, 158);
            this.scrollPanel.TabIndex = 1;
            // 
            // messagePanel
            // 
            this.messagePanel.Controls.Add(this.previewImage);
            this.messagePanel.Location = new System.Drawing.Point(69, 27);
            this.messagePanel.Name = Resources3.StringTable.GetString2(172906);
            this.messagePanel.Size = new System.Drawing.Size(200, 100);
            this.messagePanel.TabIndex = 88;
            // 
            // previewImage
            // 
            this.previewImage.BackgroundImage = global::App.Images.ImageResources2.GetImage33();
            this.previewImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.previewImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewImage.Location = new System.Drawing.Point(0, 0);
            this.previewImage.Margin = new System.Windows.Forms.Padding(0);
            this.previewImage.Name = Resources3.StringTable.GetString2(172940);
            this.previewImage.Size = new System.Drawing.Size(200, 100);
            this.previewImage.TabIndex = 0;
            this.previewImage.TabStop = false;
            // 
            // footerLayout
            // 
            this.footerLayout.BackColor = System.Drawing.Color.White;
            this.footerLayout.ColumnCount = 2;
            this.footerLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.footerLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 102F));
            this.footerLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.footerLayout.Controls.Add(this.applyButton, 1, 0);
            this.footerLayout.Controls.Add(this.showAgainCheck, 0, 0);
            this.footerLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.footerLayout.Location = new System.Drawing.Point(0, 170);
            this.footerLayout.Margin = new System.Windows.Forms.Padding(0);
            this.footerLayout.Name = Resources3.StringTable.GetString2(172966);
            this.footerLayout.RowCount = 1;
            this.footerLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.footerLayout.Size = new System.Drawing.Size(711, 27);
            this.footerLayout.TabIndex = 2;
            // 
            // applyButton
            // 
            this.applyButton.AutoSize = false;
            this.applyButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
            this.applyButton.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(115)))), ((int)(((byte)(94)))));
            this.applyButton.PressedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(84)))), ((int)(((byte)(61)))));
            this.applyButton.BorderWidth = 1;
            this.applyButton.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
            this.applyButton.ButtonFont = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9.5F);
            this.applyButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.applyButton.DisabledColor = System.Drawing.Color.Gainsboro;
            this.applyButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.applyButton.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9.5F);
            this.applyButton.ForeColor = System.Drawing.Color.White;
            this.applyButton.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(115)))), ((int)(((byte)(94)))));
            this.applyButton.Location = new System.Drawing.Point(609, 0);
            this.applyButton.Margin = new System.Windows.Forms.Padding(0);
            this.applyButton.Name = Resources3.StringTable.GetString2(142986);
            this.applyButton.PressedColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(84)))), ((int)(((byte)(61)))));
            this.applyButton.Radius = 0;
            this.applyButton.ShowBorder = false;
            this.applyButton.Size = new System.Drawing.Size(102, 27);
            this.applyButton.TabIndex = 19;
            this.applyButton.TabStop = false;
            this.applyButton.Text = Resources3.StringTable.GetString2(169802);
            this.applyButton.TextColor = System.Drawing.Color.White;
            this.applyButton.DisabledTextColor = System.Drawing.Color.Silver;
            this.applyButton.HoverTextColor = System.Drawing.Color.White;
            this.applyButton.EnabledChanged += new System.EventHandler(this.UpdateToggleText);
            // 
            // showAgainCheck
            // 
            this.showAgainCheck.AutoSize = true;
            this.showAgainCheck.BackColor = System.Drawing.Color.Transparent;
            this.showAgainCheck.BindData = null;
            this.showAgainCheck.BRectangle = true;
            this.showAgainCheck.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
            this.showAgainCheck.Location = new System.Drawing.Point(3, 3);
            this.showAgainCheck.Name = Resources3.StringTable.GetString2(169090);
            this.showAgainCheck.Size = new System.Drawing.Size(123, 21);
            this.showAgainCheck.TabIndex = 20;
            this.showAgainCheck.Text = Resources3.StringTable.GetString2(169126);
            this.showAgainCheck.UseVisualStyleBackColor = false;
            this.showAgainCheck.CheckedChanged += new System.EventHandler(this.OnAutoStartCheckedChanged);
            // 
            // AnimationTaskPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rootLayout);
            this.Name = Resources3.StringTable.GetString2(173006);
            this.Size = new System.Drawing.Size(711, 821);
            this.rootLayout.ResumeLayout(false);
            this.contentPanel2.ResumeLayout(false);
            this.contentPanel.ResumeLayout(false);
            this.mainLayout.ResumeLayout(false);
            this.sizeLayout.ResumeLayout(false);
            this.sizeLayout.PerformLayout();
            this.pageCountLayout.ResumeLayout(false);
            this.pageLayout.ResumeLayout(false);
            this.optionsLayout.ResumeLayout(false);
            this.delayLayout.ResumeLayout(false);
            this.radioPanel.ResumeLayout(false);
            this.settingsLayout.ResumeLayout(false);
            this.animationLayout.ResumeLayout(false);
            this.animationLayout.PerformLayout();
            this.directionLayout.ResumeLayout(false);
            this.directionPanel.ResumeLayout(false);
            this.effectPanel.ResumeLayout(false);
            this.checkLayout.ResumeLayout(false);
            this.checkLayout.PerformLayout();
            this.soundLayout.ResumeLayout(false);
            this.soundLayout.PerformLayout();
            this.soundPicker.ResumeLayout(false);
            this.animationPanel.ResumeLayout(false);
            this.previewLayout.ResumeLayout(false);
            this.bottomLayout.ResumeLayout(false);
            this.buttonLayout.ResumeLayout(false);
            this.scrollLayout.ResumeLayout(false);
            this.scrollPanel.ResumeLayout(false);
            this.messagePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.previewImage)).EndInit();
            this.footerLayout.ResumeLayout(false);
            this.footerLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.applyButton)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
