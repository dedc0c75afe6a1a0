namespace AnimationLibraryUi{
    internal partial class AnimationLibraryPanel : LibraryUi.LibraryPanel
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnimationLibraryPanel));
            this.rootLayout = new System.Windows.Forms.TableLayoutPanel();
            this.libraryTabs = new App.Tabs.OwnerDrawTabControl();
            this.animTab = new App.Tabs.Pages.ColoredTabPage();
            this.detailsLayout = new System.Windows.Forms.TableLayoutPanel();
            this.animPanel = new StackLayout.SpacedStackPanel();
            this.pathTab = new App.Tabs.Pages.ColoredTabPage();
            this.valueLayout = new System.Windows.Forms.TableLayoutPanel();
            this.pathPanel = new StackLayout.SpacedStackPanel();
            this.textAnimTab = new App.Tabs.Pages.ColoredTabPage();
            this.footnoteLayout = new System.Windows.Forms.TableLayoutPanel();
            this.textAnimPanel = new StackLayout.SpacedStackPanel();
            this.soluTab = new App.Tabs.Pages.ColoredTabPage();
            this.slide = new StackLayout.SpacedStackPanel();
            this.groupAnimTab = new App.Tabs.Pages.ColoredTabPage();
            this.listLayout = new System.Windows.Forms.TableLayoutPanel();
            this.animationPanel = new StackLayout.SpacedStackPanel();
            this.animSetTab = new App.Tabs.Pages.ColoredTabPage();
            this.summaryLayout = new System.Windows.Forms.TableLayoutPanel();
            this.animSetPanel = new StackLayout.SpacedStackPanel();
            this.fourthCell = new App.Tabs.Pages.ColoredTabPage();
            this.footerLayout = new System.Windows.Forms.TableLayoutPanel();
            this.fifthCell = new App.Tabs.Pages.ColoredTabPage();
            this.buttonLayout = new System.Windows.Forms.TableLayoutPanel();
            this.buttonDisplay = new StackLayout.SpacedStackPanel();
            this.headerDisplay = new StackLayout.SpacedStackPanel();
            this.TextContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ItemEditMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ItemDeleteMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ItemCopyMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.listSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ItemGroupMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ShapeContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.exportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelItemEditMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.groupAnimMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ShapeMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ShapeMenuDeleteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ShapeMenuEditItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PathContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.treeExpandItem = new System.Windows.Forms.ToolStripMenuItem();
            this.treeCollapseItem = new System.Windows.Forms.ToolStripMenuItem();
            this.treeRenameItem = new System.Windows.Forms.ToolStripMenuItem();
            this.treeMoveItem = new System.Windows.Forms.ToolStripMenuItem();
            this.treeSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.toggleItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rootLayout.SuspendLayout();
            this.libraryTabs.SuspendLayout();
            this.animTab.SuspendLayout();
            this.detailsLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.animPanel)).BeginInit();
            this.pathTab.SuspendLayout();
            this.valueLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pathPanel)).BeginInit();
            this.textAnimTab.SuspendLayout();
            this.footnoteLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textAnimPanel)).BeginInit();
            this.soluTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.slide)).BeginInit();
            this.groupAnimTab.SuspendLayout();
            this.listLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.animationPanel)).BeginInit();
            this.animSetTab.SuspendLayout();
            this.summaryLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.animSetPanel)).BeginInit();
            this.fourthCell.SuspendLayout();
            this.fifthCell.SuspendLayout();
            this.buttonLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonDisplay)).BeginInit();
            this.buttonDisplay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.headerDisplay)).BeginInit();
            this.TextContextMenu.SuspendLayout();
            this.ShapeContextMenu.SuspendLayout();
            this.PathContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // rootLayout
            // 
            this.rootLayout.ColumnCount = 1;
            this.rootLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.rootLayout.Controls.Add(this.libraryTabs, 0, 1);
            this.rootLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rootLayout.Location = new System.Drawing.Point(0, 0);
            this.rootLayout.Margin = new System.Windows.Forms.Padding(0);
            this.rootLayout.Name = "qpDtbgIas9u";
            this.rootLayout.RowCount = 2;
            this.rootLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.rootLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.rootLayout.Size = new System.Drawing.Size(457, 517);
            this.rootLayout.TabIndex = 0;
            // 
            // libraryTabs
            // 
            this.libraryTabs.UseLineColorForBorder = false;
            this.libraryTabs.ControlBackColor = System.Drawing.Color.White;
            this.libraryTabs.Controls.Add(this.animTab);
            this.libraryTabs.Controls.Add(this.pathTab);
            this.libraryTabs.Controls.Add(this.textAnimTab);
            this.libraryTabs.Controls.Add(this.soluTab);
            this.libraryTabs.Controls.Add(this.groupAnimTab);
            this.libraryTabs.Controls.Add(this.animSetTab);
            this.libraryTabs.Controls.Add(this.fourthCell);
            this.libraryTabs.Controls.Add(this.fifthCell);
            this.libraryTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.libraryTabs.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.libraryTabs.ItemBackgroundImage = null;
            this.libraryTabs.ItemBackColor = System.Drawing.Color.White;
            this.libraryTabs.ItemLineColor = System.Drawing.Color.Orange;
            this.libraryTabs.SelectedLineColor = System.Drawing.Color.Orange;
            this.libraryTabs.ItemSelectedBackgroundImage = null;
            this.libraryTabs.ItemSelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(58)))), ((int)(((byte)(24)))));
            this.libraryTabs.ItemSelectedTextColor = System.Drawing.Color.White;
            this.libraryTabs.SetItemSizeValue(new System.Drawing.Size(107, 30));
            this.libraryTabs.ItemTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(58)))), ((int)(((byte)(24)))));
            this.libraryTabs.TextTopPadding = 0;
            this.libraryTabs.Location = new System.Drawing.Point(0, 2);
            this.libraryTabs.Margin = new System.Windows.Forms.Padding(0);
            this.libraryTabs.Name = "qgCtbM3gyWY";
            this.libraryTabs.Padding = new System.Drawing.Point(0, 0);
            this.libraryTabs.SelectedIndex = 0;
            this.libraryTabs.Size = new System.Drawing.Size(457, 515);
            this.libraryTabs.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.libraryTabs.DisplayStyle = App.Tabs.OwnerDrawTabControl.TabDisplayMode.Text;
            this.libraryTabs.TabIndex = 0;
            this.libraryTabs.ItemTitleSize = new System.Drawing.Size(20, 13);
            this.libraryTabs.LineStyle = App.Tabs.OwnerDrawTabControl.TabLineMode.StraightLine;
            this.libraryTabs.Text = "siwtbyVlpkU";
            this.libraryTabs.SelectedIndexChanged += new System.EventHandler(this.OnSelectedTabChanged);
            // 
            // animTab
            // 
            this.animTab.Controls.Add(this.detailsLayout);
            this.animTab.Location = new System.Drawing.Point(4, 34);
            this.animTab.Margin = new System.Windows.Forms.Padding(0);
            this.animTab.Name = "GgntbYrLM9a";
            this.animTab.SetTabImage(null);
            this.animTab.SetSelectedTabImage(null);
            this.animTab.Size = new System.Drawing.Size(449, 477);
            this.animTab.TabIndex = 5;
            this.animTab.Text = "hIotbDEgWhG";
            this.animTab.SetTabBackColor(System.Drawing.Color.Black);
            this.animTab.ApplyTabBorderColor(System.Drawing.Color.Red);
            this.animTab.SetTabBorderColor(System.Drawing.Color.Red);
            this.animTab.UseVisualStyleBackColor = true;
            // 
            // detailsLayout
            // 
            this.detailsLayout.ColumnCount = 1;
            this.detailsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.detailsLayout.Controls.Add(this.animPanel, 0, 1);
            this.detailsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailsLayout.Location = new System.Drawing.Point(0, 0);
            this.detailsLayout.Margin = new System.Windows.Forms.Padding(0);
            this.detailsLayout.Name = "PLLtbNINrY6";
            this.detailsLayout.RowCount = 2;
            this.detailsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.detailsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.detailsLayout.Size = new System.Drawing.Size(449, 477);
            this.detailsLayout.TabIndex = 1;
            // 
            // animPanel
            // 
            this.animPanel.AutoScroll = true;
            this.animPanel.BackColor = System.Drawing.Color.White;
            this.animPanel.DrawBottomLine = true;
            this.animPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.animPanel.DrawLeftLine = true;
            this.animPanel.DrawRightLine = true;
            this.animPanel.DrawTopLine = true;
            this.animPanel.ShowBorder = false;
            this.animPanel.BorderWidth = 2;
            this.animPanel.BottomSpacing = 0;
            this.animPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.animPanel.LeftSpacing = 9;
            this.animPanel.Location = new System.Drawing.Point(0, 2);
            this.animPanel.Margin = new System.Windows.Forms.Padding(0);
            this.animPanel.ExclusiveSelection = false;
            this.animPanel.Name = Resources3.StringTable.GetString2(179172);
            this.animPanel.BottomBorderOffset = 0;
            this.animPanel.RightBorderOffset = 0;
            this.animPanel.RightSpacing = 1;
            this.animPanel.Size = new System.Drawing.Size(449, 475);
            this.animPanel.TabIndex = 2;
            this.animPanel.TopSpacing = 8;
            // 
            // pathTab
            // 
            this.pathTab.BackColor = System.Drawing.Color.Transparent;
            this.pathTab.Controls.Add(this.valueLayout);
            this.pathTab.Location = new System.Drawing.Point(4, 34);
            this.pathTab.Name = "rLutbgOYrDW";
            this.pathTab.SetTabImage(null);
            this.pathTab.SetSelectedTabImage(null);
            this.pathTab.Size = new System.Drawing.Size(449, 477);
            this.pathTab.TabIndex = 0;
            this.pathTab.Text = "Evgf4est094";
            this.pathTab.SetTabBackColor(System.Drawing.Color.Black);
            this.pathTab.ApplyTabBorderColor(System.Drawing.Color.Red);
            this.pathTab.SetTabBorderColor(System.Drawing.Color.Red);
            this.pathTab.ToolTipText = Resources3.StringTable.GetString2(179270);
            // 
            // valueLayout
            // 
            this.valueLayout.ColumnCount = 1;
            this.valueLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.valueLayout.Controls.Add(this.pathPanel, 0, 1);
            this.valueLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.valueLayout.Location = new System.Drawing.Point(0, 0);
            this.valueLayout.Name = "iYBtbrPrW5U";
            this.valueLayout.RowCount = 2;
            this.valueLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.valueLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.valueLayout.Size = new System.Drawing.Size(449, 477);
            this.valueLayout.TabIndex = 0;
            // 
            // pathPanel
            // 
            this.pathPanel.AutoScroll = true;
            this.pathPanel.BackColor = System.Drawing.Color.White;
            this.pathPanel.DrawBottomLine = true;
            this.pathPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.pathPanel.DrawLeftLine = true;
            this.pathPanel.DrawRightLine = true;
            this.pathPanel.DrawTopLine = true;
            this.pathPanel.ShowBorder = false;
            this.pathPanel.BorderWidth = 2;
            this.pathPanel.BottomSpacing = 0;
            this.pathPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pathPanel.LeftSpacing = 9;
            this.pathPanel.Location = new System.Drawing.Point(0, 2);
            this.pathPanel.Margin = new System.Windows.Forms.Padding(0);
            this.pathPanel.ExclusiveSelection = false;
            this.pathPanel.Name = Resources3.StringTable.GetString2(179328);
            this.pathPanel.BottomBorderOffset = 0;
            this.pathPanel.RightBorderOffset = 0;
            this.pathPanel.RightSpacing = 1;
            this.pathPanel.Size = new System.Drawing.Size(449, 475);
            this.pathPanel.TabIndex = 2;
            this.pathPanel.TopSpacing = 8;
            // 
            // textAnimTab
            // 
            this.textAnimTab.Controls.Add(this.footnoteLayout);
            this.textAnimTab.Location = new System.Drawing.Point(4, 34);
            this.textAnimTab.Name = "tYvtbzqMOrf";
            this.textAnimTab.SetTabImage(null);
            this.textAnimTab.SetSelectedTabImage(null);
            this.textAnimTab.Size = new System.Drawing.Size(449, 477);
            this.textAnimTab.TabIndex = 4;
            this.textAnimTab.Text = "hIotbDEgWhG";
            this.textAnimTab.SetTabBackColor(System.Drawing.Color.Black);
            this.textAnimTab.ApplyTabBorderColor(System.Drawing.Color.Red);
            this.textAnimTab.SetTabBorderColor(System.Drawing.Color.Red);
            this.textAnimTab.UseVisualStyleBackColor = true;
            // 
            // footnoteLayout
            // 
            this.footnoteLayout.ColumnCount = 1;
            this.footnoteLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.footnoteLayout.Controls.Add(this.textAnimPanel, 0, 1);
            this.footnoteLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.footnoteLayout.Location = new System.Drawing.Point(0, 0);
            this.footnoteLayout.Margin = new System.Windows.Forms.Padding(0);
            this.footnoteLayout.Name = "YZWtbw9BeEy";
            this.footnoteLayout.RowCount = 2;
            this.footnoteLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.footnoteLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.footnoteLayout.Size = new System.Drawing.Size(449, 477);
            this.footnoteLayout.TabIndex = 3;
            // 
            // textAnimPanel
            // 
            this.textAnimPanel.AutoScroll = true;
            this.textAnimPanel.BackColor = System.Drawing.Color.White;
            this.textAnimPanel.DrawBottomLine = true;
            this.textAnimPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.textAnimPanel.DrawLeftLine = true;
            this.textAnimPanel.DrawRightLine = true;
            this.textAnimPanel.DrawTopLine = true;
            this.textAnimPanel.ShowBorder = false;
            this.textAnimPanel.BorderWidth = 2;
            this.textAnimPanel.BottomSpacing = 0;
            this.textAnimPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textAnimPanel.LeftSpacing = 9;
            this.textAnimPanel.Location = new System.Drawing.Point(0, 2);
            this.textAnimPanel.Margin = new System.Windows.Forms.Padding(0);
            this.textAnimPanel.ExclusiveSelection = false;
            this.textAnimPanel.Name = Resources3.StringTable.GetString2(179472);
            this.textAnimPanel.BottomBorderOffset = 0;
            this.textAnimPanel.RightBorderOffset = 0;
            this.textAnimPanel.RightSpacing = 1;
            this.textAnimPanel.Size = new System.Drawing.Size(449, 475);
            this.textAnimPanel.TabIndex = 2;
            this.textAnimPanel.TopSpacing = 8;
            // 
            // soluTab
            // 
            this.soluTab.Controls.Add(this.slide);
            this.soluTab.Location = new System.Drawing.Point(4, 34);
            this.soluTab.Name = "m3Etb9YnMyE";
            this.soluTab.Padding = new System.Windows.Forms.Padding(3);
            this.soluTab.SetTabImage(null);
            this.soluTab.SetSelectedTabImage(null);
            this.soluTab.Size = new System.Drawing.Size(449, 477);
            this.soluTab.TabIndex = 7;
            this.soluTab.Text = "siwtbyVlpkU";
            this.soluTab.SetTabBackColor(System.Drawing.Color.Black);
            this.soluTab.ApplyTabBorderColor(System.Drawing.Color.Red);
            this.soluTab.SetTabBorderColor(System.Drawing.Color.Red);
            this.soluTab.UseVisualStyleBackColor = true;
            // 
            // slide
            // 
            this.slide.AutoScroll = true;
            this.slide.BackColor = System.Drawing.Color.White;
            this.slide.DrawBottomLine = true;
            this.slide.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.slide.DrawLeftLine = true;
            this.slide.DrawRightLine = true;
            this.slide.DrawTopLine = true;
            this.slide.ShowBorder = false;
            this.slide.BorderWidth = 2;
            this.slide.BottomSpacing = 0;
            this.slide.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slide.LeftSpacing = 9;
            this.slide.Location = new System.Drawing.Point(3, 3);
            this.slide.Margin = new System.Windows.Forms.Padding(0);
            this.slide.ExclusiveSelection = false;
            this.slide.Name = Resources3.StringTable.GetString2(179560);
            this.slide.BottomBorderOffset = 0;
            this.slide.RightBorderOffset = 0;
            this.slide.RightSpacing = 1;
            this.slide.Size = new System.Drawing.Size(443, 471);
            this.slide.TabIndex = 3;
            this.slide.TopSpacing = 8;
            // 
            // groupAnimTab
            // 
            this.groupAnimTab.Controls.Add(this.listLayout);
            this.groupAnimTab.Location = new System.Drawing.Point(4, 34);
            this.groupAnimTab.Margin = new System.Windows.Forms.Padding(0);
            this.groupAnimTab.Name = "OtNtbrKnnrT";
            this.groupAnimTab.SetTabImage(null);
            this.groupAnimTab.SetSelectedTabImage(null);
            this.groupAnimTab.Size = new System.Drawing.Size(449, 477);
            this.groupAnimTab.TabIndex = 6;
            this.groupAnimTab.Text = "hIotbDEgWhG";
            this.groupAnimTab.SetTabBackColor(System.Drawing.Color.Black);
            this.groupAnimTab.ApplyTabBorderColor(System.Drawing.Color.Red);
            this.groupAnimTab.SetTabBorderColor(System.Drawing.Color.Red);
            this.groupAnimTab.UseVisualStyleBackColor = true;
            // 
            // listLayout
            // 
            this.listLayout.ColumnCount = 1;
            this.listLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.listLayout.Controls.Add(this.animationPanel, 0, 1);
            this.listLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listLayout.Location = new System.Drawing.Point(0, 0);
            this.listLayout.Margin = new System.Windows.Forms.Padding(0);
            this.listLayout.Name = "FrVtbVfPqfu";
            this.listLayout.RowCount = 2;
            this.listLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.listLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.listLayout.Size = new System.Drawing.Size(449, 477);
            this.listLayout.TabIndex = 2;
            // 
            // animationPanel
            // 
            this.animationPanel.AutoScroll = true;
            this.animationPanel.BackColor = System.Drawing.Color.White;
            this.animationPanel.DrawBottomLine = true;
            this.animationPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.animationPanel.DrawLeftLine = true;
            this.animationPanel.DrawRightLine = true;
            this.animationPanel.DrawTopLine = true;
            this.animationPanel.ShowBorder = false;
            this.animationPanel.BorderWidth = 2;
            this.animationPanel.BottomSpacing = 0;
            this.animationPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.animationPanel.LeftSpacing = 9;
            this.animationPanel.Location = new System.Drawing.Point(0, 2);
            this.animationPanel.Margin = new System.Windows.Forms.Padding(0);
            this.animationPanel.ExclusiveSelection = false;
            this.animationPanel.Name = Resources3.StringTable.GetString2(179708);
            this.animationPanel.BottomBorderOffset = 0;
            this.animationPanel.RightBorderOffset = 0;
            this.animationPanel.RightSpacing = 1;
            this.animationPanel.Size = new System.Drawing.Size(449, 475);
            this.animationPanel.TabIndex = 2;
            this.animationPanel.TopSpacing = 8;
            // 
            // animSetTab
            // 
            this.animSetTab.BackColor = System.Drawing.Color.Transparent;
            this.animSetTab.Controls.Add(this.summaryLayout);
            this.animSetTab.Location = new System.Drawing.Point(4, 34);
            this.animSetTab.Margin = new System.Windows.Forms.Padding(0);
            this.animSetTab.Name = "lFltbJyrbIo";
            this.animSetTab.SetTabImage(null);
            this.animSetTab.SetSelectedTabImage(null);
            this.animSetTab.Size = new System.Drawing.Size(449, 477);
            this.animSetTab.TabIndex = 1;
            this.animSetTab.Text = "Evgf4est094";
            this.animSetTab.SetTabBackColor(System.Drawing.Color.Black);
            this.animSetTab.ApplyTabBorderColor(System.Drawing.Color.Red);
            this.animSetTab.SetTabBorderColor(System.Drawing.Color.Red);
            this.animSetTab.ToolTipText = Resources3.StringTable.GetString2(179806);
            // 
            // summaryLayout
            // 
            this.summaryLayout.ColumnCount = 1;
            this.summaryLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.summaryLayout.Controls.Add(this.animSetPanel, 0, 1);
            this.summaryLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.summaryLayout.Location = new System.Drawing.Point(0, 0);
            this.summaryLayout.Margin = new System.Windows.Forms.Padding(0);
            this.summaryLayout.Name = "LG6tbv9MRMV";
            this.summaryLayout.RowCount = 2;
            this.summaryLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.summaryLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.summaryLayout.Size = new System.Drawing.Size(449, 477);
            this.summaryLayout.TabIndex = 1;
            // 
            // animSetPanel
            // 
            this.animSetPanel.AutoScroll = true;
            this.animSetPanel.BackColor = System.Drawing.Color.White;
            this.animSetPanel.DrawBottomLine = true;
            this.animSetPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.animSetPanel.DrawLeftLine = true;
            this.animSetPanel.DrawRightLine = true;
            this.animSetPanel.DrawTopLine = true;
            this.animSetPanel.ShowBorder = false;
            this.animSetPanel.BorderWidth = 2;
            this.animSetPanel.BottomSpacing = 0;
            this.animSetPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.animSetPanel.LeftSpacing = 9;
            this.animSetPanel.Location = new System.Drawing.Point(0, 2);
            this.animSetPanel.Margin = new System.Windows.Forms.Padding(0);
            this.animSetPanel.ExclusiveSelection = false;
            this.animSetPanel.Name = Resources3.StringTable.GetString2(179862);
            this.animSetPanel.BottomBorderOffset = 0;
            this.animSetPanel.RightBorderOffset = 0;
            this.animSetPanel.RightSpacing = 1;
            this.animSetPanel.Size = new System.Drawing.Size(449, 475);
            this.animSetPanel.TabIndex = 2;
            this.animSetPanel.TopSpacing = 8;
            // 
            // fourthCell
            // 
            this.fourthCell.BackColor = System.Drawing.Color.Transparent;
            this.fourthCell.Controls.Add(this.footerLayout);
            this.fourthCell.Location = new System.Drawing.Point(4, 34);
            this.fourthCell.Name = "m6NtbA5JMCc";
            this.fourthCell.Padding = new System.Windows.Forms.Padding(3);
            this.fourthCell.SetTabImage(null);
            this.fourthCell.SetSelectedTabImage(null);
            this.fourthCell.Size = new System.Drawing.Size(449, 477);
            this.fourthCell.TabIndex = 3;
            this.fourthCell.Text = "hIotbDEgWhG";
            this.fourthCell.SetTabBackColor(System.Drawing.Color.Black);
            this.fourthCell.ApplyTabBorderColor(System.Drawing.Color.Red);
            this.fourthCell.SetTabBorderColor(System.Drawing.Color.Red);
            // 
            // footerLayout
            // 
            this.footerLayout.ColumnCount = 1;
            this.footerLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.footerLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.footerLayout.Location = new System.Drawing.Point(3, 3);
            this.footerLayout.Name = "jsItbw2g2Ce9";
            this.footerLayout.RowCount = 2;
            this.footerLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.footerLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.footerLayout.Size = new System.Drawing.Size(443, 471);
            this.footerLayout.TabIndex = 2;
            // 
            // fifthCell
            // 
            this.fifthCell.BackColor = System.Drawing.Color.Transparent;
            this.fifthCell.Controls.Add(this.buttonLayout);
            this.fifthCell.Location = new System.Drawing.Point(4, 34);
            this.fifthCell.Name = Resources3.StringTable.GetString2(180028);
            this.fifthCell.SetTabImage(null);
            this.fifthCell.SetSelectedTabImage(null);
            this.fifthCell.Size = new System.Drawing.Size(449, 477);
            this.fifthCell.TabIndex = 2;
            this.fifthCell.Text = Resources3.StringTable.GetString2(180066);
            this.fifthCell.SetTabBackColor(System.Drawing.Color.Black);
            this.fifthCell.ApplyTabBorderColor(System.Drawing.Color.Red);
            this.fifthCell.SetTabBorderColor(System.Drawing.Color.Red);
            // 
            // buttonLayout
            // 
            this.buttonLayout.ColumnCount = 1;
            this.buttonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.buttonLayout.Controls.Add(this.buttonDisplay, 0, 1);
            this.buttonLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonLayout.Location = new System.Drawing.Point(0, 0);
            this.buttonLayout.Name = Resources3.StringTable.GetString2(180078);
            this.buttonLayout.RowCount = 2;
            this.buttonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.buttonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.buttonLayout.Size = new System.Drawing.Size(449, 477);
            this.buttonLayout.TabIndex = 1;
            // 
            // buttonDisplay
            // 
            this.buttonDisplay.AutoScroll = true;
            this.buttonDisplay.BackColor = System.Drawing.Color.White;
            this.buttonDisplay.DrawBottomLine = true;
            this.buttonDisplay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.buttonDisplay.DrawLeftLine = true;
            this.buttonDisplay.DrawRightLine = true;
            this.buttonDisplay.DrawTopLine = true;
            this.buttonDisplay.ShowBorder = false;
            this.buttonDisplay.BorderWidth = 2;
            this.buttonDisplay.BottomSpacing = 0;
            this.buttonDisplay.Controls.Add(this.headerDisplay);
            this.buttonDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonDisplay.LeftSpacing = 9;
            this.buttonDisplay.Location = new System.Drawing.Point(0, 2);
            this.buttonDisplay.Margin = new System.Windows.Forms.Padding(0);
            this.buttonDisplay.ExclusiveSelection = false;
            this.buttonDisplay.Name = Resources3.StringTable.GetString2(180124);
            this.buttonDisplay.BottomBorderOffset = 0;
            this.buttonDisplay.RightBorderOffset = 0;
            this.buttonDisplay.RightSpacing = 1;
            this.buttonDisplay.Size = new System.Drawing.Size(449, 475);
            this.buttonDisplay.TabIndex = 2;
            this.buttonDisplay.TopSpacing = 8;
            // 
            // headerDisplay
            // 
            this.headerDisplay.AutoScroll = true;
            this.headerDisplay.BackColor = System.Drawing.Color.White;
            this.headerDisplay.DrawBottomLine = true;
            this.headerDisplay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.headerDisplay.DrawLeftLine = true;
            this.headerDisplay.DrawRightLine = true;
            this.headerDisplay.DrawTopLine = true;
            this.headerDisplay.ShowBorder = false;
            this.headerDisplay.BorderWidth = 2;
            this.headerDisplay.BottomSpacing = 0;
            this.headerDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.headerDisplay.LeftSpacing = 9;
            this.headerDisplay.Location = new System.Drawing.Point(0, 0);
            this.headerDisplay.Margin = new System.Windows.Forms.Padding(0);
            this.headerDisplay.ExclusiveSelection = false;
            this.headerDisplay.Name = Resources3.StringTable.GetString2(180178);
            this.headerDisplay.BottomBorderOffset = 0;
            this.headerDisplay.RightBorderOffset = 0;
            this.headerDisplay.RightSpacing = 1;
            this.headerDisplay.Size = new System.Drawing.Size(449, 475);
            this.headerDisplay.TabIndex = 3;
            this.headerDisplay.TopSpacing = 8;
            // 
            // TextContextMenu
            // 
            this.TextContextMenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(74)))), ((int)(((byte)(38)))));
            this.TextContextMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.TextContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ItemEditMenu,
            this.ItemDeleteMenu,
            this.ItemCopyMenu,
            this.listSeparator,
            this.ItemGroupMenu});
            this.TextContextMenu.Name = "V9RtbKqe3xO";
            this.TextContextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.TextContextMenu.Size = new System.Drawing.Size(125, 98);
            this.TextContextMenu.Opened += new System.EventHandler(this.UpdateMenuTexts);
            // 
            // ItemEditMenu
            // 
            this.ItemEditMenu.AutoSize = false;
            this.ItemEditMenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(74)))), ((int)(((byte)(38)))));
            this.ItemEditMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ItemEditMenu.ForeColor = System.Drawing.Color.White;
            this.ItemEditMenu.Image = ((System.Drawing.Image)(resources.GetObject("nlGtbSbf2GV.Image")));
            this.ItemEditMenu.Name = "lBitbs5C224";
            this.ItemEditMenu.RightToLeftAutoMirrorImage = true;
            this.ItemEditMenu.Size = new System.Drawing.Size(120, 22);
            this.ItemEditMenu.Text = "syclIioKbXv";
            this.ItemEditMenu.Click += new System.EventHandler(this.OnNewTextAnimClick);
            // 
            // ItemDeleteMenu
            // 
            this.ItemDeleteMenu.AutoSize = false;
            this.ItemDeleteMenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(74)))), ((int)(((byte)(38)))));
            this.ItemDeleteMenu.ForeColor = System.Drawing.Color.White;
            this.ItemDeleteMenu.Image = ((System.Drawing.Image)(resources.GetObject("uOq3t0Bmv9v.Image")));
            this.ItemDeleteMenu.Name = "S1Ztbyehax7";
            this.ItemDeleteMenu.Size = new System.Drawing.Size(120, 22);
            this.ItemDeleteMenu.Text = "ZAWtbxOBlWT";
            this.ItemDeleteMenu.Click += new System.EventHandler(this.OnNewAnimSetClick);
            // 
            // ItemCopyMenu
            // 
            this.ItemCopyMenu.AutoSize = false;
            this.ItemCopyMenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(74)))), ((int)(((byte)(38)))));
            this.ItemCopyMenu.ForeColor = System.Drawing.Color.White;
            this.ItemCopyMenu.Image = ((System.Drawing.Image)(ImageResources.ImageResources2.LoadBitmap30()));
            this.ItemCopyMenu.Name = "dKbtbNjr8eY";
            this.ItemCopyMenu.Size = new System.Drawing.Size(124, 22);
            this.ItemCopyMenu.Text = "MDNtbgrmfDW";
            this.ItemCopyMenu.Click += new System.EventHandler(this.OnNewSoluClick);
            // 
            // listSeparator
            // 
            this.listSeparator.AutoSize = false;
            this.listSeparator.Name = "U8ytbKGXR8m";
            this.listSeparator.Size = new System.Drawing.Size(121, 6);
            // 
            // ItemGroupMenu
            // 
            this.ItemGroupMenu.AutoSize = false;
            this.ItemGroupMenu.ForeColor = System.Drawing.Color.White;
            this.ItemGroupMenu.Image = ((System.Drawing.Image)(ImageResources.ImageResources2.LoadBitmap26()));
            this.ItemGroupMenu.Name = "AIVtbQw3XfN";
            this.ItemGroupMenu.Size = new System.Drawing.Size(120, 22);
            this.ItemGroupMenu.Text = "KtYtbEaxNTk";
            this.ItemGroupMenu.Visible = false;
            this.ItemGroupMenu.Click += new System.EventHandler(this.EditSelectedItem);
            // 
            // ShapeContextMenu
            // 
            this.ShapeContextMenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(74)))), ((int)(((byte)(38)))));
            this.ShapeContextMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ShapeContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportMenuItem,
            this.panelItemEditMenu,
            this.groupAnimMenuItem,
            this.ShapeMenuSeparator,
            this.ShapeMenuDeleteItem,
            this.ShapeMenuEditItem});
            this.ShapeContextMenu.Name = "tlTtbMRXgRk";
            this.ShapeContextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.ShapeContextMenu.Size = new System.Drawing.Size(125, 120);
            // 
            // exportMenuItem
            // 
            this.exportMenuItem.AutoSize = false;
            this.exportMenuItem.ForeColor = System.Drawing.Color.White;
            this.exportMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(Resources3.StringTable.GetString2(180618))));
            this.exportMenuItem.Name = "rgXtbRmhVCe";
            this.exportMenuItem.Size = new System.Drawing.Size(120, 22);
            this.exportMenuItem.Text = "BnxtbNQWoLO";
            this.exportMenuItem.Click += new System.EventHandler(this.OnNewPathClick);
            // 
            // panelItemEditMenu
            // 
            this.panelItemEditMenu.AutoSize = false;
            this.panelItemEditMenu.ForeColor = System.Drawing.Color.White;
            this.panelItemEditMenu.Image = ((System.Drawing.Image)(resources.GetObject(Resources3.StringTable.GetString2(180712))));
            this.panelItemEditMenu.Name = "qwbtbgV66c3";
            this.panelItemEditMenu.Size = new System.Drawing.Size(120, 22);
            this.panelItemEditMenu.Text = "P92tbOdmoFh";
            this.panelItemEditMenu.Click += new System.EventHandler(this.OnNewAnimClick);
            // 
            // groupAnimMenuItem
            // 
            this.groupAnimMenuItem.AutoSize = false;
            this.groupAnimMenuItem.ForeColor = System.Drawing.Color.White;
            this.groupAnimMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(Resources3.StringTable.GetString2(180818))));
            this.groupAnimMenuItem.Name = "uZYtbrpK9D1";
            this.groupAnimMenuItem.Size = new System.Drawing.Size(120, 22);
            this.groupAnimMenuItem.Text = "HXetbRS4g02";
            this.groupAnimMenuItem.Click += new System.EventHandler(this.OnNewGroupAnimClick);
            // 
            // ShapeMenuSeparator
            // 
            this.ShapeMenuSeparator.Name = "U1qvE3I6KOi";
            this.ShapeMenuSeparator.Size = new System.Drawing.Size(121, 6);
            // 
            // ShapeMenuDeleteItem
            // 
            this.ShapeMenuDeleteItem.AutoSize = false;
            this.ShapeMenuDeleteItem.ForeColor = System.Drawing.Color.White;
            this.ShapeMenuDeleteItem.Image = ((System.Drawing.Image)(resources.GetObject(Resources3.StringTable.GetString2(180970))));
            this.ShapeMenuDeleteItem.Name = "rbetbsDuOWr";
            this.ShapeMenuDeleteItem.Size = new System.Drawing.Size(120, 22);
            this.ShapeMenuDeleteItem.Text = "O45tbnOls6M";
            // 
            // ShapeMenuEditItem
            // 
            this.ShapeMenuEditItem.AutoSize = false;
            this.ShapeMenuEditItem.ForeColor = System.Drawing.Color.White;
            this.ShapeMenuEditItem.Image = ((System.Drawing.Image)(resources.GetObject("HpQtbo9aPxX.Image")));
            this.ShapeMenuEditItem.Name = "HpQtbo9aPxX";
            this.ShapeMenuEditItem.Size = new System.Drawing.Size(120, 22);
            this.ShapeMenuEditItem.Text = "hkitbochLR4";
            // 
            // PathContextMenu
            // 
            this.PathContextMenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(74)))), ((int)(((byte)(38)))));
            this.PathContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeExpandItem,
            this.treeCollapseItem,
            this.treeRenameItem,
            this.treeMoveItem,
            this.treeSeparator,
            this.toggleItem});
            this.PathContextMenu.Name = "Opztb30IuYU";
            this.PathContextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.PathContextMenu.Size = new System.Drawing.Size(137, 144);
            this.PathContextMenu.Opened += new System.EventHandler(this.UpdateToggleVisibility);
            // 
            // treeExpandItem
            // 
            this.treeExpandItem.AutoSize = false;
            this.treeExpandItem.ForeColor = System.Drawing.Color.White;
            this.treeExpandItem.Image = ((System.Drawing.Image)(ImageResources.ImageResources2.LoadBitmapResource18()));
            this.treeExpandItem.Name = "PErtbIdpB5y";
            this.treeExpandItem.Size = new System.Drawing.Size(170, 28);
            this.treeExpandItem.Text = "eqctbSHfpfe";
            this.treeExpandItem.Click += new System.EventHandler(this.OnLibraryTabChanged);
            // 
            // treeCollapseItem
            // 
            this.treeCollapseItem.AutoSize = false;
            this.treeCollapseItem.ForeColor = System.Drawing.Color.White;
            this.treeCollapseItem.Image = ((System.Drawing.Image)(ImageResources.ImageResources2.LoadCollapseBitmap()));
            this.treeCollapseItem.Name = "a2suECmsVNc";
            this.treeCollapseItem.Size = new System.Drawing.Size(170, 28);
            this.treeCollapseItem.Text = "ET5tbpSMVmr";
            this.treeCollapseItem.Click += new System.EventHandler(this.OnLibraryTabRefresh);
            // 
            // treeRenameItem
            // 
            this.treeRenameItem.AutoSize = false;
            this.treeRenameItem.ForeColor = System.Drawing.Color.White;
            this.treeRenameItem.Image = ((System.Drawing.Image)(ImageResources.ImageResources2.LoadBitmapResource23()));
            this.treeRenameItem.Name = "HTGtbkQho1n";
            this.treeRenameItem.Size = new System.Drawing.Size(170, 28);
            this.treeRenameItem.Text = "eD8tbfAr5LZ";
            this.treeRenameItem.Click += new System.EventHandler(this.OnRenameClick);
            // 
            // treeMoveItem
            // 
            this.treeMoveItem.AutoSize = false;
            this.treeMoveItem.ForeColor = System.Drawing.Color.White;
            this.treeMoveItem.Image = ((System.Drawing.Image)(ImageResources.ImageResources2.LoadBitmapResource22()));
            this.treeMoveItem.Name = "vHNtbtykSzm";
            this.treeMoveItem.Size = new System.Drawing.Size(170, 28);
            this.treeMoveItem.Text = "VP6tb8cvgxJ";
            this.treeMoveItem.Click += new System.EventHandler(this.OnReloadRequested);
            // 
            // treeSeparator
            // 
            this.treeSeparator.Name = "IwltbvHCnwv";
            this.treeSeparator.Size = new System.Drawing.Size(133, 6);
            // 
            // toggleItem
            // 
            this.toggleItem.Checked = true;
            this.toggleItem.CheckOnClick = true;
            this.toggleItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toggleItem.ForeColor = System.Drawing.Color.White;
            this.toggleItem.Name = "qzQtbOR7lCQ";
            this.toggleItem.Size = new System.Drawing.Size(136, 22);
            this.toggleItem.Text = "LeatbrtGZQ7";
            this.toggleItem.CheckedChanged += new System.EventHandler(this.OnToggleChecked);
            // 
            // AnimationLibraryPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rootLayout);
            this.Name = "SEL7bfYSykIypceI9G";
            this.Size = new System.Drawing.Size(457, 517);
            this.rootLayout.ResumeLayout(false);
            this.libraryTabs.ResumeLayout(false);
            this.animTab.ResumeLayout(false);
            this.detailsLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.animPanel)).EndInit();
            this.pathTab.ResumeLayout(false);
            this.valueLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pathPanel)).EndInit();
            this.textAnimTab.ResumeLayout(false);
            this.footnoteLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textAnimPanel)).EndInit();
            this.soluTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.slide)).EndInit();
            this.groupAnimTab.ResumeLayout(false);
            this.listLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.animationPanel)).EndInit();
            this.animSetTab.ResumeLayout(false);
            this.summaryLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.animSetPanel)).EndInit();
            this.fourthCell.ResumeLayout(false);
            this.fifthCell.ResumeLayout(false);
            this.buttonLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.buttonDisplay)).EndInit();
            this.buttonDisplay.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.headerDisplay)).EndInit();
            this.TextContextMenu.ResumeLayout(false);
            this.ShapeContextMenu.ResumeLayout(false);
            this.PathContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel rootLayout;
        private System.Windows.Forms.TableLayoutPanel detailsLayout;
        private System.Windows.Forms.TableLayoutPanel valueLayout;
        private System.Windows.Forms.TableLayoutPanel footnoteLayout;
        private System.Windows.Forms.TableLayoutPanel listLayout;
        private System.Windows.Forms.TableLayoutPanel summaryLayout;
        private System.Windows.Forms.TableLayoutPanel footerLayout;
        private System.Windows.Forms.TableLayoutPanel buttonLayout;
        private System.Windows.Forms.ToolStripMenuItem ItemEditMenu;
        private System.Windows.Forms.ToolStripMenuItem ItemDeleteMenu;
        private System.Windows.Forms.ToolStripMenuItem ItemCopyMenu;
        private System.Windows.Forms.ToolStripSeparator listSeparator;
        private System.Windows.Forms.ToolStripMenuItem ItemGroupMenu;
        private System.Windows.Forms.ToolStripMenuItem exportMenuItem;
        private System.Windows.Forms.ToolStripMenuItem panelItemEditMenu;
        private System.Windows.Forms.ToolStripMenuItem groupAnimMenuItem;
        private System.Windows.Forms.ToolStripMenuItem treeExpandItem;
        private System.Windows.Forms.ToolStripMenuItem treeCollapseItem;
        private System.Windows.Forms.ToolStripMenuItem treeRenameItem;
        private System.Windows.Forms.ToolStripMenuItem treeMoveItem;
        private System.Windows.Forms.ToolStripSeparator treeSeparator;
        private System.Windows.Forms.ToolStripMenuItem toggleItem;
    }
}
