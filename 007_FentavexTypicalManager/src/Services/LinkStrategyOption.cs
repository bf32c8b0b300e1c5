/*
 * Holds at most one link option. Registering replaces the previous option and clearing drops it.
 * GetLinkOption<T> returns the option only when it is a T, and default otherwise.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;

namespace Fentavex.TypicalManager.Services
{
public sealed class LinkStrategyOption : ILinkStrategyOption
    {
        private ILinkOption _option;

        public void RegisterLinkOption(ILinkOption linkOption) => _option = linkOption;

        public T GetLinkOption<T>() where T : ILinkOption => _option is T option ? option : default;

        public void ClearLinkOption() => _option = null;

    }
}
