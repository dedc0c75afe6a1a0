/*
 * Keeps a single process-wide logger that appends timestamped messages with a colour note to one
 * encrypted XML file per day. The static constructor builds the only instance. Its constructor
 * reads the on/off flag and the log folder from a key under the current user's registry hive, and
 * writes in defaults when they are absent. Callers get that instance through GetInstance and call
 * WriteEntry, while SetEnabled and SetLogFolder change only the in-memory state. The static
 * helpers report the caller's or an exception's source file and line for use in messages.
 */
using System;
using System.IO;
using XmlDom;
using PowerPointTools2;
using System.Diagnostics;
using RegistryAccess;
using Resources3;
using Microsoft.Win32;
using System.Xml;

namespace ActivityLogging
{
    /// <summary>
    /// 错误日志管理
    /// </summary>
    /// <remarks>
    /// 管理错误日志,记录程序异常
    /// </remarks>
    internal class XmlActivityLogger
    {
        /// <summary>
        /// 是否记录日志开关
        /// </summary>
        private bool isLogEnabled;
        /// <summary>
        /// 错误日志目录
        /// </summary>
        private string logPath;
        /// <summary>
        /// Set once by the static constructor and returned unchanged by GetInstance.
        /// </summary>
        private static XmlActivityLogger instance;
        /// <summary>
        /// 错误日志管理 构造函数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private XmlActivityLogger()
        {
            #region 初始化LogPath
            // Defaults used when the registry holds no values; they are then written back so later
            // runs read the same settings.
            isLogEnabled = true;
            logPath = StringTable.GetString2(55938);
            RegistryHelper registry = RegistryHelper.GetInstance();
            // The key is created first so the value reads and writes below have a key to work on.
            if (!registry.KeyExists(Registry.CurrentUser, StringTable.GetString2(117896)))
            {
                registry.CreateKey(Registry.CurrentUser, StringTable.GetString2(117896));
            }
            if (registry.ValueExists(Registry.CurrentUser, StringTable.GetString2(117896), StringTable.GetString2(118008)))
            {
                // The stored flag is text written by bool.ToString, e.g. "True", which
                // Convert.ToBoolean parses back; text that is not a boolean would throw out of the
                // type initializer.
                isLogEnabled = Convert.ToBoolean(registry.GetValue(Registry.CurrentUser, StringTable.GetString2(117896), StringTable.GetString2(118008)));
            }
            else
            {
                registry.SetValue(Registry.CurrentUser, StringTable.GetString2(117896), StringTable.GetString2(118008), isLogEnabled.ToString(), RegistryValueKind.String);
            }
            if (registry.ValueExists(Registry.CurrentUser, StringTable.GetString2(117896), StringTable.GetString2(118026)))
            {
                // A stored folder replaces the default without being checked for existence here;
                // WriteEntry does that check.
                logPath = registry.GetValue(Registry.CurrentUser, StringTable.GetString2(117896), StringTable.GetString2(118026));
            }
            else
            {
                registry.SetValue(Registry.CurrentUser, StringTable.GetString2(117896), StringTable.GetString2(118026), logPath, RegistryValueKind.String);
            }
            #endregion
        }

