// Stands in for the Microsoft.Office.Interop.PowerPoint interop type MotionEffect: PowerPoint is the host
// and NuGet serves no PowerPoint interop. Only the members the add-in uses are declared.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface MotionEffect
    {
        float ByX { get; set; }
        float ByY { get; set; }
        float FromX { get; set; }
        float FromY { get; set; }
        float ToX { get; set; }
        float ToY { get; set; }
        string Path { get; set; }
    }
}
