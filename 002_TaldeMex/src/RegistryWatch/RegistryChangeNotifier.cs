/*
 * Watches one key under the current-user hive. On each change it reads one string value from that
 * key and compares it with a fixed string. On a match the shared update manager reads its shared
 * status, otherwise it clears its status text, and then a message goes to the given window with
 * both parameters zero. Suspend and Resume toggle a flag that ignores changes without stopping the
 * monitor. No events arrive until StartMonitoring is called, and both Dispose and StopMonitoring
 * dispose the monitor.
 */
using System;
using Microsoft.Win32;
using System.Timers;
using System.IO;

namespace RegistryWatch
{
    class RegistryChangeNotifier : IDisposable
    {
        bool suspended;
        IntPtr windowHandle;
        int messageId;
        SyvoMex.HelperTool.RegistryMonitor monitor;

        public RegistryChangeNotifier(IntPtr handle, int message)
        {
            this.windowHandle = handle;
            this.messageId = message;
            // This key path is the same one read in OnRegistryChanged, so the value checked there
            // belongs to the watched key.
            this.monitor = new SyvoMex.HelperTool.RegistryMonitor(RegistryHive.CurrentUser, Resources3.StringTable.GetString2(121694));
            this.monitor.RegChanged += new System.EventHandler(this.OnRegistryChanged);
            this.monitor.Error += new System.IO.ErrorEventHandler(this.OnMonitorError);
        }

        public void Dispose()
        {
            StopMonitoring();
        }

        public void Suspend()
        {
            this.suspended = true;
        }

        public void Resume()
        {
            this.suspended = false;
        }

        public void StartMonitoring()
        {
            this.monitor.Start();
        }

        public void StopMonitoring()
        {
            this.monitor.Dispose();
        }

        void OnRegistryChanged(object sender, EventArgs e)
        {
            // Changes that arrive while suspended are dropped, not queued, so Resume does not
            // replay them.
            if (!this.suspended)
            {
                string value = RegistryAccess.RegistryHelper.GetInstance().ReadString(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(121694), Resources3.StringTable.GetString2(121782));
                if (value.Equals(Resources3.StringTable.GetString2(57762)))
                {
                    UpdateService.UpdateManager.GetInstance().ReadSharedStatus();
                }
                else
                {
                    UpdateService.UpdateManager.GetInstance().ClearStatusText();
                }
                // The window is told only after the update manager call, so its handler sees the
                // status already updated or cleared.
                NativeAccessibility.NativeMethods.SendMessage(windowHandle, messageId, 0, 0);
            }
        }

        /// <summary>
        /// Monitor errors are ignored: nothing is sent to the window and the monitor is not
        /// restarted.
        /// </summary>
        void OnMonitorError(object sender, ErrorEventArgs e)
        {
        }
    }
}
