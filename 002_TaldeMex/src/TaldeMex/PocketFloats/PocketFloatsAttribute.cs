/*
 * Describes floating toolbar entries through attributes placed on PocketFloatsType enum fields.
 * The first lookup reflects over the enum, gives each attribute its field's value as Key, drops
 * entries hidden for the current build or host application, and caches the survivors in a static
 * dictionary. GetFloatsType treats its argument as flags and returns the cached entries whose bits
 * it contains, while GetFloatsTypeAll returns every cached entry, both ordered by Sort.
 */
using System;
using System.Collections.Generic;
using App.Animation.Shared;

namespace TaldeMex.PocketFloats
{
    /// <summary>
    /// 漂浮工具栏元数据
    /// </summary>
    [AttributeUsage (AttributeTargets.Field, AllowMultiple = false)]
    public class PocketFloatsAttribute : Attribute
    {
        /// <summary>
        /// Null until the first lookup fills it, then reused for the life of the process, so host
        /// filtering reflects the application type at that first call.
        /// </summary>
        private static Dictionary<PocketFloatsType, PocketFloatsAttribute> lazyGroup;
        private static readonly object lockObj = new object();
    
        /// <summary>
        /// All three visibility flags start true, so an entry appears everywhere unless its field
        /// turns one off.
        /// </summary>
        public PocketFloatsAttribute ()
        {
            IsShowRelase = true;
            IsShowMSO = true;
            IsShowWPS = true;
        }

        /// <summary>
        /// 排序值 越小越靠前
        /// </summary>
        public int SortNum { get; set; }

        /// <summary>
        /// 功能菜单键
        /// </summary>
        public PocketFloatsType Key { get; private set; }

        /// <summary>
        /// 功能名称标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 功能提示信息
        /// </summary>
        public string Tips { get; set; }

        /// <summary>
        /// 按钮类型
        /// </summary>
        public FloatButtonType ButtonType { get; set; }

        /// <summary>
        /// 控件类型
        /// </summary>
        public Type ControlType { get; set; }

        /// <summary>
        /// 图标Res名称
        /// </summary>
        public string Icon { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        public static int Sort(PocketFloatsAttribute a, PocketFloatsAttribute b)
        {
            // Null entries sort before non-null ones, and two nulls compare equal.
            if (a == null && b == null)
                return 0;

            if (a == null)
                return -1;

            if (b == null)
                return 1;

            // Equal SortNum values fall back to the key hash difference, e.g. keys hashing to 2
            // and 8 give -6, so the first key comes first.
            if (a.SortNum == b.SortNum)
                return a.Key.GetHashCode() - b.Key.GetHashCode();

            // Lower SortNum comes first, e.g. 1 against 3 returns -2.
            return a.SortNum - b.SortNum;
        }

        /// <summary>
        /// 是否展示到正式版
        /// </summary>
        public bool IsShowRelase { get; set; }

        /// <summary>
        /// 是否展示到OFFICE
        /// </summary>
        public bool IsShowMSO { get; set; }

        /// <summary>
        /// 是否展示到WPS
        /// </summary>
        public bool IsShowWPS { get; set; }

        public override string ToString()
        {
            return Title;
        }

        /// <summary>
        /// 获取所有的属性
        /// </summary>
        private static Dictionary<PocketFloatsType, PocketFloatsAttribute> GetPocketFloatsAttributes()
        {
            // The lock lets only one thread build the dictionary; later callers find it already
            // set and skip the reflection.
            lock (lockObj)
            {
                if (lazyGroup == null)
                {
                    lazyGroup = new Dictionary<PocketFloatsType, PocketFloatsAttribute>();

                    var enumType = typeof(PocketFloatsType);
                    var enumFields = enumType.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.FlattenHierarchy);
                    foreach (var enumField in enumFields)
                    {
                        // AllowMultiple is false, so each field carries at most one
                        // PocketFloatsAttribute.
                        var enumObjs = enumField.GetCustomAttributes (false);
                        if (enumObjs.Length > 0)
                        {
                            foreach (var obj in enumObjs)
                            {
                                var attr = obj as PocketFloatsAttribute;
                                if (attr != null)
                                {
                                    // Key is not settable by the attribute user; it is taken from
                                    // the enum field's value here.
                                    attr.Key = (PocketFloatsType)enumField.GetValue (null).GetHashCode ();

                                    if (IsShowSoft(attr))
                                    {
                                        // Add throws if two fields carry the same enum value and
                                        // both pass the filter.
                                        lazyGroup.Add (attr.Key, attr);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return lazyGroup;
        }


        private static bool IsShowSoft(PocketFloatsAttribute attr)
        {
            const bool istest = true;
            var isOffice = AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.App_MSO;
            var isWPS = AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS;

            // Since istest is a constant true, IsShowRelase is always required; Office hosts also
            // need IsShowMSO, WPS hosts need IsShowWPS, and any other host needs only the release
            // flag.
            return (istest  ? attr.IsShowRelase : true) &&
                ((! isOffice) || attr.IsShowMSO) &&
                (isWPS ? attr.IsShowWPS : true);
        }

        /// <summary>
        /// 得到当前功能类型下所有可用属性（根据Key 取值）
        /// </summary>
        public static List<PocketFloatsAttribute> GetFloatsType(PocketFloatsType type)
        {
            var lsAttr = new List<PocketFloatsAttribute> ();
            var dict = GetPocketFloatsAttributes ();
            foreach (PocketFloatsType enumObj in Enum.GetValues (typeof (PocketFloatsType)))
            {
                // Bit test, e.g. type A|B matches A and B but not C; a zero-valued member would
                // always match.
                var isSet = (type & enumObj) == enumObj;
                if (isSet && dict.ContainsKey (enumObj))
                {
                    lsAttr.Add (dict [enumObj]);
                }
            }
            lsAttr.Sort (Sort);
            return lsAttr;
        }

        /// <summary>
        /// 得到所有可用功能列表
        /// </summary>
        public static List<PocketFloatsAttribute> GetFloatsTypeAll()
        {
            var dict = GetPocketFloatsAttributes();
            // Values are copied into a new list so sorting leaves the cached dictionary untouched.
            var ls = new List<PocketFloatsAttribute> (dict.Values);
            ls.Sort (Sort);
            return ls;
        }

        /// <summary>
        /// 按钮类型
        /// </summary>
        public enum FloatButtonType
        {
            NormalButton,
            SplitButton
        }
    }
}
