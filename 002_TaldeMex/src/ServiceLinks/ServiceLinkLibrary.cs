/*
 * Browser page whose URL is built by SettingsLoader.BuildEntryText, starting from an empty
 * argument. Host Download and Error events each run a page script through NotifyState. When shown
 * with one of three string-table keys, it reads a comma-separated list of integer ids from a
 * current-user registry value. If that value is missing or empty, it stores the defaults 115 and
 * 122. It then navigates to the URL built from the id matching the key's position. Only the first
 * two keys look up an id; the third gets the plain URL.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using BaseComponents;
using WebViewBase;
using RegistryAccess;
using RemoteConfig;
namespace ServiceLinks
{
    [ToolboxItem(false)]
    internal class ServiceLinkLibrary : BrowserPageBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string BuildUrl(string a = "")
        {
            return SettingsLoader.BuildEntryText(a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ServiceLinkLibrary()
        {
            libraryNotifyEnabled = true;
            refreshOnShow = true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string GetURL()
        {
            return BuildUrl("");
        }
        /// <summary>
        /// Download reports true and Error reports false. Every other event kind is handled only by
        /// the base class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnReciveEvent(BrowserHostControl.BrowserEventKind a, string b)
        {
            base.OnReciveEvent(a, b);
            var kind = a;
            switch (kind)
            {
                case BrowserHostControl.BrowserEventKind.Download:
                    NotifyState(true);
                    break;
                case BrowserHostControl.BrowserEventKind.Error:
                    NotifyState(false);
                    break;
            }
        }
        /// <summary>
        /// True runs a script with no arguments. False runs a different script with one
        /// string-table argument. Any exception from InvokeScript is swallowed, so a failed script
        /// never reaches the event handler that called this.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void NotifyState(bool a)
        {
            try
            {
                if (a)
                {
                    InvokeScript(Resources3.StringTable.GetString2(141756), new object[0]);
                }
                else
                {
                    InvokeScript(Resources3.StringTable.GetString2(141784), new object[] {
                        Resources3.StringTable.GetString2(57762)});
                }
            }
            catch
            {
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnShowLibrary(string a)
        {
            base.OnShowLibrary(a);
            string str = a;
            if (str != null)
            {
                // A null argument does nothing, and any value other than the three keys returns
                // here.
                if (!(str == Resources3.StringTable.GetString2(77336)) && !(str == Resources3.StringTable.GetString2(68676)) && !(str == Resources3.StringTable.GetString2(173084)))
                {
                    return;
                }
                // A key's position in this array selects the dictionary index. The third key would
                // map to index 2, but it is never looked up.
                string[] keys = new string[] {
                    Resources3.StringTable.GetString2(77336),
                    Resources3.StringTable.GetString2(68676),
                    Resources3.StringTable.GetString2(173084)};
                List<string> list = new List<string>(keys);
                string text = "";
                Dictionary<int, int> dictionary = new Dictionary<int, int>();
                RegistryHelper registryHelper = RegistryHelper.GetInstance();
                if (registryHelper.ValueExists(Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(175236)))
                {
                    string storedIds = registryHelper.ReadValue(Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(175236));
                    if (storedIds != "")
                    {
                        string[] idParts = storedIds.Split(new char[] {
                            ','});
                        foreach (string str2 in idParts)
                        {
                            // Each part is keyed by its position. Convert.ToInt32 throws
                            // FormatException on a part that is not a number, including the empty
                            // part left by a trailing comma.
                            dictionary.Add(dictionary.Count, Convert.ToInt32(str2));
                        }
                    }
                }
                // Only two defaults are seeded and written back, matching the two keys that look
                // up an id below.
                if (dictionary.Count == 0)
                {
                    dictionary.Add(0, 115);
                    dictionary.Add(1, 122);
                    string idsText = "";
                    foreach (KeyValuePair<int, int> keyValuePair in dictionary)
                    {
                        if (idsText != "")
                        {
                            idsText += Resources3.StringTable.GetString2(57982);
                        }
                        idsText = idsText + keyValuePair.Value;
                    }
                    registryHelper.WriteValue(Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(175236), idsText, RegistryValueKind.String);
                }
                // Example: stored "115,122" and the second key give index 1 and text "122". The
                // third key skips this block, so text stays empty and the page navigates to the
                // same URL GetURL returns.
                if (a == Resources3.StringTable.GetString2(77336) || a == Resources3.StringTable.GetString2(68676))
                {
                    if (dictionary.ContainsKey(list.IndexOf(a)))
                    {
                        text = dictionary[list.IndexOf(a)].ToString();
                    }
                }
                NavigateTo(BuildUrl(text));
            }
        }
    }
}
