/*
 * Packages animated PowerPoint shapes or whole slides into password-protected WinZip AES-256
 * archives, and can stamp shapes with animation tags. The two shape exporters read slide tags into
 * a SceneLookupState (a default colour plus user-value maps), record embedded-media metadata by
 * shape position, put the selection on the clipboard and call ImportAnimation or
 * WriteEncryptedArchive. After that they pass the serialized main-sequence effects and the centre
 * of the selection bounds to UpdateTaggedFile. ExportSlides pastes the slides into a new
 * presentation with the same page setup and zips a saved copy, and ExportSlide wraps one slide for
 * it. TagShapes writes one shared token, the joined shape ids and the effect string onto every
 * shape of a range.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;


using PP = Microsoft.Office.Interop.PowerPoint;

using SyvoMex;

using Ionic.Zip;

namespace SlideAnimation
{
    using Office = Microsoft.Office.Core;
    internal partial class SlideAnimator
    {
        /// <summary>
        /// 將帶有動畫的圖形連同暫存資料打包成加密的壓縮檔
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExportAnimatedShapes(PP.ShapeRange rng, string stFile)
        {
            // Returns at once, creating nothing at stFile, when no shape in the range carries an
            // animation effect.
            if (!PowerPointTools2.PowerPointHelpers.ShapeRangeHasAnyEffect(rng))
                return;

            Stopwatch sw = new Stopwatch();
            sw.Start();


            // Ticks of the current time, used as one token for this run: it names the temporary
            // metadata file and is passed to both ImportAnimation and UpdateTaggedFile.
            string timeTick = DateTime.Now.Ticks.ToString();
            // Temporary files and folders are built beside the output file, in its folder.
            string dir = Path.GetDirectoryName(stFile);
            // Bounds of the whole range at scale 1; their centre is sent to UpdateTaggedFile, e.g.
            // Left 100, Width 200, Top 50, Height 80 gives the point (200, 90).
            var rc = Layout.GeometryHelper.GetShapeRangeBounds(rng, 1f, 1f);
            // With the as cast, a parent that is not a Slide yields null here.
            PP.Slide sld = rng.Parent as PP.Slide;

            // Collects the slide-level defaults that UpdateTaggedFile receives; anything not found
            // in the tags stays at the SceneLookupState defaults.
            var setting = new SceneLookupState();
            // Both tags must exist: one holds the colour kind, the other the colour value.
            if (PowerPointTools2.PowerPointHelpers.SlideHasTag(sld, Resources3.StringTable.GetString2(75528))
                && PowerPointTools2.PowerPointHelpers.SlideHasTag(sld, Resources3.StringTable.GetString2(75550)))
            {
                ColorChoice.ColorKind fillMode = ColorChoice.ColorKind.Color_Mixed;
                // If the kind text is not a ColorKind name or number, or parses to Color_Mixed, no
                // default colour is set.
                if (Enum.TryParse(PowerPointTools2.PowerPointHelpers.GetSlideTagValue(sld, Resources3.StringTable.GetString2(75550)), out fillMode) &&
                    fillMode != ColorChoice.ColorKind.Color_Mixed)
                {
                    // A gradient value is parsed as gradient stops and a null result leaves
                    // DefaultColor unchanged; any other kind needs an integer value, and
                    // Convert.ToInt32 throws FormatException on other text.
                    if (fillMode == ColorChoice.ColorKind.Color_Gradient)
                    {
                        var fillstop = ColorChoice.ParseGradient(PowerPointTools2.PowerPointHelpers.GetSlideTagValue(sld, Resources3.StringTable.GetString2(75528)));
                        if (fillstop != null)
                            setting.DefaultColor = fillstop;
                    }
                    else if (fillMode != ColorChoice.ColorKind.Color_Mixed)
                        setting.DefaultColor =
                            new ColorChoice(fillMode, Convert.ToInt32(PowerPointTools2.PowerPointHelpers.GetSlideTagValue(sld, Resources3.StringTable.GetString2(75528))));
                }
            }

            if (PowerPointTools2.PowerPointHelpers.SlideHasTag(sld, Resources3.StringTable.GetString2(74254)))
            {
                // Rows are split on '|' and fields on ','; in each row the first field is the user
                // value, the second the mapped type and an optional third the name, so fields
                // 3,1,Box give IndexMap[3]=1 and NameMap[3]="Box".
                var autoShapeTypeDic = ParseGroupedRows(PowerPointTools2.PowerPointHelpers.GetSlideTagValue(sld, Resources3.StringTable.GetString2(74254)), '|', ',');
                var val = PowerPointTools2.PowerPointHelpers.GetSlideTagValue(sld, Resources3.StringTable.GetString2(74254)).Split('|');

                if (autoShapeTypeDic.Count > 0)
                {
                    foreach (KeyValuePair<int, List<string>> item in autoShapeTypeDic)
                    {
                        int userValue = -1;
                        int msoType = -1;

                        // Rows with fewer than two fields or non-integer fields are skipped; a
                        // repeated user value makes Dictionary.Add throw ArgumentException.
                        if (item.Value.Count >= 2
                        && int.TryParse(item.Value[0], out userValue)
                        && int.TryParse(item.Value[1], out msoType))
                        {
                            setting.IndexMap.Add(userValue, msoType);
                            if (item.Value.Count >= 3)
                                setting.NameMap.Add(userValue, item.Value[2]);
                        }
                    }
                }
            }


            // ExtractEmbeddedMedia fills this map by ref with a metadata string for each shape it
            // reports.
            Dictionary<PP.Shape, string> shpMetaDataDic = new Dictionary<PP.Shape, string>();
            var shapes = ShapeArrangement.ShapeArranger.GetInstance().ListShapes(rng);
            Animation2.AnimationCopier.GetInstance().ExtractEmbeddedMedia(shapes, ref shpMetaDataDic);

            // Re-keys the media metadata by the shape's position in the shapes list, so later
            // steps get an index instead of a COM shape object.
            Dictionary<int, string> shpMetaDataDicIdx = new Dictionary<int, string>();
            foreach (var item in shpMetaDataDic)
            {
                // List.IndexOf gives -1 for a shape not in the list.
                shpMetaDataDicIdx.Add(shapes.IndexOf(item.Key), item.Value);
            }

            // Filled through ref by ImportAnimation; its IsPinned and IsLocked flags later decide
            // which extra folders go into the archive.
            ItemModels.PageEntry pageEntry = null;
            // The clipboard is emptied and then given the range right before ImportAnimation, so
            // nothing older stays on it.
            PowerPointClipboard.PowerPointHelper2.ClearClipboard();
            PowerPointClipboard.PowerPointHelper2.CopyShapeRange(rng);
            // Packaging and cleanup run only when the import returns S_OK; otherwise control goes
            // straight to CloseWorkingPresentation.
            if (ImportAnimation(
                LibType.Lib_AnimSetLib, dir, timeTick
                , Path.GetFileNameWithoutExtension(stFile)
                , ref pageEntry
                , Resources3.StringTable.GetString2(73248), Resources3.StringTable.GetString2(75580)
                , Resources3.StringTable.GetString2(73300), true, shpMetaDataDicIdx) == HRESULT.S_OK)
            {
                sw.Stop();
                sw.Start();
                sw.Stop();
                sw.Start();
                // Full path of the temporary metadata file: folder, prefix string, the run token
                // and a suffix string.
                var metaTempFileFullName = dir + Resources3.StringTable.GetString2(64546) + timeTick + Resources3.StringTable.GetString2(60256);
                var useOriginal = false;
                // Applies the shape list to the temporary metadata file, with useOriginal false
                // and an empty final argument.
                AnimationImport.AnimationXmlReader.GetInstance().ApplyToFile(metaTempFileFullName, shapes, null, true, useOriginal, "");
                sw.Stop();
                sw.Start();
                // The main-sequence effects of the range, serialized to one string for
                // UpdateTaggedFile.
                var mainAnimationEffectTasks = PowerPointTools2.PowerPointHelpers.GetMainEffectsForRange(rng);
                var mainAnimStr = SerializeEffectList(mainAnimationEffectTasks);
                sw.Stop();
                sw.Start();
                if (PowerPointTools2.PowerPointHelpers.SlideHasTag(sld, Resources3.StringTable.GetString2(75590)))
                {
                    Convert.ToBoolean(PowerPointTools2.PowerPointHelpers.GetSlideTagValue(sld, Resources3.StringTable.GetString2(75590)));
                }

                if (PowerPointTools2.PowerPointHelpers.SlideHasTag(sld, Resources3.StringTable.GetString2(75614)))
                {
                    Convert.ToBoolean(PowerPointTools2.PowerPointHelpers.GetSlideTagValue(sld, Resources3.StringTable.GetString2(75614)));
                }

                // Runs before the archive is built, so the metadata file is zipped in whatever
                // state UpdateTaggedFile leaves it.
                UpdateTaggedFile(shapes, timeTick, mainAnimStr
                    , new PointF(rc.Width / 2 + rc.Left, rc.Height / 2 + rc.Top)
                    , setting, metaTempFileFullName, false);
                sw.Stop();

                // Both extra folders sit next to the metadata file; each goes into the archive
                // only when its pageEntry flag is set and the folder exists.
                var backupDir = Path.GetDirectoryName(metaTempFileFullName) + Resources3.StringTable.GetString2(68532);
                var keepWordArtDir = Path.GetDirectoryName(metaTempFileFullName) + Resources3.StringTable.GetString2(75642);

                // Encoding.Default is used for entry names in the archive.
                using (var zip1 = new ZipFile(System.Text.Encoding.Default))
                {
                    zip1.Password = Resources3.StringTable.GetString2(62334);
                    // Encryption is set before entries are added. DotNetZip applies the
                    // ZipFile-level Encryption and Password to entries at the moment they are added.
                    zip1.Encryption = EncryptionAlgorithm.WinZipAes256;
                    // The second argument is the folder path inside the archive where the metadata
                    // file is placed.
                    zip1.AddFile(metaTempFileFullName, Resources3.StringTable.GetString2(64552));
                    // Relies on ImportAnimation having set pageEntry whenever it returned S_OK.
                    if (pageEntry.IsPinned && Directory.Exists(backupDir))
                    {
                        var folderName = Resources3.StringTable.GetString2(74648);
                        // ContainsEntry keeps the folder entry from being added twice.
                        if (!zip1.ContainsEntry(folderName))
                            zip1.AddDirectoryByName(folderName);
                        DirectoryInfo folder = new DirectoryInfo(backupDir);
                        // GetFiles is not recursive, so only files directly in the folder are
                        // added.
                        foreach (FileInfo fileInSmartFolder in folder.GetFiles())
                            zip1.AddFile(fileInSmartFolder.FullName, folderName);
                    }

                    if (pageEntry.IsLocked && Directory.Exists(keepWordArtDir))
                    {
                        var folderName = Resources3.StringTable.GetString2(75654);
                        if (!zip1.ContainsEntry(folderName))
                            zip1.AddDirectoryByName(folderName);
                        DirectoryInfo folder = new DirectoryInfo(keepWordArtDir);
                        foreach (FileInfo fileInSmartFolder in folder.GetFiles())
                            zip1.AddFile(fileInSmartFolder.FullName, folderName);
                    }

                    zip1.Save(stFile);
                }


                // Temporary files and folders are removed only after the archive is saved; each
                // delete swallows SystemException so a locked file does not abort the export.
                if (File.Exists(metaTempFileFullName))
                {
                    try
                    {
                        File.Delete(metaTempFileFullName);
                    }
                    catch (SystemException) { }
                }
                if (Directory.Exists(backupDir))
                {
                    try
                    {
                        SyvoMex.PathHelper.DirectoryDelete(backupDir, true);
                    }
                    catch (SystemException) { }
                }
                if (Directory.Exists(keepWordArtDir))
                {
                    try
                    {
                        SyvoMex.PathHelper.DirectoryDelete(keepWordArtDir, true);
                    }
                    catch (SystemException) { }
                }
            }
            // Runs whether or not the import succeeded, but is skipped if an exception escapes
            // earlier.
            Animation2.AnimationCopier.GetInstance().CloseWorkingPresentation();
        }

        /// <summary>
        /// 把單一投影片轉出成加密的壓縮檔
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExportSlide(PP.Slide sld, string stFile, bool recreateIfExist = true)
        {
            // Wraps the single slide in a list, turns it into a SlideRange and passes
            // recreateIfExist through unchanged.
            var hxShp = new List<PP.Slide>();
            hxShp.Add(sld);
            ExportSlides(PowerPointTools2.PowerPointHelpers.ToSlideRange(hxShp), stFile, recreateIfExist);
        }

        /// <summary>
        /// 把投影片轉出成加密的壓縮檔
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExportSlides(PP.SlideRange slds, string stpFile, bool
            recreateIfExist = true)
        {
            // Any exception in the export is shown in an error message box instead of being thrown
            // to the caller.
            try
            {
                // The saved copy of the temporary presentation goes to the system temp folder,
                // named by the current ticks plus a suffix.
                string tempCopyPath =
                    Path.GetTempPath() + DateTime.Now.Ticks.ToString() + Resources3.StringTable.GetString2(75668);


                //建立簡報
                var pre = PowerPointTools2.PowerPointHelpers.GetActivePresentation();
                //創建一個新的簡報
                var tempPre = PowerPointTools2.PowerPointHelpers.AddNewPresentation(false);
                // The slides go onto the clipboard here; the Paste into the new presentation below
                // takes them from there.
                PowerPointClipboard.PowerPointHelper2.CopySlideRange(slds);
                //把當前的簡報Size Layout, 設定到暫時簡報上來
                tempPre.PageSetup.SlideSize = pre.PageSetup.SlideSize;
                // Orientation, height and width are set after SlideSize so the source's exact
                // dimensions are kept on the temporary presentation.
                tempPre.PageSetup.SlideOrientation = pre.PageSetup.SlideOrientation;
                tempPre.PageSetup.SlideHeight = pre.PageSetup.SlideHeight;
                tempPre.PageSetup.SlideWidth = pre.PageSetup.SlideWidth;

                //把當前簡報的Slide轉貼到暫時簡報裡的Slide
                PP.SlideRange tempPreSlds = tempPre.Slides.Paste();
                // If nothing was pasted, no archive is written and no message is shown.
                if (tempPreSlds.Count > 0)
                {
                    // When several slides carry the tag, the value from the last of them is kept.
                    string animationProcessCode = "";

                    // COM slide ranges are 1-based.
                    for (var i = 1; i <= tempPreSlds.Count; i++)
                    {
                        try
                        {
                            var tempSlide = tempPreSlds[i];
                            try
                            {
                                // Only a presentation that already exists on disk is saved and
                                // reapplied as the slide's template; errors there are ignored.
                                if (File.Exists(tempPre.FullName))
                                {
                                    tempPre.Save();
                                    tempSlide.ApplyTemplate(tempPre.FullName);
                                }
                            }
                            catch { }
                            // For i from 1 to Count, i % (Count + 1) equals i, so each pasted
                            // slide pairs with the source slide at the same position, e.g. Count 3
                            // gives 1, 2, 3.
                            var orilSld = slds[i % (slds.Count + 1)];
                            if (orilSld != null)
                            {
                                // The source slide's background is copied onto the pasted slide.
                                CopySlideBackground(orilSld, tempSlide);
                            }
                            if (PowerPointTools2.PowerPointHelpers.SlideHasTag(orilSld, Resources3.StringTable.GetString2(75698)))
                            {
                                animationProcessCode = PowerPointTools2.PowerPointHelpers.GetSlideTagValue(orilSld, Resources3.StringTable.GetString2(75698));
                            }
                        }
                        catch { }
                    }
                    //存檔
                    tempPre.SaveCopyAs(tempCopyPath,
                        PP.PpSaveAsFileType.ppSaveAsDefault, Office.MsoTriState.msoFalse);
                    // After closing, messages are pumped with a one-second wait before the saved
                    // copy is zipped; errors from closing are ignored.
                    try
                    {
                        tempPre.Close();
                        Application.DoEvents();
                        Thread.Sleep(1000);
                        Application.DoEvents();
                    }
                    catch { }

                    var metaDataPath = tempCopyPath;
                    using (var zip1 = new ZipFile(System.Text.Encoding.Default))
                    {
                        // Same password and AES-256 setting as the shape export, with the saved
                        // presentation copy as the only entry.
                        zip1.Password = Resources3.StringTable.GetString2(62334);
                        zip1.Encryption = EncryptionAlgorithm.WinZipAes256;
                        zip1.AddFile(metaDataPath, Resources3.StringTable.GetString2(64552));

                        if (recreateIfExist)
                        {
                            // When stpFile names an existing directory and a process code was read
                            // from the slides, the archive is saved at that directory combined
                            // with the code.
                            if (Directory.Exists(stpFile) && !string.IsNullOrEmpty(animationProcessCode))
                            {
                                stpFile = CombinePath(stpFile, animationProcessCode);
                            }
                        }
                        zip1.Save(stpFile);
                    }
                }
            }
            catch (Exception ex)
            {
                Dialogs3.MessageDisplay.Show2(ex.Message, null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Error, "", false);
            }
        }

        /// <summary>
        /// 將選取的圖形及其動畫資料打包成加密的壓縮檔
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExportShapePackage(
            PP.ShapeRange shps, string stFile, bool recreateIfExist = true)
        {
            // Same early exit as ExportAnimatedShapes: without any animated shape nothing is
            // written.
            bool ohj = PowerPointTools2.PowerPointHelpers.ShapeRangeHasAnyEffect(shps);

            //如果選取的Shapes找不到有動畫的Shape
            if (!ohj) return;

            Stopwatch sw = new Stopwatch();
            sw.Start();


            // Ticks-based token shared by WriteEncryptedArchive, UpdateArchiveEntries, ApplyToFile
            // and UpdateTaggedFile for this run.
            string token = DateTime.Now.Ticks.ToString();
            string tempDir = Path.GetDirectoryName(stFile);
            var rc = Layout.GeometryHelper.GetShapeRangeBounds(shps, 1f, 1f);
            PP.Slide sld = shps.Parent as PP.Slide;

            var setting = new SceneLookupState();
            if (PowerPointTools2.PowerPointHelpers.SlideHasTag(sld, Resources3.StringTable.GetString2(75528))
                && PowerPointTools2.PowerPointHelpers.SlideHasTag(sld, Resources3.StringTable.GetString2(75550)))
            {
                ColorChoice.ColorKind fillMode = ColorChoice.ColorKind.Color_Mixed;
                if (Enum.TryParse(PowerPointTools2.PowerPointHelpers.GetSlideTagValue(sld, Resources3.StringTable.GetString2(75550)), out fillMode) &&
                    fillMode != ColorChoice.ColorKind.Color_Mixed)
                {
                    if (fillMode == ColorChoice.ColorKind.Color_Gradient)
                    {
                        var fillstop = ColorChoice.ParseGradient(PowerPointTools2.PowerPointHelpers.GetSlideTagValue(sld, Resources3.StringTable.GetString2(75528)));
                        if (fillstop != null)
                            setting.DefaultColor = fillstop;
                    }
                    else if (fillMode != ColorChoice.ColorKind.Color_Mixed)
                        setting.DefaultColor =
                            new ColorChoice(fillMode, Convert.ToInt32(PowerPointTools2.PowerPointHelpers.GetSlideTagValue(sld, Resources3.StringTable.GetString2(75528))));
                }
            }

            if (PowerPointTools2.PowerPointHelpers.SlideHasTag(sld, Resources3.StringTable.GetString2(74254)))
            {
                var autoShapeTypeDic = ParseGroupedRows(PowerPointTools2.PowerPointHelpers.GetSlideTagValue(sld, Resources3.StringTable.GetString2(74254)), '|', ',');
                var val = PowerPointTools2.PowerPointHelpers.GetSlideTagValue(sld, Resources3.StringTable.GetString2(74254)).Split('|');

                if (autoShapeTypeDic.Count > 0)
                {
                    foreach (KeyValuePair<int, List<string>> item in autoShapeTypeDic)
                    {
                        int userValue = item.Key;
                        int msoType = -1;

                        if (item.Value.Count >= 2
                        && int.TryParse(item.Value[0], out userValue)
                        && int.TryParse(item.Value[1], out msoType))
                        {
                            setting.IndexMap.Add(userValue, msoType);
                            // The name map keeps the first name seen for a user value, but
                            // IndexMap.Add still throws ArgumentException on a repeated one.
                            if (!setting.NameMap.ContainsKey(userValue))
                                if (item.Value.Count >= 3)
                                    setting.NameMap.Add(userValue, item.Value[2]);
                        }
                    }
                }
            }


            // Stays null when the whole-slide archive call does not return S_OK, and is passed as
            // is to UpdateTaggedFile.
            List<PP.Shape> mTempShpsList = null;

            // A slide carrying this tag, or recreateIfExist being true, archives the whole slide
            // through WriteEncryptedArchive. Only the else-branch packages the individual shapes with
            // their media metadata.
            if (PowerPointTools2.PowerPointHelpers.SlideHasTag(sld, Resources3.StringTable.GetString2(75736)) || recreateIfExist)
            {
                // In this branch the whole slide, not just the selection, goes onto the clipboard
                // before the archive is written.
                PowerPointClipboard.PowerPointHelper2.ClearClipboard();
                PowerPointClipboard.PowerPointHelper2.CopySlide(sld);
                if (WriteEncryptedArchive(
                        stFile, token, Path.GetFileNameWithoutExtension(stFile)
                        , "", "", "", "")
                    == HRESULT.S_OK)
                {
                    mTempShpsList = ShapeArrangement.ShapeArranger.GetInstance().ListShapes(shps);
                }
            }
            else
            {
                // Here the shape list is built first, because the media metadata below is indexed
                // by position in it.
                mTempShpsList = ShapeArrangement.ShapeArranger.GetInstance().ListShapes(shps);

                Dictionary<PP.Shape, string> shpMetaDataDic = new Dictionary<PP.Shape, string>();
                Animation2.AnimationCopier.GetInstance()
                    .ExtractEmbeddedMedia(mTempShpsList, ref shpMetaDataDic);

                //把第 i 個圖形的資訊記錄下來，索引與mTempShpsList相同
                Dictionary<int, string> shpMetaDataDicIdx
                    = new Dictionary<int, string>();

                foreach (var item in shpMetaDataDic)
                {
                    shpMetaDataDicIdx
                        .Add(
                        mTempShpsList.IndexOf(item.Key)
                        , item.Value);
                }

                // The selection is copied to the clipboard only after the media metadata has been
                // gathered, right before the archive call.
                PowerPointClipboard.PowerPointHelper2.ClearClipboard();
                PowerPointClipboard.PowerPointHelper2.CopyShapeRange(shps);
                sw.Start();
                if (WriteEncryptedArchive(
                             stFile, token, Path.GetFileNameWithoutExtension(stFile)
                         , "", "", "", "") == HRESULT.S_OK)

                {
                    // The archive entries are updated only when at least one shape returned media
                    // metadata.
                    if (shpMetaDataDicIdx.Count > 0)
                        UpdateArchiveEntries(stFile, token, shpMetaDataDicIdx);
                    sw.Restart();
                    var useOriginal = false;
                    // Works on the archive itself; the last argument is built from the token and
                    // the same suffix string used for the temporary metadata file in
                    // ExportAnimatedShapes.
                    AnimationImport.AnimationXmlReader.GetInstance().ApplyToFile(stFile, mTempShpsList, null, true, useOriginal, token + Resources3.StringTable.GetString2(60256));
                }
            }

            // The effects are read from the live selection in both branches.
            var mainAnimationEffectTasks = PowerPointTools2.PowerPointHelpers.GetMainEffectsForRange(shps);
            var animStr = SerializeEffectList(mainAnimationEffectTasks);

            sw.Restart();

            // Runs after either branch, whether or not the archive call succeeded, with true as
            // the last flag and the archive path as target.
            UpdateTaggedFile(
            mTempShpsList, token, animStr
                    , new PointF(rc.Width / 2 + rc.Left, rc.Height / 2 + rc.Top)
                    , setting,
                    stFile, true);
            sw.Stop();
            // The working presentation is closed at the end of both paths.
            Animation2.AnimationCopier.GetInstance().CloseWorkingPresentation();
        }

        /// <summary>
        /// 在每個圖形上寫入動畫與命令的標籤
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TagShapes(
            PP.ShapeRange shps, string commandString = "")
        {
            bool ohj = PowerPointTools2.PowerPointHelpers.ShapeRangeHasAnyEffect(shps);
            if (!ohj) return;
            // A single token is written to every shape in the range, so the shapes can be
            // recognised as one tagged group.
            string token = DateTime.Now.Ticks.ToString();
            var effects = PowerPointTools2.PowerPointHelpers.GetMainEffectsForRange(shps);
            var animStr = SerializeEffectList(effects);

            // The same member path string is stored on every shape.
            var memberPathID = Resources3.StringTable.GetString2(75758);
            string svgdoubleQuote = "";

            // Joins all shape ids with a separator string, e.g. ids 4, 7 and 9 give "4",
            // separator, "7", separator, "9"; an int id never formats as an empty string, so only
            // the first id skips the separator.
            foreach (PP.Shape shp in shps)
                if (svgdoubleQuote == "") svgdoubleQuote = shp.Id.ToString();
                else svgdoubleQuote = svgdoubleQuote + Resources3.StringTable.GetString2(60816) + shp.Id;

            foreach (PP.Shape shp in shps)
            {
                // Every shape gets the same token, path, id list and effect string, so any one
                // shape holds the whole group's data.
                PowerPointTools2.PowerPointHelpers.SetShapeTag(shp, Resources3.StringTable.GetString2(75774), token);
                PowerPointTools2.PowerPointHelpers.SetShapeTag(shp, Resources3.StringTable.GetString2(75798), memberPathID);
                PowerPointTools2.PowerPointHelpers.SetShapeTag(shp, Resources3.StringTable.GetString2(75816), svgdoubleQuote);
                PowerPointTools2.PowerPointHelpers.SetShapeTag(shp, Resources3.StringTable.GetString2(75844), animStr);
                // With the default empty commandString, no command tag is written.
                if (commandString != "")
                    PowerPointTools2.PowerPointHelpers.SetShapeTag(shp, Resources3.StringTable.GetString2(75868), commandString);
            }
        }
    }
}
