// Stand-in for the iTunes COM application: it keeps a player's state and prints each call with the
// state that results, instead of driving iTunes.
using System;

namespace iTunesLib
{
   public class iTunesAppClass
   {
      private bool playing;
      private int volume = 50;
      private int track = 1;

      public int SoundVolume
      {
         get { return volume; }
         set { volume = Math.Clamp(value, 0, 100); Print("volume " + volume); }
      }

      public bool FullScreenVisuals
      {
         set { Print("full screen visuals " + value); }
      }

      public void PlayPause()
      {
         playing = !playing;
         Print(playing ? "playing" : "paused");
      }

      public void Stop()
      {
         playing = false;
         Print("stopped");
      }

      public void NextTrack()
      {
         track++;
         Print("track " + track);
      }

      public void PreviousTrack()
      {
         track = Math.Max(1, track - 1);
         Print("track " + track);
      }

      public void FastForward()
      {
         Print("fast forward");
      }

      public void Resume()
      {
         playing = true;
         Print("playing");
      }

      private void Print(string state)
      {
         Console.WriteLine("iTunes: " + state);
      }
   }
}
