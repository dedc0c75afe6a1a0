/*
 * Keeps a library of saved PowerPoint animation effects and replays them onto shapes. The library
 * has two parts, both found through current-user registry values: an XML index file with one
 * element per saved effect, and a folder of per-effect XML files. Every write method
 * (SaveEffectList, AppendEffect, UpdateClickTrigger) reloads the index from disk, edits it, saves
 * it and then raises OnStoreChanged with Recording. LoadEffect turns index elements into
 * StoredEffect objects grouped by category. ApplyEffectToShape either adds a plain on-click effect
 * or hands the saved file and one group of parameter values to ApplySavedEffects, which rebuilds
 * each stored effect step by step.
 */
namespace AnimationPersistence
{
    using Ionic.Zip;
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.PowerPoint;
    using Microsoft.Win32;
    using SyvoMex;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Xml;

    /// <summary>
    /// Single shared store derived from PersistenceBase; its constructor supplies the index file
    /// path and the XML names that the base class uses to locate and read the list of items.
    /// </summary>
    internal class AnimationStore : PersistenceBase
    {
        /// <summary>
        /// Set once by the static constructor and handed out by GetInstance.
        /// </summary>
        private static AnimationStore instance;
        /// <summary>
        /// Folder holding the per-effect files. Some paths are built with PathResolver.Combine and
        /// others by plain concatenation (effectFolder + name), so the concatenated paths only land
        /// inside the folder when the registry value ends with a directory separator.
        /// </summary>
        private string effectFolder;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AnimationStore GetInstance()
        {
            return instance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private AnimationStore()
        {
            RegistryValueReader reader = RegistryValueReader.Instance();
            IndexFilePath = reader.ReadString(Registry.CurrentUser, EncodedStrings.Get(69712), EncodedStrings.Get(59838));
            effectFolder = reader.ReadString(Registry.CurrentUser, EncodedStrings.Get(69712), EncodedStrings.Get(69854));
            // Folder creation failures are swallowed so that a missing or invalid registry value
            // does not stop construction; the problem only shows up later, when files are read or
            // written.
            try
            {
                PathHelper.DirectoryCreate(effectFolder);
            }
            catch
            {
            }
            // The FileInfo constructor throws on a null or empty path, and this catch covers that
            // case as well as a failed directory creation.
            try
            {
                FileInfo info = new FileInfo(IndexFilePath);
                PathHelper.DirectoryCreate(info.Directory.FullName);
            }
            catch
            {
            }
            // Base-class configuration: store key and title, the file-dialog filter, and the root,
            // list and item element names plus the XPath used to find the list node in the index.
            StoreKey = EncodedStrings.Get(69882);
            StoreTitle = EncodedStrings.Get(69904);
            FileFilter = EncodedStrings.Get(69484);
            RootElementName = EncodedStrings.Get(59996);
            ListNodePath = EncodedStrings.Get(69942);
            ListElementName = EncodedStrings.Get(69540);
            ItemElementName = EncodedStrings.Get(65958);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void DeleteEffectFile(XmlElement element)
        {
            string path = PathResolver.Combine(effectFolder, element.HasAttribute(EncodedStrings.Get(35880)) ? element.GetAttribute(EncodedStrings.Get(35880)) : "");
            try
            {
                if (System.IO.File.Exists(path))
                {
                    System.IO.File.Delete(path);
                }
            }
            catch
            {
            }
            // A file still present after the delete attempt (for example because it is locked) is
            // passed to TempFileCleaner so that it can be removed later.
            if (System.IO.File.Exists(path))
            {
                TempFileCleaner.Instance().ScheduleDelete(path);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void LoadEffect(XmlNode node)
        {
            try
            {
                XmlElement element = (XmlElement) node;
                StoredEffect stored = new StoredEffect();
                stored.Id = element.GetAttribute(EncodedStrings.Get(59478));
                if (element.HasAttribute(EncodedStrings.Get(59564)))
                {
                    stored.Tag = element.GetAttribute(EncodedStrings.Get(59564));
                }
                if (element.HasAttribute(EncodedStrings.Get(59576)))
                {
                    stored.Note = element.GetAttribute(EncodedStrings.Get(59576));
                }
                stored.Name = element.GetAttribute(EncodedStrings.Get(59486));
                stored.FileName = element.GetAttribute(EncodedStrings.Get(35880));
                stored.Category = element.GetAttribute(EncodedStrings.Get(59524));
                // Enum.Parse throws on an empty or unknown name and Convert.ToBoolean only accepts
                // "True" or "False" in any case, so all three of these attributes must be present
                // and valid. The fourth argument is simply whether the element has a file
                // attribute.
                EffectSettings settings = new EffectSettings((MsoAnimEffect) Enum.Parse(typeof(MsoAnimEffect), element.GetAttribute(EncodedStrings.Get(69554))), (EffectTypeClassType) Enum.Parse(typeof(EffectTypeClassType), element.GetAttribute(EncodedStrings.Get(69586))), Convert.ToBoolean(element.GetAttribute(EncodedStrings.Get(69608))), element.HasAttribute(EncodedStrings.Get(35880)), stored.FileName);
                // The group list attribute holds '|'-separated "key,value" entries. For example,
                // "A,1-2|B,3" gives GroupItems {A: "1-2", B: "3"}. An entry without a comma is
                // ignored. A repeated key makes Dictionary.Add throw, which drops the item. The
                // group index attribute must also be present, because Convert.ToInt32 on the empty
                // string returned for a missing attribute throws.
                if (element.HasAttribute(EncodedStrings.Get(69978)) && element.HasAttribute(EncodedStrings.Get(69996)))
                {
                    foreach (string entry in element.GetAttribute(EncodedStrings.Get(69978)).Split('|'))
                    {
                        string[] parts = entry.Split(',');
                        if (parts.Length >= 2)
                        {
                            settings.GroupItems.Add(parts[0], parts[1]);
                        }
                        settings.GroupName = element.GetAttribute(EncodedStrings.Get(69996));
                        settings.GroupIndex = Convert.ToInt32(element.GetAttribute(EncodedStrings.Get(70014)));
                    }
                }
                // Overrides the default label set by the EffectSettings constructor.
                settings.Label = stored.Name;
                stored.Settings = settings;
                // The trigger attribute must be an integer when present, or the item is dropped.
                if (element.HasAttribute(EncodedStrings.Get(59498)))
                {
                    stored.Trigger = new TriggerInfo {
                        Index = Convert.ToInt32(element.GetAttribute(EncodedStrings.Get(59498)))
                    };
                }
                if (element.HasAttribute(EncodedStrings.Get(59538)))
                {
                    stored.Description = element.GetAttribute(EncodedStrings.Get(59538));
                }
                // ItemsByCategory maps each category to the ids in it, with no repeats. If the
                // same id is loaded twice, it appears twice in Items but only once in its category
                // list.
                Items.Add(stored);
                if (!ItemsByCategory.ContainsKey(stored.Category))
                {
                    ItemsByCategory.Add(stored.Category, new List<string>());
                }
                if (ItemsByCategory[stored.Category].IndexOf(stored.Id) == -1)
                {
                    ItemsByCategory[stored.Category].Add(stored.Id);
                }
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void AddFilesToArchive(XmlElement element, ZipFile archive)
        {
            string entryName = EncodedStrings.Get(69680);
            // The directory entry is only added when it is missing, so calling this for many
            // elements on the same archive does not add it twice.
            if (!archive.ContainsEntry(entryName))
            {
                archive.AddDirectoryByName(entryName);
            }
            string str2 = PathResolver.Combine(effectFolder, element.HasAttribute(EncodedStrings.Get(35880)) ? element.GetAttribute(EncodedStrings.Get(35880)) : "");
            if (System.IO.File.Exists(str2))
            {
                // AddFile with a directory name stores the file under that archive directory,
                // keeping its own file name.
                archive.AddFile(str2, entryName);
            }
            // This second attribute is the one AppendEffect fills from PreviewFileName; it is
            // resolved against the same effect folder.
            if (element.HasAttribute(EncodedStrings.Get(32784)))
            {
                string str3 = EncodedStrings.Get(60194);
                if (!archive.ContainsEntry(str3))
                {
                    archive.AddDirectoryByName(str3);
                }
                string str4 = PathResolver.Combine(effectFolder, element.HasAttribute(EncodedStrings.Get(32784)) ? element.GetAttribute(EncodedStrings.Get(32784)) : "");
                if (System.IO.File.Exists(str4))
                {
                    archive.AddFile(str4, str3);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsSpecialEffect(MsoAnimEffect effectId)
        {
            MsoAnimEffect effect = effectId;
            if ((effect != MsoAnimEffect.msoAnimEffectRandomEffects) && ((effect != MsoAnimEffect.msoAnimEffectBlast) && ((effect != MsoAnimEffect.msoAnimEffectThinLine) && (effect != MsoAnimEffect.msoAnimEffectThinLine))))
            {
                return false;
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT SaveEffectList(Dictionary<Effect, EffectSettings> effects, string category)
        {
            XmlAnimationDocument document = new XmlAnimationDocument();
            document.Load(IndexFilePath);
            if (document != null)
            {
                XmlNode node = document.SelectSingleNode(ListNodePath);
                foreach (KeyValuePair<Effect, EffectSettings> pair in effects)
                {
                    try
                    {
                        XmlElement newChild = document.CreateElement(ItemElementName);
                        // The tick count is both the item id and the base of the effect file name.
                        // For a tick count t, the file is t followed by the fixed suffix, placed
                        // in effectFolder.
                        string pathFileName = DateTime.Now.Ticks.ToString();
                        newChild.SetAttribute(EncodedStrings.Get(59478), pathFileName);
                        newChild.SetAttribute(EncodedStrings.Get(59486), pair.Value.Label);
                        newChild.SetAttribute(EncodedStrings.Get(69554), pair.Value.Effect.ToString());
                        newChild.SetAttribute(EncodedStrings.Get(69586), EffectHelper.GetEffectClass(pair.Key).ToString());
                        newChild.SetAttribute(EncodedStrings.Get(69608), pair.Value.StartsOnPageClick.ToString());
                        newChild.SetAttribute(EncodedStrings.Get(59524), category);
                        string str3 = effectFolder + pathFileName + EncodedStrings.Get(60738);
                        // If SaveEffect or the text-build lookup throws, the inner catch lets the
                        // item still be appended, but without a file attribute.
                        try
                        {
                            PathHelper.DirectoryCreate(effectFolder);
                            EffectXmlHelper.Instance().SaveEffect(str3, pair.Key);
                            // Child element that collects text-build options; it is only attached
                            // if at least one attribute was set on it.
                            XmlElement element2 = document.CreateElement(EncodedStrings.Get(63622));
                            try
                            {
                                Shape shape = pair.Key.Shape;
                                if (ShapeHelper.Instance().HasText(shape))
                                {
                                    // Build options are only recorded for text animated by word or
                                    // by character.
                                    if ((pair.Key.EffectInformation.TextUnitEffect == MsoAnimTextUnitEffect.msoAnimTextUnitEffectByWord) || (pair.Key.EffectInformation.TextUnitEffect == MsoAnimTextUnitEffect.msoAnimTextUnitEffectByCharacter))
                                    {
                                        List<BuildPropertyHost.BuildOption> options;
                                        List<BuildPropertyHost.BuildOption> requested = new List<BuildPropertyHost.BuildOption>();
                                        requested.Add(BuildPropertyHost.BuildOption.AnimCharSepDur);
                                        requested.Add(BuildPropertyHost.BuildOption.AnimRepeatCount);
                                        options = requested;
                                        // Asks BuildPropertyHost for the character-separation
                                        // duration and the repeat count of this effect on its
                                        // shape; Release is called once, after all pairs are
                                        // processed.
                                        BuildPropertyHost.Instance().GetValues(options, pair.Key.Shape, pair.Key);
                                        foreach (BuildPropertyHost.BuildOption option in options)
                                        {
                                            if (option == BuildPropertyHost.BuildOption.AnimCharSepDur)
                                            {
                                                int num2 = (int) option;
                                                if (num2 != 10)
                                                {
                                                    element2.SetAttribute(EncodedStrings.Get(69632), num2.ToString());
                                                }
                                            }
                                            else if (option == BuildPropertyHost.BuildOption.AnimRepeatCount)
                                            {
                                                element2.SetAttribute(EncodedStrings.Get(69654), option.ToString());
                                            }
                                        }
                                        if (element2.HasAttributes)
                                        {
                                            newChild.AppendChild(element2);
                                        }
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                        catch
                        {
                        }
                        // The file attribute is written only when the file really exists. An item
                        // without it loads with an empty FileName, so ApplyEffectToShape adds just
                        // the plain effect id instead of replaying a file.
                        if (System.IO.File.Exists(str3))
                        {
                            newChild.SetAttribute(EncodedStrings.Get(35880), pathFileName + EncodedStrings.Get(60738));
                        }
                        node.AppendChild(newChild);
                    }
                    catch
                    {
                    }
                }
                // Release failures are ignored so that the index is still saved.
                try
                {
                    BuildPropertyHost.Instance().Release();
                }
                catch
                {
                }
                document.Save(IndexFilePath);
                OnStoreChanged(PersistenceBase.StoreChange.Recording);
                return HRESULT.S_OK;
            }
            return HRESULT.S_FAILED;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT AppendEffect(StoredEffect stored)
        {
            XmlAnimationDocument document = new XmlAnimationDocument();
            document.Load(IndexFilePath);
            if (document != null)
            {
                XmlNode node = document.SelectSingleNode(ListNodePath);
                XmlElement element3 = document.CreateElement(ItemElementName);
                element3.SetAttribute(EncodedStrings.Get(59478), stored.Id);
                element3.SetAttribute(EncodedStrings.Get(59486), stored.Name);
                element3.SetAttribute(EncodedStrings.Get(32784), stored.PreviewFileName);
                element3.SetAttribute(EncodedStrings.Get(59524), stored.Category);
                element3.SetAttribute(EncodedStrings.Get(35880), stored.FileName);
                // The cast throws InvalidCastException if Settings holds anything other than
                // EffectSettings, and nothing here catches it.
                EffectSettings settings = (EffectSettings) stored.Settings;
                element3.SetAttribute(EncodedStrings.Get(69554), settings.Effect.ToString());
                element3.SetAttribute(EncodedStrings.Get(69586), settings.EffectClass.ToString());
                element3.SetAttribute(EncodedStrings.Get(69608), settings.StartsOnPageClick.ToString());
                node.AppendChild(element3);
                document.Save(IndexFilePath);
                OnStoreChanged(PersistenceBase.StoreChange.Recording);
                return HRESULT.S_OK;
            }
            return HRESULT.S_FAILED;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateClickTrigger(string id, EffectSettings settings)
        {
            XmlAnimationDocument document = new XmlAnimationDocument();
            document.Load(IndexFilePath);
            if (document != null)
            {
                XmlNode node = document.SelectSingleNode(ListNodePath);
                foreach (XmlElement element2 in node.ChildNodes)
                {
                    if (element2.GetAttribute(EncodedStrings.Get(59478)) == id)
                    {
                        element2.SetAttribute(EncodedStrings.Get(69608), settings.StartsOnPageClick.ToString());
                        document.Save(IndexFilePath);
                        break;
                    }
                }
            }
            OnStoreChanged(PersistenceBase.StoreChange.Recording);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetBaseFolder()
        {
            return effectFolder;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplyEffectToShape(EffectSettings settings, Shape shape)
        {
            Slide parent = shape.Parent as Slide;
            // A page-click entry, or one with no saved file, just appends its effect id to the
            // main sequence; an index of -1 adds it at the end.
            if (settings.StartsOnPageClick || (settings.FileName == ""))
            {
                parent.TimeLine.MainSequence.AddEffect(shape, settings.Effect, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
            }
            else
            {
                // GroupIndex picks an entry by Dictionary enumeration order. For example, with {A:
                // "1-2", B: "3"}, index 1 selects "3", which gives ["3"]; a negative index gives
                // an empty list.
                int groupIndex = settings.GroupIndex;
                string str2 = effectFolder + settings.FileName;
                // The selected group's value is split on '-' to give the parameter values. For
                // example, "1-2" becomes ["1", "2"], which are consumed in order by
                // ApplySavedEffects; an index past the stored groups gives no values.
                ApplySavedEffects(str2, groupIndex >= 0 && groupIndex < settings.GroupItems.Count
                    ? settings.GroupItems.ElementAt<KeyValuePair<string, string>>(groupIndex).Value.Split('-').ToList<string>()
                    : new List<string>(), shape);
            }
            // On the replay path the shape is tagged twice with the same value, because
            // ApplySavedEffects also tags it first.
            ShapeHelper.UpdateTag(shape, EncodedStrings.Get(61364));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplyEffectToAllShapes(EffectSettings settings)
        {
            if (PresentationHelper.HasSelection(null))
            {
                if (settings != null)
                {
                    try
                    {
                        Microsoft.Office.Interop.PowerPoint.Application application = OfficeHost.Instance().Application;
                        foreach (Shape shape in PresentationHelper.GetSelectedShapes())
                        {
                            this.ApplyEffectToShape(settings, shape);
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT ApplySavedEffects(string path, List<string> parameterValues, Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            ShapeHelper.UpdateTag(shape, EncodedStrings.Get(61364));
            Microsoft.Office.Interop.PowerPoint.Slide parent = shape.Parent as Microsoft.Office.Interop.PowerPoint.Slide;
            if (parent == null)
            {
                return HRESULT.S_FAILED;
            }
            XmlAnimationDocument document = new XmlAnimationDocument();
            document.Load(path);
            if (document == null)
            {
                return HRESULT.S_FAILED;
            }
            XmlElement element = (XmlElement) document.SelectSingleNode(EncodedStrings.Get(70036));
            if (element == null)
            {
                return HRESULT.S_FAILED;
            }
            // Cursor into parameterValues, shared by reference with ApplyBehaviors. With ["1",
            // "2"], the first placeholder reached takes "1" and the next takes "2". An empty
            // string keeps the stored values but still uses up its slot.
            int num = 0;
            foreach (XmlElement element2 in element.ChildNodes)
            {
                // The build level defaults to all-at-once unless the child element names one.
                MsoAnimateByLevel msoAnimateChartAllAtOnce = MsoAnimateByLevel.msoAnimateChartAllAtOnce;
                // Every effect element needs this child, because HasAttribute is called on it
                // without a null check.
                XmlElement element3 = element2.SelectSingleNode(EncodedStrings.Get(70078)) as XmlElement;
                if (element3.HasAttribute(EncodedStrings.Get(70102)))
                {
                    msoAnimateChartAllAtOnce = (MsoAnimateByLevel) Enum.Parse(typeof(MsoAnimateByLevel), element3.GetAttribute(EncodedStrings.Get(70102)));
                }
                MsoAnimEffect effectId = (MsoAnimEffect) Enum.Parse(typeof(MsoAnimEffect), element2.GetAttribute(EncodedStrings.Get(53134)));
                Microsoft.Office.Interop.PowerPoint.Effect effect = null;
                Microsoft.Office.Interop.PowerPoint.Sequence sequence = parent.TimeLine.MainSequence;
                bool isInteractive;
                // An interactive effect gets a new interactive sequence, triggered by clicking the
                // slide's first shape (Shapes is 1-based); every other effect goes at the end of
                // the main sequence.
                if (element2.HasAttribute(EncodedStrings.Get(70142)) && bool.TryParse(element2.GetAttribute(EncodedStrings.Get(70142)), out isInteractive) && isInteractive)
                {
                    sequence = parent.TimeLine.InteractiveSequences.Add(-1);
                    XmlElement triggerNode = element2.SelectSingleNode(EncodedStrings.Get(70170)) as XmlElement;
                    Shape trigger = parent.Shapes[1];
                    effect = sequence.AddTriggerEffect(shape, effectId, MsoAnimTriggerType.msoAnimTriggerOnShapeClick, trigger, "", msoAnimateChartAllAtOnce);
                }
                else
                {
                    effect = sequence.AddEffect(shape, effectId, msoAnimateChartAllAtOnce, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                }
                // Exit is only set for effects that EffectHelper reports as supporting it; the
                // attribute must then hold a valid MsoTriState name.
                if (EffectHelper.SupportsExit(effect))
                {
                    effect.Exit = (MsoTriState) Enum.Parse(typeof(MsoTriState), element2.GetAttribute(EncodedStrings.Get(53158)));
                }
                if (element2.HasAttribute(EncodedStrings.Get(70186)))
                {
                    effect.Paragraph = Convert.ToInt32(element3.GetAttribute(EncodedStrings.Get(70186)));
                }
                // The text-unit conversion only happens for shapes with a text frame and for units
                // other than paragraph or mixed. Each Convert call returns a new Effect, so later
                // steps work on the converted one.
                if (shape.HasTextFrame == MsoTriState.msoTrue)
                {
                    if (element3.HasAttribute(EncodedStrings.Get(70208)))
                    {
                        MsoAnimTextUnitEffect effect2 = (MsoAnimTextUnitEffect) Enum.Parse(typeof(MsoAnimTextUnitEffect), element3.GetAttribute(EncodedStrings.Get(70208)));
                        if ((effect2 != MsoAnimTextUnitEffect.msoAnimTextUnitEffectByParagraph) && (effect2 != MsoAnimTextUnitEffect.msoAnimTextUnitEffectMixed))
                        {
                            effect = sequence.ConvertToTextUnitEffect(effect, effect2);
                        }
                    }
                }
                if (element3.HasAttribute(EncodedStrings.Get(70240)) && (element3.GetAttribute(EncodedStrings.Get(70240)) == EncodedStrings.Get(70278)))
                {
                    effect = sequence.ConvertToAnimateBackground(effect, MsoTriState.msoFalse);
                }
                // The dim after-effect needs a color child with a numeric color attribute; other
                // types, apart from none and mixed, are converted with color 0.
                if (element3.HasAttribute(EncodedStrings.Get(70298)) && (element3.GetAttribute(EncodedStrings.Get(70298)) != EncodedStrings.Get(70324)))
                {
                    MsoAnimAfterEffect effect3 = (MsoAnimAfterEffect) Enum.Parse(typeof(MsoAnimAfterEffect), element3.GetAttribute(EncodedStrings.Get(70298)));
                    if (effect3 == MsoAnimAfterEffect.msoAnimAfterEffectDim)
                    {
                        XmlElement element5 = element3.SelectSingleNode(EncodedStrings.Get(55090)) as XmlElement;
                        if ((element5 != null) && element5.HasAttribute(EncodedStrings.Get(60528)))
                        {
                            int color = Convert.ToInt32(element5.GetAttribute(EncodedStrings.Get(60528)));
                            effect = sequence.ConvertToAfterEffect(effect, MsoAnimAfterEffect.msoAnimAfterEffectDim, color, PpColorSchemeIndex.ppNotSchemeColor);
                        }
                    }
                    else if ((effect3 != MsoAnimAfterEffect.msoAnimAfterEffectNone) && (effect3 != MsoAnimAfterEffect.msoAnimAfterEffectMixed))
                    {
                        effect = sequence.ConvertToAfterEffect(effect, effect3, 0, PpColorSchemeIndex.ppNotSchemeColor);
                    }
                }
                // EffectInformation is read after all conversions so that it describes the final
                // effect.
                EffectInformation information = effect.EffectInformation;
                XmlElement element6 = element3.SelectSingleNode(EncodedStrings.Get(55090)) as XmlElement;
                if (element6 != null)
                {
                    EffectXmlHelper.Instance().ApplyColor(information.Dim, element6);
                }
                XmlElement element7 = element3.SelectSingleNode(EncodedStrings.Get(70372)) as XmlElement;
                // Sound is only touched when the stored type differs from the current one. A
                // stored file path is resolved by FilePathChecker, which may rewrite it, and is
                // imported only when the flag attribute, upper-cased, equals the expected value;
                // otherwise the sound type is set by name.
                if ((element7 != null) && (element7.HasAttribute(EncodedStrings.Get(65444)) && (information.SoundEffect.Type.ToString() != element7.GetAttribute(EncodedStrings.Get(65444)))))
                {
                    if (element7.HasAttribute(EncodedStrings.Get(58126)))
                    {
                        string str3 = element7.GetAttribute(EncodedStrings.Get(58126));
                        bool flag2 = element7.HasAttribute(EncodedStrings.Get(70398)) && (element7.GetAttribute(EncodedStrings.Get(70398)).ToUpper() == EncodedStrings.Get(57832));
                        if (FilePathChecker.TryResolve(ref str3))
                        {
                            if (flag2)
                            {
                                information.SoundEffect.ImportFromFile(str3);
                            }
                        }
                    }
                    else
                    {
                        information.SoundEffect.Type = (PpSoundEffectType) Enum.Parse(typeof(PpSoundEffectType), element7.GetAttribute(EncodedStrings.Get(65444)));
                    }
                }
                // Every effect element needs a parameters child. One carrying an id attribute is a
                // placeholder: it consumes the next value and is re-selected from the element
                // returned by ReplaceParameters.
                XmlElement parametersNode = element2.SelectSingleNode(EncodedStrings.Get(70414)) as XmlElement;
                if (parametersNode.HasAttribute(EncodedStrings.Get(59478)))
                {
                    if (num < parameterValues.Count && parameterValues[num] != "")
                    {
                        parametersNode = EffectXmlHelper.Instance().ReplaceParameters(parametersNode, parameterValues[num]);
                        parametersNode = parametersNode.SelectSingleNode(EncodedStrings.Get(70414)) as XmlElement;
                    }
                    num++;
                }
                // Each parameter is assigned only when it differs from the current value. One
                // failing assignment abandons the rest of this block, but colors, timing and
                // behaviors are still applied.
                EffectParameters effectParameters = effect.EffectParameters;
                try
                {
                    if (parametersNode.HasAttribute(EncodedStrings.Get(70440)))
                    {
                        float num2 = Convert.ToSingle(parametersNode.GetAttribute(EncodedStrings.Get(70440)));
                        if (num2 != effectParameters.Amount)
                        {
                            effectParameters.Amount = num2;
                        }
                    }
                    if (parametersNode.HasAttribute(EncodedStrings.Get(70456)) && (effectParameters.Direction.ToString() != parametersNode.GetAttribute(EncodedStrings.Get(70456))))
                    {
                        effectParameters.Direction = (MsoAnimDirection) Enum.Parse(typeof(MsoAnimDirection), parametersNode.GetAttribute(EncodedStrings.Get(70456)));
                    }
                    if (parametersNode.HasAttribute(EncodedStrings.Get(70478)) && (effectParameters.FontName != parametersNode.GetAttribute(EncodedStrings.Get(70478))))
                    {
                        effectParameters.FontName = parametersNode.GetAttribute(EncodedStrings.Get(70478));
                    }
                    if (parametersNode.HasAttribute(EncodedStrings.Get(70498)))
                    {
                        float single = Convert.ToSingle(parametersNode.GetAttribute(EncodedStrings.Get(70498)));
                        if (single != effectParameters.Size)
                        {
                            effectParameters.Size = single;
                        }
                    }
                    if (parametersNode.HasAttribute(EncodedStrings.Get(70510)) && (effectParameters.Relative.ToString() != parametersNode.GetAttribute(EncodedStrings.Get(70510))))
                    {
                        effectParameters.Relative = (MsoTriState) Enum.Parse(typeof(MsoTriState), parametersNode.GetAttribute(EncodedStrings.Get(70510)));
                    }
                }
                catch
                {
                }
                XmlElement element9 = parametersNode.SelectSingleNode(EncodedStrings.Get(55090)) as XmlElement;
                if (element9 != null)
                {
                    // Brightness is only set when OfficeFeatureCheck reports the feature as
                    // supported; RGB is set regardless. TryParse skips non-numeric values.
                    if (OfficeFeatureCheck.Instance().IsSupported(OfficeFeatureCheck.Feature.Relative))
                    {
                        float num3;
                        if (element9.HasAttribute(EncodedStrings.Get(70530)) && float.TryParse(element9.GetAttribute(EncodedStrings.Get(70530)), out num3) && (num3 != effectParameters.Color2.Brightness))
                        {
                            effectParameters.Color2.Brightness = num3;
                        }
                    }
                    int num4;
                    if (element9.HasAttribute(EncodedStrings.Get(70554)) && int.TryParse(element9.GetAttribute(EncodedStrings.Get(70554)), out num4) && (num4 != effectParameters.Color2.RGB))
                    {
                        effectParameters.Color2.RGB = num4;
                    }
                }
                // Timing and then behaviors are copied from their own child elements.
                // ApplyBehaviors receives the cursor by reference, so placeholders inside
                // behaviors continue the same run of values.
                Timing timing = effect.Timing;
                XmlElement timingNode = element2.SelectSingleNode(EncodedStrings.Get(70170)) as XmlElement;
                EffectXmlHelper.Instance().ApplyTiming(timing, timingNode);
                AnimationBehaviors behaviors = effect.Behaviors;
                XmlElement behaviorsNode = element2.SelectSingleNode(EncodedStrings.Get(70564)) as XmlElement;
                EffectXmlHelper.Instance().ApplyBehaviors(ref num, parameterValues, behaviors, behaviorsNode);
            }
            // Success only means that every element was processed without an exception.
            return HRESULT.S_OK;
        }
        /// <summary>
        /// Creates the instance on first use of the type. An exception thrown here surfaces as a
        /// TypeInitializationException.
        /// </summary>
        static AnimationStore()
        {
            instance = new AnimationStore();
        }
        /// <summary>
        /// Mutable holder for one saved entry's replay settings, filled by LoadEffect and read by
        /// ApplyEffectToShape.
        /// </summary>
        internal class EffectSettings
        {
            /// <summary>
            /// Name relative to the effect folder; an empty value means there is no saved file to
            /// replay.
            /// </summary>
            public string FileName;
            public string Label;
            public MsoAnimEffect Effect;
            public EffectTypeClassType EffectClass;
            public bool IsInteractive;
            public bool StartsOnPageClick;
            public string GroupName;
            public int GroupIndex;
            /// <summary>
            /// Maps a group key to its '-'-separated parameter values; GroupIndex chooses an entry
            /// by enumeration order.
            /// </summary>
            public Dictionary<string, string> GroupItems;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public EffectSettings(MsoAnimEffect effect, EffectTypeClassType effectClass, bool startsOnPageClick, bool isInteractive, string fileName)
            {
                this.FileName = "";
                this.Label = EncodedStrings.Get(70586);
                this.GroupName = EncodedStrings.Get(70608);
                this.GroupItems = new Dictionary<string, string>();
                this.Effect = effect;
                this.EffectClass = effectClass;
                this.StartsOnPageClick = startsOnPageClick;
                this.IsInteractive = isInteractive;
                this.FileName = fileName;
            }
        }
    }
}
