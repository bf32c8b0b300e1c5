using Fentavex.TypicalManager.Client.Interfaces;
namespace Fentavex.TypicalManager.Client.Controllers.Io;

internal interface IIoPanelImportController
{
    /// <summary>
    /// The options the import form offers beside the file.
    /// </summary>
    bool ShowDialogIsOk(params UserImportOption[] options);
}
