/*
 * Serializes a PowerPoint property effect into XML under a given node, with element and attribute
 * names looked up from a string table. WriteEffect chooses between a key-point list (via
 * WritePoints and WritePoint) and a plain from/to pair. Each attribute is written in its own empty
 * catch, so a value that throws is dropped and the rest of the element is still written.
 */
using SyvoMex;
using Microsoft.Office.Interop.PowerPoint;
using System.Xml;

namespace AnimationImport
{
    partial class AnimationXmlReader
    {
        public enum ShapeReferenceKind {
            ShapeIndex,
            SolutionShape,
        }

        /// <summary>
        /// Builds one effect element, fills it, and appends it to node only once all its attributes
        /// and children are set.
        /// </summary>
        void WriteEffect(PropertyEffect p, XmlNode node) {
            XmlElement xe2 = node.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(93832));
            try {
                xe2.SetAttribute(Resources3.StringTable.GetString2(94178), p.Property.ToString());
            }
            catch { }
            // A nonempty point list replaces the From and To attributes entirely; both are never
            // written together.
            if (p.Points.Count > 0) {
                try {
                    WritePoints(p.Points, xe2);
                }
                catch { }
            }
            else {
                try {
                    xe2.SetAttribute(Resources3.StringTable.GetString2(94106), p.From.ToString());
                }
                catch { }
                try {
                    xe2.SetAttribute(Resources3.StringTable.GetString2(94118), p.To.ToString());
                }
                catch { }
            }
            node.AppendChild(xe2);
        }

        void WritePoints(AnimationPoints p, XmlNode node) {
            XmlElement xe2 = node.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(73890));
            // Points are written in enumeration order, one child element each.
            foreach (AnimationPoint ap in p) {
                WritePoint(ap, xe2);
            }
            node.AppendChild(xe2);
        }
        void WritePoint(AnimationPoint p, XmlNode node) {
            XmlElement xe2 = node.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(94340));
            try {
                xe2.SetAttribute(Resources3.StringTable.GetString2(94198), p.Time.ToString());
            }
            catch { }
            try { xe2.SetAttribute(Resources3.StringTable.GetString2(71970), p.Value.ToString()); }
            catch { }
            try { 
                // A null formula leaves the attribute out instead of writing an empty value.
                if (p.Formula != null)
                xe2.SetAttribute(Resources3.StringTable.GetString2(94210), p.Formula.ToString());
            }
            catch { }
            node.AppendChild(xe2);
        }
    }
}
