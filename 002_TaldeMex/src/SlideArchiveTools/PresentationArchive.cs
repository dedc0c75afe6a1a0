/*
 * Keeps a per-user catalog of archived presentation pages in an encrypted XML store file, and
 * keeps the copied presentation, archive and thumbnail files in a local resources folder beside
 * it. The static constructor builds the single instance, and that instance reads both locations
 * from current-user registry values or creates them. Each add method copies the store file to a
 * backup named with a tick count, loads the store, appends one element per item under the node
 * selected by ShapesXPath, saves, and calls InvalidateSection for the Shapes section. The lookup
 * methods find an entry by id and render its stored layout into the active presentation.
 */
using System.IO;
using Ionic.Zip;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Win32;
using Animation2;
using Dialogs3;
using ItemModels;
using Office.ShapeXml.Base;
using TaldeMex.PersonalSmartLayout;
using PowerPointTools2;
using SyvoMex;
using RegistryAccess;
using Resources3;
using SlideAnimation;
using SlideEffects2;
using SlideExport;
using SlideMapping;
using SmartLayoutExport;
using System;
using System.Collections.Generic;
using System.Xml;
using XmlDom;
using PowerPointAutomation;

namespace SlideArchiveTools
{
	/// <summary>
	/// The only instance is exposed through GetInstance. FilePath, Shapes, GroupShapeIds and the
	/// element-name properties set in the constructor are inherited from AnimationStoreBase.
	/// </summary>
	internal class PresentationArchive : AnimationStoreBase
	{
		/// <summary>
		/// The instance is built once, when the type is first used. Every caller shares its state,
		/// including the cached layout.
		/// </summary>
		public static PresentationArchive GetInstance()
		{
			return _current;
		}

		/// <summary>
		/// The constructor is private, so only the static constructor creates an instance. An empty
		/// cachedUid stands for no cached layout in ExtractSlideText. The storage paths are
		/// resolved before the element names are assigned.
		/// </summary>
		private PresentationArchive()
		{
			cachedUid = "";
			EnsureStorageLocation();
			// These names and XPaths come from the string table. The add methods use ShapesXPath
			// to find the parent node and SpareText as the name of each new element.
			RootElementName = StringTable.GetString2(200512);
			GroupElementName = StringTable.GetString2(73708);
			GroupsXPath = StringTable.GetString2(200540);
			GroupsElementName = StringTable.GetString2(82902);
			ShapesXPath = StringTable.GetString2(200584);
			ShapesElementName = StringTable.GetString2(200628);
			SpareText = StringTable.GetString2(80854);
		}

		static PresentationArchive()
		{
			_current = new PresentationArchive();
		}

