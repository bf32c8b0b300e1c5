namespace Fentavex.TypicalManager.Utils.IoC
{
    /// <summary>
    /// One instance of <typeparamref name="T"/> per process, created on first use.
    /// </summary>
    public static class Singleton<T> where T : new()
    {
        private static T fInstance;

        public static T Instance => fInstance ??= new T();
    }
}
