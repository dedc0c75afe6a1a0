/*
 * Browser page whose URL is built by SettingsLoader.BuildTitledText from startPath, which starts
 * empty. Incoming parameters are held in pendingParameter. They are applied when the page is
 * current or not yet loaded, and always when the library is shown. A parameter starting with a
 * string-table prefix has its first seven characters removed. If the page is loaded, two scripts
 * run, the second getting that remainder; otherwise the remainder becomes startPath for the next
 * GetURL.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BaseComponents;
using RemoteConfig;
namespace FileLinks
{
    [ToolboxItem(false)]
    internal class FileLinkLibrary : BrowserPageBase
    {
        private string startPath;
        private string pendingParameter;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FileLinkLibrary()
        {
            startPath = "";
            pendingParameter = string.Empty;
            libraryNotifyEnabled = true;
            refreshOnShow = true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string BuildUrl(string a)
        {
            return SettingsLoader.BuildTitledText(a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string GetURL()
        {
            return BuildUrl(startPath);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnReciveParms(string a)
        {
            base.OnReciveParms(a);
            // Calling base.OnShowLibrary rather than the override keeps ApplyPendingParameter from
            // running twice in one call.
            if (IsCurrentPage() || !IsLoaded())
            {
                base.OnShowLibrary(a);
            }
            // An empty parameter never overwrites one that is still pending.
            if (!string.IsNullOrEmpty(a))
            {
                pendingParameter = a;
            }
            if (IsCurrentPage() || !IsLoaded())
            {
                ApplyPendingParameter();
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnShowLibrary(string a)
        {
            base.OnShowLibrary(a);
            if (!string.IsNullOrEmpty(a))
            {
                pendingParameter = a;
            }
            ApplyPendingParameter();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ApplyPendingParameter()
        {
            if (string.IsNullOrEmpty(pendingParameter))
            {
                return;
            }
            // IndexOf equal to 0 means a prefix match. Parameters without the prefix are dropped
            // by the reset below.
            if ((pendingParameter.IndexOf(Resources3.StringTable.GetString2(175128)) == 0))
            {
                if (IsLoaded())
                {
                    InvokeScript(Resources3.StringTable.GetString2(175146), new object[0]);
                    string a = pendingParameter.Substring(7, pendingParameter.Length - 7);
                    InvokeScript(Resources3.StringTable.GetString2(175176), new object[] {
                        a});
                }
                else
                {
                    // Before loading, the remainder is used as startPath, which GetURL passes to
                    // BuildUrl.
                    startPath = pendingParameter.Substring(7, pendingParameter.Length - 7);
                }
            }
            // Cleared on every path past the first check, so each parameter is applied at most
            // once.
            pendingParameter = string.Empty;
        }
    }
}
