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
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteTiming(Timing a, XmlNode b, string c = "")
        {
            XmlElement xmlElement = b.OwnerDocument.CreateElement(StringTable.GetString2(83588));
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(93552), a.Accelerate.ToString());
            }
            catch
            {
            }
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(93576), a.Decelerate.ToString());
            }
            catch
            {
            }
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(93300), a.AutoReverse.ToString());
            }
            catch
            {
            }
            // BounceEnd and BounceEndIntensity are read only when the PowerPoint2010 feature is
            // available. On other installs the attributes are left out entirely rather than
            // written with a default.
            if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.PowerPoint2010))
            {
                try
                {
                    xmlElement.SetAttribute(StringTable.GetString2(93326), a.BounceEnd.ToString());
                }
                catch
                {
                }
                try
                {
                    xmlElement.SetAttribute(StringTable.GetString2(93348), a.BounceEndIntensity.ToString());
                }
                catch
                {
                }
            }
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(93218), a.Duration.ToString());
            }
            catch
            {
            }
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(83072), a.RepeatCount.ToString());
            }
            catch
            {
            }
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(93414), a.RepeatDuration.ToString());
            }
            catch
            {
            }
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(93446), a.Restart.ToString());
            }
            catch
            {
            }
            // Each property is read in its own try block, so an interop exception on one property
            // drops only that attribute and the rest of the element is still written.
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(93478), a.RewindAtEnd.ToString());
            }
            catch
            {
            }
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(93504), a.SmoothEnd.ToString());
            }
            catch
            {
            }
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(93526), a.SmoothStart.ToString());
            }
            catch
            {
            }
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(93600), a.Speed.ToString());
            }
            catch
            {
            }
            try
            {
                // TriggerBookmark is gated on the same PowerPoint2010 feature, and it is skipped
                // when null so that no empty attribute is written.
                if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.PowerPoint2010) && a.TriggerBookmark != null)
                {
                    xmlElement.SetAttribute(StringTable.GetString2(93614), a.TriggerBookmark);
                }
            }
            catch
            {
            }
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(93238), a.TriggerDelayTime.ToString());
            }
            catch
            {
            }
            try
            {
                // The shape name passed in c is recorded only for on-shape-click triggers. The
                // default empty string means no shape attribute, which is why WriteBehavior passes
                // "".
                if (a.TriggerType == MsoAnimTriggerType.msoAnimTriggerOnShapeClick && c != "")
                {
                    xmlElement.SetAttribute(StringTable.GetString2(93136), c);
                }
            }
            catch
            {
            }
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(93274), a.TriggerType.ToString());
            }
            catch
            {
            }
            b.AppendChild(xmlElement);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteBehaviors(AnimationBehaviors a, XmlNode b, Dictionary<int, BehaviorValues> c)
        {
            XmlElement xmlElement = b.OwnerDocument.CreateElement(StringTable.GetString2(83982));
            int num = 0;
            foreach (Microsoft.Office.Interop.PowerPoint.AnimationBehavior animationBehavior in a)
            {
                BehaviorValues effectTarget = BehaviorValues.All;
                if (c.ContainsKey(num))
                {
                    effectTarget = c[num];
                }
                // The index is advanced before the write, but the lookup above has already used
                // the current value, so positions stay zero-based. A behavior that throws here
                // still stops the whole loop, because this call is not wrapped in a try.
                num++;
                this.WriteBehavior(animationBehavior, xmlElement, effectTarget);
            }
            b.AppendChild(xmlElement);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteBehavior(AnimationBehavior a, XmlNode b, BehaviorValues c = BehaviorValues.All)
        {
            XmlElement xmlElement = b.OwnerDocument.CreateElement(StringTable.GetString2(94272));
            xmlElement.SetAttribute(StringTable.GetString2(79042), a.Type.ToString());
            if (a.Accumulate != MsoAnimAccumulate.msoAnimAccumulateNone)
            {
                xmlElement.SetAttribute(StringTable.GetString2(93648), a.Accumulate.ToString());
            }
            if (a.Additive != MsoAnimAdditive.msoAnimAdditiveAddBase)
            {
                xmlElement.SetAttribute(StringTable.GetString2(93672), a.Additive.ToString());
            }
            this.WriteTiming(a.Timing, xmlElement, "");
            switch (a.Type)
            {
                case MsoAnimType.msoAnimTypeMotion:
                    // A timing speed of exactly -1 selects the normalized path output in
                    // WriteMotionEffect. Any other speed keeps the path string exactly as
                    // PowerPoint returns it.
                    this.WriteMotionEffect(a.Timing.Speed == -1f, a.MotionEffect, xmlElement);
                    break;
                case MsoAnimType.msoAnimTypeColor:
                    this.WriteColorEffect(a.ColorEffect, xmlElement);
                    break;
                case MsoAnimType.msoAnimTypeScale:
                    // Only the scale and rotation writers receive c. The other effect types always
                    // write all of their values.
                    this.WriteScaleEffect(a.ScaleEffect, xmlElement, c);
                    break;
                case MsoAnimType.msoAnimTypeRotation:
                    this.WriteRotationEffect(a.RotationEffect, xmlElement, c);
                    break;
                case MsoAnimType.msoAnimTypeProperty:
                    this.WriteEffect(a.PropertyEffect, xmlElement);
                    break;
                case MsoAnimType.msoAnimTypeCommand:
                    this.WriteCommandEffect(a.CommandEffect, xmlElement);
                    break;
                case MsoAnimType.msoAnimTypeFilter:
                    this.WriteFilterEffect(a.FilterEffect, xmlElement);
                    break;
                case MsoAnimType.msoAnimTypeSet:
                    this.WriteSetEffect(a.SetEffect, xmlElement);
                    // Behavior types not listed here, such as mixed or none, get a behavior
                    // element that holds only its attributes and timing.
                    break;
            }
            b.AppendChild(xmlElement);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteColorEffect(ColorEffect a, XmlNode b)
        {
            XmlElement xmlElement = b.OwnerDocument.CreateElement(StringTable.GetString2(93748));
            bool flag = false;
            bool flag2 = false;
            bool flag3 = false;
            try
            {
                flag = (a.From.Type == Office.MsoColorType.msoColorTypeRGB && a.From.RGB == 0);
            }
            catch
            {
            }
            try
            {
                flag2 = (a.By.Type == Office.MsoColorType.msoColorTypeRGB && a.By.RGB == 0);
            }
            catch
            {
            }
            try
            {
                flag3 = (a.To.Type == Office.MsoColorType.msoColorTypeScheme);
            }
            catch
            {
            }
            // When From and By are both RGB 0 and To is a scheme colour, only the To colour is
            // written. From and By are then treated as unset rather than as black.
            bool flag4 = flag && flag3 && flag2;
            if (flag4)
            {
                XmlElement xmlElement2 = WriteColorFormat(a.To, xmlElement);
                xmlElement2.SetAttribute(StringTable.GetString2(93968), StringTable.GetString2(94118));
            }
            else
            {
                // In the general case each colour is written separately, and any one that throws
                // is simply left out. Each output is tagged with a role attribute that uses the
                // same names as the rotation By/From/To attributes.
                try
                {
                    XmlElement xmlElement3 = WriteColorFormat(a.By, xmlElement);
                    xmlElement3.SetAttribute(StringTable.GetString2(93968), StringTable.GetString2(94098));
                }
                catch
                {
                }
                try
                {
                    XmlElement xmlElement4 = WriteColorFormat(a.From, xmlElement);
                    xmlElement4.SetAttribute(StringTable.GetString2(93968), StringTable.GetString2(94106));
                }
                catch
                {
                }
                try
                {
                    XmlElement xmlElement5 = WriteColorFormat(a.To, xmlElement);
                    xmlElement5.SetAttribute(StringTable.GetString2(93968), StringTable.GetString2(94118));
                }
                catch
                {
                }
            }
            b.AppendChild(xmlElement);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteMotionEffect(bool a, MotionEffect b, XmlNode c)
        {
            XmlElement xmlElement = c.OwnerDocument.CreateElement(StringTable.GetString2(93720));
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(94030), b.ByX.ToString());
            }
            catch
            {
            }
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(94040), b.ByY.ToString());
            }
            catch
            {
            }
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(94050), b.FromX.ToString());
            }
            catch
            {
            }
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(94064), b.FromY.ToString());
            }
            catch
            {
            }
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(94078), b.ToX.ToString());
            }
            catch
            {
            }
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(94088), b.ToY.ToString());
            }
            catch
            {
            }
            try
            {
                if (b.Path != null)
                {
                    // The path is normalized only for motion whose speed is -1, as decided in
                    // WriteBehavior. A path that is null gets no path attribute at all.
                    if (a)
                    {
                        MotionPathEditor motionPathEditor = new MotionPathEditor(b.Path);
                        xmlElement.SetAttribute(StringTable.GetString2(94018), motionPathEditor.NormalizePath());
                    }
                    else
                    {
                        xmlElement.SetAttribute(StringTable.GetString2(94018), b.Path);
                    }
                }
            }
            catch
            {
            }
            c.AppendChild(xmlElement);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteScaleEffect(ScaleEffect a, XmlNode b, BehaviorValues c = BehaviorValues.All)
        {
            XmlElement xmlElement = b.OwnerDocument.CreateElement(StringTable.GetString2(93774));
            // c limits which value groups are written. By writes only ByX and ByY. FromTo writes
            // From and To. To writes only To. All writes every group.
            if (c == BehaviorValues.All || c == BehaviorValues.By)
            {
                try
                {
                    xmlElement.SetAttribute(StringTable.GetString2(94030), a.ByX.ToString());
                }
                catch
                {
                }
                try
                {
                    xmlElement.SetAttribute(StringTable.GetString2(94040), a.ByY.ToString());
                }
                catch
                {
                }
            }
            if (c == BehaviorValues.All || c == BehaviorValues.FromTo)
            {
                try
                {
                    xmlElement.SetAttribute(StringTable.GetString2(94050), a.FromX.ToString());
                }
                catch
                {
                }
                try
                {
                    xmlElement.SetAttribute(StringTable.GetString2(94064), a.FromY.ToString());
                }
                catch
                {
                }
            }
            // The To values are written for All, FromTo and To, so both FromTo and To always carry
            // an end point.
            if (c == BehaviorValues.All || c == BehaviorValues.FromTo || c == BehaviorValues.To)
            {
                try
                {
                    xmlElement.SetAttribute(StringTable.GetString2(94078), a.ToX.ToString());
                }
                catch
                {
                }
                try
                {
                    xmlElement.SetAttribute(StringTable.GetString2(94088), a.ToY.ToString());
                }
                catch
                {
                }
            }
            b.AppendChild(xmlElement);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteRotationEffect(RotationEffect a, XmlNode b, BehaviorValues c = BehaviorValues.All)
        {
            XmlElement xmlElement = b.OwnerDocument.CreateElement(StringTable.GetString2(93800));
            // The same selection rules as for scale apply here to the single-valued By, From and
            // To angles.
            if (c == BehaviorValues.All || c == BehaviorValues.By)
            {
                try
                {
                    xmlElement.SetAttribute(StringTable.GetString2(94098), a.By.ToString());
                }
                catch
                {
                }
            }
            if (c == BehaviorValues.All || c == BehaviorValues.FromTo)
            {
                try
                {
                    xmlElement.SetAttribute(StringTable.GetString2(94106), a.From.ToString());
                }
                catch
                {
                }
            }
            if (c == BehaviorValues.All || c == BehaviorValues.FromTo || c == BehaviorValues.To)
            {
                try
                {
                    xmlElement.SetAttribute(StringTable.GetString2(94118), a.To.ToString());
                }
                catch
                {
                }
            }
            b.AppendChild(xmlElement);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteCommandEffect(CommandEffect a, XmlNode b)
        {
            XmlElement xmlElement = b.OwnerDocument.CreateElement(StringTable.GetString2(93864));
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(79042), a.Type.ToString());
            }
            catch
            {
            }
            try
            {
                // A null command string is skipped rather than written as an empty attribute.
                if (a.Command != null)
                {
                    xmlElement.SetAttribute(StringTable.GetString2(94126), a.Command);
                }
            }
            catch
            {
            }
            b.AppendChild(xmlElement);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteFilterEffect(FilterEffect a, XmlNode b)
        {
            XmlElement xmlElement = b.OwnerDocument.CreateElement(StringTable.GetString2(93894));
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(79042), a.Type.ToString());
            }
            catch
            {
            }
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(94144), a.Subtype.ToString());
            }
            catch
            {
            }
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(94162), a.Reveal.ToString());
            }
            catch
            {
            }
            b.AppendChild(xmlElement);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteSetEffect(SetEffect a, XmlNode b)
        {
            XmlElement xmlElement = b.OwnerDocument.CreateElement(StringTable.GetString2(93922));
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(94178), a.Property.ToString());
            }
            catch
            {
            }
            try
            {
                xmlElement.SetAttribute(StringTable.GetString2(94118), a.To.ToString());
            }
            catch
            {
            }
            b.AppendChild(xmlElement);
        }
    }
}
