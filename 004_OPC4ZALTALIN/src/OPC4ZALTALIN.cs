namespace OPC4ZALTALIN
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Class _IServerBrowserEvents_SinkHelper. 
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IServerBrowserEvents_SinkHelper : _IServerBrowserEvents
    {
        /// <summary>
        /// Liste des événements.
        /// </summary>
        public _IServerBrowserEvents_DblClickEventHandler m_DblClickDelegate;
        public _IServerBrowserEvents_HostChangedEventHandler m_HostChangedDelegate;
        public _IServerBrowserEvents_ProgIDChangedEventHandler m_ProgIDChangedDelegate;
        /// <summary>
        /// Set to 0 by the constructor; nothing in this class reads or changes it afterwards.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// DblClick.
        /// </summary>
        public void DblClick()
        {
            // The null check turns an event raised with no subscriber into a no-op instead of a
            // NullReferenceException; the same pattern guards every forwarding method here.
            if (this.m_DblClickDelegate != null) {
                this.m_DblClickDelegate();
                return;
            }
        }

        /// <summary>
        /// HostChanged.
        /// </summary>
        public void HostChanged(string host)
        {
            if (this.m_HostChangedDelegate != null) {
                this.m_HostChangedDelegate(host);
                return;
            }
        }

        /// <summary>
        /// ProgIDChanged.
        /// </summary>
        public void ProgIDChanged(string progID)
        {
            if (this.m_ProgIDChangedDelegate != null) {
                this.m_ProgIDChangedDelegate(progID);
                return;
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can create the sink; every delegate starts
        /// unset.
        /// </summary>
        internal _IServerBrowserEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_HostChangedDelegate = null;
            this.m_ProgIDChangedDelegate = null;
            this.m_DblClickDelegate = null;
        }
    }

    /// <summary>
    /// Class _IClientCtrlEvents_SinkHelper. 
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IClientCtrlEvents_SinkHelper : _IClientCtrlEvents
    {
        /// <summary>
        /// Liste des événements.
        /// </summary>
        public _IClientCtrlEvents_CloseRequestEventHandler m_CloseRequestDelegate;
        public _IClientCtrlEvents_DisconnectedEventHandler m_DisconnectedDelegate;
        public _IClientCtrlEvents_ItemChangedEventHandler m_ItemChangedDelegate;
        public _IClientCtrlEvents_ProviderAdviseEventHandler m_ProviderAdviseDelegate;
        public _IClientCtrlEvents_ProviderReadEventHandler m_ProviderReadDelegate;
        public _IClientCtrlEvents_ProviderWriteEventHandler m_ProviderWriteDelegate;
        public int m_dwCookie;

        /// <summary>
        /// CloseRequest.
        /// </summary>
        public bool CloseRequest()
        {
            // With no handler attached this returns false without invoking anything; otherwise the
            // handler's result goes straight back to the COM caller.
            return ((this.m_CloseRequestDelegate != null) && this.m_CloseRequestDelegate());
        }

        /// <summary>
        /// Disconnected.
        /// </summary>
        public void Disconnected()
        {
            if (this.m_DisconnectedDelegate != null) {
                this.m_DisconnectedDelegate();
                return;
            }
        }

        /// <summary>
        /// ItemChanged.
        /// </summary>
        public void ItemChanged(string item, object value)
        {
            if (this.m_ItemChangedDelegate != null) {
                this.m_ItemChangedDelegate(item, value);
                return;
            }
        }

        /// <summary>
        /// ProviderAdvise.
        /// </summary>
        public void ProviderAdvise(string szItem, bool bEnabled)
        {
            if (this.m_ProviderAdviseDelegate != null) {
                this.m_ProviderAdviseDelegate(szItem, bEnabled);
                return;
            }
        }

        /// <summary>
        /// ProviderRead.
        /// </summary>
        public bool ProviderRead(string szItem, ref object pValue, ref int pExpiration)
        {
            // The COM side passes pValue and pExpiration by ref but the handler takes them as out,
            // so any handler must assign both. With no handler, pValue and pExpiration keep the
            // caller's values and false is returned.
            return ((this.m_ProviderReadDelegate != null) && this.m_ProviderReadDelegate(szItem, out pValue, out pExpiration));
        }

        /// <summary>
        /// ProviderWrite.
        /// </summary>
        public bool ProviderWrite(string szItem, ref object pValue, ref int pExpiration)
        {
            // pValue stays ref so the handler sees the value being written, while pExpiration is
            // out and must be set by the handler. With no handler, false is returned and nothing is
            // changed.
            return ((this.m_ProviderWriteDelegate != null) && this.m_ProviderWriteDelegate(szItem, ref pValue, out pExpiration));
        }

        internal _IClientCtrlEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ItemChangedDelegate = null;
            this.m_CloseRequestDelegate = null;
            this.m_DisconnectedDelegate = null;
            this.m_ProviderReadDelegate = null;
            this.m_ProviderWriteDelegate = null;
            this.m_ProviderAdviseDelegate = null;
        }
    }

    /// <summary>
    /// Class _IItemBrowserEvents_SinkHelper. 
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IItemBrowserEvents_SinkHelper : _IItemBrowserEvents
    {
        /// <summary>
        /// Liste des événements.
        /// </summary>
        public _IItemBrowserEvents_DblClickEventHandler m_DblClickDelegate;
        public _IItemBrowserEvents_ItemChangedEventHandler m_ItemChangedDelegate;
        public int m_dwCookie;

        /// <summary>
        /// DblClick.
        /// </summary>
        public void DblClick()
        {
            if (this.m_DblClickDelegate != null) {
                this.m_DblClickDelegate();
                return;
            }
        }

        /// <summary>
        /// ItemChanged.
        /// </summary>
        public void ItemChanged(string item)
        {
            if (this.m_ItemChangedDelegate != null) {
                this.m_ItemChangedDelegate(item);
                return;
            }
        }

        internal _IItemBrowserEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ItemChangedDelegate = null;
            this.m_DblClickDelegate = null;
        }
    }

    /// <summary>
    /// Each right is a single bit, so rights can be OR-ed together, e.g. READ | WRITE = 3; NONE = 0
    /// means no bit is set.
    /// </summary>
    public enum ACCESS_RIGHTS
    {
        ACCESS_DELETE = 8,
        ACCESS_INSERT = 4,
        ACCESS_NONE = 0,
        ACCESS_READ = 1,
        ACCESS_WRITE = 2
    }

    /// <summary>
    /// These values cross the COM boundary as plain integers, so renumbering a member changes what
    /// the other side receives.
    /// </summary>
    public enum CONNECTION_TYPE
    {
        TYPE_COM = 3,
        TYPE_DELEGATOR = 4,
        TYPE_OPC = 1,
        TYPE_TCPIP = 2,
        TYPE_UNKNOWN = 0
    }

    public enum CONVERSION_ENUM
    {
        CVE_DESTINATION = 1,
        CVE_NONE = 0,
        CVE_SOURCE = 2
    }
}
