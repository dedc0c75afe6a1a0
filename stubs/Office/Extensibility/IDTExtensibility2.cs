// Stands in for the Office interop type Extensibility.IDTExtensibility2: Office is the host of this add-in and NuGet serves no
// Office interop assembly. It is a contract the add-in implements and Office calls, so its members are the contract's own.
using System;

namespace Extensibility
{
    public interface IDTExtensibility2
    {
        void OnConnection(object Application, ext_ConnectMode ConnectMode, object AddInInst, ref Array custom);
        void OnDisconnection(ext_DisconnectMode RemoveMode, ref Array custom);
        void OnAddInsUpdate(ref Array custom);
        void OnStartupComplete(ref Array custom);
        void OnBeginShutdown(ref Array custom);
    }
}
