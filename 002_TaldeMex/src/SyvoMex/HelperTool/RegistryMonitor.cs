using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32;

namespace SyvoMex.HelperTool
{
    /// <summary>
    /// Watches one registry key on a background thread and raises RegChanged each time a value or
    /// a sub key under it changes.
    /// </summary>
    public class RegistryMonitor : IDisposable
    {
        private const int KEY_QUERY_VALUE = 0x0001;
        private const int KEY_NOTIFY = 0x0010;
        private const int STANDARD_RIGHTS_READ = 0x00020000;
        private const int REG_NOTIFY_CHANGE_NAME = 0x1;
        private const int REG_NOTIFY_CHANGE_LAST_SET = 0x4;

        private static readonly IntPtr HKEY_CLASSES_ROOT = new IntPtr(unchecked((int)0x80000000));
        private static readonly IntPtr HKEY_CURRENT_USER = new IntPtr(unchecked((int)0x80000001));
        private static readonly IntPtr HKEY_LOCAL_MACHINE = new IntPtr(unchecked((int)0x80000002));
        private static readonly IntPtr HKEY_USERS = new IntPtr(unchecked((int)0x80000003));
        private static readonly IntPtr HKEY_CURRENT_CONFIG = new IntPtr(unchecked((int)0x80000005));

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern int RegOpenKeyEx(IntPtr hKey, string subKey, uint options, int samDesired, out IntPtr phkResult);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern int RegNotifyChangeKeyValue(IntPtr hKey, bool watchSubtree, int notifyFilter, IntPtr hEvent, bool asynchronous);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern int RegCloseKey(IntPtr hKey);

        public event EventHandler RegChanged;

        public event ErrorEventHandler Error;

        private readonly IntPtr registryHive;
        private readonly string registrySubName;
        private readonly object threadLock = new object();
        private readonly ManualResetEvent eventTerminate = new ManualResetEvent(false);
        private Thread thread;
        private bool disposed;

        public RegistryMonitor(RegistryHive hive, string subKey)
        {
            switch (hive)
            {
                case RegistryHive.ClassesRoot:
                    registryHive = HKEY_CLASSES_ROOT;
                    break;
                case RegistryHive.LocalMachine:
                    registryHive = HKEY_LOCAL_MACHINE;
                    break;
                case RegistryHive.Users:
                    registryHive = HKEY_USERS;
                    break;
                case RegistryHive.CurrentConfig:
                    registryHive = HKEY_CURRENT_CONFIG;
                    break;
                default:
                    registryHive = HKEY_CURRENT_USER;
                    break;
            }
            registrySubName = subKey;
        }

        public bool IsMonitoring
        {
            get { return thread != null; }
        }

        /// <summary>
        /// Starts watching; a second call while watching does nothing.
        /// </summary>
        public void Start()
        {
            if (disposed)
            {
                throw new ObjectDisposedException(null, "This instance is already disposed");
            }
            lock (threadLock)
            {
                if (!IsMonitoring)
                {
                    eventTerminate.Reset();
                    thread = new Thread(MonitorThread);
                    thread.IsBackground = true;
                    thread.Start();
                }
            }
        }

        public void Stop()
        {
            if (disposed)
            {
                return;
            }
            lock (threadLock)
            {
                Thread running = thread;
                if (running != null)
                {
                    eventTerminate.Set();
                    running.Join();
                }
            }
        }

        public void Dispose()
        {
            Stop();
            disposed = true;
            GC.SuppressFinalize(this);
        }

        private void MonitorThread()
        {
            try
            {
                IntPtr registryKey;
                int result = RegOpenKeyEx(registryHive, registrySubName, 0, STANDARD_RIGHTS_READ | KEY_QUERY_VALUE | KEY_NOTIFY, out registryKey);
                if (result != 0)
                {
                    throw new Win32Exception(result);
                }
                try
                {
                    AutoResetEvent eventNotify = new AutoResetEvent(false);
                    WaitHandle[] waitHandles = new WaitHandle[] { eventNotify, eventTerminate };
                    while (!eventTerminate.WaitOne(0, true))
                    {
                        result = RegNotifyChangeKeyValue(registryKey, true, REG_NOTIFY_CHANGE_NAME | REG_NOTIFY_CHANGE_LAST_SET, eventNotify.SafeWaitHandle.DangerousGetHandle(), true);
                        if (result != 0)
                        {
                            throw new Win32Exception(result);
                        }
                        if (WaitHandle.WaitAny(waitHandles) == 0)
                        {
                            EventHandler handler = RegChanged;
                            if (handler != null)
                            {
                                handler(this, EventArgs.Empty);
                            }
                        }
                    }
                }
                finally
                {
                    if (registryKey != IntPtr.Zero)
                    {
                        RegCloseKey(registryKey);
                    }
                }
            }
            catch (Exception e)
            {
                ErrorEventHandler handler = Error;
                if (handler != null)
                {
                    handler(this, new ErrorEventArgs(e));
                }
            }
            finally
            {
                thread = null;
            }
        }
    }
}
