using System;

namespace ZALTALIN.FormulaNET
{
    // The engine's parse and run states live in the native core (a host not rebuilt); these
    // wrappers are what the msclr handles own and dispose.
    internal class ParseStateWrapper : IDisposable
    {
        public virtual void Dispose() { }
    }

    internal class ConstParseStateWrapper : IDisposable
    {
        public virtual void Dispose() { }
    }

    internal class ExecStateWrapper : IDisposable
    {
        public virtual void Dispose() { }
    }

    internal class ConstExecStateWrapper : IDisposable
    {
        public virtual void Dispose() { }
    }
}
