/*
 * Shows two libraries as tabs, each a stack of collapsible groups holding entries: a document
 * library read from CacheSettings and a link library read from ResourceCatalog. Groups are matched
 * to their CollapsiblePanel by a string Tag that equals the group key, and each entry lands in the
 * group whose key equals its Category. Loading only adds groups and entries not yet on screen;
 * entries already shown are found through the inherited libItems list. A tab loads the first time
 * it is selected, and again only while its libEnabled flag is false. Three context menus act on a
 * group title, an entry or empty space, and group import and export for the link library go
 * through Excel interop.
 */
using System;
using System.Collections.Generic;
using App.Animation.Items;
using App.Tabs;
using App.Tabs.Pages;
using App.Text;
using Dialogs3;
using DiagramShapes;
using FileLauncher;
using ItemModels;
using Layout;
using LibraryExport.Forms;
using LibraryLinkDialogs;
using LibraryUi;
using Office.ShapeXml.Base;
using Office.ShapeXml.Base;
using PageStore;
using PowerPointTools2;
using SyvoMex;
using RecordModels;
using Resources3;
using Settings3;
using StackLayout;
using ThumbnailGallery;

namespace ShapeLibraryForms
{
    /// <summary>
    /// Fills in the LibraryPanel hooks for these two tabs. It reads and writes selectedItem,
    /// selectedGroupItem, libItems, shapeItems and libEnabled, which are not declared here and so
    /// come from the base class.
    /// </summary>
    internal class ShapeLibraryControl : LibraryPanel
    {
        #region 组件

        /// <summary>
        /// Owns the three ContextMenuStrips because InitializeComponent constructs them with this
        /// container, so Dispose releases them through it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel mainLayoutPanel;
        /// <summary>
        /// The selected tab decides CurrentLibType, GetActivePanel and which ReloadLibData branch
        /// runs; only docLibTabPage and linkLibTabPage map to a library.
        /// </summary>
        private OwnerDrawTabControl libraryTabControl;
        private ColoredTabPage docLibTabPage;
        private ColoredTabPage recentTabPage;
        /// <summary>
        /// Created by InitializeComponent but removed from the tab control in the constructor, as
        /// are recentTabPage and addTabPage.
        /// </summary>
        private ColoredTabPage placeholderTabPage;
        private ColoredTabPage linkLibTabPage;
        private ColoredTabPage addTabPage;
        private System.Windows.Forms.TableLayoutPanel docLibLayoutPanel;
        /// <summary>
        /// Holds one CollapsiblePanel per document-library group; HasGroupItem and GetGroupItem
        /// search its direct child controls by Tag.
        /// </summary>
        private SpacedStackPanel docLibPanel;
        /// <summary>
        /// Shown under a group title bar; OnPanelContextMenuOpened sets the import and export
        /// captions from the current tab each time it opens.
        /// </summary>
        protected System.Windows.Forms.ContextMenuStrip panelContextMenu;
        protected System.Windows.Forms.ToolStripMenuItem openMenuItem;
        protected System.Windows.Forms.ToolStripMenuItem editMenuItem;
        protected System.Windows.Forms.ToolStripMenuItem importMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportMenuItem;
        /// <summary>
        /// Shown for a single entry; OnItemContextMenuOpened resets its size and the visibility of
        /// openFileMenuItem each time it opens.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip itemContextMenu;
        protected System.Windows.Forms.ToolStripMenuItem lockMenuItem;
        protected System.Windows.Forms.ToolStripMenuItem openFileMenuItem;
        protected System.Windows.Forms.ToolStripMenuItem unlockMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteGroupMenuItem;
        /// <summary>
        /// Link-library counterpart of docLibPanel, searched the same way by group Tag.
        /// </summary>
        private SpacedStackPanel linkLibPanel;
        private System.Windows.Forms.ToolStripSeparator panelMenuSeparator;
        private System.Windows.Forms.ToolStripMenuItem directOpenMenuItem;
        /// <summary>
        /// Shown at the cursor when empty panel space is clicked; unlike the other two menus it has
        /// no Opened handler.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip spaceContextMenu;
        private System.Windows.Forms.ToolStripMenuItem addLibItemMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectFirstMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deselectMenuItem;
        private System.Windows.Forms.ToolStripMenuItem refreshMenuItem;

        #endregion
        #region 核心库

        #region 托盘窗体接口

        /// <summary>
        /// Always returns NONE, whatever tab is selected.
        /// </summary>
        public override LibraryGroupId GetShowDesignPaneGroupId()
        {
            return LibraryGroupId.NONE;
        }

        #endregion

        /// <summary>
        /// Builds the controls, lays out the document panel, detaches the extra tabs, scales the
        /// menus for DPI, sizes the tabs and finally hooks the panel events. InitializeComponent
        /// must run first because every later step touches the controls it creates.
        /// </summary>
        public ShapeLibraryControl()
        {
            InitializeComponent();

            // Lays out the document panel once right after construction, before any group has been
            // loaded into it.
            docLibPanel.RefreshLayout();

            // 最近链接跟加号的图标，作为静态的资源，再指定父控件时，会被父控件dispose
            // 切到word，再回来会显示不出图片，所以托盘窗口的构造函数不要传Parent
            placeholderTabPage.Parent = null;
            recentTabPage.Parent = null;
            addTabPage.Parent = null;

            // Only the horizontal DPI scale is read, and both width and height below are
            // multiplied by it.
            float dpiFactor = GeometryHelper.GetDpiScale().Width;

            // Scaling is skipped when the factor is within 0.00001 of 1, so at 100% the designer
            // sizes stay exactly as set.
            if (!GeometryHelper.FloatApproxEqual(dpiFactor, 1.0f, 0.00001f))
            {
                // Each menu and every item in it is multiplied by the factor and truncated to int.
                // With a factor of 1.5, the 149x92 item menu becomes 223x138 and a 120x22 item
                // becomes 180x33. OnItemContextMenuOpened later overwrites this menu's size with
                // fixed values each time it opens.
                itemContextMenu.Size = new System.Drawing.Size((int)(itemContextMenu.Size.Width * dpiFactor), (int)(itemContextMenu.Size.Height * dpiFactor));

                if (itemContextMenu.Items.Count > 0)
                {
                    foreach (System.Windows.Forms.ToolStripItem item in itemContextMenu.Items)
                    {
                        item.Size = new System.Drawing.Size((int)(item.Size.Width * dpiFactor), (int)(item.Size.Height * dpiFactor));
                    }
                }

                spaceContextMenu.Size = new System.Drawing.Size((int)(spaceContextMenu.Size.Width * dpiFactor), (int)(spaceContextMenu.Size.Height * dpiFactor));

                if (spaceContextMenu.Items.Count > 0)
                {
                    foreach (System.Windows.Forms.ToolStripItem item in spaceContextMenu.Items)
                    {
                        item.Size = new System.Drawing.Size((int)(item.Size.Width * dpiFactor), (int)(item.Size.Height * dpiFactor));
                    }
                }

                panelContextMenu.Size = new System.Drawing.Size((int)(panelContextMenu.Size.Width * dpiFactor), (int)(panelContextMenu.Size.Height * dpiFactor));

                if (panelContextMenu.Items.Count > 0)
                {
                    foreach (System.Windows.Forms.ToolStripItem item in panelContextMenu.Items)
                    {
                        item.Size = new System.Drawing.Size((int)(item.Size.Width * dpiFactor), (int)(item.Size.Height * dpiFactor));
                    }
                }
            }

            // Resizes the tab headers before SubscribePanelEvents attaches the inherited panel
            // handlers.
            UpdateItemSize();

            SubscribePanelEvents();
        }

        /// <summary>
        /// Builds a new list on every call, document panel first and link panel second.
        /// </summary>
        protected override System.Collections.Generic.List<SpacedStackPanel> GetAllPanels()
        {
            System.Collections.Generic.List<SpacedStackPanel> panelList = new System.Collections.Generic.List<SpacedStackPanel>();
            panelList.Add(this.docLibPanel);
            panelList.Add(this.linkLibPanel);

            return panelList;
        }


        /// <summary>
        /// Loads the document library and then the link library. Each load only adds groups and
        /// entries missing from its panel, so calling this again does not duplicate what is shown.
        /// </summary>
        private void ReloadAllPanels()
        {
            LoadDocLibrary();

            LoadLinkLibrary();
        }

        /// <summary>
        /// Reruns the tab-change logic with a null sender, which loads the current tab only if its
        /// libEnabled flag is missing or false.
        /// </summary>
        public override void UpdateShowShapes()
        {
            OnTabSelectedIndexChanged(null, System.EventArgs.Empty);
        }

        /// <summary>
        /// 显示指定的库
        /// </summary>
        public override void ShowLibrary(LibraryGroupId groupId = LibraryGroupId.NONE, string libGroupId = "")
        {
            // Only DOC_LIB and LINK_SHAPE_LIB switch the tab; any other group id leaves the
            // current tab selected.
            switch (groupId)
            {
                case LibraryGroupId.DOC_LIB:
                    this.libraryTabControl.SelectedTab = this.docLibTabPage;
                    break;
                case LibraryGroupId.LINK_SHAPE_LIB:
                    this.libraryTabControl.SelectedTab = this.linkLibTabPage;
                    break;
                default:
                    break;
            }

            // 刷新显示
            OnTabSelectedIndexChanged(null, System.EventArgs.Empty);
            // Queues a repaint of the whole control after the tab logic above may have added
            // groups and entries.
            Invalidate();
        }

