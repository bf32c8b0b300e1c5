using System;
using System.Data;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.Imports;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;

namespace Fentavex.TypicalManager.BusinessLayer.Services.ImportService
{
    /// <summary>
    /// Imports the variable values of the CAD drawings into a project, with validation, pause, continue and cancel.
    /// </summary>
    public interface IImportService
    {
        IGuiProgressController ProcessingProgress { get; }

        void ImportAutoCadDataByTypicalGuid(DataTable autoCadData, bool importEmptyValues, Func<ImportMergeContainerDto, bool> afterValidation, Project project);

        void ContinueImport();

        void PauseImport();

        void CancelImport();
    }
}
