/*
 * Rebuilds one PowerPoint animation effect on a shape from an XML element and hands it back
 * through the ref parameter. Attributes on the element and its children pick the effect type and
 * build level, and whether the effect goes into the slide's main sequence or a new interactive
 * sequence. Child elements then supply effect parameters, colors, text-unit, background and
 * after-effect conversions, media play settings, timing and behaviors. Several conversions return
 * a new Effect, so every later step works on whatever addedEffect holds at that point. Properties
 * with no direct setter are applied by copying the effect through AnimationCopier, and the effect
 * is then found again by its position among the shape's effects.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Microsoft.Office.Interop.PowerPoint;
using MsoTriState = Microsoft.Office.Core.MsoTriState;
using MsoShapeType = Microsoft.Office.Core.MsoShapeType;
using Resources3;
using SyvoMex;
using Animation2;
using AnimationTools;
using AnimationTools2;
using PowerPointTools2;
using OfficeFeatures;

namespace AnimationImport
{
    internal partial class AnimationXmlReader
    {
        /// <summary>
        /// The attribute stops the JIT from inlining this method into its callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HRESULT ImportEffect(XmlElement node, Shape shape, ref Effect effect, Shape trigger)
        {
            // On a null node or a shape with no owning slide, the method returns S_FAILED and
            // leaves the ref effect as it came in.
            if (node == null)
                return HRESULT.S_FAILED;
            Slide slide = PowerPointHelpers.GetOwningSlide(shape);
            if (slide == null)
                return HRESULT.S_FAILED;

            // This build level is used when the child element has no level attribute. Enum.Parse
            // takes the member name as written in the XML, and an unknown name throws
            // ArgumentException out of this method.
            MsoAnimateByLevel animateByLevel = MsoAnimateByLevel.msoAnimateChartAllAtOnce;
            XmlElement nodeID = node.SelectSingleNode(StringTable.GetString2(83496)) as XmlElement;
            if (nodeID.HasAttribute(StringTable.GetString2(83520)))
                animateByLevel = (MsoAnimateByLevel)Enum.Parse(typeof(MsoAnimateByLevel), nodeID.GetAttribute(StringTable.GetString2(83520)));

            // The effect type is required: GetAttribute returns an empty string for a missing
            // attribute, and Enum.Parse throws on it.
            MsoAnimEffect type = (MsoAnimEffect)Enum.Parse(typeof(MsoAnimEffect), node.GetAttribute(StringTable.GetString2(68640)));
            Effect addedEffect = null;

            Sequence sequence = slide.TimeLine.MainSequence;
            // A reachable trigger shape, or a true flag attribute, puts the effect in a fresh
            // interactive sequence started by clicking the trigger. When only the flag is set, the
            // shape triggers itself. Convert.ToBoolean accepts "True" or "False" in any case and
            // throws FormatException on other text.
            if ((trigger != null && PowerPointHelpers.IsShapeAccessible(trigger)) ||
                (node.HasAttribute(StringTable.GetString2(83560)) && System.Convert.ToBoolean(node.GetAttribute(StringTable.GetString2(83560)))))
            {
                sequence = slide.TimeLine.InteractiveSequences.Add();
                addedEffect = sequence.AddTriggerEffect(shape, type, MsoAnimTriggerType.msoAnimTriggerOnShapeClick, trigger != null ? trigger : shape, string.Empty, animateByLevel);
            }
            else
                addedEffect = sequence.AddEffect(shape, type, animateByLevel, MsoAnimTriggerType.msoAnimTriggerOnPageClick);

            // Exit is written only for effects that AnimationHelper.IsSupportedEffect accepts.
            if (AnimationHelper.IsSupportedEffect(addedEffect))
                addedEffect.Exit = (MsoTriState)Enum.Parse(typeof(MsoTriState), node.GetAttribute(StringTable.GetString2(68664)));

            if (node.HasAttribute(StringTable.GetString2(83604)))
                addedEffect.Paragraph = System.Convert.ToInt32(node.GetAttribute(StringTable.GetString2(83604)));

            XmlElement effectNode = node.SelectSingleNode(StringTable.GetString2(83832)) as XmlElement;
            EffectParameters parameters = addedEffect.EffectParameters;
            // Each parameter is written only when it differs from the value PowerPoint already
            // holds. Any SystemException, such as a FormatException or a COM error, ends the rest
            // of this block, but the import continues.
            try
            {
                if (effectNode.HasAttribute(StringTable.GetString2(83858)))
                {
                    float fValue = System.Convert.ToSingle(effectNode.GetAttribute(StringTable.GetString2(83858)));
                    if (fValue != parameters.Amount)
                        parameters.Amount = fValue;
                }
                // Enum values are compared by their ToString member name, so XML holding the same
                // name skips the set.
                if (effectNode.HasAttribute(StringTable.GetString2(83874)) &&
                    parameters.Direction.ToString() != effectNode.GetAttribute(StringTable.GetString2(83874)))
                    parameters.Direction = (MsoAnimDirection)Enum.Parse(typeof(MsoAnimDirection), effectNode.GetAttribute(StringTable.GetString2(83874)));

                if (effectNode.HasAttribute(StringTable.GetString2(83896)) &&
                    parameters.FontName != effectNode.GetAttribute(StringTable.GetString2(83896)))
                    parameters.FontName = effectNode.GetAttribute(StringTable.GetString2(83896));

                if (effectNode.HasAttribute(StringTable.GetString2(83916)))
                {
                    float fValue = System.Convert.ToSingle(effectNode.GetAttribute(StringTable.GetString2(83916)));
                    if (fValue != parameters.Size)
                        parameters.Size = fValue;
                }
                if (effectNode.HasAttribute(StringTable.GetString2(83928)) &&
                    parameters.Relative.ToString() != effectNode.GetAttribute(StringTable.GetString2(83928)))
                    parameters.Relative = (MsoTriState)Enum.Parse(typeof(MsoTriState), effectNode.GetAttribute(StringTable.GetString2(83928)));
            }
            catch (SystemException) { }

            // The color child is read outside the try block, so failures here are not swallowed.
            XmlElement effectColor = effectNode.SelectSingleNode(StringTable.GetString2(69896)) as XmlElement;
            if (effectColor != null)
            {
                // Brightness is only written when the feature gate reports ColorBrightness
                // available. A value that float.TryParse rejects under the current culture is
                // skipped silently.
                if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.ColorBrightness))
                {
                    float fValue;
                    if (effectColor.HasAttribute(StringTable.GetString2(83948)) &&
                        float.TryParse(effectColor.GetAttribute(StringTable.GetString2(83948)), out fValue) &&
                        fValue != parameters.Color2.Brightness)
                        parameters.Color2.Brightness = fValue;
                }
                int iValue = 0;
                // If TryParse fails, the && chain stops before the assignment, so the RGB color is
                // left unchanged.
                if (effectColor.HasAttribute(StringTable.GetString2(83972)) &&
                    int.TryParse(effectColor.GetAttribute(StringTable.GetString2(83972)), out iValue) &&
                    iValue != parameters.Color2.RGB)
                    parameters.Color2.RGB = iValue;
            }

            // Text-unit conversion needs a text frame and the attribute. A value of 0 or Mixed
            // means no conversion. The conversion returns a replacement effect, which becomes
            // addedEffect.
            MsoAnimTextUnitEffect fontEffect;
            if (shape.HasTextFrame == MsoTriState.msoTrue &&
                nodeID.HasAttribute(StringTable.GetString2(83626)))
            {
                fontEffect = (MsoAnimTextUnitEffect)Enum.Parse(typeof(MsoAnimTextUnitEffect), nodeID.GetAttribute(StringTable.GetString2(83626)));
                if (fontEffect != 0 && fontEffect != MsoAnimTextUnitEffect.msoAnimTextUnitEffectMixed)
                    addedEffect = sequence.ConvertToTextUnitEffect(addedEffect, fontEffect);
            }

            // Background conversion runs only when the attribute holds one specific value and the
            // main node carries a further attribute.
            if (nodeID.HasAttribute(StringTable.GetString2(83658)) &&
                nodeID.GetAttribute(StringTable.GetString2(83658)) == StringTable.GetString2(83696) &&
                node.HasAttribute(StringTable.GetString2(92880)))
                addedEffect = sequence.ConvertToAnimateBackground(addedEffect, MsoTriState.msoFalse);

            // One specific value of this attribute means no after-effect is applied.
            if (nodeID.HasAttribute(StringTable.GetString2(83716)) &&
                nodeID.GetAttribute(StringTable.GetString2(83716)) != StringTable.GetString2(83742))
            {
                MsoAnimAfterEffect afterEffect;
                afterEffect = (MsoAnimAfterEffect)Enum.Parse(typeof(MsoAnimAfterEffect), nodeID.GetAttribute(StringTable.GetString2(83716)));
                // Dim needs an integer color from the color child. Without it, no after-effect is
                // applied at all rather than a dim with a default color.
                if (afterEffect == MsoAnimAfterEffect.msoAnimAfterEffectDim)
                {
                    XmlElement afterEffectColor = nodeID.SelectSingleNode(StringTable.GetString2(69896)) as XmlElement;
                    if (afterEffectColor != null && afterEffectColor.HasAttribute(StringTable.GetString2(74240)))
                    {
                        int iValue = System.Convert.ToInt32(afterEffectColor.GetAttribute(StringTable.GetString2(74240)));
                        addedEffect = sequence.ConvertToAfterEffect(addedEffect, MsoAnimAfterEffect.msoAnimAfterEffectDim, iValue);
                    }
                }
                else
                {
                    // As with text units, 0 and Mixed are treated as no after-effect.
                    if (afterEffect != 0 && afterEffect != MsoAnimAfterEffect.msoAnimAfterEffectMixed)
                        addedEffect = sequence.ConvertToAfterEffect(addedEffect, afterEffect);
                }
            }

            object effectInformation = addedEffect.EffectInformation;

            XmlElement mediaNode = nodeID.SelectSingleNode(StringTable.GetString2(83790)) as XmlElement;
            XmlElement mediaASNode = nodeID.SelectSingleNode(StringTable.GetString2(92900)) as XmlElement;
            // Play settings are written to shape.AnimationSettings, not to the effect, and only
            // for media shapes. Each setting has its own empty catch, so one failing setting does
            // not block the others.
            if (mediaASNode != null && shape.Type == MsoShapeType.msoMedia)
            {
                try
                {
                    if (mediaASNode.HasAttribute(StringTable.GetString2(92928)))
                        shape.AnimationSettings.PlaySettings.ActionVerb = mediaASNode.GetAttribute(StringTable.GetString2(92928));
                }
                catch { }
                try
                {
                    if (mediaASNode.HasAttribute(StringTable.GetString2(92952)))
                        shape.AnimationSettings.PlaySettings.HideWhileNotPlaying = (MsoTriState)Enum.Parse(typeof(MsoTriState), mediaASNode.GetAttribute(StringTable.GetString2(92952)));
                }
                catch { }
                try
                {
                    if (mediaASNode.HasAttribute(StringTable.GetString2(92994)))
                        shape.AnimationSettings.PlaySettings.LoopUntilStopped = (MsoTriState)Enum.Parse(typeof(MsoTriState), mediaASNode.GetAttribute(StringTable.GetString2(92994)));
                }
                catch { }
                try
                {
                    if (mediaASNode.HasAttribute(StringTable.GetString2(93186)))
                        shape.AnimationSettings.PlaySettings.PauseAnimation = (MsoTriState)Enum.Parse(typeof(MsoTriState), mediaASNode.GetAttribute(StringTable.GetString2(93186)));
                }
                catch { }
                try
                {
                    if (mediaASNode.HasAttribute(StringTable.GetString2(93030)))
                        shape.AnimationSettings.PlaySettings.PlayOnEntry = (MsoTriState)Enum.Parse(typeof(MsoTriState), mediaASNode.GetAttribute(StringTable.GetString2(93030)));
                }
                catch { }
                try
                {
                    if (mediaASNode.HasAttribute(StringTable.GetString2(93056)))
                        shape.AnimationSettings.PlaySettings.RewindMovie = (MsoTriState)Enum.Parse(typeof(MsoTriState), mediaASNode.GetAttribute(StringTable.GetString2(93056)));
                }
                catch { }
                try
                {
                    if (mediaASNode.HasAttribute(StringTable.GetString2(93082)))
                        shape.AnimationSettings.PlaySettings.StopAfterSlides = System.Convert.ToInt32(mediaASNode.GetAttribute(StringTable.GetString2(93082)));
                }
                catch { }
            }

            // Timing and behaviors are delegated to this class's singleton instance. The child
            // element may be null here and is passed on as found.
            Timing timing = addedEffect.Timing;
            XmlElement timingNode = node.SelectSingleNode(StringTable.GetString2(83588)) as XmlElement;
            GetInstance().ApplyTimingAttributes(timing, timingNode);

            AnimationBehaviors behaviors = addedEffect.Behaviors;
            XmlElement behaviorsNode = node.SelectSingleNode(StringTable.GetString2(83982)) as XmlElement;
            GetInstance().ApplyAnimationSequence(behaviors, behaviorsNode);

            // This map collects properties that are applied later by copying the effect.
            Dictionary<AnimationCopier.AnimationProperty, object> dicOtherAttribute = new Dictionary<AnimationCopier.AnimationProperty, object>();
            XmlElement behaviorsOtherNode = (XmlElement)node.SelectSingleNode(StringTable.GetString2(77336));
            if (behaviorsOtherNode != null)
            {
                // The separation duration is recorded only when it is not 10 and the same
                // text-unit conditions as the earlier conversion hold. For example, a value of 10
                // or a shape without a text frame records nothing.
                if (behaviorsOtherNode.HasAttribute(StringTable.GetString2(83050)))
                {
                    float value = System.Convert.ToSingle(behaviorsOtherNode.GetAttribute(StringTable.GetString2(83050)));
                    if (value != 10 &&
                        shape.HasTextFrame == MsoTriState.msoTrue &&
                        nodeID.HasAttribute(StringTable.GetString2(83626)))
                    {
                        MsoAnimTextUnitEffect nSeperateType = (MsoAnimTextUnitEffect)Enum.Parse(typeof(MsoAnimTextUnitEffect), nodeID.GetAttribute(StringTable.GetString2(83626)));
                        if (nSeperateType != 0 && nSeperateType != MsoAnimTextUnitEffect.msoAnimTextUnitEffectMixed)
                            dicOtherAttribute.Add(AnimationCopier.AnimationProperty.AnimCharSepDur, value);
                    }
                }
                if (behaviorsOtherNode.HasAttribute(StringTable.GetString2(83072)))
                    dicOtherAttribute.Add(AnimationCopier.AnimationProperty.AnimRepeatCount, System.Convert.ToInt32(behaviorsOtherNode.GetAttribute(StringTable.GetString2(83072))));
            }
            // The root element's repeat count is a fallback. ContainsKey keeps Add from throwing
            // on a duplicate key when the behaviors node already supplied one.
            XmlElement rootNode = (XmlElement)node.SelectSingleNode(StringTable.GetString2(92842));
            if (rootNode != null && rootNode.HasAttribute(StringTable.GetString2(83072)) && !dicOtherAttribute.ContainsKey(AnimationCopier.AnimationProperty.AnimRepeatCount))
                dicOtherAttribute.Add(AnimationCopier.AnimationProperty.AnimRepeatCount, System.Convert.ToInt32(rootNode.GetAttribute(StringTable.GetString2(83072))));
            // The copy can replace the effect object, so its position is recorded first and the
            // list is rebuilt afterwards. For example, if it was at index 2 and the new list has 3
            // or more effects, element 2 becomes addedEffect. An index of -1 or one out of range
            // keeps the old reference.
            if (dicOtherAttribute.Count > 0)
            {
                List<Effect> arrEffects = PowerPointHelpers.GetAllEffects(shape);
                int nTempIndex = arrEffects.IndexOf(addedEffect);
                AnimationCopier.GetInstance().CopyEffectWithParameters(shape, addedEffect, dicOtherAttribute);
                arrEffects = PowerPointHelpers.GetAllEffects(shape);
                if (nTempIndex >= 0 && nTempIndex < arrEffects.Count)
                    addedEffect = arrEffects[nTempIndex];
            }

            // The ref result is assigned before the bounce step, which reads the timing from this
            // final effect.
            effect = addedEffect;
            AnimationEffectManager cliSetValue = AnimationEffectManager.GetInstance();
            // Source and target are the same Timing object.
            cliSetValue.CopyBounceSettings(effect.Timing, effect.Timing);

            // S_OK is returned even when the swallowed catches skipped some settings.
            return HRESULT.S_OK;
        }
    }
}
