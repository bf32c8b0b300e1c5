/*
 * Gets the tag take-over value. It finds the tag that owns the container and asks it for the
 * characteristic extension that matches this attribute. When no tag owns the container, or the tag
 * returns null, the result is an empty string.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    internal sealed class InstanceAttributeTakeOverTag : InstanceAttributeTakeOver<AttributeTakeOverTag>,
        IAttributeTakeOverTag
    {
        internal InstanceAttributeTakeOverTag(AttributeTakeOverTag definition, InstanceProduct instanceProduct) : base(definition, instanceProduct)
        {
        }

        protected override object GetOriginalTakeOverValue(IAttributeContainer owner)
        {
            ITag tagBaseOwner = owner.GetTagOwner();
            string value;
            if (tagBaseOwner == null)
            {
                value = null;
            }
            else
            {
                // The tag receives this attribute itself, not just its definition id.
                value = tagBaseOwner.GetCharacteristicExtension(this);
            }

            if (value == null)
            {
                value = string.Empty;
            }

            return value;
        }
    }
}
