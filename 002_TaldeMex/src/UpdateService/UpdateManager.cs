/*
 * Keeps an application's update settings in the current-user registry, holds a local and a server
 * update manifest, decides from the two whether an update is needed, and then downloads, checks
 * and applies an update package. The static constructor builds the only instance. Its private
 * constructor reads each setting and writes a default back when a value is missing.
 * IsUpdateRequired loads the server manifest and weighs it against the local one through
 * CompareManifests. BeginDownloadAsync runs DownloadPackage off the caller's thread, and
 * DownloadPackage or OnDownloadCompleted then calls ApplyUpdatePackage and SaveLocalManifest. The
 * outcome reaches callers only through the UpdateCompletedHandler delegates added with
 * AddUpdateCompletedHandler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Text;
using Microsoft.Win32;
using System.Drawing;
using System.Threading;
using System.Xml;
using Ionic.Zip;
using SyvoMex;
using ActivityLogging;
using App.Animation.Shared;
using Dialogs3;
using Downloads;
using Hashing;
using PowerPointTools2;
using RegistryAccess;
using Resources3;
using Shortcuts;
using SlideAnimation;
using Updater2;
using XmlDom;

namespace UpdateService
{
    internal partial class UpdateManager
    {
        /// <summary>
        /// Path of the stored local manifest file. The constructor reads it from the registry or
        /// defaults it under the common data folder; LoadLocalManifest and GetManifest read it, and
        /// SaveLocalManifest overwrites the file.
        /// </summary>
        private string localManifestPath = "";

        /// <summary>
        /// Server manifest address that LoadServerManifest uses unless the registered variant is
        /// requested and the user is registered. Its default depends on currentVersion, so
        /// currentVersion must be read first in the constructor.
        /// </summary>
        private string manifestUrl = "";

        /// <summary>
        /// Server manifest address used only by LoadServerManifest(true) when PowerPointHelpers
        /// reports the user as registered.
        /// </summary>
        private string registeredManifestUrl = "";

        /// <summary>
        /// Prefix for package downloads: DownloadPackage appends the separator text and the server
        /// manifest's packageFileName to it.
        /// </summary>
        private string downloadBaseUrl = "";

        /// <summary>
        /// Gate for CheckAutoUpdate. It is parsed with Convert.ToBoolean, so the stored text must
        /// read as a boolean, or the constructor stops reading at that point.
        /// </summary>
        private bool autoUpdateEnabled;

        /// <summary>
        /// Minimum whole days between automatic checks. It stays 7 unless the registry holds
        /// another number, and a missing value is written back as the text "7".
        /// </summary>
        private int checkIntervalDays = 7;

        /// <summary>
        /// Text of the day of the last successful SaveLocalManifest. Empty means no check is
        /// recorded, which CheckAutoUpdate treats as due.
        /// </summary>
        private string lastCheckDate = "";

        /// <summary>
        /// The target, source, log, launcher and helper settings below follow one pattern: they are
        /// read from the registry, or a table default is written back. Here they are only returned
        /// by their getters.
        /// </summary>
        private string targetDirectory = "";

        private string sourceDirectory = "";

        private string logDirectory = "";

        private string launcherPath = "";

        private string helperPath = "";

        /// <summary>
        /// Unlike most settings, this gets no default written. It stays empty until the registry
        /// holds a value or SetInstallerArgs stores one.
        /// </summary>
        private string installerArgs = "";

        /// <summary>
        /// Names of the subkeys found by the constructor, joined with a table separator. It stays
        /// empty when the key is absent or reading it fails.
        /// </summary>
        private string installedSubKeys = "";

        /// <summary>
        /// Starts as a table text and is replaced by the current animation's AppType when the
        /// constructor can read it.
        /// </summary>
        private string appTypeName = StringTable.GetString2(121796);

        /// <summary>
        /// Version read from the settings key. Its only effect in the constructor is to pick which
        /// default manifest addresses get built.
        /// </summary>
        private string currentVersion = "";

        /// <summary>
        /// Created lazily by LoadLocalManifest or GetManifest. After SaveLocalManifest it is the
        /// very same object as serverManifest.
        /// </summary>
        private UpdateManager.UpdateManifest localManifest;

        /// <summary>
        /// Set to null at the start of every LoadServerManifest, so after a failed download it is
        /// null until the next successful load.
        /// </summary>
        private UpdateManager.UpdateManifest serverManifest;

        /// <summary>
        /// The single instance returned by GetInstance; the private constructor keeps other code
        /// from making more.
        /// </summary>
        private static UpdateManager instance;

        /// <summary>
        /// Lock object for GetManifest, which waits at most five seconds for it.
        /// </summary>
        private static object syncRoot;

        /// <summary>
        /// File path of the executing assembly. GetManifest reads its file version through
        /// GetFileVersion.
        /// </summary>
        private static string assemblyPath;

        /// <summary>
        /// Registry key holding the values named by the four fields below. ReadSetting,
        /// WriteSetting and EnsureSettingsKey all work on it.
        /// </summary>
        private static readonly string settingsKeyPath;

        private static readonly string versionValueName;

        private static readonly string revisionValueName;

        private static readonly string updateUrlValueName;

        private static readonly string displayNameValueName;

        /// <summary>
        /// Multicast delegate raised with true after a package is applied and the manifest saved.
        /// OnDownloadCompleted raises it with false when the download or its checks fail.
        /// </summary>
        private UpdateManager.UpdateCompletedHandler updateCompleted;

        /// <summary>
        /// The instance is created first, so the private constructor runs while syncRoot,
        /// assemblyPath and the key and value names below are still null. The constructor therefore
        /// never uses these fields.
        /// </summary>
        static UpdateManager()
        {
            instance = new UpdateManager();
            syncRoot = new object();
            string codeBase = Assembly.GetExecutingAssembly().CodeBase;
            assemblyPath = codeBase.Substring(8, codeBase.Length - 8);
            settingsKeyPath = StringTable.GetString2(431568);
            versionValueName = StringTable.GetString2(431660);
            revisionValueName = StringTable.GetString2(438334);
            updateUrlValueName = StringTable.GetString2(438360);
            displayNameValueName = StringTable.GetString2(438390);
        }

        /// <summary>
        /// Reads every setting from HKEY_CURRENT_USER. For most values, a missing entry is filled
        /// with a default that is written back, so the next start reads the same value. The whole
        /// body sits in one try block: any exception, such as a stored value that does not convert,
        /// ends reading there, and the remaining fields keep their initial values.
        /// </summary>
        private UpdateManager()
        {
            try
            {
                RegistryHelper registry = RegistryHelper.GetInstance();
                // The application key is created up front so that the default values written below
                // have a key to go into.
                string appKey = StringTable.GetString2(128486);
                if (!registry.KeyExists(Registry.CurrentUser, appKey))
                {
                    registry.CreateKey(Registry.CurrentUser, appKey);
                }
                string valueName = StringTable.GetString2(432932);
                if (registry.ValueExists(Registry.CurrentUser, appKey, valueName))
                {
                    this.localManifestPath = registry.ReadValue(Registry.CurrentUser, appKey, valueName);
                }
                else
                {
                    // Default manifest path: the common data folder with a table suffix appended.
                    // It is written back, so later starts use the stored path even if the data
                    // folder changes.
                    this.localManifestPath = PowerPointHelpers.GetInstance().GetCommonDataPath() + StringTable.GetString2(434606);
                    registry.WriteValue(Registry.CurrentUser, appKey, valueName, this.localManifestPath, RegistryValueKind.String);
                }
                // The settings key is looked up here from the same table entry as settingsKeyPath,
                // because that static field is not yet assigned while this constructor runs.
                string settingsKey = StringTable.GetString2(431568);
                valueName = StringTable.GetString2(436650);
                if (registry.ValueExists(Registry.CurrentUser, settingsKey, valueName))
                {
                    this.currentVersion = registry.ReadValue(Registry.CurrentUser, settingsKey, valueName);
                }
                valueName = StringTable.GetString2(428886);
                if (registry.ValueExists(Registry.CurrentUser, appKey, valueName))
                {
                    this.manifestUrl = registry.ReadValue(Registry.CurrentUser, appKey, valueName);
                }
                else
                {
                    // The default address is the service base path, a table path part, and then
                    // either a fixed file part when currentVersion is empty or a format text
                    // filled with currentVersion. For example, a stored version of "2.1.0" goes
                    // into that format text.
                    this.manifestUrl = UpdateService2.GetInstance().GetBasePath() + StringTable.GetString2(436668) + (string.IsNullOrEmpty(this.currentVersion) ? StringTable.GetString2(436744) : string.Format(StringTable.GetString2(436702), this.currentVersion));
                    registry.WriteValue(Registry.CurrentUser, appKey, valueName, this.manifestUrl, RegistryValueKind.String);
                }
                valueName = StringTable.GetString2(428916);
                if (registry.ValueExists(Registry.CurrentUser, appKey, valueName))
                {
                    this.registeredManifestUrl = registry.ReadValue(Registry.CurrentUser, appKey, valueName);
                }
                else
                {
                    // Built the same way as the manifest address, but from a second pair of table
                    // texts, giving the address of the registered users' manifest.
                    this.registeredManifestUrl = UpdateService2.GetInstance().GetBasePath() + StringTable.GetString2(436668) + (string.IsNullOrEmpty(this.currentVersion) ? StringTable.GetString2(436830) : string.Format(StringTable.GetString2(436778), this.currentVersion));
                    registry.WriteValue(Registry.CurrentUser, appKey, valueName, this.registeredManifestUrl, RegistryValueKind.String);
                }
                valueName = StringTable.GetString2(428954);
                if (registry.ValueExists(Registry.CurrentUser, appKey, valueName))
                {
                    this.downloadBaseUrl = registry.ReadValue(Registry.CurrentUser, appKey, valueName);
                }
                else
                {
                    this.downloadBaseUrl = UpdateService2.GetInstance().GetBasePath() + StringTable.GetString2(434784);
                    registry.WriteValue(Registry.CurrentUser, appKey, valueName, this.downloadBaseUrl, RegistryValueKind.String);
                }
                valueName = StringTable.GetString2(436874);
                if (registry.ValueExists(Registry.CurrentUser, appKey, valueName))
                {
                    // Convert.ToBoolean accepts only "True" or "False" in any case. Other text
                    // throws, and the outer catch then skips every setting after this one.
                    this.autoUpdateEnabled = Convert.ToBoolean(registry.ReadValue(Registry.CurrentUser, appKey, valueName));
                }
                else
                {
                    this.autoUpdateEnabled = false;
                    // When the value is missing, the field becomes false and a table text is
                    // written as the stored default.
                    registry.WriteValue(Registry.CurrentUser, appKey, valueName, StringTable.GetString2(71008), RegistryValueKind.String);
                }
                valueName = StringTable.GetString2(436898);
                if (registry.ValueExists(Registry.CurrentUser, appKey, valueName))
                {
                    // A stored value that is not an integer throws here and ends the constructor
                    // early, leaving the remaining fields at their initial values.
                    this.checkIntervalDays = Convert.ToInt32(registry.ReadValue(Registry.CurrentUser, appKey, valueName));
                }
                else
                {
                    registry.WriteValue(Registry.CurrentUser, appKey, valueName, this.checkIntervalDays.ToString(), RegistryValueKind.String);
                }
                valueName = StringTable.GetString2(436922);
                if (registry.ValueExists(Registry.CurrentUser, appKey, valueName))
                {
                    // There is no default for the last check date. Leaving it empty makes the
                    // first CheckAutoUpdate call count as due.
                    this.lastCheckDate = registry.ReadValue(Registry.CurrentUser, appKey, valueName);
                }
                valueName = StringTable.GetString2(436950);
                if (registry.ValueExists(Registry.CurrentUser, appKey, valueName))
                {
                    this.sourceDirectory = registry.ReadValue(Registry.CurrentUser, appKey, valueName);
                }
                else
                {
                    this.sourceDirectory = StringTable.GetString2(436966);
                    registry.WriteValue(Registry.CurrentUser, appKey, valueName, this.sourceDirectory, RegistryValueKind.String);
                }
                valueName = StringTable.GetString2(437018);
                if (registry.ValueExists(Registry.CurrentUser, appKey, valueName))
                {
                    this.targetDirectory = registry.ReadValue(Registry.CurrentUser, appKey, valueName);
                }
                else
                {
                    this.targetDirectory = StringTable.GetString2(437036);
                    registry.WriteValue(Registry.CurrentUser, appKey, valueName, this.targetDirectory, RegistryValueKind.String);
                }
                valueName = StringTable.GetString2(437152);
                if (registry.ValueExists(Registry.CurrentUser, appKey, valueName))
                {
                    this.logDirectory = registry.ReadValue(Registry.CurrentUser, appKey, valueName);
                }
                else
                {
                    this.logDirectory = StringTable.GetString2(437172);
                    registry.WriteValue(Registry.CurrentUser, appKey, valueName, this.logDirectory, RegistryValueKind.String);
                }
                valueName = StringTable.GetString2(437240);
                if (registry.ValueExists(Registry.CurrentUser, appKey, valueName))
                {
                    this.launcherPath = registry.ReadValue(Registry.CurrentUser, appKey, valueName);
                }
                else
                {
                    this.launcherPath = StringTable.GetString2(437254);
                    registry.WriteValue(Registry.CurrentUser, appKey, valueName, this.launcherPath, RegistryValueKind.String);
                }
                valueName = StringTable.GetString2(437346);
                if (registry.ValueExists(Registry.CurrentUser, appKey, valueName))
                {
                    this.helperPath = registry.ReadValue(Registry.CurrentUser, appKey, valueName);
                }
                else
                {
                    this.helperPath = StringTable.GetString2(437362);
                    registry.WriteValue(Registry.CurrentUser, appKey, valueName, this.helperPath, RegistryValueKind.String);
                }
                valueName = StringTable.GetString2(437478);
                if (registry.ValueExists(Registry.CurrentUser, appKey, valueName))
                {
                    this.installerArgs = registry.ReadValue(Registry.CurrentUser, appKey, valueName);
                }
                // This inner try keeps a failure in the subkey listing from skipping the
                // appTypeName step after it.
                try
                {
                    if (registry.SubKeyExists(Registry.CurrentUser, StringTable.GetString2(437486), StringTable.GetString2(437562)))
                    {
                        // Opens the key named by another table entry with write access and
                        // collects the names of its direct subkeys.
                        RegistryKey key = Registry.CurrentUser.OpenSubKey(StringTable.GetString2(437578), true);
                        string[] subKeyNames = key.GetSubKeyNames();
                        this.installedSubKeys = string.Join(StringTable.GetString2(60816), subKeyNames);
                    }
                }
                catch
                {
                }
                // If the current animation or its AppType cannot be read, the exception is
                // swallowed and the table default set at the field stays in place.
                try
                {
                    this.appTypeName = AnimationStore.CurrentAnimation.AppType.ToString();
                }
                catch
                {
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Setting this changes only the field. Nothing is written to the registry and the manifest
        /// addresses are not rebuilt.
        /// </summary>
        public string CurrentVersion
        {
            get
            {
                return this.currentVersion;
            }
            set
            {
                this.currentVersion = value;
            }
        }

        public static UpdateManager GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Compares only the two version strings as text and ignores revision. For example, "1.2.3"
        /// against "1.2.4" gives S_OK; "1.2.3" against "1.02.3" also gives S_OK, though both parse
        /// to the same numbers. A missing manifest gives S_FAILED.
        /// </summary>
        public HRESULT CheckUpdateAvailable()
        {
            if (this.localManifest == null || this.serverManifest == null || this.localManifest.versionString == this.serverManifest.versionString)
            {
                return HRESULT.S_FAILED;
            }
            return HRESULT.S_OK;
        }

        /// <summary>
        /// Loads the local file at most once, and only if it exists. It then fetches the server
        /// manifest from the unregistered address when none is held. An unreadable local file
        /// throws out of this method.
        /// </summary>
        public void LoadLocalManifest()
        {
            if (this.localManifest == null && File.Exists(this.localManifestPath))
            {
                this.localManifest = new UpdateManager.UpdateManifest(this.localManifestPath);
            }
            if (this.serverManifest == null)
            {
                this.LoadServerManifest(false);
            }
        }

        public string GetManifestUrl()
        {
            return this.manifestUrl;
        }

        public string GetDownloadBaseUrl()
        {
            return this.downloadBaseUrl;
        }

        public string GetLastCheckDate()
        {
            return this.lastCheckDate;
        }

        public string GetSourceDirectory()
        {
            return this.sourceDirectory;
        }

        public string GetTargetDirectory()
        {
            return this.targetDirectory;
        }

        public string GetLogDirectory()
        {
            return this.logDirectory;
        }

        public string GetLauncherPath()
        {
            return this.launcherPath;
        }

        public string GetHelperPath()
        {
            return this.helperPath;
        }

        public string GetInstallerArgs()
        {
            return this.installerArgs;
        }

        /// <summary>
        /// The registry is written before the field, so if the write throws, the field keeps its
        /// old value.
        /// </summary>
        public void SetInstallerArgs(string args)
        {
            RegistryHelper registry = RegistryHelper.GetInstance();
            registry.WriteValue(Registry.CurrentUser, StringTable.GetString2(128486), StringTable.GetString2(437478), args, RegistryValueKind.String);
            this.installerArgs = args;
        }

        public string GetInstalledSubKeys()
        {
            return this.installedSubKeys;
        }

        public string GetAppTypeName()
        {
            return this.appTypeName;
        }

        /// <summary>
        /// Reads a value under the settings key. With createIfMissing, a missing value is first
        /// written as defaultValue, so the read returns that default. Without it, the result is
        /// whatever RegistryHelper.ReadValue gives for a missing value.
        /// </summary>
        private static string ReadSetting(string name, bool createIfMissing = false, string defaultValue = "")
        {
            RegistryHelper registry = RegistryHelper.GetInstance();
            if (createIfMissing && !registry.ValueExists(Registry.CurrentUser, settingsKeyPath, name))
            {
                registry.WriteValue(Registry.CurrentUser, settingsKeyPath, name, defaultValue, RegistryValueKind.String);
            }
            return registry.ReadValue(Registry.CurrentUser, settingsKeyPath, name);
        }

        private static void WriteSetting(string name, string value)
        {
            RegistryHelper registry = RegistryHelper.GetInstance();
            registry.WriteValue(Registry.CurrentUser, settingsKeyPath, name, value, RegistryValueKind.String);
        }

        /// <summary>
        /// Creates the settings key when it is absent, so the ReadSetting and WriteSetting calls
        /// that follow in GetManifest have a key to work on.
        /// </summary>
        private static void EnsureSettingsKey()
        {
            RegistryHelper registry = RegistryHelper.GetInstance();
            if (!registry.KeyExists(Registry.CurrentUser, settingsKeyPath))
            {
                registry.CreateKey(Registry.CurrentUser, settingsKeyPath);
            }
        }

        /// <summary>
        /// Accepts a single file name only. It rejects null or empty text, any character from
        /// Path.GetInvalidFileNameChars (which on Windows includes both slash kinds), and "." or
        /// "..". For example, "..\pkg.zip" fails, so a server-supplied name cannot lead out of the
        /// common data folder.
        /// </summary>
        private static bool IsPlainFileName(string name)
        {
            return !string.IsNullOrEmpty(name) && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0 && name != "." && name != "..";
        }

        /// <summary>
        /// Returns the file's major, minor and build numbers in a table format, or an empty string
        /// when the path is empty, the file does not exist, or reading its version info throws.
        /// </summary>
        private static string GetFileVersion(string path)
        {
            string version = "";
            if (string.IsNullOrEmpty(path))
            {
                return version;
            }
            string search = StringTable.GetString2(199286);
            // Replaces a table search text with the separator text used elsewhere to join paths,
            // and repeats until the search text no longer occurs anywhere in the path.
            while (path.IndexOf(search) >= 0)
            {
                path = path.Replace(search, StringTable.GetString2(64546));
            }
            if (File.Exists(path))
            {
                try
                {
                    FileVersionInfo info = FileVersionInfo.GetVersionInfo(path);
                    version = string.Format(StringTable.GetString2(431542), info.FileMajorPart, info.FileMinorPart, info.FileBuildPart);
                }
                catch
                {
                    version = "";
                }
            }
            return version;
        }

        /// <summary>
        /// Builds the local manifest once, under syncRoot. If the lock is not taken within 5000 ms,
        /// it returns the field as it stands, which may still be null. All the work below runs only
        /// when no manifest was held on entry. So if LoadLocalManifest already loaded the file, the
        /// registry values are never merged in.
        /// </summary>
        public UpdateManager.UpdateManifest GetManifest()
        {
            if (Monitor.TryEnter(syncRoot, 5000))
            {
                try
                {
                    try
                    {
                        if (this.localManifest == null)
                        {
                            try
                            {
                                if (this.localManifest == null && File.Exists(this.localManifestPath))
                                {
                                    this.localManifest = new UpdateManager.UpdateManifest(this.localManifestPath);
                                }
                            }
                            catch
                            {
                            }
                            // From here on, the registry values under the settings key override
                            // the manifest. A file-based manifest supplies the defaults when
                            // values are missing; otherwise the built-in table defaults do.
                            EnsureSettingsKey();
                            string version = StringTable.GetString2(437668);
                            string updateUrl = StringTable.GetString2(437682);
                            string displayName = StringTable.GetString2(437698);
                            string fileVersion = GetFileVersion(assemblyPath);
                            // When the assembly's file version cannot be read, the table default
                            // version stands in for it.
                            if (string.IsNullOrEmpty(fileVersion))
                            {
                                fileVersion = version;
                            }
                            // With no stored manifest file, a manifest is made from table defaults
                            // with revision 0, so the steps below always have an object to update.
                            if (this.localManifest == null)
                            {
                                this.localManifest = new UpdateManager.UpdateManifest();
                                this.localManifest.SetVersion(version);
                                this.localManifest.revision = 0;
                                this.localManifest.updateUrl = updateUrl;
                                this.localManifest.displayName = displayName;
                                this.localManifest.versionSuffix = StringTable.GetString2(437726);
                            }
                            // The assembly's file version wins over the stored one. For example, a
                            // stored "1.0.0" and a file version of "1.2.3" yield "1.2.3", which is
                            // written back to the registry.
                            version = ReadSetting(versionValueName, true, fileVersion);
                            if (version != fileVersion)
                            {
                                version = fileVersion;
                                WriteSetting(versionValueName, fileVersion);
                            }
                            // SetVersion updates both the parsed version and versionString, so
                            // CompareManifests and CheckUpdateAvailable see the same value.
                            if (version != this.localManifest.versionString)
                            {
                                this.localManifest.SetVersion(version);
                            }
                            string revision = ReadSetting(revisionValueName, true, this.localManifest.revision.ToString());
                            // A stored revision that is not an integer throws here. The catch then
                            // skips the updateUrl and displayName steps, but the manifest object
                            // is still returned.
                            this.localManifest.revision = Convert.ToInt32(revision);
                            updateUrl = ReadSetting(updateUrlValueName, true, this.localManifest.updateUrl);
                            this.localManifest.updateUrl = updateUrl;
                            displayName = ReadSetting(displayNameValueName, true, this.localManifest.displayName);
                            this.localManifest.displayName = displayName;
                        }
                    }
                    catch
                    {
                    }
                }
                finally
                {
                    Monitor.Exit(syncRoot);
                }
            }
            return this.localManifest;
        }

        /// <summary>
        /// Goes through GetManifest, so a first call here also merges the registry settings into
        /// the local manifest.
        /// </summary>
        public string GetManifestVersion()
        {
            UpdateManager.UpdateManifest manifest = this.GetManifest();
            return manifest.versionString;
        }

        public UpdateManager.UpdateManifest GetServerManifest()
        {
            return this.serverManifest;
        }

        /// <summary>
        /// Returns 0 when both manifests match, 1 when the local one is newer, -1 when the server
        /// one is newer or forces an update, -2 when there is no local manifest, and -3 when there
        /// is no server manifest or anything throws. A missing server manifest is fetched first
        /// through LoadLocalManifest.
        /// </summary>
        public int CompareManifests()
        {
            try
            {
                if (this.serverManifest == null)
                {
                    this.LoadLocalManifest();
                }
                if (this.serverManifest != null)
                {
                    if (this.localManifest != null)
                    {
                        // A mandatory server manifest with an empty update address counts as
                        // newer, whatever the version numbers say.
                        if (this.serverManifest.isMandatory && this.serverManifest.updateUrl == "")
                        {
                            return -1;
                        }
                        // When both manifests are mandatory but name different update addresses,
                        // the server wins as long as its revision is not lower than the local one.
                        if (this.serverManifest.isMandatory && this.localManifest.isMandatory && this.serverManifest.updateUrl != this.localManifest.updateUrl && this.serverManifest.revision >= this.localManifest.revision)
                        {
                            return -1;
                        }
                        UpdateManager.UpdateManifest.VersionNumber localVersion = this.localManifest.version;
                        UpdateManager.UpdateManifest.VersionNumber serverVersion = this.serverManifest.version;
                        // Compares Major, then Minor, then Build, then revision, stopping at the
                        // first difference. For example, local 1.3.0 against server 1.2.9 yields 1
                        // at Minor; local 1.2.3 revision 4 against server 1.2.3 revision 5 yields
                        // -1 at revision.
                        int cmp = localVersion.Major.CompareTo(serverVersion.Major);
                        if (cmp == 0)
                        {
                            cmp = localVersion.Minor.CompareTo(serverVersion.Minor);
                        }
                        if (cmp == 0)
                        {
                            cmp = localVersion.Build.CompareTo(serverVersion.Build);
                        }
                        if (cmp == 0)
                        {
                            cmp = this.localManifest.revision.CompareTo(this.serverManifest.revision);
                        }
                        // CompareTo on int already gives -1, 0 or 1, but this mapping keeps the
                        // result within those three values.
                        return cmp == 0 ? 0 : (cmp > 0 ? 1 : -1);
                    }
                    return -2;
                }
            }
            catch
            {
            }
            return -3;
        }

        /// <summary>
        /// Extracts a password-protected zip into a fresh folder under the common data path and
        /// loads the manifest file it contains. It then handles three kinds of child element: file
        /// copies, registry values and shortcuts. Afterwards it starts the installer when the
        /// launcher file exists. Every failure is swallowed, so callers cannot tell from this
        /// method whether anything was applied.
        /// </summary>
        public void ApplyUpdatePackage(string packagePath)
        {
            try
            {
                using (ZipFile zip = new ZipFile(packagePath, Encoding.Default))
                {
                    try
                    {
                        zip.Password = StringTable.GetString2(389142);
                        string extractDir = PowerPointHelpers.GetInstance().GetCommonDataPath() + StringTable.GetString2(126712);
                        extractDir += StringTable.GetString2(437746);
                        // The extraction folder is deleted and recreated so that files from an
                        // earlier package cannot be mistaken for this package's files.
                        PathHelper.DirectoryDelete(extractDir, true);
                        PathHelper.DirectoryCreate(extractDir);
                        zip.ExtractAll(extractDir, ExtractExistingFileAction.OverwriteSilently);
                        FileInfo manifestFile = null;
                        // Only the top level of the extraction folder is searched, for an exact,
                        // case-sensitive file name match. If nothing matches, the steps that
                        // follow are skipped and only the temporary folder is removed.
                        foreach (FileInfo file in new DirectoryInfo(extractDir).GetFiles())
                        {
                            if (file.Name == StringTable.GetString2(437760))
                            {
                                manifestFile = file;
                                break;
                            }
                        }
                        if (manifestFile != null)
                        {
                            EncryptedXmlDocument document = new EncryptedXmlDocument();
                            document.Load(manifestFile.FullName);
                            RegistryHelper registry = RegistryHelper.GetInstance();
                            string configPath = PowerPointHelpers.GetInstance().GetConfigPath();
                            // Makes sure configPath ends with a directory separator before it is
                            // combined with relative paths.
                            if (configPath[configPath.Length - 1] != Path.DirectorySeparatorChar)
                            {
                                configPath += Path.DirectorySeparatorChar;
                            }
                            string appKey = StringTable.GetString2(128486);
                            if (!registry.KeyExists(Registry.CurrentUser, appKey))
                            {
                                registry.CreateKey(Registry.CurrentUser, appKey);
                            }
                            // The separator text and the attribute names are looked up once here
                            // and reused for every entry below.
                            string separator = StringTable.GetString2(64546);
                            string rootAttr = StringTable.GetString2(130684);
                            string localRoot = StringTable.GetString2(85692);
                            string commonRoot = StringTable.GetString2(130702);
                            string sourceAttr = StringTable.GetString2(437804);
                            string targetAttr = StringTable.GetString2(437822);
                            string keyAttr = StringTable.GetString2(35466);
                            string nameAttr = StringTable.GetString2(73210);
                            string valueAttr = StringTable.GetString2(77584);
                            string pathAttr = StringTable.GetString2(38350);
                            string typeAttr = StringTable.GetString2(73878);
                            foreach (XmlNode node in document.DocumentElement.ChildNodes)
                            {
                                if (node.Name == StringTable.GetString2(437790))
                                {
                                    foreach (XmlNode child in node.ChildNodes)
                                    {
                                        // Every child here must be an element. Anything else, such
                                        // as an XML comment, fails this cast, and the exception
                                        // ends the whole method through the outer catch.
                                        XmlElement entry = (XmlElement)child;
                                        if (entry.HasAttribute(sourceAttr) && entry.HasAttribute(targetAttr))
                                        {
                                            try
                                            {
                                                string source = extractDir + separator + entry.GetAttribute(sourceAttr);
                                                // The root attribute picks the base folder: the
                                                // local-root text gives 0 (local data path), the
                                                // common-root text gives 1 (common data path), and a
                                                // missing or unknown value gives -1 (configPath).
                                                // For example, an entry with no root attribute is
                                                // copied under configPath.
                                                int root = entry.HasAttribute(rootAttr) ? (entry.GetAttribute(rootAttr) == localRoot ? 0 : (entry.GetAttribute(rootAttr) == commonRoot ? 1 : -1)) : -1;
                                                string target;
                                                if (root == 0)
                                                {
                                                    target = SlideAnimator.CombinePath(PowerPointHelpers.GetInstance().GetLocalDataPath(), entry.GetAttribute(targetAttr));
                                                }
                                                else if (root == 1)
                                                {
                                                    target = SlideAnimator.CombinePath(PowerPointHelpers.GetInstance().GetCommonDataPath(), entry.GetAttribute(targetAttr));
                                                }
                                                else
                                                {
                                                    target = SlideAnimator.CombinePath(configPath, entry.GetAttribute(targetAttr));
                                                }
                                                // A source file is copied over any existing target
                                                // after the target's folder is created. A source
                                                // folder is copied recursively instead. A source
                                                // that does not exist is skipped without notice.
                                                if (File.Exists(source))
                                                {
                                                    try
                                                    {
                                                        FileInfo targetInfo = new FileInfo(target);
                                                        PathHelper.DirectoryCreate(targetInfo.Directory.FullName);
                                                        File.Copy(source, target, true);
                                                    }
                                                    catch
                                                    {
                                                        // A failed copy is logged, and the loop moves on to
                                                        // the next entry rather than stopping.
                                                        XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(437840), string.Format(StringTable.GetString2(437870), new object[0]), true);
                                                    }
                                                }
                                                else if (Directory.Exists(source))
                                                {
                                                    SlideAnimator.CopyDirectory(source, target);
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }
                                else if (node.Name == StringTable.GetString2(437926))
                                {
                                    // The foreach casts each child to XmlElement, so this list
                                    // must also hold elements only. Entries missing the key, name
                                    // or value attribute are skipped.
                                    foreach (XmlElement entry in node.ChildNodes)
                                    {
                                        if (entry.HasAttribute(keyAttr) && entry.HasAttribute(nameAttr) && entry.HasAttribute(valueAttr))
                                        {
                                            string value = entry.GetAttribute(valueAttr);
                                            // When the path flag is true, the value is treated as
                                            // relative and is joined to the base folder chosen by
                                            // the root attribute, just as file targets are. For
                                            // example, path="true" with the local root turns the
                                            // value into a path under the local data folder. Flag
                                            // text that is not a boolean throws and ends the
                                            // method.
                                            bool isPath = entry.HasAttribute(pathAttr) && Convert.ToBoolean(entry.GetAttribute(pathAttr));
                                            int root = entry.HasAttribute(rootAttr) ? (entry.GetAttribute(rootAttr) == localRoot ? 0 : (entry.GetAttribute(rootAttr) == commonRoot ? 1 : -1)) : -1;
                                            if (isPath)
                                            {
                                                if (root == 0)
                                                {
                                                    value = SlideAnimator.CombinePath(PowerPointHelpers.GetInstance().GetLocalDataPath(), value);
                                                }
                                                else if (root == 1)
                                                {
                                                    value = SlideAnimator.CombinePath(PowerPointHelpers.GetInstance().GetCommonDataPath(), value);
                                                }
                                                else
                                                {
                                                    value = SlideAnimator.CombinePath(configPath, value);
                                                }
                                            }
                                            // The key is created when missing, and the value is
                                            // always stored as a string, whatever the manifest
                                            // holds.
                                            if (!registry.KeyExists(Registry.CurrentUser, entry.GetAttribute(keyAttr)))
                                            {
                                                registry.CreateKey(Registry.CurrentUser, entry.GetAttribute(keyAttr));
                                            }
                                            registry.WriteValue(Registry.CurrentUser, entry.GetAttribute(keyAttr), entry.GetAttribute(nameAttr), value, RegistryValueKind.String);
                                        }
                                    }
                                }
                                else if (node.Name == StringTable.GetString2(298144))
                                {
                                    // Three icon files are written once each from embedded images
                                    // scaled to 48×48. Existing files are left as they are, so
                                    // later packages cannot replace these icons.
                                    string iconDir = PowerPointHelpers.GetInstance().GetCommonDataPath() + StringTable.GetString2(437938);
                                    PathHelper.DirectoryCreate(iconDir);
                                    string updateIconPath = iconDir + StringTable.GetString2(437960);
                                    string helpIconPath = iconDir + StringTable.GetString2(437986);
                                    string appIconPath = iconDir + StringTable.GetString2(438012);
                                    if (!File.Exists(appIconPath))
                                    {
                                        using (Bitmap bitmap = new Bitmap(ImageResources.ImageResources2.LoadIconResource().ToBitmap(), new Size(48, 48)))
                                        using (Icon icon = Icon.FromHandle(bitmap.GetHicon()))
                                        using (FileStream stream = new FileStream(appIconPath, FileMode.OpenOrCreate))
                                        {
                                            icon.Save(stream);
                                        }
                                    }
                                    if (!File.Exists(updateIconPath))
                                    {
                                        using (Bitmap bitmap = new Bitmap(App.Images.ImageResources2.update, new Size(48, 48)))
                                        using (Icon icon = Icon.FromHandle(bitmap.GetHicon()))
                                        using (FileStream stream = new FileStream(updateIconPath, FileMode.OpenOrCreate))
                                        {
                                            icon.Save(stream);
                                        }
                                    }
                                    if (!File.Exists(helpIconPath))
                                    {
                                        using (Bitmap bitmap = new Bitmap(ImageResources.ImageResources2.LoadBitmap24(), new Size(48, 48)))
                                        using (Icon icon = Icon.FromHandle(bitmap.GetHicon()))
                                        using (FileStream stream = new FileStream(helpIconPath, FileMode.OpenOrCreate))
                                        {
                                            icon.Save(stream);
                                        }
                                    }
                                    foreach (XmlElement entry in node.ChildNodes)
                                    {
                                        if (entry.HasAttribute(typeAttr) && entry.HasAttribute(nameAttr) && entry.HasAttribute(pathAttr))
                                        {
                                            // A table token in the path is replaced with the
                                            // config folder. The icon is then chosen by searching
                                            // the upper-cased target for two table texts: the
                                            // first match gives the update icon, the second the
                                            // help icon, and anything else the application icon.
                                            string target = entry.GetAttribute(pathAttr);
                                            string configToken = StringTable.GetString2(438038);
                                            if (target.Contains(configToken))
                                            {
                                                target = target.Replace(configToken, PowerPointHelpers.GetInstance().GetConfigPath());
                                            }
                                            string type = entry.GetAttribute(typeAttr);
                                            string iconPath = target.ToUpper().Contains(StringTable.GetString2(438136)) ? updateIconPath : (target.ToUpper().Contains(StringTable.GetString2(438152)) ? helpIconPath : appIconPath);
                                            if (type == StringTable.GetString2(438062))
                                            {
                                                ShortcutHelper.CreateShortcutInSubfolder(target, entry.GetAttribute(nameAttr), entry.GetAttribute(StringTable.GetString2(438126)), iconPath, null);
                                            }
                                            else if (type == StringTable.GetString2(438086))
                                            {
                                                // A desktop shortcut is made only when the entry has
                                                // the extra attribute naming the link file. It is
                                                // placed in the common desktop folder.
                                                if (entry.HasAttribute(StringTable.GetString2(438174)))
                                                {
                                                    ShortcutHelper.CreateShortcut(ShortcutHelper.CommonDesktopFolder() + separator + entry.GetAttribute(StringTable.GetString2(438174)), target, ShortcutHelper.CommonDesktopFolder(), entry.GetAttribute(nameAttr), iconPath);
                                                }
                                            }
                                            else if (type == StringTable.GetString2(438106))
                                            {
                                                // Favorite shortcuts use the raw path attribute, so
                                                // the config token is not replaced here. They always
                                                // use the application icon, whatever the target.
                                                ShortcutHelper.CreateFavoriteShortcut(entry.GetAttribute(pathAttr), entry.GetAttribute(nameAttr), null, appIconPath, null);
                                            }
                                        }
                                    }
                                }
                            }
                            // Runs only after a manifest file was found and processed. If the
                            // launcher is missing, a warning is shown instead; other
                            // SystemExceptions are logged.
                            try
                            {
                                string launcher = SlideAnimator.CombinePath(configPath, StringTable.GetString2(107260));
                                if (File.Exists(launcher))
                                {
                                    PowerPointHelpers.GetInstance().LaunchInstaller(false);
                                }
                                else
                                {
                                    MessageDisplay.Show2(StringTable.GetString2(438192), null, StringTable.GetString2(438262), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                                }
                            }
                            catch (SystemException ex)
                            {
                                XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(438276), ex.Message, true);
                            }
                        }
                        // The table-named temporary folder under the common data path is removed
                        // whether or not a manifest file was found.
                        string tempDir = PowerPointHelpers.GetInstance().GetCommonDataPath() + StringTable.GetString2(438302);
                        PathHelper.DirectoryDelete(tempDir, true);
                    }
                    catch
                    {
                    }
                }
            }
            catch (SystemException)
            {
            }
        }

        /// <summary>
        /// Saves the server manifest's document over the local file and then uses the same object
        /// as the local manifest. It records today as the last check date, in the field and in the
        /// registry, which restarts CheckAutoUpdate's interval. Nothing happens when no server
        /// manifest is held.
        /// </summary>
        public bool SaveLocalManifest()
        {
            bool saved = false;
            if (this.serverManifest != null)
            {
                try
                {
                    if (File.Exists(this.localManifestPath))
                    {
                        File.Delete(this.localManifestPath);
                    }
                    this.serverManifest.SaveToFile(this.localManifestPath);
                    this.localManifest = this.serverManifest;
                    // DateTime.Today.ToString uses the current culture, and CheckAutoUpdate reads
                    // the value back with DateTime.Parse, so both must run under the same culture.
                    this.lastCheckDate = DateTime.Today.ToString();
                    RegistryHelper.GetInstance().WriteValue(Registry.CurrentUser, StringTable.GetString2(128486), StringTable.GetString2(436922), this.lastCheckDate, RegistryValueKind.String);
                }
                catch
                {
                }
            }
            return saved;
        }

        /// <summary>
        /// Clears serverManifest, downloads the chosen manifest into memory, and parses it. The
        /// registered address is used only when asked for and the user is registered. A null stream
        /// or any SystemException, which includes XML parse errors, leaves serverManifest null and
        /// returns false.
        /// </summary>
        public bool LoadServerManifest(bool useRegisteredUrl = false)
        {
            this.serverManifest = null;
            try
            {
                MemoryStream stream = null;
                FileDownloader downloader = new FileDownloader();
                if (useRegisteredUrl && PowerPointHelpers.GetInstance().IsRegistered())
                {
                    stream = downloader.DownloadToMemory(this.registeredManifestUrl);
                }
                else
                {
                    stream = downloader.DownloadToMemory(this.manifestUrl);
                }
                if (stream != null)
                {
                    this.serverManifest = new UpdateManager.UpdateManifest(stream);
                }
            }
            catch (SystemException)
            {
            }
            return this.serverManifest != null;
        }

        /// <summary>
        /// Returns true only when CompareManifests gives -1 (server newer or forced) or -2 (no
        /// local manifest), a server manifest is held, and it names a package file. For example, a
        /// result of 1 (local newer) or -3 gives false.
        /// </summary>
        public bool IsUpdateRequired()
        {
            if (!this.LoadServerManifest(true))
            {
                return false;
            }
            if (this.serverManifest == null)
            {
                return false;
            }
            PowerPointHelpers helpers = PowerPointHelpers.GetInstance();
            // When the registered manifest is tied to a device ID that differs from the user's
            // license key, the server manifest is reloaded from the unregistered address instead.
            if (this.serverManifest.requiredDeviceId != "" && helpers.IsRegistered() && helpers.GetLicenseKey() != this.serverManifest.requiredDeviceId)
            {
                this.LoadServerManifest(false);
            }
            // If that reload failed, serverManifest is null, and CompareManifests tries again
            // through LoadLocalManifest. Its outcome is checked by the null test that follows.
            int result = this.CompareManifests();
            if ((result != -1 && result != -2) || this.serverManifest == null)
            {
                return false;
            }
            if (this.serverManifest.packageFileName == string.Empty)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reuses a package already in the common data folder when its hash matches the manifest's
        /// non-empty packageHash, compared without regard to case, and the file is not empty. In
        /// that case it applies the package and saves at once. Otherwise it deletes the file and
        /// starts a download whose completion goes to OnDownloadCompleted. With an empty
        /// packageHash, a cached file is never reused.
        /// </summary>
        private void DownloadPackage()
        {
            try
            {
                // A package name that is not a plain file name stops the update silently, without
                // raising updateCompleted.
                if (!IsPlainFileName(this.serverManifest.packageFileName))
                {
                    return;
                }
                string packagePath = PowerPointHelpers.GetInstance().GetCommonDataPath() + StringTable.GetString2(64546) + this.serverManifest.packageFileName;
                bool isValid = false;
                if (File.Exists(packagePath))
                {
                    string hash = FileHashHelper.ComputeFileHash(packagePath);
                    FileInfo info = new FileInfo(packagePath);
                    if (this.serverManifest.packageHash != "" && this.serverManifest.packageHash.ToUpper() == hash.ToUpper() && info.Length != 0L)
                    {
                        isValid = true;
                    }
                }
                if (!isValid)
                {
                    try
                    {
                        if (File.Exists(packagePath))
                        {
                            File.Delete(packagePath);
                        }
                    }
                    catch
                    {
                    }
                    // The completion handler is added before the download starts, so that a
                    // download finishing early still reaches OnDownloadCompleted.
                    UpdateService2.GetInstance().AddDownloadCompletedHandler(new AsyncCompletedEventHandler(this.OnDownloadCompleted));
                    UpdateService2.GetInstance().DownloadFile(this.downloadBaseUrl + StringTable.GetString2(64546) + this.serverManifest.packageFileName, packagePath, true);
                }
                else
                {
                    this.ApplyUpdatePackage(packagePath);
                    this.SaveLocalManifest();
                    if (this.updateCompleted != null)
                    {
                        this.updateCompleted(true);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handlers are combined onto the multicast delegate; there is no matching remove method
        /// here.
        /// </summary>
        public void AddUpdateCompletedHandler(UpdateManager.UpdateCompletedHandler handler)
        {
            this.updateCompleted += handler;
        }

        /// <summary>
        /// Handles the end of the package download. An unsafe name, an error, a cancellation or a
        /// missing file each raises updateCompleted(false). It then rejects an empty file, or one
        /// whose hash differs from a non-empty packageHash. Otherwise it applies the package, saves
        /// the manifest and raises updateCompleted(true). An empty packageHash skips the hash test
        /// here.
        /// </summary>
        private void OnDownloadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Because there is only one instance, the manager fetched here is this object, and its
            // server manifest is the same one used for the hash check below.
            UpdateManager manager = GetInstance();
            UpdateManager.UpdateManifest manifest = manager.GetServerManifest();
            if (!IsPlainFileName(manifest.packageFileName))
            {
                if (this.updateCompleted != null)
                {
                    this.updateCompleted(false);
                }
                return;
            }
            string packagePath = PowerPointHelpers.GetInstance().GetCommonDataPath() + StringTable.GetString2(64546) + manifest.packageFileName;
            if (e.Error != null || e.Cancelled || !File.Exists(packagePath))
            {
                if (this.updateCompleted != null)
                {
                    this.updateCompleted(false);
                }
                return;
            }
            FileInfo info = new FileInfo(packagePath);
            string hash = FileHashHelper.ComputeFileHash(packagePath);
            if ((this.serverManifest.packageHash != "" && this.serverManifest.packageHash.ToUpper() != hash.ToUpper()) || info.Length == 0L)
            {
                if (this.updateCompleted != null)
                {
                    this.updateCompleted(false);
                }
                return;
            }
            this.ApplyUpdatePackage(packagePath);
            this.SaveLocalManifest();
            if (this.updateCompleted != null)
            {
                this.updateCompleted(true);
            }
        }

        /// <summary>
        /// Does nothing unless auto-update is enabled. It downloads when no last check is recorded,
        /// or when at least checkIntervalDays whole days have passed. For example, a check 10 days
        /// ago with an interval of 7 gives 10 ≥ 7, so a download starts. A date that does not parse
        /// throws and is swallowed, so no download happens.
        /// </summary>
        private void CheckAutoUpdate()
        {
            try
            {
                if (!this.autoUpdateEnabled)
                {
                    return;
                }
                bool isDue = true;
                if (this.lastCheckDate != "")
                {
                    DateTime lastCheck = DateTime.Parse(this.lastCheckDate);
                    int days = (DateTime.Today - lastCheck).Days;
                    isDue = days >= this.checkIntervalDays;
                }
                if (isDue)
                {
                    this.DownloadPackage();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// EndInvoke completes the asynchronous call started by BeginDownloadAsync and rethrows any
        /// exception raised during it; the catch here swallows that exception.
        /// </summary>
        private void OnDownloadFinished(IAsyncResult result)
        {
            try
            {
                UpdateManager.InstallDelegate worker = (UpdateManager.InstallDelegate)((AsyncResult)result).AsyncDelegate;
                worker.EndInvoke(result);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs DownloadPackage through a delegate's BeginInvoke, which on the .NET Framework uses
        /// a thread-pool thread. It returns S_OK at once, before the download starts, so success or
        /// failure is reported only through updateCompleted.
        /// </summary>
        public HRESULT BeginDownloadAsync()
        {
            UpdateManager.InstallDelegate worker = new UpdateManager.InstallDelegate(this.DownloadPackage);
            worker.BeginInvoke(new AsyncCallback(this.OnDownloadFinished), StringTable.GetString2(94696));
            return HRESULT.S_OK;
        }

        /// <summary>
        /// Always returns S_OK without doing any work.
        /// </summary>
        public HRESULT EnsureReady()
        {
            return HRESULT.S_OK;
        }

        /// <summary>
        /// Wraps an EncryptedXmlDocument and copies known top-level elements into fields.
        /// MainAppInfo gives the version and flags, the three list elements give entry lists,
        /// MainLink gives the package, and SetupMsg gives a message. The default constructor leaves
        /// every field at its initial value.
        /// </summary>
        internal class UpdateManifest
        {
            public UpdateManifest()
            {
            }

            /// <summary>
            /// A null or empty path leaves the manifest at its defaults. Every top-level child must
            /// be an element, or the cast below throws out of the constructor.
            /// </summary>
            public UpdateManifest(string path)
            {
                if (path != "" && path != null)
                {
                    this.document.Load(path);
                    if (this.document != null)
                    {
                        foreach (object childNode in this.document.DocumentElement.ChildNodes)
                        {
                            XmlElement xmlElement = (XmlElement)childNode;
                            if (xmlElement.Name == "MainAppInfo")
                            {
                                if (xmlElement.HasAttribute("ver"))
                                {
                                    this.versionString = xmlElement.GetAttribute("ver");
                                }
                                // The version is parsed even when "ver" is missing. versionString
                                // then stays empty, and VersionNumber gives 0.0.0.
                                this.version = new UpdateManager.UpdateManifest.VersionNumber(this.versionString);
                                this.displayName = (xmlElement.HasAttribute("ris") ? xmlElement.GetAttribute("ris") : this.displayName);
                                this.revision = Convert.ToInt32(xmlElement.HasAttribute("ro") ? Convert.ToInt32(xmlElement.GetAttribute("ro")) : this.revision);
                                this.versionSuffix = (xmlElement.HasAttribute("tooltip") ? xmlElement.GetAttribute("tooltip") : this.versionSuffix);
                                this.updateUrl = (xmlElement.HasAttribute("ur") ? xmlElement.GetAttribute("ur") : this.updateUrl);
                                this.isMandatory = (xmlElement.HasAttribute("f") ? Convert.ToBoolean(xmlElement.GetAttribute("f")) : this.isMandatory);
                                this.requiredDeviceId = (xmlElement.HasAttribute("g") ? xmlElement.GetAttribute("g") : this.requiredDeviceId);
                            }
                            else if (xmlElement.Name == "MessageList")
                            {
                                // Each child of the list becomes a ManifestKey. The continue then
                                // moves on to the next top-level element.
                                IEnumerator enumerator2 = xmlElement.ChildNodes.GetEnumerator();
                                {
                                    while (enumerator2.MoveNext())
                                    {
                                        object entryNode = enumerator2.Current;
                                        this.messages.Add(new UpdateManager.ManifestKey((XmlElement)entryNode));
                                    }
                                    continue;
                                }
                            }
                            else if (xmlElement.Name == "NotifyList")
                            {
                                foreach (object entryNode in xmlElement.ChildNodes)
                                {
                                    this.fileEntries.Add(new UpdateManager.ManifestFile((XmlElement)entryNode));
                                }
                            }
                            else if (xmlElement.Name == "AppInfoTitleList")
                            {
                                foreach (object entryNode in xmlElement.ChildNodes)
                                {
                                    this.patchEntries.Add(new UpdateManager.ManifestItem((XmlElement)entryNode));
                                }
                            }
                            else if (xmlElement.Name == "MainLink")
                            {
                                // The first child of MainLink carries the package: its text is the
                                // file name, its "fileSize" must hold an integer (a missing
                                // attribute gives empty text, which Convert.ToInt64 rejects), and
                                // "checkCode" is an optional hash. With no checkCode, packageHash
                                // stays empty.
                                this.packageFileName = xmlElement.FirstChild.InnerText;
                                this.packageSize = Convert.ToInt64(((XmlElement)xmlElement.FirstChild).GetAttribute("fileSize"));
                                if (((XmlElement)xmlElement.FirstChild).HasAttribute("checkCode"))
                                {
                                    this.packageHash = ((XmlElement)xmlElement.FirstChild).GetAttribute("checkCode");
                                }
                            }
                            else if (xmlElement.Name == "SetupMsg")
                            {
                                this.setupMessage = xmlElement.InnerText;
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Parses a manifest from a stream, such as the one LoadServerManifest downloads. It
            /// applies the same element rules as the path constructor.
            /// </summary>
            public UpdateManifest(Stream stream)
            {
                // Rewinds the stream first, because the downloaded stream's position may be at its
                // end after writing.
                stream.Seek(0L, SeekOrigin.Begin);
                this.document.Load(stream);
                if (this.document != null)
                {
                    foreach (object childNode in this.document.DocumentElement.ChildNodes)
                    {
                        XmlElement xmlElement = (XmlElement)childNode;
                        if (xmlElement.Name == "MainAppInfo")
                        {
                            if (xmlElement.HasAttribute("ver"))
                            {
                                this.versionString = xmlElement.GetAttribute("ver");
                            }
                            this.version = new UpdateManager.UpdateManifest.VersionNumber(this.versionString);
                            this.displayName = (xmlElement.HasAttribute("ris") ? xmlElement.GetAttribute("ris") : this.displayName);
                            this.versionSuffix = (xmlElement.HasAttribute("tooltip") ? xmlElement.GetAttribute("tooltip") : this.versionSuffix);
                            this.revision = Convert.ToInt32(xmlElement.HasAttribute("ro") ? Convert.ToInt32(xmlElement.GetAttribute("ro")) : this.revision);
                            this.isMandatory = (xmlElement.HasAttribute("f") ? Convert.ToBoolean(xmlElement.GetAttribute("f")) : this.isMandatory);
                            this.updateUrl = (xmlElement.HasAttribute("ur") ? xmlElement.GetAttribute("ur") : this.updateUrl);
                            this.requiredDeviceId = (xmlElement.HasAttribute("g") ? xmlElement.GetAttribute("g") : this.requiredDeviceId);
                        }
                        else if (xmlElement.Name == "MessageList")
                        {
                            foreach (object child in xmlElement.ChildNodes)
                            {
                                this.messages.Add(new UpdateManager.ManifestKey((XmlElement)child));
                            }
                        }
                        else if (xmlElement.Name == "NotifyList")
                        {
                            foreach (object child in xmlElement.ChildNodes)
                            {
                                this.fileEntries.Add(new UpdateManager.ManifestFile((XmlElement)child));
                            }
                        }
                        else if (xmlElement.Name == "AppInfoTitleList")
                        {
                            foreach (object child in xmlElement.ChildNodes)
                            {
                                this.patchEntries.Add(new UpdateManager.ManifestItem((XmlElement)child));
                            }
                        }
                        else if (xmlElement.Name == "MainLink")
                        {
                            XmlElement link = (XmlElement)xmlElement.FirstChild;
                            this.packageFileName = xmlElement.FirstChild.InnerText;
                            this.packageSize = Convert.ToInt64(link.GetAttribute("fileSize"));
                            if (link.HasAttribute("checkCode"))
                            {
                                this.packageHash = link.GetAttribute("checkCode");
                            }
                        }
                        else if (xmlElement.Name == "SetupMsg")
                        {
                            this.setupMessage = xmlElement.InnerText;
                        }
                    }
                }
            }

            /// <summary>
            /// Saves the underlying XML document as it was loaded, not the fields. Changes made
            /// through SetVersion or direct field assignment are therefore not written to the file.
            /// </summary>
            public void SaveToFile(string path)
            {
                this.document.Save(path);
            }

            /// <summary>
            /// Updates the parsed version and the version text together, so the numeric and text
            /// comparisons agree.
            /// </summary>
            public void SetVersion(string value)
            {
                this.version = new UpdateManager.UpdateManifest.VersionNumber(value);
                this.versionString = value;
            }

            private EncryptedXmlDocument document = new EncryptedXmlDocument();

            /// <summary>
            /// Null until MainAppInfo is parsed or SetVersion is called. CompareManifests reads its
            /// parts, so a manifest without MainAppInfo makes that method end in its catch and
            /// return -3.
            /// </summary>
            internal UpdateManager.UpdateManifest.VersionNumber version;

            internal string versionString = "";

            internal string displayName = "";

            internal string versionSuffix = "";

            internal string setupMessage = "";

            /// <summary>
            /// Last tie-breaker in CompareManifests, after Build.
            /// </summary>
            internal int revision;

            /// <summary>
            /// Read by CompareManifests, where a mandatory server manifest can force the result -1.
            /// </summary>
            internal bool isMandatory;

            internal string updateUrl = "";

            /// <summary>
            /// When non-empty, IsUpdateRequired compares it with a registered user's license key
            /// and switches to the unregistered manifest if the two differ.
            /// </summary>
            internal string requiredDeviceId = "";

            /// <summary>
            /// Filled from the NotifyList, AppInfoTitleList and MessageList elements, one entry for
            /// each child element.
            /// </summary>
            internal List<UpdateManager.ManifestFile> fileEntries = new List<UpdateManager.ManifestFile>();

            internal List<UpdateManager.ManifestItem> patchEntries = new List<UpdateManager.ManifestItem>();

            internal List<UpdateManager.ManifestKey> messages = new List<UpdateManager.ManifestKey>();

            /// <summary>
            /// Empty means the manifest offers no package, and IsUpdateRequired then returns false.
            /// </summary>
            internal string packageFileName = string.Empty;

            internal long packageSize;

            /// <summary>
            /// Compared against the computed file hash after both are upper-cased. Empty means no
            /// hash is available.
            /// </summary>
            internal string packageHash = "";

            internal class VersionNumber
            {
                public VersionNumber(string versionText)
                {
                    string[] parts = versionText.Split(new char[]
                    {
                        '.'
                    });
                    if (parts.Length >= 3)
                    {
                        this.Major = Convert.ToInt32(parts[0]);
                        this.Minor = Convert.ToInt32(parts[1]);
                        this.Build = Convert.ToInt32(parts[2]);
                    }
                }

                public int Major;

                public int Minor;

                public int Build;
            }
        }

        internal class ManifestFile
        {
            /// <summary>
            /// "ver" fills fileName, "t" fills fileHash, and the element text fills fileUrl. When
            /// "t" is missing, fileHash takes "0", the value fileUrl holds at that moment.
            /// </summary>
            public ManifestFile(XmlElement element)
            {
                this.fileName = "";
                this.fileHash = "";
                this.fileUrl = "0";
                this.fileName = (element.HasAttribute("ver") ? element.GetAttribute("ver") : this.fileName);
                this.fileHash = (element.HasAttribute("t") ? element.GetAttribute("t") : this.fileUrl);
                this.fileUrl = element.InnerText;
            }

            internal string fileName;

            internal string fileHash;

            internal string fileUrl;
        }

        internal class ManifestItem
        {
            /// <summary>
            /// "ver", "tooltip" and "code" fill name, sourceFolder and action, with "1033" as the
            /// action default. When "t" is missing, kind takes the element's text.
            /// </summary>
            public ManifestItem(XmlElement element)
            {
                this.name = "";
                this.sourceFolder = "";
                this.action = "1033";
                this.text = "0";
                this.kind = "";
                this.name = (element.HasAttribute("ver") ? element.GetAttribute("ver") : this.name);
                this.sourceFolder = (element.HasAttribute("tooltip") ? element.GetAttribute("tooltip") : this.sourceFolder);
                this.action = (element.HasAttribute("code") ? element.GetAttribute("code") : this.action);
                this.text = element.InnerText;
                this.kind = (element.HasAttribute("t") ? element.GetAttribute("t") : this.text);
            }

            internal string name;

            internal string sourceFolder;

            internal string action;

            internal string text;

            internal string kind;
        }

        internal partial class ManifestOption
        {
            /// <summary>
            /// "ver" fills key and the text fills data. "t" and "category" must match member names
            /// of their enums exactly, or Enum.Parse throws out of the constructor. When these
            /// attributes are missing, the defaults are CommonData and Common.
            /// </summary>
            public ManifestOption(XmlElement element)
            {
                this.key = "";
                this.rootKind = UpdateManager.ManifestOption.TargetRoot.CommonData;
                this.action = UpdateManager.ManifestOption.UpdateAction.Common;
                this.data = "";
                this.key = (element.HasAttribute("ver") ? element.GetAttribute("ver") : this.key);
                if (element.HasAttribute("t"))
                {
                    this.rootKind = (UpdateManager.ManifestOption.TargetRoot)Enum.Parse(typeof(UpdateManager.ManifestOption.TargetRoot), element.GetAttribute("t"));
                }
                if (element.HasAttribute("category"))
                {
                    this.action = (UpdateManager.ManifestOption.UpdateAction)Enum.Parse(typeof(UpdateManager.ManifestOption.UpdateAction), element.GetAttribute("category"));
                }
                this.data = element.InnerText;
            }

            internal string key;

            internal UpdateManager.ManifestOption.TargetRoot rootKind;

            internal UpdateManager.ManifestOption.UpdateAction action;

            internal string data;
        }

        internal class ManifestKey
        {
            /// <summary>
            /// Takes the "bug_no" and "msg" attributes; either one stays empty when its attribute
            /// is missing.
            /// </summary>
            public ManifestKey(XmlElement element)
            {
                this.valueName = "";
                this.valueData = "";
                if (element.HasAttribute("bug_no"))
                {
                    this.valueName = element.GetAttribute("bug_no");
                }
                if (element.HasAttribute("msg"))
                {
                    this.valueData = element.GetAttribute("msg");
                }
            }

            internal string valueName;

            internal string valueData;
        }

        /// <summary>
        /// Receives true after a package was applied and the manifest saved, and false when
        /// OnDownloadCompleted rejects the download.
        /// </summary>
        public delegate void UpdateCompletedHandler(bool bSuccess);

        /// <summary>
        /// Takes no arguments so that DownloadPackage can be started through BeginInvoke and
        /// finished with EndInvoke in OnDownloadFinished.
        /// </summary>
        private delegate void InstallDelegate();
    }
}
