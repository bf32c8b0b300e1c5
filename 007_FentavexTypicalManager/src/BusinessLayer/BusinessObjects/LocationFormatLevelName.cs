/*
 * Persists a naming level of a location format, tied to either an electrical or a software
 * template type and optionally to a document level. Its overrides give LocationFormatLevelBase the
 * template type and the document level it works with. Copy returns a new, empty instance in the
 * same session. Transfers copy raw field values first and then remap the copied references through
 * the transfer info.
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
    /// A naming level of a location format, tied to an electrical template type.
    /// </summary>
    public class LocationFormatLevelName : LocationFormatLevelBase, ILocationFormatLevelName
    {
        /// <summary>
        /// Returned by TypeDisp; TYPE_ID_STRING below is returned by TypeId.
        /// </summary>
        internal const string TYPE_DISPLAY_STRING = "Location format level name";
        internal const string TYPE_ID_STRING = "LOCLVLNAME";

        /// <summary>
        /// Electrical template type; when set, GetTemplateType prefers it over
        /// TemplateTypeSoftware.
        /// </summary>
        [Persistent("TemplateType"), Association("TemplateTypeElectrical-LocationFormatLevelName")]
        private TemplateTypeElectrical fTemplateType;
        /// <summary>
        /// Has no Association attribute, so it is a one-way reference with no matching collection
        /// on the document level.
        /// </summary>
        [Persistent("LocationFormatLevelDocument")]
        private LocationFormatLevelDocument fLocationFormatLevelDocument;
        /// <summary>
        /// Software template type; GetTemplateType returns it only when TemplateType is null.
        /// </summary>
        [Persistent("TemplateTypeSoftware"), Association("TemplateTypeSoftware-LocationFormatLevelName")]
        private TemplateTypeSoftware fTemplateTypeSoftware;

        public LocationFormatLevelName(Session session) : base(session) { }

        public LocationFormatLevelName(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fTemplateType")]
        public TemplateTypeElectrical TemplateType { get => fTemplateType; set => SetPropertyValue(nameof(TemplateType), ref fTemplateType, value); }

        [PersistentAlias("fLocationFormatLevelDocument")]
        public LocationFormatLevelDocument LocationFormatLevelDocument { get => fLocationFormatLevelDocument; set => SetPropertyValue(nameof(LocationFormatLevelDocument), ref fLocationFormatLevelDocument, value); }

        [PersistentAlias("fTemplateTypeSoftware")]
        public TemplateTypeSoftware TemplateTypeSoftware { get => fTemplateTypeSoftware; set => SetPropertyValue(nameof(TemplateTypeSoftware), ref fTemplateTypeSoftware, value); }

        /// <summary>
        /// The new level name is created in the same session, and none of this object's values are
        /// copied into it.
        /// </summary>
        public override ICopyable Copy() => new LocationFormatLevelName(Session);
        /// <summary>
        /// Electrical first, software as the fallback, and null when both are unset; the cast gives
        /// both operands of ?? a common type.
        /// </summary>
        protected override TemplateTypeBase GetTemplateType() => (TemplateTypeBase)TemplateType ?? TemplateTypeSoftware;
        /// <summary>
        /// Gives the base class the document level this name is linked to, which may be null.
        /// </summary>
        protected override LocationFormatLevelDocument GetLocationFormatLevelDocument() => LocationFormatLevelDocument;

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            // Base fields first, then the two references of this type, still pointing into the
            // source graph.
            base.TransferFields(source, copy, transferInfo);
            var from = (LocationFormatLevelName)source;
            var to = (LocationFormatLevelName)copy;
            to.fTemplateType = from.fTemplateType;
            to.fLocationFormatLevelDocument = from.fLocationFormatLevelDocument;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // Non-null references are replaced by their mapped items through the setters; null
            // references stay null.
            if (fTemplateType != null) TemplateType = transferInfo.LookUpItem(fTemplateType);
            if (fLocationFormatLevelDocument != null) LocationFormatLevelDocument = transferInfo.LookUpItem(fLocationFormatLevelDocument);
        }
    }
}
