/*
 * Exposes an editable filter string, a readable form of it, and a flag saying whether editing is
 * allowed.
 */
namespace Fentavex.TypicalManager.Interface.BusinessLayer.Basic
{
    public interface IFilterable
    {
        string FilterString { get; set; }
        string UserFriendlyFilterString { get; }
        bool CanModifyFilterString { get; }
    }
}
