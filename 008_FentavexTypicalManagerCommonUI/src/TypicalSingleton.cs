using System;

namespace Fentavex.TypicalManager.Common.UI
{
    /// <summary>
    /// One lazily made instance of TClass, reached through its interface; TClass may keep its
    /// constructor private.
    /// </summary>
    public abstract class TypicalSingleton<TClass, TInterface> where TClass : class, TInterface
    {
        private static readonly Lazy<TClass> fInstance = new Lazy<TClass>(() => (TClass)Activator.CreateInstance(typeof(TClass), true));

        public static TInterface Instance => fInstance.Value;
    }
}
