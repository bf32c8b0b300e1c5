/*
 * Links the base import/export controller's hooks to the hardware configuration of the active
 * project. On export it builds a table from the grid fields and has the helper fill it from the
 * project's panels. On import, key validation goes to the helper and the rows go to the import
 * service. Grid fields and required columns come from a new ImportColumnsHardwareConfiguration on
 * each call. Both directions are cancelled when the process controller refuses to continue with
 * view status.
 */
using Fentavex.TypicalManager.Client.Controllers.Import;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;
namespace Fentavex.TypicalManager.Client.Controllers.ImportExportOld
{
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Client.Interfaces;
    using Fentavex.TypicalManager.Client.Properties;
    using Fentavex.TypicalManager.Client.Utils;
    using Fentavex.TypicalManager.Common.UI;
    using Fentavex.TypicalManager.Common.UI.Import;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
    using Fentavex.TypicalManager.Interface.ImportExport;
    using Fentavex.TypicalManager.Interface.PresentationLayer.Controllers;
    using Fentavex.TypicalManager.Interface.Utils.Dto;
    using Fentavex.TypicalManager.Interface.Enum;
    using Fentavex.TypicalManager.Interface.PresentationLayer;

    internal sealed class ImportExportHardwareConfigurationController : ImportExportController, IImportExportHardwareConfigurationController
    {
        private readonly IImportHardwareConfigurationControllerHelper fImportHardwareHelper;

        public ImportExportHardwareConfigurationController(IProjectService projectService, IImportHardwareConfigurationControllerHelper importHardwareConfigurationControllerHelper) : base(TmForms.ImportHardwareConfigurationForm, true)
        {
            projectService.CheckArgumentNull(nameof(IProjectService));
            // The helper is kept for export, validation and import; the project service is only
            // null-checked.
            fImportHardwareHelper = importHardwareConfigurationControllerHelper.CheckArgumentNull<IImportHardwareConfigurationControllerHelper>(nameof(IImportHardwareConfigurationControllerHelper));
            CustomSortModePlaceNullValuesAtBottom = true;
            FormTitle = Resources.Caption_ImportHardwareStructure;
        }

        private IProject ActiveProject => BusinessServices.ProjectService.ActiveProject;

        /// <summary>
        /// With no active project, or no panel collection, this yields an empty list, so the export
        /// table keeps its columns but has no rows.
        /// </summary>
        private IList<IPanel> ProjectPanels => ActiveProject?.Panels?.ToList() ?? new List<IPanel>();

        protected override object GetDataObjectForExport()
        {
            // Columns follow GridFields, and the configuration name header text is passed along
            // with them.
            var table = fImportHardwareHelper.CreateTableFromDisplayFields(GridFields, Resources.Gridheader_HardwareConfigName);
            fImportHardwareHelper.GetDataTableFromPanels(ProjectPanels, table);
            return table;
        }

        protected override ValidationResultDto ValidateMandatoryKeys(DataTable data)
        {
            return fImportHardwareHelper.ValidateMandatoryKeys(data);
        }

        protected override ImportMandatoryRulesDto GetMandatoryRules()
        {
            var temp = new ImportColumnsHardwareConfiguration();

            // One set holds every required column of the hardware configuration definition.
            var set = new MandatoryColumnSetDto();
            set.ColumnsNames.AddRange(temp.RequiredColumnFields);

            // The collection initializer adds the set to the Sets collection that the DTO already
            // has, rather than replacing it.
            return new ImportMandatoryRulesDto
            {
                Sets = { set }
            };
        }

        protected override string EventName()
        {
            return "Hardware Configuration";
        }

        protected override void DoImport(DataTable table, bool importEmptyValues)
        {
            var temp = new ImportColumnsHardwareConfiguration();
            // The import service gets a new column definition, the user's empty-value choice and
            // the base class's status-overview flag.
            ImportService.ImportHardwareConfigurationValues(table, ActiveProject, temp, importEmptyValues, ShowStatusOverviewBeforeImport);
        }

        /// <summary>
        /// A new list is built on each access.
        /// </summary>
        protected override List<GridField> GridFields => new ImportColumnsHardwareConfiguration().GetGridFields;

        protected override bool AllowImportEmptyValues => true;

        protected override bool CancelBeforeExport()
        {
            // Export stops when view-status processing is not allowed to continue.
            return !IsAllowedToContinueWithProjectViewStatus();
        }

        protected override bool CancelBeforeImport()
        {
            return !IsAllowedToContinueWithProjectViewStatus();
        }

        private bool IsAllowedToContinueWithProjectViewStatus()
        {
            return ServiceLocator.Resolve<IProcessController>().IsAllowedToContinue(Processes.View);
        }
    }
}
