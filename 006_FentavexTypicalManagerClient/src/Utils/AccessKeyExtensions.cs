namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// A caption without its access-key markers ("&amp;Name" gives "Name"), as imported column headers are compared.
    /// </summary>
    internal static class AccessKeyExtensions
    {
        public static string ClearAccessKey(this string caption) => caption?.Replace("&", string.Empty);
    }
}
