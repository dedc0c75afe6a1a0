/*
 * Keeps one process-wide catalogue of skin packages, read from an encrypted XML index at
 * CacheDirectory and stored in a dictionary keyed by each entry's id attribute. StartLoading runs
 * LoadAll on a background thread. The lookup and selection methods call WaitForLoading first, then
 * fall back to a synchronous LoadAll or a single-entry LoadEntry when the data they need is
 * absent. The current skin id is AppPathsByType for the current animation's app type, and
 * selections are written back through SaveAppPath. In the public index methods, index 0 is a
 * built-in default and index n is the n-th dictionary entry.
 */
using AppPathConfig;
using ThemeCatalog;
using XmlDom;
using SyvoMex;
using App.Animation.Shared;
using Resources3;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Xml;
using PowerPointTools2;
using Conversion;
using SlideAnimation;

namespace ThumbnailCache
{
	internal class ThumbnailCatalog : AppPathSettings
	{
		/// <summary>
		/// Enumeration order here gives the 1-based positions that CycleEntry, GetEntryName,
		/// GetPreview and GetCurrentIndex read via ElementAt. Entries are only added, never
		/// removed.
		/// </summary>
		private Dictionary<string, SkinPackage> skins;

		private static ThumbnailCatalog instance;

		private ThumbnailCatalog()
		{
			skins = new Dictionary<String, SkinPackage>();
			// Default accent until a loaded skin or the fallback in CycleEntry replaces it.
			accentColor = Color.FromArgb(255, 58, 24);
		}

		/// <summary>
		/// Returns the single instance created by the static constructor; no loading happens until
		/// StartLoading or a lookup.
		/// </summary>
		public static ThumbnailCatalog GetInstance()
		{
			return ThumbnailCatalog.instance;
		}

		public void StartLoading()
		{
			// Each call starts a new thread and overwrites loadThread, so WaitForLoading joins
			// only the latest one.
			loadThread = new Thread(LoadAll);
			loadThread.IsBackground = true;
			loadThread.Start();
		}

		private void WaitForLoading()
		{
			Thread thread = loadThread;
			// Skips the join when the loader thread itself calls in, because a thread joining
			// itself never returns.
			if (thread != null && thread != Thread.CurrentThread && thread.IsAlive)
			{
				thread.Join();
			}
		}

