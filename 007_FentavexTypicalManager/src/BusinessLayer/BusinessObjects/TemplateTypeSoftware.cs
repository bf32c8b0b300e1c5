/*
 * Adds three things to a template type: the software template that owns it, a location format, and
 * links to level names and to software typical selections. The owning template is also the owner
 * that the linking code sees. Any selection that uses this type counts as a use of it. On copy,
 * TransferFields first writes the raw owner reference. ResolveReferences then reads that field and
 * swaps it for the matching object from the transfer, so it depends on the value TransferFields
 * wrote.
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
    /// A kind of software template.
    /// </summary>
    public abstract class TemplateTypeSoftware : TemplateTypeBase, ITemplateTypeSoftware
    {
        /// <summary>
        /// Plain persistent reference to the owning template, with no association attribute, unlike
        /// the location format below.
        /// </summary>
        [Persistent("TemplateSoftware")]
        private TemplateSoftware fTemplateSoftware;
        [Persistent("LocationFormatSoftware"), Association("LocationFormatSoftware-TemplateTypeSoftware")]
        private LocationFormatSoftware fLocationFormatSoftware;

        protected TemplateTypeSoftware(Session session) : base(session) { }

        protected TemplateTypeSoftware(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        [PersistentAlias("fTemplateSoftware")]
        public TemplateSoftware TemplateSoftware { get => fTemplateSoftware; set => SetPropertyValue(nameof(TemplateSoftware), ref fTemplateSoftware, value); }

        [PersistentAlias("fLocationFormatSoftware")]
        public LocationFormatSoftware LocationFormatSoftware { get => fLocationFormatSoftware; set => SetPropertyValue(nameof(LocationFormatSoftware), ref fLocationFormatSoftware, value); }

        [Association("TemplateTypeSoftware-LocationFormatLevelName")]
        public XPCollection<LocationFormatLevelName> LocationFormatLevelNames => GetCollection<LocationFormatLevelName>(nameof(LocationFormatLevelNames));

        /// <summary>
        /// The owner reported to the linking code is the software template; it is null when none is
        /// set.
        /// </summary>
        public override ILinkedOwner GetOwner() => TemplateSoftware;

        [Association("TemplateTypeSoftware-SelectionTypicalSoftware")]
        public XPCollection<SelectionTypicalSoftware> SelectionTypicalSoftwares => GetCollection<SelectionTypicalSoftware>(nameof(SelectionTypicalSoftwares));

        /// <summary>
        /// In use when at least one software typical selection refers to this type, or when the
        /// base type reports use for its own reasons.
        /// </summary>
        public override bool InUse => SelectionTypicalSoftwares.Any() || base.InUse;

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            ((TemplateTypeSoftware)copy).fTemplateSoftware = ((TemplateTypeSoftware)source).fTemplateSoftware;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // Maps the template to the matching object known to the transfer and sets it through
            // the property so the change is tracked; a null reference stays null.
            if (fTemplateSoftware != null) TemplateSoftware = transferInfo.LookUpItem(fTemplateSoftware);
        }
    }
}
