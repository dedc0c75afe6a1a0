/*
 * Reads the one-based SlideIndex property of a PowerPoint interop slide through a static helper.
 */
using System;
using App.Common;
using OptionsDialogs;
namespace OptionsDialogs
{
    partial class OptionsForm : TitleBarForm
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static Int32 GetSlideIndex(Microsoft.Office.Interop.PowerPoint.Slide slide)
        {
            return slide.SlideIndex;
        }
    }
}
