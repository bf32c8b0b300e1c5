namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// Field names of the icon columns a grid fills itself.
    /// </summary>
    internal static class UnboundedColumnType
    {
        public const string Active = GridConstants.PreFixUnboundKey + "Active";
        public const string Used = GridConstants.PreFixUnboundKey + "Used";
    }
}
