using System;
using System.Runtime.InteropServices;

namespace TVGameLauncherGUI.Interop.Common
{
    /// <summary>
    /// A PROPVARIANT that holds a string (VT_LPWSTR). The value's union is two pointers wide.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct PropertyVariantString
    {
        public ushort vt;
        public ushort wReserved1;
        public ushort wReserved2;
        public ushort wReserved3;
        [MarshalAs(UnmanagedType.LPWStr)] public string pwszVal;
        public IntPtr unionEnd;
    }

    /// <summary>
    /// A PROPVARIANT that holds an int (VT_I4), laid out as PropertyVariantString.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct PropertyVariantInt
    {
        public ushort vt;
        public ushort wReserved1;
        public ushort wReserved2;
        public ushort wReserved3;
        public int lVal;
        public IntPtr unionEnd;
    }
}
