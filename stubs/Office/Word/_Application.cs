// Stands in for the Office interop type Microsoft.Office.Interop.Word._Application: Office is the host of this add-in and NuGet serves no
// Office interop assembly, so only the members the add-in calls are declared here, with the object model's types.
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    public interface _Application
    {
        Documents Documents { get; }
        Selection Selection { get; }
        Document ActiveDocument { get; }
        Window ActiveWindow { get; }
        FileDialog get_FileDialog(MsoFileDialogType FileDialogType);
    }
}
