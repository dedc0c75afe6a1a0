// Stands in for the Office interop type Microsoft.Office.Interop.Excel.Sheets: Office is the host of this add-in and NuGet serves no
// Office interop assembly, so only the members the add-in calls are declared here, with the object model's types.

namespace Microsoft.Office.Interop.Excel
{
    public interface Sheets : System.Collections.IEnumerable
    {
        dynamic this[object Index] { get; }
        int Count { get; }
    }
}
