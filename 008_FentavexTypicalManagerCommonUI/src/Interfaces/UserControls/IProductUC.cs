namespace Fentavex.TypicalManager.Common.UI.Interfaces.UserControls
{
    /// <summary>
    /// Contract for the product tree user control.
    /// </summary>
    public interface IProductUC : INewLevelTreeUC
    {
    }
}
