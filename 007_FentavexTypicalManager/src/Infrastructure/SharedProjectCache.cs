using System;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// One shared <typeparamref name="TImplementation"/> per type pair, made on first use and seen through
    /// <typeparamref name="TInterface"/>.
    /// </summary>
    public abstract class SharedProjectCache<TImplementation, TInterface> where TImplementation : TInterface
    {
        private static readonly Lazy<TInterface> fInstance = new Lazy<TInterface>(() => (TInterface)Activator.CreateInstance(typeof(TImplementation), true));

        public static TInterface Instance => fInstance.Value;
    }
}
