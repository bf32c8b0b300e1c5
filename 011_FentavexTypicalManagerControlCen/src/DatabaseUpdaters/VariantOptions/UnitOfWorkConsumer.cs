/*
 * Implements the migration service by forwarding each call to a product configuration service
 * resolved once for this unit of work. Commit, reload and raw SQL go to the unit of work itself.
 * The consumer holds the unit of work but does not own it: Dispose releases only the configurator,
 * so the caller still disposes the unit of work. Most calls are one-line renames onto the
 * configurator, and the ones that differ are noted below.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Services;
using Ninject;
using Ninject.Parameters;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions
{
    /// <summary>
    /// Combines the migration contract with IDisposable so that callers can hold the consumer in a
    /// using block.
    /// </summary>
    internal interface IUnitOfWorkConsumer : IMigrationService, IDisposable
    {
    }

    /// <summary>
    /// The migration's work in one unit of work: the main program's product configurator
    /// (IProductConfigurationService, created for this unit of work and company standard) under the
    /// names the migration uses.
    /// </summary>
    internal sealed class UnitOfWorkConsumer : IUnitOfWorkConsumer
    {
        private readonly UnitOfWork fUnitOfWork;
        private readonly IProductConfigurationService fConfigurator;

        public UnitOfWorkConsumer(UnitOfWork unitOfWork, CompanyStandard companyStandard, IDataService dataService)
        {
            fUnitOfWork = unitOfWork;
            // Ninject matches each ConstructorArgument by parameter name. The configurator's
            // constructor must therefore use the names session, companyStandard and dataService,
            // or these values are not passed to it.
            fConfigurator = ServiceLocator.Singleton.Get<IProductConfigurationService>(new ConstructorArgument("session", unitOfWork),
                new ConstructorArgument("companyStandard", companyStandard), new ConstructorArgument("dataService", dataService));
        }

        public void CommitUnitOfWork() => fUnitOfWork.CommitChanges();
        public void ReloadUnitOfWork() => fUnitOfWork.ReloadChangedObjects();
        public void ExecuteNonQuery(string sql) => fUnitOfWork.ExecuteNonQuery(sql);
        /// <summary>
        /// Saves into the unit of work passed in, which need not be the one this consumer holds.
        /// </summary>
        public void SaveInUnitOfWork(UnitOfWork unitOfWork) => fConfigurator.Save(unitOfWork);
        public object GetEntity(Type objectType, object key, Session session) => fConfigurator.LoadObject(objectType, key, session);

        public IAttributeGroup CreateAttributeGroup(ICompanyStandard companyStandard, string name) => fConfigurator.CreateAttributeGroup(companyStandard, name);
        public IAttributeLookUp CreateAttributeLookUp(string name, string lookUpListName, Dictionary<string, string> values, IAttributeGroup attributeGroup, string description)
            => fConfigurator.CreateAttributeLookUp(name, lookUpListName, values, attributeGroup, description);
        /// <summary>
        /// Forwards to the configurator's CreateAttributeSelect with the same arguments in the same
        /// order.
        /// </summary>
        public IAttributeSelect CreateAttributeSelectOfTypeVividBoolean(ICompanyStandard companyStandard, IAttributeGroup attributeGroup, string name, string description)
            => fConfigurator.CreateAttributeSelect(companyStandard, attributeGroup, name, description);
        public void AddAttributesToProduct(ILibraryProduct libraryProduct, IEnumerable<IAttributeBase> attributes) => fConfigurator.UpdateLibraryProductConfiguration(libraryProduct, attributes);
        public void SetAttributeValue(IAttributeBase attribute, object value) => fConfigurator.SetAttributeValue(attribute, value);
        /// <summary>
        /// Reads the product's own Attributes list directly, without going through the
        /// configurator.
        /// </summary>
        public IEnumerable<IAttributeBase> GetAttributes(IProduct product) => product.Attributes;
        /// <summary>
        /// Filters the configurator's linked items down to attributes, so the result can include
        /// attributes that GetAttributes does not list.
        /// </summary>
        public IEnumerable<IAttributeBase> GetAllAttributes(IProduct product) => GetLinkedItems(product).OfType<IAttributeBase>();
        public IEnumerable<IFentavexBase> GetLinkedItems(IProduct product) => fConfigurator.GetProductEntities(product);

        public IProductConfigurationElement CreateProductConfigurationCompositionAttribute(IProductConfiguration configuration, IProductConfigurationElement parent, IAttributeBase attribute, object value)
            => fConfigurator.AddConfigurationElement(configuration, parent, attribute, value);
        public void CreateProductConfigurationCompositionTokens(IProductConfiguration configuration, IEnumerable<IProductConfigurationElement> elements, IEnumerable<IFentavexBase> items)
            => ServiceLocator.Get<IProductConfigurationService2>().ApplyConfigurationElements(configuration, elements, items);
        /// <summary>
        /// This method and the next forward to the same GetCompositions call, so they return the
        /// same result.
        /// </summary>
        public IEnumerable<IProductConfigurationComposition> GetConfigurationCompositionsForProduct(IProductConfiguration configuration, IFentavexBase item) => fConfigurator.GetCompositions(configuration, item);
        public IEnumerable<IProductConfigurationComposition> GetProductConfigurationComposition(IProductConfiguration configuration, IFentavexBase item) => fConfigurator.GetCompositions(configuration, item);
        public void RemoveCompositionsFromAttribute(IProductConfiguration configuration, IFentavexBase item) => fConfigurator.ResetConfiguration(configuration, item);
        public void SetProductConfigurationSetting(IProductConfiguration configuration, IFentavexBase item, ProductConfigurationSettingType settingType) => fConfigurator.SetSettingType(configuration, item, settingType);
        public IEnumerable<ProductConfigurationSettingType> GetProductConfigurationSettings(IProductConfiguration configuration, IFentavexBase item) => fConfigurator.GetSettingTypes(configuration, item);
        public void SetUsedElements(IProject project) => fConfigurator.ProcessProject(project);

        /// <summary>
        /// A configurator that is not IDisposable is left alone, and the unit of work is not
        /// disposed here.
        /// </summary>
        public void Dispose() => (fConfigurator as IDisposable)?.Dispose();
    }
}
