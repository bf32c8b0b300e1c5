/*
 * Adapts the shared import/export flow to engineering rows of one module type. Export returns the
 * wrapper list given at construction, after stamping each wrapper with its module's allowed IO
 * signal types. Import passes the data table, the active project and instance/module id pairs
 * taken from that same list to the import service. Grid columns come from a lazily created
 * display-fields builder, keyed by module type, attribute filter and the all-columns flag.
 * ValidateMandatoryKeys checks file headers against a localized required-header list for the
 * module type. Import and export are both gated by the same process-controller check on bulk
 * signal updating.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Builders;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.ImportExport;
using Fentavex.TypicalManager.Interface.PresentationLayer.Controllers;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Language = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers.ImportExportOld
{
    internal class ImportExportEngineeringController : ImportExportController
    {
        /// <summary>
        /// Constructor arguments kept for the controller's lifetime. fData is enumerated several
        /// times (grouped on export, and twice through GetModuleIds on import), so a lazily
        /// evaluated sequence passed in here is re-run on each pass.
        /// </summary>
        private readonly ModuleType fModuleType;
        private readonly IEnumerable<EngineeringWrapper> fData;
        private readonly AttributeFilter fAttributeFilter;
        private readonly bool fAllRows;
        private readonly bool fAllColumns;

        public ImportExportEngineeringController(IEnumerable<EngineeringWrapper> data, ModuleType moduleType, AttributeFilter attributeFilter, bool allRows, bool allColumns) 
            : base(TmForms.ImportEngineeringForm, false)
        {
            fModuleType = moduleType;
            fData = data;
            fAttributeFilter = attributeFilter;
            fAllRows = allRows;
            fAllColumns = allColumns;

            FormTitle = Language.GetString("Caption_ImportEngineering");
            // The project service is resolved once, here; the builder and reader service below are
            // only created on first use.
            ProjectService = ServiceLocator.Resolve<IProjectService>();
        }

        private IProjectService ProjectService { get; }

        /// <summary>
        /// Created on first access and then reused by every later read of GridFields.
        /// </summary>
        private IEngineeringDisplayFieldsBuilder EngineeringDisplayFieldsBuilder => fEngineeringDisplayFieldsBuilder ?? (fEngineeringDisplayFieldsBuilder = new EngineeringDisplayFieldsBuilder());
        private IEngineeringDisplayFieldsBuilder fEngineeringDisplayFieldsBuilder;

        private IDatEngineeringReaderService EngineeringReaderService =>
            fEngineeringReaderService ?? (fEngineeringReaderService = ServiceLocator.Resolve<IDatEngineeringReaderService>());
        private IDatEngineeringReaderService fEngineeringReaderService;

        /// <summary>
        /// Expression-bodied, so each read asks the builder for a new field list built from the
        /// current module type, filter and column flag.
        /// </summary>
        protected override List<GridField> GridFields => EngineeringDisplayFieldsBuilder.GetDisplayFields(fModuleType, fAttributeFilter, fAllColumns, true);

        protected override bool AllowImportEmptyValues => true;

        /// <summary>
        /// Returns true when the process controller does not allow BulkUpdatingSignals to continue;
        /// import uses the same test.
        /// </summary>
        protected override bool CancelBeforeExport()
        {
            return !IsAllowedToContinueWithProjectViewStatus();
        }

        protected override bool CancelBeforeImport()
        {
            return !IsAllowedToContinueWithProjectViewStatus();
        }

        /// <summary>
        /// Returns null when the headers are acceptable, otherwise a result carrying the localized
        /// error text.
        /// </summary>
        protected override ValidationResultDto ValidateMandatoryKeys(DataTable data)
        {
            List<string> requiredTagFields = GetRequiredColumnFields(fModuleType);

            int columnCount = data.Columns.Count;
            // This count is compared with the full required list, including all three id headers.
            // A product file therefore needs at least three columns, even though one id header is
            // enough later on. A Logical file with four columns fails here against five required
            // headers.
            if (columnCount < requiredTagFields.Count)
            {
                return new ValidationResultDto(Language.GetString("Error_ImportFileHasNoColumns"));
            }

            var columnNames = new List<string>(columnCount);
            foreach (DataColumn column in data.Columns)
            {
                // The caption is overwritten in the table itself, so anything that reads the table
                // after validation sees the rewritten captions.
                column.Caption = column.Caption.RemoveWhiteSpace();
                columnNames.Add(column.Caption);
            }

            var structureIdHeader = Language.GetString("Gridheader_StructureId");
            var tagIdHeader = Language.GetString("Gridheader_TagId");
            var refIdHeader = Language.GetString("Gridheader_RefId");

            // A flag starts true when its header is not required for this module type. For the
            // library (template) types none of the three is required, so the check after the loop
            // always passes.
            var hasTagIdColumn = requiredTagFields.Contains(tagIdHeader) == false;
            var hasStructureIdColumn = requiredTagFields.Contains(structureIdHeader) == false;
            var hasRefIdColumn = requiredTagFields.Contains(refIdHeader) == false;

            foreach (var requiredColumn in requiredTagFields)
            {
                // Exact, case-sensitive comparison against the localized header text.
                var hasColumn = columnNames.Exists(x => x.Equals(requiredColumn));

                // The three id headers only record whether they are present. Every other required
                // header stops validation as soon as one is missing. For example, a Logical file
                // without the module-function header fails here, naming that header, but one
                // lacking only TagId goes on to the combined check below.
                if (requiredColumn.Equals(structureIdHeader))
                {
                    hasStructureIdColumn = hasColumn;
                }
                else if (requiredColumn.Equals(tagIdHeader))
                {
                    hasTagIdColumn = hasColumn;
                }
                else if (requiredColumn.Equals(refIdHeader))
                {
                    hasRefIdColumn = hasColumn;
                }
                else if (!hasColumn)
                {
                    return new ValidationResultDto(Language.GetString("Error_ImportFile_DoesntHaveColumn", requiredColumn));
                }
            }

            // At least one of structure id, tag id or ref id must be present when the module type
            // requires them. For products, a file with only a RefId column passes this step.
            if (!hasStructureIdColumn && !hasTagIdColumn && !hasRefIdColumn)
            {
                return new ValidationResultDto(Language.GetString("Error_ImportFile_DoesntHaveColumn", structureIdHeader + " or " + tagIdHeader + " or " + refIdHeader));
            }

            return null;
        }

        /// <summary>
        /// No extra mandatory rules are supplied; this controller checks headers only in
        /// ValidateMandatoryKeys.
        /// </summary>
        protected override ImportMandatoryRulesDto GetMandatoryRules()
        {
            return new ImportMandatoryRulesDto();
        }
        /// <summary>
        /// Library types require location-level and template headers but none of the id headers.
        /// Product requires only RefId, StructureId and TagId. The other engineering types require
        /// those three ids plus their own module header and the module-function header. Any other
        /// module type gets an empty list, and then every table passes ValidateMandatoryKeys: the
        /// count test is never below zero, all three flags start true, and null is returned.
        /// </summary>
        private List<string> GetRequiredColumnFields(ModuleType moduleType)
        {
            var refId = Language.GetString("Gridheader_RefId");
            var structureId = Language.GetString("Gridheader_StructureId");
            var tagId = Language.GetString("Gridheader_TagId");
            var electricalModule = Language.GetString("Gridheader_ElectricalModule");
            var logicalModule = Language.GetString("Gridheader_LogicalModule");
            var scadaModule = Language.GetString("Gridheader_ScadaModule");
            var documentModule = Language.GetString("Gridheader_DocumentModule");
            var ioModule = Language.GetString("Gridheader_IoModule");
            var moduleFunction = Language.GetString("Gridheader_ModuleFunction");
            switch (moduleType)
            {
                case ModuleType.LibraryElectrical:
                    return new List<string>
                    {
                        Language.GetString("Gridheader_ElectricalLocationLevel1"),
                        Language.GetString("Gridheader_ElectricalLocationLevel2"),
                        Language.GetString("Gridheader_ElectricalLocationLevel3"),
                        Language.GetString("Gridheader_ElectricalLocationLevel4"),
                        Language.GetString("Gridheader_ElectricalLocationLevel5"),
                        Language.GetString("Gridheader_ElectricalLocationLevel6"),
                        Language.GetString("Gridheader_PageNumber"),
                    };
                case ModuleType.LibraryLogical:
                    return new List<string>
                    {
                        Language.GetString("Gridheader_LogicalLocationLevel1"),
                        Language.GetString("Gridheader_LogicalLocationLevel2"),
                        Language.GetString("Gridheader_LogicalLocationLevel3"),
                        Language.GetString("Gridheader_LogicalLocationLevel4"),
                        Language.GetString("Gridheader_LogicalLocationLevel5"),
                        Language.GetString("Gridheader_LogicalLocationLevel6"),
                        Language.GetString("Gridheader_LogicalLocationLevel7"),
                        Language.GetString("Gridheader_LogicalLocationLevel8"),
                        Language.GetString("Gridheader_LogicalLocationLevel9"),
                        Language.GetString("Gridheader_LogicalLocationLevel10"),
                        Language.GetString("Gridheader_LogicalTemplate"),
                        Language.GetString("Gridheader_LogicalTemplateType"),
                    };
                case ModuleType.LibrarySCADA:
                    return new List<string>
                    {
                        Language.GetString("Gridheader_ScadaLocationLevel1"),
                        Language.GetString("Gridheader_ScadaLocationLevel2"),
                        Language.GetString("Gridheader_ScadaLocationLevel3"),
                        Language.GetString("Gridheader_ScadaLocationLevel4"),
                        Language.GetString("Gridheader_ScadaLocationLevel5"),
                        Language.GetString("Gridheader_ScadaLocationLevel6"),
                        Language.GetString("Gridheader_ScadaLocationLevel7"),
                        Language.GetString("Gridheader_ScadaLocationLevel8"),
                        Language.GetString("Gridheader_ScadaLocationLevel9"),
                        Language.GetString("Gridheader_ScadaLocationLevel10"),
                        Language.GetString("Gridheader_ScadaTemplate"),
                        Language.GetString("Gridheader_ScadaTemplateType"),
                    };
                case ModuleType.LibraryDocument:
                    return new List<string>
                    {
                        Language.GetString("Gridheader_DocumentName"),
                        Language.GetString("Gridheader_DocumentType"),
                        Language.GetString("Gridheader_DocumentLocationLevel1"),
                        Language.GetString("Gridheader_DocumentLocationLevel2"),
                        Language.GetString("Gridheader_DocumentLocationLevel3"),
                        Language.GetString("Gridheader_DocumentLocationLevel4"),
                        Language.GetString("Gridheader_DocumentLocationLevel5"),
                        Language.GetString("Gridheader_DocumentLocationLevel6"),
                        Language.GetString("Gridheader_DocumentLocationLevel7"),
                        Language.GetString("Gridheader_DocumentLocationLevel8"),
                        Language.GetString("Gridheader_DocumentLocationLevel9"),
                        Language.GetString("Gridheader_DocumentLocationLevel10"),
                        Language.GetString("Gridheader_DocumentLocation"),
                        Language.GetString("Gridheader_DocumentTemplate"),
                    };
                case ModuleType.Product:
                    return new List<string>
                    {
                        refId,
                        structureId,
                        tagId,
                    };
                case ModuleType.Logical:
                    return new List<string>
                    {
                        refId,
                        structureId,
                        tagId,
                        logicalModule,
                        moduleFunction
                    };
                case ModuleType.Scada:
                    return new List<string>
                    {
                        refId,
                        structureId,
                        tagId,
                        scadaModule,
                        moduleFunction
                    };
                case ModuleType.Electrical:
                    return new List<string>
                    {
                        refId,
                        structureId,
                        tagId,
                        electricalModule,
                        moduleFunction
                    };
                case ModuleType.Io:
                    return new List<string>
                    {
                        refId,
                        structureId,
                        tagId,
                        ioModule,
                        moduleFunction
                    };
                case ModuleType.Document:
                    return new List<string>
                    {
                        refId,
                        structureId,
                        tagId,
                        documentModule,
                        moduleFunction
                    };

                default:
                    return new List<string>();
            }
        }

        /// <summary>
        /// The wrappers are modified in place before the same sequence is returned, so the exported
        /// objects carry the signal types.
        /// </summary>
        protected override object GetDataObjectForExport()
        {
            GetAllowedSignalTypes();

            return fData;
        }

        /// <summary>
        /// Looks up the module-to-signal-types map once, then groups wrappers by module id so each
        /// module needs only one dictionary lookup. Wrappers with no module id, or whose module has
        /// no entry, keep their existing AllowedIoSignalTypes value.
        /// </summary>
        private void GetAllowedSignalTypes()
        {
            var listOfSignaltyps = EngineeringReaderService.GetAllowedIoSignalTypes();
            foreach (var group in fData.GroupBy(d => d.ModuleGlobalId))
            {
                if (group.Key.HasValue)
                {
                    if (listOfSignaltyps.TryGetValue(group.Key.Value, out string signalTypes))
                    {
                        group.ForEach(w => w.AllowedIoSignalTypes = signalTypes);
                    }
                }
            }
        }

        /// <summary>
        /// Yields "&lt;engineering caption&gt; - &lt;filter name&gt;". When no attribute filter is
        /// set, the localized NoAttributeFilter text replaces the filter name.
        /// </summary>
        protected internal override string GetExportFileName()
        {
            return $@"{Language.GetString("Menu_Project_EngineeringEngineering")} - {fAttributeFilter?.Name ?? Language.GetString("NoAttributeFilter")}";
        }

        protected override void DoImport(DataTable table, bool importEmptyValues)
        {
            // The explicit cast throws if the active project is some other type; a null active
            // project passes through as null.
            var activeProject = (Project)ProjectService.ActiveProject;
            ImportService.ImportEngineering(table, importEmptyValues, fModuleType, fAttributeFilter, activeProject, GetModuleIds(), ShowStatusOverviewBeforeImport, fAllRows);
        }

        /// <summary>
        /// Emits one pair with a null module id for every wrapper that has an instance id, then a
        /// second pair for those wrappers that also have a module id. For example, wrappers
        /// (I1,M1), (I1,null) and (null,M2) give (I1,null), (I1,null), (I1,M1). Duplicates are
        /// kept, and nothing is evaluated until the import service enumerates the result.
        /// </summary>
        private IEnumerable<(Guid instanceProductGlobalId, Guid? moduleGlobalId)> GetModuleIds()
        {
            var instanceGlobalIds = fData.Where(x => x.InstanceProductGlobalId.HasValue).Select(x => (x.InstanceProductGlobalId.Value, (Guid?)null));
            var moduleGlobalids = fData.Where(x => x.InstanceProductGlobalId.HasValue && x.ModuleGlobalId.HasValue).Select(x => (x.InstanceProductGlobalId.Value, (Guid?)x.ModuleGlobalId.Value));

            return instanceGlobalIds.Concat(moduleGlobalids);
        }

        protected override string EventName()
        {
            return "Engineering";
        }

        /// <summary>
        /// Resolves the process controller on every call instead of caching it.
        /// </summary>
        private bool IsAllowedToContinueWithProjectViewStatus()
        {
            return ServiceLocator.Resolve<IProcessController>().IsAllowedToContinue(Processes.BulkUpdatingSignals);
        }
    }
}
