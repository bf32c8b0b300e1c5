/*
 * Holds the value a product configuration assigns to one attribute: a flag and a selected look-up
 * id. Alongside the value it keeps the configuration elements registered against it. The class is
 * internal and reached from outside through IProductConfigurationHolder. Its explicit members
 * return the configuration, the attribute and the elements as interface types. The sequence number
 * comes from the attribute definition, and the owner is the ProductConfigurationDE. For copying,
 * the four fields are transferred raw, and then the two references are mapped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities
{
    /// <summary>
    /// Persistent value a product configuration gives one attribute, with the elements that select it.
    /// </summary>
    [Persistent("ProductConfigurationValue")]
    internal class ProductConfigurationValueDE : FentavexGuid<ProductConfigurationValueDE>, IProductConfigurationHolder
    {
        [Persistent("BoolValue")]
        private bool fBoolValue;
        /// <summary>
        /// A new row holds Guid.Empty here until a look-up item is selected.
        /// </summary>
        [Persistent("SelectedLookUpItemValue")]
        private Guid fSelectedLookUpItemValue;
        /// <summary>
        /// Pairs with a collection of the same association name on ProductConfigurationDE.
        /// </summary>
        [Persistent("ProductConfiguration"), Association("ProductConfiguration-ProductConfigurationValue")]
        private ProductConfigurationDE fProductConfiguration;
        /// <summary>
        /// Pairs with a collection of the same association name on AttributeBase.
        /// </summary>
        [Persistent("AttributeBase"), Association("ProductConfigurationValue-AttributeBase")]
        private AttributeBase fAttributeBase;

        public ProductConfigurationValueDE(Session session) : base(session) { }

        public ProductConfigurationValueDE(Session session, Guid id) : base(session, id) { }

        public ProductConfigurationValueDE(Session session, ProductConfigurationValueDE source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        [PersistentAlias("fBoolValue")]
        public bool BoolValue { get => fBoolValue; set => SetPropertyValue(nameof(BoolValue), ref fBoolValue, value); }

        [PersistentAlias("fSelectedLookUpItemValue")]
        public Guid SelectedLookUpItemValue { get => fSelectedLookUpItemValue; set => SetPropertyValue(nameof(SelectedLookUpItemValue), ref fSelectedLookUpItemValue, value); }

        [PersistentAlias("fProductConfiguration")]
        public ProductConfigurationDE ProductConfiguration { get => fProductConfiguration; set => SetPropertyValue(nameof(ProductConfiguration), ref fProductConfiguration, value); }

        [PersistentAlias("fAttributeBase")]
        public AttributeBase AttributeBase { get => fAttributeBase; set => SetPropertyValue(nameof(AttributeBase), ref fAttributeBase, value); }

        /// <summary>
        /// Not marked Aggregated, so deleting this value does not delete the registered elements as
        /// children. Elements enter only through RegisterElement or direct adds.
        /// </summary>
        [Association("ProductConfigurationElement-ProductConfigurationValue")]
        public XPCollection<ProductConfigurationElementDE> ProductConfigurationElements => GetCollection<ProductConfigurationElementDE>(nameof(ProductConfigurationElements));

        public override string TypeDisp => AttributeBase?.TypeDisp;
        /// <summary>
        /// Casts to ProductConfigurationElementDE. An element of any other class throws
        /// InvalidCastException. Registering the same element twice is not prevented here.
        /// </summary>
        public void RegisterElement(IProductConfigurationElement2 selectedProductConfigurationElement) => ProductConfigurationElements.Add((ProductConfigurationElementDE)selectedProductConfigurationElement);
        /// <summary>
        /// Gives -1 when no attribute definition is attached.
        /// </summary>
        public int SequenceNumber => AttributeBase?.SequenceNumber ?? -1;
        /// <summary>
        /// Gives Guid.Empty for a value without a configuration.
        /// </summary>
        public Guid OwnerDefinitionId => ProductConfiguration?.GlobalId ?? Guid.Empty;
        public ILinkedOwner GetOwner() => ProductConfiguration;

        /// <summary>
        /// The explicit implementations hand out the typed fields and collection as interfaces, so
        /// callers of the holder interface never see the data entity types.
        /// </summary>
        IInstanceProductConfiguration2 IProductConfigurationHolder.ProductConfiguration => ProductConfiguration;
        IAttributeBase IProductConfigurationHolder.AttributeBase => AttributeBase;
        IEnumerable<IProductConfigurationElement2> IProductConfigurationHolder.ProductConfigurationElements => ProductConfigurationElements;

        /// <summary>
        /// Copies only the two values and the two references. The ProductConfigurationElements
        /// collection is not copied here, so it starts empty on the copy unless it is filled
        /// elsewhere.
        /// </summary>
        protected override void TransferFields(ProductConfigurationValueDE from, ProductConfigurationValueDE copy, ITransferInfo transferInfo)
        {
            base.TransferFields(from, copy, transferInfo);
            copy.fBoolValue = from.fBoolValue;
            copy.fSelectedLookUpItemValue = from.fSelectedLookUpItemValue;
            copy.fProductConfiguration = from.fProductConfiguration;
            copy.fAttributeBase = from.fAttributeBase;
        }

        /// <summary>
        /// Maps ProductConfiguration and AttributeBase through transferInfo.LookUpItem when they
        /// are set, and assigns the results through the setters.
        /// </summary>
        protected override void ResolveReferences(ProductConfigurationValueDE source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            if (fProductConfiguration != null) ProductConfiguration = transferInfo.LookUpItem(fProductConfiguration);
            if (fAttributeBase != null) AttributeBase = transferInfo.LookUpItem(fAttributeBase);
        }
    }
}
