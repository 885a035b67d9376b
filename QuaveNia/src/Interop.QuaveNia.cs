/*
 * Gives managed code typed access to COM objects. Each ComImport class is bound through its
 * GuidAttribute to a COM class, so creating one with new asks COM to create that object. Every
 * extern method call is forwarded to that object instead of running in .NET. Calls go by dispatch
 * identifier, so the DispId on a member, not its name or place in the file, picks what the COM
 * object runs. RfTagsClass hands out RfTag objects, which in turn hand out RfTagBlock,
 * RfTagProperty and BlockField objects. The enums supply the integer codes these calls take.
 */
namespace QuaveNia
{
    
    
    /// <summary>
    /// A dispatch-only interface. InterfaceIsIDispatch means calls reach the COM object through
    /// IDispatch::Invoke with each member's DispId, not through a vtable slot, and the Guid
    /// identifies the interface to COM. RfTagPropertyClass implements it with the same DispIds, 10
    /// through 14. Renumbering one side alone would make the same method name invoke a different
    /// member.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.GuidAttribute("9D5C40F4-E0A9-4032-AA26-04054F8C3D82")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IITagProperty
    {
        
        /// <summary>
        /// Index and Value are marshaled as VARIANTs (UnmanagedType.Struct on an object parameter).
        /// A boxed int, a string or another COM-compatible value can be passed, and the COM object
        /// reads its type at run time. The bool result comes from the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        bool AddEntry([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Index, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Value);
        
        /// <summary>
        /// DelEntry sends only an Index VARIANT under DispId 11, while DelEntryByVal sends only a
        /// Value VARIANT under DispId 12. Choosing the method is what tells the COM object which of
        /// the two it was given.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        bool DelEntry([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Index);
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        bool DelEntryByVal([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Value);
        
        /// <summary>
        /// List crosses as a BSTR. ByVal and Keep are plain 32-bit ints rather than bools, so
        /// whatever integer the caller passes reaches the COM object unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        bool ManageEntries([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string List, [System.Runtime.InteropServices.InAttribute()] int ByVal, [System.Runtime.InteropServices.InAttribute()] int Keep);
        
        /// <summary>
        /// Takes no arguments; only DispId 14 is sent. RfTagBlockClass.Reset is a different member,
        /// dispatched as 16 on its own interfaces.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        bool Reset();
    }
    
    /// <summary>
    /// A creatable COM class (FCanCreate): new IRfTagEventClass() asks COM for the object whose
    /// class id is the GuidAttribute value. With ClassInterfaceType.None, no class interface is
    /// produced, so its methods are reached through IIRfTagEvent or IRfTagEvent. Its five methods,
    /// DispIds 1 to 5, share names with the five events of RfTagClass.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("1B7011B9-B83B-4756-9D3D-AE03D9FB87B9")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class IRfTagEventClass : IIRfTagEvent, IRfTagEvent
    {
        
        /// <summary>
        /// item travels as a VARIANT and format as a BSTR. The returned BSTR is converted to a
        /// managed string, which is null when the COM object returns a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern string GetDataSourceDesc([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object item, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string format);
        
        /// <summary>
        /// Value is a ref VARIANT. The caller's current object goes in, and whatever the COM object
        /// stores there comes back, replacing the caller's variable; the bool reports the outcome
        /// separately. Passing null sends an empty VARIANT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern bool GetDataSourceValue([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object item, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Value);
        
        /// <summary>
        /// group is a plain int passed as is. format and the returned text cross as BSTRs, as in
        /// GetDataSourceDesc.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern string GetSystemInfo(int group, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string format);
        
        /// <summary>
        /// Unlike GetDataSourceValue, Value is passed by value here, so nothing the COM object does
        /// to it reaches the caller; only the bool comes back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern bool SetDataSourceValue([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object item, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Value);
        
        /// <summary>
        /// code travels as its integer value, 0 to 2 for the named enumErrorCode members. Value is
        /// by reference, so, as with GetDataSourceValue, the caller's variable may hold a different
        /// object after the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern bool SetError(QuaveNia.enumErrorCode code, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object item, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Value);
    }
    
    /// <summary>
    /// A creatable class for one block; with no class interface, callers use IITagBlock or
    /// RfTagBlock. RfTagClass.GetBlock returns objects typed as that RfTagBlock interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("C529C61A-500D-4569-9B35-E4F980252240")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class RfTagBlockClass : IITagBlock, RfTagBlock
    {
        
        /// <summary>
        /// Bytes and the int result are plain 32-bit values. Write is DispId 11 and Read is 12, so
        /// these numbers, not the names, decide which member runs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern int Write(int Bytes);
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern int Read(int Bytes);
        
        /// <summary>
        /// The hex text crosses as a BSTR and is passed by value, so the caller's string is never
        /// changed by this call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern int WriteHexa([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Value);
        
        /// <summary>
        /// ref string makes the BSTR travel both ways: the caller's string is sent in, and the
        /// variable is overwritten with whatever string the COM object leaves there, alongside the
        /// int result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern int ReadHexa([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Value);
        
        /// <summary>
        /// Dispatched as 16 on this class's interfaces, apart from the Reset at DispId 14 on the
        /// property interfaces.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern bool Reset();
        
        /// <summary>
        /// Index is a plain int whose accepted range is set by the COM object. The result is
        /// marshaled as a COM interface pointer and wrapped as a BlockField.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern QuaveNia.BlockField GetField([System.Runtime.InteropServices.InAttribute()] int Index);
    }
    
    /// <summary>
    /// ComSourceInterfacesAttribute takes source interface names separated by nulls and ended by a
    /// double null. Here it names only QuaveNia.IIRfTagEvent as the outgoing interface. The events
    /// at the end of this class carry the same five names as that interface's methods, as seen on
    /// IRfTagEventClass.
    /// </summary>
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("QuaveNia.IIRfTagEvent\0\0")]
    [System.Runtime.InteropServices.GuidAttribute("3046404B-0257-450E-B6B1-D4783F7C75AE")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class RfTagClass : IIRfTag, RfTag, IIRfTagEvent_Event
    {
        
        /// <summary>
        /// GetBlock and GetProperty take a plain int Index and return a COM interface pointer
        /// wrapped as RfTagBlock or RfTagProperty. GetPropertyID below reaches properties by an
        /// enumRfTagPropertyID value instead.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern QuaveNia.RfTagBlock GetBlock([System.Runtime.InteropServices.InAttribute()] int Index);
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern QuaveNia.RfTagProperty GetProperty([System.Runtime.InteropServices.InAttribute()] int Index);
        
        /// <summary>
        /// Type selects the dialog by its enumRfTagDlg value (0 to 4), the same enum that hWnd and
        /// EndDialog take, so a dialog is named the same way in all three calls. Options and Parent
        /// are plain ints, and the int result comes straight from the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern int ShowDialog([System.Runtime.InteropServices.InAttribute()] QuaveNia.enumRfTagDlg Type, [System.Runtime.InteropServices.InAttribute()] int Options, [System.Runtime.InteropServices.InAttribute()] int Parent);
        
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern QuaveNia.RfTagProperty GetPropertyID([System.Runtime.InteropServices.InAttribute()] QuaveNia.enumRfTagPropertyID Index);
        
        /// <summary>
        /// hdc is an OLE_HANDLE carried in an int, as the ComAliasName shows. x, y, cx, cy and
        /// rotation are plain ints too, so any fractional value must be rounded by the caller
        /// before the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern bool Render([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")] int hdc, [System.Runtime.InteropServices.InAttribute()] int x, [System.Runtime.InteropServices.InAttribute()] int y, [System.Runtime.InteropServices.InAttribute()] int cx, [System.Runtime.InteropServices.InAttribute()] int cy, [System.Runtime.InteropServices.InAttribute()] int rotation);
        
        /// <summary>
        /// Stream is marshaled as a bare IUnknown, so any COM object can be passed, and the COM
        /// object decides which interface it queries. Storing is an int, not a bool.
        /// RfTagsClass.GetNewFromStream takes its stream the same way.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern bool Serialize([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object Stream, [System.Runtime.InteropServices.InAttribute()] int Storing);
        
        /// <summary>
        /// The handle comes back as a 32-bit int with the OLE_HANDLE alias, not as an IntPtr, so
        /// code that needs an IntPtr must convert it explicitly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern int hWnd(QuaveNia.enumRfTagDlg Dialog);
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern bool EndDialog([System.Runtime.InteropServices.InAttribute()] QuaveNia.enumRfTagDlg Dialog, [System.Runtime.InteropServices.InAttribute()] int Result);
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern void BoundingRect(int rect);
        
        /// <summary>
        /// FileName crosses as a BSTR. Storing is an int, as in Serialize, and the bool result is
        /// reported by the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern bool SourceFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName, [System.Runtime.InteropServices.InAttribute()] int Storing);
        
        /// <summary>
        /// Both names cross as BSTRs, and the call is void, so it returns nothing to test.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern void RenameLinkedObject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string OldName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string NewName);
        
        /// <summary>
        /// Name crosses as a BSTR. SupportedAttributes and SupportedDataTypes use enums whose
        /// members are distinct bits, so an OR-ed value such as rftagBlockRead | rftagBlockWrite (1
        /// | 2 = 3) still fits the parameter type and is sent as that integer. Size, Range and the
        /// int result are plain ints.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern int AppendBlock([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.InAttribute()] int Size, [System.Runtime.InteropServices.InAttribute()] QuaveNia.enumRfTagBlockAttribute SupportedAttributes, [System.Runtime.InteropServices.InAttribute()] QuaveNia.enumRfTagBlockDataType SupportedDataTypes, [System.Runtime.InteropServices.InAttribute()] int Range);
        
        /// <summary>
        /// Mirrors AppendBlock's Range argument: an int Index and an int Range go in, and an int
        /// comes back from the COM object. DeleteProperty has the same shape.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern int DeleteBlock([System.Runtime.InteropServices.InAttribute()] int Index, [System.Runtime.InteropServices.InAttribute()] int Range);
        
        /// <summary>
        /// Name and Entries are BSTRs, and ID, DataType, Flags and Range are plain ints. CtrlType
        /// is an enumRfTagCtrlType, so it can carry rftagCtrlHidden OR-ed with another control
        /// kind.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern int AppendProperty([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.InAttribute()] int ID, [System.Runtime.InteropServices.InAttribute()] int DataType, [System.Runtime.InteropServices.InAttribute()] QuaveNia.enumRfTagCtrlType CtrlType, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Entries, [System.Runtime.InteropServices.InAttribute()] int Flags, [System.Runtime.InteropServices.InAttribute()] int Range);
        
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern int DeleteProperty([System.Runtime.InteropServices.InAttribute()] int Index, [System.Runtime.InteropServices.InAttribute()] int Range);
        
        /// <summary>
        /// ClearAllBlocksStoredValues, StoreBlocksValues and RestoreBlocksValues are DispIds 28, 29
        /// and 30. The first takes nothing and returns nothing; the other two take an int Index and
        /// return a bool from the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern void ClearAllBlocksStoredValues();
        
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern bool StoreBlocksValues([System.Runtime.InteropServices.InAttribute()] int Index);
        
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern bool RestoreBlocksValues([System.Runtime.InteropServices.InAttribute()] int Index);
        
        /// <summary>
        /// Retrieve is an int rather than a bool, and the call returns nothing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern void UpdateData(int Retrieve);
        
        /// <summary>
        /// Same argument shape as the GetDataSourceDesc event method: an item VARIANT and a format
        /// BSTR in, a BSTR string back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern string GetLinkedObjectInfo([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object item, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string format);
        
        /// <summary>
        /// These five events are extern, so their add and remove accessors have no managed body and
        /// subscription is handled by the runtime's COM interop. The delegate type of each event
        /// fixes the parameters a handler receives.
        /// </summary>
        public virtual extern event QuaveNia.IIRfTagEvent_GetDataSourceDescEventHandler GetDataSourceDesc;
        
        public virtual extern event QuaveNia.IIRfTagEvent_GetDataSourceValueEventHandler GetDataSourceValue;
        
        public virtual extern event QuaveNia.IIRfTagEvent_GetSystemInfoEventHandler GetSystemInfo;
        
        public virtual extern event QuaveNia.IIRfTagEvent_SetDataSourceValueEventHandler SetDataSourceValue;
        
        public virtual extern event QuaveNia.IIRfTagEvent_SetErrorEventHandler SetError;
    }
    
    /// <summary>
    /// A creatable class for one property. RfTagClass.GetProperty and GetPropertyID return objects
    /// typed as the RfTagProperty interface it implements.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("15E36766-B8AE-4D97-AF3F-1120E736A3EF")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class RfTagPropertyClass : IITagProperty, RfTagProperty
    {
        
        /// <summary>
        /// These five methods repeat IITagProperty's DispIds 10 to 14 one for one, so a call
        /// through the class and a call through the interface reach the same member. A DispId
        /// change has to be made in both places.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern bool AddEntry([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Index, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern bool DelEntry([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Index);
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern bool DelEntryByVal([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern bool ManageEntries([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string List, [System.Runtime.InteropServices.InAttribute()] int ByVal, [System.Runtime.InteropServices.InAttribute()] int Keep);
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern bool Reset();
    }
    
    /// <summary>
    /// A creatable factory class whose methods take an enumRfTagID value or a stream and hand back
    /// RfTag objects or their names.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("0E07504B-DE55-426B-9DCA-D066AF5F2092")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class RfTagsClass : IIRfTags, RfTags
    {
        
        /// <summary>
        /// Index crosses as the enum's integer. The named members run 0 to 11, and since the method
        /// has no managed body, any other int cast to the enum is sent unchecked.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern string GetName([System.Runtime.InteropServices.InAttribute()] QuaveNia.enumRfTagID Index);
        
        /// <summary>
        /// Takes the same enumRfTagID value as GetName and returns an RfTag interface pointer, so
        /// one enum value both names a kind of tag and creates one.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern QuaveNia.RfTag GetNew([System.Runtime.InteropServices.InAttribute()] QuaveNia.enumRfTagID Index);
        
        /// <summary>
        /// Stream is marshaled as IUnknown, as in RfTagClass.Serialize, and the result is an RfTag
        /// interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern QuaveNia.RfTag GetNewFromStream([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object Stream);
    }
    
    /// <summary>
    /// The members are 0 and then single bits from 1 to 512, so columns can be OR-ed:
    /// rftagBlockColumnNum | rftagBlockColumnName | rftagBlockColumnValue is 1 | 2 | 4 = 7. There
    /// is no Flags attribute, so ToString on that value prints 7 instead of the member names.
    /// </summary>
    public enum enumBlockColumn
    {
        
        rftagBlockColumnNone = 0,
        
        rftagBlockColumnNum = 1,
        
        rftagBlockColumnName = 2,
        
        rftagBlockColumnValue = 4,
        
        rftagBlockColumnAccess = 8,
        
        rftagBlockColumnDatasource = 16,
        
        rftagBlockColumnFormat = 32,
        
        rftagBlockColumnSize = 64,
        
        rftagBlockColumnLock = 128,
        
        rftagBlockColumnRetries = 256,
        
        rftagBlockColumnVerifydata = 512,
    }
    
    /// <summary>
    /// Every member has an explicit value, so declaration order does not matter. Values fall in
    /// groups: 0 to 2, 10 to 13, 20 to 23, 30 and 40 to 44. Arithmetic on a member can land on a
    /// number with no name; for example, rftagEpcClass0_96 + 1 = 3.
    /// </summary>
    public enum enumEpcClass
    {
        
        rftagEpcPhilipsHf = 0,
        
        rftagEpcClass0_64 = 1,
        
        rftagEpcClass0_96 = 2,
        
        rftagEpcClass0Plus_64 = 20,
        
        rftagEpcClass0Plus_96 = 21,
        
        rftagEpcClass0Plus_128 = 22,
        
        rftagEpcClass0Plus_256 = 23,
        
        rftagEpcClass1_64 = 10,
        
        rftagEpcClass1_96 = 11,
        
        rftagEpcClass1_128 = 12,
        
        rftagEpcClass1_256 = 13,
        
        rftagEpcClass1_Gen2_64 = 40,
        
        rftagEpcClass1_Gen2_96 = 41,
        
        rftagEpcUCode119_256 = 30,
        
        rftagEpcClass1_Gen2_128 = 42,
        
        rftagEpcClass1_Gen2_256 = 43,
        
        rftagEpcClass1_Gen2_512 = 44,
    }
    
    /// <summary>
    /// This is the code parameter of the SetError method on IRfTagEventClass.
    /// default(enumErrorCode) is 0, rftagErrNone.
    /// </summary>
    public enum enumErrorCode
    {
        
        rftagErrNone = 0,
        
        rftagErrBlockData = 1,
        
        rftagErrBlockFieldData = 2,
    }
    
    /// <summary>
    /// Consecutive values 0 to 2; an unset field of this type holds rftagErrNoAction.
    /// </summary>
    public enum enumErrorsHandling
    {
        
        rftagErrNoAction = 0,
        
        rftagErrPausePrinter = 1,
        
        rftagErrErrorPrinter = 2,
    }
    
    public enum enumFieldsStructuresFilter
    {
        
        rftagFieldsStructuresFilterAll = 0,
        
        rftagFieldsStructuresFilterOnlyEqual = 1,
    }
    
    /// <summary>
    /// rftagFlipHorizVert is 3, which equals rftagFlipHorizontal | rftagFlipVertical (1 | 2), so
    /// the combined value is itself a named member.
    /// </summary>
    public enum enumFlipMode
    {
        
        rftagFlipNone = 0,
        
        rftagFlipHorizontal = 1,
        
        rftagFlipVertical = 2,
        
        rftagFlipHorizVert = 3,
    }
    
    public enum enumICodeClass
    {
        
        rftagICodeStandard = 0,
        
        rftagICodeUID = 1,
    }
    
    /// <summary>
    /// Values start at 1, so default(enumLanguage), which is 0, matches no member. A field of this
    /// type left unset holds that unnamed 0.
    /// </summary>
    public enum enumLanguage
    {
        
        rftagEnglish = 1,
        
        rftagFrench = 2,
        
        rftagGerman = 3,
        
        rftagItalian = 4,
        
        rftagSpanish = 5,
        
        rftagDanish = 6,
        
        rftagSwedish = 7,
        
        rftagJapanese = 8,
        
        rftagHungarian = 9,
        
        rftagDutch = 10,
        
        rftagCzech = 11,
        
        rftagNorwegian = 12,
        
        rftagFinnish = 13,
        
        rftagPortuguese = 14,
        
        rftagSimplifiedChinese = 15,
        
        rftagTraditionalChinese = 16,
        
        rftagKorean = 17,
        
        rftagPolish = 18,
        
        rftagTurkish = 19,
        
        rftagArabic = 20,
        
        rftagHebrew = 21,
        
        rftagRussian = 22,
        
        rftagPortugueseBrazil = 23,
        
        rftagCroatian = 24,
        
        rftagEstonian = 25,
        
        rftagLatvian = 26,
        
        rftagLithuanian = 27,
        
        rftagSlovene = 28,
    }
    
    /// <summary>
    /// default(enumMeasureSystem) is 0, rftagMillimeter.
    /// </summary>
    public enum enumMeasureSystem
    {
        
        rftagMillimeter = 0,
        
        rftagInch = 1,
        
        rftagDot = 2,
    }
    
    public enum enumMifareClass
    {
        
        rftagMifareUltraLight512 = 0,
        
        rftagMifareStandard1024 = 1,
        
        rftagMifareStandard4096 = 2,
    }
    
    /// <summary>
    /// Apart from rftagMotionNone, the values are single bits (1, 2 and 4), so a combination such
    /// as 1 | 4 = 5 fits the type without having a name.
    /// </summary>
    public enum enumMotionMode
    {
        
        rftagMotionNone = 0,
        
        rftagMotionOnRead = 1,
        
        rftagMotionOnWrite = 2,
        
        rftagMotionOnUniqueID = 4,
    }
    
    /// <summary>
    /// Single bits from 1 to 16, with 0 as the empty set. AppendBlock takes this type for
    /// SupportedAttributes, so a mix such as rftagBlockRead | rftagBlockVerifyData = 17 can be
    /// passed there.
    /// </summary>
    public enum enumRfTagBlockAttribute
    {
        
        rftagBlockNull = 0,
        
        rftagBlockRead = 1,
        
        rftagBlockWrite = 2,
        
        rftagBlockLock = 4,
        
        rftagBlockRetry = 8,
        
        rftagBlockVerifyData = 16,
    }
    
    /// <summary>
    /// The same layout as enumRfTagBlockAttribute: 0, then bits 1 to 64. For example,
    /// rftagBlockAnsi | rftagBlockUnicode is 3. It types AppendBlock's SupportedDataTypes.
    /// </summary>
    public enum enumRfTagBlockDataType
    {
        
        rftagBlockNone = 0,
        
        rftagBlockAnsi = 1,
        
        rftagBlockUnicode = 2,
        
        rftagBlockInteger = 4,
        
        rftagBlockReal = 8,
        
        rftagBlockDate = 16,
        
        rftagBlockHexa = 32,
        
        rftagBlockStructured = 64,
    }
    
    public enum enumRfTagCtrlEditType
    {
        
        rftagCtrlEditAlpha = 0,
        
        rftagCtrlEditInteger = 1,
        
        rftagCtrlEditHexa = 2,
        
        rftagCtrlEditReal = 3,
        
        rftagCtrlEditDate = 4,
    }
    
    /// <summary>
    /// Declared order differs from numeric order. The control kinds use 0 to 5 and 16 to 19, while
    /// rftagCtrlHidden is 32768, far above them all.
    /// </summary>
    public enum enumRfTagCtrlType
    {
        
        /// <summary>
        /// 32768 is bit 15 and shares no bit with any other member, so OR-ing it onto one leaves
        /// the lower value readable. For example, rftagCtrlHidden | rftagCtrlEditBox = 32769, and
        /// 32769 &amp; ~32768 gives back 1.
        /// </summary>
        rftagCtrlHidden = 32768,
        
        rftagCtrlNone = 0,
        
        rftagCtrlEditBox = 1,
        
        rftagCtrlComboList = 2,
        
        rftagCtrlCheckComboList = 5,
        
        rftagCtrlSpinButton = 3,
        
        rftagCtrlCheckButton = 4,
        
        rftagCtrlDlgColor = 16,
        
        rftagCtrlDlgOpenFile = 17,
        
        rftagCtrlDlgPathName = 18,
        
        rftagCtrlDlgFont = 19,
    }
    
    /// <summary>
    /// Taken by ShowDialog, hWnd and EndDialog on RfTagClass. Its default is 0, rftagDlgNone.
    /// </summary>
    public enum enumRfTagDlg
    {
        
        rftagDlgNone = 0,
        
        rftagDlgBlocks = 1,
        
        rftagDlgProperties = 2,
        
        rftagDlgBlocksEdit = 3,
        
        rftagDlgPropertiesEdit = 4,
    }
    
    /// <summary>
    /// Declared from 2 down to 0; only the values, not their order, are sent.
    /// </summary>
    public enum enumRfTagFieldFilterDOD
    {
        
        rftagFieldFilterDODUIDItem = 2,
        
        rftagFieldFilterDODCase = 1,
        
        rftagFieldFilterDODPallet = 0,
    }
    
    /// <summary>
    /// 0, then single bits 1, 2 and 4, so rftagFieldLock | rftagFieldMaster = 3 is a valid value of
    /// the type with no name.
    /// </summary>
    public enum enumRfTagFieldFlags
    {
        
        rftagFieldNone = 0,
        
        rftagFieldLock = 1,
        
        rftagFieldMaster = 2,
        
        rftagFieldSlave = 4,
    }
    
    /// <summary>
    /// Consecutive values 0 to 6, each matching the digit in its member name.
    /// </summary>
    public enum enumRfTagFieldPartition
    {
        
        rftagFieldPartition0 = 0,
        
        rftagFieldPartition1 = 1,
        
        rftagFieldPartition2 = 2,
        
        rftagFieldPartition3 = 3,
        
        rftagFieldPartition4 = 4,
        
        rftagFieldPartition5 = 5,
        
        rftagFieldPartition6 = 6,
    }
    
    /// <summary>
    /// Each member's explicit value is what crosses to the COM object, so renumbering one changes
    /// what is sent. The values 61440 to 61697 sit far above the rest, which run from 2 to 206.
    /// </summary>
    public enum enumRfTagFieldsStructures
    {
        
        rftagFieldsStructNone = 0,
        
        rftagFieldsStructRAW_64 = 61696,
        
        rftagFieldsStructRAW_96 = 61697,
        
        rftagFieldsStructSGTIN_64 = 2,
        
        rftagFieldsStructSSCC_64 = 8,
        
        rftagFieldsStructSGLN_64 = 9,
        
        rftagFieldsStructGRAI_64 = 10,
        
        rftagFieldsStructGIAI_64 = 11,
        
        rftagFieldsStructDOD_64 = 206,
        
        rftagFieldsStructSGTIN_96 = 48,
        
        rftagFieldsStructSSCC_96 = 49,
        
        rftagFieldsStructSGLN_96 = 50,
        
        rftagFieldsStructGRAI_96 = 51,
        
        rftagFieldsStructGIAI_96 = 52,
        
        rftagFieldsStructGID_96 = 53,
        
        rftagFieldsStructDOD_96 = 47,
        
        rftagFieldsStructUCodeHsl = 61440,
        
        rftagFieldsStructPicoTag = 61441,
        
        rftagFieldsStructSGTIN_198 = 54,
        
        rftagFieldsStructSGLN_195 = 57,
        
        rftagFieldsStructGRAI_170 = 55,
        
        rftagFieldsStructGIAI_202 = 56,
    }
    
    /// <summary>
    /// Consecutive values 0 to 11, taken as Index by RfTagsClass.GetName and GetNew.
    /// </summary>
    public enum enumRfTagID
    {
        
        /// <summary>
        /// Also default(enumRfTagID), so an unset field of this type reads as rftagCustom.
        /// </summary>
        rftagCustom = 0,
        
        rftagICode = 1,
        
        rftagTagIt = 2,
        
        rftagPicoTag = 3,
        
        rftagInfineon15693 = 4,
        
        rftagPhilips15693 = 5,
        
        rftagTI15693 = 6,
        
        rftagEpc = 7,
        
        rftagTagSys = 8,
        
        rftagMifare14443 = 9,
        
        rftagICodeSli15693 = 10,
        
        rftagUCodeHsl18000 = 11,
    }
}
