using System;
using System.Runtime.InteropServices;
using System.Text;

namespace TVGameLauncherGUI.Interop.QueryAssociations
{
    internal static class NativeMethods
    {
        /// <summary>
        /// Returns the HRESULT: S_FALSE (1) with the size when output is null, S_OK (0) with the
        /// string otherwise.
        /// </summary>
        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode, EntryPoint = "AssocQueryStringW")]
        public static extern uint AssocQueryString(AssocF flags, AssocStr str, string association, string extra,
                                                   [Out] StringBuilder output, ref uint outputSize);
    }

    internal enum AssocStr
    {
        Executable = 2,
        DefaultIcon = 15
    }

    [Flags]
    internal enum AssocF
    {
        None = 0
    }
}
