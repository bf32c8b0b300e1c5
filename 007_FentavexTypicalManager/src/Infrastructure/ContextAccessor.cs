using System;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Ambient single instance of <typeparamref name="T"/>, made on first use through its private constructor.
    /// </summary>
    public abstract class ContextAccessor<T> where T : ContextAccessor<T>
    {
        private static readonly Lazy<T> fInstance = new Lazy<T>(() => (T)Activator.CreateInstance(typeof(T), true));

        public static T Instance => fInstance.Value;

        public static T Current => fInstance.Value;

        public static T Get => fInstance.Value;

        public static T ProviderHolder => fInstance.Value;
    }
}
