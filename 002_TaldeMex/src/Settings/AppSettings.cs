using FileWatching;
using Ionic.Zip;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Runtime.CompilerServices;

namespace Settings
{
    internal class AppSettings
    {
        public static string ServerAddress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return AppSettings.serverAddress;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                AppSettings.serverAddress = value;
            }
        }

        public static string ProfileName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return AppSettings.profileName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                AppSettings.profileName = value;
            }
        }

        public static string DataPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return AppSettings.dataPath;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                AppSettings.dataPath = value;
            }
        }

        public static string AuthToken
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return AppSettings.authToken;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                AppSettings.authToken = value;
            }
        }

        private static string serverAddress;

        private static string profileName;

        private static string dataPath;

        private static string authToken;
    }
}
