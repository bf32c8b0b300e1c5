namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    /// <summary>
    /// A product name with its translations.
    /// </summary>
    public interface IProductName : ITextItem
    {
    }
}
