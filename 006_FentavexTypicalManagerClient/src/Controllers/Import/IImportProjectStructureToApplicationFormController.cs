/*
 * Shows a modal dialog for imported project-structure rows together with the DataTable they were
 * read from, and reports progress to a handler the caller registers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Dto;

namespace Fentavex.TypicalManager.Client.Controllers.Import;

public interface IImportProjectStructureToApplicationFormController : IDisposable
{
    /// <summary>
    /// The handler receives GuiActionProgress event arguments.
    /// </summary>
    void SetProgressUpdate(EventHandler<GuiActionProgress> onProgressUpdate);
    /// <summary>
    /// The import type and TmForms value go in with the rows, and the returned DialogResult reports
    /// how the dialog was closed.
    /// </summary>
    DialogResult ShowFileToApplicationDialog(List<ImportRowProjectStructure> importRows,
        DataTable importedTable,
        bool enableOkButton,
        TmForms tmForm,
        ImportProjectStructureType importType);
}
