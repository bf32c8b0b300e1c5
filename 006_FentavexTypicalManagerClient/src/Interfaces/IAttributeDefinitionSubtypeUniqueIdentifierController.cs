/*
 * Names the unique identifier subtype controller, which adds no members to
 * IAttributeDefinitionSubtypeBaseController.
 */
namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IAttributeDefinitionSubtypeUniqueIdentifierController : IAttributeDefinitionSubtypeBaseController
    {
    }
}
