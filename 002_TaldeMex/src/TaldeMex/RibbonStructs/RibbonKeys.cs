/*
 * Declares ribbon tag values, boolean button conditions and button click callbacks as public
 * static members of RibbonKeys, and builds lookup tables of them by reflection. Each of the three
 * attribute types has a GetAttributeList that scans a type's public static members and ties every
 * matching attribute instance to its field, property or method. It fills in a default ShowName and
 * keys the instance by an ID, keeping the first entry when an ID repeats. RibbonKeys runs each
 * scan once and caches the dictionary, so callers reuse the same bound attribute objects and read
 * conditions through GetValue or run callbacks through Active.
 */
using System;
using App.Animation.Shared;
using HelpViewer;
using PowerPointTools2;

namespace TaldeMex.RibbonStructs
{
    using Office = Microsoft.Office.Core;
    /// <summary>
    /// Primary这是我们的按钮命令
    /// condition是我们的按钮条件
    /// 方法是我们的按钮点击事件，所有的回调都是这个区域
    /// https://docs.microsoft.com/zh-cn/dotnet/framework/reflection-and-codedom/how-to-retrieve-and-invoke-attributes-using-reflection
    /// </summary>
    public class RibbonKeys
    {
        //主要存放所有tag的值
        private static System.Collections.Generic.Dictionary<string, RibbonPrimaryKeysAttribute>
            m_dirPrimaryKeys = null;
        
        /// <summary>
        /// Stays null until the first getConditionKeys call. Its entries are the attribute
        /// instances whose property or field was bound during the scan, so GetValue only returns a
        /// real value on objects taken from this dictionary.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, RibbonConditionKeysAttribute>
            m_dirConditionKeys = null;
        
        /// <summary>
        /// Stays null until the first getMethodKeys call, then holds attributes keyed by MethodID
        /// with their MethodInfo bound, so Active can invoke them.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, RibbonMethodKeysAttribute>
            m_dirMethodKeys = null;

        //=================================RibbonId的值定义开始================
        //用户
        [RibbonPrimaryKeys(ShowName = "用户-显示")]
        public static readonly string PRIMARY_USER_Show = "PRIMARY_USER";
        
        /// <summary>
        /// The dictionary key is the field's value, not its name: this field is stored under
        /// PRIMARY_USER_ANMI and PRIMARY_USER_Show under PRIMARY_USER. Two fields holding the same
        /// string would leave only one entry.
        /// </summary>
        [RibbonPrimaryKeys(ShowName = "用户-切换模式")]
        public static readonly string PRIMARY_USER_AnmiMode = "PRIMARY_USER_ANMI";
        //=================================RibbonId的值定义结束================
        
        //================================RibbonId的方法获取（只能读取，不能设置）===================
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Collections.Generic.Dictionary<string, RibbonPrimaryKeysAttribute>
            getPrimaryKeys()
        {
            // The first call scans RibbonKeys once. Every later call returns that same dictionary
            // instance, so a change one caller makes to it is seen by all callers.
            if (m_dirPrimaryKeys == null)
            {
                //使用反射获取属性列表
                m_dirPrimaryKeys = RibbonPrimaryKeysAttribute.GetAttributeList(typeof(RibbonKeys));
            }
            // Returns the cached instance, which may be empty but is never null once the scan has
            // run.
            return m_dirPrimaryKeys;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Collections.Generic.Dictionary<string, RibbonConditionKeysAttribute>
            getConditionKeys()
        {
            // Scans RibbonKeys for bool members carrying RibbonConditionKeys. In this class those
            // are the CONDITION_ properties, keyed by IDs such as ISLOGIN and ISVIP.
            if (m_dirConditionKeys == null)
            {
                //使用反射获取属性列表
                m_dirConditionKeys = RibbonConditionKeysAttribute.GetAttributeList(typeof(RibbonKeys));
            }
            return m_dirConditionKeys;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Collections.Generic.Dictionary<string, RibbonMethodKeysAttribute>
            getMethodKeys()
        {
            // Keyed by each callback's MethodID, such as ShowTaskpan or UserHome. A method without
            // an explicit MethodID would be keyed by its own method name.
            if (m_dirMethodKeys == null)
            {
                //使用反射获取属性列表
                m_dirMethodKeys = RibbonMethodKeysAttribute.GetAttributeList(typeof(RibbonKeys));
            }
            return m_dirMethodKeys;
        }
        //================================RibbonId的方法获取 END==========
        //=============按钮的条件================
        [RibbonConditionKeys("ISLOGIN", ShowName ="登陆状态")]
        public static bool CONDITION_ISLOGIN
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Evaluated on every read, so the result follows the current login state rather
                // than the state at scan time.
                return PowerPointHelpers.GetInstance().IsLoggedIn();
            }
        }
        
