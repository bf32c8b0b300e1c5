/*
 * Keeps one product interface as a product offers it in a selection, with its function, tag id,
 * selection flag and the interface it is connected from. The self association links a target to
 * its source interface, and the target list is the reverse side. Attributes and instance records
 * are aggregated children. Name, description, group and subgroup come from the linked product
 * interface. Derive makes a non-root copy through the transfer constructor. UniqueName is the
 * display text of product id, name and function joined by " | ", so "P1", "DI" and "Input" give
 * "P1 | DI | Input". FindSourceSelectionProductInterface compares that text against every other
 * interface it loads from the session.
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

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// A product interface a product offers, linked to the interfaces of other products it connects to.
    /// </summary>
    public class SelectionProductInterface : FentavexOid, ISelectionProductInterface, IRootDerived
    {
        internal const string TYPE_DISPLAY_STRING = "Selection product interface";
        internal const string TYPE_ID_STRING = "SELPRODINT";

        /// <summary>
        /// The stored function text; Function reads and writes it under the interface's own name.
        /// </summary>
        [Persistent("FunctionMatch")]
        private string fFunctionMatch;
        [Persistent("TagId")]
        private string fTagId;
        /// <summary>
        /// True for a root record. Derive sets it false on the copy, and IsDerived is its negation.
        /// </summary>
        [Persistent("IsRoot")]
        private bool fIsRoot;
        [Persistent("Selected")]
        private bool fSelected;
        [Persistent("DefinitionId")]
        private Guid fDefinitionId;
        [Persistent("RootLibraryId")]
        private Guid fRootLibraryId;
        [Persistent("Product"), Association("Product-SelectionProductInterface")]
        private Product fProduct;
        [Persistent("ProductInterface")]
        private ProductInterface fProductInterface;
        /// <summary>
        /// Points at the interface this one is connected from; the same association gives that
        /// source its TargetSelectionProductInterfaces list.
        /// </summary>
        [Persistent("SourceSelectionProductInterface"), Association("SourceSelectionProductInterface-TargetSelectionProductInterface")]
        private SelectionProductInterface fSourceSelectionProductInterface;

        public SelectionProductInterface(Session session) : base(session) { }

        public SelectionProductInterface(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fFunctionMatch")]
        public string FunctionMatch { get => fFunctionMatch; set => SetPropertyValue(nameof(FunctionMatch), ref fFunctionMatch, value); }

        [PersistentAlias("fTagId")]
        public string TagId { get => fTagId; set => SetPropertyValue(nameof(TagId), ref fTagId, value); }

        [PersistentAlias("fIsRoot")]
        public bool IsRoot { get => fIsRoot; internal set => SetPropertyValue(nameof(IsRoot), ref fIsRoot, value); }

        [PersistentAlias("fSelected")]
        public bool Selected { get => fSelected; set => SetPropertyValue(nameof(Selected), ref fSelected, value); }

        [PersistentAlias("fDefinitionId")]
        public Guid DefinitionId { get => fDefinitionId; internal set => SetPropertyValue(nameof(DefinitionId), ref fDefinitionId, value); }

        [PersistentAlias("fRootLibraryId")]
        public Guid RootLibraryId { get => fRootLibraryId; internal set => SetPropertyValue(nameof(RootLibraryId), ref fRootLibraryId, value); }

        [PersistentAlias("fProduct")]
        public Product Product { get => fProduct; internal set => SetPropertyValue(nameof(Product), ref fProduct, value); }

        [PersistentAlias("fProductInterface")]
        public ProductInterface ProductInterface { get => fProductInterface; set => SetPropertyValue(nameof(ProductInterface), ref fProductInterface, value); }

        [PersistentAlias("fSourceSelectionProductInterface")]
        public SelectionProductInterface SourceSelectionProductInterface { get => fSourceSelectionProductInterface; set => SetPropertyValue(nameof(SourceSelectionProductInterface), ref fSourceSelectionProductInterface, value); }

        /// <summary>
        /// The interfaces whose SourceSelectionProductInterface is this one. XPO fills this list
        /// from the association; it is not a stored field of this object.
        /// </summary>
        [Association("SourceSelectionProductInterface-TargetSelectionProductInterface")]
        public XPCollection<SelectionProductInterface> TargetSelectionProductInterfaces => GetCollection<SelectionProductInterface>(nameof(TargetSelectionProductInterfaces));

        /// <summary>
        /// Aggregated, so XPO deletes these attributes together with this interface.
        /// </summary>
        [Association("SelectionProductInterface-SelectionProductInterfaceAttribute"), Aggregated]
        public XPCollection<SelectionProductInterfaceAttribute> SelectionProductInterfaceAttributes => GetCollection<SelectionProductInterfaceAttribute>(nameof(SelectionProductInterfaceAttributes));

        /// <summary>
        /// Also aggregated: the instance records go when this interface is deleted.
        /// </summary>
        [Association("SelectionProductInterface-InstanceSelectionProductInterface"), Aggregated]
        public XPCollection<InstanceSelectionProductInterfaceDE> InstanceSelectionProductInterfaces => GetCollection<InstanceSelectionProductInterfaceDE>(nameof(InstanceSelectionProductInterfaces));

        /// <summary>
        /// The setter casts to the concrete class, so passing another ISelectionProductInterface
        /// implementation throws InvalidCastException; null passes and clears the source.
        /// </summary>
        ISelectionProductInterface ISelectionProductInterface.SourceSelectionProductInterface { get => SourceSelectionProductInterface; set => SourceSelectionProductInterface = (SelectionProductInterface)value; }
        /// <summary>
        /// These four read through ProductInterface and are null while it is not set.
        /// </summary>
        public string Name => ProductInterface?.Name;
        public string Description => ProductInterface?.Description;
        public string Group => ProductInterface?.Group;
        public string SubGroup => ProductInterface?.SubGroup;
        /// <summary>
        /// Same storage as FunctionMatch, so setting either one changes both.
        /// </summary>
        public string Function { get => FunctionMatch; set => FunctionMatch = value; }
        /// <summary>
        /// Guid.Empty when no product interface is linked.
        /// </summary>
        public Guid ProductInterfaceId => ProductInterface?.GlobalId ?? Guid.Empty;
        public bool IsDerived => !IsRoot;
        /// <summary>
        /// Uses the product's DefinitionId, not its GlobalId, and gives Guid.Empty when there is no
        /// product.
        /// </summary>
        public Guid OwnerDefinitionId => Product?.DefinitionId ?? Guid.Empty;
        public ILinkedOwner GetOwner() => Product;
        /// <summary>
        /// The object initializer runs after the transfer constructor, so whatever IsRoot the copy
        /// received is then set to false. Deriving from a root therefore gives a copy with IsRoot
        /// false and IsDerived true.
        /// </summary>
        public IRootDerived Derive(ITransferInfo transferInfo) => new SelectionProductInterface(Session, this, transferInfo) { IsRoot = false };

        /// <summary>
        /// The text that names the interface to a user (the source column shows it): product id, name and function.
        /// </summary>
        public string DisplayNameEnhanced() => $"{Product?.Id} | {Name} | {Function}";

        /// <summary>
        /// The name that copy puts on the clipboard and FindSourceSelectionProductInterface finds again.
        /// </summary>
        public string UniqueName() => DisplayNameEnhanced();

        /// <summary>
        /// Another selection interface of the store whose unique name is the given one; null when none is.
        /// </summary>
        public SelectionProductInterface FindSourceSelectionProductInterface(string uniqueName)
            => new XPCollection<SelectionProductInterface>(Session, true).FirstOrDefault(s => s != this && s.UniqueName() == uniqueName);

        /// <summary>
        /// Explicit members expose the concrete product, interface and collections under their
        /// interface types.
        /// </summary>
        IProduct ISelectionProductInterface.Product => Product;
        IProductInterface ISelectionProductInterface.ProductInterface => ProductInterface;
        IEnumerable<ISelectionProductInterface> ISelectionProductInterface.TargetSelectionProductInterfaces => TargetSelectionProductInterfaces;
        IEnumerable<ISelectionProductInterfaceAttribute> ISelectionProductInterface.SelectionProductInterfaceAttributes => SelectionProductInterfaceAttributes;

        /// <summary>
        /// Copies every stored field straight, so the copy keeps the source's product, interface
        /// and source interface until ResolveReferences replaces them. The collections are not
        /// copied here.
        /// </summary>
        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (SelectionProductInterface)source;
            var to = (SelectionProductInterface)copy;
            to.fFunctionMatch = from.fFunctionMatch;
            to.fTagId = from.fTagId;
            to.fIsRoot = from.fIsRoot;
            to.fSelected = from.fSelected;
            to.fDefinitionId = from.fDefinitionId;
            to.fRootLibraryId = from.fRootLibraryId;
            to.fProduct = from.fProduct;
            to.fProductInterface = from.fProductInterface;
            to.fSourceSelectionProductInterface = from.fSourceSelectionProductInterface;
        }

        /// <summary>
        /// Only the three references are looked up; DefinitionId, RootLibraryId and the other
        /// values stay as copied.
        /// </summary>
        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            if (fProduct != null) Product = transferInfo.LookUpItem(fProduct);
            if (fProductInterface != null) ProductInterface = transferInfo.LookUpItem(fProductInterface);
            if (fSourceSelectionProductInterface != null) SourceSelectionProductInterface = transferInfo.LookUpItem(fSourceSelectionProductInterface);
        }
    }
}
