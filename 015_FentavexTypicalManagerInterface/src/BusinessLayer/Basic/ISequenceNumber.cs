/*
 * Exposes a read-only integer sequence number, which IFentavexOid, ILinked and INestable inherit.
 */
namespace Fentavex.TypicalManager.Interface.BusinessLayer.Basic
{
    public interface ISequenceNumber
    {
        int SequenceNumber { get; }
    }
}
