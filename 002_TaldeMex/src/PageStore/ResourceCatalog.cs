/*
 * Keeps a single catalog of page entries in an XML file whose path is read from the current user's
 * registry, and keeps each entry's referenced file in the directory that holds that XML file. The
 * static constructor builds the one instance, and the private constructor gives the
 * AnimationStoreBase base class its element names and XPaths from the string table. The base class
 * calls the protected overrides: OnShapeLoaded turns each element into a PageEntry and indexes its
 * Id by Category, OnShapeRemoving deletes the element's file, and AddShapeToArchive and
 * ImportShapeFile move files into and out of zip archives. The public Add and Update methods
 * re-read the XML file, edit the shapes node, save it, and then call InvalidateSection for the
 * Shapes section. The static helpers check path strings and turn built-in folder names into real
 * directories.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Ionic.Zip;
using SyvoMex;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using System.Drawing;

namespace PageStore
{
    /// <summary>
    /// The constructor is private and the shown code creates an instance only in the static
    /// constructor, so every caller shares the object returned by GetInstance.
    /// </summary>
    class ResourceCatalog : Office.ShapeXml.Base.AnimationStoreBase
    {
        /// <summary>
        /// 临时存放数据文件的目录
        /// </summary>
        string m_StreamingDataDir;

        private static ResourceCatalog s_Instance;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ResourceCatalog GetInstance()
        {
            // The runtime runs the static constructor before this first executes, so the value
            // returned is the instance built there.
            return s_Instance;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ResourceCatalog()
        {
            // FilePath comes from a value under HKEY_CURRENT_USER, with the key and value names
            // taken from the string table, so each Windows user has their own catalog file.
            RegistryAccess.RegistryHelper reg = RegistryAccess.RegistryHelper.GetInstance();
            this.FilePath = reg.ReadString(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(85336),
                Resources3.StringTable.GetString2(73550));
            try
            {
                // Creates the folder that will hold the catalog file. Any exception here, such as
                // from an invalid path, is swallowed so that the instance is still built and the
                // properties below are still set.
                FileInfo fp = new FileInfo(this.FilePath);
                SyvoMex.PathHelper.DirectoryCreate(fp.Directory.FullName);
            }
            catch
            {
            }
            // These properties configure the base class. SpareText is also used below as the
            // element name when AddFileEntry and AddImageEntry create new entries.
            this.RootElementName = Resources3.StringTable.GetString2(85474)
            ;
            this.GroupsXPath = Resources3.StringTable.GetString2(85508)
            ;
            this.GroupsElementName = Resources3.StringTable.GetString2(73686)
            ;
            this.GroupElementName = Resources3.StringTable.GetString2(85564)
            ;
            this.ShapesXPath = Resources3.StringTable.GetString2(85586)
            ;
            this.ShapesElementName = Resources3.StringTable.GetString2(85640)
            ;
            this.SpareText = Resources3.StringTable.GetString2(85660)
            ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static ResourceCatalog()
        {
            // Runs once, before the first use of the type, so the registry read and the folder
            // creation happen at that moment.
            s_Instance = new ResourceCatalog();
        }

        /// <summary>
        /// Delete the file of a removed node
        /// </summary>
        /// <param name="pChildNode"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnShapeRemoving(XmlElement pChildNode)
        {
            //Delete file
            string root = GetDataDirectory();
            // The full path is the data directory combined with the element's file attribute. When
            // the attribute is missing, an empty name is combined instead.
            string fp = SlideAnimation.SlideAnimator.CombinePath(root, pChildNode.HasAttribute(Resources3.StringTable.GetString2(35044)
                ) ? pChildNode.GetAttribute(Resources3.StringTable.GetString2(35044)
                ) : "");
            // Delete errors, such as a locked file, are ignored here. The existence check that
            // follows handles a file that could not be deleted.
            try
            {
                if (File.Exists(fp))
                {
                    File.Delete(fp);
                }
            }
            catch
            {
            }
            // If the file survived the delete attempt, its path is handed to
            // AnimationTempLog.AddEntry instead of raising an error.
            if (File.Exists(fp))
            {
                AnimationTempFiles.AnimationTempLog.GetInstance().AddEntry(fp);
            }

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnShapeLoaded(XmlNode pNode)
        {
            // This call sits outside the try block, so a failure to resolve the data directory
            // reaches the caller rather than being swallowed.
            string root = GetDataDirectory();
            try
            {
                // If pNode is not an element, the cast yields null and the next GetAttribute
                // throws. The empty catch then skips the node without adding anything.
                XmlElement pChildElement = pNode as XmlElement;
                ItemModels.PageEntry SDic = new ItemModels.PageEntry();


                // XmlElement.GetAttribute returns an empty string, not null, for a missing
                // attribute, so Id, Title and Description are never null.
                SDic.Id = pChildElement.GetAttribute(Resources3.StringTable.GetString2(65014));
                SDic.Title = pChildElement.GetAttribute(Resources3.StringTable.GetString2(73210));
                SDic.Description = pChildElement.GetAttribute(Resources3.StringTable.GetString2(73288));

                //file name
                if (pChildElement.HasAttribute(Resources3.StringTable.GetString2(35044)))
                {
                    // A value that already names an existing file, checked relative to the working
                    // directory when the value is relative, is used as it is. Otherwise the data
                    // directory and a separator from the table are prefixed, so a stored "123.png"
                    // becomes root + separator + "123.png".
                    if (File.Exists(pChildElement.GetAttribute(Resources3.StringTable.GetString2(35044))))
                    {
                        SDic.Subtitle = pChildElement.GetAttribute(Resources3.StringTable.GetString2(35044));
                    }
                    else
                    {
                        SDic.Subtitle = root + Resources3.StringTable.GetString2(85672)
                        + pChildElement.GetAttribute(Resources3.StringTable.GetString2(35044)
                        );
                    }
                }
                else
                {
                    SDic.Subtitle =
                        "";
                }

                // enable
                SDic.Enabled = Convert.ToBoolean(pChildElement.GetAttribute(Resources3.StringTable.GetString2(85692)));
                SDic.Source = pChildElement.GetAttribute(Resources3.StringTable.GetString2(38350));
                SDic.Category = pChildElement.GetAttribute(Resources3.StringTable.GetString2(73248));

                //Set timing if the attribute exists
                if (pChildElement.HasAttribute(Resources3.StringTable.GetString2(73222)))
                {
                    // The timing object is attached only when its attribute exists. A value that
                    // is not an integer makes Convert.ToInt32 throw, which skips the whole entry.
                    Office.ShapeXml.Base.AnimationStoreBase.EffectTiming sClpObj = new
                        Office.ShapeXml.Base.AnimationStoreBase.EffectTiming();

                    sClpObj.Flags =
                        Convert.ToInt32(pChildElement.GetAttribute(
                        Resources3.StringTable.GetString2(73222)
                        ));

                    SDic.Schedule = sClpObj;
                }

                if (pChildElement.HasAttribute(Resources3.StringTable.GetString2(73262)
                    ))
                {
                    SDic.Icon = pChildElement.GetAttribute(Resources3.StringTable.GetString2(73262)
                        );
                }

                //Add to List
                Shapes.Add(SDic);

                //Add Category
                if (!GroupShapeIds.ContainsKey(SDic.Category))
                {
                    // The first entry seen in a category creates that category's Id list.
                    GroupShapeIds.Add(SDic.Category, new List<string>());
                }
                //Add ID
                if (GroupShapeIds[SDic.Category].IndexOf(SDic.Id) == -1)
                {
                    // Ids are kept unique within each category. Two entries with the same Id and
                    // Category both go into Shapes, but only one Id is listed in GroupShapeIds.
                    GroupShapeIds[SDic.Category].Add(SDic.Id);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 添加文件到压缩包
        /// </summary>
        /// <param name="pNode"></param>
        /// <param name="pZip"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void AddShapeToArchive(XmlElement pNode, ZipFile pZip)
        {
            // The folder entry is added to the archive only if it is not already there, so later
            // calls reuse it rather than trying to add the same entry again.
            string dir = Resources3.StringTable.GetString2(73906)
                 ;
            //Add Dir
            if (!pZip.ContainsEntry(dir))
            {
                pZip.AddDirectoryByName(dir);
            }

            //Add File
            if (pNode.HasAttribute(Resources3.StringTable.GetString2(35044)
                ))
            {
                // The path is built from the data directory, a table separator and the file
                // attribute. A file that does not exist is silently left out, and AddFile places
                // the file under dir inside the archive.
                string fn = GetDataDirectory() + Resources3.StringTable.GetString2(74426)
                     + pNode.GetAttribute(Resources3.StringTable.GetString2(35044)
                     );
                if (File.Exists(fn))
                {
                    pZip.AddFile(fn, dir);
                }
            }
        }


        /// <summary>
        /// 导入文件
        /// </summary>
        /// <param name="pChildNode"></param>
        /// <param name="url"></param>
        /// <param name="saveDir"></param>
        /// <param name="SaveDirIdx"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override HRESULT ImportShapeFile(ref XmlElement pChildNode, string url, string saveDir, int SaveDirIdx = 0)
        {
            // Delegates to the base class's CopyReferencedFile. It passes saveDir and the data
            // directory, each with the same table suffix appended, the attribute key used
            // elsewhere for the entry's file, and SaveDirIdx unchanged.
            return CopyReferencedFile(ref pChildNode, url, saveDir + Resources3.StringTable.GetString2(73922)
                ,
                GetDataDirectory() + Resources3.StringTable.GetString2(73922)
                , Resources3.StringTable.GetString2(35044)
                , SaveDirIdx);
        }

        /// <summary>
        /// 判断本地网络路径
        /// </summary>
        /// <param name="lpzResource"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsRegexMatch(string lpzResource)
        {
            // A new Regex is built on every call. Match succeeds on a hit anywhere in the input
            // unless the pattern is anchored, and a null input makes Match throw
            // ArgumentNullException.
            string pattern = Resources3.StringTable.GetString2(85706)
                ;
            Regex reg = new Regex(pattern);

            return reg.Match(lpzResource).Success;
        }


        /// <summary>
        /// 判断是否为内置文件夹
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsSpecialFolderName(string strPath)
        {
            // Compares the upper-cased input with seven table strings. A table string can match
            // only if it is itself upper case, and a null input throws NullReferenceException.
            return strPath.ToUpper() == Resources3.StringTable.GetString2(86564)
                || strPath.ToUpper() ==
                Resources3.StringTable.GetString2(86586)
                ||
                strPath.ToUpper() == Resources3.StringTable.GetString2(86598)
                ||
                strPath.ToUpper() == Resources3.StringTable.GetString2(86614)
                ||
                strPath.ToUpper() == Resources3.StringTable.GetString2(86636)
                ||
                strPath.ToUpper() == Resources3.StringTable.GetString2(86650)
                ||
                strPath.ToUpper() == Resources3.StringTable.GetString2(86668)
                ;
        }

        /// <summary>
        /// 变换内置文件夹路径转成绝对路径
        /// </summary>
        /// <param name="strPath"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string ResolveSpecialFolder(string strPath)
        {
            // Any path that is not one of the seven built-in names is returned unchanged.
            if (!IsSpecialFolderName(strPath))
            {
                return strPath;
            }
            if (strPath.ToUpper() == Resources3.StringTable.GetString2(86564)
                )
            {
                // This name maps to the configuration folder reported by PowerPointHelpers.
                return PowerPointTools2.PowerPointHelpers.GetInstance().GetConfigPath();
            }
            if (strPath.ToUpper() == Resources3.StringTable.GetString2(86586)
                )
            {
                // Path.GetTempPath returns a path with a trailing backslash, while the
                // Environment.GetFolderPath results below come back without one. Callers that join
                // more segments onto the result must allow for both forms.
                return System.IO.Path.GetTempPath();
            }
            if (strPath.ToUpper() == Resources3.StringTable.GetString2(86614)
                )
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.Recent);
            }
            if (strPath.ToUpper() == Resources3.StringTable.GetString2(86598)
                )
            {
                // Maps to the user profile folder with a fixed table suffix appended.
                return Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) +
                Resources3.StringTable.GetString2(86696)
                ;
            }
            if (strPath.ToUpper() == Resources3.StringTable.GetString2(86636)
                )
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
            }
            if (strPath.ToUpper() == Resources3.StringTable.GetString2(86650)
                )
            {
                // The common and the local application data folders get the same suffix, so the
                // two names resolve to parallel folders, one shared by all users and one per user.
                return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                Resources3.StringTable.GetString2(86720)
                ;
            }
            if (strPath.ToUpper() == Resources3.StringTable.GetString2(86668)
                )
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) +
                Resources3.StringTable.GetString2(86720)
                ;
            }
            return strPath;
        }

        /// <summary>
        /// 判断是否能运行
        /// </summary>
        /// <param name="lpzResource"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsValidPath(string lpzResource)
        {
            try
            {
                // Inputs that start with the table prefix are checked only for format, by two
                // regexes, and not for existence. All other inputs must be a built-in folder name
                // or an existing file or directory.
                if (lpzResource.ToUpper().StartsWith(Resources3.StringTable.GetString2(86748)
                    ))
                {
                    Regex reg = new Regex(Resources3.StringTable.GetString2(86758)
                        );
                    Match m = reg.Match(lpzResource);
                    if (!m.Success)
                        return false; ; //格式非法                

                    string fileName = System.IO.Path.GetFileName(lpzResource);
                    string drive = System.IO.Path.GetPathRoot(lpzResource);

                    // The second pattern is applied only to the file-name part of the path, not to
                    // the whole string.
                    reg = new Regex(Resources3.StringTable.GetString2(86838)
                        );
                    m = reg.Match(fileName);
                    if (!m.Success)
                        return false; //文件名字中有非法字符

                }
                else
                {
                    // Built-in folder names are accepted without checking the disk.
                    if (IsSpecialFolderName(lpzResource))
                        return true; //内置文件夹

                    return (File.Exists(lpzResource) || Directory.Exists(lpzResource));
                }
            }
            catch
            {
                // Any exception, including a null input or characters that the Path methods
                // reject, results in false rather than an error.
                return false;
            }
            // Reached only from the prefixed branch after both regex checks have passed.
            return true;
        }


        /// <summary>
        /// 判断是否网络地址
        /// </summary>
        /// <param name="lpzResource"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsAcceptablePath(string lpzResource)
        {
            // IsValidPath runs first and catches its own exceptions. A null input therefore
            // returns false there and goes on to IsRegexMatch, which throws.
            return IsValidPath(lpzResource) || IsRegexMatch(lpzResource);
        }

        /// <summary>
        /// 临时数据文件所在的目录
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetDataDirectory()
        {
            // Computed once from FilePath and then reused on later calls.
            if (m_StreamingDataDir != null)
            {
                return m_StreamingDataDir;
            }
            // The FileInfo constructor throws on an invalid path, and no exception is caught here.
            FileInfo fi = new FileInfo(this.FilePath);
            m_StreamingDataDir = fi.Directory.FullName;
            return m_StreamingDataDir;

        }

        /// <summary>
        /// The folder under the data directory that AddFileEntry copies the entries' pictures into.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetImageFolder()
        {
            // Appends the same table suffix that the Add and Update methods pass to
            // DirectoryCreate.
            return GetDataDirectory() + Resources3.StringTable.GetString2(86890);
        }

        /// <summary>
        /// 添加新的文件
        /// </summary>
        /// <param name="sName"></param>
        /// <param name="sCatalog"></param>
        /// <param name="id"></param>
        /// <param name="sURLPath"></param>
        /// <param name="lpzPath"></param>
        /// <param name="bEnable"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HRESULT AddFileEntry(string sName, string sCatalog,
            string id, string sURLPath, string lpzPath, bool bEnable)
        {
            // Each public edit reads the catalog from disk, changes the document and writes it
            // back whole, rather than editing the entries the base class has already loaded.
            XmlDom.EncryptedXmlDocument a = new XmlDom.EncryptedXmlDocument();
            a.Load(FilePath);
            if (a == null)
            {
                return HRESULT.S_FAILED;
            }
            XmlNode ss = a.SelectSingleNode(ShapesXPath);

            XmlElement ujy = (XmlElement)a.CreateElement(SpareText);
            // The new entry's Id is the current DateTime.Ticks written as a decimal string. The
            // caller's id does not become the Id; it is written to a separate attribute further
            // down.
            string okok = DateTime.Now.Ticks.ToString();
            ujy.SetAttribute(Resources3.StringTable.GetString2(65014), okok);//媒体ID
            ujy.SetAttribute(Resources3.StringTable.GetString2(73210), sName);
            ujy.SetAttribute(Resources3.StringTable.GetString2(73248), sCatalog);
            // sURLPath is stored in the attribute that OnShapeLoaded reads into Description.
            ujy.SetAttribute(Resources3.StringTable.GetString2(73288), sURLPath);

            // An existing source file is copied into the data directory as Id plus its original
            // extension, overwriting any file of that name. For example, "pic.png" with Id "123"
            // becomes root + separator + "123.png", and only "123.png" is stored in the attribute.
            if (File.Exists(lpzPath))
            {
                FileInfo pFileInfo = new FileInfo(lpzPath);
                string pDir = GetDataDirectory();
                PathHelper.DirectoryCreate(pDir + Resources3.StringTable.GetString2(86890)
                    );
                string dest = pDir + Resources3.StringTable.GetString2(85672)
                    + okok + pFileInfo.Extension;
                // This check skips the copy when the source already is the destination, which
                // File.Copy would otherwise attempt onto itself.
                if (lpzPath != dest)
                    File.Copy(lpzPath, dest, true);
                lpzPath = dest;
                ujy.SetAttribute(Resources3.StringTable.GetString2(35044)
                    , new FileInfo(lpzPath).Name);
            }
            else
            {
                ujy.SetAttribute(Resources3.StringTable.GetString2(35044)
                    , ""); //文件名
            }
            // bool.ToString writes "True" or "False", which Convert.ToBoolean in OnShapeLoaded
            // reads back.
            ujy.SetAttribute(Resources3.StringTable.GetString2(85692)
                , bEnable.ToString()); //是否启用
            ujy.SetAttribute(Resources3.StringTable.GetString2(38350)
                , id);

            // If ShapesXPath matches no node, ss is null and this line throws
            // NullReferenceException, which this method does not catch.
            ss.AppendChild(ujy);


            a.Save(FilePath);

            // Called only after the file has been saved, so the Shapes section is invalidated
            // against the file as it now stands.
            this.InvalidateSection(Office.ShapeXml.Base.AnimationStoreBase.StoreSection.Shapes);
            return HRESULT.S_OK;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="id"></param>
        /// <param name="sName"></param>
        /// <param name="pcatalog"></param>
        /// <param name="ncatalog"></param>
        /// <param name="sURLPath"></param>
        /// <param name="lpzPath"></param>
        /// <param name="bEnable"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HRESULT UpdateFileEntry(string id, string sName, string pcatalog,
            string ncatalog, string sURLPath, string lpzPath, bool bEnable)
        {
            // Follows the same load, edit and save pattern as AddFileEntry, but looks up an
            // existing entry by id.
            XmlDom.EncryptedXmlDocument a = new XmlDom.EncryptedXmlDocument();
            a.Load(FilePath);
            if (a != null)
            {
                XmlNode ss = a.SelectSingleNode(ShapesXPath);
                // FindChildElement is given the Id attribute key and id. A null result returns
                // S_FAILED before anything is saved.
                XmlElement jjk = FindChildElement(ss, Resources3.StringTable.GetString2(65014)
                    , id);
                if (jjk == null)
                {
                    return HRESULT.S_FAILED;
                }

                jjk.SetAttribute(Resources3.StringTable.GetString2(73210)
                    , sName);
                // pcatalog goes to the attribute that OnShapeLoaded reads as Category. ncatalog is
                // written further down to the attribute it reads as Source.
                jjk.SetAttribute(Resources3.StringTable.GetString2(73248)
                   , pcatalog); //PreCatalog
                jjk.SetAttribute(Resources3.StringTable.GetString2(73288)
                    , sURLPath);

                // The copy is named after the existing id, so a new file with the same extension
                // overwrites the earlier copy. A file with a different extension produces a second
                // file, and the earlier one is left on disk.
                if (File.Exists(lpzPath))
                {
                    FileInfo pFileInfo = new FileInfo(lpzPath);
                    string pDir = GetDataDirectory();
                    PathHelper.DirectoryCreate(pDir + Resources3.StringTable.GetString2(86890)
                        );
                    string dest = pDir + Resources3.StringTable.GetString2(85672)
                        + id + pFileInfo.Extension;
                    if (lpzPath != dest)
                        File.Copy(lpzPath, dest, true);
                    lpzPath = dest;
                }
                // If lpzPath does not exist, this check fails and the file attribute keeps its
                // previous value, so the entry keeps its old file.
                if (File.Exists(lpzPath))
                {
                    jjk.SetAttribute(Resources3.StringTable.GetString2(35044)
                        , new FileInfo(lpzPath).Name); //文件名
                }
                jjk.SetAttribute(Resources3.StringTable.GetString2(85692)
                    , bEnable.ToString()); //是否启用
                jjk.SetAttribute(Resources3.StringTable.GetString2(38350)
                    , ncatalog);
                // Appending an element that is already in the tree moves it, so the updated entry
                // becomes the last child of the shapes node in the saved file.
                ss.AppendChild(jjk);

                //Save Dom
                a.Save(FilePath);
                this.InvalidateSection(Office.ShapeXml.Base.AnimationStoreBase.StoreSection.Shapes);
                return HRESULT.S_OK;
            }
            return HRESULT.S_FAILED;
        }

        /// <summary>
        /// 添加新的图片
        /// </summary>
        /// <param name="sName"></param>
        /// <param name="sCatalog"></param>
        /// <param name="id"></param>
        /// <param name="sURLPath"></param>
        /// <param name="image"></param>
        /// <param name="bEnable"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HRESULT AddImageEntry(string sName, string sCatalog, string
            id, string sURLPath, Image image, bool bEnable)
        {
            // Builds a new entry in the same way as AddFileEntry, but derives the stored file name
            // from the image's format and does not copy a file from a path.
            XmlDom.EncryptedXmlDocument a = new XmlDom.EncryptedXmlDocument();
            a.Load(FilePath);
            if (a != null)
            {
                XmlNode ss = a.SelectSingleNode(ShapesXPath);
                XmlElement ujy = (XmlElement)a.CreateElement(SpareText);
                string okok = DateTime.Now.Ticks.ToString();
                ujy.SetAttribute(Resources3.StringTable.GetString2(65014)
                    , okok); //媒体ID
                ujy.SetAttribute(Resources3.StringTable.GetString2(73210)
                    , sName);
                ujy.SetAttribute(Resources3.StringTable.GetString2(73248)
                    , sCatalog);
                ujy.SetAttribute(Resources3.StringTable.GetString2(73288)
                    , sURLPath);

                string pDir = GetDataDirectory();
                PathHelper.DirectoryCreate(pDir + Resources3.StringTable.GetString2(86890)
                    );
                // The stored file name is the new Id plus one of two table suffixes.
                // RawFormat.Equals compares format GUIDs, so a GIF gets the first suffix and every
                // other format gets the second.
                string ext = okok;
                if (image.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Gif))
                {
                    ext += Resources3.StringTable.GetString2(86908)
                        ;
                }
                else
                {
                    ext += Resources3.StringTable.GetString2(58226)
                        ;
                }
                ujy.SetAttribute(Resources3.StringTable.GetString2(35044)
                    , ext); //文件名
                ujy.SetAttribute(Resources3.StringTable.GetString2(85692)
                    , bEnable.ToString()); //是否启用
                ujy.SetAttribute(Resources3.StringTable.GetString2(38350)
                    , id);

                // The entry is added as the last child of the shapes node, then the file is saved
                // and the Shapes section invalidated, in the same order as in AddFileEntry.
                ss.AppendChild(ujy);
                a.Save(FilePath);
                this.InvalidateSection(Office.ShapeXml.Base.AnimationStoreBase.StoreSection.Shapes);
                return HRESULT.S_OK;
            }
            return HRESULT.S_FAILED;
        }
    }
}
