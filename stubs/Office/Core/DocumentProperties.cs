// Stands in for the Office interop type Microsoft.Office.Core.DocumentProperties: Office is the host of this add-in and NuGet serves no
// Office interop assembly, so only the members the add-in calls are declared here, with the object model's types.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Core
{
    public interface DocumentProperties : System.Collections.IEnumerable
    {
        DocumentProperty Add(string Name, bool LinkToContent, [Optional] object Type, [Optional] object Value, [Optional] object LinkSource);
    }
}
