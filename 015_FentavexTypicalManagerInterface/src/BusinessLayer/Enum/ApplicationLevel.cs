namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
    /// <summary>
    /// The level at which a setting or action applies.
    /// </summary>
    public enum ApplicationLevel
    {
        Library,
        Project,
        SystemOptions,
        Manager
    }
}
