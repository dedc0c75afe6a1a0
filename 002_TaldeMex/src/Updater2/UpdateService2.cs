/*
 * Keeps one process-wide instance that reads a server base URL and a local save folder from a
 * current-user registry key. When either value is absent, it writes a default there. It then
 * offers download helpers built on those two paths. Every relative URL is prefixed with
 * serverHttpPath and every default save path is built from localSaveDir, so the constructor's
 * registry work underlies all other methods. StartUpdateCheck and SendUsageReportAsync run their
 * work on a thread-pool thread through delegate BeginInvoke, with callbacks that call EndInvoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Net;
using System.IO;
using System.IO.Compression;

namespace Updater2
{
    /// <summary>
    /// Singleton: the private constructor plus the static _instance initializer mean the registry
    /// reads, default writes and folder creation happen once, when the type is initialized.
    /// </summary>
    class UpdateService2
    {
        /// <summary>
        /// Set only by the constructor; relative URLs in DownloadFile and DownloadImage, the config
        /// URL and the Server download URL are all appended to it.
        /// </summary>
        private string serverHttpPath = string.Empty;
        private string localSaveDir = string.Empty;
        /// <summary>
        /// Shared downloader used only by DownloadFile, so handlers attached through
        /// AddDownloadProgressHandler and AddDownloadCompletedHandler fire for those downloads and
        /// not for the per-call downloaders created in RequestDownload.
        /// </summary>
        private Downloads.FileDownloader helpFile = new Downloads.FileDownloader();
        private static UpdateService2 _instance = new UpdateService2();

        /// <summary>
        /// RequestDownload handles only Server, Remote and Custom; None and Default both fall to
        /// the default branch and return S_FAILED.
        /// </summary>
        public enum DownloadMode
        {
            None = 0,
            Default = 1,
            Server = 2,
            Remote = 3,
            Custom = 4
        }

        public static UpdateService2 GetInstance()
        {
            return _instance;
        }

        private UpdateService2()
        {
            RegistryAccess.RegistryHelper loSysKey = RegistryAccess.RegistryHelper.GetInstance();
            // The key is created first so the later value lookups and SetValue calls have a key to
            // work on.
            if (!loSysKey.IsKeyExist(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(126526)))
            {
                loSysKey.CreateKey(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(126526));
            }
            //存在
            if (loSysKey.IsValueExist(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(126526), Resources3.StringTable.GetString2(126658)))
            {
                this.serverHttpPath = loSysKey.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(126526), Resources3.StringTable.GetString2(126658));
            }
            else
            {
                // A missing value is filled from RemoteConfig and written back, so later runs read
                // the stored registry value instead of asking RemoteConfig again.
                this.serverHttpPath = RemoteConfig.SettingsLoader.GetFooterLabel();
                loSysKey.SetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(126526), Resources3.StringTable.GetString2(126658), this.serverHttpPath, Microsoft.Win32.RegistryValueKind.String);
            }


            if (loSysKey.IsValueExist(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(126526), Resources3.StringTable.GetString2(126682)))
            {
                this.localSaveDir = loSysKey.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(126526), Resources3.StringTable.GetString2(126682));
            }
            else
            {
                // Same pattern as the server path: the stored value wins; otherwise a string-table
                // suffix is appended to the common data path and persisted.
                this.localSaveDir = PowerPointTools2.PowerPointHelpers.GetInstance().GetCommonDataPath() + Resources3.StringTable.GetString2(126712);
                loSysKey.SetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(126526), Resources3.StringTable.GetString2(126682), this.localSaveDir, Microsoft.Win32.RegistryValueKind.String);
            }
            //创建目录
            SyvoMex.PathHelper.DirectoryCreate(this.localSaveDir);
        }

        public string GetBasePath()
        {
            return this.serverHttpPath;
        }
        public string GetDownloadPath()
        {
            return this.localSaveDir;
        }

        /// <summary>
        /// Completes the BeginInvoke started in StartUpdateCheck; the AsyncResult cast recovers the
        /// delegate that was started so EndInvoke can be called on it.
        /// </summary>
        private void OnUpdateCheckCompleted(IAsyncResult ar)
        {
            UpdateCheckAction fd = (UpdateCheckAction)((System.Runtime.Remoting.Messaging.AsyncResult)ar).AsyncDelegate;
            fd.EndInvoke(ar);
        }

        /// <summary>
        /// Runs on a background thread and does nothing when offline. Otherwise it publishes a name
        /// built from the update manifest, adds or removes two ribbon commands depending on
        /// IsUpdateRequired, then downloads config.update.xml and acts on its children. The empty
        /// catch means any exception ends the remaining steps silently.
        /// </summary>
        private void SetLocalSaveDir()
        {
            try
            {
                if (Downloads.FileDownloader.IsInternetConnected())
                {
                    UpdateService.UpdateManager.UpdateManifest model = UpdateService.UpdateManager.GetInstance().GetManifest();
                    if (model != null)
                    {
                        // With versionString "v" and displayName "d" the value passed to
                        // SetUserName is "v/d"; an empty displayName leaves just "v".
                        string pUrl = model.versionString;
                        if (model.displayName != "")
                        {
                            pUrl = pUrl + "/" + model.displayName;
                        }
                        PowerPointTools2.PowerPointHelpers.GetInstance().SetUserName(pUrl);
                    }
                    // This one flag decides both whether the two commands are added or removed and
                    // whether a ResourceConfig entry starts BeginDownloadAsync.
                    bool IsMusicInstall = UpdateService.UpdateManager.GetInstance().IsUpdateRequired();
                    string[] updatePost = new string[] { "__AlbumExport", "__AlbumImport" };
                    PowerPointTools2.PowerPointHelpers.CommandInfo oPost;
                    if (IsMusicInstall)
                    {
                        for (var i = 0; i < updatePost.Length; i++)
                        {
                            // Each command gets only its id, with empty name, description and
                            // category; InvalidateControl on the same id makes the ribbon query
                            // that control again.
                            oPost = new PowerPointTools2.PowerPointHelpers.CommandInfo();
                            oPost.CommandId = updatePost[i];
                            oPost.Name = "";
                            oPost.Description = "";
                            oPost.Category = "";
                            PowerPointTools2.PowerPointHelpers.GetInstance().GetCommands().Add(oPost);
                            //刷新选项卡
                            App.Animation.Shared.AnimationStore.CurrentAnimation.ribbon.InvalidateControl(updatePost[i]);
                        }
                    }
                    else 
                    {
                        for (var i = 0; i < updatePost.Length; i++)
                        {
                            // The removal path mirrors the add path, invalidating the same two
                            // control ids so the ribbon reflects the change.
                            PowerPointTools2.PowerPointHelpers.GetInstance().RemoveCommands(updatePost[i]);
                            App.Animation.Shared.AnimationStore.CurrentAnimation.ribbon.InvalidateControl(updatePost[i]);
                        }
                    }
                    // The config file is always fetched from a fixed path under the server base
                    // URL.
                    string saveLocalPathConfig = this.serverHttpPath + "/config/config.update.xml";
                    Downloads.FileDownloader oHelpTool2 = new Downloads.FileDownloader();
                    Stream oStream2 = oHelpTool2.DownloadToMemory(saveLocalPathConfig);
                    // A null stream counts as failure and skips all XML handling.
                    SyvoMex.HRESULT oHResult2 = (oStream2 != null) ? SyvoMex.HRESULT.S_OK : SyvoMex.HRESULT.S_FAILED;
                    if (oHResult2 == SyvoMex.HRESULT.S_OK)
                    {
                        XmlDom.EncryptedXmlDocument d2 = new XmlDom.EncryptedXmlDocument();
                        // A null XmlResolver keeps Load from resolving external resources such as
                        // DTDs referenced by the downloaded document.
                        d2.XmlResolver = null;
                        d2.Load(oStream2);
                        if (d2 != null)
                        {
                            if (d2.DocumentElement.ChildNodes.Count > 0)
                            {
                                bool lsUpdate = false;
                                string saveResourceID = string.Empty;
                                string saveDateStr = string.Empty;
                                //解析
                                foreach (System.Xml.XmlElement ele in d2.DocumentElement.ChildNodes)
                                {
                                    if (ele.HasAttribute("Type"))
                                    {
                                        string elementValue = ele.GetAttribute("Type");
                                        if (elementValue == "ResourceConfig")
                                        {
                                            // Each ResourceConfig element starts
                                            // BeginDownloadAsync when an update is required, so
                                            // several such elements start it several times.
                                            if (IsMusicInstall) {
                                                UpdateService.UpdateManager.GetInstance().BeginDownloadAsync();
                                            }
                                        }
                                        else if (elementValue == "ApplicationConfig")
                                        {
                                            // For an ApplicationConfig element whose ResourceId
                                            // and Date equal the stored ContactName and
                                            // DisplayLabel, a LastSeen under 24 hours away resets
                                            // lsUpdate and skips the element. Duration makes the
                                            // gap absolute, so a future LastSeen counts too.
                                            // Example: LastSeen 10 hours ago gives 10 < 24,
                                            // skipped; 30 hours ago falls through and is recorded.
                                            // Any other pair is recorded straight away.
                                            string _resourceId = ele.GetAttribute("ResourceId");
                                            string _date = ele.GetAttribute("Date");
                                            if (_resourceId == PowerPointTools2.PowerPointHelpers.GetInstance().ContactName && _date == PowerPointTools2.PowerPointHelpers.GetInstance().DisplayLabel)
                                            {
                                                System.DateTime oLastDate = PowerPointTools2.PowerPointHelpers.GetInstance().LastSeen;
                                                System.TimeSpan ts1 = new System.TimeSpan(DateTime.Now.Ticks);
                                                System.TimeSpan ts2 = new System.TimeSpan(oLastDate.Ticks);
                                                System.TimeSpan ts = ts1.Subtract(ts2).Duration();
                                                if (ts.TotalHours < 24)
                                                {
                                                    lsUpdate = false;
                                                    continue;
                                                }
                                            }
                                            // Later ApplicationConfig elements overwrite these
                                            // values, so the last one processed decides what is
                                            // saved; a later skipped match sets lsUpdate back to
                                            // false.
                                            lsUpdate = true;
                                            saveResourceID = _resourceId;
                                            saveDateStr = _date;
                                        }
                                    }
                                }
                                // A record is saved only when the last decision was to update and
                                // both attributes were non-empty.
                                if (lsUpdate && saveResourceID != "" && saveDateStr != "")
                                {
                                    PowerPointTools2.PowerPointHelpers.GetInstance().SaveLicenseRecord(saveResourceID, saveDateStr, true);
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }
        private delegate void UpdateCheckAction();

        /// <summary>
        /// Returns S_OK as soon as the work is queued; the check's outcome is never reported back
        /// to the caller.
        /// </summary>
        public SyvoMex.HRESULT StartUpdateCheck()
        {
            UpdateCheckAction oDownFilesDelegate = new UpdateCheckAction(SetLocalSaveDir);
            AsyncCallback oCallback = new AsyncCallback(OnUpdateCheckCompleted);
            oDownFilesDelegate.BeginInvoke(oCallback, "");

            return SyvoMex.HRESULT.S_OK;
        }

        /// <summary>
        /// Clears localPath for every mode but Custom, then fills it for Server and Remote so the
        /// caller learns where the file will land. The returned S_OK means the download was
        /// started; the result of FileDownloader.DownloadFile is not examined.
        /// </summary>
        public SyvoMex.HRESULT RequestDownload(DownloadMode mode, ref string localPath, SyvoMex.HelperTool.DownloadFileCompleted completed, string url = "")
        {
            if (mode != DownloadMode.Custom)
            {
                localPath = "";
            }
            Downloads.FileDownloader downloader;
            switch (mode)
            {
                case DownloadMode.Server:
                    // Server mode ignores url and uses the base URL plus a fixed string-table
                    // suffix, saving under a fixed name in localSaveDir.
                    string serverUrl = this.serverHttpPath + Resources3.StringTable.GetString2(126830);
                    localPath = this.localSaveDir + Resources3.StringTable.GetString2(126908);
                    downloader = new Downloads.FileDownloader();
                    // completed is wrapped as an AsyncCompletedEventHandler, so its Invoke must
                    // take the sender and AsyncCompletedEventArgs.
                    downloader.AddDownloadCompleted(new AsyncCompletedEventHandler(completed.Invoke));
                    downloader.DownloadFile(serverUrl, localPath, true);
                    return SyvoMex.HRESULT.S_OK;
                case DownloadMode.Remote:
                    // Remote mode downloads the caller's url but always saves under a fixed name
                    // in localSaveDir, overwriting any earlier Remote download's target.
                    localPath = this.localSaveDir + Resources3.StringTable.GetString2(126942);
                    downloader = new Downloads.FileDownloader();
                    downloader.AddDownloadCompleted(new AsyncCompletedEventHandler(completed.Invoke));
                    downloader.DownloadFile(url, localPath, true);
                    return SyvoMex.HRESULT.S_OK;
                case DownloadMode.Custom:
                    downloader = new Downloads.FileDownloader();
                    // Only Custom mode accepts a null completed callback; the download then runs
                    // with no completion handler attached.
                    if (completed != null)
                    {
                        downloader.AddDownloadCompleted(new AsyncCompletedEventHandler(completed.Invoke));
                    }
                    downloader.DownloadFile(url, localPath, true);
                    return SyvoMex.HRESULT.S_OK;
                case DownloadMode.None:
                default:
                    return SyvoMex.HRESULT.S_FAILED;
            }
        }

        public SyvoMex.HRESULT DownloadFile(string url, string localPath = "", bool isAsync = false)
        {
            // A URL containing either string-table marker is used unchanged; any other URL is
            // treated as relative and appended to serverHttpPath.
            string remoteUrl = url.Contains(Resources3.StringTable.GetString2(126972)) || url.Contains(Resources3.StringTable.GetString2(126982)) ? url : this.serverHttpPath + url;
            // Without an explicit localPath the file is saved in localSaveDir, named after the
            // last segment of the resolved URL.
            string savePath = localPath != "" ? localPath : this.localSaveDir + Resources3.StringTable.GetString2(64546) + Path.GetFileName(remoteUrl);
            // Only a false return from the shared downloader yields S_FAILED; progress and
            // completion go to the handlers added to helpFile.
            if (!this.helpFile.DownloadFile(remoteUrl, savePath, isAsync))
            {
                return SyvoMex.HRESULT.S_FAILED;
            }
            return SyvoMex.HRESULT.S_OK;
        }

        /// <summary>
        /// Reads the GZip stream in 4096-byte chunks until Read returns 0 and returns the collected
        /// bytes. Input that is not GZip data makes the stream throw instead of returning.
        /// </summary>
        private static byte[] Decompress(byte[] data)
        {
            using (GZipStream zip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            {
                byte[] buffer = new byte[4096];
                using (MemoryStream output = new MemoryStream())
                {
                    int read = 0;
                    do
                    {
                        read = zip.Read(buffer, 0, 4096);
                        if (read > 0)
                        {
                            output.Write(buffer, 0, read);
                        }
                    } while (read > 0);
                    return output.ToArray();
                }
            }
        }

        /// <summary>
        /// Uses the same URL and save-path rules as DownloadFile, but also creates the target
        /// folder and works synchronously. When offline it shows a warning dialog and returns
        /// S_FAILED. Otherwise it expects a GZip-compressed body, decodes the image with
        /// System.Drawing and saves it to savePath. Exceptions from the download, decompression or
        /// decoding reach the caller.
        /// </summary>
        public SyvoMex.HRESULT DownloadImage(string url, string localPath = "")
        {
            string remoteUrl = url.Contains(Resources3.StringTable.GetString2(126972)) || url.Contains(Resources3.StringTable.GetString2(126982)) ? url : this.serverHttpPath + url;
            string savePath = localPath != "" ? localPath : this.localSaveDir + Resources3.StringTable.GetString2(64546) + Path.GetFileName(remoteUrl);
            string saveDir = Path.GetDirectoryName(savePath);
            SyvoMex.PathHelper.DirectoryCreate(saveDir);
            if (!Downloads.FileDownloader.IsInternetConnected())
            {
                Dialogs3.MessageDisplay.Show2(
                        Resources3.StringTable.GetString2(126994),
                        null,
                        Resources3.StringTable.GetString2(55902),
                        Dialogs3.MessageDisplay.MessageButtons.DLG_BUTTON_OK,
                        true,
                        true,
                        Resources3.StringTable.GetString2(55914),
                        Resources3.StringTable.GetString2(55922),
                        -1,
                        false,
                        Resources3.StringTable.GetString2(55914),
                        false,
                        Dialogs3.MessageDisplay.MessageIcon.Warning,
                        "",
                        false
                        );
                return SyvoMex.HRESULT.S_FAILED;
            }
            byte[] compressed;
            using (WebClient client = new WebClient())
            {
                compressed = client.DownloadData(remoteUrl);
            }
            byte[] imageData = Decompress(compressed);
            MemoryStream imageStream = new MemoryStream(imageData);
            System.Drawing.Image image = System.Drawing.Image.FromStream(imageStream);
            image.Save(savePath);
            return SyvoMex.HRESULT.S_OK;
        }

        /// <summary>
        /// Attaches to helpFile, so only downloads started through DownloadFile report to this
        /// handler.
        /// </summary>
        public void AddDownloadProgressHandler(DownloadProgressChangedEventHandler handler)
        {
            this.helpFile.AddDownloadProgressChanged(handler);
        }

        public void AddDownloadCompletedHandler(AsyncCompletedEventHandler handler)
        {
            this.helpFile.AddDownloadCompleted(handler);
        }

        /// <summary>
        /// Matches SendUsageReport's signature so that static method can be run through
        /// BeginInvoke.
        /// </summary>
        private delegate void UsageReportAction(string resourcID, string type);
        /// <summary>
        /// EndInvoke rethrows any exception raised by SendUsageReport; the empty catch keeps it
        /// from leaving the callback thread.
        /// </summary>
        private void OnUsageReportCompleted(IAsyncResult ar)
        {
            try
            {
                UsageReportAction fd = (UsageReportAction)((System.Runtime.Remoting.Messaging.AsyncResult)ar).AsyncDelegate;
                fd.EndInvoke(ar);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sends nothing when GetEndpoint returns null or empty. Otherwise it posts code, deviceID,
        /// resourceID and exportType to the address from GetExportText. The device id is generated
        /// only on first use and stored through SetInstallerArgs, so later reports reuse that same
        /// value.
        /// </summary>
        public static void SendUsageReport(string resourceID, string exportType)
        {
            UpdateService.UpdateManager manager = UpdateService.UpdateManager.GetInstance();
            Dictionary<string, string> oArr = new Dictionary<string, string>();
            string keyLine = PowerPointTools2.PowerPointHelpers.GetInstance().GetEndpoint();
            if (string.IsNullOrEmpty(keyLine))
            {
                return;
            }
            oArr.Add("code", keyLine);
            if (manager.GetInstallerArgs() == "")
            {
                manager.SetInstallerArgs(MachineId.HardwareIdentifier.GetMachineId());
            }
            oArr.Add("deviceID", manager.GetInstallerArgs());
            oArr.Add("resourceID", resourceID);
            oArr.Add("exportType", exportType);
            ApiClient.RequestHelper.PostSignedParams(RemoteConfig.SettingsLoader.GetExportText(), oArr, null, 5000, "", Encoding.UTF8, null, true, true, true);
        }

        /// <summary>
        /// Returns immediately; the report runs on a background thread and its failures are
        /// absorbed by OnUsageReportCompleted.
        /// </summary>
        public void SendUsageReportAsync(string resourceID, string exportType)
        {
            UsageReportAction d = new UsageReportAction(SendUsageReport);
            AsyncCallback oCallback = new AsyncCallback(OnUsageReportCompleted);
            d.BeginInvoke(resourceID, exportType, oCallback, "");
        }
    }
}
