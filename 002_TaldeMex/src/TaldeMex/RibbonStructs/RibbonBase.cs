/*
 * Models a ribbon element that renders itself as one XML element. Each element has an id,
 * placement attributes, a table of string properties and a table of on/off callbacks. The
 * constructor sets defaults and then asks the subclass, through GetPropertys and
 * GetPropertyEvents, which keys exist. After that, the setters can only update those keys. GetXML
 * drops the element when the requested application type or user mode is not in its flags.
 * Otherwise it writes the start tag and its attributes, then either self-closes or wraps the child
 * XML from GetChildXML. GetPropertyType links a callback to its property by stripping a leading
 * "get".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace TaldeMex.RibbonStructs
{
    [Serializable]
    abstract public class RibbonBase
    {
        //ID用同一鍵盤資訊跑出來的ID會一樣 暫時硬性加毫秒避免生成一樣ID
        static private object getIDLock = new object();
        static public string GetNewID()
        {
            lock (getIDLock)
            {
                System.Threading.Thread.Sleep(1);
                Application.DoEvents(); //暫停避免跑太快毫秒數一樣
                // Twelve digits is always well below long.MaxValue, so the parse normally
                // succeeds. If it fails, the raw timestamp string is returned without the "id"
                // prefix.
                string id = DateTime.Now.ToString("yyMMddHHmmss");
                long num;
                if (long.TryParse(id, out num))
                {
                    // The timestamp is re-encoded as uppercase hexadecimal behind "id"; for
                    // example, a parsed value of 255 would give "idFF".
                    id = "id" + num.ToString("X").ToUpper();
                }
                return id;
            }
        }

        /// <summary>
        /// These two overrides are called from the base constructor, before any derived constructor
        /// body runs, so they must not rely on fields that a derived constructor sets.
        /// </summary>
        abstract protected ERibbonPropertyEventType[] GetPropertyEvents();
        abstract protected ERibbonPropertyType[] GetPropertys();


        /// <summary>
        /// 基本建構式
        /// </summary>
        public RibbonBase()
        {
            // Empty strings rather than null let GetXML's IsNullOrEmpty checks skip these
            // attributes until they are set.
            Parms = "";
            InsertAfterMso = "";
            InsertBeforeMso = "";
            Tag = "";

            // GetXML tests these values with HasFlag against the requested platform and mode.
            this.AppType = EApplicationType.AllVision; //全版本
            this.UserMode = EUserMode.All; //同時顯示兩種顯示

            // Each new element gets a fresh id, which briefly blocks and pumps the UI message loop
            // inside GetNewID.
            this.Id = GetNewID();

            // Both tables must exist before GetXML, GetText or the get/set helpers run, because
            // several of those read the dictionaries without a null check.
            CreateProperty();
            CreateEvent();
        }

        abstract public ERibbonType RibbonType();

        private string _Id;
        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private string _Key;
        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }

        private string _MethodID;
        public string MethodID
        {
            get { return _MethodID; }
            set { _MethodID = value; }
        }

        /// <summary>
        /// 傳遞參數
        /// </summary>
        private string _Parms;
        public string Parms
        {
            get { return _Parms; }
            set { _Parms = value; }
        }

        /// <summary>
        /// 與哪一項對齊
        /// </summary>
        private string _InsertAfterMso;
        public string InsertAfterMso
        {
            get { return _InsertAfterMso; }
            set { _InsertAfterMso = value; }
        }

        /// <summary>
        /// 與哪一項對齊
        /// </summary>
        private string _InsertBeforeMso;
        public string InsertBeforeMso
        {
            get { return _InsertBeforeMso; }
            set { _InsertBeforeMso = value; }
        }

        /// <summary>
        /// 顯示比較亂的屬性
        /// </summary>
        private string _Tag;
        public string Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        //動作
        private bool _isAction;
        public bool IsAction
        {
            get
            {
                // The getter rechecks CanAction each time, so element types outside button,
                // checkBox, gallery and toggleButton always report false.
                if (!this.CanAction())
                    return false;
                return _isAction;
            }
            set
            {
                if (this.CanAction())
                {
                    _isAction = value;
                }
                else
                {
                    // Storing false here means GetXML, which reads the field directly, never emits
                    // onAction for a type that cannot act.
                    _isAction = false;
                }
            }
        }

        //回調事件
        private XmlDictionary<ERibbonPropertyEventType, bool> _PropertyEvents;
        public XmlDictionary<ERibbonPropertyEventType, bool> PropertyEvents
        {
            get { return _PropertyEvents; }
            set { _PropertyEvents = value; }
        }

        public bool hasPropertyEventsKeys(ERibbonPropertyEventType key)
        {
            // Returns false instead of failing when the table has been replaced with null through
            // the PropertyEvents setter.
            if (_PropertyEvents == null)
                return false;
            return _PropertyEvents.ContainsKey(key);
        }

        public bool getPropertyEventsValues(ERibbonPropertyEventType key)
        {
            if (_PropertyEvents == null)
                return false;
            if (_PropertyEvents.ContainsKey(key))
            {
                return _PropertyEvents[key];
            }
            return false;
        }

        public void setPropertyEventsValues(ERibbonPropertyEventType key, bool value)
        {
            // Keys that were not created in CreateEvent are ignored, so this method never adds new
            // callbacks.
            if (_PropertyEvents.ContainsKey(key))
            {
                _PropertyEvents[key] = value;
            }
        }

        //屬性
        private XmlDictionary<ERibbonPropertyType, string> _Propertys;
        public XmlDictionary<ERibbonPropertyType, string> Propertys
        {
            get { return _Propertys; }
            set { _Propertys = value; }
        }

        public bool hasPropertysKeys(ERibbonPropertyType key)
        {
            if (_Propertys == null)
                return false;
            return _Propertys.ContainsKey(key);
        }

        public string getPropertysValues(ERibbonPropertyType key)
        {
            // An unknown key yields an empty string, which GetXML and GetText treat the same as an
            // unset value.
            if (_Propertys.ContainsKey(key))
            {
                return _Propertys[key];
            }
            return "";
        }

        /// <summary>
        /// Like the callback setter, this only updates keys that GetPropertys declared.
        /// </summary>
        public void setPropertysValues(ERibbonPropertyType key, string value)
        {
            if (_Propertys.ContainsKey(key))
            {
                _Propertys[key] = value;
            }
        }

        private void CreateEvent()
        {
            _PropertyEvents = new XmlDictionary<ERibbonPropertyEventType, bool>();
            ERibbonPropertyEventType[] keys = GetPropertyEvents();
            foreach (ERibbonPropertyEventType key in keys)
            {
                // Every callback starts switched off, so a new element emits only its static
                // properties.
                _PropertyEvents.Add(key, false);
            }
        }

        private void CreateProperty()
        {
            _Propertys = new XmlDictionary<ERibbonPropertyType, string>();
            ERibbonPropertyType[] keys = GetPropertys();
            foreach (ERibbonPropertyType key in keys)
            {
                // Every property starts empty and is left out of the XML until it is given a
                // value.
                _Propertys.Add(key, "");
            }
        }


        private EApplicationType _appType;
        /// <summary>
        /// 支援的辦公室平台
        /// </summary>
        public EApplicationType AppType
        {
            get { return _appType; }
            set { _appType = value; }
        }

        private EUserMode _userMode;
        /// <summary>
        /// 支援的使用者模式
        /// </summary>
        public EUserMode UserMode
        {
            get { return _userMode; }
            set { _userMode = value; }
        }

        protected virtual string GetNodeName()
        {
            return this.RibbonType().ToString();
        }

        /// <summary>
        /// Leaf elements have no children, so GetXML self-closes them. Container subclasses
        /// override this and receive space + 1, which indents their children one more tab.
        /// </summary>
        protected virtual string GetChildXML(EApplicationType appType, EUserMode userMode, int space = 0)
        {
            return string.Empty;
        }

        public virtual bool IsMSOId()
        {
            // An id found in any of the five built-in id lists marks the element as a built-in
            // control. GetXML then skips onAction and tag, and GetText shows the raw id.
            return RibbonMSOIds.LIST_CTRLs.Contains(this._Id) || RibbonMSOIds.LIST_GALLERYs.Contains(this._Id) || RibbonMSOIds.LIST_TABs.Contains(this._Id) || RibbonMSOIds.LIST_ContextMenus.Contains(this._Id) || RibbonMSOIds.LIST_GROUPs.Contains(this._Id);
        }

        protected virtual string GetActionFunction()
        {
            string rtn = "";

            ERibbonType type = this.RibbonType();
            switch (type)
            {
                // A toggleButton gets its own handler, while gallery and checkBox share one. A
                // button falls to the default case, so an active button is written with an empty
                // onAction value.
                case ERibbonType.toggleButton:
                    rtn = "toolbarToggleButtonAction";
                    break;
                case ERibbonType.gallery:
                case ERibbonType.checkBox:
                    rtn = "toolbarSizerAction";
                    break;
                default:
                    rtn = "";
                    break;
            }

            return rtn;
        }

        public virtual bool CanAction()
        {
            ERibbonType type = this.RibbonType();

            // These four types are the only ones whose IsAction can be true.
            List<ERibbonType> list = new List<ERibbonType>();
            list.Add(ERibbonType.button);
            list.Add(ERibbonType.checkBox);
            list.Add(ERibbonType.gallery);
            list.Add(ERibbonType.toggleButton);

            return list.Contains(type);
        }

        public virtual string GetXML(EApplicationType appType, EUserMode userMode, int space = 0)
        {
            // Returning an empty string lets the parent's childXML check treat a filtered-out
            // element as absent.
            if (!this.AppType.HasFlag(appType))
                return "";
            if (!this.UserMode.HasFlag(userMode))
                return "";

            string childXML = GetChildXML(appType, userMode, space + 1);
            string nodeName = GetNodeName();

            bool isMSOId = IsMSOId();
            
            // The second placeholder receives "idMso" for built-in ids and is empty otherwise.
            string xml = string.Format("<{0} {1} id=\"{2}\"", nodeName, isMSOId ? "idMso" : "", this.Id);
            if (space > 0)
            {
                // PadLeft by space + Length adds exactly space tab characters; for example, space
                // 2 turns "<tab" into "\t\t<tab".
                xml = xml.PadLeft(space + xml.Length, '\t');
            }

            // A copy of the keys, so removing overridden properties below leaves the dictionary
            // untouched.
            List<ERibbonPropertyType> list = new List<ERibbonPropertyType>(_Propertys.Keys);

            //動作
            if (!isMSOId && _isAction)
            {
                xml += string.Format(" onAction=\"{0}\"", this.GetActionFunction());
            }

            //回調
            foreach (ERibbonPropertyEventType key in _PropertyEvents.Keys)
            {
                if (getPropertyEventsValues(key))
                {
                    //如果有回調,那屬性要移除
                    ERibbonPropertyType type;
                    if (GetPropertyType(key, out type))
                    {
                        if (list.Contains(type))
                        {
                            // When a callback is on, its matching static property is dropped, so
                            // the element never carries both a fixed value and a getter for the
                            // same attribute.
                            list.Remove(type);
                        }
                    }

                    string cString = key.ToString();
                    // The callback's name gets its first letter uppercased and "get" prepended;
                    // for example, a key named image would produce image="getImage".
                    cString = "get" + cString.Substring(0, 1).ToUpper() + cString.Substring(1, cString.Length - 1);

                    xml += string.Format(" {0}=\"{1}\"", key, cString);
                }
            }

            //屬性
            foreach (ERibbonPropertyType key in list)
            {
                string v = getPropertysValues(key);
                if (!string.IsNullOrEmpty(v))
                {
                    xml += string.Format(" {0}=\"{1}\"", key, v);
                }
            }

            // If both placement values are set, insertAfterMso wins and insertBeforeMso is
            // ignored.
            if (!string.IsNullOrEmpty(_InsertAfterMso))
            {
                xml += string.Format(" insertAfterMso=\"{0}\"", _InsertAfterMso);
            }
            else if (!string.IsNullOrEmpty(_InsertBeforeMso))
            {
                xml += string.Format(" insertBeforeMso=\"{0}\"", _InsertBeforeMso);
            }
            if (!isMSOId && !string.IsNullOrEmpty(_Tag))
            {
                xml += string.Format(" tag=\"{0}\"", _Tag);
            }

            if (!string.IsNullOrEmpty(childXML))
            {
                // The child XML follows ">" directly, carrying its own leading tabs. The closing
                // tag goes on a new line, indented like the opening tag.
                xml += ">";
                xml += childXML;
                nodeName = string.Format("</{0}>", nodeName);
                if (space > 0)
                {
                    nodeName = nodeName.PadLeft(space + nodeName.Length, '\t');
                }
                xml += Environment.NewLine + nodeName;
            }
            else
            {
                xml += " />";
            }

            return xml;
        }

        public virtual List<RibbonBase> GetRibbonList()
        {
            List<RibbonBase> rtns = new List<RibbonBase>();
            // A leaf contributes only itself; containers can override this to return their
            // descendants as well.
            rtns.Add(this);
            return rtns;
        }

        /// <summary>
        /// 取得該物件的顯示名稱
        /// </summary>
        public virtual string GetText()
        {
            if (IsMSOId())
                return this._Id;
            // The label is checked before the title, and the mere presence of the key decides. An
            // element declaring label returns its value even when that value is empty.
            if (_Propertys.ContainsKey(ERibbonPropertyType.label))
                return getPropertysValues(ERibbonPropertyType.label);
            if (_Propertys.ContainsKey(ERibbonPropertyType.title))
                return getPropertysValues(ERibbonPropertyType.title);
            if (!string.IsNullOrEmpty(_Tag))
                return _Tag;
            return this._Id;
        }

        public override string ToString()
        {
            // The output is tab-separated, with built-in ids marked by a "(MsoId)" prefix, for
            // example "button\t(MsoId)X".
            return string.Format("{0}\t{1}", this.RibbonType(), (IsMSOId() ? "(MsoId)" + this.GetText() : this.GetText()));
        }

        /// <summary>
        /// 取得元件連接器名稱
        /// </summary>
        public string GetDefaultValue(ERibbonPropertyEventType eventType)
        {
            ERibbonPropertyType type;
            if (GetPropertyType(eventType, out type))
            {
                if (this.Propertys.ContainsKey(type))
                {
                    string defautlValue = this.getPropertysValues(type);
                    // Spaces and '<' are stripped from the property value, so "My Label<" becomes
                    // "MyLabel".
                    defautlValue = defautlValue.Replace(" ", "").Replace("<", "");
                    return defautlValue;
                }
            }
            return "";
        }


        public bool GetPropertyType(ERibbonPropertyEventType eventType, out ERibbonPropertyType propertyType)
        {
            propertyType = ERibbonPropertyType.label;
            string s = eventType.ToString();
            // The Length check keeps Substring(3, 1) in range. A name like "getLabel" becomes
            // "label", while names without the prefix are parsed unchanged.
            if (s.IndexOf("get") == 0 && s.Length >= 4)
            {
                s = s.Substring(3, 1).ToLower() + s.Substring(4, s.Length - 4);
            }
            // The parse ignores case and reports false when no property of that name exists.
            return Enum.TryParse<ERibbonPropertyType>(s, true, out propertyType);
        }
    }
}
