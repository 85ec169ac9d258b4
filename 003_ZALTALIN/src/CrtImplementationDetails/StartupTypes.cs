using System;

namespace CrtImplementationDetails
{
    internal enum Progress { NotStarted }

    // Native 4-byte slot that holds the GCHandle of the current load-stage message.
    internal struct LanguageSupport { }

    internal struct ThisModule { }

    /// <summary>
    /// Runs the registered handlers, last registered first, when the domain unloads or the
    /// process exits.
    /// </summary>
    internal class ModuleUninitializer
    {
        internal static ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();
        private EventHandler handlers;

        private ModuleUninitializer()
        {
            AppDomain.CurrentDomain.DomainUnload += OnUnload;
            AppDomain.CurrentDomain.ProcessExit += OnUnload;
        }

        internal void AddHandler(EventHandler handler)
        {
            lock (this) { handlers = handler + handlers; }
        }

        private void OnUnload(object sender, EventArgs e)
        {
            EventHandler h;
            lock (this) { h = handlers; handlers = null; }
            h?.Invoke(sender, e);
        }
    }
}
