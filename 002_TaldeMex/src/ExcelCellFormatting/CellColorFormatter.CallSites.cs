namespace ExcelCellFormatting
{
    internal partial class CellColorFormatter
    {
        /// <summary>
        /// Late-bound call sites used when copying range values between sheets. Each one is filled
        /// in the first time its conversion runs.
        /// </summary>
        private static class RangeCallSites
        {
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, Microsoft.Office.Interop.Excel.Sheets, object, object>> SheetsIndexer;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite01;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite02;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite03;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite04;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite05;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite06;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite07;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite08;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite09;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite10;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite11;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite12;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite13;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite14;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite15;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite16;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite17;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite18;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite19;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite20;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite21;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite22;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite23;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite24;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite25;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite26;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite27;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite28;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite29;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite30;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite31;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite32;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite33;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite34;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite35;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite36;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite37;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite38;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite39;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite40;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite41;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeSite42;
        }
        /// <summary>
        /// Late-bound call sites used when reading cell text, values and sizes. They are created
        /// lazily, like the other holders.
        /// </summary>
        private static class MixedCallSites
        {
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel._Worksheet>> MixedWorksheetSource;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, string>> MixedTextReader01;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, string>> MixedTextReader02;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, System.Type, object, object>> MixedValueBinder01;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, System.Type, object, object>> MixedValueBinder02;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, float>> MixedValueReader01;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, float>> MixedValueReader02;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, float>> MixedValueReader03;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, float>> MixedValueReader04;
        }
    }
}
