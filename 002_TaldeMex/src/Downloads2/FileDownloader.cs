using SyvoMex;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using ApiClient;
using App.Animation.Shared;
using CloudTransfer;
using Hashing;
using UpdateService;
using TaldeMex.PAHelperTool.download_helper;

namespace Downloads2
{
    /// <summary>
    /// Each instance is tied to one DownLoadInfo, which DownloadWithMetadata reads and updates, so
    /// an instance is meant for one download record at a time.
    /// </summary>
    internal class FileDownloader
    {


        #region Windows API
        //判断程序是否连接网络的DLL引入
        [DllImport("winInet.dll ")]
        private static extern bool InternetGetConnectedState(ref int connectionDescription, int reservedValue);
        #endregion

        //实例化下载信息类
        private DownLoadInfo mDownLoadInfo = null;

        //bool文件下载停止信息
        private bool bStopDownload = false;

        //wangluo 请求错误信息
        private string strErrMsg = "";

        /// <summary>
        /// Occurs, when download complete async
        /// </summary>
        private AsyncCompletedEventHandler DownloadFileCompleted;

        /// <summary>
        /// Raised after every 1 KB chunk in DownloadWithMetadata and from the finished callback in
        /// DownloadViaRequest; DownloadDirect and DownloadFileStatic never raise it.
        /// </summary>
        private ProgressChangedEventHandler DownloadProgressChanged;

        /// <summary>
        /// Static, so one client is shared by every FileDownloader; it is filled on first use by
        /// GetStorageClient.
        /// </summary>
        private static StorageClient sharedStorageClient;

        //下载协议委托
        public delegate bool DownloadAction(string url, string localFilePath);

        /// <summary>
        /// FileDownLoader类构造函数
        /// </summary>
        public FileDownloader(DownLoadInfo downInfo)
        {
            // Starts with the in-progress message; the download routines overwrite it with a
            // success text, a server message or an exception message.
            strErrMsg = "正在下载";
            mDownLoadInfo = downInfo;


        }

        public void AddCompletedHandler(AsyncCompletedEventHandler handler)
        {
            // The add and remove methods below use the same lock-free pattern: read the current
            // delegate, build the new combined list, and let CompareExchange store it only if the
            // field still holds the value that was read; if another thread changed it meanwhile,
            // the loop retries with the newer value so no concurrent add or remove is lost.
            AsyncCompletedEventHandler current = DownloadFileCompleted;
            AsyncCompletedEventHandler seen;
            do
            {
                seen = current;
                AsyncCompletedEventHandler combined = (AsyncCompletedEventHandler)Delegate.Combine(seen, handler);
                current = Interlocked.CompareExchange(ref DownloadFileCompleted, combined, seen);
            } while (current != seen);
        }

        /// <summary>
        /// Delegate.Remove leaves the list unchanged when the handler was never added, and yields
        /// null when the last handler is removed, which the null checks before raising rely on.
        /// </summary>
        public void RemoveCompletedHandler(AsyncCompletedEventHandler handler)
        {
            AsyncCompletedEventHandler current = DownloadFileCompleted;
            AsyncCompletedEventHandler seen;
            do
            {
                seen = current;
                AsyncCompletedEventHandler remaining = (AsyncCompletedEventHandler)Delegate.Remove(seen, handler);
                current = Interlocked.CompareExchange(ref DownloadFileCompleted, remaining, seen);
            } while (current != seen);
        }

        /// <summary>
        /// Same compare-and-swap loop as AddCompletedHandler, applied to the progress delegate.
        /// </summary>
        public void AddProgressHandler(ProgressChangedEventHandler handler)
        {
            ProgressChangedEventHandler current = DownloadProgressChanged;
            ProgressChangedEventHandler seen;
            do
            {
                seen = current;
                ProgressChangedEventHandler combined = (ProgressChangedEventHandler)Delegate.Combine(seen, handler);
                current = Interlocked.CompareExchange(ref DownloadProgressChanged, combined, seen);
            } while (current != seen);
        }

