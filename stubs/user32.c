/*
 * Stand-in for the Win32 user32.dll that Native imports, for Mono on Linux, where the real window
 * manager calls do not exist. The build compiles it into libuser32.so beside the exe. Like a
 * window manager with nothing to do, each entry point reports success and changes nothing: no
 * title-bar drag starts and no edit-box placeholder is set.
 */
#include <stdint.h>

int ReleaseCapture(void) { return 1; }

intptr_t SendMessage(void *window, int message, intptr_t wParam, const void *lParam) {
    (void)window; (void)message; (void)wParam; (void)lParam;
    return 0;
}
