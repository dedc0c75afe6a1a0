// Goes with the Microsoft.Office.Interop.PowerPoint stand-in (PowerPoint is the host and NuGet serves no
// PowerPoint interop). The real _Application.FileDialog is a property with a parameter, which C# callers
// of the interop read as app.FileDialog[type]; an interface written in C# can offer that form only through
// a property whose value is indexed by the dialog type, and this is that value.
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface FileDialogProperty
    {
        FileDialog this[MsoFileDialogType Type] { get; }
    }
}
