/* Stand-in for the three Win32 calls (User32.dll) that the main window imports.
   Built as libUser32.so into the program's output folder, where Mono finds it for
   DllImport("User32.dll"). It keeps scroll positions per window handle and bar; it
   does not scroll anything, and SendMessage does nothing. */
#include <stdint.h>

#define SLOTS 64

static struct { intptr_t hwnd; int bar; int pos; } slots[SLOTS];
static int used;

static int *slot(intptr_t hwnd, int bar, int create)
{
    for (int i = 0; i < used; i++)
        if (slots[i].hwnd == hwnd && slots[i].bar == bar)
            return &slots[i].pos;
    if (!create || used == SLOTS)
        return 0;
    slots[used].hwnd = hwnd;
    slots[used].bar = bar;
    slots[used].pos = 0;
    return &slots[used++].pos;
}

int GetScrollPos(intptr_t hwnd, int bar)
{
    int *p = slot(hwnd, bar, 0);
    return p ? *p : 0;
}

int SetScrollPos(intptr_t hwnd, int bar, int pos, int redraw)
{
    int *p = slot(hwnd, bar, 1);
    int old = p ? *p : 0;
    if (p)
        *p = pos;
    return old;
}

int SendMessage(intptr_t hwnd, int msg, int wparam, int lparam)
{
    return 0;
}
