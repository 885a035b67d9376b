/*
 * Declares the dispatch factory for tags. GetName and GetNew take an enumRfTagID, and
 * GetNewFromStream builds a tag from a stream passed as a bare IUnknown pointer.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace QuaveNia
{
    [ComImport]
    [Guid("FCBCDB59-C2A5-4420-8579-083055AE9798")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IIRfTags
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [DispId(2)]
        string GetName([In] enumRfTagID Index);

        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RfTag GetNew([In] enumRfTagID Index);

        /// <summary>
        /// This returns the same RfTag interface type as GetNew. DispId 4 is not declared, and this
        /// member keeps DispId 5.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RfTag GetNewFromStream([MarshalAs(UnmanagedType.IUnknown)] object Stream);
    }
}
