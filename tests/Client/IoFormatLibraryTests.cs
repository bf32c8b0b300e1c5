/*
 * Checks that an IO format added through IoFormat.Add joins the active company standard. LoadAll
 * lists only that standard's formats, and GetProcessEnties lists only their configurations. A
 * format of another standard, with its own configuration, must not appear in either list.
 */
using System.Linq;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Services;
using TypicalManager.UnitTesting.Reports;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class IoFormatLibraryTests
    {
        [Fact]
        public void AnAddedFormatJoinsTheActiveStandardWhoseFormatsAndTheirConfigurationsTheScreenLists()
        {
            ReportKernel.Start();
            using (var uow = ReportKernel.NewStore())
            {
                var company = new CompanyStandard(uow);
                // Makes this standard active, which Add, LoadAll and GetProcessEnties go by.
                ServiceLocator.Resolve<ICompanyStandardRepository>().SetActiveCompany(company);
                var format = new IoFormat(uow);
                IoFormat.Add(format);
                // A format of another standard, with a configuration, that both lists must leave
                // out.
                new IoFormat(uow) { CompanyStandard = new CompanyStandard(uow) }.IoFormatConfigs.Add(new IoFormatConfig(uow));
                var config = new IoFormatConfig(uow);
                format.IoFormatConfigs.Add(config);

                Assert.Same(format, IoFormat.LoadAll().Single());
                Assert.Same(config, IoFormatConfig.GetProcessEnties().Single());
            }
        }
    }
}
