using System;
using System.Runtime.InteropServices;

namespace TVGameLauncherGUI.Interop.Common
{
    /// <summary>
    /// The property sets of a storage object (IPropertySetStorage).
    /// </summary>
    [ComImport]
    [Guid("0000013A-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IPropertySetStorage
    {
        /// <summary>
        /// Not called; it holds the first slot of the vtable.
        /// </summary>
        void Create(ref Guid formatId, IntPtr classId, uint flags, uint mode, out IPropertyStorage propertyStorage);

        void Open(ref Guid formatId, uint mode, out IPropertyStorage propertyStorage);
    }
}
