using System.Runtime.CompilerServices;
using SliderControls;
using StyledTabControls;
using SyvoMex;
using Labels;
using ButtonControls2;
using App.Layout;
using App.Images;
namespace App.Presentation
{
    partial class MainForm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            pageListTable = new global::System.Windows.Forms.TableLayoutPanel();
            scrollBarTable = new global::System.Windows.Forms.TableLayoutPanel();
            scrollBarPanel = new global::System.Windows.Forms.Panel();
            scrollBar = new SkinnedSlider();
            tabs = new StyledTabControl();
            listTab = new global::System.Windows.Forms.TabPage();
            listTabTable = new global::System.Windows.Forms.TableLayoutPanel();
            listHostPanel = new global::System.Windows.Forms.Panel();
            scrollPanel = new global::System.Windows.Forms.Panel();
            namedSection = new global::System.Windows.Forms.Panel();
            baseGroupIcon = new global::System.Windows.Forms.PictureBox();
            namedHost = new global::System.Windows.Forms.Panel();
            namedTable = new global::System.Windows.Forms.TableLayoutPanel();
            namedHeader = new DefaultLabel();
            valueSection = new global::System.Windows.Forms.Panel();
            deleteGroupIcon = new global::System.Windows.Forms.PictureBox();
            valueHost = new global::System.Windows.Forms.Panel();
            valueTable = new global::System.Windows.Forms.TableLayoutPanel();
            valueHeader = new DefaultLabel();
            colorSection = new global::System.Windows.Forms.Panel();
            actionButton = new StatefulButton();
            existsGroupIcon = new global::System.Windows.Forms.PictureBox();
            colorHost = new global::System.Windows.Forms.Panel();
            colorTable = new global::System.Windows.Forms.TableLayoutPanel();
            colorHeader = new DefaultLabel();
            labelSection = new global::System.Windows.Forms.Panel();
            editGroupIcon = new global::System.Windows.Forms.PictureBox();
            labelHost = new global::System.Windows.Forms.Panel();
            labelTable = new global::System.Windows.Forms.TableLayoutPanel();
            labelHeader = new DefaultLabel();
            actionSection = new global::System.Windows.Forms.Panel();
            sourceControl = new StatefulButton();
            targetControl = new StatefulButton();
            bookGroupIcon = new global::System.Windows.Forms.PictureBox();
            contentPanel = new global::System.Windows.Forms.Panel();
            layoutTable = new global::System.Windows.Forms.TableLayoutPanel();
            actionHeader = new DefaultLabel();
            searchTab = new global::System.Windows.Forms.TabPage();
            suggestionLinkFourth = new global::System.Windows.Forms.LinkLabel();
            suggestionLinkThird = new global::System.Windows.Forms.LinkLabel();
            suggestionLinkSecond = new global::System.Windows.Forms.LinkLabel();
            suggestionLinkFirst = new global::System.Windows.Forms.LinkLabel();
            separatorLabel = new global::System.Windows.Forms.Label();
            iconBox = new global::System.Windows.Forms.PictureBox();
            appNameBox = new global::System.Windows.Forms.PictureBox();
            logoBox = new global::System.Windows.Forms.PictureBox();
            searchBox = new PocketSearchBox();
            rootTable = new global::System.Windows.Forms.TableLayoutPanel();
            overlayPanel = new DesignPanel();
            hintLabel = new DefaultLabel();
            newShelfButton = new StatefulButton();
            pageListTable.SuspendLayout();
            scrollBarTable.SuspendLayout();
            scrollBarPanel.SuspendLayout();
            tabs.SuspendLayout();
            listTab.SuspendLayout();
            listTabTable.SuspendLayout();
            listHostPanel.SuspendLayout();
            scrollPanel.SuspendLayout();
            namedSection.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(baseGroupIcon)).BeginInit();
            namedHost.SuspendLayout();
            valueSection.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(deleteGroupIcon)).BeginInit();
            valueHost.SuspendLayout();
            colorSection.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(existsGroupIcon)).BeginInit();
            colorHost.SuspendLayout();
            labelSection.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(editGroupIcon)).BeginInit();
            labelHost.SuspendLayout();
            actionSection.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(bookGroupIcon)).BeginInit();
            contentPanel.SuspendLayout();
            searchTab.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(iconBox)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(appNameBox)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(logoBox)).BeginInit();
            rootTable.SuspendLayout();
            overlayPanel.SuspendLayout();
            SuspendLayout();
            // 
            // MainForm
            // 
            ExitButton.FlatAppearance.BorderColor = global::System.Drawing.Color.White;
            ExitButton.FlatAppearance.BorderSize = 0;
            ExitButton.FlatAppearance.MouseDownBackColor = global::System.Drawing.Color.Transparent;
            ExitButton.FlatAppearance.MouseOverBackColor = global::System.Drawing.Color.Transparent;
            // 
            // pageListTable
            // 
            pageListTable.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) | global::System.Windows.Forms.AnchorStyles.Right)));
            pageListTable.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            pageListTable.ColumnCount = 3;
            pageListTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 16F));
            pageListTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            pageListTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 16F));
            pageListTable.Controls.Add(scrollBarTable, 2, 1);
            pageListTable.Controls.Add(tabs, 1, 1);
            pageListTable.Location = new global::System.Drawing.Point(0, 1);
            pageListTable.Margin = new global::System.Windows.Forms.Padding(0, 1, 0, 0);
            pageListTable.Name = "pagelist";
            pageListTable.RowCount = 3;
            pageListTable.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 5F));
            pageListTable.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            pageListTable.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 4F));
            pageListTable.Size = new global::System.Drawing.Size(348, 460);
            pageListTable.TabIndex = 101;
            pageListTable.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(OnPanelDoubleClick);
            // 
            // scrollBarTable
            // 
            scrollBarTable.ColumnCount = 2;
            scrollBarTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            scrollBarTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 3F));
            scrollBarTable.Controls.Add(scrollBarPanel, 0, 1);
            scrollBarTable.Dock = global::System.Windows.Forms.DockStyle.Fill;
            scrollBarTable.Location = new global::System.Drawing.Point(332, 5);
            scrollBarTable.Margin = new global::System.Windows.Forms.Padding(0);
            scrollBarTable.Name = "barTablePanel";
            scrollBarTable.RowCount = 2;
            scrollBarTable.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 30F));
            scrollBarTable.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            scrollBarTable.Size = new global::System.Drawing.Size(16, 451);
            scrollBarTable.TabIndex = 102;
            scrollBarTable.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(OnPanelDoubleClick);
            // 
            // scrollBarPanel
            // 
            scrollBarPanel.Controls.Add(scrollBar);
            scrollBarPanel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            scrollBarPanel.Location = new global::System.Drawing.Point(0, 30);
            scrollBarPanel.Margin = new global::System.Windows.Forms.Padding(0);
            scrollBarPanel.Name = "barpanel";
            scrollBarPanel.Size = new global::System.Drawing.Size(13, 421);
            scrollBarPanel.TabIndex = 0;
            scrollBarPanel.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(OnPanelDoubleClick);
            // 
            // scrollBar
            // 
            scrollBar.SliderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            scrollBar.Cursor = global::System.Windows.Forms.Cursors.Hand;
            scrollBar.Dock = global::System.Windows.Forms.DockStyle.Fill;
            scrollBar.LargeChange = 2;
            scrollBar.Location = new global::System.Drawing.Point(0, 0);
            scrollBar.Margin = new global::System.Windows.Forms.Padding(0);
            scrollBar.Maximum = 100;
            scrollBar.Minimum = 0;
            scrollBar.MinimumSize = new global::System.Drawing.Size(15, 85);
            scrollBar.Name = "roundbarListPage";
            scrollBar.Size = new global::System.Drawing.Size(15, 421);
            scrollBar.SmallChange = 1;
            scrollBar.TabIndex = 5;
            scrollBar.ThumbHeight = 60;
            scrollBar.Value = 0;
            scrollBar.Scroll += new global::System.EventHandler(OnScrollBarScroll);
            scrollBar.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(OnPanelDoubleClick);
            scrollBar.MouseWheel += new global::System.Windows.Forms.MouseEventHandler(OnScrollBarMouseWheel);
            // 
            // tabs
            // 
            tabs.AutoAdjustWidth = false;
            tabs.Controls.Add(listTab);
            tabs.Controls.Add(searchTab);
            tabs.Dock = global::System.Windows.Forms.DockStyle.Fill;
            tabs.Font = new global::System.Drawing.Font("Arial", 0.1F);
            tabs.ItemSize = new global::System.Drawing.Size(10, 3);
            tabs.SetItemOffset(0);
            tabs.SetLeftPadding(0);
            tabs.Location = new global::System.Drawing.Point(16, 5);
            tabs.Margin = new global::System.Windows.Forms.Padding(0);
            tabs.MinItemWidth = 40;
            tabs.Name = "allList";
            tabs.Padding = new global::System.Drawing.Point(0, 0);
            tabs.SelectedIndex = 0;
            tabs.SelectedTabFont = new global::System.Drawing.Font("Arial", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            tabs.ShowBorder = false;
            tabs.Size = new global::System.Drawing.Size(316, 451);
            tabs.SizeMode = global::System.Windows.Forms.TabSizeMode.Fixed;
            tabs.BottomBorderColor = global::System.Drawing.Color.Red;
            tabs.BottomBorderLeftMargin = 30;
            tabs.BottomBorderWidth = 0;
            tabs.BottomBorderRightMargin = 0;
            tabs.ItemsSelectable = true;
            tabs.ControlBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            tabs.SeparatorColor = global::System.Drawing.Color.White;
            tabs.TabIndex = 102;
            tabs.ItemBorderColor = global::System.Drawing.Color.Black;
            tabs.SelectedItemBorderColor = global::System.Drawing.Color.Black;
            tabs.SeparatorMargin = 1;
            tabs.ShowBottomBorder = false;
            tabs.ShowItems = false;
            tabs.ShowSelectionLine = false;
            tabs.SelectionLineColor = global::System.Drawing.Color.OrangeRed;
            tabs.ShowCenterLine = false;
            tabs.SeparatorWidth = 1F;
            tabs.TagBackColor = global::System.Drawing.Color.White;
            tabs.TagSelectedBackColor = global::System.Drawing.Color.YellowGreen;
            tabs.TagSelectedTextColor = global::System.Drawing.Color.DarkOrange;
            tabs.TagTextColor = global::System.Drawing.Color.Black;
            tabs.TabPageLineLeftMargin = 30;
            tabs.TabPageLineRightMargin = 0;
            tabs.TabPageLineColor = global::System.Drawing.Color.Red;
            tabs.TabPageLineWidth = 0;
            tabs.TextSpacing = 6;
            tabs.SelectedIndexChanged += new global::System.EventHandler(OnTabSelected);
            tabs.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(OnPanelDoubleClick);
            // 
            // listTab
            // 
            listTab.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            listTab.Controls.Add(listTabTable);
            listTab.Location = new global::System.Drawing.Point(4, 7);
            listTab.Margin = new global::System.Windows.Forms.Padding(0);
            listTab.Name = "pageList";
            listTab.Size = new global::System.Drawing.Size(308, 440);
            listTab.TabIndex = 4;
            listTab.Text = "書架";
            listTab.MouseWheel += new global::System.Windows.Forms.MouseEventHandler(OnScrollBarMouseWheel);
            // 
            // listTabTable
            // 
            listTabTable.ColumnCount = 1;
            listTabTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            listTabTable.Controls.Add(listHostPanel, 0, 0);
            listTabTable.Dock = global::System.Windows.Forms.DockStyle.Fill;
            listTabTable.Location = new global::System.Drawing.Point(0, 0);
            listTabTable.Margin = new global::System.Windows.Forms.Padding(0);
            listTabTable.Name = "pagelistPanel";
            listTabTable.RowCount = 1;
            listTabTable.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            listTabTable.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 440F));
            listTabTable.Size = new global::System.Drawing.Size(308, 440);
            listTabTable.TabIndex = 102;
            listTabTable.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(OnPanelDoubleClick);
            // 
            // listHostPanel
            // 
            listHostPanel.AutoSize = true;
            listHostPanel.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            listHostPanel.Controls.Add(scrollPanel);
            listHostPanel.Location = new global::System.Drawing.Point(0, 0);
            listHostPanel.Margin = new global::System.Windows.Forms.Padding(0);
            listHostPanel.Name = "pageListPanel";
            listHostPanel.Size = new global::System.Drawing.Size(305, 440);
            listHostPanel.TabIndex = 100;
            listHostPanel.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(OnPanelDoubleClick);
            // 
            // scrollPanel
            // 
            scrollPanel.AutoScroll = true;
            scrollPanel.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            scrollPanel.Controls.Add(namedSection);
            scrollPanel.Controls.Add(valueSection);
            scrollPanel.Controls.Add(colorSection);
            scrollPanel.Controls.Add(labelSection);
            scrollPanel.Controls.Add(actionSection);
            scrollPanel.Location = new global::System.Drawing.Point(0, 0);
            scrollPanel.Margin = new global::System.Windows.Forms.Padding(0);
            scrollPanel.Name = "topPanel";
            scrollPanel.Size = new global::System.Drawing.Size(305, 440);
            scrollPanel.TabIndex = 100;
            scrollPanel.Scroll += new global::System.Windows.Forms.ScrollEventHandler(OnListPanelScroll);
            scrollPanel.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(OnPanelDoubleClick);
            scrollPanel.MouseWheel += new global::System.Windows.Forms.MouseEventHandler(OnListPanelMouseWheel);
            // 
            // namedSection
            // 
            namedSection.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            namedSection.Controls.Add(baseGroupIcon);
            namedSection.Controls.Add(namedHost);
            namedSection.Controls.Add(namedHeader);
            namedSection.Font = new global::System.Drawing.Font("Arial", 0.1F);
            namedSection.Location = new global::System.Drawing.Point(2, 337);
            namedSection.Margin = new global::System.Windows.Forms.Padding(0);
            namedSection.Name = "based";
            namedSection.Size = new global::System.Drawing.Size(303, 61);
            namedSection.TabIndex = 100;
            namedSection.Visible = false;
            namedSection.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(OnPanelDoubleClick);
            // 
            // baseGroupIcon
            // 
            baseGroupIcon.BackgroundImage = ImageResources2.GetBitmap54();
            baseGroupIcon.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Zoom;
            baseGroupIcon.Location = new global::System.Drawing.Point(1, 7);
            baseGroupIcon.Name = "baseicon";
            baseGroupIcon.Size = new global::System.Drawing.Size(17, 17);
            baseGroupIcon.TabIndex = 104;
            baseGroupIcon.TabStop = false;
            // 
            // namedHost
            // 
            namedHost.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            namedHost.Controls.Add(namedTable);
            namedHost.Location = new global::System.Drawing.Point(20, 28);
            namedHost.Margin = new global::System.Windows.Forms.Padding(0);
            namedHost.Name = "pagebaseNewPage";
            namedHost.Size = new global::System.Drawing.Size(283, 54);
            namedHost.TabIndex = 100;
            namedHost.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(OnPanelDoubleClick);
            // 
            // namedTable
            // 
            namedTable.ColumnCount = 7;
            namedTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            namedTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 5F));
            namedTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            namedTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 5F));
            namedTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            namedTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 3F));
            namedTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            namedTable.Dock = global::System.Windows.Forms.DockStyle.Fill;
            namedTable.Location = new global::System.Drawing.Point(0, 0);
            namedTable.Margin = new global::System.Windows.Forms.Padding(0);
            namedTable.Name = "pagesbaseNewPage";
            namedTable.RowCount = 1;
            namedTable.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            namedTable.Size = new global::System.Drawing.Size(283, 54);
            namedTable.TabIndex = 0;
            // 
            // namedHeader
            // 
            namedHeader.Font = new global::System.Drawing.Font("Arial", 9.5F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            namedHeader.ForeColor = global::System.Drawing.Color.Black;
            namedHeader.Location = new global::System.Drawing.Point(21, 8);
            namedHeader.Name = "label30";
            namedHeader.Size = new global::System.Drawing.Size(48, 19);
            namedHeader.TabIndex = 101;
            namedHeader.Text = "新建书架";
            namedHeader.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // valueSection
            // 
            valueSection.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            valueSection.Controls.Add(deleteGroupIcon);
            valueSection.Controls.Add(valueHost);
            valueSection.Controls.Add(valueHeader);
            valueSection.Font = new global::System.Drawing.Font("Arial", 0.1F);
            valueSection.Location = new global::System.Drawing.Point(0, 267);
            valueSection.Margin = new global::System.Windows.Forms.Padding(0);
            valueSection.Name = "delete";
            valueSection.Size = new global::System.Drawing.Size(303, 61);
            valueSection.TabIndex = 100;
            valueSection.Visible = false;
            valueSection.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(OnPanelDoubleClick);
            // 
            // deleteGroupIcon
            // 
            deleteGroupIcon.BackgroundImage = ImageResources2.GetBitmap35();
            deleteGroupIcon.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Zoom;
            deleteGroupIcon.Location = new global::System.Drawing.Point(1, 7);
            deleteGroupIcon.Name = "deleteicon";
            deleteGroupIcon.Size = new global::System.Drawing.Size(17, 17);
            deleteGroupIcon.TabIndex = 104;
            deleteGroupIcon.TabStop = false;
            // 
            // valueHost
            // 
            valueHost.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            valueHost.Controls.Add(valueTable);
            valueHost.Location = new global::System.Drawing.Point(20, 28);
            valueHost.Margin = new global::System.Windows.Forms.Padding(0);
            valueHost.Name = "pageDelete";
            valueHost.Size = new global::System.Drawing.Size(283, 54);
            valueHost.TabIndex = 100;
            valueHost.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(OnPanelDoubleClick);
            // 
            // valueTable
            // 
            valueTable.ColumnCount = 3;
            valueTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            valueTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 5F));
            valueTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            valueTable.Dock = global::System.Windows.Forms.DockStyle.Fill;
            valueTable.Location = new global::System.Drawing.Point(0, 0);
            valueTable.Margin = new global::System.Windows.Forms.Padding(0);
            valueTable.Name = "pages";
            valueTable.RowCount = 1;
            valueTable.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            valueTable.Size = new global::System.Drawing.Size(283, 54);
            valueTable.TabIndex = 0;
            // 
            // valueHeader
            // 
            valueHeader.Font = new global::System.Drawing.Font("Arial", 9.5F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            valueHeader.ForeColor = global::System.Drawing.Color.Black;
            valueHeader.Location = new global::System.Drawing.Point(21, 8);
            valueHeader.Name = "label29";
            valueHeader.Size = new global::System.Drawing.Size(61, 19);
            valueHeader.TabIndex = 101;
            valueHeader.Text = "移除方式";
            valueHeader.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // colorSection
            // 
            colorSection.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            colorSection.Controls.Add(actionButton);
            colorSection.Controls.Add(existsGroupIcon);
            colorSection.Controls.Add(colorHost);
            colorSection.Controls.Add(colorHeader);
            colorSection.Font = new global::System.Drawing.Font("Arial", 9F);
            colorSection.Location = new global::System.Drawing.Point(0, 3);
            colorSection.Margin = new global::System.Windows.Forms.Padding(0);
            colorSection.Name = "exists";
            colorSection.Size = new global::System.Drawing.Size(303, 98);
            colorSection.TabIndex = 100;
            colorSection.Visible = false;
            colorSection.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(OnPanelDoubleClick);
            // 
            // actionButton
            // 
            actionButton.BackgroundImage = ImageResources2.GetImage122();
            actionButton.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Zoom;
            actionButton.DisabledImage = ImageResources2.GetImage102();
            actionButton.HoverImage = ImageResources2.GetImage112();
            actionButton.NormalImage = ImageResources2.GetImage122();
            actionButton.PressedImage = ImageResources2.GetImage13();
            actionButton.Cursor = global::System.Windows.Forms.Cursors.Hand;
            actionButton.DisabledBorderColor = global::System.Drawing.Color.White;
            actionButton.DisabledBackColor = global::System.Drawing.Color.Transparent;
            actionButton.FlatAppearance.BorderColor = global::System.Drawing.SystemColors.Control;
            actionButton.FlatAppearance.BorderSize = 0;
            actionButton.FlatAppearance.MouseDownBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            actionButton.FlatAppearance.MouseOverBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            actionButton.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
            actionButton.ForeColor = global::System.Drawing.Color.Transparent;
            actionButton.HoverBorderColor = global::System.Drawing.Color.White;
            actionButton.HoverBackColor = global::System.Drawing.Color.Transparent;
            actionButton.Location = new global::System.Drawing.Point(115, 1);
            actionButton.Name = "qrcodeChange";
            actionButton.NormalBorderColor = global::System.Drawing.Color.White;
            actionButton.NormalBackColor = global::System.Drawing.Color.Transparent;
            actionButton.PressedBorderColor = global::System.Drawing.Color.White;
            actionButton.PressedBackColor = global::System.Drawing.Color.Transparent;
            actionButton.ShowBorder = false;
            actionButton.ShowBackColor = false;
            actionButton.Size = new global::System.Drawing.Size(68, 26);
            actionButton.TabIndex = 103;
            HelpToolTip.SetToolTip(actionButton, "取消书架分享状态");
            actionButton.UseVisualStyleBackColor = true;
            actionButton.Click += new global::System.EventHandler(CommitSelection);
            // 
            // existsGroupIcon
            // 
            existsGroupIcon.BackgroundImage = ImageResources2.GetBitmap28();
            existsGroupIcon.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Zoom;
            existsGroupIcon.Location = new global::System.Drawing.Point(1, 7);
            existsGroupIcon.Name = "qrcodeicon";
            existsGroupIcon.Size = new global::System.Drawing.Size(17, 17);
            existsGroupIcon.TabIndex = 102;
            existsGroupIcon.TabStop = false;
            // 
            // colorHost
            // 
            colorHost.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            colorHost.Controls.Add(colorTable);
            colorHost.Font = new global::System.Drawing.Font("Arial", 9F);
            colorHost.Location = new global::System.Drawing.Point(20, 27);
            colorHost.Margin = new global::System.Windows.Forms.Padding(0);
            colorHost.Name = "page5";
            colorHost.Padding = new global::System.Windows.Forms.Padding(2, 0, 0, 0);
            colorHost.Size = new global::System.Drawing.Size(283, 68);
            colorHost.TabIndex = 100;
            colorHost.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(OnPanelDoubleClick);
            // 
            // colorTable
            // 
            colorTable.ColumnCount = 3;
            colorTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            colorTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            colorTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            colorTable.Dock = global::System.Windows.Forms.DockStyle.Fill;
            colorTable.Font = new global::System.Drawing.Font("宋体", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            colorTable.Location = new global::System.Drawing.Point(2, 0);
            colorTable.Margin = new global::System.Windows.Forms.Padding(0);
            colorTable.Name = "base";
            colorTable.RowCount = 1;
            colorTable.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            colorTable.Size = new global::System.Drawing.Size(281, 68);
            colorTable.TabIndex = 0;
            // 
            // colorHeader
            // 
            colorHeader.Font = new global::System.Drawing.Font("Arial", 9.5F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            colorHeader.ForeColor = global::System.Drawing.Color.Black;
            colorHeader.Location = new global::System.Drawing.Point(21, 8);
            colorHeader.Name = "label17";
            colorHeader.Size = new global::System.Drawing.Size(48, 19);
            colorHeader.TabIndex = 101;
            colorHeader.Text = "新建书架";
            colorHeader.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSection
            // 
            labelSection.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            labelSection.Controls.Add(editGroupIcon);
            labelSection.Controls.Add(labelHost);
            labelSection.Controls.Add(labelHeader);
            labelSection.Font = new global::System.Drawing.Font("Arial", 0.1F);
            labelSection.Location = new global::System.Drawing.Point(0, 184);
            labelSection.Margin = new global::System.Windows.Forms.Padding(0);
            labelSection.Name = "editObject";
            labelSection.Size = new global::System.Drawing.Size(303, 83);
            labelSection.TabIndex = 100;
            labelSection.Visible = false;
            labelSection.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(OnPanelDoubleClick);
            // 
            // editGroupIcon
            // 
            editGroupIcon.BackgroundImage = ImageResources2.ImageResource35();
            editGroupIcon.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Zoom;
            editGroupIcon.Location = new global::System.Drawing.Point(1, 7);
            editGroupIcon.Name = "designicon";
            editGroupIcon.Size = new global::System.Drawing.Size(17, 17);
            editGroupIcon.TabIndex = 104;
            editGroupIcon.TabStop = false;
            // 
            // labelHost
            // 
            labelHost.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            labelHost.Controls.Add(labelTable);
            labelHost.Location = new global::System.Drawing.Point(20, 22);
            labelHost.Margin = new global::System.Windows.Forms.Padding(0);
            labelHost.Name = "pageEdit";
            labelHost.Size = new global::System.Drawing.Size(283, 56);
            labelHost.TabIndex = 100;
            labelHost.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(OnPanelDoubleClick);
            // 
            // labelTable
            // 
            labelTable.ColumnCount = 3;
            labelTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            labelTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 5F));
            labelTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            labelTable.Dock = global::System.Windows.Forms.DockStyle.Fill;
            labelTable.Location = new global::System.Drawing.Point(0, 0);
            labelTable.Margin = new global::System.Windows.Forms.Padding(0);
            labelTable.Name = "tablepageEdit";
            labelTable.RowCount = 1;
            labelTable.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            labelTable.Size = new global::System.Drawing.Size(283, 56);
            labelTable.TabIndex = 0;
            // 
            // labelHeader
            // 
            labelHeader.Font = new global::System.Drawing.Font("Arial", 9.5F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            labelHeader.ForeColor = global::System.Drawing.Color.Black;
            labelHeader.Location = new global::System.Drawing.Point(21, 8);
            labelHeader.Name = "label14";
            labelHeader.Size = new global::System.Drawing.Size(61, 19);
            labelHeader.TabIndex = 101;
            labelHeader.Text = "编辑模式";
            labelHeader.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // actionSection
            // 
            actionSection.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            actionSection.Controls.Add(sourceControl);
            actionSection.Controls.Add(targetControl);
            actionSection.Controls.Add(bookGroupIcon);
            actionSection.Controls.Add(contentPanel);
            actionSection.Controls.Add(actionHeader);
            actionSection.Font = new global::System.Drawing.Font("Arial", 0.1F);
            actionSection.Location = new global::System.Drawing.Point(0, 100);
            actionSection.Margin = new global::System.Windows.Forms.Padding(0);
            actionSection.Name = "book";
            actionSection.Size = new global::System.Drawing.Size(303, 83);
            actionSection.TabIndex = 100;
            actionSection.Visible = false;
            actionSection.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(OnPanelDoubleClick);
            // 
            // sourceControl
            // 
            sourceControl.BackgroundImage = ImageResources2.GetJobImage();
            sourceControl.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Zoom;
            sourceControl.DisabledImage = ImageResources2.GetImage102();
            sourceControl.HoverImage = ImageResources2.GetImage05();
            sourceControl.NormalImage = ImageResources2.GetJobImage();
            sourceControl.PressedImage = ImageResources2.GetImage07();
            sourceControl.Cursor = global::System.Windows.Forms.Cursors.Hand;
            sourceControl.DisabledBorderColor = global::System.Drawing.Color.White;
            sourceControl.DisabledBackColor = global::System.Drawing.Color.Transparent;
            sourceControl.FlatAppearance.BorderColor = global::System.Drawing.SystemColors.Control;
            sourceControl.FlatAppearance.BorderSize = 0;
            sourceControl.FlatAppearance.MouseDownBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            sourceControl.FlatAppearance.MouseOverBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            sourceControl.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
            sourceControl.Font = new global::System.Drawing.Font("Arial", 9F);
            sourceControl.ForeColor = global::System.Drawing.Color.Transparent;
            sourceControl.HoverBorderColor = global::System.Drawing.Color.White;
            sourceControl.HoverBackColor = global::System.Drawing.Color.Transparent;
            sourceControl.Location = new global::System.Drawing.Point(190, 1);
            sourceControl.Name = "jobButton";
            sourceControl.NormalBorderColor = global::System.Drawing.Color.White;
            sourceControl.NormalBackColor = global::System.Drawing.Color.Transparent;
            sourceControl.PressedBorderColor = global::System.Drawing.Color.White;
            sourceControl.PressedBackColor = global::System.Drawing.Color.Transparent;
            sourceControl.ShowBorder = false;
            sourceControl.ShowBackColor = false;
            sourceControl.Size = new global::System.Drawing.Size(55, 26);
            sourceControl.TabIndex = 103;
            HelpToolTip.SetToolTip(sourceControl, "发回作业");
            sourceControl.UseVisualStyleBackColor = true;
            sourceControl.Click += new global::System.EventHandler(HandleDrop);
            // 
            // targetControl
            // 
            targetControl.BackgroundImage = ImageResources2.GetImage302();
            targetControl.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Zoom;
            targetControl.DisabledImage = ImageResources2.GetImage28();
            targetControl.HoverImage = ImageResources2.GetTakeOutHoverImage();
            targetControl.NormalImage = ImageResources2.GetImage302();
            targetControl.PressedImage = ImageResources2.GetTakeOutPressedImage();
            targetControl.Cursor = global::System.Windows.Forms.Cursors.Hand;
            targetControl.DisabledBorderColor = global::System.Drawing.Color.White;
            targetControl.DisabledBackColor = global::System.Drawing.Color.Transparent;
            targetControl.FlatAppearance.BorderColor = global::System.Drawing.SystemColors.Control;
            targetControl.FlatAppearance.BorderSize = 0;
            targetControl.FlatAppearance.MouseDownBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            targetControl.FlatAppearance.MouseOverBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            targetControl.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
            targetControl.Font = new global::System.Drawing.Font("Arial", 9F);
            targetControl.ForeColor = global::System.Drawing.Color.Transparent;
            targetControl.HoverBorderColor = global::System.Drawing.Color.White;
            targetControl.HoverBackColor = global::System.Drawing.Color.Transparent;
            targetControl.Location = new global::System.Drawing.Point(115, 1);
            targetControl.Name = "quwButton";
            targetControl.NormalBorderColor = global::System.Drawing.Color.White;
            targetControl.NormalBackColor = global::System.Drawing.Color.Transparent;
            targetControl.PressedBorderColor = global::System.Drawing.Color.White;
            targetControl.PressedBackColor = global::System.Drawing.Color.Transparent;
            targetControl.ShowBorder = false;
            targetControl.ShowBackColor = false;
            targetControl.Size = new global::System.Drawing.Size(68, 26);
            targetControl.TabIndex = 103;
            HelpToolTip.SetToolTip(targetControl, "取出作业");
            targetControl.UseVisualStyleBackColor = true;
            targetControl.Click += new global::System.EventHandler(HandleDropOnTarget);
            // 
            // bookGroupIcon
            // 
            bookGroupIcon.BackgroundImage = ImageResources2.GetBitmap43();
            bookGroupIcon.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Zoom;
            bookGroupIcon.Location = new global::System.Drawing.Point(1, 7);
            bookGroupIcon.Name = "jobicon";
            bookGroupIcon.Size = new global::System.Drawing.Size(17, 17);
            bookGroupIcon.TabIndex = 103;
            bookGroupIcon.TabStop = false;
            // 
            // contentPanel
            // 
            contentPanel.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            contentPanel.Controls.Add(layoutTable);
            contentPanel.Location = new global::System.Drawing.Point(20, 33);
            contentPanel.Margin = new global::System.Windows.Forms.Padding(0);
            contentPanel.Name = "pagegetWork";
            contentPanel.Size = new global::System.Drawing.Size(283, 45);
            contentPanel.TabIndex = 100;
            contentPanel.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(OnPanelDoubleClick);
            // 
            // layoutTable
            // 
            layoutTable.ColumnCount = 5;
            layoutTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            layoutTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 5F));
            layoutTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            layoutTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 5F));
            layoutTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            layoutTable.Dock = global::System.Windows.Forms.DockStyle.Fill;
            layoutTable.Location = new global::System.Drawing.Point(0, 0);
            layoutTable.Margin = new global::System.Windows.Forms.Padding(0);
            layoutTable.Name = "pagegetWorks";
            layoutTable.RowCount = 1;
            layoutTable.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            layoutTable.Size = new global::System.Drawing.Size(283, 45);
            layoutTable.TabIndex = 0;
            // 
            // actionHeader
            // 
            actionHeader.Font = new global::System.Drawing.Font("Arial", 9.5F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            actionHeader.ForeColor = global::System.Drawing.Color.Black;
            actionHeader.Location = new global::System.Drawing.Point(21, 8);
            actionHeader.Name = "label23";
            actionHeader.Size = new global::System.Drawing.Size(74, 19);
            actionHeader.TabIndex = 101;
            actionHeader.Text = "就绪作业";
            actionHeader.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // searchTab
            // 
            searchTab.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            searchTab.Controls.Add(suggestionLinkFourth);
            searchTab.Controls.Add(suggestionLinkThird);
            searchTab.Controls.Add(suggestionLinkSecond);
            searchTab.Controls.Add(suggestionLinkFirst);
            searchTab.Controls.Add(separatorLabel);
            searchTab.Controls.Add(iconBox);
            searchTab.Controls.Add(appNameBox);
            searchTab.Controls.Add(logoBox);
            searchTab.Controls.Add(searchBox);
            searchTab.Location = new global::System.Drawing.Point(4, 7);
            searchTab.Margin = new global::System.Windows.Forms.Padding(0);
            searchTab.Name = "page";
            searchTab.Size = new global::System.Drawing.Size(308, 440);
            searchTab.TabIndex = 3;
            searchTab.Text = "创建";
            // 
            // suggestionLinkFourth
            // 
            suggestionLinkFourth.ActiveLinkColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            suggestionLinkFourth.AutoSize = true;
            suggestionLinkFourth.Font = new global::System.Drawing.Font("Arial", 8F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            suggestionLinkFourth.LinkColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(18)))), ((int)(((byte)(18)))));
            suggestionLinkFourth.Location = new global::System.Drawing.Point(231, 247);
            suggestionLinkFourth.Name = "outoflogin";
            suggestionLinkFourth.Size = new global::System.Drawing.Size(30, 16);
            suggestionLinkFourth.TabIndex = 105;
            suggestionLinkFourth.TabStop = true;
            suggestionLinkFourth.Text = "退出";
            suggestionLinkFourth.VisitedLinkColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            suggestionLinkFourth.LinkClicked += new global::System.Windows.Forms.LinkLabelLinkClickedEventHandler(OnSuggestionLinkClicked);
            // 
            // suggestionLinkThird
            // 
            suggestionLinkThird.ActiveLinkColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            suggestionLinkThird.AutoSize = true;
            suggestionLinkThird.Font = new global::System.Drawing.Font("Arial", 8F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            suggestionLinkThird.LinkColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(18)))), ((int)(((byte)(18)))));
            suggestionLinkThird.Location = new global::System.Drawing.Point(200, 247);
            suggestionLinkThird.Name = "switchlogin";
            suggestionLinkThird.Size = new global::System.Drawing.Size(29, 16);
            suggestionLinkThird.TabIndex = 105;
            suggestionLinkThird.TabStop = true;
            suggestionLinkThird.Text = "切换";
            suggestionLinkThird.VisitedLinkColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            suggestionLinkThird.LinkClicked += new global::System.Windows.Forms.LinkLabelLinkClickedEventHandler(OnSuggestionLinkClicked);
            // 
            // suggestionLinkSecond
            // 
            suggestionLinkSecond.ActiveLinkColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            suggestionLinkSecond.AutoSize = true;
            suggestionLinkSecond.Font = new global::System.Drawing.Font("Arial", 8F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            suggestionLinkSecond.LinkColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(18)))), ((int)(((byte)(18)))));
            suggestionLinkSecond.Location = new global::System.Drawing.Point(170, 247);
            suggestionLinkSecond.Name = "account";
            suggestionLinkSecond.Size = new global::System.Drawing.Size(30, 16);
            suggestionLinkSecond.TabIndex = 105;
            suggestionLinkSecond.TabStop = true;
            suggestionLinkSecond.Text = "账户";
            suggestionLinkSecond.VisitedLinkColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            suggestionLinkSecond.LinkClicked += new global::System.Windows.Forms.LinkLabelLinkClickedEventHandler(OnSuggestionLinkClicked);
            // 
            // suggestionLinkFirst
            // 
            suggestionLinkFirst.ActiveLinkColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            suggestionLinkFirst.AutoSize = true;
            suggestionLinkFirst.Font = new global::System.Drawing.Font("Arial", 8F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            suggestionLinkFirst.LinkColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(18)))), ((int)(((byte)(18)))));
            suggestionLinkFirst.Location = new global::System.Drawing.Point(140, 247);
            suggestionLinkFirst.Name = "down";
            suggestionLinkFirst.Size = new global::System.Drawing.Size(30, 16);
            suggestionLinkFirst.TabIndex = 105;
            suggestionLinkFirst.TabStop = true;
            suggestionLinkFirst.Text = "下载";
            suggestionLinkFirst.VisitedLinkColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            suggestionLinkFirst.LinkClicked += new global::System.Windows.Forms.LinkLabelLinkClickedEventHandler(OnSuggestionLinkClicked);
            // 
            // separatorLabel
            // 
            separatorLabel.AutoSize = true;
            separatorLabel.Font = new global::System.Drawing.Font("Arial", 9F, global::System.Drawing.FontStyle.Bold);
            separatorLabel.ForeColor = global::System.Drawing.Color.Gray;
            separatorLabel.Location = new global::System.Drawing.Point(72, 247);
            separatorLabel.Name = "label16";
            separatorLabel.Size = new global::System.Drawing.Size(68, 17);
            separatorLabel.TabIndex = 104;
            separatorLabel.Text = "游客未登录";
            // 
            // iconBox
            // 
            iconBox.BackgroundImage = ImageResources2.GetBitmap50();
            iconBox.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Zoom;
            iconBox.Location = new global::System.Drawing.Point(54, 247);
            iconBox.Margin = new global::System.Windows.Forms.Padding(1);
            iconBox.Name = "loginstatus";
            iconBox.Size = new global::System.Drawing.Size(14, 14);
            iconBox.TabIndex = 103;
            iconBox.TabStop = false;
            // 
            // appNameBox
            // 
            appNameBox.BackgroundImage = ImageResources2.GetAppNameImage();
            appNameBox.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Zoom;
            appNameBox.Location = new global::System.Drawing.Point(60, 180);
            appNameBox.Name = "appname";
            appNameBox.Size = new global::System.Drawing.Size(191, 31);
            appNameBox.TabIndex = 101;
            appNameBox.TabStop = false;
            // 
            // logoBox
            // 
            logoBox.BackgroundImage = ImageResources2.GetBitmap57();
            logoBox.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Zoom;
            logoBox.Location = new global::System.Drawing.Point(84, 58);
            logoBox.Name = "logoimg";
            logoBox.Size = new global::System.Drawing.Size(142, 122);
            logoBox.TabIndex = 101;
            logoBox.TabStop = false;
            // 
            // searchBox
            // 
            searchBox.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            searchBox.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            searchBox.Cursor = global::System.Windows.Forms.Cursors.IBeam;
            searchBox.EmptyText = "输入书架名";
            searchBox.EmptyTextColor = global::System.Drawing.Color.DarkGray;
            searchBox.Inputfont = new global::System.Drawing.Font("Arial", 15F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Pixel);
            searchBox.IsRound = false;
            searchBox.Location = new global::System.Drawing.Point(11, 214);
            searchBox.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
            searchBox.Name = "searchBox_NewPage";
            searchBox.Size = new global::System.Drawing.Size(288, 25);
            searchBox.TabIndex = 110;
            searchBox.TextBoxBkColor = global::System.Drawing.Color.White;
            searchBox.SearchFinished += new global::System.EventHandler(OnSearchBoxTextChanged);
            // 
            // rootTable
            // 
            rootTable.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) 
            | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
            rootTable.ColumnCount = 1;
            rootTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            rootTable.Controls.Add(pageListTable, 0, 0);
            rootTable.Controls.Add(overlayPanel, 0, 1);
            rootTable.Location = new global::System.Drawing.Point(2, 41);
            rootTable.Margin = new global::System.Windows.Forms.Padding(0);
            rootTable.Name = "pageListPanelAll";
            rootTable.RowCount = 2;
            rootTable.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            rootTable.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 47F));
            rootTable.Size = new global::System.Drawing.Size(348, 508);
            rootTable.TabIndex = 102;
            // 
            // overlayPanel
            // 
            overlayPanel.DrawBottomLine = false;
            overlayPanel.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(226)))), ((int)(((byte)(226)))));
            overlayPanel.DrawLeftLine = false;
            overlayPanel.DrawRightLine = false;
            overlayPanel.DrawTopLine = true;
            overlayPanel.ShowBorder = true;
            overlayPanel.BorderWidth = 2;
            overlayPanel.Controls.Add(hintLabel);
            overlayPanel.Controls.Add(newShelfButton);
            overlayPanel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            overlayPanel.Location = new global::System.Drawing.Point(0, 461);
            overlayPanel.Margin = new global::System.Windows.Forms.Padding(0);
            overlayPanel.Name = "bottomPanel";
            overlayPanel.BottomBorderOffset = 0;
            overlayPanel.RightBorderOffset = 0;
            overlayPanel.Padding = new global::System.Windows.Forms.Padding(0, 2, 0, 0);
            overlayPanel.Size = new global::System.Drawing.Size(348, 47);
            overlayPanel.TabIndex = 102;
            // 
            // hintLabel
            // 
            hintLabel.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) 
            | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
            hintLabel.Font = new global::System.Drawing.Font("Arial", 9.5F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            hintLabel.ForeColor = global::System.Drawing.Color.DarkGray;
            hintLabel.Location = new global::System.Drawing.Point(26, 14);
            hintLabel.Name = "searchpanels";
            hintLabel.Size = new global::System.Drawing.Size(285, 19);
            hintLabel.TabIndex = 102;
            hintLabel.Text = "标记最近使用";
            hintLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            hintLabel.Visible = false;
            // 
            // newShelfButton
            // 
            newShelfButton.BackgroundImage = ImageResources2.GetImage40();
            newShelfButton.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Zoom;
            newShelfButton.DisabledImage = null;
            newShelfButton.HoverImage = ImageResources2.GetImage412();
            newShelfButton.NormalImage = ImageResources2.GetImage40();
            newShelfButton.PressedImage = null;
            newShelfButton.Cursor = global::System.Windows.Forms.Cursors.Hand;
            newShelfButton.DisabledBorderColor = global::System.Drawing.Color.White;
            newShelfButton.DisabledBackColor = global::System.Drawing.Color.Transparent;
            newShelfButton.FlatAppearance.BorderColor = global::System.Drawing.SystemColors.Control;
            newShelfButton.FlatAppearance.BorderSize = 0;
            newShelfButton.FlatAppearance.MouseDownBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            newShelfButton.FlatAppearance.MouseOverBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            newShelfButton.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
            newShelfButton.ForeColor = global::System.Drawing.Color.Transparent;
            newShelfButton.HoverBorderColor = global::System.Drawing.Color.White;
            newShelfButton.HoverBackColor = global::System.Drawing.Color.Transparent;
            newShelfButton.Location = new global::System.Drawing.Point(96, 3);
            newShelfButton.Margin = new global::System.Windows.Forms.Padding(0);
            newShelfButton.Name = "button12_New";
            newShelfButton.NormalBorderColor = global::System.Drawing.Color.White;
            newShelfButton.NormalBackColor = global::System.Drawing.Color.Transparent;
            newShelfButton.PressedBorderColor = global::System.Drawing.Color.White;
            newShelfButton.PressedBackColor = global::System.Drawing.Color.Transparent;
            newShelfButton.ShowBorder = false;
            newShelfButton.ShowBackColor = false;
            newShelfButton.Size = new global::System.Drawing.Size(156, 47);
            newShelfButton.TabIndex = 0;
            newShelfButton.UseVisualStyleBackColor = true;
            newShelfButton.Click += new global::System.EventHandler(SaveAndRefresh);
            // 
            // MainForm
            // 
            AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            ClientSize = new global::System.Drawing.Size(354, 550);
            Controls.Add(rootTable);
            SkinBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            BorderColor = global::System.Drawing.Color.Gray;
            Location = new global::System.Drawing.Point(0, 0);
            Name = "ChoosePage";
            StartPosition = global::System.Windows.Forms.FormStartPosition.Manual;
            Text = "选择书架";
            Activated += new global::System.EventHandler(afterActivated);
            Load += new global::System.EventHandler(OnIdle);
            VisibleChanged += new global::System.EventHandler(PocketBaseForm_VisibleChanged);
            Controls.SetChildIndex(rootTable, 0);
            pageListTable.ResumeLayout(false);
            scrollBarTable.ResumeLayout(false);
            scrollBarPanel.ResumeLayout(false);
            tabs.ResumeLayout(false);
            listTab.ResumeLayout(false);
            listTabTable.ResumeLayout(false);
            listTabTable.PerformLayout();
            listHostPanel.ResumeLayout(false);
            scrollPanel.ResumeLayout(false);
            namedSection.ResumeLayout(false);
            namedSection.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(baseGroupIcon)).EndInit();
            namedHost.ResumeLayout(false);
            valueSection.ResumeLayout(false);
            valueSection.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(deleteGroupIcon)).EndInit();
            valueHost.ResumeLayout(false);
            colorSection.ResumeLayout(false);
            colorSection.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(existsGroupIcon)).EndInit();
            colorHost.ResumeLayout(false);
            labelSection.ResumeLayout(false);
            labelSection.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(editGroupIcon)).EndInit();
            labelHost.ResumeLayout(false);
            actionSection.ResumeLayout(false);
            actionSection.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(bookGroupIcon)).EndInit();
            contentPanel.ResumeLayout(false);
            searchTab.ResumeLayout(false);
            searchTab.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(iconBox)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(appNameBox)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(logoBox)).EndInit();
            rootTable.ResumeLayout(false);
            overlayPanel.ResumeLayout(false);
            overlayPanel.PerformLayout();
            ResumeLayout(false);

        }

        private global::System.ComponentModel.IContainer components = null;
        private global::System.Windows.Forms.TableLayoutPanel pageListTable;
        private global::System.Windows.Forms.TableLayoutPanel scrollBarTable;
        private global::System.Windows.Forms.Panel scrollBarPanel;
        private SkinnedSlider scrollBar;
        private StyledTabControl tabs;
        private global::System.Windows.Forms.TabPage listTab;
        private global::System.Windows.Forms.TableLayoutPanel listTabTable;
        private global::System.Windows.Forms.Panel listHostPanel;
        private global::System.Windows.Forms.Panel scrollPanel;
        private global::System.Windows.Forms.Panel namedSection;
        private global::System.Windows.Forms.PictureBox baseGroupIcon;
        private global::System.Windows.Forms.Panel namedHost;
        private global::System.Windows.Forms.TableLayoutPanel namedTable;
        private DefaultLabel namedHeader;
        private global::System.Windows.Forms.Panel valueSection;
        private global::System.Windows.Forms.PictureBox deleteGroupIcon;
        private global::System.Windows.Forms.Panel valueHost;
        private global::System.Windows.Forms.TableLayoutPanel valueTable;
        private DefaultLabel valueHeader;
        private global::System.Windows.Forms.Panel colorSection;
        private StatefulButton actionButton;
        private global::System.Windows.Forms.PictureBox existsGroupIcon;
        private global::System.Windows.Forms.Panel colorHost;
        private global::System.Windows.Forms.TableLayoutPanel colorTable;
        private DefaultLabel colorHeader;
        private global::System.Windows.Forms.Panel labelSection;
        private global::System.Windows.Forms.PictureBox editGroupIcon;
        private global::System.Windows.Forms.Panel labelHost;
        private global::System.Windows.Forms.TableLayoutPanel labelTable;
        private DefaultLabel labelHeader;
        private global::System.Windows.Forms.Panel actionSection;
        private StatefulButton sourceControl;
        private StatefulButton targetControl;
        private global::System.Windows.Forms.PictureBox bookGroupIcon;
        private global::System.Windows.Forms.Panel contentPanel;
        private global::System.Windows.Forms.TableLayoutPanel layoutTable;
        private DefaultLabel actionHeader;
        private global::System.Windows.Forms.TabPage searchTab;
        private global::System.Windows.Forms.LinkLabel suggestionLinkFourth;
        private global::System.Windows.Forms.LinkLabel suggestionLinkThird;
        private global::System.Windows.Forms.LinkLabel suggestionLinkSecond;
        private global::System.Windows.Forms.LinkLabel suggestionLinkFirst;
        private global::System.Windows.Forms.Label separatorLabel;
        private global::System.Windows.Forms.PictureBox iconBox;
        private global::System.Windows.Forms.PictureBox appNameBox;
        private global::System.Windows.Forms.PictureBox logoBox;
        private PocketSearchBox searchBox;
        private global::System.Windows.Forms.TableLayoutPanel rootTable;
        private DesignPanel overlayPanel;
        private DefaultLabel hintLabel;
        private StatefulButton newShelfButton;
    }
}
