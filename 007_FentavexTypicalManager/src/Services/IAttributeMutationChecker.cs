/*
 * Declares one yes-or-no check of whether an AttributeMutation may be applied to an attribute.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Utils.Enums;

namespace Fentavex.TypicalManager.Services;

public interface IAttributeMutationChecker
{
    bool CanApplyMutation(IAttributeBase attribute, AttributeMutation mutation);
}
