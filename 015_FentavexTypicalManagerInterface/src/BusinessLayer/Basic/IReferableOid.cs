/*
 * Adds an integer Oid to a referable object's Guid identity.
 */
namespace Fentavex.TypicalManager.Interface.BusinessLayer.Basic
{
    public interface IReferableOid : IReferable
    {
        int Oid { get; }
    }
}
