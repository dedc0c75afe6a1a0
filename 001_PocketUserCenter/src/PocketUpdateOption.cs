using System;
using Microsoft.Win32;

namespace PocketUserCenter
{
    /// <summary>
    /// Update settings of the add-in, kept in the registry: the version installed (id, whether it
    /// was a forced update and its release push id) and the request for an update check.
    /// </summary>
    class PocketUpdateOption
    {
        private const string UpdateKey = "SOFTWARE\\GARVAZA Studio\\TaldeMex\\GlobleConfig\\Update";
        private static readonly PocketUpdateOption instance = new PocketUpdateOption();

        /// <summary>Version information of the installed add-in.</summary>
        public class VersionInfo
        {
            public string versionId = "";
            public bool forceUpdate;
            public string releasePushId = "";
        }

        private PocketUpdateOption()
        {
        }

        public static PocketUpdateOption GetInstance()
        {
            return instance;
        }

        /// <summary>The installed version, or null when none is recorded.</summary>
        public VersionInfo GetLocalVersionInfo()
        {
            RegistryHelper helper = RegistryHelper.GetInstance();
            if (!helper.IsRegeditDataExit(Registry.CurrentUser, UpdateKey, "VersionId"))
            {
                return null;
            }
            VersionInfo info = new VersionInfo();
            info.versionId = helper.GetRegistryData(Registry.CurrentUser, UpdateKey, "VersionId");
            bool force;
            info.forceUpdate = bool.TryParse(helper.GetRegistryData(Registry.CurrentUser, UpdateKey, "ForceUpdate"), out force) && force;
            info.releasePushId = helper.GetRegistryData(Registry.CurrentUser, UpdateKey, "ReleasePushId");
            return info;
        }

        /// <summary>Asks for an update check at the next opportunity, whatever the last check time.</summary>
        public void ForceUpdateCheck()
        {
            RegistryHelper helper = RegistryHelper.GetInstance();
            helper.SetRegistryData(Registry.CurrentUser, UpdateKey, "CheckRequested", true.ToString(), RegistryValueKind.String);
            helper.SetRegistryData(Registry.CurrentUser, UpdateKey, "LastCheck", "", RegistryValueKind.String);
        }
    }
}
