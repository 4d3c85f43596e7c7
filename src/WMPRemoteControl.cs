/*
 * Maps Wiimote button presses to Windows Media Player commands and tracks the remote's battery
 * level. The constructor subscribes to the Wiimote's change event and looks up the player window
 * once. Each change event picks one pressed button, sends the matching WM_COMMAND id to that
 * stored window handle, then stores the battery reading that GetWiiCurrentBatteryState returns.
 */
using System;
using WiimoteLib;

public class WMPRemoteControl : IWiiControls
{
   private Wiimote wii;
   /// <summary>
   /// Looked up only in the constructor, so every command goes to the window found at construction
   /// time.
   /// </summary>
   private int iHandle;
   /// <summary>
   /// Stays 0 until the first change event arrives.
   /// </summary>
   private int current_battery_state = 0;

   public WMPRemoteControl()
   {
      wii = new Wiimote();
      // Subscribing before Connect means reports start reaching the handler as soon as the
      // connection is up.
      wii.WiimoteChanged += WiiMoteChanged;
      iHandle = WindowsMediaPlayer.FindWindow("WMPlayerApp", "Windows Media Player");
   }

   public bool Connect()
   {
      bool result;
      try
      {
         wii.Connect();
         // Any exception from Connect or SetLEDs, including one thrown after this assignment, is
         // swallowed and turns the result into false.
         result = true;
         wii.SetLEDs(false,
                     false,
                     false,
                     false
         );
      }
      catch (Exception)
      {
         result = false;
      }
      return result;
   }

   public bool Disconnect()
   {
      bool result;
      try
      {
         wii.Disconnect();
         result = true;
      }
      catch (Exception)
      {
         result = false;
      }
      return result;
   }

   public int GetWiiCurrentBatteryState()
   {
      return current_battery_state;
   }

   public void PlayPause()
   {
      WindowsMediaPlayer.SendMessage(iHandle, WindowsMediaPlayer.WM_COMMAND, 18808, 0);
   }

   public void DecreaseVolume()
   {
      WindowsMediaPlayer.SendMessage(iHandle, WindowsMediaPlayer.WM_COMMAND, 18816, 0);
   }

   public void IncreaseVolume()
   {
      WindowsMediaPlayer.SendMessage(iHandle, WindowsMediaPlayer.WM_COMMAND, 18815, 0);
   }
   
   public void Stop()
   {
      WindowsMediaPlayer.SendMessage(iHandle, WindowsMediaPlayer.WM_COMMAND, 18809, 0);
   }

   public void VideoFullScreen()
   {
      WindowsMediaPlayer.SendMessage(iHandle, WindowsMediaPlayer.WM_COMMAND, 18782, 0);
   }

   public void NextTrack()
   {
      WindowsMediaPlayer.SendMessage(iHandle, WindowsMediaPlayer.WM_COMMAND, 18811, 0);
   }

   public void PreviousTrack()
   {
      WindowsMediaPlayer.SendMessage(iHandle, WindowsMediaPlayer.WM_COMMAND, 18810, 0);
   }

   public void FastForward()
   {
      WindowsMediaPlayer.SendMessage( iHandle, WindowsMediaPlayer.WM_COMMAND, 18834, 0);
   }

   public void Resume()
   {
      WindowsMediaPlayer.SendMessage(iHandle, WindowsMediaPlayer.WM_COMMAND, 18835, 0);
   }

   public void WiiMoteChanged(object sender, WiimoteChangedEventArgs e)
   {
      // The else-if order sets priority: if A and Plus are both down, only PlayPause runs. Every
      // event in which a mapped button reads as pressed sends its command again.
      if (e.WiimoteState.ButtonState.A)
         PlayPause();
      else if (e.WiimoteState.ButtonState.Minus)
         DecreaseVolume();
      else if (e.WiimoteState.ButtonState.Plus)
         IncreaseVolume();
      else if (e.WiimoteState.ButtonState.One)
         Stop();
      else if (e.WiimoteState.ButtonState.Home)
         VideoFullScreen();
      else if (e.WiimoteState.ButtonState.Right)
         NextTrack();
      else if (e.WiimoteState.ButtonState.Left)
         PreviousTrack();
      else if (e.WiimoteState.ButtonState.Two)
         FastForward();
      else if (e.WiimoteState.ButtonState.B)
         Resume();
    
      // Runs on every event, whether or not a button was handled.
      current_battery_state = (int)e.WiimoteState.Battery;
   }
}
