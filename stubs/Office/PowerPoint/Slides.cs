// Stands in for the Microsoft.Office.Interop.PowerPoint interop type Slides: PowerPoint is the host
// and NuGet serves no PowerPoint interop. Only the members the add-in uses are declared.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface Slides : Collection
    {
        Slide this[object Index] { get; }
        Slide Add(int Index, PpSlideLayout Layout);
        SlideRange Paste(int Index = -1);
        SlideRange Range([Optional] object Index);
        int InsertFromFile(string FileName, int Index, int SlideStart = 1, int SlideEnd = -1);
    }
}
