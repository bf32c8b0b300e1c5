namespace Fentavex.TypicalManager.Common.UI.Interfaces
{
    /// <summary>
    /// Defines an interface for a command button
    /// </summary>
    public interface ICommandButton
    {
        #region Methods

        /// <summary>
        /// Raises the can execute changed event.
        /// </summary>
       void RaiseCanExecuteChanged();

        #endregion Methods
    }
}
