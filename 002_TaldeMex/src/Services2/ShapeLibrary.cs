/*
 * Keeps a catalog of shapes and their groups in one XML file whose path, like the library folder
 * and the package paths, is read from the current user's registry when the single ShapeLibrary
 * instance is first built. Each method that changes the catalog loads the file afresh, edits the
 * DOM, saves it and then calls InvalidateSection, so the base class's Shapes, Groups and
 * GroupShapeIds lists are only a cache that LoadShapes and EnsureGroupsLoaded rebuild on demand.
 * Static helpers move shape data between the library folder, zip packages and PowerPoint slides:
 * SaveShapeDataToPackage and AddShapeToArchive write packages, while ApplyPackageData,
 * ApplyPackageStream, ExtractShapePackage and ImportShapeFile read them back.
 */
using System;
using System.Linq;

namespace Services2
{
    /// <summary>
    /// Overrides the AnimationStoreBase loading and editing hooks for the shape catalog. The
    /// private constructor together with GetInstance gives one shared object, and the static
    /// members below reach the library folder and catalog path through GetInstance() rather than
    /// through parameters.
    /// </summary>
    class ShapeLibrary : Office.ShapeXml.Base.AnimationStoreBase
    {
        /// <summary>
        /// Path of the zip template that SaveShapeDataToPackage opens and rewrites; read once from
        /// the registry in the constructor and returned by GetPackagePath.
        /// </summary>
        private string packagePath;
        /// <summary>
        /// Path the finished package is written to by SaveShapeDataToPackage; returned by
        /// GetSavePath. UpdateShape has a parameter with the same name that hides this field inside
        /// that method.
        /// </summary>
        private string savePath;

        /// <summary>
        ///本类单例
        /// </summary>
        private static ShapeLibrary instance = null;

        /// <summary>
        /// Returns whatever was last handed to SetCurrentShape, or null before the first call; the
        /// value is only held here and not read by the other members of this class.
        /// </summary>
        public ItemModels.PageEntry GetCurrentShape()
        {
            return currentShape;
        }

        public void SetCurrentShape(ItemModels.PageEntry shapeInfo)
        {
            currentShape = shapeInfo;
        }

        private ItemModels.PageEntry currentShape;
        /// <summary>
        /// These start empty and are all overwritten in the constructor with registry values, so
        /// they hold real paths as soon as GetInstance returns.
        /// </summary>
        private string shapesLibDictionaryPath = "";
        private string dataShapePath = "";
        private string shapeMediaDataPath = "";
        private string shapeInkDataPath = "";
        private string modelDictinaryPath = "";

        /// <summary>
        /// Root folder of the shape library. Every library file path in this class is built as this
        /// root, a string-table piece and a relative name joined by plain string concatenation, so
        /// the root's form and those pieces must agree.
        /// </summary>
        public string ShapesLibDictionaryPath
        {
            get
            {
                return shapesLibDictionaryPath;
            }
            set
            {
                shapesLibDictionaryPath = value;
            }
        }

        /// <summary>
        /// Name of the zip entry that holds the shape data XML inside a package;
        /// SaveShapeDataToPackage, ApplyPackageData and ApplyPackageStream use it as the entry key,
        /// and ApplyPackageStream also joins it onto its temp folder to find the extracted file.
        /// </summary>
        public string DataShapePath
        {
            get
            {
                return dataShapePath;
            }
            set
            {
                dataShapePath = value;
            }
        }

        public string ShapeMediaDataPath
        {
            get
            {
                return shapeMediaDataPath;
            }
            set
            {
                shapeMediaDataPath = value;
            }
        }

        public string ShapeInkDataPath
        {
            get
            {
                return shapeInkDataPath;
            }
            set
            {
                shapeInkDataPath = value;
            }
        }

        public string ModelDictinaryPath
        {
            get
            {
                return modelDictinaryPath;
            }
            set
            {
                modelDictinaryPath = value;
            }
        }

        /// <summary>
        /// 获取本类单例实例
        /// </summary>
        public static ShapeLibrary GetInstance()
        {
            // Builds the instance on the first call only; later calls return the same object, so
            // registry values are read once and later registry edits are not picked up in the same
            // process.
            if (ShapeLibrary.instance == null)
            {
                ShapeLibrary.instance = new ShapeLibrary();
            }
            return ShapeLibrary.instance;
        }

        /// <summary>
        /// Runs once through GetInstance. It must finish before any catalog access, because
        /// FilePath, the library root and the XPaths used by every loader come from here.
        /// </summary>
        private ShapeLibrary()
        {
            // All values below come from the same registry key under HKEY_CURRENT_USER, differing
            // only in the value name passed as the third argument.
            RegistryAccess.RegistryHelper op = RegistryAccess.RegistryHelper.GetInstance();

            //动画表
            FilePath = op.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(87258), Resources3.StringTable.GetString2(87382));

            //模型库
            ModelDictinaryPath = op.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(87258), Resources3.StringTable.GetString2(87402));

