/*
 * Describes a function argument by name, description, type and by-reference flag, and a function
 * definition that evaluates an argument value array to one value.
 */
using System;
using System.Runtime.InteropServices;
using msclr;

namespace ZALTALIN.FormulaNET
{
    public interface IArgumentInfo
    {
        String Name { get; }
        String Description { get; }
        System.Type ArgType { get; }
        bool PassByReference { [return: MarshalAs(UnmanagedType.U1)] get; }
    }

    public interface IFunctionDef : IFunctionInfo
    {
        IValue Eval(IValue[] args);
    }
}
