// Stands in for the Office interop type Microsoft.Office.Core.FileDialogFilters: Office is the host of this add-in and NuGet serves no
// Office interop assembly, so only the members the add-in calls are declared here, with the object model's types.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Core
{
    public interface FileDialogFilters
    {
        FileDialogFilter Add(string Description, string Extensions, [Optional] object Position);
    }
}
