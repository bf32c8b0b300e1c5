/*
 * Sets up a dashboard service that holds localized column headers, worksheet names and captions.
 * It also holds a product-structure query taken from the service locator and its own service
 * container, whose data context supplies the current company standard. The constructor resolves
 * each header, worksheet and caption text once and stores it in a readonly field, so an instance
 * keeps those texts for its whole lifetime. A nested private class pairs attachment file bytes
 * with a name and description. A GUID list starts empty so that it can be filled later.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.Services
{
    internal sealed partial class ProjectPanelModel : IDashboardService
    {
        #region Strings

        /// <summary>
        /// These labels are compile-time constants in fixed English and are not run through the
        /// message catalog, unlike the readonly header and worksheet fields below.
        /// </summary>
        private const string Project = @"Project";
        private const string ProjectNo = @"Project nr.";
        private const string Principal = @"Principal";
        private const string PrincipalNo = @"Principal nr.";
        private const string EndUser = @"End user";
        private const string ActiveProject = @"Active project";
        private const string Panel = @"Panel";
        private const string Description = @"Description";
        private const string StructureCode = @"Structure code";
        private const string StructureId = @"Structure id";
        private const string ProductId = @"Product id";
        private const string ProductName = @"Product name";
        private const string TagCode = @"Tag code";
        private const string TagId = @"Tag id";
        private const string Module = @"Module";
        private const string Selected = @"Selected";

        #endregion

        /// <summary>
        /// This is resolved from the service locator in the constructor, so the query service must
        /// already be obtainable when an instance is created.
        /// </summary>
        private readonly IProductStructureQuery productStructureQuery;
        /// <summary>
        /// Each instance creates its own container, and both company-standard properties read
        /// through its data context.
        /// </summary>
        private readonly ServiceContainer serviceContainer;
        /// <summary>
        /// Each of these is set exactly once in the constructor and never reassigned, because they
        /// are readonly.
        /// </summary>
        private readonly string panelHeader;
        private readonly string typicalDesignationHeader;
        private readonly string typicalCompleteCodeHeader;
        private readonly string typicalIdHeader;
        private readonly string typicalNameHeader;
        private readonly string tagCodeHeader;
        private readonly string tagIdHeader;
        private readonly string moduleHeader;
        private readonly string selectedHeader;
        /// <summary>
        /// The worksheet names come from the same two-step lookup as the headers and are fixed for
        /// the lifetime of the instance.
        /// </summary>
        private readonly string worksheetProject;
        private readonly string worksheetProjectData;
        private readonly string worksheetPrincipal;
        private readonly string worksheetPrincipalData;
        private readonly string worksheetEndUser;
        private readonly string worksheetEndUserData;
        private readonly string worksheetActiveProject;
        private readonly string worksheetActiveProjectData;
        private readonly string worksheetPanelNames;
        private readonly string worksheetTypeNames;
        private readonly string worksheetSelectedProducts;
        private readonly string worksheetSelectedModules;
        private readonly string worksheetIos;
        private readonly string worksheetLogicals;
        private readonly string worksheetScadas;
        private readonly string worksheetDocuments;
        private readonly string worksheetElectricals;
        private readonly string worksheetProducts;
        private readonly string worksheetPanels;
        private readonly string worksheetPanelParts;
        private readonly string worksheetProjects;
        private readonly string worksheetSuchlegend;
        /// <summary>
        /// These three captions follow the same lookup pattern as the fields above.
        /// </summary>
        private readonly string additionalCaption1;
        private readonly string additionalCaption2;
        private readonly string additionalCaption3;
        /// <summary>
        /// The field reference is readonly, but the list itself is mutable and is empty right after
        /// construction.
        /// </summary>
        private readonly List<Guid> attachmentsGenerateAceModelList;

        public ProjectPanelModel()
        {
            // If the locator cannot supply the service here, construction of the whole model fails
            // before any text is loaded.
            productStructureQuery = ServiceLocator.Get<IProductStructureQuery>();
            serviceContainer = new ServiceContainer();
            // Each text is fetched by numeric id through ResourceStrings.GetMessage, and the
            // result is passed to MessageCatalog.Lookup. The id only selects the entry, and the
            // looked-up value is what gets stored.
            panelHeader = MessageCatalog.Lookup(ResourceStrings.GetMessage(18236));
            typicalDesignationHeader = MessageCatalog.Lookup(ResourceStrings.GetMessage(18307));
            typicalCompleteCodeHeader = MessageCatalog.Lookup(ResourceStrings.GetMessage(18368));
            typicalIdHeader = MessageCatalog.Lookup(ResourceStrings.GetMessage(18461));
            typicalNameHeader = MessageCatalog.Lookup(ResourceStrings.GetMessage(18574));
            tagCodeHeader = MessageCatalog.Lookup(ResourceStrings.GetMessage(18657));
            tagIdHeader = MessageCatalog.Lookup(ResourceStrings.GetMessage(18736));
            moduleHeader = MessageCatalog.Lookup(ResourceStrings.GetMessage(18821));
            selectedHeader = MessageCatalog.Lookup(ResourceStrings.GetMessage(18910));
            worksheetProject = MessageCatalog.Lookup(ResourceStrings.GetMessage(18995));
            worksheetProjectData = MessageCatalog.Lookup(ResourceStrings.GetMessage(19076));
            worksheetPrincipal = MessageCatalog.Lookup(ResourceStrings.GetMessage(19163));
            worksheetPrincipalData = MessageCatalog.Lookup(ResourceStrings.GetMessage(19254));
            worksheetEndUser = MessageCatalog.Lookup(ResourceStrings.GetMessage(19359));
            worksheetEndUserData = MessageCatalog.Lookup(ResourceStrings.GetMessage(19460));
            worksheetActiveProject = MessageCatalog.Lookup(ResourceStrings.GetMessage(19567));
            worksheetActiveProjectData = MessageCatalog.Lookup(ResourceStrings.GetMessage(19678));
            worksheetPanelNames = MessageCatalog.Lookup(ResourceStrings.GetMessage(19773));
            worksheetTypeNames = MessageCatalog.Lookup(ResourceStrings.GetMessage(19866));
            worksheetSelectedProducts = MessageCatalog.Lookup(ResourceStrings.GetMessage(19955));
            worksheetSelectedModules = MessageCatalog.Lookup(ResourceStrings.GetMessage(20048));
            worksheetIos = MessageCatalog.Lookup(ResourceStrings.GetMessage(20163));
            worksheetLogicals = MessageCatalog.Lookup(ResourceStrings.GetMessage(20274));
            worksheetScadas = MessageCatalog.Lookup(ResourceStrings.GetMessage(20391));
            worksheetDocuments = MessageCatalog.Lookup(ResourceStrings.GetMessage(20512));
            worksheetElectricals = MessageCatalog.Lookup(ResourceStrings.GetMessage(20617));
            worksheetProducts = MessageCatalog.Lookup(ResourceStrings.GetMessage(20720));
            worksheetPanels = MessageCatalog.Lookup(ResourceStrings.GetMessage(20819));
            worksheetPanelParts = MessageCatalog.Lookup(ResourceStrings.GetMessage(20922));
            worksheetProjects = MessageCatalog.Lookup(ResourceStrings.GetMessage(21007));
            worksheetSuchlegend = MessageCatalog.Lookup(ResourceStrings.GetMessage(21110));
            additionalCaption1 = MessageCatalog.Lookup(ResourceStrings.GetMessage(21189));
            additionalCaption2 = MessageCatalog.Lookup(ResourceStrings.GetMessage(21270));
            additionalCaption3 = MessageCatalog.Lookup(ResourceStrings.GetMessage(21355));
            // The list is created here rather than left null, so code that adds to it or
            // enumerates it can rely on a non-null list.
            attachmentsGenerateAceModelList = new List<Guid>();
        }

        /// <summary>
        /// This is evaluated on every access, so it reflects whatever company standard the data
        /// context holds at that moment, typed as the interface.
        /// </summary>
        private ICompanyStandard CurrentCompanyStandard => serviceContainer.DataContext.CompanyStandard;

        /// <summary>
        /// This reads the same data-context property as CurrentCompanyStandard but exposes it as
        /// the concrete CompanyStandard type, for callers that need more than the interface offers.
        /// </summary>
        private CompanyStandard CurrentCompanyStandardObject => serviceContainer.DataContext.CompanyStandard;

        /// <summary>
        /// Immutable holder for one attachment: the file content plus its display name and
        /// description, all fixed when the object is constructed.
        /// </summary>
        private class FileAttachment
        {
            private readonly byte[] file;
            private readonly string name;
            private readonly string description;

            /// <summary>
            /// The byte array is stored as the reference passed in, so later changes to that array
            /// by the caller are visible through File.
            /// </summary>
            public FileAttachment(byte[] _file, string _name, string _description)
            {
                file = _file;
                name = _name;
                description = _description;
            }

            /// <summary>
            /// These read-only accessors are internal, so code outside this holder can read the
            /// values but cannot replace them.
            /// </summary>
            internal byte[] File => file;
            internal string Name => name;
            internal string Description => description;
        }
    }
}
