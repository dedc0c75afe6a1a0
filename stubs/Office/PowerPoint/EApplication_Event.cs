// Stands in for the Microsoft.Office.Interop.PowerPoint interop type EApplication_Event: PowerPoint is the host
// and NuGet serves no PowerPoint interop. Only the members the add-in uses are declared.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface EApplication_Event
    {
        event EApplication_WindowSelectionChangeEventHandler WindowSelectionChange;
        event EApplication_SlideShowEndEventHandler SlideShowEnd;
        event EApplication_SlideShowOnPreviousEventHandler SlideShowOnPrevious;
        event EApplication_SlideShowOnNextEventHandler SlideShowOnNext;
        event EApplication_SlideShowNextSlideEventHandler SlideShowNextSlide;
        event EApplication_SlideShowNextClickEventHandler SlideShowNextClick;
        event EApplication_SlideShowNextBuildEventHandler SlideShowNextBuild;
        event EApplication_SlideShowBeginEventHandler SlideShowBegin;
    }
}
