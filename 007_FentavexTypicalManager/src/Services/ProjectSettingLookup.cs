namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Writes project values; its members come from TypicalServiceBase and IProjectValueWriter.
    /// </summary>
    internal sealed partial class ProjectSettingLookup : TypicalServiceBase, IProjectValueWriter
    {
    }
}
