/*
 * Checks that AxOPCClientTools and AxMRUConnections, created without any hosted control, throw
 * InvalidActiveXStateException from each member listed, including the indexer, Count and the
 * methods.
 */
using System;
using System.Windows.Forms;
using AxOPC4ZALTALIN;
using Xunit;

public class AxWrapperTests
{
    [Fact]
    public void MembersThrowWhileNoControlIsAttached()
    {
        var tools = new AxOPCClientTools();
        var mru = new AxMRUConnections();
        var calls = new Action[] {
            () => tools.EncryptString("secret"),
            () => { var x = mru[0]; }, () => { var x = mru.Count; }, () => mru.GetEnumerator(),
            mru.Load, mru.Save, mru.Clear, () => mru.Add("c", "u", "p", "d", 1000),
            () => mru.Remove("c"), () => mru.Find("c"),
        };
        foreach (var call in calls)
            Assert.Throws<AxHost.InvalidActiveXStateException>(call);
    }
}
