/*
 * Shows a vertical, scrollable list of SegmentedToolbar rows inside an inner auto-scroll panel and
 * keeps a selection over those rows. The items dictionary maps id to row, and its enumeration
 * order is treated as display order. Every reorder therefore copies the pairs to a list,
 * rearranges them, clears the dictionary and re-adds them, and LayoutItems then places each row at
 * its position times itemHeight. The selection dictionary maps contiguous keys 0..n-1 to ids, and
 * GetSelectedItems and the move commands depend on that numbering. Row callbacks, keys pressed on
 * the inner panel and the public methods all lead into OnItemSelected, Navigate and RemoveItem,
 * which raise the registered handlers with the affected row.
 */
#region 命名空间

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

#endregion

namespace ItemPanels2
{
    /// <summary>
    /// 自绘Panel组件,可自定义上下文菜单及左右点击事件
    /// </summary>
    internal partial class ItemListPanel : Panel
    {
        /// <summary>
        /// Builds the inner panel and its event wiring, turns on double buffering for the outer
        /// panel, and gives the inner panel focus so arrow and Home/End keys reach OnPanelKeyDown.
        /// </summary>
        public ItemListPanel()
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            itemPanel.Focus();
        }

        #region Item属性

        /// <summary>
        /// Used as both BackColor and normal color of each row created later by AddItem; rows that
        /// already exist are not updated when this changes.
        /// </summary>
        private Color backgroundColor = Color.Transparent;
        /// <summary>
        /// Item显示背景色
        /// </summary>
		[Category("Item")]
        [Description("Item显示背景色")]
        public Color BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; }
        }

        private Color hoverColor = Color.Transparent;
        /// <summary>
        /// Item Hover显示色
        /// </summary>
        [Category("Item")]
		[Description("Item Hover显示色")]
        public Color HoverColor
        {
            get { return hoverColor; }
            set { hoverColor = value; }
        }

        private Color clickColor = Color.Transparent;
        /// <summary>
        /// Item 点击后显示色
        /// </summary>
        [Category("Item")]
		[Description("Item 单击显示色")]
        public Color ClickColor
        {
            get { return clickColor; }
            set { clickColor = value; }
        }

        private Color textColor = Color.Transparent;
        /// <summary>
        /// Item 文本颜色
        /// </summary>
        [Category("Item")] [Description("Item 文本颜色")]
        public Color TextColor
        {
            get { return textColor; }
            set { textColor = value; }
        }

        /// <summary>
        /// Default title font for new rows, sized in pixels; AddItem hands it to each row through
        /// SetTitleFont.
        /// </summary>
        private Font textFont = new Font("黑体", 13.3f, FontStyle.Regular, GraphicsUnit.Pixel, 134);
        /// <summary>
        /// Item 文本字体
        /// </summary>
        [Category("Item")]
		[Description("Item 文本字体")]
        public Font TextFont
        {
            get { return textFont; }
            set { textFont = value; }
        }

        /// <summary>
        /// Default colon-separated proportions passed to every new row through SetLayoutSpec.
        /// </summary>
        private string layoutSpec = "1:1.4:7";
        /// <summary>
        /// Item显示布局信息
        /// </summary>
        [Category("Item")]
        [Description("Item布局信息比例（lable：button：Option）")]
        public string LayoutSpec
        {
            get { return layoutSpec; }
            set
            {
                // Existing rows get the new spec first, so the stored value can be read back from
                // a row afterwards.
                foreach (var v in items)
                {
                    v.Value.SetLayoutSpec(value);
                }
                // When rows exist, the field takes the spec as the first row reports it, so the
                // property shows the row's own form of the value; with no rows the raw string is
                // stored.
                if (items.Count > 0)
                    layoutSpec = items.ElementAt(0).Value.GetLayoutSpec();
                else layoutSpec = value;
            }
        }


        /// <summary>
        /// Fallback first-segment image for new rows that AddItem receives without an image of
        /// their own.
        /// </summary>
        private Image image;
        /// <summary>
        /// Item显示图片
        /// </summary>
        [Category("Item")]
        [Description("Item 显示图片")]
        public Image Image
        {
            get
            {
                // With rows present, the getter reports the first row's image, which may differ
                // from the field if SetItemImage changed that row.
                if (items.Count > 0)
                    return items.ElementAt(0).Value.GetFirstSegmentImage();
                else return image;
            }
            set
            {
                // Assigning pushes the image to every current row and also keeps it for rows added
                // later.
                foreach (var v in items)
                {
                    v.Value.SetFirstSegmentImage(value);
                }
                image = value;
            }
        }

        /// <summary>
        /// Read at construction of each row in AddItem, so a change affects only rows added
        /// afterwards.
        /// </summary>
        private bool showTooltip = true;
        /// <summary>
        /// Item的显示tooltip
        /// </summary>
        [Category("Item")]
        [Description("Item是否显示tooltip信息")]
        public bool ShowTooltip
        {
            get { return showTooltip; }
            set { showTooltip = value; }
        }
        #endregion

        #region Button配置

        /// <summary>
        /// Action text that AddItem gives to each new row through SetActionText.
        /// </summary>
        private string buttonText = "是";
        /// <summary>
        /// Button显示字符
        /// </summary>
        [Category("Item_Button")]
        [Description("按钮显示字符")]
        public string ButtonText
        {
            get { return buttonText; }
            set { buttonText = value; }
        }

        private Color buttonTextColor = Color.Transparent;
        /// <summary>
        /// Button显示文本颜色
        /// </summary>
        [Category("Item_Button")]
        [Description("按钮显示文本颜色")]
        public Color ButtonTextColor
        {
            get { return buttonTextColor; }
            set { buttonTextColor = value; }
        }

        private Color buttonBackColor = Color.Transparent;
        /// <summary>
        /// Button背景颜色
        /// </summary>
        [Category("Item_Button")]
        [Description("按钮背景颜色")]
        public Color ButtonBackColor
        {
            get { return buttonBackColor; }
            set { buttonBackColor = value; }
        }

        /// <summary>
        /// Public backing store for ButtonBackgroundImage, applied as third-segment image to each
        /// new row.
        /// </summary>
        public Image DefaultButtonBackgroundImage;
        /// <summary>
        /// Button 背景图片
        /// </summary>
        [Category("Item_Button")]
        [Description("Item OButton背景图片")]
        public Image ButtonBackgroundImage
        {
            get
            {
                // Same pattern as Image: the first row's current third-segment image is reported
                // when any rows exist.
                if (items.Count > 0)
                    return items.ElementAt(0).Value.GetThirdSegmentImage();
                else return DefaultButtonBackgroundImage;
            }
            // Updates every current row and the default used for future rows.
            set
            {
                foreach (var v in items)
                {
                    v.Value.SetThirdSegmentImage(value);
                }
                DefaultButtonBackgroundImage = value;
            }
        }


        #endregion

        #region Option 配置

        private Color optionTextColor = Color.Transparent;
        /// <summary>
        /// Option 文本颜色
        /// </summary>
        [Category("Item_Option")]
        [Description("Item Option按钮文本颜色")]
        public Color OptionTextColor
        {
            get { return optionTextColor; }
            set { optionTextColor = value; }
        }

        private Color optionBackColor = Color.Transparent;
        /// <summary>
        /// Option 背景颜色
        /// </summary>
        [Category("Item_Option")]
        [Description("按钮背景颜色")]
        public Color OptionBackColor
        {
            get { return optionBackColor; }
            set { optionBackColor = value; }
        }

        private Image optionBackgroundImage;
        /// <summary>
        /// Option 背景图片
        /// </summary>
        [Category("Item_Option")]
        [Description("Item Option背景图片")]
        public Image OptionBackgroundImage
        {
            // Reports the first row's fourth-segment image if there is one, else the stored
            // default.
            get
            {
                if (items.Count > 0)
                    return items.ElementAt(0).Value.GetFourthSegmentImage();
                else return optionBackgroundImage;
            }
            // Sets the fourth-segment image on all present rows and keeps it for rows added later.
            set
            {
                foreach (var v in items)
                {
                    v.Value.SetFourthSegmentImage(value);
                }
                optionBackgroundImage = value;
            }
        }

        #endregion
        #region Menu 配置

        private bool moveOption = true;
        /// <summary>
        /// 上下文菜单的移动选项
        /// </summary>
        [Category("Item_Menu")]
        [Description("Item菜单 移动选项")]
        public bool MoveOption
        {
            get { return moveOption; }
            // Each menu flag setter rebuilds the context menus of the rows present at that moment.
            set { moveOption = value;
            GlobalMenuStip_Settup();
            }
        }

        private bool deleteOption = true;
        /// <summary>
        /// 上下文菜单的删除选项
        /// </summary>
        [Category("Item_Menu")]
        [Description("Item菜单 删除选项")]
        public bool DeleteOption
        {
            get { return deleteOption; }
            set { deleteOption = value;
            GlobalMenuStip_Settup();
            }
        }

        /// <summary>
        /// Flag for the third bit of the context-menu mask built in GlobalMenuStip_Settup.
        /// </summary>
        private bool defaultOption = true;

        [Category("Item_Menu")]
        [Description("Item菜单 高级选项")]
        private bool menuVisible = true;
        /// <summary>
        /// 上下文菜单的默认选项
        /// </summary>
        [Category("Item_Menu")]
        [Description("Item菜单 默认选项")]
        public bool DefaultOption
        {
            get { return defaultOption; }
            set { defaultOption = value;
             GlobalMenuStip_Settup();

            }
        }

        [Category("Menu")]
        public bool MenuVisible
        {
            get { return menuVisible; }
            set
            {
                menuVisible = value;
                GlobalMenuStip_Settup();
            }
        }
        /// <summary>
        /// Packs the four menu flags into one bit mask and hands it to every existing row's
        /// RebuildContextMenu; rows added afterwards do not get it from here.
        /// </summary>
        private void GlobalMenuStip_Settup()
        {
            // Bits: 0x01 move, 0x02 delete, 0x04 default, 0x08 menu visible; for example move and
            // default on with the rest off give 0x01 | 0x04 = 5.
            int items = 0;
            if (moveOption) items |= 0x01;
            if (deleteOption) items |= 0x02;
            if (defaultOption) items |= 0x04;
            if (menuVisible) items |= 0x08;
            // this.items is the row dictionary; the local named items holds the mask.
            foreach (var v in this.items)
            {
                v.Value.RebuildContextMenu(items);
            }
        }



        /// <summary>
        /// Consulted only in OnItemSelected; turning it off does not shrink a selection that
        /// already holds several ids.
        /// </summary>
        private bool multiSelect = true;
        /// <summary>
        /// 是否允许多选Item
        /// </summary>
        public bool GetMultiSelect()
        {
            return multiSelect;
        }

        public void SetMultiSelect(bool value)
        {
            multiSelect = value;
        }
        #endregion
        //key: id,value:Item实例
        private Dictionary<int, ToolbarControls2.SegmentedToolbar> items = new Dictionary<int, ToolbarControls2.SegmentedToolbar>();

        //排序字典 key:序号，value:id
        private Dictionary<int, int> selection = new Dictionary<int, int>();

        /// <summary>
        /// Creates the inner auto-scroll panel that fills this control and hosts the rows; its
        /// wheel, key and resize events drive scrolling, keyboard navigation and row widths.
        /// </summary>
        private void InitializeComponent()
        {
            this.itemPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.itemPanel.AutoScroll = true;
            this.itemPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.itemPanel.Location = new System.Drawing.Point(0, 0);
            this.itemPanel.Name = "panel1";
            this.itemPanel.Padding = new System.Windows.Forms.Padding(1);
            this.itemPanel.Size = new System.Drawing.Size(581, 150);
            this.itemPanel.TabIndex = 1;
            this.itemPanel.MouseWheel += new MouseEventHandler(OnPanelMouseWheel);
            this.itemPanel.KeyDown += new KeyEventHandler(OnPanelKeyDown);
            this.itemPanel.Resize += new EventHandler(OnPanelResize);
            // 
            // ColorButton
            // 
            this.Controls.Add(this.itemPanel);
            this.Name = "ComboBoxEx";
            this.Size = new System.Drawing.Size(581, 150);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Released in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The container that actually holds the row controls; focus is kept on it so it receives
        /// key events.
        /// </summary>
        private Panel itemPanel;

        /// <summary>
        /// Every handler type takes the SegmentedToolbar row involved as sender.
        /// </summary>
        internal delegate void SelectHandler(object sender);
        
        internal delegate void MoveRequestHandler(object sender);
        
        internal delegate void DefaultHandler(object sender);

        internal delegate void DeleteHandler(object sender);

        internal delegate void DoubleClickHandler(object sender);

        internal delegate void ClickHandler(object sender);
        
        internal delegate void ItemMovedHandler(object sender);

        /// <summary>
        /// Multicast fields filled by the Add/Remove methods below; each is invoked only when not
        /// null.
        /// </summary>
        private ClickHandler clicked;

        private DoubleClickHandler doubleClicked;

        private SelectHandler selected;

        private MoveRequestHandler moveRequested;
        
        private DefaultHandler defaultRequested;

        private DeleteHandler deleteRequested;
        
        private ItemMovedHandler itemMoved;

        /// <summary>
        /// Handlers combine with += and leave with -=, so the same handler added twice is called
        /// twice.
        /// </summary>
        public void AddClickedHandler(ClickHandler handler)
        {
            clicked += handler;
        }

        public void RemoveClickedHandler(ClickHandler handler)
        {
            clicked -= handler;
        }

        public void AddDoubleClickedHandler(DoubleClickHandler handler)
        {
            doubleClicked += handler;
        }

        public void RemoveDoubleClickedHandler(DoubleClickHandler handler)
        {
            doubleClicked -= handler;
        }

        public void AddSelectedHandler(SelectHandler handler)
        {
            selected += handler;
        }

        public void RemoveSelectedHandler(SelectHandler handler)
        {
            selected -= handler;
        }

        public void AddMoveRequestedHandler(MoveRequestHandler handler)
        {
            moveRequested += handler;
        }

        public void RemoveMoveRequestedHandler(MoveRequestHandler handler)
        {
            moveRequested -= handler;
        }

        public void AddDefaultRequestedHandler(DefaultHandler handler)
        {
            defaultRequested += handler;
        }

        public void RemoveDefaultRequestedHandler(DefaultHandler handler)
        {
            defaultRequested -= handler;
        }

        public void AddDeleteRequestedHandler(DeleteHandler handler)
        {
            deleteRequested += handler;
        }

        public void RemoveDeleteRequestedHandler(DeleteHandler handler)
        {
            deleteRequested -= handler;
        }

        public void AddItemMovedHandler(ItemMovedHandler handler)
        {
            itemMoved += handler;
        }

        public void RemoveItemMovedHandler(ItemMovedHandler handler)
        {
            itemMoved -= handler;
        }

        #region 用户开放方法

        /// <summary>
        /// Appends one row at the bottom, copying the panel's current look and wiring all row
        /// callbacks to this panel.
        /// </summary>
        public void AddItem(string text, string relatedText, Object tag, Image itemImage = null, bool isChecked = true)
        {
            // The new row's display position is the current count.
            int index = items.Count;
            int id = index;
            // The id starts at the count and climbs past any taken key; with ids 0 and 2 left
            // after a removal, count 2 is taken, so the new id is 3.
            while (items.ContainsKey(id))
            {
                id++;
            }
            // Grows the inner panel to fit all rows; the third row, for example, gives 3 * 20 = 60
            // pixels.
            itemPanel.Height = (index + 1) * itemHeight;
            // The row text joins text and relatedText with a '#' between them.
            var item = new ToolbarControls2.SegmentedToolbar(id, string.Format("{0}#{1}", text, relatedText), tag, ShowTooltip);
            // Placed at position times row height without subtracting the scroll offset, unlike
            // LayoutItems.
            item.Location = new Point(0, itemHeight * index);
            item.Name = string.Format("{0}", index);
            // Leaves 20 pixels at the right, the same margin OnPanelResize keeps.
            item.Size = new Size(itemPanel.Width - 20, itemHeight);
            item.SetMenuChecked(isChecked);
            // A per-row image wins; otherwise the panel-wide Image default is used.
            if (itemImage == null)
            {
                item.SetFirstSegmentImage(image);
            }
            else
            {
                item.SetFirstSegmentImage(itemImage);
            }
            item.SetFourthSegmentImage(optionBackgroundImage);
            item.SetThirdSegmentImage(DefaultButtonBackgroundImage);
            item.SetActionText(buttonText);
            item.BackColor = backgroundColor;
            item.SetActionForeColor(buttonTextColor);
            item.SetMenuBackColor(optionBackColor);
            item.SetNormalColor(backgroundColor);
            item.SetTitleFont(textFont);
            item.SetTitleForeColor(textColor);
            item.SetLayoutSpec(layoutSpec);
            // Every new row starts with its menu hidden, whatever MenuVisible says.
            item.SetMenuVisible(false);
            //事件订阅
            item.AddSelectListener(OnItemSelected); //Item 选中事件
            item.AddActionListener(OnItemAction); //Item 按钮单击事件
            item.AddDoubleClickListener(OnItemDoubleClick); //Item 双击事件
            item.AddDeleteListener(OnItemDelete); //Item 删除请求事件
            item.AddMoveListener(OnItemMove); //Item 移动事件
            item.AddMenuItemListener(OnItemMenuItem); //Item 删除事件
            item.AddCheckChangedListener(OnItemCheckChanged); //Item 设置为默认Item事件

            // Tab order follows the position the row had when it was added.
            item.TabIndex = index;
            // The dictionary is rebuilt from a list with the new pair at the end, which keeps the
            // new row last in enumeration order.
            var list = new List<KeyValuePair<int, ToolbarControls2.SegmentedToolbar>>();
            CopyItemsTo(list);
            list.Add(new KeyValuePair<int, ToolbarControls2.SegmentedToolbar>(id, item));
            items.Clear();
            foreach (var kvp in list)
            {
                items.Add(kvp.Key, kvp.Value);
            }
            // The control must join itemPanel.Controls to be shown; RemoveItem takes it out again.
            itemPanel.Controls.Add(item);
            RefreshPanel();
        }

        /// <summary>
        /// The index is a display position, not an id; an index outside 0..Count-1 makes the list
        /// indexer throw ArgumentOutOfRangeException.
        /// </summary>
        public void SetItemImage(System.Drawing.Image newImage, int index)
        {
            var list = new List<KeyValuePair<int, ToolbarControls2.SegmentedToolbar>>();
            CopyItemsTo(list);
            // The list holds the same row objects, so changing the row here changes the displayed
            // row.
            list[index].Value.SetFirstSegmentImage(newImage);
        }

        public void SetItemText(string text, int index)
        {
            var list = new List<KeyValuePair<int, ToolbarControls2.SegmentedToolbar>>();
            CopyItemsTo(list);
            list[index].Value.SetCaptionText(text);
        }

        public void SetItemOptionImage(System.Drawing.Image newImage, int index)
        {
            var list = new List<KeyValuePair<int, ToolbarControls2.SegmentedToolbar>>();
            CopyItemsTo(list);
            list[index].Value.SetFourthSegmentImage(newImage);
        }

        public void SetItemButtonImage(Image newImage, int index)
        {
            var list = new List<KeyValuePair<int, ToolbarControls2.SegmentedToolbar>>();
            CopyItemsTo(list);
            list[index].Value.SetThirdSegmentImage(newImage);
        }

        /// <summary>
        /// Empties rows, controls and selection together, so no selected id outlives its row.
        /// </summary>
        public void ClearItems()
        {
            itemPanel.Controls.Clear();
            selection.Clear();
            items.Clear();
            // Nothing is left to place; the call is followed by a repaint of the empty panel.
            LayoutItems();
            RefreshPanel();
        }

        /// <summary>
        /// Selects the row at a display position, replacing any current selection; positions
        /// outside the list are ignored.
        /// </summary>
        public void SelectItem(int index)
        {
            if (index >= items.Count || index < 0)
            {
                return;
            }
            // append false makes OnItemSelected clear the previous selection first.
            OnItemSelected(items.ElementAt(index).Key, false);
        }

        /// <summary>
        /// Moves every selected row up one place, as Ctrl+Up does.
        /// </summary>
        public void SortSelectionAscending()
        {
            Navigate(NavigationAction.MoveUp);
        }

        /// <summary>
        /// Moves every selected row down one place, as Ctrl+Down does.
        /// </summary>
        public void SortSelectionDescending()
        {
            Navigate(NavigationAction.MoveDown);
        }

        public int GetItemCount()
        {
            return items.Count;
        }
        #endregion
        #region 公共方法

        /// <summary>
        /// Returns the selected rows in selection order (key 0 first), or null rather than an empty
        /// list when nothing is selected.
        /// </summary>
        internal List<ToolbarControls2.SegmentedToolbar> GetSelectedItems()
        {
            List<ToolbarControls2.SegmentedToolbar> result = new List<ToolbarControls2.SegmentedToolbar>();
            if (selection.Count > 0)
            {
                // Reading selection[i] for i from 0 to Count-1 relies on the keys staying
                // contiguous from 0.
                for (int i = 0; i < selection.Count; i++)
                {
                    foreach (var pair in items)
                    {
                        if (pair.Key == selection[i])
                        {
                            result.Add(pair.Value);
                        }
                    }
                }
                return result;
            }
            // Callers must check for null before use.
            return null;
        }
        #endregion
        #region 私有方法

        //删除Item
        private void RemoveItem(int id)
        {
            // Indexing with an unknown id throws KeyNotFoundException before anything changes.
            itemPanel.Controls.Remove(items[id]);
            items.Remove(id);
            // Drops the removed id from the selection and renumbers the rest so the keys stay
            // contiguous from 0.
            if (selection.ContainsValue(id))
            {
                // Keys are gathered first because a dictionary cannot be changed while it is being
                // enumerated.
                List<int> keys = selection.Where(q => q.Value == id).Select(j => j.Key).ToList();
                foreach (int i in keys)
                {
                    selection.Remove(i);
                }
                // The survivors keep their old order; for example {0:5, 1:3, 2:7} without id 3
                // becomes {0:5, 1:7}.
                List<int> remaining = selection.OrderBy(q => q.Key).Select(j => j.Value).ToList();
                selection.Clear();
                for (int i = 0; i < remaining.Count; i++)
                {
                    selection.Add(i, remaining[i]);
                }
            }
            // Shifts the rows below the removed one up to close the gap.
            LayoutItems();
            RefreshPanel();
        }

        /// <summary>
        /// Appends the pairs in enumeration order, which is display order, so callers can index by
        /// position or rearrange before rebuilding the dictionary.
        /// </summary>
        private void CopyItemsTo(List<KeyValuePair<int, ToolbarControls2.SegmentedToolbar>> list)
        {
            foreach (KeyValuePair<int, ToolbarControls2.SegmentedToolbar> keyValuePair in items)//移动过程要用list类型
            {
                list.Add(keyValuePair);
            }
        }

        /// <summary>
        /// 面板大小改变事件代理
        /// </summary>
        private void OnPanelResize(Object sender, EventArgs e)
        {
            // Keeps every row 20 pixels narrower than the inner panel when it is resized.
            foreach (KeyValuePair<int, ToolbarControls2.SegmentedToolbar> keyValuePair in items)
            {
                keyValuePair.Value.ChangeWidth(itemPanel.Width - 20);
            }
            RefreshPanel();
        }

        /// <summary>
        /// 列表重新排序时的按钮操作
        /// </summary>
        private void Navigate(NavigationAction action)
        {
            // Selection ids always come from items, so an empty items collection means an empty
            // selection and the method returns; this keeps First and Last from calling ElementAt
            // on an empty collection.
            if (selection.Count <= 0 && items.Count <= 0)
            {
                return;
            }
            switch (action)
            {
                //选中项置顶
                case NavigationAction.Top:
                    // false groups the selected rows at the top in their current order.
                    RegroupSelection(false);
                    break;
                //选中项置底
                case NavigationAction.Bottom:
                    RegroupSelection(true);
                    // After grouping at the bottom, the panel's scroll offset is pushed down by
                    // one row height and the panel is repainted.
                    itemPanel.AutoScrollOffset = new Point(0, itemPanel.AutoScrollOffset.Y + itemHeight);
                    RefreshPanel();
                    break;
                //选中项上移
                case NavigationAction.MoveUp:
                    {
                        // The selection is renumbered in ascending display order before moving.
                        var ordered = from pair in selection orderby IndexOfId(pair.Value) ascending select pair;
                        // The selection is rebuilt with keys in display order, so the topmost
                        // selected row moves first.
                        var reordered = new Dictionary<int, int>();
                        int order = 0;
                        foreach (var itor in ordered)
                        {
                            reordered.Add(order++, itor.Value);
                        }
                        selection = reordered;
                        // When the topmost selected row is already at position 0, nothing moves.
                        if (selection.Count <= 0 || IndexOfId(selection[0]) <= 0)
                            break;
                        // Each swap exchanges a selected row with the row just above it; with rows
                        // A,B,C,D and B,D selected, the result is B,A,D,C.
                        for (int i = 0; i < selection.Count; i++)
                        {
                            // A failed swap stops the loop, leaving the rows after it in place.
                            if (!SwapItems(items, IndexOfId(selection[i]), PreviousIndexOfId(selection[i])))
                            {
                                break;
                            }
                        }
                        break;
                    }
                //选中项下移
                case NavigationAction.MoveDown:
                    {
                        // Descending order makes the bottom-most selected row move first.
                        var ordered = from pair in selection orderby IndexOfId(pair.Value) descending select pair;
                        var reordered = new Dictionary<int, int>();
                        int order = 0;
                        foreach (var itor in ordered)
                        {
                            reordered.Add(order++, itor.Value);
                        }
                        selection = reordered;
                        // IndexOfId returns at most Count-1 for a non-empty list, so this test
                        // does not stop a move; when the last row is selected, its SwapItems call
                        // fails because the next position equals Count, and the loop ends at once.
                        if (selection.Count <= 0 || IndexOfId(selection[0]) >= items.Count)
                            break;
                        // Each selected row is swapped with the row just below it; for A,B,C,D
                        // with A and C selected, C goes first and then A, giving B,A,D,C.
                        for (int i = 0; i < selection.Count; i++)
                        {
                            if (!SwapItems(items, IndexOfId(selection[i]), NextIndexOfId(selection[i])))
                            {
                                break;
                            }
                        }
                        break;
                    }
                //选中首项
                case NavigationAction.First:
                    // Selects the top row alone.
                    OnItemSelected(items.ElementAt(0).Key, false);
                    break;
                //选中末项
                case NavigationAction.Last:
                    // Selects the bottom row alone.
                    OnItemSelected(items.ElementAt(items.Count - 1).Key, false);
                    break;
                //选中上一项
                case NavigationAction.Previous:
                    {
                        // The order here is by id value, not by display position.
                        var ordered = from pair in selection orderby pair.Value ascending select pair;
                        var previous = new Dictionary<int, int>();
                        // canMove ends up reflecting the last row checked; an empty selection
                        // leaves it false, and any row at position 0 stops the whole step.
                        bool canMove = false;
                        int order = 0;
                        foreach (var itor in ordered)
                        {
                            if (PreviousIndexOfId(itor.Value) >= 0)
                            {
                                canMove = true;
                                // Stores the id of the row one place higher, under a fresh
                                // contiguous key.
                                previous.Add(order++, items.ElementAt(PreviousIndexOfId(itor.Value)).Key);
                            }
                            else
                            {
                                canMove = false;
                                break;
                            }
                        }
                        // Nothing changes when any selected row is already at the top.
                        if (!canMove)
                            break;
                        // Old highlights are cleared before the new rows are activated.
                        ClearSelection();
                        foreach (KeyValuePair<int, int> ann in previous)
                        {
                            // The value passed here is the id of the row above the original one.
                            OnItemSelected(ann.Value, previous.Count > 1);
                        }
                        // The selection built by the OnItemSelected calls is replaced by the same
                        // ids in this order.
                        selection = previous;
                        break;
                    }
                //选中下一项
                case NavigationAction.Next:
                    {
                        // Mirrors Previous with ids taken in descending value order.
                        var ordered = from pair in selection orderby pair.Value descending select pair;
                        var next = new Dictionary<int, int>();
                        bool canMove = false;
                        int order = 0;
                        foreach (var itor in ordered)
                        {
                            // A row counts as movable only when its next position is below Count,
                            // so only the last row blocks this move.
                            if (NextIndexOfId(itor.Value) < items.Count)
                            {
                                canMove = true;
                                // Stores the id of the row one place lower under the next
                                // contiguous key.
                                next.Add(order++, items.ElementAt(NextIndexOfId(itor.Value)).Key);
                            }
                            else
                            {
                                canMove = false;
                                break;
                            }
                        }
                        if (!canMove)
                            break;
                        // The selection is cleared and rebuilt only after every row passed the
                        // check.
                        ClearSelection();
                        foreach (KeyValuePair<int, int> ann in next)
                        {
                            OnItemSelected(ann.Value, next.Count > 1);
                        }
                        // Replaces what OnItemSelected built with the same ids in this order.
                        selection = next;
                        break;
                    }
            }
        }

        /// <summary>
        /// 根据ID返回Item下标
        /// </summary>
        private int IndexOfId(int id)
        {
            // Counts positions while walking the dictionary in display order; for ids in order
            // 4,1,7, id 1 gives 1.
            int index = -1;
            foreach (KeyValuePair<int, ToolbarControls2.SegmentedToolbar> pair in items)
            {
                index++;
                if (pair.Key == id)
                {
                    return index;
                }
            }
            // Reached when the id was not found: -1 for an empty dictionary, otherwise Count-1,
            // the last position.
            return index;
        }

        /// <summary>
        /// 根据ID获取后一个Item下标
        /// </summary>
        private int NextIndexOfId(int id)
        {
            // Gives position plus one, or -1 for an empty list; for the last row this equals
            // Count.
            int x= IndexOfId(id);
            if (x == -1) return -1;
            return x+1;
        }

        /// <summary>
        /// 根据ID获取上一个Item下标
        /// </summary>
        private int PreviousIndexOfId(int id)
        {
            // Gives position minus one, so the top row yields -1, which Previous treats as unable
            // to move.
            int x= IndexOfId(id);
            if (x == -1) return -1;
            return x - 1;
        }

        /// <summary>
        /// 排序函数
        /// </summary>
        private bool SwapItems(Dictionary<int, ToolbarControls2.SegmentedToolbar> target, int first, int second)
        {
            // Out-of-range or equal positions report false without touching the dictionary, and
            // the MoveUp and MoveDown loops stop on that.
            if (first >= target.Count || second >= target.Count || first < 0 || second < 0 || first == second)
            {
                return false;
            }
            try
            {
                // Works on a positional copy; for A,B,C with first 2 and second 1 the result is
                // A,C,B.
                List<KeyValuePair<int, ToolbarControls2.SegmentedToolbar>> list = new List<KeyValuePair<int, ToolbarControls2.SegmentedToolbar>>();
                foreach (KeyValuePair<int, ToolbarControls2.SegmentedToolbar> keyValuePair in target)
                {
                    list.Add(keyValuePair);
                }
                var temp = list[first];
                list[first] = list[second];
                list[second] = temp;
                // Rebuilding from the swapped list is what changes the display order.
                target.Clear();
                foreach (var kvp in list)
                {
                    target.Add(kvp.Key, kvp.Value);
                }
                // Each successful swap repositions and repaints every row.
                LayoutItems();
                RefreshPanel();
                return true;
            }
            catch (Exception)
            {
                // Any exception during the rebuild is reported as false.
                return false;
            }
        }

        /// <summary>
        /// 将选中项移至列表首部或尾部
        /// </summary>
        private bool RegroupSelection(bool toBottom)
        {
            // Splits the rows into selected and others, then rebuilds the dictionary with the
            // selected group at one end.
            try
            {
                var others = new List<KeyValuePair<int, ToolbarControls2.SegmentedToolbar>>();
                var selectedItems = new List<KeyValuePair<int, ToolbarControls2.SegmentedToolbar>>();
                foreach (var v in items)
                {
                    // Membership is tested against selection values, which are ids.
                    if (selection.ContainsValue(v.Key))
                    {
                        selectedItems.Add(v);
                    }
                    else
                    {
                        others.Add(v);
                    }
                }
                items.Clear();
                // With A,B,C,D and B,D selected, bottom gives A,C,D,B; the selected group is added
                // in reverse of its display order.
                if (toBottom)
                {
                    foreach (var kvp in others)
                    {
                        items.Add(kvp.Key, kvp.Value);
                    }
                    for (int i = selectedItems.Count - 1; i >= 0; i--)
                    {
                        items.Add(selectedItems[i].Key, selectedItems[i].Value);
                    }
                }
                else
                {
                    // Top keeps the selected rows in display order, so the same case gives
                    // B,D,A,C.
                    foreach (var kvp in selectedItems)
                    {
                        items.Add(kvp.Key, kvp.Value);
                    }
                    foreach (var kvp in others)
                    {
                        items.Add(kvp.Key, kvp.Value);
                    }
                }
                LayoutItems();
                RefreshPanel();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 刷新界面
        /// </summary>
        private void RefreshPanel()
        {
            // Repaints the inner panel at once, then gives it focus back so arrow keys keep
            // reaching OnPanelKeyDown after clicks on rows.
            itemPanel.Refresh();
            itemPanel.Invalidate();
            itemPanel.Update();
            itemPanel.Focus();
        }

        /// <summary>
        /// Fixed row height in pixels used for sizing, placement and wheel steps.
        /// </summary>
        private int itemHeight=20;

        /// <summary>
        /// 根据元素个数以及滚动条下标，绘制各个子控件显示位置
        /// </summary>
        private void LayoutItems()
        {
            int index = 0;
            foreach (KeyValuePair<int, ToolbarControls2.SegmentedToolbar> keyValuePair in items)
            {
                // Subtracts the current scroll position so rows line up with the scrolled view;
                // with the view scrolled 40 pixels, the row at position 2 goes to y = 2 * 20 - 40
                // = 0.
                keyValuePair.Value.Location = new Point(0, index++ * itemHeight - itemPanel.VerticalScroll.Value);
            }
        }
        #endregion
        #region Item 事件处理函数

        #region Item 点击事件

        /// <summary>
        /// Item点击事件处理函数
        /// </summary>
        private void OnItemSelected(int id, bool append)
        {
            // The selection is cleared unless the call appends and multi-select is on.
            if (append == false || !multiSelect)
            {
                ClearSelection();
            }
            // Ids not in the dictionary add nothing to the selection.
            if (items.ContainsKey(id))
            {
                // Using the current count as the key keeps keys contiguous; an id already selected
                // and appended again gets a second key.
                selection.Add(selection.Count, id);
                items[id].Activate();
            }
            // Focus returns to the inner panel so keyboard navigation continues from the new
            // selection.
            itemPanel.Focus();
            // The handler is raised outside the ContainsKey check, so an unknown id throws here
            // when a handler is registered. With no subscribers nothing is raised.
            if (selected != null)
                selected(this.items[id]);
        }

        /// <summary>
        /// Deactivates every row, not only the selected ones, then empties the selection.
        /// </summary>
        private void ClearSelection()
        {
            foreach (var v in items)
            {
                v.Value.Deactivate();
            }
            selection.Clear();
        }
        #endregion

        #region Item 上下文菜单函数

        /// <summary>
        /// Item按钮单击事件处理函数
        /// </summary>
        private void OnItemAction(Object sender, int id)
        {
            // Like every event here, this is skipped if no handler has been added.
            if (clicked != null)
                clicked(this.items[id]);
        }

        /// <summary>
        /// Item双击事件处理函数
        /// </summary>
        private void OnItemDoubleClick(Object sender, int id)
        {
            // Passes the row whose double click was reported; an unknown id would throw here.
            if (doubleClicked != null)
                doubleClicked(this.items[id]);
        }

        /// <summary>
        /// pannel滚动事件处理函数
        /// </summary>
        private void OnPanelMouseWheel(object sender, MouseEventArgs e)
        {
            // Any non-negative wheel delta counts as one step up, so a delta of 0 also moves by
            // +1.
            int direction = 1;
            if (e.Delta < 0)
                direction = -1;
            // Each notch shifts the panel's scroll offset by one row height; a delta of -120
            // lowers the Y offset by 20.
            itemPanel.AutoScrollOffset = new Point(0, itemPanel.AutoScrollOffset.Y + direction * itemHeight);
            RefreshPanel();
        }

        /// <summary>
        /// pannel键盘事件处理函数
        /// </summary>
        private void OnPanelKeyDown(object sender, KeyEventArgs e)
        {
            // Only arrow, paging and Home/End keys are handled; other keys pass through untouched.
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Home || e.KeyCode == Keys.End || e.KeyCode == Keys.PageDown || e.KeyCode == Keys.PageUp)
            {
                // True only when Control alone or Shift alone is held; Ctrl+Shift together counts
                // as unmodified.
                bool modified = ModifierKeys == Keys.Control || ModifierKeys == Keys.Shift;
                switch (e.KeyCode)
                {
                    //向上或向下
                    case Keys.Up:
                    // Page Up and Up share behaviour: a single-row step, not a page.
                    case Keys.PageUp:
                        if (modified)
                        {
                            //选中项上移
                            Navigate(NavigationAction.MoveUp);
                        }
                        else
                        {
                            //选中上一项
                            Navigate(NavigationAction.Previous);
                        }
                        break;
                    case Keys.Down:
                    case Keys.PageDown:
                        if (modified)
                        {
                            //选中项下移
                            Navigate(NavigationAction.MoveDown);
                        }
                        else
                        {
                            //选中下一项
                            Navigate(NavigationAction.Next);
                        }
                        break;
                    // Home selects the first row, or with a modifier moves the selection to the
                    // top; End does the same for the bottom.
                    case Keys.Home:
                        if (modified)
                        {
                            //选中项置顶
                            Navigate(NavigationAction.Top);
                        }
                        else
                        {
                            Navigate(NavigationAction.First);
                        }
                        break;
                    case Keys.End:
                        if (modified)
                        {
                            //选中项置底
                            Navigate(NavigationAction.Bottom);
                        }
                        else
                        {
                            Navigate(NavigationAction.Last);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 删除Item操作
        /// </summary>
        /// <param name="id"></param>
        private void OnItemDelete(int id)
        {
            // The row's delete listener is wired here, and this raises the move-requested handlers
            // with that row.
            if (this.moveRequested != null)
                this.moveRequested(this.items[id]);
        }

        /// <summary>
        /// Item设置为默认单击Item事件Item事件
        /// </summary>
        private void OnItemCheckChanged(int id)
        {
            // Raises the default-requested handlers with the row whose check state changed.
            if (defaultRequested != null)
                defaultRequested(this.items[id]);
        }

        /// <summary>
        /// 删除Item事件
        /// </summary>
        /// <param name="id"></param>
        private void OnItemMenuItem(int id)
        {
            // Handlers run before removal, so they still see the row in the list.
            if (this.deleteRequested != null)
                this.deleteRequested(this.items[id]);
            // The row is removed whether or not any handler is registered.
            RemoveItem(id);
        }
        #endregion

        /// <summary>
        /// Item移动事件
        /// </summary>
        private void OnItemMove(int id, int mode)
        {
            // The mode number is cast straight to NavigationAction, so the row must send values
            // that match that enum.
            Navigate((NavigationAction)mode);
            // Raised after the move with the same row object, which is still in the dictionary
            // because moves only reorder.
            if (itemMoved != null)
                itemMoved(this.items[id]);
        }

        #endregion

        #region Dispose method
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on explicit disposal; the base call then releases the
            // panel itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
