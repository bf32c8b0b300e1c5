/*
 * Top-level library object. Through aggregated XPO associations it owns languages, articles,
 * projects, attribute definitions, look-up lists and the other definitions, and it also stores
 * directory, template and article-source settings. The active instance is fetched on each access
 * through a repository resolved from the service locator. A newly created standard builds its
 * project and panel definitions during construction. Deletion is refused while any project
 * remains, and because every collection is aggregated, a delete that goes ahead also removes the
 * owned members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// The company standard: the root library with the definitions every project is built from.
    /// </summary>
    public class CompanyStandard : Library, ICompanyStandard, ICopyable, IRemovable
    {
        /// <summary>
        /// The active company standard.
        /// </summary>
        public static CompanyStandard Standard => ServiceLocator.Resolve<Fentavex.TypicalManager.Services.ICompanyStandardRepository>().Get;

        /// <summary>
        /// The display string stays private while the type id is internal, so other classes in the
        /// assembly can match on the id.
        /// </summary>
        private const string TYPE_DISPLAY_STRING = "Company standard";
        internal const string TYPE_ID_STRING = "COMPSTAND";

        [Persistent("Name")]
        private string fName;
        /// <summary>
        /// The directory and template settings below are stored as plain strings; nothing in this
        /// class reads, checks or normalizes them.
        /// </summary>
        [Persistent("AutoCADTypicalImageDirectory")]
        private string fAutoCADTypicalImageDirectory;
        [Persistent("AutoCADTypicalDirectory")]
        private string fAutoCADTypicalDirectory;
        [Persistent("EplanTypicalImageDirectory")]
        private string fEplanTypicalImageDirectory;
        [Persistent("SeeElectricalTypicalImageDirectory")]
        private string fSeeElectricalTypicalImageDirectory;
        [Persistent("DocumentDirectory")]
        private string fDocumentDirectory;
        [Persistent("ReportExcelTemplateFile")]
        private string fReportExcelTemplateFile;
        [Persistent("ArticleApiKey")]
        private string fArticleApiKey;
        [Persistent("ArticleApiLanguage")]
        private string fArticleApiLanguage;
        [Persistent("ArticleApiSyncDate")]
        private DateTime fArticleApiSyncDate;
        [Persistent("ArticleSource")]
        private ArticleSource fArticleSource;
        [Persistent("SelectedLanguage")]
        private Language fSelectedLanguage;
        [Persistent("ProjectDefinition")]
        private ProjectDefinition fProjectDefinition;
        [Persistent("PanelDefinition")]
        private PanelDefinition fPanelDefinition;

        /// <summary>
        /// XPO uses this constructor both for new standards and for loading stored ones; only new
        /// ones run AfterConstruction.
        /// </summary>
        public CompanyStandard(Session session) : base(session) { }

        /// <summary>
        /// A new standard holds its project and panel definitions, whose attributes the library screens show.
        /// </summary>
        public override void AfterConstruction()
        {
            // AfterConstruction runs for objects created in code, not for ones loaded from the
            // database, so these definitions are made once per new standard, in the same session.
            base.AfterConstruction();
            new ProjectDefinition(Session) { CompanyStandard = this };
            // The panel definition is both linked back to this standard and kept in
            // PanelDefinition.
            PanelDefinition = new PanelDefinition(Session) { CompanyStandard = this };
        }

        /// <summary>
        /// Creates a fresh standard in the same session. Being new, it runs its own
        /// AfterConstruction and so gets its own definitions before the fields are transferred.
        /// </summary>
        public ICopyable Copy() => Copy(new CompanyStandard(Session));
        public ICopyable Copy(ICopyable destination)
        {
            // The cast throws unless the destination is a CompanyStandard. A null transferInfo is
            // passed, and no reference resolution follows. The same destination object is
            // returned.
            TransferFields(this, (CompanyStandard)destination, null);
            return destination;
        }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fName")]
        public string Name { get => fName; set => SetPropertyValue(nameof(Name), ref fName, value); }

        [PersistentAlias("fAutoCADTypicalImageDirectory")]
        public string AutoCADTypicalImageDirectory { get => fAutoCADTypicalImageDirectory; set => SetPropertyValue(nameof(AutoCADTypicalImageDirectory), ref fAutoCADTypicalImageDirectory, value); }

        [PersistentAlias("fAutoCADTypicalDirectory")]
        public string AutoCADTypicalDirectory { get => fAutoCADTypicalDirectory; set => SetPropertyValue(nameof(AutoCADTypicalDirectory), ref fAutoCADTypicalDirectory, value); }

        [PersistentAlias("fEplanTypicalImageDirectory")]
        public string EplanTypicalImageDirectory { get => fEplanTypicalImageDirectory; set => SetPropertyValue(nameof(EplanTypicalImageDirectory), ref fEplanTypicalImageDirectory, value); }

        [PersistentAlias("fSeeElectricalTypicalImageDirectory")]
        public string SeeElectricalTypicalImageDirectory { get => fSeeElectricalTypicalImageDirectory; set => SetPropertyValue(nameof(SeeElectricalTypicalImageDirectory), ref fSeeElectricalTypicalImageDirectory, value); }

        [PersistentAlias("fDocumentDirectory")]
        public string DocumentDirectory { get => fDocumentDirectory; set => SetPropertyValue(nameof(DocumentDirectory), ref fDocumentDirectory, value); }

        [PersistentAlias("fReportExcelTemplateFile")]
        public string ReportExcelTemplateFile { get => fReportExcelTemplateFile; set => SetPropertyValue(nameof(ReportExcelTemplateFile), ref fReportExcelTemplateFile, value); }

        [PersistentAlias("fArticleApiKey")]
        public string ArticleApiKey { get => fArticleApiKey; set => SetPropertyValue(nameof(ArticleApiKey), ref fArticleApiKey, value); }

        [PersistentAlias("fArticleApiLanguage")]
        public string ArticleApiLanguage { get => fArticleApiLanguage; set => SetPropertyValue(nameof(ArticleApiLanguage), ref fArticleApiLanguage, value); }

        [PersistentAlias("fArticleApiSyncDate")]
        public DateTime ArticleApiSyncDate { get => fArticleApiSyncDate; set => SetPropertyValue(nameof(ArticleApiSyncDate), ref fArticleApiSyncDate, value); }

        [PersistentAlias("fArticleSource")]
        public ArticleSource ArticleSource { get => fArticleSource; set => SetPropertyValue(nameof(ArticleSource), ref fArticleSource, value); }

        /// <summary>
        /// No setter. The language changes only through SetSelectedLanguage, which goes through
        /// SetPropertyValue so XPO records the change.
        /// </summary>
        [PersistentAlias("fSelectedLanguage")]
        public Language SelectedLanguage => fSelectedLanguage;

        /// <summary>
        /// The cast means an ILanguage of another class throws InvalidCastException, while null
        /// clears the selection. It does not check that the language is in Languages.
        /// </summary>
        public void SetSelectedLanguage(ILanguage language) => SetPropertyValue(nameof(SelectedLanguage), ref fSelectedLanguage, (Language)language);

        /// <summary>
        /// Internal setters: only code in this assembly may swap the definitions.
        /// </summary>
        [PersistentAlias("fProjectDefinition")]
        public ProjectDefinition ProjectDefinition { get => fProjectDefinition; internal set => SetPropertyValue(nameof(ProjectDefinition), ref fProjectDefinition, value); }

        [PersistentAlias("fPanelDefinition")]
        public PanelDefinition PanelDefinition { get => fPanelDefinition; internal set => SetPropertyValue(nameof(PanelDefinition), ref fPanelDefinition, value); }

        /// <summary>
        /// Every collection below is aggregated, so deleting the standard deletes their members
        /// too. Each collection pairs with a reference on the member type that carries the same
        /// association name.
        /// </summary>
        [Association("CompanyStandard-ArticleSetting"), Aggregated]
        public XPCollection<ArticleSetting> ArticleSettings => GetCollection<ArticleSetting>(nameof(ArticleSettings));

        [Association("CompanyStandard-Language"), Aggregated]
        public XPCollection<Language> Languages => GetCollection<Language>(nameof(Languages));

        [Association("CompanyStandard-LibraryProduct"), Aggregated]
        public XPCollection<LibraryProduct> LibraryProducts => GetCollection<LibraryProduct>(nameof(LibraryProducts));

        [Association("CompanyStandard-AttributeGroup"), Aggregated]
        public XPCollection<AttributeGroup> AttributeGroups => GetCollection<AttributeGroup>(nameof(AttributeGroups));

        [Association("CompanyStandard-AttributeDefinitions"), Aggregated]
        public XPCollection<AttributeBase> AttributeDefinitions => GetCollection<AttributeBase>(nameof(AttributeDefinitions));

        [Association("CompanyStandard-Article"), Aggregated]
        public XPCollection<Article> Articles => GetCollection<Article>(nameof(Articles));

        /// <summary>
        /// Any member here makes ValidateDelete refuse.
        /// </summary>
        [Association("CompanyStandard-Project"), Aggregated]
        public XPCollection<Project> Projects => GetCollection<Project>(nameof(Projects));

        [Association("CompanyStandard-ProductInterface"), Aggregated]
        public XPCollection<ProductInterface> ProductInterfaces => GetCollection<ProductInterface>(nameof(ProductInterfaces));

        [Association("CompanyStandard-AttributeFilter"), Aggregated]
        public XPCollection<AttributeFilter> AttributeFilters => GetCollection<AttributeFilter>(nameof(AttributeFilters));

        /// <summary>
        /// Look-up lists owned here point back through their CompanyStandard reference.
        /// ReloadAttributeLookUpItemLists refreshes this collection.
        /// </summary>
        [Association("CompanyStandard-AttributeLookUpItemList"), Aggregated]
        public XPCollection<AttributeLookUpItemList> AttributeLookUpItemLists => GetCollection<AttributeLookUpItemList>(nameof(AttributeLookUpItemLists));

        [Association("CompanyStandard-Dashboard"), Aggregated]
        public XPCollection<Dashboard> Dashboards => GetCollection<Dashboard>(nameof(Dashboards));

        [Association("CompanyStandard-DocumentType"), Aggregated]
        public XPCollection<DocumentType> DocumentTypes => GetCollection<DocumentType>(nameof(DocumentTypes));

        [Association("CompanyStandard-IoFormat"), Aggregated]
        public XPCollection<IoFormat> IOFormats => GetCollection<IoFormat>(nameof(IOFormats));

        [Association("CompanyStandard-IoSignalType"), Aggregated]
        public XPCollection<IoSignalType> IOSignalTypes => GetCollection<IoSignalType>(nameof(IOSignalTypes));

        [Association("CompanyStandard-IoType"), Aggregated]
        public XPCollection<IoType> IOTypes => GetCollection<IoType>(nameof(IOTypes));

        [Association("CompanyStandard-IoSymbolic"), Aggregated]
        public XPCollection<IoSymbolic> IoSymbolics => GetCollection<IoSymbolic>(nameof(IoSymbolics));

        [Association("CompanyStandard-ManufacturerGroup"), Aggregated]
        public XPCollection<ManufacturerGroup> ManufacturerGroups => GetCollection<ManufacturerGroup>(nameof(ManufacturerGroups));

        [Association("CompanyStandard-Manufacturer"), Aggregated]
        public XPCollection<Manufacturer> Manufacturers => GetCollection<Manufacturer>(nameof(Manufacturers));

        [Association("CompanyStandard-Report"), Aggregated]
        public XPCollection<Report> Reports => GetCollection<Report>(nameof(Reports));

        [Association("CompanyStandard-TagStructureFormat"), Aggregated]
        public XPCollection<TagStructureFormat> TagStructureFormats => GetCollection<TagStructureFormat>(nameof(TagStructureFormats));

        [Association("CompanyStandard-ValueSet"), Aggregated]
        public XPCollection<ValueSet> ValueSets => GetCollection<ValueSet>(nameof(ValueSets));

        [Association("CompanyStandard-TagCodeFormat"), Aggregated]
        public XPCollection<TagCodeFormat> TagCodeFormats => GetCollection<TagCodeFormat>(nameof(TagCodeFormats));

        [Association("CompanyStandard-TypicalBase"), Aggregated]
        public XPCollection<TypicalBase> TypicalBases => GetCollection<TypicalBase>(nameof(TypicalBases));

        /// <summary>
        /// XPO pairs the two ends by association name, not property name. A property may therefore
        /// be named differently, as here, but the two association names must stay equal.
        /// </summary>
        [Association("CompanyStandard-LocationFormatBase"), Aggregated]
        public XPCollection<LocationFormatBase> LocationFormats => GetCollection<LocationFormatBase>(nameof(LocationFormats));

        [Association("CompanyStandard-TemplateTypeBase"), Aggregated]
        public XPCollection<TemplateTypeBase> TemplateTypes => GetCollection<TemplateTypeBase>(nameof(TemplateTypes));

        [Association("CompanyStandard-ProductName"), Aggregated]
        public XPCollection<ProductName> ProductNames => GetCollection<ProductName>(nameof(ProductNames));

        /// <summary>
        /// XPCollection.Reload clears the loaded members and fetches them again from the data
        /// store.
        /// </summary>
        public void ReloadLibraryProducts() => LibraryProducts.Reload();

        /// <summary>
        /// Same as ReloadLibraryProducts, for the look-up lists.
        /// </summary>
        public void ReloadAttributeLookUpItemLists() => AttributeLookUpItemLists.Reload();

        /// <summary>
        /// Explicit interface members hand out each collection under its interface type; the same
        /// collection object is returned, not a copy.
        /// </summary>
        IEnumerable<IArticleSetting> ICompanyStandard.ArticleSettings => ArticleSettings;
        IEnumerable<ILanguage> ICompanyStandard.Languages => Languages;
        IEnumerable<ILibraryProduct> ICompanyStandard.LibraryProducts => LibraryProducts;
        IEnumerable<IAttributeGroup> ICompanyStandard.AttributeGroups => AttributeGroups;
        IEnumerable<IAttributeBase> ICompanyStandard.AttributeDefinitions => AttributeDefinitions;
        IEnumerable<IArticle> ICompanyStandard.Articles => Articles;
        IEnumerable<IProject> ICompanyStandard.Projects => Projects;
        IEnumerable<IProductInterface> ICompanyStandard.ProductInterfaces => ProductInterfaces;
        IEnumerable<IAttributeFilter> ICompanyStandard.AttributeFilters => AttributeFilters;
        IEnumerable<IAttributeLookUpItemList> ICompanyStandard.AttributeLookUpItemLists => AttributeLookUpItemLists;
        IEnumerable<IDashboard> ICompanyStandard.Dashboards => Dashboards;
        IEnumerable<IDocumentType> ICompanyStandard.DocumentTypes => DocumentTypes;
        IEnumerable<IIoFormat> ICompanyStandard.IOFormats => IOFormats;
        IEnumerable<IIoSignalType> ICompanyStandard.IOSignalTypes => IOSignalTypes;
        IEnumerable<IIoType> ICompanyStandard.IOTypes => IOTypes;
        IEnumerable<IManufacturerGroup> ICompanyStandard.ManufacturerGroups => ManufacturerGroups;
        IEnumerable<IManufacturer> ICompanyStandard.Manufacturers => Manufacturers;
        IEnumerable<IReport> ICompanyStandard.Reports => Reports;
        IEnumerable<ITagStructureFormat> ICompanyStandard.TagStructureFormats => TagStructureFormats;
        IEnumerable<IValueSet> ICompanyStandard.ValueSets => ValueSets;
        IEnumerable<ITagCodeFormat> ICompanyStandard.TagCodeFormats => TagCodeFormats;
        IEnumerable<ITypicalBase> ICompanyStandard.TypicalBases => TypicalBases;
        IEnumerable<IProductName> ICompanyStandard.ProductNames => ProductNames;
        /// <summary>
        /// Single references are exposed under their interfaces too; SelectedLanguage is null until
        /// a language is set.
        /// </summary>
        IProjectDefinition ICompanyStandard.ProjectDefinition => ProjectDefinition;
        IPanelDefinition ICompanyStandard.PanelDefinition => PanelDefinition;
        ILanguage ICompanyStandard.SelectedLanguage => SelectedLanguage;

        /// <summary>
        /// Only projects are checked; members of the other collections do not stop the delete.
        /// </summary>
        public override string ValidateDelete() => Projects.Any() ? MessageCatalog.Lookup(App.ResourceKeys.Delete_InUse) : base.ValidateDelete();

        public void Remove() => PerformDelete();

        /// <summary>
        /// Same rule as ValidateDelete, under the name that IRemovable uses.
        /// </summary>
        public string ValidateRemove() => ValidateDelete();
    }
}
