namespace TypicalManager.AddIn;

internal partial class ResourceLoader
{
    /// <summary>
    /// The strings stay hidden: each gives a placeholder made of its number.
    /// </summary>
    internal static string GetString(int number) => $"[{number}]";
}
