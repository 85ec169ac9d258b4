/*
 * Public empty interfaces and enums. ValueType numbers its six members from Real = 0 to Tag = 5,
 * and ProgramMode numbers its three from Offline = 0.
 */
namespace ZALTALIN.FormulaNET
{
    public interface IParseState { }

    public interface IExecState { }

    public interface IVariableList { }

    public interface IVariable { }

    public interface IValue { }

    public interface IFunctionInfo { }

    public enum ValueType { Real, Integer, String, Vector, Signal, Tag }

    public enum VariableScope { }

    public enum ProgramMode { Offline, Online, Config }

    public struct VariableInfo { }
}
