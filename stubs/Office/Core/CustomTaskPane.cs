// Stands in for the Office interop type Microsoft.Office.Core.CustomTaskPane: Office is the host of this add-in and NuGet serves no
// Office interop assembly. Office hands it to an add-in that implements ICustomTaskPaneConsumer; only what is called is here.

namespace Microsoft.Office.Core
{
    public interface CustomTaskPane
    {
    }
}
