/*
 * Keeps a per-user XML file of interface texts arranged as language, then group, then entry, and
 * serves translations from an in-memory copy of it. The constructor finds the file through a
 * registry value, and writes a default skeleton when the file is missing or will not load.
 * LoadTranslations parses the document into nested dictionaries plus an ID-to-name map, and
 * restores the last chosen language from the root's LastSelID attribute. Translate answers from
 * that cache and reloads on a miss; when allowed, it calls AddTranslation, which edits the
 * document, saves the file and reloads. TranslateText splits a shape name into a translatable key
 * and an untranslated suffix before calling Translate.
 */
using Microsoft.Win32;
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.IO;
using PowerPointTools2;
using RegistryAccess;
using XmlDom;

namespace Translations
{
    /// <summary>
    /// One shared instance, reached through GetInstance, owns the XML document and the dictionaries
    /// parsed from it; the dictionaries are only rebuilt, by LoadTranslations, and never edited
    /// directly.
    /// </summary>
    internal class TranslationCache
    {
        /// <summary>
        /// In-memory copy of the texts file; it is loaded in the constructor and written back by
        /// AddTranslation and by the constructor's fallback paths.
        /// </summary>
        private EncryptedXmlDocument document;
        private string textsFilePath;
        /// <summary>
        /// Maps each language ID to the Name attribute of its element under the root.
        /// </summary>
        private Dictionary<string, string> languages;
        /// <summary>
        /// An empty string means nothing is loaded yet: Translate and AddTranslation call
        /// LoadTranslations whenever they find it empty.
        /// </summary>
        private string currentLanguage;
        /// <summary>
        /// Language ID, then group name, then entry name, mapping to the translated text.
        /// </summary>
        private Dictionary<string, Dictionary<string, Dictionary<string, string>>> translations;

        private static TranslationCache instance;
        public Dictionary<string, string> GetLanguages()
        {
            return languages;
        }

