/*
 * Declares the outgoing dispinterface that the event sink implements. The native component invokes
 * DispIds 1 to 5 on each advised sink and reads back the string, bool or by-ref VARIANT the sink
 * returns.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace QuaveNia
{
    /// <summary>
    /// Because InterfaceIsIDispatch makes this a dispinterface, the sink is reached only through
    /// IDispatch by these DispIds.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("E944219D-60B3-4031-96F6-F30AE8EE7AB1")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IIRfTagEvent
    {
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        string GetDataSourceDesc([MarshalAs(UnmanagedType.Struct)] object item, [MarshalAs(UnmanagedType.BStr)] string format);

        /// <summary>
        /// Value is a by-ref VARIANT, so whatever the sink assigns is what the caller receives.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        bool GetDataSourceValue([MarshalAs(UnmanagedType.Struct)] object item, [MarshalAs(UnmanagedType.Struct)] ref object Value);

        [DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        string GetSystemInfo(int group, [MarshalAs(UnmanagedType.BStr)] string format);

        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [DispId(4)]
        bool SetDataSourceValue([MarshalAs(UnmanagedType.Struct)] object item, [MarshalAs(UnmanagedType.Struct)] object Value);

        /// <summary>
        /// The error code arrives as enumErrorCode, and both the item and Value are VARIANTs.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        bool SetError(enumErrorCode code, [MarshalAs(UnmanagedType.Struct)] object item, [MarshalAs(UnmanagedType.Struct)] ref object Value);
    }
}
