/*
 * Builds a three-tab window layout from nested panels and table layouts, wiring click handlers
 * while layout stays suspended until every control is configured.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

namespace App.Launcher
{
    internal partial class UpdateForm : App.Common.TitleBarForm
    {
        /// <summary>
        /// NoInlining keeps the JIT from inlining this method into its caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.mainTabs = new StyledTabControls.StyledTabControl();
            this.homeTab = new System.Windows.Forms.TabPage();
            this.homeLayout = new System.Windows.Forms.TableLayoutPanel();
            this.headerPanel = new System.Windows.Forms.Panel();
            this.closeButton = new FlatLabels.FlatLabel();
            this.checkStatus = new FlatLabels.FlatLabel();
            this.homeTopPanel = new System.Windows.Forms.Panel();
            this.buttonLayout = new System.Windows.Forms.TableLayoutPanel();
            this.statusPanel = new System.Windows.Forms.Panel();
            this.enableToggle = new FlatLabels.FlatLabel();
            this.installStatus = new FlatLabels.FlatLabel();
            this.settingsTab = new System.Windows.Forms.TabPage();
            this.contentLayout = new System.Windows.Forms.TableLayoutPanel();
            this.sidebarPanel = new System.Windows.Forms.Panel();
            this.formLayout = new System.Windows.Forms.TableLayoutPanel();
            this.progressBar = new Gauges.ValueGauge();
            this.detailsPanel = new System.Windows.Forms.Panel();
            this.infoLayout = new System.Windows.Forms.TableLayoutPanel();
            this.titlePanel = new System.Windows.Forms.Panel();
            this.busyPanel = new System.Windows.Forms.Panel();
            this.busyButtonLayout = new System.Windows.Forms.TableLayoutPanel();
            this.actionButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.backButton = new FlatLabels.FlatLabel();
            this.bodyPanel = new System.Windows.Forms.Panel();
            this.nextButton = new FlatLabels.FlatLabel();
            this.gridLayout = new System.Windows.Forms.TableLayoutPanel();
            this.actionLayout = new System.Windows.Forms.TableLayoutPanel();
            this.browseButton = new FlatLabels.FlatLabel();
            this.rightLayout = new System.Windows.Forms.TableLayoutPanel();
            this.messageLabel = new Labels.DefaultLabel();
            this.aboutTab = new System.Windows.Forms.TabPage();
            this.aboutLayout = new System.Windows.Forms.TableLayoutPanel();
            this.aboutPanel = new System.Windows.Forms.Panel();
            this.aboutLogo = new Gauges.ValueGauge();
            this.saveButton = new FlatLabels.FlatLabel();
            this.linkLayout = new System.Windows.Forms.TableLayoutPanel();
            this.versionLayout = new System.Windows.Forms.TableLayoutPanel();
            this.loadButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.listLayout = new System.Windows.Forms.TableLayoutPanel();
            this.cancelButton = new FlatLabels.FlatLabel();
            this.scrollPanel = new SyvoMex.AnimVScrollPanel();
            this.logLabel = new System.Windows.Forms.Label();
            this.mainTabs.SuspendLayout();
            this.homeTab.SuspendLayout();
            this.homeLayout.SuspendLayout();
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkStatus)).BeginInit();
            this.homeTopPanel.SuspendLayout();
            this.buttonLayout.SuspendLayout();
            this.statusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.enableToggle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.installStatus)).BeginInit();
            this.settingsTab.SuspendLayout();
            this.contentLayout.SuspendLayout();
            this.sidebarPanel.SuspendLayout();
            this.formLayout.SuspendLayout();
            this.detailsPanel.SuspendLayout();
            this.infoLayout.SuspendLayout();
            this.titlePanel.SuspendLayout();
            this.busyPanel.SuspendLayout();
            this.busyButtonLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.backButton)).BeginInit();
            this.bodyPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nextButton)).BeginInit();
            this.gridLayout.SuspendLayout();
            this.actionLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.browseButton)).BeginInit();
            this.rightLayout.SuspendLayout();
            this.aboutTab.SuspendLayout();
            this.aboutLayout.SuspendLayout();
            this.aboutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.saveButton)).BeginInit();
            this.linkLayout.SuspendLayout();
            this.versionLayout.SuspendLayout();
            this.listLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            this.scrollPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // mainTabs
            //
            this.mainTabs.AutoAdjustWidth = false;
            this.mainTabs.Controls.Add(this.homeTab);
            this.mainTabs.Controls.Add(this.settingsTab);
            this.mainTabs.Controls.Add(this.aboutTab);
            this.mainTabs.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 0.1F );
            this.mainTabs.ItemSize = new System.Drawing.Size(96, 2);
            this.mainTabs.SetItemOffset(0);
            this.mainTabs.SetLeftPadding(0);
            this.mainTabs.Location = new System.Drawing.Point(-5, 29);
            this.mainTabs.MinItemWidth = 40;
            this.mainTabs.Name = Resources3.StringTable.GetString2(354816);
            this.mainTabs.SelectedIndex = 0;
            this.mainTabs.SelectedTabFont = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 0.1F );
            this.mainTabs.ShowBorder = false;
            this.mainTabs.Size = new System.Drawing.Size(584, 362);
            this.mainTabs.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.mainTabs.BottomBorderColor = System.Drawing.Color.FromArgb(251, 251, 251);
            this.mainTabs.BottomBorderLeftMargin = 30;
            this.mainTabs.BottomBorderWidth = 0;
            this.mainTabs.BottomBorderRightMargin = 0;
            this.mainTabs.ItemsSelectable = false;
            this.mainTabs.ControlBackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            this.mainTabs.SeparatorColor = System.Drawing.Color.FromArgb(251, 251, 251);
            this.mainTabs.TabIndex = 2;
            this.mainTabs.ItemBorderColor = System.Drawing.Color.Black;
            this.mainTabs.SelectedItemBorderColor = System.Drawing.Color.Black;
            this.mainTabs.SeparatorMargin = 1;
            this.mainTabs.ShowBottomBorder = true;
            this.mainTabs.ShowItems = true;
            this.mainTabs.ShowSelectionLine = false;
            this.mainTabs.SelectionLineColor = System.Drawing.Color.FromArgb(251, 251, 251);
            this.mainTabs.ShowCenterLine = true;
            this.mainTabs.SeparatorWidth = 3;
            this.mainTabs.TagBackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            this.mainTabs.TagSelectedBackColor = System.Drawing.Color.YellowGreen;
            this.mainTabs.TagSelectedTextColor = System.Drawing.Color.DarkOrange;
            this.mainTabs.TagTextColor = System.Drawing.Color.Black;
            this.mainTabs.TabPageLineLeftMargin = 30;
            this.mainTabs.TabPageLineRightMargin = 0;
            this.mainTabs.TabPageLineColor = System.Drawing.Color.FromArgb(251, 251, 251);
            this.mainTabs.TabPageLineWidth = 0;
            this.mainTabs.TagCornerRadius = 6;
            //
            // homeTab
            //
            this.homeTab.BackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            this.homeTab.Controls.Add(this.homeLayout);
            this.homeTab.Location = new System.Drawing.Point(4, 6);
            this.homeTab.Name = Resources3.StringTable.GetString2(132386);
            this.homeTab.Size = new System.Drawing.Size(576, 352);
            this.homeTab.TabIndex = 0;
            this.homeTab.Text = Resources3.StringTable.GetString2(132386);
            //
            // homeLayout
            //
            this.homeLayout.ColumnCount = 1;
            this.homeLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.homeLayout.Controls.Add(this.headerPanel, 0, 1);
            this.homeLayout.Controls.Add(this.homeTopPanel, 0, 0);
            this.homeLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.homeLayout.Location = new System.Drawing.Point(0, 0);
            this.homeLayout.Name = Resources3.StringTable.GetString2(132414);
            this.homeLayout.RowCount = 2;
            this.homeLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.homeLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 115F));
            this.homeLayout.Size = new System.Drawing.Size(576, 352);
            this.homeLayout.TabIndex = 1;

            //
            // headerPanel
            //
            this.headerPanel.BackColor = System.Drawing.Color.White;
            this.headerPanel.Controls.Add(this.closeButton);
            this.headerPanel.Controls.Add(this.checkStatus);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.headerPanel.Location = new System.Drawing.Point(0, 237);
            this.headerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.headerPanel.Name = Resources3.StringTable.GetString2(146706);
            this.headerPanel.Size = new System.Drawing.Size(576, 115);
            this.headerPanel.TabIndex = 0;
            //
            // closeButton
            //
            this.closeButton.BackColor = System.Drawing.Color.Transparent;
            this.closeButton.HoverEnabled = true;
            this.closeButton.Checked = false;
            this.closeButton.LabelStyle = FlatLabels.FlatLabel.FlatLabelStyle.TopCenter;
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.closeButton.HoverImage = App.Images.ImageResources2.ImageResource34();
            this.closeButton.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
            this.closeButton.ForeColor = System.Drawing.Color.FromArgb(137, 137, 137);
            this.closeButton.DisabledForeColor = System.Drawing.Color.DarkGray;
            this.closeButton.PressedImage = App.Images.ImageResources2.ImageResource32();
            this.closeButton.Location = new System.Drawing.Point(352, 26);
            this.closeButton.Name = Resources3.StringTable.GetString2(435488);
            this.closeButton.BorderColor = System.Drawing.Color.Gray;
            this.closeButton.NormalImage = App.Images.ImageResources2.ImageResource33();
            this.closeButton.HoverForeColor = System.Drawing.Color.FromArgb(147, 140, 140);
            this.closeButton.CheckedImage = null;
            this.closeButton.AccentColor = System.Drawing.Color.FromArgb(235, 94, 71);
            this.closeButton.CornerRadius = 3;
            this.closeButton.ImageTextSpacing = 10;
            this.closeButton.ShowBorder = false;
            this.closeButton.Size = new System.Drawing.Size(81, 71);
            this.closeButton.TabIndex = 0;
            this.closeButton.TabStop = false;
            this.closeButton.Text = Resources3.StringTable.GetString2(435510);
            this.closeButton.DisabledImage = null;
            this.closeButton.BorderWidth = 1;
            this.closeButton.Click += this.OnFormShown;
            //
            // checkStatus
            //
            this.checkStatus.BackColor = System.Drawing.Color.Transparent;
            this.checkStatus.HoverEnabled = true;
            this.checkStatus.Checked = false;
            this.checkStatus.LabelStyle = FlatLabels.FlatLabel.FlatLabelStyle.TopCenter;
            this.checkStatus.DialogResult = System.Windows.Forms.DialogResult.None;
            this.checkStatus.HoverImage = App.Images.ImageResources2.ImageResource46();
            this.checkStatus.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
            this.checkStatus.ForeColor = System.Drawing.Color.FromArgb(137, 137, 137);
            this.checkStatus.DisabledForeColor = System.Drawing.Color.DarkGray;
            this.checkStatus.PressedImage = App.Images.ImageResources2.CheckPressedImage();
            this.checkStatus.Location = new System.Drawing.Point(137, 26);
            this.checkStatus.Name = Resources3.StringTable.GetString2(435522);
            this.checkStatus.BorderColor = System.Drawing.Color.Gray;
            this.checkStatus.NormalImage = App.Images.ImageResources2.ImageResource45();
            this.checkStatus.HoverForeColor = System.Drawing.Color.Cornsilk;
            this.checkStatus.CheckedImage = null;
            this.checkStatus.AccentColor = System.Drawing.Color.FromArgb(235, 94, 71);
            this.checkStatus.CornerRadius = 3;
            this.checkStatus.ImageTextSpacing = 10;
            this.checkStatus.ShowBorder = false;
            this.checkStatus.Size = new System.Drawing.Size(81, 71);
            this.checkStatus.TabIndex = 0;
            this.checkStatus.TabStop = false;
            this.checkStatus.Text = Resources3.StringTable.GetString2(435556);
            this.checkStatus.DisabledImage = null;
            this.checkStatus.BorderWidth = 1;
            this.checkStatus.Click += this.OnStatusButtonClick;
            //
            // homeTopPanel
            //
            this.homeTopPanel.BackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            this.homeTopPanel.Controls.Add(this.buttonLayout);
            this.homeTopPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.homeTopPanel.Location = new System.Drawing.Point(0, 0);
            this.homeTopPanel.Margin = new System.Windows.Forms.Padding(0);
            this.homeTopPanel.Name = Resources3.StringTable.GetString2(133030);
            this.homeTopPanel.Size = new System.Drawing.Size(576, 237);
            this.homeTopPanel.TabIndex = 1;
            //
            // buttonLayout
            //
            this.buttonLayout.ColumnCount = 3;
            this.buttonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.buttonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            this.buttonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.buttonLayout.Controls.Add(this.statusPanel, 1, 0);
            this.buttonLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonLayout.Location = new System.Drawing.Point(0, 0);
            this.buttonLayout.Margin = new System.Windows.Forms.Padding(0);
            this.buttonLayout.Name = Resources3.StringTable.GetString2(132992);
            this.buttonLayout.RowCount = 1;
            this.buttonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.buttonLayout.Size = new System.Drawing.Size(576, 237);
            this.buttonLayout.TabIndex = 0;
            //
            // statusPanel
            //
            this.statusPanel.Controls.Add(this.enableToggle);
            this.statusPanel.Controls.Add(this.installStatus);
            this.statusPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusPanel.Location = new System.Drawing.Point(163, 0);
            this.statusPanel.Margin = new System.Windows.Forms.Padding(0);
            this.statusPanel.Name = Resources3.StringTable.GetString2(161846);
            this.statusPanel.Size = new System.Drawing.Size(250, 237);
            this.statusPanel.TabIndex = 1;
            //
            // enableToggle
            //
            this.enableToggle.BackColor = System.Drawing.Color.Transparent;
            this.enableToggle.HoverEnabled = true;
            this.enableToggle.Checked = false;
            this.enableToggle.LabelStyle = FlatLabels.FlatLabel.FlatLabelStyle.TopCenter;
            this.enableToggle.DialogResult = System.Windows.Forms.DialogResult.None;
            this.enableToggle.HoverImage = null;
            this.enableToggle.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
            this.enableToggle.ForeColor = System.Drawing.Color.FromArgb(147, 140, 140);
            this.enableToggle.DisabledForeColor = System.Drawing.Color.DarkGray;
            this.enableToggle.PressedImage = null;
            this.enableToggle.Location = new System.Drawing.Point(99, 203);
            this.enableToggle.Name = Resources3.StringTable.GetString2(435568);
            this.enableToggle.BorderColor = System.Drawing.Color.Gray;
            this.enableToggle.NormalImage = null;
            this.enableToggle.HoverForeColor = System.Drawing.Color.DimGray;
            this.enableToggle.CheckedImage = null;
            this.enableToggle.AccentColor = System.Drawing.Color.FromArgb(235, 94, 71);
            this.enableToggle.CornerRadius = 2;
            this.enableToggle.ImageTextSpacing = 0;
            this.enableToggle.ShowBorder = false;
            this.enableToggle.Size = new System.Drawing.Size(61, 21);
            this.enableToggle.TabIndex = 1;
            this.enableToggle.TabStop = false;
            this.enableToggle.Text = Resources3.StringTable.GetString2(435592);
            this.enableToggle.DisabledImage = null;
            this.enableToggle.BorderWidth = 1;
            this.enableToggle.Click += this.LoadSetupDetails;
            //
            // installStatus
            //
            this.installStatus.BackColor = System.Drawing.Color.Transparent;
            this.installStatus.HoverEnabled = false;
            this.installStatus.Checked = false;
            this.installStatus.LabelStyle = FlatLabels.FlatLabel.FlatLabelStyle.TopCenter;
            this.installStatus.DialogResult = System.Windows.Forms.DialogResult.None;
            this.installStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.installStatus.HoverImage = null;
            this.installStatus.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.installStatus.ForeColor = System.Drawing.Color.FromArgb(137, 137, 137);
            this.installStatus.DisabledForeColor = System.Drawing.Color.DarkGray;
            this.installStatus.PressedImage = null;
            this.installStatus.Location = new System.Drawing.Point(0, 0);
            this.installStatus.Name = Resources3.StringTable.GetString2(435604);
            this.installStatus.BorderColor = System.Drawing.Color.Gray;
            this.installStatus.NormalImage = App.Images.ImageResources2.Image58();
            this.installStatus.Padding = new System.Windows.Forms.Padding(0, 30, 0, 0);
            this.installStatus.HoverForeColor = System.Drawing.Color.Cornsilk;
            this.installStatus.CheckedImage = App.Images.ImageResources2.LoadImage44();
            this.installStatus.AccentColor = System.Drawing.Color.FromArgb(235, 94, 71);
            this.installStatus.CornerRadius = 3;
            this.installStatus.ImageTextSpacing = 15;
            this.installStatus.ShowBorder = false;
            this.installStatus.Size = new System.Drawing.Size(250, 192);
            this.installStatus.TabIndex = 0;
            this.installStatus.TabStop = false;
            this.installStatus.Text = Resources3.StringTable.GetString2(435636);
            this.installStatus.DisabledImage = null;
            this.installStatus.BorderWidth = 1;
            //
            // settingsTab
            //
            this.settingsTab.BackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            this.settingsTab.Controls.Add(this.contentLayout);
            this.settingsTab.Location = new System.Drawing.Point(4, 6);
            this.settingsTab.Margin = new System.Windows.Forms.Padding(0);
            this.settingsTab.Name = Resources3.StringTable.GetString2(132590);
            this.settingsTab.Size = new System.Drawing.Size(576, 352);
            this.settingsTab.TabIndex = 1;
            this.settingsTab.Text = Resources3.StringTable.GetString2(132590);
            //
            // contentLayout
            //
            this.contentLayout.ColumnCount = 1;
            this.contentLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.contentLayout.Controls.Add(this.sidebarPanel, 0, 0);
            this.contentLayout.Controls.Add(this.gridLayout, 0, 1);
            this.contentLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentLayout.Location = new System.Drawing.Point(0, 0);
            this.contentLayout.Margin = new System.Windows.Forms.Padding(0);
            this.contentLayout.Name = Resources3.StringTable.GetString2(132618);
            this.contentLayout.RowCount = 2;
            this.contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 79F));
            this.contentLayout.Size = new System.Drawing.Size(576, 352);
            this.contentLayout.TabIndex = 0;
            //
            // sidebarPanel
            //
            this.sidebarPanel.BackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            this.sidebarPanel.Controls.Add(this.formLayout);
            this.sidebarPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sidebarPanel.Location = new System.Drawing.Point(0, 0);
            this.sidebarPanel.Margin = new System.Windows.Forms.Padding(0);
            this.sidebarPanel.Name = Resources3.StringTable.GetString2(146586);
            this.sidebarPanel.Size = new System.Drawing.Size(576, 273);
            this.sidebarPanel.TabIndex = 1;
            //
            // formLayout
            //
            this.formLayout.ColumnCount = 1;
            this.formLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.formLayout.Controls.Add(this.progressBar, 0, 1);
            this.formLayout.Controls.Add(this.detailsPanel, 0, 0);
            this.formLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.formLayout.Location = new System.Drawing.Point(0, 0);
            this.formLayout.Margin = new System.Windows.Forms.Padding(0);
            this.formLayout.Name = Resources3.StringTable.GetString2(132904);
            this.formLayout.RowCount = 2;
            this.formLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 87.31343F));
            this.formLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.68657F));
            this.formLayout.Size = new System.Drawing.Size(576, 273);
            this.formLayout.TabIndex = 1;
            //
            // progressBar
            //
            this.progressBar.SetBackgroundImage(null);
            this.progressBar.SetBarThickness(4);
            this.progressBar.SetCornerRadius(3);
            this.progressBar.SetLabelSize(new System.Drawing.Size(30, 15));
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
            this.progressBar.SetStyle2(Gauges.ValueGauge.GaugeStyle.Inline);
            this.progressBar.Location = new System.Drawing.Point(3, 241);
            this.progressBar.SetMaximum(100);
            this.progressBar.SetMinimum(0);
            this.progressBar.Name = Resources3.StringTable.GetString2(435662);
            this.progressBar.Padding = new System.Windows.Forms.Padding(15, 0, 0, 2);
            this.progressBar.SetImageOffset(7);
            this.progressBar.SetTrackColor(System.Drawing.Color.FromArgb(227, 227, 227));
            this.progressBar.SetBackgroundColor(System.Drawing.Color.Black);
            this.progressBar.SetBarColor(System.Drawing.Color.FromArgb(235, 94, 71));
            this.progressBar.SetBarMargin(3);
            this.progressBar.Size = new System.Drawing.Size(570, 29);
            this.progressBar.TabIndex = 0;
            this.progressBar.Text = Resources3.StringTable.GetString2(132560);
            this.progressBar.SetPointerHeight(2);
            this.progressBar.Value = 0;
            //
            // detailsPanel
            //
            this.detailsPanel.Controls.Add(this.infoLayout);
            this.detailsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailsPanel.Location = new System.Drawing.Point(0, 0);
            this.detailsPanel.Margin = new System.Windows.Forms.Padding(0);
            this.detailsPanel.Name = Resources3.StringTable.GetString2(160232);
            this.detailsPanel.Size = new System.Drawing.Size(576, 238);
            this.detailsPanel.TabIndex = 1;
            //
            // infoLayout
            //
            this.infoLayout.ColumnCount = 3;
            this.infoLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.infoLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 393F));
            this.infoLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.infoLayout.Controls.Add(this.titlePanel, 1, 0);
            this.infoLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infoLayout.Location = new System.Drawing.Point(0, 0);
            this.infoLayout.Name = Resources3.StringTable.GetString2(146824);
            this.infoLayout.RowCount = 1;
            this.infoLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.infoLayout.Size = new System.Drawing.Size(576, 238);
            this.infoLayout.TabIndex = 0;
            //
            // titlePanel
            //
            this.titlePanel.Controls.Add(this.busyPanel);
            this.titlePanel.Controls.Add(this.bodyPanel);
            this.titlePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.titlePanel.Location = new System.Drawing.Point(91, 0);
            this.titlePanel.Margin = new System.Windows.Forms.Padding(0);
            this.titlePanel.Name = Resources3.StringTable.GetString2(160270);
            this.titlePanel.Size = new System.Drawing.Size(393, 238);
            this.titlePanel.TabIndex = 0;
            //
            // busyPanel
            //
            this.busyPanel.Controls.Add(this.busyButtonLayout);
            this.busyPanel.Controls.Add(this.backButton);
            this.busyPanel.Location = new System.Drawing.Point(0, 11);
            this.busyPanel.Name = Resources3.StringTable.GetString2(435704);
            this.busyPanel.Size = new System.Drawing.Size(393, 227);
            this.busyPanel.TabIndex = 0;
            //
            // busyButtonLayout
            //
            this.busyButtonLayout.ColumnCount = 3;
            this.busyButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.busyButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.busyButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.busyButtonLayout.Controls.Add(this.actionButton, 1, 0);
            this.busyButtonLayout.Location = new System.Drawing.Point(1, 184);
            this.busyButtonLayout.Margin = new System.Windows.Forms.Padding(0);
            this.busyButtonLayout.Name = Resources3.StringTable.GetString2(168960);
            this.busyButtonLayout.RowCount = 1;
            this.busyButtonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.busyButtonLayout.Size = new System.Drawing.Size(392, 28);
            this.busyButtonLayout.TabIndex = 1;
            //
            // actionButton
            //
            this.actionButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.actionButton.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
            this.actionButton.Location = new System.Drawing.Point(146, 0);
            this.actionButton.Margin = new System.Windows.Forms.Padding(0);
            this.actionButton.Name = Resources3.StringTable.GetString2(435744);
            this.actionButton.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.actionButton.Size = new System.Drawing.Size(100, 28);
            this.actionButton.TabIndex = 1;
            this.actionButton.TabStop = false;
            this.actionButton.Text = Resources3.StringTable.GetString2(429192);
            this.actionButton.Click += this.OnActionButtonClick;
            //
            // backButton
            //
            this.backButton.BackColor = System.Drawing.Color.Transparent;
            this.backButton.HoverEnabled = false;
            this.backButton.Checked = false;
            this.backButton.LabelStyle = FlatLabels.FlatLabel.FlatLabelStyle.TopCenter;
            this.backButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.backButton.HoverImage = null;
            this.backButton.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 10.5F);
            this.backButton.ForeColor = System.Drawing.Color.FromArgb(147, 140, 140);
            this.backButton.DisabledForeColor = System.Drawing.Color.DarkGray;
            this.backButton.PressedImage = null;
            this.backButton.Location = new System.Drawing.Point(0, 3);
            this.backButton.Name = Resources3.StringTable.GetString2(435784);
            this.backButton.BorderColor = System.Drawing.Color.Gray;
            this.backButton.NormalImage = App.Images.ImageResources2.ImageResource53();
            this.backButton.Padding = new System.Windows.Forms.Padding(0, 20, 0, 10);
            this.backButton.HoverForeColor = System.Drawing.Color.Cornsilk;
            this.backButton.CheckedImage = null;
            this.backButton.AccentColor = System.Drawing.Color.FromArgb(235, 94, 71);
            this.backButton.CornerRadius = 2;
            this.backButton.ImageTextSpacing = 15;
            this.backButton.ShowBorder = false;
            this.backButton.Size = new System.Drawing.Size(393, 173);
            this.backButton.TabIndex = 0;
            this.backButton.TabStop = false;
            this.backButton.Text = Resources3.StringTable.GetString2(435828);
            this.backButton.DisabledImage = null;
            this.backButton.BorderWidth = 1;
            //
            // bodyPanel
            //
            this.bodyPanel.Controls.Add(this.nextButton);
            this.bodyPanel.Location = new System.Drawing.Point(-1, 10);
            this.bodyPanel.Name = Resources3.StringTable.GetString2(435852);
            this.bodyPanel.Size = new System.Drawing.Size(393, 227);
            this.bodyPanel.TabIndex = 0;
            //
            // nextButton
            //
            this.nextButton.BackColor = System.Drawing.Color.Transparent;
            this.nextButton.HoverEnabled = true;
            this.nextButton.Checked = false;
            this.nextButton.LabelStyle = FlatLabels.FlatLabel.FlatLabelStyle.TopCenter;
            this.nextButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.nextButton.HoverImage = null;
            this.nextButton.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.nextButton.ForeColor = System.Drawing.Color.FromArgb(147, 140, 140);
            this.nextButton.DisabledForeColor = System.Drawing.Color.DarkGray;
            this.nextButton.PressedImage = null;
            this.nextButton.Location = new System.Drawing.Point(1, 3);
            this.nextButton.Name = Resources3.StringTable.GetString2(435890);
            this.nextButton.BorderColor = System.Drawing.Color.Gray;
            this.nextButton.NormalImage = App.Images.ImageResources2.Image03();
            this.nextButton.Padding = new System.Windows.Forms.Padding(0, 20, 0, 20);
            this.nextButton.HoverForeColor = System.Drawing.Color.Cornsilk;
            this.nextButton.CheckedImage = null;
            this.nextButton.AccentColor = System.Drawing.Color.FromArgb(235, 94, 71);
            this.nextButton.CornerRadius = 2;
            this.nextButton.ImageTextSpacing = 16;
            this.nextButton.ShowBorder = false;
            this.nextButton.Size = new System.Drawing.Size(392, 219);
            this.nextButton.TabIndex = 0;
            this.nextButton.TabStop = false;
            this.nextButton.Text = Resources3.StringTable.GetString2(435928);
            this.nextButton.DisabledImage = null;
            this.nextButton.BorderWidth = 1;
            //
            // gridLayout
            //
            this.gridLayout.BackColor = System.Drawing.Color.White;
            this.gridLayout.ColumnCount = 3;
            this.gridLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.gridLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 424F));
            this.gridLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.gridLayout.Controls.Add(this.actionLayout, 2, 0);
            this.gridLayout.Controls.Add(this.rightLayout, 1, 0);
            this.gridLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridLayout.Location = new System.Drawing.Point(0, 273);
            this.gridLayout.Margin = new System.Windows.Forms.Padding(0);
            this.gridLayout.Name = Resources3.StringTable.GetString2(132656);
            this.gridLayout.RowCount = 1;
            this.gridLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.gridLayout.Size = new System.Drawing.Size(576, 79);
            this.gridLayout.TabIndex = 2;
            //
            // actionLayout
            //
            this.actionLayout.ColumnCount = 2;
            this.actionLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.actionLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.actionLayout.Controls.Add(this.browseButton, 0, 1);
            this.actionLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.actionLayout.Location = new System.Drawing.Point(500, 0);
            this.actionLayout.Margin = new System.Windows.Forms.Padding(0);
            this.actionLayout.Name = Resources3.StringTable.GetString2(132804);
            this.actionLayout.RowCount = 3;
            this.actionLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.actionLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.actionLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.actionLayout.Size = new System.Drawing.Size(76, 79);
            this.actionLayout.TabIndex = 0;
            //
            // browseButton
            //
            this.browseButton.BackColor = System.Drawing.Color.Transparent;
            this.browseButton.HoverEnabled = true;
            this.browseButton.Checked = false;
            this.browseButton.LabelStyle = FlatLabels.FlatLabel.FlatLabelStyle.BottomLeft;
            this.browseButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.browseButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browseButton.HoverImage = null;
            this.browseButton.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.browseButton.ForeColor = System.Drawing.Color.FromArgb(147, 140, 140);
            this.browseButton.DisabledForeColor = System.Drawing.Color.DarkGray;
            this.browseButton.PressedImage = null;
            this.browseButton.Location = new System.Drawing.Point(0, 36);
            this.browseButton.Margin = new System.Windows.Forms.Padding(0);
            this.browseButton.Name = Resources3.StringTable.GetString2(435948);
            this.browseButton.BorderColor = System.Drawing.Color.Gray;
            this.browseButton.NormalImage = App.Images.ImageResources2.ArrowImage();
            this.browseButton.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.browseButton.HoverForeColor = System.Drawing.Color.DimGray;
            this.browseButton.CheckedImage = null;
            this.browseButton.AccentColor = System.Drawing.Color.FromArgb(235, 94, 71);
            this.browseButton.CornerRadius = 2;
            this.browseButton.ImageTextSpacing = 0;
            this.browseButton.ShowBorder = false;
            this.browseButton.Size = new System.Drawing.Size(56, 19);
            this.browseButton.TabIndex = 0;
            this.browseButton.TabStop = false;
            this.browseButton.Text = Resources3.StringTable.GetString2(190032);
            this.browseButton.DisabledImage = null;
            this.browseButton.BorderWidth = 1;
            this.browseButton.Click += this.OnSecondStepClick;
            //
            // rightLayout
            //
            this.rightLayout.ColumnCount = 3;
            this.rightLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 48.78893F));
            this.rightLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.rightLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 51.21107F));
            this.rightLayout.Controls.Add(this.messageLabel, 1, 1);
            this.rightLayout.Location = new System.Drawing.Point(79, 3);
            this.rightLayout.Name = Resources3.StringTable.GetString2(176216);
            this.rightLayout.RowCount = 3;
            this.rightLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.rightLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.rightLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.rightLayout.Size = new System.Drawing.Size(418, 73);
            this.rightLayout.TabIndex = 2;
            //
            // messageLabel
            //
            this.messageLabel.BackColor = System.Drawing.Color.Transparent;
            this.messageLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.messageLabel.ForeColor = System.Drawing.Color.FromArgb(137, 137, 137);
            this.messageLabel.Location = new System.Drawing.Point(147, 28);
            this.messageLabel.Name = Resources3.StringTable.GetString2(435988);
            this.messageLabel.Size = new System.Drawing.Size(115, 17);
            this.messageLabel.TabIndex = 1;
            this.messageLabel.Text = Resources3.StringTable.GetString2(436016);
            //
            // aboutTab
            //
            this.aboutTab.BackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            this.aboutTab.Controls.Add(this.aboutLayout);
            this.aboutTab.Location = new System.Drawing.Point(4, 6);
            this.aboutTab.Name = Resources3.StringTable.GetString2(132776);
            this.aboutTab.Size = new System.Drawing.Size(576, 352);
            this.aboutTab.TabIndex = 2;
            this.aboutTab.Text = Resources3.StringTable.GetString2(132776);
            //
            // aboutLayout
            //
            this.aboutLayout.ColumnCount = 1;
            this.aboutLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.aboutLayout.Controls.Add(this.aboutPanel, 0, 0);
            this.aboutLayout.Controls.Add(this.linkLayout, 0, 1);
            this.aboutLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aboutLayout.Location = new System.Drawing.Point(0, 0);
            this.aboutLayout.Margin = new System.Windows.Forms.Padding(0);
            this.aboutLayout.Name = Resources3.StringTable.GetString2(160646);
            this.aboutLayout.RowCount = 2;
            this.aboutLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.aboutLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 238F));
            this.aboutLayout.Size = new System.Drawing.Size(576, 352);
            this.aboutLayout.TabIndex = 0;
            //
            // aboutPanel
            //
            this.aboutPanel.BackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            this.aboutPanel.Controls.Add(this.aboutLogo);
            this.aboutPanel.Controls.Add(this.saveButton);
            this.aboutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aboutPanel.Location = new System.Drawing.Point(0, 0);
            this.aboutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.aboutPanel.Name = Resources3.StringTable.GetString2(160066);
            this.aboutPanel.Size = new System.Drawing.Size(576, 114);
            this.aboutPanel.TabIndex = 0;
            //
            // aboutLogo
            //
            this.aboutLogo.SetBackgroundImage(App.Images.ImageResources2.GetImage272());
            this.aboutLogo.SetBarThickness(4);
            this.aboutLogo.SetCornerRadius(3);
            this.aboutLogo.SetLabelSize(new System.Drawing.Size(30, 15));
            this.aboutLogo.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
            this.aboutLogo.SetStyle2(Gauges.ValueGauge.GaugeStyle.Inline);
            this.aboutLogo.Location = new System.Drawing.Point(0, 80);
            this.aboutLogo.SetMaximum(100);
            this.aboutLogo.SetMinimum(0);
            this.aboutLogo.Name = Resources3.StringTable.GetString2(436048);
            this.aboutLogo.Padding = new System.Windows.Forms.Padding(15, 0, 0, 2);
            this.aboutLogo.SetImageOffset(7);
            this.aboutLogo.SetTrackColor(System.Drawing.Color.FromArgb(227, 227, 227));
            this.aboutLogo.SetBackgroundColor(System.Drawing.Color.Black);
            this.aboutLogo.SetBarColor(System.Drawing.Color.FromArgb(235, 94, 71));
            this.aboutLogo.SetBarMargin(4);
            this.aboutLogo.Size = new System.Drawing.Size(575, 29);
            this.aboutLogo.TabIndex = 0;
            this.aboutLogo.Text = Resources3.StringTable.GetString2(436076);
            this.aboutLogo.SetPointerHeight(3);
            this.aboutLogo.Value = 0;
            //
            // saveButton
            //
            this.saveButton.BackColor = System.Drawing.Color.Transparent;
            this.saveButton.HoverEnabled = false;
            this.saveButton.Checked = false;
            this.saveButton.LabelStyle = FlatLabels.FlatLabel.FlatLabelStyle.TopLeft;
            this.saveButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.saveButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.saveButton.HoverImage = null;
            this.saveButton.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
            this.saveButton.ForeColor = System.Drawing.Color.FromArgb(147, 140, 140);
            this.saveButton.DisabledForeColor = System.Drawing.Color.DarkGray;
            this.saveButton.PressedImage = null;
            this.saveButton.Location = new System.Drawing.Point(0, 0);
            this.saveButton.Name = Resources3.StringTable.GetString2(436106);
            this.saveButton.BorderColor = System.Drawing.Color.Gray;
            this.saveButton.NormalImage = App.Images.ImageResources2.ImageResource61();
            this.saveButton.Padding = new System.Windows.Forms.Padding(148, 0, 0, 0);
            this.saveButton.HoverForeColor = System.Drawing.Color.Cornsilk;
            this.saveButton.CheckedImage = null;
            this.saveButton.AccentColor = System.Drawing.Color.FromArgb(235, 94, 71);
            this.saveButton.CornerRadius = 2;
            this.saveButton.ImageTextSpacing = 54;
            this.saveButton.ShowBorder = false;
            this.saveButton.Size = new System.Drawing.Size(576, 114);
            this.saveButton.TabIndex = 1;
            this.saveButton.TabStop = false;
            this.saveButton.Text = Resources3.StringTable.GetString2(436144);
            this.saveButton.DisabledImage = null;
            this.saveButton.BorderWidth = 1;
            //
            // linkLayout
            //
            this.linkLayout.BackColor = System.Drawing.Color.White;
            this.linkLayout.ColumnCount = 3;
            this.linkLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.linkLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.linkLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.linkLayout.Controls.Add(this.versionLayout, 1, 2);
            this.linkLayout.Controls.Add(this.listLayout, 2, 2);
            this.linkLayout.Controls.Add(this.scrollPanel, 1, 1);
            this.linkLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linkLayout.Location = new System.Drawing.Point(0, 114);
            this.linkLayout.Margin = new System.Windows.Forms.Padding(0);
            this.linkLayout.Name = Resources3.StringTable.GetString2(160686);
            this.linkLayout.RowCount = 3;
            this.linkLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.linkLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.linkLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.linkLayout.Size = new System.Drawing.Size(576, 238);
            this.linkLayout.TabIndex = 1;
            //
            // versionLayout
            //
            this.versionLayout.ColumnCount = 3;
            this.versionLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.versionLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.versionLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.versionLayout.Controls.Add(this.loadButton, 1, 1);
            this.versionLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.versionLayout.Location = new System.Drawing.Point(61, 168);
            this.versionLayout.Margin = new System.Windows.Forms.Padding(0);
            this.versionLayout.Name = Resources3.StringTable.GetString2(160766);
            this.versionLayout.RowCount = 3;
            this.versionLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.versionLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.versionLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.versionLayout.Size = new System.Drawing.Size(453, 70);
            this.versionLayout.TabIndex = 1;
            //
            // loadButton
            //
            this.loadButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loadButton.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
            this.loadButton.Location = new System.Drawing.Point(187, 20);
            this.loadButton.Margin = new System.Windows.Forms.Padding(1);
            this.loadButton.Name = Resources3.StringTable.GetString2(436164);
            this.loadButton.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.loadButton.Size = new System.Drawing.Size(78, 30);
            this.loadButton.TabIndex = 0;
            this.loadButton.TabStop = false;
            this.loadButton.Text = Resources3.StringTable.GetString2(436190);
            this.loadButton.Click += this.OnTagButtonClick;
            //
            // listLayout
            //
            this.listLayout.ColumnCount = 3;
            this.listLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.listLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.listLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 14F));
            this.listLayout.Controls.Add(this.cancelButton, 1, 1);
            this.listLayout.Location = new System.Drawing.Point(514, 168);
            this.listLayout.Margin = new System.Windows.Forms.Padding(0);
            this.listLayout.Name = Resources3.StringTable.GetString2(421644);
            this.listLayout.RowCount = 3;
            this.listLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.listLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 17F));
            this.listLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.listLayout.Size = new System.Drawing.Size(57, 67);
            this.listLayout.TabIndex = 2;
            //
            // cancelButton
            //
            this.cancelButton.BackColor = System.Drawing.Color.Transparent;
            this.cancelButton.HoverEnabled = true;
            this.cancelButton.Checked = false;
            this.cancelButton.LabelStyle = FlatLabels.FlatLabel.FlatLabelStyle.BottomLeft;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cancelButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cancelButton.HoverImage = null;
            this.cancelButton.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
            this.cancelButton.ForeColor = System.Drawing.Color.FromArgb(137, 137, 137);
            this.cancelButton.DisabledForeColor = System.Drawing.Color.DarkGray;
            this.cancelButton.PressedImage = null;
            this.cancelButton.Location = new System.Drawing.Point(-1, 30);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(0);
            this.cancelButton.Name = Resources3.StringTable.GetString2(176770);
            this.cancelButton.BorderColor = System.Drawing.Color.Gray;
            this.cancelButton.NormalImage = App.Images.ImageResources2.ArrowImage();
            this.cancelButton.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.cancelButton.HoverForeColor = System.Drawing.Color.Cornsilk;
            this.cancelButton.CheckedImage = null;
            this.cancelButton.AccentColor = System.Drawing.Color.FromArgb(235, 94, 71);
            this.cancelButton.CornerRadius = 2;
            this.cancelButton.ImageTextSpacing = 0;
            this.cancelButton.ShowBorder = false;
            this.cancelButton.Size = new System.Drawing.Size(44, 17);
            this.cancelButton.TabIndex = 0;
            this.cancelButton.TabStop = false;
            this.cancelButton.Text = Resources3.StringTable.GetString2(190032);
            this.cancelButton.DisabledImage = null;
            this.cancelButton.BorderWidth = 1;
            this.cancelButton.Click += this.OnFirstStepClick;
            //
            // scrollPanel
            //
            this.scrollPanel.Controls.Add(this.logLabel);
            this.scrollPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scrollPanel.Location = new System.Drawing.Point(64, 21);
            this.scrollPanel.Name = Resources3.StringTable.GetString2(436202);
            this.scrollPanel.Size = new System.Drawing.Size(447, 144);
            this.scrollPanel.TabIndex = 5;
            //
            // logLabel
            //
            this.logLabel.AutoSize = true;
            this.logLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
            this.logLabel.ForeColor = System.Drawing.Color.FromArgb(137, 137, 137);
            this.logLabel.Location = new System.Drawing.Point(3, 3);
            this.logLabel.MaximumSize = new System.Drawing.Size(440, 1000);
            this.logLabel.Name = Resources3.StringTable.GetString2(436240);
            this.logLabel.Size = new System.Drawing.Size(432, 102);
            this.logLabel.TabIndex = 2;
            this.logLabel.Text = Resources3.StringTable.GetString2(436292);
            //
            // UpdateForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(575, 386);
            this.Controls.Add(this.mainTabs);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = Resources3.StringTable.GetString2(436612);
            this.Text = Resources3.StringTable.GetString2(261050);
            this.Load += this.OnCloseRequested;
            this.Controls.SetChildIndex(this.mainTabs, 0);
            this.mainTabs.ResumeLayout(false);
            this.homeTab.ResumeLayout(false);
            this.homeLayout.ResumeLayout(false);
            this.headerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkStatus)).EndInit();
            this.homeTopPanel.ResumeLayout(false);
            this.buttonLayout.ResumeLayout(false);
            this.statusPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.enableToggle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.installStatus)).EndInit();
            this.settingsTab.ResumeLayout(false);
            this.contentLayout.ResumeLayout(false);
            this.sidebarPanel.ResumeLayout(false);
            this.formLayout.ResumeLayout(false);
            this.detailsPanel.ResumeLayout(false);
            this.infoLayout.ResumeLayout(false);
            this.titlePanel.ResumeLayout(false);
            this.busyPanel.ResumeLayout(false);
            this.busyButtonLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.backButton)).EndInit();
            this.bodyPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nextButton)).EndInit();
            this.gridLayout.ResumeLayout(false);
            this.actionLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.browseButton)).EndInit();
            this.rightLayout.ResumeLayout(false);
            this.rightLayout.PerformLayout();
            this.aboutTab.ResumeLayout(false);
            this.aboutLayout.ResumeLayout(false);
            this.aboutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.saveButton)).EndInit();
            this.linkLayout.ResumeLayout(false);
            this.versionLayout.ResumeLayout(false);
            this.listLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            this.scrollPanel.ResumeLayout(false);
            this.scrollPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
