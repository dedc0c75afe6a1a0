/*
 * Serializes one PowerPoint animation effect to an XML file with a single root element holding one
 * "effect" element. The effect type, exit flag, shape-click trigger, effect information,
 * parameters, behaviors and timing are written through this reader's singleton writers. When the
 * live effect's properties don't show a value, AnimationCopier is asked for it: scale-behavior
 * data, the separator duration and repeat count of word or character text animation, and the count
 * behind a negative repeat count. The copier's CloseWorkingPresentation is then called, and the
 * document is saved to the given path.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using XmlDom;
using Animation2;
using ShapeArrangement;
using System.Runtime.CompilerServices;

namespace AnimationImport
{
    partial class AnimationXmlReader
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExportEffect(string directory, Effect effect)
        {
            EncryptedXmlDocument doc = new EncryptedXmlDocument();
            doc.CreateXmlDeclaration("1.0", "UTF-16LE", null);

            XmlElement rootNode = doc.CreateElement("root");
            XmlElement mainNode = doc.CreateElement("effect");

            string sMsoAnimEffect = "";
            // Reading EffectType can throw, and in that case the effect is recorded as
            // msoAnimEffectCustom, so effect_type is always written.
            try
            {
                sMsoAnimEffect = effect.EffectType.ToString();
            }
            catch
            {
                sMsoAnimEffect = MsoAnimEffect.msoAnimEffectCustom.ToString();
            }

            mainNode.SetAttribute("effect_type", sMsoAnimEffect);
            mainNode.SetAttribute("exit", effect.Exit.ToString());

            // Only a shape-click trigger is recorded; for any other trigger type the attribute is
            // left off.
            if (effect.Timing.TriggerType == MsoAnimTriggerType.msoAnimTriggerOnShapeClick)
            {
                mainNode.SetAttribute("trigger_type", "onShapeClick");
            }

            // The last argument is true only when the animated shape is a media shape.
            GetInstance().WriteEffect(effect.Shape, effect.EffectInformation, mainNode, effect.Shape.Type == MsoShapeType.msoMedia);
            GetInstance().WriteEffectParameters(effect.EffectParameters, mainNode);

            // This starts empty, so WriteBehaviors gets an empty map when the effect has no scale
            // behavior or when the clipboard lookup throws.
            Dictionary<int, BehaviorValues> dicEmphasisHard = new Dictionary<int, BehaviorValues>();

            bool isEmphasis;
            try
            {
                isEmphasis = false;

                // A single scale behavior anywhere in the list is enough to mark the effect as an
                // emphasis and stop the scan.
                foreach (AnimationBehavior item in effect.Behaviors)
                {
                    if (item.Type == MsoAnimType.msoAnimTypeScale)
                    {
                        isEmphasis = true;
                        break;
                    }
                }

                if (isEmphasis)
                {
                    dicEmphasisHard = (Dictionary<int, BehaviorValues>)AnimationCopier.GetInstance().PasteAnimationFromClipboard(AnimationCopier.AnimationProperty.AnimBehaviorWay, effect.Shape, effect);
                }
            }
            catch { }

            GetInstance().WriteBehaviors(effect.Behaviors, mainNode, dicEmphasisHard);
            GetInstance().WriteTiming(effect.Timing, mainNode, "");

            try
            {
                Shape shape = effect.Shape;
                if (ShapeArranger.GetInstance().HasEditableText(shape))
                {
                    if (effect.EffectInformation.TextUnitEffect == MsoAnimTextUnitEffect.msoAnimTextUnitEffectByWord || effect.EffectInformation.TextUnitEffect == MsoAnimTextUnitEffect.msoAnimTextUnitEffectByCharacter)
                    {
                        List<AnimationCopier.AnimationProperty> lstInfo = new List<AnimationCopier.AnimationProperty>() { AnimationCopier.AnimationProperty.AnimCharSepDur, AnimationCopier.AnimationProperty.AnimRepeatCount };
                        // Values are read back by their index in lstInfo, so this relies on the
                        // copier returning results in the order they were requested.
                        List<object> lst = (List<object>)AnimationCopier.GetInstance().PasteRepeatingAnimation(lstInfo, effect.Shape, effect);

                        // The paragraph element is appended even when both reads below fail, in
                        // which case it carries no attributes.
                        XmlElement nodeParagraphAnimation = doc.CreateElement("paragraph");

                        foreach (AnimationCopier.AnimationProperty item in lstInfo)
                        {
                            if (item == AnimationCopier.AnimationProperty.AnimCharSepDur)
                            {
                                try
                                {
                                    Single value = Convert.ToSingle(lst[lstInfo.IndexOf(item)]);
                                    // The separator duration is written only when it differs from
                                    // 10.0. For example, 10 is omitted and 25 is written as "25".
                                    if (value != 10.0f)
                                    {
                                        nodeParagraphAnimation.SetAttribute("separator_duration", value.ToString());
                                    }
                                }
                                catch { }
                            }
                            else if (item == AnimationCopier.AnimationProperty.AnimRepeatCount)
                            {
                                try
                                {
                                    nodeParagraphAnimation.SetAttribute("count", Convert.ToInt32(lst[lstInfo.IndexOf(item)]).ToString());
                                }
                                catch { }
                            }
                        }

                        mainNode.AppendChild(nodeParagraphAnimation);
                    }
                }
            }
            catch { }

            try
            {
                XmlElement otherParam = doc.CreateElement("others");

                {
                    bool b = false;
                    // Only a negative repeat count sends the code to the copier for the real
                    // count. Zero or positive counts leave out the "others" element entirely.
                    b |= effect.Timing.RepeatCount < 0;

                    if (b)
                    {
                        List<AnimationCopier.AnimationProperty> lstInfo = new List<AnimationCopier.AnimationProperty>() { AnimationCopier.AnimationProperty.AnimRepeatCount };
                        List<object> lst = (List<object>)AnimationCopier.GetInstance().PasteRepeatingAnimation(lstInfo, effect.Shape, effect);

                        foreach (AnimationCopier.AnimationProperty item in lstInfo)
                        {
                            if (item == AnimationCopier.AnimationProperty.AnimRepeatCount)
                            {
                                try
                                {
                                    otherParam.SetAttribute("count", Convert.ToInt32(lst[lstInfo.IndexOf(item)]).ToString());
                                }
                                catch { }
                            }
                        }

                        mainNode.AppendChild(otherParam);
                    }
                }
            }
            catch { }

            try
            {
                // This runs after every copier call in this method, including when none was made,
                // and any failure here is ignored so the file is still saved.
                AnimationCopier.GetInstance().CloseWorkingPresentation();
            }
            catch
            {
            }

            // The root is assembled only after every child has been added to mainNode. The
            // document is then saved to the path passed in as directory.
            rootNode.AppendChild(mainNode);
            doc.AppendChild(rootNode);
            doc.Save(directory);
        }
    }
}
