/*
 * Stand-in for the Windows user32 calls of a low-level keyboard hook (SetWindowsHookEx,
 * CallNextHookEx, UnhookWindowsHookEx), for Mono on X11. Installing starts watching key presses
 * on the X display named by DISPLAY through the X RECORD extension, on a thread of its own, and
 * each press calls the hook procedure with nCode 0, WM_KEYDOWN and the KBDLLHOOKSTRUCT that Windows
 * would report for that key on a US keyboard; unhooking stops the watching. It cannot swallow
 * keys: what the hook procedure returns is ignored, and every key still reaches the window that
 * has the focus.
 */
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <X11/Xlib.h>
#include <X11/Xproto.h>
#include <X11/extensions/record.h>

#define WH_KEYBOARD_LL 13
#define WM_KEYDOWN 0x100
#define LLKHF_EXTENDED 1

typedef struct {
    uint32_t vkCode, scanCode, flags, time;
    uintptr_t dwExtraInfo;
} KBDLLHOOKSTRUCT;

typedef int (*HOOKPROC)(int nCode, intptr_t wParam, intptr_t lParam);

/* One watcher serves every hook: its thread, once started, stays for the life of the process,
 * because the runtime that the hook procedure calls into keeps track of the threads that call it. */
static Display *control, *data;
static XRecordContext context;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t hooked = PTHREAD_COND_INITIALIZER;
static HOOKPROC volatile installed;

/* Virtual-key codes of the keys sent without an E0 prefix, by set-1 scan code (the X keycode less 8). */
static const unsigned char plain_vk[0x59] = {
    0, 0x1B, '1', '2', '3', '4', '5', '6', '7', '8', '9', '0', 0xBD, 0xBB, 0x08, 0x09,
    'Q', 'W', 'E', 'R', 'T', 'Y', 'U', 'I', 'O', 'P', 0xDB, 0xDD, 0x0D, 0xA2, 'A', 'S',
    'D', 'F', 'G', 'H', 'J', 'K', 'L', 0xBA, 0xDE, 0xC0, 0xA0, 0xDC, 'Z', 'X', 'C', 'V',
    'B', 'N', 'M', 0xBC, 0xBE, 0xBF, 0xA1, 0x6A, 0xA4, 0x20, 0x14, 0x70, 0x71, 0x72, 0x73, 0x74,
    0x75, 0x76, 0x77, 0x78, 0x79, 0, 0x91, 0x67, 0x68, 0x69, 0x6D, 0x64, 0x65, 0x66, 0x6B, 0x61,
    0x62, 0x63, 0x60, 0x6E, 0, 0, 0, 0x7A, 0x7B,
};

/* The keys whose X keycode is not their scan code plus 8: the E0 keys, Num Lock (extended in the
 * hook, though it sends no E0) and Pause. */
static const struct { unsigned char keycode, scan, flags, vk; } special[] = {
    { 104, 0x1C, LLKHF_EXTENDED, 0x0D }, /* keypad Enter */
    { 105, 0x1D, LLKHF_EXTENDED, 0xA3 }, /* right Ctrl */
    { 106, 0x35, LLKHF_EXTENDED, 0x6F }, /* keypad / */
    { 107, 0x37, LLKHF_EXTENDED, 0x2C }, /* Print Screen */
    { 108, 0x38, LLKHF_EXTENDED, 0xA5 }, /* right Alt */
    { 110, 0x47, LLKHF_EXTENDED, 0x24 }, /* Home */
    { 111, 0x48, LLKHF_EXTENDED, 0x26 }, /* Up */
    { 112, 0x49, LLKHF_EXTENDED, 0x21 }, /* Page Up */
    { 113, 0x4B, LLKHF_EXTENDED, 0x25 }, /* Left */
    { 114, 0x4D, LLKHF_EXTENDED, 0x27 }, /* Right */
    { 115, 0x4F, LLKHF_EXTENDED, 0x23 }, /* End */
    { 116, 0x50, LLKHF_EXTENDED, 0x28 }, /* Down */
    { 117, 0x51, LLKHF_EXTENDED, 0x22 }, /* Page Down */
    { 118, 0x52, LLKHF_EXTENDED, 0x2D }, /* Insert */
    { 119, 0x53, LLKHF_EXTENDED, 0x2E }, /* Delete */
    { 133, 0x5B, LLKHF_EXTENDED, 0x5B }, /* left Windows */
    { 134, 0x5C, LLKHF_EXTENDED, 0x5C }, /* right Windows */
    { 135, 0x5D, LLKHF_EXTENDED, 0x5D }, /* Menu */
    { 77, 0x45, LLKHF_EXTENDED, 0x90 },  /* Num Lock */
    { 127, 0x45, 0, 0x13 },              /* Pause */
};

