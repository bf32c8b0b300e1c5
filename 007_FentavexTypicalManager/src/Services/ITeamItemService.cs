using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// Team work on the items of a project.
    /// </summary>
    public interface ITeamItemService
    {
        /// <summary>
        /// True when another item of the project refers to the instance.
        /// </summary>
        bool IsReferenced(ISelectableInstance instance);
    }
}
