/*
 * Contract exposing an integer next key paired with a type name.
 */
namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IFentavexKey
    {
        int NextKey { get; }
        string TypeName { get; }
    }
}
