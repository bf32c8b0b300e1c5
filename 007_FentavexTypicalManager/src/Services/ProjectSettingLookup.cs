namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Writes project values; its members come from TypicalServiceBase and IProjectValueWriter.
    /// </summary>
    internal sealed class ProjectSettingLookup : TypicalServiceBase, IProjectValueWriter
    {
    }
}
