// Stands in for the Microsoft.Office.Interop.PowerPoint interop type Table: PowerPoint is the host
// and NuGet serves no PowerPoint interop. Only the members the add-in uses are declared.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface Table
    {
        TableBackground Background { get; }
        Columns Columns { get; }
        Rows Rows { get; }
        bool FirstCol { get; set; }
        bool FirstRow { get; set; }
        bool HorizBanding { get; set; }
        bool LastCol { get; set; }
        bool LastRow { get; set; }
        bool VertBanding { get; set; }
        Cell Cell(int Row, int Column);
    }
}
