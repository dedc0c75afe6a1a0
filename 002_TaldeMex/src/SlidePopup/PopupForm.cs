/*
 * Shows a borderless popup that describes one download task: an embedded browser page sized to the
 * browser control, the task's version, summary and save path, a close button and a download
 * button. The popup works with an OverlayForm passed in by the caller. The close button, a
 * finished download and loss of activation all dismiss it through that overlay's CloseOverlay. The
 * suppressed flag, set when a download starts, keeps the Deactivate handler from closing the
 * overlay while dialogs or the download window take focus. The download path checks the task's
 * Progress.Rule against the PowerPoint helper's state before it opens a modal DownloadForm.
 */
using DownloadForms;

using App.Animation.Shared;

using Resources3;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using MouseInput2;

using Overlay;

using PowerPointTools2;
using RemoteConfig;
using Layout;
using NativeAccessibility;
using Dialogs3;
using Telemetry.Usage;
using WebBrowserHost;
using ButtonControls2;


namespace SlidePopup
{
    using PowerPoint = Microsoft.Office.Interop.PowerPoint;

    /// <summary>
    /// ダウンロード項目の概要を表示するポップアップフォーム
    /// </summary>
    internal class PopupForm : Form
    {

        /// <summary>
        /// このポップアップを閉じるオーバーレイ
        /// </summary>
        private OverlayForm overlayForm;

        private string firstText;

        private string secondText;

        private string thirdText;

        private string fourthText;

        /// <summary>
        /// [Show]メソッドで設定される値
        /// </summary>
        private PowerPointHelpers.DownloadTask downloadTask;

        /// <summary>
        /// ダウンロード処理中は真にして、非アクティブ化で閉じないようにする
        /// </summary>
        private bool suppressed;

        /// <summary>
        /// 表示された直後はformがActive出ないので、チェックを行わない。
        /// </summary>
        private bool skipNextDeactivate;

        private IContainer components;
        private BrowserControl browser;
        private TableLayoutPanel outerLayout;
        private Panel contentPanel;
        private StatefulButton downloadButton;
        private Panel closePanel;
        private StatefulButton closeButton;
        private Label versionLabel;
        private Label summaryLabel;
        private PictureBox iconPicture;
        private Label savePathLabel;
        private TableLayoutPanel infoLayout;
        private Panel summaryPanel;
        private Panel versionPanel;
        private Panel iconPanel;
        private Panel savePathPanel;
        private ToolTip toolTip;

        /// <summary>
        /// The task must be non-null here, because its Tag, Version, Summary and SavePath are read
        /// directly; only downloadButton_Click guards against a null task.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PopupForm(OverlayForm overlay, PowerPointHelpers.DownloadTask task)
        {
            firstText = "";
            secondText = "";
            thirdText = "";
            fourthText = "";
            skipNextDeactivate = true;

            Icon = ImageResources.ImageResources2.LoadIconResource();

            InitializeComponent();

            // The scripting object is attached before NavigateTo, so it is already in place when
            // the page loads.
            var scriptingObject = new SyvoMex.PAHelperTool.ObjectForScripting();

            browser.ScriptingObject = scriptingObject;

            this.downloadTask = task;

            // The page URL carries the task's Tag and the browser's inner size; with the designer
            // size of 633x337, subtracting 6 gives 627x331, which ScaleIntToDpi then adjusts for
            // the screen DPI.
            var url = SettingsLoader.BuildRangeText(task.Tag, GeometryHelper.ScaleIntToDpi(browser.Width - 6),
                GeometryHelper.ScaleIntToDpi(browser.Height - 6));

            browser.NavigateTo(url);

            versionLabel.Text = task.Version;

            summaryLabel.Text = task.Summary;

            savePathLabel.Text = task.SavePath;

            toolTip.SetToolTip(this.closeButton, StringTable.GetString2(0x32A3C));

            this.overlayForm = overlay;

            // Reading Handle here creates the window, so CreateParams has already added 0x20000 to
            // the class style; these lines read the class style at index -26, clear that same bit
            // and write the result back.
            var style = NativeMethods.GetClassLong(this.Handle, -26);
            style &= ~0x20000;
            NativeMethods.SetClassLong(this.Handle, -26, style);
        }

