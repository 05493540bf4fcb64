/* Stand-in for user32.dll under Mono: SendMessageTimeout reports the message, broadcasts nothing. */
#include <stdio.h>

void *SendMessageTimeout(void *hWnd, unsigned Msg, unsigned long wParam, const char *lParam,
    unsigned fuFlags, unsigned uTimeout, unsigned long *lpdwResult)
{
    fprintf(stderr, "SendMessageTimeout hWnd=%p Msg=0x%x lParam=%s\n", hWnd, Msg, lParam);
    *lpdwResult = 0;
    return (void *)1;
}
