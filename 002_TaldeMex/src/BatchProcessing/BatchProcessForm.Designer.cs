using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Images;
using Resources3;
namespace BatchProcessing
{
internal partial class BatchProcessForm : WebViewBase.BrowserHostControl
{
/// <summary>
/// Builds every child control; suspended layouts resume only after all are added.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
private void InitializeComponent()
{
this.listPanel = new System.Windows.Forms.Panel();
this.listLayout = new System.Windows.Forms.TableLayoutPanel();
this.itemListView = new PhotoGallery.ThumbnailPanel();
this.detailPanel = new System.Windows.Forms.Panel();
this.detailLayout = new System.Windows.Forms.TableLayoutPanel();
this.toolbarButtonLeft = new ButtonControls2.StatefulButton();
this.insertButton = new ButtonControls2.StatefulButton();
this.footerLayout = new System.Windows.Forms.TableLayoutPanel();
this.primaryCombo = new global::Controls.FlatComboBox();
this.leftStack = new Labels.DefaultLabel();
this.pageSelector = new App.TextInput.PlaceholderTextBox();
this.categoryComboBox = new global::Controls.FlatComboBox();
this.topLevelCombo = new global::Controls.FlatComboBox();
this.typeComboHost = new Labels.DefaultLabel();
this.subTypeComboHost = new Labels.DefaultLabel();
this.sizeComboHost = new Labels.DefaultLabel();
this.thumbnailSelector = new App.TextInput.PlaceholderTextBox();
this.leftButtonPanel = new System.Windows.Forms.Panel();
this.thumbnailLayout = new System.Windows.Forms.TableLayoutPanel();
this.leftCancelButton = new global::SyvoMex.PocketControls.PaButton.PaStyleButton();
this.uploadButton = new global::SyvoMex.PocketControls.PaButton.PaStyleButton();
this.editPanel = new System.Windows.Forms.Panel();
this.progressLayout = new System.Windows.Forms.TableLayoutPanel();
this.itemNotifier = new EffectPanels.EffectListPanel();
this.editFieldsLayout = new System.Windows.Forms.TableLayoutPanel();
this.rightStack = new Labels.DefaultLabel();
this.altThemeComboBox = new global::Controls.FlatComboBox();
this.actionComboHost = new Labels.DefaultLabel();
this.altTagsTextBox = new App.TextInput.PlaceholderTextBox();
this.altCategoryComboBox = new global::Controls.FlatComboBox();
this.altTypeComboBox = new global::Controls.FlatComboBox();
this.optionHostA = new Labels.DefaultLabel();
this.optionHostB = new Labels.DefaultLabel();
this.optionHostC = new Labels.DefaultLabel();
this.altTitleTextBox = new App.TextInput.PlaceholderTextBox();
this.searchPanel = new System.Windows.Forms.Panel();
this.previewBox = new App.Controls3.HoverBorderPictureBox();
this.messageLabel = new System.Windows.Forms.Label();
this.headerPanel = new System.Windows.Forms.Panel();
this.headerLayout = new System.Windows.Forms.TableLayoutPanel();
this.removeButton = new global::SyvoMex.PocketControls.PaButton.PaStyleButton();
this.clearButton = new global::SyvoMex.PocketControls.PaButton.PaStyleButton();
this.titleLabel = new System.Windows.Forms.Label();
this.gridPanel = new System.Windows.Forms.Panel();
this.gridLayout = new System.Windows.Forms.TableLayoutPanel();
this.emptyPanel = new System.Windows.Forms.Panel();
this.previousButton = new ButtonControls2.StatefulButton();
this.shareButton = new ButtonControls2.StatefulButton();
this.topLevelButton = new ButtonControls2.StatefulButton();
this.exportButton = new ButtonControls2.StatefulButton();
this.statusPanel = new System.Windows.Forms.Panel();
this.versionLabel = new System.Windows.Forms.Label();
this.statusLabel = new System.Windows.Forms.Label();
this.hintLabel = new System.Windows.Forms.Label();
this.resultPanel = new System.Windows.Forms.Panel();
this.buttonLayout = new System.Windows.Forms.TableLayoutPanel();
this.bottomLayout = new System.Windows.Forms.TableLayoutPanel();
this.firstLabel = new System.Windows.Forms.Label();
this.secondLabel = new System.Windows.Forms.Label();
this.errorLabel = new System.Windows.Forms.Label();
this.fourthLabel = new System.Windows.Forms.Label();
this.fifthLabel = new System.Windows.Forms.Label();
this.defaultPanel = new System.Windows.Forms.Panel();
this.pageHost = new WebBrowserHost.BrowserControl();
this.listPanel.SuspendLayout();
this.listLayout.SuspendLayout();
this.detailPanel.SuspendLayout();
this.detailLayout.SuspendLayout();
this.footerLayout.SuspendLayout();
this.leftButtonPanel.SuspendLayout();
this.thumbnailLayout.SuspendLayout();
this.editPanel.SuspendLayout();
this.progressLayout.SuspendLayout();
this.editFieldsLayout.SuspendLayout();
this.searchPanel.SuspendLayout();
((System.ComponentModel.ISupportInitialize)this.previewBox).BeginInit();
this.headerPanel.SuspendLayout();
this.headerLayout.SuspendLayout();
this.gridPanel.SuspendLayout();
this.gridLayout.SuspendLayout();
this.emptyPanel.SuspendLayout();
this.statusPanel.SuspendLayout();
this.resultPanel.SuspendLayout();
this.buttonLayout.SuspendLayout();
this.bottomLayout.SuspendLayout();
this.defaultPanel.SuspendLayout();
this.SuspendLayout();
//
// listPanel
//
this.listPanel.Controls.Add(this.listLayout);
this.listPanel.Location = new System.Drawing.Point(15, 18);
this.listPanel.Margin = new System.Windows.Forms.Padding(0);
this.listPanel.Name = StringTable.GetString2(173562);
this.listPanel.Size = new System.Drawing.Size(360, 444);
this.listPanel.TabIndex = 7;
//
// listLayout
//
this.listLayout.ColumnCount = 1;
this.listLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
this.listLayout.Controls.Add(this.itemListView, 0, 0);
this.listLayout.Controls.Add(this.detailPanel, 0, 1);
this.listLayout.Controls.Add(this.footerLayout, 0, 2);
this.listLayout.Controls.Add(this.leftButtonPanel, 0, 3);
this.listLayout.Dock = System.Windows.Forms.DockStyle.Fill;
this.listLayout.Location = new System.Drawing.Point(0, 0);
this.listLayout.Margin = new System.Windows.Forms.Padding(0);
this.listLayout.Name = StringTable.GetString2(173578);
this.listLayout.RowCount = 4;
this.listLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
this.listLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
this.listLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 200F));
this.listLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
this.listLayout.Size = new System.Drawing.Size(360, 444);
this.listLayout.TabIndex = 5;
//
// itemListView
//
this.itemListView.Dock = System.Windows.Forms.DockStyle.Fill;
this.itemListView.Location = new System.Drawing.Point(0, 6);
this.itemListView.Margin = new System.Windows.Forms.Padding(0, 6, 0, 6);
this.itemListView.Name = StringTable.GetString2(173596);
this.itemListView.Size = new System.Drawing.Size(360, 112);
this.itemListView.TabIndex = 8;
//
// detailPanel
//
this.detailPanel.Controls.Add(this.detailLayout);
this.detailPanel.Dock = System.Windows.Forms.DockStyle.Fill;
this.detailPanel.Location = new System.Drawing.Point(3, 127);
this.detailPanel.Name = StringTable.GetString2(146706);
this.detailPanel.Size = new System.Drawing.Size(354, 54);
this.detailPanel.TabIndex = 6;
//
// detailLayout
//
this.detailLayout.ColumnCount = 2;
this.detailLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
this.detailLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
this.detailLayout.Controls.Add(this.toolbarButtonLeft, 1, 0);
this.detailLayout.Controls.Add(this.insertButton, 0, 0);
this.detailLayout.Dock = System.Windows.Forms.DockStyle.Fill;
this.detailLayout.Location = new System.Drawing.Point(0, 0);
this.detailLayout.Name = StringTable.GetString2(132414);
this.detailLayout.RowCount = 1;
this.detailLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
this.detailLayout.Size = new System.Drawing.Size(354, 54);
this.detailLayout.TabIndex = 3;
//
// toolbarButtonLeft
//
this.toolbarButtonLeft.BackgroundImage = ImageResources2.GetImage57();
this.toolbarButtonLeft.BackgroundImageLayout = ImageLayout.Center;
this.toolbarButtonLeft.DisabledImage = ImageResources2.GetImage57();
this.toolbarButtonLeft.HoverImage = ImageResources2.GetImage56();
this.toolbarButtonLeft.NormalImage = ImageResources2.GetImage57();
this.toolbarButtonLeft.PressedImage = null;
this.toolbarButtonLeft.DisabledBorderColor = Color.FromArgb(246, 246, 246);
this.toolbarButtonLeft.DisabledBackColor = Color.FromArgb(246, 246, 246);
this.toolbarButtonLeft.Dock = System.Windows.Forms.DockStyle.Fill;
this.toolbarButtonLeft.FlatAppearance.BorderColor = Color.FromArgb(161, 161, 161);
this.toolbarButtonLeft.FlatAppearance.MouseDownBackColor = Color.Transparent;
this.toolbarButtonLeft.FlatAppearance.MouseOverBackColor = Color.Transparent;
this.toolbarButtonLeft.FlatStyle = FlatStyle.Flat;
this.toolbarButtonLeft.ForeColor = Color.Transparent;
this.toolbarButtonLeft.HoverBorderColor = Color.FromArgb(235, 94, 71);
this.toolbarButtonLeft.HoverBackColor = Color.Transparent;
this.toolbarButtonLeft.Location = new System.Drawing.Point(182, 3);
this.toolbarButtonLeft.Margin = new System.Windows.Forms.Padding(5, 3, 0, 5);
this.toolbarButtonLeft.Name = StringTable.GetString2(173636);
this.toolbarButtonLeft.NormalBorderColor = Color.FromArgb(161, 161, 161);
this.toolbarButtonLeft.NormalBackColor = Color.Transparent;
this.toolbarButtonLeft.PressedBorderColor = Color.FromArgb(235, 94, 71);
this.toolbarButtonLeft.PressedBackColor = Color.Transparent;
this.toolbarButtonLeft.ShowBorder = true;
this.toolbarButtonLeft.ShowBackColor = true;
this.toolbarButtonLeft.Size = new System.Drawing.Size(172, 46);
this.toolbarButtonLeft.TabIndex = 9;
this.toolbarButtonLeft.UseVisualStyleBackColor = true;
this.toolbarButtonLeft.Click += new System.EventHandler(this.OnFilterRequested);
//
// insertButton
//
this.insertButton.BackgroundImage = ImageResources2.GetImage61();
this.insertButton.BackgroundImageLayout = ImageLayout.Center;
this.insertButton.DisabledImage = ImageResources2.GetImage61();
this.insertButton.HoverImage = ImageResources2.GetImage602();
this.insertButton.NormalImage = ImageResources2.GetImage61();
this.insertButton.PressedImage = null;
this.insertButton.DisabledBorderColor = Color.FromArgb(246, 246, 246);
this.insertButton.DisabledBackColor = Color.FromArgb(246, 246, 246);
this.insertButton.Dock = System.Windows.Forms.DockStyle.Fill;
this.insertButton.FlatAppearance.BorderColor = Color.FromArgb(161, 161, 161);
this.insertButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
this.insertButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
this.insertButton.FlatStyle = FlatStyle.Flat;
this.insertButton.ForeColor = Color.Transparent;
this.insertButton.HoverBorderColor = Color.FromArgb(235, 94, 71);
this.insertButton.HoverBackColor = Color.Transparent;
this.insertButton.Location = new System.Drawing.Point(0, 3);
this.insertButton.Margin = new System.Windows.Forms.Padding(0, 3, 3, 5);
this.insertButton.Name = StringTable.GetString2(173664);
this.insertButton.NormalBorderColor = Color.FromArgb(161, 161, 161);
this.insertButton.NormalBackColor = Color.Transparent;
this.insertButton.PressedBorderColor = Color.FromArgb(235, 94, 71);
this.insertButton.PressedBackColor = Color.Transparent;
this.insertButton.ShowBorder = true;
this.insertButton.ShowBackColor = true;
this.insertButton.Size = new System.Drawing.Size(174, 46);
this.insertButton.TabIndex = 8;
this.insertButton.UseVisualStyleBackColor = true;
this.insertButton.Click += new System.EventHandler(this.OnValidationRequested);
//
// footerLayout
//
this.footerLayout.ColumnCount = 2;
this.footerLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 42F));
this.footerLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
this.footerLayout.Controls.Add(this.primaryCombo, 1, 3);
this.footerLayout.Controls.Add(this.leftStack, 0, 3);
this.footerLayout.Controls.Add(this.pageSelector, 1, 4);
this.footerLayout.Controls.Add(this.categoryComboBox, 1, 2);
this.footerLayout.Controls.Add(this.topLevelCombo, 1, 1);
this.footerLayout.Controls.Add(this.typeComboHost, 0, 4);
this.footerLayout.Controls.Add(this.subTypeComboHost, 0, 1);
this.footerLayout.Controls.Add(this.sizeComboHost, 0, 0);
this.footerLayout.Controls.Add(this.thumbnailSelector, 1, 0);
this.footerLayout.Dock = System.Windows.Forms.DockStyle.Fill;
this.footerLayout.Location = new System.Drawing.Point(0, 184);
this.footerLayout.Margin = new System.Windows.Forms.Padding(0);
this.footerLayout.Name = StringTable.GetString2(173692);
this.footerLayout.RowCount = 5;
this.footerLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
this.footerLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
this.footerLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
this.footerLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
this.footerLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
this.footerLayout.Size = new System.Drawing.Size(360, 200);
this.footerLayout.TabIndex = 7;
//
// primaryCombo
//
this.primaryCombo.BackColor = Color.White;
this.primaryCombo.SetTag(null);
this.primaryCombo.HoverBorderColor = Color.Red;
this.primaryCombo.DisplayMember = StringTable.GetString2(173734);
this.primaryCombo.Dock = System.Windows.Forms.DockStyle.Fill;
this.primaryCombo.DrawMode = DrawMode.OwnerDrawVariable;
this.primaryCombo.DropDownStyle = ComboBoxStyle.DropDownList;
this.primaryCombo.FlatStyle = FlatStyle.Flat;
this.primaryCombo.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
this.primaryCombo.ForeColor = Color.Black;
this.primaryCombo.FormattingEnabled = true;
this.primaryCombo.SetArrowColor(Color.Black);
this.primaryCombo.SetItemHeight(15);
this.primaryCombo.Location = new System.Drawing.Point(45, 91);
this.primaryCombo.MaxDropDownItems = 12;
this.primaryCombo.Name = StringTable.GetString2(173754);
this.primaryCombo.AllowNoSelection = true;
this.primaryCombo.SetHighlightColor(Color.FromArgb(234, 234, 234));
this.primaryCombo.Size = new System.Drawing.Size(312, 21);
this.primaryCombo.TabIndex = 105;
this.primaryCombo.ValueMember = StringTable.GetString2(173776);
//
// leftStack
//
this.leftStack.Dock = System.Windows.Forms.DockStyle.Fill;
this.leftStack.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F);
this.leftStack.ForeColor = Color.FromArgb(66, 66, 66);
this.leftStack.Location = new System.Drawing.Point(0, 91);
this.leftStack.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
this.leftStack.Name = StringTable.GetString2(144556);
this.leftStack.Size = new System.Drawing.Size(39, 24);
this.leftStack.TabIndex = 102;
this.leftStack.Text = StringTable.GetString2(173792);
//
// pageSelector
//
this.pageSelector.BorderStyle = BorderStyle.FixedSingle;
this.pageSelector.Dock = System.Windows.Forms.DockStyle.Fill;
this.pageSelector.PlaceholderText = StringTable.GetString2(173802);
this.pageSelector.PlaceholderColor = Color.LightGray;
this.pageSelector.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F);
this.pageSelector.Location = new System.Drawing.Point(45, 121);
this.pageSelector.Multiline = true;
this.pageSelector.Name = StringTable.GetString2(173850);
this.pageSelector.ShowBorder = true;
this.pageSelector.Size = new System.Drawing.Size(312, 76);
this.pageSelector.TabIndex = 107;
this.pageSelector.CenterVertically = false;
this.pageSelector.AllowNewLine = true;
//
// categoryComboBox
//
this.categoryComboBox.BackColor = Color.White;
this.categoryComboBox.SetTag(null);
this.categoryComboBox.HoverBorderColor = Color.Red;
this.categoryComboBox.DisplayMember = StringTable.GetString2(173734);
this.categoryComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
this.categoryComboBox.DrawMode = DrawMode.OwnerDrawVariable;
this.categoryComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
this.categoryComboBox.FlatStyle = FlatStyle.Flat;
this.categoryComboBox.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
this.categoryComboBox.ForeColor = Color.Black;
this.categoryComboBox.FormattingEnabled = true;
this.categoryComboBox.SetArrowColor(Color.Black);
this.categoryComboBox.SetItemHeight(15);
this.categoryComboBox.Location = new System.Drawing.Point(45, 61);
this.categoryComboBox.MaxDropDownItems = 12;
this.categoryComboBox.Name = StringTable.GetString2(173870);
this.categoryComboBox.AllowNoSelection = true;
this.categoryComboBox.SetHighlightColor(Color.FromArgb(234, 234, 234));
this.categoryComboBox.Size = new System.Drawing.Size(312, 21);
this.categoryComboBox.TabIndex = 105;
this.categoryComboBox.ValueMember = StringTable.GetString2(173776);
//
// topLevelCombo
//
this.topLevelCombo.BackColor = Color.White;
this.topLevelCombo.SetTag(null);
this.topLevelCombo.HoverBorderColor = Color.Red;
this.topLevelCombo.DisplayMember = StringTable.GetString2(173734);
this.topLevelCombo.Dock = System.Windows.Forms.DockStyle.Fill;
this.topLevelCombo.DrawMode = DrawMode.OwnerDrawVariable;
this.topLevelCombo.DropDownStyle = ComboBoxStyle.DropDownList;
this.topLevelCombo.FlatStyle = FlatStyle.Flat;
this.topLevelCombo.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
this.topLevelCombo.ForeColor = Color.Black;
this.topLevelCombo.FormattingEnabled = true;
this.topLevelCombo.SetArrowColor(Color.Black);
this.topLevelCombo.SetItemHeight(15);
this.topLevelCombo.Location = new System.Drawing.Point(45, 33);
this.topLevelCombo.MaxDropDownItems = 12;
this.topLevelCombo.Name = StringTable.GetString2(173896);
this.topLevelCombo.AllowNoSelection = true;
this.topLevelCombo.SetHighlightColor(Color.FromArgb(234, 234, 234));
this.topLevelCombo.Size = new System.Drawing.Size(312, 21);
this.topLevelCombo.TabIndex = 104;
this.topLevelCombo.ValueMember = StringTable.GetString2(173776);
//
// typeComboHost
//
this.typeComboHost.Dock = System.Windows.Forms.DockStyle.Fill;
this.typeComboHost.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F);
this.typeComboHost.ForeColor = Color.FromArgb(66, 66, 66);
this.typeComboHost.Location = new System.Drawing.Point(0, 121);
this.typeComboHost.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
this.typeComboHost.Name = StringTable.GetString2(142686);
this.typeComboHost.Size = new System.Drawing.Size(39, 76);
this.typeComboHost.TabIndex = 103;
this.typeComboHost.Text = StringTable.GetString2(173916);
//
// subTypeComboHost
//
this.subTypeComboHost.Dock = System.Windows.Forms.DockStyle.Fill;
this.subTypeComboHost.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F);
this.subTypeComboHost.ForeColor = Color.FromArgb(66, 66, 66);
this.subTypeComboHost.Location = new System.Drawing.Point(0, 33);
this.subTypeComboHost.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
this.subTypeComboHost.Name = StringTable.GetString2(142720);
this.subTypeComboHost.Size = new System.Drawing.Size(39, 22);
this.subTypeComboHost.TabIndex = 101;
this.subTypeComboHost.Text = StringTable.GetString2(173926);
//
// sizeComboHost
//
this.sizeComboHost.Dock = System.Windows.Forms.DockStyle.Fill;
this.sizeComboHost.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F);
this.sizeComboHost.ForeColor = Color.FromArgb(66, 66, 66);
this.sizeComboHost.Location = new System.Drawing.Point(0, 3);
this.sizeComboHost.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
this.sizeComboHost.Name = StringTable.GetString2(145188);
this.sizeComboHost.Size = new System.Drawing.Size(39, 24);
this.sizeComboHost.TabIndex = 100;
this.sizeComboHost.Text = StringTable.GetString2(173936);
//
// thumbnailSelector
//
this.thumbnailSelector.BorderStyle = BorderStyle.FixedSingle;
this.thumbnailSelector.Dock = System.Windows.Forms.DockStyle.Fill;
this.thumbnailSelector.PlaceholderText = null;
this.thumbnailSelector.PlaceholderColor = Color.DarkGray;
this.thumbnailSelector.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F);
this.thumbnailSelector.Location = new System.Drawing.Point(45, 3);
this.thumbnailSelector.Name = StringTable.GetString2(173946);
this.thumbnailSelector.ShowBorder = true;
this.thumbnailSelector.Size = new System.Drawing.Size(312, 23);
this.thumbnailSelector.TabIndex = 106;
this.thumbnailSelector.CenterVertically = true;
this.thumbnailSelector.AllowNewLine = true;
//
// leftButtonPanel
//
this.leftButtonPanel.Controls.Add(this.thumbnailLayout);
this.leftButtonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
this.leftButtonPanel.Location = new System.Drawing.Point(0, 384);
this.leftButtonPanel.Margin = new System.Windows.Forms.Padding(0);
this.leftButtonPanel.Name = StringTable.GetString2(133030);
this.leftButtonPanel.Size = new System.Drawing.Size(360, 60);
this.leftButtonPanel.TabIndex = 8;
//
// thumbnailLayout
//
this.thumbnailLayout.ColumnCount = 5;
this.thumbnailLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
this.thumbnailLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 102F));
this.thumbnailLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 7F));
this.thumbnailLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 102F));
this.thumbnailLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
this.thumbnailLayout.Controls.Add(this.leftCancelButton, 3, 1);
this.thumbnailLayout.Controls.Add(this.uploadButton, 1, 1);
this.thumbnailLayout.Dock = System.Windows.Forms.DockStyle.Fill;
this.thumbnailLayout.Location = new System.Drawing.Point(0, 0);
this.thumbnailLayout.Margin = new System.Windows.Forms.Padding(0);
this.thumbnailLayout.Name = StringTable.GetString2(132992);
this.thumbnailLayout.RowCount = 3;
this.thumbnailLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 15F));
this.thumbnailLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
this.thumbnailLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
this.thumbnailLayout.Size = new System.Drawing.Size(360, 60);
this.thumbnailLayout.TabIndex = 8;
//
// leftCancelButton
//
this.leftCancelButton.ButtonStyle = global::SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.Cancel;
this.leftCancelButton.Dock = System.Windows.Forms.DockStyle.Fill;
this.leftCancelButton.Location = new System.Drawing.Point(183, 15);
this.leftCancelButton.Margin = new System.Windows.Forms.Padding(0);
this.leftCancelButton.Name = StringTable.GetString2(173968);
this.leftCancelButton.RoundCorner = false;
this.leftCancelButton.Size = new System.Drawing.Size(102, 28);
this.leftCancelButton.TabIndex = 11;
this.leftCancelButton.Text = StringTable.GetString2(152070);
this.leftCancelButton.Click += new System.EventHandler(this.OnAddClicked);
//
// uploadButton
//
this.uploadButton.Dock = System.Windows.Forms.DockStyle.Fill;
this.uploadButton.Location = new System.Drawing.Point(74, 15);
this.uploadButton.Margin = new System.Windows.Forms.Padding(0);
this.uploadButton.Name = StringTable.GetString2(174010);
this.uploadButton.RoundCorner = false;
this.uploadButton.Size = new System.Drawing.Size(102, 28);
this.uploadButton.TabIndex = 11;
this.uploadButton.Text = StringTable.GetString2(174040);
this.uploadButton.Click += new System.EventHandler(this.OnSaveClicked);
//
// editPanel
//
this.editPanel.Controls.Add(this.progressLayout);
this.editPanel.Location = new System.Drawing.Point(386, 18);
this.editPanel.Margin = new System.Windows.Forms.Padding(0);
this.editPanel.Name = StringTable.GetString2(174052);
this.editPanel.Size = new System.Drawing.Size(360, 444);
this.editPanel.TabIndex = 8;
//
// progressLayout
//
this.progressLayout.ColumnCount = 1;
this.progressLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
this.progressLayout.Controls.Add(this.itemNotifier, 0, 1);
this.progressLayout.Controls.Add(this.editFieldsLayout, 0, 2);
this.progressLayout.Controls.Add(this.headerPanel, 0, 3);
this.progressLayout.Controls.Add(this.titleLabel, 0, 0);
this.progressLayout.Dock = System.Windows.Forms.DockStyle.Fill;
this.progressLayout.Location = new System.Drawing.Point(0, 0);
this.progressLayout.Margin = new System.Windows.Forms.Padding(0);
this.progressLayout.Name = StringTable.GetString2(174068);
this.progressLayout.RowCount = 4;
this.progressLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
this.progressLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
this.progressLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 300F));
this.progressLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
this.progressLayout.Size = new System.Drawing.Size(360, 444);
this.progressLayout.TabIndex = 5;
//
// itemNotifier
//
this.itemNotifier.BackColor = Color.White;
this.itemNotifier.CheckBoxSize = 16;
this.itemNotifier.ActiveText = StringTable.GetString2(174086);
this.itemNotifier.InactiveText = StringTable.GetString2(174100);
this.itemNotifier.Dock = System.Windows.Forms.DockStyle.Fill;
this.itemNotifier.ItemHeight = 25;
this.itemNotifier.Location = new System.Drawing.Point(0, 25);
this.itemNotifier.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
this.itemNotifier.Name = StringTable.GetString2(174114);
this.itemNotifier.PanelBackColor = Color.White;
this.itemNotifier.ShowSeparator = true;
this.itemNotifier.ShowCheckBox = true;
this.itemNotifier.ShowStateLabel = true;
this.itemNotifier.Size = new System.Drawing.Size(360, 53);
this.itemNotifier.TabIndex = 8;
this.itemNotifier.UncheckedText = StringTable.GetString2(174154);
//
// editFieldsLayout
//
this.editFieldsLayout.ColumnCount = 2;
this.editFieldsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 69F));
this.editFieldsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
this.editFieldsLayout.Controls.Add(this.rightStack, 0, 3);
this.editFieldsLayout.Controls.Add(this.altThemeComboBox, 1, 3);
this.editFieldsLayout.Controls.Add(this.actionComboHost, 0, 5);
this.editFieldsLayout.Controls.Add(this.altTagsTextBox, 1, 4);
this.editFieldsLayout.Controls.Add(this.altCategoryComboBox, 1, 2);
this.editFieldsLayout.Controls.Add(this.altTypeComboBox, 1, 1);
this.editFieldsLayout.Controls.Add(this.optionHostA, 0, 4);
this.editFieldsLayout.Controls.Add(this.optionHostB, 0, 1);
this.editFieldsLayout.Controls.Add(this.optionHostC, 0, 0);
this.editFieldsLayout.Controls.Add(this.altTitleTextBox, 1, 0);
this.editFieldsLayout.Controls.Add(this.searchPanel, 1, 5);
this.editFieldsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
this.editFieldsLayout.Location = new System.Drawing.Point(0, 84);
this.editFieldsLayout.Margin = new System.Windows.Forms.Padding(0);
this.editFieldsLayout.Name = StringTable.GetString2(174166);
this.editFieldsLayout.RowCount = 6;
this.editFieldsLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
this.editFieldsLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
this.editFieldsLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
this.editFieldsLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
this.editFieldsLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 85F));
this.editFieldsLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 80F));
this.editFieldsLayout.Size = new System.Drawing.Size(360, 300);
this.editFieldsLayout.TabIndex = 7;
//
// rightStack
//
this.rightStack.Dock = System.Windows.Forms.DockStyle.Fill;
this.rightStack.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F);
this.rightStack.ForeColor = Color.FromArgb(66, 66, 66);
this.rightStack.Location = new System.Drawing.Point(0, 91);
this.rightStack.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
this.rightStack.Name = StringTable.GetString2(144020);
this.rightStack.Size = new System.Drawing.Size(66, 24);
this.rightStack.TabIndex = 102;
this.rightStack.Text = StringTable.GetString2(174208);
//
// altThemeComboBox
//
this.altThemeComboBox.BackColor = Color.White;
this.altThemeComboBox.SetTag(null);
this.altThemeComboBox.HoverBorderColor = Color.Red;
this.altThemeComboBox.DisplayMember = StringTable.GetString2(173734);
this.altThemeComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
this.altThemeComboBox.DrawMode = DrawMode.OwnerDrawVariable;
this.altThemeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
this.altThemeComboBox.FlatStyle = FlatStyle.Flat;
this.altThemeComboBox.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
this.altThemeComboBox.ForeColor = Color.Black;
this.altThemeComboBox.FormattingEnabled = true;
this.altThemeComboBox.SetArrowColor(Color.Black);
this.altThemeComboBox.SetItemHeight(15);
this.altThemeComboBox.Location = new System.Drawing.Point(72, 91);
this.altThemeComboBox.MaxDropDownItems = 12;
this.altThemeComboBox.Name = StringTable.GetString2(174222);
this.altThemeComboBox.AllowNoSelection = true;
this.altThemeComboBox.SetHighlightColor(Color.FromArgb(234, 234, 234));
this.altThemeComboBox.Size = new System.Drawing.Size(285, 21);
this.altThemeComboBox.TabIndex = 106;
this.altThemeComboBox.ValueMember = StringTable.GetString2(173776);
//
// actionComboHost
//
this.actionComboHost.Dock = System.Windows.Forms.DockStyle.Fill;
this.actionComboHost.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F);
this.actionComboHost.ForeColor = Color.FromArgb(66, 66, 66);
this.actionComboHost.Location = new System.Drawing.Point(0, 206);
this.actionComboHost.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
this.actionComboHost.Name = StringTable.GetString2(145094);
this.actionComboHost.Size = new System.Drawing.Size(66, 91);
this.actionComboHost.TabIndex = 108;
this.actionComboHost.Text = StringTable.GetString2(174244);
//
// altTagsTextBox
//
this.altTagsTextBox.BorderStyle = BorderStyle.FixedSingle;
this.altTagsTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
this.altTagsTextBox.PlaceholderText = StringTable.GetString2(173802);
this.altTagsTextBox.PlaceholderColor = Color.LightGray;
this.altTagsTextBox.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F);
this.altTagsTextBox.Location = new System.Drawing.Point(73, 122);
this.altTagsTextBox.Margin = new System.Windows.Forms.Padding(4, 4, 3, 3);
this.altTagsTextBox.Multiline = true;
this.altTagsTextBox.Name = StringTable.GetString2(174258);
this.altTagsTextBox.ShowBorder = true;
this.altTagsTextBox.Size = new System.Drawing.Size(284, 78);
this.altTagsTextBox.TabIndex = 107;
this.altTagsTextBox.CenterVertically = false;
this.altTagsTextBox.AllowNewLine = true;
//
// altCategoryComboBox
//
this.altCategoryComboBox.BackColor = Color.White;
this.altCategoryComboBox.SetTag(null);
this.altCategoryComboBox.HoverBorderColor = Color.Red;
this.altCategoryComboBox.DisplayMember = StringTable.GetString2(173734);
this.altCategoryComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
this.altCategoryComboBox.DrawMode = DrawMode.OwnerDrawVariable;
this.altCategoryComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
this.altCategoryComboBox.FlatStyle = FlatStyle.Flat;
this.altCategoryComboBox.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
this.altCategoryComboBox.ForeColor = Color.Black;
this.altCategoryComboBox.FormattingEnabled = true;
this.altCategoryComboBox.SetArrowColor(Color.Black);
this.altCategoryComboBox.SetItemHeight(15);
this.altCategoryComboBox.Location = new System.Drawing.Point(72, 61);
this.altCategoryComboBox.MaxDropDownItems = 12;
this.altCategoryComboBox.Name = StringTable.GetString2(174278);
this.altCategoryComboBox.AllowNoSelection = true;
this.altCategoryComboBox.SetHighlightColor(Color.FromArgb(234, 234, 234));
this.altCategoryComboBox.Size = new System.Drawing.Size(285, 21);
this.altCategoryComboBox.TabIndex = 105;
this.altCategoryComboBox.ValueMember = StringTable.GetString2(173776);
//
// altTypeComboBox
//
this.altTypeComboBox.BackColor = Color.White;
this.altTypeComboBox.SetTag(null);
this.altTypeComboBox.HoverBorderColor = Color.Red;
this.altTypeComboBox.DisplayMember = StringTable.GetString2(173734);
this.altTypeComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
this.altTypeComboBox.DrawMode = DrawMode.OwnerDrawVariable;
this.altTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
this.altTypeComboBox.FlatStyle = FlatStyle.Flat;
this.altTypeComboBox.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
this.altTypeComboBox.ForeColor = Color.Black;
this.altTypeComboBox.FormattingEnabled = true;
this.altTypeComboBox.SetArrowColor(Color.Black);
this.altTypeComboBox.SetItemHeight(15);
this.altTypeComboBox.Location = new System.Drawing.Point(72, 33);
this.altTypeComboBox.MaxDropDownItems = 12;
this.altTypeComboBox.Name = StringTable.GetString2(174304);
this.altTypeComboBox.AllowNoSelection = true;
this.altTypeComboBox.SetHighlightColor(Color.FromArgb(234, 234, 234));
this.altTypeComboBox.Size = new System.Drawing.Size(285, 21);
this.altTypeComboBox.TabIndex = 104;
this.altTypeComboBox.ValueMember = StringTable.GetString2(173776);
//
// optionHostA
//
this.optionHostA.Dock = System.Windows.Forms.DockStyle.Fill;
this.optionHostA.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F);
this.optionHostA.ForeColor = Color.FromArgb(66, 66, 66);
this.optionHostA.Location = new System.Drawing.Point(0, 121);
this.optionHostA.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
this.optionHostA.Name = StringTable.GetString2(142652);
this.optionHostA.Size = new System.Drawing.Size(66, 79);
this.optionHostA.TabIndex = 103;
this.optionHostA.Text = StringTable.GetString2(174324);
//
// optionHostB
//
this.optionHostB.Dock = System.Windows.Forms.DockStyle.Fill;
this.optionHostB.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F);
this.optionHostB.ForeColor = Color.FromArgb(66, 66, 66);
this.optionHostB.Location = new System.Drawing.Point(0, 33);
this.optionHostB.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
this.optionHostB.Name = StringTable.GetString2(132726);
this.optionHostB.Size = new System.Drawing.Size(66, 22);
this.optionHostB.TabIndex = 101;
this.optionHostB.Text = StringTable.GetString2(174338);
//
// optionHostC
//
this.optionHostC.Dock = System.Windows.Forms.DockStyle.Fill;
this.optionHostC.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F);
this.optionHostC.ForeColor = Color.FromArgb(66, 66, 66);
this.optionHostC.Location = new System.Drawing.Point(0, 3);
this.optionHostC.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
this.optionHostC.Name = StringTable.GetString2(143750);
this.optionHostC.Size = new System.Drawing.Size(66, 24);
this.optionHostC.TabIndex = 100;
this.optionHostC.Text = StringTable.GetString2(174352);
//
// altTitleTextBox
//
this.altTitleTextBox.BorderStyle = BorderStyle.FixedSingle;
this.altTitleTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
this.altTitleTextBox.PlaceholderText = null;
this.altTitleTextBox.PlaceholderColor = Color.DarkGray;
this.altTitleTextBox.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F);
this.altTitleTextBox.Location = new System.Drawing.Point(72, 3);
this.altTitleTextBox.Name = StringTable.GetString2(174366);
this.altTitleTextBox.ShowBorder = true;
this.altTitleTextBox.Size = new System.Drawing.Size(285, 23);
this.altTitleTextBox.TabIndex = 106;
this.altTitleTextBox.CenterVertically = true;
this.altTitleTextBox.AllowNewLine = true;
//
// searchPanel
//
this.searchPanel.Controls.Add(this.previewBox);
this.searchPanel.Controls.Add(this.messageLabel);
this.searchPanel.Dock = System.Windows.Forms.DockStyle.Fill;
this.searchPanel.Location = new System.Drawing.Point(72, 206);
this.searchPanel.Name = StringTable.GetString2(164978);
this.searchPanel.Size = new System.Drawing.Size(285, 91);
this.searchPanel.TabIndex = 109;
//
// previewBox
//
this.previewBox.Image = ImageResources2.GetPlaceholderImage();
this.previewBox.Location = new System.Drawing.Point(1, 2);
this.previewBox.Name = StringTable.GetString2(174388);
this.previewBox.Size = new System.Drawing.Size(150, 83);
this.previewBox.SizeMode = PictureBoxSizeMode.CenterImage;
this.previewBox.TabIndex = 8;
this.previewBox.TabStop = false;
this.previewBox.Click += new System.EventHandler(this.OnBrowseImageClicked);
//
// messageLabel
//
this.messageLabel.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
this.messageLabel.ForeColor = Color.FromArgb(146, 147, 146);
this.messageLabel.Location = new System.Drawing.Point(2, 88);
this.messageLabel.Name = StringTable.GetString2(174424);
this.messageLabel.Size = new System.Drawing.Size(149, 22);
this.messageLabel.TabIndex = 1;
this.messageLabel.Text = StringTable.GetString2(174440);
this.messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
//
// headerPanel
//
this.headerPanel.Controls.Add(this.headerLayout);
this.headerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
this.headerPanel.Location = new System.Drawing.Point(0, 384);
this.headerPanel.Margin = new System.Windows.Forms.Padding(0);
this.headerPanel.Name = StringTable.GetString2(160232);
this.headerPanel.Size = new System.Drawing.Size(360, 60);
this.headerPanel.TabIndex = 8;
//
// headerLayout
//
this.headerLayout.ColumnCount = 5;
this.headerLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
this.headerLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 102F));
this.headerLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 7F));
this.headerLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 102F));
this.headerLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
this.headerLayout.Controls.Add(this.removeButton, 3, 1);
this.headerLayout.Controls.Add(this.clearButton, 1, 1);
this.headerLayout.Dock = System.Windows.Forms.DockStyle.Fill;
this.headerLayout.Location = new System.Drawing.Point(0, 0);
this.headerLayout.Margin = new System.Windows.Forms.Padding(0);
this.headerLayout.Name = StringTable.GetString2(132804);
this.headerLayout.RowCount = 3;
this.headerLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 15F));
this.headerLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
this.headerLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
this.headerLayout.Size = new System.Drawing.Size(360, 60);
this.headerLayout.TabIndex = 8;
//
// removeButton
//
this.removeButton.ButtonStyle = global::SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.Cancel;
this.removeButton.Dock = System.Windows.Forms.DockStyle.Fill;
this.removeButton.Location = new System.Drawing.Point(183, 15);
this.removeButton.Margin = new System.Windows.Forms.Padding(0);
this.removeButton.Name = StringTable.GetString2(174462);
this.removeButton.RoundCorner = false;
this.removeButton.Size = new System.Drawing.Size(102, 28);
this.removeButton.TabIndex = 11;
this.removeButton.Text = StringTable.GetString2(152070);
this.removeButton.Click += new System.EventHandler(this.OnEditClicked);
//
// clearButton
//
this.clearButton.Dock = System.Windows.Forms.DockStyle.Fill;
this.clearButton.Location = new System.Drawing.Point(74, 15);
this.clearButton.Margin = new System.Windows.Forms.Padding(0);
this.clearButton.Name = StringTable.GetString2(174504);
this.clearButton.RoundCorner = false;
this.clearButton.Size = new System.Drawing.Size(102, 28);
this.clearButton.TabIndex = 11;
this.clearButton.Text = StringTable.GetString2(174040);
this.clearButton.Click += new System.EventHandler(this.OnDiscardClicked);
//
// titleLabel
//
this.titleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
this.titleLabel.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F);
this.titleLabel.Location = new System.Drawing.Point(3, 0);
this.titleLabel.Name = StringTable.GetString2(174534);
this.titleLabel.Size = new System.Drawing.Size(354, 25);
this.titleLabel.TabIndex = 91;
this.titleLabel.Text = StringTable.GetString2(174550);
this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
//
// gridPanel
//
this.gridPanel.Controls.Add(this.gridLayout);
this.gridPanel.Location = new System.Drawing.Point(760, 18);
this.gridPanel.Name = StringTable.GetString2(146932);
this.gridPanel.Size = new System.Drawing.Size(360, 507);
this.gridPanel.TabIndex = 9;
//
// gridLayout
//
this.gridLayout.ColumnCount = 3;
this.gridLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
this.gridLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 330F));
this.gridLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
this.gridLayout.Controls.Add(this.emptyPanel, 1, 2);
this.gridLayout.Controls.Add(this.statusPanel, 1, 3);
this.gridLayout.Controls.Add(this.resultPanel, 1, 1);
this.gridLayout.Dock = System.Windows.Forms.DockStyle.Fill;
this.gridLayout.Location = new System.Drawing.Point(0, 0);
this.gridLayout.Name = StringTable.GetString2(132618);
this.gridLayout.RowCount = 5;
this.gridLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 40F));
this.gridLayout.RowStyles.Add(new RowStyle());
this.gridLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 300F));
this.gridLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 100F));
this.gridLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 60F));
this.gridLayout.Size = new System.Drawing.Size(360, 507);
this.gridLayout.TabIndex = 8;
//
// emptyPanel
//
this.emptyPanel.Controls.Add(this.previousButton);
this.emptyPanel.Controls.Add(this.shareButton);
this.emptyPanel.Controls.Add(this.topLevelButton);
this.emptyPanel.Controls.Add(this.exportButton);
this.emptyPanel.Dock = System.Windows.Forms.DockStyle.Fill;
this.emptyPanel.Location = new System.Drawing.Point(15, 102);
this.emptyPanel.Margin = new System.Windows.Forms.Padding(0);
this.emptyPanel.Name = StringTable.GetString2(146586);
this.emptyPanel.Size = new System.Drawing.Size(330, 300);
this.emptyPanel.TabIndex = 9;
//
// previousButton
//
this.previousButton.BackgroundImage = ImageResources2.GetImage59();
this.previousButton.BackgroundImageLayout = ImageLayout.Center;
this.previousButton.DisabledImage = ImageResources2.GetImage59();
this.previousButton.HoverImage = ImageResources2.GetImage582();
this.previousButton.NormalImage = ImageResources2.GetImage59();
this.previousButton.PressedImage = null;
this.previousButton.Cursor = System.Windows.Forms.Cursors.Hand;
this.previousButton.DisabledBorderColor = Color.White;
this.previousButton.DisabledBackColor = Color.FromArgb(246, 246, 246);
this.previousButton.FlatAppearance.BorderColor = SystemColors.Control;
this.previousButton.FlatAppearance.BorderSize = 0;
this.previousButton.FlatStyle = FlatStyle.Flat;
this.previousButton.ForeColor = Color.Transparent;
this.previousButton.HoverBorderColor = Color.White;
this.previousButton.HoverBackColor = Color.Transparent;
this.previousButton.Location = new System.Drawing.Point(66, 148);
this.previousButton.Name = StringTable.GetString2(174562);
this.previousButton.NormalBorderColor = Color.White;
this.previousButton.NormalBackColor = Color.Transparent;
this.previousButton.PressedBorderColor = Color.White;
this.previousButton.PressedBackColor = Color.Transparent;
this.previousButton.ShowBorder = false;
this.previousButton.ShowBackColor = true;
this.previousButton.Size = new System.Drawing.Size(89, 118);
this.previousButton.TabIndex = 0;
this.previousButton.TabStop = false;
this.previousButton.Click += new System.EventHandler(this.OnChildSelectionChanged);
//
// shareButton
//
this.shareButton.BackgroundImage = ImageResources2.GetShareButtonImage();
this.shareButton.BackgroundImageLayout = ImageLayout.Center;
this.shareButton.DisabledImage = ImageResources2.GetImage44();
this.shareButton.HoverImage = ImageResources2.GetImage43();
this.shareButton.NormalImage = ImageResources2.GetShareButtonImage();
this.shareButton.PressedImage = null;
this.shareButton.Cursor = System.Windows.Forms.Cursors.Hand;
this.shareButton.DisabledBorderColor = Color.White;
this.shareButton.DisabledBackColor = Color.FromArgb(246, 246, 246);
this.shareButton.FlatAppearance.BorderColor = SystemColors.Control;
this.shareButton.FlatAppearance.BorderSize = 0;
this.shareButton.FlatStyle = FlatStyle.Flat;
this.shareButton.ForeColor = Color.Transparent;
this.shareButton.HoverBorderColor = Color.White;
this.shareButton.HoverBackColor = Color.Transparent;
this.shareButton.Location = new System.Drawing.Point(66, 15);
this.shareButton.Name = StringTable.GetString2(174590);
this.shareButton.NormalBorderColor = Color.White;
this.shareButton.NormalBackColor = Color.Transparent;
this.shareButton.PressedBorderColor = Color.White;
this.shareButton.PressedBackColor = Color.Transparent;
this.shareButton.ShowBorder = false;
this.shareButton.ShowBackColor = true;
this.shareButton.Size = new System.Drawing.Size(89, 118);
this.shareButton.TabIndex = 0;
this.shareButton.TabStop = false;
this.shareButton.Click += new System.EventHandler(this.OnThirdLevelChanged);
//
// topLevelButton
//
this.topLevelButton.BackgroundImage = ImageResources2.GetImage012();
this.topLevelButton.BackgroundImageLayout = ImageLayout.Center;
this.topLevelButton.DisabledImage = ImageResources2.GetImage012();
this.topLevelButton.HoverImage = ImageResources2.GetImage62();
this.topLevelButton.NormalImage = ImageResources2.GetImage012();
this.topLevelButton.PressedImage = null;
this.topLevelButton.Cursor = System.Windows.Forms.Cursors.Hand;
this.topLevelButton.DisabledBorderColor = Color.White;
this.topLevelButton.DisabledBackColor = Color.FromArgb(246, 246, 246);
this.topLevelButton.FlatAppearance.BorderColor = SystemColors.Control;
this.topLevelButton.FlatAppearance.BorderSize = 0;
this.topLevelButton.FlatStyle = FlatStyle.Flat;
this.topLevelButton.ForeColor = Color.Transparent;
this.topLevelButton.HoverBorderColor = Color.White;
this.topLevelButton.HoverBackColor = Color.Transparent;
this.topLevelButton.Location = new System.Drawing.Point(177, 16);
this.topLevelButton.Name = StringTable.GetString2(174618);
this.topLevelButton.NormalBorderColor = Color.White;
this.topLevelButton.NormalBackColor = Color.Transparent;
this.topLevelButton.PressedBorderColor = Color.White;
this.topLevelButton.PressedBackColor = Color.Transparent;
this.topLevelButton.ShowBorder = false;
this.topLevelButton.ShowBackColor = true;
this.topLevelButton.Size = new System.Drawing.Size(89, 118);
this.topLevelButton.TabIndex = 0;
this.topLevelButton.TabStop = false;
this.topLevelButton.Click += new System.EventHandler(this.OnTopLevelSelectionChanged);
//
// exportButton
//
this.exportButton.BackgroundImage = ImageResources2.GetImage55();
this.exportButton.BackgroundImageLayout = ImageLayout.Center;
this.exportButton.DisabledImage = ImageResources2.GetImage55();
this.exportButton.HoverImage = ImageResources2.GetImage542();
this.exportButton.NormalImage = ImageResources2.GetImage55();
this.exportButton.PressedImage = null;
this.exportButton.Cursor = System.Windows.Forms.Cursors.Hand;
this.exportButton.DisabledBorderColor = Color.White;
this.exportButton.DisabledBackColor = Color.FromArgb(246, 246, 246);
this.exportButton.FlatAppearance.BorderColor = SystemColors.Control;
this.exportButton.FlatAppearance.BorderSize = 0;
this.exportButton.FlatStyle = FlatStyle.Flat;
this.exportButton.ForeColor = Color.Transparent;
this.exportButton.HoverBorderColor = Color.White;
this.exportButton.HoverBackColor = Color.Transparent;
this.exportButton.Location = new System.Drawing.Point(177, 148);
this.exportButton.Name = StringTable.GetString2(174646);
this.exportButton.NormalBorderColor = Color.White;
this.exportButton.NormalBackColor = Color.Transparent;
this.exportButton.PressedBorderColor = Color.White;
this.exportButton.PressedBackColor = Color.Transparent;
this.exportButton.ShowBorder = false;
this.exportButton.ShowBackColor = true;
this.exportButton.Size = new System.Drawing.Size(89, 118);
this.exportButton.TabIndex = 0;
this.exportButton.TabStop = false;
this.exportButton.Click += new System.EventHandler(this.OnStateThreeRequested);
//
// statusPanel
//
this.statusPanel.Controls.Add(this.versionLabel);
this.statusPanel.Controls.Add(this.statusLabel);
this.statusPanel.Controls.Add(this.hintLabel);
this.statusPanel.Dock = System.Windows.Forms.DockStyle.Fill;
this.statusPanel.Location = new System.Drawing.Point(15, 402);
this.statusPanel.Margin = new System.Windows.Forms.Padding(0);
this.statusPanel.Name = StringTable.GetString2(160270);
this.statusPanel.Size = new System.Drawing.Size(330, 100);
this.statusPanel.TabIndex = 10;
//
// versionLabel
//
this.versionLabel.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F);
this.versionLabel.ForeColor = Color.FromArgb(193, 193, 193);
this.versionLabel.Location = new System.Drawing.Point(14, 70);
this.versionLabel.Name = StringTable.GetString2(174674);
this.versionLabel.Size = new System.Drawing.Size(300, 19);
this.versionLabel.TabIndex = 1;
this.versionLabel.Text = StringTable.GetString2(174690);
this.versionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
//
// statusLabel
//
this.statusLabel.Font = new System.Drawing.Font(StringTable.GetString2(65752), 10.5F);
this.statusLabel.ForeColor = Color.FromArgb(146, 147, 146);
this.statusLabel.Location = new System.Drawing.Point(11, 31);
this.statusLabel.Name = StringTable.GetString2(174728);
this.statusLabel.Size = new System.Drawing.Size(300, 19);
this.statusLabel.TabIndex = 1;
this.statusLabel.Text = StringTable.GetString2(174744);
this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
//
// hintLabel
//
this.hintLabel.Font = new System.Drawing.Font(StringTable.GetString2(65752), 10.5F);
this.hintLabel.ForeColor = Color.FromArgb(146, 147, 146);
this.hintLabel.Location = new System.Drawing.Point(11, 5);
this.hintLabel.Name = StringTable.GetString2(146602);
this.hintLabel.Size = new System.Drawing.Size(300, 22);
this.hintLabel.TabIndex = 1;
this.hintLabel.Text = StringTable.GetString2(174770);
this.hintLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
//
// resultPanel
//
this.resultPanel.Controls.Add(this.buttonLayout);
this.resultPanel.Dock = System.Windows.Forms.DockStyle.Fill;
this.resultPanel.Location = new System.Drawing.Point(15, 2);
this.resultPanel.Margin = new System.Windows.Forms.Padding(0);
this.resultPanel.Name = StringTable.GetString2(174806);
this.resultPanel.Size = new System.Drawing.Size(330, 100);
this.resultPanel.TabIndex = 11;
//
// buttonLayout
//
this.buttonLayout.ColumnCount = 1;
this.buttonLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
this.buttonLayout.Controls.Add(this.bottomLayout, 0, 3);
this.buttonLayout.Controls.Add(this.fifthLabel, 0, 1);
this.buttonLayout.Dock = System.Windows.Forms.DockStyle.Fill;
this.buttonLayout.Location = new System.Drawing.Point(0, 0);
this.buttonLayout.Name = StringTable.GetString2(132656);
this.buttonLayout.RowCount = 5;
this.buttonLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
this.buttonLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
this.buttonLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
this.buttonLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
this.buttonLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
this.buttonLayout.Size = new System.Drawing.Size(330, 100);
this.buttonLayout.TabIndex = 7;
//
// bottomLayout
//
this.bottomLayout.ColumnCount = 7;
this.bottomLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
this.bottomLayout.ColumnStyles.Add(new ColumnStyle());
this.bottomLayout.ColumnStyles.Add(new ColumnStyle());
this.bottomLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
this.bottomLayout.ColumnStyles.Add(new ColumnStyle());
this.bottomLayout.ColumnStyles.Add(new ColumnStyle());
this.bottomLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
this.bottomLayout.Controls.Add(this.firstLabel, 4, 0);
this.bottomLayout.Controls.Add(this.secondLabel, 5, 0);
this.bottomLayout.Controls.Add(this.errorLabel, 2, 0);
this.bottomLayout.Controls.Add(this.fourthLabel, 1, 0);
this.bottomLayout.Dock = System.Windows.Forms.DockStyle.Fill;
this.bottomLayout.Location = new System.Drawing.Point(0, 65);
this.bottomLayout.Margin = new System.Windows.Forms.Padding(0);
this.bottomLayout.Name = StringTable.GetString2(132904);
this.bottomLayout.RowCount = 1;
this.bottomLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
this.bottomLayout.Size = new System.Drawing.Size(330, 20);
this.bottomLayout.TabIndex = 8;
//
// firstLabel
//
this.firstLabel.AutoSize = true;
this.firstLabel.Font = new System.Drawing.Font(StringTable.GetString2(65752), 10.5F);
this.firstLabel.ForeColor = Color.FromArgb(146, 147, 146);
this.firstLabel.Location = new System.Drawing.Point(173, 0);
this.firstLabel.Name = StringTable.GetString2(174840);
this.firstLabel.Size = new System.Drawing.Size(40, 20);
this.firstLabel.TabIndex = 2;
this.firstLabel.Text = StringTable.GetString2(103978);
this.firstLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
//
// secondLabel
//
this.secondLabel.AutoSize = true;
this.secondLabel.Cursor = System.Windows.Forms.Cursors.Hand;
this.secondLabel.Font = new System.Drawing.Font(StringTable.GetString2(65752), 10.5F);
this.secondLabel.ForeColor = Color.FromArgb(95, 170, 213);
this.secondLabel.Location = new System.Drawing.Point(219, 0);
this.secondLabel.Name = StringTable.GetString2(174856);
this.secondLabel.Size = new System.Drawing.Size(31, 20);
this.secondLabel.TabIndex = 1;
this.secondLabel.Text = StringTable.GetString2(174886);
this.secondLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
this.secondLabel.Click += new System.EventHandler(this.OnStatusChanged);
//
// errorLabel
//
this.errorLabel.AutoSize = true;
this.errorLabel.Cursor = System.Windows.Forms.Cursors.Hand;
this.errorLabel.Font = new System.Drawing.Font(StringTable.GetString2(65752), 10.5F);
this.errorLabel.ForeColor = Color.FromArgb(95, 170, 213);
this.errorLabel.Location = new System.Drawing.Point(126, 0);
this.errorLabel.Name = StringTable.GetString2(174894);
this.errorLabel.Size = new System.Drawing.Size(31, 20);
this.errorLabel.TabIndex = 1;
this.errorLabel.Text = StringTable.GetString2(174930);
this.errorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
this.errorLabel.Click += new System.EventHandler(this.OnErrorTextChanged);
//
// fourthLabel
//
this.fourthLabel.AutoSize = true;
this.fourthLabel.Font = new System.Drawing.Font(StringTable.GetString2(65752), 10.5F);
this.fourthLabel.ForeColor = Color.FromArgb(146, 147, 146);
this.fourthLabel.Location = new System.Drawing.Point(80, 0);
this.fourthLabel.Name = StringTable.GetString2(146722);
this.fourthLabel.Size = new System.Drawing.Size(40, 20);
this.fourthLabel.TabIndex = 1;
this.fourthLabel.Text = StringTable.GetString2(174938);
this.fourthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
//
// fifthLabel
//
this.fifthLabel.Dock = System.Windows.Forms.DockStyle.Fill;
this.fifthLabel.Font = new System.Drawing.Font(StringTable.GetString2(65752), 14F);
this.fifthLabel.ForeColor = Color.FromArgb(233, 94, 71);
this.fifthLabel.Location = new System.Drawing.Point(3, 15);
this.fifthLabel.Name = StringTable.GetString2(174948);
this.fifthLabel.Size = new System.Drawing.Size(324, 30);
this.fifthLabel.TabIndex = 0;
this.fifthLabel.Text = StringTable.GetString2(174964);
this.fifthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
//
// defaultPanel
//
this.defaultPanel.Controls.Add(this.pageHost);
this.defaultPanel.Location = new System.Drawing.Point(1144, 24);
this.defaultPanel.Margin = new System.Windows.Forms.Padding(0);
this.defaultPanel.Name = StringTable.GetString2(174978);
this.defaultPanel.Size = new System.Drawing.Size(250, 438);
this.defaultPanel.TabIndex = 10;
//
// pageHost
//
this.pageHost.Dock = System.Windows.Forms.DockStyle.Fill;
this.pageHost.ContextMenuEnabled = false;
this.pageHost.Location = new System.Drawing.Point(0, 0);
this.pageHost.Margin = new System.Windows.Forms.Padding(0);
this.pageHost.MinimumSize = new System.Drawing.Size(20, 20);
this.pageHost.Name = StringTable.GetString2(175002);
this.pageHost.ScriptErrorsSuppressed = true;
this.pageHost.ScrollBarsEnabled = false;
this.pageHost.Size = new System.Drawing.Size(250, 438);
this.pageHost.TabIndex = 2;
this.pageHost.Url = new System.Uri(StringTable.GetString2(75264), System.UriKind.Relative);
//
// BatchProcessForm
//
this.BackColor = Color.White;
this.Controls.Add(this.listPanel);
this.Controls.Add(this.editPanel);
this.Controls.Add(this.gridPanel);
this.Controls.Add(this.defaultPanel);
this.Name = StringTable.GetString2(175050);
this.Size = new System.Drawing.Size(1482, 528);
this.listPanel.ResumeLayout(false);
this.listLayout.ResumeLayout(false);
this.detailPanel.ResumeLayout(false);
this.detailLayout.ResumeLayout(false);
this.footerLayout.ResumeLayout(false);
this.footerLayout.PerformLayout();
this.leftButtonPanel.ResumeLayout(false);
this.thumbnailLayout.ResumeLayout(false);
this.editPanel.ResumeLayout(false);
this.progressLayout.ResumeLayout(false);
this.editFieldsLayout.ResumeLayout(false);
this.editFieldsLayout.PerformLayout();
this.searchPanel.ResumeLayout(false);
((System.ComponentModel.ISupportInitialize)this.previewBox).EndInit();
this.headerPanel.ResumeLayout(false);
this.headerLayout.ResumeLayout(false);
this.gridPanel.ResumeLayout(false);
this.gridLayout.ResumeLayout(false);
this.emptyPanel.ResumeLayout(false);
this.statusPanel.ResumeLayout(false);
this.resultPanel.ResumeLayout(false);
this.buttonLayout.ResumeLayout(false);
this.bottomLayout.ResumeLayout(false);
this.bottomLayout.PerformLayout();
this.defaultPanel.ResumeLayout(false);
this.ResumeLayout(false);
}
}
}
