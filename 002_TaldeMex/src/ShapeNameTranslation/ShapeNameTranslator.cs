/*
 * Maps shape names to display text through a per-user XML file whose path is read from the
 * registry. A single lazily built Translator loads that file, or builds a fresh skeleton when
 * loading throws. TranslateText splits a name into a leading run of pattern-matching words and the
 * rest, and passes only that run to LookupTranslation. LookupTranslation checks an in-memory
 * cache, then the XML category node, then a fixed defaults table, and may append a new entry and
 * save the file. SetTranslation only rewrites entries that already exist.
 */
using System.Runtime.CompilerServices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PowerPointTools2;
using System.Xml;
using Microsoft.Win32;
using System.Windows.Forms;
using Resources3;
using XmlDom;
using RegistryAccess;

namespace ShapeNameTranslation
{
    class Translator
    {

        /// <summary>
        /// Holds every category and entry; all lookups and saves go through this one document.
        /// </summary>
        private EncryptedXmlDocument xmlDocument;
        /// <summary>
        /// Created on the first GetInstance call and reused after that.
        /// </summary>
        static Translator instance;
        string filePath;
        /// <summary>
        /// Keyed by the normalized key only, not by category, so the first result for a key is
        /// returned for every category afterwards.
        /// </summary>
        Dictionary<string, string> cache;
        // Set when an existing file could not be read; the file is then never written over.
        bool loadFailed;

