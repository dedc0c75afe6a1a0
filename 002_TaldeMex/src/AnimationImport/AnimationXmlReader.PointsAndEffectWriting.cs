/*
 * Copies animation data between PowerPoint interop objects and XML elements, in both directions.
 * When reading, ApplyAnimationPoints resizes an AnimationPoints collection to match the XML
 * children that carry a time attribute. It then passes each child and its point to
 * ApplyPointAttributes, which copies the time, value and formula. When writing, WriteEffect builds
 * an element for an effect's settings and adds child elements from WritePlaySettings,
 * WriteColorFormat and WriteSoundEffect, returning the sound file name that WriteSoundEffect
 * chose. Most interop reads sit in empty catch blocks, so a property that throws only leaves its
 * attribute out, and every XML name comes from Resources3.StringTable by numeric key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Ionic.Zip;
using System.IO;
using System.Xml;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using Binder = Microsoft.CSharp.RuntimeBinder.Binder;

namespace AnimationImport
{
    internal partial class AnimationXmlReader
    {
        /// <summary>
        /// Static call site shared by all instances; InvokeStringMethod creates it on its first
        /// call and reuses it on every later one.
        /// </summary>
        private static CallSite<Func<CallSite, Type, string, object, object>> stringMethodSite;

        /// <summary>
        /// Calls a static member of System.String, named by the string table, with a string-table
        /// constant and the given value as arguments. The call is bound at run time, so the value's
        /// runtime type picks the overload, and the dynamic result is compared with attribute text.
        /// </summary>
        private static dynamic InvokeStringMethod(object value)
        {
            if (stringMethodSite == null)
            {
                stringMethodSite = CallSite<Func<CallSite, Type, string, object, object>>.Create(Binder.InvokeMember(CSharpBinderFlags.None, Resources3.StringTable.GetString2(68754), null, typeof(AnimationXmlReader), new[]
                {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.IsStaticType, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.Constant, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                }));
            }
            // The typeof(string) argument matches the IsStaticType flag and the looked-up string
            // matches the Constant flag in the binder's argument list.
            return stringMethodSite.Target(stringMethodSite, typeof(string), Resources3.StringTable.GetString2(57112), value);
        }

        /// <summary>
        /// Copies one XML element's attributes onto one animation point. A time that is missing or
        /// fails Convert.ToSingle leaves the point's earlier time in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyPointAttributes(AnimationPoint thisPoint, BehaviorCopying.BehaviorCopier.AnimPropertyKind type, XmlElement me)
        {
            try {
                if (me.HasAttribute(Resources3.StringTable.GetString2(94198))) thisPoint.Time = Convert.ToSingle(me.GetAttribute(Resources3.StringTable.GetString2(94198)));
            } catch { } // pass
            // Only the three point kinds handled below read the value attribute; a point of any
            // other kind keeps its current value.
            if (me.HasAttribute(Resources3.StringTable.GetString2(71970))) {
                switch (type) {
                    // int_pt_F stores the text as a double and int_pt_End as an Int32. For
                    // example, "3" becomes 3.0 for F and 3 for End.
                    case BehaviorCopying.BehaviorCopier.AnimPropertyKind.int_pt_F: case BehaviorCopying.BehaviorCopier.AnimPropertyKind.int_pt_End:
                        try
                        {
                            // The value is rewritten only when its string form differs from the
                            // attribute. A null current value goes through the else branch, which
                            // sets 0 first so the point holds a number before the number from the
                            // attribute is assigned.
                            if (thisPoint.Value != null && InvokeStringMethod(thisPoint.Value) != me.GetAttribute(Resources3.StringTable.GetString2(71970)))
                            {
                                thisPoint.Value = type == BehaviorCopying.BehaviorCopier.AnimPropertyKind.int_pt_F ? (object)Convert.ToDouble(me.GetAttribute(Resources3.StringTable.GetString2(71970))) : Convert.ToInt32(me.GetAttribute(Resources3.StringTable.GetString2(71970)));
                            }
                            else
                            {
                                thisPoint.Value = 0;
                                thisPoint.Value = type == BehaviorCopying.BehaviorCopier.AnimPropertyKind.int_pt_F ? (object)Convert.ToDouble(me.GetAttribute(Resources3.StringTable.GetString2(71970))) : Convert.ToInt32(me.GetAttribute(Resources3.StringTable.GetString2(71970)));
                            }
                        }
                        catch
                        {
                            thisPoint.Value = 0;
                            thisPoint.Value = type == BehaviorCopying.BehaviorCopier.AnimPropertyKind.int_pt_F ? (object)Convert.ToDouble(me.GetAttribute(Resources3.StringTable.GetString2(71970))) : Convert.ToInt32(me.GetAttribute(Resources3.StringTable.GetString2(71970)));
                        }
                        break;

                    // int_pt_T stores the attribute text unchanged and skips the write when the
                    // current value already renders the same. If the comparison throws, for
                    // example on a value that cannot be bound, the text is assigned directly.
                    case BehaviorCopying.BehaviorCopier.AnimPropertyKind.int_pt_T:
                        try {
                            if (InvokeStringMethod(thisPoint.Value) != me.GetAttribute(Resources3.StringTable.GetString2(71970))) thisPoint.Value = me.GetAttribute(Resources3.StringTable.GetString2(71970));
                        } catch { thisPoint.Value = me.GetAttribute(Resources3.StringTable.GetString2(71970)); } // pass
                        break;
                }
            }
            // The formula is written only when the attribute exists and differs from the current
            // one. If reading or comparing throws, the catch assigns the attribute without that
            // check.
            try {
                if (me.HasAttribute(Resources3.StringTable.GetString2(94210)) && thisPoint.Formula != me.GetAttribute(Resources3.StringTable.GetString2(94210))) thisPoint.Formula = me.GetAttribute(Resources3.StringTable.GetString2(94210));
            } catch { thisPoint.Formula = me.GetAttribute(Resources3.StringTable.GetString2(94210)); } // pass
        }

        /// <summary>
        /// Makes the point collection mirror the timed child elements of the given element, then
        /// fills each point from its element.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyAnimationPoints(AnimationPoints animations, BehaviorCopying.BehaviorCopier.AnimPropertyKind type, XmlElement me)
        {
            List<XmlElement> animationList = new List<XmlElement>();
            // foreach casts every child node to XmlElement, so the element must contain only
            // element children.
            foreach (XmlElement thisNode in me.ChildNodes) {
                if (thisNode.HasAttribute(Resources3.StringTable.GetString2(94198))) animationList.Add(thisNode);
            }
            // With no timed children the collection is left untouched, including any points it
            // already holds.
            if (animationList.Count <= 0) return;
            {
                // The collection is 1-based, so animations[animations.Count] is the last point.
                // With 5 points and 3 timed children, x is 2 and points 5 and 4 are deleted.
                if (animations.Count > animationList.Count) {
                    int x = animations.Count - animationList.Count;
                    while (x-- > 0) animations[animations.Count].Delete();
                }else if (animations.Count < animationList.Count) {
                    // With 2 points and 4 timed children, x runs 3 to 4 and adds two points timed
                    // from children at indexes 2 and 3.
                    for(int x = animations.Count + 1;x <= animationList.Count;x++) {
                        AnimationPoint point = animations.Add();
                        point.Time = Convert.ToSingle(animationList[x - 1].GetAttribute(Resources3.StringTable.GetString2(94198)));
                        // New points get a placeholder value of the kind's type, 0 for numeric
                        // kinds and an empty string otherwise, before ApplyPointAttributes
                        // overwrites it.
                        if (type == BehaviorCopying.BehaviorCopier.AnimPropertyKind.int_pt_End || type == BehaviorCopying.BehaviorCopier.AnimPropertyKind.int_pt_F) point.Value = 0;
                        else point.Value = String.Empty;
                    }
                }
                // Timed child i goes to point i + 1 because of the 1-based indexing.
                for(int i = 0;i < animationList.Count;i++) ApplyPointAttributes(animations[i + 1], type, animationList[i]);
            }
        }

        /// <summary>
        /// Builds the effect element under parentNode and returns the sound file name from
        /// WriteSoundEffect, which the caller can use to locate the sound.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string WriteEffect(Shape thisShape, EffectInformation effectInfo, XmlNode parentNode, bool HasPlaySettings = false)
        {
            XmlElement effectElement = parentNode.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(83496));
            effectElement.SetAttribute(Resources3.StringTable.GetString2(83716), effectInfo.AfterEffect.ToString());
            
            // The background attribute is written only when HasTextFrame is msoTrue; any other
            // tri-state value skips it.
            if (thisShape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                effectElement.SetAttribute(Resources3.StringTable.GetString2(83658), effectInfo.AnimateBackground.ToString());

            effectElement.SetAttribute(Resources3.StringTable.GetString2(83626), effectInfo.TextUnitEffect.ToString());
            MsoTriState reverseState;
            // Reading these two properties can throw for some effects; the attribute is then
            // omitted and writing goes on.
            try {
                reverseState = effectInfo.AnimateTextInReverse;
                effectElement.SetAttribute(Resources3.StringTable.GetString2(94228), reverseState.ToString());
            } catch { } // pass
            
            try { effectElement.SetAttribute(Resources3.StringTable.GetString2(83520), effectInfo.BuildByLevelEffect.ToString()); } catch { } // pass

            // Play settings are written only when the caller asks for them, and they become the
            // first child of the effect element.
            if (HasPlaySettings) WritePlaySettings(effectInfo.PlaySettings, effectElement);

            // A failure inside WriteColorFormat before its own append leaves no dim element; the
            // rest of the effect is still written.
            try { WriteColorFormat(effectInfo.Dim, effectElement); } catch (Exception) { }
            // The sound element is not guarded here; WriteSoundEffect handles its own failures
            // internally.
            string soundFileName = WriteSoundEffect(effectInfo.SoundEffect, effectElement);
            // The effect element joins the document only after all its children are in place.
            parentNode.AppendChild(effectElement);
            return soundFileName;
        }

        /// <summary>
        /// Writes a sound element that records the sound's type. File details are added only for
        /// ppSoundFile.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string WriteSoundEffect(SoundEffect soundEffect, XmlNode parentNode)
        {
            string soundFileName = "";
            XmlElement soundEffectElement = parentNode.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(83790));
            soundEffectElement.SetAttribute(Resources3.StringTable.GetString2(79042), soundEffect.Type.ToString());
            try {
                if (soundEffect.Type == PpSoundEffectType.ppSoundFile) {
                    soundFileName = soundEffect.Name;
                    soundEffectElement.SetAttribute(Resources3.StringTable.GetString2(71958), soundFileName);
                    // TryResolveSoundFile may change soundFileName through ref. On success, the
                    // flag attribute takes one string-table value.
                    if (PowerPoint.AnimationCopy.AnimationCopier.TryResolveSoundFile(ref soundFileName)) 
                        soundEffectElement.SetAttribute(Resources3.StringTable.GetString2(83816), Resources3.StringTable.GetString2(57888));
                    else
                    {
                        // On failure the name becomes the current tick count plus the original
                        // extension, so "x.wav" becomes "<ticks>.wav". The name attribute is
                        // rewritten to match and the flag takes the other value.
                        soundFileName = DateTime.Now.Ticks + System.IO.Path.GetExtension(soundFileName);
                        soundEffectElement.SetAttribute(Resources3.StringTable.GetString2(83816), Resources3.StringTable.GetString2(71008));
                        soundEffectElement.SetAttribute(Resources3.StringTable.GetString2(71958), soundFileName);
                    }
                }
            } catch { } // pass
            parentNode.AppendChild(soundEffectElement);
            // For any type other than ppSoundFile this returns the empty string it started with.
            return soundFileName;
        }

        /// <summary>
        /// Writes a color element whose value is the integer from ResolveColorRgb, and returns the
        /// element after appending it to node.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public XmlElement WriteColorFormat(Microsoft.Office.Interop.PowerPoint.ColorFormat dim, XmlNode node)
        {
            XmlElement dimElement = node.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(69896));
            int colorType = PowerPointTools2.PowerPointHelpers.ResolveColorRgb(dim);
            dimElement.SetAttribute(Resources3.StringTable.GetString2(74240), colorType.ToString());
            // Brightness is added only when the feature gate reports BetaEnterprise as available,
            // and a throwing Brightness read is ignored.
            if (OfficeFeatures.FeatureGate.GetInstance().IsFeatureAvailable(OfficeFeatures.FeatureGate.OfficeFeature.BetaEnterprise)) {
                try { dimElement.SetAttribute(Resources3.StringTable.GetString2(83948), dim.Brightness.ToString()); } catch { } // pass
            }
            node.AppendChild(dimElement);
            return dimElement;
        }

        /// <summary>
        /// Each play setting is read in its own try block, so one failing property drops only its
        /// own attribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public XmlElement WritePlaySettings(PlaySettings playSettings, XmlNode node)
        {
            XmlElement playSettingsElement = node.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(92900));
            // An empty ActionVerb is left out rather than written as an empty attribute.
            try { if (playSettings.ActionVerb != "")playSettingsElement.SetAttribute(Resources3.StringTable.GetString2(92928), playSettings.ActionVerb); } catch { } // pass
            try { playSettingsElement.SetAttribute(Resources3.StringTable.GetString2(92952), playSettings.HideWhileNotPlaying.ToString()); } catch { } // pass
            try { playSettingsElement.SetAttribute(Resources3.StringTable.GetString2(92994), playSettings.LoopUntilStopped.ToString()); } catch { } // pass
            try { playSettingsElement.SetAttribute(Resources3.StringTable.GetString2(93186), playSettings.PauseAnimation.ToString()); } catch { } // pass
            try { playSettingsElement.SetAttribute(Resources3.StringTable.GetString2(93030), playSettings.PlayOnEntry.ToString()); } catch { } // pass
            try { playSettingsElement.SetAttribute(Resources3.StringTable.GetString2(93056), playSettings.RewindMovie.ToString()); } catch { } // pass
            try { playSettingsElement.SetAttribute(Resources3.StringTable.GetString2(93082), playSettings.StopAfterSlides.ToString()); } catch { } // pass

            node.AppendChild(playSettingsElement);
            return playSettingsElement;
        }

        /// <summary>
        /// Writes the effect parameters as attributes, each read in its own try block, and nests
        /// the Color2 color element inside the parameters element.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteEffectParameters(Microsoft.Office.Interop.PowerPoint.EffectParameters effectParameters, XmlNode node)
        {
            XmlElement effeeceParameterElement = node.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(83832));
            try { effeeceParameterElement.SetAttribute(Resources3.StringTable.GetString2(83858), effectParameters.Amount.ToString()); } catch { } // pass
            try { effeeceParameterElement.SetAttribute(Resources3.StringTable.GetString2(83874), effectParameters.Direction.ToString()); } catch { } // pass
            // A null FontName is skipped.
            try { if (effectParameters.FontName != null) effeeceParameterElement.SetAttribute(Resources3.StringTable.GetString2(83896), effectParameters.FontName); } catch { } // pass
            try { effeeceParameterElement.SetAttribute(Resources3.StringTable.GetString2(83928), effectParameters.Relative.ToString()); } catch { } // pass
            try { effeeceParameterElement.SetAttribute(Resources3.StringTable.GetString2(83916), effectParameters.Size.ToString()); } catch { } // pass
            try { WriteColorFormat(effectParameters.Color2, effeeceParameterElement); } catch { } // pass
            // The parameters element is appended to node only after all its attributes and the
            // nested color element are in place.
            node.AppendChild(effeeceParameterElement);
        }
    }
}
