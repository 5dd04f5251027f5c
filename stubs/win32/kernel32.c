/* Stand-in for kernel32.dll off Windows (Mono maps it through Win32Api.dll.config).
   Only the exports that Win32Api declares. The Windows version this machine reports comes from the
   setting TT_WINDOWS_VERSION ("major.minor.build", default "10.0.19045"). */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>

typedef struct {
    uint32_t dwOSVersionInfoSize, dwMajorVersion, dwMinorVersion, dwBuildNumber, dwPlatformId;
    uint16_t szCSDVersion[128];
    uint16_t wServicePackMajor, wServicePackMinor, wSuiteMask;
    uint8_t wProductType, wReserved;
} OSVERSIONINFOEXW;

#define VER_MINORVERSION 0x01
#define VER_MAJORVERSION 0x02
#define VER_BUILDNUMBER 0x04
#define VER_SERVICEPACKMINOR 0x10
#define VER_SERVICEPACKMAJOR 0x20
#define VER_EQUAL 1
#define VER_GREATER 2
#define VER_GREATER_EQUAL 3
#define VER_LESS 4
#define VER_LESS_EQUAL 5

static int bit_index(uint32_t type)
{
    int i = 0;
    while (type > 1) { type >>= 1; i++; }
    return i;
}

uint64_t VerSetConditionMask(uint64_t mask, uint32_t type, uint8_t condition)
{
    if (type == 0) return mask;
    return mask | ((uint64_t)(condition & 7) << (bit_index(type) * 3));
}

static int holds(int cmp, int condition)
{
    switch (condition) {
    case VER_EQUAL: return cmp == 0;
    case VER_GREATER: return cmp > 0;
    case VER_GREATER_EQUAL: return cmp >= 0;
    case VER_LESS: return cmp < 0;
    case VER_LESS_EQUAL: return cmp <= 0;
    default: return 0;
    }
}

static int compare(uint32_t actual, uint32_t wanted)
{
    return actual < wanted ? -1 : actual > wanted ? 1 : 0;
}

/* Major, minor and service pack are compared as one version, in that order, under the condition of the
   highest part asked for (as Windows does); the build number on its own. */
int32_t VerifyVersionInfoW(OSVERSIONINFOEXW *info, uint32_t type, uint64_t mask)
{
    unsigned major = 10, minor = 0, build = 19045;
    const char *setting = getenv("TT_WINDOWS_VERSION");
    if (setting && *setting) {
        major = minor = build = 0;
        sscanf(setting, "%u.%u.%u", &major, &minor, &build);
    }
    const uint32_t parts[] = { VER_MAJORVERSION, VER_MINORVERSION, VER_SERVICEPACKMAJOR, VER_SERVICEPACKMINOR };
    const uint32_t actual[] = { major, minor, 0, 0 };
    const uint32_t wanted[] = { info->dwMajorVersion, info->dwMinorVersion, info->wServicePackMajor, info->wServicePackMinor };
    int condition = 0, cmp = 0;
    for (int i = 0; i < 4; i++) {
        if (!(type & parts[i])) continue;
        if (!condition) condition = (int)((mask >> (bit_index(parts[i]) * 3)) & 7);
        if (cmp == 0) cmp = compare(actual[i], wanted[i]);
    }
    if (condition && !holds(cmp, condition)) return 0;
    if ((type & VER_BUILDNUMBER) &&
        !holds(compare(build, info->dwBuildNumber), (int)((mask >> (bit_index(VER_BUILDNUMBER) * 3)) & 7)))
        return 0;
    return 1;
}
