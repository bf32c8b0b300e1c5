using Ninject;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// The program's one Ninject kernel; every service lookup of the program goes through it.
    /// </summary>
    public static class ServiceLocator
    {
        private static readonly object fLock = new object();
        private static IKernel fKernel;

        /// <summary>
        /// The kernel; one reached before any setup takes the settings that every setup of the program gives.
        /// </summary>
        public static IKernel Singleton => fKernel ?? Setup(new NinjectSettings { LoadExtensions = false, UseReflectionBasedInjection = true });

        /// <summary>
        /// Builds the kernel with the given settings unless one exists; the application host resolves through it.
        /// </summary>
        internal static IKernel Setup(INinjectSettings settings)
        {
            lock (fLock)
            {
                if (fKernel != null)
                    return fKernel;
                var kernel = new StandardKernel(settings);
                App.ApplicationHost.Resolver = type => kernel.TryGet(type);
                return fKernel = kernel;
            }
        }

        public static T Get<T>() => Singleton.Get<T>();

        public static T Resolve<T>() => Singleton.Get<T>();

        public static T GetInstance<T>() => Singleton.Get<T>();

        /// <summary>
        /// Gives default(T) when nothing is bound for T.
        /// </summary>
        public static T GetService<T>() => Singleton.TryGet<T>();
    }
}
