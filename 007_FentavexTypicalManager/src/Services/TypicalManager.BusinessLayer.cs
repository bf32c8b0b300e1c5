/*
 * Defines the data holders and service classes of the typical manager's business layer, along with
 * how each one is built. SectionGenerationDto nodes form a tree of generated sections through
 * SubSections. SoftwareOutputGenerator takes its project, locations, plugin and output options
 * once, in its constructor, and keeps dictionaries keyed by software location and template.
 * ProgressEventArgs carries a fixed message and an Abort flag that handlers can set. The service
 * classes get what they need from an injected data service, from serviceContainer.DataContext, or
 * from ServiceLocator.
 */
namespace Fentavex.TypicalManager.Services {
    using DevExpress.Xpo;
    using DevExpress.Xpo.DB;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Text;
    using System.Xml.Serialization;
    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Instances;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
    
    
    public partial class ElectricalSelectionOrdering : ISelectionTypicalGrouper {
        
        public ElectricalSelectionOrdering() {
        }
    }
    
    /// <summary>
    /// One node of generated output, tagged with the typical it belongs to. A node has its own
    /// section name, text and lines, and may hold nested SubSections, so a whole output is a tree
    /// of these objects.
    /// </summary>
    public class SectionGenerationDto {
        
        private Guid typicalId;
        
        private string section;
        
        private string sectionText;
        
        /// <summary>
        /// The list reference is readonly but its contents are not, so callers fill a node by
        /// adding to this list rather than replacing it.
        /// </summary>
        internal readonly List<string> Lines = new List<string>();
        
        /// <summary>
        /// Child nodes of the same type, which lets sections nest to any depth.
        /// </summary>
        internal readonly List<SectionGenerationDto> SubSections = new List<SectionGenerationDto>();
        
        public SectionGenerationDto() {
        }
        
        internal Guid TypicalId {
            get {
                return this.typicalId;
            }
            set {
                this.typicalId = value;
            }
        }
        
        internal string Section {
            get {
                return this.section;
            }
            set {
                this.section = value;
            }
        }
        
        internal string SectionText {
            get {
                return this.sectionText;
            }
            set {
                this.sectionText = value;
            }
        }
    }
    
    internal partial class SoftwareOutputGenerator {
        
        /// <summary>
        /// A four-level lookup from software location to Guid to template to string key, ending in
        /// a StringBuilder. Values can therefore be appended in place once the path for a location,
        /// Guid, template and key exists.
        /// </summary>
        private readonly Dictionary<ISoftwareLocation, Dictionary<System.Guid, Dictionary<ITemplateSoftware, Dictionary<string, StringBuilder>>>> swLocationVarPropDic;
        
        private ISoftwareLocation swLocation;
        
        private ITemplateSoftware templateSoftware;
        
        private readonly IProject project;
        
        private readonly IList<ISoftwareLocation> softwareLocations;
        
        private readonly IPluginModuleSetting plugin;
        
        private readonly List<SectionGenerationDto> sectionGenerationDtos = new List<SectionGenerationDto>();
        
        private string outputRootDirectory;
        
        private readonly string fileName;
        
        private readonly bool outputInSingleFile;
        
        private readonly bool outputInSubFolders;
        
        private readonly SelectionMode softwareGenerationType;

        /// <summary>
        /// Readonly reference exposed through Warnings, so outside code adds to this same list
        /// instead of getting a copy.
        /// </summary>
        private readonly IList<string> warnings = new List<string>();

        private Action<string> guiProgress;
        
        /// <summary>
        /// Exposed read-only as ProcessedTemplatesText, but still mutable, so entries are added to
        /// this dictionary in place.
        /// </summary>
        private readonly Dictionary<ITemplateSoftware, string> processedTemplatesText;
        
        private readonly Dictionary<ITemplateSoftware, Dictionary<string, StringBuilder>> templateDataValues;
        
        /// <summary>
        /// Keeps all output settings as given. InitializeSoftwareLocations runs only when plugin is
        /// not null. With a null plugin, swLocationVarPropDic stays empty.
        /// </summary>
        public SoftwareOutputGenerator(IProject p, IList<ISoftwareLocation> getSoftwareLocation, IPluginModuleSetting plugin, string outputRootDirectory, string fileName, bool outputInSingleFile, bool outputInSubFolders, SelectionMode softwareGenerationType) {
            this.project = p;
            this.OutputRootDirectory = outputRootDirectory;
            this.fileName = fileName;
            this.plugin = plugin;
            this.softwareLocations = getSoftwareLocation;
            this.outputInSingleFile = outputInSingleFile;
            this.outputInSubFolders = outputInSubFolders;
            this.softwareGenerationType = softwareGenerationType;
            // The current location and template both start as null. They are the only settings
            // here that can change after construction apart from OutputRootDirectory and
            // GuiProgress.
            this.SwLocation = null;
            this.TemplateSoftware = null;
            // Must be created before InitializeSoftwareLocations runs below, since that is the one
            // dictionary already in place when the call is made.
            this.swLocationVarPropDic = new Dictionary<ISoftwareLocation, Dictionary<System.Guid, Dictionary<ITemplateSoftware, Dictionary<string, StringBuilder>>>>();
            if ((plugin != null)) {
                this.InitializeSoftwareLocations(getSoftwareLocation, plugin);
            }
            // These two dictionaries are assigned after the InitializeSoftwareLocations call, so
            // both are still null while that call runs. Moving the call below these lines would
            // change what it can see.
            this.processedTemplatesText = new Dictionary<ITemplateSoftware, string>();
            this.templateDataValues = new Dictionary<ITemplateSoftware, Dictionary<string, StringBuilder>>();
        }
        
