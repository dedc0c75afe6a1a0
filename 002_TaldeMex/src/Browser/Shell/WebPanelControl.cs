/*
 * A WinForms panel that hosts a browser page and an import button. The constructor builds the
 * layout and hooks page-load completion. It then navigates to the start address, or to the
 * embedded page when there is no connection. Whenever a page finishes loading, the page's script
 * is told whether shapes are selected. The button applies an animation file to the current shapes
 * or slides, choosing the mode from the modifier keys, and then records usage. RenewUserInfo
 * reloads the start address.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using SyvoMex.PocketControls.PaButton;
using App.Layout;
using BrowserEvents;
using Bootstrap;
using Resources3;
using RemoteConfig;
using Downloads;
using WebBrowserHost;
using PowerPointTools2;
using ShapeArrangement;
using SlideAnimation;
using Telemetry.Usage;

namespace Browser.Shell
{
    /// <summary>
    /// 口袋动画 - 素材面板
    /// </summary>
    internal class WebPanelControl : Shared.Ui.BaseControl
    {
        /// <summary>
        /// 构造
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public WebPanelControl()
        {            
            // Runs before any child control is created and before any navigation starts.
            StartupHelper.EnsureInitialized();                        
            InitializeComponent();
            // Fires after every load, including reloads from RenewUserInfo, so the page always
            // gets the current selection state.
            webBrowser2.AddDocumentCompleted((sender, e) => { OnWebBrowserDocumentCompleted(); });
            webBrowser2.SetDownloadMark(StringTable.GetString2(72430));
            // Loading starts as soon as the panel is constructed.
            NavigateTo(GetStartUrl());
            SetHint(btnOpenFile, StringTable.GetString2(154514));
        }

        /// <summary>
        /// 获取起始页地址
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected string GetStartUrl()
        {
            // The start address is rebuilt on every call. Both the constructor and RenewUserInfo
            // pass it straight to NavigateTo.
            return SettingsLoader.BuildConditionalText(StringTable.GetString2(57762), "");
        }

        /// <summary>
        /// 打开页面，离线时显示内置页面
        /// </summary>
        /// <param name="url"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void NavigateTo(String url)
        {
            // An exception from the connectivity check or from navigation is not passed on. The
            // embedded page is loaded instead.
            try
            {
                if (FileDownloader.IsInternetConnected())
                {
                    webBrowser2.NavigateTo(url);
                }
                else
                {
                    webBrowser2.LoadEmbeddedPage();
                }
            }
            catch
            {
                webBrowser2.LoadEmbeddedPage();
            }
        }

        /// <summary>
        /// 导航出错时显示内置页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void OnNavigating(object sender, NavigateErrorEventArgs e)
        {
            BrowserControl web = sender as BrowserControl;
            if (web != null)
            {
                // Integer division gives the status class. For example, 404 / 100 = 4 and 503 /
                // 100 = 5, so any 4xx or 5xx status, or the one listed negative code, swaps in the
                // embedded page.
                var st= e.GetStatusCode() / 100;
                if(e.GetStatusCode() == -2146697211 || st == 4 || st == 5){
                    web.LoadEmbeddedPage();
                }
            }
            // Cancel is set for every error, even when the sender is not a BrowserControl or the
            // status did not match.
            e.Cancel = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnWebBrowserDocumentCompleted()
        {
            // The single boolean is passed to the page as the only script argument.
            bool hasShapes = PowerPointHelpers.HasSelectedShapes(null);
            this.InvokeScript(StringTable.GetString2(141700), hasShapes);            
        }

        /// <summary>
        /// 委托调用code
        /// </summary>
        /// <param name="code"></param>
        /// <param name="parms"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void InvokeScript(String code, params object[] parms)
        {
            try
            {
                // Any script failure is swallowed, so a page without the function does no harm.
                if(webBrowser2 != null) webBrowser2.InvokeScript(code, parms);
            }
            catch
            { }
        }

        /// <summary>
        /// 重新加载登录信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void RenewUserInfo()
        {
            base.RenewUserInfo();
            // Navigating again also fires document-completed, which resends the selection state.
            NavigateTo(GetStartUrl());
        }

        /// <summary>
        /// 导入动画文件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void button1_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = StringTable.GetString2(63474);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Because && binds tighter than ||, this is true when Shift is held. It is also
                // true when no shapes are selected but slides are selected and contain filled
                // shapes.
                var applyToFilled = PowerPointHelpers.IsShiftPressed() || !PowerPointHelpers.HasSelectedShapes(null) && PowerPointHelpers.HasSelectedSlides(null) && ShapeArranger.GetInstance().HasFilledShapesIn(PowerPointHelpers.GetSelectedSlides());
                // The fourth argument is true when Ctrl is held or no shapes are selected. The
                // eleventh argument becomes false when Alt is held.
                SlideAnimator.GetInstance().ApplyFromFile(dialog.FileName, 3, false, PowerPointHelpers.IsControlPressed() || !PowerPointHelpers.HasSelectedShapes(null), 0, 0, null, false, "", true, !PowerPointHelpers.IsAltPressed(), applyToFilled, true);
                // Recorded only when the dialog returns OK.
                UsageTracker.GetInstance().Record(StringTable.GetString2(154534), StringTable.GetString2(154542), StringTable.GetString2(72738), StringTable.GetString2(154552));
            }
        }

        /// <summary>
        /// 释放函数
        /// </summary>
        /// <param name="disposing"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose (bool disposing)
		{
			// InitializeComponent never assigns components, so this null check is what keeps
			// disposal from failing.
			if (disposing && (components != null))
			{
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

        /// <summary>
        /// 初始化组件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.tableMat = new System.Windows.Forms.TableLayoutPanel();
            this.tableAction = new System.Windows.Forms.TableLayoutPanel();
            this.btnOpenFile = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.panel1 = new App.Layout.DesignPanel();
            this.webBrowser2 = new WebBrowserHost.BrowserControl();
            this.tableMat.SuspendLayout();
            this.tableAction.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableMat
            // 
            this.tableMat.ColumnCount = 1;
            this.tableMat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableMat.Controls.Add(this.tableAction, 0, 2);
            this.tableMat.Controls.Add(this.panel1, 0, 0);
            this.tableMat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableMat.Location = new System.Drawing.Point(0, 0);
            this.tableMat.Margin = new System.Windows.Forms.Padding(0);
            this.tableMat.Name = StringTable.GetString2(132414);
            this.tableMat.RowCount = 4;
            this.tableMat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableMat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableMat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableMat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableMat.Size = new System.Drawing.Size(311, 416);
            this.tableMat.TabIndex = 0;
            // 
            // tableAction
            // 
            this.tableAction.ColumnCount = 3;
            this.tableAction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableAction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 97F));
            this.tableAction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableAction.Controls.Add(this.btnOpenFile, 1, 0);
            this.tableAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableAction.Location = new System.Drawing.Point(0, 388);
            this.tableAction.Margin = new System.Windows.Forms.Padding(0);
            this.tableAction.Name = StringTable.GetString2(132992);
            this.tableAction.RowCount = 1;
            this.tableAction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableAction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableAction.Size = new System.Drawing.Size(311, 20);
            this.tableAction.TabIndex = 0;
            // 
            // btnOpenFile
            // 
            this.btnOpenFile.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.WhiteBlack;
            this.btnOpenFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOpenFile.Location = new System.Drawing.Point(107, 0);
            this.btnOpenFile.Margin = new System.Windows.Forms.Padding(0);
            this.btnOpenFile.Name = StringTable.GetString2(154578);
            this.btnOpenFile.Size = new System.Drawing.Size(97, 20);
            this.btnOpenFile.TabIndex = 0;
            this.btnOpenFile.Text = StringTable.GetString2(154606);
            this.btnOpenFile.Click += new System.EventHandler(this.button1_Click);
            // 
            // panel1
            // 
            this.panel1.DrawBottomLine = true;
            this.panel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.panel1.DrawLeftLine = true;
            this.panel1.DrawRightLine = true;
            this.panel1.DrawTopLine = true;
            this.panel1.ShowBorder = false;
            this.panel1.BorderWidth = 2;
            this.panel1.Controls.Add(this.webBrowser2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Margin = new System.Windows.Forms.Padding(8, 8, 4, 0);
            this.panel1.Name = StringTable.GetString2(144194);
            this.panel1.BottomBorderOffset = 0;
            this.panel1.RightBorderOffset = 0;
            this.panel1.Size = new System.Drawing.Size(299, 372);
            this.panel1.TabIndex = 1;
            // 
            // webBrowser2
            // 
            this.webBrowser2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser2.Location = new System.Drawing.Point(0, 0);
            this.webBrowser2.Margin = new System.Windows.Forms.Padding(3, 3, 1, 3);
            this.webBrowser2.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser2.Name = StringTable.GetString2(152452);
            this.webBrowser2.ScriptErrorsSuppressed = true;
            this.webBrowser2.Size = new System.Drawing.Size(299, 372);
            this.webBrowser2.TabIndex = 0;
            // 
            // WebPanelControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableMat);
            this.Name = StringTable.GetString2(154618);
            this.Size = new System.Drawing.Size(311, 416);
            this.tableMat.ResumeLayout(false);
            this.tableAction.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableMat;
        private System.Windows.Forms.TableLayoutPanel tableAction;
        private SyvoMex.PocketControls.PaButton.PaStyleButton btnOpenFile;
        /// <summary>
        /// It fills row 0 of tableMat. That row gets 416 − (8 + 20 + 8) = 380 pixels, minus its
        /// 8-pixel top margin, which gives 372.
        /// </summary>
        private App.Layout.DesignPanel panel1;
        private WebBrowserHost.BrowserControl webBrowser2;
    }
}