		/// <summary>
		/// The outer catch swallows any failure reading the index, so the cleanup below still runs
		/// and loaded is still set. An entry needs both the id and file attributes, and its file
		/// must exist under ProfileDirectory. Missing optional attributes take fixed defaults.
		/// </summary>
		private void LoadAll()
		{
			try
			{
				EncryptedXmlDocument document = new EncryptedXmlDocument();
				document.Load(CacheDirectory);
				if (document != null)
				{
					XmlElement documentElement = document.DocumentElement;
					// Entries are the children of the root's first child; the same layout is
					// assumed by LoadEntry and RegisterPage.
					XmlElement xmlElement = (XmlElement)documentElement.FirstChild;
					foreach (XmlNode xmlNode in xmlElement.ChildNodes)
					{
						XmlElement xmlElement2 = (XmlElement)xmlNode;
						if (xmlElement2 != null && xmlElement2.HasAttribute(StringTable.GetString2(65014)) && xmlElement2.HasAttribute(StringTable.GetString2(38350)))
						{
							String attribute = xmlElement2.GetAttribute(StringTable.GetString2(65014));
							if (!skins.ContainsKey(attribute))
							{
								String text = xmlElement2.GetAttribute(StringTable.GetString2(38350));
								text = SlideAnimation.SlideAnimator.CombinePath(ProfileDirectory, text);
								if (File.Exists(text))
								{
									String name = xmlElement2.HasAttribute(StringTable.GetString2(73210)) ? xmlElement2.GetAttribute(StringTable.GetString2(73210)) : StringTable.GetString2(134784);
									String description = xmlElement2.HasAttribute(StringTable.GetString2(134798)) ? xmlElement2.GetAttribute(StringTable.GetString2(134798)) : StringTable.GetString2(134814);
									String relativePath = xmlElement2.HasAttribute(StringTable.GetString2(134826)) ? xmlElement2.GetAttribute(StringTable.GetString2(134826)) : StringTable.GetString2(68512);
									// This inner catch drops only the current entry when the image
									// load or the SkinPackage constructor throws a
									// SystemException.
									try
									{
										String imagePath = SlideAnimation.SlideAnimator.CombinePath(ProfileDirectory, xmlElement2.HasAttribute(StringTable.GetString2(35044)) ? xmlElement2.GetAttribute(StringTable.GetString2(35044)) : "");
										Bitmap bitmap = App.Images.ImageResources2.LoadImage06();
										if (File.Exists(imagePath))
										{
											bitmap = (Bitmap)Image.FromFile(imagePath);
										}
										SkinPackage skin = new SkinPackage(attribute, name, description, relativePath, text, bitmap);
										if (!skins.ContainsKey(attribute) && skin != null)
										{
											skins.Add(attribute, skin);
										}
										// When the entry being loaded is the current skin, its
										// accent colour takes effect immediately.
										if (AppPathsByType[AnimationStore.CurrentAnimation.AppType] == attribute)
										{
											accentColor = skin.GetAccentColor();
										}
									}
									catch (SystemException) { }
								}
							}
						}
					}
				}
			}
			catch { }
			// Cleanup of the common data subfolder deletes every file except the one with a fixed
			// name, and every subdirectory whose name is not a loaded skin id. Delete failures are
			// ignored.
			DirectoryInfo directoryInfo = new DirectoryInfo(PowerPointHelpers.GetInstance().GetCommonDataPath() + StringTable.GetString2(134580));
			if (directoryInfo.Exists)
			{
				FileInfo[] files = directoryInfo.GetFiles();
				for (Int32 i = files.Length - 1; i >= 0; i--)
				{
					if (StringTable.GetString2(134848) != files[i].Name)
					{
						try
						{
							File.Delete(files[i].FullName);
						}
						catch (SystemException) { }
					}
				}
				DirectoryInfo[] directories = directoryInfo.GetDirectories();
				for (Int32 j = directories.Length - 1; j >= 0; j--)
				{
					if (!skins.ContainsKey(directories[j].Name))
					{
						try
						{
							PathHelper.DirectoryDelete(directories[j].FullName, true);
						}
						catch { }
					}
				}
			}
			// Set only here, after cleanup, whether or not the index could be read.
			loaded = true;
		}

		/// <summary>
		/// Parses like LoadAll but only for the entry whose id equals key. It stops at the first
		/// match whether or not that entry loads, and it leaves accentColor and the cleanup
		/// untouched. A failure in the image load here is caught only by the outer catch.
		/// </summary>
		private void LoadEntry(String key)
		{
			try
			{
				EncryptedXmlDocument document = new EncryptedXmlDocument();
				document.Load(CacheDirectory);
				if (document != null)
				{
					XmlElement documentElement = document.DocumentElement;
					XmlElement xmlElement = (XmlElement)documentElement.FirstChild;
					foreach (XmlNode xmlNode in xmlElement.ChildNodes)
					{
						XmlElement xmlElement2 = (XmlElement)xmlNode;
						if (xmlElement2 != null && xmlElement2.HasAttribute(StringTable.GetString2(65014)) && xmlElement2.HasAttribute(StringTable.GetString2(38350)) && key == xmlElement2.GetAttribute(StringTable.GetString2(65014)))
						{
							String attribute = xmlElement2.GetAttribute(StringTable.GetString2(65014));
							if (!skins.ContainsKey(attribute))
							{
								String text = xmlElement2.GetAttribute(StringTable.GetString2(38350));
								text = SlideAnimation.SlideAnimator.CombinePath(ProfileDirectory, text);
								if (!File.Exists(text))
								{
									break;
								}
								String name = xmlElement2.HasAttribute(StringTable.GetString2(73210)) ? xmlElement2.GetAttribute(StringTable.GetString2(73210)) : StringTable.GetString2(134784);
								String description = xmlElement2.HasAttribute(StringTable.GetString2(134798)) ? xmlElement2.GetAttribute(StringTable.GetString2(134798)) : StringTable.GetString2(134814);
								String relativePath = xmlElement2.HasAttribute(StringTable.GetString2(134826)) ? xmlElement2.GetAttribute(StringTable.GetString2(134826)) : StringTable.GetString2(68512);
								String imagePath = SlideAnimation.SlideAnimator.CombinePath(ProfileDirectory, xmlElement2.HasAttribute(StringTable.GetString2(35044)) ? xmlElement2.GetAttribute(StringTable.GetString2(35044)) : "");
								Bitmap bitmap = App.Images.ImageResources2.LoadImage06();
								if (File.Exists(imagePath))
								{
									bitmap = (Bitmap)Image.FromFile(imagePath);
								}
								try
								{
									SkinPackage skin = new SkinPackage(attribute, name, description, relativePath, text, bitmap);
									if (!skins.ContainsKey(attribute))
									{
										skins.Add(attribute, skin);
									}
									break;
								}
								catch (SystemException) { break; }
							}
						}
					}
				}
			}
			catch { }
		}

