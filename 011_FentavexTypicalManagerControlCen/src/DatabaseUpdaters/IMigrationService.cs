/*
 * Declares what the variant and option migration needs from one unit of work: committing,
 * reloading and running raw SQL, creating attributes and setting their values, and reading and
 * changing product configuration compositions and settings. The two derived interfaces add
 * nothing. Any IMigrationService implementation can therefore be passed wherever either narrower
 * interface is asked for.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpo;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters
{
    /// <summary>
    /// The main program's product configuration work that the variant and option migration runs in
    /// one unit of work.
    /// </summary>
    public interface IVariantOptionMigrationService
    {
        /// <summary>
        /// Commit, reload and raw SQL act on the service's own unit of work. SaveInUnitOfWork
        /// instead takes the unit of work to save in as an argument.
        /// </summary>
        void CommitUnitOfWork();
        void ReloadUnitOfWork();
        void ExecuteNonQuery(string sql);
        void SaveInUnitOfWork(UnitOfWork unitOfWork);
        /// <summary>
        /// Loads an object of objectType by key in the given session, which need not be the
        /// service's own unit of work.
        /// </summary>
        object GetEntity(Type objectType, object key, Session session);

        IAttributeGroup CreateAttributeGroup(ICompanyStandard companyStandard, string name);
        IAttributeLookUp CreateAttributeLookUp(string name, string lookUpListName, Dictionary<string, string> values, IAttributeGroup attributeGroup, string description);
        IAttributeSelect CreateAttributeSelectOfTypeVividBoolean(ICompanyStandard companyStandard, IAttributeGroup attributeGroup, string name, string description);
        void AddAttributesToProduct(ILibraryProduct libraryProduct, IEnumerable<IAttributeBase> attributes);
        void SetAttributeValue(IAttributeBase attribute, object value);
        /// <summary>
        /// GetAttributes returns the product's own attributes; GetAllAttributes returns the
        /// attributes found among its linked items.
        /// </summary>
        IEnumerable<IAttributeBase> GetAttributes(IProduct product);
        IEnumerable<IAttributeBase> GetAllAttributes(IProduct product);
        IEnumerable<IFentavexBase> GetLinkedItems(IProduct product);

        IProductConfigurationElement CreateProductConfigurationCompositionAttribute(IProductConfiguration configuration, IProductConfigurationElement parent, IAttributeBase attribute, object value);
        void CreateProductConfigurationCompositionTokens(IProductConfiguration configuration, IEnumerable<IProductConfigurationElement> elements, IEnumerable<IFentavexBase> items);
        /// <summary>
        /// Both composition readers take a configuration and an item, and callers may use either
        /// one.
        /// </summary>
        IEnumerable<IProductConfigurationComposition> GetConfigurationCompositionsForProduct(IProductConfiguration configuration, IFentavexBase item);
        IEnumerable<IProductConfigurationComposition> GetProductConfigurationComposition(IProductConfiguration configuration, IFentavexBase item);
        void RemoveCompositionsFromAttribute(IProductConfiguration configuration, IFentavexBase item);
        /// <summary>
        /// The setting type is stored per configuration and item, and
        /// GetProductConfigurationSettings reads those types back.
        /// </summary>
        void SetProductConfigurationSetting(IProductConfiguration configuration, IFentavexBase item, ProductConfigurationSettingType settingType);
        IEnumerable<ProductConfigurationSettingType> GetProductConfigurationSettings(IProductConfiguration configuration, IFentavexBase item);
        void SetUsedElements(IProject project);
    }

    public interface IVariantOptionUpdaterMigrationService : IVariantOptionMigrationService
    {
    }

    public interface IMigrationService : IVariantOptionUpdaterMigrationService
    {
    }
}
