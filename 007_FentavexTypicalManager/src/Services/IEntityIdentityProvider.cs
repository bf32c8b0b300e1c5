using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
  /// <summary>
  /// This is an internal interface as it is a wrapper class around all BizObjects
  /// It is needed to create often needed DataTables for the clients
  /// </summary>
  internal interface IEntityIdentityProvider
  {
    /// <summary>
    /// Gets the all entities that have been created or changed during a transaction.
    /// </summary>
    IEnumerable<IEntityBase> GetEntities();

    /// <summary>
    /// Returns a 'IEntityIdentity'-interface.
    /// If the passed object is a 'IEntityIdentity' then the passed object will be returned.
    /// Nothing new will be created and no DB-Fetching will happen.
    /// If the passed object is a 'Project' then 'IEntityIdentity' wrapper will be created and returned that will have
    /// all the information about the respective project.
    /// If anything else is passed no IEntityIdentity interface will be returned.
    /// </summary>
    IEntityIdentity GetIdentity(IEntityBase fentavexEntity);
  }
}