        /// <summary>
        /// ドロップシャドウを付ける
        /// </summary>
        protected override CreateParams CreateParams
        {
            // Runs when the window handle is created; the class style from base.CreateParams is
            // ORed with CS_DROPSHADOW, and its other bits stay unchanged.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                const int CS_DROPSHADOW = 0x20000;
                var createParams = base.CreateParams;
                createParams.ClassStyle |= CS_DROPSHADOW;
                return createParams;
            }
        }

        /// <summary>
        /// 表示のとき、アクティブにしない。 
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            // Returning true keeps Show from taking focus, which is why skipNextDeactivate starts
            // out true.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 非アクティブ化で閉じないようにしているとき真を返す
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsSuppressed()
        {
            return suppressed;
        }

        /// <summary>
        /// 非アクティブ化で閉じないようにするかどうかを設定する
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetSuppressed(bool value)
        {
            suppressed = value;
        }

        /// <summary>
        /// [閉じる]
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void closeButton_Click(object sender, EventArgs e)
        {
            // The close button dismisses the popup through the overlay rather than by closing this
            // form, like the other dismissal paths.
            overlayForm.CloseOverlay();
        }

        /// <summary>
        /// [ダウンロード]
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void downloadButton_Click(object sender, EventArgs e)
        {
            // With a null task the click does nothing, and no usage is recorded.
            if (downloadTask == null)
            {
                return;
            }

            UsageTracker.GetInstance().Record(StringTable.GetString2(0x3E248),
                StringTable.GetString2(0x5776A),
                StringTable.GetString2(0xE19C),
                StringTable.GetString2(0x57774));

            // This is set before any dialog opens, so focus moving to the message boxes or the
            // modal DownloadForm does not make the Deactivate handler close the overlay.
            this.SetSuppressed(true);

            // presentation stays null when a new presentation has to be added, and that null later
            // skips the click into the window.
            PowerPoint.Presentation presentation = null;

            if(PowerPointHelpers.HasActivePresentation())
            {
                presentation = PowerPointHelpers.GetActivePresentation();
            }
            else
            {
                PowerPointHelpers.AddNewPresentation(true);
            }

            // The checks run in this order, so Rule 3 with state 0 gets this message rather than
            // the next one; with Rule 2 and state 1, both checks pass and the download window
            // opens.
            if(downloadTask.Progress.Rule >= 2 && (int)PowerPointHelpers.GetInstance().GetState() < 1)
            {
                if(MessageDisplay.Show2(StringTable.GetString2(0x1E21A), null, 
                    StringTable.GetString2(0xE5E4), 
                    MessageDisplay.MessageButtons.OK, 
                    false, true, 
                    StringTable.GetString2(0x1BC24), 
                    StringTable.GetString2(0xDA72), 
                    -1, false, 
                    StringTable.GetString2(0xDA6A),
                    false, MessageDisplay.MessageIcon.Information, string.Empty, false) == DialogResult.OK)
                {
                    PowerPointHelpers.GetInstance().SendUsageReport();
                }
                return;
            }

            // Rule 3 also needs state 2 or more and a positive error code; for example, state 2
            // with error code 0 fails the second condition and shows this message.
            if(downloadTask.Progress.Rule == 3)
            {
                if((int)PowerPointHelpers.GetInstance().GetState() < 2 || PowerPointHelpers.GetInstance().GetErrorCode() <= 0)
                {
                    if(MessageDisplay.Show2(StringTable.GetString2(0x57782), null, 
                        StringTable.GetString2(0xDA5E), 
                        MessageDisplay.MessageButtons.OK, 
                        true, true, 
                        StringTable.GetString2(0xDA6A), 
                        StringTable.GetString2(0xDA72), 
                        -1, false, 
                        StringTable.GetString2(0xDA6A),
                        false, MessageDisplay.MessageIcon.Information, string.Empty, false) == DialogResult.OK)
                    {
                        PowerPointHelpers.GetInstance().NotifyStartup();
                    }
                    return;
                }
            }

            // ShowModalWithHook blocks until the download window closes; only after that are the
            // overlay closed and PowerPoint activated.
            var downloadForm = new DownloadForm(this.downloadTask.Progress);
            downloadForm.ShowModalWithHook(null);
            overlayForm.CloseOverlay();

            PowerPointHelpers.GetPowerPointApp().Activate();

            // When a presentation was already active, a click is sent 40 pixels right of and 40
            // pixels below the top-left corner of the window whose rectangle GetWindowRect reads
            // from AnimationStore.CurrentAnimation.AppHandle.
            if (presentation != null)
            {
                // もとのpresentation
                NativeMethods.NativeRect rect;
                rect = new NativeMethods.NativeRect();

                NativeMethods.GetWindowRect(AnimationStore.CurrentAnimation.AppHandle, ref rect);

                MouseClicker.ClickAt(rect.Left + 40, rect.Top + 40);
            }
        }