            // Template and output paths for packages, consumed only by SaveShapeDataToPackage
            // through GetPackagePath and GetSavePath.
            packagePath = op.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(87258), Resources3.StringTable.GetString2(87442));

            savePath = op.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(87258), Resources3.StringTable.GetString2(87472));

            //ShapeDataXml
            DataShapePath = op.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(87258), Resources3.StringTable.GetString2(87514));

            //ShapeMediaDataXML
            ShapeMediaDataPath = op.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(87258), Resources3.StringTable.GetString2(87544));

            //ShapeInkDataXML
            ShapeInkDataPath = op.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(87258), Resources3.StringTable.GetString2(87584));

            //ShapeDataXML
            DataShapePath = op.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(87258), Resources3.StringTable.GetString2(87514));

            //Shape库目录
            ShapesLibDictionaryPath = op.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(87258), Resources3.StringTable.GetString2(87620));

            // Element names and XPaths handed to the base class. ShapesXPath and GroupsXPath are
            // the same string-table lookups (87732 and 87690) that several methods below call
            // directly, so changing one entry changes both paths.
            RootElementName = Resources3.StringTable.GetString2(87670);

            GroupsXPath = Resources3.StringTable.GetString2(87690);

            GroupsElementName = Resources3.StringTable.GetString2(73686);

            GroupElementName = Resources3.StringTable.GetString2(73708);

            ShapesXPath = Resources3.StringTable.GetString2(87732);

            ShapesElementName = Resources3.StringTable.GetString2(87774);

            // SpareText uses entry 68676, the same element name that AddMediaEntry, AddShapeInfo
            // and AddPictureShape give to new shape elements.
            SpareText = Resources3.StringTable.GetString2(68676);
        }

        /// <summary>
        /// 读取形状信息
        /// </summary>
        protected override void LoadShapes()
        {
            // Reads the catalog from disk on every call. The null test after Load cannot fail for
            // a freshly constructed object, and Load sits outside any try, so a load error leaves
            // this method with the cached lists untouched.
            XmlDom.EncryptedXmlDocument xmlDocument = new XmlDom.EncryptedXmlDocument();

            xmlDocument.Load(this.FilePath);

            if (xmlDocument != null)
            {
                // If the shapes node is missing, SelectSingleNode returns null and reading
                // ChildNodes throws before the caches are cleared, so the old cache survives.
                System.Xml.XmlNode xmlNode = xmlDocument.SelectSingleNode(this.ShapesXPath);
                System.Xml.XmlNodeList xmlNodeList = xmlNode.ChildNodes;

                // Both caches are emptied before refilling so a reload does not duplicate entries;
                // from here on they mirror only what the file contains.
                this.GroupShapeIds.Clear();
                this.Shapes.Clear();

                foreach (System.Xml.XmlNode xmlNodeSub in xmlNodeList)
                {
                    // Per-element guard: any SystemException for one element, such as an
                    // InvalidCastException for a comment node or a FormatException from Convert,
                    // drops just that element and the loop continues.
                    try
                    {
                        // A direct cast, so whitespace or comment children throw here and are
                        // skipped by the catch below.
                        System.Xml.XmlElement e = (System.Xml.XmlElement)xmlNodeSub;

                        string id = e.GetAttribute(Resources3.StringTable.GetString2(65014));
                        string title = e.GetAttribute(Resources3.StringTable.GetString2(73210));
                        string source = e.GetAttribute(Resources3.StringTable.GetString2(38350));
                        // Category falls back to an empty string; XmlElement.GetAttribute also
                        // returns an empty string for a missing attribute, so both branches agree.
                        string category = e.HasAttribute(Resources3.StringTable.GetString2(73248)) ? e.GetAttribute(Resources3.StringTable.GetString2(73248)) : "";
                        // A missing attribute means false. A present one goes through
                        // Convert.ToBoolean, which accepts "true"/"false" in any letter case; any
                        // other text throws and the shape is skipped.
                        bool isVisible = e.HasAttribute(Resources3.StringTable.GetString2(87796)) ? System.Convert.ToBoolean(e.GetAttribute(Resources3.StringTable.GetString2(87796))) : false;
                        // Read through GetInstance(), which is this same object; the local hides
                        // the property of the same name for the rest of the loop body.
                        string ShapesLibDictionaryPath = ShapeLibrary.GetInstance().ShapesLibDictionaryPath;

                        ItemModels.PageEntry shapeinfo = new ItemModels.PageEntry();
                        shapeinfo.Id = id;
                        shapeinfo.Title = title;
                        shapeinfo.Category = category;
                        shapeinfo.IsVisible = isVisible;

                        // Optional attributes are read in order Description, Comment, timing, Icon
                        // under a catch-all. A bad timing number (FormatException or
                        // OverflowException from ToInt32) therefore leaves Icon unread, but the
                        // shape itself is still kept.
                        try
                        {
                            if (e.HasAttribute(Resources3.StringTable.GetString2(73288)))
                            {
                                shapeinfo.Description = e.GetAttribute(Resources3.StringTable.GetString2(73288));
                            }
                            if (e.HasAttribute(Resources3.StringTable.GetString2(73300)))
                            {
                                shapeinfo.Comment = e.GetAttribute(Resources3.StringTable.GetString2(73300));
                            }
                            if (e.HasAttribute(Resources3.StringTable.GetString2(73222)))
                            {
                                Office.ShapeXml.Base.AnimationStoreBase.EffectTiming anonType = new Office.ShapeXml.Base.AnimationStoreBase.EffectTiming();
                                // The attribute text is parsed as a decimal integer, e.g. "3"
                                // gives Flags 3; non-numeric text throws and is absorbed by the
                                // surrounding catch.
                                anonType.Flags = System.Convert.ToInt32(e.GetAttribute(Resources3.StringTable.GetString2(73222)));
                                shapeinfo.Schedule = anonType;
                            }
                            if (e.HasAttribute(Resources3.StringTable.GetString2(73262)))
                            {
                                shapeinfo.Icon = e.GetAttribute(Resources3.StringTable.GetString2(73262));
                            }
                        }
                        catch
                        {
                        }

                        // Two kinds of entries. When the visible flag is set, the icon and source
                        // are files under the library root, the source inside a folder for this
                        // id; otherwise the entry points to a separate per-shape data XML file
                        // that must exist.
                        if (isVisible)
                        {
                            // Subtitle becomes the icon path and Source the full path of the
                            // stored file; the Source form matches where AddPictureShapes copies
                            // an image, root plus fragment 87814 plus id plus separator plus file
                            // name.
                            shapeinfo.Subtitle = ShapesLibDictionaryPath + Resources3.StringTable.GetString2(74426) + e.GetAttribute(Resources3.StringTable.GetString2(35044));
                            shapeinfo.Source = ShapesLibDictionaryPath + Resources3.StringTable.GetString2(87814) + id + Resources3.StringTable.GetString2(64546) + source;
                        }
                        else
                        {
                            // For the data-file kind the source attribute is relative to the
                            // library root; if that file is gone the entry is skipped before it
                            // reaches Shapes or any group.
                            string path = ShapesLibDictionaryPath + Resources3.StringTable.GetString2(64546) + source;
                            if (!System.IO.File.Exists(path))
                            {
                                continue;
                            }

                            XmlDom.EncryptedXmlDocument xmlDocument2 = new XmlDom.EncryptedXmlDocument();
                            xmlDocument2.Load(path);

                            // The data file's info element; if the XPath finds nothing the cast
                            // yields null and the next line throws, which the outer catch turns
                            // into skipping this shape.
                            System.Xml.XmlElement xmlElement = (System.Xml.XmlElement)xmlDocument2.SelectSingleNode(Resources3.StringTable.GetString2(84476));

                            // The info element's subtitle attribute names a file relative to the
                            // library root, so Subtitle ends up as a full path.
                            shapeinfo.Subtitle = ShapesLibDictionaryPath + Resources3.StringTable.GetString2(64546) + xmlElement.GetAttribute(Resources3.StringTable.GetString2(84502));

                            // Catalog values win: Description and Comment are taken from the data
                            // file only when they are still exactly empty at this point.
                            // UpdateShape writes its icon and save paths into these same data-file
                            // attributes.
                            if (shapeinfo.Description == "")
                            {
                                shapeinfo.Description = xmlElement.GetAttribute(Resources3.StringTable.GetString2(73288));
                            }
                            if (shapeinfo.Comment == "")
                            {
                                shapeinfo.Comment = xmlElement.GetAttribute(Resources3.StringTable.GetString2(73300));
                            }

                            // Source stays the raw relative attribute for this kind, which is what
                            // IsSourceShared compares against the attribute values of elements
                            // being removed.
                            shapeinfo.Source = source;
                            // IsPinned and IsLocked are only read for the data-file kind; a
                            // visible entry keeps whatever PageEntry defaults to.
                            shapeinfo.IsPinned = (e.HasAttribute(Resources3.StringTable.GetString2(79568)) ? System.Convert.ToBoolean(e.GetAttribute(Resources3.StringTable.GetString2(79568))) : false);
                            shapeinfo.IsLocked = (e.HasAttribute(Resources3.StringTable.GetString2(84372)) ? System.Convert.ToBoolean(e.GetAttribute(Resources3.StringTable.GetString2(84372))) : false);
                        }
                        // The shape is added to Shapes before grouping, so a failure in the
                        // grouping lines below still leaves it listed.
                        Shapes.Add(shapeinfo);

                        string groupKey = category;
                        if (category == null)
                        {
                            groupKey = Resources3.StringTable.GetString2(87832);
                        }

                        // A group bucket is created the first time a category is seen; shapes
                        // without a category all land in the bucket keyed by the empty string.
                        if (!GroupShapeIds.ContainsKey(groupKey))
                        {
                            GroupShapeIds.Add(groupKey, new System.Collections.Generic.List<string>());
                        }

                        // Within one bucket an id is listed once: a second catalog element with
                        // the same id and category still goes into Shapes but is not added to the
                        // group list again.
                        if (GroupShapeIds[shapeinfo.Category].IndexOf(shapeinfo.Id) == -1)
                        {
                            GroupShapeIds[groupKey].Add(id);
                        }
                    }
                    catch (System.SystemException)
                    {
                    }
                }
            }

            // Reached only when Load and the node lookup did not throw; marks the cache current
            // until InvalidateSection is called.
            SectionLoaded[Office.ShapeXml.Base.AnimationStoreBase.StoreSection.Shapes] = true;
        }

        /// <summary>
        /// 读取动作组信息
        /// </summary>
        protected override void EnsureGroupsLoaded()
        {
            // The whole body is guarded: on any SystemException Groups may be partly filled, the
            // loaded flag stays unset and nothing is saved, so the next GetCurrentGroupId or
            // AddPictureShape call tries again.
            XmlDom.EncryptedXmlDocument xmlDocument = new XmlDom.EncryptedXmlDocument();
            try
            {
                xmlDocument.Load(this.FilePath);

                if (xmlDocument != null)
                {
                    // Groups is emptied before refilling so reloads do not duplicate entries.
                    this.Groups.Clear();

                    System.Xml.XmlNode xmlNode = xmlDocument.SelectSingleNode(this.GroupsXPath);
                    System.Xml.XmlNodeList xmlNodeList = xmlNode.ChildNodes;

                    foreach (System.Xml.XmlNode xmlNodeSub in xmlNodeList)
                    {
                        RecordModels.RecordItem group = new RecordModels.RecordItem();

                        // The as-cast gives null for a non-element child, and the next line then
                        // throws NullReferenceException, which aborts loading of every group, not
                        // just this one.
                        System.Xml.XmlElement e = xmlNodeSub as System.Xml.XmlElement;

                        if (e.HasAttribute(Resources3.StringTable.GetString2(65014)))
                        {
                            group.Key = e.GetAttribute(Resources3.StringTable.GetString2(65014));

                            if (e.HasAttribute(Resources3.StringTable.GetString2(73352)))
                            {
                                e.RemoveAttribute(Resources3.StringTable.GetString2(73352));
                            }
                        }
                        else
                        {
                            // With neither attribute present the key is an empty string and an
                            // empty 65014 attribute is written.
                            group.Key = e.GetAttribute(Resources3.StringTable.GetString2(73352));

                            if (e.HasAttribute(Resources3.StringTable.GetString2(73352)))
                            {
                                e.RemoveAttribute(Resources3.StringTable.GetString2(73352));
                            }

                            e.SetAttribute(Resources3.StringTable.GetString2(65014), group.Key);
                        }

                        group.Value = e.GetAttribute(Resources3.StringTable.GetString2(73210));
                        group.Label = e.GetAttribute(Resources3.StringTable.GetString2(35044));
                        // A missing active attribute yields an empty string, which
                        // Convert.ToBoolean rejects with FormatException, so one group without it
                        // stops the whole load.
                        group.IsActive = System.Convert.ToBoolean(e.GetAttribute(Resources3.StringTable.GetString2(87832)));

                        if (e.HasAttribute(Resources3.StringTable.GetString2(73222)))
                        {
                            Office.ShapeXml.Base.AnimationStoreBase.EffectTiming anonType = new Office.ShapeXml.Base.AnimationStoreBase.EffectTiming();
                            anonType.Flags = System.Convert.ToInt32(e.GetAttribute(Resources3.StringTable.GetString2(73222)));
                            group.Range = anonType;
                        }

                        Groups.Add(group);
                    }
                }

                // The flag is set before saving; if Save throws, the exception is swallowed and
                // the in-memory groups are still treated as loaded.
                SectionLoaded[Office.ShapeXml.Base.AnimationStoreBase.StoreSection.Groups] = true;

                // The file is rewritten on every group load so the key normalisation above becomes
                // permanent.
                xmlDocument.Save(FilePath);
            }
            catch (System.SystemException)
            {
            }
        }

        /// <summary>
        /// 添加动作组
        /// </summary>
        /// <param name="zhmName"  >组名称</param>
        /// <param name="CanBeDel" >是否设为当前组</param>
        /// <returns>新组ID</returns>
        public override string AddGroup(string zhmName, bool CanBeDel = false)
        {
            // Stays empty only if an exception is thrown; Load sits outside any try, so a load
            // failure leaves this method as an exception rather than an empty id.
            string groupId = "";

            XmlDom.EncryptedXmlDocument xmlDocument = new XmlDom.EncryptedXmlDocument();
            xmlDocument.Load(this.FilePath);

            if (xmlDocument != null)
            {
                // The cache is emptied at once and marked stale at the end by InvalidateSection,
                // so the next reader rebuilds it including the new group.
                this.Groups.Clear();

                System.Xml.XmlNode xmlNode = xmlDocument.SelectSingleNode(this.GroupsXPath);

                // When the new group is to become active, two passes clear earlier active markers:
                // one through the 87850 XPath under the groups node, and one that clears the first
                // child whose active attribute holds the 57888 value, the same value RemoveGroup
                // and ReorderShape treat as the active marker.
                if (CanBeDel)
                {
                    System.Xml.XmlNode xmlNode2 = xmlNode.SelectSingleNode(Resources3.StringTable.GetString2(87850));

                    if (xmlNode2 != null)
                    {
                        (xmlNode2 as System.Xml.XmlElement).SetAttribute(Resources3.StringTable.GetString2(87832), Resources3.StringTable.GetString2(71008));
                    }
                }
                if (CanBeDel)
                {
                    // The loop variable is typed XmlElement, so a non-element child throws
                    // InvalidCastException here, with no catch in this method.
                    foreach (System.Xml.XmlElement element in xmlNode.ChildNodes)
                    {
                        if (element.GetAttribute(Resources3.StringTable.GetString2(87832)) == Resources3.StringTable.GetString2(57888))
                        {
                            element.SetAttribute(Resources3.StringTable.GetString2(87832), Resources3.StringTable.GetString2(71008));

                            break;
                        }
                    }
                }

                System.Xml.XmlElement xmlElement = xmlDocument.CreateElement(Resources3.StringTable.GetString2(73708));

                // The id is the current tick count as decimal text, for example
                // 638000000000000000, so ids grow with time and two calls on the same tick would
                // get the same text.
                groupId = System.DateTimeOffset.Now.Ticks.ToString();

                xmlElement.SetAttribute(Resources3.StringTable.GetString2(65014), groupId);

                xmlElement.SetAttribute(Resources3.StringTable.GetString2(73210), zhmName);

                // Writes "true" or "false", which Convert.ToBoolean in EnsureGroupsLoaded accepts.
                xmlElement.SetAttribute(Resources3.StringTable.GetString2(87832), CanBeDel.ToString().ToLower());
                xmlElement.SetAttribute(Resources3.StringTable.GetString2(35044), Resources3.StringTable.GetString2(87898));

                xmlNode.AppendChild(xmlElement);
                xmlDocument.Save(FilePath);
                // Called only after the save, so the next lazy load reads a file that already
                // contains the new group.
                this.InvalidateSection(Office.ShapeXml.Base.AnimationStoreBase.StoreSection.Groups);
            }
            return groupId;
        }

        /// <summary>
        /// 获取当前动作组ID
        /// </summary>
        public override string GetCurrentGroupId()
        {
            // Loads groups lazily; GetCurrentGroupId and the picture methods depend on the loaded
            // flag that EnsureGroupsLoaded sets.
            if (!SectionLoaded[Office.ShapeXml.Base.AnimationStoreBase.StoreSection.Groups])
            {
                EnsureGroupsLoaded();
            }

            // List.Find returns the first match, so if several groups are marked active the
            // earliest in file order wins.
            return Groups.Find(group => group.IsActive).Key;
        }

        /// <summary>
        /// 删除动画组
        /// </summary>
        public override string RemoveGroup(string groupId)
        {
            // Stays empty unless the removed group was active and others remain; then it carries
            // the id of the group promoted to active.
            string result = "";

            XmlDom.EncryptedXmlDocument xmlDocument = new XmlDom.EncryptedXmlDocument();
            xmlDocument.Load(this.FilePath);

            if (xmlDocument != null)
            {
                this.Groups.Clear();

                System.Xml.XmlNode xmlNode = xmlDocument.SelectSingleNode(this.GroupsXPath);

                // The break right after RemoveChild matters: this foreach enumerates the same
                // ChildNodes collection that RemoveChild changes. Non-element children throw
                // InvalidCastException because of the XmlElement loop variable.
                foreach (System.Xml.XmlElement xmlElement2 in xmlNode.ChildNodes)
                {
                    // Matches the id under either key attribute, so elements not yet normalised by
                    // EnsureGroupsLoaded are still found.
                    if (xmlElement2.GetAttribute(Resources3.StringTable.GetString2(65014)) == groupId ||
                        xmlElement2.GetAttribute(Resources3.StringTable.GetString2(73352)) == groupId)
                    {
                        // Whether the group was active must be read before it is removed, since
                        // the element is detached on the next line.
                        bool flag = xmlElement2.GetAttribute(Resources3.StringTable.GetString2(87832)) == Resources3.StringTable.GetString2(57888);

                        xmlNode.RemoveChild(xmlElement2);

                        // Promotion example: groups A (active), B, C; removing A marks B active
                        // and returns B's id. Removing a non-active group, or the last remaining
                        // group, promotes nothing.
                        if (flag && xmlNode.ChildNodes.Count > 0)
                        {
                            (xmlNode.ChildNodes.Item(0) as System.Xml.XmlElement).SetAttribute(Resources3.StringTable.GetString2(87832), Resources3.StringTable.GetString2(57888));

                            // Reads 65014 if present, otherwise 73352, so the returned id has the
                            // same form as the key EnsureGroupsLoaded would produce.
                            string firstGroupId = ((xmlNode.ChildNodes.Item(0) as System.Xml.XmlElement).HasAttribute(Resources3.StringTable.GetString2(65014)) ? (xmlNode.ChildNodes.Item(0) as System.Xml.XmlElement).GetAttribute(Resources3.StringTable.GetString2(65014)) : (xmlNode.ChildNodes.Item(0) as System.Xml.XmlElement).GetAttribute(Resources3.StringTable.GetString2(73352)));

                            result = firstGroupId;
                        }

                        // Save and InvalidateSection run only when a match was found; an unknown
                        // id leaves the file unchanged and returns an empty string.
                        xmlDocument.Save(FilePath);
                        this.InvalidateSection(Office.ShapeXml.Base.AnimationStoreBase.StoreSection.Groups);
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        ///  更改动画组
        /// </summary>
        public string ReorderShape(string groupID, string newGroupName, bool Visibility)
        {
            // Renames a group and sets its active state; the returned id is the group whose active
            // state was changed as a side effect, or empty if none was.
            string result = "";

            XmlDom.EncryptedXmlDocument xmlDocument = new XmlDom.EncryptedXmlDocument();
            xmlDocument.Load(this.FilePath);

            if (xmlDocument != null)
            {
                this.Groups.Clear();

                System.Xml.XmlNode xmlNode = xmlDocument.SelectSingleNode(Resources3.StringTable.GetString2(87690));
                // num: -1 means the target already has the requested state, 0 means the target
                // becomes active so the current active group must be cleared, 1 means the target
                // stops being active so another group must take over.
                int num = -1;
                System.Xml.XmlElement xmlElement = null;

                foreach (System.Xml.XmlElement xmlElement2 in xmlNode.ChildNodes)
                {
                    if (xmlElement2.GetAttribute(Resources3.StringTable.GetString2(65014)) == groupID || xmlElement2.GetAttribute(Resources3.StringTable.GetString2(73352)) == groupID)
                    {
                        xmlElement = xmlElement2;

                        // The active attribute is parsed with Convert.ToBoolean outside any try,
                        // so a missing or malformed value throws out of this method.
                        if (System.Convert.ToBoolean(xmlElement2.GetAttribute(Resources3.StringTable.GetString2(87832))) == Visibility)
                        {
                            break;
                        }

                        if (Visibility)
                        {
                            num = 0;
                            break;
                        }

                        num = 1;

                        break;
                    }
                }

                // An unknown group id returns an empty result without saving, although Groups was
                // already cleared above.
                if (xmlElement == null)
                {
                    return result;
                }

                // The target was not active in this case, so the first element carrying the active
                // marker is another group; its id is returned and its marker cleared.
                if (num == 0)
                {
                    foreach (System.Xml.XmlElement xmlElement3 in xmlNode.ChildNodes)
                    {
                        if (xmlElement3.GetAttribute(Resources3.StringTable.GetString2(87832)) == Resources3.StringTable.GetString2(57888))
                        {
                            result = (xmlElement3.HasAttribute(Resources3.StringTable.GetString2(65014)) ? xmlElement3.GetAttribute(Resources3.StringTable.GetString2(65014)) : xmlElement3.GetAttribute(Resources3.StringTable.GetString2(73352)));

                            xmlElement3.SetAttribute(Resources3.StringTable.GetString2(87832), Resources3.StringTable.GetString2(71008));
                            break;
                        }
                    }
                }
                else if (num == 1)
                {
                    System.Xml.XmlElement xmlElement4 = (System.Xml.XmlElement)xmlElement.NextSibling;

                    if (xmlElement4 == null)
                    {
                        xmlElement4 = (System.Xml.XmlElement)xmlNode.FirstChild;
                    }

                    result = (xmlElement4.HasAttribute(Resources3.StringTable.GetString2(65014)) ? xmlElement4.GetAttribute(Resources3.StringTable.GetString2(65014)) : xmlElement4.GetAttribute(Resources3.StringTable.GetString2(73352)));
                    xmlElement4.SetAttribute(Resources3.StringTable.GetString2(87832), Resources3.StringTable.GetString2(57888));
                }

                xmlElement.SetAttribute(Resources3.StringTable.GetString2(73210), newGroupName);
                // Visibility.ToString() writes "True" or "False" with a capital letter;
                // Convert.ToBoolean reads either case.
                xmlElement.SetAttribute(Resources3.StringTable.GetString2(87832), Visibility.ToString());

                xmlDocument.Save(this.FilePath);
                this.InvalidateSection(Office.ShapeXml.Base.AnimationStoreBase.StoreSection.Groups);
            }

            return result;
        }

        /// <summary>
        ///  更改动画组
        /// </summary>
        public override void RenameShape(string shapeID, string newShapeName)
        {
            // Rewrites the category attribute (73248) of every shape element whose category equals
            // the first argument, so all shapes in that category move to the new value; the loop
            // does not stop at the first match.
            XmlDom.EncryptedXmlDocument xmlDocument = new XmlDom.EncryptedXmlDocument();
            xmlDocument.Load(this.FilePath);

            if (xmlDocument != null)
            {
                System.Xml.XmlNode xmlNode = xmlDocument.SelectSingleNode(Resources3.StringTable.GetString2(87732));
                System.Xml.XmlNodeList childNodes = xmlNode.ChildNodes;

                // The XmlElement loop variable means a non-element child of the shapes node throws
                // InvalidCastException.
                foreach (System.Xml.XmlElement xmlElement in childNodes)
                {
                    if (xmlElement.GetAttribute(Resources3.StringTable.GetString2(73248)) == shapeID)
                    {
                        xmlElement.SetAttribute(Resources3.StringTable.GetString2(73248), newShapeName);
                    }
                }
                // Saved even when nothing matched, and the Shapes cache is marked stale in every
                // case that does not throw.
                xmlDocument.Save(this.FilePath);
            }

            this.InvalidateSection(Office.ShapeXml.Base.AnimationStoreBase.StoreSection.Shapes);
        }

        /// <summary>
        /// 从库中按组删除形状
        /// </summary>
        public override void RemoveShapesByName(string shapeName)
        {
            // Collects the ids of every shape whose category equals the argument and hands them to
            // RemoveShapes in one batch; this copy of the document is only read, as RemoveShapes
            // loads and saves its own.
            XmlDom.EncryptedXmlDocument xmlDocument = new XmlDom.EncryptedXmlDocument();
            xmlDocument.Load(this.FilePath);

            if (xmlDocument != null)
            {
                System.Xml.XmlNode xmlNode = xmlDocument.SelectSingleNode(Resources3.StringTable.GetString2(87732));
                System.Xml.XmlNodeList childNodes = xmlNode.ChildNodes;

                System.Collections.Generic.List<string> shapeIds = new System.Collections.Generic.List<string>();

                foreach (System.Xml.XmlElement xmlElement in childNodes)
                {
                    if (xmlElement.GetAttribute(Resources3.StringTable.GetString2(73248)) == shapeName)
                    {
                        shapeIds.Add(xmlElement.GetAttribute(Resources3.StringTable.GetString2(65014)));
                    }
                }

                // With no matches nothing is removed, saved or invalidated.
                if (shapeIds.Count > 0)
                {
                    this.RemoveShapes(shapeIds);
                }
            }
        }

        /// <summary>
        /// 删除Shape动作
        /// </summary>
        public override void RemoveShapeById(string ShapeID)
        {
            // Deletes one shape's files and then its catalog element. The file steps differ by
            // kind and each delete is wrapped on its own, so a failure to delete one file does not
            // keep the element in the catalog.
            XmlDom.EncryptedXmlDocument xmlDocument = new XmlDom.EncryptedXmlDocument();
            xmlDocument.Load(this.FilePath);

            if (xmlDocument != null)
            {
                System.Xml.XmlNode xmlNode = xmlDocument.SelectSingleNode(Resources3.StringTable.GetString2(87732));

                foreach (System.Xml.XmlElement xmlElement in xmlNode.ChildNodes)
                {
                    if (xmlElement.GetAttribute(Resources3.StringTable.GetString2(65014)) == ShapeID)
                    {
                        string ShapesLibDictionaryPath = ShapeLibrary.GetInstance().ShapesLibDictionaryPath;

                        // Visible kind: the icon file and the stored source file under the id
                        // folder are deleted; paths are built the same way LoadShapes builds
                        // Subtitle and Source.
                        if (xmlElement.HasAttribute(Resources3.StringTable.GetString2(87796))
                            && System.Convert.ToBoolean(xmlElement.GetAttribute(Resources3.StringTable.GetString2(87796))))
                        {
                            string text = ShapesLibDictionaryPath + Resources3.StringTable.GetString2(74426) + xmlElement.GetAttribute(Resources3.StringTable.GetString2(35044));

                            try
                            {
                                if (System.IO.File.Exists(text))
                                {
                                    System.IO.File.Delete(text);
                                }
                            }
                            catch
                            {
                            }

                            string text2 = ShapesLibDictionaryPath + Resources3.StringTable.GetString2(87814) + ShapeID + Resources3.StringTable.GetString2(64546) + xmlElement.GetAttribute(Resources3.StringTable.GetString2(38350));

                            try
                            {
                                if (System.IO.File.Exists(text2))
                                {
                                    System.IO.File.Delete(text2);
                                }
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            // Data-file kind: the data file is loaded outside any try, so if it
                            // cannot be loaded the exception leaves this method and the catalog
                            // entry stays.
                            string text3 = ShapesLibDictionaryPath + Resources3.StringTable.GetString2(64546) + xmlElement.GetAttribute(Resources3.StringTable.GetString2(38350));
                            XmlDom.EncryptedXmlDocument xmlDocument2 = new XmlDom.EncryptedXmlDocument();
                            xmlDocument2.Load(text3);

                            if (xmlDocument2 != null)
                            {
                                try
                                {
                                    // Finds the subtitle file named in the data file's info
                                    // element; any failure here skips only the subtitle cleanup.
                                    System.Xml.XmlElement xmlElement2 = (System.Xml.XmlElement)xmlDocument2.SelectSingleNode(Resources3.StringTable.GetString2(84476));

                                    string text4 = ShapesLibDictionaryPath + Resources3.StringTable.GetString2(64546) + xmlElement2.GetAttribute(Resources3.StringTable.GetString2(84502));

                                    try
                                    {
                                        if (System.IO.File.Exists(text4))
                                        {
                                            System.IO.File.Delete(text4);
                                        }
                                    }
                                    catch
                                    {
                                    }

                                    // A file still present after the delete attempt has its path
                                    // added to AnimationTempLog instead of raising an error.
                                    if (System.IO.File.Exists(text4))
                                    {
                                        AnimationTempFiles.AnimationTempLog.GetInstance().AddEntry(text4);
                                    }
                                }
                                catch
                                {
                                }
                            }

                            try
                            {
                                if (System.IO.File.Exists(text3))
                                {
                                    System.IO.File.Delete(text3);
                                }

                                // Same pattern for the data file itself: try to delete, then log
                                // the path if the file is still there.
                                if (System.IO.File.Exists(text3))
                                {
                                    AnimationTempFiles.AnimationTempLog.GetInstance().AddEntry(text3);
                                }
                            }
                            catch
                            {
                            }
                        }

                        // The break right after RemoveChild keeps the foreach from continuing over
                        // the collection it just changed.
                        xmlNode.RemoveChild(xmlElement);

                        break;
                    }
                }

                // Saved even when no id matched; the Shapes cache is marked stale in every case
                // that does not throw.
                xmlDocument.Save(this.FilePath);
            }

            this.InvalidateSection(Office.ShapeXml.Base.AnimationStoreBase.StoreSection.Shapes);
        }

        /// <summary>
        /// 修改库中Shape的属性
        /// </summary>
        public override void UpdateShape(string shapeID, string newShapeName, string newGroupID, string iconPath, string savePath)
        {
            // Updates one shape: optional changes go to its data file and optional changes go to
            // its catalog element, where null or empty arguments leave a value as it is.
            XmlDom.EncryptedXmlDocument xmlDocument = new XmlDom.EncryptedXmlDocument();
            xmlDocument.Load(this.FilePath);

            if (xmlDocument != null)
            {
                System.Xml.XmlNode xmlNode = xmlDocument.SelectSingleNode(Resources3.StringTable.GetString2(87732));

                foreach (System.Xml.XmlElement xmlElement in xmlNode.ChildNodes)
                {
                    if (xmlElement.GetAttribute(Resources3.StringTable.GetString2(65014)) == shapeID)
                    {
                        // The data file is opened only if there is something to write into it; the
                        // icon path goes into its description attribute (73288) and the save path
                        // into its comment attribute (73300), the same attributes LoadShapes falls
                        // back to.
                        if ((iconPath != null && iconPath != "") || (savePath != null && savePath != ""))
                        {
                            string ShapesLibDictionaryPath = ShapeLibrary.GetInstance().ShapesLibDictionaryPath;
                            string shapeDataPath = ShapesLibDictionaryPath + Resources3.StringTable.GetString2(64546) + xmlElement.GetAttribute(Resources3.StringTable.GetString2(38350));

                            XmlDom.EncryptedXmlDocument xmlDocument2 = new XmlDom.EncryptedXmlDocument();
                            xmlDocument2.Load(shapeDataPath);

                            if (xmlDocument2 != null)
                            {
                                System.Xml.XmlElement xmlElement2 = (System.Xml.XmlElement)xmlDocument2.SelectSingleNode(Resources3.StringTable.GetString2(84476));

                                if (iconPath != null && iconPath != "")
                                {
                                    xmlElement2.SetAttribute(Resources3.StringTable.GetString2(73288), iconPath);
                                }

                                if (savePath != null && savePath != "")
                                {
                                    xmlElement2.SetAttribute(Resources3.StringTable.GetString2(73300), savePath);
                                }

                                xmlDocument2.Save(shapeDataPath);
                            }
                        }

                        // Null or empty name or group arguments leave the existing title and
                        // category unchanged.
                        if (newShapeName != null && newShapeName != "")
                        {
                            xmlElement.SetAttribute(Resources3.StringTable.GetString2(73210), newShapeName);
                        }

                        if (newGroupID != null && newGroupID != "")
                        {
                            xmlElement.SetAttribute(Resources3.StringTable.GetString2(73248), newGroupID);
                        }

                        // Saved inside the loop with no break, so each element carrying this id is
                        // updated and the file is written once per match.
                        xmlDocument.Save(this.FilePath);
                    }
                }
            }

            this.InvalidateSection(Office.ShapeXml.Base.AnimationStoreBase.StoreSection.Shapes);
        }

        /// <summary>
        /// 更新库中形状组名称
        /// </summary>
        public override void RenameShapeById(string oldGroupId, string newmGroupName)
        {
            // Moves the first shape whose id equals the first argument into the category given by
            // the second; the break stops after that one element.
            XmlDom.EncryptedXmlDocument xmlDocument = new XmlDom.EncryptedXmlDocument();
            xmlDocument.Load(this.FilePath);

            if (xmlDocument != null)
            {
                System.Xml.XmlNode xmlNode = xmlDocument.SelectSingleNode(Resources3.StringTable.GetString2(87732));
                System.Xml.XmlNodeList childNodes = xmlNode.ChildNodes;

                foreach (System.Xml.XmlElement xmlElement in childNodes)
                {
                    if (xmlElement.GetAttribute(Resources3.StringTable.GetString2(65014)) == oldGroupId)
                    {
                        xmlElement.SetAttribute(Resources3.StringTable.GetString2(73248), newmGroupName);

                        break;
                    }
                }
                xmlDocument.Save(this.FilePath);
            }

            this.InvalidateSection(Office.ShapeXml.Base.AnimationStoreBase.StoreSection.Shapes);
        }

        /// <summary>
        /// 判断共享信息是否已经传入（用于比较Shape之前是否存在系统中）
        /// </summary>
        private bool IsSourceShared(System.Collections.Generic.List<string> shapeIDs, string SourcePath)
        {
            // Returns false when the base dictionary has no entry for the Shapes section at all,
            // which also keeps the indexer on the next line from throwing.
            if (SectionLoaded.ContainsKey(Office.ShapeXml.Base.AnimationStoreBase.StoreSection.Shapes))
            {
                if (!SectionLoaded[Office.ShapeXml.Base.AnimationStoreBase.StoreSection.Shapes])
                {
                    // The cache is rebuilt if stale. Inside RemoveShapes the file has not been
                    // saved yet, so the cache still reflects the catalog before the current batch
                    // of removals.
                    LoadShapes();
                }

                System.Collections.Generic.List<ItemModels.PageEntry> sameSourceShapes = new System.Collections.Generic.List<ItemModels.PageEntry>();

                foreach (string item in shapeIDs)
                {
                    ItemModels.PageEntry shapeInfo = this.GetShapeById(item, false);

                    if (shapeInfo.Source == SourcePath)
                    {
                        sameSourceShapes.Add(shapeInfo);
                    }
                }

                // True when more cached shapes use this source than the shapes being removed.
                // Example: three shapes share one source and two are removed: 3 > 2, shared, file
                // kept; all three removed: 3 > 3 is false, file deleted.
                return this.Shapes.FindAll((ItemModels.PageEntry shapeinfo) => shapeinfo.Source == SourcePath).Count > sameSourceShapes.Count;
            }

            return false;
        }

        /// <summary>
        /// 现系统中删除动画
        /// </summary>
        private void RemoveShapes(System.Collections.Generic.List<string> shapeIDs)
        {
            XmlDom.EncryptedXmlDocument xmlDocument = new XmlDom.EncryptedXmlDocument();
            xmlDocument.Load(this.FilePath);

            if (xmlDocument != null)
            {
                System.Xml.XmlNode xmlNode = xmlDocument.SelectSingleNode(Resources3.StringTable.GetString2(87732));
                System.Xml.XmlNodeList childNodes = xmlNode.ChildNodes;

                // Matches are collected first and removed in a second loop so ChildNodes is not
                // changed while being enumerated.
                System.Collections.Generic.List<System.Xml.XmlElement> matchingElements = new System.Collections.Generic.List<System.Xml.XmlElement>();

                foreach (System.Xml.XmlNode xmlNodeSub in childNodes)
                {
                    System.Xml.XmlElement xmlElement = (System.Xml.XmlElement)xmlNodeSub;
                    if (xmlElement != null && shapeIDs.IndexOf(xmlElement.GetAttribute(Resources3.StringTable.GetString2(65014))) != -1)
                    {
                        matchingElements.Add(xmlElement);
                    }
                }

                foreach (System.Xml.XmlNode xmlNodeSub in matchingElements)
                {
                    System.Xml.XmlElement xmlElement2 = (System.Xml.XmlElement)xmlNodeSub;
                    string sourcePath = xmlElement2.GetAttribute(Resources3.StringTable.GetString2(38350));

                    // Files are deleted only when no shape outside this batch still points to the
                    // same source; the shared check uses the raw source attribute, as LoadShapes
                    // stores it for data-file entries.
                    if (!this.IsSourceShared(shapeIDs, sourcePath))
                    {
                        string ShapesLibDictionaryPath = ShapeLibrary.GetInstance().ShapesLibDictionaryPath;

                        sourcePath = ShapesLibDictionaryPath + Resources3.StringTable.GetString2(64546) + xmlElement2.GetAttribute(Resources3.StringTable.GetString2(38350));

                        if (System.IO.File.Exists(sourcePath))
                        {
                            XmlDom.EncryptedXmlDocument xmlDocument2 = new XmlDom.EncryptedXmlDocument();
                            xmlDocument2.Load(sourcePath);

                            System.IO.File.Delete(sourcePath);
                        }
                    }

                    // The element is removed whether or not its file was deleted, so the catalog
                    // entry goes even when the file stays for other shapes.
                    xmlNodeSub.ParentNode.RemoveChild(xmlNodeSub);
                }
                xmlDocument.Save(this.FilePath);
            }

            this.InvalidateSection(Office.ShapeXml.Base.AnimationStoreBase.StoreSection.Shapes);
        }

        /// <summary>
        /// 复制形状动画
        /// </summary>
        public static SyvoMex.HRESULT SaveShapeDataToPackage(string fileName, ItemModels.PageEntry fromShapeInfo = null, bool isCopy = false)
        {
            // Opens the package template with the system default encoding for entry names. The
            // template's shape data entry is rewritten with the given shape's data and the result
            // saved to GetSavePath, not back to the template path.
            Ionic.Zip.ZipFile zipFile = new Ionic.Zip.ZipFile(GetInstance().GetPackagePath(), System.Text.Encoding.Default);

            if (zipFile == null)
            {
                ActivityLogging.XmlActivityLogger.GetInstance().WriteEntry(Resources3.StringTable.GetString2(87932), Resources3.StringTable.GetString2(87956), true);
                return SyvoMex.HRESULT.S_FAILED;
            }

            // The data entry must exist as a file entry; otherwise a log entry is written and
            // S_FAILED returned before anything is modified.
            Ionic.Zip.ZipEntry zipEntry = zipFile[GetInstance().DataShapePath];

            if (zipEntry == null || zipEntry.IsDirectory)
            {
                ActivityLogging.XmlActivityLogger.GetInstance().WriteEntry(Resources3.StringTable.GetString2(87932), Resources3.StringTable.GetString2(87956), true);
                return SyvoMex.HRESULT.S_FAILED;
            }

            // The entry is extracted into memory and the stream rewound to position 0 so
            // XmlDocument.Load reads from the start.
            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
            zipEntry.Extract(memoryStream);
            memoryStream.Seek(0L, System.IO.SeekOrigin.Begin);

            System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
            xmlDocument.Load(memoryStream);

            // The grandchild of the root is the container for shape data. RemoveAll clears both
            // its children and its attributes before this shape's data is copied in.
            System.Xml.XmlNode xmlNode = xmlDocument.DocumentElement.FirstChild.FirstChild;
            xmlNode.RemoveAll();

            XmlDom.EncryptedXmlDocument xmlDocument2 = new XmlDom.EncryptedXmlDocument();
            // fileName is a per-shape data file. dictionary maps media file names (88046) to
            // resource ids (64952); dictionary2 maps the same names to the optional 79042 value.
            // These are the attributes ExtractShapePackage writes, so a package round-trips.
            xmlDocument2.Load(fileName);
            System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
            System.Collections.Generic.Dictionary<string, string> dictionary2 = new System.Collections.Generic.Dictionary<string, string>();

            if (xmlDocument2 != null)
            {
                System.Xml.XmlNode xmlNode2 = xmlDocument2.SelectSingleNode(Resources3.StringTable.GetString2(87994));

                if (xmlNode2 != null)
                {
                    // ImportNode with deep set copies each node into the package document; nodes
                    // cannot be appended across XmlDocument instances without importing.
                    foreach (System.Xml.XmlNode xmlNode3 in xmlNode2.ChildNodes)
                    {
                        xmlNode.AppendChild(xmlDocument.ImportNode(xmlNode3, true));
                    }
                }

                System.Xml.XmlNode xmlNode4 = xmlDocument2.SelectSingleNode(Resources3.StringTable.GetString2(88020));

                if (xmlNode4 != null)
                {
                    foreach (System.Xml.XmlNode xmlNode5 in xmlNode4.ChildNodes)
                    {
                        // Only element children carrying both the id and the file name are used;
                        // Dictionary.Add throws if two children list the same file name, and
                        // nothing here catches it.
                        if (xmlNode5.NodeType == System.Xml.XmlNodeType.Element && ((System.Xml.XmlElement)xmlNode5).HasAttribute(Resources3.StringTable.GetString2(64952)) && ((System.Xml.XmlElement)xmlNode5).HasAttribute(Resources3.StringTable.GetString2(88046)))
                        {
                            dictionary.Add(((System.Xml.XmlElement)xmlNode5).GetAttribute(Resources3.StringTable.GetString2(88046)), ((System.Xml.XmlElement)xmlNode5).GetAttribute(Resources3.StringTable.GetString2(64952)));

                            if (((System.Xml.XmlElement)xmlNode5).HasAttribute(Resources3.StringTable.GetString2(79042)))
                            {
                                dictionary2.Add(((System.Xml.XmlElement)xmlNode5).GetAttribute(Resources3.StringTable.GetString2(88046)), ((System.Xml.XmlElement)xmlNode5).GetAttribute(Resources3.StringTable.GetString2(79042)));
                            }
                        }
                    }
                }
            }

            // Media files are packed only when shape info is given, the container holds elements
            // with tag 66486, and the shape is pinned; in every other case only the data entry is
            // updated.
            if (fromShapeInfo != null)
            {
                // New resource ids are generated from this counter through format 88148, starting
                // at 2 and rising by one per packed file.
                int idCounter = 2;
                // The entry read next receives one new element per packed media file and is
                // written back at the end of the pinned branch.
                zipEntry = zipFile[Resources3.StringTable.GetString2(88060)];

                System.IO.MemoryStream memoryStream2 = new System.IO.MemoryStream();
                zipEntry.Extract(memoryStream2);
                memoryStream2.Seek(0L, System.IO.SeekOrigin.Begin);

                System.Xml.XmlDocument xmlDocument3 = new System.Xml.XmlDocument();
                xmlDocument3.Load(memoryStream2);

                System.Xml.XmlNode documentElement = xmlDocument3.DocumentElement;

                System.Xml.XmlNodeList elementsByTagName = ((System.Xml.XmlElement)xmlNode).GetElementsByTagName(Resources3.StringTable.GetString2(66486));

                System.Collections.Generic.List<string> packedFiles = new System.Collections.Generic.List<string>();

                if (elementsByTagName != null && elementsByTagName.Count > 0)
                {
                    if (fromShapeInfo.IsPinned)
                    {
                        // Media folder next to the data file: the 68532 piece, plus a separator
                        // and the shape id unless isCopy. ExtractShapePackage and
                        // InsertMediaShapes build the same path.
                        string path = System.IO.Path.GetDirectoryName(fileName) + Resources3.StringTable.GetString2(68532) + (isCopy ? "" : Resources3.StringTable.GetString2(64546) + fromShapeInfo.Id);

                        System.IO.DirectoryInfo directoryInfo = new System.IO.DirectoryInfo(path);
                        // GetFiles throws DirectoryNotFoundException if the folder is missing,
                        // with no catch here.
                        System.IO.FileInfo[] files = directoryInfo.GetFiles();

                        // With a file-name map the files are matched by name; without one the
                        // numeric suffix of each reference attribute picks a file by position.
                        if (dictionary.Count > 0)
                        {
                            System.Collections.Generic.List<System.Xml.XmlElement> referencingElements = new System.Collections.Generic.List<System.Xml.XmlElement>();
                            // Every element under the container with a reference attribute
                            // (66502), at any depth and of any tag, is a candidate for
                            // retargeting.
                            ShapeLibrary.CollectElementsWithAttribute(xmlNode, Resources3.StringTable.GetString2(66502), ref referencingElements);

                            if (referencingElements.Count > 0)
                            {
                                // Each element is paired with a done flag so it is retargeted
                                // once; without it, an element already moved to a new id could be
                                // matched again if a later old id equals that new id. KeyValuePair
                                // is immutable, so the pair is replaced at index j.
                                System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<System.Xml.XmlElement, bool>> elementUpdates = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<System.Xml.XmlElement, bool>>();

                                foreach (System.Xml.XmlElement xmlElement in referencingElements)
                                {
                                    elementUpdates.Add(new System.Collections.Generic.KeyValuePair<System.Xml.XmlElement, bool>(xmlElement, false));
                                }

                                foreach (System.IO.FileInfo fileInfo in files)
                                {
                                    string name = fileInfo.Name;

                                    // Only files whose names appear in the data file's list are
                                    // packed and given new ids; other files in the folder are
                                    // ignored.
                                    if (dictionary.ContainsKey(name))
                                    {
                                        packedFiles.Add(fileInfo.FullName);

                                        string oldId = dictionary[name];
                                        // Example: the first matching file gets the id formatted
                                        // with 2 and the next one with 3, in the order GetFiles
                                        // returns them.
                                        string newId = string.Format(Resources3.StringTable.GetString2(88148), idCounter++);

                                        System.Xml.XmlElement xmlElement2 = xmlDocument3.CreateElement(Resources3.StringTable.GetString2(88164), Resources3.StringTable.GetString2(88192));

                                        xmlElement2.SetAttribute(Resources3.StringTable.GetString2(64952), newId);

                                        if (dictionary2.ContainsKey(name))
                                        {
                                            xmlElement2.SetAttribute(Resources3.StringTable.GetString2(79042), dictionary2[name]);
                                        }
                                        else
                                        {
                                            // Without a stored 79042 value for this file, the
                                            // default from entry 88316 is written.
                                            xmlElement2.SetAttribute(Resources3.StringTable.GetString2(79042), Resources3.StringTable.GetString2(88316));
                                        }

                                        // The target is the 88466 prefix plus the bare file name,
                                        // pointing at the copy added to the zip folder below.
                                        xmlElement2.SetAttribute(Resources3.StringTable.GetString2(64960), Resources3.StringTable.GetString2(88466) + name);

                                        documentElement.AppendChild(xmlElement2);

                                        try
                                        {
                                            xmlElement2.RemoveAttribute(Resources3.StringTable.GetString2(88488));
                                        }
                                        catch
                                        {
                                        }

                                        // All still-unmarked elements that referenced the old id
                                        // now point to the new one, so several elements sharing
                                        // one media file stay together.
                                        for (int j = 0; j < elementUpdates.Count; j++)
                                        {
                                            System.Collections.Generic.KeyValuePair<System.Xml.XmlElement, bool> keyValuePair = elementUpdates[j];

                                            if (!keyValuePair.Value && keyValuePair.Key.GetAttribute(Resources3.StringTable.GetString2(66502)) == oldId)
                                            {
                                                keyValuePair.Key.SetAttribute(Resources3.StringTable.GetString2(66502), newId);
                                                elementUpdates[j] = new System.Collections.Generic.KeyValuePair<System.Xml.XmlElement, bool>(keyValuePair.Key, true);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            foreach (System.Xml.XmlElement xmlElement3 in elementsByTagName)
                            {
                                string attribute = xmlElement3.GetAttribute(Resources3.StringTable.GetString2(66502));

                                // The first three characters of the reference are skipped and the
                                // rest parsed as a 1-based number: a reference ending in "4" after
                                // those three characters selects index 3, the fourth file.
                                // GetFiles order is not sorted by .NET, so the result depends on
                                // the file system.
                                int fileIndex = System.Convert.ToInt32(attribute.Substring(3, attribute.Length - 3)) - 1;

                                if (fileIndex < files.Length)
                                {
                                    string assignedId = string.Format(Resources3.StringTable.GetString2(88148), idCounter++);

                                    System.Xml.XmlElement xmlElement4 = xmlDocument3.CreateElement(Resources3.StringTable.GetString2(88164), Resources3.StringTable.GetString2(88192));

                                    xmlElement4.SetAttribute(Resources3.StringTable.GetString2(64952), assignedId);
                                    xmlElement4.SetAttribute(Resources3.StringTable.GetString2(79042), Resources3.StringTable.GetString2(88316));
                                    xmlElement4.SetAttribute(Resources3.StringTable.GetString2(64960), Resources3.StringTable.GetString2(88466) + files.ElementAt(fileIndex).Name);

                                    documentElement.AppendChild(xmlElement4);

                                    try
                                    {
                                        xmlElement4.RemoveAttribute(Resources3.StringTable.GetString2(88488));
                                    }
                                    catch
                                    {
                                    }

                                    // The file is queued for packing and the reference rewritten
                                    // to the new id in the same step, so the two stay in step.
                                    packedFiles.Add(files.ElementAt(fileIndex).FullName);
                                    xmlElement3.SetAttribute(Resources3.StringTable.GetString2(66502), assignedId);
                                }
                            }
                        }

                        if (!zipFile.ContainsEntry(Resources3.StringTable.GetString2(88502)))
                        {
                            zipFile.AddDirectoryByName(Resources3.StringTable.GetString2(88538));
                        }

                        // DotNetZip rejects adding an entry that is already present, for example
                        // when two references resolve to the same file; the catch skips such
                        // duplicates.
                        foreach (string currFile in packedFiles)
                        {
                            try
                            {
                                zipFile.AddFile(currFile, Resources3.StringTable.GetString2(88538));
                            }
                            catch
                            {
                            }
                        }

                        // The changed document is serialised to memory, rewound and used to
                        // replace the entry in the zip.
                        System.IO.MemoryStream memoryStream3 = new System.IO.MemoryStream();
                        xmlDocument3.Save(memoryStream3);
                        memoryStream3.Flush();
                        memoryStream3.Seek(0L, System.IO.SeekOrigin.Begin);
                        zipFile.UpdateEntry(Resources3.StringTable.GetString2(88060), memoryStream3);
                    }
                }
            }

            // The data entry is replaced in every path that reaches here, whether or not media
            // were packed.
            System.IO.MemoryStream memoryStream4 = new System.IO.MemoryStream();
            xmlDocument.Save(memoryStream4);
            memoryStream4.Flush();
            memoryStream4.Seek(0L, System.IO.SeekOrigin.Begin);
            zipFile.UpdateEntry(GetInstance().DataShapePath, memoryStream4);
            // Written to GetSavePath(), so the template at GetPackagePath() stays as it was unless
            // both registry values name the same file.
            zipFile.Save(GetInstance().GetSavePath());

            return SyvoMex.HRESULT.S_OK;
        }

        /// <summary>
        /// 新增加Shape到PPT
        /// </summary>
        public static Microsoft.Office.Interop.PowerPoint.ShapeRange InsertMediaShapes(System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> pptShapes, string fileName, ItemModels.PageEntry shapeInfo = null, bool isCopy = false)
        {
            // Media folder of the shape, built as in SaveShapeDataToPackage; with isCopy false
            // shapeInfo.Id is read, so shapeInfo must then be non-null.
            string path = System.IO.Path.GetDirectoryName(fileName) + Resources3.StringTable.GetString2(68532) + (isCopy ? "" : Resources3.StringTable.GetString2(64546) + shapeInfo.Id);
            XmlDom.EncryptedXmlDocument xmlDocument = new XmlDom.EncryptedXmlDocument();
            xmlDocument.Load(fileName);

            if (xmlDocument != null)
            {
                // The media list written by ExtractShapePackage: each child gives an index into
                // pptShapes (74678) and a file name (38350).
                System.Xml.XmlNode xmlNode = xmlDocument.SelectSingleNode(Resources3.StringTable.GetString2(74606));

                if (xmlNode != null)
                {
                    System.Collections.Generic.Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, Microsoft.Office.Interop.PowerPoint.Shape> dictionary3 = new System.Collections.Generic.Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, Microsoft.Office.Interop.PowerPoint.Shape>();

                    foreach (System.Xml.XmlNode xmlNode2 in xmlNode.ChildNodes)
                    {
                        if (xmlNode2.NodeType == System.Xml.XmlNodeType.Element && ((System.Xml.XmlElement)xmlNode2).HasAttribute(Resources3.StringTable.GetString2(74678)) && ((System.Xml.XmlElement)xmlNode2).HasAttribute(Resources3.StringTable.GetString2(38350)))
                        {
                            string mediaPath = path + Resources3.StringTable.GetString2(64546) + ((System.Xml.XmlElement)xmlNode2).GetAttribute(Resources3.StringTable.GetString2(38350));

                            int shapeIndex = System.Convert.ToInt32(((System.Xml.XmlElement)xmlNode2).GetAttribute(Resources3.StringTable.GetString2(74678)));

                            // An entry is used only if its file exists and its index is within
                            // pptShapes; otherwise it is skipped and the original shape stays.
                            if (System.IO.File.Exists(mediaPath) && pptShapes.Count > shapeIndex && shapeIndex >= 0)
                            {
                                Microsoft.Office.Interop.PowerPoint.Slide slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(pptShapes[shapeIndex]);
                                Microsoft.Office.Interop.PowerPoint.Shape shape = null;

                                // AddMediaObject2 is tried only when CurrentAnimation reports app
                                // type 0 and a version above 2; in other cases, or if it returns
                                // null, the fallback below is used.
                                if ((int)App.Animation.Shared.AnimationStore.CurrentAnimation.AppType == 0 && (int)App.Animation.Shared.AnimationStore.CurrentAnimation.appVersion > 2)
                                {
                                    shape = slide.Shapes.AddMediaObject2(mediaPath, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, pptShapes[shapeIndex].Left, pptShapes[shapeIndex].Top, pptShapes[shapeIndex].Width, pptShapes[shapeIndex].Height);
                                }

                                if (shape == null)
                                {
                                    // Fallback copies the media file into the common data folder
                                    // and inserts that copy; a failed copy is ignored and
                                    // AddMediaObject then uses whatever file is already at
                                    // copyPath.
                                    string copyPath = PowerPointTools2.PowerPointHelpers.GetInstance().GetCommonDataPath() + Resources3.StringTable.GetString2(59712);
                                    SyvoMex.PathHelper.DirectoryCreate(copyPath);
                                    copyPath = SlideAnimation.SlideAnimator.CombinePath(copyPath, System.IO.Path.GetFileName(mediaPath));

                                    try
                                    {
                                        System.IO.File.Copy(mediaPath, copyPath, true);
                                    }
                                    catch
                                    {
                                    }
                                    shape = slide.Shapes.AddMediaObject(copyPath, pptShapes[shapeIndex].Left, pptShapes[shapeIndex].Top, pptShapes[shapeIndex].Width, pptShapes[shapeIndex].Height);
                                }

                                // The point is the old shape's Left plus half the new width and
                                // its Top plus half the new height; e.g. Left 100, Top 50 and a
                                // 200 by 100 media shape give (200, 100).
                                ShapeArrangement.ShapeArranger.GetInstance().MoveShapeCenterTo(shape, new System.Drawing.PointF(pptShapes[shapeIndex].Left + shape.Width / 2f, pptShapes[shapeIndex].Top + shape.Height / 2f));

                                // Dictionary.Add throws if two media entries name the same index,
                                // and nothing here catches it.
                                dictionary3.Add(pptShapes[shapeIndex], shape);
                            }
                        }
                    }

                    if (dictionary3.Count > 0)
                    {
                        // Each replaced shape is deleted and its media shape put at the same list
                        // position, so the returned range keeps the caller's order.
                        foreach (System.Collections.Generic.KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape, Microsoft.Office.Interop.PowerPoint.Shape> keyValuePair in dictionary3)
                        {
                            if (pptShapes.IndexOf(keyValuePair.Key) != -1)
                            {
                                int index = pptShapes.IndexOf(keyValuePair.Key);

                                pptShapes.Remove(keyValuePair.Key);

                                keyValuePair.Key.Delete();

                                pptShapes.Insert(index, keyValuePair.Value);
                            }
                        }
                    }

                    return PowerPointTools2.PowerPointHelpers.ToShapeRange(pptShapes);
                }
            }

            // Without a media list the original shapes are returned unchanged.
            return PowerPointTools2.PowerPointHelpers.ToShapeRange(pptShapes);
        }

        /// <summary>
        ///  从外部文件导入shape信息
        /// </summary>
        public static void ApplyPackageData(string p_FilePath, string p_ShapesLibDictionaryPath, ItemModels.PageEntry p_ShapeInfo)
        {
            // Reads a package file from disk; if the data entry is missing or is a directory the
            // method returns without changing anything.
            Ionic.Zip.ZipFile zipFile = new Ionic.Zip.ZipFile(p_FilePath, System.Text.Encoding.Default);
            if (zipFile == null)
            {
                return;
            }

            Ionic.Zip.ZipEntry zipEntry = zipFile[GetInstance().DataShapePath];
            if (zipEntry == null || zipEntry.IsDirectory)
            {
                return;
            }

            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
            zipEntry.Extract(memoryStream);
            memoryStream.Seek(0L, System.IO.SeekOrigin.Begin);

            XmlDom.EncryptedXmlDocument xmlDocument = new XmlDom.EncryptedXmlDocument();

            xmlDocument.Load(memoryStream);

            // The same container SaveShapeDataToPackage fills: the grandchild of the package data
            // root.
            System.Xml.XmlNode xmlNode = xmlDocument.DocumentElement.FirstChild.FirstChild;
            System.Xml.XmlNodeList childNodes = xmlNode.ChildNodes;

            // Order matters: CreateShapeFile first writes a new file at the given path (the
            // parameter is used as a file path here), and AppendShapeData then loads that file and
            // adds the package nodes to it.
            ShapeLibrary.CreateShapeFile(p_ShapesLibDictionaryPath, p_ShapeInfo);
            ShapeLibrary.AppendShapeData(p_ShapesLibDictionaryPath, childNodes);
        }

        /// <summary>
        /// 导入Shape动画
        /// </summary>
        public static SyvoMex.HRESULT ApplyPackageStream(System.IO.Stream inputStream, string p_ShapesLibDictionaryPath, ItemModels.PageEntry p_ShapeInfo)
        {
            // Reads a package from a stream. Unlike ApplyPackageData, the data entry is extracted
            // into a temp folder and loaded from there.
            Ionic.Zip.ZipFile zipFile = Ionic.Zip.ZipFile.Read(inputStream);

            if (zipFile == null)
            {
                return SyvoMex.HRESULT.S_FAILED;
            }

            Ionic.Zip.ZipEntry zipEntry = zipFile[GetInstance().DataShapePath];
            if (zipEntry == null || zipEntry.IsDirectory)
            {
                return SyvoMex.HRESULT.S_FAILED;
            }

            string dataFilePath = "";
            XmlDom.EncryptedXmlDocument xmlDocument = new XmlDom.EncryptedXmlDocument();

            // Temp folder named by the current tick count under the system temp path.
            string path = System.IO.Path.GetTempPath() + System.DateTime.Now.Ticks.ToString();
            SyvoMex.PathHelper.DirectoryCreate(path);
            // Extract writes the entry under its own name inside the folder, which is why the data
            // file is found by combining the folder with DataShapePath.
            zipEntry.Extract(path, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
            dataFilePath = SlideAnimation.SlideAnimator.CombinePath(path, GetInstance().DataShapePath);
            xmlDocument.Load(dataFilePath);

            System.Xml.XmlNode xmlNode = xmlDocument.DocumentElement.FirstChild.FirstChild;
            System.Xml.XmlNodeList childNodes = xmlNode.ChildNodes;

            // CreateShapeFile runs outside the try, so its failures leave this method as
            // exceptions; only failures while appending become S_FAILED.
            ShapeLibrary.CreateShapeFile(p_ShapesLibDictionaryPath, p_ShapeInfo);

            try
            {
                ShapeLibrary.AppendShapeData(p_ShapesLibDictionaryPath, childNodes);
            }
            catch (System.SystemException)
            {
                // File.Decrypt on the extracted file is attempted in both the failure and the
                // success path, with any error ignored.
                if (System.IO.File.Exists(dataFilePath))
                {
                    try
                    {
                        System.IO.File.Decrypt(dataFilePath);
                    }
                    catch
                    {
                    }
                }

                return SyvoMex.HRESULT.S_FAILED;
            }

            if (System.IO.File.Exists(dataFilePath))
            {
                try
                {
                    System.IO.File.Decrypt(dataFilePath);
                }
                catch
                {
                }
            }

            return SyvoMex.HRESULT.S_OK;
        }

        /// <summary>
        ///  复制目录
        /// </summary>
        public static void CopyDirectoryRecursive(string source, string target, ref System.Collections.Generic.List<string> fileNames)
        {
            // A missing source returns at once without creating the target.
            if (!System.IO.Directory.Exists(source))
            {
                return;
            }

            SyvoMex.PathHelper.DirectoryCreate(target);

            string[] files = System.IO.Directory.GetFiles(source);

            foreach (string filePath in files)
            {
                string fileName = System.IO.Path.GetFileName(filePath);

                string destFileName = System.IO.Path.Combine(target, fileName);

                // Records bare file names, not paths, including names from subfolders, so the same
                // name can appear more than once; ExtractShapePackage later matches media by these
                // names.
                fileNames.Add(fileName);

                // Existing files in the target are overwritten.
                System.IO.File.Copy(filePath, destFileName, true);
            }

            string[] directories = System.IO.Directory.GetDirectories(source);

            foreach (string path in directories)
            {
                string fileName2 = System.IO.Path.GetFileName(path);
                string target2 = System.IO.Path.Combine(target, fileName2);

                ShapeLibrary.CopyDirectoryRecursive(path, target2, ref fileNames);
            }
        }

        /// <summary>
        ///  剪切目录
        /// </summary>
        public static void MoveDirectory(string source, string target, ref System.Collections.Generic.List<string> fileNames)
        {
            if (!System.IO.Directory.Exists(source))
            {
                return;
            }

            // Copies first and deletes the source only afterwards; if the copy throws, the source
            // stays.
            ShapeLibrary.CopyDirectoryRecursive(source, target, ref fileNames);
            SyvoMex.PathHelper.DirectoryDelete(source, true);
        }

        /// <summary>
        ///  强制删除目录(连目录中的对象也删除)
        /// </summary>
        public static void ClearDirectory(string path)
        {
            // Deletes everything inside the folder but not the folder itself, which
            // ExtractShapePackage relies on when it creates a target and then clears it. Every
            // entry has its own catch, so one failure does not stop the rest.
            try
            {
                string[] fileSystemEntries = System.IO.Directory.GetFileSystemEntries(path);

                foreach (string path2 in fileSystemEntries)
                {
                    try
                    {
                        if (System.IO.File.Exists(path2))
                        {
                            try
                            {
                                System.IO.FileInfo fileInfo = new System.IO.FileInfo(path2);

                                // FileAttributes.ToString() gives comma-separated flag names, such
                                // as "ReadOnly, Archive"; if the 88572 text occurs in it,
                                // attributes are reset to Normal before the delete.
                                if (fileInfo.Attributes.ToString().IndexOf(Resources3.StringTable.GetString2(88572)) != -1)
                                {
                                    fileInfo.Attributes = System.IO.FileAttributes.Normal;
                                }

                                System.IO.File.Delete(path2);
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            // Subfolders are emptied recursively and then removed by the
                            // DirectoryDelete call that follows.
                            ShapeLibrary.ClearDirectory(path2);
                        }

                        SyvoMex.PathHelper.DirectoryDelete(path2, true);
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        ///  获取节点属性名列表，基于属性名的子元素的值
        /// </summary>
        public static void CollectAttributeValues(System.Xml.XmlNode node, string attrName, ref System.Collections.Generic.List<string> uAs)
        {
            // Depth-first, visiting a node before its children, collecting distinct values in
            // first-seen order; e.g. values x, y, x in document order give the list x, y.
            if (node.NodeType == System.Xml.XmlNodeType.Element && ((System.Xml.XmlElement)node).HasAttribute(attrName))
            {
                string attributeValue = ((System.Xml.XmlElement)node).GetAttribute(attrName);

                if (uAs.IndexOf(attributeValue) == -1)
                {
                    uAs.Add(attributeValue);
                }
            }

            if (node.HasChildNodes)
            {
                foreach (System.Xml.XmlNode node2 in node.ChildNodes)
                {
                    ShapeLibrary.CollectAttributeValues(node2, attrName, ref uAs);
                }
            }
        }

        /// <summary>
        /// 元素类型获取节点属性列表
        /// </summary>
        public static void CollectElementsWithAttribute(System.Xml.XmlNode node, string attrName, ref System.Collections.Generic.List<System.Xml.XmlElement> uAs)
        {
            // Collects every element carrying the attribute, starting with the given node itself,
            // in document order; unlike CollectAttributeValues no duplicates are removed, since
            // each element is distinct.
            if (node.NodeType == System.Xml.XmlNodeType.Element && ((System.Xml.XmlElement)node).HasAttribute(attrName))
            {
                uAs.Add((System.Xml.XmlElement)node);
            }

            if (node.HasChildNodes)
            {
                foreach (System.Xml.XmlNode node2 in node.ChildNodes)
                {
                    ShapeLibrary.CollectElementsWithAttribute(node2, attrName, ref uAs);
                }
            }
        }

        /// <summary>
        /// 导入Shape动画
        /// </summary>
        public static SyvoMex.HRESULT ExtractShapePackage(System.IO.Stream inputStream, string p_ShapesLibDictionaryPath, string p_DataShapePath, string p_ShapeId, bool isCopy = false, System.Collections.Generic.Dictionary<int, string> p_MediaFile = null)
        {
            // Unpacks a package into the library: files go to a temp folder under the root, pinned
            // and locked media are moved into their own folders, and the shape's data file is
            // updated with media records that SaveShapeDataToPackage can read back.
            Ionic.Zip.ZipFile zipFile = Ionic.Zip.ZipFile.Read(inputStream);

            if (zipFile == null)
            {
                return SyvoMex.HRESULT.S_FAILED;
            }

            // Temporary extraction folder named after the shape id inside the library root; it is
            // deleted at the end.
            string path = p_ShapesLibDictionaryPath + Resources3.StringTable.GetString2(64546) + p_ShapeId;

            SyvoMex.PathHelper.DirectoryCreate(path);

            // Pinned media folder, of the same form that SaveShapeDataToPackage and
            // InsertMediaShapes use; text2 is the folder for the locked media, built the same way
            // with the 75642 piece.
            string text = p_ShapesLibDictionaryPath + Resources3.StringTable.GetString2(68532) + (isCopy ? "" : Resources3.StringTable.GetString2(64546) + p_ShapeId);

            string text2 = p_ShapesLibDictionaryPath + Resources3.StringTable.GetString2(75642) + (isCopy ? "" : Resources3.StringTable.GetString2(64546) + p_ShapeId);

            foreach (Ionic.Zip.ZipEntry entry in zipFile)
            {
                // Entries whose resolved path would land outside the extraction folder, such as
                // names with ".." segments or absolute names, are skipped.
                if (!ShapeLibrary.IsInsideFolder(path, entry.FileName))
                {
                    continue;
                }

                entry.Extract(path, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
            }

            string[] directories = System.IO.Directory.GetDirectories(path + Resources3.StringTable.GetString2(88592));

            System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> list2 = new System.Collections.Generic.List<string>();

            foreach (string source in directories)
            {
                // A subfolder's full path is tested for the same strings used as attribute names
                // for IsPinned (79568) and IsLocked (84372) to choose where its files go.
                if (source.Contains(Resources3.StringTable.GetString2(79568)))
                {
                    SyvoMex.PathHelper.DirectoryCreate(text);

                    // The target is emptied first so files from an earlier import do not stay; the
                    // moved file names are collected in list for matching below.
                    ShapeLibrary.ClearDirectory(text);
                    ShapeLibrary.MoveDirectory(source, text, ref list);
                }
                else if (source.Contains(Resources3.StringTable.GetString2(84372)))
                {
                    SyvoMex.PathHelper.DirectoryCreate(text2);
                    ShapeLibrary.ClearDirectory(text2);
                    ShapeLibrary.MoveDirectory(source, text2, ref list2);
                }
            }

            XmlDom.EncryptedXmlDocument xmlDocument = new XmlDom.EncryptedXmlDocument();

            // The shape's data file; the file-list node read by SaveShapeDataToPackage is created
            // under the root (62950) when absent.
            xmlDocument.Load(p_DataShapePath);

            if (xmlDocument != null)
            {
                System.Xml.XmlNode xmlNode = xmlDocument.SelectSingleNode(Resources3.StringTable.GetString2(88020));

                if (xmlNode == null)
                {
                    xmlNode = xmlDocument.CreateElement(Resources3.StringTable.GetString2(88616));
                    xmlDocument.SelectSingleNode(Resources3.StringTable.GetString2(62950)).AppendChild(xmlNode);
                }

                System.Collections.Generic.List<string> referencedIds = new System.Collections.Generic.List<string>();

                // Gathers every distinct reference value found anywhere in the data file.
                ShapeLibrary.CollectAttributeValues(xmlDocument.DocumentElement, Resources3.StringTable.GetString2(66502), ref referencedIds);

                if (referencedIds.Count > 0)
                {
                    System.Collections.Generic.List<System.Xml.XmlElement> referencingElements = new System.Collections.Generic.List<System.Xml.XmlElement>();

                    ShapeLibrary.CollectElementsWithAttribute(xmlDocument.DocumentElement, Resources3.StringTable.GetString2(66502), ref referencingElements);

                    if (referencingElements.Count > 0)
                    {
                        foreach (System.Xml.XmlElement xmlElement in referencingElements)
                        {
                            // Attribute 88628 is dropped from every element carrying a reference.
                            if (xmlElement.HasAttribute(Resources3.StringTable.GetString2(88628)))
                            {
                                xmlElement.RemoveAttribute(Resources3.StringTable.GetString2(88628));
                            }
                        }
                    }

                    // The package entry that SaveShapeDataToPackage fills with id and target
                    // pairs; Extract is called without a null check, so a package without it
                    // throws here.
                    Ionic.Zip.ZipEntry zipEntry = zipFile[Resources3.StringTable.GetString2(88060)];

                    System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
                    zipEntry.Extract(memoryStream);
                    memoryStream.Seek(0L, System.IO.SeekOrigin.Begin);

                    System.Xml.XmlDocument xmlDocument2 = new System.Xml.XmlDocument();
                    xmlDocument2.Load(memoryStream);

                    System.Xml.XmlNode documentElement = xmlDocument2.DocumentElement;

                    if (documentElement != null)
                    {
                        foreach (string referencedId in referencedIds)
                        {
                            // For each reference, the matching child by id yields a file name
                            // taken from its target. A record is written only when that file was
                            // moved into the pinned or the locked folder, with 88654 telling
                            // which, plus the 79042 value, the id and the file name.
                            foreach (System.Xml.XmlElement xmlElement2 in documentElement.ChildNodes)
                            {
                                if (xmlElement2.HasAttribute(Resources3.StringTable.GetString2(64952)) && xmlElement2.HasAttribute(Resources3.StringTable.GetString2(64960)) && xmlElement2.GetAttribute(Resources3.StringTable.GetString2(64952)) == referencedId)
                                {
                                    string fileName = System.IO.Path.GetFileName(xmlElement2.GetAttribute(Resources3.StringTable.GetString2(64960)));

                                    if (list.IndexOf(fileName) != -1)
                                    {
                                        System.Xml.XmlElement xmlElement3 = xmlDocument.CreateElement(Resources3.StringTable.GetString2(88644));

                                        if (xmlElement2.HasAttribute(Resources3.StringTable.GetString2(79042)))
                                        {
                                            xmlElement3.SetAttribute(Resources3.StringTable.GetString2(79042), xmlElement2.GetAttribute(Resources3.StringTable.GetString2(79042)));
                                        }

                                        xmlElement3.SetAttribute(Resources3.StringTable.GetString2(88654), Resources3.StringTable.GetString2(88668));
                                        xmlElement3.SetAttribute(Resources3.StringTable.GetString2(64952), referencedId);
                                        xmlElement3.SetAttribute(Resources3.StringTable.GetString2(88046), fileName);

                                        xmlNode.AppendChild(xmlElement3);
                                    }
                                    else if (list2.IndexOf(fileName) != -1)
                                    {
                                        System.Xml.XmlElement xmlElement4 = xmlDocument.CreateElement(Resources3.StringTable.GetString2(88644));

                                        if (xmlElement2.HasAttribute(Resources3.StringTable.GetString2(79042)))
                                        {
                                            xmlElement4.SetAttribute(Resources3.StringTable.GetString2(79042), xmlElement2.GetAttribute(Resources3.StringTable.GetString2(79042)));
                                        }

                                        xmlElement4.SetAttribute(Resources3.StringTable.GetString2(88654), Resources3.StringTable.GetString2(88682));
                                        xmlElement4.SetAttribute(Resources3.StringTable.GetString2(64952), referencedId);
                                        xmlElement4.SetAttribute(Resources3.StringTable.GetString2(88046), fileName);

                                        xmlNode.AppendChild(xmlElement4);
                                    }
                                }
                            }
                        }
                    }
                }

                // The media list later read by InsertMediaShapes; created under the root when
                // absent.
                System.Xml.XmlNode xmlNode2 = xmlDocument.SelectSingleNode(Resources3.StringTable.GetString2(74606));

                if (xmlNode2 == null)
                {
                    xmlNode2 = xmlDocument.CreateElement(Resources3.StringTable.GetString2(74634));
                    xmlDocument.SelectSingleNode(Resources3.StringTable.GetString2(62950)).AppendChild(xmlNode2);
                }

                // p_MediaFile maps a shape index to an external media file; each existing file is
                // copied into the pinned folder, recorded with its index, and the original
                // deleted.
                if (p_MediaFile != null)
                {
                    foreach (System.Collections.Generic.KeyValuePair<int, string> keyValuePair in p_MediaFile)
                    {
                        if (System.IO.File.Exists(keyValuePair.Value))
                        {
                            string mediaCopyPath = text + Resources3.StringTable.GetString2(64546) + System.IO.Path.GetFileName(keyValuePair.Value);

                            if (System.IO.File.Exists(mediaCopyPath))
                            {
                                // On a name clash the copy gets the tick count and the 55952
                                // separator in front, e.g. clip.mp4 becomes the tick text,
                                // separator, then clip.mp4.
                                mediaCopyPath = text + Resources3.StringTable.GetString2(64546) + System.DateTime.Now.Ticks.ToString() + Resources3.StringTable.GetString2(55952) + System.IO.Path.GetFileName(keyValuePair.Value);
                            }

                            System.IO.File.Copy(keyValuePair.Value, mediaCopyPath, true);

                            System.Xml.XmlElement xmlElement5 = xmlDocument.CreateElement(Resources3.StringTable.GetString2(74666));
                            xmlElement5.SetAttribute(Resources3.StringTable.GetString2(74678), keyValuePair.Key.ToString());
                            xmlElement5.SetAttribute(Resources3.StringTable.GetString2(38350), System.IO.Path.GetFileName(mediaCopyPath));
                            xmlNode2.AppendChild(xmlElement5);

                            try
                            {
                                if (System.IO.File.Exists(keyValuePair.Value))
                                {
                                    System.IO.File.Delete(keyValuePair.Value);
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }

                // All new file and media records are written in one save.
                xmlDocument.Save(p_DataShapePath);
            }

            // The temp folder is removed; the pinned and locked subfolders were already moved out
            // of it.
            SyvoMex.PathHelper.DirectoryDelete(path, true);

            return SyvoMex.HRESULT.S_OK;
        }

        /// <summary>
        /// Ignores both arguments and returns S_OK.
        /// </summary>
        public static SyvoMex.HRESULT ReturnSuccess(System.IO.Stream inputStream, string p_ShapesLibDictionaryPath) => SyvoMex.HRESULT.S_OK;

        /// <summary>
        ///  判断压缩条目解压后的路径是否位于目标目录内
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string entryName)
        {
            // The root gets a trailing separator so a prefix test cannot accept a sibling: without
            // it, root C:\lib\12 would accept C:\lib\123\x.
            string root = System.IO.Path.GetFullPath(baseFolder);
            if (!root.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                root += System.IO.Path.DirectorySeparatorChar;
            }

            // GetFullPath resolves ".." segments, and Path.Combine returns the entry name
            // unchanged when it is rooted; e.g. root C:\lib\12\ and entry ..\x resolve to
            // C:\lib\x, which fails the prefix test.
            string target = System.IO.Path.GetFullPath(System.IO.Path.Combine(root, entryName));
            // Compared ignoring case, matching how Windows paths compare.
            return target.StartsWith(root, System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        ///  比较共享信息是否已经传入（用于复制动画）
        /// </summary>
        public static bool FileContainsElement(string p_DataShapePath, string p_ShapeId)
        {
            // Looks for descendant elements whose tag name equals the shape id, so the id has to
            // be a valid XML name to be found.
            XmlDom.EncryptedXmlDocument xmlDocument = new XmlDom.EncryptedXmlDocument();
            xmlDocument.Load(p_DataShapePath);

            if (xmlDocument != null)
            {
                System.Xml.XmlNodeList elementsByTagName = xmlDocument.DocumentElement.GetElementsByTagName(p_ShapeId);

                return elementsByTagName.Count > 0;
            }

            return false;
        }

        /// <summary>
        ///  比较共享信息是否已经传入（用于复制动画）
        /// </summary>
        public static bool EnsureElementExists(string p_DataFilePath, string p_ShapeId)
        {
            // First makes sure the file-list node exists and saves, which rewrites the file even
            // when the node was already there; then reloads and performs the same tag-name check
            // as FileContainsElement.
            XmlDom.EncryptedXmlDocument xmlDocument = new XmlDom.EncryptedXmlDocument();
            xmlDocument.Load(p_DataFilePath);

            if (xmlDocument != null)
            {
                System.Xml.XmlNode node = xmlDocument.SelectSingleNode(Resources3.StringTable.GetString2(88020));

                if (node == null)
                {
                    node = xmlDocument.CreateElement(Resources3.StringTable.GetString2(88616));
                    xmlDocument.SelectSingleNode(Resources3.StringTable.GetString2(62950)).AppendChild(node);
                }

                xmlDocument.Save(p_DataFilePath);
            }

            XmlDom.EncryptedXmlDocument xmlDocument2 = new XmlDom.EncryptedXmlDocument();
            xmlDocument2.Load(p_DataFilePath);

            if (xmlDocument2 != null)
            {
                System.Xml.XmlNodeList elementsByTagName = xmlDocument2.DocumentElement.GetElementsByTagName(p_ShapeId);

                return elementsByTagName.Count > 0;
            }

            return false;
        }

        /// <summary>
        /// 获取资源节点信息
        /// </summary>
        public static void FindNodeByName(System.Xml.XmlDocument xmlDoc, string shapeId, out System.Xml.XmlNode node)
        {
            // Walks fixed levels only: the container under the root, each of its children, their
            // children named 88692, and their children, returning the first whose name equals
            // shapeId; node is null when nothing matches.
            System.Xml.XmlNode xmlNode = xmlDoc.DocumentElement.FirstChild.FirstChild;
            System.Xml.XmlNodeList childNodes = xmlNode.ChildNodes;

            foreach (System.Xml.XmlNode xmlNode2 in childNodes)
            {
                System.Xml.XmlNodeList childNodes2 = xmlNode2.ChildNodes;

                foreach (System.Xml.XmlNode xmlNode3 in childNodes2)
                {
                    if (xmlNode3.Name == Resources3.StringTable.GetString2(88692))
                    {
                        System.Xml.XmlNodeList childNodes3 = xmlNode3.ChildNodes;

                        foreach (System.Xml.XmlNode xmlNode4 in childNodes3)
                        {
                            if (xmlNode4.Name == shapeId)
                            {
                                node = xmlNode4;
                                return;
                            }
                        }
                    }
                }
            }

            node = null;
        }

        /// <summary>
        ///  生成单个动作的库
        /// </summary>
        private static void CreateShapeFile(string p_FilePath, ItemModels.PageEntry p_ShapeInfo)
        {
            // Overwrites the file at p_FilePath with a new document: a root element of name 62950
            // with one attribute, holding one info element with the shape's title, subtitle,
            // description and comment. The root name is the one AppendShapeData and
            // ExtractShapePackage attach their sections to.
            XmlDom.EncryptedXmlDocument xmlDocument = new XmlDom.EncryptedXmlDocument();
            xmlDocument.CreateXmlDeclaration(Resources3.StringTable.GetString2(71912), Resources3.StringTable.GetString2(71922), null);
            System.Xml.XmlElement xmlElement = xmlDocument.CreateElement(Resources3.StringTable.GetString2(62950));

            xmlElement.SetAttribute(Resources3.StringTable.GetString2(88708), Resources3.StringTable.GetString2(63104));

            System.Xml.XmlElement xmlElement2 = xmlDocument.CreateElement(Resources3.StringTable.GetString2(74554));

            xmlElement2.SetAttribute(Resources3.StringTable.GetString2(73210), p_ShapeInfo.Title);
            xmlElement2.SetAttribute(Resources3.StringTable.GetString2(84502), p_ShapeInfo.Subtitle);
            xmlElement2.SetAttribute(Resources3.StringTable.GetString2(73288), p_ShapeInfo.Description);
            xmlElement2.SetAttribute(Resources3.StringTable.GetString2(73300), p_ShapeInfo.Comment);
            xmlElement.AppendChild(xmlElement2);
            xmlDocument.AppendChild(xmlElement);
            xmlDocument.Save(p_FilePath);
        }

        /// <summary>
        ///  将单个动作的xml数据库加到总数据库中
        /// </summary>
        private static void AppendShapeData(string p_FilePath, System.Xml.XmlNodeList p_XmlNodeList)
        {
            // Adds imported copies of the nodes to the section that SaveShapeDataToPackage later
            // reads (XPath 87994), creating it under the root when absent.
            XmlDom.EncryptedXmlDocument xmlDocument = new XmlDom.EncryptedXmlDocument();
            xmlDocument.Load(p_FilePath);

            if (xmlDocument != null)
            {
                System.Xml.XmlNode xmlNode = xmlDocument.SelectSingleNode(Resources3.StringTable.GetString2(87994));

                if (xmlNode == null)
                {
                    xmlNode = xmlDocument.CreateElement(Resources3.StringTable.GetString2(73804));
                    xmlDocument.SelectSingleNode(Resources3.StringTable.GetString2(62950)).AppendChild(xmlNode);
                }

                foreach (System.Xml.XmlNode xmlNode2 in p_XmlNodeList)
                {
                    // ImportNode with deep set is needed because the nodes belong to another
                    // XmlDocument and cannot be appended directly.
                    System.Xml.XmlNode newChild = xmlDocument.ImportNode(xmlNode2, true);
                    xmlNode.AppendChild(newChild);
                }

                xmlDocument.Save(p_FilePath);
            }
        }

        /// <summary>
        /// 添加形状数据库
        /// </summary>
        public static void AddMediaEntry(string p_ActionId, string p_ActionFile, string p_ActionIcon)
        {
            // Appends a shape element to the catalog with id, title and a source of the id plus
            // the 60256 suffix; the category is set only when the icon argument is non-null.
            XmlDom.EncryptedXmlDocument xmlDocument = new XmlDom.EncryptedXmlDocument();
            xmlDocument.Load(ShapeLibrary.GetInstance().FilePath);
            if (xmlDocument != null)
            {
                System.Xml.XmlNode xmlNode = xmlDocument.SelectSingleNode(Resources3.StringTable.GetString2(87732));
                System.Xml.XmlElement xmlElement = xmlDocument.CreateElement(Resources3.StringTable.GetString2(68676));
                xmlElement.SetAttribute(Resources3.StringTable.GetString2(65014), p_ActionId);
                xmlElement.SetAttribute(Resources3.StringTable.GetString2(73210), p_ActionFile);
                xmlElement.SetAttribute(Resources3.StringTable.GetString2(38350), p_ActionId + Resources3.StringTable.GetString2(60256));
                if (p_ActionIcon != null)
                {
                    xmlElement.SetAttribute(Resources3.StringTable.GetString2(73248), p_ActionIcon);
                }
                xmlNode.AppendChild(xmlElement);
                xmlDocument.Save(ShapeLibrary.GetInstance().FilePath);
            }
        }

        /// <summary>
        /// 从PPT导入到Shape库
        /// </summary>
        public static void AddShapeInfo(ItemModels.PageEntry p_ShapeInfo)
        {
            // Appends a catalog element built from PageEntry without a visible flag, so LoadShapes
            // treats it as the data-file kind and requires a data file named id plus the 60256
            // suffix under the library root.
            XmlDom.EncryptedXmlDocument xmlDocument = new XmlDom.EncryptedXmlDocument();
            xmlDocument.Load(ShapeLibrary.GetInstance().FilePath);
            if (xmlDocument != null)
            {
                System.Xml.XmlNode xmlNode = xmlDocument.SelectSingleNode(Resources3.StringTable.GetString2(87732));
                System.Xml.XmlElement xmlElement = xmlDocument.CreateElement(Resources3.StringTable.GetString2(68676));
                xmlElement.SetAttribute(Resources3.StringTable.GetString2(65014), p_ShapeInfo.Id);
                xmlElement.SetAttribute(Resources3.StringTable.GetString2(73210), p_ShapeInfo.Title);
                xmlElement.SetAttribute(Resources3.StringTable.GetString2(38350), p_ShapeInfo.Id + Resources3.StringTable.GetString2(60256));
                if (p_ShapeInfo.Category != null)
                {
                    xmlElement.SetAttribute(Resources3.StringTable.GetString2(73248), p_ShapeInfo.Category);
                }
                // Written with bool.ToString(), "True" or "False", which LoadShapes reads back
                // with Convert.ToBoolean.
                xmlElement.SetAttribute(Resources3.StringTable.GetString2(79568), p_ShapeInfo.IsPinned.ToString());
                xmlElement.SetAttribute(Resources3.StringTable.GetString2(84372), p_ShapeInfo.IsLocked.ToString());

                xmlNode.AppendChild(xmlElement);
                xmlDocument.Save(ShapeLibrary.GetInstance().FilePath);
            }
        }

        /// <summary>
        ///  压缩Shape数据
        /// </summary>
        protected override void AddShapeToArchive(System.Xml.XmlElement e, Ionic.Zip.ZipFile zipFile)
        {
            // Adds one shape's files to an open zip. The three folder entries are created first
            // when absent; the files that follow depend on the visible flag and, for the data-file
            // kind, the pinned flag.
            string attribute = e.GetAttribute(Resources3.StringTable.GetString2(65014));
            string attribute2 = e.GetAttribute(Resources3.StringTable.GetString2(38350));
            string ShapesLibDictionaryPath = ShapeLibrary.GetInstance().ShapesLibDictionaryPath;
            string text = Resources3.StringTable.GetString2(88726);
            string text2 = Resources3.StringTable.GetString2(88746);
            string text3 = Resources3.StringTable.GetString2(88778);

            if (!zipFile.ContainsEntry(text))
            {
                zipFile.AddDirectoryByName(text);
            }

            if (!zipFile.ContainsEntry(text2))
            {
                zipFile.AddDirectoryByName(text2);
            }

            if (!zipFile.ContainsEntry(text3))
            {
                zipFile.AddDirectoryByName(text3);
            }

            // Visible kind: every file directly inside the shape's media folder (not subfolders)
            // goes into the zip folder formatted with the id, and the icon goes into the second
            // folder; errors here are swallowed.
            if (e.HasAttribute(Resources3.StringTable.GetString2(87796)) ? System.Convert.ToBoolean(e.GetAttribute(Resources3.StringTable.GetString2(87796))) : false)
            {
                try
                {
                    string entryName = string.Format(Resources3.StringTable.GetString2(88810), attribute);
                    string text4 = ShapesLibDictionaryPath + string.Format(Resources3.StringTable.GetString2(84552), attribute);

                    if (System.IO.Directory.Exists(text4))
                    {
                        if (!zipFile.ContainsEntry(entryName))
                        {
                            zipFile.AddDirectoryByName(entryName);
                        }

                        System.IO.DirectoryInfo directoryInfo = new System.IO.DirectoryInfo(text4);

                        System.IO.FileInfo[] files = directoryInfo.GetFiles();

                        foreach (System.IO.FileInfo fileInfo in files)
                        {
                            zipFile.AddFile(fileInfo.FullName, entryName);
                        }
                    }

                    string text5 = ShapesLibDictionaryPath + Resources3.StringTable.GetString2(74426) + e.GetAttribute(Resources3.StringTable.GetString2(35044));

                    if (System.IO.File.Exists(text5))
                    {
                        zipFile.AddFile(text5, text2);
                    }
                }
                catch
                {
                }
            }
            else
            {
                // Data-file kind runs without a catch: the data file goes into the first folder,
                // its subtitle file into the second, and for pinned shapes the media folder is
                // added as in the visible branch.
                string text6 = ShapesLibDictionaryPath + Resources3.StringTable.GetString2(64546) + attribute2;

                if (System.IO.File.Exists(text6))
                {
                    XmlDom.EncryptedXmlDocument xmlDocument = new XmlDom.EncryptedXmlDocument();
                    xmlDocument.Load(text6);

                    if (xmlDocument != null)
                    {
                        if (System.IO.File.Exists(text6))
                        {
                            zipFile.AddFile(text6, text);
                        }

                        System.Xml.XmlElement xmlElement = (System.Xml.XmlElement)xmlDocument.SelectSingleNode(Resources3.StringTable.GetString2(84476));

                        string text7 = ShapesLibDictionaryPath + Resources3.StringTable.GetString2(64546) + xmlElement.GetAttribute(Resources3.StringTable.GetString2(84502));

                        if (System.IO.File.Exists(text7))
                        {
                            zipFile.AddFile(text7, text2);
                        }

                        if (e.HasAttribute(Resources3.StringTable.GetString2(79568)) ? System.Convert.ToBoolean(e.GetAttribute(Resources3.StringTable.GetString2(79568))) : false)
                        {
                            string entryName2 = string.Format(Resources3.StringTable.GetString2(88810), attribute);
                            string text8 = ShapesLibDictionaryPath + string.Format(Resources3.StringTable.GetString2(84552), attribute);

                            if (System.IO.Directory.Exists(text8))
                            {
                                if (!zipFile.ContainsEntry(entryName2))
                                {
                                    zipFile.AddDirectoryByName(entryName2);
                                }

                                System.IO.DirectoryInfo directoryInfo2 = new System.IO.DirectoryInfo(text8);

                                System.IO.FileInfo[] files2 = directoryInfo2.GetFiles();

                                foreach (System.IO.FileInfo fileInfo2 in files2)
                                {
                                    zipFile.AddFile(fileInfo2.FullName, entryName2);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        ///  重名命解压数据
        /// </summary>
        protected override SyvoMex.HRESULT ImportShapeFile(ref System.Xml.XmlElement entry, string p_ShapeId, string p_OutPut, int p_Stem = 0)
        {
            // Copies one shape's files from an extracted package (p_OutPut) into the library under
            // p_ShapeId. p_Stem 0 renames on a name clash and copies, 1 copies no files and
            // renames nothing, other values copy over existing files without renaming; media
            // folders are copied whatever p_Stem is.
            try
            {
                string attribute = entry.GetAttribute(Resources3.StringTable.GetString2(65014));
                string attribute2 = entry.GetAttribute(Resources3.StringTable.GetString2(38350));
                string ShapesLibDictionaryPath = ShapeLibrary.GetInstance().ShapesLibDictionaryPath;

                if (entry.HasAttribute(Resources3.StringTable.GetString2(87796)) ? System.Convert.ToBoolean(entry.GetAttribute(Resources3.StringTable.GetString2(87796))) : false)
                {
                    string path = ShapesLibDictionaryPath + Resources3.StringTable.GetString2(74426) + entry.GetAttribute(Resources3.StringTable.GetString2(35044));
                    string path2 = p_OutPut + Resources3.StringTable.GetString2(88850) + entry.GetAttribute(Resources3.StringTable.GetString2(35044));

                    // Icon step: with p_Stem 0 and an existing icon of the same name, the icon is
                    // renamed to the package id plus extension, or to a tick-count name if that
                    // also exists, and entry's icon attribute is updated in place.
                    if (System.IO.File.Exists(path2))
                    {
                        if (System.IO.File.Exists(path) && p_Stem == 0)
                        {
                            path = ShapesLibDictionaryPath + Resources3.StringTable.GetString2(74426) + attribute + System.IO.Path.GetExtension(path2);

                            if (System.IO.File.Exists(path))
                            {
                                path = ShapesLibDictionaryPath + Resources3.StringTable.GetString2(73922) + System.DateTimeOffset.Now.Ticks.ToString() + System.IO.Path.GetExtension(path2);
                            }

                            entry.SetAttribute(Resources3.StringTable.GetString2(35044), System.IO.Path.GetFileName(path));
                        }

                        if (p_Stem != 1)
                        {
                            System.IO.File.Copy(path2, path, true);
                        }
                    }

                    // The package media folder for the old id is copied into the library media
                    // folder for p_ShapeId; the target is created even when there is nothing to
                    // copy.
                    string sourceDirName = p_OutPut + string.Format(Resources3.StringTable.GetString2(88882), attribute);
                    string text = ShapesLibDictionaryPath + string.Format(Resources3.StringTable.GetString2(84552), p_ShapeId);

                    SyvoMex.PathHelper.DirectoryCreate(text);

                    if (System.IO.Directory.Exists(sourceDirName))
                    {
                        SlideAnimation.SlideAnimator.CopyDirectory(sourceDirName, text);
                    }
                }
                else
                {
                    string path3 = ShapesLibDictionaryPath + Resources3.StringTable.GetString2(64546) + attribute2;
                    string path4 = p_OutPut + Resources3.StringTable.GetString2(88922) + attribute2;

                    // For the data-file kind the extracted data file is required; without it
                    // S_FAILED is returned before anything is copied.
                    if (!System.IO.File.Exists(path4))
                    {
                        return SyvoMex.HRESULT.S_FAILED;
                    }

                    // With p_Stem 0 and a clash the data file is renamed to p_ShapeId plus
                    // extension, or to a tick-count name if that also exists, and entry's source
                    // attribute is updated.
                    if (System.IO.File.Exists(path3) && p_Stem == 0)
                    {
                        path3 = ShapesLibDictionaryPath + Resources3.StringTable.GetString2(64546) + p_ShapeId + System.IO.Path.GetExtension(path3);

                        if (System.IO.File.Exists(path3))
                        {
                            path3 = ShapesLibDictionaryPath + Resources3.StringTable.GetString2(64546) + System.DateTimeOffset.Now.Ticks.ToString() + System.IO.Path.GetExtension(path3);
                        }

                        string fileName = System.IO.Path.GetFileName(path3);
                        entry.SetAttribute(Resources3.StringTable.GetString2(38350), fileName);
                    }

                    XmlDom.EncryptedXmlDocument xmlDocument = new XmlDom.EncryptedXmlDocument();
                    xmlDocument.Load(path4);
                    if (xmlDocument != null)
                    {
                        System.Xml.XmlElement xmlElement = (System.Xml.XmlElement)xmlDocument.SelectSingleNode(Resources3.StringTable.GetString2(84476));

                        string path5 = ShapesLibDictionaryPath + Resources3.StringTable.GetString2(64546) + xmlElement.GetAttribute(Resources3.StringTable.GetString2(84502));

                        string path6 = p_OutPut + Resources3.StringTable.GetString2(88922) + xmlElement.GetAttribute(Resources3.StringTable.GetString2(84502));

                        // Subtitle step: on a clash with p_Stem 0 the subtitle file gets a new
                        // name, which is written into the extracted data file and saved before
                        // that file is copied at the end, so the library copy refers to the
                        // renamed file.
                        if (System.IO.File.Exists(path6))
                        {
                            if (System.IO.File.Exists(path5) && p_Stem == 0)
                            {
                                path5 = ShapesLibDictionaryPath + Resources3.StringTable.GetString2(74426) + attribute + System.IO.Path.GetExtension(path6);

                                if (System.IO.File.Exists(path5))
                                {
                                    path5 = ShapesLibDictionaryPath + Resources3.StringTable.GetString2(73922) + System.DateTimeOffset.Now.Ticks.ToString() + System.IO.Path.GetExtension(path6);
                                }

                                xmlElement.SetAttribute(Resources3.StringTable.GetString2(84502), Resources3.StringTable.GetString2(73906) + System.IO.Path.GetFileName(path5));
                                xmlDocument.Save(path4);
                            }

                            if (p_Stem != 1)
                            {
                                System.IO.File.Copy(path6, path5, true);
                            }
                        }

                        // Pinned shapes also get their media folder copied, with the same paths as
                        // the visible branch.
                        if (entry.HasAttribute(Resources3.StringTable.GetString2(79568)) ? System.Convert.ToBoolean(entry.GetAttribute(Resources3.StringTable.GetString2(79568))) : false)
                        {
                            string sourceDirName2 = p_OutPut + string.Format(Resources3.StringTable.GetString2(88882), attribute);
                            string text2 = ShapesLibDictionaryPath + string.Format(Resources3.StringTable.GetString2(84552), p_ShapeId);

                            SyvoMex.PathHelper.DirectoryCreate(text2);

                            if (System.IO.Directory.Exists(sourceDirName2))
                            {
                                SlideAnimation.SlideAnimator.CopyDirectory(sourceDirName2, text2);
                            }
                        }
                    }

                    if (p_Stem != 1)
                    {
                        System.IO.File.Copy(path4, path3, true);
                    }
                }
            }
            catch
            {
                return SyvoMex.HRESULT.S_FAILED;
            }

            return SyvoMex.HRESULT.S_OK;
        }

        /// <summary>
        /// 获取形状包模板路径
        /// </summary>
        public string GetPackagePath()
        {
            // Registry value read once in the constructor.
            return packagePath;
        }

        /// <summary>
        /// 获取形状包保存路径
        /// </summary>
        public string GetSavePath()
        {
            return savePath;
        }

        /// <summary>
        /// 获取库中形状的数据文件路径
        /// </summary>
        public string GetShapeFilePath(string shapeId)
        {
            // Returns the library path of the data file for a shape id, or null when no element
            // matches; with no break, the last matching element wins.
            string result = null;

            XmlDom.EncryptedXmlDocument xmlDocument = new XmlDom.EncryptedXmlDocument();
            xmlDocument.Load(FilePath);

            if (xmlDocument != null)
            {
                string ShapesLibDictionaryPath = ShapeLibrary.GetInstance().ShapesLibDictionaryPath;
                System.Xml.XmlNodeList childNodes = xmlDocument.SelectSingleNode(Resources3.StringTable.GetString2(87732)).ChildNodes;

                foreach (System.Xml.XmlNode xmlNodeSub in childNodes)
                {
                    System.Xml.XmlElement xmlElement = (System.Xml.XmlElement)xmlNodeSub;

                    if (xmlElement.GetAttribute(Resources3.StringTable.GetString2(65014)) == shapeId)
                    {
                        result = ShapesLibDictionaryPath + Resources3.StringTable.GetString2(64546) + xmlElement.GetAttribute(Resources3.StringTable.GetString2(38350));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 添加图片到形状库
        /// </summary>
        public SyvoMex.HRESULT AddPictureShape(string imagePath, string groupId = "", string groupName = "")
        {
            // A missing image returns S_FAILED before groups or the catalog are touched.
            if (!System.IO.File.Exists(imagePath))
            {
                return SyvoMex.HRESULT.S_FAILED;
            }

            if (!SectionLoaded[Office.ShapeXml.Base.AnimationStoreBase.StoreSection.Groups])
            {
                EnsureGroupsLoaded();
            }

            // An unknown group id makes a new group, named from 88942 unless a name is given.
            // Unless some group has an empty key, the default empty groupId creates a new group on
            // each call; AddGroup also clears and invalidates the group cache.
            if (Groups.FindIndex(group => group.Key == groupId) == -1)
            {
                if (groupName == "")
                {
                    groupName = Resources3.StringTable.GetString2(88942);
                }
                groupId = AddGroup(groupName, false);
            }

            XmlDom.EncryptedXmlDocument xmlDocument = new XmlDom.EncryptedXmlDocument();
            xmlDocument.Load(ShapeLibrary.GetInstance().FilePath);

            if (xmlDocument != null)
            {
                System.Xml.XmlNode xmlNode = xmlDocument.SelectSingleNode(ShapesXPath);
                System.Xml.XmlElement xmlElement = xmlDocument.CreateElement(Resources3.StringTable.GetString2(68676));

                // The shape id is the tick count, as for new groups.
                string shapeId = System.DateTimeOffset.Now.Ticks.ToString();
                string iconPath = ShapesLibDictionaryPath + Resources3.StringTable.GetString2(64546) + shapeId + Resources3.StringTable.GetString2(58226);

                // The image is loaded, passed with 70 and 100 to FitBitmapToSize, and the result
                // saved as the icon file named after the shape id.
                System.Drawing.Bitmap icon = ImageProcessing.ImageEffects.FitBitmapToSize((System.Drawing.Bitmap)System.Drawing.Image.FromFile(imagePath), 70, 100);
                icon.Save(iconPath);

                xmlElement.SetAttribute(Resources3.StringTable.GetString2(65014), shapeId);
                xmlElement.SetAttribute(Resources3.StringTable.GetString2(73210), System.IO.Path.GetFileNameWithoutExtension(imagePath));
                // The source attribute holds only the image's file name.
                xmlElement.SetAttribute(Resources3.StringTable.GetString2(38350), System.IO.Path.GetFileName(imagePath));
                xmlElement.SetAttribute(Resources3.StringTable.GetString2(35044), System.IO.Path.GetFileName(iconPath));
                // The visible flag receives the same value that marks the active group elsewhere,
                // and LoadShapes uses this flag to pick its icon-and-folder branch.
                xmlElement.SetAttribute(Resources3.StringTable.GetString2(87796), Resources3.StringTable.GetString2(57888));
                xmlElement.SetAttribute(Resources3.StringTable.GetString2(73248), groupId);

                xmlNode.AppendChild(xmlElement);
                xmlDocument.Save(ShapeLibrary.GetInstance().FilePath);
                // Marks cached shapes stale so the next read includes the new entry.
                this.InvalidateSection(Office.ShapeXml.Base.AnimationStoreBase.StoreSection.Shapes);

                return SyvoMex.HRESULT.S_OK;
            }

            return SyvoMex.HRESULT.S_FAILED;
        }

        /// <summary>
        /// 批量添加图片到形状库
        /// </summary>
        public SyvoMex.HRESULT AddPictureShapes(string[] imagePaths, string groupId = "", string groupName = "")
        {
            // Batch form of AddPictureShape: groups are resolved once and the catalog loaded and
            // saved once for all images; missing image paths are skipped silently, and S_OK is
            // returned even if none existed.
            if (!SectionLoaded[Office.ShapeXml.Base.AnimationStoreBase.StoreSection.Groups])
            {
                EnsureGroupsLoaded();
            }

            if (Groups.FindIndex(group => group.Key == groupId) == -1)
            {
                if (groupName == "")
                {
                    groupName = Resources3.StringTable.GetString2(88942);
                }
                groupId = AddGroup(groupName, false);
            }

            XmlDom.EncryptedXmlDocument xmlDocument = new XmlDom.EncryptedXmlDocument();
            xmlDocument.Load(ShapeLibrary.GetInstance().FilePath);

            if (xmlDocument != null)
            {
                foreach (string imagePath in imagePaths)
                {
                    if (System.IO.File.Exists(imagePath))
                    {
                        System.Xml.XmlNode xmlNode = xmlDocument.SelectSingleNode(ShapesXPath);
                        System.Xml.XmlElement xmlElement = xmlDocument.CreateElement(Resources3.StringTable.GetString2(68676));

                        string shapeId = System.DateTimeOffset.Now.Ticks.ToString();
                        // Icon path uses the 74426 piece, matching how LoadShapes builds Subtitle
                        // and RemoveShapeById finds the icon for visible entries.
                        string iconPath = ShapesLibDictionaryPath + Resources3.StringTable.GetString2(74426) + shapeId + Resources3.StringTable.GetString2(58226);

                        System.Drawing.Bitmap icon = ImageProcessing.ImageEffects.FitBitmapToSize((System.Drawing.Bitmap)System.Drawing.Image.FromFile(imagePath), 70, 100);
                        icon.Save(iconPath);

                        // The image is copied to a folder named after the shape id, as id plus the
                        // original extension, and the source attribute stores that file name,
                        // matching the path LoadShapes builds for Source.
                        string targetPath = ShapesLibDictionaryPath + Resources3.StringTable.GetString2(87814) + shapeId;
                        SyvoMex.PathHelper.DirectoryCreate(targetPath);
                        targetPath = targetPath + Resources3.StringTable.GetString2(64546) + shapeId + System.IO.Path.GetExtension(imagePath);
                        System.IO.File.Copy(imagePath, targetPath, true);

                        xmlElement.SetAttribute(Resources3.StringTable.GetString2(65014), shapeId);
                        xmlElement.SetAttribute(Resources3.StringTable.GetString2(73210), System.IO.Path.GetFileNameWithoutExtension(imagePath));
                        xmlElement.SetAttribute(Resources3.StringTable.GetString2(38350), System.IO.Path.GetFileName(targetPath));
                        xmlElement.SetAttribute(Resources3.StringTable.GetString2(35044), System.IO.Path.GetFileName(iconPath));
                        xmlElement.SetAttribute(Resources3.StringTable.GetString2(87796), Resources3.StringTable.GetString2(57888));
                        xmlElement.SetAttribute(Resources3.StringTable.GetString2(73248), groupId);

                        xmlNode.AppendChild(xmlElement);
                    }
                }

                // One save and one invalidation cover every image added in the loop.
                xmlDocument.Save(ShapeLibrary.GetInstance().FilePath);
                this.InvalidateSection(Office.ShapeXml.Base.AnimationStoreBase.StoreSection.Shapes);

                return SyvoMex.HRESULT.S_OK;
            }

            return SyvoMex.HRESULT.S_FAILED;
        }
    }
}
