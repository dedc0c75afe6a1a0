/*
 * Builds a two-tab about dialog on TitleBarForm. InitializeComponent lays out a basic page with
 * logo, version label and link label, and a help page with release notes and clickable images. The
 * constructor then fills in the version label from the update manager's manifest. Each click
 * handler records a usage event through UsageTracker before passing a fixed target to
 * Process.Start. The image buttons share one pair of hover handlers, and the icon click opens a
 * folder chosen by the held modifier key.
 */
using App.Common;
using Labels;
using PowerPointTools2;
using StyledTabControls;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Telemetry.Usage;

namespace AboutDialogs
{
    internal class AboutForm : TitleBarForm
    {
        /// <summary>
        /// InitializeComponent never assigns this, so Dispose skips it while it stays null.
        /// </summary>
        private IContainer components;
        private StyledTabControl mainTabControl;
        private TabPage basicTabPage;
        private TabPage versionInfoTabPage;
        private PictureBox iconPictureBox;
        private DefaultLabel versionInfoLabel;
        private LinkLabel homepageLinkLabel;
        private DefaultLabel productNameLabel;
        private Label updateTitleLabel1;
        private TaldeMex.QuickControl.PocketSimpleControl.PaRichTextBox updateTextBox1;
        private TaldeMex.QuickControl.PocketSimpleControl.PaRichTextBox updateTextBox3;
        private TaldeMex.QuickControl.PocketSimpleControl.PaRichTextBox updateTextBox2;
        private Label updateTitleLabel2;
        private Panel versionPanel;
        private TaldeMex.QuickControl.PocketSimpleControl.PaRichTextBox supportTextBox;
        private PictureBox collaborationQrCodePictureBox;
        private PictureBox warehouseQrCodePictureBox;
        private Label feedbackLabel;
        private PictureBox partnerPictureBox;
        private PictureBox qqPictureBox;
        private PictureBox afdianPictureBox;
        private PictureBox logoTitlePictureBox;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AboutForm()
        {
            // Runs before any control is built or any update service is queried.
            Bootstrap.StartupHelper.EnsureInitialized();
            // Must come before the lines below, since they set Text on controls that only exist
            // after this call.
            InitializeComponent();
            homepageLinkLabel.Text = RemoteConfig.SettingsLoader.GetHeaderLabel();
            UpdateService.UpdateManager updateManager = UpdateService.UpdateManager.GetInstance();
            UpdateService.UpdateManager.UpdateManifest manifest = updateManager.GetManifest();
            // Replaces the designer placeholder text with the manifest version followed by a
            // full-width colon.
            versionInfoLabel.Text = string.Format("{0}：", updateManager.GetManifestVersion());
            // With no manifest, the label keeps only that prefix and no tooltip is set on the
            // product label.
            if (manifest != null)
            {
                // The suffix is shown here only for mandatory manifests, and only when it is
                // non-empty.
                if (manifest.isMandatory && manifest.versionSuffix != "")
                {
                    DefaultLabel label = versionInfoLabel;
                    label.Text = label.Text + "  " + manifest.versionSuffix;
                }
                // Example: version "5.0", mandatory, suffix "beta" and display name "X" give "5.0：
                // beta  X".
                versionInfoLabel.Text += string.Format("  {0}", manifest.displayName);
                string versionSuffixText = "";
                if (manifest.versionSuffix != "")
                {
                    versionSuffixText = "  " + manifest.versionSuffix;
                }
                // "5.0" with suffix "beta" gives "5.0  beta"; with an empty suffix the result is
                // just "5.0".
                string versionText = manifest.versionString + versionSuffixText;
                string userName = PowerPointHelpers.GetInstance().GetUserName();
                // The marker is added only when the user name is non-empty and differs from
                // versionText, so an empty name never adds it.
                if (userName != "" && userName != versionText)
                {
                    versionInfoLabel.Text += "  (最新)";
                }
                HelpToolTip.SetToolTip(productNameLabel, "AnimationAssistant  https://video.example/space/100001");
            }
            // This is the final link text, and it is the same base path that
            // HomepageLinkLabel_LinkClicked opens.
            homepageLinkLabel.Text = Updater2.UpdateService2.GetInstance().GetBasePath();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HomepageLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The fourth argument differs in each click handler and tells the recorded events
            // apart.
            UsageTracker.GetInstance().Record("万用表", "高频消防无线网关", "协作中", "赞赏码");
            // Nothing catches errors here, so a failure inside Process.Start propagates, unlike in
            // Icon_Click.
            Process.Start(Updater2.UpdateService2.GetInstance().GetBasePath());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HomepageLinkLabel_MouseEnter(object sender, EventArgs e)
        {
            homepageLinkLabel.LinkColor = Color.Firebrick;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HomepageLinkLabel_MouseLeave(object sender, EventArgs e)
        {
            // Sets a fixed color on leave instead of restoring the LinkColor the designer
            // assigned.
            homepageLinkLabel.LinkColor = Color.FromArgb(255, 58, 24);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WarehouseQrCode_Click(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record("万用表", "高频消防无线网关", "协作中", "源码库");
            Process.Start("http://203.0.113.10/scanner/scanner下载/taldemex-grenade/tag_v5.4.1_busVersion5.7.3");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CollaborationQrCode_Click(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record("万用表", "高频消防无线网关", "协作中", "源码");
            Process.Start("http://203.0.113.10/scanner/scanner下载/协作");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Afdian_Click(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record("万用表", "高频消防无线网关", "协作中", "爱发电");
            Process.Start("https://sponsor.example/a/Animation-Assistant");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Partner_Click(object sender, EventArgs e)
        {
            // Uses different second and third keys from the other handlers, including an empty
            // third one.
            UsageTracker.GetInstance().Record("万用表", "无用键5", "", "云杉教程");
            Process.Start("https://www.partner.example/");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Qq_Click(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record("万用表", "高频消防无线网关", "协作中", "手游社区");
            Process.Start("https://community.example/starry");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PictureBox_MouseEnter(object sender, EventArgs e)
        {
            // Shared by the qq, afdian and partner boxes; any other sender type is ignored.
            if (sender is PictureBox)
            {
                PictureBox pictureBox = (PictureBox)sender;
                pictureBox.BackColor = Color.FromArgb(255, 245, 245);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PictureBox_MouseLeave(object sender, EventArgs e)
        {
            if (sender is PictureBox)
            {
                PictureBox pictureBox = (PictureBox)sender;
                // Transparent lets the page background show through again after the hover tint.
                pictureBox.BackColor = Color.Transparent;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Icon_Click(object sender, EventArgs e)
        {
            // An empty string means no modifier-selected folder has been chosen yet.
            string folderPath = "";
            // Any exception from path lookup or Process.Start is swallowed, so the click never
            // surfaces an error.
            try
            {
                // Control is tested first, so holding Ctrl and Shift together picks the local data
                // path.
                if (PowerPointHelpers.IsControlPressed())
                {
                    folderPath = PowerPointHelpers.GetInstance().GetLocalDataPath();
                }
                else if (PowerPointHelpers.IsShiftPressed())
                {
                    folderPath = PowerPointHelpers.GetInstance().GetCommonDataPath();
                }
                // Falls back to the config path when no modifier is held or the chosen folder does
                // not exist.
                if (folderPath == "" || !Directory.Exists(folderPath))
                {
                    folderPath = PowerPointHelpers.GetInstance().GetConfigPath();
                }
                // If the config path is also missing, the click does nothing.
                if (Directory.Exists(folderPath))
                {
                    Process.Start(folderPath);
                }
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not from the finalizer
            // path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Suspends layout and calls BeginInit on each container and picture box, sets all
        /// properties and event handlers, then resumes layout so it is computed once; the
        /// constructor depends on this having run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(AboutForm));
            mainTabControl = new StyledTabControl();
            basicTabPage = new TabPage();
            logoTitlePictureBox = new PictureBox();
            homepageLinkLabel = new LinkLabel();
            productNameLabel = new DefaultLabel();
            versionInfoLabel = new DefaultLabel();
            iconPictureBox = new PictureBox();
            versionInfoTabPage = new TabPage();
            versionPanel = new Panel();
            qqPictureBox = new PictureBox();
            afdianPictureBox = new PictureBox();
            partnerPictureBox = new PictureBox();
            collaborationQrCodePictureBox = new PictureBox();
            warehouseQrCodePictureBox = new PictureBox();
            supportTextBox = new TaldeMex.QuickControl.PocketSimpleControl.PaRichTextBox();
            updateTextBox3 = new TaldeMex.QuickControl.PocketSimpleControl.PaRichTextBox();
            feedbackLabel = new Label();
            updateTitleLabel2 = new Label();
            updateTextBox2 = new TaldeMex.QuickControl.PocketSimpleControl.PaRichTextBox();
            updateTextBox1 = new TaldeMex.QuickControl.PocketSimpleControl.PaRichTextBox();
            updateTitleLabel1 = new Label();
            mainTabControl.SuspendLayout();
            basicTabPage.SuspendLayout();
            ((ISupportInitialize)logoTitlePictureBox).BeginInit();
            ((ISupportInitialize)iconPictureBox).BeginInit();
            versionInfoTabPage.SuspendLayout();
            versionPanel.SuspendLayout();
            ((ISupportInitialize)qqPictureBox).BeginInit();
            ((ISupportInitialize)afdianPictureBox).BeginInit();
            ((ISupportInitialize)partnerPictureBox).BeginInit();
            ((ISupportInitialize)collaborationQrCodePictureBox).BeginInit();
            ((ISupportInitialize)warehouseQrCodePictureBox).BeginInit();
            SuspendLayout();
            ExitButton.FlatAppearance.BorderColor = Color.White;
            ExitButton.FlatAppearance.BorderSize = 0;
            ExitButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
            ExitButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
            mainTabControl.AutoAdjustWidth = true;
            mainTabControl.Controls.Add(basicTabPage);
            mainTabControl.Controls.Add(versionInfoTabPage);
            mainTabControl.DrawMode = TabDrawMode.OwnerDrawFixed;
            mainTabControl.Font = new Font("微软雅黑", 15f, FontStyle.Bold);
            mainTabControl.ImeMode = ImeMode.NoControl;
            mainTabControl.ItemSize = new Size(120, 37);
            mainTabControl.SetItemOffset(0);
            mainTabControl.SetLeftPadding(0);
            mainTabControl.Location = new Point(6, 49);
            mainTabControl.MinItemWidth = 40;
            mainTabControl.Name = "mainTabControl";
            mainTabControl.Padding = new Point(0, 3);
            mainTabControl.SelectedIndex = 0;
            mainTabControl.SelectedTabFont = new Font("微软雅黑", 15f, FontStyle.Bold);
            mainTabControl.ShowBorder = false;
            mainTabControl.Size = new Size(650, 310);
            mainTabControl.SizeMode = TabSizeMode.Fixed;
            mainTabControl.BottomBorderColor = Color.FromArgb(235, 91, 47);
            mainTabControl.BottomBorderLeftMargin = 30;
            mainTabControl.BottomBorderWidth = 0;
            mainTabControl.BottomBorderRightMargin = 0;
            mainTabControl.ItemsSelectable = false;
            mainTabControl.ControlBackColor = Color.White;
            mainTabControl.SeparatorColor = Color.FromArgb(235, 91, 47);
            mainTabControl.TabIndex = 1;
            mainTabControl.ItemBorderColor = Color.Black;
            mainTabControl.SelectedItemBorderColor = Color.Black;
            mainTabControl.SeparatorMargin = 7;
            mainTabControl.ShowBottomBorder = true;
            mainTabControl.ShowItems = true;
            mainTabControl.ShowSelectionLine = false;
            mainTabControl.SelectionLineColor = Color.FromArgb(235, 91, 47);
            mainTabControl.ShowCenterLine = false;
            mainTabControl.SeparatorWidth = 2f;
            mainTabControl.TagBackColor = Color.White;
            mainTabControl.TagSelectedBackColor = Color.FromArgb(235, 91, 47);
            mainTabControl.TagSelectedTextColor = Color.FromArgb(235, 91, 47);
            mainTabControl.TagTextColor = Color.FromArgb(166, 166, 166);
            mainTabControl.TabPageLineLeftMargin = 20;
            mainTabControl.TabPageLineRightMargin = 5;
            mainTabControl.TabPageLineColor = Color.White;
            mainTabControl.TabPageLineWidth = 1;
            mainTabControl.TextSpacing = 6;
            basicTabPage.BackColor = Color.White;
            basicTabPage.Controls.Add(logoTitlePictureBox);
            basicTabPage.Controls.Add(homepageLinkLabel);
            basicTabPage.Controls.Add(productNameLabel);
            basicTabPage.Controls.Add(versionInfoLabel);
            basicTabPage.Controls.Add(iconPictureBox);
            basicTabPage.Location = new Point(4, 41);
            basicTabPage.Name = "basicTabPage";
            basicTabPage.Padding = new Padding(3);
            basicTabPage.Size = new Size(642, 265);
            basicTabPage.TabIndex = 0;
            basicTabPage.Text = "基本";
            logoTitlePictureBox.BackgroundImage = (Image)componentResourceManager.GetObject("H1ClpbyGL7.HAGyorEFf2E");
            logoTitlePictureBox.BackgroundImageLayout = ImageLayout.Zoom;
            logoTitlePictureBox.Location = new Point(134, 24);
            logoTitlePictureBox.Name = "logoTitlePb";
            logoTitlePictureBox.Size = new Size(502, 116);
            logoTitlePictureBox.TabIndex = 5;
            logoTitlePictureBox.TabStop = false;
            homepageLinkLabel.ActiveLinkColor = Color.FromArgb(235, 91, 47);
            homepageLinkLabel.AutoSize = true;
            homepageLinkLabel.Font = new Font("微软雅黑", 9f);
            homepageLinkLabel.LinkColor = Color.FromArgb(235, 91, 47);
            homepageLinkLabel.Location = new Point(80, 220);
            homepageLinkLabel.Name = "versionLabel";
            homepageLinkLabel.Size = new Size(121, 17);
            homepageLinkLabel.TabIndex = 4;
            homepageLinkLabel.TabStop = true;
            homepageLinkLabel.LinkClicked += HomepageLinkLabel_LinkClicked;
            homepageLinkLabel.MouseEnter += HomepageLinkLabel_MouseEnter;
            homepageLinkLabel.MouseLeave += HomepageLinkLabel_MouseLeave;
            productNameLabel.Font = new Font("微软雅黑", 9f);
            productNameLabel.ForeColor = Color.FromArgb(166, 166, 166);
            productNameLabel.Location = new Point(16, 221);
            productNameLabel.Name = "paRichTextBox3";
            productNameLabel.Size = new Size(68, 17);
            productNameLabel.TabIndex = 3;
            productNameLabel.Text = "AA助手";
            versionInfoLabel.Font = new Font("微软雅黑", 9f);
            versionInfoLabel.ForeColor = Color.FromArgb(166, 166, 166);
            versionInfoLabel.Location = new Point(16, 199);
            versionInfoLabel.Name = "paRichTextBox2";
            versionInfoLabel.Size = new Size(138, 17);
            versionInfoLabel.TabIndex = 2;
            versionInfoLabel.Text = "版本：V4.7.0(最新)";
            iconPictureBox.BackColor = Color.Transparent;
            iconPictureBox.BackgroundImage = (Image)App.Images.ImageResources2.Image57();
            iconPictureBox.BackgroundImageLayout = ImageLayout.Zoom;
            iconPictureBox.Cursor = Cursors.Hand;
            iconPictureBox.Location = new Point(16, 27);
            iconPictureBox.Name = "iconPb";
            iconPictureBox.Size = new Size(102, 102);
            iconPictureBox.TabIndex = 0;
            iconPictureBox.TabStop = false;
            iconPictureBox.Click += Icon_Click;
            versionInfoTabPage.BackColor = Color.White;
            versionInfoTabPage.Controls.Add(versionPanel);
            versionInfoTabPage.Location = new Point(4, 41);
            versionInfoTabPage.Margin = new Padding(0);
            versionInfoTabPage.Name = "versionInfoTabPage";
            versionInfoTabPage.Size = new Size(642, 265);
            versionInfoTabPage.TabIndex = 1;
            versionInfoTabPage.Text = "帮助";
            versionPanel.BackColor = Color.White;
            versionPanel.Controls.Add(qqPictureBox);
            versionPanel.Controls.Add(afdianPictureBox);
            versionPanel.Controls.Add(partnerPictureBox);
            versionPanel.Controls.Add(collaborationQrCodePictureBox);
            versionPanel.Controls.Add(warehouseQrCodePictureBox);
            versionPanel.Controls.Add(supportTextBox);
            versionPanel.Controls.Add(updateTextBox3);
            versionPanel.Controls.Add(feedbackLabel);
            versionPanel.Controls.Add(updateTitleLabel2);
            versionPanel.Controls.Add(updateTextBox2);
            versionPanel.Controls.Add(updateTextBox1);
            versionPanel.Controls.Add(updateTitleLabel1);
            versionPanel.Location = new Point(7, 5);
            versionPanel.Name = "VersionγTpanel";
            versionPanel.Size = new Size(632, 257);
            versionPanel.TabIndex = 2;
            qqPictureBox.BackgroundImage = (Image)ImageResources.ImageResources2.ribbon_logo_ok;
            qqPictureBox.BackgroundImageLayout = ImageLayout.Zoom;
            qqPictureBox.Cursor = Cursors.Hand;
            qqPictureBox.Location = new Point(167, 234);
            qqPictureBox.Name = "qqPb";
            qqPictureBox.Size = new Size(18, 18);
            qqPictureBox.TabIndex = 3;
            qqPictureBox.TabStop = false;
            HelpToolTip.SetToolTip(qqPictureBox, "点击加入Q群");
            qqPictureBox.Click += Qq_Click;
            qqPictureBox.MouseEnter += PictureBox_MouseEnter;
            qqPictureBox.MouseLeave += PictureBox_MouseLeave;
            afdianPictureBox.BackgroundImage = (Image)componentResourceManager.GetObject("v0hCYvrbftD.2qmQXWCqwlS");
            afdianPictureBox.BackgroundImageLayout = ImageLayout.Zoom;
            afdianPictureBox.Cursor = Cursors.Hand;
            afdianPictureBox.Location = new Point(83, 233);
            afdianPictureBox.Name = "afdianPb";
            afdianPictureBox.Size = new Size(50, 21);
            afdianPictureBox.TabIndex = 3;
            afdianPictureBox.TabStop = false;
            HelpToolTip.SetToolTip(afdianPictureBox, "爱发电");
            afdianPictureBox.Click += Afdian_Click;
            afdianPictureBox.MouseEnter += PictureBox_MouseEnter;
            afdianPictureBox.MouseLeave += PictureBox_MouseLeave;
            partnerPictureBox.BackgroundImage = (Image)ImageResources.ImageResources2.ribbon_logo_peltarel;
            partnerPictureBox.BackgroundImageLayout = ImageLayout.Zoom;
            partnerPictureBox.Cursor = Cursors.Hand;
            partnerPictureBox.Location = new Point(143, 234);
            partnerPictureBox.Name = "peltarelPb";
            partnerPictureBox.Size = new Size(18, 18);
            partnerPictureBox.TabIndex = 3;
            partnerPictureBox.TabStop = false;
            HelpToolTip.SetToolTip(partnerPictureBox, "云杉");
            partnerPictureBox.Click += Partner_Click;
            partnerPictureBox.MouseEnter += PictureBox_MouseEnter;
            partnerPictureBox.MouseLeave += PictureBox_MouseLeave;
            collaborationQrCodePictureBox.BackgroundImage = (Image)App.Images.ImageResources2.LoadBitmap35();
            collaborationQrCodePictureBox.BackgroundImageLayout = ImageLayout.Zoom;
            collaborationQrCodePictureBox.Location = new Point(535, 132);
            collaborationQrCodePictureBox.Name = "xieZuoqrcodePb";
            collaborationQrCodePictureBox.Size = new Size(92, 92);
            collaborationQrCodePictureBox.TabIndex = 2;
            collaborationQrCodePictureBox.TabStop = false;
            collaborationQrCodePictureBox.Click += CollaborationQrCode_Click;
            warehouseQrCodePictureBox.BackgroundImage = (Image)App.Images.ImageResources2.LoadBitmap36();
            warehouseQrCodePictureBox.BackgroundImageLayout = ImageLayout.Zoom;
            warehouseQrCodePictureBox.Location = new Point(431, 133);
            warehouseQrCodePictureBox.Name = "warehouseQrCodePb";
            warehouseQrCodePictureBox.Size = new Size(92, 92);
            warehouseQrCodePictureBox.TabIndex = 2;
            warehouseQrCodePictureBox.TabStop = false;
            warehouseQrCodePictureBox.Click += WarehouseQrCode_Click;
            supportTextBox.AutoScrollToEnd = false;
            supportTextBox.BackColor = Color.White;
            supportTextBox.BorderColor = Color.Gray;
            supportTextBox.BorderStyle = BorderStyle.None;
            supportTextBox.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            supportTextBox.ForeColor = Color.Gray;
            supportTextBox.Location = new Point(14, 177);
            supportTextBox.Name = "paRichTextBox1";
            supportTextBox.ReadOnly = true;
            supportTextBox.ScrollBars = RichTextBoxScrollBars.None;
            supportTextBox.Size = new Size(405, 44);
            supportTextBox.TabIndex = 1;
            supportTextBox.Text = "通过QQ群、网盘、爱发电、云杉订阅号来支持我们的项目发展；";
            supportTextBox.TitleColor = Color.Gray;
            supportTextBox.TitleFont = new Font("微软雅黑", 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
            supportTextBox.TitleSep = "：";
            updateTextBox3.AutoScrollToEnd = false;
            updateTextBox3.BackColor = Color.White;
            updateTextBox3.BorderColor = Color.Gray;
            updateTextBox3.BorderStyle = BorderStyle.None;
            updateTextBox3.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            updateTextBox3.ForeColor = Color.Gray;
            updateTextBox3.Location = new Point(12, 130);
            updateTextBox3.Name = "paRichTextBox3";
            updateTextBox3.ReadOnly = true;
            updateTextBox3.ScrollBars = RichTextBoxScrollBars.None;
            updateTextBox3.Size = new Size(405, 45);
            updateTextBox3.TabIndex = 1;
            updateTextBox3.Text = "1.增加导出动画类型NemesisQR;\n2.时间轴回退相关bug修复；";
            updateTextBox3.TitleColor = Color.Gray;
            updateTextBox3.TitleFont = new Font("微软雅黑", 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
            updateTextBox3.TitleSep = "：";
            feedbackLabel.AutoSize = true;
            feedbackLabel.BackColor = Color.White;
            feedbackLabel.Font = new Font("微软雅黑", 9.5f, FontStyle.Bold, GraphicsUnit.Point, 134);
            feedbackLabel.ForeColor = Color.DimGray;
            feedbackLabel.Location = new Point(10, 233);
            feedbackLabel.Name = "paLabel3";
            feedbackLabel.Size = new Size(74, 19);
            feedbackLabel.TabIndex = 0;
            feedbackLabel.Text = "咨询反馈：";
            updateTitleLabel2.AutoSize = true;
            updateTitleLabel2.BackColor = Color.White;
            updateTitleLabel2.Font = new Font("微软雅黑", 10.5f, FontStyle.Bold, GraphicsUnit.Point, 134);
            updateTitleLabel2.ForeColor = Color.FromArgb(235, 94, 71);
            updateTitleLabel2.Location = new Point(8, 108);
            updateTitleLabel2.Name = "paLabel2";
            updateTitleLabel2.Size = new Size(65, 19);
            updateTitleLabel2.TabIndex = 0;
            updateTitleLabel2.Text = "更新内容";
            updateTextBox2.AutoScrollToEnd = false;
            updateTextBox2.BackColor = Color.White;
            updateTextBox2.BorderColor = Color.Gray;
            updateTextBox2.BorderStyle = BorderStyle.None;
            updateTextBox2.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            updateTextBox2.ForeColor = Color.Gray;
            updateTextBox2.Location = new Point(12, 58);
            updateTextBox2.Name = "paRichTextBox2";
            updateTextBox2.ReadOnly = true;
            updateTextBox2.ScrollBars = RichTextBoxScrollBars.None;
            updateTextBox2.Size = new Size(497, 44);
            updateTextBox2.TabIndex = 1;
            updateTextBox2.Text = "增加时间轴参数联动、取消阴影、炸设计器调整为按base随机数，约束设辗；";
            updateTextBox2.TitleColor = Color.Gray;
            updateTextBox2.TitleFont = new Font("微软雅黑", 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
            updateTextBox2.TitleSep = "：";
            updateTextBox1.AutoScrollToEnd = false;
            updateTextBox1.BackColor = Color.White;
            updateTextBox1.BorderColor = Color.Gray;
            updateTextBox1.BorderStyle = BorderStyle.None;
            updateTextBox1.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            updateTextBox1.ForeColor = Color.Gray;
            updateTextBox1.Location = new Point(12, 34);
            updateTextBox1.Margin = new Padding(0);
            updateTextBox1.Name = "paRichTextBox";
            updateTextBox1.ReadOnly = true;
            updateTextBox1.ScrollBars = RichTextBoxScrollBars.None;
            updateTextBox1.Size = new Size(275, 21);
            updateTextBox1.TabIndex = 1;
            updateTextBox1.Text = "1.修复了关键值statuyayyTimeNs的bug";
            updateTextBox1.TitleColor = Color.Gray;
            updateTextBox1.TitleFont = new Font("微软雅黑", 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
            updateTextBox1.TitleSep = "：";
            updateTitleLabel1.AutoSize = true;
            updateTitleLabel1.BackColor = Color.White;
            updateTitleLabel1.Font = new Font("微软雅黑", 10.5f, FontStyle.Bold, GraphicsUnit.Point, 134);
            updateTitleLabel1.ForeColor = Color.FromArgb(235, 94, 71);
            updateTitleLabel1.Location = new Point(8, 13);
            updateTitleLabel1.Name = "paLabel1";
            updateTitleLabel1.Size = new Size(65, 19);
            updateTitleLabel1.TabIndex = 0;
            updateTitleLabel1.Text = "更新内容";
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            BackgroundImage = (Image)componentResourceManager.GetObject("Sky-background");
            ClientSize = new Size(668, 378);
            Controls.Add(mainTabControl);
            Location = new Point(0, 0);
            Name = "ヤiK4BQvζXxh3OEz1";
            Text = "万用表";
            TitleFont = new Font("微软雅黑", 13f, FontStyle.Regular, GraphicsUnit.Point, 134);
            Controls.SetChildIndex(mainTabControl, 0);
            mainTabControl.ResumeLayout(false);
            basicTabPage.ResumeLayout(false);
            basicTabPage.PerformLayout();
            ((ISupportInitialize)logoTitlePictureBox).EndInit();
            ((ISupportInitialize)iconPictureBox).EndInit();
            versionInfoTabPage.ResumeLayout(false);
            versionPanel.ResumeLayout(false);
            versionPanel.PerformLayout();
            ((ISupportInitialize)qqPictureBox).EndInit();
            ((ISupportInitialize)afdianPictureBox).EndInit();
            ((ISupportInitialize)partnerPictureBox).EndInit();
            ((ISupportInitialize)collaborationQrCodePictureBox).EndInit();
            ((ISupportInitialize)warehouseQrCodePictureBox).EndInit();
            ResumeLayout(false);
        }
    }
}
