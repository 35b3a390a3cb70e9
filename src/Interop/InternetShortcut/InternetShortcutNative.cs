using System.Runtime.InteropServices;
using System.Text;

namespace TVGameLauncherGUI.Interop.InternetShortcut
{
    /// <summary>
    /// The shell's internet shortcut object (CLSID_InternetShortcut).
    /// </summary>
    [ComImport]
    [Guid("FBF23B40-E3F0-101B-8488-00AA003E56F8")]
    internal class InternetShortcutNative
    {
    }

    [ComImport]
    [Guid("CABB0DA0-DA57-11CF-9974-0020AFD79762")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IUniformResourceLocatorW
    {
        /// <summary>
        /// Not called; it holds the first slot of the vtable.
        /// </summary>
        void SetUrl([MarshalAs(UnmanagedType.LPWStr)] string url, uint inFlags);

        void GetUrl([MarshalAs(UnmanagedType.LPWStr)] out StringBuilder url);
    }

    /// <summary>
    /// The ids of the internet shortcut property set (FMTID_Intshcut) that are read.
    /// </summary>
    internal enum IntshcutPropId : uint
    {
        PID_IS_NAME = 4,
        PID_IS_WORKINGDIR = 5,
        PID_IS_ICONINDEX = 8,
        PID_IS_ICONFILE = 9,
        PID_IS_DESCRIPTION = 12,
        PID_IS_COMMENT = 13
    }
}
