using System;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Represents a product definition.
    /// </summary>
    public sealed class Product :
        ModuleBase, IProduct
    {
        /// <summary>
        /// Represents the type of the object as a string.
        /// </summary>
        public const string TYPE_DISPLAY_STRING = "Product";
        
        /// <summary>
        /// Represents the type of the object as a string.
        /// </summary>
        public const string TYPE_ID_STRING = "MDLPRODCT";

        /// <summary>
        /// Represents the ID of the object.
        /// </summary>
        [Persistent("Id")]
        private string fId;

        /// <summary>
        /// Represents the product configuration object.
        /// </summary>
        [Persistent(nameof(ProductStructureBase))]
        private LibraryProduct fLibraryProduct;
        
        /// <summary>
        /// Initializes a new instance of the Product class.
        /// </summary>
        /// <param name="session">The session to associate with the new instance.</param>
        internal Product(Session session) : base(session)
        {
        }

        /// <summary>
        /// Initializes a new instance of the Product class.
        /// </summary>
        /// <param name="session">Session to be used for initialization.</param>
        /// <param name="source">Product to be copied.</param>
        /// <param name="transferInfo">Transfer information.</param>
        internal Product(Session session, Product source, ITransferInfo transferInfo) : base(session, source, transferInfo)
        {
        }

        /// <summary>
        /// Represents the type display string for the class.
        /// </summary>
        public override string TypeDisp => TYPE_DISPLAY_STRING;

        /// <summary>
        /// Represents the type ID string for the class.
        /// </summary>
        public override string TypeId => TYPE_ID_STRING;

        /// <summary>
        /// Gets or sets the ID of the object.
        /// </summary>
        /// <value>The Id property represents the ID of the object.</value>
        [PersistentAlias(nameof(fId))]
        public string Id
        {
            // The stored value is whatever StringChecks.IsBlank returned for the last accepted
            // assignment.
            get { return this.fId; }
            set
            {
                // The incoming value is normalised first, so the equality check compares the
                // normalised form.
                value = StringChecks.IsBlank(value);
                if (fId == value)
                    return;
                // A derived product ignores every Id change without raising an error, so the Id of
                // a derived product only changes through copying.
                if (IsDerived)
                    return;
                // Only an unsaved product changes its field in place. A saved root goes through
                // SaveCopyWithNewValue, which receives the field name so the change can be applied
                // as a new copy.
                if (IsNew)
                    SetPropertyValue(nameof(fId), ref fId, value);
                else 
                    ((IRootDerived)this).SaveCopyWithNewValue(nameof(Id), value, nameof(fId));
            }
        }

        /// <summary>
        /// Represents a boolean property that indicates whether the Name field is read-only or not.
        /// </summary>
        protected override bool IsNameReadOnly => true;

        /// <summary>
        /// Represents a non-persistent property that gets the spare status.
        /// </summary>
        [NonPersistent]
        public bool IsSpare => ProductExtensions.IsSpareProduct(this);

        /// <summary>
        /// Represents a structure that contains base structure of Library Product.
        /// </summary>
        [PersistentAlias(nameof(fLibraryProduct))]
        public LibraryProduct ProductStructureBase
        {
            get { return fLibraryProduct; }
            internal set
            {
                // The equality check returns early, so assigning the same library product does not
                // rewire the back-reference or raise a change notification.
                if (fLibraryProduct == value)
                    return;
                var oldValue = fLibraryProduct;
                // The field is updated before the back-references are touched, so any code
                // triggered by setting ProductDefinition sees the new value here.
                fLibraryProduct = value;

                // The old library product is only cleared if it still points to this product. This
                // avoids removing a definition that some other product has since claimed.
                if (oldValue != null)
                    if (oldValue.ProductDefinition == this)
                        oldValue.ProductDefinition = null;
                // This keeps the relation two-way: every library product assigned here gets this
                // product as its ProductDefinition.
                if (fLibraryProduct != null)
                    fLibraryProduct.ProductDefinition = this;
                OnChanged(nameof(ProductStructureBase));
            }
        }

        /// <summary>
        /// Gets the product configuration associated with the product.
        /// </summary>
        public IProductConfiguration ProductConfiguration => this.ProductStructureBase.ProductConfiguration;

        IProductStructureBase IProduct.ProductStructureBase => this.ProductStructureBase;

        /// <summary>
        /// Is used for displaying and editing additional name of the selected product.
        /// </summary>
        [NonPersistent]
        public string NameExtra
        {
            // Both accessors pass through to the library product. Reads give null and writes are
            // dropped when no library product is linked.
            get => this.ProductStructureBase?.ProductNameExtra;
            set
            {
                if (this.ProductStructureBase != null)
                    this.ProductStructureBase.ProductNameExtra = value;
            }
        }

        /// <summary>
        /// Is used for displaying and editing name of the selected product.
        /// </summary>
        [NonPersistent]
        public ProductName ProductName
        {
            get => this.ProductStructureBase?.ProductName;
            set
            {
                if (this.ProductStructureBase != null)
                    this.ProductStructureBase.ProductName = value;
            }
        }

        /// <summary>
        /// Represents the full name of the product.
        /// </summary>
        [NonPersistent]
        internal string FullName => this.ProductStructureBase?.ProductFullName;

        /// <summary>
        /// Represents the full name of the product as a path.
        /// </summary>
        [NonPersistent]
        public string FullNameAsPath => this.ProductStructureBase?.ProductFullNameAsPath;

        /// <summary>
        /// Represents the Id of the object as a path.
        /// </summary>
        [NonPersistent]
        public string IdAsPath => this.ProductStructureBase.GetPath(p => p.Product?.Id ?? string.Empty) ?? Id;

        /// <summary>
        /// Is used for displaying and editing description of the selected product.
        /// </summary>
        [NonPersistent]
        public string DescriptionAsPath => this.ProductStructureBase.GetPath(p => p.Product?.Description ?? string.Empty) ?? Description;

        /// <summary>
        /// Represents an association between Product and InstanceProductDE.
        /// </summary>
        [Association("Product-InstanceProduct")]
        public XPCollection<InstanceProductDE> InstanceProducts => GetCollection<InstanceProductDE>(nameof(InstanceProducts));

        /// <summary>
        /// Represents the association between Product and ModuleElectrical.
        /// </summary>
        [Aggregated, Association("Product-ModuleElectrical")]
        public XPCollection<ModuleElectrical> ModuleElectricals => GetCollection<ModuleElectrical>(nameof(ModuleElectricals));
        System.Collections.Generic.IEnumerable<IModuleElectrical> IProduct.ModuleElectricals => ModuleElectricals;

        /// <summary>
        /// Represents an association between Product and ModuleScada.
        /// </summary>
        [Aggregated, Association("Product-ModuleScada")]
        public XPCollection<ModuleScada> ModuleScadas => GetCollection<ModuleScada>(nameof(ModuleScadas));
        System.Collections.Generic.IEnumerable<IModuleScada> IProduct.ModuleScadas => ModuleScadas;

        /// <summary>
        /// Represents an association between Product and ModuleLogical.
        /// </summary>
        [Aggregated, Association("Product-ModuleLogical")]
        public XPCollection<ModuleLogical> ModuleLogicals => GetCollection<ModuleLogical>(nameof(ModuleLogicals));
        System.Collections.Generic.IEnumerable<IModuleLogical> IProduct.ModuleLogicals => ModuleLogicals;

        /// <summary>
        /// Represents a module document associated with a product.
        /// </summary>
        [Aggregated, Association("Product-ModuleDocument")]
        public XPCollection<ModuleDocument> ModuleDocuments => GetCollection<ModuleDocument>(nameof(ModuleDocuments));
        System.Collections.Generic.IEnumerable<IModuleDocument> IProduct.ModuleDocuments => ModuleDocuments;

        /// <summary>
        /// Represents an association between Product and ModuleIo.
        /// </summary>
        [Aggregated, Association("Product-ModuleIo")]
        public XPCollection<ModuleIo> ModuleIos => GetCollection<ModuleIo>(nameof(ModuleIos));
        System.Collections.Generic.IEnumerable<IModuleIo> IProduct.ModuleIos => ModuleIos;
        /// <summary>
        /// This product exposes no single I/O module library or panel through IProduct. The I/O
        /// module libraries are reached through IoModuleLibraries instead.
        /// </summary>
        IIoModuleLibrary IProduct.IoModuleLibrary => null;
        /// <summary>
        /// Gets the collection of IoModuleLibrary associated with the current product.
        /// </summary>
        /// <remarks>
        /// This property retrieves the collection of IoModuleLibrary by calling the GetIoModuleLibraries method, 
        /// passing in the current product instance.
        /// </remarks>
        /// <returns>
        /// Read-only collection of IoModuleLibrary associated with the current product.
        /// </returns>
        public XPCollection<IoModuleLibrary> IoModuleLibraries => this.GetIoModuleLibraries();

        /// <summary>
        /// Represents a panel object in a product object.
        /// </summary>
        IPanel IProduct.Panel => null;

        /// <summary>
        /// Gets the collection of attribute relations.
        /// </summary>
        /// <returns>An XPCollection of AttributeRelation objects.</returns>
        [Association("Product-AttributeRelation"), Aggregated]
        internal XPCollection<AttributeRelation> AttributeRelations => GetCollection<AttributeRelation>(nameof(AttributeRelations));
        System.Collections.Generic.IEnumerable<IAttributeRelation> IProduct.AttributeRelations => AttributeRelations;

        /// <summary>
        /// Gets the collection of selection product interfaces.
        /// </summary>
        /// <returns>An XPCollection of SelectionProductInterface objects.</returns>
        [Association("Product-SelectionProductInterface"), Aggregated]
        public XPCollection<SelectionProductInterface> SelectionProductInterfaces => GetCollection<SelectionProductInterface>(nameof(SelectionProductInterfaces));

        System.Collections.Generic.IEnumerable<ISelectionProductInterface> IProduct.SelectionProductInterfaces => SelectionProductInterfaces;
        /// <summary>
        /// Copies the values of the given FentavexBase object to the specified FentavexBase object.
        /// </summary>
        /// <param name="source">The FentavexBase object to be copied.</param>
        /// <param name="copy">The FentavexBase object to copy the values to.</param>
        /// <param name="transferInfo">The transfer information.</param>
        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            // Both casts pass false to ArgumentGuard.CastAs, and the rest of the copy dereferences
            // parent and child without a null check, so both arguments are expected to be
            // Products.
            var parent = ArgumentGuard.CastAs<Product>(source, false);
            var child = ArgumentGuard.CastAs<Product>(copy, false);
            // Called on the source before the base copy runs, and OnDeleting makes the same call
            // first, so preserving collection dependents comes before any other work in both
            // paths.
            parent.MarkCollectionDependentAsPreserved();
            base.TransferFields(parent, child, transferInfo);
            // The id is written straight to the field rather than through Id, because the setter
            // would skip the write for a derived child and would take the SaveCopyWithNewValue
            // path for a product that is not new.
            child.fId = parent.fId;
            // When an IoModuleLibrary is being derived, the child keeps no link to the library
            // product. In every other copy or derive it shares the parent's ProductStructureBase.
            if (!(transferInfo.TransferredItem is IoModuleLibrary && transferInfo.IsDeriving))
                child.fLibraryProduct = parent.ProductStructureBase;
            // Each module collection is rebuilt in the child's session with new objects made by
            // the copy constructors, so no module instance is shared between the parent and the
            // child.
            CopyProductElectrical(parent, child, transferInfo);
            CopyProductScada(parent, child, transferInfo);
            CopyProductLogical(parent, child, transferInfo);
            CopyProductDocument(parent, child, transferInfo);
            CopyProductIo(parent, child, transferInfo);
            // Attribute relations and selection interfaces are handled apart from the modules,
            // because a root product being derived derives these items instead of copying them.
            CopyProductAttributeRelations(parent, child, transferInfo);
            CopyProductSelectionProductInterfaces(parent, child, transferInfo);
        }

        private void CopyProductElectrical(Product e, Product x, ITransferInfo y)
        {
            foreach (var moduleElectrical in e.ModuleElectricals)
            {
                var copy = new ModuleElectrical(x.Session, moduleElectrical, y);
                x.ModuleElectricals.Add(copy);
            }
        }

        private void CopyProductScada(Product e, Product x, ITransferInfo y)
        {
            foreach (var moduleScada in e.ModuleScadas)
            {
                var copy = new ModuleScada(x.Session, moduleScada, y);
                x.ModuleScadas.Add(copy);
            }
        }

        private void CopyProductLogical(Product e, Product x, ITransferInfo y)
        {
            foreach (var moduleLogical in e.ModuleLogicals)
            {
                var copy = new ModuleLogical(x.Session, moduleLogical, y);
                x.ModuleLogicals.Add(copy);
            }
        }

        private void CopyProductDocument(Product e, Product x, ITransferInfo y)
        {
            foreach (var moduleDocument in e.ModuleDocuments)
            {
                var copy = new ModuleDocument(x.Session, moduleDocument, y);
                x.ModuleDocuments.Add(copy);
            }
        }

        private void CopyProductIo(Product e, Product x, ITransferInfo y)
        {
            foreach (var moduleIo in e.ModuleIos)
            {
                var copy = new ModuleIo(x.Session, moduleIo, y);
                x.ModuleIos.Add(copy);
            }
        }

        private void CopyProductAttributeRelations(Product e, Product x, ITransferInfo y)
        {
            foreach (var attributeRelation in e.AttributeRelations)
            {
                AttributeRelation copy;
                // A relation is derived only when three things hold together: the relation is a
                // root, the transfer is a derivation, and the source product is a root. Otherwise
                // it is copied, even when deriving from a product that is already derived.
                if (attributeRelation.IsRoot && y.IsDeriving && e.IsRoot)
                    copy = attributeRelation.Derive(y) as AttributeRelation;
                else
                    copy = new AttributeRelation(x.Session, attributeRelation, y);
                x.AttributeRelations.Add(copy);
            }
        }

        private void CopyProductSelectionProductInterfaces(Product e, Product x, ITransferInfo y)
        {
            // Unlike attribute relations, this test does not look at each item's IsRoot. When a
            // root product is derived, every selection interface is derived.
            if (y.IsDeriving && e.IsRoot)
            {
                foreach (var item in e.SelectionProductInterfaces)
                {
                    // The as cast yields null if Derive returns a different type, and that null is
                    // then added.
                    SelectionProductInterface selectionProductInterface = item.Derive(y) as SelectionProductInterface;
                    x.SelectionProductInterfaces.Add(selectionProductInterface);
                }
            }
            else
            {
                foreach (var item in e.SelectionProductInterfaces)
                {
                    var selectionProductInterface = new SelectionProductInterface(x.Session, item, y);
                    x.SelectionProductInterfaces.Add(selectionProductInterface);
                }
            }
        }

        /// <summary>
        /// Link the product to the actual version of the product configuration if found
        /// </summary>
        /// <param name="source">The FentavexBase object.</param>
        /// <param name="transferInfo">The ITransferInfo object containing the transfer information.</param>
        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // After a transfer, the library product reference is swapped for the matching item in
            // the transfer, and the assignment goes through the property. This sets the new
            // target's ProductDefinition to this product and clears it on the old target if it
            // still pointed here.
            this.ProductStructureBase = transferInfo.LookUpItem(this.ProductStructureBase);
        }

        /// <summary>
        /// Creates a copy of the current FentavexBase object.
        /// </summary>
        /// <returns>
        /// A new FentavexBase object that is a copy of the current object.
        /// </returns>
        public override ICopyable Copy()
        {
            // The parameterless copy always throws. Copying must go through the session-based copy
            // path, which ends in CopyDataTo.
            throw new NotSupportedException("ICopyable Copy(), please use FentavexBase Copy(Session sourceSession, Session destinationSession)");
        }

        /// <summary>
        /// Derive a new product from this product and transfers the values to the new object.
        /// </summary>
        /// <param name="transferInfo">The transfer information.</param>
        /// <returns>
        /// The derived product.
        /// </returns>
        public override IRootDerived Derive(ITransferInfo transferInfo)
        {
            // The copy constructor runs CopyDataTo, so the derived product gets the same Id,
            // library product link and copied or derived children as the source before the flags
            // below are set.
            var result = new Product(Session, this, transferInfo);
            // Once IsRoot is false, later Derive calls on this result copy attribute relations and
            // selection interfaces instead of deriving them. That follows from the e.IsRoot checks
            // in the copy helpers.
            result.IsRoot = false;
            // DefinitionId is carried over so the derived product stays tied to the same
            // definition as its source, and DerivationSource is cleared explicitly.
            result.DefinitionId = DefinitionId;
            result.DerivationSource = null;
            return result;
        }

        /// <summary>
        /// Gets the product name of the library product.
        /// </summary>
        /// <remarks>
        /// This method is used to retrieve the product name of the library product associated with the current product object.
        /// If the library product is null, the method returns null.
        /// </remarks>
        /// <returns>
        /// The product name of the library product, or null if the library product is null.
        /// </returns>
        protected override string GetNameInner()
        {
            return this.ProductStructureBase?.GetProductName();
        }

        /// <summary>
        /// Gets the owner of the product.
        /// </summary>
        /// <remarks>
        /// This method overrides the base implementation to return the owner of the product. If the owner is a <see cref="ProductStructureBase"/> object, it is returned. Otherwise, the base implementation is called to get the owner.
        /// </remarks>
        /// <returns>
        /// The owner of the product, which can be a <see cref="ProductStructureBase"/> object or an object returned by the base implementation.
        /// </returns>
        public override ILinkedOwner GetOwner()
        {
            ILinkedOwner owner = this.ProductStructureBase;
            // A linked library product always wins as owner. The base owner is used only when the
            // link is null.
            return owner ?? base.GetOwner();
        }

        /// <summary>
        /// Gets the validation result for a given property name.
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        /// <returns>The validation result DTO, or null if no validation result is available.</returns>
        public override ValidationResultDto GetValidation(string propertyName)
        {
            switch (propertyName)
            {
                // The case label is the field name, not Id, so a validation request for "fId" runs
                // the full validation.
                case nameof(fId):
                    return ValidationResultDto.Create(this.FullValidation());
                // ProductDefinition is never reported as invalid here.
                case "ProductDefinition":
                    return null;
                default:
                    return base.GetValidation(propertyName);
            }
        }

        /// <summary>
        /// Retrieves the validation text on save.
        /// </summary>
        /// <remarks>
        /// This method is used to retrieve the validation text that should be displayed when saving the product.
        /// </remarks>
        /// <returns>
        /// The validation text on save.
        /// </returns>
        public override string GetValidationTextOnSave()
        {
            return this.FullValidation();
        }
        
        /// <summary>
        /// Checks if the owner of the current product is either ProductStructureBase or IoModuleLibrary.
        /// </summary>
        /// <returns>True if the owner is either ProductStructureBase or IoModuleLibrary; otherwise, throws a TechnicalException.</returns>
        protected internal override bool IsOwnerValid()
        {
            var owner = GetOwner();
            // When neither owner type matches, the method throws instead of returning false, so a
            // caller never sees a false result from this override.
            if (owner is ProductStructureBase)
                return true;
            if (owner is IoModuleLibrary)
                return true;
            throw new TechnicalException("The owner of the product is not valid.");
        }
        
        /// <summary>
        /// Returns the selection type of the product.
        /// </summary>
        /// <remarks>
        /// The returned selection type is always SelectionType.Product.
        /// </remarks>
        /// <returns>
        /// The selection type of the product.
        /// </returns>
        internal override SelectionType SelectionType()
        {
            return Interface.BusinessLayer.Enum.SelectionType.Product;
        }
        
        /// <summary>
        /// This method is called when the object is being deleted.
        /// </summary>
        protected override void OnDeleting()
        {
            this.MarkCollectionDependentAsPreserved();
            // Only a derived spare product detaches its library product when deleted. Deleting a
            // root or a non-spare product leaves the library product's definition in place.
            if (this.IsDerived)
                if (this.IsSpare)
                    this.ProductStructureBase?.RemoveProductDefinition();
            // The base deletion runs last, after the library product has been detached.
            base.OnDeleting();
        }

        /// <summary>
        /// Checks if the product is in use.
        /// </summary>
        /// <returns>
        /// <c>true</c> if the product is in use; otherwise, <c>false</c>.
        /// </returns>
        public override bool InUse => IoModuleLibraries.FirstOrDefault() != null || InstanceProducts.Any() || base.InUse;

        /// <summary>
        /// Gets the list of bottom attribute containers associated with this product.
        /// </summary>
        /// <returns>
        /// A list of IAttributeContainer objects representing the bottom attribute containers.
        /// </returns>
        public override System.Collections.Generic.IList<IAttributeContainer> BottomAttributeContainers
        {
            get
            {
                // The module collections are appended to the list returned by the base, in
                // document, logical, SCADA, electrical and then I/O order.
                var result = base.BottomAttributeContainers;
                AddCollectionItems(result, this.ModuleDocuments);
                AddCollectionItems(result, this.ModuleLogicals);
                AddCollectionItems(result, this.ModuleScadas);
                AddCollectionItems(result, this.ModuleElectricals);
                AddCollectionItems(result, this.ModuleIos);
                return result;
            }
        }

        /// <summary>
        /// Retrieves the collection of objects of the specified type from the database.
        /// </summary>
        /// <param name="type">The type of objects to retrieve.</param>
        /// <returns>The collection of objects of the specified type.</returns>
        protected override XPBaseCollection GetCollectionByType(Type type)
        {
            // Each module type is mapped to its own aggregated collection. Any other type falls
            // back to the base lookup.
            if (type == typeof(ModuleDocument))
                return ModuleDocuments;
            if (type == typeof(ModuleLogical))
                return ModuleLogicals;
            if (type == typeof(ModuleScada))
                return ModuleScadas;
            if (type == typeof(ModuleElectrical))
                return ModuleElectricals;
            if (type == typeof(ModuleIo))
                return ModuleIos;
            return base.GetCollectionByType(type);
        }

        /// <summary>
        /// The product's property paths as criteria operands, for grid columns and filters.
        /// </summary>
        public static class Fields
        {
            public static readonly OperandProperty Id = new OperandProperty(nameof(Product.Id));
            public static readonly OperandProperty Name = new OperandProperty(nameof(Product.Name));
            public static readonly OperandProperty Description = new OperandProperty(nameof(Product.Description));
            public static readonly OperandProperty Group = new OperandProperty(nameof(Product.Group));
            public static readonly OperandProperty SubGroup = new OperandProperty(nameof(Product.SubGroup));

            /// <summary>
            /// Paths through the product's library product.
            /// </summary>
            public static class ProductStructureBase
            {
                public static readonly OperandProperty SequenceNumber = new OperandProperty(nameof(Product.ProductStructureBase) + "." + nameof(FentavexOid.SequenceNumber));
            }
        }

        /// <summary>
        /// Gets the class filter for objects.
        /// </summary>
        /// <remarks>
        /// The class filter determines which objects are displayed or included in calculations based on the specified criteria.
        /// The filter is returned as a <see cref="CriteriaOperator"/> object.
        /// </remarks>
        /// <returns>
        /// The class filter as a <see cref="CriteriaOperator"/> object, or null if no filter is applied.
        /// </returns>
        protected override CriteriaOperator GetFilterCriteria()
        {
            // Returning null applies no class filter.
            return null;
        }
        
        /// <summary>
        /// Applies the configuration change to the product.
        /// </summary>
        /// <param name="service">The configuration change register service.</param>
        /// <returns>True if the configuration change results in a change in the product; otherwise, false.</returns>
        public override bool RegisterConfigurationChange(IConfigurationChangeRegisterService service)
        {
            // A product with at least one instance product is always reported as changed by a
            // configuration change. A product without instance products is never reported as
            // changed.
            return this.InstanceProducts.Any()
                ? service.AlwaysChanged()
                : service.NeverChanged();
        }
    }
}
