/*
 * Shows that dividing typicals over electrical pages stops when a selected typical has no template
 * type. It reports the missing template type, returns nothing and leaves the page empty. The
 * progress callback records which typical was being handled when the division stopped.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Services;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using TypicalManager.UnitTesting.Reports;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class DivideTypicalsTests
    {
        [Fact]
        public void ATypicalWithoutPageTypeStopsTheDivisionBeforeAnythingIsPlaced()
        {
            ReportKernel.Start();
            using (var uow = ReportKernel.NewStore())
            {
                var project = new Project(uow);
                ReportKernel.ActiveProject = project;
                var location = new ElectricalLocation(uow);
                project.ElectricalLocations.Add(location);
                var type = new TemplateTypeElectrical(uow);
                var page = new TemplateElectrical(uow) { Width = 100, Height = 50, TemplateTypeElectrical = type };
                location.TemplateElectricals.Add(page);
                // The first typical has no TemplateTypeElectrical; the second matches the page's
                // type and would otherwise fit.
                var typicals = new List<ISelectionTypicalElectrical> { new SelectionTypicalElectrical(uow), new SelectionTypicalElectrical(uow) { TemplateTypeElectrical = type } };
                var steps = new List<int>();

                // Each progress report appends its CurrentTypical to steps, and the error text
                // comes back through message.
                var added = new DivideTypicalsService(typicals, DivideSetting.SORTING).DivideTypicalsFromTypicalsGrid(p => steps.Add(p.CurrentTypical), out var message);

                Assert.Equal("[Error_TemplateTypeNotSet]", message);
                Assert.Empty(added);
                // Progress was reported once, for typical 1, so the division did not go on to the
                // second typical.
                Assert.Equal(new[] { 1 }, steps);
                // Nothing was placed on the page, not even the second typical, which was valid.
                Assert.Empty(page.SelectionTypicalElectricals);
            }
        }
    }
}
