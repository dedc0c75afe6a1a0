/*
 * Wraps the success flag and text kept by the base result type, adds settable Message and Detail
 * strings, and converts implicitly to and from bool, so a method can return true or false directly
 * and a caller can test a result in an if statement.
 */
namespace Operations
{
    class OperationResult : SyvoMex.BaseResult
    {
        string message;
        string detail;

        public OperationResult(bool isSucceeded, string text)
            : base(isSucceeded, text)
        {
        }

        public OperationResult(bool isSucceeded, string text, object data)
            : base(isSucceeded, text, data)
        {
        }

        public string Message
        {
            get
            {
                return message;
            }
            set
            {
                message = value;
            }
        }

        public string Detail
        {
            get
            {
                return detail;
            }
            set
            {
                detail = value;
            }
        }

        /// <summary>
        /// Each direction picks one of two fixed string-table entries as the text, and Message and
        /// Detail stay null.
        /// </summary>
        public static implicit operator OperationResult(bool value)
        {
            if (value == false)
            {
                return new OperationResult(false, Resources3.StringTable.GetString2(71658));
            }
            else
            {
                return new OperationResult(true, Resources3.StringTable.GetString2(71646));
            }
        }

        /// <summary>
        /// A null result throws here instead of reading as false.
        /// </summary>
        public static implicit operator bool(OperationResult result)
        {
            return result.IsSucessed;
        }
    }
}
