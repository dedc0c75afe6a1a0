/*
 * Fetches a remote page in a hidden WebBrowser control and builds two parallel
 * semicolon-terminated lists of names and versions from the children of the element with id
 * "select_old". LoadPage starts the navigation and hooks OnDocumentCompleted, which rebuilds both
 * strings once the document has fully loaded. NavigateAsync reruns LoadPage on the form's thread.
 * The versions string is shared with GetNumericFolderList, which fills it from integer-named local
 * subfolders when the page produced none. The load is asynchronous, so reads made before it
 * finishes return empty strings.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;
using App.Animation.Shared;
namespace BrowserData
{
    internal class WebDataForm : Form
    {
        private delegate void NavigateDelegate();
        private WebBrowser browser;
        /// <summary>
        /// Semicolon-terminated list such as "3;12;", written either by the page parser or by the
        /// local folder scan.
        /// </summary>
        private string versions;
        private string names;
        private string userAgent;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnNavigateCompleted(IAsyncResult result)
        {
            try
            {
                NavigateDelegate navigateDelegate = (NavigateDelegate)((AsyncResult)result).AsyncDelegate;
                navigateDelegate.EndInvoke(result);
            }
            catch (Exception) { }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebDataForm()
        {
            browser = new WebBrowser();
            versions = "";
            names = "";
            userAgent = "";

            // Navigation starts here, before the user agent below is assigned, and the page result
            // arrives later through OnDocumentCompleted.
            LoadPage();

            ShowInTaskbar = false;

            // Built from a string-table entry followed by the running application's version.
            userAgent = Resources3.StringTable.GetString2(438594) + AnimationStore.CurrentAnimation.Application.Version;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NavigateAsync()
        {
            NavigateDelegate navigateDelegate = new NavigateDelegate(LoadPage);
            // A WebBrowser must be used on the thread that created it, so calls from other threads
            // are queued onto the form's thread with BeginInvoke, which returns without waiting.
            if (InvokeRequired)
            {
                BeginInvoke(navigateDelegate);
            }
            else
            {
                navigateDelegate();
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Both lists are cleared first, so a page that isn't finished or lacks the list leaves
            // them empty rather than holding old values.
            versions = "";
            names = "";

            // DocumentCompleted can fire for frames before the whole page is done, so only the
            // final, idle state is parsed.
            if (browser.ReadyState == WebBrowserReadyState.Complete && !browser.IsBusy)
            {
                HtmlDocument document = browser.Document;
                HtmlElement listElement = document.GetElementById("select_old");
                while (document == null || listElement == null)
                {
                    return;
                }

                for (int i = 0; i < listElement.Children.Count; i++)
                {
                    // Each entry is expected as "name (version)"; text without a space is
                    // skipped. Example: "Pack (3)" gives name "Pack" and
                    // version "3".
                    string text = listElement.Children[i].InnerText.Trim();
                    int space = text.LastIndexOf(' ');
                    if (space < 0)
                    {
                        continue;
                    }
                    string name = text.Substring(0, space).Trim();
                    string version = text.Substring(space + 1);
                    version = version.Replace("(", "").Replace(")", "");

                    // Names and versions stay aligned by position, so "Pack (3)" then "Tool (12)"
                    // give names "Pack;Tool;" and versions "3;12;".
                    versions += string.Format("{0};", version);
                    names += name + ";";
                }
            }
        }




        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadPage()
        {
            versions = "";
            names = "";

            try
            {
                // Navigate returns before the page loads, and any exception here is swallowed,
                // which leaves both lists empty.
                browser.Navigate("http://updates.example/plugin/version2.php");
                browser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(OnDocumentCompleted);
            }
            catch (SystemException) { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetNames()
        {
            return names;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetNumericFolderList()
        {
            // A non-empty list from the page wins, and the local scan runs only when that list is
            // empty.
            if (versions != "")
            {
                return versions;
            }

            versions = "";

            // поиск локальных версий
            try
            {
                // This is a fixed subfolder of the Personal (Documents) special folder, and if it
                // is absent the result is empty.
                string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\KS2hd4";
                if (!Directory.Exists(folderPath))
                {
                    return "";
                }

                DirectoryInfo folderInfo = new DirectoryInfo(folderPath);
                DirectoryInfo[] subFolders = folderInfo.GetDirectories();

                foreach (DirectoryInfo subFolder in subFolders)
                {
                    int number = 0;
                    // Only folder names that parse as an Int32 count, so "12" and "7" are kept
                    // while "beta" is skipped. The scan result is stored in versions, so later
                    // calls return it without scanning again.
                    if (int.TryParse(subFolder.Name, out number))
                    {
                        versions += subFolder.Name + ";";
                    }
                }
            }
            catch { }

            // If an I/O failure happens partway through the scan, it is swallowed and whatever was
            // collected so far is returned.
            return versions;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetUserAgent()
        {
            return userAgent;
        }
    }
}
