/*
 * Checks the event provider that the runtime builds for _IClientCtrlEvents_Event against a test
 * connection point. Adding the first handler for an event advises a sink, and removing the last
 * handler unadvises it. Raise then calls every advised sink, in the order they were advised, and
 * collects what each returns, which shows how sinks answer events they have no handler for.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using OPC4ZALTALIN;
using Xunit;

// Test-only stand-in for the control's connection-point side: one connection point for
// _IClientCtrlEvents that keeps the sinks it is advised and raises an event by calling it on each.
class ClientCtrlConnectionPoints : IConnectionPointContainer, IConnectionPoint
{
    /// <summary>
    /// Pairs each advised sink with its cookie, in the order they were advised; Unadvise removes
    /// entries by cookie.
    /// </summary>
    public readonly List<KeyValuePair<int, _IClientCtrlEvents>> Sinks = new List<KeyValuePair<int, _IClientCtrlEvents>>();
    int lastCookie;

    public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
    {
        // Only the GUID of _IClientCtrlEvents is served; any other interface fails as having no
        // connection.
        if (riid != typeof(_IClientCtrlEvents).GUID)
            throw new COMException("CONNECT_E_NOCONNECTION", unchecked((int)0x80040200));
        ppCP = this;
    }

    public void Advise(object pUnkSink, out int pdwCookie)
    {
        // Cookies start at 1 and count up, so no sink ever gets 0.
        pdwCookie = ++lastCookie;
        Sinks.Add(new KeyValuePair<int, _IClientCtrlEvents>(pdwCookie, (_IClientCtrlEvents)pUnkSink));
    }

    public void Unadvise(int dwCookie)
    {
        // A cookie that matches no sink is reported as no connection instead of being ignored.
        if (Sinks.RemoveAll(s => s.Key == dwCookie) == 0)
            throw new COMException("CONNECT_E_NOCONNECTION", unchecked((int)0x80040200));
    }

    /// <summary>
    /// Calls the given method on every sink and returns the results in advise order; with no sinks
    /// it returns an empty list.
    /// </summary>
    public List<T> Raise<T>(Func<_IClientCtrlEvents, T> call) => Sinks.Select(s => call(s.Value)).ToList();

    public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) => throw new NotSupportedException();
    public void GetConnectionInterface(out Guid pIID) => pIID = typeof(_IClientCtrlEvents).GUID;
    public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) => ppCPC = this;
    public void EnumConnections(out IEnumConnections ppEnum) => throw new NotSupportedException();
}

public class ClientCtrlEventsTests
{
    readonly ClientCtrlConnectionPoints control = new ClientCtrlConnectionPoints();
    readonly _IClientCtrlEvents_Event events;

    // As the runtime does for ClientCtrlClass: create the provider named by ComEventInterface over
    // the COM object.
    public ClientCtrlEventsTests()
    {
        var binding = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(_IClientCtrlEvents_Event), typeof(ComEventInterfaceAttribute));
        // The provider type comes from the ComEventInterface attribute, and its constructor takes
        // the connection-point container, here the fake control.
        events = (_IClientCtrlEvents_Event)Activator.CreateInstance(binding.EventProvider, control);
    }

    [Fact]
    public void ItemChangedReachesTheHandlerUntilItIsRemoved()
    {
        var got = new List<string>();
        _IClientCtrlEvents_ItemChangedEventHandler handler = (item, value) => got.Add(item + "=" + value);
        events.ItemChanged += handler;
        control.Raise(s => { s.ItemChanged("Tank.Level", 42.5); return 0; });
        events.ItemChanged -= handler;
        control.Raise(s => { s.ItemChanged("Tank.Level", 7); return 0; });

        Assert.Equal(new[] { "Tank.Level=42.5" }, got);
        // Removing the only handler unadvised its sink, which is why the second raise reached
        // nobody.
        Assert.Empty(control.Sinks);
    }

    [Fact]
    public void HandlersAnswerTheControlAndOtherSinksAnswerFalse()
    {
        events.ProviderRead += (string item, out object value, out int expiration) => { value = item + "?"; expiration = 500; return true; };
        events.ItemChanged += (item, value) => { };
        events.CloseRequest += () => true;

        // The three handlers advised three sinks, in the order the handlers were added. Only the
        // first sink, which serves ProviderRead, fills the ref values and returns true. The other
        // two leave "old" and -1 as they were and return false. Likewise only the third sink
        // returns true for CloseRequest.
        var reads = control.Raise(s => { object v = "old"; int e = -1; return Tuple.Create(s.ProviderRead("Pump.Speed", ref v, ref e), v, e); });
        Assert.Equal(new[] { Tuple.Create(true, (object)"Pump.Speed?", 500), Tuple.Create(false, (object)"old", -1), Tuple.Create(false, (object)"old", -1) }, reads);
        Assert.Equal(new[] { false, false, true }, control.Raise(s => s.CloseRequest()));
    }
}
