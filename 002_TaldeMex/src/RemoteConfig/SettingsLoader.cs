using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace RemoteConfig
{
    /// <summary>
    /// Addresses and texts of the online services, by name (HeaderLabel, UpdateUrl, ...). They are
    /// read once from RemoteConfig.json beside the add-in (a flat JSON object of name/value pairs,
    /// "BaseUrl" among them). A name the file does not give is answered with BaseUrl followed by
    /// the name in lower case, and BaseUrl defaults to this machine (http://localhost:8080/), so
    /// no call leaves the machine unless the file says so. The Build*/Html* methods append their
    /// arguments to such an address as query parameters.
    /// </summary>
    public static class SettingsLoader
    {
        private const string FileName = "RemoteConfig.json";
        private const string DefaultBaseUrl = "http://localhost:8080/";
        private static readonly object sync = new object();
        private static Dictionary<string, string> settings;

        private static Dictionary<string, string> Settings
        {
            get
            {
                lock (sync)
                {
                    if (settings == null)
                    {
                        settings = Load();
                    }
                    return settings;
                }
            }
        }

        private static Dictionary<string, string> Load()
        {
            Dictionary<string, string> result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            try
            {
                string dir = Path.GetDirectoryName(typeof(SettingsLoader).Assembly.Location);
                string path = Path.Combine(dir ?? AppDomain.CurrentDomain.BaseDirectory, FileName);
                if (File.Exists(path))
                {
                    Dictionary<string, string> read = JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path, Encoding.UTF8));
                    if (read != null)
                    {
                        foreach (KeyValuePair<string, string> pair in read)
                        {
                            result[pair.Key] = pair.Value ?? "";
                        }
                    }
                }
            }
            catch
            {
                // An unreadable file leaves every value at its default.
            }
            return result;
        }

        private static string BaseUrl
        {
            get
            {
                string value;
                if (Settings.TryGetValue("BaseUrl", out value) && !string.IsNullOrEmpty(value))
                {
                    return value.EndsWith("/") ? value : value + "/";
                }
                return DefaultBaseUrl;
            }
        }

        /// <summary>The value of a name, or BaseUrl + the name in lower case.</summary>
        private static string Get(string name)
        {
            string value;
            if (Settings.TryGetValue(name, out value))
            {
                return value;
            }
            return BaseUrl + name.ToLowerInvariant();
        }

        /// <summary>Appends name=value pairs (values URL-encoded) to an address.</summary>
        private static string WithQuery(string url, params object[] pairs)
        {
            StringBuilder sb = new StringBuilder(url);
            bool first = url.IndexOf('?') < 0;
            for (int i = 0; i + 1 < pairs.Length; i += 2)
            {
                sb.Append(first ? '?' : '&');
                first = false;
                sb.Append(pairs[i]).Append('=').Append(Uri.EscapeDataString(Convert.ToString(pairs[i + 1]) ?? ""));
            }
            return sb.ToString();
        }

        public static string GetAcceptText()
        {
            return Get("AcceptText");
        }

        public static string GetAnimationBoxUrl()
        {
            return Get("AnimationBoxUrl");
        }

        public static string GetBannerText()
        {
            return Get("BannerText");
        }

        public static string GetBuildText()
        {
            return Get("BuildText");
        }

        public static string GetCaptionText()
        {
            return Get("CaptionText");
        }

        public static string GetCloseText()
        {
            return Get("CloseText");
        }

        public static string GetConfirmText()
        {
            return Get("ConfirmText");
        }

        public static string GetContactText()
        {
            return Get("ContactText");
        }

        public static string GetCopyrightText()
        {
            return Get("CopyrightText");
        }

        public static string GetDefaultText()
        {
            return Get("DefaultText");
        }

        public static string GetDescriptionText()
        {
            return Get("DescriptionText");
        }

        public static string GetEmptyText()
        {
            return Get("EmptyText");
        }

        public static string GetErrorText()
        {
            return Get("ErrorText");
        }

        public static string GetExportText()
        {
            return Get("ExportText");
        }

        public static string GetFooterLabel()
        {
            return Get("FooterLabel");
        }

        public static string GetFooterNote()
        {
            return Get("FooterNote");
        }

        public static string GetGroupText()
        {
            return Get("GroupText");
        }

        public static string GetHeaderLabel()
        {
            return Get("HeaderLabel");
        }

        public static string GetHelpText()
        {
            return Get("HelpText");
        }

        public static string GetImportText()
        {
            return Get("ImportText");
        }

        public static string GetIndexText()
        {
            return Get("IndexText");
        }

        public static string GetLoadText()
        {
            return Get("LoadText");
        }

        public static string GetMainPageUrl()
        {
            return Get("MainPageUrl");
        }

        public static string GetMarkerText()
        {
            return Get("MarkerText");
        }

        public static string GetNoticeText()
        {
            return Get("NoticeText");
        }

        public static string GetPatchText()
        {
            return Get("PatchText");
        }

        public static string GetPauseText()
        {
            return Get("PauseText");
        }

        public static string GetPrefixLabel()
        {
            return Get("PrefixLabel");
        }

        public static string GetPublishUrl()
        {
            return Get("PublishUrl");
        }

        public static string GetQuaternaryText()
        {
            return Get("QuaternaryText");
        }

        public static string GetReleaseText()
        {
            return Get("ReleaseText");
        }

        public static string GetResumeText()
        {
            return Get("ResumeText");
        }

        public static string GetRetryText()
        {
            return Get("RetryText");
        }

        public static string GetRevisionText()
        {
            return Get("RevisionText");
        }

        public static string GetSaveText()
        {
            return Get("SaveText");
        }

        public static string GetSearchText()
        {
            return Get("SearchText");
        }

        public static string GetSecurityText()
        {
            return Get("SecurityText");
        }

        public static string GetSeparatorLabel()
        {
            return Get("SeparatorLabel");
        }

        public static string GetStartText()
        {
            return Get("StartText");
        }

        public static string GetSuffixLabel()
        {
            return Get("SuffixLabel");
        }

        public static string GetSyncLayoutUrl()
        {
            return Get("SyncLayoutUrl");
        }

        public static string GetSynonymText()
        {
            return Get("SynonymText");
        }

        public static string GetTertiaryText()
        {
            return Get("TertiaryText");
        }

        public static string GetTitleText()
        {
            return Get("TitleText");
        }

        public static string GetUpdateText()
        {
            return Get("UpdateText");
        }

        public static string GetUpdateUrl()
        {
            return Get("UpdateUrl");
        }

        public static string GetUsageReportUrl()
        {
            return Get("UsageReportUrl");
        }

        public static string GetVersionText()
        {
            return Get("VersionText");
        }

        public static string GetWarningText()
        {
            return Get("WarningText");
        }

        public static string GetWordCloudUrl()
        {
            return Get("WordCloudUrl");
        }

        public static string GetWordsHost()
        {
            return Get("WordsHost");
        }

        public static string BuildFullText(string category, string group, string keyword, string id)
        {
            return WithQuery(Get("FullText"), "category", category, "group", group, "keyword", keyword, "id", id);
        }

        public static string BuildConditionalText(string category, string id)
        {
            return WithQuery(Get("ConditionalText"), "category", category, "id", id);
        }

        public static string BuildRangeText(object tag, int width, int height)
        {
            return WithQuery(Get("RangeText"), "tag", tag, "width", width, "height", height);
        }

        public static string BuildNamedText(string name, string value)
        {
            return WithQuery(Get("NamedText"), "name", name, "value", value);
        }

        public static string BuildBracketText(string category, string id)
        {
            return WithQuery(Get("BracketText"), "category", category, "id", id);
        }

        public static string BuildWrappedText()
        {
            return Get("WrappedText");
        }

        public static string BuildTitledText(string id)
        {
            return WithQuery(Get("TitledText"), "id", id);
        }

        public static string BuildEntryText(string id)
        {
            return WithQuery(Get("EntryText"), "id", id);
        }

        public static string BuildCategoryText(string id)
        {
            return WithQuery(Get("CategoryText"), "id", id);
        }

        public static string HtmlPathSVGTemplate(string name, string type, string mode)
        {
            return WithQuery(Get("PathSVGTemplate"), "name", name, "type", type, "mode", mode);
        }

        public static string HtmlBaseEffectTemplate(string name, string type, string mode)
        {
            return WithQuery(Get("BaseEffectTemplate"), "name", name, "type", type, "mode", mode);
        }
    }
}
