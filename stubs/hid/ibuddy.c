/*
 * Stand-in for the Windows HID stack (setupapi.dll, hid.dll, kernel32.dll) and the i-Buddy itself,
 * so that the i-Buddy Manager runs under Mono on Linux. Built by ../build.sh into lib/.
 *
 * Plugged devices: the device paths listed, one a line, in the file named by IBUDDY_DEVICES
 * (no variable or no file: nothing plugged), read at each call.
 * Each output report that reaches a plugged device is decoded and appended as one line
 * ("<path> head=<colour> heart=on|off wings=up|down|- body=left|right|-") to the file named
 * by IBUDDY_REPORTS, else to standard error.
 * Strings are char (UTF-8), as Mono passes CharSet.Auto strings on Linux.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>

#define MAX_DEVICES 16
#define MAX_PATH_LEN 512

typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;
typedef struct { uint32_t cbSize; GUID guid; uint32_t flags; uintptr_t reserved; } SP_DEVICE_INTERFACE_DATA;
typedef struct { int count; char path[MAX_DEVICES][MAX_PATH_LEN]; } DEVICES;

static const GUID HID_GUID = { 0x4d1e55b2, 0xf16f, 0x11cf, { 0x88, 0xcb, 0x00, 0x11, 0x11, 0x00, 0x00, 0x30 } };
static const char *HEAD[] = { "off", "red", "green", "yellow", "blue", "purple", "cyan", "white" };

static void read_plugged(DEVICES *devices)
{
    const char *name = getenv("IBUDDY_DEVICES");
    FILE *file = name ? fopen(name, "r") : NULL;
    devices->count = 0;
    if (!file)
        return;
    while (devices->count < MAX_DEVICES && fgets(devices->path[devices->count], MAX_PATH_LEN, file)) {
        char *line = devices->path[devices->count];
        line[strcspn(line, "\r\n")] = 0;
        if (*line)
            devices->count++;
    }
    fclose(file);
}

/* hid.dll */
void HidD_GetHidGuid(GUID *guid)
{
    *guid = HID_GUID;
}

unsigned char HidD_SetOutputReport(char **handle, const unsigned char *report, uint32_t length)
{
    unsigned on = (unsigned char)~report[8];
    const char *name = getenv("IBUDDY_REPORTS");
    FILE *out = name ? fopen(name, "a") : NULL;
    fprintf(out ? out : stderr, "%s head=%s heart=%s wings=%s body=%s\n", *handle,
            HEAD[(on >> 4) & 7], on & 0x80 ? "on" : "off",
            on & 0x04 ? "up" : on & 0x08 ? "down" : "-",
            on & 0x02 ? "left" : on & 0x01 ? "right" : "-");
    if (out)
        fclose(out);
    return 1;
}

/* setupapi.dll */
void *SetupDiGetClassDevs(const GUID *guid, const char *enumerator, void *parent, uint32_t flags)
{
    DEVICES *devices = malloc(sizeof(DEVICES));
    read_plugged(devices);
    return devices;
}

int SetupDiEnumDeviceInterfaces(DEVICES *devices, void *info, const GUID *guid, uint32_t index, SP_DEVICE_INTERFACE_DATA *data)
{
    if (index >= (uint32_t)devices->count)
        return 0;
    data->guid = *guid;
    data->flags = 1;
    data->reserved = index;
    return 1;
}

int SetupDiGetDeviceInterfaceDetail(DEVICES *devices, SP_DEVICE_INTERFACE_DATA *data, char *detail, uint32_t size, uint32_t *required, void *info)
{
    const char *path = devices->path[data->reserved];
    uint32_t needed = 4 + strlen(path) + 1;
    if (required)
        *required = needed;
    if (!detail || size < needed)
        return 0;
    strcpy(detail + 4, path);
    return 1;
}

int SetupDiDestroyDeviceInfoList(DEVICES *devices)
{
    free(devices);
    return 1;
}

/* kernel32.dll. Mono here resolves kernel32.dll through the symbols already loaded (its config maps it
   to __Internal), so these are found once hid.dll or setupapi.dll is loaded. A handle is a slot of
   open_paths, so that CloseHandle leaves alone handles that are not ours. */
static char *open_paths[64];

void *CreateFile(const char *path, uint32_t access, uint32_t share, void *security, uint32_t creation, uint32_t flags, void *template)
{
    DEVICES devices;
    read_plugged(&devices);
    for (int i = 0; i < devices.count; i++) {
        if (strcmp(devices.path[i], path) != 0)
            continue;
        char *copy = strdup(path);
        for (int slot = 0; slot < 64; slot++)
            if (__sync_bool_compare_and_swap(&open_paths[slot], NULL, copy))
                return &open_paths[slot];
        free(copy);
    }
    return (void *)-1;
}

int CloseHandle(char **handle)
{
    if (handle < open_paths || handle >= open_paths + 64)
        return 0;
    free(*handle);
    *handle = NULL;
    return 1;
}
