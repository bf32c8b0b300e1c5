using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// Team work on the items of a project.
    /// </summary>
    public interface ITeamItemService
    {
        /// <summary>
        /// True when the team's configuration calculation takes the instance.
        /// </summary>
        bool IsReferenced(ISelectableInstance instance);
    }
}
