using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Enum;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Service.Dto
{
    /// <summary>
    /// Tells the screens how the project view changed and who changed it.
    /// </summary>
    public class GuiTeamCalculationChange
    {
        public ProjectViewStatus Status { get; set; }
        public bool IsValid { get; set; }
        public bool IsUserAction { get; set; }
        public bool IsChangedByCurrentUser { get; set; }
        public string ActionByUser { get; set; }
        public DateTime ModifiedOn { get; set; }
        public string DetailInformation { get; set; }
    }
}
