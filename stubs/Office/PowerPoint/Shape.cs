// Stands in for the Microsoft.Office.Interop.PowerPoint interop type Shape: PowerPoint is the host
// and NuGet serves no PowerPoint interop. Only the members the add-in uses are declared.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface Shape
    {
        object Parent { get; }
        int Id { get; }
        string Name { get; set; }
        string AlternativeText { get; set; }
        MsoShapeType Type { get; }
        MsoAutoShapeType AutoShapeType { get; set; }
        float Left { get; set; }
        float Top { get; set; }
        float Width { get; set; }
        float Height { get; set; }
        float Rotation { get; set; }
        MsoTriState Visible { get; set; }
        MsoTriState LockAspectRatio { get; set; }
        MsoTriState HorizontalFlip { get; }
        MsoTriState VerticalFlip { get; }
        MsoTriState Connector { get; }
        MsoTriState HasChart { get; }
        MsoTriState HasTextFrame { get; }
        int ZOrderPosition { get; }
        PpMediaType MediaType { get; }
        Shape ParentGroup { get; }
        ActionSettings ActionSettings { get; }
        Adjustments Adjustments { get; }
        AnimationSettings AnimationSettings { get; }
        Chart Chart { get; }
        ConnectorFormat ConnectorFormat { get; }
        CustomerData CustomerData { get; }
        FillFormat Fill { get; }
        GlowFormat Glow { get; }
        GroupShapes GroupItems { get; }
        LineFormat Line { get; }
        LinkFormat LinkFormat { get; }
        MediaFormat MediaFormat { get; }
        ShapeNodes Nodes { get; }
        OLEFormat OLEFormat { get; }
        PictureFormat PictureFormat { get; }
        PlaceholderFormat PlaceholderFormat { get; }
        ReflectionFormat Reflection { get; }
        ShadowFormat Shadow { get; }
        SoftEdgeFormat SoftEdge { get; }
        Table Table { get; }
        Tags Tags { get; }
        TextEffectFormat TextEffect { get; }
        TextFrame TextFrame { get; }
        TextFrame2 TextFrame2 { get; }
        ThreeDFormat ThreeD { get; }
        void Apply();
        void ApplyAnimation();
        void Copy();
        void Cut();
        void Delete();
        ShapeRange Duplicate();
        void Export(string PathName, PpShapeFormat Filter, int ScaleWidth = 0, int ScaleHeight = 0, PpExportMode ExportMode = PpExportMode.ppRelativeToSlide);
        void Flip(MsoFlipCmd FlipCmd);
        void PickUp();
        void PickupAnimation();
        void Select(MsoTriState Replace = MsoTriState.msoTrue);
        ShapeRange Ungroup();
        void ZOrder(MsoZOrderCmd ZOrderCmd);
    }
}
