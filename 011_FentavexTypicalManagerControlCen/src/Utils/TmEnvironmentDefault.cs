/*
 * Internal constants hold the default database role name and the administrator's default login
 * name and password.
 */
namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Utils
{
    class TmEnvironmentDefault
    {
        internal const string TypicalManagerDatabaseRoleName = "db_typicalmanager";
        internal const string AdministratorName = "Admin";
        internal const string AdministratorPassword = "1234";
    }
}
