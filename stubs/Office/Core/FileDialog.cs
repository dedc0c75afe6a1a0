// Stands in for the Office interop type Microsoft.Office.Core.FileDialog: Office is the host of this add-in and NuGet serves no
// Office interop assembly, so only the members the add-in calls are declared here, with the object model's types.

namespace Microsoft.Office.Core
{
    public interface FileDialog
    {
        bool AllowMultiSelect { get; set; }
        string ButtonName { get; set; }
        int FilterIndex { get; set; }
        FileDialogFilters Filters { get; }
        string InitialFileName { get; set; }
        FileDialogSelectedItems SelectedItems { get; }
        int Show();
        string Title { get; set; }
    }
}
