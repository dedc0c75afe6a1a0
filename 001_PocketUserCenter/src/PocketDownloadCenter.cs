/*
 * Fetches files from a configurable download server into a local download folder. A single
 * instance is created by a static field initializer. It loads the server base address and the
 * local folder from the current user's registry, writes defaults when they are missing, and
 * creates the folder. CheckServerNotify runs the server notice check on a thread-pool thread: it
 * fetches an XML notice list, can trigger an update check, and stores a web notice for later
 * display. The DownLoadFile overloads turn a request into a URL and a local file, then hand the
 * transfer to a new WebDownloadTool.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Xml;
using Ionic.Zip;

namespace PocketUserCenter
{
    class PocketDownloadCenter
    {
        /// <summary>
        /// DownLoadFile handles only Down_AnimPreview, Down_CustomData and Down_DirectData; the
        /// other two values make it return S_FAILED.
        /// </summary>
        public enum DownLoadType
        {
            
            Down_ServerNotify = 0,
            Down_UpdateNotify = 1, 
            Down_AnimPreview = 2,
            Down_CustomData = 3,
            Down_DirectData = 4
        }
        /// <summary>
        /// When true, CheckServer returns at once without any network access; it starts out false
        /// here.
        /// </summary>
        private bool  SkipServerCheck = false;
        /// <summary>
        /// The constructor is private and this is the only instance, so the registry reads and the
        /// folder creation happen once per process.
        /// </summary>
        static PocketDownloadCenter updateTool = new PocketDownloadCenter();
        public static PocketDownloadCenter GetInstance() { return updateTool; }
        private string serverPath = "";
        private string defaultLocalPath = "";
        /// <summary>
        /// Each setting is read from the registry when present; otherwise the default is written
        /// back. The first run therefore stores the defaults, and later runs, or edits to the
        /// registry, decide the values.
        /// </summary>
        private PocketDownloadCenter()
        {
            RegistryHelper rHelp = RegistryHelper.GetInstance();
            if (!rHelp.IsRegistryKeyExist(Registry.CurrentUser, "SOFTWARE\\GARVAZA Studio\\TaldeMex\\GlobleConfig\\DownloadCenter"))
                rHelp.CreateRegistryKey(Registry.CurrentUser, "SOFTWARE\\GARVAZA Studio\\TaldeMex\\GlobleConfig\\DownloadCenter");
            if (rHelp.IsRegeditDataExit(Registry.CurrentUser, "SOFTWARE\\GARVAZA Studio\\TaldeMex\\GlobleConfig\\DownloadCenter", "ServerPath"))
                serverPath = rHelp.GetRegistryData(Registry.CurrentUser, "SOFTWARE\\GARVAZA Studio\\TaldeMex\\GlobleConfig\\DownloadCenter", "ServerPath");
            else
            {
                serverPath = "http://www.download-host.example";     //***** Server Path
                rHelp.SetRegistryData(Registry.CurrentUser, "SOFTWARE\\GARVAZA Studio\\TaldeMex\\GlobleConfig\\DownloadCenter", "ServerPath", serverPath, RegistryValueKind.String);
            }
            if (rHelp.IsRegeditDataExit(Registry.CurrentUser, "SOFTWARE\\GARVAZA Studio\\TaldeMex\\GlobleConfig\\DownloadCenter", "LocalDownPath"))
                defaultLocalPath = rHelp.GetRegistryData(Registry.CurrentUser, "SOFTWARE\\GARVAZA Studio\\TaldeMex\\GlobleConfig\\DownloadCenter", "LocalDownPath");
            else
            {
                defaultLocalPath = GlobalConfignation.GetInstance().GetApplicationDataPath() + "\\DownLoad";
                rHelp.SetRegistryData(Registry.CurrentUser, "SOFTWARE\\GARVAZA Studio\\TaldeMex\\GlobleConfig\\DownloadCenter", "LocalDownPath", defaultLocalPath, RegistryValueKind.String);
            }
            // Creating the folder here lets every path built from defaultLocalPath be written
            // without further checks.
            if (!System.IO.Directory.Exists(defaultLocalPath))
                System.IO.Directory.CreateDirectory(defaultLocalPath);   
        }
        public string GetServerPath() { return serverPath; }
        public string GetLocalDownPath() { return defaultLocalPath; }

        #region MyRegion
        private delegate void AsyHandler();
       
        /// <summary>
        /// Completion callback for CheckServerNotify. It recovers the delegate from the AsyncResult
        /// and calls EndInvoke, which each BeginInvoke needs in order to release its resources.
        /// CheckServer catches its own exceptions, so EndInvoke has nothing to rethrow.
        /// </summary>
        private void CallbackMeyhod(IAsyncResult result)
        {
            // [1]. 获取返回状态
       
            System.Runtime.Remoting.Messaging.AsyncResult async = 
                (System.Runtime.Remoting.Messaging.AsyncResult)result;
            AsyHandler del = (AsyHandler)async.AsyncDelegate;

            // [2]: 异步方法完成执行，返回执行结果.
            del.EndInvoke(result);  // 可防止资源泄漏。
        }

        
        /// <summary>
        /// Runs off the UI thread. It returns quietly when skipped, when offline, or when the
        /// notice file cannot be fetched. The catch below drops every other error, including an
        /// InvalidCastException when the root has a child that is not an element, and that ends the
        /// whole check.
        /// </summary>
        private void CheckServer()
        {

            if (SkipServerCheck)
                return;
            try
            {
                if (!WebDownloadTool.IsConectInternet())
                    return;


                var addressName = serverPath + "/notify/panotify.pa";
                WebDownloadTool downTool = new WebDownloadTool();


                // openStream buffers the whole response and returns null on any request failure;
                // null is the only failure sign checked here.
                Stream notifyStream = downTool.openStream(addressName);
                HRESULT state = notifyStream != null ? HRESULT.S_OK : HRESULT.S_FAILED;

                if (state == HRESULT.S_OK)
                {
                    PocketXmlDocument doc = new PocketXmlDocument();
                    doc.Load(notifyStream);
                    if (doc != null)
                    {
                        state = doc.DocumentElement.ChildNodes.Count > 0 ? HRESULT.S_OK : HRESULT.S_FAILED;
                        bool showNotifyWindow = false;
                        string url = "";
                        string notifyid = "";
                        // Children are handled in document order; elements without a type
                        // attribute, or with any other type, are ignored.
                        foreach (XmlElement el in doc.DocumentElement.ChildNodes)
                        {
                            if (el.HasAttribute("type"))
                            {
                                string elType = el.GetAttribute("type");
                                if (elType == "update")//自动更新
                                {
                                    // Example: versionId 2.1 with forceUpdate set and
                                    // releasePushId 7 gives the cached id 2.1.7. Without
                                    // forceUpdate, or with an empty push id, it stays 2.1. The
                                    // forced update check runs even when no local version info
                                    // exists.
                                    var l = PocketUpdateOption.GetInstance().GetLocalVersionInfo();
                                    if (l != null)
                                    {
                                        var id = l.versionId;
                                        if (l.forceUpdate && l.releasePushId != "")
                                        {
                                            id = id + "." + l.releasePushId;
                                        }
                                        GlobalConfignation.GetInstance().ResetCatchVersionID(id);

                                    }
                                    PocketUpdateOption.GetInstance().ForceUpdateCheck();
                                }
                                else if (elType == "webnotify")
                                {
                                    var id = el.GetAttribute("id");
                                    // A notice whose id is already stored is suppressed for 24
                                    // hours from the stored time. Duration() makes the gap
                                    // absolute, so a stored time 10 hours ahead of now suppresses
                                    // just like one 10 hours ago. Suppression also clears a flag
                                    // set by an earlier notice, so only a later unsuppressed
                                    // notice can still lead to a save.
                                    if (id == GlobalConfignation.GetInstance().NotifyId)
                                    {
                                        var time = GlobalConfignation.GetInstance().NotifyTime;
                                        TimeSpan ts = new TimeSpan(System.DateTime.Now.Ticks);
                                        TimeSpan ot = new TimeSpan(time.Ticks);
                                        var tt= ts.Subtract(ot).Duration();
                                        if (tt.TotalHours < 24)
                                        {
                                            showNotifyWindow = false;
                                            continue;
                                        }
                                    }
                                    // A new id, or an old one past 24 hours, replaces any earlier
                                    // candidate, so the last such notice in the file wins.
                                    showNotifyWindow = true;
                                    notifyid = id;
                                    url = el.GetAttribute("url");
                                }
                            }
                        }
                         // SaveNotify is reached only when a notice with a non-empty id and url is
                         // still the candidate after the loop.
                         if (showNotifyWindow && notifyid != "" && url != "")
                        {
                            GlobalConfignation.GetInstance().SaveNotify(notifyid, url, true);
                        }
          
                    }
                }

            }
            catch
            {

            }
        }
        #endregion
        /// <summary>
        /// S_OK only means the check was queued, not that it ran or found anything. Its results
        /// appear through GlobalConfignation and PocketUpdateOption.
        /// </summary>
        public HRESULT CheckServerNotify()
        {
            AsyHandler Temphand = new AsyHandler(CheckServer);
            Temphand.BeginInvoke(new AsyncCallback(CallbackMeyhod), "AsycState:OK");
            return HRESULT.S_OK;
        }
        /// <summary>
        /// For every type but Down_DirectData, localPath is cleared and then set to a fixed target
        /// file, so callers get the path back through the ref parameter. Each handled case starts a
        /// transfer and returns S_OK without looking at its result; completion reaches the caller
        /// only through downCall. Down_AnimPreview and Down_CustomData call downCall.Invoke
        /// directly and so need a non-null downCall, while Down_DirectData accepts null.
        /// </summary>
        public HRESULT DownLoadFile(DownLoadType type, ref string localPath,DownloadFileCompleted downCall,String onlinePath="")
        {
            if(type!=DownLoadType.Down_DirectData)
                localPath = "";
            switch (type)
            {
                case DownLoadType.Down_AnimPreview:
                    {
                        string URLAddress = serverPath + "/static/onlineResource/AnimPreview.pa";
                        localPath = defaultLocalPath + "\\AnimPreview.pa";
                        WebDownloadTool downTool = new WebDownloadTool();
                        downTool.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(downCall.Invoke);
                        downTool.DownloadFile(URLAddress, localPath,true);
                     
                        return HRESULT.S_OK;
                    }
                case DownLoadType.Down_CustomData:
                    {
                        localPath = defaultLocalPath + "\\pocketlib.pa";
                        WebDownloadTool downTool = new WebDownloadTool();
                        downTool.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(downCall.Invoke);
                        // The same pocketlib.pa name is used for any onlinePath, so a second
                        // custom download replaces the first file.
                        downTool.DownloadFile(onlinePath, localPath, true);
                        return HRESULT.S_OK;
                    }
                case DownLoadType.Down_DirectData:
                    {
                        WebDownloadTool downTool = new WebDownloadTool();
                        if (downCall != null)
                            downTool.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(downCall.Invoke);
                        downTool.DownloadFile(onlinePath, localPath, true);
                        return HRESULT.S_OK;
                    }
            }
           
            return HRESULT.S_FAILED;
        }
        /// <summary>
        /// A path containing www or http is used as given; anything else is appended to serverPath.
        /// For example, /files/a.zip becomes serverPath/files/a.zip and, with no localPath, is
        /// saved as a.zip in the default folder. S_FAILED comes back only when
        /// WebDownloadTool.DownloadFile returns false, and by default the download is synchronous.
        /// </summary>
        public HRESULT DownLoadFile(string path ,string localPath="",bool async=false)
        {
            string fileUserPath = path.Contains("www")||path.Contains("http") ? path : serverPath + path;
            string localFile = localPath != "" ? localPath : defaultLocalPath + "\\" + System.IO.Path.GetFileName(fileUserPath);
            #region 在线下载
            WebDownloadTool downTool = new WebDownloadTool();
            if (!downTool.DownloadFile(fileUserPath, localFile, async))
                return HRESULT.S_FAILED;
         
            #endregion
            return HRESULT.S_OK;
        }
        /// <summary>
        /// The parameter serverPath hides the field and must be an absolute URL. With a 3-second
        /// timeout, true is returned only after the body is copied to localPath. A ContentLength of
        /// 0 gives false without creating the file, while an unknown length (-1) still writes it.
        /// Any exception gives false.
        /// </summary>
        private Boolean DownloadFile(string serverPath, String localPath)
        {
            bool Value = false;
            try
            {
                Uri httpUrl;
                httpUrl = new Uri(serverPath, System.UriKind.Absolute);
                //HttpWebRequest类继承于WebRequest,并没有自己的构造函数，需通过
                //WebRequest的Creat方法建立，并进行强制的类型转换
                System.Net.HttpWebRequest httpReq = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.CreateDefault(httpUrl);
                httpReq.Timeout = 3000;
                httpReq.Method = "GET";
                //获取服务器端的响应内容       
                using (System.Net.HttpWebResponse httpResp = (System.Net.HttpWebResponse)httpReq.GetResponse())
                {
                    //读取下载文件
                    using (Stream nStream = httpResp.GetResponseStream())
                    {
                        if (httpResp.ContentLength != 0)
                        {
                            using (FileStream fs = System.IO.File.Create(localPath))
                            {
                                nStream.CopyTo(fs);
                            }
                            Value = true;
                        }
                        else
                        {
                            Value = false;
                        }
                    }
                }
            }
            catch
            {
            }
            return Value;
        }
     

    }
}
