/*
 * Holds one project of a company standard. It keeps the project's identifying texts, CAD and
 * template paths, flags, location counts, chosen formats and language. It also holds aggregated
 * collections of locations, products, panels, documents, attributes, spare I/O and settings.
 * Scalar values are written through SetPropertyValue, while each collection is an XPO association
 * whose children carry the back-reference, so setting one side updates the other. Helper members
 * filter or reshape these collections for callers working through IProject, and deletion is
 * refused while the in-memory in-use flag is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// A project of a company standard: its product structure, locations, documents and CAD settings.
    /// </summary>
    public partial class Project : Library, IProject, IRemovable
    {
        private const string TYPE_DISPLAY_STRING = "Project";
        internal const string TYPE_ID_STRING = "PROJECT";

        /// <summary>
        /// Each property below writes through SetPropertyValue, which raises a change notification
        /// and marks the object modified only when the new value differs from the stored one.
        /// </summary>
        [Persistent("Name")]
        private string fName;
        [Persistent("Description")]
        private string fDescription;
        [Persistent("ProjectId")]
        private string fProjectId;
        [Persistent("Principal")]
        private string fPrincipal;
        [Persistent("PrincipalId")]
        private string fPrincipalId;
        [Persistent("EndUser")]
        private string fEndUser;
        [Persistent("DocumentDirectory")]
        private string fDocumentDirectory;
        [Persistent("AutoCadDescription1")]
        private string fAutoCadDescription1;
        [Persistent("AutoCadDescription2")]
        private string fAutoCadDescription2;
        [Persistent("AutoCadDescription3")]
        private string fAutoCadDescription3;
        [Persistent("AutoCadProjectCode")]
        private string fAutoCadProjectCode;
        [Persistent("AutoCadInstallationCode")]
        private string fAutoCadInstallationCode;
        [Persistent("AutoCadLocationCode")]
        private string fAutoCadLocationCode;
        [Persistent("AutoCadSection")]
        private string fAutoCadSection;
        [Persistent("AutoCadSubSection")]
        private string fAutoCadSubSection;
        [Persistent("AutoCadProjectDirectory")]
        private string fAutoCadProjectDirectory;
        [Persistent("AutoCadProjectFile")]
        private string fAutoCadProjectFile;
        [Persistent("AutoCadTemplateFile")]
        private string fAutoCadTemplateFile;
        [Persistent("AutoCadExcelTemplateFile")]
        private string fAutoCadExcelTemplateFile;
        [Persistent("EPlanExcelTemplateFile")]
        private string fEPlanExcelTemplateFile;
        [Persistent("SeeElectricalExcelTemplateFile")]
        private string fSeeElectricalExcelTemplateFile;
        [Persistent("IsActive")]
        private bool fIsActive;
        [Persistent("AutomaticallyGenerateTagId")]
        private bool fAutomaticallyGenerateTagId;
        [Persistent("IsAutoCadElectrical")]
        private bool fIsAutoCadElectrical;
        /// <summary>
        /// Stored as given; nothing in this class checks the range of these counts.
        /// </summary>
        [Persistent("NumberOfLogicalLocations")]
        private int fNumberOfLogicalLocations;
        [Persistent("NumberOfScadaLocations")]
        private int fNumberOfScadaLocations;
        /// <summary>
        /// Owner link of the project. Assigning it through the property also fills
        /// OwnerDefinitionId; see the setter further down.
        /// </summary>
        [Persistent("CompanyStandard"), Association("CompanyStandard-Project")]
        private CompanyStandard fCompanyStandard;
        /// <summary>
        /// Has no public setter; change it only through SetSelectedLanguage, so that the write
        /// still passes through SetPropertyValue.
        /// </summary>
        [Persistent("SelectedLanguage")]
        private Language fSelectedLanguage;
        /// <summary>
        /// The chosen formats and language are plain references rather than associations. The
        /// formats therefore keep no list of the projects that pick them and are not deleted
        /// together with a project.
        /// </summary>
        [Persistent("SelectedTagCodeFormat")]
        private TagCodeFormat fSelectedTagCodeFormat;
        [Persistent("SelectedElectricalLocationFormat")]
        private LocationFormatElectrical fSelectedElectricalLocationFormat;
        [Persistent("SelectedLogicalLocationFormat")]
        private LocationFormatLogical fSelectedLogicalLocationFormat;
        [Persistent("SelectedScadaLocationFormat")]
        private LocationFormatScada fSelectedScadaLocationFormat;

        public Project(Session session) : base(session) { }

        /// <summary>
        /// Sets the standard through the property rather than the field, so OwnerDefinitionId is
        /// filled in at creation as well.
        /// </summary>
        internal Project(Session session, CompanyStandard companyStandard) : this(session)
        {
            CompanyStandard = companyStandard;
        }

        /// <summary>
        /// TypeDisp gives the readable type name, and TypeId gives the short code that
        /// TYPE_ID_STRING also exposes to the rest of the assembly.
        /// </summary>
        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fName")]
        public string Name { get => fName; set => SetPropertyValue(nameof(Name), ref fName, value); }

        [PersistentAlias("fDescription")]
        public string Description { get => fDescription; set => SetPropertyValue(nameof(Description), ref fDescription, value); }

        [PersistentAlias("fProjectId")]
        public string ProjectId { get => fProjectId; set => SetPropertyValue(nameof(ProjectId), ref fProjectId, value); }

        [PersistentAlias("fPrincipal")]
        public string Principal { get => fPrincipal; set => SetPropertyValue(nameof(Principal), ref fPrincipal, value); }

        [PersistentAlias("fPrincipalId")]
        public string PrincipalId { get => fPrincipalId; set => SetPropertyValue(nameof(PrincipalId), ref fPrincipalId, value); }

        [PersistentAlias("fEndUser")]
        public string EndUser { get => fEndUser; set => SetPropertyValue(nameof(EndUser), ref fEndUser, value); }

        [PersistentAlias("fDocumentDirectory")]
        public string DocumentDirectory { get => fDocumentDirectory; set => SetPropertyValue(nameof(DocumentDirectory), ref fDocumentDirectory, value); }

        [PersistentAlias("fAutoCadDescription1")]
        public string AutoCadDescription1 { get => fAutoCadDescription1; set => SetPropertyValue(nameof(AutoCadDescription1), ref fAutoCadDescription1, value); }

        [PersistentAlias("fAutoCadDescription2")]
        public string AutoCadDescription2 { get => fAutoCadDescription2; set => SetPropertyValue(nameof(AutoCadDescription2), ref fAutoCadDescription2, value); }

        [PersistentAlias("fAutoCadDescription3")]
        public string AutoCadDescription3 { get => fAutoCadDescription3; set => SetPropertyValue(nameof(AutoCadDescription3), ref fAutoCadDescription3, value); }

        [PersistentAlias("fAutoCadProjectCode")]
        public string AutoCadProjectCode { get => fAutoCadProjectCode; set => SetPropertyValue(nameof(AutoCadProjectCode), ref fAutoCadProjectCode, value); }

        [PersistentAlias("fAutoCadInstallationCode")]
        public string AutoCadInstallationCode { get => fAutoCadInstallationCode; set => SetPropertyValue(nameof(AutoCadInstallationCode), ref fAutoCadInstallationCode, value); }

        [PersistentAlias("fAutoCadLocationCode")]
        public string AutoCadLocationCode { get => fAutoCadLocationCode; set => SetPropertyValue(nameof(AutoCadLocationCode), ref fAutoCadLocationCode, value); }

        [PersistentAlias("fAutoCadSection")]
        public string AutoCadSection { get => fAutoCadSection; set => SetPropertyValue(nameof(AutoCadSection), ref fAutoCadSection, value); }

        [PersistentAlias("fAutoCadSubSection")]
        public string AutoCadSubSection { get => fAutoCadSubSection; set => SetPropertyValue(nameof(AutoCadSubSection), ref fAutoCadSubSection, value); }

        [PersistentAlias("fAutoCadProjectDirectory")]
        public string AutoCadProjectDirectory { get => fAutoCadProjectDirectory; set => SetPropertyValue(nameof(AutoCadProjectDirectory), ref fAutoCadProjectDirectory, value); }

        [PersistentAlias("fAutoCadProjectFile")]
        public string AutoCadProjectFile { get => fAutoCadProjectFile; set => SetPropertyValue(nameof(AutoCadProjectFile), ref fAutoCadProjectFile, value); }

        [PersistentAlias("fAutoCadTemplateFile")]
        public string AutoCadTemplateFile { get => fAutoCadTemplateFile; set => SetPropertyValue(nameof(AutoCadTemplateFile), ref fAutoCadTemplateFile, value); }

        [PersistentAlias("fAutoCadExcelTemplateFile")]
        public string AutoCadExcelTemplateFile { get => fAutoCadExcelTemplateFile; set => SetPropertyValue(nameof(AutoCadExcelTemplateFile), ref fAutoCadExcelTemplateFile, value); }

        [PersistentAlias("fEPlanExcelTemplateFile")]
        public string EPlanExcelTemplateFile { get => fEPlanExcelTemplateFile; set => SetPropertyValue(nameof(EPlanExcelTemplateFile), ref fEPlanExcelTemplateFile, value); }

        [PersistentAlias("fSeeElectricalExcelTemplateFile")]
        public string SeeElectricalExcelTemplateFile { get => fSeeElectricalExcelTemplateFile; set => SetPropertyValue(nameof(SeeElectricalExcelTemplateFile), ref fSeeElectricalExcelTemplateFile, value); }

        [PersistentAlias("fIsActive")]
        public bool IsActive { get => fIsActive; set => SetPropertyValue(nameof(IsActive), ref fIsActive, value); }

        [PersistentAlias("fAutomaticallyGenerateTagId")]
        public bool AutomaticallyGenerateTagId { get => fAutomaticallyGenerateTagId; set => SetPropertyValue(nameof(AutomaticallyGenerateTagId), ref fAutomaticallyGenerateTagId, value); }

        [PersistentAlias("fIsAutoCadElectrical")]
        public bool IsAutoCadElectrical { get => fIsAutoCadElectrical; set => SetPropertyValue(nameof(IsAutoCadElectrical), ref fIsAutoCadElectrical, value); }

        [PersistentAlias("fNumberOfLogicalLocations")]
        public int NumberOfLogicalLocations { get => fNumberOfLogicalLocations; set => SetPropertyValue(nameof(NumberOfLogicalLocations), ref fNumberOfLogicalLocations, value); }

        [PersistentAlias("fNumberOfScadaLocations")]
        public int NumberOfScadaLocations { get => fNumberOfScadaLocations; set => SetPropertyValue(nameof(NumberOfScadaLocations), ref fNumberOfScadaLocations, value); }

        /// <summary>Set while a user has the project open; not stored.</summary>
        [NonPersistent]
        public bool IsProjectInUsedByUser { get; set; }

        [PersistentAlias("fCompanyStandard")]
        public CompanyStandard CompanyStandard
        {
            get => fCompanyStandard;
            internal set
            {
                // SetPropertyValue returns true only on a real change, so OwnerDefinitionId is
                // copied from the new standard's DefinitionId only when the standard changes to a
                // non-null value. Assigning null clears the link but leaves the previous
                // OwnerDefinitionId in place.
                if (SetPropertyValue(nameof(CompanyStandard), ref fCompanyStandard, value) && value != null) OwnerDefinitionId = value.DefinitionId;
            }
        }

        [PersistentAlias("fSelectedLanguage")]
        public Language SelectedLanguage => fSelectedLanguage;

        /// <summary>
        /// The direct cast means the argument must be a Language or null; any other ILanguage
        /// implementation throws InvalidCastException.
        /// </summary>
        public void SetSelectedLanguage(ILanguage language) => SetPropertyValue(nameof(SelectedLanguage), ref fSelectedLanguage, (Language)language);

        [PersistentAlias("fSelectedTagCodeFormat")]
        public TagCodeFormat SelectedTagCodeFormat { get => fSelectedTagCodeFormat; set => SetPropertyValue(nameof(SelectedTagCodeFormat), ref fSelectedTagCodeFormat, value); }

        [PersistentAlias("fSelectedElectricalLocationFormat")]
        public LocationFormatElectrical SelectedElectricalLocationFormat { get => fSelectedElectricalLocationFormat; set => SetPropertyValue(nameof(SelectedElectricalLocationFormat), ref fSelectedElectricalLocationFormat, value); }

        [PersistentAlias("fSelectedLogicalLocationFormat")]
        public LocationFormatLogical SelectedLogicalLocationFormat { get => fSelectedLogicalLocationFormat; set => SetPropertyValue(nameof(SelectedLogicalLocationFormat), ref fSelectedLogicalLocationFormat, value); }

        [PersistentAlias("fSelectedScadaLocationFormat")]
        public LocationFormatScada SelectedScadaLocationFormat { get => fSelectedScadaLocationFormat; set => SetPropertyValue(nameof(SelectedScadaLocationFormat), ref fSelectedScadaLocationFormat, value); }

        /// <summary>The tag structure formats chosen for this project (link table TagStructureFormat_Project).</summary>
        [Association("TagStructureFormat_Project")]
        public XPCollection<TagStructureFormat> TagStructureFormats => GetCollection<TagStructureFormat>(nameof(TagStructureFormats));

        /// <summary>
        /// This and the following collections are aggregated, so XPO deletes their children
        /// together with the project. Deleting a project therefore removes its locations, products,
        /// panels, documents, attributes, manufacturer group links, spare I/O and settings. The tag
        /// structure formats above are not aggregated, so they are shared rather than owned.
        /// </summary>
        [Association("Project-ElectricalLocation"), Aggregated]
        public XPCollection<ElectricalLocation> ElectricalLocations => GetCollection<ElectricalLocation>(nameof(ElectricalLocations));

        [Association("Project-SoftwareLocation"), Aggregated]
        public XPCollection<SoftwareLocation> SoftwareLocations => GetCollection<SoftwareLocation>(nameof(SoftwareLocations));

        [Association("Project-ProjectProduct"), Aggregated]
        public XPCollection<ProjectProduct> ProjectProducts => GetCollection<ProjectProduct>(nameof(ProjectProducts));

        [Association("Project-HardwareProduct"), Aggregated]
        public XPCollection<HardwareProduct> HardwareProducts => GetCollection<HardwareProduct>(nameof(HardwareProducts));

        [Association("Project-Panel"), Aggregated]
        public XPCollection<Panel> Panels => GetCollection<Panel>(nameof(Panels));

        [Association("Project-Document"), Aggregated]
        public XPCollection<Document> Documents => GetCollection<Document>(nameof(Documents));

        [Association("Project-AttributeBase"), Aggregated]
        public XPCollection<AttributeBase> Attributes => GetCollection<AttributeBase>(nameof(Attributes));

        [Association("Project-ProjectManufacturerGroupLink"), Aggregated]
        public XPCollection<ProjectManufacturerGroupLink> ProjectManufacturerGroupLinks => GetCollection<ProjectManufacturerGroupLink>(nameof(ProjectManufacturerGroupLinks));

        /// <summary>
        /// Spare I/O and settings each carry a Project back-reference (see ProjectSpareIo and
        /// ProjectSetting), and that reference is what places them in these collections.
        /// </summary>
        [Association("Project-ProjectSpareIo"), Aggregated]
        public XPCollection<ProjectSpareIo> ProjectSpareIos => GetCollection<ProjectSpareIo>(nameof(ProjectSpareIos));

        [Association("Project-ProjectSetting"), Aggregated]
        public XPCollection<ProjectSetting> ProjectSettings => GetCollection<ProjectSetting>(nameof(ProjectSettings));

        /// <summary>
        /// Top-level products are those without a Parent. The flat ProjectProducts collection is
        /// filtered again each time this is enumerated.
        /// </summary>
        public IEnumerable<ProjectProduct> RootProjectProducts => ProjectProducts.Where(p => p.Parent == null);

        /// <summary>The panels of the project are its hardware locations.</summary>
        public IEnumerable<Panel> HardwareLocations => Panels;

        /// <summary>
        /// OfType drops null Product references as well as any that are not Product instances, so a
        /// project product without a product contributes nothing.
        /// </summary>
        public IEnumerable<Product> Products => ProjectProducts.Select(p => p.Product).OfType<Product>();

        /// <summary>
        /// Ordering is left to ProjectProductExtensions.OrderByPosition; the selector only converts
        /// each item to the interface type.
        /// </summary>
        public IEnumerable<IProjectProduct> GetOrderedProjectProducts() => ProjectProductExtensions.OrderByPosition(ProjectProducts, p => (IProjectProduct)p);

        /// <summary>
        /// Returns the first match, or null if there is none. Tag?.Id is null for a product without
        /// a tag or tag id, so passing a null tagId returns the first such product.
        /// </summary>
        public IProjectProduct GetProjectProductByTagId(string tagId) => ProjectProducts.FirstOrDefault(p => p.Tag?.Id == tagId);

        /// <summary>
        /// Keeps only LogicalLocation instances and copies them into a new list, so later changes
        /// to SoftwareLocations do not show in the returned list.
        /// </summary>
        public IList<ISoftwareLocation> GetLogicalLocationForProcessing() => SoftwareLocations.OfType<LogicalLocation>().Cast<ISoftwareLocation>().ToList();

        /// <summary>
        /// Same snapshot, but keeps only ScadaLocation instances; a software location of neither
        /// type appears in neither list.
        /// </summary>
        public IList<ISoftwareLocation> GetScadaLocationForProcessing() => SoftwareLocations.OfType<ScadaLocation>().Cast<ISoftwareLocation>().ToList();

        /// <summary>
        /// The company standard acts as the link owner; this is null while the project is not
        /// attached to one.
        /// </summary>
        public ILinkedOwner GetOwner() => CompanyStandard;

        /// <summary>
        /// These explicit IProject members return the concrete objects and live collections under
        /// interface types. IEnumerable covariance lets the XPCollections pass through without
        /// copying.
        /// </summary>
        ILanguage IProject.SelectedLanguage => SelectedLanguage;
        ITagCodeFormat IProject.SelectedTagCodeFormat => SelectedTagCodeFormat;
        IEnumerable<ITagStructureFormat> IProject.TagStructureFormats => TagStructureFormats;
        ICompanyStandard IProject.CompanyStandard => CompanyStandard;
        IEnumerable<IElectricalLocation> IProject.ElectricalLocations => ElectricalLocations;
        IEnumerable<ISoftwareLocation> IProject.SoftwareLocations => SoftwareLocations;
        IEnumerable<IProjectProduct> IProject.RootProjectProducts => RootProjectProducts;
        IEnumerable<IProjectProduct> IProject.ProjectProducts => ProjectProducts;
        IEnumerable<IHardwareProduct> IProject.HardwareProducts => HardwareProducts;
        IEnumerable<IPanel> IProject.HardwareLocations => HardwareLocations;
        IEnumerable<IProduct> IProject.Products => Products;
        IEnumerable<IPanel> IProject.Panels => Panels;
        IEnumerable<IProjectManufacturerGroupLink> IProject.ProjectManufacturerGroupLinks => ProjectManufacturerGroupLinks;
        IEnumerable<IProjectSetting> IProject.ProjectSettings => ProjectSettings;
        IEnumerable<Interface.BusinessLayer.Attribute.IAttributeBase> IProject.Attributes => Attributes;
        ILocationFormatElectrical IProject.SelectedElectricalLocationFormat => SelectedElectricalLocationFormat;
        ILocationFormatScada IProject.SelectedScadaLocationFormat => SelectedScadaLocationFormat;
        ILocationFormatLogical IProject.SelectedLogicalLocationFormat => SelectedLogicalLocationFormat;

        /// <summary>
        /// While IsProjectInUsedByUser is set, deletion is refused with the catalog's in-use
        /// message before any base check runs; otherwise the base class decides.
        /// </summary>
        public override string ValidateDelete() => IsProjectInUsedByUser ? MessageCatalog.Lookup(App.ResourceKeys.Delete_InUse) : base.ValidateDelete();

        /// <summary>
        /// Removal and deletion share one set of checks.
        /// </summary>
        public string ValidateRemove() => ValidateDelete();

        /// <summary>
        /// Throws FunctionalException when the validation message is non-empty, so nothing is
        /// deleted. Otherwise Delete also takes the aggregated children with the project.
        /// </summary>
        public void Remove()
        {
            var message = ValidateRemove();
            if (!string.IsNullOrEmpty(message)) throw new Utils.Exceptions.FunctionalException(message);
            Delete();
        }
    }
}
