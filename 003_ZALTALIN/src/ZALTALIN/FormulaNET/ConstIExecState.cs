/*
 * Read-only view of execution state, exposing external and global variable lists.
 */
namespace ZALTALIN.FormulaNET
{
    public interface ConstIExecState
    {
        IVariableList GetExternalVariables();
        IVariableList GetGlobalVariables();
    }
}
