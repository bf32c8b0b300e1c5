using Ninject.Modules;

namespace Fentavex.TypicalManager.Common.UI
{
    /// <summary>
    /// The shared UI's services; none of its helpers is built yet, so it binds nothing so far.
    /// </summary>
    public class DependencyModuleCommonUi : NinjectModule
    {
        public override void Load()
        {
        }
    }
}
