/*
 * Fills the animation library's two tabs with clickable items: animation sets come from
 * ComponentInstaller and text animation presets from EffectPresetStore, each sorted into
 * collapsible group panels. Each Load method first creates any missing group panels from the
 * store's groups, then walks the store's entries and adds one handler item to the matching group.
 * Each Refresh method looks up a single group panel by its Tag and adds only entries of that
 * category that are not yet shown. All four methods append to the shared base lists shapeItems and
 * libItems, and the duplicate checks read libItems, so repeated calls skip items already on
 * screen.
 */
namespace AnimationLibraryUi
{
    using global::AnimationPresets;
    using global::App.Animation.Items;
    using global::App.Images;
    using global::App.PowerPointHandlers;
    using global::App.ShapeTags;
    using global::ConfigPatcher;
    using global::Dialogs3;
    using global::DiagramShapes;
    using global::Enums2;
    using global::ImageProcessing;
    using global::Ionic.Zip;
    using global::Ionic.Zlib;
    using global::ItemModels;
    using global::LibraryUi;
    using global::Newtonsoft.Json;
    using global::SyvoMex;
    using global::RecordModels;
    using global::Resources3;
    using global::System;
    using global::System.CodeDom.Compiler;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::System.Data;
    using global::System.Diagnostics;
    using global::System.Drawing;
    using global::System.Drawing.Drawing2D;
    using global::System.IO;
    using global::System.IO.Compression;
    using global::System.Net;
    using global::System.Reflection;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
    using global::System.Security.Cryptography;
    using global::System.Text;
    using global::System.Windows.Forms;
    using global::System.Xml;

