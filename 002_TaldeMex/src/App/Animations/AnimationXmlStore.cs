/*
 * Keeps a per-user library of saved PowerPoint animation effects as an XML index file plus a
 * folder of exported effect files, both located from registry values read once when the singleton
 * is built. Saving exports each effect to a file named by a tick-count id and appends an element
 * describing it. Loading turns each element back into a PageEntry carrying an AnimationEffectInfo
 * and groups ids by category. Applying an entry either adds a built-in effect on page click or
 * replays the exported file onto a shape and reapplies stored text timing. Every write reloads the
 * index from disk, saves it, then invalidates the base class's Shapes section.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml;

using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Win32;

using SyvoMex;
using Ionic.Zip;
using Animation2;
using AnimationTools2;
using ShapeArrangement;
using XmlDom;
using Office.ShapeXml.Base;
using SlideAnimation;
using Animation.Effects;
using ItemModels;
using AnimationImport;
using AnimationTempFiles;
using PowerPointTools2;
using App.Animation.Shared;
using SlideEffectRemoval;
using RegistryAccess;
using Resources3;

namespace App.Animations
{
  internal class AnimationXmlStore : AnimationStoreBase
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    private AnimationXmlStore()
    {
      // Private so that only the static constructor creates an instance. Both paths are read from
      // the same current-user registry key under different value names.
      RegistryHelper registry = RegistryHelper.GetInstance();

      base.FilePath = registry.ReadString(Registry.CurrentUser, StringTable.GetString2(82688), StringTable.GetString2(73550));
      this.folderPath = registry.ReadString(Registry.CurrentUser, StringTable.GetString2(82688), StringTable.GetString2(75018));

      // Directory creation failures are swallowed here and below, so an invalid path does not stop
      // construction.
      try
      {
        PathHelper.DirectoryCreate(this.folderPath);
      }
      catch { }

      try
      {
        // The index file's directory is created separately because it need not be the effect
        // folder.
        FileInfo fileInfo = new FileInfo(base.FilePath);
        PathHelper.DirectoryCreate(fileInfo.Directory.FullName);
      }
      catch { }

      // These element names and XPaths are what the base class uses to find groups and shapes in
      // the index document.
      this.RootElementName = StringTable.GetString2(82834);
      this.GroupElementName = StringTable.GetString2(73708);
      this.GroupsXPath = StringTable.GetString2(82860);
      this.GroupsElementName = StringTable.GetString2(82902);
      this.ShapesXPath = StringTable.GetString2(82918);

      this.ShapesElementName = StringTable.GetString2(82958);
      this.SpareText = StringTable.GetString2(79556);
    }

        /// <summary>
        /// Other methods build file paths by appending names straight to this value, with no
        /// separator added.
        /// </summary>
        private string folderPath;

        private static AnimationXmlStore instance;

        /// <summary>
        /// Returns the single instance set by the static constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AnimationXmlStore Instance()
        {
            return AnimationXmlStore.instance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static AnimationXmlStore()
        {
            AnimationXmlStore.instance = new AnimationXmlStore();
        }

        /// <summary>
        /// Called once for each shape element read from the index. The whole body is wrapped in a
        /// try, so an element whose effect name, class or on-click flag fails to parse is skipped
        /// and never added to Shapes or GroupShapeIds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShapeLoaded(XmlNode node)
    {
      try
      {
        XmlElement xmlElement = node as XmlElement;
        PageEntry entry = new PageEntry();
        entry.Id = xmlElement.GetAttribute(StringTable.GetString2(65014));

        if(xmlElement.HasAttribute(StringTable.GetString2(73288)))
        {
          entry.Description = xmlElement.GetAttribute(StringTable.GetString2(73288));
        }

        if(xmlElement.HasAttribute(StringTable.GetString2(73300)))
        {
          entry.Comment = xmlElement.GetAttribute(StringTable.GetString2(73300));
        }

        // GetAttribute returns an empty string for a missing attribute, so these three fields are
        // never null.
        entry.Title = xmlElement.GetAttribute(StringTable.GetString2(73210));
        entry.Source = xmlElement.GetAttribute(StringTable.GetString2(38350));
        entry.Category = xmlElement.GetAttribute(StringTable.GetString2(73248));

        // The on-click value is parsed with Convert.ToBoolean, which accepts the "True"/"False"
        // text written by bool.ToString in the save methods. The second-to-last argument records
        // only whether a source attribute exists, not whether the file does.
        AnimationEffectInfo effectInfo = new AnimationEffectInfo((MsoAnimEffect)Enum.Parse(typeof(MsoAnimEffect), xmlElement.GetAttribute(StringTable.GetString2(82972))), (EffectTypeClassType)Enum.Parse(typeof(EffectTypeClassType), xmlElement.GetAttribute(StringTable.GetString2(83004))), Convert.ToBoolean(xmlElement.GetAttribute(StringTable.GetString2(83026))), xmlElement.HasAttribute(StringTable.GetString2(38350)), entry.Source);
        effectInfo.Caption = entry.Title;
        // Notes carries the entry id, which ApplyEffect later uses to look the entry up again for
        // its icon.
        effectInfo.Notes = entry.Id;
        effectInfo.Comment = entry.Category;

        // Only the first child, and only if it is an element, is read for text timing values. A
        // parse failure there is ignored, so the entry still loads, just without those values.
        if(xmlElement.HasChildNodes)
        {
          XmlElement xmlElement2 = xmlElement.FirstChild as XmlElement;
          if(xmlElement2 != null)
          {
            try
            {
              if(xmlElement2.HasAttribute(StringTable.GetString2(83050)))
              {
                effectInfo.StepIndex = Convert.ToSingle(xmlElement2.GetAttribute(StringTable.GetString2(83050)));
              }

              if(xmlElement2.HasAttribute(StringTable.GetString2(83072)))
              {
                effectInfo.LevelIndex = Convert.ToInt32(xmlElement2.GetAttribute(StringTable.GetString2(83072)));
              }
            }
            catch
            {
            }
          }
        }

        entry.Extra = effectInfo;

        if(xmlElement.HasAttribute(StringTable.GetString2(73222)))
        {
          AnimationStoreBase.EffectTiming timing = new AnimationStoreBase.EffectTiming();
          timing.Flags = Convert.ToInt32(xmlElement.GetAttribute(StringTable.GetString2(73222)));
          entry.Schedule = timing;
        }

        if(xmlElement.HasAttribute(StringTable.GetString2(73262)))
        {
          entry.Icon = xmlElement.GetAttribute(StringTable.GetString2(73262));
        }

        this.Shapes.Add(entry);

        // GroupShapeIds maps category to ids with no repeats. For example, two elements with id
        // "5" and category "A" give the list ["5"] once, while Shapes still receives both entries.
        if(!this.GroupShapeIds.ContainsKey(entry.Category))
        {
          this.GroupShapeIds.Add(entry.Category, new List<string>());
        }

        if(this.GroupShapeIds[entry.Category].IndexOf(entry.Id) == -1)
        {
          this.GroupShapeIds[entry.Category].Add(entry.Id);
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Deletes the effect file named by the entry id plus a fixed suffix, the same form
    /// ApplyAnimationEffects writes. The existence check runs after the try so that a failed delete
    /// leaves the path recorded in AnimationTempLog.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] protected override void OnShapeRemoving(XmlElement node)
    {
      string attribute = node.GetAttribute(StringTable.GetString2(65014));
      string text = this.folderPath + attribute + StringTable.GetString2(60256);
      try
      {
        if(File.Exists(text))
        {
          File.Delete(text);
        }
      }
      catch
      {
      }

      if(File.Exists(text))
      {
        AnimationTempLog.GetInstance().AddEntry(text);
      }
    }

    /// <summary>
    /// The directory entry is added only when it is missing, so repeated calls for several shapes
    /// share one folder in the zip. A missing source attribute combines the folder with an empty
    /// string, and the File.Exists check then decides whether anything is added.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] protected override void AddShapeToArchive(XmlElement node, ZipFile zip)
    {
      string effectFolder = StringTable.GetString2(83098);
      if(!zip.ContainsEntry(effectFolder))
      {
        zip.AddDirectoryByName(effectFolder);
      }

      string filePath = SlideAnimator.CombinePath(this.folderPath, node.HasAttribute(StringTable.GetString2(38350)) ? node.GetAttribute(StringTable.GetString2(38350)) : "");
      if(File.Exists(filePath))
      {
        zip.AddFile(filePath, effectFolder);
      }

      // The second file is archived, in its own folder, only when the element names one.
      if(node.HasAttribute(StringTable.GetString2(35044)))
      {
        string extraFolder = StringTable.GetString2(73906);
        if(!zip.ContainsEntry(extraFolder))
        {
          zip.AddDirectoryByName(extraFolder);
        }

        filePath = SlideAnimator.CombinePath(this.folderPath, node.HasAttribute(StringTable.GetString2(35044)) ? node.GetAttribute(StringTable.GetString2(35044)) : "");
        if(File.Exists(filePath))
        {
          zip.AddFile(filePath, extraFolder);
        }
      }
    }

    /// <summary>
    /// Copies the source file from the container's subfolder into the effect folder and the extra
    /// file into a subfolder of the effect folder. Only the first copy's result is returned, so a
    /// failed extra-file copy does not change the outcome.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] protected override HRESULT ImportShapeFile(ref XmlElement elem, string rootPath, string container, int index = 0)
    {
      HRESULT hresult = this.CopyReferencedFile(ref elem, rootPath, container + StringTable.GetString2(83114), this.folderPath, StringTable.GetString2(38350), index);
      this.CopyReferencedFile(ref elem, rootPath, container + StringTable.GetString2(73922), this.folderPath + StringTable.GetString2(73922), StringTable.GetString2(35044), index);
      return hresult;
    }

        /// <summary>
        /// Returns true only for the three listed effects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsSpecialEffect(MsoAnimEffect effect)
        {
            if (effect == MsoAnimEffect.msoAnimEffectRandomEffects || effect == MsoAnimEffect.msoAnimEffectBlast || effect == MsoAnimEffect.msoAnimEffectThinLine)
            {
                return true;
            }
            return false;
        }

    /// <summary>
    /// Each pair is processed inside its own try, so a failure on one effect does not stop the
    /// others. Every new element gets a tick-count id and takes authorGUID as its category, which
    /// is also the key OnShapeLoaded groups by.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override HRESULT ApplyAnimationEffects(Dictionary<Effect, AnimationEffectInfo> dictionary_animation_Settings, string authorGUID)
    {
      EncryptedXmlDocument xmlDocument = new EncryptedXmlDocument();
      xmlDocument.Load(this.FilePath);

      if(xmlDocument != null)
      {
        XmlNode node = xmlDocument.SelectSingleNode(this.ShapesXPath);
        foreach(KeyValuePair<Effect, AnimationEffectInfo> keyValuePair in dictionary_animation_Settings)
        {
          try
          {
            XmlElement xmlElement = xmlDocument.CreateElement(this.SpareText);
            string entryId = DateTime.Now.Ticks.ToString();
            xmlElement.SetAttribute(StringTable.GetString2(65014), entryId);
            xmlElement.SetAttribute(StringTable.GetString2(73210), keyValuePair.Value.Caption);
            xmlElement.SetAttribute(StringTable.GetString2(82972), keyValuePair.Value.Effect.ToString());
            xmlElement.SetAttribute(StringTable.GetString2(83004), AnimationHelper.GetEffectClass(keyValuePair.Key).ToString());
            xmlElement.SetAttribute(StringTable.GetString2(83026), keyValuePair.Value.IsOnClick.ToString());
            xmlElement.SetAttribute(StringTable.GetString2(73248), authorGUID);

            // The file path uses the same id-plus-suffix form that OnShapeRemoving deletes.
            string effectFile = this.folderPath + entryId + StringTable.GetString2(60256);

            try
            {
              PathHelper.DirectoryCreate(this.folderPath);
              AnimationXmlReader.GetInstance().ExportEffect(effectFile, keyValuePair.Key);

              XmlElement timingNode = xmlDocument.CreateElement(StringTable.GetString2(77336));
              try
              {
                Effect effect = keyValuePair.Key;
                Shape shape = effect.Shape;
                // Text timing is captured only for shapes with editable text whose effect animates
                // by word or by character.
                if(ShapeArranger.GetInstance().HasEditableText(shape))
                {
                  if(effect.EffectInformation.TextUnitEffect == MsoAnimTextUnitEffect.msoAnimTextUnitEffectByWord || effect.EffectInformation.TextUnitEffect == MsoAnimTextUnitEffect.msoAnimTextUnitEffectByCharacter)
                  {
                    List<AnimationCopier.AnimationProperty> properties = new List<AnimationCopier.AnimationProperty>();
                    properties.Add(AnimationCopier.AnimationProperty.AnimCharSepDur);

                    properties.Add(AnimationCopier.AnimationProperty.AnimRepeatCount);

                    // The returned values are read back by each property's position in the
                    // properties list, so the two lists must stay in the same order.
                    List<object> values = (List<object>)AnimationCopier.GetInstance().PasteRepeatingAnimation(properties, effect.Shape, effect);

                    foreach(AnimationCopier.AnimationProperty property in properties)
                    {
                      if(property == AnimationCopier.AnimationProperty.AnimCharSepDur)
                      {
                        float charSeparation = (float)values[properties.IndexOf(property)];
                        // Character separation is stored only when it differs from 10. The timing
                        // child is appended only if it gained an attribute, which matches
                        // OnShapeLoaded reading just the first child.
                        if(charSeparation != 10f)
                        {
                          timingNode.SetAttribute(StringTable.GetString2(83050), charSeparation.ToString());
                        }
                      }
                      else if(property == AnimationCopier.AnimationProperty.AnimRepeatCount)
                      {
                        timingNode.SetAttribute(StringTable.GetString2(83072), values[properties.IndexOf(property)].ToString());
                      }
                    }

                    if(timingNode.HasAttributes)
                    {
                      xmlElement.AppendChild(timingNode);
                    }
                  }
                }
              }
              catch(SystemException)
              {
              }

              // The source attribute is written only if the export produced a file. An entry whose
              // export failed is still appended, but without a source, so on load its has-source
              // flag is false.
              if(File.Exists(effectFile))
              {
                xmlElement.SetAttribute(StringTable.GetString2(38350), entryId + StringTable.GetString2(60256));
              }
            }
            catch
            {
            }

            node.AppendChild(xmlElement);
          }
          catch
          {
          }
        }

        try
        {
          // The copier's working presentation is closed once, after all effects are processed, and
          // any failure is ignored so the index is still saved.
          AnimationCopier.GetInstance().CloseWorkingPresentation();
        }
        catch
        {
        }
        xmlDocument.Save(this.FilePath);

        // Invalidating after the save makes the base class reread the Shapes section from the
        // updated file.
        base.InvalidateSection(AnimationStoreBase.StoreSection.Shapes);
        return HRESULT.S_OK;
      }
      return HRESULT.S_FAILED;
    }

    /// <summary>
    /// Writes an existing PageEntry back as a new element. Extra must be an AnimationEffectInfo or
    /// the cast throws. Subtitle goes under the attribute that archiving treats as the extra file.
    /// No timing child is written, so StepIndex and LevelIndex are not kept.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public HRESULT AppendEffect(PageEntry _)
    {
      EncryptedXmlDocument xmlDocument = new EncryptedXmlDocument();
      xmlDocument.Load(this.FilePath);

      if(xmlDocument != null)
      {
        XmlNode node = xmlDocument.SelectSingleNode(this.ShapesXPath);

        XmlElement xmlElement = xmlDocument.CreateElement(this.SpareText);
        xmlElement.SetAttribute(StringTable.GetString2(65014), _.Id);
        xmlElement.SetAttribute(StringTable.GetString2(73210), _.Title);
        xmlElement.SetAttribute(StringTable.GetString2(35044), _.Subtitle);

        xmlElement.SetAttribute(StringTable.GetString2(73248), _.Category);
        xmlElement.SetAttribute(StringTable.GetString2(38350), _.Source);
        AnimationEffectInfo effectInfo = (AnimationEffectInfo)_.Extra;

        xmlElement.SetAttribute(StringTable.GetString2(82972), effectInfo.Effect.ToString());
        xmlElement.SetAttribute(StringTable.GetString2(83004), effectInfo.EffectType.ToString());
        xmlElement.SetAttribute(StringTable.GetString2(83026), effectInfo.IsOnClick.ToString());

        node.AppendChild(xmlElement);
        xmlDocument.Save(this.FilePath);

        base.InvalidateSection(AnimationStoreBase.StoreSection.Shapes);

        return HRESULT.S_OK;
      }
      return HRESULT.S_FAILED;
    }

    /// <summary>
    /// Only the first element with a matching id is changed. A null or empty name or slide leaves
    /// that attribute as it was. The file is saved only on a match, but the Shapes section is
    /// invalidated either way.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public virtual void UpdateShape(string _GUID, string _ShapeName, string _Slide, string _ShapeCrc, string _RecordingPath)
    {
      EncryptedXmlDocument xmlDocument = new EncryptedXmlDocument();
      xmlDocument.Load(this.FilePath);

      if(xmlDocument != null)
      {
        XmlNode node = xmlDocument.SelectSingleNode(this.ShapesXPath);
        if(node != null)
        {
          foreach(XmlElement xmlElement in node.ChildNodes)
          {
            if(xmlElement.GetAttribute(StringTable.GetString2(65014)) == _GUID)
            {
              if(!string.IsNullOrEmpty(_ShapeName))
              {
                xmlElement.SetAttribute(StringTable.GetString2(73210), _ShapeName);
              }

              if(!string.IsNullOrEmpty(_Slide))
              {
                xmlElement.SetAttribute(StringTable.GetString2(73248), _Slide);
              }

              xmlDocument.Save(this.FilePath);
              break;
            }
          }
        }
      }

      base.InvalidateSection(AnimationStoreBase.StoreSection.Shapes);
    }

    /// <summary>
    /// Rewrites only the on-click flag of the first element whose id matches, then invalidates the
    /// Shapes section even when nothing matched.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public void UpdateEntryFlag(string _GUID, AnimationEffectInfo _AnimGUID)
    {
      EncryptedXmlDocument xmlDocument = new EncryptedXmlDocument();
      xmlDocument.Load(this.FilePath);

      if(xmlDocument != null)
      {
        XmlNode node = xmlDocument.SelectSingleNode(this.ShapesXPath);
        if(node != null)
        {
          foreach(XmlElement xmlElement in node.ChildNodes)
          {
            if(xmlElement.GetAttribute(StringTable.GetString2(65014)) == _GUID)
            {
              xmlElement.SetAttribute(StringTable.GetString2(83026), _AnimGUID.IsOnClick.ToString());
              xmlDocument.Save(this.FilePath);

              break;
            }
          }
        }
      }

      base.InvalidateSection(AnimationStoreBase.StoreSection.Shapes);
    }

    /// <summary>
    /// ApplyEffect reaches this through Instance() to build the replay file path.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public string GetFolderPath()
    {
      return this.folderPath;
    }

    /// <summary>
    /// An on-click entry, or one with an empty AnimationName, gets its built-in effect added to the
    /// end of the slide's main sequence (index -1) with a page-click trigger. Otherwise the
    /// exported file is replayed and the created effect comes back through the ref argument.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public void ApplyEffect(AnimationEffectInfo _AnimGUID, Shape _Shape)
    {
      Slide slide = PowerPointHelpers.GetOwningSlide(_Shape);
      if(_AnimGUID.IsOnClick || _AnimGUID.AnimationName == "")
      {
        slide.TimeLine.MainSequence.AddEffect(_Shape, _AnimGUID.Effect, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
      }
      else
      {
        string text = AnimationXmlStore.Instance().GetFolderPath() + _AnimGUID.AnimationName;
        Effect effect = null;

        AnimationXmlReader.GetInstance().AddEffectFromFile(text, _Shape, ref effect, null);
        // If the reader leaves effect null, the property access throws and is caught, so the shape
        // simply keeps whatever the replay did.
        try
        {
          if(effect.EffectInformation.TextUnitEffect == MsoAnimTextUnitEffect.msoAnimTextUnitEffectByCharacter || effect.EffectInformation.TextUnitEffect == MsoAnimTextUnitEffect.msoAnimTextUnitEffectByWord)
          {
            Dictionary<AnimationCopier.AnimationProperty, object> dictionary = new Dictionary<AnimationCopier.AnimationProperty, object>();

            // Each stored value is passed on only when it differs from -1 or -2 respectively. The
            // copier is called only if at least one value remains.
            if(_AnimGUID.StepIndex != -1f)
            {
              dictionary.Add(AnimationCopier.AnimationProperty.AnimCharSepDur, _AnimGUID.StepIndex);
            }

            if(_AnimGUID.LevelIndex != -2f)
            {
              dictionary.Add(AnimationCopier.AnimationProperty.AnimRepeatCount, _AnimGUID.LevelIndex);
            }

            if(dictionary.Count > 0)
            {
              AnimationCopier.GetInstance().CopyEffectWithParameters(_Shape, effect, dictionary);
            }
          }
        }
        catch
        {
        }
      }

      // The shape name prefix comes from the entry's Icon when the entry is found by its id and
      // the Icon is non-empty. Otherwise a fixed prefix is used.
      PageEntry AnimationEffect_Details = this.GetShapeById(_AnimGUID.Notes, false);
      if(AnimationEffect_Details != null && AnimationEffect_Details.Icon != "")
      {
        ShapeArranger.SetShapeNamePrefix(_Shape, AnimationEffect_Details.Icon);
      }
      else
      {
        ShapeArranger.SetShapeNamePrefix(_Shape, StringTable.GetString2(75046));
      }
    }

    /// <summary>
    /// Returns at once when nothing is selected, and a null info does nothing. When Enabled, the
    /// current slide's existing effects are removed first, so the saved effect replaces them. An
    /// exception on any shape is swallowed and ends the loop, leaving the remaining selected shapes
    /// untouched.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public void ApplyToAllShapes(AnimationEffectInfo _animGUID)
    {
      if(!PowerPointHelpers.HasSelectedShapes(null))
      {
        return;
      }

      if(_animGUID != null)
      {
        try
        {
          if(this.Enabled)
          {
            SlideEffectRemover.GetInstance().RemoveCurrentSlideEffects();
          }

          Application application = AnimationStore.CurrentAnimation.Application;

          foreach(Shape shape in PowerPointHelpers.GetSelectedShapeRange())
          {
            this.ApplyEffect(_animGUID, shape);
          }
        }
        catch
        {
        }
      }
    }
  }
}
