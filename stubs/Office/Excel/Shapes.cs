// Stands in for the Office interop type Microsoft.Office.Interop.Excel.Shapes: Office is the host of this add-in and NuGet serves no
// Office interop assembly, so only the members the add-in calls are declared here, with the object model's types.
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    public interface Shapes
    {
        Shape AddPicture(string Filename, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width, float Height);
    }
}
