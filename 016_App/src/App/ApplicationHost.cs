using System;

namespace App
{
    /// <summary>
    /// Reaches the services of the program's one container; the program sets Resolver when it builds
    /// the container. Without it a service lookup gives null.
    /// </summary>
    public static class ApplicationHost
    {
        public static Func<Type, object> Resolver { get; set; }

        internal static T Resolve<T>() where T : class
        {
            return Resolver?.Invoke(typeof(T)) as T;
        }
    }

    /// <summary>
    /// Runs a start-up step.
    /// </summary>
    internal static class StartupStep
    {
        internal static void Run(Action action)
        {
            action();
        }
    }

    /// <summary>
    /// Argument check: a null argument throws ArgumentNullException naming it.
    /// </summary>
    internal static class ArgumentCheck
    {
        internal static void NotNull<T>(T argument, string name) where T : class
        {
            if (argument == null)
            {
                throw new ArgumentNullException(name);
            }
        }
    }
}
