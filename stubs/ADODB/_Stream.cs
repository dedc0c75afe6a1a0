// Stands in for the COM interop type ADODB._Stream (ActiveX Data Objects, msado15.dll): Windows serves it as a COM library and NuGet serves no interop
// assembly for it, so only the members the add-in calls are declared here.

namespace ADODB
{
    public interface _Stream
    {
        StreamTypeEnum Type { get; set; }
        void Open(object Source, ConnectModeEnum Mode, StreamOpenOptionsEnum Options, string UserName, string Password);
        void LoadFromFile(string FileName);
        void Close();
    }
}