        /// <summary>
        /// Returns null for the font library and for any other type, so callers must expect null.
        /// </summary>
        protected override SpacedStackPanel GetLibPanel(LibType libType)
        {
            switch (libType)
            {
                case LibType.Lib_DocLib:
                    return docLibPanel;
                case LibType.Lib_LinkLib:
                    return linkLibPanel;
                case LibType.Lib_FontLib:
                    return null;
            }
            return null;
        }

        /// <summary>
        /// 当前面板是否具有指定的分组
        /// </summary>
        protected override bool HasGroupItem(LibType libType, string groupTag)
        {
            // A linear scan of the panel's direct children. Every child's Tag must be a string or
            // null, since the cast throws for any other type. Library types other than the two
            // shown return false.
            switch (libType)
            {
                case LibType.Lib_DocLib:
                    foreach (System.Windows.Forms.Control control in docLibPanel.Controls)
                    {
                        if ((string)control.Tag == groupTag)
                        {
                            return true;
                        }
                    }
                    break;

                case LibType.Lib_LinkLib:
                    foreach (System.Windows.Forms.Control control in linkLibPanel.Controls)
                    {
                        if ((string)control.Tag == groupTag)
                        {
                            return true;
                        }
                    }
                    break;
            }

            return false;
        }

        /// <summary>
        /// Same scan as HasGroupItem, but it returns the first matching child cast to
        /// CollapsiblePanel, or null when nothing matches or the type is not handled.
        /// </summary>
        protected override CollapsiblePanel GetGroupItem(LibType libType, string groupTag)
        {
            switch (libType)
            {
                case LibType.Lib_DocLib:
                    foreach (System.Windows.Forms.Control control in docLibPanel.Controls)
                    {
                        if ((string)control.Tag == groupTag)
                        {
                            return (CollapsiblePanel)control;
                        }
                    }
                    break;

                case LibType.Lib_LinkLib:
                    foreach (System.Windows.Forms.Control control in linkLibPanel.Controls)
                    {
                        if ((string)control.Tag == groupTag)
                        {
                            return (CollapsiblePanel)control;
                        }
                    }
                    break;
            }

            return null;
        }

        /// <summary>
        /// Returns null while neither library tab is selected.
        /// </summary>
        protected override SpacedStackPanel GetActivePanel()
        {
            SpacedStackPanel panel = null;

            if ((System.Windows.Forms.TabPage)libraryTabControl.SelectedTab == docLibTabPage)
            {
                panel = docLibPanel;
            }
            else if ((System.Windows.Forms.TabPage)libraryTabControl.SelectedTab == linkLibTabPage)
            {
                panel = linkLibPanel;
            }

            return (SpacedStackPanel)panel;
        }


        /// <summary>
        /// The same two menu items serve both tabs, so their captions are swapped on every opening.
        /// On any other tab the captions keep their last values.
        /// </summary>
        private void OnPanelContextMenuOpened(object sender, System.EventArgs e)
        {
            LibType currentLib = CurrentLibType();

            if (currentLib == LibType.Lib_LinkLib)
            {
                importMenuItem.Text = StringTable.GetString2(250576);
                exportMenuItem.Text = StringTable.GetString2(250588);
            }
            else if (currentLib == LibType.Lib_DocLib)
            {
                importMenuItem.Text = StringTable.GetString2(250604);
                exportMenuItem.Text = StringTable.GetString2(250616);
            }
        }

