using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Utils.Enums;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// Decides whether the type or the subtype of an attribute may change in a given situation
    /// (edit, or within an attribute in use).
    /// </summary>
    public interface IAttributeTypeService
    {
        bool AttributeTypeCanBeChanged(IAttributeTakeOverLibrary attribute, AttributeMutation mutation);

        bool CanChangeSubtype(IAttributeBase attribute, AttributeMutation mutation);
    }
}
