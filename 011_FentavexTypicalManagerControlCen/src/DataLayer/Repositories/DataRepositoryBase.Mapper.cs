/*
 * Gives repositories a get-only mapper, which can be assigned only in a constructor, for copying
 * entities onto records.
 */
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Repositories
{
  internal abstract partial class DataRepositoryBase<TExternal, TDataEntity>
  {
    protected IEntityMapper<TExternal, TDataEntity> EntityMapper { get; }
  }
}
