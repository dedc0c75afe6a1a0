/*
 * Carries the outcome of an operation as a success flag with a message, an integer mark and an
 * optional tag. Implicit conversions let a bool, an int or a text value become a result, and let a
 * result be used as a bool. Equality and hashing look only at the success flag.
 */
using System;

namespace SyvoMex
{
    public class BaseResult
    {
        private bool _issucessed;//是否成功
        private string _message;//信息
        private int _mark;//标志
        /// <summary>
        /// The tag is left out of both binary serialization (NonSerialized) and XML serialization
        /// (XmlIgnore on Tag).
        /// </summary>
        [System.NonSerialized]
        private object m_tag;//标签


        public BaseResult(bool issuccessed, string message)
        {
            this._issucessed = issuccessed;
            this._message = message;
            this.m_tag = null;
        }

        public BaseResult(bool issuccessed, string message, object tag)
        {
            this._issucessed = issuccessed;
            this._message = message;
            this.m_tag = tag;
        }

        /// <summary>
        /// The tag stays null here, and the other constructors leave the mark at 0.
        /// </summary>
        public BaseResult(bool issuccessed, string message, int mark)
        {
            this._issucessed = issuccessed;
            this._message = message;
            this._mark = mark;
        }

        public bool IsSucessed
        {
            get
            {
                return _issucessed;
            }
            set
            {
                _issucessed = value;
            }
        }
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }
        public int Mark
        {
            get { return _mark; }
            set { _mark = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public object Tag
        {
            get { return m_tag; }
            set { m_tag = value; }
        }

        /// <summary>
        /// Each read builds a new instance, so changing its Message does not affect later reads.
        /// </summary>
        public static BaseResult Successed
        {
            get { return new BaseResult(true, "成功", null); }
        }
        public static BaseResult Failed
        {
            get { return new BaseResult(false, "失败", null); }
        }
        public static implicit operator BaseResult(bool x)
        {
            if (x) return Successed;
            else return Failed;
        }
        public static implicit operator bool(BaseResult x)
        {
            return x.IsSucessed;
        }
        /// <summary>
        /// Trimmed, case-insensitive "TRUE" or "1" gives success. For example, " true " succeeds,
        /// while "yes" or "2" fails.
        /// </summary>
        public static implicit operator BaseResult(string x)
        {
            if (x == "TRUE" || x.Trim().ToUpper() == "TRUE" || x.Trim().ToUpper() == "1") return Successed;
            else return Failed;
        }
        public static implicit operator BaseResult(int x)
        {
            // Only exactly 1 counts as success, so -1 or 2 fail.
            if (x == 1) return Successed;
            else return Failed;
        }

        /// <summary>
        /// Compares hash codes only. A bool true hashes to 1 and an int hashes to itself, so a
        /// successful result equals true, 1 or "1" but never 2. Message, mark and tag are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            int objhash = 0;
            if (obj is bool || obj is int || obj is BaseResult) objhash = obj.GetHashCode();
            else if (obj is string)
            {
                string code = obj.ToString().Trim().ToUpper();
                BaseResult result = code;
                objhash = result.GetHashCode();
            }
            else objhash = obj.GetHashCode();
            if (objhash != this.GetHashCode()) return false;
            return true;
        }
        public override int GetHashCode()
        {
            if (_issucessed) return 1;
            else return 0;
        }

        public override string ToString()
        {
            // A successful default result prints "{成功}:TRUE|成功".
            return "{成功}:" + this._issucessed.ToString().ToUpper() + "|" + this._message;
        }
    }
}
