// Stands in for the Microsoft.Office.Interop.PowerPoint interop type EffectParameters: PowerPoint is the host
// and NuGet serves no PowerPoint interop. Only the members the add-in uses are declared.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface EffectParameters
    {
        float Amount { get; set; }
        ColorFormat Color2 { get; }
        MsoAnimDirection Direction { get; set; }
        string FontName { get; set; }
        MsoTriState Relative { get; set; }
        float Size { get; set; }
    }
}
