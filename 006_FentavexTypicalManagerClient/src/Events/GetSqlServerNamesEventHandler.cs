namespace Fentavex.TypicalManager.Client.Events
{
    using System;
    using System.Collections.Generic;

    #region Delegate Declarations

    /// <summary>
    /// The delegate declarations that wrap the event handler delegates.
    /// </summary>
    /// <param name="sender">
    /// An object that represents the object that is raising the event.
    /// </param>
    /// <param name="e">
    /// An <see cref="Events.GetSqlServerNamesEventArgs"/> that contains data related
    /// to the event.
    /// </param>
    public delegate void GetSqlServerNamesEventDeclaration(object sender, GetSqlServerNamesEventArgs e);

    #endregion

    /// <summary>
    /// Provides data for <see cref="GetSqlServerNamesEventDeclaration"/> event.
    /// </summary>
    /// <inheritdoc />
    /// <seealso cref="T:System.EventArgs" />
    /// <seealso cref="E:GetSqlServerNamesEventDeclaration" />
    public class GetSqlServerNamesEventArgs
            : EventArgs
    {
        /// <summary>
        /// The names that the handler found.
        /// </summary>
        public List<string> Collection { get; } = new List<string>();
    }
}
