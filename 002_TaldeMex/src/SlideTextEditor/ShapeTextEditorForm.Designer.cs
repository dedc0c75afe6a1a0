namespace SlideTextEditor
{
    partial class ShapeTextEditorForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// ContentPanel
        /// </summary>
        private App.ItemPanels.ItemPanel contentPanel;

        #region Coponent Property

        /// <summary>
        /// 素材容器
        /// </summary>
        private App.Layout.DesignPanel tlpMain;

        /// <summary>
        /// 素材列表边框
        /// </summary>
        private App.Layout.DesignPanel plContent;

        /// <summary>
        /// 输入文本编辑框
        /// </summary>
        private App.TextInput.PlaceholderTextBox inputText;

        /// <summary>
        /// 输入素材容器
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel contentPanel0;

        /// <summary>
        /// 输入容器面板
        /// </summary>
        private System.Windows.Forms.Panel inputTextPanel;

        /// <summary>
        /// 编辑文本框
        /// </summary>
        private App.TextInput.PlaceholderTextBox editText;

        /// <summary>
        /// 添加素材容器(文本图片...)
        /// </summary>
        private App.Layout.DesignPanel plAddContent;

        /// <summary>
        /// 添加按钮
        /// </summary>
        private ButtonControls2.StatefulButton picImageAdd;

        /// <summary>
        /// 本地图片按钮
        /// </summary>
        private ButtonControls2.StatefulButton picImageLocal;

        /// <summary>
        /// 当前页按钮
        /// </summary>
        private ButtonControls2.StatefulButton picCurrentPage;

        /// <summary>
        /// 序号按钮
        /// </summary>
        private ButtonControls2.StatefulButton picAddNumber;

        /// <summary>
        /// 清空按钮
        /// </summary>
        private App.Controls.RoundedButton picImageDel;
        private System.Windows.Forms.Label labContent;
        private System.Windows.Forms.Label labIllegal;
        /// <summary>
        /// 发布按钮
        /// </summary>
        private App.Controls.RoundedButton picPublish;
        private SyvoMex.AnimCheckBox chkBackgroundAuto;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private SyvoMex.AnimCheckBox chkSpecifyWidthHeight;

        #endregion

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SlideTextEditor.ShapeTextEditorForm));
            this.tlpMain = new App.Layout.DesignPanel();
            this.contentPanel0 = new System.Windows.Forms.TableLayoutPanel();
            this.inputText = new App.TextInput.PlaceholderTextBox();
            this.plAddContent = new App.Layout.DesignPanel();
            this.picImageAdd = new ButtonControls2.StatefulButton();
            this.inputTextPanel = new System.Windows.Forms.Panel();
            this.picImageLocal = new ButtonControls2.StatefulButton();
            this.picAddNumber = new ButtonControls2.StatefulButton();
            this.picCurrentPage = new ButtonControls2.StatefulButton();
            this.plContent = new App.Layout.DesignPanel();
            this.editText = new App.TextInput.PlaceholderTextBox();
            this.contentPanel = new App.ItemPanels.ItemPanel();
            this.picPublish = new App.Controls.RoundedButton();
            this.labContent = new System.Windows.Forms.Label();
            this.labIllegal = new System.Windows.Forms.Label();
            this.picImageDel = new App.Controls.RoundedButton();
            this.chkBackgroundAuto = new SyvoMex.AnimCheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.chkSpecifyWidthHeight = new SyvoMex.AnimCheckBox();
            this.tlpMain.SuspendLayout();
            this.contentPanel0.SuspendLayout();
            this.plAddContent.SuspendLayout();
            this.inputTextPanel.SuspendLayout();
            this.plContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPublish)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageDel)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.BackColor = System.Drawing.Color.White;
            this.tlpMain.DrawBottomLine = true;
            this.tlpMain.BorderColor = System.Drawing.Color.FromArgb(194, 194, 194);
            this.tlpMain.DrawLeftLine = true;
            this.tlpMain.DrawRightLine = true;
            this.tlpMain.DrawTopLine = true;
            this.tlpMain.ShowBorder = true;
            this.tlpMain.BorderWidth = 2;
            this.tlpMain.Controls.Add(this.contentPanel0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(330, 3);
            this.tlpMain.Name = Resources3.StringTable.GetString2(144194);
            this.tlpMain.BottomBorderOffset = 0;
            this.tlpMain.RightBorderOffset = 0;
            this.tlpMain.Padding = new System.Windows.Forms.Padding(1);
            this.tlpMain.Size = new System.Drawing.Size(302, 375);
            this.tlpMain.TabIndex = 51;
            // 
            // contentPanel0
            // 
            this.contentPanel0.ColumnCount = 1;
            this.contentPanel0.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.contentPanel0.Controls.Add(this.inputText, 0, 3);
            this.contentPanel0.Controls.Add(this.plAddContent, 0, 4);
            this.contentPanel0.Controls.Add(this.inputTextPanel, 0, 1);
            this.contentPanel0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel0.Location = new System.Drawing.Point(1, 1);
            this.contentPanel0.Margin = new System.Windows.Forms.Padding(0);
            this.contentPanel0.Name = Resources3.StringTable.GetString2(132414);
            this.contentPanel0.RowCount = 5;
            this.contentPanel0.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.contentPanel0.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.contentPanel0.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.contentPanel0.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.contentPanel0.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.contentPanel0.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.contentPanel0.Size = new System.Drawing.Size(300, 373);
            this.contentPanel0.TabIndex = 0;
            // 
            // inputText
            // 
            this.inputText.AcceptsReturn = true;
            this.inputText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.inputText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inputText.PlaceholderText = Resources3.StringTable.GetString2(197848);
            this.inputText.PlaceholderColor = System.Drawing.Color.LightGray;
            this.inputText.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.inputText.ForeColor = System.Drawing.Color.DimGray;
            this.inputText.ImeMode = System.Windows.Forms.ImeMode.On;
            this.inputText.Location = new System.Drawing.Point(0, 27);
            this.inputText.Margin = new System.Windows.Forms.Padding(0);
            this.inputText.Multiline = true;
            this.inputText.Name = Resources3.StringTable.GetString2(176122);
            this.inputText.ShowBorder = false;
            this.inputText.Size = new System.Drawing.Size(300, 315);
            this.inputText.TabIndex = 1;
            this.inputText.CenterVertically = false;
            this.inputText.AllowNewLine = false;
            this.inputText.AddEnterPressedHandler(new System.EventHandler(this.picText_Click));
            this.inputText.Enter += new System.EventHandler(this.inputText_Enter);
            this.inputText.MouseEnter += new System.EventHandler(this.inputText_MouseEnter);
            // 
            // plAddContent
            // 
            this.plAddContent.BackColor = System.Drawing.Color.White;
            this.plAddContent.DrawBottomLine = false;
            this.plAddContent.BorderColor = System.Drawing.Color.FromArgb(194, 194, 194);
            this.plAddContent.DrawLeftLine = false;
            this.plAddContent.DrawRightLine = false;
            this.plAddContent.DrawTopLine = true;
            this.plAddContent.ShowBorder = true;
            this.plAddContent.BorderWidth = 0;
            this.plAddContent.Controls.Add(this.picImageAdd);
            this.plAddContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plAddContent.Location = new System.Drawing.Point(0, 342);
            this.plAddContent.Margin = new System.Windows.Forms.Padding(0);
            this.plAddContent.Name = Resources3.StringTable.GetString2(149682);
            this.plAddContent.BottomBorderOffset = 0;
            this.plAddContent.RightBorderOffset = 0;
            this.plAddContent.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.plAddContent.Size = new System.Drawing.Size(300, 31);
            this.plAddContent.TabIndex = 51;
            // 
            // picImageAdd
            // 
            this.picImageAdd.BackColor = System.Drawing.Color.White;
            this.picImageAdd.BackgroundImage = App.Images.ImageResources2.GetImage032();
            this.picImageAdd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picImageAdd.DisabledImage = App.Images.ImageResources2.GetImage01();
            this.picImageAdd.HoverImage = App.Images.ImageResources2.GetImage022();
            this.picImageAdd.NormalImage = App.Images.ImageResources2.GetImage032();
            this.picImageAdd.PressedImage = App.Images.ImageResources2.GetImage04();
            this.picImageAdd.DisabledBorderColor = System.Drawing.Color.White;
            this.picImageAdd.DisabledBackColor = System.Drawing.Color.Transparent;
            this.picImageAdd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picImageAdd.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.picImageAdd.FlatAppearance.BorderSize = 0;
            this.picImageAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.picImageAdd.ForeColor = System.Drawing.Color.Transparent;
            this.picImageAdd.HoverBorderColor = System.Drawing.Color.White;
            this.picImageAdd.HoverBackColor = System.Drawing.Color.Transparent;
            this.picImageAdd.Location = new System.Drawing.Point(0, 1);
            this.picImageAdd.Margin = new System.Windows.Forms.Padding(0);
            this.picImageAdd.Name = Resources3.StringTable.GetString2(197892);
            this.picImageAdd.NormalBorderColor = System.Drawing.Color.White;
            this.picImageAdd.NormalBackColor = System.Drawing.Color.Transparent;
            this.picImageAdd.PressedBorderColor = System.Drawing.Color.White;
            this.picImageAdd.PressedBackColor = System.Drawing.Color.Transparent;
            this.picImageAdd.ShowBorder = false;
            this.picImageAdd.ShowBackColor = false;
            this.picImageAdd.Size = new System.Drawing.Size(300, 30);
            this.picImageAdd.TabIndex = 91;
            this.picImageAdd.UseVisualStyleBackColor = false;
            this.picImageAdd.Click += new System.EventHandler(this.picText_Click);
            // 
            // inputTextPanel
            // 
            this.inputTextPanel.Controls.Add(this.picImageLocal);
            this.inputTextPanel.Controls.Add(this.picAddNumber);
            this.inputTextPanel.Controls.Add(this.picCurrentPage);
            this.inputTextPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inputTextPanel.Location = new System.Drawing.Point(0, 4);
            this.inputTextPanel.Margin = new System.Windows.Forms.Padding(0);
            this.inputTextPanel.Name = Resources3.StringTable.GetString2(133030);
            this.inputTextPanel.Size = new System.Drawing.Size(300, 18);
            this.inputTextPanel.TabIndex = 52;
            // 
            // picImageLocal
            // 
            this.picImageLocal.BackColor = System.Drawing.Color.White;
            this.picImageLocal.BackgroundImage = App.Images.ImageResources2.GetBitmap61();
            this.picImageLocal.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picImageLocal.DisabledImage = null;
            this.picImageLocal.HoverImage = App.Images.ImageResources2.GetBitmap60();
            this.picImageLocal.NormalImage = App.Images.ImageResources2.GetBitmap61();
            this.picImageLocal.PressedImage = App.Images.ImageResources2.GetBitmap62();
            this.picImageLocal.DisabledBorderColor = System.Drawing.Color.White;
            this.picImageLocal.DisabledBackColor = System.Drawing.Color.Transparent;
            this.picImageLocal.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.picImageLocal.FlatAppearance.BorderSize = 0;
            this.picImageLocal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.picImageLocal.ForeColor = System.Drawing.Color.Transparent;
            this.picImageLocal.HoverBorderColor = System.Drawing.Color.White;
            this.picImageLocal.HoverBackColor = System.Drawing.Color.Transparent;
            this.picImageLocal.Location = new System.Drawing.Point(4, 0);
            this.picImageLocal.Margin = new System.Windows.Forms.Padding(0);
            this.picImageLocal.Name = Resources3.StringTable.GetString2(189016);
            this.picImageLocal.NormalBorderColor = System.Drawing.Color.White;
            this.picImageLocal.NormalBackColor = System.Drawing.Color.Transparent;
            this.picImageLocal.PressedBorderColor = System.Drawing.Color.White;
            this.picImageLocal.PressedBackColor = System.Drawing.Color.Transparent;
            this.picImageLocal.ShowBorder = false;
            this.picImageLocal.ShowBackColor = false;
            this.picImageLocal.Size = new System.Drawing.Size(18, 18);
            this.picImageLocal.TabIndex = 91;
            this.HelpToolTip.SetToolTip(this.picImageLocal, Resources3.StringTable.GetString2(189046));
            this.picImageLocal.UseVisualStyleBackColor = false;
            this.picImageLocal.Click += new System.EventHandler(this.picImageLocal_Click);
            // 
            // picAddNumber
            // 
            this.picAddNumber.BackColor = System.Drawing.Color.Transparent;
            this.picAddNumber.BackgroundImage = App.Images.ImageResources2.Image14();
            this.picAddNumber.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picAddNumber.DisabledImage = null;
            this.picAddNumber.HoverImage = App.Images.ImageResources2.Image15();
            this.picAddNumber.NormalImage = App.Images.ImageResources2.Image14();
            this.picAddNumber.PressedImage = App.Images.ImageResources2.Image15();
            this.picAddNumber.DisabledBorderColor = System.Drawing.Color.White;
            this.picAddNumber.DisabledBackColor = System.Drawing.Color.Transparent;
            this.picAddNumber.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.picAddNumber.FlatAppearance.BorderSize = 0;
            this.picAddNumber.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.picAddNumber.ForeColor = System.Drawing.Color.Transparent;
            this.picAddNumber.HoverBorderColor = System.Drawing.Color.White;
            this.picAddNumber.HoverBackColor = System.Drawing.Color.Transparent;
            this.picAddNumber.Location = new System.Drawing.Point(54, 0);
            this.picAddNumber.Margin = new System.Windows.Forms.Padding(0);
            this.picAddNumber.Name = Resources3.StringTable.GetString2(197928);
            this.picAddNumber.NormalBorderColor = System.Drawing.Color.White;
            this.picAddNumber.NormalBackColor = System.Drawing.Color.Transparent;
            this.picAddNumber.PressedBorderColor = System.Drawing.Color.White;
            this.picAddNumber.PressedBackColor = System.Drawing.Color.Transparent;
            this.picAddNumber.ShowBorder = false;
            this.picAddNumber.ShowBackColor = false;
            this.picAddNumber.Size = new System.Drawing.Size(18, 18);
            this.picAddNumber.TabIndex = 92;
            this.HelpToolTip.SetToolTip(this.picAddNumber, Resources3.StringTable.GetString2(197948));
            this.picAddNumber.UseVisualStyleBackColor = false;
            this.picAddNumber.Click += new System.EventHandler(this.picAddNumber_Click);
            // 
            // picCurrentPage
            // 
            this.picCurrentPage.BackColor = System.Drawing.Color.Transparent;
            this.picCurrentPage.BackgroundImage = App.Images.ImageResources2.ImageResource28();
            this.picCurrentPage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picCurrentPage.DisabledImage = null;
            this.picCurrentPage.HoverImage = App.Images.ImageResources2.ImageResource27();
            this.picCurrentPage.NormalImage = App.Images.ImageResources2.ImageResource28();
            this.picCurrentPage.PressedImage = App.Images.ImageResources2.ImageResource29();
            this.picCurrentPage.DisabledBorderColor = System.Drawing.Color.White;
            this.picCurrentPage.DisabledBackColor = System.Drawing.Color.Transparent;
            this.picCurrentPage.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.picCurrentPage.FlatAppearance.BorderSize = 0;
            this.picCurrentPage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.picCurrentPage.ForeColor = System.Drawing.Color.Transparent;
            this.picCurrentPage.HoverBorderColor = System.Drawing.Color.White;
            this.picCurrentPage.HoverBackColor = System.Drawing.Color.Transparent;
            this.picCurrentPage.Location = new System.Drawing.Point(29, 0);
            this.picCurrentPage.Margin = new System.Windows.Forms.Padding(0);
            this.picCurrentPage.Name = Resources3.StringTable.GetString2(188940);
            this.picCurrentPage.NormalBorderColor = System.Drawing.Color.White;
            this.picCurrentPage.NormalBackColor = System.Drawing.Color.Transparent;
            this.picCurrentPage.PressedBorderColor = System.Drawing.Color.White;
            this.picCurrentPage.PressedBackColor = System.Drawing.Color.Transparent;
            this.picCurrentPage.ShowBorder = false;
            this.picCurrentPage.ShowBackColor = false;
            this.picCurrentPage.Size = new System.Drawing.Size(18, 18);
            this.picCurrentPage.TabIndex = 92;
            this.HelpToolTip.SetToolTip(this.picCurrentPage, Resources3.StringTable.GetString2(188970));
            this.picCurrentPage.UseVisualStyleBackColor = false;
            this.picCurrentPage.Click += new System.EventHandler(this.picCurrentPage_Click);
            // 
            // plContent
            // 
            this.plContent.AutoSize = true;
            this.plContent.BackColor = System.Drawing.Color.White;
            this.plContent.DrawBottomLine = true;
            this.plContent.BorderColor = System.Drawing.Color.FromArgb(216, 216, 216);
            this.plContent.DrawLeftLine = true;
            this.plContent.DrawRightLine = true;
            this.plContent.DrawTopLine = true;
            this.plContent.ShowBorder = true;
            this.plContent.BorderWidth = 2;
            this.plContent.Controls.Add(this.editText);
            this.plContent.Controls.Add(this.contentPanel);
            this.plContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plContent.Location = new System.Drawing.Point(3, 3);
            this.plContent.Name = Resources3.StringTable.GetString2(198124);
            this.plContent.BottomBorderOffset = 0;
            this.plContent.RightBorderOffset = 0;
            this.plContent.Padding = new System.Windows.Forms.Padding(1);
            this.plContent.Size = new System.Drawing.Size(301, 375);
            this.plContent.TabIndex = 51;
            this.plContent.SizeChanged += new System.EventHandler(this.ResizeItemList);
            // 
            // editText
            // 
            this.editText.AcceptsReturn = true;
            this.editText.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.editText.BackColor = System.Drawing.Color.White;
            this.editText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.editText.PlaceholderText = Resources3.StringTable.GetString2(197848);
            this.editText.PlaceholderColor = System.Drawing.Color.DarkGray;
            this.editText.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.editText.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.editText.ImeMode = System.Windows.Forms.ImeMode.On;
            this.editText.Location = new System.Drawing.Point(3, 141);
            this.editText.Margin = new System.Windows.Forms.Padding(0);
            this.editText.Multiline = true;
            this.editText.Name = Resources3.StringTable.GetString2(198152);
            this.editText.ShowBorder = true;
            this.editText.Size = new System.Drawing.Size(297, 63);
            this.editText.TabIndex = 95;
            this.editText.CenterVertically = true;
            this.editText.Visible = false;
            this.editText.AllowNewLine = false;
            this.editText.AddEnterPressedHandler(new System.EventHandler(this.editText_Submit));
            this.editText.TextChanged += new System.EventHandler(this.editText_TextChanged);
            // 
            // contentPanel
            // 
            this.contentPanel.AutoScroll = true;
            this.contentPanel.BackColor = System.Drawing.Color.White;
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Location = new System.Drawing.Point(1, 1);
            this.contentPanel.Name = Resources3.StringTable.GetString2(198168);
            this.contentPanel.PanelColor = System.Drawing.Color.FromArgb(252, 252, 252);
            this.contentPanel.Size = new System.Drawing.Size(299, 373);
            this.contentPanel.TabIndex = 0;
            // 
            // picPublish
            // 
            this.picPublish.AutoSize = false;
            this.picPublish.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picPublish.BorderColor = System.Drawing.Color.FromArgb(235, 94, 71);
            this.picPublish.HoverBorderColor = System.Drawing.Color.FromArgb(255, 99, 71);
            this.picPublish.PressedBorderColor = System.Drawing.Color.FromArgb(222, 84, 61);
            this.picPublish.BorderWidth = 1;
            this.picPublish.FillColor = System.Drawing.Color.FromArgb(235, 94, 71);
            this.picPublish.ButtonFont = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.picPublish.DialogResult = System.Windows.Forms.DialogResult.None;
            this.picPublish.DisabledColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.picPublish.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.picPublish.ForeColor = System.Drawing.Color.White;
            this.picPublish.HoverColor = System.Drawing.Color.FromArgb(255, 99, 71);
            this.picPublish.Location = new System.Drawing.Point(549, 456);
            this.picPublish.Name = Resources3.StringTable.GetString2(142986);
            this.picPublish.PressedColor = System.Drawing.Color.FromArgb(222, 84, 61);
            this.picPublish.Radius = 2;
            this.picPublish.ShowBorder = false;
            this.picPublish.Size = new System.Drawing.Size(107, 32);
            this.picPublish.TabIndex = 52;
            this.picPublish.TabStop = false;
            this.picPublish.Text = Resources3.StringTable.GetString2(198220);
            this.picPublish.TextColor = System.Drawing.Color.White;
            this.picPublish.DisabledTextColor = System.Drawing.Color.Gray;
            this.picPublish.HoverTextColor = System.Drawing.Color.White;
            this.picPublish.Click += new System.EventHandler(this.picPublish_Click);
            // 
            // labContent
            // 
            this.labContent.AutoSize = true;
            this.labContent.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labContent.ForeColor = System.Drawing.Color.FromArgb(18, 18, 18);
            this.labContent.Location = new System.Drawing.Point(23, 43);
            this.labContent.Name = Resources3.StringTable.GetString2(146602);
            this.labContent.Size = new System.Drawing.Size(68, 20);
            this.labContent.TabIndex = 94;
            this.labContent.Text = Resources3.StringTable.GetString2(236624);
            // 
            // labIllegal
            // 
            this.labIllegal.AutoSize = true;
            this.labIllegal.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labIllegal.ForeColor = System.Drawing.Color.FromArgb(18, 18, 18);
            this.labIllegal.Location = new System.Drawing.Point(347, 43);
            this.labIllegal.Name = Resources3.StringTable.GetString2(146722);
            this.labIllegal.Size = new System.Drawing.Size(102, 20);
            this.labIllegal.TabIndex = 94;
            this.labIllegal.Text = Resources3.StringTable.GetString2(198200);
            // 
            // picImageDel
            // 
            this.picImageDel.AutoSize = false;
            this.picImageDel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picImageDel.BorderColor = System.Drawing.Color.FromArgb(194, 194, 194);
            this.picImageDel.HoverBorderColor = System.Drawing.Color.FromArgb(231, 110, 89);
            this.picImageDel.PressedBorderColor = System.Drawing.Color.FromArgb(231, 110, 89);
            this.picImageDel.BorderWidth = 1;
            this.picImageDel.FillColor = System.Drawing.Color.White;
            this.picImageDel.ButtonFont = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.picImageDel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.picImageDel.DisabledColor = System.Drawing.Color.FromArgb(246, 246, 246);
            this.picImageDel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.picImageDel.ForeColor = System.Drawing.Color.White;
            this.picImageDel.HoverColor = System.Drawing.Color.FromArgb(254, 244, 239);
            this.picImageDel.Location = new System.Drawing.Point(21, 462);
            this.picImageDel.Name = Resources3.StringTable.GetString2(198236);
            this.picImageDel.PressedColor = System.Drawing.Color.FromArgb(251, 211, 205);
            this.picImageDel.Radius = 0;
            this.picImageDel.ShowBorder = true;
            this.picImageDel.Size = new System.Drawing.Size(70, 24);
            this.picImageDel.TabIndex = 52;
            this.picImageDel.TabStop = false;
            this.picImageDel.Text = Resources3.StringTable.GetString2(198262);
            this.picImageDel.TextColor = System.Drawing.Color.FromArgb(18, 18, 18);
            this.picImageDel.DisabledTextColor = System.Drawing.Color.Gray;
            this.picImageDel.HoverTextColor = System.Drawing.Color.FromArgb(18, 18, 18);
            this.HelpToolTip.SetToolTip(this.picImageDel, Resources3.StringTable.GetString2(236638));
            this.picImageDel.Click += new System.EventHandler(this.picImageDel_Click);
            // 
            // chkBackgroundAuto
            // 
            this.chkBackgroundAuto.AutoSize = true;
            this.chkBackgroundAuto.BackColor = System.Drawing.Color.Transparent;
            this.chkBackgroundAuto.BindData = null;
            this.chkBackgroundAuto.BRectangle = true;
            this.chkBackgroundAuto.Checked = true;
            this.chkBackgroundAuto.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBackgroundAuto.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.chkBackgroundAuto.Location = new System.Drawing.Point(97, 465);
            this.chkBackgroundAuto.Name = Resources3.StringTable.GetString2(198040);
            this.chkBackgroundAuto.Size = new System.Drawing.Size(75, 21);
            this.chkBackgroundAuto.TabIndex = 95;
            this.chkBackgroundAuto.Text = Resources3.StringTable.GetString2(198074);
            this.HelpToolTip.SetToolTip(this.chkBackgroundAuto, Resources3.StringTable.GetString2(198086));
            this.chkBackgroundAuto.UseVisualStyleBackColor = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.plContent, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tlpMain, 2, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(21, 68);
            this.tableLayoutPanel1.Name = Resources3.StringTable.GetString2(229770);
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 381F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 381F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 381F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(635, 381);
            this.tableLayoutPanel1.TabIndex = 96;
            // 
            // chkSpecifyWidthHeight
            // 
            this.chkSpecifyWidthHeight.AutoSize = true;
            this.chkSpecifyWidthHeight.BackColor = System.Drawing.Color.Transparent;
            this.chkSpecifyWidthHeight.BindData = null;
            this.chkSpecifyWidthHeight.BRectangle = true;
            this.chkSpecifyWidthHeight.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.chkSpecifyWidthHeight.Location = new System.Drawing.Point(173, 465);
            this.chkSpecifyWidthHeight.Name = Resources3.StringTable.GetString2(198006);
            this.chkSpecifyWidthHeight.Size = new System.Drawing.Size(87, 21);
            this.chkSpecifyWidthHeight.TabIndex = 95;
            this.chkSpecifyWidthHeight.Text = Resources3.StringTable.GetString2(198026);
            this.chkSpecifyWidthHeight.UseVisualStyleBackColor = false;
            // 
            // ShapeTextEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(Resources3.StringTable.GetString2(182708))));
            this.ClientSize = new System.Drawing.Size(679, 503);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.chkSpecifyWidthHeight);
            this.Controls.Add(this.chkBackgroundAuto);
            this.Controls.Add(this.picImageDel);
            this.Controls.Add(this.picPublish);
            this.Controls.Add(this.labIllegal);
            this.Controls.Add(this.labContent);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = Resources3.StringTable.GetString2(236658);
            this.ShowRefreshButton = true;
            this.Text = Resources3.StringTable.GetString2(198220);
            this.TopMost = true;
            this.Load += new System.EventHandler(this.ShapeTextEditorForm_Load);
            this.VisibleChanged += new System.EventHandler(this.ShapeTextEditorForm_VisibleChanged);
            this.Enter += new System.EventHandler(this.inputText_MouseEnter);
            this.MouseEnter += new System.EventHandler(this.inputText_Enter);
            this.Controls.SetChildIndex(this.labContent, 0);
            this.Controls.SetChildIndex(this.labIllegal, 0);
            this.Controls.SetChildIndex(this.picPublish, 0);
            this.Controls.SetChildIndex(this.picImageDel, 0);
            this.Controls.SetChildIndex(this.chkBackgroundAuto, 0);
            this.Controls.SetChildIndex(this.chkSpecifyWidthHeight, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.tlpMain.ResumeLayout(false);
            this.contentPanel0.ResumeLayout(false);
            this.contentPanel0.PerformLayout();
            this.plAddContent.ResumeLayout(false);
            this.inputTextPanel.ResumeLayout(false);
            this.plContent.ResumeLayout(false);
            this.plContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPublish)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageDel)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
