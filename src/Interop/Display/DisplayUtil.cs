/*
 * Returns a display device's description string by calling EnumDisplayDevices for device index 0
 * with flags 0x1.
 */
namespace TVGameLauncherGUI.Interop.Display
{
    internal static class DisplayUtil
    {
        public static string GetDeviceString(string deviceName)
        {
            var displayDevice = new DISPLAY_DEVICEW();
            NativeMethods.EnumDisplayDevices(deviceName, 0, displayDevice, 0x1);
            return displayDevice.DeviceString;
        }
    }
}
