/*
 * Wraps the stored parts of a product configuration in business objects: tree elements,
 * compositions, settings and value attributes. Each element keeps its configuration and asks it
 * for its parent and children, so the tree's shape lives in the configuration rather than in the
 * element. The Products extension overloads convert sequences lazily and create new wrappers each
 * time a result is enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Dto;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// An element of a product configuration's tree; parent and children come from the configuration.
    /// </summary>
    internal sealed class ProductConfigurationElement : BusinessEntity<IProductConfigurationElement2>, IProductConfigurationElement
    {
        /// <summary>
        /// This configuration is shared with every sibling element, and all tree navigation goes
        /// through it.
        /// </summary>
        private readonly ProductConfiguration fProductConfiguration;

        internal ProductConfigurationElement(IProductConfigurationElement2 e, ProductConfiguration productConfiguration) : base(e) => fProductConfiguration = productConfiguration;

        public IProductConfiguration ProductConfiguration => fProductConfiguration;
        /// <summary>
        /// This is null when the stored value is neither a look-up nor a selection attribute, or
        /// when there is no stored value.
        /// </summary>
        public IProductConfigurationAttributeBase ValueAttribute => ProductConfigurationParts.ToAttribute(DataEntity.ProductConfigurationValue);
        /// <summary>
        /// A root element has no parent entity, so null is passed to GetParent.
        /// </summary>
        public IProductConfigurationElement Parent => fProductConfiguration.GetParent(DataEntity.Parent?.GlobalId);
        INestable INestable.Parent => Parent;
        public IList<IProductConfigurationElement> Children => fProductConfiguration.GetChildren(this);
        public ILinkedOwner GetRootOwner() => fProductConfiguration.GetOwner();
        /// <summary>
        /// A nested element is owned by its parent element, while a top-level one falls back to the
        /// configuration's owner. OwnerDefinitionId becomes Guid.Empty if that owner is null too.
        /// </summary>
        public ILinkedOwner GetOwner() => (ILinkedOwner)Parent ?? fProductConfiguration.GetOwner();
        public Guid DefinitionId => DataEntity.DefinitionId;
        public Guid OwnerDefinitionId => GetOwner()?.DefinitionId ?? Guid.Empty;
        public int SequenceNumber => DataEntity.SequenceNumber;
    }

    internal sealed class ProductConfigurationSetting : IProductConfigurationSetting
    {
        /// <summary>
        /// The id and setting type are copied into the DTO once, so later changes on the stored
        /// setting are not seen.
        /// </summary>
        internal ProductConfigurationSetting(IProductConfigurationSetting2 e) =>
            ProductConfigurationSettings = new ProductConfigurationSettingsDto { ProductItemId = e.ProductItemId, ProductConfigurationSettingType = e.SettingType };

        public ProductConfigurationSettingsDto ProductConfigurationSettings { get; }
    }

    /// <summary>
    /// The business objects over the stored parts of a product configuration.
    /// </summary>
    internal static class ProductConfigurationParts
    {
        /// <summary>
        /// Each enumeration yields new element objects, so comparing references across two
        /// enumerations finds no match.
        /// </summary>
        public static IEnumerable<ProductConfigurationElement> Products(this IEnumerable<IProductConfigurationElement2> e, ProductConfiguration configuration) =>
            e.Select(x => new ProductConfigurationElement(x, configuration));

        public static IEnumerable<ProductConfigurationComposition> Products(this IEnumerable<IProductConfigurationCompositions> e, ProductConfiguration configuration) =>
            e.Select(x => new ProductConfigurationComposition(x, configuration));

        /// <summary>
        /// Settings need no configuration, unlike elements and compositions.
        /// </summary>
        public static IEnumerable<ProductConfigurationSetting> Products(this IEnumerable<IProductConfigurationSetting2> e) => e.Select(x => new ProductConfigurationSetting(x));

        /// <summary>
        /// Holders whose attribute converts to null are dropped, so the result may be shorter than
        /// the input.
        /// </summary>
        public static IEnumerable<ProductConfigurationAttributeBase> Products(this IEnumerable<IProductConfigurationHolder> e) => e.Select(ToAttribute).Where(a => a != null);

        /// <summary>A stored value of a look-up or a selection attribute as its configuration attribute.</summary>
        public static ProductConfigurationAttributeBase ToAttribute(IProductConfigurationHolder holder) => holder?.AttributeBase switch
        {
            IAttributeLookUp lookUp => new ProductConfigurationAttributeLookUp(lookUp, holder),
            IAttributeSelect select => new ProductConfigurationAttributeSelect(select, holder),
            _ => null
        };

        /// <summary>The item of the product's tree that is the given item or shares its definition.</summary>
        public static IFentavexBase RecurseProducts(this IProduct product, IFentavexBase item) =>
            product.GetHierarchyItems().OfType<IFentavexBase>().FirstOrDefault(x => ReferenceEquals(x, item) || x is IRootDerived a && item is IRootDerived b && a.DefinitionId == b.DefinitionId);
    }
}
