/* 替代品（stand-in）：ClientDLL 调用的 Windows DLL 函数（kernel32 的 GetNativeSystemInfo、
 * Iphlpapi 的 SendARP），在 Linux 上从本机取值。Ws2_32 的 inet_addr 由 dllmap 交给 libc。 */
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <unistd.h>
#include <sys/utsname.h>
#include <arpa/inet.h>

/* 与 Utils.SYSTEM_INFO 的声明一致 */
typedef struct {
    int16_t wProcessorArchitecture;
    int16_t wReserved;
    int32_t dwPageSize;
    void *lpMinimumApplicationAddress;
    void *lpMaximumApplicationAddress;
    void *dwActiveProcessorMask;
    int32_t dwNumberOfProcessors;
    int32_t dwProcessorType;
    int32_t dwAllocationGranularity;
    int16_t wProcessorLevel;
    int16_t wProcessorRevision;
} SYSTEM_INFO;

#define ERROR_BAD_NET_NAME 67

void GetNativeSystemInfo(SYSTEM_INFO *info)
{
    struct utsname name;
    memset(info, 0, sizeof(*info));
    if (uname(&name) == 0) {
        if (strcmp(name.machine, "x86_64") == 0)
            info->wProcessorArchitecture = 9;   /* PROCESSOR_ARCHITECTURE_AMD64 */
        else if (strcmp(name.machine, "aarch64") == 0)
            info->wProcessorArchitecture = 12;  /* PROCESSOR_ARCHITECTURE_ARM64 */
    }
    info->dwPageSize = (int32_t)sysconf(_SC_PAGESIZE);
    info->dwAllocationGranularity = info->dwPageSize;
    info->dwNumberOfProcessors = (int32_t)sysconf(_SC_NPROCESSORS_ONLN);
}

/* dest 的 MAC 地址取自内核的 ARP 缓存 /proc/net/arp，不发送数据包 */
int SendARP(int32_t dest, int32_t src, int64_t *mac, int32_t *len)
{
    char line[256], ip[64], hw[64];
    unsigned int flags, b[6];
    struct in_addr addr;
    int result = ERROR_BAD_NET_NAME;
    FILE *arp = fopen("/proc/net/arp", "r");
    if (arp == NULL)
        return ERROR_BAD_NET_NAME;
    addr.s_addr = (uint32_t)dest;
    while (fgets(line, sizeof(line), arp) != NULL) {
        if (sscanf(line, "%63s %*s %x %63s", ip, &flags, hw) != 3 || flags == 0 || strcmp(ip, inet_ntoa(addr)) != 0)
            continue;
        if (sscanf(hw, "%x:%x:%x:%x:%x:%x", &b[0], &b[1], &b[2], &b[3], &b[4], &b[5]) != 6)
            continue;
        *mac = 0;
        for (int i = 0; i < 6; i++)
            ((unsigned char *)mac)[i] = (unsigned char)b[i];
        *len = 6;
        result = 0;
        break;
    }
    fclose(arp);
    return result;
}
