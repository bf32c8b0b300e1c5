namespace Fentavex.TypicalManager
{
    /// <summary>
    /// The language the screens work in, set anew when the application level changes.
    /// </summary>
    public interface IContextLanguage
    {
        void SetApplicationLevel();
    }
}
