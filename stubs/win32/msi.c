/* Stand-in for msi.dll (Windows Installer) off Windows (Mono maps it through Win32Api.dll.config).
   Only the exports that Win32Api declares. One component is installed on this machine: the setting
   TT_MSI_COMPONENT names its GUID (e.g. an Office PowerPoint component) and TT_MSI_COMPONENT_PATH
   its key file (e.g. the stand-in POWERPNT.EXE). Strings are UTF-16, as the W exports take them. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>

#define INSTALLSTATE_MOREDATA (-3)
#define INSTALLSTATE_INVALIDARG (-2)
#define INSTALLSTATE_UNKNOWN (-1)
#define INSTALLSTATE_ABSENT 2
#define INSTALLSTATE_LOCAL 3

int32_t MsiLocateComponentW(const uint16_t *component, uint16_t *path, uint32_t *pathLength)
{
    char name[64];
    size_t n = 0;
    if (!component) return INSTALLSTATE_INVALIDARG;
    while (component[n] && n < sizeof(name) - 1) { name[n] = (char)component[n]; n++; }
    name[n] = 0;

    const char *installed = getenv("TT_MSI_COMPONENT");
    const char *keyFile = getenv("TT_MSI_COMPONENT_PATH");
    if (!installed || strcasecmp(installed, name) != 0 || !keyFile) return INSTALLSTATE_UNKNOWN;
    if (access(keyFile, F_OK) != 0) return INSTALLSTATE_ABSENT;

    /* The key file path is ASCII/UTF-8; each byte is widened as it is copied. */
    uint32_t length = (uint32_t)strlen(keyFile);
    if (pathLength) {
        uint32_t room = *pathLength;
        *pathLength = length;
        if (path) {
            if (room <= length) return INSTALLSTATE_MOREDATA;
            for (uint32_t i = 0; i < length; i++) path[i] = (unsigned char)keyFile[i];
            path[length] = 0;
        }
    }
    return INSTALLSTATE_LOCAL;
}
