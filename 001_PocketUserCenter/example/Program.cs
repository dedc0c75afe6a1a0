// Example of PocketUserCenter's calls: downloads by path and by type from the server that the ServerPath setting
// names (`--server URL` sets it first), checks the server's notice, and encodes and decodes the text given on the
// command line:  PocketUserExample.exe [--server http://127.0.0.1:8765] [text]
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using Microsoft.Win32;
using PocketUserCenter;

namespace PocketUserExample
{
    public static class Program
    {
        const string ConfigKey = "SOFTWARE\\GARVAZA Studio\\TaldeMex\\GlobleConfig";

        public static int Main(string[] args)
        {
            if (args.Length > 1 && args[0] == "--server")
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ConfigKey + "\\DownloadCenter"))
                    key.SetValue("ServerPath", args[1]);
                args = args.Skip(2).ToArray();
            }
            return Run(args);
        }

        // Apart from Main, so that the download center reads its settings only after --server has written them.
        [MethodImpl(MethodImplOptions.NoInlining)]
        static int Run(string[] args)
        {
            PocketDownloadCenter center = PocketDownloadCenter.GetInstance();
            Console.WriteLine("server: " + center.GetServerPath());

            string byPath = center.GetLocalDownPath() + "\\panotify.pa";
            HRESULT state = center.DownLoadFile("/notify/panotify.pa", byPath);
            Console.WriteLine("by path: " + state + " " + byPath + " md5 " + PocketEncrypt.GetFileMd5String(byPath));

            string byType = "";
            var completed = new ManualResetEvent(false);
            state = center.DownLoadFile(PocketDownloadCenter.DownLoadType.Down_AnimPreview, ref byType, (sender, e) => completed.Set());
            bool done = completed.WaitOne(10000);
            Console.WriteLine("by type: " + state + (done ? " " : " (not completed) ") + byType + " md5 " + PocketEncrypt.GetFileMd5String(byType));

            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ConfigKey + "\\Update"))
                key.DeleteValue("CheckRequested", false);
            center.CheckServerNotify();
            Thread.Sleep(3000);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ConfigKey))
                Console.WriteLine("notice: id " + key.GetValue("NotifyId") + ", address " + key.GetValue("NotifyUrl") + ", saved " + key.GetValue("NotifyTime"));
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ConfigKey + "\\Update"))
                Console.WriteLine("update check asked: " + (key.GetValue("CheckRequested") != null));

            string text = args.Length > 0 ? args[0] : "TaldeMex";
            string encoded = PocketEncrypt.EncodeString(text);
            Console.WriteLine("encoded: " + encoded);
            Console.WriteLine("decoded: " + PocketEncrypt.DecodeString(encoded));
            return 0;
        }
    }
}
