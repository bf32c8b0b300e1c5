using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Utils.Enums;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// A new or copied attribute, or one not in use, may change its type; of an attribute in use only a take-over
    /// may change, since its value is taken over and not stored.
    /// </summary>
    internal sealed class AttributeTypeService : IAttributeTypeService
    {
        public bool AttributeTypeCanBeChanged(IAttributeTakeOverLibrary attribute, AttributeMutation mutation)
            => CanChangeSubtype(attribute, mutation);

        public bool CanChangeSubtype(IAttributeBase attribute, AttributeMutation mutation)
            => mutation == AttributeMutation.New || mutation == AttributeMutation.Copy || !attribute.InUse
               || attribute is IAttributeTakeOverLibrary;
    }
}
