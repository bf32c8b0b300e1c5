namespace Fentavex.TypicalManager.Common.UI.Interfaces.UserControls
{
    /// <summary>
    /// Contract for a tree list user control that creates and copies levels.
    /// </summary>
    public interface INewLevelTreeUC : IBaseDBTreeListUC
    {
    }
}
