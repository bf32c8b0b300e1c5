using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// A node of a product structure: a library product, a project product or a hardware product, with its
    /// structure code, product name and tag.
    /// </summary>
    [MapInheritance(MapInheritanceType.ParentTable)]
    public abstract class ProductStructureBase : FentavexOid, IProductStructureBase, ICopyable, IRemovable
    {
        [Persistent("StructureCode")]
        private string fStructureCode;
        [Persistent("ProductName")]
        private ProductName fProductName;
        [Persistent("ProductNameExtra")]
        private string fProductNameExtra;
        [Persistent("Tag")]
        private Tag fTag;

        protected ProductStructureBase(Session session) : base(session) { }

        protected ProductStructureBase(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        [PersistentAlias("fStructureCode")]
        public string StructureCode { get => fStructureCode; set => SetPropertyValue(nameof(StructureCode), ref fStructureCode, value); }

        [PersistentAlias("fProductName")]
        public ProductName ProductName { get => fProductName; set => SetPropertyValue(nameof(ProductName), ref fProductName, value); }

        [PersistentAlias("fProductNameExtra")]
        public string ProductNameExtra { get => fProductNameExtra; set => SetPropertyValue(nameof(ProductNameExtra), ref fProductNameExtra, value); }

        [PersistentAlias("fTag")]
        public Tag Tag { get => fTag; internal set => SetPropertyValue(nameof(Tag), ref fTag, value); }

        public string GetProductName() => ProductName?.LanguageValue;

        public string ProductFullName => string.IsNullOrEmpty(ProductNameExtra) ? GetProductName() : GetProductName() + " " + ProductNameExtra;

        public string ProductNameAsPath => this.GetPath(p => p.GetProductName() ?? string.Empty);

        public string ProductNameExtraAsPath => this.GetPath(p => p.ProductNameExtra ?? string.Empty);

        public string ProductFullNameAsPath => this.GetPath(p => p.ProductFullName ?? string.Empty);

        public virtual string StructureId => StructureCode;

        public virtual Project RootProject => null;

        public virtual IProduct Product => null;

        public Guid DefinitionId => GlobalId;

        public virtual ILinkedOwner GetOwner() => RootProject;

        IProductName IProductStructureBase.ProductName { get => ProductName; set => ProductName = (ProductName)value; }
        ITag IProductStructureBase.Tag => Tag;
        IProject IProductStructureBase.RootProject => RootProject;

        /// <summary>The node above this one; null at the top.</summary>
        protected internal abstract ProductStructureBase GetParentStructure();

        /// <summary>The nodes right below this one.</summary>
        protected internal abstract IList<ProductStructureBase> GetChildStructures();

        /// <summary>The structure code this node gets from its place in the structure.</summary>
        protected virtual string BuildStructureCode() => StructureCode;

        /// <summary>Sets the structure code of this node and of the nodes below it again.</summary>
        protected internal virtual void UpdateStructure()
        {
            StructureCode = BuildStructureCode();
            foreach (var child in GetChildStructures()) child.UpdateStructure();
        }

        /// <summary>Gives the copy its own instance of the product when a structure is copied.</summary>
        protected virtual void CopyInstanceProduct(ITransferInfo transferInfo, ProductStructureBase source, ProductStructureBase copy) { }

        /// <summary>Deletes the nodes below this one and the tag before the node goes.</summary>
        protected virtual void DeleteStructure()
        {
            foreach (var child in GetChildStructures().ToList()) child.Delete();
            fTag?.Delete();
        }

        /// <summary>Called once the node has been saved.</summary>
        protected virtual void AfterSaved() { }

        protected override void OnSaved()
        {
            base.OnSaved();
            AfterSaved();
        }

        protected override void OnDeleting()
        {
            DeleteStructure();
            base.OnDeleting();
        }

        /// <summary>A node is removed from its structure as it is deleted, with the nodes below it.</summary>
        public virtual string ValidateRemove() => ValidateDelete();

        public virtual void Remove() => Delete();

        public virtual ICopyable Copy() => throw new NotSupportedException(TypeDisp);

        /// <summary>Copies this node's fields into the given node, as a structure copy does.</summary>
        public virtual ICopyable Copy(ICopyable destination)
        {
            var copy = (ProductStructureBase)destination;
            using (var info = new TransferSession(ToggleState.Copy, this))
                TransferFields(this, copy, info);
            return copy;
        }

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (ProductStructureBase)source;
            var to = (ProductStructureBase)copy;
            to.fStructureCode = from.fStructureCode;
            to.fProductName = from.fProductName;
            to.fProductNameExtra = from.fProductNameExtra;
            CopyInstanceProduct(transferInfo, from, to);
        }
    }
}
