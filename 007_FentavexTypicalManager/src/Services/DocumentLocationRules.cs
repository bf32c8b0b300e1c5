using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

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

    /// <summary>
    /// A project's document typical (a selection of a document module of one of the project's products) linked into a
    /// document or one of its locations becomes a document typical there, at the designer's sequence number; it stands
    /// for the typical's instance in the project product that uses the module's product.
    /// </summary>
    internal abstract class DocumentTypicalRule<TOwner> : TypedLinkStrategy<TOwner, SelectionTypicalDocument, DocumentTypical>
        where TOwner : FentavexOid, ILinkedOwner
    {
        public override bool SequenceEnabled => true;

        protected override string CategoryLabel => typeof(TOwner).Name;

        protected override string TypeLabel => nameof(DocumentTypical);

        protected abstract Project GetProject(TOwner owner);

        private InstanceProductDE GetInstanceProduct(TOwner owner, SelectionTypicalDocument link)
            => GetProject(owner)?.ProjectProducts.Select(p => p.InstanceProduct).FirstOrDefault(i => i != null && i.Product == link.ModuleDocument?.Product);

        protected override bool CanLink2(TOwner owner, ILinked link) => false;

        protected override IList<ILinked> FilterLinks(TOwner owner, IList<SelectionTypicalDocument> links)
            => links.Where(l => GetInstanceProduct(owner, l) != null).Cast<ILinked>().ToList();

        protected override ILinked CreateLink(TOwner owner, SelectionTypicalDocument link)
        {
            var instanceProduct = GetInstanceProduct(owner, link);
            var instance = (IInstanceDocumentTypical)instanceProduct.InstanceSelectionTypicalDocuments.FirstOrDefault(i => i.SelectionTypicalDocument == link)
                ?? StrategyResolver.Current.MapBusinessObject(link, instanceProduct, Guid.NewGuid());
            return new DocumentTypical(owner.Session) { SelectionTypicalDocument = instance };
        }

        protected override TOwner GetOwner22222222(SelectionTypicalDocument link) => null;

        /// <summary>
        /// A document typical taken out of its document (the designer's delete, which has taken it out of the text) is
        /// deleted: it is an aggregated part of its owner.
        /// </summary>
        public override IList<ILinked> UnlinkAll(ILinkedOwner owner, IList<ILinked> linkedList)
        {
            var removed = base.UnlinkAll(owner, linkedList);
            foreach (var level in removed.OfType<DocumentTypical>())
                level.Delete();
            return removed;
        }

        public override string GetLinkDescription(TOwner owner, SelectionTypicalDocument link) => link.Name;
    }

    internal sealed class DocumentDocumentTypicalRule : DocumentTypicalRule<Document>
    {
        protected override XPBaseCollection GetChildCollection(Document owner) => owner.DocumentLevels;

        protected override Project GetProject(Document owner) => owner.Project;
    }

    internal sealed class DocumentLocationDocumentTypicalRule : DocumentTypicalRule<DocumentLocation>
    {
        protected override XPBaseCollection GetChildCollection(DocumentLocation owner) => owner.DocumentLevels;

        protected override Project GetProject(DocumentLocation owner) => owner.Project;
    }
}
