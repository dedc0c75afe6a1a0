/*
 * Converts the animation effects of a PowerPoint slide into XML and reads single effects back.
 * ApplyToFile loads the XML either from a plain file or from an entry inside a password-protected
 * zip archive, passes it to ApplyToDocument and saves the changed document back to the same place.
 * ApplyToDocument, WriteEffect and ApplyShapeEffects each find or create one container element,
 * clear it, and then call WriteEffectElement for each effect they keep. Shapes are keyed either by
 * their index in a shape list or by an animation-group key plus an index. WriteEffectElement asks
 * AnimationCopier for values that the effect object does not expose, so every writer then closes
 * the copier's working presentation. UpdateShapeList keeps a caller's shape list in step when
 * shapes are replaced.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using Ionic.Zip;
using Ppt = Microsoft.Office.Interop.PowerPoint;
using XmlDom;
using System.Windows.Forms;
using System.Xml;

namespace AnimationImport
{
	using Office = Microsoft.Office.Core;
	internal partial class AnimationXmlReader
	{
		/// <summary>
		/// Returns the one shared instance made by the static Instance field; the private
		/// constructor below stops other code from creating more.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static AnimationXmlReader GetInstance()
		{
			return AnimationXmlReader.Instance;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private AnimationXmlReader()
		{
		}

		/// <summary>
		/// The slide comes from shapes[0], so shapes must not be empty even when slideT is given,
		/// or the indexer throws. An empty relativePath means filePath is the XML file itself;
		/// otherwise filePath is a zip archive and relativePath names the entry. If that entry is
		/// missing, the archive is left untouched.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ApplyToFile(string filePath, List<Ppt.Shape> shapes, Ppt.Slide slideT = null, bool forNewShapeUseRatio = true, bool animFrLyt = false, string relativePath = "")
		{
			Ppt.Slide slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(shapes[0]);
			if (slideT != null)
			{
				slide = slideT;
			}
			if (slide == null)
			{
				return;
			}
			if (relativePath != "")
			{
				using (ZipFile zipFile = new ZipFile(filePath))
				{
					zipFile.Password = Resources3.StringTable.GetString2(62334);
					zipFile.Encryption = EncryptionAlgorithm.WinZipAes256;
					if (zipFile.ContainsEntry(relativePath))
					{
						ZipEntry zipEntry = zipFile[relativePath];
						if (zipEntry == null)
						{
							return;
						}
						// Extract leaves the stream position at the end, so it has to be rewound
						// to 0 before Load, or Load would find no data.
						MemoryStream memoryStream = new MemoryStream();
						zipEntry.Extract(memoryStream);
						memoryStream.Flush();
						memoryStream.Seek(0L, SeekOrigin.Begin);
						EncryptedXmlDocument document = new EncryptedXmlDocument();
						// With no resolver, Load does not fetch external DTDs or entities that the
						// XML refers to.
						document.XmlResolver = null;
						document.Load(memoryStream);
						if (document != null)
						{
							this.ApplyToDocument(document, shapes, slideT, forNewShapeUseRatio, animFrLyt);
							// The updated XML goes into a second stream, which is rewound so
							// UpdateEntry reads it from the start; zipFile.Save then rewrites the
							// archive at filePath.
							MemoryStream memoryStream2 = new MemoryStream();
							document.Save(memoryStream2);
							memoryStream2.Flush();
							memoryStream2.Seek(0L, SeekOrigin.Begin);
							zipFile.UpdateEntry(relativePath, memoryStream2);
							zipFile.Save(filePath);
						}
					}
				}
			}
			else
			{
				EncryptedXmlDocument document = new EncryptedXmlDocument();
				document.XmlResolver = null;
				document.Load(filePath);
				if (document != null)
				{
					this.ApplyToDocument(document, shapes, slideT, forNewShapeUseRatio, animFrLyt);
					document.Save(filePath);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ApplyToDocument(EncryptedXmlDocument document, List<Ppt.Shape> shapes, Ppt.Slide slideT = null, bool forNewShapeUseRatio = true, bool animFrLyt = false)
		{
			Ppt.Slide slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(shapes[0]);
			if (slideT != null)
			{
				slide = slideT;
			}
			if (slide == null)
			{
				return;
			}
			// The container lives under document.FirstChild and is created there when it is
			// absent. RemoveAll then drops its children and attributes, so earlier effects are
			// replaced, not merged.
			XmlNode xmlNode = document.FirstChild.SelectSingleNode(Resources3.StringTable.GetString2(92676));
			if (xmlNode == null)
			{
				xmlNode = document.CreateElement(Resources3.StringTable.GetString2(92676));
				document.FirstChild.AppendChild(xmlNode);
			}
			xmlNode.RemoveAll();
			List<Ppt.Effect> effects = PowerPointTools2.PowerPointHelpers.GetSlideEffects(slide);
			foreach (Ppt.Effect effect in effects)
			{
				AnimationXmlReader.EffectShapeFinder finder = new AnimationXmlReader.EffectShapeFinder();
				finder.effect = effect;
				int shapeIndex;
				// Effects whose shape is not in the list are skipped. The shape key is the list
				// position: with shapes [A, B, C], an effect on C is written with key "2".
				if ((shapeIndex = shapes.FindIndex(new Predicate<Ppt.Shape>(finder.IsEffectShape))) != -1)
				{
					// Stays -1 for effects that are not triggered by a click, and also when the
					// trigger shape is not in the list; the value is written as the text "-1".
					int triggerIndex = -1;
					if (effect.Timing.TriggerType == Ppt.MsoAnimTriggerType.msoAnimTriggerOnShapeClick)
					{
						triggerIndex = shapes.FindIndex(new Predicate<Ppt.Shape>(finder.IsTriggerShape));
					}
					this.WriteEffectElement(effect, document, xmlNode, AnimationXmlReader.ShapeReferenceType.ShapeIndex, shapeIndex.ToString(), triggerIndex.ToString(), forNewShapeUseRatio, animFrLyt, false);
				}
			}
			// The copier's working presentation is closed once, after every effect is written. Any
			// exception from closing is ignored, so the caller still gets the filled document.
			try
			{
				Animation2.AnimationCopier.GetInstance().CloseWorkingPresentation();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Writes just one effect. A fixed string-table value stands in for both the shape key and
		/// the trigger key, and the existing container under parent is cleared first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteEffect(XmlDocument document, XmlElement parent, Ppt.Effect effect, bool forNewShapeUseRatio = true, bool animFrLyt = false)
		{
			XmlNode xmlNode = parent.SelectSingleNode(Resources3.StringTable.GetString2(92676));
			if (xmlNode == null)
			{
				xmlNode = document.CreateElement(Resources3.StringTable.GetString2(92676));
				parent.AppendChild(xmlNode);
			}
			xmlNode.RemoveAll();
			this.WriteEffectElement(effect, document, xmlNode, AnimationXmlReader.ShapeReferenceType.ShapeIndex, Resources3.StringTable.GetString2(78068), Resources3.StringTable.GetString2(78068), forNewShapeUseRatio, animFrLyt, false);
			try
			{
				Animation2.AnimationCopier.GetInstance().CloseWorkingPresentation();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returns S_FAILED when the container or the effect element is missing. Only the first
		/// effect element is passed to ImportEffect, and its result is returned unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SyvoMex.HRESULT ReadEffect(XmlElement element, Ppt.Shape shape, ref Ppt.Effect effect)
		{
			XmlNode xmlNode = element.SelectSingleNode(Resources3.StringTable.GetString2(92676));
			if (xmlNode == null)
			{
				return SyvoMex.HRESULT.S_FAILED;
			}
			XmlNode xmlNode2 = xmlNode.SelectSingleNode(Resources3.StringTable.GetString2(92698));
			if (xmlNode2 == null)
			{
				return SyvoMex.HRESULT.S_FAILED;
			}
			return this.ImportEffect((XmlElement)xmlNode2, shape, ref effect, null);
		}

		/// <summary>
		/// The slide is taken from the first group that has any shapes, and ForceSlide overrides
		/// it. Unlike ApplyToDocument, every effect on the slide is written, even when no group
		/// holds its shape; such an effect gets an empty key.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ApplyShapeEffects(string filePath, Dictionary<SlideAnimation.SlideAnimator.AnimationGroup, List<Ppt.Shape>> shapeGroups, Ppt.Slide ForceSlide = null, bool forNewShapeUseRatio = true)
		{
			if (shapeGroups.Count <= 0)
			{
				return;
			}
			Ppt.Slide slide = null;
			using (Dictionary<SlideAnimation.SlideAnimator.AnimationGroup, List<Ppt.Shape>>.Enumerator enumerator = shapeGroups.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<SlideAnimation.SlideAnimator.AnimationGroup, List<Ppt.Shape>> current = enumerator.Current;
					if (current.Value.Count > 0)
					{
						slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(current.Value[0]);
						break;
					}
				}
			}
			if (ForceSlide != null)
			{
				slide = ForceSlide;
			}
			// When every group is empty and ForceSlide is null, the method returns before the file
			// is even loaded.
			if (slide == null)
			{
				return;
			}
			EncryptedXmlDocument document = new EncryptedXmlDocument();
			document.XmlResolver = null;
			document.Load(filePath);
			if (document != null)
			{
				XmlNode xmlNode = document.FirstChild.SelectSingleNode(Resources3.StringTable.GetString2(92676));
				if (xmlNode == null)
				{
					xmlNode = document.CreateElement(Resources3.StringTable.GetString2(92676));
					document.FirstChild.AppendChild(xmlNode);
				}
				xmlNode.RemoveAll();
				foreach (Ppt.Effect effect in PowerPointTools2.PowerPointHelpers.GetSlideEffects(slide))
				{
					string effectKey = "";
					foreach (KeyValuePair<SlideAnimation.SlideAnimator.AnimationGroup, List<Ppt.Shape>> current2 in shapeGroups)
					{
						foreach (Ppt.Shape current3 in current2.Value)
						{
							// The first matching shape wins: the break leaves the inner loop and
							// the check below stops the outer one. The key is the group key, a
							// separator, then the shape's index in that group; for group G holding
							// [X, Y], an effect on Y gets G + separator + "1".
							if (ShapeArrangement.ShapeArranger.GetInstance().IsSameShape(current3, effect.Shape, false) && effectKey == "")
							{
								effectKey = current2.Key + Resources3.StringTable.GetString2(57982) + current2.Value.IndexOf(current3).ToString();
								break;
							}
						}
						if (effectKey != "")
						{
							break;
						}
					}
					string triggerKey = "";
					if (effect.Timing.TriggerType == Ppt.MsoAnimTriggerType.msoAnimTriggerOnShapeClick)
					{
						// Here only the inner loop breaks, but the triggerKey == "" guard keeps
						// the first match while the remaining groups are still scanned.
						using (Dictionary<SlideAnimation.SlideAnimator.AnimationGroup, List<Ppt.Shape>>.Enumerator enumerator = shapeGroups.GetEnumerator())
						{
							while (enumerator.MoveNext())
							{
								KeyValuePair<SlideAnimation.SlideAnimator.AnimationGroup, List<Ppt.Shape>> current4 = enumerator.Current;
								foreach (Ppt.Shape current5 in current4.Value)
								{
									if (ShapeArrangement.ShapeArranger.GetInstance().IsSameShape(current5, effect.Timing.TriggerShape, false) && triggerKey == "")
									{
										triggerKey = current4.Key + Resources3.StringTable.GetString2(57982) + current4.Value.IndexOf(current5).ToString();
										break;
									}
								}
							}
						}
					}
					// animFrLyt is always false on this path, so behaviors are always written.
					this.WriteEffectElement(effect, document, xmlNode, AnimationXmlReader.ShapeReferenceType.SolutionShape, effectKey, triggerKey, forNewShapeUseRatio, false, false);
				}
				try
				{
					Animation2.AnimationCopier.GetInstance().CloseWorkingPresentation();
				}
				catch
				{
				}
				// The document is saved only after the working presentation has been closed.
				document.Save(filePath);
			}
		}

		/// <summary>
		/// Builds one effect element with its attributes, then hands off to the writers for effect
		/// information, parameters, behaviors and timing, and adds optional text-unit and repeat
		/// children. The result is initialised to -1 and not changed below.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int WriteEffectElement(Ppt.Effect effect, XmlDocument document, XmlNode parent, AnimationXmlReader.ShapeReferenceType referenceType, string shapeKey, string triggerKey, bool forNewShapeUseRatio = true, bool animFrLyt = false, bool forChart = false)
		{
			string effectTypeName = "";
			// Reading EffectType can throw for some effects; the custom effect name is then
			// recorded in its place.
			try
			{
				effectTypeName = effect.EffectType.ToString();
			}
			catch
			{
				effectTypeName = Ppt.MsoAnimEffect.msoAnimEffectCustom.ToString();
			}
			XmlElement xmlElement = document.CreateElement(Resources3.StringTable.GetString2(92698));
			xmlElement.SetAttribute(Resources3.StringTable.GetString2(92714), shapeKey);
			xmlElement.SetAttribute(Resources3.StringTable.GetString2(92738), referenceType.ToString());
			xmlElement.SetAttribute(Resources3.StringTable.GetString2(68640), effectTypeName);
			xmlElement.SetAttribute(Resources3.StringTable.GetString2(92760), animFrLyt.ToString());
			xmlElement.SetAttribute(Resources3.StringTable.GetString2(68664), effect.Exit.ToString());
			// Paragraph and the two text-range properties are each guarded on their own, so one
			// failing read does not drop the others; a property that throws is simply left out.
			try
			{
				xmlElement.SetAttribute(Resources3.StringTable.GetString2(83604), effect.Paragraph.ToString());
			}
			catch
			{
			}
			try
			{
				xmlElement.SetAttribute(Resources3.StringTable.GetString2(92776), effect.TextRangeStart.ToString());
			}
			catch
			{
			}
			try
			{
				xmlElement.SetAttribute(Resources3.StringTable.GetString2(92808), effect.TextRangeLength.ToString());
			}
			catch
			{
			}
			if (effect.Timing.TriggerType == Ppt.MsoAnimTriggerType.msoAnimTriggerOnShapeClick)
			{
				xmlElement.SetAttribute(Resources3.StringTable.GetString2(83560), Resources3.StringTable.GetString2(57888));
			}
			this.WriteEffect(effect.Shape, effect.EffectInformation, xmlElement, effect.Shape.Type == Office.MsoShapeType.msoMedia);
			this.WriteEffectParameters(effect.EffectParameters, xmlElement);
			// Starts empty, so WriteBehaviors gets an empty map when no scale or rotation behavior
			// exists or when the copier call fails.
			Dictionary<int, AnimationXmlReader.BehaviorValues> behaviorValues = new Dictionary<int, AnimationXmlReader.BehaviorValues>();
			try
			{
				// The copier is queried only when at least one behavior is a scale or a rotation.
				bool needsCopierValues = false;
				foreach (Ppt.AnimationBehavior animationBehavior in effect.Behaviors)
				{
					if (animationBehavior.Type == Ppt.MsoAnimType.msoAnimTypeScale || animationBehavior.Type == Ppt.MsoAnimType.msoAnimTypeRotation)
					{
						needsCopierValues = true;
						break;
					}
				}
				if (needsCopierValues)
				{
					behaviorValues = (Dictionary<int, AnimationXmlReader.BehaviorValues>)Animation2.AnimationCopier.GetInstance().PasteAnimationFromClipboard(Animation2.AnimationCopier.AnimationProperty.AnimBehaviorWay, effect.Shape, effect);
				}
			}
			catch
			{
			}
			// When animFrLyt is true, no behaviors are written at all.
			if (!animFrLyt)
			{
				this.WriteBehaviors(effect.Behaviors, xmlElement, behaviorValues);
			}
			// For group-keyed shapes, a trigger key equal to the fixed string-table value is
			// blanked before timing is written.
			if (referenceType == AnimationXmlReader.ShapeReferenceType.SolutionShape)
			{
				triggerKey = ((triggerKey == Resources3.StringTable.GetString2(78068)) ? "" : triggerKey);
			}
			this.WriteTiming(effect.Timing, xmlElement, triggerKey);
			bool appendElement = true;
			// Created every time, but appended only when the shape has editable text and the
			// effect animates by word or by character.
			XmlElement textUnitElement = document.CreateElement(Resources3.StringTable.GetString2(77336));
			try
			{
				Ppt.Shape shape = effect.Shape;
				if (ShapeArrangement.ShapeArranger.GetInstance().HasEditableText(shape) && (effect.EffectInformation.TextUnitEffect == Ppt.MsoAnimTextUnitEffect.msoAnimTextUnitEffectByWord || effect.EffectInformation.TextUnitEffect == Ppt.MsoAnimTextUnitEffect.msoAnimTextUnitEffectByCharacter))
				{
					List<Animation2.AnimationCopier.AnimationProperty> requestedProperties = new List<Animation2.AnimationCopier.AnimationProperty>();
					requestedProperties.Add(Animation2.AnimationCopier.AnimationProperty.AnimCharSepDur);
					requestedProperties.Add(Animation2.AnimationCopier.AnimationProperty.AnimRepeatCount);
					List<Animation2.AnimationCopier.AnimationProperty> properties = requestedProperties;
					List<object> copiedValues = (List<object>)Animation2.AnimationCopier.GetInstance().PasteRepeatingAnimation(properties, effect.Shape, effect);
					foreach (Animation2.AnimationCopier.AnimationProperty property in properties)
					{
						if (property == Animation2.AnimationCopier.AnimationProperty.AnimCharSepDur)
						{
							try
							{
								// Copied values line up with the requested properties by position.
								// The separation is written only when it is not 10: a value of 10
								// is left out, while 25 is written as "25".
								float charSeparation = Convert.ToSingle(copiedValues[properties.IndexOf(property)]);
								if (charSeparation != 10f)
								{
									textUnitElement.SetAttribute(Resources3.StringTable.GetString2(83050), charSeparation.ToString());
								}
							}
							catch
							{
							}
						}
						else if (property == Animation2.AnimationCopier.AnimationProperty.AnimRepeatCount)
						{
							try
							{
								// If the value cannot be converted, the exception is swallowed and
								// the attribute is left out.
								int repeatCount = Convert.ToInt32(copiedValues[properties.IndexOf(property)]);
								textUnitElement.SetAttribute(Resources3.StringTable.GetString2(83072), repeatCount.ToString());
							}
							catch
							{
							}
						}
					}
					xmlElement.AppendChild(textUnitElement);
				}
			}
			catch
			{
			}
			int result = -1;
			XmlElement repeatElement = document.CreateElement(Resources3.StringTable.GetString2(92842));
			try
			{
				// A repeat element is added only when forNewShapeUseRatio is set and the timing
				// reports a negative repeat count; the count then comes from the copier.
				if (forNewShapeUseRatio && effect.Timing.RepeatCount < 0)
				{
					List<Animation2.AnimationCopier.AnimationProperty> requestedProperties = new List<Animation2.AnimationCopier.AnimationProperty>();
					requestedProperties.Add(Animation2.AnimationCopier.AnimationProperty.AnimRepeatCount);
					List<Animation2.AnimationCopier.AnimationProperty> properties = requestedProperties;
					List<object> copiedValues = (List<object>)Animation2.AnimationCopier.GetInstance().PasteRepeatingAnimation(properties, effect.Shape, effect);
					foreach (Animation2.AnimationCopier.AnimationProperty property in properties)
					{
						if (property == Animation2.AnimationCopier.AnimationProperty.AnimRepeatCount)
						{
							try
							{
								int repeatCount = Convert.ToInt32(copiedValues[properties.IndexOf(property)]);
								repeatElement.SetAttribute(Resources3.StringTable.GetString2(83072), repeatCount.ToString());
							}
							catch
							{
							}
						}
					}
					xmlElement.AppendChild(repeatElement);
				}
			}
			catch
			{
			}
			// appendElement is never cleared here, so the effect element is always appended.
			if (appendElement)
			{
				parent.AppendChild(xmlElement);
			}
			return result;
		}

		/// <summary>
		/// First removes, for each shape in srLeft, the first matching entry, and only when the
		/// list is not empty. It then appends each srRight shape that is not already present.
		/// Example: [A, B] with left {B} and right {B, C} becomes [A], then [A, B, C].
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void UpdateShapeList(ref List<Ppt.Shape> shapes, Ppt.ShapeRange srLeft, Ppt.ShapeRange srRight)
		{
			if (shapes.Count > 0)
			{
				foreach (Ppt.Shape shape in srLeft)
				{
					Predicate<Ppt.Shape> match = new Predicate<Ppt.Shape>(new AnimationXmlReader.SameShapeFilter
					{
						Shape = shape
					}.MatchesShape);
					int index = shapes.FindIndex(match);
					if (index != -1)
					{
						shapes.RemoveAt(index);
					}
				}
			}
			foreach (Ppt.Shape shape2 in srRight)
			{
				Predicate<Ppt.Shape> predicate = new Predicate<Ppt.Shape>(new AnimationXmlReader.SameShapeMatcher
				{
					Shape = shape2
				}.MatchesTarget);
				if (shapes.FindIndex(predicate) == -1)
				{
					shapes.Add(shape2);
				}
			}
		}

		private static AnimationXmlReader Instance = new AnimationXmlReader();
	}
}
