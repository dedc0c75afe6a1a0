// Stands in for the Microsoft.Office.Interop.PowerPoint interop type Shapes: PowerPoint is the host
// and NuGet serves no PowerPoint interop. Only the members the add-in uses are declared.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface Shapes : Collection
    {
        Shape this[object Index] { get; }
        object Parent { get; }
        Shape AddPicture(string FileName, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width = -1, float Height = -1);
        Shape AddShape(MsoAutoShapeType Type, float Left, float Top, float Width, float Height);
        Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height);
        FreeformBuilder BuildFreeform(MsoEditingType EditingType, float X1, float Y1);
        ShapeRange Paste();
        ShapeRange Range([Optional] object Index);
        Shape AddCurve(object SafeArrayOfPoints);
        Shape AddLine(float BeginX, float BeginY, float EndX, float EndY);
        Shape AddMediaObject(string FileName, float Left = 0, float Top = 0, float Width = -1, float Height = -1);
        Shape AddMediaObject2(string FileName, MsoTriState LinkToFile = MsoTriState.msoFalse, MsoTriState SaveWithDocument = MsoTriState.msoTrue, float Left = 0, float Top = 0, float Width = -1, float Height = -1);
        Shape AddOLEObject(float Left = 0, float Top = 0, float Width = -1, float Height = -1, string ClassName = "", string FileName = "", MsoTriState DisplayAsIcon = MsoTriState.msoFalse, string IconFileName = "", int IconIndex = 0, string IconLabel = "", MsoTriState Link = MsoTriState.msoFalse);
        Shape AddPicture2(string FileName, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width = -1, float Height = -1, MsoPictureCompress compress = MsoPictureCompress.msoPictureCompressDocDefault);
        Shape AddPolyline(object SafeArrayOfPoints);
        Shape AddTable(int NumRows, int NumColumns, float Left = -1, float Top = -1, float Width = -1, float Height = -1);
        ShapeRange PasteSpecial(PpPasteDataType DataType = PpPasteDataType.ppPasteDefault, MsoTriState DisplayAsIcon = MsoTriState.msoFalse, string IconFileName = "", int IconIndex = 0, string IconLabel = "", MsoTriState Link = MsoTriState.msoFalse);
        Placeholders Placeholders { get; }
    }
}
