using System.Runtime.InteropServices;

namespace TVGameLauncherGUI.Interop.Common
{
    /// <summary>
    /// One property set (IPropertyStorage), read as strings.
    /// </summary>
    [ComImport]
    [Guid("00000138-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IPropertyStorage
    {
        void ReadMultiple(uint count,
                          [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] PropertySpec[] specs,
                          [Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] PropertyVariantString[] values);
    }

    /// <summary>
    /// The same interface as IPropertyStorage, with ReadMultiple marshalling the values as ints.
    /// </summary>
    [ComImport]
    [Guid("00000138-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IPropertyStorageInt
    {
        void ReadMultiple(uint count,
                          [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] PropertySpec[] specs,
                          [Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] PropertyVariantInt[] values);
    }
}
