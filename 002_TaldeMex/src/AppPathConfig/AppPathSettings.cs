/*
 * Resolves three working directories and one application path per office suite from values under a
 * current-user registry key, and writes a default back for any value that is missing. The
 * constructor starts every field empty and runs LoadSettings, so a new instance already holds
 * resolved values and the key exists afterwards. LoadSettings fills the directories first, then
 * parses the stored path pair into AppPathsByType and rewrites it in a fixed format. SaveAppPath
 * later replaces one entry of that pair and writes the pair back.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using RegistryAccess;
using PowerPointTools2;
using SlideAnimation;
using static SyvoMex.TaldeMex;
using App.Animation.Shared;
using Resources3;

namespace AppPathConfig
{
	internal class AppPathSettings
	{
		protected string BaseDirectory;

		protected string ProfileDirectory;

		protected string CacheDirectory;

		/// <summary>
		/// After LoadSettings this holds an entry for both App_MSO and APP_WPS, so the lookups in
		/// the format calls find both keys.
		/// </summary>
		protected Dictionary<ApplicationType, string> AppPathsByType;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public AppPathSettings()
		{
			BaseDirectory = string.Empty;
			ProfileDirectory = string.Empty;
			CacheDirectory = string.Empty;
			AppPathsByType = new Dictionary<ApplicationType, string>();
			LoadSettings();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void LoadSettings()
		{
			RegistryHelper obj = RegistryHelper.GetInstance();
			// The key is created first so that it exists before any value below is written into
			// it.
			if (!obj.KeyExists(Registry.CurrentUser, StringTable.GetString2(134254)))
			{
				obj.CreateKey(Registry.CurrentUser, StringTable.GetString2(134254));
			}
			if (obj.ValueExists(Registry.CurrentUser, StringTable.GetString2(134254), StringTable.GetString2(134340)))
			{
				BaseDirectory = obj.GetValue(Registry.CurrentUser, StringTable.GetString2(134254), StringTable.GetString2(134340));
			}
			else
			{
				// The default base directory lies under the path from GetConfigPath and is stored,
				// so later runs read it back instead of recomputing it.
				BaseDirectory = SlideAnimator.CombinePath(PowerPointHelpers.GetInstance().GetConfigPath(), StringTable.GetString2(134358));
				obj.SetValue(Registry.CurrentUser, StringTable.GetString2(134254), StringTable.GetString2(134340), BaseDirectory, RegistryValueKind.String);
			}
			if (obj.ValueExists(Registry.CurrentUser, StringTable.GetString2(134254), StringTable.GetString2(134358)))
			{
				ProfileDirectory = obj.GetValue(Registry.CurrentUser, StringTable.GetString2(134254), StringTable.GetString2(134358));
			}
			else
			{
				// This default is derived from BaseDirectory, so the base directory must be
				// resolved first; the cache default below depends on it the same way.
				ProfileDirectory = SlideAnimator.CombinePath(BaseDirectory, StringTable.GetString2(134372));
				obj.SetValue(Registry.CurrentUser, StringTable.GetString2(134254), StringTable.GetString2(134358), ProfileDirectory, RegistryValueKind.String);
			}
			if (obj.ValueExists(Registry.CurrentUser, StringTable.GetString2(134254), StringTable.GetString2(134386)))
			{
				CacheDirectory = obj.GetValue(Registry.CurrentUser, StringTable.GetString2(134254), StringTable.GetString2(134386));
			}
			else
			{
				CacheDirectory = SlideAnimator.CombinePath(BaseDirectory, StringTable.GetString2(134406));
				obj.SetValue(Registry.CurrentUser, StringTable.GetString2(134254), StringTable.GetString2(134386), CacheDirectory, RegistryValueKind.String);
			}
			AppPathsByType.Clear();
			// Both suites start with the same default path, so a missing or malformed stored value
			// still leaves an entry for each.
			AppPathsByType.Add(ApplicationType.App_MSO, StringTable.GetString2(60354));
			AppPathsByType.Add(ApplicationType.APP_WPS, StringTable.GetString2(60354));
			if (obj.ValueExists(Registry.CurrentUser, StringTable.GetString2(134254), StringTable.GetString2(134432)))
			{
				string text = obj.GetValue(Registry.CurrentUser, StringTable.GetString2(134254), StringTable.GetString2(134432));
				// Each '|'-separated segment describes one suite, and only the first two segments
				// are read.
				string[] array = text.Split(new char[1] { '|' });
				if (array.Length > 0)
				{
					try
					{
						for (int i = 0; i < array.Length && i < 2; i++)
						{
							string text2 = array[i];
							bool flag = true;
							// A segment containing one of the two markers picks its suite by that
							// marker. An unmarked segment falls back to its position: first for
							// App_MSO, second for APP_WPS.
							if (text2.Contains(StringTable.GetString2(123756)))
							{
								flag = true;
							}
							else if (text2.Contains(StringTable.GetString2(123766)))
							{
								flag = false;
							}
							else if (i == 0)
							{
								flag = true;
							}
							else if (i == 1)
							{
								flag = false;
							}
							string[] array2 = text2.Split(new char[1] { ',' });
							string value = StringTable.GetString2(60354);
							// The text after the first comma is taken only when the first field
							// equals the App_MSO marker in a segment chosen for App_MSO, or equals
							// the WPS marker. Otherwise the suite gets the default path. For
							// example, a segment made of the WPS marker, a comma and a path sets
							// the APP_WPS entry to that path.
							if (array2.Length > 1 && (flag && array2[0] == StringTable.GetString2(123756) || array2[0] == StringTable.GetString2(123766)))
							{
								value = array2[1];
							}
							// A second segment for the same suite overwrites the first, and the
							// other suite keeps its default.
							if (flag)
							{
								AppPathsByType[ApplicationType.App_MSO] = value;
							}
							else
							{
								AppPathsByType[ApplicationType.APP_WPS] = value;
							}
						}
					}
					catch
					{
						// Any exception while parsing resets the stored value and both entries to
						// their defaults.
						text = StringTable.GetString2(134454);
						obj.SetValue(Registry.CurrentUser, StringTable.GetString2(134254), StringTable.GetString2(134432), text, RegistryValueKind.String);
						AppPathsByType.Clear();
						AppPathsByType.Add(ApplicationType.App_MSO, StringTable.GetString2(60354));
						AppPathsByType.Add(ApplicationType.APP_WPS, StringTable.GetString2(60354));
					}
				}
				else
				{
					text = StringTable.GetString2(134454);
					obj.SetValue(Registry.CurrentUser, StringTable.GetString2(134254), StringTable.GetString2(134432), text, RegistryValueKind.String);
				}
			}
			else
			{
				string value2 = StringTable.GetString2(134454);
				obj.SetValue(Registry.CurrentUser, StringTable.GetString2(134254), StringTable.GetString2(134432), value2, RegistryValueKind.String);
			}
			// This runs on every path through the method, so the stored value is always rewritten
			// in this format from the dictionary, replacing whatever the branches above wrote.
			string value3 = string.Format(StringTable.GetString2(134484), AppPathsByType[ApplicationType.App_MSO], AppPathsByType[ApplicationType.APP_WPS]);
			obj.SetValue(Registry.CurrentUser, StringTable.GetString2(134254), StringTable.GetString2(134432), value3, RegistryValueKind.String);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SaveAppPath(string path)
		{
			// The indexer adds or replaces the entry for the current animation's suite. The other
			// suite's path is kept, and both are written back together.
			AppPathsByType[AnimationStore.CurrentAnimation.AppType] = path;
			string value = string.Format(StringTable.GetString2(134484), AppPathsByType[ApplicationType.App_MSO], AppPathsByType[ApplicationType.APP_WPS]);
			RegistryHelper obj = RegistryHelper.GetInstance();
			obj.SetValue(Registry.CurrentUser, StringTable.GetString2(134254), StringTable.GetString2(134432), value, RegistryValueKind.String);
		}
	}
}
