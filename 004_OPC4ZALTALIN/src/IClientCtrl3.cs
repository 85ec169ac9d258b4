using System;
using System.Runtime.InteropServices;

namespace OPC4ZALTALIN
{
    /// <summary>
    /// Interface wrapper for interface IClientCtrl3
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("5E20AEC9-92FF-484C-B63D-8F30C739939D")]
    public interface IClientCtrl3 : IClientCtrl2
    {
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.ServerBrowser
        /// </summary>
        /// <param name="Caption">[in] System.String</param>
        /// <param name="hWndParent">[in] System.Int32</param>
        /// <returns>System.Boolean</returns>
        [DispId(1)]
        bool ServerBrowser([In, MarshalAs(UnmanagedType.BStr)] string Caption = "Browse for OPC server", [In] int hWndParent = 0);
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.Open
        /// </summary>
        /// <param name="Host">[in] System.String</param>
        /// <param name="ProgID">[in] System.String</param>
        /// <param name="UpdateRate">[in] System.Int32</param>
        [DispId(6)]
        void Open([In, MarshalAs(UnmanagedType.BStr)] string Host = "", [In, MarshalAs(UnmanagedType.BStr)] string ProgID = "", [In] int UpdateRate = -1);
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.Close
        /// </summary>
        /// <param name="bForce">[in] System.Boolean</param>
        [DispId(7)]
        void Close([In] bool bForce = false);
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.Read
        /// </summary>
        /// <param name="Item">[in] System.String</param>
        /// <param name="vtRequested">[in] OPC4ZALTALIN.VARIANTTYPE</param>
        /// <returns>System.Object</returns>
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Read([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.Write
        /// </summary>
        /// <param name="Item">[in] System.String</param>
        /// <param name="Value">[in] System.Object</param>
        [DispId(11)]
        void Write([In, MarshalAs(UnmanagedType.BStr)] string Item, [In, MarshalAs(UnmanagedType.Struct)] object Value);
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.ReadEx
        /// </summary>
        /// <param name="Item">[in] System.String</param>
        /// <param name="vtRequested">[in] OPC4ZALTALIN.VARIANTTYPE</param>
        /// <param name="TimeStamp">[out] System.DateTime</param>
        /// <param name="Quality">[out] System.Int32</param>
        /// <returns>System.Object</returns>
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object ReadEx([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] VARIANTTYPE vtRequested, out DateTime TimeStamp, out int Quality);
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.AddItem
        /// </summary>
        /// <param name="Item">[in] System.String</param>
        /// <param name="vtRequested">[in] OPC4ZALTALIN.VARIANTTYPE</param>
        /// <returns>System.Int32</returns>
        [DispId(13)]
        [return: ComAliasName("stdole.OLE_HANDLE")]
        int AddItem([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.SetCache
        /// </summary>
        /// <param name="Item">[in] System.String</param>
        /// <param name="bRead">[in] System.Boolean</param>
        /// <param name="bWrite">[in] System.Boolean</param>
        /// <param name="vtRequested">[in] OPC4ZALTALIN.VARIANTTYPE</param>
        [DispId(14)]
        void SetCache([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] bool bRead, [In] bool bWrite, [In] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.ReadCache
        /// </summary>
        [DispId(15)]
        void ReadCache();
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.WriteCache
        /// </summary>
        [DispId(16)]
        void WriteCache();
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.GetHandle
        /// </summary>
        /// <param name="Item">[in] System.String</param>
        /// <param name="vtRequested">[in] OPC4ZALTALIN.VARIANTTYPE</param>
        /// <returns>System.Int32</returns>
        [DispId(17)]
        [return: ComAliasName("stdole.OLE_HANDLE")]
        int GetHandle([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.SetClientName
        /// </summary>
        /// <param name="Name">[in] System.String</param>
        [DispId(18)]
        void SetClientName([In, MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.StartNotify
        /// </summary>
        /// <param name="Item">[in] System.String</param>
        [DispId(19)]
        void StartNotify([In, MarshalAs(UnmanagedType.BStr)] string Item);
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.StopNotify
        /// </summary>
        /// <param name="Item">[in] System.String</param>
        [DispId(20)]
        void StopNotify([In, MarshalAs(UnmanagedType.BStr)] string Item);
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.BrowseItems
        /// </summary>
        /// <param name="Pattern">[in] System.String</param>
        /// <param name="Type">[in] OPC4ZALTALIN.VARIANTTYPE</param>
        /// <returns>System.Object</returns>
        [DispId(21)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object BrowseItems([In, MarshalAs(UnmanagedType.BStr)] string Pattern = "*", [In] VARIANTTYPE Type = VARIANTTYPE.vtEMPTY);
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.BrowseFolders
        /// </summary>
        /// <param name="Pattern">[in] System.String</param>
        /// <returns>System.Object</returns>
        [DispId(22)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object BrowseFolders([In, MarshalAs(UnmanagedType.BStr)] string Pattern = "*");
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.BrowseRoot
        /// </summary>
        [DispId(23)]
        void BrowseRoot();
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.BrowseUp
        /// </summary>
        [DispId(24)]
        void BrowseUp();
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.BrowseDown
        /// </summary>
        /// <param name="Folder">[in] System.String</param>
        [DispId(25)]
        void BrowseDown([In, MarshalAs(UnmanagedType.BStr)] string Folder);
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.BrowseItemPath
        /// </summary>
        /// <param name="Item">[in] System.String</param>
        /// <returns>System.String</returns>
        [DispId(26)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string BrowseItemPath([In, MarshalAs(UnmanagedType.BStr)] string Item);
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.GetDataType
        /// </summary>
        /// <param name="Item">[in] System.String</param>
        /// <returns>OPC4ZALTALIN.VARIANTTYPE</returns>
        [DispId(27)]
        VARIANTTYPE GetDataType([In, MarshalAs(UnmanagedType.BStr)] string Item);
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.StartProvider
        /// </summary>
        /// <param name="szPattern">[in] System.String</param>
        /// <param name="vtType">[in] OPC4ZALTALIN.VARIANTTYPE</param>
        [DispId(29)]
        void StartProvider([In, MarshalAs(UnmanagedType.BStr)] string szPattern = "*", [In] VARIANTTYPE vtType = VARIANTTYPE.vtEMPTY);
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.StopProvider
        /// </summary>
        [DispId(30)]
        void StopProvider();
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.ItemBrowser
        /// </summary>
        /// <param name="Caption">[in] System.String</param>
        /// <param name="hWndParent">[in] System.Int32</param>
        /// <returns>System.String</returns>
        [DispId(32)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ItemBrowser([In, MarshalAs(UnmanagedType.BStr)] string Caption = "Item browser", [In] int hWndParent = 0);
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.GetErrorMessage
        /// </summary>
        /// <param name="Number">[in] System.Int32</param>
        /// <returns>System.String</returns>
        [DispId(33)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetErrorMessage([In] int Number);
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.WriteHandle
        /// </summary>
        /// <param name="Item">[in] System.Int32</param>
        /// <param name="Value">[in] System.Object</param>
        [DispId(37)]
        void WriteHandle([In, ComAliasName("stdole.OLE_HANDLE")] int Item, [In, MarshalAs(UnmanagedType.Struct)] object Value);
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.ReadHandle
        /// </summary>
        /// <param name="Item">[in] System.Int32</param>
        /// <param name="vtRequested">[in] OPC4ZALTALIN.VARIANTTYPE</param>
        /// <returns>System.Object</returns>
        [DispId(38)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object ReadHandle([In, ComAliasName("stdole.OLE_HANDLE")] int Item, [In] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.ReadHandleEx
        /// </summary>
        /// <param name="Item">[in] System.Int32</param>
        /// <param name="vtRequested">[in] OPC4ZALTALIN.VARIANTTYPE</param>
        /// <param name="TimeStamp">[out] System.DateTime</param>
        /// <param name="Quality">[out] System.Int32</param>
        /// <returns>System.Object</returns>
        [DispId(40)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object ReadHandleEx([In, ComAliasName("stdole.OLE_HANDLE")] int Item, [In] VARIANTTYPE vtRequested, out DateTime TimeStamp, out int Quality);
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.GetItemProperty
        /// </summary>
        /// <param name="Item">[in] System.String</param>
        /// <param name="PropertyID">[in] System.Int32</param>
        /// <returns>System.Object</returns>
        [DispId(41)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetItemProperty([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] int PropertyID);
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.ReadCacheEx
        /// </summary>
        /// <param name="GroupSize">[in] System.Int32</param>
        /// <param name="Delay">[in] System.Int32</param>
        [DispId(42)]
        void ReadCacheEx([In] int GroupSize, [In] int Delay);
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.WriteCacheEx
        /// </summary>
        /// <param name="GroupSize">[in] System.Int32</param>
        /// <param name="Delay">[in] System.Int32</param>
        [DispId(43)]
        void WriteCacheEx([In] int GroupSize, [In] int Delay);
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.SetGroupNames
        /// </summary>
        /// <param name="IOGroupName">[in] System.String</param>
        /// <param name="NotifyGroupName">[in] System.String</param>
        [DispId(44)]
        void SetGroupNames([In, MarshalAs(UnmanagedType.BStr)] string IOGroupName, [In, MarshalAs(UnmanagedType.BStr)] string NotifyGroupName);
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.GetHandles
        /// </summary>
        /// <param name="Items">[in] System.Array</param>
        /// <param name="vtRequested">[in] System.Array</param>
        /// <param name="Handles">[out] System.Array</param>
        /// <param name="Errors">[out] System.Array</param>
        [DispId(45)]
        void GetHandles([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] ref string[] Items, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)] ref int[] vtRequested, [Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)] out int[] Handles, [Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)] out int[] Errors);
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.WriteVQ
        /// </summary>
        /// <param name="Item">[in] System.String</param>
        /// <param name="Value">[in] System.Object</param>
        /// <param name="Quality">[in] System.Int32</param>
        [DispId(48)]
        void WriteVQ([In, MarshalAs(UnmanagedType.BStr)] string Item, [In, MarshalAs(UnmanagedType.Struct)] object Value, [In] int Quality);
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.WriteHandleVQ
        /// </summary>
        /// <param name="Item">[in] System.Int32</param>
        /// <param name="Value">[in] System.Object</param>
        /// <param name="Quality">[in] System.Int32</param>
        [DispId(49)]
        void WriteHandleVQ([In, ComAliasName("stdole.OLE_HANDLE")] int Item, [In, MarshalAs(UnmanagedType.Struct)] object Value, [In] int Quality);
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.WriteCacheVQ
        /// </summary>
        /// <param name="GroupSize">[in] System.Int32</param>
        /// <param name="Delay">[in] System.Int32</param>
        [DispId(50)]
        void WriteCacheVQ([In] int GroupSize, [In] int Delay);
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.SetWriteCache
        /// </summary>
        /// <param name="Item">[in] System.String</param>
        /// <param name="bWrite">[in] System.Boolean</param>
        /// <param name="vtRequested">[in] OPC4ZALTALIN.VARIANTTYPE</param>
        [DispId(51)]
        void SetWriteCache([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] bool bWrite, [In] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.SetReadCache
        /// </summary>
        /// <param name="Item">[in] System.String</param>
        /// <param name="bRead">[in] System.Boolean</param>
        /// <param name="vtRequested">[in] OPC4ZALTALIN.VARIANTTYPE</param>
        [DispId(52)]
        void SetReadCache([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] bool bRead, [In] VARIANTTYPE vtRequested = VARIANTTYPE.vtEMPTY);
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.EncryptString
        /// </summary>
        /// <param name="ClearText">[in] System.String</param>
        /// <returns>System.String</returns>
        [DispId(54)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string EncryptString([In, MarshalAs(UnmanagedType.BStr)] string ClearText);
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.SetCredentials
        /// </summary>
        /// <param name="ClearDomain">[in] System.String</param>
        /// <param name="ClearUsername">[in] System.String</param>
        /// <param name="EncryptedPassword">[in] System.String</param>
        [DispId(55)]
        void SetCredentials([In, MarshalAs(UnmanagedType.BStr)] string ClearDomain, [In, MarshalAs(UnmanagedType.BStr)] string ClearUsername, [In, MarshalAs(UnmanagedType.BStr)] string EncryptedPassword);
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.GetCLSID
        /// </summary>
        /// <param name="ProgID">[in] System.String</param>
        /// <param name="Host">[in] System.String</param>
        /// <param name="ClassID">[out] System.String</param>
        [DispId(56)]
        void GetCLSID([In, MarshalAs(UnmanagedType.BStr)] string ProgID, [In, MarshalAs(UnmanagedType.BStr)] string Host, [Out, MarshalAs(UnmanagedType.BStr)] out string ClassID);
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.ReadManyEx
        /// </summary>
        /// <param name="Items">[in] System.Array</param>
        /// <param name="vtRequested">[in] System.Array</param>
        /// <param name="PartsRequested">[in] System.Int32</param>
        /// <param name="TimeStamps">[out] System.Array</param>
        /// <param name="Qualities">[out] System.Array</param>
        /// <param name="Values">[out] System.Array</param>
        /// <param name="Handles">[out] System.Array</param>
        /// <param name="Errors">[out] System.Array</param>
        [DispId(59)]
        void ReadManyEx([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] ref string[] Items, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)] ref int[] vtRequested, [In] int PartsRequested, [Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_DATE)] out DateTime[] TimeStamps, [Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)] out int[] Qualities, [Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_VARIANT)] out object[] Values, [Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)] out int[] Handles, [Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)] out int[] Errors);
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.TraceMsg
        /// </summary>
        /// <param name="pText">[in] System.String</param>
        /// <param name="flags">[in] System.Int32</param>
        [DispId(60)]
        void TraceMsg([In, MarshalAs(UnmanagedType.BStr)] string pText, [In] int flags);
        /// <summary>
        /// Interface wrapper method for OPC4ZALTALINCtrl.IClientCtrl3.GetCache
        /// </summary>
        /// <param name="Item">[in] System.Int32</param>
        /// <param name="pbRead">[out] System.Boolean</param>
        /// <param name="pbWrite">[out] System.Boolean</param>
        [DispId(61)]
        void GetCache([In, ComAliasName("stdole.OLE_HANDLE")] int Item, out bool pbRead, out bool pbWrite);
    }
}