        /// <summary>
        /// Changes the document only in memory through SaveCurrentLanguage, so the new LastSelID
        /// reaches disk at the next Save, such as the one in AddTranslation; a later reload then
        /// keeps this language if its ID is still present.
        /// </summary>
        public void SetCurrentLanguage(string languageId)
        {
            currentLanguage = languageId;
            SaveCurrentLanguage(languageId);
        }
        public string GetCurrentLanguage()
        {
            return currentLanguage;
        }
        private TranslationCache()
        {
            document = new EncryptedXmlDocument();
            // With no resolver, loading does not fetch external resources such as DTDs or entities
            // referenced by the file.
            document.XmlResolver = null;
            textsFilePath = "";
            languages = new Dictionary<string, string>();
            currentLanguage = "";
            translations = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();
            RegistryHelper registry = RegistryHelper.GetInstance();
            // Creates the product key first so the SetValue call below has a key to write into.
            if (registry.KeyIsMissing(Registry.CurrentUser, "SOFTWARE\\LorveTor.Com\\TaldeMex"))
            {
                registry.CreateKey(Registry.CurrentUser, "SOFTWARE\\LorveTor.Com\\TaldeMex");
            }
            if (registry.ValueExists(Registry.CurrentUser, "SOFTWARE\\LorveTor.Com\\TaldeMex", "TaldeMex_TEXTSFILEPATH_913C914E-3C9C-42DE-A9A7-FC7E70C4D7C3"))
            {
                textsFilePath = registry.GetValue(Registry.CurrentUser, "SOFTWARE\\LorveTor.Com\\TaldeMex", "TaldeMex_TEXTSFILEPATH_913C914E-3C9C-42DE-A9A7-FC7E70C4D7C3");
            }
            // Used when the registry holds no path or the file has been deleted; it builds a
            // skeleton with two empty language elements, saves it under the local data path and
            // records the path so the next run finds it.
            if (string.IsNullOrEmpty(textsFilePath) || !File.Exists(textsFilePath))
            {
                textsFilePath = PowerPointHelpers.GetInstance().GetLocalDataPath() + "TPA_TEXTS.xml";
                XmlDeclaration newDeclaration = document.CreateXmlDeclaration("1.0", "utf-8", null);
                document.AppendChild(newDeclaration);
                XmlElement rootEle = document.CreateElement("TPA_TEXTS");
                XmlElement ele2 = document.CreateElement("TEXTS");
                ele2.SetAttribute("ID", "TPA_DEFAULT");
                ele2.SetAttribute("Name", "默认");
                rootEle.AppendChild(ele2);
                ele2 = document.CreateElement("TEXTS");
                ele2.SetAttribute("ID", "TPA_SAMPLETEXTS");
                ele2.SetAttribute("Name", "简单示例");
                rootEle.AppendChild(ele2);
                document.AppendChild(rootEle);
                document.Save(textsFilePath);
                registry.SetValue(Registry.CurrentUser, "SOFTWARE\\LorveTor.Com\\TaldeMex", "TaldeMex_TEXTSFILEPATH_913C914E-3C9C-42DE-A9A7-FC7E70C4D7C3", textsFilePath, RegistryValueKind.String);
            }
            // Load replaces whatever the document already holds, so the freshly built skeleton
            // above is simply read back from disk.
            try
            {
                document.Load(textsFilePath);
            }
            catch (SystemException)
            {
                // XmlException and IOException both derive from SystemException; either one resets
                // the document to the default skeleton and overwrites the file at the same path.
                document.RemoveAll();
                XmlDeclaration newDeclaration = document.CreateXmlDeclaration("1.0", "utf-8", null);
                document.AppendChild(newDeclaration);
                XmlElement rootEle = document.CreateElement("TPA_TEXTS");
                XmlElement ele2 = document.CreateElement("TEXTS");
                ele2.SetAttribute("ID", "TPA_DEFAULT");
                ele2.SetAttribute("Name", "默认");
                rootEle.AppendChild(ele2);
                ele2 = document.CreateElement("TEXTS");
                ele2.SetAttribute("ID", "TPA_SAMPLETEXTS");
                ele2.SetAttribute("Name", "简单示例");
                rootEle.AppendChild(ele2);
                document.AppendChild(rootEle);
                document.Save(textsFilePath);
            }
        }
        /// <summary>
        /// The instance is created lazily on the first call and reused after that.
        /// </summary>
        public static TranslationCache GetInstance()
        {
            return instance ?? (instance = new TranslationCache());
        }
        /// <summary>
        /// Creates or overwrites the LastSelID attribute on the root element; it does not save the
        /// file.
        /// </summary>
        public void SaveCurrentLanguage(string languageId)
        {
            string xpath = "/TPA_TEXTS";
            XmlNode root = document.SelectSingleNode(xpath);
            if (root == null)
            {
                root = document.CreateElement(xpath);
                document.AppendChild(root);
            }
            (root as XmlElement).SetAttribute("LastSelID", languageId);
        }

