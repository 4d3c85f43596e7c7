using System.Runtime.InteropServices;

/// <summary>
/// The user32.dll calls that find the player's window and send it commands.
/// </summary>
public static class WindowsMediaPlayer
{
   public const int WM_COMMAND = 0x0111;

   [DllImport("user32.dll")]
   public static extern int FindWindow(string lpClassName, string lpWindowName);

   [DllImport("user32.dll")]
   public static extern int SendMessage(int hWnd, int Msg, int wParam, int lParam);
}
