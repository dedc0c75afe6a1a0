/*
 * Reads the add-in's per-user settings from registry keys under HKEY_CURRENT_USER into this
 * class's properties, and creates missing keys and default values along the way. LoadSettings
 * first makes sure three keys exist, then seeds or reads the install path, two consent flags, a
 * unique id and several optional values, and stamps today's date. It then runs LoadConsentStates
 * and four further loaders. LoadConsentStates turns one delimited registry string into entries of
 * Dialogs3.MessageDisplay.TipStates. All key and value names come from
 * Resources3.StringTable.GetString2 by numeric id.
 */
using System;
using System.IO;
using System.Net.Mail;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Management;
using System.Net.NetworkInformation;
using Ionic.Zip;
using System.Xml;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Web;
using System.Security.Cryptography;

namespace PowerPointTools2
{
	partial class PowerPointHelpers
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadSettings()
		{
			string installPath = "";
			try
			{
				installPath = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
				installPath = installPath.Substring(8, (installPath.Length - 8));
				installPath = System.IO.Path.GetDirectoryName(installPath);
			}
			catch
			{
			}
			// The three keys are created before any value is read or written, because the calls
			// below assume their keys exist.
			RegistryAccess.RegistryHelper registry = RegistryAccess.RegistryHelper.GetInstance();
			if (!registry.KeyExists(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107422)))
			{
				registry.CreateKey(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107422));
			}
			if (!registry.KeyExists(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107782)))
			{
				registry.CreateKey(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107782));
			}
			if (!registry.KeyExists(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(94354)))
			{
				registry.CreateKey(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(94354));
			}
			// The computed installPath is only a first-run default. Once the value exists,
			// InstallPath is read back from the registry, so a stored path wins over the
			// assembly's current location.
			if (!registry.ValueExists(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(107498)))
			{
				registry.SetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(107498), installPath, Microsoft.Win32.RegistryValueKind.String);
			}
			InstallPath = registry.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(107498));
			// On first run the consent value is written as a default string, but ConsentGiven is
			// left as it was. Only an existing value is parsed. Convert.ToBoolean accepts only
			// "True" or "False" in any case; anything else throws, and this is outside any try
			// block.
			if (!registry.ValueExists(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(107888)))
			{
				registry.SetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(107888), Resources3.StringTable.GetString2(71008), Microsoft.Win32.RegistryValueKind.String);
			}
			else
			{
				ConsentGiven = System.Convert.ToBoolean(registry.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(107888)));
			}
			if (!registry.ValueExists(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(107912)))
			{
				registry.SetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(107912), Resources3.StringTable.GetString2(71008), Microsoft.Win32.RegistryValueKind.String);
			}
			else
			{
				ConsentShared = System.Convert.ToBoolean(registry.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(107912)));
			}
			// UniqueId is built from BaseKey only when no stored id exists. Later runs read the
			// stored string, so the id stays fixed even if GetLocalDataPath later returns a
			// different path.
			BaseKey = GetLocalDataPath();
			if (!registry.ValueExists(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(94354), Resources3.StringTable.GetString2(107934)))
			{
				registry.SetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(94354), Resources3.StringTable.GetString2(107934), BaseKey + Resources3.StringTable.GetString2(107954), Microsoft.Win32.RegistryValueKind.String);
				UniqueId = BaseKey + Resources3.StringTable.GetString2(107954);
			}
			else
			{
				UniqueId = registry.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(94354), Resources3.StringTable.GetString2(107934));
			}
			// Overwritten on every call with today's date, formatted by the string-table format
			// string.
			registry.SetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(94354), Resources3.StringTable.GetString2(108008), DateTime.Today.ToString(Resources3.StringTable.GetString2(108024)), Microsoft.Win32.RegistryValueKind.String);
			// These three values are optional. When one is absent, its property keeps its prior
			// value.
			if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(94354), Resources3.StringTable.GetString2(108048)))
			{
				StoredFlag = System.Convert.ToBoolean(registry.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(94354), Resources3.StringTable.GetString2(108048)));
			}
			if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(94354), Resources3.StringTable.GetString2(108068)))
			{
				StoredValue = registry.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(94354), Resources3.StringTable.GetString2(108068));
			}
			if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(94354), Resources3.StringTable.GetString2(108100)))
			{
				SecondaryValue = registry.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(94354), Resources3.StringTable.GetString2(108100));
			}
			// A single try covers all five reads. A failed Decrypt or DateTime.Parse stops the
			// rest of the reads, while properties already assigned keep their new values.
			// DateTime.Parse uses the current culture.
			try
			{
				if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(107714)))
				{
					ContactName = registry.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(107714));
				}
				if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(107686)))
				{
					ContactEmail = registry.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(107686));
				}
				if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(107758)))
				{
					DisplayLabel = Hashing.FileHashHelper.Decrypt(registry.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(107758)));
				}
				if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(107734)))
				{
					LastSeen = DateTime.Parse(registry.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(107734)));
				}
				if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(108122)))
				{
					ReferenceCode = Hashing.FileHashHelper.Decrypt(registry.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(108122)));
				}
			}
			catch
			{
			}
			// These calls run only after all the reads above.
			LoadConsentStates();
			GetCachedValueTwo();
			GetCachedValueThree();
			EnsureBaseRegistryEntries();
			EnsureSecondaryRegistryEntries();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadConsentStates()
		{
			// The stored value has the form "number,bool|number,bool". For example,
			// "3,True|5,false" adds button value 3 mapped to true and value 5 mapped to false.
			RegistryAccess.RegistryHelper registry = RegistryAccess.RegistryHelper.GetInstance();
			if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(94354), Resources3.StringTable.GetString2(108158)))
			{
				try
				{
					string[] entries = registry.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(94354), Resources3.StringTable.GetString2(108158)).Split('|');
					foreach (string entry in entries)
					{
						string[] parts = entry.Split(',');
						// An entry with fewer than two comma parts, such as an empty string after
						// a trailing "|", is skipped. Parts after the second are ignored.
						if (parts.Length >= 2)
						{
							// A bad number, a bad boolean, or a throwing Add skips only this
							// entry, and the loop goes on with the next one.
							try
							{
								Dialogs3.MessageDisplay.TipStates.Add((Dialogs3.MessageDisplay.MessageButtons)Convert.ToInt32(parts[0]), Convert.ToBoolean(parts[1]));
							}
							catch
							{
							}
						}
					}
				}
				catch
				{
				}
			}
		}
	}
}
