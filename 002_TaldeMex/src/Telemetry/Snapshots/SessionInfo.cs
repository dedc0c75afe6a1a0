using System;
using System.Reflection;

namespace Telemetry.Snapshots
{
    /// <summary>
    /// What an error report says about the machine it comes from, taken when the object is built:
    /// the computer name, its domain or workgroup, and the add-in's version.
    /// </summary>
    internal class SessionInfo
    {
        private readonly string computerName;

        private readonly string workGroupName;

        private readonly string versionTag;

        public SessionInfo()
        {
            computerName = Environment.MachineName;
            workGroupName = Environment.UserDomainName;
            versionTag = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// 计算机名
        /// </summary>
        public string GetFileNames()
        {
            return computerName;
        }

        /// <summary>
        /// 工作组/域名
        /// </summary>
        public string GetEntries()
        {
            return workGroupName;
        }

        /// <summary>
        /// 插件版本
        /// </summary>
        public string GetVersionTag()
        {
            return versionTag;
        }
    }
}
