/*
 * Loads one skin package and exposes its look. The constructor seeds the preview, the accent color
 * and the six toolbar, nav and tab bitmaps with built-in resources, then calls LoadJson. LoadJson
 * opens the zip at packagePath with a password, extracts it into a folder under the common data
 * path when needed, and reads the first file there as an XML manifest that can replace those
 * defaults and fill skinItems. Whether to extract is decided through a shared XML index, kept by
 * GetItemfromCacheXml and CreateCacheItemXml, that pairs each hotKey with the MD5 of the package
 * last extracted for it.
 */
using App.Animation.Shared;
using App.Images;
using AppPathConfig;
using Conversion;
using Hashing;
using Ionic.Zip;
using PowerPointTools2;
using SyvoMex;
using Resources3;
using SlideAnimation;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml;
using XmlDom;

#pragma warning disable 1591

namespace ThemeCatalog
{
    /// <summary>
    /// One instance per package file. All state is filled by the constructor and LoadJson; after
    /// that only the image setters and ResetJNodeElement change it.
    /// </summary>
    class SkinPackage : AppPathSettings
    {
        /// <summary>
        /// Key under which this package is recorded in the cache index, and the key passed to
        /// ResetJNodeElement from GetSkinItem.
        /// </summary>
        private string hotKey;
        private string skinName;
        /// <summary>
        /// Starts as the bitmap passed to the constructor and is replaced only if the manifest
        /// names a preview file that exists.
        /// </summary>
        private Bitmap previewImage;
        private string skinDescription;
        private string relativeDir;
        private string packagePath;
        private string manifestPath;
        /// <summary>
        /// Starts from the application-type default set in the constructor and is overwritten by a
        /// color element in the manifest's style section.
        /// </summary>
        private Color accentColor;
        /// <summary>
        /// Each image pair (normal and active) is replaced only as a pair, and only when both files
        /// named in the manifest exist.
        /// </summary>
        private Bitmap toolbarImage;
        private Bitmap toolbarImageActive;
        private Bitmap navImage;
        private Bitmap navImageActive;
        private Bitmap tabImage;
        private Bitmap tabImageActive;
        /// <summary>
        /// Keyed by each item's key attribute, so a duplicate key in the manifest updates the
        /// existing entry instead of adding a second one.
        /// </summary>
        private Dictionary<string, SkinItem> skinItems;

        /// <summary>
        /// The order matters: every field must hold its default before LoadJson runs, because any
        /// failure inside LoadJson is swallowed and leaves whatever was already set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SkinPackage(string hotWord, string name, string description, string relativePath, string packageFilePath, Bitmap reLoadBitmap)
        {
            hotKey = "";
            skinName = "";
            previewImage = ImageResources2.LoadImage06();
            accentColor = Color.FromArgb(255, 58, 24);
            toolbarImage = ImageResources2.LoadBitmap03();
            toolbarImageActive = ImageResources2.LoadBitmap04();
            navImage = ImageResources2.LoadBitmap08();
            navImageActive = ImageResources2.LoadBitmap09();
            tabImage = ImageResources2.LoadBitmap06();
            tabImageActive = ImageResources2.LoadBitmap07();
            skinItems = new Dictionary<string, SkinItem>();


            // The WPS application type gets its own default accent color in place of the RGB value
            // used otherwise.
            Color hotBackColor = Color.FromArgb(255, 58, 24);
            if (AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS)
            {
                hotBackColor = ColorMatcher.FromBgrHex(0xE67430);
            }
            accentColor = hotBackColor;


            // These assignments come before LoadJson because it reads packagePath to open the zip
            // and hotKey to check and update the cache index.
            hotKey = hotWord;
            skinName = name;
            previewImage = reLoadBitmap;
            skinDescription = description;
            relativeDir = relativePath;
            packagePath = packageFilePath;
            // No return value or exception reports a failed load; callers see the resource
            // defaults for anything the package did not supply.
            LoadJson();
        }

