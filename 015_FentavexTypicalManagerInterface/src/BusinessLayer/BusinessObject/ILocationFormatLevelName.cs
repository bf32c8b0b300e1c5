namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    /// <summary>
    /// The level attribute that names a document location level.
    /// </summary>
    public interface ILocationFormatLevelName : ILocationFormatLevelBase
    {
        string GetLocationLevelName(ISelectionTypicalDocument typical);
    }

    /// <summary>
    /// The level attribute that describes a document location level.
    /// </summary>
    public interface ILocationFormatLevelDescription : ILocationFormatLevelBase
    {
        string GetLocationLevelName(ISelectionTypicalDocument typical);
    }
}
