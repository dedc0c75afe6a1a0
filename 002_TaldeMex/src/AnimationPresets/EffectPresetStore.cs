/*
 * Keeps a file of animation effect presets whose path and working folder come from two values
 * under the current user's registry key, and applies those presets to PowerPoint shapes. On load,
 * each stored element becomes a PageEntry paired with an EffectSettings object, and its id is
 * indexed under its category. Each write path reloads the file, appends or edits elements, saves
 * it and then calls InvalidateSection for the shapes section. Effects captured from a slide are
 * exported as files into the working directory and referenced by file name from their element.
 * Archive export, import and deletion all locate files through that same name. Applying a preset
 * either adds a built-in effect or replays the exported file, then restores the recorded text
 * layout and sets a name prefix on the shape.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Ionic.Zip;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace AnimationPresets
{
    /// <summary>
    /// Process-wide singleton built by the static constructor; callers reach it through
    /// GetInstance.
    /// </summary>
    class EffectPresetStore : Office.ShapeXml.Base.AnimationStoreBase
    {
		/// <summary>
		/// Folder holding the exported effect files; ApplyAnimationEffects and ApplyEffectToShape
		/// append file names to it by plain concatenation, so it must already end with a path
		/// separator.
		/// </summary>
		private string workingDirectory;
        private static EffectPresetStore instance;
		public static EffectPresetStore GetInstance()
		{
			return instance;
		}
		/// <summary>
		/// Reads both registry values before anything else, because the directory creation and
		/// every later load and save depend on them.
		/// </summary>
		private EffectPresetStore()
		{
			RegistryAccess.RegistryHelper registry = RegistryAccess.RegistryHelper.GetInstance();

			FilePath = registry.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(73550));

			workingDirectory = registry.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(84774));

			// Folder creation failures are swallowed so the singleton can still be built; later
			// file operations then fail on their own.
			try
			{
				SyvoMex.PathHelper.DirectoryCreate(workingDirectory);
			}
			catch (Exception)
			{
			}
			// Creates the folder that holds the store file itself, taken from the file path's
			// parent directory.
			try
			{
				FileInfo fileInfo = new FileInfo(FilePath);

				SyvoMex.PathHelper.DirectoryCreate(fileInfo.Directory.FullName);
			}
			catch (Exception)
			{
			}

			// These names and XPaths configure the base class for this store's XML layout;
			// ShapesXPath selects the parent node that new preset elements are appended to.
			RootElementName = Resources3.StringTable.GetString2(84800);

			GroupsXPath = Resources3.StringTable.GetString2(84820);

			GroupsElementName = Resources3.StringTable.GetString2(82902);

			GroupElementName = Resources3.StringTable.GetString2(73708);

			ShapesXPath = Resources3.StringTable.GetString2(84856);

			ShapesElementName = Resources3.StringTable.GetString2(82958);

			SpareText = Resources3.StringTable.GetString2(79556);
		}
		/// <summary>
		/// Deletes the effect file referenced by an element that is being removed; an element
		/// without the file attribute resolves to the working directory combined with an empty
		/// name.
		/// </summary>
		protected override void OnShapeRemoving(XmlElement element)
		{
			string filePath = SlideAnimation.SlideAnimator.CombinePath(workingDirectory, element.HasAttribute(Resources3.StringTable.GetString2(38350)) ? element.GetAttribute(Resources3.StringTable.GetString2(38350)) : "");
			try
			{
				if (File.Exists(filePath))
				{
					File.Delete(filePath);
				}
			}
			catch (Exception)
			{
			}
			// If the delete failed, for example because the file is locked, the path is handed to
			// AnimationTempLog instead.
			if (File.Exists(filePath))
			{
				AnimationTempFiles.AnimationTempLog.GetInstance().AddEntry(filePath);
			}
		}


		/// <summary>
		/// Rebuilds one preset from its element; any exception discards the whole entry, so a
		/// missing or unparsable required attribute skips it rather than loading it half-filled.
		/// </summary>
		protected override void OnShapeLoaded(XmlNode node)
		{
			try
			{
				XmlElement xmlElement = (XmlElement)node;

				ItemModels.PageEntry entry = new ItemModels.PageEntry();

				entry.Id = xmlElement.GetAttribute(Resources3.StringTable.GetString2(65014));


				if (xmlElement.HasAttribute(Resources3.StringTable.GetString2(73288)))
				{

					entry.Description = xmlElement.GetAttribute(Resources3.StringTable.GetString2(73288));

				}


				if (xmlElement.HasAttribute(Resources3.StringTable.GetString2(73300)))
				{

					entry.Comment = xmlElement.GetAttribute(Resources3.StringTable.GetString2(73300));

				}


				entry.Title = xmlElement.GetAttribute(Resources3.StringTable.GetString2(73210));

				entry.Source = xmlElement.GetAttribute(Resources3.StringTable.GetString2(38350));

				entry.Category = xmlElement.GetAttribute(Resources3.StringTable.GetString2(73248));

				// GetAttribute returns an empty string for a missing attribute, and Enum.Parse
				// throws on it, so the effect id and effect type attributes are required.
				MsoAnimEffect effectId = (MsoAnimEffect)System.Enum.Parse(typeof(MsoAnimEffect), xmlElement.GetAttribute(Resources3.StringTable.GetString2(82972)));

				SyvoMex.EffectTypeClassType effectType = (SyvoMex.EffectTypeClassType)System.Enum.Parse(typeof(SyvoMex.EffectTypeClassType), xmlElement.GetAttribute(Resources3.StringTable.GetString2(83004)));


				// HasFile reflects only whether the file attribute exists, and FileName takes the
				// same value as entry.Source.
				EffectPresetStore.EffectSettings settings = new EffectPresetStore.EffectSettings(effectId, effectType, System.Convert.ToBoolean(xmlElement.GetAttribute(Resources3.StringTable.GetString2(83026))), xmlElement.HasAttribute(Resources3.StringTable.GetString2(38350)), entry.Source);

				// The first child carries the optional text settings; absent attributes keep the
				// EffectSettings defaults, and a first child that is not an element makes the cast
				// throw, which drops the entry.
				XmlElement xmlElement2 = (XmlElement)xmlElement.FirstChild;

				if (xmlElement2 != null)
				{

					if (xmlElement2.HasAttribute(Resources3.StringTable.GetString2(83626)))
					{

						settings.TextUnitEffect = (Microsoft.Office.Interop.PowerPoint.MsoAnimTextUnitEffect)System.Enum.Parse(typeof(Microsoft.Office.Interop.PowerPoint.MsoAnimTextUnitEffect), xmlElement2.GetAttribute(Resources3.StringTable.GetString2(83626)));

					}


					if (xmlElement2.HasAttribute(Resources3.StringTable.GetString2(84890)))
					{

						settings.WarpFormat = (MsoWarpFormat)System.Enum.Parse(typeof(MsoWarpFormat), xmlElement2.GetAttribute(Resources3.StringTable.GetString2(84890)));

					}


					if (xmlElement2.HasAttribute(Resources3.StringTable.GetString2(84914)))
					{

						settings.PathFormat = (Microsoft.Office.Core.MsoPathFormat)System.Enum.Parse(typeof(MsoPathFormat), xmlElement2.GetAttribute(Resources3.StringTable.GetString2(84914)));

					}


					if (xmlElement2.HasAttribute(Resources3.StringTable.GetString2(84938)))
					{

						settings.SpaceWithin = System.Convert.ToSingle(xmlElement2.GetAttribute(Resources3.StringTable.GetString2(84938)));

					}


					if (xmlElement2.HasAttribute(Resources3.StringTable.GetString2(84964)))
					{

						settings.FontSpacing = System.Convert.ToSingle(xmlElement2.GetAttribute(Resources3.StringTable.GetString2(84964)));

					}


					if (xmlElement2.HasAttribute(Resources3.StringTable.GetString2(83050)))
					{

						settings.CharacterDelay = System.Convert.ToSingle(xmlElement2.GetAttribute(Resources3.StringTable.GetString2(83050)));

					}

				}

				// Links the settings and the entry in both directions so either can be reached
				// from the other.
				settings.DisplayName = entry.Title;

				settings.GroupName = entry.Category;

				settings.PresetKey = entry.Id;

				entry.Extra = settings;

				settings.Entry = entry;

				// The timing attribute is stored as an integer flag set; entries without it keep
				// their default Schedule.
				if (xmlElement.HasAttribute(Resources3.StringTable.GetString2(73222)))
				{

					Office.ShapeXml.Base.AnimationStoreBase.EffectTiming timing = new Office.ShapeXml.Base.AnimationStoreBase.EffectTiming();

					timing.Flags = System.Convert.ToInt32(xmlElement.GetAttribute(Resources3.StringTable.GetString2(73222)));

					entry.Schedule = timing;

				}


				if (xmlElement.HasAttribute(Resources3.StringTable.GetString2(73262)))
				{

					entry.Icon = xmlElement.GetAttribute(Resources3.StringTable.GetString2(73262));

				}


				// The entry is added to Shapes even when its id already exists, but the category
				// index below keeps each id once per category.
				Shapes.Add(entry);

				if (!GroupShapeIds.ContainsKey(entry.Category))
				{

					GroupShapeIds.Add(entry.Category, new List<string>());

				}


				if (GroupShapeIds[entry.Category].IndexOf(entry.Id) == -1)
				{

					GroupShapeIds[entry.Category].Add(entry.Id);

				}

			}
			catch
			{
			}

		}
		/// <summary>
		/// Appends one preset element per effect and returns S_OK once the file is saved; an effect
		/// whose processing throws is skipped while the others are still written.
		/// </summary>
		public override SyvoMex.HRESULT ApplyAnimationEffects(Dictionary<Effect, Animation.Effects.AnimationEffectInfo> effects, string category)
		{
			XmlDom.EncryptedXmlDocument xmlDocument = new XmlDom.EncryptedXmlDocument();

			xmlDocument.Load(FilePath);

			if (xmlDocument != null)
			{
				XmlNode xmlNode = xmlDocument.SelectSingleNode(ShapesXPath);

				// Character delays, keyed per shape by effect position, are read once per shape
				// and reused for every effect on that shape.
				Dictionary<Shape, Dictionary<int, object>> charDelaysByShape = new Dictionary<Shape, Dictionary<int, object>>();

				// Each shape's effect list is likewise cached; its order supplies the keys into
				// the delay dictionary above.
				Dictionary<Shape, List<Effect>> effectsByShape = new Dictionary<Shape, List<Effect>>();

				foreach (KeyValuePair<Effect, Animation.Effects.AnimationEffectInfo> item in effects)
				{
					try
					{
						XmlElement xmlElement = xmlDocument.CreateElement(SpareText);

						// The current tick count serves as both the entry id and the base of the
						// exported file name.
						string entryId = DateTime.Now.Ticks.ToString();

						xmlElement.SetAttribute(Resources3.StringTable.GetString2(65014), entryId);

						xmlElement.SetAttribute(Resources3.StringTable.GetString2(73210), item.Value.Caption);

						xmlElement.SetAttribute(Resources3.StringTable.GetString2(82972), item.Value.Effect.ToString());

						xmlElement.SetAttribute(Resources3.StringTable.GetString2(83004), AnimationTools2.AnimationHelper.GetEffectClass(item.Key).ToString());

						xmlElement.SetAttribute(Resources3.StringTable.GetString2(83026), item.Value.IsOnClick.ToString());

						xmlElement.SetAttribute(Resources3.StringTable.GetString2(73248), category);

						// Export failures are swallowed, so whether the file exists afterwards
						// decides if the element gets a file reference.
						string filePath = workingDirectory + entryId + Resources3.StringTable.GetString2(60256);

						try
						{
							SyvoMex.PathHelper.DirectoryCreate(workingDirectory);

							AnimationImport.AnimationXmlReader.GetInstance().ExportEffect(filePath, item.Key);
						}
						catch
						{
						}

						// Without the file attribute, ApplyEffectToShape falls back to adding a
						// built-in effect by id.
						if (File.Exists(filePath))
						{
							xmlElement.SetAttribute(Resources3.StringTable.GetString2(38350), entryId + Resources3.StringTable.GetString2(60256));
						}

						XmlElement xmlElement2 = xmlDocument.CreateElement(Resources3.StringTable.GetString2(84982));

						try
						{

							Effect key = item.Key;

							Shape shape = key.Shape;

							// Text settings are recorded only for shapes with editable text, and
							// line spacing, font spacing, warp and path are recorded only for
							// by-word or by-character effects.
							if (ShapeArrangement.ShapeArranger.GetInstance().HasEditableText(shape))
							{

								xmlElement2.SetAttribute(Resources3.StringTable.GetString2(83626), key.EffectInformation.TextUnitEffect.ToString());

								if (key.EffectInformation.TextUnitEffect == Microsoft.Office.Interop.PowerPoint.MsoAnimTextUnitEffect.msoAnimTextUnitEffectByWord || key.EffectInformation.TextUnitEffect == Microsoft.Office.Interop.PowerPoint.MsoAnimTextUnitEffect.msoAnimTextUnitEffectByCharacter)
								{

									float SpaceWithin = shape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin;

									string spaceWithinText = SpaceWithin.ToString();

									xmlElement2.SetAttribute(Resources3.StringTable.GetString2(84938), spaceWithinText);

									string spacingText = shape.TextFrame2.TextRange.Font.Spacing.ToString();

									xmlElement2.SetAttribute(Resources3.StringTable.GetString2(84964), spacingText);

									string warpText = shape.TextFrame2.WarpFormat.ToString();

									xmlElement2.SetAttribute(Resources3.StringTable.GetString2(84890), warpText);

									string pathText = shape.TextFrame2.PathFormat.ToString();

									xmlElement2.SetAttribute(Resources3.StringTable.GetString2(84914), pathText);

									// Null checks are not needed here; a failed lookup throws a
									// SystemException, and the catch below swallows it.
									if (!charDelaysByShape.ContainsKey(shape))
									{

										Dictionary<int, object> charDelays = new Dictionary<int, object>();

										charDelays = (Dictionary<int, object>)Animation2.AnimationCopier.GetInstance().CopyAnimationFromClipboard(Animation2.AnimationCopier.AnimationProperty.AnimCharSepDur, shape);

										charDelaysByShape.Add(shape, charDelays);
									}

									if (!effectsByShape.ContainsKey(shape))
									{

										effectsByShape.Add(shape, PowerPointTools2.PowerPointHelpers.GetAllEffects(shape));
									}



									int index = item.Key.Index;

									// The delay is stored only when the effect is found in the
									// shape's list and a delay exists under its position. For
									// example, an effect at position 2 uses the value under key 2.
									if (effectsByShape[shape].Count != 0 && effectsByShape[shape].IndexOf(item.Key) != -1 && charDelaysByShape[shape].Values.Count != 0 && charDelaysByShape[shape].ContainsKey(effectsByShape[shape].IndexOf(key)))
									{

										float value = System.Convert.ToSingle(charDelaysByShape[shape][effectsByShape[shape].IndexOf(key)]);

										xmlElement2.SetAttribute(Resources3.StringTable.GetString2(83050), value.ToString());
									}

								}

							}

						}
						catch (SystemException)
						{
						}

						// The settings child is always appended, even when empty, so OnShapeLoaded
						// finds an element as the first child.
						xmlElement.AppendChild(xmlElement2);

						xmlNode.AppendChild(xmlElement);
					}
					catch
					{
					}
				}

				// The whole file is rewritten once after the loop, not after each effect.
				xmlDocument.Save(FilePath);

				InvalidateSection(Office.ShapeXml.Base.AnimationStoreBase.StoreSection.Shapes);

				return SyvoMex.HRESULT.S_OK;
			}
			return SyvoMex.HRESULT.S_FAILED;
		}
		/// <summary>
		/// Writes a single entry with no text settings child; entry.Extra must hold an
		/// EffectSettings, or the cast throws out of this method.
		/// </summary>
		public SyvoMex.HRESULT AddEffectEntry(ItemModels.PageEntry entry)
		{
			XmlDom.EncryptedXmlDocument xmlDocument = new XmlDom.EncryptedXmlDocument();

			xmlDocument.Load(FilePath);
			if (xmlDocument != null)
			{
				XmlNode xmlNode = xmlDocument.SelectSingleNode(ShapesXPath);

				XmlElement xmlElement = xmlDocument.CreateElement(SpareText);

				xmlElement.SetAttribute(Resources3.StringTable.GetString2(65014), entry.Id);

				xmlElement.SetAttribute(Resources3.StringTable.GetString2(73210), entry.Title);

				xmlElement.SetAttribute(Resources3.StringTable.GetString2(35044), entry.Subtitle);

				xmlElement.SetAttribute(Resources3.StringTable.GetString2(73248), entry.Category);

				xmlElement.SetAttribute(Resources3.StringTable.GetString2(38350), entry.Source);

				// IsStandalone is written to the attribute that OnShapeLoaded reads back as the
				// standalone flag.
				EffectPresetStore.EffectSettings settings = (EffectPresetStore.EffectSettings)entry.Extra;

				xmlElement.SetAttribute(Resources3.StringTable.GetString2(82972), settings.EffectId.ToString());

				xmlElement.SetAttribute(Resources3.StringTable.GetString2(83004), settings.EffectType.ToString());

				xmlElement.SetAttribute(Resources3.StringTable.GetString2(83026), settings.IsStandalone.ToString());

				xmlNode.AppendChild(xmlElement);

				xmlDocument.Save(FilePath);

				InvalidateSection(Office.ShapeXml.Base.AnimationStoreBase.StoreSection.Shapes);
				return SyvoMex.HRESULT.S_OK;
			}
			return SyvoMex.HRESULT.S_FAILED;
		}
		/// <summary>
		/// Puts the element's effect file, and its subtitle file if one is named, into their
		/// folders in the zip, creating each folder entry once.
		/// </summary>
		protected override void AddShapeToArchive(XmlElement element, ZipFile archive)
		{
			string effectFolder = Resources3.StringTable.GetString2(83098);
			if (!archive.ContainsEntry(effectFolder))
			{
				archive.AddDirectoryByName(effectFolder);
			}
			// The effect file is resolved the same way as in OnShapeRemoving; a missing file is
			// skipped silently.
			string filePath = SlideAnimation.SlideAnimator.CombinePath(workingDirectory, element.HasAttribute(Resources3.StringTable.GetString2(38350)) ? element.GetAttribute(Resources3.StringTable.GetString2(38350)) : "");
			if (File.Exists(filePath))
			{
				archive.AddFile(filePath, effectFolder);
			}
			if (element.HasAttribute(Resources3.StringTable.GetString2(35044)))
			{
				string subtitleFolder = Resources3.StringTable.GetString2(73906);
				if (!archive.ContainsEntry(subtitleFolder))
				{
					archive.AddDirectoryByName(subtitleFolder);
				}
				// Subtitle files live in a subfolder of the working directory, mirroring the
				// folder used in ImportShapeFile.
				string subtitlePath = SlideAnimation.SlideAnimator.CombinePath(workingDirectory + Resources3.StringTable.GetString2(73922), element.HasAttribute(Resources3.StringTable.GetString2(35044)) ? element.GetAttribute(Resources3.StringTable.GetString2(35044)) : "");
				if (File.Exists(subtitlePath))
				{
					archive.AddFile(subtitlePath, subtitleFolder);
				}
			}
		}
		/// <summary>
		/// Copies the effect file and the subtitle file from the extracted archive into the working
		/// folders; the result reflects only the effect file copy.
		/// </summary>
		protected override SyvoMex.HRESULT ImportShapeFile(ref XmlElement element, string sourceDirectory, string archivePath, int mode = 0)
		{
			SyvoMex.HRESULT result = CopyReferencedFile(ref element, sourceDirectory, archivePath + Resources3.StringTable.GetString2(83114), workingDirectory, Resources3.StringTable.GetString2(38350), mode);

			// The subtitle copy result is discarded, so a failed subtitle copy does not change the
			// returned HRESULT.
			CopyReferencedFile(ref element, sourceDirectory, archivePath + Resources3.StringTable.GetString2(73922), workingDirectory + Resources3.StringTable.GetString2(73922), Resources3.StringTable.GetString2(35044), mode);

			return result;
		}
		/// <summary>
		/// Rewrites only the standalone flag of the element whose id matches, saving at the first
		/// match and stopping there.
		/// </summary>
		public void SetEntryVisibility(string id, EffectPresetStore.EffectSettings settings)
		{
			XmlDom.EncryptedXmlDocument xmlDocument = new XmlDom.EncryptedXmlDocument();

			xmlDocument.Load(FilePath);

			if (xmlDocument != null)
			{
				XmlNode xmlNode = xmlDocument.SelectSingleNode(ShapesXPath);

				// An unmatched id leaves the file unsaved.
				foreach (XmlElement item in xmlNode.ChildNodes)
				{

					if (item.GetAttribute(Resources3.StringTable.GetString2(65014)) == id)
					{

						item.SetAttribute(Resources3.StringTable.GetString2(83026), settings.IsStandalone.ToString());

						xmlDocument.Save(FilePath);

						break;
					}
				}
			}

			// The section is invalidated whether or not an element matched.
			InvalidateSection(Office.ShapeXml.Base.AnimationStoreBase.StoreSection.Shapes);
		}
		public string GetWorkingDirectory()
		{
			return workingDirectory;
		}
		/// <summary>
		/// Adds the preset's animation to one shape, then sets the shape's name prefix from the
		/// group, the entry icon or a default, in that order.
		/// </summary>
		public void ApplyEffectToShape(EffectPresetStore.EffectSettings settings, Shape shape)
		{
			// Standalone presets and presets with no exported file get a built-in effect on page
			// click, appended to the end of the main sequence (index -1).
			if (settings.IsStandalone || settings.FileName == "")
			{
				PowerPointTools2.PowerPointHelpers.GetShapeTimeLine(shape).MainSequence.AddEffect(shape, settings.EffectId, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
			}
			else
			{
				// Concatenates the file name onto the working directory, so it relies on the
				// trailing separator noted on the field.
				string filePath = GetInstance().GetWorkingDirectory() + settings.FileName;
				Effect effect = null;
				AnimationImport.AnimationXmlReader.GetInstance().AddEffectFromFile(filePath, shape, ref effect, null);
				// The block runs only when an effect was added and the preset is by-word or
				// by-character.
				if (effect != null && (settings.TextUnitEffect == Microsoft.Office.Interop.PowerPoint.MsoAnimTextUnitEffect.msoAnimTextUnitEffectByWord || settings.TextUnitEffect == Microsoft.Office.Interop.PowerPoint.MsoAnimTextUnitEffect.msoAnimTextUnitEffectByCharacter))
				{
					try
					{
						float delay = settings.CharacterDelay;
						// 10 is the EffectSettings default, so the delay is copied onto the new
						// effect only when a value was stored.
						if (delay != 10f)
						{
							Animation2.AnimationCopier.GetInstance().CopyEffectAnimation(Animation2.AnimationCopier.AnimationProperty.AnimCharSepDur, shape, effect, delay);
						}
						try
						{
							try
							{
								// The Mixed values act as "not recorded" markers, and setting
								// fails are swallowed so the layout step below still runs.
								if (settings.PathFormat != MsoPathFormat.msoPathTypeMixed)
								{
									shape.TextFrame2.PathFormat = settings.PathFormat;
								}
								if (settings.WarpFormat != MsoWarpFormat.msoWarpFormatMixed)
								{
									shape.TextFrame2.WarpFormat = settings.WarpFormat;
									// An icon containing this marker overrides the stored warp
									// with msoWarpFormat37.
									if (settings.Entry.Icon.Contains(Resources3.StringTable.GetString2(84992)))
									{
										shape.TextFrame2.WarpFormat = MsoWarpFormat.msoWarpFormat37;
									}
								}
							}
							catch
							{
							}
							// Layout is restored only when the preset carries a warp other than
							// msoWarpFormat1 or a path other than none.
							if (settings.WarpFormat != MsoWarpFormat.msoWarpFormat1 || settings.PathFormat != MsoPathFormat.msoPathTypeNone)
							{
								// The aspect lock is saved and cleared so the width change below
								// does not also scale the height; it is put back afterwards.
								MsoTriState lockAspectRatio = shape.LockAspectRatio;
								shape.LockAspectRatio = MsoTriState.msoFalse;
								bool changed = false;
								if (shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin != MsoTriState.msoFalse)
								{
									changed = true;
									shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoFalse;
								}
								if (shape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin != settings.SpaceWithin)
								{
									changed = true;
									shape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = settings.SpaceWithin;
								}
								if (shape.TextFrame2.TextRange.ParagraphFormat.WordWrap != MsoTriState.msoTrue)
								{
									changed = true;
									shape.TextFrame2.TextRange.ParagraphFormat.WordWrap = MsoTriState.msoTrue;
								}
								if (shape.TextFrame2.TextRange.Font.Spacing != settings.FontSpacing)
								{
									changed = true;
									shape.TextFrame2.TextRange.Font.Spacing = settings.FontSpacing;
								}
								// Resizes only when at least one text property actually changed,
								// so repeated applies leave an unchanged shape alone.
								if (changed)
								{
									float left = shape.Left;
									float top = shape.Top;
									// Width shrinks by text length plus one; for example, a
									// 300-point shape holding "Hello" becomes 300 / 6 = 50 points
									// wide, and word wrap then reflows the text into the narrower
									// box.
									shape.Width = shape.Width / (shape.TextFrame2.TextRange.Text.Length + 1);
									shape.TextFrame2.WordWrap = MsoTriState.msoTrue;
									// Resizing can move the shape, so the saved position is
									// restored.
									shape.Top = top;
									shape.Left = left;
								}
								shape.LockAspectRatio = lockAspectRatio;
							}
						}
						catch
						{
						}
					}
					catch (SystemException)
					{
					}
				}
			}
			// A group whose value contains the marker string takes priority over the entry icon as
			// the name prefix.
			RecordModels.RecordItem group = GetGroupById(settings.GroupName);
			if (group != null && group.Value.Contains(Resources3.StringTable.GetString2(85000)))
			{
				ShapeArrangement.ShapeArranger.SetShapeNamePrefix(shape, Resources3.StringTable.GetString2(85000));
				return;
			}
			// Looks up the preset entry by its key to use its icon as the prefix; an entry with an
			// empty icon falls through to the default.
			ItemModels.PageEntry entry = GetShapeById(settings.PresetKey, false);
			if (entry != null && entry.Icon != "")
			{
				ShapeArrangement.ShapeArranger.SetShapeNamePrefix(shape, entry.Icon);
				return;
			}
			ShapeArrangement.ShapeArranger.SetShapeNamePrefix(shape, Resources3.StringTable.GetString2(75046));
		}
		/// <summary>
		/// Applies the preset to every selected shape; it does nothing without a selection or with
		/// null settings.
		/// </summary>
		public void ApplyEffect(EffectPresetStore.EffectSettings settings)
		{
			if (!PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
			{
				return;
			}
			if (settings != null)
			{
				try
				{
					// When Enabled is set, the current slide's effects are removed first, so the
					// preset replaces them rather than adding to them.
					if (Enabled)
					{
						SlideEffectRemoval.SlideEffectRemover.GetInstance().RemoveCurrentSlideEffects();
					}
					var application = App.Animation.Shared.AnimationStore.CurrentAnimation.Application;
					// An exception stops the loop silently, so shapes after a failing one receive
					// no effect.
					foreach (Shape item in PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange())
					{
						ApplyEffectToShape(settings, item);
					}
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// Creates the singleton before the class is first used, so GetInstance never returns null
		/// unless the constructor throws.
		/// </summary>
		static EffectPresetStore()
		{
			instance = new EffectPresetStore();
		}
		/// <summary>
		/// Settings of one preset as parsed from its element, shared with its PageEntry through
		/// Entry and Extra.
		/// </summary>
		internal class EffectSettings
		{

			public ItemModels.PageEntry Entry;

			/// <summary>
			/// Empty means no exported effect file; ApplyEffectToShape then adds a built-in effect.
			/// </summary>
			public string FileName = "";

			public string DisplayName = Resources3.StringTable.GetString2(84004);
			public Microsoft.Office.Interop.PowerPoint.MsoAnimEffect EffectId;
			public SyvoMex.EffectTypeClassType EffectType;
			public bool HasFile;
			public bool IsStandalone;
			/// <summary>
			/// Mixed means no text unit was recorded, so the text-layout steps in
			/// ApplyEffectToShape are skipped.
			/// </summary>
			public Microsoft.Office.Interop.PowerPoint.MsoAnimTextUnitEffect TextUnitEffect = Microsoft.Office.Interop.PowerPoint.MsoAnimTextUnitEffect.msoAnimTextUnitEffectMixed;
			/// <summary>
			/// Line spacing that ApplyEffectToShape restores; 1 applies when the attribute is
			/// absent.
			/// </summary>
			public float SpaceWithin = 1f;
			public float FontSpacing;
			public MsoWarpFormat WarpFormat;
			public MsoPathFormat PathFormat;
			/// <summary>
			/// 10 doubles as the "no recorded delay" marker checked in ApplyEffectToShape.
			/// </summary>
			public float CharacterDelay = 10f;
			public string PresetKey = "";
			public string GroupName = "";


			/// <summary>
			/// The argument order differs from the load call's labels only in name; isStandalone
			/// comes from the standalone attribute and hasFile from the presence of the file
			/// attribute.
			/// </summary>
			public EffectSettings(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect effectId, SyvoMex.EffectTypeClassType effectType, bool isStandalone, bool hasFile, string fileName)
			{
				EffectId = effectId;
				EffectType = effectType;
				IsStandalone = isStandalone;
				HasFile = hasFile;
				FileName = fileName;
			}
		}
	}

}
