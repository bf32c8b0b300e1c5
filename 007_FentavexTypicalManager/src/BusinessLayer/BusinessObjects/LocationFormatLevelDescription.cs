using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Eine Beschreibungsebene in einer Darstellung einer Ortsvorgabe.
    /// </summary>
    public class LocationFormatLevelDescription : LocationFormatLevelBase, ILocationFormatLevelDescription
    {
        private const string TYPE_DISPLAY_STRING = "LocationLevelDescription";
        private const string TYPE_ID_STRING = "LOCLVLDSCR";

        #region Properties

        /// <summary>
        /// Type bzw. Type-Id des Objects.
        /// compliant to <see cref="ILinked.TypeId"/>
        /// </summary>
        public override string TypeDisp => TYPE_DISPLAY_STRING;
        /// <summary>
        /// Type bzw. Type-Id des Objects.
        /// compliant to <see cref="ILinked.TypeId"/>
        /// </summary>
        public override string TypeId => TYPE_ID_STRING;
        #endregion

        #region LocationFormatLevelDocument

        /// <summary>
        /// Stored as "LocationFormatLevelDocument"; this is a one-to-one link kept in step from
        /// both sides.
        /// </summary>
        [Persistent("LocationFormatLevelDocument")]
        private LocationFormatLevelDocument fLocationFormatLevelDocument;

        /// <summary>
        /// Das Document welches diese Ebene enthält
        /// </summary>
        [PersistentAlias("fLocationFormatLevelDocument")]
        public LocationFormatLevelDocument LocationFormatLevelDocument
        {
            get { return fLocationFormatLevelDocument; }
            internal set
            {
                // Returns early for the same document so the two sides do not keep re-setting each
                // other.
                if (fLocationFormatLevelDocument == value)
                    return;
                LocationFormatLevelDocument oldLocationFormatLevelDocument = fLocationFormatLevelDocument;
                fLocationFormatLevelDocument = value;
                if (oldLocationFormatLevelDocument != null)
                {
                    // The old document is detached only if it still points to this level, so its
                    // link to another description is left alone.
                    if (oldLocationFormatLevelDocument.LocationFormatLevelDescription == this)
                        oldLocationFormatLevelDocument.LocationFormatLevelDescription = null;
                }
                if (fLocationFormatLevelDocument != null)
                {
                    // The reverse side is assigned after the field is set, so the equality check
                    // above stops it from coming back into this setter.
                    fLocationFormatLevelDocument.LocationFormatLevelDescription = this;
                }
                OnChanged(nameof(LocationFormatLevelDocument));
            }
        }
        #endregion

        #region TemplateType

        private TemplateTypeBase fTemplateType;

        /// <summary>
        /// Vorlagetype einer Ebene.
        /// </summary>
        [Persistent("TemplateType")]
        [Association("TemplateTypeBase-LocationFormatLevelDescription")]
        public TemplateTypeBase TemplateType
        {
            get { return fTemplateType; }
            set{
                SetPropertyValue(nameof(TemplateType), ref fTemplateType, value);
            }
        }
        #endregion

        /// <summary>
        /// Konstruktor für das Framework
        /// </summary>
        /// <param name="session"></param>
        internal LocationFormatLevelDescription(Session session)
            : base(session)
        {
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="session"></param>
        /// <param name="sequenceNumber"></param>
        internal LocationFormatLevelDescription(string name, int sequenceNumber, Session session)
            : base(name, sequenceNumber, session)
        {
        }

        /// <summary>
        /// Konstruktor für copy
        /// </summary>
        /// <param name="session"></param>
        /// <param name="source"></param>
        /// <param name="transferInfo"></param>
        internal LocationFormatLevelDescription(Session session, FentavexBase source, ITransferInfo transferInfo)
            : base(session, source, transferInfo)
        {
        }

        /// <summary>
        /// Copy in die gegebene Session.
        /// Es wird vorgeschrieben das TransferInfo als eine 
        /// neue Instanz übergeben werden muss.
        /// </summary>
        /// <param name="sourceObject"></param>
        /// <param name="destinationObject"></param>
        /// <param name="transferInfo"></param>
        protected override void TransferFields(FentavexBase sourceObject, FentavexBase destinationObject, ITransferInfo transferInfo)
        {
            LocationFormatLevelDescription source = ArgumentGuard.CastAs<LocationFormatLevelDescription>(sourceObject, false);
            LocationFormatLevelDescription destination = ArgumentGuard.CastAs<LocationFormatLevelDescription>(destinationObject, false);
            base.TransferFields(source, destination, transferInfo);
            // The reference still points to the source's document in the source session;
            // ResolveReferences later maps it into the target session.
            destination.fLocationFormatLevelDocument = source.fLocationFormatLevelDocument;
        }

        /// <summary>
        /// Updates child fields after copying
        /// The referenced fields is treat by transfer info
        /// </summary>
        protected override void ResolveReferences(IFentavexBase thisObject, ITransferInfo transferInfo)
        {
            // Runs before the base resolution so the copied document reference is mapped through
            // the transfer info, which also sets the back-link on the mapped document.
            LocationFormatLevelDocument = transferInfo.LookUpItem(LocationFormatLevelDocument);
            base.ResolveReferences(thisObject, transferInfo);
        }
        public override ICopyable Copy()
        {
            // Returns an empty instance in the same session; the fields are filled by
            // Copy(ICopyable).
            return new LocationFormatLevelDescription(Session);
        }

        protected override TemplateTypeBase GetTemplateType()
        {
            return TemplateType;
        }

        protected override LocationFormatLevelDocument GetLocationFormatLevelDocument()
        {
            return LocationFormatLevelDocument;
        }
    }
}
