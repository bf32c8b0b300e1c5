/*
 * Checks that the report upgrader turns a layout saved in an older form into the current one. The
 * test builds a company standard holding a numeric attribute named Voltage and a report with a
 * label and an attribute field. It saves the report to a definition string and rewrites that
 * string into the older form. It then asks the upgrader, in order, for the version, whether an
 * upgrade is needed, and the upgraded text.
 */
using System;
using System.Linq;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.XtraReports.UI;
using AppBootstrap;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.DevExpressComponent.Support;
using Fentavex.TypicalManager.Services;
using Xunit;

namespace TypicalManager.UnitTesting.Reports
{
    public class ReportUpgraderTests
    {
        /// <summary>
        /// Report data provider with no company standard, an empty row set and a rendering step
        /// that does nothing; it is bound only when the locator holds no other provider.
        /// </summary>
        private sealed class NoReportData : IReportDataProvider
        {
            public Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.ICompanyStandard CompanyStandard => null;
            public System.Collections.Generic.IEnumerable<object> LoadReportData(System.Collections.Generic.List<string> fieldNames, ReportDataSet dataSet, System.Collections.Generic.IEnumerable<Guid> ids, System.Collections.Generic.Dictionary<string, string> parameters) => Enumerable.Empty<object>();
            public void RenderReport(System.Collections.Generic.List<string> fieldNames, ReportDataSet dataSet, System.Collections.Generic.IEnumerable<Guid> ids, System.Collections.Generic.Dictionary<string, string> parameters) { }
        }

        public ReportUpgraderTests()
        {
            // xUnit makes a new instance for each test, so the kernel is started again before
            // every test in this class.
            ReportKernel.Start();
        }

        [Fact]
        public void AnOldLayoutIsRewrittenToTheCurrentDataMembersAndAttributeIds()
        {
            // Binding only when none exists leaves a provider bound by earlier tests in place and
            // avoids a second binding for the same interface.
            if (!ServiceLocator.Singleton.GetBindings(typeof(IReportDataProvider)).Any())
                ServiceLocator.Singleton.Bind<IReportDataProvider>().To<NoReportData>();
            // A database name ending in a new Guid gives each run an empty database on the local
            // SQL Server instance, created along with its schema.
            var layer = XpoDefault.GetDataLayer(MSSqlConnectionProvider.GetConnectionString("(local)", "P5" + Guid.NewGuid()), AutoCreateOption.DatabaseAndSchema);
            using (var uow = new UnitOfWork(layer))
            {
                var companyStandard = new CompanyStandard(uow);
                var voltage = new AttributeNumeric(uow);
                // The name setter writes through a hidden member name ([80046]); the stored field is set directly.
                voltage.ClassInfo.GetMember("fName").SetValue(voltage, "Voltage");
                companyStandard.AttributeDefinitions.Add(voltage);

                var helper = new TypicalManagerReportHelper();
                var report = new TypicalManagerReport();
                var detail = report.Bands.OfType<DetailBand>().First();
                var label = new XRLabel();
                label.DataBindings.Add(new XRBinding("Text", null, "CompanyStandard.Library.CM Value set.Name", ""));
                var field = new ReportAttributeField { AttributeVisibility = ReportAttributeField.VisibilityType.OnlyWhenSelected };
                field.DataBindings.Add(new XRBinding("Text", null, "CompanyStandard.Projects.Attribute definitions.Voltage", ""));
                detail.Controls.Add(label);
                detail.Controls.Add(field);
                string old = helper.SaveReportToDefinitionString(report)
                    .Replace("CompanyStandard.Library.", "CompanyStandard.")
                    .Replace("Fentavex.TypicalManager.DevExpressComponent.Support.", "Fentavex.TypicalManager.BusinessLayer.Reports.")
                    .Replace(typeof(TypicalManagerReport).Assembly.FullName, "TypicalManager, Version=3.2.0.1, Culture=neutral");

                IReportUpgrader upgrader = new ReportUpgrader();
                var version = upgrader.GetTypicalManagerVersionFromReportDefinition(old);
                Assert.Equal(new Version(3, 2, 0, 1), version);
                Assert.True(upgrader.IsUpgradeRequired(version, companyStandard));

                string upgraded = upgrader.Upgrade(old, version, companyStandard);

                // Expected rewrites: the Library segment is back and the value set is renamed, the
                // attribute name becomes the definition's id, visibility OnlyWhenSelected becomes
                // Always, and no older namespace is left.
                Assert.Contains("CompanyStandard.Library.Product Value set.Name", upgraded);
                Assert.Contains("CompanyStandard.Projects.Attribute definitions." + voltage.DefinitionId, upgraded);
                Assert.Contains("AttributeVisibility=\"Always\"", upgraded);
                Assert.DoesNotContain("BusinessLayer.Reports", upgraded);
            }
        }
    }
}
