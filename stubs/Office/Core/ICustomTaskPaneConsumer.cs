// Stands in for the Office interop type Microsoft.Office.Core.ICustomTaskPaneConsumer: Office is the host of this add-in and NuGet serves no
// Office interop assembly. It is a contract the add-in implements and Office calls, so its members are the contract's own.

namespace Microsoft.Office.Core
{
    public interface ICustomTaskPaneConsumer
    {
        void CTPFactoryAvailable(ICTPFactory CTPFactoryInst);
    }
}
