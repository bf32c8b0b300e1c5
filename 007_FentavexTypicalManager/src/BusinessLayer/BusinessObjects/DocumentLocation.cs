/*
 * Models a named node in the document location tree. It extends DocumentLevel with a name, a
 * description, an aggregated template document and a collection of child levels. The
 * TemplateDocument setter keeps the template's back-reference to its location in step, and the
 * location's Typical comes from that template. Level1 to Level10 ask the document repository for
 * the ancestor location at each depth. Cloning copies the name and description, clones every child
 * level through the repository, and builds a new template document from the source's.
 * ResolveReferences then re-points the template through the same setter. Validation runs the
 * shared validator only for Name, or when a new location is saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public class DocumentLocation : DocumentLevel, IDocumentLocation
    {
        public const string TYPE_DISPLAY_STRING = "DocumentLocation";
        internal const string TYPE_ID_STRING = "DOCLOCAT";
        
        /// <summary>
        /// Aggregated, so XPO treats the template document as part of this location.
        /// </summary>
        [Persistent(nameof(TemplateDocument))]
        [Aggregated]
        private TemplateDocument fTemplateDocument;

        /// <summary>
        /// Plain persistent reference, written through SetPropertyValue, with no back-reference
        /// kept in step here.
        /// </summary>
        [Persistent(nameof(LocationFormatLevelDocument))]
        private LocationFormatLevelDocument fLocationFormatLevelDocument;

        /// <summary>
        /// Size(-1) gives unlimited-length storage for the name, and the same applies to the
        /// description below.
        /// </summary>
        [Persistent(nameof(Name))]
        [Size(-1)]
        private string fName;

        [Persistent(nameof(Description))]
        [Size(-1)]
        private string fDescription;

        public DocumentLocation(Session session)
            : base(session)
        {
        }

        public DocumentLocation(Session session, DocumentLocation source, ITransferInfo transferInfo)
            : base(session, source, transferInfo)
        {
        }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias(nameof(fName))]
        public string Name
        {
            get { return fName; }
            set
            {
                SetPropertyValue(nameof(Name), ref fName, value);
            }
        }

        [PersistentAlias(nameof(fDescription))]
        public string Description
        {
            get { return fDescription; }
            set
            {
                SetPropertyValue(nameof(Description), ref fDescription, value);
            }
        }

        /// <summary>
        /// Null when no template document is attached, which makes GetTypicalValue in the base
        /// class return an empty string.
        /// </summary>
        public override ISelectionTypicalDocument Typical => TemplateDocument?.TemplateTypical;
        
        [PersistentAlias(nameof(fTemplateDocument))]
        public TemplateDocument TemplateDocument
        {
            get => fTemplateDocument;
            set
            {
                // Assigning the same instance does nothing and raises no change notification.
                if (ReferenceEquals(fTemplateDocument, value))
                {
                    return;
                }

                var tTemplateDocument = fTemplateDocument;

                fTemplateDocument = value;

                if (tTemplateDocument != null)
                {
                    // Clears the old template's back-reference only if it still points here, so a
                    // template already moved to another location keeps its new link.
                    if (tTemplateDocument.DocumentLocation == this)
                    {
                        tTemplateDocument.DocumentLocation = null;
                    }
                }

                if (fTemplateDocument != null)
                {
                    // Links the new template back to this location before the change is announced.
                    fTemplateDocument.DocumentLocation = this;
                }

                OnChanged(nameof(TemplateDocument));
            }
        }

        ITemplateDocument IDocumentLocation.TemplateDocument => TemplateDocument;
        
        /// <inheritdoc />
        [PersistentAlias(nameof(fLocationFormatLevelDocument))]
        public LocationFormatLevelDocument LocationFormatLevelDocument
        {
            get
            {
                return fLocationFormatLevelDocument;
            }

            set
            {
                var tSetPropertyResult = SetPropertyValue(nameof(LocationFormatLevelDocument), ref fLocationFormatLevelDocument, value);
            }
        }

        ILocationFormatLevelDocument IDocumentLocation.LocationFormatLevelDocument => LocationFormatLevelDocument;

        /// <summary>
        /// Read through the root document, so it is null when the location has no root document.
        /// </summary>
        [Persistent("Project")]
        public Project Project => RootDocument?.Project;

        [NonPersistent]
        
        public string Level1 => GetDocumentLocationLevelString(1);

        [NonPersistent]
        
        public string Level2 => GetDocumentLocationLevelString(2);

        [NonPersistent]
        
        public string Level3 => GetDocumentLocationLevelString(3);

        [NonPersistent]
        
        public string Level4 => GetDocumentLocationLevelString(4);

        [NonPersistent]
        
        public string Level5 => GetDocumentLocationLevelString(5);

        [NonPersistent]
        
        public string Level6 => GetDocumentLocationLevelString(6);

        [NonPersistent]
        
        public string Level7 => GetDocumentLocationLevelString(7);

        [NonPersistent]
        
        public string Level8 => GetDocumentLocationLevelString(8);

        [NonPersistent]
        
        public string Level9 => GetDocumentLocationLevelString(9);

        [NonPersistent]
        
        public string Level10 => GetDocumentLocationLevelString(10);
        
        /// <summary>
        /// Each access to Level1 to Level10 resolves the repository and runs a query. A position
        /// with no location yields an empty string instead of null.
        /// </summary>
        private string GetDocumentLocationLevelString(int pLevel)
        {
            var tDocumentLocation = ServiceLocator.Resolve<IDocumentRepository>().GetLocationLevelByPosition(pLevel, this);

            return tDocumentLocation == null ? String.Empty : tDocumentLocation.Name;
        }
        /// <summary>
        /// Other side of DocumentLevel's DocumentLocation association. Because it is aggregated,
        /// child levels belong to this location.
        /// </summary>
        [Association("DocumentLocation-DocumentLevel")]
        [Aggregated]
        public XPCollection<DocumentLevel> DocumentLevels
        {
            get => GetCollection<DocumentLevel>(nameof(DocumentLevels));
        }

        IEnumerable<IDocumentLevel> IDocumentLocation.DocumentLevels => DocumentLevels;

        /// <summary>
        /// The base call copies the parent links first. Name and description are then copied
        /// directly into the fields, bypassing change notification. Child levels and the template
        /// are cloned last.
        /// </summary>
        protected override void TransferFields(FentavexBase pClonedFrom, FentavexBase pClonedTo, ITransferInfo pTransferInfo)
        {
            var tClonedFromDocumentLocation = ArgumentGuard.CastAs<DocumentLocation>(pClonedFrom, false);
            var tClonedToDocumentLocation = ArgumentGuard.CastAs<DocumentLocation>(pClonedTo, false);

            base.TransferFields(tClonedFromDocumentLocation, tClonedToDocumentLocation, pTransferInfo);

            tClonedToDocumentLocation.fName = tClonedFromDocumentLocation.Name;

            tClonedToDocumentLocation.fDescription = tClonedFromDocumentLocation.Description;

            CloneDocumentLevels(tClonedFromDocumentLocation, tClonedToDocumentLocation, pTransferInfo);

            CloneTemplateDocument(tClonedFromDocumentLocation, tClonedToDocumentLocation, pTransferInfo);
        }

        /// <summary>
        /// Each child is cloned by the repository in the source's session and added to the target's
        /// collection, so the target's collection receives one clone for each source child.
        /// </summary>
        private static void CloneDocumentLevels(DocumentLocation pClonedFromDocumentLocation, DocumentLocation pClonedToDocumentLocation, ITransferInfo pTransferInfo)
        {
            var tDocumentLevelManager = ServiceLocator.Resolve<IDocumentRepository>();

            foreach (var tDocumentLevel in pClonedFromDocumentLocation.DocumentLevels)
            {
                pClonedToDocumentLocation.DocumentLevels.Add(tDocumentLevelManager.GetCloneDocumentLevel(pClonedFromDocumentLocation.Session, tDocumentLevel, pTransferInfo));
            }
        }

        /// <summary>
        /// Uses the property setter, so the new template's back-reference points at the cloned
        /// location. A source without a template leaves the clone's template unset.
        /// </summary>
        private static void CloneTemplateDocument(DocumentLocation pClonedFromDocumentLocation, DocumentLocation pClonedToDocumentLocation, ITransferInfo pTransferInfo)
        {
            if (pClonedFromDocumentLocation.TemplateDocument != null)
            {
                pClonedToDocumentLocation.TemplateDocument = new TemplateDocument(pClonedFromDocumentLocation.Session, pClonedFromDocumentLocation.TemplateDocument, pTransferInfo);
            }
        }

        /// <inheritdoc />
        protected override void ResolveReferences(IFentavexBase pOriginalObject, ITransferInfo pTransferInfo)
        {
            base.ResolveReferences(pOriginalObject, pTransferInfo);

            // Also goes through the setter, so looking up the template also updates both sides of
            // the template link.
            TemplateDocument = pTransferInfo.LookUpItem(TemplateDocument);
        }

        /// <summary>
        /// The location's GlobalId serves as its definition id. A child level owned by this
        /// location stores this value as its OwnerDefinitionId when it is saved.
        /// </summary>
        public Guid DefinitionId => GlobalId;

        public override ValidationResultDto GetValidation(string propertyName)
        {
            switch (propertyName)
            {
                // Only Name is checked, with the shared validator run on the whole object. Every
                // other property returns null.
                case nameof(Name):
                    return ValidationResultDto.Create(AppServices.ValidationMessages.Validate(this));
                default:
                    return null;
            }
        }

        public override string GetValidationTextOnSave()
        {
            // Existing locations skip the shared validator and use only the base check.
            if (!IsNew)
            {
                return base.GetValidationTextOnSave();
            }

            var tValidationMessage = AppServices.ValidationMessages.Validate(this);

            if (StringChecks.IsBlank(tValidationMessage))
            {
                return tValidationMessage;
            }

            return base.GetValidationTextOnSave();
        }

        public override List<string> ConfigurationProperties => new List<string>();

        /// <summary>
        /// Like the base class, this always reports a change through AlwaysChanged.
        /// </summary>
        public override bool RegisterConfigurationChange(IConfigurationChangeRegisterService pConfigurationChangeRegisterService)
        {
            return pConfigurationChangeRegisterService.AlwaysChanged();
        }
    }
}
