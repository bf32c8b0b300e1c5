/*
 * Lets an ordered item expose a Guid named for its owner's definition and return its ILinkedOwner.
 */
namespace Fentavex.TypicalManager.Interface.BusinessLayer.Basic
{
    public interface ILinked: ISequenceNumber
    {
        System.Guid OwnerDefinitionId { get; }

        ILinkedOwner GetOwner();
    }
}
