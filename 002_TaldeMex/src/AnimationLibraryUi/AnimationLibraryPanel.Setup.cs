/*
 * Builds and maintains an animation library panel whose tabs hold stacked groups of effect
 * thumbnails read from AnimationXmlStore. LoadLibraryItems creates one collapsible group per
 * stored group, then attaches one AnimationShapeTool per stored shape to the group named by its
 * Category, and records each shape in libItems so later passes skip it. RefreshAnimGroup repeats
 * that item step for a single group. ReloadAllLibData invalidates the cached Shapes and Groups
 * sections of four stores before reloading every library. GetShowDesignPaneGroupId and ShowLibrary
 * translate between tab pages and LibraryGroupId values, and GetLibPanel maps each LibType to the
 * stack panel that hosts it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Animation.Items;
using App.Animations;
using App.Tabs;
using App.Tabs.Pages;
using Animation.Effects;
using AnimationPresets;
using Bootstrap;
using ConfigPatcher;
using DiagramShapes;
using Dialogs3;
using Enums2;
using ImageResources;
using ItemModels;
using Layout;
using LibraryUi;
using ShapeNameTranslation;
using Office.ShapeXml.Base;
using Office.ShapeXml.Base;
using PowerPointAnimation;
using SyvoMex;
using RecordModels;
using Resources3;
using ShapeAnimationTools;
using StackLayout;

namespace AnimationLibraryUi {

    // 类: AnimationLibraryPanel
    internal partial class AnimationLibraryPanel : LibraryPanel {
        // 成员变量
        private OwnerDrawTabControl libraryTabs;
        /// <summary>
        /// Tab pages of libraryTabs. The constructor detaches fourthCell, fifthCell and
        /// groupAnimTab, so only the remaining tabs are shown at startup.
        /// </summary>
        private ColoredTabPage pathTab;
        private ColoredTabPage animSetTab;
        private ColoredTabPage textAnimTab;
        private ColoredTabPage fourthCell;
        private ColoredTabPage fifthCell;
        private ColoredTabPage animTab;
        private ColoredTabPage groupAnimTab;
        private ColoredTabPage soluTab;
        /// <summary>
        /// Stack panels that hold the collapsible groups for each library kind. GetLibPanel and
        /// GetAllPanels hand them to the base class.
        /// </summary>
        private SpacedStackPanel pathPanel;
        private SpacedStackPanel animPanel;
        private SpacedStackPanel animSetPanel;
        private SpacedStackPanel buttonDisplay;
        /// <summary>
        /// Context menus for shape, text and path items. The constructor strips the separator, edit
        /// and delete entries from ShapeContextMenu and scales all three menus for DPI.
        /// </summary>
        protected ContextMenuStrip ShapeContextMenu;
        private ToolStripSeparator ShapeMenuSeparator;
        private ToolStripMenuItem ShapeMenuDeleteItem;
        private ToolStripMenuItem ShapeMenuEditItem;
        private ContextMenuStrip TextContextMenu;
        private SpacedStackPanel animationPanel;
        private SpacedStackPanel textAnimPanel;
        private SpacedStackPanel headerDisplay;
        private ContextMenuStrip PathContextMenu;
        private SpacedStackPanel slide;

        // 方法
        bool LoadLibraryItems() {
            // Returns false when the store reports -2 for either count or when an unexpected
            // SystemException escapes the outer block. Otherwise it returns true, even if some
            // individual items were skipped.
            try {
                AnimationXmlStore store = AnimationXmlStore.Instance();
                int count = store.GetGroupCount();
                // -2 is the store's failure result. Any other negative count only makes the loop
                // below run zero times; for example, -1 adds no groups and still continues.
                if (count == -2) {
                    return false;
                }

                int shapeCount = store.GetShapeCount();
                if (shapeCount == -2) {
                    return false;
                }

                // Groups are created before items so that GetGroupItem below can find a panel for
                // each shape's Category. HasGroupItem prevents a second panel for a key that
                // already exists.
                for (int i = 0; i < count; i++) {
                    RecordItem pathItemInfo = store.GetGroupAt(i);
                    if (!HasGroupItem(LibType.Lib_AnimLib, pathItemInfo.Key)) {
                        CollapsiblePanel groupPanel = CreateGroupItem(this, animPanel, pathItemInfo.Value);
                        // Tag holds the group key. RefreshAnimGroup later compares its groupName
                        // argument against this Tag to locate the panel.
                        groupPanel.Tag = pathItemInfo.Key;
                        groupPanel.UserData = pathItemInfo;
                        // The content size of every group uses the 9:16 thumbnail layout.
                        groupPanel.ContentSize = GetDefaultItemSize(LayoutMode.ViewThumType_9v16);
                    }
                }

                // Each stored shape becomes one tool item. Shapes already listed in libItems are
                // skipped, so repeated calls add only new shapes.
                for (int shapeIndex = 0; shapeIndex < shapeCount; shapeIndex++) {
                    ItemScanState itemScan = new ItemScanState();
                    itemScan.shapeInfo = store.GetShapeAt(shapeIndex);
                    if (libItems.Find(itemScan.MatchesShapeId) != null) {
                        continue;
                    }

                    try {
                        // A shape whose Category names no existing group panel is skipped
                        // silently.
                        CollapsiblePanel groupPanel = GetGroupItem(LibType.Lib_AnimLib, itemScan.shapeInfo.Category);
                        if (groupPanel == null) {
                            continue;
                        }

                        // Extra must hold an AnimationEffectInfo. If the cast fails, or Extra is
                        // null, the inner catch drops just this shape and the loop moves on.
                        AnimationEffectInfo effectInfo = (AnimationEffectInfo)itemScan.shapeInfo.Extra;
                        EffectTypeClassType effectType = effectInfo.EffectType;
                        // Custom effects are shown as entrance effects, so they get the entrance
                        // icon and the entrance type name.
                        if (effectType == EffectTypeClassType.anim_Custom) {
                            effectType = EffectTypeClassType.anim_Enter;
                        }

                        System.Drawing.Image icon0 = null;

                        // Picks the thumbnail icon from the effect type. Any type outside the
                        // listed cases shows a warning box and leaves icon0 null, and the item is
                        // still built without an icon.
                        switch (effectType) {
                        case EffectTypeClassType.anim_Emphasize:
                            icon0 = ImageResources2.LoadBitmap23();
                            break;
                        case EffectTypeClassType.anim_Enter:
                            icon0 = ImageResources2.LoadBitmap243();
                            break;
                        case EffectTypeClassType.anim_Exit:
                            icon0 = ImageResources2.LoadBitmap252();
                            break;
                        case EffectTypeClassType.anim_Path:
                            icon0 = ImageResources2.LoadBitmap014();
                            break;
                        case EffectTypeClassType.anim_Custom:
                            icon0 = ImageResources2.LoadBitmap225();
                            break;
                        default:
                            MessageDisplay.Show2(StringTable.GetString2(73154), 
                                null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, 
                                true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, 
                                StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "" , false);
                            break;
                        }

                        // Translated display name of the effect type. It is inserted as the second
                        // argument of the tooltip format below.
                        string groupName = Translator.GetInstance().LookupTranslation(
                            StringTable.GetString2(178696), 
                            effectType.ToString(), true);

                        // Looks up the translation for the effect name, adding a suffix for exit
                        // effects. The returned value is not stored.
                        Translator.GetInstance().LookupTranslation(
                            StringTable.GetString2(69226), 
                            effectInfo.Effect.ToString() + (effectType == EffectTypeClassType.anim_Exit ? StringTable.GetString2(178730) : ""), true);

                        string txt1 = "";
                        // An empty Icon string is replaced by a fixed fallback text before it goes
                        // into the tooltip.
                        if (itemScan.shapeInfo != null && itemScan.shapeInfo.Icon != "") {
                            txt1 = itemScan.shapeInfo.Icon;
                        } else {
                            txt1 = StringTable.GetString2(178744);
                        }

                        string durationTxt = "";

                        // Tooltip text comes from one format string with three arguments: title,
                        // translated type name, and a tail. The tail starts with the Description
                        // when it is present, or with a fixed prefix when it is not, and is
                        // followed by the icon text and a fixed suffix.
                        if (!string.IsNullOrEmpty(itemScan.shapeInfo.Description)) {
                            durationTxt = string.Format(StringTable.GetString2(178752), itemScan.shapeInfo.Title, 
                                groupName, (itemScan.shapeInfo.Description.ToString() + StringTable.GetString2(178784) + txt1 + StringTable.GetString2(69270)));
                        } else {
                            durationTxt = string.Format(StringTable.GetString2(178752), itemScan.shapeInfo.Title, groupName, (StringTable.GetString2(178792) + txt1 + StringTable.GetString2(69270)));
                        }

                        AnimationShapeTool sItem = new AnimationShapeTool();
                        // SetContent receives the shape id, title, the group's palette, the chosen
                        // icon, the tooltip text, and the raw effect info.
                        sItem.SetContent(itemScan.shapeInfo.Id, itemScan.shapeInfo.Title,
                            groupPanel.GetPalette(), icon0, durationTxt, itemScan.shapeInfo.Extra);

                        // Tag2 keeps the store record. IsItemVisible and IsItemLocked read the
                        // effect info back from it.
                        sItem.Tag2 = itemScan.shapeInfo;
                        sItem.Visible = true;
                        sItem.Click += OnBaseShapeItemClick;
                        // The handler named for double-click is attached to MouseUp.
                        sItem.MouseUp += OnBaseShapeItemDbClick;
                        groupPanel.AddItem(sItem);
                        // The item is added to shapeItems and its record to libItems only after it
                        // is placed in the group. A shape that throws before this point is
                        // therefore retried on the next load.
                        shapeItems.Add(sItem);
                        libItems.Add(itemScan.shapeInfo);
                    } catch (SystemException) {
                    }
                }
            } catch (SystemException) {
                // Any SystemException outside the per-shape block, such as one from the store
                // calls, aborts the load and reports failure.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds to a single group any stored shapes of that group that are not yet loaded. All
        /// exceptions are swallowed, so a failure simply leaves the group as it was.
        /// </summary>
        void RefreshAnimGroup(string groupName) {
            try {
                AnimationXmlStore store = AnimationXmlStore.Instance();
                CollapsiblePanel groupPanel = null;
                // Finds the group panel whose Tag equals groupName, so the argument must be the
                // group key set in LoadLibraryItems. A control whose Tag is not a string throws
                // here and ends the refresh.
                foreach (Control item2 in animPanel.Controls) {
                    if ((string)item2.Tag == groupName) {
                        groupPanel = (CollapsiblePanel)item2;
                        break;
                    }
                }

                int shapeCount = store.GetShapeCount();
                // If no panel carries that key, nothing is added.
                if (groupPanel != null) {
                    for (int j = 0; j < shapeCount; j++) {
                        GroupScanState groupScan = new GroupScanState();
                        groupScan.shapeInfo = store.GetShapeAt(j);
                        // Only shapes whose Category equals groupName are considered.
                        if (!(groupScan.shapeInfo.Category != groupName)) {
                            // Duplicate check uses MatchesShapeIdAndGroup, whereas
                            // LoadLibraryItems uses MatchesShapeId.
                            if (libItems.Find(groupScan.MatchesShapeIdAndGroup) == null) {
                                AnimationEffectInfo effectInfo = (AnimationEffectInfo)groupScan.shapeInfo.Extra;
                                EffectTypeClassType effectType = effectInfo.EffectType;
                                // From here on, each item is built exactly as in LoadLibraryItems:
                                // custom effects map to entrance, icon by type, translated type
                                // name, and the same tooltip format. A change to one copy needs
                                // the matching change in the other.
                                if (effectType == EffectTypeClassType.anim_Custom) {
                                    effectType = EffectTypeClassType.anim_Enter;
                                }

                                System.Drawing.Image icon0 = null;

                                switch (effectType) {
                                case EffectTypeClassType.anim_Emphasize:
                                    icon0 = ImageResources2.LoadBitmap23();
                                    break;
                                case EffectTypeClassType.anim_Enter:
                                    icon0 = ImageResources2.LoadBitmap243();
                                    break;
                                case EffectTypeClassType.anim_Exit:
                                    icon0 = ImageResources2.LoadBitmap252();
                                    break;
                                case EffectTypeClassType.anim_Path:
                                    icon0 = ImageResources2.LoadBitmap014();
                                    break;
                                case EffectTypeClassType.anim_Custom:
                                    icon0 = ImageResources2.LoadBitmap225();
                                    break;
                                default:
                                    MessageDisplay.Show2(StringTable.GetString2(73154), 
                                        null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true,
                                        true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false,
                                        StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                                    break;
                                }

                                string groupName0 = Translator.GetInstance().LookupTranslation(
                                    StringTable.GetString2(178696), 
                                    effectType.ToString(), true);

                                Translator.GetInstance().LookupTranslation(
                                    StringTable.GetString2(69226), 
                                    effectInfo.Effect.ToString() + (effectType == EffectTypeClassType.anim_Exit ? StringTable.GetString2(178730) : ""), true);

                                string txt1 = "";
                                if (groupScan.shapeInfo != null && groupScan.shapeInfo.Icon != "") {
                                    txt1 = groupScan.shapeInfo.Icon;
                                } else {
                                    txt1 = StringTable.GetString2(178744);
                                }

                                string durationTxt = "";

                                // Same test as string.IsNullOrEmpty in LoadLibraryItems, written
                                // out.
                                if (groupScan.shapeInfo.Description != null && groupScan.shapeInfo.Description != string.Empty) {
                                    durationTxt = string.Format(StringTable.GetString2(178752), groupScan.shapeInfo.Title,
                                        groupName0, (groupScan.shapeInfo.Description.ToString() + StringTable.GetString2(178784) + txt1 + StringTable.GetString2(69270)));
                                } else {
                                    durationTxt = string.Format(StringTable.GetString2(178752), groupScan.shapeInfo.Title, groupName0, (StringTable.GetString2(178792) + txt1 + StringTable.GetString2(69270)));
                                }

                                AnimationShapeTool sItem = new AnimationShapeTool();
                                sItem.SetContent(groupScan.shapeInfo.Id, groupScan.shapeInfo.Title,
                                    groupPanel.GetPalette(), icon0, durationTxt, groupScan.shapeInfo.Extra);

                                sItem.Tag2 = groupScan.shapeInfo;
                                sItem.Visible = true;
                                sItem.Click += OnBaseShapeItemClick;
                                sItem.MouseUp += OnBaseShapeItemDbClick;
                                groupPanel.AddItem(sItem);
                                shapeItems.Add(sItem);
                                libItems.Add(groupScan.shapeInfo);
                            }
                        }
                    }
                }
            } catch (SystemException) {
            }
        }

        /// <summary>
        /// Returns the IsOnClick flag of the item's effect info. It returns false when Tag2 or
        /// Extra is null, and throws if Tag2 is not a PageEntry or Extra is not an
        /// AnimationEffectInfo.
        /// </summary>
        bool IsItemVisible(ShapeItem sItem) {
            PageEntry pathItemInfo = (PageEntry)sItem.Tag2;
            if (pathItemInfo != null) {
                AnimationEffectInfo effectInfo = (AnimationEffectInfo)pathItemInfo.Extra;
                if (effectInfo != null) {
                    return effectInfo.IsOnClick;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the IsEnabled flag of the item's effect info. Null handling and cast behaviour
        /// are the same as in IsItemVisible.
        /// </summary>
        bool IsItemLocked(ShapeItem sItem) {
            PageEntry pathItemInfo = (PageEntry)sItem.Tag2;
            if (pathItemInfo != null) {
                AnimationEffectInfo effectInfo = (AnimationEffectInfo)pathItemInfo.Extra;
                if (effectInfo != null) {
                    return effectInfo.IsEnabled;
                }
            }
            return false;
        }

        // 构造函数
        public AnimationLibraryPanel() {
            // Initialization runs before InitializeComponent, so the designer-built controls are
            // created after it.
            StartupHelper.EnsureInitialized();
            this.InitializeComponent();
            // Setting Parent to null removes these tab pages from libraryTabs while keeping their
            // objects alive for later use.
            fourthCell.Parent = null;
            fifthCell.Parent = null;
            groupAnimTab.Parent = null;
            ShapeContextMenu.Items.Remove(ShapeMenuSeparator);
            ShapeContextMenu.Items.Remove(ShapeMenuDeleteItem);
            ShapeContextMenu.Items.Remove(ShapeMenuEditItem);
            // The menu height is fixed after its entries are removed and before the DPI scaling
            // below multiplies it.
            ShapeContextMenu.Height = 70;
            UpdateItemSize();
            // Only the horizontal DPI factor is used, and it scales both width and height. For a
            // factor of 1.5, a 100×70 menu becomes 150×105, with each size truncated to an int.
            float xOffset = GeometryHelper.GetDpiScale().Width;
            // Scaling is skipped when the factor is within 0.00001 of 1.0, which leaves sizes
            // unchanged at 100% DPI.
            if (!GeometryHelper.FloatApproxEqual(xOffset, 1.0f, 0.00001f)) {
                TextContextMenu.Size = new System.Drawing.Size((int)(TextContextMenu.Size.Width * xOffset), (int)(TextContextMenu.Size.Height * xOffset));
                if (TextContextMenu.Items.Count > 0) {
                    foreach (ToolStripItem item in TextContextMenu.Items) {
                        item.Size = new System.Drawing.Size((int)(item.Size.Width * xOffset), (int)(item.Size.Height * xOffset));
                    }
                }
                PathContextMenu.Size = new System.Drawing.Size((int)(PathContextMenu.Size.Width * xOffset), (int)(PathContextMenu.Size.Height * xOffset));
                if (PathContextMenu.Items.Count > 0) {
                    foreach (ToolStripItem item in PathContextMenu.Items) {
                        item.Size = new System.Drawing.Size((int)(item.Size.Width * xOffset), (int)(item.Size.Height * xOffset));
                    }
                }
                ShapeContextMenu.Size = new System.Drawing.Size((int)(ShapeContextMenu.Size.Width * xOffset), (int)(ShapeContextMenu.Size.Height * xOffset));
                if (ShapeContextMenu.Items.Count > 0) {
                    foreach (ToolStripItem item in ShapeContextMenu.Items) {
                        item.Size = new System.Drawing.Size((int)(item.Size.Width * xOffset), (int)(item.Size.Height * xOffset));
                    }
                }
            }
            // Event subscriptions happen last, after all menus and sizes are final.
            SubscribePanelEvents();
        }

        // 方法
        protected override System.Collections.Generic.List<SpacedStackPanel> GetAllPanels() {
            // Returns a new list on each call, holding seven panels in a fixed order.
            System.Collections.Generic.List<SpacedStackPanel> list = new System.Collections.Generic.List<SpacedStackPanel>();

            list.Add(animPanel);
            list.Add(animationPanel);
            list.Add(buttonDisplay);
            list.Add(headerDisplay);
            list.Add(pathPanel);
            list.Add(animSetPanel);
            list.Add(textAnimPanel);
            return list;
        }

        public override void UpdateShowShapes() {
            // Re-runs the tab-change handler with a null sender to refresh the visible shapes for
            // the current tab.
            this.OnSelectedTabChanged(null, EventArgs.Empty);
        }

        /// <summary>
        /// Reports which library group the current tab represents. ShowLibrary uses the same
        /// tab-to-group pairs in reverse, so the two methods must be changed together. An unlisted
        /// tab yields None.
        /// </summary>
        public override LibraryGroupId GetShowDesignPaneGroupId() {
            if (libraryTabs.SelectedTab == pathTab)
                return LibraryGroupId.AnimationEffects;
            if (libraryTabs.SelectedTab == animTab)
                return LibraryGroupId.PathEffect;
            if (libraryTabs.SelectedTab == animSetTab)
                return LibraryGroupId.SetAnimationEffects;
            if (libraryTabs.SelectedTab == textAnimTab)
                return LibraryGroupId.GroupAnimationEffects;
            if (libraryTabs.SelectedTab == groupAnimTab)
                return LibraryGroupId.TextAnimationEffects;
            if (libraryTabs.SelectedTab == soluTab)
                return LibraryGroupId.SoluEffect;
            return LibraryGroupId.None;
        }

        public override void ShowLibrary(LibraryGroupId showType = LibraryGroupId.None, string showID = "") {
            // None and any unlisted value leave the selected tab unchanged, but the refresh and
            // invalidate below still run.
            switch (showType) {
            case LibraryGroupId.AnimationEffects:
                libraryTabs.SelectedTab = pathTab;
                break;
            case LibraryGroupId.PathEffect:
                libraryTabs.SelectedTab = animTab;
                break;
            case LibraryGroupId.SetAnimationEffects:
                libraryTabs.SelectedTab = animSetTab;
                break;
            case LibraryGroupId.GroupAnimationEffects:
                libraryTabs.SelectedTab = textAnimTab;
                break;
            case LibraryGroupId.TextAnimationEffects:
                libraryTabs.SelectedTab = groupAnimTab;
                break;
            case LibraryGroupId.SoluEffect:
                libraryTabs.SelectedTab = soluTab;
                break;
            }
            // The handler is called directly, so a refresh also happens when the requested tab was
            // already selected.
            this.OnSelectedTabChanged(null, EventArgs.Empty);
            this.Invalidate();
        }

        /// <summary>
        /// Loads each library in a fixed order. The bool result of LoadLibraryItems is discarded,
        /// so a failed animation load does not stop the later loaders.
        /// </summary>
        void LoadAllLibraries() {
            LoadPathShapes();
            LoadLibraryItems();
            LoadAnimSetItems();
            TryLoadTextAnimItems();
            BuildEffectItems();
        }

        public override void ReloadAllLibData() {
            // The Shapes and Groups sections of every store are invalidated before the reload. The
            // loaders then read fresh data instead of cached sections.
            AnimationXmlStore.Instance().InvalidateSection(AnimationStoreBase.StoreSection.Shapes);
            AnimationXmlStore.Instance().InvalidateSection(AnimationStoreBase.StoreSection.Groups);
            AnimationConfig.GetInstance().InvalidateSection(AnimationStoreBase.StoreSection.Shapes);
            AnimationConfig.GetInstance().InvalidateSection(AnimationStoreBase.StoreSection.Groups);
            EffectPresetStore.GetInstance().InvalidateSection(AnimationStoreBase.StoreSection.Shapes);
            EffectPresetStore.GetInstance().InvalidateSection(AnimationStoreBase.StoreSection.Groups);
            ComponentInstaller.GetInstance().InvalidateSection(AnimationStoreBase.StoreSection.Shapes);
            ComponentInstaller.GetInstance().InvalidateSection(AnimationStoreBase.StoreSection.Groups);
            // LoadLibraryItems keeps existing libItems entries, so in that loader only shapes not
            // yet listed produce new items.
            LoadAllLibraries();
        }

        protected override SpacedStackPanel GetLibPanel(LibType type) {
            // Maps each library type to its host panel. Types without a case return null, so
            // callers need to handle a missing panel.
            switch (type) {
            case LibType.Lib_PathLib:
                return pathPanel;
            case LibType.Lib_AnimLib:
                return animPanel;
            case LibType.Lib_GroupAnimLib:
                return animationPanel;
            case LibType.Lib_AnimSetLib:
                return animSetPanel;
            case LibType.Lib_TextAnimLib:
                return textAnimPanel;
            case LibType.Lib_SoluLib:
                return slide;
            default:
                return null;
            }
        }
    }
}