        internal ISoftwareLocation SwLocation {
            get {
                return this.swLocation;
            }
            set {
                this.swLocation = value;
            }
        }
        
        internal ITemplateSoftware TemplateSoftware {
            get {
                return this.templateSoftware;
            }
            set {
                this.templateSoftware = value;
            }
        }
        
        public IProject Project {
            get {
                return this.project;
            }
        }
        
        public IList<ISoftwareLocation> SoftwareLocations {
            get {
                return this.softwareLocations;
            }
        }
        
        public IPluginModuleSetting Plugin {
            get {
                return this.plugin;
            }
        }
        
        public List<SectionGenerationDto> SectionGenerationDtos {
            get {
                return this.sectionGenerationDtos;
            }
        }
        
        /// <summary>
        /// The only output option with a public setter. The constructor assigns it through this
        /// property, and it can be pointed elsewhere later.
        /// </summary>
        public string OutputRootDirectory {
            get {
                return this.outputRootDirectory;
            }
            set {
                this.outputRootDirectory = value;
            }
        }
        
        public string FileName {
            get {
                return this.fileName;
            }
        }
        
        public bool OutputInSingleFile {
            get {
                return this.outputInSingleFile;
            }
        }
        
        public bool OutputInSubFolders {
            get {
                return this.outputInSubFolders;
            }
        }
        
        public SelectionMode SoftwareGenerationType {
            get {
                return this.softwareGenerationType;
            }
        }
        
        public IList<string> Warnings {
            get {
                return this.warnings;
            }
        }
        
        /// <summary>
        /// Optional callback that takes a message string. It is never set in the constructor, so it
        /// is null until a caller assigns it.
        /// </summary>
        public Action<string> GuiProgress {
            get {
                return this.guiProgress;
            }
            set {
                this.guiProgress = value;
            }
        }
        
        internal Dictionary<ITemplateSoftware, string> ProcessedTemplatesText {
            get {
                return this.processedTemplatesText;
            }
        }
    }
    
    /// <summary>
    /// The message is fixed at construction. Abort is the one writable member, so it is how a
    /// handler sends an answer back to whoever raised the event.
    /// </summary>
    public class ProgressEventArgs : EventArgs {
        
        private readonly string message;
        
        private bool abort;
        
        public ProgressEventArgs(string message) {
            this.message = message;
        }
        
        public string Message {
            get {
                return this.message;
            }
        }
        
        /// <summary>
        /// Defaults to false, so nothing is aborted unless a handler sets it.
        /// </summary>
        public bool Abort {
            get {
                return this.abort;
            }
            set {
                this.abort = value;
            }
        }
    }
    
    internal sealed partial class AttributeLookUpMapper : TypicalServiceBase, IAttributeLookUpMerger {

        public AttributeLookUpMapper() {
        }
    }
    
    internal sealed partial class AttributeRepository : TypicalServiceBase, IAttributeRepository {
        
        public AttributeRepository() {
        }
    }
    
    internal class ModuleSectionBase : TypicalServiceBase {
        
        public ModuleSectionBase() {
        }
    }
    
    internal sealed partial class AttributeGroupRepository : TypicalServiceBase, IAttributeGroupRepository {
        
        public AttributeGroupRepository() {
        }
    }
    
    internal sealed partial class AttributeLookUpItemListRepository : IAttributeLookUpItemListRepository {
        
        private readonly IDataService dataService;
        
        public AttributeLookUpItemListRepository(IDataService dataService) {
            // The data service is checked through ArgumentGuard, with a message from
            // ResourceStrings, before it is stored.
            ArgumentGuard.CastAs<IDataService>(dataService, ResourceStrings.GetMessage(31285));
            this.dataService = dataService;
        }
        
        private IDataService DataServiceInternal {
            get {
                return this.dataService;
            }
        }
    }
    
    public sealed partial class ProjectSettingsBase : IAttributeMutationChecker {
        
        public ProjectSettingsBase() {
        }
    }
    
    internal sealed partial class CompanyStandardProvider : TypicalServiceBase, ICompanyStandardRepository {
        
        public CompanyStandardProvider() {
        }
        
        /// <summary>
        /// Goes through StandardData, so it reads the same live value and never holds a copy of its
        /// own.
        /// </summary>
        public ICompanyStandard CompanyStandardView {
            get {
                return this.StandardData;
            }
        }
        
        /// <summary>
        /// Read from serviceContainer each time and not cached, so it follows any change to
        /// CurrentSettings.
        /// </summary>
        public CompanyStandard StandardData {
            get {
                return this.serviceContainer.DataContext.CompanyStandard;
            }
        }
        
        /// <summary>
        /// Like StandardData, this and ArticleSettings read DataContext on every access, so they
        /// follow changes to it.
        /// </summary>
        public bool NibEnabled {
            get {
                return this.serviceContainer.DataContext.IsArticleEnabled;
            }
        }
        
        public IArticleSetting ArticleSettings {
            get {
                return this.serviceContainer.DataContext.ArticleSetting;
            }
        }
    }
    
    internal sealed partial class ProjectServiceProvider : IProductStructureQuery {
        
        private readonly IProjectService projectService;
        
        /// <summary>
        /// The project service is resolved once, here, and kept for the life of this instance, so a
        /// later change in the locator's registration does not reach an object that already exists.
        /// </summary>
        public ProjectServiceProvider() {
            this.projectService = ServiceLocator.Resolve<IProjectService>();
        }
    }
}
