// Stands in for the COM interop type ADODB.ConnectModeEnum (ActiveX Data Objects, msado15.dll): Windows serves it as a COM library and NuGet serves no interop
// assembly for it, so only the members the add-in calls are declared here.

namespace ADODB
{
    public enum ConnectModeEnum
    {
        adModeUnknown = 0
    }
}
