/*
 * Update states a database version can have. Unknown is zero, the enum's default.
 */
namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Utils
{
    public enum DatabaseVersionStatus
    {
        Unknown = 0,

        Cannot_Be_Updated = 1,

        Update_To_Version = 2,

        Update_Available = 3,

        Up_To_Date = 4
    }
}