        /// <summary>
        /// Everything is cleared first so that languages, groups or entries no longer in the
        /// document do not survive a reload; the XPath picks any root child element that has an ID,
        /// not only TEXTS.
        /// </summary>
        private void LoadTranslations()
        {
            translations.Clear();
            GetLanguages().Clear();
            currentLanguage = "";
            string xpath = "/TPA_TEXTS";
            XmlNode root = document.SelectSingleNode(xpath);
            if (root == null)
            {
                root = document.CreateElement(xpath);
                document.AppendChild(root);
            }
            xpath = "/TPA_TEXTS/*[@ID]";
            XmlNodeList textsNodes = document.SelectNodes(xpath);
            List<string> ids = new List<string>();
            if (textsNodes != null && textsNodes.Count > 0)
            {
                foreach (XmlNode node in textsNodes)
                {
                    if (node.NodeType == XmlNodeType.Element && node.Attributes["ID"] != null)
                    {
                        // Elements that share an ID are merged: a later entry with the same group
                        // and name overwrites an earlier one, and groups found in only one element
                        // are kept. For example, two elements with ID A that both hold group G
                        // entry k keep the second text.
                        Dictionary<string, Dictionary<string, string>> groups = new Dictionary<string, Dictionary<string, string>>();
                        string id = node.Attributes["ID"].InnerText;
                        ids.Add(id);
                        string name = (node as XmlElement).GetAttribute("Name");
                        if (node.ChildNodes.Count > 0)
                        {
                            foreach (XmlNode childNode in node.ChildNodes)
                            {
                                if (childNode.NodeType == XmlNodeType.Element && childNode.Attributes["Name"] != null)
                                {
                                    Dictionary<string, string> entries = new Dictionary<string, string>();
                                    string groupName = childNode.Attributes["Name"].InnerText;
                                    XmlNodeList childNodes = childNode.ChildNodes;
                                    foreach (XmlNode elementsNode in childNodes)
                                    {
                                        if (elementsNode.NodeType == XmlNodeType.Element && elementsNode.Attributes["Name"] != null)
                                        {
                                            string entryName = elementsNode.Attributes["Name"].InnerText;
                                            // InnerText joins the text of every descendant, so
                                            // markup nested inside an entry is flattened into
                                            // plain text.
                                            string entryText = elementsNode.InnerText;
                                            if (entries.ContainsKey(entryName))
                                            {
                                                entries[entryName] = entryText;
                                            }
                                            else
                                            {
                                                entries.Add(entryName, entryText);
                                            }
                                        }
                                    }
                                    if (!groups.ContainsKey(groupName))
                                    {
                                        groups.Add(groupName, entries);
                                        continue;
                                    }
                                    foreach (KeyValuePair<string, string> item in entries)
                                    {
                                        if (!groups[groupName].ContainsKey(item.Key))
                                        {
                                            groups[groupName].Add(item.Key, item.Value);
                                        }
                                        else
                                        {
                                            groups[groupName][item.Key] = item.Value;
                                        }
                                    }
                                }
                            }
                        }
                        if (!translations.ContainsKey(id))
                        {
                            translations.Add(id, groups);
                        }
                        else
                        {
                            foreach (KeyValuePair<string, Dictionary<string, string>> group in groups)
                            {
                                if (translations[id].ContainsKey(group.Key))
                                {
                                    foreach (KeyValuePair<string, string> entry in group.Value)
                                    {
                                        if (!translations[id][group.Key].ContainsKey(entry.Key))
                                        {
                                            translations[id][group.Key].Add(entry.Key, entry.Value);
                                        }
                                        else
                                        {
                                            translations[id][group.Key][entry.Key] = entry.Value;
                                        }
                                    }
                                }
                                else
                                {
                                    translations[id].Add(group.Key, group.Value);
                                }
                            }
                        }
                        // When an ID repeats, the Name of the last element with that ID is used.
                        if (!GetLanguages().ContainsKey(id))
                        {
                            GetLanguages().Add(id, name);
                        }
                        else
                        {
                            GetLanguages()[id] = name;
                        }
                    }
                }
            }
            // A LastSelID that names a loaded ID becomes the current language; otherwise the first
            // entry enumerated from the language map is chosen and written back to LastSelID.
            if (root != null && root.NodeType == XmlNodeType.Element && root.Attributes["LastSelID"] != null)
            {
                string lastSelID = root.Attributes["LastSelID"].InnerText;
                if (ids.IndexOf(lastSelID) != -1)
                {
                    currentLanguage = lastSelID;
                    return;
                }
                currentLanguage = GetLanguages().ElementAt(0).Key;
                (root as XmlElement).SetAttribute("LastSelID", currentLanguage);
            }
            else if (GetLanguages().Count > 0 && !GetLanguages().ContainsKey(currentLanguage))
            {
                currentLanguage = GetLanguages().ElementAt(0).Key;
                (root as XmlElement).SetAttribute("LastSelID", currentLanguage);
            }
        }

