/*
 * Ribbon tab element that owns an ordered list of groups and renders them nested inside its tag,
 * one tab deeper. Only groups may be its children. The tab supports keytip, label and visible,
 * each written either as a static value or as its matching get callback.
 */
using System;
using System.Collections.Generic;

namespace TaldeMex.RibbonStructs
{
    [Serializable]
    public class Ribbon_Tab : RibbonBase
    {
        override public ERibbonType RibbonType()
        {
            return ERibbonType.tab;
        }

        private List<Ribbon_Group> _Groups;
        public List<Ribbon_Group> Groups
        {
            get { return _Groups; }
            set { _Groups = value; }
        }

        /// <summary>
        /// Joins children the same way as the other containers: skipped groups add nothing, the
        /// last line break is cut, and an empty result makes the tab self-closing.
        /// </summary>
        override protected string GetChildXML(EApplicationType appType, EUserMode userMode, int space = 0)
        {
            string xml = "";

            if (_Groups != null && _Groups.Count > 0)
            {
                string cXML;
                foreach (Ribbon_Group menu in _Groups)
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
        /// Flattens to the tab, then each group followed by its contents.
        /// </summary>
        public override List<RibbonBase> GetRibbonList()
        {
            List<RibbonBase> list = base.GetRibbonList();
            if (this._Groups != null)
            {
                foreach (var group in this._Groups)
                {
                    list.AddRange(group.GetRibbonList());
                }
            }
            return list;
        }

        override protected ERibbonPropertyEventType[] GetPropertyEvents()
        {
            return new ERibbonPropertyEventType[] {
                ERibbonPropertyEventType.getKeytip,
                ERibbonPropertyEventType.getLabel,
                ERibbonPropertyEventType.getVisible
            };
        }

        override protected ERibbonPropertyType[] GetPropertys()
        {
            return new ERibbonPropertyType[] {
                ERibbonPropertyType.keytip,
                ERibbonPropertyType.label,
                ERibbonPropertyType.visible
            };
        }

        /// <summary>
        /// Groups starts as an empty list; a null assigned through the setter is tolerated by
        /// GetChildXML and GetRibbonList.
        /// </summary>
        public Ribbon_Tab()
            : base()
        {
            _Groups = new List<Ribbon_Group>();
        }
    }
}
