/*
 * Base user control for the panel pages. It holds a link to its LibraryHostPanel, forwards library
 * and parameter requests to that panel, and detects the first time it receives certain window
 * messages. WndProc calls OnFirstShow once, which runs the handlers added with AddFirstShow;
 * derived pages extend OnFirstShow to start their own work. The virtual hooks for events,
 * parameters and library display are empty here. SetBridge must be called first, because without a
 * panel the panel-dependent methods return false or do nothing.
 */
namespace WebViewBase
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;
    using LibraryPanels;
    using BaseComponents;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// 不能被设计器加入到其他窗体中的用户控件
    /// </summary>
    [ToolboxItem(false)]
    internal partial class BrowserHostControl : UserControl
    {
        #region Parent 父级
        /// <summary>
        /// 父级窗口
        /// </summary>
        private LibraryHostPanel parentForm;

        /// <summary>
        /// 设置父级窗口
        /// </summary>
        /// <param name="panel">父级窗口</param>
        internal void SetBridge(LibraryHostPanel panel)
        {
            // Replaces any earlier panel; passing null detaches the control, so the panel methods
            // below fall back to their no-panel results.
            this.parentForm = panel;
        }

        #endregion

        #region Skip First Show 是否跳过第一次显示
        /// <summary>
        /// 第一次显示时是否跳过后续处理
        /// </summary>
        protected bool ShouldSkipFirstShow() {return false;}
        #endregion

        #region Virtual Show Front Library 当前控件所在的库被显示,使用
        /// <summary>
        /// 当前控件所在库被显示时
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnShowLibrary(string castText) { }
        #endregion

        #region Virtual Recive Parms 收到传参虚方法
        /// <summary>
        /// 当收到参数时（业务逻辑,窗口需要重新进行数据的加载）
        /// </summary>
        /// <param name="castText">传输过来的文本</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnReciveParms(string castText) { }
        #endregion

        #region Virtual Recive Event 收到窗体事件虚方法
        /// <summary>
        /// 窗体事件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnReciveEvent(BrowserEventKind events, string content) { }
        #endregion

        #region Virtual Get URL 远程网页型虚方法
        /// <summary>
        /// 获取远程网站地址
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string OnWebReuqire(string urlAction, string param, out bool useGet) { useGet = false; return string.Empty; }
        #endregion

        #region Deliver Parameters 交给父级窗口处理
        /// <summary>
        /// 把动作和参数交给父级窗口处理
        /// </summary>
        protected bool TryOpenLibrary(string action, string parms, bool atThread = false)
        {
            // Without a panel this returns false, as if delivery had failed; otherwise it returns
            // whatever DeliverParameters reports, passing atThread through unchanged.
            if (parentForm != null)
            {
                return parentForm.DeliverParameters(action, parms, atThread);
            }
            return false;
        }
        #endregion

        #region Show Library 显示库
        /// <summary>
        /// 显示一个库
        /// </summary>
        protected void RequestLibrary(string parms, string typeStr)
        {
            if (this.parentForm != null)
            {
                this.parentForm.ShowLibrary(parms, typeStr);
            }
        }
        #endregion

        #region Contains Show 是否是当前显示的控件
        /// <summary>
        /// 是否是当前显示的控件
        /// </summary>
        protected bool IsCurrentPage()
        {
            bool livs = false;
            if (this.parentForm != null)
            {
                Control showObj = this.parentForm.CurrentPage;
                // Compares by reference, so the result is true only when the panel's CurrentPage
                // is this exact instance.
                livs = showObj == this;
            }
            return livs;
        }
        #endregion

        #region Web Controls 网页型控件消息分流机制

        /// <summary>
        /// 导航出错时加载内置页面
        /// </summary>
        /// <param name="sender">浏览器控件</param>
        /// <param name="e">导航错误参数</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void HandleNavigating(object sender, BrowserEvents.NavigateErrorEventArgs e)
        {
            WebBrowserHost.BrowserControl browser = sender as WebBrowserHost.BrowserControl;
            if (browser != null)
            {
                // Integer division groups status codes by hundreds: 404 gives 4 and 503 gives 5,
                // so every 4xx and 5xx status loads the embedded page.
                int statusGroup = e.GetStatusCode() / 100;
                // The negative code is checked on its own because dividing it by 100 never yields
                // 4 or 5; other codes, such as 302 in group 3, skip the fallback.
                if (e.GetStatusCode() == -2146697211 || statusGroup == 4 || statusGroup == 5)
                    browser.LoadEmbeddedPage();
            }
            // Set for every error, including when the sender is not a BrowserControl or the code
            // is not matched.
            e.Cancel = true;
        }
        #endregion

        #region 第一次显示
        /// <summary>
        /// 第一次显示窗体时
        /// </summary>
        private bool hasShown;

        /// <summary>
        /// After the default handling, the first arrival of message 133 or 134 triggers
        /// OnFirstShow; 133.GetHashCode() is simply 133 for an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == 133.GetHashCode() || m.Msg == 134.GetHashCode())
            {
                if (!hasShown)
                {
                    // Set before the call, so a message that arrives during OnFirstShow cannot
                    // start it a second time.
                    hasShown = true;
                    OnFirstShow();
                }
            }
        }
        #endregion

        #region Event First Show 第一次渲染的时候
        /// <summary>
        /// 第一次显示的时候
        /// </summary>
        private EventHandler firstShowHandler;

        /// <summary>
        /// 添加第一次显示时的处理方法
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddFirstShow(EventHandler value) { this.firstShowHandler += value; }

        /// <summary>
        /// 移除第一次显示时的处理方法
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveFirstShow(EventHandler value) { this.firstShowHandler -= value; }

        /// <summary>
        /// 触发第一次显示事件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnFirstShow()
        {
            // Stays null until AddFirstShow adds a handler, and becomes null again once every
            // handler has been removed.
            if (this.firstShowHandler != null)
            {
                this.firstShowHandler(this, EventArgs.Empty);
            }
        }
        #endregion
    }
}
