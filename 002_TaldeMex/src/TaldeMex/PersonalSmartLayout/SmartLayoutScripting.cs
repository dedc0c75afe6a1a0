/*
 * Connects a hosted web panel to PowerPoint so that downloaded smart-layout templates can be
 * previewed against the current slide and then inserted. ActivateSlide records the current slide
 * and sends its picture and text counts to the page. _ResourceCount and ExportResources parse the
 * page's resource list, fetch each template through _GetSmartLayoutSource, render it with the
 * slide's content in a scratch presentation, and push each thumbnail back to the page. Four
 * dictionaries keyed by slide ID hold the shared state: two slide-layout reads, and per-resource
 * paths of the thumbnail images and of the saved .pptx copies. SmartLayoutApply and
 * SmartLayoutApply2 insert slides either by importing a saved .pptx that still exists or by
 * rendering again. _isLoading is true while the loading overlay shown by Web_showLoading is up,
 * and ActivateSlide refuses to switch slides during that time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using App.Presentation;
using ControlRegistry;
using Dialogs3;
using Downloads2;
using FormatCopying;
using Hashing;
using Microsoft.Office.Interop.PowerPoint;
using Newtonsoft.Json;
using PowerPointAutomation;
using TaldeMex.PAHelperTool.download_helper;
using PowerPointTools2;
using SyvoMex;
using SyvoMex.PAHelperTool;
using Resources3;
using ResourceManifest;
using ShapeArrangement;
using SlideMapping;
using SmartLayoutExport;
using Telemetry.Usage;
using Updater2;

namespace TaldeMex.PersonalSmartLayout
{
    /// <summary>
    /// The class is marked ComVisible, which WebBrowser requires of an object exposed to page
    /// script, so the page can call its public methods such as SmartLayoutView, SmartLayoutApply
    /// and DataLoadFinish. Dispose deletes the image and .pptx files that the caches point to.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class SmartLayoutScripting : ObjectForScripting, IDisposable
    {
        /// <summary>
        /// Set by Web_showLoading and cleared by Web_hideLoading. SetLoadingVisible shows the
        /// overlay without touching it, so only the full generate and apply runs block
        /// ActivateSlide.
        /// </summary>
        private bool _isLoading = false;
        public bool IsLoading { get { return _isLoading; } }

        #region 状态切换

        /// <summary>
        /// Maps slide ID to the layout read without images. Its text and picture counts feed the
        /// panel's preview text, and SmartLayoutView compares them with a fresh read to detect
        /// edited slides.
        /// </summary>
        private Dictionary<string, ExportOptions> _CacheSlideDatas = new Dictionary<string, ExportOptions>();
        /// <summary>
        /// Maps slide ID to the full layout read with images. Each entry owns a resource that is
        /// released before it is replaced or removed. When a slide has no entry, _ResourceCount
        /// treats all of that slide's thumbnails as stale.
        /// </summary>
        private Dictionary<string, ExportOptions> _CacheSlideDatas_OneSlide = new Dictionary<string, ExportOptions>();
        /// <summary>
        /// Maps slide ID to a map from resource ID to the rendered thumbnail image path. The files
        /// are deleted whenever their entries are cleared.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> _CacheSmartLayoutSources = new Dictionary<string, Dictionary<string, string>>();
        /// <summary>
        /// Maps slide ID to a map from resource ID to the saved .pptx of the rendered slide. The
        /// apply methods import from this file instead of rendering again.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> _CacheSmartLayoutSources2 = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// Every cache lookup uses this slide's SlideID as a string, or "" when PowerPointHelpers
        /// reports the slide as not accessible, and an empty key stops most methods early.
        /// </summary>
        private Slide _CurrSlide;
        /// <summary>
        /// Makes sure the main panel is shown and brought to the front only once, on the first
        /// apply after construction.
        /// </summary>
        private bool _panelTipsPending = true;
        /// <summary>
        /// Set by ReloadCurrentSlide when it decides to regenerate. DataLoadFinish consumes it to
        /// run the full thumbnail generation once.
        /// </summary>
        private bool _firstLoad = false;
        /// <summary>
        /// These two one-shot flags are stored by ActivateSlide and consumed and reset in
        /// DataLoadFinish.
        /// </summary>
        private bool _reviewTipsShow_Local = false;
        private bool _localGenNew = false;

        /// <summary>
        /// Caps how many uncached resources _ResourceCount renders in one call, and a value of 0 or
        /// less removes the cap. With the value 10 and 25 uncached resources, only the first 10 met
        /// while enumerating are rendered.
        /// </summary>
        private int _SearchCount = 10;

        /// <summary>
        /// Returns true only when it switches to an accessible slide whose ID differs from the
        /// current one. A null slide clears the current slide and returns false, the same slide
        /// returns false without a reload, and every call is ignored while loading is in progress.
        /// </summary>
        internal bool ActivateSlide(Slide slide, bool reviewTipsShow = false, bool localGenNew = false)
        {
            if (IsLoading)
                return false;
            if (slide == null)
            {
                _CurrSlide = null;
                return false;
            }

            // An inaccessible or null old slide yields "", so any accessible new slide counts as a
            // change.
            string oldid = PowerPointHelpers.IsSlideAccessible(_CurrSlide) ? _CurrSlide.SlideID.ToString() : "";
            string newid = PowerPointHelpers.IsSlideAccessible(slide) ? slide.SlideID.ToString() : "";
            if (newid != oldid &&
                !string.IsNullOrEmpty(newid))
            {
                _CurrSlide = slide;
                _reviewTipsShow_Local = reviewTipsShow;
                _localGenNew = localGenNew;
                // This reload only fills the image-less cache and the preview text. Thumbnails are
                // generated later through ReloadCurrentSlide and DataLoadFinish.
                ReloadCurrentSlideData();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// The slide is read at most once per slide ID, and a cached entry is reused even if the
        /// slide was edited, so callers that need fresh counts clear the entry first, as
        /// ResetAndRegenerate does.
        /// </summary>
        private void ReloadCurrentSlideData()
        {
            var slidid = PowerPointHelpers.IsSlideAccessible(_CurrSlide) ? _CurrSlide.SlideID.ToString() : "";

            if (!string.IsNullOrEmpty(slidid))
            {
                if (!this._CacheSlideDatas.ContainsKey(slidid))
                {
                    var slideinfo = LayoutPublisher.ReadSlideLayoutWithoutImages(_CurrSlide);
                    if (null != slideinfo)
                        this._CacheSlideDatas.Add(slidid, slideinfo);
                }
                // This is checked again because the read can return null, and in that case nothing
                // is sent to the page.
                if (_CacheSlideDatas.ContainsKey(slidid))
                {
                    var _slidedata = _CacheSlideDatas[slidid];
                    this.Web_previewText(_slidedata);
                }
            }
        }

        #endregion 状态切换

        #region 相关服务调用 服务器、djs

        /// <summary>
        /// The page's download request is routed to SmartLayoutApply.
        /// </summary>
        public override void DownloadFile(string jsContent)
        {
            SmartLayoutApply(jsContent);
        }

        /// <summary>
        /// 切换调用方法
        /// </summary>
        public void SmartLayoutView(string jsContent)
        {
            UsageTracker.GetInstance().Record("PersonalSmartLayout", "SmartLayoutView", StringTable.GetString2(60540), StringTable.GetString2(148340));
            // A slide must be selected, and the first selected slide must have visible content.
            // Collection indexes in PowerPoint interop start at 1, so [1] is the first selected
            // slide.
            if (!PowerPointHelpers.HasSelectedSlides(null) ||
                !ShapeArranger.GetInstance().HasVisibleContent(PowerPointHelpers.GetSelectedSlides()[1]))
            {
                MessageDisplay.Show2(
                    "ppt智能排版升级公告", null, "PersonalSmartLayout", MessageDisplay.MessageButtons.Ok, false, true,
                    StringTable.GetString2(148474), StringTable.GetString2(55922), -1, false, "知道了", false,
                    MessageDisplay.MessageIcon.Notice, "", false);
                return;
            }
            var csize = PowerPointHelpers.GetSlideSize();
            // keepratio is true when the slide's aspect ratio is closer to 4:3 than to 16:9. For a
            // 720x540 slide the ratio is 1.333, so r1 = 0 and r2 = 0.444, giving true. For a
            // 960x540 slide the ratio is 1.778, giving false.
            var r1 = Math.Abs(csize.Width / csize.Height - 4f / 3f);
            var r2 = Math.Abs(csize.Width / csize.Height - 16f / 9f);
            var keepratio = r1 < r2 ? true : false;

            var tempdata = smartlayoutParseData(jsContent, keepratio);
            var keyid = PowerPointHelpers.IsSlideAccessible(_CurrSlide) ? _CurrSlide.SlideID.ToString() : "";
            // If the counts cached at activation differ from a fresh read, the slide was edited
            // since then. All caches for the slide are rebuilt, and the method returns without
            // rendering, so the user has to request the view again.
            if (_CacheSlideDatas.ContainsKey(keyid))
            {
                var slidedata = LayoutPublisher.ReadSlideLayoutWithoutImages(_CurrSlide);
                var _slidedata = _CacheSlideDatas[keyid];
                if (null != slidedata &&
                    (_slidedata.GetTexts().Count != slidedata.GetTexts().Count ||
                     _slidedata.GetPictures().Count != slidedata.GetPictures().Count))
                {
                    this.ResetAndRegenerate();
                    return;
                }
            }
            // Dropping the full layout makes ExportResources read the current slide again before
            // it renders this single resource.
            _ClearOneCacheSlideDatas();
            List<ResourceDescriptor> add_slidedatas = new List<ResourceDescriptor>();
            add_slidedatas.Add(tempdata);
            // Only a total failure shows the notice, because a single-item list can only fully
            // succeed or fully fail.
            var result_generate = ExportResources(add_slidedatas);
            if (result_generate == HRESULT.S_FAILED)
            {
                MessageDisplay.Show2(
                    "请将您当前PowerPoint关闭几分钟后再次尝试", null, "", MessageDisplay.MessageButtons.Ok, true, true,
                    "知道了", StringTable.GetString2(55922), -1, false, "知道了", false,
                    MessageDisplay.MessageIcon.Notice, "", false);
            }
        }

        /// <summary>
        /// 下载流程
        /// </summary>
        public void SmartLayoutApply(string jsContent)
        {
            // 统计
            UsageTracker.GetInstance().Record("PersonalSmartLayout", "SmartLayoutApply", StringTable.GetString2(60540), StringTable.GetString2(148524));

            // Opens an undo entry before the slide is inserted and the old slide may be deleted.
            PowerPointHelpers.StartUndoEntry();
            MessageDisplay.Show2(
                "生成幻灯片缩略图后，该页面将会直接插到当前页前，如果当前页已生成过缩略图，将进行替换。生成后可适当修改文字大小"
                , null
                , ""
                , MessageDisplay.MessageButtons.OkDoNotShowAgain
                , true, true, "知道了", StringTable.GetString2(55922), -1, false, "知道了", false
                , MessageDisplay.MessageIcon.Notice, "", false);
            // Holding Ctrl replaces the current slide, which means the old slide is deleted and
            // its caches move to the new slide's ID. Holding Shift re-reads the slide's layout
            // before a render.
            var keepCurrentSlide = !PowerPointHelpers.IsControlPressed();
            var reloadLayout = PowerPointHelpers.IsShiftPressed();
            this.Web_showLoading();
            // DoEvents lets the overlay paint before the long COM work starts.
            System.Windows.Forms.Application.DoEvents();

            var csize = PowerPointHelpers.GetSlideSize();
            var r1 = Math.Abs(csize.Width / csize.Height - 4f / 3f);
            var r2 = Math.Abs(csize.Width / csize.Height - 16f / 9f);
            // This repeats the 4:3 versus 16:9 test used in SmartLayoutView.
            var keepratio = r1 < r2 ? true : false;

            var temp = smartlayoutParseData(jsContent, keepratio);
            var slidId = PowerPointHelpers.IsSlideAccessible(_CurrSlide) ? _CurrSlide.SlideID.ToString() : "";
            // The slide is captured here because ActivateSlide at the end replaces _CurrSlide.
            var currslide = _CurrSlide;
            Slide newslide = null;

            // Without a parsed resource ID and an accessible current slide, nothing is inserted,
            // and only the overlay and the panel are handled.
            if (null != temp &&
                !string.IsNullOrEmpty(temp.ResourceId) &&
                !string.IsNullOrEmpty(slidId))
            {
                try
                {
                    // A failed usage report is ignored so that it cannot stop the insertion.
                    UpdateService2.GetInstance().SendUsageReportAsync(temp.ResourceId, StringTable.GetString2(59078));
                }
                catch
                {
                }

                // Fast path: if ExportResources saved a .pptx for this slide and resource and the
                // file still exists, it is imported at the current slide's index instead of
                // rendering again.
                if (this._CacheSmartLayoutSources2.ContainsKey(slidId) &&
                   this._CacheSmartLayoutSources2[slidId].ContainsKey(temp.ResourceId) &&
                   System.IO.File.Exists(this._CacheSmartLayoutSources2[slidId][temp.ResourceId]))
                {
                    var pppath = this._CacheSmartLayoutSources2[slidId][temp.ResourceId];
                    try
                    {
                        var ppt = currslide.Parent as Presentation;
                        if (null != ppt)
                        {
                            var source = _GetSmartLayoutSource(temp);
                            // Any exception here, including a null source when the template cannot
                            // be fetched, is swallowed and leaves newslide null, so the code falls
                            // back to rendering.
                            newslide = SlideTools3.ImportSlide(pppath, ppt, currslide.SlideIndex, source.GetKeepRatioShapes());
                            LayoutPublisher.ApplyBackground(newslide, source);
                        }
                    }
                    catch
                    {
                    }
                }
                // Fallback path: the template is rendered with the slide's layout data at the
                // first selected slide's index.
                if (null == newslide)
                {
                    var source_reder = smartLayoutGetSlideData(reloadLayout);
                    var source2 = _GetSmartLayoutSource(temp);
                    if (null != source2 &&
                        null != source_reder &&
                        PowerPointHelpers.HasSelectedSlides(null))
                    {
                        source_reder.SetSlideIndex(PowerPointHelpers.GetSelectedSlides()[1].SlideIndex);
                        Slide renderedSlide;
                        var result = LayoutPublisher.RenderSmartLayoutSlide(source2, source_reder, out renderedSlide, null);
                        if ((bool)result)
                        {
                            newslide = renderedSlide;
                        }
                    }
                }
                if (null != newslide)
                {
                    // When the slide is replaced, each cache entry moves from the old ID to the
                    // new one, but only if the new ID has no entry yet and the old ID has one, so
                    // the thumbnails and .pptx copies follow the content.
                    if (!keepCurrentSlide)
                    {
                        var slidIdNew = newslide.SlideID.ToString();
                        if (!this._CacheSlideDatas.ContainsKey(slidIdNew) &&
                            this._CacheSlideDatas.ContainsKey(slidId))
                        {
                            this._CacheSlideDatas.Add(slidIdNew, this._CacheSlideDatas[slidId]);
                            this._CacheSlideDatas.Remove(slidId);
                        }
                        if (!this._CacheSlideDatas_OneSlide.ContainsKey(slidIdNew) &&
                            this._CacheSlideDatas_OneSlide.ContainsKey(slidId))
                        {
                            this._CacheSlideDatas_OneSlide.Add(slidIdNew, this._CacheSlideDatas_OneSlide[slidId]);
                            this._CacheSlideDatas_OneSlide.Remove(slidId);
                        }
                        if (!this._CacheSmartLayoutSources.ContainsKey(slidIdNew) &&
                            this._CacheSmartLayoutSources.ContainsKey(slidId))
                        {
                            this._CacheSmartLayoutSources.Add(slidIdNew, this._CacheSmartLayoutSources[slidId]);
                            this._CacheSmartLayoutSources.Remove(slidId);
                        }
                        if (!this._CacheSmartLayoutSources2.ContainsKey(slidIdNew) &&
                            this._CacheSmartLayoutSources2.ContainsKey(slidId))
                        {
                            this._CacheSmartLayoutSources2.Add(slidIdNew, this._CacheSmartLayoutSources2[slidId]);
                            this._CacheSmartLayoutSources2.Remove(slidId);
                        }
                    }
                    if (null != currslide && !keepCurrentSlide)
                    {
                        // The old slide is deleted only after the caches have moved, because its
                        // ID is read earlier into slidId.
                        currslide.Delete();
                    }
                }
                else
                {
                    // Neither path produced a slide, so a download-failure notice is shown.
                    MessageDisplay.Show2(
                        "资源下载失败，请检测网络是否可用"
                        , null
                        , ""
                        , MessageDisplay.MessageButtons.Ok
                        , true, true, "知道了", StringTable.GetString2(55922), -1, false, "知道了", false
                        , MessageDisplay.MessageIcon.Notice, "", false);
                }
            }

            this.Web_hideLoading();

            // The main panel comes from the control cache, or from the MainForm singleton when the
            // cache holds no MainForm.
            var ss = ControlCache.GetInstance().GetControl(ControlCache.ControlKey2.MainPanel) as MainForm ?? MainForm.GetInstance();
            if (_panelTipsPending)
            {
                ss.ShowWithOwner();
                _panelTipsPending = false;
                ss.BringToFront();
            }

            if (newslide != null)
            {
                // Loading was cleared above, so ActivateSlide accepts the new slide, which has a
                // new ID. It makes the slide current and sends its counts to the page.
                ActivateSlide(newslide, false, false);
                newslide.Select();
            }
        }

        /// <summary>
        /// Batch insert: every distinct resource in the page's data is rendered or imported at
        /// consecutive positions starting at the first selected slide. This method neither deletes
        /// the current slide nor moves any caches.
        /// </summary>
        public void SmartLayoutApply2(string jsContent)
        {
            PowerPointHelpers.StartUndoEntry();
            PowerPointHelpers.IsControlPressed();
            var reloadLayout = PowerPointHelpers.IsShiftPressed();
            this.Web_showLoading();
            System.Windows.Forms.Application.DoEvents();

            var csize = PowerPointHelpers.GetSlideSize();
            var r1 = Math.Abs(csize.Width / csize.Height - 4f / 3f);
            var r2 = Math.Abs(csize.Width / csize.Height - 16f / 9f);
            var keepratio = r1 < r2 ? true : false;

            Dictionary<string, ResourceDescriptor> temps = new Dictionary<string, ResourceDescriptor>();
            var datastr = this.Web_getData();
            // The page data is a JSON array. Each element is turned back into a string and parsed,
            // and for repeated resource IDs only the first one is kept.
            var arry = JsonConvert.DeserializeObject<System.Collections.ArrayList>(datastr);
            if (null != arry)
            {
                foreach (var o in arry)
                {
                    var str = o.ToString();
                    if (null != str)
                    {
                        var temp = smartlayoutParseData(str, keepratio);
                        if (null != temp && !string.IsNullOrEmpty(temp.ResourceId) &&
                            !temps.ContainsKey(temp.ResourceId))
                        {
                            temps.Add(temp.ResourceId, temp);
                        }
                    }
                }
            }

            if (!PowerPointHelpers.HasSelectedSlides(null))
            {
                this.Web_hideLoading();
                return;
            }
            int progressIndex = 0;
            // index advances only after a slide is inserted, so a failed resource does not leave a
            // gap. For example, starting at slide 3 with three resources where the second fails,
            // the inserts target positions 3 and 4.
            int index = PowerPointHelpers.GetSelectedSlides()[1].SlideIndex;
            foreach (var ss in temps.Values)
            {
                var slidId = PowerPointHelpers.IsSlideAccessible(_CurrSlide) ? _CurrSlide.SlideID.ToString() : "";
                var currslide = _CurrSlide;
                Slide newslide = null;

                if (null != ss &&
                    !string.IsNullOrEmpty(ss.ResourceId) &&
                    !string.IsNullOrEmpty(slidId))
                {
                    // progressIndex counts from 0, so with three resources the text shows 0/3, 1/3
                    // and 2/3.
                    this.Web_setLoadingText(String.Format("正在生成排版项目（{0}/{1}）...", progressIndex, temps.Count));

                    if (this._CacheSmartLayoutSources2.ContainsKey(slidId) &&
                       this._CacheSmartLayoutSources2[slidId].ContainsKey(ss.ResourceId) &&
                       System.IO.File.Exists(this._CacheSmartLayoutSources2[slidId][ss.ResourceId]))
                    {
                        var pppath = this._CacheSmartLayoutSources2[slidId][ss.ResourceId];
                        try
                        {
                            var ppt = currslide.Parent as Presentation;
                            if (null != ppt)
                            {
                                var source = _GetSmartLayoutSource(ss);
                                newslide = SlideTools3.ImportSlide(pppath, ppt, index, source.GetKeepRatioShapes());
                                LayoutPublisher.ApplyBackground(newslide, source);

                                index++;
                            }
                        }
                        catch
                        {
                        }
                    }
                    if (null == newslide)
                    {
                        var source_reder = smartLayoutGetSlideData(reloadLayout);
                        var source2 = _GetSmartLayoutSource(ss);

                        if (null != source2 &&
                            null != source_reder &&
                            PowerPointHelpers.HasSelectedSlides(null))
                        {
                            source_reder.SetSlideIndex(index);
                            Slide renderedSlide;
                            var result = LayoutPublisher.RenderSmartLayoutSlide(source2, source_reder, out renderedSlide, null);
                            if ((bool)result)
                            {
                                newslide = renderedSlide;
                                index++;
                            }
                        }
                    }
                }
                progressIndex++;
            }

            this.Web_hideLoading();
            var ss2 = ControlCache.GetInstance().GetControl(ControlCache.ControlKey2.MainPanel) as MainForm ?? MainForm.GetInstance();
            if (_panelTipsPending)
            {
                ss2.ShowWithOwner();
                _panelTipsPending = false;
                ss2.BringToFront();
            }
        }

        /// <summary>
        /// 数据 下载资源完成后调用
        /// </summary>
        public void DataLoadFinish(string resIds)
        {
            var keyid = PowerPointHelpers.IsSlideAccessible(_CurrSlide) ? _CurrSlide.SlideID.ToString() : "";
            if (string.IsNullOrEmpty(keyid))
                return;

            // The design-count report runs once per ActivateSlide call made with localGenNew, and
            // only when _userData is a PersonalSmartLayoutLib.
            if (this._localGenNew)
            {
                var pp = this._userData as PersonalSmartLayoutLib;
                if (null != pp)
                {
                    // 排版 设计统计
                    pp.ReportDesignCount();
                }
                this._localGenNew = false;
            }

            // After ReloadCurrentSlide has chosen to regenerate, this branch renders the page's
            // resources through _ResourceCount and ignores resIds. A partial result asks the user
            // to close PowerPoint for 1 to 3 minutes, and a total failure asks for a restart.
            if (_firstLoad)
            {
                _firstLoad = false;
                var resCountOld = _ResourceCount();
                if (resCountOld == HRESULT.S_NONAllOK)
                {
                    MessageDisplay.Show2(
                        "请将您当前PowerPoint关闭1到3分钟后再次尝试", null, "", MessageDisplay.MessageButtons.Ok, true, true, "知道了", StringTable.GetString2(55922), -1, false, "知道了", false, MessageDisplay.MessageIcon.Notice, "", false);
                    return;
                }
                else if (resCountOld == HRESULT.S_FAILED)
                {
                    MessageDisplay.Show2(
                        "首次运行过程中外部调用失败，请重启ppt重新尝试", null, "", MessageDisplay.MessageButtons.Ok, true, true, "知道了", StringTable.GetString2(55922), -1, false, "知道了", false, MessageDisplay.MessageIcon.Notice, "", false);
                    return;
                }
            }
            else if (!string.IsNullOrEmpty(resIds))
            {
                // Otherwise only thumbnails that are already cached are sent, and only for the
                // listed IDs. Empty entries, such as the middle one in "a,,b", are skipped.
                var arry = resIds.Split(new char[] { ',' });
                if (!string.IsNullOrEmpty(keyid))
                {
                    // The review tips are shown at most once per ActivateSlide call made with
                    // reviewTipsShow.
                    if (this._reviewTipsShow_Local)
                    {
                        PersonalSmartLayoutLib.GetSmartLayoutLib().ShowReivewTips();
                        this._reviewTipsShow_Local = false;
                    }

                    if (!string.IsNullOrEmpty(keyid) &&
                        this._CacheSmartLayoutSources.ContainsKey(keyid))
                    {
                        var sources = this._CacheSmartLayoutSources[keyid];
                        foreach (var s in arry)
                        {
                            if (!string.IsNullOrEmpty(s) &&
                                sources.ContainsKey(s))
                            {
                                _WebThumbnailViewHandle(s, sources[s]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears all four caches for the current slide, deleting its thumbnail and .pptx files,
        /// and then re-reads its counts. Unlike ReloadCurrentSlide, it does not set _firstLoad.
        /// </summary>
        internal void ResetAndRegenerate()
        {
            var slidId = PowerPointHelpers.IsSlideAccessible(this._CurrSlide) ? this._CurrSlide.SlideID.ToString() : "";
            if (!string.IsNullOrEmpty(slidId))
            {
                ClearCurrentCacheSlideDatas();
                _ClearOneCacheSlideDatas();
                _ClearCurrentCacheSlideDatas();
                ReloadCurrentSlideData();
            }
        }

        /// <summary>
        /// Decides whether the current slide's thumbnails must be rebuilt. They are rebuilt when no
        /// full layout is cached for the slide, or when the cached full layout differs from a fresh
        /// read.
        /// </summary>
        internal void ReloadCurrentSlide()
        {
            var slidId = PowerPointHelpers.IsSlideAccessible(this._CurrSlide) ? this._CurrSlide.SlideID.ToString() : "";
            if (!string.IsNullOrEmpty(slidId))
            {
                if (!ShapeArranger.GetInstance().HasVisibleContent(this._CurrSlide))
                {
                    MessageDisplay.Show2(
                        StringTable.GetString2(148706), null, "", MessageDisplay.MessageButtons.Ok, true, true, "知道了", StringTable.GetString2(55922), -1, false, "知道了", false, MessageDisplay.MessageIcon.Notice, "", false);
                    return;
                }

                bool regenerate = false;
                if (this._CacheSlideDatas_OneSlide.ContainsKey(slidId))
                {
                    // The cached entry exists at this point, so this returns it without reading
                    // the slide again. The fresh read is only used for comparison and is released
                    // afterwards.
                    var cached = smartLayoutGetSlideData(false);
                    var current = LayoutPublisher.ReadSlideLayout(this._CurrSlide, true);
                    if (cached.DiffersFrom(current))
                    {
                        regenerate = true;
                    }
                    if (null != current)
                    {
                        current.Release();
                    }
                }
                else
                    regenerate = true;

                // _ResourceCount renders uncached resources and pushes cached thumbnails to the
                // page before its result is compared here.
                if (!regenerate && _ResourceCount() == HRESULT.S_OK)
                {
                    regenerate = true;
                }
                if (regenerate)
                {
                    // _firstLoad makes the next DataLoadFinish run the full generation, and the
                    // caches are cleared first so that every resource counts as uncached.
                    _firstLoad = true;
                    ClearCurrentCacheSlideDatas();
                    _ClearOneCacheSlideDatas();
                    _ClearCurrentCacheSlideDatas();
                    ReloadCurrentSlideData();
                }
            }
        }

        /// <summary>
        /// Returns E_NONEFILE when there is no accessible slide, and otherwise returns the result
        /// of ExportResources for the resources that still need rendering.
        /// </summary>
        private HRESULT _ResourceCount()
        {
            var keyid = PowerPointHelpers.IsSlideAccessible(_CurrSlide) ? _CurrSlide.SlideID.ToString() : "";
            if (string.IsNullOrEmpty(keyid))
                return HRESULT.E_NONEFILE;

            Dictionary<string, ResourceDescriptor> temps = new Dictionary<string, ResourceDescriptor>();
            var csize = PowerPointHelpers.GetSlideSize();
            var r1 = Math.Abs(csize.Width / csize.Height - 4f / 3f);
            var r2 = Math.Abs(csize.Width / csize.Height - 16f / 9f);
            var keepratio = r1 < r2 ? true : false;

            var datastr = this.Web_getData();
            var arry = JsonConvert.DeserializeObject<System.Collections.ArrayList>(datastr);
            if (null != arry)
            {
                foreach (var o in arry)
                {
                    var str = o.ToString();
                    if (null != str)
                    {
                        var temp = smartlayoutParseData(str, keepratio);
                        if (null != temp && !string.IsNullOrEmpty(temp.ResourceId) &&
                            !temps.ContainsKey(temp.ResourceId))
                        {
                            temps.Add(temp.ResourceId, temp);
                        }
                    }
                }
            }

            List<ResourceDescriptor> toGenerate = new List<ResourceDescriptor>();
            List<string> generatedIds = new List<string>();
            // Without the full layout, every thumbnail is treated as stale, because it was made
            // from slide data that is no longer held.
            bool noSlideData = !this._CacheSlideDatas_OneSlide.ContainsKey(keyid);
            foreach (var pair in temps)
            {
                bool cached = !noSlideData &&
                    this._CacheSmartLayoutSources.ContainsKey(keyid) &&
                    this._CacheSmartLayoutSources[keyid].ContainsKey(pair.Key);
                if (!cached)
                {
                    generatedIds.Add(pair.Key);
                    toGenerate.Add(pair.Value);
                }
                // The cap is checked after each addition, so at most _SearchCount resources are
                // rendered.
                if (_SearchCount > 0 && toGenerate.Count >= _SearchCount)
                    break;
            }

            var result = ExportResources(toGenerate);
            // ExportResources already pushed the thumbnails it made, so this step sends every
            // other cached thumbnail of the slide, including ones for resources missing from the
            // current page data.
            if (!string.IsNullOrEmpty(keyid) &&
                this._CacheSmartLayoutSources.ContainsKey(keyid))
            {
                var sources = this._CacheSmartLayoutSources[keyid];
                foreach (var s in sources.Keys)
                {
                    if (!generatedIds.Contains(s) && sources.ContainsKey(s))
                    {
                        _WebThumbnailViewHandle(s, sources[s]);
                    }
                }
            }
            return result;
        }

        #endregion 相关服务调用 服务器、djs

        #region 缓存分类

        /// <summary>
        /// The full layout owns a resource, so it is released before its entry is removed.
        /// </summary>
        private void _ClearOneCacheSlideDatas()
        {
            var slidId = PowerPointHelpers.IsSlideAccessible(this._CurrSlide) ? this._CurrSlide.SlideID.ToString() : "";
            if (!string.IsNullOrEmpty(slidId) &&
                this._CacheSlideDatas_OneSlide.ContainsKey(slidId))
            {
                this._CacheSlideDatas_OneSlide[slidId].Release();
                this._CacheSlideDatas_OneSlide.Remove(slidId);
            }
        }

        /// <summary>
        /// Removes only the image-less layout entry, which ReloadCurrentSlideData will read again.
        /// </summary>
        private void ClearCurrentCacheSlideDatas()
        {
            var slidId = PowerPointHelpers.IsSlideAccessible(this._CurrSlide) ? this._CurrSlide.SlideID.ToString() : "";
            if (!string.IsNullOrEmpty(slidId) &&
                this._CacheSlideDatas.ContainsKey(slidId))
            {
                this._CacheSlideDatas.Remove(slidId);
            }
        }

        /// <summary>
        /// Deletes the files behind both path caches for the current slide, ignoring deletion
        /// errors, and then drops the entries.
        /// </summary>
        private void _ClearCurrentCacheSlideDatas()
        {
            var slidId = PowerPointHelpers.IsSlideAccessible(this._CurrSlide) ? this._CurrSlide.SlideID.ToString() : "";
            if (!string.IsNullOrEmpty(slidId) &&
                this._CacheSmartLayoutSources.ContainsKey(slidId))
            {
                foreach (var s in this._CacheSmartLayoutSources[slidId].Values)
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(s) && File.Exists(s))
                            File.Delete(s);
                    }
                    catch
                    {
                    }
                }
                this._CacheSmartLayoutSources.Remove(slidId);
            }
            if (!string.IsNullOrEmpty(slidId) &&
                this._CacheSmartLayoutSources2.ContainsKey(slidId))
            {
                foreach (var s in this._CacheSmartLayoutSources2[slidId].Values)
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(s) && File.Exists(s))
                            File.Delete(s);
                    }
                    catch
                    {
                    }
                }
                this._CacheSmartLayoutSources2.Remove(slidId);
            }
        }

        /// <summary>
        /// Deletes every cached thumbnail and .pptx file for all slides, and releases every full
        /// layout. The dictionary entries themselves are not removed.
        /// </summary>
        private void ClearAllCaches()
        {
            foreach (var sources in this._CacheSmartLayoutSources.Values)
            {
                foreach (var s in sources.Values)
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(s) && File.Exists(s))
                            File.Delete(s);
                    }
                    catch
                    {
                    }
                }
            }
            foreach (var sources2 in this._CacheSmartLayoutSources2.Values)
            {
                foreach (var s in sources2.Values)
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(s) && File.Exists(s))
                            File.Delete(s);
                    }
                    catch
                    {
                    }
                }
            }
            foreach (var data in this._CacheSlideDatas_OneSlide.Values)
            {
                data.Release();
            }
        }

        public void Dispose()
        {
            ClearAllCaches();
        }

        #endregion 缓存分类

        #region Tools

        /// <summary>
        /// 根据当前 ppt 生成 版式缩略图
        /// </summary>
        internal HRESULT ExportResources(List<ResourceDescriptor> temps)
        {
            // The overlay stays up for the whole run and is hidden on every exit, because the
            // catch swallows all exceptions. The result stays S_FAILED when the slide has no text
            // and no pictures, or when anything throws.
            this.Web_showLoading();
            System.Windows.Forms.Application.DoEvents();
            var result = HRESULT.S_FAILED;
            try
            {
                int count = 0;
                // With the default argument, a cached full layout is reused rather than read
                // again.
                var slideDatata = smartLayoutGetSlideData();
                if (null != slideDatata)
                {
                    if (slideDatata.GetTexts().Count > 0 ||
                        slideDatata.GetPictures().Count > 0)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        var csize = PowerPointHelpers.GetSlideSize();
                        // A scratch presentation of the same size is emptied first so that each
                        // template renders into a presentation holding only its own slide.
                        using (PowerPointSession reder = new PowerPointSession(csize))
                        {
                            var ppt = reder.GetPresentation();
                            while (ppt.Slides.Count > 0)
                            {
                                ppt.Slides[1].Delete();
                            }
                            int succCount = 0;
                            foreach (var ss in temps)
                            {
                                count++;
                                string tip = String.Format("检测缓存（{0}/{1}）...", count, temps.Count);
                                this.Web_setLoadingText(tip);
                                System.Windows.Forms.Application.DoEvents();

                                var source = _GetSmartLayoutSource(ss);
                                if (null != source)
                                {
                                    tip = String.Format("生成排版预览图（{0}/{1}）...", count, temps.Count);
                                    this.Web_setLoadingText(tip);
                                    System.Windows.Forms.Application.DoEvents();

                                    var id = "";
                                    // On success, id receives the thumbnail path, and the rendered
                                    // slide stays in the scratch presentation so it can be saved
                                    // as a .pptx.
                                    var result_generate =
                                        LayoutPublisher.ExportSlideImageKeepingSlide(
                                            source, slideDatata, ref id, ppt, true);
                                    if ((bool)result_generate)
                                    {
                                        succCount++;
                                        this._WebThumbnailViewHandle(
                                            ss.ResourceId, id);

                                        var slidid = PowerPointHelpers.IsSlideAccessible(_CurrSlide) ? _CurrSlide.SlideID.ToString() : "";
                                        if (!string.IsNullOrEmpty(slidid))
                                        {
                                            if (!this._CacheSmartLayoutSources.ContainsKey(slidid))
                                            {
                                                this._CacheSmartLayoutSources.Add(slidid, new Dictionary<string, string>());
                                            }
                                            var sources = this._CacheSmartLayoutSources[slidid];
                                            // A thumbnail made earlier for the same resource has
                                            // its file deleted, with errors ignored, and its entry
                                            // removed in finally so that the Add below cannot hit
                                            // a duplicate key.
                                            if (sources.ContainsKey(ss.ResourceId))
                                            {
                                                try
                                                {
                                                    File.Delete(sources[ss.ResourceId]);
                                                }
                                                catch
                                                {
                                                }
                                                finally
                                                {
                                                    sources.Remove(ss.ResourceId);
                                                }
                                            }
                                            sources.Add(ss.ResourceId, id);

                                            var file = new FileInfo(id);
                                            // The .pptx path is the image path cut at its last '-'
                                            // plus ".pptx". For example, C:\t\abc-1.png becomes
                                            // C:\t\abc.pptx.
                                            var pathNew = file.FullName.Substring(0, file.FullName.LastIndexOf("-")) + ".pptx";
                                            ppt.SaveCopyAs(pathNew);
                                            // The scratch presentation is emptied again so that
                                            // the next template is saved alone.
                                            while (ppt.Slides.Count > 0)
                                            {
                                                ppt.Slides[1].Delete();
                                            }
                                            if (!this._CacheSmartLayoutSources2.ContainsKey(slidid))
                                            {
                                                this._CacheSmartLayoutSources2.Add(slidid, new Dictionary<string, string>());
                                            }
                                            var sources2 = this._CacheSmartLayoutSources2[slidid];
                                            if (sources2.ContainsKey(ss.ResourceId))
                                            {
                                                try
                                                {
                                                    File.Delete(sources2[ss.ResourceId]);
                                                }
                                                catch
                                                {
                                                }
                                                finally
                                                {
                                                    sources2.Remove(ss.ResourceId);
                                                }
                                            }
                                            sources2.Add(ss.ResourceId, pathNew);
                                        }
                                    }
                                }
                            }

                            reder.ClosePresentation();
                            reder.Dispose();

                            // For 3 resources: 0 successes give S_FAILED, 2 give S_NONAllOK and 3
                            // give S_ALLOK. An empty list also gives S_FAILED.
                            result = succCount == 0 ? HRESULT.S_FAILED :
                                     succCount < temps.Count ? HRESULT.S_NONAllOK : HRESULT.S_ALLOK;
                        }
                    }
                }
            }
            catch
            {
            }
            this.Web_hideLoading();
            return result;
        }

        /// <summary>
        /// 根据当前ppt页面 获取 smart排版所需数据
        /// </summary>
        private ExportOptions smartLayoutGetSlideData(bool getAgain = false)
        {
            var keyid = PowerPointHelpers.IsSlideAccessible(_CurrSlide) ? _CurrSlide.SlideID.ToString() : "";
            if (string.IsNullOrEmpty(keyid))
                return null;
            if (getAgain || !this._CacheSlideDatas_OneSlide.ContainsKey(keyid))
            {
                var tempResult = LayoutPublisher.ReadSlideLayout(_CurrSlide, true);
                if (null != tempResult)
                {
                    if (this._CacheSlideDatas_OneSlide.ContainsKey(keyid))
                    {
                        this._CacheSlideDatas_OneSlide[keyid].Release();
                        this._CacheSlideDatas_OneSlide[keyid] = tempResult;
                    }
                    else
                        this._CacheSlideDatas_OneSlide.Add(keyid, tempResult);
                }
            }
            if (this._CacheSlideDatas_OneSlide.ContainsKey(keyid))
            {
                return this._CacheSlideDatas_OneSlide[keyid];
            }

            return null;
        }

        private void _WebThumbnailViewHandle(string resId, string imagePath)
        {
            // The URL is a string-table prefix plus the image path with one string-table substring
            // replaced by another. The image is also sent inline as base64, and Image.FromFile
            // throws to the caller when the file is missing.
            string newUrl = StringTable.GetString2(148832) + imagePath.Replace(StringTable.GetString2(64546), StringTable.GetString2(64552));
            string base64 = "";
            using (Image image = Image.FromFile(imagePath))
            {
                base64 = SmartLayoutSource.ImageToBase64(image);
                image.Dispose();
            }
            Web_previewDatas(resId, newUrl, base64);
        }

        /// <summary>
        /// Returns null when the page's JSON cannot be parsed into a resource.
        /// </summary>
        private ResourceDescriptor smartlayoutParseData(string jsContent, bool keepRatio = false)
        {
            ResourceDescriptor data;
            var parsed = ResourceDescriptor.TryParse(jsContent, out data, keepRatio);
            if ((bool)parsed)
            {
                return data;
            }
            return null;
        }

        /// <summary>
        /// Returns the loaded template, downloading it into the temp folder when needed, or returns
        /// null when the path check fails, the download fails or the load fails.
        /// </summary>
        private SmartLayoutSource _GetSmartLayoutSource(ResourceDescriptor resource)
        {
            bool downloaded = true;
            SmartLayoutSource source = null;
            string tempDir = LayoutPublisher.CreateTempDirectory();
            string path = tempDir + StringTable.GetString2(148852) + resource.ResourceId + StringTable.GetString2(147754);
            string referencePath = tempDir + StringTable.GetString2(148852) + "0" + StringTable.GetString2(147754);
            // The resolved path's folder is compared with that of the same path built with the ID
            // "0", so an ID that moves the file into another folder returns null before any
            // download.
            if (!_IsInSameFolder(referencePath, path))
            {
                return null;
            }
            // A cached file whose MD5 differs from the expected value is deleted so that it is
            // downloaded again. An empty expected MD5 skips the check.
            if (File.Exists(path) &&
                !string.IsNullOrEmpty(resource.MD5) &&
                FileHashHelper.GetFileMd5(path) != resource.MD5)
            {
                File.Delete(path);
            }
            // downloaded stays true when the file already existed, so only a failed fresh download
            // stops the load.
            if (!File.Exists(path))
            {
                var downloader = new FileDownloader(new DownLoadInfo());
                downloaded = downloader.DownloadFile(resource.GetPath(), path, false);
            }
            if (downloaded && File.Exists(path))
            {
                source = LayoutPublisher.LoadSmartLayout(path);
            }
            if (null != source)
            {
                // The template is tagged with the resource ID it was loaded for.
                source.ServiceID = resource.ResourceId;
            }
            return source;
        }

        /// <summary>
        /// Compares the full directory names case-insensitively. An empty expected folder, or any
        /// exception from the path methods, such as for invalid characters, gives false.
        /// </summary>
        private static bool _IsInSameFolder(string referencePath, string path)
        {
            try
            {
                var expected = Path.GetDirectoryName(Path.GetFullPath(referencePath));
                var actual = Path.GetDirectoryName(Path.GetFullPath(path));
                return !string.IsNullOrEmpty(expected) &&
                       string.Equals(expected, actual, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }

        #endregion Tools

        #region webBrowser

        protected void Web_showLoading()
        {
            // _isLoading is set before any script call, so ActivateSlide is blocked even if the
            // page has no document.
            this._isLoading = true;
            Web_setLoadingText("正在生成...");
            WebInvokeScript("showLoadingFormC");
        }

        protected void Web_setLoadingText(string text = "正在生成...")
        {
            WebInvokeScript("setLoadingFormValue", text);
        }

        protected void Web_hideLoading()
        {
            this._isLoading = false;
            WebInvokeScript("hideLoadingFormC");
        }

        /// <summary>
        /// Sends the picture count, the text count and the newly-added count string. Null or empty
        /// data sends three empty strings so that the page clears its preview.
        /// </summary>
        private string Web_previewText(ExportOptions data)
        {
            if (null == data || data.IsNull())
            {
                return WebInvokeScript("previewDataCText", "", "", "");
            }

            return WebInvokeScript("previewDataCText",
                data.GetPictures().Count,
                data.GetTexts().Count,
                data.NewlyAddedCountAsString());
        }

        protected string Web_getData()
        {
            return WebInvokeScript("getData");
        }

        protected void Web_previewDatas(string resID, string newURL, string base64)
        {
            WebInvokeScript("previewDatasC", resID, newURL, base64);
        }

        /// <summary>
        /// Returns "" when there is no WebBrowser or no document, or when the call throws. Returns
        /// null when the script returns something other than a string, because of the as-cast.
        /// Without arguments it uses the InvokeScript overload that takes only the name.
        /// </summary>
        protected string WebInvokeScript(string MethodName, params object[] parms)
        {
            var reuslt = "";
            try
            {
                if (null != _webBrowser && _webBrowser is System.Windows.Forms.WebBrowser)
                {
                    var doc = ((System.Windows.Forms.WebBrowser)_webBrowser).Document;
                    if (doc != null)
                    {
                        var pp = parms;
                        object returnObj = null;
                        if (null == pp || pp.Length == 0)
                        {
                            returnObj = doc.InvokeScript(MethodName);
                        }
                        else
                        {
                            returnObj = doc.InvokeScript(MethodName, parms);
                        }
                        reuslt = returnObj as string;
                    }
                }
            }
            catch
            {
            }
            return reuslt;
        }

        internal void SetWebFlag(bool show)
        {
            // The page receives 1 for show and 0 for hide.
            WebInvokeScript("isShowFormC", show ? 1 : 0);
        }

        /// <summary>
        /// Shows the overlay with empty text only when no generate or apply run is active, so the
        /// running text is not overwritten. Neither branch changes _isLoading.
        /// </summary>
        internal void SetLoadingVisible(bool show)
        {
            if (show)
            {
                if (!this._isLoading)
                {
                    this.Web_setLoadingText("");
                    WebInvokeScript("showLoadingFormC");
                }
            }
            else
                WebInvokeScript("hideLoadingFormC");
        }

        #endregion webBrowser
    }
}
