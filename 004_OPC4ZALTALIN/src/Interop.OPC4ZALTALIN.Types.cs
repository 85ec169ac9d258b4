namespace OPC4ZALTALIN
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    // Types the other files of this assembly use but do not hold, each with only the members its
    // users need. The code gives none of these interfaces' GUIDs, so each is declared without a
    // Guid, and so without ComImport, which needs one: the real IIDs are in the control's type
    // library.

    /// <summary>
    /// Only vtEMPTY is used, as the default of every vtRequested/vtType parameter; 0 is VT_EMPTY.
    /// </summary>
    public enum VARIANTTYPE
    {
        vtEMPTY = 0
    }

    /// <summary>
    /// The 47 members ClientCtrlClass implements explicitly, which IClientCtrl2 repeats with DispIds
    /// 0-46. No GUID in the code.
    /// </summary>
    public interface IClientCtrlEx
    {
        [System.Runtime.CompilerServices.IndexerName("_Stream")]
        object this[[In, MarshalAs(UnmanagedType.BStr)] string Item] { [return: MarshalAs(UnmanagedType.Struct)] get; [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        bool ServerBrowser([In, MarshalAs(UnmanagedType.BStr)] string Caption = "Browse for OPC server", [In] int hWndParent = 0);
        string Host { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        string ProgID { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        int UpdateRate { get; [param: In] set; }
        bool Device { get; [param: In] set; }
        void Open([In, MarshalAs(UnmanagedType.BStr)] string Host = "", [In, MarshalAs(UnmanagedType.BStr)] string ProgID = "", [In] int UpdateRate = -1);
        void Close([In] bool bForce = false);
        bool IsOpen { get; }
        bool CaseSensitive { get; [param: In] set; }
        [return: MarshalAs(UnmanagedType.Struct)]
        object Read([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        void Write([In, MarshalAs(UnmanagedType.BStr)] string Item, [In, MarshalAs(UnmanagedType.Struct)] object Value);
        [return: MarshalAs(UnmanagedType.Struct)]
        object ReadEx([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] VARIANTTYPE vtRequested, out DateTime TimeStamp, out int Quality);
        [return: ComAliasName("stdole.OLE_HANDLE")]
        int AddItem([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        void SetCache([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] bool bRead, [In] bool bWrite, [In] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        void ReadCache();
        void WriteCache();
        [return: ComAliasName("stdole.OLE_HANDLE")]
        int GetHandle([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        void SetClientName([In, MarshalAs(UnmanagedType.BStr)] string Name);
        void StartNotify([In, MarshalAs(UnmanagedType.BStr)] string Item);
        void StopNotify([In, MarshalAs(UnmanagedType.BStr)] string Item);
        [return: MarshalAs(UnmanagedType.Struct)]
        object BrowseItems([In, MarshalAs(UnmanagedType.BStr)] string Pattern = "*", [In] VARIANTTYPE Type = VARIANTTYPE.vtEMPTY);
        [return: MarshalAs(UnmanagedType.Struct)]
        object BrowseFolders([In, MarshalAs(UnmanagedType.BStr)] string Pattern = "*");
        void BrowseRoot();
        void BrowseUp();
        void BrowseDown([In, MarshalAs(UnmanagedType.BStr)] string Folder);
        [return: MarshalAs(UnmanagedType.BStr)]
        string BrowseItemPath([In, MarshalAs(UnmanagedType.BStr)] string Item);
        VARIANTTYPE GetDataType([In, MarshalAs(UnmanagedType.BStr)] string Item);
        object _ConnectionPtr { [return: MarshalAs(UnmanagedType.IUnknown)] get; }
        void StartProvider([In, MarshalAs(UnmanagedType.BStr)] string szPattern = "*", [In] VARIANTTYPE vtType = VARIANTTYPE.vtEMPTY);
        void StopProvider();
        bool IsProvider { get; }
        [return: MarshalAs(UnmanagedType.BStr)]
        string ItemBrowser([In, MarshalAs(UnmanagedType.BStr)] string Caption = "Item browser", [In] int hWndParent = 0);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetErrorMessage([In] int Number);
        IDataServer ServerMgr { [return: MarshalAs(UnmanagedType.Interface)] get; }
        IDBase DBaseMgr { [return: MarshalAs(UnmanagedType.Interface)] get; }
        IPolicy PolicyMgr { [return: MarshalAs(UnmanagedType.Interface)] get; }
        void WriteHandle([In, ComAliasName("stdole.OLE_HANDLE")] int Item, [In, MarshalAs(UnmanagedType.Struct)] object Value);
        [return: MarshalAs(UnmanagedType.Struct)]
        object ReadHandle([In, ComAliasName("stdole.OLE_HANDLE")] int Item, [In] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        IIOResult Result { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [return: MarshalAs(UnmanagedType.Struct)]
        object ReadHandleEx([In, ComAliasName("stdole.OLE_HANDLE")] int Item, [In] VARIANTTYPE vtRequested, out DateTime TimeStamp, out int Quality);
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetItemProperty([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] int PropertyID);
        void ReadCacheEx([In] int GroupSize, [In] int Delay);
        void WriteCacheEx([In] int GroupSize, [In] int Delay);
        void SetGroupNames([In, MarshalAs(UnmanagedType.BStr)] string IOGroupName, [In, MarshalAs(UnmanagedType.BStr)] string NotifyGroupName);
        void GetHandles([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] ref string[] Items, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] ref int[] vtRequested, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] out int[] Handles, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] out int[] Errors);
        bool IsActive { get; [param: In] set; }
    }

    /// <summary>
    /// Managers returned by ServerMgr, DBaseMgr and PolicyMgr, and the result object of Result; no
    /// member of them is used. No GUIDs in the code.
    /// </summary>
    public interface IDataServer
    {
    }

    public interface IDBase
    {
    }

    public interface IPolicy
    {
    }

    public interface IIOResult
    {
    }

    /// <summary>
    /// Coclass interface listed by ClientCtrlClass; the code uses no member of it and gives no GUID.
    /// </summary>
    public interface ClientCtrl
    {
    }

    /// <summary>
    /// Source interface of ClientCtrlClass (its ComSourceInterfaces), implemented by
    /// _IClientCtrlEvents_SinkHelper: the control calls these on each sink it is advised. No GUID
    /// and no DispIds in the code.
    /// </summary>
    public interface _IClientCtrlEvents
    {
        bool CloseRequest();
        void Disconnected();
        void ItemChanged(string item, object value);
        void ProviderAdvise(string szItem, bool bEnabled);
        bool ProviderRead(string szItem, ref object pValue, ref int pExpiration);
        bool ProviderWrite(string szItem, ref object pValue, ref int pExpiration);
    }

    /// <summary>
    /// Source interface of the server browser, implemented by _IServerBrowserEvents_SinkHelper. No
    /// GUID and no DispIds in the code.
    /// </summary>
    public interface _IServerBrowserEvents
    {
        void DblClick();
        void HostChanged(string host);
        void ProgIDChanged(string progID);
    }

    /// <summary>
    /// Source interface of the item browser, implemented by _IItemBrowserEvents_SinkHelper. No GUID
    /// and no DispIds in the code.
    /// </summary>
    public interface _IItemBrowserEvents
    {
        void DblClick();
        void ItemChanged(string item);
    }

    public delegate void _IServerBrowserEvents_DblClickEventHandler();
    public delegate void _IServerBrowserEvents_HostChangedEventHandler(string host);
    public delegate void _IServerBrowserEvents_ProgIDChangedEventHandler(string progID);
    public delegate bool _IClientCtrlEvents_CloseRequestEventHandler();
    public delegate void _IClientCtrlEvents_DisconnectedEventHandler();
    public delegate void _IClientCtrlEvents_ItemChangedEventHandler(string item, object value);
    public delegate void _IClientCtrlEvents_ProviderAdviseEventHandler(string szItem, bool bEnabled);
    public delegate bool _IClientCtrlEvents_ProviderReadEventHandler(string szItem, out object pValue, out int pExpiration);
    public delegate bool _IClientCtrlEvents_ProviderWriteEventHandler(string szItem, ref object pValue, out int pExpiration);
    public delegate void _IItemBrowserEvents_DblClickEventHandler();
    public delegate void _IItemBrowserEvents_ItemChangedEventHandler(string item);

    /// <summary>
    /// The events of _IClientCtrlEvents as .NET events. ComEventInterface binds them to
    /// _IClientCtrlEvents_EventProvider, which the runtime creates over the COM object when a
    /// handler is first added to ClientCtrlClass. Managed only, so it has no GUID.
    /// </summary>
    [ComEventInterface(typeof(_IClientCtrlEvents), typeof(_IClientCtrlEvents_EventProvider)), ComVisible(false)]
    public interface _IClientCtrlEvents_Event
    {
        event _IClientCtrlEvents_ItemChangedEventHandler ItemChanged;
        event _IClientCtrlEvents_CloseRequestEventHandler CloseRequest;
        event _IClientCtrlEvents_DisconnectedEventHandler Disconnected;
        event _IClientCtrlEvents_ProviderReadEventHandler ProviderRead;
        event _IClientCtrlEvents_ProviderWriteEventHandler ProviderWrite;
        event _IClientCtrlEvents_ProviderAdviseEventHandler ProviderAdvise;
    }

    /// <summary>
    /// Interface AxOPCClientTools forwards to. No GUID in the code.
    /// </summary>
    public interface IOPCClientTools
    {
        string EncryptString(string clearText);
    }

    /// <summary>
    /// Interface AxMRUConnections forwards to: the list of recent connections. No GUID in the code.
    /// </summary>
    public interface IMRUConnections
    {
        IOPCConnectionInfo this[int index] { get; }
        int Count { get; }
        IEnumerator GetEnumerator();
        void Load();
        void Save();
        void Clear();
        void Add(string connName, string userName, string encPassword, string domain, int updateRate);
        void Remove(string connName);
        IOPCConnectionInfo Find(string connName);
    }

    /// <summary>
    /// One recent connection; no member of it is used. No GUID in the code.
    /// </summary>
    public interface IOPCConnectionInfo
    {
    }
}
