/*
 * Marks a type that ILinked items can return from GetOwner, identified by a Guid DefinitionId.
 */
namespace Fentavex.TypicalManager.Interface.BusinessLayer.Basic
{
    public interface ILinkedOwner
    {
        System.Guid DefinitionId { get; }
    }
}
