/*
 * Models one level in a document hierarchy. A level hangs either directly under a Document or
 * under a parent DocumentLocation, and it stores those two links as XPO associations. Its owner,
 * root document and depth are all found by walking those links upward. When the object is cloned,
 * TransferFields first copies the links as they are, and ResolveReferences later swaps each one
 * for what the transfer info returns. Saving stores the owner's definition id, and deleting
 * reports the level to its root document. Typical values come either from the level's typical or,
 * for scalar variable types, from the document repository for the location.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public abstract class DocumentLevel : FentavexOid, IDocumentLevel, IRemovable
    {
        private const string TYPE_DISPLAY_STRING = "DocumentLevel";
        internal const string TYPE_ID_STRING = "DOCUMTLVL";
        /// <summary>
        /// Set when the level sits directly under a document. GetOwner checks this link before the
        /// location link.
        /// </summary>
        [Persistent(nameof(Document))]
        [Association("Document-DocumentLevel")]
        private Document fDocument;

        /// <summary>
        /// Parent location. It shares its association name with DocumentLocation.DocumentLevels, so
        /// this is the back side of that collection.
        /// </summary>
        [Association("DocumentLocation-DocumentLevel")]
        [Persistent(nameof(DocumentLocation))]
        private DocumentLocation fDocumentLocation;

        /// <summary>
        /// Stored copy of the owner's definition id. OnSaving refreshes it from OwnerDefinitionId.
        /// </summary>
        [Persistent(nameof(OwnerDefinitionId))]
        private Guid fOwnerDefinitionId; 

        [NonPersistent]
        public abstract ISelectionTypicalDocument Typical { get; }

        protected DocumentLevel(Session session)
            : base(session)
        {
        }

        protected DocumentLevel(Session session, DocumentLevel source, ITransferInfo transferInfo)
            : base(session, source, transferInfo)
        {
        }

        public override string TypeDisp
        {
            get { return TYPE_DISPLAY_STRING; }
        }

        public override string TypeId
        {
            get { return TYPE_ID_STRING; }
        }

        /// <summary>
        /// A level linked straight to a document is at position 1. Otherwise the position counts
        /// this level plus each ancestor location. For example, a level under location A, which
        /// sits under location B with no parent location, gives 1, then 2 for A, then 3 for B, then
        /// stops at null, so the result is 3.
        /// </summary>
        public int LevelPosition
        {
            get
            {
                if (fDocument != null && fDocumentLocation == null)
                {
                    return 1;
                }

                var tLevelCount = 0;
                DocumentLevel tDocumentLevel = this;

                do
                {
                    tLevelCount++;
                    tDocumentLevel = tDocumentLevel.DocumentLocation;
                } while (tDocumentLevel != null);

                return tLevelCount;
            }
        }

        /// <summary>
        /// Walks up through the owners until it reaches a Document. The result is null when the
        /// chain ends without one.
        /// </summary>
        public Document RootDocument => GetRootDocument(GetOwner());

        IDocument IDocumentLevel.RootDocument => RootDocument;

        [NonPersistent]
        public bool IsRemovedFromDocument { get; set; }

        ISelectionTypicalDocument IDocumentLevel.Typical => Typical;

        /// <inheritdoc />
        [PersistentAlias(nameof(fDocument))]
        public Document Document => fDocument;

        IDocument IDocumentLevel.Document => Document;

        /// <summary>
        /// Recurses through each owner that is a DocumentLevel. Any other owner type, or a null
        /// owner, yields null.
        /// </summary>
        private static Document GetRootDocument(ILinkedOwner vDocumentLinkedElement)
        {
            if (vDocumentLinkedElement is Document tDocument)
            {
                return tDocument;
            }

            if (vDocumentLinkedElement is DocumentLevel tDocumentLevel)
            {
                return GetRootDocument(tDocumentLevel.GetOwner());
            }

            return null;
        }

        /// <inheritdoc />
        [PersistentAlias(nameof(fDocumentLocation))]
        public DocumentLocation DocumentLocation => fDocumentLocation;

        IDocumentLocation IDocumentLevel.DocumentLocation => DocumentLocation;

        /// <summary>
        /// Copies only the raw Document and DocumentLocation references. At this stage the clone
        /// still points at the source's parents, until ResolveReferences runs.
        /// </summary>
        protected override void TransferFields(FentavexBase pClonedFrom, FentavexBase pClonedTo, ITransferInfo pTransferInfo)
        {
            var tClonedFromDocumentLevel = ArgumentGuard.CastAs<DocumentLevel>(pClonedFrom, false);
            var tClonedToDocumentLevel = ArgumentGuard.CastAs<DocumentLevel>(pClonedTo, false);

            base.TransferFields(tClonedFromDocumentLevel, tClonedToDocumentLevel, pTransferInfo);

            tClonedToDocumentLevel.fDocument = tClonedFromDocumentLevel.Document;

            tClonedToDocumentLevel.fDocumentLocation = tClonedFromDocumentLevel.DocumentLocation;
        }

        /// <inheritdoc />
        protected override void ResolveReferences(IFentavexBase pOriginalObject, ITransferInfo pTransferInfo)
        {
            base.ResolveReferences(pOriginalObject, pTransferInfo);

            // Replaces each copied link with the item pTransferInfo.LookUpItem returns for it. The
            // base call comes first, matching the order used in TransferFields.
            fDocumentLocation = pTransferInfo.LookUpItem(DocumentLocation);

            fDocument = pTransferInfo.LookUpItem(Document);
        }

        /// <inheritdoc />
        [PersistentAlias(nameof(fOwnerDefinitionId))]
        public Guid OwnerDefinitionId => GetOwner()?.DefinitionId ?? Guid.Empty;

        /// <inheritdoc />
        public ILinkedOwner GetOwner() => Document as ILinkedOwner ?? DocumentLocation as ILinkedOwner;

        /// <summary>
        /// Hands this level to the root document's deleted-typical registration. Nothing happens
        /// when no root document can be found.
        /// </summary>
        private void SubTractDocumentLevelFromDocumentLevelList()
        {
            var tRootDocument = RootDocument;

            tRootDocument?.RegisterDeletedTypical(this);
        }

        protected override void OnSaving()
        {
            base.OnSaving();
            // Runs after the base save logic and stores the owner's current DefinitionId. If there
            // is no owner, Guid.Empty is stored.
            fOwnerDefinitionId = OwnerDefinitionId;
        }

        protected override void OnDeleting()
        {
            base.OnDeleting();

            // Called while deleting, so the parent links used to reach RootDocument must still be
            // set at this point.
            SubTractDocumentLevelFromDocumentLevelList();
        }

        public void Remove()
        {
            string tValidation = ValidateRemove();

            if (StringChecks.IsBlank(tValidation))
            {
                throw new FunctionalException(tValidation);
            }

            PerformDelete();
        }

        public string ValidateRemove()
        {
            return ValidateDelete();
        }

        /// <summary>
        /// Returns an empty string when there is no typical. Values for scalar location variables
        /// come from the repository. Everything else, including a name that is not found, goes to
        /// the typical itself.
        /// </summary>
        public string GetTypicalValue(string pTypicalVariableName)
        {
            if (Typical == null)
            {
                return string.Empty;
            }

            var tTypicalVariable = Typical.GetTypicalVariableByName(pTypicalVariableName) as TypicalVariable;

            // The variable reaches the typical even when the lookup gave null.
            if (tTypicalVariable == null || !IsLocationVariable(tTypicalVariable.Type))
            {
                return Typical.GetTypicalVariableValue(tTypicalVariable);
            }

            var tDocumentRepository = ServiceLocator.Resolve<IDocumentRepository>();

            // A DocumentLocation asks with itself. Any other level asks with its parent location.
            if (this is DocumentLocation tDocumentLocation)
            {
                return tDocumentRepository.GetLocationTypicalValue(tDocumentLocation, tTypicalVariable);
            }

            return tDocumentRepository.GetLocationTypicalValue(DocumentLocation, tTypicalVariable);
        }

        /// <summary>
        /// Treats only the five scalar variable kinds as location-specific.
        /// </summary>
        private bool IsLocationVariable(VariableTypes pTypes)
        {
            switch (pTypes)
            {
                case VariableTypes.StringVariable:
                case VariableTypes.BooleanVariable:
                case VariableTypes.IntegerVariable:
                case VariableTypes.DecimalVariable:
                case VariableTypes.DoubleVariable:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns a fresh empty list on every access.
        /// </summary>
        public override List<string> ConfigurationProperties => new List<string>();

        /// <summary>
        /// Always defers to the service's AlwaysChanged result.
        /// </summary>
        public override bool RegisterConfigurationChange(IConfigurationChangeRegisterService pConfigurationChangeRegisterService)
        {
            return pConfigurationChangeRegisterService.AlwaysChanged();
        }
    }
}
