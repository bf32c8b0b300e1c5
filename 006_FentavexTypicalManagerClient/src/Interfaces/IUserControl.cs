namespace Fentavex.TypicalManager.Common.UI.Interfaces.UserControls
{
    /// <summary>
    /// A user control that a table panel can hold; implementers are WinForms controls.
    /// </summary>
    public interface IUserControl
    {
    }
}
