// Stands in for the Microsoft.Office.Interop.PowerPoint interop type Presentations: PowerPoint is the host
// and NuGet serves no PowerPoint interop. Only the members the add-in uses are declared.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface Presentations : Collection
    {
        Presentation this[object Index] { get; }
        Presentation Open(string FileName, MsoTriState ReadOnly = MsoTriState.msoFalse, MsoTriState Untitled = MsoTriState.msoFalse, MsoTriState WithWindow = MsoTriState.msoTrue);
        Presentation Add(MsoTriState WithWindow = MsoTriState.msoTrue);
        Presentation Open2007(string FileName, MsoTriState ReadOnly = MsoTriState.msoFalse, MsoTriState Untitled = MsoTriState.msoFalse, MsoTriState WithWindow = MsoTriState.msoTrue, MsoTriState OpenAndRepair = MsoTriState.msoFalse);
    }
}
