using System.Runtime.InteropServices;

namespace TVGameLauncherGUI.Interop.Display
{
    internal static class NativeMethods
    {
        [DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "EnumDisplayDevicesW")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool EnumDisplayDevices(string device, uint deviceIndex, [In, Out] DISPLAY_DEVICEW displayDevice, uint flags);
    }

    /// <summary>
    /// DISPLAY_DEVICEW, a class so that it is passed by reference; cb holds its size, as the call
    /// expects.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal class DISPLAY_DEVICEW
    {
        public int cb = Marshal.SizeOf(typeof(DISPLAY_DEVICEW));
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string DeviceName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] public string DeviceString;
        public int StateFlags;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] public string DeviceID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] public string DeviceKey;
    }
}
