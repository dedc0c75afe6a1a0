using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using Newtonsoft.Json;
using PowerPointTools2;
using RegistryAccess;
using RegistryWatch;
using Resources3;

namespace UpdateService
{
    /// <summary>
    /// The signed-in user's session as the add-in sees it. The user centre, a separate program,
    /// raises a flag under the registry key the add-in watches while a user is signed in, and
    /// keeps the user's status as JSON beside it; the add-in reads that status when the flag is
    /// up and drops it when the flag goes down. Without the user centre no one is signed in.
    /// </summary>
    internal partial class UpdateManager
    {
        private const string StatusValueName = "StatusText";

        private static readonly string sessionKey = StringTable.GetString2(121694);

        private static readonly string sessionFlagName = StringTable.GetString2(121782);

        /// <summary>
        /// The signed-in user's status JSON; empty while no one is signed in.
        /// </summary>
        public static string StatusText = "";

        private RegistryChangeNotifier sessionWatcher;

        /// <summary>
        /// The id this installation was registered under.
        /// </summary>
        public string ClientId
        {
            get
            {
                return this.installerArgs;
            }
        }

        /// <summary>
        /// The access token in the signed-in user's status, or "".
        /// </summary>
        public string Token
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(StatusText))
                    {
                        Dictionary<string, object> status = JsonConvert.DeserializeObject<Dictionary<string, object>>(StatusText);
                        object token;
                        if (status != null && status.TryGetValue(StringTable.GetString2(440360), out token) && token != null)
                        {
                            return token.ToString();
                        }
                    }
                }
                catch
                {
                }
                return "";
            }
        }

        /// <summary>
        /// Whether the user centre's signed-in flag is up.
        /// </summary>
        public bool HasActiveSessions()
        {
            try
            {
                string flag = RegistryHelper.GetInstance().ReadString(Registry.CurrentUser, sessionKey, sessionFlagName);
                return flag != null && flag.Equals(StringTable.GetString2(57762));
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The signed-in user's status, read again when none is held and the flag is up.
        /// </summary>
        public string GetStatusText()
        {
            if (string.IsNullOrEmpty(StatusText) && HasActiveSessions())
            {
                ReadSharedStatus();
            }
            return StatusText;
        }

        /// <summary>
        /// Reads the status the user centre keeps beside its flag.
        /// </summary>
        public void ReadSharedStatus()
        {
            try
            {
                RegistryHelper registry = RegistryHelper.GetInstance();
                if (registry.ValueExists(Registry.CurrentUser, sessionKey, StatusValueName))
                {
                    StatusText = registry.ReadString(Registry.CurrentUser, sessionKey, StatusValueName) ?? "";
                }
                else
                {
                    StatusText = "";
                }
            }
            catch
            {
                StatusText = "";
            }
        }

        public void ClearStatusText()
        {
            StatusText = "";
        }

        /// <summary>
        /// Brings the held status in line with the user centre's flag.
        /// </summary>
        public void RefreshUpdateInfo(bool force)
        {
            if (HasActiveSessions())
            {
                if (force || string.IsNullOrEmpty(StatusText))
                {
                    ReadSharedStatus();
                }
            }
            else
            {
                ClearStatusText();
            }
        }

        /// <summary>
        /// Starts watching the user centre's flag; each change refreshes the status and posts
        /// message to window.
        /// </summary>
        public void StartOverlay(IntPtr window, int message)
        {
            if (this.sessionWatcher == null)
            {
                this.sessionWatcher = new RegistryChangeNotifier(window, message);
            }
            this.sessionWatcher.Resume();
            this.sessionWatcher.StartMonitoring();
        }

        public void StopOverlay()
        {
            if (this.sessionWatcher != null)
            {
                this.sessionWatcher.Suspend();
            }
        }

        public void ReleaseWatcher()
        {
            if (this.sessionWatcher != null)
            {
                this.sessionWatcher.Dispose();
                this.sessionWatcher = null;
            }
        }

        /// <summary>
        /// Asks the server whether a newer package is published and downloads it when one is.
        /// </summary>
        public void CheckForUpdate()
        {
            try
            {
                if (this.IsUpdateRequired())
                {
                    this.DownloadPackage();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Deletes a downloaded package once the installed version has caught up with it.
        /// </summary>
        public void CleanupUpdate()
        {
            try
            {
                if (this.serverManifest == null || this.localManifest == null || !IsPlainFileName(this.serverManifest.packageFileName))
                {
                    return;
                }
                if (this.localManifest.versionString != this.serverManifest.versionString)
                {
                    return;
                }
                string packagePath = PowerPointHelpers.GetInstance().GetCommonDataPath() + StringTable.GetString2(64546) + this.serverManifest.packageFileName;
                if (File.Exists(packagePath))
                {
                    File.Delete(packagePath);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs the automatic update check in the background; it does something only when
        /// automatic updates are on and the check interval has passed.
        /// </summary>
        public void ScheduleUpdateCheck()
        {
            UpdateManager.InstallDelegate worker = new UpdateManager.InstallDelegate(this.CheckAutoUpdate);
            worker.BeginInvoke(new AsyncCallback(this.OnDownloadFinished), StringTable.GetString2(94696));
        }
    }
}
