/*
 * Keeps a set of attribute definitions under a company standard and pushes attribute value changes
 * out to the matching attributes of every project under that standard. The CompanyStandard setter
 * keeps a two-way link: it clears the old standard's back reference and points the new one at this
 * definition. In a transfer, TransferFields copies each attribute into the target.
 * ResolveReferences then swaps the company standard for its counterpart known to the transfer
 * info. The owner id is worked out from the company standard on each read and written into its
 * stored field in OnSaving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public class ProjectDefinition: FentavexOid, IProjectDefinition, ILinkedOwner, IAttributeContainer, ILinked
    {
        private const string TYPE_DISPLAY_STRING = "ProjectDefinition";
        private const string TYPE_ID_STRING = "PROJECTDFN";

        /// <summary>
        /// The CompanySandard that the ProjectDefinition has been categorized under.
        /// </summary>
        [Persistent("CompanyStandard")] private CompanyStandard fCompanyStandard;

        /// <summary>
        /// Stored value of the OwnerDefinitionId property.
        /// </summary>
        [Persistent("OwnerDefinitionId")] private Guid fOwnerDefinitionId;

        /// <summary>
        /// Called by <see cref="Session"/> when a new object is created.
        /// Internal so the only the factory can create the bo.
        /// </summary>
        /// <param name="session"></param>
        internal ProjectDefinition(Session session)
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
        internal ProjectDefinition(Session session, FentavexBase source, ITransferInfo transferInfo)
            : base(session, source, transferInfo)
        {
        }

        #region Implement IBusinessObject interface

        public override string TypeDisp
        {
            get { return TYPE_DISPLAY_STRING; }
        }

        public override string TypeId
        {
            get { return TYPE_ID_STRING; }
        }

        #endregion // Implement IBusinessObject interface

        #region PersistentAlias

        /// <summary>
        /// Gets or sets the definition's company standard
        /// </summary>
        [PersistentAlias("fCompanyStandard")]
        public CompanyStandard CompanyStandard
        {
            get { return fCompanyStandard; }
            set
            {
                // Returning early on an unchanged value avoids a change notification and the
                // back-reference writes below for an assignment that does nothing.
                if (fCompanyStandard == value)
                {
                    // Hmm, no need to set the same company again.
                    return;
                }
                // The old standard is captured before SetPropertyValue overwrites the field, so
                // its back reference can still be cleared afterwards.
                CompanyStandard oldCompanyStandard = fCompanyStandard;
                bool e = SetPropertyValue<CompanyStandard>(nameof(CompanyStandard), ref fCompanyStandard, value); // Notification automatically send
                fCompanyStandard = value;
                // The old standard is only cleared when it still points here, so a standard that
                // has already been linked to another definition keeps that link.
                if (oldCompanyStandard != null && oldCompanyStandard.ProjectDefinition == this)
                {
                    oldCompanyStandard.ProjectDefinition = null;
                }
                if (fCompanyStandard != null)
                {
                    // Completing the other side of the link lets the standard reach this
                    // definition as well as the reverse.
                    fCompanyStandard.ProjectDefinition = this;
                }
            }
        }

        /// <summary>
        /// Gets the attributes of definition.
        /// </summary>
        [Association("ProjectDefinition_Attributes")]
        [Aggregated]
        public XPCollection<AttributeBase> Attributes
        {
            // This is the XPO side of the "ProjectDefinition_Attributes" association; [Aggregated]
            // makes the attributes part of this object, so they are deleted with it.
            get { return GetCollection<AttributeBase>(nameof(Attributes)); }
        }

        IEnumerable<IAttributeBase> IAttributeContainer.Attributes => Attributes;

        /// <summary>
        /// A new collection holding the definition's attributes, apart from the association.
        /// </summary>
        public XPCollection<AttributeBase> GetCollectionCopyWithAllAttributes() => new XPCollection<AttributeBase>(Session, Attributes.ToList());

        #endregion // PersistentAlias

        #region delete, copy, commit,...

        protected override void TransferFields(FentavexBase source, FentavexBase target, ITransferInfo transferInfo)
        {
            var src = ArgumentGuard.CastAs<ProjectDefinition>(source, false);
            var tar = ArgumentGuard.CastAs<ProjectDefinition>(target, false);
            base.TransferFields(src, tar, transferInfo);
            CopyAttributes(src, tar, transferInfo);
        }

        private void CopyAttributes(ProjectDefinition src, ProjectDefinition tar, ITransferInfo ti)
        {
            // Each source attribute is copied into the target's session and added to the target,
            // so the copy owns its own attribute objects rather than sharing the source's.
            foreach (AttributeBase srcA in src.Attributes)
            {
                var tarA = AttributeCopier.Copy(tar.Session, srcA, ti);

                tar.Attributes.Add(tarA);
            }
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // After the commit, LookUpItem maps the copied reference to its counterpart in the
            // target. Assigning through the property also runs the back-link logic above.
            CompanyStandard = transferInfo.LookUpItem(CompanyStandard);
        }
        
        /// <summary>
        /// Pushes the value ov of the member propertyName from a definition attribute to each
        /// linked project attribute and marks each one changed with reciom. It does nothing while
        /// the attribute is still loading, or when the attribute does not belong to this
        /// definition.
        /// </summary>
        internal void PropagateAttributeValue(AttributeBase ab, string propertyName, object ov, string reciom)
        {
            if (ab.IsLoading || Attributes.Contains(ab) == false)
            {
                return;
            }
            var propInfo = ab.ClassInfo.GetMember(propertyName);
            foreach (AttributeBase ab2 in GetLinkedAttributes(ab))
            {
                // A project without an attribute of the same DefinitionId yields a null entry,
                // which is skipped here.
                if (ab2 == null)
                {
                    continue;
                }
                propInfo.SetValue(ab2, ov);
                ab2.SetChanged(reciom);
            }
        }

        /// <summary>
        /// Gives the same result as GetLinkedAttributes under another name.
        /// </summary>
        internal List<AttributeBase> GetDerivedAttributes(AttributeBase attribute) => GetLinkedAttributes(attribute);

        /// <summary>
        /// Returns one entry per project of the company standard: the first project attribute with
        /// the same DefinitionId, or null. For example, a standard with three projects, one of
        /// which lacks the attribute, gives a list of three entries, one of them null. An attribute
        /// that does not belong to this definition gives an empty list.
        /// </summary>
        internal List<AttributeBase> GetLinkedAttributes(AttributeBase attribute)
        {
            if (!Attributes.Contains(attribute))
            {
                return new List<AttributeBase>();
            }
            List<AttributeBase> l = new List<AttributeBase>();
            foreach (Project project in CompanyStandard.Projects)
            {
                l.Add(project.Attributes.FirstOrDefault(e => e.DefinitionId == attribute.DefinitionId));
            }
            return l;
        }
        
        protected override void OnSaving()
        {
            base.OnSaving();
            // Copies the computed owner id into the stored field, so the saved column matches the
            // company standard at save time.
            fOwnerDefinitionId = OwnerDefinitionId;
        }

        [PersistentAlias("fOwnerDefinitionId")]
        public Guid OwnerDefinitionId
        {
            // The value is Guid.Empty when no company standard is set.
            get { return GetOwner()?.DefinitionId ?? Guid.Empty; }
        }

        public ILinkedOwner GetOwner()
        {
            return  fCompanyStandard;
        }

        /// <summary>
        /// Override the ValidateDelete method.
        /// </summary>
        /// <returns></returns> 
        public override string ValidateDelete()
        {
            // An empty string allows the delete.
            return string.Empty;
        }

        #endregion // delete, copy, commit,...

        #region IDefinition

        /// <summary>
        /// The definition id is this object's GlobalId.
        /// </summary>
        [Persistent("DefinitionId")] public Guid DefinitionId => GlobalId;

        public IAttributeContainer TopAttributeContainer => null;

        /// <summary>
        /// A new empty list is returned on each read; this definition has no bottom containers.
        /// </summary>
        public IList<IAttributeContainer> BottomAttributeContainers => new List<IAttributeContainer>(0);

        #endregion

        #region IValidatable

        public override string GetValidationTextOnSave()
        {
            // Checks that DefinitionId is not null before the base checks run.
            PredicateCaches.ValidateNotNull(Resources.ErrorDefinitionIdCannotBeNull, DefinitionId);
            return base.GetValidationTextOnSave();
        }

        #endregion

        #region IUseConfiguration

        public override List<string> ConfigurationProperties => new List<string>();

        public override bool RegisterConfigurationChange(IConfigurationChangeRegisterService registerService)
        {
            // Every call reports a configuration change.
            return registerService.AlwaysChanged();
        }

        #endregion
    }
}
