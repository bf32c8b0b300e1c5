/*
 * Declares an entity that joins the identity, notification, typing, link and sequence contracts it
 * inherits with a product configuration, its elements and its owning attribute.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
  internal interface IProductConfigurationHolder : IFentavexGuid, IFentavexBase, IEntityBase, INotifyPropertyChanged, IType, ILinked, ISequenceNumber
  {
    #region IProductItemProperty

    IInstanceProductConfiguration2 ProductConfiguration { get; }

    IEnumerable<IProductConfigurationElement2> ProductConfigurationElements { get; }

    /// <summary>
    /// Registering is the only member here that changes the element set; the configuration
    /// properties are read-only.
    /// </summary>
    void RegisterElement(IProductConfigurationElement2 selectedProductConfigurationElement);

    /// <summary>
    /// Lookup choice and bool flag are the writable values.
    /// </summary>
    Guid SelectedLookUpItemValue { get; set; }

    bool BoolValue { get; set; }

    IAttributeBase AttributeBase { get; }
    #endregion IProductItemProperty
  }
}
