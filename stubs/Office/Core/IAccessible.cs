// Stands in for the Office interop type Microsoft.Office.Core.IAccessible: Office is the host of this add-in and NuGet serves no
// Office interop assembly, so only the members the add-in calls are declared here, with the object model's types.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Core
{
    public interface IAccessible
    {
        object accParent { get; }
        int accChildCount { get; }
        string this[[Optional] object varChild] { get; }
        object get_accState([Optional] object varChild);
    }
}