        /// <summary>
        /// 记录本地已缓存集合
        /// </summary>
        /// <param name="hotKey"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateCacheItemXml(string hotKey, string cacheName)
        {
            // Adds or updates the index entry pairing hotKey with the hash of the extracted
            // package. For example, if an entry for key "k" holds hash "a" and cacheName is "b",
            // the attribute becomes "b", no new element is added, and the file is saved. If the
            // hash already matches, the method returns without saving.
            string fullName = PowerPointHelpers.GetInstance().GetCommonDataPath() + StringTable.GetString2(134518);
            EncryptedXmlDocument xmlDocument = new EncryptedXmlDocument();
            // A missing index file is replaced by a fresh document with a declaration and an empty
            // root, so the code below always has a DocumentElement to work on.
            if (File.Exists(fullName))
            {
                xmlDocument.Load(fullName);
            }
            else
            {
                XmlDeclaration xmldecl = xmlDocument.CreateXmlDeclaration(StringTable.GetString2(71912), StringTable.GetString2(71922), null);
                XmlElement root = xmlDocument.CreateElement(StringTable.GetString2(134358));
                xmlDocument.AppendChild(xmldecl);
                xmlDocument.AppendChild(root);
            }
            if (xmlDocument != null)
            {
                bool bAdd = true;
                if (xmlDocument.DocumentElement.HasChildNodes)
                {
                    foreach (XmlElement node in xmlDocument.DocumentElement.ChildNodes)
                    {
                        // Every child whose key matches is checked, so if the index holds several
                        // entries for one key, each of them is updated to the new hash.
                        if (node.GetAttribute(StringTable.GetString2(65014)) == hotKey)
                        {
                            if (node.GetAttribute(StringTable.GetString2(73062)) == cacheName)
                            {
                                return;
                            }
                            node.SetAttribute(StringTable.GetString2(73062),
                            cacheName);
                            // Clearing bAdd stops a second entry from being appended for a key
                            // that already has one.
                            bAdd = false;
                        }
                    }
                }
                if (bAdd)
                {
                    XmlElement node = xmlDocument.CreateElement(StringTable.GetString2(134568));
                    node.SetAttribute(StringTable.GetString2(65014), hotKey);
                    node.SetAttribute(StringTable.GetString2(73062), cacheName);
                    xmlDocument.DocumentElement.AppendChild(node);
                }
            }
            // Writes the whole document back, which also creates the index file on first use.
            xmlDocument.Save(fullName);
        }

        /// <summary>
        /// Returns true when the package should be extracted again. It returns false only when the
        /// index holds an entry whose key and hash both match; a missing file, an empty index or a
        /// changed hash all give true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool GetItemfromCacheXml(string hotKey, string cacheName)
        {
            string fullName = PowerPointHelpers.GetInstance().GetCommonDataPath() + StringTable.GetString2(134518);
            EncryptedXmlDocument xmlDocument = new EncryptedXmlDocument();
            if (File.Exists(fullName))
            {
                xmlDocument.Load(fullName);
                if (xmlDocument != null)
                {
                    if (xmlDocument.DocumentElement.HasChildNodes)
                    {
                        foreach (XmlElement node in xmlDocument.DocumentElement.ChildNodes)
                        {
                            if (node.GetAttribute(StringTable.GetString2(65014)) == hotKey
                                && node.GetAttribute(StringTable.GetString2(73062)) == cacheName)
                            {
                                // An exact key-and-hash match means the folder on disk came from
                                // this same package file, so extraction can be skipped.
                                return false;
                            }
                        }
                    }
                }
                return true;
            }
            else
            {
                // Creates and saves an empty index so later reads find a file, and reports that
                // extraction is needed because nothing is recorded yet.
                xmlDocument = new EncryptedXmlDocument();
                XmlDeclaration xmldecl = xmlDocument.CreateXmlDeclaration(StringTable.GetString2(71912), StringTable.GetString2(71922), null);
                XmlElement root = xmlDocument.CreateElement(StringTable.GetString2(134358));
                xmlDocument.AppendChild(xmldecl);
                xmlDocument.AppendChild(root);
                xmlDocument.Save(fullName);
                return true;
            }
        }

