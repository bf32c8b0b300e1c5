/*
 * Names the seven columns of the TeamActivity table as enum members.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Tables
{
    internal enum TeamActivity
    {
        ActionByUser,
        ActionFingerprint,
        CreatedOn,
        ModifiedOn,
        ProjectId,
        TeamActivityId,
        TeamActivityStatus
    }
}
