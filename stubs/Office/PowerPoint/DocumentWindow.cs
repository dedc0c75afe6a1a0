// Stands in for the Microsoft.Office.Interop.PowerPoint interop type DocumentWindow: PowerPoint is the host
// and NuGet serves no PowerPoint interop. Only the members the add-in uses are declared.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface DocumentWindow
    {
        Selection Selection { get; }
        View View { get; }
        PpViewType ViewType { get; set; }
        Pane ActivePane { get; }
        Panes Panes { get; }
        int HWND { get; }
        void Activate();
        int PointsToScreenPixelsX(float Points);
        int PointsToScreenPixelsY(float Points);
    }
}
