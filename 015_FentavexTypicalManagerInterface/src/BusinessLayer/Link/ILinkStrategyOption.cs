/*
 * Holds link options: register one, fetch one by type parameter, or clear them.
 */
namespace Fentavex.TypicalManager.Interface.BusinessLayer.Link
{
    public interface ILinkStrategyOption
    {
        void RegisterLinkOption(ILinkOption linkOption);
        T GetLinkOption<T>() where T : ILinkOption;
        void ClearLinkOption();
    }
}
