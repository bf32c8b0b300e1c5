/*
 * Defines the company standard as a library object that carries directory and file settings for
 * drawing tools, article API settings and a selected language. It exposes read-only collections of
 * every kind of library content, from articles and attributes to IO types, reports and typicals.
 * The selected language is changed through a method rather than a setter, and two Reload methods
 * target specific collections.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ICompanyStandard : ILibrary, IFentavexOid, ILinkedOwner, IImmutableAllowedValuesOwner
    {
        string Name { get; }

        /// <summary>
        /// The image, template and document locations are plain strings, and the contract does not
        /// check that these paths exist.
        /// </summary>
        string AutoCADTypicalImageDirectory { get; set; }
        string AutoCADTypicalDirectory { get; set; }
        string EplanTypicalImageDirectory { get; set; }
        string SeeElectricalTypicalImageDirectory { get; set; }
        string DocumentDirectory { get; set; }
        string ReportExcelTemplateFile { get; set; }

        /// <summary>
        /// ArticleApiKey and ArticleApiLanguage form the settable article-source configuration,
        /// together with ArticleApiSyncDate and ArticleSource further down.
        /// </summary>
        string ArticleApiKey { get;set; }
        string ArticleApiLanguage { get; set; }
        bool IsCopied { get; }

        /// <summary>
        /// Each content collection is an IEnumerable, so callers can enumerate it but cannot add or
        /// remove items through this interface. The two Reload methods are named for
        /// LibraryProducts and AttributeLookUpItemLists.
        /// </summary>
        IEnumerable<IArticleSetting> ArticleSettings { get; }
        IEnumerable<ILanguage> Languages { get; }
        IEnumerable<ILibraryProduct> LibraryProducts { get; }
        IEnumerable<IAttributeGroup> AttributeGroups { get; }
        IEnumerable<IAttributeBase> AttributeDefinitions { get; }
        IEnumerable<IArticle> Articles { get; }
        IEnumerable<IProject> Projects { get; }
        IEnumerable<IProductInterface> ProductInterfaces { get; }
        IEnumerable<IAttributeFilter> AttributeFilters { get; }
        IEnumerable<IAttributeLookUpItemList> AttributeLookUpItemLists { get; }
        IEnumerable<IDashboard> Dashboards { get; }
        IEnumerable<IDocumentType> DocumentTypes { get; }
        IEnumerable<IIoFormat> IOFormats { get; }
        IEnumerable<IIoSignalType> IOSignalTypes{ get; }
        IEnumerable<IIoType> IOTypes { get; }
        IEnumerable<IManufacturerGroup> ManufacturerGroups { get; }
        IEnumerable<IManufacturer> Manufacturers { get; }
        IEnumerable<IReport> Reports { get; }
        IEnumerable<ITagStructureFormat> TagStructureFormats { get; }
        IEnumerable<IValueSet> ValueSets { get; }
        IEnumerable<ITagCodeFormat> TagCodeFormats { get; }
        IEnumerable<ITypicalBase> TypicalBases { get; }
        IEnumerable<IProductName> ProductNames { get; }

        IProjectDefinition ProjectDefinition { get; }
        IPanelDefinition PanelDefinition { get; }
        

        /// <summary>
        /// ArticleApiSyncDate is a non-nullable DateTime, so a standard that has never synced still
        /// returns some date.
        /// </summary>
        DateTime ArticleApiSyncDate { get; set; }
        ArticleSource ArticleSource { get; set; }
        /// <summary>
        /// SelectedLanguage has no setter, so SetSelectedLanguage is the write path. The contract
        /// does not say whether the language must be one of Languages or whether null is accepted.
        /// </summary>
        ILanguage SelectedLanguage { get; }
        
        void SetSelectedLanguage(ILanguage language);
        void ReloadLibraryProducts();
        void ReloadAttributeLookUpItemLists();
    }
}
