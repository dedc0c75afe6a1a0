// Stands in for the Microsoft.Office.Interop.PowerPoint interop type PlaySettings: PowerPoint is the host
// and NuGet serves no PowerPoint interop. Only the members the add-in uses are declared.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface PlaySettings
    {
        string ActionVerb { get; set; }
        MsoTriState HideWhileNotPlaying { get; set; }
        MsoTriState LoopUntilStopped { get; set; }
        MsoTriState PauseAnimation { get; set; }
        MsoTriState PlayOnEntry { get; set; }
        MsoTriState RewindMovie { get; set; }
        int StopAfterSlides { get; set; }
    }
}
