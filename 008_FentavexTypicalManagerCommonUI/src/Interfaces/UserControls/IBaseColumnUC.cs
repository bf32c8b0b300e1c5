namespace Fentavex.TypicalManager.Common.UI.Interfaces.UserControls
{
    /// <summary>
    /// Defines the Interface for a base UC that support a gridview
    /// </summary>
    public interface IBaseColumnUC : IBaseUC
    {

        /// <summary>
        /// Returns true when any column of the grid currently has a validation error.
        /// </summary>
        bool HasColumnErrors();
    }
}
