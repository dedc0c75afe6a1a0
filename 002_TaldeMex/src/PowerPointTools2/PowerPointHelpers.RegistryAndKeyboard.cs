/*
 * Reads, seeds and caches per-user settings stored under HKEY_CURRENT_USER, registers the enabled
 * hotkey bindings, and reports which modifier keys are held. Each setting getter follows the same
 * path: it returns a cached static value if one is set; otherwise it asks the RegistryHelper
 * singleton for the stored value; if none is stored, it writes a default and returns it. The
 * caches live in the shared fields cachedValueOne, cachedValueTwo, cachedValueThree, currentModel,
 * activeIndex and appEnabled, so the registry is read at most once per value unless the cached
 * result matches its "not loaded" marker. The host field holds one HotKeyController that
 * GetHotkeyRegistrar and RegisterHotkeys both create on demand. ReadStoredPath reads the entry
 * that EnsureSecondaryRegistryEntries seeds, so it finds a value only after that seeding has run
 * or the user has set one.
 */
namespace PowerPointTools2
{
    using App.Animation.Shared;
    using Dialogs3;
    using Hashing;
    using HotkeySettings;
    using Microsoft.Win32;
    using PowerPointAnimationHelper;
    using static SyvoMex.TaldeMex;
    using RegistryAccess;
    using Resources3;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal partial class PowerPointHelpers
    {
        /// <summary>
        /// Creates the controller on first call and then keeps returning it, so callers see the
        /// same instance that RegisterHotkeys uses for its registrations.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HotKeyController GetHotkeyRegistrar()
        {
            if (host == null)
            {
                host = new HotKeyController();
            }
            return host;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static String GetCachedValueOne()
        {
            // An empty string marks "not loaded", so a stored value that decodes to "" is never
            // cached and the registry is read again on every call.
            if (cachedValueOne != "")
            {
                return cachedValueOne;
            }
            RegistryHelper registryHelper = RegistryHelper.GetInstance();
            if (registryHelper.ValueExists(Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(111918)))
            {
                // The stored text is encoded and must go through FileHashHelper.Decode before it
                // is cached or returned.
                cachedValueOne = FileHashHelper.Decode(registryHelper.GetValue(Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(111918)));
            }
            else
            {
                cachedValueOne = StringTable.GetString2(111946);
                // The default is stored encoded, so the next process decodes it back to the same
                // string through the branch above.
                registryHelper.SetValue(Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(111918), FileHashHelper.Encode(cachedValueOne), RegistryValueKind.String);
            }
            return cachedValueOne;
        }

        /// <summary>
        /// Unlike the cached getters, this reads the registry on every call and writes no default.
        /// It needs both the key and the value to exist.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ReadStoredPath()
        {
            RegistryHelper registryHelper = RegistryHelper.GetInstance();
            if (registryHelper.KeyExists(Registry.CurrentUser, StringTable.GetString2(96032)) && registryHelper.ValueExists(Registry.CurrentUser, StringTable.GetString2(96032), StringTable.GetString2(111752)))
            {
                return registryHelper.GetValue(Registry.CurrentUser, StringTable.GetString2(96032), StringTable.GetString2(111752));
            }
            // When the value is missing, the user sees a warning-icon message and the caller gets
            // "". Callers must therefore handle an empty path.
            MessageDisplay.Show2(StringTable.GetString2(111876), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.Button1, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
            return "";
        }

        /// <summary>
        /// 初始化注册表键值
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnsureBaseRegistryEntries()
        {
            // Creates each key only if it is missing, then writes each default only where no value
            // exists, so values the user already set are kept. The defaults are BaseKey plus a
            // fixed suffix. The second key gets one value, under the same value name used for the
            // first key.
            RegistryHelper registryHelper = RegistryHelper.GetInstance();
            if (!registryHelper.KeyExists(Registry.CurrentUser, StringTable.GetString2(85008)))
            {
                registryHelper.CreateKey(Registry.CurrentUser, StringTable.GetString2(85008));
            }
            if (!registryHelper.ValueExists(Registry.CurrentUser, StringTable.GetString2(85008), StringTable.GetString2(73550)))
            {
                registryHelper.SetValue(Registry.CurrentUser, StringTable.GetString2(85008), StringTable.GetString2(73550), this.BaseKey + StringTable.GetString2(111188), RegistryValueKind.String);
            }
            if (!registryHelper.ValueExists(Registry.CurrentUser, StringTable.GetString2(85008), StringTable.GetString2(85136)))
            {
                registryHelper.SetValue(Registry.CurrentUser, StringTable.GetString2(85008), StringTable.GetString2(85136), this.BaseKey + StringTable.GetString2(111308), RegistryValueKind.String);
            }
            if (!registryHelper.KeyExists(Registry.CurrentUser, StringTable.GetString2(85336)))
            {
                registryHelper.CreateKey(Registry.CurrentUser, StringTable.GetString2(85336));
            }
            if (!registryHelper.ValueExists(Registry.CurrentUser, StringTable.GetString2(85336), StringTable.GetString2(73550)))
            {
                registryHelper.SetValue(Registry.CurrentUser, StringTable.GetString2(85336), StringTable.GetString2(73550), this.BaseKey + StringTable.GetString2(111394), RegistryValueKind.String);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnsureSecondaryRegistryEntries()
        {
            // This follows the same create-if-missing, write-if-absent pattern, but the defaults
            // are built from the local data path instead of BaseKey. The entry seeded second is
            // the one ReadStoredPath reads back.
            RegistryHelper registryHelper = RegistryHelper.GetInstance();
            if (!registryHelper.KeyExists(Registry.CurrentUser, StringTable.GetString2(111520)))
            {
                registryHelper.CreateKey(Registry.CurrentUser, StringTable.GetString2(111520));
            }
            if (!registryHelper.ValueExists(Registry.CurrentUser, StringTable.GetString2(111520), StringTable.GetString2(111618)))
            {
                registryHelper.SetValue(Registry.CurrentUser, StringTable.GetString2(111520), StringTable.GetString2(111618), GetInstance().GetLocalDataPath() + StringTable.GetString2(111654), RegistryValueKind.String);
            }
            if (!registryHelper.KeyExists(Registry.CurrentUser, StringTable.GetString2(96032)))
            {
                registryHelper.CreateKey(Registry.CurrentUser, StringTable.GetString2(96032));
            }
            if (!registryHelper.ValueExists(Registry.CurrentUser, StringTable.GetString2(96032), StringTable.GetString2(111752)))
            {
                registryHelper.SetValue(Registry.CurrentUser, StringTable.GetString2(96032), StringTable.GetString2(111752), GetInstance().GetLocalDataPath() + StringTable.GetString2(111774), RegistryValueKind.String);
            }
            // Unlike the two entries above, the key here is not created before the value is
            // written.
            if (!registryHelper.ValueExists(Registry.CurrentUser, StringTable.GetString2(94354), StringTable.GetString2(94456)))
            {
                registryHelper.SetValue(Registry.CurrentUser, StringTable.GetString2(94354), StringTable.GetString2(94456), GetInstance().GetLocalDataPath() + StringTable.GetString2(94506), RegistryValueKind.String);
            }
        }

        /// <summary>
        /// ★HotKeySetting★
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RegisterHotkeys()
        {
            // Any exception from fetching the bindings or from registering one of them ends the
            // loop with nothing reported, so bindings after the failing one are not attempted.
            try
            {
                // This is the same lazy creation as GetHotkeyRegistrar, so hotkeys can be
                // registered even if the registrar was never requested.
                if (host == null)
                {
                    host = new HotKeyController();
                }
                List<HotkeyManager.HotkeyBinding> bindings = HotkeyManager.GetInstance().GetBindings();
                foreach (HotkeyManager.HotkeyBinding el in bindings)
                {
                    if (el.Enabled)
                    {
                        // If a combination holds only modifier keys, the key stays Keys.A.
                        Keys key = Keys.A;
                        int modifiers = 0;
                        // Modifier keys are ORed into bit flags and any other key replaces the
                        // current key, so the last non-modifier wins. For example, Control, Shift,
                        // F gives modifiers 2|4 = 6 and key F. Alt, Control, X, Y gives 1|2 = 3
                        // and key Y.
                        foreach (Keys keyTemp in el.KeyCombination)
                        {
                            if (keyTemp == Keys.Control)
                            {
                                modifiers |= 2;
                            }
                            else
                            {
                                if (keyTemp == Keys.Shift)
                                {
                                    modifiers |= 4;
                                }
                                else
                                {
                                    if (keyTemp == Keys.Alt)
                                    {
                                        modifiers |= 1;
                                    }
                                    else
                                    {
                                        key = keyTemp;
                                    }
                                }
                            }
                        }
                        // The result of the registration is stored on the binding in the bindings
                        // returned by GetBindings.
                        bindings[bindings.IndexOf(el)].Registered = host.RegisterHotKey(el.Id, el.ActionName, modifiers, key);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// All bits in keys must be held. Extra held modifiers do not matter, so
        /// Keys.Control|Keys.Shift is true only when both are down, and it stays true if Alt is
        /// also down.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Boolean IsModifierPressed(Keys keys)
        {
            return (Control.ModifierKeys & keys) == keys;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Boolean IsControlPressed()
        {
            return PowerPointHelpers.IsModifierPressed(Keys.Control);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Boolean IsShiftPressed()
        {
            return PowerPointHelpers.IsModifierPressed(Keys.Shift);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Boolean IsAltPressed()
        {
            return PowerPointHelpers.IsModifierPressed(Keys.Alt);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static PowerPointHelpers.AppTag GetModelType()
        {
            // A value of 0 means "not loaded". Any nonzero model already cached is returned
            // without touching the registry.
            if (currentModel != 0)
            {
                return currentModel;
            }
            RegistryHelper registryHelper = RegistryHelper.GetInstance();
            if (registryHelper.ValueExists(Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(111896)))
            {
                PowerPointHelpers.AppTag storedModel = PowerPointHelpers.AppTag.Model_Simple;
                // A stored string that fails to parse falls back to Model_Simple for this process,
                // but the stored text is not replaced, so the next process parses it again.
                if (Enum.TryParse<PowerPointHelpers.AppTag>(registryHelper.GetValue(Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(111896)), out storedModel))
                {
                    currentModel = storedModel;
                }
                else
                {
                    currentModel = PowerPointHelpers.AppTag.Model_Simple;
                }
            }
            else
            {
                currentModel = PowerPointHelpers.AppTag.Model_Simple;
                registryHelper.SetValue(Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(111896), currentModel.ToString(), RegistryValueKind.String);
            }
            return currentModel;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static String GetCachedValueTwo()
        {
            // This uses the same encode/decode and empty-string caching rules as
            // GetCachedValueOne, with its own value name and default.
            if (cachedValueTwo != "")
            {
                return cachedValueTwo;
            }
            RegistryHelper registryHelper = RegistryHelper.GetInstance();
            if (registryHelper.ValueExists(Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(111958)))
            {
                cachedValueTwo = FileHashHelper.Decode(registryHelper.GetValue(Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(111958)));
                String result = cachedValueTwo;
                return result;
            }
            cachedValueTwo = StringTable.GetString2(111980);
            registryHelper.SetValue(Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(111958), FileHashHelper.Encode(cachedValueTwo), RegistryValueKind.String);
            return cachedValueTwo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static String GetCachedValueThree()
        {
            if (cachedValueThree != "")
            {
                return cachedValueThree;
            }
            RegistryHelper registryHelper = RegistryHelper.GetInstance();
            if (registryHelper.ValueExists(Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(112050)))
            {
                cachedValueThree = FileHashHelper.Decode(registryHelper.GetValue(Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(112050)));
                String result = cachedValueThree;
                return result;
            }
            cachedValueThree = StringTable.GetString2(112074);
            registryHelper.SetValue(Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(112050), FileHashHelper.Encode(cachedValueThree), RegistryValueKind.String);
            return cachedValueThree;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Boolean IsFeatureEnabled()
        {
            // activeIndex works as a tri-state cache: -1 is not loaded, 1 is enabled, and 0 is
            // disabled.
            if (activeIndex != -1)
            {
                return activeIndex == 1;
            }
            RegistryHelper registryHelper = RegistryHelper.GetInstance();
            if (registryHelper.ValueExists(Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(112182)))
            {
                // Only an exact match with one string-table entry enables the feature. Any other
                // stored text gives 0, and a missing value also gives 0 without anything being
                // written.
                activeIndex = ((registryHelper.GetValue(Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(112182)) != StringTable.GetString2(112202)) ? 0 : 1);
            }
            else
            {
                activeIndex = 0;
            }
            return activeIndex == 1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal String GetInstallPath()
        {
            RegistryHelper registryHelper = RegistryHelper.GetInstance();
            // The result is not cached, so every call queries the registry. On the first call
            // without a stored value, the default BaseKey plus suffix is written and returned.
            if (registryHelper.ValueExists(Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(112234)))
            {
                return registryHelper.GetValue(Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(112234));
            }
            string defaultInstallPath = this.BaseKey + StringTable.GetString2(112256);
            registryHelper.SetValue(Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(112234), defaultInstallPath, RegistryValueKind.String);
            return defaultInstallPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Boolean IsAppEnabled()
        {
            // The cache is keyed by the current animation's AppType. A hit returns at once; a miss
            // rebuilds the map from the registry.
            if (appEnabled.Count > 0 && appEnabled.ContainsKey(AnimationStore.CurrentAnimation.AppType))
            {
                return appEnabled[AnimationStore.CurrentAnimation.AppType];
            }
            RegistryHelper registryHelper = RegistryHelper.GetInstance();
            Boolean needsWrite = false;
            if (registryHelper.ValueExists(Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(112302)))
            {
                Boolean enabledForBoth = false;
                // A plain Boolean is the single-pair form: both suites get the same pair, and
                // the pair is rewritten in the paired form below.
                if (Boolean.TryParse(registryHelper.GetValue(Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(112302)), out enabledForBoth))
                {
                    appEnabled.Add(ApplicationType.App_MSO, enabledForBoth);
                    appEnabled.Add(ApplicationType.APP_WPS, enabledForBoth);
                    needsWrite = true;
                }
                else
                {
                    // The paired form is read as segments separated by '|', each holding
                    // "name,bool". For example, "App_MSO,True|APP_WPS,False" yields MSO true and
                    // WPS false, with nothing written back.
                    String[] pairs = registryHelper.GetValue(Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(112302)).Split(new Char[]
                    {
                        '|'
                    });
                    // A single segment such as "App_MSO,True" has length 1 and is ignored
                    // entirely, so both suites fall to false below and the value is rewritten.
                    if (pairs.Length >= 2)
                    {
                        foreach (String pair in pairs)
                        {
                            String[] pairParts = pair.Split(new Char[]
                            {
                                ','
                            });
                            if (pairParts.Length >= 2)
                            {
                                ApplicationType key = ApplicationType.AppUnkonwn;
                                Boolean suiteEnabled = false;
                                // A segment is skipped if its name is not an ApplicationType, if
                                // it names AppUnkonwn, or if its second part is not a Boolean.
                                // Boolean.TryParse accepts "true"/"false" in any case.
                                if (Enum.TryParse<ApplicationType>(pairParts[0], out key) && key != ApplicationType.AppUnkonwn && Boolean.TryParse(pairParts[1], out suiteEnabled))
                                {
                                    // If a suite appears in several segments, the last valid one
                                    // wins.
                                    if (!appEnabled.ContainsKey(key))
                                    {
                                        appEnabled.Add(key, suiteEnabled);
                                    }
                                    else
                                    {
                                        appEnabled[key] = suiteEnabled;
                                    }
                                }
                            }
                        }
                    }
                }
                // A suite missing from a parsed pair defaults to false, and the pair is written
                // back in full.
                if (!appEnabled.ContainsKey(ApplicationType.App_MSO))
                {
                    appEnabled.Add(ApplicationType.App_MSO, false);
                    needsWrite = true;
                }
                if (!appEnabled.ContainsKey(ApplicationType.APP_WPS))
                {
                    appEnabled.Add(ApplicationType.APP_WPS, false);
                    needsWrite = true;
                }
            }
            else
            {
                appEnabled.Add(ApplicationType.App_MSO, false);
                appEnabled.Add(ApplicationType.APP_WPS, false);
                needsWrite = true;
            }
            // Writing back only when a default was supplied or the single-pair form was converted
            // leaves a complete paired pair untouched.
            if (needsWrite)
            {
                registryHelper.SetValue(Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(112302), String.Format(StringTable.GetString2(112324), new Object[]
				{
					ApplicationType.App_MSO.ToString(),
					appEnabled[ApplicationType.App_MSO].ToString(),
					ApplicationType.APP_WPS.ToString(),
					appEnabled[ApplicationType.APP_WPS].ToString()
				}), RegistryValueKind.String);
            }
            // An AppType missing from the map, such as one that is neither MSO nor WPS, reports
            // false.
            return appEnabled.ContainsKey(AnimationStore.CurrentAnimation.AppType) && appEnabled[AnimationStore.CurrentAnimation.AppType];
        }
    }
}
