/*
 * Describes a disposable import dialog. The caller sets it up with a TmForms value, the import-by
 * choices, the user options and the worksheet names, then shows it modally. Afterwards the caller
 * reads the chosen file name, the import-by value, the two option flags and the worksheets to
 * import. Reading sheet names, reading and validating the file, and the import itself are
 * requested through three events that share one delegate type.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.Controllers.Import;

public interface IImportForm : System.IDisposable
{
    void SetForm(TmForms tmForm);
    bool ShowDialogIsOk();

    string FileName { get; }

    string ImportBy { get; }

    bool OptionImportEmptyValue { get; }

    bool OptionAssignParentToChild { get; }

    IValidateImportUC ValidateImportControl { get; }

    IEnumerable<string> WorksheetsToImport { get; }

    void SelectFile();

    void AddOptions(UserImportOption[] options);

    /// <summary>
    /// Each entry wraps an ImportKeyMatchBy value in a GuiEnumItem for display.
    /// </summary>
    void SetupImportBy(List<GuiEnumItem<ImportKeyMatchBy>> importByItems);

    void SetSheetNames(IEnumerable<string> names);

    event ImportDelegate.ActionHandler ImportFile;
    event ImportDelegate.ActionHandler ReadFileAndValidate;
    event ImportDelegate.ActionHandler ReadExcelSheetNames;
    void ShowErrorDialog(string message);
}
