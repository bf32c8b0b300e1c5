/*
 * Creates and deletes product configuration elements by casting the interfaces to their data
 * entity types.
 */
using System;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;

namespace Fentavex.TypicalManager.Services
{
  internal partial class RelationCacheProvider
  {
    public IProductConfigurationElement2 CreateElement(IInstanceProductConfiguration2 productConfiguration, IProductConfigurationHolder holder, Guid id)
    {
      // The element is created in the configuration's session with the holder as its value. Any
      // other implementation of these interfaces raises InvalidCastException.
      var configuration = (ProductConfigurationDE)productConfiguration;
      return new ProductConfigurationElementDE(configuration.Session, (ProductConfigurationValueDE)holder, configuration, id);
    }

    public void DeleteElement(IProductConfigurationElement2 element) => ((ProductConfigurationElementDE)element).Delete();
  }
}