        /// <summary>
        /// 获取错误日志管理 接口
        /// </summary>
        /// <returns>错误日志实体</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static XmlActivityLogger GetInstance()
        {
            // Not null once the type is initialized, since the static constructor assigns it
            // before any static member runs.
            return instance;
        }
        /// <summary>
        /// 获取出现异常代码行号
        /// </summary>
        /// <returns>代码行号</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int GetCallerLineNumber()
        {
            try
            {
                // Skipping one frame drops this method, so frame 0 is whoever called
                // GetCallerLineNumber; the true flag loads file and line data, and without that
                // data the line comes back as 0.
                var st = new StackTrace(1, true);//引发异常的方法信息
                return st.GetFrame(0).GetFileLineNumber();//得到行号
            }
            catch
            {
                // Any failure while walking the stack yields -1 rather than an exception.
                return -1;
            }
        }
        /// <summary>
        /// 获取出现异常代码文件名
        /// </summary>
        /// <returns>文件名</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetCallerFileName()
        {
            try
            {
                var st = new StackTrace(1, true);//引发异常的方法信息
                // Yields null when no symbol information is available for the caller.
                return st.GetFrame(0).GetFileName();//得到文件名
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// 自定义异常信息格式
        /// </summary>
        /// <param name="ex">异常对象</param>
        /// <returns>异常信息</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string DescribeException(Exception ex)
        {
            // The file and line are taken from the top frame of the exception's own stack trace,
            // i.e. the code that raised the exception.
            StackFrame frame = new StackTrace(ex, true).GetFrame(0);
            // frame is null when the exception was never thrown and so has no stack trace; the
            // file then becomes empty and the line -1.
            string fileName = frame != null ? frame.GetFileName() : "";
            int lineNumber = frame != null ? frame.GetFileLineNumber() : -1;
            return string.Format(StringTable.GetString2(118044), fileName, lineNumber, ex.Message);
        }
        /// <summary>
        /// 写记录信息
        /// </summary>
        /// <param name="str">具体错误信息</param>
        /// <param name="write">是否写入控制开关</param>
        /// <param name="ColorNote">标记颜色</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WriteEntry(string str, string ColorNote, bool write = true)
        {
            // Disabling only suppresses calls that leave write at true; a call passing write as
            // false is still logged while logging is off.
            if (isLogEnabled == false) { if (write) {return; }}
            // A missing folder, whether it came from the registry or from SetLogFolder, is
            // replaced by a folder under the common data path, which is created and saved to the
            // registry as the new log folder.
            if (!System.IO.Directory.Exists(logPath))
            {
                logPath = PowerPointHelpers.GetInstance().GetCommonDataPath() + StringTable.GetString2(118094);
                SyvoMex.PathHelper.DirectoryCreate(logPath);
                RegistryHelper registry = RegistryHelper.GetInstance();
                if (!registry.KeyExists(Registry.CurrentUser, StringTable.GetString2(117896)))
                {
                    registry.CreateKey(Registry.CurrentUser, StringTable.GetString2(117896));
                }
                if (registry.ValueExists(Registry.CurrentUser, StringTable.GetString2(117896), StringTable.GetString2(118008)))
                {
                    // The flag is reread here, but this call has already passed the enabled check
                    // and goes on to write.
                    isLogEnabled = Convert.ToBoolean(registry.GetValue(Registry.CurrentUser, StringTable.GetString2(117896), StringTable.GetString2(118008)));
                }
                else
                {
                    registry.SetValue(Registry.CurrentUser, StringTable.GetString2(117896), StringTable.GetString2(118008), isLogEnabled.ToString(), RegistryValueKind.String);
                }
                registry.SetValue(Registry.CurrentUser, StringTable.GetString2(117896), StringTable.GetString2(118026), logPath, RegistryValueKind.String);
            }
            // Today's year, month and day go into the name, so all entries of one day share a file
            // and a new file starts at midnight.
            string file = logPath + StringTable.GetString2(64546) + string.Format(StringTable.GetString2(118154), DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day);
            EncryptedXmlDocument xmlPath = new EncryptedXmlDocument();
            if (File.Exists(file))
            {
                // Existing files are read through the encrypted loader, and Save writes the whole
                // document back to the same path.
                xmlPath.LoadEncrypted(file);
                if (xmlPath != null)
                {
                    // If this container node is absent, the entry is dropped and the file is left
                    // untouched.
                    XmlNode x1 = xmlPath.SelectSingleNode(StringTable.GetString2(118192));
                    if (x1 != null)
                    {
                        // The entry element and its timestamp child are made from the same name
                        // string.
                        XmlElement x2 = xmlPath.CreateElement(StringTable.GetString2(118228));
                        XmlElement x22 = xmlPath.CreateElement(StringTable.GetString2(118228));
                        // The current time is formatted, then one substring is replaced throughout
                        // the result.
                        x22.InnerText = DateTime.Now.ToString(StringTable.GetString2(118238)).Replace(StringTable.GetString2(56450),StringTable.GetString2(64552));
                        XmlElement x3 = xmlPath.CreateElement(StringTable.GetString2(80962));
                        x3.InnerText = str;
                        XmlElement x4 = xmlPath.CreateElement(StringTable.GetString2(118280));
                        x4.InnerText = ColorNote;
                        x2.AppendChild(x22);
                        x2.AppendChild(x3);
                        x2.AppendChild(x4);
                        x1.AppendChild(x2);
                        xmlPath.Save(file);
                    }
                }
            }
            else
            {
                // A new file gets a declaration and a root element holding the container element,
                // then the first entry, built the same way as in the branch above.
                XmlNode node = xmlPath.CreateXmlDeclaration(StringTable.GetString2(71912), StringTable.GetString2(71922), "");
                xmlPath.AppendChild(node);
                XmlElement xmllog = xmlPath.CreateElement(StringTable.GetString2(118296));
                XmlElement xisntnes = xmlPath.CreateElement(StringTable.GetString2(118320));
                xmllog.AppendChild(xisntnes);
                xmlPath.AppendChild(xmllog);
                XmlElement xbgnt4 = xmlPath.CreateElement(StringTable.GetString2(118228));
                XmlElement x2 = xmlPath.CreateElement(StringTable.GetString2(118228));
                x2.InnerText = DateTime.Now.ToString(StringTable.GetString2(118238)).Replace(StringTable.GetString2(56450), StringTable.GetString2(64552));
                XmlElement x3 = xmlPath.CreateElement(StringTable.GetString2(80962));
                x3.InnerText = str;
                XmlElement x4 = xmlPath.CreateElement(StringTable.GetString2(118280));
                x4.InnerText = ColorNote;
                xbgnt4.AppendChild(x2);
                xbgnt4.AppendChild(x3);
                xbgnt4.AppendChild(x4);
                xisntnes.AppendChild(xbgnt4);
                xmlPath.Save(file);
                xmllog = null;
                xisntnes = null;
                xbgnt4 = null;
                x2 = null;
                x3 = null;
                x4 = null;
                node = null;
            }
            xmlPath = null;
        }
        /// <summary>
        /// 设置错误日志控制
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetEnabled(bool show)
        {
            // Only the in-memory flag changes; the registry keeps its value, so the next process
            // start reads the stored one again.
            isLogEnabled = show;
        }
        /// <summary>
        /// 错误日志文件目录
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetLogFolder(string path)
        {
            // Not written to the registry or checked here; if the folder does not exist, the next
            // WriteEntry replaces it with the default folder.
            logPath = path;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static XmlActivityLogger()
        {
            // Runs once, before first use of the type, so the registry is read a single time per
            // process.
            instance = new XmlActivityLogger();
        }
    }
}
