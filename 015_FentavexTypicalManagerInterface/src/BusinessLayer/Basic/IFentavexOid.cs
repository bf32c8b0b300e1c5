/*
 * Extends the base entity contract with an integer Oid, a Guid GlobalId, an IsFixed flag and
 * ordering.
 */
using System;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Basic
{
    public interface IFentavexOid : IFentavexBase, ISequenceNumber
    {
        int Oid { get; }
        bool IsFixed { get; }
        Guid GlobalId { get; }
    }
}
