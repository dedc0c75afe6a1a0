// Stands in for the Microsoft.Office.Interop.PowerPoint interop type Timing: PowerPoint is the host
// and NuGet serves no PowerPoint interop. Only the members the add-in uses are declared.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface Timing
    {
        float Accelerate { get; set; }
        MsoTriState AutoReverse { get; set; }
        MsoTriState BounceEnd { get; set; }
        float BounceEndIntensity { get; set; }
        float Decelerate { get; set; }
        float Duration { get; set; }
        int RepeatCount { get; set; }
        float RepeatDuration { get; set; }
        MsoAnimEffectRestart Restart { get; set; }
        MsoTriState RewindAtEnd { get; set; }
        MsoTriState SmoothEnd { get; set; }
        MsoTriState SmoothStart { get; set; }
        float Speed { get; set; }
        string TriggerBookmark { get; set; }
        float TriggerDelayTime { get; set; }
        Shape TriggerShape { get; set; }
        MsoAnimTriggerType TriggerType { get; set; }
    }
}
