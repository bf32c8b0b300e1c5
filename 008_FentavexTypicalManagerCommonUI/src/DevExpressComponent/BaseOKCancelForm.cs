namespace Fentavex.TypicalManager.DevExpressComponent.UI.Forms
{
    /// <summary>
    /// The Control Center's dialogs look for the OK/Cancel dialog base here.
    /// </summary>
    public class BaseOKCancelForm : Common.UI.Forms.BaseOKCancelForm
    {
    }
}
