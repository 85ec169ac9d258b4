/*
 * Tests how a caller's ContextMenuStrip works once it is set as Chart.ContextMenu. It must become
 * the plot control's menu, and in pan mode it is held shut until a new press. Ctrl shortcuts sent
 * to the plot or to the TimeChart click the item whose ShortcutKeys match exactly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

public class MenuTests
{
    [Fact]
    public void CallersContextMenuReplacesTheChartsAndIsHeldAfterPanning()
    {
        using (var host = new ChartHost())
        using (var menu = new ContextMenuStrip())
        {
            host.AddCurve("T1", Color.Red, 5.0);
            menu.Items.Add("Properties");
            host.Chart.ContextMenu = menu;
            Assert.Same(menu, host.Plot.ContextMenuStrip);

            // In pan mode the menu does not open at the end of a right drag.
            host.Chart.EnableChartPanWithMouse(true);
            menu.Show(host.Plot, new Point(50, 50));
            // No press has come since pan mode was turned on, so Show leaves the menu closed.
            Assert.False(menu.Visible);

            // A new press clears the hold.
            var press = new MouseEventArgs(MouseButtons.Right, 1, host.Plot.Width / 2, host.Plot.Height / 2, 0);
            // The right press and release come at one point, so there is no drag, and the menu
            // opens again afterwards.
            ChartHost.Raise(host.Plot, "OnMouseDown", press);
            ChartHost.Raise(host.Plot, "OnMouseUp", press);
            menu.Show(host.Plot, new Point(50, 50));
            Assert.True(menu.Visible);
            // The open menu is closed before the host and the menu are disposed.
            menu.Close();
        }
    }

    [Fact]
    public void CtrlShortcutClicksTheMatchingMenuItem()
    {
        using (var host = new ChartHost())
        using (var menu = new ContextMenuStrip())
        {
            var clicked = new List<string>();
            foreach (var key in new[] { Keys.P, Keys.S })
            {
                var item = new ToolStripMenuItem(key.ToString()) { ShortcutKeys = Keys.Control | key };
                // Each click records the item's text, so the order of clicks can be checked.
                item.Click += (s, e) => clicked.Add(((ToolStripItem)s).Text);
                menu.Items.Add(item);
            }
            host.Chart.ContextMenu = menu;

            // Keys on the chart control, and keys that reach the TimeChart itself.
            ChartHost.Raise(host.Plot, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.S));
            ChartHost.Raise(host.Chart, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.P));
            // A key without Ctrl, with Alt as well, or for a letter with no item must click
            // nothing. Only S and P are recorded, in the order they were sent.
            ChartHost.Raise(host.Plot, "OnKeyDown", new KeyEventArgs(Keys.S));
            ChartHost.Raise(host.Plot, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Alt | Keys.S));
            ChartHost.Raise(host.Plot, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.X));

            Assert.Equal(new[] { "S", "P" }, clicked);
        }
    }
}
