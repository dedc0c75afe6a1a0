/* Stand-in for Windows' wininet.dll, which Mono cannot load on Linux: InternetGetConnectedState only,
   the one function the download tool calls. It reports a LAN connection when a network interface other
   than loopback is up with an address, and no connection otherwise, as wininet does. Built by
   001_PocketUserCenter/PocketUserCenter.csproj and mapped in by PocketUserCenter.dll.config. */
#include <ifaddrs.h>
#include <net/if.h>

#define INTERNET_CONNECTION_LAN 2

int InternetGetConnectedState(int *flags, int reserved)
{
    struct ifaddrs *list, *item;
    int connected = 0;
    (void)reserved;
    if (getifaddrs(&list) != 0)
        return 0;
    for (item = list; item != 0; item = item->ifa_next)
        if (item->ifa_addr != 0 && (item->ifa_flags & IFF_UP) && !(item->ifa_flags & IFF_LOOPBACK))
            connected = 1;
    freeifaddrs(list);
    if (flags != 0)
        *flags = connected ? INTERNET_CONNECTION_LAN : 0;
    return connected;
}
