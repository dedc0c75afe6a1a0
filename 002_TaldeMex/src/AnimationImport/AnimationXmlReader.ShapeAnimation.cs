/*
 * Rebuilds one PowerPoint animation effect on a shape from an XML effect element. The effect goes
 * into the slide's main sequence on page click, or into a new interactive sequence fired by
 * clicking a trigger shape. Effect parameters, colour, text-unit, background, after-effect, media
 * play settings, timing and behaviors are then applied in that order. Several conversion calls
 * return a new Effect, and each one replaces the local effect, so every later step acts on the
 * last converted effect. Character-separation and repeat values are gathered into a dictionary and
 * handed to AnimationCopier with the shapes list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using Animation2;
using App.Animation.Shared;
using AnimationTools2;
using OfficeFeatures;
using AnimationProperty = Animation2.AnimationCopier.AnimationProperty;

namespace AnimationImport
{
	using PowerPoint = Microsoft.Office.Interop.PowerPoint;
	internal partial class AnimationXmlReader
	{
		/// <summary>
		/// effectNode needs an effectArgs child, because it is dereferenced without a check. shapes
		/// is used only by the final copy step. When applyMediaSettings is false, the hidden, loop,
		/// playAnim, rewind and numSld media settings are skipped, but actVerb is still applied.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyShapeAnimation(XmlElement effectNode, ref List<PowerPoint.Shape> shapes, PowerPoint.Shape shape, PowerPoint.Shape triggerShape, bool applyMediaSettings = false)
		{
			PowerPoint.Slide slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(shape);
			// This build level is used whenever effectArgs has no animBldLvl attribute.
			PowerPoint.MsoAnimateByLevel msoAnimateByLevel = PowerPoint.MsoAnimateByLevel.msoAnimateChartAllAtOnce;
			XmlElement effectArgs = effectNode.SelectSingleNode("effectArgs") as XmlElement;
			if (effectArgs.HasAttribute("animBldLvl"))
			{
				// Enum.Parse accepts either a member name or its numeric text. An unknown value
				// throws here, outside any try block.
				msoAnimateByLevel = (PowerPoint.MsoAnimateByLevel)Enum.Parse(typeof(PowerPoint.MsoAnimateByLevel), effectArgs.GetAttribute("animBldLvl"));
			}
			// A missing effectID attribute reads as an empty string, and Enum.Parse then throws.
			PowerPoint.MsoAnimEffect effectId = (PowerPoint.MsoAnimEffect)Enum.Parse(typeof(PowerPoint.MsoAnimEffect), effectNode.GetAttribute("effectID"));
			PowerPoint.Effect effect = null;
			PowerPoint.Sequence sequence = slide.TimeLine.MainSequence;
			// The second test converts the attribute's text, so only an isInteractive attribute
			// whose value is true sends the effect to a new interactive sequence.
			bool isInteractive;
			if (effectNode.HasAttribute("isInteractive") && bool.TryParse(effectNode.GetAttribute("isInteractive"), out isInteractive) && isInteractive)
			{
				sequence = slide.TimeLine.InteractiveSequences.Add();
				effectNode.SelectSingleNode("animation/parallel/cTn/stCondLst/cond");
				// When AppType is 0 and appVersion is at most 2, the effect is added with a
				// shape-click trigger and TriggerShape is set afterwards. Otherwise
				// AddTriggerEffect receives the trigger shape directly, with an empty bookmark.
				if ((int)AnimationStore.CurrentAnimation.AppType == 0 && (int)AnimationStore.CurrentAnimation.appVersion <= 2)
				{
					effect = sequence.AddEffect(shape, effectId, msoAnimateByLevel, PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnShapeClick);
					effect.Timing.TriggerShape = triggerShape;
				}
				else
				{
					effect = sequence.AddTriggerEffect(shape, effectId, PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnShapeClick, triggerShape, "", msoAnimateByLevel);
				}
			}
			else
			{
				// Page-click is only the starting trigger; the timing attributes applied further
				// down may change it.
				effect = sequence.AddEffect(shape, effectId, msoAnimateByLevel, PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick);
			}
			// DoEvents processes pending Windows Forms messages between the interop calls.
			Application.DoEvents();
			if (AnimationHelper.IsSupportedEffect(effect))
			{
				// hasExit is parsed as an MsoTriState name or number, and only for effects the
				// helper accepts.
				effect.Exit = (Microsoft.Office.Core.MsoTriState)Enum.Parse(typeof(Microsoft.Office.Core.MsoTriState), effectNode.GetAttribute("hasExit"));
			}
			if (effectNode.HasAttribute("trigRng"))
			{
				// trigRng must be integer text, otherwise Convert.ToInt32 throws.
				effect.Paragraph = Convert.ToInt32(effectNode.GetAttribute("trigRng"));
			}
			XmlElement attrValues = effectNode.SelectSingleNode("effectArgs/attrvalues") as XmlElement;
			PowerPoint.EffectParameters effectParameters = effect.EffectParameters;
			// The first SystemException in this block skips every later step in it. For example, a
			// non-numeric amount also leaves dir, fontName, growSize and growRelative unset.
			try
			{
				if (attrValues.HasAttribute("amount"))
				{
					float amount = Convert.ToSingle(attrValues.GetAttribute("amount"));
					if (amount != effectParameters.Amount)
					{
						effectParameters.Amount = amount;
					}
				}
				// The comparison is by text. The name "msoAnimDirectionUp" matching the current
				// Direction skips the write, but numeric text never equals an enum name, so it is
				// always written.
				if (attrValues.HasAttribute("dir") && effectParameters.Direction.ToString() != attrValues.GetAttribute("dir"))
				{
					effectParameters.Direction = (PowerPoint.MsoAnimDirection)Enum.Parse(typeof(PowerPoint.MsoAnimDirection), attrValues.GetAttribute("dir"));
				}
				if (attrValues.HasAttribute("fontName") && effectParameters.FontName != attrValues.GetAttribute("fontName"))
				{
					effectParameters.FontName = attrValues.GetAttribute("fontName");
				}
				if (attrValues.HasAttribute("growSize"))
				{
					float growSize = Convert.ToSingle(attrValues.GetAttribute("growSize"));
					if (growSize != effectParameters.Size)
					{
						effectParameters.Size = growSize;
					}
				}
				if (attrValues.HasAttribute("growRelative") && effectParameters.Relative.ToString() != attrValues.GetAttribute("growRelative"))
				{
					effectParameters.Relative = (Microsoft.Office.Core.MsoTriState)Enum.Parse(typeof(Microsoft.Office.Core.MsoTriState), attrValues.GetAttribute("growRelative"));
				}
			}
			catch (SystemException)
			{
			}
			Application.DoEvents();
			// This colour sits under attrvalues and is the effect colour. The dim colour read
			// later comes from effectArgs/clr/hslClr instead.
			XmlElement attrColor = attrValues.SelectSingleNode("clr/hslClr") as XmlElement;
			if (attrColor != null)
			{
				// Brightness is written only when the feature gate reports ColorBrightness as
				// available.
				if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.ColorBrightness))
				{
					// The attribute text is converted only when the lum attribute is present. The
					// rgb step below behaves the same way.
					float brightness = attrColor.HasAttribute("lum") ? Convert.ToSingle(attrColor.GetAttribute("lum")) : 0f;
					if (attrColor.HasAttribute("lum") && brightness != effectParameters.Color2.Brightness)
					{
						effectParameters.Color2.Brightness = brightness;
					}
				}
				int rgb = attrColor.HasAttribute("rgb") ? Convert.ToInt32(attrColor.GetAttribute("rgb")) : 0;
				if (attrColor.HasAttribute("rgb") && rgb != effectParameters.Color2.RGB)
				{
					effectParameters.Color2.RGB = rgb;
				}
			}
			// The text-unit conversion needs a shape with a text frame and an animBg attribute.
			// By-paragraph and mixed leave the effect as it is.
			if (shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue && effectArgs.HasAttribute("animBg"))
			{
				PowerPoint.MsoAnimTextUnitEffect msoAnimTextUnitEffect = (PowerPoint.MsoAnimTextUnitEffect)Enum.Parse(typeof(PowerPoint.MsoAnimTextUnitEffect), effectArgs.GetAttribute("animBg"));
				if (msoAnimTextUnitEffect != PowerPoint.MsoAnimTextUnitEffect.msoAnimTextUnitEffectByParagraph && msoAnimTextUnitEffect != PowerPoint.MsoAnimTextUnitEffect.msoAnimTextUnitEffectMixed)
				{
					effect = sequence.ConvertToTextUnitEffect(effect, msoAnimTextUnitEffect);
				}
			}
			// Both previewBg equal to "1" and a bgColor attribute on effectNode are required.
			if (effectArgs.HasAttribute("previewBg") && effectArgs.GetAttribute("previewBg") == "1" && effectNode.HasAttribute("bgColor"))
			{
				effect = sequence.ConvertToAnimateBackground(effect, Microsoft.Office.Core.MsoTriState.msoFalse);
			}
			// An afterEffect value of exactly "4" skips this whole step. Any other value is parsed
			// as an MsoAnimAfterEffect.
			if (effectArgs.HasAttribute("afterEffect") && effectArgs.GetAttribute("afterEffect") != "4")
			{
				PowerPoint.MsoAnimAfterEffect msoAnimAfterEffect = (PowerPoint.MsoAnimAfterEffect)Enum.Parse(typeof(PowerPoint.MsoAnimAfterEffect), effectArgs.GetAttribute("afterEffect"));
				if (msoAnimAfterEffect == PowerPoint.MsoAnimAfterEffect.msoAnimAfterEffectDim)
				{
					XmlElement dimColorNode = effectArgs.SelectSingleNode("clr/hslClr") as XmlElement;
					// Dimming is applied only when the colour node carries a type attribute. Its
					// integer value is passed as the dim colour; without it, no conversion
					// happens.
					if (dimColorNode != null && dimColorNode.HasAttribute("type"))
					{
						int color = Convert.ToInt32(dimColorNode.GetAttribute("type"));
						effect = sequence.ConvertToAfterEffect(effect, PowerPoint.MsoAnimAfterEffect.msoAnimAfterEffectDim, color);
					}
				}
				else if (msoAnimAfterEffect != PowerPoint.MsoAnimAfterEffect.msoAnimAfterEffectNone && msoAnimAfterEffect != PowerPoint.MsoAnimAfterEffect.msoAnimAfterEffectMixed)
				{
					effect = sequence.ConvertToAfterEffect(effect, msoAnimAfterEffect);
				}
			}
			_ = effect.EffectInformation;
			XmlElement animProperties = effectArgs.SelectSingleNode("animPr") as XmlElement;
			Application.DoEvents();
			XmlElement mediaArgs = effectArgs.SelectSingleNode("mediaArgs") as XmlElement;
			// Each media setting has its own try block, so one failing setting does not stop the
			// others. Only media shapes are touched.
			if (mediaArgs != null && shape.Type == Microsoft.Office.Core.MsoShapeType.msoMedia)
			{
				try
				{
					if (mediaArgs.HasAttribute("actVerb"))
					{
						shape.AnimationSettings.PlaySettings.ActionVerb = mediaArgs.GetAttribute("actVerb");
					}
				}
				catch (SystemException)
				{
				}
				Application.DoEvents();
				try
				{
					if (mediaArgs.HasAttribute("hidden") && applyMediaSettings)
					{
						shape.AnimationSettings.PlaySettings.HideWhileNotPlaying = (Microsoft.Office.Core.MsoTriState)Enum.Parse(typeof(Microsoft.Office.Core.MsoTriState), mediaArgs.GetAttribute("hidden"));
					}
				}
				catch (SystemException)
				{
				}
				Application.DoEvents();
				try
				{
					if (mediaArgs.HasAttribute("loop") && applyMediaSettings)
					{
						shape.AnimationSettings.PlaySettings.LoopUntilStopped = (Microsoft.Office.Core.MsoTriState)Enum.Parse(typeof(Microsoft.Office.Core.MsoTriState), mediaArgs.GetAttribute("loop"));
					}
				}
				catch (SystemException)
				{
				}
				Application.DoEvents();
				Application.DoEvents();
				try
				{
					if (mediaArgs.HasAttribute("playAnim") && applyMediaSettings)
					{
						shape.AnimationSettings.PlaySettings.PlayOnEntry = (Microsoft.Office.Core.MsoTriState)Enum.Parse(typeof(Microsoft.Office.Core.MsoTriState), mediaArgs.GetAttribute("playAnim"));
					}
				}
				catch (SystemException)
				{
				}
				Application.DoEvents();
				try
				{
					if (mediaArgs.HasAttribute("rewind") && applyMediaSettings)
					{
						shape.AnimationSettings.PlaySettings.RewindMovie = (Microsoft.Office.Core.MsoTriState)Enum.Parse(typeof(Microsoft.Office.Core.MsoTriState), mediaArgs.GetAttribute("rewind"));
					}
				}
				catch (SystemException)
				{
				}
				Application.DoEvents();
				try
				{
					if (mediaArgs.HasAttribute("numSld") && applyMediaSettings)
					{
						// numSld must be integer text; it sets how many slides playback continues
						// across.
						shape.AnimationSettings.PlaySettings.StopAfterSlides = Convert.ToInt32(mediaArgs.GetAttribute("numSld"));
					}
				}
				catch (SystemException)
				{
				}
			}
			// Timing is read from the final converted effect. condNode is the first cond under the
			// effect's start-condition list, or null if there is none.
			PowerPoint.Timing timing = effect.Timing;
			XmlElement condNode = effectNode.SelectSingleNode("animation/parallel/cTn/stCondLst/cond") as XmlElement;
			// This call and the later ones go through the object returned by GetInstance, not
			// through this instance.
			GetInstance().ApplyTimingAttributes(timing, condNode);
			Application.DoEvents();
			PowerPoint.AnimationBehaviors behaviors = effect.Behaviors;
			bool timingFlag = false;
			try
			{
				// A missing timingFlag gives false, and so does unparsable text, because the
				// FormatException is swallowed. False lets the behaviors node be applied.
				timingFlag = (effectNode.HasAttribute("timingFlag") && Convert.ToBoolean(effectNode.GetAttribute("timingFlag")));
			}
			catch
			{
			}
			if (!timingFlag)
			{
				XmlElement behaviorsNode = effectNode.SelectSingleNode("animEffectBehaviors") as XmlElement;
				GetInstance().ApplyAnimationSequence(behaviors, behaviorsNode);
			}
			// The dictionary fills only from progress attributes. If it stays empty, the copy step
			// is skipped.
			Dictionary<AnimationProperty, object> properties = new Dictionary<AnimationProperty, object>();
			XmlElement progress = (XmlElement)effectNode.SelectSingleNode("progress");
			if (progress != null)
			{
				if (progress.HasAttribute("charSep"))
				{
					float charSep = Convert.ToSingle(progress.GetAttribute("charSep"));
					// The character separation is stored only when it is not 10 and the same
					// text-unit conditions as the earlier conversion hold. For example, "25" is
					// stored as 25f, while "10" is dropped.
					if (charSep != 10f && shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue && effectArgs.HasAttribute("animBg"))
					{
						PowerPoint.MsoAnimTextUnitEffect msoAnimTextUnitEffect2 = (PowerPoint.MsoAnimTextUnitEffect)Enum.Parse(typeof(PowerPoint.MsoAnimTextUnitEffect), effectArgs.GetAttribute("animBg"));
						if (msoAnimTextUnitEffect2 != PowerPoint.MsoAnimTextUnitEffect.msoAnimTextUnitEffectByParagraph && msoAnimTextUnitEffect2 != PowerPoint.MsoAnimTextUnitEffect.msoAnimTextUnitEffectMixed)
						{
							properties.Add(AnimationProperty.AnimCharSepDur, charSep);
						}
					}
				}
				if (progress.HasAttribute("repeat"))
				{
					object value = Convert.ToInt32(progress.GetAttribute("repeat"));
					properties.Add(AnimationProperty.AnimRepeatCount, value);
				}
			}
			XmlElement argsProgress = (XmlElement)effectNode.SelectSingleNode("effectArgs/progress");
			// The repeat value from effectArgs/progress is a fallback for when progress gave none.
			// The key check keeps Dictionary.Add from throwing on a duplicate key.
			if (argsProgress != null && argsProgress.HasAttribute("repeat") && !properties.ContainsKey(AnimationProperty.AnimRepeatCount))
			{
				properties.Add(AnimationProperty.AnimRepeatCount, Convert.ToInt32(argsProgress.GetAttribute("repeat")));
			}
			if (properties.Count > 0)
			{
				// This reduces to every case except AppType 0 with appVersion at most 2. That is
				// the same case that used AddEffect, and there the collected properties are not
				// applied.
				if (((int)AnimationStore.CurrentAnimation.AppType == 0 && (int)AnimationStore.CurrentAnimation.appVersion > 2) || (int)AnimationStore.CurrentAnimation.AppType != 0)
				{
					// The copier receives shapes by reference and UpdateShapeList wrapped as a
					// SyvoMex.UpdateShapeCollects delegate.
					AnimationCopier.GetInstance().CopyEffectWithShapes(shape, effect, properties, ref shapes, new SyvoMex.UpdateShapeCollects(UpdateShapeList));
				}
			}
			// Bounce attributes are applied last, using the same timing object and condition node
			// as the timing step.
			GetInstance().ApplyBounceAttributes(timing, condNode);
		}
	}
}
