/*
 * Names the eight columns of the TeamMenuItemActivity table as enum members.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Tables
{
    internal enum TeamMenuItemActivity
    {
        TeamMenuItemActivityId,
        LastUpdateOn,
        ActionByUser,
        ActionFingerprint,
        MenuItem,
        CompanyStandardId,
        UserId,
        ProjectId
    }
}
