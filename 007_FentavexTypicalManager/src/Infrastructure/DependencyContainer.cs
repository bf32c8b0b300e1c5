using System;
using Ninject;
using Ninject.Modules;

namespace Fentavex.TypicalManager.Utils.IoC
{
    /// <summary>
    /// Loads dependency modules into the one kernel of <see cref="ServiceLocator"/>.
    /// </summary>
    public class DependencyContainer
    {
        public static DependencyContainer Instance { get; } = new DependencyContainer();

        public void SetupDependencies(bool loadExtensions, bool useReflectionBasedInjection)
        {
            ServiceLocator.Setup(new NinjectSettings { LoadExtensions = loadExtensions, UseReflectionBasedInjection = useReflectionBasedInjection });
        }

        /// <summary>
        /// A module whose name is already loaded is skipped, so a second setup does not bind twice.
        /// </summary>
        public void LoadSingleModule(object module)
        {
            var ninjectModule = module as INinjectModule ?? throw new ArgumentException(module?.GetType().FullName, nameof(module));
            var kernel = ServiceLocator.Singleton;
            if (!kernel.HasModule(ninjectModule.Name))
                kernel.Load(ninjectModule);
        }
    }
}
