using System;
using System.Runtime.InteropServices;
using TVGameLauncherGUI.Interop.InternetShortcut;

namespace TVGameLauncherGUI.Interop.Common
{
    /// <summary>
    /// Names one property to read (PROPSPEC).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct PropertySpec
    {
        public PropertySpecKind kind;
        public PropertySpecData data;
    }

    internal enum PropertySpecKind : uint
    {
        PropId = 1
    }

    /// <summary>
    /// The union of PROPSPEC; name is the string member, which makes it pointer-sized.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    internal struct PropertySpecData
    {
        [FieldOffset(0)] public IntshcutPropId propertyId;
        [FieldOffset(0)] public IntPtr name;
    }
}
