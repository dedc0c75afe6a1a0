using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml;
using PresetModels;
using PowerPointTools2;

namespace XmlSettings
{
	/// <summary>
	/// Keeps lists of PresetItem entries, one XML file per StoreKey in the local data folder.
	/// Entries are told apart by their Description.
	/// </summary>
	internal class SettingsStore
	{
		/// <summary>
		/// The lists kept by the store; the name of each is the name of its file.
		/// </summary>
		public enum StoreKey
		{
			Presets,
			Formulas,
			新局域PIN码
		}

		private static SettingsStore instance;

		private static readonly object syncRoot = new object();

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static SettingsStore GetInstance()
		{
			lock (syncRoot)
			{
				if (instance == null)
				{
					instance = new SettingsStore();
				}
				return instance;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private SettingsStore()
		{
		}

		private string GetFilePath(StoreKey key)
		{
			return Path.Combine(PowerPointHelpers.GetInstance().GetLocalDataPath(), key.ToString() + ".xml");
		}

		/// <summary>
		/// Returns the stored List of PresetItem. When nothing is stored yet, the result is an empty
		/// list if createIfMissing is set, else null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public object LoadEntries(StoreKey key, bool createIfMissing)
		{
			List<PresetItem> list = ReadFile(key);
			if (list == null && createIfMissing)
			{
				list = new List<PresetItem>();
			}
			return list;
		}

		/// <summary>
		/// Adds one entry to the stored list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SaveEntry(StoreKey key, PresetItem item)
		{
			List<PresetItem> list = ReadFile(key) ?? new List<PresetItem>();
			list.Add(item);
			WriteFile(key, list);
		}

		/// <summary>
		/// Replaces the stored list by the given one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SaveEntries(StoreKey key, List<PresetItem> items)
		{
			WriteFile(key, items ?? new List<PresetItem>());
		}

		/// <summary>
		/// Replaces the stored entry whose Description is description by item; when there is none,
		/// item is added.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ReplaceEntry(StoreKey key, string description, PresetItem item)
		{
			List<PresetItem> list = ReadFile(key) ?? new List<PresetItem>();
			int index = list.FindIndex(p => p.Description == description);
			if (index >= 0)
			{
				list[index] = item;
			}
			else
			{
				list.Add(item);
			}
			WriteFile(key, list);
		}

		private List<PresetItem> ReadFile(StoreKey key)
		{
			string path = GetFilePath(key);
			if (!File.Exists(path))
			{
				return null;
			}
			List<PresetItem> list = new List<PresetItem>();
			try
			{
				XmlDocument document = new XmlDocument();
				document.XmlResolver = null;
				document.Load(path);
				foreach (XmlNode node in document.DocumentElement.ChildNodes)
				{
					XmlElement element = node as XmlElement;
					if (element == null)
					{
						continue;
					}
					PresetItem item = new PresetItem(element.GetAttribute("Name"),
						ParseFloat(element.GetAttribute("MinValue")),
						ParseFloat(element.GetAttribute("MaxValue")),
						element.GetAttribute("IsEnabled") == bool.TrueString,
						element.GetAttribute("HitTest") == bool.TrueString,
						element.GetAttribute("Description"),
						element.GetAttribute("Category"));
					item.Version = element.GetAttribute("Version");
					list.Add(item);
				}
			}
			catch (Exception)
			{
				// An unreadable file counts as an empty list; the next save writes it anew.
			}
			return list;
		}

		private void WriteFile(StoreKey key, List<PresetItem> items)
		{
			XmlDocument document = new XmlDocument();
			document.AppendChild(document.CreateXmlDeclaration("1.0", "utf-8", null));
			XmlElement root = document.CreateElement(key.ToString());
			document.AppendChild(root);
			foreach (PresetItem item in items)
			{
				XmlElement element = document.CreateElement("Entry");
				element.SetAttribute("Name", item.Name ?? "");
				element.SetAttribute("Category", item.Category ?? "");
				element.SetAttribute("Description", item.Description ?? "");
				element.SetAttribute("MinValue", item.MinValue.ToString(CultureInfo.InvariantCulture));
				element.SetAttribute("MaxValue", item.MaxValue.ToString(CultureInfo.InvariantCulture));
				element.SetAttribute("IsEnabled", item.IsEnabled.ToString());
				element.SetAttribute("HitTest", item.HitTest.ToString());
				element.SetAttribute("Version", item.Version ?? "");
				root.AppendChild(element);
			}
			document.Save(GetFilePath(key));
		}

		private static float ParseFloat(string text)
		{
			float value;
			float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
			return value;
		}
	}
}
