/*
 * Declares the dispatch interface of a single tag. It gives access to blocks and properties by
 * index or ID, appends and deletes them, and renders the tag to a device context. It also
 * serializes the tag to a stream or file, shows and ends its dialogs, and stores or restores block
 * values. Every call goes through IDispatch using the DispId on each member, so those numbers, not
 * the names or their order, select the native member.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using stdole;

namespace QuaveNia
{
    /// <summary>
    /// InterfaceIsIDispatch makes this a pure dispinterface, and FDispatchable marks it as
    /// dispatchable.
    /// </summary>
    [ComImport]
    [Guid("19889854-F666-4034-93B2-C6FD03219526")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IIRfTag
    {
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RfTagBlock GetBlock([In] int Index);

        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        RfTagProperty GetProperty([In] int Index);

        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        int ShowDialog([In] enumRfTagDlg Type, [In] int Options, [In] int Parent);

        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        RfTagProperty GetPropertyID([In] enumRfTagPropertyID Index);

        /// <summary>
        /// The device context handle travels as a 32-bit int aliased to OLE_HANDLE, not as an
        /// IntPtr.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        bool Render([In][ComAliasName("stdole.OLE_HANDLE")] int hdc, [In] int x, [In] int y, [In] int cx, [In] int cy, [In] int rotation);

        /// <summary>
        /// The stream is passed as a bare IUnknown pointer, and Storing is an int rather than a
        /// bool.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        bool Serialize([In] [MarshalAs(UnmanagedType.IUnknown)] object Stream, [In] int Storing);

        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [return: ComAliasName("stdole.OLE_HANDLE")]
        int hWnd(enumRfTagDlg Dialog);

        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        bool EndDialog([In] enumRfTagDlg Dialog, [In] int Result);

        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void BoundingRect(int rect);

        /// <summary>
        /// The file name goes across as a BSTR, with the same int Storing argument that Serialize
        /// takes.
        /// </summary>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        bool SourceFile([In] [MarshalAs(UnmanagedType.BStr)] string FileName, [In] int Storing);

        /// <summary>
        /// From here most DispIds are written in hex: 0x12 is 18, the number after 17 above.
        /// </summary>
        [DispId(0x12)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void RenameLinkedObject([In] [MarshalAs(UnmanagedType.BStr)] string OldName, [In] [MarshalAs(UnmanagedType.BStr)] string NewName);

        /// <summary>
        /// 0x15 is 21. DispIds 19 and 20 are not declared, and each member's DispId must keep its
        /// value for calls to reach the right member.
        /// </summary>
        [DispId(0x15)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        int AppendBlock([MarshalAs(UnmanagedType.BStr)] string Name, [In] int Size, [In] enumRfTagBlockAttribute SupportedAttributes, [In] enumRfTagBlockDataType SupportedDataTypes, [In] int Range);

        [DispId(0x16)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        int DeleteBlock([In] int Index, [In] int Range);

        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [DispId(0x17)]
        int AppendProperty([MarshalAs(UnmanagedType.BStr)] string Name, [In] int ID, [In] int DataType, [In] enumRfTagCtrlType CtrlType, [MarshalAs(UnmanagedType.BStr)] string Entries, [In] int Flags, [In] int Range);

        [DispId(0x18)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        int DeleteProperty([In] int Index, [In] int Range);

        /// <summary>
        /// 0x1c is 28, and the store and restore calls that follow take 29 and 30.
        /// </summary>
        [DispId(0x1c)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void ClearAllBlocksStoredValues();

        [DispId(0x1d)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        bool StoreBlocksValues([In] int Index);

        /// <summary>
        /// The decimal 30 sits between 0x1d (29) and 0x1f (31).
        /// </summary>
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        bool RestoreBlocksValues([In] int Index);

        [DispId(0x1f)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void UpdateData(int Retrieve);

        /// <summary>
        /// This takes the same VARIANT item and BSTR format pair as the GetDataSourceDesc callback
        /// in IIRfTagEvent.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [DispId(0x20)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLinkedObjectInfo([MarshalAs(UnmanagedType.Struct)] object item, [MarshalAs(UnmanagedType.BStr)] string format);
    }
}
