using System.Diagnostics;

namespace EldaNix.JsonRpc
{
    /// <summary>
    /// Facts about the process that serves the host's RPC calls.
    /// </summary>
    internal static class RpcManager
    {
        /// <summary>
        /// Upper-case name of the current process, as it shows in the title of a window that the
        /// RPC server owns.
        /// </summary>
        public static string ProcessName
        {
            get { return Process.GetCurrentProcess().ProcessName.ToUpper(); }
        }
    }
}
