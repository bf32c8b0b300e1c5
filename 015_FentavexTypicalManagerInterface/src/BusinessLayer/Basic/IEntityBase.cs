/*
 * Exposes an untyped EntityKey and a GetGlobalId method returning a Guid.
 */
using System;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Basic
{
    public interface IEntityBase
    {
        object EntityKey { get; }
        Guid GetGlobalId();
    }
}
