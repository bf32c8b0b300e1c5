/*
 * Team-work menu group kinds with fixed values 0, 1 and 2.
 */
namespace Fentavex.TypicalManager.Client.Utils.Menu
{
    public enum TeamWorkMenuGroupType
    {
        Category = 0,
        Library = 1,
        Project = 2,
    }
}
