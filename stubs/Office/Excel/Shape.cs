// Stands in for the Office interop type Microsoft.Office.Interop.Excel.Shape: Office is the host of this add-in and NuGet serves no
// Office interop assembly, so only the members the add-in calls are declared here, with the object model's types.

namespace Microsoft.Office.Interop.Excel
{
    public interface Shape
    {
        string AlternativeText { get; set; }
        float Left { get; set; }
        float Top { get; set; }
        XlPlacement Placement { get; set; }
    }
}
