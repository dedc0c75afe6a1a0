// Stands in for the Microsoft.Office.Interop.PowerPoint interop type Sequence: PowerPoint is the host
// and NuGet serves no PowerPoint interop. Only the members the add-in uses are declared.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface Sequence : Collection
    {
        Effect this[int Index] { get; }
        Effect AddEffect(Shape Shape, MsoAnimEffect effectId, MsoAnimateByLevel Level = MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType trigger = MsoAnimTriggerType.msoAnimTriggerOnPageClick, int Index = -1);
        Effect AddTriggerEffect(Shape pShape, MsoAnimEffect effectId, MsoAnimTriggerType trigger, Shape pTriggerShape, string bookmark = "", MsoAnimateByLevel Level = MsoAnimateByLevel.msoAnimateLevelNone);
        Effect Clone(Effect Effect, int Index = -1);
        Effect ConvertToAfterEffect(Effect Effect, MsoAnimAfterEffect After, int DimColor = 0, PpColorSchemeIndex DimSchemeColor = PpColorSchemeIndex.ppNotSchemeColor);
        Effect ConvertToAnimateBackground(Effect Effect, MsoTriState AnimateBackground);
        Effect ConvertToBuildLevel(Effect Effect, MsoAnimateByLevel Level);
        Effect ConvertToTextUnitEffect(Effect Effect, MsoAnimTextUnitEffect unitEffect);
        Effect FindFirstAnimationFor(Shape Shape);
    }
}
