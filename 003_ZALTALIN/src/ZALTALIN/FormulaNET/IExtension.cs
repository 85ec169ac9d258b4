/*
 * Extension contract for a formula engine, disposable. Paired Before and After hooks receive the
 * mutable parse or execution state, and the After hooks also take an int exception code.
 * QueryVariable reports a name's type and constness through out parameters, and
 * CreateExternVariable takes those same kinds of values along with read-only execution state.
 */
using System;
using System.Runtime.InteropServices;

namespace ZALTALIN.FormulaNET
{
    public interface IExtension : IDisposable
    {
        void BeforeParse(IParseState parseState);
        /// <summary>
        /// The result is marshaled as a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool QueryVariable(String varName, ConstIParseState parseState, out ValueType requiredType, out bool isConst);
        void AfterParse(int exceptionCode, IParseState parseState);

        void BeforeRun(IExecState execState);
        IVariable CreateExternVariable(String varName, ValueType requiredType, [MarshalAs(UnmanagedType.U1)] bool isConst, ConstIExecState execState);
        void AfterRun(int exceptionCode, IExecState execState);
    }
}
