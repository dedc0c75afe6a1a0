/*
 * Adds or removes a window's taskbar button through the shell's taskbar-list COM object.
 */
using System;
using System.Runtime.CompilerServices;
using SyvoMex;

namespace TaskbarTabs
{
    internal class TaskbarTabManager
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabRegistered(IntPtr hwnd, bool registered)
        {
            // Any failure, including creation of the COM object, is swallowed, so callers get no
            // sign that the change did not happen.
            try
            {
                ITaskbarList taskbarList = (ITaskbarList)new CoTaskbarList();
                // HrInit must run before AddTab or DeleteTab on this object.
                taskbarList.HrInit();
                if (!registered)
                {
                    taskbarList.DeleteTab(hwnd);
                }
                else
                {
                    // The window is shown before AddTab, so registering also makes it visible.
                    NativeAccessibility.NativeMethods.ShowWindow(hwnd, 5);
                    taskbarList.AddTab(hwnd);
                }
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TaskbarTabManager()
        {
            Bootstrap.StartupHelper.EnsureInitialized();
        }
    }
}
