using System;
using System.Globalization;
using System.IO;
using Microsoft.Win32;

namespace PocketUserCenter
{
    /// <summary>
    /// Settings shared by the download center, kept in the registry beside its own key: the
    /// application data folder, the cached version id, and the last web notice (id, address, time
    /// it was saved, and whether it is still to be shown).
    /// </summary>
    class GlobalConfignation
    {
        private const string ConfigKey = "SOFTWARE\\GARVAZA Studio\\TaldeMex\\GlobleConfig";
        private static readonly GlobalConfignation instance = new GlobalConfignation();

        private GlobalConfignation()
        {
        }

        public static GlobalConfignation GetInstance()
        {
            return instance;
        }

        /// <summary>Per-user data folder of the add-in (created when missing).</summary>
        public string GetApplicationDataPath()
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TaldeMex");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

        /// <summary>Stores the version id the cached files belong to.</summary>
        public void ResetCatchVersionID(string id)
        {
            RegistryHelper.GetInstance().SetRegistryData(Registry.CurrentUser, ConfigKey, "CatchVersionID", id ?? "", RegistryValueKind.String);
        }

        /// <summary>Id of the last saved web notice ("" when none).</summary>
        public string NotifyId
        {
            get { return RegistryHelper.GetInstance().GetRegistryData(Registry.CurrentUser, ConfigKey, "NotifyId"); }
        }

        /// <summary>When the last web notice was saved (DateTime.MinValue when never).</summary>
        public DateTime NotifyTime
        {
            get
            {
                string text = RegistryHelper.GetInstance().GetRegistryData(Registry.CurrentUser, ConfigKey, "NotifyTime");
                DateTime time;
                if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out time))
                {
                    return time;
                }
                return DateTime.MinValue;
            }
        }

        /// <summary>Saves a web notice to be shown, with the current time.</summary>
        public void SaveNotify(string id, string url, bool show)
        {
            RegistryHelper helper = RegistryHelper.GetInstance();
            helper.SetRegistryData(Registry.CurrentUser, ConfigKey, "NotifyId", id ?? "", RegistryValueKind.String);
            helper.SetRegistryData(Registry.CurrentUser, ConfigKey, "NotifyUrl", url ?? "", RegistryValueKind.String);
            helper.SetRegistryData(Registry.CurrentUser, ConfigKey, "NotifyTime", DateTime.Now.ToString("o", CultureInfo.InvariantCulture), RegistryValueKind.String);
            helper.SetRegistryData(Registry.CurrentUser, ConfigKey, "ShowNotify", show.ToString(), RegistryValueKind.String);
        }
    }
}
