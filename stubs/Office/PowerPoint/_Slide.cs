// Stands in for the Microsoft.Office.Interop.PowerPoint interop type _Slide: PowerPoint is the host
// and NuGet serves no PowerPoint interop. Only the members the add-in uses are declared.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface _Slide
    {
        object Parent { get; }
        string Name { get; set; }
        int SlideID { get; }
        int SlideIndex { get; }
        int SlideNumber { get; }
        Shapes Shapes { get; }
        ShapeRange Background { get; }
        MsoBackgroundStyleIndex BackgroundStyle { get; set; }
        ColorScheme ColorScheme { get; set; }
        CustomLayout CustomLayout { get; set; }
        Design Design { get; set; }
        MsoTriState DisplayMasterShapes { get; set; }
        MsoTriState FollowMasterBackground { get; set; }
        Master Master { get; }
        SlideRange NotesPage { get; }
        SlideShowTransition SlideShowTransition { get; }
        Tags Tags { get; }
        ThemeColorScheme ThemeColorScheme { get; }
        TimeLine TimeLine { get; }
        void ApplyTemplate(string FileName);
        void Copy();
        void Delete();
        SlideRange Duplicate();
        void Export(string FileName, string FilterName, int ScaleWidth = 0, int ScaleHeight = 0);
        void MoveTo(int toPos);
        void Select();
        int sectionIndex { get; }
    }
}
