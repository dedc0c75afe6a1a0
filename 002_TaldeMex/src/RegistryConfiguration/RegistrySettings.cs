/*
 * Keeps five settings (Level, Interval, Label, Enabled and Limit) in one key under
 * HKEY_CURRENT_USER and exposes them through a single shared instance. The static constructor
 * builds that instance once. The private constructor sets Label's default and then calls
 * LoadFromRegistry, which creates the key when it is absent and, for each value, either reads and
 * converts it or writes a default. Callers get the object through GetInstance, change its public
 * fields, and must call SaveToRegistry for the changes to persist.
 */
using System;
using Microsoft.Win32;

namespace RegistryConfiguration
{
    internal class RegistrySettings
    {
        /// <summary>
        /// Assigned only by the static constructor, which the runtime runs before GetInstance can
        /// execute, so callers share this one object.
        /// </summary>
        private static RegistrySettings instance;

        public int Level;
        public int Interval;
        public string Label;
        public bool Enabled;
        public int Limit;

        public static RegistrySettings GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Private so that only the static constructor creates an instance. Label gets its default
        /// first, so that a missing Label value is seeded with this text rather than null.
        /// </summary>
        private RegistrySettings()
        {
            Label = Resources3.StringTable.GetString2(55952);
            LoadFromRegistry();
        }

        private void LoadFromRegistry()
        {
            RegistryAccess.RegistryHelper helper = RegistryAccess.RegistryHelper.GetInstance();
            if (!helper.KeyExists(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(102326)))
            {
                helper.CreateKey(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(102326));
            }
            // Every value follows the same pattern. When it is missing, a default string is
            // written so the next run can read it, and the field keeps its default. When it is
            // present, the stored text is converted into the field. For example, if Level is
            // missing, "0" is stored and Level stays 0.
            if (!helper.ValueExists(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(102326), Resources3.StringTable.GetString2(102462)))
            {
                helper.SetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(102326), Resources3.StringTable.GetString2(102462), Level.ToString(), RegistryValueKind.String);
            }
            else
            {
                // Convert.ToInt32 on a string returns 0 for null and throws FormatException for
                // non-numeric text. That exception escapes the static constructor as a
                // TypeInitializationException.
                Level = Convert.ToInt32(helper.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(102326), Resources3.StringTable.GetString2(102462)));
            }
            if (!helper.ValueExists(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(102326), Resources3.StringTable.GetString2(102492)))
            {
                helper.SetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(102326), Resources3.StringTable.GetString2(102492), Resources3.StringTable.GetString2(57768), RegistryValueKind.String);
            }
            else
            {
                Interval = Convert.ToInt32(helper.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(102326), Resources3.StringTable.GetString2(102492)));
            }
            if (!helper.ValueExists(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(102326), Resources3.StringTable.GetString2(102530)))
            {
                helper.SetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(102326), Resources3.StringTable.GetString2(102530), Label, RegistryValueKind.String);
            }
            else
            {
                Label = helper.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(102326), Resources3.StringTable.GetString2(102530));
            }
            if (!helper.ValueExists(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(102326), Resources3.StringTable.GetString2(102560)))
            {
                helper.SetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(102326), Resources3.StringTable.GetString2(102560), Enabled.ToString(), RegistryValueKind.String);
            }
            else
            {
                // Convert.ToBoolean accepts "True" or "False" in any case, which matches what
                // bool.ToString writes. Any other text throws FormatException.
                Enabled = Convert.ToBoolean(helper.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(102326), Resources3.StringTable.GetString2(102560)));
            }
            if (!helper.ValueExists(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(102326), Resources3.StringTable.GetString2(102604)))
            {
                helper.SetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(102326), Resources3.StringTable.GetString2(102604), Limit.ToString(), RegistryValueKind.String);
            }
            else
            {
                Limit = Convert.ToInt32(helper.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(102326), Resources3.StringTable.GetString2(102604)));
            }
        }

        /// <summary>
        /// Writes all five fields as strings unconditionally, in the same string form that
        /// LoadFromRegistry converts back.
        /// </summary>
        public void SaveToRegistry()
        {
            RegistryAccess.RegistryHelper helper = RegistryAccess.RegistryHelper.GetInstance();
            helper.SetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(102326), Resources3.StringTable.GetString2(102462), Level.ToString(), RegistryValueKind.String);
            helper.SetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(102326), Resources3.StringTable.GetString2(102492), Interval.ToString(), RegistryValueKind.String);
            helper.SetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(102326), Resources3.StringTable.GetString2(102530), Label, RegistryValueKind.String);
            helper.SetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(102326), Resources3.StringTable.GetString2(102560), Enabled.ToString(), RegistryValueKind.String);
            helper.SetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(102326), Resources3.StringTable.GetString2(102604), Limit.ToString(), RegistryValueKind.String);
        }

        /// <summary>
        /// The runtime runs this once per application domain, and other threads wait for it to
        /// finish, so only one instance is built.
        /// </summary>
        static RegistrySettings()
        {
            instance = new RegistrySettings();
        }
    }
}
