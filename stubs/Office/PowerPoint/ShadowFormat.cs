// Stands in for the Microsoft.Office.Interop.PowerPoint interop type ShadowFormat: PowerPoint is the host
// and NuGet serves no PowerPoint interop. Only the members the add-in uses are declared.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface ShadowFormat
    {
        float Blur { get; set; }
        ColorFormat ForeColor { get; }
        MsoTriState Obscured { get; set; }
        float OffsetX { get; set; }
        float OffsetY { get; set; }
        MsoTriState RotateWithShape { get; set; }
        float Size { get; set; }
        MsoShadowStyle Style { get; set; }
        float Transparency { get; set; }
        MsoShadowType Type { get; set; }
        MsoTriState Visible { get; set; }
    }
}
