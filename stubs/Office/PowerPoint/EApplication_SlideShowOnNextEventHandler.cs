// Stands in for the Microsoft.Office.Interop.PowerPoint interop type EApplication_SlideShowOnNextEventHandler: PowerPoint is the host
// and NuGet serves no PowerPoint interop. Only the members the add-in uses are declared.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public delegate void EApplication_SlideShowOnNextEventHandler(SlideShowWindow Wn);
}
