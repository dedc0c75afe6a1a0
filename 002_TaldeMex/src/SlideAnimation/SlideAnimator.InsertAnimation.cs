/*
 * Imports an animation package, a zip archive, into the active PowerPoint presentation. The file
 * and stream entry points open the archive and hand it to InsertAnimationFromZip, which extracts
 * it to a temporary folder and picks an import route from the entries it finds: a .libpp slide
 * file, a clipboard pptx, an extended clipboard pptx, or else the first extracted file pasted as
 * shapes. It then imports animations, applies slide settings and cleans up the folder.
 * TagSlideShapes marks every shape on slides brought in by the .libpp route with shared tag values
 * and reapplies tagged colors.
 */
namespace SlideAnimation
{
    using ActivityLogging;
    using Animation2;
    using AnimationImport;
    using Dialogs3;
    using Ionic.Zip;
    using ItemModels;
    using PowerPointTools2;
    using SyvoMex;
    using Resources3;
    using Services2;
    using ShapeArrangement;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal partial class SlideAnimator
    {
        /// <summary>
        /// Opens the archive at FilePath and delegates to InsertAnimationFromZip. When
        /// IsAddSlideNote is true, only the bare file name is passed on, so C:\lib\wave.zip becomes
        /// wave.zip. Otherwise an empty name is passed, which suppresses the slide name tag. Any
        /// exception, including a missing or unreadable file, is reported as S_FAILED.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT InsertAnimationFromFile(string FilePath, bool IsUserAction = false, string Mode = "", bool KeepRelativePosition = false, string Data = "", bool IsAddSlideNote = true)
        {
            try
            {
                using (ZipFile zip = new ZipFile(FilePath))
                {
                    return this.InsertAnimationFromZip(zip, IsUserAction, Mode, KeepRelativePosition, Data, IsAddSlideNote ? Path.GetFileName(FilePath) : "");
                }
            }
            catch (Exception)
            {
            }
            return HRESULT.S_FAILED;
        }

        /// <summary>
        /// Same as InsertAnimationFromFile, but reads the archive from an open stream. FileName is
        /// passed through unchanged, so an empty value writes no slide name tag. Any read or
        /// insertion exception returns S_FAILED.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT InsertAnimationFromStream(Stream stream, bool IsUserAction = false, string Mode = "", bool KeepRelativePosition = false, string Data = "", string FileName = "")
        {
            try
            {
                using (ZipFile zip = ZipFile.Read(stream))
                {
                    return this.InsertAnimationFromZip(zip, IsUserAction, Mode, KeepRelativePosition, Data, FileName);
                }
            }
            catch
            {
            }
            return HRESULT.S_FAILED;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private HRESULT TagSlideShapes(Microsoft.Office.Interop.PowerPoint.Slide slide, string Data = "")
        {
            // A slide with no shapes is left untouched and still reports S_OK.
            if (slide.Shapes.Count > 0)
            {
                string str = "";
                // Builds the group id from every shape Id on the slide. For example, shapes with
                // Ids 2, 5 and 9 give "2,5,9", and each shape receives that same string.
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape1 in slide.Shapes)
                {
                    if (str == "")
                    {
                        str = shape1.Id.ToString();
                    }
                    else
                    {
                        str = str + "," + shape1.Id;
                    }
                }
                // The reference id and the uid each read the clock separately, so their tick
                // values can differ.
                string str2 = StringTable.GetString2(77598) + DateTime.Now.Ticks.ToString();
                string str3 = DateTime.Now.Ticks.ToString();
                if (Data == "")
                {
                    Data = DateTime.Now.Ticks.ToString();
                }
                else
                {
                    Data = DateTime.Now.Ticks.ToString();
                }
                // The reverse id map is read once per slide and shared by every ApplyShapeColor
                // call below.
                Dictionary<int, int> attrIndexs = this.ReadReverseIdMap(slide);
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
                {
                    PowerPointHelpers.SetShapeTag(shape, "powertoy", Data);
                    PowerPointHelpers.SetShapeTag(shape, "uid", str3);
                    PowerPointHelpers.SetShapeTag(shape, "groupid", str);
                    PowerPointHelpers.SetShapeTag(shape, "refid", str2);
                    List<Microsoft.Office.Interop.PowerPoint.Shape> shapesToColor = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                    // Tags go on the top-level shape, but for a group, colors are reapplied to
                    // each member shape rather than to the group itself.
                    if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                    {
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape member in shape.GroupItems)
                        {
                            shapesToColor.Add(member);
                        }
                    }
                    else
                    {
                        shapesToColor.Add(shape);
                    }
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape target in shapesToColor)
                    {
                        // Each of the three color slots (0, 1, 2) is applied only when both of its
                        // paired tags are present on the shape. A shape carrying only one tag of a
                        // pair is skipped for that slot.
                        if (PowerPointHelpers.ShapeHasTag(target, "noLightSweep") && PowerPointHelpers.ShapeHasTag(target, "noShadowBlur"))
                        {
                            this.ApplyShapeColor(target, 0, attrIndexs, PowerPointHelpers.GetShapeTagValue(target, "noLightSweep"), PowerPointHelpers.GetShapeTagValue(target, "noShadowBlur"));
                        }
                        if (PowerPointHelpers.ShapeHasTag(target, "noLightSweep2") && PowerPointHelpers.ShapeHasTag(target, "noShadowBlur2"))
                        {
                            this.ApplyShapeColor(target, 1, attrIndexs, PowerPointHelpers.GetShapeTagValue(target, "noLightSweep2"), PowerPointHelpers.GetShapeTagValue(target, "noShadowBlur2"));
                        }
                        if (PowerPointHelpers.ShapeHasTag(target, "noLightSweep3") && PowerPointHelpers.ShapeHasTag(target, "noShadowBlur3"))
                        {
                            this.ApplyShapeColor(target, 2, attrIndexs, PowerPointHelpers.GetShapeTagValue(target, "noLightSweep3"), PowerPointHelpers.GetShapeTagValue(target, "noShadowBlur3"));
                        }
                    }
                }
            }
            return HRESULT.S_OK;
        }

        /// <summary>
        /// Core import. Returns S_FAILED when no presentation is open, E_NONEFILE when extraction
        /// yields no top-level file, and S_OK on success. str is declared outside the try so the
        /// final cleanup can delete the temp folder after a caught SystemException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private HRESULT InsertAnimationFromZip(ZipFile pptzip, bool IsUserAction, string Mode, bool KeepRelativePosition = false, string Data = "", string FileName = "")
        {
            string str = "";
            Microsoft.Office.Interop.PowerPoint.Slide ppSlide = null;
            try
            {
                // Pumps pending Windows messages. Calls like this one recur between the PowerPoint
                // steps throughout the method.
                Application.DoEvents();
                if (!PowerPointHelpers.HasActivePresentation())
                {
                    return HRESULT.S_FAILED;
                }
                // The password must be set before ExtractAll so that protected entries can be
                // decrypted.
                pptzip.Password = "slide";
                str = Path.GetTempPath() + DateTime.Now.Ticks;
                PathHelper.DirectoryCreate(str);
                pptzip.ExtractAll(str);
                DirectoryInfo info = new DirectoryInfo(str);
                // GetFiles counts only files directly in the folder, so an archive whose entries
                // all sit in subfolders is treated as empty.
                if (info.GetFiles().Length == 0)
                {
                    PathHelper.DirectoryDelete(str, true);
                    return HRESULT.E_NONEFILE;
                }
                // Presentation state is checked again after extraction. A message box is shown
                // only for non-user calls, and the folder is removed either way.
                if (!PowerPointHelpers.HasActivePresentation())
                {
                    if (!IsUserAction)
                    {
                        MessageDisplay.Show2("没有找到可以添加动画的素材，请添加新的素材再使用。", null, "正在获取应用程序界面信息...", MessageDisplay.MessageButtons.OK, true, true, "提示", "确定", -1, false, "提示", false, MessageDisplay.MessageIcon.TopMost, "", false);
                    }
                    PathHelper.DirectoryDelete(str, true);
                    return HRESULT.E_NONEFILE;
                }
                // The first top-level extracted file is the source for pasting, animation import
                // and slide settings in the paste routes.
                FileInfo file = info.GetFiles()[0];
                ExportOptions options = new ExportOptions();
                // Mode is a comma-separated list matched case-insensitively. For example,
                // "fade,Text" sets SkipHidden and KeepFormat. Unknown tokens are ignored, and an
                // empty Mode splits into one empty token, which sets nothing.
                string[] strArray = Mode.Split(new char[] { ',' });
                if (strArray.Length > 0)
                {
                    foreach (string str3 in strArray)
                    {
                        if (str3.ToUpper() == "FADE")
                        {
                            options.SkipHidden = true;
                        }
                        else if (str3.ToUpper() == "SHAPE")
                        {
                            options.ApplyToAll = true;
                        }
                        else if (str3.ToUpper() == "TEXT")
                        {
                            options.KeepFormat = true;
                        }
                        else if (str3.ToUpper() == "MEDIA")
                        {
                            options.PreserveCrop = true;
                        }
                    }
                }
                Application.DoEvents();
                MemoryStream stream;
                string path = "";
                // Takes the first entry whose name contains .libpp anywhere in it, not only as an
                // extension.
                foreach (ZipEntry entry in pptzip.Entries)
                {
                    if (entry.FileName.Contains(".libpp"))
                    {
                        path = entry.FileName;
                        break;
                    }
                }
                // In the .libpp route, slides are imported, tagged and the method returns early.
                // If the file is missing or the import does not return S_OK, control falls through
                // to the paste routes below.
                if (path != "")
                {
                    string str5 = CombinePath(str, path);
                    if (File.Exists(str5))
                    {
                        List<Microsoft.Office.Interop.PowerPoint.Slide> importedSlides = new List<Microsoft.Office.Interop.PowerPoint.Slide>();
                        HRESULT hresult = this.ProcessSlidesWithFallback(str5, new List<int> { -1 }, true, ref importedSlides, false, "", "");
                        if (hresult == HRESULT.S_OK)
                        {
                            foreach (Microsoft.Office.Interop.PowerPoint.Slide importedSlide in importedSlides)
                            {
                                this.TagSlideShapes(importedSlide, Data);
                                if (!string.IsNullOrEmpty(FileName))
                                {
                                    PowerPointHelpers.SetSlideTag(importedSlide, "powertoy", FileName);
                                }
                            }
                            PathHelper.DirectoryDelete(str, true);
                            return HRESULT.S_OK;
                        }
                    }
                }
                // A target slide is prepared only when no Ctrl, Shift or Alt key is held.
                // Otherwise ppSlide stays null, and the paste methods receive null.
                PowerPointHelpers.ActivatePaneOfViewType(Microsoft.Office.Interop.PowerPoint.PpViewType.ppViewThumbnails);
                if ((!PowerPointHelpers.IsControlPressed() && !PowerPointHelpers.IsShiftPressed()) && !PowerPointHelpers.IsAltPressed())
                {
                    Microsoft.Office.Interop.PowerPoint.Presentation presentation = PowerPointHelpers.GetActivePresentation();
                    // Failures while choosing or adding the slide are swallowed, so ppSlide may
                    // stay null and the paste continues without a target slide.
                    try
                    {
                        // By default, the new slide is appended after the last slide.
                        int insertIndex = presentation.Slides.Count + 1;
                        // A selection is sorted by slide index so that its last element is the
                        // highest-numbered slide. For example, selecting slides 7 and 3 inserts at
                        // 8. If that slide has no shapes, it is reused instead of adding a new
                        // one.
                        if (PowerPointHelpers.HasSelectedSlides(null))
                        {
                            PowerPointHelpers.ActivatePaneOfViewType(Microsoft.Office.Interop.PowerPoint.PpViewType.ppViewSlide);
                            List<Microsoft.Office.Interop.PowerPoint.Slide> slides = PowerPointHelpers.GetSelectedSlideList();
                            // The sort key delegate is created once and kept in SlideIndexCache
                            // for later calls.
                            if (SlideIndexCache == null)
                            {
                                SlideIndexCache = new Func<Microsoft.Office.Interop.PowerPoint.Slide, int>(GetSlideIndex);
                            }
                            slides = slides.OrderBy<Microsoft.Office.Interop.PowerPoint.Slide, int>(SlideIndexCache).ToList<Microsoft.Office.Interop.PowerPoint.Slide>();
                            if (slides[slides.Count - 1].Shapes.Count == 0)
                            {
                                ppSlide = slides[slides.Count - 1];
                            }
                            insertIndex = slides[slides.Count - 1].SlideIndex + 1;
                        }
                        if (ppSlide == null)
                        {
                            PowerPointHelpers.GetActiveDocumentWindow().Activate();
                            // The added slide uses the blank layout at insertIndex.
                            ppSlide = presentation.Slides.Add(insertIndex, Microsoft.Office.Interop.PowerPoint.PpSlideLayout.ppLayoutBlank);
                        }
                        ppSlide.Select();
                    }
                    catch
                    {
                    }
                }
                Application.DoEvents();
                // The target slide gets the Data tag only when a slide was prepared and Data is
                // non-empty.
                if ((ppSlide != null) && (Data != ""))
                {
                    PowerPointHelpers.SetSlideTag(ppSlide, "powertoy", Data);
                }
                SizeF slideSize = PowerPointHelpers.GetSlideSize();
                // The paste anchor is the slide centre, truncated to whole points. For example, a
                // 960 x 540 slide gives (480, 270).
                Point point = new Point((int)(slideSize.Width / 2f), (int)(slideSize.Height / 2f));
                Microsoft.Office.Interop.PowerPoint.ShapeRange range = null;
                Microsoft.Office.Interop.PowerPoint.Effect effect = null;
                List<Microsoft.Office.Interop.PowerPoint.Shape> attrShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                bool isCopyLibpp = false;
                // In the first paste route, clipboard.pptx is pasted as slide content at the
                // target slide's index, or after the last slide when there is none. The prepared
                // slide is then deleted, and ppSlide is re-pointed at the slide holding the pasted
                // range. isCopyLibpp later skips group fitting and animation import for this
                // route.
                if (pptzip.ContainsEntry("libpp/clipboard.pptx"))
                {
                    stream = new MemoryStream();
                    pptzip["libpp/clipboard.pptx"].Extract(stream);
                    // The stream is rewound because extraction leaves its position at the end, and
                    // the paste must read it from the start.
                    stream.Flush();
                    stream.Seek(0L, SeekOrigin.Begin);
                    range = this.PasteSlideShapes(stream, PowerPointHelpers.GetActivePresentation().Slides, (ppSlide != null) ? ppSlide.SlideIndex : (PowerPointHelpers.GetActivePresentation().Slides.Count + 1));
                    isCopyLibpp = true;
                    if (ppSlide != null)
                    {
                        ppSlide.Delete();
                    }
                    // The as cast yields null when the parent is not a slide, while an exception
                    // here leaves ppSlide unchanged.
                    try
                    {
                        ppSlide = range.Parent as Microsoft.Office.Interop.PowerPoint.Slide;
                    }
                    catch
                    {
                    }
                }
                else if (pptzip.ContainsEntry("libpp/extendClipboard.pptx"))
                {
                    // In the second route, extendClipboard.pptx is pasted as shapes at the slide
                    // centre. Those shapes and the first extracted file then go to
                    // InsertMediaShapes, whose result replaces range.
                    stream = new MemoryStream();
                    pptzip["libpp/extendClipboard.pptx"].Extract(stream);
                    stream.Flush();
                    stream.Seek(0L, SeekOrigin.Begin);
                    range = this.PasteStreamShape(stream, point, false, true, true, ppSlide);
                    Application.DoEvents();
                    range = ShapeLibrary.InsertMediaShapes(ShapeArranger.GetInstance().ListShapes(range), file.FullName, null, true);
                    Application.DoEvents();
                }
                else
                {
                    // In the last route, the first extracted file is pasted. The PageEntry flags
                    // record whether non-empty flash and media subfolders were extracted.
                    bool hasFlashFiles;
                    hasFlashFiles = new DirectoryInfo(str + @"\flash").Exists && (new DirectoryInfo(str + @"\flash").GetFiles().Length > 0);
                    bool hasMediaFiles;
                    hasMediaFiles = new DirectoryInfo(str + @"\media").Exists && (new DirectoryInfo(str + @"\media").GetFiles().Length > 0);
                    range = this.PasteFromClipboard(file.FullName, point, new PageEntry
                    {
                        IsPinned = hasFlashFiles,
                        IsLocked = hasMediaFiles
                    }, false, true, true, ppSlide);
                    // A null range means the paste produced nothing. Non-user calls show a message
                    // box and user calls write a log entry, then the folder is removed and
                    // S_FAILED is returned.
                    if (range == null)
                    {
                        if (!IsUserAction)
                        {
                            MessageDisplay.Show2("素材文件已损坏，无法添加动画。", null, "正在获取应用程序界面信息...", MessageDisplay.MessageButtons.OK, true, true, "提示", "确定", -1, false, "提示", false, MessageDisplay.MessageIcon.TopMost, "", false);
                        }
                        else
                        {
                            XmlActivityLogger.GetInstance().WriteEntry("正在准备粘贴数据...", "添加动画", true);
                        }
                        PathHelper.DirectoryDelete(str, true);
                        return HRESULT.S_FAILED;
                    }
                    // Only this route recenters the pasted shapes on the slide centre.
                    ShapeArranger.GetInstance().CenterShapesAt(range, point);
                }
                Application.DoEvents();
                // attrShapes stays empty when range is null, which skips the slide settings step
                // below.
                if (range != null)
                {
                    attrShapes = ShapeArranger.GetInstance().ListShapes(range);
                    ShapeArranger.TagShapeRangeNames(range);
                    ShapeArranger.ClearActionsForShapeRange(range);
                    Application.DoEvents();
                    // The non-clipboard routes fit the group to the slide, which receives range by
                    // reference and can replace it. The shape list is therefore rebuilt before
                    // animations are imported from the extracted file.
                    if (!isCopyLibpp)
                    {
                        this.FitGroupToSlide(file.FullName, ref range);
                        attrShapes = ShapeArranger.GetInstance().ListShapes(range);
                        Application.DoEvents();
                        effect = null;
                        // If animation import fails, the slide owning the first shape is deleted,
                        // the working presentation is closed and S_FAILED is returned.
                        if (AnimationXmlReader.GetInstance().ImportAnimationsFromFile(file.FullName, attrShapes, ref effect, "") != HRESULT.S_OK)
                        {
                            try
                            {
                                Microsoft.Office.Interop.PowerPoint.Slide failedSlide = PowerPointHelpers.GetOwningSlide(attrShapes[0]);
                                failedSlide.Delete();
                            }
                            catch
                            {
                            }
                            Application.DoEvents();
                            AnimationCopier.GetInstance().CloseWorkingPresentation();
                            return HRESULT.S_FAILED;
                        }
                        Application.DoEvents();
                    }
                    // With the TEXT mode token, the effects are sorted by GetEffectIndex, and the
                    // first one is switched to start with the previous effect.
                    if (options.KeepFormat)
                    {
                        Microsoft.Office.Interop.PowerPoint.Slide textSlide = PowerPointHelpers.GetOwningSlide(attrShapes[0]);
                        List<Microsoft.Office.Interop.PowerPoint.Effect> slideEffects = PowerPointHelpers.GetSlideEffects(textSlide);
                        Application.DoEvents();
                        if (slideEffects.Count > 0)
                        {
                            if (EffectIndexCache == null)
                            {
                                EffectIndexCache = new Func<Microsoft.Office.Interop.PowerPoint.Effect, int>(GetEffectIndex);
                            }
                            slideEffects = slideEffects.OrderBy<Microsoft.Office.Interop.PowerPoint.Effect, int>(EffectIndexCache).ToList<Microsoft.Office.Interop.PowerPoint.Effect>();
                            slideEffects[0].Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                        }
                    }
                    // Clears any shape selection left over from the paste.
                    if (PowerPointHelpers.HasSelectedShapes(null))
                    {
                        PowerPointHelpers.GetActiveDocumentWindow().Selection.Unselect();
                    }
                }
                Application.DoEvents();
                // The slide holding the range is tagged with the file name when one is given, then
                // ApplySlideSettings receives the shapes and the parsed options. On the success
                // path, the temp folder is deleted only in this branch.
                if (attrShapes.Count > 0)
                {
                    Microsoft.Office.Interop.PowerPoint.Slide slide3 = range.Parent as Microsoft.Office.Interop.PowerPoint.Slide;
                    if (!string.IsNullOrEmpty(FileName))
                    {
                        PowerPointHelpers.SetSlideTag(slide3, "powertoy", FileName);
                    }
                    this.ApplySlideSettings(file.FullName, attrShapes, slide3, options);
                    PathHelper.DirectoryDelete(str, true);
                }
                // The working presentation is closed on this success return whether or not any
                // shapes were inserted.
                AnimationCopier.GetInstance().CloseWorkingPresentation();
                return HRESULT.S_OK;
            }
            catch (SystemException)
            {
                // Only SystemException is caught. The slide in ppSlide is deleted, and that slide
                // may be a reused empty slide from the user's selection. The folder is removed
                // below.
                if (ppSlide != null)
                {
                    ppSlide.Delete();
                }
            }
            PathHelper.DirectoryDelete(str, true);
            return HRESULT.S_FAILED;
        }
    }
}
