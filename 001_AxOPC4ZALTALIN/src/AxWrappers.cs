namespace AxOPC4ZALTALIN
{

    /// <summary>
    /// Event data for an item change, holding the item name and value given to the constructor;
    /// both fields are public, so a handler can read or reassign them after construction.
    /// </summary>
    public class _IClientCtrlEvents_ItemChangedEvent
    {

        public string item;

        public object value;

        /// <summary>Copy the given data to this instance.</summary>
        public _IClientCtrlEvents_ItemChangedEvent(string item, object value)
        {
            this.item = item;
            this.value = value;
        }
    }

    /// <summary>
    /// Event data for a close request that carries no values. Its handler delegate returns a bool,
    /// so the answer comes back through the return value rather than through fields here.
    /// </summary>
    public class _IClientCtrlEvents_CloseRequestEvent
    {

        /// <summary>Passthrough constructor.</summary>
        public _IClientCtrlEvents_CloseRequestEvent()
            : base()
        {
        }
    }

    /// <summary>
    /// The constructor sets only szItem, so pValue starts as null and pExpiration as 0. Both are
    /// public fields, and a handler can assign them for the code that raised the event to read
    /// back.
    /// </summary>
    public class _IClientCtrlEvents_ProviderReadEvent
    {

        public string szItem;

        public object pValue;

        public int pExpiration;

        /// <summary>Copy the given data to this instance.</summary>
        public _IClientCtrlEvents_ProviderReadEvent(string szItem)
        {
            this.szItem = szItem;
        }
    }

    /// <summary>
    /// szItem and pValue are copied from the constructor, while pExpiration starts at 0 until
    /// something assigns it.
    /// </summary>
    public class _IClientCtrlEvents_ProviderWriteEvent
    {

        public string szItem;

        public object pValue;

        public int pExpiration;

        /// <summary>Copy the given data to this instance.</summary>
        public _IClientCtrlEvents_ProviderWriteEvent(string szItem, object pValue)
        {
            this.szItem = szItem;
            this.pValue = pValue;
        }
    }

    /// <summary>
    /// Event data pairing an item name with a flag. Both come from the constructor and stay as
    /// given unless reassigned through the public fields.
    /// </summary>
    public class _IClientCtrlEvents_ProviderAdviseEvent
    {

        public string szItem;

        public bool bEnabled;

        /// <summary>Copy the given data to this instance.</summary>
        public _IClientCtrlEvents_ProviderAdviseEvent(string szItem, bool bEnabled)
        {
            this.szItem = szItem;
            this.bEnabled = bEnabled;
        }
    }

    /// <summary>
    /// The GUID in this attribute matches the string passed to the AxHost base constructor below,
    /// and AxHost uses it to create the hosted control. If one GUID changes, the other must change
    /// with it.
    /// </summary>
    [           System.Windows.Forms.AxHost.ClsidAttribute("{dbab071e-4110-4134-a138-b623c51012d6}")        ]
    [           System.ComponentModel.DesignTimeVisible(true)        ]
    public class AxOPCClientTools : System.Windows.Forms.AxHost
    {

        /// <summary>
        /// Typed interface to the hosted control. It stays null until AttachInterfaces succeeds,
        /// and every public member checks it before forwarding a call.
        /// </summary>
        private OPC4ZALTALIN.IOPCClientTools ocx;

        /// <summary>Passthrough constructor.</summary>
        public AxOPCClientTools() : 
                base("dbab071e-4110-4134-a138-b623c51012d6")
        {
        }


        /// <summary>
        /// Forwards clearText unchanged to the control and returns its result. No transformation
        /// happens on this side.
        /// </summary>
        public virtual string EncryptString(string clearText)
        {
            // A null ocx means the control is not yet created or the interface cast failed. The
            // call is then refused with InvalidActiveXStateException instead of a
            // NullReferenceException.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EncryptString", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.EncryptString(clearText);
        }

        /// <summary>
        /// AxHost calls this once the underlying control exists. It casts the object from GetOcx to
        /// the typed interface that every wrapper method uses.
        /// </summary>
        protected override void AttachInterfaces()
        {
            // Any exception from GetOcx or the cast is swallowed, which leaves ocx null. The
            // failure then appears later as InvalidActiveXStateException on the first member call,
            // not here.
            try
            {
                this.ocx = ((OPC4ZALTALIN.IOPCClientTools)(this.GetOcx()));
            }
            catch (System.Exception)
            {
            }
        }
    }

    public class _IItemBrowserEvents_ItemChangedEvent
    {

        public string item;

        /// <summary>Copy the given data to this instance.</summary>
        public _IItemBrowserEvents_ItemChangedEvent(string item)
        {
            this.item = item;
        }
    }

    public class _IServerBrowserEvents_ProgIDChangedEvent
    {

        public string progID;

        /// <summary>Copy the given data to this instance.</summary>
        public _IServerBrowserEvents_ProgIDChangedEvent(string progID)
        {
            this.progID = progID;
        }
    }

    /// <summary>
    /// DefaultProperty names "Item", which is the name C# gives the indexer below. Designers
    /// therefore treat the indexer as the default property.
    /// </summary>
    [           System.Windows.Forms.AxHost.ClsidAttribute("{a2bbcf20-6e64-404c-a12c-1078a8389c0a}")        ]
    [           System.ComponentModel.DesignTimeVisible(true)        ]
    [           System.ComponentModel.DefaultProperty("Item")        ]
    public class AxMRUConnections : System.Windows.Forms.AxHost, System.Collections.IEnumerable
    {

        /// <summary>
        /// Typed interface to the hosted collection control. It is null until AttachInterfaces
        /// assigns it, and each member below throws InvalidActiveXStateException while it is null.
        /// </summary>
        private OPC4ZALTALIN.IMRUConnections ocx;

        /// <summary>Passthrough constructor.</summary>
        public AxMRUConnections() : 
                base("a2bbcf20-6e64-404c-a12c-1078a8389c0a")
        {
        }

        /// <summary>
        /// DispId(0) marks the default member in COM. The attributes hide the indexer from designer
        /// serialization and the property grid, since it has no value without a live control.
        /// </summary>
        [           System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)        ]
        [           System.ComponentModel.Browsable(false)        ]
        [           System.Runtime.InteropServices.DispId(0)        ]
        public virtual OPC4ZALTALIN.IOPCConnectionInfo this[int index]
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Item", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The index is passed through with no range check here. The control alone decides
                // what an out-of-range index returns or throws.
                return this.ocx[index];
            }
        }

        [           System.Runtime.InteropServices.DispId(1)        ]
        [           System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)        ]
        public virtual int Count
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Count", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Count;
            }
        }

        /// <summary>
        /// Implementing IEnumerable lets callers use foreach over this wrapper. The enumerator
        /// comes straight from the control, so iteration follows whatever order the control keeps.
        /// </summary>
        public virtual System.Collections.IEnumerator GetEnumerator()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetEnumerator", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetEnumerator();
        }

        /// <summary>
        /// Load, Save and Clear each forward with no arguments and return nothing. Any result of
        /// these calls is visible only through Count, the indexer or Find afterwards.
        /// </summary>
        public virtual void Load()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Load", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Load();
        }

        public virtual void Save()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Save", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Save();
        }

        public virtual void Clear()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Clear", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Clear();
        }

        /// <summary>
        /// All five arguments go to the control unchanged, with no validation or encoding on this
        /// side.
        /// </summary>
        public virtual void Add(string connName, string userName, string encPassword, string domain, int updateRate)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Add", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Add(connName, userName, encPassword, domain, updateRate);
        }

        public virtual void Remove(string connName)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Remove", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Remove(connName);
        }

        /// <summary>
        /// Returns whatever the control's Find returns for connName. This wrapper does not check or
        /// replace the result.
        /// </summary>
        public virtual OPC4ZALTALIN.IOPCConnectionInfo Find(string connName)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Find", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Find(connName);
        }

        /// <summary>
        /// Same pattern as the other wrapper: the cast result is stored, or any exception is
        /// swallowed and ocx stays null.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = ((OPC4ZALTALIN.IMRUConnections)(this.GetOcx()));
            }
            catch (System.Exception)
            {
            }
        }
    }
}
namespace AxOPC4ZALTALIN
{

