/*
 * Stand-in for FTDI's D2XX driver library (libftd2xx.so), which cannot be had: the calls that
 * 107_BrivimexFTDI makes, over devices this library keeps in memory. Each device is a loopback: the
 * bytes written to it are what a read returns, until they are read or purged.
 * The devices are FTD2XX_STUB_DEVICES, "SERIAL=DESCRIPTION" entries separated by ';' (one FT232R
 * device "FT232R01=FT232R USB UART" when unset), each with vendor id 0x0403, product id 0x6001 and
 * location id 0x11, 0x12, ... in order.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef uint32_t DWORD;
typedef void *FT_HANDLE;

enum { FT_OK = 0, FT_INVALID_HANDLE = 1, FT_DEVICE_NOT_FOUND = 2, FT_DEVICE_NOT_OPENED = 3,
       FT_INVALID_PARAMETER = 6, FT_INVALID_BAUD_RATE = 7, FT_INVALID_ARGS = 16 };
enum { FT_DEVICE_232R = 5 };
enum { FT_OPEN_BY_SERIAL_NUMBER = 1, FT_OPEN_BY_DESCRIPTION = 2, FT_OPEN_BY_LOCATION = 4 };
enum { FT_PURGE_RX = 1, FT_PURGE_TX = 2 };
enum { MAX_DEVICES = 8, BUFFER_SIZE = 65536 };

typedef struct {
    DWORD Flags, Type, ID, LocId;
    char SerialNumber[16];
    char Description[64];
    FT_HANDLE ftHandle;
} FT_DEVICE_LIST_INFO_NODE;

typedef struct {
    DWORD Signature1, Signature2, Version;
    uint16_t VendorId, ProductId;
} FT_PROGRAM_DATA;

typedef struct {
    char serial[16], description[64];
    uint16_t vid, pid;
    DWORD location, baudrate;
    int open;
    unsigned char buffer[BUFFER_SIZE];
    DWORD head, count;
} device_t;

static device_t devices[MAX_DEVICES];
static int device_count = -1;
static uint16_t filter_vid, filter_pid;

static void devices_load(void)
{
    if (device_count >= 0) return;
    const char *spec = getenv("FTD2XX_STUB_DEVICES");
    if (!spec || !*spec) spec = "FT232R01=FT232R USB UART";
    char *copy = strdup(spec), *save = NULL;
    device_count = 0;
    for (char *entry = strtok_r(copy, ";", &save); entry && device_count < MAX_DEVICES; entry = strtok_r(NULL, ";", &save)) {
        device_t *d = &devices[device_count];
        char *equals = strchr(entry, '=');
        if (equals) *equals = 0;
        strncpy(d->serial, entry, sizeof d->serial - 1);
        strncpy(d->description, equals ? equals + 1 : "", sizeof d->description - 1);
        d->vid = 0x0403; d->pid = 0x6001;
        d->location = 0x11 + device_count;
        device_count++;
    }
    free(copy);
}

/* A device is seen only while it matches the vendor and product id set by FT_SetVIDPID (all when none). */
static int visible(const device_t *d)
{
    return (!filter_vid || d->vid == filter_vid) && (!filter_pid || d->pid == filter_pid);
}

static device_t *device_of(FT_HANDLE handle)
{
    for (int i = 0; i < device_count; i++)
        if (handle == &devices[i] && devices[i].open) return &devices[i];
    return NULL;
}

DWORD FT_GetLibraryVersion(DWORD *version) { *version = 0x00010000; return FT_OK; }

DWORD FT_GetVIDPID(uint16_t *vid, uint16_t *pid) { *vid = filter_vid; *pid = filter_pid; return FT_OK; }

DWORD FT_SetVIDPID(uint16_t vid, uint16_t pid) { filter_vid = vid; filter_pid = pid; return FT_OK; }

DWORD FT_CreateDeviceInfoList(DWORD *count)
{
    devices_load();
    DWORD n = 0;
    for (int i = 0; i < device_count; i++) n += visible(&devices[i]);
    *count = n;
    return FT_OK;
}

DWORD FT_GetDeviceInfoList(FT_DEVICE_LIST_INFO_NODE *nodes, DWORD *count)
{
    devices_load();
    DWORD n = 0;
    for (int i = 0; i < device_count && n < *count; i++) {
        device_t *d = &devices[i];
        if (!visible(d)) continue;
        FT_DEVICE_LIST_INFO_NODE *node = &nodes[n++];
        memset(node, 0, sizeof *node);
        node->Flags = d->open ? 1 : 0;
        node->Type = FT_DEVICE_232R;
        node->ID = ((DWORD)d->vid << 16) | d->pid;
        node->LocId = d->location;
        memcpy(node->SerialNumber, d->serial, sizeof node->SerialNumber);
        memcpy(node->Description, d->description, sizeof node->Description);
        node->ftHandle = d->open ? d : NULL;
    }
    *count = n;
    return FT_OK;
}

