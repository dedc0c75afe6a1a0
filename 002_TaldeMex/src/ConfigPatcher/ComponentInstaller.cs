using Ionic.Zip;
using AnimationTempFiles;
using Bootstrap;
using ItemModels;
using Office.ShapeXml.Base;
using RegistryAccess;
using Resources3;
using SlideAnimation;
using XmlDom;

namespace ConfigPatcher
{
    internal class ComponentInstaller : AnimationStoreBase
    {
        private string shapeFolder;

        private static ComponentInstaller instance = new ComponentInstaller();

        public static ComponentInstaller GetInstance()
        {
            return instance;
        }

        private ComponentInstaller()
        {
            StartupHelper.EnsureInitialized();
            RegistryHelper registryHelper = RegistryHelper.GetInstance();

            FilePath = registryHelper.GetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(74880), StringTable.GetString2(73550));
            shapeFolder = registryHelper.GetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(74880), StringTable.GetString2(73570));
            try
            {
                SyvoMex.PathHelper.DirectoryCreate(shapeFolder);
            }
            catch { }
            try
            {
                System.IO.FileInfo storeFile = new System.IO.FileInfo(FilePath);
                SyvoMex.PathHelper.DirectoryCreate(storeFile.Directory.FullName);
            }
            catch { }

			RootElementName = StringTable.GetString2(84182);
			GroupsXPath = StringTable.GetString2(84200);

			GroupsElementName = StringTable.GetString2(73686);
			GroupElementName = StringTable.GetString2(73708);
			ShapesXPath = StringTable.GetString2(84314);
			ShapesElementName = StringTable.GetString2(84352);
			
