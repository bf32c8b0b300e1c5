namespace App
{
    /// <summary>
    /// Accessor of the program's hidden strings. They are not decoded here: each gives a placeholder
    /// made of its number, e.g. "[81271]".
    /// </summary>
    internal static class ResourceDecoder
    {
        internal static string Decode(int number)
        {
            return "[" + number + "]";
        }

        internal static string btu(int number)
        {
            return Decode(number);
        }
    }
}
