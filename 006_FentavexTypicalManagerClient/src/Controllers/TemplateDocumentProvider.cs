using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Controllers
{
	internal static class TemplateDocumentProvider
	{
		/// <summary>
		/// The document templates of the active company standard; only the enabled ones when onlyEnabled.
		/// </summary>
		internal static XPCollection<TemplateDocument> GetTemplateDocuments(bool onlyEnabled)
		{
			var company = (CompanyStandard)ServiceLocator.Get<ICompanyStandardRepository>().ActiveCompany;
			return new XPCollection<TemplateDocument>(company.Session, company.Modules.OfType<TemplateDocument>().Where(t => !onlyEnabled || t.Enabled).ToList());
		}
	}
}
