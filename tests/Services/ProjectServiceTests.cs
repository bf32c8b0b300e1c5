/*
 * Tests the project service and neighbouring library services resolved through ServiceLocator,
 * over the data service from ServiceStore.Open. The constructor opens it again for each test.
 * Tests create objects in fData.UnitOfWork and commit wherever a later query must see them. They
 * then call a service and check the result.
 */
using System;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.DataLayerXpo;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.DataLayerXpo;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils.IoC;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    /// <summary>
    /// The project service as the kernel binds it, over the data service on the XPO stand-in store; and what the
    /// library screens list through the services bound beside it.
    /// </summary>
    public class ProjectServiceTests
    {
        private readonly IProjectService fProjects;
        private readonly IDataService fData;

        public ProjectServiceTests()
        {
            fData = ServiceStore.Open();
            fProjects = ServiceLocator.Resolve<IProjectService>();
        }

        [Fact]
        public void CopiedProjectHasTheNewNameAndItsOwnProductTree()
        {
            var uow = fData.UnitOfWork;
            var standard = new CompanyStandard(uow) { Name = "CS" };
            var source = new Project(uow, standard) { Name = "Plant", ProjectId = "001", Description = "d" };
            var pump = new ProjectProduct(uow) { Project = source };
            // The second product is attached as a child of the first, giving a two-level tree
            // whose copy must keep the parent link inside the new project.
            new ProjectProduct(uow) { Project = source }.AttachToParent(pump);
            uow.CommitChanges();

            fProjects.CopyProject(source, "Plant 2", "002");

            // A separate unit of work on the same data layer reads what CopyProject stored, rather
            // than objects still cached in the first one.
            using (var read = new UnitOfWork(uow.DataLayer))
            {
                var copy = read.FindObject<Project>(CriteriaOperator.Parse("ProjectId = ?", "002"));
                Assert.Equal(("Plant 2", "d", "CS"), (copy.Name, copy.Description, copy.CompanyStandard.Name));
                Assert.NotEqual(source.GlobalId, copy.GlobalId);
                Assert.Equal(2, copy.ProjectProducts.Count);
                var root = copy.RootProjectProducts.Single();
                Assert.Same(copy, root.Children.Single().Project);
                // The source still has its two products, so the copy took nothing away from it.
                Assert.Equal(2, read.FindObject<Project>(CriteriaOperator.Parse("ProjectId = ?", "001")).ProjectProducts.Count);
            }
        }

        [Fact]
        public void ASettingOfTheCogineerScreenIsAddedOnceAndThenChanged()
        {
            var project = new Project(fData.UnitOfWork) { Name = "Mill", ProjectId = "M1" };
            var settings = ServiceLocator.Resolve<Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.IProjectSettingService>();

            // Setting the same key twice is expected to update one entry rather than add another.
            // Two keys therefore give a count of 2, and the export value ends as false.
            settings.SetSetting(project, "CogineerExport", true);
            settings.SetSetting(project, "CogineerExport", false);
            settings.SetSetting(project, "CogineerFolder", @"C:\out");

            Assert.Equal(2, project.ProjectSettings.Count);
            Assert.False(project.GetProjectSetting<bool>("CogineerExport"));
            Assert.Equal(@"C:\out", project.GetProjectSetting<string>("CogineerFolder"));
        }

        [Fact]
        public void NewProjectIdAndNameMustBeGivenAndUnused()
        {
            new Project(fData.UnitOfWork) { Name = "Mill", ProjectId = "M1" };
            fData.UnitOfWork.CommitChanges();

            // A blank id is refused, and so is m1 against the stored M1, so the check for an
            // existing id is expected to ignore case. Names behave likewise, with MILL against
            // Mill.
            Assert.NotNull(fProjects.ValidateNewProjectId(" "));
            Assert.NotNull(fProjects.ValidateNewProjectId("m1"));
            Assert.Null(fProjects.ValidateNewProjectId("M2"));
            Assert.NotNull(fProjects.ValidateNewProjectName("MILL"));
            Assert.Null(fProjects.ValidateNewProjectName("Kiln"));
        }

        [Fact]
        public void DocumentTypicalsListTemplatesAndModuleTypicalsApartAndOnlyEnabledOnesWhenAsked()
        {
            var uow = fData.UnitOfWork;
            // The three documents are an enabled template, a disabled template and an enabled
            // non-template, so each filter picks a different subset.
            new TypicalDocument(uow) { Name = "Cover", IsTemplate = true, Enabled = true };
            new TypicalDocument(uow) { Name = "Old cover", IsTemplate = true };
            new TypicalDocument(uow) { Name = "Datasheet", Enabled = true };
            uow.CommitChanges();
            var library = ServiceLocator.Resolve<IDataLastService>();

            Assert.Equal("Cover", library.GetTypicalTemplateDocument(true).Single().Name);
            Assert.Equal(new[] { "Cover", "Old cover" }, library.GetTypicalTemplateDocument(false).Select(t => t.Name).OrderBy(n => n));
            Assert.Equal("Datasheet", library.GetModuleTypicalsDocuments(true).Single().Name);
            // GetTypicalDocuments(false) counts all three, templates included.
            Assert.Equal(3, library.GetTypicalDocuments(false).Count);
        }

        [Fact]
        public void SoftwareLocationScreensFindTheirManufacturersPluginSettings()
        {
            var plugins = ServiceLocator.Resolve<IPluginModuleSettingService>();
            // CreateNew takes the module permission that the Load methods and Get filter by. Get
            // needs both the name and the matching permission, so Hmi under the PLC permission
            // gives null.
            plugins.CreateNew(ModulePermission.Logical_plc_dcs).Name = "Plc";
            var scada = plugins.CreateNew(ModulePermission.SCADA);
            scada.Name = "Hmi";
            fData.UnitOfWork.CommitChanges();

            Assert.Equal("Plc", plugins.LoadLogicalSoftware().Single().Name);
            Assert.Equal("Hmi", plugins.LoadScadaSoftware().Single().Name);
            Assert.Same(scada, plugins.Get("Hmi", ModulePermission.SCADA));
            Assert.Null(plugins.Get("Hmi", ModulePermission.Logical_plc_dcs));
        }
    }
}
