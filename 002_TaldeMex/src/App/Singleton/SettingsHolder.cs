/*
 * Creates a SettingsHolder on the first GetInstance call, keeps it in a static field, and returns
 * that stored object on later calls.
 */
using System.Runtime.CompilerServices;

namespace App.Singleton
{
    internal class SettingsHolder
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SettingsHolder GetInstance()
        {
            if (SettingsHolder.instance == null)
            {
                SettingsHolder.instance = new SettingsHolder();
            }
            return SettingsHolder.instance;
        }

        /// <summary>
        /// Stays null until GetInstance first runs.
        /// </summary>
        private static SettingsHolder instance;
    }
}
