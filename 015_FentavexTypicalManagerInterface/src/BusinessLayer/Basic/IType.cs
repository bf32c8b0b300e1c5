/*
 * Gives an object a type identifier string and a display form of that type.
 */
namespace Fentavex.TypicalManager.Interface.BusinessLayer.Basic
{
    public interface IType
    {
        string TypeDisp{ get; }

        string TypeId { get; }
    }
}
