/*
 * Declares the dispatch interface of a tag data block. It offers plain and hexadecimal write and
 * read calls, a reset, and access to fields by index, and each call is routed by its DispId.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace QuaveNia
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("62714E2F-1F07-40FE-AEFF-0A18E6D88E6E")]
    public interface IITagBlock
    {
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        int Write(int Bytes);

        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        int Read(int Bytes);

        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        int WriteHexa([MarshalAs(UnmanagedType.BStr)] string Value);

        /// <summary>
        /// The hexadecimal text comes back through the ref BSTR, while the int result is a separate
        /// value from the component.
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        int ReadHexa([MarshalAs(UnmanagedType.BStr)] ref string Value);

        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        bool Reset();

        /// <summary>
        /// This returns a BlockField interface pointer for the given Index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [DispId(18)]
        [return: MarshalAs(UnmanagedType.Interface)]
        BlockField GetField([In] int Index);
    }
}
