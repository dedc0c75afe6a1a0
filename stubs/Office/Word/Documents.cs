// Stands in for the Office interop type Microsoft.Office.Interop.Word.Documents: Office is the host of this add-in and NuGet serves no
// Office interop assembly, so only the members the add-in calls are declared here, with the object model's types.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    public interface Documents
    {
        Document Add([Optional] object Template, [Optional] object NewTemplate, [Optional] object DocumentType, [Optional] object Visible);
    }
}