        /// <summary>
        /// On the link tab this creates a workbook, lets the user pick a save path and writes a
        /// header row. On the document tab it launches a process on the cache directory, or shows a
        /// message when that directory is missing.
        /// </summary>
        private void OnExportMenuClick(object sender, System.EventArgs e)
        {
            LibType currentLib = CurrentLibType();

            if (currentLib == LibType.Lib_LinkLib) // 链接页签
            {
                // 1. 新建Excel
                Microsoft.Office.Interop.Excel.Application excel = PowerPointHelpers.GetExcelApp();
                // The new workbook is always closed at the end of this branch, whether the user
                // saves or cancels the dialog.
                Microsoft.Office.Interop.Excel.Workbook wBook = excel.Workbooks.Add(Type.Missing);
                // Uses Excel's own Save As dialog, so the dialog comes from the Excel instance
                // returned by GetExcelApp.
                Microsoft.Office.Core.FileDialog fileDialog = excel.get_FileDialog(Microsoft.Office.Core.MsoFileDialogType.msoFileDialogSaveAs);
                fileDialog.AllowMultiSelect = false;
                fileDialog.Title = StringTable.GetString2(250630);

                Microsoft.Office.Interop.Excel._Worksheet sheet = wBook.ActiveSheet;

                // Sets fixed column widths of 30 and 50 and a row height of 20 on the ranges named
                // by the string table.
                sheet.Columns.get_Range(StringTable.GetString2(250650), Type.Missing).ColumnWidth = 30;
                sheet.Columns.get_Range(StringTable.GetString2(250660), Type.Missing).ColumnWidth = 50;
                sheet.Rows.get_Range(StringTable.GetString2(250670), Type.Missing).RowHeight = 20;

                // Writes only the three header cells of row 1; OnImportMenuClick looks for the
                // cell 1 text (string 250680) to find where the data rows start.
                sheet.Cells[1, 1] = StringTable.GetString2(250680);
                sheet.Cells[1, 2] = StringTable.GetString2(250690);
                sheet.Cells[1, 3] = StringTable.GetString2(248806);

                sheet.Cells.get_Range(StringTable.GetString2(250702), Type.Missing).Font.Bold = true;
                sheet.Cells.get_Range(StringTable.GetString2(250702), Type.Missing).Font.Color = 255;

                // FileDialog.Show returns -1 when the user confirms, so SaveAs runs only then,
                // using the first selected path.
                if (fileDialog.Show() == -1)
                {
                    wBook.SaveAs(fileDialog.SelectedItems.Item(1), Type.Missing, Type.Missing,
                                          Type.Missing, Type.Missing, Type.Missing,
                                          Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing,
                                          Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                }

                wBook.Close(Type.Missing, Type.Missing, Type.Missing);
            }
            else if (currentLib == LibType.Lib_DocLib) // 图示页签
            {
                // The cache directory is read from the same CacheSettings instance that
                // LoadDocLibrary uses for primary entries.
                string path = CacheSettings.GetInstance().GetCacheDirectory();

                if (System.IO.Directory.Exists(path))
                {
                    // Starts the program named by a string-table entry, passing the cache
                    // directory path as its argument.
                    System.Diagnostics.Process.Start(StringTable.GetString2(63376), path);
                }
                else // 不存在时
                {
                    MessageDisplay.Show2(StringTable.GetString2(250716), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.None, true
                        , true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.IMAGE
                        , "", false);
                }
            }
        }

        /// <summary>
        /// Does nothing unless a group was right-clicked first, because
        /// CollapsibleItem_PanelItemPopupMenu sets selectedGroupItem. On the link tab it reads rows
        /// from a chosen workbook into that group; on the document tab it opens LibraryInsertDialog
        /// for the group.
        /// </summary>
        private void OnImportMenuClick(object sender, System.EventArgs e)
        {
            if (selectedGroupItem != null)
            {
                LibType currentLib = CurrentLibType();

                if (currentLib == LibType.Lib_LinkLib) // 链接页签
                {
                    Microsoft.Office.Interop.Excel.Application excel = PowerPointHelpers.GetExcelApp();
                    Microsoft.Office.Core.FileDialog fileDialog = excel.get_FileDialog(Microsoft.Office.Core.MsoFileDialogType.msoFileDialogOpen);
                    fileDialog.AllowMultiSelect = false;
                    fileDialog.Title = StringTable.GetString2(250740);

                    // Only a confirmed dialog (-1) opens a workbook; on cancel nothing is read and
                    // no workbook is opened.
                    if (fileDialog.Show() == -1)
                    {
                        Microsoft.Office.Interop.Excel.Workbook wBook = excel.Workbooks.Open(fileDialog.SelectedItems.Item(1), Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                              Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                        Microsoft.Office.Interop.Excel._Worksheet sheet = wBook.ActiveSheet;
                        // UsedRange bounds the loop below, so rows past the last used cell are
                        // never read.
                        Microsoft.Office.Interop.Excel.Range excelRange = sheet.UsedRange;
                        bool hasHeader = false;
                        string tag = null;

                        // Chooses the target group: the selected group's Tag, else the default
                        // group's Tag, else a fixed string-table key.
                        if (selectedGroupItem != null)
                        {
                            tag = selectedGroupItem.Tag.ToString();
                        }

                        if (tag == null)
                        {
                            CollapsiblePanel groupItem = GetDefaultItem();
                            if (groupItem != null)
                            {
                                tag = groupItem.Tag.ToString();
                            }
                            else
                            {
                                tag = StringTable.GetString2(57762);
                            }
                        }

                        // Excel rows are 1-based. Each cell value goes through the same format
                        // template, so an empty cell becomes whatever that template yields for a
                        // null argument.
                        for (int i = 1; i <= excelRange.Rows.Count; i++)
                        {
                            string name = string.Format(StringTable.GetString2(57112), excelRange.Cells[i, 1].Value);

                            // Every row before the first row whose column 1 matches the header
                            // text is ignored, and the header row itself is skipped. Example: row
                            // 1 holds a title, row 2 the header and row 3 a name and path. Rows 1
                            // and 2 add nothing and row 3 is imported. A sheet without the header
                            // row imports nothing.
                            if (!hasHeader && name == StringTable.GetString2(250680))
                            {
                                hasHeader = true;
                                continue;
                            }

                            string path = string.Format(StringTable.GetString2(57112), excelRange.Cells[i, 2].Value);

                            // A data row needs both a name and a path; a row missing either is
                            // skipped.
                            if (hasHeader && name != string.Empty && path != string.Empty)
                            {
                                string hyper = string.Format(StringTable.GetString2(57112), excelRange.Cells[i, 3].Value);

                                // An empty column-3 cell is replaced by a formatted text built
                                // from the current short date, long time and the machine's host
                                // name.
                                if (hyper == "")
                                {
                                    hyper = string.Format(StringTable.GetString2(250760), DateTime.Now.ToShortDateString() + StringTable.GetString2(55938) + DateTime.Now.ToLongTimeString(), System.Net.Dns.GetHostName());
                                }

                                // An entry whose Title and Source both match an existing shape is
                                // not added again, so importing the same sheet twice adds each row
                                // only once.
                                if (!ResourceCatalog.GetInstance().GetShapes().Exists(s => s.Title == name && s.Source == path))
                                {
                                    // IsValidPath decides the folder flag stored with the new
                                    // entry.
                                    bool IsFolder = ResourceCatalog.IsValidPath(path);

                                    ResourceCatalog.GetInstance().AddFileEntry(name, tag, path, hyper, "", IsFolder);
                                }
                            }
                        }

                        // Only the target group is reloaded. ReloadLibData(string) follows the
                        // selected tab, which is still the link tab here.
                        ReloadLibData(tag);

                        // The workbook is closed only on the confirmed path, after all rows have
                        // been read.
                        wBook.Close(Type.Missing, Type.Missing, Type.Missing);
                    }
                }
                else if (currentLib == LibType.Lib_DocLib) // 图示页签
                {
                    // Opens the insert dialog for the selected group. The second argument is false
                    // here, whereas AddShapeToLib passes true.
                    LibraryInsertDialog view = new LibraryInsertDialog((string)selectedGroupItem.Tag, false);
                    System.Windows.Forms.DialogResult ret = view.ShowModalWithHook(null);

                    if (ret == System.Windows.Forms.DialogResult.Yes || ret == System.Windows.Forms.DialogResult.OK)
                    {
                        LoadDocLibrary();
                    }
                }
            }
        }

        /// <summary>
        /// On the link tab this runs the entry's own double-click behaviour. On the document tab it
        /// opens the entry's file, taken from the TextBuffer Text set by the loaders, through
        /// PowerPointHelpers.
        /// </summary>
        private void OnDirectOpenClick(object sender, System.EventArgs e)
        {
            LibType currentLib = CurrentLibType();
            if (currentLib == LibType.Lib_LinkLib)
            {
                if (selectedItem != null)
                {
                    selectedItem.DoDbClick();
                }
            }
            else if (currentLib == LibType.Lib_DocLib)
            {
                // Only document entries built as TextBuffer are opened; any other selected item
                // type is ignored.
                TextBuffer item = selectedItem as TextBuffer;
                if (selectedItem != null && item != null)
                {
                    PowerPointHelpers.OpenPresentation(item.Text, false, false, true);
                }
            }
        }

        /// <summary>
        /// Starts from a hidden open-file item and a 120x80 menu, then shows the item with a
        /// tab-specific caption and grows the menu to 120x100. These fixed sizes replace any DPI
        /// scaling done in the constructor.
        /// </summary>
        private void OnItemContextMenuOpened(object sender, System.EventArgs e)
        {
            LibType currentLib = CurrentLibType();
            openFileMenuItem.Visible = false;

            itemContextMenu.Size = new System.Drawing.Size(120, 80);
            if (currentLib == LibType.Lib_DocLib)
            {
                openFileMenuItem.Visible = true;
                openFileMenuItem.Text = StringTable.GetString2(250810);
                itemContextMenu.Size = new System.Drawing.Size(120, 100);
            }
            else if (currentLib == LibType.Lib_LinkLib)
            {
                openFileMenuItem.Visible = true;
                openFileMenuItem.Text = StringTable.GetString2(250826);
                itemContextMenu.Size = new System.Drawing.Size(120, 100);
            }
        }

        /// <summary>
        /// Wired to DoubleClick on document entries only. It records the entry as selected, enables
        /// the lock items from its schedule flags and shows the item menu under the entry's right
        /// edge. Entries with no PageEntry in Tag2, and any tab other than the document tab, get no
        /// menu.
        /// </summary>
        protected override void OnBaseShapeItemAction(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ShapeItem item = sender as ShapeItem;

            if (item == null)
            {
                return;
            }

            LibType currentLib = CurrentLibType();
            if (currentLib == LibType.Lib_DocLib)
            {
                selectedItem = item;
                PageEntry shapeInfo = (PageEntry)selectedItem.Tag2;

                if (shapeInfo == null)
                {
                    return;
                }

                selectedItem = item;

                // Each item is enabled when there is no Schedule or its bit is clear: bit 4 for
                // lockMenuItem, bit 2 for unlockMenuItem.
                lockMenuItem.Enabled = shapeInfo.Schedule == null || (shapeInfo.Schedule.Flags & 4) == 0;
                unlockMenuItem.Enabled = shapeInfo.Schedule == null || (shapeInfo.Schedule.Flags & 2) == 0;

                ThumbnailPanel scrollablePanel = (ThumbnailPanel)item.GetHostControl();
                // The host's vertical scroll offset is counted only while its scroll bar is
                // visible; otherwise 0 is used.
                int scrollValue = scrollablePanel.VerticalScroll.Visible == true ? scrollablePanel.VerticalScroll.Value : 0;

                // x = item.X + item.Width - menu width and y = item.Y - scroll + item.Height, in
                // host client coordinates. Example: an item at (20,300) of size 100x80, scroll 120
                // and menu width 120 gives (0,260), which PointToScreen then converts to screen
                // coordinates.
                itemContextMenu.Show(item.GetHostControl().PointToScreen(new System.Drawing.Point(item.Location.X + item.Width - itemContextMenu.Width, item.Location.Y - scrollValue + item.Height)));
            }
        }

        /// <summary>
        /// Only a right-click on the link tab does anything here; document entries open their menu
        /// through OnBaseShapeItemAction instead.
        /// </summary>
        protected override void OnBaseShapeItemClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ShapeItem item = sender as ShapeItem;

            if (item == null)
            {
                return;
            }

            LibType currentLib = CurrentLibType();
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if (currentLib == LibType.Lib_DocLib)
                {
                }
                else if (currentLib == LibType.Lib_LinkLib)
                {
                    selectedItem = item;
                    PageEntry shapeInfo = (PageEntry)selectedItem.Tag2;

                    if (shapeInfo == null)
                    {
                        return;
                    }

                    selectedItem = item;

                    lockMenuItem.Enabled = shapeInfo.Schedule == null || (shapeInfo.Schedule.Flags & 4) == 0;
                    unlockMenuItem.Enabled = shapeInfo.Schedule == null || (shapeInfo.Schedule.Flags & 2) == 0;

                    ThumbnailPanel scrollablePanel = (ThumbnailPanel)item.GetHostControl();
                    int scrollValue = scrollablePanel.VerticalScroll.Visible == true ? scrollablePanel.VerticalScroll.Value : 0;

                    // File-link and shape-file layouts right-align the menu with the entry's right
                    // edge; other layouts align it with the entry's left edge. Both variants place
                    // it just below the entry.
                    if (scrollablePanel != null && (scrollablePanel.Style == Enums2.LayoutMode.FILE_LINK_VIEW
                        || scrollablePanel.Style == Enums2.LayoutMode.SHAPE_FILE_VIEW))
                    {
                        itemContextMenu.Show(scrollablePanel.PointToScreen(new System.Drawing.Point(item.Location.X + item.Width - itemContextMenu.Width, item.Location.Y - scrollValue + item.Height)));
                    }
                    else
                    {
                        itemContextMenu.Show(scrollablePanel.PointToScreen(new System.Drawing.Point(item.Location.X, item.Location.Y - scrollValue + item.Height)));
                    }
                }
            }
        }

