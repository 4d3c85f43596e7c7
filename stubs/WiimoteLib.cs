// Stand-in for WiimoteLib and the Wiimote itself: instead of reading reports over Bluetooth, it plays
// back the reports in the text file named by WIIMOTE_REPORTS, one a line: the names of the buttons
// held and, if it changes, the battery level, separated by spaces.
using System;
using System.Globalization;
using System.IO;
using System.Threading;

namespace WiimoteLib
{
   public class ButtonState
   {
      public bool A, B, Minus, Plus, One, Two, Home, Left, Right;
   }

   public class WiimoteState
   {
      public ButtonState ButtonState = new ButtonState();
      public float Battery;
   }

   public class WiimoteChangedEventArgs : EventArgs
   {
      public WiimoteState WiimoteState;
   }

   public class Wiimote
   {
      public event EventHandler<WiimoteChangedEventArgs> WiimoteChanged;
      private Thread device;

      /// <summary>Throws, as when no Wiimote is found, if WIIMOTE_REPORTS is unset or missing.</summary>
      public void Connect()
      {
         string[] reports = File.ReadAllLines(Environment.GetEnvironmentVariable("WIIMOTE_REPORTS"));
         device = new Thread(() => Play(reports));
         device.Start();
      }

      public void Disconnect()
      {
         device.Join();
      }

      public void SetLEDs(bool led1, bool led2, bool led3, bool led4)
      {
         Console.WriteLine("LEDs: " + led1 + " " + led2 + " " + led3 + " " + led4);
      }

      private void Play(string[] reports)
      {
         float battery = 0;
         foreach (string report in reports)
         {
            WiimoteState state = new WiimoteState();
            foreach (string word in report.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
               if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float level))
                  battery = level;
               else
                  (typeof(ButtonState).GetField(word) ?? throw new FormatException("No button " + word))
                     .SetValue(state.ButtonState, true);
            }
            state.Battery = battery;
            WiimoteChanged?.Invoke(this, new WiimoteChangedEventArgs { WiimoteState = state });
         }
      }
   }
}
