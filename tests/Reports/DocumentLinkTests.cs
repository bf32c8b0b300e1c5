using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DevExpress.XtraRichEdit;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Services;
using Xunit;

namespace TypicalManager.UnitTesting.Reports
{
    public class DocumentLinkTests
    {
        static DocumentLinkTests() => ReportKernel.Start();

        [Fact]
        public void ATypicalIsLinkedIntoAProjectDocumentUnderItsBookmarkExportedAndUnlinked()
        {
            string folder = Path.Combine(Path.GetTempPath(), "P5" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            string typicalFile = Path.Combine(folder, "pump.docx"), exported = Path.Combine(folder, "export.docx");
            using (var server = new RichEditDocumentServer())
            {
                server.Document.InsertText(server.Document.Range.Start, "Pump typical");
                server.SaveDocument(typicalFile, DocumentFormat.OpenXml);
            }
            using (var uow = ReportKernel.NewStore())
            {
                var companyStandard = new CompanyStandard(uow);
                var project = new Project(uow) { Name = "P1" };
                companyStandard.Projects.Add(project);
                ReportKernel.ActiveProject = project;
                // The typical of a document module of the product that the project's product uses.
                var pump = new Product(uow) { Id = "PUMP" };
                var module = new ModuleDocument(uow);
                pump.ModuleDocuments.Add(module);
                var typical = new SelectionTypicalDocument(uow) { Typical = new TypicalDocument(uow) { FileName = typicalFile }, ModuleDocument = module };
                project.ProjectProducts.Add(new ProjectProduct(uow) { InstanceProduct = new InstanceProductDE(uow) { Product = pump } });
                var repository = ServiceLocator.Resolve<IDocumentRepository>();
                var links = ServiceLocator.Resolve<IDocumentLinkService>();

                var document = repository.AssignDocumentToProject(new Document(uow) { Name = "D1" }, project);
                Assert.Same(project, document.Project);
                var editor = new RichEditDocumentServer();
                editor.LoadDocument(new MemoryStream(links.CreateNewDocument(document).ToArray()), DocumentFormat.OpenXml);

                var linked = links.LinkToDocument(editor, document, new List<ILinked> { typical }, 0, null);

                var level = (DocumentTypical)linked.Single();
                Assert.Same(level, document.DocumentLevels.Single());
                Assert.Same(typical, level.Typical);
                var bookmark = editor.Document.Bookmarks.Cast<DevExpress.XtraRichEdit.API.Native.Bookmark>().Single();
                Assert.Equal(ServiceLocator.Resolve<IBookmarkService>().GetBookmarkName(level), bookmark.Name);
                Assert.Contains("Pump typical", editor.Document.GetText(bookmark.Range));

                links.ExportDocument(editor, global::App.WordTemplate.ExportFileTypes.docx, exported, null);
                links.ExportDocument(editor, global::App.WordTemplate.ExportFileTypes.txt, exported + ".txt", null);
                Assert.Contains("Pump typical", File.ReadAllText(exported + ".txt"));
                using (var reread = new RichEditDocumentServer())
                {
                    reread.LoadDocument(exported, DocumentFormat.OpenXml);
                    Assert.Contains("Pump typical", reread.Document.Text);
                }

                links.UnlinkFromDocument(editor, linked, null);

                Assert.Empty(editor.Document.Bookmarks.Cast<object>());
                Assert.DoesNotContain("Pump typical", editor.Document.Text);
                Assert.Empty(document.DocumentLevels);
            }
            Directory.Delete(folder, true);
        }
    }
}
