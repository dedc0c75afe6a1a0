/*
 * Serves as a COM-visible scripting object through which a web page reads the PresentationArchive
 * singleton and reports what the user does. The page first asks getPageTypes for the list of
 * groups. It then asks getData for the entries of one group, remembering that group in
 * curDataType, and asks getImgUrl or getImgBase64 for each entry's image; each of these returns a
 * JSON or plain string, and an empty string when nothing is found. Selection and download requests
 * arrive as descriptor text and are parsed by toResource; a selection is stored and announced
 * through SelectionChanged, while a download moves the archive to the entry.
 */
using ItemModels;
using Newtonsoft.Json;
using PowerPointTools2;
using SyvoMex;
using SyvoMex.PAHelperTool;
using RecordModels;
using ResourceLoading;
using SlideAnimation;
using SlideArchiveTools;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TaldeMex.PocketUIDlgs.PocketFlash
{
    /// <summary>
    /// Making the class COM-visible lets a COM-based script host reach its public members; without
    /// it the page's calls into this object fail.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class PocketSmartSlideScript : ObjectForScripting
    {
        public delegate void ProcessEventHandler(int value);

        /// <summary>
        /// Raised only through OnProcessEvent; values coming from ReportScaledProgress fall between
        /// 20 and 100 for inputs between 0 and 100.
        /// </summary>
        public event ProcessEventHandler ProcessEvent;
        /// <summary>
        /// Raised after SelectedResource is assigned, so handlers read the new selection.
        /// </summary>
        public event EventHandler SelectionChanged;
        /// <summary>
        /// Holds the last parsed selection, or null when dataSelect received text that did not
        /// parse.
        /// </summary>
        internal ResourceDescriptor SelectedResource;
        /// <summary>
        /// The group name last passed to getData; the constructor sets it to empty so it starts
        /// non-null.
        /// </summary>
        public string curDataType;

        /// <summary>
        /// Text that does not parse is ignored without any error; otherwise the archive navigates
        /// to the entry, with the second argument reflecting whether Control is held at the moment
        /// of the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void DownloadFile(string jsContent)
        {
            ResourceDescriptor curresource = toResource(jsContent);
            if (curresource != null)
            {
                PresentationArchive.GetInstance().NavigateToEntry(curresource.ResourceId, PowerPointHelpers.IsControlPressed());
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void dataSelect(string jsContent)
        {
            ResourceDescriptor curresource = toResource(jsContent);
            // Assigned even when parsing failed, so a bad descriptor clears the previous selection
            // instead of keeping it.
            SelectedResource = curresource;

            // The null check avoids a NullReferenceException when nothing is subscribed; the event
            // still fires when the new selection is null.
            if (SelectionChanged != null)
            {
                this.SelectionChanged(this, EventArgs.Empty);
            }
        }


        /// <summary>
        /// Walks every shape, maps its Category to a group and keeps each group Key once, in order
        /// of first appearance. Shapes in categories A, B, A therefore give two items, A then B.
        /// The declared return type is object, but the value is a JSON string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public object getPageTypes()
        {
            int pageCount = PresentationArchive.GetInstance().GetShapeCount();
            List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
            Dictionary<string, object> typeList = new Dictionary<string, object>();
            for (int i = 0; i < pageCount; i++)
            {
                RecordItem pageType = PresentationArchive.GetInstance().GetGroupById(PresentationArchive.GetInstance().GetShapeAt(i).Category);
                // typeList only records keys already emitted; Dictionary.Add throws on a duplicate
                // key, so this check is also what keeps the later Add from failing.
                if (!typeList.ContainsKey(pageType.Key))
                {
                    Dictionary<string, object> typeItem = new Dictionary<string, object>();
                    typeItem.Add("name", pageType.Key);
                    typeItem.Add("displayname", pageType.Value);
                    list.Add(typeItem);
                    typeList.Add(pageType.Key, pageType.Value);
                }
            }
            // With an empty archive, seven fixed entries built from the resource keys Groups[0] to
            // Groups[6] are returned instead. Here name holds the looked-up text and displayname
            // the key itself.
            if (list.Count == 0)
            {
                Dictionary<string, object> typeItem = new Dictionary<string, object>();
                string label = PresentationArchive.GetInstance().FindResourceString("PocketFLASH.PageListFormBase.choiceListView.Groups[0].Header", false);
                typeItem.Add("name", label);
                typeItem.Add("displayname", "PocketFLASH.PageListFormBase.choiceListView.Groups[0].Header");
                list.Add(typeItem);
                typeItem = new Dictionary<string, object>();
                label = PresentationArchive.GetInstance().FindResourceString("PocketFLASH.PageListFormBase.choiceListView.Groups[1].Header", false);
                typeItem.Add("name", label);
                typeItem.Add("displayname", "PocketFLASH.PageListFormBase.choiceListView.Groups[1].Header");
                list.Add(typeItem);
                typeItem = new Dictionary<string, object>();
                label = PresentationArchive.GetInstance().FindResourceString("PocketFLASH.PageListFormBase.choiceListView.Groups[2].Header", false);
                typeItem.Add("name", label);
                typeItem.Add("displayname", "PocketFLASH.PageListFormBase.choiceListView.Groups[2].Header");
                list.Add(typeItem);
                typeItem = new Dictionary<string, object>();
                label = PresentationArchive.GetInstance().FindResourceString("PocketFLASH.PageListFormBase.choiceListView.Groups[3].Header", false);
                typeItem.Add("name", label);
                typeItem.Add("displayname", "PocketFLASH.PageListFormBase.choiceListView.Groups[3].Header");
                list.Add(typeItem);
                typeItem = new Dictionary<string, object>();
                label = PresentationArchive.GetInstance().FindResourceString("PocketFLASH.PageListFormBase.choiceListView.Groups[4].Header", false);
                typeItem.Add("name", label);
                typeItem.Add("displayname", "PocketFLASH.PageListFormBase.choiceListView.Groups[4].Header");
                list.Add(typeItem);
                typeItem = new Dictionary<string, object>();
                label = PresentationArchive.GetInstance().FindResourceString("PocketFLASH.PageListFormBase.choiceListView.Groups[5].Header", false);
                typeItem.Add("name", label);
                typeItem.Add("displayname", "PocketFLASH.PageListFormBase.choiceListView.Groups[5].Header");
                list.Add(typeItem);
                typeItem = new Dictionary<string, object>();
                label = PresentationArchive.GetInstance().FindResourceString("PocketFLASH.PageListFormBase.choiceListView.Groups[6].Header", false);
                typeItem.Add("name", label);
                typeItem.Add("displayname", "PocketFLASH.PageListFormBase.choiceListView.Groups[6].Header");
                list.Add(typeItem);
            }
            return JsonConvert.SerializeObject(list);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string getData(string dataType)
        {
            // Recorded before the lookup, so it changes even when the group turns out to be empty.
            curDataType = dataType;
            var datas = PresentationArchive.GetInstance().GetShapesByGroup(dataType);
            // An empty group yields an empty string rather than "[]", so the page must accept both
            // forms.
            if (datas.Count > 0)
            {
                List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
                Dictionary<string, object> item;
                foreach (PageEntry info in datas)
                {
                    item = new Dictionary<string, object>();
                    item.Add("id", info.Id);
                    item.Add("name", info.Category);
                    item.Add("displayname", info.Description);
                    item.Add("showtype", info.Title);
                    item.Add("createtime", info.Source);
                    // zbgType and themetype are the same constant for every entry.
                    item.Add("zbgType", "zbgImmediately");
                    item.Add("filesize", info.Comment);
                    // Comment is read as a byte count and shown in kilobytes with three decimals,
                    // so "2048" becomes "2.000 KB". Non-numeric text makes Convert.ToSingle throw,
                    // and the decimal separator follows the current culture.
                    item.Add("filesizetext", (Convert.ToSingle(info.Comment) / 1024d).ToString("0.000") + " KB");
                    item.Add("themetype", "CMS");
                    list.Add(item);
                }
                var datajson = JsonConvert.SerializeObject(list);

                return datajson;
            }

            return "";
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string getImgUrl(string id)
        {
            // The image path is the archive base path joined with the entry's Subtitle; an unknown
            // id gives an empty string.
            PageEntry result2 = PresentationArchive.GetInstance().GetShapeById(id, true);
            if (result2 != null)
            {
                return SlideAnimator.CombinePath(PresentationArchive.GetInstance().GetBasePath(), result2.Subtitle);
            }
            return "";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string getImgBase64(string id)
        {
            PageEntry result2 = PresentationArchive.GetInstance().GetShapeById(id, true);
            if (result2 != null)
            {
                // Uses the same path as getImgUrl, but returns the file contents as Base64 so the
                // page can embed the image without reading the file itself.
                string imgpath = SlideAnimator.CombinePath(PresentationArchive.GetInstance().GetBasePath(), result2.Subtitle);
                return SlideAnimator.ImageFileToBase64(imgpath);
            }
            return "";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void pageDataInit()
        {
            // Asks the base class to load this named page module, passing null as the second
            // argument.
            this.WebRequire("TaldeMex/PocketFlash/MyResource/pocketSmartSliderAlign", null);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ResourceDescriptor toResource(string jsContent)
        {
            ResourceDescriptor resource;
            // BaseResult is used directly as the if condition, so a false result maps to null,
            // which both public callers test for or store.
            BaseResult result = ResourceDescriptor.ParseDescriptor(jsContent, out resource);
            if (result)
            {
                return resource;
            }
            return null;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void OnProcessEvent(int percent)
        {
            if (this.ProcessEvent != null)
            {
                this.ProcessEvent(percent);
            }
        }

        /// <summary>
        /// Maps a 0 to 100 sub-range onto 20 to 100 by truncating value times 0.8 and adding 20.
        /// For example, 50 becomes 40 and then 60, 99 becomes 79 and then 99, and 0 becomes 20.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReportScaledProgress(int value)
        {
            int curvalue = (int)(value * 0.8f);
            curvalue += 20;
            this.OnProcessEvent(curvalue);
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PocketSmartSlideScript()
        {
            this.curDataType = "";
        }
    }
}
