/*
 * Downloads a URL to a local file, either blocking or asynchronously, through one shared
 * WebClient, and can also read a URL's response body into a memory stream. Each public download
 * path first checks connectivity through the WinINet InternetGetConnectedState call, and if the
 * machine is offline it shows a message box and gives up. A Stopwatch times the transfer. The
 * blocking path starts and stops it around the call, while the async path starts it on the first
 * progress event and stops it on a completion that was not cancelled. Client progress and
 * completion events are forwarded to this class's own events.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.IO;
using System.Net.NetworkInformation;
using System.Diagnostics;


namespace PocketUserCenter
{
    class WebDownloadTool
    {
        /// <summary>
        /// Written only after a blocking download returns or an async one completes without
        /// cancellation, so read it at those points.
        /// </summary>
        public TimeSpan DownloadTime { get; set; }
        /// <summary>
        /// 采用调制解调器上网。
        /// </summary>
        private const int INTERNET_CONNECTION_MODEM = 1;
        /// <summary>
        /// 采用局域网上网。
        /// </summary>
        private const int INTERNET_CONNECTION_LAN = 2;
        /// <summary>
        /// 采用代理上网。
        /// </summary>
        private const int INTERNET_CONNECTION_PROXY = 4;
        /// <summary>
        /// MODEM繁忙。
        /// </summary>
        private const int INTERNET_CONNECTION_MODEM_BUSY = 8;
//判断互联网连接状态
[DllImport("winInet.dll ", EntryPoint = "InternetGetConnectedState")]
        
        private static extern bool InternetGetConnectedState(ref int dwFlag, int dwReserved);
        
        /// <summary>
        /// DownloadFile swaps this for a fresh instance when it finds the old one busy, and any
        /// handlers attached to the old instance stay with it.
        /// </summary>
        WebClient webClient=new WebClient();
        Stopwatch sw = new Stopwatch();
        public event AsyncCompletedEventHandler DownloadFileCompleted;
        public event DownloadProgressChangedEventHandler DownloadProgressChanged;
        /// <summary>
        /// Returns true once a blocking transfer finishes or an async one has merely started.
        /// Returns false when offline or when a SystemException is thrown, such as a malformed URL
        /// rejected by new Uri.
        /// </summary>
        public Boolean DownloadFile(string strUrl, string localStr, bool async)
        {
            try
            {
                if (!IsConectInternet())
                {
                    PocketMessageBox.ShowMessageBox("无法连接网络，下载失败！", "口袋提示", PocketMessageBox.MessageType.MSG_No, true);
                  
                    return false;
                }

                // WebClient rejects a new operation while busy, so the old transfer is cancelled
                // and a new client takes its place. The old client can still raise its cancelled
                // completion through the forwarded event.
                if (webClient.IsBusy)
                {
                    webClient.CancelAsync();
                    webClient = new WebClient();
                }
                if (async)
                {
                    // Removing each handler before adding it keeps exactly one subscription per
                    // handler, so each event is forwarded once even when the same client serves
                    // many calls.
                    webClient.DownloadProgressChanged -= new DownloadProgressChangedEventHandler(OnDownloadFileProgressChanged);
                    webClient.DownloadFileCompleted -= new System.ComponentModel.AsyncCompletedEventHandler(OnDownloadFileCompleted);
                    webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(OnDownloadFileProgressChanged);
                    webClient.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(OnDownloadFileCompleted);
                    webClient.DownloadFileAsync(new Uri(strUrl), localStr);
                   
                }
                else
                {
                    sw.Start();
                    webClient.DownloadFile(strUrl, localStr);
                    sw.Stop();
                    DownloadTime = sw.Elapsed;
                }

            }
            catch (SystemException e)
            {
                return false;

            }
             return true;
        }
        private void OnDownloadFileProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            try
            {
                // Timing starts when the first progress report arrives rather than when the
                // request is issued.
                if (!sw.IsRunning)
                    sw.Start();
                if(DownloadProgressChanged!=null)
                    DownloadProgressChanged(sender, e);
            }
            catch { }
        }
        private void OnDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            try
            {
                // On cancellation the stopwatch keeps running and DownloadTime is left unchanged,
                // but subscribers still get the event and must check e.Cancelled.
                if (!e.Cancelled)
                {
                    sw.Stop();
                    DownloadTime = sw.Elapsed;
                }
                if (DownloadFileCompleted != null)
                    DownloadFileCompleted(sender, e);
            }         
            catch (SystemException err)
            {
             
            }
        }
        /// <summary>
        /// Returns a stream holding the whole body, positioned at 0, or null when offline, when the
        /// request fails, or when it does not respond within the timeout. The caller owns and
        /// disposes the result.
        /// </summary>
        public  MemoryStream openStream(string strUrl)
        {
            MemoryStream mes = null;
            try
            {
                if (!IsConectInternet())
                {
                    PocketMessageBox.ShowMessageBox("无法连接网络，下载失败！", "口袋提示", PocketMessageBox.MessageType.MSG_No, true);
                    return null;
                }
                // This path keeps the same client because it downloads through HttpWebRequest, not
                // WebClient.
                if (webClient.IsBusy)
                    webClient.CancelAsync();
                Uri httpUrl;
                httpUrl = new Uri(strUrl ,System.UriKind.Absolute);
                //HttpWebRequest类继承于WebRequest,并没有自己的构造函数，需通过
                //WebRequest的Creat方法建立，并进行强制的类型转换
                System.Net.HttpWebRequest httpReq = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.CreateDefault(httpUrl);
                // The timeout is in milliseconds, so GetResponse waits up to 6 seconds.
                httpReq.Timeout = 6000;
                httpReq.Method = "GET";
                //获取服务器端的响应内容
                try
                {
                    using (System.Net.HttpWebResponse httpResp = (System.Net.HttpWebResponse)httpReq.GetResponse())
                    {
                        //下载文件
                        Stream netSchemeStream = httpResp.GetResponseStream();
                        if (netSchemeStream != null)
                            mes = new MemoryStream();
                        // A null response stream makes CopyTo throw, and the inner catch then
                        // turns the result into null.
                        netSchemeStream.CopyTo(mes);
                        if (mes != null)
                            mes.Seek(0, SeekOrigin.Begin);
                    }
                }
                catch { mes = null; }
            }
            catch { }
            return mes;
        }
        /// <summary>
        /// 检测计算机是否连着互联网。
        /// </summary>
        public static Boolean IsConectInternet()
        {
            try
            {
                Int32 val = 0;
                String outCotent = "";
                Boolean flag = InternetGetConnectedState(ref val, 0);
                // Only flag reaches the caller; the bits in val just select descriptive lines,
                // e.g. val = 6 (LAN 2 | proxy 4) adds the LAN and proxy lines.
                if (flag)
                {
                    if ((val & INTERNET_CONNECTION_MODEM) != 0)
                    {
                        outCotent = outCotent + " 采用调治解调器上网 \n";
                    }
                    if ((val & INTERNET_CONNECTION_LAN) != 0)
                    {
                        outCotent = outCotent + " 采用网卡上网  \n";
                    }
                    if ((val & INTERNET_CONNECTION_PROXY) != 0)
                    {
                        outCotent = outCotent + " 采用代理上网  \n";
                    }
                    if ((val & INTERNET_CONNECTION_MODEM_BUSY) != 0)
                    {
                        outCotent = outCotent + " MODEM被其他非INTERNET连接占用  \n";
                    }
                }
                return flag;
            }
            catch { }
            return false;
        }
    }
}
