using System;
using System.Collections.Generic;
using SlideAnimation;
using RegistryAccess;
using Hashing;
using Resources3;
using System.Windows.Forms;
using SyvoMex;
using PowerPointTools2;
using Downloads;
using Updater2;

namespace FileSync
{
    partial class ContentUpdater
    {
        private String registeredUrl;
        private String unregisteredUrl;
        private static ContentUpdater instance;
        private int pendingDownloads;
        private bool applyWhenDownloaded;
        private List<ContentUpdater.FileEntry> entries;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ContentUpdater GetInstance()
        {
            return instance;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ContentUpdater()
        {
            registeredUrl = "";
            unregisteredUrl = "";
            this.entries = new List<ContentUpdater.FileEntry>();
            RegistryAccess.RegistryHelper registry = RegistryAccess.RegistryHelper.GetInstance();
            if (!registry.KeyExists(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(128486)))
            {
                registry.CreateKey(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(128486));
            }
            if (!registry.ValueExists(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(128486), Resources3.StringTable.GetString2(130434)))
            {
                String strUrl = Resources3.StringTable.GetString2(130458);
                String strTemp = FileHashHelper.Encrypt(strUrl);
                this.registeredUrl = strUrl;
                registry.SetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(128486), Resources3.StringTable.GetString2(130434), strTemp, Microsoft.Win32.RegistryValueKind.String);
            }
            else
            {
                this.registeredUrl = registry.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(128486), Resources3.StringTable.GetString2(130434));
                registeredUrl = FileHashHelper.Decrypt(registeredUrl);
            }