			SpareText = StringTable.GetString2(79556);
		}

        protected override void OnShapeRemoving(System.Xml.XmlElement element)
        {
            var shapePath = SlideAnimator.CombinePath(shapeFolder,
                element.HasAttribute(StringTable.GetString2(35044)) ? element.GetAttribute(StringTable.GetString2(35044)) : "");
            try
            {
                if (System.IO.File.Exists(shapePath))
                {
                    System.IO.File.Delete(shapePath);
                }
            }
            catch { }
            if (System.IO.File.Exists(shapePath))
            {
                var tempLog = AnimationTempLog.GetInstance();
                tempLog.AddEntry(shapePath);
            }
        }

        protected override void OnShapeLoaded(System.Xml.XmlNode node)
        {
            try
            {
                var element = (System.Xml.XmlElement) node;
                var entry = new PageEntry();
                entry.Id = element.GetAttribute(StringTable.GetString2(65014));
                entry.Title = element.GetAttribute(StringTable.GetString2(73210));
                entry.Source = element.GetAttribute(StringTable.GetString2(38350));
                entry.Subtitle = shapeFolder + StringTable.GetString2(64546) +
                                                    element.GetAttribute(StringTable.GetString2(35044));
                entry.Category = element.GetAttribute(StringTable.GetString2(73248));
                entry.IsPinned = element.HasAttribute(StringTable.GetString2(79568))
                    ? System.Convert.ToBoolean(element.GetAttribute(StringTable.GetString2(79568)))
                    : false;
                entry.IsLocked = element.HasAttribute(StringTable.GetString2(84372))
                    ? System.Convert.ToBoolean(element.GetAttribute(StringTable.GetString2(84372)))
                    : false;
                entry.Description = element.GetAttribute(StringTable.GetString2(73288));
                entry.Comment = element.GetAttribute(StringTable.GetString2(73300));
                if (element.HasAttribute(StringTable.GetString2(73222)))
                {
                    var timing = new AnimationStoreBase.EffectTiming();
                    timing.Flags = System.Convert.ToInt32(element.GetAttribute(StringTable.GetString2(73222)));
                    entry.Schedule = timing;
                }
                if (element.HasAttribute(StringTable.GetString2(73262)))
                {
                    entry.Icon = element.GetAttribute(StringTable.GetString2(73262));
                }
                Shapes.Add(entry);
                if (!GroupShapeIds.ContainsKey(entry.Category))
                {
                    GroupShapeIds.Add(entry.Category, new System.Collections.Generic.List<string>());
                }

                if (GroupShapeIds[entry.Category].IndexOf(entry.Id) == -1)
                {
                    GroupShapeIds[entry.Category].Add(entry.Id);
                }
            }
            catch { }
        }

        public override void UpdateShape(string id, string title,
            string category, string extra1, string extra2)
        {
            var document = new EncryptedXmlDocument();
            document.Load(FilePath);
            if (document != null)
            {
                var shapesNode = document.SelectSingleNode(ShapesXPath);
                foreach (System.Xml.XmlElement element in shapesNode.ChildNodes)
                {
                    if (element.GetAttribute(StringTable.GetString2(65014)) == id)
                    {
                        if (title != null && title != "")
                        {
                            element.SetAttribute(StringTable.GetString2(73210),
                                title);
                        }

                        if (category != null && category != "")
                        {
                            element.SetAttribute(StringTable.GetString2(73248), category);
                        }

                        document.Save(FilePath);
                    }
                }
            }

            InvalidateSection(AnimationStoreBase.StoreSection.All);
        }

        public SyvoMex.HRESULT AddEntry(PageEntry entry)
        {
            EncryptedXmlDocument document = new EncryptedXmlDocument();
            document.Load(FilePath);
            if (document != null)
            {
                var shapesNode = document.SelectSingleNode(ShapesXPath);
                var element = document.CreateElement(SpareText);
                element.SetAttribute(StringTable.GetString2(65014), entry.Id);
                element.SetAttribute(StringTable.GetString2(73210), entry.Title);
                element.SetAttribute(StringTable.GetString2(35044),
                    entry.Subtitle);
                element.SetAttribute(StringTable.GetString2(73248),
                    entry.Category);
                element.SetAttribute(StringTable.GetString2(38350),
                    entry.Source);
                element.SetAttribute(StringTable.GetString2(73288),
                    entry.Description);
                element.SetAttribute(StringTable.GetString2(73300),
                    entry.Comment);
                element.SetAttribute(StringTable.GetString2(79568),
                    entry.IsPinned.ToString());
                element.SetAttribute(StringTable.GetString2(84372),
                    entry.IsLocked.ToString());
                shapesNode.AppendChild(element);
                document.Save(FilePath);
                InvalidateSection(AnimationStoreBase.StoreSection.All);
                return SyvoMex.HRESULT.S_OK;
            }

            return SyvoMex.HRESULT.S_FAILED;
        }

        protected override void AddShapeToArchive(System.Xml.XmlElement xmlElment, Ionic.Zip.ZipFile zipFile)
        {
            var shapeId = xmlElment.GetAttribute(StringTable.GetString2(65014));
            var sourceName = xmlElment.GetAttribute(StringTable.GetString2(38350));
            var libraryFolder = System.IO.Path.GetDirectoryName(FilePath) + StringTable.GetString2(84382);
            var shapeFile = libraryFolder + StringTable.GetString2(64546) + sourceName;
            var shapeEntryFolder = StringTable.GetString2(84398);
            var imageEntryFolder = StringTable.GetString2(84416);
            var widgetEntryFolder = StringTable.GetString2(84446);
            if (!zipFile.ContainsEntry(shapeEntryFolder))
            {
                zipFile.AddDirectoryByName(shapeEntryFolder);
            }

            if (!zipFile.ContainsEntry(imageEntryFolder))
            {
                zipFile.AddDirectoryByName(imageEntryFolder);
            }

            if (!zipFile.ContainsEntry(widgetEntryFolder))
            {
                zipFile.AddDirectoryByName(widgetEntryFolder);
            }

            if (System.IO.File.Exists(shapeFile))
            {
                var shapeDocument
                    = new EncryptedXmlDocument();
                shapeDocument.Load(shapeFile);
                if (shapeDocument != null)
                {
                    if (System.IO.File.Exists(shapeFile))
                    {
                        zipFile.AddFile(shapeFile, shapeEntryFolder);
                    }

                    var imageElement =
                        (System.Xml.XmlElement) shapeDocument.SelectSingleNode(
                            StringTable.GetString2(84476));
                    var imageFile = libraryFolder + StringTable.GetString2(64546) +
                                              imageElement.GetAttribute(StringTable.GetString2(84502));
                    if (System.IO.File.Exists(imageFile))
                    {
                        zipFile.AddFile(imageFile, imageEntryFolder);
                    }

                    var isPinned =
                        xmlElment.HasAttribute(StringTable.GetString2(79568))
                            ? System.Convert.ToBoolean(xmlElment.GetAttribute(StringTable.GetString2(79568)))
                            : false;
                    if (isPinned)
                    {
                        var widgetEntry = string.Format(StringTable.GetString2(84514),
                            shapeId);
                        var widgetFolder = libraryFolder + string.Format(
                            StringTable.GetString2(84552), shapeId);
                        if (System.IO.Directory.Exists(widgetFolder))
                        {
                            if (!zipFile.ContainsEntry(widgetEntry))
                            {
                                zipFile.AddDirectoryByName(widgetEntry);
                            }

                            var widgetDirectory = new System.IO.DirectoryInfo(widgetFolder);
                            foreach (var widgetFile in widgetDirectory.GetFiles())
                            {
                                zipFile.AddFile(widgetFile.FullName, widgetEntry);
                            }
                        }
                    }
                }
            }
        }

        protected override SyvoMex.HRESULT ImportShapeFile(ref System.Xml.XmlElement element,
            string newId, string sourceFolder, int mode = 0)
        {
            var shapeId = element.GetAttribute(StringTable.GetString2(65014));
            var sourceName = element.GetAttribute(StringTable.GetString2(38350));
            var libraryFolder = System.IO.Path.GetDirectoryName(FilePath) + StringTable.GetString2(84382);
            var targetShapeFile = libraryFolder + StringTable.GetString2(64546) + sourceName;
            var sourceShapeFile =
                sourceFolder + StringTable.GetString2(84578) + sourceName;
            if (!System.IO.File.Exists(sourceShapeFile))
            {
                return SyvoMex.HRESULT.S_FAILED;
            }

            if (System.IO.File.Exists(targetShapeFile) && mode == 0)
            {
                targetShapeFile = libraryFolder + StringTable.GetString2(64546) + newId +
                                      System.IO.Path.GetExtension(targetShapeFile);
                if (System.IO.File.Exists(targetShapeFile))
                {
                    targetShapeFile = libraryFolder + StringTable.GetString2(64546) +
                                          System.DateTimeOffset.Now.Ticks.ToString() +
                                          System.IO.Path.GetExtension(targetShapeFile);
                }

                var targetFileName = System.IO.Path.GetFileName(targetShapeFile);
                element.SetAttribute(StringTable.GetString2(38350), targetFileName);
            }

            var shapeDocument = new EncryptedXmlDocument();
            shapeDocument.Load(sourceShapeFile);
            if (shapeDocument != null)
            {
                var imageElement = (System.Xml.XmlElement) shapeDocument.SelectSingleNode(
                    StringTable.GetString2(84476));
                var targetImageFile = libraryFolder + StringTable.GetString2(64546) +
                                          imageElement.GetAttribute(
                                              StringTable.GetString2(84502));
                var sourceImageFile = sourceFolder + StringTable.GetString2(84578) +
                                          imageElement.GetAttribute(
                                              StringTable.GetString2(84502));
                if (System.IO.File.Exists(sourceImageFile))
                {
                    if (System.IO.File.Exists(targetImageFile) && mode == 0)
                    {
                        targetImageFile = libraryFolder + StringTable.GetString2(74426) +
                                              shapeId + System.IO.Path.GetExtension(sourceImageFile);
                        if (System.IO.File.Exists(targetImageFile))
                        {
                            targetImageFile = libraryFolder + StringTable.GetString2(74426) +
                                                  System.DateTimeOffset.Now.Ticks.ToString() +
                                                  System.IO.Path.GetExtension(
                                                      sourceImageFile);
                        }

                        imageElement.SetAttribute(
                            StringTable.GetString2(84502),
                            StringTable.GetString2(73906) + System.IO.Path.GetFileName(targetImageFile));
                    }

                    if (mode != 1)
                    {
                        System.IO.File.Copy(sourceImageFile, targetImageFile, true);
                    }
                }

                var isPinned = element.HasAttribute(StringTable.GetString2(79568))
                    ? System.Convert.ToBoolean(element.GetAttribute(StringTable.GetString2(79568)))
                    : false;
                if (isPinned)
                {
                    var sourceWidgetFolder = sourceFolder + string.Format(StringTable.GetString2(84596),
                        shapeId);
                    var targetWidgetFolder = libraryFolder + string.Format(
                        StringTable.GetString2(84552), newId);
                    SyvoMex.PathHelper.DirectoryCreate(targetWidgetFolder);
                    if (System.IO.Directory.Exists(sourceWidgetFolder))
                    {
                        SlideAnimator.CopyDirectory(sourceWidgetFolder, targetWidgetFolder);
                    }
                }
            }

            if (mode != 1)
            {
                System.IO.File.Copy(sourceShapeFile,
                    targetShapeFile, true);
            }

            return SyvoMex.HRESULT.S_OK;
        }

        static ComponentInstaller()
        {
            StartupHelper.EnsureInitialized();
            instance = new ComponentInstaller();
        }
    }
}
