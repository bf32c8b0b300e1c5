namespace Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration
{
    public interface IProductConfigurationAttributeLookUp : IProductConfigurationAttributeBase
    {
        System.Guid SelectedItemId { get; }
    }

    public interface IProductConfigurationAttributeSelect : IProductConfigurationAttributeBase
    {
    }
}