    internal partial class AnimationLibraryPanel : LibraryPanel
    {
        /// <summary>
        /// Builds the animation-set tab. Returns false when either store count is -2 or a
        /// SystemException escapes the per-entry handling; otherwise returns true, even when some
        /// entries were skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool LoadAnimSetItems()
        {
            try
            {
                ComponentInstaller addin = ComponentInstaller.GetInstance();
                // A count of -2 means the store failed, and the method stops before touching any
                // panel; other values, including 0, only bound the loops below.
                int nGroup = addin.GetGroupCount();
                if (nGroup == -2)
                {
                    return false;
                }
                int nShape = addin.GetShapeCount();
                if (nShape == -2)
                {
                    return false;
                }
                // Group panels are created before any entries so that GetGroupItem below can find
                // them. A group whose Key is already registered for Lib_AnimSetLib is not created
                // a second time.
                for (int i = 0; i < nGroup; i++)
                {
                    RecordItem group = addin.GetGroupAt(i);
                    if (!base.HasGroupItem(SyvoMex.LibType.Lib_AnimSetLib, group.Key))
                    {
                        CollapsiblePanel item = base.CreateGroupItem(this, this.animSetPanel, group.Value);
                        // The Tag holds the group key, which RefreshAnimSetGroup later compares
                        // with its nGroupID argument.
                        item.Tag = group.Key;
                        item.UserData = group;
                        item.ContentSize = GetDefaultItemSize(LayoutMode.Grid);
                    }
                }
                for (int j = 0; j < nShape; j++)
                {
                    PageEntry info = addin.GetShapeAt(j);
                    // An entry whose Id is already in libItems is skipped, so a second call adds
                    // only new entries. Only Id is compared here, while the refresh methods also
                    // compare Category.
                    if (base.libItems.Find(delegate(PageEntry temp)
                    {
                        return temp.Id == info.Id;
                    }) == null)
                    {
                        Bitmap bmp;
                        CollapsiblePanel item2;
                        // Any exception while building one item is swallowed and the loop moves
                        // on, so one bad thumbnail or record does not stop the remaining entries.
                        try
                        {
                            item2 = base.GetGroupItem(SyvoMex.LibType.Lib_AnimSetLib, info.Category);
                            // Entries whose Category matches no existing group panel are left out
                            // without notice.
                            if (item2 == null)
                            {
                                continue;
                            }
                            // A built-in image is the thumbnail whenever Subtitle does not name an
                            // existing file.
                            bmp = ImageResources2.LoadImage05();
                            if (File.Exists(info.Subtitle))
                            {
                                // The image is copied into a new Bitmap and the loaded Image is
                                // disposed, which releases the file lock that Image.FromFile
                                // holds, so the Save below can overwrite the same path.
                                using (Image src = Image.FromFile(info.Subtitle)) { bmp = new Bitmap(src); }
                                // Images wider than 100 or taller than 70 pixels are passed to
                                // FitBitmapToSize and saved back over the source file, so later
                                // loads read the fitted file. For example, a 140x60 file fails the
                                // width test and is rewritten, while a 90x70 file is used as read.
                                if ((bmp.Width > 100) || (bmp.Height > 0x46))
                                {
                                    bmp = ImageEffects.FitBitmapToSize(bmp, 0x46, 100);
                                    bmp.Save(info.Subtitle);
                                }
                            }
                            string shapeClass = "";
                            // A non-empty Icon is shown in the tooltip; otherwise a fixed text
                            // from StringTable is used.
                            if ((info != null) && (info.Icon != ""))
                            {
                                shapeClass = info.Icon;
                            }
                            else
                            {
                                shapeClass = StringTable.GetString2(0x2ba38);
                            }
                            // The tooltip is a format string filled with the title and a suffix
                            // built around shapeClass.
                            string toolTip = string.Format(StringTable.GetString2(0x2c5ac), info.Title, StringTable.GetString2(0x2ba68) + shapeClass + StringTable.GetString2(0x10e96));
                            PowerPointAnimationHandler item3 = new PowerPointAnimationHandler();
                            // The handler receives the entry's Id, Title, the group panel's
                            // palette, the thumbnail, the tooltip and Source. Tag2 keeps the whole
                            // PageEntry so the shared click handlers can reach it.
                            item3.SetContent(info.Id, info.Title, item2.GetPalette(), bmp, toolTip, info.Source);
                            item3.Tag2 = info;
                            item3.Visible = true;
                            // Click and MouseUp both go to base-class handlers, the same ones used
                            // by every item type in this file.
                            item3.Click += new System.EventHandler<MouseEventArgs>(base.OnBaseShapeItemClick);
                            item3.MouseUp += new System.EventHandler<MouseEventArgs>(base.OnBaseShapeItemDbClick);
                            item2.AddItem(item3);
                            base.shapeItems.Add(item3);
                            // Adding the entry to libItems is what the Id check above relies on
                            // when this method or a refresh runs again.
                            base.libItems.Add(info);
                            continue;
                        }
                        catch
                        {
                            continue;
                        }
                    }
                }
            }
            catch (SystemException)
            {
                // A SystemException from the store calls or from group creation is reported as
                // false; items and groups already added stay in place.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds to one existing animation-set group every entry of that category not yet shown.
        /// There is no try block here, so an exception from the store or from a thumbnail file
        /// reaches the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshAnimSetGroup(string nGroupID)
        {
            ComponentInstaller addin = ComponentInstaller.GetInstance();
            CollapsiblePanel item = null;
            // The group panel is the first control whose Tag equals nGroupID; if none matches, the
            // method adds nothing.
            foreach (System.Windows.Forms.Control control in this.animSetPanel.Controls)
            {
                if (((string) control.Tag) == nGroupID)
                {
                    item = (CollapsiblePanel) control;
                    break;
                }
            }
            // A count of -2 is not checked here; with that value the loop below simply runs zero
            // times.
            int nShape = addin.GetShapeCount();
            if (item != null)
            {
                for (int i = 0; i < nShape; i++)
                {
                    Bitmap bmp;
                    PageEntry temp = addin.GetShapeAt(i);
                    // An entry is added only if it belongs to this group and libItems has no
                    // record with the same Id and Category, so a record with that Id filed under
                    // another category does not block it.
                    if ((temp.Category == nGroupID) && (base.libItems.Find(delegate(PageEntry info) {
                        return info.Id == temp.Id && info.Category == temp.Category;
                    }) == null))
                    {
                        // The thumbnail follows the same rules as in LoadAnimSetItems: a fallback
                        // image, or the file copied and, if larger than 100 by 70, fitted and
                        // saved back.
                        bmp = ImageResources2.LoadImage05();
                        if (File.Exists(temp.Subtitle))
                        {
                            using (Image src = Image.FromFile(temp.Subtitle)) { bmp = new Bitmap(src); }
                            if ((bmp.Width > 100) || (bmp.Height > 0x46))
                            {
                                bmp = ImageEffects.FitBitmapToSize(bmp, 0x46, 100);
                                bmp.Save(temp.Subtitle);
                            }
                        }
                        string shapeClass = "";
                        if ((temp != null) && (temp.Icon != ""))
                        {
                            shapeClass = temp.Icon;
                        }
                        else
                        {
                            shapeClass = StringTable.GetString2(0x2ba38);
                        }
                        string toolTip = string.Format(StringTable.GetString2(0x2c5ac), temp.Title, StringTable.GetString2(0x2ba68) + shapeClass + StringTable.GetString2(0x10e96));
                        PowerPointAnimationHandler newItem = new PowerPointAnimationHandler();
                        // The item is built exactly as in LoadAnimSetItems, using the palette of
                        // the group panel that was found.
                        newItem.SetContent(temp.Id, temp.Title, item.GetPalette(), bmp, toolTip, temp.Source);
                        newItem.Tag2 = temp;
                        newItem.Visible = true;
                        newItem.Click += new System.EventHandler<MouseEventArgs>(this.OnBaseShapeItemClick);
                        newItem.MouseUp += new System.EventHandler<MouseEventArgs>(this.OnBaseShapeItemDbClick);
                        item.AddItem(newItem);
                        base.shapeItems.Add(newItem);
                        // Recording the entry here keeps a later refresh or load from adding it
                        // again.
                        base.libItems.Add(temp);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the text animation tab from EffectPresetStore, with the same -2 and exception
        /// rules as LoadAnimSetItems. Each item's icon is chosen from the preset's effect type
        /// instead of being read from an image file.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool TryLoadTextAnimItems()
        {
            try
            {
                EffectPresetStore addin = EffectPresetStore.GetInstance();
                int nGroup = addin.GetGroupCount();
                if (nGroup == -2)
                {
                    return false;
                }
                int nShape = addin.GetShapeCount();
                if (nShape == -2)
                {
                    return false;
                }
                for (int i = 0; i < nGroup; i++)
                {
                    RecordItem group = addin.GetGroupAt(i);
                    if (!base.HasGroupItem(SyvoMex.LibType.Lib_TextAnimLib, group.Key))
                    {
                        // New groups go into textAnimPanel, and their Tag holds the key that
                        // RefreshTextAnimGroup looks up.
                        CollapsiblePanel item = base.CreateGroupItem(this, this.textAnimPanel, group.Value);
                        item.Tag = group.Key;
                        item.UserData = group;
                        item.ContentSize = GetDefaultItemSize(LayoutMode.Grid);
                    }
                }
                for (int j = 0; j < nShape; j++)
                {
                    PageEntry info = addin.GetShapeAt(j);
                    // libItems is shared with the animation-set loader, so an Id already loaded
                    // there also suppresses an entry here.
                    if (base.libItems.Find(delegate(PageEntry temp)
                    {
                        return temp.Id == info.Id;
                    }) == null)
                    {
                        CollapsiblePanel item2;
                        try
                        {
                            // The inner try means a failure on one entry, such as a missing group,
                            // skips only that entry.
                            item2 = base.GetGroupItem(SyvoMex.LibType.Lib_TextAnimLib, info.Category);
                            if (item2 == null)
                            {
                                continue;
                            }
                            // Extra is expected to be EffectSettings. Any other type throws
                            // InvalidCastException, which the catch below turns into skipping this
                            // entry.
                            EffectPresetStore.EffectSettings temp2 = (EffectPresetStore.EffectSettings) info.Extra;
                            EffectTypeClassType classType = temp2.EffectType;
                            // Custom effects take the Enter icon and the Enter class name.
                            if (classType == SyvoMex.EffectTypeClassType.anim_Custom)
                            {
                                classType = SyvoMex.EffectTypeClassType.anim_Enter;
                            }
                            Image typeImage = null;
                            // The effect type picks the icon drawn on the item.
                            switch (classType)
                            {
                                case SyvoMex.EffectTypeClassType.anim_Emphasize:
                                {
                                    typeImage = ImageResources.ImageResources2.LoadBitmap23();
                                    break;
                                }
                                case SyvoMex.EffectTypeClassType.anim_Enter:
                                {
                                    typeImage = ImageResources.ImageResources2.LoadBitmap243();
                                    break;
                                }
                                case SyvoMex.EffectTypeClassType.anim_Exit:
                                {
                                    typeImage = ImageResources.ImageResources2.LoadBitmap252();
                                    break;
                                }
                                case SyvoMex.EffectTypeClassType.anim_Path:
                                {
                                    typeImage = ImageResources.ImageResources2.LoadBitmap014();
                                    break;
                                }
                                case SyvoMex.EffectTypeClassType.anim_Custom:
                                {
                                    typeImage = ImageResources.ImageResources2.LoadBitmap225();
                                    break;
                                }
                                default:
                                {
                                    // Any other effect type shows a warning dialog for that entry
                                    // and leaves typeImage null. The item is still created below,
                                    // without an icon.
                                    MessageDisplay.Show2(StringTable.GetString2(0x11dc2), null, StringTable.GetString2(0xda5e), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(0xda6a), StringTable.GetString2(0xda72), -1, false, StringTable.GetString2(0xda6a), false, MessageDisplay.MessageIcon.Warning, "", false);
                                    break;
                                }
                            }
                            // className is the translated name of the effect type, looked up by
                            // the enum name, so a Custom preset shows the Enter name.
                            string className = ShapeNameTranslation.Translator.GetInstance().LookupTranslation(StringTable.GetString2(0x2ba08), classType.ToString(), true);
                            // Exit effects append an extra suffix to the EffectId key, so an Enter
                            // and an Exit preset with the same EffectId look up different
                            // translations.
                            string animationClass = ShapeNameTranslation.Translator.GetInstance().LookupTranslation(StringTable.GetString2(0x10e6a), temp2.EffectId.ToString() + ((classType == SyvoMex.EffectTypeClassType.anim_Exit) ? StringTable.GetString2(0x2ba2a) : ""), true);
                            string shapeClass = "";
                            if ((info != null) && (info.Icon != ""))
                            {
                                shapeClass = info.Icon;
                            }
                            else
                            {
                                shapeClass = StringTable.GetString2(0x2ba38);
                            }
                            string tip = "";
                            // When a Description exists, it is placed ahead of the icon text,
                            // using a different format string and separator; otherwise the generic
                            // prefix is used.
                            if ((info.Description != null) && (info.Description != string.Empty))
                            {
                                tip = string.Format(StringTable.GetString2(0x2c5c0), info.Title, className, info.Description.ToString() + StringTable.GetString2(0x2ba60) + shapeClass + StringTable.GetString2(0x10e96));
                            }
                            else
                            {
                                tip = string.Format(StringTable.GetString2(0x2ba40), info.Title, className, StringTable.GetString2(0x2ba68) + shapeClass + StringTable.GetString2(0x10e96));
                            }
                            ShapeTagHandler item4 = new ShapeTagHandler();
                            // Unlike the animation-set items, this handler receives info.Extra,
                            // the EffectSettings, in place of a Source path.
                            item4.SetContent(info.Id, info.Title, item2.GetPalette(), typeImage, tip, info.Extra);
                            item4.Tag2 = info;
                            item4.Visible = true;
                            item4.Click += new System.EventHandler<MouseEventArgs>(base.OnBaseShapeItemClick);
                            item4.MouseUp += new System.EventHandler<MouseEventArgs>(base.OnBaseShapeItemDbClick);
                            item2.AddItem(item4);
                            base.shapeItems.Add(item4);
                            // Registering the entry in libItems keeps later loads and refreshes
                            // from duplicating it.
                            base.libItems.Add(info);
                            continue;
                        }
                        catch
                        {
                            continue;
                        }
                    }
                }
            }
            catch (SystemException)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds to one existing text animation group every preset of that category not yet shown.
        /// Any SystemException ends the refresh silently, and items added before the failure
        /// remain.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshTextAnimGroup(string nGroupID)
        {
            try
            {
                EffectPresetStore addin = EffectPresetStore.GetInstance();
                CollapsiblePanel item = null;
                // The group panel is found by matching Tag against nGroupID; with no match,
                // nothing is added.
                foreach (System.Windows.Forms.Control control in this.textAnimPanel.Controls)
                {
                    if (((string) control.Tag) == nGroupID)
                    {
                        item = (CollapsiblePanel) control;
                        break;
                    }
                }
                // As in RefreshAnimSetGroup, a count of -2 makes the loop run zero times.
                int nShape = addin.GetShapeCount();
                if (item != null)
                {
                    for (int i = 0; i < nShape; i++)
                    {
                        Image typeImage;
                        PageEntry temp = addin.GetShapeAt(i);
                        // Id and Category must both be new, so an entry already shown in this
                        // group is skipped.
                        if ((temp.Category == nGroupID) && (base.libItems.Find(delegate(PageEntry info) {
                            return info.Id == temp.Id && info.Category == temp.Category;
                        }) == null))
                        {
                            // This cast has no per-entry try, so an Extra of the wrong type ends
                            // the whole refresh through the outer catch.
                            EffectPresetStore.EffectSettings temp2 = (EffectPresetStore.EffectSettings) temp.Extra;
                            EffectTypeClassType classType = temp2.EffectType;
                            if (classType == SyvoMex.EffectTypeClassType.anim_Custom)
                            {
                                classType = SyvoMex.EffectTypeClassType.anim_Enter;
                            }
                            typeImage = null;
                            switch (classType)
                            {
                                case SyvoMex.EffectTypeClassType.anim_Emphasize:
                                {
                                    typeImage = ImageResources.ImageResources2.LoadBitmap23();
                                    break;
                                }
                                case SyvoMex.EffectTypeClassType.anim_Enter:
                                {
                                    typeImage = ImageResources.ImageResources2.LoadBitmap243();
                                    break;
                                }
                                case SyvoMex.EffectTypeClassType.anim_Exit:
                                {
                                    typeImage = ImageResources.ImageResources2.LoadBitmap252();
                                    break;
                                }
                                case SyvoMex.EffectTypeClassType.anim_Path:
                                {
                                    typeImage = ImageResources.ImageResources2.LoadBitmap014();
                                    break;
                                }
                                case SyvoMex.EffectTypeClassType.anim_Custom:
                                {
                                    typeImage = ImageResources.ImageResources2.LoadBitmap225();
                                    break;
                                }
                                default:
                                {
                                    // An unknown effect type shows the warning and leaves
                                    // typeImage null; the item is still added.
                                    MessageDisplay.Show2(StringTable.GetString2(0x11dc2), null, StringTable.GetString2(0xda5e), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(0xda6a), StringTable.GetString2(0xda72), -1, false, StringTable.GetString2(0xda6a), false, MessageDisplay.MessageIcon.Warning, "", false);
                                    break;
                                }
                            }
                            string className = ShapeNameTranslation.Translator.GetInstance().LookupTranslation(StringTable.GetString2(0x2ba08), classType.ToString(), true);
                            string animationClass = ShapeNameTranslation.Translator.GetInstance().LookupTranslation(StringTable.GetString2(0x10e6a), temp2.EffectId.ToString() + ((classType == SyvoMex.EffectTypeClassType.anim_Exit) ? StringTable.GetString2(0x2ba2a) : ""), true);
                            string shapeClass = "";
                            if ((temp != null) && (temp.Icon != ""))
                            {
                                shapeClass = temp.Icon;
                            }
                            else
                            {
                                shapeClass = StringTable.GetString2(0x2ba38);
                            }
                            string toolTip = "";
                            // A non-empty Description is inserted ahead of the icon text;
                            // otherwise the generic prefix is used.
                            if ((temp.Description != null) && (temp.Description != string.Empty))
                            {
                                toolTip = string.Format(StringTable.GetString2(0x2ba40), temp.Title, className, temp.Description.ToString() + StringTable.GetString2(0x2ba60) + shapeClass + StringTable.GetString2(0x10e96));
                            }
                            else
                            {
                                toolTip = string.Format(StringTable.GetString2(0x2ba40), temp.Title, className, StringTable.GetString2(0x2ba68) + shapeClass + StringTable.GetString2(0x10e96));
                            }
                            ShapeTagHandler newItem = new ShapeTagHandler();
                            // The new item takes the found group's palette and carries the
                            // preset's EffectSettings as its content.
                            newItem.SetContent(temp.Id, temp.Title, item.GetPalette(), typeImage, toolTip, temp.Extra);
                            newItem.Tag2 = temp;
                            newItem.Visible = true;
                            newItem.Click += new System.EventHandler<MouseEventArgs>(this.OnBaseShapeItemClick);
                            newItem.MouseUp += new System.EventHandler<MouseEventArgs>(this.OnBaseShapeItemDbClick);
                            item.AddItem(newItem);
                            base.shapeItems.Add(newItem);
                            // Recording the preset here is what the Id and Category check above
                            // relies on for later refreshes.
                            base.libItems.Add(temp);
                        }
                    }
                }
            }
            catch (SystemException)
            {
            }
        }
    }
}