        /// <summary>
        /// Returns true at the first character that GB2312 encodes as two bytes; ASCII takes one
        /// byte, so "Box 1" gives false. Characters the encoding cannot represent become a one-byte
        /// '?' under the default fallback and do not count.
        /// </summary>
        private bool ContainsDoubleByteChar(string value)
        {
            for (int i = 0; i < value.Length; i++)
            {
                string character = value.Substring(i, 1);
                byte[] bytes = Encoding.GetEncoding("GB2312").GetBytes(character);
                if (bytes.Length == 2)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// An empty languageId targets the current language. Only the first element with that ID is
        /// edited, inside its first child whose Name equals group. The method returns false when no
        /// element carries the ID or no language could be loaded.
        /// </summary>
        public bool AddTranslation(string key, string group, string value, string languageId = "")
        {
            if (string.IsNullOrEmpty(currentLanguage))
            {
                LoadTranslations();
            }
            if (string.IsNullOrEmpty(currentLanguage))
            {
                return false;
            }
            string xpath = "/TPA_TEXTS";
            XmlNode root = document.SelectSingleNode(xpath);
            if (root == null)
            {
                root = document.CreateElement(xpath);
                document.AppendChild(root);
            }
            xpath = "/TPA_TEXTS/*[@ID]";
            XmlNodeList nodes = document.SelectNodes(xpath);
            bool changed = false;
            if (nodes != null && nodes.Count > 0)
            {
                foreach (XmlNode node in nodes)
                {
                    if (node.NodeType == XmlNodeType.Element && node.Attributes["ID"] != null && node.Attributes["ID"].InnerText == (string.IsNullOrEmpty(languageId) ? currentLanguage : languageId))
                    {
                        foreach (XmlNode childNode in node.ChildNodes)
                        {
                            if (childNode.NodeType != XmlNodeType.Element || childNode.Attributes["Name"] == null || !(childNode.Attributes["Name"].InnerText == group))
                            {
                                continue;
                            }
                            bool entryUpdated = false;
                            foreach (XmlNode textNode in childNode.ChildNodes)
                            {
                                // Any element child whose Name matches the key is updated,
                                // whatever its tag; an empty value clears the existing text.
                                if (!(textNode.NodeType != XmlNodeType.Element) && textNode.Attributes["Name"] != null && textNode.Attributes["Name"].InnerText == key)
                                {
                                    textNode.InnerText = value;
                                    entryUpdated = true;
                                    changed = true;
                                    break;
                                }
                            }
                            if (entryUpdated)
                            {
                                break;
                            }
                            // Reached when the group exists but holds no matching entry, so a new
                            // SubText is appended; an empty value leaves it without text.
                            XmlElement subText = document.CreateElement("SubText");
                            subText.SetAttribute("Name", key);
                            if (!string.IsNullOrEmpty(value))
                            {
                                subText.InnerText = value;
                            }
                            childNode.AppendChild(subText);
                            changed = true;
                            break;
                        }
                        if (changed)
                        {
                            break;
                        }
                        // No child group matched in this language element, so a new SubGroup
                        // holding the entry is appended to it.
                        if (!changed)
                        {
                            XmlElement subGroup = document.CreateElement("SubGroup");
                            subGroup.SetAttribute("Name", group);
                            XmlElement subText = document.CreateElement("SubText");
                            subText.SetAttribute("Name", key);
                            if (!string.IsNullOrEmpty(value))
                            {
                                subText.InnerText = value;
                            }
                            subGroup.AppendChild(subText);
                            node.AppendChild(subGroup);
                            changed = true;
                            break;
                        }
                    }
                }
            }
            // The file is saved and the cache rebuilt so the new entry can be looked up at once;
            // the previous language is restored if it still exists after the reload.
            if (changed)
            {
                document.Save(textsFilePath);
                string previousLanguage = currentLanguage;
                LoadTranslations();
                if (!string.IsNullOrEmpty(previousLanguage) && GetLanguages().ContainsKey(previousLanguage))
                {
                    currentLanguage = previousLanguage;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// found is set to true only when a stored translation is returned. "\r" and "\v" are
        /// looked up as "\n", so paragraph and line breaks share one entry.
        /// </summary>
        public string Translate(string group, string text, ref bool found, bool addMissing = true)
        {
            try
            {
                found = false;
                if (text == "\r" || text == "\v")
                {
                    text = "\n";
                }
                if (string.IsNullOrEmpty(currentLanguage))
                {
                    LoadTranslations();
                }
                // With nothing loaded, the input comes back unchanged and found stays false.
                if (string.IsNullOrEmpty(currentLanguage) || translations.Count <= 0 || GetLanguages().Count <= 0)
                {
                    return text;
                }
                if (translations.ContainsKey(currentLanguage))
                {
                    if (translations[currentLanguage].ContainsKey(group) && translations[currentLanguage][group].ContainsKey(text))
                    {
                        found = true;
                        return translations[currentLanguage][group][text];
                    }
                    // On a cache miss the dictionaries are rebuilt from the in-memory document and
                    // checked again. If the entry is still missing and addMissing is set, the text
                    // is stored as its own translation, and this call still returns the text.
                    string previousLanguage = currentLanguage;
                    LoadTranslations();
                    if (!string.IsNullOrEmpty(previousLanguage) && GetLanguages().ContainsKey(previousLanguage))
                    {
                        currentLanguage = previousLanguage;
                    }
                    if (translations[currentLanguage].ContainsKey(group))
                    {
                        if (translations[currentLanguage][group].ContainsKey(text))
                        {
                            found = true;
                            return translations[currentLanguage][group][text];
                        }
                        if (addMissing)
                        {
                            AddTranslation(text, group, text, "");
                        }
                    }
                    else if (addMissing)
                    {
                        AddTranslation(text, group, text, "");
                    }
                }
                return text;
            }
            catch
            {
                // Any exception during the lookup, the reload or the add makes the method return
                // an empty string rather than the input.
                return "";
            }
        }

        /// <summary>
        /// Shape names are always looked up in the FORMTYPE group.
        /// </summary>
        public string TranslateShapeName(Shape shape)
        {
            return TranslateText("FORMTYPE", shape.Name);
        }

        /// <summary>
        /// A name containing any double-byte character is returned unchanged. The name is split on
        /// single spaces. Leading words that match the pattern are joined without spaces into the
        /// key, and everything from the first non-matching word on is rejoined with single spaces
        /// as the suffix.
        /// </summary>
        public string TranslateText(string group, string name)
        {
            if (ContainsDoubleByteChar(name))
            {
                return name;
            }
            string pattern = "^[A-Za-z0-9_ \\-/]+$";
            Regex regex = new Regex(pattern);
            string[] words = name.Split(' ');
            string key = "";
            string suffix = "";
            bool inSuffix = false;
            foreach (string word in words)
            {
                if (!inSuffix && regex.IsMatch(word))
                {
                    key += word;
                    continue;
                }
                inSuffix = true;
                if (suffix == "")
                {
                    suffix += word;
                }
                else
                {
                    suffix = suffix + " " + word;
                }
            }
            // Example: "Rectangle 5 (copy)" gives key "Rectangle5" and suffix "(copy)", so the
            // result is the translation of Rectangle5 followed by " (copy)". Without a stored
            // translation the result is "Rectangle5 (copy)".
            if (key != "")
            {
                // Only the developer model adds missing keys to the file; otherwise the lookup is
                // read-only and an unknown key comes back as it is.
                if (PowerPointHelpers.GetModelType() == PowerPointHelpers.AppTag.Model_Developer)
                {
                    bool foundInDeveloperMode = false;
                    return Translate(group, key, ref foundInDeveloperMode, addMissing: true) + " " + suffix;
                }
                bool found = false;
                return Translate(group, key, ref found, addMissing: false) + " " + suffix;
            }
            // The key is empty when the first word already fails the pattern, for example a name
            // that starts with "(", so the whole name is returned unchanged.
            return name;
        }
    }
}
