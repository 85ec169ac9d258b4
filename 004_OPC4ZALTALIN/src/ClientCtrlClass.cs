/*
 * Binds managed code to a creatable COM class whose CLSID is the Guid on the class: constructing
 * ClientCtrlClass asks COM for that object, and every member is an extern InternalCall stub, so
 * the runtime forwards each call to the COM object, marshalling strings as BSTRs, object values as
 * VARIANTs and arrays as SAFEARRAYs. Most operations appear several times, once as public virtual
 * members with dispatch IDs and again as explicit implementations of IClientCtrl, IClientCtrlEx
 * and IClientCtrl2, which are reached only through a reference of that interface type. Connection,
 * browse position, item handles and cache flags live inside the COM object, so results of one call
 * feed later ones, such as a handle from AddItem passed to ReadHandle or a folder entered with
 * BrowseDown before BrowseItems. Events come back through the _IClientCtrlEvents source interface.
 */
namespace OPC4ZALTALIN
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with TypeLibType FCanCreate lets the class be created with new, and the Guid is
    /// the CLSID used for that creation, so it has to name the registered COM class or construction
    /// fails. ClassInterface None means no class interface is generated for it. ComSourceInterfaces
    /// names _IClientCtrlEvents as the outgoing interface whose calls surface as the events
    /// declared further down.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("48E6041B-24CF-4D10-8670-FC1A253A57C4"), ComSourceInterfaces("OPC4ZALTALIN._IClientCtrlEvents\0\0"), ClassInterface(ClassInterfaceType.None)]
    public class ClientCtrlClass : IClientCtrl3, ClientCtrl, _IClientCtrlEvents_Event, IClientCtrl, IClientCtrlEx, IClientCtrl2
    {
        /// <summary>
        /// The public virtual members from here on carry DispId attributes giving each member's
        /// dispatch ID and are what a ClientCtrlClass-typed reference calls. ServerBrowser returns
        /// a bool from the COM object; Caption defaults to the shown text and hWndParent is passed
        /// as a plain int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern bool ServerBrowser([In, MarshalAs(UnmanagedType.BStr)] string Caption = "Browse for OPC server", [In] int hWndParent = 0);
        /// <summary>
        /// All three arguments are optional. An omitted Host or ProgID passes an empty string and
        /// an omitted UpdateRate passes -1, so even Open() sends three values to the COM object.
        /// Host, ProgID and UpdateRate also exist as properties, but only on the explicit
        /// interfaces below.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Open([In, MarshalAs(UnmanagedType.BStr)] string Host = "", [In, MarshalAs(UnmanagedType.BStr)] string ProgID = "", [In] int UpdateRate = -1);
        /// <summary>
        /// bForce defaults to false, so Close() and Close(false) send the same value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void Close([In] bool bForce = false);
        /// <summary>
        /// The result is a VARIANT converted to object, so the caller receives a boxed CLR value,
        /// for example an int, double, string or array, and must test or cast it. vtRequested is a
        /// VARIANTTYPE value and defaults to vtEMPTY.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object Read([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        /// <summary>
        /// Value is marshalled as a VARIANT whose type follows the CLR type of the object. Passing
        /// 5 sends VT_I4, 5.0 sends VT_R8 and "5" sends VT_BSTR, so the caller controls the wire
        /// type by choosing the boxed type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern void Write([In, MarshalAs(UnmanagedType.BStr)] string Item, [In, MarshalAs(UnmanagedType.Struct)] object Value);
        /// <summary>
        /// Unlike Read, vtRequested has no default here and must be given. TimeStamp and Quality
        /// are out parameters: the DateTime is converted from a COM DATE and Quality is an int
        /// returned as is.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object ReadEx([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] VARIANTTYPE vtRequested, out DateTime TimeStamp, out int Quality);
        /// <summary>
        /// The int result carries the stdole.OLE_HANDLE alias, the same alias used by the Item
        /// parameter of WriteHandle, ReadHandle, ReadHandleEx, WriteHandleVQ and GetCache, which
        /// address an item by this value instead of by name.
        /// </summary>
        [return: ComAliasName("stdole.OLE_HANDLE")]
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int AddItem([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        /// <summary>
        /// SetCache sets a read flag and a write flag for one item in one call. SetReadCache and
        /// SetWriteCache each take only one of the flags, and GetCache returns two flags for an
        /// item handle.
        /// </summary>
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetCache([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] bool bRead, [In] bool bWrite, [In] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        /// <summary>
        /// Takes no arguments and returns nothing, so what it reads and where the values go is
        /// state held in the COM object. ReadCacheEx is the form that also passes GroupSize and
        /// Delay.
        /// </summary>
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReadCache();
        /// <summary>
        /// Like ReadCache, it has no arguments and no result and acts only on state inside the COM
        /// object. WriteCacheEx and WriteCacheVQ are the forms that take GroupSize and Delay.
        /// </summary>
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WriteCache();
        /// <summary>
        /// Has the same signature and defaults as AddItem and also returns an OLE_HANDLE int for an
        /// item name and requested type.
        /// </summary>
        [return: ComAliasName("stdole.OLE_HANDLE")]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        public virtual extern int GetHandle([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetClientName([In, MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// StartNotify and StopNotify take only an item name string, so the caller identifies the
        /// item to stop by passing a name again. ItemChanged is the event declared on this class.
        /// </summary>
        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StartNotify([In, MarshalAs(UnmanagedType.BStr)] string Item);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        public virtual extern void StopNotify([In, MarshalAs(UnmanagedType.BStr)] string Item);
        /// <summary>
        /// Pattern defaults to "*" and Type to vtEMPTY. The result is a VARIANT returned as object,
        /// so its runtime type must be checked before casting.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object BrowseItems([In, MarshalAs(UnmanagedType.BStr)] string Pattern = "*", [In] VARIANTTYPE Type = VARIANTTYPE.vtEMPTY);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object BrowseFolders([In, MarshalAs(UnmanagedType.BStr)] string Pattern = "*");
        /// <summary>
        /// BrowseRoot, BrowseUp and BrowseDown return nothing, so the browse position is state
        /// inside the COM object. BrowseItems and BrowseFolders take only a pattern, which means
        /// the position set by these calls is what they work from.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)]
        public virtual extern void BrowseRoot();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)]
        public virtual extern void BrowseUp();
        /// <summary>
        /// Folder is a plain string, such as an entry taken from a BrowseFolders result. Moving
        /// back is done with BrowseUp or BrowseRoot, which take no arguments.
        /// </summary>
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void BrowseDown([In, MarshalAs(UnmanagedType.BStr)] string Folder);
        [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string BrowseItemPath([In, MarshalAs(UnmanagedType.BStr)] string Item);
        /// <summary>
        /// Returns a VARIANTTYPE, the same enum used by the vtRequested parameters, so the result
        /// can be passed straight back as vtRequested to Read, AddItem or GetHandle.
        /// </summary>
        [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern VARIANTTYPE GetDataType([In, MarshalAs(UnmanagedType.BStr)] string Item);
        /// <summary>
        /// szPattern and vtType have the same defaults as BrowseItems' Pattern and Type.
        /// StopProvider takes no arguments. The IsProvider flag and the ProviderRead, ProviderWrite
        /// and ProviderAdvise events are declared on this class and its interfaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)]
        public virtual extern void StartProvider([In, MarshalAs(UnmanagedType.BStr)] string szPattern = "*", [In] VARIANTTYPE vtType = VARIANTTYPE.vtEMPTY);
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StopProvider();
        [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ItemBrowser([In, MarshalAs(UnmanagedType.BStr)] string Caption = "Item browser", [In] int hWndParent = 0);
        /// <summary>
        /// Takes an int Number and returns a BSTR string.
        /// </summary>
        [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetErrorMessage([In] int Number);
        /// <summary>
        /// Same as Write except that the item is named by an OLE_HANDLE int from AddItem or
        /// GetHandle rather than by its name string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)]
        public virtual extern void WriteHandle([In, ComAliasName("stdole.OLE_HANDLE")] int Item, [In, MarshalAs(UnmanagedType.Struct)] object Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x26)] [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object ReadHandle([In, ComAliasName("stdole.OLE_HANDLE")] int Item, [In] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        /// <summary>
        /// As with ReadEx, vtRequested is required here, and TimeStamp and Quality come back as out
        /// values. The item is addressed by handle.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(40)] [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object ReadHandleEx([In, ComAliasName("stdole.OLE_HANDLE")] int Item, [In] VARIANTTYPE vtRequested, out DateTime TimeStamp, out int Quality);
        /// <summary>
        /// PropertyID is an int passed unchanged, and the result is a VARIANT returned as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29)] [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetItemProperty([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] int PropertyID);
        /// <summary>
        /// GroupSize and Delay have no defaults and are passed to the COM object as given, in that
        /// order. WriteCacheEx and WriteCacheVQ take the same two ints.
        /// </summary>
        [DispId(0x2a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReadCacheEx([In] int GroupSize, [In] int Delay);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b)]
        public virtual extern void WriteCacheEx([In] int GroupSize, [In] int Delay);
        [DispId(0x2c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetGroupNames([In, MarshalAs(UnmanagedType.BStr)] string IOGroupName, [In, MarshalAs(UnmanagedType.BStr)] string NotifyGroupName);
        /// <summary>
        /// Items and vtRequested are passed by ref as SAFEARRAYs of BSTR and I4, so after the call
        /// the caller's variables may refer to the arrays marshalled back. Handles and Errors are
        /// created by the call. vtRequested is int[] rather than VARIANTTYPE[], so entries are
        /// written as casts such as (int)VARIANTTYPE.vtEMPTY. Nothing here fixes the array lengths,
        /// so check them before pairing entries by index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2d)]
        public virtual extern void GetHandles([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] ref string[] Items, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] ref int[] vtRequested, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] out int[] Handles, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] out int[] Errors);
        /// <summary>
        /// Like Write, but it also passes an int Quality with the value. IClientCtrl2 exposes a
        /// CanWriteVQ flag next to its own copies of the VQ calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x30)]
        public virtual extern void WriteVQ([In, MarshalAs(UnmanagedType.BStr)] string Item, [In, MarshalAs(UnmanagedType.Struct)] object Value, [In] int Quality);
        [DispId(0x31), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WriteHandleVQ([In, ComAliasName("stdole.OLE_HANDLE")] int Item, [In, MarshalAs(UnmanagedType.Struct)] object Value, [In] int Quality);
        /// <summary>
        /// Takes the same GroupSize and Delay pair as WriteCacheEx.
        /// </summary>
        [DispId(50), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WriteCacheVQ([In] int GroupSize, [In] int Delay);
        /// <summary>
        /// vtRequested defaults to vtEMPTY. SetReadCache, next, has the same shape with a bRead
        /// flag in place of bWrite.
        /// </summary>
        [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetWriteCache([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] bool bWrite, [In] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        [DispId(0x34), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetReadCache([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] bool bRead, [In] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        /// <summary>
        /// From here to GetCache, the public members have no copy in the explicit IClientCtrl,
        /// IClientCtrlEx or IClientCtrl2 blocks below. EncryptString takes a string and returns a
        /// BSTR string.
        /// </summary>
        [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string EncryptString([In, MarshalAs(UnmanagedType.BStr)] string ClearText);
        /// <summary>
        /// Domain and username are named as clear text while the password parameter is named
        /// EncryptedPassword, and EncryptString is the member of this class that takes clear text
        /// and returns a string.
        /// </summary>
        [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetCredentials([In, MarshalAs(UnmanagedType.BStr)] string ClearDomain, [In, MarshalAs(UnmanagedType.BStr)] string ClearUsername, [In, MarshalAs(UnmanagedType.BStr)] string EncryptedPassword);
        /// <summary>
        /// ProgID comes before Host here, the reverse of Open. Both are strings, so swapped
        /// arguments still compile and are sent in the wrong order. ClassID comes back as an out
        /// BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)]
        public virtual extern void GetCLSID([In, MarshalAs(UnmanagedType.BStr)] string ProgID, [In, MarshalAs(UnmanagedType.BStr)] string Host, [MarshalAs(UnmanagedType.BStr)] out string ClassID);
        /// <summary>
        /// Items and vtRequested are ref SAFEARRAYs, as in GetHandles, and PartsRequested is an int
        /// passed unchanged. The five out arrays (TimeStamps as DATE, Qualities, Values as VARIANT,
        /// Handles and Errors) are all created by the call, so check their lengths before indexing
        /// them together.
        /// </summary>
        [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReadManyEx([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] ref string[] Items, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] ref int[] vtRequested, [In] int PartsRequested, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_DATE)] out DateTime[] TimeStamps, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] out int[] Qualities, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_VARIANT)] out object[] Values, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] out int[] Handles, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] out int[] Errors);
        /// <summary>
        /// pText is sent as a BSTR and flags as an int, unchanged.
        /// </summary>
        [DispId(60), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TraceMsg([In, MarshalAs(UnmanagedType.BStr)] string pText, [In] int flags);
        /// <summary>
        /// Item is an OLE_HANDLE, not a name, and the read and write flags come back as two out
        /// bools.
        /// </summary>
        [DispId(0x3d), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetCache([In, ComAliasName("stdole.OLE_HANDLE")] int Item, out bool pbRead, out bool pbWrite);
        /// <summary>
        /// The events of _IClientCtrlEvents_Event; adding a handler goes through its event provider.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _IClientCtrlEvents_ItemChangedEventHandler ItemChanged;
        /// <summary>
        /// Each event uses its own _IClientCtrlEvents_* delegate type, so handler signatures are
        /// fixed by those delegates rather than by this class.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _IClientCtrlEvents_CloseRequestEventHandler CloseRequest;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _IClientCtrlEvents_DisconnectedEventHandler Disconnected;
        /// <summary>
        /// ProviderRead, ProviderWrite and ProviderAdvise share the Provider prefix with
        /// StartProvider, StopProvider and IsProvider. Their handler signatures come from their own
        /// delegate types.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _IClientCtrlEvents_ProviderReadEventHandler ProviderRead;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _IClientCtrlEvents_ProviderWriteEventHandler ProviderWrite;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _IClientCtrlEvents_ProviderAdviseEventHandler ProviderAdvise;
        /// <summary>
        /// The indexer exists only through IClientCtrl, IClientCtrlEx and IClientCtrl2, so
        /// ((IClientCtrl)ctrl)["item"] = 5 sends a VT_I4 VARIANT and the getter returns a boxed
        /// value. A ClientCtrlClass-typed reference has no indexer.
        /// </summary>
        extern object IClientCtrl.this[[In, MarshalAs(UnmanagedType.BStr)] string Item] { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        /// <summary>
        /// From here to the IClientCtrlEx members, each IClientCtrl member is an explicit
        /// implementation with no DispId and is called only through an IClientCtrl reference. C#
        /// ignores default values on explicit implementations, so callers get the defaults declared
        /// on the interface itself, not the ones repeated here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool IClientCtrl.ServerBrowser([In, MarshalAs(UnmanagedType.BStr)] string Caption = "Browse for OPC server", [In] int hWndParent = 0);
        /// <summary>
        /// Host, ProgID, UpdateRate and Device exist as properties only on the interfaces, each
        /// with a getter and setter. Reading or setting them needs a cast to IClientCtrl,
        /// IClientCtrlEx or IClientCtrl2.
        /// </summary>
        extern string IClientCtrl.Host { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        extern string IClientCtrl.ProgID { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        extern int IClientCtrl.UpdateRate { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        extern bool IClientCtrl.Device { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl.Open([In, MarshalAs(UnmanagedType.BStr)] string Host = "", [In, MarshalAs(UnmanagedType.BStr)] string ProgID = "", [In] int UpdateRate = -1);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl.Close([In] bool bForce = false);
        /// <summary>
        /// IsOpen has only a getter and exists only on the interfaces, so its state can be queried
        /// but never assigned from managed code.
        /// </summary>
        extern bool IClientCtrl.IsOpen { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// CaseSensitive is a get/set bool reachable only through IClientCtrl, IClientCtrlEx or
        /// IClientCtrl2.
        /// </summary>
        extern bool IClientCtrl.CaseSensitive { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern object IClientCtrl.Read([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl.Write([In, MarshalAs(UnmanagedType.BStr)] string Item, [In, MarshalAs(UnmanagedType.Struct)] object Value);
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern object IClientCtrl.ReadEx([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] VARIANTTYPE vtRequested, out DateTime TimeStamp, out int Quality);
        [return: ComAliasName("stdole.OLE_HANDLE")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern int IClientCtrl.AddItem([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl.SetCache([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] bool bRead, [In] bool bWrite, [In] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl.ReadCache();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl.WriteCache();
        [return: ComAliasName("stdole.OLE_HANDLE")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern int IClientCtrl.GetHandle([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl.SetClientName([In, MarshalAs(UnmanagedType.BStr)] string Name);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl.StartNotify([In, MarshalAs(UnmanagedType.BStr)] string Item);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl.StopNotify([In, MarshalAs(UnmanagedType.BStr)] string Item);
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern object IClientCtrl.BrowseItems([In, MarshalAs(UnmanagedType.BStr)] string Pattern = "*", [In] VARIANTTYPE Type = VARIANTTYPE.vtEMPTY);
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern object IClientCtrl.BrowseFolders([In, MarshalAs(UnmanagedType.BStr)] string Pattern = "*");
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl.BrowseRoot();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl.BrowseUp();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl.BrowseDown([In, MarshalAs(UnmanagedType.BStr)] string Folder);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern string IClientCtrl.BrowseItemPath([In, MarshalAs(UnmanagedType.BStr)] string Item);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern VARIANTTYPE IClientCtrl.GetDataType([In, MarshalAs(UnmanagedType.BStr)] string Item);
        /// <summary>
        /// The getter is marshalled as IUnknown, so it returns a runtime wrapper typed only as
        /// object. Calling anything on it needs a cast to a COM interface it supports.
        /// </summary>
        extern object IClientCtrl._ConnectionPtr { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IUnknown)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl.StartProvider([In, MarshalAs(UnmanagedType.BStr)] string szPattern = "*", [In] VARIANTTYPE vtType = VARIANTTYPE.vtEMPTY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl.StopProvider();
        /// <summary>
        /// IsProvider is read-only and, like IsOpen, exists only on the interfaces.
        /// </summary>
        extern bool IClientCtrl.IsProvider { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern string IClientCtrl.ItemBrowser([In, MarshalAs(UnmanagedType.BStr)] string Caption = "Item browser", [In] int hWndParent = 0);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern string IClientCtrl.GetErrorMessage([In] int Number);
        /// <summary>
        /// ServerMgr, DBaseMgr and PolicyMgr are read-only and marshalled as interface pointers, so
        /// each getter hands back a wrapper typed as IDataServer, IDBase or IPolicy.
        /// </summary>
        extern IDataServer IClientCtrl.ServerMgr { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        extern IDBase IClientCtrl.DBaseMgr { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern IPolicy IClientCtrl.PolicyMgr { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl.WriteHandle([In, ComAliasName("stdole.OLE_HANDLE")] int Item, [In, MarshalAs(UnmanagedType.Struct)] object Value);
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)]
        extern object IClientCtrl.ReadHandle([In, ComAliasName("stdole.OLE_HANDLE")] int Item, [In] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        /// <summary>
        /// Result is a read-only IIOResult interface pointer, reachable only through the
        /// interfaces.
        /// </summary>
        extern IIOResult IClientCtrl.Result { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern object IClientCtrl.ReadHandleEx([In, ComAliasName("stdole.OLE_HANDLE")] int Item, [In] VARIANTTYPE vtRequested, out DateTime TimeStamp, out int Quality);
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)]
        extern object IClientCtrl.GetItemProperty([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] int PropertyID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl.ReadCacheEx([In] int GroupSize, [In] int Delay);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl.WriteCacheEx([In] int GroupSize, [In] int Delay);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl.SetGroupNames([In, MarshalAs(UnmanagedType.BStr)] string IOGroupName, [In, MarshalAs(UnmanagedType.BStr)] string NotifyGroupName);
        /// <summary>
        /// From here to the IClientCtrl2 members, IClientCtrlEx repeats IClientCtrl's members and
        /// adds GetHandles and the IsActive property. Calls through an IClientCtrlEx reference land
        /// here.
        /// </summary>
        extern object IClientCtrlEx.this[[In, MarshalAs(UnmanagedType.BStr)] string Item] { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool IClientCtrlEx.ServerBrowser([In, MarshalAs(UnmanagedType.BStr)] string Caption = "Browse for OPC server", [In] int hWndParent = 0);
        extern string IClientCtrlEx.Host { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        extern string IClientCtrlEx.ProgID { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        extern int IClientCtrlEx.UpdateRate { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        extern bool IClientCtrlEx.Device { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrlEx.Open([In, MarshalAs(UnmanagedType.BStr)] string Host = "", [In, MarshalAs(UnmanagedType.BStr)] string ProgID = "", [In] int UpdateRate = -1);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrlEx.Close([In] bool bForce = false);
        extern bool IClientCtrlEx.IsOpen { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        extern bool IClientCtrlEx.CaseSensitive { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)]
        extern object IClientCtrlEx.Read([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrlEx.Write([In, MarshalAs(UnmanagedType.BStr)] string Item, [In, MarshalAs(UnmanagedType.Struct)] object Value);
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)]
        extern object IClientCtrlEx.ReadEx([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] VARIANTTYPE vtRequested, out DateTime TimeStamp, out int Quality);
        [MethodImpl(MethodImplOptions.InternalCall)] [return: ComAliasName("stdole.OLE_HANDLE")]
        extern int IClientCtrlEx.AddItem([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrlEx.SetCache([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] bool bRead, [In] bool bWrite, [In] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrlEx.ReadCache();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrlEx.WriteCache();
        [MethodImpl(MethodImplOptions.InternalCall)] [return: ComAliasName("stdole.OLE_HANDLE")]
        extern int IClientCtrlEx.GetHandle([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrlEx.SetClientName([In, MarshalAs(UnmanagedType.BStr)] string Name);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrlEx.StartNotify([In, MarshalAs(UnmanagedType.BStr)] string Item);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrlEx.StopNotify([In, MarshalAs(UnmanagedType.BStr)] string Item);
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern object IClientCtrlEx.BrowseItems([In, MarshalAs(UnmanagedType.BStr)] string Pattern = "*", [In] VARIANTTYPE Type = VARIANTTYPE.vtEMPTY);
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern object IClientCtrlEx.BrowseFolders([In, MarshalAs(UnmanagedType.BStr)] string Pattern = "*");
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrlEx.BrowseRoot();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrlEx.BrowseUp();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrlEx.BrowseDown([In, MarshalAs(UnmanagedType.BStr)] string Folder);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern string IClientCtrlEx.BrowseItemPath([In, MarshalAs(UnmanagedType.BStr)] string Item);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern VARIANTTYPE IClientCtrlEx.GetDataType([In, MarshalAs(UnmanagedType.BStr)] string Item);
        extern object IClientCtrlEx._ConnectionPtr { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IUnknown)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrlEx.StartProvider([In, MarshalAs(UnmanagedType.BStr)] string szPattern = "*", [In] VARIANTTYPE vtType = VARIANTTYPE.vtEMPTY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrlEx.StopProvider();
        extern bool IClientCtrlEx.IsProvider { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern string IClientCtrlEx.ItemBrowser([In, MarshalAs(UnmanagedType.BStr)] string Caption = "Item browser", [In] int hWndParent = 0);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern string IClientCtrlEx.GetErrorMessage([In] int Number);
        extern IDataServer IClientCtrlEx.ServerMgr { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern IDBase IClientCtrlEx.DBaseMgr { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        extern IPolicy IClientCtrlEx.PolicyMgr { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrlEx.WriteHandle([In, ComAliasName("stdole.OLE_HANDLE")] int Item, [In, MarshalAs(UnmanagedType.Struct)] object Value);
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)]
        extern object IClientCtrlEx.ReadHandle([In, ComAliasName("stdole.OLE_HANDLE")] int Item, [In] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        extern IIOResult IClientCtrlEx.Result { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)]
        extern object IClientCtrlEx.ReadHandleEx([In, ComAliasName("stdole.OLE_HANDLE")] int Item, [In] VARIANTTYPE vtRequested, out DateTime TimeStamp, out int Quality);
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)]
        extern object IClientCtrlEx.GetItemProperty([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] int PropertyID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrlEx.ReadCacheEx([In] int GroupSize, [In] int Delay);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrlEx.WriteCacheEx([In] int GroupSize, [In] int Delay);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrlEx.SetGroupNames([In, MarshalAs(UnmanagedType.BStr)] string IOGroupName, [In, MarshalAs(UnmanagedType.BStr)] string NotifyGroupName);
        /// <summary>
        /// IClientCtrlEx is the first interface in this class to declare GetHandles. It has the
        /// same ref and out SAFEARRAY marshalling as the public member, so the earlier rules on
        /// array lengths and int-typed vtRequested apply here too.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrlEx.GetHandles([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] ref string[] Items, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] ref int[] vtRequested, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] out int[] Handles, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] out int[] Errors);
        /// <summary>
        /// IsActive is a get/set bool found only on IClientCtrlEx and IClientCtrl2, with no public
        /// counterpart on the class.
        /// </summary>
        extern bool IClientCtrlEx.IsActive { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// From here to the end, IClientCtrl2 repeats IClientCtrlEx's members and adds CanWriteVQ,
        /// the VQ write calls, SetWriteCache, SetReadCache and ErrorOnInfNan.
        /// </summary>
        extern object IClientCtrl2.this[[In, MarshalAs(UnmanagedType.BStr)] string Item] { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool IClientCtrl2.ServerBrowser([In, MarshalAs(UnmanagedType.BStr)] string Caption = "Browse for OPC server", [In] int hWndParent = 0);
        extern string IClientCtrl2.Host { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        extern string IClientCtrl2.ProgID { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        extern int IClientCtrl2.UpdateRate { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        extern bool IClientCtrl2.Device { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl2.Open([In, MarshalAs(UnmanagedType.BStr)] string Host = "", [In, MarshalAs(UnmanagedType.BStr)] string ProgID = "", [In] int UpdateRate = -1);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl2.Close([In] bool bForce = false);
        extern bool IClientCtrl2.IsOpen { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        extern bool IClientCtrl2.CaseSensitive { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        extern object IClientCtrl2.Read([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl2.Write([In, MarshalAs(UnmanagedType.BStr)] string Item, [In, MarshalAs(UnmanagedType.Struct)] object Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        extern object IClientCtrl2.ReadEx([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] VARIANTTYPE vtRequested, out DateTime TimeStamp, out int Quality);
        [return: ComAliasName("stdole.OLE_HANDLE")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern int IClientCtrl2.AddItem([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl2.SetCache([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] bool bRead, [In] bool bWrite, [In] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl2.ReadCache();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl2.WriteCache();
        [MethodImpl(MethodImplOptions.InternalCall)] [return: ComAliasName("stdole.OLE_HANDLE")]
        extern int IClientCtrl2.GetHandle([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl2.SetClientName([In, MarshalAs(UnmanagedType.BStr)] string Name);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl2.StartNotify([In, MarshalAs(UnmanagedType.BStr)] string Item);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl2.StopNotify([In, MarshalAs(UnmanagedType.BStr)] string Item);
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern object IClientCtrl2.BrowseItems([In, MarshalAs(UnmanagedType.BStr)] string Pattern = "*", [In] VARIANTTYPE Type = VARIANTTYPE.vtEMPTY);
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)]
        extern object IClientCtrl2.BrowseFolders([In, MarshalAs(UnmanagedType.BStr)] string Pattern = "*");
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl2.BrowseRoot();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl2.BrowseUp();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl2.BrowseDown([In, MarshalAs(UnmanagedType.BStr)] string Folder);
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)]
        extern string IClientCtrl2.BrowseItemPath([In, MarshalAs(UnmanagedType.BStr)] string Item);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern VARIANTTYPE IClientCtrl2.GetDataType([In, MarshalAs(UnmanagedType.BStr)] string Item);
        extern object IClientCtrl2._ConnectionPtr { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IUnknown)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl2.StartProvider([In, MarshalAs(UnmanagedType.BStr)] string szPattern = "*", [In] VARIANTTYPE vtType = VARIANTTYPE.vtEMPTY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl2.StopProvider();
        extern bool IClientCtrl2.IsProvider { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern string IClientCtrl2.ItemBrowser([In, MarshalAs(UnmanagedType.BStr)] string Caption = "Item browser", [In] int hWndParent = 0);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern string IClientCtrl2.GetErrorMessage([In] int Number);
        extern IDataServer IClientCtrl2.ServerMgr { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern IDBase IClientCtrl2.DBaseMgr { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern IPolicy IClientCtrl2.PolicyMgr { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl2.WriteHandle([In, ComAliasName("stdole.OLE_HANDLE")] int Item, [In, MarshalAs(UnmanagedType.Struct)] object Value);
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)]
        extern object IClientCtrl2.ReadHandle([In, ComAliasName("stdole.OLE_HANDLE")] int Item, [In] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        extern IIOResult IClientCtrl2.Result { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)]
        extern object IClientCtrl2.ReadHandleEx([In, ComAliasName("stdole.OLE_HANDLE")] int Item, [In] VARIANTTYPE vtRequested, out DateTime TimeStamp, out int Quality);
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern object IClientCtrl2.GetItemProperty([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] int PropertyID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl2.ReadCacheEx([In] int GroupSize, [In] int Delay);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl2.WriteCacheEx([In] int GroupSize, [In] int Delay);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl2.SetGroupNames([In, MarshalAs(UnmanagedType.BStr)] string IOGroupName, [In, MarshalAs(UnmanagedType.BStr)] string NotifyGroupName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl2.GetHandles([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] ref string[] Items, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] ref int[] vtRequested, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] out int[] Handles, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] out int[] Errors);
        extern bool IClientCtrl2.IsActive { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// CanWriteVQ is read-only and appears only on IClientCtrl2, so this cast is the only way
        /// to query it.
        /// </summary>
        extern bool IClientCtrl2.CanWriteVQ { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Same marshalling as the public WriteVQ: a VARIANT value plus an int Quality, addressed
        /// by item name. WriteHandleVQ below is the handle-addressed form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl2.WriteVQ([In, MarshalAs(UnmanagedType.BStr)] string Item, [In, MarshalAs(UnmanagedType.Struct)] object Value, [In] int Quality);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl2.WriteHandleVQ([In, ComAliasName("stdole.OLE_HANDLE")] int Item, [In, MarshalAs(UnmanagedType.Struct)] object Value, [In] int Quality);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl2.WriteCacheVQ([In] int GroupSize, [In] int Delay);
        /// <summary>
        /// vtRequested defaults to vtEMPTY on the public member, but a caller through IClientCtrl2
        /// gets whatever default IClientCtrl2 declares.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl2.SetWriteCache([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] bool bWrite, [In] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IClientCtrl2.SetReadCache([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] bool bRead, [In] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        /// <summary>
        /// ErrorOnInfNan is a get/set bool declared only on IClientCtrl2, with no public property
        /// on the class, so reading or setting it requires casting to IClientCtrl2.
        /// </summary>
        extern bool IClientCtrl2.ErrorOnInfNan { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
    }
}
