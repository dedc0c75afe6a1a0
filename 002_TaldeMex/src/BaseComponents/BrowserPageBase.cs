/*
 * Hosts a BrowserControl that fills the panel and keeps a web page in step with PowerPoint. On
 * first show it navigates to the subclass's GetURL address, then sends the page the current
 * shape-selection state and a library-state notice through script calls. Each completed page load
 * sends the selection state again and then calls OnPageLoaded. The host events LODA, INIT and RFSH
 * reload the address, while REPR and PLAY send the selection again. Subclasses change the
 * behaviour by overriding GetURL, webSelectionShape, ReportLibraryState or OnPageLoaded, and by
 * setting the two protected flags in their constructors.
 */
namespace BaseComponents
{
    using System;
    using System.Windows.Forms;
    using PowerPointTools2;
    using LibraryPanels;
    using WebViewBase;
    using System.ComponentModel;
    using WebBrowserHost;
    using Downloads;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// 控件 - 网页上传播动画
    /// </summary>
    [ToolboxItem(false)]
    internal class BrowserPageBase : BrowserHostControl
    {
        #region 变量定义
        /// <summary>
        /// 显示时是否同步选中形状的状态
        /// </summary>
        protected bool refreshOnShow;

        /// <summary>
        /// 显示时是否通知页面库状态
        /// </summary>
        protected bool libraryNotifyEnabled;

        /// <summary>
        /// Assigned once in the constructor and never replaced; every navigation and script call
        /// goes through it.
        /// </summary>
        private BrowserControl browser;

        /// <summary>
        /// 是否已经显示了
        /// </summary>
        private bool loaded;

        /// <summary>
        /// 是否已经打开过地址
        /// </summary>
        private bool navigated;
        #endregion

        #region Construct 构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        public BrowserPageBase()
            : base()
        {
            // Both flags start true here; derived constructors run after this one and may
            // overwrite them before the first show reads them.
            this.refreshOnShow = true;
            this.libraryNotifyEnabled = true;
            this.Padding = new Padding(10, 0, 0, 0);
            #region Create Browser-Window 创建浏览器窗口
            browser = new BrowserControl();
            browser.Dock = DockStyle.Fill;
            // HandleNavigating comes from BrowserHostControl and loads the embedded page for the
            // error status codes it recognises.
            browser.AddScriptNotify(HandleNavigating);
            // Runs after every finished load, so a page that completes after the first show still
            // receives the selection state.
            browser.AddDocumentCompleted(Browser_DocumentCompleted);
            browser.ScriptErrorsSuppressed = false;
            this.Controls.Add(browser);
            #endregion
        }
        #endregion

        #region 窗口加载完毕的时候
        /// <summary>
        /// 页面加载完毕时
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // The selection is sent before the subclass hook, so OnPageLoaded overrides run after
            // the page has already been told whether a shape is selected.
            webSelectionShape();
            OnPageLoaded(sender, e);
        }

        /// <summary>
        /// 页面加载完毕后由子类处理
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnPageLoaded(Object sender, WebBrowserDocumentCompletedEventArgs e)
        {
        }

        #endregion

        #region Virtual Get URL 远程网页型虚方法
        /// <summary>
        /// 获取远程网站地址
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual string GetURL() { return string.Empty; }
        #endregion

        #region Show 是否已经显示
        /// <summary>
        /// 返回页面是否已经显示了
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsLoaded() { return this.loaded; }
        #endregion

        #region Override WebMessage 重写消息
        /// <summary>
        /// 重写父类中 页面第一次显示 事件对应的方法
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnFirstShow()
        {
            // Runs the handlers registered through AddFirstShow before this method does any
            // navigation.
            base.OnFirstShow();

            if (this.ShouldSkipFirstShow())
            {
                return;
            }

            #region Show Browser 如果能够显示浏览情况下
            // NavigateTo sets navigated even when it falls back to the embedded page, so the first
            // show navigates at most once; later loads come from ReloadPage.
            if (!this.navigated)
            {
                this.NavigateTo(this.GetURL());
            }
            #endregion

            #region Sync Selection 同步选中形状的状态
            // The page may still be loading at this point. InvokeScript discards any failure, and
            // Browser_DocumentCompleted sends the state again once the load finishes.
            if (refreshOnShow)
            {
                this.webSelectionShape();
            }
            #endregion

            #region Report Library State 通知页面库状态
            if (this.libraryNotifyEnabled)
            {
                this.ReportLibraryState();
            }
            #endregion

            // Set last, so IsLoaded reports true only after navigation, selection sync and library
            // reporting have all been attempted.
            this.loaded = true;
        }
        #endregion

        #region Recive Event 接受事件
        /// <summary>
        /// 收到窗体事件时
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnReciveEvent(BrowserEventKind events, string content)
        {
            base.OnReciveEvent(events, content);
            switch (events)
            {
                case BrowserEventKind.LODA:
                case BrowserEventKind.INIT:
                case BrowserEventKind.RFSH:
                    // Navigates whatever the navigated flag says, and reads GetURL again each
                    // time, so a changed address takes effect.
                    this.ReloadPage();
                    break;
                case BrowserEventKind.REPR:
                case BrowserEventKind.PLAY:
                    // Uses the same flag as the first-show sync; when it is false, these two
                    // events leave the page untouched.
                    if (refreshOnShow)
                    {
                        webSelectionShape();
                    }
                    break;
                default: break;
            }
        }
        #endregion

        #region 重述：显示窗体
        /// <summary>
        /// 当显示面板的的时候
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnShowLibrary(string castText)
        {
            base.OnShowLibrary(castText);
            // Runs each time the containing library is shown, not only on the first show.
            if (libraryNotifyEnabled)
            {
                this.ReportLibraryState();
            }
        }
        #endregion

        #region 浏览器专属方法
        /// <summary>
        /// 显示地址
        /// </summary>
        protected void NavigateTo(string url)
        {
            // Set before the attempt, so a failed or offline navigation still counts as done for
            // OnFirstShow.
            this.navigated = true;
            try
            {
                // When offline, the remote address is not tried and the embedded page is loaded
                // instead; any exception thrown in this block leads to the same fallback.
                if (FileDownloader.IsInternetConnected())
                {
                    browser.NavigateTo(url);
                }
                else
                {
                    browser.LoadEmbeddedPage();
                }
            }
            catch
            {
                browser.LoadEmbeddedPage();
            }
        }
        #endregion

        #region 执行脚本
        /// <summary>
        /// 执行脚本
        /// </summary>
        protected void InvokeScript(string s, params Object[] args)
        {
            try
            {
                if (this.browser != null)
                {
                    // Exceptions from the script call are discarded, so a page that is not loaded
                    // yet or lacks the function causes no error for callers.
                    this.browser.InvokeScript(s, args);
                }
            }
            catch { }
        }
        #endregion

        #region 刷新浏览器
        /// <summary>
        /// 重新加载页面
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void ReloadPage()
        {
            this.NavigateTo(GetURL());
        }
        #endregion

        #region 传播动画专属方法
        /// <summary>
        /// 把是否选中了形状告诉页面
        /// </summary>
        protected virtual void webSelectionShape()
        {
            bool hasDio = PowerPointHelpers.HasSelectedShapes(null);
            InvokeScript("26180.04399.56640.5154.18920", hasDio);
        }

        /// <summary>
        /// 通知页面库状态
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void ReportLibraryState()
        {
            // Called on the first show and on every OnShowLibrary call while libraryNotifyEnabled
            // is true.
            InvokeScript("37196.31667.49001.25238.23680");
        }
        #endregion
    }
}
