using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Ionic.Zip;
using Microsoft.Office.Interop.PowerPoint;
using SyvoMex;
using ItemModels;
using RecordModels;
using Resources3;

namespace Office.ShapeXml.Base
{
    /// <summary>
    /// Common base of the XML libraries (animations, shapes, templates, swatches...). Each library
    /// is one index file: a root element holding a groups list and a shapes list. The subclass sets
    /// the file path and the element names, and builds its entries in OnShapeLoaded; the base keeps
    /// the cached lists, the groups, removal, and the zip export and import.
    /// </summary>
    internal abstract class AnimationStoreBase
    {
        /// <summary>
        /// The stored state value of an entry or a group, read from its element. The library
        /// screens test it as bit flags (for example the lock bits).
        /// </summary>
        public class EffectTiming
        {
            public int Flags;
        }

        /// <summary>
        /// The cached parts of a library, marked stale by InvalidateSection.
        /// </summary>
        public enum StoreSection
        {
            Groups = 0,
            Shapes = 1,
            All = 2
        }

        public delegate void ProgressCallback(float percent);

        // Attribute names shared by every library's entries and groups.
        private static readonly string IdAttribute = StringTable.GetString2(65014);
        private static readonly string NameAttribute = StringTable.GetString2(73210);
        private static readonly string GroupAttribute = StringTable.GetString2(73248);
        private static readonly string DescriptionAttribute = StringTable.GetString2(73288);
        private static readonly string CommentAttribute = StringTable.GetString2(73300);
        private static readonly string CurrentAttribute = StringTable.GetString2(87832);
        private static readonly string StateAttribute = StringTable.GetString2(73222);
        private static readonly string IconAttribute = StringTable.GetString2(35044);
        private static readonly string SourceAttribute = StringTable.GetString2(38350);
        private static readonly string ExtraAttribute = StringTable.GetString2(73262);

        public string FilePath = "";
        public string RootElementName = "";
        public string GroupsXPath = "";
        public string GroupsElementName = "";
        public string GroupElementName = "";
        public string ShapesXPath = "";
        public string ShapesElementName = "";
        /// <summary>
        /// Element name of one entry in the shapes list.
        /// </summary>
        public string SpareText = "";

        /// <summary>
        /// When set, applying a library effect first clears the effects of the current slide.
        /// </summary>
        public bool Enabled;

        public List<PageEntry> Shapes = new List<PageEntry>();
        public List<RecordItem> Groups = new List<RecordItem>();
        public Dictionary<string, List<string>> GroupShapeIds = new Dictionary<string, List<string>>();
        public Dictionary<StoreSection, bool> SectionLoaded = new Dictionary<StoreSection, bool>();

        protected AnimationStoreBase()
        {
            SectionLoaded[StoreSection.Groups] = false;
            SectionLoaded[StoreSection.Shapes] = false;
        }

        /// <summary>
        /// Marks a cached part stale; it is read again from the file on next use.
        /// </summary>
        public void InvalidateSection(StoreSection section)
        {
            if (section == StoreSection.All)
            {
                SectionLoaded[StoreSection.Groups] = false;
                SectionLoaded[StoreSection.Shapes] = false;
            }
            else
            {
                SectionLoaded[section] = false;
            }
        }

        /// <summary>
        /// Reads both parts again from the file.
        /// </summary>
        public void Reload()
        {
            InvalidateSection(StoreSection.All);
            try
            {
                EnsureGroupsLoaded();
            }
            catch
            {
            }
            try
            {
                LoadShapes();
            }
            catch
            {
            }
        }

        public string GetFileDirectory()
        {
            return Path.GetDirectoryName(FilePath);
        }