        /// <summary>
        /// Reads the file path, then loads it. On a SystemException (a missing file or unparsable
        /// XML) it builds a declaration, a root and two child elements. It saves that skeleton only
        /// when no file exists at the path, so an unreadable file is left untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Translator()
        {
            this.xmlDocument = new EncryptedXmlDocument();
            filePath = "";
            cache = new Dictionary<string, string>();
            RegistryHelper registryHelper = RegistryHelper.GetInstance();
            filePath = registryHelper.ReadValue(Registry.CurrentUser, StringTable.GetString2(111520), StringTable.GetString2(111618));
            try
            {
                xmlDocument.Load(filePath);
            }
            catch (SystemException ex)
            {
                xmlDocument.RemoveAll();
                XmlDeclaration xmldecl = xmlDocument.CreateXmlDeclaration(StringTable.GetString2(71912), StringTable.GetString2(62422), null);
                xmlDocument.AppendChild(xmldecl);
                XmlElement root = xmlDocument.CreateElement(StringTable.GetString2(117644));
                XmlElement book1 = xmlDocument.CreateElement(StringTable.GetString2(131284));
                XmlElement book2 = xmlDocument.CreateElement(StringTable.GetString2(131298));
                root.AppendChild(book1);
                root.AppendChild(book2);
                xmlDocument.AppendChild(root);
                loadFailed = System.IO.File.Exists(filePath);
                if (!loadFailed)
                    xmlDocument.Save(filePath);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Translator GetInstance()
        {
            // A second call gets the same object, so the file is loaded once per process.
            if (instance == null)
                instance = new Translator();
            return instance;
        }

        /// <summary>
        /// Encodes each character on its own with the named encoding and reports true as soon as
        /// one takes exactly two bytes. An empty string returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Boolean ContainsDoubleByteChar(string text)
        {
            for (int n = 0; n < text.Length; n++)
            {
                string character = text.Substring(n, 1);
                byte[] bytes = Encoding.GetEncoding(StringTable.GetString2(117790)).GetBytes(character);
                if (bytes.Length == 2)
                    return true;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetShapeText(Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            // Shapes always use the same fixed category.
            return TranslateText(StringTable.GetString2(64452), shape.Name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string TranslateText(string category,string name)
        {
            //这个是shape的name
            if (ContainsDoubleByteChar(name))
                return name;
            // Leading words that match this pattern form the prefix. They are joined with no
            // separator, while the remaining words keep a separator between them.
            string pattern = StringTable.GetString2(117870);
            System.Text.RegularExpressions.Regex prefixRegex = new System.Text.RegularExpressions.Regex(pattern);
            string[] words = name.Split(' ');
            string prefix = "";
            string rest = "";
            Boolean prefixEnded = false;
            foreach (string word in words)
            {
                // Once one word fails the pattern, every later word goes to the rest, even if it
                // matches. For example, with words "a b c" where only "a" and "c" match, the
                // prefix is "a" and the rest is "b" and "c".
                if (!prefixEnded && prefixRegex.IsMatch(word))
                {
                    prefix += word;
                    continue;
                }
                prefixEnded = true;
                if (rest == "")
                    rest += word;
                else
                    rest += StringTable.GetString2(55938) + word;
            }
            // A name containing this marker but with no matching leading word still gets a fixed
            // prefix key.
            if (name.Contains(StringTable.GetString2(131312)) && prefix == "")
                prefix = StringTable.GetString2(131332);

            if (prefix != "")
            {
                // Only the developer model may add unknown keys to the file; other models get the
                // key back unchanged.
                if (PowerPointHelpers.AppTag.Model_Developer == PowerPointHelpers.GetModelType())
                    return LookupTranslation(category, prefix) + StringTable.GetString2(55938) + rest;
                else
                    return LookupTranslation(category, prefix, false) + StringTable.GetString2(55938) + rest;
            }

            return name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string LookupTranslation(string category, string key, Boolean addIfMissing = true)
        {
            try
            {
                // These two keys are merged into one before the cache lookup, so all three share
                // one cache slot and one XML entry.
                if (key == StringTable.GetString2(117820) || key == StringTable.GetString2(117832)) key = StringTable.GetString2(131350);
                if (cache.ContainsKey(key))
                    return cache[key];
                if (ContainsDoubleByteChar(key))
                {
                    cache.Add(key, key);
                    return key;
                }//前面两种是直接取原shape的文字，如果是三国文字或者特殊文字直接返回

                string translation = null;
                // The category becomes an element under a fixed path, and the key is looked up as
                // a child element of it.
                string categoryPath = StringTable.GetString2(131362) + category;
                XmlNode categoryNode = this.xmlDocument.SelectSingleNode(categoryPath);
                XmlNode parentNode;
                // A missing category node is created in memory here. It reaches disk only with a
                // later save.
                if (categoryNode == null)
                {
                    parentNode = this.xmlDocument.SelectSingleNode(StringTable.GetString2(131398));
                    categoryNode = this.xmlDocument.CreateElement(category);
                    parentNode.AppendChild(categoryNode);
                }
                XmlNode entryNode = this.xmlDocument.SelectSingleNode(categoryPath + StringTable.GetString2(64552) + key);
                if (entryNode != null)
                    translation = entryNode.InnerText;
                if (translation == null)
                {
                    // Rebuilt on every cache miss. These fixed values are used only when the XML
                    // has no entry, so an entry in the file overrides them.
                    Dictionary<string, string> defaults = new Dictionary<string, string>();
                    defaults.Add(StringTable.GetString2(131432), StringTable.GetString2(131466));
                    defaults.Add(StringTable.GetString2(131480), StringTable.GetString2(131520));
                    defaults.Add(StringTable.GetString2(131534), StringTable.GetString2(131548));
                    defaults.Add(StringTable.GetString2(131556), StringTable.GetString2(131570));
                    defaults.Add(StringTable.GetString2(131578), StringTable.GetString2(131604));
                    defaults.Add(StringTable.GetString2(131332), StringTable.GetString2(131614));
                    defaults.Add(StringTable.GetString2(131626), StringTable.GetString2(131644));
                    defaults.Add(StringTable.GetString2(131652), StringTable.GetString2(131668));

                    if (defaults.ContainsKey(key))
                        translation = defaults[key];
                    else if (addIfMissing)
                    {
                        // CreateElement throws if the key is not a valid XML name. The catch below
                        // then returns an empty string and caches nothing.
                        XmlElement newElement = xmlDocument.CreateElement(key);
                        newElement.InnerText = key;
                        translation = key;
                        categoryNode.AppendChild(newElement);
                        if (!loadFailed)
                            xmlDocument.Save(filePath);
                    }
                    else
                        translation = key;


                }

                // Defaults and unsaved keys are cached too, so later calls with this key do not
                // consult the XML again.
                cache.Add(key, translation);
                return translation;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Returns false without creating anything when the category or entry does not exist. Only
        /// the XML is changed; the cache keeps whatever it already holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Boolean SetTranslation(string category, string key, string value)
        {
            string entryPath = StringTable.GetString2(131362) + category + StringTable.GetString2(64552) + key;
            XmlNode entryNode = xmlDocument.SelectSingleNode(entryPath);
            if (entryNode != null)
            {
                entryNode.InnerText = value;
                if (!loadFailed)
                    xmlDocument.Save(filePath);
                return true;
            }
            return false;
        }

    }
}
