/*
 * Declares a single check of whether an attribute is allowed.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;

namespace Fentavex.TypicalManager.Services;

public interface IAttributeValidator
{
    bool IsAttributeAllowed(IAttributeBase attribute);
}
