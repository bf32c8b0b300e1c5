using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Enum;

namespace Fentavex.TypicalManager.Interface.DataLayer
{
    /// <summary>
    /// The TeamActivity row of a project: who claimed which activity; LastUpdateInSec is worked out
    /// by the server.
    /// </summary>
    public class TeamActivityDto
    {
        public Guid TeamActivityId { get; set; }
        public int ProjectId { get; set; }
        public string ActionByUser { get; set; }
        public Guid ActionFingerprint { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime ModifiedOn { get; set; }
        public TeamActivityStatus TeamActivityStatus { get; set; }
        public int LastUpdateInSec { get; set; }
    }

    /// <summary>
    /// The TeamMenuItemActivity row of a user: the menu item the user has open.
    /// </summary>
    public class TeamWorkMenuItemDto
    {
        public Guid TeamMenuItemActivityId { get; set; }
        public int CompanyStandardId { get; set; }
        public int ProjectId { get; set; }
        public string ProjectName { get; set; }
        public MenuItemType MenuItem { get; set; }
        public int UserId { get; set; }
        public DateTime LastUpdateOn { get; set; }
        public string ActionByUser { get; set; }
        public Guid ActionFingerprint { get; set; }
    }
}
