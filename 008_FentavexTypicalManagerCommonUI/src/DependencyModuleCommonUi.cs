/*
 * Binds the two shared UI helper interfaces to their implementations. With no scope given,
 * Ninject's default transient scope creates a new helper on every resolution.
 */
using Ninject.Modules;

namespace Fentavex.TypicalManager.Common.UI
{
    /// <summary>
    /// The shared UI's services.
    /// </summary>
    public class DependencyModuleCommonUi : NinjectModule
    {
        public override void Load()
        {
            Bind<Interfaces.Helpers.IButtonExtenderHelper>().To<Helpers.ButtonExtenderHelper>();
            Bind<Interfaces.Helpers.IContextMenuHelper>().To<Helpers.ContextMenuHelper>();
        }
    }
}
