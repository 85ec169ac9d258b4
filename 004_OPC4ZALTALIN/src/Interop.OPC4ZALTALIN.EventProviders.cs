/*
 * Turns .NET event subscriptions into COM connection-point advises for three source interfaces.
 * Each event's add accessor wraps its one delegate in a fresh sink helper and hands it to the
 * shared base, which advises it. The remove accessor gives the base a selector for that event's
 * delegate field, and the base finds, unadvises and drops the matching sink. All events of one
 * provider share the connection point and the sink list, and lock(this) guards both. A Remove
 * before any Add, or for a handler never added, returns with no effect.
 */
namespace OPC4ZALTALIN
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// What the three event providers share. On the first handler it finds the connection point of
    /// the source interface TSource through the COM object's IConnectionPointContainer. Each handler
    /// gets its own sink helper, advised at that point with the cookie kept in the sink's
    /// m_dwCookie. Removing a handler unadvises the sink that holds it, and the last removal lets
    /// the connection point go.
    /// </summary>
    internal abstract class EventProvider<TSource, TSink> where TSink : class
    {
        /// <summary>
        /// Weak, so the provider does not keep the COM object alive; if the object has been
        /// collected by the first Add, Target is null and that Add throws NullReferenceException.
        /// </summary>
        private readonly WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Null before the first Add and again after the last sink is removed; the list is non-null
        /// exactly when this is.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        private List<TSink> m_aEventSinkHelpers;

        protected EventProvider(object connectionPointContainer)
        {
            // The cast runs at construction, so an object without IConnectionPointContainer throws
            // InvalidCastException here rather than on the first Add.
            this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer, false);
        }

        /// <summary>
        /// The sink's m_dwCookie.
        /// </summary>
        protected abstract ref int Cookie(TSink sink);

        protected void Add(TSink sink)
        {
            lock (this) {
                if (this.m_ConnectionPoint == null) {
                    Guid riid = typeof(TSource).GUID;
                    ((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out this.m_ConnectionPoint);
                    this.m_aEventSinkHelpers = new List<TSink>();
                }
                // Advise writes the cookie straight into the sink's field through the ref that
                // Cookie returns, and Remove later passes the same cookie to Unadvise. If Advise
                // throws, the next line is skipped and the sink is not tracked.
                this.m_ConnectionPoint.Advise(sink, out this.Cookie(sink));
                this.m_aEventSinkHelpers.Add(sink);
            }
        }

        /// <summary>
        /// Unadvises the first sink whose delegate, as read by handlerOf, equals handler.
        /// </summary>
        protected void Remove(Func<TSink, Delegate> handlerOf, Delegate handler)
        {
            lock (this) {
                // The null check skips sinks made for other events, whose field for this event is
                // null: a sink made by CloseRequest's add holds no ItemChanged delegate. Find
                // takes the first match, so a handler added twice has two sinks and needs two
                // removes.
                TSink sink = this.m_aEventSinkHelpers?.Find(s => handlerOf(s) != null && handlerOf(s).Equals(handler));
                if (sink == null) {
                    return;
                }
                this.m_aEventSinkHelpers.Remove(sink);
                this.m_ConnectionPoint.Unadvise(this.Cookie(sink));
                if (this.m_aEventSinkHelpers.Count == 0) {
                    // ReleaseComObject throws ArgumentException for an object that is not a
                    // runtime callable wrapper, hence the check.
                    if (Marshal.IsComObject(this.m_ConnectionPoint)) {
                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    }
                    // Clearing both lets the next Add look the connection point up again.
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
        }
    }

    /// <summary>
    /// Event provider of _IClientCtrlEvents, named by _IClientCtrlEvents_Event's ComEventInterface.
    /// </summary>
    internal sealed class _IClientCtrlEvents_EventProvider : EventProvider<_IClientCtrlEvents, _IClientCtrlEvents_SinkHelper>, _IClientCtrlEvents_Event
    {
        public _IClientCtrlEvents_EventProvider(object connectionPointContainer) : base(connectionPointContainer)
        {
        }

        protected override ref int Cookie(_IClientCtrlEvents_SinkHelper sink) => ref sink.m_dwCookie;

        /// <summary>
        /// Each add advises a separate sink, even for a handler already added; that sink's other
        /// delegate fields stay null.
        /// </summary>
        public event _IClientCtrlEvents_ItemChangedEventHandler ItemChanged
        {
            add { this.Add(new _IClientCtrlEvents_SinkHelper { m_ItemChangedDelegate = value }); }
            // Delegate.Equals matches on target and method, so a delegate built again over the
            // same method and target still removes the sink.
            remove { this.Remove(s => s.m_ItemChangedDelegate, value); }
        }

        public event _IClientCtrlEvents_CloseRequestEventHandler CloseRequest
        {
            add { this.Add(new _IClientCtrlEvents_SinkHelper { m_CloseRequestDelegate = value }); }
            remove { this.Remove(s => s.m_CloseRequestDelegate, value); }
        }

        public event _IClientCtrlEvents_DisconnectedEventHandler Disconnected
        {
            add { this.Add(new _IClientCtrlEvents_SinkHelper { m_DisconnectedDelegate = value }); }
            remove { this.Remove(s => s.m_DisconnectedDelegate, value); }
        }

        public event _IClientCtrlEvents_ProviderReadEventHandler ProviderRead
        {
            add { this.Add(new _IClientCtrlEvents_SinkHelper { m_ProviderReadDelegate = value }); }
            remove { this.Remove(s => s.m_ProviderReadDelegate, value); }
        }

        public event _IClientCtrlEvents_ProviderWriteEventHandler ProviderWrite
        {
            add { this.Add(new _IClientCtrlEvents_SinkHelper { m_ProviderWriteDelegate = value }); }
            remove { this.Remove(s => s.m_ProviderWriteDelegate, value); }
        }

        public event _IClientCtrlEvents_ProviderAdviseEventHandler ProviderAdvise
        {
            add { this.Add(new _IClientCtrlEvents_SinkHelper { m_ProviderAdviseDelegate = value }); }
            remove { this.Remove(s => s.m_ProviderAdviseDelegate, value); }
        }
    }

    /// <summary>
    /// Event provider of _IServerBrowserEvents.
    /// </summary>
    internal sealed class _IServerBrowserEvents_EventProvider : EventProvider<_IServerBrowserEvents, _IServerBrowserEvents_SinkHelper>
    {
        public _IServerBrowserEvents_EventProvider(object connectionPointContainer) : base(connectionPointContainer)
        {
        }

        protected override ref int Cookie(_IServerBrowserEvents_SinkHelper sink) => ref sink.m_dwCookie;

        public event _IServerBrowserEvents_DblClickEventHandler DblClick
        {
            add { this.Add(new _IServerBrowserEvents_SinkHelper { m_DblClickDelegate = value }); }
            remove { this.Remove(s => s.m_DblClickDelegate, value); }
        }

        public event _IServerBrowserEvents_HostChangedEventHandler HostChanged
        {
            add { this.Add(new _IServerBrowserEvents_SinkHelper { m_HostChangedDelegate = value }); }
            remove { this.Remove(s => s.m_HostChangedDelegate, value); }
        }

        public event _IServerBrowserEvents_ProgIDChangedEventHandler ProgIDChanged
        {
            add { this.Add(new _IServerBrowserEvents_SinkHelper { m_ProgIDChangedDelegate = value }); }
            remove { this.Remove(s => s.m_ProgIDChangedDelegate, value); }
        }
    }

    /// <summary>
    /// Event provider of _IItemBrowserEvents.
    /// </summary>
    internal sealed class _IItemBrowserEvents_EventProvider : EventProvider<_IItemBrowserEvents, _IItemBrowserEvents_SinkHelper>
    {
        public _IItemBrowserEvents_EventProvider(object connectionPointContainer) : base(connectionPointContainer)
        {
        }

        /// <summary>
        /// Same ref-return shape as the other two providers, here over
        /// _IItemBrowserEvents_SinkHelper's m_dwCookie.
        /// </summary>
        protected override ref int Cookie(_IItemBrowserEvents_SinkHelper sink) => ref sink.m_dwCookie;

        public event _IItemBrowserEvents_DblClickEventHandler DblClick
        {
            add { this.Add(new _IItemBrowserEvents_SinkHelper { m_DblClickDelegate = value }); }
            remove { this.Remove(s => s.m_DblClickDelegate, value); }
        }

        public event _IItemBrowserEvents_ItemChangedEventHandler ItemChanged
        {
            add { this.Add(new _IItemBrowserEvents_SinkHelper { m_ItemChangedDelegate = value }); }
            remove { this.Remove(s => s.m_ItemChangedDelegate, value); }
        }
    }
}