		public Boolean IsAvailable()
		{
			return true;
		}

		/// <summary>
		/// Selects the imported entry only when RegisterPage returned a non-empty id.
		/// </summary>
		public void ImportPage(String path)
		{
			String text = RegisterPage(path);
			if (text != "")
			{
				SaveAppPath(text);
			}
		}

		/// <summary>
		/// The loop body returns on its first pass, so it runs at most once. It runs only when the
		/// imported document's first child has a child. An imported document without one yields ""
		/// and neither moves the file nor writes the catalogue.
		/// </summary>
		private String RegisterPage(String path)
		{
			EncryptedXmlDocument document = new EncryptedXmlDocument();
			document.Load(path);
			if (document != null)
			{
				XmlElement documentElement = document.DocumentElement;
				XmlElement xmlElement = (XmlElement)documentElement.FirstChild;
				foreach (XmlNode xmlNode in xmlElement.ChildNodes)
				{
					EncryptedXmlDocument catalogue = new EncryptedXmlDocument();
					catalogue.Load(CacheDirectory);
					// With no catalogue yet, the imported document starts it, as before.
					if (catalogue.DocumentElement == null)
					{
						catalogue = document;
					}
					XmlElement xmlElement2 = catalogue.CreateElement(StringTable.GetString2(134884));
					// The current tick count serves both as the new entry's id and as the stem of
					// the moved file's name.
					String text = DateTime.Now.Ticks.ToString();
					String targetPath = ProfileDirectory;
					PathHelper.DirectoryCreate(targetPath);
					targetPath = targetPath + StringTable.GetString2(64546) + text + StringTable.GetString2(60256);
					// The file is moved before the catalogue is saved. No catch surrounds this, so
					// a failed move or save propagates to ImportPage's caller.
					File.Move(path, targetPath);
					xmlElement2.SetAttribute(StringTable.GetString2(65014), text);
					xmlElement2.SetAttribute(StringTable.GetString2(73210), Path.GetFileNameWithoutExtension(path));
					// The description carries this machine's host name.
					xmlElement2.SetAttribute(StringTable.GetString2(134798), StringTable.GetString2(134896) + Dns.GetHostName());
					xmlElement2.SetAttribute(StringTable.GetString2(73300), StringTable.GetString2(134896) + DateTime.Now.ToShortDateString() + StringTable.GetString2(55938) + DateTime.Now.ToLongTimeString());
					xmlElement2.SetAttribute(StringTable.GetString2(38350), Path.GetFileName(targetPath));
					((XmlElement)catalogue.DocumentElement.FirstChild).AppendChild(xmlElement2);
					catalogue.Save(CacheDirectory);
					return text;
				}
			}
			return "";
		}

