/*
 * Drives import and export of library module attribute values for one module type through the
 * shared ImportExportController workflow. Export hands back the modules the controller was built
 * with, under a file name taken from the attribute filter. Import first checks that the table has
 * the localized header columns the module type requires. It then passes the table, the module
 * type, the filter, the global ids of those same modules and the ignore-filter flag to
 * ImportService. Header texts come from Data.Language at call time, so they follow the current UI
 * language.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.ImportExport;
using Fentavex.TypicalManager.Interface.Utils.Dto;

namespace Fentavex.TypicalManager.Client.Controllers.ImportExportOld
{
    class ImportExportLibraryDataAttributesController : ImportExportController
    {
        private readonly ModuleType fModuleType;
        private readonly IEnumerable<IModuleBase> fData;
        private readonly AttributeFilter fAttributeFilter;
        /// <summary>
        /// Not read here; it is only forwarded to ImportService in DoImport.
        /// </summary>
        private readonly bool fIgnoreFilter;

        public ImportExportLibraryDataAttributesController(IEnumerable<IModuleBase> data, List<GridField> displayFields,
            ModuleType moduleType, AttributeFilter attributeFilter, bool ignoreFilter) : base(TmForms.ImportLibraryDataAttributeForm, false)
        {
            GridFields = displayFields;
            fModuleType = moduleType;
            fData = data;
            fAttributeFilter = attributeFilter;
            fIgnoreFilter = ignoreFilter;
            FormTitle = Data.Language.GetLanguageText("Caption_ImportLibraryDataAttribute");
        }

        protected override List<GridField> GridFields { get; }
        protected override bool AllowImportEmptyValues => true;

        /// <summary>
        /// Returns null when the table passes and a result carrying a message at the first failure.
        /// The count check runs first: Scada needs four columns, so a three-column table gets the
        /// generic message before any name is compared. Matching uses each column's Caption,
        /// ignoring case under the current culture.
        /// </summary>
        protected override ValidationResultDto ValidateMandatoryKeys(DataTable data)
        {
            List<string> requiredColumnField = GetRequiredColumnFields(fModuleType);

            if (data.Columns.Count < requiredColumnField.Count)
                return new ValidationResultDto(Data.Language.GetLanguageText("Error_ImportFileHasNoColumns"));

            foreach (var columnField in requiredColumnField)
                if (!data.Columns.Cast<DataColumn>().Any(column => string.Equals(column.Caption, columnField, StringComparison.CurrentCultureIgnoreCase)))
                    return new ValidationResultDto(Data.Language.GetLanguageText("Error_ImportFile_DoesntHaveColumn", columnField));

            return null;
        }

        protected override ImportMandatoryRulesDto GetMandatoryRules()
        {
            // Returns a default-constructed rules object; the required columns for this import are
            // checked in ValidateMandatoryKeys.
            return new ImportMandatoryRulesDto();
        }

        private List<String> GetRequiredColumnFields(ModuleType moduleType)
        {
            string moduleColumn = GetModuleColumnDisplayText(moduleType);
            string rootProduct = Data.Language.GetLanguageText("Gridheader_RootProductId");
            string psid = Data.Language.GetLanguageText("Gridheader_ProductStructureId");
            string function = Data.Language.GetLanguageText("Gridheader_ModuleFunction");

            List<string> requiredColumnNames = new List<string>();

            // For UserModule the module column text is the root product header, so the list
            // becomes root product id then product structure id. UserModule has no case in the
            // switch below, so nothing more is added.
            if (moduleType == ModuleType.UserModule)
                requiredColumnNames.AddRange(new string [] { moduleColumn, psid });

            // Module types with no case here, other than UserModule, get an empty list, so
            // ValidateMandatoryKeys accepts any table for them.
            switch (moduleType)
            {
                //scada, logical, electrical and document modules require root product, psid, module and function columns
                case ModuleType.Scada:
                case ModuleType.Logical:
                case ModuleType.Electrical:
                case ModuleType.Document:
                    requiredColumnNames.AddRange(new string[] { rootProduct, psid, moduleColumn, function });
                    break;
                // templates and page modules only need the module column
                case ModuleType.ScadaTemplate:
                case ModuleType.LogicalTemplate:
                case ModuleType.Page:
                case ModuleType.DocumentTemplate:
                    requiredColumnNames.Add(moduleColumn);
                    break;
            }
            return requiredColumnNames;
        }

        private string GetModuleColumnDisplayText(ModuleType activeType)
        {
            switch (activeType)
            {
                case ModuleType.Scada: return Data.Language.GetLanguageText("Gridheader_ScadaModule");
                case ModuleType.ScadaTemplate: return Data.Language.GetLanguageText("Gridheader_ScadaTemplate");
                case ModuleType.Logical: return Data.Language.GetLanguageText("Gridheader_LogicalModule");
                case ModuleType.UserModule: return Data.Language.GetLanguageText("Gridheader_RootProductId");
                case ModuleType.Electrical: return Data.Language.GetLanguageText("Gridheader_ElectricalModule");
                case ModuleType.Document: return Data.Language.GetLanguageText("Gridheader_DocumentModule");
                case ModuleType.DocumentTemplate: return Data.Language.GetLanguageText("Gridheader_DocumentTemplate");
                case ModuleType.Page: return Data.Language.GetLanguageText("Gridheader_PageModule");
                case ModuleType.LogicalTemplate: return Data.Language.GetLanguageText("Gridheader_LogicalTemplate");
            }
            // Reached for types without a case; GetRequiredColumnFields does not add this value
            // for those types.
            return String.Empty;
        }

        protected override object GetDataObjectForExport()
        {
          // The same enumerable passed to the constructor is returned as the export source.
          return fData;
        }

        protected internal override string GetExportFileName()
        {
            // The localized library data caption and the filter name, joined by " - ", form the
            // suggested file name.
            return Data.Language.GetLanguageText("Menu_Library_LibraryData") + " - " + fAttributeFilter.Name;
        }

        protected override void DoImport(DataTable table, bool importEmptyValues)
        {
            // The Select is deferred, so the module global ids are produced only when
            // ImportService enumerates them.
            ImportService.ImportAttributeValues(table,importEmptyValues, fModuleType, fAttributeFilter, fData.Select(m => m.GlobalId), 
                ShowStatusOverviewBeforeImport, fIgnoreFilter);
        }

        protected override string EventName()
        {
            // A fixed English name, unlike the localized captions used elsewhere in this
            // controller.
            return "Library Data Attributes";
        }

        protected override bool CancelBeforeExport()
        {
            // Always false, so export is never cancelled at this step.
            return false;
        }

        protected override bool CancelBeforeImport()
        {
            // Always false, so import is never cancelled at this step.
            return false;
        }
    }
}
