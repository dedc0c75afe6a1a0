// Stands in for the enums of the Office interop namespace Microsoft.Office.Interop.Word: Office is the host of this add-in and NuGet
// serves no Office interop assembly. Values are those of the Office object model.

namespace Microsoft.Office.Interop.Word
{
    public enum WdInformation
    {
        wdActiveEndAdjustedPageNumber = 1,
        wdActiveEndSectionNumber = 2,
        wdActiveEndPageNumber = 3,
        wdNumberOfPagesInDocument = 4,
    }

    public enum WdReplace
    {
        wdReplaceNone = 0,
        wdReplaceOne = 1,
        wdReplaceAll = 2,
    }

    public enum WdSaveFormat
    {
        wdFormatDocument = 0,
        wdFormatTemplate = 1,
        wdFormatText = 2,
        wdFormatRTF = 6,
        wdFormatHTML = 8,
        wdFormatPDF = 17,
        wdFormatXMLDocument = 12,
        wdFormatDocumentDefault = 16,
    }
}
