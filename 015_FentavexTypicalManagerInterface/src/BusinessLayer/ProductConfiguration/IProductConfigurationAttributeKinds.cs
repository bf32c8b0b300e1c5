namespace Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration
{
    public interface IProductConfigurationAttributeLookUp : IProductConfigurationAttributeBase
    {
    }

    public interface IProductConfigurationAttributeSelect : IProductConfigurationAttributeBase
    {
    }
}
