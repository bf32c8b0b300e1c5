/*
 * Finds the take-over value of an electrical-location attribute. It goes from the owning container
 * to its electricity-circuit owner and asks that circuit for the characteristics that match this
 * attribute. The result is always a string, and it is empty when there is no circuit owner or the
 * circuit returns null.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    internal sealed class InstanceAttributeTakeOverElectricalLocation : InstanceAttributeTakeOver<AttributeTakeOverElectricalLocation>,
        IAttributeTakeOverElectricalLocation
    {
        internal InstanceAttributeTakeOverElectricalLocation(AttributeTakeOverElectricalLocation definition, InstanceProduct instanceProduct) : base(
            definition, instanceProduct)
        {
        }

        protected override object GetOriginalTakeOverValue(IAttributeContainer owner)
        {
            ITemplateElectrical abstractElectricityCircuit = owner.GetElectricityCircuitOwner();
            string value;
            if (abstractElectricityCircuit == null)
            {
                value = null;
            }
            else
            {
                value = abstractElectricityCircuit.ElectricalLocationCharacteristics(this);
            }

            // A null from either branch becomes an empty string, so callers never receive null.
            if (value == null)
            {
                value = string.Empty;
            }

            return value;
        }
    }
}
