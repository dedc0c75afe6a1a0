/*
 * Ribbon group element holding an ordered list of child elements of any type, which it renders
 * nested inside its XML tag and includes when the tree is flattened. Its key lists allow six
 * callbacks and eight static attributes, all starting blank or disabled.
 */
using System;
using System.Collections.Generic;

namespace TaldeMex.RibbonStructs
{
    [Serializable]
    public class Ribbon_Group : RibbonBase
    {
        private List<RibbonBase> _Ribbons;
        public List<RibbonBase> Ribbons
        {
            get { return _Ribbons; }
            set { _Ribbons = value; }
        }

        override public ERibbonType RibbonType()
        {
            return ERibbonType.group;
        }

        /// <summary>
        /// Children filtered out by application type or user mode return "" and are skipped, so
        /// they leave no blank line. The break after the last child is removed by cutting two
        /// characters, and if nothing remains GetXML writes the group as self-closing.
        /// </summary>
        override protected string GetChildXML(EApplicationType appType, EUserMode userMode, int space = 0)
        {
            string xml = "";

            if (_Ribbons != null && _Ribbons.Count > 0)
            {
                string cXML;
                foreach (RibbonBase menu in _Ribbons)
                {
                    cXML = menu.GetXML(appType, userMode, space);
                    if (!string.IsNullOrEmpty(cXML))
                    {
                        xml += cXML + Environment.NewLine;
                    }
                }
                if (xml.IndexOf(Environment.NewLine) >= 0)
                {
                    xml = xml.Substring(0, xml.Length - 2);
                }
            }
            return xml;
        }

        /// <summary>
        /// Pre-order: the group first, then each child's own flattened list in order.
        /// </summary>
        public override List<RibbonBase> GetRibbonList()
        {
            List<RibbonBase> list = base.GetRibbonList();
            if (this._Ribbons != null)
            {
                foreach (var ribbon in this._Ribbons)
                {
                    list.AddRange(ribbon.GetRibbonList());
                }
            }
            return list;
        }

        override protected ERibbonPropertyEventType[] GetPropertyEvents()
        {
            return new ERibbonPropertyEventType[] {
                ERibbonPropertyEventType.getImage,
                ERibbonPropertyEventType.getKeytip,
                ERibbonPropertyEventType.getLabel,
                ERibbonPropertyEventType.getScreentip,
                ERibbonPropertyEventType.getSupertip,
                ERibbonPropertyEventType.getVisible
            };
        }

        /// <summary>
        /// autoScale and centerVertically have no matching callback here, so GetXML writes them as
        /// static values whenever they are set.
        /// </summary>
        override protected ERibbonPropertyType[] GetPropertys()
        {
            return new ERibbonPropertyType[] {
                ERibbonPropertyType.autoScale,
                ERibbonPropertyType.centerVertically,
                ERibbonPropertyType.image,
                ERibbonPropertyType.keytip,
                ERibbonPropertyType.label,
                ERibbonPropertyType.screentip,
                ERibbonPropertyType.supertip,
                ERibbonPropertyType.visible
            };
        }

        public Ribbon_Group()
            : base()
        {
            _Ribbons = new List<RibbonBase>();
        }
    }
}
