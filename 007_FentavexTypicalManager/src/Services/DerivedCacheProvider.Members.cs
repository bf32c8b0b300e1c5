using System;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;

namespace Fentavex.TypicalManager.Services
{
  internal partial class DerivedCacheProvider
  {
    /// <summary>
    /// A new value of the attribute in the configuration; a bool sets the flag, a Guid the selected look-up item.
    /// </summary>
    public IProductConfigurationHolder CreateValue(IInstanceProductConfiguration2 productConfiguration, IAttributeBase attributeBase, object value)
    {
      var configuration = (ProductConfigurationDE)productConfiguration;
      var holder = new ProductConfigurationValueDE(configuration.Session, Guid.NewGuid()) { AttributeBase = (AttributeBase)attributeBase };
      if (value is bool flag)
        holder.BoolValue = flag;
      else if (value is Guid item)
        holder.SelectedLookUpItemValue = item;
      configuration.AddValue(holder);
      return holder;
    }

    public void DeleteValue(IProductConfigurationHolder holder) => ((ProductConfigurationValueDE)holder).Delete();
  }
}
