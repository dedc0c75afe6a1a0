/*
 * Fetches a content pack for the add-in's libraries and imports its files. The single instance
 * reads its settings from the current user's registry key when the static constructor runs.
 * TryStartDownload fetches a manifest, filters it by license and version, and then either reuses a
 * cached archive or starts an asynchronous download. OnDownloadCompleted checks the archive,
 * extracts it and applies each manifest entry through the library managers. The two methods share
 * state: the manifest and the downloadedFiles map, which links the manifest's CacheKey to the
 * archive path, and TryStartDownload must fill both before OnDownloadCompleted runs.
 */
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml;

namespace Updater3
{
    using Dialogs3;
    using RegistryAccess;
    using UpdateService;
    using PowerPointTools2;
    using XmlDom;
    using Hashing;
    using Updater2;
    using SyvoMex;
    using Resources3;
    using System.Runtime.CompilerServices;
    using System.Text;
    using Downloads;
    using LibraryUi;

    internal partial class PackUpdater
    {
        /// <summary>
        /// Full manifest URL for registered installs. The registry holds only the encrypted
        /// relative part, and the constructor prepends the update service base path.
        /// </summary>
        private string registeredManifestUrl;
        /// <summary>
        /// Full manifest URL for unregistered installs, built the same way as
        /// registeredManifestUrl.
        /// </summary>
        private string trialManifestUrl;
        /// <summary>
        /// Lowest RequiredVersion a manifest may declare. It is read from the registry, and the
        /// constructor writes 0 there when the value is missing.
        /// </summary>
        private int minimumBuild;
        private PackManifest manifest;
        /// <summary>
        /// Maps a manifest's CacheKey to the local archive path, so the completion callback can
        /// find the file that TryStartDownload chose or requested.
        /// </summary>
        private Dictionary<string, string> downloadedFiles;
        /// <summary>
        /// Set only once a remote download is requested. While it is true, later calls return
        /// early.
        /// </summary>
        private bool downloadStarted;
        private static PackUpdater instance;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PackUpdater GetInstance()
        {
            return instance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private PackUpdater()
        {
            registeredManifestUrl = "";
            trialManifestUrl = "";
            downloadedFiles = new Dictionary<string, string>();

            // Creates the settings key first so that the SetValue calls below have a key to write
            // into.
            RegistryHelper registry = RegistryHelper.GetInstance();
            if (!registry.KeyExists(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(128486)))
            {
                registry.CreateKey(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(128486));
            }

            // On first run, the default relative URL is stored in encrypted form. The field keeps
            // the plain value, so both branches leave the field decrypted.
            if (!registry.ValueExists(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(128486), StringTable.GetString2(128602)))
            {
                String url = StringTable.GetString2(128632);
                String url2 = FileHashHelper.Encrypt(url);
                registeredManifestUrl = url;
                registry.SetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(128486), StringTable.GetString2(128602), url2, Microsoft.Win32.RegistryValueKind.String);
            }
            else
            {
                registeredManifestUrl = registry.GetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(128486), StringTable.GetString2(128602));
                registeredManifestUrl = FileHashHelper.Decrypt(registeredManifestUrl);
            }

