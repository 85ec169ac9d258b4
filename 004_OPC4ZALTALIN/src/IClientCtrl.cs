/*
 * Declares the managed view of a dual COM interface through which .NET code drives an existing COM
 * object. The object is opened with a host, program ID and update rate, and then serves item reads
 * and writes by name, by integer handle or through a cache, browsing of an item tree, and further
 * interface-typed manager objects. The runtime builds no implementation of its own: calls go
 * through the object's vtable, so member order must match its type library, while the DispIds
 * serve late-bound IDispatch callers. No member uses PreserveSig, so a failing HRESULT surfaces as
 * a COMException rather than a return code.
 */
namespace OPC4ZALTALIN {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    
    /// <summary>
    /// ComImport with this GUID makes a cast of a COM object to IClientCtrl perform a
    /// QueryInterface for exactly this interface ID, so changing the GUID breaks every such cast.
    /// </summary>
    [ComImportAttribute()]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [GuidAttribute("0AD62081-3596-4CB5-A8CE-4F2C4F092748")]
    public interface IClientCtrl {
        
        /// <summary>
        /// DispId 0 makes this indexer the default member, so late-bound callers reach it without a
        /// name; IndexerName only renames the generated accessors, and C# callers still write
        /// client["item"], getting or setting a VARIANT.
        /// </summary>
        [DispIdAttribute(0)]
        [System.Runtime.CompilerServices.IndexerNameAttribute("_Stream")]
        object this[[InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Item] {
            // Accessors are declared getter first, and that order fixes their vtable slots as much
            // as the order of the members does.
            [DispIdAttribute(0)]
            [return: MarshalAsAttribute(UnmanagedType.Struct)]
            get;
            [DispIdAttribute(0)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// Under COM interop a bool here travels as a VARIANT_BOOL, and the parent window is passed
        /// as a plain 32-bit int, with 0 sent when the caller omits it.
        /// </summary>
        [DispIdAttribute(1)]
        bool ServerBrowser([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Caption = "Browse for OPC server", [InAttribute()] int hWndParent = 0);
        
        [DispIdAttribute(2)]
        string Host {
            [DispIdAttribute(2)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            get;
            [DispIdAttribute(2)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.BStr)]
            set;
        }
        
        [DispIdAttribute(3)]
        string ProgID {
            [DispIdAttribute(3)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            get;
            [DispIdAttribute(3)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.BStr)]
            set;
        }
        
        [DispIdAttribute(4)]
        int UpdateRate {
            [DispIdAttribute(4)]
            get;
            [DispIdAttribute(4)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(5)]
        bool Device {
            [DispIdAttribute(5)]
            get;
            [DispIdAttribute(5)]
            [param: InAttribute()]
            set;
        }
        
        /// <summary>
        /// The defaults are compiled into callers, so calling Open() with no arguments sends two
        /// empty strings and -1.
        /// </summary>
        [DispIdAttribute(6)]
        void Open([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Host = "", [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string ProgID = "", [InAttribute()] int UpdateRate = -1);
        
        [DispIdAttribute(7)]
        void Close([InAttribute()] bool bForce = false);
        
        [DispIdAttribute(8)]
        bool IsOpen {
            [DispIdAttribute(8)]
            get;
        }
        
        [DispIdAttribute(9)]
        bool CaseSensitive {
            [DispIdAttribute(9)]
            get;
            [DispIdAttribute(9)]
            [param: InAttribute()]
            set;
        }
        
        /// <summary>
        /// The VARIANT result is converted to a managed object, so a SAFEARRAY comes back as a
        /// managed array; vtRequested defaults to vtEMPTY.
        /// </summary>
        [DispIdAttribute(10)]
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        object Read([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Item, [InAttribute()] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        
        /// <summary>
        /// Value is marshaled as a VARIANT whose type follows the managed value, so passing an int
        /// sends VT_I4 and a string sends VT_BSTR.
        /// </summary>
        [DispIdAttribute(11)]
        void Write([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Item, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object Value);
        
        /// <summary>
        /// Returns the value together with two extra results; the DateTime out parameter is
        /// marshaled from an OLE Automation DATE.
        /// </summary>
        [DispIdAttribute(12)]
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        object ReadEx([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Item, [InAttribute()] VARIANTTYPE vtRequested, out System.DateTime TimeStamp, out int Quality);
        
        /// <summary>
        /// The returned int carries the OLE_HANDLE alias that ReadHandle, ReadHandleEx and
        /// WriteHandle accept, so handles from AddItem or GetHandle feed those calls; the alias is
        /// type-library metadata only and the value marshals as an int.
        /// </summary>
        [DispIdAttribute(13)]
        [return: ComAliasNameAttribute("stdole.OLE_HANDLE")]
        int AddItem([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Item, [InAttribute()] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        
        /// <summary>
        /// Takes per-item read and write flags; the argumentless ReadCache and WriteCache that
        /// follow carry no item list, so any selection they act on has to be held inside the COM
        /// object.
        /// </summary>
        [DispIdAttribute(14)]
        void SetCache([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Item, [InAttribute()] bool bRead, [InAttribute()] bool bWrite, [InAttribute()] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        
        [DispIdAttribute(15)]
        void ReadCache();
        
        [DispIdAttribute(16)]
        void WriteCache();
        
        [DispIdAttribute(17)]
        [return: ComAliasNameAttribute("stdole.OLE_HANDLE")]
        int GetHandle([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Item, [InAttribute()] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        
        [DispIdAttribute(18)]
        void SetClientName([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Name);
        
        [DispIdAttribute(19)]
        void StartNotify([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Item);
        
        [DispIdAttribute(20)]
        void StopNotify([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Item);
        
        /// <summary>
        /// Both browse methods default the pattern to "*" and return their result as a VARIANT.
        /// </summary>
        [DispIdAttribute(21)]
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        object BrowseItems([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Pattern = "*", [InAttribute()] VARIANTTYPE Type = VARIANTTYPE.vtEMPTY);
        
        [DispIdAttribute(22)]
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        object BrowseFolders([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Pattern = "*");
        
        /// <summary>
        /// BrowseRoot, BrowseUp and BrowseDown return nothing and take at most a folder name, so
        /// the current browse position lives in the COM object between calls.
        /// </summary>
        [DispIdAttribute(23)]
        void BrowseRoot();
        
        [DispIdAttribute(24)]
        void BrowseUp();
        
        [DispIdAttribute(25)]
        void BrowseDown([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Folder);
        
        [DispIdAttribute(26)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string BrowseItemPath([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Item);
        
        /// <summary>
        /// The enum return is marshaled as its underlying integer.
        /// </summary>
        [DispIdAttribute(27)]
        VARIANTTYPE GetDataType([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Item);
        
        /// <summary>
        /// Exposed only as IUnknown, so the caller receives a bare runtime-callable wrapper and
        /// must cast it to a concrete interface before use.
        /// </summary>
        [DispIdAttribute(28)]
        object _ConnectionPtr {
            [DispIdAttribute(28)]
            [return: MarshalAsAttribute(UnmanagedType.IUnknown)]
            get;
        }
        
        [DispIdAttribute(29)]
        void StartProvider([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string szPattern = "*", [InAttribute()] VARIANTTYPE vtType = VARIANTTYPE.vtEMPTY);
        
        [DispIdAttribute(30)]
        void StopProvider();
        
        [DispIdAttribute(31)]
        bool IsProvider {
            [DispIdAttribute(31)]
            get;
        }
        
        [DispIdAttribute(32)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string ItemBrowser([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Caption = "Item browser", [InAttribute()] int hWndParent = 0);
        
        [DispIdAttribute(33)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetErrorMessage([InAttribute()] int Number);
        
        /// <summary>
        /// Each manager property returns a COM interface wrapped in a runtime-callable wrapper
        /// rather than a copied managed object.
        /// </summary>
        [DispIdAttribute(34)]
        IDataServer ServerMgr {
            [DispIdAttribute(34)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        [DispIdAttribute(35)]
        IDBase DBaseMgr {
            [DispIdAttribute(35)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        [DispIdAttribute(36)]
        IPolicy PolicyMgr {
            [DispIdAttribute(36)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Takes a handle of the kind returned by AddItem or GetHandle in place of an item name.
        /// </summary>
        [DispIdAttribute(37)]
        void WriteHandle([InAttribute()] [ComAliasNameAttribute("stdole.OLE_HANDLE")] int Item, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object Value);
        
        [DispIdAttribute(38)]
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        object ReadHandle([InAttribute()] [ComAliasNameAttribute("stdole.OLE_HANDLE")] int Item, [InAttribute()] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        
        [DispIdAttribute(39)]
        IIOResult Result {
            [DispIdAttribute(39)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        [DispIdAttribute(40)]
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        object ReadHandleEx([InAttribute()] [ComAliasNameAttribute("stdole.OLE_HANDLE")] int Item, [InAttribute()] VARIANTTYPE vtRequested, out System.DateTime TimeStamp, out int Quality);
        
        [DispIdAttribute(41)]
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        object GetItemProperty([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Item, [InAttribute()] int PropertyID);
        
        /// <summary>
        /// Same as ReadCache and WriteCache, but with two extra int arguments, GroupSize and Delay,
        /// passed through unchanged.
        /// </summary>
        [DispIdAttribute(42)]
        void ReadCacheEx([InAttribute()] int GroupSize, [InAttribute()] int Delay);
        
        [DispIdAttribute(43)]
        void WriteCacheEx([InAttribute()] int GroupSize, [InAttribute()] int Delay);
        
        /// <summary>
        /// The [In, MarshalAs] shorthand marshals each name as a BSTR, just like the separate
        /// attribute form used elsewhere.
        /// </summary>
        [DispIdAttribute(44)]
        void SetGroupNames([In, MarshalAs(UnmanagedType.BStr)] string IOGroupName, [In, MarshalAs(UnmanagedType.BStr)] string NotifyGroupName);
    }
}
