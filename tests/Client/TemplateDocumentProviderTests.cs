/*
 * Makes one company standard the active one, gives it two template documents, one of them
 * disabled, and gives a third template to another standard. It then checks that the provider lists
 * only the active standard's templates: both of them when called with false, and only the enabled
 * one when called with true.
 */
using System.Linq;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Services;
using TypicalManager.UnitTesting.Reports;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class TemplateDocumentProviderTests
    {
        [Fact]
        public void TheDocumentDesignerOffersTheActiveStandardsTemplatesEnabledWhereAsked()
        {
            ReportKernel.Start();
            using (var uow = ReportKernel.NewStore())
            {
                var company = new CompanyStandard(uow);
                ServiceLocator.Resolve<ICompanyStandardRepository>().SetActiveCompany(company);
                new TemplateDocument(uow) { Name = "A", Library = company };
                new TemplateDocument(uow) { Name = "B", Library = company, Enabled = false };
                // This template's library is a second, inactive standard, so neither call may
                // return it.
                new TemplateDocument(uow) { Name = "C", Library = new CompanyStandard(uow) };

                // The names are sorted before comparing, so the test does not depend on the order
                // in which the provider returns them.
                Assert.Equal(new[] { "A", "B" }, TemplateDocumentProvider.GetTemplateDocuments(false).Select(t => t.Name).OrderBy(n => n));
                Assert.Equal("A", TemplateDocumentProvider.GetTemplateDocuments(true).Single().Name);
            }
        }
    }
}