        /// <summary>
        /// 读取皮肤包文件，并加载到内存
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadJson()
        {
            // Two empty catches wrap the whole load, so a bad zip, a bad password, a missing
            // manifest or malformed XML all stop loading at that point without an error reaching
            // the caller.
            try
            {
                // The zip is kept open until parsing ends, but only ExtractAll reads from it; all
                // later reads use the extracted files.
                using (ZipFile zf = new ZipFile(packagePath, Encoding.Default))
                {
                    try
                    {
                        // The password comes from the string table and must be set before
                        // ExtractAll, because that is the call that decrypts the entries.
                        zf.Password = StringTable.GetString2(62334);
                        string basePath = PowerPointHelpers.GetInstance().GetCommonDataPath()
                            + StringTable.GetString2(134580);
                        PathHelper.DirectoryCreate(basePath);
                        // Each package gets its own folder, named after the package file without
                        // its extension, under the common base folder.
                        string dirPath = basePath + StringTable.GetString2(64546) + Path.GetFileNameWithoutExtension(packagePath);
                        bool bIsShouldUnpack = false;
                        string cacheName = "";
                        // With no folder there is nothing to reuse, so extraction is forced and
                        // cacheName stays empty until the hash is taken below.
                        if (!Directory.Exists(dirPath))
                        {
                            bIsShouldUnpack = true;

                        }
                        else
                        {
                            try
                            {
                                cacheName = FileHashHelper.GetMD5HashFromFile(packagePath);
                                // If hashing throws here, bIsShouldUnpack stays false and the
                                // existing folder is used as it is.
                                bIsShouldUnpack = GetItemfromCacheXml(hotKey, cacheName);
                            }
                            catch (SystemException ex)
                            {
                                Trace.WriteLine(ex.Message);
                            }
                        }
                        if (bIsShouldUnpack)
                        {
                            try
                            {
                                // The hash is computed here only when the folder was missing, so
                                // it is never taken twice.
                                if (cacheName == "")
                                {
                                    cacheName = FileHashHelper.GetMD5HashFromFile(packagePath);
                                }
                                // Clearing the folder first stops files left by an older package
                                // version from staying next to the new ones.
                                PathHelper.DirectoryDelete(dirPath, true);
                                PathHelper.DirectoryCreate(dirPath);
                            }
                            catch(SystemException ex)
                            {
                                Trace.WriteLine(ex.Message);
                            }
                            try
                            {
                                // The index is updated only after extraction succeeds, so a failed
                                // extraction is retried on the next load because the old hash or
                                // no hash stays recorded.
                                zf.ExtractAll(dirPath, ExtractExistingFileAction.OverwriteSilently);
                                if (cacheName != "")
                                {
                                    CreateCacheItemXml(hotKey, cacheName);
                                }
                            }
                            catch(SystemException ex)
                            {
                                Trace.WriteLine(ex.Message);
                            }
                        }
                        DirectoryInfo retDir = new DirectoryInfo(dirPath);
                        // The first file in the package folder is taken as the manifest; an empty
                        // folder throws here, the empty catch handles it, and all defaults stay.
                        FileInfo fileInfo = retDir.GetFiles()[0];
                        EncryptedXmlDocument doc = new EncryptedXmlDocument();
                        // Setting the resolver to null stops the loader from fetching external
                        // DTDs or entities referenced by the manifest.
                        doc.XmlResolver = null;
                        doc.Load(fileInfo.FullName);
                        // manifestPath is set before the unpack-folder check, so ResetJNodeElement
                        // can still edit the manifest even when no images are loaded.
                        manifestPath = fileInfo.FullName;
                        if (doc != null)
                        {
                            string unpackPath = Path.GetDirectoryName(fileInfo.FullName) + StringTable.GetString2(64546)
                                + Path.GetFileNameWithoutExtension(fileInfo.FullName);
                            // Image paths in the manifest are relative to a sibling folder named
                            // after the manifest file; without it every image would fail, so
                            // parsing stops and the defaults stay.
                            if (!Directory.Exists(unpackPath))
                            {
                                return;
                            }
                            // The settings root is the first child of the document element, not
                            // the document element itself, and it must be an element or the cast
                            // throws.
                            XmlElement root = (XmlElement)doc.DocumentElement.FirstChild;
                            string imgFile = SlideAnimator.CombinePath(unpackPath, root.HasAttribute(StringTable.GetString2(35044)) ? root.GetAttribute(StringTable.GetString2(35044)) : "");
                            if (File.Exists(imgFile))
                            {
                                previewImage = (Bitmap)Image.FromFile(imgFile);
                            }
                            foreach (XmlNode child in root.ChildNodes)
                            {
                                // Children of the root are matched by name; only two section names
                                // are read and any other child is ignored.
                                if (child.Name == StringTable.GetString2(134596))
                                {
                                    foreach (XmlNode taldeMexItem in child.ChildNodes)
                                    {
                                        XmlElement taldeMexItemElement = (XmlElement)taldeMexItem;
                                        string key = taldeMexItemElement.GetAttribute(StringTable.GetString2(65014));
                                        string groupName = taldeMexItemElement.GetAttribute(StringTable.GetString2(73210));
                                        // Example: two entries with key "x", the first with an
                                        // existing image and the second with none, leave the first
                                        // entry unchanged. A second entry that has an existing
                                        // image replaces only the image and keeps the first
                                        // entry's element name and label.
                                        if (taldeMexItemElement.HasAttribute(StringTable.GetString2(35044)))
                                        {
                                            string imgFilePath = SlideAnimator.CombinePath(unpackPath, taldeMexItemElement.GetAttribute(StringTable.GetString2(35044)));
                                            if (File.Exists(imgFilePath))
                                            {
                                                if (!skinItems.ContainsKey(key))
                                                {
                                                    skinItems.Add(key, new SkinItem(key, taldeMexItem.Name, groupName,
                                                        new Bitmap(imgFilePath)));
                                                }
                                                else
                                                {
                                                    skinItems[key].image = new Bitmap(imgFilePath);
                                                }
                                                // Skips the fallback below, which would otherwise
                                                // add an imageless entry for a key that now has one.
                                                continue;
                                            }
                                        }
                                        // Used when there is no image attribute or its file is
                                        // missing, so the key still exists, with a null image.
                                        if (!skinItems.ContainsKey(key))
                                        {
                                            skinItems.Add(key, new SkinItem(key, taldeMexItem.Name, groupName, null));
                                        }
                                    }
                                }
                                else if (child.Name == StringTable.GetString2(134610))
                                {
                                    foreach (XmlNode element in child.ChildNodes)
                                    {
                                        XmlElement xmlElement = (XmlElement)element;
                                        if ((xmlElement.Name == StringTable.GetString2(134618)) && xmlElement.HasAttribute(StringTable.GetString2(69896)))
                                        {
                                            // Convert.ToInt32 parses a decimal string; a
                                            // non-numeric value throws, and the empty catch then
                                            // skips every element after this one.
                                            int iColor = Convert.ToInt32(xmlElement.GetAttribute(StringTable.GetString2(69896)));
                                            accentColor = ColorMatcher.FromBgrHex(iColor);
                                        }
                                        else if ((xmlElement.Name == StringTable.GetString2(134642)) && xmlElement.HasAttribute(StringTable.GetString2(35044)) && xmlElement.HasAttribute(StringTable.GetString2(134670)))
                                        {
                                            // These three branches differ only in the element name
                                            // and the fields they fill: the plain image attribute
                                            // gives the normal bitmap and the second attribute
                                            // gives the active one.
                                            string imgPostMixedFile = SlideAnimator.CombinePath(unpackPath, xmlElement
                                                .GetAttribute(StringTable.GetString2(35044)));
                                            string imgPreMixedFile = SlideAnimator.CombinePath(unpackPath, xmlElement
                                                .GetAttribute(StringTable.GetString2(134670)));
                                            // Both files must exist, so a skin never ends up with
                                            // a custom normal image paired with the default active
                                            // one.
                                            if (File.Exists(imgPostMixedFile) && File.Exists(imgPreMixedFile))
                                            {
                                                navImage = (Bitmap)Image.FromFile(imgPostMixedFile);
                                                navImageActive = (Bitmap)Image.FromFile(imgPreMixedFile);
                                            }
                                        }
                                        else if ((xmlElement.Name == StringTable.GetString2(134688)) && xmlElement.HasAttribute(StringTable.GetString2(35044)) && xmlElement.HasAttribute(StringTable.GetString2(134670)))
                                        {
                                            string imgPostMixedFile = SlideAnimator.CombinePath(unpackPath, xmlElement
                                                .GetAttribute(StringTable.GetString2(35044)));
                                            string imgPreMixedFile = SlideAnimator.CombinePath(unpackPath, xmlElement
                                                .GetAttribute(StringTable.GetString2(134670)));
                                            if (File.Exists(imgPostMixedFile) && File.Exists(imgPreMixedFile))
                                            {
                                                toolbarImage = (Bitmap)Image.FromFile(imgPostMixedFile);
                                                toolbarImageActive = (Bitmap)Image.FromFile(imgPreMixedFile);
                                            }
                                        }
                                        else if ((xmlElement.Name == StringTable.GetString2(134714)) && xmlElement.HasAttribute(StringTable.GetString2(35044)) && xmlElement.HasAttribute(StringTable.GetString2(134670)))
                                        {
                                            string imgPostMixedFile = SlideAnimator.CombinePath(unpackPath, xmlElement
                                                .GetAttribute(StringTable.GetString2(35044)));
                                            string imgPreMixedFile = SlideAnimator.CombinePath(unpackPath, xmlElement
                                                .GetAttribute(StringTable.GetString2(134670)));
                                            if (File.Exists(imgPostMixedFile) && File.Exists(imgPreMixedFile))
                                            {
                                                tabImage = (Bitmap)Image.FromFile(imgPostMixedFile);
                                                tabImageActive = (Bitmap)Image.FromFile(imgPreMixedFile);
                                            }
                                        }
                                    }
                                }
                            }
                        }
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
        /// Adds an entry for hotKey to the first item section of the unpacked manifest and a
        /// matching placeholder to skinItems, so later lookups of that key succeed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetJNodeElement(string hotKey)
        {
            // This loads the unpacked manifest that LoadJson read and saves it back in place;
            // nothing is changed if no manifest was loaded.
            if (manifestPath == null)
            {
                return;
            }
            EncryptedXmlDocument doc = new EncryptedXmlDocument();
            doc.XmlResolver = null;
            doc.Load(manifestPath);

            if (doc != null)
            {
                // Uses the same first-child root as LoadJson, so both read and write the same
                // section.
                XmlElement root = (XmlElement)doc.DocumentElement.FirstChild;
                foreach (XmlNode child in root.ChildNodes)
                {
                    if (child.Name == StringTable.GetString2(134596))
                    {
                        // The new element carries only the key attribute; having no image
                        // attribute, it would load as an imageless item on the next LoadJson.
                        XmlElement taldeMexItem = doc.CreateElement(StringTable.GetString2(134766));
                        taldeMexItem.SetAttribute(StringTable.GetString2(65014), hotKey);
                        child.AppendChild(taldeMexItem);
                        // Guarding the add keeps a repeated reset for the same key from throwing
                        // on a duplicate dictionary key.
                        if (!skinItems.ContainsKey(hotKey))
                        {
                            skinItems.Add(hotKey, new SkinItem(hotKey, "", "", null));
                        }
                        // Saving happens inside the loop and the break stops after the first
                        // matching section, so at most one element is added per call.
                        doc.Save(manifestPath);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the stored item or null. With needreset set, a missing key is added through
        /// ResetJNodeElement, but this call still returns null; the next call for that key gets the
        /// placeholder, whose image is null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SkinItem GetSkinItem(string key, bool needreset = false)
        {
            if (skinItems.ContainsKey(key))
            {
                return skinItems[key];
            }
            else
            {
                if (needreset)
                {
                    ResetJNodeElement(key);
                }
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetSkinName()
        {
            return skinName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetSkinDescription()
        {
            return skinDescription;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Bitmap GetPreviewImage()
        {
            return previewImage;
        }

        /// <summary>
        /// 获取热词默认背景色
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Color GetAccentColor()
        {
            return accentColor;
        }

        /// <summary>
        /// The getters return the stored Bitmap instances themselves, so callers share them with
        /// this package.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Bitmap GetToolbarImage()
        {
            return toolbarImage;
        }
        /// <summary>
        /// The setters only swap the in-memory reference; the manifest and the files on disk are
        /// not changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetToolbarImage(Bitmap value)
        {
            toolbarImage = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Bitmap GetToolbarImageActive()
        {
            return toolbarImageActive;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetToolbarImageActive(Bitmap value)
        {
            toolbarImageActive = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Bitmap GetNavImage()
        {
            return navImage;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetNavImage(Bitmap value)
        {
            navImage = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Bitmap GetNavImageActive()
        {
            return navImageActive;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetNavImageActive(Bitmap value)
        {
            navImageActive = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Bitmap GetTabImage()
        {
            return tabImage;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetTabImage(Bitmap value)
        {
            tabImage = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Bitmap GetTabImageActive()
        {
            return tabImageActive;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetTabImageActive(Bitmap value)
        {
            tabImageActive = value;
        }

        /// <summary>
        /// Plain holder for one manifest item: elementName is the XML element's name and label
        /// comes from the item's group attribute.
        /// </summary>
        internal class SkinItem
        {
            public string entryKey;
            public string elementName;
            public string label;
            /// <summary>
            /// Public and mutable because LoadJson replaces it in place when a later manifest entry
            /// with the same key names an existing image; null means no image was found.
            /// </summary>
            public Bitmap image;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public SkinItem(string entryKey, string elementName, string label, Bitmap image)
            {
                this.entryKey = entryKey;
                this.elementName = elementName;
                this.label = label;
                this.image = image;
            }
        }
    }
}
