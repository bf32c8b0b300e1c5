/*
 * Wraps login information for a database connection event; only this assembly can construct it.
 */
using System;

namespace Fentavex.TypicalManager.Client.Events
{
    public partial class DatabaseConnectionEventArgs : EventArgs
    {
        internal DatabaseConnectionEventArgs(LoginInfo loginInfo)
        {
            LoginInfo = loginInfo;
        }
    }
}
