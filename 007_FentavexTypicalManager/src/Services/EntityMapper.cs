using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
  /// <summary>
  /// Maps a domain entity onto its data entity; the data entity type must derive from FentavexOid
  /// and implement the entity interface.
  /// </summary>
  public abstract class EntityMapper<TEntity, TDataEntity> where TEntity : IEntityBase where TDataEntity : FentavexOid, TEntity
  {
    public abstract void MapToDataEntity(TEntity fromEntity, TDataEntity toDataEntity);

    /// <summary>
    /// Copies identity and ordering fields that every mapper shares; subclasses call it from
    /// MapToDataEntity.
    /// </summary>
    protected internal void CopyOidFields(IFentavexOid fromEntity, FentavexOid toDataEntity)
    {
      toDataEntity.GlobalId = fromEntity.GetGlobalId();
      toDataEntity.IsFixed = fromEntity.IsFixed;
      toDataEntity.SequenceNumber = fromEntity.SequenceNumber;
    }
  }
}
