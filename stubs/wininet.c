/* Stand-in for InternetGetConnectedState of winInet.dll, which does not exist under Mono; mapped by
 * <dllmap> in App.config and built into the program's folder by the build. It answers whether a
 * network interface other than loopback is up. */
#include <ifaddrs.h>
#include <net/if.h>

int InternetGetConnectedState(int *flags, int reserved)
{
    struct ifaddrs *list, *i;
    int up = 0;
    if (getifaddrs(&list) != 0)
        return 0;
    for (i = list; i; i = i->ifa_next)
        if ((i->ifa_flags & IFF_UP) && !(i->ifa_flags & IFF_LOOPBACK))
            up = 1;
    freeifaddrs(list);
    *flags = up ? 0x02 : 0; /* INTERNET_CONNECTION_LAN */
    return up;
}