    /// <summary>
    /// This handler returns bool. If several handlers are attached to one multicast delegate,
    /// invoking it yields only the last handler's return value.
    /// </summary>
    public delegate bool _IClientCtrlEvents_CloseRequestEventHandler(System.Object sender, AxOPC4ZALTALIN._IClientCtrlEvents_CloseRequestEvent e);

    public delegate void _IClientCtrlEvents_ItemChangedEventHandler(System.Object sender, AxOPC4ZALTALIN._IClientCtrlEvents_ItemChangedEvent e);

    public delegate void _IClientCtrlEvents_ProviderAdviseEventHandler(System.Object sender, AxOPC4ZALTALIN._IClientCtrlEvents_ProviderAdviseEvent e);

    /// <summary>
    /// Returns bool like the close-request handler. The event object is a class, so assignments a
    /// handler makes to its pValue or pExpiration are visible to the code that raised it.
    /// </summary>
    public delegate bool _IClientCtrlEvents_ProviderReadEventHandler(System.Object sender, AxOPC4ZALTALIN._IClientCtrlEvents_ProviderReadEvent e);

    /// <summary>
    /// The same bool-return rule applies here: with several handlers attached, only the last
    /// handler's result reaches the caller.
    /// </summary>
    public delegate bool _IClientCtrlEvents_ProviderWriteEventHandler(System.Object sender, AxOPC4ZALTALIN._IClientCtrlEvents_ProviderWriteEvent e);

    public delegate void _IItemBrowserEvents_ItemChangedEventHandler(System.Object sender, AxOPC4ZALTALIN._IItemBrowserEvents_ItemChangedEvent e);

    public delegate void _IServerBrowserEvents_HostChangedEventHandler(System.Object sender, AxOPC4ZALTALIN._IServerBrowserEvents_HostChangedEvent e);

    public delegate void _IServerBrowserEvents_ProgIDChangedEventHandler(System.Object sender, AxOPC4ZALTALIN._IServerBrowserEvents_ProgIDChangedEvent e);
}
