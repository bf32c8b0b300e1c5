using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Forms;

partial class ProductInterfaceSelectionForm
{
    private IProductInterfaceService ProductInterfaceService { get; }

    /// <summary>
    /// Raised on OK with the focused tree item; a handler that sets a message keeps the dialog open.
    /// </summary>
    internal event ValidateFocusedItemEventHandler? OnValidateFocusedItemBeforeOK;

    /// <summary>
    /// Closes with OK only when no handler refused the focused item; a refusal shows its message.
    /// </summary>
    protected override void ButtonOKClick()
    {
        var e = new ValidateFocusedItemEventArgs(this.fTreeListUC?.GetFocusedTreeListObject());
        this.OnValidateFocusedItemBeforeOK?.Invoke(this, e);
        if (!e.Valid)
        {
            FormDialogController.Instance.ShowWarningDialog(e.Message);
            return;
        }
        base.ButtonOKClick();
    }
}
