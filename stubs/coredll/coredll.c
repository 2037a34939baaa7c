/*
 * Stand-in for the Windows CE system libraries coredll.dll and aygshell.dll: the calls this
 * program makes, for a Linux machine. The device id is this machine's id (/etc/machine-id); the
 * platform is reported as a Pocket PC; the shell calls (full screen, input context, foreground
 * window) have no CE shell to act on and succeed without effect. Mono maps both DLL names to
 * libcoredll.so (RetailMobileInv.exe.config). Failures are reported through errno, which Mono
 * hands on as the Win32 last error.
 */
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <sys/utsname.h>

#define ERROR_NOT_SUPPORTED 50
#define ERROR_INSUFFICIENT_BUFFER 122
#define SPI_GETPLATFORMTYPE 257
#define SPI_GETOEMINFO 258
#define IOCTL_HAL_GET_UUID 0x01010034

/* Reads the 16 bytes of this machine's id; returns 0 when there is none. */
static int machine_id(uint8_t id[16])
{
    char hex[33];
    FILE *f = fopen("/etc/machine-id", "r");
    if (f == NULL)
        f = fopen("/var/lib/dbus/machine-id", "r");
    if (f == NULL)
        return 0;
    size_t n = fread(hex, 1, 32, f);
    fclose(f);
    if (n != 32)
        return 0;
    for (int i = 0; i < 16; i++) {
        unsigned int b;
        if (sscanf(hex + 2 * i, "%2x", &b) != 1)
            return 0;
        id[i] = (uint8_t)b;
    }
    return 1;
}

int KernelIoControl(int32_t code, void *in, int32_t inSize, uint8_t *out, int32_t outSize, int32_t *bytesReturned)
{
    uint8_t id[16];
    if (code != IOCTL_HAL_GET_UUID || !machine_id(id)) {
        errno = ERROR_NOT_SUPPORTED;
        return 0;
    }
    if (out == NULL || outSize < 16) {
        errno = ERROR_INSUFFICIENT_BUFFER;
        return 0;
    }
    memcpy(out, id, 16);
    *bytesReturned = 16;
    return 1;
}

/* The id for one application: the machine id mixed with the application's data. */
int32_t GetDeviceUniqueID(uint8_t *appData, int32_t cbAppData, int32_t version, uint8_t *out, uint32_t *pcbOut)
{
    uint8_t id[16];
    if (!machine_id(id) || cbAppData <= 0) {
        *pcbOut = 0;
        return -1;
    }
    for (uint32_t i = 0; i < *pcbOut; i++)
        out[i] = id[i % 16] ^ appData[i % cbAppData] ^ (uint8_t)(i / 16);
    return 0;
}

static int put_wide(uint16_t *buffer, int size, const char *text)
{
    int i = 0;
    if (buffer == NULL || size <= (int)strlen(text))
        return 0;
    for (; text[i]; i++)
        buffer[i] = (uint16_t)(unsigned char)text[i];
    buffer[i] = 0;
    return 1;
}

int SystemParametersInfo(int32_t action, int32_t param, uint16_t *pv, int32_t winIni)
{
    struct utsname u;
    char oem[256];
    switch (action) {
    case SPI_GETPLATFORMTYPE:
        return put_wide(pv, param, "PocketPC");
    case SPI_GETOEMINFO:
        if (uname(&u) != 0)
            return 0;
        snprintf(oem, sizeof oem, "%s %s", u.sysname, u.machine);
        return put_wide(pv, param, oem);
    default:
        return 0;
    }
}

int SetForegroundWindow(void *hwnd)
{
    return 1;
}

int SHFullScreen(void *hwnd, int32_t state)
{
    return 1;
}

int32_t SHSetInputContext(void *hwnd, int32_t feature, int32_t *value)
{
    return 0;
}
