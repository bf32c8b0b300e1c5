/*
 * Declares a master-detail controller over projects that also exposes its grid user control.
 */
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Client.Controllers.MasterDetailController;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// The contract for the project manufacturer controller
    ///</summary>
    public interface IProjectManufacturerController : IMasterDetailController<IProject>
    {
      /// <summary>
      /// Read-only access to the grid user control that the controller presents.
      /// </summary>
      IBaseGridUC BaseGridUC { get; }
    }
}
