/*
 * The contract for mapping entities to stored records, a base mapper that copies the identity
 * fields all records share, and a null guard.
 */
using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Both type parameters are contravariant, so a mapper for base types can be used where a
    /// mapper for derived types is expected.
    /// </summary>
    public interface IEntityMapper<in TExternal, in TDataEntity>
    {
        void MapToDataEntity(TExternal fromEntity, TDataEntity toDataEntity);
    }

    /// <summary>
    /// Copies an entity onto its stored record; the base copies the identity fields every record has.
    /// </summary>
    public abstract class DataEntityMapper<TExternal, TDataEntity> : IEntityMapper<TExternal, TDataEntity>
        where TExternal : IFentavexOid where TDataEntity : FentavexOid, TExternal
    {
        /// <summary>
        /// An override that skips this base call leaves IsFixed and the sequence number uncopied.
        /// </summary>
        public virtual void MapToDataEntity(TExternal fromEntity, TDataEntity toDataEntity)
        {
            toDataEntity.IsFixed = fromEntity.IsFixed;
            toDataEntity.SetSequenceNumber(fromEntity.SequenceNumber);
        }
    }

    internal static class NullGuard
    {
        public static void NotNull(object value, string name)
        {
            if (value == null)
                throw new ArgumentNullException(name);
        }
    }
}
