/*
 * Picks the player from the single command-line argument, connects the Wiimote, waits for Enter,
 * disconnects and then prints the battery level; it exits with 0 on success, 1 when connecting
 * fails and 2 on bad usage.
 */
using System;

public class Program
{
   public static int Main(string[] args)
   {
      IWiiControls controls;
      // Any argument count other than one becomes the empty name and falls to the usage branch.
      string player = args.Length == 1 ? args[0] : "";
      if (player == "wmp")
         controls = new WMPRemoteControl();
      else if (player == "itunes")
         controls = new iTunes();
      else
      {
         Console.WriteLine("usage: WiiRemote wmp|itunes");
         return 2;
      }

      if (!controls.Connect())
      {
         Console.WriteLine("No Wiimote could be connected.");
         return 1;
      }
      Console.WriteLine("Wiimote connected; press Enter to disconnect.");
      Console.ReadLine();
      controls.Disconnect();
      Console.WriteLine("Battery level: " + controls.GetWiiCurrentBatteryState());
      return 0;
   }
}
