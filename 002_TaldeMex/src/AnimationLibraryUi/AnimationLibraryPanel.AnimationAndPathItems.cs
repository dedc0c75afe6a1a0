/*
 * Builds the animation-library and path-library views of the panel from two singleton stores:
 * XmlAnimationStore feeds animationPanel and AnimationConfig feeds pathPanel. Each loader first
 * creates one collapsible group per stored group, then turns each stored entry into a clickable
 * item inside the group named by its Category. The Add...GroupShapes methods re-scan a store for
 * one group only, so entries added to that group after the first load can be shown. All four
 * methods share libItems, shapeItems and the group controls: an entry is listed only if no
 * matching PageEntry is already in libItems, which makes repeated calls add only what is new.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SyvoMex;
using LibraryUi;
using RecordModels;
using ItemModels;
using App.Animation.Items;
using App.ShapeHandlers;
using AnimationPersistence;
using PowerPointAnimation;
using Dialogs3;
using Resources3;
using ShapeActions;
using Enums2;
using ShapeNameTranslation;


namespace AnimationLibraryUi
{
    internal partial class AnimationLibraryPanel : LibraryPanel
    {

        #region 加载动画库


        /// <summary>
        /// Returns false if either store count reports -2 or a SystemException escapes the outer
        /// try; otherwise true, even when single entries were skipped. Groups must be created
        /// before entries, since an entry whose Category matches no group is skipped.
        /// </summary>
        private bool LoadAnimationShapes()
        {
            try
            {
                XmlAnimationStore fileOp = XmlAnimationStore.GetInstance();
                int jsonInfoCount = fileOp.GetGroupCount();
                // Only -2 stops loading; any other negative count simply makes the loop below run
                // zero times.
                if (jsonInfoCount == -2) return false;

                int shapeInfoCount = fileOp.GetShapeCount();
                if (shapeInfoCount == -2) return false;

                RecordItem jsonInfo;

                for (int i = 0; i < jsonInfoCount; i++)
                {
                    jsonInfo = fileOp.GetGroupAt(i);

                    // Groups are keyed by Key, so calling this again after a reload only adds
                    // groups that are new and never duplicates an existing panel.
                    if (!HasGroupItem(LibType.Lib_GroupAnimLib, jsonInfo.Key))
                    {
                        CollapsiblePanel item = CreateGroupItem(this, this.animationPanel, jsonInfo.Value);
                        // The Tag holds Key, and AddAnimationGroupShapes later finds the group
                        // by comparing Tag with its groupName, so both must use the same key.
                        item.Tag = jsonInfo.Key;
                        item.ContentSize = LibraryPanel.GetDefaultItemSize(LayoutMode.Large);
                        item.UserData = jsonInfo;
                    }

                }

                for (int i = 0; i < shapeInfoCount; i++)
                {

                    PageEntry shapeInfo = fileOp.GetShapeAt(i);
                    // The duplicate test here compares only Id, while AddAnimationGroupShapes also
                    // compares Category, so an Id already listed in any category is not added
                    // again by this loader.
                    if (this.libItems.Find(s => s.Id == shapeInfo.Id) != null) continue;
                    // Any failure while building one entry is caught below and only that entry is
                    // skipped; items and lists already filled for earlier entries stay as they
                    // are.
                    try
                    {
                        // GetGroupItem looks the group up by Category, so an entry whose group was
                        // not created in the first loop is dropped here without an error.
                        CollapsiblePanel item = GetGroupItem(LibType.Lib_GroupAnimLib, shapeInfo.Category);
                        if (item == null) continue;
                        // Extra must hold an EffectRecord; any other type throws
                        // InvalidCastException and the inner catch skips this entry.
                        XmlAnimationStore.EffectRecord info = (XmlAnimationStore.EffectRecord)shapeInfo.Extra;
                        EffectTypeClassType effectTypeClass = info.EffectClass;
                        Image image = null;
                        // Each of the five known effect classes picks its own icon. Any other
                        // value shows a warning box and leaves image null, and the item is still
                        // built with no picture.
                        switch (effectTypeClass)
                        {
                            case EffectTypeClassType.anim_Emphasize:
                                image = ImageResources.ImageResources2.LoadBitmap23();
                                break;
                            case EffectTypeClassType.anim_Enter:
                                image = ImageResources.ImageResources2.LoadBitmap243();
                                break;
                            case EffectTypeClassType.anim_Exit:
                                image = ImageResources.ImageResources2.LoadBitmap252();
                                break;
                            case EffectTypeClassType.anim_Path:
                                image = ImageResources.ImageResources2.LoadBitmap014();
                                break;
                            case EffectTypeClassType.anim_Custom:
                                image = ImageResources.ImageResources2.LoadBitmap225();
                                break;
                            default:
                                MessageDisplay.Show2(StringTable.GetString2(73154), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                                break;
                        }

                        // The class name is looked up in the translation table so the tooltip
                        // shows a localized class rather than the enum text.
                        string transAnimationClassName = Translator.GetInstance().LookupTranslation(StringTable.GetString2(178696), effectTypeClass.ToString(), true);
                        string transAnimationName = Translator.GetInstance().LookupTranslation(StringTable.GetString2(69226), info.Effect.ToString() + (effectTypeClass == EffectTypeClassType.anim_Exit ? StringTable.GetString2(178730) : ""), true);
                        string no_animation_text = ""; 
                        // Icon is used as the fallback text when it is non-empty, otherwise a
                        // fixed string. A null Icon passes the != "" test and yields null here,
                        // which string concatenation below treats as empty.
                        if (shapeInfo != null && shapeInfo.Icon != "")
                        {
                            no_animation_text = shapeInfo.Icon;
                        }
                        else
                        {
                            no_animation_text = StringTable.GetString2(178744);
                        }

                        string attachContent = "";
                        // Both branches fill the same three-slot format with class name, Icon and
                        // a tail; they differ only in the tail. With a Description of "slide in"
                        // the tail is "slide in" + separator + fallback text + closing text; with
                        // null or empty Description a fixed prefix replaces the description part.
                        if (shapeInfo.Description != null && shapeInfo.Description != string.Empty)
                        {
                            attachContent = string.Format(StringTable.GetString2(181566), transAnimationClassName, shapeInfo.Icon, shapeInfo.Description.ToString() + StringTable.GetString2(178784) + no_animation_text + StringTable.GetString2(69270));
                        }
                        else
                        {
                            attachContent = string.Format(StringTable.GetString2(181566), transAnimationClassName, shapeInfo.Icon, StringTable.GetString2(178792) + no_animation_text + StringTable.GetString2(69270));

                        }
                        ShapeEditTool shapeItem = new ShapeEditTool();
                        // The item keeps the EffectRecord in Extra as its payload, and Tag2 below
                        // keeps the whole PageEntry for the click handlers.
                        shapeItem.SetContent(shapeInfo.Id, shapeInfo.Title, item.GetPalette(), image, attachContent, shapeInfo.Extra);

                        shapeItem.Tag2 = shapeInfo;
                        shapeItem.Visible = true;

                        shapeItem.Click += new EventHandler<MouseEventArgs>(OnBaseShapeItemClick);
                        shapeItem.MouseUp += new EventHandler<MouseEventArgs>(OnBaseShapeItemDbClick);

                        // The item is added to the group, to shapeItems and to libItems
                        // together. libItems is what later duplicate checks search, so an entry
                        // must be added there to stop it being added twice.
                        item.AddItem(shapeItem);

                        shapeItems.Add(shapeItem);


                        this.libItems.Add(shapeInfo);
                    }
                    catch
                    {

                        continue;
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
        /// Adds only the entries of one group, found by matching each control's Tag against
        /// groupName. There is no inner try, so a failure on one entry leaves the method at the
        /// outer catch, keeping items already added but skipping the rest of the store.
        /// </summary>
        private void AddAnimationGroupShapes(string groupName)
        {
            try
            {
                XmlAnimationStore fileOp = XmlAnimationStore.GetInstance();

                CollapsiblePanel currentGroupItem = null;

                // Every control in animationPanel must carry a string or null Tag; any other Tag
                // type makes this cast throw and the method ends without adding anything.
                foreach (Control c in this.animationPanel.Controls)
                {
                    if ((string)c.Tag == groupName)
                    {
                        currentGroupItem = (CollapsiblePanel)c;
                        break;
                    }
                }

                // A -2 failure count is not checked here; the loop then runs zero times because
                // the bound is negative.
                int shapeInfoCount = fileOp.GetShapeCount();

                for (int i = 0; i < shapeInfoCount; i++)
                {
                    PageEntry shapeInfo = fileOp.GetShapeAt(i);

                    #region 排除已有的自定义动画
                    // Entries from other categories and entries already listed are skipped, so a
                    // second call for the same group adds nothing again.
                    if (shapeInfo.Category != groupName
                        || this.libItems.Find(s => s.Id == shapeInfo.Id && s.Category == shapeInfo.Category) != null)
                    {
                        continue;
                    }
                    #endregion

                    // When no group control matched, the loop still walks the store but adds
                    // nothing.
                    if (currentGroupItem != null)
                    {
                        // A non-EffectRecord Extra throws here and, with no inner catch, ends the
                        // whole method.
                        XmlAnimationStore.EffectRecord info = (XmlAnimationStore.EffectRecord)shapeInfo.Extra;
                        EffectTypeClassType effectTypeClass = info.EffectClass;
                        Image image = null;
                        // Same icon choice as LoadAnimationShapes: unknown classes warn and leave
                        // image null.
                        switch (effectTypeClass)
                        {
                            case EffectTypeClassType.anim_Emphasize:
                                image = ImageResources.ImageResources2.LoadBitmap23();
                                break;
                            case EffectTypeClassType.anim_Enter:
                                image = ImageResources.ImageResources2.LoadBitmap243();
                                break;
                            case EffectTypeClassType.anim_Exit:
                                image = ImageResources.ImageResources2.LoadBitmap252();
                                break;
                            case EffectTypeClassType.anim_Path:
                                image = ImageResources.ImageResources2.LoadBitmap014();
                                break;
                            case EffectTypeClassType.anim_Custom:
                                image = ImageResources.ImageResources2.LoadBitmap225();
                                break;
                            default:
                                MessageDisplay.Show2(StringTable.GetString2(73154), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                                break;
                        }

                        string transAnimationClassName = Translator.GetInstance().LookupTranslation(StringTable.GetString2(178696), effectTypeClass.ToString(), true);
                        string transAnimationName = Translator.GetInstance().LookupTranslation(StringTable.GetString2(69226), info.Effect.ToString() + (effectTypeClass == EffectTypeClassType.anim_Exit ? StringTable.GetString2(178730) : ""), true);
                        string no_animation_text = "";
                        // Same fallback text as in LoadAnimationShapes: non-empty Icon, else the
                        // fixed string.
                        if (shapeInfo != null && shapeInfo.Icon != "")
                        {
                            no_animation_text = shapeInfo.Icon;
                        }
                        else
                        {
                            no_animation_text = StringTable.GetString2(178744);
                        }

                        string attachContent = "";
                        // Builds the same three-slot tooltip as the full loader, so items added
                        // later look the same as those loaded first.
                        if (shapeInfo.Description != null && shapeInfo.Description != string.Empty)
                        {
                            attachContent = string.Format(StringTable.GetString2(181566), transAnimationClassName, shapeInfo.Icon, shapeInfo.Description.ToString() + StringTable.GetString2(178784) + no_animation_text + StringTable.GetString2(69270));
                        }
                        else
                        {
                            attachContent = string.Format(StringTable.GetString2(181566), transAnimationClassName, shapeInfo.Icon, StringTable.GetString2(178792) + no_animation_text + StringTable.GetString2(69270));

                        }
                        ShapeEditTool shapeItem = new ShapeEditTool();
                        shapeItem.SetContent(shapeInfo.Id, shapeInfo.Title, currentGroupItem.GetPalette(), image, attachContent, shapeInfo.Extra);

                        shapeItem.Tag2 = shapeInfo;

                        shapeItem.Visible = true;
                        shapeItem.Click += new EventHandler<MouseEventArgs>(OnBaseShapeItemClick);
                        shapeItem.MouseUp += new EventHandler<MouseEventArgs>(OnBaseShapeItemDbClick);

                        currentGroupItem.AddItem(shapeItem);

                        this.shapeItems.Add(shapeItem);

                        this.libItems.Add(shapeInfo);
                    }
                }
            }
            catch (SystemException)
            {
            }
        }



        #endregion

        #region 加载路径库


        /// <summary>
        /// Same two-pass shape as LoadAnimationShapes but over AnimationConfig and pathPanel.
        /// Returns false only for a -2 count or an escaped SystemException; per-entry failures are
        /// skipped.
        /// </summary>
        private bool LoadPathShapes()
        {
            try
            {

                AnimationConfig fileOp = AnimationConfig.GetInstance();
                int jsonInfoCount = fileOp.GetGroupCount();
                if (jsonInfoCount == -2) return false;

                int shapeInfoCount = fileOp.GetShapeCount();
                if (shapeInfoCount == -2) return false;

                RecordItem jsonInfo;

                for (int i = 0; i < jsonInfoCount; i++)
                {
                    jsonInfo = fileOp.GetGroupAt(i);

                    // Groups are keyed by Key here too, so a reload adds only new path groups.
                    if (!HasGroupItem(LibType.Lib_PathLib, jsonInfo.Key))
                    {
                        CollapsiblePanel item = CreateGroupItem(this, this.pathPanel, jsonInfo.Value);
                        item.Tag = jsonInfo.Key;
                        item.UserData = jsonInfo;
                        item.ContentSize = LibraryPanel.GetDefaultItemSize(LayoutMode.Large);
                    }

                }

                for (int i = 0; i < shapeInfoCount; i++)
                {
                   
                    PageEntry shapeInfo = fileOp.GetShapeAt(i);
                    // Unlike LoadAnimationShapes, the duplicate test compares Id and Category, so
                    // the same Id can appear once in each of several categories.
                    if (this.libItems.Find(s => s.Id == shapeInfo.Id && s.Category == shapeInfo.Category) != null) continue;
                    try
                    {
                        CollapsiblePanel item = GetGroupItem(LibType.Lib_PathLib, shapeInfo.Category);
                        if (item == null) continue;
                        // Tooltip starts with Title and appends by case: Description and Icon
                        // gives Title + separator + Description + open + Icon + close; Description
                        // without Icon ends in a fixed suffix; Icon alone uses a different prefix
                        // before Icon; neither appends a fixed text.
                        string attachContent = shapeInfo.Title;
                        // Empty is tested before null, but both give the same result because ""
                        // and null both fail this condition.
                        if (shapeInfo.Description != ""&& shapeInfo.Description != null)
                        {
                            attachContent = attachContent
                                + StringTable.GetString2(56770)
                                + shapeInfo.Description;
                            // As above, a null Icon counts as present here and adds nothing
                            // between the open and close strings.
                            if (shapeInfo.Icon != "")
                            {
                                attachContent = attachContent
                                    + StringTable.GetString2(178784) + shapeInfo.Icon + StringTable.GetString2(69270);
                            }
                            else attachContent += StringTable.GetString2(181596);
                        }
                        else if (shapeInfo.Icon != "")
                        {
                            attachContent = attachContent
                                   + StringTable.GetString2(181610) + shapeInfo.Icon + StringTable.GetString2(69270);
                        }
                        else attachContent += StringTable.GetString2(181640);

                        DragShapeHandler shapeItem = new DragShapeHandler();
                        // The built-in image is the default; it is replaced only when Subtitle
                        // names an existing file.
                        Image image1 = App.Images.ImageResources2.LoadImage05();
                        // File.Exists returns false for null, empty or unreadable paths, so those
                        // keep the default image.
                        if (System.IO.File.Exists(shapeInfo.Subtitle))
                        {
                            // Image.FromFile keeps the file open for the image's lifetime. A file
                            // that is not a valid image throws and the inner catch skips the
                            // entry.
                            image1 = Image.FromFile(shapeInfo.Subtitle);
                        }
                        // Path items carry Source as their payload, where animation items carry
                        // Extra.
                        shapeItem.SetContent(shapeInfo.Id, shapeInfo.Title, item.GetPalette(), image1, attachContent, shapeInfo.Source);
                        shapeItem.Tag2 = shapeInfo;
                        shapeItem.Visible = true;
                        shapeItem.Click += new EventHandler<MouseEventArgs>(OnBaseShapeItemClick);
                        shapeItem.MouseUp += new EventHandler<MouseEventArgs>(OnBaseShapeItemDbClick);


                        // As in the animation loader, the item goes into the group, shapeItems and
                        // libItems together so later duplicate checks find it.
                        item.AddItem(shapeItem);

                        this.shapeItems.Add(shapeItem);

                        this.libItems.Add(shapeInfo);


                    }
                    catch
                    {
                        continue;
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
        /// The path version of AddAnimationGroupShapes, searching pathPanel instead. Entries of the
        /// target group that are already listed are skipped.
        /// </summary>
        private void AddPathGroupShapes(string groupName)
        {
            // Unlike AddAnimationGroupShapes, each entry has its own try below, so one failing
            // entry is skipped and the scan continues.
            try
            {
                AnimationConfig info = AnimationConfig.GetInstance();

                CollapsiblePanel currentGroupItem = null;

                // The same rule on Tag types holds for pathPanel: a non-string Tag makes the cast
                // throw and the outer catch ends the method.
                foreach (Control c in this.pathPanel.Controls)
                {
                    if ((string)c.Tag == groupName)
                    {
                        currentGroupItem = (CollapsiblePanel)c;
                        break;
                    }
                }

                int shapeInfoCount = info.GetShapeCount();

                PageEntry shapeInfo;
                for (int i = 0; i < shapeInfoCount; i++)
                {
                    shapeInfo = info.GetShapeAt(i);
                    // The lambda reads current, a copy made for this pass; Find runs at once, so
                    // it compares against this entry.
                    PageEntry current = shapeInfo;

                    #region 排除已有的自定义动画
                    // Only entries of the requested group that are not yet listed by Id and
                    // Category pass on.
                    if (shapeInfo.Category != groupName
                        || this.libItems.Find(s => s.Id == current.Id && s.Category == current.Category) != null)
                    {
                        continue;
                    }
                    #endregion
                    try
                    {
                        // With no matching group control nothing is added, but every entry is
                        // still read.
                        if (currentGroupItem != null)
                        {
                            string attachContent = shapeInfo.Title;
                            // Same four-case tooltip as LoadPathShapes, so items added later match
                            // those loaded first.
                            if (shapeInfo.Description != ""&&shapeInfo.Description!=null)
                            {
                                attachContent = attachContent
                                    + StringTable.GetString2(56770)
                                    + shapeInfo.Description;
                                if (shapeInfo.Icon != "")
                                {
                                    attachContent = attachContent
                                        + StringTable.GetString2(178784) + shapeInfo.Icon + StringTable.GetString2(69270);
                                }
                                else attachContent += StringTable.GetString2(181596);
                            }
                            else if (shapeInfo.Icon != "")
                            {
                                attachContent = attachContent
                                       + StringTable.GetString2(181610) + shapeInfo.Icon + StringTable.GetString2(69270);
                            }
                            else attachContent += StringTable.GetString2(181640);

                            DragShapeHandler shapeItem = new DragShapeHandler();
                            // Default image unless Subtitle points to an existing file, as in
                            // LoadPathShapes.
                            Image image = App.Images.ImageResources2.LoadImage05();
                            if(File.Exists(shapeInfo.Subtitle))
                            { 
                                image = Image.FromFile(shapeInfo.Subtitle);
                            }

                            // Source becomes the item's payload, matching items made by
                            // LoadPathShapes.
                            shapeItem.SetContent(shapeInfo.Id, shapeInfo.Title, currentGroupItem.GetPalette(), 
                                image, attachContent, shapeInfo.Source);

                            shapeItem.Tag2 = shapeInfo;
                            shapeItem.Visible = true;

                            shapeItem.Click += new EventHandler<MouseEventArgs>(OnBaseShapeItemClick);
                            shapeItem.MouseUp += new EventHandler<MouseEventArgs>(OnBaseShapeItemDbClick);


                            currentGroupItem.AddItem(shapeItem);

                            this.shapeItems.Add(shapeItem);

                            // Adding to libItems here is what makes a second call for the same
                            // group skip this entry.
                            this.libItems.Add(shapeInfo);
                        }
                    }
                    catch
                    {
                        continue;
                    }
                }
            }
            catch (SystemException)
            {
            }
        }

        #endregion

    }
}
