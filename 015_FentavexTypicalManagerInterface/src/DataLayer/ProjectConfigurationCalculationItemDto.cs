using System;
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Interface.DataLayer
{
    /// <summary>
    /// One item of a configuration calculation: a product instance, or one of its modules,
    /// attributes or typicals, and whether it is selected.
    /// </summary>
    public partial class ProjectConfigurationCalculationItemDto
    {
        public Guid InstanceProductId { get; set; }
        public Guid? ProductModuleId { get; set; }
        public Guid? ProductAttributeId { get; set; }
        public Guid? ModuleTypicalId { get; set; }
        public bool IsSelected { get; set; }
        public bool IsConfigurationAttribute { get; set; }
    }

    /// <summary>
    /// One change that made a calculation out of date.
    /// </summary>
    public class CalculationImpactLog
    {
        public string ChangeByUser { get; set; }
        public DateTime ChangeOn { get; set; }
        public string ChangeTitle { get; set; }
    }

    /// <summary>
    /// The latest changes of a calculation; TotalLogLines counts all of them.
    /// </summary>
    public class CalculationLog
    {
        public List<CalculationImpactLog> Logs { get; set; }
        public int TotalLogLines { get; set; }
    }
}
