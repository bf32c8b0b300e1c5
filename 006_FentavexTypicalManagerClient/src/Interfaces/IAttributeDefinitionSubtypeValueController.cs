/*
 * Names the value subtype controller, which adds no members to
 * IAttributeDefinitionSubtypeBaseController.
 */
namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IAttributeDefinitionSubtypeValueController : IAttributeDefinitionSubtypeBaseController
    {
    }
}
