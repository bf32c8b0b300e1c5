/*
 * Names the count subtype controller, which adds no members to
 * IAttributeDefinitionSubtypeBaseController.
 */
namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IAttributeDefinitionSubtypeCountController : IAttributeDefinitionSubtypeBaseController
    {
    }
}
