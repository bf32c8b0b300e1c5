/*
 * Exercises the link service that places typicals into a project's Word document. DevExpress rich
 * edit document servers hold the text, and ReportKernel supplies the store, the active project and
 * the services. The static constructor starts ReportKernel once before any test. Each test builds
 * a company standard, a project and a product whose document module carries typical documents,
 * sets the project active, and resolves the document repository and link service from the service
 * locator. The tests link, export and unlink a typical, check where a typical lands in nested
 * locations, and check a document's filter on the tag code description.
 */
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
            // The typical file is a docx containing "Pump typical". Later assertions look for that
            // text in the linked, exported and unlinked document.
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

                // AssignDocumentToProject returns the document it was given, now pointing at the
                // project.
                var document = repository.AssignDocumentToProject(new Document(uow) { Name = "D1" }, project);
                Assert.Same(project, document.Project);
                var editor = new RichEditDocumentServer();
                // The editor is loaded, as OpenXml, from the bytes of a new document created for
                // this document. All later link, export and unlink calls change this editor.
                editor.LoadDocument(new MemoryStream(links.CreateNewDocument(document).ToArray()), DocumentFormat.OpenXml);

                // The document itself is the location and 0 the position. Linking one typical
                // returns one DocumentTypical level, which is also the document's only level. The
                // typical's text is placed inside one bookmark named by the bookmark service for
                // that level.
                var linked = links.LinkToDocument(editor, document, new List<ILinked> { typical }, 0, null);

                var level = (DocumentTypical)linked.Single();
                Assert.Same(level, document.DocumentLevels.Single());
                Assert.Same(typical, level.Typical);
                var bookmark = editor.Document.Bookmarks.Cast<DevExpress.XtraRichEdit.API.Native.Bookmark>().Single();
                Assert.Equal(ServiceLocator.Resolve<IBookmarkService>().GetBookmarkName(level), bookmark.Name);
                Assert.Contains("Pump typical", editor.Document.GetText(bookmark.Range));

                // The same editor is exported twice, as docx and as plain text. Both the text file
                // and a fresh load of the docx must still contain the typical's text.
                links.ExportDocument(editor, global::App.WordTemplate.ExportFileTypes.docx, exported, null);
                links.ExportDocument(editor, global::App.WordTemplate.ExportFileTypes.txt, exported + ".txt", null);
                Assert.Contains("Pump typical", File.ReadAllText(exported + ".txt"));
                using (var reread = new RichEditDocumentServer())
                {
                    reread.LoadDocument(exported, DocumentFormat.OpenXml);
                    Assert.Contains("Pump typical", reread.Document.Text);
                }

                // Unlinking the returned levels removes the bookmark, the text inside it, and the
                // level from the document.
                links.UnlinkFromDocument(editor, linked, null);

                Assert.Empty(editor.Document.Bookmarks.Cast<object>());
                Assert.DoesNotContain("Pump typical", editor.Document.Text);
                Assert.Empty(document.DocumentLevels);
            }
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// A typical added into an empty location (T in P in G, with nothing before T or P) goes before the typical of a
        /// later level of G, not after it: the search for the level before T climbs to G and must not take G's last child.
        /// </summary>
        [Fact]
        public void ATypicalInAnEmptyNestedLocationGoesBeforeALaterLevelOfTheOuterLocation()
        {
            string folder = Path.Combine(Path.GetTempPath(), "P5" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            using (var uow = ReportKernel.NewStore())
            {
                var project = new Project(uow) { Name = "P1" };
                new CompanyStandard(uow).Projects.Add(project);
                ReportKernel.ActiveProject = project;
                var pump = new Product(uow) { Id = "PUMP" };
                var module = new ModuleDocument(uow);
                pump.ModuleDocuments.Add(module);
                project.ProjectProducts.Add(new ProjectProduct(uow) { InstanceProduct = new InstanceProductDE(uow) { Product = pump } });
                // Writes a one-line docx named after its text and returns a selection typical of
                // the shared module for it. The text of each typical thus marks where it landed in
                // the document.
                SelectionTypicalDocument Typical(string text)
                {
                    string file = Path.Combine(folder, text + ".docx");
                    using (var server = new RichEditDocumentServer())
                    {
                        server.Document.InsertText(server.Document.Range.Start, text);
                        server.SaveDocument(file, DocumentFormat.OpenXml);
                    }
                    return new SelectionTypicalDocument(uow) { Typical = new TypicalDocument(uow) { FileName = file }, ModuleDocument = module };
                }
                var links = ServiceLocator.Resolve<IDocumentLinkService>();
                var document = ServiceLocator.Resolve<IDocumentRepository>().AssignDocumentToProject(new Document(uow) { Name = "D1" }, project);
                var editor = new RichEditDocumentServer();
                editor.LoadDocument(new MemoryStream(links.CreateNewDocument(document).ToArray()), DocumentFormat.OpenXml);
                // Three nested locations, each created at index 0: g in the document, p in g, and
                // t in p.
                var g = links.CreateDocumentLocation(uow, document, 0);
                var p = links.CreateDocumentLocation(uow, g, 0);
                var t = links.CreateDocumentLocation(uow, p, 0);
                // "Later" goes into g at index 1, after p, so it is a level of g that follows the
                // whole of p.
                links.LinkToDocument(editor, g, new List<ILinked> { Typical("Later") }, 1, null);

                // "Pump" goes into t, which is empty, and neither t nor p holds anything before
                // it.
                links.LinkToDocument(editor, t, new List<ILinked> { Typical("Pump") }, 0, null);

                // (?s) lets the dot match line breaks, so the pattern only requires "Pump" to
                // appear somewhere before "Later".
                Assert.Matches("(?s)Pump.*Later", editor.Document.Text);
            }
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// The document's filter on the tag code description column, whose name and value hold the tag column's name,
        /// keeps the project typicals of that description for the designer's list.
        /// </summary>
        [Fact]
        public void ADocumentsFilterOnTheTagCodeDescriptionKeepsTheTypicalsOfThatDescription()
        {
            using (var uow = ReportKernel.NewStore())
            {
                var project = new Project(uow) { Name = "P1" };
                new CompanyStandard(uow).Projects.Add(project);
                ReportKernel.ActiveProject = project;
                var type = new DocumentType(uow);
                // The two products differ in tag id and code description. The filter must tell
                // them apart by description alone.
                foreach (var (tag, description) in new[] { ("=P1", "Tag reader"), ("=P2", "Drain pump") })
                {
                    // The tag hangs on the library product used as the product's structure base,
                    // and the description column takes its value from there.
                    var product = new Product(uow) { ProductStructureBase = new LibraryProduct(uow) { Tag = new Tag(uow) { Id = tag, CodeDescription = description } } };
                    var module = new ModuleDocument(uow) { Selected = true };
                    product.ModuleDocuments.Add(module);
                    // Each typical is named after its tag id, marked selected, and shares its
                    // document type with the document, so both are candidates for that document.
                    new SelectionTypicalDocument(uow) { Typical = new TypicalDocument(uow) { Name = tag }, ModuleDocument = module, DocumentType = type }.SetSelected(true);
                    project.ProjectProducts.Add(new ProjectProduct(uow) { InstanceProduct = new InstanceProductDE(uow) { Product = product } });
                }
                var repository = ServiceLocator.Resolve<IDocumentRepository>();
                var document = repository.AssignDocumentToProject(new Document(uow) { Name = "D1", DocumentType = type }, project);
                // The description filter offers both values, in the reverse of the order the
                // products were added.
                Assert.Equal(new[] { "Drain pump", "Tag reader" }, repository.GetTypicalFilterItems(document)["Tag code description"]);

                // The filter compares the description column with a single value.
                document.FilterString = "[Tag code description] = 'Tag reader'";

                // Only the typical of the product tagged =P1, whose description is "Tag reader",
                // remains.
                Assert.Equal("=P1", repository.GetFilteredProjectUnDividedDocumentTypicals(document, document.FilterString).Single().Name);
            }
        }
    }
}
