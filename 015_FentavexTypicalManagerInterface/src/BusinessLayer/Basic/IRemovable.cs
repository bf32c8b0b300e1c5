/*
 * Pairs a Remove action with a removal check that returns a string.
 */
namespace Fentavex.TypicalManager.Interface.BusinessLayer.Basic
{
    public interface IRemovable
    {
        void Remove();
        string ValidateRemove();
    }
}
