/* Stand-in for the Windows desktop API (user32, gdi32, kernel32, uxtheme, advapi32, oleacc and the rest of
   wininet) that the add-in calls through P/Invoke and that Mono on Linux does not have. Only the functions the
   add-in declares, each doing the plain thing a desktop without those services would: the screen reports
   96 dpi, window and region calls succeed without effect (ShowWindow shows or hides the form, a window DC is its
   control's), hooks, hot keys,
   themes, registry notifications and accessibility are not available. Built by 002_TaldeMex/TaldeMex.csproj and mapped in by TaldeMex.dll.config. */
#define _GNU_SOURCE
#include <unistd.h>
#include <string.h>
#include <sys/syscall.h>
#include <dlfcn.h>

#define LOGPIXELSX 88
#define LOGPIXELSY 90
#define ERROR_FILE_NOT_FOUND 2
#define E_FAIL ((int)0x80004005)

typedef void *HANDLE;

/* user32 */
HANDLE GetDC(HANDLE hwnd) { (void)hwnd; return (HANDLE)1; }
/* Mono's Windows Forms keeps its own windows and Mono's GDI+ its own device contexts: a window's DC is the
   HDC of a Graphics that the window's control creates (Control.FromHandle(hwnd).CreateGraphics().GetHdc()),
   kept until ReleaseDC hands it back; through Mono's embedding API, where the process is Mono. */
