namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// One lazily made instance of TClass (reached as Instance) that takes its parts from the program's one kernel.
    /// </summary>
    public abstract class ServiceLocatorOneNinjectModuleSingelton<TClass, TInterface> : Singleton<TClass, TInterface> where TClass : class, TInterface
    {
        protected static T GetInstance<T>() => ServiceLocator.GetInstance<T>();
    }
}
