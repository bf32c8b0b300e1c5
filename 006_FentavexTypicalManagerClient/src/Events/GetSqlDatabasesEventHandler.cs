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
    /// An <see cref="Events.GetSqlDatabaseNamesEventArgs"/> that contains data related
    /// to the event, such as <see cref="GetSqlDatabaseNamesEventArgs.SqlServer"/>.
    /// </param>
    public delegate void GetSqlDatabaseNamesEventDeclaration(object sender, GetSqlDatabaseNamesEventArgs e);

    #endregion

    /// <summary>
    /// Provides data for <see cref="GetSqlDatabaseNamesEventDeclaration"/> event.
    /// </summary>
    /// <inheritdoc />
    /// <seealso cref="T:System.EventArgs" />
    /// <seealso cref="E:GetSqlDatabaseNamesEventDeclaration" />
    public class GetSqlDatabaseNamesEventArgs
            : EventArgs
    {
        #region Properties

        /// <summary>
        /// Gets the name/ip string of the sql server to connect to.
        /// </summary>
        /// <value>
        /// The sql server to connect to.
        /// </value>
        internal string SqlServer { get; }

        /// <summary>
        /// The names that the handler found.
        /// </summary>
        public List<string> Collection { get; } = new List<string>();

        #endregion
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GetSqlDatabaseNamesEventArgs"/> class.
        /// </summary>
        /// <param name="sqlServer">The server name/ip to connect to.</param>
        internal GetSqlDatabaseNamesEventArgs(string sqlServer)
        {
            // The server is set once here and the property has no setter, so a handler always sees
            // the server, by name or IP, that the request was raised for.
            SqlServer = sqlServer;
        }

        #endregion
    }
}
