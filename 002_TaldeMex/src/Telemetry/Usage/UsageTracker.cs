/*
 * Collects usage counts per key in memory, keeping only a sampled share of them. It either uploads
 * them as request payloads through ReportSender or appends them to an encrypted XML cache file for
 * later upload. The single static instance reads five settings from the current user's registry,
 * writing defaults where they are absent, then runs BackgroundInit asynchronously. BackgroundInit
 * uploads the cached file if ten minutes have passed since the last upload, then starts a
 * repeating timer that calls Flush in upload mode. Record and ImportPending feed the shared
 * entries dictionary, which every method that touches it locks, and the first recorded or imported
 * entry also triggers one immediate report.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Xml;
using XmlDom;
using RequestModels;
using ClientReporting;
using System.IO;
using Microsoft.Win32;
using RegistryAccess;

using Resources3;
using MachineId;
using UpdateService;
using PowerPointTools2;
using UpdateService;

namespace Telemetry.Usage
{
    /// <summary>
    /// Reachable only through GetInstance, because the constructor is private and the one instance
    /// lives in a static field.
    /// </summary>
    class UsageTracker
    {
        /// <summary>
        /// Aggregated data for one key: Count starts at zero and grows through Record and
        /// ImportPending, while the other fields are copied into payloads or cache attributes.
        /// </summary>
        public class UsageEntry
        {
            public string LastSeen;
            public string KeyName;
            public string Category;
            public string Source;
            public string Detail;
            public int Count;
            public UsageEntry(string keyName, string category, string source, string detail, string lastSeen)
            {
                // The empty strings are overwritten just below, so a null argument still leaves
                // its field null.
                LastSeen = "";
                KeyName = "";
                Category = "";
                Source = "";
                Detail = "";
                KeyName = keyName;
                Source = source;
                Detail = detail;
                Category = category;
                LastSeen = lastSeen;
            }
        };
        /// <summary>
        /// Parameterless delegate, used only so BackgroundInit can run through BeginInvoke and be
        /// finished in OnBackgroundInitCompleted.
        /// </summary>
        private delegate void FlushHandler();
        /// <summary>
        /// Set once the immediate first report has been attempted, and read and written outside the
        /// entries lock.
        /// </summary>
        private bool firstReportSent = false;
        /// <summary>
        /// An entry is kept when a random value from 0 to 99 is below this, so 100 keeps all, 0
        /// keeps none, and 25 keeps values 0 to 24, about a quarter.
        /// </summary>
        private int samplingPercent = 100;
        /// <summary>
        /// Seconds between timed uploads; the default 1800 becomes a 1,800,000 ms timer interval in
        /// BackgroundInit.
        /// </summary>
        private int flushIntervalSeconds = 1800;
        /// <summary>
        /// Keyed by keyName, so repeated records of one key merge into a single entry.
        /// </summary>
        private Dictionary<string, UsageEntry> entries = new Dictionary<string, UsageEntry>();
        /// <summary>
        /// Starts as construction time, is replaced by the stored registry value when present, and
        /// UploadCached compares against it.
        /// </summary>
        private DateTime lastUpload = DateTime.Now;
        private string cacheFilePath = "";
        private string pendingFilePath = "";
        private static UsageTracker instance = new UsageTracker();
        /// <summary>
        /// The 3000 ms set here is replaced in BackgroundInit before the timer is enabled.
        /// </summary>
        private System.Timers.Timer flushTimer = new System.Timers.Timer(3000);

        public static UsageTracker GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// For each setting, reads the stored registry value or writes a default; a SystemException
        /// at any step silently skips the remaining settings and StartBackgroundInit, leaving the
        /// field initial values.
        /// </summary>
        private UsageTracker()
        {
            try
            {
                RegistryHelper registry = RegistryHelper.GetInstance();
                if (false == registry.ValueExists(Registry.CurrentUser, StringTable.GetString2(94354), StringTable.GetString2(94456)))
                {
                    registry.SetValue(Registry.CurrentUser, StringTable.GetString2(94354), StringTable.GetString2(127896), PowerPointHelpers.GetInstance().GetLocalDataPath() + StringTable.GetString2(94506), RegistryValueKind.String);
                    cacheFilePath = PowerPointHelpers.GetInstance().GetLocalDataPath() + StringTable.GetString2(94506);
                }
                else
                {
                    cacheFilePath = registry.GetValue(Registry.CurrentUser, StringTable.GetString2(94354), StringTable.GetString2(94456));
                }
                if (false == registry.ValueExists(Registry.CurrentUser, StringTable.GetString2(94354), StringTable.GetString2(127914)))
                {
                    registry.SetValue(Registry.CurrentUser, StringTable.GetString2(94354), StringTable.GetString2(127914), PowerPointHelpers.GetInstance().GetLocalDataPath() + StringTable.GetString2(127938), RegistryValueKind.String);
                    pendingFilePath = PowerPointHelpers.GetInstance().GetLocalDataPath() + StringTable.GetString2(127938);
                }
                else
                {
                    pendingFilePath = registry.GetValue(Registry.CurrentUser, StringTable.GetString2(94354), StringTable.GetString2(127914));
                }
                if (false == registry.ValueExists(Registry.CurrentUser, StringTable.GetString2(94354), StringTable.GetString2(127996)))
                {
                    // The registry receives a string from the table, while the field is set to 100
                    // on its own.
                    registry.SetValue(Registry.CurrentUser, StringTable.GetString2(94354), StringTable.GetString2(127996), StringTable.GetString2(128018), RegistryValueKind.String);
                    samplingPercent = 100;
                }
                else
                {
                    // Convert.ToInt32 throws FormatException on a non-numeric value, which the
                    // catch swallows, ending setup at this point.
                    samplingPercent = Convert.ToInt32(registry.GetValue(Registry.CurrentUser, StringTable.GetString2(94354), StringTable.GetString2(127996)));
                }
                if (false == registry.ValueExists(Registry.CurrentUser, StringTable.GetString2(94354), StringTable.GetString2(128028)))
                {
                    // Persists the current default, 1800, as a string.
                    registry.SetValue(Registry.CurrentUser, StringTable.GetString2(94354), StringTable.GetString2(128028), flushIntervalSeconds.ToString(), RegistryValueKind.String);
                }
                else
                {
                    flushIntervalSeconds = Convert.ToInt32(registry.GetValue(Registry.CurrentUser, StringTable.GetString2(94354), StringTable.GetString2(128028)));
                }
                if (false == registry.ValueExists(Registry.CurrentUser, StringTable.GetString2(94354), StringTable.GetString2(128050)))
                {
                    // Stores the construction time, formatted with a format string from the table,
                    // so later runs have a value to parse.
                    registry.SetValue(Registry.CurrentUser, StringTable.GetString2(94354), StringTable.GetString2(128050), lastUpload.ToString(StringTable.GetString2(128076)), RegistryValueKind.String);
                }
                else
                {
                    // DateTime.Parse uses the current culture; a stored value it cannot read
                    // throws and ends setup here.
                    lastUpload = DateTime.Parse(registry.GetValue(Registry.CurrentUser, StringTable.GetString2(94354), StringTable.GetString2(128050)));
                }
                // Reached only after all five settings loaded without an exception.
                StartBackgroundInit();
            }
            catch (SystemException)
            {
            }
        }

        /// <summary>
        /// On the finalizer thread, writes unsent entries to the cache file instead of uploading
        /// them; it takes the entries lock like any other caller.
        /// </summary>
        ~UsageTracker()
        {
            Flush(false, true);
        }

        /// <summary>
        /// Recovers the delegate from the AsyncResult so EndInvoke can complete the asynchronous
        /// call; any exception from BackgroundInit surfaces here and is discarded.
        /// </summary>
        private void OnBackgroundInitCompleted(IAsyncResult result)
        {
            try
            {
                FlushHandler handler = (FlushHandler)((System.Runtime.Remoting.Messaging.AsyncResult)result).AsyncDelegate;
                handler.EndInvoke(result);
            }
            catch
            {
            }
        }

        private void StartBackgroundInit()
        {
            try
            {
                FlushHandler handler = new FlushHandler(BackgroundInit);
                // The string passed as state is not read by the callback.
                handler.BeginInvoke(new AsyncCallback(OnBackgroundInitCompleted), StringTable.GetString2(94696));
            }
            catch (SystemException)
            {
            }
        }

        /// <summary>
        /// The cache is uploaded before the timer starts, so the first timed flush cannot run at
        /// the same time as this upload.
        /// </summary>
        private void BackgroundInit()
        {
            try
            {
                UploadCached();
                // Seconds to milliseconds, e.g. 1800 gives 1,800,000; a zero or negative setting
                // makes the Interval setter throw ArgumentException, caught below, and the timer
                // never starts.
                flushTimer.Interval = flushIntervalSeconds * 1000;
                flushTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimerElapsed);
                // AutoReset keeps the timer firing every interval. It raises Elapsed on
                // thread-pool threads, so every use of the entries dictionary locks it.
                flushTimer.AutoReset = true;
                flushTimer.Enabled = true;
            }
            catch (SystemException)
            {
            }
        }

        /// <summary>
        /// Every tick uploads whatever has accumulated, asynchronously.
        /// </summary>
        private void OnTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            Flush(true, true);
        }

        /// <summary>
        /// Returns true when the cache file already has a root element; otherwise builds a new
        /// document with a root element and an empty items child and saves it over the path. A Load
        /// exception goes to the caller.
        /// </summary>
        private bool EnsureCacheFile()
        {
            if (File.Exists(cacheFilePath))
            {
                EncryptedXmlDocument existing = new EncryptedXmlDocument();
                existing.Load(cacheFilePath);
                if (null == existing)
                {
                    return false;
                }
                if (existing.DocumentElement != null)
                {
                    return true;
                }
            }
            EncryptedXmlDocument document = new EncryptedXmlDocument();
            document.CreateXmlDeclaration(StringTable.GetString2(71912), StringTable.GetString2(71922), null);
            var root = document.CreateElement(StringTable.GetString2(94558));
            var itemsNode = document.CreateElement(StringTable.GetString2(128118));
            root.AppendChild(itemsNode);
            document.AppendChild(root);
            document.Save(cacheFilePath);
            return true;
        }

        /// <summary>
        /// With upload, turns each entry into a payload, sends them, stamps lastUpload and clears;
        /// otherwise appends each entry to the cache file as an item element and clears. The lock
        /// is held throughout, including a synchronous send, and any exception leaves entries
        /// uncleared because Clear sits inside the try.
        /// </summary>
        private void Flush(Boolean upload = false, Boolean async = true)
        {
            lock (entries)
            try
            {
                if (upload)
                {
                    List<RequestPayload> payloads = new List<RequestPayload>();
                    foreach (var pair in entries)
                    {
                        RequestPayload payload = new RequestPayload();
                        payload.RequestField1 = pair.Value.Source;
                        payload.RequestField2 = pair.Value.Category;
                        payload.RequestField3 = pair.Key;
                        // Field 4 gets the same table string for every entry, while Record puts
                        // this string in field 5.
                        payload.RequestField4 = StringTable.GetString2(57762);
                        payload.RequestField5 = pair.Value.Count.ToString();
                        payload.RequestField6 = pair.Value.LastSeen;
                        payload.RequestField7 = pair.Value.Detail;
                        payloads.Add(payload);
                    }
                    // Nothing is sent when there are no entries, yet the timestamp below is still
                    // updated.
                    if (async && payloads.Count > 0)
                    {
                        ReportSender.GetInstance().BeginSendBatch(payloads);
                    }
                    else if (payloads.Count > 0)
                    {
                        ReportSender.GetInstance().SendBatch(payloads);
                    }
                    lastUpload = DateTime.Now;
                    RegistryHelper registry = RegistryHelper.GetInstance();
                    registry.SetValue(Registry.CurrentUser, StringTable.GetString2(94354), StringTable.GetString2(128050), lastUpload.ToString(StringTable.GetString2(128076)), RegistryValueKind.String);
                    entries.Clear();
                    return;
                }
                // EnsureCacheFile runs first so the Load below has a file; with no entries, the
                // file is left untouched.
                if (EnsureCacheFile() && entries.Count > 0)
                {
                    EncryptedXmlDocument document = new EncryptedXmlDocument();
                    document.Load(cacheFilePath);
                    if (document != null)
                    {
                        XmlNode rootNode = document.SelectSingleNode(StringTable.GetString2(128148));
                        if (rootNode == null)
                        {
                            document.AppendChild(document.CreateElement(StringTable.GetString2(94558)));
                        }
                        XmlNode itemsNode = document.SelectSingleNode(StringTable.GetString2(128178));
                        if (itemsNode == null)
                        {
                            itemsNode = document.CreateElement(StringTable.GetString2(128118));
                            rootNode.AppendChild(itemsNode);
                        }
                        if (itemsNode != null)
                        {
                            // The value kept through the update manager serves as the machine
                            // identifier: it is generated once when empty and then reused.
                            UpdateService.UpdateManager updateManager = UpdateService.UpdateManager.GetInstance();
                            if (updateManager.GetInstallerArgs() == "")
                            {
                                updateManager.SetInstallerArgs(HardwareIdentifier.GetMachineId());
                            }
                            var machineId = updateManager.GetInstallerArgs();
                            // Each flush adds new item elements, so one key flushed twice leaves
                            // two separate items in the file instead of a merged one.
                            foreach (KeyValuePair<string, UsageEntry> pair in entries)
                            {
                                var item = document.CreateElement(StringTable.GetString2(128236));
                                item.SetAttribute(StringTable.GetString2(113462), machineId);
                                item.SetAttribute(StringTable.GetString2(128256), pair.Key);
                                item.SetAttribute(StringTable.GetString2(128270), pair.Value.Category);
                                item.SetAttribute(StringTable.GetString2(128290), pair.Value.Source);
                                item.SetAttribute(StringTable.GetString2(73300), pair.Value.Detail);
                                item.SetAttribute(StringTable.GetString2(128310), pair.Value.Count.ToString());
                                item.SetAttribute(StringTable.GetString2(128324), pair.Value.LastSeen);
                                itemsNode.AppendChild(item);
                            }
                        }
                    }
                    // Writes the whole modified document back over the cache path.
                    document.Save(cacheFilePath);
                }
                entries.Clear();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns early when less than ten minutes separate now from lastUpload. Duration makes
        /// the gap absolute, so a stored time in the future counts the same way: 9 minutes either
        /// side returns, and 25 continues.
        /// </summary>
        private void UploadCached()
        {
            try
            {
                // Converts both times to tick spans so they can be subtracted.
                TimeSpan now = new TimeSpan(DateTime.Now.Ticks);
                TimeSpan last = new TimeSpan(lastUpload.Ticks);
                TimeSpan elapsed = now.Subtract(last).Duration();
                if (elapsed.TotalMinutes < 10)
                {
                    return;
                }
                if (EnsureCacheFile())
                {
                    EncryptedXmlDocument document = new EncryptedXmlDocument();
                    document.Load(cacheFilePath);
                    if (document != null)
                    {
                        XmlNode itemsNode = document.SelectSingleNode(StringTable.GetString2(128178));
                        if (itemsNode != null && itemsNode.ChildNodes.Count > 0)
                        {
                            List<XmlElement> sentItems = new List<XmlElement>();
                            List<RequestPayload> payloads = new List<RequestPayload>();
                            // The foreach casts each child to XmlElement, so a non-element child
                            // throws InvalidCastException, which the outer catch swallows.
                            foreach (XmlElement item in itemsNode.ChildNodes)
                            {
                                RequestPayload payload = new RequestPayload();
                                payload.RequestField1 = item.GetAttribute(StringTable.GetString2(128290));
                                payload.RequestField2 = item.GetAttribute(StringTable.GetString2(128270));
                                payload.RequestField3 = item.GetAttribute(StringTable.GetString2(128256));
                                payload.RequestField4 = StringTable.GetString2(57762);
                                payload.RequestField5 = item.GetAttribute(StringTable.GetString2(128310));
                                payload.RequestField6 = item.GetAttribute(StringTable.GetString2(128324));
                                payload.RequestField7 = item.GetAttribute(StringTable.GetString2(73300));
                                payloads.Add(payload);
                                sentItems.Add(item);
                            }
                            // Sent asynchronously; the items are removed and the file saved right
                            // away, without waiting for the send to finish.
                            ReportSender.GetInstance().BeginSendBatch(payloads);
                            // Removal happens after the loop because removing children while
                            // enumerating ChildNodes would disturb the enumeration.
                            foreach (var sentItem in sentItems)
                            {
                                itemsNode.RemoveChild(sentItem);
                            }
                            lastUpload = DateTime.Now;
                            RegistryHelper registry = RegistryHelper.GetInstance();
                            registry.SetValue(Registry.CurrentUser, StringTable.GetString2(94354), StringTable.GetString2(128050), lastUpload.ToString(StringTable.GetString2(128076)), RegistryValueKind.String);
                            document.Save(cacheFilePath);
                        }
                    }
                }
                // Runs on every path that neither returns early nor throws, so entries recorded
                // before this point are dropped without being written to the cache.
                lock (entries)
                entries.Clear();
            }
            catch (SystemException)
            {
            }
        }

        /// <summary>
        /// Each call asks for an update check; the first call also sends an immediate report, and
        /// then the call is counted if the sampling check admits it.
        /// </summary>
        public void Record(string category, string keyName, string source, string detail = "")
        {
            try
            {
                UpdateService.UpdateManager.GetInstance().ScheduleUpdateCheck();
                if (!firstReportSent)
                {
                    try
                    {
                        List<RequestPayload> payloads = new List<RequestPayload>();
                        RequestPayload payload = new RequestPayload();
                        payload.RequestField1 = source;
                        payload.RequestField2 = category;
                        payload.RequestField3 = keyName;
                        // Fields 4 and 5 hold different table strings from those that Flush and
                        // UploadCached use for this kind of payload.
                        payload.RequestField4 = StringTable.GetString2(63876);
                        payload.RequestField5 = StringTable.GetString2(57762);
                        payload.RequestField6 = DateTime.Now.ToLocalTime().ToString();
                        payload.RequestField7 = detail;
                        payloads.Add(payload);
                        ReportSender.GetInstance().BeginSendBatch(payloads);
                    }
                    catch
                    {
                    }
                    // Set even when sending threw, so the immediate report is tried only once per
                    // instance.
                    firstReportSent = true;
                }
                // A new Random on each call, seeded with the hash code of a new
                // RNGCryptoServiceProvider object; no random bytes are read from that provider.
                Random random = new Random(new RNGCryptoServiceProvider().GetHashCode());
                if (random.Next(0, 100) < samplingPercent)
                {
                    lock (entries)
                    {
                    // A new key starts with Count 0, which the increment below raises to 1; an
                    // existing key keeps its first category, source and detail, and only LastSeen
                    // changes.
                    if (!(entries.ContainsKey(keyName)))
                    {
                        UsageEntry entry = new UsageEntry(keyName, category, source, detail, DateTime.Now.ToLocalTime().ToString());
                        entries.Add(keyName, entry);
                    }
                    else
                    {
                        entries[keyName].LastSeen = DateTime.Now.ToLocalTime().ToString();
                    }
                    // Three sampled calls with one key give Count 3.
                    entries[keyName].Count++;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Merges each item of the pending file into entries, subject to sampling, then removes all
        /// processed items, stamps lastUpload and saves the file. A missing or unreadable file
        /// makes Load throw, and the catch leaves everything unchanged.
        /// </summary>
        public void ImportPending()
        {
            try
            {
                EncryptedXmlDocument document = new EncryptedXmlDocument();
                document.Load(pendingFilePath);
                if (document != null)
                {
                    var itemsNode = document.SelectSingleNode(StringTable.GetString2(128344));
                    if (itemsNode != null && itemsNode.ChildNodes.Count > 0)
                    {
                        List<XmlElement> importedItems = new List<XmlElement>();
                        Random random = new Random(new RNGCryptoServiceProvider().GetHashCode());
                        foreach (XmlElement item in itemsNode.ChildNodes)
                        {
                            var source = item.GetAttribute(StringTable.GetString2(128290));
                            var category = item.GetAttribute(StringTable.GetString2(128270));
                            var keyName = item.GetAttribute(StringTable.GetString2(128256));
                            var count = item.GetAttribute(StringTable.GetString2(128310));
                            var lastSeen = item.GetAttribute(StringTable.GetString2(128324));
                            var detail = item.GetAttribute(StringTable.GetString2(73300));
                            // The lock covers only the sampling check and merge that follow.
                            lock (entries)
                            if (random.Next(0, 100) < samplingPercent)
                            {
                                if (!(entries.ContainsKey(keyName)))
                                {
                                    // A new entry takes its LastSeen from the file, while an
                                    // existing one gets the current time.
                                    UsageEntry entry = new UsageEntry(keyName, category, source, detail, lastSeen);
                                    entries.Add(keyName, entry);
                                }
                                else
                                {
                                    entries[keyName].LastSeen = DateTime.Now.ToLocalTime().ToString();
                                }
                                try
                                {
                                    // A non-numeric count is skipped, so a new entry can stay at
                                    // Count 0; a stored count of 4 merged into an entry at 2 gives
                                    // 6.
                                    entries[keyName].Count += Convert.ToInt32(count);
                                }
                                catch
                                {
                                }
                            }
                            // Collected regardless of sampling, so items that were sampled out are
                            // also removed from the file.
                            importedItems.Add(item);
                            // The immediate first report, when still due, uses the first item read
                            // from the file.
                            if (!firstReportSent)
                            {
                                try
                                {
                                    List<RequestPayload> payloads = new List<RequestPayload>();
                                    RequestPayload payload = new RequestPayload();
                                    payload.RequestField1 = source;
                                    payload.RequestField2 = category;
                                    payload.RequestField3 = keyName;
                                    payload.RequestField4 = StringTable.GetString2(63876);
                                    payload.RequestField5 = StringTable.GetString2(57762);
                                    payload.RequestField6 = DateTime.Now.ToLocalTime().ToString();
                                    payload.RequestField7 = detail;
                                    payloads.Add(payload);
                                    ReportSender.GetInstance().BeginSendBatch(payloads);
                                }
                                catch
                                {
                                }
                                firstReportSent = true;
                            }
                        }
                        foreach (var importedItem in importedItems)
                        {
                            itemsNode.RemoveChild(importedItem);
                        }
                        // Updated although nothing is uploaded here, which postpones the next
                        // UploadCached by at least ten minutes.
                        lastUpload = DateTime.Now;
                        RegistryHelper registry = RegistryHelper.GetInstance();
                        registry.SetValue(Registry.CurrentUser, StringTable.GetString2(94354), StringTable.GetString2(128050), lastUpload.ToString(StringTable.GetString2(128076)), RegistryValueKind.String);
                        // Saves the pending file without the processed items, so they are not
                        // imported again.
                        document.Save(pendingFilePath);
                    }
                }
            }
            catch
            {
            }
        }

    }
}
