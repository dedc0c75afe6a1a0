/*
 * Supplies the tab-driven parts of the animation library panel. The selected tab of libraryTabs
 * maps to one of six stacked panels and to a SyvoMex.LibType. Groups are found in those panels by
 * the name kept in each control's Tag, and their data is reloaded per tab. Right-clicking an item
 * opens a menu whose entries are enabled from bit flags on the item's PageEntry.Schedule, and
 * whose separator and group entry are added or removed per tab. Group title clicks do the same
 * from RecordItem.Range. The click handlers set selectedItem and selectedGroupItem, and
 * EditSelectedItem later reads selectedItem, so an edit works on whichever item was last
 * right-clicked.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Animation.Effects;
using AnimationPersistence;
using App.Animation.Items;
using App.Dialogs;
using App.Dialogs2;
using DiagramShapes;
using Enums2;
using ItemModels;
using LibraryUi;
using MotionPathEditing;
using Office.ShapeXml.Base;
using RecordModels;
using Resources3;
using SelectionDialogs;
using StackLayout;
using ThumbnailGallery;

namespace AnimationLibraryUi
{
    internal partial class AnimationLibraryPanel : LibraryPanel
    {
        #region 重写基类抽象方法
        /// <summary>
        /// 资源面板是否包含某元素
        /// </summary>
        /// <param name="libType">面板类型</param>
        /// <param name="name">动画名称</param>
        /// <returns></returns>
        protected override bool HasGroupItem(SyvoMex.LibType libType, string name)
        {
            // Each case scans the direct child controls of one panel and compares each Tag, cast
            // to string, with name by ordinal string equality. A control whose Tag is not a string
            // makes the cast throw, and a null Tag matches only a null name.
            switch (libType)
            {
                case SyvoMex.LibType.Lib_PathLib:
                    foreach (Control ctrl in pathPanel.Controls)
                    {
                        if ((string)ctrl.Tag == name) return true;
                    }
                    break;

                case SyvoMex.LibType.Lib_AnimLib:
                    foreach (Control ctrl in animPanel.Controls)
                    {
                        if ((string)ctrl.Tag == name) return true;
                    }
                    break;

                case SyvoMex.LibType.Lib_GroupAnimLib:
                    foreach (Control ctrl in animationPanel.Controls)
                    {
                        if ((string)ctrl.Tag == name) return true;
                    }
                    break;

                case SyvoMex.LibType.Lib_AnimSetLib:
                    foreach (Control ctrl in animSetPanel.Controls)
                    {
                        if ((string)ctrl.Tag == name) return true;
                    }
                    break;

                case SyvoMex.LibType.Lib_TextAnimLib:
                    foreach (Control ctrl in textAnimPanel.Controls)
                    {
                        if ((string)ctrl.Tag == name) return true;
                    }
                    break;

                case SyvoMex.LibType.Lib_SoluLib:
                    foreach (Control ctrl in slide.Controls)
                    {
                        if ((string)ctrl.Tag == name) return true;
                    }
                    break;
            }

            // Reached for a LibType with no case or when no child matched, e.g.
            // HasGroupItem(Lib_AnimLib, "x") with no group tagged "x" in animPanel.
            return false;
        }

        /// <summary>
        /// 获取资源面板上的元素
        /// </summary>
        /// <param name="libType">面板类型</param>
        /// <param name="name">动画名称</param>
        /// <returns></returns>
        protected override CollapsiblePanel GetGroupItem(SyvoMex.LibType libType, string name)
        {
            // Same lookup as HasGroupItem, but the match is cast to CollapsiblePanel, so any child
            // with a matching Tag must be that type or the cast throws. If two children share a
            // name, the first in Controls order wins.
            switch (libType)
            {
                case SyvoMex.LibType.Lib_PathLib:
                    foreach (Control ctrl in pathPanel.Controls)
                    {
                        if ((string)ctrl.Tag == name) return (CollapsiblePanel)ctrl;
                    }
                    break;

                case SyvoMex.LibType.Lib_AnimLib:
                    foreach (Control ctrl in animPanel.Controls)
                    {
                        if ((string)ctrl.Tag == name) return (CollapsiblePanel)ctrl;
                    }
                    break;

                case SyvoMex.LibType.Lib_GroupAnimLib:
                    foreach (Control ctrl in animationPanel.Controls)
                    {
                        if ((string)ctrl.Tag == name) return (CollapsiblePanel)ctrl;
                    }
                    break;

                case SyvoMex.LibType.Lib_AnimSetLib:
                    foreach (Control ctrl in animSetPanel.Controls)
                    {
                        if ((string)ctrl.Tag == name) return (CollapsiblePanel)ctrl;
                    }
                    break;

                case SyvoMex.LibType.Lib_TextAnimLib:
                    foreach (Control ctrl in textAnimPanel.Controls)
                    {
                        if ((string)ctrl.Tag == name) return (CollapsiblePanel)ctrl;
                    }
                    break;

                case SyvoMex.LibType.Lib_SoluLib:
                    foreach (Control ctrl in slide.Controls)
                    {
                        if ((string)ctrl.Tag == name) return (CollapsiblePanel)ctrl;
                    }
                    break;
            }

            // null means no group of that name exists under that library type, so callers must
            // check for it.
            return null;
        }

        /// <summary>
        /// 获取对应当前TabPage的面板
        /// </summary>
        /// <returns></returns>
        protected override SpacedStackPanel GetActivePanel()
        {
            // Stays null when the selected tab is none of the six known tabs, for example when no
            // tab is selected.
            SpacedStackPanel targetpanel = null;
            if (libraryTabs.SelectedTab == pathTab)
                targetpanel = pathPanel;
            else if (libraryTabs.SelectedTab == animSetTab)
                targetpanel = animSetPanel;
            else if (libraryTabs.SelectedTab == animTab)
                targetpanel = animPanel;
            else if (libraryTabs.SelectedTab == groupAnimTab)
                targetpanel = animationPanel;
            else if (libraryTabs.SelectedTab == textAnimTab)
                targetpanel = textAnimPanel;
            else if (libraryTabs.SelectedTab == soluTab)
                targetpanel = slide;

            return targetpanel;
        }

        /// <summary>
        /// 元素点击响应，公共
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnBaseShapeItemClick(object sender, MouseEventArgs e)
        {
            // Only ShapeItem senders are handled; anything else is ignored.
            ShapeItem item = sender as ShapeItem;
            if (item == null) return;

            // The solution tab is not in this list, so right clicks there show no item menu.
            if (libraryTabs.SelectedTab == pathTab
                || libraryTabs.SelectedTab == animTab
                || libraryTabs.SelectedTab == animSetTab
                || libraryTabs.SelectedTab == groupAnimTab
                || libraryTabs.SelectedTab == textAnimTab)
            {
                // Non-right clicks return before selectedItem changes, so the previous selection
                // survives them.
                if (e.Button != MouseButtons.Right) return;
                selectedItem = item;

                // Tag2 must hold a PageEntry or a different type makes the cast throw. A null Tag2
                // returns with selectedItem already updated but the menu neither refreshed nor
                // shown.
                PageEntry data = (PageEntry)selectedItem.Tag2;
                if (data == null) return;
                // A null Schedule enables every entry. Otherwise each entry follows one bit of
                // Flags: edit bit 2, delete bit 1, copy bit 3, group bit 4. For Flags = 6 (bits 1
                // and 2), edit and delete are enabled while copy and group are not.
                ItemEditMenu.Enabled = data.Schedule == null
                    || (data.Schedule.Flags & (1 << 2)) != 0;
                ItemDeleteMenu.Enabled = data.Schedule == null
                    || (data.Schedule.Flags & (1 << 1)) != 0;
                ItemCopyMenu.Enabled = data.Schedule == null
                    || (data.Schedule.Flags & (1 << 3)) != 0;
                ItemGroupMenu.Enabled = data.Schedule == null
                    || (data.Schedule.Flags & (1 << 4)) != 0;

                // The animation, path and group animation tabs get the separator and group entry.
                // Each is added only if missing, so repeated clicks never duplicate them, and the
                // menu height becomes 100.
                if (libraryTabs.SelectedTab == animTab)
                {
                    //动画Lib的右键菜单增加选项
                    if (TextContextMenu.Items.IndexOf(listSeparator) == -1)
                        TextContextMenu.Items.Add(listSeparator);
                    if (TextContextMenu.Items.IndexOf(ItemGroupMenu) == -1)
                        TextContextMenu.Items.Add(ItemGroupMenu);
                    TextContextMenu.Height = 100;
                }
                else if(libraryTabs.SelectedTab == pathTab
                    || libraryTabs.SelectedTab == groupAnimTab)
                {
                    //路径Lib和组动画Lib的右键菜单
                    if (TextContextMenu.Items.IndexOf(listSeparator) == -1)
                        TextContextMenu.Items.Add(listSeparator);
                    if (TextContextMenu.Items.IndexOf(ItemGroupMenu) == -1)
                        TextContextMenu.Items.Add(ItemGroupMenu);
                    TextContextMenu.Height = 100;
                }
                else
                {
                    //其他Lib的右键菜单
                    if (TextContextMenu.Items.IndexOf(listSeparator) != -1)
                        TextContextMenu.Items.Remove(listSeparator);
                    // Only the animation set and text animation tabs reach this branch. Both
                    // entries are removed if present and the height drops to 70.
                    if (TextContextMenu.Items.IndexOf(ItemGroupMenu) != -1)
                        TextContextMenu.Items.Remove(ItemGroupMenu);
                    TextContextMenu.Height = 70;
                }
                // The layout style of GetDefaultItem decides alignment. With a BIG_RIGHT_* style
                // the menu's right edge lines up with the item's right edge; otherwise, or when
                // there is no default item, its left edge lines up with the item's left edge.
                CollapsiblePanel item2 = GetDefaultItem();
                ThumbnailPanel page = (ThumbnailPanel)item.GetHostControl();
                // Item locations are in scrolled content, so the vertical scroll offset is
                // subtracted, or 0 when the scrollbar is hidden. An item at Y = 300, height 80,
                // scrolled by 120 puts the menu at Y = 260 in the host control.
                int panelscrollvisiblevalue = page.VerticalScroll.Visible ? page.VerticalScroll.Value : 0;
                if (item2 != null && (item2.Canvas.Style == LayoutMode.BIG_RIGHT_BOTTOM
                    || item2.Canvas.Style == LayoutMode.BIG_RIGHT_TOP))
                {
                    // Converted to screen coordinates through the host control, the point sits
                    // just below the item's bottom edge.
                    TextContextMenu.Show(item.GetHostControl().PointToScreen(new Point(
                        item.Location.X + item.Width - TextContextMenu.Width,
                        item.Location.Y - panelscrollvisiblevalue + item.Height)));
                }
                else
                {
                    TextContextMenu.Show(item.GetHostControl().PointToScreen(new Point(
                        item.Location.X,
                        item.Location.Y - panelscrollvisiblevalue + item.Height)));
                }
            }
        }

        /// <summary>
        /// 元素双击响应，公共
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnBaseShapeItemDbClick(object sender, MouseEventArgs e)
        {
            ShapeItem item = sender as ShapeItem;
            if (item == null) return;

            // On the solution tab the double click is passed on without looking at Tag2.
            if (libraryTabs.SelectedTab == soluTab)
            {
                item.DoDbClick();
                return;
            }

            // On the other tabs Tag2 must be a PageEntry; when it is null the double click is
            // ignored.
            PageEntry data = (PageEntry)item.Tag2;
            if (data == null) return;
            item.DoDbClick();
        }
        /// <summary>
        /// 面板空白区域响应（右键菜单）,公共
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void CollapsibleItem_PanelSpaceAreaClicked(object sender, EventArgs e)
        {
            // The blank-area menu opens at the current mouse position, not relative to any item.
            PathContextMenu.Show(Cursor.Position);
        }
        /// <summary>
        /// Sets the delete and group entry captions from the string table according to the tab. The
        /// final branch covers the animation, text animation and solution tabs. On the animation
        /// set tab only the delete caption changes, so the group caption keeps whatever the
        /// previous tab set.
        /// </summary>
        private void UpdateMenuTexts(object sender, EventArgs e)
        {
            if (libraryTabs.SelectedTab == pathTab)
            {
                ItemDeleteMenu.Text = StringTable.GetString2(178818);
                ItemGroupMenu.Text = StringTable.GetString2(178830);
            }
            else if (libraryTabs.SelectedTab == animSetTab)
            {
                ItemDeleteMenu.Text = StringTable.GetString2(178842);
            }
            else if (libraryTabs.SelectedTab == groupAnimTab)
            {
                ItemDeleteMenu.Text = StringTable.GetString2(178818);
                ItemGroupMenu.Text = StringTable.GetString2(178854);
            }
            else
            {
                ItemDeleteMenu.Text = StringTable.GetString2(178818);
                ItemGroupMenu.Text = StringTable.GetString2(178866);
            }
        }
        /// <summary>
        /// 元素右键菜单响应,公共
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void CollapsibleItem_PanelItemPopupMenu(object sender, MouseEventArgs e)
        {
            // The right-clicked group is stored before any check, so a sender that is not a
            // CollapsiblePanel clears selectedGroupItem to null.
            selectedGroupItem = sender as CollapsiblePanel;
            if (selectedGroupItem == null) return;

            // UserData must be a RecordItem or null. A null item or a null Range enables both
            // entries; otherwise edit follows bit 2 and group animation follows bit 1 of
            // Range.Flags.
            RecordItem itemdata = (RecordItem)selectedGroupItem.UserData;
            panelItemEditMenu.Enabled = itemdata == null
                || (itemdata.Range == null || (itemdata.Range.Flags & (1 << 2)) != 0);
            groupAnimMenuItem.Enabled = itemdata == null
                || (itemdata.Range == null || (itemdata.Range.Flags & (1 << 1)) != 0);
            // The menu is right-aligned under the group's title bar. For a group at (10, 40) with
            // a 200 by 24 title bar and a 150-wide menu, the point is (60, 64) in the parent's
            // coordinates.
            Size itemsize = selectedGroupItem.GetTitleBarSize();
            Point popuppoint;
            Point p = selectedGroupItem.Location;
            popuppoint = new Point(p.X + itemsize.Width - ShapeContextMenu.Width,
                    selectedGroupItem.Location.Y + itemsize.Height);
            // Location is relative to Parent, so Parent does the screen conversion and must not be
            // null.
            ShapeContextMenu.Show(selectedGroupItem.Parent.PointToScreen(
                    popuppoint));
        }
        /// <summary>
        /// 编辑选中元素
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditSelectedItem(object sender, EventArgs e)
        {
            // Acts on the last right-clicked item. On tabs other than path, animation and group
            // animation nothing happens.
            if (selectedItem != null)
            {
                if (libraryTabs.SelectedTab == pathTab)
                {
                    PageEntry data = (PageEntry)selectedItem.Tag2;
                    if (data == null) return;

                    // The category is captured before the dialog because the dialog can change
                    // data.Category. The old value is needed to remove the item from its former
                    // group.
                    string oldcategory = data.Category;
                    SettingsForm proppage = new SettingsForm(new MotionPathEditor(data.Source), data);
                    // Only a changed category needs reloading. The item is taken out of the old
                    // group and the new group is refreshed, so the item shows up there.
                    if (proppage.ShowModalWithHook(null) == DialogResult.OK && oldcategory != data.Category)
                    {
                        RemoveItemByName(oldcategory, data.Id);
                        ReloadLibAndRefresh(data.Category);
                    }
                }
                else if (libraryTabs.SelectedTab == animTab)
                {
                    PageEntry data = (PageEntry)selectedItem.Tag2;
                    if (data == null) return;

                    // Extra is cast to AnimationEffectInfo here and to EffectRecord on the group
                    // animation tab, so each tab's entries must carry the matching type. The
                    // dialog result is not checked, and nothing is reloaded afterwards.
                    AnimationEffectInfo info = (AnimationEffectInfo)data.Extra;
                    ProfileEditDialog dialog = new ProfileEditDialog(data.Id, info);
                    dialog.ShowModalWithHook(null);
                }
                else if (libraryTabs.SelectedTab == groupAnimTab)
                {
                    PageEntry data = (PageEntry)selectedItem.Tag2;
                    if (data == null) return;

                    XmlAnimationStore.EffectRecord record = (XmlAnimationStore.EffectRecord)data.Extra;
                    ItemSelectionDialog dialog = new ItemSelectionDialog(data.Id, record);
                    dialog.ShowModalWithHook(null);
                }
            }
        }
        /// <summary>
        /// Each New* handler below holds no logic of its own and passes sender and e unchanged to
        /// one item action.
        /// </summary>
        private void OnNewPathClick(object sender, EventArgs e)
        {
            OnAddLibItemClick(sender, e);
        }
        private void OnNewAnimClick(object sender, EventArgs e)
        {
            OnManageGroupClick(sender, e);
        }
        private void OnNewGroupAnimClick(object sender, EventArgs e)
        {
            OnEditLibItemClick(sender, e);
        }
        private void OnNewTextAnimClick(object sender, EventArgs e)
        {
            OnRemoveItemClick(sender, e);
        }
        private void OnNewAnimSetClick(object sender, EventArgs e)
        {
            OnEditItemClick(sender, e);
        }
        private void OnNewSoluClick(object sender, EventArgs e)
        {
            OnRenameItemClick(sender, e);
        }
        #endregion
        #region 刷新函数们
        /// <summary>
        /// 按当前页签刷新对应分组
        /// </summary>
        /// <param name="a">分组名称</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ReloadLibData(String a)
        {
            // Reloads only the named group for the current tab. The solution tab and unknown tabs
            // do nothing.
            if (libraryTabs.SelectedTab == pathTab)
            {
                AddPathGroupShapes(a);
            }
            else if (libraryTabs.SelectedTab == animSetTab)
            {
                RefreshAnimSetGroup(a);
            }
            else if (libraryTabs.SelectedTab == animTab)
            {
                RefreshAnimGroup(a);
            }
            else if (libraryTabs.SelectedTab == groupAnimTab)
            {
                AddAnimationGroupShapes(a);
            }
            else if (libraryTabs.SelectedTab == textAnimTab)
            {
                RefreshTextAnimGroup(a);
            }
        }

        /// <summary>
        /// 按库类型刷新面板
        /// </summary>
        /// <param name="a"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ReloadLibData(SyvoMex.LibType a)
        {
            // The cached item and state sections are cleared before reloading, so the load reads
            // fresh data rather than the cache.
            AnimationStoreBase data = GetLibManager(a);
            // The store returned by GetLibManager is used without a null check, so it must exist
            // for the LibType given.
            data.InvalidateSection(AnimationStoreBase.StoreSection.Shapes);
            data.InvalidateSection(AnimationStoreBase.StoreSection.Groups);
            // Unlike the string overload, the loader is chosen from the argument rather than the
            // selected tab, so a library can be reloaded while another tab is shown.
            if (a == SyvoMex.LibType.Lib_PathLib)
            {
                LoadPathShapes();
            }
            else if (a == SyvoMex.LibType.Lib_AnimLib)
            {
                LoadLibraryItems();
            }
            else if (a == SyvoMex.LibType.Lib_GroupAnimLib)
            {
                LoadAnimationShapes();
            }
            else if (a == SyvoMex.LibType.Lib_TextAnimLib)
            {
                TryLoadTextAnimItems();
            }
            else if (a == SyvoMex.LibType.Lib_AnimSetLib)
            {
                LoadAnimSetItems();
            }
            else if (a == SyvoMex.LibType.Lib_SoluLib)
            {
                BuildEffectItems();
            }
        }

        /// <summary>
        /// 重载ReloadLibData()
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ReloadLibData()
        {
            // Unlike the LibType overload, no store sections are invalidated before loading, so
            // the loaders may still see cached data.
            SyvoMex.LibType libtype = CurrentLibType();
            if (libtype == SyvoMex.LibType.Lib_PathLib)
            {
                LoadPathShapes();
            }
            else if (libtype == SyvoMex.LibType.Lib_AnimLib)
            {
                LoadLibraryItems();
            }
            else if (libtype == SyvoMex.LibType.Lib_GroupAnimLib)
            {
                LoadAnimationShapes();
            }
            else if (libtype == SyvoMex.LibType.Lib_TextAnimLib)
            {
                TryLoadTextAnimItems();
            }
            else if (libtype == SyvoMex.LibType.Lib_AnimSetLib)
            {
                LoadAnimSetItems();
            }
            else if (libtype == SyvoMex.LibType.Lib_SoluLib)
            {
                BuildEffectItems();
            }
        }

        /// <summary>
        /// 当前页签对应的库类型
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override SyvoMex.LibType CurrentLibType()
        {
            // Path is the default, so pathTab, no selection and any unknown tab all map to
            // Lib_PathLib. GetActivePanel instead returns null for an unknown tab.
            SyvoMex.LibType libType = SyvoMex.LibType.Lib_PathLib;
            if (libraryTabs.SelectedTab == animSetTab)
            {
                libType = SyvoMex.LibType.Lib_AnimSetLib;
            }
            else if (libraryTabs.SelectedTab == animTab)
            {
                libType = SyvoMex.LibType.Lib_AnimLib;
            }
            else if (libraryTabs.SelectedTab == groupAnimTab)
            {
                libType = SyvoMex.LibType.Lib_GroupAnimLib;
            }
            else if (libraryTabs.SelectedTab == textAnimTab)
            {
                libType = SyvoMex.LibType.Lib_TextAnimLib;
            }
            else if (libraryTabs.SelectedTab == soluTab)
            {
                libType = SyvoMex.LibType.Lib_SoluLib;
            }
            return libType;
        }
        #endregion
    }
}
