// Stands in for the Microsoft.Office.Interop.PowerPoint interop type LineFormat: PowerPoint is the host
// and NuGet serves no PowerPoint interop. Only the members the add-in uses are declared.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface LineFormat
    {
        MsoArrowheadLength BeginArrowheadLength { get; set; }
        MsoArrowheadStyle BeginArrowheadStyle { get; set; }
        MsoArrowheadWidth BeginArrowheadWidth { get; set; }
        MsoArrowheadLength EndArrowheadLength { get; set; }
        MsoArrowheadStyle EndArrowheadStyle { get; set; }
        MsoArrowheadWidth EndArrowheadWidth { get; set; }
        MsoLineDashStyle DashStyle { get; set; }
        ColorFormat ForeColor { get; }
        MsoTriState InsetPen { get; set; }
        MsoPatternType Pattern { get; set; }
        MsoLineStyle Style { get; set; }
        float Transparency { get; set; }
        MsoTriState Visible { get; set; }
        float Weight { get; set; }
        ColorFormat BackColor { get; }
    }
}
