/*
 * Pairs an arbitrary value with its display text and an optional extra object kept as a tag.
 * FlatComboBox measures and draws these items by StrText rather than ToString.
 */
namespace AnimationModels
{
    /// <summary>
    /// 这些组件(Combox使用)
    /// </summary>
    internal class ValueItem
    {
        private object _Value;
        private string _Text;

        /// <summary>
        /// Holds the third constructor argument, which is null when omitted. It is read only
        /// through GetTag and replaced through SetTag.
        /// </summary>
        private object __object;

        public ValueItem(object objectValue, string strText, object objectRelated = null)
        {
            this._Text = strText;
            this._Value = objectValue;
            this.__object = objectRelated;
        }

        public string StrText
        {
            get { return this._Text; }
            set { this._Text = value; }
        }

        public object ObjValue
        {
            get { return this._Value; }
            set { this._Value = value; }
        }

        public object GetTag()
        {
            return this.__object;
        }

        public void SetTag(object value)
        {
            this.__object = value;
        }

    }
}
