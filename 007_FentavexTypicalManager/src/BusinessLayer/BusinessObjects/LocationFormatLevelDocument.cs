/*
 * Persists one level of a document location format: its name, description and new-page flag. It
 * also links the level to a format document or a parent level, and to a template document, a level
 * name and a level description. Levels nest through the TopLevel/SubLevels association, so a tree
 * of levels hangs under a format document, and depth and owner are found by walking TopLevel
 * upward. Removal is refused while any typical-document selection still uses the level. Copying
 * runs in two steps: TransferFields copies raw field values from the source, then
 * ResolveReferences replaces each copied reference with the counterpart the transfer info maps it
 * to.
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
    /// A level of a document location format, with its sub-levels.
    /// </summary>
    public class LocationFormatLevelDocument : FentavexOid, ILocationFormatLevelDocument
    {
        /// <summary>
        /// Returned by TypeDisp as the readable type name shared by every level document.
        /// </summary>
        internal const string TYPE_DISPLAY_STRING = "Location format level document";
        /// <summary>
        /// Returned by TypeId as the short type key of this class.
        /// </summary>
        internal const string TYPE_ID_STRING = "LOCLVLDOC";

        [Persistent("Name")]
        private string fName;
        [Persistent("Description")]
        private string fDescription;
        [Persistent("NewPage")]
        private bool fNewPage;
        /// <summary>
        /// One end of an XPO association, so when this reference changes XPO keeps the collection
        /// on the format document's side in step; the setter is internal.
        /// </summary>
        [Persistent("LocationFormatDocument"), Association("LocationFormatDocument-LocationFormatLevelDocument")]
        private LocationFormatDocument fLocationFormatDocument;
        /// <summary>
        /// Parent level, null for a level at the top of the tree; it shares its association name
        /// with SubLevels, so setting it also places this level in the parent's SubLevels.
        /// </summary>
        [Persistent("TopLevel"), Association("TopLevel-SubLevel")]
        private LocationFormatLevelDocument fTopLevel;
        [Persistent("TemplateDocument"), Association("TemplateDocument-LocationFormatLevelDocument")]
        private TemplateDocument fTemplateDocument;
        [Persistent("LocationFormatLevelName")]
        private LocationFormatLevelName fLocationFormatLevelName;
        [Persistent("LocationFormatLevelDescription")]
        private LocationFormatLevelDescription fLocationFormatLevelDescription;

        /// <summary>
        /// Used by XPO when loading a stored level and by code that creates a new one in the
        /// session.
        /// </summary>
        public LocationFormatLevelDocument(Session session) : base(session) { }

        /// <summary>
        /// Builds a level from source during a transfer; this type's field copying and reference
        /// remapping are in TransferFields and ResolveReferences below.
        /// </summary>
        public LocationFormatLevelDocument(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fName")]
        public string Name { get => fName; set => SetPropertyValue(nameof(Name), ref fName, value); }

        [PersistentAlias("fDescription")]
        public string Description { get => fDescription; set => SetPropertyValue(nameof(Description), ref fDescription, value); }

        [PersistentAlias("fNewPage")]
        public bool NewPage { get => fNewPage; set => SetPropertyValue(nameof(NewPage), ref fNewPage, value); }

        [PersistentAlias("fLocationFormatDocument")]
        public LocationFormatDocument LocationFormatDocument { get => fLocationFormatDocument; internal set => SetPropertyValue(nameof(LocationFormatDocument), ref fLocationFormatDocument, value); }

        /// <summary>
        /// LevelPosition and GetOwner both read this first, so changing it moves the level to
        /// another depth and changes its owner.
        /// </summary>
        [PersistentAlias("fTopLevel")]
        public LocationFormatLevelDocument TopLevel { get => fTopLevel; set => SetPropertyValue(nameof(TopLevel), ref fTopLevel, value); }

        [PersistentAlias("fTemplateDocument")]
        public TemplateDocument TemplateDocument { get => fTemplateDocument; set => SetPropertyValue(nameof(TemplateDocument), ref fTemplateDocument, value); }

        [PersistentAlias("fLocationFormatLevelName")]
        public LocationFormatLevelName LocationFormatLevelName { get => fLocationFormatLevelName; set => SetPropertyValue(nameof(LocationFormatLevelName), ref fLocationFormatLevelName, value); }

        [PersistentAlias("fLocationFormatLevelDescription")]
        public LocationFormatLevelDescription LocationFormatLevelDescription { get => fLocationFormatLevelDescription; set => SetPropertyValue(nameof(LocationFormatLevelDescription), ref fLocationFormatLevelDescription, value); }

        /// <summary>
        /// Aggregated, so XPO deletes the sub-levels together with this level.
        /// </summary>
        [Association("TopLevel-SubLevel"), Aggregated]
        public XPCollection<LocationFormatLevelDocument> SubLevels => GetCollection<LocationFormatLevelDocument>(nameof(SubLevels));

        /// <summary>
        /// Typical-document selections that point at this level; while any exist, ValidateRemove
        /// blocks removal.
        /// </summary>
        [Association("LocationFormatLevelDocument-SelectionTypicalDocument")]
        public XPCollection<SelectionTypicalDocument> SelectionTypicalDocuments => GetCollection<SelectionTypicalDocument>(nameof(SelectionTypicalDocuments));

        /// <summary>
        /// Zero-based depth: 0 for a level without TopLevel, one more for each TopLevel above it.
        /// </summary>
        public int LevelPosition => TopLevel == null ? 0 : TopLevel.LevelPosition + 1;

        /// <summary>
        /// The level's own global id serves as its definition id.
        /// </summary>
        public Guid DefinitionId => GlobalId;
        /// <summary>
        /// Guid.Empty when GetOwner finds no owner, for example a top level whose format document
        /// is unset or has no document type.
        /// </summary>
        public Guid OwnerDefinitionId => GetOwner()?.DefinitionId ?? Guid.Empty;
        /// <summary>
        /// A parent level wins; only a level without TopLevel falls back to the format document's
        /// document type. Example: a level at depth 2 is owned by its depth-1 parent, not by the
        /// format.
        /// </summary>
        public ILinkedOwner GetOwner() => (ILinkedOwner)TopLevel ?? LocationFormatDocument?.DocumentType;
        /// <summary>
        /// An in-use message when any selection still refers to the level; otherwise the base
        /// ValidateDelete decides. A null or empty result means removal may proceed.
        /// </summary>
        public string ValidateRemove() => SelectionTypicalDocuments.Any() ? MessageCatalog.Lookup(App.ResourceKeys.Delete_InUse) : ValidateDelete();
        public void Remove()
        {
            // Validation comes first, so a level still in use is never deleted; any message
            // reaches the caller as a FunctionalException.
            var message = ValidateRemove();
            if (!string.IsNullOrEmpty(message)) throw new Utils.Exceptions.FunctionalException(message);
            Delete();
        }

        /// <summary>
        /// The explicit interface members expose the typed references as their interface types,
        /// read-only.
        /// </summary>
        ILocationFormatDocument ILocationFormatLevelDocument.LocationFormatDocument => LocationFormatDocument;
        ILocationFormatLevelDocument ILocationFormatLevelDocument.TopLevel => TopLevel;
        ITemplateDocument ILocationFormatLevelDocument.TemplateDocument => TemplateDocument;
        ILocationFormatLevelName ILocationFormatLevelDocument.LocationFormatLevelName => LocationFormatLevelName;
        ILocationFormatLevelDescription ILocationFormatLevelDocument.LocationFormatLevelDescription => LocationFormatLevelDescription;
        IEnumerable<ILocationFormatLevelDocument> ILocationFormatLevelDocument.SubLevels => SubLevels;

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            // Base fields are transferred first; this override then adds the fields of this type.
            base.TransferFields(source, copy, transferInfo);
            var from = (LocationFormatLevelDocument)source;
            var to = (LocationFormatLevelDocument)copy;
            // Fields are assigned directly, not through the setters, so the copy's references
            // still point at the source's objects until ResolveReferences remaps them.
            to.fName = from.fName;
            to.fDescription = from.fDescription;
            to.fNewPage = from.fNewPage;
            to.fLocationFormatDocument = from.fLocationFormatDocument;
            to.fTopLevel = from.fTopLevel;
            to.fTemplateDocument = from.fTemplateDocument;
            to.fLocationFormatLevelName = from.fLocationFormatLevelName;
            to.fLocationFormatLevelDescription = from.fLocationFormatLevelDescription;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            // Base references are resolved before this type's references.
            base.ResolveReferences(source, transferInfo);
            // Each non-null reference is swapped for the item that transferInfo maps it to; the
            // setter is used so XPO updates the association ends, and null references stay null.
            if (fLocationFormatDocument != null) LocationFormatDocument = transferInfo.LookUpItem(fLocationFormatDocument);
            if (fTopLevel != null) TopLevel = transferInfo.LookUpItem(fTopLevel);
            if (fTemplateDocument != null) TemplateDocument = transferInfo.LookUpItem(fTemplateDocument);
            if (fLocationFormatLevelName != null) LocationFormatLevelName = transferInfo.LookUpItem(fLocationFormatLevelName);
            if (fLocationFormatLevelDescription != null) LocationFormatLevelDescription = transferInfo.LookUpItem(fLocationFormatLevelDescription);
        }
    }
}
