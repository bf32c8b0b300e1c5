/*
 * Checks the logical location level filter when a typical's level name points at no location.
 * Locations A and B at level Location01 each hold a page of the typical's template type, but the
 * level name is set to C, so the typical matches neither. The filter yields nothing, leaves the
 * message null, reports one progress step and adds the typical to no page.
 */
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager;
using TypicalManager.UnitTesting.Reports;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    public class SoftwareDivideTests
    {
        [Fact]
        public void ATypicalWhoseLevelNamesNameNoLocationStaysOutWithoutMessage()
        {
            ReportKernel.Start();
            using (var uow = ReportKernel.NewStore())
            {
                var project = new Project(uow);
                ReportKernel.ActiveProject = project;
                var type = new TemplateTypeLogical(uow);
                var level = new LocationFormatLevelName(uow) { TemplateTypeSoftware = type };
                var pages = new[] { "A", "B" }.Select(name =>
                {
                    var location = new LogicalLocation(uow) { Name = name };
                    location.SetLocationLevel(LocationLevel.Location01);
                    project.SoftwareLocations.Add(location);
                    var page = new TemplateLogical(uow) { TemplateTypeSoftware = type };
                    location.TemplateSoftwares.Add(page);
                    return page;
                }).ToList();
                level.SetName("C");
                var typical = new SelectionTypicalLogical(uow) { TemplateTypeSoftware = type };
                var steps = new List<int>();

                // The callback receives (i, n) for each processed typical and only i is recorded;
                // with one typical the list must end as [1], so counting starts at 1.
                var divided = ServiceLocator.Resolve<ILocationLevelProvider>().FilterLogicalTypicals(new List<ISelectionTypicalLogical> { typical }, out var message, (i, n) => steps.Add(i)).ToList();

                Assert.Null(message);
                Assert.Empty(divided);
                Assert.Equal(new[] { 1 }, steps);
                Assert.All(pages, p => Assert.Empty(p.SelectionTypicalSoftwares));
            }
        }
    }
}
