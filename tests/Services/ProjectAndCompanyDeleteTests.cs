/*
 * Covers two pre-delete checks on fresh local SQL Server databases. The manufacturer group service
 * should return a message naming a group that is both linked to the project and referred to by a
 * value set, here an AttributeText. It should return null when the project's only group is unused.
 * The licence service should refuse to delete a company standard, reporting an error and a
 * message.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.Api;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Services;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    public class ProjectAndCompanyDeleteTests
    {
        private static UnitOfWork NewStore()
            => new UnitOfWork(XpoDefault.GetDataLayer(MSSqlConnectionProvider.GetConnectionString("(local)", "D" + Guid.NewGuid()), AutoCreateOption.DatabaseAndSchema));

        [Fact]
        public void DeletingAProjectWarnsOfItsManufacturerGroupsThatValueSetsUse()
        {
            using (var uow = NewStore())
            {
                var motors = new ManufacturerGroup(uow) { Name = "Motors" };
                new AttributeText(uow) { ManufacturerGroup = motors };
                var project = new Project(uow) { Name = "P1" };
                // The project reaches the group only through the link objects, and the
                // AttributeText on Motors is what makes that group count as used.
                new ProjectManufacturerGroupLink(uow) { Project = project, ManufacturerGroupLink = new ManufacturerGroupLink(uow) { ManufacturerGroup = motors } };
                var cables = new Project(uow) { Name = "P2" };
                new ProjectManufacturerGroupLink(uow) { Project = cables, ManufacturerGroupLink = new ManufacturerGroupLink(uow) { ManufacturerGroup = new ManufacturerGroup(uow) { Name = "Cables" } } };
                uow.CommitChanges();
                var service = new ManufacturerGroupService();

                Assert.Contains("Motors", service.ValidateProjectBeforeDeleting(project).Message);
                Assert.Null(service.ValidateProjectBeforeDeleting(cables));
            }
        }

        [Fact]
        public void DeletingACompanyStandardIsRefusedWhileTheLicenceIsNotValid()
        {
            // API dependencies are set up so that ILicenseService resolves. No licence is set up
            // in this test, and the check is expected to report an error with a message.
            ApiDependencyContainer.Instance.SetupApiDependencies();
            using (var uow = NewStore())
            {
                var result = ServiceLocator.Resolve<ILicenseService>().CheckDeleteCompanyStandard(new[] { new CompanyStandard(uow) { Name = "CS" } });

                Assert.True(result.HasError);
                Assert.False(string.IsNullOrEmpty(result.Message));
            }
        }
    }
}
