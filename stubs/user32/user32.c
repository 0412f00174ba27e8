/*
 * Stand-in for the Windows library user32, built as libuser32.so and placed beside the program
 * so that Mono finds it for [DllImport("user32")]. The program calls only TrackMouseEvent, to ask
 * for one hover notice over the map once the mouse has rested there. Mono's Windows Forms on X11
 * raises MouseHover only after the pointer enters a window, so the stand-in does the work of
 * TME_HOVER that way: once the mouse has rested dwHoverTime ms after the last call, a thread of
 * its own, on its own display connection, sends the window hwndTrack a synthetic EnterNotify at
 * the pointer's position, and Mono raises the window's MouseHover.
 */
#include <X11/Xlib.h>
#include <pthread.h>
#include <time.h>

#define TME_HOVER 0x00000001

struct TRACKMOUSEEVENT
{
    unsigned int cbSize;
    unsigned int dwFlags;
    void *hwndTrack;
    unsigned int dwHoverTime;
};

static pthread_mutex_t trackLock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t trackChanged = PTHREAD_COND_INITIALIZER;
static int hoverThreadStarted;
/* The window waiting for its hover, or None, and the time the hover is due. */
static Window hoverWindow = None;
static struct timespec hoverDue;

static void SendHover(Display *display, Window window)
{
    Window root, child;
    int rootX, rootY, x, y;
    unsigned int mask;
    XWindowAttributes attributes;
    XEvent event = { 0 };

    /* As user32, only while the pointer is still over the window. */
    if (!XQueryPointer(display, window, &root, &child, &rootX, &rootY, &x, &y, &mask)
        || !XGetWindowAttributes(display, window, &attributes)
        || x < 0 || y < 0 || x >= attributes.width || y >= attributes.height)
        return;
    event.xcrossing.type = EnterNotify;
    event.xcrossing.display = display;
    event.xcrossing.window = window;
    event.xcrossing.root = root;
    event.xcrossing.subwindow = None;
    event.xcrossing.time = CurrentTime;
    event.xcrossing.x = x;
    event.xcrossing.y = y;
    event.xcrossing.x_root = rootX;
    event.xcrossing.y_root = rootY;
    event.xcrossing.mode = NotifyNormal;
    event.xcrossing.detail = NotifyAncestor;
    event.xcrossing.same_screen = True;
    event.xcrossing.state = mask;
    XSendEvent(display, window, False, EnterWindowMask, &event);
    XFlush(display);
}

static void *HoverThread(void *unused)
{
    Display *display = XOpenDisplay(NULL);
    struct timespec now;
    Window window;

    (void)unused;
    pthread_mutex_lock(&trackLock);
    for (;;)
    {
        while (hoverWindow == None)
            pthread_cond_wait(&trackChanged, &trackLock);
        clock_gettime(CLOCK_REALTIME, &now);
        /* A newer call moves the due time on and wakes the thread, which then waits again. */
        if (now.tv_sec < hoverDue.tv_sec || (now.tv_sec == hoverDue.tv_sec && now.tv_nsec < hoverDue.tv_nsec))
        {
            pthread_cond_timedwait(&trackChanged, &trackLock, &hoverDue);
            continue;
        }
        window = hoverWindow;
        hoverWindow = None;
        pthread_mutex_unlock(&trackLock);
        if (display != NULL)
            SendHover(display, window);
        pthread_mutex_lock(&trackLock);
    }
    return NULL;
}

int TrackMouseEvent(struct TRACKMOUSEEVENT *lpEventTrack)
{
    pthread_t thread;

    if (!(lpEventTrack->dwFlags & TME_HOVER))
        return 1;
    pthread_mutex_lock(&trackLock);
    if (!hoverThreadStarted)
        hoverThreadStarted = pthread_create(&thread, NULL, HoverThread, NULL) == 0;
    hoverWindow = (Window)lpEventTrack->hwndTrack;
    clock_gettime(CLOCK_REALTIME, &hoverDue);
    hoverDue.tv_sec += lpEventTrack->dwHoverTime / 1000;
    hoverDue.tv_nsec += (long)(lpEventTrack->dwHoverTime % 1000) * 1000000;
    if (hoverDue.tv_nsec >= 1000000000)
    {
        hoverDue.tv_sec++;
        hoverDue.tv_nsec -= 1000000000;
    }
    pthread_cond_signal(&trackChanged);
    pthread_mutex_unlock(&trackLock);
    return 1;
}
