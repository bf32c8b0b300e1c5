/*
 * Saves business objects through XPO units of work to a new SQL Server database and reads them
 * back in fresh units of work. The tests check that references survive a round trip and that
 * deleting a standard removes its children. They also cover the delete and save validation rules,
 * copy construction, and the saving of a format level set on an already saved attribute.
 */
using System;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Xunit;

namespace TypicalManager.UnitTesting.BusinessLayer
{
    public class BusinessObjectTests
    {
        /// <summary>
        /// Each test instance gets its own database, named "P2" plus a GUID, with database and
        /// schema created on first use.
        /// </summary>
        private readonly IDataLayer fLayer = XpoDefault.GetDataLayer(MSSqlConnectionProvider.GetConnectionString("(local)", "P2" + Guid.NewGuid()), AutoCreateOption.DatabaseAndSchema);

        [Fact]
        public void AStandardWithItsProjectProductAndPanelIsFoundAgainAndGoesWithItsChildren()
        {
            int standardOid;
            Guid panelId;
            using (var uow = new UnitOfWork(fLayer))
            {
                var standard = new CompanyStandard(uow) { Name = "Plant standard" };
                var project = new Project(uow) { Name = "Line 1" };
                var panel = new Panel(uow) { Name = "+A1" };
                standard.Projects.Add(project);
                standard.LibraryProducts.Add(new LibraryProduct(uow) { ChildId = 4 });
                project.Panels.Add(panel);
                uow.CommitChanges();
                standardOid = standard.Oid;
                panelId = panel.GlobalId;
            }
            // A separate unit of work makes the lookups below read from the database rather than
            // from the first unit's objects.
            using (var uow = new UnitOfWork(fLayer))
            {
                var standard = uow.GetObjectByKey<CompanyStandard>(standardOid);
                var project = uow.FindObject<Project>(CriteriaOperator.Parse("CompanyStandard.Name = ?", "Plant standard"));
                // Within one unit of work the same stored row gives the same instance, so the
                // references must be identical objects.
                Assert.Same(standard, project.CompanyStandard);
                Assert.Same(standard, uow.FindObject<LibraryProduct>(CriteriaOperator.Parse("ChildId = 4")).CompanyStandard);
                Assert.Same(project, uow.FindObject<Panel>(CriteriaOperator.Parse("GlobalId = ?", panelId)).Project);
                // Deleting the standard must take its project, library product and panel with it;
                // the null criteria below match any object of each type.
                standard.Delete();
                uow.CommitChanges();
            }
            using (var uow = new UnitOfWork(fLayer))
            {
                Assert.Null(uow.GetObjectByKey<CompanyStandard>(standardOid));
                Assert.Null(uow.FindObject<Project>(null));
                Assert.Null(uow.FindObject<LibraryProduct>(null));
                Assert.Null(uow.FindObject<Panel>(null));
            }
        }

        [Fact]
        public void DeleteAndSaveRulesRefuseTheBadCase()
        {
            using (var uow = new UnitOfWork(fLayer))
            {
                var standard = new CompanyStandard(uow);
                var project = new Project(uow);
                Assert.Empty(standard.ValidateDelete());
                standard.Projects.Add(project);
                // A standard holding a project must report a reason it cannot be deleted.
                Assert.NotEmpty(standard.ValidateDelete());

                Assert.Empty(project.ValidateDelete());
                project.IsProjectInUsedByUser = true;
                // A project in use by a user also refuses deletion.
                Assert.NotEmpty(project.ValidateDelete());

                var first = new Document(uow) { Name = "Wiring", UserName = "anna" };
                var second = new Document(uow) { Name = "Wiring", UserName = "anna" };
                project.Documents.Add(first);
                Assert.Empty(first.GetValidationTextOnSave());
                project.Documents.Add(second);
                // A second document with the same name and user in the same project must get a
                // save validation text.
                Assert.NotEmpty(second.GetValidationTextOnSave());
            }
        }

        [Fact]
        public void ACopyTakesTheValuesButGetsItsOwnIdentity()
        {
            using (var uow = new UnitOfWork(fLayer))
            {
                var project = new Project(uow);
                var source = new Panel(uow) { Name = "+A1" };
                project.Panels.Add(source);
                source.SetSequenceNumber(7);
                // The copy takes the source's name, project and sequence number but gets a new
                // GlobalId at construction and, after the commit, its own Oid.
                var copy = new Panel(uow, source, null);
                Assert.Equal("+A1", copy.Name);
                Assert.Same(project, copy.Project);
                Assert.Equal(7, copy.SequenceNumber);
                Assert.NotEqual(source.GlobalId, copy.GlobalId);
                uow.CommitChanges();
                Assert.NotEqual(source.Oid, copy.Oid);
            }
        }

        [Fact]
        public void AFormatLevelGivenToASavedAttributeIsSaved()
        {
            int attributeOid, levelOid;
            using (var uow = new UnitOfWork(fLayer))
            {
                var attribute = new AttributeText(uow);
                var level = new LocationFormatLevelName(uow);
                uow.CommitChanges();
                attributeOid = attribute.Oid;
                levelOid = level.Oid;
            }
            using (var uow = new UnitOfWork(fLayer))
            {
                // The level is assigned in a later unit of work, to an attribute that was already
                // saved.
                uow.GetObjectByKey<AttributeText>(attributeOid).LocationFormatLevelBase = uow.GetObjectByKey<LocationFormatLevelName>(levelOid);
                uow.CommitChanges();
            }
            using (var uow = new UnitOfWork(fLayer))
                Assert.Equal(levelOid, uow.GetObjectByKey<AttributeText>(attributeOid).LocationFormatLevelBase?.Oid);
        }
    }
}
