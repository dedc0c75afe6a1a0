/*
 * A Windows Forms panel that hosts a browser control and opens an address built by
 * SettingsLoader.BuildFullText from a string-table entry. When the connection test fails,
 * navigation throws, or a navigation error reports certain status codes, it shows an embedded page
 * instead. After each document finishes loading, it checks whether PowerPoint has selected shapes
 * and passes that flag to a script in the page. RenewUserInfo repeats the same navigation path.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using BrowserEvents;
using Downloads;
using PowerPointTools2;
using RemoteConfig;
using Resources3;
using Shared.Ui;
using WebBrowserHost;

namespace Browser.Host
{
    /// <summary>
    /// Webページを表示するパネル
    /// </summary>
    internal partial class WebBrowserPanel : BaseControl
    {
        /// <summary>
        /// インスタンスの初期化
        /// </summary>
        public WebBrowserPanel() {
            this.ComponentsInit();

            // The handler is attached before the first navigation below, so the completion of that
            // first load also reports the selection state.
            this.browser.AddDocumentCompleted(new WebBrowserDocumentCompletedEventHandler(this.Browser_DocumentCompleted));
            this.browser.SetDownloadMark(StringTable.GetString2(72446));

            this.NavigateTo(this.BuildUrl());
        }

        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected string BuildUrl() {
            return SettingsLoader.BuildFullText(
              StringTable.GetString2(57762),
              StringTable.GetString2(57762),
              string.Empty,
              string.Empty);
        }

        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Browser_DocumentCompleted(object sender, 
            WebBrowserDocumentCompletedEventArgs e)
        {
            this.RenewSelectionState();
        }

        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void NavigateTo(string url) {
            // The connection test and the navigation share one catch, so any exception from either
            // ends on the embedded page.
            try {
                // 接続テスト
                if (FileDownloader.IsInternetConnected())
                {
                    this.browser.NavigateTo(url);
                }
                else
                {
                    this.browser.LoadEmbeddedPage();
                }
            } catch {
                this.browser.LoadEmbeddedPage();
            }
        }

        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void OnNavigationError(
            object sender, 
            NavigateErrorEventArgs e)
        {
            // If the sender is not a BrowserControl, no page is loaded, but the event is still
            // cancelled.
            BrowserControl ctrl_panel = sender as BrowserControl;
            if (ctrl_panel != null)
            {
                // Integer division keeps only the status class: for example, 404 / 100 = 4 and 503
                // / 100 = 5, so every 4xx or 5xx code leads to the embedded page.
                int http_code = e.GetStatusCode() / 100;

                // HTTPエラーによる例外のとき
                if (e.GetStatusCode() == -2146697211 ||
                  http_code == 4 || http_code == 5)
                {
                    ctrl_panel.LoadEmbeddedPage();
                }
            }

            // 処理を中止します。
            e.Cancel = true;
        }

        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RenewSelectionState() {
            bool is_selected = PowerPointHelpers.HasSelectedShapes(null);
            // The selection flag is the only argument passed to the script.
            InvokeScript(StringTable.GetString2(141700),
              new object[] { is_selected });
        }

        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void InvokeScript(string name, 
            params object[] parms)
        {
            // Any exception thrown by the script call is discarded, so it never reaches
            // RenewSelectionState or other callers.
            try {
                if (this.browser != null)
                {
                    this.browser.InvokeScript(name, parms);
                }
            } catch {
            }
        }

        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void RenewUserInfo() {
            base.RenewUserInfo();
            // The panel reloads through NavigateTo, so it gets the same connection check and
            // fallback as at construction.
            NavigateTo(this.BuildUrl());
        }

        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing) {
            // Designer components are released only on an explicit Dispose, while the base class
            // is always called.
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }
    }
}
