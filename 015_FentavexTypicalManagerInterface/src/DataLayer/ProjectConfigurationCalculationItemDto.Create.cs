using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Instances;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Interface.DataLayer
{
    public partial class ProjectConfigurationCalculationItemDto
    {
        /// <summary>
        /// The item of a selectable instance of a product: a module, an attribute (by its relation's value attribute
        /// when it has one) or a typical.
        /// </summary>
        public static ProjectConfigurationCalculationItemDto Create(ISelectableItemDto item, int sequenceNumber, int containingModuleSequenceNumber, IAttributeBase attributeRelation, eLogicalBit persisted)
        {
            var result = new ProjectConfigurationCalculationItemDto { InstanceProductId = item.InstanceProductGlobalId, IsSelected = item.IsSelected };
            var instance = item.SelectableInstance;
            if (instance is IInstanceModuleBase)
                result.ProductModuleId = instance.DefinitionGlobalId;
            else if (instance is IAttributeBase)
                result.ProductAttributeId = attributeRelation?.GetGlobalId() ?? instance.DefinitionGlobalId;
            else
                result.ModuleTypicalId = instance.DefinitionGlobalId;
            return result;
        }
    }
}