        /// <summary>
        /// Same compare-and-swap loop as RemoveCompletedHandler, applied to the progress delegate.
        /// </summary>
        public void RemoveProgressHandler(ProgressChangedEventHandler handler)
        {
            ProgressChangedEventHandler current = DownloadProgressChanged;
            ProgressChangedEventHandler seen;
            do
            {
                seen = current;
                ProgressChangedEventHandler remaining = (ProgressChangedEventHandler)Delegate.Remove(seen, handler);
                current = Interlocked.CompareExchange(ref DownloadProgressChanged, remaining, seen);
            } while (current != seen);
        }

        /// <summary>
        /// 文件下载
        /// </summary>
        /// <param name="url"></param>
        /// <param name="localFilePath"></param>
        /// <param name="Async">是否异步下载 false 为下载完成后结束返回结果，true为启动异步是指，立即有返回，但只有true表示下载，区分协议，正确启动后执行一次异步线程，无
        /// 法判断是否下载完成</param>
        /// <returns></returns>
        public bool


            DownloadFile(string url, string localFilePath, bool Async)
        {
            // The target folder is created before the connection check, so it exists even when the
            // call returns false for being offline.
            string localFileDirectory = System.IO.Path.GetDirectoryName(localFilePath);
            PathHelper.DirectoryCreate(localFileDirectory);
            // InternetGetConnectedState writes connection flags into iii, which are not read; only
            // its boolean result decides whether to continue.
            int iii = 0;
            if (!InternetGetConnectedState(ref iii, 0))
            {
                return false;
            }

            int urlType = 0;
            if (url.IndexOf("http://") == 0)
            {
                urlType = 1;
                url = url.Substring("http://".Length, url.Length - "http://".Length);
            }
            else if (url.IndexOf("https://") == 0)
            {
                urlType = 2;
                url = url.Substring("https://".Length, url.Length - "https://".Length);
            }

            // In async mode the method returns true as soon as the work is queued; whether the
            // file actually arrived is only visible later through the completion event and
            // strErrMsg.
            if (Async == true) //处理异步请求，不推荐使用
            {
                DownloadAction d = null;

                if (urlType == 0)
                {
                    d = new DownloadAction(DownloadWithMetadata);
                }
                else if (urlType == 1)
                {
                    d = new DownloadAction(DownloadViaRequest);
                }
                else if (urlType == 2)
                {
                    d = new DownloadAction(DownloadDirect);
                }
                // BeginInvoke runs the chosen routine on a pool thread and calls DownLoadCompleted
                // when it returns; urlType is always 0, 1 or 2 here, so d is always set.
                d.BeginInvoke(url, localFilePath, new AsyncCallback(DownLoadCompleted), "download");//异步

            }
            else //掉用同步模式处理
            {
                bool bResult = false;
                if (urlType == 0)
                {
                    bResult = DownloadWithMetadata(url, localFilePath);
                }
                else if (urlType == 1)
                {
                    bResult = DownloadViaRequest(url, localFilePath);
                }
                else if (urlType == 2)
                {
                    bResult = DownloadDirect(url, localFilePath);
                }

                // The completion event is raised whatever bResult is; success or failure travels
                // only as the message text wrapped in the event's Error, with Cancelled always
                // false.
                if (DownloadFileCompleted != null)
                {
                    System.ComponentModel.AsyncCompletedEventArgs e = new AsyncCompletedEventArgs(new Exception(strErrMsg), false, null);
                    //主要作完成回调函数
                    DownloadFileCompleted(this, e);
                }
                return bResult;
            }


            // Reached only on the async path, after the work has been queued.
            return true;
        }

