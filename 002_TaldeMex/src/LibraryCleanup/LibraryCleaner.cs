/*
 * Removes cached files and folders that no entry in the matching in-memory library store refers
 * to, and can report whether those folders are already in that state. For each library type,
 * GetLibraryStore picks the store singleton, CollectUsedLibraries turns its entries into a list of
 * keys (entry Ids or file names taken from Subtitle), and the delete or check helpers compare file
 * names or folder names in one folder against that list. CleanLibraryFolders runs the deletions
 * with errors swallowed, and AreLibrariesClean runs matching read-only checks over the same
 * folders. One instance exists, reached through GetInstance, and its timer is switched off at the
 * end of each cleaning pass.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace LibraryCleanup
{
    /// <summary>
    /// 后台清理缓存库文件夹里的文件
    /// </summary>
    internal class LibraryCleaner
    {
        /// <summary>
        /// 模块实例
        /// </summary>
        static LibraryCleaner _Instance = new LibraryCleaner();
        /// <summary>
        /// 获取模块实例
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LibraryCleaner GetInstance() { return _Instance; }

        /// <summary>
        /// Private, so the static field holds the only instance; it is built on first use of the
        /// class and only creates the timer, which a System.Timers.Timer leaves disabled until
        /// enabled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private LibraryCleaner()
        {
            // AutoReset defaults to true, so once enabled this timer would fire every second;
            // CleanLibraryFolders setting Enabled to false after its pass is what limits it to one
            // run.
            m_Timer = new System.Timers.Timer(1000);//只清理一次，不隔一段时间清理一次
        }
        /// <summary>
        /// 清理用的定时器
        /// </summary>
        System.Timers.Timer m_Timer;        
        /// <summary>
        /// When raised by a System.Timers.Timer without a synchronizing object, this runs on a
        /// thread-pool thread, so the whole cleaning pass runs off the caller's thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            CleanLibraryFolders();            
        }

        /// <summary>
        /// 清理没用的包 
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteUnusedFiles(List<string> usedLibs, string dirPath, bool recursion = false)
        {
            // A missing folder is not an error: nothing is deleted and no exception is raised.
            DirectoryInfo di = new DirectoryInfo(dirPath);
            if (di.Exists)
            {
                FileInfo[] fis = di.GetFiles();
                // A file is kept only if its name without extension is in usedLibs; e.g. with
                // usedLibs {"a1"}, a1.xml and a1.png stay and b2.xml is deleted. Matching is
                // case-sensitive because List.Contains uses ordinal string equality.
                for (int i = fis.Length - 1; i >= 0; i--)
                {
                    string libName = Path.GetFileNameWithoutExtension(fis[i].FullName);

                    if (!usedLibs.Contains(libName))
                    {
                        // A file that cannot be deleted, such as a locked or read-only one, stays
                        // in place and the loop goes on with the rest.
                        try
                        {
                            File.Delete(fis[i].FullName);
                        }
                        catch (System.SystemException)
                        {
                        }
                    }
                }
                // With recursion set, every subdirectory is removed with its contents whatever its
                // name; usedLibs protects only files directly inside dirPath.
                if (recursion)
                {
                    DirectoryInfo[] dirs = di.GetDirectories();
                    for (int i = dirs.Length - 1; i >= 0; i--)
                    {
                        // Failures are ignored so that one folder that cannot be removed does not
                        // stop the others.
                        try
                        {
                            SyvoMex.PathHelper.DirectoryDelete(dirs[i].FullName, true);
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 清理没有用的文件夹和文件
        /// </summary>
        /// <param name="usedLibs"></param>
        /// <param name="dirPath"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteUnusedDirectories(List<string> usedLibs, string dirPath, bool needDelDir = true)
        {
            DirectoryInfo di = new DirectoryInfo(dirPath);
            if (di.Exists)
            {
                // With needDelDir set, every file directly in dirPath is deleted regardless of
                // usedLibs; only subfolders can be kept.
                if (needDelDir)
                {
                    FileInfo[] fis = di.GetFiles();
                    for (int i = fis.Length - 1; i >= 0; i--)
                    {
                        try
                        {
                            File.Delete(fis[i].FullName);
                        }
                        catch
                        {
                        }
                    }
                }

                DirectoryInfo[] dirs = di.GetDirectories();
                for (int i = dirs.Length - 1; i >= 0; i--)
                {
                    // Subfolders are matched by their whole name, extension included, against
                    // usedLibs; e.g. with usedLibs {"a1"}, folder a1 stays and folder a1.bak is
                    // removed.
                    if (!usedLibs.Contains(dirs[i].Name))
                    {
                        try
                        {
                            SyvoMex.PathHelper.DirectoryDelete(dirs[i].FullName, true);
                        }
                        catch
                        {
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Maps a library type to the singleton store that lists its entries; a type not handled in
        /// this chain gives null, and the caller then gets an empty key list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Office.ShapeXml.Base.AnimationStoreBase GetLibraryStore(SyvoMex.LibType libType)
        {
            Office.ShapeXml.Base.AnimationStoreBase libDoc = null;
            if (libType == SyvoMex.LibType.Lib_ShapeLib)
            {
                libDoc = Services2.ShapeLibrary.GetInstance();
            }
            else if (libType == SyvoMex.LibType.Lib_ShapeColorLib)
            {
                libDoc = App.ColorSwatches.SwatchArchive.GetInstance();
            }
            else if (libType == SyvoMex.LibType.Lib_ShapeStyleLib)
            {
                libDoc = ConfigurationLoading.ShapeXmlExporter.GetInstance();
            }
            else if (libType == SyvoMex.LibType.Lib_PathLib)
            {
                libDoc = PowerPointAnimation.AnimationConfig.GetInstance();
            }
            else if (libType == SyvoMex.LibType.Lib_AnimLib)
            {
                libDoc = App.Animations.AnimationXmlStore.Instance();
            }
            else if (libType == SyvoMex.LibType.Lib_GroupAnimLib)
            {
                libDoc = AnimationPersistence.XmlAnimationStore.GetInstance();
            }
            else if (libType == SyvoMex.LibType.Lib_TextAnimLib)
            {
                libDoc = AnimationPresets.EffectPresetStore.GetInstance();
            }
            else if (libType == SyvoMex.LibType.Lib_AnimSetLib)
            {
                libDoc = ConfigPatcher.ComponentInstaller.GetInstance();
            }
            else if (libType == SyvoMex.LibType.Lib_DocLib)
            {
                libDoc = Settings3.CacheSettings.GetInstance();
            }
            else if (libType == SyvoMex.LibType.Lib_LinkLib)
            {
                libDoc = PageStore.ResourceCatalog.GetInstance();
            }
            return libDoc;
        }

        /// <summary>
        /// The list is cleared first, so a caller can reuse one list across library types and
        /// afterwards holds only this type's keys.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CollectUsedLibraries(ref List<string> result, SyvoMex.LibType libType, bool getId = false)
        {
            result.Clear();
            Office.ShapeXml.Base.AnimationStoreBase libDoc = GetLibraryStore(libType);
            if (libDoc != null)
            {
                int count = libDoc.GetShapeCount();
                for (int i = 0; i < count; i++)
                {
                    ItemModels.PageEntry shapeInfo = libDoc.GetShapeAt(i);
                    // With getId, entries whose Subtitle is null or empty are skipped, so such
                    // entries protect no file.
                    if (getId)
                    {
                        if (string.IsNullOrEmpty(shapeInfo.Subtitle))
                        {
                            continue;
                        }
                    }
                    if (getId)
                    {
                        // Duplicates are skipped by exact equality of the extracted key, so the
                        // order of items in the store does not decide which keys land in the list.
                        // Only the file name without folder or extension is kept, because
                        // DeleteUnusedFiles compares against GetFileNameWithoutExtension of
                        // each cached file.
                        string id_ = Path.GetFileNameWithoutExtension(shapeInfo.Subtitle);
                        // e.g. a Subtitle of dir/abc.png gives the key abc, which keeps both
                        // abc.png and abc.xml in the cached folder.
                        if (!result.Contains(id_))
                        {
                            result.Add(id_);
                        }
                    }
                    else
                    {
                        // Without getId the raw entry Id is the key and is compared as-is to file
                        // names without extension or to folder names; Find returns null when no
                        // element matches, which is what lets a new Id in.
                        if (result.Find(delegate(string id) { return id == shapeInfo.Id; }) == null)
                        {
                            //使用uid把已经删除的对象筛选出来。
                            result.Add(shapeInfo.Id);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 开始清理所有缓存库
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CleanLibraryFolders()
        {
            // Any exception, including one from GetFiles or from a store call, ends the pass at
            // that point, and the later library types are not cleaned in this run.
            try
            {
                // One list is reused for every library type; CollectUsedLibraries clears it before
                // each fill.
                List<string> usedLibs = new List<string>();
                CollectUsedLibraries(ref usedLibs, SyvoMex.LibType.Lib_ShapeLib);
                // A folder is touched only when its list has at least one key; an empty list, from
                // a null store or a store without usable entries, would make every file look
                // unused and empty the folder.
                if (usedLibs.Count >= 1)
                {
                    string path = Services2.ShapeLibrary.GetInstance().ShapesLibDictionaryPath;
                    DeleteUnusedFiles(usedLibs, path);
                    // The shape keys guard three places: the store's folder, one subfolder of it,
                    // and another subfolder whose loose files are all deleted and whose child
                    // folders stay only when named after a used Id.
                    DeleteUnusedFiles(usedLibs, path + Resources3.StringTable.GetString2(73922));
                    DeleteUnusedDirectories(usedLibs, path + Resources3.StringTable.GetString2(68532), true);
                }

                CollectUsedLibraries(ref usedLibs, SyvoMex.LibType.Lib_ShapeColorLib, true);
                if (usedLibs.Count >= 1)
                {
                    // For the colour and style libraries the keys are Subtitle file names and
                    // recursion is on, so every subfolder under these paths is removed.
                    DeleteUnusedFiles(usedLibs, App.ColorSwatches.SwatchArchive.GetInstance().GetFileDirectory() + Resources3.StringTable.GetString2(73922), true);
                }

                CollectUsedLibraries(ref usedLibs, SyvoMex.LibType.Lib_ShapeStyleLib, true);
                if (usedLibs.Count >= 1)
                {
                    DeleteUnusedFiles(usedLibs, ConfigurationLoading.ShapeXmlExporter.GetInstance().GetFileDirectory() + Resources3.StringTable.GetString2(73922), true);
                }

                CollectUsedLibraries(ref usedLibs, SyvoMex.LibType.Lib_AnimLib);
                if (usedLibs.Count >= 1)
                {
                    DeleteUnusedFiles(usedLibs, App.Animations.AnimationXmlStore.Instance().GetFileDirectory() + Resources3.StringTable.GetString2(83114), true);
                }

                CollectUsedLibraries(ref usedLibs, SyvoMex.LibType.Lib_PathLib, true);
                if (usedLibs.Count >= 1)
                {
                    DeleteUnusedFiles(usedLibs, PowerPointAnimation.AnimationConfig.GetInstance().GetFileDirectory() + Resources3.StringTable.GetString2(73922), true);
                }

                CollectUsedLibraries(ref usedLibs, SyvoMex.LibType.Lib_TextAnimLib);
                if (usedLibs.Count >= 1)
                {
                    DeleteUnusedFiles(usedLibs, AnimationPresets.EffectPresetStore.GetInstance().GetFileDirectory() + Resources3.StringTable.GetString2(128408), true);
                }

                CollectUsedLibraries(ref usedLibs, SyvoMex.LibType.Lib_AnimSetLib, false);
                if (usedLibs.Count >= 1)
                {
                    // AnimSet is cleaned in two steps: the first folder is matched against entry
                    // Ids, then the list is refilled with Subtitle file names for a second folder.
                    DeleteUnusedFiles(usedLibs, ConfigPatcher.ComponentInstaller.GetInstance().GetFileDirectory() + Resources3.StringTable.GetString2(84382));//AnimSet

                    // The refilled list has no count check of its own, so if no AnimSet entry has
                    // a Subtitle, every file in the second folder counts as unused; recursion is
                    // off there, so its subfolders stay.
                    CollectUsedLibraries(ref usedLibs, SyvoMex.LibType.Lib_AnimSetLib, true);
                    DeleteUnusedFiles(usedLibs, ConfigPatcher.ComponentInstaller.GetInstance().GetFileDirectory() + Resources3.StringTable.GetString2(128432), false);//AnimSet shp            
                }

                CollectUsedLibraries(ref usedLibs, SyvoMex.LibType.Lib_GroupAnimLib);
                if (usedLibs.Count >= 1)
                {
                    // Group animation keys come from XmlAnimationStore, while the folder path is
                    // built on AnimationXmlStore's directory, the same base the plain animation
                    // library uses.
                    DeleteUnusedFiles(usedLibs, App.Animations.AnimationXmlStore.Instance().GetFileDirectory() + Resources3.StringTable.GetString2(128460), true);
                }

                CollectUsedLibraries(ref usedLibs, SyvoMex.LibType.Lib_LinkLib, true);
                if (usedLibs.Count >= 1)
                {
                    // Recursion is off, so subfolders under the link library folder are kept.
                    DeleteUnusedFiles(usedLibs, PageStore.ResourceCatalog.GetInstance().GetFileDirectory() + Resources3.StringTable.GetString2(86890), false);
                }
            }
            catch
            {
            }
            // Runs after both success and a swallowed failure, so a pass started by the timer
            // stops it either way.
            m_Timer.Enabled = false;
        }

        /// <summary>
        /// 验证缓存库是否已经干净
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AreLibrariesClean()
        {
            // Starts true and each check is folded in with &=, which evaluates its right side
            // every time, so all folders are checked even after one reports unclean.
            bool should = true;
            try
            {
                List<string> usedLibs = new List<string>();
                // Unlike CleanLibraryFolders there is no empty-list guard, so a store with no keys
                // makes any file present in its folders report as not clean.
                CollectUsedLibraries(ref usedLibs, SyvoMex.LibType.Lib_ShapeLib);
                {
                    string path = Services2.ShapeLibrary.GetInstance().ShapesLibDictionaryPath;
                    should &= IsFolderClean(usedLibs, path);
                    should &= IsFolderClean(usedLibs, path + Resources3.StringTable.GetString2(73922));
                    should &= IsDirectoryTreeClean(usedLibs, path + Resources3.StringTable.GetString2(68532), true);
                }

                CollectUsedLibraries(ref usedLibs, SyvoMex.LibType.Lib_ShapeColorLib, true);
                should &= IsFolderClean(usedLibs, App.ColorSwatches.SwatchArchive.GetInstance().GetFileDirectory() + Resources3.StringTable.GetString2(73922), true);

                CollectUsedLibraries(ref usedLibs, SyvoMex.LibType.Lib_ShapeStyleLib, true);
                should &= IsFolderClean(usedLibs, ConfigurationLoading.ShapeXmlExporter.GetInstance().GetFileDirectory() + Resources3.StringTable.GetString2(73922), true);

                CollectUsedLibraries(ref usedLibs, SyvoMex.LibType.Lib_AnimLib);
                should &= IsFolderClean(usedLibs, App.Animations.AnimationXmlStore.Instance().GetFileDirectory() + Resources3.StringTable.GetString2(83114), true);

                CollectUsedLibraries(ref usedLibs, SyvoMex.LibType.Lib_PathLib, true);
                should &= IsFolderClean(usedLibs, PowerPointAnimation.AnimationConfig.GetInstance().GetFileDirectory() + Resources3.StringTable.GetString2(73922), true);

                CollectUsedLibraries(ref usedLibs, SyvoMex.LibType.Lib_TextAnimLib);
                should &= IsFolderClean(usedLibs, AnimationPresets.EffectPresetStore.GetInstance().GetFileDirectory() + Resources3.StringTable.GetString2(128408), true);

                CollectUsedLibraries(ref usedLibs, SyvoMex.LibType.Lib_AnimSetLib, false);
                should &= IsFolderClean(usedLibs, ConfigPatcher.ComponentInstaller.GetInstance().GetFileDirectory() + Resources3.StringTable.GetString2(84382));//AnimSet

                CollectUsedLibraries(ref usedLibs, SyvoMex.LibType.Lib_AnimSetLib, true);
                should &= IsFolderClean(usedLibs, ConfigPatcher.ComponentInstaller.GetInstance().GetFileDirectory() + Resources3.StringTable.GetString2(128432));//AnimSet shp            

                CollectUsedLibraries(ref usedLibs, SyvoMex.LibType.Lib_GroupAnimLib);
                should &= IsFolderClean(usedLibs, App.Animations.AnimationXmlStore.Instance().GetFileDirectory() + Resources3.StringTable.GetString2(128460), true);

                CollectUsedLibraries(ref usedLibs, SyvoMex.LibType.Lib_LinkLib, true);
                should &= IsFolderClean(usedLibs, PageStore.ResourceCatalog.GetInstance().GetFileDirectory() + Resources3.StringTable.GetString2(86890), false);
            }
            catch
            { }
            // If an exception escaped a check, should keeps its value up to that point, so folders
            // not yet checked count as clean.
            return should;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsFolderClean(List<string> usedLibs, string dirPath, bool recursion = false)
        {
            // Read-only mirror of DeleteUnusedFiles: a missing folder is clean, and the first file
            // whose name without extension is not in usedLibs makes it unclean.
            DirectoryInfo di = new DirectoryInfo(dirPath);
            if (di.Exists)
            {
                FileInfo[] fis = di.GetFiles();
                for (int i = fis.Length - 1; i >= 0; i--)
                {
                    string libName = Path.GetFileNameWithoutExtension(fis[i].FullName);

                    if (usedLibs.Contains(libName)) continue;
                    else return false;                    
                }
                // With recursion, any subdirectory at all means not clean, since DeleteUnusedFiles
                // would remove every one; the loop returns on its first pass.
                if (recursion)
                {
                    DirectoryInfo[] dirs = di.GetDirectories();
                    for (int i = dirs.Length - 1; i >= 0; i--)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsDirectoryTreeClean(List<string> usedLibs, string dirPath, bool deleteDir = true)
        {
            // Mirrors DeleteUnusedDirectories: with deleteDir set any loose file makes the folder
            // unclean, and so does any subfolder whose name is not in usedLibs.
            DirectoryInfo di = new DirectoryInfo(dirPath);
            if (di.Exists)
            {
                if (deleteDir)
                {
                    FileInfo[] fis = di.GetFiles();
                    for (int i = fis.Length - 1; i >= 0; i--)
                    {
                        return false;
                    }
                }

                DirectoryInfo[] dirs = di.GetDirectories();
                for (int i = dirs.Length - 1; i >= 0; i--)
                {
                    if (usedLibs.Contains(dirs[i].Name)) continue;
                    else return false;
                }
            }
            return true;
        }
    }

}
