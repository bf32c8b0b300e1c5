/*
 * Gets the product-structure take-over value. It finds the product structure base that owns the
 * container and lets it resolve the value for this attribute. No empty-string substitution happens
 * here, so whatever the owner returns is passed on as is.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    internal sealed class InstanceAttributeTakeOverProductStructure :
        InstanceAttributeTakeOver<AttributeTakeOverProductStructure>, IAttributeTakeOverProductStructure
    {
        internal InstanceAttributeTakeOverProductStructure(AttributeTakeOverProductStructure definition, InstanceProduct instanceProduct) : base(
            definition, instanceProduct)
        {
        }

        protected override object GetOriginalTakeOverValue(IAttributeContainer owner)
        {
            return owner.GetProductStructureBaseOwner()
                .GetOriginalTakeOverValue(this);
        }
    }
}
