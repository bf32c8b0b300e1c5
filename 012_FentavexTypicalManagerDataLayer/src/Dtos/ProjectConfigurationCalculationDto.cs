/*
 * Carries one project configuration calculation as a mutable object exposed through
 * IProjectConfigurationCalculation, with one settable property per column of that table.
 */
using System;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.DataLayer.Dtos
{
    internal class ProjectConfigurationCalculationDto : IProjectConfigurationCalculation
    {
        /// <summary>
        /// Leaves every property at its default: Guid.Empty ids, zero ProjectId and CalculateTime,
        /// DateTime.MinValue, null strings and language, false flag.
        /// </summary>
        public ProjectConfigurationCalculationDto()
        {
        }
        public Guid ProjectConfigurationCalculationId { get; set; }
        public DateTime CreatedOn { get; set; }
        public int ProjectId { get; set; }
        /// <summary>
        /// Nullable, so a calculation may carry no language.
        /// </summary>
        public Guid? LanguageId { get; set; }
        public string CreatedByUser { get; set; }
        public int CalculateTime { get; set; }
        /// <summary>
        /// Defaults to the enum value 0 until set.
        /// </summary>
        public ProjectConfigurationCalculationState CalculateState { get; set; }
        public Guid Fingerprint { get; set; }
        public bool AttributesAreConfigurable { get; set; }
    }
}
