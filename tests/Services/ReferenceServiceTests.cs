/*
 * Checks that the reference service reports a document type as referenced by the template document
 * that points at it. It also checks that the service reports nothing for a document type that no
 * template uses. The test builds its own empty SQL Server database on the local server, named with
 * a fresh GUID, and commits the objects before querying.
 */
using System;
using System.Linq;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Services;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    public class ReferenceServiceTests
    {
        [Fact]
        public void ADocumentTypeIsReferencedByTheTemplatesThatHoldIt()
        {
            // AutoCreateOption.DatabaseAndSchema lets XPO create the new database and its tables
            // on first use.
            var layer = XpoDefault.GetDataLayer(MSSqlConnectionProvider.GetConnectionString("(local)", "R" + Guid.NewGuid()), AutoCreateOption.DatabaseAndSchema);
            using (var uow = new UnitOfWork(layer))
            {
                var wiring = new DocumentType(uow) { Name = "Wiring" };
                var unused = new DocumentType(uow) { Name = "Unused" };
                new TemplateDocument(uow) { Name = "T1", DocumentType = wiring };
                uow.CommitChanges();
                var service = new ReferenceService();

                var reference = Assert.Single(service.FindAllReferences(wiring));
                Assert.Equal(EntityType.TemplateDocument, reference.EntityType);
                Assert.Equal("T1", reference.IdentifyingProperties[ResourceGridHeaders.Gridheader_Name]);
                Assert.Empty(service.FindAllReferences(unused));
            }
        }
    }
}
