using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Microsoft.Win32;
using PocketUserCenter;
using Xunit;

namespace Tests
{
    public class PocketDownloadCenterTests
    {
        const string ConfigKey = "SOFTWARE\\GARVAZA Studio\\TaldeMex\\GlobleConfig\\DownloadCenter";

        [Fact]
        public void DownloadsAFileFromTheServerPathSetting()
        {
            byte[] payload = { 0x50, 0x4b, 0x05, 0x06, 1, 2, 3, 4, 5, 6, 7, 8 };
            int port = FreePort();
            string localDir = Path.Combine(Path.GetTempPath(), "pocket-download-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(localDir);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ConfigKey))
            {
                key.SetValue("ServerPath", "http://127.0.0.1:" + port, RegistryValueKind.String);
                key.SetValue("LocalDownPath", localDir, RegistryValueKind.String);
            }
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                string asked = null;
                var server = new Thread(() =>
                {
                    HttpListenerContext context = listener.GetContext();
                    asked = context.Request.Url.AbsolutePath;
                    context.Response.ContentLength64 = payload.Length;
                    context.Response.OutputStream.Write(payload, 0, payload.Length);
                    context.Response.Close();
                });
                server.Start();

                PocketDownloadCenter center = Center();
                string localFile = Path.Combine(localDir, "pack.zip");
                Assert.Equal(HRESULT.S_OK, center.DownLoadFile("/static/pack.zip", localFile));

                Assert.True(server.Join(10000));
                Assert.Equal("/static/pack.zip", asked);
                Assert.Equal(payload, File.ReadAllBytes(localFile));
            }
        }

        // Reached only after the settings are written: the center reads them once, when it is first made.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static PocketDownloadCenter Center()
        {
            return PocketDownloadCenter.GetInstance();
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
