/*
 * Handler type taking a sender and the args for a database connection event.
 */
namespace Fentavex.TypicalManager.Client.Events
{
    public delegate void DatabaseConnectionEventHandler(
        object sender,
        DatabaseConnectionEventArgs e);
}
