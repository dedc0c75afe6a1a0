// Stands in for the COM interop type CDO.Message (CDO for Windows 2000, cdosys.dll): Windows serves it as a COM library and NuGet serves no interop
// assembly for it, so only the members the add-in calls are declared here.

using System;

namespace CDO
{
    public interface Message
    {
        IDataSource DataSource { get; }
        DateTime ReceivedTime { get; }
        string From { get; set; }
        string Subject { get; set; }
        string TextBody { get; set; }
    }
}
