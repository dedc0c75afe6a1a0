/*
 * Copies chosen slides from a presentation file on disk into the active presentation, after the
 * last selected slide or at the end, and then adjusts their design, background and tags.
 * InsertSlidesByCopy opens the source file, copies the chosen slides through the clipboard and
 * pastes them in one step. InsertSlidesFromFile inserts them one at a time with
 * Slides.InsertFromFile, and opens the source only afterwards to read its backgrounds. Both then
 * run the same per-slide pass: optional transition and animation tags, ApplyTemplate from the
 * source file, a layout or background choice through MatchesSolidBackground and
 * CopySlideBackground, and StampSlideMetadata. Each processed slide is appended to the caller's
 * vInsertSlideList, and the source presentation is saved when the app type is WPS and then closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.CompilerServices;

namespace SlideAnimation
{
    partial class SlideAnimator
    {
        /// <summary>
        /// 将已有的PPT的Slides插入到当前幻灯片
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SyvoMex.HRESULT InsertSlidesByCopy(string sFilePath, List<int> vSlideList, bool bCopyMaster, ref List<Microsoft.Office.Interop.PowerPoint.Slide> vInsertSlideList, bool bInheritCurrentSlideLayout = false, 
            string sAnimationName = "", string sTransitionName = "")
        {
            // The file check comes first, so a missing file returns before any undo entry is
            // started or any presentation is created.
            if (!File.Exists(sFilePath))
                return SyvoMex.HRESULT.S_FAILED;

            // The undo entry is started before a presentation may be created below, so every
            // change this method makes comes after it.
            PowerPointTools2.PowerPointHelpers.StartUndoEntry();

            Microsoft.Office.Interop.PowerPoint.DocumentWindow shWindow = null;
            //没有打开的Presentation的时候，打开一个Presentation
            if (!PowerPointTools2.PowerPointHelpers.HasActivePresentation())
                PowerPointTools2.PowerPointHelpers.AddNewPresentation(true);

            shWindow = PowerPointTools2.PowerPointHelpers.GetActiveDocumentWindow();
            if (shWindow == null)
                return SyvoMex.HRESULT.S_FAILED;

            Microsoft.Office.Interop.PowerPoint.Presentation shCurrentPresentation = PowerPointTools2.PowerPointHelpers.GetActivePresentation();
            if (shCurrentPresentation == null)
                return SyvoMex.HRESULT.S_FAILED;

            // Slides.Paste inserts before the index it is given, so Count + 1 appends at the end;
            // with 8 slides the paste goes to position 9.
            int nWorkingSlideIndex = shCurrentPresentation.Slides.Count + 1;

            Microsoft.Office.Interop.PowerPoint.CustomLayout shLayout = null;

            //确认操作的页面
            if (PowerPointTools2.PowerPointHelpers.HasSelectedSlides(null))
            {
                PowerPointTools2.PowerPointHelpers.ActivatePaneOfViewType(Microsoft.Office.Interop.PowerPoint.PpViewType.ppViewSlide);
                List<Microsoft.Office.Interop.PowerPoint.Slide> vTagList = PowerPointTools2.PowerPointHelpers.GetSelectedSlideList();
                vTagList = vTagList.OrderBy(GetSlidePosition).ToList();
                // The last entry after ordering by GetSlidePosition gives the target, and + 1
                // places the paste right after it; if the selection orders to slides 3 and 6,
                // pasting starts at 7.
                nWorkingSlideIndex = vTagList[vTagList.Count - 1].SlideIndex + 1;
            }
            else
            {
                PowerPointTools2.PowerPointHelpers.HasPresentationSlides();
            }

            // The source presentation is declared outside the try so the finally block can close
            // it on every exit, including the early returns inside.
            Microsoft.Office.Interop.PowerPoint.Presentation shPresentation = null;
            SyvoMex.HRESULT hr = SyvoMex.HRESULT.S_FAILED;
            try
            {
                shPresentation = PowerPointTools2.PowerPointHelpers.OpenPresentation(sFilePath, false, false, false);
                PowerPointTools2.PowerPointHelpers.SetPresentationTag(shPresentation, Resources3.StringTable.GetString2(67716), Resources3.StringTable.GetString2(57888));
                PowerPointTools2.PowerPointHelpers.RecordWindowHandle(shPresentation);
                // A source with no slides ends with S_FAILED; the finally block still clears the
                // clipboard and closes the source.
                if (shPresentation == null || shPresentation.Slides.Count == 0)
                    return SyvoMex.HRESULT.S_FAILED;

                List<Microsoft.Office.Interop.PowerPoint.Slide> vSlideTempList = new List<Microsoft.Office.Interop.PowerPoint.Slide>();
                // Source slides are numbered from 1, and a -1 anywhere in vSlideList selects every
                // slide. Numbers out of range are ignored, and the result follows source order,
                // not list order: {5, 2} against a 3-slide file yields only slide 2.
                for (int i = 1; i <= shPresentation.Slides.Count; ++i)
                {
                    if (vSlideList.Contains(-1) || vSlideList.Contains(i))
                    {
                        vSlideTempList.Add(shPresentation.Slides[i]);
                    }
                }

                //修复复制整个PPT的时候多复制一张幻灯片的问题，如果当前已有的转场动画选择与目标ppt的转场相同，不发生变化，那不会发生多复制一张幻灯片的问题
                if (vSlideTempList.Count == 0 && vSlideList.Count == 1 && shPresentation.Slides.Count == 1)
                {
                    // One requested number that matched nothing, against a source with exactly one
                    // slide, still copies that slide; vSlideList {4} against a 1-slide file gives
                    // slide 1.
                    vSlideTempList.Add(shPresentation.Slides[1]);
                }

                // A null range from ToSlideRange counts as failure, so nothing is pasted.
                Microsoft.Office.Interop.PowerPoint.SlideRange shTempSlideRange = PowerPointTools2.PowerPointHelpers.ToSlideRange(vSlideTempList);
                if (shTempSlideRange == null)
                {
                    if (shPresentation != null)
                    {
                        if (App.Animation.Shared.AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS)
                            shPresentation.Save();

                        shPresentation.Close();
                        // Setting the reference to null keeps the finally block from saving and
                        // closing the same presentation again.
                        shPresentation = null;
                    }
                    return SyvoMex.HRESULT.S_FAILED;
                }

                // The clipboard is used as the transfer channel, which is why the finally block
                // clears it whichever way the method leaves.
                PowerPointClipboard.PowerPointHelper2.CopySlideRange(shTempSlideRange);
                // The returned range holds the pasted slides, which the loop below pairs by
                // position with the copied source range.
                Microsoft.Office.Interop.PowerPoint.SlideRange shPasted = shCurrentPresentation.Slides.Paste(nWorkingSlideIndex);

                if (shPasted != null)
                {
                    // Layouts come from GetFilledLayouts on the first pasted slide, and the last
                    // one is kept. shLayout is still null here, so with bInheritCurrentSlideLayout
                    // false the choice depends only on the list being non-empty. With it true,
                    // shLayout stays null and the layout branch below is never taken.
                    List<Microsoft.Office.Interop.PowerPoint.CustomLayout>  vCustomLayoutList = ShapeArrangement.ShapeArranger.GetInstance().GetFilledLayouts(shPasted[1]);
                    if (!bInheritCurrentSlideLayout)
                    {
                        if (nWorkingSlideIndex == 1 || shLayout == null)
                        {
                            if (vCustomLayoutList.Count > 0)
                                shLayout = vCustomLayoutList[vCustomLayoutList.Count - 1];
                        }
                    }

                    // Each slide has its own try, so a failing slide is skipped without reaching
                    // vInsertSlideList, while the remaining slides are still processed.
                    for(int i = 1; i <= shPasted.Count; ++i)
                    {
                        try
                        {
                            Microsoft.Office.Interop.PowerPoint.Slide curSlide = shPasted[i];
                            // Tag failures are ignored so the slide still gets its template,
                            // background and stamp.
                            try
                            {
                                //应用选中的转场
                                if (!String.IsNullOrEmpty(sTransitionName))
                                    PowerPointTools2.PowerPointHelpers.SetSlideTag(curSlide, Resources3.StringTable.GetString2(77772), sTransitionName);

                                //应用选中的动画
                                if (!String.IsNullOrEmpty(sAnimationName))
                                    PowerPointTools2.PowerPointHelpers.SetSlideTag(curSlide, Resources3.StringTable.GetString2(80690), sAnimationName);
                            }
                            catch{}

                            string sTag = PowerPointTools2.PowerPointHelpers.GetSlideTagValue(curSlide, Resources3.StringTable.GetString2(80736));
                            // The source file's design is applied again when the slide's tag
                            // equals a fixed string-table value, or whenever bCopyMaster is set.
                            if(sTag == Resources3.StringTable.GetString2(57762) || bCopyMaster)
                            {
                                curSlide.ApplyTemplate(sFilePath);
                            }

                            // For i from 1 to Count, i % (Count + 1) equals i, so each pasted
                            // slide pairs with the source slide at the same position; with Count 3
                            // and i 3, 3 % 4 = 3.
                            Microsoft.Office.Interop.PowerPoint.Slide beCopyed = shTempSlideRange[((i) % (shTempSlideRange.Count + 1))];

                            // The order of the checks matters: MatchesSolidBackground runs before
                            // shLayout is tested and may already recolor curSlide. The layout is
                            // assigned only when both slides follow a white master background;
                            // otherwise the source background is copied.
                            if(!bInheritCurrentSlideLayout && curSlide != null && MatchesSolidBackground(beCopyed, curSlide) && shLayout != null)
                            {
                                curSlide.CustomLayout = shLayout;
                            }
                            else if(beCopyed != null)
                                CopySlideBackground(beCopyed, curSlide);

                            // The slide is added before stamping, so a slide whose
                            // StampSlideMetadata throws is still returned to the caller.
                            vInsertSlideList.Add(curSlide);
                            //更新Copy之后的Slide的Tag
                            StampSlideMetadata(curSlide);
                        }
                        catch { }
                    }
                    // S_OK is set as soon as Paste returned a range, even if some slides failed in
                    // the loop; a null paste leaves S_FAILED.
                    hr = SyvoMex.HRESULT.S_OK;
                }
            }
            finally
            {
                // This runs on every exit from the try block, the early returns included.
                PowerPointClipboard.PowerPointHelper2.ClearClipboard();

                if (shPresentation != null)
                {
                    // Save before Close is called only for the WPS app type; for any other type
                    // the source is closed without a save call.
                    if (App.Animation.Shared.AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS)
                        shPresentation.Save();

                    shPresentation.Close();
                }
            }
            return hr;
        }

        /// <summary>
        /// 将已有的PPT页面插入到当前的幻灯片后面
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SyvoMex.HRESULT InsertSlidesFromFile(string sFilePath, List<int> vSlideList, bool bCopyMaster, ref List<Microsoft.Office.Interop.PowerPoint.Slide> vInsertSlideList, bool bInheritCurrentSlideLayout = false,
            string sAnimationName = "", string sTransitionName = "")
        {
            if (!File.Exists(sFilePath))
                return SyvoMex.HRESULT.S_FAILED;

            PowerPointTools2.PowerPointHelpers.StartUndoEntry();

            Microsoft.Office.Interop.PowerPoint.DocumentWindow shWindow = null;
            //没有打开的Presentation的时候，打开一个Presentation
            if (!PowerPointTools2.PowerPointHelpers.HasActivePresentation())
            {
                PowerPointTools2.PowerPointHelpers.AddNewPresentation(true);
            }

            //获取当前打开的窗口
            shWindow = PowerPointTools2.PowerPointHelpers.GetActiveDocumentWindow();
            if (shWindow == null)
                return SyvoMex.HRESULT.S_FAILED;

            //获取当前打开的Presentation
            Microsoft.Office.Interop.PowerPoint.Presentation shCurrentPresentation = PowerPointTools2.PowerPointHelpers.GetActivePresentation();
            if (shCurrentPresentation == null)
                return SyvoMex.HRESULT.S_FAILED;

            // InsertFromFile inserts after the index it is given, so Count places new slides at
            // the end; with 8 slides the first one goes after slide 8. This differs by one from
            // the paste index in InsertSlidesByCopy because Paste inserts before its index.
            int nWorkingSlideIndex = shCurrentPresentation.Slides.Count;

            Microsoft.Office.Interop.PowerPoint.CustomLayout shLayout = null;

            //确认操作的页面
            if (PowerPointTools2.PowerPointHelpers.HasSelectedSlides(null))
            {
                PowerPointTools2.PowerPointHelpers.ActivatePaneOfViewType(Microsoft.Office.Interop.PowerPoint.PpViewType.ppViewSlide);
                List<Microsoft.Office.Interop.PowerPoint.Slide> vTagList = PowerPointTools2.PowerPointHelpers.GetSelectedSlideList();
                vTagList = vTagList.OrderBy(GetSlideRank).ToList();
                // New slides go after the last selected slide as ordered by GetSlideRank; a
                // selection ending at slide 4 makes the first insert become slide 5.
                nWorkingSlideIndex = vTagList[vTagList.Count - 1].SlideIndex;
            }
            else
            {
                PowerPointTools2.PowerPointHelpers.HasPresentationSlides();
            }

            try
            {
                List<Microsoft.Office.Interop.PowerPoint.Slide> vInsertedSlideTag = new List<Microsoft.Office.Interop.PowerPoint.Slide>();
                // Each list entry becomes its own InsertFromFile call for a single source slide
                // (start equals end), in list order. Unlike InsertSlidesByCopy, a -1 entry is
                // passed straight to InsertFromFile.
                for(int i = 0; i < vSlideList.Count; ++i)
                {
                    try
                    {
                        // Comparing the slide count before and after shows whether a slide really
                        // went in. Only then is it kept and the position advanced, so the next
                        // slide lands after it: working index 4 puts a slide at 5 and moves the
                        // index to 5.
                        int nSlideCount = shCurrentPresentation.Slides.Count;
                        //使用新的API插入ppt
                        int nInsertIndex = shCurrentPresentation.Slides.InsertFromFile(sFilePath, nWorkingSlideIndex, vSlideList[i], vSlideList[i]);
                        int nSlideCountAfterInsert = shCurrentPresentation.Slides.Count;
                        if (nSlideCountAfterInsert > nSlideCount)
                        {
                            // The value returned by InsertFromFile is used as the index for
                            // fetching the inserted slide from the active presentation.
                            vInsertedSlideTag.Add(shCurrentPresentation.Slides[nInsertIndex]);
                            nWorkingSlideIndex += 1;
                        }
                    }
                    catch (System.SystemException)
                    {
                        //补偿动态表格插入不成功，自动向前找一个静态slide
                        vSlideList[i] -= 1;
                        //使用新的API插入ppt
                        int nSlideCount = shCurrentPresentation.Slides.Count;
                        // After a SystemException the source number is lowered by one and tried
                        // once more. This writes into the caller's vSlideList, so the source
                        // matching below sees the lowered number. An exception from this retry
                        // goes to the outer catch, which ends the method with S_OK.
                        int nInsertIndex = shCurrentPresentation.Slides.InsertFromFile(sFilePath, nWorkingSlideIndex, vSlideList[i], vSlideList[i]);

                        int nSlideCountAfterInsert = shCurrentPresentation.Slides.Count;
                        if (nSlideCountAfterInsert > nSlideCount)
                        {
                            vInsertedSlideTag.Add(shCurrentPresentation.Slides[nInsertIndex]);
                            nWorkingSlideIndex += 1;
                        }
                    }

                }

                //Insert后的最后一张Slide的版式
                Microsoft.Office.Interop.PowerPoint.SlideRange shTempSlideRange = PowerPointTools2.PowerPointHelpers.ToSlideRange(vInsertedSlideTag);
                if (shTempSlideRange == null)
                {
                    // This is the only S_FAILED after the window and presentation checks, reached
                    // when ToSlideRange gives null for the kept slides.
                    return SyvoMex.HRESULT.S_FAILED;
                }

                // The layout choice is the same as in InsertSlidesByCopy, made from the first
                // inserted slide.
                List<Microsoft.Office.Interop.PowerPoint.CustomLayout> vCustomLayoutList = ShapeArrangement.ShapeArranger.GetInstance().GetFilledLayouts(shTempSlideRange[1]);
                if (!bInheritCurrentSlideLayout)
                {
                    if (nWorkingSlideIndex == 1 || shLayout == null)
                    {
                        if (vCustomLayoutList.Count > 0)
                            shLayout = vCustomLayoutList[vCustomLayoutList.Count - 1];
                    }
                }

                Microsoft.Office.Interop.PowerPoint.Presentation shPresentation = null;
                try
                {
                    // The source is opened only after insertion, for its backgrounds. A missing or
                    // empty source returns S_OK because the slides are already in place.
                    shPresentation = PowerPointTools2.PowerPointHelpers.OpenPresentation(sFilePath, false, false, false);
                    if (shPresentation == null || shPresentation.Slides.Count == 0)
                        return SyvoMex.HRESULT.S_OK;

                    List<Microsoft.Office.Interop.PowerPoint.Slide> vSlideTempList = new List<Microsoft.Office.Interop.PowerPoint.Slide>();
                    for (int i = 1; i <= shPresentation.Slides.Count; ++i)
                    {
                        // Same selection rule as in InsertSlidesByCopy, applied to vSlideList
                        // after any lowering done by the retry.
                        if (vSlideList.Contains(-1) || vSlideList.Contains(i))
                        {
                            vSlideTempList.Add(shPresentation.Slides[i]);
                        }
                    }

                    //修复复制整个PPT的时候多复制一张幻灯片的问题，如果当前已有的转场动画选择与目标ppt的转场相同，不发生变化，那不会发生多复制一张幻灯片的问题
                    if (vInsertedSlideTag.Count == 0 && vSlideList.Count == 1 && shPresentation.Slides.Count == 1)
                    {
                        vSlideTempList.Add(shPresentation.Slides[1]);
                    }

                    Microsoft.Office.Interop.PowerPoint.SlideRange shSlideRange = PowerPointTools2.PowerPointHelpers.ToSlideRange(vSlideTempList);
                    if (shSlideRange == null)
                    {
                        if (shPresentation != null)
                        {
                            if (App.Animation.Shared.AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS)
                                shPresentation.Save();

                            shPresentation.Close();
                        }
                        return SyvoMex.HRESULT.S_OK;
                    }

                    //复制之后的SlideRange
                    for(int i = 1; i <= shSlideRange.Count; ++i)
                    {
                        try
                        {
                            Microsoft.Office.Interop.PowerPoint.Slide curSlide = shTempSlideRange[i];
                            try
                            {
                                //应用选中的转场
                                if (!String.IsNullOrEmpty(sTransitionName))
                                    PowerPointTools2.PowerPointHelpers.SetSlideTag(curSlide, Resources3.StringTable.GetString2(77772), sTransitionName);

                                //应用选中的动画
                                if (!String.IsNullOrEmpty(sAnimationName))
                                    PowerPointTools2.PowerPointHelpers.SetSlideTag(curSlide, Resources3.StringTable.GetString2(80690), sAnimationName);
                            }
                            catch { }

                            string sTag = PowerPointTools2.PowerPointHelpers.GetSlideTagValue(curSlide, Resources3.StringTable.GetString2(80736));
                            if (sTag == Resources3.StringTable.GetString2(57762) || bCopyMaster)
                            {
                                curSlide.ApplyTemplate(sFilePath);
                            }

                            // As above, i % (Count + 1) equals i across the loop, pairing
                            // positions one to one.
                            Microsoft.Office.Interop.PowerPoint.Slide beCopyed = shSlideRange[((i) % (shSlideRange.Count + 1))];
                            if (!bInheritCurrentSlideLayout && curSlide != null && MatchesSolidBackground(beCopyed, curSlide) && shLayout != null)
                            {
                                curSlide.CustomLayout = shLayout;
                            }
                            else if(beCopyed != null)
                                CopySlideBackground(beCopyed, curSlide);

                            //将插入之后的所有的Slide都放入vInsertSlideList中
                            vInsertSlideList.Add(curSlide);
                            //更新Copy之后的Slide的Tag
                            StampSlideMetadata(curSlide);
                        }
                        catch { }
                    }
                }
                catch { }
                finally
                {
                    if (shPresentation != null)
                    {
                        if (App.Animation.Shared.AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS)
                            shPresentation.Save();

                        shPresentation.Close();
                    }
                }
            }
            catch (System.SystemException)
            {
            }

            // Every path past the empty-insert check returns S_OK, swallowed exceptions included;
            // what was added to vInsertSlideList shows what actually happened.
            return SyvoMex.HRESULT.S_OK;
        }

        /// <summary>
        /// Returns true only when aSlide has a solid background fill, both slides follow the master
        /// background and the fill color equals white as converted by ToBgrHex. For any other solid
        /// background it copies aSlide's color onto bSlide and returns false. A non-solid fill, a
        /// null slide or an exception also gives false, with no change.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool MatchesSolidBackground(Microsoft.Office.Interop.PowerPoint.Slide aSlide, Microsoft.Office.Interop.PowerPoint.Slide bSlide)
        {
            try
            {
                if (aSlide == null || bSlide == null)
                    return false;
                Microsoft.Office.Interop.PowerPoint.ShapeRange shBackground = aSlide.Background;
                if (shBackground != null)
                {
                    if (shBackground.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
                    {
                        int nBgColor = Conversion.ColorMatcher.ToBgrHex(System.Drawing.Color.White);
                        if (aSlide.FollowMasterBackground == Microsoft.Office.Core.MsoTriState.msoTrue && bSlide.FollowMasterBackground == Microsoft.Office.Core.MsoTriState.msoTrue && shBackground.Fill.ForeColor.RGB == nBgColor)
                        {
                            return true;
                        }
                        else
                        {
                            // bSlide is detached from the master first so that the color set on
                            // its own background takes effect.
                            bSlide.FollowMasterBackground = Microsoft.Office.Core.MsoTriState.msoFalse;
                            bSlide.Background.Fill.ForeColor.RGB = shBackground.Fill.ForeColor.RGB;
                            return false;
                        }
                    }
                }
            }
            catch { }

            return false;
        }

        /// <summary>
        /// A solid fill is copied as a color. Any other fill is handled by rendering aSlide to an
        /// image with all its shapes and master shapes hidden, so the image holds only the
        /// background, and setting that image as bSlide's background picture. Every path returns
        /// S_OK, and errors are swallowed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private SyvoMex.HRESULT CopySlideBackground(Microsoft.Office.Interop.PowerPoint.Slide aSlide, Microsoft.Office.Interop.PowerPoint.Slide bSlide)
        {
            try
            {
                Microsoft.Office.Interop.PowerPoint.ShapeRange shBackground = aSlide.Background;
                if (shBackground != null)
                {
                    if (shBackground.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
                    {
                        bSlide.FollowMasterBackground = Microsoft.Office.Core.MsoTriState.msoFalse;
                        bSlide.Background.Fill.ForeColor.RGB = shBackground.Fill.ForeColor.RGB;
                        return SyvoMex.HRESULT.S_OK;
                    }
                }

                // Each shape's original visibility is recorded so it can be restored once the
                // export is done.
                Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, Microsoft.Office.Core.MsoTriState> vVisbleTagList = new Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, Microsoft.Office.Core.MsoTriState>();

                if (aSlide.Shapes.Count > 0)
                {
                    Microsoft.Office.Interop.PowerPoint.ShapeRange shShapes = aSlide.Shapes.Range(System.Reflection.Missing.Value);
                    var vShapeList = ShapeArrangement.ShapeArranger.GetInstance().ListShapes(shShapes);
                    if (vShapeList.Count > 0)
                    {
                        foreach (var cur in vShapeList)
                        {
                            vVisbleTagList.Add(cur, cur.Visible);
                            cur.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                        }
                    }
                }

                // Master shapes are turned off as well so they do not appear in the exported
                // image.
                aSlide.DisplayMasterShapes = Microsoft.Office.Core.MsoTriState.msoFalse;
                //Export成图片，然后使用
                {
                    // The temp file name joins the temp directory, the current tick count and a
                    // string-table suffix, so calls made at different ticks get different names.
                    string sTempPath = System.IO.Path.GetTempPath() + System.DateTime.Now.Ticks + Resources3.StringTable.GetString2(58226);
                    aSlide.Export(sTempPath, Resources3.StringTable.GetString2(63356), 0, 0);
                    // The picture is applied only if the export actually produced the file.
                    if (File.Exists(sTempPath))
                    {
                        bSlide.FollowMasterBackground = Microsoft.Office.Core.MsoTriState.msoFalse;
                        bSlide.Background.Fill.UserPicture(sTempPath);
                    }
                    // Visibility is restored whether or not the file exists; an exception before
                    // this point skips the restore.
                    if (vVisbleTagList.Count > 0)
                    {
                        foreach (var cur in vVisbleTagList)
                        {
                            cur.Key.Visible = cur.Value;
                        }
                    }
                }
            }
            catch { }
            return SyvoMex.HRESULT.S_OK;
        }

        /// <summary>
        /// Writes the current date and a fixed marker into the slide's tags, and the same pair into
        /// every shape from FlattenShapeRange. Each shape then gets a category tag by name match
        /// and a tag holding the tail of its name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StampSlideMetadata(Microsoft.Office.Interop.PowerPoint.Slide curSlide)
        {
            // ToLongDateString follows the current culture and carries no time of day, so the
            // stored text varies by machine settings.
            string sTime = DateTime.Now.ToLongDateString();
            PowerPointTools2.PowerPointHelpers.SetSlideTag(curSlide, Resources3.StringTable.GetString2(80778), sTime);
            PowerPointTools2.PowerPointHelpers.SetSlideTag(curSlide, Resources3.StringTable.GetString2(80816), Resources3.StringTable.GetString2(80854));

            //为每个Shape都添加可识别的属性
            Microsoft.Office.Interop.PowerPoint.ShapeRange vTagList = curSlide.Shapes.Range(System.Reflection.Missing.Value);
            if (vTagList.Count > 0)
            {
                var vShapeList = ShapeArrangement.ShapeArranger.GetInstance().FlattenShapeRange(vTagList);
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in vShapeList)
                {
                    PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(80778), sTime);
                    PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(80816), Resources3.StringTable.GetString2(80854));

                    // The name checks run in a fixed order and the first match wins, so a name
                    // containing several of the substrings gets the earliest category. Names
                    // matching none get no category tag.
                    if (shape.Name.Contains(Resources3.StringTable.GetString2(80868)))
                    {
                        PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(80896), Resources3.StringTable.GetString2(80918));
                    }
                    else if (shape.Name.Contains(Resources3.StringTable.GetString2(80940)))
                    {
                        PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(80896), Resources3.StringTable.GetString2(80962));
                    }
                    else if (shape.Name.Contains(Resources3.StringTable.GetString2(80976)))
                    {
                        PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(80896), Resources3.StringTable.GetString2(81004));
                    }
                    else if (shape.Name.Contains(Resources3.StringTable.GetString2(81024)))
                    {
                        PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(80896), Resources3.StringTable.GetString2(77336));
                    }
                    else if (shape.Name.Contains(Resources3.StringTable.GetString2(81044)))
                    {
                        PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(80896), Resources3.StringTable.GetString2(81064));
                    }
                    else if (shape.Name.Contains(Resources3.StringTable.GetString2(81076)))
                    {
                        PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(80896), Resources3.StringTable.GetString2(81102));
                    }
                    else if (shape.Name.Contains(Resources3.StringTable.GetString2(81120)))
                    {
                        PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(80896), Resources3.StringTable.GetString2(81142));
                    }

                    // Everything after the first character of the last match is stored. For a
                    // 12-character name matched at 7 this is Substring(8, 12 - 7 - 1 = 4), the
                    // last four characters; a match on the final character stores an empty string.
                    int lastUndersCore = shape.Name.LastIndexOf(Resources3.StringTable.GetString2(55952));
                    if (lastUndersCore != -1)
                    {
                        string leftName = shape.Name.Substring(lastUndersCore + 1, shape.Name.Length - lastUndersCore - 1);
                        PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(81156), leftName);
                    }
                }
            }
        }
    }
}
