/*
 * Serializes PowerPoint animation behaviors and their timing into nested XML elements under a
 * parent node the caller supplies. WriteBehaviors walks a behaviors collection and picks a
 * per-position BehaviorValues filter for each one. WriteBehavior then writes the behavior's own
 * attributes and a timing child through WriteTiming, and dispatches on the behavior type to one
 * effect writer. Each writer creates its element from the parent's OwnerDocument, sets attributes
 * as strings, and appends the element to the parent only after those attributes are set. Most
 * property reads sit in their own try/catch, so a property that throws drops just that attribute
 * and leaves the rest of the element intact.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.PowerPoint;
using System.Runtime.CompilerServices;
using System.Xml;
using MotionPathEditing;
using OfficeFeatures;
using Resources3;

namespace AnimationImport
{
    using Office = Microsoft.Office.Core;
    internal partial class AnimationXmlReader
    {
        /// <summary>
        /// Adds one timing element to parent, with one attribute per readable Timing property. Each
        /// property is read inside its own try/catch, so a throwing getter omits only its
        /// attribute. The element is still appended when every read fails, leaving it without
        /// attributes. triggerKey is only used for on-shape-click triggers; see the check further
        /// down.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteTiming(Timing timing, XmlNode parent, string triggerKey = "")
        {
            XmlElement xmlElement = parent.OwnerDocument.CreateElement(StringTable.GetString2(83588));
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(93552), timing.Accelerate.ToString());
            }
            catch
            {
            }
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(93576), timing.Decelerate.ToString());
            }
            catch
            {
            }
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(93300), timing.AutoReverse.ToString());
            }
            catch
            {
            }
            // The bounce properties are read only when the feature gate reports PowerPoint2010 as
            // available. Otherwise neither attribute is written and neither getter is called.
            if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.PowerPoint2010))
            {
                try
                {
                    xmlElement.SetAttribute(StringTable.GetString2(93326), timing.BounceEnd.ToString());
                }
                catch
                {
                }
                try
                {
                    xmlElement.SetAttribute(StringTable.GetString2(93348), timing.BounceEndIntensity.ToString());
                }
                catch
                {
                }
            }
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(93218), timing.Duration.ToString());
            }
            catch
            {
            }
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(83072), timing.RepeatCount.ToString());
            }
            catch
            {
            }
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(93414), timing.RepeatDuration.ToString());
            }
            catch
            {
            }
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(93446), timing.Restart.ToString());
            }
            catch
            {
            }
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(93478), timing.RewindAtEnd.ToString());
            }
            catch
            {
            }
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(93504), timing.SmoothEnd.ToString());
            }
            catch
            {
            }
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(93526), timing.SmoothStart.ToString());
            }
            catch
            {
            }
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(93600), timing.Speed.ToString());
            }
            catch
            {
            }
            try
            {
                // The bookmark is set as the raw string rather than through ToString. A null
                // bookmark, or an unavailable feature, leaves the attribute out.
                if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.PowerPoint2010) && timing.TriggerBookmark != null)
                {
                    xmlElement.SetAttribute(StringTable.GetString2(93614), timing.TriggerBookmark);
                }
            }
            catch
            {
            }
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(93238), timing.TriggerDelayTime.ToString());
            }
            catch
            {
            }
            try
            {
                // The shape name passed in triggerKey is recorded only for on-shape-click triggers. The
                // default empty string means no shape attribute, which is why WriteBehavior passes
                // "".
                if (timing.TriggerType == MsoAnimTriggerType.msoAnimTriggerOnShapeClick && triggerKey != "")
                {
                    xmlElement.SetAttribute(StringTable.GetString2(93136), triggerKey);
                }
            }
            catch
            {
            }
            try
            {
                // The trigger type is always attempted, whatever triggerKey holds. The shape
                // attribute above is an extra that appears only alongside an on-shape-click type.
                xmlElement.SetAttribute(StringTable.GetString2(93274), timing.TriggerType.ToString());
            }
            catch
            {
            }
            // The element is appended last, so attribute order in the output follows the order of
            // the SetAttribute calls above.
            parent.AppendChild(xmlElement);
        }

        /// <summary>
        /// Wraps every behavior in one container element. behaviorValues is keyed by the zero-based
        /// position of each behavior in enumeration order, and any position without a key gets
        /// BehaviorValues.All. For example, {1: By} over three behaviors passes All, By, All. An
        /// empty dictionary passes All to every behavior. An empty collection still produces and
        /// appends the empty container.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteBehaviors(AnimationBehaviors behaviors, XmlNode parent, Dictionary<int, BehaviorValues> behaviorValues)
        {
            XmlElement xmlElement = parent.OwnerDocument.CreateElement(StringTable.GetString2(83982));
            int behaviorIndex = 0;
            foreach (Microsoft.Office.Interop.PowerPoint.AnimationBehavior animationBehavior in behaviors)
            {
                BehaviorValues effectTarget = BehaviorValues.All;
                if (behaviorValues.ContainsKey(behaviorIndex))
                {
                    effectTarget = behaviorValues[behaviorIndex];
                }
                // The index advances for every enumerated behavior, whether or not it had a
                // dictionary entry, which keeps the keys aligned with the behaviors' positions.
                behaviorIndex++;
                this.WriteBehavior(animationBehavior, xmlElement, effectTarget);
            }
            parent.AppendChild(xmlElement);
        }

        /// <summary>
        /// Writes one behavior element. Its Type attribute is set outside any try/catch, so an
        /// exception reading Type propagates to the caller instead of being swallowed. Accumulate
        /// and Additive are written only when they differ from msoAnimAccumulateNone and
        /// msoAnimAdditiveAddBase, so those two values are represented by the attribute's absence.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteBehavior(AnimationBehavior behavior, XmlNode parent, BehaviorValues valuesToWrite = BehaviorValues.All)
        {
            XmlElement xmlElement = parent.OwnerDocument.CreateElement(StringTable.GetString2(94272));
            xmlElement.SetAttribute(StringTable.GetString2(79042), behavior.Type.ToString());
            if (behavior.Accumulate != MsoAnimAccumulate.msoAnimAccumulateNone)
            {
                xmlElement.SetAttribute(StringTable.GetString2(93648), behavior.Accumulate.ToString());
            }
            if (behavior.Additive != MsoAnimAdditive.msoAnimAdditiveAddBase)
            {
                xmlElement.SetAttribute(StringTable.GetString2(93672), behavior.Additive.ToString());
            }
            // The timing child is added before the effect child, so within the behavior element
            // the timing element always comes first. The empty triggerKey suppresses the shape
            // attribute.
            this.WriteTiming(behavior.Timing, xmlElement, "");
            // A behavior type that matches none of these cases gets no effect child, only its
            // attributes and timing.
            switch (behavior.Type)
            {
                case MsoAnimType.msoAnimTypeMotion:
                    // normalizePath is true exactly when the behavior's Timing.Speed equals -1,
                    // and it selects the path form written by WriteMotionEffect.
                    this.WriteMotionEffect(behavior.Timing.Speed == -1f, behavior.MotionEffect, xmlElement);
                    break;
                case MsoAnimType.msoAnimTypeColor:
                    this.WriteColorEffect(behavior.ColorEffect, xmlElement);
                    break;
                case MsoAnimType.msoAnimTypeScale:
                    // Only the scale and rotation writers receive valuesToWrite. The other effect types always
                    // write all of their values.
                    this.WriteScaleEffect(behavior.ScaleEffect, xmlElement, valuesToWrite);
                    break;
                case MsoAnimType.msoAnimTypeRotation:
                    this.WriteRotationEffect(behavior.RotationEffect, xmlElement, valuesToWrite);
                    break;
                case MsoAnimType.msoAnimTypeProperty:
                    this.WriteEffect(behavior.PropertyEffect, xmlElement);
                    break;
                case MsoAnimType.msoAnimTypeCommand:
                    this.WriteCommandEffect(behavior.CommandEffect, xmlElement);
                    break;
                case MsoAnimType.msoAnimTypeFilter:
                    this.WriteFilterEffect(behavior.FilterEffect, xmlElement);
                    break;
                case MsoAnimType.msoAnimTypeSet:
                    this.WriteSetEffect(behavior.SetEffect, xmlElement);
                    break;
            }
            parent.AppendChild(xmlElement);
        }

        /// <summary>
        /// Writes a color effect element with one color child per endpoint, each tagged through the
        /// same attribute key. If From and By are both RGB 0 and To is a scheme color, only the To
        /// child is written. Otherwise By, From and To are written in that order, each in its own
        /// try/catch. The three flags start false, so a comparison that throws counts as a mismatch
        /// and leads to the three-child path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteColorEffect(ColorEffect colorEffect, XmlNode parent)
        {
            XmlElement xmlElement = parent.OwnerDocument.CreateElement(StringTable.GetString2(93748));
            bool fromIsBlack = false;
            bool byIsBlack = false;
            bool toIsScheme = false;
            try
            {
                fromIsBlack = (colorEffect.From.Type == Office.MsoColorType.msoColorTypeRGB && colorEffect.From.RGB == 0);
            }
            catch
            {
            }
            try
            {
                byIsBlack = (colorEffect.By.Type == Office.MsoColorType.msoColorTypeRGB && colorEffect.By.RGB == 0);
            }
            catch
            {
            }
            try
            {
                toIsScheme = (colorEffect.To.Type == Office.MsoColorType.msoColorTypeScheme);
            }
            catch
            {
            }
            // In this branch WriteColorFormat and SetAttribute run outside any try/catch, so an
            // exception here propagates to the caller.
            if (fromIsBlack && toIsScheme && byIsBlack)
            {
                XmlElement colorElement = WriteColorFormat(colorEffect.To, xmlElement);
                // This tag value is the same one the To child receives in the other branch, so the
                // lone child is labelled exactly like a normal To entry.
                colorElement.SetAttribute(StringTable.GetString2(93968), StringTable.GetString2(94118));
            }
            else
            {
                try
                {
                    XmlElement colorElement = WriteColorFormat(colorEffect.By, xmlElement);
                    // The tag values for By, From and To (string ids 94098, 94106, 94118) are the
                    // same ids that WriteRotationEffect uses as its By, From and To attribute
                    // keys.
                    colorElement.SetAttribute(StringTable.GetString2(93968), StringTable.GetString2(94098));
                }
                catch
                {
                }
                try
                {
                    XmlElement colorElement = WriteColorFormat(colorEffect.From, xmlElement);
                    colorElement.SetAttribute(StringTable.GetString2(93968), StringTable.GetString2(94106));
                }
                catch
                {
                }
                try
                {
                    XmlElement colorElement = WriteColorFormat(colorEffect.To, xmlElement);
                    colorElement.SetAttribute(StringTable.GetString2(93968), StringTable.GetString2(94118));
                }
                catch
                {
                }
            }
            parent.AppendChild(xmlElement);
        }

        /// <summary>
        /// Writes a motion effect element with the By, From and To coordinate pairs and then the
        /// path. These six coordinate attribute keys share their string ids with the ones
        /// WriteScaleEffect uses. Each value is read in its own try/catch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteMotionEffect(bool normalizePath, MotionEffect motionEffect, XmlNode parent)
        {
            XmlElement xmlElement = parent.OwnerDocument.CreateElement(StringTable.GetString2(93720));
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(94030), motionEffect.ByX.ToString());
            }
            catch
            {
            }
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(94040), motionEffect.ByY.ToString());
            }
            catch
            {
            }
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(94050), motionEffect.FromX.ToString());
            }
            catch
            {
            }
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(94064), motionEffect.FromY.ToString());
            }
            catch
            {
            }
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(94078), motionEffect.ToX.ToString());
            }
            catch
            {
            }
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(94088), motionEffect.ToY.ToString());
            }
            catch
            {
            }
            try
            {
                // A null path writes no path attribute. Otherwise both branches use the same
                // attribute key and differ only in the value.
                if (motionEffect.Path != null)
                {
                    if (normalizePath)
                    {
                        // When normalizePath is true, the value is whatever
                        // MotionPathEditor.NormalizePath returns for the path, instead of the raw
                        // path string.
                        MotionPathEditor motionPathEditor = new MotionPathEditor(motionEffect.Path);
                        xmlElement.SetAttribute(StringTable.GetString2(94018), motionPathEditor.NormalizePath());
                    }
                    else
                    {
                        xmlElement.SetAttribute(StringTable.GetString2(94018), motionEffect.Path);
                    }
                }
            }
            catch
            {
            }
            parent.AppendChild(xmlElement);
        }

        /// <summary>
        /// Writes a scale effect element whose X/Y value pairs are filtered by valuesToWrite. For
        /// example, To writes only ToX and ToY, while FromTo writes FromX, FromY, ToX and ToY but
        /// no By pair. A value matching none of the checks writes no attributes, and the element is
        /// still appended.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteScaleEffect(ScaleEffect scaleEffect, XmlNode parent, BehaviorValues valuesToWrite = BehaviorValues.All)
        {
            XmlElement xmlElement = parent.OwnerDocument.CreateElement(StringTable.GetString2(93774));
            // valuesToWrite limits which value groups are written. By writes only ByX and ByY. FromTo writes
            // From and To. To writes only To. All writes every group.
            if (valuesToWrite == BehaviorValues.All || valuesToWrite == BehaviorValues.By)
            {
                try
                {
                    xmlElement.SetAttribute(StringTable.GetString2(94030), scaleEffect.ByX.ToString());
                }
                catch
                {
                }
                try
                {
                    xmlElement.SetAttribute(StringTable.GetString2(94040), scaleEffect.ByY.ToString());
                }
                catch
                {
                }
            }
            if (valuesToWrite == BehaviorValues.All || valuesToWrite == BehaviorValues.FromTo)
            {
                try
                {
                    xmlElement.SetAttribute(StringTable.GetString2(94050), scaleEffect.FromX.ToString());
                }
                catch
                {
                }
                try
                {
                    xmlElement.SetAttribute(StringTable.GetString2(94064), scaleEffect.FromY.ToString());
                }
                catch
                {
                }
            }
            // To values pass this test for All, FromTo and To alike, so the To pair is the only
            // group shared by three filter values.
            if (valuesToWrite == BehaviorValues.All || valuesToWrite == BehaviorValues.FromTo || valuesToWrite == BehaviorValues.To)
            {
                try
                {
                    xmlElement.SetAttribute(StringTable.GetString2(94078), scaleEffect.ToX.ToString());
                }
                catch
                {
                }
                try
                {
                    xmlElement.SetAttribute(StringTable.GetString2(94088), scaleEffect.ToY.ToString());
                }
                catch
                {
                }
            }
            parent.AppendChild(xmlElement);
        }

        /// <summary>
        /// Applies the same By / FromTo / To grouping as WriteScaleEffect, but each group is a
        /// single scalar value rather than an X/Y pair. For example, By writes only the By
        /// attribute, and To writes only To.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteRotationEffect(RotationEffect rotationEffect, XmlNode parent, BehaviorValues valuesToWrite = BehaviorValues.All)
        {
            XmlElement xmlElement = parent.OwnerDocument.CreateElement(StringTable.GetString2(93800));
            if (valuesToWrite == BehaviorValues.All || valuesToWrite == BehaviorValues.By)
            {
                try
                {
                    xmlElement.SetAttribute(StringTable.GetString2(94098), rotationEffect.By.ToString());
                }
                catch
                {
                }
            }
            if (valuesToWrite == BehaviorValues.All || valuesToWrite == BehaviorValues.FromTo)
            {
                try
                {
                    xmlElement.SetAttribute(StringTable.GetString2(94106), rotationEffect.From.ToString());
                }
                catch
                {
                }
            }
            if (valuesToWrite == BehaviorValues.All || valuesToWrite == BehaviorValues.FromTo || valuesToWrite == BehaviorValues.To)
            {
                try
                {
                    xmlElement.SetAttribute(StringTable.GetString2(94118), rotationEffect.To.ToString());
                }
                catch
                {
                }
            }
            parent.AppendChild(xmlElement);
        }

        /// <summary>
        /// Writes a command effect element with its Type and its Command string. A null Command
        /// leaves that attribute out, and the Type attribute uses the same key id as the behavior's
        /// Type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteCommandEffect(CommandEffect commandEffect, XmlNode parent)
        {
            XmlElement xmlElement = parent.OwnerDocument.CreateElement(StringTable.GetString2(93864));
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(79042), commandEffect.Type.ToString());
            }
            catch
            {
            }
            try
            {
                if (commandEffect.Command != null)
                {
                    xmlElement.SetAttribute(StringTable.GetString2(94126), commandEffect.Command);
                }
            }
            catch
            {
            }
            parent.AppendChild(xmlElement);
        }

        /// <summary>
        /// Writes a filter effect element with Type, Subtype and Reveal, each converted with
        /// ToString and each guarded, so a failing read drops only that attribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteFilterEffect(FilterEffect filterEffect, XmlNode parent)
        {
            XmlElement xmlElement = parent.OwnerDocument.CreateElement(StringTable.GetString2(93894));
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(79042), filterEffect.Type.ToString());
            }
            catch
            {
            }
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(94144), filterEffect.Subtype.ToString());
            }
            catch
            {
            }
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(94162), filterEffect.Reveal.ToString());
            }
            catch
            {
            }
            parent.AppendChild(xmlElement);
        }

        /// <summary>
        /// Writes a set effect element with the target Property and the To value. To is written
        /// through ToString, and its attribute key shares id 94118 with the rotation To key and the
        /// color To tag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteSetEffect(SetEffect setEffect, XmlNode parent)
        {
            XmlElement xmlElement = parent.OwnerDocument.CreateElement(StringTable.GetString2(93922));
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(94178), setEffect.Property.ToString());
            }
            catch
            {
            }
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(94118), setEffect.To.ToString());
            }
            catch
            {
            }
            parent.AppendChild(xmlElement);
        }
    }
}
