namespace Fentavex.TypicalManager.Client.Events
{
    public partial class DatabaseConnectionEventArgs
    {
        /// <summary>
        /// The login to connect with; the handler sets its LoginResult.
        /// </summary>
        public LoginInfo LoginInfo { get; }
    }
}
