// Stands in for the Microsoft.Office.Interop.PowerPoint interop type Effect: PowerPoint is the host
// and NuGet serves no PowerPoint interop. Only the members the add-in uses are declared.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface Effect
    {
        object Parent { get; }
        Shape Shape { get; set; }
        int Index { get; }
        string DisplayName { get; }
        MsoAnimEffect EffectType { get; set; }
        MsoTriState Exit { get; set; }
        int Paragraph { get; set; }
        int TextRangeStart { get; }
        int TextRangeLength { get; }
        Timing Timing { get; }
        AnimationBehaviors Behaviors { get; }
        EffectInformation EffectInformation { get; }
        EffectParameters EffectParameters { get; }
        void Delete();
        void MoveAfter(Effect Effect);
        void MoveBefore(Effect Effect);
        void MoveTo(int toPos);
    }
}
