/*
 * Declares a project as a library with many-to-many links. It gathers what the other business
 * objects point back to: panels, products, project products, electrical and software locations,
 * tag formats, settings, attributes and manufacturer group links, plus export template and AutoCAD
 * settings. Every property is get-only, so through this contract the selected language and the
 * panel list change only through SetSelectedLanguage and AddPanel.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IProject : ILibrary, ILinkedManyToMany
    {
        string Name { get; }
        string Description { get; }
        bool IsActive { get; }
        bool IsProjectInUsedByUser { get; }
        string ProjectId { get; }
        string Principal { get; }
        string PrincipalId { get; }
        string EndUser { get; }
        bool AutomaticallyGenerateTagId { get; }
        string DocumentDirectory { get; }
        string AutoCadDescription1 { get; }
        string AutoCadDescription2 { get; }
        string AutoCadDescription3 { get; }
        string AutoCadProjectCode { get; }
        string AutoCadInstallationCode { get; }
        string AutoCadLocationCode { get; }
        string AutoCadSection { get; }
        string AutoCadSubSection { get; }
        string AutoCadProjectDirectory { get; }
        string AutoCadProjectFile { get; }
        string AutoCadTemplateFile { get; }
        bool IsAutoCadElectrical { get; }
        string AutoCadExcelTemplateFile { get; }
        string EPlanExcelTemplateFile { get; }
        string SeeElectricalExcelTemplateFile { get; }
        /// <summary>
        /// These are counts of logical and SCADA locations. Both kinds of location are typed as
        /// ISoftwareLocation, as the two processing methods below show.
        /// </summary>
        int NumberOfLogicalLocations { get; }
        int NumberOfScadaLocations { get; }
        /// <summary>
        /// This property has no setter, so a new language is applied through SetSelectedLanguage.
        /// </summary>
        ILanguage SelectedLanguage { get; }
        void SetSelectedLanguage(ILanguage language);
        ITagCodeFormat SelectedTagCodeFormat { get; }
        IEnumerable<ITagStructureFormat> TagStructureFormats { get; }
        ICompanyStandard CompanyStandard { get; }
        IEnumerable<IElectricalLocation> ElectricalLocations { get; }
        IEnumerable<ISoftwareLocation> SoftwareLocations { get; }
        /// <summary>
        /// Both lists hold IProjectProduct, and IProjectProduct.Parent and Children let callers
        /// walk the tree from its roots down.
        /// </summary>
        IEnumerable<IProjectProduct> RootProjectProducts { get; }
        IEnumerable<IProjectProduct> ProjectProducts { get; }
        IEnumerable<IHardwareProduct> HardwareProducts { get; }
        /// <summary>
        /// HardwareLocations and Panels are both typed as IPanel sequences.
        /// </summary>
        IEnumerable<IPanel> HardwareLocations { get; }
        IEnumerable<IProduct> Products { get; }
        IEnumerable<IPanel> Panels { get; }
        /// <summary>
        /// IPanel.Project is get-only, so within these contracts panels are added from the project
        /// side.
        /// </summary>
        void AddPanel(IPanel panel);
        IEnumerable<IProjectManufacturerGroupLink> ProjectManufacturerGroupLinks { get; }
        /// <summary>
        /// This is the method form of the project product list. Its ordering rule lives in the
        /// implementation, so do not assume ProjectProducts follows it.
        /// </summary>
        IEnumerable<IProjectProduct> GetOrderedProjectProducts();
        /// <summary>
        /// Looks up one project product by its tag id string. Callers must decide how to treat a
        /// tag id with no match.
        /// </summary>
        IProjectProduct GetProjectProductByTagId(string tagId);
        IEnumerable<IProjectSetting> ProjectSettings { get; }
        /// <summary>
        /// Get-only here, while IPanel declares AddAttribute.
        /// </summary>
        IEnumerable<IAttributeBase> Attributes { get; }
        /// <summary>
        /// There are three selected location formats: this one for electrical locations, and two
        /// below for SCADA and logical locations.
        /// </summary>
        ILocationFormatElectrical SelectedElectricalLocationFormat { get; }
        /// <summary>
        /// Both methods return IList rather than IEnumerable, so callers get countable, indexable
        /// lists of software locations to process.
        /// </summary>
        IList<ISoftwareLocation> GetLogicalLocationForProcessing();
        IList<ISoftwareLocation> GetScadaLocationForProcessing();
        ILocationFormatScada SelectedScadaLocationFormat { get; }
        ILocationFormatLogical SelectedLogicalLocationFormat { get; }
    }
}
