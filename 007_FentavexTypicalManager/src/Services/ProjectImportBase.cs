/*
 * Base for project structure imports: a subclass supplies the source name, the validity check, the
 * per-row filter, the prepare and complete steps, and RunImport itself. The base creates its
 * helpers and message texts in field initializers, which run when any subclass instance is
 * constructed. Some of these initializers resolve through ServiceLocator, so the locator must be
 * ready first.
 */
using System;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.Services
{
    abstract partial class ProjectImportBase
    {

        protected readonly IProjectStructureImporter importSink = new DefaultImportDataSink();
        private int importStepCount;
        /// <summary>
        /// Each text is looked up in two steps: the numbered resource string is fetched, then
        /// passed to MessageCatalog.Lookup.
        /// </summary>
        private readonly string messageText1 = MessageCatalog.Lookup(ResourceStrings.GetMessage(52231));
        private readonly string messageText2 = MessageCatalog.Lookup(ResourceStrings.GetMessage(52288));
        private readonly string messageText3 = MessageCatalog.Lookup(ResourceStrings.GetMessage(15164));
        private readonly UnusedImportContext importContext = new UnusedImportContext();
        private readonly UnusedImportState importState = new UnusedImportState();
        private readonly AttributeImportFilters attributeFilters = new AttributeImportFilters();
        /// <summary>
        /// The product catalog is resolved once per instance here, and this one clearer is kept for
        /// the object's lifetime.
        /// </summary>
        private readonly IRowClearer rowClearer = new ProductStructureImporter(ServiceLocator.Resolve<IProductCatalog>());
        /// <summary>
        /// The Lazy wrapper is resolved now, but its panel service is only created when Value is
        /// first read.
        /// </summary>
        private readonly Lazy<IPanelService> panelService = ServiceLocator.Resolve<Lazy<IPanelService>>();

        protected ProjectImportBase(ProjectStructureImport structureImport)
        {
            // Keeps the structure import passed in by the subclass for use by the import steps.
            projectStructureImport = structureImport;
        }

        protected int ImportStepCount
        {
            get { return importStepCount; }
            set { importStepCount = value; }
        }

        /// <summary>
        /// Each read creates a new filter instance, so no merger state carries over between uses.
        /// </summary>
        private IProductRowMerger RowMerger => new ProductStructureImportFilter();

        private IRowClearer ImportStrategyProductId => rowClearer;

        /// <summary>
        /// Resolved anew on every access instead of being cached in a field.
        /// </summary>
        private IProjectService ProjectService => ServiceLocator.Resolve<IProjectService>();

        protected abstract string ImportSourceName { get; }

        protected abstract void PrepareImport();

        protected abstract void CompleteImport();

        protected abstract bool IsImportValid();

        protected abstract bool ShouldImportRow(ImportRowProjectStructure row);

        internal abstract void RunImport();
    }
}
