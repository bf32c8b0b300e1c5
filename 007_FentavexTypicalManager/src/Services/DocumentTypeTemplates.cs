/*
 * Supplies document types and their location format levels to template type callers. Document
 * types for a standard come from the DocumentTypes list of the object that StandardIn returns.
 */
namespace Fentavex.TypicalManager.Services
{
    using System.Collections.Generic;
    using System.Linq;
    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

    internal sealed class DocumentTypeTemplates : TemplateTypeLinkerBase<IDocumentType>, IDocumentTypeLocationProvider, ITemplateTypeManager<IDocumentType>, ITemplateTypeDocumentService
    {
        protected override IEnumerable<IDocumentType> GetTemplateTypes(IContextSession session, ICompanyStandard companyStandard)
            => StandardIn(session, companyStandard).DocumentTypes;

        /// <summary>
        /// The cast needs the concrete DocumentType, so any other IDocumentType implementation
        /// throws InvalidCastException. When the document has no location format, or the format has
        /// no level list, the result is an empty sequence rather than null.
        /// </summary>
        public IEnumerable<ILocationFormatLevelDocument> GetLocationFormatLevels(IDocumentType documentType)
            => ((DocumentType)documentType).LocationFormatDocument?.LocationFormatLevelDocuments ?? Enumerable.Empty<ILocationFormatLevelDocument>();
    }
}
