using System.Runtime.InteropServices;

namespace TaskbarTabs
{
    /// <summary>
    /// The shell's TaskbarList coclass (CLSID_TaskbarList); cast a new instance to ITaskbarList.
    /// </summary>
    [ComImport]
    [Guid("56FDF344-FD6D-11D0-958A-006097C9A090")]
    [ClassInterface(ClassInterfaceType.None)]
    internal class CoTaskbarList
    {
    }
}
