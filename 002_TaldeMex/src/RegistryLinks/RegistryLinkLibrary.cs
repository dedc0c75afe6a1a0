/*
 * Browser page whose URL is built by SettingsLoader.BuildCategoryText, starting from an empty
 * argument. When shown with one specific string-table key, it reads a comma-separated list of
 * integer ids from a current-user registry value. If that value is missing or empty, it stores the
 * defaults 309 and 312. It then picks the id at the key's position in a two-key list and navigates
 * to the URL built from that id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using BaseComponents;
using RegistryAccess;
using RemoteConfig;
namespace RegistryLinks
{
    [ToolboxItem(false)]
    internal class RegistryLinkLibrary : BrowserPageBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string BuildUrl(string a = "")
        {
            return SettingsLoader.BuildCategoryText(a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RegistryLinkLibrary()
        {
            libraryNotifyEnabled = true;
            refreshOnShow = true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string GetURL()
        {
            return BuildUrl("");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnShowLibrary(string a)
        {
            base.OnShowLibrary(a);
            string str = a;
            // A null argument does nothing. Any value other than the first key returns here, so of
            // the two listed keys only the first ever reaches the lookup below.
            if (str != null)
            {
                if (!(str == Resources3.StringTable.GetString2(13896)))
                {
                    return;
                }
                // A key's position in this array is its index into the dictionary: position 0 gets
                // the first stored id, position 1 the second.
                string[] keys = new string[] {
                    Resources3.StringTable.GetString2(13896),
                    Resources3.StringTable.GetString2(175206)};
                List<string> list = new List<string>(keys);
                string text = "";
                Dictionary<int, int> dictionary = new Dictionary<int, int>();
                RegistryHelper registryHelper = RegistryHelper.GetInstance();
                if (registryHelper.ValueExists(Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(175220)))
                {
                    string storedIds = registryHelper.ReadValue(Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(175220));
                    if (storedIds != "")
                    {
                        string[] idParts = storedIds.Split(new char[] {
                            ','});
                        foreach (string str2 in idParts)
                        {
                            // Each part is keyed by its position in the list. Convert.ToInt32
                            // throws FormatException on a part that is not a number, including an
                            // empty part from a trailing comma.
                            dictionary.Add(dictionary.Count, Convert.ToInt32(str2));
                        }
                    }
                }
                // Without stored ids, the defaults 309 and 312 are used and written back joined by
                // a string-table separator, so later calls read them from the registry.
                if (dictionary.Count == 0)
                {
                    dictionary.Add(0, 309);
                    dictionary.Add(1, 312);
                    string idsText = "";
                    foreach (KeyValuePair<int, int> keyValuePair in dictionary)
                    {
                        if (idsText != "")
                        {
                            idsText += Resources3.StringTable.GetString2(57982);
                        }
                        idsText = idsText + keyValuePair.Value;
                    }
                    registryHelper.WriteValue(Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(175220), idsText, RegistryValueKind.String);
                }
                // Example: stored "309,312" and the first key give index 0 and text "309", so the
                // page navigates to BuildCategoryText("309"). If the index has no id, text stays
                // empty and the URL matches GetURL.
                if (a == Resources3.StringTable.GetString2(13896) || a == Resources3.StringTable.GetString2(175206))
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