		/// <summary>
		/// Builds the list [default id, skin ids in dictionary order]. With index -1 or an index at
		/// or past the end, it advances from the current id and wraps. For example, with [default,
		/// a, b] and current b, position 2 becomes 3, wraps to 0, and selects the default. If the
		/// current id is absent, the default is selected.
		/// </summary>
		public Boolean CycleEntry(Int32 index = -1)
		{
			WaitForLoading();
			if (!loaded)
			{
				LoadAll();
			}
			List<String> list = new List<String>();
			list.Add(StringTable.GetString2(60354));
			for (Int32 i = 1; i <= skins.Count; i++)
			{
				list.Add(skins.ElementAt(i - 1).Key);
			}
			if (index == -1 || index >= list.Count)
			{
				Int32 position = list.IndexOf(AppPathsByType[AnimationStore.CurrentAnimation.AppType]);
				if (position != -1)
				{
					position++;
					if (position >= list.Count)
					{
						position = 0;
					}
					SaveAppPath(list[position]);
				}
				else
				{
					SaveAppPath(list[0]);
				}
				return true;
			}
			// A valid index is saved only while the current id is one of the listed ones.
			if (list.IndexOf(AppPathsByType[AnimationStore.CurrentAnimation.AppType]) != -1)
			{
				SaveAppPath(list[index]);
				return true;
			}
			// In the remaining branch nothing is saved. The accent comes from the current skin if
			// LoadEntry can find it, otherwise from a fixed colour.
			Boolean result = true;
			if (!skins.ContainsKey(AppPathsByType[AnimationStore.CurrentAnimation.AppType]))
			{
				LoadEntry(AppPathsByType[AnimationStore.CurrentAnimation.AppType]);
			}
			if (skins.ContainsKey(AppPathsByType[AnimationStore.CurrentAnimation.AppType]))
			{
				SkinPackage skin = skins[AppPathsByType[AnimationStore.CurrentAnimation.AppType]];
				if (skin != null)
				{
					result = false;
					accentColor = skin.GetAccentColor();
				}
			}
			if (result)
			{
				if (AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS)
				{
					// WPS gets its fallback via ColorMatcher.FromBgrHex; other app types get the
					// same colour as the constructor.
					accentColor = ColorMatcher.FromBgrHex(15103024);
				}
				else
				{
					accentColor = Color.FromArgb(255, 58, 24);
				}
			}
			return false;
		}

		/// <summary>
		/// Lazily loads the current skin when it is absent, then returns the named item's image,
		/// honouring useAlternate, or null.
		/// </summary>
		public Bitmap GetEntryImage(String name, Boolean useAlternate = false)
		{
			WaitForLoading();
			if (!skins.ContainsKey(AppPathsByType[AnimationStore.CurrentAnimation.AppType]))
			{
				LoadEntry(AppPathsByType[AnimationStore.CurrentAnimation.AppType]);
			}
			if (skins.ContainsKey(AppPathsByType[AnimationStore.CurrentAnimation.AppType]))
			{
				SkinPackage skin = skins[AppPathsByType[AnimationStore.CurrentAnimation.AppType]];
				if (skin != null)
				{
					SkinPackage.SkinItem item = skin.GetSkinItem(name, useAlternate);
					if (item != null)
					{
						return item.image;
					}
				}
			}
			return null;
		}

		public Color AccentColor()
		{
			return accentColor;
		}

		/// <summary>
		/// Unlike the other lookups this does not call LoadEntry, so it returns "" while the
		/// current skin is not yet in the dictionary.
		/// </summary>
		public String GetEntryLabel(String name)
		{
			WaitForLoading();
			if (skins.ContainsKey(AppPathsByType[AnimationStore.CurrentAnimation.AppType]))
			{
				SkinPackage skin = skins[AppPathsByType[AnimationStore.CurrentAnimation.AppType]];
				if (skin != null)
				{
					SkinPackage.SkinItem item = skin.GetSkinItem(name, false);
					if (item != null)
					{
						return item.label;
					}
				}
			}
			return "";
		}

