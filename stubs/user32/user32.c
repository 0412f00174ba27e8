/*
 * Stand-in for the Windows library user32, built as libuser32.so and placed beside the program
 * so that Mono finds it for [DllImport("user32")]. The program calls only TrackMouseEvent, to ask
 * for a hover notice over the map. Mono's Windows Forms raises MouseHover by itself, so the
 * stand-in only reports success.
 */

struct TRACKMOUSEEVENT
{
    unsigned int cbSize;
    unsigned int dwFlags;
    void *hwndTrack;
    unsigned int dwHoverTime;
};

int TrackMouseEvent(struct TRACKMOUSEEVENT *lpEventTrack)
{
    (void)lpEventTrack;
    return 1;
}