        [RibbonConditionKeys("ISVIP", ShowName = "会员状态")]
        public static bool CONDITION_ISVIP
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Only the Full and Enhanced levels count. Every other level, including whatever
                // level the state has before login, yields false.
                switch (PowerPointHelpers.GetInstance().GetState())
                {
                    case PowerPointHelpers.RefreshLevel.Full:
                    case PowerPointHelpers.RefreshLevel.Enhanced:
                        return true;
                    default:
                        return false;
                }
            }
        }
        
        [RibbonConditionKeys("RIBBON_PRO", ShowName = "专业版状态")]
        public static bool CONDITION_RIBBON_PRO
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // PRO and BOX check the same model tag against different values. At most one of
                // them is true, and both are false for any other tag.
                PowerPointHelpers.AppTag theme = PowerPointHelpers.GetModelType();
                if (theme == PowerPointHelpers.AppTag.Model_Pro)
                {
                    return true;
                }
                return false;
            }
        }
        
        [RibbonConditionKeys("RIBBON_BOX", ShowName = "盒子版状态")]
        public static bool CONDITION_RIBBON_BOX
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                PowerPointHelpers.AppTag theme = PowerPointHelpers.GetModelType();
                if (theme == PowerPointHelpers.AppTag.Model_Simple)
                {
                    return true;
                }
                return false;
            }
        }
        
        [RibbonConditionKeys("RIBBON_DESIGNTOOLS", ShowName = "智能助手")]
        public static bool CONDITION_DESIGNTOOLS
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // && short-circuits, so GetPendingCount is only queried once the user is logged
                // in. The condition needs a count of at least 1.
                return PowerPointHelpers.GetInstance().IsLoggedIn() && PowerPointHelpers.GetInstance().GetPendingCount() > 0 ;
            }
        }

        //=============按钮的动作================
        //TAG请传ShowTaskpan
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [RibbonMethodKeys(MethodID = "ShowTaskpan",
            ShowName = "个人库",
            ParamList = new string[] {
                "PAGE_AMINBOX",
                "PAGE_ARTSHAPE",
                "PAGE_BKMUBAN",
                "PAGE_BKTHEME",
                "PAGE_COLUNDRESOURCE",
                "PAGE_COLUNDUPLOAD",
                "PAGE_HELP_LOAD",
                "PAGE_HELP_OTHER",
                "PAGE_HELP_SETUP",
                "PAGE_HELP_USE",
                "PAGE_ONEKEYANIM",
                "PAGE_ONLINEANIM",
                "PAGE_PHOTO",
                "PAGE_PICTUREPNG",
                "PAGE_PPT",
                "PAGE_ROUNDCOPY",
                "PAGE_SHAPECOLOR",
                "PAGE_SHAPEICON",
            })]
        
        public static void METHOD_ShowTaskpan(Office.IRibbonControl control, string parm)
        {
            // The click is recorded before the parameter is checked, so it is tracked even when
            // parm is null or empty and nothing else happens.
            AnimationStore.CurrentAnimation.TrackBtnClick(WindowKind.ActivationTarget.CLICK_SHOW_PANE, AnimationStore.CurrentAnimation.Application.ActivePresentation);
            
            if (!string.IsNullOrEmpty(parm))
            {
                // parm has the form page[,subpage]. For example, "PAGE_HELP_USE,intro" gives Ppage
                // "PAGE_HELP_USE" and Cpage "intro". "PAGE_PPT" gives Cpage "". Any parts after
                // the second are ignored.
                string[] splitStr = parm.Split(new char[] { ',' });
                string Ppage = splitStr[0];
                // ParamList on the attribute lists the page identifiers this callback is
                // advertised with. The values are not checked against that list here.
                string Cpage = splitStr.Length > 1 ? splitStr[1] : "";
                var t = typeof(PanelModules.LibraryPane);
                // The pane is looked up by the LibraryPane type. If there is none, the call ends
                // silently after tracking.
                SyvoMex.PocketCustomTaskPane taskpan = AnimationStore.CurrentAnimation.GetActivePane(t);
                if (taskpan != null)
                {
                    // The pane is made visible first. If its control does not implement
                    // ILibraryContainer, the pane only becomes visible and no page is chosen.
                    taskpan.Visible = true;
                    WebPanelModules.ILibraryContainer ctl = taskpan.Control as WebPanelModules.ILibraryContainer;
                    if (ctl != null) ctl.ShowLibrary(Ppage, Cpage);
                }
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [RibbonMethodKeys(MethodID = "UserHome",
            ShowName = "用户中心")]
        public static void METHOD_UserHome(Office.IRibbonControl control, string parm)
        {
            // When the state's numeric value is 0, the call is passed on to the login callback
            // with the same control and parm, and the help form is not opened.
            if((int)PowerPointHelpers.GetInstance().GetState() == 0)
            {
                METHOD_UserLogin(control, parm);
                return;
            }

            // Reached only when the state is not 0.
            HelpForm.ShowPage(0);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [RibbonMethodKeys(MethodID = "UserLogin",
            ShowName = "用户登陆")]
        public static void METHOD_UserLogin(Office.IRibbonControl control, string parm)
        {
            // The login, logout, mode-switch and permission callbacks forward the ribbon control
            // unchanged to the current animation object. They ignore parm.
            AnimationStore.CurrentAnimation.OnLogin(control);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [RibbonMethodKeys(MethodID = "UserLogout",
            ShowName = "用户注销")]
        public static void METHOD_UserLogout(Office.IRibbonControl control, string parm)
        {
            AnimationStore.CurrentAnimation.OnLogout(control);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [RibbonMethodKeys(MethodID = "UserAnmiMode",
            ShowName = "用户模式切换")]
        public static void METHOD_UserAnmiMode(Office.IRibbonControl control, string parm)
        {
            AnimationStore.CurrentAnimation.OnAnmiMode(control);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [RibbonMethodKeys(MethodID = "UserPermission",
            ShowName = "用户福利码")]
        public static void METHOD_Permission(Office.IRibbonControl control, string parm)
        {
            AnimationStore.CurrentAnimation.OnActivePermission(control);
        }
    }

    /// <summary>
    /// A plain IRibbonControl whose Id, Tag and Context are fixed at construction. An object of
    /// this type can be passed wherever the METHOD_ callbacks expect an IRibbonControl.
    /// </summary>
    public class RibbonControl : Office.IRibbonControl
    {
        private string _id;
        private string _tag;
        private object _context;
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RibbonControl(string id, string tag, object context)
        {
            // There are no setters, so these values never change after the constructor.
            _id = id;
            _tag = tag;
            _context = context;
        }
        
        public string Id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _id; }
        }

        public string Tag
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _tag; }
        }

        public object Context
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _context; }
        }
    }

    /// <summary>
    /// Marks a static bool field or property as a button condition. The scan in GetAttributeList is
    /// the only place _FieldInfo and _Property are set.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class RibbonConditionKeysAttribute : Attribute
    {
        //默认的标记
        public const string MARK_NON = "[non]";
        
        //对应的fieldinfo
        private System.Reflection.FieldInfo _FieldInfo;
        
        private System.Reflection.PropertyInfo _Property;

        private string _ConditionID;
        private string _ShowName;
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RibbonConditionKeysAttribute(string conditionID)
        {
            // A null or empty ID is accepted here, but GetAttributeList skips it, so such a
            // condition never appears in the dictionary.
            ConditionID = conditionID;
        }

        public string ConditionID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _ConditionID; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _ConditionID = value; }
        }

        public string ShowName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _ShowName; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _ShowName = value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetValue()
        {
            // A bound field takes precedence over a bound property. An attribute that was never
            // bound, for example one built with new, returns false.
            if (_FieldInfo != null)
            {
                // The cast relies on the scan binding only members of type bool.
                return (bool)_FieldInfo.GetValue(null);
            }
            else if (_Property != null)
            {
                return (bool)_Property.GetValue(null, null);
            }
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Collections.Generic.Dictionary<string, RibbonConditionKeysAttribute> GetAttributeList(Type type)
        {
            // Fields are scanned before properties, so a field wins over a property that has the
            // same ConditionID. Within each group the first member found keeps the ID.
            System.Collections.Generic.Dictionary<string, RibbonConditionKeysAttribute> retList
                = new System.Collections.Generic.Dictionary<string, RibbonConditionKeysAttribute>();
            //只获取static的
            System.Reflection.FieldInfo[] aFields = type.GetFields(
                System.Reflection.BindingFlags.Static
                | System.Reflection.BindingFlags.Public
                | System.Reflection.BindingFlags.FlattenHierarchy);

            foreach (System.Reflection.FieldInfo curField in aFields)
            {
                // Only bool fields qualify. A condition attribute on a field of any other type is
                // ignored.
                if (curField.IsStatic && curField.FieldType == typeof(System.Boolean))
                {
                    // Reflection returns fresh attribute instances on each call, so the binding
                    // done below stays with the instances stored in retList.
                    object[] aArray = curField.GetCustomAttributes(false);
                    //判断是否有我们需要的方法
                    if (aArray.Length > 0)
                    {
                        foreach (object curObj in aArray)
                        {
                            RibbonConditionKeysAttribute pPrimaryKey = curObj as RibbonConditionKeysAttribute;
                            if (pPrimaryKey != null)
                            {
                                string pConditionID = pPrimaryKey.ConditionID;
                                string pName = curField.Name;
                                // The ContainsKey check drops a later duplicate ID silently, so
                                // that member never becomes reachable.
                                if (!string.IsNullOrEmpty(pConditionID) && !retList.ContainsKey(pConditionID))
                                {
                                    pPrimaryKey._FieldInfo = curField;
                                    // The fallback ShowName is the member's name. For example, an
                                    // unnamed condition on CONDITION_ISLOGIN would show that name.
                                    if (string.IsNullOrEmpty(pPrimaryKey.ShowName))
                                    {
                                        pPrimaryKey.ShowName = pName;
                                    }
                                    retList.Add(pConditionID, pPrimaryKey);
                                }
                            }
                        }
                    }
                }
            }

            //========获取属性方式列出==============
            System.Reflection.PropertyInfo[] aProperty = type.GetProperties(
                System.Reflection.BindingFlags.Static
                | System.Reflection.BindingFlags.Public
                | System.Reflection.BindingFlags.FlattenHierarchy);

            foreach (System.Reflection.PropertyInfo curProperty in aProperty)
            {
                // Only readable properties qualify, because GetValue calls the getter with no
                // target and no index arguments.
                if (curProperty.CanRead && curProperty.PropertyType == typeof(System.Boolean))
                {
                    object[] aPropertyList = curProperty.GetCustomAttributes(false);
                    //判断是否有我们需要的方法
                    if (aPropertyList.Length > 0)
                    {
                        foreach (object curObj in aPropertyList)
                        {
                            RibbonConditionKeysAttribute pPrimaryKey = curObj as RibbonConditionKeysAttribute;
                            if (pPrimaryKey != null)
                            {
                                string pConditionID = pPrimaryKey.ConditionID;
                                string pName = curProperty.Name;
                                if (!string.IsNullOrEmpty(pConditionID) && !retList.ContainsKey(pConditionID))
                                {
                                    // Only _Property is set here. For an attribute coming from a
                                    // property, _FieldInfo stays null.
                                    pPrimaryKey._Property = curProperty;
                                    if (string.IsNullOrEmpty(pPrimaryKey.ShowName))
                                    {
                                        pPrimaryKey.ShowName = pName;
                                    }
                                    retList.Add(pConditionID, pPrimaryKey);
                                }
                            }
                        }
                    }
                }
            }
            // Returns an empty dictionary when the type has no qualifying members.
            return retList;
        }
    }

    /// <summary>
    /// Marks a static field whose string value becomes the ribbon key. Key is filled in by the
    /// scan, not by the attribute usage.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class RibbonPrimaryKeysAttribute : Attribute
    {
        //主要的属性，有id,tag
        private string _RealKey;

        private string _ShowName;

        private object _tag;

        private object[] _tagParms;

        public string Key
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _RealKey; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _RealKey = value; }
        }

        public string ShowName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _ShowName; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _ShowName = value; }
        }

        public object Tag
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _tag; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _tag = value; }
        }

        public object[] TagParms
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _tagParms; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _tagParms = value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Collections.Generic.Dictionary<string, RibbonPrimaryKeysAttribute> GetAttributeList(Type type)
        {
            // Unlike the condition scan, this scan has no type check. Any field whose value is not
            // a string yields null and is skipped.
            System.Collections.Generic.Dictionary<string, RibbonPrimaryKeysAttribute> retList
                = new System.Collections.Generic.Dictionary<string, RibbonPrimaryKeysAttribute>();
            //只获取static的
            System.Reflection.FieldInfo[] aFields = type.GetFields(
                System.Reflection.BindingFlags.Static
                | System.Reflection.BindingFlags.Public
                | System.Reflection.BindingFlags.FlattenHierarchy);

            foreach (System.Reflection.FieldInfo curField in aFields)
            {
                object[] aArray = curField.GetCustomAttributes(false);
                //判断是否有我们需要的方法
                if (aArray.Length > 0)
                {
                    foreach (object curObj in aArray)
                    {
                        RibbonPrimaryKeysAttribute pPrimaryKey = curObj as RibbonPrimaryKeysAttribute;
                        if (pPrimaryKey != null)
                        {
                            // Static fields are read with a null target. The value at scan time is
                            // the one cached, so a later change to the field does not update the
                            // key.
                            string pKey = curField.GetValue(null) as string;
                            // Null or empty values are skipped, and a value already present keeps
                            // its first field.
                            if (!string.IsNullOrEmpty(pKey) && !retList.ContainsKey(pKey))
                            {
                                pPrimaryKey.Key = pKey;
                                if (string.IsNullOrEmpty(pPrimaryKey.ShowName))
                                {
                                    // When no ShowName is given, it falls back to the key string,
                                    // not to the field name.
                                    pPrimaryKey.ShowName = pKey;
                                }
                                retList.Add(pKey, pPrimaryKey);
                            }
                        }
                    }
                } 
            }
            return retList;
        }
    }

    /// <summary>
    /// Marks a static callback method. ParamList only describes possible parameter values and is
    /// not used when the method is invoked.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public class RibbonMethodKeysAttribute : Attribute
    {
        //主要存储对应的方法和字段
        private System.Reflection.MethodInfo _MethodInfo;
        
        private string _methodID;
        private string _ShowName;

        private string[] _parmList;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RibbonMethodKeysAttribute()
        {
            
        }

        public string MethodID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _methodID; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _methodID = value; }
        }

        public string ShowName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _ShowName; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _ShowName = value; }

        }

        public string[] ParamList
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _parmList; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _parmList = value; }
        }

        /// <summary>
        /// Invokes the bound method. It returns null for void methods and also when no method was
        /// bound.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public object Active(object[] parms)
        {
            object retObj = null;
            if (_MethodInfo != null)
            {
                // For a method with parameters, parms must match their count and types. The
                // callbacks here need exactly an IRibbonControl and a string, otherwise Invoke
                // throws.
                if (_MethodInfo.GetParameters().Length > 0)
                {
                    // this is passed as the target. For the static methods that the scan finds,
                    // the target is ignored.
                    retObj = _MethodInfo.Invoke(this, parms);
                }
                else
                {
                    // For a parameterless method, parms is ignored entirely.
                    retObj = _MethodInfo.Invoke(this, null);
                }
            }
            return retObj;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Collections.Generic.Dictionary<string, RibbonMethodKeysAttribute> GetAttributeList(Type type)
        {
            // All public static methods are scanned, including those of base types through
            // FlattenHierarchy, and only those carrying this attribute are kept.
            System.Collections.Generic.Dictionary<string, RibbonMethodKeysAttribute> retList
                = new System.Collections.Generic.Dictionary<string, RibbonMethodKeysAttribute>();
            //只获取static的
            System.Reflection.MethodInfo[] aMethodInfos = type.GetMethods(
                System.Reflection.BindingFlags.Static
                | System.Reflection.BindingFlags.Public
                | System.Reflection.BindingFlags.FlattenHierarchy);

            foreach (System.Reflection.MethodInfo curMethod in aMethodInfos)
            {
                object[] aArray = curMethod.GetCustomAttributes(false);
                //判断是否有我们需要的方法
                if (aArray.Length > 0)
                {
                    foreach (object curObj in aArray)
                    {
                        RibbonMethodKeysAttribute pMethodKey = curObj as RibbonMethodKeysAttribute;
                        if (pMethodKey != null)
                        {
                            // The MethodInfo is bound before the duplicate check. A duplicate is
                            // still bound, but it never reaches the dictionary.
                            pMethodKey._MethodInfo = curMethod;
                            // When no MethodID is given, it defaults to the method name. For
                            // example, an untagged METHOD_UserLogout would be keyed as
                            // METHOD_UserLogout instead of UserLogout.
                            if (string.IsNullOrEmpty(pMethodKey.MethodID))
                            {
                                pMethodKey.MethodID = curMethod.Name;
                            }
                            if (string.IsNullOrEmpty(pMethodKey.ShowName))
                            {
                                pMethodKey.ShowName = curMethod.Name;
                            }
                            // Unlike the other two scans, an empty ID cannot occur here because of
                            // the name fallback. Only duplicates are dropped.
                            if (!retList.ContainsKey(pMethodKey.MethodID))
                            {
                                retList.Add(pMethodKey.MethodID, pMethodKey);
                            }
                        }
                    }
                }
            }
            return retList;
        }
    }
}
