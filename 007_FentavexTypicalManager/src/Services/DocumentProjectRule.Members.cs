/*
 * Supplies the project and document specifics of a link rule: which documents may join a project,
 * the project's document collection, a document's current project and the text that names a link.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
    internal partial class DocumentProjectRule
    {
        /// <summary>
        /// Always false, whatever the link.
        /// </summary>
        protected override bool CanLink2(Project owner, ILinked link) => false;

        /// <summary>
        /// Fixed documents and those already in the project are not linked.
        /// </summary>
        protected override IList<ILinked> FilterLinks(Project owner, IList<Document> links) => links.Where(d => !d.IsFixed && d.Project != owner).Cast<ILinked>().ToList();

        protected override XPBaseCollection GetChildCollection(Project owner) => owner.Documents;

        /// <summary>
        /// The document itself serves as the link; no wrapper object is made.
        /// </summary>
        protected override ILinked CreateLink(Project owner, Document link) => link;

        protected override Project GetOwner22222222(Document link) => link.Project;

        /// <summary>
        /// A project P1 and a document D1 give P1/D1.
        /// </summary>
        public override string GetLinkDescription(Project owner, Document link) => $"{owner.Name}/{link.Name}";
    }
}
