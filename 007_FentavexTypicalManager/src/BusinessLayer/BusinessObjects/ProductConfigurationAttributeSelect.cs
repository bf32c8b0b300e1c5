/*
 * Holds a yes/no attribute of a product configuration as a bool in DataEntity.BoolValue, written
 * through Apply and read back through Value.
 */
using Fentavex.TypicalManager.Interface;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    internal class ProductConfigurationAttributeSelect : ProductConfigurationAttributeBase, IProductConfigurationAttributeSelect
    {
        public ProductConfigurationAttributeSelect(IAttributeSelect attribute, IProductConfigurationHolder productConfiguration)
            : base(attribute, productConfiguration)
        {
        }

        public override void Apply(object value)
        {
           // A null result from the converter is stored as false, so the stored flag is never
           // null.
           DataEntity.BoolValue = AppServices.BoolConverter.ToNullableBool(value).GetValueOrDefault();
        }

        public bool Value => DataEntity.BoolValue;
    }
}
