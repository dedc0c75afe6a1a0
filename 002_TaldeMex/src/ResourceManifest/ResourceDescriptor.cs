/*
 * Turns one JSON object string into a resource descriptor holding an id, path, hash, MD5 and the
 * raw JSON text it came from. TryParse deserializes the text into a key/value dictionary and
 * copies each expected key that is present. When asked, it lets a second set of keys override
 * path, hash and MD5. It reports success only when both id and path end up non-empty, and hands
 * out the descriptor only in that case.
 */
using ActivityLogging;
using Newtonsoft.Json;
using SyvoMex;
using System;
using System.Collections.Generic;

namespace ResourceManifest
{
    /// <summary>
    /// 资源item
    /// </summary>
    internal class ResourceDescriptor
    {
        /// <summary>
        /// Path, hash and source sit behind explicit get/set methods; source is filled by TryParse
        /// only after a successful parse.
        /// </summary>
        private string path;
        private string hash;
        private string source;

        /// <summary>
        /// 资源Id
        /// </summary>
        public string ResourceId { get; set; }

        /// <summary>
        /// 资源路径
        /// </summary>
        public string GetPath()
        {
            return path;
        }

        public void SetPath(string value)
        {
            path = value;
        }

        public string GetHash()
        {
            return hash;
        }

        public void SetHash(string value)
        {
            hash = value;
        }

        public string GetSource()
        {
            return source;
        }

        public void SetSource(string value)
        {
            source = value;
        }

        /// <summary>
        /// 资源Md5
        /// </summary>
        public string MD5 { get; set; }

        /// <summary>
        /// Descriptor is null unless the returned result is true; backupResourceMd5 enables the
        /// second, overriding set of keys.
        /// </summary>
        internal static BaseResult TryParse(string jsonString, out ResourceDescriptor descriptor, bool backupResourceMd5 = false)
        {
            BaseResult resultModel = null;
            descriptor = null;
            try
            {
                ResourceDescriptor resourceItem = new ResourceDescriptor();
                // Null or empty input skips parsing, so id and path stay null and the result comes
                // out false.
                if (!string.IsNullOrEmpty(jsonString))
                {
                    // A key whose JSON value is null makes ToString throw NullReferenceException,
                    // which the SystemException handler below turns into a failed result.
                    var fields = JsonConvert.DeserializeObject<Dictionary<string, object>>(jsonString);
                    if (fields.ContainsKey(Resources3.StringTable.GetString2(75942)))
                    {
                        resourceItem.ResourceId = fields[Resources3.StringTable.GetString2(75942)].ToString();
                    }
                    if (fields.ContainsKey(Resources3.StringTable.GetString2(131676)))
                    {
                        resourceItem.SetPath(fields[Resources3.StringTable.GetString2(131676)].ToString());
                    }
                    if (fields.ContainsKey(Resources3.StringTable.GetString2(131886)))
                    {
                        resourceItem.SetHash(fields[Resources3.StringTable.GetString2(131886)].ToString());
                    }
                    if (fields.ContainsKey(Resources3.StringTable.GetString2(73062)))
                    {
                        resourceItem.MD5 = fields[Resources3.StringTable.GetString2(73062)].ToString();
                    }
                    // Each override applies only when its key exists and its text is non-empty;
                    // for example, path "a" with an empty backup value stays "a".
                    if (backupResourceMd5)
                    {
                        if (fields.ContainsKey(Resources3.StringTable.GetString2(149064))
                            && !string.IsNullOrEmpty(fields[Resources3.StringTable.GetString2(149064)].ToString()))
                        {
                            resourceItem.SetPath(fields[Resources3.StringTable.GetString2(149064)].ToString());
                        }
                        if (fields.ContainsKey(Resources3.StringTable.GetString2(148090))
                             && !string.IsNullOrEmpty(fields[Resources3.StringTable.GetString2(148090)].ToString()))
                        {
                            resourceItem.SetHash(fields[Resources3.StringTable.GetString2(148090)].ToString());
                        }
                        if (fields.ContainsKey(Resources3.StringTable.GetString2(149088)) && 
                            !string.IsNullOrEmpty(fields[Resources3.StringTable.GetString2(149088)].ToString()))
                        {
                            resourceItem.MD5 = fields[Resources3.StringTable.GetString2(149088)].ToString();
                        }
                    }
                }
                // Hash and MD5 are optional; only id and path decide success.
                bool result = !string.IsNullOrEmpty(resourceItem.ResourceId) && !string.IsNullOrEmpty(resourceItem.GetPath());
                // Relies on BaseResult's explicit conversion from bool.
                resultModel = (BaseResult)result;
                if (result)
                {
                    descriptor = resourceItem;
                    descriptor.SetSource(jsonString);
                }
            }
            catch (SystemException e)
            {
                // The exception is logged before returning, so the caller gets a failed result
                // carrying e.Message instead of an exception.
                XmlActivityLogger.GetInstance().WriteEntry(Resources3.StringTable.GetString2(131972), e.Message, true);
                return new BaseResult(false, e.Message);
            }
            return resultModel;
        }
    }
}
