/* Stand-in for Windows' user32.dll off Windows, with one window open, Windows Media Player's:
   FindWindow finds it, and SendMessage prints each message sent to it instead of delivering it. */
#include <stdio.h>
#include <string.h>

#define PLAYER_WINDOW 0x10010

int FindWindow(const char *lpClassName, const char *lpWindowName)
{
   if (lpClassName && lpWindowName && strcmp(lpClassName, "WMPlayerApp") == 0
       && strcmp(lpWindowName, "Windows Media Player") == 0)
      return PLAYER_WINDOW;
   return 0;
}

int SendMessage(int hWnd, int Msg, int wParam, int lParam)
{
   if (hWnd == PLAYER_WINDOW)
   {
      printf("SendMessage 0x%04X %d %d\n", Msg, wParam, lParam);
      fflush(stdout);
   }
   return 0;
}
