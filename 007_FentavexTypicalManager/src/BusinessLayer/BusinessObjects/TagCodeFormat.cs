/*
 * Keeps a named, typed tag code format of a company standard and owns its tree of code items.
 * Items without a parent form the top level, and the rest hang under parent items.
 * GetTagCodeFormatItemsByLevel picks a tag's level from its parent tag. If that parent has a code
 * item, the tag's choices are the item's children; otherwise they are the top-level items. Copying
 * follows TransferFields then ResolveReferences, with the company standard as the only reference.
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
    /// A list of tag codes, by level.
    /// </summary>
    public partial class TagCodeFormat : FentavexOid, ITagCodeFormat
    {
        internal const string TYPE_DISPLAY_STRING = "Tag code format";
        internal const string TYPE_ID_STRING = "TAGCODE";

        [Persistent("Name")]
        private string fName;
        [Persistent("Description")]
        private string fDescription;
        [Persistent("TagCodeFormatType")]
        private TagCodeFormatType fTagCodeFormatType;
        [Persistent("Enabled")]
        private bool fEnabled;
        /// <summary>
        /// One end of the company standard's association; only this assembly sets it.
        /// </summary>
        [Persistent("CompanyStandard"), Association("CompanyStandard-TagCodeFormat")]
        private CompanyStandard fCompanyStandard;

        public TagCodeFormat(Session session) : base(session) { }

        public TagCodeFormat(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fName")]
        public string Name { get => fName; set => SetPropertyValue(nameof(Name), ref fName, value); }

        [PersistentAlias("fDescription")]
        public string Description { get => fDescription; set => SetPropertyValue(nameof(Description), ref fDescription, value); }

        [PersistentAlias("fTagCodeFormatType")]
        public TagCodeFormatType TagCodeFormatType { get => fTagCodeFormatType; set => SetPropertyValue(nameof(TagCodeFormatType), ref fTagCodeFormatType, value); }

        /// <summary>The format's type as the code format screen shows it.</summary>
        public string FormatTypeAsString => TagCodeFormatType.ToString();

        [PersistentAlias("fEnabled")]
        public bool Enabled { get => fEnabled; set => SetPropertyValue(nameof(Enabled), ref fEnabled, value); }

        [PersistentAlias("fCompanyStandard")]
        public CompanyStandard CompanyStandard { get => fCompanyStandard; internal set => SetPropertyValue(nameof(CompanyStandard), ref fCompanyStandard, value); }

        /// <summary>
        /// Aggregated, so XPO deletes the items with the format. The method below filters this list
        /// to items without a parent to get the top level.
        /// </summary>
        [Association("TagCodeFormat-TagCodeFormatItem"), Aggregated]
        public XPCollection<TagCodeFormatItem> TagCodeFormatItems => GetCollection<TagCodeFormatItem>(nameof(TagCodeFormatItems));

        /// <summary>
        /// For a tag whose parent tag uses code item "A", this returns A's children. A tag without
        /// a parent, a parent without a code item, or an ITag that is not a Tag gives the items
        /// whose Parent is null. The child branch does not check that the parent item belongs to
        /// this format.
        /// </summary>
        public IEnumerable<ITagCodeFormatItem> GetTagCodeFormatItemsByLevel(ITag tag)
        {
            var parent = (tag as Tag)?.ParentTag?.TagCodeFormatItem;
            return parent != null ? parent.Children : TagCodeFormatItems.Where(i => i.Parent == null);
        }

        /// <summary>
        /// Explicit members expose the concrete standard and items under their interface types.
        /// </summary>
        ICompanyStandard ITagCodeFormat.CompanyStandard => CompanyStandard;
        IEnumerable<ITagCodeFormatItem> ITagCodeFormat.TagCodeFormatItems => TagCodeFormatItems;

        /// <summary>
        /// Copies the fields directly, so the copy still points at the source's company standard
        /// until ResolveReferences runs.
        /// </summary>
        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (TagCodeFormat)source;
            var to = (TagCodeFormat)copy;
            to.fName = from.fName;
            to.fDescription = from.fDescription;
            to.fTagCodeFormatType = from.fTagCodeFormatType;
            to.fEnabled = from.fEnabled;
            to.fCompanyStandard = from.fCompanyStandard;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // Looked up only when set; a format without a company standard keeps null.
            if (fCompanyStandard != null) CompanyStandard = transferInfo.LookUpItem(fCompanyStandard);
        }
    }
}
