using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;

namespace Fentavex.TypicalManager.Client.Controllers;

public partial class FormDialogController
{
    /// <summary>
    /// The owner of the dialogs shown without one; set by Initialize.
    /// </summary>
    private IFormBase fDefaultOwner;
}
