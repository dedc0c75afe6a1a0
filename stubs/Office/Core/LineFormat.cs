// Stands in for the Office interop type Microsoft.Office.Core.LineFormat: Office is the host of this add-in and NuGet serves no
// Office interop assembly, so only the members the add-in calls are declared here, with the object model's types.

namespace Microsoft.Office.Core
{
    public interface LineFormat
    {
        MsoArrowheadLength BeginArrowheadLength { get; }
        MsoArrowheadStyle BeginArrowheadStyle { get; }
        MsoArrowheadWidth BeginArrowheadWidth { get; }
        MsoLineDashStyle DashStyle { get; set; }
        MsoArrowheadLength EndArrowheadLength { get; }
        MsoArrowheadStyle EndArrowheadStyle { get; }
        MsoArrowheadWidth EndArrowheadWidth { get; }
        ColorFormat ForeColor { get; }
        MsoTriState InsetPen { get; set; }
        MsoPatternType Pattern { get; }
        MsoLineStyle Style { get; set; }
        float Transparency { get; set; }
        MsoTriState Visible { get; set; }
        float Weight { get; set; }
    }
}
