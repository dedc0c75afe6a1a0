/*
 * Fetches download lists and feature flags from an update server and stores them on this partial
 * class. RunSync and IsFeatureEnabled both build the same kind of signed GET request from the
 * installer id, version, client id and a Unix timestamp. They read the response body through a
 * reflected method and parse the JSON with Newtonsoft. RunSync sorts the parsed entries into
 * per-type lists and then refreshes three ribbon items. IsFeatureEnabled keeps one boolean flag in
 * featureFlags and answers lookups from it. IsInsideFolder keeps each downloaded file name inside
 * the temp folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Web;
using System.Web.Security;
using ApiClient;
using App.Animation.Shared;
using MachineId;
using Newtonsoft.Json;
using RemoteConfig;
using Resources3;

namespace PowerPointTools2
{
    partial class PowerPointHelpers
    {
        /// <summary>
        /// With runAsync false the request runs on the calling thread; with true the method
        /// schedules itself with false on a delegate and returns at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RunSync(bool runAsync)
        {
            // The whole fetch, parse and ribbon refresh happens only in this branch, so the async
            // branch reaches it by calling back in.
            if (!runAsync)
            {
                // An empty installer id is replaced by the machine id before it is read back, so
                // the id sent below comes from the stored value, not from the machine id directly.
                UpdateService.UpdateManager updateManager = UpdateService.UpdateManager.GetInstance();
                if (updateManager.GetInstallerArgs() == "")
                {
                    updateManager.SetInstallerArgs(HardwareIdentifier.GetMachineId());
                }
                string installerArgs = updateManager.GetInstallerArgs();

                string clientId = UpdateService.UpdateManager.GetInstance().ClientId;
                string timestamp = RequestHelper.UnixTimestampString(DateTime.Now);

                // The signature and the query are built side by side from the same values, but the
                // signature holds only keys and values in a fixed order and is hashed at the end.
                string signature = "liveid=";
                string query = "liveid={0}";
                string zldParam = "zld={0}";

                // Only the aid pair depends on a version being set; both branches then append the
                // same test and liveid parts.
                string currentVersion = updateManager.CurrentVersion;
                if (!String.IsNullOrEmpty(currentVersion))
                {
                    signature += String.Format("&aid={0}", currentVersion);
                    query += String.Format("&aid={0}", currentVersion);

                    signature += "&test=";
                    signature += installerArgs;

                    query += String.Format("&liveid={0}", installerArgs);
                }
                else
                {
                    signature += "&test=";
                    signature += installerArgs;
                    query += String.Format("&liveid={0}", installerArgs);
                }

                // The zld pair is added after the version and id parts, so a client id, when
                // present, comes after it in both strings.
                query += "&" + zldParam;
                signature += "&zld=";

                // An empty or null client id leaves out the sm pair entirely rather than sending
                // it blank.
                if (!String.IsNullOrEmpty(clientId))
                {
                    signature += String.Format("&sm={0}", clientId);
                    query += String.Format("&sm={0}", clientId);
                }

                // The timestamp goes last. With version 3, installer id abc, client id c and
                // timestamp 100, the string hashed is liveid=&aid=3&test=abc&zld=&sm=c100.
                signature += timestamp;

                signature = RequestHelper.ComputeMd5Hex(signature);

                // The timestamp travels as RequestName and the MD5 hex of the signature as
                // RequestParam, both appended after the query.
                string url = SettingsLoader.GetUpdateUrl() + query + String.Format("&type=10&RequestName={0}&RequestParam={1}", timestamp, signature);

                // A null response skips parsing and disposal but still reaches the ribbon refresh
                // below.
                object response = RequestHelper.SendGetRequest(url, 100000, "", null, true);
                if (response != null)
                {
                    // The body stream comes from a parameterless method found by name through
                    // reflection on the response's runtime type, and the using block closes it
                    // before the response itself is disposed.
                    using (Stream stream = (Stream)response.GetType().GetMethod(StringTable.GetString2(95480), System.Type.EmptyTypes).Invoke(response, null))
                    {
                        if (stream != null)
                        {
                            // Any exception inside this block, such as a missing key or a
                            // non-numeric value, is swallowed; it stops the rest of the parse, and
                            // tasks already added to the lists stay there.
                            try
                            {
                                StreamReader reader = new StreamReader(stream, Encoding.GetEncoding("UTF-8"));
                                string json = reader.ReadToEnd();

                                Dictionary<string, object> result = JsonConvert.DeserializeObject<Dictionary<string, object>>(json);

                                int code = 0;
                                // Only a code that parses as the integer 200 counts as success;
                                // any other code leaves every list unchanged.
                                if (int.TryParse(result["code"].ToString(), out code) && code == 200)
                                {
                                    // The data value is an array of groups, each re-serialized
                                    // with ToString and parsed again as its own object.
                                    ArrayList groups = JsonConvert.DeserializeObject<ArrayList>(result["data"].ToString());
                                    if (groups != null)
                                    {
                                        foreach (object group in groups)
                                        {
                                            Dictionary<string, object> groupValues = JsonConvert.DeserializeObject<Dictionary<string, object>>(group.ToString());
                                            int groupType = 0;
                                            // A group whose type is not an integer is skipped
                                            // along with all its entries.
                                            if (int.TryParse(groupValues["type"].ToString(), out groupType))
                                            {
                                                ArrayList entries = JsonConvert.DeserializeObject<ArrayList>(groupValues["data"].ToString());
                                                if (entries != null)
                                                {
                                                    foreach (object entry in entries)
                                                    {
                                                        Dictionary<string, object> entryValues = JsonConvert.DeserializeObject<Dictionary<string, object>>(entry.ToString());
                                                        // Each entry's JSON fields are copied into a
                                                        // DownloadTask; ToString on a missing or null field
                                                        // throws and ends the loop through the catch.
                                                        DownloadTask task = new DownloadTask();
                                                        task.Url = entryValues["id"].ToString();
                                                        task.FileName = entryValues["title"].ToString();
                                                        task.Version = entryValues["content"].ToString();
                                                        task.Tag = entryValues["versionName"].ToString();
                                                        task.SavePath = entryValues["version"].ToString();
                                                        task.Title = entryValues["majorVersion"].ToString();
                                                        task.Publisher = entryValues["minorVersion"].ToString();
                                                        // Checksum joins version, majorVersion and
                                                        // minorVersion after a v prefix, with a string-table
                                                        // value between the last two; with 2, 5 and 1 it is
                                                        // v2.5 followed by that value and 1.
                                                        task.Checksum = "v" + entryValues["version"].ToString() + "." + entryValues["majorVersion"].ToString() + StringTable.GetString2(114772) + entryValues["minorVersion"].ToString();
                                                        task.Summary = entryValues["upgradeType"].ToString();
                                                        task.Progress.StrUrl = SettingsLoader.GetLoadText();
                                                        task.Progress.StrMd5 = entryValues["md5"].ToString();
                                                        // FileSize, ResourceId and Rule use Convert.ToInt32,
                                                        // so a non-numeric or out-of-range value throws
                                                        // here.
                                                        task.Progress.FileSize = Convert.ToInt32(entryValues["fileSize"].ToString());
                                                        task.Progress.ResourceId = Convert.ToInt32(entryValues["id"].ToString());
                                                        // The file name from the server is appended to the
                                                        // temp path; a name that leads outside that folder,
                                                        // such as one starting with two dots and a
                                                        // separator, skips the entry before it is added to
                                                        // any list.
                                                        string localFile = Path.GetTempPath() + entryValues["fileName"].ToString();
                                                        if (!IsInsideFolder(Path.GetTempPath(), localFile))
                                                        {
                                                            continue;
                                                        }
                                                        task.Progress.StrLocalFile = localFile;

                                                        task.Progress.Type = Convert.ToString(entryValues["type"]);
                                                        task.Progress.TypeId = Convert.ToString(entryValues["typeId"]);
                                                        task.Progress.Condition = Convert.ToString(entryValues["condition"]);
                                                        task.Progress.PcId = UpdateService.UpdateManager.GetInstance().GetInstallerArgs();
                                                        task.Progress.Rule = Convert.ToInt32(entryValues["rule"].ToString());
                                                        // The group type picks the target list; a type with
                                                        // no case here drops the task.
                                                        switch (groupType)
                                                        {
                                                            case -2:
                                                                GetCachedEntries().Add(task);
                                                                break;
                                                            case -1:
                                                                GetCompletedEntries().Add(task);
                                                                break;
                                                            case 0:
                                                                GetFailedEntries().Add(task);
                                                                break;
                                                            case 1:
                                                                GetPrimaryEntries().Add(task);
                                                                break;
                                                            case 8:
                                                                GetSecondaryEntries().Add(task);
                                                                break;
                                                            case 99:
                                                                GetArchivedEntries().Add(task);
                                                                break;
                                                            case 118:
                                                                GetPendingEntries().Add(task);
                                                                break;

                                                        }
                                                    }
                                                }
                                            }

                                        }

                                    }
                                }
                            }
                            catch (Exception)
                            {

                            }
                        }
                    }
                    ((IDisposable)response).Dispose();
                }
                // The three ribbon refreshes run after every synchronous attempt, whether or not
                // the request or parse succeeded.
                AnimationStore.CurrentAnimation.UpdateRibbon("gifdiy");
                AnimationStore.CurrentAnimation.UpdateRibbon("bg");
                AnimationStore.CurrentAnimation.UpdateRibbon("pro");
            }
            else
            {
                // The delegate wraps this same method, so BeginInvoke with false runs the
                // synchronous branch on another thread and reports to OnAsyncSyncCompleted.
                BoolAsyncHandler handler = new BoolAsyncHandler(RunSync);
                handler.BeginInvoke(false, new AsyncCallback(OnAsyncSyncCompleted), StringTable.GetString2(94696));
            }
        }

        /// <summary>
        /// Returns true only for a path strictly inside folder. GetFullPath resolves relative parts
        /// first, so temp plus ..\x.txt resolves to the parent and fails.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            try
            {
                string baseFull = Path.GetFullPath(folder);
                // The trailing separator stops a sibling like Temp2\x from matching a base of Temp
                // by prefix alone.
                if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    baseFull += Path.DirectorySeparatorChar;
                }
                string full = Path.GetFullPath(path);
                // The strict length test rejects the folder itself, and the prefix test ignores
                // case to match Windows paths.
                return full.Length > baseFull.Length && full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // Paths that GetFullPath cannot resolve, such as ones with invalid characters, are
                // treated as outside.
                return false;
            }
        }

        /// <summary>
        /// Sends the same signed request as RunSync but without the zld pair and to a different
        /// base URL, then answers from featureFlags.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsFeatureEnabled(string key)
        {
            // This method never sets isInitialized, so while it stays false every call sends the
            // request again.
            if (!isInitialized)
            {
                UpdateService.UpdateManager updateManager = UpdateService.UpdateManager.GetInstance();
                if (updateManager.GetInstallerArgs() == "")
                {
                    updateManager.SetInstallerArgs(HardwareIdentifier.GetMachineId());
                }
                string installerArgs = updateManager.GetInstallerArgs();

                string clientId = UpdateService.UpdateManager.GetInstance().ClientId;
                string timestamp = RequestHelper.UnixTimestampString(DateTime.Now);

                string signature = "liveid=";
                string query = "liveid={0}";

                string currentVersion = updateManager.CurrentVersion;
                if (!String.IsNullOrEmpty(currentVersion))
                {
                    signature += String.Format("&aid={0}", currentVersion);
                    query += String.Format("&aid={0}", currentVersion);

                    signature += "&test=";
                    signature += installerArgs;

                    query += String.Format("&liveid={0}", installerArgs);
                }
                else
                {
                    signature += "&test=";
                    signature += installerArgs;
                    query += String.Format("&liveid={0}", installerArgs);
                }

                if (!String.IsNullOrEmpty(clientId))
                {
                    signature += String.Format("&sm={0}", clientId);
                    query += String.Format("&sm={0}", clientId);
                }

                signature += timestamp;

                signature = RequestHelper.ComputeMd5Hex(signature);

                // The base URL comes from SettingsLoader.GetSaveText here, not GetUpdateUrl as in
                // RunSync.
                string url = SettingsLoader.GetSaveText() + query + String.Format("&type=10&RequestName={0}&RequestParam={1}", timestamp, signature);

                object response = RequestHelper.SendGetRequest(url, 100000, "", null, true);
                if (response != null)
                {
                    Stream stream = (Stream)response.GetType().GetMethod(StringTable.GetString2(95480), System.Type.EmptyTypes).Invoke(response, null);
                    if (stream != null)
                    {
                        try
                        {
                            StreamReader reader = new StreamReader(stream, Encoding.GetEncoding("UTF-8"));
                            string json = reader.ReadToEnd();

                            Dictionary<string, object> result = JsonConvert.DeserializeObject<Dictionary<string, object>>(json);

                            int code = 0;
                            // As in RunSync, only a code of 200 is accepted, but here data is one
                            // object of key and value pairs, not an array.
                            if (int.TryParse(result["code"].ToString(), out code) && code == 200)
                            {
                                Dictionary<string, object> flags = JsonConvert.DeserializeObject<Dictionary<string, object>>(result["data"].ToString());
                                if (flags != null)
                                {
                                    foreach (KeyValuePair<string, object> keyValuePair in flags)
                                    {
                                        bool enabled = false;
                                        // Only the VFGIFException key with a value that parses as
                                        // a boolean is stored; all other keys are ignored.
                                        if ((keyValuePair.Key == "VFGIFException") && bool.TryParse(keyValuePair.Value.ToString(), out enabled))
                                        {
                                            // Add throws if the key is already stored, and the
                                            // empty catch then ends the loop, so the earlier value
                                            // stays.
                                            featureFlags.Add("VFGIFException", enabled);
                                        }
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }

            }
            // A key is enabled only if it was stored and its value is true; an absent key, failed
            // request or empty dictionary all give false.
            return featureFlags.Count > 0 && featureFlags.ContainsKey(key) && featureFlags[key];
        }
    }
}
