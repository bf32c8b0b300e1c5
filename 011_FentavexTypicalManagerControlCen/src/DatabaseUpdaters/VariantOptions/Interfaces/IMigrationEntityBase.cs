/*
 * Identity shared by migration entities: a numeric Oid and a global Guid.
 */
using System;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions.Interfaces
{
    public interface IMigrationEntityBase
    {
        int Oid { get; }
        Guid GlobalId { get; }
    }
}
