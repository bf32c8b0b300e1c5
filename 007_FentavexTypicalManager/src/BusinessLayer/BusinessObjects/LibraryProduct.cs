/*
 * Persists one node of the company standard's product tree: a library product with an optional
 * parent, aggregated children and the Product definition it stands for. Only some nodes store a
 * company standard; a node without one inherits it from its parent, and setting it also copies the
 * standard's root library id. Deleting a node first deletes its product definition and then raises
 * OnFentavexBaseDeleted after the base delete, while ValidateDelete blocks the delete as long as
 * that definition is in use. The transfer overrides copy the tree fields raw and then resolve the
 * parent through the transfer info.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// A product of the company standard's product structure; it holds the product definition and its variants.
    /// </summary>
    public class LibraryProduct : ProductStructureBase, ILibraryProduct
    {
        internal const string TYPE_DISPLAY_STRING = "Library product";
        internal const string TYPE_ID_STRING = "LIBPRODUCT";

        /// <summary>
        /// New products start as roots, and only the internal setter changes the flag.
        /// </summary>
        [Persistent("IsRoot")]
        private bool fIsRoot = true;
        [Persistent("ChildId")]
        private int fChildId;
        [Persistent("RootLibraryId")]
        private Guid fRootLibraryId;
        [Persistent("Parent"), Association("LibraryProduct-Children")]
        private LibraryProduct fParent;
        [Persistent("CompanyStandard"), Association("CompanyStandard-LibraryProduct")]
        private CompanyStandard fCompanyStandard;
        /// <summary>
        /// A plain reference, not an association. The link back from the definition is its
        /// ProductStructureBase, which RemoveProductDefinition clears.
        /// </summary>
        [Persistent("ProductDefinition")]
        private Product fProductDefinition;

        /// <summary>
        /// Raised from OnDeleted, after the base delete has run.
        /// </summary>
        public event EventHandler OnFentavexBaseDeleted;

        public LibraryProduct(Session session) : base(session) { }

        public LibraryProduct(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fIsRoot")]
        public bool IsRoot { get => fIsRoot; internal set => SetPropertyValue(nameof(IsRoot), ref fIsRoot, value); }

        [PersistentAlias("fChildId")]
        public int ChildId { get => fChildId; set => SetPropertyValue(nameof(ChildId), ref fChildId, value); }

        [PersistentAlias("fRootLibraryId")]
        public Guid RootLibraryId { get => fRootLibraryId; internal set => SetPropertyValue(nameof(RootLibraryId), ref fRootLibraryId, value); }

        [PersistentAlias("fParent")]
        public LibraryProduct Parent { get => fParent; set => SetPropertyValue(nameof(Parent), ref fParent, value); }

        [Association("LibraryProduct-Children"), Aggregated]
        public XPCollection<LibraryProduct> Children => GetCollection<LibraryProduct>(nameof(Children));

        [PersistentAlias("fCompanyStandard")]
        public CompanyStandard CompanyStandard
        {
            // Walks up the parent chain until it finds a node with its own standard, and gives
            // null if no node on the way has one.
            get => fCompanyStandard ?? fParent?.CompanyStandard;
            internal set
            {
                // SetPropertyValue returns true only on a real change. The root library id is
                // therefore copied only when the value changes to a non-null standard, and
                // clearing the standard leaves RootLibraryId as it was.
                if (SetPropertyValue(nameof(CompanyStandard), ref fCompanyStandard, value) && value != null) RootLibraryId = value.RootLibraryId;
            }
        }

        /// <summary>The product (modules, attributes, interfaces) this library product stands for.</summary>
        [PersistentAlias("fProductDefinition")]
        public Product ProductDefinition { get => fProductDefinition; internal set => SetPropertyValue(nameof(ProductDefinition), ref fProductDefinition, value); }

        /// <summary>
        /// The product's place in the library tree: the zero-padded sequence numbers from the root down.
        /// </summary>
        public string PositionId => this.GetPath(p => ((FentavexOid)p).SequenceNumber.ToString("D6"));

        /// <summary>
        /// Recurses up through the parents, so a product with no parent is its own root.
        /// </summary>
        public LibraryProduct RootProduct => fParent == null ? this : fParent.RootProduct;

        /// <summary>Whether the product definition is enabled.</summary>
        [NonPersistent]
        public bool Enabled { get => ProductDefinition.Enabled; set => ProductDefinition.Enabled = value; }

        /// <summary>Raised once the product has been saved.</summary>
        public new event EventHandler OnSaved;

        /// <summary>
        /// Raises the OnSaved event declared in this class, which hides any inherited event of that
        /// name.
        /// </summary>
        protected override void AfterSaved() => OnSaved?.Invoke(this, EventArgs.Empty);

        /// <summary>The root products of the company standard that can be added below this one: all but itself.</summary>
        public List<LibraryProduct> GetAvailableSubProducts()
            => CompanyStandard.LibraryProducts.Where(p => p.IsRoot && p != this).ToList();

        /// <summary>Sub-products can be added while the company standard holds another root product to add.</summary>
        public bool CanLinkSubProducts(out string failMessage)
        {
            // Example: in a standard with roots A and B, calling this on A finds B. With only A,
            // nothing is found, so the message is set and the method returns false.
            failMessage = GetAvailableSubProducts().Any() ? null : MessageCatalog.Lookup("There are no other products in the company standard to add.");
            return failMessage == null;
        }

        public override IProduct Product => ProductDefinition;

        public IProductConfiguration ProductConfiguration
        {
            get
            {
                // Queries the session for the first configuration entity pointing at this product
                // and wraps it in a new ProductConfiguration on every call. Gives null when there
                // is none.
                var entity = Session.Query<ProductConfigurationDE>().FirstOrDefault(c => c.LibraryProduct == this);
                return entity == null ? null : new ProductConfiguration(entity);
            }
        }

        /// <summary>
        /// A product without a definition is never in use.
        /// </summary>
        public bool InUse => ProductDefinition != null && ProductDefinition.InUse;

        /// <summary>
        /// A sub-product is owned by its parent, and a root product by its company standard.
        /// </summary>
        public ILinkedOwner Owner => (ILinkedOwner)fParent ?? CompanyStandard;

        public override ILinkedOwner GetOwner() => Owner;

        /// <summary>Drops the product definition, which goes with its library product.</summary>
        internal void RemoveProductDefinition()
        {
            // The definition is kept in a local before the property is cleared, so its
            // back-reference can still be checked below.
            var definition = ProductDefinition;
            if (definition == null) return;
            ProductDefinition = null;
            // The definition's ProductStructureBase is reset only when it still points to this
            // product; a definition tied to another structure keeps its link.
            if (definition.ProductStructureBase == this) definition.ProductStructureBase = null;
        }

        ILibraryProduct ILibraryProduct.Parent => Parent;
        ILibraryProduct ILibraryProduct.RootProduct => RootProduct;
        IProduct ILibraryProduct.ProductDefinition => ProductDefinition;
        IEnumerable<ILibraryProduct> ILibraryProduct.Children => Children;
        ICompanyStandard ILibraryProduct.CompanyStandard => CompanyStandard;

        /// <summary>
        /// These two overrides expose the tree to ProductStructureBase: the parent here, and a
        /// fresh list of the children below.
        /// </summary>
        protected internal override ProductStructureBase GetParentStructure() => Parent;

        protected internal override IList<ProductStructureBase> GetChildStructures() => Children.Cast<ProductStructureBase>().ToList();

        protected override void OnDeleting()
        {
            // The definition is deleted before the base deletion runs, so it goes together with
            // this product.
            ProductDefinition?.Delete();
            base.OnDeleting();
        }

        protected override void OnDeleted()
        {
            base.OnDeleted();
            // Invoked after base.OnDeleted, so handlers run once the base delete is done.
            OnFentavexBaseDeleted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The in-use check looks only at this product's own definition, not at its children.
        /// </summary>
        public override string ValidateDelete() => InUse ? MessageCatalog.Lookup(App.ResourceKeys.Delete_InUse) : base.ValidateDelete();

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (LibraryProduct)source;
            var to = (LibraryProduct)copy;
            to.fIsRoot = from.fIsRoot;
            to.fChildId = from.fChildId;
            to.fRootLibraryId = from.fRootLibraryId;
            // Parent and standard are copied raw, and only the parent is resolved again below. The
            // product definition is not transferred here.
            to.fParent = from.fParent;
            to.fCompanyStandard = from.fCompanyStandard;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // Uses the Parent setter to point the copy at the parent's counterpart found through
            // the transfer info.
            if (fParent != null) Parent = transferInfo.LookUpItem(fParent);
        }
    }
}
