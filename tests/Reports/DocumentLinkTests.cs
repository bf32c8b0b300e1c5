using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DevExpress.Xpo;
using DevExpress.XtraRichEdit;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Services;
using Xunit;

namespace TypicalManager.UnitTesting.Reports
{
    // 007's rules for a project's documents and a document's typicals are still listed (DocumentProjectRule) or empty
    // (DocumentLinkRule); these stand in for them so the linker can join what the document services link.
    internal abstract class TestDocumentRule<TOwner, TLink, TResult> : TypedLinkStrategy<TOwner, TLink, TResult>
        where TOwner : ILinkedOwner where TLink : ILinked where TResult : ILinked
    {
        public override bool SequenceEnabled => false;
        protected override string CategoryLabel => typeof(TOwner).Name;
        protected override string TypeLabel => typeof(TLink).Name;
        protected override bool CanLink2(TOwner owner, ILinked link) => true;
        protected override IList<ILinked> FilterLinks(TOwner owner, IList<TLink> links) => links.Cast<ILinked>().ToList();
        public override string GetLinkDescription(TOwner owner, TLink link) => link.ToString();
    }

    internal sealed class TestProjectDocumentRule : TestDocumentRule<Project, Document, Document>
    {
        protected override XPBaseCollection GetChildCollection(Project owner) => owner.Documents;
        protected override ILinked CreateLink(Project owner, Document link) => link;
        protected override Project GetOwner22222222(Document link) => link.Project;
    }

    internal sealed class TestDocumentTypicalRule : TestDocumentRule<Document, SelectionTypicalDocument, DocumentTypical>
    {
        protected override XPBaseCollection GetChildCollection(Document owner) => owner.DocumentLevels;
        protected override ILinked CreateLink(Document owner, SelectionTypicalDocument link) =>
            new DocumentTypical(owner.Session) { SelectionTypicalDocument = new InstanceSelectionTypicalDocumentDE(owner.Session, link, new InstanceProductDE(owner.Session), Guid.NewGuid()) };
        protected override Document GetOwner22222222(SelectionTypicalDocument link) => null;
    }

    internal sealed class TestDocumentLevelRule : TestDocumentRule<Document, DocumentTypical, DocumentTypical>
    {
        protected override XPBaseCollection GetChildCollection(Document owner) => owner.DocumentLevels;
        protected override ILinked CreateLink(Document owner, DocumentTypical link) => link;
        protected override Document GetOwner22222222(DocumentTypical link) => link.GetOwner() as Document;
    }

    public class DocumentLinkTests : IDisposable
    {
        // The linker is a singleton made from the rules bound when it is first resolved: made anew before and after, so
        // this test's rules are in it and no later test gets them.
        private static void RenewLinker() => ServiceLocator.Singleton.Rebind<Fentavex.TypicalManager.Interface.BusinessLayer.ILinkerService>().To<LinkerService>().InSingletonScope();

        static DocumentLinkTests()
        {
            ReportKernel.Start();
            lock (ServiceLocator.Singleton)
            {
                ServiceLocator.Singleton.Bind<ILinkedEntityStrategy>().To<TestProjectDocumentRule>();
                ServiceLocator.Singleton.Bind<ILinkedEntityStrategy>().To<TestDocumentTypicalRule>();
                ServiceLocator.Singleton.Bind<ILinkedEntityStrategy>().To<TestDocumentLevelRule>();
            }
        }

        public void Dispose() => RenewLinker();

        [Fact]
        public void ATypicalIsLinkedIntoAProjectDocumentUnderItsBookmarkExportedAndUnlinked()
        {
            RenewLinker();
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
                var typical = new SelectionTypicalDocument(uow) { Typical = new TypicalDocument(uow) { FileName = typicalFile } };
                var repository = ServiceLocator.Resolve<IDocumentRepository>();
                var links = ServiceLocator.Resolve<IDocumentLinkService>();

                var document = repository.AssignDocumentToProject(new Document(uow) { Name = "D1" }, project);
                Assert.Same(project, document.Project);
                var editor = new RichEditDocumentServer();
                editor.LoadDocument(new MemoryStream(links.CreateNewDocument(document).ToArray()), DocumentFormat.OpenXml);

                var linked = links.LinkToDocument(editor, document, new List<ILinked> { typical }, 0, null);

                var level = (DocumentTypical)linked.Single();
                Assert.Same(level, document.DocumentLevels.Single());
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
