/*
 * Turns Wii remote button presses into iTunes playback commands through the iTunes COM application
 * object. The constructor creates that object and the Wiimote and subscribes WiiMoteChanged.
 * Connect then opens the remote. Each state-change event runs at most one command and then stores
 * the battery level that GetWiiCurrentBatteryState returns.
 */
using System;
using WiimoteLib;
using iTunesLib;

public class iTunes : IWiiControls
{
    iTunesLib.iTunesAppClass unmanagediTunesHelper;
    WiimoteLib.Wiimote wii;
    /// <summary>
    /// Last battery value reported by the remote, truncated to int; it stays 0 until the first
    /// change event arrives.
    /// </summary>
    int current_battery_state;
    bool isFastForward;

    public iTunes()
    {
        unmanagediTunesHelper = new iTunesAppClass();
        wii = new Wiimote();
        wii.WiimoteChanged += WiiMoteChanged;
    }

    public bool Connect()
    {
        try
        {
            wii.Connect();
            // LEDs are cleared only when Connect did not throw.
            wii.SetLEDs(false, false, false, false);
        }
        catch(Exception e)
        {
            // Any exception from connecting or from setting the LEDs is reported as false instead
            // of being rethrown.
            return false;
        }
        return true;
    }

    public int GetWiiCurrentBatteryState()
    {
        return current_battery_state;
    }

    public bool Disconnect()
    {
        try
        {
            wii.Disconnect();
        }
        catch(Exception e)
        {
            return false;
        }
        return true;
    }

    public void Stop()
    {
        unmanagediTunesHelper.Stop();
    }
    public void PlayPause()
    {
        unmanagediTunesHelper.PlayPause();
    }
    public void DecreaseVolume()
    {
        // Reads the current volume and writes it back 5 lower; this method does no bounds check of
        // its own.
        unmanagediTunesHelper.SoundVolume = unmanagediTunesHelper.SoundVolume - 5;
    }
    public void IncreaseVolume()
    {
        unmanagediTunesHelper.SoundVolume = unmanagediTunesHelper.SoundVolume + 5;
    }

    public void VideoFullScreen()
    {
        unmanagediTunesHelper.FullScreenVisuals = true;
    }
    public void NextTrack()
    {
        unmanagediTunesHelper.NextTrack();
    }
    public void PreviousTrack()
    {
        unmanagediTunesHelper.PreviousTrack();
    }
    public void FastForward()
    {
        unmanagediTunesHelper.FastForward();
    }
    public void Resume()
    {
        unmanagediTunesHelper.Resume();
    }
    public void WiiMoteChanged(object sender, WiimoteChangedEventArgs e)
    {
        // Buttons are tested in a fixed priority order. For example, if A and Minus are both down
        // in one event, only PlayPause runs.
        if (e.WiimoteState.ButtonState.A == true)
        {
            PlayPause();
        }
        else if (e.WiimoteState.ButtonState.Minus == true)
        {
            DecreaseVolume();
        }
        else if (e.WiimoteState.ButtonState.Plus == true)
        {
            IncreaseVolume();
        }
        else if (e.WiimoteState.ButtonState.One == true)
        {
            Stop();
        }
        else if (e.WiimoteState.ButtonState.Home == true)
        {
            VideoFullScreen();
        }
        else if (e.WiimoteState.ButtonState.Right == true)
        {
            NextTrack();
        }
        else if (e.WiimoteState.ButtonState.Left == true)
        {
            PreviousTrack();
        }
        else if (e.WiimoteState.ButtonState.Two == true)
        {
            FastForward();
        }
        else if (e.WiimoteState.ButtonState.B == true)
        {
            Resume();
        }
        // This runs after the button chain on every event, including events where no listed button
        // is pressed.
        current_battery_state = (int) e.WiimoteState.Battery;
    }
}
