// Stands in for the Microsoft.Office.Interop.PowerPoint interop type Font: PowerPoint is the host
// and NuGet serves no PowerPoint interop. Only the members the add-in uses are declared.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface Font
    {
        ColorFormat Color { get; }
        string Name { get; set; }
        float Size { get; set; }
        MsoTriState Bold { get; set; }
        MsoTriState Italic { get; set; }
        MsoTriState Underline { get; set; }
        string NameAscii { get; set; }
        string NameFarEast { get; set; }
    }
}
