/*
 * Produces the logical-location take-over value. It finds the software location that owns the
 * given container and asks it for the logical location characteristics of this attribute. A
 * missing owner and a null answer both end as an empty string, so the returned object is never
 * null.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    internal sealed class InstanceAttributeTakeOverLogicalLocation : InstanceAttributeTakeOver<AttributeTakeOverLogicalLocation>,
        IAttributeTakeOverLogicalLocation
    {
        internal InstanceAttributeTakeOverLogicalLocation(AttributeTakeOverLogicalLocation definition, InstanceProduct instanceProduct) : base(definition,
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

            // For example, a container with no software location owner returns an empty string
            // rather than null.
            if (value == null)
            {
                value = string.Empty;
            }

            return value;
        }
    }
}
