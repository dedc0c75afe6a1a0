using System;
using System.Runtime.InteropServices;

namespace TaskbarTabs
{
    /// <summary>
    /// The shell's ITaskbarList (shobjidl.h). Only the first three methods are declared; COM calls
    /// go by vtable slot, so they keep the shell's order: HrInit, AddTab, DeleteTab.
    /// </summary>
    [ComImport]
    [Guid("56FDF342-FD6D-11D0-958A-006097C9A090")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface ITaskbarList
    {
        void HrInit();

        void AddTab(IntPtr hwnd);

        void DeleteTab(IntPtr hwnd);
    }
}
