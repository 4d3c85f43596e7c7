/*
 * Runs the built program as a child process for each player, feeds it Wiimote reports through a
 * temporary file and checks its exit code and printed output. The expected output covers command
 * ids, iTunes state lines, LED settings and the battery level.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class WiiRemoteTests
{
   // Runs the program as its users do, with standard input closed; reports null leaves no Wiimote.
   private static (int, string) Run(string player, string reports)
   {
      ProcessStartInfo start = new ProcessStartInfo("dotnet", "WiiRemote.dll " + player);
      start.WorkingDirectory = AppContext.BaseDirectory;
      start.RedirectStandardInput = true;
      start.RedirectStandardOutput = true;
      // Drops any inherited value so that a null reports argument really leaves the variable
      // unset.
      start.Environment.Remove("WIIMOTE_REPORTS");
      if (reports != null)
      {
         string path = Path.GetTempFileName();
         File.WriteAllText(path, reports);
         start.Environment["WIIMOTE_REPORTS"] = path;
      }
      Process process = Process.Start(start);
      // With standard input closed, Console.ReadLine returns at once, so the program goes straight
      // on to disconnect without a key press.
      process.StandardInput.Close();
      string output = process.StandardOutput.ReadToEnd();
      process.WaitForExit();
      return (process.ExitCode, output);
   }

   private static string CommandIds(string output)
   {
      // Collects the wParam of each printed WM_COMMAND message, in order, joined by spaces.
      return string.Join(" ", Regex.Matches(output, @"SendMessage 0x0111 (\d+) 0").Select(m => m.Groups[1].Value));
   }

   [Fact]
   public void WindowsMediaPlayerGetsEachButtonsCommand()
   {
      (int code, string output) = Run("wmp", "A\nMinus\nPlus\nOne\nHome\nRight\nLeft\nTwo\nB 61.5\n");
      Assert.Equal(0, code);
      Assert.Contains("LEDs: False False False False", output);
      // One id per report, in report order, so "A" maps to 18808 and "B" to 18835.
      Assert.Equal("18808 18816 18815 18809 18782 18811 18810 18834 18835", CommandIds(output));
      // The battery reading 61.5 from the last report is printed as 61, without its fraction.
      Assert.Contains("Battery level: 61", output);
   }

   [Fact]
   public void ITunesGetsEachButtonsCall()
   {
      (int code, string output) = Run("itunes", "Plus\nPlus\nMinus\nRight\nA 42.9\n");
      Assert.Equal(0, code);
      Assert.Contains("volume 55\niTunes: volume 60\niTunes: volume 55\niTunes: track 2\niTunes: playing\n", output);
      Assert.Contains("Battery level: 42", output);
   }

   [Fact]
   public void StartRefusesWithoutWiimoteOrPlayer()
   {
      (int code, string output) = Run("itunes", null);
      Assert.Equal(1, code);
      Assert.Contains("No Wiimote could be connected", output);
      Assert.Equal(2, Run("winamp", "A").Item1);
   }

   [Fact]
   public void OneButtonActsPerReportAndEveryReportSetsTheBattery()
   {
      // The first report holds both Plus and A, yet only A's 18808 is sent, and the button-less
      // second report still moves the battery from 30 to 12.5.
      string wmp = Run("wmp", "Plus A 30\n12.5\n").Item2;
      Assert.Equal("18808", CommandIds(wmp));
      Assert.Contains("Battery level: 12", wmp);
      string itunes = Run("itunes", "Plus A 30\n12.5\n").Item2;
      Assert.DoesNotContain("volume", itunes);
      Assert.Contains("iTunes: playing", itunes);
      Assert.Contains("Battery level: 12", itunes);
   }
}
