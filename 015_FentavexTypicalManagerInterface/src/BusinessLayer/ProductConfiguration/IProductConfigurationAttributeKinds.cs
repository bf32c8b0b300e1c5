namespace Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration
{
    public interface IProductConfigurationAttributeLookUp : IProductConfigurationAttributeBase
    {
        System.Guid LookUpListDefinitionId { get; }

        System.Guid SelectedItemId { get; }
    }

    public interface IProductConfigurationAttributeSelect : IProductConfigurationAttributeBase
    {
    }
}
