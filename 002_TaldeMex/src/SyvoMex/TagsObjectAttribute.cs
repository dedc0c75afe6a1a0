/*
 * Attributes mark properties that travel as name/value pairs in a single flat string, and a
 * converter handles the drawing types. GetTagsString and SetTagsString both go through
 * GetObjectAttribute. It reflects over an object's type once, caches the marked properties by tag
 * name, and fills in each attribute's TagName, Property and converter. GetTagsString writes the
 * readable properties whose value differs from their default. SetTagsString splits the string with
 * GetTagsList and writes each matching value back through StringToObject.
 * TagsObjectSampleConverter is one ITagsObjectConvert, selected per property through ConvertType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;

namespace SyvoMex
{
    /// <summary>
    /// 特性字段标签属性（支持继承属性），用于生成和解析标签字符串
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class TagsObjectAttribute : Attribute
    {
        /// <summary>
        /// Built from ConvertType during the first scan of the owning type; it stays null when
        /// ConvertType is unset, does not implement ITagsObjectConvert, or cannot be created, and
        /// ObjectToString/StringToObject then use the default conversions.
        /// </summary>
        private ITagsObjectConvert _convertObj;

        /// <summary>
        /// Process-wide cache from a type's full name to its tag-name-to-attribute map. Entries are
        /// added and never removed, so each type is scanned once and later calls reuse the same
        /// attribute instances.
        /// </summary>
        static Dictionary<string, Dictionary<string, TagsObjectAttribute>> AttributeList = new Dictionary<string, Dictionary<string, TagsObjectAttribute>>();
        /// <summary>
        /// Guards both the cache lookup and the whole reflection scan, so two threads cannot scan
        /// and add the same type twice.
        /// </summary>
        static object locker = new object();

        public TagsObjectAttribute()
        { }

        /// <summary>
        /// A null or empty tagName is later replaced by the property name; defaultValue decides
        /// whether the property is left out of the tag string.
        /// </summary>
        public TagsObjectAttribute(string tagName, object defaultValue = null)
        {
            this.TagName = tagName;
            this.DefaultValue = defaultValue;
        }

        /// <summary>
        /// 设置同字符标识该字段定义（如&P1&S2之类形式的字符）
        /// </summary>
        public string TagName { set; get; }

        /// <summary>
        /// 用来判断是否创建此标签的默认值
        /// </summary>
        public object DefaultValue { set; get; }

        /// <summary>
        /// 属性
        /// </summary>
        public PropertyInfo Property { get; private set; }

        /// <summary>
        /// 类型转换
        /// </summary>
        public Type ConvertType { set; get; }

        /// <summary>
        /// 获取属性特性
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private static Dictionary<string, TagsObjectAttribute> GetObjectAttribute(object obj)
        {
            // Stays null for a null object, and both public methods treat that as "nothing to do";
            // nothing is cached in that case.
            Dictionary<string, TagsObjectAttribute> attrList = null;
            lock (locker)
            {
                if (obj != null)
                {
                    // The cache key is the runtime type's full name, so a derived instance gets
                    // its own entry, including inherited properties that GetProperties returns.
                    string fullName = obj.GetType().FullName;
                    if (AttributeList.ContainsKey(fullName))
                    {
                        attrList = AttributeList[fullName];
                    }
                    else
                    {
                        attrList = new Dictionary<string, TagsObjectAttribute>();
                        //属性字段
                        PropertyInfo[] properList = obj.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                        // Non-public instance properties are scanned too, so private properties
                        // can carry tags.
                        foreach (PropertyInfo prop in properList)
                        {
                            // Only attributes declared directly on each property are read (inherit
                            // is false).
                            object[] attr = prop.GetCustomAttributes(false);
                            if (attr.Length > 0)
                            {
                                foreach (object a in attr)
                                {
                                    TagsObjectAttribute tag = a as TagsObjectAttribute;
                                    if (tag != null)
                                    {
                                        // The attribute instance is mutated here, and the cache
                                        // keeps it, so the filled-in name, Property and converter
                                        // persist for later calls.
                                        if (string.IsNullOrEmpty(tag.TagName))
                                        {
                                            tag.TagName = prop.Name;
                                        }
                                        tag.Property = prop;
                                        // The converter type needs a public parameterless
                                        // constructor; any exception during creation is swallowed
                                        // and the property falls back to default conversion.
                                        if (tag.ConvertType != null && typeof(ITagsObjectConvert).IsAssignableFrom(tag.ConvertType))
                                        {
                                            try
                                            {
                                                tag._convertObj = Activator.CreateInstance(tag.ConvertType) as ITagsObjectConvert;
                                            }
                                            catch { }
                                        }
                                        // When two properties resolve to the same tag name, the
                                        // first one scanned keeps the name and the other is
                                        // ignored.
                                        if (!attrList.ContainsKey(tag.TagName))
                                        {
                                            attrList.Add(tag.TagName, tag);
                                        }
                                    }
                                }
                            }
                        }
                        // Added even when empty, so a type with no tagged properties is not
                        // rescanned.
                        AttributeList.Add(fullName, attrList);
                    }
                }
            }
            return attrList;
        }

        /// <summary>
        /// 获取特性标签字符串
        /// </summary>
        /// <param name="tagsObject"></param>
        /// <returns></returns>
        public static string GetTagsString(object tagsObject)
        {
            string tagsStr = "";
            Dictionary<string, TagsObjectAttribute> attrList = GetObjectAttribute(tagsObject);
            if (attrList != null)
            {
                List<string> tagList = new List<string>();
                foreach (TagsObjectAttribute attr in attrList.Values)
                {
                    // Write-only properties are skipped; a getter that throws is not caught here.
                    if (attr.Property.CanRead)
                    {
                        string valueStr = ObjectToString(attr.Property.GetValue(tagsObject, null), attr._convertObj);
                        string defaultStr = ObjectToString(attr.DefaultValue,attr._convertObj);
                        // Value and default are compared as strings after the same conversion,
                        // e.g. an int property at 0 with DefaultValue 0 gives "0" both times and
                        // is omitted; a null value and a null default both give "" and are omitted
                        // too.
                        if (valueStr != defaultStr)
                        {
                            tagList.Add(string.Format("{0}&{1}", attr.TagName, valueStr));
                        }
                    }
                }
                if (tagList.Count > 0)
                {
                    // An ampersand separates name from value and an apostrophe separates one pair
                    // from the next. Tags A=1 and B=2 give "A&1'B&2".
                    tagsStr = string.Join(@"'", tagList);
                }
            }
            return tagsStr;
        }

        /// <summary>
        /// 设置特性标签字符串
        /// </summary>
        /// <param name="tagsObject"></param>
        /// <param name="tagsString"></param>
        public static void SetTagsString(object tagsObject, string tagsString)
        {
            // An empty or null string changes nothing; properties absent from the string also keep
            // their current values.
            if (string.IsNullOrEmpty(tagsString))
            {
                return;
            }
            Dictionary<string, TagsObjectAttribute> attrList = GetObjectAttribute(tagsObject);
            if (attrList == null)
            {
                return;
            }
            Dictionary<string, string> tagsList = GetTagsList(tagsString);
            // Keys without a tagged property, or whose property has no setter, are silently
            // ignored.
            foreach (KeyValuePair<string, string> kv in tagsList)
            {
                if (attrList.ContainsKey(kv.Key))
                {
                    TagsObjectAttribute attr = attrList[kv.Key];
                    if (attr.Property.CanWrite)
                    {
                        try
                        {
                            // A conversion or setter failure is swallowed, leaving that property
                            // unchanged while the remaining pairs are still applied.
                            attr.Property.SetValue(tagsObject, StringToObject(attr.Property.PropertyType, kv.Value, attr._convertObj), null);
                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// 转换成Object
        /// </summary>
        /// <param name="targetType"></param>
        /// <param name="str"></param>
        /// <param name="convert"></param>
        /// <returns></returns>
        private static object StringToObject(Type targetType, string str, ITagsObjectConvert convert = null)
        {
            //只要这个类型定义了属性，就不需要进行是否类型的检验。
            if (convert != null)
            {
                return convert.ConvertFromString(str, targetType);
            }
            else if (targetType.IsEnum)
            {
                // Enum names are matched case-sensitively; the final branch converts with the
                // current culture, the same culture ToString used when writing.
                return Enum.Parse(targetType, str);
            }
            else
            {
                //应该可以转换为对应类型
                return Convert.ChangeType(str, targetType);
            }
        }

        /// <summary>
        /// 转换成String
        /// </summary>
        /// <param name="value"></param>
        /// <param name="convert"></param>
        /// <returns></returns>
        private static string ObjectToString(object value, ITagsObjectConvert convert = null)
        {
            // A null value becomes an empty string, which is what lets a null default match an
            // unset property.
            if (value == null)
            {
                return "";
            }
            if (convert != null)
            {
                return convert.ConvertToString(value);
            }
            else
            {
                string str = value.ToString();
                // Only the default path escapes apostrophes so they cannot be read as pair
                // separators; converter output is written as returned.
                str = str.Replace(@"'", @"\apos;");
                return str;
            }
        }

        /// <summary>
        /// 根据Tags字符串取得标签数组列表
        /// </summary>
        /// <returns></returns>
        private static Dictionary<string, string> GetTagsList(string str)
        {
            Dictionary<string, string> tagsList = new Dictionary<string, string>();
            // lastR marks where the current pair starts and lastL where the next apostrophe search
            // begins; they differ after an apostrophe is skipped.
            int lastL = 0;
            int lastR = 0;
            int n = 0;
            do
            {
                // Each pass finds the next apostrophe; once none is found (or one sits at index 0)
                // the else branch takes the rest of the string as the last pair and the loop ends.
                n = str.IndexOf("'", lastL);
                string s = "";
                if (n > 0)
                {
                    // An apostrophe directly after another apostrophe is not used as a separator:
                    // only lastL moves and this pass yields no pair.
                    if (str[n - 1] != '\'')
                    {
                        s = str.Substring(lastR, n - lastR);
                        lastR = n + 1;
                    }
                    lastL = n + 1;
                }
                else
                {
                    s = str.Substring(lastR, str.Length - lastR);
                }
                // A pair needs an ampersand after at least one character, so segments with an
                // empty name or no ampersand are dropped.
                if (!string.IsNullOrEmpty(s) && s.IndexOf(@"&") > 0)
                {
                    // Only the first ampersand splits, so "A&x&y" gives name "A" and value "x&y".
                    int p = s.IndexOf(@"&");
                    string k = s.Substring(0, p);
                    string v = s.Substring(p + 1, s.Length - p - 1);
                    // Reverses the apostrophe escape from ObjectToString; this runs for every
                    // value, whether or not a converter wrote it.
                    v = v.Replace(@"\apos;", @"'");
                    // For a repeated name the first occurrence wins.
                    if (!tagsList.ContainsKey(k))
                    {
                        tagsList.Add(k, v);
                    }
                }
            }
            while (n > 0);
            return tagsList;
        }
    }

    /// <summary>
    /// TagsObject转换示例--针对矩形、尺寸、点和颜色
    /// </summary>
    public class TagsObjectSampleConverter : ITagsObjectConvert
    {
        public object ConvertFromString(string str, Type objType)
        {
            // Null type or empty text yields null; so does a part count that does not match the
            // target type.
            object obj = null;
            if (objType != null && !string.IsNullOrEmpty(str))
            {
                if (objType.Equals(typeof(Rectangle)) || objType.Equals(typeof(RectangleF)))
                {
                    // Braces are stripped before splitting, so both "1,2,3,4" and "{1,2,3,4}"
                    // parse.
                    string[] rect = str.Replace(@"{", "").Replace(@"}", "").Split(new char[] { ',' });
                    if (rect.Length == 4)
                    {
                        float x, y, w, h;
                        // A part that fails to parse leaves its variable at 0 rather than failing
                        // the whole value.
                        float.TryParse(rect[0], out x);
                        float.TryParse(rect[1], out y);
                        float.TryParse(rect[2], out w);
                        float.TryParse(rect[3], out h);
                        if (objType.Equals(typeof(Rectangle)))
                        {
                            // The int types truncate the parsed floats, e.g. "1.7,2,3,4" gives X =
                            // 1.
                            obj = new Rectangle((int)x, (int)y, (int)w, (int)h);
                        }
                        else
                        {
                            obj = new RectangleF(x, y, w, h);
                        }
                    }
                }
                else if (objType.Equals(typeof(Size)) || objType.Equals(typeof(SizeF)))
                {
                    string[] rect = str.Replace(@"{", "").Replace(@"}", "").Split(new char[] { ',' });
                    if (rect.Length == 2)
                    {
                        float w, h;
                        float.TryParse(rect[0], out w);
                        float.TryParse(rect[1], out h);
                        if (objType.Equals(typeof(Size)))
                        {
                            obj = new Size((int)w, (int)h);
                        }
                        else
                        {
                            obj = new SizeF(w, h);
                        }
                    }
                }
                else if (objType.Equals(typeof(Point)) || objType.Equals(typeof(PointF)))
                {
                    string[] rect = str.Replace(@"{", "").Replace(@"}", "").Split(new char[] { ',' });
                    if (rect.Length == 2)
                    {
                        float x, y;
                        float.TryParse(rect[0], out x);
                        float.TryParse(rect[1], out y);
                        if (objType.Equals(typeof(Point)))
                        {
                            obj = new Point((int)x, (int)y);
                        }
                        else
                        {
                            obj = new PointF(x, y);
                        }
                    }
                }
                else if (objType.Equals(typeof(Color)))
                {
                    string[] rect = str.Replace(@"{", "").Replace(@"}", "").Split(new char[] { ',' });
                    if (rect.Length == 4)
                    {
                        int a, r, g, b;
                        int.TryParse(rect[0], out a);
                        int.TryParse(rect[1], out r);
                        int.TryParse(rect[2], out g);
                        int.TryParse(rect[3], out b);
                        // Parts are alpha, red, green, blue; Color.FromArgb rejects a component
                        // outside 0–255, and SetTagsString's catch then leaves the property
                        // unchanged.
                        obj = Color.FromArgb(a, r, g, b);
                    }
                }
            }
            return obj;
        }

        public string ConvertToString(object obj)
        {
            string str = "";
            if (obj is Rectangle)
            {
                Rectangle rect = (Rectangle)obj;
                // Rectangles and colors are written without braces, sizes and points with them;
                // ConvertFromString strips braces, so both forms read back.
                str = string.Format(@"{0},{1},{2},{3}", new object[] { rect.Left, rect.Top, rect.Width, rect.Height });
            }
            else if (obj is RectangleF)
            {
                RectangleF rect = (RectangleF)obj;
                str = string.Format(@"{0},{1},{2},{3}", new object[] { rect.Left, rect.Top, rect.Width, rect.Height });
            }
            else if (obj is Size)
            {
                Size rect = (Size)obj;
                str = string.Format(@"{{{0},{1}}}", rect.Width, rect.Height);
            }
            else if (obj is SizeF)
            {
                SizeF rect = (SizeF)obj;
                str = string.Format(@"{{{0},{1}}}", rect.Width, rect.Height);
            }
            else if (obj is Point)
            {
                Point rect = (Point)obj;
                str = string.Format(@"{{{0},{1}}}", rect.X, rect.Y);
            }
            else if (obj is PointF)
            {
                PointF rect = (PointF)obj;
                str = string.Format(@"{{{0},{1}}}", rect.X, rect.Y);
            }
            else if (obj is Color)
            {
                Color rect = (Color)obj;
                str = string.Format(@"{0},{1},{2},{3}", new object[] { rect.A, rect.R, rect.G, rect.B });
            }
            else if (obj != null)
            {
                // Any other non-null value falls back to ToString; null gives an empty string.
                str = obj.ToString();
            }
            return str;
        }
    }
}