            if (!registry.ValueExists(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(128486), Resources3.StringTable.GetString2(130556)))
            {
                String strUrl = Resources3.StringTable.GetString2(130572);
                this.unregisteredUrl = FileHashHelper.Encrypt(strUrl);
                registry.SetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(128486), Resources3.StringTable.GetString2(130556), this.unregisteredUrl, Microsoft.Win32.RegistryValueKind.String);
                this.unregisteredUrl = strUrl;
            }
            else
            {
                this.unregisteredUrl = registry.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(128486), Resources3.StringTable.GetString2(130556));
                unregisteredUrl = FileHashHelper.Decrypt(unregisteredUrl);
            }
            registeredUrl = Updater2.UpdateService2.GetInstance().GetBasePath() + registeredUrl;
            unregisteredUrl = Updater2.UpdateService2.GetInstance().GetBasePath() + unregisteredUrl;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnWorkerCompleted(IAsyncResult ar)
        {
            try
            {
                ContentUpdater.AsyncWorkerDelegate worker = (ContentUpdater.AsyncWorkerDelegate)((System.Runtime.Remoting.Messaging.AsyncResult)ar).AsyncDelegate;
                worker.EndInvoke(ar);
            }
            catch
            {

            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void StartUpdate()
        {
            try
            {
                if (FileDownloader.IsInternetConnected())
                {
                    ContentUpdater.AsyncWorkerDelegate worker = new ContentUpdater.AsyncWorkerDelegate(this.CheckForUpdates);
                    worker.BeginInvoke(new AsyncCallback(this.OnWorkerCompleted), StringTable.GetString2(94696));
                }
            }
            catch
            {

            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CheckForUpdates()
        {
            try
            {
                System.IO.MemoryStream stream_1 = null;
                FileDownloader downloader = new FileDownloader();
                if (PowerPointHelpers.GetInstance().IsRegistered())
                {
                    stream_1 = downloader.DownloadToMemory(this.registeredUrl);
                }
                else
                {
                    stream_1 = downloader.DownloadToMemory(this.unregisteredUrl);
                }

                if (stream_1 != null)
                {
                    String configDir = PowerPointHelpers.GetInstance().GetConfigPath();
                    if (configDir[configDir.Length - 1] != System.IO.Path.DirectorySeparatorChar)
                    {
                        configDir += System.IO.Path.DirectorySeparatorChar;
                    }
                    RegistryHelper registryHelper = RegistryHelper.GetInstance();
                    PowerPointHelpers.GetInstance().GetConfigPath();
                    XmlDom.EncryptedXmlDocument manifest = new XmlDom.EncryptedXmlDocument();
                    manifest.Load(stream_1);
                    if (manifest != null)
                    {
                        String strRunName = "";
                        if (manifest.DocumentElement.HasAttribute(StringTable.GetString2(130660)))
                        {
                            strRunName = manifest.DocumentElement.GetAttribute(StringTable.GetString2(130660));
                        }
                        if (manifest.DocumentElement.HasAttribute(StringTable.GetString2(129160)))
                        {
                            Convert.ToInt32(manifest.DocumentElement.GetAttribute(StringTable.GetString2(129160)));
                        }
                        if (PowerPointHelpers.GetInstance().IsRegistered())
                        {
                            if (PowerPointHelpers.GetInstance().GetLicenseKey() != strRunName)
                            {
                                return;
                            }
                        }

                        ContentUpdater.FileEntry entry;

                        foreach (System.Xml.XmlElement xml_elMainI in manifest.DocumentElement.ChildNodes)
                        {
                            entry = new ContentUpdater.FileEntry();
                            entry.RootType = xml_elMainI.HasAttribute(StringTable.GetString2(130684)) ? xml_elMainI.GetAttribute(StringTable.GetString2(130684)) == StringTable.GetString2(85692) ? 0 : xml_elMainI.GetAttribute(StringTable.GetString2(130684)) == StringTable.GetString2(130702) ? 1 : xml_elMainI.GetAttribute(StringTable.GetString2(130684)) == StringTable.GetString2(130718) ? 2 : -1 : -1;
                            if (xml_elMainI.Name == StringTable.GetString2(130736))
                            {
                                entry.Kind = ContentUpdater.FileEntry.EntryKind.txt_file;
                                entry.ValueName = xml_elMainI.GetAttribute(StringTable.GetString2(73210));
                                entry.Checksum = xml_elMainI.GetAttribute(StringTable.GetString2(73062));
                                entry.Location = xml_elMainI.GetAttribute(StringTable.GetString2(38350));
                                entry.FileName = xml_elMainI.GetAttribute(StringTable.GetString2(130748));
                                entry.IsRelative = !xml_elMainI.HasAttribute(StringTable.GetString2(85316)) || Convert.ToBoolean(xml_elMainI.GetAttribute(StringTable.GetString2(85316)));
                                entry.SkipCopy = xml_elMainI.HasAttribute(StringTable.GetString2(130770)) && Convert.ToBoolean(xml_elMainI.GetAttribute(StringTable.GetString2(130770)));
                                entry.RequiresRestart = xml_elMainI.HasAttribute(StringTable.GetString2(25466)) && Convert.ToBoolean(xml_elMainI.GetAttribute(StringTable.GetString2(25466)));
                                entries.Add(entry);
                            }
                            else if (xml_elMainI.Name == StringTable.GetString2(130788))
                            {
                                entry.Kind = ContentUpdater.FileEntry.EntryKind.reg_file;
                                entry.ValueName = xml_elMainI.GetAttribute(StringTable.GetString2(73210));
                                entry.Location = xml_elMainI.GetAttribute(StringTable.GetString2(35466));
                                entry.FileName = xml_elMainI.GetAttribute(StringTable.GetString2(77584));
                                entries.Add(entry);
                            }
                        }

                        pendingDownloads = 0;
                        String strNewPath, strTempPath;
                        Boolean needsDownload;
                        System.IO.FileInfo fileInfo;
                        String strLocalMd5hm;
                        String strRemoteUrl;
                        String strDefaultImagePath;

                        foreach (ContentUpdater.FileEntry item in this.entries)
                        {
                            try
                            {
                                if (item.Kind == ContentUpdater.FileEntry.EntryKind.txt_file)
                                {
                                    strNewPath = item.FileName;
                                    if (item.IsRelative)
                                    {
                                        if (item.RootType == -1 || item.RootType == 2)
                                        {
                                            strNewPath = configDir + item.FileName;
                                        }
                                        else if (item.RootType == 0)
                                        {
                                            strNewPath = SlideAnimator.CombinePath(PowerPointHelpers.GetInstance().GetLocalDataPath(), item.FileName);
                                        }
                                        else
                                        {
                                            strNewPath = SlideAnimator.CombinePath(PowerPointHelpers.GetInstance().GetCommonDataPath(), item.FileName);
                                        }
                                    }
                                    strTempPath = SlideAnimator.CombinePath(PowerPointHelpers.GetInstance().GetCommonDataPath(), StringTable.GetString2(130798));
                                    PathHelper.DirectoryCreate(strTempPath);
                                    strTempPath = SlideAnimator.CombinePath(strTempPath, item.FileName);
                                    item.FileName = strNewPath;
                                    item.TempPath = strTempPath;
                                    
                                    needsDownload = false;
                                    if (System.IO.File.Exists(strNewPath))
                                    {
                                        fileInfo = new System.IO.FileInfo(strNewPath);
                                        strLocalMd5hm = FileHashHelper.ComputeFileHash(strNewPath);
                                        if (item.Checksum != "" && !string.Equals(item.Checksum, strLocalMd5hm, StringComparison.CurrentCultureIgnoreCase) || fileInfo.Length == 0)
                                        {
                                            item.NeedsReplace = true;
                                            if (System.IO.File.Exists(item.TempPath))
                                            {
                                                if (string.Equals(item.Checksum, FileHashHelper.ComputeFileHash(item.TempPath), StringComparison.CurrentCultureIgnoreCase))
                                                {
                                                    needsDownload = false;
                                                }
                                                else
                                                {
                                                    needsDownload = true;
                                                }
                                            }
                                            else
                                            {
                                                needsDownload = true;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        item.NeedsReplace = true;
                                        needsDownload = true;
                                    }
                                    if (needsDownload)
                                    {
                                        pendingDownloads++;
                                        strRemoteUrl = Updater2.UpdateService2.GetInstance().GetBasePath() + item.Location;
                                        Updater2.UpdateService2.GetInstance().RequestDownload(Updater2.UpdateService2.DownloadMode.Custom, ref item.TempPath, new SyvoMex.HelperTool.DownloadFileCompleted(OnDownloadCompleted), strRemoteUrl);
                                    }
                                    else
                                    {
                                        ApplyDownloadedFiles();
                                    }
                                }
                                else if (item.Kind == ContentUpdater.FileEntry.EntryKind.reg_file)
                                {
                                    if (!registryHelper.KeyExists(Microsoft.Win32.Registry.CurrentUser, item.Location))
                                    {
                                        registryHelper.CreateKey(Microsoft.Win32.Registry.CurrentUser, item.Location);
                                    }
                                    strDefaultImagePath = item.FileName;
                                    if (item.RootType == 2)
                                    {
                                        strDefaultImagePath = configDir + item.FileName;
                                    }
                                    else if (item.RootType == 0)
                                    {
                                        strDefaultImagePath = SlideAnimator.CombinePath(PowerPointHelpers.GetInstance().GetLocalDataPath(), item.FileName);
                                    }
                                    else if (item.RootType == 1)
                                    {
                                        strDefaultImagePath = SlideAnimator.CombinePath(PowerPointHelpers.GetInstance().GetCommonDataPath(), item.FileName);
                                    }
                                    registryHelper.SetValue(Microsoft.Win32.Registry.CurrentUser, item.Location, item.ValueName, strDefaultImagePath, Microsoft.Win32.RegistryValueKind.String);
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch (SystemException)
            {
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnDownloadCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            if ((--pendingDownloads) <= 0 && this.applyWhenDownloaded)
            {
                ApplyDownloadedFiles();
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyDownloadedFiles()
        {
            Boolean restartRequired = false, skipCopy = false;
            foreach (ContentUpdater.FileEntry entry in this.entries)
            {
                if (entry.NeedsReplace && System.IO.File.Exists(entry.TempPath))
                {
                    while (FileHashHelper.IsFileLocked(entry.FileName))
                    {
                        System.Threading.Thread.Sleep(1000);
                        Application.DoEvents();
                    }
                    try
                    {
                        if (entry.RequiresRestart)
                        {
                            restartRequired = true;
                        }
                        if (entry.SkipCopy)
                        {
                            skipCopy = true;
                        }
                        else
                        {
                            System.IO.File.Copy(entry.TempPath, entry.FileName, true);
                        }
                    }
                    catch (Exception)
                    {
                    }
                    System.IO.File.Delete(entry.TempPath);
                }
            }
            if (restartRequired)
            {
                PowerPointHelpers.GetInstance().LaunchInstaller(skipCopy);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static ContentUpdater()
        {
            ContentUpdater.instance=new ContentUpdater();
        }
        public partial class FileEntry
        {
            public EntryKind Kind;
            public String ValueName;
            public String Checksum;
            public String Location;
            public String FileName;
            public Boolean IsRelative;
            public Int32 RootType;
            public String TempPath;
            public Boolean NeedsReplace;
            public Boolean RequiresRestart;
            public Boolean SkipCopy;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public FileEntry()
            {
                this.ValueName = "";
                this.Checksum = "";
                this.Location = "";
                this.FileName = "";
                this.IsRelative = true;
                this.RootType = -1;
                this.TempPath = "";
            }
        }
        private delegate void AsyncWorkerDelegate();
    }
}