		/// <summary>
		/// Sets FilePath and dir_localResources. Each one is read from the registry when the value
		/// exists. Otherwise a default under the local data path is built and written back, so
		/// later runs reuse the same location.
		/// </summary>
		public void EnsureStorageLocation()
		{
			RegistryHelper registryHelper = RegistryHelper.GetInstance();
			if (registryHelper.CheckKey(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(124338)))
			{
				registryHelper.PrepareKey(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(124338));
			}
			if (registryHelper.ValueExists(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(124338), StringTable.GetString2(73550)))
			{
				FilePath = registryHelper.ReadValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(124338), StringTable.GetString2(73550));
			}
			else
			{
				// The default store name includes DateTime.Now.Ticks, so each first run gets a
				// distinct file. EnsureStoreFile is called before the path is recorded in the
				// registry.
				FilePath = PowerPointHelpers.GetInstance().GetLocalDataPath() + StringTable.GetString2(64546) + DateTime.Now.Ticks.ToString() + StringTable.GetString2(200644);
				EnsureStoreFile();
				registryHelper.WriteValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(124338), StringTable.GetString2(73550), FilePath, Microsoft.Win32.RegistryValueKind.String);
			}
			if (registryHelper.ValueExists(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(124338), StringTable.GetString2(199502)))
			{
				dir_localResources = registryHelper.ReadValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(124338), StringTable.GetString2(199502));
			}
			else
			{
				dir_localResources = PowerPointHelpers.GetInstance().GetLocalDataPath() + StringTable.GetString2(200686);
				registryHelper.WriteValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(124338), StringTable.GetString2(199502), dir_localResources, Microsoft.Win32.RegistryValueKind.String);
			}
			// A failure to create the folder is swallowed, so construction still finishes.
			try
			{
				PathHelper.DirectoryCreate(dir_localResources);
			}
			catch
			{
			}
			try
			{
				// The store file's parent folder is created on its own, because a FilePath read
				// from the registry need not lie inside the resources folder.
				FileInfo fileInfo = new FileInfo(FilePath);
				PathHelper.DirectoryCreate(fileInfo.Directory.FullName);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Builds a PageEntry from one stored element, using the same seven attribute names that
		/// AddEntry writes, so a saved entry reads back with the same fields. GetAttribute returns
		/// an empty string for a missing attribute, so such an entry is still added.
		/// </summary>
		protected override void OnShapeLoaded(XmlNode xn)
		{
			try
			{
				XmlElement xmlElement = (XmlElement)xn;
				PageEntry item = new PageEntry();
				item.Id = xmlElement.GetAttribute(StringTable.GetString2(65014));
				item.Category = xmlElement.GetAttribute(StringTable.GetString2(73248));
				item.Description = xmlElement.GetAttribute(StringTable.GetString2(134798));
				item.Title = xmlElement.GetAttribute(StringTable.GetString2(73210));
				item.Source = xmlElement.GetAttribute(StringTable.GetString2(38350));
				item.Comment = xmlElement.GetAttribute(StringTable.GetString2(71492));
				item.Subtitle = xmlElement.GetAttribute(StringTable.GetString2(35044));
				Shapes.Add(item);
				// Each category gets its id list the first time it appears.
				if (!GroupShapeIds.ContainsKey(item.Category))
				{
					GroupShapeIds.Add(item.Category, new List<string>());
				}
				// An id is listed only once per category, although Shapes itself takes duplicates.
				if (GroupShapeIds[item.Category].IndexOf(item.Id) == -1)
				{
					GroupShapeIds[item.Category].Add(item.Id);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Archives each presentation together with the thumbnail at the same position in pngpaths,
		/// so both lists must be in the same order and pngpaths must be at least as long. Each
		/// element gets the current tick count as its id, application and desc, a fixed
		/// string-table description, the copied file's name and byte size, and the thumbnail's file
		/// name.
		/// </summary>
		public HRESULT AddFilesWithProgress(List<string> pptpaths, List<string> pngpaths, string desc, string application = "pocket", ProgressCallback callBack = null)
		{
			if (callBack != null)
			{
				callBack(0);
			}
			string backupPath;
			try
			{
				if (File.Exists(FilePath))
				{
					backupPath = Path.GetDirectoryName(FilePath) + Path.GetFileNameWithoutExtension(FilePath) + DateTime.Now.Ticks.ToString() + Path.GetExtension(FilePath);
					File.Copy(FilePath, backupPath, true);
				}
			}
			catch
			{
			}
			EncryptedXmlDocument xmlDocument = new EncryptedXmlDocument();
			xmlDocument.Load(FilePath);
			if (xmlDocument != null)
			{
				XmlNode xmlNode = xmlDocument.SelectSingleNode(ShapesXPath);
				try
				{
					if (callBack != null)
					{
						callBack(10);
					}
					// The 80 points between 10 and 90 are spread over the files. With 4 files the
					// step is 20, so the files start at 10, 30, 50 and 70. An empty list gives an
					// infinite step, but the loop then never reads it.
					float progressStep = 80f / (float)pptpaths.Count;
					foreach (string pptPath in pptpaths)
					{
						if (pptPath != null)
						{
							XmlElement xmlElement = xmlDocument.CreateElement(SpareText);
							string attributeNowStr = DateTime.Now.Ticks.ToString();
							xmlElement.SetAttribute(StringTable.GetString2(65014), attributeNowStr);
							xmlElement.SetAttribute(StringTable.GetString2(73210), application);
							xmlElement.SetAttribute(StringTable.GetString2(73248), desc);
							xmlElement.SetAttribute(StringTable.GetString2(134798), StringTable.GetString2(200708));
							if (callBack != null)
							{
								// IndexOf returns the first match, so a path listed twice takes
								// the first occurrence's index and its thumbnail.
								callBack(10 + (int)(progressStep * (float)pptpaths.IndexOf(pptPath)));
							}
							// The copy gets a new GUID as its name, so archiving the same source
							// twice gives two separate files.
							string copiedPath = SlideAnimator.CombinePath(dir_localResources, Guid.NewGuid().ToString() + StringTable.GetString2(199088));
							File.Copy(pptPath, copiedPath, true);
							if (callBack != null)
							{
								callBack(60);
							}
							xmlElement.SetAttribute(StringTable.GetString2(38350), Path.GetFileName(copiedPath));
							xmlElement.SetAttribute(StringTable.GetString2(71492), new FileInfo(copiedPath).Length.ToString());
							// The thumbnail keeps its own file name and overwrites any file of
							// that name already in the resources folder.
							File.Copy(pngpaths[pptpaths.IndexOf(pptPath)], SlideAnimator.CombinePath(dir_localResources, Path.GetFileName(pngpaths[pptpaths.IndexOf(pptPath)])), true);
							xmlElement.SetAttribute(StringTable.GetString2(35044), Path.GetFileName(pngpaths[pptpaths.IndexOf(pptPath)]));
							if (callBack != null)
							{
								callBack(80);
							}
							// An element is appended only after both copies succeed. An exception
							// leaves the loop through the catch, and the elements appended before
							// it are still saved below.
							xmlNode.AppendChild(xmlElement);
						}
					}
					if (callBack != null)
					{
						callBack(90);
					}
				}
				catch
				{
				}
				try
				{
					AnimationCopier.GetInstance().CloseWorkingPresentation();
				}
				catch
				{
				}
				// The store is saved even when the loop stopped early, so the result is S_OK in
				// that case too.
				xmlDocument.Save(FilePath);
				InvalidateSection(AnimationStoreBase.StoreSection.Shapes);
				if (callBack != null)
				{
					callBack(100);
				}
				return HRESULT.S_OK;
			}
			return HRESULT.S_FAILED;
		}

		/// <summary>
		/// Single-file form of AddFilesWithProgress. It returns S_FAILED before making any backup
		/// when either file is missing, and File.Exists is false for a null path.
		/// </summary>
		public HRESULT AddFileEntry(string pptpath, string pngpath, string desc, string application = "pocket", ProgressCallback callBack = null)
		{
			if (callBack != null)
			{
				callBack(0);
			}
			if (!File.Exists(pptpath) || !File.Exists(pngpath))
			{
				return HRESULT.S_FAILED;
			}
			string backupPath;
			try
			{
				if (File.Exists(FilePath))
				{
					// The backup sits next to the store and is named from the store's name, a
					// separator from the string table, the tick count and the original extension.
					backupPath = Path.GetDirectoryName(FilePath) + StringTable.GetString2(64546) + Path.GetFileNameWithoutExtension(FilePath) + StringTable.GetString2(55952) + DateTime.Now.Ticks.ToString() + Path.GetExtension(FilePath);
					File.Copy(FilePath, backupPath, true);
				}
			}
			catch
			{
			}
			EncryptedXmlDocument xmlDocument = new EncryptedXmlDocument();
			xmlDocument.Load(FilePath);
			if (xmlDocument != null)
			{
				XmlNode xmlNode = xmlDocument.SelectSingleNode(ShapesXPath);
				try
				{
					if (callBack != null)
					{
						callBack(10);
					}
					XmlElement xmlElement = xmlDocument.CreateElement(SpareText);
					if (pptpath != null)
					{
						string attributeNowStr = DateTime.Now.Ticks.ToString();
						xmlElement.SetAttribute(StringTable.GetString2(65014), attributeNowStr);
						xmlElement.SetAttribute(StringTable.GetString2(73210), application);
						xmlElement.SetAttribute(StringTable.GetString2(73248), desc);
						xmlElement.SetAttribute(StringTable.GetString2(134798), StringTable.GetString2(200708));
						if (callBack != null)
						{
							callBack(20);
						}
						string copiedPath = SlideAnimator.CombinePath(dir_localResources, Guid.NewGuid().ToString() + StringTable.GetString2(199088));
						File.Copy(pptpath, copiedPath, true);
						if (callBack != null)
						{
							callBack(60);
						}
						xmlElement.SetAttribute(StringTable.GetString2(38350), Path.GetFileName(copiedPath));
						xmlElement.SetAttribute(StringTable.GetString2(71492), new FileInfo(copiedPath).Length.ToString());
						// As in the batch form, the thumbnail keeps its own name and overwrites an
						// existing file.
						File.Copy(pngpath, SlideAnimator.CombinePath(dir_localResources, Path.GetFileName(pngpath)), true);
						xmlElement.SetAttribute(StringTable.GetString2(35044), Path.GetFileName(pngpath));
						if (callBack != null)
						{
							callBack(80);
						}
						xmlNode.AppendChild(xmlElement);
					}
					if (callBack != null)
					{
						callBack(90);
					}
				}
				catch
				{
				}
				try
				{
					AnimationCopier.GetInstance().CloseWorkingPresentation();
				}
				catch
				{
				}
				xmlDocument.Save(FilePath);
				InvalidateSection(AnimationStoreBase.StoreSection.Shapes);
				if (callBack != null)
				{
					callBack(100);
				}
				return HRESULT.S_OK;
			}
			return HRESULT.S_FAILED;
		}

		/// <summary>
		/// Exports each slide with SlideExporter.CreateSlideRecord. A slide whose record is null
		/// gets no element. The try block covers one slide at a time, so a failing slide is skipped
		/// and the others still run.
		/// </summary>
		public HRESULT AddSlideArchivesWithProgress(List<Slide> pptslides, string desc, string application = "pocket", ProgressCallback callBack = null)
		{
			if (callBack != null)
			{
				callBack(0);
			}
			string backupPath;
			try
			{
				if (File.Exists(FilePath))
				{
					backupPath = Path.GetDirectoryName(FilePath) + Path.GetFileNameWithoutExtension(FilePath) + DateTime.Now.Ticks.ToString() + Path.GetExtension(FilePath);
					File.Copy(FilePath, backupPath, true);
				}
			}
			catch
			{
			}
			EncryptedXmlDocument xmlDocument = new EncryptedXmlDocument();
			xmlDocument.Load(FilePath);
			if (xmlDocument != null)
			{
				XmlNode xmlNode = xmlDocument.SelectSingleNode(ShapesXPath);
				int slidesDone = 0;
				foreach (Slide slide in pptslides)
				{
					try
					{
						if (callBack != null)
						{
							// slidesDone is incremented after it is read, so progress starts at 0 and the
							// last slide reports (n-1)/n*100. For 4 slides that is 0, 25, 50 and
							// 75 before the final 100.
							callBack((int)((float)slidesDone++ / (float)pptslides.Count * 100f));
						}
						XmlElement xmlElement = xmlDocument.CreateElement(SpareText);
						string message = "";
						SlideEntry slideEntry = SlideExporter.CreateSlideRecord(slide, out message);
						if (slideEntry != null)
						{
							string attributeNowStr = DateTime.Now.Ticks.ToString();
							xmlElement.SetAttribute(StringTable.GetString2(65014), attributeNowStr);
							xmlElement.SetAttribute(StringTable.GetString2(73210), application);
							xmlElement.SetAttribute(StringTable.GetString2(73248), desc);
							xmlElement.SetAttribute(StringTable.GetString2(134798), StringTable.GetString2(200708));
							// Each slide's archive gets a GUID name inside the resources folder.
							string archivePath = SlideAnimator.CombinePath(dir_localResources, Guid.NewGuid().ToString() + StringTable.GetString2(199088));
							// The archive has a password from the string table. It holds the
							// exported file when it exists, and it is saved even when it is empty,
							// so the size attribute is always available.
							ZipFile zipFile = new ZipFile();
							try
							{
								zipFile.Password = StringTable.GetString2(62334);
								// GetNotes() joined with GetSpeed() forms the path of the exported
								// file, and GetNotes() joined with GetMotionPath() forms the path
								// of its image.
								if (File.Exists(slideEntry.GetNotes() + slideEntry.GetSpeed()))
								{
									zipFile.AddFile(slideEntry.GetNotes() + slideEntry.GetSpeed(), StringTable.GetString2(64552));
								}
								zipFile.Save(archivePath);
							}
							finally
							{
								if (zipFile != null)
								{
									((IDisposable)zipFile).Dispose();
								}
							}
							xmlElement.SetAttribute(StringTable.GetString2(38350), Path.GetFileName(archivePath));
							xmlElement.SetAttribute(StringTable.GetString2(71492), new FileInfo(archivePath).Length.ToString());
							// This copy does not overwrite. An existing thumbnail of the same name
							// throws, and the catch then skips this slide after its archive was
							// already saved.
							File.Copy(slideEntry.GetNotes() + slideEntry.GetMotionPath(), SlideAnimator.CombinePath(dir_localResources, slideEntry.GetMotionPath()));
							xmlElement.SetAttribute(StringTable.GetString2(35044), slideEntry.GetMotionPath());
							xmlNode.AppendChild(xmlElement);
						}
					}
					catch
					{
					}
				}
				try
				{
					AnimationCopier.GetInstance().CloseWorkingPresentation();
				}
				catch
				{
				}
				xmlDocument.Save(FilePath);
				InvalidateSection(AnimationStoreBase.StoreSection.Shapes);
				if (callBack != null)
				{
					callBack(100);
				}
				return HRESULT.S_OK;
			}
			return HRESULT.S_FAILED;
		}

		/// <summary>
		/// Single-slide form of AddSlideArchivesWithProgress, without progress reports. Export and
		/// copy errors are swallowed, and the store is saved and S_OK returned in either case.
		/// </summary>
		public HRESULT AddSlideArchive(Slide pptslide, string desc, string application = "pocket", ProgressCallback callBack = null)
		{
			string backupPath;
			try
			{
				if (File.Exists(FilePath))
				{
					backupPath = Path.GetDirectoryName(FilePath) + Path.GetFileNameWithoutExtension(FilePath) + DateTime.Now.Ticks.ToString() + Path.GetExtension(FilePath);
					File.Copy(FilePath, backupPath, true);
				}
			}
			catch
			{
			}
			EncryptedXmlDocument xmlDocument = new EncryptedXmlDocument();
			xmlDocument.Load(FilePath);
			if (xmlDocument != null)
			{
				XmlNode xmlNode = xmlDocument.SelectSingleNode(ShapesXPath);
				try
				{
					XmlElement xmlElement = xmlDocument.CreateElement(SpareText);
					string message = "";
					SlideEntry slideEntry = SlideExporter.CreateSlideRecord(pptslide, out message);
					if (slideEntry != null)
					{
						string attributeNowStr = DateTime.Now.Ticks.ToString();
						xmlElement.SetAttribute(StringTable.GetString2(65014), attributeNowStr);
						xmlElement.SetAttribute(StringTable.GetString2(73210), application);
						xmlElement.SetAttribute(StringTable.GetString2(73248), desc);
						xmlElement.SetAttribute(StringTable.GetString2(134798), StringTable.GetString2(200708));
						string archivePath = SlideAnimator.CombinePath(dir_localResources, Guid.NewGuid().ToString() + StringTable.GetString2(199088));
						ZipFile zipFile = new ZipFile();
						try
						{
							zipFile.Password = StringTable.GetString2(62334);
							if (File.Exists(slideEntry.GetNotes() + slideEntry.GetSpeed()))
							{
								zipFile.AddFile(slideEntry.GetNotes() + slideEntry.GetSpeed(), StringTable.GetString2(64552));
							}
							zipFile.Save(archivePath);
						}
						finally
						{
							if (zipFile != null)
							{
								((IDisposable)zipFile).Dispose();
							}
						}
						xmlElement.SetAttribute(StringTable.GetString2(38350), Path.GetFileName(archivePath));
						xmlElement.SetAttribute(StringTable.GetString2(71492), new FileInfo(archivePath).Length.ToString());
						File.Copy(slideEntry.GetNotes() + slideEntry.GetMotionPath(), SlideAnimator.CombinePath(dir_localResources, slideEntry.GetMotionPath()));
						xmlElement.SetAttribute(StringTable.GetString2(35044), slideEntry.GetMotionPath());
						xmlNode.AppendChild(xmlElement);
					}
				}
				catch
				{
				}
				try
				{
					AnimationCopier.GetInstance().CloseWorkingPresentation();
				}
				catch
				{
				}
				xmlDocument.Save(FilePath);
				InvalidateSection(AnimationStoreBase.StoreSection.Shapes);
				return HRESULT.S_OK;
			}
			return HRESULT.S_FAILED;
		}

		/// <summary>
		/// Writes an already-built entry without copying any files, so entry.Source and
		/// entry.Subtitle must already name files in the resources folder.
		/// </summary>
		public HRESULT AddEntry(PageEntry entry)
		{
			string backupPath;
			try
			{
				if (File.Exists(FilePath))
				{
					backupPath = Path.GetDirectoryName(FilePath) + Path.GetFileNameWithoutExtension(FilePath) + DateTime.Now.Ticks.ToString() + Path.GetExtension(FilePath);
					File.Copy(FilePath, backupPath, true);
				}
			}
			catch
			{
			}
			EncryptedXmlDocument xmlDocument = new EncryptedXmlDocument();
			xmlDocument.Load(FilePath);
			if (xmlDocument != null)
			{
				XmlNode xmlNode = xmlDocument.SelectSingleNode(ShapesXPath);
				XmlElement xmlElement = xmlDocument.CreateElement(SpareText);
				xmlElement.SetAttribute(StringTable.GetString2(65014), entry.Id);
				xmlElement.SetAttribute(StringTable.GetString2(73248), entry.Category);
				xmlElement.SetAttribute(StringTable.GetString2(134798), entry.Description);
				xmlElement.SetAttribute(StringTable.GetString2(73210), entry.Title);
				xmlElement.SetAttribute(StringTable.GetString2(38350), entry.Source);
				xmlElement.SetAttribute(StringTable.GetString2(71492), entry.Comment);
				xmlElement.SetAttribute(StringTable.GetString2(35044), entry.Subtitle);
				// When the store has no node at ShapesXPath, the element is dropped, but the file
				// is still saved and S_OK returned.
				if (xmlNode != null)
				{
					xmlNode.AppendChild(xmlElement);
				}
				xmlDocument.Save(FilePath);
				InvalidateSection(AnimationStoreBase.StoreSection.Shapes);
				return HRESULT.S_OK;
			}
			return HRESULT.S_FAILED;
		}

		/// <summary>
		/// Puts an element's resource file and thumbnail into a single folder entry of the zip. The
		/// folder entry is added only once, however many elements are packed. Files that are
		/// missing on disk are left out without error.
		/// </summary>
		protected override void AddShapeToArchive(XmlElement element, ZipFile zipFile)
		{
			string entryFolder = StringTable.GetString2(200734);
			if (!zipFile.ContainsEntry(entryFolder))
			{
				zipFile.AddDirectoryByName(entryFolder);
			}
			string resourcePath = SlideAnimator.CombinePath(dir_localResources, element.HasAttribute(StringTable.GetString2(38350)) ? element.GetAttribute(StringTable.GetString2(38350)) : "");
			if (File.Exists(resourcePath))
			{
				zipFile.AddFile(resourcePath, entryFolder);
			}
			string thumbnailPath = SlideAnimator.CombinePath(dir_localResources, element.HasAttribute(StringTable.GetString2(35044)) ? element.GetAttribute(StringTable.GetString2(35044)) : "");
			if (File.Exists(thumbnailPath))
			{
				zipFile.AddFile(thumbnailPath, entryFolder);
			}
		}

		/// <summary>
		/// Copies both referenced files from the unpacked archive into the resources folder. The
		/// first result is overwritten, so the returned HRESULT is that of the thumbnail copy.
		/// </summary>
		protected override HRESULT ImportShapeFile(ref XmlElement element, string rootpath, string src, int fakeid = 0)
		{
			HRESULT result = CopyReferencedFile(ref element, rootpath, src + StringTable.GetString2(200772), dir_localResources, StringTable.GetString2(38350), fakeid);
			result = CopyReferencedFile(ref element, rootpath, src + StringTable.GetString2(200772), dir_localResources, StringTable.GetString2(35044), fakeid);
			return result;
		}

		/// <summary>
		/// This is the folder that every stored Source and Subtitle file name is relative to.
		/// </summary>
		public string GetBasePath()
		{
			return dir_localResources;
		}

		/// <summary>
		/// The display text of a form resource entry, such as a list group header. The texts of
		/// those entries are not shipped, so each answers its own name (the flag is not read).
		/// </summary>
		public string FindResourceString(string key, bool localized)
		{
			return key;
		}

		/// <summary>
		/// Renders the entry's stored layout onto the first selected slide and selects the slide it
		/// produces. PowerPoint collections are 1-based, hence the index [1]. An unknown uid does
		/// nothing, and a missing source file shows a warning.
		/// </summary>
		public void NavigateToEntry(string uid, bool isFirstPaste = false)
		{
			PageEntry entry = GetShapeById(uid, false);
			if (entry != null)
			{
				Slide slide = PowerPointHelpers.HasSelectedSlides(null) ? PowerPointHelpers.GetSelectedSlides()[1] : null;
				string source = SlideAnimator.CombinePath(dir_localResources, entry.Source);
				if (File.Exists(source))
				{
					SmartLayoutSource smartLayoutSource = LayoutPublisher.LoadSmartLayout(source);
					// A first paste or a missing selection starts from empty options. Otherwise
					// the options are read from the selected slide's current layout.
					ExportOptions exportOptions = (isFirstPaste || slide == null) ? new ExportOptions() : LayoutPublisher.ReadSlideLayout(slide, true);
					// Both branches give the same index. It is the selected slide's SlideIndex, or
					// 0 when nothing is selected, for example 3 when the third slide is selected.
					if (isFirstPaste && slide != null)
					{
						exportOptions.SetSlideIndex(slide.SlideIndex);
					}
					else
					{
						exportOptions.SetSlideIndex((slide == null) ? 0 : slide.SlideIndex);
					}
					Slide slide2 = null;
					LayoutPublisher.RenderSmartLayoutSlide(smartLayoutSource, exportOptions, out slide2, null);
					if (slide2 != null)
					{
						slide2.Select();
						return;
					}
				}
				else
				{
					MessageDisplay.Show2(StringTable.GetString2(200810), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
				}
			}
		}

		/// <summary>
		/// Returns the full path of the entry's thumbnail, or "" when the id is unknown or the file
		/// is missing.
		/// </summary>
		public string GetEntryFilePath(string uid)
		{
			PageEntry entry = GetShapeById(uid, false);
			if (entry != null)
			{
				string entryPath = SlideAnimator.CombinePath(dir_localResources, entry.Subtitle);
				if (File.Exists(entryPath))
				{
					return entryPath;
				}
			}
			return "";
		}

		/// <summary>
		/// When ExtractSlideText has cached a layout, that layout is rendered again onto the
		/// selected slide and uid is not read. This branch needs a selected slide, because it
		/// indexes the selection directly.
		/// </summary>
		public void SelectSlide(string uid)
		{
			if (cachedLayoutSource != null)
			{
				Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
				ExportOptions exportOptions = LayoutPublisher.ReadSlideLayout(slide, true);
				LayoutPublisher.RenderSmartLayoutSlide(cachedLayoutSource, exportOptions, out slide, null);
				if (slide != null)
				{
					slide.Select();
					return;
				}
			}
			else if (!string.IsNullOrEmpty(uid))
			{
				NavigateToEntry(uid, false);
			}
		}

		/// <summary>
		/// Loads and caches the entry's layout, then exports it with the selected slide's layout
		/// options and returns the text produced. It returns "" when the id is unknown, nothing is
		/// selected, the source is missing, or the export fails.
		/// </summary>
		public string ExtractSlideText(string uid)
		{
			string result = "";
			PageEntry entry = GetShapeById(uid, false);
			if (entry != null && PowerPointHelpers.HasSelectedSlides(null))
			{
				string source = SlideAnimator.CombinePath(dir_localResources, entry.Source);
				if (File.Exists(source))
				{
					if ((cachedLayoutSource != null && cachedUid != uid) || (cachedLayoutSource == null || string.IsNullOrEmpty(cachedUid)))
					{
						cachedLayoutSource = LayoutPublisher.LoadSmartLayout(source);
					}
					Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
					ExportOptions exportOptions = LayoutPublisher.ReadSlideLayout(slide, true);
					string text = "";
					Presentation presentation = null;
					// The export runs only when the selected slide's layout holds at least one
					// picture or text.
					if (exportOptions.GetPictures().Count > 0 || exportOptions.GetTexts().Count > 0)
					{
						// The session is disposed when the block ends. The options are released
						// and the original slide is selected again before that.
						using (PowerPointSession session = new PowerPointSession())
						{
							presentation = session.GetPresentation();
							SyvoMex.BaseResult baseResult = LayoutPublisher.ExportSlideImage(cachedLayoutSource, exportOptions, ref text, presentation);
							if ((bool)baseResult)
							{
								result = text;
							}
							exportOptions.Release();
							slide.Select();
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// The folder that holds the copied presentations, archives and thumbnails.
		/// </summary>
		private string dir_localResources;

		private static PresentationArchive _current;

		/// <summary>
		/// Set by ExtractSlideText and reused by SelectSlide.
		/// </summary>
		private SmartLayoutSource cachedLayoutSource;

		private string cachedUid;

		/// <summary>
		/// Receives a progress value in percent, from 0 to 100.
		/// </summary>
		public delegate void ProgressCallback(int value);
	}
}
