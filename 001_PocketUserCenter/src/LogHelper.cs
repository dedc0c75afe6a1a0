/*
 * Appends one timestamped line per call to a monthly log file in a LOG folder under the
 * application base directory, creating the folder and file as needed; any exception is silently
 * swallowed.
 */
using System;
using System.IO;

namespace PocketUserCenter
{
    class LogHelper
    {
        /// <summary>
        /// The trailing backslash lets the file name be appended directly.
        /// </summary>
        private static readonly string AppPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\LOG\";
        private static readonly object locker = new object();
        public static void Logs(string content)
        {
            try
            {
                // Stops threads in this process from writing the same file at once.
                lock (locker)//线程锁
                {
                    var basePath = AppPath ?? @"";
                    // One file per month, named by its year and month digits.
                    var logFile = basePath + DateTime.Now.ToString("yyyyMM") + ".LOG";//路径名称
                    if (!Directory.Exists(basePath))
                        Directory.CreateDirectory(basePath);
                    StreamWriter sw;//文件
                    if (!File.Exists(logFile))
                        sw = File.CreateText(logFile);
                    else
                        sw = File.AppendText(logFile);
                    sw.WriteLine(string.Format(@"【{0:yyyyMMdd HH:mm:ss}】{1}", DateTime.Now, content));
                    sw.Close();
                    sw.Dispose();
                }
            }
            catch { }
        }
    }
}