        /// <summary>
        /// Creates the index file with an empty groups list and shapes list when it does not exist
        /// yet. Does nothing while the element names are not set.
        /// </summary>
        protected void EnsureStoreFile()
        {
            if (string.IsNullOrEmpty(FilePath) || File.Exists(FilePath) || string.IsNullOrEmpty(RootElementName))
            {
                return;
            }
            XmlDom.EncryptedXmlDocument document = new XmlDom.EncryptedXmlDocument();
            document.AppendChild(document.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement root = document.CreateElement(RootElementName);
            document.AppendChild(root);
            if (!string.IsNullOrEmpty(GroupsElementName))
            {
                root.AppendChild(document.CreateElement(GroupsElementName));
            }
            if (!string.IsNullOrEmpty(ShapesElementName))
            {
                root.AppendChild(document.CreateElement(ShapesElementName));
            }
            PathHelper.DirectoryCreate(Path.GetDirectoryName(FilePath));
            document.Save(FilePath);
        }

        private XmlDom.EncryptedXmlDocument OpenDocument()
        {
            EnsureStoreFile();
            XmlDom.EncryptedXmlDocument document = new XmlDom.EncryptedXmlDocument();
            document.Load(FilePath);
            return document;
        }

        private void EnsureShapesLoaded()
        {
            if (!SectionLoaded.ContainsKey(StoreSection.Shapes) || !SectionLoaded[StoreSection.Shapes])
            {
                LoadShapes();
            }
        }

        private void EnsureGroups()
        {
            if (!SectionLoaded.ContainsKey(StoreSection.Groups) || !SectionLoaded[StoreSection.Groups])
            {
                EnsureGroupsLoaded();
            }
        }

        /// <summary>
        /// Reads every entry of the shapes list through OnShapeLoaded.
        /// </summary>
        protected virtual void LoadShapes()
        {
            Shapes.Clear();
            GroupShapeIds.Clear();
            try
            {
                XmlDom.EncryptedXmlDocument document = OpenDocument();
                XmlNode shapesNode = document.SelectSingleNode(ShapesXPath);
                if (shapesNode != null)
                {
                    foreach (XmlNode node in shapesNode.ChildNodes)
                    {
                        OnShapeLoaded(node);
                    }
                }
            }
            catch (SystemException)
            {
            }
            SectionLoaded[StoreSection.Shapes] = true;
        }

        /// <summary>
        /// Reads the groups list.
        /// </summary>
        protected virtual void EnsureGroupsLoaded()
        {
            Groups.Clear();
            try
            {
                XmlDom.EncryptedXmlDocument document = OpenDocument();
                XmlNode groupsNode = document.SelectSingleNode(GroupsXPath);
                if (groupsNode != null)
                {
                    foreach (XmlNode node in groupsNode.ChildNodes)
                    {
                        XmlElement element = node as XmlElement;
                        if (element == null)
                        {
                            continue;
                        }
                        RecordItem group = new RecordItem();
                        group.Key = element.GetAttribute(IdAttribute);
                        group.Value = element.GetAttribute(NameAttribute);
                        group.Label = element.GetAttribute(IconAttribute);
                        bool active;
                        group.IsActive = bool.TryParse(element.GetAttribute(CurrentAttribute), out active) && active;
                        int state;
                        if (element.HasAttribute(StateAttribute) && int.TryParse(element.GetAttribute(StateAttribute), out state))
                        {
                            group.Range = new EffectTiming();
                            group.Range.Flags = state;
                        }
                        Groups.Add(group);
                    }
                }
            }
            catch (SystemException)
            {
            }
            SectionLoaded[StoreSection.Groups] = true;
        }

        protected virtual void OnShapeLoaded(XmlNode node)
        {
        }

        /// <summary>
        /// Called for an entry's element just before it is removed, so the subclass can delete the
        /// entry's files.
        /// </summary>
        protected virtual void OnShapeRemoving(XmlElement element)
        {
        }

        /// <summary>
        /// Adds the files an entry refers to into the export archive.
        /// </summary>
        protected virtual void AddShapeToArchive(XmlElement element, ZipFile zip)
        {
        }

        /// <summary>
        /// Copies the files of an imported entry from the unpacked archive into the library.
        /// mode 0 renames on a name clash, 1 keeps the existing file, other values overwrite it.
        /// </summary>
        protected virtual HRESULT ImportShapeFile(ref XmlElement element, string newId, string sourceFolder, int mode = 0)
        {
            return HRESULT.S_OK;
        }

        /// <summary>
        /// Saves effects into the library; only libraries of effects support it.
        /// </summary>
        public virtual HRESULT ApplyAnimationEffects(Dictionary<Effect, Animation.Effects.AnimationEffectInfo> effects, string groupId)
        {
            return HRESULT.S_FAILED;
        }

        /// <summary>
        /// Copies the file named by the element's attribute from sourceFolder into targetFolder and
        /// writes the name it got back into the attribute. On a clash, mode 0 names it after newId
        /// (or the time when that is taken too), mode 1 keeps the existing file and other modes
        /// overwrite it.
        /// </summary>
        protected HRESULT CopyReferencedFile(ref XmlElement element, string newId, string sourceFolder, string targetFolder, string attributeName, int mode)
        {
            try
            {
                if (!element.HasAttribute(attributeName))
                {
                    return HRESULT.S_FAILED;
                }
                string fileName = element.GetAttribute(attributeName);
                string source = Path.Combine(sourceFolder, fileName);
                if (!File.Exists(source))
                {
                    return HRESULT.S_FAILED;
                }
                PathHelper.DirectoryCreate(targetFolder);
                string target = Path.Combine(targetFolder, fileName);
                if (File.Exists(target) && mode == 0)
                {
                    target = Path.Combine(targetFolder, newId + Path.GetExtension(fileName));
                    if (File.Exists(target))
                    {
                        target = Path.Combine(targetFolder, DateTime.Now.Ticks.ToString() + Path.GetExtension(fileName));
                    }
                    element.SetAttribute(attributeName, Path.GetFileName(target));
                }
                if (mode != 1 || !File.Exists(target))
                {
                    File.Copy(source, target, true);
                }
                return HRESULT.S_OK;
            }
            catch
            {
                return HRESULT.S_FAILED;
            }
        }

        /// <summary>
        /// The first child element of parent with the given name, or null.
        /// </summary>
        protected XmlElement FindChildElement(XmlNode parent, string name)
        {
            if (parent == null)
            {
                return null;
            }
            foreach (XmlNode child in parent.ChildNodes)
            {
                XmlElement element = child as XmlElement;
                if (element != null && element.Name == name)
                {
                    return element;
                }
            }
            return null;
        }

        /// <summary>
        /// The first child element of parent whose attribute has the given value, or null.
        /// </summary>
        protected XmlElement FindChildElement(XmlNode parent, string attribute, string value)
        {
            if (parent == null)
            {
                return null;
            }
            foreach (XmlNode child in parent.ChildNodes)
            {
                XmlElement element = child as XmlElement;
                if (element != null && element.GetAttribute(attribute) == value)
                {
                    return element;
                }
            }
            return null;
        }

        public int GetShapeCount()
        {
            EnsureShapesLoaded();
            return Shapes.Count;
        }

        public PageEntry GetShapeAt(int index)
        {
            EnsureShapesLoaded();
            return Shapes[index];
        }

        public List<PageEntry> GetShapes()
        {
            EnsureShapesLoaded();
            return Shapes;
        }

        public List<PageEntry> GetShapesByGroup(string groupId)
        {
            EnsureShapesLoaded();
            return Shapes.FindAll(shape => shape.Category == groupId);
        }

        /// <summary>
        /// The entry with the given id, or null; reload reads the file again first.
        /// </summary>
        public PageEntry GetShapeById(string id, bool reload)
        {
            if (reload)
            {
                LoadShapes();
            }
            else
            {
                EnsureShapesLoaded();
            }
            return Shapes.Find(shape => shape.Id == id);
        }

        /// <summary>
        /// How many entries the group holds.
        /// </summary>
        public int GetGroupShapeCount(string groupId)
        {
            EnsureShapesLoaded();
            List<string> ids;
            return GroupShapeIds.TryGetValue(groupId, out ids) ? ids.Count : 0;
        }

        public int GetGroupCount()
        {
            EnsureGroups();
            return Groups.Count;
        }

        public RecordItem GetGroupAt(int index)
        {
            EnsureGroups();
            return Groups[index];
        }

        public List<RecordItem> GetGroups()
        {
            EnsureGroups();
            return Groups;
        }

        public RecordItem GetGroupById(string groupId)
        {
            EnsureGroups();
            return Groups.Find(group => group.Key == groupId);
        }

        /// <summary>
        /// Adds a group and answers its new id; setCurrent makes it the current group.
        /// </summary>
        public virtual string AddGroup(string name, bool setCurrent = false)
        {
            string groupId = "";
            XmlDom.EncryptedXmlDocument document = OpenDocument();
            XmlNode groupsNode = document.SelectSingleNode(GroupsXPath);
            if (groupsNode != null)
            {
                if (setCurrent)
                {
                    foreach (XmlNode node in groupsNode.ChildNodes)
                    {
                        XmlElement element = node as XmlElement;
                        if (element != null)
                        {
                            element.SetAttribute(CurrentAttribute, false.ToString().ToLower());
                        }
                    }
                }
                groupId = DateTime.Now.Ticks.ToString();
                XmlElement group = document.CreateElement(GroupElementName);
                group.SetAttribute(IdAttribute, groupId);
                group.SetAttribute(NameAttribute, name);
                group.SetAttribute(CurrentAttribute, setCurrent.ToString().ToLower());
                groupsNode.AppendChild(group);
                document.Save(FilePath);
            }
            InvalidateSection(StoreSection.Groups);
            return groupId;
        }

        /// <summary>
        /// The id of the current group; the first group when none is marked, "" when there is none.
        /// </summary>
        public virtual string GetCurrentGroupId()
        {
            EnsureGroups();
            RecordItem current = Groups.Find(group => group.IsActive);
            if (current == null && Groups.Count > 0)
            {
                current = Groups[0];
            }
            return current == null ? "" : current.Key;
        }

        public virtual void RenameGroup(string groupId, string newName)
        {
            XmlDom.EncryptedXmlDocument document = OpenDocument();
            XmlNode groupsNode = document.SelectSingleNode(GroupsXPath);
            if (groupsNode != null)
            {
                foreach (XmlNode node in groupsNode.ChildNodes)
                {
                    XmlElement element = node as XmlElement;
                    if (element != null && element.GetAttribute(IdAttribute) == groupId)
                    {
                        element.SetAttribute(NameAttribute, newName);
                        document.Save(FilePath);
                        break;
                    }
                }
            }
            InvalidateSection(StoreSection.Groups);
        }

        /// <summary>
        /// Removes a group with all its entries. When the current group goes, the first remaining
        /// group becomes current and its id is answered; otherwise "".
        /// </summary>
        public virtual string RemoveGroup(string groupId)
        {
            string result = "";
            XmlDom.EncryptedXmlDocument document = OpenDocument();
            XmlNode groupsNode = document.SelectSingleNode(GroupsXPath);
            if (groupsNode != null)
            {
                foreach (XmlNode node in groupsNode.ChildNodes)
                {
                    XmlElement element = node as XmlElement;
                    if (element == null || element.GetAttribute(IdAttribute) != groupId)
                    {
                        continue;
                    }
                    bool wasCurrent = element.GetAttribute(CurrentAttribute) == true.ToString().ToLower();
                    groupsNode.RemoveChild(element);
                    XmlElement first = groupsNode.FirstChild as XmlElement;
                    if (wasCurrent && first != null)
                    {
                        first.SetAttribute(CurrentAttribute, true.ToString().ToLower());
                        result = first.GetAttribute(IdAttribute);
                    }
                    break;
                }
                RemoveShapeElements(document, element => element.GetAttribute(GroupAttribute) == groupId);
                document.Save(FilePath);
            }
            InvalidateSection(StoreSection.All);
            return result;
        }

        /// <summary>
        /// Moves every entry of one group into another group.
        /// </summary>
        public virtual void RenameShape(string oldGroupId, string newGroupId)
        {
            XmlDom.EncryptedXmlDocument document = OpenDocument();
            XmlNode shapesNode = document.SelectSingleNode(ShapesXPath);
            if (shapesNode != null)
            {
                foreach (XmlNode node in shapesNode.ChildNodes)
                {
                    XmlElement element = node as XmlElement;
                    if (element != null && element.GetAttribute(GroupAttribute) == oldGroupId)
                    {
                        element.SetAttribute(GroupAttribute, newGroupId);
                    }
                }
                document.Save(FilePath);
            }
            InvalidateSection(StoreSection.Shapes);
        }

        /// <summary>
        /// Moves one entry into another group.
        /// </summary>
        public virtual void RenameShapeById(string shapeId, string newGroupId)
        {
            XmlDom.EncryptedXmlDocument document = OpenDocument();
            XmlNode shapesNode = document.SelectSingleNode(ShapesXPath);
            if (shapesNode != null)
            {
                foreach (XmlNode node in shapesNode.ChildNodes)
                {
                    XmlElement element = node as XmlElement;
                    if (element != null && element.GetAttribute(IdAttribute) == shapeId)
                    {
                        element.SetAttribute(GroupAttribute, newGroupId);
                        break;
                    }
                }
                document.Save(FilePath);
            }
            InvalidateSection(StoreSection.Shapes);
        }

        /// <summary>
        /// Removes every entry of a group.
        /// </summary>
        public virtual void RemoveShapesByName(string groupId)
        {
            List<string> ids = new List<string>();
            XmlDom.EncryptedXmlDocument document = OpenDocument();
            XmlNode shapesNode = document.SelectSingleNode(ShapesXPath);
            if (shapesNode != null)
            {
                foreach (XmlNode node in shapesNode.ChildNodes)
                {
                    XmlElement element = node as XmlElement;
                    if (element != null && element.GetAttribute(GroupAttribute) == groupId)
                    {
                        ids.Add(element.GetAttribute(IdAttribute));
                    }
                }
            }
            if (ids.Count > 0)
            {
                RemoveShapes(ids);
            }
        }

        public virtual void RemoveShapeById(string shapeId)
        {
            RemoveShapes(new List<string> { shapeId });
        }

        /// <summary>
        /// Removes the entries with the given ids, letting the subclass delete their files first.
        /// </summary>
        public void RemoveShapes(List<string> shapeIds)
        {
            XmlDom.EncryptedXmlDocument document = OpenDocument();
            RemoveShapeElements(document, element => shapeIds.Contains(element.GetAttribute(IdAttribute)));
            document.Save(FilePath);
            InvalidateSection(StoreSection.Shapes);
        }

        private void RemoveShapeElements(XmlDocument document, Predicate<XmlElement> match)
        {
            XmlNode shapesNode = document.SelectSingleNode(ShapesXPath);
            if (shapesNode == null)
            {
                return;
            }
            List<XmlElement> removed = new List<XmlElement>();
            foreach (XmlNode node in shapesNode.ChildNodes)
            {
                XmlElement element = node as XmlElement;
                if (element != null && match(element))
                {
                    removed.Add(element);
                }
            }
            foreach (XmlElement element in removed)
            {
                OnShapeRemoving(element);
                shapesNode.RemoveChild(element);
            }
        }

        /// <summary>
        /// Deletes a file of the library, given relative to the library's folder; a file that
        /// cannot be deleted now is left to the temp-file cleaner.
        /// </summary>
        public void DeleteFile(string relativePath)
        {
            string path = Path.Combine(GetFileDirectory(), relativePath.TrimStart('\\', '/'));
            try
            {
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }
            catch
            {
            }
            if (File.Exists(path))
            {
                AnimationTempFiles.AnimationTempLog.GetInstance().AddEntry(path);
            }
        }

        /// <summary>
        /// Removes the entries whose id is key or whose file (source or picture) is named key.
        /// </summary>
        public void RemoveItem(string key)
        {
            string fileName = Path.GetFileName(key);
            List<string> ids = new List<string>();
            XmlDom.EncryptedXmlDocument document = OpenDocument();
            XmlNode shapesNode = document.SelectSingleNode(ShapesXPath);
            if (shapesNode != null)
            {
                foreach (XmlNode node in shapesNode.ChildNodes)
                {
                    XmlElement element = node as XmlElement;
                    if (element == null)
                    {
                        continue;
                    }
                    if (element.GetAttribute(IdAttribute) == key || element.GetAttribute(SourceAttribute) == fileName || element.GetAttribute(IconAttribute) == fileName)
                    {
                        ids.Add(element.GetAttribute(IdAttribute));
                    }
                }
            }
            if (ids.Count > 0)
            {
                RemoveShapes(ids);
            }
        }

        /// <summary>
        /// Changes an entry's name, group, description and comment; empty values are left as
        /// they are.
        /// </summary>
        public virtual void UpdateShape(string shapeId, string name, string groupId, string description, string comment)
        {
            XmlDom.EncryptedXmlDocument document = OpenDocument();
            XmlNode shapesNode = document.SelectSingleNode(ShapesXPath);
            if (shapesNode != null)
            {
                foreach (XmlNode node in shapesNode.ChildNodes)
                {
                    XmlElement element = node as XmlElement;
                    if (element == null || element.GetAttribute(IdAttribute) != shapeId)
                    {
                        continue;
                    }
                    if (!string.IsNullOrEmpty(name))
                    {
                        element.SetAttribute(NameAttribute, name);
                    }
                    if (!string.IsNullOrEmpty(groupId))
                    {
                        element.SetAttribute(GroupAttribute, groupId);
                    }
                    if (!string.IsNullOrEmpty(description))
                    {
                        element.SetAttribute(DescriptionAttribute, description);
                    }
                    if (!string.IsNullOrEmpty(comment))
                    {
                        element.SetAttribute(CommentAttribute, comment);
                    }
                    document.Save(FilePath);
                    break;
                }
            }
            InvalidateSection(StoreSection.Shapes);
        }

        /// <summary>
        /// Stores the state flags of a group.
        /// </summary>
        public void SetGroupTiming(string groupId, int flags)
        {
            XmlDom.EncryptedXmlDocument document = OpenDocument();
            XmlNode groupsNode = document.SelectSingleNode(GroupsXPath);
            XmlElement group = groupsNode == null ? null : FindById(groupsNode, groupId);
            if (group != null)
            {
                group.SetAttribute(StateAttribute, flags.ToString());
                document.Save(FilePath);
            }
            InvalidateSection(StoreSection.Groups);
        }

        /// <summary>
        /// Stores the state flags on every entry of a group.
        /// </summary>
        public void SetShapeTiming(string groupId, int flags)
        {
            SetGroupShapesAttribute(groupId, StateAttribute, flags.ToString());
        }

        /// <summary>
        /// Stores the extra text (the entry's Icon) on every entry of a group.
        /// </summary>
        public void SetShapeExtraAttribute(string groupId, string value)
        {
            SetGroupShapesAttribute(groupId, ExtraAttribute, value);
        }

        /// <summary>
        /// Stores the description on every entry of a group.
        /// </summary>
        public void SetShapeSecondAttribute(string groupId, string value)
        {
            SetGroupShapesAttribute(groupId, DescriptionAttribute, value);
        }

        /// <summary>
        /// Stores the comment on every entry of a group.
        /// </summary>
        public void SetShapeThirdAttribute(string groupId, string value)
        {
            SetGroupShapesAttribute(groupId, CommentAttribute, value);
        }

        private void SetGroupShapesAttribute(string groupId, string attributeName, string value)
        {
            XmlDom.EncryptedXmlDocument document = OpenDocument();
            XmlNode shapesNode = document.SelectSingleNode(ShapesXPath);
            if (shapesNode != null)
            {
                foreach (XmlNode node in shapesNode.ChildNodes)
                {
                    XmlElement element = node as XmlElement;
                    if (element != null && element.GetAttribute(GroupAttribute) == groupId)
                    {
                        element.SetAttribute(attributeName, value);
                    }
                }
                document.Save(FilePath);
            }
            InvalidateSection(StoreSection.Shapes);
        }

        /// <summary>
        /// Writes the given groups with their entries and the entries' files into a zip archive.
        /// </summary>
        public HRESULT ExportGroups(string zipPath, List<string> groupIds)
        {
            try
            {
                XmlDom.EncryptedXmlDocument document = OpenDocument();
                XmlNode groupsNode = document.SelectSingleNode(GroupsXPath);
                XmlNode shapesNode = document.SelectSingleNode(ShapesXPath);
                if (groupsNode == null || shapesNode == null)
                {
                    return HRESULT.S_FAILED;
                }
                XmlDocument export = new XmlDocument();
                export.AppendChild(export.CreateXmlDeclaration("1.0", "utf-8", null));
                XmlElement root = export.CreateElement(RootElementName);
                export.AppendChild(root);
                XmlElement exportGroups = export.CreateElement(GroupsElementName);
                XmlElement exportShapes = export.CreateElement(ShapesElementName);
                root.AppendChild(exportGroups);
                root.AppendChild(exportShapes);
                using (ZipFile zip = new ZipFile(Encoding.UTF8))
                {
                    foreach (XmlNode node in groupsNode.ChildNodes)
                    {
                        XmlElement element = node as XmlElement;
                        if (element != null && groupIds.Contains(element.GetAttribute(IdAttribute)))
                        {
                            XmlElement copy = (XmlElement)export.ImportNode(element, true);
                            copy.SetAttribute(CurrentAttribute, false.ToString().ToLower());
                            exportGroups.AppendChild(copy);
                        }
                    }
                    foreach (XmlNode node in shapesNode.ChildNodes)
                    {
                        XmlElement element = node as XmlElement;
                        if (element != null && groupIds.Contains(element.GetAttribute(GroupAttribute)))
                        {
                            exportShapes.AppendChild(export.ImportNode(element, true));
                            AddShapeToArchive(element, zip);
                        }
                    }
                    zip.AddEntry(Path.GetFileName(FilePath), Encoding.UTF8.GetBytes(export.OuterXml));
                    zip.Save(zipPath);
                }
                return HRESULT.S_OK;
            }
            catch
            {
                return HRESULT.S_FAILED;
            }
        }

        /// <summary>
        /// Imports a zip archive made by ExportGroups. Entries go into groupId when it is given,
        /// else into a new group named newGroupName when that is given, else into the archive's own
        /// groups. replaceExisting replaces entries whose id is already in the library (else they
        /// get a new id); mode is handed to ImportShapeFile for name clashes of files.
        /// </summary>
        public HRESULT ImportFile(string zipPath, string groupId, string newGroupName, bool replaceExisting, int mode, ProgressCallback callback)
        {
            string unpackFolder = Path.Combine(Path.GetTempPath(), DateTime.Now.Ticks.ToString());
            try
            {
                if (!File.Exists(zipPath))
                {
                    return HRESULT.E_NONEFILE;
                }
                using (ZipFile zip = ZipFile.Read(zipPath))
                {
                    zip.ExtractAll(unpackFolder, ExtractExistingFileAction.OverwriteSilently);
                }
                string[] indexFiles = Directory.GetFiles(unpackFolder, "*.xml", SearchOption.TopDirectoryOnly);
                if (indexFiles.Length == 0)
                {
                    return HRESULT.S_FAILED;
                }
                XmlDom.EncryptedXmlDocument archive = new XmlDom.EncryptedXmlDocument();
                archive.Load(indexFiles[0]);
                XmlNode archiveShapes = archive.SelectSingleNode(ShapesXPath);
                if (archiveShapes == null)
                {
                    return HRESULT.S_FAILED;
                }

                XmlDom.EncryptedXmlDocument document = OpenDocument();
                XmlNode groupsNode = document.SelectSingleNode(GroupsXPath);
                XmlNode shapesNode = document.SelectSingleNode(ShapesXPath);
                if (groupsNode == null || shapesNode == null)
                {
                    return HRESULT.S_FAILED;
                }

                string targetGroup = groupId;
                if (string.IsNullOrEmpty(targetGroup) && !string.IsNullOrEmpty(newGroupName))
                {
                    targetGroup = DateTime.Now.Ticks.ToString();
                    XmlElement group = document.CreateElement(GroupElementName);
                    group.SetAttribute(IdAttribute, targetGroup);
                    group.SetAttribute(NameAttribute, newGroupName);
                    group.SetAttribute(CurrentAttribute, false.ToString().ToLower());
                    groupsNode.AppendChild(group);
                }
                else if (string.IsNullOrEmpty(targetGroup))
                {
                    XmlNode archiveGroups = archive.SelectSingleNode(GroupsXPath);
                    if (archiveGroups != null)
                    {
                        foreach (XmlNode node in archiveGroups.ChildNodes)
                        {
                            XmlElement element = node as XmlElement;
                            if (element == null || FindById(groupsNode, element.GetAttribute(IdAttribute)) != null)
                            {
                                continue;
                            }
                            XmlElement group = (XmlElement)document.ImportNode(element, true);
                            group.SetAttribute(CurrentAttribute, false.ToString().ToLower());
                            groupsNode.AppendChild(group);
                        }
                    }
                }

                List<XmlElement> entries = new List<XmlElement>();
                foreach (XmlNode node in archiveShapes.ChildNodes)
                {
                    XmlElement element = node as XmlElement;
                    if (element != null)
                    {
                        entries.Add(element);
                    }
                }
                int imported = 0;
                long stamp = DateTime.Now.Ticks;
                for (int i = 0; i < entries.Count; i++)
                {
                    XmlElement entry = (XmlElement)document.ImportNode(entries[i], true);
                    string id = entry.GetAttribute(IdAttribute);
                    XmlElement existing = FindById(shapesNode, id);
                    if (existing != null)
                    {
                        if (replaceExisting)
                        {
                            shapesNode.RemoveChild(existing);
                        }
                        else
                        {
                            id = (stamp + i).ToString();
                            entry.SetAttribute(IdAttribute, id);
                        }
                    }
                    if (!string.IsNullOrEmpty(targetGroup))
                    {
                        entry.SetAttribute(GroupAttribute, targetGroup);
                    }
                    if (ImportShapeFile(ref entry, id, unpackFolder, mode) == HRESULT.S_OK)
                    {
                        shapesNode.AppendChild(entry);
                        imported++;
                    }
                    if (callback != null)
                    {
                        callback((i + 1) * 100f / entries.Count);
                    }
                }
                document.Save(FilePath);
                InvalidateSection(StoreSection.All);
                return (imported > 0 || entries.Count == 0) ? HRESULT.S_OK : HRESULT.S_FAILED;
            }
            catch
            {
                return HRESULT.S_FAILED;
            }
            finally
            {
                try
                {
                    if (Directory.Exists(unpackFolder))
                    {
                        Directory.Delete(unpackFolder, true);
                    }
                }
                catch
                {
                }
            }
        }

        private static XmlElement FindById(XmlNode parent, string id)
        {
            foreach (XmlNode node in parent.ChildNodes)
            {
                XmlElement element = node as XmlElement;
                if (element != null && element.GetAttribute(IdAttribute) == id)
                {
                    return element;
                }
            }
            return null;
        }
    }
}
