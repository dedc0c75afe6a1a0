namespace PowerPointTools2
{
    using Microsoft.Win32;
    using RegistryAccess;
    using Resources3;
    using System;
    using System.Runtime.CompilerServices;

    internal partial class PowerPointHelpers
    {
        /// <summary>
        /// Reads the persisted watcher flag (edge auto-hide of the title bar forms) from the same
        /// key as the other user settings; false while it has never been saved.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool LoadWatcherFlag()
        {
            RegistryHelper registryHelper = RegistryHelper.GetInstance();
            if (registryHelper.ValueExists(Registry.CurrentUser, StringTable.GetString2(107422), "WatcherFlag"))
            {
                return Convert.ToBoolean(registryHelper.GetValue(Registry.CurrentUser, StringTable.GetString2(107422), "WatcherFlag"));
            }
            return false;
        }

        /// <summary>Persists the watcher flag that LoadWatcherFlag reads.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveWatcherFlag(bool flag)
        {
            RegistryHelper registryHelper = RegistryHelper.GetInstance();
            registryHelper.SetValue(Registry.CurrentUser, StringTable.GetString2(107422), "WatcherFlag", flag.ToString(), RegistryValueKind.String);
        }
    }
}