        /// <summary>
        /// Needs a selected entry carrying a PageEntry. On the document tab it launches a program
        /// on the entry's file. On the link tab it opens the edit dialog and repaints the entry
        /// with the edited values.
        /// </summary>
        private void OnOpenFileMenuClick(object sender, System.EventArgs e)
        {
            if (selectedItem != null)
            {
                PageEntry info = selectedItem.Tag2 as PageEntry;
                if (info != null)
                {
                    LibType currentLib = CurrentLibType();
                    openFileMenuItem.Visible = false;

                    itemContextMenu.Size = new System.Drawing.Size(120, 80);
                    if (currentLib == LibType.Lib_DocLib)
                    {
                        string filePath = "";

                        // A primary entry's file is looked up inside the cache directory via a
                        // path template; if the directory or file is missing, filePath stays empty
                        // and the File.Exists check below fails.
                        if (info.IsPrimary)
                        {
                            string publicPath = CacheSettings.GetInstance().GetCacheDirectory();

                            if (System.IO.Directory.Exists(publicPath) && System.IO.File.Exists((string)(string.Format(StringTable.GetString2(250842), publicPath, info.Source))))
                            {
                                filePath = (string)(string.Format(StringTable.GetString2(250842), publicPath, info.Source));
                            }
                        }
                        else
                        {
                            filePath = info.Source;
                        }

                        // Launches the program named by string 250888, with arguments built from
                        // the file path; a missing file shows a message instead.
                        if (System.IO.File.Exists(filePath))
                        {
                            string args = string.Format(StringTable.GetString2(250860), filePath);
                            var startInfo = new System.Diagnostics.ProcessStartInfo(StringTable.GetString2(250888), args);
                            System.Diagnostics.Process.Start(startInfo);
                        }
                        else
                        {
                            MessageDisplay.Show2(StringTable.GetString2(250916), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.None, true
                            , true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.IMAGE
                            , "", false);
                        }
                    }
                    else if (currentLib == LibType.Lib_LinkLib)
                    {
                        // The dialog receives the selected group's Tag, or null when no group was
                        // right-clicked.
                        string tag = null;
                        if (selectedGroupItem != null)
                        {
                            tag = selectedGroupItem.Tag.ToString();
                        }

                        LibraryItemDialog frm = new LibraryItemDialog(info, tag);
                        System.Windows.Forms.DialogResult ret = frm.ShowModalWithHook(null);
                        if (ret == System.Windows.Forms.DialogResult.Yes || ret == System.Windows.Forms.DialogResult.OK)
                        {
                            // Rebuilds the same description LoadLinkLibrary gives an entry. The
                            // status text depends on IsPrimary and, here, on File.Exists of the
                            // source rather than on IsValidPath.
                            string desc = string.Format(StringTable.GetString2(250956), info.Title, (!info.IsPrimary ? StringTable.GetString2(251044) : (System.IO.File.Exists(info.Source) ? StringTable.GetString2(251036) : StringTable.GetString2(251016))), info.Source, info.Description);

                            System.Drawing.Image image = null;

                            // Same icon choice as the loaders: an existing Subtitle file first,
                            // then one of two built-in images depending on IsRegexMatch of the
                            // source.
                            if (System.IO.File.Exists(info.Subtitle))
                            {
                                image = System.Drawing.Image.FromFile(info.Subtitle);
                            }
                            else if (ResourceCatalog.IsRegexMatch(info.Source))
                            {
                                image = App.Images.ImageResources2.LoadImage08();
                            }
                            else
                            {
                                image = App.Images.ImageResources2.LoadImage04();
                            }

                            selectedItem.Icon = image;
                            selectedItem.Text = info.Title;
                            selectedItem.Link = desc;

                            // The group to repaint is looked up by the dialog's
                            // selectedLink.Style, which is used as the group tag here.
                            CollapsiblePanel groupItem = GetGroupItem(LibType.Lib_LinkLib, frm.selectedLink.Style);
                            if (groupItem != null)
                            {
                                groupItem.RefreshCanvas();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Delegates to the static LibraryPanel.ResizeTabs for this control's tab strip.
        /// </summary>
        public override void UpdateItemSize()
        {
            LibraryPanel.ResizeTabs(libraryTabControl);
        }

        /// <summary>
        /// This handler and the five below it only forward to inherited handlers. The mapping is
        /// what InitializeComponent wires: open → OnAddLibItemClick, edit → OnManageGroupClick,
        /// delete group → OnEditLibItemClick, lock → OnRemoveItemClick and unlock →
        /// OnRenameItemClick.
        /// </summary>
        private void OnOpenMenuClick(object sender, System.EventArgs e)
        {
            OnAddLibItemClick(sender, e);
        }

        private void OnEditMenuClick(object sender, System.EventArgs e)
        {
            OnManageGroupClick(sender, e);
        }

        private void OnDeleteGroupMenuClick(object sender, System.EventArgs e)
        {
            OnEditLibItemClick(sender, e);
        }

        private void OnLockMenuClick(object sender, System.EventArgs e)
        {
            OnRemoveItemClick(sender, e);
        }

        private void OnEditItemMenuClick(object sender, System.EventArgs e)
        {
            OnEditItemClick(sender, e);
        }

        private void OnUnlockMenuClick(object sender, System.EventArgs e)
        {
            OnRenameItemClick(sender, e);
        }


        /// <summary>
        /// Invalidates the shape and group sections of both stores before reloading, so the loaders
        /// read fresh counts. Refresh then repaints synchronously rather than queueing a paint.
        /// </summary>
        public override void ReloadAllLibData()
        {
            // 重载面板数据
            CacheSettings.GetInstance().InvalidateSection(AnimationStoreBase.StoreSection.Shapes);
            CacheSettings.GetInstance().InvalidateSection(AnimationStoreBase.StoreSection.Groups);
            ResourceCatalog.GetInstance().InvalidateSection(AnimationStoreBase.StoreSection.Shapes);
            ResourceCatalog.GetInstance().InvalidateSection(AnimationStoreBase.StoreSection.Groups);

            ReloadAllPanels();

            this.Refresh();
        }

        /// <summary>
        /// Lib_PathLib is the result whenever neither library tab is selected.
        /// </summary>
        public override LibType CurrentLibType()
        {
            LibType libType = LibType.Lib_PathLib;

            if ((System.Windows.Forms.TabPage)libraryTabControl.SelectedTab == docLibTabPage)
            {
                libType = LibType.Lib_DocLib;
            }
            else if ((System.Windows.Forms.TabPage)libraryTabControl.SelectedTab == linkLibTabPage)
            {
                libType = LibType.Lib_LinkLib;
            }

            return libType;
        }

        /// <summary>
        /// Reloads one group on the selected tab; other tabs do nothing, and a tag with no matching
        /// panel adds nothing.
        /// </summary>
        protected override void ReloadLibData(string tag)
        {
            if ((System.Windows.Forms.TabPage)libraryTabControl.SelectedTab == docLibTabPage)
            {
                LoadDocLibraryGroup(tag);
            }
            else if ((System.Windows.Forms.TabPage)libraryTabControl.SelectedTab == linkLibTabPage)
            {
                LoadLinkLibraryGroup(tag);
            }
        }

        /// <summary>
        /// Invalidates the chosen library's cached shapes and groups through its manager, then runs
        /// the full loader for that type. The loaders skip entries already in libItems, so existing
        /// entries stay on screen.
        /// </summary>
        public override void ReloadLibData(LibType libType)
        {
            var assistInfo = LibraryPanel.GetLibManager(libType);

            assistInfo.InvalidateSection(AnimationStoreBase.StoreSection.Shapes);
            assistInfo.InvalidateSection(AnimationStoreBase.StoreSection.Groups);

            if (libType == LibType.Lib_DocLib)
            {
                LoadDocLibrary();
            }
            else if (libType == LibType.Lib_LinkLib)
            {
                LoadLinkLibrary();
            }
            else if (libType == LibType.Lib_FontLib)
            {
                LoadFontLibrary();
            }
        }

        /// <summary>
        /// Like the overload above but follows the current tab, and it does not invalidate any
        /// cached sections first.
        /// </summary>
        protected override void ReloadLibData()
        {
            LibType libType = CurrentLibType();

            if (libType == LibType.Lib_DocLib)
            {
                LoadDocLibrary();
            }
            else if (libType == LibType.Lib_LinkLib)
            {
                LoadLinkLibrary();
            }
            else if (libType == LibType.Lib_FontLib)
            {
                LoadFontLibrary();
            }
        }

        /// <summary>
        /// Records the group whose title was right-clicked; import, export and add use that group
        /// later.
        /// </summary>
        protected override void CollapsibleItem_PanelItemPopupMenu(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            selectedGroupItem = sender as CollapsiblePanel;

            if (selectedGroupItem == null)
            {
                return;
            }

            System.Drawing.Size panelSize = selectedGroupItem.GetTitleBarSize();
            // Right-aligns the menu with the title bar and places it just below it. Example: a
            // group at (10,40) with a 300x24 title bar and a 149-wide menu gives (161,64) in the
            // parent's client coordinates.
            System.Drawing.Point pt = new System.Drawing.Point(selectedGroupItem.Location.X + panelSize.Width - panelContextMenu.Width, selectedGroupItem.Location.Y + panelSize.Height);
            panelContextMenu.Show(selectedGroupItem.Parent.PointToScreen(pt));
        }

        /// <summary>
        /// Opens the add dialog for the current tab, with the selected group's Tag or null. Yes or
        /// OK shows a confirmation and reloads. Cancel does nothing. Any other result shows message
        /// 178918.
        /// </summary>
        public override void AddShapeToLib()
        {
            string tag = null;
            if (selectedGroupItem != null)
            {
                tag = selectedGroupItem.Tag.ToString();
            }

            if ((System.Windows.Forms.TabPage)libraryTabControl.SelectedTab == docLibTabPage)
            {
                LibraryInsertDialog view = new LibraryInsertDialog(tag, true);
                System.Windows.Forms.DialogResult ret = view.ShowModalWithHook(null);

                if (ret == System.Windows.Forms.DialogResult.Yes || ret == System.Windows.Forms.DialogResult.OK)
                {
                    MessageDisplay.Show2(StringTable.GetString2(251056), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.None, true
                        , true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.IMAGE
                        , "", false);

                    // When LibTitles has an entry for this library, only that group is reloaded;
                    // otherwise the whole library is loaded.
                    if (LibraryPanel.LibTitles.ContainsKey(LibType.Lib_DocLib))
                    {
                        LoadDocLibraryGroup(LibraryPanel.LibTitles[LibType.Lib_DocLib]);
                    }
                    else
                    {
                        LoadDocLibrary();
                    }
                }
                else if (ret != System.Windows.Forms.DialogResult.Cancel)
                {
                    MessageDisplay.Show2(StringTable.GetString2(178918), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.None, true
                        , true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.IMAGE
                        , "", false);
                }
            }
            else if ((System.Windows.Forms.TabPage)libraryTabControl.SelectedTab == linkLibTabPage)
            {
                LibraryItemDialog frm = new LibraryItemDialog(null, tag);
                System.Windows.Forms.DialogResult ret = frm.ShowModalWithHook(null);

                if (ret == System.Windows.Forms.DialogResult.Yes || ret == System.Windows.Forms.DialogResult.OK)
                {
                    MessageDisplay.Show2(StringTable.GetString2(251074), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.None, true
                        , true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.IMAGE
                        , "", false);

                    if (LibraryPanel.LibTitles.ContainsKey(LibType.Lib_LinkLib))
                    {
                        LoadLinkLibraryGroup(LibraryPanel.LibTitles[LibType.Lib_LinkLib]);
                    }
                    else
                    {
                        LoadLinkLibrary();
                    }
                }
                else if (ret != System.Windows.Forms.DialogResult.Cancel)
                {
                    MessageDisplay.Show2(StringTable.GetString2(178918), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.None, true
                        , true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.IMAGE
                        , "", false);
                }
            }
        }

        /// <summary>
        /// Loads a tab lazily. The load result is stored in libEnabled, so a failed load (false) is
        /// retried the next time the tab is selected, while a successful one is not repeated.
        /// </summary>
        private void OnTabSelectedIndexChanged(object sender, System.EventArgs e)
        {
            if ((System.Windows.Forms.TabPage)libraryTabControl.SelectedTab == docLibTabPage)
            {
                // Covers both a missing entry and a stored false; ContainsKey is checked first so
                // the indexer never sees a missing key.
                if (!libEnabled.ContainsKey(LibType.Lib_DocLib) || libEnabled[LibType.Lib_DocLib] == false)
                {
                    bool loaded = LoadDocLibrary();
                    if (!libEnabled.ContainsKey(LibType.Lib_DocLib))
                    {
                        libEnabled.Add(LibType.Lib_DocLib, loaded);
                    }
                    else
                    {
                        libEnabled[LibType.Lib_DocLib] = loaded;
                    }
                    libraryTabControl.Invalidate();
                }
            }
            else if ((System.Windows.Forms.TabPage)libraryTabControl.SelectedTab == linkLibTabPage)
            {
                if (!libEnabled.ContainsKey(LibType.Lib_LinkLib) || libEnabled[LibType.Lib_LinkLib] == false)
                {
                    bool loaded = LoadLinkLibrary();
                    if (!libEnabled.ContainsKey(LibType.Lib_LinkLib))
                    {
                        libEnabled.Add(LibType.Lib_LinkLib, loaded);
                    }
                    else
                    {
                        libEnabled[LibType.Lib_LinkLib] = loaded;
                    }
                    libraryTabControl.Invalidate();
                }
            }
        }

        /// <summary>
        /// The menu appears at the current mouse position rather than next to a specific control.
        /// </summary>
        protected override void CollapsibleItem_PanelSpaceAreaClicked(object sender, System.EventArgs e)
        {
            spaceContextMenu.Show(System.Windows.Forms.Cursor.Position);
        }

        private void OnAddLibItemMenuClick(object sender, System.EventArgs e)
        {
            OnAddLibItemClick(sender, e);
        }

        private void OnSelectFirstMenuClick(object sender, System.EventArgs e)
        {
            OnSelectFirstItemClick(sender, e);
        }

        private void OnDeselectMenuClick(object sender, System.EventArgs e)
        {
            OnDeselectItemClick(sender, e);
        }

        /// <summary>
        /// Refresh invalidates the current library's cached sections through ReloadLibData(LibType)
        /// before loading.
        /// </summary>
        private void OnRefreshMenuClick(object sender, System.EventArgs e)
        {
            ReloadLibData(CurrentLibType());
        }
        #endregion
        #region 组件初始化和释放代码
        /// <summary>
        /// Disposes the components container (and with it the context menus) only on an explicit
        /// dispose, then lets the base class finish.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, menus and tabs and wires their events. The three ContextMenuStrips
        /// are created with the components container, and the tab control's SelectedIndexChanged
        /// drives the lazy loading in OnTabSelectedIndexChanged.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShapeLibraryControl));
            panelContextMenu = new System.Windows.Forms.ContextMenuStrip(components);
            openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            deleteGroupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            panelMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
            importMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            exportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            itemContextMenu = new System.Windows.Forms.ContextMenuStrip(components);
            directOpenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            lockMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            unlockMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            openFileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            mainLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            libraryTabControl = new OwnerDrawTabControl();
            docLibTabPage = new ColoredTabPage();
            docLibLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            docLibPanel = new SpacedStackPanel();
            recentTabPage = new ColoredTabPage();
            placeholderTabPage = new ColoredTabPage();
            linkLibTabPage = new ColoredTabPage();
            linkLibPanel = new SpacedStackPanel();
            addTabPage = new ColoredTabPage();
            spaceContextMenu = new System.Windows.Forms.ContextMenuStrip(components);
            addLibItemMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            selectFirstMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            deselectMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            refreshMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            panelContextMenu.SuspendLayout();
            itemContextMenu.SuspendLayout();
            mainLayoutPanel.SuspendLayout();
            libraryTabControl.SuspendLayout();
            docLibTabPage.SuspendLayout();
            docLibLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)docLibPanel).BeginInit();
            linkLibTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)linkLibPanel).BeginInit();
            spaceContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelContextMenu
            // 
            panelContextMenu.BackColor = System.Drawing.Color.FromArgb(210, 74, 38);
            panelContextMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            panelContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
                {
                openMenuItem,
                editMenuItem,
                deleteGroupMenuItem,
                panelMenuSeparator,
                importMenuItem,
                exportMenuItem}
            );
            panelContextMenu.Name = StringTable.GetString2(180582);
            panelContextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            panelContextMenu.Size = new System.Drawing.Size(149, 120);
            panelContextMenu.Opened += new System.EventHandler(OnPanelContextMenuOpened);
            // 
            // openMenuItem
            // 
            openMenuItem.AutoSize = false;
            openMenuItem.ForeColor = System.Drawing.Color.White;
            openMenuItem.Image = (System.Drawing.Image)(ImageResources.ImageResources2.LoadBitmap233());
            openMenuItem.Name = StringTable.GetString2(180666);
            openMenuItem.Size = new System.Drawing.Size(120, 22);
            openMenuItem.Text = StringTable.GetString2(180702);
            openMenuItem.Click += new System.EventHandler(OnOpenMenuClick);
            // 
            // editMenuItem
            // 
            editMenuItem.AutoSize = false;
            editMenuItem.ForeColor = System.Drawing.Color.White;
            editMenuItem.Image = (System.Drawing.Image)(ImageResources.ImageResources2.LoadBitmap242());
            editMenuItem.Name = StringTable.GetString2(180766);
            editMenuItem.Size = new System.Drawing.Size(120, 22);
            editMenuItem.Text = StringTable.GetString2(180808);
            editMenuItem.Click += new System.EventHandler(OnEditMenuClick);
            // 
            // deleteGroupMenuItem
            // 
            deleteGroupMenuItem.AutoSize = false;
            deleteGroupMenuItem.ForeColor = System.Drawing.Color.White;
            deleteGroupMenuItem.Image = (System.Drawing.Image)(ImageResources.ImageResources2.LoadBitmapResource20());
            deleteGroupMenuItem.Name = StringTable.GetString2(251092);
            deleteGroupMenuItem.Size = new System.Drawing.Size(120, 22);
            deleteGroupMenuItem.Text = StringTable.GetString2(248276);
            deleteGroupMenuItem.Click += new System.EventHandler(OnDeleteGroupMenuClick);
            // 
            // panelMenuSeparator
            // 
            panelMenuSeparator.Name = StringTable.GetString2(180928);
            panelMenuSeparator.Size = new System.Drawing.Size(145, 6);
            // 
            // importMenuItem
            // 
            importMenuItem.ForeColor = System.Drawing.Color.White;
            importMenuItem.Image = (System.Drawing.Image)(ImageResources.ImageResources2.LoadBitmap292());
            importMenuItem.Name = StringTable.GetString2(181024);
            importMenuItem.Size = new System.Drawing.Size(148, 22);
            importMenuItem.Text = StringTable.GetString2(251134);
            importMenuItem.Click += new System.EventHandler(OnImportMenuClick);
            // 
            // exportMenuItem
            // 
            exportMenuItem.ForeColor = System.Drawing.Color.White;
            exportMenuItem.Image = (System.Drawing.Image)(ImageResources.ImageResources2.LoadBitmap254());
            exportMenuItem.Name = StringTable.GetString2(251150);
            exportMenuItem.Size = new System.Drawing.Size(148, 22);
            exportMenuItem.Text = StringTable.GetString2(250616);
            exportMenuItem.Click += new System.EventHandler(OnExportMenuClick);
            // 
            // itemContextMenu
            // 
            itemContextMenu.BackColor = System.Drawing.Color.FromArgb(210, 74, 38);
            itemContextMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            itemContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
                {
                directOpenMenuItem,
                lockMenuItem,
                unlockMenuItem,
                openFileMenuItem}
            );
            itemContextMenu.Name = StringTable.GetString2(180234);
            itemContextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            itemContextMenu.Size = new System.Drawing.Size(149, 92);
            itemContextMenu.Opened += new System.EventHandler(OnItemContextMenuOpened);
            // 
            // directOpenMenuItem
            // 
            directOpenMenuItem.AutoSize = false;
            directOpenMenuItem.ForeColor = System.Drawing.Color.White;
            directOpenMenuItem.Image = (System.Drawing.Image)(ImageResources.ImageResources2.LoadBitmap26());
            directOpenMenuItem.Name = StringTable.GetString2(251194);
            directOpenMenuItem.Size = new System.Drawing.Size(120, 22);
            directOpenMenuItem.Text = StringTable.GetString2(251232);
            directOpenMenuItem.Click += new System.EventHandler(OnDirectOpenClick);
            // 
            // lockMenuItem
            // 
            lockMenuItem.AutoSize = false;
            lockMenuItem.BackColor = System.Drawing.Color.FromArgb(210, 74, 38);
            lockMenuItem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            lockMenuItem.ForeColor = System.Drawing.Color.White;
            lockMenuItem.Image = (System.Drawing.Image)(resources.GetObject(StringTable.GetString2(180278)));
            lockMenuItem.Name = StringTable.GetString2(180326);
            lockMenuItem.RightToLeftAutoMirrorImage = true;
            lockMenuItem.Size = new System.Drawing.Size(120, 22);
            lockMenuItem.Text = StringTable.GetString2(144816);
            lockMenuItem.Click += new System.EventHandler(OnLockMenuClick);
            // 
            // unlockMenuItem
            // 
            unlockMenuItem.AutoSize = false;
            unlockMenuItem.BackColor = System.Drawing.Color.FromArgb(210, 74, 38);
            unlockMenuItem.ForeColor = System.Drawing.Color.White;
            unlockMenuItem.Image = (System.Drawing.Image)(ImageResources.ImageResources2.LoadBitmap30());
            unlockMenuItem.Name = StringTable.GetString2(180450);
            unlockMenuItem.Size = new System.Drawing.Size(124, 22);
            unlockMenuItem.Text = StringTable.GetString2(180488);
            unlockMenuItem.Click += new System.EventHandler(OnUnlockMenuClick);
            // 
            // openFileMenuItem
            // 
            openFileMenuItem.AutoSize = false;
            openFileMenuItem.BackColor = System.Drawing.Color.FromArgb(210, 74, 38);
            openFileMenuItem.ForeColor = System.Drawing.Color.White;
            openFileMenuItem.Image = (System.Drawing.Image)(resources.GetObject(StringTable.GetString2(251240)));
            openFileMenuItem.Name = StringTable.GetString2(251296);
            openFileMenuItem.Size = new System.Drawing.Size(120, 22);
            openFileMenuItem.Text = StringTable.GetString2(251340);
            openFileMenuItem.Click += new System.EventHandler(OnOpenFileMenuClick);
            // 
            // mainLayoutPanel
            // 
            mainLayoutPanel.ColumnCount = 1;
            mainLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            mainLayoutPanel.Controls.Add(libraryTabControl, 0, 1);
            mainLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            mainLayoutPanel.Location = new System.Drawing.Point(0, 0);
            mainLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            mainLayoutPanel.Name = StringTable.GetString2(178996);
            mainLayoutPanel.RowCount = 2;
            mainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            mainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            mainLayoutPanel.Size = new System.Drawing.Size(444, 526);
            mainLayoutPanel.TabIndex = 1;
            // 
            // libraryTabControl
            // 
            libraryTabControl.UseLineColorForBorder = false;
            libraryTabControl.ControlBackColor = System.Drawing.Color.White;
            libraryTabControl.Controls.Add(docLibTabPage);
            libraryTabControl.Controls.Add(recentTabPage);
            libraryTabControl.Controls.Add(placeholderTabPage);
            libraryTabControl.Controls.Add(linkLibTabPage);
            libraryTabControl.Controls.Add(addTabPage);
            libraryTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            libraryTabControl.Font = new System.Drawing.Font(StringTable.GetString2(251356), 10.5F);
            libraryTabControl.ItemBackgroundImage = null;
            libraryTabControl.ItemBackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            libraryTabControl.ItemLineColor = System.Drawing.Color.Orange;
            libraryTabControl.SelectedLineColor = System.Drawing.Color.Orange;
            libraryTabControl.ItemSelectedBackgroundImage = null;
            libraryTabControl.ItemSelectedBackColor = System.Drawing.Color.FromArgb(210, 74, 38);
            libraryTabControl.ItemSelectedTextColor = System.Drawing.Color.White;
            libraryTabControl.SetItemSizeValue(new System.Drawing.Size(107, 26));
            libraryTabControl.ItemTextColor = System.Drawing.Color.Black;
            libraryTabControl.TextTopPadding = 2;
            libraryTabControl.Location = new System.Drawing.Point(0, 2);
            libraryTabControl.Margin = new System.Windows.Forms.Padding(0);
            libraryTabControl.Name = StringTable.GetString2(251400);
            libraryTabControl.Padding = new System.Drawing.Point(0, 0);
            libraryTabControl.SelectedIndex = 0;
            libraryTabControl.Size = new System.Drawing.Size(444, 524);
            libraryTabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            libraryTabControl.DisplayStyle = OwnerDrawTabControl.TabDisplayMode.Text;
            libraryTabControl.TabIndex = 0;
            libraryTabControl.ItemTitleSize = new System.Drawing.Size(20, 13);
            libraryTabControl.LineStyle = OwnerDrawTabControl.TabLineMode.StraightLine;
            libraryTabControl.Text = StringTable.GetString2(251452);
            libraryTabControl.SelectedIndexChanged += new System.EventHandler(OnTabSelectedIndexChanged);
            // 
            // docLibTabPage
            // 
            docLibTabPage.BackColor = System.Drawing.Color.Transparent;
            docLibTabPage.Controls.Add(docLibLayoutPanel);
            docLibTabPage.Location = new System.Drawing.Point(4, 30);
            docLibTabPage.Name = StringTable.GetString2(251462);
            docLibTabPage.SetTabImage(null);
            docLibTabPage.SetSelectedTabImage(null);
            docLibTabPage.Size = new System.Drawing.Size(436, 490);
            docLibTabPage.TabIndex = 0;
            docLibTabPage.Text = StringTable.GetString2(251494);
            docLibTabPage.SetTabBackColor(System.Drawing.Color.Black);
            docLibTabPage.ApplyTabBorderColor(System.Drawing.Color.Red);
            docLibTabPage.SetTabBorderColor(System.Drawing.Color.Red);
            docLibTabPage.ToolTipText = StringTable.GetString2(251494);
            // 
            // docLibLayoutPanel
            // 
            docLibLayoutPanel.ColumnCount = 1;
            docLibLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            docLibLayoutPanel.Controls.Add(docLibPanel, 0, 1);
            docLibLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            docLibLayoutPanel.Location = new System.Drawing.Point(0, 0);
            docLibLayoutPanel.Name = StringTable.GetString2(251508);
            docLibLayoutPanel.RowCount = 2;
            docLibLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            docLibLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            docLibLayoutPanel.Size = new System.Drawing.Size(436, 490);
            docLibLayoutPanel.TabIndex = 0;
            // 
            // docLibPanel
            // 
            docLibPanel.AutoScroll = true;
            docLibPanel.BackColor = System.Drawing.Color.White;
            docLibPanel.DrawBottomLine = true;
            docLibPanel.BorderColor = System.Drawing.Color.FromArgb(216, 216, 216);
            docLibPanel.DrawLeftLine = true;
            docLibPanel.DrawRightLine = true;
            docLibPanel.DrawTopLine = true;
            docLibPanel.ShowBorder = false;
            docLibPanel.BorderWidth = 2;
            docLibPanel.BottomSpacing = 2;
            docLibPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            docLibPanel.LeftSpacing = 9;
            docLibPanel.Location = new System.Drawing.Point(0, 2);
            docLibPanel.Margin = new System.Windows.Forms.Padding(0);
            docLibPanel.ExclusiveSelection = false;
            docLibPanel.Name = StringTable.GetString2(251550);
            docLibPanel.RightBorderOffset = 0;
            docLibPanel.RightSpacing = 1;
            docLibPanel.Size = new System.Drawing.Size(436, 488);
            docLibPanel.TabIndex = 2;
            docLibPanel.TopSpacing = 8;
            // 
            // recentTabPage
            // 
            recentTabPage.BackColor = System.Drawing.Color.Transparent;
            recentTabPage.Location = new System.Drawing.Point(4, 30);
            recentTabPage.Name = StringTable.GetString2(251610);
            recentTabPage.Padding = new System.Windows.Forms.Padding(3);
            recentTabPage.SetTabImage(null);
            recentTabPage.SetSelectedTabImage(null);
            recentTabPage.Size = new System.Drawing.Size(436, 490);
            recentTabPage.TabIndex = 1;
            recentTabPage.Text = StringTable.GetString2(193144);
            recentTabPage.SetTabBackColor(System.Drawing.Color.Black);
            recentTabPage.ApplyTabBorderColor(System.Drawing.Color.Red);
            recentTabPage.SetTabBorderColor(System.Drawing.Color.Red);
            recentTabPage.ToolTipText = StringTable.GetString2(193144);
            // 
            // placeholderTabPage
            // 
            placeholderTabPage.Location = new System.Drawing.Point(4, 30);
            placeholderTabPage.Name = StringTable.GetString2(251646);
            placeholderTabPage.Padding = new System.Windows.Forms.Padding(3);
            placeholderTabPage.SetTabImage(null);
            placeholderTabPage.SetSelectedTabImage(null);
            placeholderTabPage.Size = new System.Drawing.Size(436, 490);
            placeholderTabPage.TabIndex = 2;
            placeholderTabPage.Text = StringTable.GetString2(251680);
            placeholderTabPage.SetTabBackColor(System.Drawing.Color.Black);
            placeholderTabPage.ApplyTabBorderColor(System.Drawing.Color.Red);
            placeholderTabPage.SetTabBorderColor(System.Drawing.Color.Red);
            placeholderTabPage.UseVisualStyleBackColor = true;
            // 
            // linkLibTabPage
            // 
            linkLibTabPage.Controls.Add(linkLibPanel);
            linkLibTabPage.Location = new System.Drawing.Point(4, 30);
            linkLibTabPage.Name = StringTable.GetString2(251690);
            linkLibTabPage.SetTabImage(null);
            linkLibTabPage.SetSelectedTabImage(null);
            linkLibTabPage.Size = new System.Drawing.Size(436, 490);
            linkLibTabPage.TabIndex = 3;
            linkLibTabPage.Text = StringTable.GetString2(251724);
            linkLibTabPage.SetTabBackColor(System.Drawing.Color.Black);
            linkLibTabPage.ApplyTabBorderColor(System.Drawing.Color.Red);
            linkLibTabPage.SetTabBorderColor(System.Drawing.Color.Red);
            linkLibTabPage.UseVisualStyleBackColor = true;
            // 
            // linkLibPanel
            // 
            linkLibPanel.AutoScroll = true;
            linkLibPanel.BackColor = System.Drawing.Color.White;
            linkLibPanel.DrawBottomLine = true;
            linkLibPanel.BorderColor = System.Drawing.Color.FromArgb(216, 216, 216);
            linkLibPanel.DrawLeftLine = true;
            linkLibPanel.DrawRightLine = true;
            linkLibPanel.DrawTopLine = true;
            linkLibPanel.ShowBorder = false;
            linkLibPanel.BorderWidth = 2;
            linkLibPanel.BottomSpacing = 2;
            linkLibPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            linkLibPanel.LeftSpacing = 9;
            linkLibPanel.Location = new System.Drawing.Point(0, 0);
            linkLibPanel.Margin = new System.Windows.Forms.Padding(0);
            linkLibPanel.ExclusiveSelection = false;
            linkLibPanel.Name = StringTable.GetString2(251734);
            linkLibPanel.RightBorderOffset = 0;
            linkLibPanel.RightSpacing = 1;
            linkLibPanel.Size = new System.Drawing.Size(436, 490);
            linkLibPanel.TabIndex = 3;
            linkLibPanel.TopSpacing = 8;
            // 
            // addTabPage
            // 
            addTabPage.Location = new System.Drawing.Point(4, 30);
            addTabPage.Name = StringTable.GetString2(251786);
            addTabPage.Padding = new System.Windows.Forms.Padding(3);
            addTabPage.SetTabImage(null);
            addTabPage.SetSelectedTabImage(null);
            addTabPage.Size = new System.Drawing.Size(436, 490);
            addTabPage.TabIndex = 4;
            addTabPage.Text = StringTable.GetString2(251452);
            addTabPage.SetTabBackColor(System.Drawing.Color.Black);
            addTabPage.ApplyTabBorderColor(System.Drawing.Color.Red);
            addTabPage.SetTabBorderColor(System.Drawing.Color.Red);
            addTabPage.UseVisualStyleBackColor = true;
            // 
            // spaceContextMenu
            // 
            spaceContextMenu.BackColor = System.Drawing.Color.FromArgb(210, 74, 38);
            spaceContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
                {
                addLibItemMenuItem,
                selectFirstMenuItem,
                deselectMenuItem,
                refreshMenuItem}
            );
            spaceContextMenu.Name = StringTable.GetString2(181186);
            spaceContextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            spaceContextMenu.Size = new System.Drawing.Size(125, 92);
            // 
            // addLibItemMenuItem
            // 
            addLibItemMenuItem.ForeColor = System.Drawing.Color.White;
            addLibItemMenuItem.Image = (System.Drawing.Image)(ImageResources.ImageResources2.LoadBitmapResource18());
            addLibItemMenuItem.Name = StringTable.GetString2(181222);
            addLibItemMenuItem.Size = new System.Drawing.Size(124, 22);
            addLibItemMenuItem.Text = StringTable.GetString2(181260);
            addLibItemMenuItem.Click += new System.EventHandler(OnAddLibItemMenuClick);
            // 
            // selectFirstMenuItem
            // 
            selectFirstMenuItem.ForeColor = System.Drawing.Color.White;
            selectFirstMenuItem.Image = (System.Drawing.Image)(ImageResources.ImageResources2.LoadBitmapResource19());
            selectFirstMenuItem.Name = StringTable.GetString2(181272);
            selectFirstMenuItem.Size = new System.Drawing.Size(124, 22);
            selectFirstMenuItem.Text = StringTable.GetString2(181318);
            selectFirstMenuItem.Click += new System.EventHandler(OnSelectFirstMenuClick);
            // 
            // deselectMenuItem
            // 
            deselectMenuItem.ForeColor = System.Drawing.Color.White;
            deselectMenuItem.Image = (System.Drawing.Image)(ImageResources.ImageResources2.LoadBitmapResource23());
            deselectMenuItem.Name = StringTable.GetString2(181330);
            deselectMenuItem.Size = new System.Drawing.Size(124, 22);
            deselectMenuItem.Text = StringTable.GetString2(181374);
            deselectMenuItem.Click += new System.EventHandler(OnDeselectMenuClick);
            // 
            // refreshMenuItem
            // 
            refreshMenuItem.ForeColor = System.Drawing.Color.White;
            refreshMenuItem.Image = (System.Drawing.Image)(ImageResources.ImageResources2.LoadBitmapResource22());
            refreshMenuItem.Name = StringTable.GetString2(181386);
            refreshMenuItem.Size = new System.Drawing.Size(124, 22);
            refreshMenuItem.Text = StringTable.GetString2(131998);
            refreshMenuItem.Click += new System.EventHandler(OnRefreshMenuClick);
            // 
            // ShapeLibraryControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(mainLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = StringTable.GetString2(251822);
            this.Size = new System.Drawing.Size(444, 526);
            panelContextMenu.ResumeLayout(false);
            itemContextMenu.ResumeLayout(false);
            mainLayoutPanel.ResumeLayout(false);
            libraryTabControl.ResumeLayout(false);
            docLibTabPage.ResumeLayout(false);
            docLibLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)docLibPanel).EndInit();
            linkLibTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)linkLibPanel).EndInit();
            spaceContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion


        /// <summary>
        /// 重载图示页签中自动构图的库
        /// </summary>
        private bool LoadDocLibrary()
        {
            // Returns false if the store reports -2 for either count or anything outside the
            // per-entry try throws; otherwise true, even if some entries were skipped.
            try
            {
                CacheSettings daoFactory = CacheSettings.GetInstance();
                int count = daoFactory.GetGroupCount(); // 组数目
                // -2 is the failure value checked for both counts; any other value is used as a
                // loop bound, so 0 or a negative count adds nothing.
                if (count == -2)
                {
                    return false;
                }

                int shapeCount = daoFactory.GetShapeCount(); // 记录数目
                if (shapeCount == -2)
                {
                    return false;
                }

                // Creates a panel only for group keys that have none yet. Existing panels keep
                // their title even if the stored group name changed.
                for (int i = 0; i < count; i++)
                {
                    RecordItem groupInfo = daoFactory.GetGroupAt(i);

                    if (!HasGroupItem(LibType.Lib_DocLib, groupInfo.Key))
                    {
                        CollapsiblePanel item = CreateGroupItem(this, docLibPanel, groupInfo.Value);
                        item.Tag = groupInfo.Key;
                        item.SetItemAlignment(Enums2.LayoutMode.SHAPE_FILE_VIEW);
                        item.ContentSize = GetDefaultItemSize(Enums2.LayoutMode.SHAPE_FILE_VIEW);
                        item.SetDraggable(false);
                    }
                }

                // An entry is shown only if its Category matches an existing group panel and its
                // file exists with an extension PowerPointHelpers supports.
                for (int i = 0; i < shapeCount; i++)
                {
                    PageEntry shapeInfo = daoFactory.GetShapeAt(i);

                    // Skips any entry whose Id is already in libItems; these Ids come from either
                    // library, since both loaders add to the same list.
                    if (libItems.Find(info => info.Id == shapeInfo.Id) == null)
                    {
                        try
                        {
                            CollapsiblePanel item = GetGroupItem(LibType.Lib_DocLib, shapeInfo.Category);

                            if (item != null)
                            {
                                string path = shapeInfo.Source;

                                // A primary entry's Source is treated as relative to the cache
                                // directory and joined with a string-table separator.
                                if (shapeInfo.IsPrimary)
                                {
                                    path = daoFactory.GetCacheDirectory() + StringTable.GetString2(64546) + path;
                                }

                                // A missing or unsupported file leaves the entry out of libItems,
                                // so a later load will try it again.
                                if (System.IO.File.Exists(path) && PowerPointHelpers.HasSupportedExtension(path))
                                {
                                    System.IO.FileInfo info = new System.IO.FileInfo(path);

                                    TextBuffer view = new TextBuffer();
                                    view.SetContent(shapeInfo.Id, shapeInfo.Title, item.GetPalette(), ImageResources.ImageResources2.LoadBitmap15(), shapeInfo.Title, shapeInfo.Extra);
                                    view.Text = info.FullName;
                                    view.Tag2 = shapeInfo;
                                    view.Visible = true;

                                    // Click, MouseUp and DoubleClick each get their own base
                                    // handler; the item menu on this tab comes from DoubleClick
                                    // through OnBaseShapeItemAction.
                                    view.Click += new System.EventHandler<System.Windows.Forms.MouseEventArgs>(OnBaseShapeItemClick);
                                    view.MouseUp += new System.EventHandler<System.Windows.Forms.MouseEventArgs>(OnBaseShapeItemDbClick);
                                    view.DoubleClick += new System.EventHandler<System.Windows.Forms.MouseEventArgs>(OnBaseShapeItemAction);

                                    item.AddItem(view);

                                    // Both lists are appended together, keeping shapeItems and
                                    // libItems in step for every entry added.
                                    shapeItems.Add(view);
                                    libItems.Add(shapeInfo);
                                }
                            }
                        }
                        catch { }
                    }
                }
            }
            catch
            {
                // The outer catch turns any failure while reading groups into false, which
                // OnTabSelectedIndexChanged stores so the tab retries later.
                return false;
            }

            return true;
        }

        /// <summary>
        /// 重载自动构图的库
        /// </summary>
        private void LoadDocLibraryGroup(string tag)
        {
            // Adds the missing entries of one document group. It does not create the group panel
            // or check for the -2 failure value.
            CacheSettings daoFactory = CacheSettings.GetInstance();

            CollapsiblePanel item = null;
            // Stops at the first child whose Tag equals tag; with no match nothing is loaded.
            foreach (System.Windows.Forms.Control control in docLibPanel.Controls)
            {
                if ((string)control.Tag == tag)
                {
                    item = (CollapsiblePanel)control;
                    break;
                }
            }

            // A negative count, including -2, makes the loop below run zero times.
            int shapeCount = daoFactory.GetShapeCount(); // 记录数目

            if (item != null)
            {
                for (int i = 0; i < shapeCount; i++)
                {
                    PageEntry shapeInfo = daoFactory.GetShapeAt(i);

                    // Entries of other groups are skipped before the duplicate check.
                    if (shapeInfo.Category != tag)
                    {
                        continue;
                    }

                    // Here an entry counts as already shown only when both its Id and its Category
                    // match an entry in libItems, unlike LoadDocLibrary, which matches on Id
                    // alone.
                    if (libItems.Find(info => info.Id == shapeInfo.Id && shapeInfo.Category == info.Category) == null)
                    {
                        string path = shapeInfo.Source;

                        if (shapeInfo.IsPrimary)
                        {
                            path = daoFactory.GetCacheDirectory() + StringTable.GetString2(64546) + path;
                        }

                        if (System.IO.File.Exists(path) && PowerPointHelpers.HasSupportedExtension(path))
                        {
                            System.IO.FileInfo info = new System.IO.FileInfo(path);

                            TextBuffer view = new TextBuffer();
                            view.SetContent(shapeInfo.Id, shapeInfo.Title, item.GetPalette(), ImageResources.ImageResources2.LoadBitmap15(), shapeInfo.Title, shapeInfo.Extra);
                            view.Text = info.FullName;
                            view.Tag2 = shapeInfo;
                            view.Visible = true;

                            view.Click += new System.EventHandler<System.Windows.Forms.MouseEventArgs>(OnBaseShapeItemClick);
                            view.MouseUp += new System.EventHandler<System.Windows.Forms.MouseEventArgs>(OnBaseShapeItemDbClick);
                            view.DoubleClick += new System.EventHandler<System.Windows.Forms.MouseEventArgs>(OnBaseShapeItemAction);

                            item.AddItem(view);

                            shapeItems.Add(view);
                            libItems.Add(shapeInfo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 重载Icon库
        /// </summary>
        private void LoadFontLibrary()
        {
        }

        /// <summary>
        /// 重载链接图形库
        /// </summary>
        private bool LoadLinkLibrary()
        {
            // Same two-pass shape as LoadDocLibrary: group panels first, then entries. Only
            // SystemException is caught at this level, and entries are kept by path validity
            // rather than by file existence.
            try
            {
                ResourceCatalog daoFactory = ResourceCatalog.GetInstance();
                int count = daoFactory.GetGroupCount(); // 组数目
                if (count == -2)
                {
                    return false;
                }

                int shapeCount = daoFactory.GetShapeCount(); // 记录数目
                if (shapeCount == -2)
                {
                    return false;
                }

                for (int i = 0; i < count; i++)
                {
                    RecordItem groupInfo = daoFactory.GetGroupAt(i);

                    if (!HasGroupItem(LibType.Lib_LinkLib, groupInfo.Key))
                    {
                        CollapsiblePanel item = CreateGroupItem(this, linkLibPanel, groupInfo.Value);
                        item.Tag = groupInfo.Key;
                        item.SetItemAlignment(Enums2.LayoutMode.FILE_LINK_VIEW);
                        item.ContentSize = GetDefaultItemSize(Enums2.LayoutMode.FILE_LINK_VIEW);
                        item.SetDraggable(false);
                        // Link groups also get a blue title colour and a vertical padding of 3.
                        item.Palette.TitleColor = System.Drawing.Color.Blue;
                        item.VerticalPadding = 3;
                    }
                }
                
                for (int i = 0; i < shapeCount; i++)
                {
                    PageEntry shapeInfo = daoFactory.GetShapeAt(i);

                    if (libItems.Find(info => info.Id == shapeInfo.Id) == null)
                    {
                        try
                        {
                            CollapsiblePanel item = GetGroupItem(LibType.Lib_LinkLib, shapeInfo.Category);

                            if (item != null)
                            {
                                string path = shapeInfo.Source;

                                // A primary entry whose path fails IsValidPath is skipped;
                                // non-primary entries are shown whatever their path.
                                if (shapeInfo.IsPrimary && !ResourceCatalog.IsValidPath(path))
                                {
                                    continue;
                                }

                                System.Drawing.Image image = null;
                                // Prefers the image file named by Subtitle; otherwise one of two
                                // built-in images, chosen by whether the source matches
                                // ResourceCatalog's pattern.
                                if (System.IO.File.Exists(shapeInfo.Subtitle))
                                {
                                    image = System.Drawing.Image.FromFile(shapeInfo.Subtitle);
                                }
                                else if (ResourceCatalog.IsRegexMatch(shapeInfo.Source))
                                {
                                    image = App.Images.ImageResources2.LoadImage08();
                                }
                                else
                                {
                                    image = App.Images.ImageResources2.LoadImage04();
                                }

                                // A special-folder name is resolved after the icon was chosen, so
                                // the icon test uses the raw Source and the status test below uses
                                // the resolved path.
                                if (ResourceCatalog.IsSpecialFolderName(path))
                                {
                                    path = ResourceCatalog.ResolveSpecialFolder(path);
                                }

                                // The description combines title, a status string picked from
                                // IsPrimary and path validity, the raw Source and the description
                                // field.
                                string desc = string.Format(StringTable.GetString2(250956), shapeInfo.Title, (!shapeInfo.IsPrimary ? StringTable.GetString2(251044) : ResourceCatalog.IsValidPath(path) ? StringTable.GetString2(251036) : StringTable.GetString2(251016)), shapeInfo.Source, shapeInfo.Description);
                                OpenFileItemAction view = new OpenFileItemAction();
                                view.SetContent(shapeInfo.Id, shapeInfo.Title, item.GetPalette(), image, desc, shapeInfo.Extra);
                                view.Tag2 = shapeInfo;
                                view.Visible = true;
                                view.HorizontalAlignment = System.Drawing.StringAlignment.Near;
                                // Layout mode 1 with a split ratio of 0.5 and near alignment are
                                // the fixed display settings for link entries.
                                view.LayoutMode = 1;
                                view.SplitRatio = 0.5f;

                                // Link entries get no DoubleClick handler, so their item menu
                                // comes only from a right-click in OnBaseShapeItemClick.
                                view.Click += new System.EventHandler<System.Windows.Forms.MouseEventArgs>(OnBaseShapeItemClick);
                                view.MouseUp += new System.EventHandler<System.Windows.Forms.MouseEventArgs>(OnBaseShapeItemDbClick);

                                item.AddItem(view);

                                shapeItems.Add(view);
                                libItems.Add(shapeInfo);
                            }
                        }
                        catch { }
                    }
                }
            }
            catch (System.SystemException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 重载Excel表格库
        /// </summary>
        private void LoadLinkLibraryGroup(string tag)
        {
            // Reloads one link group. Errors of type SystemException are swallowed, so a failure
            // leaves the group partly filled without any signal.
            try
            {
                ResourceCatalog daoFactory = ResourceCatalog.GetInstance();

                CollapsiblePanel item = null;
                foreach (System.Windows.Forms.Control control in linkLibPanel.Controls)
                {
                    if ((string)control.Tag == tag)
                    {
                        item = (CollapsiblePanel)control;
                        break;
                    }
                }

                int shapeCount = daoFactory.GetShapeCount(); // 记录数目

                if (item != null)
                {
                    for (int i = 0; i < shapeCount; i++)
                    {
                        PageEntry shapeInfo = daoFactory.GetShapeAt(i);

                        if (shapeInfo.Category != tag)
                        {
                            continue;
                        }

                        if (libItems.Find(info => info.Id == shapeInfo.Id && shapeInfo.Category == info.Category) == null)
                        {
                            string path = shapeInfo.Source;

                            // Unlike LoadLinkLibrary, primary entries here must exist as files;
                            // IsValidPath is not used.
                            if (shapeInfo.IsPrimary && !System.IO.File.Exists(path))
                            {
                                continue;
                            }

                            System.Drawing.Image image = null;
                            if (System.IO.File.Exists(shapeInfo.Subtitle))
                            {
                                image = System.Drawing.Image.FromFile(shapeInfo.Subtitle);
                            }
                            else if (ResourceCatalog.IsRegexMatch(shapeInfo.Source))
                            {
                                image = App.Images.ImageResources2.LoadImage08();
                            }
                            else
                            {
                                image = App.Images.ImageResources2.LoadImage04();
                            }

                            OpenFileItemAction view = new OpenFileItemAction();
                            // The entry's text is its plain Title here, not the composed
                            // description LoadLinkLibrary uses, and it is also vertically centred.
                            view.SetContent(shapeInfo.Id, shapeInfo.Title, item.GetPalette(), image, shapeInfo.Title, shapeInfo.Extra);
                            view.Tag2 = shapeInfo;
                            view.Visible = true;
                            view.HorizontalAlignment = System.Drawing.StringAlignment.Near;
                            view.VerticalAlignment = System.Drawing.StringAlignment.Center;
                            view.LayoutMode = 1;
                            view.SplitRatio = 0.5f;

                            view.Click += new System.EventHandler<System.Windows.Forms.MouseEventArgs>(OnBaseShapeItemClick);
                            view.MouseUp += new System.EventHandler<System.Windows.Forms.MouseEventArgs>(OnBaseShapeItemDbClick);

                            item.AddItem(view);

                            shapeItems.Add(view);
                            libItems.Add(shapeInfo);
                        }
                    }
                }
            }
            catch (System.SystemException)
            {
            }
        }
    }
}
