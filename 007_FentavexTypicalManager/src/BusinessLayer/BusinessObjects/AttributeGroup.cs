/*
 * Models a named attribute group that belongs to one company standard. Static look-ups are
 * delegated to the IAttributeGroupRepository that ServiceLocator returns. For linking, the group
 * identifies itself by its GlobalId, and its owner by the company standard's DefinitionId, falling
 * back to Guid.Empty. Copy builds a new group in the same session under the same company standard
 * and fills it with TransferFields. Remove first gets a message from ValidateDelete and deletes
 * only when that message is empty.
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
    /// A named group of attribute definitions.
    /// </summary>
    public class AttributeGroup : FentavexOid, IAttributeGroup
    {
        internal const string TYPE_DISPLAY_STRING = "Attribute group";
        internal const string TYPE_ID_STRING = "ATTRGROUP";

        [Persistent("Name")]
        private string fName;
        [Persistent("CompanyStandard"), Association("CompanyStandard-AttributeGroup")]
        private CompanyStandard fCompanyStandard;

        public AttributeGroup(Session session) : base(session) { }

        public AttributeGroup(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        /// <summary>The attribute groups of the active company standard.</summary>
        public static XPCollection<AttributeGroup> GetAll() => ServiceLocator.Get<IAttributeGroupRepository>().GetAttributeGroups();

        /// <summary>The group of the active company standard with that name, or null.</summary>
        public static AttributeGroup GetAttributeGroupByName(string name) => ServiceLocator.Get<IAttributeGroupRepository>().FindAttributeGroup(name);

        /// <summary>The group of the active company standard named as the given one, or null.</summary>
        public static AttributeGroup GetAttributeGroupByName(AttributeGroup group) => GetAttributeGroupByName(group?.Name);

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fName")]
        public string Name { get => fName; set => SetPropertyValue(nameof(Name), ref fName, value); }

        [PersistentAlias("fCompanyStandard")]
        public CompanyStandard CompanyStandard { get => fCompanyStandard; internal set => SetPropertyValue(nameof(CompanyStandard), ref fCompanyStandard, value); }

        /// <summary>
        /// The interface setter casts to CompanyStandard, so any other ICompanyStandard
        /// implementation throws InvalidCastException.
        /// </summary>
        ICompanyStandard IAttributeGroup.CompanyStandard { get => CompanyStandard; set => CompanyStandard = (CompanyStandard)value; }
        public Guid DefinitionId => GlobalId;
        /// <summary>
        /// Guid.Empty when the group has no company standard, for example a new group that has not
        /// been attached yet.
        /// </summary>
        public Guid OwnerDefinitionId => CompanyStandard?.DefinitionId ?? Guid.Empty;
        public ILinkedOwner GetOwner() => CompanyStandard;
        /// <summary>
        /// Sets CompanyStandard on the new object first; TransferFields then writes the same
        /// reference again together with the name.
        /// </summary>
        public ICopyable Copy() => Copy(new AttributeGroup(Session) { CompanyStandard = CompanyStandard });
        /// <summary>
        /// The destination must be an AttributeGroup or the cast throws. TransferFields runs with a
        /// null transfer info, and ResolveReferences is not called, so the copy keeps the same
        /// company standard reference.
        /// </summary>
        public ICopyable Copy(ICopyable destination)
        {
            var copy = (AttributeGroup)destination;
            TransferFields(this, copy, null);
            return copy;
        }
        public void Remove()
        {
            // A null or empty message allows the delete; any other text is thrown as a
            // FunctionalException and nothing is deleted.
            var message = ValidateRemove();
            if (!string.IsNullOrEmpty(message)) throw new Utils.Exceptions.FunctionalException(message);
            Delete();
        }
        /// <summary>
        /// Returns the delete check's message only and never calls Delete itself.
        /// </summary>
        public string ValidateRemove() => ValidateDelete();

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (AttributeGroup)source;
            var to = (AttributeGroup)copy;
            to.fName = from.fName;
            // Raw copy of the owner reference; ResolveReferences may later swap it for the mapped
            // company standard.
            to.fCompanyStandard = from.fCompanyStandard;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // Only a non-null owner is mapped, and the result goes through the setter so the
            // association is updated.
            if (fCompanyStandard != null) CompanyStandard = transferInfo.LookUpItem(fCompanyStandard);
        }
    }
}