static void *(*mono_fn(const char *name))() { return (void *(*)())dlsym(RTLD_DEFAULT, name); }
static void *invoke_method(const char *image_name, const char *space, const char *cls, const char *name, int count, void *target, void **args)
{
    void *image = mono_fn("mono_image_loaded") ? mono_fn("mono_image_loaded")(image_name) : 0, *exc = 0, *result;
    if (!image || !mono_fn("mono_runtime_invoke")) return 0;
    result = mono_fn("mono_runtime_invoke")(mono_fn("mono_class_get_method_from_name")(mono_fn("mono_class_from_name")(image, space, cls), name, count), target, args, &exc);
    return exc ? 0 : result;
}
static struct { HANDLE hdc; unsigned int graphics; } window_dcs[16];
HANDLE GetWindowDC(HANDLE hwnd)
{
    void *args[1] = { &hwnd }, *control, *graphics, *hdc;
    int i;
    if (!(control = invoke_method("System.Windows.Forms", "System.Windows.Forms", "Control", "FromHandle", 1, 0, args))) return 0;
    if (!(graphics = invoke_method("System.Windows.Forms", "System.Windows.Forms", "Control", "CreateGraphics", 0, control, 0))) return 0;
    if (!(hdc = invoke_method("System.Drawing", "System.Drawing", "Graphics", "GetHdc", 0, graphics, 0))) return 0;
    for (i = 0; i < 16 && window_dcs[i].hdc; i++) ;
    if (i == 16) return 0;
    window_dcs[i].hdc = *(HANDLE *)mono_fn("mono_object_unbox")(hdc);
    window_dcs[i].graphics = (unsigned int)(size_t)mono_fn("mono_gchandle_new")(graphics, 0);
    return window_dcs[i].hdc;
}
int ReleaseDC(HANDLE hwnd, HANDLE hdc)
{
    int i;
    (void)hwnd;
    for (i = 0; i < 16; i++)
    {
        if (hdc && window_dcs[i].hdc == hdc)
        {
            void *graphics = mono_fn("mono_gchandle_get_target")(window_dcs[i].graphics);
            invoke_method("System.Drawing", "System.Drawing", "Graphics", "ReleaseHdc", 0, graphics, 0);
            invoke_method("System.Drawing", "System.Drawing", "Graphics", "Dispose", 0, graphics, 0);
            mono_fn("mono_gchandle_free")(window_dcs[i].graphics);
            window_dcs[i].hdc = 0;
        }
    }
    return 1;
}
int AnimateWindow(HANDLE hwnd, int time, int flags) { (void)hwnd; (void)time; (void)flags; return 1; }
HANDLE CallNextHookEx(HANDLE hook, int code, HANDLE wparam, HANDLE lparam) { (void)hook; (void)code; (void)wparam; (void)lparam; return 0; }
HANDLE FindWindowEx(HANDLE parent, HANDLE after, const void *cls, const void *title) { (void)parent; (void)after; (void)cls; (void)title; return 0; }
HANDLE GetAncestor(HANDLE hwnd, int flags) { (void)hwnd; (void)flags; return 0; }
int GetClassLong(HANDLE hwnd, int index) { (void)hwnd; (void)index; return 0; }
int SetClassLong(HANDLE hwnd, int index, int value) { (void)hwnd; (void)index; (void)value; return 0; }
int GetClassNameW(HANDLE hwnd, void *buffer, int size) { (void)hwnd; if (buffer && size > 0) memset(buffer, 0, 2); return 0; }
int GetLayeredWindowAttributes(HANDLE hwnd, void *key, void *alpha, void *flags) { (void)hwnd; (void)key; (void)alpha; (void)flags; return 0; }
int SetLayeredWindowAttributes(HANDLE hwnd, int key, int alpha, int flags) { (void)hwnd; (void)key; (void)alpha; (void)flags; return 1; }
int GetScrollBarInfo(HANDLE hwnd, int id, void *info) { (void)hwnd; (void)id; (void)info; return 0; }
HANDLE GetWindow(HANDLE hwnd, int cmd) { (void)hwnd; (void)cmd; return 0; }
HANDLE GetWindowLong(HANDLE hwnd, int index) { (void)hwnd; (void)index; return 0; }
HANDLE GetWindowLongPtr(HANDLE hwnd, int index) { (void)hwnd; (void)index; return 0; }
HANDLE SetWindowLong(HANDLE hwnd, int index, HANDLE value) { (void)hwnd; (void)index; (void)value; return 0; }
int GetWindowRect(HANDLE hwnd, int *rect) { (void)hwnd; if (rect) memset(rect, 0, 4 * sizeof(int)); return 0; }
int GetWindowTextLengthW(HANDLE hwnd) { (void)hwnd; return 0; }
int GetWindowTextW(HANDLE hwnd, void *buffer, int size) { (void)hwnd; if (buffer && size > 0) memset(buffer, 0, 2); return 0; }
int IsWindow(HANDLE hwnd) { return hwnd != 0; }
int IsWindowVisible(HANDLE hwnd) { (void)hwnd; return 0; }
int RegisterHotKey(HANDLE hwnd, int id, int modifiers, int key) { (void)hwnd; (void)id; (void)modifiers; (void)key; return 0; }
int UnregisterHotKey(HANDLE hwnd, int id) { (void)hwnd; (void)id; return 1; }
int ReleaseCapture(void) { return 1; }
HANDLE SendMessage(HANDLE hwnd, int msg, HANDLE wparam, HANDLE lparam) { (void)hwnd; (void)msg; (void)wparam; (void)lparam; return 0; }
int SetForegroundWindow(HANDLE hwnd) { (void)hwnd; return 1; }
int SetWindowPos(HANDLE hwnd, HANDLE after, int x, int y, int cx, int cy, int flags) { (void)hwnd; (void)after; (void)x; (void)y; (void)cx; (void)cy; (void)flags; return 1; }
int SetWindowRgn(HANDLE hwnd, HANDLE region, int redraw) { (void)hwnd; (void)region; (void)redraw; return 1; }
HANDLE SetWindowsHookEx(int id, HANDLE proc, HANDLE module, int thread) { (void)id; (void)proc; (void)module; (void)thread; return 0; }
int UnhookWindowsHookEx(HANDLE hook) { (void)hook; return 1; }
/* Mono's Windows Forms keeps its own windows: showing or hiding one is handed to its form
   (Control.FromHandle(hwnd).Visible) through Mono's embedding API, where the process is Mono. */
