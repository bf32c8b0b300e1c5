using DevExpress.Xpo;
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Node in a project's product tree. The parent is stored as a field, while children are read
    /// from the project's structure cache rather than from a collection.
    /// </summary>
    public class ProjectProduct :
        ProductStructureBase,
        IProjectProduct,
        INestable,
        INestable<ProjectProduct>,
        ILinked
    {
        /// <summary>
        /// A text presentation of the type of this class.
        /// </summary>
        public const string TYPE_DISPLAY_STRING = "Project product";

        /// <summary>
        /// A meager 9 character string presentation of the type for this class.
        /// </summary>
        internal const string TYPE_ID_STRING = "PROJPROD";

        [Persistent("InstanceProduct")]
        [Aggregated]
        private InstanceProductDE fInstanceProductDE;

        [Persistent("ParentProjectProduct")]
        private ProjectProduct fParentProjectProduct;

        [Association("Project-ProjectProduct")]
        [Persistent("Project")]
        private Project fProject;

        [Persistent("StructureId")]
        [Size(-1)]
        private string fStructureId;

        [PersistentAlias("fImportDate")]
        public DateTime? ImportDate
        {
            get { return fImportDate; }
            set
            {
                // Skips the setter when the value is unchanged, so no change notification or dirty
                // flag is raised.
                if (ImportDate == value)
                {
                    return;
                }
                bool e = SetPropertyValue(nameof(ImportDate), ref fImportDate, value);
            }
        }
        [Persistent("ImportDate")] private DateTime? fImportDate;

        [Persistent("ExternalRefId")]
        [Size(100)]
        private string fExternalRefId;

        [PersistentAlias("fExternalRefId")]
        public string ExternalRefId
        {
            get { return fExternalRefId; }

            set
            { 
                // Ordinal compare treats null and empty as different values, so switching between
                // them still counts as a change.
                if (String.CompareOrdinal(ExternalRefId, value) == 0)
                {
                    return;
                }
                bool e = SetPropertyValue(nameof(ExternalRefId), ref fExternalRefId, value);
            }
        }

        /// <summary>
        /// Uses the database key, so it stays 0 until the object has been saved.
        /// </summary>
        public int RefId => Oid;

        /// <summary>
        /// Like a setter for the <see cref="StructureId"/>. 
        /// Should not be called from outside, because the structure should
        /// stay unmodified. The ImportAndMap function sets the structureId.
        /// </summary>
        /// <param name="strucId"></param>
        internal void SetStructureId(string strucId)
        {
            if (String.CompareOrdinal(StructureId, strucId) == 0)
            {
                return;
            }
            bool e = SetPropertyValue(nameof(StructureId), ref fStructureId, strucId);
        }

        protected internal override void UpdateStructure()
        {
            ProjectProductImporter.UpdateStructure(this);
        }

        /// <summary>
        /// Gets whether this product has children.
        /// </summary>
        [NonPersistent]
        public bool HasChildren => Children.Any();

        /// <summary>
        /// Gets the underlying instance product.
        /// </summary>
        [PersistentAlias("fInstanceProductDE")]
        internal InstanceProductDE InstanceProduct
        {
            get { return fInstanceProductDE; }
            set
            {
                // The cached business wrapper is dropped before the new data entity is set, so the
                // next read builds a new wrapper from it.
                fBusinessInstanceProduct = null;
                SetPropertyValue(nameof(InstanceProduct), ref fInstanceProductDE, value);
            }
        }

        private InstanceProduct fBusinessInstanceProduct;
        /// <summary>
        /// Built on first read and reused until InstanceProduct changes or cached state is reset.
        /// </summary>
        public InstanceProduct BusinessInstanceProduct => fBusinessInstanceProduct ??
                                                          (fBusinessInstanceProduct =
                                                              InstanceProductFactory.Create(this.InstanceProduct));

        /// <summary>
        /// Gets the project
        /// </summary>
        [PersistentAlias("fProject")]
        public Project Project
        {
            get { return fProject; }
            internal set { var e = SetPropertyValue(nameof(Project), ref fProject, value); }
        }
        IProject IProjectProduct.Project => Project;

        /// <summary>
        /// Gets the Parent
        /// </summary>
        [PersistentAlias("fParentProjectProduct")]
        public ProjectProduct Parent
        {
            get { return fParentProjectProduct; }
            private set { SetPropertyValue(nameof(Parent), ref fParentProjectProduct, value); }
        }
        [NonPersistent]
        INestable INestable.Parent => Parent;
        IProjectProduct IProjectProduct.Parent => Parent;

        #region INestable<ProjectProduct> Members

        internal void AttachToParent(ProjectProduct parent)
        {
            // Unregisters first so the product is not listed twice in the structure, which would
            // let it be handled twice on store.
            Project?.ProjectStructure.Remove(this); // to remove from subscriber list, otherwise might be called twice when storing

            Parent = parent;
            var project = Project;
            project?.ProjectStructure.RegisterSubscriber(this, parent); // Register to get notified of structure change
        }

        /// <summary>
        /// Empty list when there is no project, because the tree is kept only in the project's
        /// structure.
        /// </summary>
        public IList<ProjectProduct> Children => Project?.ProjectStructure.GetChildren(this) ?? new List<ProjectProduct>();
        IEnumerable<IProjectProduct> IProjectProduct.Children => Children;

        #endregion

        /// <summary>
        /// Called by <see cref="Session"/> when a new object is created.
        /// Internal so the only the factory can create the bo.
        /// </summary>
        /// <param name="session"></param>
        internal ProjectProduct(Session session)
            : base(session)
        {

        }

        /// <summary>
        /// Called by the factory in the transfer mechanism. 
        /// This internal constructor created the copy.
        /// </summary>
        /// <param name="session"></param>
        /// <param name="source"></param>
        /// <param name="transferInfo"></param>
        internal ProjectProduct(Session session, ProjectProduct source, ITransferInfo transferInfo)
            : base(session, source, transferInfo)
        {

        }

        
        public ILinkedOwner GetRootOwner()
        {
            return LinkedOwnerExtensions.GetRoot(this);
        }

        public Guid OwnerDefinitionId => GetOwner()?.DefinitionId ?? Guid.Empty;

        public override string TypeDisp { get { return TYPE_DISPLAY_STRING; } }

        public override string TypeId { get { return TYPE_ID_STRING; } }

        #region Properties

        /// <summary>
        /// Returns the project this structure is connected to
        /// </summary>
        public override Project RootProject
        {
            // Normally this ProjectStructure is connected to a Project. However if the ProjectStructure is not yet connected to a project it is connected to a Project.Tag property. 
            // In that case get_Parent will be used to find the desired Project connection via the ProductStructures parents which finaly ends up at project.Tag
            get { return LinkedOwnerExtensions.GetRoot(this) as Project; }
        }

        public override string StructureId => fStructureId;

        #endregion

        #region Persistent platform methods

        /// <summary>
        /// The standard get owner method
        /// </summary>
        /// <returns></returns>
        public override ILinkedOwner GetOwner()
        {
            // The parent comes first, so only root products are owned directly by the project.
            return Parent ?? (ILinkedOwner)Project;
        }
        
        public override ValidationResultDto GetValidation(string propertyName)
        {
            return ProjectProductValidator.Validate(this, propertyName);
        }

        /// <summary>
        /// Delete this and its children recursive
        /// </summary>
        protected override void DeleteStructure()
        {
            // The whole subtree is flattened and deleted in one call before this node leaves the
            // structure, since children can no longer be found once it is removed.
            var children = TreeHelpers.Flatten(Children).ToList();
            Session.Delete(children);
            Project?.ProjectStructure.Remove(this);
            LinkedHelpers.Detach(this);

            base.DeleteStructure();
        }

        /// <summary>
        /// Unregisters from the project structure and deletes the instance product.
        /// </summary>
        protected override void OnDeleting()
        {
            // Removed from the structure before base deletion; the instance product is deleted
            // afterwards, and reading BusinessInstanceProduct may build the wrapper just for that.
            Project?.ProjectStructure.Remove(this);
            base.OnDeleting();
            ProductInterfaceExtensions.DeleteInstance(BusinessInstanceProduct);
        }

        protected internal override ProductStructureBase GetParentStructure()
        {
            return Parent;
        }

        protected internal override IList<ProductStructureBase> GetChildStructures()
        {
            return Children.ToList<ProductStructureBase>();
        }

        public override IProduct Product => BusinessInstanceProduct;

        /// <summary>
        /// The electrical modules this product holds in the project: one per electrical module entry
        /// of its instance product, selected because the entry exists.
        /// </summary>
        public IEnumerable<InstanceModuleElectrical> ProjectElectricalElements =>
            InstanceProduct?.InstanceModuleElectricals.Select(x => new InstanceModuleElectrical(x.ModuleElectrical, x, BusinessInstanceProduct))
            ?? Enumerable.Empty<InstanceModuleElectrical>();

        public override string GetValidationTextOnSave()
        {
            PredicateCaches.ValidateNotNull(Resources.ErrorProjectParentProjectIdCantBeNull, Project);
            return base.GetValidationTextOnSave();
        }

        #endregion

        #region Copy & Cloning

        /// <summary>
        /// Copy a project product branch, incl its children.
        /// </summary>
        /// <param name="branch"></param>
        /// <param name="ti"></param>
        /// <returns></returns>
        internal static ProjectProduct CloneWithChildren(ProjectProduct branch, ITransferInfo ti)
        {
            // copy the parent
            ProjectProduct copy = new ProjectProduct(branch.Session, branch, ti);
            // And recursive the children.
            CopyChildren(branch, copy, ti);
            return copy;
        }

        /// <summary>
        /// A copy of the level with its sub levels in the same project, beside the level, made in a transfer as the
        /// project's copy is.
        /// </summary>
        public override ICopyable Copy()
        {
            using (var transferInfo = new TransferSession(ToggleState.Copy, Project))
                return CloneWithChildren(this, transferInfo);
        }

        private static void CopyChildren(ProjectProduct source, ProjectProduct target, ITransferInfo ti)
        {
            // The children are materialized before the loop because adding copies to the project
            // changes the structure being read.
            foreach (ProjectProduct child in SequenceNumbers.Materialize(source.Children))
            {
                var theCopy = CloneWithChildren(child, ti);
                // The copy is added to the target's project; its parent still points to the source
                // parent until references are resolved.
                target.Project.ProjectProducts.Add(theCopy);
            }
        }

        #endregion

        #region overrides of FentavexBase

        /// <summary>
        /// Should be called after the properties are copied from the source BO to the target in the transfer mechanism.
        /// </summary>
        /// <param name="sourceBo">The original business object.</param>
        /// <param name="targetBo">The newly created business object with the props of the source copied in already.</param>
        /// <param name="ti">The objects involved in the Transfer operation.</param>

        protected override void TransferFields(FentavexBase sourceBo, FentavexBase targetBo, ITransferInfo transferInfo)
        {
            ProjectProduct source = ArgumentGuard.CastAs<ProjectProduct>(sourceBo, false);
            ProjectProduct target = ArgumentGuard.CastAs<ProjectProduct>(targetBo, false);
            base.TransferFields(source, target, transferInfo);
            // Project and parent are copied as source references and swapped for target
            // counterparts in ResolveReferences.
            target.fProject = source.fProject;
            target.fParentProjectProduct = source.fParentProjectProduct;
            target.fStructureId = source.fStructureId;
            target.ExternalRefId = source.ExternalRefId;
            // The copy gets its own tag, which takes the copy as its product when the references are resolved.
            if (source.Tag != null)
                target.Tag = new Tag(target.Session, source.Tag, transferInfo);
        }

        protected override void CopyInstanceProduct(ITransferInfo ti, ProductStructureBase e, ProductStructureBase p)
        {
            if (e is ProjectProduct src && src.InstanceProduct != null)
            {
                if (p is ProjectProduct tar)
                {
                    // The instance product is deep-copied so source and copy never share one
                    // aggregated entity.
                    tar.InstanceProduct = InstanceProductCopier.Copy(src.InstanceProduct, ti);
                }
            }

        }

        /// <summary>
        /// The values of the referenced properties are not copied but they are looked up by calling this method,
        /// after the object is committed. At that moment the ITransferInfo object should be able to find the 
        /// corresponding object in the target.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="transferInfo"></param>
        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            if (Project != null)
            {
                Project = transferInfo.LookUpItem(Project);
                // After the lookup the product joins the target project's list, and the project is
                // notified so its structure is rebuilt.
                Project.ProjectProducts.Add(this);
                Project.ProjectStructure.NotifyChanged(this);
            }
            if (Parent != null)
            {
                Parent = transferInfo.LookUpItem(Parent);
                // Refreshes the structure for the resolved parent so it lists this child.
                Parent.RefreshProjectStructure();
            }
        }

        #endregion

        #region Overrides of PersistentBase

        /// <summary>
        /// Overridden method to found out what property changed so that we can update some of our other properties
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        protected override void OnChanged(string propertyName, object oldValue, object newValue)
        {
            base.OnChanged(propertyName, oldValue, newValue);
            if (propertyName == nameof(InstanceProduct))
            {
                fBusinessInstanceProduct = null;
            }
        }

        protected override void ResetCachedState()
        {
            base.ResetCachedState();
            fBusinessInstanceProduct = null;
            // After a reload the wrapper is dropped and the structure is told again, since the
            // parent may have changed.
            RefreshProjectStructure();
        }

        internal void RefreshProjectStructure()
        {
            Project?.ProjectStructure.NotifyChanged(this);
        }

        #endregion


        #region IUseConfiguration

        public override List<string> ConfigurationProperties => base.ConfigurationProperties.Concat(new List<string>()
        {
            ResourceStrings.GetMessage(102529),
            nameof(ExternalRefId),
            nameof(ImportDate),
        }).ToList();

        #endregion
    }
}
