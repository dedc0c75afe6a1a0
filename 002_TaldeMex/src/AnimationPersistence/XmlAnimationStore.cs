/*
 * Keeps a library of saved PowerPoint animation effects in an encrypted XML file. The file's
 * location and a working folder for exported effect files and preview images are read from the
 * current-user registry when the singleton is created. Base-class hooks turn each stored element
 * into a PageEntry carrying an EffectRecord, delete an entry's image when it is removed, and copy
 * images into a zip archive. SaveEffects, AddEffectEntry and UpdateEffectFlag each load the file,
 * edit it, save it and then mark the Shapes section invalid. ApplyEffectToShape either adds a
 * built-in effect directly or hands a stored definition file to ApplySequenceFromXml, which
 * rebuilds every effect in it.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using Microsoft.Win32;
using Ionic.Zip;
using Microsoft.Office.Interop.PowerPoint;
using System.Windows.Forms;
using SyvoMex;
using System.Drawing;
using System.Linq;

namespace AnimationPersistence
{
    /// <summary>
    /// Singleton store built on AnimationStoreBase. Its constructor supplies the element names and
    /// XPath strings the base class uses, and it overrides the hooks for loading, removing and
    /// archiving stored effect elements.
    /// </summary>
    class XmlAnimationStore : Office.ShapeXml.Base.AnimationStoreBase
    {
        /// <summary>
        /// Folder holding exported effect files and preview images. Some paths are built by direct
        /// concatenation with it, so the registry value must end in a directory separator for those
        /// files to land inside it.
        /// </summary>
        string workFolder;

        /// <summary>
        /// Created eagerly during type initialization, so the registry reads and folder creation
        /// run once, the first time the class is used.
        /// </summary>
        static XmlAnimationStore instance = new XmlAnimationStore();
        public static XmlAnimationStore GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Private, so GetInstance is the only way in. Both registry values come from the same key.
        /// Directory creation errors are swallowed, so a bad path only shows up later, when the
        /// store file or an image is read or written.
        /// </summary>
        private XmlAnimationStore()
        {
            RegistryAccess.RegistryHelper registry = RegistryAccess.RegistryHelper.GetInstance();
            FilePath = registry.ReadString(Registry.CurrentUser, Resources3.StringTable.GetString2(83130), Resources3.StringTable.GetString2(73550));
            workFolder = registry.ReadString(Registry.CurrentUser, Resources3.StringTable.GetString2(83130), Resources3.StringTable.GetString2(83272));

            try
            {
                PathHelper.DirectoryCreate(workFolder);
            }
            catch { }

            try
            {
                // Creates the parent folder of the store file itself, which need not be the work
                // folder.
                FileInfo info = new FileInfo(FilePath);
                PathHelper.DirectoryCreate(info.Directory.FullName);
            }
            catch { }

            // These names and paths are what the base class uses to find groups and shapes in the
            // document. SpareText is also the tag of every effect element this class creates.
            RootElementName = Resources3.StringTable.GetString2(83300);
            GroupsXPath = Resources3.StringTable.GetString2(83322);
            GroupsElementName = Resources3.StringTable.GetString2(82902);
            GroupElementName = Resources3.StringTable.GetString2(73708);
            ShapesXPath = Resources3.StringTable.GetString2(83360);
            ShapesElementName = Resources3.StringTable.GetString2(82958);
            SpareText = Resources3.StringTable.GetString2(79556);
        }

        /// <summary>
        /// Resolves the element's "path" attribute against the work folder and tries to delete that
        /// file. Errors from the delete are ignored.
        /// </summary>
        protected override void OnShapeRemoving(System.Xml.XmlElement xmlanimation)
        {
            string strimgpath = SlideAnimation.SlideAnimator.CombinePath(workFolder, xmlanimation.HasAttribute("path") ? xmlanimation.GetAttribute("path") : "");
            try
            {
                if (File.Exists(strimgpath))
                {
                    File.Delete(strimgpath);
                }
            }
            catch { }

            // A second existence check catches a delete that threw or did not take effect. Any
            // file left behind this way is recorded in the temp-file log.
            if (File.Exists(strimgpath))
                AnimationTempFiles.AnimationTempLog.GetInstance().AddEntry(strimgpath);
        }

        /// <summary>
        /// Converts one stored element into a PageEntry, adds it to Shapes and lists its id under
        /// its "from" category in GroupShapeIds. The whole body sits in one try block, so a missing
        /// or unparsable attribute drops only this entry, silently.
        /// </summary>
        protected override void OnShapeLoaded(XmlNode node)
        {
            try
            {
                XmlElement xmlanimation = (XmlElement)node;

                ItemModels.PageEntry animation = new ItemModels.PageEntry();
                // Attribute mapping: "w" becomes Description, "h" becomes Comment, "type" becomes
                // Title, "path" becomes Source and "from" becomes Category. Title is later copied
                // into the record's ShapeName.
                animation.Id = xmlanimation.GetAttribute("id");
                if (xmlanimation.HasAttribute("w"))
                {
                    animation.Description = xmlanimation.GetAttribute("w");
                }
                if (xmlanimation.HasAttribute("h"))
                {
                    animation.Comment = xmlanimation.GetAttribute("h");
                }
                animation.Title = xmlanimation.GetAttribute("type");
                animation.Source = xmlanimation.GetAttribute("path");
                animation.Category = xmlanimation.GetAttribute("from");
                // "name" and "en" are parsed as enums, and Enum.Parse throws on the empty string
                // GetAttribute returns for a missing attribute, which skips the entry. "isCustom"
                // becomes TriggerOnPageClick, the mere presence of "path" becomes IsLooping, and
                // Source becomes FileName.
                XmlAnimationStore.EffectRecord newentranceanimation = new XmlAnimationStore.EffectRecord((Microsoft.Office.Interop.PowerPoint.MsoAnimEffect)Enum.Parse(typeof(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect), xmlanimation.GetAttribute("name")),
                    (SyvoMex.EffectTypeClassType)Enum.Parse(typeof(SyvoMex.EffectTypeClassType), xmlanimation.GetAttribute("en")), Convert.ToBoolean(xmlanimation.GetAttribute("isCustom")), (xmlanimation.HasAttribute("path") ? true : false), animation.Source);
                // custom_charsep holds '|'-separated "key,value" pairs. For example, "a,1-2|b,3"
                // yields DelayMap {a:"1-2", b:"3"}. Pieces without a comma are skipped. A repeated
                // key makes Dictionary.Add throw, which drops the whole entry.
                if (xmlanimation.HasAttribute("custom_charsep") && xmlanimation.HasAttribute("custom_repeatcount"))
                {
                    string[] strxmlCharsSeps = xmlanimation.GetAttribute("custom_charsep").Split(new char[] { '|' });
                    string[] tmps;
                    foreach (string strxmlCharsSep in strxmlCharsSeps)
                    {
                        tmps = strxmlCharsSep.Split(new char[] { ',' });
                        if (tmps.Length >= 2)
                        {
                            newentranceanimation.DelayMap.Add(tmps[0], tmps[1]);
                        }
                        // The same two values are assigned on every pass. ParagraphIndex later
                        // picks a DelayMap entry by position. A missing index attribute gives
                        // Convert.ToInt32 an empty string, which throws and drops the entry.
                        newentranceanimation.TriggerShapeName = xmlanimation.GetAttribute("custom_repeatcount");
                        newentranceanimation.ParagraphIndex = Convert.ToInt32(xmlanimation.GetAttribute(Resources3.StringTable.GetString2(83432)));
                    }
                }
                newentranceanimation.ShapeName = animation.Title;



                animation.Extra = newentranceanimation;
                // "trigger" holds an integer stored as EffectTiming.Flags. Without it, Schedule
                // stays unset.
                if (xmlanimation.HasAttribute("trigger"))
                {
                    EffectTiming defaultTrigger = new EffectTiming();
                    defaultTrigger.Flags = Convert.ToInt32(xmlanimation.GetAttribute("trigger"));
                    animation.Schedule = defaultTrigger;
                }
                if (xmlanimation.HasAttribute("libtitle"))
                    animation.Icon = xmlanimation.GetAttribute("libtitle");

                // The entry joins Shapes first. The IndexOf test keeps each id listed at most once
                // within its category.
                Shapes.Add(animation);
                if (!GroupShapeIds.ContainsKey(animation.Category))
                {
                    GroupShapeIds.Add(animation.Category, new List<string>());
                }
                if (GroupShapeIds[animation.Category].IndexOf(animation.Id) == -1)
                {
                    GroupShapeIds[animation.Category].Add(animation.Id);
                }
            }
            catch { }
        }

        /// <summary>
        /// Copies the preview image named by "path" into one archive folder and, when "thumbnail"
        /// is present, the thumbnail into a second folder. Files missing on disk are skipped
        /// without error.
        /// </summary>
        protected override void AddShapeToArchive(XmlElement xmlanimation, ZipFile zip)
        {
            //添加动画缩略图
            string strfolder = Resources3.StringTable.GetString2(83098);
            // Checked first so the directory entry is added only once when many elements are
            // archived into the same zip.
            if (!zip.ContainsEntry(strfolder))
            {
                zip.AddDirectoryByName(strfolder);
            }

            //添加格式图片
            string strimgpath = SlideAnimation.SlideAnimator.CombinePath(workFolder, xmlanimation.HasAttribute("path") ? xmlanimation.GetAttribute("path") : "");
            if (File.Exists(strimgpath))
            {
                zip.AddFile(strimgpath, strfolder);
            }

            if (xmlanimation.HasAttribute("thumbnail"))
            {
                strfolder = Resources3.StringTable.GetString2(73906);
                if (!zip.ContainsEntry(strfolder))
                {
                    zip.AddDirectoryByName(strfolder);
                }


                // The attribute is already known to exist here, so the empty-string branch is
                // never taken.
                strimgpath = SlideAnimation.SlideAnimator.CombinePath(workFolder, xmlanimation.HasAttribute("thumbnail") ? xmlanimation.GetAttribute("thumbnail") : "");
                if (File.Exists(strimgpath))
                {
                    zip.AddFile(strimgpath, strfolder);
                }
            }
        }

        /// <summary>
        /// Returns true for exactly three effects: RandomEffects, Blast and ThinLine. Every other
        /// value gives false.
        /// </summary>
        private bool IsspecialAttribute(MsoAnimEffect isspecial)
        {
            switch (isspecial)
            {
                case MsoAnimEffect.msoAnimEffectRandomEffects:
                case MsoAnimEffect.msoAnimEffectBlast:
                case MsoAnimEffect.msoAnimEffectThinLine:
                    return true;
            }

            return false;
        }
        /// <summary>
        /// Appends one element per effect and exports each effect's definition to the work folder.
        /// For word- or character-based text effects it also records the character separation and
        /// repeat count. Each effect has its own try block, so one failure skips only that effect.
        /// Load and Save are outside those blocks, so their exceptions reach the caller.
        /// </summary>
        public HRESULT SaveEffects(Dictionary<Effect, XmlAnimationStore.EffectRecord> effects, string imagepath)
        {
            XmlDom.EncryptedXmlDocument docXML = new XmlDom.EncryptedXmlDocument();

            docXML.Load(FilePath);

            if (docXML != null)
            {
                XmlNode node = docXML.SelectSingleNode(ShapesXPath);
                foreach (KeyValuePair<Effect, XmlAnimationStore.EffectRecord> pair in effects)
                {
                    try
                    {
                        XmlElement xmlanimation = docXML.CreateElement(SpareText);
                        //时间戳
                        string strTimeTricks = DateTime.Now.Ticks.ToString();

                        xmlanimation.SetAttribute("id", strTimeTricks);

                        xmlanimation.SetAttribute("type", pair.Value.ShapeName);

                        xmlanimation.SetAttribute("name", pair.Value.Effect.ToString());
                        xmlanimation.SetAttribute("en", AnimationTools2.AnimationHelper.GetEffectClass(pair.Key).ToString());
                        // Written with bool.ToString as "True" or "False", which Convert.ToBoolean
                        // reads back into the same field when loading.
                        xmlanimation.SetAttribute("isCustom", pair.Value.TriggerOnPageClick.ToString());
                        // The caller's imagepath becomes "from", which loading treats as the group
                        // category.
                        xmlanimation.SetAttribute("from", imagepath);

                        // Built by plain concatenation, unlike the CombinePath calls elsewhere.
                        string strpath = workFolder + strTimeTricks + "_entranceanimation.jpg";
                        try
                        {
                            PathHelper.DirectoryCreate(workFolder);

                            // If the export throws, the inner catch leaves no file behind, so the
                            // "path" attribute below is not set.
                            AnimationImport.AnimationXmlReader.GetInstance().ExportEffect(strpath, pair.Key);

                            // Filled only for editable text animated by word or character, and
                            // attached only if at least one attribute was set.
                            XmlElement defaultValues = docXML.CreateElement("CharsAndRepeat");
                            try
                            {
                                Effect effect = pair.Key;
                                Microsoft.Office.Interop.PowerPoint.Shape effectShape = effect.Shape;

                                if (ShapeArrangement.ShapeArranger.GetInstance().HasEditableText(effectShape))
                                {
                                    if (effect.EffectInformation.TextUnitEffect == Microsoft.Office.Interop.PowerPoint.MsoAnimTextUnitEffect.msoAnimTextUnitEffectByWord ||
                                        effect.EffectInformation.TextUnitEffect == Microsoft.Office.Interop.PowerPoint.MsoAnimTextUnitEffect.msoAnimTextUnitEffectByCharacter)
                                    {
                                        List<Animation2.AnimationCopier.AnimationProperty> animEffectsType = new List<Animation2.AnimationCopier.AnimationProperty>();
                                        animEffectsType.Add(Animation2.AnimationCopier.AnimationProperty.AnimCharSepDur);
                                        animEffectsType.Add(Animation2.AnimationCopier.AnimationProperty.AnimRepeatCount);
                                        // The returned list is read back in the same order as the
                                        // requested properties, matched by their position in
                                        // animEffectsType.
                                        List<object> animEffectsValue = (List<object>)Animation2.AnimationCopier.GetInstance().PasteRepeatingAnimation(animEffectsType, effect.Shape, effect);
                                        foreach (Animation2.AnimationCopier.AnimationProperty at in animEffectsType)
                                        {
                                            if (at == Animation2.AnimationCopier.AnimationProperty.AnimCharSepDur)
                                            {
                                                // This converts the value returned by
                                                // PasteRepeatingAnimation for this property.
                                                int v = Convert.ToInt32(animEffectsValue[animEffectsType.IndexOf(at)]);
                                                // A value of exactly 10 is never written, so only
                                                // other separation values reach the file.
                                                if (v != (int)10)
                                                {
                                                    defaultValues.SetAttribute("charsep", v.ToString());
                                                }
                                            }
                                            else if (at == Animation2.AnimationCopier.AnimationProperty.AnimRepeatCount)
                                            {
                                                defaultValues.SetAttribute("repeat", Convert.ToString(animEffectsValue[animEffectsType.IndexOf(at)]));
                                            }
                                        }

                                        if (defaultValues.HasAttributes)
                                        {
                                            xmlanimation.AppendChild(defaultValues);
                                        }
                                    }
                                }
                            }
                            catch { }
                        }
                        catch { }

                        // "path" is set only when the export produced a file. Loading uses its
                        // presence for IsLooping and its value as FileName.
                        if (File.Exists(strpath))
                        {
                            xmlanimation.SetAttribute("path", strTimeTricks + "_entranceanimation.jpg");
                        }
                        node.AppendChild(xmlanimation);
                    }
                    catch { }
                }

                try
                {
                    // Called once after all effects are processed, with errors ignored, before the
                    // store file is saved.
                    Animation2.AnimationCopier.GetInstance().CloseWorkingPresentation();
                }
                catch { }

                docXML.Save(FilePath);

                // Marks the cached Shapes section stale, so later reads reflect the saved file.
                InvalidateSection(StoreSection.Shapes);
                return HRESULT.S_OK;
            }

            return HRESULT.S_FAILED;
        }

        /// <summary>
        /// Writes an existing PageEntry back as a new element. Only id, type, thumbnail, from,
        /// path, name, en and isCustom are written. Extra must hold an EffectRecord, otherwise the
        /// cast throws to the caller.
        /// </summary>
        public HRESULT AddEffectEntry(ItemModels.PageEntry animation)
        {
            XmlDom.EncryptedXmlDocument docXML = new XmlDom.EncryptedXmlDocument();

            docXML.Load(FilePath);

            if (docXML != null)
            {
                XmlNode node = docXML.SelectSingleNode(ShapesXPath);

                XmlElement xmlanimation = docXML.CreateElement(SpareText);

                xmlanimation.SetAttribute("id", animation.Id);

                xmlanimation.SetAttribute("type", animation.Title);

                // Subtitle is stored as "thumbnail", the attribute AddShapeToArchive reads.
                xmlanimation.SetAttribute("thumbnail", animation.Subtitle);
                xmlanimation.SetAttribute("from", animation.Category);
                xmlanimation.SetAttribute("path", animation.Source);

                XmlAnimationStore.EffectRecord newEntranceAnimation = (XmlAnimationStore.EffectRecord)animation.Extra;
                xmlanimation.SetAttribute("name", newEntranceAnimation.Effect.ToString());
                xmlanimation.SetAttribute("en", newEntranceAnimation.EffectClass.ToString());
                xmlanimation.SetAttribute("isCustom", newEntranceAnimation.TriggerOnPageClick.ToString());
                node.AppendChild(xmlanimation);

                docXML.Save(FilePath);

                InvalidateSection(StoreSection.Shapes);
                return HRESULT.S_OK;
            }

            return HRESULT.S_FAILED;
        }

        /// <summary>
        /// Rewrites "isCustom" on the first element whose id matches and saves only in that case.
        /// When nothing matches, the file is left untouched, yet the Shapes section is still
        /// invalidated.
        /// </summary>
        public void UpdateEffectFlag(string id, XmlAnimationStore.EffectRecord animation)
        {
            XmlDom.EncryptedXmlDocument docXML = new XmlDom.EncryptedXmlDocument();

            docXML.Load(FilePath);

            if (docXML != null)
            {
                XmlNode node = docXML.SelectSingleNode(ShapesXPath);

                foreach (XmlElement xmlanimation in node.ChildNodes)
                {
                    if (xmlanimation.GetAttribute("id") == id)
                    {
                        xmlanimation.SetAttribute("isCustom", animation.TriggerOnPageClick.ToString());
                        docXML.Save(FilePath);
                        break;
                    }
                }
            }

            InvalidateSection(StoreSection.Shapes);
        }

        /// <summary>
        /// Returns the folder prefix also used to resolve FileName values.
        /// </summary>
        public string GetWorkFolder()
        {
            return workFolder;
        }

        /// <summary>
        /// 给一个形状设置动画效果。
        /// </summary>
        /// <param name="animation">给形状指定的动画效果</param>
        /// <param name="shape">动画效果应用的目标形状</param>
        public void ApplyEffectToShape(XmlAnimationStore.EffectRecord animation,
                Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            // The slide is needed for its timeline. An index of -1 in AddEffect appends the effect
            // at the end of the main sequence.
            Microsoft.Office.Interop.PowerPoint.Slide slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(shape);
            if (animation.TriggerOnPageClick || animation.FileName == "")
            { // 如果是自定义的动画效果，则只需要把动画应用到形状上即可
                // 另外，如果没有动画效果的定义文件，则说明是MS的动画效果，不需要再次配置。
                slide.TimeLine.MainSequence.AddEffect(shape,
                    animation.Effect,
                    Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone,
                    Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick,
                    -1);
            }
            else
            {
                // For example, with DelayMap {a:"1-2", b:"3"} and ParagraphIndex 0, the list is
                // ["1","2"]. ParagraphIndex 1 gives ["3"], and ParagraphIndex 2 gives an empty
                // list.
                int charsAndRepeatKey = animation.ParagraphIndex;
                // FileName is relative to the work folder and joined by plain concatenation.
                string fileName = this.workFolder + animation.FileName;
                // ParagraphIndex is used as a position in DelayMap's insertion order, not as a
                // key; when it is at or beyond the number of entries an empty list is used; the
                // chosen value is split on '-' into one string per bookmarked step.
                List<string> chars_repeat_values = charsAndRepeatKey >= 0 && charsAndRepeatKey < animation.DelayMap.Count
                    ? new List<string>(animation.DelayMap.ElementAt(charsAndRepeatKey).Value.Split(new Char[] { '-' }))
                    : new List<string>();

                // The returned HRESULT is not checked, so a failed definition file leaves the
                // shape without the custom effect.
                this.ApplySequenceFromXml(fileName, chars_repeat_values, shape);
            }
            // Runs on both paths and clears the shape's name prefix after the effect is applied.
            ShapeArrangement.ShapeArranger.SetShapeNamePrefix(shape, "");
        }

        /// <summary>
        /// 给一个形状设置动画效果。
        /// </summary>
        /// <param name="animation">给形状指定的动画效果</param>
        public void ApplyEffectToAllShapes(XmlAnimationStore.EffectRecord animation)
        {
            // Does nothing when no shapes are selected or the record is null.
            if (!PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
            {
                return;
            }
            if (animation != null)
            {
                try
                {
                    Microsoft.Office.Interop.PowerPoint.Application app = App.Animation.Shared.AnimationStore.CurrentAnimation.Application;

                    // A single try block surrounds the loop, so an exception on one shape also
                    // skips every shape after it.
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange())
                        ApplyEffectToShape(animation, shape);
                }
                catch { }
            }
        }

        /// <param name="fileName">自定义动画的XML文档</param>
        /// <param name="shape">应用动画的形状</param>
        public HRESULT ApplySequenceFromXml(string fileName, List<string> charsAndRepeat,
                Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            // Loads an encrypted effect definition file and adds one effect per child of its root
            // node, configuring each from nested elements. The counter i tracks bookmarked steps
            // across the whole file and is shared by reference with
            // ApplyAnimationSequenceWithBookmarks, so charsAndRepeat is consumed in document
            // order. It returns S_FAILED only when there is no slide or no root node. Most errors
            // inside the loop propagate.
            ShapeArrangement.ShapeArranger.SetShapeNamePrefix(shape, "");

            Microsoft.Office.Interop.PowerPoint.Slide slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(shape);
            if (slide == null)
            {
                return HRESULT.S_FAILED;
            }

            XmlDom.EncryptedXmlDocument XN = new XmlDom.EncryptedXmlDocument();
            XN.Load(fileName);
            if (XN == null)
            {
                return HRESULT.S_FAILED;
            }

            XmlElement animations = (XmlElement)XN.SelectSingleNode(Resources3.StringTable.GetString2(83454));
            if (animations == null)
            {
                return HRESULT.S_FAILED;
            }

            int i = 0;
            foreach (XmlElement xmlanimation in animations.ChildNodes)
            {
                // Chart-all-at-once is the default unless the effect element names another level.
                Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel animateByLevel =
                        Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateChartAllAtOnce;
                // Every child must contain this effect element, because its attributes are read
                // later without a null check.
                XmlElement xmleffect = xmlanimation.SelectSingleNode(Resources3.StringTable.GetString2(83496)) as XmlElement;
                if (xmleffect.HasAttribute("animate_by_level"))
                {
                    animateByLevel = (Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel)Enum.Parse(typeof(Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel), xmleffect.GetAttribute("animate_by_level"));
                }

                Microsoft.Office.Interop.PowerPoint.MsoAnimEffect effecttype =
                        (Microsoft.Office.Interop.PowerPoint.MsoAnimEffect)Enum.Parse(typeof(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect), xmlanimation.GetAttribute(Resources3.StringTable.GetString2(68640)));

                Effect effect = null;

                var sequence = slide.TimeLine.MainSequence;
                // The attribute must be present and its value true to select the interactive path.
                bool isInteractive;
                // The interactive path creates a new interactive sequence triggered by clicking
                // the slide's first shape (COM index 1). Otherwise the effect is appended to the
                // main sequence on page click.
                if (xmlanimation.HasAttribute("interactive_sequence") && bool.TryParse(xmlanimation.GetAttribute("interactive_sequence"), out isInteractive) && isInteractive)
                {
                //作为交互动作添加动画
                sequence = slide.TimeLine.InteractiveSequences.Add(-1); 
                XmlElement onClickShapeTag = xmlanimation.SelectSingleNode(Resources3.StringTable.GetString2(83588)) as XmlElement;
                
                Shape ActiveShape = slide.Shapes[1];

                    effect = sequence.AddTriggerEffect(
                        shape, effecttype,
                        Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnShapeClick, ActiveShape, "", animateByLevel);
                }
                else
                {
                    effect = sequence.AddEffect(
                        shape, effecttype, animateByLevel,
                        Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);

                }

                // Exit is set only for effects the helper reports as supported.
                if (AnimationTools2.AnimationHelper.IsSupportedEffect(effect))
                {
                    effect.Exit = (Microsoft.Office.Core.MsoTriState)Enum.Parse(typeof(Microsoft.Office.Core.MsoTriState), xmlanimation.GetAttribute(Resources3.StringTable.GetString2(68664)));
                }

                if (xmlanimation.HasAttribute("paragraph"))
                {
                    effect.Paragraph = Convert.ToInt32(xmleffect.GetAttribute("paragraph"));
                }
                // Only text-unit values other than ByParagraph and Mixed are converted. The
                // conversion returns a new Effect, so every later step uses the reassigned
                // variable.
                if (shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue &&
                        xmleffect.HasAttribute("textunit_effect"))
                {
                    Microsoft.Office.Interop.PowerPoint.MsoAnimTextUnitEffect textUnitType = (Microsoft.Office.Interop.PowerPoint.MsoAnimTextUnitEffect)Enum.Parse(typeof(Microsoft.Office.Interop.PowerPoint.MsoAnimTextUnitEffect), xmleffect.GetAttribute("textunit_effect"));
                    if (textUnitType != Microsoft.Office.Interop.PowerPoint.MsoAnimTextUnitEffect.msoAnimTextUnitEffectByParagraph &&
                        textUnitType != Microsoft.Office.Interop.PowerPoint.MsoAnimTextUnitEffect.msoAnimTextUnitEffectMixed)
                    {
                        effect = sequence.ConvertToTextUnitEffect(effect, textUnitType);
                    }
                }
                // The comparison is case-sensitive, so only the exact string "true" converts the
                // effect to animate the background.
                if (xmleffect.HasAttribute("background") &&
                    xmleffect.GetAttribute("background") == "true")
                {
                    effect = sequence.ConvertToAnimateBackground(effect,
                            Microsoft.Office.Core.MsoTriState.msoFalse);
                }
                // Dim needs a child element with a "color" attribute, otherwise no after-effect is
                // applied. None and Mixed are never converted.
                if (xmleffect.HasAttribute("aftereffect") &&
                    xmleffect.GetAttribute("aftereffect") != "none")
                {
                    Microsoft.Office.Interop.PowerPoint.MsoAnimAfterEffect aftereffect =
                            (Microsoft.Office.Interop.PowerPoint.MsoAnimAfterEffect)Enum.Parse(typeof(Microsoft.Office.Interop.PowerPoint.MsoAnimAfterEffect), xmleffect.GetAttribute("aftereffect"));
                    if (aftereffect == Microsoft.Office.Interop.PowerPoint.MsoAnimAfterEffect.msoAnimAfterEffectDim)
                    {
                        XmlElement dim_effect = xmleffect.SelectSingleNode(Resources3.StringTable.GetString2(69896)) as XmlElement;
                        if (dim_effect != null)
                        {
                            if (dim_effect.HasAttribute("color"))
                            {
                                int dim_color = Convert.ToInt32(dim_effect.GetAttribute("color"));
                                effect = sequence.ConvertToAfterEffect(effect, Microsoft.Office.Interop.PowerPoint.MsoAnimAfterEffect.msoAnimAfterEffectDim,
                                            dim_color, Microsoft.Office.Interop.PowerPoint.PpColorSchemeIndex.ppNotSchemeColor);
                            }
                        }
                    }
                    else
                    {
                        if (aftereffect != Microsoft.Office.Interop.PowerPoint.MsoAnimAfterEffect.msoAnimAfterEffectNone &&
                            aftereffect != Microsoft.Office.Interop.PowerPoint.MsoAnimAfterEffect.msoAnimAfterEffectMixed)
                        {
                            effect = sequence.ConvertToAfterEffect(effect, aftereffect, 0, Microsoft.Office.Interop.PowerPoint.PpColorSchemeIndex.ppNotSchemeColor);
                        }
                    }
                }
                // Read after all conversions, so it describes the final effect object.
                EffectInformation info = effect.EffectInformation;
                XmlElement dimbehEf = xmleffect.SelectSingleNode(Resources3.StringTable.GetString2(69896)) as XmlElement;
                if (dimbehEf != null)
                {
                    AnimationImport.AnimationXmlReader.GetInstance().ApplyColorFormat(info.Dim, dimbehEf);
                }
                // The sound is changed only when the stored type differs from the current one. If
                // a file path attribute is present, the path is resolved and imported only when
                // the validity flag reads "TRUE" in any letter case. Otherwise the type is set
                // from the stored enum name.
                XmlElement soundbehEf = xmleffect.SelectSingleNode(Resources3.StringTable.GetString2(83790)) as XmlElement;
                if (soundbehEf != null)
                {
                    if (soundbehEf.HasAttribute(Resources3.StringTable.GetString2(79042)) && info.SoundEffect.Type.ToString() != soundbehEf.GetAttribute(Resources3.StringTable.GetString2(79042)))
                    {
                        if (soundbehEf.HasAttribute(Resources3.StringTable.GetString2(71958)))
                        {
                            string strsoundpath = soundbehEf.GetAttribute(Resources3.StringTable.GetString2(71958));

                            bool isvalid = soundbehEf.HasAttribute(Resources3.StringTable.GetString2(83816)) && soundbehEf.GetAttribute(Resources3.StringTable.GetString2(83816)).ToUpper() == "TRUE";


                            if (PowerPoint.AnimationCopy.AnimationCopier.TryResolveSoundFile(ref strsoundpath))
                            {
                                if (isvalid)
                                {
                                    info.SoundEffect.ImportFromFile(strsoundpath);
                                }
                            }
                        }
                        else
                        {
                            info.SoundEffect.Type = (Microsoft.Office.Interop.PowerPoint.PpSoundEffectType)Enum.Parse(typeof(Microsoft.Office.Interop.PowerPoint.PpSoundEffectType), soundbehEf.GetAttribute(Resources3.StringTable.GetString2(79042)));
                        }
                    }
                }
                // For a step marked with "id", the next charsAndRepeat value selects a bookmark
                // target. An empty value or a list that has run out keeps the default element. For
                // example, with ["1","2"], the first two marked steps use "1" and "2" and a third
                // keeps its default. i advances either way.
                XmlElement presets_attr = xmlanimation.SelectSingleNode(Resources3.StringTable.GetString2(83832)) as XmlElement;

                if (presets_attr.HasAttribute("id"))
                {
                    if (i < charsAndRepeat.Count && charsAndRepeat[i] != "")
                    {
                        presets_attr = AnimationImport.AnimationXmlReader.GetInstance().FindBookmarkTarget(presets_attr, charsAndRepeat[i]);
                        presets_attr = presets_attr.SelectSingleNode(Resources3.StringTable.GetString2(83832)) as XmlElement;
                    }
                    i++;
                }

                //根据动画的某些属性来更改动画的默认设置
                EffectParameters parameters = effect.EffectParameters;
                try
                {
                    if (presets_attr.HasAttribute(Resources3.StringTable.GetString2(83858)))
                    {
                        float amount = Convert.ToSingle(presets_attr.GetAttribute(Resources3.StringTable.GetString2(83858)));

                        if (amount != parameters.Amount)
                        {
                            parameters.Amount = amount;
                        }
                    }
                    if (presets_attr.HasAttribute(Resources3.StringTable.GetString2(83874)) &&
                        parameters.Direction.ToString() != presets_attr.GetAttribute(Resources3.StringTable.GetString2(83874)))
                    {
                        parameters.Direction = (Microsoft.Office.Interop.PowerPoint.MsoAnimDirection)Enum.Parse(typeof(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection), presets_attr.GetAttribute(Resources3.StringTable.GetString2(83874)));
                    }
                    if (presets_attr.HasAttribute(Resources3.StringTable.GetString2(83896)) && parameters.FontName != presets_attr.GetAttribute(Resources3.StringTable.GetString2(83896)))
                    {
                        parameters.FontName = presets_attr.GetAttribute(Resources3.StringTable.GetString2(83896));
                    }
                    if (presets_attr.HasAttribute(Resources3.StringTable.GetString2(83916)))
                    {
                        Single size = Convert.ToSingle(presets_attr.GetAttribute(Resources3.StringTable.GetString2(83916)));

                        if (size != parameters.Size)
                        {
                            parameters.Size = size;
                        }
                    }
                    if (presets_attr.HasAttribute(Resources3.StringTable.GetString2(83928)) &&
                        parameters.Relative.ToString() != presets_attr.GetAttribute(Resources3.StringTable.GetString2(83928)))
                    {
                        parameters.Relative = (Microsoft.Office.Core.MsoTriState)Enum.Parse(typeof(Microsoft.Office.Core.MsoTriState), presets_attr.GetAttribute(Resources3.StringTable.GetString2(83928)));
                    }
                }
                catch { }

                //颜色需要特殊处理
                XmlElement presets_col_attrs = presets_attr.SelectSingleNode(Resources3.StringTable.GetString2(69896)) as XmlElement;
                if (presets_col_attrs != null)
                {
                    if (OfficeFeatures.FeatureGate.GetInstance().IsFeatureAvailable(OfficeFeatures.FeatureGate.OfficeFeature.Dim))
                    {
                        Single brightness;
                        if (presets_col_attrs.HasAttribute(Resources3.StringTable.GetString2(83948)) && Single.TryParse(presets_col_attrs.GetAttribute(Resources3.StringTable.GetString2(83948)), out brightness) && brightness != parameters.Color2.Brightness)
                        {
                            parameters.Color2.Brightness = brightness;
                        }
                    }

                    Int32 rgbvalue;
                    if (presets_col_attrs.HasAttribute(Resources3.StringTable.GetString2(83972)) && Int32.TryParse(presets_col_attrs.GetAttribute(Resources3.StringTable.GetString2(83972)), out rgbvalue) && rgbvalue != parameters.Color2.RGB)
                    {
                        parameters.Color2.RGB = rgbvalue;
                    }
                }

                // Timing is taken from the animation's timing child element and applied by the
                // reader.
                Microsoft.Office.Interop.PowerPoint.Timing timing = effect.Timing;
                XmlElement timingXml = xmlanimation.SelectSingleNode(Resources3.StringTable.GetString2(83588)) as XmlElement;

                AnimationImport.AnimationXmlReader.GetInstance().ApplyTimingAttributes(timing, timingXml);
                Microsoft.Office.Interop.PowerPoint.AnimationBehaviors behaviors = effect.Behaviors;
                XmlElement animate_motionXml = xmlanimation.SelectSingleNode(Resources3.StringTable.GetString2(83982)) as XmlElement;
                // i is passed by reference so that bookmarked steps inside the motion data consume
                // further charsAndRepeat entries.
                AnimationImport.AnimationXmlReader.GetInstance().ApplyAnimationSequenceWithBookmarks(ref i, charsAndRepeat, behaviors, animate_motionXml);
            }

            return HRESULT.S_OK;
        }

        /// <summary>
        /// In-memory form of a stored effect. FileName is relative to the work folder. DelayMap
        /// maps keys to '-'-separated step choices, and ParagraphIndex picks one of its entries by
        /// insertion position.
        /// </summary>
        internal class EffectRecord
        {
            public string FileName = "";
            public string ShapeName = Resources3.StringTable.GetString2(84004);
            public Microsoft.Office.Interop.PowerPoint.MsoAnimEffect Effect;
            public SyvoMex.EffectTypeClassType EffectClass;
            public bool IsLooping;
            public bool TriggerOnPageClick;
            public string TriggerShapeName = Resources3.StringTable.GetString2(84026);
            public int ParagraphIndex;
            public Dictionary<string, string> DelayMap = new Dictionary<string, string>();

            /// <summary>
            /// The constructor takes triggerOnPageClick before isLooping. OnShapeLoaded passes
            /// "isCustom" as the first of these and the presence of "path" as the second.
            /// </summary>
            public EffectRecord(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect effect, SyvoMex.EffectTypeClassType effectClass,
                bool triggerOnPageClick, bool isLooping, string fileName)
            {
                Effect = effect;
                EffectClass = effectClass;
                TriggerOnPageClick = triggerOnPageClick;
                IsLooping = isLooping;
                FileName = fileName;
            }
        }
    }
}
