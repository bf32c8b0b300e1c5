/*
 * Declares the contracts that link rich-text documents to typicals and templates, export them and
 * query them from the object store. Document controls and bookmark controls are passed as generic
 * parameters constrained only to reference types, or as plain objects, so no contract names a
 * particular editor control type and implementations must convert them. Links travel as lists of
 * ILinked: LinkToDocument returns such a list, and UnlinkFromDocument takes one back. The
 * repository hands out XPO XPCollection objects, which belong to an XPO session, and it brackets
 * work on level collections with BeginSort and EndSort.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    public interface IDocumentLinkService
    {
        /// <summary>
        /// Takes the XPO Session explicitly, so the caller decides which unit of work the new
        /// location joins and when it is committed.
        /// </summary>
        DocumentLocation CreateDocumentLocation(Session session, ILinkedOwner owner, int sequenceNumber);
        /// <summary>
        /// Returns the new content as a MemoryStream rather than a file, so the caller chooses
        /// where it goes.
        /// </summary>
        MemoryStream CreateNewDocument(Document document);
        /// <summary>
        /// Takes the bookmarks as a list of strings rather than as editor bookmark objects.
        /// </summary>
        void RemoveBookmarksByOid(Document document, List<string> bookmarks);
        void UnlinkTemplateFromDocument<T>(T documentControl, DocumentLocation location) where T : class;
        /// <summary>
        /// updateMessage lets the implementation pass status text back to the caller while it works
        /// through the list.
        /// </summary>
        void UnlinkFromDocument<T>(T documentControl, IList<Fentavex.TypicalManager.Interface.BusinessLayer.Basic.ILinked> linkList, Action<string> updateMessage) where T : class;
        /// <summary>
        /// This overload takes a generic owner and a list of sources; the one below takes a
        /// DocumentLocation and a single TemplateDocument and needs no message callback.
        /// </summary>
        IList<Fentavex.TypicalManager.Interface.BusinessLayer.Basic.ILinked> LinkToDocument<T>(T documentControl, ILinkedOwner owner,
            IList<Fentavex.TypicalManager.Interface.BusinessLayer.Basic.ILinked> sources, int sequenceNumber, Action<string> updateMessage) where T : class;
        IList<Fentavex.TypicalManager.Interface.BusinessLayer.Basic.ILinked> LinkToDocument<T>(T documentControl, DocumentLocation owner,
            TemplateDocument source) where T : class;
        /// <summary>
        /// Takes the original control as a generic parameter and the Document business object
        /// together, so the implementation has both the editor content and the stored record.
        /// </summary>
        void DivideTypicals<T>(T originalDocumentControl, Document document,
            IList<Fentavex.TypicalManager.Interface.BusinessLayer.Basic.ILinked> typicals, Action<string> updateMessage) where T : class;
        /// <summary>
        /// Both the document control type TD and the result element type TR are chosen by the
        /// caller, so the call must name both type arguments.
        /// </summary>
        TR[] GetAllVariables<TD, TR>(string searchValue, TD documentControl) where TD : class where TR : class;
        /// <summary>
        /// Writes the document to the file, as the kind of file its extension names.
        /// </summary>
        void ExportDocument<T>(T documentControl, App.WordTemplate.ExportFileTypes exportFileType, string filePath,
            Action<string> updateMessage) where T : class;
    }

    /// <summary>
    /// Uses plain object parameters instead of generics, so the caller passes the editor and
    /// bookmark controls without naming their types.
    /// </summary>
    public interface IPageBreakService
    {
        void InsertPageBreak(object documentControl, object bookmarkControl);
    }
    public interface IDocumentRepository
    {
        /// <summary>
        /// Holds back the sequence sorting of the level collections that the repository hands out, until EndSort.
        /// </summary>
        void BeginSort();
        /// <summary>
        /// Ends the hold that BeginSort starts, so the two calls are meant to be paired around the
        /// work.
        /// </summary>
        void EndSort();
        /// <summary>
        /// Has the same name and shape as IBookmarkService.RefreshAllDocumentVariable.
        /// </summary>
        void RefreshAllDocumentVariable<T>(T richEditDocument) where T : class;
        /// <summary>
        /// onlyEnabled narrows the result to enabled documents, here and in the other overloads
        /// that take it.
        /// </summary>
        XPCollection<TypicalDocument> GetTypicalDocuments(bool onlyEnabled);
        XPCollection<TypicalDocument> GetModuleTypicalsDocuments(bool onlyEnabled);
        /// <summary>
        /// Overload scoped to one company standard; includeTemplates decides whether template
        /// documents are part of the result.
        /// </summary>
        XPCollection<TypicalDocument> GetTypicalDocuments(Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.ICompanyStandard companyStandard, bool onlyEnabled, bool includeTemplates);
        XPCollection<TypicalDocument> GetTypicalTemplateDocument(bool onlyEnabled);
        IList GetAllProjectDividedDocumentTypicals(Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Project project, Document document);
        /// <summary>
        /// Has the same parameters as IDocumentLinkService.CreateDocumentLocation, but creates a
        /// level document instead of a location.
        /// </summary>
        LocationFormatLevelDocument CreateLocationFormatLevelDocument(Session session, ILinkedOwner owner, int sequenceNumber);
        XPCollection<LocationFormatLevelDocument> GetAllLocationFormatLevelDocuments(DocumentType documentType);
        /// <summary>
        /// Returns a map from a string key to a list of strings for the given document.
        /// </summary>
        Dictionary<string, List<string>> GetTypicalFilterItems(Document document);
        XPCollection<ModuleDocument> GetAllModulesDocument(bool onlyEnabled);
        XPCollection<DocumentType> GetDocumentTypes();
        XPCollection<DocumentType> GetDocumentTypes(bool onlyEnabled);
        XPCollection<Document> GetProjectDocuments();
        XPCollection<Document> GetProjectDocuments(Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Project project);
        IEnumerable<ITemplateBase> GetProjectTemplateDocuments();
        /// <summary>
        /// Assigns a document implicit to the document settings based on the project category
        /// </summary>
        Document AssignDocumentToProject(Document document);
        /// <summary>
        /// Overload that takes the project explicitly instead of working it out from the document
        /// settings.
        /// </summary>
        Document AssignDocumentToProject(Document document, IProject project);
        DocumentType CreateDocumentType(DocumentType documentType);
        IEnumerable<ISelectionTypicalDocument> GetFilteredProjectUnDividedDocumentTypicals(IDocument document, string filter);
        /// <summary>
        /// Takes both the Document record and the editor control, so what is saved can come from
        /// both of them.
        /// </summary>
        void SaveDocument<T>(Document document, T documentControl) where T : class;
        string CalculateVariableData(string variable);
        SelectionTypicalDocument CreateSelectionTypicalDocument(TypicalDocument typicalDocument);
        XPCollection<LocationFormatLevelDocument> GetAllLevelsFromLocation(LocationFormatLevelDocument locationLevel);
        XPCollection<DocumentLocation> GetAllDocumentLocationsWithLocationFormatLevelDocument(
            LocationFormatLevelDocument location);
        /// <summary>
        /// Returns a bool; the name check is done against the stored level documents.
        /// </summary>
        bool IsLocationFormatLevelDocumentNameUnique(ILocationFormatLevelDocument locationFormatLevelDocument);
        bool IsLocationValid(ILinkedOwner owner, DocumentLocation location);
        /// <summary>
        /// Clones into the given Session and takes an ITransferInfo, the same pattern as
        /// GetCloneDocumentLevel below.
        /// </summary>
        DocumentType GetCloneDocumentType(Session unitOfWork, DocumentType target, ITransferInfo transferInfo);
        DocumentType GetDocumentTypeByDefinitionId(Guid definitionId);
        XPCollection<Document> GetAllDocumentsWithTemplateType(DocumentType documentType);
        IEnumerable<SelectionTypicalDocument> GetAllTypicalsInLibraryWithDocumentType(DocumentType documentType);
        string GetLocationTypicalValue(DocumentLocation location, TypicalVariable variable);
        bool DocumentNameIsUnique(Document document);
        /// <summary>
        /// Takes one string for each level, from level1 to level10, plus the location name, so it
        /// addresses at most ten levels.
        /// </summary>
        DocumentLocation GetDocumentLocation(Document document,
            string level1, string level2, string level3, string level4, string level5,
            string level6, string level7, string level8, string level9, string level10,
            string documentLocation);

        /// <summary>
        /// Like GetCloneDocumentType, it builds the copy in the session passed in and is steered by
        /// an ITransferInfo.
        /// </summary>
        DocumentLevel GetCloneDocumentLevel(Session session, DocumentLevel source, ITransferInfo copyInfo);
        DocumentLocation GetLocationLevelByPosition(int levelPosition, DocumentLocation location);
        ILocationFormatDocument GetLocationFormatDocument(ILocationFormatLevelDocument level);
        /// <summary>
        /// Overload that starts from a level; the overload below starts from a whole document.
        /// </summary>
        List<IDocumentLevel> GetAllDocumentLevels(IDocumentLevel level);
        List<IDocumentLevel> GetAllDocumentLevels(IDocument document);
        /// <summary>
        /// Receives the new document, the old document and the ITransferInfo together, so
        /// identifiers in the copy can be matched against the source.
        /// </summary>
        void ResolveAllGuidAndOidsFromCopiedDocument(ITransferInfo transferInfo, Document newDoc, Document oldDoc);
        /// <summary>
        /// Produces the TypicalFile list that ITypicalDocumentLoader.LoadTypicalDocuments takes as
        /// input.
        /// </summary>
        List<TypicalFile> ReadFiles(List<string> files);
        IEnumerable<ISelectionTypicalDocument> GetAllProjectUnassignedDocumentTypicals(IDocument document);
        IEnumerable<ISelectionTypicalDocument> GetAllProjectDocumentTypicals(IDocument document);
        /// <summary>
        /// Overload of GetAllModulesDocument that is limited to one company standard.
        /// </summary>
        XPCollection<ModuleDocument> GetAllModulesDocument(CompanyStandard companyStandard, bool onlyEnabled);
    }
}
