// Stands in for the Microsoft.Office.Interop.PowerPoint interop type CustomLayout: PowerPoint is the host
// and NuGet serves no PowerPoint interop. Only the members the add-in uses are declared.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface CustomLayout
    {
        ShapeRange Background { get; }
        MsoTriState FollowMasterBackground { get; set; }
        int Index { get; }
        string Name { get; set; }
        Shapes Shapes { get; }
        void Delete();
        TimeLine TimeLine { get; }
    }
}
