/* Stand-in for the Win32 calls GetDC, ReleaseDC (User32.dll) and GetDeviceCaps (gdi32.dll):
   the device context is the X display the program runs on. */
#include <X11/Xlib.h>

#define DESKTOPVERTRES 117
#define DESKTOPHORZRES 118

void *GetDC(void *hWnd) { return XOpenDisplay(NULL); }

int ReleaseDC(void *hWnd, void *hDC)
{
    if (hDC) XCloseDisplay((Display *)hDC);
    return 1;
}

int GetDeviceCaps(void *hdc, int nIndex)
{
    Display *d = (Display *)hdc;
    if (!d) return 0;
    if (nIndex == DESKTOPHORZRES) return DisplayWidth(d, DefaultScreen(d));
    if (nIndex == DESKTOPVERTRES) return DisplayHeight(d, DefaultScreen(d));
    return 0;
}
