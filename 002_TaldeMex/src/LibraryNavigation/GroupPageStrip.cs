/*
 * Builds a two-row navigation strip from a type's public static fields: fields tagged with
 * attLibGroup become icon tabs in the top row, and fields tagged with attLibPage become text tabs
 * for the selected group in the second row. Entries are filtered by visibility, release and host
 * flags (WPS or not) before they are shown. Selection lives in currentGroup, currentPage and a
 * remembered page per group, and ShowPagesInGroup updates it and raises the change events. After
 * any change, CalcRects must run before DrawControlerImages, because drawing reads the rects
 * dictionary. The strip is drawn into a bitmap that becomes the control's background image, and
 * mouse handlers hit-test the same rects for clicks, hover and tooltips.
 */
using App.Images;
using Layout;
using TaldeMex.PersonalDesignLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace LibraryNavigation
{
    /// <summary>
    /// 附件导航工具栏
    /// </summary>
    [ToolboxItem(false)]
    class GroupPageStrip : Control
    {
        /// <summary>
        /// Owns toolTip1, so disposing this container in Dispose also releases the tooltip.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ToolTip toolTip1;

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not from a finalizer
            // pass.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 类型
        /// </summary>
        private Type mType;
        /// <summary>
        /// 是否运行于 WPS
        /// </summary>
        private bool isWps;
        /// <summary>
        /// 不显示没有页的组
        /// </summary>
        private bool isHideEmptyGroup = true;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="t"></param>
        /// <param name="iswps"></param>
        /// <param name="ishe"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GroupPageStrip(Type t, bool iswps, bool ishe = true)
        {
            // ResizeRedraw together with double buffering makes the control repaint its background
            // bitmap without flicker when resized; the bitmap itself is rebuilt in OnSizeChanged.
            this.SetStyle(
                //双重缓冲
                ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw |
                ControlStyles.SupportsTransparentBackColor |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer |
                ControlStyles.OptimizedDoubleBuffer, true);

            // Both flags must be set before InitPages, because GetAttGroups filters the catalog
            // with them.
            isWps = iswps;
            isHideEmptyGroup = ishe;

            // The tooltip is created outside the try block, so it exists even if building the
            // catalog fails.
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            // IsDesignModeActive returns false, so this branch runs on every construction.
            if (!IsDesignModeActive())
            {
                // Any exception from building the catalog or choosing the first group is caught,
                // so construction always completes; ShowPagesInGroup throws when no group survives
                // filtering, because it calls First on an empty dictionary.
                try
                {
                    // mType must be assigned before InitPages, which reads it to find the static
                    // fields.
                    this.mType = t;
                    //初始化
                    InitPages();
                    //显示第一个组
                    ShowPagesInGroup(string.Empty, string.Empty);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// 是否处于设计模式
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsDesignModeActive()
        {
            // A constant result: the initialisation in the constructor is never skipped.
            return false;
        }

        /// <summary>
        /// 附件页面导航工具栏
        /// </summary>
        private Dictionary<attLibGroup, List<attLibPage>> childPages;
        /// <summary>
        /// 组
        /// </summary>
        private Dictionary<string, attLibGroup> groups;
        /// <summary>
        /// 页面
        /// </summary>
        private Dictionary<string, attLibPage> pages;
        /// <summary>
        /// 当前组
        /// </summary>
        private string currentGroup;
        /// <summary>
        /// 当前页面
        /// </summary>
        private string currentPage;
        /// <summary>
        /// 组所对应的页面
        /// </summary>
        private Dictionary<string, string> mGroup2Page = new Dictionary<string, string>();
        /// <summary>
        /// 当前显示的组
        /// </summary>
        private List<attLibGroup> currentGroups = new List<attLibGroup>();
        /// <summary>
        /// 当前显示的页
        /// </summary>
        private List<attLibPage> currentPages = new List<attLibPage>();

        /// <summary>
        /// 控件矩形
        /// </summary>
        private Dictionary<string, RectangleF> rects = new Dictionary<string, RectangleF>();
        /// <summary>
        /// 鼠标高亮
        /// </summary>
        private string mMouseSelectedElement = "";
        /// <summary>
        /// 图片缓存
        /// </summary>
        private Dictionary<string, Image> imageCaches = new Dictionary<string, Image>();
        /// <summary>
        /// 初始化
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitPages()
        {
            //初始化目录
            this.childPages = GetAttGroups(this.mType, isWps, isHideEmptyGroup);
            //初始化组
            this.groups = new Dictionary<string, attLibGroup>();
            //初始化页
            this.pages = new Dictionary<string, attLibPage>();
            // Flattens childPages into lookups by GroupID and by page Name; when a key repeats,
            // the first entry wins, but childPages still keeps every page in its group list.
            foreach (attLibGroup g in this.childPages.Keys)
            {
                if (!this.groups.ContainsKey(g.GroupID))
                {
                    this.groups.Add(g.GroupID, g);
                }
                // Pages whose group was filtered out never reach childPages, so they are also
                // missing from the pages lookup.
                List<attLibPage> ps = this.childPages[g];
                foreach (attLibPage p in ps)
                {
                    if (!this.pages.ContainsKey(p.Name))
                    {
                        this.pages.Add(p.Name, p);
                    }
                }
            }
        }

        /// <summary>
        /// 从类型的静态字段读取组和页
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Dictionary<attLibGroup, List<attLibPage>> GetAttGroups(Type type, bool isWps, bool isHideEmptyGroup)
        {
            // Held constant at true, so IsShowRelase is always required for a group or page to
            // appear.
            bool isShowReleaseOnly = true;
            // Exactly one host flag is tested: IsShowMSO when isWps is false, IsShowWPS when it is
            // true.
            bool isMSO = !isWps;
            Dictionary<attLibGroup, List<attLibPage>> resCatalog = new Dictionary<attLibGroup, List<attLibPage>>();
            Dictionary<string, attLibGroup> catalog = new Dictionary<string, attLibGroup>();
            Dictionary<string, List<attLibPage>> resDefinistion = new Dictionary<string, List<attLibPage>>();
            // FlattenHierarchy includes public static fields declared on base classes of the
            // scanned type.
            FieldInfo[] m_fields = type.GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
            foreach (var field in m_fields)
            {
                // A single field may carry several attributes, and each one is examined, so one
                // field can define both a group and a page.
                object[] objs = field.GetCustomAttributes(false);
                if (objs.Length > 0)
                {
                    foreach (object obj in objs)
                    {
                        attLibGroup grp = obj as attLibGroup;
                        attLibPage def = obj as attLibPage;
                        if (grp != null)
                        {
                            // The field's string value becomes the group's ID; fields whose value
                            // is null, empty or not a string are ignored.
                            string id = field.GetValue(null) as string;
                            if (!string.IsNullOrEmpty(id) && !catalog.ContainsKey(id))
                            {
                                // The ID is written into the attribute instance so later code can
                                // match pages to this group.
                                grp.GroupID = id;

                                // Example with isWps false: a group with IsVisible, IsShowRelase
                                // and IsShowMSO set is shown whatever IsShowWPS says.
                                bool isShow = grp.IsVisible
                                    && (!isShowReleaseOnly || grp.IsShowRelase)
                                    && (!isMSO || grp.IsShowMSO)
                                    && (!isWps || grp.IsShowWPS);
                                if (isShow)
                                {
                                    // Groups are keyed by the field name here, but only the values
                                    // of this dictionary are used further on.
                                    catalog.Add(field.Name, grp);
                                }
                            }
                        }
                        // A page must name its group through its own GroupID; pages without one
                        // are skipped.
                        if (def != null && !string.IsNullOrEmpty(def.GroupID))
                        {
                            string id = def.GroupID;
                            bool isShow = def.IsVisible
                                && (!isShowReleaseOnly || def.IsShowRelase)
                                && (!isMSO || def.IsShowMSO)
                                && (!isWps || def.IsShowWPS);
                            if (isShow)
                            {
                                if (!resDefinistion.ContainsKey(id))
                                {
                                    // Pages are collected per group ID even before that group has
                                    // been seen, so field order between groups and pages does not
                                    // matter.
                                    resDefinistion.Add(id, new List<attLibPage>());
                                }
                                // The field's string value becomes the page Name, which later
                                // serves as its key in pages, rects and mGroup2Page.
                                string name = field.GetValue(null) as string;
                                if (!string.IsNullOrEmpty(name))
                                {
                                    def.Name = name;
                                    resDefinistion[id].Add(def);
                                }
                            }
                        }
                    }
                }

            }
            // Groups are ordered with attLibGroup.Sort, and the resulting dictionary is filled in
            // that order.
            List<attLibGroup> lstGroup = new List<attLibGroup>(catalog.Values);
            lstGroup.Sort(attLibGroup.Sort);
            foreach (attLibGroup grpID in lstGroup)
            {
                List<attLibPage> lstLibPage = new List<attLibPage>();
                if (resDefinistion.ContainsKey(grpID.GroupID))
                {
                    // The page list is copied before sorting, so the per-ID collection is left as
                    // it was.
                    lstLibPage = new List<attLibPage>(resDefinistion[grpID.GroupID]);
                    lstLibPage.Sort(attLibPage.Sort);
                }
                // When isHideEmptyGroup is true, a group with zero visible pages is dropped
                // entirely; pages whose group ID matches no shown group are never placed in the
                // result.
                if (!isHideEmptyGroup || lstLibPage.Count != 0)
                {
                    resCatalog.Add(grpID, lstLibPage);
                }
            }
            return resCatalog;
        }

        /// <summary>
        /// 显示指定页及其所在组
        /// </summary>
        /// <param name="pageName"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ShowPagesInGroup(string pageName)
        {
            // Resolves the page to its owning group and then selects both. Returns false, without
            // changing anything, when the page or its group is not in the shown catalog.
            if (this.pages.ContainsKey(pageName))
            {
                attLibPage p = this.pages[pageName];
                string gid = p.GroupID;
                if (this.groups.ContainsKey(gid))
                {
                    // Recalculating the rects before redrawing keeps the page row in step with the
                    // newly selected group.
                    this.ShowPagesInGroup(gid, pageName);
                    CalcRects();
                    DrawControlerImages();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 获取当前选择的附件页
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public attLibPage GetSelectPage()
        {
            // Returns null when nothing is selected or when the selected name is not a known page;
            // for example, an empty group leaves currentPage empty.
            if (!string.IsNullOrEmpty(this.SelectedPageId()) && pages.ContainsKey(this.SelectedPageId()))
            {
                return pages[this.SelectedPageId()];
            }
            return null;
        }
        /// <summary>
        /// 当前的组发生变化
        /// </summary>
        private void OnCurrentGroupChanged()
        {
            // Raised only from ShowPagesInGroup, and only when the group ID actually changes.
            if (this.eCurrentGroupChanged != null)
            {
                this.eCurrentGroupChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// 当前的页发生变化
        /// </summary>
        private void OnCurrentPageChanged()
        {
            // Raised only when the selected page name actually changes; when both change, the
            // group event fires first.
            if (this.eCurrentPageChanged != null)
            {
                this.eCurrentPageChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// 当前组变化
        /// </summary>
        private event EventHandler eCurrentGroupChanged;
        /// <summary>
        /// 添加当前组变化的处理
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddGroupChanged(EventHandler value)
        {
            // The events are private, so outside code subscribes through these methods.
            eCurrentGroupChanged += value;
        }
        /// <summary>
        /// 移除当前组变化的处理
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveGroupChanged(EventHandler value)
        {
            eCurrentGroupChanged -= value;
        }

        /// <summary>
        /// 当前页变化
        /// </summary>
        private event EventHandler eCurrentPageChanged;
        /// <summary>
        /// 添加当前页变化的处理
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddPageChanged(EventHandler value)
        {
            eCurrentPageChanged += value;
        }
        /// <summary>
        /// 移除当前页变化的处理
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemovePageChanged(EventHandler value)
        {
            eCurrentPageChanged -= value;
        }

        /// <summary>
        /// 获取当前组
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SelectedGroupId()
        {
            // Holds a GroupID, or null before the first successful selection.
            return currentGroup;
        }
        /// <summary>
        /// 获取当前选择的页
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SelectedPageId()
        {
            // Holds a page Name. It may be empty when the selected group has no pages.
            return currentPage;
        }


        /// <summary>
        /// 显示指定组里的页
        /// </summary>
        /// <param name="groupName"></param>
        /// <param name="pageName"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowPagesInGroup(string groupName, string pageName)
        {
            // The group row always lists every shown group; only the page row depends on the
            // selection.
            this.currentGroups.Clear();
            this.currentGroups.AddRange(this.groups.Values);
            // An empty or unknown group falls back to the first group in catalog order. If no
            // group exists, First throws.
            if (string.IsNullOrEmpty(groupName) || !this.groups.ContainsKey(groupName))
            {
                groupName = this.groups.First().Key;
            }
            this.currentPages.Clear();
            this.currentPages.AddRange(this.childPages[this.groups[groupName]]);
            // Page choice, in order: the requested page, if it belongs to this group; else the
            // page last remembered for this group; else the group's first page; else the argument
            // unchanged.
            if (!string.IsNullOrEmpty(pageName) && pages.ContainsKey(pageName) && this.currentPages.Contains(this.pages[pageName]))
            {
                pageName = this.pages[pageName].Name;
            }
            else if (this.mGroup2Page.ContainsKey(groupName))
            {
                // Example: with mGroup2Page["B"] set to "p3", clicking group B passes an empty
                // page name and restores "p3".
                pageName = this.mGroup2Page[groupName];
            }
            else if (this.currentPages.Count > 0)
            {
                pageName = this.currentPages[0].Name;
            }
            // Whatever page was chosen is remembered for the group, so switching away and back
            // returns to it.
            if (!string.IsNullOrEmpty(groupName))
            {
                if (!this.mGroup2Page.ContainsKey(groupName))
                {
                    this.mGroup2Page.Add(groupName, pageName);
                }
                else
                {
                    this.mGroup2Page[groupName] = pageName;
                }
            }
            // Assigning and raising only on change keeps repeated selections of the same item from
            // firing events.
            if (this.currentGroup != groupName)
            {
                this.currentGroup = groupName;
                this.OnCurrentGroupChanged();
            }
            if (this.currentPage != pageName)
            {
                this.currentPage = pageName;
                this.OnCurrentPageChanged();
            }
        }

        /// <summary>
        /// 计算矩阵
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalcRects()
        {
            // Each rectangle is keyed by GroupID or page Name in a single dictionary, so a group
            // ID equal to a page name, or a repeated key, makes Add throw.
            this.rects.Clear();
            // All sizes pass through ScaleIntToDpi, so the layout grows with the display's
            // scaling.
            int pad = GeometryHelper.ScaleIntToDpi(5);
            float width = this.ClientRectangle.Width - pad * 2;
            int HEIGHT = GeometryHelper.ScaleIntToDpi(35);
            int ppHEIGHT = GeometryHelper.ScaleIntToDpi(27);
            int y = 0;
            // The page row starts below the group row with a 4-unit scaled gap.
            int y2 = y + HEIGHT + GeometryHelper.ScaleIntToDpi(4);
            if (this.currentGroups.Count > 0)
            {
                // Tabs split the padded width equally. Example at scale 1 with client width 410:
                // width is 400, and four groups get w=100 at x=5, 105, 205 and 305.
                float w = width / this.currentGroups.Count;
                for (int i = 0; i < this.currentGroups.Count; i++)
                {
                    RectangleF r = new RectangleF(i * w + pad, y, w, HEIGHT);
                    this.rects.Add(this.currentGroups[i].GroupID, r);
                }
            }

            // With no pages, only the group row gets rectangles.
            if (this.currentPages.Count > 0)
            {
                float w = width / this.currentPages.Count;
                for (int i = 0; i < this.currentPages.Count; i++)
                {
                    RectangleF r = new RectangleF(i * w + pad, y2, w, ppHEIGHT);
                    this.rects.Add(this.currentPages[i].Name, r);
                }
            }
        }

        /// <summary>
        /// 重绘控件自身区域
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawControlerImages()
        {
            // Skips drawing while the control has no area, for example before it is first sized;
            // OnSizeChanged draws again later.
            if (this.ClientRectangle.Width <= 0 || this.ClientRectangle.Height <= 0)
            {
                return;
            }
            // The strip is composed into an offscreen bitmap that later replaces the background
            // image.
            Image img = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height);
            Graphics g = Graphics.FromImage(img);
            try
            {
                g.FillRectangle(new SolidBrush(this.BackColor), this.ClientRectangle);//背景填充
                //绘制组
                foreach (attLibGroup grp in this.currentGroups)
                {
                    if (this.rects.ContainsKey(grp.GroupID))
                    {
                        RectangleF rect = this.rects[grp.GroupID];
                        bool isSelected = this.currentGroup == grp.GroupID;
                        // The selected group draws its IconSelected resource and the others
                        // IconNormal, both loaded through GetGraphic's cache.
                        Image image = GetGraphic(isSelected ? grp.IconSelected : grp.IconNormal);
                        // The 10-unit bottom padding keeps the icon clear of the selection bar
                        // drawn under it.
                        Padding padding = new Padding(GeometryHelper.ScaleIntToDpi(1), GeometryHelper.ScaleIntToDpi(1), GeometryHelper.ScaleIntToDpi(1), GeometryHelper.ScaleIntToDpi(10));
                        // When the icon is missing, a square the height of the tab is used as the
                        // aspect ratio, so the underline still gets a sensible position.
                        RectangleF imageRect = MaxRectangleByRespectRatio(image == null ? new Size((int)rect.Height, (int)rect.Height) : image.Size, rect, padding);
                        if (image != null)
                        {
                            g.DrawImage(image, imageRect);
                        }
                        //当前所应用的场合
                        if (isSelected)
                        {
                            // The selection bar sits 2 scaled units below the icon and is 3 units
                            // tall, matching the icon's width.
                            Brush b = new SolidBrush(Color.FromArgb(235, 94, 71));
                            g.FillRectangle(b, new RectangleF(imageRect.X, imageRect.Bottom + GeometryHelper.ScaleIntToDpi(2), imageRect.Width, GeometryHelper.ScaleIntToDpi(3)));
                        }
                    }
                }
                //调整页下边的小线
                float topPageRectBottom = 0;
                // The separator's vertical position comes from the first rectangle in the
                // dictionary's enumeration, 3 scaled units above its bottom; with no rectangles it
                // stays at the top.
                if (rects.Keys.Count > 0)
                {
                    topPageRectBottom = this.rects.Values.ElementAt(0).Bottom - GeometryHelper.ScaleIntToDpi(3);
                }
                Brush bLine = new SolidBrush(Color.FromArgb(236, 236, 236));
                // The separator spans the full control width, ignoring the side padding used for
                // the tabs.
                g.FillRectangle(bLine, new RectangleF(0, topPageRectBottom, this.Width, GeometryHelper.ScaleIntToDpi(2)));

                //再绘制页，分章节显示内容
                foreach (attLibPage def in this.currentPages)
                {
                    if (this.rects.ContainsKey(def.Name))
                    {
                        RectangleF rect = this.rects[def.Name];
                        // The hover state comes from mMouseSelectedElement, which OnMouseMove sets
                        // to the key of the rectangle under the cursor.
                        bool isMouseIn = this.mMouseSelectedElement == def.Name;
                        bool isSelected = this.currentPage == def.Name;
                        StringFormat strFormat = new StringFormat();
                        strFormat.Alignment = StringAlignment.Center;
                        strFormat.LineAlignment = StringAlignment.Center;
                        Brush brPageActive = new SolidBrush(Color.FromArgb(253, 239, 237));
                        Brush brLine = new SolidBrush(Color.FromArgb(235, 94, 71));
                        Brush brBackSelected = new SolidBrush(Color.FromArgb(235, 94, 71));
                        Brush brBack = new SolidBrush(Color.White);
                        // A hovered tab that is not selected gets the light tint; otherwise the
                        // selected tab is filled with the accent colour and all others with white.
                        if (isMouseIn && !isSelected)
                        {
                            g.FillRectangle(brPageActive, rect);
                        }
                        else
                        {
                            g.FillRectangle(isSelected ? brBackSelected : brBack, rect);
                        }
                        // The text is inverted for the selected tab, white on accent, and drawn in
                        // accent elsewhere, centred both ways.
                        g.DrawString(def.Title, this.Font, isSelected ? brBack : brLine, rect, strFormat);
                        g.DrawRectangle(new Pen(brLine), rect.X, rect.Y, rect.Width, rect.Height);

                    }
                }
            }
            finally
            {
                // The Graphics object is disposed even if drawing throws; in that case the bitmap
                // is not installed.
                if (g != null)
                {
                    g.Dispose();
                }
            }
            // The new bitmap is installed before the old one is disposed, so the control never
            // references a disposed image.
            Image oldImg = BackdropImage;
            BackdropImage = img;
            if (oldImg != null)
            {
                oldImg.Dispose();
            }
        }

        /// <summary>
        /// 获取左右上下距离均相等的矩形
        /// </summary>
        /// <param name="size">原矩形尺寸</param>
        /// <param name="rect">要缩放到能够适应的矩形</param>
        /// <param name="padding">至少有多少个距离</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private RectangleF MaxRectangleByRespectRatio(Size size, RectangleF rect, Padding padding)//要缩放到能够适应的矩形
        {
            // Shrinks the target rectangle by the padding, fits the source size into it keeping
            // its aspect ratio, then moves the result back into control coordinates.
            float pRectW = rect.Width - padding.Left - padding.Right;
            float pRectH = rect.Height - padding.Top - padding.Bottom;
            // Example: a 100x35 tab at (5,0) with padding 1,1,1,10 leaves 98x24; a 32x32 icon fits
            // as 24x24 at inner x 37, which ends up at (43,1).
            RectangleF maxRect = ResizeImageWithStroke(new SizeF(pRectW, pRectH), size, false);
            maxRect.X += (rect.X + padding.Left);
            maxRect.Y += (rect.Y + padding.Top);
            return maxRect;
        }

        /// <summary>
        /// 判断浮点数是否相等, 其精度运算 0.00001
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool EqualsDouble(float v1, float v2)
        {
            // Used to treat two aspect ratios as equal when they differ by less than 0.00001.
            return Math.Abs(v1 - v2) < 0.00001;
        }

        /// <summary>
        /// 按原尺寸的宽高比计算放入指定区域的矩形
        /// </summary>
        /// <param name="cMaxRect"></param>
        /// <param name="rect"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static RectangleF ResizeImageWithStroke(SizeF cMaxRect, SizeF rect, bool bFillMax = false)
        {
            // Returns a rectangle relative to the area's origin. With bFillMax false the source
            // fits inside and is centred on the other axis; with true it covers the area and
            // overflows on one axis.
            System.Drawing.RectangleF limit = new System.Drawing.RectangleF();
            // dW1 is the available area's width-to-height ratio and dW2 is the source's; the
            // branches below compare them.
            float dW1 = cMaxRect.Width / cMaxRect.Height;
            float dW2 = (float)rect.Width / (float)rect.Height;
            if (EqualsDouble(dW1, dW2))
            {
                // Matching ratios fill the whole area in either mode.
                limit = new RectangleF(0, 0, cMaxRect.Width, cMaxRect.Height);
            }
            else if (dW1 > 1)
            {
                if (dW2 > 1)
                {
                    // Both shapes are wider than tall here; a source that is relatively wider is
                    // limited by width when fitting.
                    if (dW2 > dW1)
                    {
                        //拉伸高度
                        if (bFillMax)
                        {
                            //裁剪高度
                            limit.Height = cMaxRect.Height;
                            limit.Width = limit.Height * dW2;
                            limit.X = (cMaxRect.Width - limit.Width) / 2f;
                            limit.Y = 0f;
                        }
                        else
                        {
                            //放大宽度
                            limit.Width = cMaxRect.Width;
                            // Example: area 100x40 (ratio 2.5) and source ratio 4 give width 100
                            // and height 25, centred at y 7.5.
                            limit.Height = limit.Width / dW2;
                            limit.X = 0f;
                            limit.Y = (cMaxRect.Height - limit.Height) / 2f;
                        }
                    }
                    else
                    {
                        //拉伸宽度
                        if (bFillMax)
                        {
                            //裁剪宽度
                            limit.Width = cMaxRect.Width;
                            limit.Height = limit.Width / dW2;
                            limit.X = 0f;
                            limit.Y = (cMaxRect.Height - limit.Height) / 2f;
                        }
                        else
                        {
                            //放大高度
                            limit.Height = cMaxRect.Height;
                            // Example: area 100x40 and source ratio 2 give height 40 and width 80,
                            // centred at x 10.
                            limit.Width = limit.Height * dW2;
                            limit.X = (cMaxRect.Width - limit.Width) / 2f;
                            limit.Y = 0f;
                        }
                    }

                }
                else
                {
                    //拉伸宽度
                    if (bFillMax)
                    {
                        //裁剪宽度
                        limit.Width = cMaxRect.Width;
                        limit.Height = limit.Width / dW2;
                        limit.X = 0f;
                        limit.Y = (cMaxRect.Height - limit.Height) / 2f;
                    }
                    else
                    {
                        //放大高度
                        limit.Height = cMaxRect.Height;
                        // A source no wider than tall in a wide area is always limited by height
                        // when fitting, so it is centred horizontally.
                        limit.Width = limit.Height * dW2;
                        limit.X = (cMaxRect.Width - limit.Width) / 2f;
                        limit.Y = 0f;
                    }
                }
            }
            else
            {
                if (dW2 <= 1)
                {
                    // Both shapes are no wider than tall here; a source that is relatively
                    // narrower is limited by height.
                    if (dW2 < dW1)
                    {
                        //拉伸宽度
                        if (bFillMax)
                        {
                            //裁剪宽度
                            limit.Width = cMaxRect.Width;
                            limit.Height = limit.Width / dW2;
                            limit.X = 0f;
                            limit.Y = (cMaxRect.Height - limit.Height) / 2f;
                        }
                        else
                        {
                            //放大高度
                            limit.Height = cMaxRect.Height;
                            limit.Width = limit.Height * dW2;
                            limit.X = (cMaxRect.Width - limit.Width) / 2f;
                            limit.Y = 0f;
                        }
                    }
                    else
                    {
                        //拉伸高度
                        if (!bFillMax)
                        {
                            //放大宽度
                            limit.Width = cMaxRect.Width;
                            limit.Height = limit.Width / dW2;
                            limit.X = 0f;
                            limit.Y = (cMaxRect.Height - limit.Height) / 2f;
                        }
                        else
                        {
                            //裁剪高度
                            limit.Height = cMaxRect.Height;
                            limit.Width = limit.Height * dW2;
                            limit.X = (cMaxRect.Width - limit.Width) / 2f;
                            limit.Y = 0f;
                        }
                    }
                }
                else
                {
                    //拉伸高度
                    if (!bFillMax)
                    {
                        //放大宽度
                        limit.Width = cMaxRect.Width;
                        // A wide source in a tall area is limited by width, so it is centred
                        // vertically.
                        limit.Height = limit.Width / dW2;
                        limit.X = 0f;
                        limit.Y = (cMaxRect.Height - limit.Height) / 2f;
                    }
                    else
                    {
                        //裁剪高度
                        limit.Height = cMaxRect.Height;
                        limit.Width = limit.Height * dW2;
                        limit.X = (cMaxRect.Width - limit.Width) / 2f;
                        limit.Y = 0f;
                    }
                }
            }
            return limit;
        }

        /// <summary>
        /// 通过资源名称获取图片资源
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Image GetGraphic(string path)
        {
            // Empty resource names yield null, and the caller then reserves a square area instead
            // of an icon.
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            if (!this.imageCaches.ContainsKey(path))
            {
                // The loaded resource is cloned into the cache and the loaded instance is
                // disposed, so the cache owns its own copy.
                using (Image img = ImageResources2.ResourceManager.GetObject(path) as Image)
                {
                    // Names that do not resolve to an image are not cached, so they are looked up
                    // again on every draw.
                    if (img != null)
                    {
                        this.imageCaches.Add(path, (Image)(img.Clone()));
                    }
                }
            }
            Image cached;
            return this.imageCaches.TryGetValue(path, out cached) ? cached : null;
        }

        /// <summary>
        /// 鼠标摁下
        /// </summary>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseClick(MouseEventArgs e)
        {
            // The first rectangle containing the click decides the target; clicks outside every
            // tab do nothing.
            base.OnMouseClick(e);
            string mElement = string.Empty;
            //求出当前位置的矩形
            foreach (string element in this.rects.Keys)
            {
                if (this.rects[element].Contains(e.Location))
                {
                    mElement = element;
                    break;
                }
            }
            //绘制的矩形区域
            if (!string.IsNullOrEmpty(mElement))
            {
                //组
                if (this.groups.ContainsKey(mElement) && this.SelectedGroupId() != mElement)
                {
                    this.ShowPagesInGroup(mElement, string.Empty);
                    CalcRects();
                    DrawControlerImages();
                    // Returning here keeps a key that is both a group ID and a page name from
                    // being handled twice.
                    return;
                }
                //页面
                if (this.pages.ContainsKey(mElement) && this.SelectedPageId() != mElement)
                {
                    // A page click keeps the current group. ShowPagesInGroup accepts the page only
                    // if it belongs to that group's list.
                    this.ShowPagesInGroup(this.SelectedGroupId(), mElement);
                    CalcRects();
                    DrawControlerImages();

                }
            }
        }

        /// <summary>
        /// 鼠标触到
        /// </summary>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            string mElement = string.Empty;
            //求出当前位置的矩形

            foreach (string element in this.rects.Keys)
            {
                if (this.rects[element].Contains(e.Location))
                {
                    mElement = element;
                    break;
                }
            }
            //更新高亮
            if (mElement != this.mMouseSelectedElement)
            {
                this.mMouseSelectedElement = mElement;

                DrawControlerImages();
                // Only group tabs get a tooltip, which shows the group Title below the tab's
                // bottom-left corner for 3000 milliseconds.
                if (this.groups.ContainsKey(mElement))
                {
                    attLibGroup gTip = this.groups[mElement];

                    RectangleF rTip = this.rects[mElement];
                    toolTip1.Show(gTip.Title, this, new Point((int)rTip.X, (int)rTip.Bottom), 3000);
                }
            }

            //如果没有任何选中的对象, 则隐藏帮助提示
            if (string.IsNullOrEmpty(mElement))
            {
                toolTip1.Hide(this);
            }
        }

        /// <summary>
        /// 鼠标离开
        /// </summary>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // Clears the hover tint when the cursor leaves, and redraws only if something was
            // highlighted.
            if (!string.IsNullOrEmpty(this.mMouseSelectedElement))
            {
                this.mMouseSelectedElement = string.Empty;
                DrawControlerImages();
            }
        }

        /// <summary>
        /// 大小更改
        /// </summary>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Tab widths depend on the client width, so the layout is recomputed before redrawing;
            // this also produces the first drawing after construction.
            CalcRects();
            DrawControlerImages();
        }

        /// <summary>
        /// 获取指定附件名称的实例
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal attLibPage FindPage(string name)
        {
            // Returns null for an empty name or a page that is not in the shown catalog.
            if (!string.IsNullOrEmpty(name) && this.pages.ContainsKey(name))
            {
                return this.pages[name];
            }
            return null;
        }

        /// <summary>
        /// Sets the control's background image, which is where DrawControlerImages places the
        /// rendered strip; the attribute keeps the designer from serialising it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image BackdropImage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return base.BackgroundImage; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { base.BackgroundImage = value; }
        }
        /// <summary>
        /// Hides the inherited Text from designer serialisation while passing values straight to
        /// the base property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new string Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return base.Text; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { base.Text = value; }
        }
    }
}
