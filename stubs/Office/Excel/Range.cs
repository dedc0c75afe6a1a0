// Stands in for the Office interop type Microsoft.Office.Interop.Excel.Range: Office is the host of this add-in and NuGet serves no
// Office interop assembly, so only the members the add-in calls are declared here, with the object model's types.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public interface Range : System.Collections.IEnumerable
    {
        string Address { get; }
        Range Cells { get; }
        int Column { get; }
        dynamic ColumnWidth { get; set; }
        Range Columns { get; }
        int Count { get; }
        Range CurrentRegion { get; }
        dynamic Delete([Optional] object Shift);
        Range EntireColumn { get; }
        Range EntireRow { get; }
        Font Font { get; }
        dynamic HorizontalAlignment { get; set; }
        dynamic Insert([Optional] object Shift, [Optional] object CopyOrigin);
        Interior Interior { get; }
        dynamic Left { get; }
        void Merge([Optional] object Across);
        Range MergeArea { get; }
        dynamic MergeCells { get; }
        int Row { get; }
        dynamic RowHeight { get; set; }
        Range Rows { get; }
        dynamic Top { get; }
        void UnMerge();
        dynamic Value { get; set; }
        dynamic Value2 { get; set; }
        dynamic Width { get; }
        dynamic get_Value([Optional] object RangeValueDataType);
        void set_Value(object RangeValueDataType, object RHS);
        dynamic get_Item(object RowIndex, [Optional] object ColumnIndex);
        void set_Item(object RowIndex, object ColumnIndex, object RHS);
        Range get_Range(object Cell1, [Optional] object Cell2);
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        dynamic this[object RowIndex, [Optional] object ColumnIndex] { get; set; }
    }
}
