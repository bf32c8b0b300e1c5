/*
 * Names the nine columns of the ProjectConfigurationCalculation table, one per property of
 * ProjectConfigurationCalculationDto.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Tables
{
    internal enum ProjectConfigurationCalculation
    {
        AttributesAreConfigurable,
        CalculateState,
        CalculateTime,
        CreatedByUser,
        CreatedOn,
        Fingerprint,
        LanguageId,
        ProjectConfigurationCalculationId,
        ProjectId
    }
}
