using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Tests
{
    // The tests, and the jobs they run, write the user's settings (the shape-name dictionary, the download center's
    // server, the numbering settings, a font's file, the slider look, the float box...). Every key and value of the
    // registry is noted before the first test and put back as it was when the test run's domain is unloaded: what was
    // absent is removed again.
    static class SavedSettings
    {
        class Saved
        {
            internal readonly Dictionary<string, object> Values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            internal readonly Dictionary<string, RegistryValueKind> Kinds = new Dictionary<string, RegistryValueKind>(StringComparer.OrdinalIgnoreCase);
            internal readonly Dictionary<string, Saved> Keys = new Dictionary<string, Saved>(StringComparer.OrdinalIgnoreCase);
        }

        internal static void PutBackOnUnload()
        {
            Saved user = Note(Registry.CurrentUser), machine = Note(Registry.LocalMachine);
            AppDomain.CurrentDomain.DomainUnload += (sender, e) =>
            {
                PutBack(Registry.CurrentUser, user);
                PutBack(Registry.LocalMachine, machine);
            };
        }

        static Saved Note(RegistryKey key)
        {
            var saved = new Saved();
            foreach (string name in key.GetValueNames())
            {
                saved.Values[name] = key.GetValue(name, null, RegistryValueOptions.DoNotExpandEnvironmentNames);
                saved.Kinds[name] = key.GetValueKind(name);
            }
            foreach (string name in key.GetSubKeyNames())
                using (RegistryKey sub = key.OpenSubKey(name))
                    saved.Keys[name] = Note(sub);
            return saved;
        }

        static void PutBack(RegistryKey key, Saved saved)
        {
            foreach (string name in key.GetValueNames())
                if (!saved.Values.ContainsKey(name))
                    key.DeleteValue(name, false);
            foreach (var value in saved.Values)
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(key.GetValue(value.Key, null, RegistryValueOptions.DoNotExpandEnvironmentNames), value.Value))
                    key.SetValue(value.Key, value.Value, saved.Kinds[value.Key]);
            foreach (string name in key.GetSubKeyNames())
                if (!saved.Keys.ContainsKey(name))
                    key.DeleteSubKeyTree(name, false);
            foreach (var sub in saved.Keys)
                using (RegistryKey open = key.CreateSubKey(sub.Key))
                    PutBack(open, sub.Value);
        }
    }
}
