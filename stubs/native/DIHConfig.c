/* Stand-in for DIHConfig_x64.dll, the Bluetooth/AirPlay device library: a simulated adapter kept
 * in memory. DIH_Initialize reads its state from DIH_BLUETOOTH_ON and DIH_PERIPHERAL_SUPPORTED
 * ("1" is on, anything else or unset is off). Each call that acts on the adapter reports one
 * UTF-16 line through the print callback registered for its family (DIH_ or PB_). */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <uchar.h>

typedef void (*PrintCallback)(const char16_t *printLog, int printLogSize, void *hObject);
typedef void (*StatusCallback)(unsigned int connectState, const char16_t *clientId, int clientIdSize, void *hObject);

#define MAX_DEVICES 32
#define MAX_ID 128
#define MAX_LINE 512

static int initialized, bluetoothOn, peripheralSupported, published;
static PrintCallback dihPrint, pbPrint;
static void *dihPrintObject, *pbPrintObject;
static StatusCallback dihStatus, pbStatus;
static void *dihStatusObject, *pbStatusObject;
static char16_t devices[MAX_DEVICES][MAX_ID];

static int env_on(const char *name)
{
    const char *v = getenv(name);
    return v != 0 && strcmp(v, "1") == 0;
}

static int u16len(const char16_t *s)
{
    int n = 0;
    while (s && s[n]) n++;
    return n;
}

/* Sends "<call> <clientId> <args>" through the callback; clientId may be null. */
static void report(PrintCallback cb, void *hObject, const char *call, const char16_t *clientId, const char *args)
{
    char16_t line[MAX_LINE];
    int n = 0;
    if (!cb) return;
    for (const char *p = call; *p && n < MAX_LINE - 1; p++) line[n++] = (unsigned char)*p;
    if (clientId) {
        if (n < MAX_LINE - 1) line[n++] = u' ';
        for (const char16_t *p = clientId; *p && n < MAX_LINE - 1; p++) line[n++] = *p;
    }
    if (args && *args) {
        if (n < MAX_LINE - 1) line[n++] = u' ';
        for (const char *p = args; *p && n < MAX_LINE - 1; p++) line[n++] = (unsigned char)*p;
    }
    line[n] = 0;
    cb(line, n, hObject);
}

void DIH_Initialize(void)
{
    bluetoothOn = env_on("DIH_BLUETOOTH_ON");
    peripheralSupported = env_on("DIH_PERIPHERAL_SUPPORTED");
    initialized = 1;
}

int DIH_IsOpenBluetooth(void) { return initialized && bluetoothOn; }

int DIH_CheckPeripheralRoleSupport(void) { return initialized && peripheralSupported; }

int DIH_PublishService(void)
{
    if (!initialized) return 0;
    published = 1;
    report(dihPrint, dihPrintObject, "DIH_PublishService", 0, 0);
    return 1;
}

int DIH_UnpublishService(void)
{
    if (!initialized) return 0;
    published = 0;
    report(dihPrint, dihPrintObject, "DIH_UnpublishService", 0, 0);
    return 1;
}

void DIH_SendControlEvent(const char16_t *clientId, unsigned short ctrl)
{
    char args[64];
    snprintf(args, sizeof args, "ctrl=%u", ctrl);
    report(dihPrint, dihPrintObject, "DIH_SendControlEvent", clientId, args);
}

void DIH_SendKeyEvent(const char16_t *clientId, unsigned int keyEvent, unsigned char hidUsageScanCode)
{
    char args[64];
    snprintf(args, sizeof args, "keyEvent=%u scanCode=%u", keyEvent, hidUsageScanCode);
    report(dihPrint, dihPrintObject, "DIH_SendKeyEvent", clientId, args);
}

void DIH_SendTouchEvent(const char16_t *clientId, unsigned int touch, float x, float y)
{
    char args[96];
    snprintf(args, sizeof args, "touch=%u x=%g y=%g", touch, x, y);
    report(dihPrint, dihPrintObject, "DIH_SendTouchEvent", clientId, args);
}

void DIH_SendMouseEvent2(const char16_t *clientId, unsigned int button, short x, short y, signed char wheel)
{
    char args[96];
    snprintf(args, sizeof args, "button=%u x=%d y=%d wheel=%d", button, x, y, wheel);
    report(dihPrint, dihPrintObject, "DIH_SendMouseEvent2", clientId, args);
}

void DIH_PrintCallback(PrintCallback cb, void *hObject) { dihPrint = cb; dihPrintObject = hObject; }

void DIH_StatusChangedCallback(StatusCallback cb, void *hObject) { dihStatus = cb; dihStatusObject = hObject; }

void PB_PrintCallback(PrintCallback cb, void *hObject) { pbPrint = cb; pbPrintObject = hObject; }

void PB_StatusChangedCallback(StatusCallback cb, void *hObject) { pbStatus = cb; pbStatusObject = hObject; }

void PB_StartWatching(void) { report(pbPrint, pbPrintObject, "PB_StartWatching", 0, 0); }

void PB_StopWatching(void) { report(pbPrint, pbPrintObject, "PB_StopWatching", 0, 0); }

static int find_device(const char16_t *id)
{
    for (int i = 0; i < MAX_DEVICES; i++)
        if (devices[i][0] && memcmp(devices[i], id, (u16len(id) + 1) * sizeof(char16_t)) == 0) return i;
    return -1;
}

static void set_connected(const char16_t *deviceId, int connected)
{
    int i = find_device(deviceId);
    if (connected && i < 0 && u16len(deviceId) < MAX_ID) {
        for (i = 0; i < MAX_DEVICES && devices[i][0]; i++) ;
        if (i < MAX_DEVICES) memcpy(devices[i], deviceId, (u16len(deviceId) + 1) * sizeof(char16_t));
    } else if (!connected && i >= 0) {
        devices[i][0] = 0;
    }
    if (pbStatus) pbStatus(connected, deviceId, u16len(deviceId), pbStatusObject);
}

void PB_Connected(const char16_t *deviceId) { set_connected(deviceId, 1); }

void PB_Disconnected(const char16_t *deviceId) { set_connected(deviceId, 0); }

int PB_IsConnected(const char16_t *deviceId) { return find_device(deviceId) >= 0; }
