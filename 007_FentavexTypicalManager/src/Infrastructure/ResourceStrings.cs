namespace Fentavex.TypicalManager
{
    /// <summary>
    /// The program's hidden strings; they are not decoded here, a message is its number as "[n]".
    /// </summary>
    internal static class ResourceStrings
    {
        public static string GetMessage(int number) => $"[{number}]";
    }
}
