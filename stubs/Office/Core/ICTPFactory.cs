// Stands in for the Office interop type Microsoft.Office.Core.ICTPFactory: Office is the host of this add-in and NuGet serves no
// Office interop assembly. Office hands it to an add-in that implements ICustomTaskPaneConsumer; only what is called is here.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Core
{
    public interface ICTPFactory
    {
        CustomTaskPane CreateCTP(string CTPAxID, string CTPTitle, [Optional] object CTPParentWindow);
    }
}
