/// <summary>
/// A player driven by a Wiimote; the start connects it, waits, disconnects it and reads the battery.
/// </summary>
public interface IWiiControls
{
   bool Connect();
   bool Disconnect();
   int GetWiiCurrentBatteryState();
}
