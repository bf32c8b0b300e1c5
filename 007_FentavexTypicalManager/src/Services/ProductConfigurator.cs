/*
 * Configures products over an XPO unit of work and a company standard, using repositories and
 * services resolved from ServiceLocator when an instance is created. The constructor checks its
 * three inputs, stores them and then calls ResetSession; Dispose calls the parameterless
 * ResetSession and disposes the derived-item cache if one was set. The nested RootDerivedCache
 * stands in front of the ambient root-derived provider: it answers product and root-option queries
 * itself and passes every other call through to that provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.Services
{
    #region class ProductConfigurator
    public sealed partial class ProductConfigurator : IProductConfigurationService, IDisposable
    {
        /// <summary>
        /// Each service field is resolved once per instance, at construction, so a later change to
        /// ServiceLocator's registrations does not affect an existing configurator.
        /// </summary>
        readonly IAttributeRepository AttributeService = ServiceLocator.Resolve<IAttributeRepository>();
        readonly ILinkerService LinkerService = ServiceLocator.Resolve<ILinkerService>();
        
        readonly IAttributeLookUpItemListRepository AttributeLookUpService = ServiceLocator.Resolve<IAttributeLookUpItemListRepository>();
        readonly IProductConfigurationEditor ProductConfigurationElementService = ServiceLocator.Resolve<IProductConfigurationEditor>();
        readonly IProductConfigurationService2 ProductConfigurationCompositionService = ServiceLocator.Resolve<IProductConfigurationService2>();
        readonly IProductConfigurationSettings ProductConfigurationSettingService = ServiceLocator.Resolve<IProductConfigurationSettings>();
        
        readonly UnitOfWork Session;
        
        /// <summary>
        /// Stays null until assigned elsewhere in the class; Dispose checks for null before
        /// disposing it.
        /// </summary>
        RootDerivedCache CurrentMigrationRootDerivedProvider;
        readonly IDataService DataService;
        readonly CompanyStandard CompanyStandard;

        #region Constructor

        public ProductConfigurator(UnitOfWork session, CompanyStandard companyStandard, IDataService dataService)
        {
            // The checks run in this order, so when several arguments are null the exception names
            // session first, then dataService, then companyStandard.
            if (session == null)
                throw new ArgumentNullException(nameof(session));
            if (dataService == null)
                throw new ArgumentNullException(nameof(dataService));
            if (companyStandard == null)
                throw new ArgumentNullException(nameof(companyStandard));
            
            Session = session;
            
            DataService = dataService;
            CompanyStandard = companyStandard;

            // Runs only after all three arguments are validated and stored.
            ResetSession(Session);
        }

        #endregion
        
        #region IDisposable Members

        public void Dispose()
        {
            // The session is reset before the cache is disposed. A second Dispose call resets the
            // session again and disposes the cache again, which is harmless because the cache's
            // Dispose tolerates fields that are already null.
            ResetSession();

            if (CurrentMigrationRootDerivedProvider == null)
                return;
            CurrentMigrationRootDerivedProvider.Dispose();
        }

        #endregion
        
        sealed partial class RootDerivedCache : IRootDerivedProvider, IDisposable
        {
            /// <summary>
            /// The ambient provider is captured when the cache is constructed, not looked up on
            /// each call, and every delegated call depends on it.
            /// </summary>
            IRootDerivedProvider parentProvider = ContextAccessor<ServiceHub>.ProviderHolder.RootDerivedProviders.RootDerivedProvider;

            Dictionary<string, List<IAttributeBase>> m_cachedAttributes;
            Dictionary<IProduct, List<Product>> m_allProducts;

            bool m_isCacheEnabled;
            readonly UnitOfWork Session;

            public bool IsCacheEnabled { get { return m_isCacheEnabled; } set { m_isCacheEnabled = value; } }

            internal RootDerivedCache(UnitOfWork Session, CompanyStandard companyStandard)
            {
                this.m_cachedAttributes = new Dictionary<string, List<IAttributeBase>>();
                this.m_allProducts = new Dictionary<IProduct, List<Product>>();
                
                this.Session = Session;
                var allProducts = companyStandard.LibraryProducts.Select(article => article.ProductDefinition).ToList();
                // Builds a lookup of nested library products, meaning all flattened entries minus
                // the top-level ones, keyed by DefinitionId. For example, with one top-level
                // product X and two nested entries whose DefinitionId equals X's,
                // record[X.DefinitionId] holds those two definitions.
                var record = TreeHelpers.Flatten(companyStandard.LibraryProducts)
                                        .Except(companyStandard.LibraryProducts)
                                        .Select(article => article.ProductDefinition)
                                        .ToList()
                                        .ToLookup(article => article.DefinitionId);
                foreach (var product in allProducts)
                {
                    // A top-level product with no nested matches gets an empty list, because a
                    // lookup returns an empty sequence for a missing key.
                    AddProduct(product, record[product.DefinitionId].ToList());
                }
            }

            public bool AreDerivedItemsPresent(IRootDerived root)
            {
                return parentProvider.AreDerivedItemsPresent(root);
            }

            public System.Collections.IList GetAllDerived(object root)
            {
                var rootDerived = root as IRootDerived;
                // Any argument that is not an IRootDerived, including null, yields null instead of
                // being passed to the parent provider.
                return rootDerived == null ? null : GetAllDerived(rootDerived);
            }

            public System.Collections.IList GetAllDerived(IRootDerived root)
            {
                var product = root as IProduct;
                // Products are answered from this cache through GetAllProducts; every other
                // root-derived type goes to the parent provider.
                return product == null ? parentProvider.GetAllDerived(root) : GetAllProducts(product);
            }

            public System.Collections.IList GetAllDerived(IRootDerived root, string additionalQuery)
            {
                var attributeBase = root as IAttributeBase;
                if (attributeBase != null)
                {
                    var attributeBaseModule = attributeBase.Module as IProduct;
                    if (attributeBaseModule != null)
                    {
                        // Only an attribute whose module is a root product, queried with this
                        // prefix, is answered by GetAllOptions. On this path additionalQuery must
                        // be non-null, because StartsWith is called on it.
                        if (attributeBaseModule.IsRoot && additionalQuery.StartsWith("AttributeId15500"))
                            return GetAllOptions(attributeBase, attributeBaseModule);
                    }
                }

                return parentProvider.GetAllDerived(root, additionalQuery);
            }

            public T GetRoot<T>(T item) where T : class, IRootDerived
            {
                return parentProvider.GetRoot(item);
            }

            public void DeleteInDerived(IRootDerived owner, string ownerProperty, IRootDerived target, CriteriaOperator extraCriteria)
            {
                parentProvider.DeleteInDerived(owner, ownerProperty, target, extraCriteria);
            }

            public void SetProperty(IRootDerived root, string fieldName, object newValue, string propertyName)
            {
                parentProvider.SetProperty(root, fieldName, newValue, propertyName);
            }

            public void SetIntProperty(IRootDerived root, string fieldName, int newValue, string propertyName, string additionalQuery, Guid ownerDefinitionId)
            {
                parentProvider.SetIntProperty(root, fieldName, newValue, propertyName, additionalQuery, ownerDefinitionId);
            }

            public void SetIntProperty(IRootDerived root, string fieldName, int newValue, string propertyName, string additionalQuery)
            {
                parentProvider.SetIntProperty(root, fieldName, newValue, propertyName, additionalQuery);
            }

            /// <summary>
            /// Clears and drops both caches and releases the parent provider. After this, any
            /// delegating member will fail because parentProvider is null.
            /// </summary>
            public void Dispose()
            {

                parentProvider = null;
                if(m_cachedAttributes != null) 
                    m_cachedAttributes.Clear();
                m_cachedAttributes = null; 
                if(m_allProducts!=null)
                    m_allProducts.Clear();
                m_allProducts = null;
                
            }
        }
        
    }
    #endregion
}