int ShowWindow(HANDLE hwnd, int cmd)
{
    void *(*image_loaded)(const char *) = dlsym(RTLD_DEFAULT, "mono_image_loaded");
    void *(*class_from_name)(void *, const char *, const char *) = dlsym(RTLD_DEFAULT, "mono_class_from_name");
    void *(*method_from_name)(void *, const char *, int) = dlsym(RTLD_DEFAULT, "mono_class_get_method_from_name");
    void *(*invoke)(void *, void *, void **, void **) = dlsym(RTLD_DEFAULT, "mono_runtime_invoke");
    void *image, *control_class, *control, *exc = 0;
    unsigned char visible = cmd != 0;
    void *args[1] = { &hwnd };
    if (!image_loaded || !class_from_name || !method_from_name || !invoke) return 1;
    if (!(image = image_loaded("System.Windows.Forms"))) return 1;
    control_class = class_from_name(image, "System.Windows.Forms", "Control");
    control = invoke(method_from_name(control_class, "FromHandle", 1), 0, args, &exc);
    if (!control || exc) return 1;
    args[0] = &visible;
    invoke(method_from_name(control_class, "set_Visible", 1), control, args, &exc);
    return 1;
}

/* gdi32 */
int GetDeviceCaps(HANDLE hdc, int index) { (void)hdc; return index == LOGPIXELSX || index == LOGPIXELSY ? 96 : 0; }
HANDLE CreateRoundRectRgn(int left, int top, int right, int bottom, int w, int h) { (void)left; (void)top; (void)right; (void)bottom; (void)w; (void)h; return (HANDLE)1; }
int DeleteObject(HANDLE object) { (void)object; return 1; }
int AddFontResource(const void *file) { (void)file; return 0; }

/* kernel32 */
int GetCurrentThreadId(void) { return (int)syscall(SYS_gettid); }
HANDLE GetModuleHandle(const void *name) { (void)name; return (HANDLE)1; }
int CloseHandle(HANDLE handle) { (void)handle; return 1; }
int TerminateThread(HANDLE thread, int code) { (void)thread; (void)code; return 0; }
int WriteProfileString(const void *app, const void *key, const void *value) { (void)app; (void)key; (void)value; return 1; }
HANDLE _lopen(const void *path, int mode) { (void)path; (void)mode; return (HANDLE)-1; }

/* uxtheme */
int IsThemeActive(void) { return 0; }
HANDLE OpenThemeData(HANDLE hwnd, const void *classes) { (void)hwnd; (void)classes; return 0; }
int CloseThemeData(HANDLE theme) { (void)theme; return 0; }
int DrawThemeBackground(void) { return E_FAIL; }
int DrawThemeEdge(void) { return E_FAIL; }
int DrawThemeIcon(void) { return E_FAIL; }
int DrawThemeParentBackground(void) { return E_FAIL; }
int DrawThemeText(void) { return E_FAIL; }
int SetWindowTheme(HANDLE hwnd, const void *app, const void *id) { (void)hwnd; (void)app; (void)id; return 0; }

/* advapi32: the registry itself is Mono's; change notifications are not available */
int RegOpenKeyEx(HANDLE key, const void *sub, int options, int access, HANDLE *result) { (void)key; (void)sub; (void)options; (void)access; if (result) *result = 0; return ERROR_FILE_NOT_FOUND; }
int RegCloseKey(HANDLE key) { (void)key; return 0; }
int RegNotifyChangeKeyValue(HANDLE key, int subtree, int filter, HANDLE event, int async) { (void)key; (void)subtree; (void)filter; (void)event; (void)async; return ERROR_FILE_NOT_FOUND; }

/* oleacc */
int AccessibleObjectFromWindow(HANDLE hwnd, int id, const void *iid, HANDLE *object) { (void)hwnd; (void)id; (void)iid; if (object) *object = 0; return E_FAIL; }
int AccessibleChildren(HANDLE container, int start, int count, void *children, int *obtained) { (void)container; (void)start; (void)count; (void)children; if (obtained) *obtained = 0; return E_FAIL; }

/* wininet, beside InternetGetConnectedState (stubs/wininet): no internet session can be opened here */
HANDLE InternetOpen(const void *agent, int type, const void *proxy, const void *bypass, int flags) { (void)agent; (void)type; (void)proxy; (void)bypass; (void)flags; return 0; }
HANDLE InternetConnect(void) { return 0; }
HANDLE HttpOpenRequest(void) { return 0; }
int HttpSendRequest(void) { return 0; }
int HttpQueryInfo(void) { return 0; }
int InternetReadFile(void) { return 0; }
int InternetCloseHandle(HANDLE handle) { (void)handle; return 1; }
