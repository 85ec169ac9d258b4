/*
 * Declares the managed face of a dual COM control interface whose members all run in an unmanaged
 * object the runtime reaches by this interface's ID. No member has a managed body, so each call
 * goes through the interop marshaler: strings cross as BSTR, object values as VARIANT, bool as
 * VARIANT_BOOL and arrays as SAFEARRAY. Items are addressed either by name string (Read, Write,
 * ReadEx, WriteVQ) or by the integer handle that AddItem and GetHandle return, which ReadHandle,
 * ReadHandleEx, WriteHandle and WriteHandleVQ accept. Further COM objects are reached through the
 * ServerMgr, DBaseMgr, PolicyMgr, Result and _ConnectionPtr getters.
 */
namespace OPC4ZALTALIN {
    
    
    /// <summary>
    /// The GUID is the interface ID the runtime passes to QueryInterface when a COM object is cast
    /// to this type, so it must match the ID the unmanaged object answers to; a mismatch makes the
    /// cast throw InvalidCastException. ComImport marks the interface as defined outside managed
    /// code, and FDual with FDispatchable means it can be called through its vtable or through
    /// IDispatch by the DispId on each member. For vtable calls each member's slot follows its
    /// position in this declaration, so moving, inserting or removing a member shifts every later
    /// slot.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("A98CE208-B460-42E7-9D85-3D0B4D619D92")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IClientCtrl2 : IClientCtrlEx {
        
        /// <summary>
        /// DispId 0 is the IDispatch default-member ID, so a late-bound client that indexes the
        /// object directly reaches this indexer. IndexerName renames the generated property from
        /// Item to _Stream, the name reflection and other .NET languages see, while C# callers
        /// still write ctrl["name"]. The key crosses as a BSTR and the value as a VARIANT in both
        /// directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        [System.Runtime.CompilerServices.IndexerNameAttribute("_Stream")]
        object this[[System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Item] {
            // Getter and setter share DispId 0 because IDispatch tells a property get from a
            // property put by the invoke flag, not by the ID; the same pairing holds for every
            // read-write property below.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            // On set, the value is packed into a VARIANT typed by its runtime type: an int goes as
            // VT_I4, a double as VT_R8, a string as VT_BSTR, a bool as VT_BOOL and null as
            // VT_EMPTY.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// The result is marshaled as a VARIANT_BOOL, the default for bool on COM interface
        /// members, where true crosses as -1 and false as 0. Both parameters are optional, and
        /// their defaults are compiled into each calling site, so changing a default here only
        /// reaches callers once they are rebuilt.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool ServerBrowser(
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Caption = "Browse for OPC server", 
                    [System.Runtime.InteropServices.InAttribute()] int hWndParent = 0);
        
        /// <summary>
        /// Host is a read-write BSTR property at DispId 2; Open also takes a Host argument, but
        /// that is a separate member at DispId 6.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        string Host {
            // The getter receives a BSTR that the marshaler copies into a managed string and then
            // frees, so callers hold only the managed copy.
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // A null managed string passed to the setter is marshaled as a null BSTR.
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// ProgID follows the same pattern as Host: a BSTR property at DispId 3, separate from the
        /// ProgID argument of Open.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        string ProgID {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// UpdateRate carries no marshaling attribute, so it crosses as a plain 32-bit integer;
        /// Open takes a same-named argument whose default is -1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        int UpdateRate {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Device crosses as VARIANT_BOOL both ways; a value read back is true for any non-zero
        /// VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        bool Device {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Omitted arguments are filled from the defaults at compile time: Open() sends the two
        /// default string literals and -1, while Open(ProgID: "x") keeps the default Host and
        /// UpdateRate and sends "x". No member here uses PreserveSig, so a failing HRESULT from
        /// this or any other call reaches the caller as a thrown exception rather than a return
        /// code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Open(
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Host = "", 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgID = "", 
                    [System.Runtime.InteropServices.InAttribute()] int UpdateRate = -1);
        
        /// <summary>
        /// Close takes one optional bool, false by default and sent as VARIANT_BOOL, so Close() and
        /// Close(false) make the same call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Close([System.Runtime.InteropServices.InAttribute()] bool bForce = false);
        
