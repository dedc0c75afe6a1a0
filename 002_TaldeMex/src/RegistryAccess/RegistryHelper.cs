using System;
using Microsoft.Win32;

namespace RegistryAccess
{
    /// <summary>
    /// Reads and writes keys and values under a registry root (Registry.CurrentUser and the like).
    /// Keys are given as a sub-key path below the root, values by name; values are read back as
    /// strings. The code reaches the same operations under several names, kept here as one-line
    /// forwards to KeyExists, CreateKey, ValueExists, GetValue and SetValue.
    /// </summary>
    public class RegistryHelper
    {
        private static readonly RegistryHelper instance = new RegistryHelper();

        private RegistryHelper()
        {
        }

        public static RegistryHelper GetInstance()
        {
            return instance;
        }

        public static RegistryHelper getInstance()
        {
            return instance;
        }

        public static RegistryHelper Instance
        {
            get { return instance; }
        }

        /// <summary>True when the sub-key exists below the root.</summary>
        public bool KeyExists(RegistryKey root, string subKey)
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

        /// <summary>Creates the sub-key (and any missing parents); an existing key is left as it is.</summary>
        public bool CreateKey(RegistryKey root, string subKey)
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
        public bool ValueExists(RegistryKey root, string subKey, string name)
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
        public string GetValue(RegistryKey root, string subKey, string name)
        {
            try
            {
                using (RegistryKey key = root.OpenSubKey(subKey, false))
                {
                    if (key == null)
                    {
                        return "";
                    }
                    object value = key.GetValue(name);
                    if (value == null)
                    {
                        return "";
                    }
                    if (value is string[] lines)
                    {
                        return string.Join(Environment.NewLine, lines);
                    }
                    return Convert.ToString(value);
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>Writes the value, creating the key first when it is missing.</summary>
        public bool SetValue(RegistryKey root, string subKey, string name, object value, RegistryValueKind kind)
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

        // Key exists.
        public bool CheckKey(RegistryKey root, string subKey) { return KeyExists(root, subKey); }
        public bool IsKeyExist(RegistryKey root, string subKey) { return KeyExists(root, subKey); }
        public bool IsSubKeyExist(RegistryKey root, string subKey) { return KeyExists(root, subKey); }
        public bool ItemExist(RegistryKey root, string subKey) { return KeyExists(root, subKey); }
        public bool RegKeyExists(RegistryKey root, string subKey) { return KeyExists(root, subKey); }
        public bool SubKeyExists(RegistryKey root, string subKey) { return KeyExists(root, subKey); }
        public bool isRegkeyExists(RegistryKey root, string subKey) { return KeyExists(root, subKey); }
        public bool KeyIsMissing(RegistryKey root, string subKey) { return !KeyExists(root, subKey); }

        /// <summary>True when the key holds a sub-key of the given name.</summary>
        public bool SubKeyExists(RegistryKey root, string subKey, string childName)
        {
            return KeyExists(root, subKey + "\\" + childName);
        }

        // Create key.
        public bool CreateSubKey(RegistryKey root, string subKey) { return CreateKey(root, subKey); }
        public bool PrepareKey(RegistryKey root, string subKey) { return CreateKey(root, subKey); }
        public bool RegCreate(RegistryKey root, string subKey) { return CreateKey(root, subKey); }
        public bool WriteKey(RegistryKey root, string subKey) { return CreateKey(root, subKey); }
        public bool createRegKey(RegistryKey root, string subKey) { return CreateKey(root, subKey); }

        // Value exists.
        public bool CheckValue(RegistryKey root, string subKey, string name) { return ValueExists(root, subKey, name); }
        public bool GetItemExist(RegistryKey root, string subKey, string name) { return ValueExists(root, subKey, name); }
        public bool IsRegeditExit(RegistryKey root, string subKey, string name) { return ValueExists(root, subKey, name); }
        public bool IsValueExist(RegistryKey root, string subKey, string name) { return ValueExists(root, subKey, name); }
        public bool RegValueExists(RegistryKey root, string subKey, string name) { return ValueExists(root, subKey, name); }
        public bool isRegValueExists(RegistryKey root, string subKey, string name) { return ValueExists(root, subKey, name); }

        // Read value.
        public string GetItemStringValue(RegistryKey root, string subKey, string name) { return GetValue(root, subKey, name); }
        public string GetKeyValue(RegistryKey root, string subKey, string name) { return GetValue(root, subKey, name); }
        public string GetRegValue(RegistryKey root, string subKey, string name) { return GetValue(root, subKey, name); }
        public string GetString(RegistryKey root, string subKey, string name) { return GetValue(root, subKey, name); }
        public string GetStringRegistryValue(RegistryKey root, string subKey, string name) { return GetValue(root, subKey, name); }
        public string Read(RegistryKey root, string subKey, string name) { return GetValue(root, subKey, name); }
        public string ReadKey(RegistryKey root, string subKey, string name) { return GetValue(root, subKey, name); }
        public string ReadString(RegistryKey root, string subKey, string name) { return GetValue(root, subKey, name); }
        public string ReadValue(RegistryKey root, string subKey, string name) { return GetValue(root, subKey, name); }
        public string RegGetValue(RegistryKey root, string subKey, string name) { return GetValue(root, subKey, name); }
        public string RegRead(RegistryKey root, string subKey, string name) { return GetValue(root, subKey, name); }

        // Write value.
        public bool RegWrite(RegistryKey root, string subKey, string name, object value, RegistryValueKind kind) { return SetValue(root, subKey, name, value, kind); }
        public bool Save(RegistryKey root, string subKey, string name, object value, RegistryValueKind kind) { return SetValue(root, subKey, name, value, kind); }
        public bool SetRegValue(RegistryKey root, string subKey, string name, object value, RegistryValueKind kind) { return SetValue(root, subKey, name, value, kind); }
        public bool WriteValue(RegistryKey root, string subKey, string name, object value, RegistryValueKind kind) { return SetValue(root, subKey, name, value, kind); }
        public bool modifyRegistryValue(RegistryKey root, string subKey, string name, object value, RegistryValueKind kind) { return SetValue(root, subKey, name, value, kind); }
    }
}
