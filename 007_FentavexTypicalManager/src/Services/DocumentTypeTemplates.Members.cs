namespace Fentavex.TypicalManager.Services
{
    using System.Collections.Generic;
    using System.Linq;
    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

    internal sealed partial class DocumentTypeTemplates
    {
        /// <summary>
        /// The company standard's document types as the given session holds them.
        /// </summary>
        protected override IEnumerable<IDocumentType> GetTemplateTypes(IContextSession session, ICompanyStandard companyStandard)
            => sessionHolder.DataService.GetUnitOfWork(session).GetObjectByKey<CompanyStandard>(((IFentavexOid)companyStandard).Oid).DocumentTypes;

        public IEnumerable<ILocationFormatLevelDocument> GetLocationFormatLevels(IDocumentType documentType)
            => ((DocumentType)documentType).LocationFormatDocument?.LocationFormatLevelDocuments ?? Enumerable.Empty<ILocationFormatLevelDocument>();
    }
}
