/*
 * Downloads a URL either to a local file or into memory, after checking the Windows Internet
 * connection state through a native call and showing an error dialog when there is none. One
 * WebClient is shared across calls and is replaced when it is still busy. A stopwatch times file
 * downloads: a synchronous download is timed around the blocking call, while an asynchronous one
 * starts timing at its first progress report and stops at completion. At completion the elapsed
 * time is stored and the caller's handlers are raised. Memory downloads skip the WebClient and use
 * a single GET request instead.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using Dialogs3;
using SyvoMex;
using Resources3;

namespace Downloads
{
    internal class FileDownloader
    {
        /// <summary>
        /// Not readonly because DownloadFile swaps in a new client when the current one is busy.
        /// </summary>
        private WebClient webClient;
        private readonly Stopwatch sw;
        /// <summary>
        /// Last measured download duration, changed only when a download finishes without
        /// cancellation.
        /// </summary>
        private TimeSpan downloadTime;

        public TimeSpan GetElapsed()
        {
            return downloadTime;
        }

        public void SetElapsed(TimeSpan value)
        {
            downloadTime = value;
        }

        /// <summary>
        /// Raised only for asynchronous downloads, by forwarding from the WebClient handlers below.
        /// </summary>
        private event AsyncCompletedEventHandler DownloadCompleted;
        private event DownloadProgressChangedEventHandler DownloadProgressChanged;

        public void AddDownloadCompleted(AsyncCompletedEventHandler handler)
        {
            DownloadCompleted += handler;
        }

        public void RemoveDownloadCompleted(AsyncCompletedEventHandler handler)
        {
            DownloadCompleted -= handler;
        }

        public void AddDownloadProgressChanged(DownloadProgressChangedEventHandler handler)
        {
            DownloadProgressChanged += handler;
        }

        public void RemoveDownloadProgressChanged(DownloadProgressChangedEventHandler handler)
        {
            DownloadProgressChanged -= handler;
        }

        /// <summary>
        /// The flags value it fills in is never read; only the returned bool matters.
        /// </summary>
        [DllImport("winInet.dll ")]
        private static extern bool InternetGetConnectedState(ref int sFlags, int sReserved);

        public FileDownloader()
        {
            webClient = new WebClient();
            sw = new Stopwatch();
        }

        private static void ShowNotConnectedError()
        {
            MessageDisplay.Show2(Message.ne003, null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Error, "", false);
        }

        /// <summary>
        /// ダウンロードを開始する
        /// </summary>
        public bool DownloadFile(string address, string localPath, bool async)
        {
            // True means a synchronous download finished or an asynchronous one was started, so
            // async success is only known through DownloadCompleted. False means no connection or
            // a SystemException.
            try
            {
                string localDir = Path.GetDirectoryName(localPath);
                // The target folder must exist before the WebClient writes localPath.
                PathHelper.DirectoryCreate(localDir);

                if (!IsInternetConnected())
                {
                    ShowNotConnectedError();

                    return false;
                }

                // WebClient allows one operation at a time; an async download still running is
                // cancelled and this one uses a new client.
                if (webClient.IsBusy)
                {
                    webClient.CancelAsync();
                    webClient = new WebClient();
                }

                // For async this only resets, so the clock starts on the first progress report and
                // not here.
                sw.Reset();

                if (async)
                {
                    // Removing before adding leaves one subscription per handler when the same
                    // client is reused; without it each call would add another copy and raise
                    // every event several times.
                    webClient.DownloadProgressChanged -= WebClient_DownloadProgressChanged;
                    webClient.DownloadFileCompleted -= WebClient_DownloadFileCompleted;
                    webClient.DownloadProgressChanged += WebClient_DownloadProgressChanged;
                    webClient.DownloadFileCompleted += WebClient_DownloadFileCompleted;
                    webClient.DownloadFileAsync(new Uri(address), localPath);
                } else
                {
                    sw.Start();

                    webClient.DownloadFile(address, localPath);
                    sw.Stop();
                    SetElapsed(sw.Elapsed);
                }
            }
            catch (SystemException)
            {
                return false;
            }

            return true;
        }

        private void WebClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            try
            {
                // Only the first progress report starts the clock; later reports find it already
                // running.
                if (!sw.IsRunning)
                {
                    sw.Start();
                }

                if (DownloadProgressChanged != null)
                {
                    DownloadProgressChanged(sender, e);
                }
            }
            catch
            {
            }
        }

        private void WebClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            try
            {
                // A cancelled download keeps the previous elapsed value, but handlers are still
                // notified with Cancelled set.
                if (!e.Cancelled)
                {
                    sw.Stop();
                    SetElapsed(sw.Elapsed);
                }

                if (DownloadCompleted != null)
                {
                    DownloadCompleted(sender, e);
                }
            }
            catch (SystemException)
            {
            }
        }

        public MemoryStream DownloadToMemory(string address)
        {
            MemoryStream st = null;

            try
            {
                if (!IsInternetConnected())
                {
                    ShowNotConnectedError();

                    return null;
                }

                // The client is only cancelled, not replaced, because this method does not
                // download through it.
                if (webClient.IsBusy)
                {
                    webClient.CancelAsync();
                }

                try
                {
                    var uri = new Uri(address, UriKind.Absolute);

                    var req = (HttpWebRequest)WebRequest.CreateDefault(uri);
                    // HttpWebRequest timeouts are in milliseconds, so this waits six seconds for a
                    // response.
                    req.Timeout = 6000;

                    //GETメソッド
                    req.Method = "GET";

                    //期間を指定しての取得
                    using (var res = (HttpWebResponse)req.GetResponse())

                    try
                    {
                        Stream resStream = res.GetResponseStream();

                        if (resStream != null)
                        {
                            st = new MemoryStream();
                        }
                        resStream.CopyTo(st);

                        if (st != null)
                        {
                            //先頭に戻す
                            st.Seek(0, SeekOrigin.Begin);
                        }
                    }
                    catch
                    {
                        st = null;
                    }

                }
                catch
                {
                }
            }
            catch
            {
            }

            // Null when offline or when the request or read fails.
            return st;
        }

        public static bool IsInternetConnected()
        {
            try
            {
                int Description = 0;
                return InternetGetConnectedState(ref Description, 0);
            }
            catch
            {
            }

            // Also reached when the native call itself throws, for example if the DLL cannot be
            // loaded.
            return false;
        }
    }

}
