/*
 * Declares a master-detail controller over projects that exposes its grid user control and can
 * refresh its value cells.
 */
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Client.Controllers.MasterDetailController;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// The contract for the project specification controller
    ///</summary>
    public interface IProjectSpecificationsController : IMasterDetailController<IProject>
    {
        IBaseGridUC BaseGridUC { get; }
        /// <summary>
        /// Takes no arguments and refreshes all value-as-object cells at once.
        /// </summary>
        void RefreshAllValueAsObjectCells();
    }
}
