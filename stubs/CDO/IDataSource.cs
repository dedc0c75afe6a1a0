// Stands in for the COM interop type CDO.IDataSource (CDO for Windows 2000, cdosys.dll): Windows serves it as a COM library and NuGet serves no interop
// assembly for it, so only the members the add-in calls are declared here.

namespace CDO
{
    public interface IDataSource
    {
        void OpenObject(object Source, string InterfaceName);
    }
}
