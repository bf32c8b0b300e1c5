namespace Fentavex.TypicalManager.Client.UserControls
{
    /// <summary>
    /// The user controls' access to the program's services.
    /// </summary>
    internal sealed class Context
    {
        public static Context Instance { get; } = new Context();

        public T GetType<T>() => ServiceLocator.Get<T>();
    }
}
