using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The document typicals of the library: all of them, the templates, and the module typicals (the others);
    /// each of them all or only the enabled ones.
    /// </summary>
    public interface IDataLastService
    {
        XPCollection<TypicalDocument> GetTypicalDocuments(bool onlyEnabled);

        XPCollection<TypicalDocument> GetTypicalTemplateDocument(bool onlyEnabled);

        XPCollection<TypicalDocument> GetModuleTypicalsDocuments(bool onlyEnabled);
    }

    internal sealed class TypicalDocumentQueries : TypicalServiceBase, IDataLastService
    {
        public XPCollection<TypicalDocument> GetTypicalDocuments(bool onlyEnabled)
            => Find(onlyEnabled ? CriteriaOperator.Parse("Enabled = true") : null);

        public XPCollection<TypicalDocument> GetTypicalTemplateDocument(bool onlyEnabled)
            => Find(CriteriaOperator.Parse(onlyEnabled ? "IsTemplate = true And Enabled = true" : "IsTemplate = true"));

        public XPCollection<TypicalDocument> GetModuleTypicalsDocuments(bool onlyEnabled)
            => Find(CriteriaOperator.Parse(onlyEnabled ? "IsTemplate = false And Enabled = true" : "IsTemplate = false"));

        private XPCollection<TypicalDocument> Find(CriteriaOperator criteria) => new XPCollection<TypicalDocument>(SessionUnitOfWork, criteria);
    }
}
