using Hashing;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace SyvoMex.PAHelperTool
{
    /// <summary>
    /// Names the registry value (under HKEY_CURRENT_USER) behind a static setting property, and
    /// reads and writes it for the property's accessors. A value is read once and then served from
    /// the cache, unless AlwayRead asks for a fresh read on every get. IsEncrypt keeps the value
    /// in its encoded form in the registry.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class RegkeyAttribute : Attribute
    {
        private static readonly Dictionary<string, object> cache = new Dictionary<string, object>();
        private static readonly object syncRoot = new object();

        public string KeyName { get; set; }

        public string SubKey { get; set; }

        public object DefaultValue { get; set; }

        /// <summary>Writes the default into the registry when the value is not there yet.</summary>
        public bool CreateWhenNotExist { get; set; }

        /// <summary>Reads the registry on every get instead of the cached value.</summary>
        public bool AlwayRead { get; set; }

        public bool IsEncrypt { get; set; }

        private static RegkeyAttribute Find(Type configType, string propertyName)
        {
            PropertyInfo property = configType.GetProperty(propertyName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
            if (property == null)
            {
                throw new ArgumentException("No setting " + propertyName + " in " + configType.FullName);
            }
            RegkeyAttribute attribute = (RegkeyAttribute)Attribute.GetCustomAttribute(property, typeof(RegkeyAttribute));
            if (attribute == null)
            {
                throw new ArgumentException("Setting " + propertyName + " has no Regkey attribute");
            }
            return attribute;
        }

        private static bool TryConvert<T>(object value, out T result)
        {
            result = default(T);
            if (value == null)
            {
                return false;
            }
            if (value is T)
            {
                result = (T)value;
                return true;
            }
            try
            {
                result = (T)System.Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
            catch (InvalidCastException)
            {
                return false;
            }
        }

        private static string ToText(object value)
        {
            return System.Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Value of the setting; defaultValue, when not null, takes the place of the attribute's
        /// DefaultValue for a value missing from the registry.
        /// </summary>
        public static T GetValue<T>(Type configType, string propertyName, object defaultValue)
        {
            RegkeyAttribute attribute = Find(configType, propertyName);
            string cacheKey = configType.FullName + "." + propertyName;
            lock (syncRoot)
            {
                object cached;
                T cachedValue;
                if (!attribute.AlwayRead && cache.TryGetValue(cacheKey, out cached) && TryConvert(cached, out cachedValue))
                {
                    return cachedValue;
                }
            }

            object fallback = defaultValue ?? attribute.DefaultValue;
            object result = fallback;
            try
            {
                object stored = null;
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(attribute.SubKey, false))
                {
                    if (key != null)
                    {
                        stored = key.GetValue(attribute.KeyName);
                    }
                }

                if (stored != null)
                {
                    string text = ToText(stored);
                    if (attribute.IsEncrypt)
                    {
                        text = FileHashHelper.Decrypt(text);
                    }
                    result = text;
                }
                else if (attribute.CreateWhenNotExist && fallback != null)
                {
                    Write(attribute, fallback);
                }
            }
            catch (System.Security.SecurityException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }

            T value;
            if (!TryConvert(result, out value))
            {
                TryConvert(fallback, out value);
            }
            lock (syncRoot)
            {
                cache[cacheKey] = value;
            }
            return value;
        }

        /// <summary>Writes the setting into the registry and the cache.</summary>
        public static void SetValue(Type configType, string propertyName, object value)
        {
            RegkeyAttribute attribute = Find(configType, propertyName);
            Write(attribute, value);
            lock (syncRoot)
            {
                cache[configType.FullName + "." + propertyName] = value;
            }
        }

        private static void Write(RegkeyAttribute attribute, object value)
        {
            string text = ToText(value) ?? "";
            if (attribute.IsEncrypt)
            {
                text = FileHashHelper.Encrypt(text);
            }
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(attribute.SubKey))
            {
                key.SetValue(attribute.KeyName, text, RegistryValueKind.String);
            }
        }
    }
}
