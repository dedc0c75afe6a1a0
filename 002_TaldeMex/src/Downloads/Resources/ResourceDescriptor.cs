/*
 * Builds a resource record from a JSON object and turns it into download details. TryParse copies
 * selected keys from the JSON into the private fields through the setters. It accepts the record
 * only when both the id and the file name are non-empty, and then stores the whole JSON string as
 * the source. GetDownloadInfo passes that stored source to DownLoadInfo.ParseDownloadInfo and adds
 * machine and user identifiers taken from UpdateManager. It therefore relies on a descriptor from
 * a successful TryParse, or on one whose source was set by hand.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using TaldeMex.PAHelperTool.download_helper;
using SyvoMex;
using ActivityLogging;
using Resources3;

namespace Downloads.Resources
{
    class ResourceDescriptor
    {
        private string resourceId;

        private string fileName;

        private string url;

        /// <summary>
        /// Holds the complete JSON text given to TryParse, set only when parsing succeeds;
        /// GetDownloadInfo reads this back instead of the other fields.
        /// </summary>
        private string source;

        private string md5;

        private string type;

        private string label;

        public string ResourceId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.resourceId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.resourceId = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetFileName()
        {
            return this.fileName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetFileName(string value)
        {
            this.fileName = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetUrl()
        {
            return this.url;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetUrl(string value)
        {
            this.url = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetSource()
        {
            return this.source;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetSource(string value)
        {
            this.source = value;
        }

        public string MD5
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.md5;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.md5 = value;
            }
        }

        public string Type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.type;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.type = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetLabel()
        {
            return this.label;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetLabel(string value)
        {
            this.label = value;
        }

        /// <summary>
        /// Returns a false result with a null descriptor for null or empty input, and for any
        /// object that lacks a non-empty id or file name. Each value is stored through ToString, so
        /// a numeric JSON id such as 42 becomes the string "42".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static BaseResult TryParse(string json, out ResourceDescriptor descriptor)
        {
            BaseResult result = (BaseResult)false;
            descriptor = null;

            try
            {
                ResourceDescriptor parsed = new ResourceDescriptor();
                if (!(string.IsNullOrEmpty(json)))
                {
                    // A JSON literal null yields a null dictionary, so the ContainsKey below
                    // throws NullReferenceException, which the SystemException filter catches;
                    // malformed text raises a JsonException that is caught the same way.
                    Dictionary<string, object> dictionary = JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
                    if (dictionary.ContainsKey(StringTable.GetString2(75942)))
                    {
                        parsed.ResourceId = dictionary[StringTable.GetString2(75942)].ToString();
                    }

                    if (dictionary.ContainsKey(StringTable.GetString2(131676)))
                    {
                        parsed.SetFileName(dictionary[StringTable.GetString2(131676)].ToString());
                    }

                    if (dictionary.ContainsKey(StringTable.GetString2(131886)))
                    {
                        parsed.SetUrl(dictionary[StringTable.GetString2(131886)].ToString());
                    }

                    if (dictionary.ContainsKey(StringTable.GetString2(73062)))
                    {
                        parsed.MD5 = dictionary[StringTable.GetString2(73062)].ToString();
                    }

                    if (dictionary.ContainsKey(StringTable.GetString2(131832)))
                    {
                        parsed.SetLabel(dictionary[StringTable.GetString2(131832)].ToString());
                    }

                    if (dictionary.ContainsKey(StringTable.GetString2(73878)))
                    {
                        parsed.Type = dictionary[StringTable.GetString2(73878)].ToString();
                    }
                }

                // Only the id and file name decide success; url, MD5, label and type may all be
                // absent.
                result = (BaseResult)(!string.IsNullOrEmpty(parsed.ResourceId) && !string.IsNullOrEmpty(parsed.GetFileName()));
                if ((bool)result)
                {
                    descriptor = parsed;
                    // The source is recorded only after the checks pass, so a caller never
                    // receives a descriptor that failed validation.
                    descriptor.SetSource(json);
                }
            }
            catch (Exception ex) when (ex is SystemException || ex is JsonException)
            {
                // Failures are logged and returned as a false result carrying the exception
                // message rather than propagating; descriptor stays null because it was cleared
                // before the try.
                XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(131972), ex.Message, true);
                return new BaseResult(false, ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Returns null when the stored source cannot be parsed into download details; otherwise it
        /// fills in the machine identifier and, where found, a user identifier.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal DownLoadInfo GetDownloadInfo()
        {
            DownLoadInfo downLoadInfo;
            // Download details are rebuilt from the raw JSON kept by ParseDownloadInfo, not from the parsed
            // fields, so any field changed through the setters after parsing does not reach the
            // result.
            if ((bool)DownLoadInfo.ParseDownloadInfo(this.GetSource(), out downLoadInfo))
            {
                downLoadInfo.PcId = UpdateService.UpdateManager.GetInstance().GetInstallerArgs();
                // A non-empty ClientId takes priority; the status-text fallback is used only when
                // ClientId is null or empty.
                if (!string.IsNullOrEmpty(UpdateService.UpdateManager.GetInstance().ClientId))
                {
                    downLoadInfo.UserId = UpdateService.UpdateManager.GetInstance().ClientId.ToString();
                }
                else
                {
                    // The status text holds JSON nested inside strings: one key's value must equal
                    // an expected string, another key's value is itself a JSON string, and a value
                    // inside that is again a JSON string holding the user id. Lookups use the
                    // indexer and nothing here catches, so a missing key raises
                    // KeyNotFoundException to the caller; when the match fails, UserId keeps
                    // whatever ParseDownloadInfo set.
                    string text = UpdateService.UpdateManager.GetInstance().GetStatusText();
                    if (!string.IsNullOrEmpty(text))
                    {
                        Dictionary<string, object> dictionary = JsonConvert.DeserializeObject<Dictionary<string, object>>(text);
                        if (dictionary[StringTable.GetString2(113378)].ToString() == StringTable.GetString2(113394))
                        {
                            Dictionary<string, object> dictionary2 = JsonConvert.DeserializeObject<Dictionary<string, object>>(dictionary[StringTable.GetString2(73804)].ToString());
                            if (dictionary2 != null)
                            {
                                Dictionary<string, object> dictionary3 = JsonConvert.DeserializeObject<Dictionary<string, object>>(dictionary2[StringTable.GetString2(113412)].ToString());
                                if (dictionary3 != null)
                                {
                                    downLoadInfo.UserId = dictionary3[StringTable.GetString2(113462)].ToString();
                                }
                            }
                        }
                    }
                }

                return downLoadInfo;
            }

            // Reached only when ParseDownloadInfo reports failure.
            return null;
        }
    }
}
