/*
 * A migration entity for one variant option value. It names its item by Guid, type and Oid, and
 * refers to its variant base both as an int and as an object.
 */
using System;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions.Interfaces
{
    public interface IVariantOptionValueME : IMigrationEntityBase
    {
        Guid ItemGuid { get; }

        string ItemType { get; }

        int VariantBase { get; }

        int ItemOid { get; }

        IVariantBaseME VariantBaseME { get; }
    }
}
