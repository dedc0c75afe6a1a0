// Stands in for the Microsoft.Office.Interop.PowerPoint interop type PageSetup: PowerPoint is the host
// and NuGet serves no PowerPoint interop. Only the members the add-in uses are declared.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface PageSetup
    {
        float SlideHeight { get; set; }
        float SlideWidth { get; set; }
        MsoOrientation SlideOrientation { get; set; }
        PpSlideSizeType SlideSize { get; set; }
    }
}
