/*
 * Declares one query that lists product structures, taking a bool popedOrder and any number of
 * entity types to exclude.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Services
{
  internal interface IProductStructureQuery
  {
    List<IProductStructureBase> GetProductStructures(bool popedOrder, params EntityType[] notIncluded);
  }
}
