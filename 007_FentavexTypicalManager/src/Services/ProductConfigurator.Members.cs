/*
 * Carries out the configurator's edits inside its unit of work. It creates attribute groups and
 * lookup or select attributes for the company standard, and gives library products their missing
 * attributes and a configuration. It adds and removes configuration elements while keeping
 * compositions in step, and works out the active configuration of each project product. Nothing is
 * committed until Save. The nested RootDerivedCache, rebuilt by ResetSession, keeps each product's
 * derived products and each attribute's matching options, so repeated lookups skip the parent
 * provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The configurator's work in its unit of work: attributes of the company standard, the product
    /// configurations of its library products, and a cache of their derived products.
    /// </summary>
    public sealed partial class ProductConfigurator
    {
        /// <summary>
        /// Builds the cache of the company standard's derived products for this unit of work.
        /// </summary>
        void ResetSession(UnitOfWork session)
            => CurrentMigrationRootDerivedProvider = new RootDerivedCache(session, CompanyStandard) { IsCacheEnabled = true };

        /// <summary>
        /// Empties only the attribute option cache, and the derived-product map stays. When no
        /// cache exists yet, nothing happens.
        /// </summary>
        void ResetSession() => CurrentMigrationRootDerivedProvider?.Clear();

        /// <summary>
        /// The group is created in the configurator's session and left uncommitted; the company
        /// argument is cast, so it must be a CompanyStandard.
        /// </summary>
        public IAttributeGroup CreateAttributeGroup(ICompanyStandard company, string name)
            => new AttributeGroup(Session) { Name = name, CompanyStandard = (CompanyStandard)company };

        /// <summary>
        /// Builds a text lookup list named itemName with one text item per designation entry: the
        /// key becomes LanguageValue and the value the description. For example, {"de": "Motor"}
        /// gives one item. The attribute takes itfBaseDesignation as its name and
        /// tagStructureFormatKey as its description.
        /// </summary>
        public IAttributeLookUp CreateAttributeLookUp(string itfBaseDesignation, string itemName, Dictionary<string, string> designationList, IAttributeGroup attributeGroup, string tagStructureFormatKey)
        {
            var list = new AttributeLookUpItemListText(Session) { Name = itemName, CompanyStandard = CompanyStandard };
            foreach (var designation in designationList)
            {
                // LookUpListId ties the text item to the list by the list's global id, in addition
                // to the value that holds the item.
                var text = new AttributeLookUpTextItem(Session) { LanguageValue = designation.Key, LookUpListId = list.GlobalId };
                list.TextAttributeLookUpItemValues.Add(new AttributeLookUpItemValueText(Session) { AttributeLookUpTextItem = text, Description = designation.Value });
            }
            return NewAttribute(new AttributeLookUp(Session) { LookUpList = list }, itfBaseDesignation, attributeGroup, tagStructureFormatKey);
        }

        /// <summary>
        /// The attribute belongs to the configurator's CompanyStandard, and
        /// organizationAttributeKey is stored as its description.
        /// </summary>
        public IAttributeSelect CreateAttributeSelect(ICompanyStandard company, IAttributeGroup attributeGroup, string name, string organizationAttributeKey)
            => NewAttribute(new AttributeSelect(Session), name, attributeGroup, organizationAttributeKey);

        /// <summary>
        /// Shared setup for new attributes. The group is stored by name only, so a null group
        /// leaves Group null.
        /// </summary>
        T NewAttribute<T>(T attribute, string name, IAttributeGroup group, string description) where T : AttributeBase
        {
            attribute.CompanyStandard = CompanyStandard;
            attribute.Name = name;
            attribute.Description = description;
            attribute.Group = group?.Name;
            return attribute;
        }

        /// <summary>
        /// Gives the library product's product the attributes it lacks (derived from their
        /// definitions) and the library product a configuration when it has none.
        /// </summary>
        public void UpdateLibraryProductConfiguration(ILibraryProduct libraryProduct, IEnumerable<IAttributeBase> pAttributes)
        {
            // The cast requires the product definition to be a Product.
            var product = (Product)libraryProduct.ProductDefinition;
            // The product already has an attribute when one shares its DefinitionId. ToList fixes
            // the missing set before Attributes grows. For example, with A and B given and A
            // present, only B is added.
            foreach (var attribute in pAttributes.Cast<AttributeBase>().Where(a => product.Attributes.All(p => p.DefinitionId != a.DefinitionId)).ToList())
                product.Attributes.Add((AttributeBase)attribute.Derive(null));
            // The configuration entity is created with a fresh Guid, the session and the library
            // product; no variable keeps it.
            if (libraryProduct.ProductConfiguration == null)
                new ProductConfigurationDE(Session, Guid.NewGuid(), (LibraryProduct)libraryProduct);
        }

        /// <summary>
        /// With no parent, the element is created for the attribute alone; otherwise it is created
        /// as a child of parent.
        /// </summary>
        public IProductConfigurationElement AddConfigurationElement(IProductConfiguration productConfiguration, IProductConfigurationElement parent, IAttributeBase attributeBase, object value)
            => parent == null
                ? ProductConfigurationElementService.CreateElementForAttribute(productConfiguration, attributeBase, value)
                : ProductConfigurationElementService.CreateChildElement(productConfiguration, parent, attributeBase, value);

        public void RemoveConfigurationElements(IProductConfiguration productConfiguration, IEnumerable<IProductConfigurationElement> configElements, IEnumerable<IFentavexBase> productObjects)
        {
            // Taken into a list once, because the elements are read twice: for compositions and
            // for removal.
            var elements = configElements.ToList();
            // Each composition touching any element is visited once, and every given product
            // object is taken out of it before the elements themselves are removed.
            foreach (var composition in elements.SelectMany(e => ProductConfigurationCompositionService.GetCompositions(productConfiguration, e)).Distinct().ToList())
                foreach (var item in productObjects)
                    composition.RemoveProductItem(item);
            ProductConfigurationElementService.RemoveElements(productConfiguration, elements);
        }

        /// <summary>
        /// The product's own modules, their attributes, and the same of its sub-products.
        /// </summary>
        public IEnumerable<IFentavexBase> GetProductEntities(IProduct product)
            => TreeHelpers.Traverse(new IFentavexBase[] { product }, e => e is ModuleBase module ? ModuleItems(module) : null).Skip(1).Distinct().ToList();

        /// <summary>
        /// GetProductEntities passes this as the child selector, gives null for anything that is
        /// not a ModuleBase, and skips the first entry it yields.
        /// </summary>
        static IEnumerable<IFentavexBase> ModuleItems(ModuleBase module)
        {
            // Typed as IEnumerable so that the product case can append its module lists with
            // Concat.
            IEnumerable<IFentavexBase> items = module.Attributes;
            if (module is Product product)
                items = items.Concat(product.ModuleElectricals).Concat(product.ModuleLogicals).Concat(product.ModuleScadas).Concat(product.ModuleDocuments).Concat(product.ModuleIos);
            return items;
        }

        public IEnumerable<IProductConfigurationComposition> GetCompositions(IProductConfiguration configuration, IFentavexBase productObject)
            => ProductConfigurationCompositionService.GetCompositions(configuration, productObject);

        public void SetSettingType(IProductConfiguration productConfiguration, IFentavexBase productObject, ProductConfigurationSettingType type)
            => ProductConfigurationSettingService.ApplySetting(productConfiguration, productObject, type);

        public IEnumerable<ProductConfigurationSettingType> GetSettingTypes(IProductConfiguration productConfiguration, IFentavexBase productObject)
            => ProductConfigurationSettingService.GetSettingTypes(productConfiguration, productObject);

        /// <summary>
        /// Takes the object out of every composition and clears its settings.
        /// </summary>
        public void ResetConfiguration(IProductConfiguration productConfiguration, IFentavexBase productObject)
            => ResetConfiguration(productConfiguration, productObject, productConfiguration.ProductConfigurationAttributes);

        public void ResetConfiguration(IProductConfiguration productConfiguration, IFentavexBase productObject, IEnumerable<IProductConfigurationAttributeBase> attributes)
        {
            // A composition loses the object only if one of its values has one of these ids. For
            // example, with attributes a and b, a composition of {b, c} loses it, and one of {c}
            // keeps it.
            var ids = attributes.Select(a => a.GlobalId).ToList();
            // ToList takes a snapshot of the compositions before RemoveProductItem changes them.
            foreach (var composition in GetCompositions(productConfiguration, productObject).Where(c => c.ProductConfigurationValues.Any(v => ids.Contains(v.GlobalId))).ToList())
                composition.RemoveProductItem(productObject);
            // Settings of every type are cleared, whichever attributes were given.
            ProductConfigurationSettingService.ClearSettings(productConfiguration, productObject);
        }

        /// <summary>
        /// Works out the active configuration of each product of the project.
        /// </summary>
        public void ProcessProject(IProject project)
        {
            // Project products lacking either an instance product or a product are skipped; the
            // cast requires a Project.
            foreach (var projectProduct in ((Project)project).ProjectProducts.Where(p => p.InstanceProduct != null && p.Product != null))
                new InstanceProduct((Product)projectProduct.Product, projectProduct.InstanceProduct).Configuration.CalculateActiveConfiguration();
        }

        /// <summary>
        /// The cast throws for any attribute that is not an AttributeBase.
        /// </summary>
        public void SetAttributeValue(IAttributeBase attribute, object defaultValue) => ((AttributeBase)attribute).ValueAsObject = defaultValue;

        public void Save() => Save(Session);

        /// <summary>
        /// CommitChanges commits everything pending in that unit of work, not only the
        /// configurator's changes.
        /// </summary>
        public void Save(UnitOfWork inUnitOfWork) => inUnitOfWork.CommitChanges();

        /// <summary>
        /// int.Parse throws FormatException for a key that is not an integer; an unknown key gives
        /// null and deletes nothing.
        /// </summary>
        public void DeleteByKey(string key) => (Session.GetObjectByKey<FentavexBase>(int.Parse(key)) as FentavexBase)?.Delete();

        /// <summary>
        /// Same as ResetSession(): only the option cache is emptied.
        /// </summary>
        public void Flush() => CurrentMigrationRootDerivedProvider?.Clear();

        /// <summary>
        /// Reads from the session passed in, not from the configurator's own.
        /// </summary>
        public object LoadObject(Type objectType, object key, Session session) => session.GetObjectByKey(objectType, key);

        sealed partial class RootDerivedCache
        {
            /// <summary>
            /// Replaces any earlier list for the product.
            /// </summary>
            void AddProduct(IProduct product, List<Product> derived) => m_allProducts[product] = derived;

            /// <summary>
            /// The map is used only while the cache is enabled. Otherwise, or for an unknown
            /// product, the parent provider's GetAllDerived answers, and its answer is not stored.
            /// </summary>
            System.Collections.IList GetAllProducts(IProduct product)
                => m_isCacheEnabled && m_allProducts.TryGetValue(product, out var derived) ? derived : parentProvider.GetAllDerived(product);

            /// <summary>
            /// The attributes of the product's derived products that share the attribute's definition.
            /// </summary>
            System.Collections.IList GetAllOptions(IAttributeBase attribute, IProduct product)
            {
                // Options are keyed by the attribute's global id alone, so a different product on
                // a later call gets the cached list.
                var key = attribute.GetGlobalId().ToString();
                // Computed on the first call for an attribute, then reused until Clear, even while
                // m_isCacheEnabled is false.
                if (!m_cachedAttributes.TryGetValue(key, out var options))
                    m_cachedAttributes[key] = options = GetAllProducts(product).OfType<Product>().SelectMany(p => p.Attributes).Where(a => a.DefinitionId == ((AttributeBase)attribute).DefinitionId).Cast<IAttributeBase>().ToList();
                return options;
            }

            /// <summary>
            /// Leaves m_allProducts intact.
            /// </summary>
            internal void Clear() => m_cachedAttributes.Clear();
        }
    }
}
