// Stands in for the Microsoft.Office.Interop.PowerPoint interop type SlideRange: PowerPoint is the host
// and NuGet serves no PowerPoint interop. Only the members the add-in uses are declared.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface SlideRange : Collection
    {
        Slide this[object Index] { get; }
        dynamic Parent { get; }
        void Copy();
        void Delete();
        Shapes Shapes { get; }
        void Select();
    }
}
