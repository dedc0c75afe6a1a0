// Stands in for the Microsoft.Office.Interop.PowerPoint interop type Selection: PowerPoint is the host
// and NuGet serves no PowerPoint interop. Only the members the add-in uses are declared.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface Selection
    {
        object Parent { get; }
        PpSelectionType Type { get; }
        SlideRange SlideRange { get; }
        ShapeRange ShapeRange { get; }
        ShapeRange ChildShapeRange { get; }
        bool HasChildShapeRange { get; }
        TextRange TextRange { get; }
        TextRange2 TextRange2 { get; }
        void Unselect();
    }
}
