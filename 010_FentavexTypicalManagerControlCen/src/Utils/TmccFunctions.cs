/*
 * Unknown is implicitly 0 while the other members start at 1000, so no two values overlap.
 */
namespace Fentavex.TypicalManager.ControlCenter.Client.Utils
{
    public enum TmccFunctions
    {
        Unknown,
        None_selected = 1000,
        Database_Databases = 1001,
        Users_users = 1002
    }
}
