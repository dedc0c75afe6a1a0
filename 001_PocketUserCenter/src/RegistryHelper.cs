using System;
using Microsoft.Win32;

namespace PocketUserCenter
{
    /// <summary>
    /// Reads and writes keys and values under a registry root (Registry.CurrentUser ...). Keys are
    /// sub-key paths below the root; values are read back as text.
    /// </summary>
    class RegistryHelper
    {
        private static readonly RegistryHelper instance = new RegistryHelper();

        private RegistryHelper()
        {
        }

        public static RegistryHelper GetInstance()
        {
            return instance;
        }

        /// <summary>True when the sub-key exists.</summary>
        public bool IsRegistryKeyExist(RegistryKey root, string subKey)
        {
            try
            {
                using (RegistryKey key = root.OpenSubKey(subKey, false))
                {
                    return key != null;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>Creates the sub-key and any missing parents.</summary>
        public bool CreateRegistryKey(RegistryKey root, string subKey)
        {
            try
            {
                using (RegistryKey key = root.CreateSubKey(subKey))
                {
                    return key != null;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>True when the key exists and holds a value of that name.</summary>
        public bool IsRegeditDataExit(RegistryKey root, string subKey, string name)
        {
            try
            {
                using (RegistryKey key = root.OpenSubKey(subKey, false))
                {
                    if (key == null)
                    {
                        return false;
                    }
                    foreach (string valueName in key.GetValueNames())
                    {
                        if (string.Equals(valueName, name, StringComparison.OrdinalIgnoreCase))
                        {
                            return true;
                        }
                    }
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>The value as text; "" when the key or value is missing.</summary>
        public string GetRegistryData(RegistryKey root, string subKey, string name)
        {
            try
            {
                using (RegistryKey key = root.OpenSubKey(subKey, false))
                {
                    object value = key == null ? null : key.GetValue(name);
                    return value == null ? "" : Convert.ToString(value);
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>Writes the value, creating the key when it is missing.</summary>
        public bool SetRegistryData(RegistryKey root, string subKey, string name, object value, RegistryValueKind kind)
        {
            try
            {
                using (RegistryKey key = root.CreateSubKey(subKey))
                {
                    if (key == null)
                    {
                        return false;
                    }
                    key.SetValue(name, value ?? "", kind);
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
