// Stands in for the Microsoft.Office.Interop.PowerPoint interop type ShapeRange: PowerPoint is the host
// and NuGet serves no PowerPoint interop. Only the members the add-in uses are declared.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface ShapeRange : Collection
    {
        Shape this[object Index] { get; }
        object Parent { get; }
        MsoShapeType Type { get; }
        float Left { get; set; }
        float Top { get; set; }
        float Width { get; set; }
        float Height { get; set; }
        FillFormat Fill { get; }
        Tags Tags { get; }
        void Align(MsoAlignCmd AlignCmd, MsoTriState RelativeTo);
        void ApplyAnimation();
        void Copy();
        void Cut();
        void Delete();
        void Export(string PathName, PpShapeFormat Filter, int ScaleWidth = 0, int ScaleHeight = 0, PpExportMode ExportMode = PpExportMode.ppRelativeToSlide);
        void Flip(MsoFlipCmd FlipCmd);
        Shape Group();
        void MergeShapes(MsoMergeCmd MergeCmd, Shape PrimaryShape = null);
        void Select(MsoTriState Replace = MsoTriState.msoTrue);
        void ZOrder(MsoZOrderCmd ZOrderCmd);
        MsoTriState Visible { get; set; }
        ShapeRange Ungroup();
    }
}
