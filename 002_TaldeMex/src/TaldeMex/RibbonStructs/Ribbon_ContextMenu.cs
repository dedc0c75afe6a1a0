/*
 * Ribbon context-menu element that holds an ordered list of child elements and renders them nested
 * in its XML. IsMSOId always returns true, so GetXML writes idMso and never adds onAction or tag.
 * Its empty key lists mean no attributes or callbacks can be set, leaving only the id, insert
 * position and children.
 */
using System;
using System.Collections.Generic;

namespace TaldeMex.RibbonStructs
{
    [Serializable]
    public class Ribbon_ContextMenu : RibbonBase
    {
        private List<RibbonBase> _Buttons;
        public List<RibbonBase> Buttons
        {
            get { return _Buttons; }
            set { _Buttons = value; }
        }

        override public ERibbonType RibbonType()
        {
            return ERibbonType.contextMenu;
        }

        public override bool IsMSOId()
        {
            return true;
        }

        /// <summary>
        /// Joins the non-empty child fragments with line breaks, rendering children at the space
        /// passed in, which GetXML already raised by one. The last two characters, the break after
        /// the final child, are then cut off.
        /// </summary>
        override protected string GetChildXML(EApplicationType appType, EUserMode userMode, int space = 0)
        {
            string xml = "";

            if (_Buttons != null && _Buttons.Count > 0)
            {
                string cXML;
                foreach (RibbonBase menu in _Buttons)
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
        /// Adds each button and its own descendants after this menu, in list order.
        /// </summary>
        public override List<RibbonBase> GetRibbonList()
        {
            List<RibbonBase> list = base.GetRibbonList();
            if (this._Buttons != null)
            {
                foreach (var button in this._Buttons)
                {
                    list.AddRange(button.GetRibbonList());
                }
            }
            return list;
        }

        override protected ERibbonPropertyEventType[] GetPropertyEvents()
        {
            return new ERibbonPropertyEventType[] {
            };
        }

        override protected ERibbonPropertyType[] GetPropertys()
        {
            return new ERibbonPropertyType[] {
            };
        }

        public Ribbon_ContextMenu()
            : base()
        {
            _Buttons = new List<RibbonBase>();
        }
    }
}
