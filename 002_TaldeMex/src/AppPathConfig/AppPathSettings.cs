/*
 * Loads, stores and updates per-user directory and application-path settings under a single
 * current-user registry key. The constructor resets the fields and calls LoadSettings.
 * LoadSettings creates the key if it is missing. It then reads each of the three directory values,
 * or builds a default and writes it back. Because the profile and cache defaults are built from
 * BaseDirectory, that value is resolved first. A pipe-separated value is parsed into one path each
 * for MSO and WPS and is then rewritten from the dictionary in a single format, which SaveAppPath
 * also writes.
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
		/// LoadSettings leaves exactly the MSO and WPS keys here, and both the final formatting and
		/// SaveAppPath index those keys directly.
		/// </summary>
		protected Dictionary<ApplicationType, string> AppPathsByType;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public AppPathSettings()
		{
			BaseDirectory = string.Empty;
			ProfileDirectory = string.Empty;
			CacheDirectory = string.Empty;
			AppPathsByType = new Dictionary<ApplicationType, string>();
			// Because loading runs in the constructor, each new instance reads the registry again
			// and rewrites the path-list value.
			LoadSettings();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void LoadSettings()
		{
			RegistryHelper registry = RegistryHelper.GetInstance();
			if (!registry.KeyExists(Registry.CurrentUser, StringTable.GetString2(134254)))
			{
				registry.CreateKey(Registry.CurrentUser, StringTable.GetString2(134254));
			}
			if (registry.ValueExists(Registry.CurrentUser, StringTable.GetString2(134254), StringTable.GetString2(134340)))
			{
				BaseDirectory = registry.GetValue(Registry.CurrentUser, StringTable.GetString2(134254), StringTable.GetString2(134340));
			}
			else
			{
				BaseDirectory = SlideAnimator.CombinePath(PowerPointHelpers.GetInstance().GetConfigPath(), StringTable.GetString2(134358));
				// The default is written back, so on the next load the stored branch is taken and
				// the value is not rebuilt.
				registry.SetValue(Registry.CurrentUser, StringTable.GetString2(134254), StringTable.GetString2(134340), BaseDirectory, RegistryValueKind.String);
			}
			if (registry.ValueExists(Registry.CurrentUser, StringTable.GetString2(134254), StringTable.GetString2(134358)))
			{
				ProfileDirectory = registry.GetValue(Registry.CurrentUser, StringTable.GetString2(134254), StringTable.GetString2(134358));
			}
			else
			{
				// This builds on BaseDirectory, which may be a stored custom value, so the default
				// profile folder follows a relocated base.
				ProfileDirectory = SlideAnimator.CombinePath(BaseDirectory, StringTable.GetString2(134372));
				registry.SetValue(Registry.CurrentUser, StringTable.GetString2(134254), StringTable.GetString2(134358), ProfileDirectory, RegistryValueKind.String);
			}
			if (registry.ValueExists(Registry.CurrentUser, StringTable.GetString2(134254), StringTable.GetString2(134386)))
			{
				CacheDirectory = registry.GetValue(Registry.CurrentUser, StringTable.GetString2(134254), StringTable.GetString2(134386));
			}
			else
			{
				CacheDirectory = SlideAnimator.CombinePath(BaseDirectory, StringTable.GetString2(134406));
				registry.SetValue(Registry.CurrentUser, StringTable.GetString2(134254), StringTable.GetString2(134386), CacheDirectory, RegistryValueKind.String);
			}
			AppPathsByType.Clear();
			// Both types start at the same default, so a type with no usable stored entry keeps
			// it.
			AppPathsByType.Add(ApplicationType.App_MSO, StringTable.GetString2(60354));
			AppPathsByType.Add(ApplicationType.APP_WPS, StringTable.GetString2(60354));
			if (registry.ValueExists(Registry.CurrentUser, StringTable.GetString2(134254), StringTable.GetString2(134432)))
			{
				string storedPaths = registry.GetValue(Registry.CurrentUser, StringTable.GetString2(134254), StringTable.GetString2(134432));
				string[] entries = storedPaths.Split(new char[1] { '|' });
				if (entries.Length > 0)
				{
					try
					{
						// Only the first two entries are read and any later ones are ignored. An
						// entry with neither tag is placed by its position, with the first going
						// to MSO and the second to WPS. Two entries that resolve to the same type
						// leave the second one's value.
						for (int i = 0; i < entries.Length && i < 2; i++)
						{
							string entry = entries[i];
							bool isMso = true;
							if (entry.Contains(StringTable.GetString2(123756)))
							{
								isMso = true;
							}
							else if (entry.Contains(StringTable.GetString2(123766)))
							{
								isMso = false;
							}
							else if (i == 0)
							{
								isMso = true;
							}
							else if (i == 1)
							{
								isMso = false;
							}
							// Only the second comma field becomes the path, and only when the
							// first field is a tag. For example, an untagged entry resets its
							// positional type to the default.
							string[] fields = entry.Split(new char[1] { ',' });
							string value = StringTable.GetString2(60354);
							// The && binds tighter than ||, so an entry whose first field equals
							// the 123766 tag is taken even when isMso is true; its path then lands
							// under MSO.
							if (fields.Length > 1 && (isMso && fields[0] == StringTable.GetString2(123756) || fields[0] == StringTable.GetString2(123766)))
							{
								value = fields[1];
							}
							if (isMso)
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
						// If parsing throws, the stored value is reset to the default and both
						// paths return to the default.
						storedPaths = StringTable.GetString2(134454);
						registry.SetValue(Registry.CurrentUser, StringTable.GetString2(134254), StringTable.GetString2(134432), storedPaths, RegistryValueKind.String);
						AppPathsByType.Clear();
						AppPathsByType.Add(ApplicationType.App_MSO, StringTable.GetString2(60354));
						AppPathsByType.Add(ApplicationType.APP_WPS, StringTable.GetString2(60354));
					}
				}
				else
				{
					storedPaths = StringTable.GetString2(134454);
					registry.SetValue(Registry.CurrentUser, StringTable.GetString2(134254), StringTable.GetString2(134432), storedPaths, RegistryValueKind.String);
				}
			}
			else
			{
				string defaultValue = StringTable.GetString2(134454);
				registry.SetValue(Registry.CurrentUser, StringTable.GetString2(134254), StringTable.GetString2(134432), defaultValue, RegistryValueKind.String);
			}
			// This runs after every branch, so the stored value always ends up in one format, MSO
			// first and then WPS, replacing any default written just above.
			string canonicalValue = string.Format(StringTable.GetString2(134484), AppPathsByType[ApplicationType.App_MSO], AppPathsByType[ApplicationType.APP_WPS]);
			registry.SetValue(Registry.CurrentUser, StringTable.GetString2(134254), StringTable.GetString2(134432), canonicalValue, RegistryValueKind.String);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SaveAppPath(string path)
		{
			// The type is taken from the current animation. The caller's path replaces that type's
			// entry, and the other type's path is written back unchanged.
			AppPathsByType[AnimationStore.CurrentAnimation.AppType] = path;
			string value = string.Format(StringTable.GetString2(134484), AppPathsByType[ApplicationType.App_MSO], AppPathsByType[ApplicationType.APP_WPS]);
			RegistryHelper registry = RegistryHelper.GetInstance();
			registry.SetValue(Registry.CurrentUser, StringTable.GetString2(134254), StringTable.GetString2(134432), value, RegistryValueKind.String);
		}
	}
}
