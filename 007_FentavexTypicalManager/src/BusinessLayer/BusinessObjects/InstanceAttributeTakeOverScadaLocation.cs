/*
 * Produces the SCADA-location take-over value. It asks the software location that owns the given
 * container to resolve characteristics for this attribute. The lookup follows the same path as the
 * logical-location attribute, and a missing owner or a null result becomes an empty string.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    internal sealed class InstanceAttributeTakeOverScadaLocation : InstanceAttributeTakeOver<AttributeTakeOverScadaLocation>,
        IAttributeTakeOverScadaLocation
    {
        internal InstanceAttributeTakeOverScadaLocation(AttributeTakeOverScadaLocation definition, InstanceProduct instanceProduct) : base(definition,
            instanceProduct)
        {
        }

        protected override object GetOriginalTakeOverValue(IAttributeContainer owner)
        {
            ISoftwareLocation softwareLocation = owner.GetSoftwareLocationOwner();
            string value;
            if (softwareLocation == null)
            {
                value = null;
            }
            else
            {
                value = softwareLocation.LogicalLocationCharacteristics(this);
            }

            // The result is an empty string, not null, for containers that sit outside any
            // software location.
            if (value == null)
            {
                value = string.Empty;
            }

            return value;
        }
    }
}