		/// <summary>
		/// Returns null when the current id still has no entry after LoadEntry.
		/// </summary>
		public SkinPackage GetCurrentEntry()
		{
			WaitForLoading();
			if (!skins.ContainsKey(AppPathsByType[AnimationStore.CurrentAnimation.AppType]))
			{
				LoadEntry(AppPathsByType[AnimationStore.CurrentAnimation.AppType]);
			}
			if (skins.ContainsKey(AppPathsByType[AnimationStore.CurrentAnimation.AppType]))
			{
				return skins[AppPathsByType[AnimationStore.CurrentAnimation.AppType]];
			}
			return null;
		}

		/// <summary>
		/// Counts the selectable slots including the default at 0; two loaded skins give 3.
		/// </summary>
		public Int32 GetNextIndex()
		{
			WaitForLoading();
			if (!loaded)
			{
				LoadAll();
			}
			return skins.Count + 1;
		}

		public Boolean SelectIndex(Int32 index)
		{
			return CycleEntry(index);
		}

		/// <summary>
		/// Index 0 gives a fixed default name. Indices 1 to Count give that skin's name, and
		/// anything else gives a fixed placeholder.
		/// </summary>
		public String GetEntryName(Int32 index)
		{
			WaitForLoading();
			if (index == 0)
			{
				return StringTable.GetString2(134906);
			}
			if (!loaded)
			{
				LoadAll();
			}
			// Index 1 maps to ElementAt(0), matching the list in CycleEntry.
			if (skins.Count > index - 1 && index - 1 >= 0)
			{
				return skins.ElementAt(index - 1).Value.GetSkinName();
			}
			return StringTable.GetString2(134922);
		}

		/// <summary>
		/// Index 0 and out-of-range indices both return the built-in image.
		/// </summary>
		public Bitmap GetPreview(Int32 index)
		{
			WaitForLoading();
			if (index == 0)
			{
				return App.Images.ImageResources2.LoadImage06();
			}
			if (!loaded)
			{
				LoadAll();
			}
			if (skins.Count > index - 1 && index - 1 >= 0)
			{
				return skins.ElementAt(index - 1).Value.GetPreviewImage();
			}
			return App.Images.ImageResources2.LoadImage06();
		}

		/// <summary>
		/// Runs once before the type is first used, so GetInstance never returns null.
		/// </summary>
		static ThumbnailCatalog()
		{
			ThumbnailCatalog.instance = new ThumbnailCatalog();
		}

		/// <summary>
		/// Returns the current skin's 1-based position, matching the list in CycleEntry. With keys
		/// [a, b] and current b, the result is 2. It returns 0 when the current id is not in the
		/// dictionary, which includes the default.
		/// </summary>
		public Int32 GetCurrentIndex()
		{
			WaitForLoading();
			if (!skins.ContainsKey(AppPathsByType[AnimationStore.CurrentAnimation.AppType]))
			{
				LoadEntry(AppPathsByType[AnimationStore.CurrentAnimation.AppType]);
			}
			Int32 result = 1;
			if (skins.ContainsKey(AppPathsByType[AnimationStore.CurrentAnimation.AppType]))
			{
				foreach (KeyValuePair<string, SkinPackage> keyValuePair in skins)
				{
					if (keyValuePair.Key == AppPathsByType[AnimationStore.CurrentAnimation.AppType])
					{
						return result;
					}
					result++;
				}
			}
			return 0;
		}

		/// <summary>
		/// Callers that find this false after waiting run LoadAll on their own thread, which covers
		/// the case where StartLoading was never called.
		/// </summary>
		private bool loaded;

		/// <summary>
		/// Null until StartLoading, in which case WaitForLoading does nothing.
		/// </summary>
		private Thread loadThread;

		private Color accentColor;
	}
}