            // Same pattern as the registered URL. The field briefly holds the encrypted text for
            // SetValue and is then reset to the plain URL.
            if (!registry.ValueExists(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(128486), StringTable.GetString2(38062)))
            {
                String url = StringTable.GetString2(128734);
                trialManifestUrl = FileHashHelper.Encrypt(url);
                registry.SetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(128486), StringTable.GetString2(38062), trialManifestUrl, Microsoft.Win32.RegistryValueKind.String);
                trialManifestUrl = url;
            }
            else
            {
                trialManifestUrl = registry.GetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(128486), StringTable.GetString2(38062));
                trialManifestUrl = FileHashHelper.Decrypt(trialManifestUrl);
            }

            if (!registry.ValueExists(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(128486), StringTable.GetString2(128826)))
            {
                minimumBuild = 0;
                registry.SetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(128486), StringTable.GetString2(128826), minimumBuild.ToString(), Microsoft.Win32.RegistryValueKind.String);
            }
            else
            {
                // The value is stored as a string. A non-numeric value makes Convert.ToInt32
                // throw, and because this runs from the static constructor, the failure surfaces
                // when the type is first used.
                minimumBuild = Convert.ToInt32(registry.GetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(128486), StringTable.GetString2(128826)));
            }

            // The base path is prepended only after the registry round-trip, so the registry never
            // stores it.
            registeredManifestUrl = string.Concat(UpdateService2.GetInstance().GetBasePath(), registeredManifestUrl);
            trialManifestUrl = string.Concat(UpdateService2.GetInstance().GetBasePath(), trialManifestUrl);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TryStartDownload(bool showMessages = false)
        {
            try
            {
                // Guards against a second remote request. The optional message is shown only for
                // calls made with showMessages true.
                if (downloadStarted)
                {
                    if (showMessages)
                    {
                        MessageDisplay.Show2(StringTable.GetString2(128840), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
                    }
                    return;
                }

                MemoryStream returnStream = null;
                FileDownloader downloader = new FileDownloader();
                // Registration decides which manifest is fetched. The same check is repeated below
                // to compare license keys.
                if (PowerPointHelpers.GetInstance().IsRegistered())
                {
                    returnStream = downloader.DownloadToMemory(registeredManifestUrl);
                }
                else
                {
                    returnStream = downloader.DownloadToMemory(trialManifestUrl);
                }

                if (returnStream != null)
                {
                    manifest = new PackManifest(returnStream);

                    if (PowerPointHelpers.GetInstance().IsRegistered())
                    {
                        // A registered install only accepts a manifest aimed at its own license
                        // key. Any other manifest is dropped silently.
                        if (PowerPointHelpers.GetInstance().GetLicenseKey() != manifest.TargetId)
                        {
                            return;
                        }
                    }

                    UpdateManager updateManager = UpdateManager.GetInstance();
                    UpdateManager.UpdateManifest updateManifest = updateManager.GetManifest();
                    // Mode 1 needs an exact revision match and mode 2 a minimum revision, while
                    // any other mode skips the check. For example, with revision 5 and
                    // RequiredVersion 7, mode 2 returns here, and so does mode 1 unless the two
                    // are equal.
                    if (manifest.VersionCheckMode == 1)
                    {
                        if (updateManifest.revision != manifest.RequiredVersion)
                        {
                            return;
                        }
                    }
                    else if (manifest.VersionCheckMode == 2)
                    {
                        if (updateManifest.revision < manifest.RequiredVersion)
                        {
                            return;
                        }
                    }

                    // Filters out manifests older than the registry floor. With the default floor
                    // of 0, any non-negative RequiredVersion passes.
                    if (manifest.RequiredVersion < minimumBuild)
                    {
                        return;
                    }

                    if (manifest.PackageFile == "")
                    {
                        return;
                    }

                    // Stored on the manifest because the completion callback reads this flag
                    // rather than its own parameter.
                    manifest.ShowMessages = showMessages;
                    string base_path = PowerPointHelpers.GetInstance().GetCommonDataPath() + StringTable.GetString2(128892);
                    string zipFilePath;
                    FileInfo _FileInfo;
                    String _String;
                    // Reuse path: an existing archive with a matching checksum (or no checksum
                    // given) and non-zero length is applied at once. The completion handler is
                    // called synchronously with Cancelled false, and downloadStarted stays false.
                    if (File.Exists(base_path))
                    {
                        _FileInfo = new FileInfo(base_path);
                        _String = FileHashHelper.GetFileHash(base_path);
                        if (manifest.Checksum == "" || manifest.Checksum.ToUpper() == _String.ToUpper())
                        {
                            if (_FileInfo.Length != 0L)
                            {
                                downloadedFiles.Add(manifest.CacheKey, base_path);
                                OnDownloadCompleted(null, new AsyncCompletedEventArgs(null, false, null));
                                return;
                            }
                        }
                    }

                    zipFilePath = "";
                    // The service fills zipFilePath through ref with the local target path. The
                    // callback later finds that path through downloadedFiles.
                    string _url = UpdateService2.GetInstance().GetBasePath() + manifest.PackageFile;
                    UpdateService2.GetInstance().RequestDownload(UpdateService2.DownloadMode.Remote, ref zipFilePath, new SyvoMex.HelperTool.DownloadFileCompleted(OnDownloadCompleted), _url);
                    downloadStarted = true;

                    // CacheKey comes from the clock tick count when the manifest is built, so each
                    // new manifest gets its own key.
                    downloadedFiles.Add(manifest.CacheKey, zipFilePath);
                }
            }
            catch (SystemException)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDownloadCompleted(object _object, AsyncCompletedEventArgs _AsyncCompletedEventArgs)
        {
            try
            {
                if (manifest != null)
                {
                    string directoryPath = PowerPointHelpers.GetInstance().GetCommonDataPath() + StringTable.GetString2(128940);
                    // The extraction folder is created before any checks so that both the
                    // extraction and IsInsideFolder have a real directory to resolve.
                    PathHelper.DirectoryCreate(directoryPath);

                    // The archive is processed only if the download was not cancelled and the file
                    // recorded under this manifest's key exists. Otherwise the "not found" style
                    // message at the end is shown.
                    if (!_AsyncCompletedEventArgs.Cancelled && downloadedFiles.ContainsKey(manifest.CacheKey) && File.Exists(downloadedFiles[manifest.CacheKey]))
                    {
                        string zipFilePath = downloadedFiles[manifest.CacheKey];
                        FileInfo _FileInfo = new FileInfo(zipFilePath);
                        String _String = FileHashHelper.GetFileHash(zipFilePath);
                        // The whole archive is checked again here, because the downloaded file has
                        // not been checked yet.
                        if (manifest.Checksum == "" || manifest.Checksum.ToUpper() == _String.ToUpper())
                        {
                            if (_FileInfo.Length != 0L)
                            {
                                using (ZipFile _ZipFile = new ZipFile(zipFilePath, Encoding.Default))
                                {
                                    try
                                    {
                                        // The archive is password-protected, and the password
                                        // comes from the string table.
                                        _ZipFile.Password = StringTable.GetString2(62334);
                                        foreach (ZipEntry zipEntry in _ZipFile)
                                        {
                                            // Entries whose paths resolve outside directoryPath
                                            // are skipped. Everything else overwrites existing
                                            // files without asking.
                                            if (IsInsideFolder(directoryPath, zipEntry.FileName))
                                            {
                                                zipEntry.Extract(directoryPath, ExtractExistingFileAction.OverwriteSilently);
                                            }
                                        }

                                        // Counting starts at the full entry count, including
                                        // delete entries, and only failed imports lower it.
                                        int file_count = manifest.Entries.Count;

                                        foreach (PackManifest.PackEntry entry in manifest.Entries)
                                        {
                                            // A delete entry removes the file and its library item
                                            // through the manager for its LibraryType. It is not
                                            // checked against the folder.
                                            if (entry.Kind == PackManifest.PackEntry.EntryKind.Lib_DeleteOldFile && entry.TargetPath != "")
                                            {
                                                LibraryPanel.GetLibManager(entry.LibraryType).DeleteFile(entry.TargetPath);
                                                LibraryPanel.GetLibManager(entry.LibraryType).RemoveItem(entry.TargetPath);
                                            }
                                            else if (IsInsideFolder(directoryPath, entry.FileName))
                                            {
                                                // zipFilePath is reused here to hold the path of the
                                                // extracted file for this entry.
                                                zipFilePath = directoryPath + StringTable.GetString2(64546) + entry.FileName;
                                                FileInfo _FileInfo2 = new FileInfo(zipFilePath);
                                                _String = FileHashHelper.GetFileHash(zipFilePath);
                                                // An entry with no hash, or with a hash mismatch or
                                                // zero length, is skipped without lowering
                                                // file_count, so it still counts as a success.
                                                if (entry.Hash == "" || entry.Hash.ToUpper() == _String.ToUpper())
                                                {
                                                    if (_FileInfo2.Length != 0L)
                                                    {
                                                        // Any result other than S_OK counts as a failure.
                                                        // For example, three entries with one failed import
                                                        // leave file_count at 2.
                                                        HRESULT tmp = LibraryPanel.GetLibManager(entry.LibraryType).ImportFile(zipFilePath, "", "", true, 2, null);
                                                        if (tmp != HRESULT.S_OK)
                                                        {
                                                            file_count--;
                                                        }

                                                        try
                                                        {
                                                            if (File.Exists(zipFilePath))
                                                            {
                                                                // The extracted copy is removed after the import
                                                                // attempt whatever its result. Any error while
                                                                // deleting is ignored.
                                                                File.Delete(zipFilePath);
                                                            }
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        if (manifest.ShowMessages)
                                        {
                                            // Full success is tested first, so a manifest with no
                                            // entries (0 == 0) shows the success message and not
                                            // the "none" message.
                                            if (file_count == manifest.Entries.Count)
                                            {
                                                MessageDisplay.Show2(StringTable.GetString2(128964), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
                                            }
                                            else if (file_count == 0)
                                            {
                                                MessageDisplay.Show2(StringTable.GetString2(128982), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
                                            }
                                            else
                                            {
                                                // Partial result, for example 2 of 3 entries
                                                // imported.
                                                MessageDisplay.Show2(StringTable.GetString2(129062), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
                                            }
                                        }
                                    }
                                    catch (SystemException)
                                    {
                                    }
                                }

                                // Returns after any archive that passes the checks, even if
                                // extraction or import threw inside the inner catch, so the
                                // checksum message below is not shown.
                                return;
                            }
                        }

                        // Reached when the checksum does not match or the archive is empty.
                        if (manifest.ShowMessages)
                        {
                            MessageDisplay.Show2(StringTable.GetString2(129086), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
                        }
                    }
                    else
                    {
                        if (manifest.ShowMessages)
                        {
                            MessageDisplay.Show2(StringTable.GetString2(129108), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Resolves both paths to absolute form and checks that the combined path starts with the
        /// folder plus a trailing separator. For example, a folder C:\a\lib does not match
        /// C:\a\library\x, and "..\x" resolves outside the folder and fails. Paths that cannot be
        /// resolved return false.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string relativePath)
        {
            try
            {
                string root = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string full = Path.GetFullPath(Path.Combine(baseFolder, relativePath));
                return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static PackUpdater()
        {
            // Built eagerly, so the registry work in the private constructor runs once, when the
            // type is first used.
            instance = new PackUpdater();
        }

        internal partial class PackManifest
        {
            public partial class PackEntry
            {
                /// <summary>
                /// Describes one child element of the manifest root. An entry either deletes a file
                /// (Kind with TargetPath) or imports a file from the archive (LibraryType,
                /// FileName, Hash).
                /// </summary>
                public LibType LibraryType;

                public string Hash;

                public string FileName;

                public EntryKind Kind;

                public string TargetPath;

                [MethodImpl(MethodImplOptions.NoInlining)]
                public PackEntry()
                {
                    // Defaults used by delete entries, which never set LibraryType, Hash or
                    // FileName.
                    LibraryType = LibType.Lib_ShapeLib;
                    Hash = "";
                    FileName = "";
                    TargetPath = "";
                }
            }

            /// <summary>
            /// Expected hash of the whole archive. An empty value turns off the archive checks.
            /// </summary>
            public string Checksum;

            public string PackageFile;

            /// <summary>
            /// Compared with the installed revision according to VersionCheckMode, and with
            /// minimumBuild.
            /// </summary>
            public int RequiredVersion;

            public string TargetId;

            public string Category;

            public int VersionCheckMode;

            /// <summary>
            /// A fresh tick count on every construction, so two manifests almost never share a key
            /// in downloadedFiles.
            /// </summary>
            public string CacheKey;

            /// <summary>
            /// Defaults to true. TryStartDownload overwrites it with its own argument.
            /// </summary>
            public bool ShowMessages;

            public List<PackEntry> Entries;

            private EncryptedXmlDocument document;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public PackManifest(Stream XmlDataStream)
            {
                Checksum = "";
                PackageFile = "";
                TargetId = "";
                Category = "";
                CacheKey = "";
                ShowMessages = true;
                Entries = new List<PackEntry>();
                document = new EncryptedXmlDocument();

                CacheKey = System.DateTime.Now.Ticks.ToString();

                // Rewinds the stream first, so a stream whose position is at its end still loads
                // from the beginning.
                XmlDataStream.Seek(0L, SeekOrigin.Begin);
                document.Load(XmlDataStream);

                if (document != null)
                {
                    XmlElement root = document.DocumentElement;
                    Checksum = root.GetAttribute(StringTable.GetString2(73062));
                    PackageFile = root.GetAttribute(StringTable.GetString2(38350));
                    // A missing attribute comes back as an empty string, which Convert.ToInt32
                    // rejects with a FormatException, so RequiredVersion and VersionCheckMode are
                    // in effect required.
                    RequiredVersion = System.Convert.ToInt32(root.GetAttribute(StringTable.GetString2(129160)));
                    TargetId = root.GetAttribute(StringTable.GetString2(129172));
                    Category = root.GetAttribute(StringTable.GetString2(129188));
                    VersionCheckMode = System.Convert.ToInt32(root.GetAttribute(StringTable.GetString2(129210)));

                    PackEntry entry;

                    // Every child node is cast to XmlElement, so the root is expected to hold only
                    // elements.
                    foreach (XmlElement child in root.ChildNodes)
                    {
                        entry = new PackEntry();

                        // An entry is treated as a delete entry only when its kind attribute
                        // matches case-insensitively and it has a non-empty target attribute.
                        // Anything else is read as an import entry.
                        if (child.HasAttribute(StringTable.GetString2(129242)) && child.GetAttribute(StringTable.GetString2(129242)).ToLower() == StringTable.GetString2(129260) && child.HasAttribute(StringTable.GetString2(73248)) && child.GetAttribute(StringTable.GetString2(73248)) != "")
                        {
                            entry.Kind = PackEntry.EntryKind.Lib_DeleteOldFile;
                            entry.TargetPath = child.GetAttribute(StringTable.GetString2(73248));
                            Entries.Add(entry);
                        }
                        else
                        {
                            // Enum.Parse is case-sensitive and throws on a name that LibType does
                            // not define. Kind keeps the enum's default value on this path.
                            entry.LibraryType = (LibType)System.Enum.Parse(typeof(LibType), child.GetAttribute(StringTable.GetString2(73878)));
                            entry.Hash = child.GetAttribute(StringTable.GetString2(73062));
                            entry.FileName = child.GetAttribute(StringTable.GetString2(38350));
                            Entries.Add(entry);
                        }

                    }
                }


            }
        }

    }
}
