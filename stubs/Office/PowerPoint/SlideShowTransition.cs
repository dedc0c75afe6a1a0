// Stands in for the Microsoft.Office.Interop.PowerPoint interop type SlideShowTransition: PowerPoint is the host
// and NuGet serves no PowerPoint interop. Only the members the add-in uses are declared.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface SlideShowTransition
    {
        MsoTriState AdvanceOnClick { get; set; }
        MsoTriState AdvanceOnTime { get; set; }
        float AdvanceTime { get; set; }
        float Duration { get; set; }
        PpEntryEffect EntryEffect { get; set; }
        MsoTriState Hidden { get; set; }
        MsoTriState LoopSoundUntilNext { get; set; }
        PpTransitionSpeed Speed { get; set; }
    }
}
