// Stands in for the Microsoft.Office.Interop.PowerPoint interop type TextFrame: PowerPoint is the host
// and NuGet serves no PowerPoint interop. Only the members the add-in uses are declared.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface TextFrame
    {
        object Parent { get; }
        TextRange TextRange { get; }
        PpAutoSize AutoSize { get; set; }
        MsoTriState HasText { get; }
        MsoHorizontalAnchor HorizontalAnchor { get; set; }
        float MarginBottom { get; set; }
        float MarginLeft { get; set; }
        float MarginRight { get; set; }
        float MarginTop { get; set; }
        MsoTextOrientation Orientation { get; set; }
        MsoVerticalAnchor VerticalAnchor { get; set; }
        MsoTriState WordWrap { get; set; }
    }
}
