/*
 * Declares operations that build attribute definitions under a company standard, keep library
 * product configurations and their elements, and set or reset setting types per product object. It
 * also persists changes through DevExpress XPO: one Save overload takes a UnitOfWork and
 * LoadObject takes a Session, so a caller can work inside a session it already holds.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpo;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.Services
{
  public interface IProductConfigurationService
  {
    //===== Attributes ===========
    IAttributeGroup CreateAttributeGroup(ICompanyStandard company, string name);

    IAttributeLookUp CreateAttributeLookUp(string itfBaseDesignation, string itemName, Dictionary<string, string> designationList, IAttributeGroup attributeGroup, string tagStructureFormatKey);

    IAttributeSelect CreateAttributeSelect(ICompanyStandard company, IAttributeGroup attributeGroup, string name, string organizationAttributeKey);

    //===== Library product ======
    void UpdateLibraryProductConfiguration(ILibraryProduct libraryProduct, IEnumerable<IAttributeBase> pAttributes);

    /// <summary>
    /// The parent element lets elements nest within one configuration; the value is an untyped
    /// object.
    /// </summary>
    IProductConfigurationElement AddConfigurationElement(IProductConfiguration productConfiguration, IProductConfigurationElement parent, IAttributeBase attributeBase, object value);

    /// <summary>
    /// Removes a batch of elements together with a sequence of product objects in one call.
    /// </summary>
    void RemoveConfigurationElements(IProductConfiguration productConfiguration, IEnumerable<IProductConfigurationElement> configElements, IEnumerable<IFentavexBase> productObjects);

    IEnumerable<IFentavexBase> GetProductEntities(IProduct product);

    IEnumerable<IProductConfigurationComposition> GetCompositions(IProductConfiguration configuration, IFentavexBase productObject);

    //===== Product configuration ======

    void SetSettingType(IProductConfiguration productConfiguration, IFentavexBase productObject, ProductConfigurationSettingType type);

    /// <summary>
    /// Returns several setting types for a product object, while SetSettingType assigns one.
    /// </summary>
    IEnumerable<ProductConfigurationSettingType> GetSettingTypes(IProductConfiguration productConfiguration, IFentavexBase productObject);

    void ResetConfiguration(IProductConfiguration productConfiguration, IFentavexBase productObject);

    /// <summary>
    /// This overload narrows the reset to the given attributes; the two-argument form takes no such
    /// list.
    /// </summary>
    void ResetConfiguration(IProductConfiguration productConfiguration, IFentavexBase productObject, IEnumerable<IProductConfigurationAttributeBase> attributes);

    void ProcessProject(IProject project);
    void SetAttributeValue(IAttributeBase attribute, object defaultValue);
    void Save();
    void Save(UnitOfWork inUnitOfWork);
    void DeleteByKey(string key);
    void Flush();
    /// <summary>
    /// Loads an object by type and key within the session the caller passes.
    /// </summary>
    object LoadObject(Type objectType, object key, Session session);
  }
}
