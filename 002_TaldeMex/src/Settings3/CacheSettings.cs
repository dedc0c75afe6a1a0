using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml;
using AnimationTempFiles;
using ItemModels;
using Microsoft.Win32;
using Office.ShapeXml.Base;
using SyvoMex;
using RegistryAccess;
using Resources3;
using SlideAnimation;
using XmlDom;

namespace Settings3
{
	internal class CacheSettings : AnimationStoreBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetCacheDirectory()
		{
			return this.cacheDirectory;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public HRESULT AddEntry(string packageName, string category, string fileName, bool isPrimary)
		{
			// The document is loaded from the registry-located path, so an unreadable or missing
			// file throws here rather than reaching the failure branch.
			EncryptedXmlDocument document = new EncryptedXmlDocument();
			document.Load(this.FilePath);
			HRESULT result;
			if (document != null)
			{
				XmlNode xmlNode = document.SelectSingleNode(this.ShapesXPath);
				XmlElement xmlElement = document.CreateElement(this.SpareText);
				// The current tick count becomes the entry id, so two entries added within one
				// tick would share an id.
				string text = DateTime.Now.Ticks.ToString();
				xmlElement.SetAttribute(StringTable.GetString2(65014), text);
				xmlElement.SetAttribute(StringTable.GetString2(73210), packageName);
				xmlElement.SetAttribute(StringTable.GetString2(73248), category);
				xmlElement.SetAttribute(StringTable.GetString2(85316), isPrimary.ToString());
				xmlElement.SetAttribute(StringTable.GetString2(38350), fileName);
				xmlNode.AppendChild(xmlElement);
				document.Save(this.FilePath);
				// Marks the shapes section stale so the next read reflects the saved entry.
				this.InvalidateSection(StoreSection.Shapes);
				result = HRESULT.S_OK;
			}
			else
			{
				result = HRESULT.S_FAILED;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnShapeRemoving(XmlElement waiting_to_be_deleted_node)
		{
			// Primary entries keep their file; only non-primary ones have their cached file
			// deleted.
			if (!Convert.ToBoolean(waiting_to_be_deleted_node.GetAttribute(StringTable.GetString2(85316))))
			{
				// With no file-name attribute the path is the cache directory itself, which
				// File.Exists reports false for, so nothing is deleted or queued.
				string filePath = SlideAnimator.CombinePath(this.cacheDirectory, waiting_to_be_deleted_node.HasAttribute(StringTable.GetString2(38350)) ? waiting_to_be_deleted_node.GetAttribute(StringTable.GetString2(38350)) : "");
				try
				{
					if (File.Exists(filePath))
					{
						File.Delete(filePath);
					}
				}
				catch
				{
				}
				// If deletion failed, for example because the file is in use, the path is queued
				// in the temp log for later cleanup.
				if (File.Exists(filePath))
				{
					AnimationTempLog.GetInstance().AddEntry(filePath);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnShapeLoaded(XmlNode node)
		{
			// Any malformed record, such as a non-boolean flag or non-numeric delay, is skipped
			// without affecting other entries.
			try
			{
				XmlElement xmlElement = (XmlElement)node;
				PageEntry entry = new PageEntry();
				entry.Id = xmlElement.GetAttribute(StringTable.GetString2(65014));
				entry.Title = xmlElement.GetAttribute(StringTable.GetString2(73210));
				entry.IsPrimary = Convert.ToBoolean(xmlElement.GetAttribute(StringTable.GetString2(85316)));
				entry.Source = xmlElement.GetAttribute(StringTable.GetString2(38350));
				entry.Category = xmlElement.GetAttribute(StringTable.GetString2(73248));
				if (xmlElement.HasAttribute(StringTable.GetString2(73222)))
				{
					EffectTiming timing = new EffectTiming();
					timing.Flags = Convert.ToInt32(xmlElement.GetAttribute(StringTable.GetString2(73222)));
					entry.Schedule = timing;
				}
				if (xmlElement.HasAttribute(StringTable.GetString2(73262)))
				{
					entry.Icon = xmlElement.GetAttribute(StringTable.GetString2(73262));
				}
				this.Shapes.Add(entry);
				// Entries are grouped by category; each id is listed once per category even if the
				// record repeats.
				if (!this.GroupShapeIds.ContainsKey(entry.Category))
				{
					this.GroupShapeIds.Add(entry.Category, new List<string>());
				}
				if (this.GroupShapeIds[entry.Category].IndexOf(entry.Id) == -1)
				{
					this.GroupShapeIds[entry.Category].Add(entry.Id);
				}
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static CacheSettings()
		{
			// Created eagerly in the static constructor, so registry reads and directory creation
			// run on first access to the class.
			CacheSettings.instance = new CacheSettings();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private CacheSettings()
		{
			RegistryHelper registryHelper = RegistryHelper.GetInstance();
			this.FilePath = registryHelper.ReadString(Registry.CurrentUser, StringTable.GetString2(85008), StringTable.GetString2(73550));
			this.cacheDirectory = registryHelper.ReadString(Registry.CurrentUser, StringTable.GetString2(85008), StringTable.GetString2(85136));
			// Directory creation failures are ignored; later file operations will surface the
			// problem instead.
			try
			{
				PathHelper.DirectoryCreate(this.cacheDirectory);
			}
			catch
			{
			}
			try
			{
				// Ensures the record file's parent folder exists before the store first saves to
				// it.
				FileInfo fileInfo = new FileInfo(this.FilePath);
				PathHelper.DirectoryCreate(fileInfo.Directory.FullName);
			}
			catch
			{
			}
			this.RootElementName = StringTable.GetString2(85156);
			this.GroupsXPath = StringTable.GetString2(85180);
			this.GroupsElementName = StringTable.GetString2(73686);
			this.GroupElementName = StringTable.GetString2(85226);
			this.ShapesXPath = StringTable.GetString2(85246);
			this.ShapesElementName = StringTable.GetString2(85288);
			this.SpareText = StringTable.GetString2(85306);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CacheSettings GetInstance()
		{
			return CacheSettings.instance;
		}

		private string cacheDirectory;

		private static CacheSettings instance;
	}
}
