// Stands in for the Microsoft.Office.Interop.PowerPoint interop type Designs: PowerPoint is the host
// and NuGet serves no PowerPoint interop. Only the members the add-in uses are declared.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface Designs : Collection
    {
        Design this[object Index] { get; }
        Design Clone(Design pOriginal, int Index = -1);
    }
}
