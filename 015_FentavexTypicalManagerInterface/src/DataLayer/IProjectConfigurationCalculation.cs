/*
 * Describes one saved configuration calculation of a project: its Guid, creation time and user,
 * calculation time, optional language and a Fingerprint Guid. CalculateState is the only property
 * that can be set.
 */
using System;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Interface.DataLayer
{
    public interface IProjectConfigurationCalculation  
    {
        Guid ProjectConfigurationCalculationId { get; }
        DateTime CreatedOn { get; }
        int ProjectId { get; }
        int CalculateTime { get; }
        Guid? LanguageId { get; }
        ProjectConfigurationCalculationState CalculateState { get; set; }
        Guid Fingerprint { get; }
        string CreatedByUser { get; }
    }
}
