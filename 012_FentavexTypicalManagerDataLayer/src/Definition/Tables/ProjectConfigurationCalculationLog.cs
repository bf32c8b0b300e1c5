/*
 * Names the six columns of the ProjectConfigurationCalculationLog table, including
 * ProjectConfigurationCalculationId and NextCalculationId.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Tables
{
    internal enum ProjectConfigurationCalculationLog
    {
        ProjectConfigurationCalculationLogId,
        ProjectConfigurationCalculationId,
        ChangeTitle,
        ChangeByUser,
        ChangeOn,
        NextCalculationId
    }
}
