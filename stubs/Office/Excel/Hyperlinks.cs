// Stands in for the Office interop type Microsoft.Office.Interop.Excel.Hyperlinks: Office is the host of this add-in and NuGet serves no
// Office interop assembly, so only the members the add-in calls are declared here, with the object model's types.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public interface Hyperlinks
    {
        object Add(object Anchor, string Address, [Optional] object SubAddress, [Optional] object ScreenTip, [Optional] object TextToDisplay);
    }
}
