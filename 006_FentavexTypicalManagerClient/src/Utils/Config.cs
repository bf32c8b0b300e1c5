namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// Display formats of the client's editors.
    /// </summary>
    public static class Config
    {
        /// <summary>
        /// Date and time shown in grid cells: the user's culture, short form.
        /// </summary>
        public const string MaterialDateTimeFormat = "g";
    }
}
