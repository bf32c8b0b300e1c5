using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// A location made in the document designer joins the document's levels at the designer's sequence number.
    /// </summary>
    internal sealed class DocumentDocumentLocationRule : OwnedLinkRule<Document, DocumentLocation>
    {
        public override bool SequenceEnabled => true;

        protected override XPBaseCollection GetChildCollection(Document owner) => owner.DocumentLevels;
    }

    /// <summary>
    /// A location made in a location of the document designer joins that location's levels.
    /// </summary>
    internal sealed class DocumentLocationSubLocationRule : OwnedLinkRule<DocumentLocation, DocumentLocation>
    {
        public override bool SequenceEnabled => true;

        protected override XPBaseCollection GetChildCollection(DocumentLocation owner) => owner.DocumentLevels;
    }
}
