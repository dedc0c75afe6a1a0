/*
 * Holds eight string fields as a plain data object with no behavior of its own, each field set to
 * an empty string by the constructor.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices; namespace RequestModels
{
    internal class RequestPayload
    {
        public string RequestField1;
        
        public string RequestField2;

        public string RequestField3;

        public string RequestField4;

        public string RequestField5;

        public string RequestField6;

        public string RequestField7;

        public string RequestField8;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RequestPayload()
        {
            // Starting each field at "" instead of null means an unset field reads as empty text.
            RequestField1 = "";
            RequestField2 = "";
            RequestField3 = "";
            RequestField4 = "";
            RequestField5 = "";
            RequestField6 = "";
            RequestField7 = "";
            RequestField8 = "";
        }
    }
}
