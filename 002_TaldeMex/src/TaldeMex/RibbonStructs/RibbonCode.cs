/*
 * Defines two serializable pieces of a ribbon configuration. The first is a generic dictionary
 * that writes itself to XML and reads itself back, one wrapped key/value element pair per entry.
 * The second holds lists of tabs and context menus and builds a ribbon XML string from only the
 * items whose application-type and user-mode flags match the request. Fixed markup fragments are
 * looked up by number from Resources3.StringTable and appended around the XML each tab or context
 * menu produces. It can also flatten every tab and context menu into one list of RibbonBase items,
 * ignoring the filters.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Windows.Forms;

namespace TaldeMex.RibbonStructs
{
    /// <summary>
    /// Dictionary that IXmlSerializable turns into nested XML; the caller's serializer writes the
    /// outer element, and this class handles only the entries inside it.
    /// </summary>
    [Serializable]
    [XmlRoot("XmlDictionary")]
    public class XmlDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
    {
        #region Constructors

        public XmlDictionary() { }

        public XmlDictionary(IDictionary<TKey, TValue> dictionary) : base(dictionary) { }

        public XmlDictionary(IEqualityComparer<TKey> comparer) : base(comparer) { }

        public XmlDictionary(int capacity) : base(capacity) { }

        public XmlDictionary(int capacity, IEqualityComparer<TKey> comparer) : base(capacity, comparer) { }

        /// <summary>
        /// Needed for binary deserialization of the base Dictionary state.
        /// </summary>
        protected XmlDictionary(SerializationInfo info, StreamingContext context) : base(info, context) { }

        #endregion

        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader xr)
        {
            // An empty element such as a self-closing tag has no entries; consuming it leaves the
            // reader past the dictionary and adds nothing.
            if (xr.IsEmptyElement)
            {
                xr.Read();
                return;
            }

            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            // Steps past the dictionary's start tag so the loop begins on the first entry element.
            xr.Read();
            while (xr.NodeType != XmlNodeType.EndElement)
            {
                xr.ReadStartElement(Resources3.StringTable.GetString2(202868));

                xr.ReadStartElement(Resources3.StringTable.GetString2(457526));
                TKey key = (TKey)keySerializer.Deserialize(xr);
                xr.ReadEndElement();

                xr.ReadStartElement(Resources3.StringTable.GetString2(71970));
                TValue value = (TValue)valueSerializer.Deserialize(xr);
                xr.ReadEndElement();

                // Entries are appended to whatever the dictionary already holds, and a key that is
                // already present makes Add throw.
                Add(key, value);

                xr.ReadEndElement();
                // Skips whitespace so the loop condition sees either the next entry or the
                // dictionary's end tag.
                xr.MoveToContent();
            }

            // Consumes the dictionary's own end tag so the caller's reader continues on the
            // following node.
            xr.ReadEndElement();
        }

        public void WriteXml(XmlWriter xw)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            // Entries are written in the dictionary's enumeration order, using the same element
            // names ReadXml expects.
            foreach (TKey key in Keys)
            {
                xw.WriteStartElement(Resources3.StringTable.GetString2(202868));

                xw.WriteStartElement(Resources3.StringTable.GetString2(457526));
                keySerializer.Serialize(xw, key);
                xw.WriteEndElement();

                xw.WriteStartElement(Resources3.StringTable.GetString2(71970));
                valueSerializer.Serialize(xw, this[key]);
                xw.WriteEndElement();

                xw.WriteEndElement();
            }
        }

        #endregion
    }

    [Serializable]
    public class RibbonStruct
    {
        /// <summary>
        /// Either list may be null; every method here treats null as empty.
        /// </summary>
        private List<Ribbon_Tab> _tabs;
        private List<Ribbon_ContextMenu> _contextMenus;

        public List<Ribbon_Tab> Tabs
        {
            get { return _tabs; }
            set { _tabs = value; }
        }

        public List<Ribbon_ContextMenu> ContextMenu
        {
            get { return _contextMenus; }
            set { _contextMenus = value; }
        }

        /// <summary>
        /// Returns an empty string when no tab or context menu passes the filters, so the caller
        /// gets no markup at all.
        /// </summary>
        public string GetXMLString(EApplicationType appType, EUserMode userMode, string backstage = "")
        {
            List<Ribbon_Tab> tabs = GetFilteredTabs(appType, userMode);
            List<Ribbon_ContextMenu> conMenus = GetFilteredContextMenus(appType, userMode);
            // 调出XML需要首选判断XML是否需要存在
            // 如果tabs和conMenus都不存在，那么就返回空
            if (tabs.Count == 0 && conMenus.Count == 0) return "";

            string xmlStr = Resources3.StringTable.GetString2(457536);
            // MSO03 and MSO07 get one header fragment, and every other application type gets a
            // second one.
            switch (appType)
            {
                case EApplicationType.MSO03:
                case EApplicationType.MSO07:

                    xmlStr += Resources3.StringTable.GetString2(457618);
                    break;
                default:

                    xmlStr += Resources3.StringTable.GetString2(457934);
                    break;
            }

            xmlStr += Resources3.StringTable.GetString2(458126);
            // This checks the unfiltered _tabs field, while the loop below walks only the filtered
            // tabs.
            if (_tabs != null && _tabs.Count > 0)
            {
                xmlStr += Resources3.StringTable.GetString2(458152);

                string tabXml;
                foreach (Ribbon_Tab tab in tabs)
                {
                    tabXml = tab.GetXML(appType, userMode, 3);
                    // Tabs whose GetXML returns null or empty are skipped entirely, along with
                    // their separator.
                    if (!string.IsNullOrEmpty(tabXml)) xmlStr += Resources3.StringTable.GetString2(56770) + tabXml;
                }

                xmlStr += Resources3.StringTable.GetString2(458176);
            }

            xmlStr += Resources3.StringTable.GetString2(458202);

            // A non-empty backstage string is inserted as is, with the same separator fragment on
            // both sides.
            if (!string.IsNullOrEmpty(backstage)) xmlStr += Resources3.StringTable.GetString2(56770) + backstage + Resources3.StringTable.GetString2(56770);

            if (conMenus.Count > 0)
            {
                // Context menus are emitted only for MSO10, MSO13, MSO16 and MSO365; for any other
                // type they are dropped even if some matched the filter.
                switch (appType)
                {
                    case EApplicationType.MSO10:
                    case EApplicationType.MSO13:
                    case EApplicationType.MSO16:
                    case EApplicationType.MSO365:
                        xmlStr += Resources3.StringTable.GetString2(458230);

                        string cmXml;
                        foreach (Ribbon_ContextMenu cm in conMenus)
                        {
                            cmXml = cm.GetXML(appType, userMode, 2);
                            if (!string.IsNullOrEmpty(cmXml)) xmlStr += Resources3.StringTable.GetString2(56770) + cmXml;
                        }

                        xmlStr += Resources3.StringTable.GetString2(458268);
                        break;
                }
            }

            xmlStr += Resources3.StringTable.GetString2(458308);

            return xmlStr;
        }

        /// <summary>
        /// HasFlag keeps a tab only when its AppType contains every bit of appType and its UserMode
        /// contains every bit of userMode.
        /// </summary>
        private List<Ribbon_Tab> GetFilteredTabs(EApplicationType appType, EUserMode userMode)
        {
            List<Ribbon_Tab> list = new List<Ribbon_Tab>();
            if (_tabs != null)
            {
                foreach (Ribbon_Tab tab in _tabs)
                {
                    if (tab.AppType.HasFlag(appType) && tab.UserMode.HasFlag(userMode)) list.Add(tab);
                }
            }

            return list;
        }

        /// <summary>
        /// Same flag test as GetFilteredTabs, applied to context menus.
        /// </summary>
        private List<Ribbon_ContextMenu> GetFilteredContextMenus(EApplicationType appType, EUserMode userMode)
        {
            List<Ribbon_ContextMenu> list = new List<Ribbon_ContextMenu>();
            if (_contextMenus != null)
            {
                foreach (Ribbon_ContextMenu cm in _contextMenus)
                {
                    if (cm.AppType.HasFlag(appType) && cm.UserMode.HasFlag(userMode)) list.Add(cm);
                }
            }

            return list;
        }

        /// <summary>
        /// Collects the items from every tab first, then from every context menu, without applying
        /// any application-type or user-mode filter.
        /// </summary>
        public virtual List<RibbonBase> GetRibbonList()
        {
            List<RibbonBase> result = new List<RibbonBase>();

            if (_tabs != null)
            {
                foreach (Ribbon_Tab tab in _tabs)
                {
                    result.AddRange(tab.GetRibbonList());
                }
            }

            if (_contextMenus != null)
            {
                foreach (Ribbon_ContextMenu cm in _contextMenus)
                {
                    result.AddRange(cm.GetRibbonList());
                }
            }

            return result;
        }
    }
}
