// Stands in for the Microsoft.Office.Interop.PowerPoint interop type ShapeNodes: PowerPoint is the host
// and NuGet serves no PowerPoint interop. Only the members the add-in uses are declared.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface ShapeNodes : Collection
    {
        ShapeNode this[int Index] { get; }
        void Delete(int Index);
        void Insert(int Index, MsoSegmentType SegmentType, MsoEditingType EditingType, float X1, float Y1, float X2 = 0, float Y2 = 0, float X3 = 0, float Y3 = 0);
        void SetPosition(int Index, float X1, float Y1);
    }
}
