/*
 * Holds the parameters of one resource download request and builds them from a JSON object string.
 * ParseDownloadInfo reads optional keys, decides where the downloaded file is stored and, for some
 * requests, fills a list of several files. The url, checksum, size and local-path properties all
 * read and write the first entry of that list, so a single-file request and a multi-file one share
 * the same storage. The constructor seeds the list with one empty entry, and GetFirstFileInfo
 * recreates it if it is later emptied or set to null. Clone returns a shallow copy.
 */
using ActivityLogging;
using Newtonsoft.Json;
using PowerPointTools2;
using SyvoMex;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace TaldeMex.PAHelperTool.download_helper
{
    public class DownLoadInfo : ICloneable
    {
        public int ResourceId;
        public string ResourceIds = "";
        public string UserId = "";
        public string PcId = "";
        public bool OnlyCurrentPage;
        public bool UserGuide;
        public bool NewDocument;
        /// <summary>
        /// TypeId, SubTypeId and Type start from a decrypted constant rather than an empty string;
        /// ParseDownloadInfo overwrites only Type, and only when its key is present.
        /// </summary>
        public string TypeId = EncryptionHelperV2.Decrypt(@"E7FSUf9QzzNDKdYEucXfEw==");
        public string SubTypeId = EncryptionHelperV2.Decrypt(@"E7FSUf9QzzNDKdYEucXfEw==");
        public int PackType;
        public string Type = EncryptionHelperV2.Decrypt(@"E7FSUf9QzzNDKdYEucXfEw==");
        public string Condition = "";
        public int Rule;
        public int backGround;
        public int bSingleBorder;
        public string templateType = "";
        public Dictionary<string, Dictionary<string, string>> tag;
        public string content = "";
        public object Tags;

        public string JsContent = "";

        public bool bList;
        public bool bClean = true;
        string downloadMark = "";

        /// <summary>
        /// Entry 0 backs StrUrl, StrMd5, FileSize and StrLocalFile; more than one entry makes
        /// IsMulitFiles true.
        /// </summary>
        List<DownloadFile> fileList = new List<DownloadFile>();
        List<DownloadChildFile> childFileList = new List<DownloadChildFile>();

        public DownLoadInfo()
        {
            // Seeding one entry gives the first-file properties a target before any parsing, so
            // setting StrUrl on a fresh instance does not need to create one.
            fileList.Add(new DownloadFile());
        }

        /// <summary>
        /// Each of these four properties forwards to the first DownloadFile through
        /// GetFirstFileInfo, which may add that entry on first access.
        /// </summary>
        public string StrUrl
        {
            get
            {
                return GetFirstFileInfo().StrUrl;
            }
            set
            {
                GetFirstFileInfo().StrUrl = value;
            }
        }

        public string StrMd5
        {
            get
            {
                return GetFirstFileInfo().StrMd5;
            }
            set
            {
                GetFirstFileInfo().StrMd5 = value;
            }
        }

        public int FileSize
        {
            get
            {
                return GetFirstFileInfo().FileSize;
            }
            set
            {
                GetFirstFileInfo().FileSize = value;
            }
        }

        public string StrLocalFile
        {
            get
            {
                return GetFirstFileInfo().StrLocalFile;
            }
            set
            {
                GetFirstFileInfo().StrLocalFile = value;
            }
        }

        public string DownloadMark
        {
            get
            {
                return downloadMark;
            }
            set
            {
                downloadMark = value;
            }
        }

        public bool IsMulitFiles
        {
            get
            {
                return fileList.Count > 1;
            }
        }

        /// <summary>
        /// Repairs the list before reading it. A null list, possible through the FileList setter,
        /// is replaced. An empty one, possible after the multi-file parse keeps no entries, gets a
        /// blank entry. Index 0 therefore exists whenever it is read.
        /// </summary>
        private DownloadFile GetFirstFileInfo()
        {
            if (fileList == null)
            {
                fileList = new List<DownloadFile>();
            }

            if (fileList.Count <= 0)
            {
                fileList.Add(new DownloadFile());
            }

            return fileList[0];
        }

        /// <summary>
        /// Returns the live list, not a copy, so callers that add or clear entries change what the
        /// first-file properties see; ParseDownloadInfo relies on this when it clears and refills
        /// it.
        /// </summary>
        public List<DownloadFile> FileList
        {
            get
            {
                return fileList;
            }
            set
            {
                fileList = value;
            }
        }

        public List<DownloadChildFile> ChildFileList
        {
            get
            {
                return childFileList;
            }
            set
            {
                childFileList = value;
            }
        }

        /// <summary>
        /// Every key is optional, and a missing key leaves the field default. Null or empty input
        /// yields a default instance with one blank file entry. A SystemException, such as a number
        /// Convert.ToInt32 rejects or a bad local name from GetTempFilePath, sets model to null, is
        /// logged, and returns a failed BaseResult carrying the message.
        /// </summary>
        internal static BaseResult ParseDownloadInfo(string JsContent, out DownLoadInfo model)
        {
            try
            {
                DownLoadInfo downloadInfo = new DownLoadInfo();
                if (!string.IsNullOrEmpty(JsContent))
                {
                    Dictionary<string, object> dicContent = JsonConvert.DeserializeObject<Dictionary<string, object>>(JsContent);
                    if (dicContent.ContainsKey(EncryptionHelperV2.Decrypt(@"wBzeCAJQE0u6WXVXAAcwRw==")))
                    {
                        downloadInfo.StrUrl = dicContent[EncryptionHelperV2.Decrypt(@"wBzeCAJQE0u6WXVXAAcwRw==")].ToString();
                    }
                    if (dicContent.ContainsKey(EncryptionHelperV2.Decrypt(@"Ge9KxbpzOuZ6HaidfhuYHw==")))
                    {
                        downloadInfo.StrMd5 = dicContent[EncryptionHelperV2.Decrypt(@"Ge9KxbpzOuZ6HaidfhuYHw==")].ToString();
                    }
                    if (dicContent.ContainsKey(EncryptionHelperV2.Decrypt(@"l76ducRtN/fN5JCQiqYHOw==")))
                    {
                        // The value is converted through its string form, so both a JSON number
                        // and numeric text such as "1024" parse; a value beyond the Int32 range
                        // throws OverflowException and fails the whole parse.
                        downloadInfo.FileSize = Convert.ToInt32(dicContent[EncryptionHelperV2.Decrypt(@"l76ducRtN/fN5JCQiqYHOw==")].ToString());
                    }
                    if (dicContent.ContainsKey(EncryptionHelperV2.Decrypt(@"F4NZ5VvNAPviml9G4mfRAg==")))
                    {
                        // Convert.ToBoolean on this string accepts only true or false in any
                        // letter case; any other text throws FormatException.
                        downloadInfo.OnlyCurrentPage = Convert.ToBoolean(dicContent[EncryptionHelperV2.Decrypt(@"F4NZ5VvNAPviml9G4mfRAg==")].ToString());
                    }
                    if (dicContent.ContainsKey(EncryptionHelperV2.Decrypt(@"OGHV8FdqM9DKhAJ9OZX3Cw==")))
                    {
                        // The single id takes precedence: the id list is read only when this key
                        // is absent, so at most one of ResourceId and ResourceIds is filled from
                        // the input.
                        downloadInfo.ResourceId = Convert.ToInt32(dicContent[EncryptionHelperV2.Decrypt(@"OGHV8FdqM9DKhAJ9OZX3Cw==")]);
                    }
                    else if (dicContent.ContainsKey(EncryptionHelperV2.Decrypt(@"uYK1C+qX2AX/9Bpfk9jy8g==")))
                    {
                        downloadInfo.ResourceIds = dicContent[EncryptionHelperV2.Decrypt(@"uYK1C+qX2AX/9Bpfk9jy8g==")].ToString();
                    }

                    if (dicContent.ContainsKey(EncryptionHelperV2.Decrypt(@"dAAoliABVSKC8Lg1v+BS5A==")))
                    {
                        downloadInfo.backGround = Convert.ToInt32(dicContent[EncryptionHelperV2.Decrypt(@"dAAoliABVSKC8Lg1v+BS5A==")]);
                    }

                    if (dicContent.ContainsKey(EncryptionHelperV2.Decrypt(@"wfzbHSHk1e++o4wASNIKkw==")))
                    {
                        downloadInfo.bSingleBorder = Convert.ToInt32(dicContent[EncryptionHelperV2.Decrypt(@"wfzbHSHk1e++o4wASNIKkw==")]);
                    }

                    if (dicContent.ContainsKey(EncryptionHelperV2.Decrypt(@"RJ52xw/O3WND7SIPo7l7NQ==")))
                    {
                        downloadInfo.Type = dicContent[EncryptionHelperV2.Decrypt(@"RJ52xw/O3WND7SIPo7l7NQ==")].ToString();
                    }

                    if (dicContent.ContainsKey(EncryptionHelperV2.Decrypt(@"3OS1Anl0cS2I3SejE/4bnQ==")))
                    {
                        downloadInfo.Rule = Convert.ToInt32(dicContent[EncryptionHelperV2.Decrypt(@"3OS1Anl0cS2I3SejE/4bnQ==")]);
                    }

                    // The first matching case decides where the file is stored. This Type with any
                    // Rule except 3 goes to a fresh file under the common data path. Otherwise a
                    // file list, a single local name, or a generated temp path is used, in that
                    // order. Only the list case replaces FileList; the others set the first
                    // entry's path.
                    if (downloadInfo.Type == EncryptionHelperV2.Decrypt(@"BRcL+bissLeLHEdwH888Mw==") && downloadInfo.Rule != 3)
                    {
                        string strAppData = PowerPointHelpers.GetInstance().GetCommonDataPath() + EncryptionHelperV2.Decrypt(@"kWXrLwGXqMwreGl6QFgljw==");
                        PathHelper.DirectoryCreate(strAppData);
                        // Appending DateTime.Now.Ticks gives a name that differs between calls, so
                        // repeated downloads of this kind do not land in one file.
                        downloadInfo.StrLocalFile = strAppData + EncryptionHelperV2.Decrypt(@"FrLF/5Byb7MnOMh58Y37KQ==") + DateTime.Now.Ticks.ToString();
                    }
                    else if (dicContent.ContainsKey(EncryptionHelperV2.Decrypt(@"DP43QYPfJF/Hvq+zebO7Rg==")))
                    {
                        // The list value is turned back into text and parsed again into an
                        // ArrayList, and each element goes through the same round trip into a
                        // dictionary.
                        ArrayList array = JsonConvert.DeserializeObject<ArrayList>(dicContent[EncryptionHelperV2.Decrypt(@"DP43QYPfJF/Hvq+zebO7Rg==")].ToString());
                        if (array != null)
                        {
                            List<DownloadFile> listFile = downloadInfo.FileList;
                            // Clearing drops the constructor's blank entry so the list holds only
                            // parsed files; if no element qualifies, the list stays empty until
                            // GetFirstFileInfo adds a blank one.
                            listFile.Clear();
                            foreach (object jo in array)
                            {
                                Dictionary<string, object> dicSubContent = JsonConvert.DeserializeObject<Dictionary<string, object>>(jo.ToString());
                                // Elements lacking either the url key or the local-name key are
                                // skipped silently instead of failing the parse.
                                if (dicSubContent != null && dicSubContent.ContainsKey(EncryptionHelperV2.Decrypt(@"wBzeCAJQE0u6WXVXAAcwRw==")) && dicSubContent.ContainsKey(EncryptionHelperV2.Decrypt(@"gRE6CG7RWuWbB4u0ZLUji3XAJIsNCX4m4fFI+vBaPzE=")))
                                {
                                    DownloadFile file = new DownloadFile();
                                    file.StrUrl = dicSubContent[EncryptionHelperV2.Decrypt(@"wBzeCAJQE0u6WXVXAAcwRw==")].ToString();
                                    if (dicSubContent.ContainsKey(EncryptionHelperV2.Decrypt(@"gRE6CG7RWuWbB4u0ZLUji3XAJIsNCX4m4fFI+vBaPzE=")))
                                    {
                                        // GetTempFilePath throws for a name that resolves outside
                                        // the temp directory, which aborts the whole parse through
                                        // the catch below.
                                        file.StrLocalFile = GetTempFilePath(dicSubContent[EncryptionHelperV2.Decrypt(@"gRE6CG7RWuWbB4u0ZLUji3XAJIsNCX4m4fFI+vBaPzE=")].ToString());
                                    }
                                    else
                                    {
                                        file.StrLocalFile = Path.GetTempPath() + DateTime.Now.Ticks.ToString();
                                    }

                                    if (dicSubContent.ContainsKey(EncryptionHelperV2.Decrypt(@"Ge9KxbpzOuZ6HaidfhuYHw==")))
                                    {
                                        file.StrMd5 = dicSubContent[EncryptionHelperV2.Decrypt(@"Ge9KxbpzOuZ6HaidfhuYHw==")].ToString();
                                    }

                                    if (dicSubContent.ContainsKey(EncryptionHelperV2.Decrypt(@"l76ducRtN/fN5JCQiqYHOw==")))
                                    {
                                        file.FileSize = Convert.ToInt32(dicSubContent[EncryptionHelperV2.Decrypt(@"l76ducRtN/fN5JCQiqYHOw==")].ToString());
                                    }

                                    listFile.Add(file);
                                }
                            }
                        }
                    }
                    else if (dicContent.ContainsKey(EncryptionHelperV2.Decrypt(@"gRE6CG7RWuWbB4u0ZLUji3XAJIsNCX4m4fFI+vBaPzE=")))
                    {
                        downloadInfo.StrLocalFile = GetTempFilePath(dicContent[EncryptionHelperV2.Decrypt(@"gRE6CG7RWuWbB4u0ZLUji3XAJIsNCX4m4fFI+vBaPzE=")].ToString());
                    }
                    else
                    {
                        downloadInfo.StrLocalFile = Path.GetTempPath() + DateTime.Now.Ticks.ToString();
                    }

                    // Condition, templateType and Tags are read whichever storage case was taken
                    // above.
                    if (dicContent.ContainsKey(EncryptionHelperV2.Decrypt(@"NZm37oS8GKJL/Nrdf33aNShtcocGvSrQF7eAAra+DSk=")))
                    {
                        downloadInfo.Condition = dicContent[EncryptionHelperV2.Decrypt(@"NZm37oS8GKJL/Nrdf33aNShtcocGvSrQF7eAAra+DSk=")].ToString();
                    }

                    if (dicContent.ContainsKey(EncryptionHelperV2.Decrypt(@"C1f5Txiruk0SQBTutlFD8g==")))
                    {
                        downloadInfo.templateType = dicContent[EncryptionHelperV2.Decrypt(@"C1f5Txiruk0SQBTutlFD8g==")].ToString();
                    }

                    if (dicContent.ContainsKey(EncryptionHelperV2.Decrypt(@"Z76lz857FkGlQp/w/eBG6g==")))
                    {
                        // Tags keeps the raw deserialised value, not a string; for a nested JSON
                        // object or array this is a Json.NET token rather than a dictionary.
                        downloadInfo.Tags = dicContent[EncryptionHelperV2.Decrypt(@"Z76lz857FkGlQp/w/eBG6g==")];
                    }
                }

                model = downloadInfo;
                // The raw input is kept on the result, even when it was null or empty and nothing
                // was parsed.
                model.JsContent = JsContent;
            }
            catch (SystemException ex)
            {
                model = null;
                XmlActivityLogger.GetInstance().WriteEntry(EncryptionHelperV2.Decrypt(@"enHSjdnNllTdMRHaCmfcq4pa/V/jWFxNvb7WzDXt2mx0nQ=="), ex.Message, true);
                return new BaseResult(false, ex.Message);
            }

            // The bool becomes a successful BaseResult through a conversion that type defines.
            return true;
        }

        /// <summary>
        /// Combines fileName with the temp directory, normalises the result and rejects any path
        /// not starting with that directory, ignoring case. With a temp path of C:\Temp\, "a.pptx"
        /// gives C:\Temp\a.pptx, while "..\x.pptx" resolves to C:\x.pptx and throws
        /// ArgumentException. An absolute fileName replaces the base in Path.Combine and passes
        /// only if it lies under the temp directory.
        /// </summary>
        private static string GetTempFilePath(string fileName)
        {
            string basePath = Path.GetFullPath(Path.GetTempPath());
            string fullPath = Path.GetFullPath(Path.Combine(basePath, fileName));
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Invalid local file name: " + fileName);
            }
            return fullPath;
        }

        /// <summary>
        /// MemberwiseClone copies fields shallowly: the clone shares fileList, childFileList, tag
        /// and Tags with the original, so editing a file entry through one is visible through the
        /// other.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
