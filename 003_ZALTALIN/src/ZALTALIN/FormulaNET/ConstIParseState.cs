/*
 * Read-only query view of parse state: it looks up a variable by name into a caller-supplied
 * VariableInfo, counts variables per scope, reports nesting depth, and lists variables, constants
 * and functions.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ZALTALIN.FormulaNET
{
    public interface ConstIParseState
    {
        /// <summary>
        /// The result is marshaled as a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool FindVariable(String name, ref VariableInfo varInfo);
        int GetVariableCount(VariableScope scope);
        int GetScopeNestingLevel();
        IVariableList GetInnerVariables();
        IVariableList GetAllConstants();
        IVariableList GetGlobalVariables();
        IList<IFunctionInfo> GetAllFunctions();
    }
}