        /// <summary>
        /// IsOpen has only a getter, so assigning to it does not compile; it is a different member
        /// from Device (DispId 5) and IsActive (DispId 46).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        bool IsOpen {
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// CaseSensitive is a read-write bool at DispId 9 and, like Device, crosses as
        /// VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        bool CaseSensitive {
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The returned VARIANT is unpacked into a managed object typed by its VT tag: VT_I4
        /// arrives as int, VT_R8 as double, VT_BSTR as string, VT_BOOL as bool, VT_DATE as
        /// DateTime, VT_EMPTY as null and a SAFEARRAY as a managed array. Callers must test or cast
        /// the result rather than assume one type. vtRequested crosses as the enum's underlying
        /// integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object Read(
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Item, 
                    [System.Runtime.InteropServices.InAttribute()] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        
        /// <summary>
        /// The value's runtime type picks the VARIANT type, so Write(item, 5) sends VT_I4,
        /// Write(item, 5.0) sends VT_R8 and Write(item, "5") sends VT_BSTR; choose the managed type
        /// deliberately.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Write(
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Item, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Value);
        
        /// <summary>
        /// Unlike Read, vtRequested has no default here, so every caller passes it. TimeStamp is an
        /// out DateTime, which the default marshaler carries as an OLE Automation DATE and converts
        /// back to DateTime; Quality comes back as a raw 32-bit integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object ReadEx(
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Item, 
                    [System.Runtime.InteropServices.InAttribute()] VARIANTTYPE vtRequested, 
                    out System.DateTime TimeStamp, 
                    out int Quality);
        
        /// <summary>
        /// The OLE_HANDLE alias only records the type-library type name and does not change
        /// marshaling, so the handle is an ordinary 32-bit int on the managed side. The same alias
        /// marks GetHandle's return and the Item parameter of ReadHandle, ReadHandleEx, WriteHandle
        /// and WriteHandleVQ.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int AddItem(
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Item, 
                    [System.Runtime.InteropServices.InAttribute()] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        
        /// <summary>
        /// The two flags are sent as VARIANT_BOOL; SetReadCache and SetWriteCache (DispIds 52 and
        /// 51) take one flag each, with the same item and type parameters.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetCache(
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Item, 
                    [System.Runtime.InteropServices.InAttribute()] bool bRead, 
                    [System.Runtime.InteropServices.InAttribute()] bool bWrite, 
                    [System.Runtime.InteropServices.InAttribute()] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        
        /// <summary>
        /// ReadCache and WriteCache take no arguments and return nothing; ReadCacheEx, WriteCacheEx
        /// and WriteCacheVQ are the forms that take GroupSize and Delay integers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReadCache();
        
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void WriteCache();
        
        /// <summary>
        /// GetHandle has the same parameters and return type as AddItem but its own DispId 17, so
        /// the two are distinct calls on the unmanaged object even though their signatures match.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetHandle([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Item, [System.Runtime.InteropServices.InAttribute()] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetClientName([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);
        
        /// <summary>
        /// StartNotify and StopNotify each take only an item name as a BSTR and return nothing, so
        /// the caller learns of a failure only through the exception raised from the HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void StartNotify([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Item);
        
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void StopNotify([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Item);
        
        /// <summary>
        /// The result is a VARIANT whose contents decide the managed type; a SAFEARRAY of BSTR, for
        /// example, would arrive as string[]. Pattern defaults to "*" and Type to vtEMPTY.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object BrowseItems(
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Pattern = "*", 
                    [System.Runtime.InteropServices.InAttribute()] VARIANTTYPE Type = VARIANTTYPE.vtEMPTY);
        
        /// <summary>
        /// BrowseFolders takes only the pattern, with the same "*" default as BrowseItems.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object BrowseFolders([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Pattern = "*");
        
        /// <summary>
        /// BrowseRoot, BrowseUp and BrowseDown return nothing; the interface declares no fields, so
        /// any current-folder position these calls change is held by the unmanaged object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void BrowseRoot();
        
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void BrowseUp();
        
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void BrowseDown([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Folder);
        
        /// <summary>
        /// BrowseItemPath maps one BSTR to another, converted to a managed string on return.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string BrowseItemPath([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Item);
        
        /// <summary>
        /// The VARIANTTYPE result crosses as its underlying integer, so a value with no named enum
        /// member still arrives as that number cast to VARIANTTYPE.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        VARIANTTYPE GetDataType([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Item);
        
        /// <summary>
        /// _ConnectionPtr is getter-only and marshaled as IUnknown into a plain object, a runtime
        /// callable wrapper; casting it to a ComImport interface issues QueryInterface, and casting
        /// to an interface the object does not support throws InvalidCastException.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        object _ConnectionPtr {
            [System.Runtime.InteropServices.DispIdAttribute(28)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            get;
        }
        
        /// <summary>
        /// StartProvider has the same pattern and type defaults as BrowseItems ("*" and vtEMPTY);
        /// StopProvider takes nothing, and IsProvider is a getter-only bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void StartProvider(
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string szPattern = "*", 
                    [System.Runtime.InteropServices.InAttribute()] VARIANTTYPE vtType = VARIANTTYPE.vtEMPTY);
        
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void StopProvider();
        
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        bool IsProvider {
            [System.Runtime.InteropServices.DispIdAttribute(31)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// ItemBrowser has the same parameters as ServerBrowser but returns a BSTR instead of a
        /// bool, with its own default caption.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string ItemBrowser(
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Caption = "Item browser", 
                    [System.Runtime.InteropServices.InAttribute()] int hWndParent = 0);
        
        /// <summary>
        /// GetErrorMessage takes the number by value and returns a BSTR copied into a managed
        /// string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string GetErrorMessage([System.Runtime.InteropServices.InAttribute()] int Number);
        
        /// <summary>
        /// ServerMgr, DBaseMgr and PolicyMgr are getter-only and marshaled as Interface, so each
        /// returns a runtime callable wrapper already typed as IDataServer, IDBase or IPolicy;
        /// repeated reads that yield the same unmanaged object get the same cached wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        IDataServer ServerMgr {
            [System.Runtime.InteropServices.DispIdAttribute(34)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        IDBase DBaseMgr {
            [System.Runtime.InteropServices.DispIdAttribute(35)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        IPolicy PolicyMgr {
            [System.Runtime.InteropServices.DispIdAttribute(36)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// WriteHandle takes the OLE_HANDLE-aliased int in place of Write's name, and packs Value
        /// into a VARIANT by its runtime type, as Write does.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void WriteHandle(
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")] int Item, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Value);
        
        /// <summary>
        /// ReadHandle defaults vtRequested to vtEMPTY like Read, and its result is unpacked by VT
        /// tag in the same way.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object ReadHandle(
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")] int Item, 
                    [System.Runtime.InteropServices.InAttribute()] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        
        /// <summary>
        /// Result is getter-only and returns a wrapper typed as IIOResult.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        IIOResult Result {
            [System.Runtime.InteropServices.DispIdAttribute(39)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// As with ReadEx, vtRequested has no default; TimeStamp crosses as an OLE Automation DATE
        /// and Quality as a raw int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object ReadHandleEx(
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")] int Item, 
                    [System.Runtime.InteropServices.InAttribute()] VARIANTTYPE vtRequested, 
                    out System.DateTime TimeStamp, 
                    out int Quality);
        
        /// <summary>
        /// The result is a VARIANT, so its managed type depends on the property read; PropertyID is
        /// a plain 32-bit integer by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object GetItemProperty([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Item, [System.Runtime.InteropServices.InAttribute()] int PropertyID);
        
        /// <summary>
        /// GroupSize and Delay are plain ints by value; WriteCacheEx and WriteCacheVQ take the same
        /// pair.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReadCacheEx(
                    [System.Runtime.InteropServices.InAttribute()] int GroupSize, 
                    [System.Runtime.InteropServices.InAttribute()] int Delay);
        
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void WriteCacheEx(
                    [System.Runtime.InteropServices.InAttribute()] int GroupSize, 
                    [System.Runtime.InteropServices.InAttribute()] int Delay);
        
        /// <summary>
        /// Both group names are sent as BSTRs; the call returns nothing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetGroupNames(
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string IOGroupName, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string NotifyGroupName);
        
        /// <summary>
        /// Batch form of GetHandle: Items goes as a SAFEARRAY of BSTR and vtRequested as a
        /// SAFEARRAY of VT_I4, which is why it is int[] rather than VARIANTTYPE[], so callers cast
        /// each entry, e.g. new[] { (int)VARIANTTYPE.vtEMPTY }. Handles and Errors are out
        /// SAFEARRAYs of VT_I4 converted into new managed arrays, so whatever those variables held
        /// before the call is replaced.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetHandles(
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_BSTR)] ref string[] Items, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_I4)] ref int[] vtRequested, 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_I4)] out int[] Handles, 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_I4)] out int[] Errors);
        
        /// <summary>
        /// IsActive is read-write, unlike IsOpen; both cross as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        bool IsActive {
            [System.Runtime.InteropServices.DispIdAttribute(46)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(46)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Getter-only bool at DispId 47, declared just before the three VQ write members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        bool CanWriteVQ {
            // Read-only.
            [System.Runtime.InteropServices.DispIdAttribute(47)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// WriteVQ takes Write's parameters plus a Quality int sent by value; the value is still
        /// packed into a VARIANT by its runtime type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void WriteVQ(
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Item, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Value, 
                    [System.Runtime.InteropServices.InAttribute()] int Quality);
        
        /// <summary>
        /// Handle form of WriteVQ: Item is the OLE_HANDLE-aliased int from AddItem or GetHandle.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void WriteHandleVQ(
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")] int Item, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Value, 
                    [System.Runtime.InteropServices.InAttribute()] int Quality);
        
        /// <summary>
        /// WriteCacheVQ takes the same GroupSize and Delay pair as WriteCacheEx.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void WriteCacheVQ(
                    [System.Runtime.InteropServices.InAttribute()] int GroupSize, 
                    [System.Runtime.InteropServices.InAttribute()] int Delay);
        
        /// <summary>
        /// SetWriteCache and SetReadCache each carry one of SetCache's two flags, sent as
        /// VARIANT_BOOL, with the same optional vtEMPTY default.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetWriteCache(
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Item, 
                    [System.Runtime.InteropServices.InAttribute()] bool bWrite, 
                    [System.Runtime.InteropServices.InAttribute()] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetReadCache(
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Item, 
                    [System.Runtime.InteropServices.InAttribute()] bool bRead, 
                    [System.Runtime.InteropServices.InAttribute()] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        
        /// <summary>
        /// ErrorOnInfNan is a read-write bool at DispId 53, the highest ID here. A member added for
        /// late binding needs an unused ID, and appending it after this one keeps every earlier
        /// vtable slot in place.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        bool ErrorOnInfNan {
            [System.Runtime.InteropServices.DispIdAttribute(53)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(53)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
}
