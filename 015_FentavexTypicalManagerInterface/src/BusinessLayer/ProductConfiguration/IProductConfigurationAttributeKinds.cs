/*
 * Two product-configuration attribute kinds: a look-up attribute exposing its list, its chosen
 * item and the ids of both, and a select kind that adds nothing to the base.
 */
namespace Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration
{
    public interface IProductConfigurationAttributeLookUp : IProductConfigurationAttributeBase
    {
        Attribute.IAttributeLookUpItemList LookUpList { get; }

        BusinessObject.ILookUpListItem SelectedItem { get; }
        System.Guid LookUpListDefinitionId { get; }

        System.Guid SelectedItemId { get; }
    }

    public interface IProductConfigurationAttributeSelect : IProductConfigurationAttributeBase
    {
    }
}
