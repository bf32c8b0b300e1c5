namespace Fentavex.TypicalManager
{
    /// <summary>
    /// The program's hidden strings; they are not decoded here, a message is its number as "[n]".
    /// </summary>
    internal static class ResourceStrings
    {
        public static string GetMessage(int number) => $"[{number}]";
    }

    /// <summary>
    /// Hidden strings by number; a string is its number as "[n]".
    /// </summary>
    internal static class ResourceLookup
    {
        public static string Get(int number) => ResourceStrings.GetMessage(number);
    }
}
