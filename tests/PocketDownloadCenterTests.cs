using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Microsoft.Win32;
using PocketUserCenter;
using Xunit;

namespace Tests
{
    // The download center against a server on 127.0.0.1 that the ServerPath setting names; the center reads its
    // settings once, so one server serves the whole class (it answers Files, and records the paths asked).
    public class PocketDownloadCenterTests
    {
        const string ConfigKey = "SOFTWARE\\GARVAZA Studio\\TaldeMex\\GlobleConfig";
        static readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        static readonly List<string> Asked = new List<string>();
        static readonly int Port = FreePort();
        static HttpListener listener;

        static PocketDownloadCenterTests()
        {
            string localDir = Path.Combine(Path.GetTempPath(), "pocket-download-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(localDir);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ConfigKey + "\\DownloadCenter"))
            {
                key.SetValue("ServerPath", "http://127.0.0.1:" + Port, RegistryValueKind.String);
                key.SetValue("LocalDownPath", localDir, RegistryValueKind.String);
            }
            Serve(true);
        }

        [Fact]
        public void DownloadsAFileFromTheServerPathSetting()
        {
            byte[] payload = { 0x50, 0x4b, 0x05, 0x06, 1, 2, 3, 4, 5, 6, 7, 8 };
            lock (Files)
                Files["/static/pack.zip"] = payload;
            string localFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zip");

            Assert.Equal(HRESULT.S_OK, Center().DownLoadFile("/static/pack.zip", localFile));

            Assert.Contains("/static/pack.zip", AskedPaths());
            Assert.Equal(payload, File.ReadAllBytes(localFile));
        }

        [Fact]
        public void AFileTheServerLacksFailsTheDownload()
        {
            string localFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zip");

            Assert.Equal(HRESULT.S_FAILED, Center().DownLoadFile("/static/absent.zip", localFile));

            File.Delete(localFile);
        }

        [Fact]
        public void ServerNoticeIsSavedOnceADayAndAsksForTheUpdateCheck()
        {
            string id = Guid.NewGuid().ToString("N");
            lock (Files)
                Files["/notify/panotify.pa"] = System.Text.Encoding.UTF8.GetBytes(
                    "<notify><item type=\"update\" /><item type=\"webnotify\" id=\"" + id + "\" url=\"http://127.0.0.1/n.html\" /></notify>");
            SetConfig("", "NotifyId", "");
            SetConfig("\\Update", "CheckRequested", null);

            Center().CheckServerNotify();
            Assert.True(WaitFor(() => Config("", "NotifyId") == id));
            Assert.Equal("http://127.0.0.1/n.html", Config("", "NotifyUrl"));
            Assert.True(WaitFor(() => Config("\\Update", "CheckRequested") != null));

            // The same notice, saved an hour ago, is not saved again.
            SetConfig("", "NotifyUrl", "seen");
            SetConfig("", "NotifyTime", DateTime.Now.AddHours(-1).ToString("o", CultureInfo.InvariantCulture));
            int asked = AskedPaths().Count;
            Center().CheckServerNotify();
            Assert.True(WaitFor(() => AskedPaths().Count > asked));
            Thread.Sleep(1000);
            Assert.Equal("seen", Config("", "NotifyUrl"));
        }

        [Fact]
        public void NoServerReachableSavesNothing()
        {
            SetConfig("", "NotifyId", "");
            Serve(false);
            try
            {
                Center().CheckServerNotify();
                Thread.Sleep(2000);
                Assert.Equal("", Config("", "NotifyId"));
            }
            finally
            {
                Serve(true);
            }
        }

        // Reached only after the settings are written: the center reads them once, when it is first made.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static PocketDownloadCenter Center()
        {
            return PocketDownloadCenter.GetInstance();
        }

        static void Serve(bool on)
        {
            if (!on)
            {
                listener.Close();
                return;
            }
            var server = new HttpListener();
            server.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            server.Start();
            listener = server;
            new Thread(() =>
            {
                while (server.IsListening)
                {
                    HttpListenerContext context;
                    try { context = server.GetContext(); }
                    catch { return; }
                    byte[] body;
                    lock (Files)
                    {
                        Asked.Add(context.Request.Url.AbsolutePath);
                        Files.TryGetValue(context.Request.Url.AbsolutePath, out body);
                    }
                    context.Response.StatusCode = body == null ? 404 : 200;
                    context.Response.ContentLength64 = body == null ? 0 : body.Length;
                    if (body != null)
                        context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        static List<string> AskedPaths()
        {
            lock (Files)
                return new List<string>(Asked);
        }

        static string Config(string sub, string name)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ConfigKey + sub))
                return key.GetValue(name) as string;
        }

        static void SetConfig(string sub, string name, string value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ConfigKey + sub))
            {
                if (value == null)
                    key.DeleteValue(name, false);
                else
                    key.SetValue(name, value);
            }
        }

        static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
                Thread.Sleep(100);
            return condition();
        }

        static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }
}
