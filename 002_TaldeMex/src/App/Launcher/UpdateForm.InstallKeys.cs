/*
 * Writes the launcher's per-user registry settings under HKEY_CURRENT_USER, building most values
 * by joining a base folder with a suffix from the string table. ConfigureInstallKeys is the entry
 * point. It creates its keys when missing and picks a base folder: a stored entry if one is
 * present, otherwise the local data path. It then writes path values built from that folder, from
 * the common data path and from the settings loader's value. Last, it calls WriteContextMenuKeys,
 * CopyUserRegistryValues and WriteFileAssociations in that order. Both Write methods fetch the
 * singleton registry helper again and base their values on the local data path alone, so the
 * stored override never reaches them.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Runtime.CompilerServices;
using SyvoMex;

namespace App.Launcher
{
    internal partial class UpdateForm : App.Common.TitleBarForm
    {
		/// <summary>
		/// Runs the main setup in one pass. The plain SetValue calls run on every call, while each
		/// existence check only creates a key that is not already there. NoInlining keeps the JIT
		/// from folding this method into its caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        private void ConfigureInstallKeys()
        {
			// This is the default base folder; it is kept only when the stored entry read below is
			// null or empty.
			string p = PowerPointTools2.PowerPointHelpers.GetInstance().GetLocalDataPath();
            RegistryAccess.RegistryHelper obj = RegistryAccess.RegistryHelper.GetInstance();
            // These three keys are created before anything is read or written, because the base
            // folder is read from the first of them and the next writes target the first and
            // third.
            if (!obj.isRegkeyExists(Registry.CurrentUser, Resources3.StringTable.GetString2(107422)))
            {
                obj.createRegKey(Registry.CurrentUser, Resources3.StringTable.GetString2(107422));
            }
            if (!obj.isRegkeyExists(Registry.CurrentUser, Resources3.StringTable.GetString2(107782)))
            {
                obj.createRegKey(Registry.CurrentUser, Resources3.StringTable.GetString2(107782));
            }
            if (!obj.isRegkeyExists(Registry.CurrentUser, Resources3.StringTable.GetString2(94354)))
            {
                obj.createRegKey(Registry.CurrentUser, Resources3.StringTable.GetString2(94354));
            }
			// p is replaced here by a value read from the key ensured just above, so every path
			// built below rests on that stored entry, or on the local data path fetched at the
			// start when no entry is stored.
			string storedPath = obj.GetRegValue(Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(107498));
			if (!string.IsNullOrEmpty(storedPath))
			{
				p = storedPath;
			}
            // Paths here are joined by plain string concatenation, which inserts no separator, so
            // each suffix has to begin with whatever separator the path needs; otherwise p and the
            // suffix run together.
            obj.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(94354), Resources3.StringTable.GetString2(107934), p + Resources3.StringTable.GetString2(107954), RegistryValueKind.String);
            obj.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(94354), Resources3.StringTable.GetString2(94456), p + Resources3.StringTable.GetString2(94506), RegistryValueKind.String);
            // This value goes back into the same key that the base folder was read from.
            obj.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(158152), p + Resources3.StringTable.GetString2(434516), RegistryValueKind.String);
            if (!obj.isRegkeyExists(Registry.CurrentUser, Resources3.StringTable.GetString2(96032)))
            {
                obj.createRegKey(Registry.CurrentUser, Resources3.StringTable.GetString2(96032));
            }
            obj.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(96032), Resources3.StringTable.GetString2(111752), p + Resources3.StringTable.GetString2(111774), RegistryValueKind.String);
            if (!obj.isRegkeyExists(Registry.CurrentUser, Resources3.StringTable.GetString2(126526)))
            {
                obj.createRegKey(Registry.CurrentUser, Resources3.StringTable.GetString2(126526));
            }
            // rootPath is whatever the settings loader returns. It is stored unchanged and is also
            // the prefix for three paths below, so an empty return leaves each of those values as
            // its bare suffix.
            string rootPath = RemoteConfig.SettingsLoader.GetFooterLabel();
            obj.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(126526), Resources3.StringTable.GetString2(126658), rootPath, RegistryValueKind.String);
            // The base here is the common data path, not p, so the stored override does not move
            // this folder.
            string rootPathDir = PowerPointTools2.PowerPointHelpers.GetInstance().GetCommonDataPath() + Resources3.StringTable.GetString2(126712);
            obj.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(126526), Resources3.StringTable.GetString2(126682), rootPathDir, RegistryValueKind.String);
            // This is the only folder this method creates on disk; every other path is written to
            // the registry without creating anything.
            PathHelper.DirectoryCreate(rootPathDir);
            string animDir = PowerPointTools2.PowerPointHelpers.GetInstance().GetCommonDataPath() + Resources3.StringTable.GetString2(434606);
            // This value shares the common data path base with rootPathDir but uses a different
            // suffix and a different key.
            obj.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(128486), Resources3.StringTable.GetString2(432932), animDir, RegistryValueKind.String);
            
            // Three paths share the rootPath prefix; for example, with rootPath R, each value is R
            // followed directly by its own suffix.
            string winHidePath = rootPath + Resources3.StringTable.GetString2(434646);
            obj.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(128486), Resources3.StringTable.GetString2(428886), winHidePath, RegistryValueKind.String);
            string animEditorLauncherPath = rootPath + Resources3.StringTable.GetString2(434710);
            obj.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(128486), Resources3.StringTable.GetString2(428916), animEditorLauncherPath, RegistryValueKind.String);
            string mtShowingCtrlPath = rootPath + Resources3.StringTable.GetString2(434784);
            obj.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(128486), Resources3.StringTable.GetString2(428954), mtShowingCtrlPath, RegistryValueKind.String);
            // Only for the WPS application type, and only when the value is absent, a value with
            // empty data is created. An existing value is left as it is, whatever it holds, and
            // nothing is written for other application types.
            if (App.Animation.Shared.AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS && !obj.isRegValueExists(Registry.CurrentUser, Resources3.StringTable.GetString2(432964), Resources3.StringTable.GetString2(433042)))
            {
                obj.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(432964), Resources3.StringTable.GetString2(433042), "", RegistryValueKind.String);
            }
            if (!obj.isRegkeyExists(Registry.CurrentUser, Resources3.StringTable.GetString2(134254)))
            {
                obj.createRegKey(Registry.CurrentUser, Resources3.StringTable.GetString2(134254));
            }
            // These paths are built with CombinePath rather than concatenation. The second and
            // third are nested under i648_bit_system_dir rather than under p, so changing the
            // first suffix moves all three.
            string i648_bit_system_dir = SlideAnimation.SlideAnimator.CombinePath(p, Resources3.StringTable.GetString2(134358));
            obj.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(134254), Resources3.StringTable.GetString2(134340), i648_bit_system_dir, RegistryValueKind.String);
            string i646_bit_system_dir = SlideAnimation.SlideAnimator.CombinePath(i648_bit_system_dir, Resources3.StringTable.GetString2(134372));
            obj.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(134254), Resources3.StringTable.GetString2(134358), i646_bit_system_dir, RegistryValueKind.String);
            string parallels_status_path = SlideAnimation.SlideAnimator.CombinePath(i648_bit_system_dir, Resources3.StringTable.GetString2(134406));
            obj.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(134254), Resources3.StringTable.GetString2(134386), parallels_status_path, RegistryValueKind.String);
            if (!obj.isRegkeyExists(Registry.CurrentUser, Resources3.StringTable.GetString2(111520)))
            {
                obj.createRegKey(Registry.CurrentUser, Resources3.StringTable.GetString2(111520));
            }
            // This is the last value built from p; it is written before the three helper calls
            // below run.
            obj.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(111520), Resources3.StringTable.GetString2(111618), p + Resources3.StringTable.GetString2(111654), RegistryValueKind.String);
            // The calls run in a fixed order: context menu keys, then CopyUserRegistryValues, then
            // file associations. The two Write methods read the local data path again themselves,
            // so the override held in p does not affect the values they write.
            WriteContextMenuKeys();
            CopyUserRegistryValues();
            WriteFileAssociations();
        }

		/// <summary>
		/// Creates three keys when they are missing and writes path values into them. Each value is
		/// the local data path followed directly by a suffix from the string table, with no
		/// separator added.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteFileAssociations()
        {
			RegistryAccess.RegistryHelper obj = RegistryAccess.RegistryHelper.GetInstance();
            // Despite the name, this is the local data path itself, not the settings loader's
            // value that ConfigureInstallKeys calls rootPath, and no stored override is applied
            // here.
            string rootPath = PowerPointTools2.PowerPointHelpers.GetInstance().GetLocalDataPath();
            if (!obj.isRegkeyExists(Registry.CurrentUser, Resources3.StringTable.GetString2(87258)))
            {
                obj.createRegKey(Registry.CurrentUser, Resources3.StringTable.GetString2(87258));
            }
            obj.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(87258), Resources3.StringTable.GetString2(87402), rootPath + Resources3.StringTable.GetString2(108184), RegistryValueKind.String);
            obj.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(87258), Resources3.StringTable.GetString2(87442), rootPath + Resources3.StringTable.GetString2(108262), RegistryValueKind.String);
            obj.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(87258), Resources3.StringTable.GetString2(87472), rootPath + Resources3.StringTable.GetString2(108374), RegistryValueKind.String);
            obj.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(87258), Resources3.StringTable.GetString2(87382), rootPath + Resources3.StringTable.GetString2(108530), RegistryValueKind.String);
            obj.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(87258), Resources3.StringTable.GetString2(87620), rootPath + Resources3.StringTable.GetString2(108628), RegistryValueKind.String);
            // The second and third keys are handled the same way: each is created when missing,
            // then given values under the same two value names, with different suffixes.
            if (!obj.isRegkeyExists(Registry.CurrentUser, Resources3.StringTable.GetString2(73938)))
            {
                obj.createRegKey(Registry.CurrentUser, Resources3.StringTable.GetString2(73938));
            }
            obj.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(73938), Resources3.StringTable.GetString2(73550), rootPath + Resources3.StringTable.GetString2(108706), RegistryValueKind.String);
            obj.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(73938), Resources3.StringTable.GetString2(73570), rootPath + Resources3.StringTable.GetString2(108830), RegistryValueKind.String);
            if (!obj.isRegkeyExists(Registry.CurrentUser, Resources3.StringTable.GetString2(88956)))
            {
                obj.createRegKey(Registry.CurrentUser, Resources3.StringTable.GetString2(88956));
            }
            obj.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(88956), Resources3.StringTable.GetString2(73550), rootPath + Resources3.StringTable.GetString2(109414), RegistryValueKind.String);
            obj.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(88956), Resources3.StringTable.GetString2(73570), rootPath + Resources3.StringTable.GetString2(109554), RegistryValueKind.String);

        }

        /// <summary>
        /// Creates six keys, then writes the local data path joined with a suffix into five of
        /// them. All keys are created before any value is written, so every SetValue below targets
        /// a key this method has already ensured.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteContextMenuKeys()
        {
            RegistryAccess.RegistryHelper obj = RegistryAccess.RegistryHelper.GetInstance();
            // The local data path is read again here rather than passed in, so this method gives
            // the same result whether or not ConfigureInstallKeys found a stored override.
            string installPath = PowerPointTools2.PowerPointHelpers.GetInstance().GetLocalDataPath();

            if (!obj.isRegkeyExists(Registry.CurrentUser, Resources3.StringTable.GetString2(109662)))
            {
                obj.createRegKey(Registry.CurrentUser, Resources3.StringTable.GetString2(109662));
            }
            if (!obj.isRegkeyExists(Registry.CurrentUser, Resources3.StringTable.GetString2(84042)))
            {
                obj.createRegKey(Registry.CurrentUser, Resources3.StringTable.GetString2(84042));
            }
            if (!obj.isRegkeyExists(Registry.CurrentUser, Resources3.StringTable.GetString2(74880)))
            {
                obj.createRegKey(Registry.CurrentUser, Resources3.StringTable.GetString2(74880));
            }
            if (!obj.isRegkeyExists(Registry.CurrentUser, Resources3.StringTable.GetString2(82688)))
            {
                obj.createRegKey(Registry.CurrentUser, Resources3.StringTable.GetString2(82688));
            }
            if (!obj.isRegkeyExists(Registry.CurrentUser, Resources3.StringTable.GetString2(83130)))
            {
                obj.createRegKey(Registry.CurrentUser, Resources3.StringTable.GetString2(83130));
            }
            if (!obj.isRegkeyExists(Registry.CurrentUser, Resources3.StringTable.GetString2(84634)))
            {
                obj.createRegKey(Registry.CurrentUser, Resources3.StringTable.GetString2(84634));
            }
            // Each of the five keys gets a value under the name from entry 73550. The first two
            // keys also get one under 73570, and every key gets one more name of its own; for
            // example, 74880 and 82688 both use 75018.
            obj.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84042), Resources3.StringTable.GetString2(73550), installPath + Resources3.StringTable.GetString2(109784), RegistryValueKind.String);
            obj.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84042), Resources3.StringTable.GetString2(109922), installPath + Resources3.StringTable.GetString2(109940), RegistryValueKind.String);
            obj.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84042), Resources3.StringTable.GetString2(73570), installPath + Resources3.StringTable.GetString2(110042), RegistryValueKind.String);
            obj.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(74880), Resources3.StringTable.GetString2(73550), installPath + Resources3.StringTable.GetString2(110144), RegistryValueKind.String);
            obj.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(74880), Resources3.StringTable.GetString2(75018), installPath + Resources3.StringTable.GetString2(110266), RegistryValueKind.String);
            obj.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(74880), Resources3.StringTable.GetString2(73570), installPath + Resources3.StringTable.GetString2(110368), RegistryValueKind.String);
            obj.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(82688), Resources3.StringTable.GetString2(73550), installPath + Resources3.StringTable.GetString2(110480), RegistryValueKind.String);
            obj.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(82688), Resources3.StringTable.GetString2(75018), installPath + Resources3.StringTable.GetString2(110598), RegistryValueKind.String);
            obj.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(83130), Resources3.StringTable.GetString2(73550), installPath + Resources3.StringTable.GetString2(110696), RegistryValueKind.String);
            obj.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(83130), Resources3.StringTable.GetString2(83272), installPath + Resources3.StringTable.GetString2(110830), RegistryValueKind.String);
            obj.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(73550), installPath + Resources3.StringTable.GetString2(110946), RegistryValueKind.String);
            obj.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(84774), installPath + Resources3.StringTable.GetString2(111076), RegistryValueKind.String);
        }
    }
}
