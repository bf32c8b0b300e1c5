/*
 * Describes an electrical template type. It holds a start template number, the electrical template
 * it belongs to and the electrical location format it is associated with, and collects the
 * selection typicals and location format level names that refer to it. Its linked owner is its
 * electrical template. It counts as in use when any selection typical or any base level
 * description refers to it, and that blocks deletion through the base ValidateDelete and Remove.
 * Copying moves its three stored fields, then resolves the template and location format references
 * through the transfer info.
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
    /// A kind of electrical template (drawing sheet).
    /// </summary>
    public class TemplateTypeElectrical : TemplateTypeBase, ITemplateTypeElectrical
    {
        internal const string TYPE_DISPLAY_STRING = "Template type electrical";
        internal const string TYPE_ID_STRING = "TPLTYPELEC";

        [Persistent("StartTemplate")]
        private int fStartTemplate;
        /// <summary>
        /// This is a plain reference, separate from TemplateElectrical.TemplateTypeElectrical.
        /// Setting one side does not set the other.
        /// </summary>
        [Persistent("TemplateElectrical")]
        private TemplateElectrical fTemplateElectrical;
        /// <summary>
        /// The association pairs this field with the same-named collection on
        /// LocationFormatElectrical, kept in step by XPO through the setter.
        /// </summary>
        [Persistent("LocationFormatElectrical"), Association("LocationFormatElectrical-TemplateTypeElectrical")]
        private LocationFormatElectrical fLocationFormatElectrical;

        public TemplateTypeElectrical(Session session) : base(session) { }

        public TemplateTypeElectrical(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fStartTemplate")]
        public int StartTemplate { get => fStartTemplate; set => SetPropertyValue(nameof(StartTemplate), ref fStartTemplate, value); }

        [PersistentAlias("fTemplateElectrical")]
        public TemplateElectrical TemplateElectrical { get => fTemplateElectrical; set => SetPropertyValue(nameof(TemplateElectrical), ref fTemplateElectrical, value); }

        [PersistentAlias("fLocationFormatElectrical")]
        public LocationFormatElectrical LocationFormatElectrical { get => fLocationFormatElectrical; set => SetPropertyValue(nameof(LocationFormatElectrical), ref fLocationFormatElectrical, value); }

        [Association("TemplateTypeElectrical-SelectionTypicalElectrical")]
        public XPCollection<SelectionTypicalElectrical> SelectionTypicalElectricals => GetCollection<SelectionTypicalElectrical>(nameof(SelectionTypicalElectricals));

        [Association("TemplateTypeElectrical-LocationFormatLevelName")]
        public XPCollection<LocationFormatLevelName> LocationFormatLevelNames => GetCollection<LocationFormatLevelName>(nameof(LocationFormatLevelNames));

        /// <summary>
        /// The XPO collection itself is returned as the interface type; no copy is made.
        /// </summary>
        public IEnumerable<ILocationFormatLevelName> GetLocationFormatLevelNames() => LocationFormatLevelNames;
        /// <summary>
        /// For example, with no level descriptions but one selection typical referring to the type,
        /// the first test is already true and the base check is skipped, so ValidateDelete refuses
        /// deletion.
        /// </summary>
        public override bool InUse => SelectionTypicalElectricals.Any() || base.InUse;

        ITemplateElectrical ITemplateTypeElectrical.TemplateElectrical => TemplateElectrical;

        /// <summary>
        /// The owner is null when no electrical template is set, and OwnerDefinitionId is then
        /// Guid.Empty.
        /// </summary>
        public override ILinkedOwner GetOwner() => TemplateElectrical;

        /// <summary>
        /// The start number and both references go straight into the copy's backing fields; the
        /// references are still the source's objects until ResolveReferences replaces them.
        /// </summary>
        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (TemplateTypeElectrical)source;
            var to = (TemplateTypeElectrical)copy;
            to.fStartTemplate = from.fStartTemplate;
            to.fTemplateElectrical = from.fTemplateElectrical;
            to.fLocationFormatElectrical = from.fLocationFormatElectrical;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // Each non-null reference is replaced through its setter with what the transfer info
            // looks up; null references stay null.
            if (fTemplateElectrical != null) TemplateElectrical = transferInfo.LookUpItem(fTemplateElectrical);
            if (fLocationFormatElectrical != null) LocationFormatElectrical = transferInfo.LookUpItem(fLocationFormatElectrical);
        }
    }
}