/* arg is a serial number or a description (C strings) or a location id, as flags say. */
DWORD FT_OpenEx(void *arg, DWORD flags, FT_HANDLE *handle)
{
    devices_load();
    *handle = NULL;
    for (int i = 0; i < device_count; i++) {
        device_t *d = &devices[i];
        int match = flags == FT_OPEN_BY_SERIAL_NUMBER ? strncmp(d->serial, (const char *)arg, sizeof d->serial) == 0
                  : flags == FT_OPEN_BY_DESCRIPTION ? strncmp(d->description, (const char *)arg, sizeof d->description) == 0
                  : flags == FT_OPEN_BY_LOCATION ? d->location == (DWORD)(uintptr_t)arg
                  : 0;
        if (!match || !visible(d)) continue;
        if (d->open) return FT_DEVICE_NOT_OPENED;
        d->open = 1;
        d->head = d->count = 0;
        *handle = d;
        return FT_OK;
    }
    return FT_DEVICE_NOT_FOUND;
}

DWORD FT_Close(FT_HANDLE handle)
{
    device_t *d = device_of(handle);
    if (!d) return FT_INVALID_HANDLE;
    d->open = 0;
    return FT_OK;
}

DWORD FT_GetDeviceInfo(FT_HANDLE handle, DWORD *type, DWORD *id, char *serial, char *description, void *dummy)
{
    device_t *d = device_of(handle);
    if (!d) return FT_INVALID_HANDLE;
    *type = FT_DEVICE_232R;
    *id = ((DWORD)d->vid << 16) | d->pid;
    memcpy(serial, d->serial, sizeof d->serial);
    memcpy(description, d->description, sizeof d->description);
    return FT_OK;
}

DWORD FT_SetBaudRate(FT_HANDLE handle, DWORD baudrate)
{
    device_t *d = device_of(handle);
    if (!d) return FT_INVALID_HANDLE;
    if (baudrate < 183 || baudrate > 3000000) return FT_INVALID_BAUD_RATE;
    d->baudrate = baudrate;
    return FT_OK;
}

DWORD FT_SetDataCharacteristics(FT_HANDLE handle, unsigned char wordLength, unsigned char stopBits, unsigned char parity)
{
    if (!device_of(handle)) return FT_INVALID_HANDLE;
    return (wordLength == 7 || wordLength == 8) && (stopBits == 0 || stopBits == 2) && parity <= 4 ? FT_OK : FT_INVALID_PARAMETER;
}

DWORD FT_SetFlowControl(FT_HANDLE handle, uint16_t flowControl, unsigned char xon, unsigned char xoff)
{
    return device_of(handle) ? FT_OK : FT_INVALID_HANDLE;
}

DWORD FT_SetTimeouts(FT_HANDLE handle, DWORD readTimeout, DWORD writeTimeout)
{
    return device_of(handle) ? FT_OK : FT_INVALID_HANDLE;
}

DWORD FT_Purge(FT_HANDLE handle, DWORD mask)
{
    device_t *d = device_of(handle);
    if (!d) return FT_INVALID_HANDLE;
    if (mask & ~(DWORD)(FT_PURGE_RX | FT_PURGE_TX)) return FT_INVALID_PARAMETER;
    if (mask & FT_PURGE_RX) d->head = d->count = 0;
    return FT_OK;
}

DWORD FT_Write(FT_HANDLE handle, const unsigned char *buffer, DWORD length, DWORD *written)
{
    device_t *d = device_of(handle);
    if (!d) return FT_INVALID_HANDLE;
    DWORD n = 0;
    for (; n < length && d->count < BUFFER_SIZE; n++, d->count++)
        d->buffer[(d->head + d->count) % BUFFER_SIZE] = buffer[n];
    *written = n;
    return FT_OK;
}

/* Returns at once with what has arrived, up to length bytes. */
DWORD FT_Read(FT_HANDLE handle, unsigned char *buffer, DWORD length, DWORD *read)
{
    device_t *d = device_of(handle);
    if (!d) return FT_INVALID_HANDLE;
    DWORD n = 0;
    for (; n < length && d->count > 0; n++, d->count--, d->head = (d->head + 1) % BUFFER_SIZE)
        buffer[n] = d->buffer[d->head];
    *read = n;
    return FT_OK;
}

/* The EEPROM holds the device's ids and strings; the manufacturer is the chip maker's name. */
DWORD FT_EE_ReadEx(FT_HANDLE handle, FT_PROGRAM_DATA *data, char *manufacturer, char *manufacturerId, char *description, char *serial)
{
    device_t *d = device_of(handle);
    if (!d) return FT_INVALID_HANDLE;
    if (!data || !manufacturer || !manufacturerId || !description || !serial) return FT_INVALID_ARGS;
    data->Signature1 = 0;
    data->Version = 2;
    data->VendorId = d->vid;
    data->ProductId = d->pid;
    strcpy(manufacturer, "FTDI");
    strcpy(manufacturerId, "FT");
    memcpy(description, d->description, sizeof d->description);
    memcpy(serial, d->serial, sizeof d->serial);
    return FT_OK;
}