        /// <summary>
        /// 用于特殊目录文件的下载
        /// </summary>
        /// <param name="urlAddress"></param>
        /// <param name="localFilePath"></param>
        /// <returns></returns>
        public static bool DownloadFileStatic(string urlAddress, string localFilePath)
        {
            string localFileDirectory = System.IO.Path.GetDirectoryName(localFilePath);
            PathHelper.DirectoryCreate(localFileDirectory);

            int iii = 0;
            if (!InternetGetConnectedState(ref iii, 0)) { return false; }

            dynamic webResponse = RequestHelper.SendGetRequest(urlAddress, 50000, "", null, true);
            if (webResponse != null)
            {
                Stream sStream = webResponse.GetResponseStream();
                if (sStream != null)
                {
                    if (File.Exists(localFilePath))
                    {
                        File.Delete(localFilePath);
                    }
                    // FileMode.Create would also truncate an existing file; the delete above just
                    // makes the replacement explicit.
                    FileStream writeStream = new FileStream(localFilePath, FileMode.Create);
                    BinaryWriter bw = new BinaryWriter(writeStream);

                    byte[] nbytes = new byte[1024];

                    int nReadSize = 0;
                    do
                    {
                        // The final Read returns 0 and the matching Write of 0 bytes writes
                        // nothing, so the loop copies exactly the stream's length.
                        nReadSize = sStream.Read(nbytes, 0, nbytes.Length);
                        writeStream.Write(nbytes, 0, nReadSize);
                    } while (nReadSize > 0);

                    // Closing the BinaryWriter also closes writeStream, so the following Close has
                    // nothing left to flush.
                    bw.Close();
                    writeStream.Close();
                    sStream.Close();
                    // Returns true once the file exists, even if it is empty; the content is not
                    // checked.
                    return File.Exists(localFilePath);
                }
            }
            return false;
        }

        //下载完成运行
        private void DownLoadCompleted(IAsyncResult result)
        {
            // The delegate that ran the download is taken from the remoting AsyncResult so
            // EndInvoke can be called on it.
            DownloadAction client = (DownloadAction)((System.Runtime.Remoting.Messaging.AsyncResult)result).AsyncDelegate;
            // The event is raised before EndInvoke, so it carries whatever strErrMsg held when the
            // download routine returned; an exception surfaced by EndInvoke only updates strErrMsg
            // afterwards. The routine's boolean result is not read.
            if (DownloadFileCompleted != null)
            {
                System.ComponentModel.AsyncCompletedEventArgs e = new AsyncCompletedEventArgs(new Exception(strErrMsg), false, null);
                //主要作完成回调函数
                DownloadFileCompleted(this, e);
            }
            try
            {
                client.EndInvoke(result);
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
            }
        }
        /// <summary>
        /// 停止下载
        /// </summary>

        public void CancelDownload()
        {
            bStopDownload = true;
        }

