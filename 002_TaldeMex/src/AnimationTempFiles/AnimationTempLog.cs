/*
 * Keeps a per-user log of temporary file paths in an encrypted XML document, so the files can be
 * deleted later. A single instance, created when the type is initialized, reads the log location
 * from the registry. On first use it instead creates a folder under the local data path and
 * records a log path there. AddEntry appends a path with a timestamp, and CleanupMissingFiles
 * deletes each logged file and drops the entries whose file is gone. StartCleanup runs that
 * cleanup asynchronously through a delegate, and the finalizer calls it. Both operations first
 * call EnsureFileExists, which creates an empty log when none is on disk.
 */
using System;
using System.IO;
using System.Xml;
using AnimationImport;
using PowerPointTools2;
using Microsoft.Win32;
using XmlDom;
using RegistryAccess;
using SyvoMex;

namespace AnimationTempFiles
{
    class AnimationTempLog
    {
        delegate void CleanupAction();

        static AnimationTempLog instance = new AnimationTempLog();

        string logPath;
        public static AnimationTempLog GetInstance() {
            return instance;
        }

        /// <summary>
        /// When the registry value exists, its text is used as the log path unchanged. Otherwise a
        /// directory is created, and a path is built from the local data path and stored, so later
        /// runs reuse it.
        /// </summary>
        private AnimationTempLog() {
            logPath = "";
            RegistryHelper regHelper = RegistryHelper.GetInstance();
            if (
                regHelper.ValueExists(
                    Registry.CurrentUser,
                    Resources3.StringTable.GetString2(94354),
                    Resources3.StringTable.GetString2(94456)) == false
                ) {
                string s = string.Concat(PowerPointHelpers.GetInstance().GetLocalDataPath(), Resources3.StringTable.GetString2(94476));
                PathHelper.DirectoryCreate(s);
                logPath = string.Concat(PowerPointHelpers.GetInstance().GetLocalDataPath(), Resources3.StringTable.GetString2(94506));
                regHelper.SetValue(
                    Registry.CurrentUser,
                    Resources3.StringTable.GetString2(94354),
                    Resources3.StringTable.GetString2(94456),
                    logPath, RegistryValueKind.String);
            }
            else
                logPath = regHelper.GetValue(
                    Registry.CurrentUser,
                    Resources3.StringTable.GetString2(94354),
                    Resources3.StringTable.GetString2(94456));
        }

        /// <summary>
        /// Runs when the instance is collected and queues one more asynchronous cleanup pass.
        /// </summary>
        ~AnimationTempLog() {
            StartCleanup();
        }

        /// <summary>
        /// Returns whether an existing log loaded with a document element. If the file is missing,
        /// it writes a new log whose top element wraps one empty child and returns true. Any
        /// exception, including a failed load of an existing file, is swallowed and also gives
        /// true.
        /// </summary>
        public bool EnsureFileExists() {
            try {
                EncryptedXmlDocument xmlDocument;
                if (File.Exists(logPath)) {
                    xmlDocument = new EncryptedXmlDocument();
                    xmlDocument.Load(logPath);
                    return xmlDocument != null && xmlDocument.DocumentElement != null;
                }
                xmlDocument = new EncryptedXmlDocument();
                xmlDocument.CreateXmlDeclaration(
                    Resources3.StringTable.GetString2(71912),
                    Resources3.StringTable.GetString2(71922),
                    null);
                XmlElement handle = xmlDocument.CreateElement(
                    Resources3.StringTable.GetString2(94558));
                XmlElement root = xmlDocument.CreateElement(
                    Resources3.StringTable.GetString2(94586));
                handle.AppendChild(root);
                xmlDocument.AppendChild(handle);
                xmlDocument.Save(logPath);
            } catch { }
            return true;
        }

        public void AddEntry(string str) {
            
            try {
                if (EnsureFileExists()) {
                    EncryptedXmlDocument document = new EncryptedXmlDocument();
                    document.Load(logPath);
                    if (document != null) {
                        // Entries go under the node this XPath selects; if it is missing, the
                        // document is still saved, without a new entry.
                        XmlNode root = document.SelectSingleNode(Resources3.StringTable.GetString2(94614));
                        if (root != null) {
                            XmlElement child = document.CreateElement(Resources3.StringTable.GetString2(94670));
                            // The timestamp is DateTime.Now in ticks, which are 100-nanosecond
                            // units counted from year 1.
                            child.SetAttribute(Resources3.StringTable.GetString2(65014), DateTime.Now.Ticks.ToString());
                            child.SetAttribute(Resources3.StringTable.GetString2(38350), str);
                            root.AppendChild(child);
                        }
                    }
                    document.Save(logPath);
                }
            } catch { }
        }

        /// <summary>
        /// Ends the asynchronous call started by StartCleanup. EndInvoke must be called on the same
        /// delegate, which is recovered from the AsyncResult.
        /// </summary>
        void OnCleanupCompleted(IAsyncResult ar) {
            CleanupAction del = (CleanupAction)((System.Runtime.Remoting.Messaging.AsyncResult)ar).AsyncDelegate;
            del.EndInvoke(ar);
        }

        public HRESULT StartCleanup() {
            CleanupAction asyncMethod = this.CleanupMissingFiles;
            asyncMethod.BeginInvoke(new AsyncCallback(OnCleanupCompleted), Resources3.StringTable.GetString2(94696));
            return HRESULT.S_OK;
        }

        public void CleanupMissingFiles() {
            try {
                if (EnsureFileExists()) {
                    EncryptedXmlDocument document = new EncryptedXmlDocument();
                    document.Load(logPath);
                    if (document != null) {
                        XmlNode root = document.SelectSingleNode(Resources3.StringTable.GetString2(94614));
                        System.Collections.Generic.List<XmlElement> delList
                            = new System.Collections.Generic.List<XmlElement>();
                        if (root != null) {
                            // Entries are only collected here and removed after the loop, because
                            // removing children while enumerating root.ChildNodes would disturb
                            // the enumeration.
                            foreach (XmlElement item in root.ChildNodes) {
                                string value = item.GetAttribute(Resources3.StringTable.GetString2(38350));
                                try {
                                    if (File.Exists(value))
                                        File.Delete(value);
                                } catch { }
                                // An entry stays when its file still exists, for example because
                                // the delete threw, so a later pass retries it.
                                if (!File.Exists(value))
                                    delList.Add(item);
                            }
                            if (delList.Count > 0) {
                                foreach(XmlElement item in delList){
                                    root.RemoveChild(item);
                                }
                            }
                        }
                        document.Save(logPath);
                    }
                }
            }
            catch { }
        }
    }
}
