using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SyvoMex.PAHelperTool
{
    /// <summary>
    /// The object a hosted web page reaches as window.external. The add-in's pages call its
    /// public methods; each page's subclass adds its own and reads the owner it works for from
    /// _userData.
    /// </summary>
    [ComVisible(true)]
    public class ObjectForScripting
    {
        /// <summary>
        /// The form or pane the page belongs to.
        /// </summary>
        protected object _userData;

        /// <summary>
        /// The browser that hosts the page.
        /// </summary>
        protected object _webBrowser;

        /// <summary>
        /// Marks the downloads started from the page.
        /// </summary>
        public string DownloadMark = "";

        public void SetUserData(object userData)
        {
            this._userData = userData;
        }

        public object GetUserData()
        {
            return this._userData;
        }

        /// <summary>
        /// Ties the object to the browser that shows the page.
        /// </summary>
        public void AttachBrowser(object browser)
        {
            this._webBrowser = browser;
        }

        /// <summary>
        /// Hands a request (and its data) to the page through its webRequire script function;
        /// answers what the page returns as text, or "" when there is no page.
        /// </summary>
        protected string WebRequire(string request, string data)
        {
            try
            {
                WebBrowser browser = this._webBrowser as WebBrowser;
                if (browser != null && browser.Document != null)
                {
                    object result = browser.Document.InvokeScript("webRequire", new object[] { request, data });
                    return result as string ?? "";
                }
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// Called by the page for a download; the page's subclass decides what it means.
        /// </summary>
        public virtual void DownloadFile(string jsContent)
        {
        }
    }
}