/* Fills in what Windows reports for an X keycode; returns 0 for a key not on a 104-key US keyboard. */
static int describe(int keycode, KBDLLHOOKSTRUCT *key)
{
    for (size_t i = 0; i < sizeof special / sizeof special[0]; i++) {
        if (special[i].keycode == keycode) {
            key->scanCode = special[i].scan;
            key->flags = special[i].flags;
            key->vkCode = special[i].vk;
            return 1;
        }
    }
    int scan = keycode - 8;
    if (scan < 0 || scan >= (int)sizeof plain_vk || plain_vk[scan] == 0) {
        return 0;
    }
    key->scanCode = scan;
    key->flags = 0;
    key->vkCode = plain_vk[scan];
    return 1;
}

static void on_record(XPointer closure, XRecordInterceptData *record)
{
    (void)closure;
    HOOKPROC proc = installed;
    if (record->category == XRecordFromServer && proc) {
        unsigned char *event = record->data;
        KBDLLHOOKSTRUCT key = { 0 };
        if ((event[0] & 0x7F) == KeyPress && describe(event[1], &key)) {
            key.time = record->server_time;
            proc(0, WM_KEYDOWN, (intptr_t)&key);
        }
    }
    XRecordFreeData(record);
}

static void *watch(void *arg)
{
    (void)arg;
    for (;;) {
        pthread_mutex_lock(&lock);
        while (!installed) {
            pthread_cond_wait(&hooked, &lock);
        }
        pthread_mutex_unlock(&lock);
        /* Returns once UnhookWindowsHookEx disables the context. */
        XRecordEnableContext(data, context, on_record, NULL);
    }
    return NULL;
}

void *SetWindowsHookEx(int idHook, HOOKPROC proc, void *module, int threadId)
{
    (void)module;
    (void)threadId;
    if (idHook != WH_KEYBOARD_LL) {
        return NULL;
    }
    if (!control) {
        control = XOpenDisplay(NULL);
        data = XOpenDisplay(NULL);
        if (!control || !data) {
            if (control) XCloseDisplay(control);
            if (data) XCloseDisplay(data);
            control = data = NULL;
            return NULL;
        }
        XRecordRange *range = XRecordAllocRange();
        range->device_events.first = KeyPress;
        range->device_events.last = KeyPress;
        XRecordClientSpec clients = XRecordAllClients;
        context = XRecordCreateContext(control, 0, &clients, 1, &range, 1);
        XFree(range);
        XSync(control, False);
        pthread_t thread;
        pthread_create(&thread, NULL, watch, NULL);
        pthread_detach(thread);
    }
    pthread_mutex_lock(&lock);
    installed = proc;
    pthread_cond_signal(&hooked);
    pthread_mutex_unlock(&lock);
    return (void *)&installed;
}

int CallNextHookEx(void *hhk, int nCode, intptr_t wParam, intptr_t lParam)
{
    (void)hhk;
    (void)nCode;
    (void)wParam;
    (void)lParam;
    return 0;
}

/* Stops the watching; the thread then waits for the next hook. It does not wait for the thread,
 * which may be inside the hook procedure waiting for the caller's thread. */
int UnhookWindowsHookEx(void *hhk)
{
    (void)hhk;
    pthread_mutex_lock(&lock);
    installed = NULL;
    pthread_mutex_unlock(&lock);
    XRecordDisableContext(control, context);
    XSync(control, False);
    return 1;
}
