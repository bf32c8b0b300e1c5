using Fentavex.TypicalManager.Client.Interfaces;
namespace Fentavex.TypicalManager.Client.Controllers.Io;

internal interface IIoPanelImportController
{
    /// <summary>
    /// Options default to null, so the dialog can be shown without extra options.
    /// </summary>
    bool ShowDialogIsOk(UserImportOption[] options = null);
}
