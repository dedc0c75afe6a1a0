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
            listScrollPanel = new global::System.Windows.Forms.Panel();
            baseGroupPanel = new global::System.Windows.Forms.Panel();
            baseGroupIcon = new global::System.Windows.Forms.PictureBox();
            baseGroupItemsPanel = new global::System.Windows.Forms.Panel();
            baseGroupItemsTable = new global::System.Windows.Forms.TableLayoutPanel();
            baseGroupLabel = new DefaultLabel();
            deleteGroupPanel = new global::System.Windows.Forms.Panel();
            deleteGroupIcon = new global::System.Windows.Forms.PictureBox();
            deleteGroupItemsPanel = new global::System.Windows.Forms.Panel();
            deleteGroupItemsTable = new global::System.Windows.Forms.TableLayoutPanel();
            deleteGroupLabel = new DefaultLabel();
            existsGroupPanel = new global::System.Windows.Forms.Panel();
            actionButton = new StatefulButton();
            existsGroupIcon = new global::System.Windows.Forms.PictureBox();
            existsGroupItemsPanel = new global::System.Windows.Forms.Panel();
            colorTable = new global::System.Windows.Forms.TableLayoutPanel();
            existsGroupLabel = new DefaultLabel();
            editGroupPanel = new global::System.Windows.Forms.Panel();
            editGroupIcon = new global::System.Windows.Forms.PictureBox();
            editGroupItemsPanel = new global::System.Windows.Forms.Panel();
            editGroupItemsTable = new global::System.Windows.Forms.TableLayoutPanel();
            editGroupLabel = new DefaultLabel();
            bookGroupPanel = new global::System.Windows.Forms.Panel();
            sourceControl = new StatefulButton();
            targetControl = new StatefulButton();
            bookGroupIcon = new global::System.Windows.Forms.PictureBox();
            contentPanel = new global::System.Windows.Forms.Panel();
            layoutTable = new global::System.Windows.Forms.TableLayoutPanel();
            bookGroupLabel = new DefaultLabel();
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
            listScrollPanel.SuspendLayout();
            baseGroupPanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(baseGroupIcon)).BeginInit();
            baseGroupItemsPanel.SuspendLayout();
            deleteGroupPanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(deleteGroupIcon)).BeginInit();
            deleteGroupItemsPanel.SuspendLayout();
            existsGroupPanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(existsGroupIcon)).BeginInit();
            existsGroupItemsPanel.SuspendLayout();
            editGroupPanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(editGroupIcon)).BeginInit();
            editGroupItemsPanel.SuspendLayout();
            bookGroupPanel.SuspendLayout();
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
            tabs.ShowTextPainted = false;
            tabs.Size = new global::System.Drawing.Size(316, 451);
            tabs.SizeMode = global::System.Windows.Forms.TabSizeMode.Fixed;
            tabs.BottomBorderColor = global::System.Drawing.Color.Red;
            tabs.TabMargin = 30;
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
            tabs.TextShowId = 6;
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
            listHostPanel.Controls.Add(listScrollPanel);
            listHostPanel.Location = new global::System.Drawing.Point(0, 0);
            listHostPanel.Margin = new global::System.Windows.Forms.Padding(0);
            listHostPanel.Name = "pageListPanel";
            listHostPanel.Size = new global::System.Drawing.Size(305, 440);
            listHostPanel.TabIndex = 100;
            listHostPanel.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(OnPanelDoubleClick);
            // 
            // listScrollPanel
            // 
            listScrollPanel.AutoScroll = true;
            listScrollPanel.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            listScrollPanel.Controls.Add(baseGroupPanel);
            listScrollPanel.Controls.Add(deleteGroupPanel);
            listScrollPanel.Controls.Add(existsGroupPanel);
            listScrollPanel.Controls.Add(editGroupPanel);
            listScrollPanel.Controls.Add(bookGroupPanel);
            listScrollPanel.Location = new global::System.Drawing.Point(0, 0);
            listScrollPanel.Margin = new global::System.Windows.Forms.Padding(0);
            listScrollPanel.Name = "topPanel";
            listScrollPanel.Size = new global::System.Drawing.Size(305, 440);
            listScrollPanel.TabIndex = 100;
            listScrollPanel.Scroll += new global::System.Windows.Forms.ScrollEventHandler(OnListPanelScroll);
            listScrollPanel.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(OnPanelDoubleClick);
            listScrollPanel.MouseWheel += new global::System.Windows.Forms.MouseEventHandler(OnListPanelMouseWheel);
            // 
            // baseGroupPanel
            // 
            baseGroupPanel.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            baseGroupPanel.Controls.Add(baseGroupIcon);
            baseGroupPanel.Controls.Add(baseGroupItemsPanel);
            baseGroupPanel.Controls.Add(baseGroupLabel);
            baseGroupPanel.Font = new global::System.Drawing.Font("Arial", 0.1F);
            baseGroupPanel.Location = new global::System.Drawing.Point(2, 337);
            baseGroupPanel.Margin = new global::System.Windows.Forms.Padding(0);
            baseGroupPanel.Name = "based";
            baseGroupPanel.Size = new global::System.Drawing.Size(303, 61);
            baseGroupPanel.TabIndex = 100;
            baseGroupPanel.Visible = false;
            baseGroupPanel.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(OnPanelDoubleClick);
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
            // baseGroupItemsPanel
            // 
            baseGroupItemsPanel.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            baseGroupItemsPanel.Controls.Add(baseGroupItemsTable);
            baseGroupItemsPanel.Location = new global::System.Drawing.Point(20, 28);
            baseGroupItemsPanel.Margin = new global::System.Windows.Forms.Padding(0);
            baseGroupItemsPanel.Name = "pagebaseNewPage";
            baseGroupItemsPanel.Size = new global::System.Drawing.Size(283, 54);
            baseGroupItemsPanel.TabIndex = 100;
            baseGroupItemsPanel.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(OnPanelDoubleClick);
            // 
            // baseGroupItemsTable
            // 
            baseGroupItemsTable.ColumnCount = 7;
            baseGroupItemsTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            baseGroupItemsTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 5F));
            baseGroupItemsTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            baseGroupItemsTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 5F));
            baseGroupItemsTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            baseGroupItemsTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 3F));
            baseGroupItemsTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            baseGroupItemsTable.Dock = global::System.Windows.Forms.DockStyle.Fill;
            baseGroupItemsTable.Location = new global::System.Drawing.Point(0, 0);
            baseGroupItemsTable.Margin = new global::System.Windows.Forms.Padding(0);
            baseGroupItemsTable.Name = "pagesbaseNewPage";
            baseGroupItemsTable.RowCount = 1;
            baseGroupItemsTable.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            baseGroupItemsTable.Size = new global::System.Drawing.Size(283, 54);
            baseGroupItemsTable.TabIndex = 0;
            // 
            // baseGroupLabel
            // 
            baseGroupLabel.Font = new global::System.Drawing.Font("Arial", 9.5F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            baseGroupLabel.ForeColor = global::System.Drawing.Color.Black;
            baseGroupLabel.Location = new global::System.Drawing.Point(21, 8);
            baseGroupLabel.Name = "label30";
            baseGroupLabel.Size = new global::System.Drawing.Size(48, 19);
            baseGroupLabel.TabIndex = 101;
            baseGroupLabel.Text = "新建书架";
            baseGroupLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // deleteGroupPanel
            // 
            deleteGroupPanel.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            deleteGroupPanel.Controls.Add(deleteGroupIcon);
            deleteGroupPanel.Controls.Add(deleteGroupItemsPanel);
            deleteGroupPanel.Controls.Add(deleteGroupLabel);
            deleteGroupPanel.Font = new global::System.Drawing.Font("Arial", 0.1F);
            deleteGroupPanel.Location = new global::System.Drawing.Point(0, 267);
            deleteGroupPanel.Margin = new global::System.Windows.Forms.Padding(0);
            deleteGroupPanel.Name = "delete";
            deleteGroupPanel.Size = new global::System.Drawing.Size(303, 61);
            deleteGroupPanel.TabIndex = 100;
            deleteGroupPanel.Visible = false;
            deleteGroupPanel.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(OnPanelDoubleClick);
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
            // deleteGroupItemsPanel
            // 
            deleteGroupItemsPanel.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            deleteGroupItemsPanel.Controls.Add(deleteGroupItemsTable);
            deleteGroupItemsPanel.Location = new global::System.Drawing.Point(20, 28);
            deleteGroupItemsPanel.Margin = new global::System.Windows.Forms.Padding(0);
            deleteGroupItemsPanel.Name = "pageDelete";
            deleteGroupItemsPanel.Size = new global::System.Drawing.Size(283, 54);
            deleteGroupItemsPanel.TabIndex = 100;
            deleteGroupItemsPanel.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(OnPanelDoubleClick);
            // 
            // deleteGroupItemsTable
            // 
            deleteGroupItemsTable.ColumnCount = 3;
            deleteGroupItemsTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            deleteGroupItemsTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 5F));
            deleteGroupItemsTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            deleteGroupItemsTable.Dock = global::System.Windows.Forms.DockStyle.Fill;
            deleteGroupItemsTable.Location = new global::System.Drawing.Point(0, 0);
            deleteGroupItemsTable.Margin = new global::System.Windows.Forms.Padding(0);
            deleteGroupItemsTable.Name = "pages";
            deleteGroupItemsTable.RowCount = 1;
            deleteGroupItemsTable.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            deleteGroupItemsTable.Size = new global::System.Drawing.Size(283, 54);
            deleteGroupItemsTable.TabIndex = 0;
            // 
            // deleteGroupLabel
            // 
            deleteGroupLabel.Font = new global::System.Drawing.Font("Arial", 9.5F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            deleteGroupLabel.ForeColor = global::System.Drawing.Color.Black;
            deleteGroupLabel.Location = new global::System.Drawing.Point(21, 8);
            deleteGroupLabel.Name = "label29";
            deleteGroupLabel.Size = new global::System.Drawing.Size(61, 19);
            deleteGroupLabel.TabIndex = 101;
            deleteGroupLabel.Text = "移除方式";
            deleteGroupLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // existsGroupPanel
            // 
            existsGroupPanel.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            existsGroupPanel.Controls.Add(actionButton);
            existsGroupPanel.Controls.Add(existsGroupIcon);
            existsGroupPanel.Controls.Add(existsGroupItemsPanel);
            existsGroupPanel.Controls.Add(existsGroupLabel);
            existsGroupPanel.Font = new global::System.Drawing.Font("Arial", 9F);
            existsGroupPanel.Location = new global::System.Drawing.Point(0, 3);
            existsGroupPanel.Margin = new global::System.Windows.Forms.Padding(0);
            existsGroupPanel.Name = "exists";
            existsGroupPanel.Size = new global::System.Drawing.Size(303, 98);
            existsGroupPanel.TabIndex = 100;
            existsGroupPanel.Visible = false;
            existsGroupPanel.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(OnPanelDoubleClick);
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
            // existsGroupItemsPanel
            // 
            existsGroupItemsPanel.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            existsGroupItemsPanel.Controls.Add(colorTable);
            existsGroupItemsPanel.Font = new global::System.Drawing.Font("Arial", 9F);
            existsGroupItemsPanel.Location = new global::System.Drawing.Point(20, 27);
            existsGroupItemsPanel.Margin = new global::System.Windows.Forms.Padding(0);
            existsGroupItemsPanel.Name = "page5";
            existsGroupItemsPanel.Padding = new global::System.Windows.Forms.Padding(2, 0, 0, 0);
            existsGroupItemsPanel.Size = new global::System.Drawing.Size(283, 68);
            existsGroupItemsPanel.TabIndex = 100;
            existsGroupItemsPanel.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(OnPanelDoubleClick);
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
            // existsGroupLabel
            // 
            existsGroupLabel.Font = new global::System.Drawing.Font("Arial", 9.5F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            existsGroupLabel.ForeColor = global::System.Drawing.Color.Black;
            existsGroupLabel.Location = new global::System.Drawing.Point(21, 8);
            existsGroupLabel.Name = "label17";
            existsGroupLabel.Size = new global::System.Drawing.Size(48, 19);
            existsGroupLabel.TabIndex = 101;
            existsGroupLabel.Text = "新建书架";
            existsGroupLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // editGroupPanel
            // 
            editGroupPanel.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            editGroupPanel.Controls.Add(editGroupIcon);
            editGroupPanel.Controls.Add(editGroupItemsPanel);
            editGroupPanel.Controls.Add(editGroupLabel);
            editGroupPanel.Font = new global::System.Drawing.Font("Arial", 0.1F);
            editGroupPanel.Location = new global::System.Drawing.Point(0, 184);
            editGroupPanel.Margin = new global::System.Windows.Forms.Padding(0);
            editGroupPanel.Name = "editObject";
            editGroupPanel.Size = new global::System.Drawing.Size(303, 83);
            editGroupPanel.TabIndex = 100;
            editGroupPanel.Visible = false;
            editGroupPanel.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(OnPanelDoubleClick);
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
            // editGroupItemsPanel
            // 
            editGroupItemsPanel.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            editGroupItemsPanel.Controls.Add(editGroupItemsTable);
            editGroupItemsPanel.Location = new global::System.Drawing.Point(20, 22);
            editGroupItemsPanel.Margin = new global::System.Windows.Forms.Padding(0);
            editGroupItemsPanel.Name = "pageEdit";
            editGroupItemsPanel.Size = new global::System.Drawing.Size(283, 56);
            editGroupItemsPanel.TabIndex = 100;
            editGroupItemsPanel.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(OnPanelDoubleClick);
            // 
            // editGroupItemsTable
            // 
            editGroupItemsTable.ColumnCount = 3;
            editGroupItemsTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            editGroupItemsTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 5F));
            editGroupItemsTable.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            editGroupItemsTable.Dock = global::System.Windows.Forms.DockStyle.Fill;
            editGroupItemsTable.Location = new global::System.Drawing.Point(0, 0);
            editGroupItemsTable.Margin = new global::System.Windows.Forms.Padding(0);
            editGroupItemsTable.Name = "tablepageEdit";
            editGroupItemsTable.RowCount = 1;
            editGroupItemsTable.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            editGroupItemsTable.Size = new global::System.Drawing.Size(283, 56);
            editGroupItemsTable.TabIndex = 0;
            // 
            // editGroupLabel
            // 
            editGroupLabel.Font = new global::System.Drawing.Font("Arial", 9.5F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            editGroupLabel.ForeColor = global::System.Drawing.Color.Black;
            editGroupLabel.Location = new global::System.Drawing.Point(21, 8);
            editGroupLabel.Name = "label14";
            editGroupLabel.Size = new global::System.Drawing.Size(61, 19);
            editGroupLabel.TabIndex = 101;
            editGroupLabel.Text = "编辑模式";
            editGroupLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // bookGroupPanel
            // 
            bookGroupPanel.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            bookGroupPanel.Controls.Add(sourceControl);
            bookGroupPanel.Controls.Add(targetControl);
            bookGroupPanel.Controls.Add(bookGroupIcon);
            bookGroupPanel.Controls.Add(contentPanel);
            bookGroupPanel.Controls.Add(bookGroupLabel);
            bookGroupPanel.Font = new global::System.Drawing.Font("Arial", 0.1F);
            bookGroupPanel.Location = new global::System.Drawing.Point(0, 100);
            bookGroupPanel.Margin = new global::System.Windows.Forms.Padding(0);
            bookGroupPanel.Name = "book";
            bookGroupPanel.Size = new global::System.Drawing.Size(303, 83);
            bookGroupPanel.TabIndex = 100;
            bookGroupPanel.Visible = false;
            bookGroupPanel.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(OnPanelDoubleClick);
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
            // bookGroupLabel
            // 
            bookGroupLabel.Font = new global::System.Drawing.Font("Arial", 9.5F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            bookGroupLabel.ForeColor = global::System.Drawing.Color.Black;
            bookGroupLabel.Location = new global::System.Drawing.Point(21, 8);
            bookGroupLabel.Name = "label23";
            bookGroupLabel.Size = new global::System.Drawing.Size(74, 19);
            bookGroupLabel.TabIndex = 101;
            bookGroupLabel.Text = "就绪作业";
            bookGroupLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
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
            listScrollPanel.ResumeLayout(false);
            baseGroupPanel.ResumeLayout(false);
            baseGroupPanel.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(baseGroupIcon)).EndInit();
            baseGroupItemsPanel.ResumeLayout(false);
            deleteGroupPanel.ResumeLayout(false);
            deleteGroupPanel.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(deleteGroupIcon)).EndInit();
            deleteGroupItemsPanel.ResumeLayout(false);
            existsGroupPanel.ResumeLayout(false);
            existsGroupPanel.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(existsGroupIcon)).EndInit();
            existsGroupItemsPanel.ResumeLayout(false);
            editGroupPanel.ResumeLayout(false);
            editGroupPanel.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(editGroupIcon)).EndInit();
            editGroupItemsPanel.ResumeLayout(false);
            bookGroupPanel.ResumeLayout(false);
            bookGroupPanel.PerformLayout();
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
    }
}
