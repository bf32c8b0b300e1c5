/*
 * A document type within a company standard that uses a template document and a location format.
 * It is linked, can own linked items, can be enabled, and lists its selection typicals.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IDocumentType : ITemplateTypeBase, IFentavexOid, ILinked, ILinkedOwner
    {
        /// <summary>
        /// FilterString is settable here, whereas IDocument exposes its FilterString as read-only.
        /// </summary>
        string FilterString { get; set; }
        bool Enabled { get; }

        ITemplateDocument TemplateDocument { get; }
        ILocationFormatDocument LocationFormatDocument { get; }

        IEnumerable<ISelectionTypicalDocument> SelectionTypicalDocuments { get; }

        ICompanyStandard CompanyStandard { get; }
    }
}
