// Stands in for the Office interop type Microsoft.Office.Interop.Word.Documents: Office is the host of this add-in and NuGet serves no
// Office interop assembly, so only the members the add-in calls are declared here, with the object model's types.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    public interface Documents
    {
        Document Add([Optional] object Template, [Optional] object NewTemplate, [Optional] object DocumentType, [Optional] object Visible);
        Document Open(object FileName, [Optional] object ConfirmConversions, [Optional] object ReadOnly, [Optional] object AddToRecentFiles, [Optional] object PasswordDocument, [Optional] object PasswordTemplate, [Optional] object Revert, [Optional] object WritePasswordDocument, [Optional] object WritePasswordTemplate, [Optional] object Format, [Optional] object Encoding, [Optional] object Visible, [Optional] object OpenAndRepair, [Optional] object DocumentDirection, [Optional] object NoEncodingDialog, [Optional] object XMLTransform);
    }
}
