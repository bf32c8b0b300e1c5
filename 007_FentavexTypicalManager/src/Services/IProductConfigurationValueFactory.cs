/*
 * Contract that creates a value holder for an attribute base and value within a product
 * configuration, and deletes such holders.
 */
namespace Fentavex.TypicalManager.Services
{
    internal interface IProductConfigurationValueFactory
    {
        IProductConfigurationHolder CreateValue(IInstanceProductConfiguration2 productConfiguration, Fentavex.TypicalManager.Interface.BusinessLayer.Attribute.IAttributeBase attributeBase, object value);
        void DeleteValue(IProductConfigurationHolder holder);
    }
}
