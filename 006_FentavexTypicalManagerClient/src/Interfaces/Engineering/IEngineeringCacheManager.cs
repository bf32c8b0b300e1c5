/*
 * Keyed cache contract for engineering data: grid data sources, attribute values, attribute
 * dictionaries, module IOs, repository editor items and instance products. Each kind has a TryGet
 * that reports a hit and returns the item through its out parameter, and a Set that stores it.
 * Three clear methods drop attribute values, everything, or what a tab page change clears.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors.Repository;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Instances;

namespace Fentavex.TypicalManager.Client.Interfaces.Engineering
{
  internal interface IEngineeringCacheManager
  {
    bool TryGetDataSource( string key, out IList<EngineeringWrapper> dataSource );
    void SetDataSource( string key, IList<EngineeringWrapper> dataSource );

    bool TryGetAttributeValue( string key, out object attributeValue );
    void SetAttributeValue (string key, object value );

    bool TryGetInstanceProduct( Guid key, out IInstanceProduct product );
    /// <summary>
    /// Takes no key, while the matching lookup is keyed by a Guid.
    /// </summary>
    void SetInstanceProduct( IInstanceProduct product );

    bool TryGetAttribute( string key, out Dictionary<string, IAttributeBase> attributes );
    void SetAttribute(string key, Dictionary<string, IAttributeBase> attributes );

    bool TryGetModuleIo( string key, out IModuleIo moduleIo );
    void SetModuleIo(string key, IModuleIo moduleIo );

    bool TryGetRepositoryItem( string key, out RepositoryItem repositoryItem );
    void SetRepositoryItem(string key, RepositoryItem repositoryItem );

    void ClearAttributeValueCache();

    void ClearAllCache();

    void ClearCacheForTabPageChange();
  }
}
