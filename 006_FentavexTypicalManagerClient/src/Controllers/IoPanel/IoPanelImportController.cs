/*
 * Adapts the shared import dialog flow to I/O panel data. When the base class has read a
 * worksheet, it calls ValidateReadData. That method maps the file's columns to grid fields, checks
 * the mandatory and key columns, runs the merge validator, stores the result in
 * ValidationContainer and shows it in the grid. ImportFile later hands that same container to the
 * I/O panel importer, so a file must be validated in the dialog before it can be imported.
 * MandatoryRules gives the base class three accepted column sets, which it uses to filter
 * worksheets, check columns and word its error text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fentavex.TypicalManager.Client.Builders;
using Fentavex.TypicalManager.Client.Controllers.Support;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.ImportExport;
using Fentavex.TypicalManager.Interface.Utils;
using Fentavex.TypicalManager.Utils.Exceptions;
using Fentavex.TypicalManager.Client.Controllers.Io;

namespace Fentavex.TypicalManager.Client.Controllers.IoPanel
{
    internal class IoPanelImportController : ImportController, IIoPanelImportController
    {
        /// <summary>
        /// Assigned in ProcessData and read by ImportFile. It is null until a file has been
        /// validated, and each new validation replaces it.
        /// </summary>
        protected IIoPanelImportValidationContainer ValidationContainer;

        public IoPanelImportController() : base(TmForms.ImportIoPanel)
        {
        }

        /// <summary>
        /// Rebuilt with a fresh field builder on every read, and the base class reads it several
        /// times per import. A file satisfies the rules if it holds every header of any one set.
        /// For example, a file with the Tag Id, panel name, module function and module name headers
        /// meets the first set.
        /// </summary>
        protected override ImportMandatoryRulesDto MandatoryRules
        {
            get
            {
                var mandatoryRules = new ImportMandatoryRulesDto();

                var fieldBuilder = new IoPanelDisplayFieldBuilder();
                mandatoryRules.Sets.Add(new MandatoryColumnSetDto
                {
                    Name = "By TagId",
                    ColumnsNames =
                    {
                        fieldBuilder.GridFieldTagId.ColumnHeader,
                        fieldBuilder.GridFieldPanelName.ColumnHeader,
                        fieldBuilder.GridFieldModuleFunction.ColumnHeader,
                        fieldBuilder.GridFieldModuleName.ColumnHeader
                    }
                });
                mandatoryRules.Sets.Add(new MandatoryColumnSetDto
                {
                    Name = "By StructureId",
                    ColumnsNames =
                    {
                        fieldBuilder.GridFieldStructureId.ColumnHeader,
                        fieldBuilder.GridFieldPanelName.ColumnHeader,
                        fieldBuilder.GridFieldModuleFunction.ColumnHeader,
                        fieldBuilder.GridFieldModuleName.ColumnHeader
                    }
                });
                // This set contains every column of the two sets above, so any file that meets it
                // also meets both of them.
                mandatoryRules.Sets.Add(new MandatoryColumnSetDto
                {
                    Name = "By TagId && StructureId",
                    ColumnsNames =
                    {
                        fieldBuilder.GridFieldTagId.ColumnHeader,
                        fieldBuilder.GridFieldStructureId.ColumnHeader,
                        fieldBuilder.GridFieldPanelName.ColumnHeader,
                        fieldBuilder.GridFieldModuleFunction.ColumnHeader,
                        fieldBuilder.GridFieldModuleName.ColumnHeader
                    }
                });
                return mandatoryRules;
            }
        }

        protected override string AnalyticsEventCategoryName => "I/O Panel ";

        /// <summary>
        /// ImportBy is read from the import form, so this label is only valid while a dialog
        /// exists.
        /// </summary>
        protected override string AnalyticsEventLabel => "Import by " + ImportBy;

        protected override string ImportName => Translate("Menu_Project_IoPanel");

        /// <summary>
        /// Only one match mode is offered, so the form's import-by choice has this single entry.
        /// </summary>
        protected override List<GuiEnumItem<ImportKeyMatchBy>> ImportByItems =>
            new List<GuiEnumItem<ImportKeyMatchBy>>
            {
                new GuiEnumItem<ImportKeyMatchBy>("Tag Id & Structure Id", ImportKeyMatchBy.ByTagIdAndStructureId)
            };

        /// <summary>
        /// Always returns true. Missing columns surface as a FunctionalException thrown during
        /// ProcessData, and row-level outcomes are shown in the grid rather than reported here.
        /// </summary>
        protected override bool ValidateReadData(DataTable dataSource)
        {
            ProcessData(dataSource);
            PresentResult(ValidationContainer, dataSource);
            return true;
        }

        protected override bool ImportFile()
        {
            try
            {
                // The progress dialog is closed in the finally block even if the importer throws;
                // the exception still propagates, so true means the import call returned normally.
                DialogProgress.ShowForm(WaitAction.Import);
                Resolve<IIoPanelImporter>()
                    .Import(ValidationContainer);
                return true;
            }
            finally
            {
                DialogProgress.CloseForm();
            }
        }

        protected void ProcessData(DataTable dataSource)
        {
            try
            {
                DialogProgress.ShowForm(WaitAction.Import);
                // ImportEmptyValues falls back to false when no form exists.
                var dataSourceAndRules = new ImportingDataSourceAndRulesDto(ImportEmptyValues, dataSource);
                var mapColumnCreator =
                    new ImportColumnMapperCreator(new IoPanelDisplayFieldBuilder());
                // ValidateMandatoryColumns is passed as a callback and runs after the mapping is
                // built. If it throws, merge validation is skipped and ValidationContainer keeps
                // its previous value.
                var mappedColumns = mapColumnCreator.Create(dataSourceAndRules, ValidateMandatoryColumns);
                var importMergeValidator = Resolve<IImportMergeValidator<IIoPanelImportValidationContainer>>();
                ValidationContainer = importMergeValidator.ValidateMerge(dataSourceAndRules, mappedColumns);
            }
            finally
            {
                DialogProgress.CloseForm();
            }
        }

        /// <summary>
        /// Performs two checks. First, every mandatory importable field must be mapped, compared by
        /// internal Name, and the error lists the missing ColumnHeaders. Second, at least one key
        /// field must be mapped, and that error names the fields by Name.
        /// </summary>
        private void ValidateMandatoryColumns(List<INameIndexMapping> mappedColumns)
        {
            var builder = new IoPanelDisplayFieldBuilder();
            List<GridField> missingImportColumns = builder.GetImportableMandatoryNames()
                .Where(column => !mappedColumns.Any(x => x.Name.Equals(column.Name)))
                .ToList();
            if (missingImportColumns.Any())
            {
                throw new FunctionalException("Import file is missing the mandatory columns: \n\r" +
                                              string.Join(", ",
                                                  missingImportColumns.Select(x => x.ColumnHeader)));
            }

            // For example, a file mapping Structure Id but not Tag Id passes this check, because
            // any one key column is enough.
            var containsStructureIdOrTagId = mappedColumns
                .Any(c => builder.GetImportableOneMandatoryName().Any(keyCol => keyCol.Name.Equals(c.Name)));
            if (!containsStructureIdOrTagId)
            {
                throw new FunctionalException("Import file must contain one of the following columns: " +
                                              builder.GridFieldStructureId.Name + ", " +
                                              builder.GridFieldTagId.Name);
            }
        }
    }
}
