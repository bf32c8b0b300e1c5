/*
 * Provides queries and operations over XPO persistent objects: typical documents, project
 * documents, document types, location format level trees, document level trees, typical variable
 * values, and the text of rich edit documents. Most lookups build CriteriaOperator filters and
 * return XPCollections bound to the session of a company standard, a project or the persistence
 * manager's unit of work, reached through AppSettings<LinkingModule>. Tree-shaped data is walked
 * recursively, either by flattening depth first with each parent before its children or by
 * climbing parent links. Variable names in document fields carry a global id with its hyphens
 * written as underscores. CalculateVariableData reads these names, and
 * ResolveAllGuidAndOidsFromCopiedDocument rewrites them after a copy. The only shared state is the
 * sort suspension flag toggled by BeginSort and EndSort.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using AppBootstrap;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Utils.Exceptions;
using Document = Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Document;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.DevExpressComponent.Service
{
    public sealed class DocumentService : IDocumentRepository, IDocumentService
    {
        /// <summary>
        /// When true, GetAllLocationFormatSubLevelDocuments leaves each level collection's Sorting
        /// untouched. It is set and cleared only by BeginSort and EndSort, so flattening calls made
        /// between them return levels in the collections' existing order.
        /// </summary>
        private bool fSortSuspended;

        public void BeginSort() => fSortSuspended = true;

        public void EndSort() => fSortSuspended = false;

        #region Document typicals

        /// <summary>
        /// Excludes template typicals by passing includeTemplates false, unlike the one-argument
        /// GetTypicalDocuments overload, which passes true. Both use the persistence manager's
        /// CurrentCompanyStandard.
        /// </summary>
        public XPCollection<TypicalDocument> GetModuleTypicalsDocuments(bool onlyEnabled)
        {
            return GetTypicalDocuments(AppSettings<LinkingModule>.Instance.PersistenceManager.CurrentCompanyStandard, onlyEnabled, false);
        }

        public XPCollection<TypicalDocument> GetTypicalDocuments(bool onlyEnabled)
        {
            return GetTypicalDocuments(AppSettings<LinkingModule>.Instance.PersistenceManager.CurrentCompanyStandard, onlyEnabled, true);
        }

        /// <summary>
        /// Starts from a company standard match and ANDs in an Enabled filter and a not-template
        /// filter as requested, so with the defaults only the company standard filter remains.
        /// BeforeTransaction makes the collection evaluate the criteria against the objects'
        /// committed state rather than uncommitted changes in the session.
        /// </summary>
        public XPCollection<TypicalDocument> GetTypicalDocuments(ICompanyStandard companyStandard, bool onlyEnabled = false, bool includeTemplates = false)
        {
            companyStandard.VerifyNotNull(nameof(ICompanyStandard));
            var session = companyStandard.ToFentavex().Session;
            // TransformExpression turns each lambda into a CriteriaOperator for this session, so
            // the optional filters can be combined with CriteriaOperator.And.
            var typicalCriteria = XPQuery<TypicalDocument>.TransformExpression(session, x => x.CompanyStandard.Oid == companyStandard.Oid);
            if (onlyEnabled) typicalCriteria = CriteriaOperator.And(typicalCriteria, XPQuery<TypicalDocument>.TransformExpression(session, x => x.Enabled));
            if (!includeTemplates) typicalCriteria = CriteriaOperator.And(typicalCriteria, XPQuery<TypicalDocument>.TransformExpression(session, x => !x.IsTemplate));
            return new XPCollection<TypicalDocument>(PersistentCriteriaEvaluationBehavior.BeforeTransaction, session, typicalCriteria);

        }


        #endregion

        #region Project documents
        /// <summary>
        /// Returns the documents of the persistence manager's active project; the cast requires
        /// that active project to be a Project.
        /// </summary>
        public XPCollection<Document> GetProjectDocuments()
        {
            return ((Project)AppSettings<LinkingModule>.Instance.PersistenceManager.ActiveProject).Documents;
        }

        /// <summary>
        /// Collects template documents from two sources. The first is each project document's own
        /// TemplateDocument, taken as is. The second is the TemplateDocument of document locations
        /// reached from those documents' levels and expanded through nested DocumentLevels with
        /// Flatten, keeping only non-null templates.
        /// </summary>
        public IEnumerable<ITemplateBase> GetProjectTemplateDocuments()
        {
            var documents = new List<ITemplateBase>();
            var projectDocuments = GetProjectDocuments();

            var pdocs = projectDocuments.Select(pd => pd.TemplateDocument);
            var docs = projectDocuments.SelectMany(d => d.DocumentLevels).OfType<IDocumentLocation>()
                    .Flatten(x => x.DocumentLevels.OfType<IDocumentLocation>())
                    .Select(loc => loc.TemplateDocument)
                    .Where(tmp => tmp != null)
                ;

            // Project-level templates come first, followed by location templates; a project
            // document without a template adds a null entry here.
            documents.AddRange(pdocs);
            documents.AddRange(docs);

            return documents;
        }
        /// <summary>
        /// A null project yields null rather than an empty collection.
        /// </summary>
        public XPCollection<Document> GetProjectDocuments(Project project)
        {
            return project?.Documents;
        }

        public Document AssignDocumentToProject(Document document)
        {
            var currentProject = (Project) AppSettings<LinkingModule>.Instance.PersistenceManager.ActiveProject;
            return AssignDocumentToProject(document, currentProject);
        }

        /// <summary>
        /// Links the document under the project through the persistence manager. It then stamps the
        /// document with the logged-in user's name and the current time from DateTimeService, and
        /// returns the same instance.
        /// </summary>
        public Document AssignDocumentToProject(Document document, IProject project)
        {
            AppSettings<LinkingModule>.Instance.PersistenceManager.Link((ILinkedOwner)project, document);
            document.UserName = AppSettings<LinkingModule>.Instance.PersistenceManager.LoggedIn.UserName;
            document.DateModified = DateTimeService.Current.Now;
            return document;
        }

        #endregion

        #region Selection typical

        /// <summary>
        /// Creates the selection in the same session as the typical document it points to.
        /// </summary>
        public SelectionTypicalDocument CreateSelectionTypicalDocument(TypicalDocument typicalDocument)
        {
            return new SelectionTypicalDocument(typicalDocument.Session)
            {
                Typical = typicalDocument
            };
        }
        /// <summary>
        /// InTransaction lets the lookup also see selections created or changed in the session but
        /// not yet committed. The result is null when no GlobalId matches.
        /// </summary>
        public SelectionTypicalDocument GetSelectionTypicalDocumentByGlobalId(Guid globalId, Session session)
        {
            return session.FindObject<SelectionTypicalDocument>(PersistentCriteriaEvaluationBehavior.InTransaction, CriteriaOperator.Parse(
                nameof(SelectionTypicalDocument.GlobalId) + " = ? ", new object[] { globalId }));
        }

        #endregion

        #region Document type

        /// <summary>
        /// Copies target into the given session through the DocumentType copy constructor with
        /// transferInfo; a null target raises a TechnicalException instead.
        /// </summary>
        public DocumentType GetCloneDocumentType(Session unitOfWork, DocumentType target, ITransferInfo transferInfo)
        {
            if (target == null)
                throw new TechnicalException("Type not accepted into collection");
            return new DocumentType(unitOfWork, target, transferInfo);
        }

        /// <summary>
        /// Matches only root document types with the given definition id, searched in the
        /// persistence manager's unit of work.
        /// </summary>
        public DocumentType GetDocumentTypeByDefinitionId(Guid definitionId)
        {
            return AppSettings<LinkingModule>.Instance.PersistenceManager.UnitOfWork.FindObject<DocumentType>(CriteriaOperator.Parse(
                nameof(DocumentType.IsRoot) + " And " + nameof(DocumentType.DefinitionId) + " = ?", new object[] { definitionId }));
        }

        public XPCollection<DocumentType> GetDocumentTypes()
        {
            return GetDocumentTypes(false);
        }

        /// <summary>
        /// Uses PersistenceManager.CompanyStandard, whereas the typical document overloads above
        /// use CurrentCompanyStandard.
        /// </summary>
        public XPCollection<DocumentType> GetDocumentTypes(bool onlyEnabled)
        {
            return GetDocumentTypes(AppSettings<LinkingModule>.Instance.PersistenceManager.CompanyStandard, onlyEnabled);
        }

        /// <summary>
        /// Follows the same pattern as GetTypicalDocuments: a company standard filter, an optional
        /// Enabled filter, and a collection in the standard's session evaluated BeforeTransaction.
        /// </summary>
        public XPCollection<DocumentType> GetDocumentTypes(ICompanyStandard companyStandard, bool onlyEnabled = false)
        {
            var session = companyStandard.ToFentavex().Session;

            var typicalCriteria = XPQuery<DocumentType>.TransformExpression(session, x =>
            x.CompanyStandard.Oid == companyStandard.Oid);

            if (onlyEnabled)
                typicalCriteria = CriteriaOperator.And(typicalCriteria, XPQuery<DocumentType>.TransformExpression(session, x => x.Enabled)); ;

            return new XPCollection<DocumentType>(PersistentCriteriaEvaluationBehavior.BeforeTransaction, session, typicalCriteria);
        }

        /// <summary>
        /// Links the type under the company standard first. It then creates a
        /// LocationFormatDocument in the type's session and links it under the type.
        /// </summary>
        public DocumentType CreateDocumentType(DocumentType documentType)
        {
            AppSettings<LinkingModule>.Instance.PersistenceManager.Link(AppSettings<LinkingModule>.Instance.PersistenceManager.CompanyStandard, documentType);
            var locationFormatDocument = new LocationFormatDocument(documentType.Session);
            AppSettings<LinkingModule>.Instance.PersistenceManager.Link(documentType, locationFormatDocument);
            return documentType;
        }

        /// <summary>
        /// Matches on the DefinitionId of each document's type rather than on the type object.
        /// Documents whose DocumentType is a different object with the same definition id are
        /// therefore included.
        /// </summary>
        public XPCollection<Document> GetAllDocumentsWithTemplateType(DocumentType documentType)
        {
            return AppSettings<LinkingModule>.Instance.PersistenceManager.XpoFindAll<Document>(documentType.Session, CriteriaOperator.Parse(
                nameof(Document.DocumentType) + "." + nameof(DocumentType.DefinitionId) + " = ? ",
                documentType.DefinitionId));
        }

        /// <summary>
        /// Returns selections of this type whose module document is a root, or whose module's
        /// product is a root.
        /// </summary>
        public IEnumerable<SelectionTypicalDocument> GetAllTypicalsInLibraryWithDocumentType(DocumentType documentType)
        {
            return AppSettings<LinkingModule>.Instance.PersistenceManager.XpoFindAll<SelectionTypicalDocument>(documentType.Session, CriteriaOperator.Parse(
                nameof(SelectionTypicalDocument.DocumentType) + " = ? And (" +
                nameof(SelectionTypicalDocument.ModuleDocument) + "." + nameof(ModuleBase.IsRoot) + " Or " +
                nameof(SelectionTypicalDocument.ModuleDocument) + "." + nameof(ModuleDocument.Product) + "." +
                nameof(ModuleBase.IsRoot) + ")",
                documentType));
        }
        #endregion

        #region Read files
        /// <summary>
        /// Reads each path in order into a TypicalFile holding the name without extension, the file
        /// name and the extracted text. The first failure aborts the whole batch, and files already
        /// read are discarded.
        /// </summary>
        public List<TypicalFile> ReadFiles(List<string> files)
        {
            var collection = new List<TypicalFile>();
            var docUtilService = new DocumentUtilService();
            foreach (var file in files)
            {
                // The existence check sits outside the try block, so a missing file reports
                // Error_File_Not_Found instead of being rewrapped as an invalid format error.
                if (!File.Exists(file))
                {
                    throw new FunctionalException(ResourceMessageProvider.GetMessage("Error_File_Not_Found", file));
                }

                try
                {
                    // Uses a fresh RichEditDocumentServer per file and disposes it after text
                    // extraction. Any load or extraction exception becomes a FunctionalException
                    // carrying the original as its inner exception.
                    using (var rep = new RichEditDocumentServer())
                    {
                        rep.LoadDocument(file);
                        var txtPage = docUtilService.GetAllTextFromDocument(rep.Document);
                        collection.Add(new TypicalFile(Path.GetFileNameWithoutExtension(file), Path.GetFileName(file),
                            txtPage));
                    }
                }
                catch (Exception ex)
                {
                    throw new FunctionalException(ResourceMessageProvider.GetMessage("Error_Invalid_FileFormat"), ex);
                }
            }

            return collection;
        }
        #endregion

        #region Module document

        public XPCollection<ModuleDocument> GetAllModulesDocument(bool onlyEnabled)
        {
            return GetAllModulesDocument(AppSettings<LinkingModule>.Instance.PersistenceManager.CompanyStandard, onlyEnabled);
        }

        /// <summary>
        /// Filters module documents whose Library has the company standard's Oid. With onlyEnabled,
        /// the Enabled property is ANDed in as a boolean criterion.
        /// </summary>
        public XPCollection<ModuleDocument> GetAllModulesDocument(CompanyStandard companyStandard, bool onlyEnabled)
        {
            var crit = CriteriaOperator.Parse(
                nameof(ModuleDocument.Library) + "." + nameof(FentavexOid.Oid) + " = ?",
                companyStandard.Oid);
            if (onlyEnabled) crit = CriteriaOperator.And(crit, CriteriaOperator.Parse(nameof(ModuleDocument.Enabled)));

            return new XPCollection<ModuleDocument>(PersistentCriteriaEvaluationBehavior.BeforeTransaction, companyStandard.Session, crit);
        }
        #endregion

        #region Location format level document

        /// <summary>
        /// Asks the persistence manager whether owner accepts the new level before linking it at
        /// sequenceNumber; on refusal, the manager's FailMessage is thrown as a
        /// FunctionalException. The as cast yields null if Link returns anything other than a
        /// LocationFormatLevelDocument.
        /// </summary>
        public LocationFormatLevelDocument CreateLocationFormatLevelDocument(Session session, ILinkedOwner owner, int sequenceNumber)
        {
            var document = new LocationFormatLevelDocument(session);
            if (!AppSettings<LinkingModule>.Instance.PersistenceManager.Accepts(owner, document))
                throw new FunctionalException(AppSettings<LinkingModule>.Instance.PersistenceManager.FailMessage);
            return AppSettings<LinkingModule>.Instance.PersistenceManager.Link(owner, document, sequenceNumber) as LocationFormatLevelDocument;
        }

        /// <summary>
        /// Flattens the type's location format tree into a non-loading collection (loadingEnabled
        /// false, so it holds only what is added), placing each level before its sub-levels. For
        /// example, top levels A and B, where A has sub-levels A1 and A2, give A, A1, A2, B.
        /// </summary>
        public XPCollection<LocationFormatLevelDocument> GetAllLocationFormatLevelDocuments(DocumentType documentType)
        {
            documentType.VerifyNotNull(nameof(documentType));

            var collection = new XPCollection<LocationFormatLevelDocument>(documentType.Session, false);
            GetAllLocationFormatSubLevelDocuments(documentType.LocationFormatDocument.LocationFormatLevelDocuments, collection);

            return collection;
        }

        /// <summary>
        /// Recursive depth-first helper. It sorts each level collection by sequence unless sorting
        /// is suspended by BeginSort, then appends every level followed by its whole subtree.
        /// </summary>
        private void GetAllLocationFormatSubLevelDocuments(
            XPCollection<LocationFormatLevelDocument> locationLevels, XPCollection<LocationFormatLevelDocument> allLocationLevels)
        {
            // The sort is set on the source collection itself, so it also changes the order seen
            // by any other reader of that collection.
            if (!fSortSuspended) locationLevels.Sorting = LevelSorting.BySequence;
            foreach (var locationLevel in locationLevels)
            {
                allLocationLevels.Add(locationLevel);
                GetAllLocationFormatSubLevelDocuments(locationLevel.SubLevels, allLocationLevels);
            }
        }

        /// <summary>
        /// Performs the same flattening but starts with the given level, so the result is that
        /// level followed by all its descendants.
        /// </summary>
        public XPCollection<LocationFormatLevelDocument> GetAllLevelsFromLocation(LocationFormatLevelDocument locationLevel)
        {
            var collection = new XPCollection<LocationFormatLevelDocument>(locationLevel.Session, false) { locationLevel };
            GetAllLocationFormatSubLevelDocuments(locationLevel.SubLevels, collection);

            return collection;
        }

        /// <summary>
        /// A null level is reported as not unique. Otherwise the search covers the whole format
        /// tree the level belongs to, found by climbing to its LocationFormatDocument.
        /// </summary>
        public bool IsLocationFormatLevelDocumentNameUnique(ILocationFormatLevelDocument locationFormatLevelDocument)
        {
            if (locationFormatLevelDocument == null)
            {
                return false;
            }

            var parentDocument = GetLocationFormatDocument(locationFormatLevelDocument);
            return IsLocationFormatLevelDocumentNameUnique(locationFormatLevelDocument, parentDocument.LocationFormatLevelDocuments);
        }

        /// <summary>
        /// Depth-first search that fails on the first other level with the same name, comparing
        /// without case under the current culture. The level itself is skipped by reference, and a
        /// clash with a level at any depth of the tree counts, not only with siblings.
        /// </summary>
        private bool IsLocationFormatLevelDocumentNameUnique(ILocationFormatLevelDocument locationFormatLevelDocument,
            IEnumerable<ILocationFormatLevelDocument> locationLevels)
        {
            foreach (var locationLevel in locationLevels)
            {
                if (string.Equals(locationLevel.Name, locationFormatLevelDocument.Name,
                        StringComparison.CurrentCultureIgnoreCase) && locationLevel != locationFormatLevelDocument)
                {
                    return false;
                }

                if (!IsLocationFormatLevelDocumentNameUnique(locationFormatLevelDocument,
                        locationLevel.SubLevels))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the level's own LocationFormatDocument when set; otherwise it climbs through
        /// TopLevel until some level has one. The result is null if the chain ends first.
        /// </summary>
        public ILocationFormatDocument GetLocationFormatDocument(ILocationFormatLevelDocument level)
        {
            if (level == null)
            {
                return null;
            }

            return level.LocationFormatDocument ?? GetLocationFormatDocument(level.TopLevel);
        }


        #endregion

        #region Typical variables


        /// <summary>
        /// Dispatches on the variable type. Both level kinds go to GetLocationLevelValue, which
        /// chooses name or description again by type. Module name and description come from the
        /// location's template or are empty, and the module path joins location names. A null
        /// location or any other type gives an empty string.
        /// </summary>
        public string GetLocationTypicalValue(DocumentLocation location, TypicalVariable variable)
        {
            if (location == null)
            {
                return string.Empty;
            }

            switch (variable.Type)
            {
                case VariableTypes.TypicalLocationLevel:
                    return GetLocationLevelValue(location, variable);
                case VariableTypes.TypicalLocationLevelDescription:
                    return GetLocationLevelValue(location, variable);
                case VariableTypes.TypicalLocationModuleName:
                    if (location.TemplateDocument != null)
                    {
                        return location.TemplateDocument.Name;
                    }

                    return string.Empty;
                case VariableTypes.TypicalLocationModuleDescription:
                    if (location.TemplateDocument != null)
                    {
                        return location.TemplateDocument.Description;
                    }

                    return string.Empty;
                case VariableTypes.TypicalLocationModulePath:
                    return GetLocationLevelPath(location);
            }

            return string.Empty;
        }

        /// <summary>
        /// Prepends each ancestor's name and a backslash while climbing DocumentLocation parents.
        /// For example, location C under B under A gives A\B\C.
        /// </summary>
        private string GetLocationLevelPath(DocumentLocation documentLocation)
        {
            var levelPosition = documentLocation;
            var path = documentLocation.Name;

            do
            {
                levelPosition = levelPosition.DocumentLocation;
                if (levelPosition != null)
                {
                    path = levelPosition.Name + @"\" + path;
                }
            } while (levelPosition != null);

            return path;
        }

        /// <summary>
        /// The variable name chooses which location to read. TYLV and TYLVDESC mean the location
        /// itself; TYLVnNAME and TYLVnDESC mean the ancestor at absolute level n, from 1 to 10;
        /// TYLVnOFFSET and TYLVnOFFSETDESC mean the location n steps up, from 0 to 9. The NAME and
        /// DESC forms pick the same level, and only variable.Type decides whether Name or
        /// Description is returned.
        /// </summary>
        private string GetLocationLevelValue(DocumentLocation location, TypicalVariable variable)
        {

            if (location == null)
            {
                return string.Empty;
            }
            DocumentLocation foundLevel;
            switch (variable.Name)
            {
                case "TYLV":
                case "TYLVDESC":
                    foundLevel = location;
                    break;

                case "TYLV1NAME":
                case "TYLV1DESC":
                    foundLevel = GetLocationLevelByPosition(1, location);
                    break;

                case "TYLV2NAME":
                case "TYLV2DESC":
                    foundLevel = GetLocationLevelByPosition(2, location);
                    break;

                case "TYLV3NAME":
                case "TYLV3DESC":
                    foundLevel = GetLocationLevelByPosition(3, location);
                    break;

                case "TYLV4NAME":
                case "TYLV4DESC":
                    foundLevel = GetLocationLevelByPosition(4, location);
                    break;

                case "TYLV5NAME":
                case "TYLV5DESC":
                    foundLevel = GetLocationLevelByPosition(5, location);
                    break;

                case "TYLV6NAME":
                case "TYLV6DESC":
                    foundLevel = GetLocationLevelByPosition(6, location);
                    break;

                case "TYLV7NAME":
                case "TYLV7DESC":
                    foundLevel = GetLocationLevelByPosition(7, location);
                    break;

                case "TYLV8NAME":
                case "TYLV8DESC":
                    foundLevel = GetLocationLevelByPosition(8, location);
                    break;

                case "TYLV9NAME":
                case "TYLV9DESC":
                    foundLevel = GetLocationLevelByPosition(9, location);
                    break;

                case "TYLV10NAME":
                case "TYLV10DESC":
                    foundLevel = GetLocationLevelByPosition(10, location);
                    break;

                case "TYLV0OFFSET":
                case "TYLV0OFFSETDESC":
                    foundLevel = GetLocationLevelByOffset(0, location);
                    break;

                case "TYLV1OFFSET":
                case "TYLV1OFFSETDESC":
                    foundLevel = GetLocationLevelByOffset(1, location);
                    break;

                case "TYLV2OFFSET":
                case "TYLV2OFFSETDESC":
                    foundLevel = GetLocationLevelByOffset(2, location);
                    break;

                case "TYLV3OFFSET":
                case "TYLV3OFFSETDESC":
                    foundLevel = GetLocationLevelByOffset(3, location);
                    break;

                case "TYLV4OFFSET":
                case "TYLV4OFFSETDESC":
                    foundLevel = GetLocationLevelByOffset(4, location);
                    break;

                case "TYLV5OFFSET":
                case "TYLV5OFFSETDESC":
                    foundLevel = GetLocationLevelByOffset(5, location);
                    break;

                case "TYLV6OFFSET":
                case "TYLV6OFFSETDESC":
                    foundLevel = GetLocationLevelByOffset(6, location);
                    break;

                case "TYLV7OFFSET":
                case "TYLV7OFFSETDESC":
                    foundLevel = GetLocationLevelByOffset(7, location);
                    break;

                case "TYLV8OFFSET":
                case "TYLV8OFFSETDESC":
                    foundLevel = GetLocationLevelByOffset(8, location);
                    break;

                case "TYLV9OFFSET":
                case "TYLV9OFFSETDESC":
                    foundLevel = GetLocationLevelByOffset(9, location);
                    break;
                default:
                    return string.Empty;
            }

            // An unknown name has already returned empty above. Here a level that does not exist,
            // such as level 5 asked from a location at level 3, also gives empty.
            if (foundLevel == null)
            {
                return string.Empty;
            }

            // A type other than the two level types returns empty even when a level was found.
            switch (variable.Type)
            {
                case VariableTypes.TypicalLocationLevel:
                    return foundLevel.Name;
                case VariableTypes.TypicalLocationLevelDescription:
                    return foundLevel.Description;
            }

            return string.Empty;
        }

        /// <summary>
        /// Climbs parent links until LevelPosition equals the requested position. For example, from
        /// a location at level 4, position 2 climbs twice; position 5 exceeds 4 and returns null at
        /// once.
        /// </summary>
        public DocumentLocation GetLocationLevelByPosition(int levelPosition, DocumentLocation location)
        {
            if (location == null || levelPosition > location.LevelPosition) return null;
            if (levelPosition == location.LevelPosition) return location;
            return GetLocationLevelByPosition(levelPosition, location.DocumentLocation);
        }

        /// <summary>
        /// Moves up one parent per step while decrementing the offset. It returns null if the
        /// remaining offset exceeds the current location's LevelPosition or a parent is missing.
        /// For example, offset 2 from a level 3 location goes to level 2 with offset 1, then to
        /// level 1 with offset 0, and returns that grandparent.
        /// </summary>
        private DocumentLocation GetLocationLevelByOffset(int offset, DocumentLocation location)
        {
            if (location == null || offset > location.LevelPosition) return null;
            return offset == 0 ? location : GetLocationLevelByOffset(offset - 1, location.DocumentLocation);
        }
        #endregion

        #region Up to date, should be moved up to logic

        /// <summary>
        /// Counts documents of the same project with an exactly equal name, using case-sensitive
        /// ==. Up to one match passes, so the document's own entry is allowed.
        /// </summary>
        public bool DocumentNameIsUnique(Document document)
        {
            document.VerifyNotNull(nameof(Document));
            return document.Project.Documents.Count(x => x.Name == document.Name) <= 1;
        }

        /// <summary>
        /// Checks only the direct children of the owner, and only when the owner is a Document or a
        /// DocumentLocation; any other owner makes the location invalid. A clash requires the same
        /// name under IsEqual and the same format level, on a different object.
        /// </summary>
        public bool IsLocationValid(ILinkedOwner owner, DocumentLocation location)
        {
            location.VerifyNotNull(nameof(DocumentLocation));
            var levels = owner switch
            {
                Document document => document.DocumentLevels.OfType<DocumentLocation>().ToList(),
                DocumentLocation docLocation => docLocation.DocumentLevels.OfType<DocumentLocation>().ToList(),
                _ => null
            };

            if (levels == null)
            {
                return false;
            }

            return !levels.Any(x =>
                x.Name.IsEqual(location.Name) && x.LocationFormatLevelDocument == location.LocationFormatLevelDocument && x != location);
        }

        /// <summary>
        /// Finds document locations whose format level has the given level's Oid, searching in that
        /// level's session.
        /// </summary>
        public XPCollection<DocumentLocation> GetAllDocumentLocationsWithLocationFormatLevelDocument(LocationFormatLevelDocument location)
        {
            var docLocCrit = CriteriaOperator.Parse(nameof(DocumentLocation.LocationFormatLevelDocument) + "." + nameof(DocumentLocation.Oid) + " = ? ", location.Oid);

            return new XPCollection<DocumentLocation>(location.Session, docLocCrit);
        }
        #endregion

        #region Collection typical tree

        /// <summary>
        /// Walks the project's products to their module documents and keeps modules that are
        /// selected and whose ModuleIo is absent or selected. It then keeps selected selection
        /// typicals of the document's type. The result is empty when the document or its project is
        /// missing or is not a Project.
        /// </summary>
        public IEnumerable<ISelectionTypicalDocument> GetAllProjectDocumentTypicals(IDocument document)
        {
            if (!(document?.Project is Project project))
            {
                return Enumerable.Empty<ISelectionTypicalDocument>();
            }

            // on big projects, we need also here to pre-get the data, otherwise it hangs...
            new DataModelPrefetch().GetProjectData(project);
            return project.GetProducts()
                .Where(x => x.Product != null)
                .SelectMany(x => x.Product.ModuleDocuments)
                .Where(m => m.Selected && (m.ModuleIo == null || m.ModuleIo.Selected))
                .SelectMany(x => x.SelectionTypicalDocuments)
                .Where(s => s.DocumentType == document.DocumentType && s.Selected)
                .ToList();
        }

        /// <summary>
        /// A typical counts as unassigned when it has no DocumentTypicals at all. It also counts
        /// when none of this document's levels, at any depth, is a document typical whose typical
        /// has the same global id. A typical placed only in another document is therefore still
        /// unassigned here.
        /// </summary>
        public IEnumerable<ISelectionTypicalDocument> GetAllProjectUnassignedDocumentTypicals(IDocument document)
        {
            var typicals = GetAllProjectDocumentTypicals(document);

            IList<ISelectionTypicalDocument> unassignedTypicals = new List<ISelectionTypicalDocument>();
            var levels = GetAllDocumentLevels(document);

            foreach (var typical in typicals)
            {
                if (!typical.DocumentTypicals.Any())
                {
                    unassignedTypicals.Add(typical);
                }
                else if (levels.FirstOrDefault(t => t is IDocumentTypical docTypical && docTypical.Typical.GetGlobalId() == typical.GetGlobalId()) == null)
                {
                    unassignedTypicals.Add(typical);
                }
            }

            return unassignedTypicals.ToList();
        }
        #endregion

        #region Document variable

        /// <summary>
        /// Converts the given control or document to the rich edit API Document, then lets the
        /// registered IBookmarkService refresh its document variables.
        /// </summary>
        public void RefreshAllDocumentVariable<T>(T richEditDocument) where T : class
        {
            var doc = richEditDocument.As<DevExpress.XtraRichEdit.API.Native.Document>(false);
            ServiceLocator.Get<IBookmarkService>().RefreshAllDocumentVariable(doc);
        }
        #endregion

        /// <summary>
        /// Get the document location of a document with the given level names and location format level name.
        /// </summary>
        /// <param name="document">document.</param>
        /// <param name="documentLocation">name of the location format level document.</param>
        /// <returns>DocumentLocation instance</returns>
        public DocumentLocation GetDocumentLocation(Document document, string level1,
            string level2, string level3, string level4,
            string level5, string level6, string level7,
            string level8, string level9, string level10,
            string documentLocation)
        {
            // All ten level values must match under IsEqual. An empty format level name matches
            // only locations without a format level; a non-empty name requires a format level with
            // that name. SingleOrDefault throws if more than one location matches.
            return GetAllDocumentLocations(document)
                .SingleOrDefault(x => x.Level1.IsEqual(level1) && x.Level2.IsEqual(level2) && x.Level3.IsEqual(level3) &&
                x.Level4.IsEqual(level4) && x.Level5.IsEqual(level5) && x.Level6.IsEqual(level6) &&
                x.Level7.IsEqual(level7) && x.Level8.IsEqual(level8) &&
                x.Level9.IsEqual(level9) && x.Level10.IsEqual(level10) && ((string.IsNullOrEmpty(documentLocation) && x.LocationFormatLevelDocument == null) ||
              (!string.IsNullOrEmpty(documentLocation)  && x.LocationFormatLevelDocument != null && x.LocationFormatLevelDocument.Name.IsEqual(documentLocation))));
        }

        private List<DocumentLocation> GetAllDocumentLocations(IDocument document)
        {
            return GetAllDocumentLevels(document).OfType<DocumentLocation>().ToList();
        }

        /// <summary>
        /// Depth-first flattening of the whole level tree, with each level before its children;
        /// only DocumentLocation levels are descended into.
        /// </summary>
        public List<IDocumentLevel> GetAllDocumentLevels(IDocument document)
        {
            var documentLevels = new List<IDocumentLevel>();
            GetAllDocumentLevels(document.DocumentLevels, ref documentLevels);
            return documentLevels;
        }



        /// <summary>
        /// Works like the document overload, but the result starts with the given level itself; a
        /// level that is not a location returns just that one item.
        /// </summary>
        public List<IDocumentLevel> GetAllDocumentLevels(IDocumentLevel level)
        {
            var documentLevels = new List<IDocumentLevel> { level };
            if (level is DocumentLocation documentLocation)
            {
                GetAllDocumentLevels(documentLocation.DocumentLevels, ref documentLevels);
            }

            return documentLevels;
        }

        private void GetAllDocumentLevels(IEnumerable<IDocumentLevel> levels, ref List<IDocumentLevel> documentLevels)
        {
            foreach (var level in levels)
            {
                documentLevels.Add(level);

                if (level is DocumentLocation documentLocation)
                {
                    GetAllDocumentLevels(documentLocation.DocumentLevels, ref documentLevels);
                }
            }
        }

        /// <summary>
        /// Clones only DocumentTypical and DocumentLocation, through their copy constructors; any
        /// other level type throws a TechnicalException.
        /// </summary>
        public DocumentLevel GetCloneDocumentLevel(Session session, DocumentLevel source, ITransferInfo copyInfo)
        {
            switch (source)
            {
                case DocumentTypical documentTypical:
                    return new DocumentTypical(session, documentTypical, copyInfo);
                case DocumentLocation documentLocation:
                    return new DocumentLocation(session, documentLocation, copyInfo);
                default:
                    throw new TechnicalException("Unknown type");
            }
        }

        /// <summary>
        /// Builds a collection in the project's session seeded from the document's top-level levels
        /// only; nested levels are not added. The cast requires DocumentLevels to be an
        /// XPBaseCollection.
        /// </summary>
        public IList GetAllProjectDividedDocumentTypicals(Project project, Document document)
        {
            return new XPCollection<DocumentLevel>(project.Session, (XPBaseCollection)document.DocumentLevels);
        }

        /// <summary>
        /// OfType keeps only TemplateBase entries, which also drops any null templates that
        /// GetProjectTemplateDocuments listed.
        /// </summary>
        IEnumerable<TemplateBase> IDocumentService.GetProjectTemplateDocuments() => GetProjectTemplateDocuments().OfType<TemplateBase>();

        IList IDocumentService.GetAllProjectDividedDocumentTypicals(IProject project, Document document) => GetAllProjectDividedDocumentTypicals((Project)project, document);

        #region Save
        /// <summary>
        /// Serializes the rich edit document as OpenXml into memory and hands the stream to the
        /// Document's SetTextFromStream. The As conversion must yield a rich edit Document from
        /// documentControl.
        /// </summary>
        public void SaveDocument<T>(Document document, T documentControl) where T : class
        {
            var iRichEdit = documentControl.As<DevExpress.XtraRichEdit.API.Native.Document>(false);
            using (var stream = new MemoryStream())
            {
                iRichEdit.SaveDocument(stream, DocumentFormat.OpenXml);
                document.SetTextFromStream(stream);
            }
        }
        #endregion
        #region Resolve bookmark and field and internal routines

        /// <summary>
        /// Expects a prefix, then 36 characters of global id with hyphens written as underscores,
        /// then one separator character and the property part. A name without any underscore, with
        /// another prefix, or with an id that does not parse gives an empty string.
        /// </summary>
        public string CalculateVariableData(string variable)
        {
            if (string.IsNullOrEmpty(variable) || variable.IndexOf('_') == -1)
                return string.Empty;

            if (variable.StartsWith("LVL")) // special case for level
            {
                var prefVariable = variable.Substring("LVL".Length);
                // Skips the 36 id characters and one separator. For LVL followed by a 36-character
                // id and _X, variableAndProp is X.
                var variableAndProp = prefVariable.Substring(36 + 1);
                if (Guid.TryParse(prefVariable.Substring(0, 36).Replace('_', '-'), out var guid))
                {
                    // LVL variables resolve against a DocumentLevel, which returns the value for
                    // the remaining part.
                    var documentLevel = GetDocumentLevelByGlobalId(guid);
                    if (documentLevel != null)
                    {
                        return documentLevel.GetTypicalValue(variableAndProp);
                    }
                    return string.Empty;
                }
            }
            else if (variable.StartsWith("T"))
            {
                var prefVariable = variable.Substring("T".Length);
                var variableAndProp = prefVariable.Substring(36 + 1);
                if (Guid.TryParse(prefVariable.Substring(0, 36).Replace('_', '-'), out var guid))
                {
                    // T variables resolve against a selection typical, found in the unit of work
                    // including objects not yet committed.
                    var typical = GetSelectionTypicalDocumentByGlobalId(guid, AppSettings<LinkingModule>.Instance.PersistenceManager.UnitOfWork);
                    if (typical != null)
                    {
                        return typical.GetTypicalVariable(variableAndProp);
                    }
                    return string.Empty;
                }
            }


            return string.Empty;
        }

        /// <summary>
        /// Rewrites a copied document so its markup refers to the copies instead of the originals.
        /// It loads the new document's OpenXml text and replaces each bookmark that maps to an old
        /// document level with one named for that level's copy in transferInfo. It then rewrites
        /// the ids in field codes of the body and of every section's headers and footers, and saves
        /// the text back into newDoc.
        /// </summary>
        public void ResolveAllGuidAndOidsFromCopiedDocument(ITransferInfo transferInfo, Document newDoc, Document oldDoc)
        {
            RichEditDocumentServer server = new RichEditDocumentServer();
            server.LoadDocument(newDoc.Text, DocumentFormat.OpenXml);
            var doc = server.Document;
            var docUtilSvc = new DocumentUtilService();
            foreach (var bookmark in docUtilSvc.GetAllBookmarks(server.Document))
            {
                var range = bookmark.Range;
                //get old doocumentlevel for this range.
                var docLevel = docUtilSvc.GetDocumentLevelFromBookmark(oldDoc, bookmark);
                //get the doclevel stored in transferinfo for old doclevel, so we get the resolved docLevel (for new document) for this range
                if (docLevel != null)
                {
                    var newDocLevel = transferInfo.LookUpItem(docLevel) as DocumentLevel;
                    // The bookmark is recreated over the range captured before removal, because a
                    // name is changed by removing the bookmark and creating a new one.
                    doc.Bookmarks.Remove(bookmark);
                    doc.Bookmarks.Create(range, docUtilSvc.GetBookmarkName(newDocLevel));
                }
            }
            // The main body is processed first; headers and footers are separate sub-documents, so
            // each is passed in on its own.
            ResolveAllGuidAndOidsFromCopiedDocument(doc, transferInfo);
            foreach (var section in doc.Sections)
            {
                docUtilSvc.ForEachHeaderFooter(section, sd =>
                {
                    ResolveAllGuidAndOidsFromCopiedDocument(sd, transferInfo);
                });
            }
            SaveDocument(newDoc, doc);
        }
        /// <summary>
        /// Handles each DOCVARIABLE field whose variable has an LVL or T prefix followed by a
        /// parsable id. It looks up the copied object for that old id and, if one is found,
        /// replaces the field with a new one whose code carries the new id in underscore form.
        /// Fields whose id has no copy are left unchanged.
        /// </summary>
        private void ResolveAllGuidAndOidsFromCopiedDocument(SubDocument document, ITransferInfo transferInfo)
        {
            // The fields are taken as a list first because the loop creates and deletes fields
            // while going through them.
            var fields = document.Fields.ToList();
            foreach (var field in fields)
            {
                field.ShowCodes = true;
                var range = field.Range;
                var fieldCode = document.GetText(field.CodeRange);
                // Strips the DOCVARIABLE keyword and the quotes to get the bare variable name used
                // for prefix and id parsing; fieldCode keeps its original form for the rewrite.
                var variable = fieldCode.Replace("DOCVARIABLE", "").Trim();

                variable = variable.Replace("\"", "").Trim();
                if (!HasValidDocVariable(fieldCode)) continue;
                var prefix = GetPrefix(variable);
                if (prefix.IsNotNullOrEmpty())
                {
                    var variableNoPrefix = variable.Substring(prefix.Length);
                    if (variableNoPrefix.Length >= 36 && Guid.TryParse(variableNoPrefix.Substring(0, 36).Replace('_', '-'), out var oldGuid))
                    {
                        var newGuid = transferInfo.LookUpItem<IFentavexBase>(oldGuid)?.GetGlobalId() ?? Guid.Empty;
                        if (newGuid != Guid.Empty)
                        {
                            // Every occurrence of the old id text in the code is replaced. The new
                            // field is created at the old start before the old range is deleted.
                            var newVar = fieldCode.Replace(variableNoPrefix.Substring(0, 36), newGuid.ToString().Replace('-', '_'));
                            document.Fields.Create(range.Start, newVar);
                            document.Delete(range);
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Checks only that the code is non-empty and contains an underscore.
        /// </summary>
        private bool HasValidDocVariable(string docVariable)
        {
            return docVariable.IsNotNullOrEmpty() && docVariable.IndexOf('_') > -1;
        }

        /// <summary>
        /// Returns LVL, T or empty. LVL is checked first, and any other name starting with T gets
        /// the T prefix.
        /// </summary>
        private string GetPrefix(string variable)
        {
            if (variable.StartsWith("LVL"))
                return "LVL";
            else if (variable.StartsWith("T"))
                return "T";
            return string.Empty;
        }
        #endregion

        /// <summary>
        /// Searches the unit of work with InTransaction, so levels created but not yet committed
        /// are found too. The result is null when no level has the id.
        /// </summary>
        public DocumentLevel GetDocumentLevelByGlobalId(Guid guid)
        {
            return AppSettings<LinkingModule>.Instance.PersistenceManager.UnitOfWork.FindObject<DocumentLevel>(PersistentCriteriaEvaluationBehavior.InTransaction, CriteriaOperator.Parse(
                nameof(FentavexOid.GlobalId) + " = ?", guid));
        }

        /// <summary>
        /// Collects nine display values for every unassigned typical of the document. It returns
        /// each column's distinct values sorted, keyed by the same DocumentFilterItem names that
        /// the filter mapper uses. A missing panel contributes an empty string.
        /// </summary>
        public Dictionary<string, List<string>> GetTypicalFilterItems(Document document)
        {
            List<string> Panels = new List<string>();
            List<string> Tag = new List<string>();
            List<string> TagDescription = new List<string>();
            List<string> Variant = new List<string>();
            List<string> Description = new List<string>();
            List<string> Group = new List<string>();
            List<string> SubGroup = new List<string>();
            List<string> ModuleName = new List<string>();
            List<string> ModuleFunction = new List<string>();

            foreach (var s in GetAllProjectUnassignedDocumentTypicals(document))
            {
                Panels.Add(s.ModuleDocument.Product.Panel != null ? s.ModuleDocument.Product.Panel.Name : string.Empty);
                Tag.Add(s.ModuleDocument.Product.ProductStructureBase.Tag.Id);
                TagDescription.Add(s.ModuleDocument.Product.ProductStructureBase.Tag.CodeDescription);
                Variant.Add(s.Name);
                Description.Add(s.Typical.Description);
                Group.Add(s.Typical.Group);
                SubGroup.Add(s.Typical.SubGroup);
                ModuleName.Add(s.ModuleDocument.Name);
                ModuleFunction.Add(s.ModuleDocument.Function);

            }
            return new Dictionary<string, List<string>>
            {
                {EnumNameHelper.GetName(DocumentFilterItem.Panel), GetUniqueValueCollection(Panels)},
                {EnumNameHelper.GetName(DocumentFilterItem.Tag), GetUniqueValueCollection(Tag)},
                {EnumNameHelper.GetName(DocumentFilterItem.TagDescription), GetUniqueValueCollection(TagDescription)},
                {EnumNameHelper.GetName(DocumentFilterItem.Variant), GetUniqueValueCollection(Variant)},
                {EnumNameHelper.GetName(DocumentFilterItem.Description), GetUniqueValueCollection(Description)},
                {EnumNameHelper.GetName(DocumentFilterItem.Group), GetUniqueValueCollection(Group)},
                {EnumNameHelper.GetName(DocumentFilterItem.SubGroup), GetUniqueValueCollection(SubGroup)},
                {EnumNameHelper.GetName(DocumentFilterItem.ModuleName), GetUniqueValueCollection(ModuleName)},
                {EnumNameHelper.GetName(DocumentFilterItem.Function), GetUniqueValueCollection(ModuleFunction)}
            };
        }

        /// <summary>
        /// Distinct removes repeated values, and Sort orders the rest with the default string
        /// comparer.
        /// </summary>
        private List<string> GetUniqueValueCollection(List<string> items)
        {
            List<string> strList = new List<string>();
            strList.AddRange(items.Distinct());
            strList.Sort();
            return strList;
        }

        /// <summary>
        /// Without a filter, all unassigned typicals are returned. Otherwise column names in the
        /// filter are turned into property paths, the result is parsed as a CriteriaOperator, and
        /// it is applied to the list with FilterBy.
        /// </summary>
        public IEnumerable<ISelectionTypicalDocument> GetFilteredProjectUnDividedDocumentTypicals(IDocument document, string filter)
        {
            var typicals = GetAllProjectUnassignedDocumentTypicals(document);
            if (string.IsNullOrEmpty(filter))
            {
                return typicals;
            }

            var mapper = GetTypicalFilterMapper();
            var parsedCrit = CriteriaOperator.Parse(FilterStringMapper(filter, mapper));

            return typicals.FilterBy(parsedCrit).ToList();
        }

        /// <summary>
        /// Maps each filter column name to the property path on ISelectionTypicalDocument that
        /// holds the value GetTypicalFilterItems lists for that column.
        /// </summary>
        private Dictionary<string, string> GetTypicalFilterMapper()
        {
            Dictionary<string, string> mapper = new Dictionary<string, string>();
            mapper.Add(EnumNameHelper.GetName(DocumentFilterItem.Panel), PropertyPathHelper<ISelectionTypicalDocument>.GetPath(x => x.ModuleDocument.Product.Panel.Name));
            mapper.Add(EnumNameHelper.GetName(DocumentFilterItem.Tag), PropertyPathHelper<ISelectionTypicalDocument>.GetPath(x => x.ModuleDocument.Product.ProductStructureBase.Tag.Id));
            mapper.Add(EnumNameHelper.GetName(DocumentFilterItem.TagDescription), PropertyPathHelper<ISelectionTypicalDocument>.GetPath(x => x.ModuleDocument.Product.ProductStructureBase.Tag.CodeDescription));
            mapper.Add(EnumNameHelper.GetName(DocumentFilterItem.Variant), PropertyPathHelper<ISelectionTypicalDocument>.GetPath(x => x.Name));
            mapper.Add(EnumNameHelper.GetName(DocumentFilterItem.Description), PropertyPathHelper<ISelectionTypicalDocument>.GetPath(x => x.Typical.Description));
            mapper.Add(EnumNameHelper.GetName(DocumentFilterItem.Group), PropertyPathHelper<ISelectionTypicalDocument>.GetPath(x => x.Typical.Group));
            mapper.Add(EnumNameHelper.GetName(DocumentFilterItem.SubGroup), PropertyPathHelper<ISelectionTypicalDocument>.GetPath(x => x.Typical.SubGroup));
            mapper.Add(EnumNameHelper.GetName(DocumentFilterItem.ModuleName), PropertyPathHelper<ISelectionTypicalDocument>.GetPath(x => x.ModuleDocument.Name));
            mapper.Add(EnumNameHelper.GetName(DocumentFilterItem.Function), PropertyPathHelper<ISelectionTypicalDocument>.GetPath(x => x.ModuleDocument.Function));
            return mapper;
        }
        /// <summary>
        /// Filter column names are replaced by property paths in a single pass matching whole
        /// words only; quoted values are matched as a whole and kept as they are.
        /// </summary>
        private string FilterStringMapper(string filter, Dictionary<string, string> mapper)
        {
            if (string.IsNullOrEmpty(filter))
            {
                return filter;
            }
            // The first alternative matches a whole single-quoted literal, including doubled
            // quotes inside it, so names within values are not touched. The second matches any
            // column name as a whole word, trying longer names first. For example, if column name
            // K maps to path P, the filter K = 'K' becomes P = 'K'.
            var pattern = @"'(?:[^']|'')*'|\b(?:" + string.Join("|", mapper.Keys.OrderByDescending(k => k.Length).Select(Regex.Escape)) + @")\b";
            // A match starting with a quote is a literal and is returned unchanged; any other
            // match is a column name and is looked up in mapper.
            return Regex.Replace(filter, pattern, m => m.Value.StartsWith("'") ? m.Value : mapper[m.Value]);
        }

        /// <summary>
        /// Takes the typical documents including templates and keeps only the templates, collected
        /// in a non-loading collection on the unit of work.
        /// </summary>
        public XPCollection<TypicalDocument> GetTypicalTemplateDocument(bool onlyEnabled)
        {
            var result = new XPCollection<TypicalDocument>(AppSettings<LinkingModule>.Instance.PersistenceManager.UnitOfWork, false);
            var templateDocuments = GetTypicalDocuments(onlyEnabled);
            foreach (var templateDocument in templateDocuments)
            {
                if (templateDocument.IsTemplate) result.Add(templateDocument);
            }
            return result;
        }
    }


}