        /// <summary>
        /// Returns false on a non-200 header, a size or MD5 mismatch, cancellation, or any
        /// exception (message in strErrMsg); returns true on a saved file, on an already matching
        /// template file, or when there was no response to read.
        /// </summary>
        public bool DownloadWithMetadata(string remoteFilePath, string localFilePath)
        {
            try
            {
                // GetTempFileName creates an empty file; the body is written there first so
                // localFilePath is replaced only after the size and MD5 checks pass.
                String tempFilePath = Path.GetTempFileName();
                dynamic httpWebRes = RequestHelper.SendGetRequest(remoteFilePath, 50000, "", null, true);

                if (httpWebRes != null)
                {
                    //写入本地文件 
                    Stream ns = httpWebRes.GetResponseStream();

                    //先读取5个字节，读取长度，此时需要关注4k以内
                    byte[] nCmdByteBuf = new byte[5];
                    int totalReadSize = 0;
                    if (ns != null)
                    {
                        // The response starts with a header. Its first 5 bytes are read as text
                        // and, if they parse as an integer, give the length of the JSON that
                        // follows; e.g. "00042" means 42 more bytes of JSON.
                        int rCmdSize = ns.Read(nCmdByteBuf, 0, 5);
                        String cmdDataSize = System.Text.Encoding.UTF8.GetString(nCmdByteBuf);
                        int intCmdSize = 0;
                        //然后读取命令json，并判断是否存在。

                        byte[] nbytes = null;
                        string rCmd = "";
                        // A numeric prefix of N leads to reading exactly N bytes, looping because
                        // one Read may return fewer; an early end of stream stops the loop with
                        // what was read.
                        if (int.TryParse(cmdDataSize, out intCmdSize))
                        {
                            nbytes = new byte[intCmdSize];
                            int size = intCmdSize;
                            rCmdSize = ns.Read(nbytes, 0, intCmdSize);
                            rCmd = System.Text.Encoding.UTF8.GetString(nbytes);
                            while (rCmdSize < size)
                            {
                                int remaining = size - rCmdSize;
                                nbytes = new byte[remaining];
                                int readCount = ns.Read(nbytes, 0, remaining);
                                if (readCount <= 0)
                                {
                                    break;
                                }
                                rCmdSize = rCmdSize + readCount;
                                rCmd = rCmd + System.Text.Encoding.UTF8.GetString(nbytes);
                            }
                        }
                        else
                        {
                            // Without a numeric prefix the 5 bytes are taken as the start of a
                            // fixed-size header and 195 more bytes are read, 200 in total, with
                            // the same short-read loop.
                            int size = 195;
                            //会返回JSON码加服务端目录
                            nbytes = new byte[size];
                            rCmd = cmdDataSize;
                            rCmdSize = ns.Read(nbytes, 0, size);

                            rCmd = rCmd + System.Text.Encoding.UTF8.GetString(nbytes);
                            while (rCmdSize < size)
                            {
                                int remaining = size - rCmdSize;
                                nbytes = new byte[remaining];
                                int readCount = ns.Read(nbytes, 0, remaining);
                                if (readCount <= 0)
                                {
                                    break;
                                }
                                rCmdSize = rCmdSize + readCount;
                                rCmd = rCmd + System.Text.Encoding.UTF8.GetString(nbytes);
                            }
                        }
                        // Header padding is removed: NUL characters and every space, including
                        // spaces inside JSON values, then everything after the last '}'. If there
                        // is no '}', the string becomes empty.
                        rCmd = rCmd.Replace("\0", "");
                        rCmd = rCmd.Replace(" ", "");
                        rCmd = rCmd.Substring(0, rCmd.LastIndexOf("}", StringComparison.Ordinal) + 1);

                        Dictionary<string, object> cmdJSON = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(rCmd);
                        int resultStatus = 0;
                        // Only resultStatus 200 continues; any other value, or one that does not
                        // parse, goes to the else branch that reports resultMessage and returns
                        // false.
                        if (int.TryParse(cmdJSON["resultStatus"].ToString(), out resultStatus) && resultStatus == 200)
                        {
                            if (cmdJSON.ContainsKey("resultData"))
                            {
                                //解析成功
                                Dictionary<string, object> FileJSON = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(cmdJSON["resultData"].ToString());
                                if (FileJSON != null)
                                {
                                    // resourceId and fileSize are converted inside their own try
                                    // blocks, so a missing-format or out-of-range value leaves the
                                    // previous DownLoadInfo value in place rather than failing the
                                    // download.
                                    try
                                    {
                                        if (FileJSON.ContainsKey("resourceId"))
                                        {
                                            mDownLoadInfo.ResourceId = Convert.ToInt32(FileJSON["resourceId"]);
                                        }
                                    }
                                    catch { }
                                    if (FileJSON.ContainsKey("strMd5"))
                                    {
                                        mDownLoadInfo.StrMd5 = FileJSON["strMd5"].ToString();
                                    }
                                    try
                                    {
                                        if (FileJSON.ContainsKey("fileSize"))
                                        {
                                            mDownLoadInfo.FileSize = Convert.ToInt32(FileJSON["fileSize"]);
                                        }
                                    }
                                    catch { }
                                    if (FileJSON.ContainsKey("typeId"))
                                    {
                                        mDownLoadInfo.TypeId = FileJSON["typeId"].ToString();
                                    }
                                    if (FileJSON.ContainsKey("subTypeId"))
                                    {
                                        mDownLoadInfo.SubTypeId = FileJSON["subTypeId"].ToString();
                                    }
                                    // With smallCategoryList, tag gets one entry per list item
                                    // that has strMd5, typeId and subTypeId, keyed by that item's
                                    // strMd5; items lacking any of the three are skipped.
                                    // Dictionary.Add throws on a repeated strMd5, which ends in
                                    // the outer catch and returns false.
                                    if (FileJSON.ContainsKey("smallCategoryList"))
                                    {
                                        mDownLoadInfo.bList = true;
                                        ArrayList arrayList = Newtonsoft.Json.JsonConvert.DeserializeObject<ArrayList>(FileJSON["smallCategoryList"].ToString());
                                        if (arrayList != null)
                                        {
                                            mDownLoadInfo.tag = new Dictionary<string, Dictionary<string, string>>();
                                            foreach (var tagjson in arrayList)
                                            {
                                                Dictionary<string, object> cmdJSON_tag = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(tagjson.ToString());
                                                if (cmdJSON_tag.ContainsKey("strMd5") && cmdJSON_tag.ContainsKey("typeId") && cmdJSON_tag.ContainsKey("subTypeId"))
                                                {
                                                    mDownLoadInfo.tag.Add(cmdJSON_tag["strMd5"].ToString(), new Dictionary<string, string>
                                                        { { "Type",mDownLoadInfo.Type},{"typeId",cmdJSON_tag["typeId"].ToString()},{"subTypeId",cmdJSON_tag["subTypeId"].ToString()}});
                                                }
                                            }


                                        }

                                    }
                                    else
                                    {
                                        // Without a list, tag holds a single entry keyed by the
                                        // file-name part of StrMd5, built from the values just
                                        // read.
                                        mDownLoadInfo.tag = new Dictionary<string, Dictionary<string, string>>()
                                            {{Path.GetFileName(mDownLoadInfo.StrMd5),new Dictionary<string, string>()
                                        {{ "Type",mDownLoadInfo.Type},{"typeId",mDownLoadInfo.TypeId},{"subTypeId",mDownLoadInfo.SubTypeId}}
                                        }};
                                    }
                                }


                            }

                            //如果是模板，区分目录
                            string tempPath = mDownLoadInfo.StrLocalFile;
                            // Templates, except those with Rule 3, are saved under a Template
                            // subfolder next to StrLocalFile; e.g. StrLocalFile "C:\d\x.tmp" with
                            // ResourceId 7 becomes "C:\d\Template\cynevo7.iAnm", and ResourceId 0
                            // uses StrMd5 in place of the number.
                            if (mDownLoadInfo.Type == "Template" && mDownLoadInfo.Rule != 3)
                            {
                                tempPath = Path.GetDirectoryName(tempPath) + "\\" + mDownLoadInfo.Type + "\\cynevo" + (mDownLoadInfo.ResourceId != 0 ? mDownLoadInfo.ResourceId.ToString() : mDownLoadInfo.StrMd5) + ".iAnm";
                                mDownLoadInfo.bClean = false;
                                mDownLoadInfo.StrLocalFile = tempPath;
                                localFilePath = tempPath;
                                // If a template file with the expected MD5 (compared
                                // case-insensitively) already exists, the body is not read at all
                                // and the call reports success.
                                if (File.Exists(tempPath))
                                {
                                    if (String.Compare(FileHashHelper.MD5File(tempPath), mDownLoadInfo.StrMd5, StringComparison.OrdinalIgnoreCase) == 0)
                                    {
                                        //md5相同，则不存文件了
                                        httpWebRes.Close();
                                        ns.Close();
                                        return true;
                                    }
                                }
                            }
                            // The empty temp file is removed so the Append-mode stream below
                            // starts from zero bytes.
                            if (File.Exists(tempFilePath))
                            {
                                File.Delete(tempFilePath);
                            }

                            FileStream writeStream = new FileStream(tempFilePath, System.IO.FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                            nbytes = new byte[1024];

                            int nReadSize = 0;
                            do
                            {

                                nReadSize = ns.Read(nbytes, 0, nbytes.Length);
                                totalReadSize = totalReadSize + nReadSize;
                                writeStream.Write(nbytes, 0, nReadSize);
                                if (DownloadProgressChanged != null)
                                {
                                    // Progress is the share of the header's fileSize read so far;
                                    // e.g. 512 of 2048 bytes gives (int)(0.25 * 100) = 25.
                                    ProgressChangedEventArgs args = new ProgressChangedEventArgs((int)((float)totalReadSize / (float)mDownLoadInfo.FileSize * 100.0f), null);

                                    DownloadProgressChanged(this, args);
                                }

                            } while ((nReadSize > 0) && (!bStopDownload));
                            writeStream.Close();

                            httpWebRes.Close();
                            ns.Close();
                            // A cancelled download returns false without a message and leaves the
                            // partial temp file in place.
                            if (bStopDownload)
                            {
                                return false;
                            }
                            else if (totalReadSize == mDownLoadInfo.FileSize && String.Compare(FileHashHelper.MD5File(tempFilePath), mDownLoadInfo.StrMd5, StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                try
                                {
                                    // A failure to delete the old target is ignored here; if the
                                    // file is still there, File.Move throws and the outer catch
                                    // returns false.
                                    if (File.Exists(localFilePath)) File.Delete(localFilePath);
                                }
                                catch { }
                                File.Move(tempFilePath, localFilePath);
                                strErrMsg = "下载成功";
                            }
                            else
                            {
                                strErrMsg = "文件大小不符合或者文件校验失败";
                                File.Delete(tempFilePath);
                                return false;
                            }
                            // After a successful move the temp path no longer exists, and
                            // File.Delete on a missing file does nothing.
                            File.Delete(tempFilePath);
                        }
                        else
                        {
                            // The server's resultMessage becomes strErrMsg, so the completion
                            // event reports the server's text.
                            strErrMsg = cmdJSON["resultMessage"].ToString();
                            httpWebRes.Close();
                            ns.Close();
                            return false;
                        }
                    }
                }

                // Also returns true when the response or its stream is null. In that case only
                // strErrMsg reports the outcome.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including a malformed header or a missing resultStatus key, ends
                // here with its message in strErrMsg.
                strErrMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 同步Http文件请求
        /// </summary>
        /// <param name="remoteFilePath"></param>
        /// <param name="localFilePath"></param>
        /// <returns></returns>
        public bool


 DownloadViaRequest(string remoteFilePath, string localFilePath)
        {
            try
            {
                string tempFilePath = Path.GetTempFileName();

                // The client is shared across all instances, so the finished handler added below
                // is attached to that shared client.
                StorageClient request = GetStorageClient();
                if (request != null)
                {
                    // 绑定下载完成回调
                    EventHandler onWebResponseHead = new EventHandler((se, ev) =>
                    {
                        // When the client signals it has finished, the progress handlers receive
                        // the client's own tracker value rather than a figure computed here.
                        var e = new ProgressChangedEventArgs(request.GetProgressTracker().GetProgress(), null);
                        if (DownloadProgressChanged != null)
                        {
                            DownloadProgressChanged(this, e);
                        }
                    });
                    request.AddFinishedHandler(onWebResponseHead);

                    return (bool)request.DownloadFile(localFilePath, remoteFilePath);
                }
                else
                {
                    // Set when GetStorageClient yields null, i.e. StorageClient.CreateClient
                    // returned no client.
                    strErrMsg = "网络请求失败";
                    return false;
                }
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }

        }

        /// <summary>
        /// 同步文件请求
        /// </summary>
        /// <param name="url"></param>
        /// <param name="localFilePath"></param>
        /// <returns></returns>
        public bool DownloadDirect(string url, string localFilePath)
        {

            string localFileDirectory = System.IO.Path.GetDirectoryName(localFilePath);
            PathHelper.DirectoryCreate(localFileDirectory);
            int iii = 0;
            // The connection is checked again here because this method can also be called
            // directly, not only through DownloadFile.
            if (!InternetGetConnectedState(ref iii, 0))
            {
                return false;
            }

            dynamic webResponse = RequestHelper.SendGetRequest(url, 50000, "", null, true);
            if (webResponse != null)
            {
                Stream sStream = webResponse.GetResponseStream();
                if (sStream != null)
                {
                    // The existing file is removed first, so a failed copy leaves a partial file
                    // rather than the previous version.
                    if (File.Exists(localFilePath))
                    {
                        File.Delete(localFilePath);
                    }
                    FileStream writeStream = new FileStream(localFilePath, FileMode.Create);
                    BinaryWriter bw = new BinaryWriter(writeStream);

                    byte[] nbytes = new byte[1024];

                    int nReadSize = 0;
                    do
                    {
                        nReadSize = sStream.Read(nbytes, 0, nbytes.Length);
                        writeStream.Write(nbytes, 0, nReadSize);
                    } while (nReadSize > 0);

                    bw.Close();
                    writeStream.Close();
                    sStream.Close();
                    return File.Exists(localFilePath);
                }
            }
            return false;

        }

        /// <summary>
        /// Creates the client on first call and reuses it afterwards; if CreateClient returns null,
        /// nothing is cached and the next call tries again.
        /// </summary>
        private static StorageClient GetStorageClient()
        {
            if (sharedStorageClient != null) return sharedStorageClient;
            sharedStorageClient = StorageClient.CreateClient();
            return sharedStorageClient;
        }

        //获取浏览器URL参数
        public static string GetSendParam(string url, DownLoadInfo info)
        {
            if (url.IndexOf("http://") == 0) return url;
            // The same timestamp is sent as par1 and appended to the hashed string, so both sides
            // of the signature use one value.
            string url_Parameters = RequestHelper.UnixTimestampString(DateTime.Now);

            // strTemp_ResourceIds collects key/value text to be hashed and strTemp_Parameter
            // collects the values to append to the URL; each field below adds to both.
            string strTemp_ResourceIds = "{";
            string strTemp_Parameter = "";
            //序号
            if (info.UserGuide)
            {
                strTemp_ResourceIds = strTemp_ResourceIds + "\"secondCamelCaseKey\":\"value\",";
                strTemp_Parameter = strTemp_Parameter + "_";
            }
            //pcID
            if (!String.IsNullOrEmpty(info.PcId))
            {
                // pcId is written without quotes, so PcId is expected to be numeric text; when
                // UserGuide is set an extra underscore separates it from the guide marker.
                strTemp_ResourceIds = strTemp_ResourceIds + "\"pcId\":";
                strTemp_ResourceIds = strTemp_ResourceIds + info.PcId;
                if (info.UserGuide)
                {
                    strTemp_Parameter = strTemp_Parameter + "_";
                }
                strTemp_Parameter = strTemp_Parameter + string.Format("{0}", info.PcId);
            }
            //模板ID
            if (!String.IsNullOrEmpty(info.ResourceIds))
            {
                // A non-empty ResourceIds list takes precedence and is written as a JSON array;
                // otherwise the single ResourceId is used. E.g. ResourceId 42 with nothing else
                // set gives parameter "_42" and hashed text "{\"resourceId\":42," plus the
                // timestamp.
                strTemp_ResourceIds = strTemp_ResourceIds + string.Format("\"resourceIds\":[{0}],", info.ResourceIds);
                strTemp_Parameter = strTemp_Parameter + string.Format("_{0}", info.ResourceIds);
            }
            else
            {
                strTemp_ResourceIds = strTemp_ResourceIds + string.Format("\"resourceId\":{0},", info.ResourceId);
                strTemp_Parameter = strTemp_Parameter + string.Format("_{0}", info.ResourceId);
            }
            // Templates also carry templateType and an Office version string: "2003" when the
            // current animation targets MSO_2003, "2010" for every other version.
            if (info.Type == "Template")
            {
                strTemp_ResourceIds = strTemp_ResourceIds + string.Format("\"typeId\":{0},", info.templateType);
                strTemp_Parameter = strTemp_Parameter + string.Format("_{0}", info.templateType);

                var verStr = AnimationStore.CurrentAnimation.appVersion == SyvoMex.TaldeMex.AppVersion.MSO_2003 ? "2003" : "2010";
                strTemp_ResourceIds = strTemp_ResourceIds + string.Format("\"appVersion\":\"{0}\",", verStr);
                strTemp_Parameter = strTemp_Parameter + string.Format("_{0}", verStr);
            }

            // The client id from UpdateManager is sent as appSecret only when it is non-empty.
            if (!string.IsNullOrEmpty(UpdateManager.GetInstance().ClientId))
            {
                strTemp_ResourceIds = strTemp_ResourceIds + string.Format("\"appSecret\":\"{0}\",", UpdateManager.GetInstance().ClientId);
                strTemp_Parameter = strTemp_Parameter + string.Format("_{0}", UpdateManager.GetInstance().ClientId);
            }

            // The timestamp is appended after the last field and the whole text is passed to
            // RequestHelper.ComputeMd5Hex; its result becomes par2.
            strTemp_ResourceIds = strTemp_ResourceIds + url_Parameters;
            strTemp_ResourceIds = RequestHelper.ComputeMd5Hex(strTemp_ResourceIds);

            // E.g. url "host/get" with ResourceId 42 and no other fields gives "host/get_42?par1="
            // + timestamp + "&par2=" + the hash.
            return url + strTemp_Parameter + string.Format("?par1={0}&par2={1}", url_Parameters, strTemp_ResourceIds);
        }
    }
}