        /// <summary>
        /// フォームがアクティブでなくなったとき、オーバーレイを閉じる
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PopupForm_Deactivate(object sender, EventArgs e)
        {
            try
            {
                // The first Deactivate is consumed and the flag cleared, so later Deactivate
                // events are checked normally.
                if(skipNextDeactivate)
                {
                    skipNextDeactivate = false;
                    return;
                }

                // The overlay closes only when neither this form nor the overlay has focus and no
                // download is under way; any exception from this check or from CloseOverlay is
                // swallowed.
                if(!this.Focused && !overlayForm.Focused && !IsSuppressed())
                {
                    this.overlayForm.CloseOverlay();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns the tooltip, before the base form is
        /// disposed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The outer 5x5 table centres the content: the absolute columns 654+12+28 leave
        /// 734-694=40, which splits into 20 on each side, and the absolute rows 28+12+471 leave 45.
        /// This places the close panel at (686,22) and the content at (20,62). The form's BackColor
        /// equals its TransparencyKey, so everything outside the white content panel and the close
        /// button is see-through.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            components = new Container();
            this.outerLayout = new TableLayoutPanel();
            this.contentPanel = new Panel();
            this.infoLayout = new TableLayoutPanel();
            this.summaryPanel = new Panel();
            this.summaryLabel = new Label();
            this.versionPanel = new Panel();
            this.versionLabel = new Label();
            this.iconPanel = new Panel();
            this.iconPicture = new PictureBox();
            this.savePathPanel = new Panel();
            this.savePathLabel = new Label();
            this.closeButton = new StatefulButton();
            this.browser = new BrowserControl();
            this.downloadButton = new StatefulButton();
            this.closePanel = new Panel();
            this.toolTip = new ToolTip(components);
            this.contentPanel.SuspendLayout();
            this.infoLayout.SuspendLayout();
            this.summaryPanel.SuspendLayout();
            this.versionPanel.SuspendLayout();
            this.iconPanel.SuspendLayout();
            ((ISupportInitialize)(this.iconPicture)).BeginInit();
            this.savePathPanel.SuspendLayout();
            this.outerLayout.SuspendLayout();
            this.closePanel.SuspendLayout();
            this.SuspendLayout();

            this.outerLayout.BackColor = Color.Transparent;
            this.outerLayout.ColumnCount = 5;
            this.outerLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.outerLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 654F));
            this.outerLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 12F));
            this.outerLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 28F));
            this.outerLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.outerLayout.Controls.Add(this.contentPanel, 1, 3);
            this.outerLayout.Controls.Add(this.closePanel, 3, 1);
            this.outerLayout.Location = new Point(0, 0);
            this.outerLayout.Margin = new Padding(0);
            this.outerLayout.Name = StringTable.GetString2(0x2053E);
            this.outerLayout.RowCount = 5;
            this.outerLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.outerLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.outerLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 12F));
            this.outerLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 471F));
            this.outerLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.outerLayout.Size = new Size(734, 556);
            this.outerLayout.TabIndex = 1;
            // 
            // contentPanel
            // 
            this.contentPanel.BackColor = Color.White;
            this.contentPanel.Controls.Add(this.infoLayout);
            this.contentPanel.Controls.Add(this.downloadButton);
            this.contentPanel.Controls.Add(this.browser);
            this.contentPanel.Dock = DockStyle.Fill;
            this.contentPanel.Location = new Point(20, 62);
            this.contentPanel.Margin = new Padding(0);
            this.contentPanel.Name = StringTable.GetString2(0x23D12);
            this.contentPanel.Size = new Size(654, 471);
            this.contentPanel.TabIndex = 0;
            // 
            // infoLayout
            // 
            this.infoLayout.ColumnCount = 6;
            this.infoLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            this.infoLayout.ColumnStyles.Add(new ColumnStyle());
            this.infoLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.infoLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40F));
            this.infoLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
            this.infoLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            this.infoLayout.Controls.Add(this.summaryPanel, 1, 0);
            this.infoLayout.Controls.Add(this.versionPanel, 2, 0);
            this.infoLayout.Controls.Add(this.iconPanel, 3, 0);
            this.infoLayout.Controls.Add(this.savePathPanel, 4, 0);
            this.infoLayout.Location = new Point(0, 366);
            this.infoLayout.Margin = new Padding(0);
            this.infoLayout.Name = StringTable.GetString2(0x20780);
            this.infoLayout.RowCount = 1;
            this.infoLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.infoLayout.Size = new Size(654, 27);
            this.infoLayout.TabIndex = 4;
            // 
            // summaryPanel
            // 
            this.summaryPanel.Controls.Add(this.summaryLabel);
            this.summaryPanel.Dock = DockStyle.Fill;
            this.summaryPanel.Location = new Point(10, 0);
            this.summaryPanel.Margin = new Padding(0);
            this.summaryPanel.Name = StringTable.GetString2(0x23C9A);
            this.summaryPanel.Size = new Size(90, 27);
            this.summaryPanel.TabIndex = 0;
            // 
            // summaryLabel
            // 
            this.summaryLabel.AutoSize = true;
            this.summaryLabel.Font = new Font(StringTable.GetString2(0x100D8), 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.summaryLabel.Location = new Point(3, 0);
            this.summaryLabel.Name = StringTable.GetString2(0x577B4);
            this.summaryLabel.Size = new Size(88, 26);
            this.summaryLabel.TabIndex = 2;
            this.summaryLabel.Text = StringTable.GetString2(0x1CB50);
            // 
            // versionPanel
            // 
            this.versionPanel.Controls.Add(this.versionLabel);
            this.versionPanel.Dock = DockStyle.Fill;
            this.versionPanel.Location = new Point(100, 0);
            this.versionPanel.Margin = new Padding(0);
            this.versionPanel.Name = StringTable.GetString2(0x271E8);
            this.versionPanel.Size = new Size(444, 27);
            this.versionPanel.TabIndex = 1;
            // 
            // versionLabel
            // 
            this.versionLabel.AutoSize = true;
            this.versionLabel.Font = new Font(StringTable.GetString2(0x100D8), 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.versionLabel.ForeColor = Color.Gray;
            this.versionLabel.Location = new Point(4, 0);
            this.versionLabel.Name = StringTable.GetString2(0x20454);
            this.versionLabel.Size = new Size(233, 26);
            this.versionLabel.TabIndex = 2;
            this.versionLabel.Text = StringTable.GetString2(0x577CE);
            // 
            // iconPanel
            // 
            this.iconPanel.Controls.Add(this.iconPicture);
            this.iconPanel.Dock = DockStyle.Fill;
            this.iconPanel.Location = new Point(544, 0);
            this.iconPanel.Margin = new Padding(0);
            this.iconPanel.Name = StringTable.GetString2(0x2720E);
            this.iconPanel.Size = new Size(40, 27);
            this.iconPanel.TabIndex = 2;
            // 
            // iconPicture
            // 
            this.iconPicture.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right));
            this.iconPicture.BackgroundImage = App.Images.ImageResources2.ImageResource50();
            this.iconPicture.BackgroundImageLayout = ImageLayout.Zoom;
            this.iconPicture.Location = new Point(3, 4);
            this.iconPicture.Name = StringTable.GetString2(0x2A38C);
            this.iconPicture.Size = new Size(34, 18);
            this.iconPicture.TabIndex = 3;
            this.iconPicture.TabStop = false;
            // 
            // savePathPanel
            // 
            this.savePathPanel.Controls.Add(this.savePathLabel);
            this.savePathPanel.Dock = DockStyle.Fill;
            this.savePathPanel.Location = new Point(584, 0);
            this.savePathPanel.Margin = new Padding(0);
            this.savePathPanel.Name = StringTable.GetString2(0x27142);
            this.savePathPanel.Size = new Size(60, 27);
            this.savePathPanel.TabIndex = 3;
            // 
            // savePathLabel
            // 
            this.savePathLabel.AutoSize = true;
            this.savePathLabel.Font = new Font(StringTable.GetString2(0x100D8), 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.savePathLabel.ForeColor = Color.Silver;
            this.savePathLabel.Location = new Point(0, 2);
            this.savePathLabel.Name = StringTable.GetString2(0x577EC);
            this.savePathLabel.Size = new Size(50, 22);
            this.savePathLabel.TabIndex = 2;
            this.savePathLabel.Text = StringTable.GetString2(0x57802);
            // 
            // downloadButton
            // 
            this.downloadButton.BackgroundImage = App.Images.ImageResources2.GetImage202();
            this.downloadButton.BackgroundImageLayout = ImageLayout.Zoom;
            this.downloadButton.DisabledImage = null;
            this.downloadButton.HoverImage = App.Images.ImageResources2.GetImage19();
            this.downloadButton.NormalImage = App.Images.ImageResources2.GetImage202();
            this.downloadButton.PressedImage = App.Images.ImageResources2.GetImage212();
            this.downloadButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.downloadButton.DisabledBorderColor = System.Drawing.Color.White;
            this.downloadButton.DisabledBackColor = System.Drawing.Color.Transparent;
            this.downloadButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.downloadButton.FlatAppearance.BorderSize = 0;
            this.downloadButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.downloadButton.ForeColor = Color.Transparent;
            this.downloadButton.HoverBorderColor = System.Drawing.Color.White;
            this.downloadButton.HoverBackColor = System.Drawing.Color.Transparent;
            this.downloadButton.Location = new System.Drawing.Point(146, 416);
            this.downloadButton.Name = StringTable.GetString2(0x5780E);
            this.downloadButton.NormalBorderColor = System.Drawing.Color.White;
            this.downloadButton.NormalBackColor = System.Drawing.Color.Transparent;
            this.downloadButton.PressedBorderColor = System.Drawing.Color.White;
            this.downloadButton.PressedBackColor = System.Drawing.Color.Transparent;
            this.downloadButton.ShowBorder = false;
            this.downloadButton.ShowBackColor = false;
            this.downloadButton.Size = new System.Drawing.Size(322, 48);
            this.downloadButton.TabIndex = 1;
            this.downloadButton.UseVisualStyleBackColor = true;
            this.downloadButton.Click += new System.EventHandler(this.downloadButton_Click);
            // 
            // browser
            // 
            this.browser.Location = new Point(10, 9);
            this.browser.Margin = new Padding(0);
            this.browser.Name = StringTable.GetString2(0x57828);
            this.browser.ScrollBarsEnabled = false;
            this.browser.Size = new Size(633, 337);
            this.browser.TabIndex = 0;
            this.browser.TabStop = false;
            // 
            // closePanel
            // 
            this.closePanel.BackColor = Color.Transparent;
            this.closePanel.Controls.Add(this.closeButton);
            this.closePanel.Dock = DockStyle.Fill;
            this.closePanel.Location = new Point(686, 22);
            this.closePanel.Margin = new Padding(0);
            this.closePanel.Name = StringTable.GetString2(0x207A6);
            this.closePanel.Padding = new Padding(1);
            this.closePanel.Size = new Size(28, 28);
            this.closePanel.TabIndex = 1;
            // 
            // closeButton
            // 
            this.closeButton.BackColor = Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))));
            this.closeButton.BackgroundImage = App.Images.ImageResources2.GetBitmap26();
            this.closeButton.BackgroundImageLayout = ImageLayout.Zoom;
            this.closeButton.DisabledImage = null;
            this.closeButton.HoverImage = App.Images.ImageResources2.GetBitmap26();
            this.closeButton.NormalImage = App.Images.ImageResources2.GetBitmap26();
            this.closeButton.PressedImage = App.Images.ImageResources2.GetBitmap26();
            this.closeButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.closeButton.DisabledBorderColor = System.Drawing.Color.White;
            this.closeButton.DisabledBackColor = System.Drawing.Color.Transparent;
            this.closeButton.Dock = DockStyle.Fill;
            this.closeButton.FlatAppearance.BorderColor = Color.LightGray;
            this.closeButton.FlatAppearance.BorderSize = 0;
            this.closeButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.closeButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(98)))), ((int)(((byte)(98)))));
            this.closeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.closeButton.ForeColor = Color.Transparent;
            this.closeButton.HoverBorderColor = System.Drawing.Color.White;
            this.closeButton.HoverBackColor = System.Drawing.Color.Transparent;
            this.closeButton.Location = new Point(1, 1);
            this.closeButton.Margin = new Padding(0);
            this.closeButton.Name = StringTable.GetString2(0x57844);
            this.closeButton.NormalBorderColor = System.Drawing.Color.White;
            this.closeButton.NormalBackColor = System.Drawing.Color.Transparent;
            this.closeButton.Padding = new Padding(1);
            this.closeButton.PressedBorderColor = System.Drawing.Color.White;
            this.closeButton.PressedBackColor = System.Drawing.Color.Transparent;
            this.closeButton.ShowBorder = false;
            this.closeButton.ShowBackColor = false;
            this.closeButton.Size = new Size(26, 26);
            this.closeButton.TabIndex = 0;
            this.closeButton.UseVisualStyleBackColor = false;
            this.closeButton.Click += new EventHandler(this.closeButton_Click);
            // 
            // PopupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.LightGray;
            this.ClientSize = new Size(734, 556);
            this.Controls.Add(this.outerLayout);
            this.ForeColor = Color.Black;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = StringTable.GetString2(0x57858);
            this.ShowInTaskbar = false;
            this.Text = StringTable.GetString2(0x57872);
            this.TransparencyKey = Color.LightGray;
            this.Deactivate += new EventHandler(this.PopupForm_Deactivate);
            this.outerLayout.ResumeLayout(false);
            this.contentPanel.ResumeLayout(false);
            this.infoLayout.ResumeLayout(false);
            this.summaryPanel.ResumeLayout(false);
            this.summaryPanel.PerformLayout();
            this.versionPanel.ResumeLayout(false);
            this.versionPanel.PerformLayout();
            this.iconPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.iconPicture)).EndInit();
            this.savePathPanel.ResumeLayout(false);
            this.savePathPanel.PerformLayout();
            this.closePanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
