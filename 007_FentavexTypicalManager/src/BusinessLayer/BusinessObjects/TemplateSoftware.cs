/*
 * Holds the state shared by the software template kinds: a lock flag, the software location the
 * template belongs to, its software template type and an aggregated set of selection typicals. As
 * on the electrical template, the first typical flagged IsTemplateTypical is the template typical,
 * and the others are the placed typicals. GetTemplateFileNameForGeneration returns that typical's
 * FileName. When there is no template typical, or its FileName is null, it falls back to the
 * module's Name. Subclasses supply only Copy and Derive, while field transfer and reference lookup
 * for all of them happen here.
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
    /// A software template of a software location.
    /// </summary>
    public abstract class TemplateSoftware : TemplateBase, ITemplateSoftware
    {
        [Persistent("IsLocked")]
        private bool fIsLocked;
        /// <summary>
        /// The association pairs this field with the same-named collection on SoftwareLocation,
        /// which XPO keeps in step when the setter changes it.
        /// </summary>
        [Persistent("SoftwareLocation"), Association("SoftwareLocation-TemplateSoftware")]
        private SoftwareLocation fSoftwareLocation;
        [Persistent("TemplateTypeSoftware")]
        private TemplateTypeSoftware fTemplateTypeSoftware;

        protected TemplateSoftware(Session session) : base(session) { }

        protected TemplateSoftware(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        [PersistentAlias("fIsLocked")]
        public bool IsLocked { get => fIsLocked; set => SetPropertyValue(nameof(IsLocked), ref fIsLocked, value); }

        /// <summary>
        /// The setter is internal, so subclasses' Copy and other code in this assembly can set the
        /// location, but outside callers cannot.
        /// </summary>
        [PersistentAlias("fSoftwareLocation")]
        public SoftwareLocation SoftwareLocation { get => fSoftwareLocation; internal set => SetPropertyValue(nameof(SoftwareLocation), ref fSoftwareLocation, value); }

        [PersistentAlias("fTemplateTypeSoftware")]
        public TemplateTypeSoftware TemplateTypeSoftware { get => fTemplateTypeSoftware; set => SetPropertyValue(nameof(TemplateTypeSoftware), ref fTemplateTypeSoftware, value); }

        /// <summary>
        /// The collection is Aggregated, so XPO deletes these selection typicals together with the
        /// template.
        /// </summary>
        [Association("TemplateSoftware-SelectionTypicalSoftware"), Aggregated]
        public XPCollection<SelectionTypicalSoftware> SelectionTypicalSoftwares => GetCollection<SelectionTypicalSoftware>(nameof(SelectionTypicalSoftwares));

        /// <summary>
        /// The collection is enumerated on each read, and the result is null when no typical is
        /// flagged.
        /// </summary>
        public SelectionTypicalSoftware TemplateTypical => SelectionTypicalSoftwares.FirstOrDefault(t => t.IsTemplateTypical);
        ISelectionTypicalSoftware ITemplateSoftware.TemplateTypical => TemplateTypical;
        public IEnumerable<SelectionTypicalSoftware> TypicalSoftwares => SelectionTypicalSoftwares.Where(t => !t.IsTemplateTypical);
        IEnumerable<ISelectionTypicalSoftware> ITemplateSoftware.TypicalSoftwares => TypicalSoftwares;
        /// <summary>
        /// A new list is built on each read. Adding to it does not add to the template, and later
        /// changes to the collection are not seen in a list already taken.
        /// </summary>
        public List<ISelectionTypicalSoftware> Typicals => TypicalSoftwares.Cast<ISelectionTypicalSoftware>().ToList();
        /// <summary>The file the generator writes this template to: the template typical's file name.</summary>
        public string GetTemplateFileNameForGeneration() => TemplateTypical?.FileName ?? Name;
        /// <summary>
        /// There is no fallback owner: the owner is null whenever no software location is set.
        /// </summary>
        public override ILinkedOwner GetOwner() => SoftwareLocation;

        ISoftwareLocation ITemplateSoftware.SoftwareLocation => SoftwareLocation;
        ITemplateTypeSoftware ITemplateSoftware.TemplateTypeSoftware => TemplateTypeSoftware;

        /// <summary>
        /// The subclasses add no stored fields, so this one transfer covers TemplateLogical and
        /// TemplateScada. Values go straight into the backing fields, bypassing the setters.
        /// </summary>
        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (TemplateSoftware)source;
            var to = (TemplateSoftware)copy;
            to.fIsLocked = from.fIsLocked;
            to.fSoftwareLocation = from.fSoftwareLocation;
            to.fTemplateTypeSoftware = from.fTemplateTypeSoftware;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // Null references are skipped. Others are replaced through the setters, so the
            // SoftwareLocation association side is updated as well.
            if (fSoftwareLocation != null) SoftwareLocation = transferInfo.LookUpItem(fSoftwareLocation);
            if (fTemplateTypeSoftware != null) TemplateTypeSoftware = transferInfo.LookUpItem(fTemplateTypeSoftware);
        }
    }
}
