// Stands in for the Office interop type Microsoft.Office.Interop.Word.Selection: Office is the host of this add-in and NuGet serves no
// Office interop assembly, so only the members the add-in calls are declared here, with the object model's types.

namespace Microsoft.Office.Interop.Word
{
    public interface Selection
    {
        void Copy();
        dynamic get_Information(WdInformation Type);
        Range Range { get; }
    }
}
